namespace Bootstrap
{
  /// <summary>
  /// Holds the fixed timing tables and hooks for the hero's animations, together with mutable
  /// shared hero state. All of it is static, so every caller sees the same single copy.
  /// </summary>
  internal static class HeroAnimationTables
  {
    internal static readonly float[] StepTimes;

    internal static readonly float[] RunTimes;

    internal static readonly float[] PickaxeTimes;

    internal static readonly float[] ChopTimes;

    internal static readonly float[] AbsorbTimes;

    internal static readonly float[] TeleportTimes;

    internal static global::Microsoft.FSharp.Core.FSharpOption<global::Pumpkin.Character> PendingCharacter;

    internal static global::Microsoft.FSharp.Core.FSharpOption<global::Pumpkin.Character> FocusedCharacter;

    internal static global::UnityEngine.Transform HeroTransform;

    internal static global::UnityEngine.Transform TargetTransform;

    internal static global::UnityEngine.GameObject PrefabObject;

    internal static global::UnityEngine.GameObject ShadowObject;

    internal static global::UnityEngine.GameObject EffectObject;

    internal static global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Quaternion> SpawnPose;

    internal static global::UnityEngine.Transform CameraTransform;

    internal static readonly global::UnityEngine.Color GreenColor;

    internal static readonly global::UnityEngine.Color RedColor;

    internal static readonly global::UnityEngine.Color GoldColor;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> IdleCheck;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> StartAction;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> StopAction;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> TurnAction;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> WalkAction;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> BlinkAction;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> PickaxeAction;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ChopAction;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> AbsorbAction;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> TeleportAction;

    internal static float FallDepth;

    internal static readonly float[] ShakeTimes;

    internal static global::Pumpkin.ColdTime FirstColdTime;

    internal static global::Pumpkin.ColdTime SecondColdTime;

    internal static float DefaultSpeed;

    internal static readonly float FrameTime;

    internal static bool IsEnabled;

    internal static global::Pumpkin.Task PendingTask;

    internal static bool IsPaused;

    internal static float Cooldown;

    internal static global::Pumpkin.Task RaiseTask;

    internal static global::Pumpkin.Task LowerTask;

    internal static global::Pumpkin.Task ReleaseTask;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Pumpkin.AniTyp, global::Microsoft.FSharp.Core.Unit> OnAniChanged;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> OnFlagChanged;

    internal static readonly float[] ChopFactors;

    internal static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> ResetAction;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> OnFlagSet;

    internal static global::Pumpkin.Task FinishTask;

    internal static readonly global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] PickaxeEvents;

    internal static readonly global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] ChopEvents;

    internal static readonly global::System.Tuple<float, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>[] AbsorbEvents;

    internal static readonly float[] TeleportTimes2;

    internal static readonly float[] AbsorbTimes2;

    internal static readonly float[] RaiseTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] RaiseActions;

    internal static readonly float[] ShowTimes;

    internal static readonly float[] ShowLoopTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] ShowActions;

    internal static readonly float[] HideTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] HideActions;

    internal static readonly float[] OffsetValues;

    internal static readonly float[] DestroyTimes;

    internal static readonly float[] EndTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] EndActions;

    internal static readonly float[] StartTimes;

    internal static readonly float[] LoopTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] LoopActions;

    internal static readonly float[] BodyTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] BodyActions;

    internal static readonly float[] SoulTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] SoulActions;

    internal static readonly float[] SoulOffsets;

    internal static readonly float[] SmallRaiseTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] SmallRaiseActions;

    internal static readonly float[] SmallStartTimes;

    internal static readonly float[] SmallEndTimes;

    internal static readonly global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] SmallEndActions;

    internal static readonly float[] FinalTimes;

    /// <summary>
    /// AnimationIndex is not set in the constructor, so it starts at the int default of 0.
    /// </summary>
    internal static int AnimationIndex;

    /// <summary>
    /// The runtime runs this static constructor once, before the first access to any member of the
    /// class. Any exception thrown here, such as a bad index into HeroMod.Params, surfaces as a
    /// TypeInitializationException. After that, every later access to this class fails too, not
    /// only the line that failed.
    /// </summary>
    static HeroAnimationTables()
    {
      // StepTimes, like PickaxeTimes, holds a -1 among positive durations. Code reading these
      // tables must allow for a negative entry rather than assume every value is a length of time.
      float[] stepTimes = new float[] {1.2f, 1.4f, 1.5f, -1f, 0.9f, 0.5f, 1.7f, 0.8f};
      StepTimes = stepTimes;
      float[] runTimes = new float[] {0.9f, 0.8f, 1.4f, 0.8f, 1.2f, 0.18f, 0.8f, 1.9f, 0.5f, 0.65f, 2f, 1f, 0.1f, 1f, 1.5f, 0.5f, 0.8f, 1.5f, 0.6f, 0.25f, 2f};
      RunTimes = runTimes;
      float[] pickaxeTimes = new float[] {3.2f, -1f, 0.05f, 0.7f, 1f, 0.3f, 0.7f, 1.5f, 2.5f, 3f, 0.5f, 1f};
      PickaxeTimes = pickaxeTimes;
      float[] chopTimes = new float[] {0.5f, 1f, 1.2f, 1f, 0.2f, 1.4f, 2f};
      ChopTimes = chopTimes;
      float[] absorbTimes = new float[] {1f, 1.5f, 1.7f, 2.2f};
      AbsorbTimes = absorbTimes;
      float[] teleportTimes = new float[] {2f, 3f, 0.1f, 3.45f, 4.4f, 5.2f, 5.7f, 1.5f, 6.2f, 12f, 0.3f, 0.7f, 1.1f, 6.2f, 5.8f, 8.7f, 0.5f, 3.4f, 2f};
      TeleportTimes = teleportTimes;
      // Null FSharpOption values are None. Code reading these two fields must treat null as "no
      // character", not as an error.
      PendingCharacter = null;
      FocusedCharacter = null;
      // These scene references start unset and are filled in later. Until then, any use must check
      // them for null.
      HeroTransform = null;
      TargetTransform = null;
      PrefabObject = null;
      ShadowObject = null;
      EffectObject = null;
      // Vector3.zero with Quaternion.identity means the origin with no rotation. Tuple is
      // immutable, so changing the pose means replacing the whole tuple.
      SpawnPose = new global::System.Tuple<global::UnityEngine.Vector3, global::UnityEngine.Quaternion>(global::UnityEngine.Vector3.zero, global::UnityEngine.Quaternion.identity);
      CameraTransform = null;
      // The three-argument Color constructor sets alpha to 1, so all three colours are fully
      // opaque. The components are in the 0 to 1 range, not 0 to 255.
      global::UnityEngine.Color greenColor = new global::UnityEngine.Color(0.3f, 1f, 0f);
      GreenColor = greenColor;
      global::UnityEngine.Color redColor = new global::UnityEngine.Color(1f, 0f, 0f);
      RedColor = redColor;
      // 0.769 on the 0 to 1 scale is about 196 out of 255 for the green channel.
      global::UnityEngine.Color goldColor = new global::UnityEngine.Color(1f, 0.769f, 0f);
      GoldColor = goldColor;
      IdleCheck = new global::Pumpkin.HeroMod.ConstFalseCondition();
      StartAction = new global::Pumpkin.HeroMod.NoOpCallbackA();
      StopAction = new global::Pumpkin.HeroMod.NoOpCallbackB();
      TurnAction = new global::Pumpkin.HeroMod.NoOpCallbackC();
      WalkAction = new global::Pumpkin.HeroMod.NoOpCallbackD();
      BlinkAction = new global::Pumpkin.HeroMod.NoOpCallbackE();
      PickaxeAction = new global::Pumpkin.HeroMod.NoOpCallbackF();
      ChopAction = new global::Pumpkin.HeroMod.NoOpCallbackG();
      AbsorbAction = new global::Pumpkin.HeroMod.NoOpCallbackH();
      TeleportAction = new global::Pumpkin.HeroMod.NoOpCallbackI();
      // A fixed negative height used as a depth for falling.
      FallDepth = -100f;
      float[] shakeTimes = new float[] {0f, 0.4f, 1f};
      ShakeTimes = shakeTimes;
      // HeroMod.Params must already be filled in and hold at least 21 entries, because index 20 is
      // read on the next line. Reading it also triggers HeroMod's own static initialisation first,
      // so that type must not depend back on this one while it initialises.
      FirstColdTime = new global::Pumpkin.ColdTime(global::Pumpkin.HeroMod.Params[12]);
      SecondColdTime = new global::Pumpkin.ColdTime(global::Pumpkin.HeroMod.Params[20]);
      // A multiplier of 1 means normal speed.
      DefaultSpeed = 1f;
      // 1/5 is 0.2, and taking off 0.0001 gives 0.1999, a hair under 0.2. A timer that compares
      // elapsed time against 0.2 with "greater or equal" can miss the boundary when float rounding
      // lands just below it. The slightly smaller value makes the comparison trip on the intended
      // tick instead of one frame late.
      float frameTime = 1f / 5f - 0.0001f;
      FrameTime = frameTime;
      // The hero starts enabled and unpaused, with no cooldown left.
      IsEnabled = true;
      // Each task field starts as an empty task rather than null. Code can then use these fields
      // before any real task has been assigned to them.
      PendingTask = global::Pumpkin.Utils.empTask();
      IsPaused = false;
      Cooldown = 0f;
      RaiseTask = global::Pumpkin.Utils.empTask();
      LowerTask = global::Pumpkin.Utils.empTask();
      ReleaseTask = global::Pumpkin.Utils.empTask();
      // PlayCoreAction receives false as its starting flag. The resulting function is stored in a
      // readonly field, so this instance lives for the whole run.
      bool initialState = false;
      global::Pumpkin.HeroMod.PlayCoreAction aniChanged = new global::Pumpkin.HeroMod.PlayCoreAction(initialState);
      OnAniChanged = aniChanged;
      // A null FSharpOption is how F# represents None. Rotate180Action therefore starts with no
      // position.
      global::Microsoft.FSharp.Core.FSharpOption<global::UnityEngine.Vector3> noChangedPosition = null;
      global::Pumpkin.HeroMod.Rotate180Action flagChanged = new global::Pumpkin.HeroMod.Rotate180Action(noChangedPosition);
      OnFlagChanged = flagChanged;
      // Five factors falling in equal steps of 0.2, from 1 down to 0.2. Index 0 gives the full
      // value and index 4 gives one fifth of it.
      float[] chopFactors = new float[] {1f, 0.8f, 0.6f, 0.4f, 0.2f};
      ChopFactors = chopFactors;
      ResetAction = new global::Pumpkin.HeroMod.NoOpCallbackJ();
      // Likewise None for Rotate90Action. This keeps OnFlagSet in the same starting state as
      // OnFlagChanged.
      global::Microsoft.FSharp.Core.FSharpOption<global::UnityEngine.Vector3> noSetPosition = null;
      global::Pumpkin.HeroMod.Rotate90Action flagSet = new global::Pumpkin.HeroMod.Rotate90Action(noSetPosition);
      OnFlagSet = flagSet;
      FinishTask = global::Pumpkin.Utils.empTask();
      // Each pair is a time and the hook to run at that time. The times rise strictly from 2 to
      // 14.5. Keep them in ascending order, and place any new pair by its time rather than at the
      // end.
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
      PickaxeEvents = pickaxeEvents;
      // Same shape as PickaxeEvents, with times rising from 2 to 18. Some hook class names are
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
      ChopEvents = chopEvents;
      // Times rise from 0 to 7.7. The first hook is paired with 0, so it belongs to the very start
      // of the sequence.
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
      AbsorbEvents = absorbEvents;
      // Three times in equal steps of 0.55, starting at 0.
      float[] teleportTimes2 = new float[] {0f, 0.55f, 1.1f};
      TeleportTimes2 = teleportTimes2;
      // Ascending times from 0 to 4.
      float[] absorbTimes2 = new float[] {0f, 0.33f, 0.7f, 0.85f, 1.9f, 2.05f, 3.15f, 3.3f, 3.5f, 4f};
      AbsorbTimes2 = absorbTimes2;
      float[] raiseTimes = new float[] {0.5f, 1f, 1f, 0.5f};
      RaiseTimes = raiseTimes;
      // The entries of RaiseActions are created once and shared by every caller. Only the array
      // reference is readonly. Its slots, like those of every readonly array in this class, can
      // still be overwritten at run time, and that would affect all users.
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] raiseActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.PickaxeStartAction(), new global::Pumpkin.HeroEvtAniMod.PickaxeLoopAction(), new global::Pumpkin.HeroEvtAniMod.MineSfxOne(), new global::Pumpkin.HeroEvtAniMod.MineFxOne(), new global::Pumpkin.HeroEvtAniMod.MineSfxTwo(), new global::Pumpkin.HeroEvtAniMod.MineFxTwo(), new global::Pumpkin.HeroEvtAniMod.MineSfxThree(), new global::Pumpkin.HeroEvtAniMod.MineFxThree(), new global::Pumpkin.HeroEvtAniMod.PickaxeEndAction(), new global::Pumpkin.HeroEvtAniMod.IdlePickaxeHideAction()};
      RaiseActions = raiseActions;
      float[] showTimes = new float[] {0f, 0.33f, 0.75f, 1.95f, 3.25f, 3.5f, 4f};
      ShowTimes = showTimes;
      float[] showLoopTimes = new float[] {0.5f, 1f};
      ShowLoopTimes = showLoopTimes;
      // ShowActions has one entry per entry of ShowTimes (seven each), matched by index. Adding a
      // time without an action, or the reverse, breaks that pairing.
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] showActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.ChopLogStartAction(), new global::Pumpkin.HeroEvtAniMod.ChopLogLoopAction(), new global::Pumpkin.HeroEvtAniMod.CoffinSfxOne(), new global::Pumpkin.HeroEvtAniMod.CoffinSfxTwo(), new global::Pumpkin.HeroEvtAniMod.CoffinSfxThree(), new global::Pumpkin.HeroEvtAniMod.ChopLogEndAction(), new global::Pumpkin.HeroEvtAniMod.ChopLogIdleHideAction()};
      ShowActions = showActions;
      // HeroEvtAniMod.EndRaiseHandSmallTime is read while this class initialises, so
      // HeroEvtAniMod's static state is set up first. The same constant is the third entry of
      // HideTimes, EndTimes, StartTimes, BodyTimes, SoulTimes, SmallStartTimes, SmallEndTimes and
      // FinalTimes. Changing it shifts all of those tables together.
      float[] hideTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      HideTimes = hideTimes;
      // HideTimes and HideActions are parallel arrays of four, matched by index. The same
      // one-to-one rule holds for EndTimes/EndActions, LoopTimes/LoopActions,
      // BodyTimes/BodyActions, SoulTimes/SoulActions, SmallRaiseTimes/SmallRaiseActions and
      // SmallEndTimes/SmallEndActions.
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] hideActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction1(), new global::Pumpkin.HeroEvtAniMod.SandClockStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction1(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction1()};
      HideActions = hideActions;
      // A single-element array holding a negative offset. SoulOffsets has the same shape.
      float[] offsetValues = new float[] {-1.515f};
      OffsetValues = offsetValues;
      // Ascending times from 0 to 11. The gap between 3.5 and 9 is much longer than the others.
      float[] destroyTimes = new float[] {0f, 1f, 1.5f, 2f, 3.5f, 9f, 10.5f, 10.6f, 11f};
      DestroyTimes = destroyTimes;
      float[] endTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      EndTimes = endTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] endActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction3(), new global::Pumpkin.HeroEvtAniMod.MagicBallStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction3(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction2()};
      EndActions = endActions;
      float[] startTimes = new float[] {0f, 0.3f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      StartTimes = startTimes;
      float[] loopTimes = new float[] {0f, 0.3f, 1.1f, 1.3f};
      LoopTimes = loopTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] loopActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandAction(), new global::Pumpkin.HeroEvtAniMod.CrystalPileStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction5(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction4()};
      LoopActions = loopActions;
      float[] bodyTimes = new float[] {0f, 0.3f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      BodyTimes = bodyTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] bodyActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction5(), new global::Pumpkin.HeroEvtAniMod.FountainStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction6(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction5()};
      BodyActions = bodyActions;
      float[] soulTimes = new float[] {0f, 0.3f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      SoulTimes = soulTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] soulActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction6(), new global::Pumpkin.HeroEvtAniMod.BoilerStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction7(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction6()};
      SoulActions = soulActions;
      float[] soulOffsets = new float[] {-1.65f};
      SoulOffsets = soulOffsets;
      float[] smallRaiseTimes = new float[] {0f, 1.35f, 1.4f, 1.5f, 1.6f, 2f};
      SmallRaiseTimes = smallRaiseTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] smallRaiseActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.WalkAction(), new global::Pumpkin.HeroEvtAniMod.BackPortalSfxAction(), new global::Pumpkin.HeroEvtAniMod.BackPortalStepAction(), new global::Pumpkin.HeroEvtAniMod.BackPortalIdleAction(), new global::Pumpkin.HeroEvtAniMod.HideHeroAction(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction7()};
      SmallRaiseActions = smallRaiseActions;
      float[] smallStartTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      SmallStartTimes = smallStartTimes;
      // SmallEndTimes ends at 1.35 instead of the 1.5 that ends the other four-entry tables. That
      // matches the 1.35 entry in SmallRaiseTimes.
      float[] smallEndTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.35f};
      SmallEndTimes = smallEndTimes;
      global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] smallEndActions = new global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>[] {new global::Pumpkin.HeroEvtAniMod.RaiseHandSmallAction8(), new global::Pumpkin.HeroEvtAniMod.SpaceBallStepAction(), new global::Pumpkin.HeroEvtAniMod.IdleAction9(), new global::Pumpkin.HeroEvtAniMod.DiscardUnitAction9()};
      SmallEndActions = smallEndActions;
      float[] finalTimes = new float[] {0f, 0.1f, global::Pumpkin.HeroEvtAniMod.EndRaiseHandSmallTime, 1.5f};
      FinalTimes = finalTimes;
    }
  }
}
