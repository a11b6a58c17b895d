/*
 * A mutable F#-style record for one character's stats: name, attacks, HP, experience, decomp
 * values, equipment ids, body gifts and blood. Fifteen backing fields sit behind properties tagged
 * with field indexes 0 to 14; name and Attacks have no setter, and the rest can be set. Both
 * Equals overloads and GetHashCode fold in every one of the fifteen fields. Experience is clamped
 * by addExp to the last entry of the Exps table, and Level maps the current experience onto that
 * table. Emp builds a fresh blank instance on each call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Pumpkin {
  /// <summary>
  /// The RecordType mapping lets F# reflection and the %A printer treat this class as a record,
  /// with its fields read in the index order given on each property.
  /// </summary>
  [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ChrPlus : IEquatable<ChrPlus>, IStructuralEquatable {
    /// <summary>
    /// The backing fields are hidden from the debugger, so the properties below are what appear
    /// when inspecting an instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string ChrName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Tuple<Tuple<string, FSharpOption<string>>, int>[] AttackList;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string InspireAttack;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int HpValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int HpMaxValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsBattle;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int DecompValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public List<int> EquipList;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int ExpValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int DecompDefValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int BoneDamageLevel;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int RepairDayCount;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int CrudDayCount;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public BodyGift[] BodyGiftList;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int BloodAmount;
    /// <summary>
    /// Field indexes 0 to 14 fix the order F# tooling uses for the record's fields; they follow the
    /// order of the constructor parameters.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string name {
      get { return this.ChrName; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Tuple<Tuple<string, FSharpOption<string>>, int>[] Attacks {
      get { return this.AttackList; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string inspireAtk {
      get { return this.InspireAttack; }
      set { this.InspireAttack = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int hp {
      get { return this.HpValue; }
      set { this.HpValue = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public int hpMax {
      get { return this.HpMaxValue; }
      set { this.HpMaxValue = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public bool isBtl {
      get { return this.IsBattle; }
      set { this.IsBattle = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public int decomp {
      get { return this.DecompValue; }
      set { this.DecompValue = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public List<int> equips {
      get { return this.EquipList; }
      set { this.EquipList = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public int exp {
      get { return this.ExpValue; }
      set { this.ExpValue = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public int decompDef {
      get { return this.DecompDefValue; }
      set { this.DecompDefValue = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public int boneDmgLv {
      get { return this.BoneDamageLevel; }
      set { this.BoneDamageLevel = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public int repairDay {
      get { return this.RepairDayCount; }
      set { this.RepairDayCount = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 12)]
    public int crudDay {
      get { return this.CrudDayCount; }
      set { this.CrudDayCount = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 13)]
    public BodyGift[] bodyGifts {
      get { return this.BodyGiftList; }
      set { this.BodyGiftList = value; }
    }
    [CompilationMapping(SourceConstructFlags.Field, 14)]
    public int bloodValue {
      get { return this.BloodAmount; }
      set { this.BloodAmount = value; }
    }
    /// <summary>
    /// Stores each argument by reference without copying, so the caller's list and arrays are
    /// shared with this instance.
    /// </summary>
    public ChrPlus(string name, Tuple<Tuple<string, FSharpOption<string>>, int>[] atks, string inspireAtk, int hp, int hpMax, bool isBtl, int decomp, List<int> equips, int exp, int decompDef, int boneDmgLv, int repairDay, int crudDay, BodyGift[] bodyGifts, int bloodValue) {
      this.ChrName = name;
      this.AttackList = atks;
      this.InspireAttack = inspireAtk;
      this.HpValue = hp;
      this.HpMaxValue = hpMax;
      this.IsBattle = isBtl;
      this.DecompValue = decomp;
      this.EquipList = equips;
      this.ExpValue = exp;
      this.DecompDefValue = decompDef;
      this.BoneDamageLevel = boneDmgLv;
      this.RepairDayCount = repairDay;
      this.CrudDayCount = crudDay;
      this.BodyGiftList = bodyGifts;
      this.BloodAmount = bloodValue;
    }
    public override string ToString() {
      // Formats the whole record with F#'s %+A structured printer rather than a hand-written
      // string.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ChrPlus, string>>(new PrintfFormat<FSharpFunc<ChrPlus, string>, Unit, string, string, ChrPlus>("%+A")).Invoke(this);
    }
    public int GetHashCode(IEqualityComparer comp) {
      var hash = 0;
      // Each step computes hash = -1640531527 + field + (hash << 6) + (hash >> 2), with wrapping
      // int arithmetic; fields are folded from the last one back to the name. For example,
      // starting from 0 with BloodAmount 5, this step gives -1640531522.
      hash = -1640531527 + (this.BloodAmount + ((hash << 6) + (hash >> 2)));
      // Collections are hashed through the F# generic hash with the supplied comparer, so arrays
      // contribute their elements rather than their identity.
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<BodyGift[]>(comp, this.BodyGiftList) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.CrudDayCount + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.RepairDayCount + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.BoneDamageLevel + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.DecompDefValue + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.ExpValue + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<List<int>>(comp, this.EquipList) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.DecompValue + ((hash << 6) + (hash >> 2)));
      // The bool is folded in as 1 or 0.
      hash = -1640531527 + ((this.IsBattle ? (1) : (0)) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.HpMaxValue + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.HpValue + ((hash << 6) + (hash >> 2)));
      // A null string contributes 0 rather than throwing.
      var inspireHash = (object)this.InspireAttack == null ? (0) : this.InspireAttack.GetHashCode();
      hash = -1640531527 + (inspireHash + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Tuple<Tuple<string, FSharpOption<string>>, int>[]>(comp, this.AttackList) + ((hash << 6) + (hash >> 2)));
      var nameHash = (object)this.ChrName == null ? (0) : this.ChrName.GetHashCode();
      hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
      return hash;
    }
    public sealed override int GetHashCode() {
      // The parameterless hash uses F#'s generic equality comparer, which keeps collection hashing
      // in line with the structural comparison used by Equals.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Returns false for null or for any object that is not a ChrPlus; otherwise it compares fields
    /// in declaration order and stops at the first mismatch, using comp for the collection fields.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      var other = obj as ChrPlus;
      if (other == null) {
        return false;
      }
      return string.Equals(this.ChrName, other.ChrName)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Tuple<Tuple<string, FSharpOption<string>>, int>[]>(comp, this.AttackList, other.AttackList)
        && string.Equals(this.InspireAttack, other.InspireAttack)
        && this.HpValue == other.HpValue
        && this.HpMaxValue == other.HpMaxValue
        && this.IsBattle == other.IsBattle
        && this.DecompValue == other.DecompValue
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<List<int>>(comp, this.EquipList, other.EquipList)
        && this.ExpValue == other.ExpValue
        && this.DecompDefValue == other.DecompDefValue
        && this.BoneDamageLevel == other.BoneDamageLevel
        && this.RepairDayCount == other.RepairDayCount
        && this.CrudDayCount == other.CrudDayCount
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<BodyGift[]>(comp, this.BodyGiftList, other.BodyGiftList)
        && this.BloodAmount == other.BloodAmount;
    }
    /// <summary>
    /// Builds a new array on each read, so changing the returned array never affects later reads.
    /// The three entries are experience thresholds, and the last one, 950, serves as the cap.
    /// </summary>
    public static int[] Exps {
      get {
        return (new[] { (80), (400), (950) });
      }
    }
    /// <summary>
    /// Each read returns a new instance with empty strings, empty collections, false and zeros, so
    /// mutating one blank never changes another.
    /// </summary>
    public static ChrPlus Emp {
      get {
        return (new ChrPlus("", (new Tuple<Tuple<string, FSharpOption<string>>, int>[] { }), "", (0), (0), false, (0), (new List<int>()), (0), (0), (0), (0), (0), (new BodyGift[] { }), (0)));
      }
    }
    /// <summary>
    /// Adds amount and clamps the total at the last threshold. For example, 900 plus 100 gives
    /// 1000, which is stored as 950; there is no lower bound, so a negative amount can push
    /// experience below zero.
    /// </summary>
    public void addExp(int amount) {
      var target = this;
      var total = target.ExpValue + amount;
      var cap = Utils.LastElement<int>(Exps);
      // Writes through the exp property, which stores the value in ExpValue.
      target.exp = (cap < total) ? (cap) : (total);
    }
    public int Level {
      get {
        // Below the cap, at least the last threshold (950) satisfies exp < threshold, so the
        // predicate always has a match in the table.
        if (this.ExpValue < Utils.LastElement<int>(Exps)) {
          var thresholds = Exps;
          // Utils.findIndex is applied to the threshold table with the predicate "experience is
          // below this threshold", and its result is returned as the level.
          return Utils.findIndex<int>().Invoke(FSharpFunc<int, bool>.FromConverter(threshold => this.ExpValue < threshold)).Invoke(thresholds);
        }
        else {
          // At or above the cap, for example at exp 950, the level is the table length, 3.
          return Exps.Length;
        }
      }
    }
    /// <summary>
    /// Typed equality used by IEquatable; it checks the same fields in the same order, but uses
    /// F#'s equivalence-relation equality for the collections instead of a supplied comparer.
    /// </summary>
    public bool Equals(ChrPlus obj) {
      if (obj == null) {
        return false;
      }
      return string.Equals(this.ChrName, obj.ChrName)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<Tuple<string, FSharpOption<string>>, int>[]>(this.AttackList, obj.AttackList)
        && string.Equals(this.InspireAttack, obj.InspireAttack)
        && this.HpValue == obj.HpValue
        && this.HpMaxValue == obj.HpMaxValue
        && this.IsBattle == obj.IsBattle
        && this.DecompValue == obj.DecompValue
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<List<int>>(this.EquipList, obj.EquipList)
        && this.ExpValue == obj.ExpValue
        && this.DecompDefValue == obj.DecompDefValue
        && this.BoneDamageLevel == obj.BoneDamageLevel
        && this.RepairDayCount == obj.RepairDayCount
        && this.CrudDayCount == obj.CrudDayCount
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<BodyGift[]>(this.BodyGiftList, obj.BodyGiftList)
        && this.BloodAmount == obj.BloodAmount;
    }
    /// <summary>
    /// Sends ChrPlus arguments to the typed Equals; null or any other type gives false.
    /// </summary>
    public sealed override bool Equals(object obj) {
      var other = obj as ChrPlus;
      if (other != null) {
        return this.Equals(other);
      }
      else {
        return false;
      }
    }
  }
}
