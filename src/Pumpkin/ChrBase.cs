/*
 * Holds one immutable bundle of character base values: experience, a step name, a required right
 * and optional left weapon sound pair, a minimum distance, an optional element, an attribute map,
 * an armor code and two weapon types. The constructor sets every field once, and read-only
 * properties expose them. Two instances with equal fields compare equal and hash alike. The
 * comparer-taking Equals and GetHashCode use the given IEqualityComparer, while Equals(ChrBase)
 * and the parameterless overrides rely on F# generic equality. Two helpers tell whether a hand
 * counts as empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ChrBase : IEquatable<ChrBase>, IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int expValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string stepName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tuple<int, int> rightWeaponSound;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<Tuple<int, int>> leftWeaponSound;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal float minDistance;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<Element> elementOption;

        /// <summary>
        /// Compared and hashed through F# generic equality, so whether two maps with the same
        /// entries match depends on the concrete dictionary type passed in.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IDictionary<Attr, float> attributeMap;

        /// <summary>
        /// Holds the codes listed in the Armor enum below, but as a plain int, so any other value
        /// is stored as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int armorType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WeaponType rightWeaponType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WeaponType leftWeaponType;

        /// <summary>
        /// The values stored in armorType.
        /// </summary>
        public enum Armor { Heavy = 0, Light = 1 }

        /// <summary>
        /// Field indexes 0 to 9 give each property's position in the record, matching the
        /// constructor's parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Experience => this.expValue;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string StepName => this.stepName;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Tuple<int, int> rWpSound => this.rightWeaponSound;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<Tuple<int, int>> lWpSound => this.leftWeaponSound;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public float minDis => this.minDistance;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpOption<Element> ElementOption => this.elementOption;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public IDictionary<Attr, float> attrDict => this.attributeMap;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public int armorTyp => this.armorType;

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public WeaponType RightWeaponType => this.rightWeaponType;

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public WeaponType LeftWeaponType => this.leftWeaponType;

        /// <summary>
        /// Stores every argument as given, without checks; attrDict keeps the caller's reference,
        /// so later changes to that map also change this instance's equality and hash.
        /// </summary>
        public ChrBase(int exp, string step, Tuple<int, int> rWpSound, FSharpOption<Tuple<int, int>> lWpSound, float minDis, FSharpOption<Element> ele, IDictionary<Attr, float> attrDict, int armorTyp, WeaponType rWpTyp, WeaponType lWpTyp)
        {
            this.expValue = exp;
            this.stepName = step;
            this.rightWeaponSound = rWpSound;
            this.leftWeaponSound = lWpSound;
            this.minDistance = minDis;
            this.elementOption = ele;
            this.attributeMap = attrDict;
            this.armorType = armorTyp;
            this.rightWeaponType = rWpTyp;
            this.leftWeaponType = lWpTyp;
        }

        public override string ToString()
        {
            // Uses F#'s %+A structured formatting, so the text lists each field with its value.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ChrBase, string>>(new PrintfFormat<FSharpFunc<ChrBase, string>, Unit, string, string, ChrBase>("%+A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // Each step computes num = -1640531527 + (fieldHash + (num << 6) + (num >> 2))
                // with unchecked wraparound, folding fields from leftWeaponType back to expValue;
                // from num = 0 and a left weapon value v, the first step gives -1640531527 + v.
                num = -1640531527 + ((int)this.leftWeaponType + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((int)this.rightWeaponType + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.armorType + ((num << 6) + (num >> 2)));
                // Map, element, distance and left-sound hashes go through the supplied comparer,
                // so a different comparer can give a different result for the same record.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IDictionary<Attr, float>>(comp, this.attributeMap) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Element>>(comp, this.elementOption) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.minDistance) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Tuple<int, int>>>(comp, this.leftWeaponSound) + ((num << 6) + (num >> 2)));
                Tuple<int, int> tuple = this.rightWeaponSound;
                int item = tuple.Item1;
                int item2 = tuple.Item2;
                // The right sound pair is hashed inline as (Item1 * 33) XOR Item2, because + binds
                // tighter than ^; for the pair (2, 3) this is 66 ^ 3 = 65.
                num = -1640531527 + (((item << 5) + item ^ item2) + ((num << 6) + (num >> 2)));
                string text = this.stepName;
                // A null step name hashes to 0, which keeps two records with null names, equal
                // under string.Equals, on the same hash.
                int textHash = (text != null) ? text.GetHashCode() : 0;
                num = -1640531527 + (textHash + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.expValue + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Uses the comparer overload with F#'s generic equality comparer, so both hash paths
            // follow one combination.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            bool result;
            if (this != null)
            {
                // Any argument that is not a ChrBase, including null, gives false.
                ChrBase chrBase = obj as ChrBase;
                if (chrBase != null)
                {
                    ChrBase obj2 = chrBase;
                    if (this.expValue == obj2.expValue)
                    {
                        if (string.Equals(this.stepName, obj2.stepName))
                        {
                            Tuple<int, int> tuple = this.rightWeaponSound;
                            Tuple<int, int> tuple2 = obj2.rightWeaponSound;
                            int item = tuple.Item1;
                            int item2 = tuple.Item2;
                            int item3 = tuple2.Item1;
                            int item4 = tuple2.Item2;
                            // Compares the right sound pair item by item, then the optional left
                            // pair through the supplied comparer; each nested test stops at its
                            // first mismatch.
                            if (item == item3 && item2 == item4 && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Tuple<int, int>>>(comp, this.leftWeaponSound, obj2.leftWeaponSound))
                            {
                                // The distance is compared with ==, so two NaN distances make this
                                // overload return false.
                                if (this.minDistance == obj2.minDistance && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Element>>(comp, this.elementOption, obj2.elementOption) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IDictionary<Attr, float>>(comp, this.attributeMap, obj2.attributeMap))
                                {
                                    if (this.armorType == obj2.armorType)
                                    {
                                        if (this.rightWeaponType == obj2.rightWeaponType)
                                        {
                                            return this.leftWeaponType == obj2.leftWeaponType;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                result = false;
            }
            else
            {
                result = (obj == null);
            }
            return result;
        }

        /// <summary>
        /// Returns true only for Fist or Magic on the left hand; every other WeaponType counts as a
        /// held weapon.
        /// </summary>
        public bool islHandEmp => this.leftWeaponType == WeaponType.Fist || this.leftWeaponType == WeaponType.Magic;

        /// <summary>
        /// Same rule for the right hand.
        /// </summary>
        public bool isrHandEmp => this.rightWeaponType == WeaponType.Fist || this.rightWeaponType == WeaponType.Magic;

        /// <summary>
        /// Uses F# ER equality for the tuple, option and map fields, which treats NaN as equal to
        /// NaN inside them.
        /// </summary>
        public bool Equals(ChrBase obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (this.expValue == obj.expValue)
                    {
                        if (string.Equals(this.stepName, obj.stepName))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<int, int>>(this.rightWeaponSound, obj.rightWeaponSound))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Tuple<int, int>>>(this.leftWeaponSound, obj.leftWeaponSound))
                                {
                                    float num = this.minDistance;
                                    float num2 = obj.minDistance;
                                    // Two NaN distances count as equal here, so a record holding
                                    // NaN still equals itself, unlike under the comparer overload.
                                    if ((float.IsNaN(num) && float.IsNaN(num2)) || num == num2)
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Element>>(this.elementOption, obj.elementOption) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IDictionary<Attr, float>>(this.attributeMap, obj.attributeMap))
                                        {
                                            if (this.armorType == obj.armorType)
                                            {
                                                if (this.rightWeaponType == obj.rightWeaponType)
                                                {
                                                    return this.leftWeaponType == obj.leftWeaponType;
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                }
                                // Also reached when minDistance differs, because that branch has
                                // no return of its own.
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            // Delegates to the typed Equals, so object equality follows its rules, including the
            // NaN case for minDistance.
            ChrBase chrBase = obj as ChrBase;
            if (chrBase != null)
            {
                return this.Equals(chrBase);
            }
            return false;
        }
    }
}
