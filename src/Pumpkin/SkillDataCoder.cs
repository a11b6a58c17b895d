/*
 * Defines two data types: SkillData, a skill record with optional parry and dodge chances, and
 * AtkInfo, which carries fitness, a name pair, a level and a per-Attr table of number pairs. Both
 * implement structural equality and hashing over all their fields in the style of F# records,
 * using F# LanguagePrimitives for the option, tuple and dictionary members. SkillData is also
 * totally ordered field by field. AtkInfo turns into a delimited string through Serializer and
 * back: Serialize writes four parts and Deserialize splits them, keeping only the first half of
 * the name pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Pumpkin
{
    /// <summary>
    /// Equality, hashing and ordering all cover the same eight fields, so two instances that
    /// compare as 0 are also Equals and hash alike.
    /// </summary>
    [Serializable]
    public sealed class SkillData : IEquatable<SkillData>, IStructuralEquatable, IComparable<SkillData>, IComparable, IStructuralComparable
    {
        internal string skillName;
        internal InitPlace placeKind;
        internal bool canAtk;

        /// <summary>
        /// Left null, these mean None; the generic comparer then orders them before any Some value.
        /// </summary>
        internal FSharpOption<float> parryChance;
        internal FSharpOption<float> dodgeChance;

        internal bool magicOnlyFlag;
        internal int magicPower;
        internal int buffPower;

        public string name => skillName;
        public InitPlace placeTyp => placeKind;
        public bool canAtked => canAtk;

        public FSharpOption<float> parry => parryChance;
        public FSharpOption<float> dge => dodgeChance;

        public bool isMagicOnly => magicOnlyFlag;
        public int magicValue => magicPower;
        public int buffValue => buffPower;

        public SkillData(string name, InitPlace placeTyp, bool canAtked,
           FSharpOption<float> parry, FSharpOption<float> dge, bool isMagicOnly, int magicValue, int buffValue)
        {
            this.skillName = name;
            this.placeKind = placeTyp;

            this.canAtk = canAtked;
            this.parryChance = parry;
            this.dodgeChance = dge;

            this.magicOnlyFlag = isMagicOnly;
            this.magicPower = magicValue;
            this.buffPower = buffValue;
        }

        /// <summary>
        /// Formats through F# printf "%+A", which prints the record structure with its field
        /// values.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SkillData, string>>(
                new PrintfFormat<FSharpFunc<SkillData, string>, Unit, string, string, SkillData>("%+A")).Invoke(this);

        public int CompareTo(SkillData obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a SkillData, unlike Equals(object),
        /// which just returns false.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((SkillData)obj);

        /// <summary>
        /// The fields decide the order in declaration order, and the first non-zero result wins:
        /// comparing skills named "Fire" and "Ice" returns a negative value from the name alone,
        /// whatever their powers. A null argument returns 1, so any instance sorts after null.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SkillData other = (SkillData)obj;
            if (other == null)
            {
                return 1;
            }

            // Ordinal comparison is culture-independent and ranks a null name before any non-null
            // name.
            int result = string.CompareOrdinal(skillName, other.skillName);
            if (result != 0) return result;

            // The enum is ordered by its underlying integer, not by member name.
            result = ((int)placeKind).CompareTo((int)other.placeKind);
            if (result != 0) return result;

            // For bools, false orders before true.
            result = canAtk.CompareTo(other.canAtk);
            if (result != 0) return result;

            result = LanguagePrimitives.GenericComparisonWithComparer(comp, parryChance, other.parryChance);
            if (result != 0) return result;

            result = LanguagePrimitives.GenericComparisonWithComparer(comp, dodgeChance, other.dodgeChance);
            if (result != 0) return result;

            result = magicOnlyFlag.CompareTo(other.magicOnlyFlag);
            if (result != 0) return result;

            result = magicPower.CompareTo(other.magicPower);
            if (result != 0) return result;

            return buffPower.CompareTo(other.buffPower);
        }

        /// <summary>
        /// Shifts the running hash left by 6 and right by 2, then adds the value and the constant;
        /// overflow wraps in the default unchecked context. Starting from 0 with value 5, this
        /// gives -1640531527 + 5 = -1640531522.
        /// </summary>
        private static int CombineHash(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

        /// <summary>
        /// Fields are folded in reverse declaration order, starting from 0; this covers exactly the
        /// fields Equals compares.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = CombineHash(hash, buffPower);
            hash = CombineHash(hash, magicPower);
            hash = CombineHash(hash, magicOnlyFlag ? 1 : 0);
            hash = CombineHash(hash, LanguagePrimitives.GenericHashWithComparer(comp, dodgeChance));
            hash = CombineHash(hash, LanguagePrimitives.GenericHashWithComparer(comp, parryChance));
            hash = CombineHash(hash, canAtk ? 1 : 0);
            hash = CombineHash(hash, (int)placeKind);
            // A null name adds 0, so it never throws.
            hash = CombineHash(hash, skillName == null ? 0 : skillName.GetHashCode());
            return hash;
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// The 'as' cast makes a null or another type yield false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            SkillData other = obj as SkillData;
            if (other == null)
            {
                return false;
            }
            return string.Equals(skillName, other.skillName)
                && placeKind == other.placeKind
                && canAtk == other.canAtk
                && LanguagePrimitives.GenericEqualityWithComparer(comp, parryChance, other.parryChance)
                && LanguagePrimitives.GenericEqualityWithComparer(comp, dodgeChance, other.dodgeChance)
                && magicOnlyFlag == other.magicOnlyFlag
                && magicPower == other.magicPower
                && buffPower == other.buffPower;
        }

        /// <summary>
        /// Option fields use F#'s equivalence-relation equality here, not a comparer the caller
        /// passes in.
        /// </summary>
        public bool Equals(SkillData obj)
        {
            if (obj == null)
            {
                return false;
            }
            return string.Equals(skillName, obj.skillName)
                && placeKind == obj.placeKind
                && canAtk == obj.canAtk
                && LanguagePrimitives.GenericEqualityER(parryChance, obj.parryChance)
                && LanguagePrimitives.GenericEqualityER(dodgeChance, obj.dodgeChance)
                && magicOnlyFlag == obj.magicOnlyFlag
                && magicPower == obj.magicPower
                && buffPower == obj.buffPower;
        }

        public override bool Equals(object obj)
        {
            SkillData other = obj as SkillData;
            return other != null && Equals(other);
        }
    }

    /// <summary>
    /// Unlike SkillData, it has equality but no ordering. Fitness is the only field with a setter,
    /// and it feeds both Equals and GetHashCode, so changing it changes the hash of an instance
    /// already stored in a hashed collection.
    /// </summary>
    [Serializable]
    public sealed class AtkInfo : IEquatable<AtkInfo>, IStructuralEquatable
    {
        public int FitnessValue;
        internal Tuple<string, FSharpOption<string>> nameInfo;
        internal int levelValue;
        /// <summary>
        /// Each Attr maps to an (int, float) pair; equality and hashing compare the table's
        /// contents through the generic comparer, not by reference.
        /// </summary>
        internal IDictionary<Attr, Tuple<int, float>> attrTable;

        public int fitness
        {
            get { return FitnessValue; }
            set { FitnessValue = value; }
        }
        public Tuple<string, FSharpOption<string>> name => nameInfo;
        public int lv => levelValue;
        public IDictionary<Attr, Tuple<int, float>> attrDict => attrTable;

        public AtkInfo(int fitness, Tuple<string, FSharpOption<string>> name, int lv, IDictionary<Attr, Tuple<int, float>> attrDict)
        {
            this.FitnessValue = fitness;
            this.nameInfo = name;
            this.levelValue = lv;
            this.attrTable = attrDict;
        }

        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AtkInfo, string>>(
                new PrintfFormat<FSharpFunc<AtkInfo, string>, Unit, string, string, AtkInfo>("%+A")).Invoke(this);

        private static int CombineHash(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Folds the table, level, name and fitness, in reverse declaration order.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = CombineHash(hash, LanguagePrimitives.GenericHashWithComparer(comp, attrTable));
            hash = CombineHash(hash, levelValue);
            // nameInfo must be non-null; a null tuple throws NullReferenceException here and in
            // both Equals overloads.
            string firstName = nameInfo.Item1;
            int nameHash = firstName == null ? 0 : firstName.GetHashCode();
            // Mixes the two name parts the way a tuple hash does: the first part's hash times 33
            // ((h << 5) + h), XORed with the option's hash. For nameHash 2 this gives 66 before
            // the XOR.
            hash = CombineHash(hash, ((nameHash << 5) + nameHash) ^ LanguagePrimitives.GenericHashWithComparer(comp, nameInfo.Item2));
            hash = CombineHash(hash, FitnessValue);
            return hash;
        }

        public override bool Equals(object obj)
        {
            AtkInfo other = obj as AtkInfo;
            return other != null && Equals(other);
        }
        /// <summary>
        /// Compares the name tuple part by part, so a null first name equals another null first
        /// name.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            AtkInfo other = obj as AtkInfo;
            if (other == null)
            {
                return false;
            }
            return FitnessValue == other.FitnessValue
                && string.Equals(nameInfo.Item1, other.nameInfo.Item1)
                && LanguagePrimitives.GenericEqualityWithComparer(comp, nameInfo.Item2, other.nameInfo.Item2)
                && levelValue == other.levelValue
                && LanguagePrimitives.GenericEqualityWithComparer(comp, attrTable, other.attrTable);
        }

        /// <summary>
        /// Compares the whole name tuple and the dictionary with F# generic structural equality.
        /// </summary>
        public bool Equals(AtkInfo obj)
        {
            if (obj == null)
            {
                return false;
            }
            return FitnessValue == obj.FitnessValue
                && LanguagePrimitives.GenericEqualityER(nameInfo, obj.nameInfo)
                && levelValue == obj.levelValue
                && LanguagePrimitives.GenericEqualityER(attrTable, obj.attrTable);
        }

        /// <summary>
        /// Builds a new instance on every access, with an empty name, None, level 0 and an empty
        /// attribute table.
        /// </summary>
        public static AtkInfo Empty => new AtkInfo(0, new Tuple<string, FSharpOption<string>>("", null), 0, new Dictionary<Attr, Tuple<int, float>>());
        /// <summary>
        /// Only fitness, name.Item1, lv and the table are written, so the optional second name part
        /// is lost on a round trip. For Deserialize to split the text back into exactly these four
        /// parts, name.Item1 must not contain Serializer.FirstSeparator.
        /// </summary>
        public string Serialize
        {
            get
            {
                // Turns each dictionary entry into an (Attr, (int, float)) tuple, in the
                // dictionary's enumeration order.
                IEnumerable<Tuple<Attr, Tuple<int, float>>> attrTuples =
                    SeqModule.Map(
                        new Bootstrap.BalanceTables2.AttrEntryToTuple(),
                            attrTable);
                // Materialises the tuples into an array, maps each to an object and hands the
                // result to Serializer.SerializeArray to become one string.
                var attrDictStr =
                    Serializer.SerializeArray(
                    Utils.op_BarGreaterGreater<Tuple<Attr, Tuple<int, float>>, object>(
                        Utils.toArray<Tuple<Attr, Tuple<int, float>>>().Invoke(attrTuples),
                        new Bootstrap.BalanceTables2.TupleToObject()));
                // Invariant culture keeps the numbers free of locale-specific formatting, matching
                // the parsing in Deserialize.
                return Serializer.FirstSeparator.join(new string[]{
                    string.Format(CultureInfo.InvariantCulture, "{0}", fitness),
                    name.Item1,
                    string.Format(CultureInfo.InvariantCulture, "{0}", lv),
                    attrDictStr
                });
            }
        }
        /// <summary>
        /// Expects at least four separator-delimited parts, in the order Serialize writes them;
        /// fewer parts throw IndexOutOfRangeException, and a bad number makes ParseInt32 throw. The
        /// second name part always comes back as None. The table is built with F#'s dict, which
        /// gives a read-only dictionary, unlike the mutable Dictionary that Empty supplies.
        /// </summary>
        public static AtkInfo Deserialize(string str)
        {
            var strs = Serializer.FirstSeparator.split(str);
            return new AtkInfo(
                    LanguagePrimitives.ParseInt32(
                        strs[0]),
                new Tuple<string, FSharpOption<string>>(strs[1], null),
                LanguagePrimitives.ParseInt32(
                        strs[2]),
                ExtraTopLevelOperators.CreateDictionary<Attr, Tuple<int, float>>(
                               Serializer.DeserializeArray<Tuple<Attr, Tuple<int, float>>>(strs[3])));
        }
    }

}
