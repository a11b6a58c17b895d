/*
 * Bundles a set of F# function values that drive animation playback: crossfading, evaluating and
 * fading clips, reading time, getting and setting clip speed, closing masks, adjusting feet,
 * listing active clip names, IK entries and per-CheckTyp contact effects. It also holds an
 * unscaled-time flag and three Task slots. The function fields are set only through the
 * constructor, and Create is the shorter entry point that builds the effect dictionary and fills
 * in defaults. Callers reach behaviour by invoking the exposed functions, each taking one tuple
 * (or unit) as its argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using UnityEngine;
namespace Pumpkin {
/// <summary>
/// Every function-valued member is exposed through a get-only property over an internal field, so
/// outside this assembly only the flag and the three Task slots can change after construction.
/// </summary>
[Serializable]
public sealed class Antr {
  
  internal FSharpFunc<Tuple<AnimationClip, float, int, bool>, Unit> CrossfadeAction;
  public FSharpFunc<Tuple<AnimationClip, float, int, bool>, Unit> crossfade { get { return CrossfadeAction; } }
  internal FSharpFunc<Tuple<AnimationClip, int, float>, Unit> EvaluateAction;
  public FSharpFunc<Tuple<AnimationClip, int, float>, Unit> evaluate { get { return EvaluateAction; } }
  internal FSharpFunc<Tuple<AnimationClip, float, int>, Unit> FadeSelfAction;
  public FSharpFunc<Tuple<AnimationClip, float, int>, Unit> fadeSelf { get { return FadeSelfAction; } }
  internal FSharpFunc<int, Unit> FadeZeroAction;
  public FSharpFunc<int, Unit> fadeZero { get { return FadeZeroAction; } }
  internal FSharpFunc<int, float> CurTimeFunc;
  public FSharpFunc<int, float> curTime { get { return CurTimeFunc; } }
  internal FSharpFunc<AnimationClip, float> SpeedFunc;
  public FSharpFunc<AnimationClip, float> Speed { get { return SpeedFunc; } }
  internal FSharpFunc<Tuple<AnimationClip, float>, Unit> SetSpeedAction;
  public FSharpFunc<Tuple<AnimationClip, float>, Unit> setSpd { get { return SetSpeedAction; } }
  internal FSharpFunc<Unit, Unit> CloseAllMasksAction;
  public FSharpFunc<Unit, Unit> closeAllMasks { get { return CloseAllMasksAction; } }
  /// <summary>
  /// Each IK entry is an int paired with a getter that returns two floats and a setter that takes
  /// two floats, so callers can read a value, change it and write it back.
  /// </summary>
  internal Tuple<int, FSharpFunc<Unit, Tuple<float, float>>, FSharpFunc<Tuple<float, float>, Unit>>[] IkObjectData;
  public Tuple<int, FSharpFunc<Unit, Tuple<float, float>>, FSharpFunc<Tuple<float, float>, Unit>>[] ikObjs { get { return IkObjectData; } }
  /// <summary>
  /// A caller invokes the effect stored under a CheckTyp key with a bool, an int and a bool; Create
  /// fills all four keys.
  /// </summary>
  internal IDictionary<CheckTyp, FSharpFunc<Tuple<bool, int, bool>, Unit>> ContactEffectMap;
  public IDictionary<CheckTyp, FSharpFunc<Tuple<bool, int, bool>, Unit>> wpEfts { get { return ContactEffectMap; } }
  internal FSharpFunc<float, Unit> AdjustFootAction;
  public FSharpFunc<float, Unit> adjustFoot { get { return AdjustFootAction; } }
  internal FSharpFunc<Unit, string[]> ActiveClipNameFunc;
  public FSharpFunc<Unit, string[]> activeClipNames { get { return ActiveClipNameFunc; } }
  /// <summary>
  /// Both this public field and its property are writable; Create always starts it at false.
  /// </summary>
  public bool UnscaledTimeFlag;
  public bool isUnscaledTime { get { return UnscaledTimeFlag; } set { UnscaledTimeFlag = value; } }
  /// <summary>
  /// The three Task slots are public and mutable, unlike the function members, so they can be
  /// swapped after construction; Create fills each with the result of a separate Utils.empTask()
  /// call.
  /// </summary>
  public Task LimbIkTask;
  public Task limbIk { get { return LimbIkTask; } set { LimbIkTask = value; } }
  public Task NormalTaskSlot;
  public Task normalTask { get { return NormalTaskSlot; } set { NormalTaskSlot = value; } }
  public Task RotTaskSlot;
  public Task rotTask { get { return RotTaskSlot; } set { RotTaskSlot = value; } }
  
  /// <summary>
  /// Each argument is stored as passed, with no null checks. The ikObjs array and the wpEfts
  /// dictionary are kept by reference, so later changes the caller makes to them show through this
  /// object.
  /// </summary>
  public Antr(FSharpFunc<Tuple<AnimationClip, float, int, bool>, Unit> crossfade, FSharpFunc<Tuple<AnimationClip, int, float>, Unit> evaluate, FSharpFunc<Tuple<AnimationClip, float, int>, Unit> fadeSelf, FSharpFunc<int, Unit> fadeZero, FSharpFunc<int, float> curTime, FSharpFunc<AnimationClip, float> spd, FSharpFunc<Tuple<AnimationClip, float>, Unit> setSpd, FSharpFunc<Unit, Unit> closeAllMasks, Tuple<int, FSharpFunc<Unit, Tuple<float, float>>, FSharpFunc<Tuple<float, float>, Unit>>[] ikObjs, IDictionary<CheckTyp, FSharpFunc<Tuple<bool, int, bool>, Unit>> wpEfts, FSharpFunc<float, Unit> adjustFoot, FSharpFunc<Unit, string[]> activeClipNames, bool isUnscaledTime, Task limbIk, Task normalTask, Task rotTask) {
    this.CrossfadeAction = crossfade;
    this.EvaluateAction = evaluate;
    this.FadeSelfAction = fadeSelf;
    this.FadeZeroAction = fadeZero;
    this.CurTimeFunc = curTime;
    this.SpeedFunc = spd;
    this.SetSpeedAction = setSpd;
    this.CloseAllMasksAction = closeAllMasks;
    this.IkObjectData = ikObjs;
    this.ContactEffectMap = wpEfts;
    this.AdjustFootAction = adjustFoot;
    this.ActiveClipNameFunc = activeClipNames;
    this.UnscaledTimeFlag = isUnscaledTime;
    this.LimbIkTask = limbIk;
    this.NormalTaskSlot = normalTask;
    this.RotTaskSlot = rotTask;
  }
  
  public override string ToString() {
    // The F# "%+A" format prints the object's structured representation, including the function
    // fields.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Antr, string>>(new PrintfFormat<FSharpFunc<Antr, string>, Unit, string, string, Antr>("%+A")).Invoke(this);
  }
  
  /// <summary>
  /// Unlike the constructor, this takes adjustFoot and activeClipNames before ikObjs, and takes the
  /// four contact effects as separate functions rather than as a dictionary.
  /// </summary>
  public static Antr Create(
    FSharpFunc<Tuple<AnimationClip, float, int, bool>, Unit> crossfade, 
    FSharpFunc<Tuple<AnimationClip, int, float>, Unit> evaluate, 
    FSharpFunc<Tuple<AnimationClip, float, int>, Unit> fadeSelf, 
    FSharpFunc<int, Unit> fadeZero, 
    FSharpFunc<int, float> curTime, 
    FSharpFunc<AnimationClip, float> spd, 
    FSharpFunc<Tuple<AnimationClip, float>, Unit> setSpd, 
    FSharpFunc<Unit, Unit> closeAllMasks, 
    FSharpFunc<float, Unit> adjustFoot, 
    FSharpFunc<Unit, string[]> activeClipNames, 
    Tuple<int, FSharpFunc<Unit, Tuple<float, float>>, FSharpFunc<Tuple<float, float>, Unit>>[] ikObjs, 
    FSharpFunc<Tuple<bool, int, bool>, Unit> lHandEft, FSharpFunc<Tuple<bool, int, bool>, Unit> rHandEft, 
    FSharpFunc<Tuple<bool, int, bool>, Unit> lFootEft, FSharpFunc<Tuple<bool, int, bool>, Unit> rFootEft) {
    // The effects are mapped in order: lHandEft to LH, rHandEft to RH, lFootEft to LF and rFootEft
    // to RF. The four keys are distinct, so each effect keeps its own entry.
    return new Antr(crossfade, evaluate, fadeSelf, fadeZero, curTime, spd, setSpd, closeAllMasks, ikObjs, ExtraTopLevelOperators.CreateDictionary(new Tuple<CheckTyp, FSharpFunc<Tuple<bool, int, bool>, Unit>>[] {
      Tuple.Create(CheckTyp.LH, lHandEft), 
      Tuple.Create(CheckTyp.RH, rHandEft), 
      Tuple.Create(CheckTyp.LF, lFootEft), 
      Tuple.Create(CheckTyp.RF, rFootEft)
    }), 
    adjustFoot, 
    activeClipNames, 
    false, 
    Utils.empTask(), 
    Utils.empTask(), 
    Utils.empTask());
  }
}
}
