/*
 * Answers "was this button pressed this frame" for named logical buttons by checking both the
 * keyboard binding and the gamepad binding. It looks both up in GameInput's dictionaries, and
 * plays a sound through SoundEffects when a press is seen. Every press query funnels through
 * btnDownCore; the other helpers only choose which button name and which sound name to pass in.
 * The trigger helpers and the two function classes wrap ltrtCore so that F# code can call it as a
 * curried bool-to-bool function.
 */
using System;
using Bootstrap;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
    public static class InputResponse
    {
        /// <summary>
        /// Accepts Return, KeypadEnter or the gamepad Menu binding, and plays the "toFight" sound
        /// only when one of them went down this frame.
        /// </summary>
        public static bool runExplore()
        {
            bool pressed = Input.GetKeyDown(KeyCode.Return) ||
                           Input.GetKeyDown(KeyCode.KeypadEnter)
                        || GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Menu]);
            if (pressed)
                SoundEffects.playGo("toFight");
            return pressed;
        }

        /// <summary>
        /// Maps a logical name to its bindings and plays sfxName once on a press. An unrecognised
        /// name yields false and plays nothing.
        /// </summary>
        public static bool btnDownCore(string x, string sfxName)
        {
            // Each direction also accepts three raw gamepad names, but only those not already used
            // as a binding in GamepadInputDict. For example, if "leftD" is bound to Confirm,
            // pressing it counts as Confirm and not also as left.
            bool pressed = x switch
            {
                "a" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Confirm]) ||
                       GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Confirm]),

                "b" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Cancel]) ||
                       GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Cancel]),

                "x" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Switch]) ||
                       GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Switch]),

                "left" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Left]) ||
                          GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Left]) ||
                          (!GameInput.GamepadInputDict.ContainsValue("left") && GameInput.btnDown("left")) ||
                          (!GameInput.GamepadInputDict.ContainsValue("leftD") && GameInput.btnDown("leftD")) ||
                          (!GameInput.GamepadInputDict.ContainsValue("leftR") && GameInput.btnDown("leftR")),

                "right" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Right]) ||
                           GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Right]) ||
                           (!GameInput.GamepadInputDict.ContainsValue("right") && GameInput.btnDown("right")) ||
                           (!GameInput.GamepadInputDict.ContainsValue("rightD") && GameInput.btnDown("rightD")) ||
                           (!GameInput.GamepadInputDict.ContainsValue("rightR") && GameInput.btnDown("rightR")),

                "up" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Up]) ||
                        GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Up]) ||
                        (!GameInput.GamepadInputDict.ContainsValue("up") && GameInput.btnDown("up")) ||
                        (!GameInput.GamepadInputDict.ContainsValue("upD") && GameInput.btnDown("upD")) ||
                        (!GameInput.GamepadInputDict.ContainsValue("upR") && GameInput.btnDown("upR")),

                "down" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Down]) ||
                          GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Down]) ||
                          (!GameInput.GamepadInputDict.ContainsValue("down") && GameInput.btnDown("down")) ||
                          (!GameInput.GamepadInputDict.ContainsValue("downD") && GameInput.btnDown("downD")) ||
                          (!GameInput.GamepadInputDict.ContainsValue("downR") && GameInput.btnDown("downR")),

                "lt" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Lt]) ||
                        GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Lt]),

                "rt" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Rt]) ||
                        GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Rt]),

                "start" => Input.GetKeyDown(GameInput.KeyInputDict[GameInput.InputType.Menu]) ||
                           GameInput.btnDown(GameInput.GamepadInputDict[GameInput.InputType.Menu]),

                "back" => Input.GetKeyDown(KeyCode.Return) ||
                          Input.GetKeyDown(KeyCode.KeypadEnter) ? true : GameInput.btnDown(x),

                _ => false
            };
            // playGo runs whenever a press is detected, including with the empty name that
            // btnDownMute and muted triggers pass.
            if (pressed)
                SoundEffects.playGo(sfxName);
            return pressed;
        }

        /// <summary>
        /// Uses GetKey and btn, so it reports the confirm button held down, not just pressed this
        /// frame.
        /// </summary>
        public static bool btnA() => Input.GetKey(GameInput.KeyInputDict[GameInput.InputType.Confirm]) ? true :
                                     GameInput.btn(GameInput.GamepadInputDict[GameInput.InputType.Confirm]);

        /// <summary>
        /// Cancel plays the "b" sound; every other name, including unknown ones, is given the "a"
        /// sound.
        /// </summary>
        public static bool btnDown(string x) => x switch
        {
            "b" => btnDownCore(x, "b"),
            _ => btnDownCore(x, "a")
        };

        public static bool btnDownMute(string x) => btnDownCore(x, "");

        /// <summary>
        /// Both directions share the "cross" sound; the flag only selects down or up.
        /// </summary>
        public static bool crossVer(bool isDown) => btnDownCore(isDown ? "down" : "up", "cross");

        public static bool crossHor(bool isRight) => btnDownCore(isRight ? "right" : "left", "cross");

        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static bool ltrtCore(bool isMute, bool isRight) => btnDownCore(isRight ? "rt" : "lt", isMute ? "" : "lt");

        /// <summary>
        /// Both properties return the function values held by NavigationHelpers, not new instances.
        /// </summary>
        public static FSharpFunc<bool, bool> ltrtMute => NavigationHelpers.ltrtMute;

        public static FSharpFunc<bool, bool> TriggerHandler => NavigationHelpers.TriggerHandler;

        [Serializable]
        internal sealed class MuteTriggerFunc : FSharpFunc<bool, bool>
        {
            public bool isMute;

            internal MuteTriggerFunc(bool isMute)
            {
                this.isMute = isMute;
            }

            public override bool Invoke(bool isRight) => ltrtCore(isMute, isRight);
        }

        [Serializable]
        internal sealed class TriggerFunc : FSharpFunc<bool, bool>
        {
            public bool isMute;

            internal TriggerFunc(bool isMute)
            {
                this.isMute = isMute;
            }

            public override bool Invoke(bool isRight) => ltrtCore(isMute, isRight);
        }
    }
}
