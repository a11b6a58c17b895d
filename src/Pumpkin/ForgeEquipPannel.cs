/*
 * Drives a forge screen over stored equipment in two modes, chosen by the shared IsForge flag. In
 * browsing mode, paging and slot moves redraw the storage grid; in forge mode, a job menu offers
 * recasting with iron, upgrading with gold or melting for iron. run resets the shared cursors and
 * installs ForgeMainUpdate as the per-frame handler; that handler polls the cursor objects and
 * calls Refresh, which rebuilds the whole screen each time. Refresh binds A to one of the action
 * objects, which change SaveData and then invoke the top back action; entering forge mode pushes
 * ForgeExitHandler, which returns to browsing.
 */
namespace Pumpkin {
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Pumpkin;
using System;
using System.Collections.Generic;
using UnityEngine;

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class ForgeEquipPannel
{
  /// <summary>
  /// Every member here forwards to Bootstrap.UiRegistry, so this screen's cursor and mode state
  /// lives there; this one is the slot cursor within the current storage page.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
  public static CrossIdx StorageIdx
  {
    get
    {
      return global::Bootstrap.UiRegistry.BloodEmptyCrossIdx;
    }
  }

  /// <summary>
  /// Page cursor; its ValueStore is the page number passed to updStorage and curRealIdxInStorage.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
  public static LineIdx PgeIdx
  {
    get
    {
      return global::Bootstrap.UiRegistry.BloodEmptyLineIdxA;
    }
  }

  /// <summary>
  /// Cursor into Datas for the forge job menu.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
  public static LineIdx ForgeIdx
  {
    get
    {
      return global::Bootstrap.UiRegistry.ForgeIdx;
    }
  }

  /// <summary>
  /// False while browsing, true in forge mode; ForgeMainUpdate sets it on A, and ForgeExitHandler
  /// and run clear it.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
  public static bool IsForge
  {
    get
    {
      return global::Bootstrap.UiRegistry.IsForge;
    }

    set
    {
      global::Bootstrap.UiRegistry.IsForge = value;
    }
  }

  /// <summary>
  /// Job keys; each is shown through Lang.text and also compared against the literal keys in
  /// Refresh, so a key that matches none of them gets no branch.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
  public static string[] Datas
  {
    get
    {
      return global::Bootstrap.UiRegistry.Datas;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
  public static FSharpFunc<Unit, Unit> UpdateCallback
  {
    get
    {
      return global::Bootstrap.UiRegistry.ForgeSelectHandler;
    }

    set
    {
      global::Bootstrap.UiRegistry.ForgeSelectHandler = value;
    }
  }

  /// <summary>
  /// Rebuilds the screen from the current cursors and mode. It indexes SaveData.Equips with the
  /// selected real index, so it needs at least one stored item; ForgeExitHandler checks the count
  /// before calling it.
  /// </summary>
  public static void Refresh()
  {
    // These first three calls run before any panel opens, clearing the previous draw, since
    // Refresh runs on every cursor change.
    UiManager.setOfst("UP0", 0);
    UiInputMod.stopAX();
    UiManager.closeOpened();
    BaseUiMod.setTopBtn3(Lang.text("锻造台"));
    PannelObj o = UiManager.OpenPannelObj("frame");
    PannelObj pannelObj1 = o;
    PannelObj o1 = UiManager.OpenPannelObj("border");
    PannelObj pannelObj2 = o1;
    // Redraw the grid for the current page, then mark the cursor slot: a lock box while forging, a
    // select box while browsing.
    EquipUiMod.updStorage(ForgeEquipPannel.PgeIdx.ValueStore, ForgeEquipPannel.StorageIdx, (FSharpOption<string>) null);
    (!ForgeEquipPannel.IsForge ? (FSharpFunc<GameObject, Unit>) new ForgeEquipPannel.SelectBoxHighlighter() : (FSharpFunc<GameObject, Unit>) new ForgeEquipPannel.LockBoxHighlighter()).Invoke(UiManager.OpenGridObj("mainItems").activeArr[ForgeEquipPannel.StorageIdx.value].Item1.go);
    // Map the slot on the current page to an index into SaveData.Equips; the actions capture this
    // index, not the slot.
    int num = EquipUiMod.curRealIdxInStorage(ForgeEquipPannel.StorageIdx.value, ForgeEquipPannel.PgeIdx.ValueStore);
    EquipPlus equip = SaveData.Equips[num];
    // At the forge: the jobs and their costs. Otherwise the stored equipment is browsed.
    if (ForgeEquipPannel.IsForge)
    {
      RedBg.down();
      // The menu shows translated jobs with ForgeIdx preselected; the description uses the
      // untranslated key with a D_ prefix.
      BaseUiMod.setMenu(Utils.op_BarGreaterGreater<string, string>(ForgeEquipPannel.Datas, (FSharpFunc<string, string>) new ForgeEquipPannel.Translator()), true, FSharpOption<int>.Some(ForgeEquipPannel.ForgeIdx.ValueStore));
      BaseUiMod.setMiddleText(true, Lang.textNoUpper("D_" + ForgeEquipPannel.Datas[ForgeEquipPannel.ForgeIdx.ValueStore]));
      string str = ForgeEquipPannel.Datas[ForgeEquipPannel.ForgeIdx.ValueStore];
      if (string.Equals(str, "重铸"))
      {
        // Recast cost depends on the item's recast count; setRsc gets it negated, so costs show
        // negative while the melt branch shows its gain positive.
        int num1 = SaveDataFunc.recastIronConsume((int) equip.recastCount);
        BaseUiMod.setRsc(false, BaseRsc.Iron, -num1);
        // Weapons cannot be recast here: only an alert shows and no A handler is set.
        if (equip.nameInfo.Item1 == EquipTyp.Weapon)
        {
          BottomBtn.openAlert.Invoke(Lang.text("专属武器无法重铸"));
        }
        else if (SaveData.BaseRscDict[BaseRsc.Iron] >= num1)
        {
          // The A button and its handler appear only when iron covers the cost.
          BottomBtn.openBtnA(Lang.text("锻造"));
          UiInputMod.setOnPressA((FSharpFunc<Unit, Unit>) new ForgeEquipPannel.RecastIronAction(num, equip, num1));
        }
        else
          BottomBtn.openAlert.Invoke(Lang.text("铁块不足"));
      }
      else if (string.Equals(str, "锻造强化"))
      {
        // Level 3 is the ceiling; the alert shows and the gold display is set to 0.
        if (equip.level == 3U)
        {
          BottomBtn.openAlert.Invoke(Lang.text("已经是最高品质"));
          BaseUiMod.setRsc(false, BaseRsc.Gold, 0);
        }
        else
        {
          // Here the button opens before the gold check, but the press handler is set only when
          // gold suffices.
          BottomBtn.openBtnA(Lang.text("锻造"));
          int num1 = DistanceLimits.equipGoldConsume((int) equip.level);
          BaseUiMod.setRsc(false, BaseRsc.Gold, -num1);
          if (SaveData.BaseRscDict[BaseRsc.Gold] >= num1)
            UiInputMod.setOnPressA((FSharpFunc<Unit, Unit>) new ForgeEquipPannel.UpgradeGoldAction(num, equip, num1));
          else
            BottomBtn.openAlert.Invoke(Lang.text("黄金不足"));
        }
      }
      else if (string.Equals(str, "锻造回收"))
      {
        // Melting has no checks: the iron gain from equipBreakIronAdd is shown as positive and
        // wired to EquipBreaker.
        BottomBtn.openBtnA(Lang.text("融化"));
        int ironAdd = SaveDataFunc.equipBreakIronAdd();
        BaseUiMod.setRsc(false, BaseRsc.Iron, ironAdd);
        UiInputMod.setOnPressA((FSharpFunc<Unit, Unit>) new ForgeEquipPannel.EquipBreaker(num, ironAdd));
      }
    }
    else
    {
      // Browsing mode: the page label appears only when paging is shown, and both resources
      // display 0.
      RedBg.up();
      PannelObj o2 = UiManager.OpenPannelObj("baseLine");
      PannelObj pannelObj3 = o2;
      if (EquipUiMod.isShowPge())
        PgeUiMod.UpdatePageLabel(EquipUiMod.StorageEachPgeCnt, ForgeEquipPannel.PgeIdx.ValueStore, SaveData.Equips.Count);
      EquipUiMod.showInMiddleText(equip);
      BaseUiMod.setRsc2(true, BaseRsc.Iron, 0, BaseRsc.Gold, 0);
      BottomBtn.openBtnA(Lang.text("使用锻造台"));
    }
  }

  /// <summary>
  /// Entry point: clears the cursors and mode, draws once, then binds the page cursor, passes 3 to
  /// ForgeIdx.setVerf and installs the per-frame handler.
  /// </summary>
  public static void run()
  {
    ForgeEquipPannel.StorageIdx.Reset();
    ForgeEquipPannel.ForgeIdx.value = 0;
    ForgeEquipPannel.PgeIdx.value = 0;
    ForgeEquipPannel.IsForge = false;
    RedBg.lerp();
    ForgeEquipPannel.Refresh();
    EquipUiMod.setPgeIdxf(ForgeEquipPannel.PgeIdx);
    ForgeEquipPannel.ForgeIdx.setVerf(3);
    UiInputMod.setMainUpd((FSharpFunc<Unit, Unit>) new ForgeEquipPannel.ForgeMainUpdate());
  }

  [Serializable]
  internal sealed class EmptyStep : FSharpFunc<Unit, Unit>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal EmptyStep()
    {
    }

    public override Unit Invoke(Unit unitVar0)
    {
      return (Unit) null;
    }
  }

  /// <summary>
  /// Used by Refresh to mark the cursor slot in forge mode.
  /// </summary>
  [Serializable]
  internal sealed class LockBoxHighlighter : FSharpFunc<GameObject, Unit>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal LockBoxHighlighter()
    {
    }

    public override Unit Invoke(GameObject go)
    {
      BaseUiMod.setLockBox(go);
      return (Unit) null;
    }
  }

  [Serializable]
  internal sealed class SelectBoxHighlighter : FSharpFunc<GameObject, Unit>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal SelectBoxHighlighter()
    {
    }

    public override Unit Invoke(GameObject go)
    {
      BaseUiMod.setSelBox(go);
      return (Unit) null;
    }
  }

  /// <summary>
  /// Maps each job key to its display text for the menu.
  /// </summary>
  [Serializable]
  internal sealed class Translator : FSharpFunc<string, string>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal Translator()
    {
    }

    public override string Invoke(string x)
    {
      return Lang.text(x);
    }
  }

  /// <summary>
  /// Press-A action for recasting; captures the real index, the item and the cost computed when
  /// Refresh drew.
  /// </summary>
  [Serializable]
  internal sealed class RecastIronAction : FSharpFunc<Unit, Unit>
  {
    public int realIdx;
    public EquipPlus equip;
    public int IronCost;

    [global::System.Diagnostics.DebuggerNonUserCode]
    internal RecastIronAction(int realIdx, EquipPlus equip, int ironCost)
    {
      this.realIdx = realIdx;
      this.equip = equip;
      this.IronCost = ironCost;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // The cost comes from the value captured at draw time and is not recomputed.
      SaveData.BaseRscDict[BaseRsc.Iron] = SaveData.BaseRscDict[BaseRsc.Iron] - this.IronCost;
      EquipPlus equipPlus = this.equip;
      // The recast count goes up by one, e.g. from 2 to 3, which becomes the input to
      // recastIronConsume on the next draw.
      int num = (int) this.equip.recastCount + 1;
      equipPlus.recastTimes = num;
      // The skill is rerolled from the base item's equipCond, with the current skill passed in as
      // Some.
      EquipBase equip1 = Icon.equipBase(SaveData.Equips[this.realIdx].nameInfo.Item1, SaveData.Equips[this.realIdx].nameInfo.Item2);
      SaveData.Equips[this.realIdx].skillName = EquipSkillMod.rdmSkillName(equip1.equipCond, FSharpOption<Tuple<string, int>>.Some((Tuple<string, int>) this.equip.skillData));
      // Runs the top back action; ForgeExitHandler was pushed on entering forge mode, so unless
      // something else was pushed since, this ends forge mode and redraws.
      BackMod.InvokeTopBackAction();
      SoundEffects.playGo("remake");
      return (Unit) null;
    }
  }

  /// <summary>
  /// Press-A action for upgrading; replaces the stored item with a rebuilt one a level higher.
  /// </summary>
  [Serializable]
  internal sealed class UpgradeGoldAction : FSharpFunc<Unit, Unit>
  {
    public int realIdx;
    public EquipPlus equip;
    public int GoldCost;

    [global::System.Diagnostics.DebuggerNonUserCode]
    internal UpgradeGoldAction(int realIdx, EquipPlus equip, int goldCost)
    {
      this.realIdx = realIdx;
      this.equip = equip;
      this.GoldCost = goldCost;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      SaveData.BaseRscDict[BaseRsc.Gold] = SaveData.BaseRscDict[BaseRsc.Gold] - this.GoldCost;
      EquipBase equip1 = Icon.equipBase(this.equip.nameInfo.Item1, this.equip.nameInfo.Item2);
      EquipPlus equipPlus1;
      // Weapons keep their skill and gain a skill level; other types are rebuilt through
      // EquipSkillMod.equip for the new level, and the old recast count and skill are then copied
      // back. Either way, level 1 becomes 2.
      if (this.equip.nameInfo.Item1 == EquipTyp.Weapon)
      {
        equipPlus1 = new EquipPlus(this.equip.nameInfo, this.equip.level + 1, 0, this.equip.skillLevel + 1, this.equip.skillData, this.equip.recastCount);
      }
      else
      {
        equipPlus1 = EquipSkillMod.equip(equip1.equipCond, this.equip.nameInfo, this.equip.level + 1);
        equipPlus1.recastTimes = this.equip.recastCount;
        equipPlus1.skillName = this.equip.skillData;
      }
      EquipPlus equipPlus2 = equipPlus1;
      // The list slot is replaced, so any other reference to the old EquipPlus keeps the old
      // level.
      SaveData.Equips[this.realIdx] = equipPlus2;
      BackMod.InvokeTopBackAction();
      SoundEffects.playGo("fix");
      return (Unit) null;
    }
  }

  /// <summary>
  /// Moves a character's equip indices above the removed one down by one, so they point at the same
  /// items after RemoveAt.
  /// </summary>
  [Serializable]
  internal sealed class DigIndexShifter : FSharpFunc<int, Unit>
  {
    public int realIdx;
    public ChrPlus Character;

    [global::System.Diagnostics.DebuggerNonUserCode]
    internal DigIndexShifter(int realIdx, ChrPlus character)
    {
      this.realIdx = realIdx;
      this.Character = character;
    }

    public override Unit Invoke(int i)
    {
      if ((int) this.Character.EquipList[i] > this.realIdx)
      {
        this.Character.EquipList[i] = this.Character.EquipList[i] - 1;
      }
      return (Unit) null;
    }
  }

  /// <summary>
  /// Removes the melted item from one character's EquipList and renumbers the rest. E.g. realIdx 2
  /// with [1, 2, 5] gives [1, 5], then [1, 4], matching SaveData.Equips after index 2 is removed.
  /// </summary>
  [Serializable]
  internal sealed class ChrDigRemover : FSharpFunc<ChrPlus, Unit>
  {
    public int realIdx;

    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ChrDigRemover(int realIdx)
    {
      this.realIdx = realIdx;
    }

    public override Unit Invoke(ChrPlus x)
    {
      if (x.EquipList.Contains(this.realIdx))
      {
        // List.Remove drops only the first match.
        bool flag = x.EquipList.Remove(this.realIdx);
      }
      Utils.forDo(x.EquipList.Count, (FSharpFunc<int, Unit>) new ForgeEquipPannel.DigIndexShifter(this.realIdx, x));
      return (Unit) null;
    }
  }

  /// <summary>
  /// Press-A action for melting: credits iron, renumbers every character's equip indices, then
  /// removes the item.
  /// </summary>
  [Serializable]
  internal sealed class EquipBreaker : FSharpFunc<Unit, Unit>
  {
    public int realIdx;
    public int ironAdd;

    [global::System.Diagnostics.DebuggerNonUserCode]
    internal EquipBreaker(int realIdx, int ironAdd)
    {
      this.realIdx = realIdx;
      this.ironAdd = ironAdd;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      BaseUiMod.setRsc(false, BaseRsc.Iron, this.ironAdd);
      SaveData.BaseRscDict[BaseRsc.Iron] = SaveData.BaseRscDict[BaseRsc.Iron] + this.ironAdd;
      // Indices are renumbered with the same realIdx that RemoveAt then drops, so characters and
      // storage stay in step.
      FSharpFunc<ChrPlus, Unit> action = (FSharpFunc<ChrPlus, Unit>) new ForgeEquipPannel.ChrDigRemover(this.realIdx);
      List<ChrPlus> chrPluss = SaveData.ChrPluss;
      SeqModule.Iterate<ChrPlus>(action, (IEnumerable<ChrPlus>) chrPluss);
      SaveData.Equips.RemoveAt(this.realIdx);
      // With nothing left, Refresh cannot run, so the back action is invoked twice and no sound
      // plays; ForgeExitHandler skips its redraw when the count is 0.
      if (SaveData.Equips.Count == 0)
      {
        BackMod.InvokeTopBackAction();
        BackMod.InvokeTopBackAction();
      }
      else
      {
        // Otherwise the page and slot cursors are checked against the smaller count before the
        // back action redraws.
        PgeUiMod.checkPge(EquipUiMod.StorageEachPgeCnt, EquipUiMod.Column, SaveData.Equips.Count, ForgeEquipPannel.PgeIdx, ForgeEquipPannel.StorageIdx);
        BackMod.InvokeTopBackAction();
        SoundEffects.playGo("break");
      }
      return (Unit) null;
    }
  }

  /// <summary>
  /// Redraws the screen when invoked.
  /// </summary>
  [Serializable]
  internal sealed class RefreshTrigger : FSharpFunc<Unit, Unit>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal RefreshTrigger()
    {
    }

    public override Unit Invoke(Unit unitVar0)
    {
      ForgeEquipPannel.Refresh();
      return (Unit) null;
    }
  }

  /// <summary>
  /// Back action pushed on entering forge mode: returns to browsing and redraws, skipping the
  /// redraw when storage is empty because Refresh needs an item.
  /// </summary>
  [Serializable]
  internal sealed class ForgeExitHandler : FSharpFunc<Unit, Unit>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ForgeExitHandler()
    {
    }

    public override Unit Invoke(Unit unitVar0)
    {
      ForgeEquipPannel.IsForge = false;
      if (SaveData.Equips.Count > 0)
      {
        RedBg.lerp();
        ForgeEquipPannel.Refresh();
      }
      return (Unit) null;
    }
  }

  /// <summary>
  /// Per-frame handler installed by run. While browsing, a page change resets the slot cursor and
  /// redraws, a slot change redraws, and otherwise A enters forge mode. While forging, only
  /// ForgeIdx is polled.
  /// </summary>
  [Serializable]
  internal sealed class ForgeMainUpdate : FSharpFunc<Unit, Unit>
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ForgeMainUpdate()
    {
    }

    public override Unit Invoke(Unit unitVar0)
    {
      if (!ForgeEquipPannel.IsForge)
      {
        bool flag;
        // Page input is polled only while paging is shown; otherwise it counts as false.
        if (EquipUiMod.isShowPge())
        {
          flag = ForgeEquipPannel.PgeIdx.FilterStore.Invoke((Unit) null);
        }
        else
          flag = false;
        if (flag)
        {
          ForgeEquipPannel.StorageIdx.Reset();
          ForgeEquipPannel.Refresh();
        }
        else if (ForgeEquipPannel.StorageIdx.FilterStore.Invoke((Unit) null))
        {
          ForgeEquipPannel.Refresh();
        }
        else
        {
          if (InputResponse.btnDown("a"))
          {
            // Pushing ForgeExitHandler is what lets a back press, or an action's back call, return
            // to browsing.
            BackMod.add((FSharpFunc<Unit, Unit>) new ForgeEquipPannel.ForgeExitHandler());
            UiInputMod.ColdTime.reset();
            ForgeEquipPannel.IsForge = true;
            RedBg.lerp();
            ForgeEquipPannel.Refresh();
          }
        }
      }
      else if (ForgeEquipPannel.ForgeIdx.FilterStore.Invoke((Unit) null))
        ForgeEquipPannel.Refresh();
      return (Unit) null;
    }
  }
}
}
