using Microsoft.FSharp.Core;
using UnityEngine;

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
                return string.Format("<color=#{0:X2}{1:X2}{2:X2}>{3}</color>", Mathf.RoundToInt(col.r * 255f), Mathf.RoundToInt(col.g * 255f), Mathf.RoundToInt(col.b * 255f), str);
            }
        }
    }
}
