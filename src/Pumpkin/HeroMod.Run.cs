/*
 * Runs the hero's movement, energy, step sounds and input, and two scripted gold-dagger timelines.
 * run places and shows the hero, sets facing and animation, and may play a teleport effect. It
 * then aims the camera and stores two tasks in UpdEnergy_Pos_SfxTask and InpTask. stopCore,
 * pauseTask and reStartTask act on those stored tasks through their flag fields. ProcessInput and
 * updEnergy_Pos_Sfx share static state: HeroChr, IsFwdRight, IsRot, Energy and the cooldowns.
 * HeroChr must already be Some, because almost every method reads HeroChr.Value.
 */
namespace Pumpkin
{
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using System;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using UnityEngine;
  using UnityEngine.UI;

  public static partial class HeroMod
  {
    /// <summary>
    /// Builds and runs a timeline from WinDemonWithDaggerInfos. Seven entries each pair two
    /// integers with a step that takes a float. They go to Utils.timeLineTask with the unzipped
    /// times and callbacks, -1f, and sucf as the finishing callback. The call replaces any earlier
    /// GoldChr with a fresh hidden character made from the "goldBoss" object.
    /// </summary>
    public static void winDemonWithDagger<T>(T isSameTime, FSharpFunc<Unit, Unit> endf)
    {
      GameObject oneObj = EffectPlayer.getOneObj("redSouls");
      Transform[] children = Utils.children(oneObj.transform);
      // Both helpers work over the children of the "redSouls" object; absorbf is aimed at the
      // hero's upper chest transform, so HeroChr must be set before this call.
      FSharpFunc<bool, Unit> brownf = HeroAniTool.brownf(children, HeroMod.Params6[12]);
      FSharpFunc<float, Unit> absorbf = HeroAniTool.absorbf(children, HeroMod.HeroChr.Value.bodyTfsData.upperChestTf);
      GameCam.updPos3(BtlMode.TarChr.Value.bodyTfsData.rootTf, 1.8f);
      Character character1 = Character.crud(EffectPlayer.getOneObj("goldBoss"), false, false);
      Character character2 = character1;
      HeroMod.GoldChr = FSharpOption<Character>.Some(character2);
      HeroMod.GoldChr.Value.hide();
      // EndAction wraps the caller's endf, so endf runs through the timeline's finishing callback
      // rather than directly here.
      FSharpFunc<Unit, Unit> sucf = new HeroMod.EndAction(endf);
      // These three arrays are handed as they stand to ApplyNearFarValues (empty1 with empty2) and
      // ApplyHeroMaterialValues (empty3); they are built fresh on each call.
      float[] empty1 = new float[18]
      {
        1f,
        1f,
        0.0f,
        1f,
        0.0f,
        1f,
        0.0f,
        1f,
        0.0f,
        1f,
        0.0f,
        1f,
        0.0f,
        1f,
        0.0f,
        1f,
        0.0f,
        0.0f
      };
      float[] empty2 = new float[7]
      {
        1f,
        0.0f,
        1f,
        0.0f,
        0.0f,
        0.0f,
        0.0f
      };
      float[] empty3 = new float[7]
      {
        1f,
        1f,
        1f,
        1f,
        1f,
        0.0f,
        0.0f
      };
      Tuple<int, int, FSharpFunc<float, Unit>>[] tupleArray = new Tuple<int, int, FSharpFunc<float, Unit>>[7]
      {
        new Tuple<int, int, FSharpFunc<float, Unit>>(0, HeroMod.WinDemonWithoutDaggerInfos.Length - 1, (FSharpFunc<float, Unit>) new HeroMod.CheckChrPositions()),
        new Tuple<int, int, FSharpFunc<float, Unit>>(6, 7, (FSharpFunc<float, Unit>) new HeroMod.CheckGoldPosition()),
        new Tuple<int, int, FSharpFunc<float, Unit>>(7, 8, (FSharpFunc<float, Unit>) new HeroMod.MoveGoldTowardTarget()),
        new Tuple<int, int, FSharpFunc<float, Unit>>(5, 7, (FSharpFunc<float, Unit>) new HeroMod.ApplyNearFarValues(empty1, empty2)),
        new Tuple<int, int, FSharpFunc<float, Unit>>(8, 10, (FSharpFunc<float, Unit>) new HeroMod.BrownStep(brownf)),
        new Tuple<int, int, FSharpFunc<float, Unit>>(11, 16, (FSharpFunc<float, Unit>) new HeroMod.AbsorbStep(absorbf)),
        new Tuple<int, int, FSharpFunc<float, Unit>>(13, 16, (FSharpFunc<float, Unit>) new HeroMod.ApplyHeroMaterialValues(empty3))
      };
      // unzip splits the table of (time, callback) pairs into two parallel arrays, so Item1[i] is
      // the time for Item2[i].
      Tuple<float[], FSharpFunc<Unit, Unit>[]> tuple = Utils.unzip<float, FSharpFunc<Unit, Unit>>().Invoke(HeroMod.WinDemonWithDaggerInfos);
      float[] Item1 = tuple.Item1;
      FSharpFunc<Unit, Unit>[] Item2 = tuple.Item2;
      Task task = Utils.excute<Task>(Utils.timeLineTask(Item1, Item2, tupleArray, -1f, sucf));
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Tuple<float, FSharpFunc<Unit, Unit>>[] GetGoldDaggerInfos
    {
      get
      {
        // Returns the shared table from Bootstrap.HeroAnimationTables without copying it here.
        return Bootstrap.HeroAnimationTables.GetGoldDaggerInfos;
      }
    }

    /// <summary>
    /// Starts the dagger pickup: clears the UI, creates and hides a new GoldChr, and stops input.
    /// It then runs a timeline whose two steps drive the "goldDagger" object over the ranges 2–5
    /// and 5–6, which share the boundary 5. ClearAndRestartUi is the finishing callback, and 0.0f
    /// is passed where winDemonWithDagger passes -1f.
    /// </summary>
    public static void getGoldDagger()
    {
      HeroMod.ClearUi.Invoke((Unit) null);
      Character character = Character.crud(EffectPlayer.getOneObj("goldBoss"), false, false);
      Character character2 = character;
      HeroMod.GoldChr = FSharpOption<Character>.Some(character2);
      HeroMod.GoldChr.Value.hide();
      InputAuthMod.stopInput();
      GameObject oneObj = EffectPlayer.getOneObj("goldDagger");
      Tuple<int, int, FSharpFunc<float, Unit>>[] empty = new Tuple<int, int, FSharpFunc<float, Unit>>[2]
      {
        new Tuple<int, int, FSharpFunc<float, Unit>>(2, 5, (FSharpFunc<float, Unit>) new HeroMod.GoldDaggerStepA(oneObj)),
        new Tuple<int, int, FSharpFunc<float, Unit>>(5, 6, (FSharpFunc<float, Unit>) new HeroMod.GoldDaggerStepB(oneObj))
      };
      Tuple<float[], FSharpFunc<Unit, Unit>[]> tuple = Utils.unzip<float, FSharpFunc<Unit, Unit>>().Invoke(HeroMod.GetGoldDaggerInfos);
      float[] Item1 = tuple.Item1;
      FSharpFunc<Unit, Unit>[] Item2 = tuple.Item2;
      Task task = Utils.excute<Task>(Utils.timeLineTask(Item1, Item2, empty, 0.0f, (FSharpFunc<Unit, Unit>) new HeroMod.ClearAndRestartUi()));
    }

    /// <summary>
    /// Chooses the idle animation. The hero uses Action17 until ten seconds of game time have
    /// passed since KilledByDemonTime, then HeroAniTyp.Idle. Example: KilledByDemonTime 100 gives
    /// Action17 at Time.time 105 and Idle at exactly 110, since the test is &lt;=.
    /// </summary>
    public static AnimationType idleTyp()
    {
      if (HeroMod.KilledByDemonTime + 10f <= Time.time)
        return HeroAniTyp.Idle;
      return AnimationType.Action17;
    }

    /// <summary>
    /// The argument-count attribute marks the F# curried form: two functions first, then the unit
    /// argument.
    /// </summary>
    [CompilationArgumentCounts(new int[] {2, 1})]
    public static void ProcessInput(FSharpFunc<Unit, bool> blinkCondf, FSharpFunc<bool, Tuple<bool, float>> blinkPosf, Unit unitVar0)
    {
      Character character = HeroMod.HeroChr.Value;
      AnimationType kk = character.bodyStatData.CurrentAnimation.typeKind;
      // Blink toward the true side is tried first, so if both triggers pass, only that blink
      // happens. Short-circuiting means blinkCondf runs only after the cooldown and ltrtMute
      // checks succeed.
      if (HeroMod.BlinkCd.isOver && InputResponse.ltrtMute.Invoke(true) && blinkCondf.Invoke((Unit) null))
      {
        Tuple<bool, float> tuple = blinkPosf.Invoke(true);
        HeroMod.blink(tuple.Item1, tuple.Item2);
      }
      else if (HeroMod.BlinkCd.isOver && InputResponse.ltrtMute.Invoke(false) && blinkCondf.Invoke((Unit) null))
      {
        Tuple<bool, float> tuple = blinkPosf.Invoke(false);
        HeroMod.blink(tuple.Item1, tuple.Item2);
      }
      // While a turn is in progress (IsRot), movement input is ignored entirely; ResetRotation
      // clears the flag when the turn ends.
      if (!HeroMod.IsRot)
      {
        // Pressing against the current facing starts a 180 turn before anything else. Walking
        // starts only when the hero is not already walking and is more than 0.001 inside the room
        // bound in the facing direction.
        if (!HeroMod.IsFwdRight && GameInput.CheckInput(GameInput.InputType.WalkRight))
          HeroMod.Rotate180.Invoke(true);
        else if (HeroMod.IsFwdRight && GameInput.CheckInput(GameInput.InputType.WalkLeft))
          HeroMod.Rotate180.Invoke(false);
        else if (kk != HeroAniTyp.Walk && HeroMod.IsFwdRight && (GameInput.CheckInput(GameInput.InputType.WalkRight) && character.bodyTfsData.rootTf.position.z < Room.Distance - 0.001f))
          HeroMod.PlayAnimation.Invoke(HeroAniTyp.Walk);
        else if (kk != HeroAniTyp.Walk && !HeroMod.IsFwdRight && (GameInput.CheckInput(GameInput.InputType.WalkLeft) && character.bodyTfsData.rootTf.position.z > 0.001f))
        {
          HeroMod.PlayAnimation.Invoke(HeroAniTyp.Walk);
        }
        else
        {
          // Keeps the current animation while walk input is held and the bound is not reached, or
          // when the idle animation is already playing; otherwise switches to idle. Example:
          // facing right with Room.Distance 10, holding right at z 3 returns; at z 9.9995 it falls
          // through to idle.
          if (GameInput.CheckInput(GameInput.InputType.WalkLeft) && character.bodyTfsData.rootTf.position.z > 0.001f || GameInput.CheckInput(GameInput.InputType.WalkRight) && character.bodyTfsData.rootTf.position.z < Room.Distance - 0.001f || kk == HeroMod.idleTyp())
            return;
          HeroMod.PlayAnimation.Invoke(HeroMod.idleTyp());
        }
      }
    }

    public static void updEnergy_Pos_Sfx(FSharpFunc<bool, Unit> stepSfxf)
    {
      // Energy refills only after BlinkRecoverCd is over, at Params[11] per second, clamped to [0,
      // HeroEnergy[MaxDiffculty]]. Example: rate 2, deltaTime 0.5, energy 3, cap 3.5 gives 3.5,
      // not 4.
      if (HeroMod.BlinkRecoverCd.isOver)
      {
        float energy = HeroMod.Energy;
        float num = HeroMod.Params[11] * Time.deltaTime;
        HeroMod.Energy = Utils.clamp<float>(0.0f, DistanceLimits.HeroEnergy[SaveData.MaxDiffculty], energy + num);
      }
      Character character = HeroMod.HeroChr.Value;
      AnimationType kk = character.bodyStatData.CurrentAnimation.typeKind;
      if (kk == HeroAniTyp.Walk)
      {
        float num = !HeroMod.IsFwdRight ? -1f : 1f;
        // Moves along z by Params[7] per second in the facing direction; x and y are forced to 0
        // and z is clamped to [0, Room.Distance].
        float z = character.bodyTfsData.rootTf.position.z + num * HeroMod.Params[7] * Time.deltaTime;
        character.bodyTfsData.rootTf.position = new Vector3(0.0f, 0.0f, Utils.clamp<float>(0.0f, Room.Distance, z));
        if (character.bodyStatData.StepCooldown.isOver)
        {
          // Walking plays the step sound with false and resets the step cooldown to Params[8]; the
          // 180 and 90 turns below pass true and use Params[9] and Params[16].
          stepSfxf.Invoke(false);
          character.bodyStatData.stepCd = new ColdTime(HeroMod.Params[8]);
        }
      }
      else
      {
        if (kk == HeroAniTyp.TurnRight180 || kk == HeroAniTyp.TurnLeft180)
        {
          if (character.bodyStatData.StepCooldown.isOver)
          {
            stepSfxf.Invoke(true);
            character.bodyStatData.stepCd = new ColdTime(HeroMod.Params[9]);
          }
        }
        else
        {
          if ((kk == HeroAniTyp.TurnLeft90 || kk == HeroAniTyp.TurnRight90) && character.bodyStatData.StepCooldown.isOver)
          {
            stepSfxf.Invoke(true);
            character.bodyStatData.stepCd = new ColdTime(HeroMod.Params[16]);
          }
        }
      }
      // The dagger sequence starts only at GoldDaggerProc 2, with FwdRightFlag set, outside the ossuary,
      // past z = 5, and in an empty room.
      if (SaveData.GoldDaggerProc == 2 && character.bodyStatData.FwdRightFlag && (!HeroMod.IsInOssuary.Invoke((Unit) null) && character.bodyTfsData.rootTf.position.z > 5f))
      {
        // The current room is compared with RoomEmpty through F# structural equality, not by
        // reference.
        RoomObj room = SaveData.curRoomObj();
        if (room.Equals((object) RoomObj.RoomEmpty, LanguagePrimitives.GenericEqualityComparer))
        {
          // The stage is raised to 3 before getGoldDagger runs, so later calls no longer pass the
          // GoldDaggerProc == 2 test.
          SaveData.GoldDaggerProc = 3;
          HeroMod.getGoldDagger();
        }
      }
    }

    /// <summary>
    /// Puts the hero into normal play and starts its tasks. The two tasks are stored in
    /// UpdEnergy_Pos_SfxTask and InpTask so later stop and pause calls can reach them. teleportStat
    /// 1 plays the teleport effect, 2 plays the portal effect, and any other value plays neither.
    /// </summary>
    public static void run(int teleportStat, AnimationType aniTyp, float initPosZ, bool isRight, FSharpFunc<bool, Unit> stepSfxf, Tuple<FSharpFunc<Unit, bool>, FSharpFunc<bool, Tuple<bool, float>>> blinkPosf)
    {
      // Clears IsRot so a turn cut short by an earlier stop cannot keep ProcessInput blocked.
      HeroMod.IsRot = false;
      HeroMod.HeroChr.Value.show();
      HeroMod.HeroChr.Value.bodyTfsData.rootTf.position = new Vector3(0.0f, 0.0f, initPosZ);
      HeroMod.IsFwdRight = isRight;
      Transform dno = HeroMod.HeroChr.Value.bodyTfsData.rootTf;
      Quaternion quaternion = !isRight ? AniUtils.BwdRot : AniUtils.FwdRot;
      dno.rotation = quaternion;
      // The animation is played with isImm true.
      HeroMod.playCore(true, aniTyp);
      if (teleportStat == 1)
      {
        SoundEffects.playGo("teleport");
        EffectPlayer.showOneObj("teleport", HeroMod.HeroChr.Value.bodyTfsData.rootTf.position);
      }
      else if (teleportStat == 2)
      {
        SoundEffects.playGo("backPortal");
        EffectPlayer.showOneObj("teleportByPortal", HeroMod.HeroChr.Value.bodyTfsData.rootTf.position);
      }
      // setPos1 runs before updPos1 on the same root transform.
      GameCam.setPos1(HeroMod.HeroChr.Value.bodyTfsData.rootTf);
      GameCam.updPos1(HeroMod.HeroChr.Value.bodyTfsData.rootTf);
      HeroMod.UpdEnergy_Pos_SfxTask = Utils.excute<Task>(Utils.task(new HeroMod.StepSfxTask(stepSfxf)));
      // The zero is passed to InputAuthMod.task along with BlinkInvoker, which holds both blink
      // functions.
      int num = 0;
      FSharpFunc<Unit, bool> blinkCondf = blinkPosf.Item1;
      FSharpFunc<bool, Tuple<bool, float>> blinkPosf1 = blinkPosf.Item2;
      HeroMod.InpTask = InputAuthMod.task(num, new HeroMod.BlinkInvoker(blinkCondf, blinkPosf1));
    }

    /// <summary>
    /// Clears the flag on the animation, update and input tasks and stops camera updates; unlike
    /// pauseTask it also clears AniTask and can hide the hero.
    /// </summary>
    internal static void stopCore(bool isHide)
    {
      if (isHide)
        HeroMod.HeroChr.Value.hide();
      GameCam.stopUpd();
      HeroMod.AniTask.flag = false;
      HeroMod.UpdEnergy_Pos_SfxTask.flag = false;
      HeroMod.InpTask.flag = false;
    }

    public static void stop()
    {
      HeroMod.stopCore(true);
    }

    public static void stopNoHide()
    {
      HeroMod.stopCore(false);
    }

    /// <summary>
    /// HeroChr must be Some; an F# None is null in .NET, so reading Value would throw.
    /// </summary>
    public static Character chr()
    {
      return HeroMod.HeroChr.Value;
    }

    public static void hidePickaxe()
    {
      // Deactivates the pickaxe object; nothing shown here activates it again.
      HeroMod.pickaxe.SetActive(false);
    }

    // The hero stops walking and taking input, but stays shown and keeps the camera.
    public static void pauseTask()
    {
      HeroMod.UpdEnergy_Pos_SfxTask.flag = false;
      HeroMod.InpTask.flag = false;
    }

    public static void reStartTask()
    {
      // Passes the same stored task objects back to Utils.excute, so it must follow a run call
      // that stored them.
      Utils.excute<Task>(HeroMod.UpdEnergy_Pos_SfxTask);
      Utils.excute<Task>(HeroMod.InpTask);
    }

    // Every room is entered at its near end, z 0, facing the door at the far end; a portal
    // effect, if any, is shown by the caller.
    public static void runInExplorRoom(FSharpFunc<bool, Unit> stepSfxf, Tuple<FSharpFunc<Unit, bool>, FSharpFunc<bool, Tuple<bool, float>>> blinkPosf)
    {
      HeroMod.run(0, HeroAniTyp.Idle, 0.0f, true, stepSfxf, blinkPosf);
    }

    /// <summary>
    /// A condition that returns false on every call.
    /// </summary>
    [Serializable]
    internal sealed class ConstFalseCondition : FSharpFunc<Unit, bool>
    {
      [DebuggerNonUserCode]
      internal ConstFalseCondition()
      {
      }

      public override bool Invoke(Unit unitVar0)
      {
        return false;
      }
    }

    /// <summary>
    /// Does nothing and returns unit; NoOpCallbackB through NoOpCallbackJ below have the same body.
    /// </summary>
    [Serializable]
    internal sealed class NoOpCallbackA : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackA()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed class NoOpCallbackB : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackB()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed class NoOpCallbackC : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackC()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed class NoOpCallbackD : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackD()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed class NoOpCallbackE : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackE()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed class NoOpCallbackF : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackF()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed class NoOpCallbackG : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackG()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed class NoOpCallbackH : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackH()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed class NoOpCallbackI : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackI()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    /// <summary>
    /// Sets the hero root to Vector3.Lerp(initPos, vec, Progress). Progress is fixed when the
    /// object is built, so RotateAlongPath makes a new instance each frame. Example: initPos z 0,
    /// vec z 8, Progress 0.25 gives z 2.
    /// </summary>
    [Serializable]
    internal sealed class LerpPosition : FSharpFunc<Vector3, Unit>
    {
      public Vector3 initPos;
      public float Progress;

      [DebuggerNonUserCode]
      internal LerpPosition(Vector3 initPos, float Progress)
      {
        this.initPos = initPos;
        this.Progress = Progress;
      }

      public override Unit Invoke(Vector3 vec)
      {
        HeroMod.HeroChr.Value.bodyTfsData.rootTf.position = Vector3.Lerp(this.initPos, vec, this.Progress);
        return (Unit) null;
      }
    }

    /// <summary>
    /// One frame of a turn. It maps Elapsed/length through FloatLerp01 over RotSpds to get a
    /// progress value. That same progress drives the position, applied only when tarPos is Some,
    /// and the rotation through QuaternionLerp01 over rots.
    /// </summary>
    [Serializable]
    internal sealed class RotateAlongPath : FSharpFunc<Unit, Unit>
    {
      public FSharpOption<Vector3> tarPos;
      public Quaternion[] rots;
      public float length;
      public Vector3 initPos;
      /// <summary>
      /// Elapsed is a shared FSharpRef, so IsTimeRemaining sees the same counter that this step
      /// advances.
      /// </summary>
      public FSharpRef<float> Elapsed;

      [DebuggerNonUserCode]
      internal RotateAlongPath(FSharpOption<Vector3> tarPos, Quaternion[] rots, float length, Vector3 initPos, FSharpRef<float> Elapsed)
      {
        this.tarPos = tarPos;
        this.rots = rots;
        this.length = length;
        this.initPos = initPos;
        this.Elapsed = Elapsed;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        float num = FSharpFunc<float[], float>.InvokeFast<float>(Utils.FloatLerp01, HeroMod.RotSpds, this.Elapsed.contents / this.length);
        OptionModule.Iterate<Vector3>(new HeroMod.LerpPosition(this.initPos, num), this.tarPos);
        HeroMod.HeroChr.Value.bodyTfsData.rootTf.rotation = FSharpFunc<Quaternion[], float>.InvokeFast<Quaternion>(Utils.QuaternionLerp01, this.rots, num);
        // Time is added after the pose is applied, so the first frame uses progress from an
        // elapsed time of 0.
        this.Elapsed.contents = this.Elapsed.contents + Time.deltaTime;
        return (Unit) null;
      }
    }

    /// <summary>
    /// Loop condition for a turn: true while Elapsed is strictly below length. Example: with length
    /// 0.5, the check fails once Elapsed reaches 0.5.
    /// </summary>
    [Serializable]
    internal sealed class IsTimeRemaining : FSharpFunc<Unit, bool>
    {
      public float length;
      public FSharpRef<float> Elapsed;

      [DebuggerNonUserCode]
      internal IsTimeRemaining(float length, FSharpRef<float> Elapsed)
      {
        this.length = length;
        this.Elapsed = Elapsed;
      }

      public override bool Invoke(Unit unitVar0)
      {
        return this.Elapsed.contents < this.length;
      }
    }

    /// <summary>
    /// Passes its argument to Utils.empf and returns unit.
    /// </summary>
    [Serializable]
    internal sealed class EmptyCallbackA : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal EmptyCallbackA()
      {
      }

      public override Unit Invoke(Unit a)
      {
        Utils.empf<Unit>(a);
        return (Unit) null;
      }
    }

    /// <summary>
    /// Finishes a turn by snapping to the last quaternion in rots, whatever progress the final
    /// frame reached. It also clears IsRot so ProcessInput accepts movement again.
    /// </summary>
    [Serializable]
    internal sealed class ResetRotation : FSharpFunc<Unit, Unit>
    {
      public Quaternion[] rots;

      [DebuggerNonUserCode]
      internal ResetRotation(Quaternion[] rots)
      {
        this.rots = rots;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        HeroMod.HeroChr.Value.bodyTfsData.rootTf.rotation = Utils.LastElement<Quaternion>(this.rots);
        HeroMod.IsRot = false;
        return (Unit) null;
      }
    }

    /// <summary>
    /// Holds isImm so playCore can be called later with only the animation type.
    /// </summary>
    [Serializable]
    internal sealed class PlayCoreAction : FSharpFunc<AnimationType, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool isImm;

      [DebuggerNonUserCode]
      internal PlayCoreAction(bool isImm)
      {
        this.isImm = isImm;
      }

      public override Unit Invoke(AnimationType aniTyp)
      {
        HeroMod.playCore(this.isImm, aniTyp);
        return (Unit) null;
      }
    }

    /// <summary>
    /// Holds tarPos so rot180Core receives it along with the direction passed at call time.
    /// </summary>
    [Serializable]
    internal sealed class Rotate180Action : FSharpFunc<bool, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<Vector3> tarPos;

      [DebuggerNonUserCode]
      internal Rotate180Action(FSharpOption<Vector3> tarPos)
      {
        this.tarPos = tarPos;
      }

      public override Unit Invoke(bool isInpWalkRight)
      {
        HeroMod.rot180Core(this.tarPos, isInpWalkRight);
        return (Unit) null;
      }
    }

    [Serializable]
    internal sealed class NoOpCallbackJ : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal NoOpCallbackJ()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return (Unit) null;
      }
    }

    /// <summary>
    /// Returns true while the main layer's current time is below clip.length * Params[14] *
    /// Params[15]. Example: a length of 2 with factors 0.5 and 0.8 gives a threshold of 0.8, so it
    /// is true until the time reaches 0.8.
    /// </summary>
    [Serializable]
    internal sealed class IsAnimationNearEnd : FSharpFunc<Unit, bool>
    {
      public Character hero;
      public AnimationClip clip;

      [DebuggerNonUserCode]
      internal IsAnimationNearEnd(Character hero, AnimationClip clip)
      {
        this.hero = hero;
        this.clip = clip;
      }

      public override bool Invoke(Unit unitVar0)
      {
        float num = this.hero.antrData.CurTimeFunc.Invoke(this.hero.bodyStatData.CurrentAnimation.mainLayerIndex);
        return num < this.clip.length * HeroMod.Params[14] * HeroMod.Params[15];
      }
    }

    /// <summary>
    /// Same body as EmptyCallbackA: hands its argument to Utils.empf and returns unit.
    /// </summary>
    [Serializable]
    internal sealed class EmptyCallbackB : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal EmptyCallbackB()
      {
      }

      public override Unit Invoke(Unit a)
      {
        Utils.empf<Unit>(a);
        return (Unit) null;
      }
    }
  }
}
