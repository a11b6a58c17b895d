/*
 * Models a closed set of 48 buff conditions, tagged 0 to 47, as an F# union. The 15 cases without
 * data are shared static instances returned by properties, and the 33 cases with data are nested
 * subclasses built by the New* factories, each passing its own fixed tag to the base constructor.
 * Callers read Tag or an Is* property to find the case, then cast to the nested class to read
 * Item. Equality, ordering and hashing switch on the tag first and only then look at the payload
 * fields of the matching subclass. Text output for ToString and the debugger goes through F#
 * printf %A formatting.
 */
namespace Pumpkin
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The SumType mapping lets F# code treat BuffCond as a union and pattern-match on its cases;
    /// from C#, cases are told apart by Tag or by type tests against the nested classes. A BuffCond
    /// reference may point to the base class itself, for the payload-free cases, or to one of the
    /// 33 nested case subclasses. The DebuggerDisplay attribute makes the debugger show the %A text
    /// from __DebugDisplay instead of the raw fields.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
    public class BuffCond : IEquatable<BuffCond>, IStructuralEquatable, IComparable<BuffCond>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number, 0 to 47, fixed once by the constructor, so an object never changes case.
        /// Every Is* property, the Tag getter and each switch in the equality, ordering and hashing
        /// methods read it. The tag a subclass passes to base must match the class that those
        /// switches cast to for that number; a mismatch would make the casts in CompareTo and
        /// Equals throw InvalidCastException.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instance for GoodParry, tag 2, built once by the static initializer and handed
        /// out by the GoodParry property, so repeated reads return the same reference. Equality
        /// does not rely on that identity: Equals matches payload-free cases on the tag alone, so
        /// any BuffCond carrying tag 2 compares equal to this one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_GoodParry = new BuffCond(2);

        /// <summary>
        /// Shared instance for MixAtk, tag 3. Because it carries no data, CompareTo against another
        /// MixAtk falls through to the default branch and returns 0, and its hash code is just the
        /// tag, 3, since no hashing branch handles tag 3.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_MixAtk = new BuffCond(3);

        /// <summary>
        /// Shared instance for TarInStun, tag 8. Against a different case CompareTo returns the
        /// difference of the tags, so TarInStun compared with SelfInStun (tag 9) gives 8 - 9 = -1,
        /// and compared with SelfAtkTag (tag 6) gives 2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_TarInStun = new BuffCond(8);

        /// <summary>
        /// Shared instance for SelfInStun, tag 9; its hash code is 9. Although neither TarInStun
        /// nor SelfInStun carries data, Equals between them is false because their tags differ, and
        /// the tag check comes before any case branch.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_SelfInStun = new BuffCond(9);

        /// <summary>
        /// Shared instance for BashAtked, tag 12. Ordering across cases follows tag numbers, so it
        /// sorts after TarEle (11) and before Dmged (13); compared with a TarEle value the result
        /// is 12 - 11 = 1 whatever element that TarEle holds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_BashAtked = new BuffCond(12);

        /// <summary>
        /// Shared instance for Dmged, tag 13. Equals with another tag-13 object passes the tag
        /// check, finds no branch for 13 in the switch and reaches the closing return true.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_Dmged = new BuffCond(13);

        /// <summary>
        /// Shared instance for SameChr, tag 19. The UnionCase number on the SameChr getter is
        /// written as 0x13, which is the same value in hex; the tags and the CompilationMapping
        /// case numbers agree for every case in this class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_SameChr = new BuffCond(19);

        /// <summary>
        /// Shared instance for ChrLvLessMapLv, tag 23 (0x17). It has no payload, so its hash code
        /// is 23 and CompareTo against another ChrLvLessMapLv returns 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_ChrLvLessMapLv = new BuffCond(23);

        /// <summary>
        /// Shared instance for OnlyOne, tag 24 (0x18). Its hash code is 24, and against TeamHpMore
        /// (tag 22) CompareTo gives 24 - 22 = 2 without looking at the TeamHpMore fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_OnlyOne = new BuffCond(24);

        /// <summary>
        /// Shared instance for BadParryOrGoodParried, tag 38 (0x26), placed after the two
        /// parry-weapon cases (36 and 37) in tag order. Its hash code is 38.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_BadParryOrGoodParried = new BuffCond(38);

        /// <summary>
        /// Shared instance for SameWp, tag 39 (0x27). Its hash code is 39, and Equals against any
        /// other case returns false at the tag comparison.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_SameWp = new BuffCond(39);

        /// <summary>
        /// Shared instance for NoDecompDef, tag 40. Against DecompOver (tag 30) CompareTo returns
        /// 40 - 30 = 10; callers should test only the sign of CompareTo results, not expect -1, 0
        /// or 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_NoDecompDef = new BuffCond(40);

        /// <summary>
        /// Shared instance for TarSameChr, tag 41 (0x29). Although SameChr is 19, these are
        /// separate cases, so SameChr compared with TarSameChr gives 19 - 41 = -22.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_TarSameChr = new BuffCond(41);

        /// <summary>
        /// Shared instance for InAuto, tag 46 (0x2e); hash code 46.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_InAuto = new BuffCond(46);

        /// <summary>
        /// Shared instance for InAutoRational, tag 47 (0x2f), the highest tag, so it sorts after
        /// every other case; compared with a Combo value CompareTo returns 47 - 0 = 47.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BuffCond _unique_InAutoRational = new BuffCond(47);

        /// <summary>
        /// Internal, so code outside the assembly gets instances only through the static properties
        /// and the New* factories. Subclasses call it with their own fixed tag; in this class the
        /// base type is instantiated directly only for the fifteen payload-free shared instances
        /// above.
        /// </summary>
        [DebuggerNonUserCode]
        internal BuffCond(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Each call allocates a new Combo with tag 0 and stores the int as given, with no range
        /// check. Two results of NewCombo(5) are different references, but Equals reports them
        /// equal and both hash to -1640531527 + (5 + ((0 &lt;&lt; 6) + (0 &gt;&gt; 2))) =
        /// -1640531522.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static BuffCond NewCombo(int item)
        {
            return new Combo(item);
        }

        /// <summary>
        /// True only when the tag is 0. Check it, or test the type, before casting a BuffCond to
        /// Combo, because the cast throws InvalidCastException on any other case.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCombo
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0);
            }
        }

        /// <summary>
        /// Payload case with tag 0 holding one int. Its DebuggerTypeProxy makes the debugger list
        /// ComboDebugView.Item instead of the hidden field.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(ComboDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Combo : BuffCond
        {
            /// <summary>
            /// Readonly and internal; CompareTo, Equals and GetHashCode in BuffCond read this field
            /// directly rather than through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal Combo(int item) : base(0)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a MultipleCombo, tag 1, holding one int. Its hash folds the tag in first: for
        /// item 2, (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, plus 2 is 66, so the hash is -1640531527 +
        /// 66 = -1640531461.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static BuffCond NewMultipleCombo(int item)
        {
            return new MultipleCombo(item);
        }

        /// <summary>
        /// True only for tag 1. A Combo is never a MultipleCombo even when their ints match.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsMultipleCombo
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 1);
            }
        }

        /// <summary>
        /// Combo and MultipleCombo both carry a single int but have different tags, so Combo(3) and
        /// MultipleCombo(3) are never equal, and CompareTo orders them by tag, 0 - 1 = -1, without
        /// reading either int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(MultipleComboDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class MultipleCombo : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal MultipleCombo(int item) : base(1)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Returns the cached instance instead of allocating, as every payload-free case property
        /// does; there is no New* factory for these cases.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static BuffCond GoodParry
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_GoodParry;
            }
        }

        /// <summary>
        /// True only for tag 2; no cast is needed afterwards because the case has no fields to
        /// read.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsGoodParry
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 2);
            }
        }

        /// <summary>
        /// Returns the single shared MixAtk instance built in the static initializer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static BuffCond MixAtk
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                return _unique_MixAtk;
            }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMixAtk
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 3);
            }
        }

        /// <summary>
        /// Builds a SelfWp, tag 4, holding a WeaponType. Ordering and hashing for this case use the
        /// enum's numeric value: CompareTo applies &lt; and &gt; to the enum, and GetHashCode casts
        /// it to int before mixing it with the tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static BuffCond NewSelfWp(WeaponType item)
        {
            return new SelfWp(item);
        }

        /// <summary>
        /// True only for tag 4; SelfWpParry also carries a WeaponType but has tag 36, so it does
        /// not pass this test.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSelfWp
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 4);
            }
        }

        /// <summary>
        /// Payload case with tag 4 holding a WeaponType. Two SelfWp values are equal exactly when
        /// their enum values are equal under ==.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(SelfWpDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SelfWp : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly WeaponType item;

            [DebuggerNonUserCode]
            internal SelfWp(WeaponType item) : base(4)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public WeaponType Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a TarArmor, tag 5, holding a bool. CompareTo maps false to 0 and true to 1, so
        /// TarArmor(false) sorts before TarArmor(true). The hash uses the same 0/1: for true, (5
        /// &lt;&lt; 6) + (5 &gt;&gt; 2) = 321, plus 1 is 322, giving -1640531205; for false it is
        /// -1640531206.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static BuffCond NewTarArmor(bool item)
        {
            return new TarArmor(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsTarArmor
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 5);
            }
        }

        /// <summary>
        /// Payload case with tag 5 holding one bool; Equals compares the flags with bool.Equals.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TarArmorDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TarArmor : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool item;

            [DebuggerNonUserCode]
            internal TarArmor(bool item) : base(5)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0), DebuggerNonUserCode]
            public bool Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a SelfAtkTag, tag 6. Unlike the int and enum cases, this payload is compared,
        /// hashed and checked for equality through AtkTag's own overloads, so the result for two
        /// SelfAtkTag values depends entirely on how AtkTag defines those operations.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static BuffCond NewSelfAtkTag(AtkTag item)
        {
            return new SelfAtkTag(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSelfAtkTag
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 6);
            }
        }

        /// <summary>
        /// Payload case with tag 6 holding an AtkTag; the comparer-taking overloads of CompareTo,
        /// Equals and GetHashCode pass their comparer on to the AtkTag.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(SelfAtkTagDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SelfAtkTag : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AtkTag item;

            [DebuggerNonUserCode]
            internal SelfAtkTag(AtkTag item) : base(6)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public AtkTag Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a TarAtkTag, tag 7. It has the same payload type as SelfAtkTag but is a distinct
        /// case, so values holding equal AtkTags still differ by tag, 6 against 7.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        public static BuffCond NewTarAtkTag(AtkTag item)
        {
            return new TarAtkTag(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTarAtkTag
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 7);
            }
        }

        /// <summary>
        /// Payload case with tag 7 holding an AtkTag; handled in every switch exactly like
        /// SelfAtkTag apart from the tag.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TarAtkTagDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TarAtkTag : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AtkTag item;

            [DebuggerNonUserCode]
            internal TarAtkTag(AtkTag item) : base(7)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            public AtkTag Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Returns the single TarInStun instance, tag 8.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static BuffCond TarInStun
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 8), DebuggerNonUserCode]
            get
            {
                return _unique_TarInStun;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsTarInStun
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 8);
            }
        }

        /// <summary>
        /// Returns the single SelfInStun instance, tag 9.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BuffCond SelfInStun
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            get
            {
                return _unique_SelfInStun;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSelfInStun
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 9);
            }
        }

        /// <summary>
        /// Builds a TarWp, tag 10, holding a WeaponType; it is the tag-10 counterpart of SelfWp and
        /// compares its enum numerically in the same way.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        public static BuffCond NewTarWp(WeaponType item)
        {
            return new TarWp(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsTarWp
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 10);
            }
        }

        /// <summary>
        /// Payload case with tag 10 holding a WeaponType. A TarWp and a SelfWp with the same weapon
        /// are unequal and order by tag, 10 after 4.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TarWpDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TarWp : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly WeaponType item;

            [DebuggerNonUserCode]
            internal TarWp(WeaponType item) : base(10)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 10, 0)]
            public WeaponType Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a TarEle, tag 11, holding an Element. CompareTo orders by the enum's numeric
        /// value and the hash casts it to int, so renumbering Element members changes sort order
        /// and hash codes.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
        public static BuffCond NewTarEle(Element item)
        {
            return new TarEle(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsTarEle
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 11);
            }
        }

        /// <summary>
        /// Payload case with tag 11 holding an Element; Equals uses == on the enum values.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TarEleDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TarEle : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Element item;

            [DebuggerNonUserCode]
            internal TarEle(Element item) : base(11)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 11, 0)]
            public Element Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Returns the single BashAtked instance, tag 12.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BuffCond BashAtked
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 12), DebuggerNonUserCode]
            get
            {
                return _unique_BashAtked;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsBashAtked
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 12);
            }
        }

        /// <summary>
        /// Returns the single Dmged instance, tag 13.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BuffCond Dmged
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 13), DebuggerNonUserCode]
            get
            {
                return _unique_Dmged;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsDmged
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 13);
            }
        }

        /// <summary>
        /// Builds a KillChrCnt, tag 14, holding an int with no range check; negative counts are
        /// stored and compared numerically like any other. For item 2 the hash is (14 &lt;&lt; 6) +
        /// (14 &gt;&gt; 2) = 899, plus 2 is 901, so -1640531527 + 901 = -1640530626.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
        public static BuffCond NewKillChrCnt(int item)
        {
            return new KillChrCnt(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsKillChrCnt
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 14);
            }
        }

        /// <summary>
        /// Payload case with tag 14 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(KillChrCntDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class KillChrCnt : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal KillChrCnt(int item) : base(14)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 14, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a SelfHpLess, tag 15, holding an int. Worked hash for item 30: (15 &lt;&lt; 6) +
        /// (15 &gt;&gt; 2) = 960 + 3 = 963, plus 30 is 993, so the hash is -1640531527 + 993 =
        /// -1640530534.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
        public static BuffCond NewSelfHpLess(int item)
        {
            return new SelfHpLess(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSelfHpLess
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 15);
            }
        }

        /// <summary>
        /// Payload case with tag 15 holding one int; ordered by plain numeric comparison of that
        /// int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(SelfHpLessDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SelfHpLess : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal SelfHpLess(int item) : base(15)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 15, 0), DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a SelfHpMore, tag 0x10 (16). For item 100 the hash is (16 &lt;&lt; 6) + (16
        /// &gt;&gt; 2) = 1028, plus 100 is 1128, giving -1640530399.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x10)]
        public static BuffCond NewSelfHpMore(int item)
        {
            return new SelfHpMore(item);
        }

        /// <summary>
        /// Tests against decimal 16, the same value as the 0x10 used in the constructor and
        /// factory.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSelfHpMore
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 16);
            }
        }

        /// <summary>
        /// Payload case with tag 16 holding one int; SelfHpLess(50) and SelfHpMore(50) are unequal
        /// because their tags differ.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(SelfHpMoreDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SelfHpMore : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal SelfHpMore(int item) : base(0x10)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x10, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a SelfBalLess, tag 0x11 (17), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x11)]
        public static BuffCond NewSelfBalLess(int item)
        {
            return new SelfBalLess(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSelfBalLess
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x11);
            }
        }

        /// <summary>
        /// Payload case with tag 17; Equals compares the two ints with ==.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(SelfBalLessDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SelfBalLess : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal SelfBalLess(int item) : base(0x11)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x11, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a SelfBalMore, tag 0x12 (18), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x12)]
        public static BuffCond NewSelfBalMore(int item)
        {
            return new SelfBalMore(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSelfBalMore
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x12);
            }
        }

        /// <summary>
        /// Payload case with tag 18; sorts after SelfBalLess and before SameChr (19) in cross-case
        /// ordering.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(SelfBalMoreDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SelfBalMore : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal SelfBalMore(int item) : base(0x12)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x12, 0), DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Returns the single SameChr instance, tag 19.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static BuffCond SameChr
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 0x13)]
            get
            {
                return _unique_SameChr;
            }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSameChr
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x13);
            }
        }

        /// <summary>
        /// Builds a TeamDeathCnt, tag 20, holding one int with no range check.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
        public static BuffCond NewTeamDeathCnt(int item)
        {
            return new TeamDeathCnt(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsTeamDeathCnt
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 20);
            }
        }

        /// <summary>
        /// Payload case with tag 20 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TeamDeathCntDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TeamDeathCnt : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal TeamDeathCnt(int item) : base(20)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 20, 0), DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a TeamHpLess, tag 0x15 (21), holding two ints. Equality needs both fields equal;
        /// ordering compares item1 first and reaches item2 only on a tie.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x15)]
        public static BuffCond NewTeamHpLess(int item1, int item2)
        {
            return new TeamHpLess(item1, item2);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTeamHpLess
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x15);
            }
        }

        /// <summary>
        /// Payload case with tag 21 and two int fields, the only shape in this class besides
        /// TeamHpMore with more than one field.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TeamHpLessDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TeamHpLess : BuffCond
        {
            /// <summary>
            /// Primary sort key: CompareTo looks at item2 only when the item1 values are equal, and
            /// Equals returns false as soon as item1 differs.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item1;
            /// <summary>
            /// Secondary sort key. GetHashCode folds item2 into the hash before item1, the reverse
            /// of the comparison order; that is harmless because the hash only has to agree with
            /// Equals, which checks both fields.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item2;

            [DebuggerNonUserCode]
            internal TeamHpLess(int item1, int item2) : base(0x15)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x15, 0)]
            public int Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item1;
                }
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x15, 1)]
            public int Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item2;
                }
            }
        }

        /// <summary>
        /// Builds a TeamHpMore, tag 0x16 (22), holding two ints that are compared, hashed and
        /// tested for equality in the same order as TeamHpLess.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x16)]
        public static BuffCond NewTeamHpMore(int item1, int item2)
        {
            return new TeamHpMore(item1, item2);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTeamHpMore
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x16);
            }
        }

        /// <summary>
        /// Payload case with tag 22 and two int fields; TeamHpMore(3, 9) against TeamHpMore(3, 4)
        /// ties on item1 and returns 1 from the item2 comparison.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TeamHpMoreDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TeamHpMore : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item2;

            [DebuggerNonUserCode]
            internal TeamHpMore(int item1, int item2) : base(0x16)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x16, 0), DebuggerNonUserCode]
            public int Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item1;
                }
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x16, 1)]
            public int Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item2;
                }
            }
        }

        /// <summary>
        /// Returns the single ChrLvLessMapLv instance, tag 23.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BuffCond ChrLvLessMapLv
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x17), DebuggerNonUserCode]
            get
            {
                return _unique_ChrLvLessMapLv;
            }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsChrLvLessMapLv
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x17);
            }
        }

        /// <summary>
        /// Returns the single OnlyOne instance, tag 24.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static BuffCond OnlyOne
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 0x18)]
            get
            {
                return _unique_OnlyOne;
            }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOnlyOne
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x18);
            }
        }

        /// <summary>
        /// Builds a SelfChrName, tag 0x19 (25). The constructor stores the array reference passed
        /// in without copying it, so later writes to that array through any reference are seen
        /// through Item and change this value's equality, ordering and hash code.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x19)]
        public static BuffCond NewSelfChrName(string[] item)
        {
            return new SelfChrName(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSelfChrName
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x19);
            }
        }

        /// <summary>
        /// Payload case with tag 25 holding a string array. Equality, comparison and hashing of the
        /// array go through F# generic structural operations, which look at the elements rather
        /// than the array reference.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(SelfChrNameDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SelfChrName : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string[] item;

            [DebuggerNonUserCode]
            internal SelfChrName(string[] item) : base(0x19)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x19, 0)]
            public string[] Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a TarChrName, tag 0x1a (26); same payload type and array handling as SelfChrName,
        /// but a separate case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x1a)]
        public static BuffCond NewTarChrName(string[] item)
        {
            return new TarChrName(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTarChrName
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x1a);
            }
        }

        /// <summary>
        /// Payload case with tag 26 holding a string array, stored by reference like SelfChrName's.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TarChrNameDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TarChrName : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string[] item;

            [DebuggerNonUserCode]
            internal TarChrName(string[] item) : base(0x1a)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x1a, 0)]
            public string[] Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a MapName, tag 0x1b (27), holding one string. Equals uses the static
        /// string.Equals and ordering uses string.CompareOrdinal, both of which accept null; a null
        /// item sorts before any non-null one and hashes as 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x1b)]
        public static BuffCond NewMapName(string item)
        {
            return new MapName(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMapName
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x1b);
            }
        }

        /// <summary>
        /// Payload case with tag 27 holding a string. With a null item the hash is (27 &lt;&lt; 6)
        /// + (27 &gt;&gt; 2) = 1734, plus 0, giving -1640531527 + 1734 = -1640529793.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(MapNameDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class MapName : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal MapName(string item) : base(0x1b)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x1b, 0), DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a TimeLess, tag 0x1c (28), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x1c)]
        public static BuffCond NewTimeLess(int item)
        {
            return new TimeLess(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsTimeLess
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x1c);
            }
        }

        /// <summary>
        /// Payload case with tag 28; ordered numerically by its int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TimeLessDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TimeLess : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal TimeLess(int item) : base(0x1c)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x1c, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a TimeOver, tag 0x1d (29), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x1d)]
        public static BuffCond NewTimeOver(int item)
        {
            return new TimeOver(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsTimeOver
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x1d);
            }
        }

        /// <summary>
        /// Payload case with tag 29; TimeLess(10) and TimeOver(10) are unequal and order 28 - 29 =
        /// -1.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TimeOverDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TimeOver : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal TimeOver(int item) : base(0x1d)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x1d, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a DecompOver, tag 30, holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
        public static BuffCond NewDecompOver(int item)
        {
            return new DecompOver(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDecompOver
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 30);
            }
        }

        /// <summary>
        /// Payload case with tag 30 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(DecompOverDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class DecompOver : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal DecompOver(int item) : base(30)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 30, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a DecompLess, tag 0x1f (31), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x1f)]
        public static BuffCond NewDecompLess(int item)
        {
            return new DecompLess(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDecompLess
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x1f);
            }
        }

        /// <summary>
        /// Payload case with tag 31 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(DecompLessDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class DecompLess : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal DecompLess(int item) : base(0x1f)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x1f, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a BoneLvOver, tag 0x20 (32), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x20)]
        public static BuffCond NewBoneLvOver(int item)
        {
            return new BoneLvOver(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsBoneLvOver
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x20);
            }
        }

        /// <summary>
        /// Payload case with tag 32; Equals compares the ints with ==.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(BoneLvOverDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class BoneLvOver : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal BoneLvOver(int item) : base(0x20)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x20, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a BoneLvLess, tag 0x21 (33), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x21)]
        public static BuffCond NewBoneLvLess(int item)
        {
            return new BoneLvLess(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBoneLvLess
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x21);
            }
        }

        /// <summary>
        /// Payload case with tag 33 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(BoneLvLessDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class BoneLvLess : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal BoneLvLess(int item) : base(0x21)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x21, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a BonePressOver, tag 0x22 (34), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x22)]
        public static BuffCond NewBonePressOver(int item)
        {
            return new BonePressOver(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBonePressOver
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x22);
            }
        }

        /// <summary>
        /// Payload case with tag 34 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(BonePressOverDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class BonePressOver : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal BonePressOver(int item) : base(0x22)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x22, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds an OnRoomObj, tag 0x23 (35), holding one string; compared ordinally, tested with
        /// the static string.Equals and hashed as 0 when null, exactly like MapName.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x23)]
        public static BuffCond NewOnRoomObj(string item)
        {
            return new OnRoomObj(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsOnRoomObj
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x23);
            }
        }

        /// <summary>
        /// Payload case with tag 35 holding one string.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(OnRoomObjDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class OnRoomObj : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal OnRoomObj(string item) : base(0x23)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x23, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a SelfWpParry, tag 0x24 (36), holding a WeaponType compared by numeric enum
        /// value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x24)]
        public static BuffCond NewSelfWpParry(WeaponType item)
        {
            return new SelfWpParry(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSelfWpParry
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x24);
            }
        }

        /// <summary>
        /// Payload case with tag 36 holding a WeaponType.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(SelfWpParryDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SelfWpParry : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly WeaponType item;

            [DebuggerNonUserCode]
            internal SelfWpParry(WeaponType item) : base(0x24)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x24, 0)]
            public WeaponType Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds a TarWpParry, tag 0x25 (37), holding a WeaponType compared by numeric enum value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x25)]
        public static BuffCond NewTarWpParry(WeaponType item)
        {
            return new TarWpParry(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTarWpParry
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x25);
            }
        }

        /// <summary>
        /// Payload case with tag 37 holding a WeaponType; unequal to SelfWpParry with the same
        /// weapon because the tags differ.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(TarWpParryDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class TarWpParry : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly WeaponType item;

            [DebuggerNonUserCode]
            internal TarWpParry(WeaponType item) : base(0x25)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x25, 0)]
            public WeaponType Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Returns the single BadParryOrGoodParried instance, tag 38.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BuffCond BadParryOrGoodParried
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 0x26)]
            get
            {
                return _unique_BadParryOrGoodParried;
            }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsBadParryOrGoodParried
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x26);
            }
        }

        /// <summary>
        /// Returns the single SameWp instance, tag 39.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BuffCond SameWp
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 0x27)]
            get
            {
                return _unique_SameWp;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSameWp
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x27);
            }
        }

        /// <summary>
        /// Returns the single NoDecompDef instance, tag 40.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BuffCond NoDecompDef
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 40)]
            get
            {
                return _unique_NoDecompDef;
            }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoDecompDef
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 40);
            }
        }

        /// <summary>
        /// Returns the single TarSameChr instance, tag 41.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static BuffCond TarSameChr
        {
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 0x29)]
            get
            {
                return _unique_TarSameChr;
            }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTarSameChr
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x29);
            }
        }

        /// <summary>
        /// Builds an LvOver, tag 0x2a (42), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x2a)]
        public static BuffCond NewLvOver(int item)
        {
            return new LvOver(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLvOver
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x2a);
            }
        }

        /// <summary>
        /// Payload case with tag 42 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(LvOverDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class LvOver : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal LvOver(int item) : base(0x2a)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x2a, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds an LvLess, tag 0x2b (43), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x2b)]
        public static BuffCond NewLvLess(int item)
        {
            return new LvLess(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsLvLess
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x2b);
            }
        }

        /// <summary>
        /// Payload case with tag 43 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(LvLessDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class LvLess : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal LvLess(int item) : base(0x2b)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x2b, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds an AtkLvOver, tag 0x2c (44), holding one int.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x2c)]
        public static BuffCond NewAtkLvOver(int item)
        {
            return new AtkLvOver(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAtkLvOver
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x2c);
            }
        }

        /// <summary>
        /// Payload case with tag 44 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(AtkLvOverDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AtkLvOver : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal AtkLvOver(int item) : base(0x2c)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x2c, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Builds an AtkLvLess, tag 0x2d (45), the last case with a payload.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x2d)]
        public static BuffCond NewAtkLvLess(int item)
        {
            return new AtkLvLess(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAtkLvLess
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x2d);
            }
        }

        /// <summary>
        /// Payload case with tag 45 holding one int.
        /// </summary>
        [Serializable, SpecialName, DebuggerTypeProxy(typeof(AtkLvLessDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class AtkLvLess : BuffCond
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DebuggerNonUserCode]
            internal AtkLvLess(int item) : base(0x2d)
            {
                this.item = item;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x2d, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Returns the single InAuto instance, tag 46.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static BuffCond InAuto
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x2e), DebuggerNonUserCode]
            get
            {
                return _unique_InAuto;
            }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsInAuto
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x2e);
            }
        }

        /// <summary>
        /// Returns the single InAutoRational instance, tag 47.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static BuffCond InAutoRational
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0x2f), DebuggerNonUserCode]
            get
            {
                return _unique_InAutoRational;
            }
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsInAutoRational
        {
            [DebuggerNonUserCode]
            get
            {
                return (this.Tag == 0x2f);
            }
        }

        /// <summary>
        /// Public view of the case number; callers can switch on it and cast to the matching nested
        /// class, as the comparison methods below do.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Called by the debugger through the DebuggerDisplay attribute; it builds an F# printf
        /// formatter from the %+0.8A format and applies it to this object.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // PrintFormatToString turns the format into a function from BuffCond to string; Invoke
            // on the next line supplies this object as its one argument.
            FSharpFunc<BuffCond, string> format = ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BuffCond, string>>(new PrintfFormat<FSharpFunc<BuffCond, string>, Unit, string, string, string>("%+0.8A"));
            return format.Invoke(this);
        }

        /// <summary>
        /// Produces the F# %+A structured text for the case and its payload, the same formatting
        /// family the debugger display uses.
        /// </summary>
        public override string ToString()
        {
            FSharpFunc<BuffCond, string> format = ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BuffCond, string>>(new PrintfFormat<FSharpFunc<BuffCond, string>, Unit, string, string, BuffCond>("%+A"));
            return format.Invoke(this);
        }

        /// <summary>
        /// Orders values first by tag and, for equal tags, by payload, using plain numeric
        /// comparison for ints and enums, 0/1 for bools, ordinal comparison for strings, F# generic
        /// comparison for string arrays and AtkTag's own comparer overload. A null argument sorts
        /// before any instance.
        /// </summary>
        public int CompareTo(BuffCond obj)
        {
            if (this != null)
            {
                // A non-null instance compared with null returns 1, so nulls sort first.
                if (obj != null)
                {
                    // Tags are read from the fields directly; when they differ the payloads are
                    // never touched, so casts below only run on matching cases.
                    int num = this._tag;
                    int num2 = obj._tag;
                    // Only with equal tags is it known that both objects are the same nested
                    // class, which makes the paired casts in each branch valid.
                    if (num == num2)
                    {
                        switch (this.Tag)
                        {
                            // Combo branch: compares the two ints and returns exactly -1, 0 or 1,
                            // e.g. Combo(2) against Combo(7) gives -1.
                            case 0:
                            {
                                Combo combo = (Combo) this;
                                Combo combo2 = (Combo) obj;
                                int num3 = combo.item;
                                int arg = combo2.item;
                                if (num3 < arg)
                                {
                                    return -1;
                                }
                                // Returns 1 when this item is larger and 0 when the ints are
                                // equal, completing the three-way result without subtraction.
                                return ((num3 > arg) ? 1 : 0);
                            }
                            case 1:
                            {
                                MultipleCombo combo3 = (MultipleCombo) this;
                                MultipleCombo combo4 = (MultipleCombo) obj;
                                int num6 = combo3.item;
                                int num7 = combo4.item;
                                if (num6 < num7)
                                {
                                    return -1;
                                }
                                return ((num6 > num7) ? 1 : 0);
                            }
                            // SelfWp branch: the < and > operators on WeaponType compare the
                            // enum's numeric values.
                            case 4:
                            {
                                SelfWp wp = (SelfWp) this;
                                SelfWp wp2 = (SelfWp) obj;
                                WeaponType typ = wp.item;
                                WeaponType typ2 = wp2.item;
                                if (typ < typ2)
                                {
                                    return -1;
                                }
                                return ((typ > typ2) ? 1 : 0);
                            }
                            // TarArmor branch: bools are mapped to 0 and 1 before comparing,
                            // giving false < true.
                            case 5:
                            {
                                TarArmor armor = (TarArmor) this;
                                TarArmor armor2 = (TarArmor) obj;
                                bool flag = armor.item;
                                bool flag2 = armor2.item;
                                if ((flag ? 1 : 0) < (flag2 ? 1 : 0))
                                {
                                    return -1;
                                }
                                return (((flag ? 1 : 0) > (flag2 ? 1 : 0)) ? 1 : 0);
                            }
                            // SelfAtkTag branch: AtkTag's comparison is delegated to its own
                            // CompareTo with the F# generic comparer, since this overload has no
                            // comparer of its own to pass on.
                            case 6:
                            {
                                SelfAtkTag tag = (SelfAtkTag) this;
                                SelfAtkTag tag2 = (SelfAtkTag) obj;
                                IComparer comparer9 = LanguagePrimitives.GenericComparer;
                                AtkTag tag5 = tag.item;
                                AtkTag tag6 = tag2.item;
                                return tag5.CompareTo(tag6, comparer9);
                            }
                            // TarAtkTag branch, handled the same way as SelfAtkTag with the F#
                            // generic comparer.
                            case 7:
                            {
                                TarAtkTag tag7 = (TarAtkTag) this;
                                TarAtkTag tag8 = (TarAtkTag) obj;
                                IComparer comparer11 = LanguagePrimitives.GenericComparer;
                                AtkTag tag11 = tag7.item;
                                AtkTag tag12 = tag8.item;
                                return tag11.CompareTo(tag12, comparer11);
                            }
                            case 10:
                            {
                                TarWp wp3 = (TarWp) this;
                                TarWp wp4 = (TarWp) obj;
                                WeaponType typ3 = wp3.item;
                                WeaponType typ4 = wp4.item;
                                if (typ3 < typ4)
                                {
                                    return -1;
                                }
                                return ((typ3 > typ4) ? 1 : 0);
                            }
                            // TarEle branch: Element values are ordered by their numeric enum
                            // values.
                            case 11:
                            {
                                TarEle ele = (TarEle) this;
                                TarEle ele2 = (TarEle) obj;
                                Element element = ele.item;
                                Element element2 = ele2.item;
                                if (element < element2)
                                {
                                    return -1;
                                }
                                return ((element > element2) ? 1 : 0);
                            }
                            // KillChrCnt branch; this and the following single-int cases use the
                            // same -1/0/1 pattern on their one field.
                            case 14:
                            {
                                KillChrCnt cnt = (KillChrCnt) this;
                                KillChrCnt cnt2 = (KillChrCnt) obj;
                                int num10 = cnt.item;
                                int num11 = cnt2.item;
                                if (num10 < num11)
                                {
                                    return -1;
                                }
                                return ((num10 > num11) ? 1 : 0);
                            }
                            case 15:
                            {
                                SelfHpLess less = (SelfHpLess) this;
                                SelfHpLess less2 = (SelfHpLess) obj;
                                int num12 = less.item;
                                int num13 = less2.item;
                                if (num12 < num13)
                                {
                                    return -1;
                                }
                                return ((num12 > num13) ? 1 : 0);
                            }
                            case 0x10:
                            {
                                SelfHpMore more = (SelfHpMore) this;
                                SelfHpMore more2 = (SelfHpMore) obj;
                                int num14 = more.item;
                                int num15 = more2.item;
                                if (num14 < num15)
                                {
                                    return -1;
                                }
                                return ((num14 > num15) ? 1 : 0);
                            }
                            case 0x11:
                            {
                                SelfBalLess less3 = (SelfBalLess) this;
                                SelfBalLess less4 = (SelfBalLess) obj;
                                int num16 = less3.item;
                                int num17 = less4.item;
                                if (num16 < num17)
                                {
                                    return -1;
                                }
                                return ((num16 > num17) ? 1 : 0);
                            }
                            case 0x12:
                            {
                                SelfBalMore more3 = (SelfBalMore) this;
                                SelfBalMore more4 = (SelfBalMore) obj;
                                int num18 = more3.item;
                                int num19 = more4.item;
                                if (num18 < num19)
                                {
                                    return -1;
                                }
                                return ((num18 > num19) ? 1 : 0);
                            }
                            case 20:
                            {
                                TeamDeathCnt cnt3 = (TeamDeathCnt) this;
                                TeamDeathCnt cnt4 = (TeamDeathCnt) obj;
                                int num20 = cnt3.item;
                                int num21 = cnt4.item;
                                if (num20 < num21)
                                {
                                    return -1;
                                }
                                return ((num20 > num21) ? 1 : 0);
                            }
                            // TeamHpLess branch: lexicographic order on (item1, item2). For (10,
                            // 5) against (10, 7), item1 ties, so the result comes from item2: 5 <
                            // 7 gives -1.
                            case 0x15:
                            {
                                TeamHpLess less5 = (TeamHpLess) this;
                                TeamHpLess less6 = (TeamHpLess) obj;
                                int num22;
                                int num23 = less5.item1;
                                int num24 = less6.item1;
                                if (num23 < num24)
                                {
                                    num22 = -1;
                                }
                                else
                                {
                                    num22 = (num23 > num24) ? 1 : 0;
                                }
                                // A non-zero first-field result decides the order immediately; the
                                // two checks return it whether it is -1 or 1.
                                if (num22 < 0)
                                {
                                    return num22;
                                }
                                if (num22 > 0)
                                {
                                    return num22;
                                }
                                // Reached only when the item1 values are equal; the item2
                                // comparison becomes the whole result.
                                int num25 = less5.item2;
                                int num26 = less6.item2;
                                if (num25 < num26)
                                {
                                    return -1;
                                }
                                return ((num25 > num26) ? 1 : 0);
                            }
                            // TeamHpMore branch, same lexicographic order as TeamHpLess: (3, 9)
                            // against (3, 4) ties on item1 and returns 1.
                            case 0x16:
                            {
                                TeamHpMore more5 = (TeamHpMore) this;
                                TeamHpMore more6 = (TeamHpMore) obj;
                                int num28;
                                int num29 = more5.item1;
                                int num30 = more6.item1;
                                if (num29 < num30)
                                {
                                    num28 = -1;
                                }
                                else
                                {
                                    num28 = (num29 > num30) ? 1 : 0;
                                }
                                if (num28 < 0)
                                {
                                    return num28;
                                }
                                if (num28 > 0)
                                {
                                    return num28;
                                }
                                int num31 = more5.item2;
                                int num32 = more6.item2;
                                if (num31 < num32)
                                {
                                    return -1;
                                }
                                return ((num31 > num32) ? 1 : 0);
                            }
                            // SelfChrName branch: the arrays are compared with F# generic
                            // comparison using the generic comparer, which compares their
                            // contents.
                            case 0x19:
                            {
                                SelfChrName name = (SelfChrName) this;
                                SelfChrName name2 = (SelfChrName) obj;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, name.item, name2.item);
                            }
                            case 0x1a:
                            {
                                TarChrName name3 = (TarChrName) this;
                                TarChrName name4 = (TarChrName) obj;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, name3.item, name4.item);
                            }
                            // MapName branch: string.CompareOrdinal compares by character code
                            // with no culture rules; a null string sorts before a non-null one and
                            // two nulls compare as 0. The result may be any negative or positive
                            // int, not only -1 or 1.
                            case 0x1b:
                            {
                                MapName name5 = (MapName) this;
                                MapName name6 = (MapName) obj;
                                return string.CompareOrdinal(name5.item, name6.item);
                            }
                            case 0x1c:
                            {
                                TimeLess less7 = (TimeLess) this;
                                TimeLess less8 = (TimeLess) obj;
                                int num33 = less7.item;
                                int num34 = less8.item;
                                if (num33 < num34)
                                {
                                    return -1;
                                }
                                return ((num33 > num34) ? 1 : 0);
                            }
                            case 0x1d:
                            {
                                TimeOver over = (TimeOver) this;
                                TimeOver over2 = (TimeOver) obj;
                                int num35 = over.item;
                                int num36 = over2.item;
                                if (num35 < num36)
                                {
                                    return -1;
                                }
                                return ((num35 > num36) ? 1 : 0);
                            }
                            case 30:
                            {
                                DecompOver over3 = (DecompOver) this;
                                DecompOver over4 = (DecompOver) obj;
                                int num37 = over3.item;
                                int num38 = over4.item;
                                if (num37 < num38)
                                {
                                    return -1;
                                }
                                return ((num37 > num38) ? 1 : 0);
                            }
                            case 0x1f:
                            {
                                DecompLess less9 = (DecompLess) this;
                                DecompLess less10 = (DecompLess) obj;
                                int num39 = less9.item;
                                int num40 = less10.item;
                                if (num39 < num40)
                                {
                                    return -1;
                                }
                                return ((num39 > num40) ? 1 : 0);
                            }
                            case 0x20:
                            {
                                BoneLvOver over5 = (BoneLvOver) this;
                                BoneLvOver over6 = (BoneLvOver) obj;
                                int num41 = over5.item;
                                int num42 = over6.item;
                                if (num41 < num42)
                                {
                                    return -1;
                                }
                                return ((num41 > num42) ? 1 : 0);
                            }
                            case 0x21:
                            {
                                BoneLvLess less11 = (BoneLvLess) this;
                                BoneLvLess less12 = (BoneLvLess) obj;
                                int num43 = less11.item;
                                int num44 = less12.item;
                                if (num43 < num44)
                                {
                                    return -1;
                                }
                                return ((num43 > num44) ? 1 : 0);
                            }
                            case 0x22:
                            {
                                BonePressOver over7 = (BonePressOver) this;
                                BonePressOver over8 = (BonePressOver) obj;
                                int num45 = over7.item;
                                int num46 = over8.item;
                                if (num45 < num46)
                                {
                                    return -1;
                                }
                                return ((num45 > num46) ? 1 : 0);
                            }
                            // OnRoomObj branch, ordinal string comparison exactly as for MapName.
                            case 0x23:
                            {
                                OnRoomObj obj7 = (OnRoomObj) this;
                                OnRoomObj obj8 = (OnRoomObj) obj;
                                return string.CompareOrdinal(obj7.item, obj8.item);
                            }
                            case 0x24:
                            {
                                SelfWpParry parry = (SelfWpParry) this;
                                SelfWpParry parry2 = (SelfWpParry) obj;
                                WeaponType typ5 = parry.item;
                                WeaponType typ6 = parry2.item;
                                if (typ5 < typ6)
                                {
                                    return -1;
                                }
                                return ((typ5 > typ6) ? 1 : 0);
                            }
                            case 0x25:
                            {
                                TarWpParry parry3 = (TarWpParry) this;
                                TarWpParry parry4 = (TarWpParry) obj;
                                WeaponType typ7 = parry3.item;
                                WeaponType typ8 = parry4.item;
                                if (typ7 < typ8)
                                {
                                    return -1;
                                }
                                return ((typ7 > typ8) ? 1 : 0);
                            }
                            case 0x2a:
                            {
                                LvOver over9 = (LvOver) this;
                                LvOver over10 = (LvOver) obj;
                                int num47 = over9.item;
                                int num48 = over10.item;
                                if (num47 < num48)
                                {
                                    return -1;
                                }
                                return ((num47 > num48) ? 1 : 0);
                            }
                            case 0x2b:
                            {
                                LvLess less13 = (LvLess) this;
                                LvLess less14 = (LvLess) obj;
                                int num49 = less13.item;
                                int num50 = less14.item;
                                if (num49 < num50)
                                {
                                    return -1;
                                }
                                return ((num49 > num50) ? 1 : 0);
                            }
                            case 0x2c:
                            {
                                AtkLvOver over11 = (AtkLvOver) this;
                                AtkLvOver over12 = (AtkLvOver) obj;
                                int num51 = over11.item;
                                int num52 = over12.item;
                                if (num51 < num52)
                                {
                                    return -1;
                                }
                                return ((num51 > num52) ? 1 : 0);
                            }
                            case 0x2d:
                            {
                                AtkLvLess less15 = (AtkLvLess) this;
                                AtkLvLess less16 = (AtkLvLess) obj;
                                int num53 = less15.item;
                                int num54 = less16.item;
                                if (num53 < num54)
                                {
                                    return -1;
                                }
                                return ((num53 > num54) ? 1 : 0);
                            }
                            // Payload-free cases have no branch; they fall out of the switch to
                            // the return 0 below.
                            default:
                            {
                                break;
                            }
                        }
                        // Equal tags and either no payload or no branch for it: the two values
                        // rank equal.
                        return 0;
                    }
                    // Different tags: the difference of the tags gives the order, e.g. SelfWp (4)
                    // against MixAtk (3) returns 1, Combo (0) against InAutoRational (47) returns
                    // -47. With tags 0 to 47 the subtraction cannot overflow.
                    return (num - num2);
                }
                // A non-null instance sorts after a null argument.
                return 1;
            }
            // This path returns -1 when only the argument is non-null and 0 when both are null.
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Non-generic IComparable entry point; the cast throws InvalidCastException when obj is
        /// not a BuffCond, while a null obj casts to null and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((BuffCond) obj);
        }

        /// <summary>
        /// IStructuralComparable entry point. The supplied comparer is passed on only to the AtkTag
        /// and string-array branches; ints, enums, bools and strings are compared directly, exactly
        /// as in the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Unchecked cast: a non-BuffCond argument throws InvalidCastException here, before any
            // null test.
            BuffCond cond = (BuffCond) obj;
            if (this != null)
            {
                // A null argument sorts before this instance, returning 1.
                if ((BuffCond) obj != null)
                {
                    int num = this._tag;
                    int num2 = cond._tag;
                    if (num == num2)
                    {
                        // Switches on this object's tag only; the equal-tag test above guarantees
                        // the argument is the same nested class.
                        switch (this.Tag)
                        {
                            case 0:
                            {
                                Combo combo = (Combo) this;
                                Combo combo2 = (Combo) cond;
                                int num3 = combo.item;
                                int num4 = combo2.item;
                                if (num3 < num4)
                                {
                                    return -1;
                                }
                                return ((num3 > num4) ? 1 : 0);
                            }
                            case 1:
                            {
                                MultipleCombo combo3 = (MultipleCombo) this;
                                MultipleCombo combo4 = (MultipleCombo) cond;
                                int num6 = combo3.item;
                                int num7 = combo4.item;
                                if (num6 < num7)
                                {
                                    return -1;
                                }
                                return ((num6 > num7) ? 1 : 0);
                            }
                            case 4:
                            {
                                SelfWp wp = (SelfWp) this;
                                SelfWp wp2 = (SelfWp) cond;
                                WeaponType typ = wp.item;
                                WeaponType typ2 = wp2.item;
                                if (typ < typ2)
                                {
                                    return -1;
                                }
                                return ((typ > typ2) ? 1 : 0);
                            }
                            case 5:
                            {
                                TarArmor armor = (TarArmor) this;
                                TarArmor armor2 = (TarArmor) cond;
                                bool flag = armor.item;
                                bool flag2 = armor2.item;
                                // TarArmor again orders false before true by mapping the flags to
                                // 0 and 1.
                                if ((flag ? 1 : 0) < (flag2 ? 1 : 0))
                                {
                                    return -1;
                                }
                                return (((flag ? 1 : 0) > (flag2 ? 1 : 0)) ? 1 : 0);
                            }
                            case 6:
                            {
                                SelfAtkTag tag = (SelfAtkTag) this;
                                SelfAtkTag tag2 = (SelfAtkTag) cond;
                                AtkTag tag5 = tag.item;
                                AtkTag tag6 = tag2.item;
                                // Uses the caller's comparer instead of the F# generic comparer,
                                // so a custom comparer can change how AtkTag payloads order.
                                return tag5.CompareTo(tag6, comp);
                            }
                            case 7:
                            {
                                TarAtkTag tag7 = (TarAtkTag) this;
                                TarAtkTag tag8 = (TarAtkTag) cond;
                                AtkTag tag11 = tag7.item;
                                AtkTag tag12 = tag8.item;
                                // TarAtkTag branch, also forwarding the caller's comparer to
                                // AtkTag.
                                return tag11.CompareTo(tag12, comp);
                            }
                            case 10:
                            {
                                TarWp wp3 = (TarWp) this;
                                TarWp wp4 = (TarWp) cond;
                                WeaponType typ3 = wp3.item;
                                WeaponType typ4 = wp4.item;
                                if (typ3 < typ4)
                                {
                                    return -1;
                                }
                                return ((typ3 > typ4) ? 1 : 0);
                            }
                            case 11:
                            {
                                TarEle ele = (TarEle) this;
                                TarEle ele2 = (TarEle) cond;
                                Element element = ele.item;
                                Element element2 = ele2.item;
                                if (element < element2)
                                {
                                    return -1;
                                }
                                return ((element > element2) ? 1 : 0);
                            }
                            case 14:
                            {
                                KillChrCnt cnt = (KillChrCnt) this;
                                KillChrCnt cnt2 = (KillChrCnt) cond;
                                int num11 = cnt.item;
                                int num12 = cnt2.item;
                                if (num11 < num12)
                                {
                                    return -1;
                                }
                                return ((num11 > num12) ? 1 : 0);
                            }
                            case 15:
                            {
                                SelfHpLess less = (SelfHpLess) this;
                                SelfHpLess less2 = (SelfHpLess) cond;
                                int num13 = less.item;
                                int num14 = less2.item;
                                if (num13 < num14)
                                {
                                    return -1;
                                }
                                return ((num13 > num14) ? 1 : 0);
                            }
                            case 0x10:
                            {
                                SelfHpMore more = (SelfHpMore) this;
                                SelfHpMore more2 = (SelfHpMore) cond;
                                int num15 = more.item;
                                int num16 = more2.item;
                                if (num15 < num16)
                                {
                                    return -1;
                                }
                                return ((num15 > num16) ? 1 : 0);
                            }
                            case 0x11:
                            {
                                SelfBalLess less3 = (SelfBalLess) this;
                                SelfBalLess less4 = (SelfBalLess) cond;
                                int num17 = less3.item;
                                int num18 = less4.item;
                                if (num17 < num18)
                                {
                                    return -1;
                                }
                                return ((num17 > num18) ? 1 : 0);
                            }
                            case 0x12:
                            {
                                SelfBalMore more3 = (SelfBalMore) this;
                                SelfBalMore more4 = (SelfBalMore) cond;
                                int num19 = more3.item;
                                int num20 = more4.item;
                                if (num19 < num20)
                                {
                                    return -1;
                                }
                                return ((num19 > num20) ? 1 : 0);
                            }
                            case 20:
                            {
                                TeamDeathCnt cnt3 = (TeamDeathCnt) this;
                                TeamDeathCnt cnt4 = (TeamDeathCnt) cond;
                                int num21 = cnt3.item;
                                int num22 = cnt4.item;
                                if (num21 < num22)
                                {
                                    return -1;
                                }
                                return ((num21 > num22) ? 1 : 0);
                            }
                            case 0x15:
                            {
                                TeamHpLess less5 = (TeamHpLess) this;
                                TeamHpLess less6 = (TeamHpLess) cond;
                                int num23;
                                int num24 = less5.item1;
                                int num25 = less6.item1;
                                // TeamHpLess branch, lexicographic on item1 then item2, identical
                                // to the typed overload.
                                if (num24 < num25)
                                {
                                    num23 = -1;
                                }
                                else
                                {
                                    num23 = (num24 > num25) ? 1 : 0;
                                }
                                if (num23 < 0)
                                {
                                    return num23;
                                }
                                if (num23 > 0)
                                {
                                    return num23;
                                }
                                int num26 = less5.item2;
                                int num27 = less6.item2;
                                if (num26 < num27)
                                {
                                    return -1;
                                }
                                return ((num26 > num27) ? 1 : 0);
                            }
                            case 0x16:
                            {
                                TeamHpMore more5 = (TeamHpMore) this;
                                TeamHpMore more6 = (TeamHpMore) cond;
                                int num29;
                                int num30 = more5.item1;
                                int num31 = more6.item1;
                                if (num30 < num31)
                                {
                                    num29 = -1;
                                }
                                else
                                {
                                    num29 = (num30 > num31) ? 1 : 0;
                                }
                                if (num29 < 0)
                                {
                                    return num29;
                                }
                                if (num29 > 0)
                                {
                                    return num29;
                                }
                                int num32 = more5.item2;
                                int num33 = more6.item2;
                                if (num32 < num33)
                                {
                                    return -1;
                                }
                                return ((num32 > num33) ? 1 : 0);
                            }
                            case 0x19:
                            {
                                SelfChrName name = (SelfChrName) this;
                                SelfChrName name2 = (SelfChrName) cond;
                                // The caller's comparer drives the element-wise comparison of the
                                // two string arrays.
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, name.item, name2.item);
                            }
                            case 0x1a:
                            {
                                TarChrName name3 = (TarChrName) this;
                                TarChrName name4 = (TarChrName) cond;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, name3.item, name4.item);
                            }
                            case 0x1b:
                            {
                                MapName name5 = (MapName) this;
                                MapName name6 = (MapName) cond;
                                // Strings ignore the supplied comparer and always use ordinal
                                // comparison.
                                return string.CompareOrdinal(name5.item, name6.item);
                            }
                            case 0x1c:
                            {
                                TimeLess less7 = (TimeLess) this;
                                TimeLess less8 = (TimeLess) cond;
                                int num34 = less7.item;
                                int num35 = less8.item;
                                if (num34 < num35)
                                {
                                    return -1;
                                }
                                return ((num34 > num35) ? 1 : 0);
                            }
                            case 0x1d:
                            {
                                TimeOver over = (TimeOver) this;
                                TimeOver over2 = (TimeOver) cond;
                                int num36 = over.item;
                                int num37 = over2.item;
                                if (num36 < num37)
                                {
                                    return -1;
                                }
                                return ((num36 > num37) ? 1 : 0);
                            }
                            case 30:
                            {
                                DecompOver over3 = (DecompOver) this;
                                DecompOver over4 = (DecompOver) cond;
                                int num38 = over3.item;
                                int num39 = over4.item;
                                if (num38 < num39)
                                {
                                    return -1;
                                }
                                return ((num38 > num39) ? 1 : 0);
                            }
                            case 0x1f:
                            {
                                DecompLess less9 = (DecompLess) this;
                                DecompLess less10 = (DecompLess) cond;
                                int num40 = less9.item;
                                int num41 = less10.item;
                                if (num40 < num41)
                                {
                                    return -1;
                                }
                                return ((num40 > num41) ? 1 : 0);
                            }
                            case 0x20:
                            {
                                BoneLvOver over5 = (BoneLvOver) this;
                                BoneLvOver over6 = (BoneLvOver) cond;
                                int num42 = over5.item;
                                int num43 = over6.item;
                                if (num42 < num43)
                                {
                                    return -1;
                                }
                                return ((num42 > num43) ? 1 : 0);
                            }
                            case 0x21:
                            {
                                BoneLvLess less11 = (BoneLvLess) this;
                                BoneLvLess less12 = (BoneLvLess) cond;
                                int num44 = less11.item;
                                int num45 = less12.item;
                                if (num44 < num45)
                                {
                                    return -1;
                                }
                                return ((num44 > num45) ? 1 : 0);
                            }
                            case 0x22:
                            {
                                BonePressOver over7 = (BonePressOver) this;
                                BonePressOver over8 = (BonePressOver) cond;
                                int num46 = over7.item;
                                int num47 = over8.item;
                                if (num46 < num47)
                                {
                                    return -1;
                                }
                                return ((num46 > num47) ? 1 : 0);
                            }
                            case 0x23:
                            {
                                OnRoomObj obj7 = (OnRoomObj) this;
                                OnRoomObj obj8 = (OnRoomObj) cond;
                                // OnRoomObj strings are also compared ordinally, independent of
                                // comp.
                                return string.CompareOrdinal(obj7.item, obj8.item);
                            }
                            case 0x24:
                            {
                                SelfWpParry parry = (SelfWpParry) this;
                                SelfWpParry parry2 = (SelfWpParry) cond;
                                WeaponType typ5 = parry.item;
                                WeaponType typ6 = parry2.item;
                                if (typ5 < typ6)
                                {
                                    return -1;
                                }
                                return ((typ5 > typ6) ? 1 : 0);
                            }
                            case 0x25:
                            {
                                TarWpParry parry3 = (TarWpParry) this;
                                TarWpParry parry4 = (TarWpParry) cond;
                                WeaponType typ7 = parry3.item;
                                WeaponType typ8 = parry4.item;
                                if (typ7 < typ8)
                                {
                                    return -1;
                                }
                                return ((typ7 > typ8) ? 1 : 0);
                            }
                            case 0x2a:
                            {
                                LvOver over9 = (LvOver) this;
                                LvOver over10 = (LvOver) cond;
                                int num48 = over9.item;
                                int num49 = over10.item;
                                if (num48 < num49)
                                {
                                    return -1;
                                }
                                return ((num48 > num49) ? 1 : 0);
                            }
                            case 0x2b:
                            {
                                LvLess less13 = (LvLess) this;
                                LvLess less14 = (LvLess) cond;
                                int num50 = less13.item;
                                int num51 = less14.item;
                                if (num50 < num51)
                                {
                                    return -1;
                                }
                                return ((num50 > num51) ? 1 : 0);
                            }
                            case 0x2c:
                            {
                                AtkLvOver over11 = (AtkLvOver) this;
                                AtkLvOver over12 = (AtkLvOver) cond;
                                int num52 = over11.item;
                                int num53 = over12.item;
                                if (num52 < num53)
                                {
                                    return -1;
                                }
                                return ((num52 > num53) ? 1 : 0);
                            }
                            case 0x2d:
                            {
                                AtkLvLess less15 = (AtkLvLess) this;
                                AtkLvLess less16 = (AtkLvLess) cond;
                                int num54 = less15.item;
                                int num55 = less16.item;
                                if (num54 < num55)
                                {
                                    return -1;
                                }
                                return ((num54 > num55) ? 1 : 0);
                            }
                            default:
                            {
                                break;
                            }
                        }
                        // Equal tags without a handled payload rank equal.
                        return 0;
                    }
                    // Different tags order by tag difference, as in the typed CompareTo.
                    return (num - num2);
                }
                // A non-null instance is greater than a null argument.
                return 1;
            }
            // Tests obj again rather than cond; both hold the same reference.
            if ((BuffCond) obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Hashes by starting from the tag and, for each payload field, computing num = -1640531527
        /// + (field + ((num &lt;&lt; 6) + (num &gt;&gt; 2))). Payload-free cases keep the bare tag
        /// as the hash, e.g. OnlyOne hashes to 24. The comparer is used only for the AtkTag and
        /// string-array payloads.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // Seeding with the tag keeps cases with equal payloads apart, e.g. Combo(5) hashes
                // to -1640531522 while MultipleCombo(5) hashes to -1640531527 + (5 + 64) =
                // -1640531458.
                int num = this._tag;
                switch (this.Tag)
                {
                    case 0:
                    {
                        Combo combo = (Combo) this;
                        // For Combo the tag is 0, so the shifted terms vanish and the hash is
                        // -1640531527 + item; arithmetic wraps around on overflow in the default
                        // unchecked context.
                        num = -1640531527 + (combo.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 1:
                    {
                        MultipleCombo combo2 = (MultipleCombo) this;
                        num = -1640531527 + (combo2.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 4:
                    {
                        SelfWp wp = (SelfWp) this;
                        // Enum payloads are cast to int so the hash uses their numeric value,
                        // matching how CompareTo orders them.
                        num = -1640531527 + ((int) wp.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 5:
                    {
                        TarArmor armor = (TarArmor) this;
                        bool flag = armor.item;
                        // The bool contributes 0 or 1, the same mapping CompareTo uses.
                        num = -1640531527 + ((flag ? 1 : 0) + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 6:
                    {
                        SelfAtkTag tag = (SelfAtkTag) this;
                        AtkTag tag2 = tag.item;
                        // Delegates to AtkTag's comparer-aware hash so it agrees with the
                        // comparer-aware Equals below.
                        num = -1640531527 + (tag2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 7:
                    {
                        TarAtkTag tag3 = (TarAtkTag) this;
                        AtkTag tag4 = tag3.item;
                        num = -1640531527 + (tag4.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 10:
                    {
                        TarWp wp2 = (TarWp) this;
                        num = -1640531527 + ((int) wp2.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 11:
                    {
                        TarEle ele = (TarEle) this;
                        num = -1640531527 + ((int) ele.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 14:
                    {
                        KillChrCnt cnt = (KillChrCnt) this;
                        num = -1640531527 + (cnt.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 15:
                    {
                        SelfHpLess less = (SelfHpLess) this;
                        num = -1640531527 + (less.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x10:
                    {
                        SelfHpMore more = (SelfHpMore) this;
                        num = -1640531527 + (more.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x11:
                    {
                        SelfBalLess less2 = (SelfBalLess) this;
                        num = -1640531527 + (less2.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x12:
                    {
                        SelfBalMore more2 = (SelfBalMore) this;
                        num = -1640531527 + (more2.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 20:
                    {
                        TeamDeathCnt cnt2 = (TeamDeathCnt) this;
                        num = -1640531527 + (cnt2.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x15:
                    {
                        TeamHpLess less3 = (TeamHpLess) this;
                        // First mixing step for TeamHpLess uses item2: with tag 21 and item2 = 2,
                        // (21 << 6) + (21 >> 2) = 1349, plus 2 is 1351, giving -1640530176.
                        num = -1640531527 + (less3.item2 + ((num << 6) + (num >> 2)));
                        // Second step mixes item1 into the already negative value; >> on a
                        // negative int is an arithmetic shift and the additions wrap, so the
                        // result still depends on both fields.
                        num = -1640531527 + (less3.item1 + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x16:
                    {
                        TeamHpMore more3 = (TeamHpMore) this;
                        num = -1640531527 + (more3.item2 + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (more3.item1 + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x19:
                    {
                        SelfChrName name = (SelfChrName) this;
                        // The string array is hashed with F# generic hashing through the supplied
                        // comparer, so arrays with equal contents hash alike.
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, name.item) + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x1a:
                    {
                        TarChrName name2 = (TarChrName) this;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, name2.item) + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x1b:
                    {
                        MapName name3 = (MapName) this;
                        string str = name3.item;
                        // A null string contributes 0 instead of throwing; non-null strings use
                        // string.GetHashCode, which matches the ordinal equality used by Equals.
                        int num2 = (str != null) ? str.GetHashCode() : 0;
                        num = -1640531527 + (num2 + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x1c:
                    {
                        TimeLess less4 = (TimeLess) this;
                        num = -1640531527 + (less4.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x1d:
                    {
                        TimeOver over = (TimeOver) this;
                        num = -1640531527 + (over.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 30:
                    {
                        DecompOver over2 = (DecompOver) this;
                        num = -1640531527 + (over2.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x1f:
                    {
                        DecompLess less5 = (DecompLess) this;
                        num = -1640531527 + (less5.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x20:
                    {
                        BoneLvOver over3 = (BoneLvOver) this;
                        num = -1640531527 + (over3.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x21:
                    {
                        BoneLvLess less6 = (BoneLvLess) this;
                        num = -1640531527 + (less6.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x22:
                    {
                        BonePressOver over4 = (BonePressOver) this;
                        num = -1640531527 + (over4.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x23:
                    {
                        OnRoomObj obj2 = (OnRoomObj) this;
                        string str3 = obj2.item;
                        // OnRoomObj uses the same null-to-0 rule as MapName.
                        int num3 = (str3 != null) ? str3.GetHashCode() : 0;
                        num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x24:
                    {
                        SelfWpParry parry = (SelfWpParry) this;
                        num = -1640531527 + ((int) parry.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x25:
                    {
                        TarWpParry parry2 = (TarWpParry) this;
                        num = -1640531527 + ((int) parry2.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x2a:
                    {
                        LvOver over5 = (LvOver) this;
                        num = -1640531527 + (over5.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x2b:
                    {
                        LvLess less7 = (LvLess) this;
                        num = -1640531527 + (less7.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x2c:
                    {
                        AtkLvOver over6 = (AtkLvOver) this;
                        num = -1640531527 + (over6.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                    case 0x2d:
                    {
                        AtkLvLess less8 = (AtkLvLess) this;
                        num = -1640531527 + (less8.item + ((num << 6) + (num >> 2)));
                        break;
                    }
                }
                // Payload-free tags reach here unchanged, so their hash equals their tag.
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Sealed override that hashes with the F# generic equality comparer, keeping GetHashCode
        /// consistent with the comparer-aware Equals and Equals(BuffCond).
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// IStructuralEquatable entry point: returns false for null or non-BuffCond arguments and
        /// for different tags; otherwise it compares payloads field by field, forwarding comp to
        /// the AtkTag and string-array cases.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // The as cast turns a non-BuffCond argument into null, so it returns false rather
                // than throwing.
                BuffCond cond = obj as BuffCond;
                if (cond != null)
                {
                    BuffCond cond2 = cond;
                    int num = this._tag;
                    int num2 = cond2._tag;
                    // Different tags mean different cases, so the result is false without looking
                    // at any payload.
                    if (num == num2)
                    {
                        switch (this.Tag)
                        {
                            case 0:
                            {
                                Combo combo = (Combo) this;
                                Combo combo2 = (Combo) cond2;
                                // Single-int cases are equal exactly when their ints are equal.
                                return (combo.item == combo2.item);
                            }
                            case 1:
                            {
                                MultipleCombo combo3 = (MultipleCombo) this;
                                MultipleCombo combo4 = (MultipleCombo) cond2;
                                return (combo3.item == combo4.item);
                            }
                            case 4:
                            {
                                SelfWp wp = (SelfWp) this;
                                SelfWp wp2 = (SelfWp) cond2;
                                return (wp.item == wp2.item);
                            }
                            case 5:
                            {
                                TarArmor armor = (TarArmor) this;
                                TarArmor armor2 = (TarArmor) cond2;
                                // Bools compared with bool.Equals.
                                return armor.item.Equals(armor2.item);
                            }
                            case 6:
                            {
                                SelfAtkTag tag = (SelfAtkTag) this;
                                SelfAtkTag tag2 = (SelfAtkTag) cond2;
                                AtkTag tag5 = tag.item;
                                AtkTag tag6 = tag2.item;
                                // Forwards comp to AtkTag's own structural Equals.
                                return tag5.Equals(tag6, comp);
                            }
                            case 7:
                            {
                                TarAtkTag tag7 = (TarAtkTag) this;
                                TarAtkTag tag8 = (TarAtkTag) cond2;
                                AtkTag tag11 = tag7.item;
                                AtkTag tag12 = tag8.item;
                                return tag11.Equals(tag12, comp);
                            }
                            case 10:
                            {
                                TarWp wp3 = (TarWp) this;
                                TarWp wp4 = (TarWp) cond2;
                                return (wp3.item == wp4.item);
                            }
                            case 11:
                            {
                                TarEle ele = (TarEle) this;
                                TarEle ele2 = (TarEle) cond2;
                                return (ele.item == ele2.item);
                            }
                            case 14:
                            {
                                KillChrCnt cnt = (KillChrCnt) this;
                                KillChrCnt cnt2 = (KillChrCnt) cond2;
                                return (cnt.item == cnt2.item);
                            }
                            case 15:
                            {
                                SelfHpLess less = (SelfHpLess) this;
                                SelfHpLess less2 = (SelfHpLess) cond2;
                                return (less.item == less2.item);
                            }
                            case 0x10:
                            {
                                SelfHpMore more = (SelfHpMore) this;
                                SelfHpMore more2 = (SelfHpMore) cond2;
                                return (more.item == more2.item);
                            }
                            case 0x11:
                            {
                                SelfBalLess less3 = (SelfBalLess) this;
                                SelfBalLess less4 = (SelfBalLess) cond2;
                                return (less3.item == less4.item);
                            }
                            case 0x12:
                            {
                                SelfBalMore more3 = (SelfBalMore) this;
                                SelfBalMore more4 = (SelfBalMore) cond2;
                                return (more3.item == more4.item);
                            }
                            case 20:
                            {
                                TeamDeathCnt cnt3 = (TeamDeathCnt) this;
                                TeamDeathCnt cnt4 = (TeamDeathCnt) cond2;
                                return (cnt3.item == cnt4.item);
                            }
                            case 0x15:
                            {
                                TeamHpLess less5 = (TeamHpLess) this;
                                TeamHpLess less6 = (TeamHpLess) cond2;
                                // Two-field cases need item1 equal before item2 is even read; (4,
                                // 1) against (4, 2) returns false from the item2 test.
                                if (less5.item1 == less6.item1)
                                {
                                    return (less5.item2 == less6.item2);
                                }
                                return false;
                            }
                            case 0x16:
                            {
                                TeamHpMore more5 = (TeamHpMore) this;
                                TeamHpMore more6 = (TeamHpMore) cond2;
                                if (more5.item1 == more6.item1)
                                {
                                    return (more5.item2 == more6.item2);
                                }
                                return false;
                            }
                            case 0x19:
                            {
                                SelfChrName name = (SelfChrName) this;
                                SelfChrName name2 = (SelfChrName) cond2;
                                // Arrays are compared element by element through the supplied
                                // comparer, not by reference.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, name.item, name2.item);
                            }
                            case 0x1a:
                            {
                                TarChrName name3 = (TarChrName) this;
                                TarChrName name4 = (TarChrName) cond2;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, name3.item, name4.item);
                            }
                            case 0x1b:
                            {
                                MapName name5 = (MapName) this;
                                MapName name6 = (MapName) cond2;
                                // The static string.Equals treats two null items as equal and a
                                // null against a non-null as unequal, compared ordinally.
                                return string.Equals(name5.item, name6.item);
                            }
                            case 0x1c:
                            {
                                TimeLess less7 = (TimeLess) this;
                                TimeLess less8 = (TimeLess) cond2;
                                return (less7.item == less8.item);
                            }
                            case 0x1d:
                            {
                                TimeOver over = (TimeOver) this;
                                TimeOver over2 = (TimeOver) cond2;
                                return (over.item == over2.item);
                            }
                            case 30:
                            {
                                DecompOver over3 = (DecompOver) this;
                                DecompOver over4 = (DecompOver) cond2;
                                return (over3.item == over4.item);
                            }
                            case 0x1f:
                            {
                                DecompLess less9 = (DecompLess) this;
                                DecompLess less10 = (DecompLess) cond2;
                                return (less9.item == less10.item);
                            }
                            case 0x20:
                            {
                                BoneLvOver over5 = (BoneLvOver) this;
                                BoneLvOver over6 = (BoneLvOver) cond2;
                                return (over5.item == over6.item);
                            }
                            case 0x21:
                            {
                                BoneLvLess less11 = (BoneLvLess) this;
                                BoneLvLess less12 = (BoneLvLess) cond2;
                                return (less11.item == less12.item);
                            }
                            case 0x22:
                            {
                                BonePressOver over7 = (BonePressOver) this;
                                BonePressOver over8 = (BonePressOver) cond2;
                                return (over7.item == over8.item);
                            }
                            case 0x23:
                            {
                                OnRoomObj obj7 = (OnRoomObj) this;
                                OnRoomObj obj8 = (OnRoomObj) cond2;
                                return string.Equals(obj7.item, obj8.item);
                            }
                            case 0x24:
                            {
                                SelfWpParry parry = (SelfWpParry) this;
                                SelfWpParry parry2 = (SelfWpParry) cond2;
                                return (parry.item == parry2.item);
                            }
                            case 0x25:
                            {
                                TarWpParry parry3 = (TarWpParry) this;
                                TarWpParry parry4 = (TarWpParry) cond2;
                                return (parry3.item == parry4.item);
                            }
                            case 0x2a:
                            {
                                LvOver over9 = (LvOver) this;
                                LvOver over10 = (LvOver) cond2;
                                return (over9.item == over10.item);
                            }
                            case 0x2b:
                            {
                                LvLess less13 = (LvLess) this;
                                LvLess less14 = (LvLess) cond2;
                                return (less13.item == less14.item);
                            }
                            case 0x2c:
                            {
                                AtkLvOver over11 = (AtkLvOver) this;
                                AtkLvOver over12 = (AtkLvOver) cond2;
                                return (over11.item == over12.item);
                            }
                            case 0x2d:
                            {
                                AtkLvLess less15 = (AtkLvLess) this;
                                AtkLvLess less16 = (AtkLvLess) cond2;
                                return (less15.item == less16.item);
                            }
                        }
                        // Same tag with no payload branch: payload-free cases are equal on tag
                        // alone.
                        return true;
                    }
                    // Tags differ, so the objects are different cases.
                    return false;
                }
                // Argument was null or not a BuffCond.
                return false;
            }
            return (obj == null);
        }

        /// <summary>
        /// Typed IEquatable check used by Equals(object). It follows the same case rules as the
        /// comparer overload but uses AtkTag's parameterless Equals and F# ER generic equality for
        /// string arrays instead of a caller-supplied comparer.
        /// </summary>
        public bool Equals(BuffCond obj)
        {
            if (this != null)
            {
                // A null argument is never equal to an instance.
                if (obj != null)
                {
                    int num = this._tag;
                    int num2 = obj._tag;
                    // Tag mismatch short-circuits to false before any cast.
                    if (num == num2)
                    {
                        switch (this.Tag)
                        {
                            case 0:
                            {
                                Combo combo = (Combo) this;
                                Combo combo2 = (Combo) obj;
                                return (combo.item == combo2.item);
                            }
                            case 1:
                            {
                                MultipleCombo combo3 = (MultipleCombo) this;
                                MultipleCombo combo4 = (MultipleCombo) obj;
                                return (combo3.item == combo4.item);
                            }
                            case 4:
                            {
                                SelfWp wp = (SelfWp) this;
                                SelfWp wp2 = (SelfWp) obj;
                                return (wp.item == wp2.item);
                            }
                            case 5:
                            {
                                TarArmor armor = (TarArmor) this;
                                TarArmor armor2 = (TarArmor) obj;
                                return armor.item.Equals(armor2.item);
                            }
                            case 6:
                            {
                                SelfAtkTag tag = (SelfAtkTag) this;
                                SelfAtkTag tag2 = (SelfAtkTag) obj;
                                // Calls AtkTag.Equals(AtkTag) directly, no comparer involved.
                                return tag.item.Equals(tag2.item);
                            }
                            case 7:
                            {
                                TarAtkTag tag3 = (TarAtkTag) this;
                                TarAtkTag tag4 = (TarAtkTag) obj;
                                return tag3.item.Equals(tag4.item);
                            }
                            case 10:
                            {
                                TarWp wp3 = (TarWp) this;
                                TarWp wp4 = (TarWp) obj;
                                return (wp3.item == wp4.item);
                            }
                            case 11:
                            {
                                TarEle ele = (TarEle) this;
                                TarEle ele2 = (TarEle) obj;
                                return (ele.item == ele2.item);
                            }
                            case 14:
                            {
                                KillChrCnt cnt = (KillChrCnt) this;
                                KillChrCnt cnt2 = (KillChrCnt) obj;
                                return (cnt.item == cnt2.item);
                            }
                            case 15:
                            {
                                SelfHpLess less = (SelfHpLess) this;
                                SelfHpLess less2 = (SelfHpLess) obj;
                                return (less.item == less2.item);
                            }
                            case 0x10:
                            {
                                SelfHpMore more = (SelfHpMore) this;
                                SelfHpMore more2 = (SelfHpMore) obj;
                                return (more.item == more2.item);
                            }
                            case 0x11:
                            {
                                SelfBalLess less3 = (SelfBalLess) this;
                                SelfBalLess less4 = (SelfBalLess) obj;
                                return (less3.item == less4.item);
                            }
                            case 0x12:
                            {
                                SelfBalMore more3 = (SelfBalMore) this;
                                SelfBalMore more4 = (SelfBalMore) obj;
                                return (more3.item == more4.item);
                            }
                            case 20:
                            {
                                TeamDeathCnt cnt3 = (TeamDeathCnt) this;
                                TeamDeathCnt cnt4 = (TeamDeathCnt) obj;
                                return (cnt3.item == cnt4.item);
                            }
                            case 0x15:
                            {
                                TeamHpLess less5 = (TeamHpLess) this;
                                TeamHpLess less6 = (TeamHpLess) obj;
                                // Conditional form of the same rule: both ints must match, item1
                                // checked first.
                                return ((less5.item1 == less6.item1) ? (less5.item2 == less6.item2) : false);
                            }
                            case 0x16:
                            {
                                TeamHpMore more5 = (TeamHpMore) this;
                                TeamHpMore more6 = (TeamHpMore) obj;
                                return ((more5.item1 == more6.item1) ? (more5.item2 == more6.item2) : false);
                            }
                            case 0x19:
                            {
                                SelfChrName name = (SelfChrName) this;
                                SelfChrName name2 = (SelfChrName) obj;
                                // GenericEqualityERIntrinsic compares the two arrays structurally,
                                // element by element.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(name.item, name2.item);
                            }
                            case 0x1a:
                            {
                                TarChrName name3 = (TarChrName) this;
                                TarChrName name4 = (TarChrName) obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(name3.item, name4.item);
                            }
                            case 0x1b:
                            {
                                MapName name5 = (MapName) this;
                                MapName name6 = (MapName) obj;
                                // Null-tolerant ordinal string equality, the same as in the
                                // comparer overload.
                                return string.Equals(name5.item, name6.item);
                            }
                            case 0x1c:
                            {
                                TimeLess less7 = (TimeLess) this;
                                TimeLess less8 = (TimeLess) obj;
                                return (less7.item == less8.item);
                            }
                            case 0x1d:
                            {
                                TimeOver over = (TimeOver) this;
                                TimeOver over2 = (TimeOver) obj;
                                return (over.item == over2.item);
                            }
                            case 30:
                            {
                                DecompOver over3 = (DecompOver) this;
                                DecompOver over4 = (DecompOver) obj;
                                return (over3.item == over4.item);
                            }
                            case 0x1f:
                            {
                                DecompLess less9 = (DecompLess) this;
                                DecompLess less10 = (DecompLess) obj;
                                return (less9.item == less10.item);
                            }
                            case 0x20:
                            {
                                BoneLvOver over5 = (BoneLvOver) this;
                                BoneLvOver over6 = (BoneLvOver) obj;
                                return (over5.item == over6.item);
                            }
                            case 0x21:
                            {
                                BoneLvLess less11 = (BoneLvLess) this;
                                BoneLvLess less12 = (BoneLvLess) obj;
                                return (less11.item == less12.item);
                            }
                            case 0x22:
                            {
                                BonePressOver over7 = (BonePressOver) this;
                                BonePressOver over8 = (BonePressOver) obj;
                                return (over7.item == over8.item);
                            }
                            case 0x23:
                            {
                                OnRoomObj obj7 = (OnRoomObj) this;
                                OnRoomObj obj8 = (OnRoomObj) obj;
                                return string.Equals(obj7.item, obj8.item);
                            }
                            case 0x24:
                            {
                                SelfWpParry parry = (SelfWpParry) this;
                                SelfWpParry parry2 = (SelfWpParry) obj;
                                return (parry.item == parry2.item);
                            }
                            case 0x25:
                            {
                                TarWpParry parry3 = (TarWpParry) this;
                                TarWpParry parry4 = (TarWpParry) obj;
                                return (parry3.item == parry4.item);
                            }
                            case 0x2a:
                            {
                                LvOver over9 = (LvOver) this;
                                LvOver over10 = (LvOver) obj;
                                return (over9.item == over10.item);
                            }
                            case 0x2b:
                            {
                                LvLess less13 = (LvLess) this;
                                LvLess less14 = (LvLess) obj;
                                return (less13.item == less14.item);
                            }
                            case 0x2c:
                            {
                                AtkLvOver over11 = (AtkLvOver) this;
                                AtkLvOver over12 = (AtkLvOver) obj;
                                return (over11.item == over12.item);
                            }
                            case 0x2d:
                            {
                                AtkLvLess less15 = (AtkLvLess) this;
                                AtkLvLess less16 = (AtkLvLess) obj;
                                return (less15.item == less16.item);
                            }
                        }
                        // Payload-free cases with the same tag are equal.
                        return true;
                    }
                    return false;
                }
                // The argument was null.
                return false;
            }
            return (obj == null);
        }

        /// <summary>
        /// Sealed override so every caller of Object.Equals gets case-and-payload equality;
        /// non-BuffCond arguments, including null, return false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            // The as cast avoids an exception for arguments of other types.
            BuffCond cond = obj as BuffCond;
            if (cond != null)
            {
                return this.Equals(cond);
            }
            // Reached for null or a non-BuffCond argument.
            return false;
        }

        /// <summary>
        /// Debugger proxy for Combo named by its DebuggerTypeProxy attribute; the debugger shows
        /// this object's Item property in place of Combo's hidden field.
        /// </summary>
        [SpecialName]
        internal class ComboDebugView
        {
            /// <summary>
            /// Hidden from the debugger so that only Item appears in the expanded view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Combo _obj;

            /// <summary>
            /// The debugger constructs the proxy with the Combo instance being inspected.
            /// </summary>
            [DebuggerNonUserCode]
            public ComboDebugView(Combo obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Reads the internal field directly, so inspecting it runs no BuffCond logic.
            /// </summary>
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for MultipleCombo exposing its one int.
        /// </summary>
        [SpecialName]
        internal class MultipleComboDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MultipleCombo _obj;

            [DebuggerNonUserCode]
            public MultipleComboDebugView(MultipleCombo obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for SelfWp showing the WeaponType value.
        /// </summary>
        [SpecialName]
        internal class SelfWpDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SelfWp _obj;

            [DebuggerNonUserCode]
            public SelfWpDebugView(SelfWp obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0), DebuggerNonUserCode]
            public WeaponType Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TarArmor showing the bool.
        /// </summary>
        [SpecialName]
        internal class TarArmorDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TarArmor _obj;

            [DebuggerNonUserCode]
            public TarArmorDebugView(TarArmor obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public bool Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for SelfAtkTag; expanding Item shows the AtkTag's own debugger view.
        /// </summary>
        [SpecialName]
        internal class SelfAtkTagDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SelfAtkTag _obj;

            [DebuggerNonUserCode]
            public SelfAtkTagDebugView(SelfAtkTag obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 6, 0), DebuggerNonUserCode]
            public AtkTag Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TarAtkTag showing its AtkTag.
        /// </summary>
        [SpecialName]
        internal class TarAtkTagDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TarAtkTag _obj;

            [DebuggerNonUserCode]
            public TarAtkTagDebugView(TarAtkTag obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 7, 0), DebuggerNonUserCode]
            public AtkTag Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TarWp showing the WeaponType.
        /// </summary>
        [SpecialName]
        internal class TarWpDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TarWp _obj;

            [DebuggerNonUserCode]
            public TarWpDebugView(TarWp obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 10, 0)]
            public WeaponType Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TarEle showing the Element value.
        /// </summary>
        [SpecialName]
        internal class TarEleDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TarEle _obj;

            [DebuggerNonUserCode]
            public TarEleDebugView(TarEle obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 11, 0)]
            public Element Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for KillChrCnt.
        /// </summary>
        [SpecialName]
        internal class KillChrCntDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal KillChrCnt _obj;

            [DebuggerNonUserCode]
            public KillChrCntDebugView(KillChrCnt obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 14, 0), DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for SelfHpLess.
        /// </summary>
        [SpecialName]
        internal class SelfHpLessDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SelfHpLess _obj;

            [DebuggerNonUserCode]
            public SelfHpLessDebugView(SelfHpLess obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 15, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for SelfHpMore.
        /// </summary>
        [SpecialName]
        internal class SelfHpMoreDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SelfHpMore _obj;

            [DebuggerNonUserCode]
            public SelfHpMoreDebugView(SelfHpMore obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x10, 0), DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for SelfBalLess.
        /// </summary>
        [SpecialName]
        internal class SelfBalLessDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SelfBalLess _obj;

            [DebuggerNonUserCode]
            public SelfBalLessDebugView(SelfBalLess obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x11, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for SelfBalMore.
        /// </summary>
        [SpecialName]
        internal class SelfBalMoreDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SelfBalMore _obj;

            [DebuggerNonUserCode]
            public SelfBalMoreDebugView(SelfBalMore obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x12, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TeamDeathCnt.
        /// </summary>
        [SpecialName]
        internal class TeamDeathCntDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TeamDeathCnt _obj;

            [DebuggerNonUserCode]
            public TeamDeathCntDebugView(TeamDeathCnt obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 20, 0), DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TeamHpLess; it lists both fields, Item1 and Item2, in that order.
        /// </summary>
        [SpecialName]
        internal class TeamHpLessDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TeamHpLess _obj;

            [DebuggerNonUserCode]
            public TeamHpLessDebugView(TeamHpLess obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field index 0 in the mapping marks this as the first union field, matching
            /// TeamHpLess.Item1.
            /// </summary>
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x15, 0)]
            public int Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item1;
                }
            }

            /// <summary>
            /// Field index 1 marks the second union field, item2.
            /// </summary>
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x15, 1)]
            public int Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item2;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TeamHpMore with both int fields.
        /// </summary>
        [SpecialName]
        internal class TeamHpMoreDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TeamHpMore _obj;

            [DebuggerNonUserCode]
            public TeamHpMoreDebugView(TeamHpMore obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x16, 0), DebuggerNonUserCode]
            public int Item1
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x16, 1), DebuggerNonUserCode]
            public int Item2
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item2;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for SelfChrName; Item returns the stored array itself, so the debugger
        /// shows its current elements.
        /// </summary>
        [SpecialName]
        internal class SelfChrNameDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SelfChrName _obj;

            [DebuggerNonUserCode]
            public SelfChrNameDebugView(SelfChrName obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x19, 0)]
            public string[] Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TarChrName showing its string array.
        /// </summary>
        [SpecialName]
        internal class TarChrNameDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TarChrName _obj;

            [DebuggerNonUserCode]
            public TarChrNameDebugView(TarChrName obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x1a, 0)]
            public string[] Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for MapName; a null name appears as null.
        /// </summary>
        [SpecialName]
        internal class MapNameDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MapName _obj;

            [DebuggerNonUserCode]
            public MapNameDebugView(MapName obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x1b, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TimeLess.
        /// </summary>
        [SpecialName]
        internal class TimeLessDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TimeLess _obj;

            [DebuggerNonUserCode]
            public TimeLessDebugView(TimeLess obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x1c, 0), DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TimeOver.
        /// </summary>
        [SpecialName]
        internal class TimeOverDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TimeOver _obj;

            [DebuggerNonUserCode]
            public TimeOverDebugView(TimeOver obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x1d, 0), DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for DecompOver.
        /// </summary>
        [SpecialName]
        internal class DecompOverDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DecompOver _obj;

            [DebuggerNonUserCode]
            public DecompOverDebugView(DecompOver obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 30, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for DecompLess.
        /// </summary>
        [SpecialName]
        internal class DecompLessDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DecompLess _obj;

            [DebuggerNonUserCode]
            public DecompLessDebugView(DecompLess obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x1f, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for BoneLvOver.
        /// </summary>
        [SpecialName]
        internal class BoneLvOverDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BoneLvOver _obj;

            [DebuggerNonUserCode]
            public BoneLvOverDebugView(BoneLvOver obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x20, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for BoneLvLess.
        /// </summary>
        [SpecialName]
        internal class BoneLvLessDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BoneLvLess _obj;

            [DebuggerNonUserCode]
            public BoneLvLessDebugView(BoneLvLess obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x21, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for BonePressOver.
        /// </summary>
        [SpecialName]
        internal class BonePressOverDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal BonePressOver _obj;

            [DebuggerNonUserCode]
            public BonePressOverDebugView(BonePressOver obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x22, 0), DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for OnRoomObj showing its string.
        /// </summary>
        [SpecialName]
        internal class OnRoomObjDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal OnRoomObj _obj;

            [DebuggerNonUserCode]
            public OnRoomObjDebugView(OnRoomObj obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x23, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for SelfWpParry showing the WeaponType.
        /// </summary>
        [SpecialName]
        internal class SelfWpParryDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SelfWpParry _obj;

            [DebuggerNonUserCode]
            public SelfWpParryDebugView(SelfWpParry obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0x24, 0), DebuggerNonUserCode]
            public WeaponType Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for TarWpParry showing the WeaponType.
        /// </summary>
        [SpecialName]
        internal class TarWpParryDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TarWpParry _obj;

            [DebuggerNonUserCode]
            public TarWpParryDebugView(TarWpParry obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x25, 0)]
            public WeaponType Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for LvOver.
        /// </summary>
        [SpecialName]
        internal class LvOverDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LvOver _obj;

            [DebuggerNonUserCode]
            public LvOverDebugView(LvOver obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x2a, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for LvLess.
        /// </summary>
        [SpecialName]
        internal class LvLessDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LvLess _obj;

            [DebuggerNonUserCode]
            public LvLessDebugView(LvLess obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x2b, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for AtkLvOver.
        /// </summary>
        [SpecialName]
        internal class AtkLvOverDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AtkLvOver _obj;

            [DebuggerNonUserCode]
            public AtkLvOverDebugView(AtkLvOver obj)
            {
                this._obj = obj;
            }

            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x2c, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for AtkLvLess, the last payload case; payload-free cases have no proxy
        /// because they have no fields to show.
        /// </summary>
        [SpecialName]
        internal class AtkLvLessDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AtkLvLess _obj;

            [DebuggerNonUserCode]
            public AtkLvLessDebugView(AtkLvLess obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// The mapping numbers (45, 0) tie this property to field 0 of union case 45.
            /// </summary>
            [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0x2d, 0)]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }
    }
}
