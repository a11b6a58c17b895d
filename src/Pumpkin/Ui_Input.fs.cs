/*
 * Decides how a UI Text shows the binding for one game input: either as an icon image taken from
 * one of four lookup tables, or as a styled text label. The dictionaries and the setInputStr and
 * BtnStrFuncDict values are not stored here. Each property reads and writes the matching member of
 * Bootstrap.UiResources, so every caller shares one set. setInputStrCore does the work, and
 * InputTypeMatcher wraps it as a function over a five-item tuple with a fixed position. Each
 * button matcher calls setInputStr with a fixed input type and styling flag, and reads
 * GameInput.IsKeyboard at call time to choose between keyboard and gamepad.
 */
using System;
using System.Collections.Generic;

namespace Pumpkin
{
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class UiInputData
    {
        /// <summary>
        /// Styling table keyed by the displayed label, not by the input key. Item1 is the font
        /// size, Item2 the anchored position given to the Text's RectTransform, and Item3 whether
        /// its Outline is enabled. It is read only when isAdjustStr is true.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static IDictionary<string, Tuple<int, UnityEngine.Vector2, bool>> InputStrDict
        {
            get { return global::Bootstrap.UiResources.InputStrDict; }

            set { global::Bootstrap.UiResources.InputStrDict = value; }
        }

        /// <summary>
        /// Icon table used when iconIdx is 0. Its keys are the key strings built in
        /// setInputStrCore, and a matching Image's GameObject is activated and moved.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static IDictionary<string, UnityEngine.UI.Image> InputIconDict
        {
            get { return global::Bootstrap.UiResources.InputIconDict; }

            set { global::Bootstrap.UiResources.InputIconDict = value; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static IDictionary<string, UnityEngine.UI.Image> InputIconDict1
        {
            get { return global::Bootstrap.UiResources.InputIconDict1; }

            set { global::Bootstrap.UiResources.InputIconDict1 = value; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static IDictionary<string, UnityEngine.UI.Image> InputIconDict2
        {
            get { return global::Bootstrap.UiResources.InputIconDict2; }

            set { global::Bootstrap.UiResources.InputIconDict2 = value; }
        }

        /// <summary>
        /// Used for iconIdx 3 and also for any other value outside 0 to 2, such as -1 or 7.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static IDictionary<string, UnityEngine.UI.Image> InputIconDict3
        {
            get { return global::Bootstrap.UiResources.InputIconDict3; }

            set { global::Bootstrap.UiResources.InputIconDict3 = value; }
        }

        /// <summary>
        /// Returns true when an icon was shown or the label is longer than one character. A caller
        /// can use this to tell a single-letter label from a wider one.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 5 })]
        public static bool setInputStrCore(global::Microsoft.FSharp.Core.FSharpOption<UnityEngine.Vector3> pos, int iconIdx, bool isAdjustStr, bool isKey, GameInput.InputType inpTyp, UnityEngine.UI.Text text)
        {
            // The nested conditional falls through to InputIconDict3, so an out-of-range index
            // does not throw.
            var dictIcon = 0 == iconIdx ? InputIconDict : 1 == iconIdx ? InputIconDict1 : 2 == iconIdx ? InputIconDict2 : InputIconDict3;
            // Keyboard bindings go through two lookups, from input type to key and then to its
            // string. Gamepad bindings need one lookup.
            var key = isKey ? GameInput.KeyStrDict[GameInput.KeyInputDict[inpTyp]] : GameInput.GamepadInputDict[inpTyp];
            // For "start", the current joystick name plus "_start" is tried first in the chosen
            // icon table. For example, a joystick named "ps4" gives "ps4_start" if that key exists
            // there, and "xInput_start" otherwise. Any other key is used unchanged.
            var key1 = string.Equals(key, "start") ? (GameInput.joystickName.Invoke(null) + "_start") is string padKey && dictIcon.ContainsKey(padKey) ? padKey : "xInput_start" : key;
            // Icon path: the text is blanked so that only the image shows.
            if (dictIcon.ContainsKey(key1))
            {
                text.text = "";
                var obj1 = dictIcon[key1].gameObject;
                obj1.SetActive(true);
                // When pos is None, the icon takes the Text's own world position.
                obj1.transform.position = pos is global::Microsoft.FSharp.Core.FSharpOption<UnityEngine.Vector3> x ? x.Value : text.transform.position;
                return true;
            }
            else
            {
                // Text path: keyboard keys are upper-cased, and gamepad keys are turned into a
                // label by GameInput.joystickStr.
                var txt = isKey ? Utils.upperStr(key1) : GameInput.joystickStr(key1);
                if (isAdjustStr)
                {
                    // A label that is missing from InputStrDict gets font size 38, a zero anchored
                    // position and no outline.
                    Tuple<int, UnityEngine.Vector2, bool> getVal(string str)
                    {
                        if (InputStrDict.ContainsKey(str))
                        {
                            return InputStrDict[str];
                        }
                        else
                        {
                            return new Tuple<int, UnityEngine.Vector2, bool>(38, UnityEngine.Vector2.zero, false);
                        }
                    }
                    // The lookup uses the display string txt, not key1, so the styling entries
                    // must match the converted label.
                    var val = getVal(txt);
                    var outline = val.Item3;
                    var outlineOffset = val.Item2;
                    var fontSize = val.Item1;
                    text.fontSize = fontSize;
                    // The Vector2 from the table moves the Text itself by setting its
                    // anchoredPosition.
                    text.GetComponent<UnityEngine.RectTransform>().anchoredPosition = outlineOffset;
                    var out1 = text.GetComponent<UnityEngine.UI.Outline>();
                    // This step is skipped when the Text has no Outline component, and then only
                    // the font size and position change.
                    if (!global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(out1, null))
                    {
                        out1.enabled = outline;
                    }
                }
                text.text = txt;
                // For example, "A" returns false and "SPACE" returns true.
                return txt.Length > 1;
            }
        }

        /// <summary>
        /// A shared tupled function with the same argument order as InputTypeMatcher.Invoke. The
        /// button matchers call through this, not through setInputStrCore directly.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static global::Microsoft.FSharp.Core.FSharpFunc<Tuple<int, bool, bool, GameInput.InputType, UnityEngine.UI.Text>, bool> setInputStr
        {
            get { return global::Bootstrap.UiResources.setInputStr; }
        }

        /// <summary>
        /// Maps a button name to a curried function of (icon index, Text) that returns the same
        /// flag as setInputStrCore.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static IDictionary<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<UnityEngine.UI.Text, bool>>> BtnStrFuncDict
        {
            get { return global::Bootstrap.UiResources.BtnStrFuncDict; }
        }

        /// <summary>
        /// Binds a fixed icon position to setInputStrCore, so that callers pass only the five tuple
        /// items.
        /// </summary>
        [Serializable]
        internal sealed class InputTypeMatcher : global::Microsoft.FSharp.Core.FSharpFunc<Tuple<int, bool, bool, GameInput.InputType, UnityEngine.UI.Text>, bool>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<UnityEngine.Vector3> pos;

            [System.Diagnostics.DebuggerNonUserCode]
            internal InputTypeMatcher(global::Microsoft.FSharp.Core.FSharpOption<UnityEngine.Vector3> pos)
            {
                this.pos = pos;
            }

            /// <summary>
            /// Unpacks the tuple in order (icon index, isAdjustStr, isKey, input type, Text) and
            /// forwards it with the stored pos.
            /// </summary>
            public override bool Invoke(Tuple<int, bool, bool, GameInput.InputType, UnityEngine.UI.Text> tupledArg)
            {
                var iconIdx = tupledArg.Item1;
                var isAdjustStr = tupledArg.Item2;
                var isKey = tupledArg.Item3;
                var inputType = tupledArg.Item4;
                var text = tupledArg.Item5;
                return UiInputData.setInputStrCore(pos, iconIdx, isAdjustStr, isKey, inputType, text);
            }
        }

        /// <summary>
        /// Shows the Confirm binding with label styling on. The Cancel and Switch matchers follow
        /// the same pattern.
        /// </summary>
        [Serializable]
        internal sealed class ButtonAMatcher : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, UnityEngine.UI.Text, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ButtonAMatcher()
            {
            }

            public override bool Invoke(int isIcon2, UnityEngine.UI.Text text)
            {
                // IsKeyboard is read on every call, so the label follows whichever device is
                // active at that moment.
                return UiInputData.setInputStr.Invoke(new Tuple<int, bool, bool, GameInput.InputType, UnityEngine.UI.Text>(isIcon2, true, GameInput.IsKeyboard, GameInput.InputType.Confirm, text));
            }
        }

        [Serializable]
        internal sealed class ButtonBMatcher : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, UnityEngine.UI.Text, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ButtonBMatcher()
            {
            }

            public override bool Invoke(int isIcon2, UnityEngine.UI.Text text)
            {
                return UiInputData.setInputStr.Invoke(new Tuple<int, bool, bool, GameInput.InputType, UnityEngine.UI.Text>(isIcon2, true, GameInput.IsKeyboard, GameInput.InputType.Cancel, text));
            }
        }

        [Serializable]
        internal sealed class ButtonXMatcher : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, UnityEngine.UI.Text, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ButtonXMatcher()
            {
            }

            public override bool Invoke(int isIcon2, UnityEngine.UI.Text text)
            {
                return UiInputData.setInputStr.Invoke(new Tuple<int, bool, bool, GameInput.InputType, UnityEngine.UI.Text>(isIcon2, true, GameInput.IsKeyboard, GameInput.InputType.Switch, text));
            }
        }

        /// <summary>
        /// Shows the Lt binding with isAdjustStr false, so the label keeps its current font size,
        /// position and outline. Rt and Menu work the same way.
        /// </summary>
        [Serializable]
        internal sealed class LeftTriggerMatcher : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, UnityEngine.UI.Text, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal LeftTriggerMatcher()
            {
            }

            public override bool Invoke(int isIcon2, UnityEngine.UI.Text text)
            {
                return UiInputData.setInputStr.Invoke(new Tuple<int, bool, bool, GameInput.InputType, UnityEngine.UI.Text>(isIcon2, false, GameInput.IsKeyboard, GameInput.InputType.Lt, text));
            }
        }

        [Serializable]
        internal sealed class RightTriggerMatcher : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, UnityEngine.UI.Text, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal RightTriggerMatcher()
            {
            }

            public override bool Invoke(int isIcon2, UnityEngine.UI.Text text)
            {
                return UiInputData.setInputStr.Invoke(new Tuple<int, bool, bool, GameInput.InputType, UnityEngine.UI.Text>(isIcon2, false, GameInput.IsKeyboard, GameInput.InputType.Rt, text));
            }
        }

        [Serializable]
        internal sealed class StartMatcher : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, UnityEngine.UI.Text, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal StartMatcher()
            {
            }

            public override bool Invoke(int isIcon2, UnityEngine.UI.Text text)
            {
                return UiInputData.setInputStr.Invoke(new Tuple<int, bool, bool, GameInput.InputType, UnityEngine.UI.Text>(isIcon2, false, GameInput.IsKeyboard, GameInput.InputType.Menu, text));
            }
        }
    }
}
