/*
 * Runs a two-fighter battle: it prepares the player's roster character and one enemy, turns player
 * input or AI decisions into body actions each tick, and keeps a combo counter and a soul-crystal
 * attack. Most battle state (the two characters, their AIs, the input handler, combo and crystal
 * values) lives on Bootstrap.BattleDefaults and is reached through the forwarding properties at
 * the top. A battle is set up by setBtlData (roster stats and player character), then
 * setTarChrCore (enemy, buff, HP), then setSelfTar (skill list and input or AI choice). After
 * init, one per-tick task runs the player AI or input and then the enemy AI, and a second task
 * counts the combo window down. The nested function classes are the closures behind these steps,
 * each bound to the character or values it was created with.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class BtlMode
  {
    /// <summary>
    /// Alert callback that takes a message text; soulAtk calls it when the crystal attack is
    /// refused and the roll input calls it when the target is too far away.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static FSharpFunc<string, Unit> OpenAlertUi
    {
      get
      {
        // Reads straight from BattleDefaults; BtlMode has no field of its own, so a handler set on
        // either side is the one every caller uses.
        return global::Bootstrap.BattleDefaults.OpenAlertUi;
      }
      set
      {
        global::Bootstrap.BattleDefaults.OpenAlertUi = value;
      }
    }

    /// <summary>
    /// Alert callback that takes a small code instead of a text; HandleCrazyInput passes 0, 1 or 2
    /// depending on why the player's keys are locked.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static FSharpFunc<int, Unit> OpenAlertUiCrazy
    {
      get
      {
        return global::Bootstrap.BattleDefaults.OpenAlertUiCrazy;
      }
      set
      {
        global::Bootstrap.BattleDefaults.OpenAlertUiCrazy = value;
      }
    }

    /// <summary>
    /// Stored in BattleDefaults.IsAi. The per-tick battle update does nothing while it is false.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static bool IsAi
    {
      get
      {
        return global::Bootstrap.BattleDefaults.IsAi;
      }
      set
      {
        global::Bootstrap.BattleDefaults.IsAi = value;
      }
    }

    /// <summary>
    /// Task array exposed under the battle-mode name; get and set both go straight to
    /// BattleDefaults.InBtlModeTasks.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static TaskArr InBtlModeTasks
    {
      get
      {
        return global::Bootstrap.BattleDefaults.InBtlModeTasks;
      }
      set
      {
        global::Bootstrap.BattleDefaults.InBtlModeTasks = value;
      }
    }

    /// <summary>
    /// The player's current fighter, None until setSelfChr runs; many members read SelfChr.Value
    /// and need it to be Some by then.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static FSharpOption<Character> SelfChr
    {
      get
      {
        return global::Bootstrap.BattleDefaults.SelfChr;
      }
      set
      {
        global::Bootstrap.BattleDefaults.SelfChr = value;
      }
    }

    /// <summary>
    /// The current enemy, set by setTarChrCore; setSelfTar, setSelfInputOrAi and the crazy and AI
    /// setters read TarChr.Value and so depend on it already being set.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static FSharpOption<Character> TarChr
    {
      get
      {
        return global::Bootstrap.BattleDefaults.TarChr;
      }
      set
      {
        global::Bootstrap.BattleDefaults.TarChr = value;
      }
    }

    /// <summary>
    /// The player's attack list as ((name, optional skill), level) entries, copied from the roster
    /// character. Its last entry is the soul-crystal attack that soulAtk fires and whose
    /// crystalValue sets NeedCrystal.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>[] SelfAtks
    {
      get
      {
        return global::Bootstrap.BattleDefaults.SelfAtks;
      }
      set
      {
        global::Bootstrap.BattleDefaults.SelfAtks = value;
      }
    }

    /// <summary>
    /// Player-side AI; when Some, AiUpdateAction lets it drive the player's fighter before the key
    /// handler runs each tick. None means only BltInpf acts for the player.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static FSharpOption<AiObj> SelfAi
    {
      get
      {
        return global::Bootstrap.BattleDefaults.SelfAi;
      }
      set
      {
        global::Bootstrap.BattleDefaults.SelfAi = value;
      }
    }

    /// <summary>
    /// Enemy AI, updated after the player side in each AiUpdateAction tick; setTarAi, setTarInCrazy
    /// and AiToggleAction replace it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static FSharpOption<AiObj> TarAi
    {
      get
      {
        return global::Bootstrap.BattleDefaults.TarAi;
      }
      set
      {
        global::Bootstrap.BattleDefaults.TarAi = value;
      }
    }

    /// <summary>
    /// The player's key handler for the current mode, called once per tick by AiUpdateAction;
    /// setBtlInpf installs the normal handler and setBtlInpf2 the locked one.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static FSharpFunc<Unit, Unit> BltInpf
    {
      get
      {
        return global::Bootstrap.BattleDefaults.BltInpf;
      }
      set
      {
        global::Bootstrap.BattleDefaults.BltInpf = value;
      }
    }

    /// <summary>
    /// The combo request flag is stored in BattleDefaults.IsCombo, so anything reading that field
    /// sees this flag.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static bool IsCombo
    {
      get
      {
        return global::Bootstrap.BattleDefaults.IsCombo;
      }
      set
      {
        global::Bootstrap.BattleDefaults.IsCombo = value;
      }
    }

    /// <summary>
    /// The attack that last counted toward the combo; ("", None) marks "no combo yet", which
    /// SelfActionInputHandler reads as "start the chain at index 0".
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::System.Tuple<string, FSharpOption<string>> ComboAtkName
    {
      get
      {
        return global::Bootstrap.BattleDefaults.ComboAtkName;
      }
      set
      {
        global::Bootstrap.BattleDefaults.ComboAtkName = value;
      }
    }

    /// <summary>
    /// Seconds left in the combo window; ComboTimerTask lowers it by the frame time and clears the
    /// combo when it reaches zero.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static float ComboTimeRem
    {
      get
      {
        return global::Bootstrap.BattleDefaults.ComboTimeRem;
      }
      set
      {
        global::Bootstrap.BattleDefaults.ComboTimeRem = value;
      }
    }

    /// <summary>
    /// Full length of the combo window, recomputed each time a combo step is counted.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static float ComboTime
    {
      get
      {
        return global::Bootstrap.BattleDefaults.ComboTime;
      }
      set
      {
        global::Bootstrap.BattleDefaults.ComboTime = value;
      }
    }

    /// <summary>
    /// Soul crystals the player owns; soulAtk spends NeedCrystal of them per soul attack.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static int Crystal
    {
      get
      {
        return global::Bootstrap.BattleDefaults.Crystal;
      }
      set
      {
        global::Bootstrap.BattleDefaults.Crystal = value;
      }
    }

    /// <summary>
    /// Crystal cost of the soul attack, read in setSelfChr from the crystalValue of the last
    /// SelfAtks entry.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static int NeedCrystal
    {
      get
      {
        return global::Bootstrap.BattleDefaults.NeedCrystal;
      }
      set
      {
        global::Bootstrap.BattleDefaults.NeedCrystal = value;
      }
    }

    /// <summary>
    /// Cooldown between soul attacks; soulAtk needs isOver and calls reset after firing.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static ColdTime CrystalCd
    {
      get
      {
        return global::Bootstrap.BattleDefaults.CrystalCd;
      }
      set
      {
        global::Bootstrap.BattleDefaults.CrystalCd = value;
      }
    }
    /// <summary>
    /// Starts a dodge check for the side given by isSelf: the opponent of that side is looked at,
    /// and OnDge fires only if the opponent is in an attack animation.
    /// </summary>
    public static void checkDge(bool isSelf)
    {
      // The other side's fighter is taken, so a dodge only counts against a live attack from the
      // opponent.
      FSharpOption<Character> defChr = isSelf ? TarChr : SelfChr;
      // Option.iter does nothing when the opponent is None, so a dodge with no opponent fires no
      // event.
      global::Microsoft.FSharp.Core.OptionModule.Iterate<Character>(new global::Pumpkin.BtlMode.DodgeCheckAction(isSelf), defChr);
    }

    /// <summary>
    /// Starts a parry check for one side: the opponent must be attacking for OnParry to fire, and
    /// then the player's bash and stab failure counters may go down.
    /// </summary>
    public static void checkParry(bool isSelf)
    {
      // Item1 is the opponent (attacker) and Item2 is the parrying side's own fighter; for isSelf
      // true that is (TarChr, SelfChr).
      global::System.Tuple<FSharpOption<Character>, FSharpOption<Character>> tuple = isSelf ? new global::System.Tuple<FSharpOption<Character>, FSharpOption<Character>>(TarChr, SelfChr) : new global::System.Tuple<FSharpOption<Character>, FSharpOption<Character>>(SelfChr, TarChr);
      FSharpOption<Character> defChr = tuple.Item2;
      FSharpOption<Character> chr = tuple.Item1;
      global::Microsoft.FSharp.Core.OptionModule.Iterate<Character>(new global::Pumpkin.BtlMode.ParryResultHandler(isSelf, defChr), chr);
    }

    /// <summary>
    /// Installs the full set of body-action callbacks on a character, each closure bound to that
    /// character.
    /// </summary>
    public static void setBodyAction(Character chr)
    {
      // Shared wrapper for every non-attack animation: it clears the attack, bash, inspire and
      // crystal flags first, so a block or step cannot carry over attack state set by
      // ExecuteAttackAction.
      FSharpFunc<AniObj, Unit> notAtkPlayf = new global::Pumpkin.BtlMode.ResetAttackAndPlay(chr);
      // ExecuteAttackAction and SetDefaultAniAction are the only entries built without the shared
      // wrapper, because one sets attack flags itself and the other plays nothing.
      global::Pumpkin.BodyAction bodyAction = new global::Pumpkin.BodyAction(new global::Pumpkin.BtlMode.PlayIdleAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayDirectionalIdle(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayParryAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayBlockAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayDodgeAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayStepBackAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayRollAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayRollBackAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayExplosionAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.ExecuteAttackAction(chr), new global::Pumpkin.BtlMode.PlayRandomMoveAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayRandomAttackAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayStunAction(chr, notAtkPlayf), new global::Pumpkin.BtlMode.PlayAniTypWithLog(chr, notAtkPlayf), new global::Pumpkin.BtlMode.SetDefaultAniAction(chr));
      chr.bodyAction = bodyAction;
    }

    /// <summary>
    /// Fires the soul-crystal attack if the player has enough crystals and the cooldown has run
    /// out, and otherwise shows the reason and plays the error sound.
    /// </summary>
    internal static void soulAtk(Character selfChr)
    {
      Utils.forRecord("无限灵魂结晶");
      // Both checks must pass. For example with Crystal 7 and NeedCrystal 5 and the cooldown over,
      // the attack fires and Crystal drops to 2.
      if (Crystal >= NeedCrystal && CrystalCd.isOver)
      {
        // The soul attack is always the last entry of SelfAtks, sent through the character's
        // AttackCallback with its stored level.
        selfChr.bodyActionData.AttackCallback.Invoke(Utils.LastElement<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>>(SelfAtks));
        Crystal = Crystal - NeedCrystal;
        CrystalCd.reset();
        // Returning here keeps the error sound below for the refused paths only.
        return;
      }
      else if (Crystal < NeedCrystal)
      {
        OpenAlertUi.Invoke("灵魂结晶不足");
      }
      else if (!CrystalCd.isOver)
      {
        OpenAlertUi.Invoke("冷却中");
      }

      SoundEffects.playGo("error");
    }

    [CompilationArgumentCounts(new int[] { 1, 1 })]
    internal static void setBtlInpf2(bool isCrazy, Character selfChr)
    {
      // Every input type except Explosion is watched for presses, so Explosion never triggers the
      // lock alert.
      GameInput.InputType[] Arr = Utils.filter<GameInput.InputType>().Invoke(new global::Pumpkin.BtlMode.InputNotEqualsPredicate(GameInput.InputType.Explosion)).Invoke(Utils.enumVals<GameInput.InputType>());
      BltInpf = new global::Pumpkin.BtlMode.PlayerInputAction(isCrazy, selfChr, Arr);
    }

    /// <summary>
    /// Installs the normal key handler; the handler takes the target first and the player second,
    /// hence the swapped order.
    /// </summary>
    internal static void setBtlInpf(Character selfChr, Character tarChr)
    {
      BltInpf = new global::Pumpkin.BtlMode.SelfActionInputHandler(tarChr, selfChr);
    }

    /// <summary>
    /// Loads the roster character at SaveData.BtlChrIdx as the player's fighter, rebuilding its
    /// attack list, crystal cost and cooldown, combo state, equipment totals, equipment buffs and
    /// body stats.
    /// </summary>
    public static void setSelfChr()
    {
      global::Pumpkin.ChrPlus[] array = global::Pumpkin.SaveData.btlChrs();
      // Clamps the roster index to the last slot, for example index 5 with 2 characters becomes 1.
      // An empty roster would give -1, which is why setBtlData calls this only when BodyStats is
      // not empty.
      SaveData.BtlChrIdx = (array.Length - 1 < SaveData.BtlChrIdx) ? (array.Length - 1) : SaveData.BtlChrIdx;
      global::Pumpkin.ChrPlus chrPlus = array[SaveData.BtlChrIdx];
      // Hides every player character so that only the one chosen below can later be shown.
      global::Microsoft.FSharp.Collections.SeqModule.Iterate<global::System.Collections.Generic.KeyValuePair<string, Character>>(new global::Pumpkin.BtlMode.HideSelfChrAction(), global::Pumpkin.ChrObjs.SelfChrDict);
      SelfAtks = chrPlus.AttackList;
      // SelfAtks must be assigned first, because the crystal cost is the crystalValue of its last
      // attack, looked up under this character's name.
      NeedCrystal = global::Pumpkin.AtkPlusMod.AiAtksDict[chrPlus.ChrName][Utils.LastElement<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>>(SelfAtks).Item1].crystalValue;
      // A character with BloodAmount above zero gets a shorter cooldown; with CrystalCd 30 and a
      // reduction of 10 the cooldown would last 20.
      CrystalCd = new global::Pumpkin.ColdTime(DistanceLimits.CrystalCd - (chrPlus.BloodAmount > 0 ? DistanceLimits.CrystalCdReduceByBlood : 0.0f));
      CrystalCd.reset();
      // Combo state is reset so that a swap or a new battle never continues the previous fighter's
      // chain.
      IsCombo = false;
      ComboAtkName = new global::System.Tuple<string, FSharpOption<string>>("", null);
      ComboTimeRem = 0.0f;
      ComboTime = 0.0f;
      // EquipList holds indexes into SaveData.Equips; they are turned into the equipment objects
      // here.
      global::Pumpkin.EquipPlus[] equips = Utils.toArray<global::Pumpkin.EquipPlus>().Invoke(global::Microsoft.FSharp.Collections.SeqModule.Map<int, global::Pumpkin.EquipPlus>(new global::Pumpkin.BtlMode.EquipByIndexSelector(), chrPlus.EquipList));
      // Physical defense is the sum of the defense of equipment that is not magic-defense; for
      // defenses 3 (physical), 5 (magic) and 2 (physical) this gives 5.
      DistanceLimits.EquipDef = Utils.op_BarGreaterGreater<global::Pumpkin.EquipPlus, int>(Utils.filter<global::Pumpkin.EquipPlus>().Invoke(new global::Pumpkin.BtlMode.NonMagicEquipPredicate()).Invoke(equips), new global::Pumpkin.BtlMode.EquipValueSelector()).Sum();
      // Magic defense sums the same defense field but only over magic-defense equipment, so the
      // example above also gives 5.
      DistanceLimits.EquipDefMagic = Utils.op_BarGreaterGreater<global::Pumpkin.EquipPlus, int>(Utils.filter<global::Pumpkin.EquipPlus>().Invoke(new global::Pumpkin.BtlMode.MagicEquipPredicate()).Invoke(equips), new global::Pumpkin.BtlMode.EquipPowerSelector()).Sum();
      var dictionary = new global::System.Collections.Generic.Dictionary<global::System.Tuple<string, int>, global::System.Tuple<global::Pumpkin.EquipPlus, int>>();
      // Groups the equipment by skill, keeping only the highest skill level per skill (see
      // EquipDictBuilder).
      Utils.iter<global::Pumpkin.EquipPlus>().Invoke(new global::Pumpkin.BtlMode.EquipDictBuilder(dictionary)).Invoke(equips);
      // Each kept skill becomes an (equipment, buff, value) entry in AniAction.EquipBuffs, with
      // the value picked by skill level.
      global::Pumpkin.AniAction.EquipBuffs = Utils.toArray<global::System.Tuple<global::Pumpkin.EquipPlus, Buff, float>>().Invoke(global::Microsoft.FSharp.Collections.SeqModule.Map<global::System.Collections.Generic.KeyValuePair<global::System.Tuple<string, int>, global::System.Tuple<global::Pumpkin.EquipPlus, int>>, global::System.Tuple<global::Pumpkin.EquipPlus, Buff, float>>(new global::Pumpkin.BtlMode.EquipBuffMapper(), dictionary));
      SelfChr = FSharpOption<Character>.Some(global::Pumpkin.ChrObjs.SelfChrDict[chrPlus.ChrName]);
      // The stat record comes from the same roster index used above, so BodyStats must stay in
      // roster order (setBodyStats builds it that way).
      SelfChr.Value.bodyStat = SaveData.BodyStats[SaveData.BtlChrIdx];
      // Balance and bone pressure are refilled to their maxima; the float attributes are truncated
      // to int.
      SelfChr.Value.bodyStatData.bal = (int)SelfChr.Value.attr(Attr.BalMax);
      SelfChr.Value.bodyStatData.bonePress = (int)SelfChr.Value.attr(Attr.BonePressMax);
      SelfChr.Value.bodyStatData.SecondCooldown.reset();
      setBodyAction(SelfChr.Value);
      // The fighter stays hidden here; setSelfInputOrAi later sets isShow when the fight begins.
      SelfChr.Value.hide();
    }

    /// <summary>
    /// Swaps the player's fighter in place: the new character takes the old one's position and
    /// facing, and the stats of every roster slot are kept.
    /// </summary>
    public static void swapSelfChr(int idx)
    {
      // Position and facing are read from the outgoing slot before the index changes, since
      // setSelfChr switches to another BodyStats entry.
      global::Pumpkin.BodyStat bodyStat = SaveData.BodyStats[SaveData.BtlChrIdx];
      global::UnityEngine.Vector3 vector = bodyStat.NextPosition;
      bool flag = bodyStat.FwdRightFlag;
      SelfChr.Value.hide();
      SaveData.BtlChrIdx = idx;
      // setSelfChr clamps the index, so an idx past the roster lands on the last character and
      // that character inherits the position.
      setSelfChr();
      global::Pumpkin.BodyStat bodyStat2 = SaveData.BodyStats[SaveData.BtlChrIdx];
      bodyStat2.nextPos = vector;
      bodyStat2.isFwdRight = flag;
      // The transform is moved right away so the new fighter appears where the old one stood
      // rather than at its stored position.
      SelfChr.Value.bodyTfsData.rootTf.position = bodyStat2.NextPosition;
      // Facing right keeps the identity rotation; facing left turns the root 180 degrees around
      // the vertical axis.
      SelfChr.Value.bodyTfsData.rootTf.rotation = (bodyStat2.FwdRightFlag ? global::UnityEngine.Quaternion.identity : global::UnityEngine.Quaternion.Euler(0.0f, 180.0f, 0.0f));
    }

    public static void setBodyStats()
    {
      // One fresh default BodyStat per roster character, in roster order, each holding its
      // ChrPlus; setSelfChr and swapSelfChr index this array by BtlChrIdx.
      SaveData.BodyStats = Utils.op_BarGreaterGreater<global::Pumpkin.ChrPlus, global::Pumpkin.BodyStat>(SaveData.btlChrs(), new global::Pumpkin.BtlMode.ChrToBodyStatMapper());
    }

    /// <summary>
    /// Resets per-battle state and loads the first roster character; it must run before
    /// setTarChrCore and setSelfTar, which read SelfChr.
    /// </summary>
    public static void setBtlData()
    {
      DistanceLimits.BtlTime = 0.0f;
      // Event effects are cleared in game mode 0, and in mode 1 only on the first tower map, so
      // they carry over between later tower maps.
      if (SaveData.GameMode == 0 || (SaveData.GameMode == 1 && SaveData.TowerMapIdx == 0))
      {
        SaveData.EvtEffects.Clear();
      }
      // Hides all template characters so none of them stays visible during the battle.
      global::Microsoft.FSharp.Collections.SeqModule.Iterate<global::Pumpkin.Character>(new global::Pumpkin.BtlMode.HideTemplateChrAction(), global::Pumpkin.ChrObjs.ChrTmplts.Values);
      // Only mode 0 resets the room index and copies the map level and difficulty into
      // DistanceLimits.
      if (SaveData.GameMode == 0)
      {
        SaveData.RoomIdx = 0;
        DistanceLimits.MapLv = SaveData.Maps[SaveData.MapIdx].level;
        DistanceLimits.DiffLv = SaveData.Difficulty;
      }
      // Every battle starts with the first roster character.
      SaveData.BtlChrIdx = 0;
      setBodyStats();
      // With an empty roster no player fighter is set, and SelfChr keeps its earlier value.
      if (SaveData.BodyStats.Length > 0)
      {
        setSelfChr();
      }
    }

    /// <summary>
    /// Builds the four loading tasks for a map, in this order: map functions, the battle characters
    /// named in btlNames, the characters of the map's battle rooms, then the three-step map setup
    /// in MapLoadTask.
    /// </summary>
    public static global::Pumpkin.Task[] btlModeTasks(global::Pumpkin.MapInfo map, string[] btlNames)
    {
      global::Pumpkin.Task task = MapMod.loadFuncsTask(map.mapName);
      // Distinct removes repeated names so each character set is loaded once; the true flag marks
      // these as the named battle characters, as opposed to the room characters below.
      global::Pumpkin.Task task1 = ChrObjs.loadFuncsTask(global::Microsoft.FSharp.Collections.ArrayModule.Distinct<string>(btlNames), true);
      // Only battle rooms pass the filter, so the "" fallback in BattleRoomItemSelector never
      // reaches this list.
      string[] roomChrNames = global::Microsoft.FSharp.Collections.ArrayModule.Distinct<string>(Utils.op_BarGreaterGreater<Pumpkin.RoomObj, string>(Utils.filter<Pumpkin.RoomObj>().Invoke(new global::Pumpkin.BtlMode.IsBattleRoomPredicate()).Invoke(map.roomList), new global::Pumpkin.BtlMode.BattleRoomItemSelector()));
      Pumpkin.Task task2 = global::Pumpkin.ChrObjs.loadFuncsTask(roomChrNames, false);
      // MapLoadTask handles steps 0, 1 and 2, matching the count of 3 given here.
      Pumpkin.Task task3 = global::Pumpkin.Utils.updFuncsTask(3, new global::Pumpkin.BtlMode.MapLoadTask(map));
      return new global::Pumpkin.Task[] { task, task1, task2, task3 };
    }

    /// <summary>
    /// Shows the player's fighter and chooses who drives it: with an automatic-crystal gift the AI
    /// fights and the keys are locked, otherwise the normal key handler is used with no player AI.
    /// </summary>
    internal static void setSelfInputOrAi()
    {
      // Hooks equipment skills up to the current pair; the hook checks that both fighters exist
      // before it applies anything.
      DistanceLimits.SetEquipAttrFunc = new global::Pumpkin.BtlMode.ApplyEquipSkillAction();
      SelfChr.Value.bodyStatData.isShow = true;
      // Both Crystal_Auto and Crystal_AutoSuper count as the automatic gift here.
      if (global::Microsoft.FSharp.Collections.ArrayModule.Exists<BodyGift>(new global::Pumpkin.BtlMode.IsCrystalAutoGiftPredicate(), SelfChr.Value.bodyStatData.ChrPlusData.BodyGiftList))
      {
        // isCrazy false keeps the soul-attack key working in the locked handler, so only its other
        // keys raise alerts.
        setBtlInpf2(false, SelfChr.Value);
        // The player's AI uses the crazy decision function built from the player side's Rational
        // equipment attribute.
        global::Pumpkin.AiObj aiObj1 = crazyAi(SelfChr.Value, true);
        aiObj1.crudAtk(SelfChr.Value, TarChr.Value);
        SelfAi = FSharpOption<AiObj>.Some(aiObj1);
      }
      else
      {
        setBtlInpf(SelfChr.Value, TarChr.Value);
        // None makes AiUpdateAction fall back to the default AI's step answers for the player.
        SelfAi = null;
      }
    }

    /// <summary>
    /// Copies the stored AI template for this character but swaps in the crazyChrAi decision
    /// function, driven by the equipment Rational attribute of the player's or the enemy's side.
    /// All other AI fields are kept unchanged.
    /// </summary>
    internal static global::Pumpkin.AiObj crazyAi(Character chr, bool isPlayer)
    {
      global::Pumpkin.AiObj aiObj = AiObj.crud(chr.name);
      return new global::Pumpkin.AiObj(EnemyAI.crazyChrAi(DistanceLimits.equipAttr(isPlayer, Attr.Rational)), aiObj.AtkList, aiObj.MaxDisAvg, aiObj.WalkCooldown, aiObj.RollCooldown, aiObj.TurnCooldown, aiObj.TargetStatOpt, aiObj.AtkAnswerOpt, aiObj.TarRollHorFlag, aiObj.NextAttackTime, aiObj.AtkResultList, aiObj.FakeEnabled, aiObj.FakeStart, aiObj.NotParryFlag, aiObj.FirstTimeLeft, aiObj.AtkCooldownMap);
    }

    /// <summary>
    /// A crazed player character loses its keys to the crazy AI until the Crazy element wears off.
    /// </summary>
    internal static void setSelfInCrazy()
    {
      // isCrazy true also blocks the soul-attack key, so every watched key only raises the lock
      // alert.
      setBtlInpf2(true, SelfChr.Value);
      SelfAi = FSharpOption<AiObj>.Some(crazyAi(SelfChr.Value, true));
    }

    internal static void setTarInCrazy()
    {
      // The enemy gets the crazy decision function driven by the enemy side's Rational attribute
      // (isPlayer false).
      TarAi = FSharpOption<AiObj>.Some(crazyAi(TarChr.Value, false));
    }

    internal static void setTarAi()
    {
      // Restores the enemy's plain AI template; used when the enemy is first set and by
      // AiToggleAction.
      TarAi = FSharpOption<AiObj>.Some(AiObj.crud(TarChr.Value.name));
    }

    /// <summary>
    /// Asks the combo timer to count the current attack and remembers it, so that the same attack
    /// cannot extend the combo again.
    /// </summary>
    internal static void combo()
    {
      ComboAtkName = SelfChr.Value.bodyStatData.AtkNameTuple;
      // ComboTimerTask consumes this flag on its next run, extending the window and counting one
      // more combo step.
      IsCombo = true;
    }

    /// <summary>
    /// Registers every skill used in this fight with SkillMod, then picks input or AI for the
    /// player and sets the room's minimum distance; the enemy must already be set by setTarChrCore.
    /// </summary>
    public static void setSelfTar()
    {
      // Keeps only attack names that have a skill option, i.e. magic attacks.
      FSharpFunc<global::System.Tuple<string, FSharpOption<string>>[], global::System.Tuple<string, FSharpOption<string>>[]> magicFilter = Utils.filter<global::System.Tuple<string, FSharpOption<string>>>().Invoke(new global::Pumpkin.BtlMode.ComposedAtkPredicate(new global::Pumpkin.BtlMode.AtkOptionSelector(), new global::Pumpkin.BtlMode.IsSomeStringPredicate()));
      // Turns each remaining name into its skill string; the filter above ensures GetValue never
      // sees None.
      FSharpFunc<global::System.Tuple<string, FSharpOption<string>>[], string[]> skillNameMap = Utils.map<global::System.Tuple<string, FSharpOption<string>>, string>().Invoke(new global::Pumpkin.BtlMode.ComposedAtkNameSelector(new global::Pumpkin.BtlMode.AtkOptionGetter(), new global::Pumpkin.BtlMode.StringOptionValueGetter()));
      // Filter then map: for player attacks [("a", None), ("b", Some "fire")] and enemy attacks
      // [("c", Some "fire"), ("d", Some "ice")] the result is ["fire"] and ["fire", "ice"].
      FSharpFunc<global::System.Tuple<string, FSharpOption<string>>[], string[]> func = new global::Pumpkin.BtlMode.ComposedAtkArrayMapper(magicFilter, skillNameMap);
      string[] selfSkills = func.Invoke(Utils.op_BarGreaterGreater<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>, global::System.Tuple<string, FSharpOption<string>>>(SelfAtks, new global::Pumpkin.BtlMode.AtkTupleNameSelector()));
      // The player's and the enemy's skill names are joined; duplicates are removed later.
      string[] skills = Utils.op_PlusPlus<string>(selfSkills, func.Invoke(Utils.toArray<global::System.Tuple<string, FSharpOption<string>>>().Invoke(TarChr.Value.aniClipsData.attacksByName.Keys)));
      Microsoft.FSharp.Core.FSharpOption<Pumpkin.Element> enemyEleBuff = DistanceLimits.TarChrBuff;
      FSharpFunc<string[], string[]> func2;
      // The extra skill is added only when the enemy buff is the element with underlying value
      // 100.
      if (enemyEleBuff != null && (int)enemyEleBuff.Value == 100)
      {
        func2 = new global::Pumpkin.BtlMode.PrefixFootAdder("十字柱");
      }
      else
      {
        func2 = new global::Pumpkin.BtlMode.IdentityArrayFunc();
      }
      // Another fixed skill is always added before Distinct, so it is registered even when neither
      // side has magic attacks.
      global::Pumpkin.SkillMod.Add(global::Microsoft.FSharp.Collections.ArrayModule.Distinct<string>(Utils.addFoot<string>("坚韧", func2.Invoke(skills))));
      setSelfInputOrAi();
      // The room's minimum distance is the smaller of the two characters' own minimum distances.
      global::Pumpkin.Room.MinDis = global::System.Math.Min(SelfChr.Value.chrBase.minDistance, TarChr.Value.chrBase.minDistance);
    }

    /// <summary>
    /// Makes the named enemy the target: only it is shown, it may get an elemental buff with effect
    /// objects, its HP, balance and bone pressure are filled, and its AI and body actions are
    /// installed.
    /// </summary>
    public static void setTarChrCore(string name)
    {
      // Shows the matching enemy and hides every other one, so an earlier target does not stay on
      // screen.
      global::Microsoft.FSharp.Collections.SeqModule.Iterate<global::System.Collections.Generic.KeyValuePair<string, global::Pumpkin.Character>>(new global::Pumpkin.BtlMode.ShowTarChrByName(name), global::Pumpkin.ChrObjs.TarChrDict);
      global::Pumpkin.Character chr = global::Pumpkin.ChrObjs.TarChrDict[name];
      bool isCaveRoom = global::Pumpkin.FSharpFunc.isCaveRoom.Invoke(null);
      global::Microsoft.FSharp.Core.FSharpOption<global::Pumpkin.Element> tarChrBuff;
      // These four enemies never get a buff.
      if (name == "gold0" || name == "gold1" || name == "demon" || name == "goat")
      {
        tarChrBuff = null;
      }
      else if (name == "mummy2" || name == "scout2" || (SaveData.Difficulty >= DistanceLimits.Scout2Diff && SaveData.RoomIdx == SaveData.EnemyEleBuffRoomIdx))
      {
        FSharpFunc<global::System.Tuple<Utils.ChcsObj<Element>, Utils.ChcsObj<Element>>, Utils.ChcsObj<Element>> chooser;
        // Cave rooms use the second choice set from the enemy's entry and other rooms use the
        // first.
        if (isCaveRoom)
        {
          chooser = new global::Pumpkin.BtlMode.SecondChcsSelector();
        }
        else
        {
          chooser = new global::Pumpkin.BtlMode.FirstChcsSelector();
        }
        // rdm draws the element from the chosen set.
        tarChrBuff = FSharpOption<Element>.Some(chooser.Invoke(global::Pumpkin.EnemyEleBuffMod.ChrDict[name]).rdm);
      }
      else
      {
        tarChrBuff = null;
      }
      // The buff is stored globally before use; setSelfTar reads it later to decide on the extra
      // skill.
      DistanceLimits.TarChrBuff = tarChrBuff;
      FSharpOption<Element> tarChrBuff2 = DistanceLimits.TarChrBuff;
      if (tarChrBuff2 != null)
      {
        Element element = tarChrBuff2.Value;
        // The effect object names are the element's enum name after a fixed prefix.
        string buffName = Utils.enumStr<Element>(element);
        UnityEngine.GameObject gameObject = EffectPlayer.getOneObj("buff" + buffName);
        // The buff effect is parented to the upper chest and zeroed, so it follows that bone
        // exactly.
        gameObject.transform.SetParent(chr.bodyTfsData.upperChestTf);
        gameObject.transform.localPosition = UnityEngine.Vector3.zero;
        gameObject.transform.localEulerAngles = UnityEngine.Vector3.zero;
        gameObject.gameObject.SetActive(true);
        UnityEngine.GameObject gameObject2 = EffectPlayer.getOneObj("light" + buffName);
        gameObject2.transform.SetParent(chr.bodyTfsData.rootTf);
        // The light effect sits one unit above the character's root.
        gameObject2.transform.localPosition = UnityEngine.Vector3.up;
        gameObject2.gameObject.SetActive(true);
      }
      TarChr = FSharpOption<Character>.Some(global::Pumpkin.ChrObjs.TarChrDict[name]);
      // HP is set to the truncated HpMax attribute, and the same value is saved as hpMax so they
      // agree at the start of the fight.
      int num = (int)TarChr.Value.attr(Attr.HpMax);
      TarChr.Value.bodyStatData.setHp(num);
      TarChr.Value.bodyStatData.ChrPlusData.hpMax = num;
      TarChr.Value.bodyStatData.bal = (int)TarChr.Value.attr(Attr.BalMax);
      TarChr.Value.bodyStatData.bonePress = (int)TarChr.Value.attr(Attr.BonePressMax);
      // The enemy's AI is reset to its plain template, which undoes any crazy AI left from an
      // earlier fight.
      setTarAi();
      setBodyAction(TarChr.Value);
    }

    /// <summary>
    /// Decides whether the current attack may extend the combo. Repeating the exact combo attack
    /// (same name and same option) never does. Any other normal attack always does. A magic attack
    /// does unless its skill is magic only.
    /// </summary>
    public static bool notSameAni()
    {
      global::System.Tuple<string, FSharpOption<string>> atkName = SelfChr.Value.bodyStatData.AtkNameTuple;
      bool flag;
      // Both parts must match; the option is compared with F# structural equality, so None equals
      // None. With ComboAtkName ("slash", None), the attack ("slash", None) gives false,
      // ("thrust", None) gives true, and ("slash", Some "fire") goes on to the magic check.
      if (string.Equals(atkName.Item1, ComboAtkName.Item1) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer, atkName.Item2, ComboAtkName.Item2))
      {
        flag = false;
      }
      else
      {
        if (FSharpOption<string>.get_IsNone(atkName.Item2))
        {
          return true;
        }
        // For a skill attack the result is the inverse of the skill's magic-only flag in
        // SkillDataDict.
        flag = !DistanceLimits.SkillDataDict[atkName.Item2.Value].magicOnlyFlag;
      }
      return flag;
    }

    /// <summary>
    /// Installs the battle's per-tick logic and combo hooks; call it once, since each call wraps
    /// the AniAction callbacks again and would run the combo logic once more per event.
    /// </summary>
    public static void init()
    {
      // Fallback AI built from a fixed template name, used only for the step answers given to a
      // player with no AI.
      var defAi = AiObj.crud("knightA0");
      // Registers the per-tick battle update in slot 0 of the input task list.
      InputAuthMod.task(0, new global::Pumpkin.BtlMode.AiUpdateAction(defAi));
      FSharpFunc<Unit, Unit> onAtkBoth = AniAction.OnAtkBoth;
      // Each hook captures the callback already installed and runs it before the combo logic, so
      // earlier handlers keep working.
      AniAction.OnAtkBoth = new BtlMode.ComboOnAtkBothHandler(onAtkBoth);
      FSharpFunc<bool, Unit> onAtkBoth2 = AniAction.OnAtked;
      AniAction.OnAtked = new BtlMode.ComboOnAtkedHandler(onAtkBoth2);
      FSharpFunc<bool, Unit> onAtkBoth3 = AniAction.OnGoodParried;
      AniAction.OnGoodParried = new BtlMode.ComboOnParriedHandler(onAtkBoth3);
      FSharpFunc<bool, Unit> onAtkBoth4 = AniAction.OnDge;
      AniAction.OnDge = new BtlMode.ComboOnDgeHandler(onAtkBoth4);
      FSharpFunc<bool, Unit> onAtkBoth5 = AniAction.OnParry;
      AniAction.OnParry = new BtlMode.ComboOnParryHandler(onAtkBoth5);
      // Starts the combo timer, which runs as a separate task from the per-tick battle update.
      Task task = Utils.excute<Task>(Utils.task(new BtlMode.ComboTimerTask()));
    }


    [global::System.Serializable]
    internal sealed class EmptyStringHandler : FSharpFunc<string, Unit>
    {
      [DebuggerNonUserCode]
      internal EmptyStringHandler()
      {
      }

      /// <summary>
      /// Ignores the message; this handler has the shape of OpenAlertUi and shows nothing.
      /// </summary>
      public override Unit Invoke(string x)
      {
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class EmptyIntHandler : FSharpFunc<int, Unit>
    {
      [DebuggerNonUserCode]
      internal EmptyIntHandler()
      {
      }

      /// <summary>
      /// Ignores the code; this handler has the shape of OpenAlertUiCrazy and shows nothing.
      /// </summary>
      public override Unit Invoke(int x)
      {
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ShowCrossPillarSkill : FSharpFunc<global::UnityEngine.Vector3, Unit>
    {
      [DebuggerNonUserCode]
      internal ShowCrossPillarSkill()
      {
      }

      /// <summary>
      /// Ignores the position and shows the fixed skill on the current enemy, so TarChr must be
      /// Some when this runs.
      /// </summary>
      public override Unit Invoke(global::UnityEngine.Vector3 x)
      {
        SkillMod.showSkill(BtlMode.TarChr.Value, "十字柱");
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class RunEmptyUnitAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal RunEmptyUnitAction()
      {
      }

      /// <summary>
      /// Forwards the unit value to Utils.empf and returns unit.
      /// </summary>
      public override Unit Invoke(Microsoft.FSharp.Core.Unit a)
      {
        Utils.empf<Microsoft.FSharp.Core.Unit>(a);
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class DodgeCheckAction : FSharpFunc<Character, Unit>
    {
      /// <summary>
      /// Side flag passed on to OnDge unchanged.
      /// </summary>
      public bool isSelf;

      [DebuggerNonUserCode]
      internal DodgeCheckAction(bool isSelf)
      {
        this.isSelf = isSelf;
      }

      public override Unit Invoke(Character x)
      {
        // Only an opponent in an attack animation triggers OnDge; otherwise nothing happens and
        // null (unit) is returned.
        return (x.bodyStatData.CurrentAnimation.typeKind == AnimationType.Atk) ? Pumpkin.AniAction.OnDge.Invoke(isSelf) : null;
      }
    }

    /// <summary>
    /// Lowers the bash failure counter when the parrying side is the player and the attacker's
    /// attack was a bash.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BashFailCounter : FSharpFunc<Character, Unit>
    {
      /// <summary>
      /// The attacker, whose BashFlag is checked.
      /// </summary>
      public Character x;

      [DebuggerNonUserCode]
      internal BashFailCounter(Character x)
      {
        this.x = x;
      }

      public override Unit Invoke(Character y)
      {
        // y is the parrying fighter; an enemy parry never changes the player's counter.
        if (y.playerFlag && x.bodyStatData.BashFlag)
        {
          SaveData.BashFailCnt = SaveData.BashFailCnt - 1;
        }

        return null;
      }
    }

    /// <summary>
    /// Lowers the stab failure counter when the player parried an attack whose main clip AniEvtMod
    /// counts as a stab.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StabFailCounter : FSharpFunc<Character, Unit>
    {
      public Character x;

      [DebuggerNonUserCode]
      internal StabFailCounter(Character x)
      {
        this.x = x;
      }

      public override Unit Invoke(Character y)
      {
        if (y.playerFlag && global::Pumpkin.AniEvtMod.isStab(x.bodyStatData.CurrentAnimation.mainAnimClip.name))
        {
          SaveData.StabFailCnt = SaveData.StabFailCnt - 1;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ParryResultHandler : FSharpFunc<Character, Unit>
    {
      /// <summary>
      /// Side flag passed to OnParry.
      /// </summary>
      public bool isSelf;

      /// <summary>
      /// The parrying fighter, handed to the failure counters to decide whether the player parried.
      /// </summary>
      public FSharpOption<Character> defChr;

      [DebuggerNonUserCode]
      internal ParryResultHandler(bool isSelf, FSharpOption<Character> defChr)
      {
        this.isSelf = isSelf;
        this.defChr = defChr;
      }

      public override Unit Invoke(Character x)
      {
        // Nothing happens unless the attacker x is in an attack animation.
        if (x.bodyStatData.CurrentAnimation.typeKind == AnimationType.Atk)
        {
          Pumpkin.AniAction.OnParry.Invoke(isSelf);
          // The counters are only lowered while above zero, so a successful parry never drives
          // them below zero from here.
          if (SaveData.BashFailCnt > 0)
          {
            global::Microsoft.FSharp.Core.OptionModule.Iterate<Pumpkin.Character>(new global::Pumpkin.BtlMode.BashFailCounter(x), defChr);
          }

          if (SaveData.StabFailCnt > 0)
          {
            global::Microsoft.FSharp.Core.OptionModule.Iterate<Pumpkin.Character>(new global::Pumpkin.BtlMode.StabFailCounter(x), defChr);
          }

          return null;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ResetAttackAndPlay : FSharpFunc<AniObj, Unit>
    {
      /// <summary>
      /// Character whose attack flags are cleared before every non-attack animation.
      /// </summary>
      public Character chr;

      [DebuggerNonUserCode]
      internal ResetAttackAndPlay(Character chr)
      {
        this.chr = chr;
      }

      public override Unit Invoke(AniObj x)
      {
        // Clearing these flags first keeps bash, inspire and crystal effects from an interrupted
        // attack away from the next animation.
        chr.bodyStatData.isAtk = false;
        chr.bodyStatData.isBash = false;
        chr.bodyStatData.isInspire = false;
        chr.bodyStatData.isCrystal = false;
        // Non-attack animations are played with no skill option.
        AniAction.playAni(chr, x, null);
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class PlayIdleAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayIdleAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
      {
        // Most non-attack actions turn off rotation; only step back and roll turn it on.
        chr.bodyStatData.isRot = false;
        // The first Idle clip is used and also becomes the default animation to return to.
        AniObj aniObj = chr.aniClipsData.otherByType[AnimationType.Idle][0];
        chr.bodyStatData.defAniObj = aniObj;
        return notAtkPlayf.Invoke(aniObj);
      }
    }

    [global::System.Serializable]
    internal sealed class PlayDirectionalIdle : FSharpFunc<bool, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayDirectionalIdle(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      /// <summary>
      /// Plays one of two idle variants depending on isFwd and makes it the default animation.
      /// </summary>
      public override Unit Invoke(bool isFwd)
      {
        chr.bodyStatData.isRot = false;
        IDictionary<AnimationType, AniObj[]> aniDict = chr.aniClipsData.otherByType;
        // The animation type is picked by raw enum value; isFwd true selects 10 and false selects
        // 13.
        int value = isFwd ? 10 : 13;
        AniObj aniObj = aniDict[(AnimationType)value][0];
        chr.bodyStatData.defAniObj = aniObj;
        return notAtkPlayf.Invoke(aniObj);
      }
    }

    [global::System.Serializable]
    internal sealed class PlayParryAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayParryAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
      {
        chr.bodyStatData.isRot = false;
        // A random Parry clip is played, then the parry check runs for this character's side.
        notAtkPlayf.Invoke(Utils.rdmEle<AniObj>(chr.aniClipsData.otherByType[AnimationType.Parry]));
        // playerFlag serves as isSelf, so a player parry checks the enemy's attack and an enemy
        // parry checks the player's.
        BtlMode.checkParry(chr.playerFlag);
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class PlayBlockAction : FSharpFunc<bool, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayBlockAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(bool isFwd)
      {
        chr.bodyStatData.isRot = false;
        IDictionary<AnimationType, AniObj[]> aniDict = chr.aniClipsData.otherByType;
        // Block direction is picked by raw enum value: 70 for isFwd, 71 otherwise.
        int value = isFwd ? 70 : 71;
        notAtkPlayf.Invoke(aniDict[(AnimationType)value][0]);
        // The demon character also enters its shadow state on block, dodge, step back, roll and
        // back roll.
        if (string.Equals(chr.name, "demon"))
        {
          AniAction.inShadow(chr);
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class PlayDodgeAction : FSharpFunc<bool, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayDodgeAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(bool isRight)
      {
        chr.bodyStatData.isRot = false;
        IDictionary<AnimationType, AniObj[]> aniDict = chr.aniClipsData.otherByType;
        // Dodge direction by raw enum value: 73 for right, 72 for left.
        int value = isRight ? 73 : 72;
        notAtkPlayf.Invoke(aniDict[(AnimationType)value][0]);
        if (string.Equals(chr.name, "demon"))
        {
          AniAction.inShadow(chr);
        }

        // The dodge check runs after the animation starts, so OnDge sees the new animation already
        // playing.
        BtlMode.checkDge(chr.playerFlag);
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class PlayStepBackAction : FSharpFunc<Unit, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayStepBackAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
      {
        // Step back is one of the two actions that turns rotation on.
        chr.bodyStatData.isRot = true;
        notAtkPlayf.Invoke(chr.aniClipsData.otherByType[AnimationType.StepBwd][0]);
        if (string.Equals(chr.name, "demon"))
        {
          AniAction.inShadow(chr);
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class PlayRollAction : FSharpFunc<bool, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayRollAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(bool isRight)
      {
        // A player roll breaks the combo at once: window, pending flag, last attack name and count
        // are all reset.
        if (chr.playerFlag)
        {
          BtlMode.ComboTimeRem = 0.0f;
          BtlMode.IsCombo = false;
          BtlMode.ComboAtkName = new global::System.Tuple<string, FSharpOption<string>>("", null);
          DistanceLimits.ComboCnt = 0;
        }

        chr.bodyStatData.isRot = true;
        IDictionary<AnimationType, AniObj[]> aniDict = chr.aniClipsData.otherByType;
        // Roll direction by raw enum value: 63 for right, 62 for left.
        int value = isRight ? 63 : 62;
        notAtkPlayf.Invoke(aniDict[(AnimationType)value][0]);
        if (string.Equals(chr.name, "demon"))
        {
          AniAction.inShadow(chr);
        }

        // A roll also counts as a dodge if the opponent is attacking.
        BtlMode.checkDge(chr.playerFlag);
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class PlayRollBackAction : FSharpFunc<Unit, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayRollBackAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
      {
        chr.bodyStatData.isRot = false;
        notAtkPlayf.Invoke(chr.aniClipsData.otherByType[AnimationType.RollBwd][0]);
        if (string.Equals(chr.name, "demon"))
        {
          AniAction.inShadow(chr);
        }

        // A back roll counts as a dodge too.
        BtlMode.checkDge(chr.playerFlag);
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class PlayExplosionAction : FSharpFunc<Unit, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayExplosionAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
      {
        chr.bodyStatData.isRot = false;
        notAtkPlayf.Invoke(chr.aniClipsData.otherByType[AnimationType.Explosion][0]);
        // Records the fixed event label after the explosion clip starts.
        Utils.forRecord("肉体爆炸");
        return null;
      }
    }

    /// <summary>
    /// Starts a named attack with its level, setting the attack flags that decide bash, inspire,
    /// element and crystal effects before the animation plays.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExecuteAttackAction : FSharpFunc<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>, Unit>
    {
      public Character chr;

      [DebuggerNonUserCode]
      internal ExecuteAttackAction(Character chr)
      {
        this.chr = chr;
      }

      public override Unit Invoke(global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int> tupledArg)
      {
        global::System.Tuple<string, FSharpOption<string>> atkName = tupledArg.Item1;
        int atkLv = tupledArg.Item2;
        // An attack name the character has no clip for is logged and ignored, leaving every flag
        // as it was.
        if (!chr.aniClipsData.attacksByName.ContainsKey(atkName))
        {
          Utils.dLogEr<global::System.Tuple<string, FSharpOption<string>>>(atkName);
          return null;
        }

        AniObj ani = chr.aniClipsData.attacksByName[atkName];
        chr.bodyStatData.isAtk = true;
        chr.bodyStatData.atkName = atkName;
        // The attack counts as elemental when either the Element or BuffValue attribute is above
        // 0.01, so tiny float leftovers do not count.
        chr.bodyStatData.isEle = chr.attr(Attr.Element) > 0.01f || chr.attr(Attr.BuffValue) > 0.01f;
        // The next attack time is set two seconds from now.
        chr.bodyStatData.atkNextTime = UnityEngine.Time.time + 2.0f;

        chr.bodyStatData.isRot = false;
        // A normal attack has no skill option; only normal attacks can bash or be the inspire
        // attack.
        if (FSharpOption<string>.get_IsNone(atkName.Item2))
        {
          // The bash chance is the character's BashChc plus its side's equipment BashChc, for
          // example 0.1 plus 0.05 passes 0.15 to Utils.chc.
          bool isBash = Utils.chc(chr.attr(Attr.BashChc) + DistanceLimits.equipAttr(chr.playerFlag, Attr.BashChc));
          // The inspire flag is set only when the name equals the character's InspireAttack.
          bool isInspire = string.Equals(atkName.Item1, chr.bodyStatData.ChrPlusData.InspireAttack);
          chr.bodyStatData.normalAtkLv = atkLv;
          chr.bodyStatData.isBash = isBash;
          chr.bodyStatData.isInspire = isInspire;
        }
        else
        {
          // A skill attack clears bash and inspire and stores its level as the magic level.
          chr.bodyStatData.isBash = false;
          chr.bodyStatData.isInspire = false;
          chr.bodyStatData.magicAtkLv = atkLv;
        }

        IDictionary<global::System.Tuple<string, FSharpOption<string>>, AtkPlus> atkDict = Pumpkin.AtkPlusMod.AiAtksDict[chr.name];
        // The crystal flag needs an entry for this attack under the character's name with a
        // crystalValue above zero; a missing entry counts as no crystal.
        chr.bodyStatData.isCrystal = (atkDict.ContainsKey(atkName) && atkDict[atkName].crystalValue > 0);
        // The skill option is passed to playAni, so skill attacks play with their skill.
        AniAction.playAni(chr, ani, atkName.Item2);
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class StringEqualsPredicate : FSharpFunc<string, bool>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public string x;

      [DebuggerNonUserCode]
      internal StringEqualsPredicate(string x)
      {
        this.x = x;
      }

      public override bool Invoke(string y)
      {
        // Ordinal string equality with the captured name.
        return string.Equals(this.x, y);
      }
    }

    [global::System.Serializable]
    internal sealed class ClipNameInListPredicate : FSharpFunc<global::UnityEngine.AnimationClip, bool>
    {
      public string[] names;

      [DebuggerNonUserCode]
      internal ClipNameInListPredicate(string[] names)
      {
        this.names = names;
      }

      /// <summary>
      /// True when the clip's name appears in the names list.
      /// </summary>
      public override bool Invoke(global::UnityEngine.AnimationClip b)
      {
        FSharpFunc<string, bool> func = new global::Pumpkin.BtlMode.StringEqualsPredicate(b.name);
        return Utils.exists<string>().Invoke(func).Invoke(names);
      }
    }

    [global::System.Serializable]
    internal sealed class BoolEqualsPredicate : FSharpFunc<bool, bool>
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public bool x;

      [DebuggerNonUserCode]
      internal BoolEqualsPredicate(bool x)
      {
        this.x = x;
      }

      public override bool Invoke(bool y)
      {
        return this.x == y;
      }
    }

    [global::System.Serializable]
    internal sealed class NotMatchingClipPredicate : FSharpFunc<AniObj, bool>
    {
      public string[] names;

      [DebuggerNonUserCode]
      internal NotMatchingClipPredicate(string[] names)
      {
        this.names = names;
      }

      /// <summary>
      /// True when none of this animation's clips is in the list of currently playing clip names.
      /// </summary>
      public override bool Invoke(AniObj a)
      {
        // Each clip is mapped to whether it is playing, and the animation is kept only if none
        // are.
        bool[] src = Utils.op_BarGreaterGreater<global::UnityEngine.AnimationClip, bool>(a.clipArray, new global::Pumpkin.BtlMode.ClipNameInListPredicate(names));
        return !Utils.exists<bool>().Invoke(new global::Pumpkin.BtlMode.BoolEqualsPredicate(true)).Invoke(src);
      }
    }

    /// <summary>
    /// Plays a random hit animation, which may skip animations already playing.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PlayRandomMoveAction : FSharpFunc<global::System.Tuple<bool, bool>, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayRandomMoveAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(global::System.Tuple<bool, bool> tupledArg)
      {
        // Only the first tuple item is read; it chooses between the filtered list and the forward
        // hit list.
        bool isFiltered = tupledArg.Item1;
        chr.bodyStatData.isRot = false;
        // Names of the clips the animator is playing right now.
        string[] playingNames = chr.antrData.ActiveClipNameFunc.Invoke(null);
        AniObj[] array;
        if (isFiltered)
        {
          // Hit animations whose clips are already playing are left out, so the same hit does not
          // restart on itself.
          array = Utils.filter<AniObj>().Invoke(new BtlMode.NotMatchingClipPredicate(playingNames)).Invoke(chr.aniClipsData.hitObjects);
        }
        else
        {
          array = chr.aniClipsData.hitFwdObjects;
        }

        // If the chosen list is empty, for example because every hit animation is playing, the
        // full hit list is used.
        AniObj[] anis = (array.Length == 0) ? chr.aniClipsData.hitObjects : array;
        return notAtkPlayf.Invoke(Utils.rdmEle<AniObj>(anis));
      }
    }

    [global::System.Serializable]
    internal sealed class StringMatchPredicate : FSharpFunc<string, bool>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public string x;

      [DebuggerNonUserCode]
      internal StringMatchPredicate(string x)
      {
        this.x = x;
      }

      public override bool Invoke(string y)
      {
        // Same test as StringEqualsPredicate, kept as a separate class for the random-attack path.
        return string.Equals(this.x, y);
      }
    }

    [global::System.Serializable]
    internal sealed class ClipNameInListSecondPredicate : FSharpFunc<global::UnityEngine.AnimationClip, bool>
    {
      public string[] names;

      [DebuggerNonUserCode]
      internal ClipNameInListSecondPredicate(string[] names)
      {
        this.names = names;
      }

      public override bool Invoke(global::UnityEngine.AnimationClip b)
      {
        FSharpFunc<string, bool> func = new global::Pumpkin.BtlMode.StringMatchPredicate(b.name);
        return Utils.exists<string>().Invoke(func).Invoke(names);
      }
    }

    [global::System.Serializable]
    internal sealed class BoolEqualsSecondPredicate : FSharpFunc<bool, bool>
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public bool x;

      [DebuggerNonUserCode]
      internal BoolEqualsSecondPredicate(bool x)
      {
        this.x = x;
      }

      public override bool Invoke(bool y)
      {
        return this.x == y;
      }
    }

    [global::System.Serializable]
    internal sealed class NotMatchingClipSecondPredicate : FSharpFunc<AniObj, bool>
    {
      public string[] names;

      [DebuggerNonUserCode]
      internal NotMatchingClipSecondPredicate(string[] names)
      {
        this.names = names;
      }

      /// <summary>
      /// Same rule as NotMatchingClipPredicate: true when none of the animation's clips is playing.
      /// </summary>
      public override bool Invoke(AniObj a)
      {
        bool[] src = Utils.op_BarGreaterGreater<global::UnityEngine.AnimationClip, bool>(a.clipArray, new global::Pumpkin.BtlMode.ClipNameInListSecondPredicate(names));
        return !Utils.exists<bool>().Invoke(new global::Pumpkin.BtlMode.BoolEqualsSecondPredicate(true)).Invoke(src);
      }
    }

    /// <summary>
    /// Plays a random hand animation for the left or right hand, preferring ones not already
    /// playing.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PlayRandomAttackAction : FSharpFunc<bool, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayRandomAttackAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(bool isL)
      {
        AniObj[] anis = isL ? chr.aniClipsData.lHandParryObjects : chr.aniClipsData.rHandParryObjects;
        // A character without hand-parry animations on that side uses its hit animations.
        if (anis.Length == 0)
        {
          anis = chr.aniClipsData.hitObjects;
        }
        string[] playingNames = chr.antrData.ActiveClipNameFunc.Invoke(null);
        AniObj[] array = Utils.filter<AniObj>().Invoke(new BtlMode.NotMatchingClipSecondPredicate(playingNames)).Invoke(anis);
        // If every candidate is playing, one is picked from the unfiltered list anyway, so
        // something always plays.
        if (array.Length > 0)
        {
          return notAtkPlayf.Invoke(Utils.rdmEle<AniObj>(array));
        }

        return notAtkPlayf.Invoke(Utils.rdmEle<AniObj>(anis));
      }
    }

    [global::System.Serializable]
    internal sealed class PlayStunAction : FSharpFunc<Unit, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayStunAction(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(Microsoft.FSharp.Core.Unit unitVar0)
      {
        chr.bodyStatData.isRot = false;
        // The first Stun clip is played and becomes the default animation.
        AniObj aniObj = chr.aniClipsData.otherByType[AnimationType.Stun][0];
        chr.bodyStatData.defAniObj = aniObj;
        return notAtkPlayf.Invoke(aniObj);
      }
    }

    [global::System.Serializable]
    internal sealed class PlayAniTypWithLog : FSharpFunc<AnimationType, Unit>
    {
      public Character chr;

      public FSharpFunc<AniObj, Unit> notAtkPlayf;

      [DebuggerNonUserCode]
      internal PlayAniTypWithLog(Character chr, FSharpFunc<AniObj, Unit> notAtkPlayf)
      {
        this.chr = chr;
        this.notAtkPlayf = notAtkPlayf;
      }

      public override Unit Invoke(AnimationType aniTyp)
      {
        // Logs the requested type and every available type; a type the character lacks makes the
        // lookup below fail right after these logs.
        Utils.dLog<AnimationType>(aniTyp);
        global::System.Collections.Generic.ICollection<AnimationType> key = chr.aniClipsData.otherByType.Keys;
        Utils.dLogs<AnimationType>(key);
        chr.bodyStatData.isRot = false;
        AniObj aniObj = chr.aniClipsData.otherByType[aniTyp][0];
        Utils.dLog<int>(0);
        // The default animation is set to the relaxed idle, not to the type being played, so the
        // character returns to relaxed idle afterwards.
        chr.bodyStatData.defAniObj = chr.aniClipsData.otherByType[AnimationType.RlxIdle][0];
        Utils.dLog<int>(1);
        return notAtkPlayf.Invoke(aniObj);
      }
    }

    [global::System.Serializable]
    internal sealed class SetDefaultAniAction : FSharpFunc<AnimationType, Unit>
    {
      public Character chr;

      [DebuggerNonUserCode]
      internal SetDefaultAniAction(Character chr)
      {
        this.chr = chr;
      }

      /// <summary>
      /// Changes only the default animation, without playing anything.
      /// </summary>
      public override Unit Invoke(AnimationType aniTyp)
      {
        chr.bodyStatData.isRot = false;
        chr.bodyStatData.defAniObj = chr.aniClipsData.otherByType[aniTyp][0];
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class InputNotEqualsPredicate : FSharpFunc<GameInput.InputType, bool>
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public GameInput.InputType x;

      [DebuggerNonUserCode]
      internal InputNotEqualsPredicate(GameInput.InputType x)
      {
        this.x = x;
      }

      public override bool Invoke(GameInput.InputType y)
      {
        // True for every input type other than the captured one.
        return this.x != y;
      }
    }

    [global::System.Serializable]
    internal sealed class IsCrystalAutoGift : FSharpFunc<global::Pumpkin.BodyGift, bool>
    {
      [DebuggerNonUserCode]
      internal IsCrystalAutoGift()
      {
      }

      public override bool Invoke(global::Pumpkin.BodyGift x)
      {
        // Only Crystal_Auto matches here, not Crystal_AutoSuper, so a player with only the Super
        // gift gets code 2 below instead of 1.
        return x == BodyGift.Crystal_Auto;
      }
    }

    [global::System.Serializable]
    internal sealed class HandleCrazyInput : FSharpFunc<GameInput.InputType, Unit>
    {
      public Character selfChr;

      /// <summary>
      /// Shared across one pass over the watched inputs so that at most one alert fires per tick.
      /// </summary>
      public FSharpRef<bool> flag;

      [DebuggerNonUserCode]
      internal HandleCrazyInput(Character selfChr, FSharpRef<bool> flag)
      {
        this.selfChr = selfChr;
        this.flag = flag;
      }

      public override Unit Invoke(GameInput.InputType x)
      {
        // The first pressed input clears the flag; pressing several keys in one tick still gives
        // one alert and one error sound.
        if (this.flag.contents && GameInput.CheckInput(x))
        {
          this.flag.contents = false;
          // Alert code 0 when the crazy buff is on, 1 for the automatic-crystal gift, 2 otherwise.
          if (selfChr.isBuffOn(global::Pumpkin.Element.Crazy))
          {
            BtlMode.OpenAlertUiCrazy.Invoke(0);
          }
          else if (global::Microsoft.FSharp.Collections.ArrayModule.Exists<BodyGift>(new global::Pumpkin.BtlMode.IsCrystalAutoGift(), selfChr.bodyStatData.ChrPlusData.BodyGiftList))
          {
            BtlMode.OpenAlertUiCrazy.Invoke(1);
          }
          else
          {
            BtlMode.OpenAlertUiCrazy.Invoke(2);
          }

          SoundEffects.playGo("error");
          return null;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class PlayerInputAction : FSharpFunc<Microsoft.FSharp.Core.Unit, Unit>
    {
      public bool isCrazy;

      public Character selfChr;

      public GameInput.InputType[] Arr;

      [DebuggerNonUserCode]
      internal PlayerInputAction(bool isCrazy, Character selfChr, GameInput.InputType[] Arr)
      {
        this.isCrazy = isCrazy;
        this.selfChr = selfChr;
        this.Arr = Arr;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        // Input is ignored while the fighter cannot act.
        if (selfChr.bodyStatData.canAction)
        {
          // When not crazy, the soul-attack key still works and is handled before any alert.
          if (!isCrazy && selfChr.bodyStatData.canAction && GameInput.CheckInput(GameInput.InputType.SoulAtk))
          {
            BtlMode.soulAtk(selfChr);
            return null;
          }

          // A fresh flag each tick allows one alert per tick.
          FSharpRef<bool> flag = new FSharpRef<bool>(true);
          GameInput.InputType[] Arr = this.Arr;
          return Utils.iter<GameInput.InputType>().Invoke(new global::Pumpkin.BtlMode.HandleCrazyInput(selfChr, flag)).Invoke(Arr);
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class AtkIndexSelector : FSharpFunc<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>, int>
    {
      [DebuggerNonUserCode]
      internal AtkIndexSelector()
      {
      }

      public override int Invoke(global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int> tupledArg)
      {
        // Returns the attack's level.
        return tupledArg.Item2;
      }
    }

    [global::System.Serializable]
    internal sealed class AtkNameSelector : FSharpFunc<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>, global::System.Tuple<string, FSharpOption<string>>>
    {
      [DebuggerNonUserCode]
      internal AtkNameSelector()
      {
      }

      public override global::System.Tuple<string, FSharpOption<string>> Invoke(global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int> tupledArg)
      {
        return tupledArg.Item1;
      }
    }

    [global::System.Serializable]
    internal sealed class AtkNameMatcher : FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, bool>
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public global::System.Tuple<string, FSharpOption<string>> x;

      [DebuggerNonUserCode]
      internal AtkNameMatcher(global::System.Tuple<string, FSharpOption<string>> x)
      {
        this.x = x;
      }

      public override bool Invoke(global::System.Tuple<string, FSharpOption<string>> y)
      {
        global::System.Collections.IEqualityComparer genericEqualityComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer;
        // Matches on both the name and the skill option, with None equal to None.
        return string.Equals(x.Item1, y.Item1) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(genericEqualityComparer, x.Item2, y.Item2);
      }
    }

    [global::System.Serializable]
    internal sealed class ComposedAtkMatcher : FSharpFunc<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>, bool>
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>, global::System.Tuple<string, FSharpOption<string>>> func1;

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, bool> func2;

      [DebuggerNonUserCode]
      internal ComposedAtkMatcher(FSharpFunc<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>, global::System.Tuple<string, FSharpOption<string>>> func1, FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }

      public override bool Invoke(global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int> x)
      {
        // Applies func1 to the attack entry, then func2 to its result.
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }

    /// <summary>
    /// The normal key handler. It checks keys in a fixed priority order (parry, attack, soul
    /// attack, roll, dodge, steps, walking, stop) and acts on the first match only.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SelfActionInputHandler : FSharpFunc<Microsoft.FSharp.Core.Unit, Unit>
    {
      public Character tarChr;

      public Character selfChr;

      [DebuggerNonUserCode]
      internal SelfActionInputHandler(Character tarChr, Character selfChr)
      {
        this.tarChr = tarChr;
        this.selfChr = selfChr;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        if (selfChr.bodyStatData.canAction)
        {
          if (selfChr.bodyStatData.canAction && GameInput.CheckInput(GameInput.InputType.Parry))
          {
            // Parry input plays the block action, which takes precedence over every other key that
            // tick.
            return selfChr.bodyActionData.BlockCallback.Invoke(null);
          }

          if (selfChr.bodyStatData.canAction && GameInput.CheckInput(GameInput.InputType.Atk))
          {
            AniObj aniObj = selfChr.bodyStatData.CurrentAnimation;
            // During an attack a new attack is accepted only after part of the current one has
            // played; earlier presses are dropped.
            if (aniObj.typeKind == AnimationType.Atk)
            {
              float cur = selfChr.bodyStatData.ProgressValue / aniObj.mainInfo.Duration;
              // Crystal and inspire attacks must reach 70% and others 55%. For a 1.0 s attack at
              // 0.6 s a normal attack can chain but a crystal attack cannot.
              float def = (selfChr.bodyStatData.CrystalFlag || selfChr.bodyStatData.InspireFlag) ? 0.7f : 0.55f;
              if (cur < def)
              {
                return null;
              }
            }

            AtkNameMatcher isComboAtk = new global::Pumpkin.BtlMode.AtkNameMatcher(BtlMode.ComboAtkName);
            // The inspire attack may trigger once the combo count reaches InspireAtkStartComboCnt
            // and the last counted attack is SelfAtks[AtkCnt - 1], the final attack of the chain.
            bool isLastAtk = DistanceLimits.ComboCnt >= DistanceLimits.InspireAtkStartComboCnt && isComboAtk.Invoke(BtlMode.SelfAtks[DistanceLimits.AtkCnt - 1].Item1);
            if (isLastAtk && Utils.chc(selfChr.attr(Attr.InspireChc) + DistanceLimits.equipAttr(true, Attr.InspireChc)))
            {
              // The inspire attack uses the integer average of all attack levels; levels 2, 3 and
              // 3 give 8 / 3 = 2.
              int avgLv = Utils.op_BarGreaterGreater<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>, int>(BtlMode.SelfAtks, new global::Pumpkin.BtlMode.AtkIndexSelector()).Sum() / BtlMode.SelfAtks.Length;
              return selfChr.bodyActionData.AttackCallback.Invoke(new global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>(new global::System.Tuple<string, FSharpOption<string>>(selfChr.bodyStatData.ChrPlusData.InspireAttack, null), avgLv));
            }

            int atkIdx;
            // With no combo yet, or right after the inspire attack, the chain restarts from the
            // first attack.
            if (isComboAtk.Invoke(new global::System.Tuple<string, FSharpOption<string>>("", null)) || isComboAtk.Invoke(new global::System.Tuple<string, FSharpOption<string>>(selfChr.bodyStatData.ChrPlusData.InspireAttack, null)))
            {
              atkIdx = 0;
            }
            else
            {
              int comboIdx = Utils.findIndex<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>>().Invoke(new global::Pumpkin.BtlMode.ComposedAtkMatcher(new global::Pumpkin.BtlMode.AtkNameSelector(), isComboAtk)).Invoke(BtlMode.SelfAtks);
              // Otherwise the next attack follows the last counted one and wraps at AtkCnt - 1;
              // with AtkCnt 4, index 1 leads to 2 and index 3 back to 0.
              atkIdx = (comboIdx >= DistanceLimits.AtkCnt - 1) ? 0 : comboIdx + 1;
            }

            return selfChr.bodyActionData.AttackCallback.Invoke(BtlMode.SelfAtks[atkIdx]);
          }

          if (selfChr.bodyStatData.canAction && GameInput.CheckInput(GameInput.InputType.SoulAtk))
          {
            BtlMode.soulAtk(selfChr);
            return null;
          }

          if (selfChr.bodyStatData.canAction && GameInput.CheckInput(GameInput.InputType.Roll))
          {
            // A roll goes ahead only if AniAction.canRoll allows it against the target; its
            // direction comes from EnemyAI.rollDgeRight.
            if (AniAction.canRoll(selfChr, tarChr))
            {
              return selfChr.bodyActionData.RollCallback.Invoke(EnemyAI.rollDgeRight(tarChr));
            }

            // A refused roll clears the roll cooldown so the key can be pressed again right away,
            // then plays the error sound and the distance alert.
            GameInput.cleanRollCd();
            SoundEffects.playGo("error");
            return BtlMode.OpenAlertUi.Invoke("距离过远");
          }

          if (selfChr.bodyStatData.canAction && GameInput.CheckInput(GameInput.InputType.Dge))
          {
            return selfChr.bodyActionData.StepHorCallback.Invoke(EnemyAI.rollDgeRight(tarChr));
          }

          // Step while walking the way the fighter faces gives the forward step; the mirrored case
          // follows.
          if (selfChr.bodyStatData.canAction && GameInput.CheckInput(GameInput.InputType.WalkRight) && selfChr.bodyStatData.FwdRightFlag && GameInput.CheckInput(GameInput.InputType.Step))
          {
            return selfChr.bodyActionData.StepCallback.Invoke(true);
          }

          if (selfChr.bodyStatData.canAction && GameInput.CheckInput(GameInput.InputType.WalkLeft) && !selfChr.bodyStatData.FwdRightFlag && GameInput.CheckInput(GameInput.InputType.Step))
          {
            return selfChr.bodyActionData.StepCallback.Invoke(true);
          }

          if (selfChr.bodyStatData.canAction && GameInput.CheckInput(GameInput.InputType.Step))
          {
            // Step pressed during a back step turns into a back roll if the character has one.
            if (selfChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.StepBwd && selfChr.aniClipsData.otherByType.ContainsKey(AnimationType.RollBwd))
            {
              return selfChr.bodyActionData.RollBwdCallback.Invoke(null);
            }

            return selfChr.bodyActionData.StepCallback.Invoke(false);
          }

          // Walking right is allowed only while z stays below the room distance minus a 0.001
          // margin, so the fighter stops at the far edge.
          if (GameInput.CheckInput(GameInput.InputType.WalkRight) && selfChr.bodyTfsData.rootTf.position.z < global::Pumpkin.Room.Distance - 0.001f)
          {
            // Facing right makes the right key a forward walk; facing left makes it a backward
            // walk.
            Tuple<AnimationType, AnimationType> value = selfChr.bodyStatData.FwdRightFlag ?
                                          new Tuple<AnimationType, AnimationType>(AnimationType.WalkFwd, AnimationType.WalkBwd) :
                                          new Tuple<AnimationType, AnimationType>(AnimationType.WalkBwd, AnimationType.WalkFwd);
            AnimationType otherWalk = value.Item2;
            AnimationType walk = value.Item1;
            // The walk becomes the default animation even when the walk is not restarted below.
            selfChr.bodyActionData.SetDefAnimationObjCallback.Invoke(walk);
            // Walking starts only from no animation or from the opposite walk, so a walk already
            // playing is not restarted every tick.
            if (selfChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.NA || selfChr.bodyStatData.CurrentAnimation.typeKind == otherWalk)
            {
              return selfChr.bodyActionData.WalkCallback.Invoke(walk == AnimationType.WalkFwd);
            }

            return null;
          }

          // Walking left stops just above z = 0.
          if (GameInput.CheckInput(GameInput.InputType.WalkLeft) && selfChr.bodyTfsData.rootTf.position.z > 0.001f)
          {
            Tuple<AnimationType, AnimationType> value2 = selfChr.bodyStatData.FwdRightFlag ?
                                           new Tuple<AnimationType, AnimationType>(AnimationType.WalkBwd, AnimationType.WalkFwd) :
                                           new Tuple<AnimationType, AnimationType>(AnimationType.WalkFwd, AnimationType.WalkBwd);
            AnimationType otherWalk2 = value2.Item2;
            AnimationType walk2 = value2.Item1;
            selfChr.bodyActionData.SetDefAnimationObjCallback.Invoke(walk2);
            if (selfChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.NA || selfChr.bodyStatData.CurrentAnimation.typeKind == otherWalk2)
            {
              return selfChr.bodyActionData.WalkCallback.Invoke(walk2 == AnimationType.WalkFwd);
            }

            return null;
          }

          // The walk conditions are rebuilt, with the same bounds, to see whether either walk is
          // in effect.
          bool walkingRight = GameInput.CheckInput(GameInput.InputType.WalkRight) && selfChr.bodyTfsData.rootTf.position.z < global::Pumpkin.Room.Distance - 0.001f;
          bool notWalking = !walkingRight && !(GameInput.CheckInput(GameInput.InputType.WalkLeft) && selfChr.bodyTfsData.rootTf.position.z > 0.001f);
          // With no walk in effect and a walk animation still playing, the fighter returns to
          // idle; this also happens when it reaches an edge.
          if (notWalking && (selfChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.WalkFwd || selfChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.WalkBwd))
          {
            return selfChr.bodyActionData.IdleCallback.Invoke(null);
          }

          return null;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class HideSelfChrAction : FSharpFunc<KeyValuePair<string, Character>, Unit>
    {
      [DebuggerNonUserCode]
      internal HideSelfChrAction()
      {
      }

      public override Unit Invoke(KeyValuePair<string, Character> x)
      {
        // Hides one player character from the dictionary.
        x.Value.hide();
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class EquipByIndexSelector : FSharpFunc<int, EquipPlus>
    {
      [DebuggerNonUserCode]
      internal EquipByIndexSelector()
      {
      }

      public override EquipPlus Invoke(int x)
      {
        // Turns an equipment index from the roster character into the equipment object.
        return global::Pumpkin.SaveData.Equips[x];
      }
    }

    [global::System.Serializable]
    internal sealed class NonMagicEquipPredicate : FSharpFunc<EquipPlus, bool>
    {
      [DebuggerNonUserCode]
      internal NonMagicEquipPredicate()
      {
      }

      public override bool Invoke(EquipPlus x)
      {
        // Keeps equipment that is not magic-defense, counted toward physical defense.
        return !x.isMagicDef;
      }
    }

    [global::System.Serializable]
    internal sealed class EquipValueSelector : FSharpFunc<EquipPlus, int>
    {
      [DebuggerNonUserCode]
      internal EquipValueSelector()
      {
      }

      public override int Invoke(EquipPlus x)
      {
        // Physical defense value of one piece.
        return x.defense;
      }
    }

    [global::System.Serializable]
    internal sealed class MagicEquipPredicate : FSharpFunc<EquipPlus, bool>
    {
      [DebuggerNonUserCode]
      internal MagicEquipPredicate()
      {
      }

      public override bool Invoke(EquipPlus x)
      {
        return x.isMagicDef;
      }
    }

    [global::System.Serializable]
    internal sealed class EquipPowerSelector : FSharpFunc<EquipPlus, int>
    {
      [DebuggerNonUserCode]
      internal EquipPowerSelector()
      {
      }

      public override int Invoke(EquipPlus x)
      {
        // Also returns the defense field, so magic defense totals the same field over
        // magic-defense pieces.
        return x.defense;
      }
    }

    [global::System.Serializable]
    internal sealed class EquipDictBuilder : FSharpFunc<EquipPlus, Unit>
    {
      public global::System.Collections.Generic.Dictionary<global::System.Tuple<string, int>, global::System.Tuple<EquipPlus, int>> dict;

      [DebuggerNonUserCode]
      internal EquipDictBuilder(global::System.Collections.Generic.Dictionary<global::System.Tuple<string, int>, global::System.Tuple<EquipPlus, int>> dict)
      {
        this.dict = dict;
      }

      /// <summary>
      /// Keeps the highest-level piece for each skill; with pieces of the same skill at levels 2
      /// and 4 only the level 4 piece remains, and on equal levels the first one seen stays.
      /// </summary>
      public override Unit Invoke(EquipPlus x)
      {
        if (dict.ContainsKey(x.skillData))
        {
          if (x.skillLevel > dict[x.skillData].Item2)
          {
            dict[x.skillData] = new global::System.Tuple<EquipPlus, int>(x, x.skillLevel);
            return null;
          }

          return null;
        }

        dict.Add(x.skillData, new global::System.Tuple<EquipPlus, int>(x, x.skillLevel));
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class EquipBuffMapper : FSharpFunc<global::System.Collections.Generic.KeyValuePair<global::System.Tuple<string, int>, global::System.Tuple<EquipPlus, int>>, global::System.Tuple<EquipPlus, Buff, float>>
    {
      [DebuggerNonUserCode]
      internal EquipBuffMapper()
      {
      }

      public override global::System.Tuple<EquipPlus, Buff, float> Invoke(global::System.Collections.Generic.KeyValuePair<global::System.Tuple<string, int>, global::System.Tuple<EquipPlus, int>> x)
      {
        global::System.Tuple<string, int> key = x.Key;
        // EquipSkillMod.info gives the skill's buff and its per-level values.
        global::System.Tuple<global::Pumpkin.Buff, float[]> tuple = global::Pumpkin.EquipSkillMod.info(key.Item1, key.Item2);
        float[] item = tuple.Item2;
        Buff item2 = tuple.Item1;
        // The stored skill level is used directly as the array index, so level 0 reads the first
        // value.
        return new global::System.Tuple<EquipPlus, Buff, float>(x.Value.Item1, item2, item[x.Value.Item2]);
      }
    }

    [global::System.Serializable]
    internal sealed class ChrToBodyStatMapper : FSharpFunc<global::Pumpkin.ChrPlus, global::Pumpkin.BodyStat>
    {
      [DebuggerNonUserCode]
      internal ChrToBodyStatMapper()
      {
      }

      public override global::Pumpkin.BodyStat Invoke(global::Pumpkin.ChrPlus x)
      {
        // A fresh default stat record holding its roster character.
        global::Pumpkin.BodyStat bodyStat = global::Pumpkin.BodyStat.CreateDefault(true);
        bodyStat.chrPlus = x;
        return bodyStat;
      }
    }

    [global::System.Serializable]
    internal sealed class HideTemplateChrAction : FSharpFunc<Character, Unit>
    {
      [DebuggerNonUserCode]
      internal HideTemplateChrAction()
      {
      }

      public override Unit Invoke(Character x)
      {
        x.hide();
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class IsBattleRoomPredicate : FSharpFunc<RoomObj, bool>
    {
      [DebuggerNonUserCode]
      internal IsBattleRoomPredicate()
      {
      }

      public override bool Invoke(RoomObj _arg1)
      {
        // Tag 1 is the battle-room case, the one BattleRoomItemSelector casts to RoomBattle.
        return _arg1.Tag == 1;
      }
    }

    [global::System.Serializable]
    internal sealed class BattleRoomItemSelector : FSharpFunc<RoomObj, string>
    {
      [DebuggerNonUserCode]
      internal BattleRoomItemSelector()
      {
      }

      public override string Invoke(RoomObj _arg2)
      {
        // Returns the battle room's item; any other room gives an empty string.
        if (_arg2.Tag == 1)
        {
          RoomObj.RoomBattle roomBattle = (RoomObj.RoomBattle)_arg2;
          return roomBattle.item;
        }

        return "";
      }
    }

    [global::System.Serializable]
    internal sealed class HideTarChrAction : FSharpFunc<Character, Unit>
    {
      [DebuggerNonUserCode]
      internal HideTarChrAction()
      {
      }

      public override Unit Invoke(Character x)
      {
        x.hide();
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class MapGoSetter : OptimizedClosures.FSharpFunc<int, RoomObj, Unit>
    {
      [DebuggerNonUserCode]
      internal MapGoSetter()
      {
      }

      /// <summary>
      /// Marks map entry i by its room: a battle item containing "goat" gets "2", an item exactly
      /// "demon" gets "1", other battle rooms keep their entry, and every non-battle room gets "0".
      /// </summary>
      public override Unit Invoke(int i, RoomObj x)
      {
        if (x.Tag == 1)
        {
          RoomObj.RoomBattle roomBattle = (RoomObj.RoomBattle)x;
          string item = roomBattle.item;
          if (item.Contains("goat"))
          {
            MapMod.MapGos[i] = new global::System.Tuple<string, FSharpOption<string>>("2", null);
            return null;
          }

          if (string.Equals(item, "demon"))
          {
            MapMod.MapGos[i] = new global::System.Tuple<string, FSharpOption<string>>("1", null);
            return null;
          }

          return null;
        }

        MapMod.MapGos[i] = new global::System.Tuple<string, FSharpOption<string>>("0", null);
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class MapLoadTask : FSharpFunc<int, Unit>
    {
      public global::Pumpkin.MapInfo map;

      [DebuggerNonUserCode]
      internal MapLoadTask(global::Pumpkin.MapInfo map)
      {
        this.map = map;
      }

      /// <summary>
      /// Runs one map setup step: 0 loads music, 1 sets map entries and hides enemies, 2 clears a
      /// character dictionary; any other step does nothing.
      /// </summary>
      public override Unit Invoke(int _arg3)
      {
        switch (_arg3)
        {
          case 0:
          {
            global::Pumpkin.Music.load(this.map);

            break;
          }

          case 1:
          {
            // On the hall2 map the per-room marks below overwrite entries that setMapGos has just
            // written.
            global::Pumpkin.MapMod.setMapGos(this.map);
            // All enemies are hidden so none shows until setTarChrCore shows the chosen one.
            global::Microsoft.FSharp.Collections.SeqModule.Iterate<global::Pumpkin.Character>(new global::Pumpkin.BtlMode.HideTarChrAction(), global::Pumpkin.ChrObjs.TarChrDict.Values);
            if (string.Equals(this.map.mapName, "hall2"))
            {
              global::Pumpkin.RoomObj[] roomObj = this.map.roomList;
              return global::Pumpkin.Utils.iteri<global::Pumpkin.RoomObj>().Invoke(new global::Pumpkin.BtlMode.MapGoSetter()).Invoke(roomObj);
            }

            break;
          }

          case 2:
          {
            global::Pumpkin.ChrObjs.clearAbDict();

            break;
          }
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ApplyEquipSkillAction : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal ApplyEquipSkillAction()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        // Applies equipment skills only when both fighters exist, so calling it before a fight is
        // harmless.
        if (BtlMode.SelfChr != null && BtlMode.TarChr != null)
        {
          global::Pumpkin.AniAction.setEquipSkill1(BtlMode.SelfChr.Value, BtlMode.TarChr.Value);
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class IsCrystalAutoGiftPredicate : FSharpFunc<global::Pumpkin.BodyGift, bool>
    {
      [DebuggerNonUserCode]
      internal IsCrystalAutoGiftPredicate()
      {
      }

      public override bool Invoke(global::Pumpkin.BodyGift x)
      {
        // Accepts both automatic-crystal gifts.
        return x == BodyGift.Crystal_Auto || x == BodyGift.Crystal_AutoSuper;
      }
    }

    [global::System.Serializable]
    internal sealed class CrazyModeSwitch : FSharpFunc<bool, Unit>
    {
      [DebuggerNonUserCode]
      internal CrazyModeSwitch()
      {
      }

      /// <summary>
      /// True puts the player into crazy mode; false does the same to the enemy.
      /// </summary>
      public override Unit Invoke(bool x)
      {
        if (x)
        {
          BtlMode.setSelfInCrazy();
        }
        else
        {
          BtlMode.setTarInCrazy();
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class AiToggleAction : FSharpFunc<bool, Unit>
    {
      [DebuggerNonUserCode]
      internal AiToggleAction()
      {
      }

      public override Unit Invoke(bool x)
      {
        // Acts only while both sides have an AI.
        bool flag = FSharpOption<global::Pumpkin.AiObj>.get_IsSome(BtlMode.SelfAi) && FSharpOption<global::Pumpkin.AiObj>.get_IsSome(BtlMode.TarAi);
        if (flag)
        {
          if (x)
          {
            // True re-runs the player's input or AI choice, which may drop the player AI; false
            // restores the enemy's plain AI.
            BtlMode.setSelfInputOrAi();
          }
          else
          {
            BtlMode.setTarAi();
          }

          return null;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class AtkOptionSelector : FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, FSharpOption<string>>
    {
      [DebuggerNonUserCode]
      internal AtkOptionSelector()
      {
      }

      public override FSharpOption<string> Invoke(global::System.Tuple<string, FSharpOption<string>> tupledArg)
      {
        return tupledArg.Item2;
      }
    }

    [global::System.Serializable]
    internal sealed class IsSomeStringPredicate : FSharpFunc<FSharpOption<string>, bool>
    {
      [DebuggerNonUserCode]
      internal IsSomeStringPredicate()
      {
      }

      public override bool Invoke(FSharpOption<string> option)
      {
        // Some is a non-null option, None is null.
        return option != null;
      }
    }

    [global::System.Serializable]
    internal sealed class ComposedAtkPredicate : FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, bool>
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, FSharpOption<string>> func1;

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpOption<string>, bool> func2;

      [DebuggerNonUserCode]
      internal ComposedAtkPredicate(FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, FSharpOption<string>> func1, FSharpFunc<FSharpOption<string>, bool> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }

      public override bool Invoke(global::System.Tuple<string, FSharpOption<string>> x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }

    [global::System.Serializable]
    internal sealed class AtkOptionGetter : FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, FSharpOption<string>>
    {
      [DebuggerNonUserCode]
      internal AtkOptionGetter()
      {
      }

      public override FSharpOption<string> Invoke(global::System.Tuple<string, FSharpOption<string>> tupledArg)
      {
        return tupledArg.Item2;
      }
    }

    [global::System.Serializable]
    internal sealed class StringOptionValueGetter : FSharpFunc<FSharpOption<string>, string>
    {
      [DebuggerNonUserCode]
      internal StringOptionValueGetter()
      {
      }

      public override string Invoke(FSharpOption<string> option)
      {
        // Throws on None, so the callers filter to Some first.
        return Microsoft.FSharp.Core.OptionModule.GetValue<string>(option);
      }
    }

    [global::System.Serializable]
    internal sealed class ComposedAtkNameSelector : FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, string>
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, FSharpOption<string>> func1;

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpOption<string>, string> func2;

      [DebuggerNonUserCode]
      internal ComposedAtkNameSelector(FSharpFunc<global::System.Tuple<string, FSharpOption<string>>, FSharpOption<string>> func1, FSharpFunc<FSharpOption<string>, string> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }

      public override string Invoke(global::System.Tuple<string, FSharpOption<string>> x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }

    [global::System.Serializable]
    internal sealed class ComposedAtkArrayMapper : FSharpFunc<global::System.Tuple<string, FSharpOption<string>>[], string[]>
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<string, FSharpOption<string>>[], global::System.Tuple<string, FSharpOption<string>>[]> func1;

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public FSharpFunc<global::System.Tuple<string, FSharpOption<string>>[], string[]> func2;

      [DebuggerNonUserCode]
      internal ComposedAtkArrayMapper(FSharpFunc<global::System.Tuple<string, FSharpOption<string>>[], global::System.Tuple<string, FSharpOption<string>>[]> func1, FSharpFunc<global::System.Tuple<string, FSharpOption<string>>[], string[]> func2)
      {
        this.func1 = func1;
        this.func2 = func2;
      }

      public override string[] Invoke(global::System.Tuple<string, FSharpOption<string>>[] x)
      {
        return this.func2.Invoke(this.func1.Invoke(x));
      }
    }

    [global::System.Serializable]
    internal sealed class AtkTupleNameSelector : FSharpFunc<global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int>, global::System.Tuple<string, FSharpOption<string>>>
    {
      [DebuggerNonUserCode]
      internal AtkTupleNameSelector()
      {
      }

      public override global::System.Tuple<string, FSharpOption<string>> Invoke(global::System.Tuple<global::System.Tuple<string, FSharpOption<string>>, int> tupledArg)
      {
        return tupledArg.Item1;
      }
    }

    [global::System.Serializable]
    internal sealed class PrefixFootAdder : FSharpFunc<string[], string[]>
    {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public string x;

      [DebuggerNonUserCode]
      internal PrefixFootAdder(string x)
      {
        this.x = x;
      }

      public override string[] Invoke(string[] arr)
      {
        // Adds the captured skill name to the array using Utils.addFoot.
        return Utils.addFoot<string>(this.x, arr);
      }
    }

    [global::System.Serializable]
    internal sealed class IdentityArrayFunc : FSharpFunc<string[], string[]>
    {
      [DebuggerNonUserCode]
      internal IdentityArrayFunc()
      {
      }

      public override string[] Invoke(string[] x)
      {
        // Returns the array unchanged, for use when no extra skill is needed.
        return Microsoft.FSharp.Core.Operators.Identity<string[]>(x);
      }
    }

    [global::System.Serializable]
    internal sealed class ShowTarChrByName : FSharpFunc<KeyValuePair<string, Character>, Unit>
    {
      public string name;

      [DebuggerNonUserCode]
      internal ShowTarChrByName(string name)
      {
        this.name = name;
      }

      public override Unit Invoke(KeyValuePair<string, Character> x)
      {
        // Shows the enemy whose key matches the name and hides every other one.
        bool flag = string.Equals(this.name, x.Key);
        if (flag)
        {
          x.Value.show();

          return null;
        }

        x.Value.hide();
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class SecondChcsSelector : FSharpFunc<global::System.Tuple<global::Pumpkin.Utils.ChcsObj<global::Pumpkin.Element>, global::Pumpkin.Utils.ChcsObj<Element>>, Pumpkin.Utils.ChcsObj<Element>>
    {
      [DebuggerNonUserCode]
      internal SecondChcsSelector()
      {
      }

      public override Pumpkin.Utils.ChcsObj<Element> Invoke(global::System.Tuple<Pumpkin.Utils.ChcsObj<Element>, Pumpkin.Utils.ChcsObj<Element>> tupledArg)
      {
        // Picks the second choice set, used in cave rooms.
        return tupledArg.Item2;
      }
    }

    [global::System.Serializable]
    internal sealed class FirstChcsSelector : FSharpFunc<global::System.Tuple<global::Pumpkin.Utils.ChcsObj<global::Pumpkin.Element>, global::Pumpkin.Utils.ChcsObj<Element>>, Pumpkin.Utils.ChcsObj<Element>>
    {
      [DebuggerNonUserCode]
      internal FirstChcsSelector()
      {
      }

      public override Pumpkin.Utils.ChcsObj<Element> Invoke(global::System.Tuple<Pumpkin.Utils.ChcsObj<Element>, Pumpkin.Utils.ChcsObj<Element>> tupledArg)
      {
        // Picks the first choice set, used outside cave rooms.
        return tupledArg.Item1;
      }
    }

    [global::System.Serializable]
    internal sealed class AiUpdateAction : FSharpFunc<Unit, Unit>
    {
      /// <summary>
      /// Template AI used only to give the player step answers when the player has no AI.
      /// </summary>
      public global::Pumpkin.AiObj DefAi;

      [DebuggerNonUserCode]
      internal AiUpdateAction(global::Pumpkin.AiObj DefAi)
      {
        this.DefAi = DefAi;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        // Nothing runs while IsAi is false.
        if (BtlMode.IsAi)
        {
          // A player AI drives the player first; with none, the default AI gives step answers, and
          // only when the player can act.
          if (FSharpOption<global::Pumpkin.AiObj>.get_IsSome(BtlMode.SelfAi) && FSharpOption<global::Pumpkin.Character>.get_IsSome(BtlMode.TarChr))
          {
            BtlMode.SelfAi.Value.upd(BtlMode.SelfChr.Value, BtlMode.TarChr.Value);
          }
          else if (FSharpOption<global::Pumpkin.Character>.get_IsSome(BtlMode.TarChr) && BtlMode.SelfChr.Value.bodyStatData.canAction)
          {
            this.DefAi.updStepHorAnswer(BtlMode.SelfChr.Value, BtlMode.TarChr.Value);
          }

          // The key handler runs every tick after the AI, so locked keys still raise their alerts.
          BtlMode.BltInpf.Invoke(null);
          // The enemy AI runs last, seeing the player's move from this tick.
          if (FSharpOption<global::Pumpkin.Character>.get_IsSome(BtlMode.TarChr) && FSharpOption<global::Pumpkin.AiObj>.get_IsSome(BtlMode.TarAi))
          {
            BtlMode.TarAi.Value.upd(BtlMode.TarChr.Value, BtlMode.SelfChr.Value);
          }

          return null;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ComboOnAtkBothHandler : FSharpFunc<Unit, Unit>
    {
      public FSharpFunc<Unit, Unit> f;

      [DebuggerNonUserCode]
      internal ComboOnAtkBothHandler(FSharpFunc<Unit, Unit> f)
      {
        this.f = f;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        // The original callback runs first; an attack then counts toward the combo only if
        // notSameAni allows it.
        f.Invoke(null);
        if (BtlMode.notSameAni())
        {
          BtlMode.combo();
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ComboOnAtkedHandler : FSharpFunc<bool, Unit>
    {
      public FSharpFunc<bool, Unit> f;

      [DebuggerNonUserCode]
      internal ComboOnAtkedHandler(FSharpFunc<bool, Unit> f)
      {
        this.f = f;
      }

      public override Unit Invoke(bool x)
      {
        this.f.Invoke(x);
        // x is passed through unchanged, and only false events can count toward the combo.
        if (!x && BtlMode.notSameAni())
        {
          BtlMode.combo();
          return null;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ComboOnParriedHandler : FSharpFunc<bool, Unit>
    {
      public FSharpFunc<bool, Unit> f;

      [DebuggerNonUserCode]
      internal ComboOnParriedHandler(FSharpFunc<bool, Unit> f)
      {
        this.f = f;
      }

      public override Unit Invoke(bool x)
      {
        this.f.Invoke(x);
        // A false good-parry marks the combo directly, skipping notSameAni and leaving
        // ComboAtkName unchanged.
        if (!x)
        {
          BtlMode.IsCombo = true;

          return null;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ComboOnDgeHandler : FSharpFunc<bool, Unit>
    {
      public FSharpFunc<bool, Unit> f;

      [DebuggerNonUserCode]
      internal ComboOnDgeHandler(FSharpFunc<bool, Unit> f)
      {
        this.f = f;
      }

      public override Unit Invoke(bool x)
      {
        // Dodges with x false can extend the combo, subject to notSameAni.
        this.f.Invoke(x);
        if (!x && BtlMode.notSameAni())
        {
          BtlMode.combo();
          return null;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ComboOnParryHandler : FSharpFunc<bool, Unit>
    {
      public FSharpFunc<bool, Unit> f;

      [DebuggerNonUserCode]
      internal ComboOnParryHandler(FSharpFunc<bool, Unit> f)
      {
        this.f = f;
      }

      public override Unit Invoke(bool x)
      {
        // Parries with x false can extend the combo, subject to notSameAni.
        this.f.Invoke(x);
        if (!x && BtlMode.notSameAni())
        {
          BtlMode.combo();

          return null;
        }

        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class ComboTimerTask : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal ComboTimerTask()
      {
      }

      /// <summary>
      /// Each tick it either counts a pending combo step or runs the window down, never both in the
      /// same tick.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {
        if (BtlMode.IsCombo)
        {
          // The window is the character's ComboTime times its equipment ComboTime, so 1.5 times
          // 1.2 gives 1.8 seconds.
          BtlMode.ComboTime = BtlMode.SelfChr.Value.attr(Attr.ComboTime) * DistanceLimits.equipAttr(true, Attr.ComboTime);
          BtlMode.ComboTimeRem = BtlMode.ComboTime;
          DistanceLimits.ComboCnt = DistanceLimits.ComboCnt + 1;
          // From the fourth counted step on, combo damage runs on every further step.
          if (DistanceLimits.ComboCnt >= 4)
          {
            ChrTutPannelFunc.RunComboDamage.Invoke(null);
          }

          // The pending flag is cleared so each combo event counts once.
          BtlMode.IsCombo = false;
          return null;
        }

        // Counting down only while time is left keeps an idle timer from going further negative.
        if (BtlMode.ComboTimeRem > 0.0f)
        {
          BtlMode.ComboTimeRem = BtlMode.ComboTimeRem - global::UnityEngine.Time.deltaTime;
          // When the window runs out, the last attack name and the count reset, so the next attack
          // starts a new chain.
          if (BtlMode.ComboTimeRem <= 0.0f)
          {
            BtlMode.IsCombo = false;
            BtlMode.ComboAtkName = new global::System.Tuple<string, FSharpOption<string>>("", null);
            DistanceLimits.ComboCnt = 0;

            return null;
          }
        }

        return null;
      }
    }
  }
}
