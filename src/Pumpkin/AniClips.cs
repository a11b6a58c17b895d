/*
 * Holds a set of animation objects grouped by role: one dictionary keyed by AniTyp, one keyed by a
 * string paired with an optional string, and five arrays. It is marked as an F# record type, so it
 * takes all seven collections once in the constructor and exposes them through read-only
 * properties. Equality and hashing are structural: both walk the same seven fields through F#
 * generic equality and hashing, so two instances holding equal contents compare equal. ToString
 * uses F# structured formatting for the whole record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
namespace Pumpkin
{
    /// <summary>
    /// The CompilationMapping index on each property (0 to 6) gives the record field order, which
    /// matches the constructor's parameter order. Adding or reordering a field means updating the
    /// constructor, the hash chain and both Equals chains together.
    /// </summary>
    [global::System.Serializable] [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)] public sealed class AniClips : global::System.IEquatable<AniClips>, IStructuralEquatable
    {
        /// <summary>
        /// Backing store for otherDict, filled only by the constructor; each AniTyp maps to an
        /// array of objects.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal IDictionary<global::Pumpkin.AniTyp,global::Pumpkin.AniObj[]> otherByType;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)] public IDictionary<global::Pumpkin.AniTyp,global::Pumpkin.AniObj[]> otherDict
        {
            get
            {
                return otherByType;
            }
        }

        /// <summary>
        /// Backing store for AttacksByName, keyed by a Tuple of a string and an F# option of
        /// string. Lookups must supply an equal tuple, including the same option value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal IDictionary<global::System.Tuple<string,global::Microsoft.FSharp.Core.FSharpOption<string>>,global::Pumpkin.AniObj> attacksByName;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)] public IDictionary<global::System.Tuple<string,global::Microsoft.FSharp.Core.FSharpOption<string>>,global::Pumpkin.AniObj> AttacksByName
        {
            get
            {
                return attacksByName;
            }
        }

        /// <summary>
        /// Backing store for hits. This and the four arrays below are kept as the exact array
        /// references passed in, so callers that mutate an element change what this record reports.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal global::Pumpkin.AniObj[] hitObjects;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)] public global::Pumpkin.AniObj[] hits
        {
            get
            {
                return hitObjects;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal global::Pumpkin.AniObj[] lHandParryObjects;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)] public global::Pumpkin.AniObj[] lHandParryHits
        {
            get
            {
                return lHandParryObjects;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal global::Pumpkin.AniObj[] rHandParryObjects;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)] public global::Pumpkin.AniObj[] rHandParryHits
        {
            get
            {
                return rHandParryObjects;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal global::Pumpkin.AniObj[] heavyHitObjects;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)] public global::Pumpkin.AniObj[] heavyHits
        {
            get
            {
                return heavyHitObjects;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal global::Pumpkin.AniObj[] hitFwdObjects;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)] public global::Pumpkin.AniObj[] hitFwds
        {
            get
            {
                return hitFwdObjects;
            }
        }

        /// <summary>
        /// Stores each argument directly into its backing field with no null check or copy. A null
        /// argument is therefore kept, and reading the matching property returns null.
        /// </summary>
        public AniClips(IDictionary<global::Pumpkin.AniTyp,global::Pumpkin.AniObj[]> otherDict, IDictionary<global::System.Tuple<string,global::Microsoft.FSharp.Core.FSharpOption<string>>,global::Pumpkin.AniObj> atks, global::Pumpkin.AniObj[] hits, global::Pumpkin.AniObj[] lHandParryHits, global::Pumpkin.AniObj[] rHandParryHits, global::Pumpkin.AniObj[] heavyHits, global::Pumpkin.AniObj[] hitFwds)
        {
            this.otherByType = otherDict;
            this.attacksByName = atks;
            this.hitObjects = hits;
            this.lHandParryObjects = lHandParryHits;
            this.rHandParryObjects = rHandParryHits;
            this.heavyHitObjects = heavyHits;
            this.hitFwdObjects = hitFwds;
        }

        /// <summary>
        /// Formats this instance with the F# "%+A" structured format, which prints the record's
        /// fields.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Pumpkin.AniClips,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Pumpkin.AniClips,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::Pumpkin.AniClips>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Combines the hash of each of the seven fields under the given comparer, so it agrees
        /// with Equals(object, IEqualityComparer) for the same comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            // Guard for a null receiver, which hashes as 0.
            if (object.ReferenceEquals(this, null))
            {
                return 0;
            }

            // The accumulator starts at 0 and is folded through every field, from hitFwdObjects
            // back to otherByType.
            int a = 0;
            // Each step adds the field hash to the accumulator shifted left by six bits (a * 64)
            // and right by two, plus a fixed constant; arithmetic wraps on overflow. For example,
            // if the first field hashes to 5, then a = -1640531527 + 5 + 0 + 0 = -1640531522.
            a = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, hitFwdObjects) + a * 64 + (a >> 2));
            a = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, heavyHitObjects) + a * 64 + (a >> 2));
            a = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, rHandParryObjects) + a * 64 + (a >> 2));
            a = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, lHandParryObjects) + a * 64 + (a >> 2));
            a = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, hitObjects) + a * 64 + (a >> 2));
            a = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, attacksByName) + a * 64 + (a >> 2));
            // The last field's step is returned directly instead of being stored in a.
            return -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, otherByType) + a * 64 + (a >> 2));
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so the default hash follows the same field-by-field
        /// rules as Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares field by field with the supplied comparer, in declaration order, and returns
        /// false at the first field that differs.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // A null receiver is treated as equal only to a null argument.
            if (object.ReferenceEquals(this, null))
            {
                return object.ReferenceEquals(obj, null);
            }

            // The cast yields null for any object that is not an AniClips, and that case falls
            // through to return false.
            AniClips a = obj as AniClips;
            if (!object.ReferenceEquals(a, null))
            {
                AniClips b = a;
                // The dictionaries are compared first, then the attack map, then the five arrays
                // in their declared order.
                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, otherByType, b.otherByType))
                {
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, attacksByName, b.attacksByName))
                    {
                        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, hitObjects, b.hitObjects))
                        {
                            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, lHandParryObjects, b.lHandParryObjects))
                            {
                                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, rHandParryObjects, b.rHandParryObjects))
                                {
                                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, heavyHitObjects, b.heavyHitObjects))
                                    {
                                        // Once the first six fields match, the result depends only
                                        // on the hitFwdObjects comparison.
                                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, hitFwdObjects, b.hitFwdObjects);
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
                return false;
            }
        }

        /// <summary>
        /// Typed equality uses the ER (equivalence-relation) form of F# generic equality for every
        /// field, checking them in the same order as the comparer-based overload.
        /// </summary>
        public bool Equals(AniClips obj)
        {
            // As with the other overloads, a null receiver equals only a null argument.
            if (object.ReferenceEquals(this, null))
            {
                return object.ReferenceEquals(obj, null);
            }
            else
            {
                // A null argument can never equal a non-null instance.
                if (!object.ReferenceEquals(obj, null))
                {
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(otherByType, obj.otherByType))
                    {
                        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(attacksByName, obj.attacksByName))
                        {
                            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(hitObjects, obj.hitObjects))
                            {
                                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lHandParryObjects, obj.lHandParryObjects))
                                {
                                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(rHandParryObjects, obj.rHandParryObjects))
                                    {
                                        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(heavyHitObjects, obj.heavyHitObjects))
                                        {
                                            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(hitFwdObjects, obj.hitFwdObjects);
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
                    return false;
                }
            }
        }

        /// <summary>
        /// Routes any AniClips argument to the typed Equals, so object-based and typed comparisons
        /// give the same answer.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            AniClips a = obj as AniClips;
            if (!object.ReferenceEquals(a, null))
            {
                return Equals(a);
            }

            else
            {
                // Null or any non-AniClips object is never equal.
                return false;
            }
        }
    }
}
