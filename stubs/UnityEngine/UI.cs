// Stands in for the Unity engine: the UI components, holding what the game sets; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; } = new Font();
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool alignByGeometry { get; set; }
        public bool resizeTextForBestFit { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class CanvasScaler : Behaviour
    {
        public float scaleFactor { get; set; } = 1f;
    }

    public class LayoutGroup : Behaviour
    {
        public TextAnchor childAlignment { get; set; }
    }

    // Lays nothing out: the children keep their places.
    public class GridLayoutGroup : LayoutGroup
    {
        public void CalculateLayoutInputHorizontal() { }
        public void CalculateLayoutInputVertical() { }
        public void SetLayoutHorizontal() { }
        public void SetLayoutVertical() { }
    }

    public class Shadow : Behaviour
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }

    public class Outline : Shadow { }

    public class Mask : Behaviour { }
}

// Named by the game's usings only.
namespace UnityEngine.EventSystems { internal class Unused { } }
namespace UnityEngine.SceneManagement { internal class Unused { } }
namespace UnityEngine.Playables { internal class Unused { } }
