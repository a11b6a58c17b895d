/*
 * Runs the in-fight tutorial. Each pair of tutorial type and stage index keys an array of entries,
 * and each entry holds a label, one or two inputs, a mutable counter and a target count; the panel
 * shows these entries as grid rows. run resets the shared state kept in Bootstrap.TutorialData,
 * draws the panel and starts a task around RunTutCheck, which calls updCheck. updCheck passes the
 * saved tutorial type to HandleTutProgress, which credits entries from the player's animations or
 * from a recorded enemy-attack window and redraws the rows that changed. When a stage's counters
 * reach its total, a delayed ResetTutState moves SaveData to the next stage.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Pumpkin {
using TutEntry = System.Tuple<string, System.Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>;

public static partial class TutInFightPannel {
  /// <summary>
  /// Pairs of background width and vertical offset, indexed by the number of entries minus one;
  /// updPannel uses them to size the panel for stages other than All.
  /// </summary>
  public static Tuple<float, float>[] TutBgInfos { get {
      return Bootstrap.TutorialData.TutBgInfos; } }
  
  /// <summary>
  /// Maps each type and stage index to its entries. Item1 is the label, Item2 holds the input and
  /// an optional second input, Item3 is the live counter cell, and Item4 is the target count that
  /// the counter is capped at.
  /// </summary>
  public static IDictionary<Tuple<FightTutTyp,int>,TutEntry[]> TutDict { get {
      return Bootstrap.TutorialData.TutDict;
  } }
  
  /// <summary>
  /// Target total for each key. HandleTutProgress compares curCnt against it to decide when a stage
  /// is finished.
  /// </summary>
  public static IDictionary<Tuple<FightTutTyp,int>,int> TotalDict { get {
      return Bootstrap.TutorialData.TotalDict;
  } }
  
  /// <summary>
  /// Every key whose counters ResetTutCounts copies into CntDict on each progress check.
  /// </summary>
  public static Tuple<FightTutTyp,int>[] Keys { get {
      return Bootstrap.TutorialData.Keys;
  } }
  
  /// <summary>
  /// Holds, per key, the counter values copied at the start of a progress check, one slot per
  /// entry, so that CountMatchedEntries can find which entries changed during that check.
  /// </summary>
  public static IDictionary<Tuple<FightTutTyp,int>,int[]> CntDict { get {
      return Bootstrap.TutorialData.CntDict;
  } }
  
  /// <summary>
  /// Sums the current counter values of every entry under the key. For example, counters of 2 and 1
  /// give 3. An absent key makes the dictionary lookup fail.
  /// </summary>
  public static int curCnt(FightTutTyp x_0, int x_1) {
    var key = Tuple.Create(x_0, x_1);
    var t = TutDict[key];
    // Maps each entry to its counter value by reading Item3 and then dereferencing the cell.
    var arr = Utils.op_BarGreaterGreater<TutEntry, int>(t, new ComposeEntryRead(new SelectEntryRefCell(), new ReadRefCell()));
    if (arr == null) {throw new ArgumentNullException("array");}
    var result = 0;
    // The checked block throws OverflowException instead of wrapping if the sum exceeds int range.
    for (int i = 0, _ = arr.Length; i < _; i++) {
      checked {
        result += arr[i];
      }
    }

    return result;
  }

  /// <summary>
  /// Turns the optional transform into an optional position through TransformToPosition, where None
  /// stays None, and passes false for the fourth flag of setInputStrCore. setKeyInput passes true
  /// there and uses KeyTransformToPosition instead.
  /// </summary>
  public static bool setJoystickInput(int iconIdx, Text text, FSharpOption<Transform> iconPos, GameInput.InputType inp) {
    return UiInputData.setInputStrCore(OptionModule.Map<Transform, Vector3>(new TransformToPosition(), iconPos), iconIdx, false, false, inp, text);
  }

  public static bool setKeyInput(int iconIdx, Text text, FSharpOption<Transform> iconPos, GameInput.InputType inp) {
    return UiInputData.setInputStrCore(OptionModule.Map<Transform, Vector3>(new KeyTransformToPosition(), iconPos), iconIdx, false, true, inp, text);
  }

  /// <summary>
  /// Fills one grid row: it writes the name, draws one or two input prompts for the current device,
  /// and then updates the count label if progress is given.
  /// </summary>
  public static void setGridObj(IDictionary<string,TextImg> td, string _arg1_0, Tuple<GameInput.InputType,FSharpOption<GameInput.InputType>> _arg1_1, FSharpOption<Tuple<int,int>> _arg1_2) {
    var entry = Tuple.Create(_arg1_0, _arg1_1, _arg1_2);
    var progress = entry.Item3;
    var text1 = entry.Item1;
    var inp2 = entry.Item2.Item2;
    var inp1 = entry.Item2.Item1;
    td["name"].text.text = text1;
    var value1 = inp2;
    // With no second input, the single prompt goes into inputText2 and its icon is placed at that
    // text's own transform.
    if (value1 == null) { 
      var textObj = td["inputText2"].text;
      if (GameInput.IsKeyboard) {
        setKeyInput(0, textObj, FSharpOption<Transform>.Some(textObj.gameObject.transform), inp1);
      } else {
        setJoystickInput(0, textObj, FSharpOption<Transform>.Some(textObj.gameObject.transform), inp1);
      }
    } else { 
      // With two inputs, the first prompt is anchored at the iconPos widget. The second uses icon
      // index 1 and no position, which is passed as null, meaning None.
      var inp = value1.Value;
      var inputText = td["inputText"].text;
      var inputText1 = td["inputText1"].text;
      var addGo = td["add"].activeGo;
      if (GameInput.IsKeyboard) {
        setKeyInput(0, inputText, FSharpOption<Transform>.Some(td["iconPos"].go.transform), inp1);
        setKeyInput(1, inputText1, null, inp);
      } else {
        setJoystickInput(0, inputText, FSharpOption<Transform>.Some(td["iconPos"].go.transform), inp1);
        setJoystickInput(1, inputText1, null, inp);
      }
    }
    // Runs UpdateCountLabel only when progress is Some; rows of the All stage get None and keep
    // their label unchanged.
    OptionModule.Iterate<Tuple<int,int>>(new UpdateCountLabel(td), progress);
  }

  /// <summary>
  /// Rebuilds the panel from scratch. It closes both panel variants, both grids and both input
  /// icons first, so that switching between the All layout and the normal layout leaves nothing
  /// stale behind.
  /// </summary>
  internal static void updPannel() {
    UiManager.closePannel("tutBg");
    UiManager.closePannel("tutBg2");
    UiManager.closeGrid("tut");
    UiManager.closeGrid("tut2");
    UiManager.closeInputIcon0();
    UiManager.closeInputIcon1();
    // With no saved tutorial type, everything stays closed.
    var value = SaveData.FightTut;
    if (value != null) {
      var x = value.Value;
      var arr = TutDict[Tuple.Create(x, SaveData.FightTutIdx)];
      var isAll = x == FightTutTyp.All;
      // The All stage uses the tutBg2 and tut2 variants; every other type uses tutBg and tut.
      var td = UiManager.OpenPannelObj(isAll ? "tutBg2" : "tutBg").TextByName;
      var gridObj = UiManager.OpenGridObj(isAll ? "tut2" : "tut");

      // The grid gets exactly one cell per entry, so the index-based mapping in ApplySetGridEntry
      // lines up with the entry array.
      gridObj.setCnt(arr.Length);
      if (!isAll) {
        // Needs at least one entry and no more entries than TutBgInfos has rows. For example, 3
        // entries read row 2, whose width sets the background and whose offset moves bottom up and
        // top down symmetrically.
        var tuple = TutBgInfos[arr.Length - 1];
        var bg = td["bg"].activeGo.GetComponent<RectTransform>();
        bg.sizeDelta = new Vector2(tuple.Item1, bg.sizeDelta.y);
        var bottom = td["bottom"].activeGo.GetComponent<RectTransform>();
        bottom.anchoredPosition = new Vector2(bottom.anchoredPosition.x, tuple.Item2);
        var top = td["top"].activeGo.GetComponent<RectTransform>();
        top.anchoredPosition = new Vector2(top.anchoredPosition.x, -tuple.Item2);
      }

      var arr1 = gridObj.activeArr;
      // Calls ApplySetGridEntry with each active cell's index and cell data.
      Utils.iteri<Tuple<TextImg, IDictionary<string,TextImg>>>().Invoke(new ApplySetGridEntry(arr, isAll)).Invoke(arr1);
    }
  }
  
  public static List<AnimationType> Anis { get {
      return Bootstrap.TutorialData.Anis;
  }}
  /// <summary>
  /// Own hp copied when a recorded attack window opens. A window earns credit only if hp still
  /// equals this value when the window closes.
  /// </summary>
  public static int SelfHp { get {
      return Bootstrap.TutorialData.SelfHp;
  }set {
      Bootstrap.TutorialData.SelfHp = value;
  }}
  /// <summary>
  /// Holds the target's BalCount as snapshotted when a recorded attack begins.
  /// </summary>
  public static int TarBal { get {
      return Bootstrap.TutorialData.TarBal;
  }set {
      Bootstrap.TutorialData.TarBal = value;
  }}
  /// <summary>
  /// True between the first Atk frame of the target and the first later check in which the target
  /// is no longer in Atk.
  /// </summary>
  public static bool IsRecord { get {
      return Bootstrap.TutorialData.IsRecord;
  }set {
      Bootstrap.TutorialData.IsRecord = value;
  }}
  /// <summary>
  /// Clip name seen on the previous check. Together with SelfProc, it detects that a new animation
  /// started.
  /// </summary>
  public static string SelfAniName { get {
      return Bootstrap.TutorialData.SelfAniName;
  }set {
      Bootstrap.TutorialData.SelfAniName = value;
  }}
  /// <summary>
  /// Animation progress seen on the previous check. A lower value on the same clip means the clip
  /// restarted.
  /// </summary>
  public static float SelfProc { get {
      return Bootstrap.TutorialData.SelfProc;
  }set {
      Bootstrap.TutorialData.SelfProc = value;
  }}
  /// <summary>
  /// Cooldown that is reset whenever ApplyTutAction credits an entry. HandleTutProgress credits
  /// actions only while it is over, so one action cannot count on several consecutive checks.
  /// </summary>
  public static ColdTime Cd { get {
      return Bootstrap.TutorialData.Cd;
  }}
  /// <summary>
  /// Task created by run around RunTutCheck; stop clears its flag.
  /// </summary>
  public static Task Task { get {
      return Bootstrap.TutorialData.Task;
  }set {
      Bootstrap.TutorialData.Task = value;
  }}
  /// <summary>
  /// Task that waits before ResetTutState runs. While its flag is true, updCheck does nothing,
  /// which freezes progress during the pause between stages.
  /// </summary>
  public static Task LazyTask { get {
      return Bootstrap.TutorialData.LazyTask;
  }set {
      Bootstrap.TutorialData.LazyTask = value;
  }}
  /// <summary>
  /// Opens a window when the target starts an attack: it clears the move list and snapshots own hp
  /// and the target's BalCount. While the target stays in Atk, own animation types are appended.
  /// Consecutive repeats are stored once, so a move held over several frames appears a single time.
  /// </summary>
  public static void record(Character self, Character tar) {
    var aniTyp = tar.bodyStatData.CurrentAnimation.typeKind;
    // The IsRecord guard makes the snapshot happen only on the first Atk frame, so later frames of
    // the same attack do not overwrite the hp or BalCount taken at its start.
    if (!IsRecord && aniTyp == AnimationType.Atk) {
      Anis.Clear();
      SelfHp = self.bodyStatData.hp;
      TarBal = tar.bodyStatData.BalCount;
      IsRecord = true;
    }

    // Appending runs on the opening frame as well, so the list starts with the player's animation
    // at the moment the attack began.
    if (aniTyp == AnimationType.Atk) {
      var aniTyp1 = self.bodyStatData.CurrentAnimation.typeKind;
      if (Anis.Count == 0) {
        Anis.Add(aniTyp1);
      } else {
        if (Anis[Anis.Count - 1] != aniTyp1) {
          Anis.Add(aniTyp1);
        }
      }
    }
  }

  /// <summary>
  /// Refills hp when it falls below half. For example, hp 40 of 100 gives 0.4 and is refilled to
  /// 100, while 50 of 100 gives exactly 0.5 and is left alone.
  /// </summary>
  public static void setHp(Character chr) {if ((float)(chr.bodyStatData.hp) / (float)(chr.bodyStatData.hpMax) < 0.5f) {
    chr.bodyStatData.setHp(chr.bodyStatData.hpMax);
  }}
  /// <summary>
  /// Like setHp for the bone: below half of its maximum it is made whole again.
  /// </summary>
  public static void setBone(Character chr) {if (chr.bodyStatData.bonePress / chr.attr(Attr.BonePressMax) < 0.5f) {
    chr.bodyStatData.bonePress = (int)chr.attr(Attr.BonePressMax);
  }}
  /// <summary>
  /// Clears the flags of both stored tasks; it does not touch the counters or the panel.
  /// </summary>
  public static void stop() {
    LazyTask.flag = false;
    Task.flag = false;
  }
  /// <summary>
  /// Skips the check while the stage-change wait holds LazyTask's flag, or while either fighter is
  /// None. It then runs HandleTutProgress only if a tutorial type is saved.
  /// </summary>
  internal static void updCheck() {if (!LazyTask.flag && BtlMode.TarChr != null && BtlMode.SelfChr != null) {
    var self = BtlMode.SelfChr.Value;
    OptionModule.Iterate<FightTutTyp>(new HandleTutProgress(self), SaveData.FightTut);
  }}
  /// <summary>
  /// Clears the attack recording, cooldown and animation tracking, draws the panel for the saved
  /// stage, and then starts the check task. The task is created last, so its first check sees the
  /// reset state.
  /// </summary>
  public static void run() {
    Anis.Clear();
    SelfHp = 0;
    TarBal = 0;
    IsRecord = false;
    SelfAniName = "";
    Cd.reset();
    LazyTask.flag = false;
    Task.flag = false;
    updPannel();
    // Keeps the task returned by Utils.excute so that stop can clear its flag later.
    Task = Utils.excute<Task>(Utils.task(new RunTutCheck()));
  }

  /// <summary>
  /// Pairs an input with a target count of 0.
  /// </summary>
  internal sealed class InputToStepMapper : FSharpFunc<GameInput.InputType, Tuple<GameInput.InputType, int>> {
    internal InputToStepMapper() {
    }
    public override Tuple<GameInput.InputType, int> Invoke(GameInput.InputType x) {
      return Tuple.Create(x, 0);
    }
  }

  /// <summary>
  /// Builds an entry from an input and a target count. The label is the enum name of the input,
  /// there is no second input, and the counter starts at 0.
  /// </summary>
  internal sealed class ToTutorialEntry : FSharpFunc<Tuple<GameInput.InputType, int>, TutEntry> {
    internal ToTutorialEntry() {
    }
    public override TutEntry Invoke(Tuple<GameInput.InputType, int> tupledArg) {
      var inp = tupledArg.Item1;
      var total = tupledArg.Item2;
      return new TutEntry(Utils.enumStr<GameInput.InputType>(inp), new Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>(inp, null), new FSharpRef<int>(0), total);
    }
  }

  /// <summary>
  /// Turns a key with its list of (input, target) pairs into that key with one fresh entry per
  /// pair, in the same order.
  /// </summary>
  internal sealed class TutorialStepFactory : FSharpFunc<Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]>, Tuple<Tuple<FightTutTyp, int>, TutEntry[]>> {
    internal TutorialStepFactory() {
    }
    public override Tuple<Tuple<FightTutTyp, int>, TutEntry[]> Invoke(Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]> tupledArg) {
      var key = tupledArg.Item1;
      var inputs = tupledArg.Item2;
      var entries = Utils.op_BarGreaterGreater<Tuple<GameInput.InputType, int>, TutEntry>(inputs, new ToTutorialEntry());
      return Tuple.Create(key, entries);
    }
  }

  /// <summary>
  /// Like ToTutorialEntry, but takes the label from the tuple instead of from the enum name.
  /// </summary>
  internal sealed class NamedInputToEntry : FSharpFunc<Tuple<string, GameInput.InputType, int>, TutEntry> {
    internal NamedInputToEntry() {
    }
    public override TutEntry Invoke(Tuple<string, GameInput.InputType, int> tupledArg) {
      var text = tupledArg.Item1;
      var inp = tupledArg.Item2;
      var total = tupledArg.Item3;
      return new TutEntry(text, new Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>(inp, null), new FSharpRef<int>(0), total);
    }
  }

  /// <summary>
  /// Turns a key with its labelled input triples into that key with fresh entries, each starting
  /// with a counter of 0.
  /// </summary>
  internal sealed class TutorialHintFactory : FSharpFunc<Tuple<Tuple<FightTutTyp, int>, Tuple<string, GameInput.InputType, int>[]>, Tuple<Tuple<FightTutTyp, int>, TutEntry[]>> {
    internal TutorialHintFactory() {
    }
    public override Tuple<Tuple<FightTutTyp, int>, TutEntry[]> Invoke(Tuple<Tuple<FightTutTyp, int>, Tuple<string, GameInput.InputType, int>[]> tupledArg) {
      var key = tupledArg.Item1;
      var inputs = tupledArg.Item2;
      return Tuple.Create(key, Utils.op_BarGreaterGreater<Tuple<string, GameInput.InputType, int>, TutEntry>(inputs, new NamedInputToEntry()));
    }
  }

  /// <summary>
  /// Reads an entry's target count, which is Item4.
  /// </summary>
  internal sealed class GetEntryCount : FSharpFunc<TutEntry, int> {
    internal GetEntryCount() {
    }
    public override int Invoke(TutEntry tupledArg) {
      return tupledArg.Item4;
    }
  }

  /// <summary>
  /// Pairs a dictionary key with the checked sum of its entries' target counts. This is the same
  /// shape as a TotalDict entry; for example, targets 3 and 2 give 5.
  /// </summary>
  internal sealed class TutorialEntryToStepMapper : FSharpFunc<KeyValuePair<Tuple<FightTutTyp, int>, TutEntry[]>, Tuple<Tuple<FightTutTyp, int>, int>> {
    internal TutorialEntryToStepMapper() {
    }
    public override Tuple<Tuple<FightTutTyp, int>, int> Invoke(KeyValuePair<Tuple<FightTutTyp, int>, TutEntry[]> x) {
      var key = x.Key;
      var arr = Utils.op_BarGreaterGreater<TutEntry, int>(x.Value, new GetEntryCount());
      if (arr == null) {throw new ArgumentNullException("array");}
      var result = 0;
      for (int i = 0; i < arr.Length; i++) {
        checked {
          result += arr[i];
        }
      }
      return Tuple.Create(key, result);
    }
  }

  /// <summary>
  /// Reads an entry's counter cell without dereferencing it.
  /// </summary>
  internal sealed class GetEntryRefCell : FSharpFunc<TutEntry, FSharpRef<int>> {
    internal GetEntryRefCell() {
    }
    public override FSharpRef<int> Invoke(TutEntry tupledArg) {
      return tupledArg.Item3;
    }
  }

  internal sealed class DerefCell : FSharpFunc<FSharpRef<int>, int> {
    internal DerefCell() {
    }
    public override int Invoke(FSharpRef<int> cell) {
      return cell.Value;
    }
  }

  /// <summary>
  /// Applies func1 and then func2, reading an entry's counter value through its cell.
  /// </summary>
  internal sealed class ComposeRefRead : FSharpFunc<TutEntry, int> {
    public FSharpFunc<TutEntry, FSharpRef<int>> func1;
    public FSharpFunc<FSharpRef<int>, int> func2;
    internal ComposeRefRead(FSharpFunc<TutEntry, FSharpRef<int>> func1, FSharpFunc<FSharpRef<int>, int> func2) {
      this.func1 = func1;
      this.func2 = func2;
    }
    public override int Invoke(TutEntry x) {
      return func2.Invoke(func1.Invoke(x));
    }
  }

  /// <summary>
  /// Pairs a dictionary key with an array of its entries' current counter values, one per entry, in
  /// entry order.
  /// </summary>
  internal sealed class TutorialEntryToIndicesMapper : FSharpFunc<KeyValuePair<Tuple<FightTutTyp, int>, TutEntry[]>, Tuple<Tuple<FightTutTyp, int>, int[]>> {
    internal TutorialEntryToIndicesMapper() {
    }
    public override Tuple<Tuple<FightTutTyp, int>, int[]> Invoke(KeyValuePair<Tuple<FightTutTyp, int>, TutEntry[]> x) {
      var key = x.Key;
      var entries = x.Value;
      return Tuple.Create(key, Utils.op_BarGreaterGreater<TutEntry, int>(entries, new ComposeRefRead(new GetEntryRefCell(), new DerefCell())));
    }
  }

  /// <summary>
  /// Same selection as GetEntryRefCell; curCnt uses it through ComposeEntryRead.
  /// </summary>
  internal sealed class SelectEntryRefCell : FSharpFunc<TutEntry, FSharpRef<int>> {
    internal SelectEntryRefCell() {
    }
    public override FSharpRef<int> Invoke(TutEntry tupledArg) {
      return tupledArg.Item3;
    }
  }

  internal sealed class ReadRefCell : FSharpFunc<FSharpRef<int>, int> {
    internal ReadRefCell() {
    }
    public override int Invoke(FSharpRef<int> cell) {
      return cell.Value;
    }
  }

  /// <summary>
  /// Applies func1 and then func2; curCnt uses it to turn entries into counter values.
  /// </summary>
  internal sealed class ComposeEntryRead : FSharpFunc<TutEntry, int> {
    public FSharpFunc<TutEntry, FSharpRef<int>> func1;
    public FSharpFunc<FSharpRef<int>, int> func2;
    internal ComposeEntryRead(FSharpFunc<TutEntry, FSharpRef<int>> func1, FSharpFunc<FSharpRef<int>, int> func2) {
      this.func1 = func1;
      this.func2 = func2;
    }
    public override int Invoke(TutEntry x) {
      return func2.Invoke(func1.Invoke(x));
    }
  }

  internal sealed partial class TransformToPosition : FSharpFunc<Transform, Vector3> {
    internal TransformToPosition() {
    }
  }

  internal sealed partial class KeyTransformToPosition : FSharpFunc<Transform, Vector3> {
    internal KeyTransformToPosition() {
    }
  }

  /// <summary>
  /// Shows a row's progress. Item1 is the current count and Item2 is the target, both coming from
  /// ApplySetGridEntry.
  /// </summary>
  internal sealed class UpdateCountLabel : FSharpFunc<Tuple<int, int>, Unit> {
    public IDictionary<string, TextImg> Widgets;
    internal UpdateCountLabel(IDictionary<string, TextImg> td) {
      this.Widgets = td;
    }
    public override Unit Invoke(Tuple<int, int> tupledArg) {
      var idx = tupledArg.Item1;
      var x = tupledArg.Item2;
      // The color comes from isLight, which receives true while the row is unfinished and false
      // once the count equals the target.
      var curColor = UiManager.c(uiColStr.isLight(idx != x));
      var result = Widgets["num"].text;
      result.color = curColor;
      // A finished row shows UiTool.Mark4 in place of numbers. Otherwise it shows, for example,
      // "2/5", formatted with the invariant culture so digits never vary by locale.
      if (idx == x) {
        result.text = UiTool.Mark4;
      } else {
        result.text = idx.ToString(CultureInfo.InvariantCulture) + "/" + x.ToString(CultureInfo.InvariantCulture);
      }
      if (idx == x) {
        var blueSel = Widgets["blueSel"].activeGo;
      }
      return null;
    }
  }

  /// <summary>
  /// Fills grid cell i from entry i, with the label run through Lang.text.
  /// </summary>
  internal sealed class ApplySetGridEntry : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
    public TutEntry[] arr;
    public bool isAll;
    internal ApplySetGridEntry(TutEntry[] arr, bool isAll) {
      this.arr = arr;
      this.isAll = isAll;
    }
    public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
      var td = tupledArg.Item2;
      var tupledArg1 = arr[i];
      var idx = tupledArg1.Item4;
      var text = tupledArg1.Item1;
      var inp = tupledArg1.Item2;
      var step = tupledArg1.Item3;
      var name = Lang.text(text);
      // The All stage shows no count; other stages pass the current counter and the target count.
      var progress = isAll ? null : FSharpOption<Tuple<int, int>>.Some(Tuple.Create(step.Value, idx));
      TutInFightPannel.setGridObj(td, name, inp, progress);
      return null;
    }
  }

  /// <summary>
  /// Copies the current counter of entry i under Key into slot i of the CntDict array. This assumes
  /// both arrays have the same length.
  /// </summary>
  internal sealed class FillCellValues : FSharpFunc<int, Unit> {
    public Tuple<FightTutTyp, int> Key;
    public int[] arr;
    internal FillCellValues(Tuple<FightTutTyp, int> x, int[] arr) {
      this.Key = x;
      this.arr = arr;
    }
    public override Unit Invoke(int i) {
      var tupledArg = TutInFightPannel.TutDict[Key][i];
      arr[i] = tupledArg.Item3.Value;
      return null;
    }
  }

  /// <summary>
  /// Copies every current counter of one key into its CntDict array, overwriting values left from
  /// the previous check.
  /// </summary>
  internal sealed class ResetTutCounts : FSharpFunc<Tuple<FightTutTyp, int>, Unit> {
    internal ResetTutCounts() {
    }
    public override Unit Invoke(Tuple<FightTutTyp, int> x) {
      var arr = TutInFightPannel.CntDict[x];
      Utils.forDo(arr.Length, new FillCellValues(x, arr));
      return null;
    }
  }

  /// <summary>
  /// Credits an entry when the label derived from the player's current animation type equals the
  /// entry's label.
  /// </summary>
  internal sealed class ApplyTutAction : FSharpFunc<TutEntry, Unit> {
    public Character self;
    public AnimationType aniTyp;
    internal ApplyTutAction(Character self, AnimationType aniTyp) {
      this.self = self;
      this.aniTyp = aniTyp;
    }
    public override Unit Invoke(TutEntry tupledArg) {
      var text = tupledArg.Item1;
      var step = tupledArg.Item3;
      var idx = tupledArg.Item4;
      var nextAni1 = aniTyp;
      // A step back counts only while RotatingFlag is false. An attack counts as the soul attack
      // when CrystalFlag is set, else as an attack.
      var text1 = nextAni1 == AnimationType.StepFwd ? "前冲"
        : nextAni1 == AnimationType.StepBwd && !self.bodyStatData.RotatingFlag ? "后撤"
        : nextAni1 == AnimationType.Atk ? Utils.enumStr(self.bodyStatData.CrystalFlag ? GameInput.InputType.SoulAtk : GameInput.InputType.Atk)
        : nextAni1 == AnimationType.RollLeft || nextAni1 == AnimationType.RollRight ? Utils.enumStr(GameInput.InputType.Roll)
        : nextAni1 == AnimationType.StepLeft || nextAni1 == AnimationType.StepRight ? Utils.enumStr(GameInput.InputType.Dge)
        : nextAni1 == AnimationType.Explosion ? Utils.enumStr(GameInput.InputType.Explosion) : "";

      // Increments the counter, capped at the target: with a target of 3, a counter at 3 stays at
      // 3. Restarting Cd then blocks further credit until it runs out.
      if (String.Equals(text1, text)) {
        step.Value = Math.Min(idx, step.Value + 1);
        TutInFightPannel.Cd.reset();
      }
      return null;
    }
  }

  /// <summary>
  /// Credits parry entries after an attack window closes without hp loss.
  /// </summary>
  internal sealed class RecordParryProgress : FSharpFunc<TutEntry, Unit> {
    public FightTutTyp Tut;
    public Character tar;
    internal RecordParryProgress(FightTutTyp x, Character tar) {
      this.Tut = x;
      this.tar = tar;
    }
    /// <summary>
    /// Every entry of the stage receives the same test, so each entry's counter rises by one for a
    /// qualifying window.
    /// </summary>
    public override Unit Invoke(TutEntry tupledArg) {
      var step = tupledArg.Item3;
      var idx = tupledArg.Item4;
      if (Tut == FightTutTyp.Parry) {
        if (TutInFightPannel.Anis.Contains(AnimationType.Parry)) {
          step.Value = Math.Min(idx, step.Value + 1);
        }
      } else if (Tut == FightTutTyp.GoodParry) {
        // A good parry also requires the target's BalCount to have fallen below the value snapshotted
        // when the attack began.
        if (TutInFightPannel.Anis.Contains(AnimationType.Parry) && tar.bodyStatData.BalCount < TutInFightPannel.TarBal) {
          step.Value = Math.Min(idx, step.Value + 1);
        }
      }
      return null;
    }
  }

  /// <summary>
  /// Credits dodge-type entries by label after an attack window closes without hp loss.
  /// </summary>
  internal sealed class RecordDodgeProgress : FSharpFunc<TutEntry, Unit> {
    internal RecordDodgeProgress() {
    }
    public override Unit Invoke(TutEntry tupledArg) {
      var text = tupledArg.Item1;
      var step = tupledArg.Item3;
      var idx = tupledArg.Item4;
      // The first literal label is credited when the recorded animations include StepLeft or
      // StepRight. The second is credited when they include RollLeft or RollRight. Entries with
      // any other label are left unchanged.
      if (String.Equals(text,"教学闪避")) {
        if (TutInFightPannel.Anis.Contains(AnimationType.StepLeft) || TutInFightPannel.Anis.Contains(AnimationType.StepRight)) {
          step.Value = Math.Min(idx, step.Value + 1);
        }
      }
      if (String.Equals(text,"教学翻滚")) {
        if (TutInFightPannel.Anis.Contains(AnimationType.RollLeft) || TutInFightPannel.Anis.Contains(AnimationType.RollRight)) {
          step.Value = Math.Min(idx, step.Value + 1);
        }
      }
      return null;
    }
  }

  /// <summary>
  /// Deactivates the image's GameObject.
  /// </summary>
  internal sealed class HideImage : FSharpFunc<Image, Unit> {
    internal HideImage() {
    }
    public override Unit Invoke(Image x) {
      x.gameObject.SetActive(false);
      return null;
    }
  }

  /// <summary>
  /// Callback given to TutPannel.runInFight, so the panel is rebuilt once that step finishes.
  /// </summary>
  internal sealed class RefreshPannel : FSharpFunc<Unit, Unit> {
    internal RefreshPannel() {
    }
    public override Unit Invoke(Unit a) {
      TutInFightPannel.updPannel();
      return null;
    }
  }

  /// <summary>
  /// Opens the tutorial pannel for the given type at the saved stage index.
  /// </summary>
  internal sealed class RunTutInFight : FSharpFunc<FightTutTyp, Unit> {
    internal RunTutInFight() {
    }
    public override Unit Invoke(FightTutTyp x) {
      TutPannel.runInFight(new RefreshPannel(), x, SaveData.FightTutIdx);
      return null;
    }
  }

  /// <summary>
  /// Empties an AI's list of attack results.
  /// </summary>
  internal sealed class ClearAiList : FSharpFunc<AiObj, Unit> {
    internal ClearAiList() {
    }
    public override Unit Invoke(AiObj x) {
      x.AtkResultList.Clear();
      return null;
    }
  }

  /// <summary>
  /// Runs after the stage-change wait. It moves the saved stage forward, prepares the fighters, and
  /// returns the target to idle.
  /// </summary>
  internal sealed class ResetTutState : FSharpFunc<Unit, Unit> {
    public Character self;
    public Character tar;
    internal ResetTutState(Character self, Character tar) {
      this.self = self;
      this.tar = tar;
    }
    public override Unit Invoke(Unit unitVar0) {
      // Free and StabAnswer each have a second stage: finishing stage 0 of either moves to stage 1
      // of the same type.
      if (SaveData.FightTut != null && SaveData.FightTut.Value == FightTutTyp.Free && SaveData.FightTutIdx == 0) {
        SaveData.FightTutIdx = 1;
      } else if (SaveData.FightTut != null && SaveData.FightTut.Value == FightTutTyp.StabAnswer && SaveData.FightTutIdx == 0) {
        SaveData.FightTutIdx = 1;
      } else {
        // Any other finished stage restarts at index 0 of the type chosen by nextFightTut.
        SaveData.FightTutIdx = 0;
        SaveData.nextFightTut();
      }

      // The All stage gets no tutorial screen: both fighters are restored and buffs are cleared.
      if (SaveData.FightTut != null && SaveData.FightTut.Value == FightTutTyp.All) {
        self.bodyStatData.setHp(self.bodyStatData.hpMax);
        self.bodyStatData.bal = (int)self.attr(Attr.BalMax);
        self.bodyStatData.bonePress = (int)self.attr(Attr.BonePressMax);
        self.cleanBuff();
        // The target starts at 60 percent hp; for example, hpMax 200 gives 120, and the cast
        // truncates any fraction.
        tar.bodyStatData.setHp((int)(tar.bodyStatData.hpMax * 0.6f));
        tar.bodyStatData.bal = (int)tar.attr(Attr.BalMax);
        tar.cleanBuff();
        TutInFightPannel.updPannel();
      } else {
        // Other types hide every input icon and then open the tutorial pannel, which rebuilds the
        // panel through RefreshPannel.
        SeqModule.Iterate<Image>(new HideImage(), UiInputData.InputIconDict.Values);
        OptionModule.Iterate<FightTutTyp>(new RunTutInFight(), SaveData.FightTut);
      }
      // Returns the target to idle and clears the AI's stored attack results, so the new stage
      // starts without leftover attack state.
      tar.bodyActionData.IdleCallback.Invoke(null);
      OptionModule.Iterate<AiObj>(new ClearAiList(), BtlMode.TarAi);
      return null;
    }
  }

  /// <summary>
  /// Plays a text effect on the count label of each entry whose counter differs from its CntDict
  /// copy.
  /// </summary>
  internal sealed class CountMatchedEntries : FSharpFunc<int, Unit> {
    public int[] Counts;
    public TutEntry[] Entries;
    public FSharpRef<int> idx;
    internal CountMatchedEntries(int[] arr0, TutEntry[] arr1, FSharpRef<int> idx) {
      this.Counts = arr0;
      this.Entries = arr1;
      this.idx = idx;
    }
    public override Unit Invoke(int i) {
      var tupledArg = Entries[i];
      // idx starts at 0 and grows only on a change, so the first changed entry receives 0, the
      // second 1, and so on. The label is looked up in the "tut" grid by the same index.
      if (Counts[i] != tupledArg.Item3.Value) {
        BaseUiMod.setTextEft(idx.Value, UiManager.OpenGridObj("tut").activeArr[i].Item2["num"].text);
        idx.Value = idx.Value + 1;
      }
      return null;
    }
  }

  /// <summary>
  /// One progress check for the given type. It copies counters, keeps training conditions, credits
  /// entries, and then detects stage completion and changed rows.
  /// </summary>
  internal sealed class HandleTutProgress : FSharpFunc<FightTutTyp, Unit> {
    public Character self;
    internal HandleTutProgress(Character self) {
      this.self = self;
    }
    public override Unit Invoke(FightTutTyp x) {
      var nextAni = self.bodyStatData.CurrentAnimation.mainInfo.ClipName;
      var nextProg = self.bodyStatData.ProgressValue;
      var tar = BtlMode.TarChr.Value;
      var curAni = tar.bodyStatData.CurrentAnimation.typeKind;
      // The total before this check is compared after crediting to decide whether the panel needs
      // a redraw.
      var prevCnt = TutInFightPannel.curCnt(x, SaveData.FightTutIdx);
      var keys = TutInFightPannel.Keys;
      // Copies every key's counters into CntDict before any crediting, so the comparison at the
      // end sees only this check's changes.
      Utils.iter<Tuple<FightTutTyp,int>>().Invoke(new ResetTutCounts()).Invoke(keys);

      // Outside the All stage, the player's bone and both fighters' hp are refilled when below
      // half, and crystal is raised to the required amount, so training cannot end in defeat or a
      // lack of crystal.
      if (x != FightTutTyp.All) {
        TutInFightPannel.setBone(self);
        TutInFightPannel.setHp(self);
        TutInFightPannel.setHp(tar);
        // Crystal is only raised, never lowered.
        if (BtlMode.Crystal < BtlMode.NeedCrystal) {
          BtlMode.Crystal = BtlMode.NeedCrystal;
        }
      }
      var tutTyp = x;
      switch (tutTyp) {
        case FightTutTyp.Free:
        case FightTutTyp.Roll:
        case FightTutTyp.SoulAtk:
        case FightTutTyp.All:
          var nextAni1 = self.bodyStatData.CurrentAnimation.typeKind;
          // Actions count only after the cooldown and only when a new animation began: either the
          // clip name changed, or the same clip's progress fell below last check's value, meaning
          // it restarted.
          if (TutInFightPannel.Cd.isOver && (!String.Equals(nextAni, TutInFightPannel.SelfAniName) || nextProg < TutInFightPannel.SelfProc)) {
            var aniModBase = TutInFightPannel.TutDict[Tuple.Create(x, SaveData.FightTutIdx)];
            Utils.iter<TutEntry>().Invoke(new ApplyTutAction(self, nextAni1)).Invoke(aniModBase);
          }
          break;
        case FightTutTyp.Parry:
        case FightTutTyp.GoodParry:
          TutInFightPannel.record(self, tar);
          // The window closes on the first check in which the target is out of Atk. It counts only
          // if the player's hp equals the value snapshotted when it opened.
          if (TutInFightPannel.IsRecord && curAni != AnimationType.Atk) {
            TutInFightPannel.IsRecord = false;
            if (self.bodyStatData.hp == TutInFightPannel.SelfHp) {
              var aniModBase = TutInFightPannel.TutDict[Tuple.Create(x, SaveData.FightTutIdx)];
              Utils.iter<TutEntry>().Invoke(new RecordParryProgress(x, tar)).Invoke(aniModBase);
            }
          }
          break;
        case FightTutTyp.StabAnswer:
        case FightTutTyp.Dodge:
          TutInFightPannel.record(self, tar);
          // Same window rule as the parry branch, but the dodge entries are credited by label.
          if (TutInFightPannel.IsRecord && curAni != AnimationType.Atk) {
            TutInFightPannel.IsRecord = false;
            if (self.bodyStatData.hp == TutInFightPannel.SelfHp) {
              var aniModBase = TutInFightPannel.TutDict[Tuple.Create(x, SaveData.FightTutIdx)];
              Utils.iter<TutEntry>().Invoke(new RecordDodgeProgress()).Invoke(aniModBase);
            }
          }
          break;
        default:
          // Any type outside the listed cases throws.
          throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\Tutorials.fs", 686, 22);
      }
      // Stored after crediting, so the next check compares against this check's animation.
      TutInFightPannel.SelfAniName = nextAni;
      TutInFightPannel.SelfProc = nextProg;

      var curCnt1 = TutInFightPannel.curCnt(x, SaveData.FightTutIdx);
      // A finished stage replaces LazyTask with a 1.5 second wait before ResetTutState. For
      // example, targets 3 and 2 give a total of 5, which is reached when the counters read 3 and
      // 2. The All stage never finishes this way.
      if (x != FightTutTyp.All && curCnt1 == TutInFightPannel.TotalDict[Tuple.Create(x, SaveData.FightTutIdx)]) {
        TutInFightPannel.LazyTask.flag = false;
        TutInFightPannel.LazyTask = Utils.excute<Task>(Utils.waitTask(1.5f, new ResetTutState(self, tar)));
      }
      // The redraw and the text effects happen only when the total changed, which avoids
      // rebuilding the panel on every check.
      if (curCnt1 != prevCnt) {
        TutInFightPannel.updPannel();
        var idx = new FSharpRef<int>(0);
        var arr0 = TutInFightPannel.CntDict[Tuple.Create(x, SaveData.FightTutIdx)];
        var arr1 = TutInFightPannel.TutDict[Tuple.Create(x, SaveData.FightTutIdx)];
        Utils.forDo(arr0.Length, new CountMatchedEntries(arr0, arr1, idx));
      }
      return null;
    }
  }

  /// <summary>
  /// Body of the task started by run; each call performs one updCheck.
  /// </summary>
  internal sealed class RunTutCheck : FSharpFunc<Unit, Unit> {
    internal RunTutCheck() {
    }
    public override Unit Invoke(Unit a) {
      TutInFightPannel.updCheck();
      return null;
    }
  }
}}
