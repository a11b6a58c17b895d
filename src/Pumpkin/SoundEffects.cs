/*
 * Turns game events such as steps, swings, parries, hits and lock picking into sound by picking a
 * random clip from named clip arrays and playing it through one of two pools of AudioSources. The
 * base pool plays dry, and the stone pool puts a stone-corridor reverb on every source. Event
 * methods work out a volume from tuning arrays and flags and route it through playCore, which
 * splits loudness above 1 across several sources. Named one-shot effects and UI effects are scene
 * objects that get replayed by toggling them off and on. All state lives in SoundConfig behind
 * forwarding properties, and init must run before any play call, with UiSfx already assigned.
 */
using System;
using System.Globalization;
using Bootstrap;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
    public static partial class SoundEffects
    {
        /// <summary>
        /// Each property below forwards to SoundConfig, so values set here are the same ones other
        /// code sees there. The array ones are read-only and index-based tuning tables.
        /// </summary>
        public static float[] Params0
        {
            get { return SoundConfig.Params0; }
        }

        public static float[] Params1
        {
            get { return SoundConfig.Params1; }
        }

        public static int[] TestSwordWhoosh
        {
            get { return SoundConfig.TestSwordWhoosh; }
        }

        public static LoopPool<AudioSource> BaseAudioSrc
        {
            get { return SoundConfig.BaseAudioSrc; }
            set { SoundConfig.BaseAudioSrc = value; }
        }

        public static LoopPool<AudioSource> StoneAudioSrc
        {
            get { return SoundConfig.StoneAudioSrc; }
            set { SoundConfig.StoneAudioSrc = value; }
        }

        public static System.Collections.Generic.IDictionary<string, AudioClip[]> SfxArrDict
        {
            get { return SoundConfig.SfxArrDict; }
            set { SoundConfig.SfxArrDict = value; }
        }

        public static System.Collections.Generic.IDictionary<string, LoopPool<GameObject>> SfxDict
        {
            get { return SoundConfig.SfxDict; }
            set { SoundConfig.SfxDict = value; }
        }

        public static System.Collections.Generic.IDictionary<string, GameObject> UiSfxDict
        {
            get { return SoundConfig.UiSfxDict; }
            set { SoundConfig.UiSfxDict = value; }
        }

        public static GameObject UiSfx
        {
            get { return SoundConfig.UiSfx; }
            set { SoundConfig.UiSfx = value; }
        }

        public static void playGo(string name)
        {
            // Unknown names are ignored silently, unlike playSingle, which logs them.
            if (UiSfxDict.ContainsKey(name))
            {
                GameObject go = UiSfxDict[name];
                // Deactivating and then activating the object makes its on-enable behaviour run
                // again, even if it was already active.
                go.SetActive(false);
                go.SetActive(true);
            }
        }

        internal static void playCore(LoopPool<AudioSource> pool, AudioClip clip, float pitch, float volume, float startTime, bool isLoop)
        {
            // The requested volume is scaled by the sfx option, then split into a whole part and a
            // fractional part. For example, 0.8 with an option value of 2 gives 1.6, so one source
            // plays at full volume and a second at 0.6.
            float scaled = volume * OptionValue.sfx();
            float intVol = Mathf.Floor(scaled);
            float volFlt = scaled - intVol;
            // Utils.forDo gets the whole-number part as its count, and each pass takes another
            // pool item at volume 1. Layering sources this way lets loudness go past the 0 to 1
            // range of a single AudioSource.
            Utils.forDo((int)intVol, FSharpFunc<int, Unit>.FromConverter(_ =>
            {
                AudioSource full = pool.NextItem;
                full.clip = clip;
                full.pitch = pitch;
                full.volume = 1f;
                full.time = startTime;
                full.loop = isLoop;
                full.Play();
                return null;
            }));
            // The remainder is skipped when it is exactly zero, so a scaled volume of 2.0 uses two
            // sources and no third, silent one.
            if (volFlt > 0f)
            {
                AudioSource src = pool.NextItem;
                src.clip = clip;
                src.pitch = pitch;
                src.volume = volFlt;
                src.time = startTime;
                src.loop = isLoop;
                src.Play();
            }
        }

        /// <summary>
        /// Plays once from the start of the clip.
        /// </summary>
        public static void play(LoopPool<AudioSource> pool, AudioClip clip, float pitch, float volume)
        {
            playCore(pool, clip, pitch, volume, 0f, false);
        }

        /// <summary>
        /// Loops from the start of the clip until stopAllLoop or some other code stops the source.
        /// </summary>
        public static void playLoop(LoopPool<AudioSource> pool, AudioClip clip, float pitch, float volume)
        {
            playCore(pool, clip, pitch, volume, 0f, true);
        }

        /// <summary>
        /// Entry point with an explicit start offset, where a flag picks the reverb pool or the dry
        /// pool.
        /// </summary>
        public static void cSharpPlay(AudioClip clip, bool isStone, float pitch, float volume, float startTime)
        {
            LoopPool<AudioSource> src = isStone ? StoneAudioSrc : BaseAudioSrc;
            playCore(src, clip, pitch, volume, startTime, false);
        }

        public static void stopAllLoop()
        {
            // Only the stone pool is scanned, so loops started on BaseAudioSrc keep playing.
            // Sources that are not looping are left alone.
            AudioSource[] all = StoneAudioSrc.all;
            Utils.iter<AudioSource>()
                .Invoke(FSharpFunc<AudioSource, Unit>.FromConverter(x =>
                {
                    if (x.loop)
                    {
                        x.Stop();
                    }
                    return null;
                }))
                .Invoke(all);
        }

        public static void keyHole(string name)
        {
            // Every branch reads SfxArrDict[name] directly, so a name with no clip array makes the
            // indexer throw.
            if (string.Equals(name, "jiggle"))
            {
                // The jiggle sound loops on the reverb pool until stopAllLoop stops it.
                playLoop(StoneAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict[name]), 1f, 0.4f);
            }
            else if (string.Equals(name, "lockPickClick"))
            {
                // Clicks play at pitch 5 with a random volume between 0.25 and 0.7 from Utils.rdm.
                playCore(StoneAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict[name]), 5f, Utils.rdm(0.25f, 0.7f), 0f, false);
            }
            else
            {
                float vol;
                if (string.Equals(name, "lockPickEnter"))
                {
                    vol = 0.4f;
                }
                else if (string.Equals(name, "squeek"))
                {
                    vol = Utils.rdm(0.25f, 0.7f);
                }
                else
                {
                    // Any other keyhole name plays at 1.5, which playCore turns into one full
                    // source plus a half-volume one before the option scale.
                    vol = 1.5f;
                }
                play(StoneAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict[name]), 1f, vol);
            }
        }

        public static void walk(string name)
        {
            // The clip key is the name plus "Walk", so the name "stone" reads "stoneWalk".
            play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict[name + "Walk"]), 1f, Params0[13]);
        }

        public static void dashFwd(string name)
        {
            // Dashes and rolls reuse the walk clips. Only the pitch from Params1 and a louder
            // multiple of the walk volume change.
            play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict[name + "Walk"]), Params1[0], Params0[13] * 1.5f);
        }

        public static void dashBwd(string name)
        {
            play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict[name + "Walk"]), Params1[1], Params0[13] * 1.5f);
        }

        public static void roll(string name)
        {
            play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict[name + "Walk"]), Params1[2], Params0[13] * 2.5f);
        }

        public static void draw()
        {
            play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict["draw"]), 1f, Params0[0]);
        }

        public static void parry(bool isFoot, bool isGood)
        {
            // A good parry uses the reverb pool and Params0[1], and any other parry uses the dry
            // pool and the draw volume Params0[0].
            LoopPool<AudioSource> src = isGood ? StoneAudioSrc : BaseAudioSrc;
            float v = isGood ? Params0[1] : Params0[0];
            play(src, Utils.rdmEle<AudioClip>(SfxArrDict["parry"]), 1f, v);
            // A failed parry that is not a foot parry sometimes adds a draw sound, when
            // Utils.chc(0.3f) returns true.
            if (!isFoot && !isGood && Utils.chc(0.3f))
            {
                draw();
            }
        }

        public static void wpWpHit(bool isFootHitSword)
        {
            // A foot hitting a sword uses its own clip and Params0[3]. Any other weapon clash
            // reuses the draw clip at the draw volume, always on the reverb pool.
            string rsc = isFootHitSword ? "footHitSword" : "draw";
            float v = isFootHitSword ? Params0[3] : Params0[0];
            play(StoneAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict[rsc]), 1f, v);
        }

        public static void blood(WeaponType wpTyp, bool isFoot, bool isStab, bool isPerfect)
        {
            // A perfect hit moves every layer to the reverb pool and scales each layer by
            // Params1[4].
            LoopPool<AudioSource> src = isPerfect ? StoneAudioSrc : BaseAudioSrc;
            float bVol2 = isPerfect ? Params1[4] : 1f;
            // The small bone break always plays. The branches below add the flesh layers, with
            // isFoot checked before isStab and both checked before the weapon type.
            play(src, Utils.rdmEle<AudioClip>(SfxArrDict["smallBoneBreak"]), 1f, Params1[5] * bVol2);
            if (isFoot)
            {
                play(src, Utils.rdmEle<AudioClip>(SfxArrDict["footOnFlesh"]), 1f, Params1[6] * bVol2);
            }
            else if (isStab)
            {
                play(src, Utils.rdmEle<AudioClip>(SfxArrDict["daggerOnFlesh"]), 1f, Params1[6] * bVol2 * 1.2f);
                play(src, Utils.rdmEle<AudioClip>(SfxArrDict["blood"]), 1f, Params1[6] * bVol2 * 0.5f);
            }
            else
            {
                // Weapon types not listed here add no flesh layer, so the hit plays only the bone
                // break.
                switch (wpTyp)
                {
                    case WeaponType.Sword:
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["swordOnFlesh"]), 1f, Params1[6] * bVol2 * 1.2f);
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["blood"]), 1f, Params1[6] * bVol2 * 0.7f);
                        break;
                    case WeaponType.Axe:
                    case WeaponType.Axe2:
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["axeOnFlesh"]), 1f, Params1[6] * bVol2 * 1.4f);
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["blood"]), 1f, Params1[6] * bVol2 * 0.7f);
                        break;
                    case WeaponType.Dagger:
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["daggerOnFlesh"]), 1f, Params1[6] * bVol2 * 1.2f);
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["blood"]), 1f, Params1[6] * bVol2 * 0.7f);
                        break;
                    case WeaponType.Foot:
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["footOnFlesh"]), 1f, Params1[6] * bVol2);
                        break;
                    case WeaponType.Shield:
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["awlOnFlesh"]), 1f, Params1[6] * bVol2 * 1.2f);
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["blood"]), 1f, Params1[6] * bVol2 * 0.7f);
                        break;
                    case WeaponType.Shield3:
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["shieldOnFlesh"]), 1f, Params1[6] * bVol2 * 1.3f);
                        break;
                    case WeaponType.Hammer:
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["hammerHitArmor"]), 1f, Params1[6] * bVol2 * 0.4f);
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["blood"]), 1f, Params1[6] * bVol2 * 0.5f);
                        break;
                    case WeaponType.Punch:
                        play(src, Utils.rdmEle<AudioClip>(SfxArrDict["blood"]), 1f, Params1[6] * bVol2);
                        break;
                }
            }
        }

        public static void playSingle(string name)
        {
            // Each entry is a pool built in init, holding the original child and one clone. Taking
            // NextItem before the restart gives the original and the clone the same chance to
            // sound.
            if (SfxDict.ContainsKey(name))
            {
                GameObject go = SfxDict[name].NextItem;
                go.SetActive(false);
                go.SetActive(true);
            }
            else
            {
                // A missing name only writes a debug log with the name and plays nothing.
                Utils.dLog1(":::sfx不存在", name);
            }
        }

        public static System.Collections.Generic.IDictionary<string, float> MetalVolDict
        {
            get { return SoundConfig.MetalVolDict; }
        }

        public static float[] TempMetalVol
        {
            get { return SoundConfig.TempMetalVol; }
        }

        public static void swingWp(Tuple<int, int> swordWhoosh, bool isStab, bool isPerfect, bool isFatal, FSharpOption<Element> element)
        {
            // Item1 picks the metal clip key and Item2 picks the whoosh key. For example, (2, 12)
            // reads "Sword2" and "Whoosh12" with a whoosh scale of 1.5.
            int whooshNum = swordWhoosh.Item2;
            string soundType = "Sword" + swordWhoosh.Item1.ToString(CultureInfo.InvariantCulture);
            string bladeType = "Whoosh" + whooshNum.ToString(CultureInfo.InvariantCulture);
            // Numbers up to 9 get 1.8, 12 gets 1.5, 18 gets 2.0, and every other number gets 1.0.
            float scale = whooshNum <= 9 ? 1.8f
                        : whooshNum == 12 ? 1.5f
                        : whooshNum == 18 ? 2.0f
                        : 1.0f;
            bool whooshTest = SfxArrDict.ContainsKey(bladeType);
            // An F# None option is represented as null, so this test tells whether an element was
            // given.
            bool hasElement = element != null;
            // When a whoosh clip exists, the base swing volume Params0[12] is shared out: the
            // metal layer gets the Params0[6] share here and the whoosh gets 1 minus that share in
            // cWhp.
            float swing = Params0[12] * (whooshTest ? Params0[6] : 1f);
            // The stab factor applies only to the metal layer and never to the whoosh.
            float swingStab = swing * (isStab ? Params0[7] : 1f);
            // Per-clip metal volume from MetalVolDict, with 1 as the default for keys it lacks.
            float metalVolUp = swingStab * (MetalVolDict.ContainsKey(soundType) ? MetalVolDict[soundType] : 1f);
            float cWhp = Params0[12] * (1.0f - Params0[6]) * scale;
            float metalVol = metalVolUp * (hasElement ? Params0[8] : 1f);
            // The metal layer gets an extra 1.5 on top of the element and fatal factors, while
            // whpvol gets only the element and fatal factors.
            float eleFat = metalVol * (isFatal ? Params0[5] : 1f) * 1.5f;
            float whpvol = cWhp * (hasElement ? Params0[8] : 1f) * (isFatal ? Params0[5] : 1f);
            // Either layer is skipped when its key is missing, so a swing can be silent without an
            // exception being thrown.
            if (SfxArrDict.ContainsKey(soundType))
            {
                LoopPool<AudioSource> src = isPerfect ? StoneAudioSrc : BaseAudioSrc;
                // Only the metal layer moves to the reverb pool on a perfect swing, and the whoosh
                // always stays dry.
                play(src, Utils.rdmEle<AudioClip>(SfxArrDict[soundType]), 1f, eleFat);
            }
            if (SfxArrDict.ContainsKey(bladeType))
            {
                play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict[bladeType]), 1f, whpvol);
            }

            if (isFatal)
            {
                playSingle("soulAtk");
            }

            if (hasElement)
            {
                // The element's enum text is used as a single-effect name, so each element needs a
                // child of that name in the single prefab or playSingle logs it as missing.
                playSingle(Utils.enumStr<Element>(element.Value));
            }
        }

        public static void swingFoot(bool isFatal, FSharpOption<Element> element)
        {
            bool hasElement = element != null;
            // The same element and fatal factors as swingWp, applied to the full base swing volume
            // with no whoosh share.
            float footVol1 = Params0[12]
                             * (hasElement ? Params0[8] : 1f)
                             * (isFatal ? Params0[5] : 1f);
            play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict["footWoosh"]), 1f, footVol1);

            if (isFatal)
            {
                playSingle("soulAtk");
            }

            if (hasElement)
            {
                playSingle(Utils.enumStr<Element>(element.Value));
            }
        }

        public static void balZero()
        {
            play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict["balZero"]), 1f, Params0[11]);
        }

        public static void bigBoneBreak()
        {
            play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict["bigBoneBreak"]), 1.0f, Params0[10]);
        }

        /// <summary>
        /// Wraps bigBoneBreak as an F# unit-to-unit function value so it can be passed where F#
        /// code expects one.
        /// </summary>
        internal sealed class BigBoneBreakSfx : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit unitVar0)
            {
                bigBoneBreak();
                return null;
            }
        }

        public static void midBoneBreak()
        {
            play(BaseAudioSrc, Utils.rdmEle<AudioClip>(SfxArrDict["midBoneBreak"]), 1.0f, Params0[10]);
        }

        // The alert and meat sounds are single effects named after their function.
        public static void stabAlert()
        {
            playSingle("stabAlert");
        }

        public static void bashAlert()
        {
            playSingle("bashAlert");
        }

        public static void playMeat()
        {
            playSingle("meat");
        }

        public static void stabStart()
        {
            AudioClip clip = Utils.rdmEle<AudioClip>(SfxArrDict["stabStart"]);
            play(BaseAudioSrc, clip, 1.0f, Params0[0]);
        }

        public static void init()
        {
            // Every pooled source is parented under this one object.
            Transform par = new GameObject("SfxPar").transform;
            // Twenty dry sources. Turning off playOnAwake keeps them silent until playCore sets a
            // clip and calls Play.
            BaseAudioSrc = new LoopPool<AudioSource>(
                Utils.op_DotDotGreater(20, FSharpFunc<int, AudioSource>.FromConverter(_ =>
                {
                    GameObject x = new GameObject();
                    x.transform.SetParent(par);
                    AudioSource y = x.AddComponent<AudioSource>();
                    y.playOnAwake = false;
                    return y;
                })));
            // Twenty sources, each with a StoneCorridor reverb filter on its own object, which
            // gives the stone pool its sound.
            StoneAudioSrc = new LoopPool<AudioSource>(
                Utils.op_DotDotGreater(20, FSharpFunc<int, AudioSource>.FromConverter(_ =>
                {
                    GameObject x = new GameObject();
                    x.transform.SetParent(par);
                    AudioSource y = x.AddComponent<AudioSource>();
                    AudioReverbFilter rev = x.AddComponent<AudioReverbFilter>();
                    rev.reverbPreset = AudioReverbPreset.StoneCorridor;
                    y.playOnAwake = false;
                    return y;
                })));
            Transform arrSfx;
            GameObject singleSfx;
            // Prefabs come either from the "sfx" asset bundle or from the "sfx/arr" and
            // "sfx/single" paths, and both branches produce the same two roots.
            if (CSharpFunc.IsLoadFromAb)
            {
                AssetBundle ab = Utils.loadAb("sfx");
                GameObject a = ab.LoadAsset<GameObject>("arr");
                GameObject b = ab.LoadAsset<GameObject>("single");
                Utils.unload(ab);
                arrSfx = a.transform;
                singleSfx = b;
            }
            else
            {
                arrSfx = CSharpFunc.loadGo.Invoke("sfx/arr").transform;
                singleSfx = CSharpFunc.loadGo.Invoke("sfx/single");
            }
            // Only the single-effect prefab is instantiated, because its children must be scene
            // objects that can be toggled. The arr prefab is read just for its clips.
            Transform singleCopy = UnityEngine.Object.Instantiate<GameObject>(singleSfx).transform;
            // Each child of the arr root becomes a key, by its object name, mapped to the clip
            // array that CSharpFunc.audioClips gets from it.
            SfxArrDict = ExtraTopLevelOperators.CreateDictionary(
                Utils.op_DotDotGreater(arrSfx.childCount, FSharpFunc<int, Tuple<string, AudioClip[]>>.FromConverter(i =>
                {
                    Transform x = arrSfx.GetChild(i);
                    return Tuple.Create(x.name, CSharpFunc.audioClips.Invoke(x.gameObject));
                })));
            SfxDict = ExtraTopLevelOperators.CreateDictionary(
                Utils.op_DotDotGreater(singleCopy.childCount, FSharpFunc<int, Tuple<string, LoopPool<GameObject>>>.FromConverter(i =>
                {
                    GameObject go = singleCopy.GetChild(i).gameObject;
                    // Children start inactive, so the first playSingle activates them instead of
                    // finding them already running.
                    go.SetActive(false);
                    // Each single effect gets the original plus one clone, so it can play twice at
                    // once.
                    GameObject[] ar1 = new GameObject[] { go, UnityEngine.Object.Instantiate<GameObject>(go) };
                    return Tuple.Create(go.name, new LoopPool<GameObject>(ar1));
                })));
            // UiSfx must already be assigned before init, or reading its transform fails.
            Transform root = UiSfx.transform;
            UiSfxDict = ExtraTopLevelOperators.CreateDictionary(
                Utils.op_DotDotGreater(root.childCount, FSharpFunc<int, Tuple<string, GameObject>>.FromConverter(i =>
                {
                    GameObject x = root.GetChild(i).gameObject;
                    x.SetActive(false);
                    return Tuple.Create(x.name, x);
                })));
            // The UI root is activated only after every child has been deactivated, so no UI sound
            // plays during setup.
            UiSfx.SetActive(true);
        }
    }
}
