/*
 * Models the contents of a box slot as a closed set of four cases: an equipment item, a bone
 * string, a skull string or a base resource. Each case is a nested subclass that stores one
 * readonly item and fixes an integer tag through the base constructor. Because the constructors
 * are internal, code outside the assembly builds values through the NewX factories and branches on
 * Tag or the IsX properties. Equality, hashing and ordering all check the tag first and only then
 * compare the payload, so values of different cases never compare equal. The remaining properties
 * map each case to a slot limit, an add amount and a sort key, and sort hands arrays of (box, int)
 * pairs to an external comparer.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Pumpkin {

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class BoxObj : IEquatable<BoxObj>, IStructuralEquatable, IComparable<BoxObj>, IComparable, IStructuralComparable {
  /// <summary>
  /// Integer tag of each case, matching the value each case constructor passes to the base
  /// constructor; every switch on Tag or _tag in this class relies on these numbers.
  /// </summary>
  public static class Tags {
    public const int Equip = 0;
    public const int Bone = 1;
    public const int Skull = 2;
    public const int BaseRscBox = 3;
  }

  /// <summary>
  /// Internal, so only the nested case classes in this assembly create instances; the tag set here
  /// is readonly and never changes afterward.
  /// </summary>
  [DebuggerNonUserCode]
  internal BoxObj(int _tag) {
    this._tag = _tag;
  }

  /// <summary>
  /// Case with tag 0, holding an EquipPlus; its field is hidden from the debugger and shown instead
  /// through Item and EquipDebugView.
  /// </summary>
  [Serializable, CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxy(typeof(EquipDebugView))]
  public class Equip : BoxObj {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly EquipPlus item;
    [DebuggerNonUserCode]
    internal Equip(EquipPlus item) : base(0) {
      this.item = item;
    }
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public EquipPlus Item {
      [DebuggerNonUserCode]
      get { return this.item; }
    }
  }
  /// <summary>
  /// The return type is the base class, so callers hold a BoxObj and recover the case through Tag,
  /// IsEquip or a cast to Equip.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [DebuggerNonUserCode]
  public static BoxObj NewEquip(EquipPlus item) {
    return new Equip(item);
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsEquip {
    [DebuggerNonUserCode]
    get {
      return Tag == 0;
    }
  }

  /// <summary>
  /// Case with tag 1, holding a string that may be null; comparisons use ordinal order and equality
  /// uses string.Equals.
  /// </summary>
  [Serializable, CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  [SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxy(typeof(BoneDebugView))]
  public class Bone : BoxObj {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item;
    [DebuggerNonUserCode]
    internal Bone(string item) : base(1) {
      this.item = item;
    }
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get { return this.item; }
    }
  }
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  [DebuggerNonUserCode]
  public static BoxObj NewBone(string item) {
    return new Bone(item);
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsBone {
    [DebuggerNonUserCode]
    get {
      return Tag == 1;
    }
  }

  /// <summary>
  /// Case with tag 2, shaped like Bone but with its own tag, so a Bone and a Skull holding the same
  /// text are not equal and order by tag.
  /// </summary>
  [Serializable, CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  [SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxy(typeof(SkullDebugView))]
  public class Skull : BoxObj {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item;
    [DebuggerNonUserCode]
    internal Skull(string item) : base(2) {
      this.item = item;
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get { return this.item; }
    }
  }
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  [DebuggerNonUserCode]
  public static BoxObj NewSkull(string item) {
    return new Skull(item);
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsSkull {
    [DebuggerNonUserCode]
    get {
      return Tag == 2;
    }
  }

  /// <summary>
  /// Case with tag 3, holding a BaseRsc enum value; its payload compares with the enum operators
  /// and hashes as the enum's integer value.
  /// </summary>
  [Serializable, CompilationMapping(SourceConstructFlags.UnionCase, 3)]
  [SpecialName]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxy(typeof(BaseRscBoxDebugView))]
  public class BaseRscBox : BoxObj {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly BaseRsc item;
    [DebuggerNonUserCode]
    internal BaseRscBox(BaseRsc item) : base(3) {
      this.item = item;
    }
    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    [DebuggerNonUserCode]
    public BaseRsc Item {
      [DebuggerNonUserCode]
      get { return this.item; }
    }
  }
  [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
  [DebuggerNonUserCode]
  public static BoxObj NewBaseRscBox(BaseRsc item) {
    return new BaseRscBox(item);
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public bool IsBaseRscBox {
    [DebuggerNonUserCode]
    get {
      return Tag == 3;
    }
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag {
    [DebuggerNonUserCode]
    get { return _tag; }
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  /// <summary>
  /// Debugger summary built with the F# structured format %+0.8A, a different format string from
  /// the %+A used by ToString below.
  /// </summary>
  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BoxObj, string>>(new PrintfFormat<FSharpFunc<BoxObj, string>,Unit,string,string,BoxObj>("%+0.8A")).Invoke(this);
  }
  override public string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BoxObj, string>>(new PrintfFormat<FSharpFunc<BoxObj, string>,Unit,string,string,BoxObj>("%+A")).Invoke(this);
  }
  /// <summary>
  /// Orders first by tag, then by payload. When the tags differ the result is their difference,
  /// e.g. a Bone (1) against a BaseRscBox (3) gives -2, so callers should read only the sign. A
  /// null argument returns 1. With equal tags, Equip defers to EquipPlus.CompareTo with the generic
  /// comparer, Bone and Skull use ordinal string order, and BaseRscBox yields -1, 0 or 1 from the
  /// enum values.
  /// </summary>
  public int CompareTo(BoxObj obj) {
    if (this != null) {
    if (obj == null)
    return 1;
    else if (_tag != obj._tag)
    return this._tag - obj._tag;
    else switch (Tag) {
      case 0:
      {
        Equip _this = (Equip)this;
        Equip _that = (Equip)obj;
        var comp = LanguagePrimitives.GenericComparer;
        EquipPlus _this1 = _this.item;
        EquipPlus _that1 = _that.item;
        return _this1.CompareTo(_that1, comp);
      }
      case 1:
      {
        Bone _this = (Bone)this;
        Bone _that = (Bone)obj;
        var comp = LanguagePrimitives.GenericComparer;
        return string.CompareOrdinal(_this.item, _that.item);
      }
      case 2:
      {
        Skull _this = (Skull)this;
        Skull _that = (Skull)obj;
        var comp = LanguagePrimitives.GenericComparer;
        return string.CompareOrdinal(_this.item, _that.item);
      }
      case 3:
      {
        BaseRscBox _this = (BaseRscBox)this;
        BaseRscBox _that = (BaseRscBox)obj;
        var comp = LanguagePrimitives.GenericComparer;
        BaseRsc _this1 = _this.item;
        BaseRsc _that1 = _that.item;
        if (_this1 < _that1) return (-1); else return _this1 > _that1 ? 1 : 0;
      }
      default:
        return 0;
    } }
    else {
    if (obj == null)
    return 0;
    else return -1;
  } }
  /// <summary>
  /// The cast means a non-BoxObj argument throws InvalidCastException, while a null argument
  /// reaches the null branch and returns 1.
  /// </summary>
  public int CompareTo(object obj) {
    return this.CompareTo((BoxObj) obj);
  }
  /// <summary>
  /// Gives the same order as CompareTo(BoxObj). The supplied comparer reaches only the Equip
  /// payload; string and enum payloads are compared without it.
  /// </summary>
  public int CompareTo(object obj, IComparer comp) {
    BoxObj _that = (BoxObj)obj;
    if (this != null) {
    if ((BoxObj) obj == null)
    return 1;
    else if (_tag != _that._tag)
    return this._tag - _that._tag;
    else switch (Tag) {
      case 0:
      {
        Equip _this = (Equip)this;
        Equip _that1 = (Equip)_that;
        IComparer comp1 = comp;
        EquipPlus _this1 = _this.item;
        EquipPlus _that2 = _that1.item;
        return _this1.CompareTo(_that2, comp1);
      }
      case 1:
      {
        Bone _this = (Bone)this;
        Bone _that1 = (Bone)_that;
        IComparer comp1 = comp;
        return string.CompareOrdinal(_this.item, _that1.item);
      }
      case 2:
      {
        Skull _this = (Skull)this;
        Skull _that1 = (Skull)_that;
        IComparer comp1 = comp;
        return string.CompareOrdinal(_this.item, _that1.item);
      }
      case 3:
      {
        BaseRscBox _this = (BaseRscBox)this;
        BaseRscBox _that1 = (BaseRscBox)_that;
        IComparer comp1 = comp;
        BaseRsc _this1 = _this.item;
        BaseRsc _that2 = _that1.item;
        if (_this1 < _that2) return (-1); else return _this1 > _that2 ? 1 : 0;
      }
      default:
        return 0;
    } }
    else {
    if ((BoxObj) obj == null)
    return 0;
    else return -1;
  } }

  /// <summary>
  /// The hash is a fixed constant plus the payload hash plus (tag &lt;&lt; 6) plus (tag &gt;&gt;
  /// 2). For example, a Bone adds 64 (1 &lt;&lt; 6 is 64 and 1 &gt;&gt; 2 is 0) to its string's
  /// hash, and a BaseRscBox adds 192 to the enum's integer value. A null Bone or Skull string
  /// counts as 0. The comparer is used only for the Equip payload.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    if (this != null) {
    int num = 0;
    switch (_tag) {
      case 0:
      {
        Equip _this = (Equip)this;
        num = 0;
        return -1640531527 + (_this.item.GetHashCode(comp) + (num << 6) + (num >> 2));
      }
      case 1:
      {
        Bone _this = (Bone)this;
        num = 1;
        return -1640531527 + ((_this.item != null ? _this.item.GetHashCode() : 0) + (num << 6) + (num >> 2));
      }
      case 2:
      {
        Skull _this = (Skull)this;
        num = 2;
        return -1640531527 + ((_this.item != null ? _this.item.GetHashCode() : 0) + (num << 6) + (num >> 2));
      }
      case 3:
      {
        BaseRscBox _this = (BaseRscBox)this;
        num = 3;
        return -1640531527 + ((int) _this.item + (num << 6) + (num >> 2));
      }
      default:
        return 0;
    } }
    else return 0;
  }
  /// <summary>
  /// Sealed, so no case can override it; it passes the F# generic equality comparer to
  /// GetHashCode(IEqualityComparer), keeping it consistent with the sealed Equals(object) below.
  /// </summary>
  sealed public override int GetHashCode() {
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }
  /// <summary>
  /// Returns false for any non-BoxObj or a different tag. With equal tags, the comparer is passed
  /// only to EquipPlus.Equals; strings use string.Equals, where two nulls are equal, and enums use
  /// ==.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp) {
    if (this != null) {
    if (obj is BoxObj) {
      BoxObj _that = (BoxObj)obj;
      if (_tag == _that._tag) {
        switch (_tag) {
          case 0:
          {
            Equip _this = (Equip)this;
            Equip _that1 = (Equip)_that;
            IEqualityComparer comp1 = comp;
            EquipPlus _this1 = _this.item;
            EquipPlus _that2 = _that1.item;
            return _this1.Equals(_that2, comp1);
          }
          case 1:
          {
            Bone _this = (Bone)this;
            Bone _that1 = (Bone)_that;
            IEqualityComparer comp1 = comp;
            return string.Equals(_this.item, _that1.item);
          }
          case 2:
          {
            Skull _this = (Skull)this;
            Skull _that1 = (Skull)_that;
            IEqualityComparer comp1 = comp;
            return string.Equals(_this.item, _that1.item);
          }
          case 3:
          {
            BaseRscBox _this = (BaseRscBox)this;
            BaseRscBox _that1 = (BaseRscBox)_that;
            IEqualityComparer comp1 = comp;
            return _this.item == _that1.item;
          }
          default:
            return false;
        }
      } else return false;
    } else return false; } else {
    return obj == null;
  } }

  /// <summary>
  /// The tuple only pairs the two values for the switch. Payloads are compared only for the Bone,
  /// Skull and BaseRscBox tags. If the tags differ, or this is an Equip, control reaches the final
  /// false, so an Equip is never IsEqualTo anything, itself included.
  /// </summary>
  public bool IsEqualTo(BoxObj x) {
    var tupledArg = new Tuple<BoxObj, BoxObj>(this, x);
switch (tupledArg.Item1.Tag) {
  case 3: {
    if (tupledArg.Item2.Tag == 3) {
      var other = (BaseRscBox)tupledArg.Item2;
      var self = (BaseRscBox)tupledArg.Item1;
      var otherItem = other.item;
      var selfItem = self.item;
      return selfItem == otherItem; }
    break; }
  case 1: {
    if (tupledArg.Item2.Tag == 1) {
      var other = (Bone)tupledArg.Item2;
      var self = (Bone)tupledArg.Item1;
      var otherItem = other.item;
      var selfItem = self.item;
      return string.Equals(selfItem, otherItem); }
    break; }
  case 2: {
    if (tupledArg.Item2.Tag == 2) {
      var other = (Skull)tupledArg.Item2;
      var self = (Skull)tupledArg.Item1;
      var otherItem = other.item;
      var selfItem = self.item;
      return string.Equals(selfItem, otherItem); }
    break; }
}
return false;
  }
  /// <summary>
  /// Returns 1 for every case; the local copy of this is never read.
  /// </summary>
  public float reduceDecompChc {
    get {
      BoxObj _this = this;
      return 1;
    }
  }
  /// <summary>
  /// Largest count a slot holds, by case: Equip 1, Bone 5, Skull 3, and a per-resource value for
  /// BaseRscBox. A tag outside 1 to 3 takes the Equip branch.
  /// </summary>
  public int boxMaxCnt {
    get {
      BoxObj _this = this;
      switch (_this.Tag) {
        case 0:
        default: {
          Equip _this1 = (Equip)_this;
          return 1;
        }
        case 1: {
          Bone _this1 = (Bone)_this;
          return 5;
        }
        case 2: {
          Skull _this1 = (Skull)_this;
          return 3;
        }
        case 3: {
          BaseRscBox _this1 = (BaseRscBox)_this;
          // Every BaseRsc value has an entry in one of these two switches.
          switch (_this1.item) {
            case BaseRsc.RoughCrystal: {
              return 10;
            }
            case BaseRsc.Crystal: {
              return 8;
            }
            case BaseRsc.Gold: {
              return 3;
            }
            case BaseRsc.Iron: {
              return 5;
            }
            case BaseRsc.Pickaxe: {
              return 2;
            }
            case BaseRsc.Key: {
              return 5;
            }
            case BaseRsc.Stone: {
              return 3;
            }
            // Resources missing from the first switch are looked up here. A value in neither
            // switch throws MatchFailureException instead of falling back to a default.
            default: {
              switch (_this1.item) {
                case BaseRsc.Potion: {
                  return 3;
                }
                case BaseRsc.BroadSword: {
                  return 2;
                }
                case BaseRsc.IronShield: {
                  return 3;
                }
                case BaseRsc.Cloth: {
                  return 15;
                }
                case BaseRsc.TaigaWood: {
                  return 10;
                }
                case BaseRsc.Wood: {
                  return 5;
                }
                case BaseRsc.SilverRing: {
                  return 8;
                }
                case BaseRsc.Leather: {
                  return 15;
                }
                // Not implied by the code: the remains, materials and souls stack ten to a slot,
                // as rough crystal does.
                case BaseRsc.Herb: case BaseRsc.BoneDust: case BaseRsc.Meat: case BaseRsc.RottenMeat:
                case BaseRsc.Heart: case BaseRsc.Eye: case BaseRsc.Blood: case BaseRsc.HeroSoul:
                case BaseRsc.Acid: case BaseRsc.Ammo: {
                  return 10;
                }
                default: {
                  throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\SaveData.fs", 152, 14);
                }
              }
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Gives 5 only for a BaseRscBox holding TaigaWood. Every other resource, and every non-resource
  /// case, gives 1.
  /// </summary>
  public int boxAddCnt {
    get {
      BoxObj _this = this;
      if (_this.Tag == 3) {
      BaseRscBox c = (BaseRscBox)_this;
      switch (c.item) {
        case BaseRsc.TaigaWood: {
          return 5;
        }
        default: {
          return 1;
        }
      } }
      else {
      return 1;
    } }
  }
  /// <summary>
  /// Sort key by case: Equip gives -10 times its level, e.g. level 7 gives -70. Bone gives 3000 and
  /// Skull 2000. BaseRscBox gives 4000 plus Utils.enumInt of the resource, which keeps it above the
  /// bone key whenever that value is non-negative. A tag outside 1 to 3 takes the Equip branch.
  /// </summary>
  public int sortValue {
    get {
      BoxObj _this = this;
      switch (_this.Tag) {
        case 0:
        default: {
          Equip _this1 = (Equip)_this;
          EquipPlus n = _this1.item;
          return n.level * (-10);
        }
        case 1: {
          Bone _this1 = (Bone)_this;
          return 3000;
        }
        case 2: {
          Skull _this1 = (Skull)_this;
          return 2000;
        }
        case 3: {
          BaseRscBox _this1 = (BaseRscBox)_this;
          BaseRsc n = _this1.item;
          return 4000 + Utils.enumInt<BaseRsc>(n);
        }
      }
    }
  }
  /// <summary>
  /// Array.sortWith returns a new array and leaves boxObjs untouched. The order comes from
  /// GameState.BoxComparer, not from CompareTo above.
  /// </summary>
  public static Tuple<BoxObj, int>[] sort(Tuple<BoxObj, int>[] boxObjs) {
    return Microsoft.FSharp.Collections.ArrayModule.SortWith<Tuple<BoxObj, int>>(new Bootstrap.GameState.BoxComparer(), boxObjs);
  }

  /// <summary>
  /// Typed equality: equal only when tags and payloads match, and false for a null argument. Unlike
  /// Equals(object, IEqualityComparer), the Equip payload is compared with its own Equals, with no
  /// comparer.
  /// </summary>
  public bool Equals(BoxObj obj) {
    if (this != null) {
    if (obj != null) {
    if (_tag == obj._tag) {
      switch (_tag) {
        case 0: {
          Equip _this = (Equip)this;
          Equip _that = (Equip)obj;
          return _this.item.Equals(_that.item);
        }
        case 1: {
          Bone _this = (Bone)this;
          Bone _that = (Bone)obj;
          return string.Equals(_this.item, _that.item);
        }
        case 2: {
          Skull _this = (Skull)this;
          Skull _that = (Skull)obj;
          return string.Equals(_this.item, _that.item);
        }
        case 3: {
          BaseRscBox _this = (BaseRscBox)this;
          BaseRscBox _that = (BaseRscBox)obj;
          return _this.item == _that.item;
        }
        default: {
          return false;
        }
      } }
    else return false;
  } else return false; } else {
    return obj == null;
  }}
  /// <summary>
  /// Any argument that is not a BoxObj, null included, gives false; otherwise the typed
  /// Equals(BoxObj) decides.
  /// </summary>
  sealed override public bool Equals(object obj) {
  if (obj is BoxObj) {
  return this.Equals((BoxObj) obj);
}
else return false;
}

/// <summary>
/// Debugger proxy for the Equip case. The case's own field is marked never browsable, so the
/// debugger shows the payload through the Item property here.
/// </summary>
[SpecialName]
internal class EquipDebugView {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal BoxObj.Equip _obj;
  [DebuggerNonUserCode]
  public EquipDebugView(BoxObj.Equip obj) {
    this._obj = obj;
  }
  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  [DebuggerNonUserCode]
  public EquipPlus Item {
    [DebuggerNonUserCode]
    get { return this._obj.item; }
  }
}
/// <summary>
/// Debugger proxy for the Bone case; it exposes the hidden string field as Item.
/// </summary>
[SpecialName]
internal class BoneDebugView {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal BoxObj.Bone _obj;
  [DebuggerNonUserCode]
  public BoneDebugView(BoxObj.Bone obj) {
    this._obj = obj;
  }
  [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
  [DebuggerNonUserCode]
  public string Item {
    [DebuggerNonUserCode]
    get { return this._obj.item; }
  }
}
/// <summary>
/// Debugger proxy for the Skull case; it exposes the hidden string field as Item.
/// </summary>
[SpecialName]
internal class SkullDebugView {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal BoxObj.Skull _obj;
  [DebuggerNonUserCode]
  public SkullDebugView(BoxObj.Skull obj) {
    this._obj = obj;
  }
  [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
  [DebuggerNonUserCode]
  public string Item {
    [DebuggerNonUserCode]
    get { return this._obj.item; }
  }
}
/// <summary>
/// Debugger proxy for the BaseRscBox case; it exposes the hidden BaseRsc field as Item.
/// </summary>
[SpecialName]
internal class BaseRscBoxDebugView {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal BoxObj.BaseRscBox _obj;
  [DebuggerNonUserCode]
  public BaseRscBoxDebugView(BoxObj.BaseRscBox obj) {
    this._obj = obj;
  }
  [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
  [DebuggerNonUserCode]
  public BaseRsc Item {
    [DebuggerNonUserCode]
    get { return this._obj.item; }
  }
}
}
}
