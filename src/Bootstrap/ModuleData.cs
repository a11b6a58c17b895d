/*
 * Holds the shared static state of the UI and battle flow, and wires callbacks into the Pumpkin
 * modules. The state includes the current selection, running tasks, step counters, menu flags,
 * event lists and top-menu key sets. Its static constructor writes handler objects into
 * function-valued fields of TowerMapPannel, EvtPannel, ExplorationPannel, HeroMod and BtlFlow, and
 * it sets several index objects. Because the class declares an explicit static constructor, that
 * wiring runs only when ModuleData is first touched. Any code path that relies on those callbacks
 * must therefore reach a ModuleData member first. Until then, the target fields keep whatever they
 * held before.
 */
using Microsoft.FSharp.Core;
using Pumpkin;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Bootstrap
{
    /// <summary>
    /// Field initializers below run in textual order, and all of them finish before the static
    /// constructor body runs.
    /// </summary>
    internal static class ModuleData
    {
        /// <summary>
        /// Mutable selection pair, starting at (0, 0); it is replaced as a whole tuple rather than
        /// changed in place.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Tuple<int, int> CurSelIdx = new Tuple<int, int>(0, 0);
        /// <summary>
        /// This Run is a separate slot from Pumpkin.TowerMapPannel.Run, which the static
        /// constructor fills with a different handler type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Tuple<FSharpOption<Tuple<int, int>>, bool>, FSharpFunc<Tuple<int, int>, Unit>> Run = new Pumpkin.TowerMapPannel.TowerMapPointHandler();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Tuple<int, int>, Unit> run = new Pumpkin.TowerMapPannel.TowerMapPointAction(null, true);
        /// <summary>
        /// Both task slots start from Utils.empTask() so that readers never see a null task before
        /// real work is assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Task UpdTask = Utils.empTask();
        /// <summary>
        /// Readonly fixes only the array reference; its four elements can still be overwritten by
        /// any code in the assembly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] Params = new float[]
        {
            1.5f,
            5f,
            0.1f,
            2.5f
        };
        /// <summary>
        /// Shared, non-thread-safe lists that are created once and never reassigned, so callers
        /// clear and refill them rather than replacing them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<EquipPlus> UiEftEquips = new List<EquipPlus>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<int> NewEftEquipIdxs = new List<int>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int[] TempIdxs = new int[]
        {
            0,
            1,
            2,
            3
        };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LineIdx EmptyLineIdx = LineIdx.Empty;
        /// <summary>
        /// Six events grouped under one name, for membership checks against a room's GameEvent.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GameEvent[] OpenBoxEvts = new GameEvent[]
        {
            GameEvent.CrystalPile,
            GameEvent.Boiler,
            GameEvent.CrystalChair,
            GameEvent.GoldChair,
            GameEvent.FieldCoffin,
            GameEvent.Locker
        };
        /// <summary>
        /// Five events grouped separately from OpenBoxEvts; none of these events appears in both
        /// arrays.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly GameEvent[] CanUseHeroSoulEvts = new GameEvent[]
        {
            GameEvent.TowerIronMaiden,
            GameEvent.SpaceBall,
            GameEvent.Fountain,
            GameEvent.MagicBall,
            GameEvent.Vase
        };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LineIdx BaseLineIdx = LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LineIdx Idx2 = LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Tuple<GameEvent, FSharpFunc<Unit, Unit>>, Unit> RunEvt = new Pumpkin.EvtPannel.EvtTriggerHandler();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] Times = new float[]
        {
            1f,
            2f,
            5f,
            7f
        };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Step = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LineIdx HoverLineIdx = LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsMenuOn = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LineIdx MeatDoorIdx = LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Task MainTask = Utils.empTask();
        /// <summary>
        /// Snapshot of BtlFlow.Step taken once, when the class initializes; it does not follow
        /// later changes unless code writes it again.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int PreStep = BtlFlow.Step;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<RoomObj, Unit> RoomHandler = new Pumpkin.ExplorationPannel.RoomObjTapHandler();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Tuple<bool, bool, RoomObj>, Unit> leaveScene = new Pumpkin.ExplorationPannel.RoomObjFlagsAction(true);
        /// <summary>
        /// TopMene0 and TopMene1 are four-key menu sets that share "chr" first and "system" last
        /// and differ only in the two middle keys.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] TopMene0 = new string[]
        {
            "chr",
            "bag",
            "teleport",
            "system"
        };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] TopMene1 = new string[]
        {
            "chr",
            "map",
            "bigMap",
            "system"
        };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ReservedCount = 0;

        /// <summary>
        /// Runs once per application domain, after every field initializer above has run.
        /// </summary>
        static ModuleData()
        {
            // Replaces the tower map's run callback, which is a separate slot from ModuleData.Run.
            Pumpkin.TowerMapPannel.Run = new Pumpkin.TowerMapPannel.TowerMapRunHandler();
            // The value is reset to 0 before setHorf(2) is called on the same index object.
            Pumpkin.NewAtkPannel.Idx.value = 0;
            Pumpkin.NewAtkPannel.Idx.setHorf(2);
            Pumpkin.EvtPannel.Idx2.setLtrtf(2);
            Pumpkin.EvtPannel.RunEvt = new Pumpkin.EvtPannel.EvtRunHandler();
            Pumpkin.ExplorationPannel.Idx.setLtrtf(4);
            Pumpkin.ExplorationPannel.MeatDoorIdx.setLtrtf(2);
            // Exploration room taps are routed through this handler, while ModuleData.RoomHandler
            // keeps its own RoomObjTapHandler instance.
            Pumpkin.ExplorationPannel.RoomHandler = new Pumpkin.ExplorationPannel.ExplorationRunHandler();
            // Every HeroMod and BtlFlow callback assigned from here on comes from
            // ExplorationPannel, so those modules reach UI actions only through these slots.
            Pumpkin.HeroMod.ClearUi = new Pumpkin.ExplorationPannel.ClearUiHandler();
            Pumpkin.HeroMod.RestartUi = new Pumpkin.ExplorationPannel.RestartUiHandler();
            Pumpkin.HeroMod.ToBlack = new Pumpkin.ExplorationPannel.ToBlackHandler();
            Pumpkin.HeroMod.ToGameOver = new Pumpkin.ExplorationPannel.ToGameOverHandler();
            Pumpkin.BtlFlow.GameEndCredits = new Pumpkin.ExplorationPannel.GameEndCreditsHandler();
            Pumpkin.BtlFlow.GameTrueEndCredits = new Pumpkin.ExplorationPannel.GameTrueEndCreditsHandler();
            Pumpkin.BtlFlow.OpenMenu = new Pumpkin.ExplorationPannel.OpenMenuHandler();
            Pumpkin.BtlFlow.CloseMenu = new Pumpkin.ExplorationPannel.CloseMenuHandler();
            Pumpkin.BtlFlow.ClearUi = new Pumpkin.ExplorationPannel.BtlClearUiHandler();
            Pumpkin.BtlFlow.OpenMeat = new Pumpkin.ExplorationPannel.OpenMeatHandler();
            Pumpkin.BtlFlow.OpenNewAtkPannel = new Pumpkin.ExplorationPannel.OpenNewAtkPannelHandler();
            Pumpkin.BtlFlow.OpenTowerAccount = new Pumpkin.ExplorationPannel.OpenTowerAccountHandler();
            Pumpkin.HeroMod.ShowHeroAbsorbUi = new Pumpkin.ExplorationPannel.ShowHeroAbsorbUiHandler();
            Pumpkin.HeroMod.ShowLesserDemonAbsorbUi = new Pumpkin.ExplorationPannel.ShowLesserDemonAbsorbUiHandler();
            Pumpkin.HeroMod.ShowGoldUi = new Pumpkin.ExplorationPannel.ShowGoldUiHandler();
            Pumpkin.HeroMod.ShowDemonAbsorbUi = new Pumpkin.ExplorationPannel.ShowDemonAbsorbUiHandler();
            Pumpkin.HeroMod.ShowNotDemonAbsorbUi = new Pumpkin.ExplorationPannel.ShowNotDemonAbsorbUiHandler();
        }
    }
}
