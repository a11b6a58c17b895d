/*
 * Defines two immutable-by-default F# record types that describe equipment: EquipBase holds a
 * type, slot index, icon and level range, and EquipPlus holds a concrete piece with its level,
 * defense, skill and recast count. Each type gives structural equality and hashing over every
 * field, and EquipPlus also gives a total ordering. Small derived properties map the equipment
 * type to flags such as equipCond, canMultiple and isMagicDef by switching on the enum's hash
 * value. ToString on both uses the F# "%+A" formatter, so output follows the record field order
 * set by the CompilationMapping indices.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    /// <summary>
    /// Record of static equipment data; no setters exist, so the five fields are fixed by the
    /// constructor and equality and hashing stay stable for the object's lifetime.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class EquipBase : IEquatable<EquipBase>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Backing value for typ; equipCond and canMultiple derive their answers from it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal EquipTyp equipType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int slotIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Sprite icon;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int minLevel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int maxLevel;

        /// <summary>
        /// The Field indices 0 to 4 fix the record's field order, which the "%+A" formatter in
        /// ToString follows.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public EquipTyp typ
        {
            get
            {
                return equipType;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int idx
        {
            get
            {
                return slotIndex;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Sprite sprite
        {
            get
            {
                return icon;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int lvMin
        {
            get
            {
                return minLevel;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int lvMax
        {
            get
            {
                return maxLevel;
            }
        }

        /// <summary>
        /// Arguments are stored as given with no range check, so lvMin greater than lvMax or a null
        /// sprite are accepted.
        /// </summary>
        public EquipBase(EquipTyp typ, int idx, Sprite sprite, int lvMin, int lvMax)
        {
            equipType = typ;
            slotIndex = idx;
            icon = sprite;
            minLevel = lvMin;
            maxLevel = lvMax;
        }

        /// <summary>
        /// Builds the text through the F# printf machinery with "%+A", which prints the record
        /// structurally with its field names.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EquipBase, string>>(new PrintfFormat<FSharpFunc<EquipBase, string>, Unit, string, string, EquipBase>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds the fields from last to first into one running value; each step adds a constant,
        /// the field's hash and two shifted copies of the previous value, so field order affects
        /// the result.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // Worked start: num is 0, so for maxLevel 5 this yields -1640531527 + 5 =
                // -1640531522, which then feeds the shifts of the next step.
                num = -1640531527 + (maxLevel + ((num << 6) + (num >> 2)));
                num = -1640531527 + (minLevel + ((num << 6) + (num >> 2)));
                // The icon is hashed through comp, so the caller's comparer decides how the Sprite
                // contributes.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Sprite>(comp, icon) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (slotIndex + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((int)equipType + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Uses the F# generic equality comparer so the parameterless hash agrees with the
        /// comparer-based overload.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-aware equality: obj must be an EquipBase and all five fields must match, with
        /// the icon compared through comp and the others by value.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                EquipBase equipBase = obj as EquipBase;
                if (equipBase != null)
                {
                    EquipBase equipBase2 = equipBase;
                    if (equipType == equipBase2.equipType)
                    {
                        if (slotIndex == equipBase2.slotIndex)
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Sprite>(comp, icon, equipBase2.icon))
                            {
                                if (minLevel == equipBase2.minLevel)
                                {
                                    return maxLevel == equipBase2.maxLevel;
                                }
                            }
                        }
                    }
                }

                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Non-EquipBase or null arguments give false; otherwise the typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            EquipBase equipBase = obj as EquipBase;
            if (equipBase != null)
            {
                return Equals(equipBase);
            }
            return false;
        }

        /// <summary>
        /// Maps the equipment type to 1 for the light group and hood, 0 for the heavy group,
        /// pauldron and helmet, and -1 for anything else not caught below.
        /// </summary>
        public int equipCond
        {
            get
            {
                EquipTyp equipTyp = equipType;
                switch (equipTyp)
                {
                    case EquipTyp.lightPants:
                    case EquipTyp.lightBoots:
                    case EquipTyp.lightArmor:
                    case EquipTyp.hood:
                        return 1;
                    case EquipTyp.heavyPants:
                    case EquipTyp.heavyBoots:
                    case EquipTyp.heavyArmor:
                    case EquipTyp.pauldron:
                    case EquipTyp.helmet:
                        return 0;
                }
                // Types not listed above fall through here: a hash of 12 gives 1, 13 gives 0, and
                // every other value gives -1.
                switch (equipTyp.GetHashCode() - 12)
                {
                    case 0:
                        return 1;
                    case 1:
                        return 0;
                }
                return -1;
            }
        }

        /// <summary>
        /// Typed equality used by Equals(object); same field checks as the comparer overload, but
        /// the icon uses F# ER equality instead of a supplied comparer.
        /// </summary>
        public bool Equals(EquipBase obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (equipType == obj.equipType)
                    {
                        if (slotIndex == obj.slotIndex)
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Sprite>(icon, obj.icon))
                            {
                                if (minLevel == obj.minLevel)
                                {
                                    return maxLevel == obj.maxLevel;
                                }
                            }
                        }
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// True only when the type's hash value is 11; every other type yields false.
        /// </summary>
        public bool canMultiple
        {
            get
            {
                switch (equipType.GetHashCode() - 11)
                {
                    case 0:
                        return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Record for one concrete equipment piece; unlike EquipBase, skillName and recastTimes can be
    /// reassigned after construction, and it supports ordering as well as equality.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class EquipPlus : IEquatable<EquipPlus>, System.Collections.IStructuralEquatable, IComparable<EquipPlus>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Pairs an equipment type with an int; ordering, hashing and equality treat both items,
        /// type first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tuple<EquipTyp, int> nameInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int level;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int defense;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int skillLevel;

        /// <summary>
        /// Public and writable through skillName; it takes part in equality, hashing and ordering,
        /// so changing it alters those results for an instance already held in a hashed or sorted
        /// collection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Tuple<string, int> skillData;

        /// <summary>
        /// Writable through recastTimes and included in equality, hashing and ordering, with the
        /// same caution as skillData.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int recastCount;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Tuple<EquipTyp, int> name
        {
            get
            {
                return nameInfo;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int lv
        {
            get
            {
                return level;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int def
        {
            get
            {
                return defense;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int skillLv
        {
            get
            {
                return skillLevel;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public Tuple<string, int> skillName
        {
            get
            {
                return skillData;
            }
            set
            {
                skillData = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int recastTimes
        {
            get
            {
                return recastCount;
            }
            set
            {
                recastCount = value;
            }
        }

        /// <summary>
        /// Stores every argument unchecked; the tuples are kept by reference and their items are
        /// read later during comparison and hashing.
        /// </summary>
        public EquipPlus(Tuple<EquipTyp, int> name, int lv, int def, int skillLv, Tuple<string, int> skillName, int recastTimes)
        {
            nameInfo = name;
            level = lv;
            defense = def;
            skillLevel = skillLv;
            skillData = skillName;
            recastCount = recastTimes;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EquipPlus, string>>(new PrintfFormat<FSharpFunc<EquipPlus, string>, Unit, string, string, EquipPlus>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Lexicographic order over the fields in declaration order: type, name int, level,
        /// defense, skill level, skill string, skill int, then recast count; the first nonzero
        /// comparison wins.
        /// </summary>
        public int CompareTo(EquipPlus obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Types are compared as ints; e.g. type 2 against type 5 returns a negative
                    // value and no later field is examined.
                    int num = ((int)nameInfo.Item1).CompareTo((int)obj.nameInfo.Item1);
                    if (num == 0)
                    {
                        num = nameInfo.Item2.CompareTo(obj.nameInfo.Item2);
                    }
                    if (num != 0)
                    {
                        return num;
                    }
                    num = level.CompareTo(obj.level);
                    if (num != 0)
                    {
                        return num;
                    }
                    num = defense.CompareTo(obj.defense);
                    if (num != 0)
                    {
                        return num;
                    }
                    num = skillLevel.CompareTo(obj.skillLevel);
                    if (num != 0)
                    {
                        return num;
                    }
                    // Skill names are compared ordinally by character code, so "B" sorts before
                    // "a"; only when the names match does the skill int decide.
                    num = string.CompareOrdinal(skillData.Item1, obj.skillData.Item1);
                    if (num == 0)
                    {
                        num = skillData.Item2.CompareTo(obj.skillData.Item2);
                    }
                    if (num != 0)
                    {
                        return num;
                    }
                    return recastCount.CompareTo(obj.recastCount);
                }
                // A non-null instance sorts after a null argument.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// A non-EquipPlus argument raises InvalidCastException from the cast; a null argument
        /// casts to null and so yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((EquipPlus)obj);
        }

        /// <summary>
        /// comp is not consulted; the result always matches CompareTo(EquipPlus).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            EquipPlus equipPlus = (EquipPlus)obj;
            return CompareTo(equipPlus);
        }

        /// <summary>
        /// Same fold as EquipBase, from recastCount back to nameInfo; each tuple is first reduced
        /// to one int as firstHash * 33 XOR secondItem.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (recastCount + ((num << 6) + (num >> 2)));
                string text = skillData.Item1;
                // A null skill name contributes 0 instead of calling GetHashCode on it.
                int textHash = (text == null) ? 0 : text.GetHashCode();
                // Worked example: a text hash of 4 with Item2 of 1 gives (4 << 5) + 4 = 132, then
                // 132 ^ 1 = 133 is folded in.
                num = -1640531527 + ((((textHash << 5) + textHash) ^ skillData.Item2) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (skillLevel + ((num << 6) + (num >> 2)));
                num = -1640531527 + (defense + ((num << 6) + (num >> 2)));
                num = -1640531527 + (level + ((num << 6) + (num >> 2)));
                // The enum's int value serves as its hash; type 3 with index 2 gives 99 ^ 2 = 97.
                int typeHash = (int)nameInfo.Item1;
                num = -1640531527 + ((((typeHash << 5) + typeHash) ^ nameInfo.Item2) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares tuple items directly rather than the tuples, using string.Equals for the skill
        /// name, which is ordinal and treats two nulls as equal.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                EquipPlus equipPlus = obj as EquipPlus;
                if (equipPlus != null)
                {
                    EquipPlus equipPlus2 = equipPlus;
                    Tuple<EquipTyp, int> tuple = nameInfo;
                    Tuple<EquipTyp, int> tuple2 = equipPlus2.nameInfo;
                    EquipTyp item = tuple.Item1;
                    int item2 = tuple.Item2;
                    EquipTyp item3 = tuple2.Item1;
                    int item4 = tuple2.Item2;
                    if (item == item3 && item2 == item4)
                    {
                        if (level == equipPlus2.level)
                        {
                            if (defense == equipPlus2.defense)
                            {
                                if (skillLevel == equipPlus2.skillLevel)
                                {
                                    Tuple<string, int> tuple4 = skillData;
                                    Tuple<string, int> tuple5 = equipPlus2.skillData;
                                    string item5 = tuple4.Item1;
                                    int item6 = tuple4.Item2;
                                    string item7 = tuple5.Item1;
                                    int item8 = tuple5.Item2;
                                    if (string.Equals(item5, item7) && item6 == item8)
                                    {
                                        return recastCount == equipPlus2.recastCount;
                                    }
                                }
                            }
                        }
                    }
                }

                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// True when the type's hash value is 10 or 11, false for all others.
        /// </summary>
        public bool isMagicDef
        {
            get
            {
                switch (nameInfo.Item1.GetHashCode() - 10)
                {
                    case 0:
                    case 1:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Typed equality behind Equals(object); the two tuple fields are compared structurally
        /// with F# ER equality and the ints by value.
        /// </summary>
        public bool Equals(EquipPlus obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<EquipTyp, int>>(nameInfo, obj.nameInfo))
                    {
                        if (level == obj.level)
                        {
                            if (defense == obj.defense)
                            {
                                if (skillLevel == obj.skillLevel)
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<string, int>>(skillData, obj.skillData))
                                    {
                                        return recastCount == obj.recastCount;
                                    }
                                }
                            }
                        }
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Null or non-EquipPlus arguments give false without reaching the field checks.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            EquipPlus equipPlus = obj as EquipPlus;
            if (equipPlus != null)
            {
                return Equals(equipPlus);
            }
            return false;
        }
    }
}
