/*
 * Models a material that is either a resource material wrapping a BaseRsc value or the single
 * skull case, as a two-case union with structural equality, hashing and ordering. Callers build
 * values through NewRsc or the Skull property and tell the cases apart with IsRsc, IsSkull or Tag.
 * Each comparison and equality method first compares the case tags (resource 0, skull 1), so any
 * resource material sorts before the skull. Items are compared only when both sides are resource
 * materials. Hashing follows the same split, so values that are equal get equal hashes.
 */
using global::Microsoft.FSharp.Core;
using global::System;
using global::System.Collections;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Linq;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::UnityEngine;
using global::UnityEngine.UI;
using global::Pumpkin;

namespace Pumpkin
{
    /// <summary>
    /// Abstract base of the two cases; only the nested ResourceMaterial and _Skull classes derive
    /// from it in this file, and the type checks below assume one of those two.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ExtraMat : System.IEquatable<ExtraMat>, System.Collections.IStructuralEquatable, System.IComparable<ExtraMat>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Shared skull instance handed out by the Skull property, so callers need not allocate one
        /// per use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExtraMat _unique_Skull = new ExtraMat._Skull();
        /// <summary>
        /// Internal constructor, so outside the assembly new values come only from NewRsc and
        /// Skull.
        /// </summary>
        [DebuggerNonUserCode]
        internal ExtraMat()  : base() { }    
            
        /// <summary>
        /// Wraps the given item in a new ResourceMaterial; every call allocates, so two calls with
        /// the same item give distinct objects that still compare equal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ExtraMat NewRsc(BaseRsc item) => new ExtraMat.ResourceMaterial(item);
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRsc   { [DebuggerNonUserCode] get { return this is ExtraMat.ResourceMaterial; } }
        /// <summary>
        /// Always returns the same cached instance. Equality does not depend on this, since any two
        /// _Skull objects compare equal by tag.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExtraMat Skull   { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_Skull; } }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSkull   { [DebuggerNonUserCode] get { return this is ExtraMat._Skull; } }
        /// <summary>
        /// Case number used across the comparison code: 1 for the skull, 0 for anything else, which
        /// here means a resource material.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag   { [DebuggerNonUserCode] get { return this is ExtraMat._Skull ? 1 : 0; } }
        /// <summary>
        /// Text the debugger shows for a value, built with the FSharp.Core "%A" structured
        /// formatter limited to a fixed precision.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExtraMat, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ExtraMat, string>, Microsoft.FSharp.Core.Unit, string, string, global::Pumpkin.ExtraMat>("%+0.8A")).Invoke(this);
        }     
            
        /// <summary>
        /// Formats the value with the FSharp.Core "%A" structured printer, so the text names the
        /// case and, for a resource material, its item.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExtraMat, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ExtraMat, string>, Microsoft.FSharp.Core.Unit, string, string, global::Pumpkin.ExtraMat>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by case tag first, then by item. A null is less than any value, and two nulls are
        /// equal.
        /// </summary>
        public int CompareTo(ExtraMat obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this is ExtraMat._Skull ? 1 : 0;
                    int num2 = obj is ExtraMat._Skull ? 1 : 0;
                    // Equal tags mean both sides are the same case, so the cast of obj to
                    // ResourceMaterial below cannot fail.
                    if (num == num2)
                    {
                        if (this is ExtraMat.ResourceMaterial)
                        {
                            ExtraMat.ResourceMaterial rsc = (ExtraMat.ResourceMaterial)this;
                            ExtraMat.ResourceMaterial rsc2 = (ExtraMat.ResourceMaterial)obj;
                            global::Pumpkin.BaseRsc item = rsc.item;
                            global::Pumpkin.BaseRsc otherItem = rsc2.item;
                            // Items are ordered with BaseRsc's own < and > operators. Neither
                            // being true yields 0.
                            if (item < otherItem)
                            {
                                return -1;
                            }
                            else
                            {
                                return item > otherItem ? 1 : 0;
                            }
                        }
                        else
                        {
                            // Both values are the skull case, which carries no data, so they are
                            // equal.
                            return 0;
                        }
                    }
                    else
                    {
                        // Tags differ. A resource material (0) against the skull (1) gives 0 - 1 =
                        // -1, and the reverse gives 1.
                        return num - num2;
                    }
                }
                else
                {
                    // Any non-null value sorts after null.
                    return 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }     
            
        /// <summary>
        /// Non-generic form. The cast throws InvalidCastException when obj is not an ExtraMat,
        /// while a null obj passes through and compares as less.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ExtraMat)obj);
        }     
            
        /// <summary>
        /// Same ordering as CompareTo(ExtraMat). The comparer argument is never consulted, and
        /// items are compared with their own operators.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Cast up front, so a non-ExtraMat argument throws here before any comparison.
            ExtraMat ExtraMat = (ExtraMat)obj;
            if (this != null)
            {
                if ((ExtraMat)obj != null)
                {
                    int num = this is ExtraMat._Skull ? 1 : 0;
                    int num2 = ExtraMat is ExtraMat._Skull ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is ExtraMat.ResourceMaterial)
                        {
                            ExtraMat.ResourceMaterial rsc = (ExtraMat.ResourceMaterial)this;
                            ExtraMat.ResourceMaterial rsc2 = (ExtraMat.ResourceMaterial)ExtraMat;
                            global::Pumpkin.BaseRsc item = rsc.item;
                            global::Pumpkin.BaseRsc item2 = rsc2.item;
                            if (item < item2)
                            {
                                return -1;
                            }
                            else
                            {
                                return item > item2 ? 1 : 0;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        return num - num2;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if ((ExtraMat)obj != null)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }     
            
        /// <summary>
        /// The comparer argument is not used. A resource material hashes from its item, and the
        /// skull hashes to its tag.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                if (this is ExtraMat.ResourceMaterial)
                {
                    ExtraMat.ResourceMaterial rsc = (ExtraMat.ResourceMaterial)this;
                    num = 0;
                    global::Pumpkin.BaseRsc item = rsc.item;
                    // With num at 0, the shift terms add nothing, so the hash is the constant plus
                    // the item's int value. For example, an item whose int value is 3 gives
                    // -1640531524.
                    num = -1640531527 + ((int)item + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    // Only the skull reaches this branch, so it always returns 1.
                    return this is ExtraMat._Skull ? 1 : 0;
                }
            }
            else
            {
                return 0;
            }
        }        
        /// <summary>
        /// Delegates to the comparer overload with FSharp.Core's generic equality comparer, which
        /// that overload ignores. The hash therefore depends only on the value, matching Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }      
            
        /// <summary>
        /// Comparer-taking equality. The comparer is ignored, and the rules match Equals(ExtraMat).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // The as-cast turns any non-ExtraMat argument, including null, into null, which
                // yields false below.
                ExtraMat ExtraMat = obj as ExtraMat;
                if (ExtraMat != null)
                {
                    ExtraMat ExtraMat2 = ExtraMat;
                    int num = this is ExtraMat._Skull ? 1 : 0;
                    int num2 = ExtraMat2 is ExtraMat._Skull ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is ExtraMat.ResourceMaterial)
                        {
                            ExtraMat.ResourceMaterial rsc = (ExtraMat.ResourceMaterial)this;
                            ExtraMat.ResourceMaterial rsc2 = (ExtraMat.ResourceMaterial)ExtraMat2;
                            // Both are resource materials here, so equality reduces to the items'
                            // == operator.
                            return rsc.item == rsc2.item;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Mirrors the ordering rule that two nulls are equal.
                return obj == null;
            }
        }        
        /// <summary>
        /// Same case-then-item logic as CompareTo, but returns a bool. A null argument is never
        /// equal to a value.
        /// </summary>
        public bool Equals(ExtraMat obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = this is ExtraMat._Skull ? 1 : 0;
                    int num2 = obj is ExtraMat._Skull ? 1 : 0;
                    if (num == num2)
                    {
                        if (this is ExtraMat.ResourceMaterial)
                        {
                            ExtraMat.ResourceMaterial rsc = (ExtraMat.ResourceMaterial)this;
                            ExtraMat.ResourceMaterial rsc2 = (ExtraMat.ResourceMaterial)obj;
                            return rsc.item == rsc2.item;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }     
            
        /// <summary>
        /// Sealed so derived cases cannot change equality. Non-ExtraMat arguments and null return
        /// false instead of throwing.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            ExtraMat ExtraMat = obj as ExtraMat;
            if (ExtraMat != null)
            {
                return Equals(ExtraMat);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Data-carrying case. Its item is fixed at construction and read through Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ExtraMat.ResourceDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ResourceMaterial : ExtraMat
        {
            /// <summary>
            /// Read by the comparison, equality and hash code in the base class, and by the debug
            /// view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly BaseRsc item;
            [DebuggerNonUserCode]
            internal ResourceMaterial(BaseRsc item)  : base()
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public BaseRsc Item   { [DebuggerNonUserCode] get { return this.item; } }
        }
        /// <summary>
        /// Data-less case. Outside code reaches it only through Skull and IsSkull.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ExtraMat.SkullDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Skull : ExtraMat
        {
            [DebuggerNonUserCode]
            internal _Skull()  : base() { }    
                
        }
        /// <summary>
        /// Debugger proxy for ResourceMaterial. It exposes only the wrapped item as Item.
        /// </summary>
        [SpecialName]
        internal class ResourceDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ExtraMat.ResourceMaterial _obj;
            [DebuggerNonUserCode]
            public ResourceDebugView(ExtraMat.ResourceMaterial obj)
            {
                this._obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public BaseRsc Item   { [DebuggerNonUserCode] get { return _obj.item; } }
        }
        /// <summary>
        /// Debugger proxy for the skull case. It holds the instance but shows no members, since the
        /// case has no data.
        /// </summary>
        [SpecialName]
        internal class SkullDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ExtraMat._Skull _obj;
            [DebuggerNonUserCode]
            public SkullDebugView(ExtraMat._Skull obj)
            {
                this._obj = obj;
            }
        }
    }
}
