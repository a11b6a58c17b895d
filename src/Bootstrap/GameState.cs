/*
 * Holds the program's global game state as static fields of one class, and a single static
 * constructor gives them their starting values. Fixed lookup tables are built there from values in
 * WorthMod, DistanceLimits and SaveData: resource worths, box and drop weights, and map ratios.
 * Mutable run state starts at zero, empty or per-key defaults: progress counters, inventories,
 * tower progress, tutorial flags and settings. The constructor also installs several function
 * hooks into Pumpkin.FSharpFunc, so those hooks hold these values only after GameState has been
 * touched once. The nested BoxComparer and BoxCompareWith form a curried comparison of box entries
 * by their sortValue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using UnityEngine;
using EquipKey = System.Tuple<Pumpkin.EquipTyp, int>;
using RscChoice = Microsoft.FSharp.Core.FSharpChoice<Pumpkin.BaseRsc, string>;

namespace Bootstrap
{
  /// <summary>
  /// A readonly field fixes which collection object is held, not its contents, so the lists and
  /// dictionaries below can be filled and changed through these same references.
  /// </summary>
  internal static class GameState
  {
    /// <summary>
    /// EquipTable and EquipTableAll start null, while EquipGroups and EquipKeys start as empty
    /// arrays, so code that reads the tables before they are assigned gets null rather than an
    /// empty table.
    /// </summary>
    internal static IDictionary<EquipKey, Pumpkin.EquipBase> EquipTable;
    internal static EquipKey[][] EquipGroups;
    internal static IDictionary<EquipKey, Pumpkin.EquipBase> EquipTableAll;
    internal static EquipKey[] EquipKeys;
    /// <summary>
    /// A replaceable function from unit to int: it starts as DifficultyZeroFunc and can be
    /// reassigned because the field is not readonly.
    /// </summary>
    internal static FSharpFunc<Unit, int> NextIconIndex;
    internal static readonly IDictionary<Pumpkin.BaseRsc, int> BaseRscWorths;
    internal static readonly Tuple<Pumpkin.BaseRsc, int>[] MaterialWorths;
    internal static readonly IDictionary<Pumpkin.BaseRsc, int> AllWorths;
    internal static readonly int[] WorthSteps;
    internal static readonly Tuple<RscChoice, float>[] BoxChoiceWeights;
    internal static readonly Tuple<RscChoice, float, int>[] DropChoices;
    internal static readonly Pumpkin.Utils.ChcsObj<RscChoice> BoxChooser;
    internal static readonly int[] MapLvWorths;
    internal static readonly IDictionary<string, float> MapWorthRatioDict;
    internal static GameObject RootObject;
    internal static GameObject[] LayerObjects;
    internal static readonly Dictionary<string, Pumpkin.Character> Heroes;
    internal static readonly Dictionary<string, Pumpkin.Character> Enemies;
    internal static readonly Dictionary<string, Pumpkin.Character> Companions;
    internal static readonly List<string> LoadedAssets;
    internal static readonly List<string> PendingAssets;
    internal static readonly Dictionary<string, AssetBundle> AssetBundles;
    internal static AssetBundle SharedBundle;
    internal static IDictionary<string, Texture> Textures;
    internal static int StartHp;
    internal static int Gold;
    internal static bool IsLoaded;
    internal static int Level;
    internal static int Exp;
    internal static int Kills;
    internal static string PlayerName;
    internal static int Day;
    internal static int Step;
    internal static int Turn;
    internal static readonly IDictionary<string, int[]> GiftCounts;
    internal static readonly Dictionary<string, int> GiftCounters;
    internal static readonly Dictionary<Pumpkin.BloodObj, int> BloodObjCounts;
    internal static int RoomIndex;
    internal static int FloorIndex;
    internal static int StageIndex;
    internal static int SelectedIndex;
    internal static int BattleCount;
    internal static int EscapeCount;
    internal static bool InBattle;
    internal static Pumpkin.BodyStat[] BodyStats;
    internal static readonly List<Tuple<Pumpkin.GameEvent, int[]>> EventQueue;
    internal static int DayCountMax;
    internal static readonly Tuple<int, string, string>[] SaveSlots;
    internal static int SaveSlotIndex;
    internal static Tuple<string, int>[] ItemCounts;
    internal static Tuple<string, Pumpkin.BodyGift[]>[] BodyGifts;
    internal static string[] UnlockedNames;
    internal static Pumpkin.EquipPlus[][] EquipPlusSets;
    internal static int EquipPlusIndex;
    internal static readonly List<Pumpkin.ChrPlus> ChrPlusList;
    internal static readonly List<Pumpkin.EquipPlus> EquipPlusList;
    internal static readonly List<Tuple<string, int>> ItemList;
    internal static readonly List<Tuple<string, int>> ItemHistory;
    internal static readonly List<Tuple<string, Pumpkin.BodyGift[]>> BodyGiftList;
    internal static readonly Dictionary<Pumpkin.BaseRsc, int> Resources;
    internal static readonly List<Tuple<Pumpkin.BoxObj, int>> Boxes;
    internal static readonly List<Tuple<Pumpkin.BoxObj, int>> OpenedBoxes;
    internal static readonly List<Tuple<Pumpkin.BoxObj, int>> PendingBoxes;
    internal static readonly Dictionary<string, bool> BossDefeated;
    internal static FSharpOption<Tuple<Pumpkin.HeroBuff, bool>> ActiveBuff;
    internal static Pumpkin.MapInfo[] Maps;
    internal static Pumpkin.TowerMap[] TowerMaps;
    internal static int TowerIndex;
    internal static Tuple<int, int> TowerPosition;
    internal static int TowerFloor;
    internal static bool[][] TowerCleared;
    internal static bool[] TowerUnlocked;
    internal static int[] TowerBest;
    internal static Dictionary<string, int> NamedCounters;
    internal static Dictionary<Pumpkin.GameEvent, int> EventCounts;
    internal static int Combo;
    internal static int MaxCombo;
    internal static List<Tuple<int, int>> Positions;
    internal static int[] Selection;
    internal static int SelectionIndex;
    internal static FSharpOption<Pumpkin.FightTutTyp> CurrentFightTut;
    internal static int TutStep;
    internal static readonly Dictionary<Pumpkin.OtherTutTyp, bool> OtherTutsDone;
    internal static readonly Dictionary<Pumpkin.Element, bool> ElementsSeen;
    internal static readonly Dictionary<Pumpkin.FightTutTyp, bool> FightTutsDone;
    internal static int SpeedSetting;
    internal static int QualitySetting;
    internal static int VolumeSetting;
    internal static readonly Dictionary<Pumpkin.Element, int> ElementCounts;
    internal static FSharpFunc<bool, Unit> MapRefresh;
    /// <summary>
    /// Each panel entry pairs its GameObject with a function taking unit and one taking an int
    /// array; the dictionary starts null and must be assigned before any lookup.
    /// </summary>
    internal static IDictionary<string, Tuple<GameObject, FSharpFunc<Unit, Unit>, FSharpFunc<int[], Unit>>> Panels;
    internal static AssetBundle UiBundle;
    internal static readonly Dictionary<string, GameObject> Prefabs;
    internal static readonly List<Tuple<string, FSharpOption<string>>> Messages;
    internal static GameObject[][] ObjectGrid;
    internal static int GridIndex;

    /// <summary>
    /// The static constructor runs once, before GameState is first used, and assigns fields in the
    /// order written; later steps such as DropChoices read locals built just above them, so
    /// reordering lines changes what they read.
    /// </summary>
    static GameState()
    {
      EquipTable = null;
      EquipGroups = ArrayModule.Empty<EquipKey[]>();
      EquipTableAll = null;
      EquipKeys = ArrayModule.Empty<EquipKey>();
      NextIconIndex = new Pumpkin.Icon.DifficultyZeroFunc();

      // CreateDictionary is F#'s dict, which yields a read-only dictionary, so these worths are
      // fixed after this point; looking up a resource not listed here, such as Crystal, fails.
      BaseRscWorths = ExtraTopLevelOperators.CreateDictionary<Pumpkin.BaseRsc, int>(new[]
      {
        Tuple.Create(Pumpkin.BaseRsc.Iron, 4),
        Tuple.Create(Pumpkin.BaseRsc.Gold, 8),
        Tuple.Create(Pumpkin.BaseRsc.Herb, 5),
        Tuple.Create(Pumpkin.BaseRsc.Potion, 10),
        Tuple.Create(Pumpkin.BaseRsc.Key, 8),
        Tuple.Create(Pumpkin.BaseRsc.Pickaxe, 8),
        Tuple.Create(Pumpkin.BaseRsc.Stone, 3)
      });

      // Kept as an ordered array of pairs rather than a dictionary; none of these resources also
      // appears in BaseRscWorths.
      MaterialWorths = new[]
      {
        Tuple.Create(Pumpkin.BaseRsc.Crystal, 2),
        Tuple.Create(Pumpkin.BaseRsc.RoughCrystal, 1),
        Tuple.Create(Pumpkin.BaseRsc.BoneDust, 1),
        Tuple.Create(Pumpkin.BaseRsc.Meat, 2),
        Tuple.Create(Pumpkin.BaseRsc.RottenMeat, 1),
        Tuple.Create(Pumpkin.BaseRsc.Heart, 4),
        Tuple.Create(Pumpkin.BaseRsc.Eye, 2),
        Tuple.Create(Pumpkin.BaseRsc.Blood, 1)
      };

      // AllWorths is built in three steps: BoxWorthDict's entries become an array of key-value
      // pairs, PairToTuple turns each into a (resource, worth) tuple, and OtherWorths is appended
      // after them before the result becomes a read-only dictionary.
      KeyValuePair<Pumpkin.BaseRsc, int>[] boxWorths = Pumpkin.Utils.toArray<KeyValuePair<Pumpkin.BaseRsc, int>>().Invoke(Pumpkin.WorthMod.BoxWorthDict);
      Tuple<Pumpkin.BaseRsc, int>[] boxWorthPairs = Pumpkin.Utils.op_BarGreaterGreater<KeyValuePair<Pumpkin.BaseRsc, int>, Tuple<Pumpkin.BaseRsc, int>>(boxWorths, new Pumpkin.WorthMod.PairToTuple());
      AllWorths = ExtraTopLevelOperators.CreateDictionary<Pumpkin.BaseRsc, int>(Pumpkin.Utils.op_PlusPlus<Tuple<Pumpkin.BaseRsc, int>>(boxWorthPairs, Pumpkin.WorthMod.OtherWorths));

      // Uses the same count-plus-builder helper as SaveSlots and EquipPlusSets, here with a count
      // of 4 and WorthScaler as the builder.
      WorthSteps = Pumpkin.Utils.op_DotDotGreater<int>(4, new Pumpkin.WorthMod.WorthScaler());

      // Each entry pairs either a resource (Choice1Of2) or a name such as "equip" (Choice2Of2)
      // with a float weight; the eight weights here total 4.7.
      BoxChoiceWeights = new[]
      {
        Tuple.Create(RscChoice.NewChoice2Of2("equip"), 1f),
        Tuple.Create(RscChoice.NewChoice1Of2(Pumpkin.BaseRsc.Potion), 1.2f),
        Tuple.Create(RscChoice.NewChoice1Of2(Pumpkin.BaseRsc.Key), 0.7f),
        Tuple.Create(RscChoice.NewChoice1Of2(Pumpkin.BaseRsc.Stone), 0.1f),
        Tuple.Create(RscChoice.NewChoice1Of2(Pumpkin.BaseRsc.Pickaxe), 0.3f),
        Tuple.Create(RscChoice.NewChoice1Of2(Pumpkin.BaseRsc.Iron), 1f),
        Tuple.Create(RscChoice.NewChoice1Of2(Pumpkin.BaseRsc.Gold), 0.25f),
        Tuple.Create(RscChoice.NewChoice1Of2(Pumpkin.BaseRsc.Herb), 0.15f)
      };

      // The drop list is built in three parts, in this order: OtherWorths kept by the
      // ComposedPredicate filter (which takes TupleFirstSelector and a check against Blood), then
      // the "bone" entry at weight 0.1, then BoxChcs. Each entry is then mapped by ChoiceWithWorth
      // to add an int as a third element.
      Tuple<Pumpkin.BaseRsc, int>[] otherWorths = Pumpkin.WorthMod.OtherWorths;
      FSharpFunc<FSharpFunc<Tuple<Pumpkin.BaseRsc, int>, bool>, FSharpFunc<Tuple<Pumpkin.BaseRsc, int>[], Tuple<Pumpkin.BaseRsc, int>[]>> filter = Pumpkin.Utils.filter<Tuple<Pumpkin.BaseRsc, int>>();
      FSharpFunc<Tuple<Pumpkin.BaseRsc, int>, Pumpkin.BaseRsc> resourceOf = new Pumpkin.WorthMod.TupleFirstSelector();
      FSharpFunc<Pumpkin.BaseRsc, bool> bloodCheck = new Pumpkin.WorthMod.ResourceNotEqual(Pumpkin.BaseRsc.Blood);
      // ChoiceWithChance turns each kept (resource, int) pair into a (choice, float) pair, the
      // type shared by the bone entry and BoxChcs, so the three parts can be joined.
      Tuple<RscChoice, float>[] otherChoices = Pumpkin.Utils.op_BarGreaterGreater<Tuple<Pumpkin.BaseRsc, int>, Tuple<RscChoice, float>>(
        filter.Invoke(new Pumpkin.WorthMod.ComposedPredicate(resourceOf, bloodCheck)).Invoke(otherWorths),
        new Pumpkin.WorthMod.ChoiceWithChance());
      Tuple<RscChoice, float>[] boneChoice = { Tuple.Create(RscChoice.NewChoice2Of2("bone"), 0.1f) };
      // Up to this step every entry is a (choice, float) pair; ChoiceWithWorth adds the int only
      // here, so all three parts get it the same way.
      DropChoices = Pumpkin.Utils.op_BarGreaterGreater<Tuple<RscChoice, float>, Tuple<RscChoice, float, int>>(
        Pumpkin.Utils.op_PlusPlus<Tuple<RscChoice, float>>(Pumpkin.Utils.op_PlusPlus<Tuple<RscChoice, float>>(otherChoices, boneChoice), Pumpkin.WorthMod.BoxChcs),
        new Pumpkin.WorthMod.ChoiceWithWorth());

      // BoxChooser is built from WorthMod.BoxChcs, the same list appended last in DropChoices, not
      // from BoxChoiceWeights above; FromWeightedPairs is reached through ChcsObj<object> while
      // the chooser it returns is typed for RscChoice.
      BoxChooser = Pumpkin.Utils.ChcsObj<object>.FromWeightedPairs<RscChoice>(Pumpkin.WorthMod.BoxChcs);

      MapLvWorths = new[] { 50, 100, 150, 200 };

      // Keys are map names; any name other than these seven has no ratio, and since the dictionary
      // is read-only none can be added at run time.
      MapWorthRatioDict = ExtraTopLevelOperators.CreateDictionary<string, float>(new[]
      {
        Tuple.Create("hall", 0.9f),
        Tuple.Create("prison", 1f),
        Tuple.Create("library", 1.05f),
        Tuple.Create("graveyard", 1f),
        Tuple.Create("court", 1.15f),
        Tuple.Create("caveRoom", 1.5f),
        Tuple.Create("hall2", 1f)
      });

      // The references set to null here are RootObject, SharedBundle and Textures, and later
      // Panels and UiBundle; reading any of them before it is assigned gives null.
      RootObject = null;
      LayerObjects = ArrayModule.Empty<GameObject>();
      Heroes = new Dictionary<string, Pumpkin.Character>();
      Enemies = new Dictionary<string, Pumpkin.Character>();
      Companions = new Dictionary<string, Pumpkin.Character>();
      LoadedAssets = new List<string>();
      PendingAssets = new List<string>();
      AssetBundles = new Dictionary<string, AssetBundle>();
      SharedBundle = null;
      Textures = null;
      // Save version 55; the important file index starts at 1, the other counters at 0.
      StartHp = 55;
      Gold = 0;
      IsLoaded = false;
      Level = 1;
      Exp = 0;
      Kills = 0;
      PlayerName = "";
      Day = 0;
      Step = 0;
      Turn = 0;

      // Gift names come from GiftCntDict's keys passed through arrInverse, and
      // ChrRecordEntryFactory maps each name to a (name, int array) pair; the outer dictionary is
      // read-only, but each array it holds can still be changed in place.
      string[] giftNames = Pumpkin.Utils.arrInverse<string>(Pumpkin.Utils.toArray<string>().Invoke(Pumpkin.DistanceLimits.GiftCntDict.Keys));
      GiftCounts = ExtraTopLevelOperators.CreateDictionary<string, int[]>(
        Pumpkin.Utils.op_BarGreaterGreater<string, Tuple<string, int[]>>(giftNames, new Pumpkin.SaveData.ChrRecordEntryFactory()));

      // Wrapping the F# dict in a new Dictionary copies its entries into a mutable dictionary so
      // counts can be updated; the same pattern is used for BloodObjCounts, Resources,
      // BossDefeated and the tutorial and element tables below.
      GiftCounters = new Dictionary<string, int>(ExtraTopLevelOperators.CreateDictionary<string, int>(
        SeqModule.Map<KeyValuePair<string, int>, Tuple<string, int>>(new Pumpkin.SaveData.GiftProcRollPair(), Pumpkin.DistanceLimits.GiftCntDict)));

      // Only one int per BloodObj is kept from BloodObjDict's triple of arrays. BloodRollPair picks
      // which one.
      BloodObjCounts = new Dictionary<Pumpkin.BloodObj, int>(ExtraTopLevelOperators.CreateDictionary<Pumpkin.BloodObj, int>(
        SeqModule.Map<KeyValuePair<Pumpkin.BloodObj, Tuple<int[], int[], int[]>>, Tuple<Pumpkin.BloodObj, int>>(new Pumpkin.SaveData.BloodRollPair(), Pumpkin.DistanceLimits.BloodObjDict)));

      RoomIndex = 0;
      FloorIndex = 0;
      StageIndex = 0;
      // -1 means no room yet. Valid indices start at 0.
      SelectedIndex = -1;
      BattleCount = 0;
      EscapeCount = 0;
      InBattle = false;
      BodyStats = ArrayModule.Empty<Pumpkin.BodyStat>();
      EventQueue = new List<Tuple<Pumpkin.GameEvent, int[]>>();
      // Starts from DistanceLimits.InitDayCntMax and is not readonly, so it can change during
      // play.
      DayCountMax = Pumpkin.DistanceLimits.InitDayCntMax;
      // There are four book entries, and ZeroLabelTriple builds each one as an (int, string,
      // string) triple.
      SaveSlots = Pumpkin.Utils.op_DotDotGreater<Tuple<int, string, string>>(4, new Pumpkin.SaveData.ZeroLabelTriple());
      SaveSlotIndex = 0;
      ItemCounts = ArrayModule.Empty<Tuple<string, int>>();
      BodyGifts = ArrayModule.Empty<Tuple<string, Pumpkin.BodyGift[]>>();
      UnlockedNames = ArrayModule.Empty<string>();
      // There are five starting equipment slots, each an EquipPlus array.
      EquipPlusSets = Pumpkin.Utils.op_DotDotGreater<Pumpkin.EquipPlus[]>(5, new Pumpkin.SaveData.EmptyEquipArray());
      EquipPlusIndex = 0;
      ChrPlusList = new List<Pumpkin.ChrPlus>();
      EquipPlusList = new List<Pumpkin.EquipPlus>();
      ItemList = new List<Tuple<string, int>>();
      ItemHistory = new List<Tuple<string, int>>();
      BodyGiftList = new List<Tuple<string, Pumpkin.BodyGift[]>>();

      // BaseRscPairFactory gives every BaseRsc enum value an entry, so indexing Resources with any
      // resource finds a key.
      Resources = new Dictionary<Pumpkin.BaseRsc, int>(ExtraTopLevelOperators.CreateDictionary<Pumpkin.BaseRsc, int>(
        Pumpkin.Utils.op_BarGreaterGreater<Pumpkin.BaseRsc, Tuple<Pumpkin.BaseRsc, int>>(Pumpkin.Utils.enumVals<Pumpkin.BaseRsc>(), new Pumpkin.SaveData.BaseRscPairFactory())));

      Boxes = new List<Tuple<Pumpkin.BoxObj, int>>();
      OpenedBoxes = new List<Tuple<Pumpkin.BoxObj, int>>();
      PendingBoxes = new List<Tuple<Pumpkin.BoxObj, int>>();

      // One entry per name in DistanceLimits.BossChrs; names outside that list are absent.
      BossDefeated = new Dictionary<string, bool>(ExtraTopLevelOperators.CreateDictionary<string, bool>(
        Pumpkin.Utils.op_BarGreaterGreater<string, Tuple<string, bool>>(Pumpkin.DistanceLimits.BossChrs, new Pumpkin.SaveData.StringFalsePairFactory())));

      // For FSharpOption, null is how None is represented, so code must check for null before
      // reading Value.
      ActiveBuff = null;
      // The value read here is discarded; reading a static member ensures SaveData's type
      // initializer has run by this point in the sequence.
      _ = Pumpkin.SaveData.HeroStatValue;
      Maps = ArrayModule.Empty<Pumpkin.MapInfo>();
      // Sets a hook on Pumpkin.FSharpFunc from inside GameState's constructor, so isCaveRoom holds
      // MapIsCaveRoom only once GameState has been initialized.
      Pumpkin.FSharpFunc.isCaveRoom = new Pumpkin.SaveData.MapIsCaveRoom();
      TowerMaps = ArrayModule.Empty<Pumpkin.TowerMap>();
      TowerIndex = 0;
      TowerPosition = new Tuple<int, int>(0, 0);
      TowerFloor = 0;
      // TowerCleared, TowerUnlocked and TowerBest are all sized by DistanceLimits.TowerStageCnt,
      // so valid stage indices run from 0 to TowerStageCnt - 1 in all three; TowerCleared holds
      // one bool array per stage, built by NoLastSceneFlags.
      TowerCleared = Pumpkin.Utils.op_DotDotGreater<bool[]>(Pumpkin.DistanceLimits.TowerStageCnt, new Pumpkin.SaveData.NoLastSceneFlags());
      TowerUnlocked = Pumpkin.Utils.op_DotDotGreater<bool>(Pumpkin.DistanceLimits.TowerStageCnt, new Pumpkin.SaveData.AlwaysFalse());
      TowerBest = Pumpkin.Utils.op_DotDotGreater<int>(Pumpkin.DistanceLimits.TowerStageCnt, new Pumpkin.SaveData.MinusOne());
      NamedCounters = new Dictionary<string, int>();
      EventCounts = new Dictionary<Pumpkin.GameEvent, int>();
      Combo = 0;
      MaxCombo = 0;
      Positions = new List<Tuple<int, int>>();
      Selection = ArrayModule.Empty<int>();
      SelectionIndex = 0;
      // Called for its effect only, before CurrentFightTut is set; any result is not kept.
      Pumpkin.Utils.forRecord("fightTut");
      // The fight tutorial starts as Some(Free), not None.
      CurrentFightTut = FSharpOption<Pumpkin.FightTutTyp>.Some(Pumpkin.FightTutTyp.Free);
      TutStep = 0;

      // OtherTutsDone, ElementsSeen and FightTutsDone each get one entry per value of their enum,
      // so a lookup with any value of that enum finds a key.
      OtherTutsDone = new Dictionary<Pumpkin.OtherTutTyp, bool>(ExtraTopLevelOperators.CreateDictionary<Pumpkin.OtherTutTyp, bool>(
        Pumpkin.Utils.op_BarGreaterGreater<Pumpkin.OtherTutTyp, Tuple<Pumpkin.OtherTutTyp, bool>>(Pumpkin.Utils.enumVals<Pumpkin.OtherTutTyp>(), new Pumpkin.SaveData.OtherTutTruePair())));

      ElementsSeen = new Dictionary<Pumpkin.Element, bool>(ExtraTopLevelOperators.CreateDictionary<Pumpkin.Element, bool>(
        Pumpkin.Utils.op_BarGreaterGreater<Pumpkin.Element, Tuple<Pumpkin.Element, bool>>(Pumpkin.Utils.enumVals<Pumpkin.Element>(), new Pumpkin.SaveData.ElementTutTruePair())));

      FightTutsDone = new Dictionary<Pumpkin.FightTutTyp, bool>(ExtraTopLevelOperators.CreateDictionary<Pumpkin.FightTutTyp, bool>(
        Pumpkin.Utils.op_BarGreaterGreater<Pumpkin.FightTutTyp, Tuple<Pumpkin.FightTutTyp, bool>>(Pumpkin.Utils.enumVals<Pumpkin.FightTutTyp>(), new Pumpkin.SaveData.FightTutTruePair())));

      SpeedSetting = 2;
      QualitySetting = 2;
      VolumeSetting = 1;

      Pumpkin.Element[] countedElements =
      {
        Pumpkin.Element.Freeze,
        Pumpkin.Element.Lightning,
        Pumpkin.Element.Corrosion,
        Pumpkin.Element.Curse,
        Pumpkin.Element.Holy
      };
      // Only the five elements listed above get an entry; indexing ElementCounts with any other
      // Element throws KeyNotFoundException.
      ElementCounts = new Dictionary<Pumpkin.Element, int>(ExtraTopLevelOperators.CreateDictionary<Pumpkin.Element, int>(
        Pumpkin.Utils.op_BarGreaterGreater<Pumpkin.Element, Tuple<Pumpkin.Element, int>>(countedElements, new Pumpkin.SaveData.ElementCountOnePair())));

      // Like isCaveRoom, ReduceBoneInjCnt and ReduceEleCnt are set only when this constructor
      // runs.
      Pumpkin.FSharpFunc.ReduceBoneInjCnt = new Pumpkin.SaveData.DecrementBoneInjLvUp();
      Pumpkin.FSharpFunc.ReduceEleCnt = new Pumpkin.SaveData.DecrementIsFstEle();
      // MapRefresh takes a bool and returns unit; BoolSink is its starting value, and it can be
      // replaced because the field is not readonly.
      MapRefresh = new Pumpkin.MapMod.BoolSink();
      Panels = null;
      UiBundle = null;
      Prefabs = new Dictionary<string, GameObject>();
      Messages = new List<Tuple<string, FSharpOption<string>>>();
      // GridIndex is not set in this constructor; as a static int it starts at 0.
      ObjectGrid = ArrayModule.Empty<GameObject[]>();
    }

    /// <summary>
    /// Curried comparer for (box, int) entries: Invoke takes the first entry and returns a
    /// BoxCompareWith holding it, which then takes the second entry and produces the result.
    /// </summary>
    [Serializable]
    internal sealed class BoxComparer : FSharpFunc<Tuple<Pumpkin.BoxObj, int>, FSharpFunc<Tuple<Pumpkin.BoxObj, int>, int>>
    {
      [DebuggerNonUserCode]
      internal BoxComparer()
      {
      }

      /// <summary>
      /// Nothing is compared yet; the first entry is only captured, and the comparison happens when
      /// the returned function is invoked.
      /// </summary>
      public override FSharpFunc<Tuple<Pumpkin.BoxObj, int>, int> Invoke(Tuple<Pumpkin.BoxObj, int> tupledArg)
      {
        Pumpkin.BoxObj boxObj = tupledArg.Item1;
        int num1 = tupledArg.Item2;
        return new BoxCompareWith(boxObj, num1);
      }
    }

    [Serializable]
    internal sealed class BoxCompareWith : FSharpFunc<Tuple<Pumpkin.BoxObj, int>, int>
    {
      /// <summary>
      /// Box is the left side of every comparison made by this instance; Count is stored alongside
      /// it.
      /// </summary>
      public Pumpkin.BoxObj Box;
      public int Count;

      [DebuggerNonUserCode]
      internal BoxCompareWith(Pumpkin.BoxObj box, int count)
      {
        this.Box = box;
        this.Count = count;
      }

      /// <summary>
      /// Only sortValue decides the result, and neither the argument's int nor Count plays any
      /// part. For example, a held sortValue of 7 against 3 gives 4, which is positive, so the held
      /// box orders after the other; equal sortValues give 0.
      /// </summary>
      public override int Invoke(Tuple<Pumpkin.BoxObj, int> tupledArg)
      {
        Pumpkin.BoxObj boxObj = tupledArg.Item1;
        return this.Box.sortValue - boxObj.sortValue;
      }
    }
  }
}
