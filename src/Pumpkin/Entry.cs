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
