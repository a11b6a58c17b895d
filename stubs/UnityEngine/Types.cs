// Stands in for the Unity engine: the types that the game's code names, with only the members it calls.
namespace UnityEngine
{
    public class Object { public string name; }
    public class Component : Object { }
    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour { }
    public class GameObject : Object { }
    public class Transform : Component { }
    public class RectTransform : Transform { }
    public struct Vector2 { public float x, y; }
    public struct Vector3 { public float x, y, z; }
    public struct Vector4 { public float x, y, z, w; }
    public struct Quaternion { public float x, y, z, w; }
    public struct Color { public float r, g, b, a; }
    public struct Color32 { public byte r, g, b, a; }
    public struct Rect { }
    public struct Bounds { }
    public static class Mathf { }
    public static class Time { }
    public static class Input { }
    public static class Debug { }
    public static class Application { }
    public static class Screen { }
    public static class Resources { }
    public static class Random { }
    public static class Cursor { }
    public enum KeyCode { None }
    public enum Space { World, Self }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum RenderTextureFormat { ARGB32, Default }
    public enum TextureFormat { ARGB32, RGBA32, RGB24 }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HumanBodyBones { Hips, Head, LeftHand, RightHand, LeftLowerLeg, RightLowerLeg, LeftToes, RightToes }
    public class AssetBundle : Object { }
    public class Material : Object { }
    public class Shader : Object { }
    public class Renderer : Component { }
    public class MeshRenderer : Renderer { }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class Sprite : Object { }
    public class Font : Object { }
    public struct CharacterInfo { }
    public class AudioClip : Object { }
    public class AudioSource : Behaviour { }
    public class Camera : Behaviour { }
    public class Light : Behaviour { }
    public class Canvas : Behaviour { }
    public class Animator : Behaviour { }
    public class Animation : Behaviour { }
    public class Motion : Object { }
    public class AnimationClip : Motion { }
    public class AvatarMask : Object { }
    public class ParticleSystem : Component { }
    public class RangeAttribute : System.Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }
    public class MaskableGraphic : Graphic { }
    public class Text : MaskableGraphic { }
    public class Image : MaskableGraphic { }
    public class RawImage : MaskableGraphic { }
    public class CanvasScaler : Behaviour { }
    public class GridLayoutGroup : Behaviour { }
    public class Shadow : Behaviour { }
    public class Outline : Shadow { }
    public class Mask : Behaviour { }
}

namespace UnityEngine.EventSystems { internal class Placeholder { } }
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace UnityEngine.Playables { internal class Placeholder { } }
