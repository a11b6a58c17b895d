/*
 * Exposes a set of F#-callable function slots whose storage lives in Bootstrap.SkillDelegates,
 * plus many nested FSharpFunc implementations that ignore their input and return unit, zero, one,
 * true, false, a new GameObject or empty arrays. Every property getter reads, and every setter
 * writes, the same-named static member of Bootstrap.SkillDelegates. This class therefore keeps no
 * state of its own, and an assignment made here is seen by any code that reads
 * Bootstrap.SkillDelegates directly, and the other way round. Each nested class has the exact
 * signature of one of the slots, or of one parameter of Antr.Create, so an instance can be stored
 * in that slot or passed there. Several nested classes are identical apart from their names.
 */
namespace Pumpkin
{
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Runtime.CompilerServices;

/// <summary>
/// The Module flag makes F# code treat this static class as a module, so F# refers to its members
/// as CSharpFunc.pause and so on with no instance. Being static, it cannot be instantiated from C#
/// either.
/// </summary>
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class CSharpFunc
{
    /// <summary>
    /// Art is loaded from asset bundles; false would load it through loadGo instead.
    /// </summary>
    public const bool IsLoadFromAb = true;

    /// <summary>
    /// The slot takes F# unit and returns unit. Because unit is represented by null, C# callers
    /// invoke it as pause.Invoke(null). The same shape is shared by setLock, onLockpickBroke and
    /// onLockOpen, and NoOpUnitAction is one class that fits it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> pause
    {
        // Returns whatever function reference Bootstrap.SkillDelegates.pause holds at the moment
        // of the call. A caller that keeps the returned function goes on using the old one after a
        // later set.
        get
        {
            return global::Bootstrap.SkillDelegates.pause;
        }
        // Replaces the shared slot for every reader, including code that uses
        // Bootstrap.SkillDelegates directly. Nothing here rejects null, so after assigning null a
        // later pause.Invoke throws NullReferenceException at the call site.
        set
        {
            global::Bootstrap.SkillDelegates.pause = value;
        }
    }

    /// <summary>
    /// Maps a GameObject to an AnimationClip array. EmptyClipsProvider has this signature and
    /// answers every object, null included, with a zero-length array.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::UnityEngine.AnimationClip[]> clips
    {
        // Like every getter in this class, this reads the slot afresh on each access instead of
        // caching it.
        get
        {
            return global::Bootstrap.SkillDelegates.clips;
        }
        set
        {
            global::Bootstrap.SkillDelegates.clips = value;
        }
    }

    /// <summary>
    /// Takes a string and returns unit. NoOpStringAction, NoOpStringConsumer, NoOpStringSink,
    /// NoOpStringReceiver and NoOpStringCallback fit this shape, as do the slots loadVideo,
    /// setEquip, setAo and setAchieve.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit> playGif
    {
        get
        {
            return global::Bootstrap.SkillDelegates.playGif;
        }
        set
        {
            global::Bootstrap.SkillDelegates.playGif = value;
        }
    }

    /// <summary>
    /// Takes one System.Tuple holding a GameObject and an AvatarMask array, and returns an Antr. C#
    /// callers must pack both values, as in antr.Invoke(Tuple.Create(go, masks)).
    /// BuildAntrFromClipGroup has this signature.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.GameObject, global::UnityEngine.AvatarMask[]>, global::Pumpkin.Antr> antr
    {
        get
        {
            return global::Bootstrap.SkillDelegates.antr;
        }
        set
        {
            global::Bootstrap.SkillDelegates.antr = value;
        }
    }

    /// <summary>
    /// Maps a GameObject to a triple of an AniObj array, an AvatarMask array, and an array of
    /// AniObj and string pairs. EmptyAniObjsProvider fits this shape and returns three empty
    /// arrays.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::System.Tuple<global::Pumpkin.AniObj[], global::UnityEngine.AvatarMask[], global::System.Tuple<global::Pumpkin.AniObj, string>[]>> aniObjs
    {
        get
        {
            return global::Bootstrap.SkillDelegates.aniObjs;
        }
        set
        {
            global::Bootstrap.SkillDelegates.aniObjs = value;
        }
    }

    /// <summary>
    /// Takes a float and returns unit. It is one of 15 slots with this float-to-unit signature,
    /// together with setCamDarkValue, setCamBlur, setMotionBlur, setSaturation, setSaturationUi,
    /// setExposure, setCamPaint, setChurchMusicVolume, setUiPaint, setBloom, setFlare,
    /// setOpenPressure, setLockPickPressure and setBreakTimeCounter.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setCamOfstValue
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setCamOfstValue;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setCamOfstValue = value;
        }
    }

    /// <summary>
    /// Takes a bool and returns unit. It shares that signature with switchCamDark, switchCamBlur,
    /// switchCamPaint, switchCtaa, switchChurchMusic, switchUiPaint and switchFlare.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> switchCamOfst
    {
        get
        {
            return global::Bootstrap.SkillDelegates.switchCamOfst;
        }
        set
        {
            global::Bootstrap.SkillDelegates.switchCamOfst = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot kept apart from switchCamDark. Setting a value here and switching there
    /// are independent calls that go to two different stored functions.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setCamDarkValue
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setCamDarkValue;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setCamDarkValue = value;
        }
    }

    /// <summary>
    /// A bool-to-unit slot. Any of NoOpBoolAction, NoOpBoolSink, NoOpBoolFlag, NoOpBoolConsumer,
    /// NoOpBoolReceiver, NoOpBoolHandler, NullBoolAction, NoOpBoolSink2 or NoOpBoolTarget can be
    /// stored in it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> switchCamDark
    {
        get
        {
            return global::Bootstrap.SkillDelegates.switchCamDark;
        }
        set
        {
            global::Bootstrap.SkillDelegates.switchCamDark = value;
        }
    }

    /// <summary>
    /// The only slot taking a CamShakeTyp. NoOpShakeTypeAction is the matching nested class.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<CamShakeTyp, global::Microsoft.FSharp.Core.Unit> shakeCam
    {
        get
        {
            return global::Bootstrap.SkillDelegates.shakeCam;
        }
        set
        {
            global::Bootstrap.SkillDelegates.shakeCam = value;
        }
    }

    /// <summary>
    /// The only slot taking a UnityEngine.Color on its own. NoOpColorAction matches it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.Color, global::Microsoft.FSharp.Core.Unit> setAtkGridCamCol
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setAtkGridCamCol;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setAtkGridCamCol = value;
        }
    }

    /// <summary>
    /// A bool-to-unit slot. Reading it twice may give two different functions if a set happens in
    /// between.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> switchCamBlur
    {
        get
        {
            return global::Bootstrap.SkillDelegates.switchCamBlur;
        }
        set
        {
            global::Bootstrap.SkillDelegates.switchCamBlur = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot. Whether any value is clamped or rejected depends on the function
    /// stored here, not on this property.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setCamBlur
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setCamBlur;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setCamBlur = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot that forwards to Bootstrap.SkillDelegates.setMotionBlur.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setMotionBlur
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setMotionBlur;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setMotionBlur = value;
        }
    }

    /// <summary>
    /// Takes a float and returns unit. It is kept separate from setSaturationUi, so updating one
    /// does not affect the other.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setSaturation
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setSaturation;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setSaturation = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot distinct from setSaturation.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setSaturationUi
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setSaturationUi;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setSaturationUi = value;
        }
    }

    /// <summary>
    /// The setter half of a pair with getExposure. The two are independent slots, so a value read
    /// back through getExposure only follows setExposure if the stored functions share state.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setExposure
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setExposure;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setExposure = value;
        }
    }

    /// <summary>
    /// Takes unit and returns a float. ZeroUnitToFloat, ZeroUnitScalarProvider and ZeroUnitProvider
    /// fit it and return 0. The same shape is used by getCamPaint and getBreakTimeCounter.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, float> getExposure
    {
        get
        {
            return global::Bootstrap.SkillDelegates.getExposure;
        }
        set
        {
            global::Bootstrap.SkillDelegates.getExposure = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot paired by name with getCamPaint and switchCamPaint. All three are
    /// separate stored functions.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setCamPaint
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setCamPaint;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setCamPaint = value;
        }
    }

    /// <summary>
    /// Unit-to-float reader. As with getExposure, the value it returns is only linked to
    /// setCamPaint through whatever the stored functions share.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, float> getCamPaint
    {
        get
        {
            return global::Bootstrap.SkillDelegates.getCamPaint;
        }
        set
        {
            global::Bootstrap.SkillDelegates.getCamPaint = value;
        }
    }

    /// <summary>
    /// A bool-to-unit slot forwarding to Bootstrap.SkillDelegates.switchCamPaint.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> switchCamPaint
    {
        get
        {
            return global::Bootstrap.SkillDelegates.switchCamPaint;
        }
        set
        {
            global::Bootstrap.SkillDelegates.switchCamPaint = value;
        }
    }

    /// <summary>
    /// A bool-to-unit slot forwarding to Bootstrap.SkillDelegates.switchCtaa.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> switchCtaa
    {
        get
        {
            return global::Bootstrap.SkillDelegates.switchCtaa;
        }
        set
        {
            global::Bootstrap.SkillDelegates.switchCtaa = value;
        }
    }

    /// <summary>
    /// Bool-to-unit slot kept separate from setChurchMusicVolume.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> switchChurchMusic
    {
        get
        {
            return global::Bootstrap.SkillDelegates.switchChurchMusic;
        }
        set
        {
            global::Bootstrap.SkillDelegates.switchChurchMusic = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot forwarding to Bootstrap.SkillDelegates.setChurchMusicVolume.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setChurchMusicVolume
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setChurchMusicVolume;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setChurchMusicVolume = value;
        }
    }

    /// <summary>
    /// Given a GameObject, returns a pair of functions: the first takes unit and returns a bool,
    /// the second takes a bool and returns unit. Callers get both from one call, for example var
    /// (get, set) = alphaUi.Invoke(go). BoolToggleFactory has this signature.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>, global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>>> alphaUi
    {
        get
        {
            return global::Bootstrap.SkillDelegates.alphaUi;
        }
        set
        {
            global::Bootstrap.SkillDelegates.alphaUi = value;
        }
    }

    /// <summary>
    /// Maps a GameObject to an AudioClip array. EmptyAudioClipsProvider fits it and allocates a
    /// fresh empty array per call.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::UnityEngine.AudioClip[]> audioClips
    {
        get
        {
            return global::Bootstrap.SkillDelegates.audioClips;
        }
        set
        {
            global::Bootstrap.SkillDelegates.audioClips = value;
        }
    }

    /// <summary>
    /// Maps a string to a GameObject. NewGameObjectFactory has this signature, ignores the string,
    /// and builds a new object each call.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<string, global::UnityEngine.GameObject> loadGo
    {
        get
        {
            return global::Bootstrap.SkillDelegates.loadGo;
        }
        set
        {
            global::Bootstrap.SkillDelegates.loadGo = value;
        }
    }

    /// <summary>
    /// A string-to-unit slot forwarding to Bootstrap.SkillDelegates.loadVideo.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit> loadVideo
    {
        get
        {
            return global::Bootstrap.SkillDelegates.loadVideo;
        }
        set
        {
            global::Bootstrap.SkillDelegates.loadVideo = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot paired by name with switchUiPaint, stored separately.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setUiPaint
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setUiPaint;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setUiPaint = value;
        }
    }

    /// <summary>
    /// A bool-to-unit slot forwarding to Bootstrap.SkillDelegates.switchUiPaint.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> switchUiPaint
    {
        get
        {
            return global::Bootstrap.SkillDelegates.switchUiPaint;
        }
        set
        {
            global::Bootstrap.SkillDelegates.switchUiPaint = value;
        }
    }

    /// <summary>
    /// A string-to-unit slot forwarding to Bootstrap.SkillDelegates.setEquip.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit> setEquip
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setEquip;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setEquip = value;
        }
    }

    /// <summary>
    /// A string-to-unit slot forwarding to Bootstrap.SkillDelegates.setAo.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit> setAo
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setAo;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setAo = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot forwarding to Bootstrap.SkillDelegates.setBloom.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setBloom
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setBloom;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setBloom = value;
        }
    }

    /// <summary>
    /// Takes one tuple of a GameObject and a string. NoOpGameObjectTextAction fits it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.GameObject, string>, global::Microsoft.FSharp.Core.Unit> setCenterText
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setCenterText;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setCenterText = value;
        }
    }

    /// <summary>
    /// Takes one tuple of a GameObject and a bool. NoOpGameObjectFlagAction fits it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.GameObject, bool>, global::Microsoft.FSharp.Core.Unit> rectLerp
    {
        get
        {
            return global::Bootstrap.SkillDelegates.rectLerp;
        }
        set
        {
            global::Bootstrap.SkillDelegates.rectLerp = value;
        }
    }

    /// <summary>
    /// Given a GameObject, returns two functions: one from unit to unit, and one from an int array
    /// to unit. UnitAndIntArrayHandlersFactory fits it and hands back NoOpUnitHandler and
    /// NoOpIntArrayAction.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<int[], global::Microsoft.FSharp.Core.Unit>>> evtObjFuncs
    {
        get
        {
            return global::Bootstrap.SkillDelegates.evtObjFuncs;
        }
        set
        {
            global::Bootstrap.SkillDelegates.evtObjFuncs = value;
        }
    }

    /// <summary>
    /// Takes one tuple of a float, an int and a Color, in that order. NoOpFlareSettingAction fits
    /// it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float, int, global::UnityEngine.Color>, global::Microsoft.FSharp.Core.Unit> setFlareSetting
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setFlareSetting;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setFlareSetting = value;
        }
    }

    /// <summary>
    /// A bool-to-unit slot paired by name with setFlare and setFlareSetting. All three are separate
    /// stored functions.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit> switchFlare
    {
        get
        {
            return global::Bootstrap.SkillDelegates.switchFlare;
        }
        set
        {
            global::Bootstrap.SkillDelegates.switchFlare = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot forwarding to Bootstrap.SkillDelegates.setFlare.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setFlare
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setFlare;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setFlare = value;
        }
    }

    /// <summary>
    /// The only slot that takes a GameObject and returns unit. NoOpGameObjectAction matches it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::Microsoft.FSharp.Core.Unit> setKeyHoleFunc
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setKeyHoleFunc;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setKeyHoleFunc = value;
        }
    }

    /// <summary>
    /// The only slot taking a single int and returning unit. NoOpIntAction, NoOpIntSink and
    /// NoOpIntCallback all fit.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit> resetLock
    {
        get
        {
            return global::Bootstrap.SkillDelegates.resetLock;
        }
        set
        {
            global::Bootstrap.SkillDelegates.resetLock = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot forwarding to Bootstrap.SkillDelegates.setOpenPressure.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setOpenPressure
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setOpenPressure;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setOpenPressure = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot forwarding to Bootstrap.SkillDelegates.setLockPickPressure.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setLockPickPressure
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setLockPickPressure;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setLockPickPressure = value;
        }
    }

    /// <summary>
    /// Takes one tuple of three floats. The order of Item1, Item2 and Item3 is the only thing
    /// telling them apart, so swapping arguments compiles without error. NoOpVectorAction fits.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float, float, float>, global::Microsoft.FSharp.Core.Unit> setLockValue
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setLockValue;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setLockValue = value;
        }
    }

    /// <summary>
    /// A unit-to-unit slot. C# invokes it as setLock.Invoke(null).
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> setLock
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setLock;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setLock = value;
        }
    }

    /// <summary>
    /// A unit-to-float reader paired by name with setBreakTimeCounter. The two slots are stored
    /// separately.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, float> getBreakTimeCounter
    {
        get
        {
            return global::Bootstrap.SkillDelegates.getBreakTimeCounter;
        }
        set
        {
            global::Bootstrap.SkillDelegates.getBreakTimeCounter = value;
        }
    }

    /// <summary>
    /// A float-to-unit slot forwarding to Bootstrap.SkillDelegates.setBreakTimeCounter.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit> setBreakTimeCounter
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setBreakTimeCounter;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setBreakTimeCounter = value;
        }
    }

    /// <summary>
    /// A unit-to-unit slot. Code that wants to run something on this call replaces the stored
    /// function through the setter.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> onLockpickBroke
    {
        get
        {
            return global::Bootstrap.SkillDelegates.onLockpickBroke;
        }
        set
        {
            global::Bootstrap.SkillDelegates.onLockpickBroke = value;
        }
    }

    /// <summary>
    /// A unit-to-unit slot forwarding to Bootstrap.SkillDelegates.onLockOpen.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> onLockOpen
    {
        get
        {
            return global::Bootstrap.SkillDelegates.onLockOpen;
        }
        set
        {
            global::Bootstrap.SkillDelegates.onLockOpen = value;
        }
    }

    /// <summary>
    /// A curried function: Invoke with a GameObject returns a second function, which is then
    /// invoked with an int. For example, fadeUif.Invoke(go).Invoke(1) takes two calls, while F# can
    /// write fadeUif go 1. IntActionFactory fits it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>> fadeUif
    {
        get
        {
            return global::Bootstrap.SkillDelegates.fadeUif;
        }
        set
        {
            global::Bootstrap.SkillDelegates.fadeUif = value;
        }
    }
    /// <summary>
    /// Takes one tuple of a GameObject and a Color. NoOpGameObjectColorAction fits it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.GameObject, global::UnityEngine.Color>, global::Microsoft.FSharp.Core.Unit> setUiEftColor
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setUiEftColor;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setUiEftColor = value;
        }
    }

    /// <summary>
    /// A string-to-unit slot forwarding to Bootstrap.SkillDelegates.setAchieve.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit> setAchieve
    {
        get
        {
            return global::Bootstrap.SkillDelegates.setAchieve;
        }
        set
        {
            global::Bootstrap.SkillDelegates.setAchieve = value;
        }
    }

    /// <summary>
    /// Takes unit and returns a bool. AlwaysTrueProvider, AlwaysFalseProvider and NeverTrueProvider
    /// all fit, giving true, false and false respectively.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> isGoat2
    {
        get
        {
            return global::Bootstrap.SkillDelegates.isGoat2;
        }
        set
        {
            global::Bootstrap.SkillDelegates.isGoat2 = value;
        }
    }

    /// <summary>
    /// A unit-to-bool slot, separate from isGoat2. The two can be assigned different functions.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> isGoat4
    {
        get
        {
            return global::Bootstrap.SkillDelegates.isGoat4;
        }
        set
        {
            global::Bootstrap.SkillDelegates.isGoat4 = value;
        }
    }

    /// <summary>
    /// Takes unit and returns unit after passing the argument to Utils.empf. Its signature fits
    /// pause, setLock, onLockpickBroke and onLockOpen.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpUnitAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
        /// <summary>
        /// The constructor is internal, so only this assembly can create instances.
        /// DebuggerNonUserCode makes the debugger step over it, as it does for every constructor
        /// below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpUnitAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit value)
        {
            // The classes below that skip this Utils.empf call differ from their counterparts only
            // in this line.
            Utils.empf<global::Microsoft.FSharp.Core.Unit>(value);
            // F# represents unit as null, so null here is the unit result and not a missing value.
            return null;
        }
    }

    /// <summary>
    /// Ignores its GameObject, so null is accepted. It always returns a zero-length AnimationClip
    /// array, never null.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EmptyClipsProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::UnityEngine.AnimationClip[]>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EmptyClipsProvider()
        {
        }
        public override global::UnityEngine.AnimationClip[] Invoke(global::UnityEngine.GameObject gameObject)
        {
            // ArrayModule.Empty is F#'s Array.empty. Callers can read Length or loop over the
            // result without a null check.
            return global::Microsoft.FSharp.Collections.ArrayModule.Empty<global::UnityEngine.AnimationClip>();
        }
    }

    /// <summary>
    /// Discards its string, including null or an empty string, without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpStringAction : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpStringAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(string x)
        {
            return null;
        }
    }

    /// <summary>
    /// Takes one tuple of an AnimationClip, a float, an int and a bool. It is the first argument
    /// BuildAntrFromClipGroup passes to Antr.Create. For example, Invoke(Tuple.Create(clip, 0.5f,
    /// 2, true)) does nothing beyond the Utils.empf call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpClipSettingsAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.AnimationClip, float, int, bool>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpClipSettingsAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<global::UnityEngine.AnimationClip, float, int, bool> value)
        {
            Utils.empf<global::System.Tuple<global::UnityEngine.AnimationClip, float, int, bool>>(value);
            return null;
        }
    }

    /// <summary>
    /// Its tuple is ordered as clip, int, float, while NoOpClipFloatIntAction uses clip, float,
    /// int. The two are therefore not interchangeable. This one is the second argument to
    /// Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpClipIndexAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.AnimationClip, int, float>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpClipIndexAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<global::UnityEngine.AnimationClip, int, float> value)
        {
            Utils.empf<global::System.Tuple<global::UnityEngine.AnimationClip, int, float>>(value);
            return null;
        }
    }

    /// <summary>
    /// Takes one tuple of a clip, a float and an int. It is the third argument to Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpClipFloatIntAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.AnimationClip, float, int>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpClipFloatIntAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<global::UnityEngine.AnimationClip, float, int> value)
        {
            Utils.empf<global::System.Tuple<global::UnityEngine.AnimationClip, float, int>>(value);
            return null;
        }
    }

    /// <summary>
    /// An int-to-unit action that calls Utils.empf. It is the fourth argument to Antr.Create and
    /// also fits the resetLock slot.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpIntAction : global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpIntAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(int value)
        {
            Utils.empf<int>(value);
            return null;
        }
    }

    /// <summary>
    /// Returns 0 for every index, including negative ones. For example, Invoke(7) and Invoke(-1)
    /// both yield 0.0f. It is the fifth argument to Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ZeroIntToFloat : global::Microsoft.FSharp.Core.FSharpFunc<int, float>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ZeroIntToFloat()
        {
        }
        public override float Invoke(int index)
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// Returns 1.0f for any clip, null included, so a caller multiplying by this value leaves its
    /// input unchanged. It is the sixth argument to Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OneClipToFloat : global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.AnimationClip, float>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal OneClipToFloat()
        {
        }
        public override float Invoke(global::UnityEngine.AnimationClip clip)
        {
            return 1.0f;
        }
    }

    /// <summary>
    /// Takes one tuple of a clip and a float. It is the seventh argument to Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpClipFloatAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.AnimationClip, float>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpClipFloatAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<global::UnityEngine.AnimationClip, float> value)
        {
            Utils.empf<global::System.Tuple<global::UnityEngine.AnimationClip, float>>(value);
            return null;
        }
    }

    /// <summary>
    /// Behaves the same as NoOpUnitAction. It is the eighth argument to Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpUnitFunc : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpUnitFunc()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit value)
        {
            Utils.empf<global::Microsoft.FSharp.Core.Unit>(value);
            return null;
        }
    }

    /// <summary>
    /// A float-to-unit action with a Utils.empf call. It is the ninth argument to Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatAction : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// Returns a new zero-length string array on each call, so two results are never the same
    /// reference. It is the tenth argument to Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EmptyStringArrayProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, string[]>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EmptyStringArrayProvider()
        {
        }
        public override string[] Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return new string[] { };
        }
    }

    /// <summary>
    /// First of four classes with the same bool, int and bool tuple signature. It is the twelfth
    /// argument to Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFlagIndexFlagAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<bool, int, bool>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFlagIndexFlagAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<bool, int, bool> value)
        {
            Utils.empf<global::System.Tuple<bool, int, bool>>(value);
            return null;
        }
    }

    /// <summary>
    /// Same body and signature as NoOpFlagIndexFlagAction. It is the thirteenth argument to
    /// Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFlagPairAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<bool, int, bool>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFlagPairAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<bool, int, bool> value)
        {
            Utils.empf<global::System.Tuple<bool, int, bool>>(value);
            return null;
        }
    }

    /// <summary>
    /// Same body and signature as the two classes above. It is the fourteenth argument to
    /// Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpToggleIntToggleAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<bool, int, bool>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpToggleIntToggleAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<bool, int, bool> value)
        {
            Utils.empf<global::System.Tuple<bool, int, bool>>(value);
            return null;
        }
    }

    /// <summary>
    /// Same body and signature as the three classes above. It is the fifteenth and last argument to
    /// Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpSwitchIndexSwitchAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<bool, int, bool>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpSwitchIndexSwitchAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<bool, int, bool> value)
        {
            Utils.empf<global::System.Tuple<bool, int, bool>>(value);
            return null;
        }
    }

    /// <summary>
    /// Matches the antr slot but never reads its tuple, so the GameObject and masks have no effect.
    /// Every call builds a fresh set of function instances and passes them to Antr.Create.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BuildAntrFromClipGroup : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.GameObject, global::UnityEngine.AvatarMask[]>, global::Pumpkin.Antr>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal BuildAntrFromClipGroup()
        {
        }
        public override global::Pumpkin.Antr Invoke(global::System.Tuple<global::UnityEngine.GameObject, global::UnityEngine.AvatarMask[]> args)
        {
            // The argument order follows Antr.Create's parameters. Arguments one to ten are the
            // classes defined above in order, the eleventh is an empty array of int and
            // getter/setter tuples, and twelve to fifteen are the bool, int and bool actions.
            // Reordering the four same-typed last arguments would still compile.
            return global::Pumpkin.Antr.Create(new global::Pumpkin.CSharpFunc.NoOpClipSettingsAction(), new global::Pumpkin.CSharpFunc.NoOpClipIndexAction(), new global::Pumpkin.CSharpFunc.NoOpClipFloatIntAction(), new global::Pumpkin.CSharpFunc.NoOpIntAction(), new global::Pumpkin.CSharpFunc.ZeroIntToFloat(), new global::Pumpkin.CSharpFunc.OneClipToFloat(), new global::Pumpkin.CSharpFunc.NoOpClipFloatAction(), new global::Pumpkin.CSharpFunc.NoOpUnitFunc(), new global::Pumpkin.CSharpFunc.NoOpFloatAction(), new global::Pumpkin.CSharpFunc.EmptyStringArrayProvider(), new global::System.Tuple<int, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Tuple<float, float>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float, float>, global::Microsoft.FSharp.Core.Unit>>[] { }, new global::Pumpkin.CSharpFunc.NoOpFlagIndexFlagAction(), new global::Pumpkin.CSharpFunc.NoOpFlagPairAction(), new global::Pumpkin.CSharpFunc.NoOpToggleIntToggleAction(), new global::Pumpkin.CSharpFunc.NoOpSwitchIndexSwitchAction());
        }
    }

    /// <summary>
    /// Matches the aniObjs slot and ignores its GameObject argument.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EmptyAniObjsProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::System.Tuple<global::Pumpkin.AniObj[], global::UnityEngine.AvatarMask[], global::System.Tuple<global::Pumpkin.AniObj, string>[]>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EmptyAniObjsProvider()
        {
        }
        public override global::System.Tuple<global::Pumpkin.AniObj[], global::UnityEngine.AvatarMask[], global::System.Tuple<global::Pumpkin.AniObj, string>[]> Invoke(global::UnityEngine.GameObject gameObject)
        {
            // Each call allocates three new empty arrays, so a caller sees Length 0 in all three
            // tuple items and can mutate nothing shared.
            return new global::System.Tuple<global::Pumpkin.AniObj[], global::UnityEngine.AvatarMask[], global::System.Tuple<global::Pumpkin.AniObj, string>[]>(new global::Pumpkin.AniObj[] { }, new global::UnityEngine.AvatarMask[] { }, new global::System.Tuple<global::Pumpkin.AniObj, string>[] { });
        }
    }

    /// <summary>
    /// A float-to-unit action with a Utils.empf call. Any of the 15 float slots can hold it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpScalarAction : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpScalarAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// A bool-to-unit action with a Utils.empf call. Any of the eight bool slots can hold it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpBoolAction : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpBoolAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(bool value)
        {
            Utils.empf<bool>(value);
            return null;
        }
    }

    /// <summary>
    /// Identical in behavior to NoOpScalarAction.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatSink : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatSink()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// Identical in behavior to NoOpBoolAction.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpBoolSink : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpBoolSink()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(bool value)
        {
            Utils.empf<bool>(value);
            return null;
        }
    }

    /// <summary>
    /// Takes a CamShakeTyp, passes it to Utils.empf and returns unit. It fits the shakeCam slot.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpShakeTypeAction : global::Microsoft.FSharp.Core.FSharpFunc<CamShakeTyp, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpShakeTypeAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(CamShakeTyp value)
        {
            Utils.empf<CamShakeTyp>(value);
            return null;
        }
    }

    /// <summary>
    /// Takes a Color, passes it to Utils.empf and returns unit. It fits the setAtkGridCamCol slot.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpColorAction : global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.Color, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpColorAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::UnityEngine.Color value)
        {
            Utils.empf<global::UnityEngine.Color>(value);
            return null;
        }
    }

    /// <summary>
    /// Another bool-to-unit action with a Utils.empf call, the same as NoOpBoolAction.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpBoolFlag : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpBoolFlag()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(bool value)
        {
            Utils.empf<bool>(value);
            return null;
        }
    }

    /// <summary>
    /// Another float-to-unit action with a Utils.empf call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatSetter : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatSetter()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// A float-to-unit action with a Utils.empf call. It has the same body as NoOpFloatSetter.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatConsumer : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatConsumer()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// A float-to-unit action with a Utils.empf call. It differs from NoOpFloatReceiver2, which
    /// skips that call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatReceiver : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatReceiver()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// A float-to-unit action with a Utils.empf call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatHandler : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatHandler()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// A float-to-unit action with a Utils.empf call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatListener : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatListener()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// Returns 0.0f for any call. It fits getExposure, getCamPaint and getBreakTimeCounter.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ZeroUnitToFloat : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, float>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ZeroUnitToFloat()
        {
        }
        public override float Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// A float-to-unit action with a Utils.empf call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatObserver : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatObserver()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// Same behavior as ZeroUnitToFloat: the unit argument is ignored and 0.0f comes back.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ZeroUnitScalarProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, float>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ZeroUnitScalarProvider()
        {
        }
        public override float Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// A bool-to-unit action with a Utils.empf call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpBoolConsumer : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpBoolConsumer()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(bool value)
        {
            Utils.empf<bool>(value);
            return null;
        }
    }

    /// <summary>
    /// A bool-to-unit action with a Utils.empf call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpBoolReceiver : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpBoolReceiver()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(bool value)
        {
            Utils.empf<bool>(value);
            return null;
        }
    }

    /// <summary>
    /// A bool-to-unit action with a Utils.empf call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpBoolHandler : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpBoolHandler()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(bool value)
        {
            Utils.empf<bool>(value);
            return null;
        }
    }

    /// <summary>
    /// A float-to-unit action with a Utils.empf call. It differs from NoOpFloatTarget, which
    /// returns without that call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatTargetA : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatTargetA()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            Utils.empf<float>(value);
            return null;
        }
    }

    /// <summary>
    /// Returns true for every call. It is the reader half of the pair built by BoolToggleFactory
    /// and also fits isGoat2 and isGoat4.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AlwaysTrueProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AlwaysTrueProvider()
        {
        }
        public override bool Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return true;
        }
    }

    /// <summary>
    /// Discards its bool without calling Utils.empf. It is the writer half of the pair built by
    /// BoolToggleFactory.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NullBoolAction : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NullBoolAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(bool flag)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the alphaUi slot. The returned reader and writer share no state: after writing false
    /// through the second function, the first still returns true.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BoolToggleFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>, global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal BoolToggleFactory()
        {
        }
        public override global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>, global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>> Invoke(global::UnityEngine.GameObject gameObject)
        {
            // Each call creates a new pair, so pairs obtained for different GameObjects are
            // distinct objects.
            return new global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>, global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>>(new global::Pumpkin.CSharpFunc.AlwaysTrueProvider(), new global::Pumpkin.CSharpFunc.NullBoolAction());
        }
    }

    /// <summary>
    /// Matches the audioClips slot and ignores its GameObject argument.
    /// </summary>
    [global::System.Serializable]
    internal sealed class EmptyAudioClipsProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::UnityEngine.AudioClip[]>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal EmptyAudioClipsProvider()
        {
        }
        public override global::UnityEngine.AudioClip[] Invoke(global::UnityEngine.GameObject gameObject)
        {
            // Allocates a new zero-length AudioClip array on every call.
            return new global::UnityEngine.AudioClip[] { };
        }
    }

    /// <summary>
    /// Matches the loadGo slot. The string argument is never read, so every name yields the same
    /// kind of empty object.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NewGameObjectFactory : global::Microsoft.FSharp.Core.FSharpFunc<string, global::UnityEngine.GameObject>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NewGameObjectFactory()
        {
        }
        public override global::UnityEngine.GameObject Invoke(string x)
        {
            // Constructing a GameObject in Unity adds it to the active scene. Each call therefore
            // leaves one more object in the scene, and nothing here destroys it.
            return new global::UnityEngine.GameObject();
        }
    }

    /// <summary>
    /// Discards its string without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpStringConsumer : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpStringConsumer()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(string x)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its float without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatSink2 : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatSink2()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float x)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its bool without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpBoolSink2 : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpBoolSink2()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(bool x)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its string without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpStringSink : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpStringSink()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(string x)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its string without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpStringReceiver : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpStringReceiver()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(string x)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its float without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatReceiver2 : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatReceiver2()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float x)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the setCenterText slot.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpGameObjectTextAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.GameObject, string>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpGameObjectTextAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<global::UnityEngine.GameObject, string> tupledArg)
        {
            // The two items are read into locals but never used. Passing a null tuple throws
            // NullReferenceException here, while a tuple holding a null GameObject or string is
            // accepted.
            global::UnityEngine.GameObject target = tupledArg.Item1;
            string text = tupledArg.Item2;
            return null;
        }
    }

    /// <summary>
    /// Matches the rectLerp slot.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpGameObjectFlagAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.GameObject, bool>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpGameObjectFlagAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<global::UnityEngine.GameObject, bool> tupledArg)
        {
            // Reading Item1 and Item2 dereferences the tuple, so a null tuple throws here,
            // although the values themselves go unused.
            global::UnityEngine.GameObject target = tupledArg.Item1;
            bool flag = tupledArg.Item2;
            return null;
        }
    }

    /// <summary>
    /// Takes unit and returns unit without any other call. It is the first function produced by
    /// UnitAndIntArrayHandlersFactory.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpUnitHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpUnitHandler()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return null;
        }
    }

    /// <summary>
    /// Ignores its int array, so null and empty arrays are both accepted. It is the second function
    /// produced by UnitAndIntArrayHandlersFactory.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpIntArrayAction : global::Microsoft.FSharp.Core.FSharpFunc<int[], global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpIntArrayAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(int[] @params)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the evtObjFuncs slot and ignores the GameObject it receives.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UnitAndIntArrayHandlersFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<int[], global::Microsoft.FSharp.Core.Unit>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal UnitAndIntArrayHandlersFactory()
        {
        }
        public override global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<int[], global::Microsoft.FSharp.Core.Unit>> Invoke(global::UnityEngine.GameObject go)
        {
            // Each call builds a new handler pair, so the pairs for different objects are
            // independent instances.
            return new global::System.Tuple<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.FSharpFunc<int[], global::Microsoft.FSharp.Core.Unit>>(new global::Pumpkin.CSharpFunc.NoOpUnitHandler(), new global::Pumpkin.CSharpFunc.NoOpIntArrayAction());
        }
    }

    /// <summary>
    /// Matches the setFlareSetting slot and returns without reading the tuple, so a null tuple is
    /// accepted.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFlareSettingAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float, int, global::UnityEngine.Color>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFlareSettingAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<float, int, global::UnityEngine.Color> setting)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its bool without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpBoolTarget : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpBoolTarget()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(bool flag)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its float without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatTarget : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatTarget()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the setKeyHoleFunc slot and accepts a null GameObject, since it never reads it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpGameObjectAction : global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpGameObjectAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::UnityEngine.GameObject gameObject)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its int without calling Utils.empf. It fits resetLock.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpIntSink : global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpIntSink()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(int value)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its float without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatFilter : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatFilter()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its float without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatGate : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatGate()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the setLockValue slot. The three floats are never read, so a null tuple is accepted.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpVectorAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float, float, float>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpVectorAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<float, float, float> values)
        {
            return null;
        }
    }

    /// <summary>
    /// Takes unit and returns unit without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpUnitSink : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpUnitSink()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return null;
        }
    }

    /// <summary>
    /// Returns 0.0f for every call, like ZeroUnitToFloat.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ZeroUnitProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, float>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ZeroUnitProvider()
        {
        }
        public override float Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return 0.0f;
        }
    }

    /// <summary>
    /// Discards its float without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpFloatCallback : global::Microsoft.FSharp.Core.FSharpFunc<float, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpFloatCallback()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(float value)
        {
            return null;
        }
    }

    /// <summary>
    /// Takes unit and returns unit without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpUnitCallback : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpUnitCallback()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return null;
        }
    }

    /// <summary>
    /// Takes unit and returns unit without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpUnitListener : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpUnitListener()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its int. It is the inner function returned by IntActionFactory.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpIntCallback : global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpIntCallback()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(int value)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the curried fadeUif slot. Invoke with any GameObject returns a new NoOpIntCallback,
    /// so invoking it with go and then 3 ends in a call that does nothing.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IntActionFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::UnityEngine.GameObject, global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IntActionFactory()
        {
        }
        public override global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit> Invoke(global::UnityEngine.GameObject gameObject)
        {
            return new global::Pumpkin.CSharpFunc.NoOpIntCallback();
        }
    }

    /// <summary>
    /// Matches the setUiEftColor slot and never reads the GameObject or Color.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpGameObjectColorAction : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::UnityEngine.GameObject, global::UnityEngine.Color>, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpGameObjectColorAction()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Tuple<global::UnityEngine.GameObject, global::UnityEngine.Color> args)
        {
            return null;
        }
    }

    /// <summary>
    /// Discards its string without calling Utils.empf.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoOpStringCallback : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NoOpStringCallback()
        {
        }
        public override global::Microsoft.FSharp.Core.Unit Invoke(string text)
        {
            return null;
        }
    }

    /// <summary>
    /// Returns false for every call. It fits isGoat2 and isGoat4, and can stand in for the reader
    /// half of an alphaUi pair.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AlwaysFalseProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AlwaysFalseProvider()
        {
        }
        public override bool Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return false;
        }
    }

    /// <summary>
    /// Behaves exactly like AlwaysFalseProvider.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NeverTrueProvider : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NeverTrueProvider()
        {
        }
        public override bool Invoke(global::Microsoft.FSharp.Core.Unit unit)
        {
            return false;
        }
    }
}
}
