/*
 * Shows a help panel that pages through a list of tutorial entries, each holding either an
 * OtherTutTyp or an Element. run opens the panel, draws the current entry and installs a per-frame
 * update. The update redraws only when the shared index reports a change. The panel's on flag,
 * entry list and index all live in Bootstrap.UiRegistry, so other code sees the same values.
 */
using System;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.UI;


namespace Pumpkin {
public static class HelpPannel {
public static bool IsOn { get=>Bootstrap.UiRegistry.IsInputPanelOpen; set=>Bootstrap.UiRegistry.IsInputPanelOpen=value; }
internal static FSharpChoice<OtherTutTyp, Element>[] TutTyps=>Bootstrap.UiRegistry.TutTyps;
public static LineIdx Idx=>Bootstrap.UiRegistry.TutorialEmptyIdx;

/// <summary>
/// Redraws the title, the page counter and the top button from the entry at the current index, so
/// the index must lie inside TutTyps.
/// </summary>
public static void RefreshText() {
    var curTutTyp=TutTyps[Idx.ValueStore];
    RedBg.midCore(367.3f);
    var title=UiManager.OpenPannelObj("story").TextImage.text;
    // The two choice cases get different text builders; any other value, including null, goes to
    // the default arm and throws.
    title.text=Lang.textNoUpper(curTutTyp switch {
        FSharpChoice<OtherTutTyp, Element>.Choice1Of2 x=>TutPannel.ossTutstr(x.Item),
        FSharpChoice<OtherTutTyp, Element>.Choice2Of2 x=>UiTool.blueStr(Lang.textNoUpper("T_"+Utils.enumStr(x.Item))),
        _=>throw new Exception()});
    var LineInfo=UiManager.OpenPannelObj("bottomLtrt2").TextByName["text"].text;
    // The counter is one-based: index 0 of 5 entries shows "1/5".
    LineInfo.text=(Idx.ValueStore+1).ToString()+"/"+TutTyps.Length.ToString();
    BaseUiMod.setTopBtn3(Lang.text(curTutTyp switch {
        FSharpChoice<OtherTutTyp, Element>.Choice1Of2 x=>"TT_"+Utils.enumStr(x.Item),
        FSharpChoice<OtherTutTyp, Element>.Choice2Of2 x=>Utils.enumStr(x.Item),
        _=>throw new Exception()}));
    }

public static void run() {
    IsOn=true;
    UiManager.closeOpened();
    UiInputMod.stopAll();
    UiManager.setOfst("UP0", 2);
    RefreshText();
    // Each frame, FilterStore is asked whether the index moved, and the text is rebuilt only then.
    UiInputMod.setMainUpd(FSharpFunc<Unit, Unit>.FromConverter(_=> {
        if (Idx.FilterStore.Invoke(null)) RefreshText();
        return null;
        }));
    }

internal sealed class ToFirstChoice : FSharpFunc<OtherTutTyp, FSharpChoice<OtherTutTyp, Element>> {
    internal ToFirstChoice() { }
    public override FSharpChoice<OtherTutTyp, Element> Invoke(OtherTutTyp tutTyp)=>FSharpChoice<OtherTutTyp, Element>.NewChoice1Of2(tutTyp);
    }

internal sealed class IsSelectableElement : FSharpFunc<Element, bool> {
    internal IsSelectableElement() { }
    /// <summary>
    /// Returns false only for elements whose integer value is 100 or 101, and true for every other
    /// element.
    /// </summary>
    public override bool Invoke(Element element) {
        var value=Utils.enumInt(element);
        return value!=100&&value!=101;
        }
    }

internal sealed class ToSecondChoice : FSharpFunc<Element, FSharpChoice<OtherTutTyp, Element>> {
    internal ToSecondChoice() { }
    public override FSharpChoice<OtherTutTyp, Element> Invoke(Element element)=>FSharpChoice<OtherTutTyp, Element>.NewChoice2Of2(element);
    }
}}
