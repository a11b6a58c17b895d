/*
 * Represents an item-like value as one of eight cases, each identified by an integer tag. Rsc
 * wraps a BaseRsc and Equip wraps an int. The other six cases carry no data and are served as
 * shared instances from static fields. Callers build values through NewRsc, NewEquip or the static
 * case properties, and branch on Tag or the Is properties. Ordering, equality and hashing all look
 * at the tag first, and then at the wrapped item only for Rsc and Equip, so any two payload-free
 * values of the same case are interchangeable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;



namespace Pumpkin {

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class BloodObj : IEquatable<BloodObj>, IStructuralEquatable, IComparable<BloodObj>, IComparable, IStructuralComparable {
  /// <summary>
  /// Integer tag of each case. These numbers must stay equal to the values passed to the base
  /// constructor by the singletons below and by Rsc and Equip, because Tag, the Is properties and
  /// every comparison switch read them directly.
  /// </summary>
  public static class Tags {
    public const int Rsc = 0;
    public const int Bone = 1;
    public const int Skeleton = 2;
    public const int Equip = 3;
    public const int ChrCnt = 4;
    public const int Day = 5;
    public const int Bag = 6;
    public const int Stat = 7;
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly BloodObj _unique_Bone = new BloodObj(1);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly BloodObj _unique_Skeleton = new BloodObj(2);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly BloodObj _unique_ChrCnt = new BloodObj(4);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly BloodObj _unique_Day = new BloodObj(5);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly BloodObj _unique_Bag = new BloodObj(6);
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly BloodObj _unique_Stat = new BloodObj(7);

  [DebuggerNonUserCode]
  internal BloodObj(int _tag) {
    this._tag = _tag;
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsRsc {
    [DebuggerNonUserCode]
    get {
      return this.Tag == 0;
    }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static BloodObj NewRsc(BaseRsc item) {
    return (BloodObj) new BloodObj.Rsc(item);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static BloodObj Bone {
    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 1)] get {
      return BloodObj._unique_Bone;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsBone {
    [DebuggerNonUserCode]
    get {
      return this.Tag == 1;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static BloodObj Skeleton {
    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 2)] get {
      return BloodObj._unique_Skeleton;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsSkeleton {
    [DebuggerNonUserCode]
    get {
      return this.Tag == 2;
    }
  }

  [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
  public static BloodObj NewEquip(int item) {
    return (BloodObj) new BloodObj.Equip(item);
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsEquip {
    [DebuggerNonUserCode]
    get {
      return this.Tag == 3;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static BloodObj ChrCnt {
    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 4)] get {
      return BloodObj._unique_ChrCnt;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsChrCnt {
    [DebuggerNonUserCode]
    get {
      return this.Tag == 4;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static BloodObj Day {
    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 5)] get {
      return BloodObj._unique_Day;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsDay {
    [DebuggerNonUserCode]
    get {
      return this.Tag == 5;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static BloodObj Bag {
    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 6)] get {
      return BloodObj._unique_Bag;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsBag {
    [DebuggerNonUserCode]
    get {
      return this.Tag == 6;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static BloodObj Stat {
    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 7)] get {
      return BloodObj._unique_Stat;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsStat {
    [DebuggerNonUserCode]
    get {
      return this.Tag == 7;
    }
  }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag {
    [DebuggerNonUserCode] get {
      return this._tag;
    }
  }

  [DebuggerNonUserCode, SpecialName]
  internal object __DebugDisplay() {
    // Feeds the DebuggerDisplay attribute, formatting the value with F# structured printing
    // (%+0.8A) so the debugger shows the case name and payload.
    return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BloodObj, string>>((PrintfFormat<FSharpFunc<BloodObj, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<BloodObj, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  public override string ToString() {
    // Uses F# structured formatting (%+A), so the text shows the case name and, for Rsc and Equip,
    // the wrapped item.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BloodObj, string>>((PrintfFormat<FSharpFunc<BloodObj, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<BloodObj, string>, Unit, string, string, BloodObj>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders first by tag, so cases sort in Tags order regardless of payload. Only when the tags
  /// match does it compare the Rsc or Equip items with the F# generic comparer. Payload-free cases
  /// with the same tag compare as 0, and a null argument sorts before any value.
  /// </summary>
  public int CompareTo(BloodObj obj) {
    if (this == null)
      return obj == null ? 0 : -1;
    if (obj == null)
      return 1;
    int tag = this._tag;
    int num = obj._tag;
    // Returns the raw tag difference, not just -1, 0 or 1. For example, Bone (1) against Stat (7)
    // gives 1 - 7 = -6, so callers should test only the sign.
    if (tag != num)
      return tag - num;
    switch (this.Tag) {
      case 0:
        BloodObj.Rsc rsc = (BloodObj.Rsc) this;
        BloodObj.Rsc rscOther = (BloodObj.Rsc) obj;
        return LanguagePrimitives.GenericComparer.Compare(rsc.item, rscOther.item);
      case 3:
        BloodObj.Equip equip = (BloodObj.Equip) this;
        BloodObj.Equip equipOther = (BloodObj.Equip) obj;
        return LanguagePrimitives.GenericComparer.Compare(equip.item, equipOther.item);
      default:
        return 0;
    }
  }

  public int CompareTo(object obj) {
    // Casts directly, so a non-BloodObj argument throws InvalidCastException. A null argument
    // reaches the typed overload and yields 1.
    return this.CompareTo((BloodObj) obj);
  }

  /// <summary>
  /// Structural form of the comparison, used when values sit inside other F# structures. It follows
  /// the same tag-first rule, but the passed comparer is never consulted.
  /// </summary>
  public int CompareTo(object obj, IComparer comp) {
    BloodObj source = (BloodObj) obj;
    if (this == null)
      return (BloodObj) obj == null ? 0 : -1;
    if ((BloodObj) obj == null)
      return 1;
    int tag = this._tag;
    int num = source._tag;
    if (tag != num)
      return tag - num;
    switch (this.Tag) {
      case 0:
        BloodObj.Rsc rsc = (BloodObj.Rsc) this;
        BloodObj.Rsc rscOther = (BloodObj.Rsc) source;
        BaseRsc obj1 = rsc.item;
        BaseRsc other = rscOther.item;
        // Compares the underlying integers of the two BaseRsc values and returns strictly -1, 0 or
        // 1, unlike the tag branch above.
        return (int) obj1 < (int) other ? -1 : ((int) obj1 > (int) other ? 1 : 0);
      case 3:
        BloodObj.Equip equip = (BloodObj.Equip) this;
        BloodObj.Equip equipOther = (BloodObj.Equip) source;
        int num1 = equip.item;
        int other1 = equipOther.item;
        return num1 < other1 ? -1 : (num1 > other1 ? 1 : 0);
      default:
        return 0;
    }
  }

  /// <summary>
  /// Mixes the item into the hash for Rsc and Equip and uses the bare tag for every other case. The
  /// comparer argument is not consulted.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    if (this == null)
      return 0;
    int hash = 0;
    switch (this.Tag) {
      case 0:
        BloodObj.Rsc rsc = (BloodObj.Rsc) this;
        hash = 0;
        // With a zero seed both shift terms are 0, so the hash of an Rsc is the constant
        // -1640531527 plus the item's integer value.
        hash = -1640531527 + ((int) rsc.item + ((hash << 6) + (hash >> 2)));
        break;
      case 3:
        BloodObj.Equip equip = (BloodObj.Equip) this;
        hash = 3;
        // Seeded with the tag 3, so the shift term is (3 << 6) + (3 >> 2) = 192. For example,
        // Equip 5 hashes to -1640531527 + 5 + 192.
        hash = -1640531527 + (equip.item + ((hash << 6) + (hash >> 2)));
        break;
      default:
        // Payload-free cases hash to their tag, so Bag is always 6, which stays consistent with
        // Equals treating all Bag values as equal.
        hash = this._tag;
        break;
    }
    return hash;
  }

  public sealed override int GetHashCode() {
    // Routes through the structural overload, so hash-based collections keyed on BloodObj agree
    // with Equals.
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Returns false for any object that is not a BloodObj. Otherwise it requires matching tags and,
  /// for Rsc and Equip, equal items. The comparer argument is unused.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp) {
    if (!(this != null))
      return !(obj != null);
    BloodObj bloodObj = obj as BloodObj;
    if (bloodObj != null) {
      BloodObj bloodObj1 = bloodObj;
      int tag = this._tag;
      int num = bloodObj1._tag;
      if (tag != num)
        return false;
      switch (this.Tag) {
        case 0:
          BloodObj.Rsc rsc = (BloodObj.Rsc) this;
          BloodObj.Rsc rscOther = (BloodObj.Rsc) bloodObj1;
          return rsc.item == rscOther.item;
        case 3:
          BloodObj.Equip equip = (BloodObj.Equip) this;
          BloodObj.Equip equipOther = (BloodObj.Equip) bloodObj1;
          return equip.item == equipOther.item;
        default:
          return true;
      }
    } else
      return false;
  }

  /// <summary>
  /// Follows the same rules as the structural overload. Two distinct Rsc instances wrapping the
  /// same resource are equal, and so are two Equip instances with the same int.
  /// </summary>
  public bool Equals(BloodObj obj) {
    if (!(this != null))
      return !(obj != null);
    if (obj != null) {
      if (this._tag != obj._tag)
        return false;
      switch (this.Tag) {
        case 0:
          BloodObj.Rsc rsc = (BloodObj.Rsc) this;
          BloodObj.Rsc rscOther = (BloodObj.Rsc) obj;
          return rsc.item == rscOther.item;
        case 3:
          BloodObj.Equip equip = (BloodObj.Equip) this;
          BloodObj.Equip equipOther = (BloodObj.Equip) obj;
          return equip.item == equipOther.item;
        default:
          return true;
      }
    } else
      return false;
  }

  public sealed override bool Equals(object obj) {
    // Non-BloodObj arguments, including null, give false instead of throwing.
    BloodObj bloodObj = obj as BloodObj;
    if (bloodObj != null)
      return this.Equals(bloodObj);
    else
      return false;
  }

  [Serializable, DebuggerTypeProxy(typeof (BloodObj.RscDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName]
  public class Rsc : BloodObj {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly BaseRsc item;

    [DebuggerNonUserCode]
    internal Rsc(BaseRsc item)
      : base(0) {
      this.item = item;
    }

    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public BaseRsc Item {
      [DebuggerNonUserCode] get {
        return this.item;
      }
    }
  }

  [Serializable, DebuggerTypeProxy(typeof (BloodObj.EquipDebugProxy)), DebuggerDisplay("{__DebugDisplay(),nq}"), SpecialName]
  public class Equip : BloodObj {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int item;

    [DebuggerNonUserCode]
    internal Equip(int item)
      : base(3) {
      this.item = item;
    }

    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    public int Item {
      [DebuggerNonUserCode] get {
        return this.item;
      }
    }
  }

  [SpecialName]
  internal class RscDebugProxy {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal BloodObj.Rsc _obj;

    [DebuggerNonUserCode]
    public RscDebugProxy(BloodObj.Rsc obj) {
      this._obj = obj;
    }

    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public BaseRsc Item {
      [DebuggerNonUserCode] get {
        return this._obj.item;
      }
    }
  }

  [SpecialName]
  internal class EquipDebugProxy {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal BloodObj.Equip _obj;

    [DebuggerNonUserCode]
    public EquipDebugProxy(BloodObj.Equip obj) {
      this._obj = obj;
    }

    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    public int Item {
      [DebuggerNonUserCode] get {
        return this._obj.item;
      }
    }
  }
}

}
