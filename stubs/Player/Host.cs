// Does the engine's part for the game, in place of the Unity player: the scene's named objects (the
// scene itself is not here, so they are blank placeholders: the Canvas as Scene.txt lists it, and
// the other roots), the functions that the engine's side of the game hands in through CSharpFunc,
// and the start component.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Core;
using Pumpkin;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Makes the scene and adds the start component; the first frame starts the game.</summary>
    public static Entry Start(bool isTrailer = false)
    {
        // The saves go to the documents folder, which .NET gives only where it exists.
        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents"));
        BuildCanvas(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Scene.txt")));
        foreach (var name in new[] { "Canvas2", "__Cam", "__UiCam", "__UiImg" }) PlayerLoop.CreatePlaceholder(name);
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.transform.SetParent(PlayerLoop.CreatePlaceholder("__RenderTexCam").transform);
        // A character's animations: each clip of its animator on the base layer, typed by the
        // clip's animation events (a character inside another prefab, as the prince among the
        // effects, plays those of the character bundle named after it); its skill attacks: each
        // clip that its attack list names with a skill, paired with that skill.
        CSharpFunc.aniObjs = FSharpFunc<GameObject, Tuple<AniObj[], AvatarMask[], Tuple<AniObj, string>[]>>.FromConverter(go =>
        {
            var controller = go.GetComponent<Animator>().runtimeAnimatorController ?? AssetBundle.LoadFromFile(
                Application.streamingAssetsPath + "/chr/" + go.name.ToLower()).LoadAsset<GameObject>(go.name).GetComponent<Animator>().runtimeAnimatorController;
            var anis = Array.ConvertAll(controller.animationClips,
                clip => AniObj.CreateFromClips(new[] { clip }, new[] { 0 }, Tuple.Create(Vector3.zero, Quaternion.identity), null, false));
            var skills = AtkPlusMod.AiAtksDict.TryGetValue(go.name, out var atks) ? atks.Keys.Where(k => k.Item2 != null)
                .SelectMany(k => anis.Where(a => a.mainClip.name == k.Item1).Select(a => Tuple.Create(a, k.Item2.Value))).ToArray() : new Tuple<AniObj, string>[0];
            return Tuple.Create(anis, new AvatarMask[0], skills);
        });
        CSharpFunc.antr = FSharpFunc<Tuple<GameObject, AvatarMask[]>, Antr>.FromConverter(_ => new Layers().antr);
        // A sound's clips: those of the audio sources it holds.
        CSharpFunc.audioClips = FSharpFunc<GameObject, AudioClip[]>.FromConverter(go =>
            Array.ConvertAll(go.GetComponentsInChildren<AudioSource>(true), src => src.clip));
        // A centre text: written into the object's Text, its own or the first under it.
        CSharpFunc.setCenterText = FSharpFunc<Tuple<GameObject, string>, Unit>.FromConverter(x =>
        {
            x.Item1.GetComponentInChildren<Text>(true).text = x.Item2;
            return null;
        });
        var entry = new GameObject("Main").AddComponent<Entry>();
        entry.isTrailer = isTrailer;
        entry.uiSfx = PlayerLoop.CreatePlaceholder("UiSfx");
        entry.heartBeat = PlayerLoop.CreatePlaceholder("HeartBeat");
        return entry;
    }

    /// <summary>
    /// The Canvas with the panels and grids that the code opens by name, their named parts and
    /// the lookup tables, as Scene.txt lists them.
    /// </summary>
    static GameObject BuildCanvas(string[] lines)
    {
        string[] List(string head) => lines.First(l => l.StartsWith(head + ":")).Substring(head.Length + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(n => n == "\"\"" ? "" : n).ToArray();
        var parts = List("parts");
        lists = List("lists").Select(l => l.Split(':')).ToDictionary(l => l[0], l => int.Parse(l[1]));
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasScaler>();
        var panels = Child(canvas.transform, "_panels");
        foreach (var name in List("panels")) AddParts(Child(panels, name), parts);
        var grids = Child(canvas.transform, "_grids");
        foreach (var line in List("grids"))
        {
            var name = line.Split(':');
            var grid = Child(grids, "GRID_" + name[0]);
            grid.gameObject.AddComponent<GridLayoutGroup>();
            for (var i = 0; i < (name.Length > 1 ? int.Parse(name[1]) : 20); i++) AddParts(Child(grid, "entry" + i), parts);
        }
        foreach (var name in List("rscGrids"))
        {
            var grid = Child(grids, "GRID_" + name);
            foreach (var rscName in Enum.GetNames(typeof(BaseRsc))) AddParts(Child(grid, rscName), parts);
        }
        var sprites = Child(canvas.transform, "DICT_SPRITE");
        foreach (var name in List("sprites")) Child(sprites, name);
        var other = Child(canvas.transform, "DICT_OTHER");
        var book = Child(other, "book");
        for (var i = 0; i < int.Parse(List("books")[0]); i++) Child(book, i.ToString()).gameObject.AddComponent<Image>();
        var colors = List("colors");
        var color = Child(other, "color");
        for (var i = 0; i < colors.Length; i++) Child(color, colors[i]).gameObject.AddComponent<Image>().color = new Color(i / (float)colors.Length, 0.5f, 1f);
        var rsc = Child(other, "rsc");
        foreach (var name in Enum.GetNames(typeof(BaseRsc))) Child(rsc, name).gameObject.AddComponent<Image>();
        Child(other, "inputStr");
        foreach (var o in List("offsets").Select(o => o.Split(':')))
            Child(canvas.transform, "_" + string.Concat(Enumerable.Range(0, int.Parse(o[1])).Select(i => "<a," + i + ">")) + o[0]);
        return canvas;
    }

    static System.Collections.Generic.Dictionary<string, int> lists;

    static void AddParts(Transform parent, string[] parts)
    {
        parent.gameObject.AddComponent<Image>();
        parent.gameObject.AddComponent<Text>();
        foreach (var part in parts)
        {
            var go = Child(parent, "_" + part).gameObject;
            go.AddComponent<Text>();
            go.AddComponent<Image>();
            go.AddComponent<Outline>();
            // The attack pictures are drawn into the rawImg part.
            if (part == "rawImg") go.AddComponent<RawImage>();
            if (lists.TryGetValue(part, out var count))
                for (var i = 0; i < count; i++) Child(go.transform, i.ToString()).gameObject.AddComponent<Image>().gameObject.AddComponent<Text>();
        }
    }

    static Transform Child(Transform parent, string name)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent);
        return go.transform;
    }

    /// <summary>
    /// A character's animator: each layer plays one clip, its time (0 at the start, 1 at the
    /// end) running at the clip's speed; layer 0 is the body, the others the masks. Nothing is
    /// drawn, so the feet are not adjusted and the weapons' contact effects show nothing.
    /// </summary>
    sealed class Layers
    {
        internal readonly Antr antr;
        readonly Dictionary<int, (AnimationClip clip, float time, float at)> layers = new Dictionary<int, (AnimationClip, float, float)>();
        readonly Dictionary<AnimationClip, float> speeds = new Dictionary<AnimationClip, float>();

        internal Layers()
        {
            antr = Antr.Create(Fn<Tuple<AnimationClip, float, int, bool>>(x => Play(x.Item3, x.Item1, 0f)),
                Fn<Tuple<AnimationClip, int, float>>(x => Play(x.Item2, x.Item1, x.Item3)),
                Fn<Tuple<AnimationClip, float, int>>(x => Play(x.Item3, x.Item1, 0f)),
                Fn<int>(layer => layers.Remove(layer)),
                FSharpFunc<int, float>.FromConverter(TimeOf),
                FSharpFunc<AnimationClip, float>.FromConverter(Speed),
                Fn<Tuple<AnimationClip, float>>(x => { foreach (var l in new List<int>(layers.Keys)) Play(l, layers[l].clip, TimeOf(l)); speeds[x.Item1] = x.Item2; }),
                Fn<Unit>(_ => { foreach (var l in new List<int>(layers.Keys)) if (l > 0) layers.Remove(l); }),
                Fn<float>(_ => { }),
                FSharpFunc<Unit, string[]>.FromConverter(_ => layers.Values.Select(l => l.clip.name).ToArray()),
                new Tuple<int, FSharpFunc<Unit, Tuple<float, float>>, FSharpFunc<Tuple<float, float>, Unit>>[0],
                Fn<Tuple<bool, int, bool>>(_ => { }), Fn<Tuple<bool, int, bool>>(_ => { }), Fn<Tuple<bool, int, bool>>(_ => { }), Fn<Tuple<bool, int, bool>>(_ => { }));
        }

        float Now => antr.isUnscaledTime ? Time.unscaledTime : Time.time;
        float Speed(AnimationClip clip) => speeds.TryGetValue(clip, out var s) ? s : 1f;
        void Play(int layer, AnimationClip clip, float time) => layers[layer] = (clip, time, Now);
        float TimeOf(int layer) => layers.TryGetValue(layer, out var l) ? l.time + (Now - l.at) * Speed(l.clip) / l.clip.length : 0f;

        static FSharpFunc<T, Unit> Fn<T>(Action<T> f) =>
            FSharpFunc<T, Unit>.FromConverter(x => { f(x); return null; });
    }
}
