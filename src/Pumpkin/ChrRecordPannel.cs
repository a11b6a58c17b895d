/*
 * Builds a ranked character-record panel from the saved per-character counter arrays in
 * SaveData.ChrRecordDict. infos turns those arrays into display lines for one menu entry: it keeps
 * characters whose first selected counter is positive and sorts them high to low, either by that
 * counter or by the ratio of two counters. upd reads the current menu position from MenuIdx and
 * fills up to eight grid rows, the page indicator and the middle text from those lines. run resets
 * the position, draws once and registers MainUpdate, so later frames redraw whenever MenuIdx's
 * filter reports true. Menu, MenuIdx and InfoDict are shared state held by Bootstrap.UiRegistry;
 * the nested closures are the map, filter, sort and row callbacks of that pipeline.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Pumpkin {
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class ChrRecordPannel {
    [CompilationMapping(SourceConstructFlags.Value)]
    public static LineIdx MenuIdx {
      get {
        return Bootstrap.UiRegistry.TowerEmptyIdx;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static IDictionary<string, ChrRecordTyp[]> InfoDict {
      get {
        return Bootstrap.UiRegistry.InfoDict;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static string[] Menu {
      get {
        return Bootstrap.UiRegistry.Menu;
      }
    }
    
    /// <summary>
    /// Returns (character key, formatted value) pairs in descending order. The IDictionary indexer
    /// throws KeyNotFoundException when menuName is not a key of InfoDict.
    /// </summary>
    public static Tuple<string, string>[] infos(string menuName) {
      ChrRecordTyp[] a = ChrRecordPannel.InfoDict[menuName];
      Tuple<string, int[]>[] b;
      FSharpFunc<KeyValuePair<string, int[]>, Tuple<string, int[]>> f = new EntryToTuple();
      IEnumerable<Tuple<string, int[]>> c = SeqModule.Map<KeyValuePair<string, int[]>, Tuple<string, int[]>>(f, SaveData.ChrRecordDict);
      b = Utils.toArray<Tuple<string, int[]>>().Invoke(c);
      Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>[] g;
      // Filtering runs before mapping, so the ratio branch of RecordChoiceMapper only ever sees a
      // numerator greater than zero.
      g = Utils.op_BarGreaterGreater<Tuple<string, int[]>, Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>>(Utils.filter<Tuple<string, int[]>>().Invoke(new TypeFilter(a)).Invoke(b), new RecordChoiceMapper(a));
      FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, FSharpChoice<int, Tuple<float, int, int>>> j = new SelectSecond();
      FSharpFunc<FSharpChoice<int, Tuple<float, int, int>>, float> r = new ChoiceToFloat();
      // The sort key is the float inside the choice: the count itself, or the precomputed ratio.
      FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, float> s = new ComposedProjection(j, r);
      Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>[] t = g;
      // Repeats the null check that the array sort performs, so a null result fails before sorting
      // with the same parameter name.
      if (t == null) {
        throw new System.ArgumentNullException("array");
      }
      // ProjectionComparer compares in reverse, so the largest key ends up first; formatting
      // happens only after sorting because the text values would not sort numerically.
      return Utils.op_BarGreaterGreater<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, Tuple<string, string>>(ArrayModule.SortWith<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>>(new ProjectionComparer(s), t), new FormatRecordLine());
    }
    
    public static void upd() {
      // These four calls reset the offset, close open UI, stop input and lower the background
      // before the panel is redrawn, so nothing stale stays on screen.
      UiManager.setOfst("UP1", 0);
      UiManager.closeOpened();
      UiInputMod.stopAX();
      RedBg.down();
      string a = ChrRecordPannel.Menu[ChrRecordPannel.MenuIdx.ValueStore];
      BaseUiMod.setTopBtn3(Lang.text("干尸展示架"));
      Text cd = UiManager.OpenPannelObj("bottomLtrt2").TextByName["text"].text;
      // The page indicator is 1-based. For example, index 0 with three menu entries gives "1/3".
      int b = ChrRecordPannel.MenuIdx.ValueStore + 1;
      string fs = b.ToString(CultureInfo.InvariantCulture) + "/";
      int g = ChrRecordPannel.Menu.Length;
      string go = g.ToString(CultureInfo.InvariantCulture);
      string ab = fs + go;
      cd.text = ab;
      Tuple<string, string>[] ac = ChrRecordPannel.infos(a);
      Tuple<string, string>[] id;
      // At most eight entries are shown. With five ranked entries z is 5, and with twelve it is 8.
      int x = 8;
      int y = ac.Length;
      int z;
      if (x < y)
        z = x;
      else
        z = y;
      Tuple<string, string>[] v91 = ac;
      // Builds an array of the first z ranked entries by index; since z never exceeds ac.Length,
      // ElementAt stays in range.
      id = Utils.op_DotDotGreater<Tuple<string, string>>(z, new ElementAt(v91));
      if (id.Length > 0) {
        GridObj ag = UiManager.OpenGridObj("bigPhoto");
        ag.setCnt(id.Length);
        // Sets the grid's row count before enumerating activeArr, so each active row lines up with
        // one entry in id.
        ChrPhotoPannel.showGrayFlag(true, ag.activeArr);
        Tuple<TextImg, IDictionary<string, TextImg>>[] ah = ag.activeArr;
        Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new ApplyRowUi(id)).Invoke(ah);
      }
      string ai = Lang.text(a);
      string aij;
      // The middle text names the top-ranked character, or the localized empty key when no
      // character passed the filter.
      if (id.Length > 0)
        aij = Lang.text(id[0].Item1);
      else
        aij = Lang.text("空");
      string aj = aij;
      string ak = UiManager.hexC("blue").Invoke(aj);
      string ad = ai + UiTool.Dot + ak + Utils.NewLine;
      // The description is looked up under the menu name prefixed with "D_".
      string by = UiTool.describeStrCore(Lang.textNoUpper("D_" + a));
      string cd2 = ad + by;
      BaseUiMod.setMiddleText(false, cd2);
    }
    
    public static void run() {
      // The index and its range must be set before upd reads ValueStore; MainUpdate is installed
      // last, so per-frame redraws only start after the first draw.
      ChrRecordPannel.MenuIdx.value = 0;
      ChrRecordPannel.MenuIdx.setLtrtf(ChrRecordPannel.Menu.Length);
      RedBg.lerp();
      ChrRecordPannel.upd();
      UiInputMod.setMainUpd(new MainUpdate());
    }

    [Serializable]
    internal sealed class EntryToTuple : FSharpFunc<KeyValuePair<string, int[]>, Tuple<string, int[]>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EntryToTuple() {
      }
      public override Tuple<string, int[]> Invoke(KeyValuePair<string, int[]> x) {
        return new Tuple<string, int[]>(x.Key, x.Value);
      }
    }

    [Serializable]
    internal sealed class TypeFilter : FSharpFunc<Tuple<string, int[]>, bool> {
      public ChrRecordTyp[] typs;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TypeFilter(ChrRecordTyp[] typs) {
        this.typs = typs;
      }
      public override bool Invoke(Tuple<string, int[]> tupledArg) {
        int[] b = tupledArg.Item2;
        // Needs a non-empty typs and a counter array longer than the enum's integer value;
        // otherwise indexing throws.
        return b[Utils.enumInt<ChrRecordTyp>(typs[0])] > 0;
      }
    }

    [Serializable]
    internal sealed class RecordChoiceMapper : FSharpFunc<Tuple<string, int[]>, Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>> {
      public ChrRecordTyp[] typs;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RecordChoiceMapper(ChrRecordTyp[] typs) {
        this.typs = typs;
      }
      public override Tuple<string, FSharpChoice<int, Tuple<float, int, int>>> Invoke(Tuple<string, int[]> tupledArg) {
        string a = tupledArg.Item1;
        int[] b = tupledArg.Item2;
        if (typs.Length == 1)
          return new Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>(a, FSharpChoice<int, Tuple<float, int, int>>.NewChoice1Of2(b[Utils.enumInt<ChrRecordTyp>(typs[0])]));
        int c = b[Utils.enumInt<ChrRecordTyp>(typs[0])];
        int d = b[Utils.enumInt<ChrRecordTyp>(typs[1])];
        // Example: numerator 3 and denominator 4 give (0.75, 3, 4). Because the filter guarantees
        // the numerator is above zero, a denominator of 0 gives positive infinity, which sorts
        // first.
        return new Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>(a, FSharpChoice<int, Tuple<float, int, int>>.NewChoice2Of2(new Tuple<float, int, int>((float) c / (float) d, c, d)));
      }
    }

    [Serializable]
    internal sealed class SelectSecond : FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, FSharpChoice<int, Tuple<float, int, int>>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SelectSecond() {
      }
      public override FSharpChoice<int, Tuple<float, int, int>> Invoke(Tuple<string, FSharpChoice<int, Tuple<float, int, int>>> tupledArg) {
        return tupledArg.Item2;
      }
    }

    [Serializable]
    internal sealed class ChoiceToFloat : FSharpFunc<FSharpChoice<int, Tuple<float, int, int>>, float> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ChoiceToFloat() {
      }
      public override float Invoke(FSharpChoice<int, Tuple<float, int, int>> _arg1) {
        FSharpChoice<int, Tuple<float, int, int>> a = _arg1;
        if (a is FSharpChoice<int, Tuple<float, int, int>>.Choice2Of2) {
          FSharpChoice<int, Tuple<float, int, int>>.Choice2Of2 d = (FSharpChoice<int, Tuple<float, int, int>>.Choice2Of2) a;
          return d.Item.Item1;
        } else {
          FSharpChoice<int, Tuple<float, int, int>>.Choice1Of2 b = (FSharpChoice<int, Tuple<float, int, int>>.Choice1Of2) a;
          int c = b.Item;
          return c;
        }
      }
    }

    [Serializable]
    internal sealed class ComposedProjection : FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, float> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, FSharpChoice<int, Tuple<float, int, int>>> func1;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpChoice<int, Tuple<float, int, int>>, float> func2;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ComposedProjection(FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, FSharpChoice<int, Tuple<float, int, int>>> func1, FSharpFunc<FSharpChoice<int, Tuple<float, int, int>>, float> func2) {
        this.func1 = func1;
        this.func2 = func2;
      }
      public override float Invoke(Tuple<string, FSharpChoice<int, Tuple<float, int, int>>> x) {
        return func2.Invoke(func1.Invoke(x));
      }
    }

    [Serializable]
    internal sealed class ProjectionComparer : OptimizedClosures.FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, int> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, float> projection;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ProjectionComparer(FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, float> projection) {
        this.projection = projection;
      }
      /// <summary>
      /// Projects b before a, so a larger value on a yields -1 and sorts first. Equal keys give 0.
      /// </summary>
      public override int Invoke(Tuple<string, FSharpChoice<int, Tuple<float, int, int>>> a, Tuple<string, FSharpChoice<int, Tuple<float, int, int>>> b) {
        float c = projection.Invoke(b);
        float d = projection.Invoke(a);
        if (c < d)
          return -1;
        if (c > d)
          return 1;
        if (c == d)
          return 0;
        // Reached only when at least one key is NaN. A non-NaN a sorts before a NaN b, a NaN a
        // sorts after a non-NaN b, and two NaNs compare equal, so NaN keys always end up last.
        if (d == d)
          return -1;
        return c == c ? 1 : 0;
      }
    }

    [Serializable]
    internal sealed class FormatRecordLine : FSharpFunc<Tuple<string, FSharpChoice<int, Tuple<float, int, int>>>, Tuple<string, string>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FormatRecordLine() {
      }
      public override Tuple<string, string> Invoke(Tuple<string, FSharpChoice<int, Tuple<float, int, int>>> tupledArg) {
        string a = tupledArg.Item1;
        FSharpChoice<int, Tuple<float, int, int>> b = tupledArg.Item2;
        string c;
        FSharpChoice<int, Tuple<float, int, int>> d = b;
        if (d is FSharpChoice<int, Tuple<float, int, int>>.Choice2Of2) {
          FSharpChoice<int, Tuple<float, int, int>>.Choice2Of2 u = (FSharpChoice<int, Tuple<float, int, int>>.Choice2Of2) d;
          int s = u.Item.Item3;
          int t = u.Item.Item2;
          float w = u.Item.Item1;
          // Example: (0.75, 3, 4) becomes Lang.percent(0.75), then UiTool.Dot, then "3/4".
          string go = Lang.percent(w) + UiTool.Dot;
          string id = go + t.ToString(CultureInfo.InvariantCulture) + "/";
          c = id + s.ToString(CultureInfo.InvariantCulture);
        } else {
          FSharpChoice<int, Tuple<float, int, int>>.Choice1Of2 e = (FSharpChoice<int, Tuple<float, int, int>>.Choice1Of2) d;
          int g = e.Item;
          c = g.ToString(CultureInfo.InvariantCulture);
        }
        return new Tuple<string, string>(a, c);
      }
    }

    [Serializable]
    internal sealed class ElementAt : FSharpFunc<int, Tuple<string, string>> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Tuple<string, string>[] array;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ElementAt(Tuple<string, string>[] array) {
        this.array = array;
      }
      public override Tuple<string, string> Invoke(int index) {
        return ArrayModule.Get<Tuple<string, string>>(array, index);
      }
    }

    [Serializable]
    internal sealed class ApplyRowUi : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> {
      public Tuple<string, string>[] infos;
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ApplyRowUi(Tuple<string, string>[] infos) {
        this.infos = infos;
      }
      public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) {
        IDictionary<string, TextImg> b = tupledArg.Item2;
        // The first row, which holds the top-ranked character, gets the light colour, and every
        // other row gets dark.
        b["fixSoul"].img.color = UiManager.c(i == 0 ? "light" : "dark");
        b["recordText"].text.text = infos[i].Item2;
        // The character key doubles as the sprite name in the "chrRect" set and as the source of
        // the short name below.
        UiManager.setSprite("chrRect", infos[i].Item1, b["sprite"].img);
        GameObject d = b["flagGray4"].activeGo;
        b["name4"].text.text = UiTool.smallChrName(infos[i].Item1);
        // null is how the F# unit value is returned.
        return null;
      }
    }

    [Serializable]
    internal sealed class MainUpdate : FSharpFunc<Unit, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MainUpdate() {
      }
      public override Unit Invoke(Unit unitVar0) {
        if (ChrRecordPannel.MenuIdx.FilterStore.Invoke(null)) {
          ChrRecordPannel.upd();
          return null;
        }
        return null;
      }
    }
  }
}
