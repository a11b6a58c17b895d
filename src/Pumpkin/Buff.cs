/*
 * Pairs a BuffCond with an Attr as an immutable value with structural equality, ordering and
 * hashing. Comparison and equality check the condition first and look at the attribute only on a
 * tie, comparing it by its integer value. As a result, sorted collections group buffs by
 * condition. Hashing folds in the attribute and then the condition, the same two fields Equals
 * inspects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;



namespace Pumpkin {
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Buff : IEquatable<Buff>, IStructuralEquatable, IComparable<Buff>, IComparable, IStructuralComparable {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal BuffCond condition;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal Attr attribute;

  [CompilationMapping(SourceConstructFlags.Field, 0)]
  public BuffCond cond {
    get {
      return this.condition;
    }
  }

  [CompilationMapping(SourceConstructFlags.Field, 1)]
  public Attr attr {
    get {
      return this.attribute;
    }
  }

  public Buff(BuffCond cond, Attr attr) {
    this.condition = cond;
    this.attribute = attr;
  }

  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Buff, string>>((PrintfFormat<FSharpFunc<Buff, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Buff, string>, Unit, string, string, Buff>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Delegates the condition check to BuffCond's structural comparison with the F# generic comparer
  /// and returns any non-zero result as is. Only equal conditions lead to comparing the attributes
  /// as integers, which returns -1, 0 or 1.
  /// </summary>
  public int CompareTo(Buff obj) {
    if (this == null)
      return obj == null ? 0 : -1;
    if (obj == null)
      return 1;
    int num = this.condition.CompareTo((object) obj.condition, LanguagePrimitives.GenericComparer);
    if (num < 0)
      return num;
    if (num > 0)
      return num;
    return (int) this.attribute < (int) obj.attribute ? -1 : ((int) this.attribute > (int) obj.attribute ? 1 : 0);
  }

  public int CompareTo(object obj) {
    // Casts directly, so a non-Buff argument throws InvalidCastException.
    return this.CompareTo((Buff) obj);
  }

  public int CompareTo(object obj, IComparer comp) {
    Buff other = (Buff) obj;
    if (this == null)
      return (Buff) obj == null ? 0 : -1;
    if ((Buff) obj == null)
      return 1;
    // Unlike the typed overload, this passes the caller's comparer on to the condition.
    int num1 = this.condition.CompareTo((object) other.condition, comp);
    if (num1 < 0)
      return num1;
    if (num1 > 0)
      return num1;
    return (int) this.attribute < (int) other.attribute ? -1 : ((int) this.attribute > (int) other.attribute ? 1 : 0);
  }

  public int GetHashCode(IEqualityComparer comp) {
    if (this == null)
      return 0;
    int hash = 0;
    // Starts from a zero seed, so this step gives -1640531527 plus the attribute's integer value.
    // The next line shifts that running value and mixes in the condition's hash.
    hash = -1640531527 + ((int) this.attribute + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (this.condition.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    return hash;
  }

  public sealed override int GetHashCode() {
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  public bool Equals(object obj, IEqualityComparer comp) {
    if (!(this != null))
      return !(obj != null);
    Buff buff = obj as Buff;
    // Condition equality uses the caller's comparer, while the attribute is compared with ==.
    // Anything that is not a Buff gives false.
    if (buff != null && this.condition.Equals((object) buff.condition, comp))
      return this.attribute == buff.attribute;
    else
      return false;
  }

  public bool Equals(Buff obj) {
    if (!(this != null))
      return !(obj != null);
    // Uses the condition's own Equals and the attribute's Equals, without any comparer.
    if (obj != null && this.condition.Equals(obj.condition))
      return this.attribute.Equals(obj.attribute);
    else
      return false;
  }

  public sealed override bool Equals(object obj) {
    Buff buff = obj as Buff;
    if (buff != null)
      return this.Equals(buff);
    else
      return false;
  }
}

}
