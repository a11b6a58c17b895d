/*
 * Runs the body panel in two views: a choosing view (updOnSelChr) and a detail view of one body
 * (updOnDetail). run fills ChrPluss from the save data for the step and game mode, resets the
 * indices, draws the view named by IsSelChr, and installs MainUpdateAction, which redraws whenever
 * an index reports a change. All shared state sits in Bootstrap.UiRegistry behind the static
 * properties: the view flag, the three LineIdx cursors, XBtnStat, the body list and the redraw
 * handlers. Button actions are closures that capture the step and the body, change the save data,
 * then redraw through UpdOnSelChrHandler or _UpdOnDetail. Before another panel opens,
 * toOtherPannel pushes a back action so B returns here.
 */
namespace Pumpkin {

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public static partial class ChrPannel {
    /// <summary>
    /// True in the choosing view and false in the detail view; MainUpdateAction and run branch on
    /// it.
    /// </summary>
    public static bool IsSelChr {
        get{
            return Bootstrap.UiRegistry.IsSelChr;
        }
        set{
            Bootstrap.UiRegistry.IsSelChr = value;
        }
    }
    /// <summary>
    /// A sub-cursor kept in UiRegistry.ChrIndex. In the equipment entry it is a 0/1 switch passed
    /// to viewEquipOnRight, and in the materials entry it indexes the gifts of the chosen material.
    /// It is set back to 0 whenever the body, the menu row or the middle item changes.
    /// </summary>
    public static int XBtnStat {
        get{
            return Bootstrap.UiRegistry.ChrIndex;
        }
        set{
            Bootstrap.UiRegistry.ChrIndex = value;
        }
    }
    /// <summary>
    /// Cursor over ChrPluss; in the ossuary choosing view it can also sit one past the last body.
    /// </summary>
    public static LineIdx ChrIdx => Bootstrap.UiRegistry.ChrIdx;
    /// <summary>
    /// Cursor over the rows of the left menu picked in updOnDetail.
    /// </summary>
    public static LineIdx MenuIdx => Bootstrap.UiRegistry.ChrEmptyIdxB;
    /// <summary>
    /// Cursor over the middle grid of the current menu entry (equipment, attacks, materials or
    /// enemies).
    /// </summary>
    public static LineIdx MiddleIdx => Bootstrap.UiRegistry.ChrEmptyIdxC;
    /// <summary>
    /// The bodies this panel shows, in display order; ChrIdx indexes this list, not
    /// SaveData.ChrPluss.
    /// </summary>
    public static List<ChrPlus> ChrPluss {
        get{
            return Bootstrap.UiRegistry.ChrPluss;
        }
        set{
            Bootstrap.UiRegistry.ChrPluss = value;
        }
    }
    /// <summary>
    /// Sets the range of ChrIdx. In the normal-mode ossuary choosing view there is one slot past
    /// the last body, where updOnSelChr offers building a new body, and the total is capped at 8.
    /// Examples: 5 bodies, choosing: min(5+1, 8) = 6 slots; 8 bodies, choosing: min(9, 8) = 8; 5
    /// bodies in detail: 5. In every other case the range equals the body count.
    /// </summary>
    public static void setChrIdxf(bool isInOssuary, bool isDetail) {
        LineIdx _chrIdx = ChrIdx;
        if (isInOssuary && SaveData.GameMode == 0) {
            int num = ChrPluss.Count;
            int n = isDetail ? (0) : (1);
            int i = (num + n);
            int j = (8);
            _chrIdx.setHorf(i < j ? (i) : (j));
        }
        else {
            _chrIdx.setHorf(ChrPluss.Count);
        }
    }
    internal static FSharpFunc<int, Unit> _Back {
        get{
            return Bootstrap.UiRegistry.ChrSelectHandler;
        }
        set{
            Bootstrap.UiRegistry.ChrSelectHandler = value;
        }
    }
    /// <summary>
    /// Curried handler taking the step and a (gray, blue) lerp pair; actions call it through
    /// InvokeFast to redraw the choosing view. SelChrUpdateInvoker has this shape.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<Tuple<bool, bool>, Unit>> UpdOnSelChrHandler {
        get{
            return Bootstrap.UiRegistry.UpdOnSelChrHandler;
        }
        set{
            Bootstrap.UiRegistry.UpdOnSelChrHandler = value;
        }
    }
    /// <summary>
    /// The detail-view counterpart of UpdOnSelChrHandler; nearly every detail action ends by
    /// calling it with (false, false).
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<Tuple<bool, bool>, Unit>> _UpdOnDetail {
        get{
            return Bootstrap.UiRegistry._UpdOnDetail;
        }
        set{
            Bootstrap.UiRegistry._UpdOnDetail = value;
        }
    }
    /// <summary>
    /// Builds the tower-mode list of four bodies for the current coffin. The slot indices
    /// TowerCurCoffinIdx*4 to TowerCurCoffinIdx*4+3 are taken inclusive, and each is offset by
    /// TowerThisMapStartChrCnt into the save array. Bodies already chosen then overwrite the
    /// leading slots in their order. Example: coffin 1 and start count 2 give slots 4..7, so array
    /// entries 6..9; with chosen indices [0, 3], slot 0 becomes body 0 and slot 1 becomes body 3.
    /// So the chosen bodies always come first.
    /// </summary>
    public static void setTowerChrPluss() {
        ChrPlus[] arr = Utils.toArray<ChrPlus>().Invoke(SaveData.ChrPluss);
        ChrPlus[] arr2 = Utils.op_BarGreaterGreater<int, ChrPlus>(SeqModule.ToArray<int>(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(SaveData.TowerCurCoffinIdx * 4, 1, ((SaveData.TowerCurCoffinIdx * 4) + 3)))), new TowerChrLookup(arr));
        Utils.iteri<int>().Invoke(new TowerChrCopier(arr2)).Invoke(SaveData.TowerCurSelChrIdxs);
        // A new list replaces ChrPluss, so every call rebuilds from the current save data.
        ChrPluss = new List<ChrPlus>();
        ChrPluss.AddRange(arr2);
    }
    /// <summary>
    /// Label arrays for the left menu; updOnDetail picks one by step, mode and body state, and its
    /// switch matches these labels before translation.
    /// </summary>
    public static string[] LeftMenu0 => Bootstrap.UiRegistry.LeftMenu0;
    public static string[] LeftMenu1 => Bootstrap.UiRegistry.LeftMenu1;
    public static string[] LeftMenu2 => Bootstrap.UiRegistry.LeftMenu2;
    public static string[] LeftMenu3 => Bootstrap.UiRegistry.LeftMenu3;
    public static string[] LeftMenu4 => Bootstrap.UiRegistry.LeftMenu4;
    public static string[] TowerCoffinMenu => Bootstrap.UiRegistry.TowerCoffinMenu;
    public static string[] TowerCoffinMenu2 => Bootstrap.UiRegistry.TowerCoffinMenu2;
    public static string[] TowerCoffinMenu3 => Bootstrap.UiRegistry.TowerCoffinMenu3;
    /// <summary>
    /// Draws the choosing view for the body or slot at ChrIdx and binds A and X for what that slot
    /// allows. Actions that change a body's state call back here through UpdOnSelChrHandler with
    /// (false, false).
    /// </summary>
    public static void updOnSelChr(int step, bool isLerpGrayBlue_0, bool isLerpGrayBlue_1) {
        Tuple<bool, bool> tuple = new Tuple<bool, bool>(isLerpGrayBlue_0, isLerpGrayBlue_1);
        // isDetail is false, so in the normal-mode ossuary ChrIdx may reach the extra building
        // slot.
        setChrIdxf(step == StepIdx.InOssuary, false);
        UiManager.closeOpened();
        IsSelChr = true;
        // A and X are cleared first; the branches below bind only the buttons they offer.
        UiInputMod.stopAX();
        ChrPhotoPannel.upd(tuple.Item1, tuple.Item2, step == StepIdx.InOssuary, false, ChrIdx.ValueStore, ChrPluss);
        if (step == StepIdx.InOssuary) {
            // An index inside the list is an existing body; the index past the end is the building
            // slot.
            if (ChrIdx.ValueStore < ChrPluss.Count) {
                ChrPlus chrPlus = ChrPluss[ChrIdx.ValueStore];
                // The checks run in order and the first that fails shows its alert with no A
                // action: a body being built, a body under repair, HP 0 (normal mode only), then a
                // fourth body while three are already chosen. A body that is already chosen passes
                // the last check, so it can still be unchosen when three are chosen.
                if (chrPlus.CrudDayCount > 0) {
                    BottomBtn.openAlert.Invoke(Lang.text("无法选择构建中的肉体"));
                }
                else if (chrPlus.RepairDayCount > 0) {
                    BottomBtn.openAlert.Invoke(Lang.text("无法选择修复中的肉体"));
                }
                else if (chrPlus.HpValue <= 0 && SaveData.GameMode == 0) {
                    BottomBtn.openAlert.Invoke(Lang.text("无法选择HP为0的肉体"));
                }
                else if (!chrPlus.IsBattle && SaveData.btlChrs().Length == 3) {
                    BottomBtn.openAlert.Invoke(Lang.text("至多选择三具肉体"));
                }
                else {
                    BottomBtn.openBtnA(Lang.text(chrPlus.IsBattle ? ("取消") : ("选择")));
                    // A toggles the body's battle flag; the label and sound above show whether it
                    // will select or cancel.
                    FSharpFunc<Unit, Unit> func = new SelectChrForBattle(step, chrPlus);
                    // The choosing tutorial takes over A only when the ManageCorpse flag is false
                    // and the SelChr flag is true.
                    if (!SaveData.OtherTutDict[OtherTutTyp.ManageCorpse] && SaveData.OtherTutDict[OtherTutTyp.SelChr]) {
                        TutPannel.runSelChr(func);
                    }
                    else {
                        UiInputMod.setOnBtnASfx(chrPlus.IsBattle ? ("cancelRun") : ("readyRun"), func);
                    }
                }
                // Sets the label of the center button for X on every existing body, even when A
                // showed an alert.
                CSharpFunc.setCenterText.Invoke(new Tuple<GameObject, string>(UiManager.OpenPannelObj("bottomBtn2").TextByName["centerBtn"].activeGo, Lang.text("操作肉体")));
                FSharpFunc<Unit, Unit> func2 = new ManageCorpseAction(step);
                // X opens the detail view. In normal mode the ManageCorpse tutorial may wrap it.
                // In tower mode the acid tutorial wraps it only for a chosen body (its index is
                // below the chosen count, since setTowerChrPluss puts those first) and only while
                // acid is held.
                if (SaveData.GameMode == 0 && SaveData.OtherTutDict[OtherTutTyp.ManageCorpse]) {
                    TutPannel.runManageCorpse(func2);
                }
                else if (SaveData.GameMode == 1 && SaveData.OtherTutDict[OtherTutTyp.Acid] && ChrIdx.ValueStore < SaveData.TowerCurSelChrIdxs.Length && SaveData.BaseRscDict[BaseRsc.Acid] > 0) {
                    TutPannel.runAcid(func2);
                }
                else {
                    UiInputMod.setOnBtnX(func2);
                }
            }
            else if (SaveData.Skeletons.Count > 0) {
                BottomBtn.openBtnA(Lang.text("构建肉体"));
                UiInputMod.setOnBtnA(new OpenCrudPannelAction(step));
            }
            else {
                BottomBtn.openAlert.Invoke(Lang.text("没有骨架"));
            }
        }
        else if (step == StepIdx.InFight) {
            UiInputMod.setOnBtnX(new ManageCorpseOnXAction(step));
            BottomBtn.openLine();
        }
        else if (step == StepIdx.ChgBody || step == StepIdx.Exploration) {
            if (SaveData.btlChrs().Length > 0) {
                // Clamps the cursor to the last battle body, e.g. with 3 battle bodies an index of
                // 5 becomes 2.
                ChrIdx.value = Math.Min(ChrIdx.ValueStore, (SaveData.btlChrs().Length - 1));
                ChrPlus chrPlus2 = SaveData.btlChrs()[ChrIdx.ValueStore];
                UiInputMod.setOnBtnX(new ManageCorpseOnSelectAction(step));
                // The body already in battle gets no A action; a body with HP 0 gets an alert.
                if (SaveData.BtlChrIdx == ChrIdx.ValueStore) {
                    BottomBtn.openLine();
                }
                else if (chrPlus2.HpValue <= 0) {
                    BottomBtn.openAlert.Invoke(Lang.text("无法选择HP为0的肉体"));
                }
                else {
                    BottomBtn.openBtnA(Lang.text(step == StepIdx.Exploration ? ("准备") : ("出战")));
                    // In exploration A makes this body the battle body; in ChgBody it closes the
                    // battle menu with this index.
                    UiInputMod.setOnBtnASfx("readyRun", step == StepIdx.Exploration ? ((FSharpFunc<Unit, Unit>)new SetBattleChrAction(step)) : (new CloseBattleMenuAction()));
                }
            }
        }
    }
    /// <summary>
    /// Redraws the detail view of the body at ChrIdx: the left menu for the step and the mode,
    /// then the chosen entry's view and its buttons. The menus are the label arrays above, so the
    /// entries are told apart by label. Body activity is offered once any blood has been poured
    /// at the altar. LT/RT change bodies, so with more than one body the button shows them.
    /// </summary>
    public static void updOnDetail(int step, bool isLerpGray, bool isLerpBlue) {
        bool isInOssuary = step == StepIdx.InOssuary;
        // isDetail is true, so ChrIdx ranges over real bodies only and the indexing below stays in
        // range.
        setChrIdxf(isInOssuary, true);
        UiManager.closeOpened();
        IsSelChr = false;
        UiInputMod.stopAX();
        ChrPhotoPannel.upd(isLerpGray, isLerpBlue, isInOssuary, true, ChrIdx.ValueStore, ChrPluss);
        ChrPlus chrPlus = ChrPluss[ChrIdx.ValueStore];
        // Sums every value in BloodProcDict; any positive total switches the normal-mode menu to
        // LeftMenu4.
        bool isBloodActive = System.Linq.Enumerable.Sum(SeqModule.Map(new BloodValueSelector(), SaveData.BloodProcDict)) > 0;
        // In the ossuary in normal mode, a body being built gets LeftMenu1, otherwise LeftMenu4 or
        // LeftMenu0 depending on blood. In the tower-mode ossuary, the leading chosen bodies get
        // TowerCoffinMenu3 and the rest TowerCoffinMenu. Outside the ossuary, tower mode uses
        // TowerCoffinMenu2, a fight uses LeftMenu3 and other steps use LeftMenu2.
        string[] menu = isInOssuary
            ? (SaveData.GameMode == 0
                ? (chrPlus.CrudDayCount > 0 ? LeftMenu1 : (isBloodActive ? LeftMenu4 : LeftMenu0))
                : (ChrIdx.ValueStore < SaveData.TowerCurSelChrIdxs.Length ? TowerCoffinMenu3 : TowerCoffinMenu))
            : (SaveData.GameMode == 1 ? TowerCoffinMenu2 : (step == StepIdx.InFight ? LeftMenu3 : LeftMenu2));
        // Sets MenuIdx to the new menu's length before it is used as an index into menu.
        MenuIdx.setVerf(menu.Length);
        // Only the displayed copy is translated; the switch below matches the untranslated labels.
        BaseUiMod.setMenu(Utils.op_BarGreaterGreater<string, string>(menu, new TranslateTextFunc()), true, FSharpOption<int>.Some(MenuIdx.ValueStore));
        // With more than one body the A button also shows the LT/RT prompt, as the summary
        // explains.
        FSharpFunc<string, Unit> openBtn = ChrPluss.Count > 1 ? (FSharpFunc<string, Unit>)new OpenLeftTextButtonAction() : new OpenButtonAction();
        switch (menu[MenuIdx.ValueStore]) {
            case "腐败度":
                // Previews a cost of one potion. A is offered only while a potion is held and some
                // level in PotionDecompDefs is above the body's DecompDefValue;
                // ConsumePotionAction then raises the body to the first such level.
                BaseUiMod.setRsc(false, BaseRsc.Potion, -1);
                BaseUiMod.setMiddleText(true, UiTool.describeStr("腐败度"));
                if (SaveData.BaseRscDict[BaseRsc.Potion] > 0 && Utils.exists<int>().Invoke(new GreaterThanChrValuePredicate(chrPlus)).Invoke(DistanceLimits.PotionDecompDefs)) {
                    openBtn.Invoke(Lang.text("使用"));
                    UiInputMod.setOnBtnA(new ConsumePotionAction(step, chrPlus));
                }
                else {
                    BottomBtn.openLine();
                }
                TutPannel.runPotion();
                break;
            case "骨骼损伤":
                BaseUiMod.setMiddleText(true, UiTool.describeStr("骨骼损伤"));
                // A body under repair can cancel; a damaged body can start a repair if enough bone
                // dust is held; otherwise only a line is shown.
                if (chrPlus.RepairDayCount > 0) {
                    openBtn.Invoke(Lang.text("取消"));
                    UiInputMod.setOnBtnA(new CancelRepairAction(step, chrPlus));
                }
                else if (chrPlus.BoneDamageLevel > 0) {
                    // Item1 is the bone dust the repair takes and Item2 its days.
                    Tuple<int, int> repair = SaveDataFunc.boneRepairInfo(chrPlus.BoneDamageLevel);
                    BaseUiMod.setRsc(false, BaseRsc.BoneDust, -repair.Item1);
                    if (SaveData.BaseRscDict[BaseRsc.BoneDust] >= repair.Item1) {
                        openBtn.Invoke(Lang.text("修复骨骼"));
                        UiInputMod.setOnBtnA(new StartRepairAction(step, chrPlus, repair.Item2, repair.Item1));
                    }
                    else {
                        BottomBtn.openLine();
                    }
                }
                else {
                    BottomBtn.openLine();
                }
                TutPannel.runRepairBone();
                break;
            case "肉块填充": {
                // Each piece of meat brings back MeatHpRecoverRatio of the maximum HP; as many are
                // eaten as fill the body, or as are held.
                int lostHp = chrPlus.HpMaxValue - chrPlus.HpValue;
                float hpByMeat = chrPlus.HpMaxValue * DistanceLimits.MeatHpRecoverRatio;
                // Example: HpMax 100, HP 40 and a ratio of 0.25 give hpByMeat 25, lostHp 60 and
                // ceil(2.4) = 3 pieces; holding 2 pieces makes meatConsume 2. At full HP lostHp is
                // 0, so nothing is eaten and only the line shows.
                int meatConsume = Math.Min(SaveData.BaseRscDict[BaseRsc.Meat], (int)Math.Ceiling(lostHp / hpByMeat));
                BaseUiMod.setRsc(false, BaseRsc.Meat, -meatConsume);
                BaseUiMod.setMiddleText(true, UiTool.describeStr("肉块填充"));
                if (meatConsume > 0) {
                    openBtn.Invoke(Lang.text("修复血肉"));
                    // The HP gain is capped at lostHp: with 3 pieces, min(60, 75) = 60 fills the
                    // body; with 2 pieces, min(60, 50) = 50 gives HP 90. The HP value captured
                    // here is what EatMeatAction adds to.
                    UiInputMod.setOnBtnA(new EatMeatAction(step, chrPlus, chrPlus.HpValue, Math.Min(lostHp, (int)(meatConsume * hpByMeat)), meatConsume));
                }
                else {
                    BottomBtn.openLine();
                }
                TutPannel.runFillMeat();
                break;
            }
            case "肉体活性":
                // Previews the blood cost. A is offered only for a body with BloodAmount 0 while
                // at least ChrBloodConsume blood is held.
                BaseUiMod.setRsc(false, BaseRsc.Blood, -DistanceLimits.ChrBloodConsume);
                BaseUiMod.setMiddleText(true, UiTool.describeStr("肉体活性"));
                if (chrPlus.BloodAmount == 0 && SaveData.BaseRscDict[BaseRsc.Blood] >= DistanceLimits.ChrBloodConsume) {
                    openBtn.Invoke(Lang.text("激活"));
                    UiInputMod.setOnBtnA(new ConsumeBloodAction(step, chrPlus));
                }
                else {
                    BottomBtn.openLine();
                }
                TutPannel.runBloodActive();
                break;
            case "装备": {
                Tuple<TextImg, IDictionary<string, TextImg>>[] slots = UiManager.OpenGridObj("equip").activeArr;
                // Fills every slot of the equipment grid; see ChrEquipSlotUpdater for which marker
                // each slot gets.
                Utils.forDo(slots.Length, new ChrEquipSlotUpdater(chrPlus, slots, chrPlus.EquipList));
                // X switches the chosen equipment's text between its details and an overview.
                MiddleIdx.setHorf(chrPlus.EquipList.Count);
                // Only a body with equipment gets the selection box, the right-hand view and the X
                // toggle; XBtnStat chooses which text viewEquipOnRight shows.
                if (chrPlus.EquipList.Count > 0) {
                    BaseUiMod.setSelBox(slots[MiddleIdx.ValueStore].Item1.go);
                    EquipUiMod.viewEquipOnRight(XBtnStat, SaveData.Equips[chrPlus.EquipList[MiddleIdx.ValueStore]]);
                    UiInputMod.setOnBtnX(new ToggleXBtnAction(step));
                }
                // A opens the equipment panel whenever any equipment exists in the save, even for
                // a body with none.
                if (SaveData.Equips.Count > 0) {
                    openBtn.Invoke(Lang.text("装备"));
                    UiInputMod.setOnBtnA(new OpenEquipPannelAction(step, chrPlus));
                }
                else {
                    BottomBtn.openLine();
                }
                TutPannel.runEquip();
                break;
            }
            case "攻击动作": {
                // The attacks then the inspire attack, in the order of the photos AtkGrid made.
                Tuple<Tuple<string, FSharpOption<string>>, int>[] atks = Utils.addFoot<Tuple<Tuple<string, FSharpOption<string>>, int>>(new Tuple<Tuple<string, FSharpOption<string>>, int>(new Tuple<string, FSharpOption<string>>(chrPlus.InspireAttack, null), 0), chrPlus.AttackList);
                // The inspire attack's entry carries a count of 0, so its star text is
                // AtkLvStrs[0].
                MiddleIdx.setHorf(atks.Length);
                GridObj atkGrid = UiManager.OpenGridObj("atk");
                atkGrid.setCnt(atks.Length);
                IDictionary<string, TextImg>[] tds = Utils.op_BarGreaterGreater<Tuple<TextImg, IDictionary<string, TextImg>>, IDictionary<string, TextImg>>(atkGrid.activeArr, new SecondItemSelector());
                // Colors each row by whether it is MiddleIdx and writes its level stars.
                Utils.iteri<IDictionary<string, TextImg>>().Invoke(new AtkLevelUpdater(atks)).Invoke(tds);
                // Passes the attack keys, the raw images of the rows and the selected index, so
                // the photos match the row order.
                AtkGrid.play(chrPlus.ChrName, Utils.op_BarGreaterGreater<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>>(atks, new AtkEntryKeySelector()), Utils.op_BarGreaterGreater<IDictionary<string, TextImg>, RawImage>(tds, new RawImageSelector()), MiddleIdx.ValueStore);
                Tuple<Tuple<string, FSharpOption<string>>, int> atk = new AtkEntryGetter(atks).Invoke(MiddleIdx.ValueStore);
                // Detail text for the selected attack, with every line passed through
                // nonBreakSpace.
                BaseUiMod.setRightText(Utils.op_BarGreaterGreater<string, string>(UiTool.atkInfoStrs(chrPlus.ChrName, new AtkEntryNameSelector().Invoke(atk), new CountSelector().Invoke(atk)), new NonBreakingTextFormatter()));
                BottomBtn.openLine();
                TutPannel.runAtk();
                break;
            }
            case "放入的素材": {
                // X goes through the body's gifts of the chosen material.
                ExtraMat[] mats = BodyGiftMod.ExtraMats;
                // One vertical row per material in BodyGiftMod.ExtraMats; each row is marked by
                // whether the body has a gift of that material.
                MiddleIdx.setVerf(mats.Length);
                GridObj matGrid = UiManager.OpenGridObj("crudInfo");
                matGrid.setCnt(mats.Length);
                Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new GiftMarkUpdater(chrPlus)).Invoke(matGrid.activeArr);
                // Gifts of the material at MiddleIdx; XBtnStat picks which one is described, and X
                // cycles only when there are two or more.
                BodyGift[] giftsByCurMat = Utils.filter<BodyGift>().Invoke(new MatchesCurMatPredicate(mats[MiddleIdx.ValueStore])).Invoke(chrPlus.BodyGiftList);
                if (giftsByCurMat.Length > 0) {
                    BaseUiMod.setMiddleText(true, UiTool.giftDescribeStr(giftsByCurMat[XBtnStat]));
                    if (giftsByCurMat.Length > 1) {
                        UiInputMod.setOnBtnX(new CycleXBtnAction(step, giftsByCurMat));
                    }
                }
                else {
                    BaseUiMod.setMiddleText(false, Lang.text("空"));
                }
                BottomBtn.openLine();
                break;
            }
            case "回收": {
                // Item1 is the meat and Item2 the bone dust the body gives back.
                Tuple<int, int> salvage = SaveDataFunc.bodySalvageInfo(chrPlus.DecompValue, chrPlus.BoneDamageLevel);
                // The salvaged meat is plain meat below the RottenMeatDiff difficulty and rotten
                // meat at or above it.
                BaseRsc meat = SaveData.Difficulty < DistanceLimits.RottenMeatDiff ? BaseRsc.Meat : BaseRsc.RottenMeat;
                BaseUiMod.setRsc2(false, meat, salvage.Item1, BaseRsc.BoneDust, salvage.Item2);
                BaseUiMod.setMiddleText(true, UiTool.describeStr("回收"));
                BottomBtn.openBtnARed(Lang.text("回收"));
                // Salvage needs a long press of A rather than a tap.
                UiInputMod.setOnPressALong(new SalvageChrAction());
                break;
            }
            case "溶解":
                // Previews a cost of one acid; the action also needs a long press and is offered
                // only while acid is held.
                BaseUiMod.setRsc(false, BaseRsc.Acid, -1);
                BaseUiMod.setMiddleText(true, UiTool.describeStr("溶解"));
                if (SaveData.BaseRscDict[BaseRsc.Acid] > 0) {
                    BottomBtn.openBtnARed(Lang.text("溶解"));
                    UiInputMod.setOnPressALong(new ApplyAcidAction(step, chrPlus));
                }
                else {
                    BottomBtn.openLine();
                }
                break;
            case "敌人": {
                // The enemies this body has killed in this expedition.
                string[] names = Utils.op_BarGreaterGreater<Tuple<string, int, int>, string>(SaveData.BodyStats[ChrIdx.ValueStore].KilledList.ToArray(), new FirstOfTripleSelector());
                MiddleIdx.setHorf(names.Length);
                GridObj chrGrid = UiManager.OpenGridObj("middleItemsBig");
                chrGrid.setCnt(names.Length);
                Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new ChrNameLabelUpdater(names)).Invoke(chrGrid.activeArr);
                // With no kills the middle shows the empty text and no right-hand info.
                if (names.Length > 0) {
                    BaseUiMod.setRightText(UiTool.chrInfo(names[MiddleIdx.ValueStore]));
                }
                else {
                    BaseUiMod.setMiddleText(false, Lang.text("空"));
                }
                BottomBtn.openLine();
                break;
            }
        }
    }
    /// <summary>
    /// X on a body: its detail view opens with the photos of its attacks, and B goes back to
    /// choosing.
    /// </summary>
    public static void manageCorpse(int step) {
        // Starts the detail view at the first menu row, the first middle item and X state 0, and
        // loads the attack photos before the first draw. The inspire attack goes last with no
        // second string, matching the order used by the attack entry.
        ChrPlus chrPlus = ChrPluss[ChrIdx.ValueStore];
        MenuIdx.value = 0;
        MiddleIdx.value = 0;
        XBtnStat = 0;
        Tuple<string, FSharpOption<string>>[] atkNames = Utils.op_BarGreaterGreater<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>>(chrPlus.AttackList, new AtkEntryKeySelector());
        AtkGrid.rfshTexs(chrPlus.ChrName, Utils.addFoot<Tuple<string, FSharpOption<string>>>(new Tuple<string, FSharpOption<string>>(chrPlus.InspireAttack, null), atkNames));
        RedBg.lerp();
        updOnDetail(step, false, true);
        // Pushed after the draw, so B from the detail view runs StepDefaultAction with this step.
        BackMod.add(new StepDefaultAction(step));
    }
    /// <summary>
    /// Before another panel opens from this one; B comes back to this panel as it was.
    /// </summary>
    public static void toOtherPannel(int step) {
        // Stops the attack photo tasks, closes every open UI and stops all input; the pushed
        // StepAction then restores this panel on B.
        AtkGrid.stopAllTasks();
        UiManager.closeOpened();
        UiInputMod.stopAll();
        BackMod.add(new StepAction(step));
    }
    /// <summary>
    /// Entry point: idx0 sets the body cursor, idx1 the menu row, isSel the view. The middle item
    /// and XBtnStat always start at 0.
    /// </summary>
    public static void run(int idx0, int idx1, bool isSel, int step) {
        UiManager.setOfst("UP1", 0);
        IsSelChr = isSel;
        // The ossuary lists every body (tower mode only the current coffin's four); other steps
        // list only the battle bodies, copied into a new list.
        if (step == StepIdx.InOssuary) {
            if (SaveData.GameMode == 1) {
                setTowerChrPluss();
            }
            else {
                ChrPluss = SaveData.ChrPluss;
            }
        }
        else {
            ChrPluss = new List<ChrPlus>();
            ChrPluss.AddRange(SaveData.btlChrs());
        }
        ChrIdx.value = idx0;
        MenuIdx.value = idx1;
        MiddleIdx.value = 0;
        XBtnStat = 0;
        // The detail view draws with the red background lerp and the blue lerp on, like
        // manageCorpse.
        if (IsSelChr) {
            updOnSelChr(step, true, true);
        }
        else {
            RedBg.lerp();
            updOnDetail(step, false, true);
        }
        // From here MainUpdateAction watches the cursors with the same step.
        UiInputMod.setMainUpd(new MainUpdateAction(step));
    }

    /// <summary>
    /// Takes an int and does nothing but return unit.
    /// </summary>
    internal sealed class NullIntHandler : FSharpFunc<int, Unit> {
        internal NullIntHandler() {
        }
        public override Unit Invoke(int x) {
            return null;
        }
    }

    /// <summary>
    /// Takes a step and a lerp pair, ignores both and returns unit; same shape as the redraw
    /// handlers.
    /// </summary>
    internal sealed class NoOpSelChrHandler : OptimizedClosures.FSharpFunc<int, Tuple<bool, bool>, Unit> {
        internal NoOpSelChrHandler() {
        }
        public override Unit Invoke(int x, Tuple<bool, bool> y) {
            return null;
        }
    }

    /// <summary>
    /// Same shape as _UpdOnDetail; ignores its arguments and returns unit.
    /// </summary>
    internal sealed class NoOpDetailHandler : OptimizedClosures.FSharpFunc<int, Tuple<bool, bool>, Unit> {
        internal NoOpDetailHandler() {
        }
        public override Unit Invoke(int x, Tuple<bool, bool> y) {
            return null;
        }
    }

    /// <summary>
    /// Maps a coffin slot index to a body in the save array, shifted by TowerThisMapStartChrCnt;
    /// the offset is read from SaveData at each call.
    /// </summary>
    internal sealed class TowerChrLookup : FSharpFunc<int, ChrPlus> {
        public ChrPlus[] arr;
        internal TowerChrLookup(ChrPlus[] arr) {
            this.arr = arr;
        }
        public override ChrPlus Invoke(int x) {
            return this.arr[x + SaveData.TowerThisMapStartChrCnt];
        }
    }

    /// <summary>
    /// Called with position i and saved body index x; puts SaveData.ChrPluss[x] into slot i, so
    /// chosen bodies fill the leading slots.
    /// </summary>
    internal sealed class TowerChrCopier : OptimizedClosures.FSharpFunc<int, int, Unit> {
        public ChrPlus[] arr;
        internal TowerChrCopier(ChrPlus[] arr) {
            this.arr = arr;
        }
        public override Unit Invoke(int i, int x) {
            this.arr[i] = SaveData.ChrPluss[x];
            return null;
        }
    }

    internal sealed partial class StepAction : FSharpFunc<Unit, Unit> {
        public int step;
        internal StepAction(int step) {
            this.step = step;
        }
    }

    internal sealed partial class StepDefaultAction : FSharpFunc<Unit, Unit> {
        public int step;
        internal StepDefaultAction(int step) {
            this.step = step;
        }
    }

    internal sealed partial class AtkEntryKeySelector : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>> {
        internal AtkEntryKeySelector() {
        }
    }

    /// <summary>
    /// Gives 2 for a body chosen for battle and 1 for any other; SelectChrForBattle sends these per
    /// coffin slot.
    /// </summary>
    internal sealed class DeathStatusCode : FSharpFunc<ChrPlus, int> {
        internal DeathStatusCode() {
        }
        public override int Invoke(ChrPlus x) {
            return x.IsBattle ? 2 : 1;
        }
    }

    /// <summary>
    /// Bound to A in the choosing view; toggles the body's battle flag and redraws the coffins and
    /// the view.
    /// </summary>
    internal sealed class SelectChrForBattle : FSharpFunc<Unit, Unit> {
        public int step;
        public ChrPlus chrPlus;
        internal SelectChrForBattle(int step, ChrPlus chrPlus) {
            this.step = step;
            this.chrPlus = chrPlus;
        }
        public override Unit Invoke(Unit unitVar0) {
            chrPlus.isBtl = !chrPlus.IsBattle;
            OssuaryScene.updCoffins();
            FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(UpdOnSelChrHandler, step, new Tuple<bool, bool>(false, false));
            if (SaveData.GameMode == 1) {
                // Tower mode also reports every listed body's code, in list order, to the map as a
                // TowerCoffins event.
                IEnumerable<int> codes = SeqModule.Map<ChrPlus, int>(new DeathStatusCode(), ChrPluss);
                int[] coffins = Utils.toArray<int>().Invoke(codes);
                MapMod.step(Utils.enumStr<GameEvent>(GameEvent.TowerCoffins), coffins);
            }
            return null;
        }
    }

    /// <summary>
    /// X on an ossuary body: opens its detail view through manageCorpse.
    /// </summary>
    internal sealed class ManageCorpseAction : FSharpFunc<Unit, Unit> {
        public int step;
        internal ManageCorpseAction(int step) {
            this.step = step;
        }
        public override Unit Invoke(Unit unitVar0) {
            manageCorpse(step);
            return null;
        }
    }

    /// <summary>
    /// toOtherPannel runs first so B from the building panel returns to this choosing view.
    /// </summary>
    internal sealed class OpenCrudPannelAction : FSharpFunc<Unit, Unit> {
        public int step;
        internal OpenCrudPannelAction(int step) {
            this.step = step;
        }
        public override Unit Invoke(Unit unitVar0) {
            toOtherPannel(step);
            CrudChrPannel.Reset();
            return null;
        }
    }

    /// <summary>
    /// Same effect as ManageCorpseAction; bound to X during a fight.
    /// </summary>
    internal sealed class ManageCorpseOnXAction : FSharpFunc<Unit, Unit> {
        public int step;
        internal ManageCorpseOnXAction(int step) {
            this.step = step;
        }
        public override Unit Invoke(Unit unitVar0) {
            manageCorpse(step);
            return null;
        }
    }

    /// <summary>
    /// Same effect as ManageCorpseAction; bound to X in ChgBody and exploration.
    /// </summary>
    internal sealed class ManageCorpseOnSelectAction : FSharpFunc<Unit, Unit> {
        public int step;
        internal ManageCorpseOnSelectAction(int step) {
            this.step = step;
        }
        public override Unit Invoke(Unit unitVar0) {
            manageCorpse(step);
            return null;
        }
    }

    /// <summary>
    /// Makes the body at ChrIdx the battle body before the redraw, so the redrawn view shows it
    /// with only a line.
    /// </summary>
    internal sealed class SetBattleChrAction : FSharpFunc<Unit, Unit> {
        public int step;
        internal SetBattleChrAction(int step) {
            this.step = step;
        }
        public override Unit Invoke(Unit unitVar0) {
            SaveData.BtlChrIdx = ChrIdx.ValueStore;
            BtlMode.setSelfChr();
            return FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(UpdOnSelChrHandler, step, new Tuple<bool, bool>(false, false));
        }
    }

    /// <summary>
    /// Hands the chosen battle-body index to BtlFlow.CloseMenu and returns its result.
    /// </summary>
    internal sealed class CloseBattleMenuAction : FSharpFunc<Unit, Unit> {
        internal CloseBattleMenuAction() {
        }
        public override Unit Invoke(Unit unitVar0) {
            return BtlFlow.CloseMenu.Invoke(ChrIdx.ValueStore);
        }
    }

    internal sealed class AlwaysFalsePredicate : FSharpFunc<Unit, bool> {
        internal AlwaysFalsePredicate() {
        }
        public override bool Invoke(Unit a) {
            return Utils.falsef<Unit>(a);
        }
    }

    /// <summary>
    /// Takes the poured amount from each BloodProcDict entry; updOnDetail sums these.
    /// </summary>
    internal sealed class BloodValueSelector : FSharpFunc<KeyValuePair<BloodObj, int>, int> {
        internal BloodValueSelector() {
        }
        public override int Invoke(KeyValuePair<BloodObj, int> x) {
            return x.Value;
        }
    }

    /// <summary>
    /// Translates one label for display.
    /// </summary>
    internal sealed class TranslateTextFunc : FSharpFunc<string, string> {
        internal TranslateTextFunc() {
        }
        public override string Invoke(string x) {
            return Lang.text(x);
        }
    }

    /// <summary>
    /// Takes the name from a killed-enemy entry.
    /// </summary>
    internal sealed class FirstOfTripleSelector : FSharpFunc<Tuple<string, int, int>, string> {
        internal FirstOfTripleSelector() {
        }
        public override string Invoke(Tuple<string, int, int> tupledArg) {
            return tupledArg.Item1;
        }
    }

    /// <summary>
    /// Draws one enemy cell: the big selection box on the cell at MiddleIdx, then the enemy object
    /// for the name at the same index.
    /// </summary>
    internal sealed class ChrNameLabelUpdater : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
        public string[] chrNames;
        internal ChrNameLabelUpdater(string[] chrNames) {
            this.chrNames = chrNames;
        }
        public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
            TextImg box = tupledArg.Item1;
            IDictionary<string, TextImg> td = tupledArg.Item2;
            if (i == MiddleIdx.ValueStore) {
                BaseUiMod.setSelBoxBig(box.go);
            }
            BaseUiMod.chrObj(td, chrNames[i]);
            return null;
        }
    }

    /// <summary>
    /// Used with exists to test whether a potion level above the body's current value is left.
    /// </summary>
    internal sealed class GreaterThanChrValuePredicate : FSharpFunc<int, bool> {
        public ChrPlus chrPlus;
        internal GreaterThanChrValuePredicate(ChrPlus chrPlus) {
            this.chrPlus = chrPlus;
        }
        public override bool Invoke(int x) {
            return x > chrPlus.DecompDefValue;
        }
    }

    /// <summary>
    /// Used with find when the potion is spent, to pick the first level above the body's current
    /// value.
    /// </summary>
    internal sealed class GreaterThanChrValueCheck : FSharpFunc<int, bool> {
        public ChrPlus chrPlus;
        internal GreaterThanChrValueCheck(ChrPlus chrPlus) {
            this.chrPlus = chrPlus;
        }
        public override bool Invoke(int x) {
            return x > chrPlus.DecompDefValue;
        }
    }

    internal sealed class ConsumePotionAction : FSharpFunc<Unit, Unit> {
        public int step;
        public ChrPlus chrPlus;
        internal ConsumePotionAction(int step, ChrPlus chrPlus) {
            this.step = step;
            this.chrPlus = chrPlus;
        }
        /// <summary>
        /// Example: levels [10, 20, 30] and a value of 20 give 30. The potion entry offers this
        /// only after exists found such a level.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            SaveData.BaseRscDict[BaseRsc.Potion] = SaveData.BaseRscDict[BaseRsc.Potion] - 1;
            chrPlus.decompDef = Utils.find<int>().Invoke(new GreaterThanChrValueCheck(chrPlus)).Invoke(DistanceLimits.PotionDecompDefs);
            return FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(_UpdOnDetail, step, new Tuple<bool, bool>(false, false));
        }
    }

    internal sealed class CancelRepairAction : FSharpFunc<Unit, Unit> {
        public int step;
        public ChrPlus chrPlus;
        internal CancelRepairAction(int step, ChrPlus chrPlus) {
            this.step = step;
            this.chrPlus = chrPlus;
        }
        /// <summary>
        /// Sets the repair days to 0 and redraws the coffins, then the detail view.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            chrPlus.repairDay = 0;
            OssuaryScene.updCoffins();
            SoundEffects.playGo("cancelRepair");
            return FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(_UpdOnDetail, step, new Tuple<bool, bool>(false, false));
        }
    }

    internal sealed class StartRepairAction : FSharpFunc<Unit, Unit> {
        public int step;
        public ChrPlus chrPlus;
        public int dayConsume;
        public int boneDustConsume;
        internal StartRepairAction(int step, ChrPlus chrPlus, int dayConsume, int boneDustConsume) {
            this.step = step;
            this.chrPlus = chrPlus;
            this.dayConsume = dayConsume;
            this.boneDustConsume = boneDustConsume;
        }
        /// <summary>
        /// Leaves the battle selection first, since the choosing view refuses bodies under repair.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            chrPlus.isBtl = false;
            chrPlus.repairDay = dayConsume;
            // If the repair count reads zero after the days are set, the damage level is cleared
            // at once.
            if (chrPlus.RepairDayCount == 0) {
                chrPlus.boneDmgLv = 0;
            }
            OssuaryScene.updCoffins();
            // The bone dust is spent when the repair starts.
            SaveData.BaseRscDict[BaseRsc.BoneDust] = SaveData.BaseRscDict[BaseRsc.BoneDust] - boneDustConsume;
            SoundEffects.playGo("repair");
            return FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(_UpdOnDetail, step, new Tuple<bool, bool>(false, false));
        }
    }

    internal sealed class EatMeatAction : FSharpFunc<Unit, Unit> {
        public int step;
        public ChrPlus chrPlus;
        public int hp;
        public int addHp;
        public int meatConsume;
        internal EatMeatAction(int step, ChrPlus chrPlus, int hp, int addHp, int meatConsume) {
            this.step = step;
            this.chrPlus = chrPlus;
            this.hp = hp;
            this.addHp = addHp;
            this.meatConsume = meatConsume;
        }
        public override Unit Invoke(Unit unitVar0) {
            SaveData.BaseRscDict[BaseRsc.Meat] = SaveData.BaseRscDict[BaseRsc.Meat] - meatConsume;
            // Sets HP to the value captured when the view was drawn plus the capped gain.
            chrPlus.hp = hp + addHp;
            SoundEffects.playMeat();
            return FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(_UpdOnDetail, step, new Tuple<bool, bool>(false, false));
        }
    }

    /// <summary>
    /// One call per equipment slot: slots below the equipment count show that equipment. Later
    /// slots read the empty marker while Level &gt;= i and the lock marker otherwise. Example:
    /// Level 2 with one item gives slot 0 the item, slots 1 and 2 the empty marker and slot 3 the
    /// lock.
    /// </summary>
    internal sealed class ChrEquipSlotUpdater : FSharpFunc<int, Unit> {
        public ChrPlus chrPlus;
        public Tuple<TextImg, IDictionary<string, TextImg>>[] arr;
        public List<int> chrEquips;
        internal ChrEquipSlotUpdater(ChrPlus chrPlus, Tuple<TextImg, IDictionary<string, TextImg>>[] arr, List<int> chrEquips) {
            this.chrPlus = chrPlus;
            this.arr = arr;
            this.chrEquips = chrEquips;
        }
        public override Unit Invoke(int i) {
            IDictionary<string, TextImg> td = arr[i].Item2;
            if (i < chrEquips.Count) {
                BaseUiMod.equipObj(td, SaveData.Equips[chrEquips[i]], false);
            }
            else if (chrPlus.Level >= i) {
                GameObject emptyGo = td["empty"].activeGo;
            }
            else {
                GameObject lockGo = td["lock"].activeGo;
            }
            return null;
        }
    }

    internal sealed class ToggleXBtnAction : FSharpFunc<Unit, Unit> {
        public int step;
        internal ToggleXBtnAction(int step) {
            this.step = step;
        }
        public override Unit Invoke(Unit unitVar0) {
            // Flips between 0 and 1, then redraws so viewEquipOnRight shows the other text.
            XBtnStat = XBtnStat == 0 ? 1 : 0;
            return FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(_UpdOnDetail, step, new Tuple<bool, bool>(false, false));
        }
    }

    /// <summary>
    /// Opens A with the LT/RT prompt; updOnDetail uses it when there is more than one body.
    /// </summary>
    internal sealed class OpenLeftTextButtonAction : FSharpFunc<string, Unit> {
        internal OpenLeftTextButtonAction() {
        }
        public override Unit Invoke(string str) {
            BottomBtn.openLtrtBtnA(str);
            return null;
        }
    }

    /// <summary>
    /// Opens a plain A button.
    /// </summary>
    internal sealed class OpenButtonAction : FSharpFunc<string, Unit> {
        internal OpenButtonAction() {
        }
        public override Unit Invoke(string str) {
            BottomBtn.openBtnA(str);
            return null;
        }
    }

    internal sealed class OpenEquipPannelAction : FSharpFunc<Unit, Unit> {
        public int step;
        public ChrPlus chrPlus;
        internal OpenEquipPannelAction(int step, ChrPlus chrPlus) {
            this.step = step;
            this.chrPlus = chrPlus;
        }
        /// <summary>
        /// toOtherPannel runs first so B from the equipment panel returns to this detail view.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            toOtherPannel(step);
            ChrEquipPannel.run(chrPlus);
            return null;
        }
    }

    /// <summary>
    /// Keeps the cell dictionary of each grid entry.
    /// </summary>
    internal sealed class SecondItemSelector : FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, IDictionary<string, TextImg>> {
        internal SecondItemSelector() {
        }
        public override IDictionary<string, TextImg> Invoke(Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
            return tupledArg.Item2;
        }
    }

    /// <summary>
    /// Gets the RawImage of a cell's "rawImg" element, where AtkGrid draws the attack photo.
    /// </summary>
    internal sealed class RawImageSelector : FSharpFunc<IDictionary<string, TextImg>, RawImage> {
        internal RawImageSelector() {
        }
        public override RawImage Invoke(IDictionary<string, TextImg> td) {
            return td["rawImg"].activeGo.GetComponent<RawImage>();
        }
    }

    /// <summary>
    /// Gets an attack entry's count, used for its level text.
    /// </summary>
    internal sealed class CountSelector : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, int> {
        internal CountSelector() {
        }
        public override int Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg) {
            return tupledArg.Item2;
        }
    }

    /// <summary>
    /// Gets the attack entry at an index through ArrayModule.Get.
    /// </summary>
    internal sealed class AtkEntryGetter : FSharpFunc<int, Tuple<Tuple<string, FSharpOption<string>>, int>> {
        public Tuple<Tuple<string, FSharpOption<string>>, int>[] array;
        internal AtkEntryGetter(Tuple<Tuple<string, FSharpOption<string>>, int>[] array) {
            this.array = array;
        }
        public override Tuple<Tuple<string, FSharpOption<string>>, int> Invoke(int index) {
            return ArrayModule.Get<Tuple<Tuple<string, FSharpOption<string>>, int>>(array, index);
        }
    }

    internal sealed class AtkEntryNameSelector : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>> {
        internal AtkEntryNameSelector() {
        }
        public override Tuple<string, FSharpOption<string>> Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg) {
            return tupledArg.Item1;
        }
    }

    /// <summary>
    /// Gives an Image the captured color.
    /// </summary>
    internal sealed class ImageColorSetter : FSharpFunc<Image, Unit> {
        public Color col;
        internal ImageColorSetter(Color col) {
            this.col = col;
        }
        public override Unit Invoke(Image x) {
            x.color = col;
            return null;
        }
    }

    internal sealed class AtkLevelUpdater : OptimizedClosures.FSharpFunc<int, IDictionary<string, TextImg>, Unit> {
        public Tuple<Tuple<string, FSharpOption<string>>, int>[] atks;
        internal AtkLevelUpdater(Tuple<Tuple<string, FSharpOption<string>>, int>[] atks) {
            this.atks = atks;
        }
        /// <summary>
        /// The row at MiddleIdx takes the light color and the others the other color; both the
        /// frame images and the star text use it. The star text is AtkLvStrs indexed by the entry's
        /// count.
        /// </summary>
        public override Unit Invoke(int i, IDictionary<string, TextImg> td) {
            Color col = UiManager.c(uiColStr.isLight(i == MiddleIdx.ValueStore));
            Image[] images = td["frame"].activeGo.GetComponentsInChildren<Image>();
            Utils.iter<Image>().Invoke(new ImageColorSetter(col)).Invoke(images);
            td["star"].text.text = UiTool.AtkLvStrs[atks[i].Item2];
            td["star"].text.color = col;
            return null;
        }
    }

    /// <summary>
    /// Passes text through UiTool.nonBreakSpace for the right-hand attack info.
    /// </summary>
    internal sealed class NonBreakingTextFormatter : FSharpFunc<string, string> {
        internal NonBreakingTextFormatter() {
        }
        public override string Invoke(string str) {
            return UiTool.nonBreakSpace(str);
        }
    }

    internal sealed class MatchesExtraMatPredicate : FSharpFunc<BodyGift, bool> {
        public ExtraMat mat;
        internal MatchesExtraMatPredicate(ExtraMat mat) {
            this.mat = mat;
        }
        public override bool Invoke(BodyGift x) {
            // True when the gift's material equals mat under F# generic equality.
            return BodyGiftMod.extraMat(x).Equals((object)mat, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    internal sealed class GiftMarkUpdater : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
        public ChrPlus chrPlus;
        internal GiftMarkUpdater(ChrPlus chrPlus) {
            this.chrPlus = chrPlus;
        }
        /// <summary>
        /// Puts the cross selection box on the row at MiddleIdx and sets the row's mark to Mark4 if
        /// the body has a gift of that material, else Mark2.
        /// </summary>
        public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
            TextImg box = tupledArg.Item1;
            IDictionary<string, TextImg> td = tupledArg.Item2;
            if (i == MiddleIdx.ValueStore) {
                BaseUiMod.setCrossSelBox(box.go);
            }
            ExtraMat mat = BodyGiftMod.ExtraMats[i];
            bool hasGift = Utils.exists<BodyGift>().Invoke(new MatchesExtraMatPredicate(mat)).Invoke(chrPlus.BodyGiftList);
            td["mark0"].text.text = hasGift ? UiTool.Mark4 : UiTool.Mark2;
            return null;
        }
    }

    internal sealed class MatchesCurMatPredicate : FSharpFunc<BodyGift, bool> {
        public ExtraMat curMat;
        internal MatchesCurMatPredicate(ExtraMat curMat) {
            this.curMat = curMat;
        }
        public override bool Invoke(BodyGift x) {
            // Same test as MatchesExtraMatPredicate, used to filter the gifts of the chosen
            // material.
            return BodyGiftMod.extraMat(x).Equals((object)curMat, LanguagePrimitives.GenericEqualityComparer);
        }
    }

    internal sealed class CycleXBtnAction : FSharpFunc<Unit, Unit> {
        public int step;
        public BodyGift[] giftsByCurMat;
        internal CycleXBtnAction(int step, BodyGift[] giftsByCurMat) {
            this.step = step;
            this.giftsByCurMat = giftsByCurMat;
        }
        public override Unit Invoke(Unit unitVar0) {
            // Passes the next index and the bounds 0 and Length-1 to Utils.loop, then redraws the
            // description.
            XBtnStat = Utils.loop<int>(0, giftsByCurMat.Length - 1, XBtnStat + 1);
            return FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(_UpdOnDetail, step, new Tuple<bool, bool>(false, false));
        }
    }

    internal sealed class ConsumeBloodAction : FSharpFunc<Unit, Unit> {
        public int step;
        public ChrPlus chrPlus;
        internal ConsumeBloodAction(int step, ChrPlus chrPlus) {
            this.step = step;
            this.chrPlus = chrPlus;
        }
        public override Unit Invoke(Unit unitVar0) {
            // Spends ChrBloodConsume blood and sets the body's blood value to 1; the button is
            // offered only while the body's BloodAmount is 0.
            SaveData.BaseRscDict[BaseRsc.Blood] = SaveData.BaseRscDict[BaseRsc.Blood] - DistanceLimits.ChrBloodConsume;
            chrPlus.bloodValue = 1;
            return FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(_UpdOnDetail, step, new Tuple<bool, bool>(false, false));
        }
    }

    internal sealed class SalvageChrAction : FSharpFunc<Unit, Unit> {
        internal SalvageChrAction() {
        }
        public override Unit Invoke(Unit unitVar0) {
            // After the salvage, ChrIdx is capped at min(Count, 7); e.g. Count 3 and an index of 5
            // give min(5, 3) = 3. Then it stops the photo tasks, redraws the coffins and runs the
            // top back action on BackMod.
            SaveDataFunc.salvageChr(ChrIdx.ValueStore);
            SoundEffects.playGo("salvageBody");
            int maxIdx = Math.Min(ChrPluss.Count, 7);
            ChrIdx.value = Math.Min(ChrIdx.ValueStore, maxIdx);
            AtkGrid.stopAllTasks();
            OssuaryScene.updCoffins();
            BackMod.InvokeTopBackAction();
            return null;
        }
    }

    internal sealed class NotEqualsIntPredicate : FSharpFunc<int, bool> {
        public int x;
        internal NotEqualsIntPredicate(int x) {
            this.x = x;
        }
        /// <summary>
        /// True for any value other than the captured one.
        /// </summary>
        public override bool Invoke(int y) {
            return x != y;
        }
    }

    /// <summary>
    /// Gets the key of an attack entry, used by ApplyAcidAction.
    /// </summary>
    internal sealed class AtkEntryFirstSelector : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>> {
        internal AtkEntryFirstSelector() {
        }
        public override Tuple<string, FSharpOption<string>> Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg) {
            return tupledArg.Item1;
        }
    }

    internal sealed class ApplyAcidAction : FSharpFunc<Unit, Unit> {
        public int step;
        public ChrPlus chrPlus;
        internal ApplyAcidAction(int step, ChrPlus chrPlus) {
            this.step = step;
            this.chrPlus = chrPlus;
        }
        /// <summary>
        /// Spends one acid, clears the body's battle flag and removes its save index from
        /// TowerCurSelChrIdxs, dropping every equal value.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            SaveData.BaseRscDict[BaseRsc.Acid] = SaveData.BaseRscDict[BaseRsc.Acid] - 1;
            chrPlus.isBtl = false;
            int removedIdx = SaveData.TowerCurSelChrIdxs[ChrIdx.ValueStore];
            SaveData.TowerCurSelChrIdxs = Utils.filter<int>().Invoke(new NotEqualsIntPredicate(removedIdx)).Invoke(SaveData.TowerCurSelChrIdxs);
            SoundEffects.playGo("acid");
            AtkGrid.stopAllTasks();
            // Rebuilds the four slots; the cursor then moves to the first slot after the chosen
            // bodies. Example: chosen [4, 9] with ChrIdx 0 leaves [9], and ChrIdx becomes 1.
            setTowerChrPluss();
            ChrIdx.value = SaveData.TowerCurSelChrIdxs.Length;
            ChrPlus selChr = ChrPluss[ChrIdx.ValueStore];
            Tuple<string, FSharpOption<string>>[] atkNames = Utils.op_BarGreaterGreater<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>>(selChr.AttackList, new AtkEntryFirstSelector());
            Tuple<string, FSharpOption<string>>[] texs = Utils.addFoot<Tuple<string, FSharpOption<string>>>(new Tuple<string, FSharpOption<string>>(selChr.InspireAttack, null), atkNames);
            // Loads that body's attack photos before the redraw, in the same order as the attack
            // entry.
            AtkGrid.rfshTexs(selChr.ChrName, texs);
            FSharpFunc<int, Tuple<bool, bool>>.InvokeFast<Unit>(_UpdOnDetail, step, new Tuple<bool, bool>(false, true));
            OssuaryScene.updCoffins();
            return null;
        }
    }

    /// <summary>
    /// Adapts the curried handler shape to updOnSelChr(step, gray, blue).
    /// </summary>
    internal sealed class SelChrUpdateInvoker : OptimizedClosures.FSharpFunc<int, Tuple<bool, bool>, Unit> {
        internal SelChrUpdateInvoker() {
        }
        public override Unit Invoke(int x, Tuple<bool, bool> y) {
            updOnSelChr(x, y.Item1, y.Item2);
            return null;
        }
    }

    /// <summary>
    /// Adapts the curried handler shape to updOnDetail(step, gray, blue).
    /// </summary>
    internal sealed class DetailUpdateInvoker : OptimizedClosures.FSharpFunc<int, Tuple<bool, bool>, Unit> {
        internal DetailUpdateInvoker() {
        }
        public override Unit Invoke(int x, Tuple<bool, bool> y) {
            updOnDetail(x, y.Item1, y.Item2);
            return null;
        }
    }

    /// <summary>
    /// Gets the key of an attack entry, used by MainUpdateAction.
    /// </summary>
    internal sealed class AtkEntryExtractor : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>> {
        internal AtkEntryExtractor() {
        }
        public override Tuple<string, FSharpOption<string>> Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg) {
            return tupledArg.Item1;
        }
    }

    internal sealed class MainUpdateAction : FSharpFunc<Unit, Unit> {
        public int step;
        internal MainUpdateAction(int step) {
            this.step = step;
        }
        /// <summary>
        /// Polls the cursors with the captured step. In the choosing view only ChrIdx is checked.
        /// In the detail view the checks run body, then menu row, then middle item, and only the
        /// first that reports true is handled.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            if (IsSelChr) {
                if (ChrIdx.FilterStore.Invoke(null)) {
                    updOnSelChr(step, false, true);
                }
            }
            else if (ChrIdx.FilterStore.Invoke(null)) {
                // A new body restarts at the first middle item and X state 0 with fresh attack
                // photos, and redraws with the blue lerp; the menu row is kept.
                MiddleIdx.value = 0;
                XBtnStat = 0;
                ChrPlus chrPlus = ChrPluss[ChrIdx.ValueStore];
                Tuple<string, FSharpOption<string>>[] atkNames = Utils.op_BarGreaterGreater<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>>(chrPlus.AttackList, new AtkEntryExtractor());
                Tuple<string, FSharpOption<string>>[] texs = Utils.addFoot<Tuple<string, FSharpOption<string>>>(new Tuple<string, FSharpOption<string>>(chrPlus.InspireAttack, null), atkNames);
                AtkGrid.rfshTexs(chrPlus.ChrName, texs);
                updOnDetail(step, false, true);
            }
            else if (MenuIdx.FilterStore.Invoke(null)) {
                // A new menu row resets the middle item and X state; a new middle item resets only
                // X state.
                XBtnStat = 0;
                MiddleIdx.value = 0;
                updOnDetail(step, false, false);
            }
            else if (MiddleIdx.FilterStore.Invoke(null)) {
                XBtnStat = 0;
                updOnDetail(step, false, false);
            }
            return null;
        }
    }

    internal sealed class RunChrPannelAction : FSharpFunc<int, Unit> {
        internal RunChrPannelAction() {
        }
        /// <summary>
        /// Reruns the panel with the current body, menu row and view; run puts the middle item and
        /// X state back to 0.
        /// </summary>
        public override Unit Invoke(int step) {
            UiManager.closeOpened();
            UiInputMod.stopAll();
            run(ChrIdx.ValueStore, MenuIdx.ValueStore, IsSelChr, step);
            return null;
        }
    }
}
}
