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
        public static bool IsInInputAdjust { get; set; } = false;

        internal static IDictionary<string, IDictionary<string, string>> JoysticStrDict { get; } =
            Dictionaries.joysticStrDict;

        public static FSharpFunc<Unit, Unit> btnCore { get; set; } =
            FSharpFunc<Unit, Unit>.FromConverter(_ => null);

        public static FSharpFunc<Tuple<float, float, float, float>, Unit> vibCore { get; set; } =
            FSharpFunc<Tuple<float, float, float, float>, Unit>.FromConverter(_ => null);

        public static FSharpFunc<Unit, Unit> checkJoystick { get; set; } =
            FSharpFunc<Unit, Unit>.FromConverter(_ => null);

        public static FSharpFunc<Unit, string> joystickName { get; set; } =
            FSharpFunc<Unit, string>.FromConverter(_ => "");

        public static bool IsKeyboard { get; set; } = true;
        public static List<KeyCode> PreKeys { get; } = new List<KeyCode>();
        public static List<KeyCode> CurKeys { get; } = new List<KeyCode>();
        public static List<string> PreBtns { get; } = new List<string>();
        public static List<string> CurBtns { get; } = new List<string>();

        /// <summary>
        /// Key codes 48 to 57 paired with the labels "0" to "9". For example, code 48 gets "0" and
        /// code 57 gets "9".
        /// </summary>
        public static Tuple<KeyCode, string>[] LegalKeyInfos { get; } =
            Enumerable.Range(48, 10)
                .Select(x => new Tuple<KeyCode, string>((KeyCode)x, (x - 48).ToString(CultureInfo.InvariantCulture)))
                .ToArray();

        public static KeyCode[] LegalKeys { get; } =
            LegalKeyInfos.Select(info => info.Item1).ToArray();

        public static IDictionary<KeyCode, string> KeyStrDict { get; } =
            LegalKeyInfos.ToDictionary(info => info.Item1, info => info.Item2);

        public static int KeyLength { get; } = LegalKeys.Length;
        public static int Idx { get; set; } = 0;

        /// <summary>
        /// The device switch reads last frame's lists before they are rotated, so a switch takes
        /// effect one frame after the other device is used.
        /// </summary>
        public static void UpdateInput()
        {
            if (IsKeyboard)
            {
                if (0 < CurBtns.Count) IsKeyboard = false;
            }
            else
            {
                if (0 < CurKeys.Count) IsKeyboard = true;
            }
            // Rotate current into previous before sampling, so keyDown and btnDown see a change
            // only on the first frame of a press.
            PreKeys.Clear();
            PreKeys.AddRange(CurKeys);
            CurKeys.Clear();
            PreBtns.Clear();
            PreBtns.AddRange(CurBtns);
            CurBtns.Clear();
            Idx = 0;
            // Only the keys in LegalKeys are polled here. Any other KeyCode never enters CurKeys,
            // so keyDown on it stays false.
            while (Idx < KeyLength)
            {
                var code = LegalKeys[Idx];
                if (Input.GetKey(code)) CurKeys.Add(code);
                Idx = Idx + 1;
            }
            // This must run after CurBtns is cleared, because gamepad buttons for this frame are
            // expected to be added there.
            btnCore.Invoke(null);
        }

        public static bool btnDown(string btn)
        {
            if (CurBtns.Contains(btn)) return !PreBtns.Contains(btn);
            else return false;
        }

        public static bool keyDown(KeyCode keyCode)
        {
            if (CurKeys.Contains(keyCode)) return !PreKeys.Contains(keyCode);
            else return false;
        }

        internal static ColdTime PressCd { get; } = new ColdTime(0.2f);
        public static float PressValue { get; set; } = 0.0f;

        /// <summary>
        /// Accumulates hold time while the button or key is held. With spd 1 the value passes 1
        /// after about 0.8 s of unscaled time (1 / 1.25). It uses unscaled time, so it still
        /// advances when timeScale is 0. Releasing, or calling while PressCd is running, resets it
        /// to 0.
        /// </summary>
        public static void press(string btnStr, KeyCode keyCode, float spd)
        {
            bool f;
            if (PressCd.isOver)
                f = btn(btnStr) ? true : Input.GetKey(keyCode);
            else
                f = false;
            if (f)
                PressValue = PressValue + spd * Time.unscaledDeltaTime * 1.25f;
            else PressValue = 0.0f;
        }

        /// <summary>
        /// Consumes a finished hold. It starts the 0.2 s PressCd, so press keeps the value at 0 for
        /// that time and one long hold cannot fire twice in a row.
        /// </summary>
        public static bool isPressOver()
        {
            if (1.0f < PressValue)
            {
                PressCd.reset();
                PressValue = 0.0f;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// A shorter binding table than Bootstrap.InputConfig.InputBindings, which the lookup
        /// dictionaries, isDefault and toDefault use. A KeyCode.None entry has no keyboard default.
        /// </summary>
        internal static Tuple<InputType, string, KeyCode>[] InputDatas { get; set; } =
            new[]
            {
                Tuple.Create(InputType.Confirm, "Confirm", KeyCode.Return),
                Tuple.Create(InputType.Cancel, "Cancel", KeyCode.Backspace),
                Tuple.Create(InputType.Switch, "Switch", KeyCode.Space),
                Tuple.Create(InputType.Rt, "Rt", KeyCode.E),
                Tuple.Create(InputType.Lt, "Lt", KeyCode.Q),
                Tuple.Create(InputType.Atk, "Atk", KeyCode.X),
                Tuple.Create(InputType.Parry, "Parry", KeyCode.Z),
                Tuple.Create(InputType.SoulAtk, "SoulAtk", KeyCode.S),
                Tuple.Create(InputType.Left, "Left", KeyCode.None),
                Tuple.Create(InputType.Right, "Right", KeyCode.None),
                Tuple.Create(InputType.Up, "Up", KeyCode.None),
                Tuple.Create(InputType.Down, "Down", KeyCode.None),
                Tuple.Create(InputType.WalkRight, "WalkRight", KeyCode.None),
                Tuple.Create(InputType.WalkLeft, "WalkLeft", KeyCode.None),
                Tuple.Create(InputType.Roll, "Roll", KeyCode.A),
                Tuple.Create(InputType.Dge, "Dge", KeyCode.D),
                Tuple.Create(InputType.Step, "Step", KeyCode.W),
                Tuple.Create(InputType.Explosion, "Explosion", KeyCode.F),
            };

        public static Dictionary<InputType, string> GamepadInputDict =>
            Bootstrap.InputConfig.InputLabels;

        public static Dictionary<InputType, KeyCode> KeyInputDict =>
            Bootstrap.InputConfig.InputKeys;

        /// <summary>
        /// True only if every entry's gamepad string and key equal the defaults. It stops at the
        /// first difference.
        /// </summary>
        public static bool isDefault()
        {
            var arr = Bootstrap.InputConfig.InputBindings;
            int len = arr.Length;
            int idx = 0;
            bool isDefault = true;
            while (isDefault && idx < len)
            {
                var data = arr[idx];
                var x = data.Item1;
                var s = data.Item2;
                var keyCode = data.Item3;
                isDefault = string.Equals(s, GamepadInputDict[x])
                    ? keyCode == KeyInputDict[x]
                    : false;
                idx = idx + 1;
            }
            return isDefault;
        }

        public static void toDefault()
        {
            Utils.iter<Tuple<InputType, string, KeyCode>>()
                .Invoke(FSharpFunc<Tuple<InputType, string, KeyCode>, Unit>.FromConverter(data =>
                {
                    GamepadInputDict[data.Item1] = data.Item2;
                    KeyInputDict[data.Item1] = data.Item3;
                    return null;
                }))
                .Invoke(Bootstrap.InputConfig.InputBindings);
        }

        /// <summary>
        /// Walk inputs report held state every frame. All others report only the frame the press
        /// starts. The lookup table depends on which device was used last.
        /// </summary>
        internal static bool inpCore(InputType x)
        {
            if (IsKeyboard)
            {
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
        /// Cooldown lengths indexed like ColdTimes: slot 0 for Parry 0.1, slot 1 for Roll 0, slot 2
        /// for Step 0.25, slot 3 for Dge 1.0.
        /// </summary>
        public static float[] InputCdParams { get; } = { 0.1f, 0.0f, 0.25f, 1.0f };

        public static ColdTime[] ColdTimes { get; } =
            { new ColdTime(0.0f), new ColdTime(0.0f), new ColdTime(0.0f), new ColdTime(0.0f) };

        /// <summary>
        /// Replaces every slot with a new ColdTime built from the current time, instead of keeping
        /// the old instances.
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
            ColdTimes[1].clean();
        }

        /// <summary>
        /// Routes the cooldown-governed actions through ColdTimes. A cooldown restarts only when
        /// the input actually fires, with the length taken from InputCdParams at the same index.
        /// Other actions bypass cooldowns.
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
                bool f = ColdTimes[i].isOver && inpCore(x);
                if (f) ColdTimes[i] = new ColdTime(InputCdParams[i]);
                return f;
            }
            else
            {
                return inpCore(x);
            }
        }

        public static float[] Params { get; } = { 100.0f, 20.0f, 7.5f };

        /// <summary>
        /// Does nothing on keyboard or when the vibration level is 0. The first two values scale by
        /// vib and the last two by vibDur. For example, with vib 0.5 an amplitude of 0.8 becomes
        /// 0.4.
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
        /// Each array holds the four arguments for gamepadVibrate, in the same order.
        /// </summary>
        public static float[] GoodParriedVibParams { get; } = { 0.0f, 0.6f, 0.15f, 0.10f };
        public static float[] NotGoodParryVibParams { get; } = { 0.35f, 0.05f, 0.10f, 0.05f };
        public static float[] GoodParryVibParams { get; } = { 0.35f, 0.15f, 0.12f, 0.15f };
        /// <summary>
        /// All zeros, so AtkVib sends a vibration call with no strength or duration.
        /// </summary>
        public static float[] AtkVibParams { get; } = { 0.0f, 0.0f, 0.0f, 0.0f };
        public static float[] AtkedVibParams { get; } = { 0.8f, 0.0f, 0.15f, 0.2f };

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

        /// <summary>
        /// The numeric values are what gets stored, so renumbering members changes the meaning of
        /// data that was already saved.
        /// </summary>
        [Serializable]
        internal sealed class KeyCodeNumberLabel : FSharpFunc<int, Tuple<KeyCode, string>>
        {
            internal KeyCodeNumberLabel()
            {
            }

            /// <summary>
            /// Key codes 48 to 57 are the digit keys: 48 gets "0" and 57 gets "9".
            /// </summary>
            public override Tuple<KeyCode, string> Invoke(int x) =>
                new Tuple<KeyCode, string>((KeyCode)x, (x - 48).ToString(CultureInfo.InvariantCulture));
        }

        internal sealed class KeyCodeWithEnumName : FSharpFunc<int, Tuple<KeyCode, string>>
        {
            internal KeyCodeWithEnumName()
            {
            }

            public override Tuple<KeyCode, string> Invoke(int x) =>
                new Tuple<KeyCode, string>((KeyCode)x, Utils.enumStr((KeyCode)x));
        }

        internal sealed class KeyCodeSelector : FSharpFunc<Tuple<KeyCode, string>, KeyCode>
        {
            internal KeyCodeSelector()
            {
            }

            public override KeyCode Invoke(Tuple<KeyCode, string> tupledArg) => tupledArg.Item1;
        }

        internal sealed class InputTypeNameSelector : FSharpFunc<Tuple<InputType, string, KeyCode>, Tuple<InputType, string>>
        {
            internal InputTypeNameSelector()
            {
            }

            public override Tuple<InputType, string> Invoke(Tuple<InputType, string, KeyCode> tupledArg) =>
                new Tuple<InputType, string>(tupledArg.Item1, tupledArg.Item2);
        }

        internal sealed class InputKeyPairSelector : FSharpFunc<Tuple<InputType, string, KeyCode>, Tuple<InputType, KeyCode>>
        {
            internal InputKeyPairSelector()
            {
            }

            public override Tuple<InputType, KeyCode> Invoke(Tuple<InputType, string, KeyCode> tupledArg) =>
                new Tuple<InputType, KeyCode>(tupledArg.Item1, tupledArg.Item3);
        }

        internal sealed class ZeroColdTimeFactory : FSharpFunc<int, ColdTime>
        {
            internal ZeroColdTimeFactory()
            {
            }

            public override ColdTime Invoke(int _arg1) => new ColdTime(0.0f);
        }

        public enum InputType : int
        {
            Atk = 0,
            Parry = 1,
            SoulAtk = 2,
            WalkRight = 10,
            WalkLeft = 11,
            Roll = 50,
            Dge = 60,
            Step = 70,
            Explosion = 80,
            Alt = 90,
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
