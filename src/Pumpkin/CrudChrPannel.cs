/*
 * Runs a three-mode screen for building a body from a stored skeleton. Stat 0 picks a skeleton
 * from a paged grid, Stat 1 browses its gifts, and Stat 2 queues extra materials and long-presses
 * to build. All state lives in Bootstrap.UiRegistry behind the static properties, so every closure
 * sees the same cursors, mode and material flags. Refresh redraws the whole screen from that state
 * and wires the buttons for the current mode. The callbacks change Stat or a flag and then invoke
 * Updater, whose type UpdateTupleHandler matches. Reset must run first, and resources are spent
 * only in BuildStarter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Pumpkin {
  public static partial class CrudChrPannel {
    // Grid layout, not implied by the code: five columns, three rows a page.
    public const int Column = 5;
    public const int EachPgeCnt = 15;

    /// <summary>
    /// Shared scale values: Params[0] is the delay before the build timer starts, and Params[1] is
    /// passed to the bone-break sound call in MainUpdate.
    /// </summary>
    static public float[] Params { get { return Bootstrap.UiRegistry.BoxScaleValues; } }
    /// <summary>
    /// Cooldown that spaces out bone-break sounds during the long press. It is reset each time one
    /// plays.
    /// </summary>
    static public ColdTime BoneSfxCd { get { return Bootstrap.UiRegistry.BoneSfxCd; } }
    /// <summary>
    /// Current mode: 0 is the skeleton grid, 1 the gift list, 2 the material list. Refresh,
    /// PageItemSetter, GiftLabelSetter and MainUpdate all branch on it.
    /// </summary>
    static public int Stat { get { return Bootstrap.UiRegistry.BoxCounter; } set { Bootstrap.UiRegistry.BoxCounter = value; } }
    /// <summary>
    /// Cursor inside the current page of the skeleton grid. Refresh maps it to a Skeletons index
    /// through realIdxs.
    /// </summary>
    static public CrossIdx MainIdx { get { return Bootstrap.UiRegistry.CrudEmptyIdx; } }
    static public LineIdx GiftIdx { get { return Bootstrap.UiRegistry.CrudEmptyIdxA; } }
    /// <summary>
    /// Material cursor. Values 0 to ExtraMats.Length-1 select a material, and ExtraMats.Length
    /// selects the coffin, the slot from which building starts.
    /// </summary>
    static public LineIdx MatIdx { get { return Bootstrap.UiRegistry.CrudEmptyIdxB; } }
    /// <summary>
    /// Holds one flag per BodyGiftMod.ExtraMats entry, paired with it by index. True means the
    /// material is queued for the build but not yet paid for.
    /// </summary>
    static public bool[] PutInMats { get { return Bootstrap.UiRegistry.PutInMats; } }
    static public LineIdx PgeIdx { get { return Bootstrap.UiRegistry.CrudMatIdx; } }
    /// <summary>
    /// Hook taking (isLerpGray, isLerpBlue). The mode callbacks invoke it after each state change.
    /// </summary>
    static public FSharpFunc<Tuple<bool, bool>, Unit> Updater { get { return Bootstrap.UiRegistry.Updater; } set { Bootstrap.UiRegistry.Updater = value; } }

    /// <summary>
    /// Returns (owned, cost) for ExtraMats[i]. A skull costs 1 from the character's skull count. A
    /// resource costs the crystal or bone-dust constant, or 1 for any other resource, from
    /// BaseRscDict. Every non-skull entry is cast to ResourceMaterial. Example: a crystal with 4
    /// owned gives (4, ExtraCrystalConsume).
    /// </summary>
    static public Tuple<int, int> matCntInfo(string chrName, int i) {
      ExtraMat mat = BodyGiftMod.ExtraMats[i];
      if (mat is ExtraMat._Skull) {
        return new Tuple<int, int>(SaveData.skullCnt(chrName), 1);
      }
      BaseRsc rsc = ((ExtraMat.ResourceMaterial)mat).item;
      int _num;
      switch (rsc) {
        case BaseRsc.Crystal:
          _num = DistanceLimits.ExtraCrystalConsume;
          break;
        case BaseRsc.BoneDust:
          _num = DistanceLimits.ExtraBoneDustConsume;
          break;
        default:
          _num = 1;
          break;
      }
      return new Tuple<int, int>(SaveData.BaseRscDict[rsc], _num);
    }

    /// <summary>
    /// Rebuilds the screen for the current Stat. isLerpGray drives the gray flag's rect lerp, and
    /// isLerpBlue is not read here. Shared steps run first (grid, big sprite, gift labels, coffin).
    /// Then one mode branch sets the middle text, resource preview and button handlers, and
    /// returns.
    /// </summary>
    static public void Refresh<T>(bool isLerpGray, T isLerpBlue) {
      UiInputMod.ColdTime.reset();
      // Returns before the index lookups below, which need at least one skeleton.
      if (SaveData.Skeletons.Count == 0) {
        return;
      }
      UiManager.setOfst("UP0", 0);
      UiInputMod.stopAX();
      UiManager.closeOpened();
      BaseUiMod.setTopBtn3(Lang.text("棺材"));
      if (Stat != 2) {
        PannelObj ls = UiManager.OpenPannelObj("baseLine");
      }
      // Holds the Skeletons indexes shown on the current page: realIdxs[i] is the entry drawn in
      // cell i.
      int[] realIdxs = PgeUiMod.realIdxs(EachPgeCnt, PgeIdx.ValueStore, SaveData.Skeletons.Count);
      UiManager.OpenGridObj("mainItems").setCnt(EachPgeCnt);
      Tuple<TextImg, IDictionary<string, TextImg>>[] mainItems = UiManager.OpenGridObj("mainItems").activeArr;
      Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new PageItemSetter(realIdxs)).Invoke(mainItems);
      // Save index of the skeleton under the cursor. BuildStarter later removes exactly this
      // entry.
      int boneRealIdx = realIdxs[MainIdx.value];
      Tuple<string, BodyGift[]> tuple = SaveData.Skeletons[boneRealIdx];
      BodyGift[] gifts = tuple.Item2;
      string chrName = tuple.Item1;
      int curGiftLv = SaveDataFunc.giftLv(true, chrName);
      // Gifts counted as learned, read from gifts through ArrayGetter with curGiftLv as the bound.
      // Only these can be boosted by materials.
      BodyGift[] learnedGifts = Utils.op_DotDotGreater<BodyGift>(curGiftLv, new ArrayGetter(gifts));
      // Only the mode that owns the cursor gets its bounds set: the grid uses the page's cell
      // count and the column count, the gift list uses the gift count.
      switch (Stat) {
        case 0:
          MainIdx.SetFilter(realIdxs.Length, Column);
          break;
        case 1:
          GiftIdx.setVerf(gifts.Length);
          break;
      }
      LineIdx idx_ = PgeIdx;
      PgeUiMod.setLtrtf(EachPgeCnt, SaveData.Skeletons.Count, idx_);
      // The page label is needed only when the skeletons span more than one 15-cell page, that is
      // 16 or more.
      if (Stat == 0 && SaveData.Skeletons.Count > EachPgeCnt) {
        PgeUiMod.UpdatePageLabel(EachPgeCnt, PgeIdx.ValueStore, SaveData.Skeletons.Count);
      }
      BaseUiMod.setBigChrSprite.Invoke(new Tuple<bool, bool, string>(true, false, chrName));
      PannelObj giftFlag = UiManager.OpenPannelObj("giftFlagGray");
      IDictionary<string, TextImg> flagTexts = giftFlag.TextByName;
      GameObject bg = flagTexts[(Stat == 1) ? "bgRed" : "bg"].activeGo;
      CSharpFunc.rectLerp.Invoke(new Tuple<GameObject, bool>(giftFlag.TextImage.activeGo, isLerpGray));
      GridObj grid = UiManager.OpenGridObj("gift");
      grid.setCnt(gifts.Length);
      // Returning to mode 0 drops every queued material. Each entry into material mode from the
      // grid then starts empty, and allMatGifts below is empty in mode 0.
      if (Stat == 0) {
        Utils.forDo(PutInMats.Length, new ClearPutInMat());
      }
      // allMatGifts concatenates the gift lists of every queued material. With only a skull queued
      // it equals ExtraMatGiftDict[skull]. GiftLabelSetter marks and lights gifts against it.
      Tuple<ExtraMat, bool>[] matFlags = FSharpFunc<ExtraMat[], bool[]>.InvokeFast<Tuple<ExtraMat, bool>[]>(Utils.zip<ExtraMat, bool>(), BodyGiftMod.ExtraMats, PutInMats);
      BodyGift[] allMatGifts = Utils.join<BodyGift>(Utils.op_BarGreaterGreater<Tuple<ExtraMat, bool>, BodyGift[]>(Utils.filter<Tuple<ExtraMat, bool>>().Invoke(new TupleFlagGetter()).Invoke(matFlags), new GiftsForMat()));
      Utils.iteri<BodyGift>().Invoke(new GiftLabelSetter(chrName, curGiftLv, grid, allMatGifts)).Invoke(gifts);
      if (Stat != 1) {
        GameObject leftArrow = UiManager.OpenPannelObj("(...)dfn").TextByName["toLeftArrow"].activeGo;
      }
      PannelObj coffin = UiManager.OpenPannelObj("coffin");
      // The long-press fill starts empty on every redraw, and MainUpdate fills it while the build
      // button is held.
      coffin.TextByName["redImg"].img.fillAmount = 0f;
      if (Stat != 2) {
        GameObject frame = UiManager.OpenPannelObj("frame").TextImage.activeGo;
      } else {
        GameObject frame2 = UiManager.OpenPannelObj("frame2").TextImage.activeGo;
      }
      if (Stat == 0) {
        RedBg.up();
        BaseUiMod.setRsc(true, BaseRsc.Meat, 0);
        BaseUiMod.setMiddleText(false, UiTool.joinBy(Utils.NewLine, UiTool.chrInfo(chrName)));
        BottomBtn.openBtnA(Lang.text("加入材料"));
        // Tutorial hint, shown while the FstBattle flag is set and fewer than three characters
        // have been built. The current count is inserted in blue.
        if (SaveData.OtherTutDict[OtherTutTyp.FstBattle] && SaveData.ChrPluss.Count < 3) {
          Text tutText = UiManager.OpenPannelObj("tutBlackMid").TextByName["text"].text;
          FSharpFunc<string[], string> texts = Lang.texts;
          string[] values = new string[2];
          values[0] = UiTool.blueStr(Lang.text("制作尸体"));
          string id = SaveData.ChrPluss.Count.ToString(null, CultureInfo.InvariantCulture);
          values[1] = UiManager.hexC("blue").Invoke(id);
          tutText.text = texts.Invoke(values);
        }
        // X opens gift mode and A opens material mode. Both callbacks push a back action returning
        // here.
        UiInputMod.setOnBtnX(new OpenGiftModeCallback());
        UiInputMod.setOnBtnA(new OpenMatModeCallback());
        return;
      }
      if (Stat == 1) {
        // Describes the gift under the cursor, marked learned when its index is below curGiftLv.
        // The resource bar previews, as a negative amount, the cost of the material tied to that
        // gift.
        BodyGift gift = gifts[GiftIdx.ValueStore];
        BaseUiMod.giftDesInMiddle(gift, GiftIdx.ValueStore < curGiftLv);
        ExtraMat extraMat = BodyGiftMod.extraMat(gift);
        if (extraMat is ExtraMat.ResourceMaterial) {
          BaseRsc rsc = ((ExtraMat.ResourceMaterial)extraMat).item;
          int _num2;
          switch (rsc) {
            case BaseRsc.Crystal:
              _num2 = DistanceLimits.ExtraCrystalConsume;
              break;
            case BaseRsc.BoneDust:
              _num2 = DistanceLimits.ExtraBoneDustConsume;
              break;
            default:
              _num2 = 1;
              break;
          }
          BaseUiMod.setRsc(true, rsc, -_num2);
        } else {
          BaseUiMod.setSkullRsc(true, chrName, -1);
        }
        BottomBtn.openBtnA(Lang.text("加入材料"));
        // A switches to material mode, keeping the queued materials and the material cursor.
        UiInputMod.setOnBtnA(new EnterMatModeCallback());
        return;
      }
      if (Stat == 2) {
        RedBg.down();
        UiInputMod.setOnBtnX(new EnterGiftModeCallback());
        // Meat cost of the build, previewed as a negative amount and captured for BuildStarter.
        int meatConsume = SaveDataFunc.meatConsume();
        BaseUiMod.setRsc(true, BaseRsc.Meat, -meatConsume);
        Tuple<TextImg, IDictionary<string, TextImg>>[] crudInfo = UiManager.OpenGridObj("crudInfo").activeArr;
        Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new CrossMarkSetter(chrName)).Invoke(crudInfo);
        // Cursor on the coffin slot: the checks below decide whether the build can start.
        if (MatIdx.ValueStore == BodyGiftMod.ExtraMats.Length) {
          GameObject cross = coffin.TextByName["cross"].activeGo;
          // A mummy cannot be built unless the last ExtraMats entry is queued. The check reads the
          // last PutInMats flag.
          if (string.Equals(chrName, "mummy") && !PutInMats[PutInMats.Length - 1]) {
            BottomBtn.openAlertLtrt.Invoke(Lang.text("该具肉体必须放入灵魂结晶"));
            return;
          }
          // With enough meat the build button appears. A long press runs BuildStarter with values
          // captured now, including boneRealIdx and learnedGifts.
          if (SaveData.BaseRscDict[BaseRsc.Meat] >= meatConsume) {
            string text2 = Lang.text("开始构建");
            FSharpFunc<string, Unit> openBtn;
            // The plain button is used while the FstBattle flag is set, the red variant otherwise.
            // The extra-materials hint shows only in the former case.
            if (SaveData.OtherTutDict[OtherTutTyp.FstBattle]) {
              openBtn = new OpenBtnAction();
            } else {
              openBtn = new OpenRedBtnAction();
            }
            openBtn.Invoke(text2);
            if (SaveData.OtherTutDict[OtherTutTyp.FstBattle]) {
              UiManager.OpenPannelObj("extraMatNotNecessary").TextByName["text"].text.text = UiTool.blueStr(Lang.text("额外素材并非必要"));
            }
            UiInputMod.setOnPressALong(new BuildStarter(boneRealIdx, chrName, learnedGifts, meatConsume));
            return;
          }
          BottomBtn.openAlertLtrt.Invoke(Lang.text("肉块不足"));
          return;
        }
        // A queued material can only be unqueued from here.
        if (PutInMats[MatIdx.ValueStore]) {
          BottomBtn.openLtrtBtnA(Lang.text("移出"));
          UiInputMod.setOnBtnA(new RemoveMatOnClick());
          return;
        }
        // An unqueued material may be queued only if it is affordable (owned minus cost not
        // negative; for example, 3 owned at cost 3 passes) and it affects at least one learned
        // gift.
        Tuple<int, int> cntInfo = matCntInfo(chrName, MatIdx.ValueStore);
        int consume = cntInfo.Item2;
        int owned = cntInfo.Item1;
        if (owned - consume >= 0) {
          BodyGift[] matGifts = BodyGiftMod.ExtraMatGiftDict[BodyGiftMod.ExtraMats[MatIdx.ValueStore]];
          // Keeps the learned gifts that appear in this material's gift list. An empty result
          // means queuing would change nothing.
          BodyGift[] effectiveGifts = Utils.filter<BodyGift>().Invoke(new MatGiftFilter(matGifts)).Invoke(learnedGifts);
          if (effectiveGifts.Length == 0) {
            BottomBtn.openAlertLtrt.Invoke(Lang.text("没有效果"));
            return;
          }
          BottomBtn.openLtrtBtnA(Lang.text("放入"));
          UiInputMod.setOnBtnA(new AddMatOnClick());
          return;
        }
        // Unaffordable: picks the shortage alert key for this material. Resources not listed fall
        // to the default key.
        ExtraMat mat = BodyGiftMod.ExtraMats[MatIdx.ValueStore];
        string alert;
        if (mat is ExtraMat._Skull) {
          alert = "没有头骨";
        } else {
          switch (((ExtraMat.ResourceMaterial)mat).item) {
            case BaseRsc.Crystal:
              alert = "灵魂结晶不足";
              break;
            case BaseRsc.Herb:
              alert = "没有药草";
              break;
            case BaseRsc.BoneDust:
              alert = "骨粉不足";
              break;
            case BaseRsc.Heart:
              alert = "没有心脏";
              break;
            case BaseRsc.Blood:
              alert = "没有血液";
              break;
            default:
              alert = "";
              break;
          }
        }
        BottomBtn.openAlertLtrt.Invoke(Lang.text(alert));
      }
    }

    /// <summary>
    /// Enters the screen in mode 0 on the first page and first cell, with the gift cursor at 0 and
    /// the material cursor on the coffin slot. It draws with the gray lerp on and installs
    /// MainUpdate as the per-frame handler.
    /// </summary>
    static public void Reset() {
      Stat = 0;
      MainIdx.Reset();
      GiftIdx.value = 0;
      MatIdx.value = BodyGiftMod.ExtraMats.Length;
      PgeIdx.value = 0;
      RedBg.lerp();
      Refresh<bool>(true, false);
      UiInputMod.setMainUpd(new MainUpdate());
    }

    internal sealed class AlwaysFalse : FSharpFunc<int, bool> {
      public override bool Invoke(int _arg1) {
        return false;
      }
    }

    internal sealed class NoopUpdate : FSharpFunc<Tuple<bool, bool>, Unit> {
      public override Unit Invoke(Tuple<bool, bool> x) {
        return null;
      }
    }

    internal sealed class SelBoxSetter : FSharpFunc<GameObject, Unit> {
      public override Unit Invoke(GameObject go) {
        BaseUiMod.setSelBox(go);
        return null;
      }
    }

    internal sealed class LockBoxSetter : FSharpFunc<GameObject, Unit> {
      public override Unit Invoke(GameObject go) {
        BaseUiMod.setLockBox(go);
        return null;
      }
    }

    /// <summary>
    /// Fills skeleton-grid cell i. The cell under MainIdx gets a selection box in mode 0 and a lock
    /// box in the other modes. Cells with no entry in realIdxs, as on a short last page, take the
    /// empty branch.
    /// </summary>
    internal sealed class PageItemSetter : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
      public int[] realIdxs;
      internal PageItemSetter(int[] realIdxs) {
        this.realIdxs = realIdxs;
      }
      public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
        TextImg item1 = tupledArg.Item1;
        IDictionary<string, TextImg> item2 = tupledArg.Item2;
        if (i == MainIdx.value) {
          FSharpFunc<GameObject, Unit> setBox;
          if (Stat == 0) {
            setBox = new SelBoxSetter();
          } else {
            setBox = new LockBoxSetter();
          }
          setBox.Invoke(item1.go);
        }
        if (i < realIdxs.Length) {
          BaseUiMod.skeletonObj(item2, SaveData.Skeletons[realIdxs[i]].Item1);
          return null;
        }
        GameObject empty = item2["empty"].activeGo;
        return null;
      }
    }

    /// <summary>
    /// Index lookup into a skeleton's gifts, used to produce learnedGifts.
    /// </summary>
    internal sealed class ArrayGetter : FSharpFunc<int, BodyGift> {
      public BodyGift[] array;
      internal ArrayGetter(BodyGift[] array) {
        this.array = array;
      }
      public override BodyGift Invoke(int index) {
        return ArrayModule.Get<BodyGift>(array, index);
      }
    }

    /// <summary>
    /// Clears one material flag, run over every index through Utils.forDo.
    /// </summary>
    internal sealed class ClearPutInMat : FSharpFunc<int, Unit> {
      public override Unit Invoke(int i) {
        PutInMats[i] = false;
        return null;
      }
    }

    /// <summary>
    /// Keeps the paired (material, flag) entries whose flag is set.
    /// </summary>
    internal sealed class TupleFlagGetter : FSharpFunc<Tuple<ExtraMat, bool>, bool> {
      public override bool Invoke(Tuple<ExtraMat, bool> tupledArg) {
        return tupledArg.Item2;
      }
    }

    /// <summary>
    /// Maps a queued material to its gift list. ExtraMatGiftDict is indexed directly, so each
    /// ExtraMats entry needs a key there.
    /// </summary>
    internal sealed class GiftsForMat : FSharpFunc<Tuple<ExtraMat, bool>, BodyGift[]> {
      public override BodyGift[] Invoke(Tuple<ExtraMat, bool> tupledArg) {
        return BodyGiftMod.ExtraMatGiftDict[tupledArg.Item1];
      }
    }

    /// <summary>
    /// Equality predicate for Utils.exists. EqualsGiftForMat, EqualsGiftForBody, EqualsLearnedGift
    /// and EqualsGiftMat make the same comparison for other call sites.
    /// </summary>
    internal sealed class EqualsGift : FSharpFunc<BodyGift, bool> {
      public BodyGift x;
      internal EqualsGift(BodyGift x) {
        this.x = x;
      }
      public override bool Invoke(BodyGift y) {
        return x == y;
      }
    }

    internal sealed class EqualsGiftForMat : FSharpFunc<BodyGift, bool> {
      public BodyGift x;
      internal EqualsGiftForMat(BodyGift x) {
        this.x = x;
      }
      public override bool Invoke(BodyGift y) {
        return x == y;
      }
    }

    internal sealed class EqualsGiftForBody : FSharpFunc<BodyGift, bool> {
      public BodyGift x;
      internal EqualsGiftForBody(BodyGift x) {
        this.x = x;
      }
      public override bool Invoke(BodyGift y) {
        return x == y;
      }
    }

    /// <summary>
    /// Writes the label and colour of gift i. In mode 1 the cursor gift is prefixed with Mark1.
    /// Mark4 is appended when a queued material lists the gift and i &lt;= curGiftLv.
    /// </summary>
    internal sealed class GiftLabelSetter : OptimizedClosures.FSharpFunc<int, BodyGift, Unit> {
      public string chrName;
      public int curGiftLv;
      public GridObj giftGrid;
      public BodyGift[] allMatGifts;
      internal GiftLabelSetter(string chrName, int curGiftLv, GridObj giftGrid, BodyGift[] allMatGifts) {
        this.chrName = chrName;
        this.curGiftLv = curGiftLv;
        this.giftGrid = giftGrid;
        this.allMatGifts = allMatGifts;
      }
      public override Unit Invoke(int i, BodyGift x) {
        Text item2 = giftGrid.activeArr[i].Item2["text"].text;
        string text21 = UiTool.nonBreakSpace(Lang.text(Utils.enumStr<BodyGift>(x)));
        if (Stat == 1 && i == GiftIdx.ValueStore) {
          text21 = UiTool.Mark1 + text21;
        }
        string text32 = text21;
        if (Utils.exists<BodyGift>().Invoke(new EqualsGift(x)).Invoke(allMatGifts) && i <= curGiftLv) {
          text32 += UiTool.Mark4;
        }
        item2.text = text32;
        Transform child = item2.transform.GetChild(0);
        string text;
        // Colour keys: gifts at or past the learned level are gray. Otherwise mode 0 darkens all
        // gifts and mode 1 lights only the cursor gift. Mode 2 lights gifts of the material under
        // the cursor, or on the coffin slot the gifts of any queued material. An empty key means
        // lit: the child is shown and the colour is left unchanged.
        if (i >= SaveDataFunc.giftLv(true, chrName)) {
          text = "gray";
        } else if (Stat == 0) {
          text = "dark";
        } else if (Stat == 1) {
          text = ((i == GiftIdx.ValueStore) ? "" : "dark");
        } else if (MatIdx.ValueStore < BodyGiftMod.ExtraMats.Length) {
          BodyGift[] matGifts = BodyGiftMod.ExtraMatGiftDict[BodyGiftMod.ExtraMats[MatIdx.ValueStore]];
          text = (Utils.exists<BodyGift>().Invoke(new EqualsGiftForMat(x)).Invoke(matGifts) ? "" : "dark");
        } else {
          text = (Utils.exists<BodyGift>().Invoke(new EqualsGiftForBody(x)).Invoke(allMatGifts) ? "" : "dark");
        }
        if (string.Equals(text, "")) {
          child.gameObject.SetActive(true);
          return null;
        }
        child.gameObject.SetActive(false);
        item2.color = UiManager.c(text);
        return null;
      }
    }

    /// <summary>
    /// Back action pushed by OpenGiftModeCallback. It returns to mode 0, whose redraw clears queued
    /// materials.
    /// </summary>
    internal sealed class ResetToNormalCallback : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit unitVar0) {
        Stat = 0;
        RedBg.lerp();
        return Updater.Invoke(new Tuple<bool, bool>(false, false));
      }
    }

    /// <summary>
    /// X in mode 0 enters gift mode at the first gift and redraws with isLerpBlue true. It then
    /// runs the gift tutorial step and pushes a back action to mode 0.
    /// </summary>
    internal sealed class OpenGiftModeCallback : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit unitVar0) {
        Stat = 1;
        GiftIdx.value = 0;
        Updater.Invoke(new Tuple<bool, bool>(false, true));
        TutPannel.runBoneMemory2();
        BackMod.add(new ResetToNormalCallback());
        return null;
      }
    }

    internal sealed class ClearPutInMatIndex : FSharpFunc<int, Unit> {
      public override Unit Invoke(int i) {
        PutInMats[i] = false;
        return null;
      }
    }

    /// <summary>
    /// Back action pushed by OpenMatModeCallback, with the same steps as ResetToNormalCallback.
    /// </summary>
    internal sealed class ResetModeCallback : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit unitVar0) {
        Stat = 0;
        RedBg.lerp();
        return Updater.Invoke(new Tuple<bool, bool>(false, false));
      }
    }

    /// <summary>
    /// A in mode 0 enters material mode with no queued materials and the cursor on the coffin slot,
    /// so the build prompt shows first.
    /// </summary>
    internal sealed class OpenMatModeCallback : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit unitVar0) {
        Stat = 2;
        Utils.forDo(PutInMats.Length, new ClearPutInMatIndex());
        MatIdx.value = BodyGiftMod.ExtraMats.Length;
        RedBg.lerp();
        Updater.Invoke(new Tuple<bool, bool>(false, false));
        TutPannel.runCrudChr();
        BackMod.add(new ResetModeCallback());
        return null;
      }
    }

    /// <summary>
    /// A in mode 1 switches to material mode, keeping queued materials and the material cursor. It
    /// pushes no back action.
    /// </summary>
    internal sealed class EnterMatModeCallback : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit unitVar0) {
        Stat = 2;
        RedBg.lerp();
        Updater.Invoke(new Tuple<bool, bool>(false, false));
        TutPannel.runCrudChr();
        return null;
      }
    }

    /// <summary>
    /// X in mode 2 goes back to the gift list at its first entry. Queued materials stay, since only
    /// mode 0 clears them.
    /// </summary>
    internal sealed class EnterGiftModeCallback : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit unitVar0) {
        Stat = 1;
        GiftIdx.value = 0;
        Updater.Invoke(new Tuple<bool, bool>(false, false));
        TutPannel.runBoneMemory2();
        return null;
      }
    }

    /// <summary>
    /// Draws material cell i, with i indexing both PutInMats and ExtraMats, so the crudInfo grid
    /// can hold at most ExtraMats.Length cells. Queued cells show Mark4, others Mark2, plus a
    /// "cost/owned" count.
    /// </summary>
    internal sealed class CrossMarkSetter : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
      public string chrName;
      internal CrossMarkSetter(string chrName) {
        this.chrName = chrName;
      }
      public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
        TextImg item2 = tupledArg.Item1;
        IDictionary<string, TextImg> item3 = tupledArg.Item2;
        if (i == MatIdx.ValueStore) {
          BaseUiMod.setCrossSelBox(item2.go);
        }
        string mark;
        if (PutInMats[i]) {
          mark = UiTool.Mark4;
        } else {
          mark = UiTool.Mark2;
        }
        item3["mark1"].text.text = mark;
        Tuple<int, int> tuple2 = matCntInfo(chrName, i);
        int item5 = tuple2.Item2;
        int item6 = tuple2.Item1;
        string text2 = item5.ToString(null, CultureInfo.InvariantCulture) + "/" + item6.ToString(null, CultureInfo.InvariantCulture);
        CSharpFunc.setCenterText.Invoke(new Tuple<GameObject, string>(item3["center"].activeGo, text2));
        // Example: cost 2 with 1 owned shows "2/1" in the alert colour, while 2 owned shows "2/2"
        // in light.
        item3["cnt"].text.color = UiManager.c((item6 - item5 >= 0) ? "light" : uiColStr.Alert);
        return null;
      }
    }

    /// <summary>
    /// Button openers chosen in mode 2 by the FstBattle flag.
    /// </summary>
    internal sealed class OpenBtnAction : FSharpFunc<string, Unit> {
      public override Unit Invoke(string str) {
        BottomBtn.openBtnA(str);
        return null;
      }
    }

    internal sealed class OpenRedBtnAction : FSharpFunc<string, Unit> {
      public override Unit Invoke(string str) {
        BottomBtn.openLtrtBtnARed(str);
        return null;
      }
    }

    /// <summary>
    /// Runs over PutInMats at build time and pays for each queued material: its resource cost (from
    /// the same table as matCntInfo) or one skull. Unqueued entries are skipped.
    /// </summary>
    internal sealed class RemoveMatAction : OptimizedClosures.FSharpFunc<int, bool, Unit> {
      public string chrName;
      internal RemoveMatAction(string chrName) {
        this.chrName = chrName;
      }
      public override Unit Invoke(int i, bool x) {
        if (!x) {
          return null;
        }
        ExtraMat extraMat = BodyGiftMod.ExtraMats[i];
        if (extraMat is ExtraMat.ResourceMaterial) {
          BaseRsc item2 = ((ExtraMat.ResourceMaterial)extraMat).item;
          int _num3;
          switch (item2) {
            case BaseRsc.Crystal:
              _num3 = DistanceLimits.ExtraCrystalConsume;
              break;
            case BaseRsc.BoneDust:
              _num3 = DistanceLimits.ExtraBoneDustConsume;
              break;
            default:
              _num3 = 1;
              break;
          }
          SaveData.BaseRscDict[item2] = SaveData.BaseRscDict[item2] - _num3;
          return null;
        }
        SaveData.chgSkullCnt(chrName, -1);
        return null;
      }
    }

    internal sealed class TupleFlagOfMat : FSharpFunc<Tuple<ExtraMat, bool>, bool> {
      public override bool Invoke(Tuple<ExtraMat, bool> tupledArg) {
        return tupledArg.Item2;
      }
    }

    internal sealed class TupleMatOfMat : FSharpFunc<Tuple<ExtraMat, bool>, ExtraMat> {
      public override ExtraMat Invoke(Tuple<ExtraMat, bool> tupledArg) {
        return tupledArg.Item1;
      }
    }

    /// <summary>
    /// Looks up a material's gift list through Utils.dictGet.
    /// </summary>
    internal sealed class GiftsOfMat : FSharpFunc<ExtraMat, BodyGift[]> {
      public IDictionary<ExtraMat, BodyGift[]> dictionary;
      internal GiftsOfMat(IDictionary<ExtraMat, BodyGift[]> dictionary) {
        this.dictionary = dictionary;
      }
      public override BodyGift[] Invoke(ExtraMat index) {
        return Utils.dictGet<ExtraMat, BodyGift[]>(dictionary, index);
      }
    }

    internal sealed class EqualsLearnedGift : FSharpFunc<BodyGift, bool> {
      public BodyGift x;
      internal EqualsLearnedGift(BodyGift x) {
        this.x = x;
      }
      public override bool Invoke(BodyGift y) {
        return x == y;
      }
    }

    /// <summary>
    /// Keeps only material gifts the skeleton has learned, so unlearned gifts are not granted.
    /// </summary>
    internal sealed class LearnedGiftFilter : FSharpFunc<BodyGift, bool> {
      public BodyGift[] learnedGifts;
      internal LearnedGiftFilter(BodyGift[] learnedGifts) {
        this.learnedGifts = learnedGifts;
      }
      public override bool Invoke(BodyGift x) {
        return Utils.exists<BodyGift>().Invoke(new EqualsLearnedGift(x)).Invoke(learnedGifts);
      }
    }

    /// <summary>
    /// Build chain step after the initial wait. It stamps the start time into the shared ref, calls
    /// RedBg.midCore and shows the constructing text.
    /// </summary>
    internal sealed class StartBuildTimer : FSharpFunc<Unit, Unit> {
      public FSharpRef<float> startTime;
      internal StartBuildTimer(FSharpRef<float> startTime) {
        this.startTime = startTime;
      }
      public override Unit Invoke(Unit unitVar0) {
        startTime.contents = Time.realtimeSinceStartup;
        RedBg.midCore(132.1f);
        UiManager.OpenPannelObj("constructing").TextByName["text"].text.text = Lang.text("构建中") + "...";
        return null;
      }
    }

    /// <summary>
    /// True once more than one second of real time, unaffected by Time.timeScale, has passed since
    /// the stamp. Stamped at 10.0, it turns true after 11.0.
    /// </summary>
    internal sealed class BuildDoneCondition : FSharpFunc<Unit, bool> {
      public FSharpRef<float> startTime;
      internal BuildDoneCondition(FSharpRef<float> startTime) {
        this.startTime = startTime;
      }
      public override bool Invoke(Unit unitVar0) {
        return Time.realtimeSinceStartup > startTime.contents + 1f;
      }
    }

    /// <summary>
    /// Action for the condition task, which does nothing once the condition holds.
    /// </summary>
    internal sealed class EmptyUnitHandler : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit a) {
        Utils.empf<Unit>(a);
        return null;
      }
    }

    /// <summary>
    /// Final task. It refreshes coffins and resets the grid cursor, since the list has shrunk. It
    /// then adds the character template, closes the UI, restores input and steps back once. A
    /// second back step follows when no skeletons remain or eight characters exist.
    /// </summary>
    internal sealed class BuildFinishAction : FSharpFunc<Unit, Unit> {
      public string chrName;
      internal BuildFinishAction(string chrName) {
        this.chrName = chrName;
      }
      public override Unit Invoke(Unit unitVar0) {
        OssuaryScene.updCoffins();
        MainIdx.Reset();
        ChrObjs.addChrTmplt(chrName);
        UiManager.closeOpened();
        CamPaint.toGray();
        InputAuthMod.BackInput();
        BackMod.InvokeTopBackAction();
        if (SaveData.Skeletons.Count == 0 || SaveData.ChrPluss.Count == 8) {
          BackMod.InvokeTopBackAction();
        }
        return null;
      }
    }

    internal sealed class BuildStarter : FSharpFunc<Unit, Unit> {
      public int boneRealIdx;
      public string chrName;
      public BodyGift[] learnedGifts;
      public int meatConsume;
      internal BuildStarter(int boneRealIdx, string chrName, BodyGift[] learnedGifts, int meatConsume) {
        this.boneRealIdx = boneRealIdx;
        this.chrName = chrName;
        this.learnedGifts = learnedGifts;
        this.meatConsume = meatConsume;
      }
      public override Unit Invoke(Unit unitVar0) {
        // Pays the meat and removes the skeleton by the save index captured at the last Refresh.
        SaveData.BaseRscDict[BaseRsc.Meat] = SaveData.BaseRscDict[BaseRsc.Meat] - meatConsume;
        SaveData.Skeletons.RemoveAt(boneRealIdx);
        // Materials are paid for only here; queuing them in mode 2 spent nothing.
        Utils.iteri<bool>().Invoke(new RemoveMatAction(chrName)).Invoke(PutInMats);
        Tuple<ExtraMat, bool>[] matFlags = FSharpFunc<ExtraMat[], bool[]>.InvokeFast<Tuple<ExtraMat, bool>[]>(Utils.zip<ExtraMat, bool>(), BodyGiftMod.ExtraMats, PutInMats);
        // Gains are the gifts of queued materials that the skeleton has learned. A material
        // listing two gifts, one of them learned, grants one.
        ExtraMat[] putInMats = Utils.op_BarGreaterGreater<Tuple<ExtraMat, bool>, ExtraMat>(Utils.filter<Tuple<ExtraMat, bool>>().Invoke(new TupleFlagOfMat()).Invoke(matFlags), new TupleMatOfMat());
        IDictionary<ExtraMat, BodyGift[]> dictionary = BodyGiftMod.ExtraMatGiftDict;
        BodyGift[] matGifts = Utils.join<BodyGift>(Utils.op_BarGreaterGreater<ExtraMat, BodyGift[]>(putInMats, new GiftsOfMat(dictionary)));
        BodyGift[] gainedGifts = Utils.filter<BodyGift>().Invoke(new LearnedGiftFilter(learnedGifts)).Invoke(matGifts);
        SaveData.ChrPluss.Add(SaveDataFunc.chrPlus(chrName, gainedGifts));
        SoundEffects.playGo("crudBody");
        CamPaint.normalImm();
        // The new character is the last ChrPluss entry, so Count - 1 is its index.
        OssuaryScene.crudBlood(SaveData.ChrPluss.Count - 1);
        OssuaryScene.updCoffinsOnCrud(SaveData.ChrPluss.Count - 1);
        TutPannel.setTut(OtherTutTyp.CrudChr);
        UiManager.closeOpened();
        // Input stays stopped until BuildFinishAction calls InputAuthMod.BackInput.
        InputAuthMod.stopInput();
        // Shared by reference, so the condition sees the stamp StartBuildTimer writes rather than
        // the initial 0.
        FSharpRef<float> startTime = new FSharpRef<float>(0f);
        // Runs in order: wait Params[0] and stamp, wait until the one-second condition holds, then
        // finish.
        Utils.excuteTaskArr<TaskArr>(new TaskArr(new Task[] {
          Utils.waitTask(Params[0], new StartBuildTimer(startTime)),
          Utils.condTask(new BuildDoneCondition(startTime), new EmptyUnitHandler()),
          Utils.funcTask(new BuildFinishAction(chrName))
        }));
        return null;
      }
    }

    /// <summary>
    /// A on a queued material unqueues it and redraws. Nothing had been spent, so nothing is
    /// refunded.
    /// </summary>
    internal sealed class RemoveMatOnClick : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit unitVar0) {
        PutInMats[MatIdx.ValueStore] = false;
        return Updater.Invoke(new Tuple<bool, bool>(false, false));
      }
    }

    internal sealed class EqualsGiftMat : FSharpFunc<BodyGift, bool> {
      public BodyGift x;
      internal EqualsGiftMat(BodyGift x) {
        this.x = x;
      }
      public override bool Invoke(BodyGift y) {
        return x == y;
      }
    }

    /// <summary>
    /// Keeps the gifts that appear in one material's gift list.
    /// </summary>
    internal sealed class MatGiftFilter : FSharpFunc<BodyGift, bool> {
      public BodyGift[] matGifts;
      internal MatGiftFilter(BodyGift[] matGifts) {
        this.matGifts = matGifts;
      }
      public override bool Invoke(BodyGift x) {
        return Utils.exists<BodyGift>().Invoke(new EqualsGiftMat(x)).Invoke(matGifts);
      }
    }

    /// <summary>
    /// Queues the material under the cursor. Refresh showed this button only after the
    /// affordability and effect checks.
    /// </summary>
    internal sealed class AddMatOnClick : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit unitVar0) {
        PutInMats[MatIdx.ValueStore] = true;
        return Updater.Invoke(new Tuple<bool, bool>(false, false));
      }
    }

    /// <summary>
    /// Has Updater's type and forwards the tuple to Refresh.
    /// </summary>
    internal sealed class UpdateTupleHandler : FSharpFunc<Tuple<bool, bool>, Unit> {
      public override Unit Invoke(Tuple<bool, bool> x) {
        Refresh<bool>(x.Item1, x.Item2);
        return null;
      }
    }

    /// <summary>
    /// Per-frame handler installed by Reset. At most one redraw branch acts per frame: when the
    /// current mode's index FilterStore returns true, the screen is redrawn.
    /// </summary>
    internal sealed class MainUpdate : FSharpFunc<Unit, Unit> {
      public override Unit Invoke(Unit unitVar0) {
        if (Stat == 0 && MainIdx.FilterStore.Invoke(null)) {
          Refresh<bool>(false, false);
          return null;
        }
        // Page changes are polled only when there is more than one page, and they move the cursor
        // to the first cell before redrawing.
        if (Stat == 0 && SaveData.Skeletons.Count > EachPgeCnt && PgeIdx.FilterStore.Invoke(null)) {
          MainIdx.Reset();
          Refresh<bool>(false, false);
          return null;
        }
        if (Stat == 1 && GiftIdx.FilterStore.Invoke(null)) {
          Refresh<bool>(false, false);
          return null;
        }
        // While the FstBattle flag is set the material cursor is not polled, so it stays on the
        // coffin slot set by OpenMatModeCallback.
        if (!SaveData.OtherTutDict[OtherTutTyp.FstBattle] && Stat == 2 && MatIdx.FilterStore.Invoke(null)) {
          Refresh<bool>(false, false);
          return null;
        }
        // Long-press feedback fills the coffin image with the button's bar value. Once the bar
        // passes 0.1 it plays a random bone-break clip, no faster than BoneSfxCd allows.
        if (Stat == 2 && MatIdx.ValueStore == BodyGiftMod.ExtraMats.Length && BottomBtn.isBtnOn()) {
          if (BoneSfxCd.isOver && BottomBtn.btnBarValue() > 0.1f) {
            BoneSfxCd.reset();
            SoundEffects.play(SoundEffects.BaseAudioSrc, Utils.rdmEle<AudioClip>(SoundEffects.SfxArrDict["boneBreak"]), 1f, Params[1]);
          }
          UiManager.OpenPannelObj("coffin").TextByName["redImg"].img.fillAmount = BottomBtn.btnBarValue();
        }
        return null;
      }
    }
  }
}
