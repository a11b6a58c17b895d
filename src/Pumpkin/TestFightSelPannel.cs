/*
 * Drives a three-step test-fight setup screen: the player picks characters, then a scene, then a
 * room, and finally launches the fight. All state lives in Bootstrap.SessionState and is reached
 * through the static properties, so it persists between redraws. run resets to step 0 and installs
 * a per-frame update that redraws through RefreshPanel whenever Idx.FilterStore returns true.
 * moveStep shifts the step, re-bounds the grid index in initStep and calls UpdAction. RefreshPanel
 * rebuilds the grid for the current step and binds the A and X buttons, whose handlers change
 * session state and then invoke UpdAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Pumpkin {
    using chri = FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>;
    using cell = FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>;
    public static partial class TestFightSelPannel {
        // Grid columns, not implied by the code.
        public const int Column = 5;

        /// <summary>
        /// Live list of the chosen team. The step 0 A button changes it in place, and it is copied
        /// to an array when the fight starts.
        /// </summary>
        public static List<String> SelfChrNames {
            get { return Bootstrap.SessionState.SelfChrNames; }
        }

        public static string MapName {
            get { return Bootstrap.SessionState.MapName; }
            set { Bootstrap.SessionState.MapName = value; }
        }

        /// <summary>
        /// The chosen room, kept in the session's EmptyRoom slot.
        /// </summary>
        public static RoomObj RoomObj {
            get { return Bootstrap.SessionState.EmptyRoom; }
            set { Bootstrap.SessionState.EmptyRoom = value; }
        }

        /// <summary>
        /// Grid cursor; its value indexes the items of the current step.
        /// </summary>
        public static CrossIdx Idx {
            get { return Bootstrap.SessionState.EmptyCrossIdx; }
        }

        public static int Step { // 0: characters 1: scene 2: room
            get { return Bootstrap.SessionState.Step; }
            set { Bootstrap.SessionState.Step = value; }
        }

        public static string[] CantUseChrs {
            get { return Bootstrap.SessionState.CantUseChrs; }
        }

        public static string[] CantFightChrs {
            get { return Bootstrap.SessionState.CantFightChrs; }
        }

        public static string[] AllCanUseChrs {
            get { return Bootstrap.SessionState.AllCanUseChrs; }
        }

        /// <summary>
        /// Builds the contents of a box room as pairs of a box object and an int. cnt 0 yields the
        /// two entries of a, and cnt 1 appends b for four. Any other value appends b and c for six,
        /// so cnt 2 gives Equip, Iron, Heart, Gold, Herb, Potion. RefreshPanel turns this item
        /// count into a box level and also uses it to match boxes.
        /// </summary>
        public static Tuple<BoxObj, int>[] roomBox(int cnt) {
            var a = new[] {
                new Tuple<BoxObj, int>(BoxObj.NewEquip(Icon.rdmEquip(Utils.rdmInt(0, 4))), 0),
                new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Iron), 3)
            };

            var b = new[] {
                new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Heart), 3),
                new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Gold), 1)
            };

            var c = new[] {
                new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Herb), 1),
                new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Potion), 2)
            };
            return cnt == 0 ? a :
                cnt == 1 ? Utils.op_PlusPlus(a, b) :
                Utils.op_PlusPlus(Utils.op_PlusPlus(a, b), c);
        }

        /// <summary>
        /// The room choices: an empty room, a fight with each character, each event, then the
        /// three box sizes of roomBox.
        /// </summary>
        public static RoomObj[] roomObjs() {
            // One battle room per usable character, in AllCanUseChrs order. Once the empty room is
            // put in front, a battle's grid index is its character index plus one.
            var battles = Utils.op_BarGreaterGreater<string, RoomObj>(AllCanUseChrs, FSharpFunc<string, RoomObj>.FromConverter(RoomObj.NewRoomBattle));
            var evts = Utils.op_BarGreaterGreater<GameEvent, RoomObj>(Utils.enumVals<GameEvent>(), FSharpFunc<GameEvent, RoomObj>.FromConverter(RoomObj.NewRoomEvt));
            var boxes = Utils.op_DotDotGreater<RoomObj>(3, FSharpFunc<int, RoomObj>.FromConverter(i => RoomObj.NewRoomBox(roomBox(i))));
            // The final order is empty room, battles, events, boxes; initStep relies on index 0
            // being the empty room.
            return Utils.addHead<RoomObj>(RoomObj.RoomEmpty, Utils.op_PlusPlus(Utils.op_PlusPlus(battles, evts), boxes));
        }

        /// <summary>
        /// Goes d steps forward (or back) through characters, scene and room, and redraws.
        /// </summary>
        public static void moveStep(int d) {
            // In this file, moveStep is called with 1 from the X handlers of steps 0 and 1, and
            // with -1 from the back action each of them registers, so Step stays between 0 and 2.
            Step = Step + d;
            initStep();
            // initStep must run before the redraw so the cursor is reset and bounded to the new
            // step's item count.
            UpdAction.Invoke(null);
        }

        /// <summary>
        /// Resets the cursor and bounds it to the current step's item count, laid out in Column
        /// columns. Any other Step value only resets it.
        /// </summary>
        public static void initStep() {
            Idx.Reset();
            switch (Step) {
                case 0:
                    Idx.SetFilter(AllCanUseChrs.Length, Column); break;
                case 1:
                    // The +1 matches the caveRoom entry that RefreshPanel appends to
                    // DistanceLimits.Scenes in step 1.
                    Idx.SetFilter(DistanceLimits.Scenes.Length+1, Column); break;
                case 2:
                    var x = roomObjs();
                    // Keeps the stored room if an equal one is still among the choices; otherwise
                    // it falls back to x[0], the empty room. Either way RoomObj names something
                    // shown in the grid.
                    RoomObj = Utils.exists<RoomObj>().Invoke(FSharpFunc<RoomObj, bool>.FromConverter(y => RoomObj.Equals(y))).Invoke(x) ? RoomObj : x[0];
                    Idx.SetFilter(x.Length, Column); break;
            }
        }

        /// <summary>
        /// Redraw callback kept in the session. moveStep and the A-button handlers invoke it with
        /// null as the unit value after they change state.
        /// </summary>
        public static FSharpFunc<Unit, Unit> UpdAction {
            get { return Bootstrap.SessionState.UpdAction; }
            set { Bootstrap.SessionState.UpdAction = value; }
        }

        /// <summary>
        /// Rebuilds the whole panel for the current Step. Closing opened UI and calling
        /// UiInputMod.stopAX first clears the previous step's widgets and handlers before the new
        /// ones are bound.
        /// </summary>
        public static void RefreshPanel() {
            UiManager.closeOpened();
            UiInputMod.stopAX();
            var items = UiManager.OpenGridObj("fightTestItems");
            switch (Step) {
                case 0:
                    UiManager.OpenPannelObj("fightTestTitle").TextByName["text"].text.text = Lang.textNoUpper("Choose your corpses");
                    items.setCnt(AllCanUseChrs.Length);
                    // iteri calls the curried lambda with each cell's index and its pair of
                    // TextImg and named parts. The index lines up with AllCanUseChrs because
                    // setCnt was given that array's length.
                    Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(chri.FromConverter(i => cell.FromConverter(x => {
                        var go = x.Item1;
                        var drr = x.Item2;
                        var chr = AllCanUseChrs[i];
                        // A hidden background marks a character already in the team.
                        if (SelfChrNames.Contains(chr)) {
                            drr["bg"].activeGo.SetActive(false);
                        }
                        if (i == Idx.value) {
                            BaseUiMod.setSelBox(go.go);
                        }
                        BaseUiMod.chrObj(drr, chr);
                        return null;
                    }))).Invoke(items.activeArr);
                    // Idx.value is in range here because initStep bounded it to
                    // AllCanUseChrs.Length.
                    var selChr = AllCanUseChrs[Idx.value];
                    var isContains = SelfChrNames.Contains(selChr);
                    // Characters listed in CantUseChrs get an alert instead of a select button.
                    if (!Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(x => string.Equals(selChr, x))).Invoke(CantUseChrs)) {
                        BottomBtn.openBtnA(Lang.text(isContains ? "取消" : "选择"));
                        // selChr and isContains are captured when the panel is drawn, so the
                        // handler toggles the character that was highlighted at that time.
                        UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter(_ => {
                            if (isContains) {
                                SelfChrNames.Remove(selChr);
                            } else {
                                // With three already chosen, a new pick overwrites the third slot
                                // instead of growing the list. For example, [A, B, C] plus D gives
                                // [A, B, D].
                                if (SelfChrNames.Count == 3) {
                                    SelfChrNames[2] = selChr;
                                } else {
                                    SelfChrNames.Add(selChr);
                                }
                            }
                            return UpdAction.Invoke(null);
                        }));
                    } else {
                        BottomBtn.openAlert.Invoke(Lang.text("暂时无法使用"));
                    }

                    // Continue is offered only once at least one character is chosen.
                    if (SelfChrNames.Count > 0) {
                        CSharpFunc.setCenterText.Invoke(Tuple.Create(
                            UiManager.OpenPannelObj("topBtn2").TextByName["center"].activeGo,
                            Lang.text("继续")));
                        UiInputMod.setOnBtnX(FSharpFunc<Unit, Unit>.FromConverter(_ => {
                            moveStep(1);
                            // Each forward move pushes a matching back action, so backing out
                            // returns to this step.
                            BackMod.add(FSharpFunc<Unit, Unit>.FromConverter(_1 => {
                                moveStep(-1);
                                return null;
                            }));
                            return null;
                        }));
                    }

                    break;
                case 1:
                    UiManager.OpenPannelObj("fightTestTitle").TextByName["text"].text.text = Lang.textNoUpper("选择区域");
                    // The appended entry is the last cell; its index equals
                    // DistanceLimits.Scenes.Length.
                    var scenes = Utils.addFoot<string>("caveRoom", DistanceLimits.Scenes);
                    items.setCnt(scenes.Length);
                    Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(chri.FromConverter(i => cell.FromConverter(x => {
                        var go = x.Item1;
                        var drr = x.Item2;
                        var scene = scenes[i];
                        if (i == Idx.value) {
                            BaseUiMod.setSelBox(go.go);
                        }
                        // A hidden background marks the tile of the currently chosen scene.
                        if (MapName == scene) {
                            drr["bg"].activeGo.SetActive(false);
                        }
                        BaseUiMod.sceneObj(drr, scene);
                        return null;
                    }))).Invoke(items.activeArr);
                    BottomBtn.openBtnA(Lang.text("选择"));
                    UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter(_ => {
                        MapName = scenes[Idx.value];
                        return UpdAction.Invoke(null);
                    }));
                    CSharpFunc.setCenterText.Invoke(Tuple.Create(
                        UiManager.OpenPannelObj("topBtn2").TextByName["center"].activeGo,
                        Lang.text("继续")));
                    // Unlike step 0, continuing here is not gated on any selection.
                    UiInputMod.setOnBtnX(FSharpFunc<Unit, Unit>.FromConverter(_ => {
                        moveStep(1);
                        BackMod.add(FSharpFunc<Unit, Unit>.FromConverter(_1 => {
                            moveStep(-1);
                            return null;
                        }));
                        return null;
                    }));

                    break;

                case 2:
                    UiManager.OpenPannelObj("fightTestTitle").TextByName["text"].text.text = Lang.textNoUpper("Choose Room Content");
                    // The local array shadows the method name, hence the qualified call.
                    var roomObjs = TestFightSelPannel.roomObjs();
                    items.setCnt(roomObjs.Length);
                    Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(chri.FromConverter(i => cell.FromConverter(x => {
                        var go = x.Item1;
                        var drr = x.Item2;
                        var roomObj = roomObjs[i];
                        if (i == Idx.value) {
                            BaseUiMod.setSelBox(go.go);
                        }
                        // Boxes are also matched by item count. The tile of the same size is
                        // marked even when its contents are not equal to the stored box.
                        if ((RoomObj.Equals(roomObj)) ||
                            (RoomObj is RoomObj.RoomBox y &&
                             roomObj is RoomObj.RoomBox z &&
                             y.item.Length == z.item.Length)
                        ) {
                            drr["bg"].activeGo.SetActive(false);
                        }
                        switch (roomObj) {
                            case RoomObj.RoomBattle _2:
                                var item = _2.item;
                                BaseUiMod.chrObj(drr, item); break;
                            case RoomObj.RoomEvt _3:
                                var item1 = _3.item;
                                BaseUiMod.eventObj(drr, item1); break;
                            case RoomObj.RoomBox _4:
                                var item2 = _4.item;
                                // Box tiles use an event icon named box plus the level that
                                // DistanceLimits.boxLv derives from the item count (2, 4 or 6).
                                BaseUiMod.eventObjCore(drr, "box" + DistanceLimits.boxLv(item2.Length)); break;
                        }
                        return null;
                    }))).Invoke(items.activeArr);
                    var selRoom = roomObjs[Idx.value];
                    // Battles against characters in CantFightChrs show an alert and leave RoomObj
                    // unchanged.
                    if (selRoom is RoomObj.RoomBattle x1 && Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(x2 => String.Equals(x1.item, x2))).Invoke(CantFightChrs)) {
                        BottomBtn.openAlert.Invoke(Lang.text("暂时无法使用"));
                    } else {
                        BottomBtn.openBtnA(Lang.text("选择"));
                        UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter(_ => {
                            RoomObj = roomObjs[Idx.value];
                            return UpdAction.Invoke(null);
                        }));
                    }

                    CSharpFunc.setCenterText.Invoke(Tuple.Create(
                        UiManager.OpenPannelObj("topBtn2").TextByName["center"].activeGo,
                        Lang.text("开始游戏")));
                    UiInputMod.setOnBtnX(FSharpFunc<Unit, Unit>.FromConverter(_ => {
                        // Launch order: reset NeedAuth, then tear down the panel, input and back
                        // stack so the back actions of earlier steps cannot fire. After that, the
                        // fight tasks start with the chosen scene, room and an array copy of the
                        // team.
                        InputAuthMod.NeedAuth = 0;
                        UiManager.closeOpened(); UiInputMod.stopAll(); BackMod.clear();
                        LoadingFuncTest.excuteFightTasks(MapName, RoomObj, SelfChrNames.ToArray());
                        // runProcess gets a check that reads LoadingFunc.isLoading, plus a
                        // continuation. The continuation closes the opened UI, calls TimeScale.run
                        // and CamPaint.toNormal, and then hands the chosen room to
                        // ExplorationPannel.
                        LoadingPannel.runProcess(FSharpFunc<Unit, bool>.FromConverter(_1 => LoadingFunc.isLoading()),
                            FSharpFunc<Unit, Unit>.FromConverter(_1 => {
                                UiManager.closeOpened(); TimeScale.run(); CamPaint.toNormal();
                                ExplorationPannel.run(RoomObj);
                                return null;
                            }));
                        return null;
                    }));

                    break;
            }
        }

        /// <summary>
        /// Entry point: starts at step 0 and draws once. After that, the main update redraws only
        /// when Idx.FilterStore returns true, so each frame costs just that check otherwise.
        /// </summary>
        public static void run() {
            Step = 0;
            initStep();
            RefreshPanel();
            UiInputMod.setMainUpd(FSharpFunc<Unit, Unit>.FromConverter(_ => {
                if (Idx.FilterStore.Invoke(null)) {
                    RefreshPanel();
                }
                return null;
            }));
        }

        /// <summary>
        /// Unit-to-unit function that does nothing and returns null, the unit value.
        /// </summary>
        internal sealed class NoOpAction : FSharpFunc<Unit, Unit> {
            internal NoOpAction() {
            }

            public override Unit Invoke(Unit unitVar0) {
                return null;
            }
        }

        /// <summary>
        /// Wraps RefreshPanel as an F# unit-to-unit function, the same shape as UpdAction.
        /// </summary>
        internal sealed class RefreshPanelAction : FSharpFunc<Unit, Unit> {
            internal RefreshPanelAction() {
            }

            public override Unit Invoke(Unit unitVar0) {
                RefreshPanel();
                return null;
            }
        }
    }
}
