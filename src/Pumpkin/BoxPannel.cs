/*
 * Moves items between the bag (SaveData.BoxObjs) and a side box (SaveData.OutBoxObjs), and draws
 * the grids that show them. runCore picks a mode from the BoxStat. ItemBack and Backpack show a
 * single grid through updNoSwap. The other states size the side box, refill it when in the
 * ossuary, and install a SwapUpdateAction as UpdateHandler, which redraws through updSwapUp.
 * updSwapUp asks addInfo or removeInfo for a planned transfer of the focused entry and binds it to
 * button A as an AddBoxObjAction or RemoveBoxObjAction; these apply it with chgBox and call
 * UpdateHandler again. Focus (IsMain) and the two cursors live in Bootstrap.UiRegistry and must
 * point into non-empty lists before any redraw.
 */
#pragma warning disable 109, 414

namespace Pumpkin {
  using System;
  
  
  using System.Collections.Generic;
  
  
  using UnityEngine;
  
  
  using Microsoft.FSharp.Core;
  
  
  using Microsoft.FSharp.Collections;
  
  
  using System.Globalization;
  
  
  using UnityEngine.EventSystems;
  
  
  using UnityEngine.UI;
  
  
  
  
  
  
  using Microsoft.FSharp.Reflection;
  
  
  using Microsoft.FSharp.Control;
  
  
  using Microsoft.FSharp.Linq;
  
  
  using System.Linq;

[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class BoxPannel {
  // Slots of the bag grid and of the box beside it, out in the rooms and when getting ready in
  // the ossuary. Not implied by the code; a room box holds at most six things.
  public const int BagMax = 16;
  /// <summary>
  /// Side grid capacity for every state except InOssuary, which uses ReadyOutBoxMax, and the
  /// OutOssuary "Locker" case, which runCore sets to four.
  /// </summary>
  public const int OutBoxMax = 8;
  public const int ReadyOutBoxMax = 8;

  /// <summary>
  /// Cursor over the bag grid; its value indexes SaveData.BoxObjs, so it must stay below that
  /// list's count whenever the bag has focus.
  /// </summary>
  public static CrossIdx MainIdx {
get {
return Bootstrap.UiRegistry.BoxEmptyIdxA;
}
}

  public static CrossIdx SideIdx {
get {
return Bootstrap.UiRegistry.SideIdx;
}
}

  /// <summary>
  /// True when the bag grid has focus, false when the side box has it. chgBox flips it when the
  /// source list empties, and InputUpdateAction flips it when x is pressed.
  /// </summary>
  public static bool IsMain {
get {
return Bootstrap.UiRegistry.IsBoxReady;
}
set {
Bootstrap.UiRegistry.IsBoxReady = value;
}
}

  public static BaseRsc[] BaseCanOutRsc {
get {
return Bootstrap.UiRegistry.BaseCanOutRsc;
}
}

  /// <summary>
  /// The bag is shown in the "mainItems" grid, which the equipment screens share.
  /// </summary>
  public static int BoxColumCnt {
get {
return EquipUiMod.Column;
}
}

  /// <summary>
  /// The "sideItems" grid holds rows of four, as the four equipment slots of a body.
  /// </summary>
  public static int OutBoxColumCnt {
get {
return 4;
}
}

  /// <summary>
  /// Bag slots open now: the blood altar's bag level opens them, and its top level opens the
  /// whole bag.
  /// </summary>
  public static int canUseBag() {
// Item2 of the bag entry is an array of per-level additions, and its last element is subtracted
// from BagMax before the current value is added back. For example, with a last element of 8 and a
// current value of 4, the result is 16 - 8 + 4 = 12 usable slots.
var bagAdds = DistanceLimits.BloodObjDict[BloodObj.Bag].Item2;
return BagMax - bagAdds[bagAdds.Length - 1] + SaveData.bloodInfo(BloodObj.Bag).Item2;
}

  public static void run(BoxStat stat) {
runCore(stat, true);
}

  /// <summary>
  /// Extends the base list with RottenMeat once Difficulty reaches RottenMeatDiff, then with
  /// RoughCrystal at RoughCrystalDiff, meat first. BaseRscBoxSync walks this list in order, so this
  /// order also sets the order of entries in the refilled side box.
  /// </summary>
  public static BaseRsc[] canOutOssRsc() {
var baseRscs = BaseCanOutRsc;
var withMeat = SaveData.Difficulty >= DistanceLimits.RottenMeatDiff ? Utils.addFoot<BaseRsc>(BaseRsc.RottenMeat, baseRscs) : baseRscs;
var withCrystal = SaveData.Difficulty >= DistanceLimits.RoughCrystalDiff ? Utils.addFoot<BaseRsc>(BaseRsc.RoughCrystal, withMeat) : withMeat;
return withCrystal;
}

  /// <summary>
  /// Only addInfo calls this, and only in ready mode: ammo moves five at a time and everything else
  /// moves one at a time.
  /// </summary>
  public static int boxObjAddCnt(BoxObj boxObj) {
if (boxObj.Tag == BoxObj.Tags.BaseRscBox && ((BoxObj.BaseRscBox)boxObj).item == BaseRsc.Ammo) {
return 5;
}
return 1;
}

  /// <summary>
  /// Plans moving the focused side-box entry into the bag and returns (object, count left on the
  /// side, new bag count, bag index or None). It looks for a bag stack of the same object that is
  /// not yet full. It returns None only when no such stack exists and the bag has no free slot.
  /// Example with boxMaxCnt 5 and 7 on the side: a new stack gets 5 and leaves 2; an existing stack
  /// of 3 becomes 5 and leaves 7 - (5 - 3) = 5.
  /// </summary>
  public static FSharpOption<Tuple<BoxObj, int, int, FSharpOption<int>>> addInfo(bool isInReady) { var upItem = SaveData.OutBoxObjs[SideIdx.value];
var upCnt = upItem.Item2;
var boxObj = upItem.Item1;
var matchValue = SeqModule.TryFindIndex<Tuple<BoxObj, int>>(new FindSameBoxPredicate(boxObj), SaveData.BoxObjs);
if (matchValue == null) {
if (SaveData.BoxObjs.Count < canUseBag()) {
// Outside the ossuary, the whole side count is offered; boxMaxCnt then caps it.
var add = isInReady ? Math.Min(boxObjAddCnt(boxObj), upCnt) : upCnt;
var downCnt = Math.Min(boxObj.boxMaxCnt, add);
return FSharpOption<Tuple<BoxObj, int, int, FSharpOption<int>>>.Some(Tuple.Create<BoxObj, int, int, FSharpOption<int>>(boxObj, upCnt - downCnt, downCnt, (FSharpOption<int>)null));
}
else {
return null;
}
}
else {
var idx = matchValue.Value;
var boxItemCnt = SaveData.BoxObjs[idx].Item2;
var add = isInReady ? Math.Min(boxObjAddCnt(boxObj), upCnt) : upCnt;
var downCnt = Math.Min(boxObj.boxMaxCnt, add + boxItemCnt);
return FSharpOption<Tuple<BoxObj, int, int, FSharpOption<int>>>.Some(Tuple.Create<BoxObj, int, int, FSharpOption<int>>(boxObj, upCnt - (downCnt - boxItemCnt), downCnt, FSharpOption<int>.Some(idx)));
}
}

  /// <summary>
  /// Plans moving the focused bag entry to the side box and returns (object, new side count, count
  /// kept in the bag, side index or None). Side stacks have no cap, so any equal entry matches.
  /// Outside ready mode nothing is kept. In ready mode at most boxAddCnt moves: with 7 in the bag
  /// and boxAddCnt 5, 2 are kept and 5 move, so an existing side stack of 3 becomes 8.
  /// </summary>
  public static FSharpOption<Tuple<BoxObj, int, int, FSharpOption<int>>> removeInfo(bool isInReady, int outBoxMax) { var downItem = SaveData.BoxObjs[MainIdx.value];
var downCnt = downItem.Item2;
var boxObj = downItem.Item1;
var matchValue = SeqModule.TryFindIndex<Tuple<BoxObj, int>>(new ComposedBoxPredicate(new BoxObjSelector(), new BoxObjEqualsPredicate(boxObj)), SaveData.OutBoxObjs);
if (matchValue == null) {
if (SaveData.OutBoxObjs.Count < outBoxMax) {
var keepCnt = isInReady ? Math.Max(downCnt - boxObj.boxAddCnt, 0) : 0;
return FSharpOption<Tuple<BoxObj, int, int, FSharpOption<int>>>.Some(Tuple.Create<BoxObj, int, int, FSharpOption<int>>(boxObj, downCnt - keepCnt, keepCnt, (FSharpOption<int>)null));
}
else {
return null;
}
}
else {
var idx = matchValue.Value;
var upItemCnt = SaveData.OutBoxObjs[idx].Item2;
var keepCnt = isInReady ? Math.Max(downCnt - boxObj.boxAddCnt, 0) : 0;
return FSharpOption<Tuple<BoxObj, int, int, FSharpOption<int>>>.Some(Tuple.Create<BoxObj, int, int, FSharpOption<int>>(boxObj, upItemCnt + (downCnt - keepCnt), keepCnt, FSharpOption<int>.Some(idx)));
}
}

  /// <summary>
  /// Applies a tuple from addInfo or removeInfo. It first overwrites the source slot with its new
  /// count and removes the slot if that count is zero, then appends to the destination or
  /// overwrites the planned index. mainItems is the source list. If the source empties, focus
  /// flips; if it only shrank, the focused cursor is clamped. Example: 3 entries with the cursor at
  /// 2 lose one, so the cursor becomes min(2, 1) = 1.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {1, 4})]
  public static void chgBox(bool isAdd, BoxObj boxObj, int upCnt, int downCnt, FSharpOption<int> idxInfo) { var mainItems = !isAdd ? (SaveData.BoxObjs) : (SaveData.OutBoxObjs);
var itemsCnt = mainItems.Count;
var mainIdx = isAdd ? (SideIdx.value) : (MainIdx.value);
if (isAdd) {
// The planned destination index refers to the other list, so removing this source slot cannot
// shift it.
SaveData.OutBoxObjs[SideIdx.value] = Tuple.Create<BoxObj, int>(boxObj, upCnt);
if (upCnt == 0) {
SaveData.OutBoxObjs.RemoveAt(SideIdx.value);
}
var matchValue = idxInfo;
if (matchValue == null) {
SaveData.BoxObjs.Add(Tuple.Create<BoxObj, int>(boxObj, downCnt));
}
else {
var idx = matchValue.Value;
SaveData.BoxObjs[idx] = Tuple.Create<BoxObj, int>(boxObj, downCnt);
}
}
else {
SaveData.BoxObjs[MainIdx.value] = Tuple.Create<BoxObj, int>(boxObj, downCnt);
if (downCnt == 0) {
SaveData.BoxObjs.RemoveAt(MainIdx.value);
}
var removeMatch = idxInfo;
if (removeMatch == null) {
SaveData.OutBoxObjs.Add(Tuple.Create<BoxObj, int>(boxObj, upCnt));
}
else {
var outIdx = removeMatch.Value;
SaveData.OutBoxObjs[outIdx] = Tuple.Create<BoxObj, int>(boxObj, upCnt);
}
}
// IsMain still names the source grid at this point, which is why the clamp below can use it to
// pick the cursor to move.
if (mainItems.Count == 0) {
IsMain = !IsMain;
}
else if (mainItems.Count != itemsCnt) {
var safeIdx = Math.Min(mainIdx, mainItems.Count - 1);
if (IsMain) {
MainIdx.setIdx(safeIdx, BoxPannel.BoxColumCnt);
}
else {
SideIdx.setIdx(safeIdx, BoxPannel.OutBoxColumCnt);
}
}
SoundEffects.playGo((isAdd ? ("add") : ("remove")));
}

  /// <summary>
  /// Fills the detail area for one object. Equipment goes to EquipUiMod. Other kinds open the
  /// "ossRsc" panel with a description and an owned count: resources read it from BaseRscDict, and
  /// bones and skulls look up their name in SaveData.Bones, showing 0 when the name is absent.
  /// </summary>
  public static void updDownInfoOut(BoxObj boxObj) {
if (boxObj.Tag == BoxObj.Tags.Equip) {
var item = ((BoxObj.Equip)boxObj).item;
EquipUiMod.showInMiddleText(item);
}
else {
var dict = UiManager.OpenPannelObj("ossRsc").TextByName;
dict["ossuary"].text.text = Lang.text("藏骨堂");
var go = dict["center"].activeGo;
switch (boxObj.Tag) {
case BoxObj.Tags.BaseRscBox: {
var rsc = ((BoxObj.BaseRscBox)boxObj).item;
BaseUiMod.setMiddleText(true, UiTool.describeStr(Utils.enumStr<BaseRsc>(rsc)));
var setText = CSharpFunc.setCenterText;
var cnt = SaveData.BaseRscDict[rsc];
// The count is formatted with the invariant culture, so the digits are the same in every locale.
setText.Invoke(new Tuple<GameObject, string>(go, cnt.ToString(CultureInfo.InvariantCulture)));
UiManager.setRscSprite(rsc, dict["sprite"].img);
break;
}
case BoxObj.Tags.Bone: {
var boneName = ((BoxObj.Bone)boxObj).item;
var newLine = Utils.NewLine;
var infos = UiTool.chrInfo(boneName);
var title = Lang.text("骨骼");
BaseUiMod.setMiddleText(false, UiTool.joinBy(newLine, Utils.addHead<string>(UiManager.hexC("blue").Invoke(title), infos)));
var boneGo = dict["bone"].activeGo;
var setText = CSharpFunc.setCenterText;
var matchValue = SeqModule.TryFind<Tuple<string, int>>(new BoneMatchPredicate(new BoneNameSelector(), new BoneNameEquals(boneName)), SaveData.Bones);
var cnt = matchValue == null ? 0 : matchValue.Value.Item2;
setText.Invoke(new Tuple<GameObject, string>(go, cnt.ToString(CultureInfo.InvariantCulture)));
break;
}
case BoxObj.Tags.Skull: {
var skullName = ((BoxObj.Skull)boxObj).item;
var newLine = Utils.NewLine;
var infos = UiTool.chrInfo(skullName);
var title = Lang.text("Skull");
BaseUiMod.setMiddleText(false, UiTool.joinBy(newLine, Utils.addHead<string>(UiManager.hexC("blue").Invoke(title), infos)));
var skullGo = dict["skull"].activeGo;
var setText = CSharpFunc.setCenterText;
var matchValue = SeqModule.TryFind<Tuple<string, int>>(new SkullMatchPredicate(new SkullNameSelector(), new SkullNameEquals(skullName)), SaveData.Bones);
var cnt = matchValue == null ? 0 : matchValue.Value.Item2;
setText.Invoke(new Tuple<GameObject, string>(go, cnt.ToString(CultureInfo.InvariantCulture)));
break;
}
}
}
}

  /// <summary>
  /// Draws a single-grid view with no transfer. For items brought back, game mode 0 fills the
  /// 16-slot "mainItems" grid from the bag. Other modes size "mainItemsTower" to the side box and
  /// list it. For the backpack, an empty bag shows only empty and locked slots; otherwise the
  /// cursor is marked and the focused item's details are shown.
  /// </summary>
  public static void updNoSwap(bool isItemBack) {
UiManager.closeOpened();
if (isItemBack) {
UiManager.setOfst(("UP0"), 2);
if (SaveData.GameMode == 0) {
RedBg.mid();
var border = UiManager.OpenPannelObj(("border"));
BaseUiMod.setTopBtn3(Lang.text(("带回的物品")));
var activeArr = UiManager.OpenGridObj(("mainItems")).activeArr;
Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new MainSlotRenderer()).Invoke(activeArr);
}
else {
RedBg.midSmall();
BottomBtn.openBtnA(Lang.text(("确定")));
var g = UiManager.OpenGridObj(("mainItemsTower"));
g.setCnt(SaveData.OutBoxObjs.Count);
var towerArr = g.activeArr;
Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new TowerOutSlotRenderer()).Invoke(towerArr);
TowerFunc.addRsc();
}
}
else {
if (SaveData.BoxObjs.Count == 0) {
UiManager.setOfst(("UP0"), 2);
var border = UiManager.OpenPannelObj(("border"));
RedBg.mid();
var activeArr = UiManager.OpenGridObj(("mainItems")).activeArr;
Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new MainLockSlotRenderer()).Invoke(activeArr);
BottomBtn.openLine();
}
else {
UiManager.setOfst(("UP0"), 0);
var baseLine = UiManager.OpenPannelObj(("baseLine"));
var border = UiManager.OpenPannelObj(("border"));
var frame = UiManager.OpenPannelObj(("frame"));
RedBg.up();
var activeArr = UiManager.OpenGridObj(("mainItems")).activeArr;
Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new MainSlotRefresher()).Invoke(activeArr);
// Requires MainIdx to be inside BoxObjs; the Backpack branch of runCore sets its filter to the bag
// count just before calling this.
updDownInfoOut(SaveData.BoxObjs[MainIdx.value].Item1);
var position = SaveData.Maps[SaveData.MapIdx];
BaseUiMod.setBigSceneSprite.Invoke(new Tuple<bool, bool, string>(false, true, position.mapName));
BottomBtn.openLine();
}
}
}

  /// <summary>
  /// Redraw callback for the swap view. SwapUpdateAction passes only Item1 on, as the lerp flag for
  /// updSwapUpBase; its Item2 is not read there.
  /// </summary>
  internal static FSharpFunc<Tuple<bool, bool>, Unit> UpdateHandler {
get {
return Bootstrap.UiRegistry.BoxToggleHandler;
}
set {
Bootstrap.UiRegistry.BoxToggleHandler = value;
}
}

  /// <summary>
  /// Draws both grids of the swap view. The flag panel's frame and image are picked by capacity,
  /// e.g. "frame8" and "img8", with "Red" added to the image name while the side box has focus.
  /// </summary>
  public static void updSwapUpBase(bool isLerpGray, int outBoxMax) {
UiManager.setOfst(("UP0"), 1);
var baseLine = UiManager.OpenPannelObj(("baseLine"));
var frame = UiManager.OpenPannelObj(("frame"));
var border = UiManager.OpenPannelObj(("bigBorder"));
var flagGray = UiManager.OpenPannelObj(("sideItemFlagGray"));
var dict = flagGray.TextByName;
var frameGo = dict["frame" + outBoxMax.ToString(CultureInfo.InvariantCulture)].activeGo;
var item = "img" + outBoxMax.ToString(CultureInfo.InvariantCulture);
var imgGo = dict[item + (IsMain ? ("") : ("Red"))].activeGo;
CSharpFunc.rectLerp.Invoke(new Tuple<GameObject, bool>(flagGray.TextImage.activeGo, isLerpGray));
var activeArr = UiManager.OpenGridObj(("mainItems")).activeArr;
Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new BagSlotRenderer()).Invoke(activeArr);
var sideArr = UiManager.OpenGridObj(("sideItems")).activeArr;
Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new SideSlotRenderer()).Invoke(sideArr);
}

  /// <summary>
  /// Redraws both grids and then acts on the focused one only: it marks the cell, refilters that
  /// cursor against its list's count, and binds button A to the planned transfer or shows the
  /// not-enough-space alert when the plan is None. The focused list must be non-empty. runCore and
  /// chgBox keep focus off an empty list.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] {2, 1})]
  public static void updSwapUp(bool isReady, int outBoxMax, bool x) {
updSwapUpBase(x, outBoxMax);
var selBox = IsMain ? (UiManager.OpenGridObj(("mainItems")).activeArr[MainIdx.value].Item1.go) : (UiManager.OpenGridObj(("sideItems")).activeArr[SideIdx.value].Item1.go);
BaseUiMod.setSelBox(selBox);
if (IsMain) {
RedBg.up();
// The arrow toward the side box is reached only when the side box has entries to switch to.
var arrow = SaveData.OutBoxObjs.Count > 0 ? (UiManager.OpenPannelObj(("")).TextByName["toLeftArrow"].activeGo) : null;
MainIdx.SetFilter(SaveData.BoxObjs.Count, BoxPannel.BoxColumCnt);
var matchValue = removeInfo(isReady, outBoxMax);
if (matchValue == null) {
BottomBtn.openAlert.Invoke(Lang.text(("空间不足")));
}
else {
BottomBtn.openBtnA(Lang.text(("移出背包")));
// Each redraw binds a fresh plan, so the tuple matches the lists as they are when the button is
// pressed.
UiInputMod.setOnBtnAMute(new RemoveBoxObjAction(matchValue.Value));
}
}
else {
var arrow = SaveData.BoxObjs.Count > 0 ? (UiManager.OpenPannelObj(("")).TextByName["toRightArrow"].activeGo) : null;
SideIdx.SetFilter(SaveData.OutBoxObjs.Count, BoxPannel.OutBoxColumCnt);
var addMatch = addInfo(isReady);
if (addMatch == null) {
BottomBtn.openAlert.Invoke(Lang.text(("空间不足")));
}
else {
BottomBtn.openBtnA(Lang.text(("放入背包")));
UiInputMod.setOnBtnAMute(new AddBoxObjAction(addMatch.Value));
}
}
}

  /// <summary>
  /// Shows the current map, SaveData.Maps[MapIdx]. Its level is stored zero-based and shown
  /// one-based: level 0 prints "LV.1". The colour follows the level, and the decay bonus comes from
  /// DistanceLimits.decompAdd.
  /// </summary>
  public static void showMapInfo() {
var info = SaveData.Maps[SaveData.MapIdx];
BaseUiMod.setBigSceneSprite.Invoke(new Tuple<bool, bool, string>(false, true, info.mapName));
var dict = UiManager.OpenPannelObj(("sceneInfo")).TextByName;
var color = UiManager.c(uiColStr.ColorForLevel(info.level));
dict["lv"].text.color = color;
dict["arrow"].text.color = color;
dict["lv"].text.text = ("LV." + (info.level + 1).ToString(CultureInfo.InvariantCulture));
dict["info"].text.text = Lang.text(info.mapName) + (Utils.NewLine) + (Lang.text(("腐败度"))) + ("+") + (DistanceLimits.decompAdd(info.level, info.mapName).ToString(CultureInfo.InvariantCulture)) + ("%");
dict["btnText"].text.text = Lang.text(("开始探索"));}

  /// <summary>
  /// Entry point. It resets the bag cursor and sizes the bag grid to BagMax first. ItemBack and
  /// Backpack return early with no sound and no side box. Every other state may play a sound,
  /// refills the side box when InOssuary, chooses the side capacity, and either draws the empty
  /// view or installs a SwapUpdateAction and calls it once with (true, true) for the first draw.
  /// </summary>
  public static void runCore(BoxStat stat, bool isSfx) {
MainIdx.Reset();
UiManager.OpenGridObj(("mainItems")).setCnt(BagMax);
RedBg.lerp();
switch (stat.Tag) {
case BoxStat.Tags.ItemBack:
updNoSwap(true);
return;
case BoxStat.Tags.Backpack:
IsMain = true;
MainIdx.SetFilter(SaveData.BoxObjs.Count, BoxPannel.BoxColumCnt);
updNoSwap(false);
UiInputMod.setMainUpd(new MainUpdateAction());
return;
}
if (isSfx) {
// Only the "meat" OutOssuary state starts the BodyRemains tutorial and uses the meat sound.
if (stat.Equals(BoxStat.NewOutOssuary("meat"))) {
TutPannel.setTut(OtherTutTyp.BodyRemains);
SoundEffects.playMeat();
}
else {
SoundEffects.playGo(("box"));
}
}
// In the ossuary the side box is rebuilt from scratch, so nothing left in it from an earlier visit
// carries over.
if (stat.Equals(BoxStat.InOssuary)) {
SaveData.OutBoxObjs.Clear();
var rscs = BoxPannel.canOutOssRsc();
Utils.iter<BaseRsc>().Invoke(new BaseRscBoxSync()).Invoke(rscs);
}
int outBoxMax;
switch (stat.Tag) {
case BoxStat.Tags.InOssuary:
outBoxMax = ReadyOutBoxMax;
break;
case BoxStat.Tags.OutOssuary:
// "Locker" gets four slots, one row of OutBoxColumCnt.
outBoxMax = string.Equals(((BoxStat.OutOssuary)stat).item, ("Locker")) ? 4 : OutBoxMax;
break;
default:
outBoxMax = OutBoxMax;
break;
}
UiManager.OpenGridObj(("sideItems")).setCnt(outBoxMax);
// With both lists empty no handler is installed. InputUpdateAction checks the counts before
// calling UpdateHandler, so it is not invoked in this case.
if (SaveData.OutBoxObjs.Count == 0 && SaveData.BoxObjs.Count == 0) {
updSwapUpBase(false, outBoxMax);
if (stat.Equals(BoxStat.InOssuary)) {
showMapInfo();
}
}
else {
// Focus starts on the side box when it has entries, otherwise on the bag, which is non-empty in
// this branch.
if (SaveData.OutBoxObjs.Count > 0) {
IsMain = false;
}
else {
IsMain = true;
}
// Both cursors start at 0 so the first draw indexes inside the focused list.
MainIdx.Reset();
SideIdx.Reset();
UpdateHandler = new SwapUpdateAction(stat, outBoxMax);
UpdateHandler.Invoke(new Tuple<bool, bool>(true, true));
}
UiInputMod.setMainUpd(new InputUpdateAction(stat));
}

  /// <summary>
  /// Matches a bag stack of the same object only while it has room, that is, while its count is
  /// below boxMaxCnt. With boxMaxCnt 5 and stacks (A,5),(A,2), it picks index 1; if every stack is
  /// full, addInfo opens a new slot.
  /// </summary>
  internal sealed class FindSameBoxPredicate : FSharpFunc<Tuple<BoxObj, int>, bool> {
public BoxObj Owner;
internal FindSameBoxPredicate(BoxObj owner) {
this.Owner = owner;
}
public override bool Invoke(Tuple<BoxObj, int> tupledArg) {
var other = tupledArg.Item1;
var cnt = tupledArg.Item2;
if (Owner.IsEqualTo(other)) {
return cnt < Owner.boxMaxCnt;
}
else {
return false;
}
}
}

  /// <summary>
  /// Paired with BoxObjEqualsPredicate inside ComposedBoxPredicate, so removeInfo matches any equal
  /// side entry regardless of its count.
  /// </summary>
  internal sealed class BoxObjSelector : FSharpFunc<Tuple<BoxObj, int>, BoxObj> {
internal BoxObjSelector() {
}
public override BoxObj Invoke(Tuple<BoxObj, int> tupledArg) {
return tupledArg.Item1;
}
}

  internal sealed class BoxObjEqualsPredicate : FSharpFunc<BoxObj, bool> {
public BoxObj objectArg;
internal BoxObjEqualsPredicate(BoxObj objectArg) {
this.objectArg = objectArg;
}
public override bool Invoke(BoxObj other) {
return objectArg.IsEqualTo(other);
}
}

  /// <summary>
  /// Applies func1 to pick the object out of the entry, then func2 to test it.
  /// </summary>
  internal sealed class ComposedBoxPredicate : FSharpFunc<Tuple<BoxObj, int>, bool> {
public FSharpFunc<Tuple<BoxObj, int>, BoxObj> func1;
public FSharpFunc<BoxObj, bool> func2;
internal ComposedBoxPredicate(FSharpFunc<Tuple<BoxObj, int>, BoxObj> func1, FSharpFunc<BoxObj, bool> func2) {
this.func1 = func1;
this.func2 = func2;
}
public override bool Invoke(Tuple<BoxObj, int> x) {
return func2.Invoke(func1.Invoke(x));
}
}

  internal sealed class BoneNameSelector : FSharpFunc<Tuple<string, int>, string> {
internal BoneNameSelector() {
}
public override string Invoke(Tuple<string, int> tupledArg) {
return tupledArg.Item1;
}
}

  /// <summary>
  /// string.Equals on two strings compares ordinally and is case-sensitive, so the names must match
  /// exactly.
  /// </summary>
  internal sealed class BoneNameEquals : FSharpFunc<string, bool> {
public string Target;
internal BoneNameEquals(string target) {
this.Target = target;
}
public override bool Invoke(string y) {
return string.Equals(Target, y);
}
}

  /// <summary>
  /// Selects the name with func1 and compares it with func2. This is the form SeqModule.TryFind
  /// needs when updDownInfoOut looks up SaveData.Bones.
  /// </summary>
  internal sealed class BoneMatchPredicate : FSharpFunc<Tuple<string, int>, bool> {
public FSharpFunc<Tuple<string, int>, string> func1;
public FSharpFunc<string, bool> func2;
internal BoneMatchPredicate(FSharpFunc<Tuple<string, int>, string> func1, FSharpFunc<string, bool> func2) {
this.func1 = func1;
this.func2 = func2;
}
public override bool Invoke(Tuple<string, int> x) {
return func2.Invoke(func1.Invoke(x));
}
}

  internal sealed class SkullNameSelector : FSharpFunc<Tuple<string, int>, string> {
internal SkullNameSelector() {
}
public override string Invoke(Tuple<string, int> tupledArg) {
return tupledArg.Item1;
}
}

  /// <summary>
  /// Same exact ordinal comparison as BoneNameEquals.
  /// </summary>
  internal sealed class SkullNameEquals : FSharpFunc<string, bool> {
public string Target;
internal SkullNameEquals(string target) {
this.Target = target;
}
public override bool Invoke(string y) {
return string.Equals(Target, y);
}
}

  internal sealed class SkullMatchPredicate : FSharpFunc<Tuple<string, int>, bool> {
public FSharpFunc<Tuple<string, int>, string> func1;
public FSharpFunc<string, bool> func2;
internal SkullMatchPredicate(FSharpFunc<Tuple<string, int>, string> func1, FSharpFunc<string, bool> func2) {
this.func1 = func1;
this.func2 = func2;
}
public override bool Invoke(Tuple<string, int> x) {
return func2.Invoke(func1.Invoke(x));
}
}

  /// <summary>
  /// Slot i shows the bag entry if one exists, an empty cell if i is below canUseBag, and a lock
  /// otherwise. With 3 entries and 12 usable slots: 0-2 show items, 3-11 are empty, and 12-15 are
  /// locked.
  /// </summary>
  internal sealed class MainSlotRenderer : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
internal MainSlotRenderer() {
}
public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
var pannel = tupledArg.Item2;
if (i < SaveData.BoxObjs.Count) {
var x = SaveData.BoxObjs[i];
BaseUiMod.boxObj(pannel, x.Item1, x.Item2);
return null;
}
else if (i < BoxPannel.canUseBag()) {
var emptyGo = pannel["empty"].activeGo;
return null;
}
else {
var lockGo = pannel["lock"].activeGo;
return null;
}
}
}

  /// <summary>
  /// Indexes OutBoxObjs without a bound check; updNoSwap sets the grid count to the list's count
  /// just before this runs.
  /// </summary>
  internal sealed class TowerOutSlotRenderer : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
internal TowerOutSlotRenderer() {
}
public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
var pannel = tupledArg.Item2;
var x = SaveData.OutBoxObjs[i];
BaseUiMod.boxObj(pannel, x.Item1, x.Item2);
return null;
}
}

  /// <summary>
  /// Used when the bag is empty: only usable slots and locks remain to show.
  /// </summary>
  internal sealed class MainLockSlotRenderer : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
internal MainLockSlotRenderer() {
}
public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
var pannel = tupledArg.Item2;
if (i < BoxPannel.canUseBag()) {
var emptyGo = pannel["empty"].activeGo;
return null;
}
else {
var lockGo = pannel["lock"].activeGo;
return null;
}
}
}

  /// <summary>
  /// Same slot rule as MainSlotRenderer, plus the selection box on the cell under MainIdx.
  /// </summary>
  internal sealed class MainSlotRefresher : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
internal MainSlotRefresher() {
}
public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
var img = tupledArg.Item1;
var pannel = tupledArg.Item2;
if (i == BoxPannel.MainIdx.value) {
BaseUiMod.setSelBox(img.go);
}
if (i < SaveData.BoxObjs.Count) {
var x = SaveData.BoxObjs[i];
BaseUiMod.boxObj(pannel, x.Item1, x.Item2);
return null;
}
else if (i < BoxPannel.canUseBag()) {
var emptyGo = pannel["empty"].activeGo;
return null;
}
else {
var lockGo = pannel["lock"].activeGo;
return null;
}
}
}

  /// <summary>
  /// A handler that ignores its argument and does nothing.
  /// </summary>
  internal sealed class NoOpUpdate : FSharpFunc<Tuple<bool, bool>, Unit> {
internal NoOpUpdate() {
}
public override Unit Invoke(Tuple<bool, bool> x) {
return null;
}
}

  internal sealed class BagSlotRenderer : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
internal BagSlotRenderer() {
}
public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
var pannel = tupledArg.Item2;
if (i < SaveData.BoxObjs.Count) {
var x = SaveData.BoxObjs[i];
BaseUiMod.boxObj(pannel, x.Item1, x.Item2);
return null;
}
else if (i < BoxPannel.canUseBag()) {
var emptyGo = pannel["empty"].activeGo;
return null;
}
else {
var lockGo = pannel["lock"].activeGo;
return null;
}
}
}

  /// <summary>
  /// The side box has no locked slots; every cell past the list is empty, up to the grid count set
  /// by runCore.
  /// </summary>
  internal sealed class SideSlotRenderer : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
internal SideSlotRenderer() {
}
public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
var pannel = tupledArg.Item2;
if (i < SaveData.OutBoxObjs.Count) {
var x = SaveData.OutBoxObjs[i];
BaseUiMod.boxObj(pannel, x.Item1, x.Item2);
return null;
}
else {
var emptyGo = pannel["empty"].activeGo;
return null;
}
}
}

  /// <summary>
  /// Button A action for moving from the bag. After chgBox it forces focus to the side box if the
  /// bag emptied, then redraws. The Item2 it sends tells the handler whether the bag emptied.
  /// </summary>
  internal sealed class RemoveBoxObjAction : FSharpFunc<Unit, Unit> {
public Tuple<BoxObj, int, int, FSharpOption<int>> Args;
internal RemoveBoxObjAction(Tuple<BoxObj, int, int, FSharpOption<int>> args) {
this.Args = args;
}
public override Unit Invoke(Unit unitVar0) {
BoxPannel.chgBox(false, Args.Item1, Args.Item2, Args.Item3, Args.Item4);
if (SaveData.BoxObjs.Count == 0) {
BoxPannel.IsMain = false;
}
return BoxPannel.UpdateHandler.Invoke(new Tuple<bool, bool>(false, SaveData.BoxObjs.Count == 0));
}
}

  /// <summary>
  /// Mirror of RemoveBoxObjAction: after an add that empties the side box, focus is forced onto the
  /// bag before the redraw.
  /// </summary>
  internal sealed class AddBoxObjAction : FSharpFunc<Unit, Unit> {
public Tuple<BoxObj, int, int, FSharpOption<int>> Args;
internal AddBoxObjAction(Tuple<BoxObj, int, int, FSharpOption<int>> args) {
this.Args = args;
}
public override Unit Invoke(Unit unitVar0) {
BoxPannel.chgBox(true, Args.Item1, Args.Item2, Args.Item3, Args.Item4);
if (SaveData.OutBoxObjs.Count == 0) {
BoxPannel.IsMain = true;
}
return BoxPannel.UpdateHandler.Invoke(new Tuple<bool, bool>(false, SaveData.OutBoxObjs.Count == 0));
}
}

  /// <summary>
  /// Update for the Backpack view: it redraws only when MainIdx.FilterStore returns true.
  /// </summary>
  internal sealed class MainUpdateAction : FSharpFunc<Unit, Unit> {
internal MainUpdateAction() {
}
public override Unit Invoke(Unit unitVar0) {
if (BoxPannel.MainIdx.FilterStore.Invoke((Unit)null)) {
BoxPannel.updNoSwap(false);
return null;
}
else {
return null;
}
}
}

  /// <summary>
  /// Reconciles one resource between the owned total and the amount already in the bag. Owned 10
  /// with 4 in the bag adds 6 to the side box. Owned 3 with 5 in the bag cuts the bag to 3. Equal
  /// counts do nothing.
  /// </summary>
  internal sealed class BaseRscBoxSync : FSharpFunc<BaseRsc, Unit> {
internal BaseRscBoxSync() {
}
public override Unit Invoke(BaseRsc x) {
var ownedCnt = SaveData.BaseRscDict[x];
var boxedCnt = SaveData.boxBaseRscCnt(x);
if (ownedCnt > boxedCnt) {
SaveData.OutBoxObjs.Add(Tuple.Create<BoxObj, int>(BoxObj.NewBaseRscBox(x), ownedCnt - boxedCnt));
return null;
}
else if (boxedCnt > ownedCnt) {
SaveData.setBoxBaseRscCnt(x, ownedCnt);
return null;
}
else {
return null;
}
}
}

  /// <summary>
  /// Holds the state and capacity for repeated redraws. Each call closes the open panels and stops
  /// A/X before redrawing, so bindings from the previous draw do not linger. It then adds
  /// state-specific detail: map info in the ossuary, and the item detail and event sprite outside
  /// it.
  /// </summary>
  internal sealed class SwapUpdateAction : FSharpFunc<Tuple<bool, bool>, Unit> {
public BoxStat stat;
public int outBoxMax;
internal SwapUpdateAction(BoxStat stat, int outBoxMax) {
this.stat = stat;
this.outBoxMax = outBoxMax;
}
public override Unit Invoke(Tuple<bool, bool> x) {
UiManager.closeOpened();
UiInputMod.stopAX();
var isReady = stat.Tag == BoxStat.Tags.InOssuary;
BoxPannel.updSwapUp(isReady, outBoxMax, x.Item1);
switch (stat.Tag) {
case BoxStat.Tags.InOssuary: {
BoxPannel.showMapInfo();
// Indexes the focused list, so that list must be non-empty; the actions and chgBox keep focus on a
// non-empty side.
var matchValue = BoxPannel.IsMain ? (SaveData.BoxObjs[BoxPannel.MainIdx.value]) : (SaveData.OutBoxObjs[BoxPannel.SideIdx.value]);
var boxObj = matchValue.Item1;
if (boxObj.Tag == BoxObj.Tags.BaseRscBox) {
var rsc = ((BoxObj.BaseRscBox)boxObj).item;
BaseUiMod.setMiddleText(true, UiTool.describeStr(Utils.enumStr<BaseRsc>(rsc)));
}
return null;
}
case BoxStat.Tags.OutOssuary: {
var graceName = ((BoxStat.OutOssuary)stat).item;
var matchValue = BoxPannel.IsMain ? (SaveData.BoxObjs[BoxPannel.MainIdx.value]) : (SaveData.OutBoxObjs[BoxPannel.SideIdx.value]);
BoxPannel.updDownInfoOut(matchValue.Item1);
return BaseUiMod.setBigEventSprite.Invoke(new Tuple<bool, bool, string>(false, true, graceName));
}
default:
return null;
}
}
}

  /// <summary>
  /// Update for the swap view. A cursor change on the focused grid redraws with (false, false), and
  /// x switches focus with (false, true). In the ossuary, starting exploration clears the FstBattle
  /// tutorial flag, calls removeBaseRscToBox, and enters the fight.
  /// </summary>
  internal sealed class InputUpdateAction : FSharpFunc<Unit, Unit> {
public BoxStat stat;
internal InputUpdateAction(BoxStat stat) {
this.stat = stat;
}
public override Unit Invoke(Unit unitVar0) {
if (SaveData.OutBoxObjs.Count != 0 || SaveData.BoxObjs.Count != 0) {
if (BoxPannel.IsMain) {
if (BoxPannel.MainIdx.FilterStore.Invoke((Unit)null)) {
BoxPannel.UpdateHandler.Invoke(new Tuple<bool, bool>(false, false));
}
else {
// x is read only when the other list has entries, so focus never moves onto an empty grid.
var js = SaveData.OutBoxObjs.Count > 0 ? (InputResponse.btnDown(("x"))) : (false);
if (js) {
BoxPannel.IsMain = false;
BoxPannel.UpdateHandler.Invoke(new Tuple<bool, bool>(false, true));
}
}
}
else if (BoxPannel.SideIdx.FilterStore.Invoke((Unit)null)) {
BoxPannel.UpdateHandler.Invoke(new Tuple<bool, bool>(false, false));
}
else {
var js = SaveData.BoxObjs.Count > 0 ? (InputResponse.btnDown(("x"))) : (false);
if (js) {
BoxPannel.IsMain = true;
RedBg.lerp();
BoxPannel.UpdateHandler.Invoke(new Tuple<bool, bool>(false, true));
}
}
}
var ok = stat.Equals(BoxStat.InOssuary) ? InputResponse.runExplore() : false;
if (ok) {
SaveData.OtherTutDict[OtherTutTyp.FstBattle] = false;
SaveData.removeBaseRscToBox();
return BtlFlow.ToFight.Invoke((Unit)null);
}
else {
return null;
}
}
}
}
}
