namespace Bootstrap {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Microsoft.FSharp.Collections;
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

    static BalanceTables2() {
      // Option levels. Each table holds one value per level of its settings row, eleven levels
      // so that the default level 5 (OptionValue.Def*Lv) is the middle of each scale.
      Func<int, FSharpFunc<int, float>, float[]> levels = (n, f) => Utils.op_BarGreaterGreater(Enumerable.Range(0, n).ToArray(), f);
      LevelScale = levels(11, new OptionValue.LinearValue015());
      LevelBonus = levels(11, new OptionValue.LinearValue015());
      LevelCost = levels(11, new OptionValue.LinearValue015());
      LevelTime = levels(11, new OptionValue.LinearValue0225());
      LevelReward = levels(11, new OptionValue.LinearValue0072());
      WaveDelay = levels(11, new OptionValue.StepOneTenth());
      WaveSize = levels(11, new OptionValue.LerpLowRange());
      WaveSpeed = levels(11, new OptionValue.LerpMidRange());
      WaveHealth = levels(11, new OptionValue.LerpHalfRange());
      WaveGold = levels(11, new OptionValue.StepOneTenth());
      // English first, so a first start shows English.
      ShopNames = new string[] { "eng", "chs", "tchs", "jp", "fra", "ger", "ita", "spa" };
      ShopIndex = ExtraTopLevelOperators.CreateDictionary(ArrayModule.MapIndexed(new OptionValue.TupleWithIndex(), ShopNames));
      ShopPrices = new Tuple<int, int>[] {
        Tuple.Create(1280, 720), Tuple.Create(1600, 900), Tuple.Create(1920, 1080), Tuple.Create(2560, 1440), Tuple.Create(3840, 2160)
      };
      // Until the public settings file is read, every row stands at its default level.
      ScoreBase = OptionValue.DefMainVolLv;
      ScoreStep = OptionValue.DefSfxLv;
      ComboLimit = OptionValue.DefMusicLv;
      RetryLimit = OptionValue.DefVibrateLv;
      TimeLimit = OptionValue.DefFlareLv;
      RewardCap = OptionValue.DefMotionBlurLv;
      GoldCap = OptionValue.DefSaturationLv;
      GemCap = OptionValue.DefCamShakeLv;

      // DistanceLimits. Like the option levels, the numbers here are not implied by the code;
      // each is the plainest one that its callers accept.
      DefaultScale = new Vector3(0f, -1000f, 0f);
      DefaultOffset = new Vector3(0f, -100f, 0f);
      // By attack level 0 to 5.
      DamageCurve = new float[] { 1f, 1.2f, 1.4f, 1.6f, 1.8f, 2f };
      // By character or map level 0 to 3.
      CritRates = new float[] { 1f, 1.25f, 1.5f, 1.75f };
      // By difficulty 0 to 5.
      CritMultipliers = new float[] { 1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f };
      DodgeRates = new float[] { 1f, 1f, 1f, 1f, 1f, 1f };
      // Only indices 3, 5 to 8 and 12 to 15 are read.
      BlockRates = new float[] { 0f, 0f, 0f, 0.5f, 0f, 3f, 0.4f, 0.6f, 10f, 0f, 0f, 0f, 0.5f, 1.5f, 1f, 2f };
      HitRates = new float[] { 5f, 2f };
      // By equipment level 0 to 3.
      SkillCosts = new float[] { 0.4f, 0.3f, 0.2f, 0.1f };
      // Skulls burnt at which each gift level starts: level 1 at none, where a new file starts.
      GrowthSteps = new int[] { 0, 1, 3, 6, 10, 15, 21, 28, 36 };
      EnemyCounts = new int[] { 0, 2, 4 };
      ElementOrder = new int[] { 10, 20, 30 };
      ItemNames = new string[0];
      ElementResist = ExtraTopLevelOperators.CreateDictionary(new[] {
        Tuple.Create(Element.Fire, 5f), Tuple.Create(Element.Freeze, 5f), Tuple.Create(Element.Lightning, 5f),
        Tuple.Create(Element.Corrosion, 5f), Tuple.Create(Element.Tear, 5f), Tuple.Create(Element.Crazy, 5f)
      });
      ElementDamage = ExtraTopLevelOperators.CreateDictionary(Utils.enumVals<Element>().Select(x => Tuple.Create(x, 0.5f)));

      // Scenes and characters. Each scene's four characters are those its room shows in the
      // trailer (AssetStore.EntryTableStore); the first two belong to it from the first
      // difficulty, the other two from difficulty 3. The hidden ones are those whose music comes
      // with the "other" bundle, which Music loads for hidden characters and gold men.
      HeroNames = new string[] { "hall", "prison", "library", "graveyard", "court", "hall2" };
      HeroTitles = HeroNames.Take(HeroNames.Length - 1).ToArray();
      NameToIndex = ExtraTopLevelOperators.CreateDictionary(HeroNames.Select((x, i) => Tuple.Create(x, i)));
      var sceneChrs = new string[][] {
        new string[] { "knightSpear", "knightSword", "darkKnight", "crossSpear" },
        new string[] { "zombieHammer", "prisonerKnight", "axeMan", "tunic" },
        new string[] { "mageKnight0", "rapier", "joker", "mageKnight1" },
        new string[] { "robber", "graveyardKeeper", "thirdKnight", "hunter" },
        new string[] { "heavyKnight", "nun", "inquisitor", "paladin1" }
      };
      SkillIcons = new string[] { "knightA0", "scout", "plague", "wandering" };
      StageNames = new string[] { "plague", "wandering" };
      var diffs = Enumerable.Range(0, 6).ToArray();
      StageTags = diffs.Select(d => ExtraTopLevelOperators.CreateDictionary(
        HeroTitles.Select((x, i) => Tuple.Create(x, sceneChrs[i].Take(d >= 3 ? 4 : 2).ToArray()))
          .Concat(new[] { Tuple.Create("caveRoom", new string[0]) }))).ToArray();
      WaveTable = diffs.Select(d => Tuple.Create(0.2f,
        new string[] { "ass1", "assLeader", "mummy" }.Concat(d >= DistanceLimits.Scout2Diff ? new string[] { "mummy2", "scout2" } : new string[0])
          .Select(x => Tuple.Create(x, 1f)).ToArray())).ToArray();
      WaveNames = diffs.Select(d => StageTags[d].Values.SelectMany(x => x)
        .Concat(SkillIcons.Where(x => d >= 3 || Array.IndexOf(StageNames, x) < 0))
        .Concat(new string[] { "ass1", "mummy" }).ToArray()).ToArray();
      // Gift counts rise from 3 to 8 scene by scene.
      EnemyIndex = ExtraTopLevelOperators.CreateDictionary(
        sceneChrs.SelectMany((xs, i) => xs.Select((x, j) => Tuple.Create(x, 3 + i + j / 2)))
          .Concat(SkillIcons.Select((x, i) => Tuple.Create(x, 3 + i)))
          .Concat(new[] { Tuple.Create("ass1", 5), Tuple.Create("mummy", 6) }));
      BossNames = new string[] { "knightA1", "superHammer", "viking", "graveyardKeeper2", "nun2" };
      BossIndex = ExtraTopLevelOperators.CreateDictionary(BossNames.Select(x => Tuple.Create(x, 2)));
      TextLookup = ExtraTopLevelOperators.CreateDictionary(BossNames.Select((x, i) => Tuple.Create(x, HeroTitles[i])));
      TextFallback = ExtraTopLevelOperators.CreateDictionary(BossNames.Select((x, i) => Tuple.Create(HeroTitles[i], x)));
      LocalizedLines = diffs.Select(d => BossNames).ToArray();

      BodyRewards = new Dictionary<BodyGift, SettingValue> {
        { BodyGift.Blood_HpMax, SettingValue.crudFlt(10) }, { BodyGift.Blood_InitAtkLv, SettingValue.crudInt(1) },
        { BodyGift.Bone_StressMax, SettingValue.crudFlt(20) }, { BodyGift.Bone_ExtraDmgDef, SettingValue.crudFlt(10) },
        { BodyGift.Bone_Balance, SettingValue.crudFlt(20) }, { BodyGift.Herb_InitDecay, SettingValue.crudInt(-10) },
        { BodyGift.Herb_ExtraDecayDef, SettingValue.crudFlt(10) }, { BodyGift.Herb_Explosion, SettingValue.crudFlt(20) },
        { BodyGift.Herb_InitExp, SettingValue.crudInt(50) }, { BodyGift.Herb_ExpDef, SettingValue.crudFlt(10) },
        { BodyGift.Herb_HpMax, SettingValue.crudFlt(20) }, { BodyGift.Heart_AwakeChc, SettingValue.crudFlt(10) },
        { BodyGift.Heart_Dmg, SettingValue.crudFlt(10) }, { BodyGift.Heart_CritDmg, SettingValue.crudFlt(20) },
        { BodyGift.Heart_InspireChc, SettingValue.crudFlt(10) }, { BodyGift.Heart_InspireDmg, SettingValue.crudFlt(20) },
        { BodyGift.Heart_InitAtkLv, SettingValue.crudInt(1) }, { BodyGift.Skull_InitExp, SettingValue.crudInt(50) },
        { BodyGift.Skull_ExpDef, SettingValue.crudFlt(10) }, { BodyGift.Skull_InspireChc, SettingValue.crudFlt(10) },
        { BodyGift.Skull_InspireDmg, SettingValue.crudFlt(20) }, { BodyGift.Crystal_Auto, SettingValue.crudFlt(15) },
        { BodyGift.Crystal_AutoSuper, SettingValue.crudFlt(25) }, { BodyGift.Crystal_Dmg, SettingValue.crudFlt(20) },
        { BodyGift.Crystal_Move, SettingValue.crudInt(0) }
      };
      GameEventRewards = new Dictionary<GameEvent, SettingValue[]> {
        // HP healed, bone damage added, bone damage level that forbids it.
        { GameEvent.IronMaiden, new SettingValue[] { SettingValue.crudFlt(50), SettingValue.crudInt(1), SettingValue.crudInt(4) } },
        // The same, and the HP taken when the bone is repaired instead.
        { GameEvent.TowerIronMaiden, new SettingValue[] { SettingValue.crudFlt(50), SettingValue.crudInt(1), SettingValue.crudInt(4), SettingValue.crudFlt(30) } },
        // Battle seconds, experience bonus within them, experience loss past them.
        { GameEvent.SandClock, new SettingValue[] { SettingValue.crudInt(60), SettingValue.crudFlt(50), SettingValue.crudFlt(20) } },
        // Decay taken away.
        { GameEvent.Fountain, new SettingValue[] { SettingValue.crudInt(30) } },
        // HP a linked body keeps, damage bonus.
        { GameEvent.ConnectAltar, new SettingValue[] { SettingValue.crudInt(30), SettingValue.crudFlt(50) } },
        // Experience, decay added.
        { GameEvent.Vase, new SettingValue[] { SettingValue.crudInt(100), SettingValue.crudInt(20) } }
      };
      // Blood spent to reach each level, the value at each level, and the highest level by
      // difficulty. 21 offerings, the altar's 3 rows of 7, in the order its rows show them.
      Func<int[], Tuple<int[], int[], int[]>> blood = xs => Tuple.Create(new int[] { 0, 10, 25, 45 }, xs, new int[] { 3, 3, 3, 3, 3, 3 });
      BloodTargetValues = new Dictionary<BloodObj, Tuple<int[], int[], int[]>> {
        { BloodObj.NewRsc(BaseRsc.Meat), blood(new int[] { 20, 25, 30, 40 }) },
        { BloodObj.NewRsc(BaseRsc.BoneDust), blood(new int[] { 10, 15, 20, 30 }) },
        { BloodObj.NewRsc(BaseRsc.Crystal), blood(new int[] { 3, 4, 5, 6 }) },
        { BloodObj.NewRsc(BaseRsc.Gold), blood(new int[] { 0, 2, 4, 6 }) },
        { BloodObj.NewRsc(BaseRsc.Potion), blood(new int[] { 0, 1, 2, 3 }) },
        { BloodObj.NewRsc(BaseRsc.Iron), blood(new int[] { 0, 2, 4, 6 }) },
        { BloodObj.NewRsc(BaseRsc.Herb), blood(new int[] { 0, 1, 2, 3 }) },
        { BloodObj.NewRsc(BaseRsc.Eye), blood(new int[] { 0, 1, 2, 3 }) },
        { BloodObj.NewRsc(BaseRsc.Stone), blood(new int[] { 0, 1, 2, 3 }) },
        { BloodObj.NewRsc(BaseRsc.Pickaxe), blood(new int[] { 0, 1, 2, 3 }) },
        { BloodObj.NewRsc(BaseRsc.Key), blood(new int[] { 0, 1, 2, 3 }) },
        { BloodObj.Bone, blood(new int[] { 1, 2, 3, 4 }) },
        { BloodObj.Skeleton, blood(new int[] { 1, 2, 3, 4 }) },
        { BloodObj.NewEquip(0), blood(new int[] { 1, 2, 3, 4 }) },
        { BloodObj.NewEquip(1), blood(new int[] { 0, 1, 2, 3 }) },
        { BloodObj.NewEquip(2), blood(new int[] { 0, 1, 2, 3 }) },
        { BloodObj.NewEquip(3), blood(new int[] { 0, 1, 2, 3 }) },
        { BloodObj.ChrCnt, blood(new int[] { 2, 3, 4, 5 }) },
        { BloodObj.Day, blood(new int[] { DistanceLimits.InitDayCntMax, 18, 21, 24 }) },
        { BloodObj.Bag, blood(new int[] { 0, 2, 4, 6 }) },
        { BloodObj.Stat, blood(new int[] { 0, 5, 10, 15 }) }
      };
      HeroBuffValues = new Dictionary<HeroBuff, SettingValue> {
        { HeroBuff.CrudDay, SettingValue.crudInt(1) }, { HeroBuff.RepairDay, SettingValue.crudInt(1) },
        { HeroBuff.RepairBoneNeed, SettingValue.crudInt(-1) }, { HeroBuff.MeltEquipIron, SettingValue.crudInt(1) },
        { HeroBuff.RecastEquipIron, SettingValue.crudInt(1) }, { HeroBuff.BoneMemory, SettingValue.crudInt(1) },
        { HeroBuff.MapInfo, SettingValue.crudInt(1) }, { HeroBuff.TeleportDef, SettingValue.crudInt(1) },
        { HeroBuff.RecyclingMeat, SettingValue.crudFlt(20) }, { HeroBuff.RecyclingBone, SettingValue.crudInt(1) },
        { HeroBuff.GainCrystal, SettingValue.crudInt(1) }, { HeroBuff.GainMeat, SettingValue.crudInt(1) },
        { HeroBuff.GainBone, SettingValue.crudInt(1) }, { HeroBuff.GainEye, SettingValue.crudInt(1) },
        { HeroBuff.ActiveDay, SettingValue.crudInt(1) }, { HeroBuff.CantRead, SettingValue.crudInt(1) },
        { HeroBuff.CantFight, SettingValue.crudInt(1) }
      };
      // Every buff weighs the same; the two that only hinder are bad ones only.
      HeroBuffPairs = HeroBuffValues.Keys.Select(x => Tuple.Create(x, 1f)).ToArray();
      HeroBuffChoices = Utils.ChcsObj<HeroBuff>.FromWeightedPairs(HeroBuffPairs.Where(x => x.Item1 != HeroBuff.CantRead && x.Item1 != HeroBuff.CantFight).ToArray());
      // The skills named in the code. Element skills put their power in the element slot;
      // every skill can be parried and dodged in the normal windows.
      Func<string, bool, int, int, SkillData> skill = (name, isMagic, power, buff) =>
        new SkillData(name, InitPlace.UpperChest, false, FSharpOption<float>.Some(1f), FSharpOption<float>.Some(1f), isMagic, power, buff);
      SkillDataMap = ExtraTopLevelOperators.CreateDictionary(
        new string[] { "骷髅刺横", "骷髅刺环", "闪电斩", "落雷", "高速火球", "火焰冲击", "十字环", "黑暗球", "十字柱", "腐蚀柱一",
          "火焰二连", "十字柱二", "腐烂冲击", "寒冰冲击", "冰刺一" }.Select(x => Tuple.Create(x, skill(x, true, 15, 30)))
          .Concat(new[] { Tuple.Create("后撤斩", skill("后撤斩", false, 15, 0)), Tuple.Create("坚韧", skill("坚韧", false, 0, 0)) }));
      // Equipment. Every kind shares one row: defence and skill level by equipment level 0 to 3.
      // Nothing in the code names the equipment skills, so there is one, with no wear condition of
      // its own; it raises hit damage or balance damage, two variants, as recasting at the forge
      // must give a skill other than the one the equipment has.
      EquipSlots = ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(Utils.enumVals<EquipTyp>().Select(x => Tuple.Create(x, 0)).ToArray(),
        new EquipSkillMod.EquipLevelLookup(ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(
          new[] { Tuple.Create(0, new int[] { 1, 2, 3, 4 }, new int[] { 0, 1, 2, 3 }) }, new EquipSkillMod.TripleToNestedPair())))));
      AttrWeights = ExtraTopLevelOperators.CreateDictionary(new[] { Tuple.Create(Attr.HpDmg, 1f), Tuple.Create(Attr.BalDmg, 1f) });
      BuffRules = new[] { Tuple.Create("HpDmg", BuffCond.NewLvOver(0), 1, new[] { Attr.HpDmg, Attr.BalDmg }) };
      BuffTable = ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(BuffRules, new EquipSkillMod.EquipBuffMapper()));
      EquipNames = BuffRules.Select(x => x.Item1).ToArray();
      SlotNames = new string[0];
      SlotLabels = new string[0];
      AttrBase = new Dictionary<Attr, float>();
      EquipList = new List<EquipPlus>();
      DefaultName = "";
      // Enemies use their fixed combos.
      IsTutorialOn = true;
    }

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
