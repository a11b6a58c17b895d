/*
 * Builds equipment skill data from the balance tables held by Bootstrap.BalanceTables2, which the
 * pass-through properties expose. info turns a skill name and variant index into a buff and its
 * per-level values, and rdmSkillName draws a random skill name and variant that fits an equip
 * condition. equip joins the two: it reads the equipment type's two per-level value arrays and
 * attaches a freshly drawn skill. buffValues computes the per-level values by scaling an
 * attribute's weight from ValueDict by a condition ratio. The nested FSharpFunc classes are small
 * closures handed to the Utils filter, map and exists helpers, each holding what it captured at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Pumpkin
{
    public static partial class EquipSkillMod
    {
        /// <summary>
        /// Weight per attribute, which buffValues multiplies by a condition ratio. Every Attr that
        /// reaches buffValues, including the Atk or Def chosen in info, needs an entry here or the
        /// lookup throws.
        /// </summary>
        internal static IDictionary<Attr, float> ValueDict
        {
            get
            {
                return Bootstrap.BalanceTables2.ValueDict;
            }
        }

        internal static Attr[] AtkDmgs
        {
            get
            {
                return Bootstrap.BalanceTables2.AtkDmgs;
            }
        }

        internal static Attr[] WeakAtkOthers
        {
            get
            {
                return Bootstrap.BalanceTables2.WeakAtkOthers;
            }
        }

        internal static Attr[] AtkOthers
        {
            get
            {
                return Bootstrap.BalanceTables2.AtkOthers;
            }
        }

        internal static Attr[] AtkAll
        {
            get
            {
                return Bootstrap.BalanceTables2.AtkAll;
            }
        }

        internal static Attr[] Defs
        {
            get
            {
                return Bootstrap.BalanceTables2.Defs;
            }
        }

        internal static Attr[] Stats
        {
            get
            {
                return Bootstrap.BalanceTables2.Stats;
            }
        }

        internal static Attr[] Specs
        {
            get
            {
                return Bootstrap.BalanceTables2.Specs;
            }
        }

        internal static Attr[] Moves
        {
            get
            {
                return Bootstrap.BalanceTables2.Moves;
            }
        }

        /// <summary>
        /// Each entry is (skill name, condition, ratio, attributes), the same shape EquipBuffMapper
        /// turns into a skill name paired with one buff tuple per attribute.
        /// </summary>
        internal static Tuple<string, BuffCond, int, Attr[]>[] Arr
        {
            get
            {
                return Bootstrap.BalanceTables2.Arr;
            }
        }

        /// <summary>
        /// Maps a skill name to its variants. rdmSkillName draws an index below the array's length,
        /// and info returns the variant at a given index.
        /// </summary>
        internal static IDictionary<string, Tuple<Buff, float[]>[]> DefEquipDict
        {
            get
            {
                return Bootstrap.BalanceTables2.DefEquipDict;
            }
        }

        internal static string[][] ChrNamesMul
        {
            get
            {
                return Bootstrap.BalanceTables2.ChrNamesMul;
            }
        }

        /// <summary>
        /// Fallback for info: a name missing from DefEquipDict is looked up here, and the first
        /// element of its array is the name passed to ChrDataMod.chrBase.
        /// </summary>
        internal static IDictionary<string, string[]> WpInfoDict
        {
            get
            {
                return Bootstrap.BalanceTables2.WpInfoDict;
            }
        }

        /// <summary>
        /// Resolves a skill name and variant index to a buff with its per-level values. A name in
        /// DefEquipDict returns its stored variant y, so y must be within that entry's array. Any
        /// other name must be a WpInfoDict key, or the indexer throws. For those names y is not
        /// read, and a single buff is built from the first character's right-hand weapon.
        /// </summary>
        public static Tuple<Buff, float[]> info(string x, int y)
        {
            if (DefEquipDict.ContainsKey(x))
            {
                return DefEquipDict[x][y];
            }
            else
            {
                var attrs = WpInfoDict[x];
                Attr attr;
                // Sword and Staff wielders get an Atk buff, and every other weapon type falls to
                // the default branch and gets Def.
                switch (ChrDataMod.chrBase(attrs[0]).rightWeaponType)
                {
                    case WeaponType.Sword:
                    case WeaponType.Staff:
                        attr = Attr.Atk;
                        break;
                    default:
                        attr = Attr.Def;
                        break;
                }

                // The condition carries the whole name array, not only the first element read
                // above, and the values use the fixed WpEquipRatio as their ratio.
                return new Tuple<Buff, float[]>(new Buff(BuffCond.NewSelfChrName(attrs), attr),
                    buffValues(attr, DistanceLimits.WpEquipRatio));
            }
        }

        internal static string[] SkillNames
        {
            get
            {
                return Bootstrap.BalanceTables2.EquipNames;
            }
        }

        internal static IDictionary<EquipTyp, Tuple<int[], int[]>> EquipTypInfoDict
        {
            get
            {
                return Bootstrap.BalanceTables2.EquipTypInfoDict;
            }
        }

        public static string[] OnlyLightSkillNames
        {
            get
            {
                return Bootstrap.BalanceTables2.OnlyLightSkillNames;
            }
        }

        public static string[] OnlyHeavySkillNames
        {
            get
            {
                return Bootstrap.BalanceTables2.OnlyHeavySkillNames;
            }
        }

        /// <summary>
        /// Returns a random (skill name, variant index) pair that differs from ignoreName when one
        /// is given; F# None arrives here as null. equipCond decides which only-light or only-heavy
        /// names are dropped (see EquipCondSkillFilter), and the name rejected by NotShieldSkill is
        /// dropped on every call. Every name that survives must be a DefEquipDict key, because its
        /// variants are read below.
        /// </summary>
        public static Tuple<string, int> rdmSkillName(int equipCond, FSharpOption<Tuple<string, int>> ignoreName)
        {
            var allNames = SkillNames;
            var condNames = Utils.filter<string>().Invoke(new EquipCondSkillFilter(equipCond)).Invoke(allNames);
            var candidates = Utils.filter<string>()
                .Invoke(new NotShieldSkill())
                .Invoke(condNames);
            string name;
            // A skill with one variant cannot produce a different pair, so the ignored name is
            // removed from the draw. With two or more variants the name stays, and only its
            // ignored index is excluded below. The ignored name must be a DefEquipDict key here,
            // or the indexer throws.
            if (ignoreName != null && DefEquipDict[ignoreName.Value.Item1].Length == 1)
            {
                var ignoredName = ignoreName.Value.Item1;
                name = Utils.rdmEle<string>(Utils.filter<string>()
                    .Invoke(new NotEqualNamePredicate(ignoredName))
                    .Invoke(candidates));
            }
            else
            {
                name = Utils.rdmEle<string>(candidates);
            }

            var variants = DefEquipDict[name];
            // Candidate indices built from the variant count with an identity mapping, giving one
            // index per variant.
            var indices = Utils.op_DotDotGreater<int>(variants.Length, new IdentityIndex());
            int num;
            // The ignored index is removed only when the drawn name is the ignored one, so the
            // same index under another name is still allowed. Example: ignoring (A, 1) when A has
            // three variants can return A with index 0 or 2, or any index of another name.
            if (ignoreName != null && string.Equals(ignoreName.Value.Item1, name))
            {
                var ignoredIndex = ignoreName.Value.Item2;
                num = Utils.rdmEle<int>(Utils.filter<int>()
                    .Invoke(new NotEqualIndexPredicate(ignoredIndex))
                    .Invoke(indices));
            }
            else
            {
                num = Utils.rdmEle<int>(indices);
            }

            return new Tuple<string, int>(name, num);
        }

        /// <summary>
        /// Builds an EquipPlus for an equipment type and level. name.Item1 selects a pair of int
        /// arrays from EquipTypInfoDict, and lv indexes both, so lv must be below each array's
        /// length. name.Item2 is passed through unread, the skill is drawn with no name to avoid,
        /// and the last argument is 0.
        /// </summary>
        public static EquipPlus equip(int equipCond, Tuple<EquipTyp, int> name, int lv)
        {
            var typInfo = EquipTypInfoDict[name.Item1];
            var secondValues = typInfo.Item2;
            var firstValues = typInfo.Item1;
            var firstValue = firstValues[lv];
            var secondValue = secondValues[lv];
            return new EquipPlus(name, lv, firstValue, secondValue, rdmSkillName(equipCond, null), 0);
        }

        /// <summary>
        /// One value per skill level: the attribute's weight times the condition ratio, times the
        /// level counted from one. Four levels, as many as the equip levels.
        /// </summary>
        internal static float[] buffValues(Attr attr, int condRatio)
        {
            // Example: a weight of 2.5 and a ratio of 2 give a factor of 5, so the result is 5,
            // 10, 15, 20.
            return Utils.op_BarGreaterGreater<float, float>(new float[] { 1f, 2f, 3f, 4f }, new FloatCapture(ValueDict[attr] * condRatio));
        }

        internal sealed partial class FloatCapture : FSharpFunc<float, float>
        {
            public float x;

            internal FloatCapture(float x)
            {
                this.x = x;
            }

            public override float Invoke(float y)
            {
                return x * y;
            }
        }

        /// <summary>
        /// For one attribute, pairs a buff on the captured condition with that attribute's four
        /// values at the captured ratio. EquipBuffMapper maps it over a rule's attributes.
        /// </summary>
        internal sealed class BuffTupleBuilder : FSharpFunc<Attr, Tuple<Buff, float[]>>
        {
            public int condRatio;
            public BuffCond cond;

            internal BuffTupleBuilder(int condRatio, BuffCond cond)
            {
                this.condRatio = condRatio;
                this.cond = cond;
            }

            public override Tuple<Buff, float[]> Invoke(Attr attr)
            {
                return new Tuple<Buff, float[]>(new Buff(cond, attr), EquipSkillMod.buffValues(attr, condRatio));
            }
        }

        internal sealed class EquipBuffMapper : FSharpFunc<Tuple<string, BuffCond, int, Attr[]>, Tuple<string, Tuple<Buff, float[]>[]>>
        {
            internal EquipBuffMapper()
            {
            }

            /// <summary>
            /// Unpacks a rule into (name, one buff tuple per attribute), so n attributes give n
            /// buffs that all share the rule's condition and ratio. The result has the key and
            /// value shape of a DefEquipDict entry.
            /// </summary>
            public override Tuple<string, Tuple<Buff, float[]>[]> Invoke(Tuple<string, BuffCond, int, Attr[]> rule)
            {
                var skillName = rule.Item1;
                var cond = rule.Item2;
                var condRatio = rule.Item3;
                var attrs = rule.Item4;
                var buffs = Utils.op_BarGreaterGreater<Attr, Tuple<Buff, float[]>>(attrs, new BuffTupleBuilder(condRatio, cond));
                return new Tuple<string, Tuple<Buff, float[]>[]>(skillName, buffs);
            }
        }

        internal sealed class SkillNameMatch : FSharpFunc<string, bool>
        {
            public string name;

            internal SkillNameMatch(string name)
            {
                this.name = name;
            }

            public override bool Invoke(string other)
            {
                return string.Equals(name, other);
            }
        }

        /// <summary>
        /// True when the name is absent from the captured array, checked by an ordinal scan. An
        /// empty array lets every name pass.
        /// </summary>
        internal sealed class NotInArrayPredicate : FSharpFunc<string, bool>
        {
            public string[] names;

            internal NotInArrayPredicate(string[] names)
            {
                this.names = names;
            }

            public override bool Invoke(string name)
            {
                return !Utils.exists<string>().Invoke(new SkillNameMatch(name)).Invoke(names);
            }
        }

        /// <summary>
        /// Pairs a name with a one-element array of itself, so "a" becomes ("a", ["a"]), the string
        /// to string-array shape of WpInfoDict.
        /// </summary>
        internal sealed class SingleStringPairBuilder : FSharpFunc<string, Tuple<string, string[]>>
        {
            internal SingleStringPairBuilder()
            {
            }

            public override Tuple<string, string[]> Invoke(string name)
            {
                return new Tuple<string, string[]>(name, new string[] { name });
            }
        }

        /// <summary>
        /// Keys a group of names by joining them with an underscore, so ["a", "b"] becomes ("a_b",
        /// ["a", "b"]). A single name gives the same key as SingleStringPairBuilder.
        /// </summary>
        internal sealed class JoinedNamePairBuilder : FSharpFunc<string[], Tuple<string, string[]>>
        {
            internal JoinedNamePairBuilder()
            {
            }

            public override Tuple<string, string[]> Invoke(string[] names)
            {
                return new Tuple<string, string[]>(string.Join("_", names), names);
            }
        }

        internal sealed class PairCopier : FSharpFunc<Tuple<string, string[]>, Tuple<string, string[]>>
        {
            internal PairCopier()
            {
            }

            /// <summary>
            /// Builds a new tuple over the same key and the same array reference; the array itself
            /// is not copied.
            /// </summary>
            public override Tuple<string, string[]> Invoke(Tuple<string, string[]> pair)
            {
                var key = pair.Item1;
                var names = pair.Item2;
                return new Tuple<string, string[]>(key, names);
            }
        }

        /// <summary>
        /// Regroups (key, first, second) into (key, (first, second)), the value shape
        /// EquipTypInfoDict holds per type.
        /// </summary>
        internal sealed class TripleToNestedPair : FSharpFunc<Tuple<int, int[], int[]>, Tuple<int, Tuple<int[], int[]>>>
        {
            internal TripleToNestedPair()
            {
            }

            public override Tuple<int, Tuple<int[], int[]>> Invoke(Tuple<int, int[], int[]> triple)
            {
                var key = triple.Item1;
                var firstValues = triple.Item2;
                var secondValues = triple.Item3;
                return new Tuple<int, Tuple<int[], int[]>>(key, new Tuple<int[], int[]>(firstValues, secondValues));
            }
        }

        /// <summary>
        /// Replaces an integer key with its pair of level arrays from the captured dictionary; a
        /// key missing from the dictionary throws.
        /// </summary>
        internal sealed class EquipLevelLookup : FSharpFunc<Tuple<EquipTyp, int>, Tuple<EquipTyp, Tuple<int[], int[]>>>
        {
            public IDictionary<int, Tuple<int[], int[]>> valueDict;

            internal EquipLevelLookup(IDictionary<int, Tuple<int[], int[]>> valueDict)
            {
                this.valueDict = valueDict;
            }

            public override Tuple<EquipTyp, Tuple<int[], int[]>> Invoke(Tuple<EquipTyp, int> pair)
            {
                var typ = pair.Item1;
                var key = pair.Item2;
                return new Tuple<EquipTyp, Tuple<int[], int[]>>(typ, valueDict[key]);
            }
        }

        internal sealed class LightSkillNameMatch : FSharpFunc<string, bool>
        {
            public string name;

            internal LightSkillNameMatch(string name)
            {
                this.name = name;
            }

            public override bool Invoke(string other)
            {
                return string.Equals(name, other);
            }
        }

        internal sealed class HeavySkillNameMatch : FSharpFunc<string, bool>
        {
            public string name;

            internal HeavySkillNameMatch(string name)
            {
                this.name = name;
            }

            public override bool Invoke(string other)
            {
                return string.Equals(name, other);
            }
        }

        /// <summary>
        /// Condition 0 drops names listed in OnlyLightSkillNames, condition 1 drops those in
        /// OnlyHeavySkillNames, and every other value keeps all names. Example: under condition 0,
        /// a name listed only in OnlyHeavySkillNames still passes.
        /// </summary>
        internal sealed class EquipCondSkillFilter : FSharpFunc<string, bool>
        {
            public int equipCond;

            internal EquipCondSkillFilter(int equipCond)
            {
                this.equipCond = equipCond;
            }

            public override bool Invoke(string name)
            {
                switch (equipCond)
                {
                    case 0:
                        return !Utils.exists<string>().Invoke(new LightSkillNameMatch(name)).Invoke(EquipSkillMod.OnlyLightSkillNames);
                    case 1:
                        return !Utils.exists<string>().Invoke(new HeavySkillNameMatch(name)).Invoke(EquipSkillMod.OnlyHeavySkillNames);
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Rejects the single skill name given by the literal below, using an ordinal comparison;
        /// rdmSkillName applies it on every draw.
        /// </summary>
        internal sealed class NotShieldSkill : FSharpFunc<string, bool>
        {
            internal NotShieldSkill()
            {
            }

            public override bool Invoke(string name)
            {
                return !string.Equals(name, "盾运用");
            }
        }

        internal sealed class NotEqualNamePredicate : FSharpFunc<string, bool>
        {
            public string name;

            internal NotEqualNamePredicate(string name)
            {
                this.name = name;
            }

            public override bool Invoke(string other)
            {
                return !string.Equals(name, other);
            }
        }

        /// <summary>
        /// Leaves each index unchanged, so the list built from the variant count holds the indices
        /// themselves.
        /// </summary>
        internal sealed class IdentityIndex : FSharpFunc<int, int>
        {
            internal IdentityIndex()
            {
            }

            public override int Invoke(int index)
            {
                return Operators.Identity<int>(index);
            }
        }

        /// <summary>
        /// Excludes the ignored variant index when rdmSkillName draws again within the ignored
        /// skill.
        /// </summary>
        internal sealed class NotEqualIndexPredicate : FSharpFunc<int, bool>
        {
            public int index;

            internal NotEqualIndexPredicate(int index)
            {
                this.index = index;
            }

            public override bool Invoke(int other)
            {
                return !(index == other);
            }
        }
    }
}
