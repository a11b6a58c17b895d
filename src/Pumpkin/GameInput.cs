/*
 * Each frame this snapshots pressed keyboard keys and gamepad buttons into current and previous
 * lists, then answers held and just-pressed queries, maps game actions to their bindings, limits
 * actions with cooldown slots, measures long holds and scales gamepad vibration. All state lives
 * in Bootstrap.InputConfig, and the members here read and write it directly. UpdateInput has to
 * run once per frame before any query, because btnDown, keyDown and CheckInput compare the lists
 * it rebuilds. Nothing in this code adds to CurBtns after clearing it, so button state depends on
 * what the btnCore hook does.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    public static partial class GameInput
    {
        public static bool IsInInputAdjust { get { return Bootstrap.InputConfig.IsInInputAdjust; } set { Bootstrap.InputConfig.IsInInputAdjust = value; } }

        /// <summary>
        /// Keyed by pad name, then by button name to a label. joystickStr falls back to the
        /// "xInput" entry, so that key must exist or the indexer throws.
        /// </summary>
        internal static IDictionary<string, IDictionary<string, string>> JoysticStrDict => Bootstrap.InputConfig.JoysticStrDict;

        /// <summary>
        /// Invoked at the end of every UpdateInput, after CurBtns has been cleared and the keys
        /// polled.
        /// </summary>
        public static FSharpFunc<Unit, Unit> btnCore { get { return Bootstrap.InputConfig.btnCore; } set { Bootstrap.InputConfig.btnCore = value; } }

        /// <summary>
        /// Receives the four values gamepadVibrate has already scaled by the vibration options.
        /// </summary>
        public static FSharpFunc<Tuple<float, float, float, float>, Unit> vibCore { get { return Bootstrap.InputConfig.vibCore; } set { Bootstrap.InputConfig.vibCore = value; } }

        public static FSharpFunc<Unit, Unit> checkJoystick { get { return Bootstrap.InputConfig.checkJoystick; } set { Bootstrap.InputConfig.checkJoystick = value; } }

        public static FSharpFunc<Unit, string> joystickName { get { return Bootstrap.InputConfig.joystickName; } set { Bootstrap.InputConfig.joystickName = value; } }

        /// <summary>
        /// Picks the binding table that inpCore reads and blocks vibration while true. UpdateInput
        /// flips it when the other device shows input.
        /// </summary>
        public static bool IsKeyboard { get { return Bootstrap.InputConfig.IsKeyboard; } set { Bootstrap.InputConfig.IsKeyboard = value; } }
        /// <summary>
        /// Previous-frame and current-frame snapshots. The just-pressed checks need both to be
        /// rotated exactly once per frame.
        /// </summary>
        public static List<KeyCode> PreKeys => Bootstrap.InputConfig.PreKeys;
        public static List<KeyCode> CurKeys => Bootstrap.InputConfig.CurKeys;
        public static List<string> PreBtns => Bootstrap.InputConfig.PreBtns;
        public static List<string> CurBtns => Bootstrap.InputConfig.CurBtns;

        /// <summary>
        /// Every key that can be bound, with its label: the fixed keys, then the digits, then the
        /// letters.
        /// </summary>
        public static Tuple<KeyCode, string>[] LegalKeyInfos => Bootstrap.InputConfig.KeyCodeLabels;

        /// <summary>
        /// Polled in order by UpdateInput, so only keys in this array can ever appear in CurKeys.
        /// </summary>
        public static KeyCode[] LegalKeys => Bootstrap.InputConfig.KeyCodes;

        public static IDictionary<KeyCode, string> KeyStrDict => Bootstrap.InputConfig.KeyStrDict;

        /// <summary>
        /// Loop bound for LegalKeys in UpdateInput. If it exceeds LegalKeys.Length the indexing
        /// throws.
        /// </summary>
        public static int KeyLength => Bootstrap.InputConfig.KeyLength;
        /// <summary>
        /// Kept in the shared config rather than in a local, so it is left equal to KeyLength after
        /// each UpdateInput.
        /// </summary>
        public static int Idx { get { return Bootstrap.InputConfig.Idx; } set { Bootstrap.InputConfig.Idx = value; } }

        public static void UpdateInput()
        {
            // The device test reads last frame's lists, which are only cleared below, so a switch
            // lags one frame. For example, in keyboard mode a button held last frame sets gamepad
            // mode now.
            if (IsKeyboard)
            {
                if (0 < CurBtns.Count) IsKeyboard = false;
            }
            else
            {
                if (0 < CurKeys.Count) IsKeyboard = true;
            }
            // Copy before clearing. If the order were reversed, PreKeys would end up empty and
            // every held key would read as newly pressed on every frame.
            PreKeys.Clear();
            PreKeys.AddRange(CurKeys);
            CurKeys.Clear();
            PreBtns.Clear();
            PreBtns.AddRange(CurBtns);
            CurBtns.Clear();
            Idx = 0;
            while (Idx < KeyLength)
            {
                var code = LegalKeys[Idx];
                if (Input.GetKey(code)) CurKeys.Add(code);
                Idx = Idx + 1;
            }
            btnCore.Invoke(null);
        }

        /// <summary>
        /// True only on the first frame a button appears. A button held across two UpdateInput
        /// calls returns false.
        /// </summary>
        public static bool btnDown(string btn)
        {
            if (CurBtns.Contains(btn)) return !PreBtns.Contains(btn);
            else return false;
        }

        public static bool btn(string btn)
        {
            return CurBtns.Contains(btn);
        }

        public static bool key(KeyCode keyCode)
        {
            return CurKeys.Contains(keyCode);
        }

        /// <summary>
        /// The label of a gamepad button on the pad in use. A pad not in JoysticStrDict reads as
        /// xInput, and a button with no label there is shown by its upper-cased name.
        /// </summary>
        public static string joystickStr(string btn)
        {
            // The pad name is fetched on every call, so labels follow a pad change at once.
            string name = joystickName.Invoke(null);
            IDictionary<string, string> dict = JoysticStrDict[JoysticStrDict.ContainsKey(name) ? name : "xInput"];
            return dict.ContainsKey(btn) ? dict[btn] : Utils.upperStr(btn);
        }

        /// <summary>
        /// Same edge rule as btnDown, applied to the keyboard snapshots.
        /// </summary>
        public static bool keyDown(KeyCode keyCode)
        {
            if (CurKeys.Contains(keyCode)) return !PreKeys.Contains(keyCode);
            else return false;
        }

        internal static ColdTime PressCd => Bootstrap.InputConfig.PressCd;
        /// <summary>
        /// Hold progress. press grows it and isPressOver treats any value above 1 as a completed
        /// hold.
        /// </summary>
        public static float PressValue { get { return Bootstrap.InputConfig.PressValue; } set { Bootstrap.InputConfig.PressValue = value; } }

        /// <summary>
        /// The key is read through Input.GetKey, not CurKeys, so it reflects the live state. Growth
        /// uses unscaled time and so still runs when timeScale is 0. For example, spd 0.8 adds 1.0
        /// per second and crosses 1 just after one second.
        /// </summary>
        public static void press(string btnStr, KeyCode keyCode, float spd)
        {
            bool f;
            if (PressCd.isOver)
                f = btn(btnStr) ? true : Input.GetKey(keyCode);
            else
                f = false;
            // A release, or a PressCd still running, drops the value straight to 0, so holds never
            // add up across separate presses.
            if (f)
                PressValue = PressValue + spd * Time.unscaledDeltaTime * 1.25f;
            else PressValue = 0.0f;
        }

        /// <summary>
        /// Consumes a finished hold. It starts the 0.5 s PressCd, so press keeps the value at 0 for
        /// that time and one long hold cannot fire twice in a row.
        /// </summary>
        public static bool isPressOver()
        {
            // The comparison is strict, so exactly 1.0 does not yet count as a finished hold.
            if (1.0f < PressValue)
            {
                PressCd.reset();
                PressValue = 0.0f;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Default bindings. Both lookup dictionaries are built from this array at startup, and
        /// isDefault and toDefault compare and restore against it.
        /// </summary>
        internal static Tuple<InputType, string, KeyCode>[] InputDatas { get { return Bootstrap.InputConfig.InputDatas; } set { Bootstrap.InputConfig.InputDatas = value; } }

        public static Dictionary<InputType, string> GamepadInputDict => Bootstrap.InputConfig.GamepadInputDict;

        public static Dictionary<InputType, KeyCode> KeyInputDict => Bootstrap.InputConfig.KeyInputDict;

        /// <summary>
        /// Stops at the first mismatch. Only InputTypes listed in InputDatas are compared, and one
        /// missing from either dictionary makes the indexer throw.
        /// </summary>
        public static bool isDefault()
        {
            var arr = InputDatas;
            int len = arr.Length;
            int idx = 0;
            bool isDefault = true;
            while (isDefault && idx < len)
            {
                var data = arr[idx];
                var x = data.Item1;
                var s = data.Item2;
                var keyCode = data.Item3;
                // string.Equals here is ordinal and case-sensitive, so a binding that differs only
                // in case counts as changed.
                isDefault = string.Equals(s, GamepadInputDict[x])
                    ? keyCode == KeyInputDict[x]
                    : false;
                idx = idx + 1;
            }
            return isDefault;
        }

        /// <summary>
        /// Writes every default entry back into both tables. Bindings for InputTypes not listed in
        /// InputDatas are left as they are.
        /// </summary>
        public static void toDefault()
        {
            Utils.iter<Tuple<InputType, string, KeyCode>>()
                .Invoke(FSharpFunc<Tuple<InputType, string, KeyCode>, Unit>.FromConverter(data =>
                {
                    GamepadInputDict[data.Item1] = data.Item2;
                    KeyInputDict[data.Item1] = data.Item3;
                    return null;
                }))
                .Invoke(InputDatas);
        }

        /// <summary>
        /// Walking reports the held state, so movement continues while the input is down. Every
        /// other action fires only on the frame of the press.
        /// </summary>
        internal static bool inpCore(InputType x)
        {
            if (IsKeyboard)
            {
                // Throws if x has no keyboard binding. The same applies to the gamepad table
                // below.
                var keycode = KeyInputDict[x];
                switch (x)
                {
                    case InputType.WalkRight:
                    case InputType.WalkLeft:
                        return key(keycode);
                    default:
                        return keyDown(keycode);
                }
            }
            else
            {
                var keycode = GamepadInputDict[x];
                switch (x)
                {
                    case InputType.WalkRight:
                    case InputType.WalkLeft:
                        return btn(keycode);
                    default:
                        return btnDown(keycode);
                }
            }
        }

        /// <summary>
        /// Cooldown lengths indexed like ColdTimes: slot 0 for Parry 0.4, slot 1 for Roll 1.5, slot
        /// 2 for Step 0.3, slot 3 for Dge 0.5, slot 4 for Atk, SoulAtk and Explosion 0.2.
        /// </summary>
        public static float[] InputCdParams => Bootstrap.InputConfig.InputCdParams;

        public static ColdTime[] ColdTimes => Bootstrap.InputConfig.ColdTimes;

        /// <summary>
        /// Replaces every slot with a new ColdTime built from -2 × Time.time. For example, at
        /// Time.time 10 each slot gets ColdTime(-20).
        /// </summary>
        public static void rfshAllCd()
        {
            Utils.forDo(ColdTimes.Length, FSharpFunc<int, Unit>.FromConverter(i =>
            {
                ColdTimes[i] = new ColdTime(-Time.time * 2.0f);
                return null;
            }));
        }

        public static void cleanRollCd()
        {
            // Slot 1 is the slot CheckInput gives to Roll.
            ColdTimes[1].clean();
        }

        /// <summary>
        /// Atk, SoulAtk and Explosion share slot 4, so any one of them blocks the others for that
        /// slot's cooldown. Actions with no slot skip the cooldown check entirely.
        /// </summary>
        public static bool CheckInput(InputType x)
        {
            int? slot;
            switch (x)
            {
                case InputType.Atk: slot = 4; break;
                case InputType.Parry: slot = 0; break;
                case InputType.SoulAtk: slot = 4; break;
                case InputType.Roll: slot = 1; break;
                case InputType.Dge: slot = 3; break;
                case InputType.Step: slot = 2; break;
                case InputType.Explosion: slot = 4; break;
                default: slot = null; break;
            }
            if (slot.HasValue)
            {
                int i = slot.Value;
                // The && short-circuits, so while a cooldown runs the binding is not read at all
                // and a press during it is lost rather than queued.
                bool f = ColdTimes[i].isOver && inpCore(x);
                // The cooldown restarts only on success. For example, an accepted Roll puts
                // ColdTime(InputCdParams[1]) in slot 1, and further Rolls fail until isOver.
                if (f) ColdTimes[i] = new ColdTime(InputCdParams[i]);
                return f;
            }
            else
            {
                return inpCore(x);
            }
        }

        public static float[] Params => Bootstrap.InputConfig.Params;

        /// <summary>
        /// Does nothing in keyboard mode or when VibrateLv is 0 or below. a and b are scaled by
        /// vib() and c and d by vibDur(). For example, a = 0.5 with vib() = 2 sends 1.0.
        /// </summary>
        public static void gamepadVibrate(float a, float b, float c, float d)
        {
            if (!IsKeyboard && 0 < OptionValue.VibrateLv)
            {
                var vib = OptionValue.vib();
                var vibDur = OptionValue.vibDur();
                vibCore.Invoke(new Tuple<float, float, float, float>(a * vib, b * vib, c * vibDur, d * vibDur));
            }
        }

        /// <summary>
        /// Each of these arrays is read at indices 0 to 3, so each needs at least four elements.
        /// </summary>
        public static float[] GoodParriedVibParams => Bootstrap.InputConfig.GoodParriedVibParams;
        public static float[] NotGoodParryVibParams => Bootstrap.InputConfig.NotGoodParryVibParams;
        public static float[] GoodParryVibParams => Bootstrap.InputConfig.GoodParryVibParams;
        public static float[] AtkVibParams => Bootstrap.InputConfig.AtkVibParams;
        public static float[] AtkedVibParams => Bootstrap.InputConfig.AtkedVibParams;

        public static void goodParriedVib()
        {
            gamepadVibrate(GoodParriedVibParams[0], GoodParriedVibParams[1],
                GoodParriedVibParams[2], GoodParriedVibParams[3]);
        }

        public static void notGoodParryVib()
        {
            gamepadVibrate(NotGoodParryVibParams[0], NotGoodParryVibParams[1],
                NotGoodParryVibParams[2], NotGoodParryVibParams[3]);
        }

        public static void goodParryVib()
        {
            gamepadVibrate(GoodParryVibParams[0], GoodParryVibParams[1],
                GoodParryVibParams[2], GoodParryVibParams[3]);
        }

        public static void AtkVib()
        {
            gamepadVibrate(AtkVibParams[0], AtkVibParams[1],
                AtkVibParams[2], AtkVibParams[3]);
        }

        public static void atkedVib()
        {
            gamepadVibrate(AtkedVibParams[0], AtkedVibParams[1],
                AtkedVibParams[2], AtkedVibParams[3]);
        }

        // The hooks do nothing, or give an empty name, until the game's input backend sets them.
        [Serializable]
        internal sealed class NoOpUnitAction : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit unitVar0) => null;
        }

        [Serializable]
        internal sealed class NoOpVibrationAction : FSharpFunc<Tuple<float, float, float, float>, Unit>
        {
            public override Unit Invoke(Tuple<float, float, float, float> tupledArg) => null;
        }

        [Serializable]
        internal sealed class NoOpUnitHandler : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit unitVar0) => null;
        }

        [Serializable]
        internal sealed class EmptyStringProvider : FSharpFunc<Unit, string>
        {
            public override string Invoke(Unit unitVar0) => "";
        }

        [Serializable]
        internal sealed class KeyCodeNumberLabel : FSharpFunc<int, Tuple<KeyCode, string>>
        {
            /// <summary>
            /// The label is the code minus 48 in invariant culture. For example, x = 53 gives "5".
            /// </summary>
            public override Tuple<KeyCode, string> Invoke(int x) => new Tuple<KeyCode, string>((KeyCode)x, (x - 48).ToString(CultureInfo.InvariantCulture));
        }

        [Serializable]
        internal sealed class KeyCodeWithEnumName : FSharpFunc<int, Tuple<KeyCode, string>>
        {
            /// <summary>
            /// The label is the KeyCode enum member's name.
            /// </summary>
            public override Tuple<KeyCode, string> Invoke(int x) => new Tuple<KeyCode, string>((KeyCode)x, ((KeyCode)x).ToString());
        }

        [Serializable]
        internal sealed class KeyCodeSelector : FSharpFunc<Tuple<KeyCode, string>, KeyCode>
        {
            /// <summary>
            /// Projects a labelled key down to its KeyCode alone.
            /// </summary>
            public override KeyCode Invoke(Tuple<KeyCode, string> tupledArg) => tupledArg.Item1;
        }

        [Serializable]
        internal sealed class InputTypeNameSelector : FSharpFunc<Tuple<InputType, string, KeyCode>, Tuple<InputType, string>>
        {
            /// <summary>
            /// Pairs an InputType with its default gamepad button name.
            /// </summary>
            public override Tuple<InputType, string> Invoke(Tuple<InputType, string, KeyCode> tupledArg) => new Tuple<InputType, string>(tupledArg.Item1, tupledArg.Item2);
        }

        [Serializable]
        internal sealed class InputKeyPairSelector : FSharpFunc<Tuple<InputType, string, KeyCode>, Tuple<InputType, KeyCode>>
        {
            /// <summary>
            /// Pairs an InputType with its default KeyCode.
            /// </summary>
            public override Tuple<InputType, KeyCode> Invoke(Tuple<InputType, string, KeyCode> tupledArg) => new Tuple<InputType, KeyCode>(tupledArg.Item1, tupledArg.Item3);
        }

        [Serializable]
        internal sealed class ZeroColdTimeFactory : FSharpFunc<int, ColdTime>
        {
            /// <summary>
            /// Makes a cooldown with length 0.
            /// </summary>
            public override ColdTime Invoke(int _arg1) => new ColdTime(0f);
        }

        [Serializable]
        public enum InputType : int
        {
            /// <summary>
            /// CheckInput gives cooldown slots only to Atk, Parry, SoulAtk, Roll, Dge, Step and
            /// Explosion. inpCore treats only WalkRight and WalkLeft as held inputs.
            /// </summary>
            Atk = 0,
            Parry = 1,
            SoulAtk = 2,
            WalkRight = 10,
            WalkLeft = 11,
            Roll = 50,
            Dge = 60,
            Step = 70,
            Explosion = 80,
            Confirm = 1000,
            Cancel = 1001,
            Switch = 1002,
            Rt = 1003,
            Lt = 1004,
            Left = 1005,
            Right = 1006,
            Up = 1007,
            Down = 1008,
            Menu = 1019,
        }
    }
}
