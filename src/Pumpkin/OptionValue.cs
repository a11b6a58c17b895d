/*
 * Exposes the game options as per-setting value tables, the current level or index of each
 * setting, and getters that turn a level into the value in use by indexing its table. Volumes
 * combine two levels, because sfx and music each scale by mainVol. One level can drive more than
 * one table: VibrateLv selects both strength and duration, and SaturationLv selects both scene and
 * UI saturation. The nested FSharpFunc classes map a level number to a value along a straight line
 * or a clamped lerp, and TupleWithIndex turns an index and a string into a (string, index) pair.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Pumpkin
{
    /// <summary>
    /// Each setting reads and writes straight through to its field of Bootstrap.BalanceTables2.
    /// Every level or index below is used as an array index, and a value outside its table throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static class OptionValue
    {
        /// <summary>
        /// Indexed by MainVolLv; the selected entry scales both sfx and music.
        /// </summary>
        public static float[] MainVolumes
        {
            get
            {
                return Bootstrap.BalanceTables2.MainVolumes;
            }
        }

        public static float[] SfxVolumes
        {
            get
            {
                return Bootstrap.BalanceTables2.SfxVolumes;
            }
        }

        public static float[] MusicVolumes
        {
            get
            {
                return Bootstrap.BalanceTables2.MusicVolumes;
            }
        }

        public static float[] VibrateRges
        {
            get
            {
                return Bootstrap.BalanceTables2.VibrateRges;
            }
        }

        /// <summary>
        /// Shares VibrateLv with VibrateRges, so both tables need an entry for every vibration
        /// level.
        /// </summary>
        public static float[] VibrateDurRges
        {
            get
            {
                return Bootstrap.BalanceTables2.VibrateDurRges;
            }
        }

        public static float[] CamShakeRges
        {
            get
            {
                return Bootstrap.BalanceTables2.CamShakeRges;
            }
        }

        public static float[] SaturationRges
        {
            get
            {
                return Bootstrap.BalanceTables2.SaturationRges;
            }
        }

        /// <summary>
        /// Indexed by SaturationLv, the same level that selects from SaturationRges.
        /// </summary>
        public static float[] SaturationUiRges
        {
            get
            {
                return Bootstrap.BalanceTables2.SaturationUiRges;
            }
        }

        public static float[] FlareRges
        {
            get
            {
                return Bootstrap.BalanceTables2.FlareRges;
            }
        }

        public static float[] MotionBlurRges
        {
            get
            {
                return Bootstrap.BalanceTables2.MotionBlurRges;
            }
        }

        public static string[] Languages
        {
            get
            {
                return Bootstrap.BalanceTables2.Languages;
            }
        }

        public static IDictionary<string, int> LanguageIdxDict
        {
            get
            {
                return Bootstrap.BalanceTables2.LanguageIdxDict;
            }
        }

        /// <summary>
        /// Each entry is a pair of ints, selected by ResolutionIdx through resolution().
        /// </summary>
        public static Tuple<int, int>[] Resolutions
        {
            get
            {
                return Bootstrap.BalanceTables2.Resolutions;
            }
        }

        // Default levels, the middle of each scale; every level table must be longer than these.
        public const int DefMainVolLv = 5;
        public const int DefSfxLv = 5;
        public const int DefMusicLv = 5;
        public const int DefVibrateLv = 5;
        public const int DefFlareLv = 5;
        public const int DefMotionBlurLv = 5;
        public const int DefSaturationLv = 5;
        public const int DefCamShakeLv = 5;

        /// <summary>
        /// The setter stores any int without a range check, so an out-of-range level only shows up
        /// when mainVol, sfx or music next reads the table. The other level setters below behave
        /// the same way.
        /// </summary>
        public static int MainVolLv
        {
            get
            {
                return Bootstrap.BalanceTables2.MainVolLv;
            }
            set
            {
                Bootstrap.BalanceTables2.MainVolLv = value;
            }
        }

        public static int SfxLv
        {
            get
            {
                return Bootstrap.BalanceTables2.SfxLv;
            }
            set
            {
                Bootstrap.BalanceTables2.SfxLv = value;
            }
        }

        public static int MusicLv
        {
            get
            {
                return Bootstrap.BalanceTables2.MusicLv;
            }
            set
            {
                Bootstrap.BalanceTables2.MusicLv = value;
            }
        }

        public static int VibrateLv
        {
            get
            {
                return Bootstrap.BalanceTables2.VibrateLv;
            }
            set
            {
                Bootstrap.BalanceTables2.VibrateLv = value;
            }
        }

        public static int FlareLv
        {
            get
            {
                return Bootstrap.BalanceTables2.FlareLv;
            }
            set
            {
                Bootstrap.BalanceTables2.FlareLv = value;
            }
        }

        public static int MotionBlurLv
        {
            get
            {
                return Bootstrap.BalanceTables2.MotionBlurLv;
            }
            set
            {
                Bootstrap.BalanceTables2.MotionBlurLv = value;
            }
        }

        public static int SaturationLv
        {
            get
            {
                return Bootstrap.BalanceTables2.SaturationLv;
            }
            set
            {
                Bootstrap.BalanceTables2.SaturationLv = value;
            }
        }

        public static int CamShakeLv
        {
            get
            {
                return Bootstrap.BalanceTables2.CamShakeLv;
            }
            set
            {
                Bootstrap.BalanceTables2.CamShakeLv = value;
            }
        }

        public static int LanguageIdx
        {
            get
            {
                return Bootstrap.BalanceTables2.LanguageIdx;
            }
            set
            {
                Bootstrap.BalanceTables2.LanguageIdx = value;
            }
        }

        public static int ResolutionIdx
        {
            get
            {
                return Bootstrap.BalanceTables2.ResolutionIdx;
            }
            set
            {
                Bootstrap.BalanceTables2.ResolutionIdx = value;
            }
        }

        public static bool isFull
        {
            get
            {
                return Bootstrap.BalanceTables2.isFull;
            }
            set
            {
                Bootstrap.BalanceTables2.isFull = value;
            }
        }

        public static float mainVol()
        {
            return MainVolumes[MainVolLv];
        }

        /// <summary>
        /// Effect volume is the effect level's value scaled by the main volume, so 0.8 at the
        /// effect level and 0.75 main give 0.6. A main volume of 0 mutes both sfx and music.
        /// </summary>
        public static float sfx()
        {
            return SfxVolumes[SfxLv] * mainVol();
        }

        public static float music()
        {
            return MusicVolumes[MusicLv] * mainVol();
        }

        /// <summary>
        /// Strength here and duration in vibDur both read VibrateLv, so changing that one setting
        /// moves them together.
        /// </summary>
        public static float vib()
        {
            return VibrateRges[VibrateLv];
        }

        public static float vibDur()
        {
            return VibrateDurRges[VibrateLv];
        }

        public static string language()
        {
            return Languages[LanguageIdx];
        }

        public static float saturation()
        {
            return SaturationRges[SaturationLv];
        }

        /// <summary>
        /// Reads SaturationLv just as saturation() does, but from the separate UI table.
        /// </summary>
        public static float saturationUi()
        {
            return SaturationUiRges[SaturationLv];
        }

        public static float motionBlur()
        {
            return MotionBlurRges[MotionBlurLv];
        }

        public static Tuple<int, int> resolution()
        {
            return Resolutions[ResolutionIdx];
        }

        /// <summary>
        /// Straight line from 0 rising 0.15 per level: level 5 gives 0.75 and level 10 gives 1.5.
        /// </summary>
        internal sealed class LinearValue015 : FSharpFunc<int, float>
        {
            internal LinearValue015()
            {
            }

            public override float Invoke(int level)
            {
                return 0f + level * 0.15f;
            }
        }

        /// <summary>
        /// Rises 0.225 per level from 0, so level 4 gives 0.9.
        /// </summary>
        internal sealed class LinearValue0225 : FSharpFunc<int, float>
        {
            internal LinearValue0225()
            {
            }

            public override float Invoke(int level)
            {
                return 0f + level * 0.225f;
            }
        }

        /// <summary>
        /// The slope is 0.08 × 0.9 = 0.072 per level, so level 5 gives 0.36.
        /// </summary>
        internal sealed class LinearValue0072 : FSharpFunc<int, float>
        {
            internal LinearValue0072()
            {
            }

            public override float Invoke(int level)
            {
                return 0f + level * 0.08f * 0.9f;
            }
        }

        /// <summary>
        /// Level 0 is exactly 0 and every other level is (level + 1) × 0.1. The scale therefore
        /// jumps from 0 to 0.2 at level 1 and never yields 0.1; level 5 gives 0.6.
        /// </summary>
        internal sealed class StepOneTenth : FSharpFunc<int, float>
        {
            internal StepOneTenth()
            {
            }

            public override float Invoke(int level)
            {
                if (level == 0)
                {
                    return 0f;
                }

                return (level + 1) * 0.1f;
            }
        }

        /// <summary>
        /// Mathf.Lerp clamps t to 0..1, and t = (level + 1) × 0.1. Level 0 gives 0.28, level 5
        /// gives 0.68, and level 9 and above stay at 1.
        /// </summary>
        internal sealed class LerpLowRange : FSharpFunc<int, float>
        {
            internal LerpLowRange()
            {
            }

            public override float Invoke(int level)
            {
                return Mathf.Lerp(0.2f, 1f, (level + 1) * 0.1f);
            }
        }

        /// <summary>
        /// t rises 0.14 per level from 0. Level 0 gives 0.5 and level 5 (t = 0.7) gives 1.2. From
        /// level 8, where t passes 1, the clamp holds the value at 1.5.
        /// </summary>
        internal sealed class LerpMidRange : FSharpFunc<int, float>
        {
            internal LerpMidRange()
            {
            }

            public override float Invoke(int level)
            {
                return Mathf.Lerp(0.5f, 1.5f, level * 0.1f * 1.4f);
            }
        }

        /// <summary>
        /// Uses the same t as LerpLowRange but between 0.5 and 1. Level 0 gives 0.55, level 5 gives
        /// 0.8, and level 9 and above give 1.
        /// </summary>
        internal sealed class LerpHalfRange : FSharpFunc<int, float>
        {
            internal LerpHalfRange()
            {
            }

            public override float Invoke(int level)
            {
                return Mathf.Lerp(0.5f, 1f, (level + 1) * 0.1f);
            }
        }

        /// <summary>
        /// Takes the index first and the value second and returns them swapped, so (2, "abc")
        /// becomes ("abc", 2), the string-to-int shape of LanguageIdxDict.
        /// </summary>
        internal sealed class TupleWithIndex : OptimizedClosures.FSharpFunc<int, string, Tuple<string, int>>
        {
            internal TupleWithIndex()
            {
            }

            public override Tuple<string, int> Invoke(int index, string value)
            {
                return new Tuple<string, int>(value, index);
            }
        }
    }
}
