/*
 * Plays short camera flare effects for combat events. Each event method pushes a setting tuple
 * with a colour through setFlareSetting, sets the flag of the current FlareTask to false, fills
 * Process with a base strength scaled by the selected option level, and then replaces FlareTask
 * with the task that runEftTask returns. FlareTask and Process are static and shared, so each new
 * event takes over from the one before it.
 */
using Pumpkin;
using Microsoft.FSharp;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;

namespace Pumpkin
{
    public static class CamFlare
    {
        /// <summary>
        /// Tuning table read by index: 0 is the speed passed to runEftTask, 1 to 4 are the base
        /// strengths for parry, stab, inspire and redReady, and 5 to 8 are the first setting value
        /// for inspire, redReady, stab and parry.
        /// </summary>
        public static float[] Params { get; } = { 1.6f, 0.03f, 0.05f, 0.03f, 0.035f, 0.1f, 0.55f, 0.15f, 0.6f };
        public static Color[] ColorParams { get; } = new Color[] { new Color(1.0f, 0.44f, 0.18f), Color.red };
        internal static Task FlareTask { get; set; } = new Task(FSharpFunc<Unit, bool>.FromConverter(a => Utils.falsef(a)), FSharpFunc<Unit, Unit>.FromConverter(a => { Utils.empf(a); return null; }), FSharpFunc<Unit, Unit>.FromConverter(a => { Utils.empf(a); return null; }), FSharpFunc<Unit, Unit>.FromConverter(a => { Utils.empf(a); return null; }));

        /// <summary>
        /// Switches the effect on and builds a task whose flag holds while t is below 1. Each core
        /// step passes the lerp of process at t to setf and advances t by deltaTime times spd, and
        /// on_End switches the effect off. With spd 1.6, t passes 1 after about 0.625 s of scaled
        /// time.
        /// </summary>
        internal static Task runEftTask(FSharpFunc<bool, Unit> switchf, FSharpFunc<float, Unit> setf,
                              float[] process, float spd)
        {
            _ = switchf.Invoke(true);
            // This is a ref cell so that the flag and core closures read and advance the same
            // counter.
            var t = new FSharpRef<float>(0.0f);
            var flag = FSharpFunc<Unit, bool>.FromConverter(a => t.contents < 1.0f);
            var core = FSharpFunc<Unit, Unit>.FromConverter(a => { setf.Invoke(Utils.FloatLerp01.Invoke(process).Invoke(t.contents)); t.contents += Time.deltaTime * spd; return null; });
            var on_End = FSharpFunc<Unit, Unit>.FromConverter(a => switchf.Invoke(false));

            return Utils.excute(new Task(flag, core, FSharpFunc<Unit, Unit>.FromConverter(a => { Utils.empf(a); return null; }), on_End));
        }
        internal static Color Orange { get; } = new Color(1, 0.5f, 0);
        internal static float[] Process { get; } = new float[2];

        public static void parry()
        {
            CSharpFunc.setFlareSetting.Invoke(Tuple.Create(Params[8], 5, Orange));
            FlareTask.flag = false;
            // Both entries get the same value, for example 0.03 times FlareRges[FlareLv]. FlareLv
            // must be a valid index into FlareRges.
            Process[0] = Params[1] * OptionValue.FlareRges[OptionValue.FlareLv];
            Process[1] = Params[1] * OptionValue.FlareRges[OptionValue.FlareLv];
            FlareTask = runEftTask(CSharpFunc.switchFlare, CSharpFunc.setFlare, Process, Params[0]);
        }
        public static void stab()
        {
            CSharpFunc.setFlareSetting.Invoke(Tuple.Create(Params[7], 5, Color.white));
            FlareTask.flag = false;
            Process[0] = Params[2] * OptionValue.FlareRges[OptionValue.FlareLv];
            Process[1] = Params[2] * OptionValue.FlareRges[OptionValue.FlareLv];
            FlareTask = runEftTask(CSharpFunc.switchFlare, CSharpFunc.setFlare, Process, Params[0]);
        }
        public static void inspire()
        {
            CSharpFunc.setFlareSetting.Invoke(Tuple.Create(Params[5], 5, ColorParams[0]));
            FlareTask.flag = false;
            Process[0] = Params[3] * OptionValue.FlareRges[OptionValue.FlareLv];
            Process[1] = Params[3] * OptionValue.FlareRges[OptionValue.FlareLv];
            FlareTask = runEftTask(CSharpFunc.switchFlare, CSharpFunc.setFlare, Process, Params[0]);
        }
        public static void redReady()
        {
            CSharpFunc.setFlareSetting.Invoke(Tuple.Create(Params[6], 5, ColorParams[1]));
            FlareTask.flag = false;
            Process[0] = Params[4] * OptionValue.FlareRges[OptionValue.FlareLv];
            Process[1] = Params[4] * OptionValue.FlareRges[OptionValue.FlareLv];
            FlareTask = runEftTask(CSharpFunc.switchFlare, CSharpFunc.setFlare, Process, Params[0]);
        }
    }
}
