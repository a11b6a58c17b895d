/*
 * Closures that drive an attack or movement animation frame by frame. AniUiStep runs once per
 * frame: it stores the main layer's current time in proc, then passes each check entry to
 * ApplyCheckAction. Each entry carries FSharpRef cells, so its flags and hit state persist between
 * frames and each stage fires once. The movement closures turn MoveFix events into speed entries
 * for MoveStepHandler. RotationUpdater and HasTimeRemaining share one curTime cell: the updater
 * advances it and the other ends the loop once it passes totalTime.
 */
using System;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Pumpkin
{
    static public partial class AniAction {
        /// <summary>
        /// Handles one check entry per call, given its index and a tuple of start time, end time,
        /// CheckTyp, first flag, last flag and hit state. The hit state goes 0 (waiting), 1 (speed
        /// applied) and 2 (ended). Because the same array is walked every frame and these values
        /// live in ref cells, they persist between calls.
        /// </summary>
        internal sealed class ApplyCheckAction : OptimizedClosures.FSharpFunc<int
            , Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>, Unit> {
            public Character self;
            public AniObj aniObj;
            public AniInfo info;
            /// <summary>
            /// The whole entry array, used here only to tell whether the current index is the last
            /// one.
            /// </summary>
            public Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>[] checks;
            /// <summary>
            /// Subtracted from the start time of entry 0 only, so the first entry can apply its
            /// speed early.
            /// </summary>
            public float fstCheckAheadTime;

            internal ApplyCheckAction(Character self, AniObj aniObj, AniInfo info
                , Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>[] checks
                , float fstCheckAheadTime) {
                this.self = self;
                this.aniObj = aniObj;
                this.info = info;
                this.checks = checks;
                this.fstCheckAheadTime = fstCheckAheadTime;
            }

            public override Unit Invoke(int i
                , Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>> tupledArg) {
                var sT = tupledArg.Item1;
                var eT = tupledArg.Item2;
                var checkTyp = tupledArg.Item3;
                var isFstCheck = tupledArg.Item4;
                var isLstCheck = tupledArg.Item5;
                var hitIdx = tupledArg.Item6;

                // Worked out from the clip name on every call; it only gates the second check
                // below.
                var isStab = AniEvtMod.isStab(aniObj.mainAnimClip.name);

                // check wind
                if (isFstCheck.Value && self.bodyStatData.ProgressValue >= sT*0.2f) {
                    // The wind-up call fires once, at a fifth of the start time. With sT 0.5 it
                    // fires when progress reaches 0.1. ContactEffectMap needs an entry for every CheckTyp this
                    // reaches.
                    self.antrData.ContactEffectMap [checkTyp].Invoke(new Tuple<bool, int, bool> (true, 0, false));

                    // Clearing the flag stops the wind-up call from firing again on later frames.
                    isFstCheck.Value = false;
                }

                // check
                if (isLstCheck.Value && self.bodyStatData.ProgressValue >= sT && (checkTyp == CheckTyp.LH 
                    || checkTyp == CheckTyp.RH) && isStab) {

                    isLstCheck.Value = false;
                }

                // check
                if (self.bodyStatData.ProgressValue >= sT - (i == 0 ? fstCheckAheadTime : 0.0f) && hitIdx.Value == 0) {
                    // Entry 0 fires early by the ahead time. With sT 0.4 and an ahead time of 0.1,
                    // entry 0 fires at progress 0.3 and later entries at 0.4. A hit state of 0 is
                    // required, so the speed is set at most once per entry.
                    self.antrData.SetSpeedAction.Invoke(new Tuple<AnimationClip, float>(aniObj.mainAnimClip, info.Speed));

                    hitIdx.Value = 1;
                }

                // no check
                if (self.bodyStatData.ProgressValue >= eT && hitIdx.Value != 2) {
                    // This does not depend on the hit state having reached 1. If progress jumps
                    // from below sT to past eT in one frame, the block above still runs first and
                    // sets the speed, and then this block moves the state straight from 1 to 2.
                    hitIdx.Value = 2;

                    // Only the end of the last entry runs InvokeWithDefaultArgs over every ContactEffectMap
                    // callback. If an earlier entry ends later than the last one, this happens
                    // while that entry is still open.
                    if (i == checks.Length - 1) {
                        SeqModule.Iterate(new InvokeWithDefaultArgs(), self.antrData.ContactEffectMap.Values);
                    }
                }

                // F# unit is represented as null on the C# side, so every closure here returning
                // Unit ends this way.
                return null;
            }
        }

        /// <summary>
        /// This is one frame of the check pass. It stores the CurTimeFunc value for the main layer into
        /// proc, then walks every entry with its index.
        /// </summary>
        internal sealed class AniUiStep : FSharpFunc<Unit, Unit> {
            /// <summary>
            /// The same values ApplyCheckAction needs, handed on unchanged each frame.
            /// </summary>
            public Character self;
            public AniObj aniObj;
            public AniInfo info;
            public Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>[] checks;
            public float fstCheckAheadTime;

            internal AniUiStep(Character self, AniObj aniObj, AniInfo info
                , Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>[] checks
                , float fstCheckAheadTime) {
                this.self = self;
                this.aniObj = aniObj;
                this.info = info;
                this.checks = checks;
                this.fstCheckAheadTime = fstCheckAheadTime;
            }

            public override Unit Invoke(Unit unitVar) {
                // Writes the CurTimeFunc result for the main layer index into proc before any
                // entry is examined this frame.
                self.bodyStatData.proc = self.antrData.CurTimeFunc.Invoke(aniObj.mainLayerIndex);

                // Utils.iteri is applied in curried steps: the element type, then the per-index
                // action, then the array. A new ApplyCheckAction is built each frame, but it loses
                // no state, because all the state lives in the entries' ref cells.
                return Utils.iteri<Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>>()
                    .Invoke(new ApplyCheckAction(self, aniObj, info, checks, fstCheckAheadTime))
                    .Invoke(checks);
            }
        }

        /// <summary>
        /// Returns true until EndedFlag is set on the character's body state.
        /// </summary>
        internal sealed class AniUiAction : FSharpFunc<Unit, bool> {
            public Character self;

            internal AniUiAction(Character self) {
                this.self = self;
            }

            public override bool Invoke(Unit unitVar) {
                return !self.bodyStatData.EndedFlag;
            }
        }

        /// <summary>
        /// Does nothing beyond handing its input to Utils.empf and returning unit.
        /// </summary>
        internal sealed class AniUiDone : FSharpFunc<Unit, Unit> {
            internal AniUiDone() {
            }

            public override Unit Invoke(Unit x) {
                Utils.empf<Unit>(x);
                return null;
            }
        }

        /// <summary>
        /// Same body as AniUiDone: it hands its input to Utils.empf and returns unit.
        /// </summary>
        internal sealed class AniUiFailed : FSharpFunc<Unit, Unit> {
            internal AniUiFailed() {
            }

            public override Unit Invoke(Unit x) {
                Utils.empf<Unit>(x);
                return null;
            }
        }

        internal sealed partial class ClipNameGetter : FSharpFunc<AnimationClip, string> {
            internal ClipNameGetter() {
            }

            /// <summary>
            /// Maps a clip to its name.
            /// </summary>
            public override string Invoke(AnimationClip x) {
                return x.name;
            }
        }

        /// <summary>
        /// The clip's current speed, kept so that it can be given back when the gold ends.
        /// </summary>
        internal sealed partial class ClipDurationGetter : FSharpFunc<AnimationClip, float> {
            public Character chr;

            internal ClipDurationGetter(Character chr) {
                this.chr = chr;
            }

            public override float Invoke(AnimationClip x) {
                return chr.antrData.Speed.Invoke(x);
            }
        }

        /// <summary>
        /// Stops the clip where it is.
        /// </summary>
        internal sealed partial class ClipEventHandler : FSharpFunc<AnimationClip, Unit> {
            public Character chr;

            internal ClipEventHandler(Character chr) {
                this.chr = chr;
            }

            public override Unit Invoke(AnimationClip x) {
                // Goes through setSpd with speed 0, not through SetSpeedAction, which the other
                // closures use.
                return chr.antrData.setSpd.Invoke(new Tuple<AnimationClip, float>(x, 0f));
            }
        }

        /// <summary>
        /// Sets a clip's speed to a multiplier times the clip's own base speed.
        /// </summary>
        internal sealed class ClipSpeedScaler : FSharpFunc<AnimationClip, Unit> {
            public Character self;
            public float spd;

            internal ClipSpeedScaler(Character self, float spd) {
                this.self = self;
                this.spd = spd;
            }

            public override Unit Invoke(AnimationClip x) {
                // The base speed comes from AniEvtMod.aniInfo for the clip name. With spd 0.5 and
                // a base speed of 1.2, the clip is set to 0.6.
                var clipSpd = spd * AniEvtMod.aniInfo(x.name).Speed;

                return self.antrData.SetSpeedAction.Invoke(new Tuple<AnimationClip, float>(x, clipSpd));
            }
        }

        /// <summary>
        /// Acts only when no skill is given. With a skill present, the collider is left as it is.
        /// </summary>
        internal sealed class SegmentClearer : FSharpFunc<SegmentCollider, Unit> {
            public FSharpOption<string> skill;

            internal SegmentClearer(FSharpOption<string> skill) {
                this.skill = skill;
            }

            public override Unit Invoke(SegmentCollider x) {
                if (FSharpOption<string>.get_IsNone(skill)) {
                    // The collider is locked before it is cleared.
                    x.isLock = true;
                    x.clear();
                }

                return null;
            }
        }

        /// <summary>
        /// Calls a contact callback with (false, 0, false). The wind-up step in ApplyCheckAction
        /// passes (true, 0, false) instead.
        /// </summary>
        internal sealed class InvokeDefaultCallback : FSharpFunc<FSharpFunc<Tuple<bool, int, bool>, Unit>, Unit> {
            internal InvokeDefaultCallback() {
            }

            public override Unit Invoke(FSharpFunc<Tuple<bool, int, bool>, Unit> f) {
                return f.Invoke(new Tuple<bool, int, bool> (false, 0, false));
            }
        }

        /// <summary>
        /// Predicate that keeps only MoveFix events; MoveFixToTuple expects input filtered this
        /// way.
        /// </summary>
        internal sealed class IsMoveFixEvent : FSharpFunc<AnimationEvent, bool> {
            internal IsMoveFixEvent() {
            }

            public override bool Invoke(AnimationEvent evt) {
                return evt is AnimationEvent.MoveFix;
            }
        }

        /// <summary>
        /// Turns a MoveFix event into (start, end, distance), scaling the event's third item by
        /// disVal.
        /// </summary>
        internal sealed class MoveFixToTuple : FSharpFunc<AnimationEvent, Tuple<float, float, float>> {
            public float disVal;

            internal MoveFixToTuple(float disVal) {
                this.disVal = disVal;
            }

            public override Tuple<float, float, float> Invoke(AnimationEvent evt) {
                switch (evt) {
                    case AnimationEvent.MoveFix _evt:
                        var typ_ = _evt.item3;
                        var endT_ = _evt.item2;
                        var sT_ = _evt.item1;

                        // With item3 2 and disVal 1.5, the distance is 3.
                        return new Tuple<float, float, float> (sT_, endT_, typ_*disVal);
                    // Any other event gives all zeros. This is reached only if unfiltered events
                    // are passed in.
                    default: return new Tuple<float, float, float> (0.0f, 0.0f, 0.0f);
                }
            }
        }

        /// <summary>
        /// Turns (start, end, distance) into (start, end, speed, first flag). The speed is the
        /// scaled distance divided by (end − start)/mainSpd.
        /// </summary>
        internal sealed class ScaleMoveTuple : FSharpFunc<Tuple<float, float, float>, Tuple<float, float, float, FSharpRef<bool>>> {
            public float mainSpd;
            public float disRatio;

            internal ScaleMoveTuple(float mainSpd, float disRatio) {
                this.mainSpd = mainSpd;
                this.disRatio = disRatio;
            }

            public override Tuple<float, float, float, FSharpRef<bool>> Invoke(Tuple<float, float, float> x) {
                // Example: sT 0.2, eT 0.6, distance 3, disRatio 1, mainSpd 2 gives a divisor of
                // 0.2 and a speed of 15. Start and end must differ, or the divisor is zero. The
                // new ref starting at true is the first flag that MoveStepHandler clears.
                return new Tuple<float, float, float, FSharpRef<bool>>(
                    x.Item1, x.Item2
                    , x.Item3*disRatio/((x.Item2 - x.Item1)/mainSpd)
                    , new FSharpRef<bool>(true))
                ;
            }
        }

        /// <summary>
        /// Predicate that keeps only CheckAll events, for CheckAllToChecks.
        /// </summary>
        internal sealed class IsCheckAllEvent2 : FSharpFunc<AnimationEvent, bool> {
            internal IsCheckAllEvent2() {
            }

            public override bool Invoke(AnimationEvent evt) {
                return evt is AnimationEvent.CheckAll;
            }
        }

        /// <summary>
        /// Builds a seven-element check entry: start, end and CheckTyp from the event, three bool
        /// cells and a hit state cell of 0.
        /// </summary>
        internal sealed class CheckAllToChecks : FSharpFunc<AnimationEvent, Tuple<float, float, CheckTyp
            , FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>> {
            internal CheckAllToChecks() {
            }

            public override Tuple<float, float, CheckTyp
                , FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>> Invoke(AnimationEvent evt) {
                switch (evt) {
                    case AnimationEvent.CheckAll _evt:
                        return new Tuple<float, float, CheckTyp
                            , FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>(
                            _evt.item1, _evt.item2, _evt.item3, 
                            new FSharpRef<bool> (true), new FSharpRef<bool> (true), 
                            new FSharpRef<bool> (true), new FSharpRef<int>(0));

                    // Non-CheckAll events give zero times, LH, and flags already false, so an
                    // entry like this never triggers its flag-gated steps.
                    default: return new Tuple<float, float, CheckTyp
                        , FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>> (
                        0.0f, 0.0f, CheckTyp.LH, 
                        new FSharpRef<bool> (false), new FSharpRef<bool> (false), 
                        new FSharpRef<bool> (false), new FSharpRef<int> (0));    
                }
            }
        }

        /// <summary>
        /// Rotates the root toward the final rotation in rots, one frame per call. Elapsed time is
        /// shared through curTime.
        /// </summary>
        internal sealed class RotationUpdater : FSharpFunc<Unit, Unit> {
            public Character self;
            public bool isRoll;
            public Quaternion[] rots;
            public float halfAng;
            public bool tarDir;
            public float totalTime;
            public FSharpRef<float> curTime;

            internal RotationUpdater(Character self, bool isRoll, Quaternion[] rots, float halfAng
                , bool tarDir, float totalTime, FSharpRef<float> curTime) {
                this.self = self;
                this.isRoll = isRoll;
                this.rots = rots;
                this.halfAng = halfAng;
                this.tarDir = tarDir;
                this.totalTime = totalTime;
                this.curTime = curTime;
            }

            public override Unit Invoke(Unit unitVar) {
                // Advancing the shared cell here is what moves HasTimeRemaining toward false.
                curTime.Value = curTime.Value + Time.deltaTime;

                var timeRatio = curTime.Value / totalTime;
                var rotSpds = isRoll ? AniUtils.RollRotSpds : AniUtils.TurnRotSpds;
                // The time ratio goes through a speed curve, chosen by isRoll, and the result
                // picks a point along rots.
                var rotRatio = Utils.FloatLerp01.Invoke(rotSpds).Invoke(timeRatio);
                var rot = Utils.QuaternionLerp01.Invoke(rots).Invoke(rotRatio);
                // The angle that is left to the final rotation decides whether the facing flag
                // switches below.
                var ang = Quaternion.Angle(rot, Utils.LastElement<Quaternion>(rots));

                if (ang < halfAng) {
                    // Once the rotation is within halfAng of the target, the facing flag takes
                    // tarDir. It keeps that value on later frames.
                    self.bodyStatData.isFwdRight = tarDir;
                }

                // Set every frame from the remaining angle against Params2[14] and the root's
                // absolute x position against Params2[25].
                self.bodyStatData.isLock = ang > Params2[14]
                    || Math.Abs(self.bodyTfsData.rootTf.position.x) > Params2[25];
                self.bodyTfsData.rootTf.rotation = rot;

                return null;
            }
        }

        /// <summary>
        /// Loop condition that reads the same curTime cell RotationUpdater advances.
        /// </summary>
        internal sealed class HasTimeRemaining : FSharpFunc<Unit, bool> {
            public float totalTime;
            public FSharpRef<float> curTime;

            internal HasTimeRemaining(float totalTime, FSharpRef<float> curTime) {
                this.totalTime = totalTime;
                this.curTime = curTime;
            }

            public override bool Invoke(Unit unitVar) {
                // The comparison includes equality, so a frame that lands exactly on totalTime
                // still runs one more update.
                return curTime.Value <= totalTime;
            }
        }

        /// <summary>
        /// Does nothing beyond passing its input to Utils.empf.
        /// </summary>
        internal sealed class NoOpThird : FSharpFunc<Unit, Unit> {
            internal NoOpThird() {
            }

            public override Unit Invoke(Unit x) {
                Utils.empf<Unit>(x);
                return null;
            }
        }

        /// <summary>
        /// Same body as NoOpThird.
        /// </summary>
        internal sealed class NoOpFourth : FSharpFunc<Unit, Unit> {
            internal NoOpFourth() {
            }

            public override Unit Invoke(Unit x) {
                Utils.empf<Unit>(x);
                return null;
            }
        }

        /// <summary>
        /// Moves the character for one speed entry per call, given its index and (start, end,
        /// speed, first flag).
        /// </summary>
        internal sealed class MoveStepHandler : OptimizedClosures.FSharpFunc<int
            , Tuple<float, float, float, FSharpRef<bool>>, Unit> {
            public Character self;
            public AnimationType aniTyp;
            public Vector3 dir;
            public bool isRoll;
            public float curPosX;
            public float curPosZ;
            public float tarPosZ;
            public float[] posXs;

            internal MoveStepHandler(Character self, AnimationType aniTyp, Vector3 dir, bool isRoll
                , float curPosX, float curPosZ, float tarPosZ, float[] posXs) {
                this.self = self;
                this.aniTyp = aniTyp;
                this.dir = dir;
                this.isRoll = isRoll;
                this.curPosX = curPosX;
                this.curPosZ = curPosZ;
                this.tarPosZ = tarPosZ;
                this.posXs = posXs;
            }

            public override Unit Invoke(int i, Tuple<float, float, float, FSharpRef<bool>> tupledArg) {
                var sT = tupledArg.Item1;
                var eT = tupledArg.Item2;
                var spd = tupledArg.Item3;
                var isFst = tupledArg.Item4;

                // The first frame that progress reaches sT plays the one-off effects. RollFwd,
                // RollBwd, StepFwd and StepBwd get ground dust. Roll, BackStep and BackStepLong
                // get a sound but no dust. Other types get neither.
                if (isFst.Value && self.bodyStatData.ProgressValue >= sT) {
                    isFst.Value = false;

                    switch (aniTyp) {
                        case AnimationType.RollFwd:
                        case AnimationType.RollBwd:
                        case AnimationType.StepFwd:
                        case AnimationType.StepBwd:
                            EffectPlayer.showLoopObj("groundDust", self.bodyTfsData.rootTf.position);
                            break;
                    }

                    switch (aniTyp) {
                        case AnimationType.Roll:
                        case AnimationType.RollFwd:
                        case AnimationType.RollBwd:
                            SoundEffects.roll(self.chrBase.stepName);
                            break;
                        case AnimationType.StepFwd:
                            SoundEffects.dashFwd(self.chrBase.stepName);
                            break;
                        case AnimationType.StepBwd:
                        case AnimationType.BackStep:
                        case AnimationType.BackStepLong:
                            SoundEffects.dashBwd(self.chrBase.stepName);
                            break;
                    }
                }

                // Unity's InverseLerp clamps to 0..1. With sT 0.2, eT 0.6 and progress 0.4, the
                // ratio is 0.5.
                var ratio = Mathf.InverseLerp(sT, eT, self.bodyStatData.ProgressValue);

                // Movement applies only while progress is within [sT, eT]. It is also skipped when
                // DistanceLimits.isGoldMan accepts the name and InvincibleDuration is still later
                // than Time.time.
                if (self.bodyStatData.ProgressValue >= sT && self.bodyStatData.ProgressValue <= eT
                    && !(DistanceLimits.isGoldMan(self.name) && self.bodyStatData.InvincibleDuration > Time.time)) {

                    // Entry 0 runs x from curPosX to -Params1[7]. Later entries run from
                    // -Params1[7] to 0.
                    var xRange = i == 0
                        ? new Tuple<float, float>(curPosX, -Params1[7])
                        : new Tuple<float, float>(-Params1[7], 0f);

                    self.bodyStatData.nextPos = new Vector3(Mathf.Lerp(xRange.Item1, xRange.Item2, ratio)
                        , 0f, self.bodyStatData.NextPosition.z);

                    if (isRoll) {
                        // A roll follows the posXs curve on x and goes straight from curPosZ to
                        // tarPosZ on z, then returns early.
                        self.bodyStatData.nextPos = new Vector3(Utils.FloatLerp01.Invoke(posXs).Invoke(ratio)
                            , 0f, Mathf.Lerp(curPosZ, tarPosZ, ratio));
                        return null;
                    }

                    // Other moves keep the root's x and push z forward each frame. With dir.z 1,
                    // spd 15 and deltaTime 0.02, z grows by 0.3.
                    self.bodyStatData.nextPos = new Vector3(self.bodyTfsData.rootTf.position.x
                        , 0f, self.bodyStatData.NextPosition.z + dir.z * spd * Time.deltaTime);
                }

                return null;
            }
        }

        /// <summary>
        /// Plays the weapon swing sound for the given int pair, along with the stab flag, the body
        /// state's BashFlag and the optional element.
        /// </summary>
        internal sealed class SwingEffectPlayer : FSharpFunc<Tuple<int, int>, Unit> {
            public Character self;
            public FSharpOption<Element> element;
            public bool isStab;

            internal SwingEffectPlayer(Character self, FSharpOption<Element> element, bool isStab) {
                this.self = self;
                this.element = element;
                this.isStab = isStab;
            }

            public override Unit Invoke(Tuple<int, int> x) {
                SoundEffects.swingWp(x, isStab, self.bodyStatData.BashFlag, self.bodyStatData.BashFlag
                    , element)
                ;

                return null;
            }
        }

        /// <summary>
        /// Calls a contact callback with false, the current weapon trail index, and whether an
        /// element is present.
        /// </summary>
        internal sealed class TrailStateInvoker : FSharpFunc<FSharpFunc<Tuple<bool, int, bool>, Unit>, Unit> {
            public Character self;
            public FSharpOption<Element> element;

            internal TrailStateInvoker(Character self, FSharpOption<Element> element) {
                this.self = self;
                this.element = element;
            }

            public override Unit Invoke(FSharpFunc<Tuple<bool, int, bool>, Unit> f) {
                return f.Invoke(new Tuple<bool, int, bool> (false, self.bodyStatData.wpTrailIdx
                    , FSharpOption<Element>.get_IsSome(element)));
            }
        }

        internal sealed partial class CheckSequenceState : OptimizedClosures.FSharpFunc<int
            , Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>, Unit> {
            /// <summary>
            /// Holds the values a check pass over seven-element entries needs: the character, an
            /// optional skill, the clip object and its info, the entries of the shape
            /// CheckAllToChecks builds, the ahead time and an optional element.
            /// </summary>
            public Character self;
            public FSharpOption<string> skill;
            public AniObj aniObj;
            public AniInfo mainInfo;
            public Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>[] checks;
            public float fstCheckAheadTime;
            public FSharpOption<Element> element;
        }
    }
}
