/*
 * Decides what happens when two characters' attacks meet and plays the feedback for a landed hit.
 * chekAtk runs ordered checks that end in a parry check, in no effect, or in a collider
 * intersection test. checkAtk2 covers two attacks clashing, and checkSkill walks the skill pools.
 * dmgedFxSfx applies the damage, then vibration, camera shake, weapon-dependent blood and sound,
 * and time scaling, then raises OnAtked; it also sets DmgedTime when the player is the one hit.
 * The nested classes are small FSharpFunc objects: hp predicates, selectors and equality tests
 * over ((string, string option), int) tuples, string inequality filters, and selectors that map an
 * animation event to a sound prefix.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace Pumpkin
{
  static public partial class AniAction
  {
    /// <summary>
    /// Passes each entry of SkillMod.SkillGoDict to a SkillDictIterationAction built with the
    /// defender first and the attacker second; all per-pool work happens inside that action.
    /// </summary>
    public static void checkSkill(Character defChr, Character atkChr)
    {
      FSharpFunc<KeyValuePair<string, LoopPool<SkillGo>>, Unit> fsharpFunc = new SkillDictIterationAction(defChr, atkChr);
      Dictionary<string, LoopPool<SkillGo>> skillGoDict = SkillMod.SkillGoDict;
      SeqModule.Iterate<KeyValuePair<string, LoopPool<SkillGo>>>(fsharpFunc, skillGoDict);
    }

    /// <summary>
    /// Both sides must be in Atk and facing opposite ways. chr1's colliders are tested, with chr2
    /// passed first to the handler.
    /// </summary>
    public static void checkAtk2(Character chr1, Character chr2)
    {
      Tuple<AnimationType, AnimationType> tuple = new Tuple<AnimationType, AnimationType>(chr1.bodyStatData.CurrentAnimation.typeKind, chr2.bodyStatData.CurrentAnimation.typeKind);
      // Neither the facing test nor the collider walk runs unless both current animation kinds are
      // Atk.
      if (tuple.Item1 == AnimationType.Atk && tuple.Item2 == AnimationType.Atk)
      {
        if (chr1.bodyStatData.FwdRightFlag != chr2.bodyStatData.FwdRightFlag)
        {
          IDictionary<CheckTyp, SegmentCollider> colliders = chr1.bodyTfsData.segmentCollidersByType;
          SeqModule.Iterate<KeyValuePair<CheckTyp, SegmentCollider>>(new CheckColliderIterationAction(chr2, chr1), colliders);
        }
      }
    }

    /// <summary>
    /// Assumes the attacker's current clip has a first check event and that segmentCollidersByType
    /// has that check type's entry; otherwise the dictionary lookup throws before any damage is
    /// applied.
    /// </summary>
    public static void dmgedFxSfx(
      Character atkChr,
      Character defChr,
      bool isStab,
      Vector3 hitPt)
    {
      // The controller vibrates either way: AtkVib when the player lands the hit, atkedVib when
      // anyone else lands it.
      if (atkChr.playerFlag)
        GameInput.AtkVib();
      else
        GameInput.atkedVib();
      // The first check event of the attack clip picks the limb, and through it the weapon.
      // segmentCollidersByType must hold an entry for that check type.
      CheckTyp checkTyp1 = AniUtils.fstCheck(atkChr.bodyStatData.CurrentAnimation.mainInfo.Events).Item3;
      Transform endTfs = atkChr.bodyTfsData.segmentCollidersByType[checkTyp1].EndTransform;
      // Read before onAtked runs, so it reflects whether the defender was already stunned before
      // this hit; the test below is re-read after damage and can differ.
      bool flag1 = defChr.bodyStatData.StunDuration > Time.time;
      FSharpFunc<CamShakeTyp, Unit> shakeCam = CSharpFunc.shakeCam;
      // Electric or bash attacks, or a defender who is already stunned, use the Atked shake; for
      // example, a plain hit on an unstunned target uses Nrm.
      shakeCam.Invoke(atkChr.bodyStatData.EleFlag || atkChr.bodyStatData.BashFlag || flag1 ? CamShakeTyp.Atked : CamShakeTyp.Nrm);
      float val = defChr.onAtked(atkChr, null, false, SaveData.connectAltarInfo(), DistanceLimits.TarChrBuff);
      // Stored as an absolute time: with Time.time at 12 and DmgedDuring at 0.5, DmgedTime becomes
      // 12.5.
      if (defChr.playerFlag)
        DmgedTime = Time.time + DmgedDuring;
      // Foot checks ignore both held weapons. They always give a shockwave and the fist sound,
      // with the second argument set to true, unlike every weapon branch below.
      if (checkTyp1 == CheckTyp.LF || checkTyp1 == CheckTyp.RF)
      {
        EffectPlayer.showLoopObj("shockWave", hitPt);
        SoundEffects.blood(WeaponType.Fist, true, isStab, flag1);
      }
      else
      {
        // Only RH picks the right weapon; LH and any other non-foot type fall through to the left
        // weapon.
        WeaponType wpTyp = checkTyp1 == CheckTyp.RH ? atkChr.chrBase.rightWeaponType : atkChr.chrBase.leftWeaponType;
        switch (wpTyp)
        {
          case WeaponType.Fist:
            EffectPlayer.showLoopObj("shockWave", hitPt);
            SoundEffects.blood(WeaponType.Fist, true, isStab, flag1);
            break;
          // Boomerangs play both the shockwave and explosion blood, with the sound keyed to the
          // actual boomerang side.
          case WeaponType.BoomerangL:
          case WeaponType.BoomerangR:
            EffectPlayer.showLoopObj("shockWave", hitPt);
            EffectPlayer.showBloodEft(defChr, hitPt, endTfs.rotation, flag1, BloodTyp.Explosion);
            SoundEffects.blood(wpTyp, false, isStab, flag1);
            break;
          // The chainsaw plays explosion blood but no shockwave.
          case WeaponType.ChainSaw:
            EffectPlayer.showBloodEft(defChr, hitPt, endTfs.rotation, flag1, BloodTyp.Explosion);
            SoundEffects.blood(wpTyp, false, isStab, flag1);
            break;
          default:
            // Blood style is re-derived from the attacker's clip name here, while the isStab
            // parameter goes only to the sound call.
            BloodTyp bloodTyp = AniEvtMod.isStab(atkChr.bodyStatData.CurrentAnimation.mainAnimClip.name) ? BloodTyp.Explosion : BloodTyp.Normal;
            EffectPlayer.showBloodEft(defChr, hitPt, endTfs.rotation, flag1, bloodTyp);
            SoundEffects.blood(wpTyp, false, isStab, flag1);
            break;
        }
      }
      // Re-checked after onAtked, so a hit that has just stunned the defender gets slow motion. A
      // hit that drops hp to 0 or below takes the stopOnHit branch even when the defender is
      // stunned.
      if (defChr.bodyStatData.StunDuration > Time.time && defChr.bodyStatData.hp > 0)
      {
        TimeScale.slowOnBalZero();
        balZero<bool>(defChr.playerFlag);
      }
      else
        TimeScale.stopOnHit();
      // Listeners receive whether the defender, not the attacker, is the player.
      OnAtked.Invoke(defChr.playerFlag);
    }

    public static void checkParry(Character atkChr, Character defChr, bool isStab)
    {
      // The attacker's colliders are turned into an array, and ParryCheckAction is then applied to
      // each pair; the parry result depends on that action.
      KeyValuePair<CheckTyp, SegmentCollider>[] colliders = Utils.toArray<KeyValuePair<CheckTyp, SegmentCollider>>().Invoke(atkChr.bodyTfsData.segmentCollidersByType);
      Utils.iter<KeyValuePair<CheckTyp, SegmentCollider>>().Invoke(new ParryCheckAction(isStab, defChr, atkChr)).Invoke(colliders);
    }

    /// <summary>
    /// Checks run in a fixed order and each match returns, so a parry or dodge always wins over a
    /// hit. Only Atk attacks do anything here.
    /// </summary>
    public static void chekAtk(Character atkChr, Character defChr)
    {
      // Computed once from the attacker's clip name and passed to both the parry and the hit
      // handlers.
      bool isStab = AniEvtMod.isStab(atkChr.bodyStatData.CurrentAnimation.mainAnimClip.name);
      Tuple<AnimationType, AnimationType> tuple2 = new Tuple<AnimationType, AnimationType>(atkChr.bodyStatData.CurrentAnimation.typeKind, defChr.bodyStatData.CurrentAnimation.typeKind);
      // A defender in Parry stance who faces the other way from the attacker gets a parry check
      // instead of a hit.
      if (tuple2.Item1 == AnimationType.Atk && tuple2.Item2 == AnimationType.Parry && atkChr.bodyStatData.FwdRightFlag != defChr.bodyStatData.FwdRightFlag)
      {
        checkParry(atkChr, defChr, isStab);
        return;
      }
      // This case ignores the defender's animation and facing: a defender for whom
      // DistanceLimits.isGoldMan holds and whose ParryStatValue is exactly 1 always goes to the
      // parry check.
      if (tuple2.Item1 == AnimationType.Atk && DistanceLimits.isGoldMan(defChr.name) && defChr.bodyStatData.ParryStatValue == 1)
      {
        checkParry(atkChr, defChr, isStab);
        return;
      }
      // The "demon" takes nothing from Atk attacks while InvincibleDuration is still ahead of
      // Time.time.
      if (tuple2.Item1 == AnimationType.Atk && string.Equals(defChr.name, "demon") && defChr.bodyStatData.InvincibleDuration > Time.time)
        return;
      // Players dodge with a window of 1; other characters get 1.5. The dodges are the side steps
      // and rolls, after which the fight runs its dodge check (BtlMode.checkDge).
      if (tuple2.Item1 == AnimationType.Atk && (tuple2.Item2 == AnimationType.StepLeft || tuple2.Item2 == AnimationType.StepRight || tuple2.Item2 == AnimationType.RollLeft || tuple2.Item2 == AnimationType.RollRight || tuple2.Item2 == AnimationType.RollBwd || tuple2.Item2 == AnimationType.Jump || tuple2.Item2 == AnimationType.Flip) && defChr.isDge(defChr.playerFlag ? 1f : 1.5f))
        return;
      // An NPC that is attacking in AtkNt or AtkJp may still dodge with a window of 1; a player in
      // these animations gets no dodge test and falls through to the hit check.
      if (tuple2.Item1 == AnimationType.Atk && (tuple2.Item2 == AnimationType.AtkNt || tuple2.Item2 == AnimationType.AtkJp) && !defChr.playerFlag && defChr.isDge(1f))
        return;
      // This point is reached only when no earlier case returned: no parry, no invincibility, and
      // no dodge that isDge accepted.
      if (tuple2.Item1 == AnimationType.Atk)
      {
        Vector3 defPos = defChr.bodyTfsData.rootTf.position;
        Vector3 atkPos = atkChr.bodyTfsData.rootTf.position;
        // The defender must be far enough ahead on z in the attacker's facing direction. With
        // Room.MinDis 10 the gap must be at least 2. An attacker at z 0 facing right hits a
        // defender at 3, but misses one at 1.5 or at -3.
        bool inFront = Math.Abs(defPos.z - atkPos.z) >= Room.MinDis * 0.2f && (atkChr.bodyStatData.FwdRightFlag ? atkPos.z < defPos.z : atkPos.z > defPos.z);
        if (inFront)
        {
          AnimationType item2 = tuple2.Item2;
          int num;
          // Jump and Flip reach this point only when isDge refused the dodge above; the hit
          // handler is told about them through defJp.
          switch (defChr.bodyStatData.CurrentAnimation.typeKind)
          {
            case AnimationType.Jump:
            case AnimationType.Flip:
              num = 1;
              break;
            default:
              num = 0;
              break;
          }
          bool defJp = num != 0;
          // True only for the Stun animation kind, not for an active StunDuration timer.
          bool tarStn = item2 == AnimationType.Stun;
          KeyValuePair<CheckTyp, SegmentCollider>[] colliders = Utils.toArray<KeyValuePair<CheckTyp, SegmentCollider>>().Invoke(atkChr.bodyTfsData.segmentCollidersByType);
          // IntersectionHandler is applied to each of the attacker's colliders, with the
          // defender's airborne and stun states as flags.
          Utils.iter<KeyValuePair<CheckTyp, SegmentCollider>>().Invoke(new IntersectionHandler(defChr, atkChr, isStab, defJp, tarStn)).Invoke(colliders);
        }
      }
    }

    /// <summary>
    /// A no-op continuation: it takes unit and returns null, which is how F# unit appears in C#.
    /// </summary>
    [Serializable]
    internal sealed class ResetAction : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal ResetAction()
      {
      }

      public override Unit Invoke(Unit unitVar0) => null;
    }

    /// <summary>
    /// Discards its flag through Utils.empf and returns unit; Dodge, Invuln, Stun and Silence below
    /// have the same body.
    /// </summary>
    [Serializable]
    internal sealed class BlockAction : FSharpFunc<bool, Unit>
    {
      [DebuggerNonUserCode]
      internal BlockAction()
      {
      }

      public override Unit Invoke(bool a)
      {
        Utils.empf<bool>(a);
        return null;
      }
    }

    /// <summary>
    /// Same body as BlockAction: the flag goes to Utils.empf and unit is returned.
    /// </summary>
    [Serializable]
    internal sealed class DodgeAction : FSharpFunc<bool, Unit>
    {
      [DebuggerNonUserCode]
      internal DodgeAction()
      {
      }

      public override Unit Invoke(bool a)
      {
        Utils.empf<bool>(a);
        return null;
      }
    }

    /// <summary>
    /// Same body as BlockAction: the flag goes to Utils.empf and unit is returned.
    /// </summary>
    [Serializable]
    internal sealed class InvulnAction : FSharpFunc<bool, Unit>
    {
      [DebuggerNonUserCode]
      internal InvulnAction()
      {
      }

      public override Unit Invoke(bool a)
      {
        Utils.empf<bool>(a);
        return null;
      }
    }

    /// <summary>
    /// Same body as BlockAction: the flag goes to Utils.empf and unit is returned.
    /// </summary>
    [Serializable]
    internal sealed class StunAction : FSharpFunc<bool, Unit>
    {
      [DebuggerNonUserCode]
      internal StunAction()
      {
      }

      public override Unit Invoke(bool a)
      {
        Utils.empf<bool>(a);
        return null;
      }
    }

    /// <summary>
    /// Same body as BlockAction: the flag goes to Utils.empf and unit is returned.
    /// </summary>
    [Serializable]
    internal sealed class SilenceAction : FSharpFunc<bool, Unit>
    {
      [DebuggerNonUserCode]
      internal SilenceAction()
      {
      }

      public override Unit Invoke(bool a)
      {
        Utils.empf<bool>(a);
        return null;
      }
    }

    [Serializable]
    internal sealed class IsDeadStatPredicate : FSharpFunc<BodyStat, bool>
    {
      [DebuggerNonUserCode]
      internal IsDeadStatPredicate()
      {
      }

      /// <summary>
      /// Zero and negative hp both count, so overkill damage still reads as dead.
      /// </summary>
      public override bool Invoke(BodyStat x) => x.hp <= 0;
    }

    [Serializable]
    internal sealed class HpAtMostPredicate : FSharpFunc<BodyStat, bool>
    {
      public int hp;

      [DebuggerNonUserCode]
      internal HpAtMostPredicate(int hp) => this.hp = hp;

      /// <summary>
      /// The bound is inclusive: with hp 30, a stat at 30 passes and one at 31 fails.
      /// </summary>
      public override bool Invoke(BodyStat x) => x.hp <= this.hp;
    }

    [Serializable]
    internal sealed class HpAtLeastPredicate : FSharpFunc<BodyStat, bool>
    {
      public int hp;

      [DebuggerNonUserCode]
      internal HpAtLeastPredicate(int hp) => this.hp = hp;

      /// <summary>
      /// The bound is inclusive: with hp 30, a stat at 30 passes and one at 29 fails.
      /// </summary>
      public override bool Invoke(BodyStat x) => x.hp >= this.hp;
    }

    [Serializable]
    internal sealed class SecondItemSelector : 
      FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, int>
    {
      [DebuggerNonUserCode]
      internal SecondItemSelector()
      {
      }

      /// <summary>
      /// Returns the int half of the tuple and discards the (string, option) key.
      /// </summary>
      public override int Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg) => tupledArg.Item2;
    }

    [Serializable]
    internal sealed class FirstItemSelector : 
      FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>>
    {
      [DebuggerNonUserCode]
      internal FirstItemSelector()
      {
      }

      public override Tuple<string, FSharpOption<string>> Invoke(
        Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg)
      {
        // Returns the (string, option) key and discards the int.
        return tupledArg.Item1;
      }
    }

    [Serializable]
    internal sealed class StringOptionPairEquals : FSharpFunc<Tuple<string, FSharpOption<string>>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Tuple<string, FSharpOption<string>> x;

      [DebuggerNonUserCode]
      internal StringOptionPairEquals(Tuple<string, FSharpOption<string>> x) => this.x = x;

      public override bool Invoke(Tuple<string, FSharpOption<string>> y)
      {
        IEqualityComparer genericEqualityComparer = LanguagePrimitives.GenericEqualityComparer;
        Tuple<string, FSharpOption<string>> tuple1_1 = this.x;
        Tuple<string, FSharpOption<string>> y1 = y;
        string item1_1 = tuple1_1.Item1;
        FSharpOption<string> item2_1 = tuple1_1.Item2;
        Tuple<string, FSharpOption<string>> tuple1_2 = y1;
        string item2_2 = tuple1_2.Item1;
        FSharpOption<string> item2_3 = tuple1_2.Item2;
        // The strings are compared with ordinal == and the options with F# structural equality.
        // ("a", None) equals ("a", None), but ("a", Some "b") does not equal ("a", None).
        return item1_1 == item2_2 && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(genericEqualityComparer, item2_1, item2_3);
      }
    }

    [Serializable]
    internal sealed class PairKeyCompositePredicate : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>> func1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<string, FSharpOption<string>>, bool> func2;

      [DebuggerNonUserCode]
      internal PairKeyCompositePredicate(
        FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>> func1,
        FSharpFunc<Tuple<string, FSharpOption<string>>, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }

      /// <summary>
      /// Composes the two functions: func1 extracts a value from the tuple and func2 tests it.
      /// Paired with FirstItemSelector and StringOptionPairEquals, it keeps entries whose key
      /// equals the captured pair.
      /// </summary>
      public override bool Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> x) => this.func2.Invoke(this.func1.Invoke(x));
    }

    [Serializable]
    internal sealed class IntItemSelector : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, int>
    {
      [DebuggerNonUserCode]
      internal IntItemSelector()
      {
      }

      /// <summary>
      /// Same behaviour as SecondItemSelector.
      /// </summary>
      public override int Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg) => tupledArg.Item2;
    }

    [Serializable]
    internal sealed class PairItemSelector : 
      FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>>
    {
      [DebuggerNonUserCode]
      internal PairItemSelector()
      {
      }

      public override Tuple<string, FSharpOption<string>> Invoke(
        Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg)
      {
        // Same behaviour as FirstItemSelector.
        return tupledArg.Item1;
      }
    }

    [Serializable]
    internal sealed class StringOptionPairMatches : FSharpFunc<Tuple<string, FSharpOption<string>>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Tuple<string, FSharpOption<string>> x;

      [DebuggerNonUserCode]
      internal StringOptionPairMatches(Tuple<string, FSharpOption<string>> x) => this.x = x;

      public override bool Invoke(Tuple<string, FSharpOption<string>> y)
      {
        IEqualityComparer genericEqualityComparer = LanguagePrimitives.GenericEqualityComparer;
        Tuple<string, FSharpOption<string>> tuple1_1 = this.x;
        Tuple<string, FSharpOption<string>> y1 = y;
        string item1_1 = tuple1_1.Item1;
        FSharpOption<string> item2_1 = tuple1_1.Item2;
        Tuple<string, FSharpOption<string>> tuple1_2 = y1;
        string item2_2 = tuple1_2.Item1;
        FSharpOption<string> item2_3 = tuple1_2.Item2;
        // Same comparison as StringOptionPairEquals: ordinal string equality, then structural
        // option equality.
        return item1_1 == item2_2 && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(genericEqualityComparer, item2_1, item2_3);
      }
    }

    [Serializable]
    internal sealed class PairKeyCompositeFilter : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>> func1;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Tuple<string, FSharpOption<string>>, bool> func2;

      [DebuggerNonUserCode]
      internal PairKeyCompositeFilter(
        FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>> func1,
        FSharpFunc<Tuple<string, FSharpOption<string>>, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }

      /// <summary>
      /// Same composition as PairKeyCompositePredicate: func2 applied to func1's result.
      /// </summary>
      public override bool Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> x) => this.func2.Invoke(this.func1.Invoke(x));
    }

    [Serializable]
    internal sealed class FootSoundSelector : FSharpFunc<AnimationEvent, string>
    {
      public string LeftWeaponPrefix;
      public string RightWeaponPrefix;

      [DebuggerNonUserCode]
      internal FootSoundSelector(string lWp, string rWp)
      {
        this.LeftWeaponPrefix = lWp;
        this.RightWeaponPrefix = rWp;
      }

      public override string Invoke(AnimationEvent evt)
      {
        AnimationEvent aniEvt = evt;
        // Only CheckAll events yield a prefix. RH maps to the right weapon prefix, LH to the left,
        // and every other check type to "foot"; any other event kind gives an empty string.
        return aniEvt is AnimationEvent.CheckAll checkAll ? (checkAll.item3 != CheckTyp.RH ? (checkAll.item3 != CheckTyp.LH ? "foot" : this.LeftWeaponPrefix) : this.RightWeaponPrefix) : "";
      }
    }

    [Serializable]
    internal sealed class FootSoundResolver : FSharpFunc<AnimationEvent, string>
    {
      public string LeftWeaponPrefix;
      public string RightWeaponPrefix;

      [DebuggerNonUserCode]
      internal FootSoundResolver(string lWp, string rWp)
      {
        this.LeftWeaponPrefix = lWp;
        this.RightWeaponPrefix = rWp;
      }

      public override string Invoke(AnimationEvent evt)
      {
        AnimationEvent aniEvt = evt;
        // Identical mapping to FootSoundSelector.
        return aniEvt is AnimationEvent.CheckAll checkAll ? (checkAll.item3 != CheckTyp.RH ? (checkAll.item3 != CheckTyp.LH ? "foot" : this.LeftWeaponPrefix) : this.RightWeaponPrefix) : "";
      }
    }

    [Serializable]
    internal sealed class NotEqualsStringPredicate : FSharpFunc<string, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public string x;

      [DebuggerNonUserCode]
      internal NotEqualsStringPredicate(string x) => this.x = x;

      /// <summary>
      /// Ordinal inequality: two nulls count as equal, and a null against any non-null string
      /// returns true.
      /// </summary>
      public override bool Invoke(string y) => this.x != y;
    }

    [Serializable]
    internal sealed class NotEqualsNameFilter : FSharpFunc<string, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public string x;

      [DebuggerNonUserCode]
      internal NotEqualsNameFilter(string x) => this.x = x;

      /// <summary>
      /// Same test as NotEqualsStringPredicate.
      /// </summary>
      public override bool Invoke(string y) => this.x != y;
    }

    [Serializable]
    internal sealed class NotEqualsTagFilter : FSharpFunc<string, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public string x;

      [DebuggerNonUserCode]
      internal NotEqualsTagFilter(string x) => this.x = x;

      /// <summary>
      /// Same test as NotEqualsStringPredicate.
      /// </summary>
      public override bool Invoke(string y) => this.x != y;
    }

    [Serializable]
    internal sealed partial class MatchesAnyPrefix : FSharpFunc<string, bool>
    {
      /// <summary>
      /// Stores the constructor's array by reference, so later changes the caller makes to that
      /// array show up here.
      /// </summary>
      public string[] Prefixes;

      [DebuggerNonUserCode]
      internal MatchesAnyPrefix(string[] pre) => this.Prefixes = pre;
    }
  }
}
