/*
 * Runs the panel shown when the player reaches a chest or a room event. runBox stores the chest
 * contents in SaveData.OutBoxObjs, and updBox redraws the chest panel each time the Idx selection
 * changes, offering either a key or a forced opening. runEvt opens the "evt" panel with the
 * event's name, picture, description and resource count, then binds button A to that event's
 * action; most actions call closeUi, apply the effect and start an animation that is handed endf.
 * Events aimed at one hero go through selChr, which redraws a hero picker when Idx (or Idx2)
 * changes and then lets the event add its own button. Idx, Idx2 and RunEvt live on
 * Bootstrap.ModuleData, so every caller shares them.
 */
namespace Pumpkin {
using System;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
using UI = UnityEngine.UI;
using Enm = System.Enum;
using static CSharpFunc;

public static partial class EvtPannel {
  public static GameEvent[] OpenBoxEvts => Bootstrap.ModuleData.OpenBoxEvts;
  public static GameEvent[] CanUseHeroSoulEvts => Bootstrap.ModuleData.CanUseHeroSoulEvts;
  /// <summary>
  /// Idx picks the hero in selChr; in the chest panel, 0 means the key option and any other value
  /// means forced opening.
  /// </summary>
  public static LineIdx Idx => Bootstrap.ModuleData.BaseLineIdx;
  /// <summary>
  /// Idx2 is read only when selChr is given isLtrt; TowerIronMaiden treats 0 as flesh repair and
  /// any other value as bone repair.
  /// </summary>
  public static LineIdx Idx2 => Bootstrap.ModuleData.Idx2;
  /// <summary>
  /// Read when a hero soul activates an event; the setter writes through to ModuleData, so a
  /// replacement affects every later activation.
  /// </summary>
  internal static FSharpFunc<Tuple<GameEvent, FSharpFunc<Unit, Unit>>, Unit> RunEvt { get => Bootstrap.ModuleData.RunEvt; set => Bootstrap.ModuleData.RunEvt = value; }
  /// <summary>
  /// chrPluss is copied once when this is called and only feeds the photo panel; the callback f
  /// reads SaveData.btlChrs() again and indexes it with Idx.ValueStore.
  /// </summary>
  public static void selChr(FSharpFunc<Unit, Unit> f, bool isLtrt) {
    UiManager.setOfst("UP1", 1);
    var chrPluss = new List<ChrPlus>(SaveData.btlChrs());
    // Selection restarts at the first hero on every call, and setHorf is sized with the current
    // hero count.
    Idx.value = 0;
    Idx.setHorf(chrPluss.Count);
    // Each redraw closes the open panel and stops AX input before drawing the photos, then runs f
    // last so the event's bottom button or alert sits on top. The flag pairs are (true, true) on
    // the first draw, (false, true) after an Idx change and (false, false) after an Idx2 change.
    FSharpFunc<Tuple<bool, bool>, Unit> updf = FSharpFunc<Tuple<bool, bool>, Unit>.FromConverter(
      delegate(Tuple<bool, bool> x){
        UiManager.closeOpened();
        UiInputMod.stopAX();
        ChrPhotoPannel.upd(x.Item1, x.Item2, false, false, Idx.ValueStore, chrPluss);
        return f.Invoke(null);
      }
    );
    // The first draw happens before the main update is installed, so the panel is filled before
    // any input is read.
    updf.Invoke(new Tuple<bool, bool>(true, true));
    UiInputMod.setMainUpd(
      FSharpFunc<Unit, Unit>.FromConverter(
        delegate(Unit unitVar0){
          // Idx is tested first; in a frame where it reports a change, Idx2 is not queried at all.
          if (Idx.FilterStore.Invoke(null)) {
            return updf.Invoke(new Tuple<bool, bool>(false, true));
          }
          if (isLtrt && Idx2.FilterStore.Invoke(null)) {
            return updf.Invoke(new Tuple<bool, bool>(false, false));
          }
          // Neither selection changed this frame, so nothing is redrawn.
          return null;
        }
      )
    );
  }

  /// <summary>
  /// Clears the event panel, retained or not, and its input before an event plays out in the
  /// room.
  /// </summary>
  public static void closeUi() {
    UiManager.clearRetain();
    UiManager.closeOpened();
    UiInputMod.stopAll();
  }

  /// <summary>
  /// The chest is broken open, as with a key; SaveDataFunc.forceOpen has already dropped what
  /// broke, and the box panel sounds the opening.
  /// </summary>
  public static void forceOpen(string boxName) {
    // Same opening sequence as the key branch in updBox, except that no key is spent and runCore
    // receives true instead of false.
    CamPaint.toGray();
    UiManager.closeOpened();
    UiInputMod.stopAll();
    // Input is stopped while MapMod.step runs and restored right after it, before the box panel
    // starts.
    InputAuthMod.stopInput();
    MapMod.step(boxName, new int[]{0});
    InputAuthMod.BackInput();
    BoxPannel.runCore(BoxStat.NewOutOssuary(boxName), true);
  }

  /// <summary>
  /// Redraws the chest panel for the current Idx. isLerp is true on the first draw from runBox and
  /// false on redraws. boxLv selects the picture: with boxLv 2, only the "photo" child named "box2"
  /// stays active.
  /// </summary>
  public static void updBox(bool isLerp, int boxLv) {
    UiInputMod.stopAX();
    UiManager.closeOpened();
    UiInputMod.ColdTime.reset();
    var pannel = UiManager.OpenPannelObj("evt");
    rectLerp.Invoke(new Tuple<GameObject, bool>(pannel.TextImage.go, isLerp));
    var caches = pannel.TextByName;
    var boxName = "box"+boxLv;
    Array.ForEach(Utils.children(caches["photo"].activeGo.transform), x => x.gameObject.SetActive(string.Equals(x.name, boxName)));
    var ltrt = caches["ltrt"].activeGo;
    caches["text"].text.text = UiTool.blueStr(UiTool.describeStrCore(Lang.textNoUpper("打开宝箱")));
    // Any nonzero Idx takes the forced branch, which returns before the key sprite and count are
    // drawn.
    if (Idx.ValueStore != 0) {
      BottomBtn.openBtnA(Lang.text("强行打开"));
      UiInputMod.setOnBtnAMute(FSharpFunc<Unit, Unit>.FromConverter(
        delegate(Unit unitVar0){
          SaveData.HasWork = true;
          // Passes 1 when the hero buff is OpenForce and 0 otherwise, including when there is no
          // buff.
          SaveDataFunc.forceOpen((SaveData.HeroBuffInfo != null && SaveData.HeroBuffInfo.Value.Item1 == HeroBuff.OpenForce) ? 1 : 0);
          EvtPannel.forceOpen(boxName);
          return null;
        }
      ));
      var forceOpen = caches["forceOpen"].activeGo; 
      return;
    }
    // Idx 0 is the key branch, and it shows how many keys the player holds.
    UiManager.setRscSprite(BaseRsc.Key, caches["rscSprite"].img);
    var cnt = SaveData.boxBaseRscCnt(BaseRsc.Key);
    var str = cnt.ToString(CultureInfo.InvariantCulture);
    // Counts of 1 or more are shown as plain text; any other count is wrapped in the alert colour.
    var vStr = (cnt >= 1) ? FSharpFunc<string, string>.FromConverter(aa => aa).Invoke(str) : UiManager.hexC(uiColStr.Alert).Invoke(str);
    setCenterText.Invoke(new Tuple<GameObject, string>(caches["center"].activeGo, vStr));
    // With no key, only the alert is shown and button A gets no action.
    if (cnt == 0) {
      BottomBtn.openAlert.Invoke(Lang.text("没有钥匙"));
      return;
    }
    BottomBtn.openBtnA(Lang.text("使用钥匙"));
    // Pressing A plays "lockOpen", marks HasWork, spends one key and runs the opening sequence
    // with runCore false.
    UiInputMod.setOnBtnASfx("lockOpen", FSharpFunc<Unit, Unit>.FromConverter(
      delegate(Unit unitVar0){
        SaveData.HasWork = true;
        SaveData.chgBoxBaseRscCnt(BaseRsc.Key, -1);
        CamPaint.toGray();
        UiManager.closeOpened();
        UiInputMod.stopAll();
        InputAuthMod.stopInput();
        MapMod.step(boxName, new int[]{0});
        InputAuthMod.BackInput();
        BoxPannel.runCore(BoxStat.NewOutOssuary(boxName), false);
        return null;
      })
    );
  }

  /// <summary>
  /// Replaces, not appends to, SaveData.OutBoxObjs with this chest's contents. The chest level
  /// comes from the number of entries.
  /// </summary>
  public static void runBox(Tuple<BoxObj, int>[] boxObjs) {
    SaveData.OutBoxObjs.Clear();
    SaveData.OutBoxObjs.AddRange(boxObjs);
    // Starts on the key option when at least one key is held and on forced opening otherwise. For
    // example, with 0 keys Idx is 1, so the first draw shows "强行打开".
    Idx.value = (SaveData.boxBaseRscCnt(BaseRsc.Key) > 0) ? 0 : 1;
    // Two options are given to setLtrtf, matching the key (0) and forced (1) branches of updBox.
    Idx.setLtrtf(2);
    updBox(true, DistanceLimits.boxLv(boxObjs.Length));
    // Later redraws happen only when Idx reports a change, and they skip the lerp.
    UiInputMod.setMainUpd(
      FSharpFunc<Unit, Unit>.FromConverter(
        delegate(Unit unitVar0){
          if (Idx.FilterStore.Invoke(null)) {
            updBox(false, DistanceLimits.boxLv(boxObjs.Length));
          }
          return null;
        }
      )
    );
  }

  /// <summary>
  /// Builds the panel for one event. endf is passed on to the animation or panel that finishes the
  /// event, so an event that is never confirmed never calls it.
  /// </summary>
  public static void runEvt(GameEvent evt, FSharpFunc<Unit, Unit> endf) {
    // Idx2 starts at 0 so TowerIronMaiden opens on the flesh repair option.
    Idx2.value = 0;
    SoundEffects.playGo("a");
    UiInputMod.ColdTime.reset();
    var evtName = Utils.enumStr<GameEvent>(evt);
    var pannel = UiManager.OpenPannelObj("evt");
    // The panel is marked retained; closeUi and the panel-switching branches below clear that
    // retention before closing.
    UiManager.addRetain("evt");
    rectLerp.Invoke(new Tuple<GameObject, bool>(pannel.TextImage.go, true));
    var cs = pannel.TextByName;
    cs["name"].text.text = Lang.text(evtName);
    // Only the "photo" child whose name equals the enum name stays active; every other child is
    // hidden.
    Array.ForEach(Utils.children(cs["photo"].activeGo.transform), x => x.gameObject.SetActive(string.Equals(x.name, evtName)));
    var text = cs["text"].text;
    // A hero soul can be used only in GameMode 1, when HasWork is set and the event is listed in
    // CanUseHeroSoulEvts. In that case the description becomes the HeroSoulEvt text with the event
    // name in blue.
    bool canUseHeroSoul = SaveData.GameMode == 1 && SaveData.HasWork && Array.Exists(CanUseHeroSoulEvts, y => evt == y);
    text.text = canUseHeroSoul ? UiTool.describeStrCore(Lang.texts.Invoke(new string[]{Lang.text("HeroSoulEvt"), UiManager.hexC("blue").Invoke(Lang.text(evtName))})) : UiTool.evtDescribeStr(evt);
    var evtStat = SaveDataFunc.evtStat();
    // The tests run in this order: chairs and FieldCoffin show Pickaxe, Boiler shows RottenMeat
    // and CrystalPile shows RoughCrystal; only after those is the hero-soul condition checked. If
    // none match, the option is empty and the sprite and centre count are left untouched.
    var rsc = (evt == GameEvent.CrystalChair || evt == GameEvent.GoldChair || evt == GameEvent.FieldCoffin) ? FSharpOption<BaseRsc>.Some(BaseRsc.Pickaxe) 
    : ((evt == GameEvent.Boiler) ? FSharpOption<BaseRsc>.Some(BaseRsc.RottenMeat) 
    : ((evt == GameEvent.CrystalPile) ? FSharpOption<BaseRsc>.Some(BaseRsc.RoughCrystal) 
    : (((SaveData.GameMode == 1 && SaveData.HasWork) && Array.Exists(CanUseHeroSoulEvts, y => evt == y)) ? FSharpOption<BaseRsc>.Some(BaseRsc.HeroSoul) : null)));
    OptionModule.Iterate<BaseRsc>(
      FSharpFunc<BaseRsc, Unit>.FromConverter(
        delegate(BaseRsc x){
          UiManager.setRscSprite(x, cs["rscSprite"].img);
          // GameMode 0 reads the box count; any other mode reads BaseRscDict.
          var cnt = (SaveData.GameMode == 0) ? SaveData.boxBaseRscCnt(x) : SaveData.BaseRscDict[x];
          var str = cnt.ToString(CultureInfo.InvariantCulture);
          var vStr = (cnt >= 1) ? FSharpFunc<string, string>.FromConverter(aa => aa).Invoke(str) : UiManager.hexC(uiColStr.Alert).Invoke(str);
          return setCenterText.Invoke(new Tuple<GameObject, string>(cs["center"].activeGo, vStr));
        }
      ), rsc
    );
    // The hero-soul path replaces the whole switch. With at least one soul, A spends one, starts
    // the soul animation with a continuation that does nothing, hides the centre count and hands
    // evt and endf to RunEvt. With no souls, only the alert is shown.
    if (canUseHeroSoul) {
      if (SaveData.BaseRscDict[BaseRsc.HeroSoul] > 0) {
        BottomBtn.openBtnA(Lang.text("激活"));
        UiInputMod.setOnBtnA(
          FSharpFunc<Unit, Unit>.FromConverter(
            delegate(Unit unitVar0){
              // Clearing HasWork makes canUseHeroSoul false on the next runEvt. So if RunEvt is an
              // EvtRunHandler, the event reopens through the normal switch below.
              SaveData.HasWork = false;
              SaveData.BaseRscDict[BaseRsc.HeroSoul] = SaveData.BaseRscDict[BaseRsc.HeroSoul] - 1;
              HeroEvtAniMod.runHeroSoulEvt(evt, FSharpFunc<Unit, Unit>.FromConverter(
                delegate(Unit a){
                  Utils.empf<Unit>(a);
                  return null;
                }));
              cs["center"].go.SetActive(false);
              return RunEvt.Invoke(new Tuple<GameEvent, FSharpFunc<Unit, Unit>>(evt, endf));
            }
          )
        );
        return;
      }
      BottomBtn.openAlert.Invoke(Lang.text("无英雄之魂"));
      return;
    }
    // Events not listed here get the name, picture and text but no button A action.
    switch(evt) {
      case GameEvent.Locker:
        BottomBtn.openBtnA(Lang.text("使用"));
        UiInputMod.setOnBtnA(
          FSharpFunc<Unit, Unit>.FromConverter(
            delegate(Unit unitVar0){
              // Locker items are appended after whatever OutBoxObjs already holds, and the locker
              // is emptied so they cannot be taken twice.
              UiManager.clearRetain();
              UiManager.closeOpened();
              CamPaint.toGray();
              if (SaveData.LockerBoxObjs.Count > 0) {
                SaveData.OutBoxObjs.AddRange(SaveData.LockerBoxObjs.ToArray());
                SaveData.LockerBoxObjs.Clear();
              }
              BoxPannel.run(BoxStat.NewOutOssuary(Utils.enumStr<GameEvent>(GameEvent.Locker)));
              return null;
            }
          )
        );
        return;
      case GameEvent.BackPortal:
        BottomBtn.openBtnA(Lang.text("使用"));
        UiInputMod.setOnBtnA(
          FSharpFunc<Unit, Unit>.FromConverter(
            delegate(Unit unitVar0){
              // In GameMode 0 the portal animation plays and ends with endf. Other modes open the
              // tower map at the current map index with 1 and never call endf from here.
              if (SaveData.GameMode == 0) {
                EvtPannel.closeUi();
                HeroEvtAniMod.runBackPortal(endf);
                return null;
              }
              UiManager.clearRetain();
              UiManager.closeOpened();
              return TowerMapPannel.run.Invoke(new Tuple<int, int>(SaveData.TowerMapIdx, 1));
            }
          )
        );
        return;
      case GameEvent.Fountain:
        selChr(FSharpFunc<Unit, Unit>.FromConverter(
          delegate(Unit unitVar0){
            // Runs on every selChr redraw, so the hero and the button always match the current
            // Idx. With no heroes, only openLine is shown.
            if (SaveData.btlChrs().Length > 0) {
              var chr = SaveData.btlChrs()[Idx.ValueStore];
              if(chr.DecompValue == 0) {
                return BottomBtn.openAlert.Invoke(Lang.text("腐败度为零"));
              }
              BottomBtn.openBtnA(Lang.text("使用"));
              FSharpFunc<Unit, Unit> cb = FSharpFunc<Unit, Unit>.FromConverter(
                delegate(Unit unit) {
                  // Decomposition drops by EvtDict[Fountain][0] and is floored at zero. For
                  // example, 30 with a value of 50 becomes 0.
                  chr.decomp = Math.Max(0, chr.DecompValue - DistanceLimits.EvtDict[GameEvent.Fountain][0].intVal);
                  closeUi();
                  HeroEvtAniMod.runFountain(endf);
                  return null;
                });
              UiInputMod.setOnBtnA(cb);
              return null;
            }
            BottomBtn.openLine();
            return null;
          }),false
        );
        return;
      case GameEvent.MagicBall:
        FSharpFunc<Unit, Unit> updf = FSharpFunc<Unit, Unit>.FromConverter(
          delegate(Unit unitVar0){
            if (SaveData.btlChrs().Length > 0) {
              // evtStat was computed once when the event opened, and that same value is passed to
              // NewAtkPannel.
              var stat = evtStat;
              BottomBtn.openBtnA(Lang.text("使用"));
              FSharpFunc<Unit, Unit> cb2 = FSharpFunc<Unit, Unit>.FromConverter(
                delegate(Unit unit){
                  // The hero is looked up again when the sand magic animation calls back, using
                  // Idx.ValueStore at that moment. endf goes to NewAtkPannel, not to the
                  // animation.
                  NewAtkPannel.run(SaveData.btlChrs()[Idx.ValueStore], FSharpOption<int>.Some(stat), endf);
                  return null;
                }
              );
              FSharpFunc<Unit, Unit> cb = FSharpFunc<Unit, Unit>.FromConverter(
                delegate(Unit unit) {
                  closeUi();
                  HeroEvtAniMod.runSandMagic(cb2);
                  return null;
                }
              );
              UiInputMod.setOnBtnA(cb);
              return null;
            }
            BottomBtn.openLine();
            return null;
          }
        );
        selChr(updf, false);
        return;
      case GameEvent.SpaceBall:
        BottomBtn.openBtnA(Lang.text("使用"));
        FSharpFunc<Unit, Unit> cb1 = FSharpFunc<Unit, Unit>.FromConverter(
          delegate(Unit unitVar0){
            // Rerolls chest contents in every row whose index is greater than
            // TowerMapLayerIdx.Item1. For example, at layer 2, rows 3 and up change and row 2 does
            // not.
            closeUi();
            var towerMap = SaveData.TowerMaps[SaveData.TowerMapIdx];
            Utils.forDo(towerMap.roomInfoGrid.Length,
              FSharpFunc<int, Unit>.FromConverter(
                delegate(int i){
                  if (i > SaveData.TowerMapLayerIdx.Item1) {
                    Utils.forDo(towerMap.roomInfoGrid[i].Length,
                      FSharpFunc<int, Unit>.FromConverter(
                        delegate(int j){
                          var roomOptFs = towerMap.roomInfoGrid[i];
                          var roomOpt = roomOptFs[j];
                          if (roomOpt != null) {
                            var room = roomOpt.Value;
                            var objs = room.roomValue;
                            // Only rooms of Tag 2 (cast to RoomBox) whose first entry has Tag 0
                            // (cast to Equip) are replaced. The new box holds a single random
                            // equip of that entry's level with count 1, and any other entries are
                            // dropped.
                            if (objs.Tag == 2) {
                              var roomObj = (RoomObj.RoomBox)objs;
                              var item = roomObj.item;
                              var tmpObj = item[0].Item1;
                              if (tmpObj.Tag == 0) {
                                var equipObj = (BoxObj.Equip)tmpObj;
                                var equip = equipObj.item;
                                var newRoomObj = RoomObj.NewRoomBox(new Tuple<BoxObj, int>[]{new Tuple<BoxObj, int>(BoxObj.NewEquip(Icon.rdmEquip(equip.level)), 1)});
                                // Both roomInfoGrid and roomObjArray, reached through indexLookup,
                                // receive the new object so the two views of the map agree.
                                towerMap.roomInfoGrid[i][j] = FSharpOption<TowerRoomObj>.Some(new TowerRoomObj(newRoomObj, room.levelOption, room.showFlag));
                                towerMap.roomObjArray[towerMap.indexLookup[new Tuple<int, int>(i, j)]] = newRoomObj;
                              }
                            }
                          }
                          return null;
                        })
                      );
                  }
                  return null;
                })
              );
            HeroEvtAniMod.runSpaceBallFuncs(endf);
            return null;
          }
        );
        UiInputMod.setOnBtnA(cb1);
        return;
      case GameEvent.ConnectAltar:
        var arr = DistanceLimits.EvtDict[GameEvent.ConnectAltar];
        // Counts heroes whose HP is strictly above EvtDict[ConnectAltar][0], and at least two must
        // qualify. For example, with a threshold of 10, heroes at 12, 10 and 15 give a count of 2.
        var cnt1 = Utils.filter<ChrPlus>().Invoke(FSharpFunc<ChrPlus, bool>.FromConverter(x => x.HpValue > arr[0].intVal)).Invoke(SaveData.btlChrs()).Length;
        if (cnt1 >= 2) {
          BottomBtn.openBtnA(Lang.text("使用"));
          UiInputMod.setOnBtnA(
            FSharpFunc<Unit, Unit>.FromConverter(
              delegate(Unit unitVar0){
                closeUi();
                SaveDataFunc.setConnectAltarEft();
                // The animation gets a function that yields 1 for each hero above the same
                // threshold and 0 otherwise.
                HeroEvtAniMod.runConnectAltar(Utils.op_BarGreaterGreater<ChrPlus, int>(SaveData.btlChrs(), FSharpFunc<ChrPlus, int>.FromConverter(x => (x.HpValue > arr[0].intVal) ? 1 : 0)), endf);
                return null;
              }
            )
          );
          return;
        }
        BottomBtn.openAlert.Invoke(Lang.text("不符合条件"));
        return;
      case GameEvent.CrystalPile:
        // cnt2 is captured when the panel opens. On confirm, every rough crystal is removed and
        // the same number of Crystal is added to OutBoxObjs; for example, 4 rough become 4
        // Crystal.
        var cnt2 = SaveData.boxBaseRscCnt(BaseRsc.RoughCrystal);
        if (cnt2 > 0) {
          BottomBtn.openBtnA(Lang.text("使用"));
          UiInputMod.setOnBtnA(
            FSharpFunc<Unit, Unit>.FromConverter(
              delegate(Unit unitVar0){
                closeUi();
                SaveData.setBoxBaseRscCnt(BaseRsc.RoughCrystal, 0);
                SaveData.OutBoxObjs.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Crystal), cnt2));
                HeroEvtAniMod.runCrystalPile(endf);
                return null;
              }
            )
          );
          return;
        }
        BottomBtn.openAlert.Invoke(Lang.text("没有黯淡灵魂结晶"));
        return;
      case GameEvent.Boiler:
        // Same conversion as CrystalPile: all RottenMeat counted at open becomes Meat in
        // OutBoxObjs.
        var cnt3 = SaveData.boxBaseRscCnt(BaseRsc.RottenMeat);
        if (cnt3 > 0) {
          BottomBtn.openBtnA(Lang.text("使用"));
          UiInputMod.setOnBtnA(
            FSharpFunc<Unit, Unit>.FromConverter(
              delegate(Unit unitVar0){
                closeUi();
                SaveData.setBoxBaseRscCnt(BaseRsc.RottenMeat, 0);
                SaveData.OutBoxObjs.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Meat), cnt3));
                HeroEvtAniMod.runBoiler(endf);
                return null;
              }
            )
          );
          return;
        }
        BottomBtn.openAlert.Invoke(Lang.text("没有腐烂肉块"));
        return;
      case GameEvent.SandClock:
        BottomBtn.openBtnA(Lang.text("使用"));
        UiInputMod.setOnBtnA(
          FSharpFunc<Unit, Unit>.FromConverter(
            delegate(Unit unitVar0){
              closeUi();
              SaveDataFunc.setSandClockEft();
              HeroEvtAniMod.runSandClock(endf);
              return null;
            }
          )
        );
        return;
      case GameEvent.FieldCoffin:
        // Here only having a pickaxe is checked; setPickaxeEvtEft receives the event and the
        // evtStat captured at open.
        if (SaveData.boxBaseRscCnt(BaseRsc.Pickaxe) > 0) {
          BottomBtn.openBtnA(Lang.text("挖掘"));
          UiInputMod.setOnBtnA(
            FSharpFunc<Unit, Unit>.FromConverter(
              delegate(Unit unitVar0){
                closeUi();
                SaveDataFunc.setPickaxeEvtEft(evt, evtStat);
                HeroEvtAniMod.runFieldCoffin(endf);
                return null;
              }
            )
          );
          return;
        }
        BottomBtn.openAlert.Invoke(Lang.text("没有铁锹"));
        return;
      // Both chairs share the pickaxe check and effect but play the mine animation instead of
      // runFieldCoffin.
      case GameEvent.CrystalChair:
      case GameEvent.GoldChair:
        if (SaveData.boxBaseRscCnt(BaseRsc.Pickaxe) > 0) {
          BottomBtn.openBtnA(Lang.text("挖掘"));
          UiInputMod.setOnBtnA(
            FSharpFunc<Unit, Unit>.FromConverter(
              delegate(Unit unitVar0){
                closeUi();
                SaveDataFunc.setPickaxeEvtEft(evt, evtStat);
                HeroEvtAniMod.mine(endf);
                return null;
              }
            )
          );
          return;
        }
        BottomBtn.openAlert.Invoke(Lang.text("没有铁锹"));
        return;
      case GameEvent.IronMaiden:
        FSharpFunc<Unit, Unit> updf3 = FSharpFunc<Unit, Unit>.FromConverter(
          delegate(Unit unitVar0){
            if (SaveData.btlChrs().Length > 0) {
              var chr = SaveData.btlChrs()[Idx.ValueStore];
              var arr1 = DistanceLimits.EvtDict[GameEvent.IronMaiden];
              // Full HP is rejected first, then bone damage at or above EvtDict[IronMaiden][2];
              // the repair button appears only if both checks pass.
              if (chr.HpValue >= chr.HpMaxValue) {
                return BottomBtn.openAlert.Invoke(Lang.text("HP已满"));
              }
              if (chr.BoneDamageLevel >= arr1[2].intVal) {
                return BottomBtn.openAlert.Invoke(Lang.text("骨骼损伤等级过高"));
              }
              BottomBtn.openBtnA(Lang.text("修复血肉"));
              FSharpFunc<Unit, Unit> cb = FSharpFunc<Unit, Unit>.FromConverter(
                delegate(Unit unit){
                  SaveDataFunc.setIronMaidenEft(Idx.ValueStore, chr);
                  closeUi();
                  HeroEvtAniMod.runIronMaiden(chr.ChrName, endf);
                  return null;
                }
              );
              UiInputMod.setOnBtnA(cb);
              return null;
            }
            BottomBtn.openLine();
            return null;
          }
        );
        selChr(updf3, false);
        return;
      case GameEvent.TowerIronMaiden:
        FSharpFunc<Unit, Unit> updf7 = FSharpFunc<Unit, Unit>.FromConverter(
          delegate(Unit unitVar0){
            if (SaveData.btlChrs().Length > 0) {
              var chr = SaveData.btlChrs()[Idx.ValueStore];
              // The tower variant reads the IronMaiden table for its bone damage limit.
              var arr1 = DistanceLimits.EvtDict[GameEvent.IronMaiden];
              // isAddHp is fixed at redraw time. Every Idx2 change redraws, so cb always applies
              // the option currently shown.
              bool isAddHp = Idx2.ValueStore == 0;
              FSharpFunc<Unit, Unit> cb = FSharpFunc<Unit, Unit>.FromConverter(
                delegate(Unit unit){
                  SaveDataFunc.setTowerIronMaidenEft(isAddHp, chr);
                  closeUi();
                  HeroEvtAniMod.runIronMaiden(chr.ChrName, endf);
                  return null;
                }
              );
              if (isAddHp) {
                if (chr.HpValue >= chr.HpMaxValue) {
                  return BottomBtn.openAlertLtrt.Invoke(Lang.text("HP已满"));
                }
                if (chr.BoneDamageLevel >= arr1[2].intVal) {
                  return BottomBtn.openAlertLtrt.Invoke(Lang.text("骨骼损伤等级过高"));
                }
                BottomBtn.openLtrtBtnA(Lang.text("修复血肉"));
                UiInputMod.setOnBtnA(cb);
                return null;
              }
              // Bone repair is refused only when BoneDamageLevel is exactly 0; the HP and
              // damage-limit checks do not apply to it.
              if (chr.BoneDamageLevel == 0) {
                return BottomBtn.openAlertLtrt.Invoke(Lang.text("骨骼未受到损伤"));
              }
              BottomBtn.openLtrtBtnA(Lang.text("修复骨骼"));
              UiInputMod.setOnBtnA(cb);
              return null;
            }
            BottomBtn.openLine();
            return null;
          }
        );
        selChr(updf7, true);
        return;
      case GameEvent.Vase:
        FSharpFunc<Unit, Unit> updf2 = FSharpFunc<Unit, Unit>.FromConverter(
          delegate(Unit unitVar0){
            if (SaveData.btlChrs().Length > 0) {
              var chr = SaveData.btlChrs()[Idx.ValueStore];
              var arr1 = DistanceLimits.EvtDict[GameEvent.Vase];
              // Rejected when the added decomposition would reach 100. For example, 85 plus a cost
              // of 20 gives 105 and is blocked, while 79 plus 20 passes.
              if (chr.DecompValue + arr1[1].intVal >= 100) {
                return BottomBtn.openAlert.Invoke(Lang.text("腐败度过高"));
              }
              if (chr.ExpValue >= Utils.LastElement<int>(ChrPlus.Exps)) {
                return BottomBtn.openAlert.Invoke(Lang.text("经验值已到最大值"));
              }
              BottomBtn.openBtnA(Lang.text("使用"));
              FSharpFunc<Unit, Unit> cb = FSharpFunc<Unit, Unit>.FromConverter(
                delegate(Unit unit){
                  closeUi();
                  // Experience is capped at the last entry of ChrPlus.Exps; decomposition is added
                  // without a cap, since the check above has already bounded it.
                  chr.exp = Math.Min(Utils.LastElement<int>(ChrPlus.Exps), chr.ExpValue + arr1[0].intVal);
                  chr.decomp = chr.DecompValue + arr1[1].intVal;
                  HeroEvtAniMod.runVase(false, endf);
                  return null;
                }
              );
              UiInputMod.setOnBtnA(cb);
              return null;
            }
            BottomBtn.openLine();
            return null;
          }
        );
        selChr(updf2, false);
        return;
      case GameEvent.TowerCoffins:
        // The tower's coffins: the bodies of the current coffin are chosen as in the ossuary, and
        // going back returns to the room.
        BottomBtn.openBtnA(Lang.text("使用"));
        UiInputMod.setOnBtnA(
          FSharpFunc<Unit, Unit>.FromConverter(
            delegate(Unit unitVar0){
              UiManager.clearRetain();
              UiManager.closeOpened();
              CamPaint.toGray();
              ChrPannel.run(0, 0, true, StepIdx.InOssuary);
              // endf is queued on BackMod after ChrPannel opens; EquipRack opens the same panel
              // without queuing endf.
              BackMod.add(endf);
              return null;
            }
          )
        );
        return;
      case GameEvent.EquipRack:
        BottomBtn.openBtnA(Lang.text("使用"));
        UiInputMod.setOnBtnA(
          FSharpFunc<Unit, Unit>.FromConverter(
            delegate(Unit unitVar0){
              UiManager.clearRetain();
              UiManager.closeOpened();
              CamPaint.toGray();
              ChrPannel.run(0, 0, true, StepIdx.InOssuary);
              return null;
            }
          )
        );
        return;
      case GameEvent.Forge:
        // Forge is refused when SaveData.Equips is empty.
        if (SaveData.Equips.Count == 0) {
          BottomBtn.openAlert.Invoke(Lang.text("无装备"));
          return;
        }
        BottomBtn.openBtnA(Lang.text("使用"));
        UiInputMod.setOnBtnA(
          FSharpFunc<Unit, Unit>.FromConverter(
            delegate(Unit unitVar0){
              UiManager.clearRetain();
              UiManager.closeOpened();
              CamPaint.toGray();
              ForgeEquipPannel.run();
              return null;
            }
          )
        );
        return;
    }
  }

  /// <summary>
  /// Accepts an event and its continuation and returns without running either, so endf is not
  /// called through it.
  /// </summary>
  internal sealed class EvtTriggerHandler : FSharpFunc<Tuple<GameEvent, FSharpFunc<Unit, Unit>>, Unit> {
    public override Unit Invoke(Tuple<GameEvent, FSharpFunc<Unit, Unit>> tupledArg) {
      return null;
    }
  }

  /// <summary>
  /// Adapts runEvt to the tupled RunEvt signature by unpacking the event and endf.
  /// </summary>
  internal sealed class EvtRunHandler : FSharpFunc<Tuple<GameEvent, FSharpFunc<Unit, Unit>>, Unit> {
    public override Unit Invoke(Tuple<GameEvent, FSharpFunc<Unit, Unit>> tupledArg) {
      runEvt(tupledArg.Item1, tupledArg.Item2);
      return null;
    }
  }
}
}
