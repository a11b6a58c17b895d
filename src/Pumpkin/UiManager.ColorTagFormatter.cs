/*
 * Wraps a string in a rich-text color tag whose hex digits come from the formatter's TintColor,
 * each channel scaled to 0–255 and rounded, with alpha left out.
 */
using Microsoft.FSharp.Core;
using System;

namespace Pumpkin
{
    public static partial class UiManager
    {
        internal sealed partial class ColorTagFormatter
        {
            /// <summary>
            /// "abc" in pure red gives "&lt;color=#FF0000&gt;abc&lt;/color&gt;".
            /// </summary>
            public override string Invoke(string str)
            {
                var col = this.TintColor;
                // A channel of 0.5 gives 127.5, which Math.Round takes to the even 128, written as
                // 80.
                return string.Format("<color=#{0:X2}{1:X2}{2:X2}>{3}</color>", (int)Math.Round(col.r * 255f), (int)Math.Round(col.g * 255f), (int)Math.Round(col.b * 255f), str);
            }
        }
    }
}
