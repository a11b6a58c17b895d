namespace Pumpkin
{
    using UnityEngine;

    /// <summary>
    /// The component that the game's scene holds: it starts the game, or the trailer camera mode,
    /// and runs the task managers every frame.
    /// </summary>
    public class Entry : MonoBehaviour
    {
        /// <summary>Set in the trailer's scene.</summary>
        public bool isTrailer;
        /// <summary>The scene's object that holds the interface sounds, one child a sound.</summary>
        public GameObject uiSfx;
        /// <summary>The scene's heartbeat, shown when the last body falls.</summary>
        public GameObject heartBeat;

        void Start()
        {
            SoundEffects.UiSfx = uiSfx;
            EffectPlayer.HeartBeat = heartBeat;
            // A character's animations: each clip of its animator on the base layer, typed by the
            // clip's animation events.
            CSharpFunc.aniObjs = Microsoft.FSharp.Core.FSharpFunc<GameObject, System.Tuple<AniObj[], AvatarMask[], System.Tuple<AniObj, string>[]>>.FromConverter(go =>
                System.Tuple.Create(System.Array.ConvertAll(go.GetComponent<Animator>().runtimeAnimatorController.animationClips,
                    clip => AniObj.CreateFromClips(new[] { clip }, new[] { 0 }, System.Tuple.Create(Vector3.zero, Quaternion.identity), null, false)),
                    new AvatarMask[0], new System.Tuple<AniObj, string>[0]));
            CSharpFunc.antr = Microsoft.FSharp.Core.FSharpFunc<System.Tuple<GameObject, AvatarMask[]>, Antr>.FromConverter(_ => new Layers().antr);
            // A sound's clips: those of the audio sources it holds.
            CSharpFunc.audioClips = Microsoft.FSharp.Core.FSharpFunc<GameObject, AudioClip[]>.FromConverter(go =>
                System.Array.ConvertAll(go.GetComponentsInChildren<AudioSource>(true), src => src.clip));
            if (isTrailer) Trailer.Run(); else Main.startCore(true);
        }

        void Update()
        {
            TaskMgrMod.TaskUpd.Update();
            TaskMgrMod.TaskArrUpd.Update();
            // The debug keys belong to the test build, and read both fighters.
            if (DistanceLimits.PlatformIdx == 0 && BtlMode.SelfChr != null && BtlMode.TarChr != null) Main.testUpdf();
        }

        void LateUpdate()
        {
            TaskMgrMod.TaskLateUpd.Update();
            TaskMgrMod.TaskArrLateUpd.Update();
        }

        /// <summary>
        /// A character's animator: each layer plays one clip, its time (0 at the start, 1 at the
        /// end) running at the clip's speed; layer 0 is the body, the others the masks.
        /// </summary>
        sealed class Layers
        {
            internal readonly Antr antr;
            readonly System.Collections.Generic.Dictionary<int, (AnimationClip clip, float time, float at)> layers = new System.Collections.Generic.Dictionary<int, (AnimationClip, float, float)>();
            readonly System.Collections.Generic.Dictionary<AnimationClip, float> speeds = new System.Collections.Generic.Dictionary<AnimationClip, float>();

            internal Layers()
            {
                antr = Antr.Create(Fn<System.Tuple<AnimationClip, float, int, bool>>(x => Play(x.Item3, x.Item1, 0f)),
                    Fn<System.Tuple<AnimationClip, int, float>>(x => Play(x.Item2, x.Item1, x.Item3)),
                    Fn<System.Tuple<AnimationClip, float, int>>(x => Play(x.Item3, x.Item1, 0f)),
                    Fn<int>(layer => layers.Remove(layer)),
                    Microsoft.FSharp.Core.FSharpFunc<int, float>.FromConverter(TimeOf),
                    Microsoft.FSharp.Core.FSharpFunc<AnimationClip, float>.FromConverter(Speed),
                    Fn<System.Tuple<AnimationClip, float>>(x => { foreach (var l in new System.Collections.Generic.List<int>(layers.Keys)) Play(l, layers[l].clip, TimeOf(l)); speeds[x.Item1] = x.Item2; }),
                    Fn<Microsoft.FSharp.Core.Unit>(_ => { foreach (var l in new System.Collections.Generic.List<int>(layers.Keys)) if (l > 0) layers.Remove(l); }),
                    Fn<float>(_ => { }),
                    Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, string[]>.FromConverter(_ => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(layers.Values, l => l.clip.name))),
                    new System.Tuple<int, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, System.Tuple<float, float>>, Microsoft.FSharp.Core.FSharpFunc<System.Tuple<float, float>, Microsoft.FSharp.Core.Unit>>[0],
                    Fn<System.Tuple<bool, int, bool>>(_ => { }), Fn<System.Tuple<bool, int, bool>>(_ => { }), Fn<System.Tuple<bool, int, bool>>(_ => { }), Fn<System.Tuple<bool, int, bool>>(_ => { }));
            }

            float Now => antr.isUnscaledTime ? Time.unscaledTime : Time.time;
            float Speed(AnimationClip clip) => speeds.TryGetValue(clip, out var s) ? s : 1f;
            void Play(int layer, AnimationClip clip, float time) => layers[layer] = (clip, time, Now);
            float TimeOf(int layer) => layers.TryGetValue(layer, out var l) ? l.time + (Now - l.at) * Speed(l.clip) / l.clip.length : 0f;

            static Microsoft.FSharp.Core.FSharpFunc<T, Microsoft.FSharp.Core.Unit> Fn<T>(System.Action<T> f) =>
                Microsoft.FSharp.Core.FSharpFunc<T, Microsoft.FSharp.Core.Unit>.FromConverter(x => { f(x); return null; });
        }
    }
}
