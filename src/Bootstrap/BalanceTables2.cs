namespace Bootstrap {
  using System;
  using System.Collections.Generic;
  using Microsoft.FSharp.Core;
  using UnityEngine;
  using Pumpkin;

  /// <summary>
  /// Holds shared balance values as static fields. Fields marked readonly can only be assigned in a
  /// static constructor, though the arrays and dictionaries they point to can still be changed
  /// through the reference. The plain static fields can be reassigned anywhere in the assembly at
  /// run time.
  /// </summary>
  static class BalanceTables2 {
    internal static bool IsAutoBattle;
    internal static bool IsFastMode;
    internal static readonly Vector3 DefaultScale;
    internal static readonly Vector3 DefaultOffset;
    internal static readonly float[] DamageCurve;
    internal static float BaseSpeed;
    internal static float SpeedStep;
    internal static int MaxLevel;
    internal static int MinLevel;
    internal static int StartLevel;
    internal static readonly Tuple<float, float>[] LevelRanges;
    internal static readonly string[] HeroNames;
    internal static readonly string[] HeroTitles;
    internal static readonly IDictionary<string, int> NameToIndex;
    internal static readonly string[] ItemNames;
    internal static readonly string[] ItemDescriptions;
    internal static readonly IDictionary<string, string[]> ItemTags;
    internal static readonly string[][] SkillNames;
    internal static readonly string[] SkillIcons;
    internal static readonly string[] StageNames;
    internal static readonly IDictionary<string, string[]>[] StageTags;
    internal static readonly string[] EnemyNames;
    internal static readonly Tuple<float, Tuple<string, float>[]>[] WaveTable;
    internal static readonly string[][] WaveNames;
    internal static readonly IDictionary<string, int> EnemyIndex;
    internal static readonly int[] EnemyCounts;
    internal static readonly Tuple<string, int>[] BossEntries;
    internal static readonly string[] BossNames;
    internal static readonly IDictionary<string, int> BossIndex;
    internal static readonly IDictionary<string, string> TextLookup;
    internal static readonly IDictionary<string, string> TextFallback;
    internal static readonly string[][] LocalizedLines;
    internal static readonly IDictionary<string, string[]> LocalizedTags;
    internal static readonly float[] ElementWeights;
    internal static readonly float[] ElementBonus;
    internal static readonly IDictionary<Pumpkin.Element, float> ElementResist;
    internal static readonly IDictionary<Pumpkin.Element, float> ElementDamage;
    internal static readonly int[] ElementOrder;
    internal static readonly float[] CritRates;
    internal static readonly float[] CritMultipliers;
    internal static readonly float[] DodgeRates;
    internal static readonly float[] BlockRates;
    internal static readonly float[] HitRates;
    internal static readonly float[] ArmorValues;
    internal static int UpgradeCost;
    internal static int UpgradeLimit;
    internal static string DefaultName;
    internal static readonly float[] GrowthRates;
    internal static readonly int[] GrowthSteps;
    internal static readonly IDictionary<BodyGift, SettingValue> BodyRewards;
    internal static readonly IDictionary<GameEvent, SettingValue[]> GameEventRewards;
    /// <summary>
    /// Each Blood entry holds three parallel int arrays.
    /// </summary>
    internal static readonly IDictionary<BloodObj, System.Tuple<int[], int[], int[]>> BloodTargetValues;
    internal static readonly int BloodMax;
    internal static readonly int BloodMin;
    internal static readonly IDictionary<HeroBuff, SettingValue> HeroBuffValues;
    internal static readonly HeroBuff[] HeroBuffList;
    internal static readonly IDictionary<HeroBuff, float> HeroBuffWeights;
    internal static readonly Tuple<HeroBuff, float>[] HeroBuffPairs;
    internal static readonly Utils.ChcsObj<HeroBuff> HeroBuffChoices;
    internal static readonly IDictionary<string, SkillData> SkillDataMap;
    internal static readonly string[] SkillTags;
    internal static readonly float[] SkillCosts;
    internal static readonly Dictionary<Attr, float> AttrBase;
    internal static readonly List<EquipPlus> EquipList;
    /// <summary>
    /// Holds an F# unit-to-unit function, which is the F# form of a parameterless callback.
    /// </summary>
    internal static FSharpFunc<Unit, Unit> PendingAction;
    internal static float ShakeTime;
    internal static float ShakeStrength;
    internal static readonly float[] ShakeOffsets;
    /// <summary>
    /// Uses an F# option, so no element is represented as None and not as a null reference.
    /// </summary>
    internal static FSharpOption<Pumpkin.Element> OptionalElement;
    internal static readonly string[] ModeNames;
    internal static bool IsDebugMode;
    internal static bool IsSoundOn;
    internal static bool IsMusicOn;
    internal static bool IsVibrationOn;
    internal static bool IsHintOn;
    internal static bool IsTutorialOn;
    internal static bool IsAdsOn;
    internal static readonly IDictionary<Attr, float> AttrWeights;
    internal static readonly Attr[] PrimaryAttrs;
    internal static readonly Attr[] SecondaryAttrs;
    internal static readonly Attr[] TertiaryAttrs;
    internal static readonly Attr[] BonusAttrs;
    internal static readonly Attr[] PenaltyAttrs;
    internal static readonly Attr[] SetAttrs;
    internal static readonly Attr[] FocusAttrs;
    internal static readonly Attr[] ExtraAttrs;
    internal static readonly Tuple<string, BuffCond, int, Attr[]>[] BuffRules;
    internal static readonly IDictionary<string, Tuple<Buff, float[]>[]> BuffTable;
    internal static readonly string[][] BuffNames;
    internal static readonly IDictionary<string, string[]> BuffAliases;
    internal static readonly string[] EquipNames;
    internal static readonly IDictionary<EquipTyp, Tuple<int[], int[]>> EquipSlots;
    /// <summary>
    /// Both names in this declaration are readonly string arrays.
    /// </summary>
    internal static readonly string[] SlotNames, SlotLabels;
    /// <summary>
    /// Every name in this declaration is a readonly float array.
    /// </summary>
    internal static readonly float[] LevelScale, LevelBonus, LevelCost, LevelTime, LevelReward,
      WaveDelay, WaveSize, WaveSpeed, WaveHealth, WaveGold;
    internal static readonly string[] ShopNames;
    internal static readonly IDictionary<string, int> ShopIndex;
    internal static readonly Tuple<int, int>[] ShopPrices;
    internal static int ScoreBase, ScoreStep, ComboLimit, RetryLimit, TimeLimit;
    internal static int RewardCap, GoldCap, GemCap, StartGold, StartGems;
    internal static bool IsHardMode;
    internal static int Difficulty;

    /// <summary>
    /// Adapts one Attr dictionary entry to a tuple. Being an FSharpFunc subclass, it can be passed
    /// wherever F# code expects a function from entry to tuple.
    /// </summary>
    [Serializable]
    internal sealed class AttrEntryToTuple : FSharpFunc<KeyValuePair<Attr, Tuple<int, float>>, Tuple<Attr, Tuple<int, float>>> {
      internal AttrEntryToTuple() {
      }

      /// <summary>
      /// Copies the pair into a new Tuple with the same key and value, so callers get a value with
      /// structural equality in place of the KeyValuePair struct.
      /// </summary>
      public override Tuple<Attr, Tuple<int, float>> Invoke(KeyValuePair<Attr, Tuple<int, float>> x) {
        return new Tuple<Attr, Tuple<int, float>>(x.Key, x.Value);
      }
    }

    /// <summary>
    /// Widens an attribute tuple to object so it can feed F# code that works on untyped values. It
    /// is meant to run after AttrEntryToTuple.
    /// </summary>
    [Serializable]
    internal sealed class TupleToObject : FSharpFunc<Tuple<Attr, Tuple<int, float>>, object> {
      internal TupleToObject() {
      }

      /// <summary>
      /// Returns the tuple it was given, unchanged and boxed as object. Because Tuple is a
      /// reference type, nothing is copied and the caller holds the same instance.
      /// </summary>
      public override object Invoke(Tuple<Attr, Tuple<int, float>> value) {
        return value;
      }
    }
  }
}
