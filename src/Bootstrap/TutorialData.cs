/*
 * Holds the in-fight tutorial's static state and builds its lesson tables once, in the static
 * constructor. Lessons are keyed by a (FightTutTyp, index) tuple. Three source tables (basic
 * inputs, hint inputs and movement steps) are turned into one step shape and merged into TutDict,
 * whose steps carry mutable counter cells. The constructor also registers tutorial handlers on
 * ChrTutPannelFunc and one handler call for each Pumpkin.Element value, so the first access to any
 * field of this class also triggers those registrations.
 */
namespace Bootstrap
{
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Pumpkin;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using UnityEngine;

    /// <summary>
    /// Shared static state for the in-fight tutorial. The progress counters inside TutDict are
    /// mutable, so a lesson's progress lives as long as the application domain unless something
    /// resets those counters.
    /// </summary>
    internal static class TutorialData
    {
        /// <summary>
        /// InputTask, WaitTask, TutWaitTask, Task and LazyTask start as Utils.empTask() values in
        /// the static constructor and, unlike the readonly fields, can be reassigned later.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task InputTask;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task WaitTask;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<GameObject> Gos;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static UnityEngine.Transform ParentTransform;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int preAuth;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.ColdTime CooldownTimer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task TutWaitTask;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Tuple<float, float>[] TutBgInfos;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]> TutDict;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<Tuple<FightTutTyp, int>, int> TotalDict;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Tuple<FightTutTyp, int>[] Keys;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<Tuple<FightTutTyp, int>, int[]> CntDict;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<AniTyp> Anis;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SelfHp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int TarBal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsRecord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string SelfAniName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static float SelfProc;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.ColdTime Cd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task Task;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task LazyTask;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ActionCount;

        /// <summary>
        /// Runs once, before the first access to any member, and executes its statements in order.
        /// Later statements read the arrays built earlier, so the step tables must exist before
        /// TutDict is assembled from them.
        /// </summary>
        static TutorialData()
        {
            InputTask = Utils.empTask();
            WaitTask = Utils.empTask();
            Gos = new List<GameObject>();
            ParentTransform = null;
            preAuth = 0;
            // CooldownTimer and Cd are created once and never replaced. Callers rely on
            // resetting these instances rather than assigning new ones.
            CooldownTimer = new Pumpkin.ColdTime(300f);
            // iter is curried. It takes the handler first and then the array, so
            // ElementTutorialHandler is invoked once for every value that enumVals returns.
            Pumpkin.Element[] values = Pumpkin.Utils.enumVals<Pumpkin.Element>();
            Pumpkin.Utils.iter<Pumpkin.Element>().Invoke(new TutPannel.ElementTutorialHandler()).Invoke(values);
            // These four handlers are stored on ChrTutPannelFunc only here, so they are present
            // only after this constructor has run.
            ChrTutPannelFunc.RunBoneBreak = new TutPannel.BoneBreakTutorialHandler();
            ChrTutPannelFunc.RunFaint = new TutPannel.FaintTutorialHandler();
            ChrTutPannelFunc.RunAwake = new TutPannel.AwakeTutorialHandler();
            ChrTutPannelFunc.RunComboDamage = new TutPannel.ComboDamageTutorialHandler();
            TutWaitTask = Utils.empTask();
            TutBgInfos = new Tuple<float, float>[] { new Tuple<float, float>(198.5f, 124.6f), new Tuple<float, float>(305.8f, 180.7f), new Tuple<float, float>(429.2f, 245.8f), new Tuple<float, float>(546.4f, 304.5f) };

            // Basic lessons pair one input with a number: Free 0 pairs Atk with 5, Roll 0 pairs
            // Roll with 3, Parry 0 pairs Parry with 3, and SoulAtk 0 pairs SoulAtk with 1. The All
            // lesson instead maps six input types through InputToStepMapper, giving one pair per
            // type.
            Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]>[] basicInputs = new Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]>[]
            {
                new Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.Free, 0), new Tuple<GameInput.InputType, int>[] { new Tuple<GameInput.InputType, int>(GameInput.InputType.Atk, 5) }),
                new Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.Roll, 0), new Tuple<GameInput.InputType, int>[] { new Tuple<GameInput.InputType, int>(GameInput.InputType.Roll, 3) }),
                new Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.Parry, 0), new Tuple<GameInput.InputType, int>[] { new Tuple<GameInput.InputType, int>(GameInput.InputType.Parry, 3) }),
                new Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.SoulAtk, 0), new Tuple<GameInput.InputType, int>[] { new Tuple<GameInput.InputType, int>(GameInput.InputType.SoulAtk, 1) }),
                new Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.All, 0), Utils.op_BarGreaterGreater<GameInput.InputType, Tuple<GameInput.InputType, int>>(new GameInput.InputType[] { GameInput.InputType.Atk, GameInput.InputType.Parry, GameInput.InputType.SoulAtk, GameInput.InputType.Roll, GameInput.InputType.Dge, GameInput.InputType.Step }, new TutInFightPannel.InputToStepMapper()))
            };
            // TutorialStepFactory converts each (key, pairs) entry into the common step shape, one
            // output per input entry, so basicSteps holds five lessons.
            Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>[] basicSteps = Utils.op_BarGreaterGreater<Tuple<Tuple<FightTutTyp, int>, Tuple<GameInput.InputType, int>[]>, Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>>(basicInputs, new TutInFightPannel.TutorialStepFactory());

            // Movement steps are written directly in the final shape. Free 1 holds two steps. The
            // first uses Step with no second input, since null is how FSharpOption represents
            // None. The second uses WalkRight with Step as its optional second input. Both start
            // their counters at 0 and carry 2.
            Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>[] moveSteps = new Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>[]
            {
                new Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.Free, 1), new Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]
                {
                    new Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>("后撤", new Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>(GameInput.InputType.Step, null), Operators.Ref(0), 2),
                    new Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>("前冲", new Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>(GameInput.InputType.WalkRight, FSharpOption<GameInput.InputType>.Some(GameInput.InputType.Step)), Operators.Ref(0), 2)
                })
            };

            // Hint lessons attach a label to each input. GoodParry 0 has one step on Parry with 3.
            // StabAnswer 0 and StabAnswer 1 have one step each, on Roll and on Dge, both with 3.
            // SkillAnswer 0 has two steps, Dge then Roll, each with 2.
            Tuple<Tuple<FightTutTyp, int>, Tuple<string, GameInput.InputType, int>[]>[] hintInputs = new Tuple<Tuple<FightTutTyp, int>, Tuple<string, GameInput.InputType, int>[]>[]
            {
                new Tuple<Tuple<FightTutTyp, int>, Tuple<string, GameInput.InputType, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.GoodParry, 0), new Tuple<string, GameInput.InputType, int>[] { new Tuple<string, GameInput.InputType, int>("完美招架", GameInput.InputType.Parry, 3) }),
                new Tuple<Tuple<FightTutTyp, int>, Tuple<string, GameInput.InputType, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.StabAnswer, 0), new Tuple<string, GameInput.InputType, int>[] { new Tuple<string, GameInput.InputType, int>("教学翻滚", GameInput.InputType.Roll, 3) }),
                new Tuple<Tuple<FightTutTyp, int>, Tuple<string, GameInput.InputType, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.StabAnswer, 1), new Tuple<string, GameInput.InputType, int>[] { new Tuple<string, GameInput.InputType, int>("教学闪避", GameInput.InputType.Dge, 3) }),
                new Tuple<Tuple<FightTutTyp, int>, Tuple<string, GameInput.InputType, int>[]>(new Tuple<FightTutTyp, int>(FightTutTyp.SkillAnswer, 0), new Tuple<string, GameInput.InputType, int>[] { new Tuple<string, GameInput.InputType, int>("教学闪避", GameInput.InputType.Dge, 2), new Tuple<string, GameInput.InputType, int>("教学翻滚", GameInput.InputType.Roll, 2) })
            };
            // TutorialHintFactory converts these four lessons to the common shape, as
            // TutorialStepFactory does for the basic ones.
            Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>[] hintSteps = Utils.op_BarGreaterGreater<Tuple<Tuple<FightTutTyp, int>, Tuple<string, GameInput.InputType, int>[]>, Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>>(hintInputs, new TutInFightPannel.TutorialHintFactory());

            // Concatenates basic, hint and movement lessons in that order, ten lessons in all. No
            // key repeats across the three tables: Free appears only with index 0 in the basic
            // table and index 1 in the movement table, and StabAnswer only with 0 and 1.
            Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>[] allSteps = Utils.op_PlusPlus<Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>>(Utils.op_PlusPlus<Tuple<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>>(basicSteps, hintSteps), moveSteps);
            // F# dict builds a read-only dictionary, so lessons cannot be added or removed later.
            // Progress changes only through the FSharpRef cells inside each step.
            TutDict = ExtraTopLevelOperators.CreateDictionary<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>(allSteps);

            TotalDict = ExtraTopLevelOperators.CreateDictionary<Tuple<FightTutTyp, int>, int>(Utils.toArray<Tuple<Tuple<FightTutTyp, int>, int>>().Invoke(SeqModule.Map<KeyValuePair<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>, Tuple<Tuple<FightTutTyp, int>, int>>(new TutInFightPannel.TutorialEntryToStepMapper(), TutInFightPannel.TutDict)));
            // Lesson keys, taken as an array from TutInFightPannel.TutDict.Keys.
            Keys = Utils.toArray<Tuple<FightTutTyp, int>>().Invoke(TutInFightPannel.TutDict.Keys);
            // Per-lesson index arrays are also derived from TutDict, one entry per key, in step
            // with TotalDict.
            CntDict = ExtraTopLevelOperators.CreateDictionary<Tuple<FightTutTyp, int>, int[]>(Utils.toArray<Tuple<Tuple<FightTutTyp, int>, int[]>>().Invoke(SeqModule.Map<KeyValuePair<Tuple<FightTutTyp, int>, Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>[]>, Tuple<Tuple<FightTutTyp, int>, int[]>>(new TutInFightPannel.TutorialEntryToIndicesMapper(), TutInFightPannel.TutDict)));

            // The remaining per-fight values start empty or at zero: no animations in Anis,
            // IsRecord off, SelfAniName empty, and SelfProc at 0.
            Anis = new List<AniTyp>();
            SelfHp = 0;
            TarBal = 0;
            IsRecord = false;
            SelfAniName = "";
            SelfProc = 0f;
            // Cd is given 0.35f, far shorter than CooldownTimer's 300f. Both are constructed here
            // and only here.
            Cd = new Pumpkin.ColdTime(0.35f);
            Task = Utils.empTask();
            LazyTask = Utils.empTask();
        }
    }
}
