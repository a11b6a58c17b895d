/*
 * Builds the system menu and binds the A button to the highlighted item. ShowSystemMenu resets the
 * selection, then RefreshMenu draws the list and binds the action, and a per-frame update rebuilds
 * the menu whenever Idx.FilterStore returns true. Each sub-panel registers a back action that
 * calls Run, which leads back to this menu. Restart and give up bind the same action, restarting
 * the battle with the same sound.
 */
using Bootstrap;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using UnityEngine;
using UnityEngine.UI;
namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class SystemPannel
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static LineIdx Idx
        {
            // Selection state for the menu: setVerf receives the item count, ValueStore is the
            // highlighted position passed to the menu view, and FilterStore is polled every
            // update.
            get { return UiRegistry.ChrRecordEmptyIdx; }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static string[] StrArr
        {
            get { return UiRegistry.SettingsMenuItems; }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static string[] StrArr2
        {
            get { return UiRegistry.StrArr2; }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<bool, Unit> ToMainMenu
        {
            get { return UiRegistry.ToMainMenu; }
            set { UiRegistry.ToMainMenu = value; }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Unit, Unit> Run
        {
            get { return UiRegistry.SystemSelectHandlerB; }
            set { UiRegistry.SystemSelectHandlerB = value; }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Unit, Unit> OpenTower
        {
            get { return UiRegistry.OpenTower; }
            set { UiRegistry.OpenTower = value; }
        }
        public static void RefreshMenu()
        {
            UiManager.closeOpened();
            UiInputMod.stopAX();
            // Game mode 0 uses StrArr and any other mode uses StrArr2; the chosen array drives
            // both the visible list and the matching below.
            RedBg.midSmall(); string[] strArr = (SaveData.GameMode == 0 ? StrArr : StrArr2); var len = strArr.Length;
            Idx.setVerf(len);
            // Items are shown translated, but the selected item is matched below against its
            // untranslated key, so the language setting does not change which action runs.
            BaseUiMod.setMiddleMenu(false, Utils.op_BarGreaterGreater(strArr, FSharpFunc<string, string>.FromConverter(x => Lang.text(x))), Idx.ValueStore, false, false);
            BottomBtn.openBtnA(Lang.text("确定"));
            var str = strArr[Idx.ValueStore];
            if (string.Equals(str, "设置"))
            {
                // A opens the option panel and pushes a back action that clears its on flag, saves
                // public data and returns to this menu through Run.
                UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter(x => { OptionPannel.run(); BackMod.add(FSharpFunc<Unit, Unit>.FromConverter(y => { OptionPannel.IsOn = false; GameIO.savePublic(); return SystemPannel.Run.Invoke(null); })); return null; }));
            }
            else if (string.Equals(str, "帮助"))
            {
                // Works like settings, except nothing is saved on the way back.
                UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter(x => { HelpPannel.run(); BackMod.add(FSharpFunc<Unit, Unit>.FromConverter(y => { HelpPannel.IsOn = false; return SystemPannel.Run.Invoke(null); })); return null; }));
            }
            // 조종법 설명
            else if (string.Equals(str, "键盘&手柄"))
            {
                // On the way back, every icon in InputIconDict is hidden and public data is saved
                // before the menu reopens.
                UiInputMod.setOnBtnA(FSharpFunc<Unit, Unit>.FromConverter(x =>
                { InputPannel.run(); BackMod.add(FSharpFunc<Unit, Unit>.FromConverter(y => { InputPannel.IsOn = false; SeqModule.Iterate(FSharpFunc<Image, Unit>.FromConverter(z => { z.gameObject.SetActive(false); return null; }), UiInputData.InputIconDict.Values); GameIO.savePublic(); return SystemPannel.Run.Invoke(null); })); return null; }));
            }
            else if (string.Equals(str, "回到主菜单"))
            {
                // In challenge mode (GameMode 1), a warning is shown before the player confirms.
                if (SaveData.GameMode == 1)
                {
                    BaseUiMod.setMiddleText(true, Lang.textNoUpper("挑战模式中途退出"));
                }
                // In challenge mode, the save data is written and the mode is reset to 0 before
                // ToMainMenu runs with true.
                UiInputMod.setOnPressA(FSharpFunc<Unit, Unit>.FromConverter(x => { if (SaveData.GameMode == 1) { SaveDataFunc.crudSaveData(); SaveData.GameMode = 0; } ToMainMenu.Invoke(true); SoundEffects.playGo("toFight2"); return null; }));

            }
            else if (string.Equals(str, "重新开始")) { UiInputMod.setOnPressA(FSharpFunc<Unit, Unit>.FromConverter(x => { BtlFlow.Restart.Invoke(null); SoundEffects.playGo("toFight3"); return null; })); }
            else if (string.Equals(str, "放弃挑战")) { UiInputMod.setOnPressA(FSharpFunc<Unit, Unit>.FromConverter(x => { BtlFlow.Restart.Invoke(null); SoundEffects.playGo("toFight3"); return null; })); }
            else { throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\UiInOssuary.fs", 4234, 14); }
        }
        public static void ShowSystemMenu()
        {
            // Each time the menu opens, the selection starts at the first item.
            Idx.value = 0;
            RedBg.lerp();
            // The update rebuilds the whole menu only on frames where FilterStore returns true,
            // and does nothing on other frames.
            RefreshMenu(); UiInputMod.setMainUpd(FSharpFunc<Unit, Unit>.FromConverter(x => { if (SystemPannel.Idx.FilterStore.Invoke(null)) { RefreshMenu(); return null; } else { return null; } }));
        }
        [Serializable]
        internal sealed class IgnoreBoolHandler : FSharpFunc<bool, Unit>
        {
            internal IgnoreBoolHandler()
            {
            }
            public override Unit Invoke(bool x)
            {
                return null;
            }
        }
        [Serializable]
        internal sealed class EmptyUnitHandler : FSharpFunc<Unit, Unit>
        {
            internal EmptyUnitHandler()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }
        [Serializable]
        internal sealed class EmptyUnitAction : FSharpFunc<Unit, Unit>
        {
            internal EmptyUnitAction()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }
        [Serializable]
        internal sealed class RunSystemPannelHandler : FSharpFunc<Unit, Unit>
        {
            internal RunSystemPannelHandler()
            {
            }
            public override Unit Invoke(Unit x)
            {
                // Opens the menu from scratch, so the selection goes back to the first item.
                SystemPannel.ShowSystemMenu();
                return null;
            }
        }
    }
}
