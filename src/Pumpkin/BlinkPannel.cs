/*
 * Drives the blink panel, a row of points that show the hero's energy. The points are built once
 * from the children of the panel's "pts" element and kept in Bootstrap.UiRegistry. ShowBlinkPannel
 * builds them on first use, fills the day or tower-time label, and then calls RefreshBlinkFill.
 * That method sets each point to full, partial, empty or locked. ResetBlinkStep replays the small
 * object of the point matching the current energy, and does nothing until the points exist.
 */
namespace Pumpkin
{
    using System;
    using Microsoft.FSharp.Core;
    using UnityEngine;
    using UnityEngine.UI;

    public static class BlinkPannel
    {
        /// <summary>
        /// Each tuple holds the point's index, its background Image, and the fill Image. It then
        /// holds the fill object, the object shown when the point is locked, and a small object
        /// replayed by ResetBlinkStep.
        /// </summary>
        public static Tuple<int, Image, Image, GameObject, GameObject, GameObject>[] Points
        {
            get
            {
                return Bootstrap.UiRegistry.Points;
            }
            set
            {
                Bootstrap.UiRegistry.Points = value;
            }
        }

        public static int[] Idxs
        {
            get
            {
                return Bootstrap.UiRegistry.Idxs;
            }
        }

        /// <summary>
        /// Energy is split into steps of 0.2. For example, Energy 0.5 gives fl 2.5, so cnt is 2 and
        /// idx is 0.5: points 0 and 1 are full, point 2 is half filled, and the rest are empty.
        /// Only points with an index below 3 + MaxDiffculty are usable. With MaxDiffculty 2, that
        /// is points 0 to 4.
        /// </summary>
        public static void RefreshBlinkFill()
        {
            var fl = (float) HeroMod.Energy / 0.2F;

            var cnt = (int) fl;

            var idx = fl - cnt;

            var tupleArray = BlinkPannel.Points;

            for (var i = 0; i <= tupleArray.Length - 1; ++i)
            {
                var tuple = tupleArray[i];

                var fillGoImg = tuple.Item3;

                var it = tuple.Item1;

                var go = tuple.Item4;

                var noFillGo = tuple.Item5;

                var bgImg = tuple.Item2;

                if (it < (3 + SaveData.MaxDiffculty))
                {
                    bgImg.color = UiManager.c("dark");

                    go.SetActive(true);

                    noFillGo.SetActive(false);

                    var it2 = fillGoImg;

                    float new_it2;

                    if (it < cnt)
                    {
                        new_it2 = 1;
                    }
                    else if (it == cnt)
                    {
                        new_it2 = idx;
                    }
                    else
                    {
                        new_it2 = 0;
                    }

                    it2.fillAmount = new_it2;
                }
                else
                {
                    // A locked point is grayed and its fill object hidden. The no-fill object is
                    // shown instead, and the fill is left at 1.
                    bgImg.color = UiManager.c("gray");

                    go.SetActive(false);

                    noFillGo.SetActive(true);

                    fillGoImg.fillAmount = 1;
                }
            }

            return;
        }

        public static void ShowBlinkPannel()
        {
            var td = UiManager.OpenPannelObj("blink").TextByName;

            // An empty array means the points were never built. They are made once from the
            // children of "pts" and reused on later openings.
            if (BlinkPannel.Points.Length == 0)
            {
                var textImg = td["pts"];

                var children = Utils.children(textImg.go.transform);

                BlinkPannel.Points = Utils.mapi<Transform, Tuple<int, Image, Image, GameObject, GameObject, GameObject>>().Invoke(new BlinkPointFactory()).Invoke(children);
            }

            var activeGo = td["pts"].activeGo;

            td["blinkText"].text.text = Lang.text("闪现");

            var text = td["dayText"].text;

            string new_text;

            if (SaveData.GameMode == 0)
            {
                new_text = UiTool.dayLeftStr(SaveData.DayCnt);
            }
            else
            {
                new_text = UiTool.secondStr(SaveData.TowerBtlTime);
            }

            text.text = new_text;

            var dayColorText = td["dayText"].text;

            Color new_col;

            // In mode 0 the label turns red only when leftDay returns "red", and is white
            // otherwise. Other modes always show the tower time in white.
            if (SaveData.GameMode == 0)
            {
                var str = uiColStr.leftDay(SaveData.DayCnt);

                var col = string.Equals(str, "red") ? UiManager.c(str) : Color.white;

                new_col = col;
            }
            else
            {
                new_col = Color.white;
            }

            dayColorText.color = new_col;

            BlinkPannel.RefreshBlinkFill();

            return;
        }

        [Serializable]
        internal sealed class ResetBlinkStep : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit unitVar0)
            {
                if (BlinkPannel.Points.Length > 0)
                {
                    // The energy divided by the per-blink cost is truncated to a count. For
                    // example, 0.5 / 0.2 gives 2, so the object of point 1 is replayed. Turning it
                    // off and then on again makes it go through disable and enable again. A count
                    // below 1 does nothing.
                    var num = (int) (HeroMod.Energy / HeroMod.EnergyConsume);

                    Unit new_Invoke;

                    if (num >= 1)
                    {
                        var tuple = BlinkPannel.Points[num - 1];

                        var small = tuple.Item6;

                        small.SetActive(false);

                        small.SetActive(true);

                        new_Invoke = null;
                    }
                    else
                    {
                        new_Invoke = null;
                    }

                    return new_Invoke;
                }

                return null;
            }
        }

        [Serializable]
        internal sealed class BlinkPointFactory : OptimizedClosures.FSharpFunc<int, Transform, Tuple<int, Image, Image, GameObject, GameObject, GameObject>>
        {
            /// <summary>
            /// Expects each point's layout as follows. The point carries an Image. Its first child
            /// carries the fill Image and has the fill object and the locked object as its children
            /// 0 and 1. The point's second child holds the small replay object as its own first
            /// child.
            /// </summary>
            public override Tuple<int, Image, Image, GameObject, GameObject, GameObject> Invoke(int i, Transform x)
            {
                var child = x.GetChild(0);

                return new Tuple<int, Image, Image, GameObject, GameObject, GameObject>(i, x.GetComponent<Image>(), child.GetComponent<Image>(), child.GetChild(0).gameObject, child.GetChild(1).gameObject, x.GetChild(1).GetChild(0).gameObject);
            }
        }
    }
}
