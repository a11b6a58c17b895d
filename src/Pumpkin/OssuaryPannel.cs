/*
 * Drives the ossuary hub screen. run resets the previous per-frame task, fills the resource bar,
 * applies any stored hero buff and shows the blink panel, then schedules UpdateOssuary as an
 * input-auth task kept in UpdTask. Each frame UpdateOssuary compares the focused object key with
 * the name cached in UiRegistry, rebuilds the bottom button or alert only when the focus changes,
 * refreshes tutorial prompts, and on button A hands off to the matching sub-panel. Leaving goes
 * through leaveOssuaryScene, whose back action restores the scene through backToOssuaryScene and
 * then invokes RunCallback.
 */
using System;
using System.Linq;
using Bootstrap;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Pumpkin
{
    static public class OssuaryPannel
    {
        #region value

        /// <summary>
        /// Key of the object last handled by UpdateOssuary. Clearing it to an empty string forces
        /// the next update to rebuild the bottom button, unless nothing is focused then either.
        /// </summary>
        static public string CurOssuaryObjName
        {
            get { return UiRegistry.CurOssuaryObjName; }
            set { UiRegistry.CurOssuaryObjName = value; }
        }

        static public string[] OpenedAreas
        {
            get { return UiRegistry.OpenedAreas; }
        }

        /// <summary>
        /// Handle of the per-frame update task. Both run and stop switch off the current one by
        /// clearing its flag.
        /// </summary>
        static public Task UpdTask
        {
            get { return UiRegistry.UpdTask; }
            set { UiRegistry.UpdTask = value; }
        }

        /// <summary>
        /// Invoked as the last step of the back action registered by leaveOssuaryScene, so it
        /// decides what runs after a sub-panel is backed out of. RunSceneAction below has this
        /// shape and reruns run.
        /// </summary>
        static internal FSharpFunc<Unit, Unit> RunCallback
        {
            get { return UiRegistry.RunCallback; }
            set { UiRegistry.RunCallback = value; }
        }

        #endregion

        #region method

        /// <summary>
        /// Undoes leaveOssuaryScene: it sets NeedAuth back to 0, restores normal camera colours and
        /// rotates the hero back when isRot. It saves only the requested data and ends with
        /// OssuaryScene.setMat.
        /// </summary>
        static public void backToOssuaryScene(bool isSaveOther, bool isSaveImportant, bool isRot)
        {
            InputAuthMod.NeedAuth = 0;
            CamPaint.toNormal();
            if (isRot) HeroMod.rot90.Invoke(false);

            if (isSaveOther) GameIO.saveOther();
            if (isSaveImportant) GameIO.saveImportant();
            OssuaryScene.setMat();
        }

        public static void leaveOssuaryScene(bool isSaveOther, bool isSaveImportant, bool isRot)
        {
            // With the cached name cleared, the first UpdateOssuary after returning sees a change
            // of focus and rebuilds the bottom button.
            CurOssuaryObjName = "";
            // Raised from 0 to 100 while away from the hub; backToOssuaryScene sets it back to 0.
            InputAuthMod.NeedAuth = 100;
            CamPaint.toGray();
            // With rotation the hero turns through rot90(true), which backToOssuaryScene reverses
            // with rot90(false). Without rotation the hero only plays its idle animation.
            if (isRot) HeroMod.rot90.Invoke(true);
            else HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);

            // The closure captures the three flags so that the same saves and the same rotation
            // are applied when the back action fires. It closes open UI and stops input before
            // restoring the scene, then hands off to RunCallback.
            BackMod.add(FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                UiManager.closeOpened();
                UiInputMod.stopAll();
                // Returning while the focused key is "选择区域" sets OssuaryScene.BlinkStat to 1.
                if (Equals(OssuaryScene.curObjStr.Invoke(null), "选择区域")) OssuaryScene.BlinkStat = 1;

                backToOssuaryScene(isSaveOther, isSaveImportant, isRot);
                return RunCallback.Invoke(null);
            }));
        }

        static public void UpdateOssuary()
        {
            //当前物体与上一个物体不同，更新
            var curStr = OssuaryScene.curObjStr.Invoke(null);
            // Only a change of focus rebuilds the button, so resting on one object does not reopen
            // its alert every frame. The cached name is updated after this block either way.
            if (!Equals(CurOssuaryObjName, curStr))
            {
                switch (curStr)
                {
                    // An empty key means nothing is focused, so the bottom button is closed.
                    case "":
                        BottomBtn.close();
                        break;
                    default:
                        var key = curStr;
                        string[] allOpenStrArr = null;

                        // Tutorial stages are checked in order, and the first active one limits
                        // the usable keys. For example, in the CrudChr stage with 2 skeletons only
                        // "骨架台" is usable; at exactly 3 skeletons "棺材" is added. With no stage
                        // active, OpenedAreas applies.
                        if (SaveData.OtherTutDict[OtherTutTyp.Bone])
                            allOpenStrArr = new[] { "骨架台" };
                        else if (SaveData.OtherTutDict[OtherTutTyp.CrudChr] && SaveData.Skeletons.Count < 3)
                            allOpenStrArr = new[] { "骨架台" };
                        else if (SaveData.OtherTutDict[OtherTutTyp.CrudChr] && SaveData.Skeletons.Count == 3)
                            allOpenStrArr = new[] { "棺材", "骨架台" };
                        else if (SaveData.OtherTutDict[OtherTutTyp.FstBattle] && SaveData.btlChrs().Length < 3)
                            allOpenStrArr = new[] { "棺材", "骨架台" };
                        else if (SaveData.OtherTutDict[OtherTutTyp.FstBattle])
                            allOpenStrArr = new[] { "棺材", "骨架台", "选择区域" };
                        else allOpenStrArr = OpenedAreas;

                        // Once MaxDiffculty is above 0, "恶魔祭坛" becomes usable. During the
                        // DemonSoul tutorial it is the only usable key; otherwise it is appended
                        // to the list chosen above.
                        if (SaveData.MaxDiffculty > 0)
                        {
                            if (SaveData.OtherTutDict[OtherTutTyp.DemonSoul])
                                allOpenStrArr = new[] { "恶魔祭坛" };
                            else allOpenStrArr = Utils.addFoot<string>("恶魔祭坛", allOpenStrArr);
                        }

                        // Curried exists check that is true when key equals any entry of
                        // allOpenStrArr. A key outside the list gets an alert with its localized
                        // name followed by the bracketed unavailable text.
                        if (Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(e => Equals(key, e))).Invoke(allOpenStrArr))
                        {
                            if (Equals(key, "锻造台"))
                            {
                                // The forge opens only with at least one piece of equipment;
                                // otherwise an alert is shown.
                                if (SaveData.Equips.Count > 0) BottomBtn.openBtnA(Lang.text(key));
                                else BottomBtn.openAlert.Invoke(Lang.text("没有装备"));
                            }
                            else if (Equals(key, "骨架台"))
                            {
                                // The bone table opens if any skeleton, bone or skull is owned.
                                // Only when all three counts are 0 does the alert appear.
                                if (SaveData.Skeletons.Count > 0 || SaveData.Bones.Count > 0 || SaveData.Skulls.Count > 0)
                                    BottomBtn.openBtnA(Lang.text(key));
                                else BottomBtn.openAlert.Invoke(Lang.text("没有骨质品"));
                            }
                            else if (Equals(key, "书架") && Equals(SaveData.HeroBuffInfo, FSharpOption<Tuple<HeroBuff, bool>>.Some(Tuple.Create(HeroBuff.CantRead, false))))
                                BottomBtn.openAlert.Invoke(Lang.text("不可用"));
                            else if (Equals(key, "选择区域") && Equals(SaveData.HeroBuffInfo, FSharpOption<Tuple<HeroBuff, bool>>.Some(Tuple.Create(HeroBuff.CantFight, false))))
                                BottomBtn.openAlert.Invoke(Lang.text("不可用"));
                            else if ((Equals(key, "血之祭坛") || Equals(key, "篝火") || Equals(key, "干尸展示架") || Equals(key, "挑战模式")) && DistanceLimits.IsDemo)
                                BottomBtn.openAlert.Invoke(Lang.text("Demo版未开启"));
                            else BottomBtn.openBtnA(Lang.text(key));
                        }
                        else BottomBtn.openAlert.Invoke(Lang.text(key) + UiTool.bracketSmall.Invoke(Lang.text("暂时无法使用")));
                        break;
                }
            }
            CurOssuaryObjName = curStr;

            // Runs every frame, whether or not the focus changed.
            BlinkPannel.RefreshBlinkFill();

            //关于第一次游玩的提示
            // 三个骨头
            if (SaveData.OtherTutDict[OtherTutTyp.CrudChr] && SaveData.Skeletons.Count < 3)
                UiManager.OpenPannelObj("tutBlackMid").TextByName["text"].text.text
                  = Lang.texts.Invoke(new[] { UiTool.blueStr(Lang.text("前往制作骨架")), UiManager.hexC("blue").Invoke(SaveData.Skeletons.Count.ToString()) });
            // 尸体
            else if (SaveData.OtherTutDict[OtherTutTyp.FstBattle] && SaveData.ChrPluss.Count < 3)
                UiManager.OpenPannelObj("tutBlackMid").TextByName["text"].text.text
                  = Lang.texts.Invoke(new[] { UiTool.blueStr(Lang.text("前往制作尸体")), UiManager.hexC("blue").Invoke(SaveData.ChrPluss.Count.ToString()) });
            //有尸体，准备选举
            else if (SaveData.OtherTutDict[OtherTutTyp.FstBattle] && SaveData.ChrPluss.Count == 3 && SaveData.btlChrs().Length < 3)
                UiManager.OpenPannelObj("tutBlackMid").TextByName["text"].text.text = Lang.texts.Invoke(new[] { UiTool.blueStr(Lang.text("选择尸体")), UiManager.hexC("blue").Invoke(SaveData.btlChrs().Length.ToString()) });
            // 恶魔血契约
            else if (SaveData.OtherTutDict[OtherTutTyp.DemonSoul] && SaveData.MaxDiffculty > 0)
                UiManager.OpenPannelObj("tutBlackMid").TextByName["text"].text.text = Lang.text("请使用恶魔的灵魂祭坛");

            //用户输入
            if (BottomBtn.isBtnOn() && InputResponse.btnDown("a"))
            {
                // Equals this frame's focused key, because the cache was just set to curStr.
                var curObj = CurOssuaryObjName;

                //挑战模式
                if (Equals(curObj, "挑战模式") && SaveData.MaxDiffculty < DistanceLimits.TowerOpenMaxDiff)
                {
                    // Challenge mode needs MaxDiffculty to reach TowerOpenMaxDiff. Below that,
                    // only a map alert with the required value is shown, and the scene is not
                    // left.
                    TutPannel.runMapAlert(Lang.texts.Invoke(new[] { Lang.textNoUpper("挑战模式限制"),
                      UiManager.hexC("blue").Invoke(DistanceLimits.TowerOpenMaxDiff.ToString()) }));
                }
                else
                {
                    // Only these three keys also save important data on return; every button-A
                    // exit saves the other data.
                    bool isSaveImportant = false;
                    switch (curObj)
                    {
                        case "血之祭坛":
                        case "篝火":
                        case "恶魔祭坛": isSaveImportant = true; break;
                    }
                    // The scene is left before the sub-panel opens, so the back action is
                    // registered and NeedAuth is raised first.
                    leaveOssuaryScene(true, isSaveImportant, OssuaryScene.isNeedRot90());

                    switch (curObj)
                    {
                        case "棺材":
                            ChrPannel.run(0, 0, true, StepIdx.InOssuary);
                            break;
                        case "锻造台":
                            ForgeEquipPannel.run();
                            break;
                        case "骨架台":
                            SkeletonPannel.run();
                            break;
                        case "篝火":
                            BonFirePannel.Run();
                            break;
                        case "干尸展示架":
                            ChrRecordPannel.run();
                            break;
                        case "选择区域":
                            MapPannel.run(0, 0);
                            break;
                        case "书架":
                            // The bookshelf opens no sub-panel. Instead it shows a teleport
                            // confirmation over a red background. Button A then stops input and
                            // invokes BookPannel.ToOssuaryByBook.
                            UiManager.closeOpened();
                            //将出现一个询问，同时有一个静电效果
                            RedBg.lerp();
                            RedBg.midSmall();
                            var tt = UiManager.OpenPannelObj("teleport").TextByName["text"].text;
                            tt.alignment = TextAnchor.MiddleCenter;
                            tt.text = Lang.textNoUpper("阅读将会消耗一天");
                            BottomBtn.openBtnA(Lang.text("确定"));
                            UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter(_ =>
                            {
                                UiInputMod.stopAll();
                                return BookPannel.ToOssuaryByBook.Invoke(null);
                            }));
                            break;
                        case "挑战模式":
                            TowerMapSelPannel.run();
                            break;
                        case "血之祭坛":
                            BloodAltarPannel.run();
                            break;
                        case "恶魔祭坛":
                            DemonAltarPannel.OpenAltar();
                            break;
                    }
                }
            }
            else if (InputResponse.btnDownCore("start", "pause"))
            {
                // Start or pause leaves without saving or rotating and then opens the system menu.
                // Backing out runs the same back action as the sub-panels.
                leaveOssuaryScene(false, false, false);
                SystemPannel.ShowSystemMenu();
            }
        }

        static public void runRsc()
        {
            // Story mode fills the "rscBg" panel and the "rsc" grid. Every other mode uses the
            // tower variants.
            string rscBgUiKey, rscNum;
            if (SaveData.GameMode == GameModeTyp.StoreStory)
            {
                rscBgUiKey = "rscBg";
                rscNum = "rsc";
            }
            else
            {
                rscBgUiKey = "towerRscBg";
                rscNum = "towerRsc";
            }

            var par = UiManager.OpenPannelObj(rscBgUiKey);
            var childs = UiManager.OpenGridObj(rscNum).activeArr;
            foreach (var i in childs)
            {
                var go = i.Item1.go;
                var num = i.Item2;
                // Each active grid child's GameObject name must parse to a BaseRsc value. Its
                // count from BaseRscDict is then written into that child's "text" element.
                var rscTyp = Utils.enumByStr<BaseRsc>(go.name);
                num["text"].text.text = SaveData.BaseRscDict[rscTyp].ToString();
            }
        }

        /// <summary>
        /// Stops the hub's per-frame prompt and input.
        /// </summary>
        static public void stop()
        {
            UpdTask.flag = false;
        }

        static public void run()
        {
            // The previous task's flag is cleared before a new task replaces it in UpdTask, the
            // same step stop performs.
            UpdTask.flag = false;

            //资源条
            runRsc();

            //建筑物，目前就只有篝火状态
            OptionModule.Iterate(FSharpFunc<Tuple<HeroBuff, bool>, Unit>.FromConverter(tupledArg =>
            {
                // Runs only when HeroBuffInfo holds a value; the buff and its open flag are passed
                // on to runHeroBuff.
                var newBuff = tupledArg.Item1;
                var isOpen = tupledArg.Item2;
                BaseUiMod.runHeroBuff(newBuff, isOpen);
                return null;
            }), SaveData.HeroBuffInfo);

            BlinkPannel.ShowBlinkPannel();

            // Wraps UpdateOssuary in an input-auth task at level 0 and stores it, so that stop or
            // the next run can switch it off.
            UpdTask = Utils.excute<Task>(InputAuthMod.task(0, FSharpFunc<Unit, Unit>.FromConverter(_ => { UpdateOssuary(); return null; })));
        }

        #endregion

        /// <summary>
        /// Function object that does nothing and returns unit when invoked.
        /// </summary>
        internal sealed class NoOpAction : FSharpFunc<Unit, Unit>
        {
            internal NoOpAction()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        /// <summary>
        /// Function object that reruns run when invoked, which matches the shape RunCallback
        /// expects.
        /// </summary>
        internal sealed class RunSceneAction : FSharpFunc<Unit, Unit>
        {
            internal RunSceneAction()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                run();
                return null;
            }
        }
    }
}
