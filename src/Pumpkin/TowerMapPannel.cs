/*
 * Holds the panel's shared state and its F# interop glue. CurSelIdx and Run are stored in
 * Bootstrap.ModuleData, so every part of the panel reads and writes the same selection and entry
 * function. The nested closures adapt curried F# function types: one forwards to runCore, one
 * binds arguments for Run, and one returns unit without acting. The fn and act helpers wrap C#
 * delegates as curried FSharpFunc values.
 */
using System;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Pumpkin {
public static partial class TowerMapPannel {

  public static Tuple<int, int> CurSelIdx {
    get => Bootstrap.ModuleData.CurSelIdx;
    set => Bootstrap.ModuleData.CurSelIdx = value;
  }

  /// <summary>
  /// Run takes (selection option, lerp) and then (map index, typ), and callers invoke it in that
  /// curried order.
  /// </summary>
  internal static FSharpFunc<Tuple<FSharpOption<Tuple<int, int>>, bool>, FSharpFunc<Tuple<int, int>, Unit>> Run {
    get => Bootstrap.ModuleData.Run;
    set => Bootstrap.ModuleData.Run = value;
  }

  internal sealed class TowerMapPointHandler : OptimizedClosures.FSharpFunc<Tuple<FSharpOption<Tuple<int, int>>, bool>, Tuple<int, int>, Unit> {
    internal TowerMapPointHandler() {
    }
    public override Unit Invoke(Tuple<FSharpOption<Tuple<int, int>>, bool> x, Tuple<int, int> y) {
      return null;
    }
  }

  /// <summary>
  /// Calls Run with the selection and lerp flag it was built with, reading Run at call time.
  /// </summary>
  internal sealed class TowerMapPointAction : FSharpFunc<Tuple<int, int>, Unit> {
    public FSharpOption<Tuple<int, int>> curSelIdx;
    public bool isLerp;
    internal TowerMapPointAction(FSharpOption<Tuple<int, int>> curSelIdx, bool isLerp) {
      this.curSelIdx = curSelIdx;
      this.isLerp = isLerp;
    }
    public override Unit Invoke(Tuple<int, int> x) {
      return FSharpFunc<Tuple<FSharpOption<Tuple<int, int>>, bool>, Tuple<int, int>>.InvokeFast<Unit>(
        Run, new Tuple<FSharpOption<Tuple<int, int>>, bool>(curSelIdx, isLerp), x);
    }
  }

  internal sealed class TowerMapRunHandler : OptimizedClosures.FSharpFunc<Tuple<FSharpOption<Tuple<int, int>>, bool>, Tuple<int, int>, Unit> {
    internal TowerMapRunHandler() {
    }
    public override Unit Invoke(Tuple<FSharpOption<Tuple<int, int>>, bool> x, Tuple<int, int> y) {
      // Splits the two tuples into runCore's four parameters.
      runCore(x.Item1, x.Item2, y.Item1, y.Item2);
      return null;
    }
  }

  static FSharpFunc<T, U> fn1<T, U>(Func<T, U> f) =>
    FSharpFunc<T, U>.FromConverter(x => f(x));

  /// <summary>
  /// Currying: the outer function captures x and returns a function that waits for y.
  /// </summary>
  static FSharpFunc<T1, FSharpFunc<T2, U>> fn2<T1, T2, U>(Func<T1, T2, U> f) =>
    FSharpFunc<T1, FSharpFunc<T2, U>>.FromConverter(x => fn1<T2, U>(y => f(x, y)));

  /// <summary>
  /// F# unit is represented by null, so the act helpers return null after running the action.
  /// </summary>
  static FSharpFunc<Unit, Unit> act0(Action f) =>
    fn1<Unit, Unit>(_ => { f(); return null; });

  static FSharpFunc<T, Unit> act1<T>(Action<T> f) =>
    fn1<T, Unit>(x => { f(x); return null; });

  static FSharpFunc<T1, FSharpFunc<T2, Unit>> act2<T1, T2>(Action<T1, T2> f) =>
    fn2<T1, T2, Unit>((x, y) => { f(x, y); return null; });
}
}
