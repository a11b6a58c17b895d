/*
 * Supports character animation and movement in a fight: it plays clips with crossfades and IK
 * blending, moves walking characters each frame and times step sounds, runs camera offset and
 * darkening tweens as tasks, and starts the blink, shadow and gold invincibility effects. Most
 * tuning values, the camera tasks and the blink cooldown come from Bootstrap.GameDefaults. Before
 * a running task is replaced, its flag is cleared, and the replacement is whatever excute returns.
 * playClipCore also records the previous and new AniObj on the character.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using static Pumpkin.Utils;
using static Pumpkin.DistanceLimits;
using UnityEngine;

namespace Pumpkin
{
  public static partial class AniAction
  {
    /// <summary>
    /// set skill1 params for chr0 & chr1
    /// </summary>
    public static void setEquipSkill1(Character chr0, Character chr1)
    {
      // Both tables are emptied before any EquipBuffs entry is applied, so nothing from an earlier
      // call remains.
      EquipAttrDict.Clear();
      EftEquips.Clear();

      // The characters are ordered by chr0's playerFlag alone: when chr0 is not flagged, chr1
      // becomes tiger without its own flag being checked.
      Tuple<Character, Character> chrs =
        chr0.playerFlag
        ? Tuple.Create(chr0, chr1)
        : Tuple.Create(chr1, chr0);
      Character shadow = chrs.Item2;
      Character tiger = chrs.Item1;

      // Each (EquipPlus, Buff, float) entry in EquipBuffs is handed to one ApplyEquipBuff built
      // with shadow first and tiger second.
      iter<Tuple<EquipPlus, Buff, float>>()
        .Invoke(new ApplyEquipBuff(shadow, tiger))
        .Invoke(EquipBuffs);
    }

    // How long the "damaged", "bad parry or good parried" and "good parry" buff conditions hold
    // after the event. Nothing else sets them, so they take a plain 3 seconds.
    public const float DmgedDuring = 3f;
    public const float GoodParryDuring = 3f;

    /// <summary>
    /// A broken balance sounds; the argument (whether it is the player's) plays no part.
    /// </summary>
    public static void balZero<a>(a isPlayer) => SoundEffects.balZero();

    public static float[] Params1 => Bootstrap.GameDefaults.Params1;
    public static float[] Params2 => Bootstrap.GameDefaults.Params2;
    public static float[] CamOfstParam => Bootstrap.GameDefaults.CamOfstParam;

    /// <summary>
    /// These properties forward to GameDefaults, so the task stored by ofstCam or darkCam is the
    /// one the next call finds and clears.
    /// </summary>
    public static Task CamOfstTask { get => Bootstrap.GameDefaults.CamOfstTask; set => Bootstrap.GameDefaults.CamOfstTask = value; }
    public static Task CamDarkTask { get => Bootstrap.GameDefaults.CamDarkTask; set => Bootstrap.GameDefaults.CamDarkTask = value; }

    public static void ofstCam(float ratio)
    {
      // The old offset task's flag is cleared before the new task takes its place in CamOfstTask.
      CamOfstTask
        .flag = false;

      CSharpFunc
        .switchCamOfst
        .Invoke(true);

      // The same ref cell goes to both the step function and the not-finished check, so both see
      // one timer value.
      FSharpRef<float> timer = new FSharpRef<float>(0f);

      FSharpFunc<Unit, Unit> updFn = new CamOffsetTween(ratio, timer);

      CamOfstTask = excute<Task>(
        new Task(new CamOffsetNotFinished(timer), updFn, new CamOfstDone(), new CamOfstFailed())
      );
    }

    public static void darkCam(float ratio, float spd)
    {
      CamDarkTask
        .flag = false;

      CSharpFunc
        .switchCamDark
        .Invoke(true);

      FSharpRef<float> timer = new FSharpRef<float>(0f);

      // The dark value is reset to 0 first, so each darkening starts from zero whatever an earlier
      // one left.
      CSharpFunc.setCamDarkValue
        .Invoke(0f);

      FSharpFunc<Unit, Unit> updFn = new CamDarkStep(spd, ratio, timer);

      CamDarkTask = excute<Task>(
        new Task(new CamDarkAction(timer), updFn, new CamDarkDone(), new CamDarkFailed())
      );
    }

    /// <summary>
    /// Returns true only when tar lies ahead in the facing direction and closer than the roll
    /// distance minus Params2[12]; e.g. RollDis 4 times equip 1.5 minus 1 gives 5, so a target 3
    /// ahead passes, 6 ahead fails, and one behind or at the same z always fails.
    /// </summary>
    public static bool canRoll(Character self, Character tar)
    {
      var selfRollDis =
        self.attr(Attr.RollDis) *
        equipAttr(self.playerFlag, Attr.RollDis);

      float selfZ = self.bodyTfsData.root.position.z;
      float tarZ = tar.bodyTfsData.root.position.z;

      bool isRollPreCond =
        self.bodyStatData.FwdRightFlag
          ? tarZ > selfZ
          : tarZ < selfZ;
      if (isRollPreCond)
      {
        var rollDis = Math.Abs(selfZ - tarZ);
        float flashDis = selfRollDis - Params2[12];

        return rollDis < flashDis;
      }

      return false;
    }

    /// <summary>
    /// Uses strict comparisons, so equal z counts as not facing in either direction.
    /// </summary>
    public static bool isFaceToTar(Character self, Character tar)
    {
      if (self.bodyStatData.FwdRightFlag)
      {
        return
          (self.bodyTfsData.root.position.z <
           tar.bodyTfsData.root.position.z);

      }
      else
      {
        return
          (self.bodyTfsData.root.position.z >
           tar.bodyTfsData.root.position.z);
      }
    }

    public static void playClipCore(
      Character chr, AniObj aniObj, float crossfade, float ikSpd
    )
    {
      // Is true only when the current animation has clips, its main clip loops and the new main
      // clip does not; the flag is passed to every crossfade.
      bool needPreserve =
        (chr.bodyStatData.CurrentAnimation.clipArray.Length != 0) &&
        chr.bodyStatData.CurrentAnimation.mainAnimClip.isLooping &&
        !aniObj.mainAnimClip.isLooping;

      // Current-animation layers kept by ClipFilter each go to FadeZeroAction before the new clips
      // crossfade in.
      int[] filteredLayers =
        filter<int>()
          .Invoke(new ClipFilter(aniObj))
          .Invoke(chr.bodyStatData.CurrentAnimation.maskArray);

      iter<int>()
        .Invoke(chr.antrData.FadeZeroAction)
        .Invoke(filteredLayers);

      // Clips and mask layers are paired by index: the i-th clip crossfades on the i-th layer.
      FSharpFunc<AnimationClip[], int[]>.InvokeFast(
        iter2<AnimationClip, int>().Invoke(new ClipCrossfade(crossfade, chr, needPreserve)),
        aniObj.clipArray,
        aniObj.maskArray);

      // For the six listed attack types the IK length is 0 when any clip passes that type's check;
      // every other case uses mainInfo.IkKind.
      var clipLen = aniObj.typeKind switch
      {
        AnimationType.AtkAnticCharging
        when exists<bool>().Invoke(new IdentityBoolFilterB()).Invoke(op_BarGreaterGreater(aniObj.clipArray, new ClipInfoIsZero())) =>
          0,

        AnimationType.AtkAnticTransferring
        when exists<bool>().Invoke(new IdentityBoolFilterC()).Invoke(op_BarGreaterGreater(aniObj.clipArray, new ClipInfoIsZeroB())) =>
          0,

        AnimationType.NearAtkStrikeYellow
        when exists<bool>().Invoke(new IdentityBoolFilterD()).Invoke(op_BarGreaterGreater(aniObj.clipArray, new ClipInfoIsZeroC())) =>
          0,

        AnimationType.NearAtkFullScreen
        when exists<bool>().Invoke(new IdentityBoolFilterE()).Invoke(op_BarGreaterGreater(aniObj.clipArray, new ClipInfoIsZeroD())) =>
          0,

        AnimationType.NearAtkHalfScreen
        when exists<bool>().Invoke(new IdentityBoolFilterF()).Invoke(op_BarGreaterGreater(aniObj.clipArray, new ClipInfoIsZeroE())) =>
          0,

        AnimationType.NearAtkFireCircle
        when exists<bool>().Invoke(new IdentityBoolFilterG()).Invoke(op_BarGreaterGreater(aniObj.clipArray, new ClipInfoIsZeroF())) =>
          0,

        _ => aniObj.mainInfo.IkKind
      };

      // IK is blended only for characters with IK objects; otherwise the limb task is left as it
      // is.
      if (chr.antrData.IkObjectData.Length > 0)
      {
        chr.antrData.LimbIkTask.flag = false;
        chr.antrData.limbIk =
          excute<Task>(task(
            new IkBlendAll(ikSpd, chr, aniObj, clipLen)
          ));
      }

      // adjustFoot picks the sign: with Params1[12] = 2 and deltaTime 0.02 the action gets 0.04,
      // or -0.04 without adjustFoot.
      chr.antrData.AdjustFootAction.Invoke(
        (aniObj.adjustFoot
          ? 1f
          : -1f) *
          Params1[12] *
          Time.deltaTime
      );

      // sync pre and current aniObj
      chr.bodyStatData.preAniObj = chr.bodyStatData.CurrentAnimation;
      chr.bodyStatData.curAniObj = aniObj;
    }

    /// <summary>
    /// The step-sound interval is step length over speed, e.g. Params2[3] = 1.2 at speed 2 gives
    /// 0.6 s between sounds.
    /// </summary>
    public static ColdTime walkFwdCd()
    {
      return
        new ColdTime((Params2[3] / AttrDfn.WalkFwdSpd));
    }
    public static ColdTime walkBwdCd()
    {
      return
        new ColdTime((Params2[3] / AttrDfn.WalkBwdSpd));
    }
    public static ColdTime rlxWalkCd()
    {
      return
        new ColdTime((Params2[3] / Params1[17]));
    }

    // #walkporcess
    public static void updPosAndWpTf(
      Character chr, AniObj aniObj
    )
    {
      // s is the facing direction along z; walking backward subtracts it.
      var s = chr.bodyStatData.FwdRightFlag
        ? Vector3.forward
        : Vector3.back;

      // move state
      if (aniObj.typeKind == AnimationType.WalkFwd)
      {
        // Only nextPos is set here, not the root itself; e.g. speed 2 at deltaTime 0.02 puts it
        // 0.04 ahead.
        chr.bodyStatData.nextPos =
          chr.bodyTfsData.root.position + s * AttrDfn.WalkFwdSpd * Time.deltaTime;

        // A step sound plays at most once per cooldown, and a fresh cooldown is stored each time
        // one plays.
        if (chr.bodyStatData.StepCooldown.isOver)
        {
          SoundEffects.walk(chr.chrBase.stepName);
          chr.bodyStatData.stepCd = walkFwdCd();
        }
      }
      else if (aniObj.typeKind == AnimationType.WalkBwd)
      {
        chr.bodyStatData.nextPos =
          chr.bodyTfsData.root.position - s * AttrDfn.WalkBwdSpd * Time.deltaTime;

        if (chr.bodyStatData.StepCooldown.isOver)
        {
          SoundEffects.walk(chr.chrBase.stepName);
          chr.bodyStatData.stepCd = walkBwdCd();
        }
      }
      else if (aniObj.typeKind == AnimationType.RlxWalkFwd)
      {
        chr.bodyStatData.nextPos =
          chr.bodyTfsData.root.position + s * Params1[16] * Time.deltaTime;

        if (chr.bodyStatData.StepCooldown.isOver)
        {
          SoundEffects.walk(chr.chrBase.stepName);
          chr.bodyStatData.stepCd = rlxWalkCd();
        }
      }

      // apply offset...
      chr.bodyTfsData.rWpTf.localPosition =
        Vector3.Lerp(chr.bodyTfsData.rWpTf.localPosition, aniObj.rightPoseData.Item1, Params1[9] * Time.deltaTime);
      // For every animation type, position and rotation ease toward the right-hand pose by
      // Params1[9]*deltaTime of the gap, e.g. 10*0.02 = 0.2; Lerp and Slerp clamp a fraction above
      // 1, so the pose then snaps.
      chr.bodyTfsData.rWpTf.localRotation =
        Quaternion.Slerp(chr.bodyTfsData.rWpTf.localRotation, aniObj.rightPoseData.Item2, Params1[9] * Time.deltaTime);

      // update wp transform when left hand != null
      if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(chr.bodyTfsData.lWpTf, null))
      {
        // The applier runs only when a left weapon transform exists and leftPoseData holds a
        // value.
        OptionModule.Iterate(new BoneTransformApplier(chr), aniObj.leftPoseData);
      }
    }

    /// <summary>
    /// mainly processing on eventy, actually event
    /// pos and rot could consume longer time
    /// </summary>
    public static void playAniUi(Character self, AniObj aniObj)
    {
      // The old normal task's flag is cleared, then the clip plays with Params1[2] as crossfade
      // and Params1[0] as IK speed.
      self.antrData.NormalTaskSlot.flag = false;
      AniInfo aniInfo = aniObj.mainInfo;

      playClipCore(self, aniObj, Params1[2], Params1[0]);

      // update atk aniObj
      IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus> curList = AtkPlusMod.AiAtksDict[self.name];
      // A clip with no entry under (name, None) gets no bonus; e.g. Speed 1.2 with speedValue 0.25
      // plays at 1.2*1.25 = 1.5.
      var curAtkSpd =
        (curList.ContainsKey(new Tuple<string, FSharpOption<string>>(aniObj.mainAnimClip.name, null)))
          ? curList[new Tuple<string, FSharpOption<string>>(aniObj.mainAnimClip.name, null)].speedValue
          : 0f;

      self.antrData.SetSpeedAction.Invoke(
        Tuple.Create(aniObj.mainAnimClip, aniInfo.Speed * (1f + curAtkSpd))
      );

      // #poseprocess
      self.bodyTfsData.rWpTf.localPosition = aniObj.rightPoseData.Item1;
      // Here the pose is set at once instead of eased as in updPosAndWpTf.
      self.bodyTfsData.rWpTf.localRotation = aniObj.rightPoseData.Item2;

      if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(self.bodyTfsData.lWpTf, null))
      {
        OptionModule.Iterate(new BoneTransformUiApplier(self), aniObj.leftPoseData);
      }

      // process evt area...
      var checks =
        op_BarGreaterGreater(
          filter<AnimationEvent>()
            .Invoke(new IsCheckAllEvent())
            .Invoke(aniInfo.Events),
          new ToCheckAllTuple());

      // Uses the base Speed, not the boosted one, e.g. 0.6 / 1.2 = 0.5; the step also gets the
      // events that pass IsCheckAllEvent, turned into tuples.
      float finalAtkSpd = Params2[17] / aniInfo.Speed;

      FSharpFunc<Unit, Unit> updFn = new AniUiStep(self, aniObj, aniInfo, checks, finalAtkSpd);

      self.antrData.normalTask = excute<Task>(
        new Task(new AniUiAction(self), updFn, new AniUiDone(), new AniUiFailed())
      );
    }

    // While invincible the demon is drawn in shadow (Character.upd) and Atk attacks pass
    // through it; 0.35 s, as long as it is shadowed when it first appears.
    public static void inShadow(Character chr)
    {
      // Sets an absolute end time, so a call during a longer invincibility cuts it to 0.35 s from
      // now.
      chr.bodyStatData.invincibleTime = Time.time + 0.35f;
    }

    public static ColdTime DemonBlinkCd => Bootstrap.GameDefaults.DemonBlinkCd;

    public static void demonBlinkCore(
      Character chr, Vector3 pos
    )
    {
      // While the cooldown runs, nothing happens: no sound, no effect, no move, and the cooldown
      // is not restarted here.
      if (DemonBlinkCd.isOver)
      {
        // fx shadow
        inShadow(chr);
        SoundEffects.playGo("blink0");

        EffectPlayer.showOneObj("blinkLineRed", new Vector3(0f, 0f, chr.bodyTfsData.root.position.z));
        EffectPlayer.showOneObj("blinkCircleRed", pos);

        // Setting nextPos as well keeps later walking steps from starting at the old position.
        chr.bodyTfsData.root.position = pos;
        chr.bodyStatData.nextPos = pos;
      }
    }

    public static void demonBlink(
      Character self, Character tar, float disValue
    )
    {
      // The blink lands on self's side of tar; e.g. tar z 5, self z 9, disValue 2 gives z 7, while
      // equal z gives -1 and so z 3.
      float isLeft = 
        ((self.bodyTfsData.root.position.z > tar.bodyTfsData.root.position.z))
          ? 1f
          : -1f
      ;

      Vector3 xxx = new Vector3(0f, 0f, tar.bodyTfsData.root.position.z + isLeft * disValue);

      demonBlinkCore(self, xxx);
    }

    /// <summary>
    /// A gold man turns to gold: its clips stop where they are and it is invincible, which
    /// Character.upd shows as gold and answers with parries. When the time is over Character.upd
    /// gives the clips their stored speeds back. One plain second of gold.
    /// </summary>
    public static void inGoldMute(Character chr)
    {
      // Names and ClipDurationGetter values are stored before ClipEventHandler runs on each clip.
      AnimationClip[] clips = chr.bodyStatData.CurrentAnimation.clipArray;
      chr.bodyStatData.clipNames = op_BarGreaterGreater(clips, new ClipNameGetter());
      chr.bodyStatData.clipSpds = op_BarGreaterGreater(clips, new ClipDurationGetter(chr));
      iter<AnimationClip>().Invoke(new ClipEventHandler(chr)).Invoke(clips);
      chr.bodyStatData.invincibleTime = Time.time + 1f;
    }

    public static void inGold(Character chr)
    {
      // Unlike inGoldMute, this also plays the gold sound.
      inGoldMute(chr);
      SoundEffects.playGo("gold");
    }
  }
}
