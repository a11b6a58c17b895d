/*
 * Builds and drives the title menu. strs decides which entries exist from the language, whether
 * any save exists, and demo mode. run resets the selection and then calls upd, which redraws the
 * menu and bottom confirm button and binds the A action for the highlighted entry. upd runs again
 * from the main update callback whenever Idx.FilterStore returns true, so the binding follows the
 * highlighted label. Selection indices and the Run back-handler live in Bootstrap.UiRegistry.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Pumpkin {
    public static partial class TitlePannel {
        public static LineIdx Idx { get { return Bootstrap.UiRegistry.PanelEmptyIdxA; } }
        public static LineIdx Idx2 { get { return Bootstrap.UiRegistry.Idx2; } }

        /// <summary>
        /// upd compares against these exact label strings, so any entry added here needs a matching
        /// branch there, or selecting it throws.
        /// </summary>
        public static string[] strs() {
            var akh = OptionValue.language() == "chs" ? new[] {
                "设置", "制作人员", "离开游戏"
            } : new[] {
                "设置", "DISCORD", "TWITTER", "制作人员", "离开游戏"
            };

            var asj = akh;

            // F# None is represented as null, so this asks whether any save slot holds a value; if
            // one does, the list starts with 继续 and 载入, otherwise with 开始游戏 alone. Example: chs
            // with a save gives 继续, 载入, 设置, 制作人员, 离开游戏.
            var ase = Utils.exists<FSharpOption<string>>().Invoke(FSharpFunc<FSharpOption<string>, bool>.FromConverter(option => option != null)).Invoke(FileInfoUi.Infos) ? new[] {
                "继续",
                "载入"
            }
            : new[] { "开始游戏" };

            var asf = Utils.op_PlusPlus(ase, asj);

            // In demo builds 制作人员 and 载入 are removed, so the example above becomes 继续, 设置, 离开游戏.
            return
                (DistanceLimits.IsDemo ? Utils.filter<string>().Invoke(FSharpFunc<string, bool>.FromConverter(x => !string.Equals(x, "制作人员") && !string.Equals(x, "载入")))
                : FSharpFunc<string[], string[]>.FromConverter(x => x)).Invoke(asf);
        }

        /// <summary>
        /// The load, settings and credits actions push this onto BackMod, so backing out of them
        /// re-enters the title.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> Run { get { return Bootstrap.UiRegistry.TitleSelectHandler; } set { Bootstrap.UiRegistry.TitleSelectHandler = value; } }

        /// <summary>
        /// Function object that does nothing when invoked.
        /// </summary>
        internal sealed class NoOpAction : FSharpFunc<Unit, Unit> {
            internal NoOpAction() {
            }
            public override Unit Invoke(Unit unitVar0) {
                return null;
            }
        }

        /// <summary>
        /// Function object that re-runs the title menu through run().
        /// </summary>
        internal sealed class RunTitleAction : FSharpFunc<Unit, Unit> {
            internal RunTitleAction() {
            }
            public override Unit Invoke(Unit unitVar0) {
                run();
                return null;
            }
        }

        public static void upd() {
            // Closes whatever is open and reopens the title panels on every call.
            UiManager.closeOpened();
            UiInputMod.stopAX();
            var ase = UiManager.OpenPannelObj("titleBg");
            var asf = ase.TextByName["qq"];
            var asg = asf;
            
            var ash = asg.go;
            var asi = ash;
            // The qq object is shown only when the language is chs.
            asi.SetActive((string.Equals(OptionValue.language(), "chs")));

            var ask = strs();
            
            // Labels are localised through Lang.text; mapi's index is ignored, and Idx.ValueStore
            // marks the highlighted entry.
            BaseUiMod.setMiddleMenu(true, Utils.mapi<string, string>().Invoke(FSharpFunc<int, FSharpFunc<string, string>>.FromConverter(i => FSharpFunc<string, string>.FromConverter(x => Lang.text(x)))).Invoke(ask),
                Idx.ValueStore, false, false);
            var asn = Lang.text("确定");
            var aso = string.Equals(ask[Idx.ValueStore], "加入我们")
                ? FSharpFunc<string, Unit>.FromConverter((str) => { BottomBtn.openLtrtBtnA(str);return null; })
                : FSharpFunc<string, Unit>.FromConverter((str) => { BottomBtn.openBtnA(str);return null; });
            var asp = aso.Invoke(asn);

            var asq = UiManager.OpenPannelObj("titleFlag").TextImage.go.GetComponent<UnityEngine.RectTransform>();
            var asr = asq.anchoredPosition;
            
            // Aligns the bottom button with the x anchor of the title flag image.
            BottomBtn.setPosX(asr.x);
            var ast = UiManager.OpenPannelObj("titleFlag");
            var asv = ast;
            var asw = ask[Idx.ValueStore];
            // Continue and start both bind through the startGame sound variant and then invoke
            // FileInfoUi.Start; continue loads the slot in SaveData.FileIdx, while start creates a
            // new file there.
            if (string.Equals(asw, "继续"))
                UiInputMod.setOnBtnASfx("startGame", FSharpFunc<Unit, Unit>.FromConverter((a) => { FileInfoUi.continueGame(SaveData.FileIdx); FileInfoUi.Start.Invoke(null); return null; }));
            else if (string.Equals(asw, "开始游戏"))
                UiInputMod.setOnBtnASfx("startGame", FSharpFunc<Unit, Unit>.FromConverter((a) => { FileInfoUi.crudNewFile(SaveData.FileIdx); FileInfoUi.Start.Invoke(null); return null; }));
            else if (string.Equals(asw, "载入"))
                UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter((a) => { FilePannel.Enter(); BackMod.add(Run); return null; }));
            else if (string.Equals(asw, "设置"))
                UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter((a) => { UiManager.removeRetain("gameLogo");OptionPannel.run(); BackMod.add(FSharpFunc<Unit, Unit>.FromConverter((b) => { OptionPannel.IsOn = false; GameIO.savePublic();return Run.Invoke(null); })); return null; }));
            else if (string.Equals(asw, "DISCORD"))
                UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter((a) => { var proc = Process.Start("https://discord.gg/example-invite"); return null; }));
            else if (string.Equals(asw, "TWITTER"))
                UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter((a) => { var proc = Process.Start("https://twitter.com/example-studio"); return null; }));
            else if (string.Equals(asw, "Kickstarter"))
                UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter((a) => { var proc = Process.Start("https://www.kickstarter.com/projects/example-studio/example-project"); return null; }));
            else if (string.Equals(asw, "制作人员"))
                UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter((a) => { UiManager.removeRetain("gameLogo");CreditsPannel.run(false); BackMod.add(FSharpFunc<Unit, Unit>.FromConverter((b) => { CreditsPannel.stopTask();return Run.Invoke(null); })); return null; }));
            else if (string.Equals(asw, "离开游戏"))
                UiInputMod.setOnPressA(FSharpFunc<Unit, Unit>.FromConverter((a) => { UnityEngine.Application.Quit(); return null; }));
            else throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\UiInOssuary.fs", 1185, 14);
        }

        public static void run() {
            Music.playMainTitle();

            var asx = UiManager.OpenPannelObj("gameLogo");
            var asy = asx;

            // Keeps the logo panel up across upd's closeOpened calls until settings or credits
            // release it.
            UiManager.addRetain("gameLogo");
            // Refreshes save info before strs reads FileInfoUi.Infos, so the continue-or-start
            // choice reflects current saves.
            FileInfoUi.setInfo();

            var asB = strs();

            // Bounds the selection by the entry count and resets both indices to the first entry
            // before the first draw.
            Idx.setVerf(asB.Length);
            Idx.value = 0;
            Idx2.value = 0;

            upd();

            UiInputMod.setMainUpd(FSharpFunc<Unit, Unit>.FromConverter((a) => { if (Idx.FilterStore.Invoke(null)) { upd(); } return null; }));
        }
    }
}
