// Stands in for the Unity engine: rendering, sound, animation and the screen. These hold the values
// that the game sets; nothing is drawn or heard.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] shared = { new Material() };
        bool instanced;

        public bool enabled { get; set; } = true;
        public Material[] sharedMaterials { get => (Material[])shared.Clone(); set { shared = (Material[])value.Clone(); instanced = false; } }
        public Material sharedMaterial { get => shared.Length > 0 ? shared[0] : null; set => sharedMaterials = new[] { value }; }

        // The first read gives this renderer its own copies of the materials.
        public Material[] materials
        {
            get
            {
                if (!instanced) { shared = System.Array.ConvertAll(shared, m => m is null ? null : (Material)m.CloneAsset()); instanced = true; }
                return (Material[])shared.Clone();
            }
            set => sharedMaterials = value;
        }
        public Material material { get { var m = materials; return m.Length > 0 ? m[0] : null; } set => sharedMaterial = value; }

        internal override Component CloneFor(GameObject owner)
        {
            var r = (Renderer)base.CloneFor(owner);
            r.instanced = false;
            return r;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Animator : Behaviour
    {
        public AnimatorUpdateMode updateMode { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        // A placeholder answers with a blank child named after the bone; other objects have no rig.
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) => go.placeholder ? transform.Find(humanBoneId.ToString()) : null;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; internal set; } = new AnimationClip[0];
    }

    public class ParticleSystem : Component
    {
        bool useUnscaledTime;

        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public bool useUnscaledTime { get => ps.useUnscaledTime; set => ps.useUnscaledTime = value; }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        // Playing from Play until Stop.
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true and time stays at 0 until Stop, even for a clip that does not loop.
        /// Unity advances time as the clip plays and stops playback when the clip runs out.
        /// </summary>
        public void Play() { isPlaying = true; time = 0f; }
        public void Stop() { isPlaying = false; time = 0f; }
    }

    public class AudioReverbFilter : Behaviour
    {
        public AudioReverbPreset reverbPreset { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1600;
        public static int height { get; private set; } = 900;
        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
    public enum AudioReverbPreset { Off = 0, StoneCorridor = 14 }
    public enum HumanBodyBones
    {
        Hips = 0, LeftLowerLeg = 3, RightLowerLeg = 4, Chest = 8, Head = 10, LeftUpperArm = 13, RightUpperArm = 14,
        LeftLowerArm = 15, RightLowerArm = 16, LeftHand = 17, RightHand = 18, LeftToes = 19, RightToes = 20, UpperChest = 54
    }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
