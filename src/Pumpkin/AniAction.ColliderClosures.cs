/*
 * Resolves contacts between fighters' segment colliders through F# closures. Each Invoke takes one
 * attacker segment keyed by CheckTyp and skips it when Locked. It then asks intxn for an
 * intersection against a chosen set of opposing segments. On a hit it plays effects, sound, camera
 * shake and vibration, sets timers and time scale, and raises OnGoodParried or OnParried.
 * IntersectionHandler hands a found point to DamagePointHandler. SegmentLocker and
 * HitSegmentLocker set isLock on the attacker collider linked to a hand or arm, so the RH/RHArm
 * and LH/LHArm pairs are locked together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Pumpkin{
    public static partial class AniAction{
        internal sealed partial class CheckColliderIterationAction : FSharpFunc<KeyValuePair<CheckTyp, SegmentCollider>, Unit>{
            /// <summary>
            /// Both characters come from the enclosing class's Attacker and Defender members rather
            /// than from closure fields. The segment passed in only supplies the collider to test
            /// and the key used for defHand.
            /// </summary>
            public override Unit Invoke(KeyValuePair<CheckTyp, SegmentCollider> atkSegment){
                SegmentCollider atkCol = atkSegment.Value;
                if (atkCol.Locked) return null;
                // These mutable cells are shared with SegmentPointSelector. hitTyp starts as None
                // (null), and the guard cells start at the current guard0Tf and guard1Tf
                // positions.
                var hitTyp = new FSharpRef<FSharpOption<CheckTyp>>(null);
                var guardStart = new FSharpRef<Vector3>(Attacker.bodyTfsData.guard0Tf.position);
                var guardEnd = new FSharpRef<Vector3>(Attacker.bodyTfsData.guard1Tf.position);
                // SeqModule.Map is lazy, and toArray forces it. SegmentPointSelector has therefore
                // already run on every filtered collider before hitTyp and the guard cells are
                // read further down.
                var activeSegments = Utils.toArray<Tuple<Vector3, Vector3>>().Invoke(
                    SeqModule.Map<KeyValuePair<CheckTyp, SegmentCollider>, Tuple<Vector3, Vector3>>(
                        new SegmentPointSelector(hitTyp, guardStart, guardEnd),
                        SeqModule.Filter<KeyValuePair<CheckTyp, SegmentCollider>>(new ActiveSegmentPredicate(), Attacker.bodyTfsData.segmentCollidersByType)));
                // When no collider passes ActiveSegmentPredicate, the empty array is kept and
                // nothing is tested. With 0 active segments, 0 segments go to intxn. With 2 active
                // segments, those 2 plus the segments(false, false, false) list are tested.
                var parrySegments = activeSegments.Length == 0 ? activeSegments : Utils.op_PlusPlus<Tuple<Vector3, Vector3>>(activeSegments, Attacker.bodyTfsData.segments(false, false, false));
                // The stab flag sent to intxn is always false on this path.
                FSharpOption<Vector3> insect = intxn(4, Defender, atkCol, new Tuple<bool, Tuple<Vector3, Vector3>[]>(false, parrySegments));
                if (insect == null) return null;
                Vector3 pt = insect.Value;
                // The two Lerps mark the middle 40% of the guard. For example, a guard from
                // (0,0,0) to (0,10,0) gives pt1 (0,3,0) and pt2 (0,7,0). The intersection is
                // projected onto that stretch for the effect position.
                Vector3 pt1 = Vector3.Lerp(guardStart.contents, guardEnd.contents, 0.3f);
                Vector3 pt2 = Vector3.Lerp(guardStart.contents, guardEnd.contents, 0.7f);
                Vector3 projPt = Geometry.projPtOnSegment(pt1, pt2, pt);
                EffectPlayer.parryEft(true, projPt);
                SoundEffects.parry(false, true);
                CSharpFunc.shakeCam.Invoke(CamShakeTyp.dizzy);
                // defHand comes from the incoming segment's key: LH gives Some true, RH gives Some
                // false, and any other key gives None.
                FSharpOption<bool> defHand = atkSegment.Key == CheckTyp.LH ? FSharpOption<bool>.Some(true)
                    : atkSegment.Key == CheckTyp.RH ? FSharpOption<bool>.Some(false) : null;
                // Both onGoodParried calls receive the same SaveData.btlChrs()[SaveData.BtlChrIdx]
                // entry.
                Defender.onGoodParried(Attacker, SaveData.btlChrs()[SaveData.BtlChrIdx], defHand);
                // atkHand reads hitTyp as SegmentPointSelector left it. GenericEqualityIntrinsic
                // compares the options structurally, so a None (null) hitTyp simply compares
                // unequal and yields None.
                FSharpOption<bool> atkHand = LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<CheckTyp>>(hitTyp.contents, FSharpOption<CheckTyp>.Some(CheckTyp.LH)) ? FSharpOption<bool>.Some(true)
                    : LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<CheckTyp>>(hitTyp.contents, FSharpOption<CheckTyp>.Some(CheckTyp.RH)) ? FSharpOption<bool>.Some(false) : null;
                Attacker.onGoodParried(Defender, SaveData.btlChrs()[SaveData.BtlChrIdx], atkHand);
                // The timer is stored as an absolute time. For example, Time.time 12 and
                // DmgedDuring 0.5 store 12.5.
                BadParryOrGoodParriedTime = Time.time + DmgedDuring;
                GameInput.goodParriedVib();
                // If either fighter's StunDuration is still in the future, this triggers a slowdown and
                // balZero. Otherwise time stops for the good parry.
                if (Defender.bodyStatData.StunDuration > Time.time || Attacker.bodyStatData.StunDuration > Time.time){
                    TimeScale.slowOnBalZero();
                    balZero<bool>(false);
                }
                else{
                    TimeScale.stopOnGoodParry();
                }
                // The event is raised twice, once with each fighter's playerFlag.
                OnGoodParried.Invoke(Defender.playerFlag);
                OnGoodParried.Invoke(Attacker.playerFlag);
                // These two passes run after every effect and event above. LockSegmentAction
                // covers all of Defender's colliders and LockSegmentAlt all of Attacker's.
                SeqModule.Iterate<SegmentCollider>(new LockSegmentAction(), Defender.bodyTfsData.segmentCollidersByType.Values);
                SeqModule.Iterate<SegmentCollider>(new LockSegmentAlt(), Attacker.bodyTfsData.segmentCollidersByType.Values);
                return null;
            }
        }

        /// <summary>
        /// Locks one attacker collider by key. It is run through OptionModule.Iterate, so it is
        /// only invoked when a linked type exists.
        /// </summary>
        [Serializable]
        internal sealed class SegmentLocker : FSharpFunc<CheckTyp, Unit>{
            public Character atkChr;
            internal SegmentLocker(Character atkChr){
                this.atkChr = atkChr;
            }
            /// <summary>
            /// Expects y to be a key of the attacker's segmentCollidersByType.
            /// </summary>
            public override Unit Invoke(CheckTyp y){
                atkChr.bodyTfsData.segmentCollidersByType[y].isLock = true;
                return null;
            }
        }

        /// <summary>
        /// Decides, per attacker segment, whether the defender parried it well or badly. isStab,
        /// defChr and atkChr are fixed when the closure is built.
        /// </summary>
        [Serializable]
        internal sealed class ParryCheckAction : FSharpFunc<KeyValuePair<CheckTyp, SegmentCollider>, Unit>{
            public bool isStab;
            public Character defChr;
            public Character atkChr;
            internal ParryCheckAction(bool isStab, Character defChr, Character atkChr){
                this.isStab = isStab;
                this.defChr = defChr;
                this.atkChr = atkChr;
            }
            public override Unit Invoke(KeyValuePair<CheckTyp, SegmentCollider> atkSegment){
                SegmentCollider atkCol = atkSegment.Value;
                if (atkCol.Locked) return null;
                // isGoldMan defenders are tested with segments(isStab, true, false). All others
                // are tested with bodyAndGuardColliders.
                var defSegments = DistanceLimits.isGoldMan(defChr.name)
                    ? defChr.bodyTfsData.segments(isStab, true, false)
                    : defChr.bodyTfsData.bodyAndGuardColliders(isStab, true, false);
                FSharpOption<Vector3> insect = intxn(4, atkChr, atkCol, new Tuple<bool, Tuple<Vector3, Vector3>[]>(isStab, defSegments));
                if (insect == null) return null;
                Vector3 pt = insect.Value;
                Vector3 parryPt;
                // isGoldMan defenders show the effect at the raw intersection. Others get it
                // projected onto the middle 30%–70% stretch of their guard.
                if (DistanceLimits.isGoldMan(defChr.name)){
                    parryPt = pt;
                }
                else{
                    Vector3 pt1 = Vector3.Lerp(defChr.bodyTfsData.guard0Tf.position, defChr.bodyTfsData.guard1Tf.position, 0.3f);
                    Vector3 pt2 = Vector3.Lerp(defChr.bodyTfsData.guard0Tf.position, defChr.bodyTfsData.guard1Tf.position, 0.7f);
                    parryPt = Geometry.projPtOnSegment(pt1, pt2, pt);
                }
                // Locking happens before the outcome is decided, so a good and a failed parry both
                // leave this collider locked.
                atkCol.isLock = true;
                FSharpOption<CheckTyp> linkedTyp;
                // Hands map to their arm and arms to their hand. For example, an RHArm hit also
                // locks RH. Keys outside these four map to None and lock nothing more.
                switch (atkSegment.Key){
                    case CheckTyp.RH:
                        linkedTyp = FSharpOption<CheckTyp>.Some(CheckTyp.RHArm);
                        break;
                    case CheckTyp.LH:
                        linkedTyp = FSharpOption<CheckTyp>.Some(CheckTyp.LHArm);
                        break;
                    case CheckTyp.RHArm:
                        linkedTyp = FSharpOption<CheckTyp>.Some(CheckTyp.RH);
                        break;
                    case CheckTyp.LHArm:
                        linkedTyp = FSharpOption<CheckTyp>.Some(CheckTyp.LH);
                        break;
                    default:
                        linkedTyp = null;
                        break;
                }
                OptionModule.Iterate<CheckTyp>(new SegmentLocker(atkChr), linkedTyp);
                // An attacker with BashFlag set is good-parried only by an isGoldMan defender whose ParryStatValue
                // is not 1. Otherwise the defender's isGoodParry decides, using Params1[14] for
                // stabs and 1 for anything else.
                bool b = atkChr.bodyStatData.BashFlag
                    ? defChr.bodyStatData.ParryStatValue != 1 && DistanceLimits.isGoldMan(defChr.name)
                    : defChr.isGoodParry(isStab ? Params1[14] : 1f);
                // A player defender's cooldowns are refreshed before the branch, whatever the
                // outcome.
                if (defChr.playerFlag) GameInput.rfshAllCd();
                // The good-parry branch returns early. It never reaches the isLock reset or the
                // failed-parry feedback below.
                if (b){
                    EffectPlayer.parryEft(b, parryPt);
                    CSharpFunc.shakeCam.Invoke(CamShakeTyp.goodParry);
                    FSharpOption<bool> hand = atkSegment.Key == CheckTyp.LH ? FSharpOption<bool>.Some(true)
                        : atkSegment.Key == CheckTyp.RH ? FSharpOption<bool>.Some(false) : null;
                    // The first sound flag is true only for LH or RH keys. The second is b, which
                    // is true here.
                    SoundEffects.parry(FSharpOption<bool>.get_IsSome(hand), b);
                    atkChr.onGoodParried(defChr, SaveData.btlChrs()[SaveData.BtlChrIdx], hand);
                    // A player defender opens the GoodParryTime window. A non-player defender sets
                    // BadParryOrGoodParriedTime instead.
                    if (defChr.playerFlag)
                        GoodParryTime = Time.time + GoodParryDuring;
                    else
                        BadParryOrGoodParriedTime = Time.time + DmgedDuring;
                    if (atkChr.playerFlag){
                        // The darkening strength is 0.5 while the defender's StunDuration is in the future,
                        // else 1.
                        darkCam(0.1f, defChr.bodyStatData.StunDuration > Time.time ? 0.5f : 1f);
                        GameInput.goodParriedVib();
                    }
                    if (defChr.playerFlag) GameInput.goodParryVib();
                    // On a good parry the slowdown follows the attacker's stun, and only while the
                    // defender's hp is above 0.
                    if (atkChr.bodyStatData.StunDuration > Time.time && defChr.bodyStatData.hp > 0){
                        TimeScale.slowOnBalZero();
                        balZero<bool>(false);
                    }
                    else{
                        TimeScale.stopOnGoodParry();
                    }
                    // The Unit returned by OnGoodParried.Invoke becomes this closure's result.
                    return OnGoodParried.Invoke(atkChr.playerFlag);
                }
                // A failed stab only plays damage effects at the raw intersection pt, not parryPt.
                // It skips onAtked, the parry sound and OnParried.
                if (isStab){
                    dmgedFxSfx(atkChr, defChr, true, pt);
                }
                else{
                    EffectPlayer.parryEft(b, parryPt);
                    CSharpFunc.shakeCam.Invoke(CamShakeTyp.parry);
                    // The first sound flag is true only for the LF and RF foot keys.
                    SoundEffects.parry(atkSegment.Key == CheckTyp.LF || atkSegment.Key == CheckTyp.RF, b);
                    // Damage above 0.1 adds blood. For example, 0.05 shows none and 0.3 triggers
                    // the explosion and sound.
                    float dmg = defChr.onAtked(atkChr, null, true, SaveData.connectAltarInfo(), DistanceLimits.TarChrBuff);
                    if (defChr.playerFlag) BadParryOrGoodParriedTime = Time.time + DmgedDuring;
                    if (dmg > 0.1f){
                        EffectPlayer.bloodExplosion(defChr);
                        SoundEffects.blood(WeaponType.Magic, false, false, false);
                    }
                    OnParried.Invoke(defChr.playerFlag);
                }
                // The attacker's bodyStatData.isLock is cleared after both kinds of failed parry.
                atkChr.bodyStatData.isLock = false;
                if (defChr.playerFlag){
                    // A player defender gets a 0.2 darkening and a not-good-parry vibration, while
                    // a player attacker gets the good-parry vibration.
                    darkCam(0.2f, defChr.bodyStatData.StunDuration > Time.time ? 0.5f : 1f);
                    GameInput.notGoodParryVib();
                }
                if (atkChr.playerFlag) GameInput.goodParryVib();
                // The slowdown follows the defender's StunDuration after a failed parry, and only while the
                // defender is alive.
                if (defChr.bodyStatData.StunDuration > Time.time && defChr.bodyStatData.hp > 0){
                    TimeScale.slowOnBalZero();
                    balZero<bool>(false);
                }
                return null;
            }
        }

        /// <summary>
        /// Locks the collider linked to a hit hand or arm, keyed by y. DamagePointHandler runs it
        /// only when a linked type exists.
        /// </summary>
        [Serializable]
        internal sealed class HitSegmentLocker : FSharpFunc<CheckTyp, Unit>{
            public Character atkChr;
            internal HitSegmentLocker(Character atkChr){
                this.atkChr = atkChr;
            }
            public override Unit Invoke(CheckTyp y){
                atkChr.bodyTfsData.segmentCollidersByType[y].isLock = true;
                return null;
            }
        }

        /// <summary>
        /// Receives the point from intxn and is run through OptionModule.Iterate, so it only
        /// executes on an actual hit.
        /// </summary>
        [Serializable]
        internal sealed class DamagePointHandler : FSharpFunc<Vector3, Unit>{
            public Character defChr;
            public Character atkChr;
            public bool isStab;
            public KeyValuePair<CheckTyp, SegmentCollider> atkSegment;
            public SegmentCollider segment;
            internal DamagePointHandler(Character defChr, Character atkChr, bool isStab, KeyValuePair<CheckTyp, SegmentCollider> atkSegment, SegmentCollider segment){
                this.defChr = defChr;
                this.atkChr = atkChr;
                this.isStab = isStab;
                this.atkSegment = atkSegment;
                this.segment = segment;
            }
            public override Unit Invoke(Vector3 pt){
                // Takes x from the defender's rootTf and keeps y and z from the intersection.
                Vector3 hitPt = new Vector3(defChr.bodyTfsData.rootTf.position.x, pt.y, pt.z);
                // Damage effects play first. Then the hit collider is locked, together with its
                // linked partner for hand or arm keys; for example, an LH hit also locks LHArm.
                dmgedFxSfx(atkChr, defChr, isStab, hitPt);
                segment.isLock = true;
                FSharpOption<CheckTyp> linkedTyp;
                switch (atkSegment.Key){
                    case CheckTyp.RH:
                        linkedTyp = FSharpOption<CheckTyp>.Some(CheckTyp.RHArm);
                        break;
                    case CheckTyp.LH:
                        linkedTyp = FSharpOption<CheckTyp>.Some(CheckTyp.LHArm);
                        break;
                    case CheckTyp.RHArm:
                        linkedTyp = FSharpOption<CheckTyp>.Some(CheckTyp.RH);
                        break;
                    case CheckTyp.LHArm:
                        linkedTyp = FSharpOption<CheckTyp>.Some(CheckTyp.LH);
                        break;
                    default:
                        linkedTyp = null;
                        break;
                }
                OptionModule.Iterate<CheckTyp>(new HitSegmentLocker(atkChr), linkedTyp);
                return null;
            }
        }

        /// <summary>
        /// Tests each attacker segment against the defender's body. Unlike ParryCheckAction, it
        /// never decides a parry and leaves all effects to DamagePointHandler.
        /// </summary>
        [Serializable]
        internal sealed class IntersectionHandler : FSharpFunc<KeyValuePair<CheckTyp, SegmentCollider>, Unit>{
            public Character defChr;
            public Character atkChr;
            public bool isStab;
            public bool isDge;
            public bool isStun;
            internal IntersectionHandler(Character defChr, Character atkChr, bool isStab, bool isDge, bool isStun){
                this.defChr = defChr;
                this.atkChr = atkChr;
                this.isStab = isStab;
                this.isDge = isDge;
                this.isStun = isStun;
            }
            public override Unit Invoke(KeyValuePair<CheckTyp, SegmentCollider> atkSegment){
                SegmentCollider atkCol = atkSegment.Value;
                if (atkCol.Locked) return null;
                // The defender's segments are chosen with isStab, isStun and isDge. The same
                // isStab is passed to intxn.
                var insect = intxn(4, atkChr, atkCol, new Tuple<bool, Tuple<Vector3, Vector3>[]>(isStab, defChr.bodyTfsData.segments(isStab, isStun, isDge)));
                // A miss returns None, so DamagePointHandler does not run and atkCol stays
                // unlocked for later checks.
                OptionModule.Iterate<Vector3>(new DamagePointHandler(defChr, atkChr, isStab, atkSegment, atkCol), insect);
                return null;
            }
        }
    }
}
