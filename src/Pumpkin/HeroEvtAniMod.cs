/*
 * Drives the hero's short animated interactions with map events. Each run method first waits until
 * the hero has stopped turning. It then hands Utils.timeLineTask a list of times, a list of steps,
 * an empty or one-entry list of (int, int, float function) entries, a start value of 0 and the
 * caller's end callback. Steps play hero animations, sounds and effects, and they advance the
 * event on the map through MapMod.step or MapMod.initProp. Most step and time lists come from
 * Bootstrap.HeroAnimationTables, but the iron maiden, altar, vase and hero soul steps are built
 * per call so they can capture a character, an event or the caller's indices. The small FSharpFunc
 * subclasses at the end are single steps of the same kinds.
 */
namespace Pumpkin
{
using System;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
using System.Collections.Concurrent;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class HeroEvtAniMod
{
  // Time into an event timeline at which the hero's small raise of the hand has ended. A plain
  // second, between the 0.3 s step before it and the end at 1.35 s or later.
  public const float EndRaiseHandSmallTime = 1f;

  // Runs f once the hero has finished turning toward the event.
  internal static void afterRot(FSharpFunc<Unit,Unit> f)
  {
    // The condition is a closure, so HeroMod.IsRot is read each time condTask tests it, not once
    // when afterRot is called. Nothing here checks IsRot up front, so a hero that is not turning
    // still goes through condTask.
    Utils.excute(Utils.condTask(FSharpFunc<Unit,bool>.FromConverter(_ => !HeroMod.IsRot), f));
  }

  internal static void mineSfx()
  {
    // All three sounds go to the stone audio source, each with a clip picked by Utils.rdmEle from
    // a named SfxArrDict entry. The last argument comes from MineParams at indices 0, 1 and 3.
    // Index 2 belongs to mineFx, so MineParams needs at least four entries.
    SoundEffects.play(SoundEffects.StoneAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict["mining"]), 1f, MineParams[0]);
    SoundEffects.play(SoundEffects.StoneAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict["shortHit"]), 1f, MineParams[1]);
    SoundEffects.play(SoundEffects.StoneAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict["swordOnMetal"]), 1f, MineParams[3]);
  }

  internal static void mineFx()
  {
    // Shows a Stab blood effect at the pickaxe blood point's current position and rotation, read
    // at the moment of the call, with MineParams[2] as the last argument.
    EffectPlayer.showBloodEftCore(BloodTyp.Stab, null, HeroMod.pickaxeBloodPoint.position, HeroMod.pickaxeBloodPoint.rotation, MineParams[2]);
  }

  /// <summary>
  /// This is the pattern every run method follows. The timeline is built inside the afterRot
  /// callback, so MineTimes and MineFuncs are read from the tables only after the turn ends. The
  /// third argument is empty here, so no float-driven entry is attached. endf is passed through for
  /// timeLineTask to call.
  /// </summary>
  public static void mine(FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        MineTimes,
        MineFuncs,
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      // The F# unit value is null in .NET, so returning null here is returning unit.
      return null;
    }));
  }

  /// <summary>
  /// These accessors read Bootstrap.HeroAnimationTables on every get, so a change to the tables
  /// shows up on the next read, with no copy kept in this class.
  /// </summary>
  internal static FSharpFunc<Unit,Unit>[] MineFuncs { get { return Bootstrap.HeroAnimationTables.MineFuncs; } }
  public static float[] MineTimes { get { return Bootstrap.HeroAnimationTables.MineTimes; } }
  public static float[] MineParams { get { return Bootstrap.HeroAnimationTables.MineParams; } }


  public static void runFieldCoffin(FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(FieldCoffinTimes, FieldCoffinFuncs, new Tuple<int,int, FSharpFunc<float, Unit>>[0], 0f,
        endf
      ));
      return null;
    }));
  }

  /// <summary>
  /// The two sounds go to different sources: a sword-on-wood clip on the stone source with
  /// FieldCoffinParams[0], and a wooden-shield clip on the base source with FieldCoffinParams[1].
  /// </summary>
  internal static void fieldCoffinSfx()
  {
    SoundEffects.play(SoundEffects.StoneAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict["swordOnWood"]), 1f, FieldCoffinParams[0]);
    SoundEffects.play(SoundEffects.BaseAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict["shieldWood"]), 1f, FieldCoffinParams[1]);
  }

  internal static FSharpFunc<Unit,Unit>[] FieldCoffinFuncs
  {
    get { return Bootstrap.HeroAnimationTables.FieldCoffinFuncs; }
  }

  public static float[] FieldCoffinTimes { get { return Bootstrap.HeroAnimationTables.FieldCoffinTimes; } }

  public static float[] FieldCoffinParams { get { return Bootstrap.HeroAnimationTables.FieldCoffinParams; } }

  /// <summary>
  /// Same shape as mine, using the sand clock tables.
  /// </summary>
  public static void runSandClock(FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        SandClockTimes,
        SandClockFuncs,
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  internal static FSharpFunc<Unit,Unit>[] SandClockFuncs
  {
    get { return Bootstrap.HeroAnimationTables.SandClockFuncs; }
  }

  public static float[] SandClockTimes { get { return Bootstrap.HeroAnimationTables.SandClockTimes; } }

  /// <summary>
  /// Unlike the table-driven runs, this one does its setup at call time: it looks up the character
  /// by name in ChrObjs.SelfChrDict and builds the step list right away.
  /// </summary>
  public static void runIronMaiden(string chrName, FSharpFunc<Unit,Unit> endf)
  {
    var chr = ChrObjs.SelfChrDict[chrName];
    // This runs at once, before the turn and before the steps that call chr.bodyActionData.RelaxCallback are
    // built.
    BtlMode.setBodyAction(chr);
    // Built before the turn, so the choice between the IronMaiden and Trap5 event keys follows
    // SaveData.GameMode as it is now, not as it may be when the steps run.
    var fs = ironMaidenFuncs(chr);
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        IronMaidenTimes,
        fs,
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  /// <summary>
  /// Builds nine steps whose order pairs with IronMaidenTimes: map step 0, ShowBodyLeft, placing
  /// the character, Idle, map steps 1 and 2, RaiseHandSmall, absorbing and hiding the character,
  /// and finally step 0 of the FieldCoffin event.
  /// </summary>
  internal static FSharpFunc<Unit,Unit>[] ironMaidenFuncs(Character chr)
  {
    // A GameMode of 0 picks the IronMaiden key; any other value, for example 1, picks Trap5.
    var evt = SaveData.GameMode == 0 ? Utils.enumStr(GameEvent.IronMaiden)
                                     : Utils.enumStr(GameEvent.Trap5);
    // All three numbered map steps go through this closure, so they share the one key chosen
    // above.
    FSharpFunc<int[],Unit> step =
      FSharpFunc<int[],Unit>.FromConverter(x => {
        MapMod.step(evt, x);
        return null;
      }
    );
    return new FSharpFunc<Unit,Unit>[]
    {
      FSharpFunc<Unit,Unit>.FromConverter(_ => step.Invoke(new int[]{0})),
      FSharpFunc<Unit,Unit>.FromConverter(_ => HeroMod.PlayAnimation.Invoke(HeroAniTyp.ShowBodyLeft)),
      FSharpFunc<Unit,Unit>.FromConverter(_ => {
        // Shows the character, puts its body into the Sleep pose through RelaxCallback and clears
        // its rotation task flag.
        chr.show();
        chr.bodyActionData.RelaxCallback.Invoke(AnimationType.Sleep);
        chr.antrData.RotTaskSlot.flag = false;
        // The spot is IronMaidenParams[0] across and half the room distance deep; with a distance
        // of 10 the z value would be 5. The swap effect below uses the same point p.
        var p = new Vector3(IronMaidenParams[0], 0f, Room.Distance * 0.5f);
        chr.bodyTfsData.rootTf.position = p;
        chr.bodyTfsData.rootTf.rotation = AniUtils.MiddleRotInv;
        EffectPlayer.showOneObj("swapBody", p);
        return null;
      }),
      FSharpFunc<Unit,Unit>.FromConverter(_ => HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle)),
      FSharpFunc<Unit,Unit>.FromConverter(_ => step.Invoke(new int[]{1})),
      FSharpFunc<Unit,Unit>.FromConverter(_ => step.Invoke(new int[]{2})),
      FSharpFunc<Unit,Unit>.FromConverter(_ => HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHandSmall)),
      FSharpFunc<Unit,Unit>.FromConverter(_ => {
        // The effect reads the root position before chr.hide runs, so it plays where the character
        // stood.
        EffectPlayer.showOneObj("absorbBloodBig", chr.bodyTfsData.rootTf.position);
        SoundEffects.playGo("absorbBlood");
        chr.hide();
        return null;
      }),
      FSharpFunc<Unit,Unit>.FromConverter(_ => { MapMod.step(Utils.enumStr(GameEvent.FieldCoffin), new int[]{0}); return null; }),
    };
  }

  public static float[] IronMaidenParams { get { return Bootstrap.HeroAnimationTables.IronMaidenParams; } }

  public static float[] IronMaidenTimes { get { return Bootstrap.HeroAnimationTables.IronMaidenTimes; } }

  /// <summary>
  /// Despite its name, this runs the MagicBall time and step tables.
  /// </summary>
  public static void runSandMagic(FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        MagicBallTimes,
        MagicBallFuncs,
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  public static float[] MagicBallTimes
  {
    get { return Bootstrap.HeroAnimationTables.MagicBallTimes; }
  }

  internal static FSharpFunc<Unit,Unit>[] MagicBallFuncs
  {
    get { return Bootstrap.HeroAnimationTables.MagicBallFuncs; }
  }

  /// <summary>
  /// The step list is built inside the afterRot callback, so x is only read by the map step after
  /// the turn. The caller's array is passed to MapMod.step as it is.
  /// </summary>
  public static void runConnectAltar(int[] x, FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        ConnectAltarTimes,
        connectAltarFuncs(x),
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  /// <summary>
  /// Four steps: RaiseHandSmall, the ConnectAltar map step with x, Idle, and a last step that only
  /// hands its argument to Utils.empf, which keeps a fourth entry after Idle.
  /// </summary>
  internal static FSharpFunc<Unit,Unit>[] connectAltarFuncs(int[] x)
  {
    return new FSharpFunc<Unit,Unit>[]
    {
      FSharpFunc<Unit,Unit>.FromConverter(_ =>
        HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHandSmall)),
      FSharpFunc<Unit,Unit>.FromConverter(_ => {
        MapMod.step(Utils.enumStr(GameEvent.ConnectAltar), x); return null; }),
      FSharpFunc<Unit,Unit>.FromConverter(_ =>
        HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle)),
      FSharpFunc<Unit,Unit>.FromConverter(_ => {
        Utils.empf(_); return null; }),
    };
  }

  public static float[] ConnectAltarTimes
  {
    get { return Bootstrap.HeroAnimationTables.ConnectAltarTimes; }
  }

  public static void runCrystalPile(FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        CrystalPileTimes,
        CrystalPileFuncs,
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  public static float[] CrystalPileTimes
  {
    get { return Bootstrap.HeroAnimationTables.CrystalPileTimes; }
  }

  internal static FSharpFunc<Unit,Unit>[] CrystalPileFuncs
  {
    get { return Bootstrap.HeroAnimationTables.CrystalPileFuncs; }
  }

  /// <summary>
  /// The step list comes from FountainAltarFuncs, paired with FountainTimes.
  /// </summary>
  public static void runFountain(FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        FountainTimes,
        FountainAltarFuncs,
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  public static float[] FountainTimes
  {
    get { return Bootstrap.HeroAnimationTables.FountainTimes; }
  }

  internal static FSharpFunc<Unit,Unit>[] FountainAltarFuncs
  {
    get { return Bootstrap.HeroAnimationTables.FountainAltarFuncs; }
  }

  public static void runBoiler(FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        BoilerTimes,
        BoilerFuncs,
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  public static float[] BoilerTimes
  {
    get { return Bootstrap.HeroAnimationTables.BoilerTimes; }
  }

  internal static FSharpFunc<Unit,Unit>[] BoilerFuncs
  {
    get { return Bootstrap.HeroAnimationTables.BoilerFuncs; }
  }

  /// <summary>
  /// The start and target share y = 0 and z = half the room distance and differ only in x: 0 at the
  /// start and BackPortalParams[0] at the target. Both are fixed when the function is built, not
  /// when it runs.
  /// </summary>
  public static FSharpFunc<float,Unit> BackPortalWalkf()
  {
    var op = new Vector3(0f, 0f, Room.Distance * 0.5f);
    var tp = new Vector3(BackPortalParams[0], 0f, Room.Distance * 0.5f);
    return FSharpFunc<float,Unit>.FromConverter(x => {
      // Vector3.Lerp clamps x to the range 0 to 1. With a target of 4, x = 0.5 puts the hero at 2
      // across, and x = 1 at 4. HeroMod.chr() is looked up again on every call.
      HeroMod.chr().bodyTfsData.rootTf.position =  Vector3.Lerp(op, tp, x);
      return null;
    });
  }

  internal static FSharpFunc<Unit,Unit>[] BackPortalFuncs
  {
    get { return Bootstrap.HeroAnimationTables.BackPortalFuncs; }
  }

  public static float[] BackPortalParams { get { return Bootstrap.HeroAnimationTables.BackPortalParams; } }

  public static float[] BackPortalTimes { get { return Bootstrap.HeroAnimationTables.BackPortalTimes; } }

  public static void runBackPortal(FSharpFunc<Unit,Unit> endf)
  {
    // The walk function is built before the turn, so BackPortalParams[0] is read here. It is the
    // only run that passes a non-empty third list, pairing walkf with the values 0 and 3.
    var walkf = BackPortalWalkf();
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        BackPortalTimes,
        BackPortalFuncs,
        new Tuple<int,int, FSharpFunc<float, Unit>>[]{Tuple.Create(0, 3, walkf)},
        0f,
        endf
      ));
      return null;
    }));
  }

  /// <summary>
  /// Same four-step shape as connectAltarFuncs, but the map step goes to the Vase event.
  /// </summary>
  internal static FSharpFunc<Unit,Unit>[] vaseFuncs(int[] x)
  {
    return new FSharpFunc<Unit,Unit>[]
    {
      FSharpFunc<Unit,Unit>.FromConverter(_ =>
        HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHandSmall)),
      FSharpFunc<Unit,Unit>.FromConverter(_ => {
        MapMod.step(Utils.enumStr(GameEvent.Vase), x); return null; }),
      FSharpFunc<Unit,Unit>.FromConverter(_ =>
        HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle)),
      FSharpFunc<Unit,Unit>.FromConverter(_ => {
        Utils.empf(_); return null; }),
    };
  }

  public static float[] VaseTimes
  {
    get { return Bootstrap.HeroAnimationTables.VaseTimes; }
  }

  public static void runVase(bool isSet, FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        VaseTimes,
        vaseFuncs(isSet ? new int[]{0} : new int[]{1}),
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  /// <summary>
  /// Same shape as the other table-driven runs, using the space ball tables.
  /// </summary>
  public static void runSpaceBallFuncs(FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        SpaceBallTimes,
        SpaceBallFuncs,
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  internal static FSharpFunc<Unit,Unit>[] SpaceBallFuncs
  {
    get { return Bootstrap.HeroAnimationTables.SpaceBallFuncs; }
  }

  public static float[] SpaceBallTimes { get { return Bootstrap.HeroAnimationTables.SpaceBallTimes; } }

  /// <summary>
  /// Unlike the other step lists, the second step calls MapMod.initProp with the event's name
  /// instead of MapMod.step, and shows a greenRing effect at a fixed world point.
  /// </summary>
  internal static FSharpFunc<Unit,Unit>[] runHeroSoulEvtFuncs(GameEvent x)
  {
    return new FSharpFunc<Unit,Unit>[]
    {
      FSharpFunc<Unit,Unit>.FromConverter(_ =>
        HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHandSmall)),
      FSharpFunc<Unit,Unit>.FromConverter(_ => {
        MapMod.initProp(Utils.enumStr(x));
        EffectPlayer.showOneObj("greenRing", new Vector3 (-1.443f, 0f, 7.5f));
        return null; }),
      FSharpFunc<Unit,Unit>.FromConverter(_ =>
        HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle)),
      FSharpFunc<Unit,Unit>.FromConverter(_ => { Utils.empf(_); return null; }),
    };
  }

  public static float[] RunHeroSoulEvtTimes { get { return Bootstrap.HeroAnimationTables.RunHeroSoulEvtTimes; } }

  /// <summary>
  /// The step list is built inside the afterRot callback, so the evt passed in is turned into its
  /// name only after the turn ends.
  /// </summary>
  public static void runHeroSoulEvt(GameEvent evt, FSharpFunc<Unit,Unit> endf)
  {
    afterRot(FSharpFunc<Unit,Unit>.FromConverter(_ => {
      var t = Utils.excute(Utils.timeLineTask(
        RunHeroSoulEvtTimes,
        runHeroSoulEvtFuncs(evt),
        new Tuple<int,int, FSharpFunc<float, Unit>>[0],
        0f,
        endf
      ));
      return null;
    }));
  }

  /// <summary>
  /// Shows the pickaxe with the flag true, then starts the PickaxeStart animation and returns that
  /// call's result.
  /// </summary>
  internal sealed class PickaxeStartAction : FSharpFunc<Unit,Unit>
  {
    internal PickaxeStartAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      HeroMod.showPickaxe(true);
      return HeroMod.PlayAnimation.Invoke(HeroAniTyp.PickaxeStart);
    }
  }

  internal sealed class PickaxeLoopAction : FSharpFunc<Unit,Unit>
  {
    internal PickaxeLoopAction() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.PickaxeLoop); }
  }

  /// <summary>
  /// Each Mine class wraps a single call to mineSfx or mineFx. One, Two and Three differ only in
  /// their class, so each is a separate object that behaves the same.
  /// </summary>
  internal sealed class MineSfxOne : FSharpFunc<Unit,Unit>
  {
    internal MineSfxOne() { }
    public override Unit Invoke(Unit unitVar0) { mineSfx(); return null; }
  }

  internal sealed class MineFxOne : FSharpFunc<Unit,Unit>
  {
    internal MineFxOne() { }
    public override Unit Invoke(Unit unitVar0) { mineFx(); return null; }
  }

  internal sealed class MineSfxTwo : FSharpFunc<Unit,Unit>
  {
    internal MineSfxTwo() { }
    public override Unit Invoke(Unit unitVar0) { mineSfx(); return null; }
  }

  internal sealed class MineFxTwo : FSharpFunc<Unit,Unit>
  {
    internal MineFxTwo() { }
    public override Unit Invoke(Unit unitVar0) { mineFx(); return null; }
  }

  internal sealed class MineSfxThree : FSharpFunc<Unit,Unit>
  {
    internal MineSfxThree() { }
    public override Unit Invoke(Unit unitVar0) { mineSfx(); return null; }
  }

  internal sealed class MineFxThree : FSharpFunc<Unit,Unit>
  {
    internal MineFxThree() { }
    public override Unit Invoke(Unit unitVar0) { mineFx(); return null; }
  }

  internal sealed class PickaxeEndAction : FSharpFunc<Unit,Unit>
  {
    internal PickaxeEndAction() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.PickaxeEnd); }
  }

  /// <summary>
  /// Plays Idle first and hides the pickaxe after it.
  /// </summary>
  internal sealed class IdlePickaxeHideAction : FSharpFunc<Unit,Unit>
  {
    internal IdlePickaxeHideAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
      HeroMod.hidePickaxe();
      return null;
    }
  }

  /// <summary>
  /// Calls the same showPickaxe as PickaxeStartAction, but with false.
  /// </summary>
  internal sealed class ChopLogStartAction : FSharpFunc<Unit,Unit>
  {
    internal ChopLogStartAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      HeroMod.showPickaxe(false);
      return HeroMod.PlayAnimation.Invoke(HeroAniTyp.ChopLogStart);
    }
  }

  internal sealed class ChopLogLoopAction : FSharpFunc<Unit,Unit>
  {
    internal ChopLogLoopAction() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.ChopLogLoop); }
  }

  /// <summary>
  /// The three Coffin classes each play the two fieldCoffinSfx sounds and behave the same.
  /// </summary>
  internal sealed class CoffinSfxOne : FSharpFunc<Unit,Unit>
  {
    internal CoffinSfxOne() { }
    public override Unit Invoke(Unit unitVar0) { fieldCoffinSfx(); return null; }
  }

  internal sealed class CoffinSfxTwo : FSharpFunc<Unit,Unit>
  {
    internal CoffinSfxTwo() { }
    public override Unit Invoke(Unit unitVar0) { fieldCoffinSfx(); return null; }
  }

  internal sealed class CoffinSfxThree : FSharpFunc<Unit,Unit>
  {
    internal CoffinSfxThree() { }
    public override Unit Invoke(Unit unitVar0) { fieldCoffinSfx(); return null; }
  }

  internal sealed class ChopLogEndAction : FSharpFunc<Unit,Unit>
  {
    internal ChopLogEndAction() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.ChopLogEnd); }
  }

  /// <summary>
  /// Does the same as IdlePickaxeHideAction: Idle, then hides the pickaxe.
  /// </summary>
  internal sealed class ChopLogIdleHideAction : FSharpFunc<Unit,Unit>
  {
    internal ChopLogIdleHideAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
      HeroMod.hidePickaxe();
      return null;
    }
  }

  internal sealed class RaiseHandSmallAction1 : FSharpFunc<Unit,Unit>
  {
    internal RaiseHandSmallAction1() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHandSmall); }
  }

  /// <summary>
  /// Advances the SandClock event with index 0. The steps for MagicBall, CrystalPile, Fountain,
  /// Boiler, BackPortal and SpaceBall below do the same for their own event keys.
  /// </summary>
  internal sealed class SandClockStepAction : FSharpFunc<Unit,Unit>
  {
    internal SandClockStepAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      MapMod.step(Utils.enumStr(GameEvent.SandClock), new int[]{0});
      return null;
    }
  }

  internal sealed class IdleAction1 : FSharpFunc<Unit,Unit>
  {
    internal IdleAction1() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle); }
  }

  /// <summary>
  /// The Discard classes all pass the unit argument to Utils.empf and return unit.
  /// </summary>
  internal sealed class DiscardUnitAction1 : FSharpFunc<Unit,Unit>
  {
    internal DiscardUnitAction1() { }
    public override Unit Invoke(Unit x) { Utils.empf(x); return null; }
  }

  internal sealed class RaiseHandSmallAction3 : FSharpFunc<Unit,Unit>
  {
    internal RaiseHandSmallAction3() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHandSmall); }
  }

  internal sealed class MagicBallStepAction : FSharpFunc<Unit,Unit>
  {
    internal MagicBallStepAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      MapMod.step(Utils.enumStr(GameEvent.MagicBall), new int[]{0});
      return null;
    }
  }

  internal sealed class IdleAction3 : FSharpFunc<Unit,Unit>
  {
    internal IdleAction3() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle); }
  }

  internal sealed class DiscardUnitAction2 : FSharpFunc<Unit,Unit>
  {
    internal DiscardUnitAction2() { }
    public override Unit Invoke(Unit x) { Utils.empf(x); return null; }
  }

  /// <summary>
  /// The only step here that plays RaiseHand instead of RaiseHandSmall.
  /// </summary>
  internal sealed class RaiseHandAction : FSharpFunc<Unit,Unit>
  {
    internal RaiseHandAction() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHand); }
  }

  internal sealed class CrystalPileStepAction : FSharpFunc<Unit,Unit>
  {
    internal CrystalPileStepAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      MapMod.step(Utils.enumStr(GameEvent.CrystalPile), new int[]{0});
      return null;
    }
  }

  internal sealed class IdleAction5 : FSharpFunc<Unit,Unit>
  {
    internal IdleAction5() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle); }
  }

  internal sealed class DiscardUnitAction4 : FSharpFunc<Unit,Unit>
  {
    internal DiscardUnitAction4() { }
    public override Unit Invoke(Unit x) { Utils.empf(x); return null; }
  }

  internal sealed class RaiseHandSmallAction5 : FSharpFunc<Unit,Unit>
  {
    internal RaiseHandSmallAction5() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHandSmall); }
  }

  internal sealed class FountainStepAction : FSharpFunc<Unit,Unit>
  {
    internal FountainStepAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      MapMod.step(Utils.enumStr(GameEvent.Fountain), new int[]{0});
      return null;
    }
  }

  internal sealed class IdleAction6 : FSharpFunc<Unit,Unit>
  {
    internal IdleAction6() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle); }
  }

  internal sealed class DiscardUnitAction5 : FSharpFunc<Unit,Unit>
  {
    internal DiscardUnitAction5() { }
    public override Unit Invoke(Unit x) { Utils.empf(x); return null; }
  }

  internal sealed class RaiseHandSmallAction6 : FSharpFunc<Unit,Unit>
  {
    internal RaiseHandSmallAction6() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHandSmall); }
  }

  internal sealed class BoilerStepAction : FSharpFunc<Unit,Unit>
  {
    internal BoilerStepAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      MapMod.step(Utils.enumStr(GameEvent.Boiler), new int[]{0});
      return null;
    }
  }

  internal sealed class IdleAction7 : FSharpFunc<Unit,Unit>
  {
    internal IdleAction7() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle); }
  }

  internal sealed class DiscardUnitAction6 : FSharpFunc<Unit,Unit>
  {
    internal DiscardUnitAction6() { }
    public override Unit Invoke(Unit x) { Utils.empf(x); return null; }
  }

  internal sealed class WalkAction : FSharpFunc<Unit,Unit>
  {
    internal WalkAction() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.Walk); }
  }

  /// <summary>
  /// Plays the backPortal sound through playGo, with no audio source or parameter given.
  /// </summary>
  internal sealed class BackPortalSfxAction : FSharpFunc<Unit,Unit>
  {
    internal BackPortalSfxAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      SoundEffects.playGo("backPortal");
      return null;
    }
  }

  internal sealed class BackPortalStepAction : FSharpFunc<Unit,Unit>
  {
    internal BackPortalStepAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      MapMod.step(Utils.enumStr(GameEvent.BackPortal), new int[]{0});
      return null;
    }
  }

  /// <summary>
  /// Plays Idle and puts the hero at exactly the point BackPortalWalkf reaches at factor 1, so the
  /// hero ends on the target whatever the last walk factor was.
  /// </summary>
  internal sealed class BackPortalIdleAction : FSharpFunc<Unit,Unit>
  {
    internal BackPortalIdleAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
      HeroMod.chr().bodyTfsData.rootTf.position = new Vector3(BackPortalParams[0], 0f, Room.Distance * 0.5f);
      return null;
    }
  }

  /// <summary>
  /// Hides the hero's character object, found through HeroMod.chr() when the step runs.
  /// </summary>
  internal sealed class HideHeroAction : FSharpFunc<Unit,Unit>
  {
    internal HideHeroAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      HeroMod.chr().hide();
      return null;
    }
  }

  internal sealed class DiscardUnitAction7 : FSharpFunc<Unit,Unit>
  {
    internal DiscardUnitAction7() { }
    public override Unit Invoke(Unit x) { Utils.empf(x); return null; }
  }

  internal sealed class RaiseHandSmallAction8 : FSharpFunc<Unit,Unit>
  {
    internal RaiseHandSmallAction8() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.RaiseHandSmall); }
  }

  internal sealed class SpaceBallStepAction : FSharpFunc<Unit,Unit>
  {
    internal SpaceBallStepAction() { }
    public override Unit Invoke(Unit unitVar0)
    {
      MapMod.step(Utils.enumStr(GameEvent.SpaceBall), new int[]{0});
      return null;
    }
  }

  internal sealed class IdleAction9 : FSharpFunc<Unit,Unit>
  {
    internal IdleAction9() { }
    public override Unit Invoke(Unit unitVar0) { return HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle); }
  }

  internal sealed class DiscardUnitAction9 : FSharpFunc<Unit,Unit>
  {
    internal DiscardUnitAction9() { }
    public override Unit Invoke(Unit x) { Utils.empf(x); return null; }
  }
}
}
