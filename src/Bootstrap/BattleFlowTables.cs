/*
 * Holds battle-flow state as static fields: F# function objects that callers invoke to move
 * between flow stages, two Pumpkin tasks, the current step index and a counter. It also holds
 * three pairs of parallel arrays that match handler functions to float values. The class declares
 * no methods. Field initializers create every handler once, in textual order, when the class is
 * first used, and other code then reads or reassigns these fields. Fields that are not readonly
 * can be replaced at run time, which changes a stage's handler for every caller.
 */
using System;
using System.Diagnostics;

using Microsoft.FSharp.Core;

using Pumpkin;

namespace Bootstrap
{
    /// <summary>
    /// Static, so it is never instantiated; the DebuggerBrowsable Never attribute on each field
    /// hides it from debugger variable windows.
    /// </summary>
    static class BattleFlowTables
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> ToFight = new Pumpkin.BtlFlow.BtlFlowIdle();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<bool, Unit> ToNextDoor = new Pumpkin.BtlFlow.BtlFlowFlagHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> TowerStart = new Pumpkin.BtlFlow.BtlFlowEnterHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<BackOssuaryStat, Unit> ToOssuary = new Pumpkin.BtlFlow.BtlFlowOssuaryHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task UpdTask = Pumpkin.Utils.empTask();

        /// <summary>
        /// Task resolves to Pumpkin.Task through the using directive; importing
        /// System.Threading.Tasks as well would make this name ambiguous.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Task LateUpdTask = Pumpkin.Utils.empTask();

        /// <summary>
        /// Stored as a plain Int32 rather than an enum, so any integer can be assigned; it starts
        /// at the Exploration index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Int32 Step = Pumpkin.StepIdx.Exploration;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> ToEndStory = new Pumpkin.BtlFlow.BtlFlowUnitStep();

        /// <summary>
        /// Readonly fixes only the reference, so one ColdTime instance is shared by every user of
        /// this field; it is built with 0.04f, while EnemyEleBuffCheckCd uses 1.5f.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ColdTime EquipSkillCheckCd = new ColdTime(0.04f);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ColdTime EnemyEleBuffCheckCd = new ColdTime(1.5f);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> OpenMenu = new Pumpkin.BtlFlow.BtlFlowResetHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Int32, Unit> CloseMenu = new Pumpkin.BtlFlow.BtlFlowIndexHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> ClearUi = new Pumpkin.BtlFlow.BtlFlowClearHandler();

        /// <summary>
        /// Takes another unit function as its argument, so callers pass a continuation as an
        /// FSharpFunc&lt;Unit, Unit&gt;; OpenTowerAccount has the same shape.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<FSharpFunc<Unit, Unit>, Unit> OpenNewAtkPannel = new Pumpkin.BtlFlow.BtlFlowNestedHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> OpenMeat = new Pumpkin.BtlFlow.BtlFlowExitHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<FSharpFunc<Unit, Unit>, Unit> OpenTowerAccount = new Pumpkin.BtlFlow.BtlFlowNestedExitHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> Restart = new Pumpkin.BtlFlow.BtlFlowFinishHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> RestartOnDemonEnd = new Pumpkin.BtlFlow.BtlFlowAbortHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> GameEndCredits = new Pumpkin.BtlFlow.BtlFlowResumeHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> GameTrueEndCredits = new Pumpkin.BtlFlow.BtlFlowPauseHandler();

        /// <summary>
        /// Readonly keeps the array reference fixed, but its elements can still be replaced. The
        /// paired GoatTimes values never decrease (0.0, 0.2, 0.2, 1.0, 2.1), and entries 1 and 2
        /// share 0.2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Unit, Unit>[] GoatFuncs = new FSharpFunc<Unit, Unit>[] { new Pumpkin.BtlFlow.WeightedStepA(), new Pumpkin.BtlFlow.WeightedStepB(), new Pumpkin.BtlFlow.WeightedStepC(), new Pumpkin.BtlFlow.WeightedStepD(), new Pumpkin.BtlFlow.WeightedStepE() };

        /// <summary>
        /// Each weight pairs with the handler at the same index in GoatFuncs, so both
        /// arrays must keep the same length (five) and the same order; adding, removing or
        /// reordering a handler means editing its weight here too.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Single[] GoatTimes = new Single[] { 0.0f, 0.2f, 0.2f, 1.0f, 2.1f };

        /// <summary>
        /// F# represents None for FSharpOption as null, so this starts empty; reading .Value before
        /// a Some is assigned throws a NullReferenceException.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpOption<Character> PrinceChr = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Unit, Unit>[] DemonFuncs = new FSharpFunc<Unit, Unit>[] { new Pumpkin.BtlFlow.SpawnStepA(), new Pumpkin.BtlFlow.SpawnStepB(), new Pumpkin.BtlFlow.SpawnStepC() };

        /// <summary>
        /// Parallel to DemonFuncs by index; both hold three entries and must change
        /// together.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Single[] DemonTimes = new Single[] { 0.0f, 1.0f, 2.3f };

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Unit, Unit>[] GoldFuncs = new FSharpFunc<Unit, Unit>[] { new Pumpkin.BtlFlow.RewardStepA(), new Pumpkin.BtlFlow.RewardStepB(), new Pumpkin.BtlFlow.RewardStepC() };

        /// <summary>
        /// Parallel to GoldFuncs by index; both hold three entries and must change
        /// together.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Single[] GoldTimes = new Single[] { 0.0f, 0.25f, 0.85f };

        /// <summary>
        /// No initializer, so it starts at the Int32 default of 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Int32 StepCounter;
    }
}
