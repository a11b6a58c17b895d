/*
 * Wires the game's scene changes: starting from a save file, restarting, going back to the main
 * menu, entering a fight, moving through doors, starting a tower map, and returning to the ossuary
 * after a battle or through the book. init stores each of these flows as an F# function value on
 * BtlFlow, FileInfoUi, SystemPannel and BookPannel, so it must run before any of those hooks is
 * called. Heavy work is queued as a Task array through setLoadTask. LoadingPannel.runProcess then
 * polls isLoading and runs a follow-up function. Timed visual steps use Utils.timeLineTask, which
 * pairs an array of times with an array of functions at the same index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Pumpkin
{
    public static partial class LoadingFunc
    {
        /// <summary>
        /// The queue itself lives in Bootstrap.PendingWork, so this property, setLoadTask and
        /// isLoading all share that single stored instance.
        /// </summary>
        internal static TaskArr LoadTaskArr
        {
            get
            {
                return Bootstrap.PendingWork.LoadTaskArr;
            }
            set
            {
                Bootstrap.PendingWork.LoadTaskArr = value;
            }
        }

        /// <summary>
        /// Stops what is still loading and runs tasks in order, one after another.
        /// </summary>
        internal static void setLoadTask(Task[] tasks)
        {
            // Stopping the current queue before replacing it keeps two queues from running at
            // once, for example when a restart comes while a start is still loading.
            LoadTaskArr.stop();
            // The value returned by excuteTaskArr is what gets stored, so its flag is the one
            // isLoading reports to the loading panel.
            LoadTaskArr = Utils.excuteTaskArr<TaskArr>(new TaskArr(tasks));
        }

        /// <summary>
        /// True until the last loading task has finished.
        /// </summary>
        internal static bool isLoading()
        {
            return LoadTaskArr.flag;
        }

        /// <summary>
        /// Tears down battle and exploration state before a new start, a restart or the main menu.
        /// It stops music and the hero, clears the background, hides maps, resets effects, halts
        /// the battle update tasks, stops both panels, hides any fighters and stops input.
        /// </summary>
        internal static void clearFight()
        {
            Music.stop();
            HeroMod.stop();
            BackMod.clear();
            MapMod.hideAll();
            EffectPlayer.initPar();
            // Setting these flags to false halts the per-frame battle update tasks; ToNextDoor and
            // ToOssuary do the same.
            BtlFlow.UpdTask.flag = false;
            BtlFlow.LateUpdTask.flag = false;
            ExplorationPannel.stop(true);
            OssuaryPannel.stop();
            BtlMode.IsAi = false;
            // OptionModule.Iterate calls hide only when the option holds a value; an F# None is
            // null, so when no fighter was set up nothing happens.
            OptionModule.Iterate<Character>(FuncConvert.FromAction<Character>(x => x.hide()), BtlMode.SelfChr);
            OptionModule.Iterate<Character>(FuncConvert.FromAction<Character>(x => x.hide()), BtlMode.TarChr);
            InputAuthMod.stopInput();
            UiInputMod.stopAll();
        }

        /// <summary>
        /// Wraps Unity's asynchronous asset unload as a queue task whose condition is the
        /// operation's isDone and whose action does nothing.
        /// </summary>
        internal static Task resourceUnLoadTask()
        {
            // UnloadUnusedAssets begins when this method is called, not when the queue reaches the
            // returned task.
            var a = Resources.UnloadUnusedAssets();
            return Utils.condTask(FuncConvert.FromFunc<Unit, bool>(dummy => a.isDone),
                                  FuncConvert.FromAction<Unit>(dummy => Utils.empf(dummy)));
        }

        /// <summary>
        /// Queues template loading for every saved character, then clearing of the ab dictionary,
        /// then the asset unload. When loading ends, d resets the UI, time and camera and opens the
        /// ossuary scene and panel.
        /// </summary>
        internal static void normalStart()
        {
            // Projects each ChrPlus to its ChrName; names stays captured by the lambda on the next
            // line and is read by index.
            var names = Utils.op_BarGreaterGreater<ChrPlus, string>(Utils.toArray<ChrPlus>().Invoke(SaveData.ChrPluss),
                                                                    FuncConvert.FromFunc<ChrPlus, string>
                                                                    (x => x.ChrName));
            // updFuncsTask receives a count and an index function: with 3 saved characters it gets
            // indices 0, 1 and 2, and with none the count is 0.
            var a = Utils.updFuncsTask(names.Length,
                                       FuncConvert.FromAction<int>(i => ChrObjs.addChrTmplt(names[i])));
            var b = Utils.funcTask(FuncConvert.FromAction<Unit>(dummy => ChrObjs.clearAbDict()));
            var c = resourceUnLoadTask();
            // Order matters: templates load first, the dictionary clear runs after them, and the
            // unload comes last.
            setLoadTask(new Task[] {a, b, c });
            var d = FuncConvert.FromAction<Unit>(dummy =>
            {
                UiManager.closeOpened();
                // Every path that hands control back to the player sets NeedAuth to 0, and the
                // menu and accounting paths set it to 100.
                InputAuthMod.NeedAuth = 0;
                TimeScale.run();
                CamPaint.toNormal();
                Music.playOssuary();
                OssuaryScene.run(BackOssuaryStat.Init);
                OssuaryPannel.run();
                DistanceLimits.IsShowEaEnd = false;
                DistanceLimits.IsShowHall2 = false;
            });
            // The loading background is picked at random from three keys.
            LoadingPannel.runBg(Utils.rdmEle<string>(new string[]{"skull", "skeleton", "crud"}), false);
            // The condition lambda ignores its argument and only polls isLoading; d runs once that
            // reports false.
            LoadingPannel.runProcess(FuncConvert.FromFunc<Unit, bool>(check => isLoading()), d);
        }

        /// <summary>
        /// Prepares tutorial save data, loads the tutorial characters' templates and marks every
        /// ChrPlus as isBtl. It builds a one-map list from tutMap and queues the battle-mode tasks,
        /// then a step that sets battle data and runs the room scene, then the asset unload. After
        /// loading, f opens exploration in the first room.
        /// </summary>
        internal static void tutStart()
        {
            SaveDataFunc.setTutStartData();
            var a = Utils.updFuncsTask(SaveDataFunc.TutChrNames.Length,
                                       FuncConvert.FromAction<int>(i => ChrObjs.addChrTmplt(SaveDataFunc.TutChrNames[i])));
            var b = Utils.funcTask(FuncConvert.FromAction<Unit>(dummy =>
            {
                SeqModule.Iterate<ChrPlus>(FuncConvert.FromAction<ChrPlus>(x =>
                {
                    x.isBtl = true;
                }), SaveData.ChrPluss);
            }));
            var map = SaveDataFunc.tutMap();
            // Replacing Maps with this single map at index 0 makes every later
            // SaveData.Maps[SaveData.MapIdx] lookup, including the one in ToFight, refer to the
            // tutorial map.
            SaveData.MapIdx = 0;
            SaveData.Maps = new MapInfo[]{map};
            // btlModeTasks is built only after Maps has been set above.
            var c = BtlMode.btlModeTasks(map, SaveDataFunc.TutChrNames);
            var d = Utils.funcTask(FuncConvert.FromAction<Unit>(dummy =>
            {
                InputAuthMod.NeedAuth = 0;
                TimeScale.run();
                CamPaint.toNormal();
                BtlMode.setBtlData();
                OtherScene.run(map.mapName, map.roomList[0]);
            }));
            var e = resourceUnLoadTask();
            // op_PlusPlus concatenates arrays: if c holds two tasks, the queue runs a, b, c0, c1,
            // d, e.
            setLoadTask(Utils.op_PlusPlus<Task>(Utils.op_PlusPlus<Task>(new Task[] { a, b }, c), new Task[] { d, e }));
            var f = FuncConvert.FromAction<Unit>(dummy =>
            {
                UiManager.closeOpened();
                TimeScale.run();
                CamPaint.toNormal();
                ExplorationPannel.run(map.roomList[0]);
            });
            LoadingPannel.runBg(Utils.rdmEle<string>(new string[]{"skull", "skeleton", "crud"}), false);
            LoadingPannel.runProcess(FuncConvert.FromFunc<Unit, bool>(check => isLoading()), f);
        }

        /// <summary>
        /// Assigns every transition hook. Local values such as toNextDay, paperCd and the time
        /// arrays are captured by the closures made here and shared across later calls of those
        /// hooks.
        /// </summary>
        public static void init()
        {
            // Start clears the fight, refreshes the book and drops every loaded character
            // template. It then takes the tutorial path when FightTut is set and the normal path
            // when it is null.
            FileInfoUi.Start = FuncConvert.FromAction<Unit>(dummy =>
            {
                clearFight();
                BookPannel.rfshBook();
                // Copying the keys into an array first lets removeChrTmplt change ChrTmplts while
                // the loop walks a separate array.
                var idArr = Utils.toArray<string>().Invoke(ChrObjs.ChrTmplts.Keys);
                Utils.iter<string>().Invoke(FuncConvert.FromAction<string>(id => ChrObjs.removeChrTmplt(id))).Invoke(idArr);
                if(SaveData.FightTut == null)
                {
                    normalStart();
                }
                else
                {
                    tutStart();
                }
            });

            // Restart resets gold dagger progress and tears down the fight. When GameMode is 1, it
            // marks a tower return, switches to mode 0 and restores the stored normal-mode data.
            // Otherwise it builds fresh save data. It then saves and restarts just as Start does.
            BtlFlow.Restart = FuncConvert.FromAction<Unit>(dummy =>
            {
                // other keeps its initial value unless GameMode is 1, and the check below chooses
                // the branch from it.
                var other = "";
                if(SaveData.GameMode == 1)
                {
                    OssuaryScene.TowerBack = true;
                    SaveData.GameMode = 0;
                    other = DistanceLimits.NormalModeSaveDataStr;
                }
                SaveData.GoldDaggerProc = 0;
                clearFight();
                BookPannel.rfshBook();

                if(string.Equals(other, ""))
                {
                    SaveDataFunc.crudSaveData();
                }
                else
                {
                    // Both tutorial dictionaries are copied before setOtherObj replaces the save
                    // state. Each copied pair is then written back, so tutorial flags earned in
                    // the current mode survive the restore. Keys present only in the loaded data
                    // keep their loaded values.
                    var otherKv = Utils.toArray<KeyValuePair<OtherTutTyp, bool>>().Invoke(SaveData.OtherTutDict);
                    var elementKv = Utils.toArray<KeyValuePair<Element, bool>>().Invoke(SaveData.ElementTutDict);
                    GameSerDer.setOtherObj(other);
                    Utils.iter<KeyValuePair<OtherTutTyp, bool>>().Invoke(FuncConvert.FromAction<KeyValuePair<OtherTutTyp, bool>>(x => SaveData.OtherTutDict[x.Key] = x.Value)).Invoke(otherKv);
                    Utils.iter<KeyValuePair<Element, bool>>().Invoke(FuncConvert.FromAction<KeyValuePair<Element, bool>>(x => SaveData.ElementTutDict[x.Key] = x.Value)).Invoke(elementKv);
                }
                // Saving runs after either branch, so the file always matches the data chosen
                // above.
                GameIO.saveOther();

                var idArr = Utils.toArray<string>().Invoke(ChrObjs.ChrTmplts.Keys);
                Utils.iter<string>().Invoke(FuncConvert.FromAction<string>(id => ChrObjs.removeChrTmplt(id))).Invoke(idArr);
                if(SaveData.FightTut == null)
                {
                    normalStart();
                }
                else
                {
                    tutStart();
                }
            });

            // On a demon ending, only the save data is rebuilt and written; no scene change or
            // loading happens here.
            BtlFlow.RestartOnDemonEnd = FuncConvert.FromAction<Unit>(dummy =>
            {
                SaveData.GoldDaggerProc = 0;
                SaveDataFunc.crudSaveData();
                GameIO.saveOther();
            });

            // The flag decides whether the title panel opens after teardown; with false, the UI is
            // only cleared and input stays blocked at 100.
            SystemPannel.ToMainMenu = FuncConvert.FromAction<bool>(flag =>
            {
                // Box objects are cleared before saveOther, so the written data holds none.
                SaveData.BoxObjs.Clear();
                GameIO.saveOther();
                SaveData.BoxObjs.Clear();
                clearFight();
                InputAuthMod.NeedAuth = 100;
                UiManager.clearRetain();
                UiManager.closeOpened();
                UiInputMod.stopAll();
                if(flag)
                {
                    TitlePannel.run();
                }
            });

            // Times for ToFightFuncs at the same index: step 0 at 0 s, step 1 at 2.5 s.
            var ToFightTimes = new float[] { 0f, 2.50f };
            var ToFightFuncs1 = FuncConvert.FromAction<Unit>(dummy =>
            {
                CamPaint.toNormal();
                SoundEffects.playGo("newPlace");
                UiManager.closeOpened();
                // The area banner shows the current map's name through Lang.text.
                UiManager.OpenPannelObj("areaText").TextImage.text.text = Lang.text(SaveData.Maps[SaveData.MapIdx].mapName);
                BtlMode.setBtlData();
                var map = SaveData.Maps[SaveData.MapIdx];
                // RoomIdx indexes the current map's roomList; ToNextDoor advances it.
                var r = map.roomList[SaveData.RoomIdx];
                OtherScene.run(map.mapName, r);
            });
            // 2.5 s after the room scene is shown, exploration opens in the same room and control
            // returns.
            var ToFightFuncs2 = FuncConvert.FromAction<Unit>(dummy =>
            {
                UiManager.closeOpened();
                var map = SaveData.Maps[SaveData.MapIdx];
                var r = map.roomList[SaveData.RoomIdx];
                ExplorationPannel.run(r);
                InputAuthMod.NeedAuth = 0;
            });
            var ToFightFuncs = new FSharpFunc<Unit, Unit>[] { ToFightFuncs1, ToFightFuncs2 };
            // Advances one day. It lowers DayCnt, counts down each character's repair and crud
            // days, and heals every character that is not in battle. ToOssuary and ToOssuaryByBook
            // both call it.
            var toNextDay = FuncConvert.FromAction<Unit>(dummy =>
            {
                SaveData.DayCnt = SaveData.DayCnt - 1;
                SeqModule.Iterate<ChrPlus>(FuncConvert.FromAction<ChrPlus>(x =>
                {
                    // Only counts above 0 are lowered, so a finished countdown stays at 0.
                    // boneDmgLv is cleared when RepairDayCount reads 0 after the new value has
                    // been written.
                    if(x.RepairDayCount > 0)
                    {
                        x.repairDay = x.RepairDayCount - 1;
                        if(x.RepairDayCount == 0)
                        {
                            x.boneDmgLv = 0;
                        }
                    }
                    if(x.CrudDayCount > 0)
                    {
                        x.crudDay = x.CrudDayCount - 1;
                    }
                    if(!x.IsBattle)
                    {
                        // The heal is HpMaxValue times HpRecoverAuto, truncated to an int and
                        // capped at the maximum. With a max of 80 and a rate of 0.25 the heal is
                        // 20, so hp 70 becomes min(80, 90) = 80.
                        x.hp = Math.Min(x.HpMaxValue, x.HpValue + (int)(x.HpMaxValue * DistanceLimits.HpRecoverAuto));
                    }
                }), SaveData.ChrPluss);
            });
            // Stops exploration systems and clears both fighters. It builds battle tasks for the
            // current map and may choose an enemy element buff room. It queues those tasks with
            // the asset unload, blacks out the screen, and after loading plays the two-step fight
            // timeline.
            BtlFlow.ToFight = FuncConvert.FromAction<Unit>(dummy =>
            {
                Music.stop();
                UiManager.closeOpened();
                MapMod.hideAll();
                HeroMod.stop();
                InputAuthMod.stopInput();
                UiInputMod.stopAll();
                BackMod.clear();
                // The equipment attribute hook is replaced with a function that does nothing.
                DistanceLimits.SetEquipAttrFunc = FuncConvert.FromAction<Unit>(a =>
                {

                });
                BtlMode.SelfChr = null;
                BtlMode.TarChr = null;

                var map = SaveData.Maps[SaveData.MapIdx];

                // Mode 0 uses SaveData.btlChrs(); any other mode sends every ChrPlus into battle.
                var btlChrs = SaveData.GameMode == 0 ? SaveData.btlChrs() : Utils.toArray<ChrPlus>().Invoke(SaveData.ChrPluss);
                var _btlModeTasks = BtlMode.btlModeTasks(map, Utils.op_BarGreaterGreater<ChrPlus, string>(btlChrs, FuncConvert.FromFunc<ChrPlus, string>
                                                                  (x => x.ChrName)));
                // A buff room is chosen only at or above Scout2Diff; below that,
                // EnemyEleBuffRoomIdx keeps its earlier value.
                if(SaveData.Difficulty>=DistanceLimits.Scout2Diff)
                {
                    // mapi pairs each room with its index, and the filter keeps battle rooms whose
                    // item is not mummy2, scout2, goat or a boss. Rooms [event, battle "a", battle
                    // boss] leave only (1, battle "a").
                    var rArr = Utils.filter<Tuple<int, RoomObj>>()
                                    .Invoke(FuncConvert.FromFunc<Tuple<int, RoomObj>, bool>(x =>
                                    {
                                        if(x.Item2.Tag != RoomObj.Tags.RoomBattle)
                                        {
                                            return false;
                                        }
                                        var item = ((RoomObj.RoomBattle)x.Item2).item;
                                        return !string.Equals(item, "mummy2") &&
                                               !string.Equals(item, "scout2") &&
                                               !DistanceLimits.isBoss(item) &&
                                               !string.Equals(item, "goat");
                                    }))
                                    .Invoke
                                    (Utils.mapi<RoomObj, Tuple<int, RoomObj>>()
                                          .Invoke(FuncConvert.FromFunc<int, RoomObj, Tuple<int, RoomObj>>
                                                  ((i,x)=>Tuple.Create(i,x)))
                                          .Invoke(SaveData.Maps[SaveData.MapIdx].roomList));
                    // No eligible room stores -1.
                    if(rArr.Length == 0)
                    {
                        SaveData.EnemyEleBuffRoomIdx = -1;
                    }
                    else
                    {
                        // Shuffling and taking the first entry picks one candidate at random; the
                        // stored value is its position in roomList.
                        Utils.shuffle(rArr);
                        SaveData.EnemyEleBuffRoomIdx = rArr[0].Item1;
                    }
                }
                var _btlModeTask = _btlModeTasks;
                // addFoot combines the unload task with the battle tasks into the single queue the
                // loading panel waits on.
                setLoadTask(Utils.addFoot<Task>(resourceUnLoadTask(), _btlModeTask));
                CamPaint.toBlack();
                OssuaryPannel.stop();
                // f1 runs only after loading has finished, and it starts the fight timeline with
                // an end function that does nothing.
                var f1 = FuncConvert.FromAction<Unit>(unused => Utils.excute<Task>(Utils.timeLineTask(ToFightTimes, ToFightFuncs, new Tuple<int, int, FSharpFunc<float, Unit>>[0], 0f, FuncConvert.FromAction<Unit>(end => Utils.empf(end)))));
                LoadingPannel.runBg(SaveData.Maps[SaveData.MapIdx].mapName, false);
                LoadingPannel.runProcess(FuncConvert.FromFunc<Unit, bool>(check => isLoading()), f1);
            });

            // Door timeline: the screen blacks out at 0 s, and at 1.5 s the next room's scene
            // loads, the camera returns and exploration resumes with control restored.
            var ToNextDoorTimes = new float[] { 0f, 1.50f };
            var ToNextDoorFuncs = FuncConvert.FromAction<Unit>(dummy =>
            {
                CamPaint.toBlack();
            });
            var ToNextDoorFuncs2 = FuncConvert.FromAction<Unit>(dummy =>
            {
                var map = SaveData.Maps[SaveData.MapIdx];
                var r = map.roomList[SaveData.RoomIdx];
                OtherScene.run(map.mapName, r);
                CamPaint.toNormal();
                InputAuthMod.NeedAuth = 0;
                ExplorationPannel.run(r);
            });
            var ToNextDoorFuncss = new FSharpFunc<Unit, Unit>[] { ToNextDoorFuncs, ToNextDoorFuncs2 };
            // Before leaving, settles the current room's event. A locker turns carried OutBoxObjs
            // into LockerBoxObjs, and a book room advances TowerCurCoffinIdx. Carried objects are
            // then cleared, the next room is chosen, the room is torn down, and the door timeline
            // plays. Its final function shows the portal effect when the move is a teleport.
            BtlFlow.ToNextDoor = FuncConvert.FromAction<bool>((isTeleport) =>
                    {
                        // r is the room being left, because RoomIdx has not been advanced yet.
                        var r = SaveData.Maps[SaveData.MapIdx].roomList[SaveData.RoomIdx];
                        switch(r.Tag)
                        {
                            case RoomObj.Tags.RoomEvt:
                                var item = ((RoomObj.RoomEvt)r).item;
                                switch(item)
                                {
                                    case DistanceLimits.EvtLocker:
                                        // crudNewBoxObj receives the difficulty and an array copy
                                        // of the carried objects; nothing is added when none are
                                        // carried.
                                        if(SaveData.OutBoxObjs.Count > 0)
                                        {
                                            var objForLocker = WorthMod.crudNewBoxObj(SaveData.Difficulty, SaveData.OutBoxObjs.ToArray());
                                            SaveData.LockerBoxObjs.AddRange(objForLocker);
                                        }
                                        break;
                                }
                                break;
                        }
                        switch(r.Tag)
                        {
                            case RoomObj.Tags.RoomEvt:
                                var item = ((RoomObj.RoomEvt)r).item;
                                switch(item)
                                {
                                    case DistanceLimits.EvtBook:
                                        SaveData.TowerCurCoffinIdx += 1;
                                        break;
                                }
                                break;
                        }
                        // Carried objects are cleared whatever the event, after the locker has
                        // taken its copy.
                        SaveData.OutBoxObjs.Clear();
                        if(!isTeleport)
                        {
                            // The door sound key is the map name followed by "Door"; teleports
                            // skip it.
                            SoundEffects.playGo(SaveData.Maps[SaveData.MapIdx].mapName + "Door");
                        }

                        // In tower mode, when TowerMapLayerIdx is in indexLookup, that tower room
                        // is made visible and added to TowerRoute, and its mapped index becomes
                        // RoomIdx. Otherwise, and in other modes, RoomIdx simply moves to the next
                        // entry.
                        if(SaveData.GameMode == 1)
                        {
                            var nowMap = SaveData.TowerMaps[SaveData.TowerMapIdx];
                            if(nowMap.indexLookup.ContainsKey(SaveData.TowerMapLayerIdx))
                            {
                                SaveData.towerRoomObj(SaveData.TowerMapLayerIdx.Item1, SaveData.TowerMapLayerIdx.Item2).isShow = true;
                                SaveData.TowerRoute.Add(SaveData.TowerMapLayerIdx);
                                SaveData.RoomIdx = nowMap.indexLookup[SaveData.TowerMapLayerIdx];
                            }
                            else
                            {
                                SaveData.RoomIdx = SaveData.RoomIdx + 1;
                            }
                        }
                        else
                        {
                            SaveData.RoomIdx = SaveData.RoomIdx + 1;
                        }

                        BackMod.clear();
                        EffectPlayer.initPar();
                        BtlFlow.UpdTask.flag = false;
                        BtlFlow.LateUpdTask.flag = false;
                        ExplorationPannel.stop(false);
                        InputAuthMod.stopInput();
                        UiInputMod.stopAll();
                        // stopNoHide keeps the hero visible, so the teleport effect can read its
                        // root position in f1.
                        HeroMod.stopNoHide();
                        var f1 = FuncConvert.FromAction<Unit>(a =>
                        {
                            if(isTeleport)
                            {
                                SoundEffects.playGo("backPortal");
                                EffectPlayer.showOneObj("teleportByPortal", HeroMod.chr().bodyTfsData.rootTf.position);
                            }
                        });
                        // f1 is passed as the timeline's final function, so the portal sound and
                        // effect are tied to this door timeline.
                        var f2 = Utils.excute<Task>(Utils.timeLineTask(ToNextDoorTimes, ToNextDoorFuncss, new Tuple<int, int, FSharpFunc<float, Unit>>[0], 0f, f1));
                    });

            // On the first tower map the party is emptied and BtlChrIdx reset; on later maps only
            // IsBattle characters stay. The start count is recorded, coffin characters are
            // appended, and templates of dropped characters are released. Maps becomes a single
            // map built from the tower map, templates load, and ToFight runs when loading ends.
            BtlFlow.TowerStart = FuncConvert.FromAction<Unit>(dummy =>
            {
                var map = SaveData.TowerMaps[SaveData.TowerMapIdx];
                // Names are taken before the roster changes, so they list every character from
                // before this tower map.
                var enemies = Utils.op_BarGreaterGreater<ChrPlus, string>(Utils.toArray<ChrPlus>().Invoke(SaveData.ChrPluss), FuncConvert.FromFunc<ChrPlus, string>(x => x.ChrName));
                if(SaveData.TowerMapIdx == 0)
                {
                    SaveData.BtlChrIdx = 0;
                    SaveData.ChrPluss.Clear();
                }
                else
                {
                    var rArr = new List<ChrPlus>();
                    SeqModule.Iterate<ChrPlus>(FuncConvert.FromAction<ChrPlus>(x =>
                    {
                        if(x.IsBattle)
                        {
                            rArr.Add(x);
                        }
                    }), SaveData.ChrPluss);
                    SaveData.ChrPluss.Clear();
                    SaveData.ChrPluss.AddRange(rArr);
                }

                SaveData.TowerRoute.Clear();
                SaveData.TowerCurCoffinIdx = 0;
                // The count is taken before coffin characters are added: 2 kept plus 3 coffin
                // characters stores 2, and ChrPluss then holds 5.
                SaveData.TowerThisMapStartChrCnt = SaveData.ChrPluss.Count;
                SaveData.ChrPluss.AddRange(map.coffinChrList);
                SeqModule.Iterate<string>(FuncConvert.FromAction<string>(x =>
                                {
                                    // A template is removed only when no remaining ChrPlus has
                                    // that name, so characters still present keep theirs.
                                    if(!SeqModule.Exists<ChrPlus>(FuncConvert.FromFunc<ChrPlus, bool>(y => String.Equals(y.ChrName, x)), SaveData.ChrPluss))
                                    {
                                        ChrObjs.removeChrTmplt(x);
                                    }
                                }), enemies);

                // A fresh MapInfo built from the tower map's title and room array becomes the only
                // entry, so ToFight reads it through MapIdx 0.
                var nMap = new MapInfo(new bool[0], map.sceneTitle, 0, map.roomObjArray);
                SaveData.MapIdx = 0;
                SaveData.Maps = new MapInfo[]{nMap};

                var names = Utils.op_BarGreaterGreater<ChrPlus, string>(Utils.toArray<ChrPlus>().Invoke(SaveData.ChrPluss), FuncConvert.FromFunc<ChrPlus, string>(x => x.ChrName));
                var a = Utils.updFuncsTask(names.Length,
                                          FuncConvert.FromAction<int>(i => ChrObjs.addChrTmplt(names[i])));
                setLoadTask(new Task[] { a });
                LoadingPannel.runBg(SaveData.Maps[SaveData.MapIdx].mapName, false);
                // Passing ToFight as the follow-up hands the tower start on to the normal fight
                // setup, which then queues its own tasks.
                LoadingPannel.runProcess(FuncConvert.FromFunc<Unit, bool>(check => isLoading()), BtlFlow.ToFight);
            });

            // Times for the four return steps: blackout at 0 s, ossuary scene at 1.5 s, area
            // banner at 3 s, accounting at 6 s.
            float[] ToOssuaryByBtlTimes = new float[] { 0f, 1.5f, 3f, 6f };
            // x is the way the battle ended. The handler tears down the fight and clears the
            // fighters and their AI, settles carried items for teleports, and clears the tutorial
            // marker. It advances a day and then plays the four-step return timeline.
            BtlFlow.ToOssuary = FuncConvert.FromAction<BackOssuaryStat>(x =>
            {
                HeroMod.stopNoHide();
                BackMod.clear();
                MapMod.hideAll();
                EffectPlayer.initPar();
                BtlFlow.UpdTask.flag = false;
                BtlFlow.LateUpdTask.flag = false;
                ExplorationPannel.stop(true);
                BtlMode.IsAi = false;
                OptionModule.Iterate<Character>(FuncConvert.FromAction<Character>(tx => tx.hide()), BtlMode.SelfChr);
                OptionModule.Iterate<Character>(FuncConvert.FromAction<Character>(tx => tx.hide()), BtlMode.TarChr);
                BtlMode.SelfChr = null;
                BtlMode.TarChr = null;
                BtlMode.SelfAi = null;
                BtlMode.TarAi = null;
                InputAuthMod.stopInput();
                UiInputMod.stopAll();

                // The emergency and the normal teleport both settle carried items, with different
                // flags. Other outcomes settle nothing.
                switch(x)
                {
                    case BackOssuaryStat.TeleportEmer:
                        SaveDataFunc.accountItemBack(true);
                        break;
                    case BackOssuaryStat.TeleportNormal:
                        SaveDataFunc.accountItemBack(false);
                        break;
                    default:
                        break;
                }

                // With FightTut null, the next Start or Restart takes normalStart.
                SaveData.FightTut = null;
                toNextDay.Invoke(null);
                var ToOssuaryByBtlFuncs1 = FuncConvert.FromAction<Unit>(unused =>
                {
                    CamPaint.toBlack();
                });
                var ToOssuaryByBtlFuncs2 = FuncConvert.FromAction<Unit>(unused =>
                {
                    CamPaint.toNormal();
                    OssuaryScene.run(x);
                });
                var ToOssuaryByBtlFuncs3 = FuncConvert.FromAction<Unit>(unused =>
                {
                    SoundEffects.playGo("newPlace");
                    // The banner text comes from a fixed key looked up through Lang.text.
                    UiManager.OpenPannelObj("areaText").TextImage.text.text = Lang.text("藏骨堂");
                });
                var ToOssuaryByBtlFuncs4 = FuncConvert.FromAction<Unit>(unused =>
                {
                    UiManager.closeOpened();
                    CamPaint.toGray();
                    // Input stays blocked during accounting. After the account callback and a
                    // further 1 s wait, control returns, ossuary HP is set, both saves run and the
                    // ossuary panel opens.
                    InputAuthMod.NeedAuth = 100;
                    AccountPannel.run(x, FuncConvert.FromAction<Unit>(afterAccount =>
                    {
                        Music.playOssuary();
                        CamPaint.toNormal();
                        UiManager.closeOpened();
                        UiInputMod.stopAll();
                        var w = Utils.excute<Task>(Utils.waitTask(1f, FuncConvert.FromAction<Unit>(afterWait =>
                        {
                            InputAuthMod.NeedAuth = 0;
                            // setHpInOssuary runs before saveOther, so the written data carries
                            // the ossuary HP.
                            SaveData.setHpInOssuary();
                            GameIO.saveOther();
                            GameIO.saveChrRecord();
                            OssuaryPannel.run();
                        })));
                    }));
                });
                var r_ToOssuaryByBtlFuncs = new FSharpFunc<Unit, Unit>[] { ToOssuaryByBtlFuncs1, ToOssuaryByBtlFuncs2, ToOssuaryByBtlFuncs3, ToOssuaryByBtlFuncs4 };
                var exploreTasks = ToOssuaryByBtlTimes;
                var f = Utils.excute<Task>(Utils.timeLineTask(exploreTasks, r_ToOssuaryByBtlFuncs, new Tuple<int, int, FSharpFunc<float, Unit>>[0], 0f, FuncConvert.FromAction<Unit>(end => { })));
            });

            // Six times for the six entries of ToOssuaryByBookFuncs, at the same index.
            float[] ToOssuaryByBookTimes = new float[] { 0f, 0.7f, 1.2f, 2.9f, 3.2f, 7.5f };
            // One cooldown shared by every book return; ToOssuaryByBook resets it before each run.
            var paperCd = new ColdTime(1.50f);
            var PaperF = FuncConvert.FromAction<float>(unused =>
            {
                // However often PaperF is called, a paper sound plays at most once per 1.5 s.
                if(paperCd.isOver)
                {
                    paperCd.reset();
                    SoundEffects.playGo("papper" + Utils.rdmInt(1, 4));
                }
            });
            // The fixed spot the hero is moved to before the book return.
            var defaultBookShelfPos = new Vector3(-2.157f, 0f, 22.051f);
            var ToOssuaryByBookFuncs = new FSharpFunc<Unit, Unit>[] {
                FuncConvert.FromAction<Unit>(dummy => CamPaint.toNormal()),
                FuncConvert.FromAction<Unit>(dummy =>
                    {
                        // At 0.7 s the hero goes idle, blink effects appear along its z line and
                        // at the shelf, and it is moved there facing MiddleRot.
                        HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
                        var t = HeroMod.chr();
                        SoundEffects.playGo("blink1");
                        EffectPlayer.showOneObj("blinkLine", new Vector3(0f, 0f, t.bodyTfsData.rootTf.position.z));
                        EffectPlayer.showOneObj("blinkCircle", defaultBookShelfPos);
                        t.bodyTfsData.rootTf.rotation = AniUtils.MiddleRot;
                        t.bodyTfsData.rootTf.position = defaultBookShelfPos;
                    }),
                FuncConvert.FromAction<Unit>(dummy => CamPaint.toBlack()),
                FuncConvert.FromAction<Unit>(dummy =>
                                             {
                                                 LoadingPannel.runBg("read", false);
                                             }),
                FuncConvert.FromAction<Unit>(dummy =>
                                             {
                                                 // At 3.2 s the loading panel starts a fake progress
                                                 // instead of a real task queue.
                                                 LoadingPannel.runFakeProcess();
                                             }),
                FuncConvert.FromAction<Unit>(dummy =>
                                             {
                                                 HeroMod.stop();
                                                 OssuaryScene.run(BackOssuaryStat.Book);
                                                 InputAuthMod.NeedAuth = 100;
                                                 UiManager.closeOpened();
                                                 // Setting ProcessTask.flag to false ends the fake
                                                 // progress started at the previous step before
                                                 // accounting opens.
                                                 LoadingPannel.ProcessTask.flag = false;
                                                 BookAccountPannel.run(FuncConvert.FromAction<Unit>(afterAccount =>
                                                 {
                                                     Music.playOssuary();
                                                     CamPaint.toNormal();
                                                     UiManager.closeOpened();
                                                     UiInputMod.stopAll();
                                                     var w = Utils.excute<Task>(Utils.waitTask(1f, FuncConvert.FromAction<Unit>(afterWait =>
                                                     {
                                                         InputAuthMod.NeedAuth = 0;
                                                         OssuaryPannel.run();
                                                     })));
                                                 }));
                                             }),
            };

            // Stops music, the ossuary panel, UI and input, and clears the background. It clears
            // isBtl on every character, advances a day and resets the paper cooldown. It then runs
            // the six-step book timeline and saves in its final function.
            BookPannel.ToOssuaryByBook = FuncConvert.FromAction<Unit>(dummy =>
            {
                Music.stop();
                OssuaryPannel.stop();
                UiManager.closeOpened();
                UiInputMod.stopAll();
                InputAuthMod.stopInput();
                BackMod.clear();
                SeqModule.Iterate<ChrPlus>(FuncConvert.FromAction<ChrPlus>(x => x.isBtl = false), SaveData.ChrPluss);
                toNextDay.Invoke(null);
                paperCd.reset();
                // The tuple (4, 5, PaperF) links PaperF to timeline indices 4 and 5, the fake
                // progress span, while the cooldown limits how often the sound plays.
                var f1 = Utils.excute<Task>(Utils.timeLineTask(ToOssuaryByBookTimes, ToOssuaryByBookFuncs, new Tuple<int, int, FSharpFunc<float, Unit>>[] { Tuple.Create(4, 5, PaperF) }, 0f, FuncConvert.FromAction<Unit>(end =>
                {
                    GameIO.saveOther();
                })));
            });
        }
    }
}
