/*
 * Drives one character's action animation frame by frame and opens and closes its attack hit
 * windows. Each frame, AniActionStep reads the clip's progress, eases roll speed, applies the move
 * fixes and the x pull toward 0, and updates position. It then runs a fresh CheckSequenceState
 * over every check tuple. The FSharpRef cells inside each check tuple outlive those per-frame
 * closures, so trails, skill effects, gold entry and the open/close state each fire once per
 * action. Once a non-looping clip passes endTime, the character returns to its default animation,
 * SpeedClipSetter resets clip speeds, and a PositionUpdater task takes over.
 */
using System;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Ex = System.Exception;
using Cmp = System.IComparable;
using Any = System.Object;
using Obj = System.Object;
using Typ = System.Type;
using Att = System.Attribute;

using Unt = Microsoft.FSharp.Core.Unit;
using Opt = Microsoft.FSharp.Core.OptionModule;
using Lst = Microsoft.FSharp.Collections.ListModule;
using Arr = Microsoft.FSharp.Collections.ArrayModule;
using Str = Microsoft.FSharp.Core.StringModule;
using Seq = Microsoft.FSharp.Collections.SeqModule;

using RTup = System.Runtime.CompilerServices.RuntimeHelpers;


namespace Pumpkin
{
  using Check = Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>;
  using Move = Tuple<float, float, float, FSharpRef<bool>>;

  public static partial class AniAction
  {
    internal sealed partial class CheckSequenceState : OptimizedClosures.FSharpFunc<int, Check, Unit>
    {
      /// <summary>
      /// Built anew on every AniActionStep frame, so it keeps no memory of its own; anything that
      /// must persist between frames lives in the ref cells of each Check tuple.
      /// </summary>
      internal CheckSequenceState(Character self, FSharpOption<string> skill, AniObj aniObj, AniInfo mainInfo, Check[] checks, float fstCheckAheadTime, FSharpOption<Element> element)
      {
        this.self = self;
        this.skill = skill;
        this.aniObj = aniObj;
        this.mainInfo = mainInfo;
        this.checks = checks;
        this.fstCheckAheadTime = fstCheckAheadTime;
        this.element = element;
      }
      public override Unit Invoke(int i, Check tupledArg)
      {
        float startTime = tupledArg.Item1;
        float endTime = tupledArg.Item2;
        CheckTyp checkTyp = tupledArg.Item3;
        FSharpRef<bool> isTrailOn = tupledArg.Item4;
        FSharpRef<bool> isSkillOn = tupledArg.Item5;
        FSharpRef<bool> isGoldOn = tupledArg.Item6;
        FSharpRef<int> checkState = tupledArg.Item7;
        BodyStat stat = self.bodyStatData;
        // Gold entry only on the first check, while progress lies inside a band below startTime
        // and both toes are near the ground. For example, with startTime 0.5 the band is 0.25 to
        // 0.45 for "gold1" and 0.1 to 0.45 for other gold characters.
        if (DistanceLimits.isGoldMan(self.name)
          && i == 0
          && isGoldOn.Value
          && stat.StartGoldFlag
          && stat.ProgressValue <= startTime * 0.9f
          && stat.ProgressValue >= startTime * (string.Equals(self.name, "gold1") ? 0.5f : 0.2f)
          && self.bodyTfsData.lToesTf.position.y < 0.05f
          && self.bodyTfsData.rToesTf.position.y < 0.1f)
        {
          // Cleared before inGold so the entry happens once per action, not on every frame inside
          // the band.
          isGoldOn.Value = false;
          AniAction.inGold(self);
        }
        if (stat.CrystalFlag)
        {
          // Re-applied on every call while CrystalFlag is set, not only when a window opens.
          stat.isLock = true;
        }
        bool isStab = AniEvtMod.isStab(aniObj.mainAnimClip.name);
        // Every call with a skill returns at the end of this block, so the stab effect and the
        // hit-window open/close steps below run only for actions without a skill.
        if (Opt.IsSome(skill))
        {
          if (isSkillOn.Value && stat.ProgressValue >= startTime)
          {
            // Fires once, when progress first reaches startTime; isSkillOn is cleared below.
            SkillMod.showSkill(self, skill.Value);
            if (SpecSkillMod.DataDict.ContainsKey(skill.Value))
            {
              Tuple<FSharpFunc<int, float>, FSharpFunc<Character, bool>, FSharpFunc<Tuple<Character, float>, Unit>> specSkill = SpecSkillMod.DataDict[skill.Value];
              // The spec-skill entry's first function turns MagicAtkLevel into a value, and its
              // third applies that value to this character.
              float value = specSkill.Item1.Invoke(stat.MagicAtkLevel);
              specSkill.Item3.Invoke(new Tuple<Character, float>(self, value));
            }
            if (string.Equals(self.name, "gold1"))
            {
              // The bow lines shown at 10% of startTime are hidden again when the skill fires.
              self.bodyTfsData.otherTfsByName["__bowLine0"].gameObject.SetActive(false);
              self.bodyTfsData.otherTfsByName["__bowLine1"].gameObject.SetActive(false);
            }
            isSkillOn.Value = false;
          }
          if (string.Equals(self.name, "gold1") && isTrailOn.Value && stat.ProgressValue >= startTime * 0.1f)
          {
            // A z scale of 0 is set before the lines are shown; this shares isTrailOn with the
            // element trail below, so for "gold1" only one of the two runs.
            self.bodyTfsData.otherTfsByName["__bowLine0"].localScale = new UnityEngine.Vector3(1f, 1f, 0f);
            self.bodyTfsData.otherTfsByName["__bowLine1"].localScale = new UnityEngine.Vector3(1f, 1f, 0f);
            self.bodyTfsData.otherTfsByName["__bowLine0"].gameObject.SetActive(true);
            self.bodyTfsData.otherTfsByName["__bowLine1"].gameObject.SetActive(true);
            isTrailOn.Value = false;
          }
          // On the skill path the trail starts at 10% of startTime, and only when an element is
          // present; with startTime 0.5 that is progress 0.05.
          if (isTrailOn.Value && Opt.IsSome(element) && stat.ProgressValue >= startTime * 0.1f)
          {
            self.antrData.ContactEffectMap[checkTyp].Invoke(new Tuple<bool, int, bool>(true, stat.wpTrailIdx, Opt.IsSome(element)));
            isTrailOn.Value = false;
          }
          return null;
        }
        // Without a skill the trail starts at 20% of startTime whatever the element; with
        // startTime 0.5 that is progress 0.1.
        if (isTrailOn.Value && stat.ProgressValue >= startTime * 0.2f)
        {
          self.antrData.ContactEffectMap[checkTyp].Invoke(new Tuple<bool, int, bool>(true, stat.wpTrailIdx, Opt.IsSome(element)));
          isTrailOn.Value = false;
        }
        bool isHand = checkTyp == CheckTyp.LH || checkTyp == CheckTyp.RH;
        if (isSkillOn.Value && stat.ProgressValue >= startTime && isHand)
        {
          if (isStab)
          {
            SegmentCollider segment = self.bodyTfsData.segmentCollidersByType[checkTyp];
            // The stab effect is placed at the segment's start, parented to it so it follows the
            // hand, then toggled off and on to re-enable it.
            GameObject stabFx = EffectPlayer.getLoopObj("stab");
            stabFx.transform.position = segment.StartTransform.position;
            stabFx.transform.rotation = segment.StartTransform.rotation;
            stabFx.transform.SetParent(segment.StartTransform);
            stabFx.SetActive(false);
            stabFx.SetActive(true);
          }
          isSkillOn.Value = false;
        }
        // Only the first check opens early. For example, with startTime 0.4 and fstCheckAheadTime
        // 0.05, check 0 opens at progress 0.35 and later checks at their own startTime.
        float aheadTime = i == 0 ? fstCheckAheadTime : 0f;
        // checkState moves 0 (waiting) to 1 (open) to 2 (closed). Opening returns at once, so if
        // progress has already passed endTime the window still opens for one frame and closes on
        // the next call.
        if (stat.ProgressValue >= startTime - aheadTime && checkState.Value == 0)
        {
          if (string.Equals(self.name, "demon"))
          {
            if (checkTyp == CheckTyp.LH)
            {
              // Demon hand state is 2 for a stab clip and 1 otherwise, stamped with the current
              // game time; closing sets it to 3.
              stat.demonLeftHandStat = isStab ? 2 : 1;
              stat.demonLeftHandTime = UnityEngine.Time.time;
            }
            else if (checkTyp == CheckTyp.RH)
            {
              stat.demonRightHandStat = isStab ? 2 : 1;
              stat.demonRightHandTime = UnityEngine.Time.time;
            }
          }
          if (stat.BashFlag)
          {
            EffectPlayer.showLoopObj("redAtk", self.bodyTfsData.upperChestTf.position);
          }
          // Opening unlocks the check's segment collider and, for a hand, the matching arm
          // collider; closing relocks the same set.
          stat.isLock = true;
          // Records which check is open and its time window on the body stats.
          stat.checkInfo = new Tuple<int, float, float>(i, startTime, endTime);
          self.bodyTfsData.segmentCollidersByType[checkTyp].isLock = false;
          if (checkTyp == CheckTyp.RH)
          {
            self.bodyTfsData.segmentCollidersByType[CheckTyp.RHArm].isLock = false;
          }
          else if (checkTyp == CheckTyp.LH)
          {
            self.bodyTfsData.segmentCollidersByType[CheckTyp.LHArm].isLock = false;
          }
          // Reapplies the main clip's configured speed each time a window opens.
          self.antrData.SetSpeedAction.Invoke(new Tuple<AnimationClip, float>(aniObj.mainAnimClip, mainInfo.Speed));
          switch (checkTyp)
          {
            case CheckTyp.RH:
              if (self.chrBase.rightWeaponType == WeaponType.Fist)
              {
                SoundEffects.swingFoot(stat.BashFlag, element);
              }
              else
              {
                SoundEffects.swingWp(self.chrBase.rightWeaponSound, isStab, stat.BashFlag, stat.BashFlag, element);
              }
              break;
            case CheckTyp.LH:
              if (self.chrBase.leftWeaponType == WeaponType.Fist)
              {
                SoundEffects.swingFoot(stat.BashFlag, element);
              }
              else
              {
                // The left-hand weapon sound is optional; Opt.Iterate plays it only when
                // leftWeaponSound is Some.
                Opt.Iterate(new SwingEffectPlayer(self, element, isStab), self.chrBase.leftWeaponSound);
              }
              break;
            // Feet use the same swing sound as fists. Check types not listed here, such as the arm
            // types, play no sound.
            case CheckTyp.RF:
            case CheckTyp.LF:
              SoundEffects.swingFoot(stat.BashFlag, element);
              break;
          }
          checkState.Value = 1;
          return null;
        }
        // Closes once: the checkState != 2 guard keeps later frames past endTime from repeating
        // the close.
        if (stat.ProgressValue >= endTime && checkState.Value != 2)
        {
          checkState.Value = 2;
          if (string.Equals(self.name, "demon"))
          {
            if (checkTyp == CheckTyp.LH)
            {
              stat.demonLeftHandStat = 3;
            }
            else if (checkTyp == CheckTyp.RH)
            {
              stat.demonRightHandStat = 3;
            }
          }
          stat.isLock = false;
          self.bodyTfsData.segmentCollidersByType[checkTyp].isLock = true;
          if (checkTyp == CheckTyp.RH)
          {
            self.bodyTfsData.segmentCollidersByType[CheckTyp.RHArm].isLock = true;
          }
          else if (checkTyp == CheckTyp.LH)
          {
            self.bodyTfsData.segmentCollidersByType[CheckTyp.LHArm].isLock = true;
          }
          // The trail entries in ContactEffectMap are only all visited once the last check closes.
          if (i == checks.Length - 1)
          {
            Seq.Iterate(new TrailStateInvoker(self, element), self.antrData.ContactEffectMap.Values);
          }
        }
        return null;
      }
    }
    [Serializable]
    internal sealed class SpeedClipSetter : FSharpFunc<AnimationClip, Unit>
    {
      public Character self;
      public float spd;
      internal SpeedClipSetter(Character self, float spd)
      {
        this.self = self;
        this.spd = spd;
      }
      public override Unit Invoke(AnimationClip clip)
      {
        float clipSpd = spd * AniEvtMod.aniInfo(clip.name).Speed;
        return self.antrData.SetSpeedAction.Invoke(new Tuple<AnimationClip, float>(clip, clipSpd));
      }
    }
    [Serializable]
    internal sealed class PositionUpdater : FSharpFunc<Unit, Unit>
    {
      public Character self;
      internal PositionUpdater(Character self)
      {
        this.self = self;
      }
      public override Unit Invoke(Unit unitVar0)
      {
        AniAction.updPosAndWpTf(self, self.bodyStatData.DefaultAnimation);
        // Mathf.Lerp clamps its factor to [0, 1], so x shrinks by that fraction each frame; for
        // example x = 1 with a factor of 0.1 becomes 0.9. y is forced to 0 and z kept.
        self.bodyStatData.nextPos = new UnityEngine.Vector3(Mathf.Lerp(self.bodyStatData.NextPosition.x, 0f, AniAction.Params1[8] * UnityEngine.Time.deltaTime), 0f, self.bodyStatData.NextPosition.z);
        return null;
      }
    }
    [Serializable]
    internal sealed class AniActionStep : FSharpFunc<Unit, Unit>
    {
      public Character self;
      public FSharpOption<string> skill;
      public AniObj aniObj;
      public AnimationClip mainClip;
      public AniInfo mainInfo;
      public AnimationType aniTyp;
      public float mainSpd;
      public UnityEngine.Vector3 dir;
      public float endTime;
      public Move[] moveFixs;
      public Check[] checks;
      public bool isRoll;
      public float curPosX;
      public float curPosZ;
      public float tarPosZ;
      public float[] posXs;
      public float fstCheckAheadTime;
      public FSharpOption<Element> element;
      public FSharpRef<float> curSpd;
      internal AniActionStep(Character self, FSharpOption<string> skill, AniObj aniObj, AnimationClip mainClip, AniInfo mainInfo, AnimationType aniTyp, float mainSpd, UnityEngine.Vector3 dir, float endTime, Move[] moveFixs, Check[] checks, bool isRoll, float curPosX, float curPosZ, float tarPosZ, float[] posXs, float fstCheckAheadTime, FSharpOption<Element> element, FSharpRef<float> curSpd)
      {
        this.self = self;
        this.skill = skill;
        this.aniObj = aniObj;
        this.mainClip = mainClip;
        this.mainInfo = mainInfo;
        this.aniTyp = aniTyp;
        this.mainSpd = mainSpd;
        this.dir = dir;
        this.endTime = endTime;
        this.moveFixs = moveFixs;
        this.checks = checks;
        this.isRoll = isRoll;
        this.curPosX = curPosX;
        this.curPosZ = curPosZ;
        this.tarPosZ = tarPosZ;
        this.posXs = posXs;
        this.fstCheckAheadTime = fstCheckAheadTime;
        this.element = element;
        this.curSpd = curSpd;
      }
      public override Unit Invoke(Unit unitVar0)
      {
        // proc is refreshed from the main layer's current time before any progress-based step
        // below reads it.
        self.bodyStatData.proc = self.antrData.CurTimeFunc.Invoke(aniObj.mainLayerIndex);
        if (aniObj.typeKind == AnimationType.RollLeft || aniObj.typeKind == AnimationType.RollRight)
        {
          // Roll speed eases from the last frame's value toward mainSpd rather than jumping, and
          // is stored back into curSpd for the next frame.
          float rollSpd = Mathf.Lerp(curSpd.Value, mainSpd, UnityEngine.Time.deltaTime * AniAction.Params2[2]);
          self.antrData.SetSpeedAction.Invoke(new Tuple<AnimationClip, float>(aniObj.mainAnimClip, rollSpd));
          curSpd.Value = rollSpd;
        }
        // The move fixes run before the x pull and the position update, so those steps see this
        // frame's move results.
        Utils.iteri<Move>().Invoke(new MoveStepHandler(self, aniTyp, dir, isRoll, curPosX, curPosZ, tarPosZ, posXs)).Invoke(moveFixs);
        // Rolls keep the x offset produced by the move step. Other animations pull x back toward 0
        // from rootTf's current position.
        if (!isRoll)
        {
          UnityEngine.Vector3 position = self.bodyTfsData.rootTf.position;
          // x eases toward 0 from rootTf's actual position, while z keeps the value already set in
          // NextPosition.
          self.bodyStatData.nextPos = new UnityEngine.Vector3(Mathf.Lerp(position.x, 0f, AniAction.Params1[8] * UnityEngine.Time.deltaTime), 0f, self.bodyStatData.NextPosition.z);
        }
        AniAction.updPosAndWpTf(self, aniObj);
        // Runs every check on every frame, so all windows and effects are tested against the
        // progress just read.
        Utils.iteri<Check>().Invoke(new CheckSequenceState(self, skill, aniObj, mainInfo, checks, fstCheckAheadTime, element)).Invoke(checks);
        // The action ends only for a non-looping clip that has run past endTime, and only when the
        // default animation has clips to fall back to.
        if (!mainClip.isLooping
          && self.bodyStatData.ProgressValue > endTime
          && self.bodyStatData.DefaultAnimation.clipArray.Length > 0)
        {
          // Clears the task flag, progress and lock before the default clip starts, so nothing
          // downstream still sees the finished action.
          self.antrData.NormalTaskSlot.flag = false;
          self.bodyStatData.proc = 0f;
          self.bodyStatData.isEnd = true;
          self.bodyStatData.isLock = false;
          AniAction.playClipCore(self, self.bodyStatData.DefaultAnimation, AniAction.Params1[2], AniAction.Params1[1]);
          AniObj current = self.bodyStatData.CurrentAnimation;
          float baseSpd;
          switch (current.typeKind)
          {
            case AnimationType.WalkForward:
              baseSpd = AttrDfn.WalkFwdSpd;
              break;
            case AnimationType.WalkBackward:
              baseSpd = AttrDfn.WalkBwdSpd;
              break;
            default:
              baseSpd = 1f;
              break;
          }
          // Walk clips use their attribute speeds and everything else uses 1, scaled by
          // DistanceLimits.Params[12] while the Freeze buff is on.
          float clipSpd = baseSpd * (self.isBuffOn(Element.Freeze) ? DistanceLimits.Params[12] : 1f);
          Utils.iter<AnimationClip>().Invoke(new SpeedClipSetter(self, clipSpd)).Invoke(current.clipArray);
          // Replaces the normal task with one that runs PositionUpdater, which takes over
          // positioning from this step.
          self.antrData.normalTask = Utils.excute<Task>(Utils.task(new PositionUpdater(self)));
        }
        return null;
      }
    }
    [Serializable]
    internal sealed class IsNotLockedPredicate : FSharpFunc<Unit, bool>
    {
      public Character self;
      internal IsNotLockedPredicate(Character self)
      {
        this.self = self;
      }
      public override bool Invoke(Unit unitVar0)
      {
        return !self.bodyStatData.EndedFlag;
      }
    }
    [Serializable]
    internal sealed class NoOpUnitAction : FSharpFunc<Unit, Unit>
    {
      internal NoOpUnitAction()
      {
      }
      public override Unit Invoke(Unit a)
      {
        Utils.empf<Unit>(a);
        return null;
      }
    }
    [Serializable]
    internal sealed class NoOpUnitCallback : FSharpFunc<Unit, Unit>
    {
      internal NoOpUnitCallback()
      {
      }
      public override Unit Invoke(Unit a)
      {
        Utils.empf<Unit>(a);
        return null;
      }
    }
    [Serializable]
    internal sealed class ChrZeroColliderUpdater : FSharpFunc<SegmentCollider, Unit>
    {
      public Character chr0;
      internal ChrZeroColliderUpdater(Character chr0)
      {
        this.chr0 = chr0;
      }
      public override Unit Invoke(SegmentCollider x)
      {
        x.ExtendSegment(0f, chr0.antrData.CurTimeFunc.Invoke(chr0.bodyStatData.CurrentAnimation.mainLayerIndex));
        return null;
      }
    }
    [Serializable]
    internal sealed class ChrOneColliderUpdater : FSharpFunc<SegmentCollider, Unit>
    {
      public Character chr1;
      internal ChrOneColliderUpdater(Character chr1)
      {
        this.chr1 = chr1;
      }
      public override Unit Invoke(SegmentCollider x)
      {
        x.ExtendSegment(0f, chr1.antrData.CurTimeFunc.Invoke(chr1.bodyStatData.CurrentAnimation.mainLayerIndex));
        return null;
      }
    }
    [Serializable]
    internal sealed partial class IntersectionHitHandler : FSharpFunc<Tuple<float, Tuple<UnityEngine.Vector3, UnityEngine.Vector3>[][]>, Unit>
    {
      public SegmentCollider Segment;
      public Tuple<bool, Tuple<UnityEngine.Vector3, UnityEngine.Vector3>[]> intxnParam;
      public int cnt;
      public Character atkChr;
      public float startTime;
      public float endTime;
      public int checkIdx;
      public FSharpRef<FSharpOption<UnityEngine.Vector3>> HitPoint;
      internal IntersectionHitHandler(SegmentCollider segment, Tuple<bool, Tuple<UnityEngine.Vector3, UnityEngine.Vector3>[]> intxnParam, int cnt, Character atkChr, float startTime, float endTime, int checkIdx, FSharpRef<FSharpOption<UnityEngine.Vector3>> hitPoint)
      {
        this.Segment = segment;
        this.intxnParam = intxnParam;
        this.cnt = cnt;
        this.atkChr = atkChr;
        this.startTime = startTime;
        this.endTime = endTime;
        this.checkIdx = checkIdx;
        this.HitPoint = hitPoint;
      }
    }
  }
}
