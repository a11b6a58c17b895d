/*
 * Holds shared audio and effect state as static fields and fills all of it in one static
 * constructor. The constructor sets fixed float and int tables and a sword-name volume table,
 * creates empty LoopPool instances, and sets tasks from Utils.empTask(). Dictionaries, objects and
 * asset bundles start as null and stay null until something else assigns them. It also stores new
 * objects into Pumpkin.FSharpFunc.showLoopFx and Pumpkin.FSharpFunc.bigBoneBreak, so both hooks
 * are set as a side effect of first touching SoundConfig. Three lookup dictionaries are built last
 * by mapping rows of the Pumpkin.Music tables through mapper objects and handing the resulting
 * pairs to F# CreateDictionary.
 */
namespace Bootstrap
{
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Reflection;
    using Pumpkin;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Because the class declares an explicit static constructor, C# runs it exactly once, before
    /// the first read or write of any field here, so no caller can see these fields before their
    /// initial values are set.
    /// </summary>
    internal static class SoundConfig
    {
        /// <summary>
        /// Eight floats, fixed in the static constructor; the array reference is readonly but its
        /// elements can still be overwritten.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly float[] Params;

        /// <summary>
        /// SlashBlood, StabBlood and AroundBlood share one element type: an object, a position and
        /// an F# ref cell holding a Task, so the Task in a pooled entry can be swapped through the
        /// ref's Contents without replacing the tuple.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>> SlashBlood;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>> StabBlood;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>> AroundBlood;

        /// <summary>
        /// Starts as a LoopPool built from an empty array, so it holds no objects until something
        /// fills it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static LoopPool<GameObject> GroundBlood;

        /// <summary>
        /// FxDict and OneDict are set to null in the static constructor, so any lookup needs an
        /// assignment first.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, LoopPool<Tuple<GameObject, Vector3>>> FxDict;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, GameObject> OneDict;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static GameObject HeartBeat;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static Transform Par;

        /// <summary>
        /// AbsorbSoulTask and AbsorbMeatTask start as the value of Utils.empTask() rather than
        /// null.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static Task AbsorbSoulTask;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static Task AbsorbMeatTask;

        /// <summary>
        /// Fourteen floats; for example index 3 is 3f and index 13 is 2f.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly float[] Params0;

        /// <summary>
        /// Seven floats, ranging from 0.5f at index 5 to 1.9f at index 3.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly float[] Params1;

        /// <summary>
        /// Two ints, both 1.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly int[] TestSwordWhoosh;

        /// <summary>
        /// BaseAudioSrc and StoneAudioSrc start as pools over empty AudioSource arrays.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static LoopPool<AudioSource> BaseAudioSrc;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static LoopPool<AudioSource> StoneAudioSrc;

        /// <summary>
        /// SfxArrDict, SfxDict, UiSfxDict and UiSfx are all null after the static constructor.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, AudioClip[]> SfxArrDict;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, LoopPool<GameObject>> SfxDict;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, GameObject> UiSfxDict;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static GameObject UiSfx;

        /// <summary>
        /// Read-only map from six sword names to floats, for example "Sword3" maps to 2f and
        /// "Sword13" to 0.5f; a name not in the table has no entry here.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, float> MetalVolDict;

        /// <summary>
        /// Single-element array holding 0.6f; since the array itself is mutable, index 0 can be
        /// changed while the readonly reference stays fixed.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly float[] TempMetalVol;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static AudioSource AudioSrc;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static Task PlayTask;

        /// <summary>
        /// Starts as an empty, writable Dictionary, unlike the F# dictionaries below.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static Dictionary<string, AudioClip> ClipDict;

        /// <summary>
        /// Empty list at startup; the field is readonly but the list can still grow and shrink.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly List<string> AbNames;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static AudioClip OssuaryClip;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static AudioClip MainTitleClip;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static AudioClip EndStoryClip;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static AudioClip NormalEndStoryClip;

        /// <summary>
        /// Seven rows, each a key such as "hall" followed by three (track name, float) pairs.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>[] Datas0;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly Tuple<string, float>[] Datas1;

        /// <summary>
        /// Four rows of (key, track name, float), for example ("fountain", "Fountain_Audio", 0.7f).
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly Tuple<string, string, float>[] Datas3;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly Tuple<string, float>[] Data4;

        /// <summary>
        /// Built in the static constructor from Pumpkin.Music.Datas0, keyed by the first string of
        /// each mapped row.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, Tuple<string, string, string>> MapDict;

        /// <summary>
        /// Built from Pumpkin.Music.Datas3 through AmbienceMapper, mapping one string to another.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, string> PropDict;

        /// <summary>
        /// Combines four sources into one name-to-float lookup; see the static constructor for the
        /// order.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, float> VolumeDict;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static Task MainTitleTask;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static AssetBundle SkillBundle;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static Dictionary<string, LoopPool<SkillGo>> SkillGoDict;

        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static Transform SkillParent;

        /// <summary>
        /// Has no initializer, so it starts at the int default of 0.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal static int Counter;

        /// <summary>
        /// Runs once per application domain before the first use of SoundConfig; every assignment
        /// below happens in that single pass, in source order.
        /// </summary>
        static SoundConfig()
        {
            // Builds the eight-element Params table one index at a time; the local's name is only
            // a local name.
            float[] fadeTimes = new float[8];
            fadeTimes[0] = 0.02f;
            fadeTimes[1] = 0.45f;
            fadeTimes[2] = 0.1f;
            fadeTimes[3] = 1.3f;
            fadeTimes[4] = 0.1f;
            fadeTimes[5] = 0.2f;
            fadeTimes[6] = 1f;
            fadeTimes[7] = 1.1f;
            Params = fadeTimes;
            // Each pool gets its own zero-length array, so all four blood pools start empty and
            // share no backing array.
            SlashBlood = new LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>>(new Tuple<GameObject, Vector3, FSharpRef<Task>>[0]);
            StabBlood = new LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>>(new Tuple<GameObject, Vector3, FSharpRef<Task>>[0]);
            AroundBlood = new LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>>(new Tuple<GameObject, Vector3, FSharpRef<Task>>[0]);
            GroundBlood = new LoopPool<GameObject>(new GameObject[0]);
            FxDict = null;
            OneDict = null;
            HeartBeat = null;
            Par = null;
            // Sets a static hook on another type, so creating a LoopFxFactory depends on
            // SoundConfig being initialized first.
            Pumpkin.FSharpFunc.showLoopFx = new Pumpkin.EffectPlayer.LoopFxFactory();
            AbsorbSoulTask = Utils.empTask();
            AbsorbMeatTask = Utils.empTask();
            // Fills the fourteen-element Params0 table; several indices repeat values, for example
            // 1.5f at 2, 7 and 11.
            float[] effectDurations = new float[14];
            effectDurations[0] = 2f;
            effectDurations[1] = 2.5f;
            effectDurations[2] = 1.5f;
            effectDurations[3] = 3f;
            effectDurations[4] = 0.4f;
            effectDurations[5] = 0.5f;
            effectDurations[6] = 0.6f;
            effectDurations[7] = 1.5f;
            effectDurations[8] = 0.4f;
            effectDurations[9] = 1.8f;
            effectDurations[10] = 2f;
            effectDurations[11] = 1.5f;
            effectDurations[12] = 2.5f;
            effectDurations[13] = 2f;
            Params0 = effectDurations;
            // Fills the seven-element Params1 table, for example index 0 is 1f and index 6 is
            // 1.8f.
            float[] effectScales = new float[7];
            effectScales[0] = 1f;
            effectScales[1] = 0.8f;
            effectScales[2] = 0.6f;
            effectScales[3] = 1.9f;
            effectScales[4] = 0.9f;
            effectScales[5] = 0.5f;
            effectScales[6] = 1.8f;
            Params1 = effectScales;
            // Both entries of the two-element TestSwordWhoosh table are 1.
            int[] repeatCounts = new int[2];
            repeatCounts[0] = 1;
            repeatCounts[1] = 1;
            TestSwordWhoosh = repeatCounts;
            BaseAudioSrc = new LoopPool<AudioSource>(new AudioSource[0]);
            StoneAudioSrc = new LoopPool<AudioSource>(new AudioSource[0]);
            SfxArrDict = null;
            SfxDict = null;
            UiSfxDict = null;
            UiSfx = null;
            // Each pair is (sword name, float); CreateDictionary on the next line turns these six
            // pairs into MetalVolDict.
            Tuple<string, float>[] swordVolumeEntries = new Tuple<string,float>[]{new Tuple<string, float>("Sword12", 0.6f), new Tuple<string, float>("Sword13", 0.5f), new Tuple<string, float>("Sword14", 0.6f), new Tuple<string, float>("Sword15", 0.7f), new Tuple<string, float>("Sword10", 1.5f), new Tuple<string, float>("Sword3", 2f)};
            // F# CreateDictionary builds a read-only IDictionary, so MetalVolDict cannot take new
            // entries after this point.
            IDictionary<string, float> swordVolumes = ExtraTopLevelOperators.CreateDictionary<string, float>(swordVolumeEntries);
            MetalVolDict = swordVolumes;
            float[] defaultVolumes = new float[1];
            defaultVolumes[0] = 0.6f;
            TempMetalVol = defaultVolumes;
            // Like showLoopFx above, this static hook on Pumpkin.FSharpFunc is set only when
            // SoundConfig's constructor runs.
            Pumpkin.FSharpFunc.bigBoneBreak = new Pumpkin.SoundEffects.BigBoneBreakSfx();
            AudioSrc = null;
            PlayTask = Utils.empTask();
            // The four named clips below stay null here; only ClipDict and AbNames get empty
            // collections.
            ClipDict = new Dictionary<string, AudioClip>();
            List<string> loadedClipNames = new List<string>();
            AbNames = loadedClipNames;
            OssuaryClip = null;
            MainTitleClip = null;
            EndStoryClip = null;
            NormalEndStoryClip = null;
            // Seven rows; each holds one key and then three (name, float) pairs, so a row always
            // carries exactly three track slots.
            Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>[] levelMusicTracks = new Tuple<string,Tuple<string, float>,Tuple<string, float>,Tuple<string, float>>[7];
            levelMusicTracks[0] = new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("hall", new Tuple<string, float>("Action_1_Loop", 2f), new Tuple<string, float>("Action_3_Loop", 2f), new Tuple<string, float>("Retribution (Loop)", 1f));
            levelMusicTracks[1] = new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("prison", new Tuple<string, float>("9. Crimson Hell", 2.2f), new Tuple<string, float>("Age_of_Darkness__1_Min_Loop_Choir", 2.2f), new Tuple<string, float>("6. Seven Eyes", 2.2f));
            levelMusicTracks[2] = new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("library", new Tuple<string, float>("1. Fallens", 2.2f), new Tuple<string, float>("10. Wrong Path", 2.2f), new Tuple<string, float>("04-Caravan", 2.2f));
            levelMusicTracks[3] = new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("graveyard", new Tuple<string, float>("Revenge_of_the_Night_Stalker__40s_Loop", 2f), new Tuple<string, float>("Intruder Detected Loop", 2f), new Tuple<string, float>("Blitzkrieg (Loop)", 1f));
            levelMusicTracks[4] = new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("court", new Tuple<string, float>("6. Dungeon", 2.2f), new Tuple<string, float>("Battles - FIGHT - A", 1.5f), new Tuple<string, float>("Howling Army - 60 second loop", 1.5f));
            // The caveRoom row uses "Action_8_Loop" with 2f in all three slots, and hall2 repeats
            // "Battles - The Arrival - B" in its first two slots.
            levelMusicTracks[5] = new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("caveRoom", new Tuple<string, float>("Action_8_Loop", 2f), new Tuple<string, float>("Action_8_Loop", 2f), new Tuple<string, float>("Action_8_Loop", 2f));
            levelMusicTracks[6] = new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("hall2", new Tuple<string, float>("Battles - The Arrival - B", 1.8f), new Tuple<string, float>("Battles - The Arrival - B", 1.8f), new Tuple<string, float>("Action_4_Loop", 2f));
            Datas0 = levelMusicTracks;
            // Three (name, float) pairs, for example ("Tactical War Loop", 2.2f).
            Tuple<string, float>[] battleTracks = new Tuple<string, float>[3];
            battleTracks[0] = new Tuple<string, float>("Epic Battle #1 (Looped)", 1.2f);
            battleTracks[1] = new Tuple<string, float>("Epic Battle #9 (Looped)", 1.2f);
            battleTracks[2] = new Tuple<string, float>("Tactical War Loop", 2.2f);
            Datas1 = battleTracks;
            Tuple<string, string, float>[] locationAmbience = new Tuple<string,string,float>[4];
            locationAmbience[0] = new Tuple<string, string, float>("fountain", "Fountain_Audio", 0.7f);
            locationAmbience[1] = new Tuple<string, string, float>("jesus", "GregorianChant_Loop", 0.8f);
            locationAmbience[2] = new Tuple<string, string, float>("maria", "Holy_Loop", 0.8f);
            locationAmbience[3] = new Tuple<string, string, float>("bloodAltar", "Ritual_Loop", 0.8f);
            Datas3 = locationAmbience;
            // Three (name, float) pairs; the last one carries 1.48f.
            Tuple<string, float>[] tensionTracks = new Tuple<string,float>[3];
            tensionTracks[0] = new Tuple<string, float>("Mystic Atmos - Dungeon mist - loop", 1f);
            tensionTracks[1] = new Tuple<string, float>("Ominous (Long Loop)", 1f);
            tensionTracks[2] = new Tuple<string, float>("Battles - On The Horizon - A", 1.48f);
            Data4 = tensionTracks;
            // Reads Pumpkin.Music.Datas0, not this class's Datas0, and maps each four-part row
            // through LevelMusicMapper into a (key, three strings) pair ready for
            // CreateDictionary.
            Tuple<string, Tuple<string, string, string>>[] levelMusicEntries = Utils.op_BarGreaterGreater<Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>, Tuple<string, Tuple<string, string, string>>>(Pumpkin.Music.Datas0, new Pumpkin.Music.LevelMusicMapper());
            IDictionary<string, Tuple<string, string, string>> levelMusicByName = ExtraTopLevelOperators.CreateDictionary<string, Tuple<string, string, string>>(levelMusicEntries);
            MapDict = levelMusicByName;
            // Each row of Datas3 is mapped to a pair of strings.
            Tuple<string, string>[] ambienceEntries = Utils.op_BarGreaterGreater<Tuple<string, string, float>, Tuple<string, string>>(Pumpkin.Music.Datas3, new Pumpkin.Music.AmbienceMapper());
            // The mapped pairs become PropDict, a read-only map from the first string to the
            // second.
            IDictionary<string, string> ambienceByName = ExtraTopLevelOperators.CreateDictionary<string, string>(ambienceEntries);
            PropDict = ambienceByName;
            // Reads from the inside out: TrackSelector turns each Pumpkin.Music.Datas0 row into an
            // array of (name, float), Utils.join flattens those arrays into one, and ++ then
            // appends Pumpkin.Music.Datas1, the Datas3 rows mapped by TrackMapper, and finally
            // Pumpkin.Music.Data4, in that order.
            Tuple<string, float>[] trackVolumeEntries = Utils.op_PlusPlus<Tuple<string, float>>(Utils.op_PlusPlus<Tuple<string, float>>(Utils.op_PlusPlus<Tuple<string, float>>(Utils.join<Tuple<string, float>>(Utils.op_BarGreaterGreater<Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>, Tuple<string, float>[]>(Pumpkin.Music.Datas0, new Pumpkin.Music.TrackSelector())), Pumpkin.Music.Datas1), Utils.op_BarGreaterGreater<Tuple<string, string, float>, Tuple<string, float>>(Pumpkin.Music.Datas3, new Pumpkin.Music.TrackMapper())), Pumpkin.Music.Data4);
            // All the collected (name, float) pairs go into one read-only dictionary.
            IDictionary<string, float> trackVolumes = ExtraTopLevelOperators.CreateDictionary<string, float>(trackVolumeEntries);
            VolumeDict = trackVolumes;
            // MainTitleTask is set last among the tasks, again from Utils.empTask(); SkillBundle,
            // SkillGoDict and SkillParent remain null.
            MainTitleTask = Utils.empTask();
            SkillBundle = null;
            SkillGoDict = null;
            SkillParent = null;
        }
    }
}
