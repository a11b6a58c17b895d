/*
 * Models a four-case tagged value where only the OutOssuary case carries a string. The other three
 * cases are shared single instances. Equality, hashing and ordering all compare the integer tag
 * first, and read the string only when both sides are OutOssuary. Text output goes through F#
 * "%+A" formatting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    [Serializable]
    public class BoxStat : IEquatable<BoxStat>, IStructuralEquatable, IComparable<BoxStat>, IComparable, IStructuralComparable
    {
        public static class Tags
        {
            public const int InOssuary = 0;
            public const int OutOssuary = 1;
            public const int Backpack = 2;
            public const int ItemBack = 3;
        }
        /// <summary>
        /// The tag takes the values in Tags, and OutOssuary passes 1 through its base call.
        /// </summary>
        internal BoxStat(Int32 _tag) { tag = _tag; }
        internal readonly Int32 tag;

        /// <summary>
        /// There is no shared instance for tag 1, because NewOutOssuary builds a new object on each
        /// call.
        /// </summary>
        internal static readonly BoxStat uniqueInOssuary = new BoxStat(0);
        internal static readonly BoxStat uniqueBackpack = new BoxStat(2);
        internal static readonly BoxStat uniqueItemBack = new BoxStat(3);

        public static BoxStat InOssuary { get { return uniqueInOssuary; } }
        public bool IsInOssuary { get { return Tag == 0; } }

        public static BoxStat NewOutOssuary(string item) { return new OutOssuary(item); }
        public bool IsOutOssuary { get { return Tag == 1; } }

        public static BoxStat Backpack { get { return uniqueBackpack; } }
        public bool IsBackpack { get { return Tag == 2; } }

        public static BoxStat ItemBack { get { return uniqueItemBack; } }
        public bool IsItemBack { get { return Tag == 3; } }

        public int Tag { get { return tag; } }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BoxStat, string>>(
                new PrintfFormat<FSharpFunc<BoxStat, string>, Unit, string, string, BoxStat>("%+A")).Invoke(this);
        }

        public int CompareTo(BoxStat obj)
        {
            if (obj == null) return 1;
            // Cases order by tag: InOssuary, then OutOssuary, then Backpack, then ItemBack. Tags
            // only run from 0 to 3, so the subtraction stays small.
            if (tag != obj.tag) return tag - obj.tag;
            if (Tag == 1)
                return string.CompareOrdinal(((OutOssuary)this).item, ((OutOssuary)obj).item);
            return 0;
        }

        public int CompareTo(object obj)
        {
            // A null argument reaches the typed overload and returns 1, while a non-BoxStat
            // argument fails at the cast.
            return CompareTo((BoxStat)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The supplied comparer is ignored, so ordering is always the same as
            // CompareTo(BoxStat).
            return CompareTo((BoxStat)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (Tag == 1)
            {
                int seed = 1;
                string item = ((OutOssuary)this).item;
                int itemHash = item != null ? item.GetHashCode() : 0;
                // With seed 1, (1<<6)+(1>>2) is 64. A null item therefore hashes to -1640531463.
                return -1640531527 + (itemHash + ((seed << 6) + (seed >> 2)));
            }
            // Cases without data hash to their tag: 0, 2 or 3.
            return tag;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            BoxStat other = obj as BoxStat;
            if (other == null) return false;
            return Equals(other);
        }

        public bool Equals(BoxStat obj)
        {
            if (obj == null) return false;
            if (tag != obj.tag) return false;
            if (Tag == 1)
                return string.Equals(((OutOssuary)this).item, ((OutOssuary)obj).item);
            return true;
        }

        public sealed override bool Equals(object obj)
        {
            BoxStat other = obj as BoxStat;
            if (other == null) return false;
            return Equals(other);
        }

        [Serializable]
        public class OutOssuary : BoxStat
        {
            internal OutOssuary(String item) : base(1) { this.item = item; }
            internal readonly String item;
            public string Item { get { return item; } }
        }
    }
}
