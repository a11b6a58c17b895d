/*
 * Holds the shared state and timing tables for the hero's animations and scripted sequences, all
 * filled in once by the static constructor. The readonly float arrays fix durations and offsets.
 * Several pairs of arrays line up a list of times with a list of unit-to-unit F# functions, and
 * three tuple arrays bundle each time with its action directly. The mutable fields hold scene
 * references, callbacks, tasks, flags and energy values. Each gets a starting value here (None,
 * null, a task from Utils.empTask() or a fixed number), and because none of them is readonly,
 * other code can reassign them. Initialising this class also forces HeroMod and HeroEvtAniMod to
 * initialise, because the constructor reads HeroMod.Params and
 * HeroEvtAniMod.EndRaiseHandSmallTime.
 */
namespace Bootstrap
{
  /// <summary>
  /// Every member is static, so the whole process shares one copy of each value, and a value
  /// written by one caller is seen by every other caller.
  /// </summary>
  internal static class HeroAnimationTables
  {
    /// <summary>
    /// Eight entries, with the -1 at index 3. Code that reads an entry by index depends on its
    /// position, so inserting or removing an entry shifts every later index.
    /// </summary>
    internal static readonly float[] AniSpds;

    /// <summary>
    /// Twenty-one entries, indices 0 to 20. This is a different array from Pumpkin.HeroMod.Params,
    /// which the constructor reads for BlinkCd and BlinkRecoverCd, so editing an entry here does
    /// not change those cooldowns.
    /// </summary>
    internal static readonly float[] Params;

    /// <summary>
    /// Twelve entries, with -1 at index 1 and positive values everywhere else.
    /// </summary>
    internal static readonly float[] Params2;

    /// <summary>
    /// Seven entries, not in ascending order.
    /// </summary>
    internal static readonly float[] Params3;

    /// <summary>
    /// Four entries in rising order: 1, 1.5, 1.7, 2.2.
    /// </summary>
    internal static readonly float[] Params4;

    /// <summary>
    /// Nineteen entries in no sorted order, with 6.2 appearing twice, at indices 8 and 13, so a
    /// lookup by value would not identify a single position.
    /// </summary>
    internal static readonly float[] Params6;

    /// <summary>
    /// An F# option of a Pumpkin.Character that starts as None, which is a null reference in C#.
    /// Until other code stores Some, a null check is needed before reading Value, or the access
    /// throws NullReferenceException. GoldChr follows the same rule.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpOption<global::Pumpkin.Character> HeroChr;

    internal static global::Microsoft.FSharp.Core.FSharpOption<global::Pumpkin.Character> GoldChr;

    /// <summary>
    /// Scene transforms that start null and can be assigned later. Any member access on them throws
    /// NullReferenceException until then, and the same holds for RightPoint.
    /// </summary>
    internal static global::UnityEngine.Transform LeftPoint;

    internal static global::UnityEngine.Transform RightPoint;

    /// <summary>
    /// The dagger and pickaxe GameObjects also start null and stay null until assigned, like the
    /// transforms above.
    /// </summary>
    internal static global::UnityEngine.GameObject lDagger;

    internal static global::UnityEngine.GameObject rDagger;

    internal static global::UnityEngine.GameObject pickaxe;

    /// <summary>
    /// Unlike the object references around it, this tuple starts non-null, at Vector3.zero with
    /// Quaternion.identity. Reading Item1 or Item2 before any assignment therefore yields those
    /// defaults instead of throwing. System.Tuple has no setters, so changing the position or
    /// rotation means assigning a new tuple.
    /// </summary>
    internal static global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Quaternion> chopLogPosRot;

    internal static global::UnityEngine.Transform pickaxeBloodPoint;

    /// <summary>
    /// Green is RGB (0.3, 1, 0), Red is (1, 0, 0) and Yellow is (1, 0.769, 0). Unity's
    /// three-argument Color constructor sets alpha to 1 for each. As readonly fields they cannot be
    /// replaced after the constructor.
    /// </summary>
    internal static readonly global::UnityEngine.Color Green;

    internal static readonly global::UnityEngine.Color Red;

    internal static readonly global::UnityEngine.Color Yellow;

    /// <summary>
    /// A function from unit to bool. The constructor gives it a HeroMod condition instance, and
    /// since the field is not readonly, other code can swap in a different test.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> IsInOssuary;

    /// <summary>
    /// ClearUi through ToGameOver, plus BlinkUiEft, are mutable unit-to-unit hooks. Each starts as
    /// its own HeroMod callback instance and can be reassigned at any time, so a caller runs
    /// whatever function the field holds at the moment of the call.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ClearUi;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> RestartUi;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ShowGoldUi;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ShowDemonAbsorbUi;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ShowNotDemonAbsorbUi;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ShowHeroAbsorbUi;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ShowLesserDemonAbsorbUi;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ToBlack;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ToGameOver;

    /// <summary>
    /// Mutable time value that starts at -100 rather than 0.
    /// </summary>
    internal static float KilledByDemonTime;

    /// <summary>
    /// Three entries rising 0, 0.4, 1.
    /// </summary>
    internal static readonly float[] RotSpds;

    internal static global::Pumpkin.ColdTime BlinkCd;

    internal static global::Pumpkin.ColdTime BlinkRecoverCd;

    /// <summary>
    /// Mutable energy value that starts at 1, the same value as index 0 of EnergyMaxArr.
    /// </summary>
    internal static float Energy;

    internal static readonly float EnergyConsume;

    internal static bool IsFwdRight;

    /// <summary>
    /// RotTask, UpdEnergy_Pos_SfxTask, InpTask, AniTask and Meats0Task each start with the result
    /// of its own call to Utils.empTask(). The constructor gives every one of them a value rather
    /// than leaving it at the default.
    /// </summary>
    internal static global::Pumpkin.Task RotTask;

    internal static bool IsRot;

    internal static float WalkStopTime;

    internal static global::Pumpkin.Task UpdEnergy_Pos_SfxTask;

    internal static global::Pumpkin.Task InpTask;

    internal static global::Pumpkin.Task AniTask;

    /// <summary>
    /// Takes a Pumpkin.AniTyp and returns unit. As an F# function object, it is called from C#
    /// through Invoke.
    /// </summary>
    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Pumpkin.AniTyp, global::Microsoft.FSharp.Core.Unit> PlayAnimation;

    /// <summary>
    /// Rotate180 and rot90 take a bool and return unit and are readonly. BlinkUiEft, declared
    /// between them, is not readonly and can be reassigned.
    /// </summary>
    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> Rotate180;

    /// <summary>
    /// Five entries falling by 0.2 from 1, so index i holds 1 - 0.2 * i. Index 3 gives 0.4 and
    /// index 4 gives 0.2, and any index of 5 or more is outside the array.
    /// </summary>
    internal static readonly float[] EnergyMaxArr;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> BlinkUiEft;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> rot90;

    internal static global::Pumpkin.Task Meats0Task;

    /// <summary>
    /// Each tuple pairs a time (Item1) with a unit-to-unit action (Item2). This array holds fifteen
    /// entries listed in ascending time order, from 2 to 14.5.
    /// </summary>
    internal static readonly global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] WinDemonWithoutDaggerInfos;

    /// <summary>
    /// Seventeen entries of the same shape. The widest gap is between 11.25 and 15.45.
    /// </summary>
    internal static readonly global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] WinDemonWithDaggerInfos;

    /// <summary>
    /// Eleven entries from 0 to 7.7. Of the three tuple tables, this is the only one whose first
    /// time is 0.
    /// </summary>
    internal static readonly global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] GetGoldDaggerInfos;

    /// <summary>
    /// Three times, evenly 0.55 apart: 0, 0.55, 1.1.
    /// </summary>
    internal static readonly float[] ShowBodyTimes;

    /// <summary>
    /// Ten ascending times from 0 to 4, the same count as the ten actions in MineFuncs.
    /// </summary>
    internal static readonly float[] MineTimes;

    /// <summary>
    /// Four values that read the same forwards and backwards: 0.5, 1, 1, 0.5.
    /// </summary>
    internal static readonly float[] MineParams;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] MineFuncs;

    /// <summary>
    /// Seven ascending times from 0 to 4. The steps from 0.75 to 1.95 and from 1.95 to 3.25 are 1.2
    /// and 1.3, much longer than the others.
    /// </summary>
    internal static readonly float[] FieldCoffinTimes;

    /// <summary>
    /// Two values, 0.5 and 1, the same as the first two entries of MineParams.
    /// </summary>
    internal static readonly float[] FieldCoffinParams;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] FieldCoffinFuncs;

    /// <summary>
    /// Four times, of which index 2 is HeroEvtAniMod.EndRaiseHandSmallTime. The array stores the
    /// float read during initialisation, so if that member were changed later at run time, this
    /// array would keep the old number.
    /// </summary>
    internal static readonly float[] SandClockTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] SandClockFuncs;

    internal static readonly float[] IronMaidenParams;

    /// <summary>
    /// Nine ascending times from 0 to 11. The step from 3.5 to 9 is by far the longest, and 10.5
    /// and 10.6 are only 0.1 apart.
    /// </summary>
    internal static readonly float[] IronMaidenTimes;

    /// <summary>
    /// Holds the same four values as SandClockTimes, VaseTimes and RunHeroSoulEvtTimes.
    /// ConnectAltarTimes, FountainTimes and BoilerTimes differ only in using 0.3 instead of 0.1 at
    /// index 1.
    /// </summary>
    internal static readonly float[] MagicBallTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] MagicBallFuncs;

    internal static readonly float[] ConnectAltarTimes;

    /// <summary>
    /// The only four-entry table in this group that does not read EndRaiseHandSmallTime. All four
    /// of its times are fixed: 0, 0.3, 1.1, 1.3.
    /// </summary>
    internal static readonly float[] CrystalPileTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] CrystalPileFuncs;

    internal static readonly float[] FountainTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] FountainAltarFuncs;

    internal static readonly float[] BoilerTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] BoilerFuncs;

    internal static readonly float[] BackPortalParams;

    /// <summary>
    /// Six times for the six BackPortalFuncs actions. From 1.35 the steps are 0.05, 0.1, 0.1 and
    /// then 0.4, up to 2.
    /// </summary>
    internal static readonly float[] BackPortalTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] BackPortalFuncs;

    internal static readonly float[] VaseTimes;

    internal static readonly float[] SpaceBallTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] SpaceBallFuncs;

    /// <summary>
    /// Equal in value to SandClockTimes, MagicBallTimes and VaseTimes, but it is a separate array,
    /// so writing into one of them does not change the others.
    /// </summary>
    internal static readonly float[] RunHeroSoulEvtTimes;

    /// <summary>
    /// Not set in the static constructor, so it starts at the int default of 0.
    /// </summary>
    internal static int AnimationIndex;

    /// <summary>
    /// Runs once, before the first access to any static member of this class. If any step throws,
    /// for example an index past the end of HeroMod.Params, the runtime wraps the error in
    /// TypeInitializationException, and every later access to this class fails the same way.
    /// </summary>
    static HeroAnimationTables()
    {
      // AniSpds, like Params2, holds a -1 among positive durations. Code reading these
      // tables must allow for a negative entry rather than assume every value is a length of time.
      float[] stepTimes = new float[] {1.2f, 1.4f, 1.5f, -1f, 0.9f, 0.5f, 1.7f, 0.8f};
      AniSpds = stepTimes;
      float[] runTimes = new float[] {0.9f, 0.8f, 1.4f, 0.8f, 1.2f, 0.18f, 0.8f, 1.9f, 0.5f, 0.65f, 2f, 1f, 0.1f, 1f, 1.5f, 0.5f, 0.8f, 1.5f, 0.6f, 0.25f, 2f};
      Params = runTimes;
      float[] pickaxeTimes = new float[] {3.2f, -1f, 0.05f, 0.7f, 1f, 0.3f, 0.7f, 1.5f, 2.5f, 3f, 0.5f, 1f};
      Params2 = pickaxeTimes;
      float[] chopTimes = new float[] {0.5f, 1f, 1.2f, 1f, 0.2f, 1.4f, 2f};
      Params3 = chopTimes;
      float[] absorbTimes = new float[] {1f, 1.5f, 1.7f, 2.2f};
      Params4 = absorbTimes;
      float[] teleportTimes = new float[] {2f, 3f, 0.1f, 3.45f, 4.4f, 5.2f, 5.7f, 1.5f, 6.2f, 12f, 0.3f, 0.7f, 1.1f, 6.2f, 5.8f, 8.7f, 0.5f, 3.4f, 2f};
      Params6 = teleportTimes;
      // Each object reference from here to pickaxeBloodPoint starts null, apart from
      // chopLogPosRot. For the two F# options, that null means None.
      HeroChr = null;
      GoldChr = null;
      LeftPoint = null;
      RightPoint = null;
      lDagger = null;
      rDagger = null;
      pickaxe = null;
      chopLogPosRot = new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Quaternion>(global::UnityEngine.Vector3.zero, global::UnityEngine.Quaternion.identity);
      pickaxeBloodPoint = null;
      global::UnityEngine.Color greenColor = new global::UnityEngine.Color(0.3f, 1f, 0f);
      Green = greenColor;
      global::UnityEngine.Color redColor = new global::UnityEngine.Color(1f, 0f, 0f);
      Red = redColor;
      global::UnityEngine.Color goldColor = new global::UnityEngine.Color(1f, 0.769f, 0f);
      Yellow = goldColor;
      // IsInOssuary and each UI hook get a new instance of a distinct HeroMod class, so no two of
      // these fields share one function object.
      IsInOssuary = new global::Pumpkin.HeroMod.ConstFalseCondition();
      ClearUi = new global::Pumpkin.HeroMod.NoOpCallbackA();
      RestartUi = new global::Pumpkin.HeroMod.NoOpCallbackB();
      ShowGoldUi = new global::Pumpkin.HeroMod.NoOpCallbackC();
      ShowDemonAbsorbUi = new global::Pumpkin.HeroMod.NoOpCallbackD();
      ShowNotDemonAbsorbUi = new global::Pumpkin.HeroMod.NoOpCallbackE();
      ShowHeroAbsorbUi = new global::Pumpkin.HeroMod.NoOpCallbackF();
      ShowLesserDemonAbsorbUi = new global::Pumpkin.HeroMod.NoOpCallbackG();
      ToBlack = new global::Pumpkin.HeroMod.NoOpCallbackH();
      ToGameOver = new global::Pumpkin.HeroMod.NoOpCallbackI();
      KilledByDemonTime = -100f;
      float[] shakeTimes = new float[] {0f, 0.4f, 1f};
      RotSpds = shakeTimes;
      // Reads Pumpkin.HeroMod.Params, not the Params field of this class, which makes HeroMod
      // initialise here first. Its array needs at least 21 entries for index 20 to exist. Each
      // ColdTime receives the float found at its index at this moment.
      BlinkCd = new global::Pumpkin.ColdTime(global::Pumpkin.HeroMod.Params[12]);
      BlinkRecoverCd = new global::Pumpkin.ColdTime(global::Pumpkin.HeroMod.Params[20]);
      Energy = 1f;
      // 1f / 5f is 0.2, so EnergyConsume is about 0.1999. Starting from Energy = 1, five
      // subtractions of it would leave about 0.0005 rather than exactly 0.
      float frameTime = 1f / 5f - 0.0001f;
      EnergyConsume = frameTime;
      IsFwdRight = true;
      RotTask = global::Pumpkin.Utils.empTask();
      IsRot = false;
      WalkStopTime = 0f;
      UpdEnergy_Pos_SfxTask = global::Pumpkin.Utils.empTask();
      InpTask = global::Pumpkin.Utils.empTask();
      AniTask = global::Pumpkin.Utils.empTask();
      // PlayCoreAction receives false as its starting flag. The resulting function is stored in a
      // readonly field, so this instance lives for the whole run.
      bool initialState = false;
      global::Pumpkin.HeroMod.PlayCoreAction aniChanged = new global::Pumpkin.HeroMod.PlayCoreAction(initialState);
      PlayAnimation = aniChanged;
      // A null FSharpOption is how F# represents None. Rotate180Action therefore starts with no
      // position.
      global::Microsoft.FSharp.Core.FSharpOption<global::UnityEngine.Vector3> noChangedPosition = null;
      global::Pumpkin.HeroMod.Rotate180Action flagChanged = new global::Pumpkin.HeroMod.Rotate180Action(noChangedPosition);
      Rotate180 = flagChanged;
      float[] chopFactors = new float[] {1f, 0.8f, 0.6f, 0.4f, 0.2f};
      EnergyMaxArr = chopFactors;
      BlinkUiEft = new global::Pumpkin.HeroMod.NoOpCallbackJ();
      // Likewise None for Rotate90Action. This keeps rot90 in the same starting state as
      // Rotate180.
      global::Microsoft.FSharp.Core.FSharpOption<global::UnityEngine.Vector3> noSetPosition = null;
      global::Pumpkin.HeroMod.Rotate90Action flagSet = new global::Pumpkin.HeroMod.Rotate90Action(noSetPosition);
      rot90 = flagSet;
      Meats0Task = global::Pumpkin.Utils.empTask();
      // Each System.Tuple is built once here, and its time and action cannot be changed
      // afterwards. Reordering the lines changes only the array order, not the time stored in each
      // tuple.
      global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] pickaxeEvents = new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] {
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(2f, new global::Pumpkin.HeroMod.BloodExplosionEmptyStep()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(2.5f, new global::Pumpkin.HeroMod.NoOpUnitStep()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3f, new global::Pumpkin.HeroMod.BlinkToTargetSide()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3.08f, new global::Pumpkin.HeroMod.PlayHeroWhooshSfx()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3.15f, new global::Pumpkin.HeroMod.ShadowTargetAndBoostInvincibility()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3.6f, new global::Pumpkin.HeroMod.PlayHeroAndDemonActions()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(4.5f, new global::Pumpkin.HeroMod.PlayDemonRedSfx()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(4.8f, new global::Pumpkin.HeroMod.NoOpUnitAction()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(5.4f, new global::Pumpkin.HeroMod.DemonBloodExplosion()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(8.4f, new global::Pumpkin.HeroMod.NoOpUnitAction2()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(8.7f, new global::Pumpkin.HeroMod.TeleportDemonHideAndGray()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(8.9f, new global::Pumpkin.HeroMod.HideRedSoulEffects()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(10.2f, new global::Pumpkin.HeroMod.PlayDemonEscapeSfx()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(10.3f, new global::Pumpkin.HeroMod.ShowNotDemonAbsorbThenBlack()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(14.5f, new global::Pumpkin.HeroMod.NoOpUnitAction3())};
      WinDemonWithoutDaggerInfos = pickaxeEvents;
      // Same shape as WinDemonWithoutDaggerInfos, with times rising from 2 to 18. Some hook class names are
      // skipped in the sequence, so the order of the names says nothing about the order of the
      // events. Only the float decides it.
      global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] chopEvents = new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] {
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(2f, new global::Pumpkin.HeroMod.DemonBlinkAndSwap()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3f, new global::Pumpkin.HeroMod.HeroBlinkStrike()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3.25f, new global::Pumpkin.HeroMod.PlayHeroAction13()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3.4f, new global::Pumpkin.HeroMod.PlayHeroWhooshCue()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3.45f, new global::Pumpkin.HeroMod.NoOpUnitAction4()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3.8f, new global::Pumpkin.HeroMod.DaggerAttackSequence()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(5.5f, new global::Pumpkin.HeroMod.GoldChrTeleportIn()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(5.9f, new global::Pumpkin.HeroMod.PlayGoldAndTargetActions()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(6.4f, new global::Pumpkin.HeroMod.RedSoulBurstEffects()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(6.6f, new global::Pumpkin.HeroMod.HideEyeEffect()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(8f, new global::Pumpkin.HeroMod.TeleportGoldToTarget()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(9f, new global::Pumpkin.HeroMod.PlaySoulAbsorbLoop()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(9.5f, new global::Pumpkin.HeroMod.ShowRedSoulAbsorbFx()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(10.45f, new global::Pumpkin.HeroMod.ShowRedRingFx()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(11.25f, new global::Pumpkin.HeroMod.ShowDemonAbsorbScreen()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(15.45f, new global::Pumpkin.HeroMod.ResetHeroToBlack()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(18f, new global::Pumpkin.HeroMod.DoNothing())};
      WinDemonWithDaggerInfos = chopEvents;
      // Eleven tuples, the shortest of the three tables. Its first entry sits at time 0 and its
      // last at 7.7.
      global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] absorbEvents = new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] {
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(0f, new global::Pumpkin.HeroMod.ShowGoldTeleportIn()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(0.25f, new global::Pumpkin.HeroMod.PrepareGoldEntrance()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(1.5f, new global::Pumpkin.HeroMod.SpawnGoldDagger()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(1.8f, new global::Pumpkin.HeroMod.DoNothingAction()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(2f, new global::Pumpkin.HeroMod.PlayWalk()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(2.622f, new global::Pumpkin.HeroMod.PlayHeroAction14()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(3.9f, new global::Pumpkin.HeroMod.PlayHeroAction15()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(4.4f, new global::Pumpkin.HeroMod.PlayDaggerThrowAction()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(4.5f, new global::Pumpkin.HeroMod.ShowGoldAbsorbScreen()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(5.3f, new global::Pumpkin.HeroMod.HideDaggerLight()),
        new global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>(7.7f, new global::Pumpkin.HeroMod.ResetHeroToNormal())};
      GetGoldDaggerInfos = absorbEvents;
      float[] teleportTimes2 = new float[] {0f, 0.55f, 1.1f};
      ShowBodyTimes = teleportTimes2;
      // Ten times, matched in count by the ten actions built for MineFuncs just below.
      float[] absorbTimes2 = new float[] {0f, 0.33f, 0.7f, 0.85f, 1.9f, 2.05f, 3.15f, 3.3f, 3.5f, 4f};
      MineTimes = absorbTimes2;
      float[] raiseTimes = new float[] {0.5f, 1f, 1f, 0.5f};
      MineParams = raiseTimes;
      // The entries of MineFuncs are created once and shared by every caller. Only the array
      // reference is readonly. Its slots, like those of every readonly array in this class, can
      // still be overwritten at run time, and that would affect all users.
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] raiseActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.PickaxeStartAction(), new global::Pumpkin.HeroEvtAniMod.PickaxeLoopAction(), new global::Pumpkin.HeroEvtAniMod.MineSfxOne(), new global::Pumpkin.HeroEvtAniMod.MineFxOne(), new global::Pumpkin.HeroEvtAniMod.MineSfxTwo(), new global::Pumpkin.HeroEvtAniMod.MineFxTwo(), new global::Pumpkin.HeroEvtAniMod.MineSfxThree(), new global::Pumpkin.HeroEvtAniMod.MineFxThree(), new global::Pumpkin.HeroEvtAniMod.PickaxeEndAction(), new global::Pumpkin.HeroEvtAniMod.IdlePickaxeHideAction()};
      MineFuncs = raiseActions;
      // Seven times to match the seven FieldCoffinFuncs actions. Its first two entries, 0 and
      // 0.33, are the same as the start of MineTimes.
      float[] showTimes = new float[] {0f, 0.33f, 0.75f, 1.95f, 3.25f, 3.5f, 4f};
      FieldCoffinTimes = showTimes;
      float[] showLoopTimes = new float[] {0.5f, 1f};
      FieldCoffinParams = showLoopTimes;
      // FieldCoffinFuncs has one entry per entry of FieldCoffinTimes (seven each), matched by index. Adding a
      // time without an action, or the reverse, breaks that pairing.
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] showActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.ChopLogStartAction(), new global::Pumpkin.HeroEvtAniMod.ChopLogLoopAction(), new global::Pumpkin.HeroEvtAniMod.CoffinSfxOne(), new global::Pumpkin.HeroEvtAniMod.CoffinSfxTwo(), new global::Pumpkin.HeroEvtAniMod.CoffinSfxThree(), new global::Pumpkin.HeroEvtAniMod.ChopLogEndAction(), new global::Pumpkin.HeroEvtAniMod.ChopLogIdleHideAction()};
      FieldCoffinFuncs = showActions;
      // HeroEvtAniMod.EndRaiseHandSmallTime is read while this class initialises, so
      // HeroEvtAniMod's static state is set up first. The same constant is the third entry of
      // SandClockTimes, MagicBallTimes, ConnectAltarTimes, FountainTimes, BoilerTimes, VaseTimes, SpaceBallTimes and
      // RunHeroSoulEvtTimes. Changing it shifts all of those tables together.
      float[] hideTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      SandClockTimes = hideTimes;
      // SandClockTimes and SandClockFuncs are parallel arrays of four, matched by index. The same
      // one-to-one rule holds for MagicBallTimes/MagicBallFuncs, CrystalPileTimes/CrystalPileFuncs,
      // FountainTimes/FountainAltarFuncs, BoilerTimes/BoilerFuncs, BackPortalTimes/BackPortalFuncs and
      // SpaceBallTimes/SpaceBallFuncs.
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] hideActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction1(), new global::Pumpkin.HeroEvtAniMod.SandClockStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction1(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction1()};
      SandClockFuncs = hideActions;
      // A single-element array holding a negative offset. BackPortalParams has the same shape.
      float[] offsetValues = new float[] {-1.515f};
      IronMaidenParams = offsetValues;
      // Nine times. Unlike the tables around it, the constructor pairs no action array with it.
      float[] destroyTimes = new float[] {0f, 1f, 1.5f, 2f, 3.5f, 9f, 10.5f, 10.6f, 11f};
      IronMaidenTimes = destroyTimes;
      float[] endTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      MagicBallTimes = endTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] endActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction3(), new global::Pumpkin.HeroEvtAniMod.MagicBallStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction3(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction2()};
      MagicBallFuncs = endActions;
      float[] startTimes = new float[] {0f, 0.3f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      ConnectAltarTimes = startTimes;
      // All four values are literals, so this table does not move when EndRaiseHandSmallTime
      // changes.
      float[] loopTimes = new float[] {0f, 0.3f, 1.1f, 1.3f};
      CrystalPileTimes = loopTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] loopActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandAction(), new global::Pumpkin.HeroEvtAniMod.CrystalPileStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction5(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction4()};
      CrystalPileFuncs = loopActions;
      float[] bodyTimes = new float[] {0f, 0.3f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      FountainTimes = bodyTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] bodyActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction5(), new global::Pumpkin.HeroEvtAniMod.FountainStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction6(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction5()};
      FountainAltarFuncs = bodyActions;
      float[] soulTimes = new float[] {0f, 0.3f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      BoilerTimes = soulTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] soulActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction6(), new global::Pumpkin.HeroEvtAniMod.BoilerStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction7(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction6()};
      BoilerFuncs = soulActions;
      float[] soulOffsets = new float[] {-1.65f};
      BackPortalParams = soulOffsets;
      // The 1.35 here is the same value that ends SpaceBallTimes, and the last time, 2, is larger
      // than the end of any four-entry table.
      float[] smallRaiseTimes = new float[] {0f, 1.35f, 1.4f, 1.5f, 1.6f, 2f};
      BackPortalTimes = smallRaiseTimes;
      // Six actions, one for each entry of BackPortalTimes.
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] smallRaiseActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.WalkAction(), new global::Pumpkin.HeroEvtAniMod.BackPortalSfxAction(), new global::Pumpkin.HeroEvtAniMod.BackPortalStepAction(), new global::Pumpkin.HeroEvtAniMod.BackPortalIdleAction(), new global::Pumpkin.HeroEvtAniMod.HideHeroAction(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction7()};
      BackPortalFuncs = smallRaiseActions;
      float[] smallStartTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      VaseTimes = smallStartTimes;
      // SpaceBallTimes ends at 1.35 instead of the 1.5 that ends the other four-entry tables. That
      // matches the 1.35 entry in BackPortalTimes.
      float[] smallEndTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.35f};
      SpaceBallTimes = smallEndTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] smallEndActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction8(), new global::Pumpkin.HeroEvtAniMod.SpaceBallStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction9(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction9()};
      SpaceBallFuncs = smallEndActions;
      // The last table filled in, and the last of the eight that read EndRaiseHandSmallTime. It
      // repeats the 0, 0.1, that value, 1.5 pattern used by SandClockTimes.
      float[] finalTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      RunHeroSoulEvtTimes = finalTimes;
    }
  }
}
