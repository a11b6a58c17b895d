/*
 * Holds the game's keyboard and gamepad input tables and state as static fields, all filled by the
 * static constructor the first time InputConfig is used. It builds label tables for each device's
 * buttons, the list of bindable keyboard and mouse keys with their display text, and a table
 * giving each action a default gamepad button id and key. It also sets arrays of cooldown and
 * vibration numbers. Label tables stay F# read-only dictionaries, while the two binding tables are
 * copied into ordinary Dictionary objects whose entries can change. Some values come from
 * Pumpkin.GameInput fields rather than the arrays built here, so those fields must hold matching
 * data.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Bootstrap
{
  /// <summary>
  /// Every field is static and shared. The readonly ones can be assigned only in the static
  /// constructor below, so their references are fixed once type initialization ends, while the
  /// lists and Dictionary objects they point to can still change.
  /// </summary>
  internal static class InputConfig
  {
    /// <summary>
    /// DebuggerBrowsable Never hides each field from the debugger's variable windows; to see a
    /// value while debugging, name the field in a watch expression.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int NeedAuth = 0;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int PreNeedAuth = 0;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static bool IsInInputAdjust = false;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly IDictionary<string, IDictionary<string, string>> JoysticStrDict;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> btnCore;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Tuple<float, float, float, float>, Unit> vibCore;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, Unit> checkJoystick;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static FSharpFunc<Unit, string> joystickName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static bool IsKeyboard = true;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly List<UnityEngine.KeyCode> PreKeys;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly List<UnityEngine.KeyCode> CurKeys;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly List<string> PreBtns;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly List<string> CurBtns;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Tuple<UnityEngine.KeyCode, string>[] KeyCodeLabels;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly UnityEngine.KeyCode[] KeyCodes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly IDictionary<UnityEngine.KeyCode, string> KeyStrDict;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly int KeyLength;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Idx = 0;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Pumpkin.ColdTime PressCd;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static float PressValue = 0;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>[] InputDatas;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Dictionary<Pumpkin.GameInput.InputType, string> GamepadInputDict;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Dictionary<Pumpkin.GameInput.InputType, UnityEngine.KeyCode> KeyInputDict;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly float[] InputCdParams;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Pumpkin.ColdTime[] ColdTimes;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly float[] Params;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly float[] GoodParriedVibParams;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly float[] NotGoodParryVibParams;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly float[] GoodParryVibParams;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly float[] AtkVibParams;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly float[] AtkedVibParams;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Slot = 0;

    /// <summary>
    /// Runs once, on first access to any InputConfig member. An exception thrown anywhere in this
    /// body surfaces as TypeInitializationException, and every later access to the class throws
    /// again, so each Pumpkin.GameInput field read here must already be usable at that moment.
    /// </summary>
    static InputConfig()
    {
      IDictionary<string, IDictionary<string, string>> XInputIcon;
      List<UnityEngine.KeyCode> keyInfos;
      List<UnityEngine.KeyCode> keyInfos2;
      List<string> keyInfos3;
      List<string> keyInfos4;
      Tuple<UnityEngine.KeyCode, string>[] LegalKeyInfos;
      UnityEngine.KeyCode[] LegalKeys;
      IDictionary<UnityEngine.KeyCode, string> LegalKeyInfosDict;
      int InputCount;
      Pumpkin.ColdTime MouseCold;
      Dictionary<Pumpkin.GameInput.InputType, string> DefaultXBinds;
      Dictionary<Pumpkin.GameInput.InputType, UnityEngine.KeyCode> DefaultKeyBinds;
      float[] SoulSkillPowerArray;
      Pumpkin.ColdTime[] InputCdArray;
      float[] enhenCdV;
      float[] enadCdV;
      float[] edefCdV;
      float[] edgeCdV;
      float[] eguardCdV;
      float[] ehealCdV;
      IDictionary<string, string> XInputIconPs;
      IDictionary<string, string> XInputIconNsPro;
      // This label set is stored under ps4 and ps5: the four face ids get symbol glyphs, and the
      // shoulders and triggers get L1, R1, L2 and R2.
      var t = new Tuple<string, string>("a", "×");
      var t1 = new Tuple<string, string>("b", "○");
      var t2 = new Tuple<string, string>("x", "□");
      var t3 = new Tuple<string, string>("y", "△");
      var t4 = new Tuple<string, string>("lb", "L1");
      var t5 = new Tuple<string, string>("rb", "R1");
      var t6 = new Tuple<string, string>("lt", "L2");
      var t7 = new Tuple<string, string>("rt", "R2");
      var ts1 = (new Tuple<string, string>[] { t, t1, t2, t3, t4, t5, t6, t7 });
      // This one dictionary instance serves both ps4 and ps5, so the two device names resolve to
      // the same labels.
      var psIcons = XInputIconPs = ExtraTopLevelOperators.CreateDictionary(ts1);
      // This label set is stored under xInput and unknow, and each id is shown as its own
      // upper-case text, for example lb as LB.
      var t8 = new Tuple<string, string>("a", "A");
      var t9 = new Tuple<string, string>("b", "B");
      var t10 = new Tuple<string, string>("x", "X");
      var t11 = new Tuple<string, string>("y", "Y");
      var t12 = new Tuple<string, string>("lb", "LB");
      var t13 = new Tuple<string, string>("rb", "RB");
      var t14 = new Tuple<string, string>("lt", "LT");
      var t15 = new Tuple<string, string>("rt", "RT");
      var ts2 = (new Tuple<string, string>[] { t8, t9, t10, t11, t12, t13, t14, t15 });
      var xboxIcons = ExtraTopLevelOperators.CreateDictionary(ts2);
      Tuple<string, IDictionary<string, string>>[] list;
      var t16 = new Tuple<string, IDictionary<string, string>>("xInput", xboxIcons);
      // An unrecognised device falls back to the Xbox labels, so a device name that was never
      // classified still gets button text. The key is spelled "unknow" and must match whatever
      // joystickName returns exactly.
      var t17 = new Tuple<string, IDictionary<string, string>>("unknow", xboxIcons);
      var t18 = new Tuple<string, IDictionary<string, string>>("ps4", psIcons);
      var t19 = new Tuple<string, IDictionary<string, string>>("ps5", psIcons);
      // The label set stored under nsPro swaps the face letters: id a shows B, b shows A, x shows
      // Y and y shows X. So Step and Confirm, both bound to id a below, display as B on nsPro but
      // as A under xInput.
      var t20 = new Tuple<string, string>("a", "B");
      var t21 = new Tuple<string, string>("b", "A");
      var t22 = new Tuple<string, string>("x", "Y");
      var t23 = new Tuple<string, string>("y", "X");
      var t24 = new Tuple<string, string>("lb", "L");
      var t25 = new Tuple<string, string>("rb", "R");
      var t26 = new Tuple<string, string>("lt", "ZL");
      var t27 = new Tuple<string, string>("rt", "ZR");
      var ts3 = (new Tuple<string, string>[] { t20, t21, t22, t23, t24, t25, t26, t27 });
      var t28 = new Tuple<string, IDictionary<string, string>>("nsPro", (XInputIconNsPro = ExtraTopLevelOperators.CreateDictionary(ts3)));
      // Five device names share three label dictionaries; the device keys are distinct, so dict
      // keeps all five entries.
      list = new Tuple<string, IDictionary<string, string>>[] { t16, t17, t18, t19, t28 };
      var array = list;
      var iconsByDevice = XInputIcon = ExtraTopLevelOperators.CreateDictionary(array);
      JoysticStrDict = XInputIcon = iconsByDevice;
      // Until they are reassigned, these four fields call the Pumpkin.GameInput objects created
      // here.
      btnCore = new Pumpkin.GameInput.NoOpUnitAction();
      vibCore = new Pumpkin.GameInput.NoOpVibrationAction();
      checkJoystick = new Pumpkin.GameInput.NoOpUnitHandler();
      joystickName = new Pumpkin.GameInput.EmptyStringProvider();
      // The four lists start empty, and the readonly fields keep these same instances for the life
      // of the process.
      PreKeys = keyInfos = new List<UnityEngine.KeyCode>();
      CurKeys = keyInfos2 = new List<UnityEngine.KeyCode>();
      PreBtns = keyInfos3 = new List<string>();
      CurBtns = keyInfos4 = new List<string>();
      // The 47 named keys. Keypad digits get bare digit labels, and keypad operators reuse the
      // text of their main-keyboard counterparts.
      var tup = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.BackQuote, "`");
      var tup2 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Equals, "=");
      var tup3 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Minus, "-");
      var tup4 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Backspace, "BACKSPACE");
      var tup5 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Tab, "TAB");
      var tup6 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.LeftBracket, "[");
      var tup7 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.RightBracket, "]");
      var tup8 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Backslash, "\\");
      var tup9 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Semicolon, ";");
      var tup10 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Quote, "'");
      var tup11 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.LeftShift, "LSHIFT");
      var tup12 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Comma, ",");
      var tup13 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Period, ".");
      var tup14 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Slash, "/");
      var tup15 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.RightShift, "RSHIFT");
      var tup16 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.LeftControl, "LCTRL");
      var tup17 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.LeftAlt, "LALT");
      var tup18 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Space, "SPACE");
      var tup19 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.RightAlt, "RALT");
      var tup20 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.RightControl, "RCTRL");
      var tup21 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Escape, "ESC");
      var tup22 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.LeftArrow, "←");
      var tup23 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.RightArrow, "→");
      var tup24 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.UpArrow, "↑");
      var tup25 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.DownArrow, "↓");
      var tup26 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad0, "0");
      var tup27 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad1, "1");
      var tup28 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad2, "2");
      var tup29 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad3, "3");
      var tup30 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad4, "4");
      var tup31 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad5, "5");
      var tup32 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad6, "6");
      var tup33 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad7, "7");
      var tup34 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad8, "8");
      var tup35 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Keypad9, "9");
      var tup36 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.KeypadPlus, "+");
      var tup37 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.KeypadMinus, "-");
      var tup38 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.KeypadMultiply, "*");
      var tup39 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.KeypadDivide, "/");
      var tup40 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.KeypadPeriod, ".");
      // Mouse0 to Mouse6 sit in the same list as the keyboard keys, so they appear in KeyCodes and
      // KeyStrDict like any other bindable key.
      var tup41 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Mouse0, "Mouse0");
      var tup42 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Mouse1, "Mouse1");
      var tup43 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Mouse2, "Mouse2");
      var tup44 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Mouse3, "Mouse3");
      var tup45 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Mouse4, "Mouse4");
      var tup46 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Mouse5, "Mouse5");
      var tup47 = new Tuple<UnityEngine.KeyCode, string>(UnityEngine.KeyCode.Mouse6, "Mouse6");
      var ts4 = (new Tuple<UnityEngine.KeyCode, string>[] { tup, tup2, tup3, tup4, tup5, tup6, tup7, tup8, tup9, tup10, tup11, tup12, tup13, tup14, tup15, tup16, tup17, tup18, tup19, tup20, tup21, tup22, tup23, tup24, tup25, tup26, tup27, tup28, tup29, tup30, tup31, tup32, tup33, tup34, tup35, tup36, tup37, tup38, tup39, tup40, tup41, tup42, tup43, tup44, tup45, tup46, tup47 });
      // RangeInt32(48, 1, 57) is F#'s inclusive range 48..57, which has ten values; in
      // UnityEngine.KeyCode these are Alpha0 to Alpha9. KeyCodeNumberLabel turns each int into a
      // key code and label pair.
      var digits = SeqModule.ToArray<int>(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(48, 1, 57)));
      var func = new Pumpkin.GameInput.KeyCodeNumberLabel();
      var digitKeyInfos = Pumpkin.Utils.op_BarGreaterGreater<int, Tuple<UnityEngine.KeyCode, string>>(digits, (FSharpFunc<int, Tuple<UnityEngine.KeyCode, string>>) func);
      // 97..122 is also inclusive and has 26 values, which in UnityEngine.KeyCode are A to Z;
      // KeyCodeWithEnumName turns each one into a key code and label pair.
      var letters = SeqModule.ToArray<int>(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(97, 1, 122)));
      var func2 = new Pumpkin.GameInput.KeyCodeWithEnumName();
      var letterKeyInfos = Pumpkin.Utils.op_BarGreaterGreater<int, Tuple<UnityEngine.KeyCode, string>>(letters, (FSharpFunc<int, Tuple<UnityEngine.KeyCode, string>>) func2);
      // The parts are joined with Pumpkin.Utils ++ in the order named keys, digits, letters,
      // giving 47 + 10 + 26 = 83 entries; that order is the index order of KeyCodeLabels.
      LegalKeyInfos = Pumpkin.Utils.op_PlusPlus<Tuple<UnityEngine.KeyCode, string>>(Pumpkin.Utils.op_PlusPlus<Tuple<UnityEngine.KeyCode, string>>(ts4, digitKeyInfos), letterKeyInfos);
      KeyCodeLabels = LegalKeyInfos;
      var xs = LegalKeyInfos;
      Tuple<UnityEngine.KeyCode, string>[] list2 = xs;
      var func3 = new Pumpkin.GameInput.KeyCodeSelector();
      // KeyCodes comes from the local array assembled above, through KeyCodeSelector.
      var list3 = KeyCodes = LegalKeys = Pumpkin.Utils.op_BarGreaterGreater<Tuple<UnityEngine.KeyCode, string>, UnityEngine.KeyCode>(list2, (FSharpFunc<Tuple<UnityEngine.KeyCode, string>, UnityEngine.KeyCode>) func3);
      var xs2 = LegalKeyInfos;
      var array2 = xs2;
      // All 83 key codes are distinct enum values, with Keypad0 to Keypad9 separate from codes 48
      // to 57, so dict drops no entry even though several labels repeat.
      var keyLabelDict = LegalKeyInfosDict = ExtraTopLevelOperators.CreateDictionary(array2);
      KeyStrDict = LegalKeyInfosDict = keyLabelDict;
      // KeyLength is read from Pumpkin.GameInput.LegalKeyInfos, not from the local array built
      // above, so the two stay equal only while that field holds the same list. Adding a key here
      // without the same change there leaves the count stale.
      KeyLength = InputCount = Pumpkin.GameInput.LegalKeyInfos.Length;
      Idx = 0;
      // The mouse cooldown starts at 0.5 seconds, and PressValue starts at zero, so input is
      // accepted at once.
      PressCd = MouseCold = new Pumpkin.ColdTime(0.5f);
      PressValue = 0;

      // These are the default bindings, and some inputs serve two actions. J drives Atk and
      // Confirm, K drives Parry and Cancel, L drives Roll and Switch, and A and D drive both
      // walking and the menu Left and Right. Gamepad id rt serves both Explosion and Rt. Each
      // InputType appears once, so the tables keyed by InputType hold 19 entries without
      // collision.
      var tup48 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Atk, "x", UnityEngine.KeyCode.J);
      var tup49 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Parry, "lb", UnityEngine.KeyCode.K);
      var tup50 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Roll, "b", UnityEngine.KeyCode.L);
      var tup51 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Dge, "y", UnityEngine.KeyCode.U);
      var tup52 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.SoulAtk, "rb", UnityEngine.KeyCode.I);
      var tup53 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.WalkRight, "right", UnityEngine.KeyCode.D);
      var tup54 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.WalkLeft, "left", UnityEngine.KeyCode.A);
      var tup55 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Step, "a", UnityEngine.KeyCode.Space);
      var tup56 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Explosion, "rt", UnityEngine.KeyCode.R);
      var tup57 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Confirm, "a", UnityEngine.KeyCode.J);
      var tup58 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Cancel, "b", UnityEngine.KeyCode.K);
      var tup59 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Switch, "x", UnityEngine.KeyCode.L);
      var tup60 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Rt, "rt", UnityEngine.KeyCode.E);
      var tup61 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Lt, "lt", UnityEngine.KeyCode.Q);
      var tup62 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Left, "left", UnityEngine.KeyCode.A);
      var tup63 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Right, "right", UnityEngine.KeyCode.D);
      var tup64 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Up, "up", UnityEngine.KeyCode.W);
      var tup65 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Down, "down", UnityEngine.KeyCode.S);
      var tup66 = new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>(Pumpkin.GameInput.InputType.Menu, "start", UnityEngine.KeyCode.Escape);
      var ts5 = (new Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>[] { tup48, tup49, tup50, tup51, tup52, tup53, tup54, tup55, tup56, tup57, tup58, tup59, tup60, tup61, tup62, tup63, tup64, tup65, tup66 });
      InputDatas = ts5;
      // Both binding tables are built from Pumpkin.GameInput.InputDatas rather than from ts5
      // assigned just above, so they match these rows only while that field holds the same data.
      var xs3 = Pumpkin.GameInput.InputDatas;
      Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>[] list4 = xs3;
      var func4 = new Pumpkin.GameInput.InputTypeNameSelector();
      // InputTypeNameSelector keeps the action and its button id from each row. dict then gives a
      // read-only table, which the Dictionary constructor copies so that the stored table is
      // writable.
      var array3 = Pumpkin.Utils.op_BarGreaterGreater<Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>, Tuple<Pumpkin.GameInput.InputType, string>>(list4, (FSharpFunc<Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>, Tuple<Pumpkin.GameInput.InputType, string>>) func4);
      var array4 = array3;
      var array5 = array4;
      var labelDict = ExtraTopLevelOperators.CreateDictionary(array5);
      var xs4 = labelDict;
      var pairs = xs4;
      var dictionary = new Dictionary<Pumpkin.GameInput.InputType, string>(pairs);
      GamepadInputDict = DefaultXBinds = dictionary;
      var xs5 = Pumpkin.GameInput.InputDatas;
      Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>[] list5 = xs5;
      var func5 = new Pumpkin.GameInput.InputKeyPairSelector();
      // The keyboard table follows the same path: InputKeyPairSelector keeps the action and its
      // key, and the result is copied into a writable Dictionary.
      var array6 = Pumpkin.Utils.op_BarGreaterGreater<Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>, Tuple<Pumpkin.GameInput.InputType, UnityEngine.KeyCode>>(list5, (FSharpFunc<Tuple<Pumpkin.GameInput.InputType, string, UnityEngine.KeyCode>, Tuple<Pumpkin.GameInput.InputType, UnityEngine.KeyCode>>) func5);
      var array7 = array6;
      var array8 = array7;
      var keyDict = ExtraTopLevelOperators.CreateDictionary(array8);
      var xs6 = keyDict;
      var dictionary2 = new Dictionary<Pumpkin.GameInput.InputType, UnityEngine.KeyCode>(xs6);
      KeyInputDict = DefaultKeyBinds = dictionary2;
      InputCdParams = SoulSkillPowerArray = new float[]
      {
        0.4f,
        1.5f,
        0.3f,
        0.5f,
        0.2f,
        0.4f
      };
      // One ColdTime is made per cooldown entry, counted from
      // Pumpkin.GameInput.InputCdParams.Length rather than from the array set just above;
      // Pumpkin.Utils ..> builds them with ZeroColdTimeFactory.
      ColdTimes = InputCdArray = Pumpkin.Utils.op_DotDotGreater<Pumpkin.ColdTime>(Pumpkin.GameInput.InputCdParams.Length, (FSharpFunc<int, Pumpkin.ColdTime>) new Pumpkin.GameInput.ZeroColdTimeFactory());
      Params = enhenCdV = new float[]
      {
        1.5f,
        2f,
        2.4f,
        2.8f,
        2.6f
      };
      // Each vibration array holds four floats. GoodParriedVibParams is 0.6 throughout, while the
      // other four start with 1 and drop in their last two slots, for example 1, 1, 0.3, 0.15 for
      // GoodParryVibParams.
      GoodParriedVibParams = enadCdV = new float[]
      {
        0.6f,
        0.6f,
        0.6f,
        0.6f
      };
      NotGoodParryVibParams = edefCdV = new float[]
      {
        1f,
        1f,
        0.4f,
        0.4f
      };
      GoodParryVibParams = edgeCdV = new float[]
      {
        1f,
        1f,
        0.3f,
        0.15f
      };
      AtkVibParams = eguardCdV = new float[]
      {
        1f,
        1f,
        0.15f,
        0.15f
      };
      AtkedVibParams = ehealCdV = new float[]
      {
        1f,
        0.7f,
        0.4f,
        0.3f
      };
      // Slot ends type initialization at zero, the same value its field initializer gives.
      Slot = 0;
    }
  }
}
