/*
 * Gives WorthMod, SaveData and MapMod one place to reach the game's worth tables and saved
 * progress. The seven tables at the top are getters that call GameState on every read. The fields
 * below each take their GameState value once, in the order they are written, when the class is
 * first touched, and the static constructor runs after all of them. Number and flag fields keep
 * that first value only, so later changes on GameState never reach them, and writes to them never
 * reach GameState.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using UnityEngine;
using Pumpkin;
using ImpProp = System.Tuple<UnityEngine.GameObject, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<int[], Microsoft.FSharp.Core.Unit>>;
using RscChoice = Microsoft.FSharp.Core.FSharpChoice<Pumpkin.BaseRsc, string>;

namespace Bootstrap
{
  /// <summary>
  /// The stores behind WorthMod, SaveData and MapMod. Start values come from GameState, which builds
  /// them in this same order.
  /// </summary>
  internal static class WorthTables
  {
    // GameState's constructor reads these tables back through WorthMod while it runs, so they
    // forward to GameState rather than hold a copy.
    internal static IDictionary<BaseRsc, int> BoxWorthDict { get { return GameState.BaseRscWorths; } }
    /// <summary>
    /// No array is stored here, so each read returns what GameState.MaterialWorths gives at that
    /// moment, including a newly assigned array.
    /// </summary>
    internal static Tuple<BaseRsc, int>[] OtherWorths { get { return GameState.MaterialWorths; } }
    internal static IDictionary<BaseRsc, int> RscWorthDict { get { return GameState.AllWorths; } }
    internal static int[] EquipWorths { get { return GameState.WorthSteps; } }
    /// <summary>
    /// Each weight pairs a choice that is either a BaseRsc or a string with a float weight.
    /// </summary>
    internal static Tuple<RscChoice, float>[] BoxChcs { get { return GameState.BoxChoiceWeights; } }
    /// <summary>
    /// The same choice and weight as in BoxChcs, with an int as the third item.
    /// </summary>
    internal static Tuple<RscChoice, float, int>[] AllChcsWithWorth { get { return GameState.DropChoices; } }
    /// <summary>
    /// A chooser over the same choice type as BoxChcs; like the other getters, it is fetched from
    /// GameState on each read.
    /// </summary>
    internal static Utils.ChcsObj<RscChoice> BoxChcsObj { get { return GameState.BoxChooser; } }

    /// <summary>
    /// From here on, ints and bools are copied when the class initializes; a later change to
    /// GameState.StartHp leaves ver as it was.
    /// </summary>
    internal static int ver = GameState.StartHp;
    internal static int fileIdx = GameState.Gold;
    internal static bool isImportantFileBackup = GameState.IsLoaded;
    internal static int importantFileIdx = GameState.Level;
    internal static int goldDaggerProc = GameState.Exp;
    internal static int gameTime = GameState.Kills;
    internal static string lastPlayTime = GameState.PlayerName;
    internal static int maxDiffculty = GameState.Day;
    internal static int difficulty = GameState.Step;
    internal static int gameMode = GameState.Turn;
    /// <summary>
    /// Being readonly, this field keeps the reference it took at start, but the dictionary's
    /// contents can still change through it.
    /// </summary>
    internal static readonly IDictionary<string, int[]> chrRecordDict = GameState.GiftCounts;
    internal static readonly Dictionary<string, int> giftProcDict = GameState.GiftCounters;
    internal static readonly Dictionary<BloodObj, int> bloodProcDict = GameState.BloodObjCounts;
    internal static int btlChrIdx = GameState.RoomIndex;
    internal static int mapIdx = GameState.FloorIndex;
    internal static int roomIdx = GameState.StageIndex;
    internal static int enemyEleBuffRoomIdx = GameState.SelectedIndex;
    internal static int story1Idx = GameState.BattleCount;
    internal static int tipIdx = GameState.EscapeCount;
    internal static bool hasWork = GameState.InBattle;
    /// <summary>
    /// Array fields like this one are not readonly, so assigning a new array here replaces it only
    /// for readers of WorthTables.
    /// </summary>
    internal static BodyStat[] bodyStats = GameState.BodyStats;
    internal static readonly List<Tuple<GameEvent, int[]>> evtEffects = GameState.EventQueue;
    internal static int dayCnt = GameState.DayCountMax;
    internal static readonly Tuple<int, string, string>[] bookNames = GameState.SaveSlots;
    internal static int winCnt = GameState.SaveSlotIndex;
    internal static Tuple<string, int>[] initBoneChrNames = GameState.ItemCounts;
    internal static Tuple<string, BodyGift[]>[] initSkeletonChrNames = GameState.BodyGifts;
    internal static string[] initChrNames = GameState.UnlockedNames;
    internal static EquipPlus[][] initEquips = GameState.EquipPlusSets;
    internal static int vaseExp = GameState.EquipPlusIndex;
    internal static readonly List<ChrPlus> chrPluss = GameState.ChrPlusList;
    internal static readonly List<EquipPlus> equips = GameState.EquipPlusList;
    internal static readonly List<Tuple<string, int>> bones = GameState.ItemList;
    internal static readonly List<Tuple<string, int>> skulls = GameState.ItemHistory;
    internal static readonly List<Tuple<string, BodyGift[]>> skeletons = GameState.BodyGiftList;
    internal static readonly Dictionary<BaseRsc, int> baseRscDict = GameState.Resources;
    internal static readonly List<Tuple<BoxObj, int>> boxObjs = GameState.Boxes;
    internal static readonly List<Tuple<BoxObj, int>> outBoxObjs = GameState.OpenedBoxes;
    internal static readonly List<Tuple<BoxObj, int>> lockerBoxObjs = GameState.PendingBoxes;
    internal static readonly Dictionary<string, bool> bossDefeatedDict = GameState.BossDefeated;
    /// <summary>
    /// An F# option: null is None, meaning no hero buff; Some holds the buff with a bool.
    /// </summary>
    internal static FSharpOption<Tuple<HeroBuff, bool>> heroBuffInfo = GameState.ActiveBuff;
    /// <summary>
    /// With no initializer, this reads 0 while the field initializers run; the static constructor
    /// sets it to 50 before any outside read can see it.
    /// </summary>
    internal static int heroStatValue;
    internal static MapInfo[] maps = GameState.Maps;
    internal static TowerMap[] towerMaps = GameState.TowerMaps;
    internal static int towerMapIdx = GameState.TowerIndex;
    /// <summary>
    /// Two ints read together as one tower position; replacing it means building a new tuple, since
    /// tuples are immutable.
    /// </summary>
    internal static Tuple<int, int> towerMapLayerIdx = GameState.TowerPosition;
    internal static int towerStageLv = GameState.TowerFloor;
    internal static bool[][] towerClearFlags = GameState.TowerCleared;
    internal static bool[] towerIsShowNewStageTips = GameState.TowerUnlocked;
    internal static int[] towerRecord = GameState.TowerBest;
    internal static Dictionary<string, int> towerChrKilledDict = GameState.NamedCounters;
    internal static Dictionary<GameEvent, int> towerEvtDict = GameState.EventCounts;
    internal static int towerCurCoffinIdx = GameState.Combo;
    internal static int towerThisMapStartChrCnt = GameState.MaxCombo;
    internal static List<Tuple<int, int>> towerRoute = GameState.Positions;
    internal static int[] towerCurSelChrIdxs = GameState.Selection;
    internal static int towerBtlTime = GameState.SelectionIndex;
    /// <summary>
    /// Null stands for None here, as with heroBuffInfo.
    /// </summary>
    internal static FSharpOption<FightTutTyp> fightTut = GameState.CurrentFightTut;
    internal static int fightTutIdx = GameState.TutStep;
    internal static readonly Dictionary<OtherTutTyp, bool> otherTutDict = GameState.OtherTutsDone;
    internal static readonly Dictionary<Element, bool> elementTutDict = GameState.ElementsSeen;
    internal static readonly Dictionary<FightTutTyp, bool> isFstCheckDict = GameState.FightTutsDone;
    internal static int stabFailCnt = GameState.SpeedSetting;
    internal static int bashFailCnt = GameState.QualitySetting;
    internal static int boneInjLvUpCnt = GameState.VolumeSetting;
    internal static readonly Dictionary<Element, int> isFstEleDict = GameState.ElementCounts;

    /// <summary>
    /// Holds the function GameState.MapRefresh had at start; assigning a new function to either one
    /// later does not update the other.
    /// </summary>
    internal static FSharpFunc<bool, Unit> enterRoom = GameState.MapRefresh;
    /// <summary>
    /// Each entry, keyed by name, is a GameObject, an action that takes no argument, and an action
    /// that takes an int array.
    /// </summary>
    internal static IDictionary<string, ImpProp> ImpPropDict = GameState.Panels;
    internal static AssetBundle CurrentBundle = GameState.UiBundle;
    internal static readonly Dictionary<string, GameObject> GoDict = GameState.Prefabs;
    internal static readonly List<Tuple<string, FSharpOption<string>>> MapGos = GameState.Messages;
    /// <summary>
    /// A jagged array, so each row may have its own length, and any row may be null.
    /// </summary>
    internal static GameObject[][] KeyHoleObjs = GameState.ObjectGrid;

    /// <summary>
    /// Being explicit, this runs before any member is first used, the forwarding tables included,
    /// so GameState is always built from here.
    /// </summary>
    static WorthTables()
    {
      // Mid-scale, the "average" state that draws no hero buff, until a save sets it.
      heroStatValue = 50;
    }
  }
}
