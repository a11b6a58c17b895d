/*
 * Holds battle-wide state in static fields and exposes AI helpers that read tables kept in
 * Bootstrap.AiTables. The AI helpers pick an attack's range, choose a roll-dodge side from the
 * target's current swing, find attack levels for player and non-player fighters, and pick crit
 * chances by room type. Small function-object classes act as the predicates and selectors passed
 * to F# array functions. C# runs the static constructor before any BattleDefaults member is first
 * used, so these fields start seeded and the shared handler slots start filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;

namespace Bootstrap {
  static class BattleDefaults {
    internal static FSharpFunc<String, Unit> OpenAlertUi;
    internal static FSharpFunc<int, Unit> OpenAlertUiCrazy;
    internal static bool IsAi;
    internal static Pumpkin.TaskArr InBtlModeTasks;
    internal static FSharpOption<Pumpkin.Character> SelfChr;
    internal static FSharpOption<Pumpkin.Character> TarChr;
    internal static Tuple<Tuple<String, FSharpOption<String>>, int>[]
        SelfAtks;
    internal static FSharpOption<Pumpkin.AiObj> SelfAi;
    internal static FSharpOption<Pumpkin.AiObj> TarAi;
    internal static FSharpFunc<Unit, Unit> BltInpf;
    internal static bool IsCombo;
    internal static Tuple<String, FSharpOption<String>> ComboAtkName;
    internal static float ComboTimeRem;
    internal static float ComboTime;
    internal static int Crystal;
    internal static int NeedCrystal;
    internal static Pumpkin.ColdTime CrystalCd;
    internal static int CounterC;

    /// <summary>
    /// Besides resetting its own fields, this assigns holyAtk, toCrazy and setAiAndInput on
    /// Pumpkin.FSharpFunc, so those slots are set when BattleDefaults is first touched.
    /// </summary>
    static BattleDefaults() {
      OpenAlertUi = new Pumpkin.BtlMode.EmptyStringHandler();
      OpenAlertUiCrazy = new Pumpkin.BtlMode.EmptyIntHandler();
      IsAi = false;
      InBtlModeTasks = new Pumpkin.TaskArr(new Pumpkin.Task[0]);
      // In F# a None option is represented by null, so SelfChr, TarChr, SelfAi and TarAi all start
      // as None.
      SelfChr = null;
      TarChr = null;
      Pumpkin.FSharpFunc.holyAtk = new Pumpkin.BtlMode.ShowCrossPillarSkill();
      SelfAtks =
          ArrayModule.Empty<Tuple<Tuple<String, FSharpOption<String>>, int>>();
      SelfAi = null;
      TarAi = null;
      BltInpf = new Pumpkin.BtlMode.RunEmptyUnitAction();
      IsCombo = false;
      // The combo name starts as a tuple of an empty name and None, not as null, so its Item1 and
      // Item2 can be read before any combo is set.
      ComboAtkName = new Tuple<String, FSharpOption<String>>("", null);
      ComboTimeRem = 0f;
      ComboTime = 0f;
      Crystal = 0;
      NeedCrystal = 0;
      // The crystal cooldown takes its length from DistanceLimits.CrystalCd.
      CrystalCd =
          new Pumpkin.ColdTime(Pumpkin.DistanceLimits.CrystalCd);
      Pumpkin.Utils.forRecord("肉体爆炸");
      Pumpkin.FSharpFunc.toCrazy = new Pumpkin.BtlMode.CrazyModeSwitch();
      Pumpkin.FSharpFunc.setAiAndInput = new Pumpkin.BtlMode.AiToggleAction();
    }
  }
}
namespace Pumpkin {
  public static class AI {
    #region Pg Property
    /// <summary>
    /// AtkFlag and Params hold no state of their own; reads and writes go straight to
    /// Bootstrap.AiTables.
    /// </summary>
    public static bool AtkFlag {
      get { return Bootstrap.AiTables.AtkFlag; }
      set { Bootstrap.AiTables.AtkFlag = value; }
    }
    public static float[] Params {
      get { return Bootstrap.AiTables.Params; }
    }
    #endregion

    public static ChrAiSettings DefChrAi {
      get { return Bootstrap.AiTables.DefChrAi; }
    }
    public static ChrAiSettings AtkChrAi {
      get { return Bootstrap.AiTables.AtkChrAi; }
    }

    // A crazed fighter acts on the aggressive profile; the Rational equipment attribute moves it
    // toward the default one (0 none, 1 all the way).
    public static ChrAiSettings crazyChrAi(float rational) {
      // Mathf.Lerp clamps rational to the range 0 to 1. Example: atkCnt 4 on the aggressive
      // profile and 2 on the default one with rational 0.25 gives 3.5, which the int cast
      // truncates to 3.
      ChrAiSettings a = AtkChrAi, d = DefChrAi;
      return new ChrAiSettings(Mathf.Lerp(a.dgeChcFactor, d.dgeChcFactor, rational), Mathf.Lerp(a.parryChcFactor, d.parryChcFactor, rational),
          Mathf.Lerp(a.parrySuccessRate, d.parrySuccessRate, rational), Mathf.Lerp(a.fakeChc, d.fakeChc, rational), Mathf.Lerp(a.ignoreChc, d.ignoreChc, rational),
          (int)Mathf.Lerp(a.atkCnt, d.atkCnt, rational), Mathf.Lerp(a.atkInterval, d.atkInterval, rational));
    }

    public static float maxDis(string chrName, AtkPlus aiAtk) {
      // An attack with a second name part (a special skill) uses its configured disMaxValue as is;
      // only plain attacks are derived from swing data.
      if (FSharpOption<String>.get_IsSome(aiAtk.nameTuple.Item2))
        return aiAtk.disMaxValue;
      else {
        FSharpOption<Tuple<float, Tuple<Vector3, Vector3>[][]>> oTpl_1 =
            AtkVecDataMod.TryGetAttackVector(chrName, aiAtk.nameTuple.Item1);
        // With no swing data for the attack, the reach defaults to 1.6. Example: a reach of 2.4
        // with Params[10] at 0.3 gives 2.1, and a disMaxValue of 3 keeps 2.1.
        var subable =
            (oTpl_1 != null ? oTpl_1.Value.Item1 - Params[10] : 1.6f);
        var extLen = Math.Min(subable, aiAtk.disMaxValue);
        // The floor keeps the result just above Room.MinDis, so even a short reach or a small
        // disMaxValue never returns a range at or below that minimum.
        return Math.Max(extLen, Room.MinDis + 0.05f);
      }
    }

    #region Pg Property
    internal static Quaternion Rot180 {
      get { return Bootstrap.AiTables.Rot180; }
    }
    #endregion

    /// <summary>
    /// Returns the first and last points of the swing segment for the target's current attack
    /// moment. It returns None when the target is not attacking, when no CheckAll event is still
    /// ahead, or when there is no vector data for the clip.
    /// </summary>
    internal static FSharpOption<Tuple<Vector3, Vector3>> atkPts(Character tar) {
      var aniObj = tar.bodyStatData.CurrentAnimation;
      if (aniObj.typeKind == AniTyp.Atk) {
        var aEvs = AniEvtMod.aniInfo(aniObj.mainAnimClip.name).Events;
        // Events are first narrowed to CheckAll ones, and then the first whose time is still ahead
        // of the current progress is found. Its index counts only CheckAll events and selects
        // which point list of the attack vector to use.
        var oIdx_1Tpl_2 = ArrayModule.TryFindIndex(
            new CheckAllTimeFilter(tar),
            Utils.filter<AniEvt>().Invoke(new IsCheckAllEvent()).Invoke(aEvs));
        if (oIdx_1Tpl_2 != null) {
          var idx_1Tpl_2 = oIdx_1Tpl_2.Value;
          // Only the clip key is checked here; the character name is used as an index directly.
          if (AtkVecDataMod.Dict[tar.name]
              .ContainsKey(aniObj.mainAnimClip.name)) {
            var bList = AtkVecDataMod.TryGetAttackVector(tar.name, aniObj.mainAnimClip.name)
                .Value.Item2[idx_1Tpl_2];
            var pt0 = bList[0].Item2;
            var pt1 = Utils.LastElement(bList).Item2;
            // When FwdRightFlag is false, both points are turned by Rot180 before being returned.
            var tpl_2 = tar.bodyStatData.FwdRightFlag
              ? new Tuple<Vector3, Vector3>(pt0, pt1)
              : new Tuple<Vector3, Vector3>(Rot180 * pt0, Rot180 * pt1);
            return FSharpOption<Tuple<Vector3, Vector3>>.Some(tpl_2);
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Example: facing right with pt0.x 1 and pt1.x 0 gives true, and the same points facing left
    /// give false.
    /// </summary>
    internal static bool isRight(bool isFwdRight, Vector3 pt0, Vector3 pt1) {
      var isLeft = pt0.x > pt1.x;
      if (isFwdRight)
        return isLeft;
      return !isLeft;
    }
    /// <summary>
    /// Without swing points from atkPts, the side comes from Utils.chc(0.5f).
    /// </summary>
    public static bool rollDgeRight(Character tar) {
      var oSwrd = atkPts(tar);
      if (oSwrd != null) {
        var swrd = oSwrd.Value;
        return isRight(tar.bodyStatData.FwdRightFlag, swrd.Item1, swrd.Item2);
      }
      return Utils.chc(0.5f);
    }

    #region Logic
    public static int playerAtkLv(ChrPlus chr, String atkName_0,
        FSharpOption<String> atkName_1) {
      // Asking with the character's own name and no second part gives the integer mean of all its
      // attack levels. Example: levels 2, 3, 5 give 10 / 3 = 3. An empty AttackList array divides by
      // zero.
      if (string.Equals(atkName_0, chr.ChrName) && atkName_1 == null) {
        var sum = Utils.op_BarGreaterGreater(chr.AttackList,
            new SecondItemSelector()).Sum();
        return sum / chr.AttackList.Length;
      }

      // Looks for an exact match on name and second part. ArrayModule.Find throws when no entry
      // matches, so every queried attack must be listed in AttackList.
      var aLv =
        ArrayModule.Find(new ComposedPredicate(new FirstItemSelector(),
            new MatchNameAndArg(new Tuple<String, FSharpOption<String>>(
                atkName_0, atkName_1))), chr.AttackList).Item2;
      return aLv;
    }
    /// <summary>
    /// Only the second name part matters here: a special skill listed in SpecSkillMod.DataDict
    /// ranks MapLv + 1, and anything else ranks 0.
    /// </summary>
    public static int notPlayerAtkLv<T>(T atkName_0,
        FSharpOption<String> atkName_1) {
      if (atkName_1 == null) {
        return 0;
      }

      var v =
        atkName_1.Value;
      if (SpecSkillMod.DataDict.ContainsKey(v))
        return DistanceLimits.MapLv + 1;
      return 0;
    }

    public static List<Tuple<Tuple<String, FSharpOption<String>>, float, float, float, FSharpRef<int>>>
        TempAtks0 {
      get {
        return Bootstrap.AiTables.TempAtks0;
      }
    }
    public static List<Tuple<Tuple<String, FSharpOption<String>>, float, float, float, FSharpRef<int>>>
        TempAtks1 {
      get {
        return Bootstrap.AiTables.TempAtks1;
      }
    }

    /// <summary>
    /// The cutoff depends on the room. In a cave room, only a critValue below -0.0001 zeroes the
    /// chance; elsewhere, only a critValue above 0.9 does. Example: critValue 1 returns
    /// critChanceValue in a cave and 0 outside.
    /// </summary>
    public static float atkChc(AtkPlus atkPlus) {
      if (FSharpFunc.isCaveRoom.Invoke(null)) {
        if (atkPlus.critValue < -0.0001f)
          return 0f;
        return atkPlus.critChanceValue;
      }

      if (atkPlus.critValue > 0.9f)
        return 0f;
      return atkPlus.critChanceValue;
    }
    #endregion

    /// <summary>
    /// Returns true while the target's animation progress is still before the event's time. It is
    /// applied only after IsCheckAllEvent filtering, so the throwing branch is reached only if a
    /// non-CheckAll event gets through.
    /// </summary>
    internal sealed class CheckAllTimeFilter : FSharpFunc<AniEvt, bool> {
      public Character Target;
      internal CheckAllTimeFilter(Character tar) {
        this.Target = tar;
      }
      public override bool Invoke(AniEvt aEv) {
        var ca = aEv as AniEvt.CheckAll;
        if (ca != null)
          return Target.bodyStatData.ProgressValue < ca.Item2;
        throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\AI.fs", 45, 131);
      }
    }
    internal sealed class IsCheckAllEvent : FSharpFunc<AniEvt, bool> {
      internal IsCheckAllEvent() {
      }
      public override bool Invoke(AniEvt aEv) {
        return aEv is AniEvt.CheckAll;
      }
    }
    /// <summary>
    /// Pulls the level out of an (attack name, level) entry, so playerAtkLv can sum the levels.
    /// </summary>
    internal sealed class SecondItemSelector
        : FSharpFunc<Tuple<Tuple<String, FSharpOption<String>>, int>, int> {
      internal SecondItemSelector() {
      }
      public override int Invoke(
          Tuple<Tuple<String, FSharpOption<String>>, int> tupledArg) {
        return tupledArg.Item2;
      }
    }
    /// <summary>
    /// Pulls the name tuple out of an (attack name, level) entry for ComposedPredicate.
    /// </summary>
    internal sealed class FirstItemSelector
        : FSharpFunc<Tuple<Tuple<String, FSharpOption<String>>, int>,
            Tuple<String, FSharpOption<String>>> {
      internal FirstItemSelector() {
      }
      public override Tuple<String, FSharpOption<String>> Invoke(
          Tuple<Tuple<String, FSharpOption<String>>, int> tupledArg) {
        return tupledArg.Item1;
      }
    }
    internal sealed class MatchNameAndArg
        : FSharpFunc<Tuple<String, FSharpOption<String>>, bool> {
      public Tuple<String, FSharpOption<String>> ExpectedAtk;
      internal MatchNameAndArg(Tuple<String, FSharpOption<String>> x) {
        this.ExpectedAtk = x;
      }
      /// <summary>
      /// Both parts must match. object.Equals on two None options compares null with null and
      /// returns true, so a plain attack matches a plain entry.
      /// </summary>
      public override bool Invoke(Tuple<String, FSharpOption<String>> y) {
        if (string.Equals(ExpectedAtk.Item1, y.Item1))
          return object.Equals(ExpectedAtk.Item2, y.Item2);
        return false;
      }
    }
    /// <summary>
    /// Applies the key selector and then the predicate, so ArrayModule.Find can test only the name
    /// tuple of each (name, level) entry.
    /// </summary>
    internal sealed class ComposedPredicate
        : FSharpFunc<Tuple<Tuple<String, FSharpOption<String>>, int>, bool> {
      public FSharpFunc<Tuple<Tuple<String, FSharpOption<String>>, int>,
          Tuple<String, FSharpOption<String>>> KeySelector;
      public FSharpFunc<Tuple<String, FSharpOption<String>>, bool> KeyPredicate;
      internal ComposedPredicate(
          FSharpFunc<Tuple<Tuple<String, FSharpOption<String>>, int>,
              Tuple<String, FSharpOption<String>>> keySelector,
          FSharpFunc<Tuple<String, FSharpOption<String>>, bool> keyPredicate) {
        this.KeySelector = keySelector;
        this.KeyPredicate = keyPredicate;
      }
      public override bool Invoke(
          Tuple<Tuple<String, FSharpOption<String>>, int> x) {
        return KeyPredicate.Invoke(KeySelector.Invoke(x));
      }
    }
  }
}
