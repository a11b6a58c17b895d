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

        public TextImg(GameObject go)
        {
            Root = go;
            _text = go.GetComponent<Text>();
            _img = go.GetComponent<Image>();
        }

        public GameObject go => Root;

        /// <summary>
        /// Shows the root and gives it.
        /// </summary>
        public GameObject activeGo
        {
            get
            {
                Root.SetActive(true);
                return Root;
            }
        }

        /// <summary>
        /// Shows the root and gives its text, as activeGo gives the object.
        /// </summary>
        public Text text
        {
            get
            {
                Root.SetActive(true);
                return _text;
            }
        }

        /// <summary>
        /// Shows the root and gives its image.
        /// </summary>
        public Image img
        {
            get
            {
                Root.SetActive(true);
                return _img;
            }
        }
    }

    /// <summary>
    /// Elapsed counts against Duration in unscaled time.
    /// </summary>
    [Serializable]
    public class UnScaledColdTime
    {
        internal float Duration;
        internal float Elapsed;

        /// <summary>
        /// Starts running at once. Elapsed holds the unscaled time of the last start.
        /// </summary>
        public UnScaledColdTime(float duration)
        {
            Duration = duration;
            Elapsed = Time.unscaledTime;
        }

        public bool isOver => Time.unscaledTime - Elapsed >= Duration;

        public void reset() => Elapsed = Time.unscaledTime;
    }    
}
