/*
 * Runs the exploration screen for one room. run resets the menu state, opens the panels for the
 * current step, and installs MainTask, an input-authorized task whose RoomUpdateAction polls input
 * every tick and decides what the A button does in that room. Menu and door state (IsMenuOn, the
 * hover index, the meat-door index, PreStep) lives in ModuleData and is read and written through
 * the static properties here. Leaving a room goes through leaveSceneCore, which stops the screen
 * and binds a BackToSceneAction to either the back input or the A button; that action calls
 * backToScene, which hands the room to RoomHandler again. The nested FSharpFunc classes are the
 * closures given to menus, timers, iterators and event panels.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Bootstrap;

namespace Pumpkin
{
  static public partial class ExplorationPannel
  {
    /// <summary>
    /// Hover index of the top menu. menuUpd uses its ValueStore to index TopMene0 or TopMene1. When
    /// ValueStore is 0, updTopMenu hides xBtn, and canLtrt returns false unless a character is
    /// selected.
    /// </summary>
    static public LineIdx Idx{get{return ModuleData.HoverLineIdx;}}
    static public bool IsMenuOn{get{return ModuleData.IsMenuOn;}set{ModuleData.IsMenuOn=value;}}
    /// <summary>
    /// Meat-door choice for the current room. run resets it to 0. RoomUpdateAction picks the
    /// A-button label key from whether ValueStore is 0, and with ValueStore 1 a press goes through
    /// the door instead of inspecting.
    /// </summary>
    static public LineIdx MeatDoorIdx{get{return ModuleData.MeatDoorIdx;}}
    
    /// <summary>
    /// Both stop and run set MainTask.flag to false before anything else, so the running room loop
    /// is halted before run installs a replacement.
    /// </summary>
    static public Task MainTask{get{return ModuleData.MainTask;}set{ModuleData.MainTask=value;}}
    
    /// <summary>
    /// Step seen on the previous tick. In battle rooms, RoomUpdateAction compares it with
    /// BtlFlow.Step so that checkPannel runs once per step change rather than every tick.
    /// </summary>
    static public int PreStep{get{return ModuleData.PreStep;}set{ModuleData.PreStep=value;}}
    /// <summary>
    /// Checks run in order and the first one that returns wins. A battle room gives true only with
    /// work during Exploration; otherwise it falls through to the final false. An event room
    /// without work gives true. With work, it gives true if its item is in OpenBoxEvts; in GameMode
    /// 1 it then gives membership in CanUseHeroSoulEvts; otherwise false. A box room in GameMode 1
    /// gives !hasWork. In any other mode, a box room reaches the true on the next-to-last check.
    /// Example: a box room in GameMode 0 with hasWork true skips both earlier box checks and
    /// returns true.
    /// </summary>
    static public bool canInspect(RoomObj roomObj,bool hasWork)
    {var a=roomObj;
    if(a.IsRoomBattle){if(hasWork&&BtlFlow.Step==StepIdx.Exploration)return true;}
    if(a.IsRoomEvt){if(!hasWork)return true;}
    if(a.IsRoomBox){if(SaveData.GameMode==1)return !hasWork;}
    if(a.IsRoomEvt){var x=(RoomObj.RoomEvt)a;var y=x.item;
      if(Utils.exists<GameEvent>().Invoke(new EvtMatchOpenBox(y)).Invoke(EvtPannel.OpenBoxEvts))return true;
      if(SaveData.GameMode==1)return Utils.exists<GameEvent>().Invoke(new EvtMatchHeroSoul(y)).Invoke(EvtPannel.CanUseHeroSoulEvts);
      return false;
    }
    if(a.IsRoomBox){if(!hasWork)return true;}
    if(a.IsRoomBox){return true;}
    return false;
    }
    
    /// <summary>
    /// True only for a battle room whose item string equals "goat"; event and box rooms are never
    /// demon rooms.
    /// </summary>
    static public bool isDemonRoom(RoomObj _arg1)
    {var _arg2=_arg1;if(_arg2.IsRoomBattle){var x=(RoomObj.RoomBattle)_arg2;return (((x.item)=="goat"));}return false;}
    /// <summary>
    /// Called last by backToScene with the room being returned to.
    /// </summary>
    static internal FSharpFunc<RoomObj, Unit> RoomHandler
    {get{return ModuleData.RoomHandler;}set{ModuleData.RoomHandler=value;}}
    
    /// <summary>
    /// Tears down the room screen: clears the menu flag, halts the MainTask loop, stops grid tasks
    /// and input handlers, drops retained and opened UI, and resumes time. When isCamPaint is false
    /// the camera paint is left as it is, so a caller such as lookDemon can apply its own effect
    /// afterwards.
    /// </summary>
    static public void stop(bool isCamPaint)
    {IsMenuOn=false;MainTask.flag=false;AtkGrid.stopAllTasks();
    UiInputMod.stopAll();UiManager.clearRetain();UiManager.closeOpened();TimeScale.run();
    if(isCamPaint)CamPaint.normalImm();else{}
    BtlStatPannel.stop();TutInFightPannel.stop();}
    /// <summary>
    /// Reverses leaveSceneCore. It sets NeedAuth back to 0, returns the camera to normal, and
    /// undoes the 90° turn when isRot is set. For an event room whose item value is 100 it calls
    /// BtlMode.setBodyStats. It then hands the room to RoomHandler.
    /// </summary>
    static public void backToScene(bool isRot,RoomObj roomObj)
    {InputAuthMod.NeedAuth=0;CamPaint.toNormal();if(isRot)HeroMod.rot90.Invoke(false);else{}
    {var _arg1=roomObj;if(_arg1.IsRoomEvt){var x=(RoomObj.RoomEvt)_arg1;switch((int)(x.item)){case 100:BtlMode.setBodyStats();break;}}}
    // Kept last so the handler sees input authorization and the camera already restored.
    RoomHandler.Invoke(roomObj);}
    /// <summary>
    /// NeedAuth is raised to 100 before stop, so input stays locked while the UI is torn down.
    /// stop(isGray) resets the camera immediately only when gray follows, and toGray then applies.
    /// With isRot the hero turns 90° toward a point half of Room.Distance ahead; otherwise the hero
    /// plays the idle animation. The return action keeps the same roomObj and isRot so backToScene
    /// can turn the hero back.
    /// </summary>
    static public void leaveSceneCore(bool isBack,bool isGray,bool isRot,RoomObj roomObj)
    {InputAuthMod.NeedAuth=100;stop(isGray);if(isGray)CamPaint.toGray();else{}
    if(isRot){var dir=new Vector3(0,0,Room.Distance/ 2.0f);HeroMod.rot90Core(FSharpOption<Vector3>.Some(dir),true);}
    else HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
    var f=new BackToSceneAction(roomObj,isRot);
    // isBack binds the return to the back input through BackMod; otherwise the A button triggers
    // the return.
    if(isBack)BackMod.add(f);
    else UiInputMod.setOnBtnA(f);}
    /// <summary>
    /// Callers pass a (bool, bool, RoomObj) tuple. RoomObjFlagsAction is a closure of this type: it
    /// forwards Item1 and Item2 to leaveSceneCore as isGray and isRot, with isBack fixed when it is
    /// constructed.
    /// </summary>
    static public FSharpFunc< Tuple<bool,bool,RoomObj>, Unit> leaveScene{get{return ModuleData.leaveScene;}}
    /// <summary>
    /// Compares RoomIdx with the last index of the current map's roomList. With 5 rooms this is
    /// true at RoomIdx 4.
    /// </summary>
    static public bool isLastRoom()
    {return (SaveData.RoomIdx)==((SaveData.Maps)[SaveData.MapIdx].roomList.Length-1);}
    /// <summary>
    /// Leaving through the last room's door: back to the ossuary with the haul.
    /// </summary>
    static public void backSafe()
    {BtlFlow.ToOssuary.Invoke(BackOssuaryStat.BackSafe);}
    /// <summary>
    /// The important save happens first, and only while MaxDiffculty is above Difficulty. Input is
    /// then locked, the screen stopped without a camera reset, the camera faded black with argument
    /// 0.5, and the hero turned. After a 3.0 second wait, StartStoryAction starts story 1.
    /// </summary>
    static public void lookDemon()
    {if(SaveData.MaxDiffculty>SaveData.Difficulty){GameIO.saveImportant();}else{}
    InputAuthMod.NeedAuth=100;stop(false);CamPaint.toBlackCore(0.5f);
    var dir=new Vector3(0,0,Room.Distance/ 2.0f);HeroMod.rot90Core(FSharpOption<Vector3>.Some(dir),true);
    Utils.excute<Task>(Utils.waitTask(3.0f,new StartStoryAction()));}
    /// <summary>
    /// Opens the topMenu panel and retains it. Bag and teleport entries are shown only in GameMode
    /// 0, and map and castle entries only in GameMode 1. Grid entries are recoloured for the hover
    /// index, and xBtn is shown only while the hover index is 0.
    /// </summary>
    static public void updTopMenu()
    {var p=UiManager.OpenPannelObj("topMenu");p.Run();UiManager.addRetain("topMenu");
    p.TextByName["bag"].go.SetActive(SaveData.GameMode==0);
    p.TextByName["teleport"].go.SetActive(SaveData.GameMode==0);
    p.TextByName["map"].go.SetActive(SaveData.GameMode==1);
    p.TextByName["castle"].go.SetActive(SaveData.GameMode==1);
    {var a=Utils.children(p.TextByName["grid"].activeGo.transform);
    // Each grid child is passed with its position i, so the child at the hover index is painted
    // soulGreen and every other child gets the colour from uiColStr.isLight(false).
    Utils.iteri<UnityEngine.Transform>().Invoke(new ApplyColorToChildImages()).Invoke(a);}
    p.TextByName["xBtn"].go.SetActive((Idx.ValueStore)==0);}
    /// <summary>
    /// Hover index 0 without a selected character blocks left/right switching outright. Otherwise
    /// switching is allowed only while the option, input and help panels are all closed.
    /// </summary>
    static public bool canLtrt(){var a=((Idx.ValueStore)==0)&&(!(ChrPannel.IsSelChr));if(a)return false;return (!(OptionPannel.IsOn))&&((!(InputPannel.IsOn))&&(!(HelpPannel.IsOn)));}
    static public string[] TopMene0
    {get{return ModuleData.TopMene0;}}
    
    static public string[] TopMene1
    {get{return ModuleData.TopMene1;}}
    
    /// <summary>
    /// Refreshes or closes topMenu, closes other opened panels and stops input handlers, then opens
    /// the entry under the hover index. A name that matches no case leaves only the closed panels.
    /// </summary>
    static public void menuUpd()
    {if(canLtrt())updTopMenu();else UiManager.closePannel("topMenu");UiManager.closeOpened();UiInputMod.stopAll();
    // GameMode 0 reads TopMene0; any other mode reads TopMene1.
    var a=(SaveData.GameMode==0)?TopMene0:TopMene1;
    // Idx.ValueStore must lie inside the chosen array, or this index throws.
    var x=a[Idx.ValueStore];
    {var _match1=x;switch(_match1){case "chr":ChrPannel.run(SaveData.BtlChrIdx,0,true,BtlFlow.Step);break;case "map":TowerMapPannel.run.Invoke(new Tuple<int,int>(SaveData.TowerMapIdx,2));break;case "bigMap":RedBg.lerp();RedBg.midSmall();BottomBtn.openLine();
    {var gridObj=UiManager.OpenGridObj("middleItemsBig2");gridObj.setCnt(SaveData.TowerMaps.Length);Utils.iteri<Tuple<TextImg,IDictionary<string,TextImg>>>().Invoke(new TowerMapSelectAction()).Invoke(gridObj.activeArr);}
    break;case "bag":BoxPannel.run(BoxStat.Backpack);break;case "teleport":RedBg.lerp();RedBg.midSmall();
    {var teleport=UiManager.OpenPannelObj("teleport").TextByName;
    // Chooses the button label key and the description key by step: Exploration, InFight and
    // ChgBody each have their own pair, and any other step gets a pair of empty strings.
    var _match=(BtlFlow.Step==StepIdx.Exploration)?new Tuple<string,string>("传送","D_传送"):((BtlFlow.Step==StepIdx.InFight)?new Tuple<string,string>("紧急传送","D_紧急传送2"):((BtlFlow.Step==StepIdx.ChgBody)?new Tuple<string,string>("紧急传送","D_紧急传送"):new Tuple<string,string>("","")));
    var y=_match.Item2;
    var x0=_match.Item1;
    // TeleportOnPressA reads the step again when A is pressed, not when the panel opens.
    var f=new TeleportOnPressA();
    BottomBtn.openBtnA(Lang.text(x0));UiInputMod.setOnPressA(f);
    // Description text is left-aligned and wrapped in blue before it is shown.
    var t=teleport["text"].text;t.alignment=TextAnchor.MiddleLeft;
    t.text=UiTool.blueStr(UiTool.describeStrCore(Lang.textNoUpper(y)));}
    break;case "system":SystemPannel.ShowSystemMenu();break;}}}
    /// <summary>
    /// In GameMode 0 this fills the mapInfo panel for the current map. The level is shown one
    /// higher than stored, so level 0 reads "LV.1", followed by the map name and the percentage
    /// from DistanceLimits.decompAdd. Other modes show the ossuary resources instead. The blink
    /// panel opens in every mode.
    /// </summary>
    static public void opnBlinkAndMap()
    {if((SaveData.GameMode)==0)
    {var mapInfo=SaveData.Maps[SaveData.MapIdx];
    {var m=UiManager.OpenPannelObj("mapInfo").TextByName;
    // Colour is taken from the stored level, not from the displayed level+1.
    m["lv"].text.color=UiManager.c(uiColStr.ColorForLevel((mapInfo.level)));
    m["lv"].text.text="LV."+((mapInfo.level)+1).ToString();
    m["info"].text.text=Lang.text((mapInfo.mapName))+Utils.NewLine+Lang.text("腐败度")+"+"+(DistanceLimits.decompAdd((mapInfo.level),(mapInfo.mapName))).ToString()+"%";
    {var a=Utils.children(m["difficulty"].activeGo.transform);
    // Difficulty icon child i is shown when i < Difficulty. With Difficulty 3, children 0–2 are
    // visible and the rest are hidden.
    Utils.iteri<UnityEngine.Transform>().Invoke(new DifficultyIconVisibility()).Invoke(a);}
    {var _match=SaveData.HeroBuffInfo;if(_match!=null){var _match2=_match.Value;switch((int)(_match2.Item1)){case 80:case 90:case 100:case 110:case 111:case 1500:BaseUiMod.runHeroBuff(_match2.Item1,_match2.Item2);break;}}}}}
    else{OssuaryPannel.runRsc();}
    BlinkPannel.ShowBlinkPannel();}
    /// <summary>
    /// The battle stat panel and the in-fight tutorial are always stopped first. With the menu
    /// closed, Exploration reopens blink and map, and InFight reopens the stat and tutorial panels.
    /// With the menu open, or in any other step, they stay closed.
    /// </summary>
    static public void checkPannel()
    {BtlStatPannel.stop();TutInFightPannel.stop();
    if(BtlFlow.Step==StepIdx.Exploration&&(!(IsMenuOn)))
    {UiManager.closeOpened();opnBlinkAndMap();}
    else if(BtlFlow.Step==StepIdx.InFight&&(!(IsMenuOn)))
    {UiManager.closeOpened();BtlStatPannel.run();TutInFightPannel.run();}
    else{}}
    /// <summary>
    /// NeedAuth is raised to 100 and IsMenuOn is set before menuUpd, so RoomUpdateAction switches
    /// to its menu branch on the next tick. idx becomes the hover index. isStopTime pauses time,
    /// and isAddBackFunc lets the back input close the menu through CloseMenuAction.
    /// </summary>
    static public void openMenu(int idx,bool isStopTime,bool isAddBackFunc)
    {BtlStatPannel.stop();InputAuthMod.NeedAuth=100;if(isStopTime)TimeScale.stop();
    else{}
    CamPaint.toGray();IsMenuOn=true;Idx.value=idx;menuUpd();
    if(isAddBackFunc)
    BackMod.add(new CloseMenuAction());
    else{}}
    /// <summary>
    /// The order matters: the meat door is reset, the old loop is halted, and the menu is cleared
    /// before PreStep is captured and checkPannel opens panels for the current step. The teleport
    /// tutorial receives OpenDefaultMenuAction, which opens menu entry 2. MainTask is replaced last
    /// by a task at authorization level 100 that runs RoomUpdateAction.
    /// </summary>
    static public void run(RoomObj roomObj)
    {MeatDoorIdx.value=0;
    MainTask.flag=false;IsMenuOn=false;
    // Captured once for the room, so RoomUpdateAction does not re-test the room kind on every
    // tick.
    var isBtl=roomObj.IsRoomBattle;
    PreStep=BtlFlow.Step;checkPannel();
    TutPannel.runMagicDef();
    TutPannel.runTeleport(new OpenDefaultMenuAction());
    MainTask=InputAuthMod.task(100,new RoomUpdateAction(roomObj,isBtl));}

    /// <summary>
    /// Predicate for Utils.exists: true when an event equals the captured target, which makes the
    /// call a membership test on an event list.
    /// </summary>
    internal sealed class EvtMatchOpenBox : FSharpFunc<GameEvent, bool>
    {
      public GameEvent target;
      internal EvtMatchOpenBox(GameEvent target){this.target=target;}
      public override bool Invoke(GameEvent y){return target==y;}
    }
    internal sealed class EvtMatchHeroSoul : FSharpFunc<GameEvent, bool>
    {
      public GameEvent target;
      internal EvtMatchHeroSoul(GameEvent target){this.target=target;}
      public override bool Invoke(GameEvent y){return target==y;}
    }
    internal sealed class RoomObjTapHandler : FSharpFunc<RoomObj, Unit>
    {
      internal RoomObjTapHandler(){}
      public override Unit Invoke(RoomObj x){return null;}
    }
    /// <summary>
    /// Clears retained and opened UI and stops input handlers before backToScene, so the room's
    /// panels reopen without leftovers.
    /// </summary>
    internal sealed class BackToSceneAction : FSharpFunc<Unit, Unit>
    {
      public RoomObj roomObj;
      public bool isRot;
      internal BackToSceneAction(RoomObj roomObj,bool isRot){this.roomObj=roomObj;this.isRot=isRot;}
      public override Unit Invoke(Unit unitVar0)
      {UiManager.clearRetain();UiManager.closeOpened();UiInputMod.stopAll();ExplorationPannel.backToScene(isRot,roomObj);return null;}
    }
    /// <summary>
    /// isBack is fixed at construction; each call passes the tuple's flags and room to
    /// leaveSceneCore.
    /// </summary>
    internal sealed class RoomObjFlagsAction : FSharpFunc<Tuple<bool,bool,RoomObj>, Unit>
    {
      public bool isBack;
      internal RoomObjFlagsAction(bool isBack){this.isBack=isBack;}
      public override Unit Invoke(Tuple<bool,bool,RoomObj> tupledArg)
      {ExplorationPannel.leaveSceneCore(isBack,tupledArg.Item1,tupledArg.Item2,tupledArg.Item3);return null;}
    }
    /// <summary>
    /// Runs after lookDemon's 3 second wait.
    /// </summary>
    internal sealed class StartStoryAction : FSharpFunc<Unit, Unit>
    {
      internal StartStoryAction(){}
      public override Unit Invoke(Unit unitVar0){StartStoryPannel.StartStory(1);return null;}
    }
    /// <summary>
    /// Index is the grid position of the entry whose images this closure colours.
    /// </summary>
    internal sealed class TopMenuImageColorAction : FSharpFunc<UnityEngine.UI.Image, Unit>
    {
      public int Index;
      internal TopMenuImageColorAction(int index){this.Index=index;}
      public override Unit Invoke(UnityEngine.UI.Image y)
      {y.color=UiManager.c(Index==ExplorationPannel.Idx.ValueStore?"soulGreen":uiColStr.isLight(false));return null;}
    }
    /// <summary>
    /// GetComponentsInChildren includes the child's own Image, so the whole subtree of each entry
    /// takes one colour.
    /// </summary>
    internal sealed class ApplyColorToChildImages : OptimizedClosures.FSharpFunc<int, UnityEngine.Transform, Unit>
    {
      internal ApplyColorToChildImages(){}
      public override Unit Invoke(int i,UnityEngine.Transform x)
      {return Utils.iter<UnityEngine.UI.Image>().Invoke(new TopMenuImageColorAction(i)).Invoke(x.GetComponentsInChildren<UnityEngine.UI.Image>());}
    }
    /// <summary>
    /// For every tower map cell, the cell's scene title is filled from TowerMaps[i]. The cell at
    /// TowerMapIdx also receives the selfLoc marker, moved to that cell's position.
    /// </summary>
    internal sealed class TowerMapSelectAction : OptimizedClosures.FSharpFunc<int, Tuple<TextImg,IDictionary<string,TextImg>>, Unit>
    {
      internal TowerMapSelectAction(){}
      public override Unit Invoke(int i,Tuple<TextImg,IDictionary<string,TextImg>> tupledArg)
      {var x1=tupledArg.Item1;var y=tupledArg.Item2;
      if(i==SaveData.TowerMapIdx)UiManager.OpenPannelObj("selfLoc").TextImage.go.transform.position=x1.go.transform.position;else{}
      BaseUiMod.sceneObj(y,SaveData.TowerMaps[i].sceneTitle);return null;}
    }
    /// <summary>
    /// Continuation for HeroMod.teleportSafe; it returns to the ossuary with the TeleportNormal
    /// state.
    /// </summary>
    internal sealed class TeleportNormalToOssuary : FSharpFunc<Unit, Unit>
    {
      internal TeleportNormalToOssuary(){}
      public override Unit Invoke(Unit unitVar1){return BtlFlow.ToOssuary.Invoke(BackOssuaryStat.TeleportNormal);}
    }
    internal sealed class TeleportOnPressA : FSharpFunc<Unit, Unit>
    {
      internal TeleportOnPressA(){}
      /// <summary>
      /// In Exploration it stops the screen with a camera reset, stops input, pauses the hero and
      /// teleports to the ossuary. InFight and ChgBody use the battle teleport, passing false and
      /// true respectively. Any other step does nothing.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {
      if(BtlFlow.Step==StepIdx.Exploration){ExplorationPannel.stop(true);InputAuthMod.stopInput();HeroMod.pauseTask();HeroMod.teleportSafe(new TeleportNormalToOssuary());}else if(BtlFlow.Step==StepIdx.InFight){ExplorationPannel.stop(true);BtlFlow.teleportInBtl(false);}else if(BtlFlow.Step==StepIdx.ChgBody){ExplorationPannel.stop(true);BtlFlow.teleportInBtl(true);}else{}
      return null;}
    }
    internal sealed class DifficultyIconVisibility : OptimizedClosures.FSharpFunc<int, UnityEngine.Transform, Unit>
    {
      internal DifficultyIconVisibility(){}
      public override Unit Invoke(int i,UnityEngine.Transform x)
      {x.gameObject.SetActive(i<(SaveData.Difficulty));return null;}
    }
    /// <summary>
    /// CloseMenuAction runs this after 0.1 seconds, so input stays locked for that interval after
    /// the menu closes.
    /// </summary>
    internal sealed class ClearInputAuthAction : FSharpFunc<Unit, Unit>
    {
      internal ClearInputAuthAction(){}
      public override Unit Invoke(Unit unitVar0){InputAuthMod.NeedAuth=0;return null;}
    }
    internal sealed class CloseMenuAction : FSharpFunc<Unit, Unit>
    {
      internal CloseMenuAction(){}
      /// <summary>
      /// Undoes openMenu: clears UI, resumes time and returns the camera to normal. IsMenuOn must
      /// be false before checkPannel, because checkPannel reopens room panels only with the menu
      /// off.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {
      UiManager.clearRetain();UiManager.closeOpened();UiInputMod.stopAll();TimeScale.run();
      CamPaint.toNormal();ExplorationPannel.IsMenuOn=false;
      ExplorationPannel.checkPannel();
      Utils.excute<Task>(Utils.waitTask(0.1f,new ClearInputAuthAction()));return null;}
    }
    /// <summary>
    /// Opens menu entry 2, stopping time and adding a back handler.
    /// </summary>
    internal sealed class OpenDefaultMenuAction : FSharpFunc<Unit, Unit>
    {
      internal OpenDefaultMenuAction(){}
      public override Unit Invoke(Unit unitVar0){ExplorationPannel.openMenu(2,true,true);return null;}
    }
    internal sealed class ClearTowerFlagAction : FSharpFunc<TowerMap, Unit>
    {
      internal ClearTowerFlagAction(){}
      /// <summary>
      /// Marks the map's scene as cleared in the TowerClearFlags row for the current TowerStageLv.
      /// The column comes from DistanceLimits.SceneIdxDict keyed by the scene title.
      /// </summary>
      public override Unit Invoke(TowerMap x)
      {SaveData.TowerClearFlags[SaveData.TowerStageLv][DistanceLimits.SceneIdxDict[x.sceneTitle]]=true;return null;}
    }
    internal sealed class IdentityBool : FSharpFunc<bool, bool>
    {
      internal IdentityBool(){}
      public override bool Invoke(bool x){return Microsoft.FSharp.Core.Operators.Identity<bool>(x);}
    }
    internal sealed class SaveTowerClearFlags : OptimizedClosures.FSharpFunc<int, bool[], Unit>
    {
      internal SaveTowerClearFlags(){}
      /// <summary>
      /// Row i fully true grants the achievement "tower" + (i+1); row 0 grants "tower1".
      /// IdentityBool makes forall a plain all-true test.
      /// </summary>
      public override Unit Invoke(int i,bool[] arr)
      {if(Utils.forall<bool>().Invoke(new IdentityBool()).Invoke(arr))return CSharpFunc.setAchieve.Invoke("tower"+(i+1).ToString());return null;}
    }
    internal sealed class ChrPlusNameSelector : FSharpFunc<ChrPlus, string>
    {
      internal ChrPlusNameSelector(){}
      /// <summary>
      /// Selects the character name, so Distinct in the demon branch counts each name once.
      /// </summary>
      public override string Invoke(ChrPlus x){return x.ChrName;}
    }
    internal sealed class AddWinDemonRecord : FSharpFunc<string, Unit>
    {
      internal AddWinDemonRecord(){}
      /// <summary>
      /// Adds 1 to the winDemon record of the named character.
      /// </summary>
      public override Unit Invoke(string x){SaveData.addChrRecord(x,ChrRecordTyp.winDemon,1);return null;}
    }
    internal sealed class EvtMatchOpenBoxRun : FSharpFunc<GameEvent, bool>
    {
      public GameEvent target;
      internal EvtMatchOpenBoxRun(GameEvent target){this.target=target;}
      public override bool Invoke(GameEvent y){return target==y;}
    }
    internal sealed class TeleportByPortalToOssuary : FSharpFunc<Unit, Unit>
    {
      internal TeleportByPortalToOssuary(){}
      /// <summary>
      /// Continuation for the BackPortal event; it returns to the ossuary with the TeleportByPortal
      /// state.
      /// </summary>
      public override Unit Invoke(Unit unitVar0){return BtlFlow.ToOssuary.Invoke(BackOssuaryStat.TeleportByPortal);}
    }
    internal sealed class OpenBoxOutOssuaryAction : FSharpFunc<Unit, Unit>
    {
      public GameEvent Evt;
      internal OpenBoxOutOssuaryAction(GameEvent evt){this.Evt=evt;}
      public override Unit Invoke(Unit unitVar0)
      {InputAuthMod.BackInput();CamPaint.toGray();BoxPannel.run(BoxStat.NewOutOssuary((Utils.enumStr<GameEvent>(Evt))));return null;}
    }
    internal sealed class EvtMatchHeroSoulRun : FSharpFunc<GameEvent, bool>
    {
      public GameEvent target;
      internal EvtMatchHeroSoulRun(GameEvent target){this.target=target;}
      public override bool Invoke(GameEvent y){return target==y;}
    }
    internal sealed class AfterEvtTutorialAction : FSharpFunc<Unit, Unit>
    {
      public RoomObj roomObj;
      public GameEvent evt;
      internal AfterEvtTutorialAction(RoomObj roomObj,GameEvent evt){this.roomObj=roomObj;this.evt=evt;}
      /// <summary>
      /// In GameMode 1 the event is first recorded for the tower. Back handlers are cleared, and
      /// the hero returns to the scene with the turn undone.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {
      if(SaveData.GameMode==1)SaveData.addTowerEvt(evt);else{}
      UiInputMod.stopAll();BackMod.clear();ExplorationPannel.backToScene(true,roomObj);
      // The hero-soul alert needs the tutorial flag still set, GameMode 1, work in hand, and an
      // event listed in CanUseHeroSoulEvts. Clearing the flag keeps it to a single showing.
      if((SaveData.OtherTutDict[OtherTutTyp.HeroSoul]&&((SaveData.GameMode==1)&&SaveData.HasWork))&&Utils.exists<GameEvent>().Invoke(new EvtMatchHeroSoulRun(evt)).Invoke(EvtPannel.CanUseHeroSoulEvts))
      {SaveData.OtherTutDict[OtherTutTyp.HeroSoul]=false;TutPannel.runMapAlert(UiTool.describeStrCore(Lang.texts.Invoke(new string[]{Lang.text("HeroSoulEvt"),UiManager.hexC("blue").Invoke(Lang.text((Utils.enumStr<GameEvent>(evt))))})));}
      else{}
      return null;}
    }
    internal sealed class RoomUpdateAction : FSharpFunc<Unit, Unit>
    {
      public RoomObj roomObj;
      public bool isBtl;
      internal RoomUpdateAction(RoomObj roomObj,bool isBtl){this.roomObj=roomObj;this.isBtl=isBtl;}
      /// <summary>
      /// Runs every tick while MainTask is active.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {
    // While the menu is open, the hover index moves when Idx.FilterStore reports true, which
    // triggers menuUpd. topMenu is then opened or closed to match canLtrt. While newAtkOther is
    // on, the tick skips the room logic entirely.
    if(IsMenuOn){
      if(canLtrt()&&Idx.FilterStore.Invoke(null))menuUpd();
      if(canLtrt()&&(!(UiManager.isOn("topMenu"))))updTopMenu();
      else if((!(canLtrt()))&&UiManager.isOn("topMenu"))UiManager.closePannel("topMenu");}
    else if(UiManager.isOn("newAtkOther")){}
    else{
    // Start or pause opens the menu. In fight it opens entry 2 in GameMode 0 and entry 3
    // otherwise; outside a fight it opens entry 0.
    if(InputResponse.btnDownCore("start","pause")){ExplorationPannel.openMenu((BtlFlow.Step==StepIdx.InFight)?((SaveData.GameMode==0)?2:3):0,true,true);}
    else{}
    // The blink fill refreshes in non-battle rooms, and in battle rooms only during Exploration.
    if((!(isBtl))||BtlFlow.Step==StepIdx.Exploration)BlinkPannel.RefreshBlinkFill();
    else{}
    // swayAlert is true for a battle room while no work is held; it suppresses door progress
    // through isFin.
    var swayAlert=(isBtl&&(!(SaveData.HasWork)))||false;
    var isDemon=ExplorationPannel.isDemonRoom(roomObj);
    var isFin=(!(swayAlert))&&OtherScene.isFaceDoor();
    var isInspectEnable=ExplorationPannel.canInspect(roomObj,SaveData.HasWork);
    // Position decides inspection. Demon rooms need the hero in the middle. Other battle rooms
    // never allow inspection in GameMode 1; otherwise they need isInMeat, using the gold flag from
    // the target character's name. Non-battle rooms need the middle. TarChr.Value is read only on
    // that battle path.
    var canInspect=(isInspectEnable)&&(isBtl?(isDemon?OtherScene.isInMiddle():((SaveData.GameMode==1)?false:OtherScene.isInMeat(DistanceLimits.isGoldMan(BtlMode.TarChr.Value.name)))):OtherScene.isInMiddle());
    // A battle room without work that also fails canInspect skips button handling entirely, so A
    // does nothing there.
    if(isInspectEnable||(!(swayAlert))){
      // Facing the door with inspection available, the BodyRemains tutorial flag gives a plain
      // label. Once the flag is cleared, the label becomes LT/RT switchable between the two keys,
      // chosen by MeatDoorIdx.
      if(isFin&&canInspect&&(!(isDemon))){if(SaveData.OtherTutDict[OtherTutTyp.BodyRemains])BottomBtn.openBtnA(Lang.text("查看"));else BottomBtn.openLtrtChgTextBtnA(Lang.text((ExplorationPannel.MeatDoorIdx.ValueStore==0)?"查看":"前进"));}
      else if(isFin&&(!(isDemon)))
      {if((isBtl)&&SaveData.OtherTutDict[OtherTutTyp.BodyRemains])BottomBtn.openAlert.Invoke(Lang.text("查看残骸"));else BottomBtn.openBtnA(Lang.text("前进"));}
      else if(canInspect)BottomBtn.openBtnA(Lang.text("查看"));else if((!(canInspect))&&(!(isFin)))BottomBtn.close();else{}
      // Relabels whenever MeatDoorIdx.FilterStore reports true while both choices are available.
      if((canInspect)&&isFin&&ExplorationPannel.MeatDoorIdx.FilterStore.Invoke(null))BottomBtn.openLtrtChgTextBtnA(Lang.text((ExplorationPannel.MeatDoorIdx.ValueStore==0)?"查看":"前进"));
      else{}
      // A is acted on only while the bottom button is showing.
      if(BottomBtn.isBtnOn()&&InputResponse.btnDownMute("a")){
        // Door progress: in GameMode 0 the last room exits safely and any other room goes to the
        // next door. GameMode 1 walks tower maps and layers instead.
        if(isFin&&(!(canInspect))&&(!(isDemon))){
          if(SaveData.GameMode==0){
            if(ExplorationPannel.isLastRoom())ExplorationPannel.backSafe();
            else BtlFlow.ToNextDoor.Invoke(false);
          }
          else if(SaveData.GameMode==1)
          {
            if(ExplorationPannel.isLastRoom()){
              // A further map remains: the map index advances, the layer resets to (-1,0), RoomIdx
              // resets to 0, and the tower restarts.
              if(SaveData.TowerMapIdx<SaveData.TowerMaps.Length-1){
                SaveData.TowerMapIdx++;SaveData.TowerMapLayerIdx=new Tuple<int,int>(-1,0);SaveData.RoomIdx=0;
                UiManager.closeOpened();UiInputMod.stopAll();ExplorationPannel.stop(false);
                SoundEffects.playGo("toFight");
                BtlFlow.TowerStart.Invoke(null);
              }
              else{
                SoundEffects.playGo("success");
                ExplorationPannel.stop(true);CamPaint.blackImm();InputAuthMod.NeedAuth=100;
                {var _arg1=SaveData.TowerMaps;Utils.iter<TowerMap>().Invoke(new ClearTowerFlagAction()).Invoke(_arg1);}
                // A new record is stored when none exists (negative) or the old one is larger.
                // Example: record 300 and time 250 store 250 with hasInfo true; record 200 keeps
                // 200 with hasInfo false.
                var hasInfo=SaveData.TowerRecord[SaveData.TowerStageLv]<0||(SaveData.TowerRecord[SaveData.TowerStageLv]>SaveData.TowerBtlTime);
                if(hasInfo)SaveData.TowerRecord[SaveData.TowerStageLv]=SaveData.TowerBtlTime;
                else{}
                {var _arg1=SaveData.TowerClearFlags;Utils.iteri<bool[]>().Invoke(new SaveTowerClearFlags()).Invoke(_arg1);}
                // Saves after the flags, record and achievements are all updated, then shows the
                // account panel with hasInfo.
                GameIO.saveTowerImportant();
                TowerAccountPannel.run(hasInfo);
              }
            }
            else if(SaveData.TowerMapLayerIdx.Item1>=SaveData.TowerMaps[SaveData.TowerMapIdx].roomInfoGrid.Length){SaveData.TowerMapLayerIdx=new Tuple<int,int>(SaveData.TowerMapLayerIdx.Item1+1,0);BtlFlow.ToNextDoor.Invoke(false);}
            else{SoundEffects.playGo("a");ExplorationPannel.leaveScene.Invoke(new Tuple<bool,bool,RoomObj>(false,false,roomObj));TowerMapPannel.run.Invoke(new Tuple<int,int>(SaveData.TowerMapIdx,0));}
          }
          else{}
        }
        else if(canInspect&&isFin&&((ExplorationPannel.MeatDoorIdx.ValueStore==1)&&(!(isDemon)))){if(ExplorationPannel.isLastRoom())ExplorationPannel.backSafe();else BtlFlow.ToNextDoor.Invoke(false);}
        else if(roomObj.IsRoomBattle&&isDemon){
            // Every distinct battle character name gets one winDemon record. The records are saved
            // before the ending music and lookDemon.
            var arr=ArrayModule.Distinct<string>(Utils.op_BarGreaterGreater<ChrPlus,string>(SaveData.btlChrs(),new ChrPlusNameSelector()));
            Utils.iter<string>().Invoke(new AddWinDemonRecord()).Invoke(arr);
            GameIO.saveChrRecord();
            Music.playNormalEndStory();
            ExplorationPannel.lookDemon();
        }
        else if(roomObj.IsRoomBattle)
        {var bat=(RoomObj.RoomBattle)roomObj;var box=bat.item;
          // The box panel key is "meatGold" when the room's item passes DistanceLimits.isGoldMan,
          // otherwise "meat".
          ExplorationPannel.leaveScene.Invoke(new Tuple<bool,bool,RoomObj>(true,false,roomObj));
          BoxPannel.run(BoxStat.NewOutOssuary(DistanceLimits.isGoldMan(box)?"meatGold":"meat"));
        }
        else if(roomObj.IsRoomEvt)
        {var evt=(RoomObj.RoomEvt)roomObj;var item=evt.item;
          SoundEffects.playGo("a");
          // With work and an open-box event, the box panel opens directly. Otherwise the event
          // panel runs with a continuation: BackPortal teleports to the ossuary, an open-box event
          // without work opens its box afterwards, and any other event goes through
          // AfterEvtTutorialAction.
          var isOpenBox=Utils.exists<GameEvent>().Invoke(new EvtMatchOpenBoxRun(item)).Invoke(EvtPannel.OpenBoxEvts);
          if(SaveData.HasWork&&isOpenBox){
            ExplorationPannel.leaveScene.Invoke(new Tuple<bool,bool,RoomObj>(true,true,roomObj));
            BoxPannel.run(BoxStat.NewOutOssuary(Utils.enumStr<GameEvent>(item)));
          }
          else{
            ExplorationPannel.leaveScene.Invoke(new Tuple<bool,bool,RoomObj>(false,true,roomObj));
            FSharpFunc<Unit, Unit> f;
            if(item==GameEvent.BackPortal)f=new TeleportByPortalToOssuary();
            else if(isOpenBox)f=new OpenBoxOutOssuaryAction(item);
            else f=new AfterEvtTutorialAction(roomObj,item);
            EvtPannel.runEvt(item,f);
          }
        }
        else if(roomObj.IsRoomBox)
        {var box=(RoomObj.RoomBox)roomObj;var arr=box.item;
          // In GameMode 0, with work the box panel key is "box" followed by the boxLv of the item
          // count; without work EvtPannel.runBox handles the items.
          if((SaveData.GameMode)==0)
          {
            SoundEffects.playGo("a");
            if(SaveData.HasWork){ExplorationPannel.leaveScene.Invoke(new Tuple<bool,bool,RoomObj>(true,true,roomObj));BoxPannel.run(BoxStat.NewOutOssuary("box"+(DistanceLimits.boxLv((arr).Length)).ToString()));}
            else{ExplorationPannel.leaveScene.Invoke(new Tuple<bool,bool,RoomObj>(false,true,roomObj));EvtPannel.runBox(arr);}
          }
          else
          {
            // The tower path leaves with an A-bound return, grey camera and turned hero.
            ExplorationPannel.leaveSceneCore(false,true,true,roomObj);
            // Clearing before AddRange keeps items from an earlier box out of OutBoxObjs.
            SaveData.OutBoxObjs.Clear();
            SaveData.OutBoxObjs.AddRange(arr);
            // Setting HasWork changes canInspect for this box room, which in GameMode 1 becomes
            // false after the box is taken.
            SaveData.HasWork=true;
            MapMod.step("TowerBox",new int[]{1});
            SoundEffects.playGo("box");
            TowerInfoPannel.run(true,RoomObj.NewRoomBox(arr));
            TowerFunc.addRsc();
            TutPannel.runTowerEquipment();
          }
        }
        else{SoundEffects.playGo("a");ExplorationPannel.leaveScene.Invoke(new Tuple<bool,bool,RoomObj>(true,true,roomObj));BoxPannel.run(BoxStat.NewOutOssuary(roomObj.Description));}
      }else{}
    }else{}
    }
    // Battle rooms only: the panels are refreshed once when the step differs from the previous
    // tick, then PreStep is updated.
    if(isBtl)
    {if(ExplorationPannel.PreStep!=BtlFlow.Step)ExplorationPannel.checkPannel();else{}
    ExplorationPannel.PreStep=BtlFlow.Step;}
    else{}
    return null;}
    }
    internal sealed class ExplorationRunHandler : FSharpFunc<RoomObj, Unit>
    {
      internal ExplorationRunHandler(){}
      /// <summary>
      /// Routes a room straight into run.
      /// </summary>
      public override Unit Invoke(RoomObj x){ExplorationPannel.run(x);return null;}
    }
    internal sealed class ClearUiHandler : FSharpFunc<Unit, Unit>
    {
      internal ClearUiHandler(){}
      public override Unit Invoke(Unit unitVar0){UiManager.closeOpened();return null;}
    }
    internal sealed class RestartUiHandler : FSharpFunc<Unit, Unit>
    {
      internal RestartUiHandler(){}
      public override Unit Invoke(Unit unitVar0){ExplorationPannel.opnBlinkAndMap();return null;}
    }
    internal sealed class ToBlackHandler : FSharpFunc<Unit, Unit>
    {
      internal ToBlackHandler(){}
      public override Unit Invoke(Unit unitVar0){EndBlackPannel.run();return null;}
    }
    internal sealed class ToGameOverHandler : FSharpFunc<Unit, Unit>
    {
      internal ToGameOverHandler(){}
      /// <summary>
      /// Opens the gameOver panel.
      /// </summary>
      public override Unit Invoke(Unit unitVar0){UiManager.OpenPannelObj("gameOver");return null;}
    }
    internal sealed class ReturnToTitleAction : FSharpFunc<Unit, Unit>
    {
      internal ReturnToTitleAction(){}
      public override Unit Invoke(Unit unitVar0){CreditsPannel.stopTask();TitlePannel.run();return null;}
    }
    internal sealed class GameEndCreditsHandler : FSharpFunc<Unit, Unit>
    {
      internal GameEndCreditsHandler(){}
      /// <summary>
      /// Goes to the main menu, drops the retained gameLogo, and runs the credits; the back input
      /// then stops the credits and shows the title.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {SystemPannel.ToMainMenu.Invoke(true);UiManager.removeRetain("gameLogo");CreditsPannel.run(true);BackMod.add(new ReturnToTitleAction());return null;}
    }
    internal sealed class TrueEndToTitleAction : FSharpFunc<Unit, Unit>
    {
      internal TrueEndToTitleAction(){}
      public override Unit Invoke(Unit unitVar0){TrueEndPannel.stop();TitlePannel.run();return null;}
    }
    internal sealed class GameTrueEndCreditsHandler : FSharpFunc<Unit, Unit>
    {
      internal GameTrueEndCreditsHandler(){}
      /// <summary>
      /// Like the credits handler but with ToMainMenu(false) and the true-end panel; back stops it
      /// and shows the title.
      /// </summary>
      public override Unit Invoke(Unit unitVar0)
      {SystemPannel.ToMainMenu.Invoke(false);TrueEndPannel.run();BackMod.add(new TrueEndToTitleAction());return null;}
    }
    internal sealed class OpenMenuHandler : FSharpFunc<Unit, Unit>
    {
      internal OpenMenuHandler(){}
      /// <summary>
      /// Opens entry 2 in fight and entry 0 otherwise, without stopping time or adding a back
      /// handler.
      /// </summary>
      public override Unit Invoke(Unit unitVar0){ExplorationPannel.openMenu((BtlFlow.Step==StepIdx.InFight)?2:0,false,false);return null;}
    }
    internal sealed class CloseMenuHandler : FSharpFunc<int, Unit>
    {
      internal CloseMenuHandler(){}
      /// <summary>
      /// Swaps to character x first, then clears UI and the menu flag. Time scale, camera and
      /// NeedAuth are left as they are.
      /// </summary>
      public override Unit Invoke(int x)
      {BtlFlow.swapChr(x);UiManager.clearRetain();UiManager.closeOpened();UiInputMod.stopAll();ExplorationPannel.IsMenuOn=false;return null;}
    }
    internal sealed class BtlClearUiHandler : FSharpFunc<Unit, Unit>
    {
      internal BtlClearUiHandler(){}
      public override Unit Invoke(Unit unitVar0){BtlStatPannel.stop();TutInFightPannel.stop();UiManager.closeOpened();return null;}
    }
    internal sealed class OpenMeatHandler : FSharpFunc<Unit, Unit>
    {
      internal OpenMeatHandler(){}
      public override Unit Invoke(Unit unitVar0)
      {
      // The room comes from the save indices. In GameMode 0 the return is bound to back; in other
      // modes it is bound to A. Both use a grey camera and no turn.
      ExplorationPannel.leaveSceneCore(SaveData.GameMode==0,true,false,SaveData.Maps[SaveData.MapIdx].roomList[SaveData.RoomIdx]);
      // GameMode 0 opens the meat or meatGold box; every other mode plays the meat sound and opens
      // ItemBack.
      if(SaveData.GameMode==0){BoxPannel.run(BoxStat.NewOutOssuary(DistanceLimits.isGoldMan(BtlMode.TarChr.Value.name)?"meatGold":"meat"));return null;}
      SoundEffects.playMeat();BoxPannel.run(BoxStat.ItemBack);return null;}
    }
    internal sealed class ContinueWithOpenMeatAction : FSharpFunc<Unit, Unit>
    {
      public FSharpFunc<Unit, Unit> Continuation;
      internal ContinueWithOpenMeatAction(FSharpFunc<Unit, Unit> continuation){this.Continuation=continuation;}
      /// <summary>
      /// The continuation runs before BtlFlow.OpenMeat, and the result of OpenMeat is returned.
      /// </summary>
      public override Unit Invoke(Unit unitVar0){Continuation.Invoke(null);return BtlFlow.OpenMeat.Invoke(null);}
    }
    internal sealed class OpenNewAtkPannelHandler : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
    {
      internal OpenNewAtkPannelHandler(){}
      /// <summary>
      /// The panel runs for the current battle character, and its closing continuation chains into
      /// opening the meat.
      /// </summary>
      public override Unit Invoke(FSharpFunc<Unit, Unit> f)
      {NewAtkPannel.run(SaveData.btlChrs()[SaveData.BtlChrIdx],null,new ContinueWithOpenMeatAction(f));return null;}
    }
    internal sealed class OpenTowerAccountHandler : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
    {
      internal OpenTowerAccountHandler(){}
      /// <summary>
      /// Runs the account panel in the BackSafe state, passing f through.
      /// </summary>
      public override Unit Invoke(FSharpFunc<Unit, Unit> f){AccountPannel.run(BackOssuaryStat.BackSafe,f);return null;}
    }
    internal sealed class ShowHeroAbsorbUiHandler : FSharpFunc<Unit, Unit>
    {
      internal ShowHeroAbsorbUiHandler(){}
      /// <summary>
      /// Opens the named text panel and sets its text from a localized key; the handlers below do
      /// the same with other panels and keys.
      /// </summary>
      public override Unit Invoke(Unit unitVar0){UiManager.OpenPannelObj("heroText").TextImage.text.text=Lang.text("已取得英雄的灵魂");return null;}
    }
    internal sealed class ShowLesserDemonAbsorbUiHandler : FSharpFunc<Unit, Unit>
    {
      internal ShowLesserDemonAbsorbUiHandler(){}
      public override Unit Invoke(Unit unitVar0){UiManager.OpenPannelObj("demonText").TextImage.text.text=Lang.text("已取得低等恶魔的灵魂");return null;}
    }
    internal sealed class ShowGoldUiHandler : FSharpFunc<Unit, Unit>
    {
      internal ShowGoldUiHandler(){}
      public override Unit Invoke(Unit unitVar0){UiManager.OpenPannelObj("goldText").TextImage.text.text=Lang.text("已取得黄金匕首");return null;}
    }
    internal sealed class ShowDemonAbsorbUiHandler : FSharpFunc<Unit, Unit>
    {
      internal ShowDemonAbsorbUiHandler(){}
      public override Unit Invoke(Unit unitVar0){UiManager.OpenPannelObj("demonText").TextImage.text.text=Lang.text("已取得恶魔的灵魂");return null;}
    }
    internal sealed class ShowNotDemonAbsorbUiHandler : FSharpFunc<Unit, Unit>
    {
      internal ShowNotDemonAbsorbUiHandler(){}
      public override Unit Invoke(Unit unitVar0){UiManager.OpenPannelObj("demonText").TextImage.text.text=Lang.text("恶魔已逃逸");return null;}
    }
  }
}
