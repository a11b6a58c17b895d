/*
 * Reads per-element combat numbers and element pools from Bootstrap.CombatTables and exposes them
 * to F#-style callers. Each buff lookup indexes Dict by element and turns a value at or below
 * 0.001 into None, which F# represents as null, so callers only get Some for a buff above that
 * threshold. The nested FSharpFunc classes are mapping functions: one reshapes a flat four-item
 * row into an element key with a nested value tuple matching Dict's value type, and one turns a
 * name with two element arrays into a ChrDict entry holding two weighted pools.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    public static class EnemyEleBuffMod
    {
        /// <summary>
        /// Each value holds the attack buff, the attacked buff and a distance pair, read by the
        /// three methods below; an element missing from the table makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        internal static IDictionary<Element, Tuple<float, float, Tuple<float, float>>> Dict
        {
            get { return Bootstrap.CombatTables.Dict; }
        }

        public static FSharpOption<float> AttackBuff(Element e)
        {
            float atk = Dict[e].Item1;
            // The 0.001 threshold treats tiny float values as no buff; for example 0.0005 gives
            // None and 0.25 gives Some 0.25.
            return atk > 0.001f ? FSharpOption<float>.Some(atk) : null;
        }

        public static FSharpOption<float> atked(Element e)
        {
            float atked = Dict[e].Item2;
            return atked > 0.001f ? FSharpOption<float>.Some(atked) : null;
        }

        public static FSharpOption<Tuple<float, float>> DisBuffRange(Element e)
        {
            Tuple<float, float> dis = Dict[e].Item3;
            float dis1 = dis.Item1;
            float dis2 = dis.Item2;
            // Only the first distance is tested, so (0.2, 0) still returns Some (0.2, 0), while
            // (0, 0.5) returns None.
            return dis1 > 0.001f
                ? FSharpOption<Tuple<float, float>>.Some(new Tuple<float, float>(dis1, dis2))
                : null;
        }

        // Decomposition, in percent, that a Decay hit adds. A plain choice.
        public const int DecayAdd = 10;

        // The pools most enemies draw their element from: the three plain elements, and for the
        // rotting ones (zombie, prisoner, plague) the three that eat at the body.
        internal static readonly Element[] Ele0 = { Element.Fire, Element.Freeze, Element.Lightning };
        internal static readonly Element[] Ele1 = { Element.Corrosion, Element.Curse, Element.Decay };

        /// <summary>
        /// Read from the shared tables on every access rather than taken from Ele0 or Ele1.
        /// </summary>
        internal static Element[] PrimaryElements
        {
            get { return Bootstrap.CombatTables.PrimaryElements; }
        }

        internal static Element[] SecondaryElements
        {
            get { return Bootstrap.CombatTables.SecondaryElements; }
        }

        public static IDictionary<string, Tuple<Utils.ChcsObj<Element>, Utils.ChcsObj<Element>>> ChrDict
        {
            get { return Bootstrap.CombatTables.ChrDict; }
        }

        [Serializable]
        internal sealed class ElementBuffTupleMapper : FSharpFunc<Tuple<Element, float, float, Tuple<float, float>>, Tuple<Element, Tuple<float, float, Tuple<float, float>>>>
        {
            internal ElementBuffTupleMapper()
            {
            }

            /// <summary>
            /// Item1 becomes the key and items two to four become the value, so (Fire, 0.1, 0, (0,
            /// 0)) maps to (Fire, (0.1, 0, (0, 0))).
            /// </summary>
            public override Tuple<Element, Tuple<float, float, Tuple<float, float>>> Invoke(Tuple<Element, float, float, Tuple<float, float>> entry)
            {
                return new Tuple<Element, Tuple<float, float, Tuple<float, float>>>(
                    entry.Item1,
                    new Tuple<float, float, Tuple<float, float>>(entry.Item2, entry.Item3, entry.Item4));
            }
        }

        [Serializable]
        internal sealed class LeftOneScale : FSharpFunc<int, float>
        {
            internal LeftOneScale()
            {
            }

            /// <summary>
            /// The index is ignored and the weight is 1 whatever position asks for it.
            /// </summary>
            public override float Invoke(int index)
            {
                return 1f;
            }
        }

        [Serializable]
        internal sealed class RightOneScale : FSharpFunc<int, float>
        {
            internal RightOneScale()
            {
            }

            /// <summary>
            /// Gives the right array the same weight of 1 that LeftOneScale gives the left.
            /// </summary>
            public override float Invoke(int index)
            {
                return 1f;
            }
        }

        [Serializable]
        internal sealed class ChrDictEntryBuilder : FSharpFunc<Tuple<string, Element[], Element[]>, Tuple<string, Tuple<Utils.ChcsObj<Element>, Utils.ChcsObj<Element>>>>
        {
            internal ChrDictEntryBuilder()
            {
            }

            public override Tuple<string, Tuple<Utils.ChcsObj<Element>, Utils.ChcsObj<Element>>> Invoke(Tuple<string, Element[], Element[]> entry)
            {
                string name = entry.Item1;
                Element[] left = entry.Item2;
                Element[] right = entry.Item3;

                // The weights are built to the array's own length so that zip pairs every element
                // with exactly one weight; with Ele0 as the left array, Fire, Freeze and Lightning
                // are each paired with 1.
                float[] leftWeights = Utils.op_DotDotGreater<float>(left.Length, new LeftOneScale());
                Utils.ChcsObj<Element> leftPool = Utils.ChcsObj<object>.FromWeightedPairs<Element>(
                    FSharpFunc<Element[], float[]>.InvokeFast<Tuple<Element, float>[]>(Utils.zip<Element, float>(), left, leftWeights));

                float[] rightWeights = Utils.op_DotDotGreater<float>(right.Length, new RightOneScale());
                Utils.ChcsObj<Element> rightPool = Utils.ChcsObj<object>.FromWeightedPairs<Element>(
                    FSharpFunc<Element[], float[]>.InvokeFast<Tuple<Element, float>[]>(Utils.zip<Element, float>(), right, rightWeights));

                // The name becomes the ChrDict key, with the left pool as Item1 and the right pool
                // as Item2 of the value.
                return new Tuple<string, Tuple<Utils.ChcsObj<Element>, Utils.ChcsObj<Element>>>(
                    name,
                    new Tuple<Utils.ChcsObj<Element>, Utils.ChcsObj<Element>>(leftPool, rightPool));
            }
        }
    }
}
