/*
 * Implements a debug test menu that resets save data into a known state and lets function keys
 * change a fight while it runs. run opens the menu and registers HandleKeyInput with InputAuthMod
 * at level 100, the same value Open writes to NeedAuth. Each call of HandleKeyInput polls the
 * keys. When the menu is on, it reads the selected row of Idx and goes to the title, an ossuary
 * test or a battle test. Both tests call baseInit first. IsOn and IsNoDmg live in
 * Bootstrap.SessionState, so every part of this class sees the same flags. The small nested
 * classes are FSharpFunc objects passed to Utils.iter, Utils.forDo, OptionModule.Iterate, BackMod
 * and LoadingPannel.
 */
namespace Pumpkin {
  using System;
  using System.Linq;
  using Action = System.Action;
  using Random = UnityEngine.Random;
  using Microsoft.FSharp.Core;
  
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class TestMenuPannel {
    /// <summary>
    /// Set to true by Open and to false by hide and by the battle-test branch. HandleKeyInput reads
    /// it to choose between watching for F1 and handling menu input.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static bool IsOn
    {
      get
      {
        return Bootstrap.SessionState.IsOn;
      }
      set
      {
        Bootstrap.SessionState.IsOn = value;
      }
    }
    
    /// <summary>
    /// ValueStore holds the selected row: 0 is "Menu", 1 is "Ossuary Test", 2 is "Battle Test". It
    /// is also the start index passed to setMiddleMenu, so a rebuilt menu keeps the current
    /// selection.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static Pumpkin.LineIdx Idx
    {
      get
      {
        return Bootstrap.SessionState.EmptyLineIdx;
      }
    }
    
    /// <summary>
    /// Called by Open and again by HandleKeyInput whenever Idx.FilterStore returns true. It fills
    /// the help text, builds the three-row middle menu and shows the A button.
    /// </summary>
    public static void ShowMenu() {
      // The nested Concat calls join four help lines with Utils.NewLine between each pair.
      UiManager.OpenPannelObj("fightTestTitle").TextByName["text"].text.text = string.Concat(string.Concat(string.Concat(string.Concat(string.Concat("F3:Invincible to both yourself and opponent" + Utils.NewLine, "F4:Opponent\'s hp becomes zero"), Utils.NewLine), "F7:Hide UI"), Utils.NewLine), "F1:Open this UI");
      BaseUiMod.setMiddleMenu(false, new string[]{"Menu", "Ossuary Test", "Battle Test"}, Idx.ValueStore, false, false);
      BottomBtn.openBtnA(Lang.text("确定"));
    }
    
    /// <summary>
    /// Closes the menu and undoes what Open set: input, time and the black screen.
    /// </summary>
    public static void hide() {
      IsOn = false;
      UiManager.closeOpened();
      // Drops the input level that Open raised to 100.
      InputAuthMod.NeedAuth = 0;
      TimeScale.run();
      CamPaint.toNormal();
    }
    
    /// <summary>
    /// Puts SaveData into a fixed test state. Boss flags are cleared, difficulty is set to 3, and
    /// tutorial flags, resources, equipment, bones, skulls and skeletons are reset, with part of
    /// the inventory drawn at random. Both test branches of HandleKeyInput call it before starting.
    /// </summary>
    public static void baseInit() {
      SaveData.BossDefeatedDict["darkKnight"] = false;
      SaveData.BossDefeatedDict["axeMan"] = false;
      SaveData.BossDefeatedDict["joker"] = false;
      SaveData.BossDefeatedDict["thirdKnight"] = false;
      SaveData.MaxDiffculty = 3;
      SaveData.Difficulty = 3;
      SaveData.GoldDaggerProc = 0;
      // The keys are copied into an array before the loop writes to the same dictionary. Every
      // other-tutorial flag becomes false.
      Utils.iter<OtherTutTyp>().Invoke(new ClearOtherTutFlag()).Invoke(Utils.toArray<OtherTutTyp>().Invoke(SaveData.OtherTutDict.Keys));
      // This runs after the clear, so Teleport ends up as the one tutorial marked true.
      SaveData.OtherTutDict[OtherTutTyp.Teleport] = true;
      BookPannel.rfshBook();
      // Each listed resource gets its count from InitBaseRscCounts.
      Utils.iter<Tuple<BaseRsc, int>>().Invoke(new InitBaseRscCounts()).Invoke(new Tuple<BaseRsc, int>[] {new Tuple<BaseRsc, int>(BaseRsc.Crystal, 8), new Tuple<BaseRsc, int>(BaseRsc.RoughCrystal, 12), new Tuple<BaseRsc, int>(BaseRsc.Iron, 10), new Tuple<BaseRsc, int>(BaseRsc.Gold, 3), new Tuple<BaseRsc, int>(BaseRsc.Herb, 5), new Tuple<BaseRsc, int>(BaseRsc.Potion, 5), new Tuple<BaseRsc, int>(BaseRsc.Stone, 2), new Tuple<BaseRsc, int>(BaseRsc.Key, 5), new Tuple<BaseRsc, int>(BaseRsc.Pickaxe, 5), new Tuple<BaseRsc, int>(BaseRsc.Meat, 67), new Tuple<BaseRsc, int>(BaseRsc.RottenMeat, 9), new Tuple<BaseRsc, int>(BaseRsc.BoneDust, 15), new Tuple<BaseRsc, int>(BaseRsc.Eye, 5), new Tuple<BaseRsc, int>(BaseRsc.Blood, 1500), new Tuple<BaseRsc, int>(BaseRsc.Heart, 1)});
      SaveData.Equips.Clear();
      SaveData.Bones.Clear();
      SaveData.Skulls.Clear();
      SaveData.Skeletons.Clear();
      // Every BloodProcDict entry is set to 0, and every GiftProcDict entry is then set from
      // DistanceLimits by SetGiftProc.
      Utils.iter<BloodObj>().Invoke(new ResetBloodProc()).Invoke(Utils.toArray<BloodObj>().Invoke(SaveData.BloodProcDict.Keys));
      Utils.iter<string>().Invoke(new SetGiftProc()).Invoke(Utils.toArray<string>().Invoke(SaveData.GiftProcDict.Keys));
      // Adds 12 random equips to the Equips list that was just cleared.
      Utils.forDo(12, new AddRandomEquip());
      SaveData.DayCnt = Utils.rdmInt(10, 15);
      // Character names come from the keys of DistanceLimits.GiftCntDict. The array must hold
      // enough names for every index forDo passes to AddRandomSkeleton and AddRandomBone.
      string[] allChrs = Utils.toArray<string>().Invoke(DistanceLimits.GiftCntDict.Keys);
      Utils.shuffle<string>(allChrs);
      Utils.forDo(2, new AddRandomSkeleton(allChrs));
      // Shuffling again means the bones are drawn from a new order of names, not the one used for
      // the skeletons.
      Utils.shuffle<string>(allChrs);
      Utils.forDo(5, new AddRandomBone(allChrs));
      Utils.shuffle<string>(allChrs);
    }
    
    [Serializable]
    private sealed class ClearOtherTutFlag : FSharpFunc<OtherTutTyp, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ClearOtherTutFlag() {
        
      }
      public override Unit Invoke(OtherTutTyp x) {
        SaveData.OtherTutDict[x] = false;
        return null;
      }
    }
    
    [Serializable]
    private sealed class InitBaseRscCounts : FSharpFunc<Tuple<BaseRsc, int>, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal InitBaseRscCounts() {
        
      }
      /// <summary>
      /// Blood is always set to 500. Every other listed resource gets Utils.rdmInt(0, 15).
      /// </summary>
      public override Unit Invoke(Tuple<BaseRsc, int> tupledArg) {
        BaseRsc rsc = tupledArg.Item1;
        int num = tupledArg.Item2;
        SaveData.BaseRscDict[rsc] = ((rsc == BaseRsc.Blood) ? 500 : Utils.rdmInt(0, 15));
        return null;
      }
    }
    
    [Serializable]
    private sealed class ResetBloodProc : FSharpFunc<BloodObj, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ResetBloodProc() {
        
      }
      public override Unit Invoke(BloodObj x) {
        SaveData.BloodProcDict[x] = 0;
        return null;
      }
    }
    
    [Serializable]
    private sealed class SetGiftProc : FSharpFunc<string, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SetGiftProc() {
        
      }
      public override Unit Invoke(string x) {
        // A count from 1 to 5 picks GiftProcess[count - 1], so a count of 3 reads GiftProcess[2].
        // A count above 5 falls back to GiftProcess[0].
        int num = DistanceLimits.GiftCntDict[x];
        SaveData.GiftProcDict[x] = ((num <= 5) ? DistanceLimits.GiftProcess[(num - 1)] : DistanceLimits.GiftProcess[0]);
        return null;
      }
    }
    
    [Serializable]
    private sealed class AddRandomEquip : FSharpFunc<int, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AddRandomEquip() {
        
      }
      public override Unit Invoke(int _arg1) {
        int _i = _arg1;
        // The argument from forDo is ignored. Each call adds one equip built from
        // Icon.rdmEquip(Utils.rdmInt(0, 4)).
        SaveData.Equips.Add(Icon.rdmEquip(Utils.rdmInt(0, 4)));
        return null;
      }
    }
    
    [Serializable]
    private sealed class AddRandomSkeleton : FSharpFunc<int, Unit> {
      public string[] allChrs;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AddRandomSkeleton(string[] allChrs) {
        this.allChrs = allChrs;
      }
      public override Unit Invoke(int i) {
        // Pairs the name at index i with random body gifts, sized by that name's gift count.
        SaveData.Skeletons.Add(new Tuple<string, BodyGift[]>(allChrs[i], BodyGiftMod.rdmBodyGifts(allChrs[i], DistanceLimits.GiftCntDict[allChrs[i]])));
        return null;
      }
    }
    
    [Serializable]
    private sealed class AddRandomBone : FSharpFunc<int, Unit> {
      public string[] allChrs;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AddRandomBone(string[] allChrs) {
        this.allChrs = allChrs;
      }
      public override Unit Invoke(int i) {
        // Pairs the name at index i with Utils.rdmInt(5, 10).
        SaveData.Bones.Add(new Tuple<string, int>(allChrs[i], Utils.rdmInt(5, 10)));
        return null;
      }
    }
    [Serializable]
    private sealed class HideSelfChr : FSharpFunc<Character, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal HideSelfChr() {
        
      }
      /// <summary>
      /// Passed to OptionModule.Iterate, so it runs only when the battle character option holds a
      /// value.
      /// </summary>
      public override Unit Invoke(Character x) {
        x.hide();
        return null;
      }
    }
    
    [Serializable]
    private sealed class HideTarChr : FSharpFunc<Character, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal HideTarChr() {
        
      }
      public override Unit Invoke(Character x) {
        x.hide();
        return null;
      }
    }
    /// <summary>
    /// Stops the ossuary, exploration and battle. It raises NeedAuth to 100, blacks out the camera,
    /// stops music and time, clears the tutorial state and then draws the menu.
    /// </summary>
    public static void Open() {
      IsOn = true;
      OssuaryPannel.stop();
      ExplorationPannel.stop(true);
      BtlMode.IsAi = false;
      OptionModule.Iterate<Character>(new HideSelfChr(), BtlMode.SelfChr);
      OptionModule.Iterate<Character>(new HideTarChr(), BtlMode.TarChr);
      BtlMode.SelfChr = null;
      BtlMode.TarChr = null;
      BtlMode.SelfAi = null;
      BtlMode.TarAi = null;
      // With both battle update tasks turned off, no battle logic runs on the characters that were
      // just set to null.
      BtlFlow.UpdTask.flag = false;
      BtlFlow.LateUpdTask.flag = false;
      InputAuthMod.NeedAuth = 100;
      UiManager.clearRetain();
      UiManager.closeOpened();
      UiInputMod.stopAll();
      CamPaint.blackImm();
      Music.stop();
      TimeScale.stop();
      SaveData.FightTut = null;
      Utils.iter<Element>().Invoke(new ClearElementTutFlag()).Invoke(Utils.toArray<Element>().Invoke(SaveData.ElementTutDict.Keys));
      // Save slot 2 and map 0 are fixed for the test session.
      SaveData.FileIdx = 2;
      SaveData.MapIdx = 0;
      ShowMenu();
    }
    
    [Serializable]
    private sealed class ClearElementTutFlag : FSharpFunc<Element, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ClearElementTutFlag() {
        
      }
      public override Unit Invoke(Element x) {
        SaveData.ElementTutDict[x] = false;
        return null;
      }
    }
    /// <summary>
    /// F3 toggles it and F4 clears it. While it is true, each call of HandleKeyInput heals both
    /// battle characters after the key checks.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static bool IsNoDmg
    {
      get
      {
        return Bootstrap.SessionState.IsNoDmg;
      }
      set
      {
        Bootstrap.SessionState.IsNoDmg = value;
      }
    }
    
    [Serializable]
    private sealed class ReturnToTitle : FSharpFunc<Unit, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ReturnToTitle() {
        
      }
      /// <summary>
      /// BackMod runs this after P has opened the true-end panel. It closes that panel and starts
      /// the title.
      /// </summary>
      public override Unit Invoke(Unit unitVar0) {
        TrueEndPannel.stop();
        TitlePannel.run();
        return null;
      }
    }
    
    [Serializable]
    private sealed class HealTarChr : FSharpFunc<Character, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal HealTarChr() {
        
      }
      public override Unit Invoke(Character x) {
        // Called each tick while IsNoDmg is set, which holds the opponent at 200 hp.
        x.bodyStatData.setHp(200);
        return null;
      }
    }
    
    [Serializable]
    private sealed class HealSelfChr : FSharpFunc<Character, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal HealSelfChr() {
        
      }
      public override Unit Invoke(Character x) {
        // Besides 200 hp, the player's bonePress is held at 150 each tick.
        x.bodyStatData.bonePress = 150;
        x.bodyStatData.setHp(200);
        return null;
      }
    }
    
    [Serializable]
    private sealed class StartOssuary : FSharpFunc<Unit, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal StartOssuary() {
        
      }
      /// <summary>
      /// LoadingPannel.runProcess calls this as the continuation after the ossuary loading tasks.
      /// hide comes first so input level, time scale and camera are restored before the ossuary
      /// starts.
      /// </summary>
      public override Unit Invoke(Unit unitVar0) {
        TestMenuPannel.hide();
        Music.playOssuary();
        OssuaryScene.run(BackOssuaryStat.Init);
        OssuaryPannel.run();
        return null;
      }
    }
    
    [Serializable]
    private sealed class IsLoading : FSharpFunc<Unit, bool> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal IsLoading() {
        
      }
      public override bool Invoke(Unit unitVar0) {
        // This predicate lets runProcess know when loading has finished.
        return LoadingFunc.isLoading();
      }
    }
    
    [Serializable]
    private sealed class OpenMenu2 : FSharpFunc<Unit, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal OpenMenu2() {
        
      }
      /// <summary>
      /// Registered with BackMod by the battle-test branch, so going back from fight selection
      /// reopens this menu.
      /// </summary>
      public override Unit Invoke(Unit a) {
        TestMenuPannel.Open();
        return null;
      }
    }
    [Serializable]
    private sealed class HandleKeyInput : FSharpFunc<Unit, Unit> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal HandleKeyInput() {
        
      }
      /// <summary>
      /// The steps run in a fixed order: P first, then at most one of F4, F3, F8 or F7 through the
      /// else chain, then the IsNoDmg heal, then F1, and last the menu input.
      /// </summary>
      public override Unit Invoke(Unit unitVar0) {
        {
          bool flag;
          // P blacks the screen, leaves for the main menu and runs the true-end panel. Its BackMod
          // entry later returns to the title.
          if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.P)) {
            CamPaint.toBlack();
            SystemPannel.ToMainMenu.Invoke(false);
            TrueEndPannel.run();
            BackMod.add(new TestMenuPannel.ReturnToTitle());
          }
          if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F4)) {
            // TarChr is empty outside a battle, and .Value on an empty option throws, so it is
            // checked first. The same applies to both characters under F8.
            if (BtlMode.TarChr != null) {
              BtlMode.TarChr.Value.bodyStatData.setHp(-1);
            }
            // The IsNoDmg heal runs later in this same call. Leaving the flag on would set hp back
            // to 200 straight after the -1.
            TestMenuPannel.IsNoDmg = false;
          }
          else if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F3)) {
            // Logs GoldDaggerProc, then flips no-damage mode.
            Utils.dLog<int>(SaveData.GoldDaggerProc);
            TestMenuPannel.IsNoDmg = !TestMenuPannel.IsNoDmg;
          } else {
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F8)) {
              Utils.dLog<string>("TarAI atk:::");
              if (BtlMode.TarChr != null) {
                BtlMode.TarChr.Value.bodyStatData.setHp(1);
              }
              if (BtlMode.SelfChr != null) {
                BtlMode.SelfChr.Value.bodyStatData.setHp(1);
              }
            }
            else if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F7)) {
              // The canvas is looked up by the name "Canvas". A scale below 0.1 counts as hidden,
              // so F7 switches between 0 and a scale derived from the resolution.
              UnityEngine.UI.CanvasScaler uis = UnityEngine.GameObject.Find("Canvas").GetComponent<UnityEngine.UI.CanvasScaler>();
              if ((uis.scaleFactor < 0.1f)) {
                global::System.Tuple<int, int> tuple = OptionValue.resolution();
                int item = tuple.Item1;
                int item14 = tuple.Item2;
                // The scale is height / 900. A resolution height of 1080 gives 1.2, and 900 gives
                // 1.0.
                float single = (item14 / 900f);
                uis.scaleFactor = single;
              } else {
                uis.scaleFactor = 0f;
              }
            }
          }
          if (TestMenuPannel.IsNoDmg) {
            OptionModule.Iterate<Character>(new TestMenuPannel.HealTarChr(), BtlMode.TarChr);
            OptionModule.Iterate<Character>(new TestMenuPannel.HealSelfChr(), BtlMode.SelfChr);
          }
          // F1 may open the menu only while it is closed and nothing is loading.
          if (!TestMenuPannel.IsOn) {
            if (LoadingFunc.isLoading()) {
              flag = false;
            } else {
              flag = true;
            }
          } else {
            flag = false;
          }
          if ((flag && UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F1))) {
            TestMenuPannel.Open();
            // Returns at once so this F1 press is not also handled by the menu branch below, which
            // Open has just enabled by setting IsOn.
            return null;
          }
          if (TestMenuPannel.IsOn) {
            // When FilterStore returns true, the menu is rebuilt from the current index and no A
            // press is read during this call.
            if (TestMenuPannel.Idx.FilterStore.Invoke(((Unit)null))) {
              TestMenuPannel.ShowMenu();
            }
            else if (InputResponse.btnDown("a")) {
              // This teardown runs for every row before the selected branch goes on.
              UiManager.closeOpened();
              MapMod.hideAll();
              HeroMod.stop();
              BtlFlow.UpdTask.flag = false;
              BtlFlow.LateUpdTask.flag = false;
              EffectPlayer.initPar();
              if ((TestMenuPannel.Idx.ValueStore == 0)) {
                TestMenuPannel.hide();
                TitlePannel.run();
                return null;
              }
              if ((TestMenuPannel.Idx.ValueStore == 1)) {
                {
                  // baseInit must come first so the ossuary loads from the reset save data.
                  // runProcess then polls IsLoading and calls StartOssuary when loading is done.
                  TestMenuPannel.baseInit();
                  LoadingFuncTest.excuteToOssuaryTasks(new string[] {"graveyardKeeper", "plague", "scout", "knightA0", "knightSword"});
                  FSharpFunc<Unit, Unit> toOssuary = new TestMenuPannel.StartOssuary();
                  FSharpFunc<Unit, bool> funct = new TestMenuPannel.IsLoading();
                  LoadingPannel.runProcess(funct, toOssuary);
                  return null;
                }
              }
              if ((TestMenuPannel.Idx.ValueStore == 2)) {
                // The flag is cleared and panels closed by hand here rather than through hide. The
                // box objects are replaced with five fixed resource stacks before the
                // fight-selection panel opens.
                TestMenuPannel.IsOn = false;
                UiManager.closeOpened();
                TestMenuPannel.baseInit();
                SaveData.BoxObjs.Clear();
                SaveData.BoxObjs.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Crystal), 11));
                SaveData.BoxObjs.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Key), 1));
                SaveData.BoxObjs.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Pickaxe), 1));
                SaveData.BoxObjs.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.RoughCrystal), 3));
                SaveData.BoxObjs.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.RottenMeat), 3));
                TestFightSelPannel.run();
                BackMod.add(new TestMenuPannel.OpenMenu2());
              }
            }
          }
          return null;
        }
      }
    }
    /// <summary>
    /// Opens the menu first, then registers HandleKeyInput at input level 100, the level Open has
    /// just set.
    /// </summary>
    public static void run() {
      TestMenuPannel.Open();
      Task a = InputAuthMod.task(100, new TestMenuPannel.HandleKeyInput());
    }
  }
}
