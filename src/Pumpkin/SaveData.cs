/*
 * Gives the rest of the game static access to its save state: each property reads or writes the
 * matching WorthTables field, and the methods derive values from that state and the tables in
 * DistanceLimits. Inventory helpers keep Bones and Skulls as name/count lists. They also split a
 * base resource's total into BoxObjs entries of at most one box's boxMaxCnt, and move boxed items
 * back into the inventory. Expedition helpers start from btlChrs, the ChrPluss characters whose
 * IsBattle is set, and then adjust HP, experience and decay. Several helpers index BodyStats or
 * event data by position in that array. The nested FSharpFunc classes are the small predicates,
 * selectors, generators and actions handed to the F# Seq, Array and Option functions and to Utils;
 * those that capture an argument keep it in a public field.
 */
namespace Pumpkin {
  using Bootstrap;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Quotations;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  using UnityEngine;
  using UnityEngine.UI;
  using Enum = System.Enum;

  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class SaveData
  {
    /// <summary>
    /// Like every property in this class, this one passes straight through to a WorthTables field:
    /// the setter stores the value as given, with no range check, so any bounds are enforced only
    /// by the code that later indexes with it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int Ver
    {
      get
      {
        return WorthTables.ver;
      }
      set
      {
        WorthTables.ver = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int FileIdx
    {
      get
      {
        return WorthTables.fileIdx;
      }
      set
      {
        WorthTables.fileIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static bool IsImportantFileBackup
    {
      get
      {
        return WorthTables.isImportantFileBackup;
      }
      set
      {
        WorthTables.isImportantFileBackup = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int ImportantFileIdx
    {
      get
      {
        return WorthTables.importantFileIdx;
      }
      set
      {
        WorthTables.importantFileIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int GoldDaggerProc
    {
      get
      {
        return WorthTables.goldDaggerProc;
      }
      set
      {
        WorthTables.goldDaggerProc = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int GameTime
    {
      get
      {
        return WorthTables.gameTime;
      }
      set
      {
        WorthTables.gameTime = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static string LastPlayTime
    {
      get
      {
        return WorthTables.lastPlayTime;
      }
      set
      {
        WorthTables.lastPlayTime = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int MaxDiffculty
    {
      get
      {
        return WorthTables.maxDiffculty;
      }
      set
      {
        WorthTables.maxDiffculty = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int Difficulty
    {
      get
      {
        return WorthTables.difficulty;
      }
      set
      {
        WorthTables.difficulty = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int GameMode
    {
      get
      {
        return WorthTables.gameMode;
      }
      set
      {
        WorthTables.gameMode = value;
      }
    }
    
    /// <summary>
    /// Get-only, so callers cannot swap the dictionary. addChrRecord still changes the int arrays
    /// it holds in place.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.IDictionary<string, int[]> ChrRecordDict
    {
      get
      {
        return WorthTables.chrRecordDict;
      }
    }
    
    /// <summary>
    /// Adds value to one counter in chrName's record array, indexing the array by Utils.enumInt of
    /// typ. No entry is created here, so chrName must already be a key. The index must also fall
    /// inside the array, which ChrRecordEntryFactory sizes to the number of ChrRecordTyp values.
    /// Example: counters [3, 0, 7], typ mapping to index 2, value 5 gives [3, 0, 12]. A negative
    /// value decrements the counter.
    /// </summary>
    public static void addChrRecord(string chrName, global::System.Enum typ, int value)
    {
      SaveData.ChrRecordDict[chrName][global::Pumpkin.Utils.enumInt<global::System.Enum>(typ)] = SaveData.ChrRecordDict[chrName][global::Pumpkin.Utils.enumInt<global::System.Enum>(typ)] + value;
    }
    
    /// <summary>
    /// Reads the same slot that addChrRecord writes, so the same key and index preconditions apply.
    /// </summary>
    public static int getChrRecord(string chrName, global::System.Enum typ)
    {
      return SaveData.ChrRecordDict[chrName][global::Pumpkin.Utils.enumInt<global::System.Enum>(typ)];
    }
    
    /// <summary>
    /// Progress per name. giftLv compares it against DistanceLimits.GiftProcess, and GiftLevelAbove
    /// reads it again on every element it tests.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<string, int> GiftProcDict
    {
      get
      {
        return WorthTables.giftProcDict;
      }
    }
    
    /// <summary>
    /// Returns the index of the first GiftProcess entry strictly greater than the name's progress,
    /// or GiftProcess.Length when none is. With thresholds [10, 30, 60], progress 0 gives 0 and 25
    /// gives 1. Progress 30 gives 2, because an equal threshold is not above it, and 60 or more
    /// gives 3. The name must be a key of GiftProcDict, since the predicate looks it up for each
    /// element.
    /// </summary>
    public static int giftLv(string name)
    {
      global::Microsoft.FSharp.Core.FSharpOption<int> a = global::Microsoft.FSharp.Collections.ArrayModule.TryFindIndex<int>(new global::Pumpkin.SaveData.GiftLevelAbove(name), global::Pumpkin.DistanceLimits.GiftProcess);
      if (a != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<int> b = a;
        return b.Value;
      }
      // No threshold exceeds the progress, so the result is one past the last index.
      return global::Pumpkin.DistanceLimits.GiftProcess.Length;
    }
    
    /// <summary>
    /// Progress per BloodObj, read by bloodInfo and compared against the thresholds in
    /// DistanceLimits.BloodObjDict.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<global::Pumpkin.BloodObj, int> BloodProcDict
    {
      get
      {
        return WorthTables.bloodProcDict;
      }
    }
    
    /// <summary>
    /// Returns (f, Item2[f], Item3[Difficulty]) for a BloodObj, built from its DistanceLimits
    /// triple. Item1 holds progress thresholds, Item2 holds values indexed by the position f found
    /// below, and Item3 holds values indexed by Difficulty.
    /// </summary>
    public static global::System.Tuple<int, int, int> bloodInfo(global::Pumpkin.BloodObj name)
    {
      global::System.Tuple<int[], int[], int[]> a = global::Pumpkin.DistanceLimits.BloodObjDict[name];
      int[] b = a.Item2;
      int[] c = a.Item1;
      int[] d = a.Item3;
      int e = SaveData.BloodProcDict[name];
      int f;
      // Finds the first threshold strictly above the stored progress, and f is the position just
      // before it. Example: thresholds [0, 50, 120] with progress 70 find index 2, so f = 1 and
      // the result is (1, b[1], d[Difficulty]). Progress of 120 or more gives r = 3 and f = 2. f
      // is a valid index only while the first threshold is at most the progress.
      global::Microsoft.FSharp.Core.FSharpOption<int> g = global::Microsoft.FSharp.Collections.ArrayModule.TryFindIndex<int>(new global::Pumpkin.SaveData.GreaterThanProc(e), c);
      int r;
      if (g != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<int> i = g;
        int j = i.Value;
        r = j;
      }
      else
      {
        r = c.Length;
      }
      f = r - 1;
      // The third item depends only on the current Difficulty, not on progress, and Difficulty
      // must be a valid index into Item3.
      int p = d[SaveData.Difficulty];
      return new global::System.Tuple<int, int, int>(f, b[f], p);
    }
    
    /// <summary>
    /// An index into the btlChrs() array, not into ChrPluss. HpAtLeastPredicate compares against it
    /// to leave that character out of connectAltarInfo's result.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int BtlChrIdx
    {
      get
      {
        return WorthTables.btlChrIdx;
      }
      set
      {
        WorthTables.btlChrIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int MapIdx
    {
      get
      {
        return WorthTables.mapIdx;
      }
      set
      {
        WorthTables.mapIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int RoomIdx
    {
      get
      {
        return WorthTables.roomIdx;
      }
      set
      {
        WorthTables.roomIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int EnemyEleBuffRoomIdx
    {
      get
      {
        return WorthTables.enemyEleBuffRoomIdx;
      }
      set
      {
        WorthTables.enemyEleBuffRoomIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int Story1Idx
    {
      get
      {
        return WorthTables.story1Idx;
      }
      set
      {
        WorthTables.story1Idx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int TipIdx
    {
      get
      {
        return WorthTables.tipIdx;
      }
      set
      {
        WorthTables.tipIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static bool HasWork
    {
      get
      {
        return WorthTables.hasWork;
      }
      set
      {
        WorthTables.hasWork = value;
      }
    }
    
    /// <summary>
    /// MapNameChrAction reads BodyStats[i] for the i-th element of btlChrs(), so the two must line
    /// up in order and be at least as long.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::Pumpkin.BodyStat[] BodyStats
    {
      get
      {
        return WorthTables.bodyStats;
      }
      set
      {
        WorthTables.bodyStats = value;
      }
    }
    
    /// <summary>
    /// Event effects as (GameEvent, data) pairs. connectAltarInfo and accountExpDecomp each take
    /// the first pair for their event, so a later duplicate of the same event is never read by
    /// them.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::System.Tuple<global::Pumpkin.GameEvent, int[]>> EvtEffects
    {
      get
      {
        return WorthTables.evtEffects;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int DayCnt
    {
      get
      {
        return WorthTables.dayCnt;
      }
      set
      {
        WorthTables.dayCnt = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Tuple<int, string, string>[] BookNames
    {
      get
      {
        return WorthTables.bookNames;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int WinCnt
    {
      get
      {
        return WorthTables.winCnt;
      }
      set
      {
        WorthTables.winCnt = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Tuple<string, int>[] InitBoneChrNames
    {
      get
      {
        return WorthTables.initBoneChrNames;
      }
      set
      {
        WorthTables.initBoneChrNames = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Tuple<string, global::Pumpkin.BodyGift[]>[] InitSkeletonChrNames
    {
      get
      {
        return WorthTables.initSkeletonChrNames;
      }
      set
      {
        WorthTables.initSkeletonChrNames = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static string[] InitChrNames
    {
      get
      {
        return WorthTables.initChrNames;
      }
      set
      {
        WorthTables.initChrNames = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::Pumpkin.EquipPlus[][] InitEquips
    {
      get
      {
        return WorthTables.initEquips;
      }
      set
      {
        WorthTables.initEquips = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int VaseExp
    {
      get
      {
        return WorthTables.vaseExp;
      }
      set
      {
        WorthTables.vaseExp = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::Pumpkin.ChrPlus> ChrPluss
    {
      get
      {
        return WorthTables.chrPluss;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::Pumpkin.EquipPlus> Equips
    {
      get
      {
        return WorthTables.equips;
      }
    }
    
    /// <summary>
    /// The characters taken on the expedition, in ChrPluss order.
    /// </summary>
    public static global::Pumpkin.ChrPlus[] btlChrs()
    {
      // A character's position in this result is the index that BtlChrIdx, BodyStats and the
      // IronMaiden effect data refer to.
      return global::Pumpkin.Utils.filter<global::Pumpkin.ChrPlus>().Invoke(new global::Pumpkin.SaveData.ChrPlusPredicate()).Invoke(global::Pumpkin.Utils.toArray<global::Pumpkin.ChrPlus>().Invoke(SaveData.ChrPluss));
    }
    
    /// <summary>
    /// Returns None when EvtEffects has no ConnectAltar entry, or when no character qualifies.
    /// Otherwise it returns Some(multiplier, qualifying characters). A character qualifies when it
    /// is in btlChrs, is not at position BtlChrIdx, and has HpValue at least the event's first
    /// setting intVal.
    /// </summary>
    public static FSharpOption<global::System.Tuple<float, global::Pumpkin.ChrPlus[]>> connectAltarInfo()
    {
      global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Pumpkin.GameEvent, int[]>> a = global::Microsoft.FSharp.Collections.SeqModule.TryFind<global::System.Tuple<global::Pumpkin.GameEvent, int[]>>(new global::Pumpkin.SaveData.EvtComposedPredicate(new global::Pumpkin.SaveData.FirstItemSelector(), new global::Pumpkin.SaveData.EqualsEvt(global::Pumpkin.GameEvent.ConnectAltar)), SaveData.EvtEffects);
      if (a != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Pumpkin.GameEvent, int[]>> i = a;
        int[] j = i.Value.Item2;
        // The first int of the effect data picks the adjustment added to the multiplier below.
        int p = j[0];
        // EvtDict[ConnectAltar] must hold at least two settings: r[0].intVal is the minimum HP and
        // r[1].fltVal the base bonus.
        global::Pumpkin.SettingValue[] r = global::Pumpkin.DistanceLimits.EvtDict[global::Pumpkin.GameEvent.ConnectAltar];
        int s = r[0].intVal;
        // Each battle character is paired with its btlChrs index before filtering, so the
        // BtlChrIdx test compares positions in the same array that BtlChrIdx indexes.
        global::System.Tuple<int, global::Pumpkin.ChrPlus>[] t = global::Pumpkin.Utils.filter<global::System.Tuple<int, global::Pumpkin.ChrPlus>>().Invoke(new global::Pumpkin.SaveData.HpAtLeastPredicate(s)).Invoke(global::Pumpkin.Utils.mapi<global::Pumpkin.ChrPlus, global::System.Tuple<int, global::Pumpkin.ChrPlus>>().Invoke(new global::Pumpkin.SaveData.IndexedTupleFactory()).Invoke(SaveData.btlChrs()));
        if (t.Length == 0) 
        {
          return null;
        }
        float x = r[1].fltVal;
        float z = 1f + x;
        // The adjustment from p: 0 adds nothing, 1 subtracts 0.15, and any other value adds 0.15.
        // Example: with fltVal 0.2, p = 0 gives 1.2, p = 1 gives 1.05 and p = 2 gives 1.35.
        float y = z + (p == 0 ? 0f : (p == 1 ? -0.15f : 0.15f));
        // SecondItemSelector drops the indices, leaving the qualifying characters in btlChrs
        // order.
        return FSharpOption<global::System.Tuple<float, global::Pumpkin.ChrPlus[]>>.Some(new global::System.Tuple<float, global::Pumpkin.ChrPlus[]>(y, global::Pumpkin.Utils.op_BarGreaterGreater<global::System.Tuple<int, global::Pumpkin.ChrPlus>, global::Pumpkin.ChrPlus>(t, new global::Pumpkin.SaveData.SecondItemSelector())));
      }
      return null;
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::System.Tuple<string, int>> Bones
    {
      get
      {
        return WorthTables.bones;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::System.Tuple<string, int>> Skulls
    {
      get
      {
        return WorthTables.skulls;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::System.Tuple<string, global::Pumpkin.BodyGift[]>> Skeletons
    {
      get
      {
        return WorthTables.skeletons;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<global::Pumpkin.BaseRsc, int> BaseRscDict
    {
      get
      {
        return WorthTables.baseRscDict;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::System.Tuple<global::Pumpkin.BoxObj, int>> BoxObjs
    {
      get
      {
        return WorthTables.boxObjs;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::System.Tuple<global::Pumpkin.BoxObj, int>> OutBoxObjs
    {
      get
      {
        return WorthTables.outBoxObjs;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::System.Tuple<global::Pumpkin.BoxObj, int>> LockerBoxObjs
    {
      get
      {
        return WorthTables.lockerBoxObjs;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<string, bool> BossDefeatedDict
    {
      get
      {
        return WorthTables.bossDefeatedDict;
      }
    }
    
    /// <summary>
    /// null is F# None, meaning no buff. When set, Item1 is the buff and Item2 picks the sign that
    /// heroBuffInt, heroBuffFlt and heroBuffStat apply.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpOption<global::System.Tuple<global::Pumpkin.HeroBuff, bool>> HeroBuffInfo
    {
      get
      {
        return WorthTables.heroBuffInfo;
      }
      set
      {
        WorthTables.heroBuffInfo = value;
      }
    }
    
    /// <summary>
    /// Returns the buff's HeroBuffDict intVal, kept positive when the stored flag is true and
    /// negated when it is false. This happens only if the stored buff equals heroBuff; any other
    /// buff, or none, gives 0. Example: intVal 5 with flag false gives -5.
    /// </summary>
    public static int heroBuffInt(global::Pumpkin.HeroBuff heroBuff)
    {
      global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Pumpkin.HeroBuff, bool>> a = SaveData.HeroBuffInfo;
      if (a != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Pumpkin.HeroBuff, bool>> b = a;
        bool c = b.Value.Item2;
        global::Pumpkin.HeroBuff d = b.Value.Item1;
        if (d == heroBuff) 
        {
          bool e = b.Value.Item2;
          global::Pumpkin.HeroBuff f = b.Value.Item1;
          int g = global::Pumpkin.DistanceLimits.HeroBuffDict[f].intVal;
          int i = e ? 1 : -1;
          return g * i;
        }
      }
      return 0;
    }
    
    /// <summary>
    /// Float counterpart of heroBuffInt, using fltVal. Example: fltVal 0.1 gives 0.1 with flag true
    /// and -0.1 with flag false, and 0 for a non-matching buff.
    /// </summary>
    public static float heroBuffFlt(global::Pumpkin.HeroBuff heroBuff)
    {
      global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Pumpkin.HeroBuff, bool>> a = SaveData.HeroBuffInfo;
      if (a != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Pumpkin.HeroBuff, bool>> b = a;
        bool c = b.Value.Item2;
        global::Pumpkin.HeroBuff d = b.Value.Item1;
        if (d == heroBuff) 
        {
          bool e = b.Value.Item2;
          global::Pumpkin.HeroBuff f = b.Value.Item1;
          float g = global::Pumpkin.DistanceLimits.HeroBuffDict[f].fltVal;
          float i = e ? 1f : -1f;
          return g * i;
        }
      }
      return 0f;
    }
    
    /// <summary>
    /// Returns only the sign: 1 for the matching buff with flag true, -1 with flag false, and 0
    /// when there is no buff or a different one.
    /// </summary>
    public static int heroBuffStat(global::Pumpkin.HeroBuff heroBuff)
    {
      global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Pumpkin.HeroBuff, bool>> a = SaveData.HeroBuffInfo;
      if (a != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Pumpkin.HeroBuff, bool>> b = a;
        bool c = b.Value.Item2;
        global::Pumpkin.HeroBuff d = b.Value.Item1;
        if (d == heroBuff) 
        {
          bool e = b.Value.Item2;
          global::Pumpkin.HeroBuff f = b.Value.Item1;
          if (e) 
          {
            return 1;
          }
          return -1;
        }
      }
      return 0;
    }
    
    /// <summary>
    /// Raw score that heroStat turns into a band index from 0 to 4.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int HeroStatValue
    {
      get
      {
        return WorthTables.heroStatValue;
      }
      set
      {
        WorthTables.heroStatValue = value;
      }
    }
    
    /// <summary>
    /// Maps HeroStatValue to bands by checking lower bounds from the top: 80 and up is 0, 60 to 79
    /// is 1, 40 to 59 is 2, 20 to 39 is 3, and anything below 20, negatives included, is 4.
    /// Example: 65 fails the first test and passes the second, giving 1.
    /// </summary>
    public static int heroStat()
    {
      if (SaveData.HeroStatValue >= 80) 
      {
        return 0;
      }
      if (SaveData.HeroStatValue >= 60) 
      {
        return 1;
      }
      if (SaveData.HeroStatValue >= 40) 
      {
        return 2;
      }
      if (SaveData.HeroStatValue >= 20) 
      {
        return 3;
      }
      return 4;
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::Pumpkin.MapInfo[] Maps
    {
      get
      {
        return WorthTables.maps;
      }
      set
      {
        WorthTables.maps = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::Pumpkin.TowerMap[] TowerMaps
    {
      get
      {
        return WorthTables.towerMaps;
      }
      set
      {
        WorthTables.towerMaps = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int TowerMapIdx
    {
      get
      {
        return WorthTables.towerMapIdx;
      }
      set
      {
        WorthTables.towerMapIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Tuple<int, int> TowerMapLayerIdx
    {
      get
      {
        return WorthTables.towerMapLayerIdx;
      }
      set
      {
        WorthTables.towerMapLayerIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int TowerStageLv
    {
      get
      {
        return WorthTables.towerStageLv;
      }
      set
      {
        WorthTables.towerStageLv = value;
      }
    }
    
    /// <summary>
    /// Rows of flags read by towerMaxLv; a row counts only when every flag in it is true.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static bool[][] TowerClearFlags
    {
      get
      {
        return WorthTables.towerClearFlags;
      }
      set
      {
        WorthTables.towerClearFlags = value;
      }
    }
    
    /// <summary>
    /// Returns one past the index that Utils.tryFindIndexDescending reports for an all-true row, or
    /// 0 if it finds none, capped at TowerStageCnt - 1. Example: a found index of 2 gives 3, and
    /// with TowerStageCnt 3 the cap lowers that to 2.
    /// </summary>
    public static int towerMaxLv()
    {
      int a;
      global::Microsoft.FSharp.Core.FSharpOption<int> b = global::Pumpkin.Utils.tryFindIndexDescending<bool[]>(new global::Pumpkin.SaveData.AllTrueCheck(), SaveData.TowerClearFlags);
      int g;
      if (b != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<int> c = b;
        int d = c.Value;
        g = d + 1;
      }
      else
      {
        g = 0;
      }
      a = g;
      // The cap keeps the result at most TowerStageCnt - 1 even when the found row is the last
      // one.
      int e = global::Pumpkin.DistanceLimits.TowerStageCnt - 1;
      int f = a;
      if (e < f) 
      {
        return e;
      }
      return f;
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static bool[] TowerIsShowNewStageTips
    {
      get
      {
        return WorthTables.towerIsShowNewStageTips;
      }
      set
      {
        WorthTables.towerIsShowNewStageTips = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int[] TowerRecord
    {
      get
      {
        return WorthTables.towerRecord;
      }
      set
      {
        WorthTables.towerRecord = value;
      }
    }
    
    /// <summary>
    /// Settable, so the whole dictionary can be replaced; addTowerChrKilled always works on
    /// whichever one is current.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<string, int> TowerChrKilledDict
    {
      get
      {
        return WorthTables.towerChrKilledDict;
      }
      set
      {
        WorthTables.towerChrKilledDict = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<global::Pumpkin.GameEvent, int> TowerEvtDict
    {
      get
      {
        return WorthTables.towerEvtDict;
      }
      set
      {
        WorthTables.towerEvtDict = value;
      }
    }
    
    /// <summary>
    /// Counts one kill per call. A missing key is first inserted with 0, so the increment never
    /// reads an absent key and the first call for a name stores 1.
    /// </summary>
    public static void addTowerChrKilled(string name)
    {
      if (!SaveData.TowerChrKilledDict.ContainsKey(name)) 
      {
        SaveData.TowerChrKilledDict.Add(name, 0);
      }
      SaveData.TowerChrKilledDict[name] = SaveData.TowerChrKilledDict[name] + 1;
    }
    
    /// <summary>
    /// Same insert-then-increment counting as addTowerChrKilled, keyed by event instead of name.
    /// </summary>
    public static void addTowerEvt(global::Pumpkin.GameEvent evt)
    {
      if (!SaveData.TowerEvtDict.ContainsKey(evt)) 
      {
        SaveData.TowerEvtDict.Add(evt, 0);
      }
      SaveData.TowerEvtDict[evt] = SaveData.TowerEvtDict[evt] + 1;
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int TowerCurCoffinIdx
    {
      get
      {
        return WorthTables.towerCurCoffinIdx;
      }
      set
      {
        WorthTables.towerCurCoffinIdx = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int TowerThisMapStartChrCnt
    {
      get
      {
        return WorthTables.towerThisMapStartChrCnt;
      }
      set
      {
        WorthTables.towerThisMapStartChrCnt = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.List<global::System.Tuple<int, int>> TowerRoute
    {
      get
      {
        return WorthTables.towerRoute;
      }
      set
      {
        WorthTables.towerRoute = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int[] TowerCurSelChrIdxs
    {
      get
      {
        return WorthTables.towerCurSelChrIdxs;
      }
      set
      {
        WorthTables.towerCurSelChrIdxs = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int TowerBtlTime
    {
      get
      {
        return WorthTables.towerBtlTime;
      }
      set
      {
        WorthTables.towerBtlTime = value;
      }
    }
    
    /// <summary>
    /// Looks up a room in the current tower map's grid, indexed [x][y]. An x or y past the end of
    /// the grid returns lastRoomData[0] instead. Negative coordinates are not caught. An in-range
    /// cell must hold Some, because reading Value on F# None, which is null, throws.
    /// </summary>
    public static global::Pumpkin.TowerRoomObj towerRoomObj(int x, int y)
    {
      global::Pumpkin.TowerMap a = SaveData.TowerMaps[SaveData.TowerMapIdx];
      global::Microsoft.FSharp.Core.FSharpOption<global::Pumpkin.TowerRoomObj>[][] b = a.roomInfoGrid;
      // x is checked first and || short-circuits, so b[x] is read only once x is known to be in
      // range.
      if (x >= b.Length || y >= b[x].Length) 
      {
        return a.lastRoomData[0];
      }
      return b[x][y].Value;
    }
    
    /// <summary>
    /// None means no fight tutorial is in progress. initNewFile starts it at Free, and nextFightTut
    /// steps it forward.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpOption<global::Pumpkin.FightTutTyp> FightTut
    {
      get
      {
        return WorthTables.fightTut;
      }
      set
      {
        WorthTables.fightTut = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int FightTutIdx
    {
      get
      {
        return WorthTables.fightTutIdx;
      }
      set
      {
        WorthTables.fightTutIdx = value;
      }
    }
    
    /// <summary>
    /// Option.iter calls AdvanceFightTut only when FightTut is Some, so calling this with no
    /// tutorial in progress does nothing.
    /// </summary>
    public static void nextFightTut()
    {
      global::Microsoft.FSharp.Core.OptionModule.Iterate<global::Pumpkin.FightTutTyp>(new global::Pumpkin.SaveData.AdvanceFightTut(), SaveData.FightTut);
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<global::Pumpkin.OtherTutTyp, bool> OtherTutDict
    {
      get
      {
        return WorthTables.otherTutDict;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<global::Pumpkin.Element, bool> ElementTutDict
    {
      get
      {
        return WorthTables.elementTutDict;
      }
    }
    
    /// <summary>
    /// Resets per-file state for a new game. The fight tutorial restarts at Free, every key already
    /// in OtherTutDict and ElementTutDict is set to true, and the win count and the initial bone,
    /// skeleton and character lists are emptied. InitEquips keeps its length, but each slot becomes
    /// an empty array. No keys are added to the two tutorial dictionaries.
    /// </summary>
    public static void initNewFile()
    {
      SaveData.FightTut = FSharpOption<global::Pumpkin.FightTutTyp>.Some(global::Pumpkin.FightTutTyp.Free);
      global::Pumpkin.Utils.iter<global::Pumpkin.OtherTutTyp>().Invoke(new global::Pumpkin.SaveData.MarkOtherTut()).Invoke(global::Pumpkin.Utils.toArray<global::Pumpkin.OtherTutTyp>().Invoke(SaveData.OtherTutDict.Keys));
      global::Pumpkin.Utils.iter<global::Pumpkin.Element>().Invoke(new global::Pumpkin.SaveData.MarkElementTut()).Invoke(global::Pumpkin.Utils.toArray<global::Pumpkin.Element>().Invoke(SaveData.ElementTutDict.Keys));
      SaveData.WinCnt = 0;
      SaveData.InitBoneChrNames = new global::System.Tuple<string, int>[0];
      SaveData.InitSkeletonChrNames = new global::System.Tuple<string, global::Pumpkin.BodyGift[]>[0];
      SaveData.InitChrNames = new string[0];
      global::Pumpkin.Utils.forDo(SaveData.InitEquips.Length, new global::Pumpkin.SaveData.ClearInitEquip());
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<global::Pumpkin.FightTutTyp, bool> IsFstCheckDict
    {
      get
      {
        return WorthTables.isFstCheckDict;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int StabFailCnt
    {
      get
      {
        return WorthTables.stabFailCnt;
      }
      set
      {
        WorthTables.stabFailCnt = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int BashFailCnt
    {
      get
      {
        return WorthTables.bashFailCnt;
      }
      set
      {
        WorthTables.bashFailCnt = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static int BoneInjLvUpCnt
    {
      get
      {
        return WorthTables.boneInjLvUpCnt;
      }
      set
      {
        WorthTables.boneInjLvUpCnt = value;
      }
    }
    
    [CompilationMapping(SourceConstructFlags.Value)]
    public static global::System.Collections.Generic.Dictionary<global::Pumpkin.Element, int> IsFstEleDict
    {
      get
      {
        return WorthTables.isFstEleDict;
      }
    }
    
    /// <summary>
    /// Totals the counts of the BoxObjs entries that are BaseRscBox boxes of baseRsc; other box
    /// kinds and other resources are ignored. Example: entries (BaseRscBox r, 100), (Bone, 2) and
    /// (BaseRscBox r, 40) total 140 for r. With no matching entry the result is 0.
    /// </summary>
    public static int boxBaseRscCnt(global::Pumpkin.BaseRsc baseRsc)
    {
      int[] a = global::Pumpkin.Utils.toArray<int>().Invoke(global::Microsoft.FSharp.Collections.SeqModule.Map<global::System.Tuple<global::Pumpkin.BoxObj, int>, int>(new global::Pumpkin.SaveData.BoxCountSelector(), global::Microsoft.FSharp.Collections.SeqModule.Filter<global::System.Tuple<global::Pumpkin.BoxObj, int>>(new global::Pumpkin.SaveData.BaseRscBoxComposedPredicate(new global::Pumpkin.SaveData.PairBoxObjSelector(), new global::Pumpkin.SaveData.BaseRscBoxMatch(baseRsc)), SaveData.BoxObjs)));
      if (a.Length == 0) 
      {
        return 0;
      }
      int[] d = a;
      if (d == null) 
      {
        throw new global::System.ArgumentNullException("array");
      }
      int e = 0;
      int f = 0;
      for (; f < d.Length; f = f + 1) 
      {
        // checked: a total beyond the int range throws OverflowException instead of wrapping.
        e = checked(e + d[f]);
      }
      return e;
    }
    
    /// <summary>
    /// Replaces every box of baseRsc with boxes that hold cnt in total, each holding at most the
    /// boxMaxCnt of a new BaseRscBox. Entries of other kinds and other resources are kept.
    /// boxMaxCnt must not be 0, since cnt is divided by it.
    /// </summary>
    public static void setBoxBaseRscCnt(global::Pumpkin.BaseRsc baseRsc, int cnt)
    {
      global::Pumpkin.BoxObj a = global::Pumpkin.BoxObj.NewBaseRscBox(baseRsc);
      int b = a.boxMaxCnt;
      global::System.Tuple<global::Pumpkin.BoxObj, int>[] c;
      // Builds cnt / b full boxes of b each plus a cnt % b entry through Utils.addFoot, then drops
      // any count that is not positive. Example: with b = 100, cnt 250 gives counts 100, 100 and
      // 50. cnt 200 leaves out the 0 remainder. cnt 0 yields no box, which removes the resource
      // from the box list.
      c = global::Pumpkin.Utils.filter<global::System.Tuple<global::Pumpkin.BoxObj, int>>().Invoke(new global::Pumpkin.SaveData.CountPositivePredicate(new global::Pumpkin.SaveData.CountSelector(), new global::Pumpkin.SaveData.PositiveCount())).Invoke(global::Pumpkin.Utils.op_BarGreaterGreater<int, global::System.Tuple<global::Pumpkin.BoxObj, int>>(global::Pumpkin.Utils.addFoot<int>(cnt % b, global::Pumpkin.Utils.op_DotDotGreater<int>(cnt / b, new global::Pumpkin.SaveData.ConstBoxMaxCnt(b))), new global::Pumpkin.SaveData.BoxPairFactory(a)));
      // Keeps every entry except this resource's boxes and joins them with the rebuilt boxes
      // through op_PlusPlus. Building the array here consumes the lazy Seq.filter over BoxObjs
      // before the list is cleared.
      global::System.Tuple<global::Pumpkin.BoxObj, int>[] d = global::Pumpkin.Utils.op_PlusPlus<global::System.Tuple<global::Pumpkin.BoxObj, int>>(global::Pumpkin.Utils.toArray<global::System.Tuple<global::Pumpkin.BoxObj, int>>().Invoke(global::Microsoft.FSharp.Collections.SeqModule.Filter<global::System.Tuple<global::Pumpkin.BoxObj, int>>(new global::Pumpkin.SaveData.NonBaseRscBoxPredicate(new global::Pumpkin.SaveData.PairBoxObjSelectorAlt(), new global::Pumpkin.SaveData.NonBaseRscBoxMatch(baseRsc)), SaveData.BoxObjs)), c);
      // Clearing and refilling keeps the same List instance that WorthTables holds, so other
      // references to BoxObjs see the new contents.
      SaveData.BoxObjs.Clear();
      SaveData.BoxObjs.AddRange(d);
    }
    
    /// <summary>
    /// Applies a delta to the current total and rebuilds the boxes from the result. Example: with
    /// boxMaxCnt 100, a delta of -30 on a total of 140 rebuilds r's boxes as 100 and 10. A delta
    /// that brings the total to exactly 0 removes r's boxes.
    /// </summary>
    public static void chgBoxBaseRscCnt(global::Pumpkin.BaseRsc baseRsc, int cnt)
    {
      SaveData.setBoxBaseRscCnt(baseRsc, SaveData.boxBaseRscCnt(baseRsc) + cnt);
    }
    
    /// <summary>
    /// Count of the first Bones entry whose name matches ordinally, or 0 when none does.
    /// </summary>
    public static int boneCnt(string name)
    {
      global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<string, int>> a = global::Microsoft.FSharp.Collections.SeqModule.TryFind<global::System.Tuple<string, int>>(new global::Pumpkin.SaveData.BoneNamePredicate(new global::Pumpkin.SaveData.BoneNameSelector(), new global::Pumpkin.SaveData.StringEqualsPredicate(name)), SaveData.Bones);
      if (a != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<string, int>> i = a;
        global::System.Tuple<string, int> j = i.Value;
        return j.Item2;
      }
      return 0;
    }
    
    /// <summary>
    /// Same lookup as boneCnt, over Skulls.
    /// </summary>
    public static int skullCnt(string name)
    {
      global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<string, int>> a = global::Microsoft.FSharp.Collections.SeqModule.TryFind<global::System.Tuple<string, int>>(new global::Pumpkin.SaveData.SkullNamePredicate(new global::Pumpkin.SaveData.SkullNameSelector(), new global::Pumpkin.SaveData.SkullNameEquals(name)), SaveData.Skulls);
      if (a != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<string, int>> i = a;
        global::System.Tuple<string, int> j = i.Value;
        return j.Item2;
      }
      return 0;
    }
    
    /// <summary>
    /// Adds cnt to the named Skulls entry. A new total of 0 or less removes the entry; otherwise
    /// the tuple is replaced, since Tuple items cannot be changed. A name not yet listed is
    /// appended with cnt as given, with no check on its sign. Example: (s, 3) with cnt -3 removes
    /// s, and with cnt 2 becomes (s, 5).
    /// </summary>
    public static void chgSkullCnt(string name, int cnt)
    {
      global::Microsoft.FSharp.Core.FSharpOption<int> a = global::Microsoft.FSharp.Collections.SeqModule.TryFindIndex<global::System.Tuple<string, int>>(new global::Pumpkin.SaveData.SkullNameAndCountMatch(name), SaveData.Skulls);
      if (a != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<int> e = a;
        int f = e.Value;
        global::System.Tuple<string, int> g = SaveData.Skulls[f];
        int i = g.Item2;
        string j = g.Item1;
        int p = i + cnt;
        if (p <= 0) 
        {
          SaveData.Skulls.RemoveAt(f);
        }
        else
        {
          SaveData.Skulls[f] = new global::System.Tuple<string, int>(j, p);
        }
      }
      else
      {
        SaveData.Skulls.Add(new global::System.Tuple<string, int>(name, cnt));
      }
    }
    
    /// <summary>
    /// Same update rules as chgSkullCnt, applied to Bones; AddRscFromBox calls it to return bone
    /// boxes to the inventory.
    /// </summary>
    public static void chgBoneCnt(string name, int cnt)
    {
      global::Microsoft.FSharp.Core.FSharpOption<int> a = global::Microsoft.FSharp.Collections.SeqModule.TryFindIndex<global::System.Tuple<string, int>>(new global::Pumpkin.SaveData.BoneNameMatch(name), SaveData.Bones);
      if (a != null) 
      {
        global::Microsoft.FSharp.Core.FSharpOption<int> e = a;
        int f = e.Value;
        global::System.Tuple<string, int> g = SaveData.Bones[f];
        int i = g.Item2;
        string j = g.Item1;
        int p = i + cnt;
        if (p <= 0) 
        {
          SaveData.Bones.RemoveAt(f);
        }
        else
        {
          SaveData.Bones[f] = new global::System.Tuple<string, int>(j, p);
        }
      }
      else
      {
        SaveData.Bones.Add(new global::System.Tuple<string, int>(name, cnt));
      }
    }
    
    /// <summary>
    /// MapIdx must be in range for Maps and RoomIdx for that map's roomList.
    /// </summary>
    public static global::Pumpkin.RoomObj curRoomObj()
    {
      return SaveData.Maps[SaveData.MapIdx].roomList[SaveData.RoomIdx];
    }
    
    /// <summary>
    /// For every BaseRscBox entry in BoxObjs, subtracts its count from BaseRscDict, leaving the
    /// boxes in the list. Each boxed resource must already be a BaseRscDict key. addRscFromBox adds
    /// the same counts back, so calling the two in that order leaves base resources unchanged.
    /// </summary>
    public static void removeBaseRscToBox()
    {
      global::Microsoft.FSharp.Collections.SeqModule.Iterate<global::System.Tuple<global::Pumpkin.BoxObj, int>>(new global::Pumpkin.SaveData.RemoveBaseRscFromBox(), SaveData.BoxObjs);
    }
    
    /// <summary>
    /// Moves every box back into the inventory by kind, as AddRscFromBox describes, then empties
    /// BoxObjs. The clear comes after the iteration, because changing a List while it is being
    /// enumerated throws.
    /// </summary>
    public static void addRscFromBox()
    {
      global::Microsoft.FSharp.Collections.SeqModule.Iterate<global::System.Tuple<global::Pumpkin.BoxObj, int>>(new global::Pumpkin.SaveData.AddRscFromBox(), SaveData.BoxObjs);
      SaveData.BoxObjs.Clear();
    }
    
    /// <summary>
    /// Removes every ChrPluss character whose DecompValue is 100 or more. The matches are gathered
    /// into an array first, so removing from ChrPluss does not disturb the enumeration. With
    /// isRemoveChrTmplt, the name template of each removed character goes through
    /// ChrObjs.removeChrTmplt when no remaining character shares that name. That check runs after
    /// all removals, so it sees only the characters that remain.
    /// </summary>
    public static void removeDecompedChrs(bool isRemoveChrTmplt)
    {
      global::Pumpkin.ChrPlus[] a = global::Pumpkin.Utils.toArray<global::Pumpkin.ChrPlus>().Invoke(global::Microsoft.FSharp.Collections.SeqModule.Filter<global::Pumpkin.ChrPlus>(new global::Pumpkin.SaveData.DifficultyAtLeast100(), SaveData.ChrPluss));
      global::Pumpkin.ChrPlus[] f = a;
      global::Pumpkin.Utils.iter<global::Pumpkin.ChrPlus>().Invoke(new global::Pumpkin.SaveData.RemoveChrFromList()).Invoke(f);
      if (isRemoveChrTmplt) 
      {
        global::Pumpkin.ChrPlus[] g = a;
        global::Pumpkin.Utils.iter<global::Pumpkin.ChrPlus>().Invoke(new global::Pumpkin.SaveData.RemoveChrTmpltIfUnique()).Invoke(g);
      }
    }
    
    /// <summary>
    /// Settles an expedition for the battle characters. If EvtEffects has an IronMaiden entry, its
    /// data names a btlChrs position (data[0]) whose HP is lowered to at most data[1]. Then each
    /// character receives its kill experience and the current map's decay.
    /// </summary>
    public static void accountExpDecomp()
    {
      global::Pumpkin.ChrPlus[] a = SaveData.btlChrs();
      string b = SaveData.Maps[SaveData.MapIdx].mapName;
      // btlChrs is computed once and shared by both steps, so the IronMaiden index and the
      // BodyStats index refer to the same ordering.
      global::Microsoft.FSharp.Core.OptionModule.Iterate<global::System.Tuple<global::Pumpkin.GameEvent, int[]>>(new global::Pumpkin.SaveData.AccountExpDecompAction(a), global::Microsoft.FSharp.Collections.SeqModule.TryFind<global::System.Tuple<global::Pumpkin.GameEvent, int[]>>(new global::Pumpkin.SaveData.EvtComposedPredicateAlt(new global::Pumpkin.SaveData.EvtSelector(), new global::Pumpkin.SaveData.EqualsEvtIronMaiden(global::Pumpkin.GameEvent.IronMaiden)), SaveData.EvtEffects));
      global::Pumpkin.ChrPlus[] j = a;
      global::Pumpkin.Utils.iteri<global::Pumpkin.ChrPlus>().Invoke(new global::Pumpkin.SaveData.MapNameChrAction(b)).Invoke(j);
    }
    
    /// <summary>
    /// Raises each battle character's hp to at least HpMaxValue times MinHpInOssuary, truncated to
    /// int, and keeps any higher hp. Example: HpMaxValue 75 and a factor of 0.3 give a floor of 22
    /// (22.5 truncated), so hp 10 becomes 22 and hp 40 stays 40.
    /// </summary>
    public static void setHpInOssuary()
    {
      global::Pumpkin.ChrPlus[] a = SaveData.btlChrs();
      global::Pumpkin.Utils.iter<global::Pumpkin.ChrPlus>().Invoke(new global::Pumpkin.SaveData.SetHpToOssuary()).Invoke(a);
    }
    
    /// <summary>
    /// Generator that ignores its index and yields 0; ChrRecordEntryFactory uses it to fill a new
    /// record array with zeros.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReturnZero : FSharpFunc<int, int>
    {
      [DebuggerNonUserCode]
      internal ReturnZero()
      {
      }
      
      public override int Invoke(int _arg1)
      {
        int a = _arg1;
        return 0;
      }
    }
    
    /// <summary>
    /// Builds a (name, counters) pair whose array holds one zero per ChrRecordTyp value, the shape
    /// that addChrRecord and getChrRecord index into.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ChrRecordEntryFactory : FSharpFunc<string, global::System.Tuple<string, int[]>>
    {
      [DebuggerNonUserCode]
      internal ChrRecordEntryFactory()
      {
      }
      
      public override global::System.Tuple<string, int[]> Invoke(string x)
      {
        return new global::System.Tuple<string, int[]>(x, global::Pumpkin.Utils.op_DotDotGreater<int>(global::Pumpkin.Utils.enumVals<global::Pumpkin.ChrRecordTyp>().Length, new global::Pumpkin.SaveData.ReturnZero()));
      }
    }
    
    /// <summary>
    /// Turns a (name, level) pair into (name, roll), calling Utils.rdmInt with 0 and
    /// GiftProcess[level - 1] + 1. The level must be between 1 and GiftProcess.Length, or the index
    /// falls outside the array.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GiftProcRollPair : FSharpFunc<KeyValuePair<string, int>, global::System.Tuple<string, int>>
    {
      [DebuggerNonUserCode]
      internal GiftProcRollPair()
      {
      }
      
      public override global::System.Tuple<string, int> Invoke(KeyValuePair<string, int> x)
      {
        return new global::System.Tuple<string, int>(x.Key, global::Pumpkin.Utils.rdmInt(0, global::Pumpkin.DistanceLimits.GiftProcess[x.Value - 1] + 1));
      }
    }
    
    /// <summary>
    /// Predicate for giftLv: true for a threshold strictly greater than the captured name's current
    /// GiftProcDict value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GiftLevelAbove : FSharpFunc<int, bool>
    {
      public string name;
      
      [DebuggerNonUserCode]
      internal GiftLevelAbove(string name)
      {
        this.name = name;
      }
      
      public override bool Invoke(int x)
      {
        return x > SaveData.GiftProcDict[name];
      }
    }
    
    /// <summary>
    /// Rolls a progress value per BloodObj. Item3[Difficulty] gives an index into Item1, and the
    /// roll is Utils.rdmInt(0, Item1[that index] + 1). Example: Item3 [0, 1, 2], Difficulty 1 and
    /// Item1 [0, 50, 120] give rdmInt(0, 51).
    /// </summary>
    [global::System.Serializable]
    internal sealed class BloodRollPair : FSharpFunc<KeyValuePair<global::Pumpkin.BloodObj, global::System.Tuple<int[], int[], int[]>>, global::System.Tuple<global::Pumpkin.BloodObj, int>>
    {
      [DebuggerNonUserCode]
      internal BloodRollPair()
      {
      }
      
      public override global::System.Tuple<global::Pumpkin.BloodObj, int> Invoke(KeyValuePair<global::Pumpkin.BloodObj, global::System.Tuple<int[], int[], int[]>> x)
      {
        global::System.Tuple<int[], int[], int[]> a = x.Value;
        int[] b = a.Item1;
        int[] c = a.Item3;
        int d = c[SaveData.Difficulty];
        int e = b[d];
        return new global::System.Tuple<global::Pumpkin.BloodObj, int>(x.Key, global::Pumpkin.Utils.rdmInt(0, e + 1));
      }
    }
    
    /// <summary>
    /// Threshold test for bloodInfo: true only when x is strictly above the captured progress, so a
    /// threshold equal to the progress counts as reached.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GreaterThanProc : FSharpFunc<int, bool>
    {
      public int proc;
      
      [DebuggerNonUserCode]
      internal GreaterThanProc(int proc)
      {
        this.proc = proc;
      }
      
      public override bool Invoke(int x)
      {
        return x > proc;
      }
    }
    
    /// <summary>
    /// Generator giving a default triple of 0 and two empty strings for any index, the element type
    /// of BookNames.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ZeroLabelTriple : FSharpFunc<int, global::System.Tuple<int, string, string>>
    {
      [DebuggerNonUserCode]
      internal ZeroLabelTriple()
      {
      }
      
      public override global::System.Tuple<int, string, string> Invoke(int _arg1)
      {
        int a = _arg1;
        return new global::System.Tuple<int, string, string>(0, "", "");
      }
    }
    
    /// <summary>
    /// Generator giving an empty EquipPlus array for any index, the element type of InitEquips.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EmptyEquipArray : FSharpFunc<int, global::Pumpkin.EquipPlus[]>
    {
      [DebuggerNonUserCode]
      internal EmptyEquipArray()
      {
      }
      
      public override global::Pumpkin.EquipPlus[] Invoke(int _arg1)
      {
        int a = _arg1;
        return global::Microsoft.FSharp.Collections.ArrayModule.Empty<global::Pumpkin.EquipPlus>();
      }
    }
    
    [global::System.Serializable]
    internal sealed partial class ChrPlusPredicate : FSharpFunc<global::Pumpkin.ChrPlus, bool>
    {
      [DebuggerNonUserCode]
      internal ChrPlusPredicate()
      {
      }
      
      /// <summary>
      /// Selects characters whose IsBattle is set; btlChrs filters ChrPluss with it.
      /// </summary>
      public override bool Invoke(global::Pumpkin.ChrPlus x)
      {
        return x.IsBattle;
      }
    }
    
    /// <summary>
    /// Projects an effect pair to its event, so that EvtComposedPredicate can pass the event to
    /// EqualsEvt.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FirstItemSelector : FSharpFunc<global::System.Tuple<global::Pumpkin.GameEvent, int[]>, global::Pumpkin.GameEvent>
    {
      [DebuggerNonUserCode]
      internal FirstItemSelector()
      {
      }
      
      public override global::Pumpkin.GameEvent Invoke(global::System.Tuple<global::Pumpkin.GameEvent, int[]> tupledArg)
      {
        return tupledArg.Item1;
      }
    }
    
    [global::System.Serializable]
    internal sealed class EqualsEvt : FSharpFunc<global::Pumpkin.GameEvent, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public global::Pumpkin.GameEvent x;
      
      [DebuggerNonUserCode]
      internal EqualsEvt(global::Pumpkin.GameEvent x)
      {
        this.x = x;
      }
      
      public override bool Invoke(global::Pumpkin.GameEvent y)
      {
        return this.x == y;
      }
    }
    
    /// <summary>
    /// Applies func1 and then func2 to the same input, here picking the event and then testing it,
    /// so connectAltarInfo finds its ConnectAltar pair.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EvtComposedPredicate : FSharpFunc<global::System.Tuple<global::Pumpkin.GameEvent, int[]>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<global::Pumpkin.GameEvent, int[]>, global::Pumpkin.GameEvent> func1;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::Pumpkin.GameEvent, bool> func2;
      
      [DebuggerNonUserCode]
      internal EvtComposedPredicate(FSharpFunc<global::System.Tuple<global::Pumpkin.GameEvent, int[]>, global::Pumpkin.GameEvent> func1, FSharpFunc<global::Pumpkin.GameEvent, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }
      
      public override bool Invoke(global::System.Tuple<global::Pumpkin.GameEvent, int[]> x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }
    
    /// <summary>
    /// Two-argument closure passed to mapi to pair each battle character with its index; deriving
    /// from OptimizedClosures lets mapi pass index and item in a single call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IndexedTupleFactory : OptimizedClosures.FSharpFunc<int, global::Pumpkin.ChrPlus, global::System.Tuple<int, global::Pumpkin.ChrPlus>>
    {
      [DebuggerNonUserCode]
      internal IndexedTupleFactory()
      {
      }
      
      public override global::System.Tuple<int, global::Pumpkin.ChrPlus> Invoke(int i, global::Pumpkin.ChrPlus x)
      {
        return new global::System.Tuple<int, global::Pumpkin.ChrPlus>(i, x);
      }
    }
    
    /// <summary>
    /// Keeps an (index, character) pair when the index is not BtlChrIdx and HpValue is at least
    /// hpMin. The BtlChrIdx test runs first, so that character is excluded whatever its HP.
    /// Example: with hpMin 10 and BtlChrIdx 0, (0, hp 50) is dropped, (1, hp 10) is kept and (2, hp
    /// 9) is dropped.
    /// </summary>
    [global::System.Serializable]
    internal sealed class HpAtLeastPredicate : FSharpFunc<global::System.Tuple<int, global::Pumpkin.ChrPlus>, bool>
    {
      public int hpMin;
      
      [DebuggerNonUserCode]
      internal HpAtLeastPredicate(int hpMin)
      {
        this.hpMin = hpMin;
      }
      
      public override bool Invoke(global::System.Tuple<int, global::Pumpkin.ChrPlus> tupledArg)
      {
        int a = tupledArg.Item1;
        global::Pumpkin.ChrPlus b = tupledArg.Item2;
        if (a != SaveData.BtlChrIdx) 
        {
          return b.HpValue >= this.hpMin;
        }
        return false;
      }
    }
    
    [global::System.Serializable]
    internal sealed class SecondItemSelector : FSharpFunc<global::System.Tuple<int, global::Pumpkin.ChrPlus>, global::Pumpkin.ChrPlus>
    {
      [DebuggerNonUserCode]
      internal SecondItemSelector()
      {
      }
      
      public override global::Pumpkin.ChrPlus Invoke(global::System.Tuple<int, global::Pumpkin.ChrPlus> tupledArg)
      {
        global::Pumpkin.ChrPlus a = tupledArg.Item2;
        return a;
      }
    }
    
    /// <summary>
    /// Pairs a resource with a starting count of 0.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BaseRscPairFactory : FSharpFunc<global::Pumpkin.BaseRsc, global::System.Tuple<global::Pumpkin.BaseRsc, int>>
    {
      [DebuggerNonUserCode]
      internal BaseRscPairFactory()
      {
      }
      
      public override global::System.Tuple<global::Pumpkin.BaseRsc, int> Invoke(global::Pumpkin.BaseRsc x)
      {
        return new global::System.Tuple<global::Pumpkin.BaseRsc, int>(x, 0);
      }
    }
    
    /// <summary>
    /// Pairs a name with false, matching the key and value types of BossDefeatedDict.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StringFalsePairFactory : FSharpFunc<string, global::System.Tuple<string, bool>>
    {
      [DebuggerNonUserCode]
      internal StringFalsePairFactory()
      {
      }
      
      public override global::System.Tuple<string, bool> Invoke(string x)
      {
        return new global::System.Tuple<string, bool>(x, false);
      }
    }
    
    /// <summary>
    /// Tests whether the current map, Maps[MapIdx], is named "caveRoom", using an ordinal
    /// comparison. MapIdx is read each time the closure runs, not when it is created.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MapIsCaveRoom : FSharpFunc<Unit, bool>
    {
      [DebuggerNonUserCode]
      internal MapIsCaveRoom()
      {
      }
      
      public override bool Invoke(Unit unitVar0)
      {
        return System.String.Equals(SaveData.Maps[SaveData.MapIdx].mapName, "caveRoom");
      }
    }
    
    [global::System.Serializable]
    internal sealed class AlwaysFalseInt : FSharpFunc<int, bool>
    {
      [DebuggerNonUserCode]
      internal AlwaysFalseInt()
      {
      }
      
      public override bool Invoke(int _arg1)
      {
        int a = _arg1;
        return false;
      }
    }
    
    /// <summary>
    /// Ignores its index and returns a row of ScenesNoLast.Length flags, each filled with false by
    /// AlwaysFalseInt.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoLastSceneFlags : FSharpFunc<int, bool[]>
    {
      [DebuggerNonUserCode]
      internal NoLastSceneFlags()
      {
      }
      
      public override bool[] Invoke(int _arg2)
      {
        int a = _arg2;
        return global::Pumpkin.Utils.op_DotDotGreater<bool>(global::Pumpkin.DistanceLimits.ScenesNoLast.Length, new global::Pumpkin.SaveData.AlwaysFalseInt());
      }
    }
    
    [global::System.Serializable]
    internal sealed class IdentityBool : FSharpFunc<bool, bool>
    {
      [DebuggerNonUserCode]
      internal IdentityBool()
      {
      }
      
      public override bool Invoke(bool x)
      {
        return global::Microsoft.FSharp.Core.Operators.Identity<bool>(x);
      }
    }
    
    /// <summary>
    /// True when every flag in a row is true, using Utils.forall with the identity function;
    /// towerMaxLv uses it to find a cleared row.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AllTrueCheck : FSharpFunc<bool[], bool>
    {
      [DebuggerNonUserCode]
      internal AllTrueCheck()
      {
      }
      
      public override bool Invoke(bool[] x)
      {
        bool[] a = x;
        return global::Pumpkin.Utils.forall<bool>().Invoke(new global::Pumpkin.SaveData.IdentityBool()).Invoke(a);
      }
    }
    
    [global::System.Serializable]
    internal sealed class AlwaysFalse : FSharpFunc<int, bool>
    {
      [DebuggerNonUserCode]
      internal AlwaysFalse()
      {
      }
      
      public override bool Invoke(int _arg1)
      {
        int a = _arg1;
        return false;
      }
    }
    
    /// <summary>
    /// Generator that yields -1 for every index.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MinusOne : FSharpFunc<int, int>
    {
      [DebuggerNonUserCode]
      internal MinusOne()
      {
      }
      
      public override int Invoke(int _arg1)
      {
        int a = _arg1;
        return -1;
      }
    }
    
    /// <summary>
    /// Steps FightTut to the FightTutTyp whose integer value is one higher, so the enum's numbering
    /// sets the step order. At All it sets FightTut to None instead, ending the tutorial. Returning
    /// null yields the F# unit value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AdvanceFightTut : FSharpFunc<global::Pumpkin.FightTutTyp, Unit>
    {
      [DebuggerNonUserCode]
      internal AdvanceFightTut()
      {
      }
      
      public override Unit Invoke(global::Pumpkin.FightTutTyp x)
      {
        if (x == global::Pumpkin.FightTutTyp.All) 
        {
          SaveData.FightTut = null;
          return null;
        }
        int a = global::Pumpkin.Utils.enumInt<global::Pumpkin.FightTutTyp>(x);
        SaveData.FightTut = FSharpOption<global::Pumpkin.FightTutTyp>.Some(global::Pumpkin.Utils.enumByInt<global::Pumpkin.FightTutTyp>(a + 1));
        return null;
      }
    }
    
    /// <summary>
    /// Pairs a tutorial key with true; ElementTutTruePair and FightTutTruePair below build the same
    /// shape for their own key types.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OtherTutTruePair : FSharpFunc<global::Pumpkin.OtherTutTyp, global::System.Tuple<global::Pumpkin.OtherTutTyp, bool>>
    {
      [DebuggerNonUserCode]
      internal OtherTutTruePair()
      {
      }
      
      public override global::System.Tuple<global::Pumpkin.OtherTutTyp, bool> Invoke(global::Pumpkin.OtherTutTyp x)
      {
        return new global::System.Tuple<global::Pumpkin.OtherTutTyp, bool>(x, true);
      }
    }
    
    [global::System.Serializable]
    internal sealed class ElementTutTruePair : FSharpFunc<global::Pumpkin.Element, global::System.Tuple<global::Pumpkin.Element, bool>>
    {
      [DebuggerNonUserCode]
      internal ElementTutTruePair()
      {
      }
      
      public override global::System.Tuple<global::Pumpkin.Element, bool> Invoke(global::Pumpkin.Element x)
      {
        return new global::System.Tuple<global::Pumpkin.Element, bool>(x, true);
      }
    }
    
    /// <summary>
    /// Sets one OtherTutDict entry to true. initNewFile runs it only over keys already in the
    /// dictionary, so the key count stays the same.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MarkOtherTut : FSharpFunc<global::Pumpkin.OtherTutTyp, Unit>
    {
      [DebuggerNonUserCode]
      internal MarkOtherTut()
      {
      }
      
      public override Unit Invoke(global::Pumpkin.OtherTutTyp x)
      {
        SaveData.OtherTutDict[x] = true;
        return null;
      }
    }
    
    [global::System.Serializable]
    internal sealed class MarkElementTut : FSharpFunc<global::Pumpkin.Element, Unit>
    {
      [DebuggerNonUserCode]
      internal MarkElementTut()
      {
      }
      
      public override Unit Invoke(global::Pumpkin.Element x)
      {
        SaveData.ElementTutDict[x] = true;
        return null;
      }
    }
    
    /// <summary>
    /// Replaces slot i of InitEquips with an empty array; i must be below InitEquips.Length, which
    /// stays the same.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ClearInitEquip : FSharpFunc<int, Unit>
    {
      [DebuggerNonUserCode]
      internal ClearInitEquip()
      {
      }
      
      public override Unit Invoke(int i)
      {
        SaveData.InitEquips[i] = new global::Pumpkin.EquipPlus[0];
        return null;
      }
    }
    
    [global::System.Serializable]
    internal sealed class FightTutTruePair : FSharpFunc<global::Pumpkin.FightTutTyp, global::System.Tuple<global::Pumpkin.FightTutTyp, bool>>
    {
      [DebuggerNonUserCode]
      internal FightTutTruePair()
      {
      }
      
      public override global::System.Tuple<global::Pumpkin.FightTutTyp, bool> Invoke(global::Pumpkin.FightTutTyp x)
      {
        return new global::System.Tuple<global::Pumpkin.FightTutTyp, bool>(x, true);
      }
    }
    
    /// <summary>
    /// Pairs an element with a count of 1, the value type of IsFstEleDict that DecrementIsFstEle
    /// lowers.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ElementCountOnePair : FSharpFunc<global::Pumpkin.Element, global::System.Tuple<global::Pumpkin.Element, int>>
    {
      [DebuggerNonUserCode]
      internal ElementCountOnePair()
      {
      }
      
      public override global::System.Tuple<global::Pumpkin.Element, int> Invoke(global::Pumpkin.Element x)
      {
        return new global::System.Tuple<global::Pumpkin.Element, int>(x, 1);
      }
    }
    
    /// <summary>
    /// Lowers BoneInjLvUpCnt by one on each call, with no lower bound.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DecrementBoneInjLvUp : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal DecrementBoneInjLvUp()
      {
      }
      
      public override Unit Invoke(Unit unitVar0)
      {
        SaveData.BoneInjLvUpCnt = SaveData.BoneInjLvUpCnt - 1;
        return null;
      }
    }
    
    /// <summary>
    /// Lowers the element's IsFstEleDict count by one. An element that is not a key is skipped
    /// rather than added.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DecrementIsFstEle : FSharpFunc<global::Pumpkin.Element, Unit>
    {
      [DebuggerNonUserCode]
      internal DecrementIsFstEle()
      {
      }
      
      public override Unit Invoke(global::Pumpkin.Element ele)
      {
        if (SaveData.IsFstEleDict.ContainsKey(ele)) 
        {
          SaveData.IsFstEleDict[ele] = SaveData.IsFstEleDict[ele] - 1;
          return null;
        }
        return null;
      }
    }
    
    [global::System.Serializable]
    internal sealed class BoxCountSelector : FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, int>
    {
      [DebuggerNonUserCode]
      internal BoxCountSelector()
      {
      }
      
      public override int Invoke(global::System.Tuple<global::Pumpkin.BoxObj, int> tupledArg)
      {
        return tupledArg.Item2;
      }
    }
    
    [global::System.Serializable]
    internal sealed class PairBoxObjSelector : FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, global::Pumpkin.BoxObj>
    {
      [DebuggerNonUserCode]
      internal PairBoxObjSelector()
      {
      }
      
      public override global::Pumpkin.BoxObj Invoke(global::System.Tuple<global::Pumpkin.BoxObj, int> tupledArg)
      {
        return tupledArg.Item1;
      }
    }
    
    /// <summary>
    /// True only for the BaseRscBox case holding the captured resource. That case is union Tag 3,
    /// since AddRscFromBox handles tags 0 to 2 as Equip, Bone and Skull.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BaseRscBoxMatch : FSharpFunc<global::Pumpkin.BoxObj, bool>
    {
      public global::Pumpkin.BaseRsc baseRsc;
      
      [DebuggerNonUserCode]
      internal BaseRscBoxMatch(global::Pumpkin.BaseRsc baseRsc)
      {
        this.baseRsc = baseRsc;
      }
      
      public override bool Invoke(global::Pumpkin.BoxObj _arg1)
      {
        global::Pumpkin.BoxObj a = _arg1;
        if (a.Tag == 3) 
        {
          global::Pumpkin.BoxObj.BaseRscBox b = (global::Pumpkin.BoxObj.BaseRscBox)a;
          global::Pumpkin.BaseRsc c = b.item;
          if (c == this.baseRsc) 
          {
            global::Pumpkin.BaseRsc d = b.item;
            return true;
          }
        }
        return false;
      }
    }
    
    [global::System.Serializable]
    internal sealed class BaseRscBoxComposedPredicate : FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, global::Pumpkin.BoxObj> func1;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::Pumpkin.BoxObj, bool> func2;
      
      [DebuggerNonUserCode]
      internal BaseRscBoxComposedPredicate(FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, global::Pumpkin.BoxObj> func1, FSharpFunc<global::Pumpkin.BoxObj, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }
      
      public override bool Invoke(global::System.Tuple<global::Pumpkin.BoxObj, int> x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }
    
    /// <summary>
    /// Generator that ignores its index and yields boxMaxCnt, filling the full boxes built by
    /// setBoxBaseRscCnt.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConstBoxMaxCnt : FSharpFunc<int, int>
    {
      public int boxMaxCnt;
      
      [DebuggerNonUserCode]
      internal ConstBoxMaxCnt(int boxMaxCnt)
      {
        this.boxMaxCnt = boxMaxCnt;
      }
      
      public override int Invoke(int _arg1)
      {
        int a = _arg1;
        return this.boxMaxCnt;
      }
    }
    
    /// <summary>
    /// Pairs each count with the same captured box, so all rebuilt entries share one BaseRscBox
    /// object.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BoxPairFactory : FSharpFunc<int, global::System.Tuple<global::Pumpkin.BoxObj, int>>
    {
      public global::Pumpkin.BoxObj Box;
      
      [DebuggerNonUserCode]
      internal BoxPairFactory(global::Pumpkin.BoxObj box)
      {
        this.Box = box;
      }
      
      public override global::System.Tuple<global::Pumpkin.BoxObj, int> Invoke(int x)
      {
        return new global::System.Tuple<global::Pumpkin.BoxObj, int>(this.Box, x);
      }
    }
    
    [global::System.Serializable]
    internal sealed class CountSelector : FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, int>
    {
      [DebuggerNonUserCode]
      internal CountSelector()
      {
      }
      
      public override int Invoke(global::System.Tuple<global::Pumpkin.BoxObj, int> tupledArg)
      {
        return tupledArg.Item2;
      }
    }
    
    /// <summary>
    /// Strictly positive, so setBoxBaseRscCnt drops a remainder box whose count is 0 along with any
    /// negative count.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PositiveCount : FSharpFunc<int, bool>
    {
      [DebuggerNonUserCode]
      internal PositiveCount()
      {
      }
      
      public override bool Invoke(int x)
      {
        return x > 0;
      }
    }
    
    [global::System.Serializable]
    internal sealed class CountPositivePredicate : FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, int> func1;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, bool> func2;
      
      [DebuggerNonUserCode]
      internal CountPositivePredicate(FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, int> func1, FSharpFunc<int, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }
      
      public override bool Invoke(global::System.Tuple<global::Pumpkin.BoxObj, int> x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }
    
    [global::System.Serializable]
    internal sealed class PairBoxObjSelectorAlt : FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, global::Pumpkin.BoxObj>
    {
      [DebuggerNonUserCode]
      internal PairBoxObjSelectorAlt()
      {
      }
      
      public override global::Pumpkin.BoxObj Invoke(global::System.Tuple<global::Pumpkin.BoxObj, int> tupledArg)
      {
        return tupledArg.Item1;
      }
    }
    
    /// <summary>
    /// The negation of BaseRscBoxMatch: true for every box except BaseRscBox of the captured
    /// resource. This lets setBoxBaseRscCnt keep equips, bones, skulls and other resources.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NonBaseRscBoxMatch : FSharpFunc<global::Pumpkin.BoxObj, bool>
    {
      public global::Pumpkin.BaseRsc baseRsc;
      
      [DebuggerNonUserCode]
      internal NonBaseRscBoxMatch(global::Pumpkin.BaseRsc baseRsc)
      {
        this.baseRsc = baseRsc;
      }
      
      public override bool Invoke(global::Pumpkin.BoxObj _arg1)
      {
        global::Pumpkin.BoxObj a = _arg1;
        if (a.Tag == 3) 
        {
          global::Pumpkin.BoxObj.BaseRscBox b = (global::Pumpkin.BoxObj.BaseRscBox)a;
          global::Pumpkin.BaseRsc c = b.item;
          if (c == this.baseRsc) 
          {
            global::Pumpkin.BaseRsc d = b.item;
            return false;
          }
        }
        return true;
      }
    }
    
    [global::System.Serializable]
    internal sealed class NonBaseRscBoxPredicate : FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, global::Pumpkin.BoxObj> func1;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::Pumpkin.BoxObj, bool> func2;
      
      [DebuggerNonUserCode]
      internal NonBaseRscBoxPredicate(FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, global::Pumpkin.BoxObj> func1, FSharpFunc<global::Pumpkin.BoxObj, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }
      
      public override bool Invoke(global::System.Tuple<global::Pumpkin.BoxObj, int> x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }
    
    [global::System.Serializable]
    internal sealed class BoneNameSelector : FSharpFunc<global::System.Tuple<string, int>, string>
    {
      [DebuggerNonUserCode]
      internal BoneNameSelector()
      {
      }
      
      public override string Invoke(global::System.Tuple<string, int> tupledArg)
      {
        return tupledArg.Item1;
      }
    }
    
    /// <summary>
    /// Ordinal string equality against the captured name; boneCnt combines it with BoneNameSelector
    /// through BoneNamePredicate.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StringEqualsPredicate : FSharpFunc<string, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public string x;
      
      [DebuggerNonUserCode]
      internal StringEqualsPredicate(string x)
      {
        this.x = x;
      }
      
      public override bool Invoke(string y)
      {
        return System.String.Equals(this.x, y);
      }
    }
    
    [global::System.Serializable]
    internal sealed class BoneNamePredicate : FSharpFunc<global::System.Tuple<string, int>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<string, int>, string> func1;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, bool> func2;
      
      [DebuggerNonUserCode]
      internal BoneNamePredicate(FSharpFunc<global::System.Tuple<string, int>, string> func1, FSharpFunc<string, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }
      
      public override bool Invoke(global::System.Tuple<string, int> x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }
    
    [global::System.Serializable]
    internal sealed class SkullNameSelector : FSharpFunc<global::System.Tuple<string, int>, string>
    {
      [DebuggerNonUserCode]
      internal SkullNameSelector()
      {
      }
      
      public override string Invoke(global::System.Tuple<string, int> tupledArg)
      {
        return tupledArg.Item1;
      }
    }
    
    [global::System.Serializable]
    internal sealed class SkullNameEquals : FSharpFunc<string, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public string x;
      
      [DebuggerNonUserCode]
      internal SkullNameEquals(string x)
      {
        this.x = x;
      }
      
      public override bool Invoke(string y)
      {
        return System.String.Equals(this.x, y);
      }
    }
    
    [global::System.Serializable]
    internal sealed class SkullNamePredicate : FSharpFunc<global::System.Tuple<string, int>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<string, int>, string> func1;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, bool> func2;
      
      [DebuggerNonUserCode]
      internal SkullNamePredicate(FSharpFunc<global::System.Tuple<string, int>, string> func1, FSharpFunc<string, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }
      
      public override bool Invoke(global::System.Tuple<string, int> x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }
    
    /// <summary>
    /// Matches on the name alone. The count is unpacked but never compared, so chgSkullCnt finds
    /// the entry whatever its count.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SkullNameAndCountMatch : FSharpFunc<global::System.Tuple<string, int>, bool>
    {
      public string name;
      
      [DebuggerNonUserCode]
      internal SkullNameAndCountMatch(string name)
      {
        this.name = name;
      }
      
      public override bool Invoke(global::System.Tuple<string, int> tupledArg)
      {
        string a = tupledArg.Item1;
        int b = tupledArg.Item2;
        int c = b;
        return System.String.Equals(a, this.name);
      }
    }
    
    /// <summary>
    /// Name-only match for chgBoneCnt, built the same way as SkullNameAndCountMatch.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BoneNameMatch : FSharpFunc<global::System.Tuple<string, int>, bool>
    {
      public string name;
      
      [DebuggerNonUserCode]
      internal BoneNameMatch(string name)
      {
        this.name = name;
      }
      
      public override bool Invoke(global::System.Tuple<string, int> tupledArg)
      {
        string a = tupledArg.Item1;
        int b = tupledArg.Item2;
        int c = b;
        return System.String.Equals(a, this.name);
      }
    }
    
    /// <summary>
    /// Subtracts a BaseRscBox entry's count from BaseRscDict; other box kinds return without any
    /// change.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RemoveBaseRscFromBox : FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, Unit>
    {
      [DebuggerNonUserCode]
      internal RemoveBaseRscFromBox()
      {
      }
      
      public override Unit Invoke(global::System.Tuple<global::Pumpkin.BoxObj, int> tupledArg)
      {
        global::Pumpkin.BoxObj a = tupledArg.Item1;
        int b = tupledArg.Item2;
        global::Pumpkin.BoxObj c = a;
        if (c.Tag == 3) 
        {
          global::Pumpkin.BoxObj.BaseRscBox d = (global::Pumpkin.BoxObj.BaseRscBox)c;
          global::Pumpkin.BaseRsc e = d.item;
          SaveData.BaseRscDict[e] = SaveData.BaseRscDict[e] - b;
          return null;
        }
        return null;
      }
    }
    
    /// <summary>
    /// Returns one box entry to the inventory according to its union case. An Equip box adds its
    /// item to Equips once, whatever the count. Bone and Skull boxes pass their count to chgBoneCnt
    /// and chgSkullCnt. Any other tag is cast to BaseRscBox and added to BaseRscDict.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AddRscFromBox : FSharpFunc<global::System.Tuple<global::Pumpkin.BoxObj, int>, Unit>
    {
      [DebuggerNonUserCode]
      internal AddRscFromBox()
      {
      }
      
      public override Unit Invoke(global::System.Tuple<global::Pumpkin.BoxObj, int> tupledArg)
      {
        global::Pumpkin.BoxObj a = tupledArg.Item1;
        int b = tupledArg.Item2;
        global::Pumpkin.BoxObj c = a;
        switch (c.Tag)
        {
          case 0:
          {
            global::Pumpkin.BoxObj.Equip f = (global::Pumpkin.BoxObj.Equip)c;
            global::Pumpkin.EquipPlus g = f.item;
            SaveData.Equips.Add(g);
            return null;
          }
          case 1:
          {
            global::Pumpkin.BoxObj.Bone p = (global::Pumpkin.BoxObj.Bone)c;
            string r = p.item;
            SaveData.chgBoneCnt(r, b);
            return null;
          }
          case 2:
          {
            global::Pumpkin.BoxObj.Skull i = (global::Pumpkin.BoxObj.Skull)c;
            string j = i.item;
            SaveData.chgSkullCnt(j, b);
            return null;
          }
          default:
          {
            global::Pumpkin.BoxObj.BaseRscBox d = (global::Pumpkin.BoxObj.BaseRscBox)c;
            global::Pumpkin.BaseRsc e = d.item;
            // BaseRscDict must already contain this resource, because reading the Dictionary
            // indexer throws on a missing key.
            SaveData.BaseRscDict[e] = SaveData.BaseRscDict[e] + b;
            return null;
          }
        }
      }
    }
    
    [global::System.Serializable]
    internal sealed class DifficultyAtLeast100 : FSharpFunc<global::Pumpkin.ChrPlus, bool>
    {
      [DebuggerNonUserCode]
      internal DifficultyAtLeast100()
      {
      }
      
      /// <summary>
      /// True when DecompValue is 100 or more; removeDecompedChrs uses it to choose which
      /// characters to remove.
      /// </summary>
      public override bool Invoke(global::Pumpkin.ChrPlus x)
      {
        return x.DecompValue >= 100;
      }
    }
    
    [global::System.Serializable]
    internal sealed class RemoveChrFromList : FSharpFunc<global::Pumpkin.ChrPlus, Unit>
    {
      [DebuggerNonUserCode]
      internal RemoveChrFromList()
      {
      }
      
      /// <summary>
      /// Removes the first ChrPluss element equal to x. The bool result is discarded, so a
      /// character that is not in the list is simply skipped.
      /// </summary>
      public override Unit Invoke(global::Pumpkin.ChrPlus x)
      {
        bool a = SaveData.ChrPluss.Remove(x);
        bool b = a;
        return null;
      }
    }
    
    [global::System.Serializable]
    internal sealed class SameChrNamePredicate : FSharpFunc<global::Pumpkin.ChrPlus, bool>
    {
      public global::Pumpkin.ChrPlus x;
      
      [DebuggerNonUserCode]
      internal SameChrNamePredicate(global::Pumpkin.ChrPlus x)
      {
        this.x = x;
      }
      
      /// <summary>
      /// Matches characters whose ChrName equals the captured character's ChrName, compared
      /// ordinally.
      /// </summary>
      public override bool Invoke(global::Pumpkin.ChrPlus y)
      {
        return System.String.Equals(y.ChrName, this.x.ChrName);
      }
    }
    
    [global::System.Serializable]
    internal sealed class RemoveChrTmpltIfUnique : FSharpFunc<global::Pumpkin.ChrPlus, Unit>
    {
      [DebuggerNonUserCode]
      internal RemoveChrTmpltIfUnique()
      {
      }
      
      /// <summary>
      /// Drops the template for x's name only when no character left in ChrPluss has that name.
      /// </summary>
      public override Unit Invoke(global::Pumpkin.ChrPlus x)
      {
        if (!global::Microsoft.FSharp.Collections.SeqModule.Exists<global::Pumpkin.ChrPlus>(new global::Pumpkin.SaveData.SameChrNamePredicate(x), SaveData.ChrPluss)) 
        {
          global::Pumpkin.ChrObjs.removeChrTmplt(x.ChrName);
          return null;
        }
        return null;
      }
    }
    
    [global::System.Serializable]
    internal sealed class AccountExpDecompAction : FSharpFunc<global::System.Tuple<global::Pumpkin.GameEvent, int[]>, Unit>
    {
      public global::Pumpkin.ChrPlus[] btlChrs;
      
      [DebuggerNonUserCode]
      internal AccountExpDecompAction(global::Pumpkin.ChrPlus[] btlChrs)
      {
        this.btlChrs = btlChrs;
      }
      
      /// <summary>
      /// Applies the IronMaiden effect. data[0] is an index into the captured btlChrs array and
      /// data[1] is an HP ceiling, so hp becomes the smaller of HpValue and data[1]. Example:
      /// HpValue 30 with data[1] 12 gives 12, while HpValue 8 stays 8.
      /// </summary>
      public override Unit Invoke(global::System.Tuple<global::Pumpkin.GameEvent, int[]> tupledArg)
      {
        global::Pumpkin.GameEvent a = tupledArg.Item1;
        int[] b = tupledArg.Item2;
        global::Pumpkin.GameEvent c = a;
        global::Pumpkin.ChrPlus f = this.btlChrs[b[0]];
        int d = this.btlChrs[b[0]].HpValue;
        int e = b[1];
        int g = d < e ? d : e;
        f.hp = g;
        return null;
      }
    }
    
    [global::System.Serializable]
    internal sealed class EvtSelector : FSharpFunc<global::System.Tuple<global::Pumpkin.GameEvent, int[]>, global::Pumpkin.GameEvent>
    {
      [DebuggerNonUserCode]
      internal EvtSelector()
      {
      }
      
      public override global::Pumpkin.GameEvent Invoke(global::System.Tuple<global::Pumpkin.GameEvent, int[]> tupledArg)
      {
        return tupledArg.Item1;
      }
    }
    
    [global::System.Serializable]
    internal sealed class EqualsEvtIronMaiden : FSharpFunc<global::Pumpkin.GameEvent, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public global::Pumpkin.GameEvent x;
      
      [DebuggerNonUserCode]
      internal EqualsEvtIronMaiden(global::Pumpkin.GameEvent x)
      {
        this.x = x;
      }
      
      public override bool Invoke(global::Pumpkin.GameEvent y)
      {
        return this.x == y;
      }
    }
    
    [global::System.Serializable]
    internal sealed class EvtComposedPredicateAlt : FSharpFunc<global::System.Tuple<global::Pumpkin.GameEvent, int[]>, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<global::Pumpkin.GameEvent, int[]>, global::Pumpkin.GameEvent> func1;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::Pumpkin.GameEvent, bool> func2;
      
      [DebuggerNonUserCode]
      internal EvtComposedPredicateAlt(FSharpFunc<global::System.Tuple<global::Pumpkin.GameEvent, int[]>, global::Pumpkin.GameEvent> func1, FSharpFunc<global::Pumpkin.GameEvent, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }
      
      public override bool Invoke(global::System.Tuple<global::Pumpkin.GameEvent, int[]> x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }
    
    [global::System.Serializable]
    internal sealed class BodyGiftEquals : FSharpFunc<global::Pumpkin.BodyGift, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public global::Pumpkin.BodyGift x;
      
      [DebuggerNonUserCode]
      internal BodyGiftEquals(global::Pumpkin.BodyGift x)
      {
        this.x = x;
      }
      
      public override bool Invoke(global::Pumpkin.BodyGift y)
      {
        return this.x == y;
      }
    }
    
    [global::System.Serializable]
    internal sealed class SecondOfTriple : FSharpFunc<global::System.Tuple<string, int, int>, int>
    {
      [DebuggerNonUserCode]
      internal SecondOfTriple()
      {
      }
      
      /// <summary>
      /// Projects a KilledList triple to its second item; MapNameChrAction sums these and passes
      /// the total to addExp.
      /// </summary>
      public override int Invoke(global::System.Tuple<string, int, int> tupledArg)
      {
        string a = tupledArg.Item1;
        int b = tupledArg.Item2;
        int c = tupledArg.Item3;
        return new global::System.Tuple<string, int, int>(a, b, c).Item2;
      }
    }
    
    [global::System.Serializable]
    internal sealed class BodyGiftEqualsAlt : FSharpFunc<global::Pumpkin.BodyGift, bool>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public global::Pumpkin.BodyGift x;
      
      [DebuggerNonUserCode]
      internal BodyGiftEqualsAlt(global::Pumpkin.BodyGift x)
      {
        this.x = x;
      }
      
      public override bool Invoke(global::Pumpkin.BodyGift y)
      {
        return this.x == y;
      }
    }
    
    [global::System.Serializable]
    internal sealed partial class MapNameChrAction : OptimizedClosures.FSharpFunc<int, global::Pumpkin.ChrPlus, Unit>
    {
      public string mapName;
      
      [DebuggerNonUserCode]
      internal MapNameChrAction(string mapName)
      {
        this.mapName = mapName;
      }
      
      /// <summary>
      /// Adds the experience of every kill on the expedition (BodyStats lines up with btlChrs),
      /// then the map's decay less the potion guard decompDef, which is spent on this return.
      /// </summary>
      public override Unit Invoke(int i, global::Pumpkin.ChrPlus x)
      {
        // a collects the second items of BodyStats[i].KilledList, where i is this character's
        // position in btlChrs.
        int a = 0;
        foreach (int e in global::Microsoft.FSharp.Collections.SeqModule.Map<global::System.Tuple<string, int, int>, int>(new global::Pumpkin.SaveData.SecondOfTriple(), SaveData.BodyStats[i].KilledList))
        {
          // checked: a total beyond the int range throws OverflowException instead of wrapping.
          a = checked(a + e);
        }
        x.addExp(a);
        // b is negative when DecompDefValue exceeds the map's decompAdd, and only a positive b is
        // added below. Example: decompAdd 10 with DecompDefValue 4 adds 6, while DecompDefValue 15
        // adds 0.
        int b = global::Pumpkin.DistanceLimits.decompAdd(global::Pumpkin.DistanceLimits.MapLv, this.mapName) - x.DecompDefValue;
        x.decomp = x.DecompValue + (b > 0 ? b : 0);
        x.decompDef = 0;
        return null;
      }
    }
    
    [global::System.Serializable]
    internal sealed class SetHpToOssuary : FSharpFunc<global::Pumpkin.ChrPlus, Unit>
    {
      [DebuggerNonUserCode]
      internal SetHpToOssuary()
      {
      }
      
      public override Unit Invoke(global::Pumpkin.ChrPlus x)
      {
        global::Pumpkin.ChrPlus c = x;
        int a = x.HpValue;
        // The cast truncates toward zero, so a product of 22.5 becomes a floor of 22.
        int b = (int)(x.HpMaxValue * global::Pumpkin.DistanceLimits.MinHpInOssuary);
        int d = a < b ? b : a;
        c.hp = d;
        return null;
      }
    }
  }
}
