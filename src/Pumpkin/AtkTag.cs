/*
 * AtkTag is a closed set of attack tags marked as an F# sum type. Each value carries an integer
 * `_tag` from 0 to 6. Tags 0 and 1 are the subclasses MoveDis and Spd, each holding one int. Tags
 * 2 to 6 are shared single instances exposed through static properties. Equality, ordering and
 * hashing all branch on `_tag` first and look at the int payload only for tags 0 and 1. `Arrs`
 * puts both payload families and the five plain cases into one array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Pumpkin
{
    /// <summary>
    /// Instances come only from the NewMoveDis and NewSpd factories or the five static properties,
    /// because every constructor is internal. Once built, neither `_tag` nor a payload can change,
    /// so an instance can safely be used as a dictionary key or a sort key.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class AtkTag : IEquatable<AtkTag>, IStructuralEquatable, IComparable<AtkTag>, IComparable, IStructuralComparable {
        /// <summary>
        /// Each call allocates a new MoveDis. Two calls with the same distance are different
        /// objects but are equal under Equals and CompareTo, so compare tags with Equals rather
        /// than ==.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static AtkTag NewMoveDis(int item) {
            return new AtkTag.MoveDis(item);
        }
        /// <summary>
        /// This property only checks `_tag`, so it agrees with a type test against AtkTag.MoveDis;
        /// the MoveDis constructor is the only place that passes 0 to the base.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsMoveDis {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag == 0; }
        }
        /// <summary>
        /// Like NewMoveDis, this allocates on every call; the resulting tag is 1.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static AtkTag NewSpd(int item) {
            return new AtkTag.Spd(item);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsSpd {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag == 1; }
        }
        /// <summary>
        /// This returns the one shared instance built in `_unique_Stab`. Reference comparison works
        /// for the payload-free cases, but it does not work for MoveDis or Spd.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static AtkTag Stab {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            get { return _unique_Stab; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsStab {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag == 2; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static AtkTag Kick {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            get { return _unique_Kick; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsKick {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag == 3; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static AtkTag Rotation {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
            get { return _unique_Rotation; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsRotation {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag == 4; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static AtkTag Fly {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            get { return _unique_Fly; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsFly {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag == 5; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static AtkTag MultipleCheck {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
            get { return _unique_MultipleCheck; }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsMultipleCheck {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag == 6; }
        }
        /// <summary>
        /// The raw case number is the ordering key that CompareTo uses: MoveDis 0, Spd 1, Stab 2,
        /// Kick 3, Rotation 4, Fly 5, MultipleCheck 6. Reordering the cases changes every sort
        /// result.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get { return _tag; }
        }
        /// <summary>
        /// The debugger display uses the same F# structured `%A` printer as ToString, with a fixed
        /// precision flag in the format string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Pumpkin.AtkTag, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Pumpkin.AtkTag,string>,Microsoft.FSharp.Core.Unit,string,string>("%+0.8A")).Invoke((AtkTag)this);
        }
        /// <summary>
        /// The text comes from the F# `%+A` printer applied to this value, so the output follows
        /// the case name and payload, not any custom formatting.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Pumpkin.AtkTag, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Pumpkin.AtkTag,string>,Microsoft.FSharp.Core.Unit,string,string>("%+A")).Invoke((AtkTag)this);
        }
        /// <summary>
        /// Ordering is by case first, then by payload within MoveDis or Spd. A null argument sorts
        /// before this value: the method returns 1.
        /// </summary>
        public int CompareTo(AtkTag obj) {
            if ((object)this == (object)obj) return 0; else if ((object)obj == null) return 1; else {
                // The result is the raw difference of the tags, not -1 or 1. For example, Fly (5)
                // compared with MoveDis (0) returns 5. Callers should test only the sign.
                int tagc = _tag - obj._tag;
                if (tagc != 0) return tagc; else {
                    switch (this._tag) {
                        case 0: {
                            AtkTag.MoveDis tobj = (AtkTag.MoveDis)this;
                            AtkTag.MoveDis tobj2 = (AtkTag.MoveDis)obj;
                            IComparer comp = LanguagePrimitives.GenericComparer;
                            // The boxed ints go through F#'s generic comparer, which gives int
                            // order. MoveDis 2 against MoveDis 7 returns a negative value.
                            int c = comp.Compare(tobj.item, tobj2.item);
                            if (c != 0) return c; else return 0;
                        }
                        case 1: {
                            AtkTag.Spd tobj = (AtkTag.Spd)this;
                            AtkTag.Spd tobj2 = (AtkTag.Spd)obj;
                            IComparer comp = LanguagePrimitives.GenericComparer;
                            int c = comp.Compare(tobj.item, tobj2.item);
                            if (c != 0) return c; else return 0;
                        }
                        // Both sides are the same payload-free case here, so they are equal.
                        default: return 0;
                    }
                }
            }
        }
        /// <summary>
        /// The argument is cast directly, so a non-AtkTag argument throws InvalidCastException. A
        /// null argument passes the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((AtkTag)obj);
        }
        /// <summary>
        /// The supplied comparer is never consulted. Payloads are compared with int.CompareTo,
        /// which gives the same order as CompareTo(AtkTag).
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            AtkTag tobj = (AtkTag)obj;
            if ((object)this == (object)obj) return 0; else if ((object)tobj == null) return 1; else {
                int tagc = _tag - tobj._tag;
                if (tagc != 0) return tagc; else {
                    switch (this._tag) {
                        case 0: {
                            AtkTag.MoveDis tobj_1 = (AtkTag.MoveDis)this;
                            AtkTag.MoveDis tobj2 = (AtkTag.MoveDis)tobj;
                            // A negative result means this distance is smaller. Equal distances
                            // fall through to 0.
                            int c = tobj_1.item.CompareTo(tobj2.item);
                            if (c != 0) return c; else return 0;
                        }
                        case 1: {
                            AtkTag.Spd tobj_1 = (AtkTag.Spd)this;
                            AtkTag.Spd tobj2 = (AtkTag.Spd)tobj;
                            int c = tobj_1.item.CompareTo(tobj2.item);
                            if (c != 0) return c; else return 0;
                        }
                        default: return 0;
                    }
                }
            }
        }
        /// <summary>
        /// The hash mixes a fixed constant, the payload and a term derived from the case number.
        /// The comparer argument is not used.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if ((object)this == null) return 0; else
            switch (this._tag) {
                case 0: {
                    AtkTag.MoveDis tobj = (AtkTag.MoveDis)this;
                    int tmp = 0;
                    // With tmp at 0 the shift term is 0, so the hash is the constant plus `item`.
                    // In the default unchecked context a large item wraps instead of throwing. The
                    // trailing `| 0` does not change the value.
                    tmp = ((System.Int32)(((((int)(-1640531527) + tobj.item) + ((tmp << 6) + (tmp >> 2)))))) | 0;
                    return tmp;
                }
                case 1: {
                    AtkTag.Spd tobj = (AtkTag.Spd)this;
                    int tmp = 1;
                    // With tmp at 1, `1 << 6` is 64 and `1 >> 2` is 0, so the hash is the constant
                    // plus item plus 64. A Spd and a MoveDis with the same item therefore hash
                    // differently.
                    tmp = ((System.Int32)(((((int)(-1640531527) + tobj.item) + ((tmp << 6) + (tmp >> 2)))))) | 0;
                    return tmp;
                }
                // The payload-free cases hash to their tag, for example Kick gives 3. This is
                // consistent with Equals, because each of those cases has one instance.
                default: return _tag;
            }
        }
        public sealed override int GetHashCode() {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// The comparer is ignored here too. Any non-AtkTag argument, including null, returns false
        /// rather than throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if ((object)this == (object)obj) return true; else if (obj == null) return false; else if (obj is AtkTag) {
                AtkTag tmp = (AtkTag)obj;
                // The tags are boxed and then unboxed back to int for the comparison, so this is a
                // plain integer equality check.
                object tmp_1 = this._tag;
                object tmp_2 = tmp._tag;
                if (((System.Int32)tmp_1) == ((System.Int32)tmp_2)) {
                    switch (this._tag) {
                        case 0: {
                                AtkTag.MoveDis tobj = (AtkTag.MoveDis)this;
                                AtkTag.MoveDis tobj2 = (AtkTag.MoveDis)tmp;
                                return tobj.item == tobj2.item;
                            }
                        case 1: {
                                AtkTag.Spd tobj = (AtkTag.Spd)this;
                                AtkTag.Spd tobj2 = (AtkTag.Spd)tmp;
                                return tobj.item == tobj2.item;
                            }
                        // The tags matched and the case carries no payload, so the values are
                        // equal.
                        default: return true;
                    }
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }
        /// <summary>
        /// The whole array is rebuilt on every read: the nested arrays and the Utils calls run each
        /// time. Callers that index it repeatedly should keep a local copy.
        /// </summary>
        public static AtkTag[] Arrs {
            get {
                // The array is the join of three parts. First, the MoveDis values the Utils
                // helpers produce from 3 and the identity function. Second, the Spd values
                // produced the same way. Last, Rotation, Fly, Stab, Kick and MultipleCheck, in
                // that order. Because that last order is not tag order, an index into Arrs does
                // not equal Tag.
                return Utils.join<AtkTag>(new AtkTag[][]{
                    Utils.op_BarGreaterGreater<int, AtkTag>(
                        Utils.op_DotDotGreater<int>(3, new Combat.CombatTables.IdentityIntFunc()), 
                        new Combat.CombatTables.MoveDisTagFactory()), 
                    Utils.op_BarGreaterGreater<int, AtkTag>(
                        Utils.op_DotDotGreater<int>(3, new Combat.CombatTables.IdentityIntCopy()), 
                        new Combat.CombatTables.SpeedTagFactory()), new AtkTag[]{ Rotation, Fly, 
                Stab, Kick, MultipleCheck } });
            }
        }
        /// <summary>
        /// Two values are equal when their cases match and, for MoveDis or Spd, their int payloads
        /// match. A null argument gives false unless this is also null, which an instance call
        /// cannot be.
        /// </summary>
        public bool Equals(AtkTag obj) {
            if ((object)this == (object)obj) return true; else if ((object)obj == null) return false; else {
                if (((System.Int32)this._tag) == ((System.Int32)obj._tag)) {
                    switch (this._tag) {
                        case 0: {
                                AtkTag.MoveDis tobj = (AtkTag.MoveDis)this;
                                AtkTag.MoveDis tobj2 = (AtkTag.MoveDis)obj;
                                if (tobj.item == tobj2.item) return true; else return false;
                            }
                        case 1: {
                                AtkTag.Spd tobj = (AtkTag.Spd)this;
                                AtkTag.Spd tobj2 = (AtkTag.Spd)obj;
                                if (tobj.item == tobj2.item) return true; else return false;
                            }
                        default: return true;
                    }
                } else {
                    return false;
                }
            }
        }
        /// <summary>
        /// The `as` cast turns both null and foreign types into false before the typed overload
        /// runs.
        /// </summary>
        public sealed override bool Equals(object obj) {
            AtkTag tmp = obj as AtkTag;
            if (tmp == null) {
                return false;
            } else {
                return Equals((AtkTag)tmp);
            }
        }
        /// <summary>
        /// This is the case discriminator that every query and comparison switches on. It is set
        /// once by the constructor.
        /// </summary>
        internal readonly int _tag;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal AtkTag(int _tag) {
            this._tag = _tag;
        }
        /// <summary>
        /// This case carries a distance payload. Its constructor always passes tag 0 to the base,
        /// which keeps IsMoveDis, Tag and the casts in CompareTo consistent.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(AtkTag.MoveDisDebugProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class MoveDis : AtkTag {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int Item {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return item; }
            }
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int item;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MoveDis(int item) : base(0) {
                this.item = item;
            }
        }
        /// <summary>
        /// This case carries a speed payload and always uses tag 1. The casts inside the tag-1
        /// branches depend on that pairing.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(AtkTag.SpdDebugProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class Spd : AtkTag {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int Item {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return item; }
            }
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int item;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal Spd(int item) : base(1) {
                this.item = item;
            }
        }
        /// <summary>
        /// The debugger shows this view in place of a MoveDis, so the hidden `item` field appears
        /// as Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class MoveDisDebugProxy {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal AtkTag.MoveDis _obj;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public MoveDisDebugProxy(AtkTag.MoveDis obj) {
                this._obj = obj;
            }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int Item {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _obj.item; }
            }
        }
        /// <summary>
        /// This is the same debugger view for Spd: it exposes the wrapped payload as Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class SpdDebugProxy {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal AtkTag.Spd _obj;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public SpdDebugProxy(AtkTag.Spd obj) {
                this._obj = obj;
            }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public int Item {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return _obj.item; }
            }
        }
        /// <summary>
        /// Each payload-free case is built once here with its fixed tag and is returned by its
        /// static property. The reference-equality shortcuts in Equals and CompareTo rely on this
        /// sharing.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AtkTag _unique_Stab = new AtkTag(2);
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AtkTag _unique_Kick = new AtkTag(3);
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AtkTag _unique_Rotation = new AtkTag(4);
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AtkTag _unique_Fly = new AtkTag(5);
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AtkTag _unique_MultipleCheck = new AtkTag(6);
    }
}
