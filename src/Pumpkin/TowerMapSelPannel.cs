/*
 * Runs the tower-mode stage and map picker. run seeds the stage and map cursors, fills the
 * selection slots with empty strings and installs a per-frame handler that redraws through upd
 * when a cursor's FilterStore returns true. upd rebuilds the screen from shared state kept in
 * UiRegistry (SelMaps, MapIdx, StageIdx). On an unlocked stage it also binds button A to add or
 * remove the scene under the cursor in SelMaps. Once every slot holds a scene, the back input
 * records the stage level and hands SelMaps to startTowerFight, which resets the run's save fields
 * and builds one TowerMap per chosen scene; an empty string marks a free slot throughout.
 */
using Bootstrap;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Pumpkin
{
    public static partial class TowerMapSelPannel
    {
        /// <summary>
        /// Every property here only forwards to UiRegistry, so the state outlives each call and is
        /// shared with any other reader of UiRegistry.
        /// </summary>
        public static bool IsOn
        {
            get { return UiRegistry.IsMapOpen; }
            set { UiRegistry.IsMapOpen = value; }
        }
        public static string[] AllSceneStrs
        {
            get { return UiRegistry.AllSceneStrs; }
        }
        public static string[] SelMaps
        {
            get { return UiRegistry.SelMaps; }
            set { UiRegistry.SelMaps = value; }
        }
        public static LineIdx MapIdx
        {
            get { return UiRegistry.MapEmptyIdxA; }
        }
        public static LineIdx StageIdx
        {
            get { return UiRegistry.StageIdx; }
        }
        /// <summary>
        /// Invoked by the button-A handler in upd after each write to SelMaps; the handler's
        /// captured selection state is only refreshed when upd runs again.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> UpdateCallback
        {
            get { return UiRegistry.TowerSelectHandler; }
            set { UiRegistry.TowerSelectHandler = value; }
        }
        /// <summary>
        /// The selection screen is left.
        /// </summary>
        internal static void stop()
        {
            IsOn = false;
        }
        /// <summary>
        /// Returns null, which stands for F# Unit here, so invoking it has no effect.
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
        internal sealed class UpdateAction : FSharpFunc<Unit, Unit>
        {
            internal UpdateAction()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // The cursor has not moved, so the unlocked view is redrawn without the flag lerp.
                upd(1);
                return null;
            }
        }
        public static void initSelMaps()
        {
            // Every slot the converter produces is the empty string, meaning free. The count
            // passed is StageIdx + 2, the same count upd gives the middleItemsBig grid, whose cell
            // i reads SelMaps[i].
            SelMaps = Utils.op_DotDotGreater<string>((StageIdx.ValueStore + 2), FSharpFunc<int, string>.FromConverter(
                index =>
                {
                    return "";
                }));
        }
        /// <summary>
        /// Draws one cell per entry of AllSceneStrs, so cell index i and scene index i match. upd
        /// forwards its own blueStat here: 0 skips the cursor highlight, 1 draws it, and 2 also
        /// passes true to rectLerp.
        /// </summary>
        public static void updBigPhoto(int blueStat)
        {
            var bigPhoto = UiManager.OpenGridObj("bigPhoto");
            bigPhoto.setCnt(AllSceneStrs.Length);
            ChrPhotoPannel.showGrayFlag(false, bigPhoto.activeArr);
            var fn = FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>.FromConverter(
                i => FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>.FromConverter(
                    tupledArg =>
                    {
                        var dct = tupledArg.Item2;
                        var curScene = AllSceneStrs[i];
                        // A scene found anywhere in SelMaps is tinted green and given the selected
                        // label.
                        if (Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(
                            name => string.Equals(curScene, name))).Invoke(SelMaps))
                        {
                            dct["fixSoul"].img.color = UiManager.c("soulGreen");
                            dct["statText"].text.text = Lang.text("已选择");
                        }
                        else { }
                        // The clear flags are indexed by stage, then by scene, so
                        // TowerClearFlags[stage] needs at least AllSceneStrs.Length entries.
                        if (SaveData.TowerClearFlags[StageIdx.ValueStore][i])
                        {
                            var cornerGo = dct["corner"].activeGo;
                            dct["cornerText"].text.text = UiTool.Mark4;
                        }
                        else { }
                        UiManager.setSprite("sceneRect", curScene, dct["sprite"].img);
                        // Only the cell under MapIdx gets its short name and the flag call, and
                        // only when blueStat is above 0. The bool handed to rectLerp is true for 2
                        // and false for 1.
                        if (((blueStat > 0) && (i == MapIdx.ValueStore)))
                        {
                            dct["name2"].text.text =
                                UiTool.smallChrName(curScene);
                            var lerpFn = CSharpFunc.rectLerp;
                            return
                            lerpFn.Invoke
                            (new Tuple<GameObject, bool>
                            (dct["flagBlue2"].activeGo,
                            (blueStat > 1)));
                        }
                        else { }
                        return null;
                    }));
            Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>()
                .Invoke(fn).Invoke(bigPhoto.activeArr);
        }
        /// <summary>
        /// Rebuilds the whole screen on each call: it closes open panels first, draws the frame and
        /// big photos, then either the unlocked controls (blueStat above 0) or the locked message.
        /// Callers pass 2 on entry and after map moves, 1 from UpdateAction, and 0 when the stage
        /// is above the max level.
        /// </summary>
        public static void upd(int blueStat)
        {
            UiManager.setOfst("UP1", 0);
            UiManager.closeOpened();
            UiInputMod.stopAX();
            RedBg.down();
            UiManager.OpenPannelObj("frame");
            updBigPhoto(blueStat);
            if ((blueStat > 0))
            {
                var sceneInfo = UiManager.OpenPannelObj("sceneInfo").TextByName;
                var c = UiManager.c(uiColStr.ColorForLevel(DistanceLimits.towerColLv(StageIdx.ValueStore)));
                sceneInfo["lv"].text.color = c;
                sceneInfo["arrow"].text.color = c;
                // StageIdx is zero-based, so stage 0 shows as LV.1.
                sceneInfo["lv"].text.text =
                    "LV." + (StageIdx.ValueStore + 1);
                sceneInfo["btnText"].text.text =
                    Lang.text("开始挑战");
                var record = SaveData.TowerRecord[StageIdx.ValueStore];
                // A negative record means none is stored and shows one line; otherwise a label is
                // shown with the time formatted by secondStr.
                BaseUiMod.setMenu
                (((record < 0) ?
                    new string[]
                    { Lang.text("无记录") }
                    :
                    new string[]
                    { Lang.text("记录"), UiTool.secondStr(record) }
                    ), true, null);
                StageIdx.setLtrtf(SaveData.TowerClearFlags.Length);
                MapIdx.setHorf(AllSceneStrs.Length);
                var itemObj = UiManager.OpenGridObj("middleItemsBig");
                // Both this grid and SelMaps use StageIdx + 2, and cell i reads SelMaps[i], so the
                // two counts must stay equal.
                itemObj.setCnt(StageIdx.ValueStore + 2);
                var fn = FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>.FromConverter(
                    i => FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>.FromConverter(
                        tupledArg =>
                        {
                            var dct = tupledArg.Item2;
                            if (string.Equals(SelMaps[i], ""))
                            {
                                var emptyGo = dct["empty"].activeGo;
                                return null;
                            }
                            BaseUiMod.sceneObj(dct, SelMaps[i]);
                            return null;
                        }));
                Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>()
                    .Invoke(fn).Invoke(itemObj.activeArr);
                var curSelMap = AllSceneStrs[MapIdx.ValueStore];
                var isSel = Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(
                    name => string.Equals(curSelMap, name))).Invoke(SelMaps);
                // isFull holds only when the cursor scene is not chosen and no slot is empty. For
                // example, with two slots holding A and B and the cursor on C it is true, so an
                // alert shows and button A is not bound.
                var isFull = (!isSel) && (Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(
                    name => string.Equals("", name))).Invoke(SelMaps) == false);
                if (isFull)
                {
                    BottomBtn.openAlertLtrt.Invoke
                            (Lang.text("区域数量已满"));
                }
                else
                {
                    BottomBtn.openLtrtBtnA
                    (Lang.text((isSel) ? "取消" : "确定"));
                }
                if (isFull)
                { }
                else
                {
                    // Both findIndex calls are sure to find a match. isSel means curSelMap is in
                    // SelMaps, and reaching here without isSel means isFull is false, so an empty
                    // slot exists. isSel and curSelMap are captured now, so a second press is only
                    // correct after upd runs again.
                    UiInputMod.setOnBtnA
                    (FSharpFunc<Unit, Unit>.FromConverter(
                        unit =>
                        {
                            if (isSel)
                            {
                                // Clearing uses the first matching slot. A scene occupies at most
                                // one slot because it is only added when absent.
                                SelMaps[Utils
                                    .findIndex<string>()
                                    .Invoke(FSharpFunc<string, bool>.FromConverter(
                                        name => string.Equals(curSelMap, name)))
                                    .Invoke(SelMaps)] = "";
                            }
                            else
                            {
                                SelMaps[Utils
                                    .findIndex<string>()
                                    .Invoke(FSharpFunc<string, bool>.FromConverter(
                                        name => string.Equals("", name)))
                                    .Invoke(SelMaps)] = curSelMap;
                            }
                            return UpdateCallback.Invoke(null);
                        }));
                }
            }
            else
            {
                // Shows this level as locked and the level below it as the requirement, each
                // coloured by its own tower colour level. For example, StageIdx 4 prints level 5
                // as locked and asks for level 4.
                BaseUiMod.setMiddleText(false,
                UiTool.joinByDot.Invoke(new string[]{
                UiManager.hexC(uiColStr.ColorForLevel(DistanceLimits.towerColLv(StageIdx.ValueStore)))
                .Invoke(UiTool.lvStr(StageIdx.ValueStore + 1)),
                    Lang.text("未解锁")})
                + Utils.NewLine +
                Lang.texts.Invoke
                (new string[]{
                Lang.textNoUpper("挑战模式条件"),
                UiManager.hexC(uiColStr.ColorForLevel(DistanceLimits.towerColLv(StageIdx.ValueStore - 1))).Invoke(UiTool.lvStr(StageIdx.ValueStore)),
                        }));
                UiManager.OpenPannelObj("bottomLtrt");
            }
        }
        public static void startTowerFight(string[] sceneNames)
        {
            // The snapshot is taken first, so it reflects the save before the tutorial, resource,
            // equipment and mode fields below are overwritten.
            DistanceLimits.NormalModeSaveDataStr =
                GameSerDer.otherStr();
            SaveData.FightTut = null;
            SaveData.OtherTutDict[OtherTutTyp.BodyRemains] = false;
            SaveData.BaseRscDict[BaseRsc.HeroSoul] = 1;
            SaveData.BaseRscDict[BaseRsc.Eye] = 2;
            SaveData.BaseRscDict[BaseRsc.Iron] = 2;
            SaveData.BaseRscDict[BaseRsc.Gold] = 0;
            SaveData.BaseRscDict[BaseRsc.Crystal] = 3;
            SaveData.BaseRscDict[BaseRsc.Acid] = 1;
            SaveData.Equips.Clear();
            SaveData.TowerBtlTime = 0;
            SaveData.GameMode = 1;
            // Each scene becomes a TowerMap from its index, the value 2, its name, a first-map
            // flag and a last-map flag. With three scenes, only index 0 gets the first flag and
            // only index 2 gets the last; a single scene gets both.
            SaveData.TowerMaps = Utils.mapi<string, TowerMap>()
                .Invoke(FSharpFunc<int, FSharpFunc<string, TowerMap>>.FromConverter(
                    i => FSharpFunc<string, TowerMap>.FromConverter(
                        name =>
                        TowerFunc.towerMap<bool>(i, 2, name, (i == 0), (i == (sceneNames.Length - 1))))))
            .Invoke(sceneNames);
            SaveData.TowerMapIdx = 0;
            // Progress is reset to the first map, layer -1 and room 0 before TowerStart is
            // invoked.
            SaveData.TowerMapLayerIdx = new Tuple<int, int>(-1, 0);
            SaveData.RoomIdx = 0;
            BtlFlow.TowerStart.Invoke(null);
        }
        /// <summary>
        /// StageIdx starts at towerMaxLv's result. That value is captured by the handler, so stages
        /// above it stay locked for as long as this handler is installed.
        /// </summary>
        public static void run()
        {
            MapIdx.value = 0;
            RedBg.lerp();
            var maxLv = SaveData.towerMaxLv();
            Utils.dLog(maxLv);
            StageIdx.value = maxLv;
            initSelMaps();
            upd(2);
            UiInputMod.setMainUpd
            (FSharpFunc<Unit, Unit>.FromConverter(
                unit =>
                {
                    // Map moves are only honoured on an unlocked stage and are checked before
                    // stage moves. Each branch returns, so one frame handles at most one of them.
                    if ((StageIdx.ValueStore <= maxLv)
                        && (MapIdx.FilterStore.Invoke(null)))
                    {
                        upd(2);
                        return null;
                    }
                    else { }
                    if (StageIdx.FilterStore.Invoke(null))
                    {
                        // Changing stage empties the selection because the slot count depends on
                        // StageIdx. A locked stage is drawn with 0, and upd then binds no button-A
                        // handler.
                        initSelMaps();
                        upd((StageIdx.ValueStore > maxLv) ? 0 : 1);
                        return null;
                    }
                    else { }
                    if (InputResponse.btnDownMute("back"))
                    {
                        // The fight starts only when no slot is empty; otherwise the error sound
                        // plays and nothing changes.
                        if (!(Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(
                            name => string.Equals("", name)))
                        .Invoke(SelMaps)))
                        {
                            SaveData.TowerStageLv = StageIdx.ValueStore;
                            SoundEffects.playGo("toFight");
                            UiManager.closeOpened();
                            UiInputMod.stopAll();
                            // stop clears IsOn before the fight starts. The SelMaps array
                            // reference itself is passed, not a copy.
                            stop();
                            startTowerFight(SelMaps);
                            return null;
                        }
                        else
                        {
                            SoundEffects.playGo("error");
                            return null;
                        }
                    }
                    else { }
                    return null;
                }));
        }
    }
}
