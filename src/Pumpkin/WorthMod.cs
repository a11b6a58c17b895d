/*
 * Prices box contents in integer worth and turns worth budgets back into random box contents.
 * worth gives the value of one BoxObj. crudNewBoxObj totals the worth of a list of (object, count)
 * pairs, splits that total into random parts through WorthSplitter, and turns each part into a new
 * pair through BoxFromWorth, which draws from AllChcsWithWorth after filtering it by worth and
 * difficulty. boxObjsCore instead spends a worth budget on repeated weighted draws from BoxChcsObj
 * until the budget is used up. Every table is read through Bootstrap.WorthTables, so those tables
 * must be set up before any method here runs, and the nested FSharpFunc classes are the
 * per-element functions handed to Utils helpers such as filter, mapi and op_BarGreaterGreater.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class WorthMod
    {
        /// <summary>
        /// Resource worth charged by boxObjsCore when it spends a budget; this is a separate table
        /// from RscWorthDict, which worth and ChoiceWithWorth use. Each table property here reads
        /// Bootstrap.WorthTables on every access and keeps no copy of its own.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static IDictionary<BaseRsc, int> BoxWorthDict
        {
            get
            {
                return Bootstrap.WorthTables.BoxWorthDict;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static Tuple<BaseRsc, int>[] OtherWorths
        {
            get
            {
                return Bootstrap.WorthTables.OtherWorths;
            }
        }

        /// <summary>
        /// Resource worth looked up by worth for resource boxes and by ChoiceWithWorth; a resource
        /// that is not a key here makes the IDictionary indexer throw KeyNotFoundException.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static IDictionary<BaseRsc, int> RscWorthDict
        {
            get
            {
                return Bootstrap.WorthTables.RscWorthDict;
            }
        }

        /// <summary>
        /// Worth per equipment level: worth indexes it by the item level, boxObjsCore by the drawn
        /// skill level index, and BoxFromWorth scans it for the entry nearest a target worth.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static int[] EquipWorths
        {
            get
            {
                return Bootstrap.WorthTables.EquipWorths;
            }
        }

        /// <summary>
        /// Worth of a single object, not multiplied by its count. Tag 0 (Equip) reads EquipWorths
        /// at the item level, tags 1 and 2 have the fixed worths 2 and 3, and every other tag is
        /// cast to a resource box and read from RscWorthDict. A level outside EquipWorths throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static int worth(BoxObj boxObj)
        {
            switch (boxObj.Tag)
            {
                case 0:
                    BoxObj.Equip equip = (BoxObj.Equip)boxObj;
                    return EquipWorths[equip.item.level];
                case 1:
                    return 2;
                case 2:
                    return 3;
                default:
                    BoxObj.BaseRscBox rscBox = (BoxObj.BaseRscBox)boxObj;
                    return RscWorthDict[rscBox.item];
            }
        }

        /// <summary>
        /// Weighted choices: Choice1Of2 holds a resource and Choice2Of2 a named kind such as
        /// "equip", each paired with a float weight.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Tuple<FSharpChoice<BaseRsc, string>, float>[] BoxChcs
        {
            get
            {
                return Bootstrap.WorthTables.BoxChcs;
            }
        }

        /// <summary>
        /// Each choice with its weight and its worth; BoxFromWorth filters this array by worth and
        /// difficulty before it draws from it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Tuple<FSharpChoice<BaseRsc, string>, float, int>[] AllChcsWithWorth
        {
            get
            {
                return Bootstrap.WorthTables.AllChcsWithWorth;
            }
        }

        /// <summary>
        /// Random picker whose rdm property boxObjsCore reads once per loop pass to get its next
        /// choice.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Utils.ChcsObj<FSharpChoice<BaseRsc, string>> BoxChcsObj
        {
            get
            {
                return Bootstrap.WorthTables.BoxChcsObj;
            }
        }

        /// <summary>
        /// Builds new contents aimed at the total worth of arr. Each pair counts as worth(object)
        /// times count, and the sum uses checked arithmetic, so a total that overflows throws
        /// OverflowException. WorthSplitter splits the total into parts collected in list, and each
        /// part becomes one pair through BoxFromWorth. A total of 0 yields no parts and an empty
        /// result. Because BoxFromWorth rounds counts, the worth of the new contents can differ
        /// from the total.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Tuple<BoxObj, int>[] crudNewBoxObj(int difficulty, Tuple<BoxObj, int>[] arr)
        {
            int[] ps = Utils.op_BarGreaterGreater<Tuple<BoxObj, int>, int>(arr, new BoxWorthTotal());
            if (ps == null)
            {
                throw new ArgumentNullException("array");
            }
            int totalWorth = 0;
            for (int idx = 0; idx < ps.Length; idx++)
            {
                totalWorth = checked(totalWorth + ps[idx]);
            }
            // Number of parts asked of the splitter; fewer are made when the remainder reaches 0
            // early. For example, a total of 1 gives a single part of 1 whatever this count is.
            int newObjCnt = Utils.rdmInt(1, 5);
            List<int> list = new List<int>();
            // This reference is shared with WorthSplitter, which lowers it each time it hands out
            // a part.
            FSharpRef<int> value = new FSharpRef<int>(totalWorth);
            Utils.forDo(newObjCnt, new WorthSplitter(newObjCnt, list, value));
            FSharpFunc<IEnumerable<int>, int[]> toArray_ = Utils.toArray<int>();
            return Utils.op_BarGreaterGreater<int, Tuple<BoxObj, int>>(toArray_.Invoke(list), new BoxFromWorth(difficulty));
        }

        /// <summary>
        /// Spends worthValue on random box contents. Each pass draws one choice, builds a pair and
        /// subtracts that pair's worth; the loop stops once the remainder is 0 or below, so the
        /// last pair can overshoot the budget. Example: a budget of 5 with draws worth 3 and then 4
        /// gives two pairs worth 7 in all. A budget of 0 or less returns an empty array.
        /// </summary>
        public static Tuple<BoxObj, int>[] boxObjsCore(int worthValue)
        {
            int value = worthValue;
            List<Tuple<BoxObj, int>> list = new List<Tuple<BoxObj, int>>();
            while (value > 0)
            {
                FSharpChoice<BaseRsc, string> rdm = BoxChcsObj.rdm;
                Tuple<Tuple<BoxObj, int>, int> picked;
                if (rdm is FSharpChoice<BaseRsc, string>.Choice1Of2)
                {
                    BaseRsc rsc = ((FSharpChoice<BaseRsc, string>.Choice1Of2)rdm).Item;
                    // Utils.chc(0.5f) decides between a count of 1 and a count of 2, and the worth
                    // charged is BoxWorthDict for the resource times that count.
                    int count = Utils.chc(0.5f) ? 1 : 2;
                    picked = new Tuple<Tuple<BoxObj, int>, int>(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(rsc), count), BoxWorthDict[rsc] * count);
                }
                else
                {
                    FSharpChoice<BaseRsc, string>.Choice2Of2 other = (FSharpChoice<BaseRsc, string>.Choice2Of2)rdm;
                    // Among named choices only "equip" is handled here; any other name throws
                    // MatchFailureException.
                    if (!string.Equals(other.Item, "equip"))
                    {
                        throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\SaveData.fs", 318, 22);
                    }
                    // The weighted skill level index picks both the equipment and its worth in
                    // EquipWorths, so an index past the end of EquipWorths throws.
                    int skillLvIdx = Utils.WeightedIndex(DistanceLimits.EquipSkillLvChcs);
                    EquipPlus rdmEquip_ = Icon.rdmEquip(skillLvIdx);
                    picked = new Tuple<Tuple<BoxObj, int>, int>(new Tuple<BoxObj, int>(BoxObj.NewEquip(rdmEquip_), 1), EquipWorths[skillLvIdx]);
                }
                list.Add(picked.Item1);
                value -= picked.Item2;
            }
            FSharpFunc<IEnumerable<Tuple<BoxObj, int>>, Tuple<BoxObj, int>[]> toArray_ = Utils.toArray<Tuple<BoxObj, int>>();
            return toArray_.Invoke(list);
        }

        /// <summary>
        /// Converts a dictionary entry into a (key, value) tuple.
        /// </summary>
        [Serializable]
        internal sealed class PairToTuple : FSharpFunc<KeyValuePair<BaseRsc, int>, Tuple<BaseRsc, int>>
        {
            [DebuggerNonUserCode]
            internal PairToTuple()
            {
            }

            public override Tuple<BaseRsc, int> Invoke(KeyValuePair<BaseRsc, int> x)
            {
                return new Tuple<BaseRsc, int>(x.Key, x.Value);
            }
        }

        /// <summary>
        /// Maps an int onto 10..30: InverseLerp clamps x to the range 0..3 as a fraction, Lerp
        /// scales that fraction, and the cast truncates. Example: 0 gives 10, 1 gives 16 (16.67
        /// truncated), 3 or more gives 30, and negatives give 10.
        /// </summary>
        [Serializable]
        internal sealed class WorthScaler : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode]
            internal WorthScaler()
            {
            }

            public override int Invoke(int x)
            {
                float num = Mathf.Lerp(10f, 30f, Mathf.InverseLerp(0f, 3f, (float)x));
                return (int)num;
            }
        }

        /// <summary>
        /// Returns the resource half of a (resource, worth) pair.
        /// </summary>
        [Serializable]
        internal sealed class TupleFirstSelector : FSharpFunc<Tuple<BaseRsc, int>, BaseRsc>
        {
            [DebuggerNonUserCode]
            internal TupleFirstSelector()
            {
            }

            public override BaseRsc Invoke(Tuple<BaseRsc, int> tupledArg)
            {
                return tupledArg.Item1;
            }
        }

        /// <summary>
        /// Predicate that is true for any resource other than Target, compared with the BaseRsc !=
        /// operator.
        /// </summary>
        [Serializable]
        internal sealed class ResourceNotEqual : FSharpFunc<BaseRsc, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public BaseRsc Target;

            [DebuggerNonUserCode]
            internal ResourceNotEqual(BaseRsc x)
            {
                this.Target = x;
            }

            public override bool Invoke(BaseRsc y)
            {
                return Target != y;
            }
        }

        /// <summary>
        /// Applies func1 and then func2 to the result; for example TupleFirstSelector followed by
        /// ResourceNotEqual keeps the pairs whose resource is not a given one.
        /// </summary>
        [Serializable]
        internal sealed class ComposedPredicate : FSharpFunc<Tuple<BaseRsc, int>, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Tuple<BaseRsc, int>, BaseRsc> func1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<BaseRsc, bool> func2;

            [DebuggerNonUserCode]
            internal ComposedPredicate(FSharpFunc<Tuple<BaseRsc, int>, BaseRsc> func1, FSharpFunc<BaseRsc, bool> func2)
            {
                this.func1 = func1;
                this.func2 = func2;
            }

            public override bool Invoke(Tuple<BaseRsc, int> x)
            {
                return func2.Invoke(func1.Invoke(x));
            }
        }

        /// <summary>
        /// Wraps a resource as Choice1Of2 with a fixed weight of 0.4 and discards its worth.
        /// </summary>
        [Serializable]
        internal sealed class ChoiceWithChance : FSharpFunc<Tuple<BaseRsc, int>, Tuple<FSharpChoice<BaseRsc, string>, float>>
        {
            [DebuggerNonUserCode]
            internal ChoiceWithChance()
            {
            }

            public override Tuple<FSharpChoice<BaseRsc, string>, float> Invoke(Tuple<BaseRsc, int> tupledArg)
            {
                BaseRsc item = tupledArg.Item1;
                return new Tuple<FSharpChoice<BaseRsc, string>, float>(FSharpChoice<BaseRsc, string>.NewChoice1Of2(item), 0.4f);
            }
        }

        /// <summary>
        /// Adds a worth to a weighted choice. Resources use RscWorthDict and "equip" uses the first
        /// EquipWorths entry. "skull" and "bone" are priced by calling worth on a newly built
        /// object of that kind with an empty name. Any other name throws MatchFailureException.
        /// </summary>
        [Serializable]
        internal sealed class ChoiceWithWorth : FSharpFunc<Tuple<FSharpChoice<BaseRsc, string>, float>, Tuple<FSharpChoice<BaseRsc, string>, float, int>>
        {
            [DebuggerNonUserCode]
            internal ChoiceWithWorth()
            {
            }

            public override Tuple<FSharpChoice<BaseRsc, string>, float, int> Invoke(Tuple<FSharpChoice<BaseRsc, string>, float> tupledArg)
            {
                FSharpChoice<BaseRsc, string> item = tupledArg.Item1;
                float item2 = tupledArg.Item2;
                int worth_;
                if (item is FSharpChoice<BaseRsc, string>.Choice1Of2)
                {
                    BaseRsc rsc = ((FSharpChoice<BaseRsc, string>.Choice1Of2)item).Item;
                    worth_ = RscWorthDict[rsc];
                }
                else
                {
                    FSharpChoice<BaseRsc, string>.Choice2Of2 other = (FSharpChoice<BaseRsc, string>.Choice2Of2)item;
                    if (string.Equals(other.Item, "equip"))
                    {
                        worth_ = EquipWorths[0];
                    }
                    else if (string.Equals(other.Item, "skull"))
                    {
                        worth_ = worth(BoxObj.NewSkull(""));
                    }
                    else if (string.Equals(other.Item, "bone"))
                    {
                        worth_ = worth(BoxObj.NewBone(""));
                    }
                    else
                    {
                        throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\SaveData.fs", 260, 22);
                    }
                }
                return new Tuple<FSharpChoice<BaseRsc, string>, float, int>(item, item2, worth_);
            }
        }

        /// <summary>
        /// Worth of a whole pair, which is the object's worth times its count; for example, a count
        /// of 4 of an object worth 3 gives 12.
        /// </summary>
        [Serializable]
        internal sealed class BoxWorthTotal : FSharpFunc<Tuple<BoxObj, int>, int>
        {
            [DebuggerNonUserCode]
            internal BoxWorthTotal()
            {
            }

            public override int Invoke(Tuple<BoxObj, int> tupledArg)
            {
                BoxObj item = tupledArg.Item1;
                int item2 = tupledArg.Item2;
                return worth(item) * item2;
            }
        }

        /// <summary>
        /// Hands out parts of the shared remaining worth, one call per index. While worth remains,
        /// it takes the whole remainder when i equals newObjCnt or only 1 is left; otherwise it
        /// takes Utils.rdmInt(1, remainder). The part goes into rArr and is subtracted from value.
        /// Example: with a remainder of 10 and a draw of 4, it adds 4 and leaves 6. Once value
        /// reaches 0, later calls add nothing.
        /// </summary>
        [Serializable]
        internal sealed class WorthSplitter : FSharpFunc<int, Unit>
        {
            public int newObjCnt;

            public List<int> rArr;

            public FSharpRef<int> value;

            [DebuggerNonUserCode]
            internal WorthSplitter(int newObjCnt, List<int> rArr, FSharpRef<int> value)
            {
                this.newObjCnt = newObjCnt;
                this.rArr = rArr;
                this.value = value;
            }

            public override Unit Invoke(int i)
            {
                if (value.contents > 0)
                {
                    bool takeRest = i == newObjCnt || value.contents == 1;
                    int part = takeRest ? value.contents : Utils.rdmInt(1, value.contents);
                    rArr.Add(part);
                    value.contents -= part;
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Keeps a candidate whose worth is below worthValue + 5: with worthValue 10, a worth of 14
        /// passes and a worth of 15 is dropped.
        /// </summary>
        [Serializable]
        internal sealed class WithinWorthLimit : FSharpFunc<Tuple<FSharpChoice<BaseRsc, string>, float, int>, bool>
        {
            public int worthValue;

            [DebuggerNonUserCode]
            internal WithinWorthLimit(int worthValue)
            {
                this.worthValue = worthValue;
            }

            public override bool Invoke(Tuple<FSharpChoice<BaseRsc, string>, float, int> tupledArg)
            {
                return worthValue + 5 > tupledArg.Item3;
            }
        }

        /// <summary>
        /// Rejects the RottenMeat resource choice by structural equality on the whole choice, so
        /// named choices never match it.
        /// </summary>
        [Serializable]
        internal sealed class NotRottenMeat : FSharpFunc<Tuple<FSharpChoice<BaseRsc, string>, float, int>, bool>
        {
            [DebuggerNonUserCode]
            internal NotRottenMeat()
            {
            }

            public override bool Invoke(Tuple<FSharpChoice<BaseRsc, string>, float, int> tupledArg)
            {
                FSharpChoice<BaseRsc, string> item = tupledArg.Item1;
                FSharpChoice<BaseRsc, string> rottenMeat = FSharpChoice<BaseRsc, string>.NewChoice1Of2(BaseRsc.RottenMeat);
                return !item.Equals(rottenMeat, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        /// <summary>
        /// Same test as NotRottenMeat, for the RoughCrystal resource choice.
        /// </summary>
        [Serializable]
        internal sealed class NotRoughCrystal : FSharpFunc<Tuple<FSharpChoice<BaseRsc, string>, float, int>, bool>
        {
            [DebuggerNonUserCode]
            internal NotRoughCrystal()
            {
            }

            public override bool Invoke(Tuple<FSharpChoice<BaseRsc, string>, float, int> tupledArg)
            {
                FSharpChoice<BaseRsc, string> item = tupledArg.Item1;
                FSharpChoice<BaseRsc, string> roughCrystal = FSharpChoice<BaseRsc, string>.NewChoice1Of2(BaseRsc.RoughCrystal);
                return !item.Equals(roughCrystal, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        /// <summary>
        /// Strips the worth so the candidates have the (choice, weight) shape that
        /// FromWeightedPairs takes.
        /// </summary>
        [Serializable]
        internal sealed class DropWorth : FSharpFunc<Tuple<FSharpChoice<BaseRsc, string>, float, int>, Tuple<FSharpChoice<BaseRsc, string>, float>>
        {
            [DebuggerNonUserCode]
            internal DropWorth()
            {
            }

            public override Tuple<FSharpChoice<BaseRsc, string>, float> Invoke(Tuple<FSharpChoice<BaseRsc, string>, float, int> tupledArg)
            {
                FSharpChoice<BaseRsc, string> item = tupledArg.Item1;
                float item2 = tupledArg.Item2;
                return new Tuple<FSharpChoice<BaseRsc, string>, float>(item, item2);
            }
        }

        /// <summary>
        /// Used with mapi to pair each index with how far its value lies from worthValue; for
        /// example, worthValue 15 and a value of 12 give (i, 3).
        /// </summary>
        [Serializable]
        internal sealed class WorthDistance : OptimizedClosures.FSharpFunc<int, int, Tuple<int, int>>
        {
            public int worthValue;

            [DebuggerNonUserCode]
            internal WorthDistance(int worthValue)
            {
                this.worthValue = worthValue;
            }

            public override Tuple<int, int> Invoke(int i, int x)
            {
                return new Tuple<int, int>(i, Math.Abs(x - worthValue));
            }
        }

        /// <summary>
        /// Selects the distance from an (index, distance) pair for the nearest-entry scan.
        /// </summary>
        [Serializable]
        internal sealed class SecondItemSelector : FSharpFunc<Tuple<int, int>, int>
        {
            [DebuggerNonUserCode]
            internal SecondItemSelector()
            {
            }

            public override int Invoke(Tuple<int, int> tupledArg)
            {
                return tupledArg.Item2;
            }
        }

        /// <summary>
        /// Turns one worth part into a pair. The candidates are the choices that pass
        /// WithinWorthLimit, without RottenMeat when difficulty is below
        /// DistanceLimits.RottenMeatDiff and without RoughCrystal when it is below
        /// DistanceLimits.RoughCrystalDiff. One candidate is then drawn by weight. The filters run
        /// before the draw, so removed choices take no share of the weights.
        /// </summary>
        [Serializable]
        internal sealed class BoxFromWorth : FSharpFunc<int, Tuple<BoxObj, int>>
        {
            public int difficulty;

            [DebuggerNonUserCode]
            internal BoxFromWorth(int difficulty)
            {
                this.difficulty = difficulty;
            }

            public override Tuple<BoxObj, int> Invoke(int worthValue)
            {
                Tuple<FSharpChoice<BaseRsc, string>, float, int>[] candidates = Utils.filter<Tuple<FSharpChoice<BaseRsc, string>, float, int>>().Invoke(new WithinWorthLimit(worthValue)).Invoke(AllChcsWithWorth);
                if (difficulty < DistanceLimits.RottenMeatDiff)
                {
                    candidates = Utils.filter<Tuple<FSharpChoice<BaseRsc, string>, float, int>>().Invoke(new NotRottenMeat()).Invoke(candidates);
                }
                if (difficulty < DistanceLimits.RoughCrystalDiff)
                {
                    candidates = Utils.filter<Tuple<FSharpChoice<BaseRsc, string>, float, int>>().Invoke(new NotRoughCrystal()).Invoke(candidates);
                }
                Tuple<FSharpChoice<BaseRsc, string>, float>[] arr = Utils.op_BarGreaterGreater<Tuple<FSharpChoice<BaseRsc, string>, float, int>, Tuple<FSharpChoice<BaseRsc, string>, float>>(candidates, new DropWorth());
                FSharpChoice<BaseRsc, string> choice = Utils.ChcsObj<object>.FromWeightedPairs<FSharpChoice<BaseRsc, string>>(arr).rdm;
                BoxObj newObj;
                if (choice is FSharpChoice<BaseRsc, string>.Choice2Of2)
                {
                    FSharpChoice<BaseRsc, string>.Choice2Of2 r = (FSharpChoice<BaseRsc, string>.Choice2Of2)choice;
                    if (string.Equals(r.Item, "equip"))
                    {
                        // The equipment level is the EquipWorths index nearest worthValue.
                        // Example: with EquipWorths [5, 12, 20] and worthValue 15 the distances
                        // are 10, 3 and 5, so index 1 wins. On a tie the lower index is kept,
                        // because only a strictly smaller distance replaces the current best.
                        Tuple<int, int>[] distances = Utils.mapi<int, Tuple<int, int>>().Invoke(new WorthDistance(worthValue)).Invoke(EquipWorths);
                        FSharpFunc<Tuple<int, int>, int> selector = new SecondItemSelector();
                        // An empty EquipWorths makes this throw ArgumentException instead of
                        // picking an index.
                        if (distances == null)
                        {
                            throw new ArgumentNullException("array");
                        }
                        if (distances.Length == 0)
                        {
                            throw new ArgumentException(LanguagePrimitives.ErrorStrings.InputArrayEmptyString, "array");
                        }
                        Tuple<int, int> nearest = distances[0];
                        int nearestDistance = selector.Invoke(nearest);
                        for (int idx = 1; idx < distances.Length; idx++)
                        {
                            Tuple<int, int> candidate = distances[idx];
                            int distance = selector.Invoke(candidate);
                            if (distance < nearestDistance)
                            {
                                nearestDistance = distance;
                                nearest = candidate;
                            }
                        }
                        newObj = BoxObj.NewEquip(Icon.rdmEquip(nearest.Item1));
                    }
                    else if (string.Equals(r.Item, "skull"))
                    {
                        // Skull and bone names are drawn from the names
                        // DistanceLimits.CanCrudChrDict lists for this difficulty.
                        string fs = Utils.rdmEle<string>(DistanceLimits.CanCrudChrDict[difficulty]);
                        newObj = BoxObj.NewSkull(fs);
                    }
                    else if (string.Equals(r.Item, "bone"))
                    {
                        string fs = Utils.rdmEle<string>(DistanceLimits.CanCrudChrDict[difficulty]);
                        newObj = BoxObj.NewBone(fs);
                    }
                    else
                    {
                        throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\SaveData.fs", 292, 22);
                    }
                }
                else
                {
                    BaseRsc item = ((FSharpChoice<BaseRsc, string>.Choice1Of2)choice).Item;
                    newObj = BoxObj.NewBaseRscBox(item);
                }
                // Equipment gets a count of 1. Other objects get as many as fit into the part, but
                // at least one. Example: a part of 7 for an object worth 3 gives a count of 2
                // (worth 6), while a part of 2 for an object worth 3 gives 1, which exceeds the
                // part.
                int count;
                if (newObj.Tag == 0)
                {
                    count = 1;
                }
                else
                {
                    count = Math.Max(1, worthValue / worth(newObj));
                }
                return new Tuple<BoxObj, int>(newObj, count);
            }
        }
    }
}
