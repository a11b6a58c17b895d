/*
 * Drives the character equipment screen, where the player moves between a paged storage grid
 * ("mainItems") and the character's own equipment slots ("sideItems"). run resets the cursors and
 * installs a per-frame input handler. Each cursor move or mode switch calls Update, which redraws
 * both grids and sets up button A. Button A either equips the selected storage item through
 * addEquipInfo and addEquip, or takes off the selected slot through removeEquip, then redraws
 * through UpdateAction. All cursor and mode state lives in Bootstrap.UiRegistry, not in this
 * class.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Pumpkin {
  public static partial class ChrEquipPannel {
    /// <summary>
    /// Cursor inside the current storage page; together with PgeIdx it gives the real storage index
    /// through EquipUiMod.curRealIdxInStorage.
    /// </summary>
    public static CrossIdx StorageIdx => Bootstrap.UiRegistry.ForgeEmptyIdxA;
    public static CrossIdx ChrEquipIdx => Bootstrap.UiRegistry.ChrEquipIdx;
    public static LineIdx PgeIdx => Bootstrap.UiRegistry.ForgeEmptyIdxC;
    /// <summary>
    /// True while the storage grid has focus and false while the character's slot list has focus;
    /// it decides which grid Update highlights and what button A does.
    /// </summary>
    public static bool IsMain {
      get { return Bootstrap.UiRegistry.IsChrEquipReady; }
      set { Bootstrap.UiRegistry.IsChrEquipReady = value; }
    }
    /// <summary>
    /// Expects idx in 0..EquipList.Count, as produced by addEquipInfo; idx equal to Count appends,
    /// any smaller value replaces that slot.
    /// </summary>
    public static void addEquip(ChrPlus chr, int idx) {
      var xs = chr.EquipList;
      var realIdx = EquipUiMod.curRealIdxInStorage(StorageIdx.value, PgeIdx.value);
      // Strips the selected item from every character's list first, so taking it from another
      // character moves it here; FindIndex removes only the first match per list.
      foreach (var x in SaveData.ChrPluss) {
        var i = x.EquipList.FindIndex(y => y == realIdx);
        if (i >= 0) {
          x.EquipList.RemoveAt(i);
        }
      }
      if (idx == xs.Count) {
        //add
        xs.Add(realIdx);
      } else {
        xs[idx] = realIdx;
      }
    }
    /// <summary>
    /// Takes off the equipment chosen on the body's side.
    /// </summary>
    public static void removeEquip(ChrPlus chr) {
      chr.EquipList.RemoveAt(ChrEquipIdx.value);
    }
    /// <summary>
    /// Slots past the equipped count use "empty" up to chr.Level and "lock" beyond, so a character
    /// has Level+1 usable slots; with Level 1, one item and four slots, this gives equip, empty,
    /// lock, lock.
    /// </summary>
    public static void updSide(ChrPlus chr) {
      ChrEquipIdx.SetFilter(chr.EquipList.Count, EquipUiMod.Column);
      var x0 = UiHelper.OpenGridObj("sideItems").activeArr;
      for (int i = 0; i < x0.Length; i++) {
        var img = x0[i].Item1;
        var d = x0[i].Item2;
        if (i < chr.EquipList.Count) {
          BaseUiMod.equipObj(d, SaveData.Equips[chr.EquipList[i]], false);
        } else {
          UnityEngine.GameObject go = d[i <= chr.Level ? "empty" : "lock"].activeGo;
        }
      }
    }
    /// <summary>
    /// Returns Choice1Of2 with the slot index to fill, or Choice2Of2 with a refusal text that
    /// Update shows as an alert; an empty storage gives an empty text.
    /// </summary>
    public static FSharpChoice<int,string>addEquipInfo(ChrPlus chr) {
      if(SaveData.Equips.Count == 0) {
        return FSharpChoice<int, string>.NewChoice2Of2("");
      }
      EquipPlus equip1 = SaveData.Equips[EquipUiMod.curRealIdxInStorage(StorageIdx.value, PgeIdx.value)];
      var x = equip1.nameInfo;
      EquipBase equipBase = Icon.equipBase(x.Item1, x.Item2);
      // A weapon is allowed only when one of the '_'-separated parts of its icon name equals the
      // character's name.
      if(equipBase.equipType == EquipTyp.Weapon && !Array.Exists(((UnityEngine.Object)equipBase.icon).name.Split('_'), (string y) => string.Equals(chr.ChrName, y))) {
        return FSharpChoice<int, string>.NewChoice2Of2("仅限专属肉体");
      }
      // An equipCond of -1 accepts any armor type; otherwise it must match the character's
      // armorType, and 0 picks the heavy-armor message.
      if(equipBase.equipCond != -1 && equipBase.equipCond != ChrDataMod.chrBase(chr.ChrName).armorType) {
        return FSharpChoice<int, string>.NewChoice2Of2(equipBase.equipCond == 0 ? "仅限重甲" : "仅限轻甲");
      }
      if(chr.EquipList.Contains(EquipUiMod.curRealIdxInStorage(StorageIdx.value, PgeIdx.value))) {
        return FSharpChoice<int, string>.NewChoice2Of2("已装备");
      }
      var xs = chr.EquipList.ToArray();
      // o is the index that Utils.tryFindIndexDescending returns for an equipped item whose
      // nameInfo.Item1 matches the new item's type.
      FSharpOption<int> o = Utils.tryFindIndexDescending<int>(FSharpFunc<int, bool>.FromConverter((int i) => SaveData.Equips[i].nameInfo.Item1 == equipBase.equipType), xs);
      // With a same-type item equipped, a canMultiple item is appended while a slot is free and
      // otherwise replaces it; with none equipped, it is appended or refused as full. For example,
      // at Level 1 with [weapon, armor], a new non-multiple armor gives 1, and an item of a third
      // type gives "full".
      return o != null ?
      (equipBase.canMultiple ?
      (xs.Length < chr.Level + 1 ? FSharpChoice<int, string>.NewChoice1Of2(xs.Length) : FSharpChoice<int, string>.NewChoice1Of2(o.Value))
      :
      FSharpChoice<int, string>.NewChoice1Of2(o.Value))
      :
      (xs.Length < chr.Level + 1 ? FSharpChoice<int, string>.NewChoice1Of2(xs.Length) : FSharpChoice<int, string>.NewChoice2Of2("装备已满"));
    }
    internal static FSharpFunc<Tuple<bool, bool>, FSharpFunc<ChrPlus,Unit>> UpdateAction {
      get { return Bootstrap.UiRegistry.ChrEquipSelectHandler; }
      set { Bootstrap.UiRegistry.ChrEquipSelectHandler = value; }
    }
    /// <summary>
    /// isLerpGray animates the gray flag image; isLerpBlue is accepted but not read here.
    /// </summary>
    public static void Update<a>(bool isLerpGray, a isLerpBlue, ChrPlus chr) {
      UiHelper.setOfst("UP0", 1);
      UiInputMod.stopAX();
      UiHelper.closeOpened();
      BaseUiMod.setBigChrSprite.Invoke(new Tuple<bool, bool, string>(false, true, chr.ChrName));
      PannelObj x0 = UiHelper.OpenPannelObj("baseLine");
      PannelObj x1 = UiHelper.OpenPannelObj("frame");
      PannelObj x2 = UiHelper.OpenPannelObj("bigBorder");
      if(IsMain && EquipUiMod.isShowPge()) {
        PgeUiMod.UpdatePageLabel(EquipUiMod.StorageEachPgeCnt, PgeIdx.value, SaveData.Equips.Count);
      }
      //禁止标记
      PannelObj sideItemFlagGray = UiHelper.OpenPannelObj("sideItemFlagGray");
      UnityEngine.GameObject x3 = sideItemFlagGray.TextByName[IsMain ? "img4" : "img4Red"].activeGo;
      UnityEngine.GameObject imgRed = x3;
      UnityEngine.GameObject x4 = sideItemFlagGray.TextByName["frame4"].activeGo;
      UnityEngine.GameObject frameRed = x4;
      CSharpFunc.rectLerp.Invoke(Tuple.Create(sideItemFlagGray.TextImage.activeGo, isLerpGray));
      EquipUiMod.updStorage(PgeIdx.value, StorageIdx, FSharpOption<string>.Some(chr.ChrName));
      updSide(chr);
      // The middle text describes the storage selection in main mode and the chosen equipped slot
      // in side mode.
      EquipPlus eq1 = SaveData.Equips[IsMain ? EquipUiMod.curRealIdxInStorage(StorageIdx.value, PgeIdx.value) : chr.EquipList[ChrEquipIdx.value]];
      EquipUiMod.showInMiddleText(eq1);
      UnityEngine.GameObject x5 = IsMain ? UiHelper.OpenGridObj("mainItems").activeArr[StorageIdx.value].Item1.go : UiHelper.OpenGridObj("sideItems").activeArr[ChrEquipIdx.value].Item1.go;
      UnityEngine.GameObject selGo = x5;
      UnityEngine.GameObject item;
      BaseUiMod.setSelBox(selGo);
      if (IsMain && (chr.EquipList.Count > 0)) {
        item = (UiHelper.OpenPannelObj("").TextByName)["toLeftArrow"].activeGo;
      } else if (!IsMain && (SaveData.Equips.Count > 0)) {
        item = (UiHelper.OpenPannelObj("").TextByName)["toRightArrow"].activeGo;
      }
      if(IsMain) {
        RedBg.up();
        var x6 = addEquipInfo(chr);
        if(x6 is FSharpChoice<int,string>.Choice1Of2 x7) {
          BottomBtn.openBtnA(Lang.text("穿戴"));
          BaseUiMod.setLockBox(UiHelper.OpenGridObj("sideItems").activeArr[x7.Item].Item1.go);
          // The target side slot is boxed before confirming; on press the item is equipped and the
          // screen is redrawn with no lerp.
          UiInputMod.setOnBtnASfx("equip", FSharpFunc<Unit, Unit>.FromConverter(_ => {
            addEquip(chr, x7.Item);
            return FSharpFunc<Tuple<bool, bool>, ChrPlus>.InvokeFast(UpdateAction, new Tuple<bool,bool>(false, false), chr);
          }));
        } else {
          FSharpChoice<int, string>.Choice2Of2 y1 = x6 as FSharpChoice<int,string>.Choice2Of2;
          string text = y1.Item;
          BottomBtn.openAlert.Invoke(Lang.text(text));
        }
      } else {
        //off equip
        BottomBtn.openBtnA(Lang.text("卸下"));
        UiInputMod.setOnBtnASfx("unEquip", FSharpFunc<Unit, Unit>.FromConverter(_ => {
          // Removing the last item leaves no slot to select, so focus returns to storage;
          // otherwise the cursor is clamped, e.g. three items with the cursor on 2 leaves the
          // cursor on 1.
          bool onlyOne = chr.EquipList.Count == 1;
          removeEquip(chr);
          if(onlyOne) {
            IsMain = true;
          } else {
            ChrEquipIdx.setIdx(Operators.Min(ChrEquipIdx.value, chr.EquipList.Count - 1), EquipUiMod.Column); 
          }
          return FSharpFunc<Tuple<bool, bool>, ChrPlus>.InvokeFast(UpdateAction, new Tuple<bool,bool>(false, false), chr);
        }));
      }
    }
    /// <summary>
    /// The side grid is fixed at four cells, so it shows at most four slots.
    /// </summary>
    public static void run(ChrPlus chr) {
      UiHelper.OpenGridObj("mainItems").setCnt(EquipUiMod.StorageEachPgeCnt);
      UiHelper.OpenGridObj("sideItems").setCnt(4);
      StorageIdx.Reset();
      ChrEquipIdx.Reset();
      PgeIdx.value = 0;
      IsMain = true;
      RedBg.lerp();
      // Only this first draw passes true to lerp the gray flag.
      Update(true, false, chr);
      EquipUiMod.setPgeIdxf(PgeIdx);
      UiInputMod.setMainUpd(FSharpFunc<Unit, Unit>.FromConverter(_ => {
        if (IsMain) {
          //主菜单
          if (EquipUiMod.isShowPge() && (PgeIdx.Filter.Invoke(null))) {
            StorageIdx.Reset();
            Update(false, false, chr);
            return null;
          }
          if (StorageIdx.Filter.Invoke(null)) {
            Update(false, false, chr);
            return null;
          }
          // Jumping to the slot list is only possible when the character wears something, because
          // removeEquip and Update index EquipList by ChrEquipIdx.
          if (chr.EquipList.Count > 0 && InputResponse.btnDown("x")) {
            //主菜单 -> 跳转
            IsMain = false;
            ChrEquipIdx.Reset();
            Update(false, true, chr);
            return null;
          }
        } else {
          //副菜单
          if (ChrEquipIdx.Filter.Invoke(null)) {
            Update(false, false, chr);
            return null;
          }
          if (InputResponse.btnDown("x")) {
            //副菜单 -> 跳转
            IsMain = true;
            RedBg.lerp();
            Update(false, false, chr);
            return null;
          }
        }
        // Each branch returns null, which is F#'s unit, after at most one redraw per frame.
        return null;
      }));
    }

    /// <summary>
    /// Ignores both arguments and does nothing.
    /// </summary>
    internal sealed class UpdateFactory : OptimizedClosures.FSharpFunc<Tuple<bool, bool>, ChrPlus, Unit> {
      internal UpdateFactory() {
      }
      public override Unit Invoke(Tuple<bool, bool> x, ChrPlus chr) {
        return null;
      }
    }

    /// <summary>
    /// Forwards the tuple's two flags to Update as isLerpGray and isLerpBlue.
    /// </summary>
    internal sealed class UpdateInvoker : OptimizedClosures.FSharpFunc<Tuple<bool, bool>, ChrPlus, Unit> {
      internal UpdateInvoker() {
      }
      public override Unit Invoke(Tuple<bool, bool> x, ChrPlus chr) {
        Update(x.Item1, x.Item2, chr);
        return null;
      }
    }
  }
}
