/*
 * Runs the bottom button panel, which is shown in one of three modes (button, alert or line) and
 * draws a hold-to-confirm bar. Each open path goes through openCore, which resets the horizontal
 * position, hides every mode part, shows the requested one and caches the rects and LT/RT texts on
 * first use. The cached rects, the blink flag and its cooldown are kept in UiRegistry, so
 * isPressACore depends on an earlier open having filled them. The open entry points with an
 * FSharpFunc type return handlers held in UiRegistry, and those handlers come back into
 * openBtnCore or openAlertCore.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Bootstrap;

using static Pumpkin.CSharpFunc;
using GInp = Pumpkin.GameInput;

namespace Pumpkin
{
public static partial class BottomBtn {
  internal static RectTransform BtnBgRect {
    get { return UiRegistry.BtnBgRect; }
    set { UiRegistry.BtnBgRect = value; }
  }
  internal static RectTransform EndRect {
    get { return UiRegistry.EndRect; }
    set { UiRegistry.EndRect = value; }
  }
  internal static Text[] InputTexts {
    get { return UiRegistry.InputTexts; }
    set { UiRegistry.InputTexts = value; }
  }
  internal static ColdTime TextCd {
    get { return UiRegistry.TextCd; }
  }
  internal static bool TextFlag {
    get { return UiRegistry.IsFlashing; }
    set { UiRegistry.IsFlashing = value; }
  }

  /// <summary>
  /// A named part of the bottom button panel.
  /// </summary>
  internal static TextImg f(string x) {
    return UiHelper.OpenPannelObj("bottomBtn").TextByName[x];
  }

  /// <summary>
  /// Shows or hides the A prompt with the circle behind it.
  /// </summary>
  internal static void showCircleBtn(bool isA) {
    f("a").go.SetActive(isA);
    f("circle").go.SetActive(isA);
  }

  /// <summary>
  /// Advances the shared hold value at the given speed, fills the bar and moves the end marker, and
  /// returns whether the hold has completed. For example, with PressValue 0.5 and a background
  /// width of 400, the marker sits at x = 200.
  /// </summary>
  public static bool isPressACore(float spd) {
    GInp.press(GInp.GamepadInputDict[GInp.InputType.Confirm],
               GInp.KeyInputDict[GInp.InputType.Confirm], spd);
    f("btnBar").img.fillAmount = GInp.PressValue;

    // Below 0.01 the marker is hidden, so it does not sit at the left edge when nothing is held.
    if( GInp.PressValue > 0.01f ) {
      EndRect.gameObject.SetActive(true);
      EndRect.anchoredPosition = new Vector2(BtnBgRect.sizeDelta.x * GInp.PressValue, 0);
    } else {
      EndRect.gameObject.SetActive(false);
    }

    return GInp.isPressOver();
  }

  /// <summary>
  /// A short hold, about 0.8 s.
  /// </summary>
  public static bool isPressA() {
    return isPressACore(1f);
  }

  /// <summary>
  /// A long hold at half the speed, about 1.6 s.
  /// </summary>
  public static bool isPressALong() {
    return isPressACore(0.5f);
  }

  /// <summary>
  /// How far the current hold has filled the bar, 0 to 1.
  /// </summary>
  public static float btnBarValue() {
    return GInp.PressValue;
  }

  /// <summary>
  /// Changes only the x of the active panel's anchored position, keeps its y, and then runs the
  /// panel again so the move takes effect.
  /// </summary>
  public static void setPosX(float x) {
    var uiBottom = UiHelper.OpenPannelObj("bottomBtn").TextImage.activeGo.GetComponent<RectTransform>();
    uiBottom.anchoredPosition = new Vector2(x, uiBottom.anchoredPosition.y);
    UiHelper.OpenPannelObj("bottomBtn").Run();
  }

  internal static Color Black {
    get { return UiRegistry.Black; }
  }

  /// <summary>
  /// Puts the panel back at x = 0 and hides the btn, alert and line parts before showing the
  /// requested one, so when x is one of those three, it is the only one left visible.
  /// </summary>
  internal static void openCore(string x) {
    setPosX(0);
    UiHelper.closeInputIcon2();

    f("btn").go.SetActive(false);
    f("alert").go.SetActive(false);
    f("line").go.SetActive(false);
    f(x).go.SetActive(true);

    // The rects and texts are looked up once, on the first open, and reused after that; this null
    // check is what fills the properties isPressACore reads.
    if( BtnBgRect == null ) {
      BtnBgRect = f("").go.GetComponent<RectTransform>();
      EndRect = f("end").go.GetComponent<RectTransform>();
      InputTexts = new [] {f("ltArrow"), f("rtArrow")}
                    .Select(t => t.go.transform.GetChild(0).GetComponent<Text>())
                    .ToArray();
    }
  }

  /// <summary>
  /// isChgColor picks the blue blinking style or the black style with light texts, isLtrt picks the
  /// LT/RT arrows over the plain ones, isA shows the A prompt, and isRed picks the red images over
  /// the green ones.
  /// </summary>
  internal static void openBtnCore(bool isChgColor, bool isLtrt, bool isA, bool isRed, string str)
  {
    openCore("btn");

    if( isChgColor ) {
      f("").img.color = UiHelper.c("blue");

      // The flag flips and the texts are recoloured only once the cooldown has run out. Over
      // repeated calls the LT/RT texts therefore alternate between light and blue at the pace of
      // the cooldown.
      if( TextCd.isOver ) {
        TextFlag = !TextFlag;

        TextCd.reset();
        Utils.iter<Text>().Invoke(new TextColorizer()).Invoke(InputTexts);
      }
    } else {
      f("").img.color = Black;
      Utils.iter<Text>().Invoke(new LightTextColorizer()).Invoke(InputTexts);
    }

    if( isLtrt ) {
      var lt = f("ltArrow").activeGo;
      var rt = f("rtArrow").activeGo;

      f("leftArrow").go.SetActive(false);
      f("rightArrow").go.SetActive(false);
    } else {
      var lt = f("leftArrow").activeGo;
      var rt = f("rightArrow").activeGo;

      f("ltArrow").go.SetActive(false);
      f("rtArrow").go.SetActive(false);
    }


    var bg    = f("").activeGo;
    f("").img.enabled = !CamPaint.IsGrayOrBlack;

    var btn   = f("btnBar").img;
    var img   = f(         isRed ? "redImg" : "greenImg").activeGo;
    var end   = f(isRed ? "redEnd" : "greenEnd").activeGo;
    // Clears any fill left from an earlier hold, so a newly opened button starts empty.
    btn.fillAmount = 0;

    showCircleBtn(isA);
    CSharpFunc.setCenterText.Invoke(Tuple.Create(f("centerBtn").activeGo, str));

    UiHelper.OpenPannelObj("bottomBtn").Run();
  }

  public static FSharpFunc<Tuple<bool,bool,bool,string>,Unit> openBtn {
    get { return UiRegistry.openBtn; }
  }

  public static void openBtnA(string str)         { openBtn.Invoke(Tuple.Create(false, true, false, str)); }
  public static void openBtnARed(string str)      { openBtn.Invoke(Tuple.Create(false, true, true, str)); }
  public static void openLtrtBtnA(string str)     { openBtn.Invoke(Tuple.Create(true, true, false, str)); }
  public static void openLtrtBtnARed(string str)  { openBtn.Invoke(Tuple.Create(true, true, true, str)); }
  /// <summary>
  /// The LT/RT prompts blink between two colours while the button shows.
  /// </summary>
  public static void openLtrtChgTextBtnA(string str) { openBtnCore(true, true, true, false, str); }

  /// <summary>
  /// Only the line shows: there is nothing to press.
  /// </summary>
  public static void openLine() {
    openCore("line");
  }

  public static void close() {
    UiHelper.closePannel("bottomBtn");
  }

  public static void openAlertCore(bool isLtrt, string str) {
    openCore("alert");

    if( !CamPaint.IsGrayOrBlack ) {
      var bg = f("alertBg").activeGo;
    }
    CSharpFunc.setCenterText.Invoke(Tuple.Create(f("centerAlert").activeGo, str));

    if( isLtrt ) {
      var lt = f("ltArrowAlert").activeGo;
      var rt = f("rtArrowAlert").activeGo;
    } else {
      var lt = f("leftArrowAlert").activeGo;
      var rt = f("rightArrowAlert").activeGo;
    }
  }

  public static FSharpFunc<string, Unit> openAlert     { get { return UiRegistry.openAlert; } }
  public static FSharpFunc<string, Unit> openAlertLtrt { get { return UiRegistry.openAlertLtrt; } }

  /// <summary>
  /// Besides reporting whether the button part is showing, it closes the second input icon whenever
  /// that part is not active.
  /// </summary>
  public static bool isBtnOn() {
    bool ret = f("btn").go.activeInHierarchy;

    if( !ret ) {
      UiHelper.closeInputIcon2();
    }

    return ret;
  }

  /// <summary>
  /// Reads TextFlag when it is invoked rather than when it is built, so one instance follows every
  /// flip of the flag. It returns null as the F# unit value.
  /// </summary>
  internal sealed class TextColorizer : FSharpFunc<Text, Unit> {
    internal TextColorizer() {
    }

    public override Unit Invoke(Text x) {
      x.color = UiHelper.c(TextFlag ? "light" : "blue");
      return null;
    }
  }

  internal sealed class LightTextColorizer : FSharpFunc<Text, Unit> {
    internal LightTextColorizer() {
    }

    public override Unit Invoke(Text x) {
      x.color = UiHelper.c("light");
      return null;
    }
  }

  /// <summary>
  /// isChgColor is set when the handler is built. The tuple gives, in order, isLtrt, isA, isRed and
  /// the centre text.
  /// </summary>
  internal sealed class BtnOpenHandler : FSharpFunc<Tuple<bool,bool,bool,string>, Unit> {
    public bool isChgColor;

    internal BtnOpenHandler(bool isChgColor) {
      this.isChgColor = isChgColor;
    }

    public override Unit Invoke(Tuple<bool,bool,bool,string> tuple) {
      bool isLtrt  = tuple.Item1;
      bool isA     = tuple.Item2;
      bool isRed   = tuple.Item3;
      string str   = tuple.Item4;

      openBtnCore(isChgColor, isLtrt, isA, isRed, str);
      return null;
    }
  }

  /// <summary>
  /// The arrow style is set when the handler is built, and each call passes only the centre text on
  /// to openAlertCore.
  /// </summary>
  internal sealed class AlertOpenHandler : FSharpFunc<string, Unit> {
    public bool isLtrt;

    internal AlertOpenHandler(bool isLtrt) {
      this.isLtrt = isLtrt;
    }

    public override Unit Invoke(string str) {
      openAlertCore(isLtrt, str);
      return null;
    }
  }

  internal sealed class AlertOpenLtrtHandler : FSharpFunc<string, Unit> {
    public bool isLtrt;

    internal AlertOpenLtrtHandler(bool isLtrt) {
      this.isLtrt = isLtrt;
    }

    public override Unit Invoke(string str) {
      openAlertCore(isLtrt, str);
      return null;
    }
  }
}

}
