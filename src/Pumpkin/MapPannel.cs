/*
 * Draws and drives the map-selection screen: a strip of map pictures across the top, a menu for
 * the chosen map, and a middle area whose contents depend on the chosen menu entry. All cursor
 * positions and handlers live in Bootstrap.UiRegistry, so they survive between calls. run seeds
 * the three cursors (map, menu, middle) and installs an update handler. Whenever a cursor's filter
 * reports a change, that handler calls RefreshPanel, which tears down the open widgets and
 * rebuilds everything from SaveData. The menu branches can hang further A and X button handlers
 * that re-enter RefreshPanel through RefreshAction, or leave for the box screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class MapPannel
    {
        /// <summary>
        /// Cursor over SaveData.Maps. run sets its horizontal range to the number of maps, and
        /// RefreshPanel reads it to pick the MapInfo that every branch shows.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static LineIdx MapIdx
        {
            get
            {
                return Bootstrap.UiRegistry.ChrEmptyIdxD;
            }
        }

        /// <summary>
        /// Cursor over the current map's menu. RefreshPanel resets its vertical range to the menu's
        /// length each time it rebuilds, and the update loop in run clamps it when the map changes.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static LineIdx MenuIdx
        {
            get
            {
                return Bootstrap.UiRegistry.ChrEmptyIdxE;
            }
        }

        /// <summary>
        /// Cursor over the middle grid. grid gives it a left/right range equal to the item count,
        /// and every branch indexes its item array with it, so it must be reset to 0 whenever the
        /// list behind it can shrink.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static LineIdx MiddleIdx
        {
            get
            {
                return Bootstrap.UiRegistry.ChrEmptyIdxF;
            }
        }

        /// <summary>
        /// Holds 0 or 1. It is passed to EquipUiMod.viewEquipOnRight on the equipment page and
        /// flipped by the X button there. It is stored in the registry field MapIndex, and run and
        /// menu changes reset it to 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static int XBtnStat
        {
            get
            {
                return Bootstrap.UiRegistry.MapIndex;
            }
            set
            {
                Bootstrap.UiRegistry.MapIndex = value;
            }
        }

        /// <summary>
        /// run sets this to true and RefreshPanel sets it to false whenever at least one
        /// pre-expedition warning is shown. Nothing in this class reads it back.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static bool AlertFlag
        {
            get
            {
                return Bootstrap.UiRegistry.AlertFlag;
            }
            set
            {
                Bootstrap.UiRegistry.AlertFlag = value;
            }
        }

        /// <summary>
        /// Menu label keys used for every map except "hall2". The entry at the menu cursor is
        /// compared by literal string in RefreshPanel.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static string[] Menu1
        {
            get
            {
                return Bootstrap.UiRegistry.Menu1;
            }
        }

        /// <summary>
        /// Menu label keys used when the current map's name is "hall2".
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static string[] Menu2
        {
            get
            {
                return Bootstrap.UiRegistry.Menu2;
            }
        }

        /// <summary>
        /// Callback used by the X and A handlers built inside RefreshPanel to redraw the panel. The
        /// bool argument is the isLerpBlue flag. UpdateHandler has this same shape.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<bool, Unit> RefreshAction
        {
            get
            {
                return Bootstrap.UiRegistry.RefreshAction;
            }
            set
            {
                Bootstrap.UiRegistry.RefreshAction = value;
            }
        }

        /// <summary>
        /// Handler pushed onto BackMod just before leaving for the box screen, so going back
        /// returns here. RunMapAction has this same shape and re-runs the panel at the stored
        /// cursors.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Unit, Unit> _Back
        {
            get
            {
                return Bootstrap.UiRegistry.MapToggleHandler;
            }
            set
            {
                Bootstrap.UiRegistry.MapToggleHandler = value;
            }
        }

        /// <summary>
        /// Opens the middle grid sized for cnt items. Counts up to 5 use the "middleItemsBig"
        /// layout and 6 or more use "middleItems". It then bounds the middle cursor to cnt, so
        /// later indexing with MiddleIdx stays inside the item array.
        /// </summary>
        public static GridObj grid(int cnt)
        {
            string a;
            if (cnt <= 5)
            {
                a = "middleItemsBig";
            }
            else
            {
                a = "middleItems";
            }
            GridObj gridObj = UiManager.OpenGridObj(a);
            gridObj.setCnt(cnt);
            MapPannel.MiddleIdx.setLtrtf(cnt);
            return gridObj;
        }

        /// <summary>
        /// Draws the selection frame on root using the same threshold of 5 as grid, so the big
        /// frame lands on the big layout. For example, 5 items give setSelBoxBig and 6 give
        /// setSelBox. Callers must pass the same count they gave grid.
        /// </summary>
        public static void setSelBox(int cnt, GameObject root)
        {
            if (cnt <= 5)
            {
                BaseUiMod.setSelBoxBig(root);
            }
            else
            {
                BaseUiMod.setSelBox(root);
            }
        }

        /// <summary>
        /// Calls paint once per slot through Utils.iteri, passing the slot's position, its root
        /// TextImg, and its dictionary of named child widgets. It exists so each grid branch can
        /// write a plain three-argument lambda.
        /// </summary>
        private static void paintSlots(Tuple<TextImg, IDictionary<string, TextImg>>[] slots, Func<int, TextImg, IDictionary<string, TextImg>, Unit> paint)
        {
            Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>.FromConverter((int i) => FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>.FromConverter((Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) => paint(i, tupledArg.Item1, tupledArg.Item2)))).Invoke(slots);
        }

        /// <summary>
        /// Fills the top strip with one slot per saved map. Each slot's picture comes from the
        /// map's boss, when the map has one, and from the map scene otherwise. Only the slot under
        /// the map cursor gets its name label and the blue-flag animation, which runs when
        /// isLerpBlue is true.
        /// </summary>
        public static void updBigPhoto(bool isLerpBlue)
        {
            GridObj gridObj = UiManager.OpenGridObj("bigPhoto");
            gridObj.setCnt(SaveData.Maps.Length);
            ChrPhotoPannel.showGrayFlag(false, gridObj.activeArr);
            MapPannel.paintSlots(gridObj.activeArr, delegate (int i, TextImg textImg, IDictionary<string, TextImg> item2)
            {
                MapInfo mapInfo3 = SaveData.Maps[i];
                // TryFind takes the first room, in roomList order, that is a battle against a name
                // DistanceLimits.isBoss accepts. When no room matches, the F# option comes back as
                // null, which the check below tests for.
                FSharpOption<RoomObj> fsharpOption = ArrayModule.TryFind<RoomObj>(FSharpFunc<RoomObj, bool>.FromConverter((RoomObj roomObj) => roomObj.IsRoomBattle && DistanceLimits.isBoss(((RoomObj.RoomBattle)roomObj).item)), mapInfo3.roomList);
                Tuple<string, string> tuple2;
                if (fsharpOption != null && fsharpOption.Value.IsRoomBattle)
                {
                    string item3 = ((RoomObj.RoomBattle)fsharpOption.Value).item;
                    tuple2 = new Tuple<string, string>("chrRect", item3);
                }
                else
                {
                    tuple2 = new Tuple<string, string>("sceneRect", mapInfo3.mapName);
                }
                // The tuple picks the sprite sheet and the sprite key. Boss maps show the boss
                // character from "chrRect", and other maps show their own picture from
                // "sceneRect".
                UiManager.setSprite(tuple2.Item1, tuple2.Item2, item2["sprite"].img);
                if (i == MapPannel.MapIdx.ValueStore)
                {
                    item2["name2"].text.text = UiTool.smallChrName(mapInfo3.mapName);
                    return CSharpFunc.rectLerp.Invoke(new Tuple<GameObject, bool>(item2["flagBlue2"].activeGo, isLerpBlue));
                }
                return null;
            });
        }

        /// <summary>
        /// Rebuilds the whole panel for the current cursors. The order matters: open widgets are
        /// closed and A/X input stopped first, so buttons attached further down belong only to the
        /// new view. The method then draws the frame, map strip and menu, shows warnings about the
        /// party, and prepares the ready-to-explore handler. Last, it fills the middle area for the
        /// selected menu entry. Each middle branch returns early with an "空" text when its list is
        /// empty, and in that case no A button is attached.
        /// </summary>
        public static void RefreshPanel(bool isLerpBlue)
        {
            UiManager.setOfst("UP1", 0);
            MapPannel.MiddleIdx.Filter = FSharpFunc<Unit, bool>.FromConverter((Unit a) => Utils.falsef<Unit>(a));
            UiManager.closeOpened();
            UiInputMod.stopAX();
            RedBg.down();
            PannelObj pannelObj = UiManager.OpenPannelObj("frame");
            BaseUiMod.setTopBtn3(Lang.text("选择区域"));
            MapPannel.updBigPhoto(isLerpBlue);
            // MapIdx has the range set in run, so this index is expected to stay within
            // SaveData.Maps.
            MapInfo mapInfo = SaveData.Maps[MapPannel.MapIdx.ValueStore];
            string[] array;
            if (string.Equals(mapInfo.mapName, "hall2"))
            {
                array = MapPannel.Menu2;
            }
            else
            {
                array = MapPannel.Menu1;
            }
            // The menu cursor's range is refreshed to the chosen menu's length before the menu is
            // drawn with that cursor highlighted.
            MapPannel.MenuIdx.setVerf(array.Length);
            BaseUiMod.setMenu((from x in array
                               select Lang.text(x)).ToArray(), true, FSharpOption<int>.Some(MapPannel.MenuIdx.ValueStore));
            // Boss names required for the current difficulty. They feed both the "hall2" unlock
            // check and the hero grid.
            string[] chrNames = DistanceLimits.BossChrDict[SaveData.Difficulty];
            ChrPlus[] array2 = SaveData.btlChrs();
            bool flag;
            // The low-HP warning needs meat in stock and at least one battle member under 60% HP.
            // The floats avoid integer division, so 50/100 gives 0.5 and triggers it, while 60/100
            // gives 0.6 and does not.
            if (SaveData.BaseRscDict[BaseRsc.Meat] > 0)
            {
                flag = array2.Any((ChrPlus x) => (float)x.HpValue / (float)x.HpMaxValue < 0.6f);
            }
            else
            {
                flag = false;
            }
            bool flag2 = flag;
            // Flattens the equipment indices worn by all battle members. Equipment is identified
            // by its position in SaveData.Equips, so unworn items are found by pairing each item
            // with its index and dropping the indices in this list.
            int[] source2 = Utils.join<int>((from x in array2
                                             select x.EquipList.ToArray()).ToArray());
            Tuple<EquipPlus, int>[] notWearEquips = (from t in SaveData.Equips.Select((EquipPlus x, int i) => new Tuple<EquipPlus, int>(x, i))
                                                     where !source2.Contains(t.Item2)
                                                     select t).ToArray();
            // A member gets the "more equipment" warning when Level is at least the equipped count
            // and some unworn item fits. An item fits if its equipCond is -1 or equals the
            // member's armorType, and, unless canMultiple, no item of the same type is worn. For
            // example, level 2 with 2 items qualifies, matching the Level+1 capacity marked red in
            // the overview.
            bool flag3 = array2.Any((ChrPlus x) => x.Level >= x.EquipList.Count && notWearEquips.Any(delegate (Tuple<EquipPlus, int> t)
            {
                EquipPlus item2 = t.Item1;
                Tuple<EquipTyp, int> item_idx = item2.nameInfo;
                EquipBase equipBase = Icon.equipBase(item_idx.Item1, item_idx.Item2);
                bool condOk;
                if (equipBase.equipCond == -1)
                {
                    condOk = true;
                }
                else
                {
                    condOk = (equipBase.equipCond == ChrDataMod.chrBase(x.ChrName).armorType);
                }
                bool slotOk;
                if (equipBase.canMultiple)
                {
                    slotOk = true;
                }
                else
                {
                    slotOk = x.EquipList.All((int i) => SaveData.Equips[i].nameInfo.Item1 != item2.nameInfo.Item1);
                }
                return condOk && slotOk;
            }));
            // The preservative warning needs potions in stock and every member at DecompDefValue
            // 0. Since All is true for an empty sequence, an empty party with potions also raises
            // it.
            bool flag4;
            if (SaveData.BaseRscDict[BaseRsc.Potion] > 0)
            {
                flag4 = array2.All((ChrPlus x) => x.DecompDefValue == 0);
            }
            else
            {
                flag4 = false;
            }
            bool flag5 = flag4;
            // All triggered warnings go into one "mapAlert" panel. Each line is prefixed with "※"
            // and the lines are joined by Utils.NewLine, in a fixed order: HP, equipment,
            // preservative.
            if (flag2 || flag3 || flag5)
            {
                MapPannel.AlertFlag = false;
                List<string> list = new List<string>();
                if (flag2)
                {
                    list.Add("hp较低");
                }
                if (flag3)
                {
                    list.Add("可以穿戴更多装备");
                }
                if (flag5)
                {
                    list.Add("没有任何肉体涂抹了防腐剂");
                }
                UiManager.OpenPannelObj("mapAlert").TextByName["text"].text.text = string.Join(Utils.NewLine, from str in list
                                                                                                             select "※" + Lang.textNoUpper(str));
            }
            // Prepares the explore button. The checks run in order and the first failure shows an
            // alert instead: no battle members, then a demo build on "hall2" or "court", then
            // "hall2" while any boss for this difficulty is not marked defeated. isLtrt only
            // chooses the Ltrt button variants. Callers pass true when the middle area can scroll.
            FSharpFunc<bool, Unit> func = FSharpFunc<bool, Unit>.FromConverter(delegate (bool isLtrt)
            {
                if (array2.Length == 0)
                {
                    FSharpFunc<string, Unit> fsharpFunc;
                    if (isLtrt)
                    {
                        fsharpFunc = BottomBtn.openAlertLtrt;
                    }
                    else
                    {
                        fsharpFunc = BottomBtn.openAlert;
                    }
                    return fsharpFunc.Invoke(Lang.text("至少一具肉体"));
                }
                if (DistanceLimits.IsDemo && (string.Equals(mapInfo.mapName, "hall2") || string.Equals(mapInfo.mapName, "court")))
                {
                    FSharpFunc<string, Unit> fsharpFunc;
                    if (isLtrt)
                    {
                        fsharpFunc = BottomBtn.openAlertLtrt;
                    }
                    else
                    {
                        fsharpFunc = BottomBtn.openAlert;
                    }
                    return fsharpFunc.Invoke(Lang.text("Demo版未开启"));
                }
                if (string.Equals(mapInfo.mapName, "hall2"))
                {
                    // Every boss name for the difficulty must map to true in BossDefeatedDict.
                    // Names are looked up with Utils.dictGet.
                    bool flag6 = Utils.forall<bool>().Invoke(FSharpFunc<bool, bool>.FromConverter((bool x) => x)).Invoke((from x in chrNames
                                                                                                                     select Utils.dictGet<string, bool>(SaveData.BossDefeatedDict, x)).ToArray());
                    bool flag7 = !flag6;
                    if (flag7)
                    {
                        FSharpFunc<string, Unit> fsharpFunc;
                        if (isLtrt)
                        {
                            fsharpFunc = BottomBtn.openAlertLtrt;
                        }
                        else
                        {
                            fsharpFunc = BottomBtn.openAlert;
                        }
                        return fsharpFunc.Invoke(Lang.text("英雄的灵魂不足"));
                    }
                }
                // Only a successful check reaches this point, so the A button and its handler are
                // never attached together with one of the alerts above.
                FSharpFunc<string, Unit> func4;
                if (isLtrt)
                {
                    func4 = FSharpFunc<string, Unit>.FromConverter(delegate (string str)
                    {
                        BottomBtn.openLtrtBtnA(str);
                        return null;
                    });
                }
                else
                {
                    func4 = FSharpFunc<string, Unit>.FromConverter(delegate (string str)
                    {
                        BottomBtn.openBtnA(str);
                        return null;
                    });
                }
                func4.Invoke(Lang.text("探索准备"));
                // On confirmation, this pushes _Back for the return trip and stores the chosen map
                // in SaveData.MapIdx before handing control to the box screen. It must close the
                // open panels and stop input first, so none of this screen's handlers stay live.
                UiInputMod.setOnBtnAMute(FSharpFunc<Unit, Unit>.FromConverter(delegate (Unit unitVar0)
                {
                    UiManager.closeOpened();
                    UiInputMod.stopAll();
                    BackMod.add(MapPannel._Back);
                    SaveData.MapIdx = MapPannel.MapIdx.ValueStore;
                    BoxPannel.run(BoxStat.InOssuary);
                    return null;
                }));
                return null;
            });
            // The menu label key picks the middle content. Overview and heroes are handled by
            // name. Every other label is treated as a scoutable entry.
            string item = array[MapPannel.MenuIdx.ValueStore];
            // Overview page. It always offers the explore button, non-Ltrt, and lists the map's
            // name, level and decomposition bonus beside a strip of the battle party.
            if (string.Equals(item, "概览"))
            {
                func.Invoke(false);
                // The level is shown one-based and tinted by level, so level 0 reads "LV.1". The
                // percentage comes from DistanceLimits.decompAdd for this level and map.
                string[] array6 = new string[3]
                {
                    Lang.text(mapInfo.mapName),
                    Lang.text("区域等级") + UiTool.Colon + UiManager.hexC(uiColStr.ColorForLevel(mapInfo.level)).Invoke("LV." + (mapInfo.level + 1).ToString(CultureInfo.InvariantCulture)),
                    Lang.text("腐败度") + "+" + DistanceLimits.decompAdd(mapInfo.level, mapInfo.mapName).ToString(CultureInfo.InvariantCulture) + "%"
                };
                BaseUiMod.setMiddleText(false, UiTool.nonBreakSpace(UiTool.joinBy(Utils.NewLine, array6)));
                PannelObj pannelObj5 = UiManager.OpenPannelObj("readyChrBorder");
                // The ready strip's slot count is not set here. Slots past the party size are left
                // unpainted.
                Tuple<TextImg, IDictionary<string, TextImg>>[] readySlots = UiManager.OpenGridObj("readyChr").activeArr;
                MapPannel.paintSlots(readySlots, delegate (int i, TextImg textImg, IDictionary<string, TextImg> item2)
                {
                    if (i < array2.Length)
                    {
                        ChrPlus chrPlus = array2[i];
                        BaseUiMod.chrObj2(item2, chrPlus.ChrName);
                        ((Graphic)item2["statFrame"].img).color = UiManager.c(uiColStr.ColorForLevel(chrPlus.Level));
                        // The preservative count turns the alert colour at 0, the same condition
                        // the preservative warning uses.
                        Text text2 = item2["potionText"].text;
                        text2.text = chrPlus.DecompDefValue.ToString(CultureInfo.InvariantCulture);
                        ((Graphic)text2).color = UiManager.c((chrPlus.DecompDefValue == 0) ? uiColStr.Alert : "light");
                        // The equipment count turns the alert colour while it is below Level + 1.
                        // For example, Level 2 with 2 items shows 2 < 3 in red, the same case the
                        // equipment warning above can flag.
                        Text text3 = item2["equipText"].text;
                        text3.text = chrPlus.EquipList.Count.ToString(CultureInfo.InvariantCulture);
                        ((Graphic)text3).color = UiManager.c((chrPlus.EquipList.Count < chrPlus.Level + 1) ? uiColStr.Alert : "light");
                    }
                    else
                    {
                        GameObject gameObject = item2["empty"].activeGo;
                    }
                    return null;
                });
            }
            else if (string.Equals(item, "英雄们的灵魂"))
            {
                // Hero page. The explore button uses the Ltrt variant only on difficulties above
                // 0.
                func.Invoke(SaveData.Difficulty > 0);
                MapPannel.MiddleIdx.setHorf(chrNames.Length);
                Tuple<TextImg, IDictionary<string, TextImg>>[] heroSlots = MapPannel.grid(chrNames.Length).activeArr;
                MapPannel.paintSlots(heroSlots, delegate (int i, TextImg textImg, IDictionary<string, TextImg> item2)
                {
                    // This page always uses the big selection frame, whatever the count, unlike
                    // the other grids, which go through setSelBox.
                    if (i == MapPannel.MiddleIdx.ValueStore)
                    {
                        BaseUiMod.setSelBoxBig(textImg.go);
                    }
                    string heroName = chrNames[i];
                    BaseUiMod.chrObj2(item2, heroName);
                    // Bosses already defeated get a dark frame and bosses still alive a red one.
                    // The large portrait below follows the middle cursor.
                    Color color = UiManager.c(SaveData.BossDefeatedDict[heroName] ? "dark" : "red");
                    ((Graphic)item2["statFrame"].img).color = color;
                    return null;
                });
                BaseUiMod.setBigChrSprite.Invoke(new Tuple<bool, bool, string>(false, false, chrNames[MapPannel.MiddleIdx.ValueStore]));
            }
            else
            {
                // Scoutable entries share a header with the map name and its one-based,
                // level-tinted level.
                Text text = UiManager.OpenPannelObj("mapText").TextImage.text;
                text.text = Lang.text(mapInfo.mapName) + " " + UiManager.hexC(uiColStr.ColorForLevel(mapInfo.level)).Invoke("LV." + (mapInfo.level + 1).ToString(CultureInfo.InvariantCulture));
                // The scouting flag for a menu entry sits at its menu position minus one, so menu
                // position 2 reads eyeFlags[1]. Content is shown only once that flag is set.
                if (mapInfo.eyeFlags[MapPannel.MenuIdx.ValueStore - 1])
                {
                    if (string.Equals(item, "敌人"))
                    {
                        // Enemies come from the descriptions of battle rooms, one per room, so
                        // repeated enemies stay repeated. The sort key puts higher expValue first,
                        // and hidden enemies lose 10 BaseSortValue steps. With B = BaseSortValue,
                        // a hidden enemy with exp 30 scores -20B and sorts after a plain enemy
                        // with exp 25 at -25B. strSortValue breaks ties, and gold-man names are
                        // removed after sorting.
                        string[] array5 = ArrayModule.Filter<string>(FSharpFunc<string, bool>.FromConverter((string x) => !DistanceLimits.isGoldMan(x)), ArrayModule.SortBy<string, int>(FSharpFunc<string, int>.FromConverter((string x) => -ChrDataMod.chrBase(x).expValue * UiTool.BaseSortValue + (DistanceLimits.isHide(x) ? 10 * UiTool.BaseSortValue : 0) + UiTool.strSortValue(x)), (from room in mapInfo.roomList
                                                                                                                                                                                                                                                                                                                                                                                   where room.IsRoomBattle
                                                                                                                                                                                                                                                                                                                                                                                   select room.Description).ToArray()));
                        if (array5.Length == 0)
                        {
                            BaseUiMod.setMiddleText(false, Lang.text("空"));
                            return;
                        }
                        // With more than one item the middle area can scroll, so the Ltrt button
                        // variant is used. The same rule applies to the equipment, resource and
                        // event pages.
                        func.Invoke(array5.Length > 1);
                        Tuple<TextImg, IDictionary<string, TextImg>>[] enemySlots = MapPannel.grid(array5.Length).activeArr;
                        MapPannel.paintSlots(enemySlots, delegate (int i, TextImg textImg, IDictionary<string, TextImg> item3)
                        {
                            if (i == MapPannel.MiddleIdx.ValueStore)
                            {
                                MapPannel.setSelBox(array5.Length, textImg.go);
                            }
                            BaseUiMod.chrObj(item3, array5[i]);
                            return null;
                        });
                        // The right column reuses the menu widget with the selected enemy's info
                        // lines. Bosses get a blue heading line at the top, and an EXP line is
                        // always appended at the end.
                        string chrName = array5[MapPannel.MiddleIdx.ValueStore];
                        string[] array6 = UiTool.chrInfo(chrName);
                        string[] array7;
                        if (DistanceLimits.isBoss(chrName))
                        {
                            array7 = Utils.addHead<string>(UiManager.hexC("blue").Invoke(Lang.text("英雄")), array6);
                        }
                        else
                        {
                            array7 = array6;
                        }
                        string[] array8 = array7;
                        string[] array9 = Utils.addFoot<string>("EXP" + UiTool.Colon + ChrDataMod.chrBase(chrName).expValue.ToString(CultureInfo.InvariantCulture), array8);
                        BaseUiMod.setMenu(array9, false, null);
                        return;
                    }
                    else if (string.Equals(item, "装备"))
                    {
                        // Box rooms each hold an array of (content, count) pairs. They are
                        // flattened so equipment and resources can be filtered out of one list.
                        Tuple<BoxObj, int>[] boxItems = Utils.join<Tuple<BoxObj, int>>((from room in mapInfo.roomList
                                                                                        where room.IsRoomBox
                                                                                        select ((RoomObj.RoomBox)room).item).ToArray());
                        // Higher item level sorts first, since the key falls by BaseSortValue per
                        // level. Ties are broken by a string built from the equipment type, its
                        // index and its skill data.
                        EquipPlus[] array10 = ArrayModule.SortBy<EquipPlus, int>(FSharpFunc<EquipPlus, int>.FromConverter((EquipPlus x) => -(x.level + 1) * UiTool.BaseSortValue + UiTool.strSortValue(Utils.enumStr<EquipTyp>(x.nameInfo.Item1) + x.nameInfo.Item2.ToString(CultureInfo.InvariantCulture) + (x.skillData.Item1 + x.skillData.Item2.ToString(CultureInfo.InvariantCulture)))), (from t in boxItems
                                                                                                                                                                                                                                                                                                                                                                                                 where t.Item1.IsEquip
                                                                                                                                                                                                                                                                                                                                                                                                 select ((BoxObj.Equip)t.Item1).item).ToArray());
                        if (array10.Length == 0)
                        {
                            BaseUiMod.setMiddleText(false, Lang.text("空"));
                            return;
                        }
                        func.Invoke(array10.Length > 1);
                        Tuple<TextImg, IDictionary<string, TextImg>>[] equipSlots = MapPannel.grid(array10.Length).activeArr;
                        MapPannel.paintSlots(equipSlots, delegate (int i, TextImg textImg, IDictionary<string, TextImg> item3)
                        {
                            if (i == MapPannel.MiddleIdx.ValueStore)
                            {
                                MapPannel.setSelBox(array10.Length, textImg.go);
                            }
                            BaseUiMod.equipObj(item3, array10[i], false);
                            return null;
                        });
                        EquipPlus exp = array10[MapPannel.MiddleIdx.ValueStore];
                        // The right pane uses XBtnStat as its view mode. Pressing X flips it
                        // between 0 and 1 and redraws without the blue animation, leaving the
                        // middle cursor where it was.
                        EquipUiMod.viewEquipOnRight(MapPannel.XBtnStat, exp);
                        UiInputMod.setOnBtnX(FSharpFunc<Unit, Unit>.FromConverter(delegate (Unit unitVar0)
                        {
                            MapPannel.XBtnStat = ((MapPannel.XBtnStat == 0) ? 1 : 0);
                            return MapPannel.RefreshAction.Invoke(false);
                        }));
                    }
                    else if (string.Equals(item, "资源"))
                    {
                        Tuple<BoxObj, int>[] boxItems = Utils.join<Tuple<BoxObj, int>>((from room in mapInfo.roomList
                                                                                        where room.IsRoomBox
                                                                                        select ((RoomObj.RoomBox)room).item).ToArray());
                        // Keeps resource boxes with their counts. Several boxes of the same
                        // resource are merged below.
                        Tuple<BaseRsc, int>[] array11 = (from t in boxItems
                                                         where t.Item1.IsBaseRscBox
                                                         select new Tuple<BaseRsc, int>(((BoxObj.BaseRscBox)t.Item1).item, t.Item2)).ToArray();
                        if (array11.Length == 0)
                        {
                            BaseUiMod.setMiddleText(false, Lang.text("空"));
                            return;
                        }
                        // The scroll flag uses the number of boxes before merging, so two boxes of
                        // one resource count as more than one item even though the grid will show
                        // a single slot.
                        func.Invoke(array11.Length > 1);
                        Dictionary<BaseRsc, int> dictionary = new Dictionary<BaseRsc, int>();
                        Tuple<BaseRsc, int>[] source3 = array11;
                        // Sums counts per resource. For example, (Meat, 2) and (Meat, 3) become
                        // Meat 5.
                        Utils.iter<Tuple<BaseRsc, int>>().Invoke(FSharpFunc<Tuple<BaseRsc, int>, Unit>.FromConverter(delegate (Tuple<BaseRsc, int> tupledArg)
                        {
                            BaseRsc item2 = tupledArg.Item1;
                            int item3 = tupledArg.Item2;
                            if (!dictionary.ContainsKey(item2))
                            {
                                dictionary.Add(item2, item3);
                                return null;
                            }
                            Dictionary<BaseRsc, int> dictionary2 = dictionary;
                            dictionary2[item2] = dictionary2[item2] + item3;
                            return null;
                        })).Invoke(source3);
                        // Slots follow the enum's integer order, so the grid order does not depend
                        // on room order.
                        Tuple<BaseRsc, int>[] rscs = ArrayModule.SortBy<Tuple<BaseRsc, int>, int>(FSharpFunc<Tuple<BaseRsc, int>, int>.FromConverter((Tuple<BaseRsc, int> y) => Utils.enumInt<BaseRsc>(y.Item1)), (from x in dictionary
                                                                                                                                                                                                                     select new Tuple<BaseRsc, int>(x.Key, x.Value)).ToArray());
                        Tuple<TextImg, IDictionary<string, TextImg>>[] rscSlots = MapPannel.grid(rscs.Length).activeArr;
                        MapPannel.paintSlots(rscSlots, delegate (int i, TextImg textImg, IDictionary<string, TextImg> item3)
                        {
                            if (i == MapPannel.MiddleIdx.ValueStore)
                            {
                                MapPannel.setSelBox(rscs.Length, textImg.go);
                            }
                            IDictionary<string, TextImg> arg = item3;
                            Tuple<BaseRsc, int> tuple2 = rscs[i];
                            BaseUiMod.baseRscObj(arg, tuple2.Item1, tuple2.Item2);
                            return null;
                        });
                        // The right pane describes only the resource under the middle cursor.
                        BaseUiMod.setRightText(Utils.arr<string>(UiTool.describeStr(Utils.enumStr<BaseRsc>(rscs[MapPannel.MiddleIdx.ValueStore].Item1))));
                    }
                    else
                    {
                        // Any label that is none of the names above ends here. Labels in Menu1 and
                        // Menu2 must be among the handled names, or opening that entry throws.
                        if (!string.Equals(item, "事件"))
                        {
                            throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\UiInOssuary.fs", 3835, 22);
                        }
                        // Events from event rooms are sorted by their enum name. Duplicates are
                        // kept, so each room gets its own slot.
                        GameEvent[] events = ArrayModule.SortBy<GameEvent, string>(FSharpFunc<GameEvent, string>.FromConverter((GameEvent x) => Utils.enumStr<GameEvent>(x)), (from room in mapInfo.roomList
                                                                                                                                                                               where room.IsRoomEvt
                                                                                                                                                                               select ((RoomObj.RoomEvt)room).item).ToArray());
                        if (events.Length == 0)
                        {
                            BaseUiMod.setMiddleText(false, Lang.text("空"));
                            return;
                        }
                        func.Invoke(events.Length > 1);
                        Tuple<TextImg, IDictionary<string, TextImg>>[] evtSlots = MapPannel.grid(events.Length).activeArr;
                        MapPannel.paintSlots(evtSlots, delegate (int i, TextImg textImg, IDictionary<string, TextImg> item3)
                        {
                            if (i == MapPannel.MiddleIdx.ValueStore)
                            {
                                MapPannel.setSelBox(events.Length, textImg.go);
                            }
                            BaseUiMod.eventObj(item3, events[i]);
                            return null;
                        });
                        BaseUiMod.setRightText(Utils.arr<string>(UiTool.evtDescribeStr(events[MapPannel.MiddleIdx.ValueStore])));
                        // Showing a map that contains a fountain event also starts the fountain
                        // tutorial.
                        if (Enumerable.Contains(events, GameEvent.Fountain))
                        {
                            TutPannel.runFountain();
                        }
                    }
                }
                else
                {
                    // An unscouted entry shows a question mark and the Eye resource with a -1 cost
                    // next to it. Scouting needs at least one eye in stock.
                    PannelObj pannelObj6 = UiManager.OpenPannelObj("questionMark");
                    BaseUiMod.setRsc(false, BaseRsc.Eye, -1);
                    if (SaveData.BaseRscDict[BaseRsc.Eye] > 0)
                    {
                        BottomBtn.openBtnA(Lang.text("使用眼球侦察"));
                        UiInputMod.setOnBtnASfx("eye", FSharpFunc<Unit, Unit>.FromConverter(delegate (Unit unitVar0)
                        {
                            // Spends one eye, marks this menu entry as scouted on the shared
                            // MapInfo, and redraws. The flag is set on mapInfo itself, so it stays
                            // set for later refreshes and later visits.
                            SaveData.BaseRscDict[BaseRsc.Eye] = SaveData.BaseRscDict[BaseRsc.Eye] - 1;
                            mapInfo.eyeFlags[MapPannel.MenuIdx.ValueStore - 1] = true;
                            return MapPannel.RefreshAction.Invoke(false);
                        }));
                    }
                    else
                    {
                        BottomBtn.openAlert.Invoke(Lang.text("没有眼球"));
                    }
                }
            }
        }

        /// <summary>
        /// Entry point: opens the panel at map idx0 and menu entry idx1 with the middle cursor at 0
        /// and the equipment view reset. It draws once with the blue animation, then installs the
        /// update handler that redraws whenever a cursor's filter reports a change.
        /// </summary>
        public static void run(int idx0, int idx1)
        {
            MapPannel.AlertFlag = true;
            MapPannel.MapIdx.value = idx0;
            MapPannel.MenuIdx.value = idx1;
            MapPannel.MiddleIdx.value = 0;
            MapPannel.XBtnStat = 0;
            // Bounds the map cursor to the number of saved maps. The menu and middle ranges are
            // set later, inside RefreshPanel.
            MapPannel.MapIdx.setHorf(SaveData.Maps.Length);
            RedBg.lerp();
            MapPannel.RefreshPanel(true);
            // The checks run in priority order and at most one redraw happens per call. Only a map
            // change replays the blue animation, and a middle-only move keeps XBtnStat.
            UiInputMod.setMainUpd(FSharpFunc<Unit, Unit>.FromConverter(delegate (Unit unitVar0)
            {
                if (MapPannel.MapIdx.FilterStore.Invoke(null))
                {
                    string[] array;
                    if (string.Equals(SaveData.Maps[MapPannel.MapIdx.ValueStore].mapName, "hall2"))
                    {
                        array = MapPannel.Menu2;
                    }
                    else
                    {
                        array = MapPannel.Menu1;
                    }
                    string[] array2 = array;
                    // The new map may have a shorter menu, so the menu cursor is clamped to its
                    // last index. For example, index 5 with a 4-entry menu becomes 3. The middle
                    // cursor goes back to 0 because the new list may be shorter.
                    LineIdx menuIdx = MapPannel.MenuIdx;
                    int idx = MapPannel.MenuIdx.ValueStore;
                    int y = array2.Length - 1;
                    LineIdx lineIdx = menuIdx;
                    int number;
                    if (idx < y)
                    {
                        number = idx;
                    }
                    else
                    {
                        number = y;
                    }
                    lineIdx.value = number;
                    MapPannel.MiddleIdx.value = 0;
                    MapPannel.RefreshPanel(true);
                }
                else if (MapPannel.MenuIdx.FilterStore.Invoke(null))
                {
                    MapPannel.MiddleIdx.value = 0;
                    MapPannel.XBtnStat = 0;
                    MapPannel.RefreshPanel(false);
                }
                else if (MapPannel.MiddleIdx.FilterStore.Invoke(null))
                {
                    MapPannel.RefreshPanel(false);
                }
                return null;
            }));
        }

        /// <summary>
        /// Handler that takes a bool, ignores it and does nothing. It has the same shape as
        /// RefreshAction.
        /// </summary>
        [Serializable]
        internal sealed class NoOpBoolHandler : FSharpFunc<bool, Unit>
        {
            internal NoOpBoolHandler()
            {
            }

            public override Unit Invoke(bool x)
            {
                return null;
            }
        }

        /// <summary>
        /// Handler that ignores its unit argument and does nothing. It has the same shape as _Back.
        /// </summary>
        [Serializable]
        internal sealed class NoOpUnitHandler : FSharpFunc<Unit, Unit>
        {
            internal NoOpUnitHandler()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        /// <summary>
        /// Redraws the panel, passing its argument on as the isLerpBlue flag. It matches the
        /// RefreshAction signature.
        /// </summary>
        [Serializable]
        internal sealed class UpdateHandler : FSharpFunc<bool, Unit>
        {
            internal UpdateHandler()
            {
            }

            public override Unit Invoke(bool x)
            {
                MapPannel.RefreshPanel(x);
                return null;
            }
        }

        /// <summary>
        /// Closes the open panels and stops all input, then restarts the panel at the stored map
        /// and menu cursors. It matches the _Back signature, so it can serve as a return path into
        /// this screen.
        /// </summary>
        [Serializable]
        internal sealed class RunMapAction : FSharpFunc<Unit, Unit>
        {
            internal RunMapAction()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                UiManager.closeOpened();
                UiInputMod.stopAll();
                MapPannel.run(MapPannel.MapIdx.ValueStore, MapPannel.MenuIdx.ValueStore);
                return null;
            }
        }
    }
}
