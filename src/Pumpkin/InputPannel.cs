/*
 * Shows the input binding panel as a grid with one row per InputType, and lets the player rebind
 * keyboard keys and gamepad buttons. run resets the selection to the first row and installs a
 * per-frame update. The update moves the selection when not adjusting, toggles adjust mode, or,
 * while adjusting, writes the first pressed key or button into KeyInputDict or GamepadInputDict.
 * Every change ends in RefreshPanel, which rebuilds the whole panel from the shared state in
 * Bootstrap.UiRegistry and the input dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Microsoft.FSharp.Core;

using static Pumpkin.GameInput;
using static Pumpkin.BaseUiMod;
using static Pumpkin.UiInputMod;

namespace Pumpkin {
public static class InputPannel {
public static LineIdx Idx=>Bootstrap.UiRegistry.EmptyLineIdx;
public static bool IsOn { get=>Bootstrap.UiRegistry.IsInputReady; set=>Bootstrap.UiRegistry.IsInputReady=value; }
public static InputType[] InpTyps=>Bootstrap.UiRegistry.InpTyps;
internal static FSharpFunc<Unit, Unit> Upd { get=>Bootstrap.UiRegistry.Upd; set=>Bootstrap.UiRegistry.Upd=value; }

/// <summary>
/// Closes whatever is open, then rebuilds every row. The selected row gets a black highlight in
/// adjust mode and a blue one otherwise.
/// </summary>
public static void RefreshPanel() {
    UiManager.closeOpened();
    stopAX();
    var otherTd=UiManager.OpenPannelObj("inputOther").TextByName;
    otherTd["btnText"].text.text=Lang.text(IsInInputAdjust?"结束修改":"开始修改");
    UiManager.closeInputIcon();
    UiManager.OpenGridObj("input").setCnt(InpTyps.Length);
    RedBg.run(243.48f, 759.93f);
    // The nested else binds to isDefault. The restore-defaults button appears only in adjust mode
    // with changed bindings; every other case shows a plain line.
    if (IsInInputAdjust) if (isDefault()) BottomBtn.openLine();
    else { BottomBtn.openBtnA(Lang.text("恢复默认")); setOnPressALong(FSharpFunc<Unit, Unit>.FromConverter(_=> {toDefault(); Upd.Invoke(null); SoundEffects.playGo("adjust"); return null; })); }
    else BottomBtn.openLine();
    var activeArr=UiManager.OpenGridObj("input").activeArr;
    Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>.FromConverter(i=> FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>.FromConverter(tupledArg=> {
        var text0=tupledArg.Item1; var rowTd=tupledArg.Item2;
        if (i==Idx.ValueStore) {
            otherTd["selBox"].activeGo.transform.position=text0.go.transform.position;
            if (IsInInputAdjust) RedBg.setBlackSel(text0.go.transform.position);
            else RedBg.setBlueSel(text0.go.transform.position);
            BaseUiMod.setGreenText(rowTd["text0"].text);
            }
        text0.text.text=Lang.text(Utils.enumStr(InpTyps[i]));
        // Enum values below 1000 use page 0 and the rest use page 1; a value of 1003 gives page 1.
        var page=Utils.enumInt(InpTyps[i])<1000?0:1;
        // The two calls differ only in the third flag, which fills the text1 and text2 cells.
        UiInputData.setInputStr.Invoke(Tuple.Create(page, false, false, InpTyps[i], rowTd["text1"].text));
        UiInputData.setInputStr.Invoke(Tuple.Create(page, false, true, InpTyps[i], rowTd["text2"].text));
        return null;
        }))).Invoke(activeArr);
    }

public static void run() {
    UiInputMod.ColdTime.reset();
    Idx.value=0;
    IsOn=true;
    RedBg.lerp();
    RefreshPanel();
    setMainUpd(FSharpFunc<Unit, Unit>.FromConverter(_=> {
        // Moving the selection is checked only outside adjust mode, so the selected row stays
        // fixed while a binding is being changed.
        if (!IsInInputAdjust&&Idx.FilterStore.Invoke(null)) RefreshPanel();
        else if (Idx.ValueStore<InpTyps.Length&&InputResponse.btnDownCore("back", "adjustStart")) { IsInInputAdjust=!IsInInputAdjust; RefreshPanel(); }
        else if (IsInInputAdjust) {
            if (CurKeys.Count>0) {
                var key=CurKeys[0]; var inpTyp=InpTyps[Idx.ValueStore];
                // Lt and Rt ignore the three mouse buttons and leave the binding unchanged.
                if ((inpTyp==InputType.Lt||inpTyp==InputType.Rt)&&(key==KeyCode.Mouse0||key==KeyCode.Mouse1||key==KeyCode.Mouse2)) { }
                else if (inpTyp==InputType.Menu&&Microsoft.FSharp.Collections.SeqModule.TryFind(FSharpFunc<KeyValuePair<InputType, KeyCode>, bool>.FromConverter(x=>x.Value==key), KeyInputDict)!=null) SoundEffects.playGo("error");
                else {
                    // This swaps bindings. If another entry whose enum value is within 500 of this
                    // one holds the pressed key, it takes this entry's old key. Example: entry 3
                    // has A and entry 5 has B; pressing B gives entry 5 A and entry 3 B.
                    Microsoft.FSharp.Core.OptionModule.Iterate(FSharpFunc<KeyValuePair<InputType, KeyCode>, Unit>.FromConverter(x=> { KeyInputDict[x.Key]=KeyInputDict[inpTyp]; return null; }), Microsoft.FSharp.Collections.SeqModule.TryFind(FSharpFunc<KeyValuePair<InputType, KeyCode>, bool>.FromConverter(x=>Math.Abs(Utils.enumInt(x.Key)-Utils.enumInt(inpTyp))<500&&x.Value==key), KeyInputDict));
                    KeyInputDict[inpTyp]=key; SoundEffects.playGo("adjust"); RefreshPanel();
                    }
                }
            // The gamepad branch runs in the same frame after the keyboard branch, so both can
            // change bindings and refresh.
            if (CurBtns.Count>0) {
                var gamepad=CurBtns[0]; var inpTyp=InpTyps[Idx.ValueStore];
                // The back button toggles adjust mode, so it is never bound here.
                if (string.Equals(gamepad, "back")) { }
                else if (inpTyp==InputType.Menu&&Microsoft.FSharp.Collections.SeqModule.TryFind(FSharpFunc<KeyValuePair<InputType, string>, bool>.FromConverter(x=>string.Equals(x.Value, gamepad)), GamepadInputDict)!=null) { SoundEffects.playGo("error"); return null; }
                else {
                    // This uses the same swap within 500 as the keyboard branch.
                    Microsoft.FSharp.Core.OptionModule.Iterate(FSharpFunc<KeyValuePair<InputType, string>, Unit>.FromConverter(x=> { GamepadInputDict[x.Key]=GamepadInputDict[inpTyp]; return null; }), Microsoft.FSharp.Collections.SeqModule.TryFind(FSharpFunc<KeyValuePair<InputType, string>, bool>.FromConverter(x=>Math.Abs(Utils.enumInt(x.Key)-Utils.enumInt(inpTyp))<500&&string.Equals(x.Value, gamepad)), GamepadInputDict));
                    GamepadInputDict[InpTyps[Idx.ValueStore]]=gamepad; SoundEffects.playGo("adjust"); RefreshPanel();
                    }
                }
            }
        return null;
        }));
    }

internal sealed class ExcludesInpTyp : FSharpFunc<InputType, bool> {
    public InputType Excluded;
    internal ExcludesInpTyp(InputType excluded) { Excluded=excluded; }
    /// <summary>
    /// Returns true for every InputType except the one given at construction.
    /// </summary>
    public override bool Invoke(InputType inpTyp)=>Excluded!=inpTyp;
    }

internal sealed class DoNothing : FSharpFunc<Unit, Unit> {
    internal DoNothing() { }
    public override Unit Invoke(Unit unitVar)=>null;
    }

internal sealed class RefreshPanelCallback : FSharpFunc<Unit, Unit> {
    internal RefreshPanelCallback() { }
    /// <summary>
    /// Wraps RefreshPanel as an F# function so it can be passed wherever a Unit-to-Unit callback is
    /// expected.
    /// </summary>
    public override Unit Invoke(Unit unitVar) {
        RefreshPanel();
        return null;
        }
    }
}}
