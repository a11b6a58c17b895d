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

        void Start()
        {
            SoundEffects.UiSfx = uiSfx;
            // A character's animations: each clip of its animator on the base layer, typed by the
            // clip's animation events.
            CSharpFunc.aniObjs = Microsoft.FSharp.Core.FSharpFunc<GameObject, System.Tuple<AniObj[], AvatarMask[], System.Tuple<AniObj, string>[]>>.FromConverter(go =>
                System.Tuple.Create(System.Array.ConvertAll(go.GetComponent<Animator>().runtimeAnimatorController.animationClips,
                    clip => AniObj.CreateFromClips(new[] { clip }, new[] { 0 }, System.Tuple.Create(Vector3.zero, Quaternion.identity), null, false)),
                    new AvatarMask[0], new System.Tuple<AniObj, string>[0]));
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
    }
}
