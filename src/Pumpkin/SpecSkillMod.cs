using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    /// <summary>
    /// Special magic skills. Each name maps to (ratio for a magic attack level, whether a fighter
    /// can use it now, what it does to the fighter with that ratio).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class SpecSkillMod
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static IDictionary<string, Tuple<FSharpFunc<int, float>, FSharpFunc<Character, bool>, FSharpFunc<Tuple<Character, float>, Unit>>> DataDict
        {
            get { return Bootstrap.GameDefaults.DataDict; }
        }

        // A fifth for each level, counted from one: 20% at level 0, 100% at level 4.
        [Serializable]
        internal sealed class BalanceScaler : FSharpFunc<int, float>
        {
            internal BalanceScaler()
            {
            }

            public override float Invoke(int lv)
            {
                return 0.2f * (lv + 1);
            }
        }

        [Serializable]
        internal sealed class BalanceCheck : FSharpFunc<Character, bool>
        {
            internal BalanceCheck()
            {
            }

            public override bool Invoke(Character x)
            {
                return x.bodyStatData.bal < (int)x.attr(Attr.BalMax);
            }
        }

        /// <summary>
        /// Gives back the ratio of BalMax to the fighter's balance, up to BalMax.
        /// </summary>
        [Serializable]
        internal sealed class BalanceApply : FSharpFunc<Tuple<Character, float>, Unit>
        {
            internal BalanceApply()
            {
            }

            public override Unit Invoke(Tuple<Character, float> tupledArg)
            {
                BodyStat stat = tupledArg.Item1.bodyStatData;
                int balMax = (int)tupledArg.Item1.attr(Attr.BalMax);
                stat.bal = Math.Min(balMax, stat.bal + (int)(balMax * tupledArg.Item2));
                return null;
            }
        }

        [Serializable]
        internal sealed class PurifyScaler : FSharpFunc<int, float>
        {
            internal PurifyScaler()
            {
            }

            public override float Invoke(int lv)
            {
                return 0.2f * (lv + 1);
            }
        }

        [Serializable]
        internal sealed class PurifyCheck : FSharpFunc<Character, bool>
        {
            internal PurifyCheck()
            {
            }

            public override bool Invoke(Character x)
            {
                return SeqModule.Exists(FSharpFunc<Element, bool>.FromConverter(x.isBuffOn), x.bodyStatData.buffDict.Keys);
            }
        }

        /// <summary>
        /// Takes the ratio off the time every element has left on the fighter; at 100% they all
        /// wear off on the next frame, the usual way.
        /// </summary>
        [Serializable]
        internal sealed class PurifyApply : FSharpFunc<Tuple<Character, float>, Unit>
        {
            internal PurifyApply()
            {
            }

            public override Unit Invoke(Tuple<Character, float> tupledArg)
            {
                foreach (Tuple<FSharpRef<float>, FSharpRef<float>> x in tupledArg.Item1.bodyStatData.buffDict.Values)
                {
                    if (x.Item2.Value > 0f)
                    {
                        x.Item2.Value = x.Item2.Value * Math.Max(0f, 1f - tupledArg.Item2);
                    }
                }
                return null;
            }
        }

        [Serializable]
        internal sealed class SkillEntryMapper : FSharpFunc<Tuple<string, FSharpFunc<int, float>, FSharpFunc<Character, bool>, FSharpFunc<Tuple<Character, float>, Unit>>, Tuple<string, Tuple<FSharpFunc<int, float>, FSharpFunc<Character, bool>, FSharpFunc<Tuple<Character, float>, Unit>>>>
        {
            internal SkillEntryMapper()
            {
            }

            public override Tuple<string, Tuple<FSharpFunc<int, float>, FSharpFunc<Character, bool>, FSharpFunc<Tuple<Character, float>, Unit>>> Invoke(Tuple<string, FSharpFunc<int, float>, FSharpFunc<Character, bool>, FSharpFunc<Tuple<Character, float>, Unit>> x)
            {
                return new Tuple<string, Tuple<FSharpFunc<int, float>, FSharpFunc<Character, bool>, FSharpFunc<Tuple<Character, float>, Unit>>>(x.Item1, new Tuple<FSharpFunc<int, float>, FSharpFunc<Character, bool>, FSharpFunc<Tuple<Character, float>, Unit>>(x.Item2, x.Item3, x.Item4));
            }
        }
    }
}
