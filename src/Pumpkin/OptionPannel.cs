/*
 * Runs the options panel: run marks it open, resets the selection, draws it, and installs
 * MainInputHandler as the per-update input callback. All state (selection index, option names,
 * step functions, defaults and handlers) is read through Bootstrap.UiRegistry, so the properties
 * here are pass-throughs with no storage of their own. On each update the handler redraws after a
 * selection change, or steps the selected option's FuncDict function by +1 or -1 and then redraws.
 * Refresh rebuilds the localized menu, rewrites the highlighted row to show its current value, and
 * shows either a plain bottom line or a restore-default button backed by RestoreDefaultAction. The
 * nested FSharpFunc classes are step, reset, label and wrapper closures with the shapes these
 * dictionaries and handlers hold.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;

namespace Pumpkin
{
    public static class OptionPannel
    {
        /// <summary>
        /// Selection state: ValueStore is used as the highlighted row index into both StrArr and
        /// the label array, and MainInputHandler polls FilterStore to detect a selection change.
        /// </summary>
        public static LineIdx Idx => Bootstrap.UiRegistry.HelpEmptyIdx;
        /// <summary>
        /// Set to true by run; nothing in this class sets it back to false.
        /// </summary>
        public static bool IsOn
        {
            get
            {
                return Bootstrap.UiRegistry.IsHelpOpen;
            }
            set
            {
                Bootstrap.UiRegistry.IsHelpOpen = value;
            }
        }
        /// <summary>
        /// Pairs an option name with its step function; FirstItemSelector pulls the name out of one
        /// of these pairs.
        /// </summary>
        public static Tuple<string, FSharpFunc<int, int>>[] Funcs => Bootstrap.UiRegistry.Funcs;
        /// <summary>
        /// Per key, Item1 is the default level compared against the current level and Item2 is the
        /// reset closure handed to RestoreDefaultAction. Refresh indexes it directly, so every key
        /// found in FuncDict must also be present here.
        /// </summary>
        public static IDictionary<string, Tuple<int, FSharpFunc<Unit, Unit>>> DefaultDict => Bootstrap.UiRegistry.DefaultDict;
        /// <summary>
        /// Each function takes a delta, applies it, and returns the resulting level; Refresh calls
        /// it with 0 to read the level for display.
        /// </summary>
        public static IDictionary<string, FSharpFunc<int, int>> FuncDict => Bootstrap.UiRegistry.FuncDict;
        /// <summary>
        /// Raw option keys in row order; Refresh compares them with fixed keys and localizes them
        /// for display.
        /// </summary>
        public static string[] StrArr => Bootstrap.UiRegistry.OptionNames;
        internal static FSharpFunc<Unit, Unit> Run
        {
            get
            {
                return Bootstrap.UiRegistry.OptionSelectHandler;
            }
            set
            {
                Bootstrap.UiRegistry.OptionSelectHandler = value;
            }
        }
        /// <summary>
        /// Invoked by RestoreDefaultAction after a reset, and its result becomes that action's
        /// return value.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> RefreshHandler
        {
            get
            {
                return Bootstrap.UiRegistry.RefreshHandler;
            }
            set
            {
                Bootstrap.UiRegistry.RefreshHandler = value;
            }
        }
        /// <summary>
        /// Order matters: open UI is closed and input stopped first, then labels are built, the
        /// bottom line chosen, and the menu drawn last with the finished label array.
        /// </summary>
        public static void Refresh()
        {
            UiManager.closeOpened();
            UiInputMod.stopAX();
            // Display labels come from StrArr through LocalizeLabel; only the highlighted row is
            // overwritten below.
            string[] items = Utils.op_BarGreaterGreater<string, string>(StrArr, new OptionPannel.LocalizeLabel());
            // entry and selected hold the same raw key; entry is the one used later for the
            // DefaultDict lookup.
            string entry = StrArr[Idx.ValueStore];
            string selected = entry;
            // The language row is replaced by the current language's own name with no key prefix,
            // and only a plain bottom line is shown, so it never offers a restore button.
            if (string.Equals(selected, "语言"))
            {
                string[] labels = items;
                int langIndex = Idx.ValueStore;
                string language = OptionValue.language();
                string value;
                // Example: language() returning "jp" puts the Japanese name in the row, while the
                // four Latin-script names go through Utils.upperStr first.
                if (string.Equals(language, "chs"))
                {
                    value = "简体中文";
                }
                else if (string.Equals(language, "jp"))
                {
                    value = "日本語";
                }
                else if (string.Equals(language, "tchs"))
                {
                    value = "繁體中文";
                }
                else if (string.Equals(language, "fra"))
                {
                    value = Utils.upperStr("Français");
                }
                else if (string.Equals(language, "ger"))
                {
                    value = Utils.upperStr("Deutsch");
                }
                else if (string.Equals(language, "ita"))
                {
                    value = Utils.upperStr("Italiano");
                }
                else if (string.Equals(language, "spa"))
                {
                    value = Utils.upperStr("Español");
                }
                else
                {
                    // Any code not matched above is shown as ENGLISH.
                    value = "ENGLISH";
                }
                // labels refers to the same array as items, so this write reaches setMiddleMenu.
                labels[langIndex] = value;
                BottomBtn.openLine();
            }
            else if (string.Equals(selected, "分辨率"))
            {
                // Example: a resolution of (1920, 1080) yields the row text "1920✕1080".
                Tuple<int, int> resolution = OptionValue.resolution();
                int width = resolution.Item1;
                int height = resolution.Item2;
                // Invariant culture keeps the digits independent of the current culture.
                items[Idx.ValueStore] = width.ToString(null, CultureInfo.InvariantCulture) + "✕" + height.ToString(null, CultureInfo.InvariantCulture);
                BottomBtn.openLine();
            }
            else if (string.Equals(selected, "显示模式"))
            {
                int index = Idx.ValueStore;
                string value;
                // The row shows one of two localized words chosen by the isFull flag.
                if (OptionValue.isFull)
                {
                    value = Lang.text("全屏");
                }
                else
                {
                    value = Lang.text("窗口");
                }
                items[index] = value;
                BottomBtn.openLine();
            }
            else
            {
                // Every other key shows "label: level" and may offer restoring its default.
                string key = selected;
                if (FuncDict.ContainsKey(key))
                {
                    // A delta of 0 is used as a read; the step classes that guard their side
                    // effects with x != 0 skip them, but MainVolumeStep and MusicVolumeStep still
                    // call Music.setVolume.
                    int current = FuncDict[key].Invoke(0);
                    // Example: current level 3 gives Lang.text(key) + UiTool.Colon + "3".
                    items[Idx.ValueStore] = Lang.text(key) + UiTool.Colon + current.ToString(null, CultureInfo.InvariantCulture);
                    Tuple<int, FSharpFunc<Unit, Unit>> defaults = DefaultDict[entry];
                    int defaultValue = defaults.Item1;
                    FSharpFunc<Unit, Unit> defFunc = defaults.Item2;
                    // At the default level no restore is offered; otherwise button A restores this
                    // key's default.
                    if (current == defaultValue)
                    {
                        BottomBtn.openLine();
                    }
                    else
                    {
                        BottomBtn.openBtnA(Lang.text("恢复默认"));
                        // The action captures this key and its reset closure so the handler still
                        // refers to this option after the selection moves.
                        UiInputMod.setOnBtnA(new OptionPannel.RestoreDefaultAction(key, defFunc));
                    }
                }
                else
                {
                    // A key missing from FuncDict is only logged, and its row keeps its localized
                    // name.
                    Utils.dLog<string>(key);
                }
            }
            // Runs for every branch, after the bottom line has been chosen.
            RedBg.midCore(492.58f);
            // The highlighted row index is passed so the menu keeps the current selection.
            BaseUiMod.setMiddleMenu(false, items, Idx.ValueStore, true, true);
        }
        /// <summary>
        /// Opens the panel: flags it open, sets the selection to 0, starts the background, draws,
        /// then hands input to MainInputHandler.
        /// </summary>
        public static void run()
        {
            IsOn = true;
            Idx.value = 0;
            RedBg.lerp();
            Refresh();
            // Installed after Refresh, so the menu is already drawn when input handling begins.
            UiInputMod.setMainUpd(new OptionPannel.MainInputHandler());
        }
        [Serializable]
        internal sealed class MainVolumeStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal MainVolumeStep()
            {
            }
            /// <summary>
            /// Example: MainVolLv 3 with x = 1 passes 4 to Utils.loop bounded by 0 and
            /// MainVolumes.Length - 1, then the volume is reapplied. Music.setVolume runs on every
            /// call, including the read with x = 0.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.MainVolLv + x;
                OptionValue.MainVolLv = Utils.loop<int>(0, OptionValue.MainVolumes.Length - 1, next);
                Music.setVolume();
                return OptionValue.MainVolLv;
            }
        }
        [Serializable]
        internal sealed class SfxVolumeStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal SfxVolumeStep()
            {
            }
            /// <summary>
            /// Only the stored level changes; no sound call is made here.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.SfxLv + x;
                OptionValue.SfxLv = Utils.loop<int>(0, OptionValue.SfxVolumes.Length - 1, next);
                return OptionValue.SfxLv;
            }
        }
        [Serializable]
        internal sealed class MusicVolumeStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal MusicVolumeStep()
            {
            }
            /// <summary>
            /// Same as the main volume step, reapplying volume through Music.setVolume on every
            /// call.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.MusicLv + x;
                OptionValue.MusicLv = Utils.loop<int>(0, OptionValue.MusicVolumes.Length - 1, next);
                Music.setVolume();
                return OptionValue.MusicLv;
            }
        }
        [Serializable]
        internal sealed class VibrateStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal VibrateStep()
            {
            }
            /// <summary>
            /// Stores the new vibration level bounded by the VibrateRges indices; nothing is
            /// applied here.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.VibrateLv + x;
                OptionValue.VibrateLv = Utils.loop<int>(0, OptionValue.VibrateRges.Length - 1, next);
                return OptionValue.VibrateLv;
            }
        }
        [Serializable]
        internal sealed class CamShakeStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal CamShakeStep()
            {
            }
            /// <summary>
            /// Stores the new camera shake level bounded by the CamShakeRges indices; nothing is
            /// applied here.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.CamShakeLv + x;
                OptionValue.CamShakeLv = Utils.loop<int>(0, OptionValue.CamShakeRges.Length - 1, next);
                return OptionValue.CamShakeLv;
            }
        }
        [Serializable]
        internal sealed class LanguageStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal LanguageStep()
            {
            }
            /// <summary>
            /// Only updates LanguageIdx within the Languages indices; the panel text changes on the
            /// next Refresh.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.LanguageIdx + x;
                OptionValue.LanguageIdx = Utils.loop<int>(0, OptionValue.Languages.Length - 1, next);
                return OptionValue.LanguageIdx;
            }
        }
        [Serializable]
        internal sealed class FullscreenToggle : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal FullscreenToggle()
            {
            }
            /// <summary>
            /// Any non-zero x flips the flag, so +1 and -1 both toggle. Example: isFull false and x
            /// = 1 sets it true, calls setResolution and returns 1, while x = 0 only reports 1 or
            /// 0.
            /// </summary>
            public override int Invoke(int x)
            {
                if (x != 0)
                {
                    OptionValue.isFull = !OptionValue.isFull;
                    UiManager.setResolution();
                }
                if (OptionValue.isFull)
                {
                    return 1;
                }
                return 0;
            }
        }
        [Serializable]
        internal sealed class ResolutionStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal ResolutionStep()
            {
            }
            /// <summary>
            /// The index is always stored, but setResolution runs only for a non-zero step, so the
            /// read in Refresh does not change the display.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.ResolutionIdx + x;
                OptionValue.ResolutionIdx = Utils.loop<int>(0, OptionValue.Resolutions.Length - 1, next);
                if (x != 0)
                {
                    UiManager.setResolution();
                }
                return OptionValue.ResolutionIdx;
            }
        }
        [Serializable]
        internal sealed class MotionBlurStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal MotionBlurStep()
            {
            }
            /// <summary>
            /// The blur value from OptionValue.motionBlur is pushed to CSharpFunc.setMotionBlur
            /// only on a real step.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.MotionBlurLv + x;
                OptionValue.MotionBlurLv = Utils.loop<int>(0, OptionValue.MotionBlurRges.Length - 1, next);
                if (x != 0)
                {
                    float blur = OptionValue.motionBlur();
                    CSharpFunc.setMotionBlur.Invoke(blur);
                }
                return OptionValue.MotionBlurLv;
            }
        }
        [Serializable]
        internal sealed class SaturationStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal SaturationStep()
            {
            }
            /// <summary>
            /// On a real step both the scene and the UI saturation values are recomputed and
            /// pushed, in that order.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.SaturationLv + x;
                OptionValue.SaturationLv = Utils.loop<int>(0, OptionValue.SaturationRges.Length - 1, next);
                if (x != 0)
                {
                    float saturation = OptionValue.saturation();
                    CSharpFunc.setSaturation.Invoke(saturation);
                    float saturationUi = OptionValue.saturationUi();
                    CSharpFunc.setSaturationUi.Invoke(saturationUi);
                }
                return OptionValue.SaturationLv;
            }
        }
        [Serializable]
        internal sealed class FlareStep : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode()]
            internal FlareStep()
            {
            }
            /// <summary>
            /// Stores the new flare level bounded by the FlareRges indices; nothing is applied
            /// here.
            /// </summary>
            public override int Invoke(int x)
            {
                int next = OptionValue.FlareLv + x;
                OptionValue.FlareLv = Utils.loop<int>(0, OptionValue.FlareRges.Length - 1, next);
                return OptionValue.FlareLv;
            }
        }
        [Serializable]
        internal sealed class ResetMainVolume : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal ResetMainVolume()
            {
            }
            /// <summary>
            /// Only assigns the default level and does not reapply volume; RestoreDefaultAction's
            /// follow-up steps run the step function's side effects. null is the F# unit value.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionValue.MainVolLv = OptionValue.DefMainVolLv;
                return null;
            }
        }
        [Serializable]
        internal sealed class ResetSfxVolume : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal ResetSfxVolume()
            {
            }
            /// <summary>
            /// Assigns the default level only.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionValue.SfxLv = OptionValue.DefSfxLv;
                return null;
            }
        }
        [Serializable]
        internal sealed class ResetMusicVolume : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal ResetMusicVolume()
            {
            }
            /// <summary>
            /// Assigns the default level only; the volume is reapplied by the steps
            /// RestoreDefaultAction runs afterwards.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionValue.MusicLv = OptionValue.DefMusicLv;
                return null;
            }
        }
        [Serializable]
        internal sealed class ResetVibrate : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal ResetVibrate()
            {
            }
            /// <summary>
            /// Assigns the default level only.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionValue.VibrateLv = OptionValue.DefVibrateLv;
                return null;
            }
        }
        [Serializable]
        internal sealed class ResetCamShake : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal ResetCamShake()
            {
            }
            /// <summary>
            /// Assigns the default level only.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionValue.CamShakeLv = OptionValue.DefCamShakeLv;
                return null;
            }
        }
        [Serializable]
        internal sealed class ResetMotionBlur : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal ResetMotionBlur()
            {
            }
            /// <summary>
            /// Assigns the default level only; the blur is pushed by the non-zero steps
            /// RestoreDefaultAction runs afterwards.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionValue.MotionBlurLv = OptionValue.DefMotionBlurLv;
                return null;
            }
        }
        [Serializable]
        internal sealed class ResetSaturation : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal ResetSaturation()
            {
            }
            /// <summary>
            /// Assigns the default level only; saturation is pushed by the non-zero steps
            /// RestoreDefaultAction runs afterwards.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionValue.SaturationLv = OptionValue.DefSaturationLv;
                return null;
            }
        }
        [Serializable]
        internal sealed class ResetFlare : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal ResetFlare()
            {
            }
            /// <summary>
            /// Assigns the default level only.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionValue.FlareLv = OptionValue.DefFlareLv;
                return null;
            }
        }
        [Serializable]
        internal sealed class FirstItemSelector : FSharpFunc<Tuple<string, FSharpFunc<int, int>>, string>
        {
            [DebuggerNonUserCode()]
            internal FirstItemSelector()
            {
            }
            /// <summary>
            /// Returns the option name from a (name, step function) pair.
            /// </summary>
            public override string Invoke(Tuple<string, FSharpFunc<int, int>> tupledArg)
            {
                string name = tupledArg.Item1;
                return name;
            }
        }
        [Serializable]
        internal sealed class NoOpAction : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal NoOpAction()
            {
            }
            /// <summary>
            /// Does nothing and returns unit.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }
        [Serializable]
        internal sealed class EmptyAction : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal EmptyAction()
            {
            }
            /// <summary>
            /// Does nothing and returns unit.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }
        [Serializable]
        internal sealed class LocalizeLabel : FSharpFunc<string, string>
        {
            [DebuggerNonUserCode()]
            internal LocalizeLabel()
            {
            }
            /// <summary>
            /// Maps a raw option key to its display text through Lang.text.
            /// </summary>
            public override string Invoke(string x)
            {
                return Lang.text(x);
            }
        }
        [Serializable]
        internal sealed class RestoreDefaultAction : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Key selects the step function in FuncDict; defFunc is the reset closure from
            /// DefaultDict.
            /// </summary>
            public string Key;
            public FSharpFunc<Unit, Unit> defFunc;
            [DebuggerNonUserCode()]
            internal RestoreDefaultAction(string key, FSharpFunc<Unit, Unit> defFunc)
            {
                this.Key = key;
                this.defFunc = defFunc;
            }
            /// <summary>
            /// Reset first, then step +1 and -1 so step classes that apply effects only on non-zero
            /// deltas push the reset value, then redraw through RefreshHandler.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                defFunc.Invoke(null);
                // Both lookups index FuncDict directly, so Key must still be present there when
                // button A fires.
                OptionPannel.FuncDict[Key].Invoke(1);
                OptionPannel.FuncDict[Key].Invoke(-1);
                return OptionPannel.RefreshHandler.Invoke(null);
            }
        }
        [Serializable]
        internal sealed class MainInputHandler : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal MainInputHandler()
            {
            }
            /// <summary>
            /// Checks run in order and at most one acts per update: selection change, then the
            /// positive trigger, then the negative one.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                // A true result redraws so the new highlighted row shows its value and bottom
                // line.
                if (OptionPannel.Idx.FilterStore.Invoke(null))
                {
                    OptionPannel.Refresh();
                    return null;
                }
                // Steps the highlighted option up by one; the direct lookup requires its key to
                // exist in FuncDict.
                if (InputResponse.TriggerHandler.Invoke(true))
                {
                    OptionPannel.FuncDict[OptionPannel.StrArr[OptionPannel.Idx.ValueStore]].Invoke(1);
                    OptionPannel.Refresh();
                    return null;
                }
                // Steps the highlighted option down by one, then redraws.
                if (InputResponse.TriggerHandler.Invoke(false))
                {
                    OptionPannel.FuncDict[OptionPannel.StrArr[OptionPannel.Idx.ValueStore]].Invoke(-1);
                    OptionPannel.Refresh();
                    return null;
                }
                return null;
            }
        }
        [Serializable]
        internal sealed class RunPanel : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal RunPanel()
            {
            }
            /// <summary>
            /// Wraps run as an FSharpFunc&lt;Unit, Unit&gt;, the type the Run property holds.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionPannel.run();
                return null;
            }
        }
        [Serializable]
        internal sealed class RefreshPanel : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode()]
            internal RefreshPanel()
            {
            }
            /// <summary>
            /// Wraps Refresh as an FSharpFunc&lt;Unit, Unit&gt;, the type RefreshHandler holds.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                OptionPannel.Refresh();
                return null;
            }
        }
    }
}
