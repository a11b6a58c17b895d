// Does the engine's part for the game, in place of the Unity player: the scene's named roots (the
// scene itself is not here, so they are blank placeholders unless a Canvas is given), the functions
// that the engine's side of the game hands in through CSharpFunc, and the start component.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Core;
using Pumpkin;
using UnityEngine;

public static class Host
{
    /// <summary>Makes the scene and adds the start component; the first frame starts the game.</summary>
    public static Entry Start(GameObject canvas = null, bool isTrailer = false)
    {
        // The saves go to the documents folder, which .NET gives only where it exists.
        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents"));
        if (canvas == null) PlayerLoop.CreatePlaceholder("Canvas");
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
        var entry = new GameObject("Main").AddComponent<Entry>();
        entry.isTrailer = isTrailer;
        entry.uiSfx = PlayerLoop.CreatePlaceholder("UiSfx");
        entry.heartBeat = PlayerLoop.CreatePlaceholder("HeartBeat");
        return entry;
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
