/*
 * Builds per-frame animation closures over a set of transforms for the hero's effects. brownf
 * pairs each transform with its own BrownMovementData. It also creates a range cell that the
 * returned step shares with the appliers it makes. Each call eases that range toward the maximum,
 * then sets every transform's rotation and, when asked, its local position. absorbf and absorbf2
 * give each transform a three-point sample array with a random middle value, and each call pulls
 * every transform toward a target by a factor from those samples and the caller's progress.
 * Samples, data and range are created once in the factory methods, so they persist across calls to
 * the same closure.
 */
using System;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin{
    public static class HeroAniTool {
        /// <summary>
        /// Returns a step that takes isPos; the range cell starts at maxRge, so the first call
        /// already reads maxRge as its range.
        /// </summary>
        public static FSharpFunc<bool, Unit>
        brownf(Transform[] tfs, float maxRge) {
            // Built from tfs.Length and a factory that ignores the index, so entries line up with
            // tfs by index and all start as default BrownMovementData.
            var data = Utils.op_DotDotGreater<BrownMovementData>(tfs.Length, new BrownDataFactory());
            // Mutable cell shared by reference: the step writes the eased range and each applier
            // reads it within the same call.
            var rge = new FSharpRef<float>(maxRge);
            return new BrownMovementStep(tfs, maxRge, data, rge);
        }

        // The self character's body breaks apart: a middle bone break, smaller than the blood
        // explosion of a big burst.
        public static void selfChrBreakSfx() {
            SoundEffects.midBoneBreak();
        }

        /// <summary>
        /// The returned step takes a progress value on each call, and it reuses the same sample
        /// arrays every time, so each transform keeps one random curve for the whole animation.
        /// </summary>
        public static FSharpFunc<float, Unit>
        absorbf(Transform[] tfs, Transform tarTf) {
            var ts = Utils.op_DotDotGreater<float[]>(tfs.Length, new TransformSampleFactory());
            return new AbsorbToTransformStep(tfs, tarTf, ts);
        }

        /// <summary>
        /// Like absorbf, but the target is a world point copied in now, so later movement of any
        /// object does not shift it.
        /// </summary>
        public static FSharpFunc<float, Unit>
        absorbf2(Transform[] tfs, Vector3 tarPos) {
            var ts = Utils.op_DotDotGreater<float[]>(tfs.Length, new PositionSampleFactory());
            return new AbsorbToPositionStep(tfs, tarPos, ts);
        }

        [Serializable]
        internal sealed class BrownDataFactory : FSharpFunc<int, BrownMovementData> {
            internal BrownDataFactory() {
            }
            public override BrownMovementData Invoke(int index) =>
                new BrownMovementData();
        }

        [Serializable]
        internal sealed class BrownPositionApplier : OptimizedClosures.FSharpFunc<int, BrownMovementData, Unit> {
            public Transform[] tfs;
            public bool isPos;
            public FSharpRef<float> currentRange;
            internal BrownPositionApplier(Transform[] tfs, bool isPos, FSharpRef<float> currentRange) {
                this.tfs = tfs;
                this.isPos = isPos;
                this.currentRange = currentRange;
            }
            public override Unit Invoke(int i, BrownMovementData x) {
                var tf = tfs[i];
                // localPosition is written only when isPos is true and is relative to the parent,
                // while rotation is always written in world space.
                if(isPos) tf.localPosition = x.GetPosition(currentRange.contents);
                tf.rotation = x.GetRotation();
                // null is the F# unit value.
                return null;
            }
        }

        [Serializable]
        internal sealed class BrownMovementStep : FSharpFunc<bool, Unit> {
            public Transform[] tfs;
            public float maxRge;
            public BrownMovementData[] brownData;
            public FSharpRef<float> currentRange;
            internal BrownMovementStep(Transform[] tfs, float maxRge, BrownMovementData[] brownData, FSharpRef<float> currentRange) {
                this.tfs = tfs;
                this.maxRge = maxRge;
                this.brownData = brownData;
                this.currentRange = currentRange;
            }
            public override Unit Invoke(bool isPos) {
                // Mathf.Lerp clamps its factor to 0..1, so the range closes a deltaTime fraction
                // of the gap each frame: from 1 toward 2 with deltaTime 0.02 it becomes 1.02, and
                // a frame of a second or longer jumps straight to maxRge.
                currentRange.contents = Mathf.Lerp(currentRange.contents, maxRge, Time.deltaTime * 1f);
                // A new applier per call captures this call's isPos and reads currentRange after
                // the update above.
                return Utils.iteri<BrownMovementData>()
                    .Invoke(new BrownPositionApplier(tfs, isPos, currentRange))
                    .Invoke(brownData);
            }
        }

        [Serializable]
        internal sealed class TransformSampleFactory : FSharpFunc<int, float[]> {
            internal TransformSampleFactory() {
            }
            /// <summary>
            /// Fixed ends 0 and 1 around a middle value from Utils.rdm(0, 1), one array per
            /// transform so each follows its own curve.
            /// </summary>
            public override float[] Invoke(int index) => new float[] {
                0, Utils.rdm(0, 1), 1
            };
        }

        [Serializable]
        internal sealed class AbsorbTransformApplier : OptimizedClosures.FSharpFunc<int, Transform, Unit> {
            public Transform tarTf;
            public float[][] TimeSamples;
            public float Progress;
            internal AbsorbTransformApplier(Transform tarTf, float[][] timeSamples, float progress) {
                this.tarTf = tarTf;
                this.TimeSamples = timeSamples;
                this.Progress = progress;
            }
            public override Unit Invoke(int i, Transform x) {
                // Lerps from the current position, not a start point, so repeated calls close the
                // remaining gap: from 0 toward 10 with factor 0.25 it becomes 2.5, then 4.375.
                // Vector3.Lerp clamps, so a factor of 1 lands on the target.
                x.position = Vector3.Lerp(x.position, tarTf.position,
                    FSharpFunc<float[], float>.InvokeFast<float>(Utils.FloatLerp01, TimeSamples[i], Progress));
                return null;
            }
        }

        [Serializable]
        internal sealed class AbsorbToTransformStep : FSharpFunc<float, Unit> {
            public Transform[] tfs;
            public Transform tarTf;
            public float[][] TimeSamples;
            internal AbsorbToTransformStep(Transform[] tfs, Transform tarTf, float[][] timeSamples) {
                this.tfs = tfs;
                this.tarTf = tarTf;
                this.TimeSamples = timeSamples;
            }
            /// <summary>
            /// tarTf.position is read again on every call, so the pull follows a moving target.
            /// </summary>
            public override Unit Invoke(float t) =>
                Utils.iteri<Transform>()
                    .Invoke(new AbsorbTransformApplier(tarTf, TimeSamples, t))
                    .Invoke(tfs);
        }

        [Serializable]
        internal sealed class PositionSampleFactory : FSharpFunc<int, float[]> {
            internal PositionSampleFactory() {
            }
            /// <summary>
            /// Same layout as TransformSampleFactory: 0, a random middle value, then 1.
            /// </summary>
            public override float[] Invoke(int index) => new float[] {
                0, Utils.rdm(0, 1), 1
            };
        }

        [Serializable]
        internal sealed class AbsorbPositionApplier : OptimizedClosures.FSharpFunc<int, Transform, Unit> {
            public Vector3 tarPos;
            public float[][] TimeSamples;
            public float Progress;
            internal AbsorbPositionApplier(Vector3 tarPos, float[][] timeSamples, float progress) {
                this.tarPos = tarPos;
                this.TimeSamples = timeSamples;
                this.Progress = progress;
            }
            public override Unit Invoke(int i, Transform x) {
                // Same pull as AbsorbTransformApplier, but toward the fixed tarPos.
                x.position = Vector3.Lerp(x.position, tarPos,
                    FSharpFunc<float[], float>.InvokeFast<float>(Utils.FloatLerp01, TimeSamples[i], Progress));
                return null;
            }
        }

        [Serializable]
        internal sealed class AbsorbToPositionStep : FSharpFunc<float, Unit> {
            public Transform[] tfs;
            public Vector3 tarPos;
            public float[][] TimeSamples;
            internal AbsorbToPositionStep(Transform[] tfs, Vector3 tarPos, float[][] timeSamples) {
                this.tfs = tfs;
                this.tarPos = tarPos;
                this.TimeSamples = timeSamples;
            }
            /// <summary>
            /// A fresh applier per call carries this call's progress t.
            /// </summary>
            public override Unit Invoke(float t) =>
                Utils.iteri<Transform>()
                    .Invoke(new AbsorbPositionApplier(tarPos, TimeSamples, t))
                    .Invoke(tfs);
        }
    }
}
