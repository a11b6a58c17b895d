/*
 * Drives the loading screen: a row of indicator objects is lit one after another at a fixed
 * interval by a task that keeps stepping while its condition holds. All mutable state (indicators,
 * current index, next step time, running task) lives in Bootstrap.UiRegistry behind the static
 * properties, so starting a new sequence resets that shared state and replaces the stored task.
 * runProcess and runFakeProcess wrap runProcessCore with the full-cycle check and a finish step
 * that lights every indicator; runBg picks the background image.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
    public static partial class LoadingPannel
    {
        /// <summary>
        /// runFakeProcess reads only element 0, using it as the seconds between indicator steps.
        /// </summary>
        public static float[] Params { get { return Bootstrap.UiRegistry.TitleAlphaValues; } }
        public static GameObject[] Gos { get { return Bootstrap.UiRegistry.Gos; } set { Bootstrap.UiRegistry.Gos = value; } }
        public static float NextTime { get { return Bootstrap.UiRegistry.NextTime; } set { Bootstrap.UiRegistry.NextTime = value; } }
        public static Task ProcessTask { get { return Bootstrap.UiRegistry.ProcessTask; } set { Bootstrap.UiRegistry.ProcessTask = value; } }
        public static int Idx { get { return Bootstrap.UiRegistry.TitleIndex; } set { Bootstrap.UiRegistry.TitleIndex = value; } }
        
        /// <summary>
        /// True until the indicators have gone round once: before the first step, and while Idx
        /// has not come back to 0. A loading screen therefore always ends on a whole cycle.
        /// </summary>
        internal static bool LoadingCondf()
        {
            return NextTime < 0f || Idx != 0;
        }

        /// <summary>
        /// Called when a sequence finishes: turns every cached indicator on, so the panel rests
        /// fully lit instead of on a single step.
        /// </summary>
        internal static void LoadingEndf()
        {
            var gos = LoadingPannel.Gos;
            Utils.iter<GameObject>().Invoke(FSharpFunc<GameObject, Unit>.FromConverter((x) => { x.SetActive(true); return null; })).Invoke(gos);
        }

        public static void runProcessCore(float cd, FSharpFunc<Unit, bool> condf, FSharpFunc<Unit, Unit> endf)
        {
            ProcessTask.flag = false;
            // NextTime -1 makes the first frame step at once, because realtimeSinceStartup is
            // never negative; Idx 0 starts from the first indicator.
            NextTime = -1f;
            Idx = 0;
            
            // Indicators are collected once from the children of the procs object and cached in
            // the registry; later calls reuse the cached array.
            if (Gos.Length == 0)
            {
                Gos = Utils.children(UiManager.OpenPannelObj("loading").TextByName["procs"].go.transform).Select(x => x.gameObject).ToArray();           
            }

            var akg = UiManager.OpenPannelObj("loading").TextByName["procs"].activeGo;
            var akj = akg;

            var asd = Gos;

            // Everything starts hidden so that only the stepper turns indicators on.
            Utils.iter<GameObject>().Invoke(FSharpFunc<GameObject, Unit>.FromConverter((x) => { x.SetActive(false); return null; })).Invoke(asd);

            var asf = FSharpFunc<Unit, Unit>.FromConverter(a =>
                {
                    // Each step lights Gos[Idx], turns off the one before it, advances Idx and
                    // schedules the next step cd seconds later. With cd 0.1 and three indicators:
                    // at 5.0 s index 0 shows, Idx becomes 1 and NextTime 5.1; at 5.1 s index 1
                    // shows and index 0 hides.
                    if (Time.realtimeSinceStartup > NextTime) {
                        Gos[Idx].SetActive(true);
                        Gos[Utils.loop(0, Gos.Length - 1, Idx - 1)].SetActive(false);
                        Idx = Utils.loop(0, Gos.Length - 1, Idx + 1);
                        NextTime = Time.realtimeSinceStartup + cd;
                    }
                    return null; });

            // The task receives the condition, the stepper, an empty function and the finish
            // function, in that order.
            var asg = new Tuple<FSharpFunc<Unit, bool>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, Unit>>
                (condf, asf, FSharpFunc<Unit, Unit>.FromConverter((a) => { Utils.empf(a); return null; }), endf);
            var asi = asg;
            var asj = asi.Item1;
            var ask = asi.Item2;
            var asl = asi.Item3;
            var asm = asi.Item4;

            ProcessTask = Utils.excute(new Task(asj, ask, asl, asm));
        }

        /// <summary>
        /// Shows only the child of imgs whose name equals name and hides the rest; a name with no
        /// match leaves every image hidden. The black cover is toggled separately.
        /// </summary>
        public static void runBg(string name, bool isBlack)
        {
            var a = UiManager.OpenPannelObj("loadingBg").TextByName;
            var b = Utils.children(a["imgs"].activeGo.transform);
            Utils.iter<Transform>().Invoke(FSharpFunc<Transform, Unit>.FromConverter((x) => { x.gameObject.SetActive(String.Equals(x.name, name)); return null; })).Invoke(b);
            a["black"].go.SetActive(isBlack);
        }

        public static void runProcess(FSharpFunc<Unit, bool> condf, FSharpFunc<Unit, Unit> endf)
        {
            // Keeps the task alive while the indicator cycle is unfinished; the caller's condf is
            // consulted only once the cycle is back at 0.
            var asd = FSharpFunc<Unit, bool>.FromConverter((x) => { if (LoadingCondf()) { return true; } return condf.Invoke(null); });
            // Lights all indicators before handing over to the caller's finish function.
            var asf = FSharpFunc<Unit, Unit>.FromConverter((x) => { LoadingEndf(); return endf.Invoke(null); });
            runProcessCore(0.1f, asd, asf);
        }

        public static void runFakeProcess()
        {
            // Runs only for one whole indicator cycle, with no extra condition from a caller.
            runProcessCore(Params[0], FSharpFunc<Unit, bool>.FromConverter((a) => { return LoadingCondf(); })
                , FSharpFunc<Unit, Unit>.FromConverter((a) => { LoadingEndf(); return null; }));
        }
    }
}
