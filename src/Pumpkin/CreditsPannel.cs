/*
 * Runs three end-of-game UI sequences: a scrolling credits panel, a true-ending story panel that
 * shows images and text lines one by one and then scrolls, and a fade to black. Each run method
 * prepares a panel, wraps a condition, a per-step action and two finishing actions in a Task, and
 * stores the result of Utils.excute. All state these sequences keep between calls lives in
 * Bootstrap.UiRegistry and is reached through the static properties here, so repeated runs reuse
 * and reset the same slots. Each run clears the flag of the task it stored before building a new
 * one, and the stop methods clear that same flag.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class CreditsPannel
    {
        /// <summary>
        /// Element 0 is the credits scroll speed in anchored units per second, since
        /// CreditsScrollStep multiplies it by Time.deltaTime.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static float[] Params
        {
            get
            {
                return Bootstrap.UiRegistry.BaseScaleValues;
            }

        }
        /// <summary>
        /// Slot for the running credits Task. run and stopTask only ever stop it by setting its
        /// flag to false, and run overwrites it with whatever Utils.excute returns.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Task scroll
        {
            get
            {
                return Bootstrap.UiRegistry.PanelTask;
            }
            set
            {
                Bootstrap.UiRegistry.PanelTask = value;
            }
        }
        public static void stopTask()
        {
            CreditsPannel.scroll.flag = false;
        }
        /// <summary>
        /// Clears the old task's flag before anything else, so a previous credits scroll cannot
        /// keep moving the panel it shares with the new one. It then closes open panels, stops UI
        /// input and opens titleBg before credits.
        /// </summary>
        public static void run(bool isBlack)
        {
            CreditsPannel.scroll.flag = false;
            UiManager.closeOpened();
            UiInputMod.stopAll();
            UiManager.OpenPannelObj("titleBg");
            PannelObj creditsPanel = UiManager.OpenPannelObj("credits");
            RectTransform scroll = creditsPanel.TextByName["scroll"].activeGo.GetComponent<RectTransform>();
            Image black = creditsPanel.TextByName["black"].img;
            // When isBlack is true the overlay starts opaque and CreditsScrollStep fades it toward
            // tarCol. When false it starts transparent and is never touched again.
            black.color = Utils.alpha(isBlack ? 1.0f : 0.0f, Color.black);
            Color tarCol = Utils.alpha(0.0f, Color.black);
            // Start position. The condition stops at y 7023, so the scroll travels 7606 units.
            // With Params[0] set to 100, that takes about 76 seconds.
            scroll.anchoredPosition = new Vector2(0.0f, -583.0f);
            FSharpFunc<Unit, bool> judge = new CreditsScrollRunning(scroll);
            FSharpFunc<Unit, Unit> core = new CreditsScrollStep(isBlack, scroll, black, tarCol);
            FSharpFunc<Unit, Unit> end = new CreditsCompletedHandler();
            FSharpFunc<Unit, Unit> after = new CreditsBackToMenuHandler();
            // The four functions are the continue test, the per-step work, and the end and after
            // actions. The step objects capture the panel's components at this point, so reopening
            // the panel requires a new run.
            Task tsk = new Task(judge, core, end, after);
            CreditsPannel.scroll = Utils.excute<Task>(tsk);
        }
        [Serializable]
        internal sealed class CreditsScrollRunning : FSharpFunc<Unit, bool>
        {
            public RectTransform rect;
            internal CreditsScrollRunning(RectTransform rect)
            {
                this.rect = rect;
            }
            public override bool Invoke(Unit unitVar0)
            {
                return this.rect.anchoredPosition.y < 7023.0f;
            }
        }
        [Serializable]
        internal sealed class CreditsScrollStep : FSharpFunc<Unit, Unit>
        {
            public bool isBlack;
            public RectTransform rect;
            public Image black;
            public Color tarCol;
            internal CreditsScrollStep(bool isBlack, RectTransform rect, Image black, Color tarCol)
            {
                this.isBlack = isBlack;
                this.rect = rect;
                this.black = black;
                this.tarCol = tarCol;
            }
            /// <summary>
            /// Moves the panel up by speed times frame time, keeping x fixed at 0, and returns
            /// null, which is how F# represents its unit value.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                this.rect.anchoredPosition = new Vector2(0.0f, this.rect.anchoredPosition.y + Time.deltaTime * CreditsPannel.Params[0]);
                if (this.isBlack)
                {
                    // The lerp covers the fraction deltaTime of the remaining gap each call. That
                    // is about 1.7% per frame at 60 fps, so the overlay's alpha roughly halves
                    // every 0.7 seconds and never reaches exactly zero before the scroll ends.
                    this.black.color = Color.Lerp(this.black.color, this.tarCol, Time.deltaTime * 1.0f);
                    return null;
                }

                else
                {
                    return null;
                }
            }
        }
        [Serializable]
        internal sealed class CreditsCompletedHandler : FSharpFunc<Unit, Unit>
        {
            internal CreditsCompletedHandler()
            {
            }
            public override Unit Invoke(Unit a)
            {
                // The end action only passes the unit value to Utils.empf.
                Utils.empf<Unit>(a);
                return null;
            }
        }
        [Serializable]
        internal sealed class CreditsBackToMenuHandler : FSharpFunc<Unit, Unit>
        {
            internal CreditsBackToMenuHandler()
            {
            }
            public override Unit Invoke(Unit a)
            {
                // The after action leaves the credits through the topmost action registered in
                // BackMod.
                BackMod.InvokeTopBackAction();
                return null;
            }
        }
    }
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class TrueEndPannel
    {
        /// <summary>
        /// Indices used by TrueEndTextStep: 0 is the scroll speed, 1 the base seconds per step, 2
        /// the image fade rate, 3 the delay before a line's text appears, and 4 the text fade rate.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static float[] Params
        {
            get
            {
                return Bootstrap.UiRegistry.ResourceWeights;
            }
        }
        /// <summary>
        /// Cached Image components of the bgs children, one per story step in order. run fills it
        /// only when it is empty, so it must start as a non-null array.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Image[] Imgs
        {
            get
            {
                return Bootstrap.UiRegistry.Imgs;
            }
            set
            {
                Bootstrap.UiRegistry.Imgs = value;
            }
        }
        /// <summary>
        /// Image most recently shown. It stays set to the last image once the steps outrun Imgs,
        /// and it is null until the first step, which keeps the fade and scroll logic idle.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Image CurImg
        {
            get
            {
                return Bootstrap.UiRegistry.CurImg;
            }
            set
            {
                Bootstrap.UiRegistry.CurImg = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static string CurStr
        {
            get
            {
                return Bootstrap.UiRegistry.CurStr;
            }
            set
            {
                Bootstrap.UiRegistry.CurStr = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Task scroll
        {
            get
            {
                return Bootstrap.UiRegistry.IconTask;
            }
            set
            {
                Bootstrap.UiRegistry.IconTask = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static UnityEngine.Color MainCol
        {
            get
            {
                return Bootstrap.UiRegistry.MainCol;
            }
            set
            {
                Bootstrap.UiRegistry.MainCol = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static UnityEngine.Color MainColAlpha
        {
            get
            {
                return Bootstrap.UiRegistry.MainColAlpha;
            }
            set
            {
                Bootstrap.UiRegistry.MainColAlpha = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static UnityEngine.Color TextMainCol
        {
            get
            {
                return Bootstrap.UiRegistry.TextMainCol;
            }
            set
            {
                Bootstrap.UiRegistry.TextMainCol = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static UnityEngine.Color TextMainColAlpha
        {
            get
            {
                return Bootstrap.UiRegistry.TextMainColAlpha;
            }
            set
            {
                Bootstrap.UiRegistry.TextMainColAlpha = value;
            }
        }
        /// <summary>
        /// Timer between story steps. TrueEndTextStep replaces it with a new ColdTime each time the
        /// current one is over.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static ColdTime Cd
        {
            get
            {
                return Bootstrap.UiRegistry.Cd;
            }
            set
            {
                Bootstrap.UiRegistry.Cd = value;
            }
        }
        /// <summary>
        /// Number of story steps already taken. Each step reads it as the index of the step being
        /// started and then increments it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static int Idx
        {
            get
            {
                return Bootstrap.UiRegistry.SelectedIndex;
            }
            set
            {
                Bootstrap.UiRegistry.SelectedIndex = value;
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static float TextTime
        {
            get
            {
                return Bootstrap.UiRegistry.TextTime;
            }
            set
            {
                Bootstrap.UiRegistry.TextTime = value;
            }
        }
        /// <summary>
        /// Set once the current step's string has been written to the Text, so the string is
        /// assigned only once per step.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static bool TextFlag
        {
            get
            {
                return Bootstrap.UiRegistry.IsConfirmed;
            }
            set
            {
                Bootstrap.UiRegistry.IsConfirmed = value;
            }
        }
        /// <summary>
        /// Ensures Music.stopSlow is called only once per run.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static bool MusicEndFlag
        {
            get
            {
                return Bootstrap.UiRegistry.MusicEndFlag;
            }
            set
            {
                Bootstrap.UiRegistry.MusicEndFlag = value;
            }
        }
        /// <summary>
        /// Seconds spent scrolling above y 1842. It drives the speed ramp.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static float ScrollTime
        {
            get
            {
                return Bootstrap.UiRegistry.ScrollTime;
            }
            set
            {
                Bootstrap.UiRegistry.ScrollTime = value;
            }
        }
        /// <summary>
        /// Extra seconds added to Params[1] for specific step indices. Missing keys add zero.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static IDictionary<int, float> CdDict
        {
            get
            {
                return Bootstrap.UiRegistry.CdDict;
            }
        }
        public static void stop()
        {
            TrueEndPannel.scroll.flag = false;
        }
        /// <summary>
        /// Resets every shared field before opening endStory. The step object reads them on each
        /// call, so stale values from an earlier run would otherwise skip or repeat steps.
        /// </summary>
        public static void run()
        {
            Music.playEndStory();
            // Index of the last story line. With 3 lines, endIdx is 2.
            int endIdx = Lang.TrueEndArr.Length - 1;
            TrueEndPannel.Idx = 0;
            // The first timer uses the base time, and startImm is called on it before the first
            // step runs.
            TrueEndPannel.Cd = new ColdTime(TrueEndPannel.Params[1]);
            TrueEndPannel.Cd.startImm();
            TrueEndPannel.CurImg = null;
            TrueEndPannel.TextTime = 0.0f;
            TrueEndPannel.TextFlag = false;
            TrueEndPannel.MusicEndFlag = false;
            TrueEndPannel.ScrollTime = 0.0f;
            TrueEndPannel.scroll.flag = false;
            UiManager.closeOpened();
            UiInputMod.stopAll();
            PannelObj endStoryPanel = UiManager.OpenPannelObj("endStory");
            Text text = endStoryPanel.TextByName["text"].text;
            // Collects the images and captures the opaque and transparent colors only on the first
            // run. Later runs reuse them, so the colors come from the panel's first state. This
            // requires bgs to have at least one child.
            if (TrueEndPannel.Imgs.Length == 0)
            {
                TrueEndPannel.Imgs = Utils.op_BarGreaterGreater<UnityEngine.Transform, Image>(Utils.children(endStoryPanel.TextByName["bgs"].activeGo.transform), new TrueEndTransformToImage());
                TrueEndPannel.MainCol = TrueEndPannel.Imgs[0].color;
                TrueEndPannel.MainColAlpha = Utils.alpha(0.0f, TrueEndPannel.MainCol);
                TrueEndPannel.TextMainCol = text.color;
                TrueEndPannel.TextMainColAlpha = Utils.alpha(0.0f, TrueEndPannel.TextMainCol);
            }

            // Hides every background image. Each one is reactivated only when its step arrives.
            Utils.iter<Image>().Invoke(new TrueEndHideImage()).Invoke(TrueEndPannel.Imgs);
            text.text = "";
            RectTransform scroll = endStoryPanel.TextByName["scroll"].activeGo.GetComponent<RectTransform>();
            scroll.anchoredPosition = new Vector2(0.0f, -583.0f);
            // Multiplier applied to step times while text lines remain: 1.0 for chs and tchs, 1.2
            // for eng, and 1.25 for any other language.
            float mul;
            string language = OptionValue.language();
            if (string.Equals(language, "chs") || string.Equals(language, "tchs"))
            {
                mul = 1.0f;
            }

            else if (string.Equals(language, "eng"))
            {
                mul = 1.2f;
            }

            else
            {
                mul = 1.25f;
            }

            FSharpFunc<Unit, bool> judge = new TrueEndScrollRunning(scroll);
            FSharpFunc<Unit, Unit> core = new TrueEndTextStep(endIdx, text, scroll, mul);
            FSharpFunc<Unit, Unit> end = new TrueEndCompletedHandler();
            FSharpFunc<Unit, Unit> after = new TrueEndBackToMenuHandler();
            Task tsk = new Task(judge, core, end, after);
            TrueEndPannel.scroll = Utils.excute<Task>(tsk);
        }
        /// <summary>
        /// Pairs an index with 3.5 seconds, in the same shape as a CdDict entry.
        /// </summary>
        [Serializable]
        internal sealed class TrueEndIndexPairer : FSharpFunc<int, Tuple<int, float>>
        {
            internal TrueEndIndexPairer()
            {
            }
            public override Tuple<int, float> Invoke(int x)
            {
                return new Tuple<int, float>(x, 3.5f);
            }
        }
        [Serializable]
        internal sealed class TrueEndTransformToImage : FSharpFunc<Transform, Image>
        {
            internal TrueEndTransformToImage()
            {
            }
            public override Image Invoke(Transform x)
            {
                // Unity returns null from GetComponent when the child has no Image.
                return x.GetComponent<Image>();
            }
        }
        [Serializable]
        internal sealed class TrueEndHideImage : FSharpFunc<Image, Unit>
        {
            internal TrueEndHideImage()
            {
            }
            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }
        [Serializable]
        internal sealed class TrueEndScrollRunning : FSharpFunc<Unit, bool>
        {
            public RectTransform rect;
            internal TrueEndScrollRunning(RectTransform rect)
            {
                this.rect = rect;
            }
            public override bool Invoke(Unit unitVar0)
            {
                return this.rect.anchoredPosition.y < 7023.0f;
            }
        }
        [Serializable]
        internal sealed class TrueEndTextStep : FSharpFunc<Unit, Unit>
        {
            public int endIdx;
            public Text text;
            public RectTransform rect;
            public float cdRatio;
            internal TrueEndTextStep(int endIdx, Text text, RectTransform rect, float cdRatio)
            {
                this.endIdx = endIdx;
                this.text = text;
                this.rect = rect;
                this.cdRatio = cdRatio;
            }
            /// <summary>
            /// Per-call step. When the timer is over it starts the next story step. While any image
            /// has been shown, it then fades images and text and, once all lines are done, scrolls.
            /// It returns null as F#'s unit.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                if (TrueEndPannel.Cd.isOver)
                {
                    // Step time is Params[1] plus any CdDict extra for this index. With Params[1]
                    // set to 4 and CdDict[2] set to 1, step 2 uses 5 before the language
                    // multiplier.
                    float horizonCd = TrueEndPannel.Params[1] + (TrueEndPannel.CdDict.ContainsKey(TrueEndPannel.Idx) ? TrueEndPannel.CdDict[TrueEndPannel.Idx] : 0.0f);
                    // The multiplier applies only to steps that show a line, Idx 0 through endIdx.
                    // The final empty step uses the plain time.
                    float cd = TrueEndPannel.Idx < this.endIdx + 1 ? horizonCd * cdRatio : horizonCd;
                    TrueEndPannel.Cd = new ColdTime(cd);
                    // Shows the next image at transparent alpha so the fade below brings it in.
                    // When images run out, CurImg stays on the last one.
                    if (TrueEndPannel.Idx < TrueEndPannel.Imgs.Length)
                    {
                        TrueEndPannel.CurImg = TrueEndPannel.Imgs[TrueEndPannel.Idx];
                        TrueEndPannel.CurImg.gameObject.SetActive(true);
                        TrueEndPannel.CurImg.color = TrueEndPannel.MainColAlpha;
                    }

                    else
                    {
                    }

                    // Steps past the last line get an empty string.
                    TrueEndPannel.CurStr = TrueEndPannel.Idx <= Lang.TrueEndArr.Length - 1 ? Lang.trueEndStr(TrueEndPannel.Idx) : "";
                    // The new string is held back for Params[3] seconds, during which the old text
                    // fades out.
                    TrueEndPannel.TextTime = Time.time + TrueEndPannel.Params[3];
                    TrueEndPannel.TextFlag = false;
                    TrueEndPannel.Idx = TrueEndPannel.Idx + 1;
                }

                else
                {
                }

                Image curImg = TrueEndPannel.CurImg;
                Image x = null;
                if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Image>(curImg, x))
                {
                    // Scrolling starts only once Idx reaches endIdx plus 2. With 3 lines (endIdx
                    // 2), steps 0, 1 and 2 show text, step 3 shows nothing and sets Idx to 4, and
                    // scrolling begins after that.
                    if (TrueEndPannel.Idx < this.endIdx + 2)
                    {
                    }

                    else
                    {
                        float scrollSpeed;
                        if (this.rect.anchoredPosition.y > 1842.0f)
                        {
                            // Above y 1842 the speed ramps from 1x to 1.5x of Params[0] over 3
                            // seconds of ScrollTime. After 1.5 seconds it is 1.25x. ScrollTime is
                            // read before it is advanced.
                            float speedUp = Mathf.InverseLerp(0.0f, 3.0f, TrueEndPannel.ScrollTime);
                            TrueEndPannel.ScrollTime = TrueEndPannel.ScrollTime + Time.deltaTime;
                            scrollSpeed = TrueEndPannel.Params[0] * Mathf.Lerp(1.0f, 1.5f, speedUp);
                        }

                        else
                        {
                            scrollSpeed = TrueEndPannel.Params[0];
                        }

                        this.rect.anchoredPosition = new Vector2(0.0f, this.rect.anchoredPosition.y + Time.deltaTime * scrollSpeed);
                        // The first call that finds y above 5500 stops the music slowly, and the
                        // flag blocks any later call.
                        if (this.rect.anchoredPosition.y > 5500.0f && !TrueEndPannel.MusicEndFlag)
                        {
                            TrueEndPannel.MusicEndFlag = true;
                            Music.stopSlow();
                        }

                        else
                        {
                        }
                    }

                    // True when the step just taken, Idx minus 1, has no image of its own. The
                    // last image then fades toward black at a fifth of the normal rate. With 4
                    // images, this starts at Idx 5.
                    if (TrueEndPannel.Idx - 1 > TrueEndPannel.Imgs.Length - 1)
                    {
                        TrueEndPannel.CurImg.color = Color.Lerp(TrueEndPannel.CurImg.color, Color.black, Time.deltaTime * TrueEndPannel.Params[2] * 0.2f);
                    }

                    else
                    {
                        TrueEndPannel.CurImg.color = Color.Lerp(TrueEndPannel.CurImg.color, TrueEndPannel.MainCol, Time.deltaTime * TrueEndPannel.Params[2]);
                    }

                    // After the delay, and while lines remain, the string is written once and
                    // faded in. Before the delay the text fades toward transparent. During
                    // scrolling, after the delay, the text is left unchanged.
                    if (!(Time.time < TrueEndPannel.TextTime))
                    {
                        if (TrueEndPannel.Idx < this.endIdx + 2)
                        {
                            if (!TrueEndPannel.TextFlag)
                            {
                                TrueEndPannel.TextFlag = true;
                                this.text.text = TrueEndPannel.CurStr;
                            }

                            else
                            {
                            }

                            this.text.color = Color.Lerp(this.text.color, TrueEndPannel.TextMainCol, Time.deltaTime * TrueEndPannel.Params[4]);
                        }

                        else
                        {
                        }

                    }

                    else
                    {
                        this.text.color = Color.Lerp(this.text.color, TrueEndPannel.TextMainColAlpha, Time.deltaTime * TrueEndPannel.Params[4]);
                    }

                }

                else
                {
                }

                return null;
            }
        }
        [Serializable]
        internal sealed class TrueEndCompletedHandler : FSharpFunc<Unit, Unit>
        {
            internal TrueEndCompletedHandler()
            {
            }
            public override Unit Invoke(Unit a)
            {
                // The end action only passes the unit value to Utils.empf.
                Utils.empf<Unit>(a);
                return null;
            }
        }
        [Serializable]
        internal sealed class TrueEndBackToMenuHandler : FSharpFunc<Unit, Unit>
        {
            internal TrueEndBackToMenuHandler()
            {
            }
            public override Unit Invoke(Unit a)
            {
                // The after action leaves the story through the topmost action registered in
                // BackMod.
                BackMod.InvokeTopBackAction();
                return null;
            }
        }
    }
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class EndBlackPannel
    {
        /// <summary>
        /// Slot for the running fade-to-black Task. run clears its flag before replacing it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Task colTask
        {
            get
            {
                return Bootstrap.UiRegistry.colTask;
            }
            set
            {
                Bootstrap.UiRegistry.colTask = value;
            }
        }
        /// <summary>
        /// Opens endBlack over whatever is already open, without closing other panels or stopping
        /// input. It starts from transparent black and targets opaque black.
        /// </summary>
        public static void run()
        {
            EndBlackPannel.colTask.flag = false;
            PannelObj endBlackPanel = UiManager.OpenPannelObj("endBlack");
            Image img = endBlackPanel.TextByName["bg"].img;
            img.color = Utils.alpha(0.0f, Color.black);
            Color col = Utils.alpha(1.0f, Color.black);
            FSharpFunc<Unit, bool> judge = new EndBlackFadeRunning(img);
            FSharpFunc<Unit, Unit> core = new EndBlackFadeStep(img, col);
            FSharpFunc<Unit, Unit> end = new EndBlackCompletedHandler();
            FSharpFunc<Unit, Unit> after = new EndBlackSetFinalColor(img, col);
            Task tsk = new Task(judge, core, end, after);
            EndBlackPannel.colTask = Utils.excute<Task>(tsk);
        }
        [Serializable]
        internal sealed class EndBlackFadeRunning : FSharpFunc<Unit, bool>
        {
            public Image img;
            internal EndBlackFadeRunning(Image img)
            {
                this.img = img;
            }
            /// <summary>
            /// Continue test for the fade: it returns true while the alpha is below 0.95. The
            /// remaining gap is then closed by EndBlackSetFinalColor.
            /// </summary>
            public override bool Invoke(Unit unitVar0)
            {
                return this.img.color.a < 0.95f;
            }
        }
        [Serializable]
        internal sealed class EndBlackFadeStep : FSharpFunc<Unit, Unit>
        {
            public Image img;
            public Color tarCol;
            internal EndBlackFadeStep(Image img, Color tarCol)
            {
                this.img = img;
                this.tarCol = tarCol;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // Uses unscaled time, so the fade runs even when Time.timeScale is zero. The
                // factor 3 per second means the alpha goes 1 - e^(-3t), reaching 0.95 after about
                // one second, or roughly 58 frames at 60 fps.
                this.img.color = Color.Lerp(this.img.color, this.tarCol, Time.unscaledDeltaTime * 3.0f);
                return null;
            }
        }
        [Serializable]
        internal sealed class EndBlackSetFinalColor : FSharpFunc<Unit, Unit>
        {
            public Image img;
            public Color tarCol;
            internal EndBlackSetFinalColor(Image img, Color tarCol)
            {
                this.img = img;
                this.tarCol = tarCol;
            }
            /// <summary>
            /// Snaps to fully opaque so the fade does not stop at the 0.95 cutoff.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                this.img.color = this.tarCol;
                return null;
            }
        }
        [Serializable]
        internal sealed class EndBlackCompletedHandler : FSharpFunc<Unit, Unit>
        {
            internal EndBlackCompletedHandler()
            {
            }
            public override Unit Invoke(Unit a)
            {
                // The end action only passes the unit value to Utils.empf.
                Utils.empf<Unit>(a);
                return null;
            }
        }
    }

}
