using System;
using System.Diagnostics;

using Microsoft.FSharp.Core;

using Pumpkin;

namespace Bootstrap
{
    /// <summary>
    /// Every field is hidden from the debugger's variable windows. Static initialisers run in
    /// textual order when the type is first used.
    /// </summary>
    static class BattleFlowTables
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> IdleHandler = new Pumpkin.BtlFlow.BtlFlowIdle();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<bool, Unit> FlagHandler = new Pumpkin.BtlFlow.BtlFlowFlagHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> EnterHandler = new Pumpkin.BtlFlow.BtlFlowEnterHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<BackOssuaryStat, Unit> OssuaryStatHandler = new Pumpkin.BtlFlow.BtlFlowOssuaryHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task PrimaryEmptyTask = Pumpkin.Utils.empTask();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Task SecondaryEmptyTask = Pumpkin.Utils.empTask();

        /// <summary>
        /// This copies the Int32 value once, during type initialisation, so later writes to this
        /// field do not change Pumpkin.StepIdx.Exploration, and the reverse is also true.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Int32 ExplorationStep = Pumpkin.StepIdx.Exploration;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> UnitStepHandler = new Pumpkin.BtlFlow.BtlFlowUnitStep();

        /// <summary>
        /// The reference is readonly, but that does not make the ColdTime object itself
        /// unchangeable.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ColdTime ShortColdTime = new ColdTime(0.04f);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ColdTime LongColdTime = new ColdTime(1.5f);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> ResetHandler = new Pumpkin.BtlFlow.BtlFlowResetHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Int32, Unit> IndexHandler = new Pumpkin.BtlFlow.BtlFlowIndexHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> ClearHandler = new Pumpkin.BtlFlow.BtlFlowClearHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<FSharpFunc<Unit, Unit>, Unit> NestedHandler = new Pumpkin.BtlFlow.BtlFlowNestedHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> ExitHandler = new Pumpkin.BtlFlow.BtlFlowExitHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<FSharpFunc<Unit, Unit>, Unit> NestedExitHandler = new Pumpkin.BtlFlow.BtlFlowNestedExitHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> FinishHandler = new Pumpkin.BtlFlow.BtlFlowFinishHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> AbortHandler = new Pumpkin.BtlFlow.BtlFlowAbortHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> ResumeHandler = new Pumpkin.BtlFlow.BtlFlowResumeHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> PauseHandler = new Pumpkin.BtlFlow.BtlFlowPauseHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Unit, Unit>[] WeightedStepHandlers = new FSharpFunc<Unit, Unit>[] { new Pumpkin.BtlFlow.WeightedStepA(), new Pumpkin.BtlFlow.WeightedStepB(), new Pumpkin.BtlFlow.WeightedStepC(), new Pumpkin.BtlFlow.WeightedStepD(), new Pumpkin.BtlFlow.WeightedStepE() };

        /// <summary>
        /// Each weight pairs with the handler at the same index in WeightedStepHandlers, so both
        /// arrays must keep the same length (five) and the same order; adding, removing or
        /// reordering a handler means editing its weight here too.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Single[] WeightedStepWeights = new Single[] { 0.0f, 0.2f, 0.2f, 1.0f, 2.1f };

        /// <summary>
        /// In F#, None for an option is represented as null, so this field stands for "no
        /// character" rather than an uninitialised value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpOption<Character> NoCharacter = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Unit, Unit>[] SpawnStepHandlers = new FSharpFunc<Unit, Unit>[] { new Pumpkin.BtlFlow.SpawnStepA(), new Pumpkin.BtlFlow.SpawnStepB(), new Pumpkin.BtlFlow.SpawnStepC() };

        /// <summary>
        /// Parallel to SpawnStepHandlers by index; both hold three entries and must change
        /// together.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Single[] SpawnStepWeights = new Single[] { 0.0f, 1.0f, 2.3f };

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Unit, Unit>[] RewardStepHandlers = new FSharpFunc<Unit, Unit>[] { new Pumpkin.BtlFlow.RewardStepA(), new Pumpkin.BtlFlow.RewardStepB(), new Pumpkin.BtlFlow.RewardStepC() };

        /// <summary>
        /// Parallel to RewardStepHandlers by index; both hold three entries and must change
        /// together.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Single[] RewardStepWeights = new Single[] { 0.0f, 0.25f, 0.85f };

        /// <summary>
        /// Starts at 0 as the default for a static Int32 and has no initialiser.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Int32 StepCounter;
    }
}
