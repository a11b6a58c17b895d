/*
 * Stores a fixed set of seven tuning values (six floats and one int count) as an immutable F#
 * record with structural equality, hashing and ordering. The constructor or the static Create sets
 * the values once, and read-only properties expose them. Every ordering, equality and hash method
 * walks the same seven fields. Ordering is lexicographic in declaration order. The overloads that
 * take an IComparer or IEqualityComparer let F# structural comparison supply its own rules for the
 * float fields.
 */
namespace Pumpkin
{
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// SourceConstructFlags.RecordType marks the class as an F# record, so F# code sees it as a
    /// record with the seven fields numbered 0 to 6 on the properties below.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ChrAiSettings : IEquatable<ChrAiSettings>, IStructuralEquatable, IComparable<ChrAiSettings>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The backing fields are hidden from the debugger so that only the public properties show.
        /// In this class only the constructor assigns them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal float dodgeChcFactor;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal float parryChcFactor2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal float parrySuccessRate2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal float fakeChc2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal float ignoreChc2;
        /// <summary>
        /// This is the only integer field. Ordering compares it with plain less-than and
        /// greater-than tests, and hashing adds its value directly instead of passing it through
        /// the comparer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int attackCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal float attackInterval;

        /// <summary>
        /// The parameter order matches the field indices 0 to 6 on the properties and the order in
        /// which CompareTo checks the fields.
        /// </summary>
        public ChrAiSettings(float dgeChcFactor, float parryChcFactor, float parrySuccessRate, float fakeChc, float ignoreChc, int atkCnt, float atkInterval)
        {
            this.dodgeChcFactor = dgeChcFactor;
            this.parryChcFactor2 = parryChcFactor;
            this.parrySuccessRate2 = parrySuccessRate;
            this.fakeChc2 = fakeChc;
            this.ignoreChc2 = ignoreChc;
            this.attackCount = atkCnt;
            this.attackInterval = atkInterval;
        }

        public override string ToString()
        {
            // Formats the whole record with F# structured printing using the "%+A" format, so the
            // text shows each field by name rather than a type name.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ChrAiSettings, string>>(new PrintfFormat<FSharpFunc<ChrAiSettings, string>, Unit, string, string, ChrAiSettings>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders two records field by field and returns the first non-zero result. For example, if
        /// both dodgeChcFactor values are 0.5 and parryChcFactor2 is 0.2 against 0.3, the result is
        /// negative and the later five fields are never read.
        /// </summary>
        public int CompareTo(ChrAiSettings obj)
        {
            // A non-null instance sorts after a null argument (returns 1); the null-this branches
            // return -1 or 0 to keep that ordering symmetric.
            if (this != null)
            {
                if (obj != null)
                {
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    float a = this.dodgeChcFactor;
                    float f = obj.dodgeChcFactor;
                    // The first five float fields each go through F# generic comparison with the
                    // default comparer, which also gives a result when a NaN is involved.
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(genericComparer, a, f);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    IComparer comparer2 = LanguagePrimitives.GenericComparer;
                    float num3 = this.parryChcFactor2;
                    float num4 = obj.parryChcFactor2;
                    int num6 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer2, num3, num4);
                    if (num6 < 0)
                    {
                        return num6;
                    }
                    if (num6 > 0)
                    {
                        return num6;
                    }
                    IComparer comparer3 = LanguagePrimitives.GenericComparer;
                    float num7 = this.parrySuccessRate2;
                    float num8 = obj.parrySuccessRate2;
                    int num9 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer3, num7, num8);
                    if (num9 < 0)
                    {
                        return num9;
                    }
                    if (num9 > 0)
                    {
                        return num9;
                    }
                    IComparer comparer4 = LanguagePrimitives.GenericComparer;
                    float num10 = this.fakeChc2;
                    float num11 = obj.fakeChc2;
                    int num12 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer4, num10, num11);
                    if (num12 < 0)
                    {
                        return num12;
                    }
                    if (num12 > 0)
                    {
                        return num12;
                    }
                    IComparer comparer5 = LanguagePrimitives.GenericComparer;
                    float num13 = this.ignoreChc2;
                    float num14 = obj.ignoreChc2;
                    int num15 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer5, num13, num14);
                    if (num15 < 0)
                    {
                        return num15;
                    }
                    if (num15 > 0)
                    {
                        return num15;
                    }
                    IComparer comparer6 = LanguagePrimitives.GenericComparer;
                    int num16 = this.attackCount;
                    int num17 = obj.attackCount;
                    // The int field is compared directly, so the comparer fetched on the line
                    // above is not used for it.
                    int num18 = (num16 < num17) ? -1 : ((num16 > num17) ? 1 : 0);
                    if (num18 < 0)
                    {
                        return num18;
                    }
                    if (num18 > 0)
                    {
                        return num18;
                    }
                    IComparer comparer7 = LanguagePrimitives.GenericComparer;
                    float num19 = this.attackInterval;
                    float num20 = obj.attackInterval;
                    // The last float is tested with plain operators first. Only when all three
                    // tests are false, which happens when a NaN is present, is the decision passed
                    // to the generic comparer.
                    if (num19 < num20)
                    {
                        return -1;
                    }
                    if (num19 > num20)
                    {
                        return 1;
                    }
                    if (num19 != num20)
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer7, num19, num20);
                    }
                    return 0;
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of another type. A null argument
            // passes through as a null record and compares as less than this instance.
            return this.CompareTo((ChrAiSettings) obj);
        }

        /// <summary>
        /// Same field order and null rules as the typed CompareTo, but every float goes through
        /// CompareSingles with the caller's comparer. That way structural comparisons of containers
        /// holding this record use one consistent comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ChrAiSettings objB = (ChrAiSettings) obj;
            if (this != null)
            {
                if ((ChrAiSettings)obj != null)
                {
                    int num = CompareSingles(comp, this.dodgeChcFactor, objB.dodgeChcFactor);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num3 = CompareSingles(comp, this.parryChcFactor2, objB.parryChcFactor2);
                    if (num3 < 0)
                    {
                        return num3;
                    }
                    if (num3 > 0)
                    {
                        return num3;
                    }
                    int num4 = CompareSingles(comp, this.parrySuccessRate2, objB.parrySuccessRate2);
                    if (num4 < 0)
                    {
                        return num4;
                    }
                    if (num4 > 0)
                    {
                        return num4;
                    }
                    int num5 = CompareSingles(comp, this.fakeChc2, objB.fakeChc2);
                    if (num5 < 0)
                    {
                        return num5;
                    }
                    if (num5 > 0)
                    {
                        return num5;
                    }
                    int num6 = CompareSingles(comp, this.ignoreChc2, objB.ignoreChc2);
                    if (num6 < 0)
                    {
                        return num6;
                    }
                    if (num6 > 0)
                    {
                        return num6;
                    }
                    // attackCount ignores comp and uses a plain three-way integer test, as in the
                    // typed overload.
                    int num7 = (this.attackCount < objB.attackCount) ? -1 : ((this.attackCount > objB.attackCount) ? 1 : 0);
                    if (num7 < 0)
                    {
                        return num7;
                    }
                    if (num7 > 0)
                    {
                        return num7;
                    }
                    float x = this.attackInterval;
                    float y = objB.attackInterval;
                    // The last field's result is returned as is, so equal records end with 0 from
                    // here.
                    return CompareSingles(comp, x, y);
                }
                return 1;
            }
            if ((ChrAiSettings)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Gives a fast answer for ordinary floats by trying less-than, greater-than and equality
        /// in turn. For example, with x = 1.5 and y = 2.0 it returns -1 without touching comp.
        /// </summary>
        private static int CompareSingles(IComparer comp, float x, float y)
        {
            if (x < y)
            {
                return -1;
            }
            if (x > y)
            {
                return 1;
            }
            if (x == y)
            {
                return 0;
            }
            // Reached only when every test above is false, which means at least one argument is
            // NaN. The comparer then decides the order, and that order may differ from one
            // comparer to another.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comp, x, y);
        }

        /// <summary>
        /// Mixes the seven field hashes in reverse declaration order, from attackInterval to
        /// dodgeChcFactor. At each step the running value is shifted left by 6 and right by 2
        /// before the next hash and the constant are added, so swapping two field values normally
        /// changes the result.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            int num = 0;
            // num starts at 0, so the first step reduces to the constant plus the hash of
            // attackInterval. Later steps add shifted copies of the running value; for example, a
            // running value of 4 contributes (4 << 6) + (4 >> 2) = 256 + 1 = 257.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.attackInterval) + ((num << 6) + (num >> 2)));
            // int arithmetic here is unchecked by default, so sums that overflow wrap around
            // instead of throwing.
            num = -1640531527 + (this.attackCount + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.ignoreChc2) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.fakeChc2) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.parrySuccessRate2) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.parryChcFactor2) + ((num << 6) + (num >> 2)));
            return (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.dodgeChcFactor) + ((num << 6) + (num >> 2))));
        }

        public sealed override int GetHashCode()
        {
            // The parameterless hash uses the F# generic equality comparer, the same one the
            // default ordering and equality paths use.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for a null argument or one of another type. Otherwise every field must
        /// match under the supplied comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return (obj == null);
            }
            ChrAiSettings objB = obj as ChrAiSettings;
            if (objB == null)
            {
                return false;
            }
            ChrAiSettings y = objB;
            // The && chain stops at the first field that differs. Each value is boxed to object
            // before comp.Equals is called, so how NaN or signed zero compare depends on that
            // comparer.
            if (comp.Equals(this.dodgeChcFactor, y.dodgeChcFactor) && (comp.Equals(this.parryChcFactor2, y.parryChcFactor2) && (comp.Equals(this.parrySuccessRate2, y.parrySuccessRate2) && (comp.Equals(this.fakeChc2, y.fakeChc2) && (comp.Equals(this.ignoreChc2, y.ignoreChc2) && (comp.Equals(this.attackCount, y.attackCount) && comp.Equals(this.attackInterval, y.attackInterval)))))))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static factory with the same parameters and order as the constructor; it only forwards
        /// to it.
        /// </summary>
        public static ChrAiSettings Create(float dgeChcFactor, float parryChcFactor, float parrySuccessRate, float fakeChc, float ignoreChc, int atkCnt, float atkInterval)
        {
            return new ChrAiSettings(dgeChcFactor, parryChcFactor, parrySuccessRate, fakeChc, ignoreChc, atkCnt, atkInterval);
        }

        public sealed override bool Equals(object obj)
        {
            // Only another ChrAiSettings can be equal, so null or any other type gives false
            // before any field is read.
            ChrAiSettings y = obj as ChrAiSettings;
            if (y != null)
            {
                return this.Equals(y);
            }
            return false;
        }

        public bool Equals(ChrAiSettings obj)
        {
            if (this == null)
            {
                return (obj == null);
            }
            if (obj == null)
            {
                return false;
            }
            // The fields are compared with the == operator. By IEEE rules a NaN is not equal to
            // itself, so a record holding a NaN is not equal to an identical copy here, while 0.0
            // and -0.0 count as equal.
            if ((this.dodgeChcFactor == obj.dodgeChcFactor) && ((this.parryChcFactor2 == obj.parryChcFactor2) && ((this.parrySuccessRate2 == obj.parrySuccessRate2) && ((this.fakeChc2 == obj.fakeChc2) && ((this.ignoreChc2 == obj.ignoreChc2) && ((this.attackCount == obj.attackCount) && (this.attackInterval == obj.attackInterval)))))))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each read-only property returns one backing field. The Field index (0 to 6) gives the
        /// record position used for construction order and for F# pattern matching.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public float dgeChcFactor
        {
            get
            {
                return this.dodgeChcFactor;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public float parryChcFactor
        {
            get
            {
                return this.parryChcFactor2;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public float parrySuccessRate
        {
            get
            {
                return this.parrySuccessRate2;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public float fakeChc
        {
            get
            {
                return this.fakeChc2;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public float ignoreChc
        {
            get
            {
                return this.ignoreChc2;
            }
        }

        /// <summary>
        /// The only int-valued property; it exposes attackCount unchanged.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int atkCnt
        {
            get
            {
                return this.attackCount;
            }
        }

        /// <summary>
        /// Last record position, and the final field checked by both CompareTo overloads.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public float atkInterval
        {
            get
            {
                return this.attackInterval;
            }
        }
    }
}
