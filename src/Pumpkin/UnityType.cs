using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pumpkin
{
    /// <summary>
    /// Holds a UI root with its text and image parts.
    /// </summary>
    [Serializable]
    public class TextImg
    {
        internal GameObject Root;
        internal Text _text;
        internal Image _img;
    }

    /// <summary>
    /// Elapsed counts against Duration in unscaled time.
    /// </summary>
    [Serializable]
    public class UnScaledColdTime
    {
        internal float Duration;
        internal float Elapsed;
    }    
}
