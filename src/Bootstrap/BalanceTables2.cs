/*
 * Holds the game's balance and option tables as static fields of one class, next to mutable
 * globals for battle, difficulty and settings state. The static constructor builds the tables it
 * fills in one pass, and later tables are derived from earlier ones. The scene list drives the
 * per-difficulty character tables, the boss arrays are paired with the scenes by index, and the
 * buff and equipment tables are filtered or mapped from lists built just before them. Several
 * tables are arrays of six, one entry for each difficulty 0 to 5. Two small F# function classes at
 * the end turn attribute dictionary entries into tuples, and tuples into objects.
 */
namespace Bootstrap {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using UnityEngine;
  using Pumpkin;

  /// <summary>
  /// The readonly tables are assigned once, in the static constructor, which the runtime runs
  /// before any member is first used. The other fields are shared mutable state that any code in
  /// the assembly can read and write, with no locking.
  /// </summary>
  static class BalanceTables2 {
    internal static bool IsShowEaEnd;
    internal static bool IsShowHall2;
    internal static readonly Vector3 HidePos;
    internal static readonly Vector3 ChrRenderCamPos;
    internal static readonly float[] AtkAniLvDmg;
    /// <summary>
    /// BtlTime, FileStartTime, ComboCnt, MapLv and DiffLv are not set here, so they start at zero
    /// until other code writes them.
    /// </summary>
    internal static float BtlTime;
    internal static float FileStartTime;
    internal static int ComboCnt;
    internal static int MapLv;
    internal static int DiffLv;
    internal static readonly Tuple<float, float>[] LevelRanges;
    internal static readonly string[] Scenes;
    internal static readonly string[] ScenesNoLast;
    internal static readonly IDictionary<string, int> SceneIdxDict;
    internal static readonly string[] DisableAnis;
    internal static readonly string[] ItemDescriptions;
    internal static readonly IDictionary<string, string[]> ItemTags;
    internal static readonly string[][] SkillNames;
    internal static readonly string[] FreeChrs;
    internal static readonly string[] FreeChrs2;
    /// <summary>
    /// One dictionary per difficulty 0 to 5. Each maps the first five scenes and "caveRoom" to the
    /// characters fixed to them at that difficulty.
    /// </summary>
    internal static readonly IDictionary<string, string[]>[] FixChrDict;
    internal static readonly string[] EnemyNames;
    /// <summary>
    /// Per difficulty, a shared 0.2 paired with the hidden characters, each of them paired with 1.
    /// </summary>
    internal static readonly Tuple<float, Tuple<string, float>[]>[] HideChrDict;
    internal static readonly string[][] CanCrudChrDict;
    internal static readonly IDictionary<string, int> GiftCntDict;
    internal static readonly int[] BoneDmgedLvs;
    internal static readonly Tuple<string, int>[] BossEntries;
    internal static readonly string[] BossChrs;
    internal static readonly IDictionary<string, int> BossLvDict;
    internal static readonly IDictionary<string, string> BossSceneDict;
    internal static readonly IDictionary<string, string> SceneBossDict;
    internal static readonly string[][] BossChrDict;
    internal static readonly IDictionary<string, string[]> LocalizedTags;
    internal static readonly float[] ElementWeights;
    internal static readonly float[] ElementBonus;
    internal static readonly IDictionary<Pumpkin.Element, float> ElementTimeDict;
    internal static readonly IDictionary<Pumpkin.Element, float> ElementRatioOnParryDict;
    internal static readonly int[] PotionDecompDefs;
    internal static readonly float[] AiHpMaxRatios;
    internal static readonly float[] AiResisPluss;
    internal static readonly float[] HeroEnergy;
    internal static readonly float[] Params;
    internal static readonly float[] BoneParams;
    internal static readonly float[] ArmorValues;
    internal static int EquipDef;
    internal static int EquipDefMagic;
    internal static string NormalModeSaveDataStr;
    internal static readonly float[] GrowthRates;
    internal static readonly int[] GiftProcess;
    internal static readonly IDictionary<BodyGift, SettingValue> BodyGiftDict;
    internal static readonly IDictionary<GameEvent, SettingValue[]> EvtDict;
    /// <summary>
    /// Per offering: the blood needed to reach each level, the offering's value at each level, and
    /// the highest level by difficulty, as built by the blood helper in the constructor.
    /// </summary>
    internal static readonly IDictionary<BloodObj, System.Tuple<int[], int[], int[]>> BloodObjDict;
    internal static readonly int BloodMax;
    internal static readonly int BloodMin;
    internal static readonly IDictionary<HeroBuff, SettingValue> HeroBuffDict;
    internal static readonly HeroBuff[] HeroBuffList;
    internal static readonly IDictionary<HeroBuff, float> HeroBuffWeights;
    internal static readonly Tuple<HeroBuff, float>[] BadHeroBuffs;
    internal static readonly Utils.ChcsObj<HeroBuff> GoodHeroBuffs;
    internal static readonly IDictionary<string, SkillData> SkillDataDict;
    internal static readonly string[] SkillTags;
    internal static readonly float[] EquipSkillLvChcs;
    internal static readonly Dictionary<Attr, float> EquipAttrDict;
    internal static readonly List<EquipPlus> EftEquips;
    internal static FSharpFunc<Unit, Unit> SetEquipAttrFunc;
    internal static float ShakeTime;
    internal static float ShakeStrength;
    internal static readonly float[] ShakeOffsets;
    internal static FSharpOption<Pumpkin.Element> TarChrBuff;
    internal static readonly string[] ModeNames;
    internal static bool MustIgnoreAtk;
    internal static bool MustRespondAtk;
    internal static bool MustDge;
    internal static bool MustPerfectParry;
    internal static bool MustRoll;
    internal static bool SpceAtk;
    internal static bool IgnoreResis;
    internal static readonly IDictionary<Attr, float> ValueDict;
    internal static readonly Attr[] AtkDmgs;
    internal static readonly Attr[] WeakAtkOthers;
    internal static readonly Attr[] AtkOthers;
    internal static readonly Attr[] AtkAll;
    internal static readonly Attr[] Defs;
    internal static readonly Attr[] Stats;
    internal static readonly Attr[] Specs;
    internal static readonly Attr[] Moves;
    internal static readonly Tuple<string, BuffCond, int, Attr[]>[] Arr;
    internal static readonly IDictionary<string, Tuple<Buff, float[]>[]> DefEquipDict;
    internal static readonly string[][] ChrNamesMul;
    internal static readonly IDictionary<string, string[]> WpInfoDict;
    internal static readonly string[] EquipNames;
    internal static readonly IDictionary<EquipTyp, Tuple<int[], int[]>> EquipTypInfoDict;
    internal static readonly string[] OnlyLightSkillNames, OnlyHeavySkillNames;
    internal static readonly float[] MainVolumes, SfxVolumes, MusicVolumes, VibrateRges, VibrateDurRges,
      CamShakeRges, SaturationRges, SaturationUiRges, FlareRges, MotionBlurRges;
    internal static readonly string[] Languages;
    internal static readonly IDictionary<string, int> LanguageIdxDict;
    internal static readonly Tuple<int, int>[] Resolutions;
    /// <summary>
    /// Each of these levels indexes the matching eleven-entry table above, so a level must stay
    /// within 0 to 10.
    /// </summary>
    internal static int MainVolLv, SfxLv, MusicLv, VibrateLv, FlareLv;
    /// <summary>
    /// LanguageIdx, ResolutionIdx, isFull and InputTyp are not assigned in the constructor, so they
    /// start at 0 or false. Index 0 gives "eng" and 1280 by 720.
    /// </summary>
    internal static int MotionBlurLv, SaturationLv, CamShakeLv, LanguageIdx, ResolutionIdx;
    internal static bool isFull;
    internal static int InputTyp;

    /// <summary>
    /// Statements run top to bottom, and several tables read ones built earlier: ScenesNoLast
    /// before FixChrDict, FixChrDict before CanCrudChrDict, BadHeroBuffs before GoodHeroBuffs, and
    /// Arr before DefEquipDict and EquipNames. Moving an assignment above a table it reads makes it
    /// read null, which throws during type initialization.
    /// </summary>
    static BalanceTables2() {
      // Option levels. Each table holds one value per level of its settings row, eleven levels
      // so that the default level 5 (OptionValue.Def*Lv) is the middle of each scale.
      Func<int, FSharpFunc<int, float>, float[]> levels = (n, f) => Utils.op_BarGreaterGreater(Enumerable.Range(0, n).ToArray(), f);
      // The three volume rows share one curve, so equal levels give equal volumes.
      MainVolumes = levels(11, new OptionValue.LinearValue015());
      SfxVolumes = levels(11, new OptionValue.LinearValue015());
      MusicVolumes = levels(11, new OptionValue.LinearValue015());
      VibrateRges = levels(11, new OptionValue.LinearValue0225());
      VibrateDurRges = levels(11, new OptionValue.LinearValue0072());
      // Camera shake and motion blur share one curve.
      CamShakeRges = levels(11, new OptionValue.StepOneTenth());
      SaturationRges = levels(11, new OptionValue.LerpLowRange());
      SaturationUiRges = levels(11, new OptionValue.LerpMidRange());
      FlareRges = levels(11, new OptionValue.LerpHalfRange());
      MotionBlurRges = levels(11, new OptionValue.StepOneTenth());
      // English first, so a first start shows English.
      Languages = new string[] { "eng", "chs", "tchs", "jp", "fra", "ger", "ita", "spa" };
      // Maps each language code to an index, in the order of Languages.
      LanguageIdxDict = ExtraTopLevelOperators.CreateDictionary(ArrayModule.MapIndexed(new OptionValue.TupleWithIndex(), Languages));
      // Width and height pairs in rising order; ResolutionIdx selects one of them.
      Resolutions = new Tuple<int, int>[] {
        Tuple.Create(1280, 720), Tuple.Create(1600, 900), Tuple.Create(1920, 1080), Tuple.Create(2560, 1440), Tuple.Create(3840, 2160)
      };
      // Until the public settings file is read, every row stands at its default level.
      MainVolLv = OptionValue.DefMainVolLv;
      SfxLv = OptionValue.DefSfxLv;
      MusicLv = OptionValue.DefMusicLv;
      VibrateLv = OptionValue.DefVibrateLv;
      FlareLv = OptionValue.DefFlareLv;
      MotionBlurLv = OptionValue.DefMotionBlurLv;
      SaturationLv = OptionValue.DefSaturationLv;
      CamShakeLv = OptionValue.DefCamShakeLv;

      // DistanceLimits. Like the option levels, the numbers here are not implied by the code;
      // each is the plainest one that its callers accept.
      HidePos = new Vector3(0f, -1000f, 0f);
      // Both points lie on the y axis below the origin; HidePos is ten times further down than
      // ChrRenderCamPos.
      ChrRenderCamPos = new Vector3(0f, -100f, 0f);
      // By attack level 0 to 5.
      AtkAniLvDmg = new float[] { 1f, 1.2f, 1.4f, 1.6f, 1.8f, 2f };
      // By character or map level 0 to 3.
      AiHpMaxRatios = new float[] { 1f, 1.25f, 1.5f, 1.75f };
      // By difficulty 0 to 5.
      AiResisPluss = new float[] { 1f, 1.1f, 1.2f, 1.3f, 1.4f, 1.5f };
      // All six entries are 1, so whichever entry is read leaves the value unscaled.
      HeroEnergy = new float[] { 1f, 1f, 1f, 1f, 1f, 1f };
      // Only indices 3, 5 to 8 and 12 to 15 are read.
      Params = new float[] { 0f, 0f, 0f, 0.5f, 0f, 3f, 0.4f, 0.6f, 10f, 0f, 0f, 0f, 0.5f, 1.5f, 1f, 2f };
      BoneParams = new float[] { 5f, 2f };
      // By equipment level 0 to 3.
      EquipSkillLvChcs = new float[] { 0.4f, 0.3f, 0.2f, 0.1f };
      // Skulls burnt at which each gift level starts: level 1 at none, where a new file starts.
      GiftProcess = new int[] { 0, 1, 3, 6, 10, 15, 21, 28, 36 };
      BoneDmgedLvs = new int[] { 0, 2, 4 };
      PotionDecompDefs = new int[] { 10, 20, 30 };
      // Empty, so no animation name is listed as disabled.
      DisableAnis = new string[0];
      // Each of the six listed elements gets 5, and only these six are keys.
      ElementTimeDict = ExtraTopLevelOperators.CreateDictionary(new[] {
        Tuple.Create(Element.Fire, 5f), Tuple.Create(Element.Freeze, 5f), Tuple.Create(Element.Lightning, 5f),
        Tuple.Create(Element.Corrosion, 5f), Tuple.Create(Element.Tear, 5f), Tuple.Create(Element.Crazy, 5f)
      });
      // Unlike ElementTimeDict, the keys here are every value that Utils.enumVals yields, each set
      // to 0.5.
      ElementRatioOnParryDict = ExtraTopLevelOperators.CreateDictionary(Utils.enumVals<Element>().Select(x => Tuple.Create(x, 0.5f)));

      // Scenes and characters. Each scene's four characters are those its room shows in the
      // trailer (AssetStore.DataDict); the first two belong to it from the first
      // difficulty, the other two from difficulty 3. The hidden ones are those whose music comes
      // with the "other" bundle, which Music loads for hidden characters and gold men.
      Scenes = new string[] { "hall", "prison", "library", "graveyard", "court", "hall2" };
      // Drops "hall2", leaving five scenes. Their order must match the five rows of sceneChrs and
      // the five BossChrs, since both are paired with this list by index.
      ScenesNoLast = Scenes.Take(Scenes.Length - 1).ToArray();
      // "hall" maps to 0 and "hall2" to 5.
      SceneIdxDict = ExtraTopLevelOperators.CreateDictionary(Scenes.Select((x, i) => Tuple.Create(x, i)));
      var sceneChrs = new string[][] {
        new string[] { "knightSpear", "knightSword", "darkKnight", "crossSpear" },
        new string[] { "zombieHammer", "prisonerKnight", "axeMan", "tunic" },
        new string[] { "mageKnight0", "rapier", "joker", "mageKnight1" },
        new string[] { "robber", "graveyardKeeper", "thirdKnight", "hunter" },
        new string[] { "heavyKnight", "nun", "inquisitor", "paladin1" }
      };
      FreeChrs = new string[] { "knightA0", "scout", "plague", "wandering" };
      FreeChrs2 = new string[] { "plague", "wandering" };
      // Difficulties 0 to 5. Each per-difficulty table below gets one entry per value here.
      var diffs = Enumerable.Range(0, 6).ToArray();
      // At d = 2, "prison" gets zombieHammer and prisonerKnight; at d = 3 it gets all four.
      // "caveRoom" is added at every difficulty with no characters, so a lookup of it succeeds and
      // yields nothing.
      FixChrDict = diffs.Select(d => ExtraTopLevelOperators.CreateDictionary(
        ScenesNoLast.Select((x, i) => Tuple.Create(x, sceneChrs[i].Take(d >= 3 ? 4 : 2).ToArray()))
          .Concat(new[] { Tuple.Create("caveRoom", new string[0]) }))).ToArray();
      // Below DistanceLimits.Scout2Diff the list holds three characters, and from that difficulty
      // on it holds five. Each of them weighs 1, and every difficulty shares the 0.2.
      HideChrDict = diffs.Select(d => Tuple.Create(0.2f,
        new string[] { "ass1", "assLeader", "mummy" }.Concat(d >= DistanceLimits.Scout2Diff ? new string[] { "mummy2", "scout2" } : new string[0])
          .Select(x => Tuple.Create(x, 1f)).ToArray())).ToArray();
      // Lists all fixed characters of difficulty d, then the free characters (leaving out plague
      // and wandering below difficulty 3), then ass1 and mummy. Difficulty 0 gives 10 + 2 + 2 = 14
      // names, and difficulty 3 gives 20 + 4 + 2 = 26.
      CanCrudChrDict = diffs.Select(d => FixChrDict[d].Values.SelectMany(x => x)
        .Concat(FreeChrs.Where(x => d >= 3 || Array.IndexOf(FreeChrs2, x) < 0))
        .Concat(new string[] { "ass1", "mummy" }).ToArray()).ToArray();
      // Gift counts rise from 3 to 8 scene by scene.
      GiftCntDict = ExtraTopLevelOperators.CreateDictionary(
        sceneChrs.SelectMany((xs, i) => xs.Select((x, j) => Tuple.Create(x, 3 + i + j / 2)))
          .Concat(FreeChrs.Select((x, i) => Tuple.Create(x, 3 + i)))
          .Concat(new[] { Tuple.Create("ass1", 5), Tuple.Create("mummy", 6) }));
      // One boss per scene, in ScenesNoLast order.
      BossChrs = new string[] { "knightA1", "superHammer", "viking", "graveyardKeeper2", "nun2" };
      // Every boss is level 2.
      BossLvDict = ExtraTopLevelOperators.CreateDictionary(BossChrs.Select(x => Tuple.Create(x, 2)));
      // This map and the next are inverses built by index, so knightA1 and hall map to each other,
      // as do nun2 and court.
      BossSceneDict = ExtraTopLevelOperators.CreateDictionary(BossChrs.Select((x, i) => Tuple.Create(x, ScenesNoLast[i])));
      SceneBossDict = ExtraTopLevelOperators.CreateDictionary(BossChrs.Select((x, i) => Tuple.Create(ScenesNoLast[i], x)));
      // All six entries are the same array instance, so every difficulty has the same bosses, and
      // a change to one element shows at all of them.
      BossChrDict = diffs.Select(d => BossChrs).ToArray();

      // One value per body gift, grouped by the prefix of the gift's name. Herb_InitDecay is the
      // only negative value, and Crystal_Move is 0.
      BodyGiftDict = new Dictionary<BodyGift, SettingValue> {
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
      // Each event's values are read by position, so their order matters. TowerIronMaiden keeps
      // IronMaiden's first three positions and only appends a fourth.
      EvtDict = new Dictionary<GameEvent, SettingValue[]> {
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
      // Every offering shares the blood costs 0, 10, 25 and 45 and a highest level of 3 at all six
      // difficulties, and each blood call builds new arrays. For example, Meat at level 2 costs 25
      // blood and has value 30. Day's level 0 value is DistanceLimits.InitDayCntMax; its later
      // levels rise to 24.
      BloodObjDict = new Dictionary<BloodObj, Tuple<int[], int[], int[]>> {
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
      // Seventeen buffs. RecyclingMeat is the only float value, and RepairBoneNeed the only
      // negative one.
      HeroBuffDict = new Dictionary<HeroBuff, SettingValue> {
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
      BadHeroBuffs = HeroBuffDict.Keys.Select(x => Tuple.Create(x, 1f)).ToArray();
      // BadHeroBuffs holds all seventeen buffs at weight 1. This passes on the fifteen pairs left
      // after CantRead and CantFight are removed, each still weighted 1.
      GoodHeroBuffs = Utils.ChcsObj<HeroBuff>.FromWeightedPairs(BadHeroBuffs.Where(x => x.Item1 != HeroBuff.CantRead && x.Item1 != HeroBuff.CantFight).ToArray());
      // The skills named in the code. Element skills put their power in the element slot;
      // every skill can be parried and dodged in the normal windows.
      Func<string, bool, int, int, SkillData> skill = (name, isMagic, power, buff) =>
        new SkillData(name, InitPlace.UpperChest, false, FSharpOption<float>.Some(1f), FSharpOption<float>.Some(1f), isMagic, power, buff);
      // Fifteen names get the magic form, with power 15 and buff 30. The last two are not magic:
      // one has power 15, the other neither power nor buff. Each key is also the name stored in
      // its SkillData, and every skill shares the upper-chest place and the two 1 values fixed by
      // the skill helper.
      SkillDataDict = ExtraTopLevelOperators.CreateDictionary(
        new string[] { "骷髅刺横", "骷髅刺环", "闪电斩", "落雷", "高速火球", "火焰冲击", "十字环", "黑暗球", "十字柱", "腐蚀柱一",
          "火焰二连", "十字柱二", "腐烂冲击", "寒冰冲击", "冰刺一" }.Select(x => Tuple.Create(x, skill(x, true, 15, 30)))
          .Concat(new[] { Tuple.Create("后撤斩", skill("后撤斩", false, 15, 0)), Tuple.Create("坚韧", skill("坚韧", false, 0, 0)) }));
      // Equipment. Every kind shares one row: defence and skill level by equipment level 0 to 3.
      // Nothing in the code names the equipment skills, so there is one, with no wear condition of
      // its own; it raises hit damage or balance damage, two variants, as recasting at the forge
      // must give a skill other than the one the equipment has.
      EquipTypInfoDict = ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(Utils.enumVals<EquipTyp>().Select(x => Tuple.Create(x, 0)).ToArray(),
        new EquipSkillMod.EquipLevelLookup(ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(
          new[] { Tuple.Create(0, new int[] { 1, 2, 3, 4 }, new int[] { 0, 1, 2, 3 }) }, new EquipSkillMod.TripleToNestedPair())))));
      // Hit damage and balance damage each weigh 1.
      ValueDict = ExtraTopLevelOperators.CreateDictionary(new[] { Tuple.Create(Attr.HpDmg, 1f), Tuple.Create(Attr.BalDmg, 1f) });
      // One equipment skill, named "HpDmg", with condition LvOver(0), a 1, and the two attributes
      // it can raise.
      Arr = new[] { Tuple.Create("HpDmg", BuffCond.NewLvOver(0), 1, new[] { Attr.HpDmg, Attr.BalDmg }) };
      // Built from Arr through EquipBuffMapper. EquipNames is read from the same Arr, so both
      // tables follow it when entries are added.
      DefEquipDict = ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(Arr, new EquipSkillMod.EquipBuffMapper()));
      EquipNames = Arr.Select(x => x.Item1).ToArray();
      // Both lists are empty, so no skill is limited to light or heavy attacks.
      OnlyLightSkillNames = new string[0];
      OnlyHeavySkillNames = new string[0];
      EquipAttrDict = new Dictionary<Attr, float>();
      EftEquips = new List<EquipPlus>();
      NormalModeSaveDataStr = "";
      // Enemies use their fixed combos.
      SpceAtk = true;
    }

    /// <summary>
    /// An F# function object that turns an attribute dictionary entry into a tuple of the same key
    /// and value. The value tuple is passed on by reference, not copied.
    /// </summary>
    [Serializable]
    internal sealed class AttrEntryToTuple : FSharpFunc<KeyValuePair<Attr, Tuple<int, float>>, Tuple<Attr, Tuple<int, float>>> {
      internal AttrEntryToTuple() {
      }

      public override Tuple<Attr, Tuple<int, float>> Invoke(KeyValuePair<Attr, Tuple<int, float>> x) {
        return new Tuple<Attr, Tuple<int, float>>(x.Key, x.Value);
      }
    }

    /// <summary>
    /// Returns the tuple it receives, typed as object, so the result is the same instance.
    /// </summary>
    [Serializable]
    internal sealed class TupleToObject : FSharpFunc<Tuple<Attr, Tuple<int, float>>, object> {
      internal TupleToObject() {
      }

      public override object Invoke(Tuple<Attr, Tuple<int, float>> value) {
        return value;
      }
    }
  }
}
