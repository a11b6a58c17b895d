// Stands in for the Unity engine: asset bundles, resources and the assets themselves. The art is
// not there: every asset is a blank placeholder named after what was asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // A bundle file, when it is there, is read as the list of its assets' names, one a line (a
    // path "asset/child/…", maybe followed by a local position x y z, names a child of an asset);
    // a missing file is an empty bundle.
    // LoadAsset gives a placeholder for any name.
    public class AssetBundle : Object
    {
        readonly string[] names;
        readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        AssetBundle(string path)
        {
            name = Path.GetFileName(path);
            names = Blank.ReadNames(path);
        }

        public static AssetBundle LoadFromFile(string path) => new AssetBundle(path);

        public T LoadAsset<T>(string name) where T : Object
        {
            if (!loaded.TryGetValue((name, typeof(T)), out var o))
            {
                loaded[(name, typeof(T))] = o = Blank.Make<T>(name);
                // A listed path "asset/child/…" is a child of that asset, at the local position x y z
                // that may follow it, and an object's animator plays the bundle's other assets.
                if (o is GameObject g)
                {
                    foreach (var n in names.Where(n => n.StartsWith(name + "/")))
                    {
                        var p = n.Substring(name.Length + 1).Split(' ');
                        var child = g.transform.Find(p[0]);
                        if (p.Length == 4) child.localPosition = new Vector3(Blank.Float(p[1]), Blank.Float(p[2]), Blank.Float(p[3]));
                    }
                    g.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { animationClips = Assets().Where(n => n != name).Select(LoadAsset<AnimationClip>).ToArray() };
                }
            }
            return (T)o;
        }

        public T[] LoadAllAssets<T>() where T : Object => Assets().Select(LoadAsset<T>).ToArray();

        IEnumerable<string> Assets() => names.Where(n => !n.Contains('/'));

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in loaded.Values) o.destroyed = true;
            loaded.Clear();
        }
    }

    // A Resources folder is the list of its assets' names, one a line, in the file of that path
    // under StreamingAssets/Resources; a missing file is an empty folder.
    public static class Resources
    {
        public static T[] LoadAll<T>(string path) where T : Object =>
            Blank.ReadNames(Path.Combine(Application.streamingAssetsPath, "Resources", path)).Select(Blank.Make<T>).ToArray();

        public static Object[] LoadAll(string path) => LoadAll<Object>(path);

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public class AsyncOperation
    {
        // The blank assets take no time to unload.
        public bool isDone => true;
    }

    internal static class Blank
    {
        internal static float Float(string s) => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);

        internal static string[] ReadNames(string path) =>
            File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l != "").ToArray() : new string[0];

        // A blank asset of the asked type, named as asked; a GameObject is a placeholder.
        internal static T Make<T>(string name) where T : Object
        {
            Object o;
            if (typeof(T) == typeof(GameObject)) o = new GameObject(name, true, true);
            else if (typeof(Component).IsAssignableFrom(typeof(T))) return (T)(Object)new GameObject(name, true, true).GetComponent(typeof(T));
            else o = (Object)Activator.CreateInstance(typeof(T), true);
            o.name = name;
            return (T)o;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { this.width = width; this.height = height; }
        internal Texture2D() { }
        // The pixels are not kept.
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; }
        internal RenderTexture() { }
        public int antiAliasing { get; set; } = 1;
        public static RenderTexture active { get; set; }
    }

    public class Sprite : Object { }

    public class Shader : Object { }

    // Keeps the values set, so that Get gives what Set stored.
    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(Material source) { name = source.name; shader = source.shader; Copy(source); }
        internal Material() { }

        public Shader shader { get; set; } = new Shader();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var v) ? v : Color.white;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var v) ? v : null;

        void Copy(Material m)
        {
            floats = new Dictionary<string, float>(m.floats);
            colors = new Dictionary<string, Color>(m.colors);
            textures = new Dictionary<string, Texture>(m.textures);
        }

        internal override Object CloneAsset()
        {
            var m = (Material)base.CloneAsset();
            m.Copy(this);
            return m;
        }
    }

    public class Font : Object
    {
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }

        // A blank font: every glyph is a square as wide as the font size.
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            info = new CharacterInfo { index = ch, advance = size, size = size, style = style };
            return true;
        }
    }

    public struct CharacterInfo
    {
        public int index;
        public int advance;
        public int size;
        public FontStyle style;
    }

    public class AudioClip : Object
    {
        // A blank clip lasts one second.
        public float length => 1f;
    }

    public class AnimationClip : Object
    {
        // A blank clip lasts one second and does not loop.
        public float length { get; set; } = 1f;
        public bool isLooping { get; set; }
    }

    public class AvatarMask : Object { }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum RenderTextureFormat { ARGB32 = 0, Default = 7 }
    public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
}
