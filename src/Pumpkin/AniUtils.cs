/*
 * Reduces arrays of animation events to plain tuples. It can return the first CheckAll event's
 * fields as (float, float, CheckTyp), or the CheckAll with the largest second field. It can also
 * return the first MoveFix event as an optional triple, or report whether any MoveFix exists. The
 * small FSharpFunc classes are the predicates and sort keys passed to the F# array and option
 * helpers and to the Utils search functions. The rotations and speed arrays are read from
 * Bootstrap.SkillDelegates on each access, so the module keeps no state of its own, and rots picks
 * among those rotations to build a three-entry array.
 */
namespace Pumpkin
{
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;
    using UnityEngine;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class AniUtils
    {
        /// <summary>
        /// Each of these getters reads Bootstrap.SkillDelegates on every access instead of caching,
        /// so the value seen here is whatever that object holds at call time.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Quaternion BwdRot
        {
            get
            {
                return Bootstrap.SkillDelegates.BwdRot;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static Quaternion FwdRot
        {
            get
            {
                return Bootstrap.SkillDelegates.FwdRot;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static Quaternion MiddleRot
        {
            get
            {
                return Bootstrap.SkillDelegates.MiddleRot;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static Quaternion MiddleRotInv
        {
            get
            {
                return Bootstrap.SkillDelegates.MiddleRotInv;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static float[] RollRotSpds
        {
            get
            {
                return Bootstrap.SkillDelegates.RollRotSpds;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static float[] TurnRotSpds
        {
            get
            {
                return Bootstrap.SkillDelegates.TurnRotSpds;
            }
        }

        /// <summary>
        /// This predicate is true only for MoveFix events, and hasMove passes it to
        /// ArrayModule.TryFind; MoveFixFilter below applies the same test for fstMove.
        /// </summary>
        [Serializable]
        internal sealed class HasMoveFilter : FSharpFunc<AnimationEvent, bool>
        {
            [DebuggerNonUserCode]
            internal HasMoveFilter()
            {
            }

            public override bool Invoke(AnimationEvent _arg1)
            {
                AnimationEvent animEvtObj = _arg1;
                if (animEvtObj is AnimationEvent.MoveFix)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// This is the sort key for lastCheck: a CheckAll yields its second field and every other
        /// event kind yields 0. For example, [MoveFix, CheckAll(_, 0.5, _), CheckAll(_, 0.3, _)]
        /// gives keys [0, 0.5, 0.3], so the 0.5 event sorts last.
        /// </summary>
        [Serializable]
        internal sealed class CheckAllKeySelector : FSharpFunc<AnimationEvent, float>
        {
            [DebuggerNonUserCode]
            internal CheckAllKeySelector()
            {
            }

            public override float Invoke(AnimationEvent _arg1)
            {
                AnimationEvent animEvtObj = _arg1;
                if (animEvtObj is AnimationEvent.CheckAll)
                {
                    AnimationEvent.CheckAll objA = (AnimationEvent.CheckAll)animEvtObj;
                    return objA.item2;
                }
                return 0f;
            }
        }

        /// <summary>
        /// This predicate is true only for CheckAll events and is handed to Utils.find in fstCheck.
        /// </summary>
        [Serializable]
        internal sealed class CheckAllPredicate : FSharpFunc<AnimationEvent, bool>
        {
            [DebuggerNonUserCode]
            internal CheckAllPredicate()
            {
            }

            public override bool Invoke(AnimationEvent _arg1)
            {
                AnimationEvent animEvtObj = _arg1;
                if (animEvtObj is AnimationEvent.CheckAll)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Maps a CheckAll to (item1, item2, item3). Inside tryFstCheck it only receives values
        /// that already passed CheckAllFilter. Any other event logs under the name fstCheck and
        /// yields (0, 0, RH), the same default fstCheck uses.
        /// </summary>
        [Serializable]
        internal sealed class CheckAllToTuple : FSharpFunc<AnimationEvent, Tuple<float, float, CheckTyp>>
        {
            [DebuggerNonUserCode]
            internal CheckAllToTuple()
            {
            }

            public override Tuple<float, float, CheckTyp> Invoke(AnimationEvent _arg2)
            {
                AnimationEvent animEvtObj = _arg2;
                if (animEvtObj is AnimationEvent.CheckAll)
                {
                    AnimationEvent.CheckAll all = (AnimationEvent.CheckAll)animEvtObj;
                    CheckTyp item3 = all.item3;
                    return new Tuple<float, float, CheckTyp>(all.item1, all.item2, item3);
                }
                Utils.dLogEr<string>("fstCheck");
                return new Tuple<float, float, CheckTyp>(0f, 0f, CheckTyp.RH);
            }
        }

        /// <summary>
        /// This is the same CheckAll test as CheckAllPredicate, used with Utils.tryFind in
        /// tryFstCheck.
        /// </summary>
        [Serializable]
        internal sealed class CheckAllFilter : FSharpFunc<AnimationEvent, bool>
        {
            [DebuggerNonUserCode]
            internal CheckAllFilter()
            {
            }

            public override bool Invoke(AnimationEvent _arg1)
            {
                AnimationEvent animEvtObj = _arg1;
                if (animEvtObj is AnimationEvent.CheckAll)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Matches MoveFix events for the TryFind search in fstMove.
        /// </summary>
        [Serializable]
        internal sealed class MoveFixFilter : FSharpFunc<AnimationEvent, bool>
        {
            [DebuggerNonUserCode]
            internal MoveFixFilter()
            {
            }

            public override bool Invoke(AnimationEvent _arg1)
            {
                AnimationEvent animEvtObj = _arg1;
                if (animEvtObj is AnimationEvent.MoveFix)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the first CheckAll's fields as a tuple. If what Utils.find returns is not a
        /// CheckAll, including null, the type test fails, an error is logged and (0, 0, RH) comes
        /// back, so callers cannot tell that default from a real event holding those values.
        /// </summary>
        public static Tuple<float, float, CheckTyp> fstCheck(AnimationEvent[] aniEvts)
        {
            AnimationEvent item = Utils.find<AnimationEvent>().Invoke(new CheckAllPredicate()).Invoke(aniEvts);
            if (item is AnimationEvent.CheckAll)
            {
                AnimationEvent.CheckAll all = (AnimationEvent.CheckAll)item;
                CheckTyp item3 = all.item3;
                return new Tuple<float, float, CheckTyp>(all.item1, all.item2, item3);
            }
            Utils.dLogEr<string>("fstCheck");
            return new Tuple<float, float, CheckTyp>(0f, 0f, CheckTyp.RH);
        }

        /// <summary>
        /// Returns Some(item1, item2, item3) from the first MoveFix, or None otherwise. An F# None
        /// option is null in C#, which is why the TryFind result is compared with null and null is
        /// returned.
        /// </summary>
        public static FSharpOption<Tuple<float, float, float>> fstMove(AnimationEvent[] aniEvts)
        {
            FSharpOption<AnimationEvent> option = ArrayModule.TryFind<AnimationEvent>(new MoveFixFilter(), aniEvts);
            if (option != null)
            {
                FSharpOption<AnimationEvent> option2 = option;
                if (option2.Value is AnimationEvent.MoveFix)
                {
                    AnimationEvent.MoveFix fix = (AnimationEvent.MoveFix)option2.Value;
                    float item3 = fix.item3;
                    float item2 = fix.item2;
                    float item1 = fix.item1;
                    return FSharpOption<Tuple<float, float, float>>.Some(new Tuple<float, float, float>(item1, item2, item3));
                }
            }
            return null;
        }

        /// <summary>
        /// FSharpOption.get_IsSome is called statically so that it also accepts the null that
        /// represents None, giving false when no MoveFix is present.
        /// </summary>
        public static bool hasMove(AnimationEvent[] x)
        {
            return FSharpOption<AnimationEvent>.get_IsSome(ArrayModule.TryFind<AnimationEvent>(new HasMoveFilter(), x));
        }

        /// <summary>
        /// Sorts a new array of the events in ascending order by CheckAllKeySelector and takes the
        /// last element. That element is the CheckAll with the largest second field whenever some
        /// CheckAll's second field is above 0. If the last sorted event is not a CheckAll, the
        /// method logs under lastCheck and returns (0, 0, RH).
        /// </summary>
        public static Tuple<float, float, CheckTyp> lastCheck(AnimationEvent[] aniEvts)
        {
            AnimationEvent item = Utils.LastElement<AnimationEvent>(ArrayModule.SortBy<AnimationEvent, float>(new CheckAllKeySelector(), aniEvts));
            if (item is AnimationEvent.CheckAll)
            {
                AnimationEvent.CheckAll all = (AnimationEvent.CheckAll)item;
                CheckTyp item3 = all.item3;
                return new Tuple<float, float, CheckTyp>(all.item1, all.item2, item3);
            }
            Utils.dLogEr<string>("lastCheck");
            return new Tuple<float, float, CheckTyp>(0f, 0f, CheckTyp.RH);
        }

        /// <summary>
        /// Builds [curRot, middle, end]. The end is BwdRot when isCurFwdRight is true and FwdRot
        /// otherwise, and the middle is MiddleRot when isFaceWall is true and MiddleRotInv
        /// otherwise. For example, isCurFwdRight = false with isFaceWall = true gives [curRot,
        /// MiddleRot, FwdRot].
        /// </summary>
        public static Quaternion[] rots(Quaternion curRot, bool isCurFwdRight, bool isFaceWall)
        {
            Quaternion afterRoll = !isCurFwdRight ? FwdRot : BwdRot;
            Quaternion rot = !isFaceWall ? MiddleRotInv : MiddleRot;
            return new Quaternion[] { curRot, rot, afterRoll };
        }

        /// <summary>
        /// Optional form of fstCheck that returns None when no CheckAll exists instead of logging
        /// and returning a default. Otherwise it returns Some of the first CheckAll's three fields
        /// through OptionModule.Map.
        /// </summary>
        public static FSharpOption<Tuple<float, float, CheckTyp>> tryFstCheck(AnimationEvent[] aniEvts)
        {
            CheckAllToTuple toTuple = new CheckAllToTuple();
            FSharpOption<AnimationEvent> option = Utils.tryFind<AnimationEvent>().Invoke(new CheckAllFilter()).Invoke(aniEvts);
            return OptionModule.Map<AnimationEvent, Tuple<float, float, CheckTyp>>(toTuple, option);
        }
    }
}
