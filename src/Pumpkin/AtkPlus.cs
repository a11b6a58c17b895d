/*
 * Holds one named set of eleven float values, one integer count and one more float, and gives it
 * F#-style structural equality, ordering, hashing and printing. Records come either from the
 * constructor or from a flat float array through FromValues, which truncates one slot into the
 * integer field. Both CompareTo overloads order by the name pair first and then by each numeric
 * field in declaration order. Both Equals paths and GetHashCode cover the same fourteen values, so
 * records that are equal also hash alike. A new field must be added to the constructor,
 * FromValues, both CompareTo overloads, GetHashCode and both field-wise Equals methods, or these
 * will disagree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Pumpkin {
  /// <summary>
  /// The record attribute marks this type for F# tooling. The IStructuralEquatable and
  /// IStructuralComparable members take an outside comparer and pass it down to the field
  /// comparisons, while the plain IEquatable and IComparable members use the F# generic defaults.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class AtkPlus : IEquatable<AtkPlus>, IStructuralEquatable, IComparable<AtkPlus>, IComparable, IStructuralComparable {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Tuple<string, FSharpOption<string>> nameTuple;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float critChanceValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float disMinValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float disMaxValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float critValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float bashValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float resisValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float hpDmgValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float balDmgValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float eleDmgValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float buffValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float speedValue;
    /// <summary>
    /// This is the only integer field. FromValues fills it by truncating a float, and it is
    /// compared, hashed and tested for equality as a plain int.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int crystalValue;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal float inspireChcValue;
    /// <summary>
    /// The indexes 0 to 13 in these mapping attributes give each property's position in the record.
    /// They follow the constructor's parameter order, which FromValues also follows when it reads
    /// the array.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public Tuple<string, FSharpOption<string>> name { get { return this.nameTuple; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public float CritChance { get { return this.critChanceValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public float disMin { get { return this.disMinValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public float disMax { get { return this.disMaxValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public float crit { get { return this.critValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public float bash { get { return this.bashValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public float resis { get { return this.resisValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public float hpDmg { get { return this.hpDmgValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public float balDmg { get { return this.balDmgValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public float eleDmg { get { return this.eleDmgValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    public float buffvalue { get { return this.buffValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
    public float Speed { get { return this.speedValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
    public int crystal { get { return this.crystalValue; } }
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
    public float inspireChc { get { return this.inspireChcValue; } }
    /// <summary>
    /// Stores every argument exactly as given, with no range, null or NaN checks. The parameter chc
    /// fills CritChance and spd fills Speed, so some parameter names differ from the property
    /// names.
    /// </summary>
    public AtkPlus(Tuple<string, FSharpOption<string>> name, float chc, float disMin, float disMax, float crit, float bash, float resis, float hpDmg, float balDmg, float eleDmg, float buffvalue, float spd, int crystal, float inspireChc) {
      this.nameTuple = name;
      this.critChanceValue = chc;
      this.disMinValue = disMin;
      this.disMaxValue = disMax;
      this.critValue = crit;
      this.bashValue = bash;
      this.resisValue = resis;
      this.hpDmgValue = hpDmg;
      this.balDmgValue = balDmg;
      this.eleDmgValue = eleDmg;
      this.buffValue = buffvalue;
      this.speedValue = spd;
      this.crystalValue = crystal;
      this.inspireChcValue = inspireChc;
    }
    /// <summary>
    /// Formats the record with the F# %+A pattern, which prints every field structurally through
    /// the F# printer. Nothing in this type parses that text back into a record.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AtkPlus, string>>((PrintfFormat<FSharpFunc<AtkPlus, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<AtkPlus, string>, Unit, string, string, AtkPlus>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders records lexicographically. It compares name Item1 by ordinal string comparison, then
    /// name Item2, then CritChance, disMin, disMax, crit, bash, resis, hpDmg, balDmg, eleDmg,
    /// buffvalue, Speed, crystal and inspireChc, and it stops at the first field that differs. A
    /// null argument sorts first, so any record compares greater than null.
    /// </summary>
    public int CompareTo(AtkPlus obj) {
      if (this == null)
        return (object)obj != null ? -1 : 0;
      {
        if ((object)obj == null)
          return 1;
        else {
          // This is the F# structural comparer. Each float field is boxed and handed to it one
          // field at a time, and the same comparer ranks the optional part of the name.
          IComparer comparer = LanguagePrimitives.GenericComparer;
          Tuple<string, FSharpOption<string>> tuple1 = this.nameTuple;
          Tuple<string, FSharpOption<string>> tuple2 = obj.nameTuple;
          IComparer comp1 = comparer;
          Tuple<string, FSharpOption<string>> tuple3 = tuple1;
          Tuple<string, FSharpOption<string>> tuple4 = tuple2;
          string item11 = tuple3.Item1;
          FSharpOption<string> item12 = tuple3.Item2;
          string item21 = tuple4.Item1;
          FSharpOption<string> item22 = tuple4.Item2;
          // Ordinal comparison looks only at UTF-16 code values, so "B" sorts before "a" (66
          // against 97) and culture plays no part. A null Item1 sorts before any non-null string.
          int num1 = string.CompareOrdinal(item11, item21);
          int nameOrder;
          if (num1 != 0)
            nameOrder = num1;
          else
            nameOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp1, item12, item22);
          int num2 = nameOrder;
          // The name result is returned unchanged. Ordinal string comparison can return magnitudes
          // above 1, so callers should test only the sign of this method's result.
          if (num2 < 0)
            return num2;
          if (num2 > 0)
            return num2;
          {
            // Example: with equal names, a CritChance of 0.2 against 0.5 returns a negative value
            // here, and none of the later fields are looked at.
            int num3 = LanguagePrimitives.GenericComparer.Compare((object)this.critChanceValue, (object)obj.critChanceValue);
            if (num3 < 0)
              return num3;
            if (num3 > 0)
              return num3;
            {
              int num4 = LanguagePrimitives.GenericComparer.Compare((object)this.disMinValue, (object)obj.disMinValue);
              if (num4 < 0)
                return num4;
              if (num4 > 0)
                return num4;
              {
                int num5 = LanguagePrimitives.GenericComparer.Compare((object)this.disMaxValue, (object)obj.disMaxValue);
                if (num5 < 0)
                  return num5;
                if (num5 > 0)
                  return num5;
                {
                  int num6 = LanguagePrimitives.GenericComparer.Compare((object)this.critValue, (object)obj.critValue);
                  if (num6 < 0)
                    return num6;
                  if (num6 > 0)
                    return num6;
                  {
                    int num7 = LanguagePrimitives.GenericComparer.Compare((object)this.bashValue, (object)obj.bashValue);
                    if (num7 < 0)
                      return num7;
                    if (num7 > 0)
                      return num7;
                    {
                      int num8 = LanguagePrimitives.GenericComparer.Compare((object)this.resisValue, (object)obj.resisValue);
                      if (num8 < 0)
                        return num8;
                      if (num8 > 0)
                        return num8;
                      {
                        int num9 = LanguagePrimitives.GenericComparer.Compare((object)this.hpDmgValue, (object)obj.hpDmgValue);
                        if (num9 < 0)
                          return num9;
                        if (num9 > 0)
                          return num9;
                        {
                          int num10 = LanguagePrimitives.GenericComparer.Compare((object)this.balDmgValue, (object)obj.balDmgValue);
                          if (num10 < 0)
                            return num10;
                          if (num10 > 0)
                            return num10;
                          {
                            int num11 = LanguagePrimitives.GenericComparer.Compare((object)this.eleDmgValue, (object)obj.eleDmgValue);
                            if (num11 < 0)
                              return num11;
                            if (num11 > 0)
                              return num11;
                            {
                              int num12 = LanguagePrimitives.GenericComparer.Compare((object)this.buffValue, (object)obj.buffValue);
                              if (num12 < 0)
                                return num12;
                              if (num12 > 0)
                                return num12;
                              {
                                int num13 = LanguagePrimitives.GenericComparer.Compare((object)this.speedValue, (object)obj.speedValue);
                                if (num13 < 0)
                                  return num13;
                                if (num13 > 0)
                                  return num13;
                                {
                                  // The crystal values are boxed ints here, so they compare
                                  // numerically: 2 against 7 gives a negative result.
                                  int num14 = LanguagePrimitives.GenericComparer.Compare((object)this.crystalValue, (object)obj.crystalValue);
                                  if (num14 < 0)
                                    return num14;
                                  // A positive crystal difference is reported as exactly 1. Equal
                                  // crystal values fall through to inspireChc, the last field,
                                  // whose comparison result is returned directly.
                                  return num14 > 0 ? 1 : LanguagePrimitives.GenericComparer.Compare((object)this.inspireChcValue, (object)obj.inspireChcValue);
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Casts the argument first, so a non-AtkPlus object throws InvalidCastException. A null
    /// argument passes the cast and compares as smaller than this record.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((AtkPlus)obj);
    }
    /// <summary>
    /// Uses the same field order as the typed CompareTo, but every numeric field and the optional
    /// part of the name go through the supplied comparer, so that comparer decides how those values
    /// rank. Item1 is still compared ordinally, whatever comp is.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      // A non-AtkPlus argument makes this cast throw InvalidCastException before any field is
      // compared.
      AtkPlus other = (AtkPlus)obj;
      if (this == null)
        return (AtkPlus)obj != null ? -1 : 0;
      {
        if ((AtkPlus)obj == null)
          return 1;
        else {
          IComparer comp1 = comp;
          Tuple<string, FSharpOption<string>> tuple1 = this.nameTuple;
          Tuple<string, FSharpOption<string>> tuple2 = other.nameTuple;
          IComparer comp2 = comp1;
          Tuple<string, FSharpOption<string>> tuple3 = tuple1;
          Tuple<string, FSharpOption<string>> tuple4 = tuple2;
          string item11 = tuple3.Item1;
          FSharpOption<string> item12 = tuple3.Item2;
          string item21 = tuple4.Item1;
          FSharpOption<string> item22 = tuple4.Item2;
          int num1 = string.CompareOrdinal(item11, item21);
          int num2;
          if (num1 != 0)
            num2 = num1;
          else
            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp2, item12, item22);
          int nameOrder = num2;
          if (nameOrder < 0)
            return nameOrder;
          if (nameOrder > 0)
            return nameOrder;
          {
            // With comp in charge, two records with equal names can rank differently here than
            // under the parameterless CompareTo, if comp treats floats in its own way.
            int num3 = comp.Compare((object)this.critChanceValue, (object)other.critChanceValue);
            if (num3 < 0)
              return num3;
            if (num3 > 0)
              return num3;
            {
              int num4 = comp.Compare((object)this.disMinValue, (object)other.disMinValue);
              if (num4 < 0)
                return num4;
              if (num4 > 0)
                return num4;
              {
                int num5 = comp.Compare((object)this.disMaxValue, (object)other.disMaxValue);
                if (num5 < 0)
                  return num5;
                if (num5 > 0)
                  return num5;
                {
                  int num6 = comp.Compare((object)this.critValue, (object)other.critValue);
                  if (num6 < 0)
                    return num6;
                  if (num6 > 0)
                    return num6;
                  {
                    int num7 = comp.Compare((object)this.bashValue, (object)other.bashValue);
                    if (num7 < 0)
                      return num7;
                    if (num7 > 0)
                      return num7;
                    {
                      int num8 = comp.Compare((object)this.resisValue, (object)other.resisValue);
                      if (num8 < 0)
                        return num8;
                      if (num8 > 0)
                        return num8;
                      {
                        int num9 = comp.Compare((object)this.hpDmgValue, (object)other.hpDmgValue);
                        if (num9 < 0)
                          return num9;
                        if (num9 > 0)
                          return num9;
                        {
                          int num10 = comp.Compare((object)this.balDmgValue, (object)other.balDmgValue);
                          if (num10 < 0)
                            return num10;
                          if (num10 > 0)
                            return num10;
                          {
                            int num11 = comp.Compare((object)this.eleDmgValue, (object)other.eleDmgValue);
                            if (num11 < 0)
                              return num11;
                            if (num11 > 0)
                              return num11;
                            {
                              int num12 = comp.Compare((object)this.buffValue, (object)other.buffValue);
                              if (num12 < 0)
                                return num12;
                              if (num12 > 0)
                                return num12;
                              {
                                int num13 = comp.Compare((object)this.speedValue, (object)other.speedValue);
                                if (num13 < 0)
                                  return num13;
                                if (num13 > 0)
                                  return num13;
                                {
                                  int num14 = comp.Compare((object)this.crystalValue, (object)other.crystalValue);
                                  if (num14 < 0)
                                    return num14;
                                  // This matches the typed overload: a positive crystal result
                                  // becomes 1, and equal crystal values leave the decision to
                                  // inspireChc through comp.
                                  return num14 > 0 ? 1 : comp.Compare((object)this.inspireChcValue, (object)other.inspireChcValue);
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Folds all fourteen values into one int. It starts from 0 and walks the fields in reverse
    /// declaration order, inspireChc first and the name last. Each step computes C + (fieldHash +
    /// (prev &lt;&lt; 6) + (prev &gt;&gt; 2)) with the same constant C, so field order changes the
    /// result. The arithmetic expects integer overflow to wrap around, as it does in C#'s default
    /// unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this == null)
        return 0;
      int num1 = 0;
      // This is the first step: prev is 0, so only the constant and inspireChc's hash contribute.
      // Example of the shift part for a later step: with prev = 4 it is (4 << 6) + (4 >> 2) = 256
      // + 1 = 257.
      int num2 = -1640531527 + ((int)comp.GetHashCode(this.inspireChcValue) + ((num1 << 6) + (num1 >> 2)));
      int num3 = -1640531527;
      // crystal is mixed in as its raw int value, not through comp, so a crystal of 3 always adds
      // exactly 3 before the shifted previous value is added.
      int num4 = this.crystalValue;
      int num5 = num3 + (num4 + ((num2 << 6) + (num2 >> 2)));
      int num6 = -1640531527 + ((int)comp.GetHashCode(this.speedValue) + ((num5 << 6) + (num5 >> 2)));
      int num7 = -1640531527 + ((int)comp.GetHashCode(this.buffValue) + ((num6 << 6) + (num6 >> 2)));
      int num8 = -1640531527 + ((int)comp.GetHashCode(this.eleDmgValue) + ((num7 << 6) + (num7 >> 2)));
      int num9 = -1640531527 + ((int)comp.GetHashCode(this.balDmgValue) + ((num8 << 6) + (num8 >> 2)));
      int num10 = -1640531527 + ((int)comp.GetHashCode(this.hpDmgValue) + ((num9 << 6) + (num9 >> 2)));
      int num11 = -1640531527 + ((int)comp.GetHashCode(this.resisValue) + ((num10 << 6) + (num10 >> 2)));
      int num12 = -1640531527 + ((int)comp.GetHashCode(this.bashValue) + ((num11 << 6) + (num11 >> 2)));
      int num13 = -1640531527 + ((int)comp.GetHashCode(this.critValue) + ((num12 << 6) + (num12 >> 2)));
      int num14 = -1640531527 + ((int)comp.GetHashCode(this.disMaxValue) + ((num13 << 6) + (num13 >> 2)));
      int num15 = -1640531527 + ((int)comp.GetHashCode(this.disMinValue) + ((num14 << 6) + (num14 >> 2)));
      // CritChance is the last numeric field folded in, and its result becomes the previous value
      // for the name step below.
      int num16 = -1640531527 + ((int)comp.GetHashCode(this.critChanceValue) + ((num15 << 6) + (num15 >> 2)));
      int num17 = -1640531527;
      IEqualityComparer comp2 = comp;
      Tuple<string, FSharpOption<string>> tuple = this.nameTuple;
      IEqualityComparer comp3 = comp2;
      Tuple<string, FSharpOption<string>> tuple1 = tuple;
      string item1 = tuple1.Item1;
      FSharpOption<string> item2 = tuple1.Item2;
      int num18;
      // A null Item1 hashes to 0, so a record whose name string is null can still be hashed.
      if ((object)item1 == null)
        num18 = 0;
      else
        num18 = item1.GetHashCode();
      int n1 = num18;
      // (n << 5) + n equals 33 * n, so n = 2 gives 66. Because + binds tighter than ^, that sum is
      // XORed with the optional part's hash from comp.
      int num19 = (n1 << 5) + n1 ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp3, item2);
      // The name hash joins with the same step as the numeric fields, using the CritChance step's
      // result as the previous value.
      int num20 = num17 + (num19 + ((num16 << 6) + (num16 >> 2)));
      return num20;
    }
    /// <summary>
    /// Delegates to the comparer overload with the F# generic equality comparer, so the float
    /// fields are hashed through that comparer. Records that Equals treats as equal must keep
    /// producing the same value here.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Structural equality with a caller-supplied comparer. Item1 is compared with string.Equals,
    /// which is ordinal and case-sensitive. Item2 and every numeric field go through comp, and the
    /// &amp;&amp; chain stops at the first mismatch. A null or non-AtkPlus argument gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        AtkPlus other = obj as AtkPlus;
        IEqualityComparer comp1 = comp;
        if (other != null) {
          IEqualityComparer comp2 = comp1;
          Tuple<string, FSharpOption<string>> tuple1 = this.nameTuple;
          Tuple<string, FSharpOption<string>> tuple2 = other.nameTuple;
          IEqualityComparer comp3 = comp2;
          Tuple<string, FSharpOption<string>> tuple3 = tuple1;
          Tuple<string, FSharpOption<string>> tuple4 = tuple2;
          string item11 = tuple3.Item1;
          FSharpOption<string> item12 = tuple3.Item2;
          string item21 = tuple4.Item1;
          FSharpOption<string> item22 = tuple4.Item2;
          // Item2 is compared only when the Item1 strings are equal; otherwise the record is
          // unequal without any field being checked.
          bool flag = string.Equals(item11, item21) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp3, item12, item22) : false;
          // Here crystal is boxed and compared through comp, unlike the typed Equals, which
          // compares it as a plain int.
          if (flag)
            return comp1.Equals((object)this.critChanceValue, (object)other.critChanceValue) && comp1.Equals((object)this.disMinValue, (object)other.disMinValue) && comp1.Equals((object)this.disMaxValue, (object)other.disMaxValue) && comp1.Equals((object)this.critValue, (object)other.critValue) && comp1.Equals((object)this.bashValue, (object)other.bashValue) && comp1.Equals((object)this.resisValue, (object)other.resisValue) && comp1.Equals((object)this.hpDmgValue, (object)other.hpDmgValue) && comp1.Equals((object)this.balDmgValue, (object)other.balDmgValue) && comp1.Equals((object)this.eleDmgValue, (object)other.eleDmgValue) && comp1.Equals((object)this.buffValue, (object)other.buffValue) && comp1.Equals((object)this.speedValue, (object)other.speedValue) && comp1.Equals((object)this.crystalValue, (object)other.crystalValue) && comp1.Equals((object)this.inspireChcValue, (object)other.inspireChcValue);
          else
            return false;
        }
        else
          return false;
      }
      else
        return (AtkPlus)obj == null;
    }
    /// <summary>
    /// Builds a record from a name and a flat array read by position. Indexes 0 to 10 fill
    /// CritChance, disMin, disMax, crit, bash, resis, hpDmg, balDmg, eleDmg, buffvalue and Speed.
    /// Index 11 becomes crystal, and index 12 becomes inspireChc. An array with fewer than 13
    /// elements throws IndexOutOfRangeException, and elements past index 12 are ignored.
    /// </summary>
    public static AtkPlus FromValues(Tuple<string, FSharpOption<string>> name, float[] flts) {
      Tuple<string, FSharpOption<string>> name1 = name;
      float num1 = flts[0];
      float num2 = flts[1];
      float num3 = flts[2];
      float num4 = flts[3];
      float num5 = flts[4];
      float num6 = flts[5];
      float num7 = flts[6];
      float num8 = flts[7];
      float num9 = flts[8];
      float num10 = flts[9];
      float num11 = flts[10];
      float num12 = flts[11];
      double num13 = (double)num12;
      // Casting to int truncates toward zero, so 3.9 becomes 3 and -2.7 becomes -2. Any fractional
      // part of index 11 is lost.
      int crystal = (int)num13;
      float num14 = flts[12];
      return new AtkPlus(name1, num1, num2, num3, num4, num5, num6, num7, num8, num9, num10, num11, crystal, num14);
    }
    /// <summary>
    /// This typed equality is what Equals(object) uses. It compares the name with F# equivalence
    /// equality, compares each float with NaN treated as equal to NaN, and compares crystal as a
    /// plain int. Any mismatch returns false at once, and a null argument gives false.
    /// </summary>
    public bool Equals(AtkPlus obj) {
      if (this != null) {
        if ((object)obj != null) {
          // The equivalence comparison treats the tuple structurally, comparing both strings and
          // the optional value, and no field is checked unless the names match.
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<string, FSharpOption<string>>>(this.nameTuple, obj.nameTuple)) {
            float num1 = this.critChanceValue;
            float num2 = obj.critChanceValue;
            bool flag1;
            // x != x holds only for NaN, so flag1 is true only when both values are NaN. That
            // makes two NaN fields equal here, which plain == would reject. Example: NaN against
            // NaN gives true, NaN against 1.0 falls through to == and gives false, and 0.0 against
            // -0.0 gives true through ==.
            if ((double)num1 != (double)num1)
              flag1 = !((double)num2 == (double)num2);
            else
              flag1 = false;
            bool flag2;
            // Widening float to double is exact, so these casts do not change which values compare
            // equal. The field matches if both values are NaN or if == holds.
            if (flag1)
              flag2 = true;
            else
              flag2 = (double)num1 == (double)num2;
            if (flag2) {
              float num3 = this.disMinValue;
              float num4 = obj.disMinValue;
              bool flag3;
              if ((double)num3 != (double)num3)
                flag3 = !((double)num4 == (double)num4);
              else
                flag3 = false;
              bool flag4;
              if (flag3)
                flag4 = true;
              else
                flag4 = (double)num3 == (double)num4;
              if (flag4) {
                float num5 = this.disMaxValue;
                float num6 = obj.disMaxValue;
                bool flag5;
                if ((double)num5 != (double)num5)
                  flag5 = !((double)num6 == (double)num6);
                else
                  flag5 = false;
                bool flag6;
                if (flag5)
                  flag6 = true;
                else
                  flag6 = (double)num5 == (double)num6;
                if (flag6) {
                  float num7 = this.critValue;
                  float num8 = obj.critValue;
                  bool flag7;
                  if ((double)num7 != (double)num7)
                    flag7 = !((double)num8 == (double)num8);
                  else
                    flag7 = false;
                  bool flag8;
                  if (flag7)
                    flag8 = true;
                  else
                    flag8 = (double)num7 == (double)num8;
                  if (flag8) {
                    float num9 = this.bashValue;
                    float num10 = obj.bashValue;
                    bool flag9;
                    if ((double)num9 != (double)num9)
                      flag9 = !((double)num10 == (double)num10);
                    else
                      flag9 = false;
                    bool flag10;
                    if (flag9)
                      flag10 = true;
                    else
                      flag10 = (double)num9 == (double)num10;
                    if (flag10) {
                      float num11 = this.resisValue;
                      float num12 = obj.resisValue;
                      bool flag11;
                      if ((double)num11 != (double)num11)
                        flag11 = !((double)num12 == (double)num12);
                      else
                        flag11 = false;
                      bool flag12;
                      if (flag11)
                        flag12 = true;
                      else
                        flag12 = (double)num11 == (double)num12;
                      if (flag12) {
                        float num13 = this.hpDmgValue;
                        float num14 = obj.hpDmgValue;
                        bool flag13;
                        if ((double)num13 != (double)num13)
                          flag13 = !((double)num14 == (double)num14);
                        else
                          flag13 = false;
                        bool flag14;
                        if (flag13)
                          flag14 = true;
                        else
                          flag14 = (double)num13 == (double)num14;
                        if (flag14) {
                          float num15 = this.balDmgValue;
                          float num16 = obj.balDmgValue;
                          bool flag15;
                          if ((double)num15 != (double)num15)
                            flag15 = !((double)num16 == (double)num16);
                          else
                            flag15 = false;
                          bool flag16;
                          if (flag15)
                            flag16 = true;
                          else
                            flag16 = (double)num15 == (double)num16;
                          if (flag16) {
                            float num17 = this.eleDmgValue;
                            float num18 = obj.eleDmgValue;
                            bool flag17;
                            if ((double)num17 != (double)num17)
                              flag17 = !((double)num18 == (double)num18);
                            else
                              flag17 = false;
                            bool flag18;
                            if (flag17)
                              flag18 = true;
                            else
                              flag18 = (double)num17 == (double)num18;
                            if (flag18) {
                              float num19 = this.buffValue;
                              float num20 = obj.buffValue;
                              bool flag19;
                              if ((double)num19 != (double)num19)
                                flag19 = !((double)num20 == (double)num20);
                              else
                                flag19 = false;
                              bool flag20;
                              if (flag19)
                                flag20 = true;
                              else
                                flag20 = (double)num19 == (double)num20;
                              if (flag20) {
                                float num21 = this.speedValue;
                                float num22 = obj.speedValue;
                                bool flag21;
                                if ((double)num21 != (double)num21)
                                  flag21 = !((double)num22 == (double)num22);
                                else
                                  flag21 = false;
                                bool flag22;
                                if (flag21)
                                  flag22 = true;
                                else
                                  flag22 = (double)num21 == (double)num22;
                                // crystal is compared as a plain int and joined to the Speed
                                // result, so a mismatch in either field ends the check with false.
                                if (flag22 && this.crystalValue == obj.crystalValue) {
                                  float num23 = this.inspireChcValue;
                                  float num24 = obj.inspireChcValue;
                                  bool flag23;
                                  if ((double)num23 != (double)num23)
                                    flag23 = !((double)num24 == (double)num24);
                                  else
                                    flag23 = false;
                                  // The last field follows the same NaN rule, and its result
                                  // becomes the method's answer.
                                  if (flag23)
                                    return true;
                                  return (double)num23 == (double)num24;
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
        return false;
      }
      return !((object)obj != null);
    }
    /// <summary>
    /// A null or differently typed argument gives false. Otherwise the typed Equals decides, so NaN
    /// fields count as equal through this path too.
    /// </summary>
    public sealed override bool Equals(object obj) {
      AtkPlus atkPlus = obj as AtkPlus;
      if (atkPlus != null)
        return this.Equals(atkPlus);
      return false;
    }
  }
}
