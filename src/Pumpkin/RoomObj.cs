/*
 * Models what a room holds as one of four cases: nothing, a battle identified by a string, a box
 * holding an array of (BoxObj, int) pairs, or a game event. Each case except the empty one is a
 * nested subclass that keeps its payload in a readonly item field. The base class stores an
 * integer tag that the equality, hashing and ordering methods switch on before casting to the
 * matching subclass. Callers build rooms through RoomEmpty and the New* factories because the
 * constructors are internal. Description turns each case into a short text label.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using Microsoft.FSharp.Core;
namespace Pumpkin{
[SerializableAttribute()]
[DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
public class RoomObj: IEquatable<RoomObj>, System.Collections.IStructuralEquatable,IComparable<RoomObj>, IComparable, System.Collections.IStructuralComparable {
  /// <summary>
  /// These constants are the values passed to the base constructor by each subclass. They also fix
  /// the order between cases when sorting: empty, then battle, then box, then event.
  /// </summary>
  public static class Tags {
    public const int RoomEmpty = 0;
    public const int RoomBattle = 1;
    public const int RoomBox = 2;
    public const int RoomEvt = 3;
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly RoomObj _unique_RoomEmpty = new RoomObj(0);
  [DebuggerNonUserCode]
  internal RoomObj(int _tag) { this._tag = _tag; }
  [DebuggerNonUserCode()]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static RoomObj RoomEmpty { get { return _unique_RoomEmpty; } }
  [DebuggerNonUserCode()]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsRoomEmpty {
    [DebuggerNonUserCode()]
    get { return this.Tag == RoomObj.Tags.RoomEmpty; }
  }
  public static RoomObj NewRoomBattle(string item) { return new RoomObj.RoomBattle(item); }
  [DebuggerNonUserCode()]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsRoomBattle {
    [DebuggerNonUserCode()]
    get { return this.Tag == RoomObj.Tags.RoomBattle; }
  }
  public static RoomObj NewRoomBox(Tuple<BoxObj, int>[] item) { return new RoomObj.RoomBox(item); }
  [DebuggerNonUserCode()]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsRoomBox {
    [DebuggerNonUserCode()]
    get { return this.Tag == RoomObj.Tags.RoomBox; }
  }
  public static RoomObj NewRoomEvt(GameEvent item) { return new RoomObj.RoomEvt(item); }
  [DebuggerNonUserCode()]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsRoomEvt {
    [DebuggerNonUserCode()]
    get { return this.Tag == RoomObj.Tags.RoomEvt; }
  }
  [DebuggerNonUserCode()]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag { 
    [DebuggerNonUserCode()]
    get { return this._tag; }
  }
  [DebuggerNonUserCode()]
  internal string __DebugDisplay() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RoomObj, string>>(new PrintfFormat<FSharpFunc<RoomObj, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }
  public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RoomObj, string>>(new PrintfFormat<FSharpFunc<RoomObj, string>, Unit, string, string, RoomObj>("%+A")).Invoke(this); }
  /// <summary>
  /// Compares rooms by tag first, then by payload, and returns the result of the first step that
  /// finds a difference.
  /// </summary>
  public int CompareTo(RoomObj obj){
    if (this == null)
      return obj == null ? 0 : -1;
    else if (obj == null) return 1;
    else {
      int num1 = this._tag;
      int num2 = obj._tag;
      // Different cases return the raw tag difference; for example, a RoomBattle (1) against a
      // RoomEvt (3) gives 1 - 3 = -2, so callers must test only the sign of the result.
      if (num1 != num2) return num1 - num2;
      switch (this.Tag) {
        case RoomObj.Tags.RoomBattle:
          RoomObj.RoomBattle roomBattle1 = (RoomObj.RoomBattle) this;
          RoomObj.RoomBattle roomBattle2 = (RoomObj.RoomBattle) obj;
          // Ordinal comparison orders battle names by character code, so "B" sorts before "a", and
          // the result does not depend on culture.
          return string.CompareOrdinal(roomBattle1.item, roomBattle2.item);
        case RoomObj.Tags.RoomBox:
          RoomObj.RoomBox roomBox1 = (RoomObj.RoomBox) this;
          RoomObj.RoomBox roomBox2 = (RoomObj.RoomBox) obj;
          // Box payloads are compared structurally with the F# generic comparer rather than by
          // array reference.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Tuple<BoxObj, int>[]>(LanguagePrimitives.GenericComparer, roomBox1.item, roomBox2.item);
        case RoomObj.Tags.RoomEvt:
          RoomObj.RoomEvt roomEvt1 = (RoomObj.RoomEvt) this;
          RoomObj.RoomEvt roomEvt2 = (RoomObj.RoomEvt) obj;
          GameEvent evt1 = roomEvt1.item;
          GameEvent evt2 = roomEvt2.item;
          // Events are ordered by their enum values, with the result folded to -1, 0 or 1.
          return evt1 < evt2 ? -1 : evt1 > evt2 ? 1 : 0;
        default:
          // The only case left is empty, and any two empty rooms compare equal.
          return 0;
      }
    }
  }
  /// <summary>
  /// The cast throws InvalidCastException when obj is not a RoomObj; a null obj passes the cast and
  /// returns 1.
  /// </summary>
  public int CompareTo(object obj) { return this.CompareTo((RoomObj) obj); }
  /// <summary>
  /// Matches CompareTo(RoomObj) except in the box case, which uses the supplied comparer for the
  /// pair arrays.
  /// </summary>
  public int CompareTo(object obj, System.Collections.IComparer comp){
    RoomObj roomObj = (RoomObj) obj;
    if (this == null)
      return (RoomObj) obj == null ? 0 : -1;
    else if ((RoomObj) obj == null) return 1;
    else {
      int num1 = this._tag;
      int num2 = roomObj._tag;
      if (num1 != num2) return num1 - num2;
      switch (this.Tag) {
        case RoomObj.Tags.RoomBattle:
          RoomObj.RoomBattle roomBattle1 = (RoomObj.RoomBattle) this;
          RoomObj.RoomBattle roomBattle2 = (RoomObj.RoomBattle) roomObj;
          return string.CompareOrdinal(roomBattle1.item, roomBattle2.item);
        case RoomObj.Tags.RoomBox:
          RoomObj.RoomBox roomBox1 = (RoomObj.RoomBox) this;
          RoomObj.RoomBox roomBox2 = (RoomObj.RoomBox) roomObj;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Tuple<BoxObj, int>[]>(comp, roomBox1.item, roomBox2.item);
        case RoomObj.Tags.RoomEvt:
          RoomObj.RoomEvt roomEvt1 = (RoomObj.RoomEvt) this;
          RoomObj.RoomEvt roomEvt2 = (RoomObj.RoomEvt) roomObj;
          GameEvent evt1 = roomEvt1.item;
          GameEvent evt2 = roomEvt2.item;
          return evt1 < evt2 ? -1 : evt1 > evt2 ? 1 : 0;
        default:
          return 0;
      }
    }
  }
  /// <summary>
  /// Mixes the case number into the payload hash so that equal payloads in different cases hash
  /// differently.
  /// </summary>
  public int GetHashCode(System.Collections.IEqualityComparer comp){
    if (this == null)
      return 0;
    int num1 = 0;
    switch (this.Tag) {
      case RoomObj.Tags.RoomBattle:
        RoomObj.RoomBattle roomBattle = (RoomObj.RoomBattle) this;
        num1 = 1;
        // With num1 = 1, (1 << 6) + (1 >> 2) = 64, so a battle hashes to -1640531527 + name hash +
        // 64. A null name counts as 0.
        num1 = -1640531527 + (((roomBattle.item == null ? 0 : roomBattle.item.GetHashCode()) + (num1 << 6) + (num1 >> 2)));
        break;
      case RoomObj.Tags.RoomBox:
        RoomObj.RoomBox roomBox = (RoomObj.RoomBox) this;
        num1 = 2;
        num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Tuple<BoxObj, int>[]>(comp, roomBox.item) + (num1 << 6) + (num1 >> 2));
        break;
      case RoomObj.Tags.RoomEvt:
        RoomObj.RoomEvt roomEvt = (RoomObj.RoomEvt) this;
        num1 = 3;
        // The event's enum value is its hash input; for value 0 this gives -1640531527 + 0 + 192 +
        // 0 = -1640531335. Sums that overflow wrap around in the default unchecked context.
        num1 = -1640531527 + ((int) roomEvt.item + (num1 << 6) + (num1 >> 2));
        break;
      default:
        // For the empty case, the hash is just the tag, 0.
        return this._tag;
    }
    return num1;
  }
  /// <summary>
  /// Uses the F# generic equality comparer so that hashing of box arrays follows the same
  /// structural rules as equality.
  /// </summary>
  public sealed override int GetHashCode(){ return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
  /// <summary>
  /// Returns false for a non-RoomObj, null, or a different tag. Otherwise it compares payloads, and
  /// only box arrays go through the supplied comparer.
  /// </summary>
  public bool Equals(object obj, System.Collections.IEqualityComparer comp){
    if (this == null) return (object) null == obj;
    else {
      RoomObj roomObj = obj as RoomObj;
      if (roomObj == null) return false;
      RoomObj other = roomObj;
      int num1 = this._tag;
      int num2 = other._tag;
      if (num1 != num2) return false;
      switch (this.Tag) {
        case RoomObj.Tags.RoomBattle:
          RoomObj.RoomBattle roomBattle1 = (RoomObj.RoomBattle) this;
          RoomObj.RoomBattle roomBattle2 = (RoomObj.RoomBattle) other;
          return string.Equals(roomBattle1.item, roomBattle2.item);
        case RoomObj.Tags.RoomBox:
          RoomObj.RoomBox roomBox1 = (RoomObj.RoomBox) this;
          RoomObj.RoomBox roomBox2 = (RoomObj.RoomBox) other;
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Tuple<BoxObj, int>[]>(comp, roomBox1.item, roomBox2.item);
        case RoomObj.Tags.RoomEvt:
          RoomObj.RoomEvt roomEvt1 = (RoomObj.RoomEvt) this;
          RoomObj.RoomEvt roomEvt2 = (RoomObj.RoomEvt) other;
          return roomEvt1.item == roomEvt2.item;
        default:
          return true;
      }
    }
  }
  /// <summary>
  /// Chooses the case by type test instead of Tag. A battle returns its name and an event returns
  /// the string from Utils.enumStr. Any other instance, including RoomEmpty, returns "empty".
  /// </summary>
  public string Description
  {
    get
    {
      var self = this;
      if(self is RoomBattle)
      {
          var name = (RoomBattle)self;
          return name.item;
      }
      else if(self is RoomBox)
      {
          var name = (RoomBox)self;
          // Passes the number of pairs to DistanceLimits.boxLv and formats its result with the
          // invariant culture, so the label does not change with locale. A null array throws here.
          return "box" + (DistanceLimits.boxLv(name.item.Length)).ToString(CultureInfo.InvariantCulture);
      }
      else if(self is RoomEvt)
      {
          var name = (RoomEvt)self;
          return Utils.enumStr<GameEvent>(name.item);
      }
      else
      {
          return "empty";
      }
    }
  }
  /// <summary>
  /// Applies the same rules as Equals(object, IEqualityComparer), but box arrays are compared with
  /// F# structural equality instead of a supplied comparer.
  /// </summary>
  public bool Equals(RoomObj obj) {
    if (this == null) return (object) null == obj;
    else if (obj == null) return false;
    else {
      int num1 = this._tag;
      int num2 = obj._tag;
      if (num1 != num2) return false;
      switch (this.Tag) {
        case RoomObj.Tags.RoomBattle:
          RoomObj.RoomBattle roomBattle1 = (RoomObj.RoomBattle) this;
          RoomObj.RoomBattle roomBattle2 = (RoomObj.RoomBattle) obj;
          return string.Equals(roomBattle1.item, roomBattle2.item);
        case RoomObj.Tags.RoomBox:
          RoomObj.RoomBox roomBox1 = (RoomObj.RoomBox) this;
          RoomObj.RoomBox roomBox2 = (RoomObj.RoomBox) obj;
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<BoxObj, int>[]>(roomBox1.item, roomBox2.item);
        case RoomObj.Tags.RoomEvt:
          RoomObj.RoomEvt roomEvt1 = (RoomObj.RoomEvt) this;
          RoomObj.RoomEvt roomEvt2 = (RoomObj.RoomEvt) obj;
          return roomEvt1.item == roomEvt2.item;
        default:
          return true;
      }
    }
  }
  /// <summary>
  /// Any object that is not a RoomObj, including null, is unequal; every other object defers to the
  /// typed overload.
  /// </summary>
  public sealed override bool Equals(object obj){
    RoomObj roomObj = obj as RoomObj;
    if (roomObj != null) return this.Equals(roomObj);
    return false;
  }
  /// <summary>
  /// The battle case. Its string may be null: string.Equals and CompareOrdinal accept null, and
  /// hashing treats it as 0.
  /// </summary>
  [SerializableAttribute()]
  [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxyAttribute(typeof (RoomBattleView))]
  public class RoomBattle : RoomObj
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item;
    [DebuggerNonUserCode()]
    internal RoomBattle(string item)
      : base(RoomObj.Tags.RoomBattle)
    {
      this.item = item;
    }
    [DebuggerNonUserCode()]
    public string Item
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.item;
      }
    }
  }
  /// <summary>
  /// The box case. The array is stored and returned by reference without being copied, so changing
  /// its elements changes this room's equality, hash and order.
  /// </summary>
  [SerializableAttribute()]
  [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxyAttribute(typeof (RoomBoxView))]
  public class RoomBox : RoomObj
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Tuple<BoxObj, int>[] item;
    [DebuggerNonUserCode()]
    internal RoomBox(Tuple<BoxObj, int>[] item)
      : base(RoomObj.Tags.RoomBox)
    {
      this.item = item;
    }
    [DebuggerNonUserCode()]
    public Tuple<BoxObj, int>[] Item
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.item;
      }
    }
  }
  /// <summary>
  /// The event case, whose GameEvent value serves directly as the equality, hash and ordering key.
  /// </summary>
  [SerializableAttribute()]
  [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxyAttribute(typeof (RoomEvtView))]
  public class RoomEvt : RoomObj
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly GameEvent item;
    [DebuggerNonUserCode()]
    internal RoomEvt(GameEvent item)
      : base(RoomObj.Tags.RoomEvt)
    {
      this.item = item;
    }
    [DebuggerNonUserCode()]
    public GameEvent Item
    {
      [DebuggerNonUserCode()]
      get
      {
        return this.item;
      }
    }
  }
  /// <summary>
  /// The debugger shows these views in place of the case objects. Each exposes only the payload
  /// through Item.
  /// </summary>
  internal class RoomBattleView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RoomObj.RoomBattle _obj;
    [DebuggerNonUserCode()]
    public RoomBattleView(RoomObj.RoomBattle obj) { this._obj = obj; }
    [DebuggerNonUserCode()]
    public string Item
    {
      [DebuggerNonUserCode()]
      get { return this._obj.item; }
    }
  }
  internal class RoomBoxView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RoomObj.RoomBox _obj;
    [DebuggerNonUserCode()]
    public RoomBoxView(RoomObj.RoomBox obj) { this._obj = obj; }
    [DebuggerNonUserCode()]
    public Tuple<BoxObj, int>[] Item
    {
      [DebuggerNonUserCode()]
      get { return this._obj.item; }
    }
  }
  internal class RoomEvtView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal RoomObj.RoomEvt _obj;
    [DebuggerNonUserCode()]
    public RoomEvtView(RoomObj.RoomEvt obj) { this._obj = obj; }
    [DebuggerNonUserCode()]
    public GameEvent Item
    {
      [DebuggerNonUserCode()]
      get { return this._obj.item; }
    }
  }
}
}
