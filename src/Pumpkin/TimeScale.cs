/*
 * Briefly changes Unity's global time scale for pause and slow-motion effects, then runs a task
 * that counts real time and sets the scale back to 1 once a duration has passed. TimeLog collects
 * named clock timestamps and writes them out in one batch. Both classes keep their state in
 * Bootstrap.SharedData, so the current task, Params2 and the timestamp list persist between calls.
 */
using Pumpkin;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    static public class TimeScale
    {
        static public float[] Params2
        {
            get { return Bootstrap.SharedData.Params2; }
        }
        static public Task ScaTask
        {
            get { return Bootstrap.SharedData.ScaTask; }
            set { Bootstrap.SharedData.ScaTask = value; }
        }
        internal static void chgTimeSca(float sca, float dur)
        {

            // While time is paused or nearly so, no new change starts: after stopOnHit sets the
            // scale to 0, a later slowOnStab returns here without doing anything.
            if (Time.timeScale < 0.1f) return;
            ScaTask.flag = false;
            Time.timeScale = sca;
            // One mutable cell is shared by the predicate, which reads it, and the accumulator,
            // which adds to it, so both work from the same running total.
            FSharpRef<float> curTime = new FSharpRef<float>(0.0f);


            var tuple = Tuple.Create((FSharpFunc<Unit, bool>)new FrameDurationPredicate(dur, curTime),
                                (FSharpFunc<Unit, Unit>)new AccumulateUnscaledTime(curTime),
                                (FSharpFunc<Unit, Unit>)new NoOpAction(),
                                (FSharpFunc<Unit, Unit>)new ResetTimeScale());

            var c = tuple.Item1;
            var t1 = tuple.Item2;
            var se = tuple.Item3;
            var e = tuple.Item4;
            ScaTask = Utils.excute(new Task(c, t1, se, e));
        }
        /// <summary>
        /// Params2 holds settings in pairs: index 0 is the parry pause length and index 1 the hit
        /// pause length. Index 2, doubled, is the stab slow-down scale. Indices 3 and 4 are the
        /// scale and length used when balance reaches zero.
        /// </summary>
        static public void stopOnGoodParry() { chgTimeSca(0.00f, Params2[0]); }
        static public void stopOnHit() { chgTimeSca(0.0f, Params2[1]); }
        static public void slowOnStab(float value) { chgTimeSca(Params2[2] * 2.0f, value); }
        static public void slowOnBalZero() { chgTimeSca(Params2[3], Params2[4]); }
        /// <summary>
        /// Pauses the game: a running scale change is dropped, so it cannot restore 1 later.
        /// </summary>
        static public void stop() { ScaTask.flag = false; Time.timeScale = 0.0f; }
        static public void run() { Time.timeScale = 1.0f; }

        [Serializable]
        internal sealed class FrameDurationPredicate : FSharpFunc<Unit, bool>
        {
            public float dur;
            public FSharpRef<float> curTime;
            internal FrameDurationPredicate(float dur, FSharpRef<float> curTime)
            {
                this.dur = dur;
                this.curTime = curTime;
            }
            /// <summary>
            /// This is true while the real time counted so far is below dur, so a dur of 0 is false
            /// from the start.
            /// </summary>
            public override bool Invoke(Unit unitVar0)
            {
                return curTime.contents < dur;
            }
        }

        [Serializable]
        internal sealed class AccumulateUnscaledTime : FSharpFunc<Unit, Unit>
        {
            public FSharpRef<float> curTime;
            internal AccumulateUnscaledTime(FSharpRef<float> curTime)
            {
                this.curTime = curTime;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // Unscaled time is used because scaled delta time is 0 while the scale is 0, so
                // the count would never grow.
                curTime.contents += Time.unscaledDeltaTime;
                return null;
            }
        }

        [Serializable]
        internal sealed class NoOpAction : FSharpFunc<Unit, Unit>
        {
            internal NoOpAction()
            {
            }
            public override Unit Invoke(Unit a)
            {
                Utils.empf(a);
                return null;
            }
        }

        [Serializable]
        internal sealed class ResetTimeScale : FSharpFunc<Unit, Unit>
        {
            internal ResetTimeScale()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // This always sets the scale back to normal speed, not to whatever value was in
                // effect before the change.
                Time.timeScale = 1.0f;
                return null;
            }
        }
    }
    static public class TimeLog
    {
        internal static List<string> Times { get { return Bootstrap.SharedData.Times; } }
        static public void AddTimestamp(string name)
        {
            DateTime time = DateTime.Now;
            // The fields are not zero-padded, so 5 ms is shown as "5" and not "005".
            string strTime = name + "     " + time.Minute + ":" + time.Second + ":" + time.Millisecond;
            Times.Add(strTime);
        }
        static public void dLog()
        {
            Utils.forDo((Times.Count - 1), new AppendNewLine());
            var lst = Times;
            Utils.dLogs(lst);
            // The list is emptied after output, so the next dump holds only newer entries.
            Times.Clear();
        }

        [Serializable]
        internal sealed class AppendNewLine : FSharpFunc<int, Unit>
        {
            internal AppendNewLine()
            {
            }
            public override Unit Invoke(int i)
            {
                // The entry is changed in place in the shared list.
                Times[i] = Times[i] + Utils.NewLine;
                return null;
            }
        }
    }
}
