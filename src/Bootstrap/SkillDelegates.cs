/*
 * Holds the static state that skill and animation code shares, and the small FSharpFunc callback
 * classes that code passes to Utils and SeqModule helpers. The static constructor sets the data
 * dictionaries to null, the clip-name arrays to empty arrays, and every hook field to an instance
 * from Pumpkin.CSharpFunc or ChrTutPannelFunc. Any code may later replace these mutable fields.
 * The nested classes fall into groups: serialization selectors, clip sorting and bucketing,
 * segment intersection and projection, transform lookup by name, collider reset, material fades,
 * element buff timers, altar HP clamping and root rotation. Classes that capture a Character write
 * directly into its bodyStatData, buffGoMap or root transform.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Quotations;
using Microsoft.FSharp.Linq;
using Pumpkin;
using System.Diagnostics;

namespace Bootstrap
{
/// <summary>
/// Every member is an internal static field or a nested class. No instance is ever made, and all
/// shared state lives in the fields below.
/// </summary>
internal static class SkillDelegates
{
  
  /// <summary>
  /// The static constructor sets this to null, so any reader that runs before some other code
  /// assigns it must handle null.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static IDictionary<string,AniInfo> AniInfoByName;
  
  /// <summary>
  /// The static constructor sets this and the next two arrays to empty arrays. Code that iterates
  /// them before they are replaced does nothing and does not fault.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static string[] StabClipNames;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static string[] RotClipNames;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static string[] FlyClipNames;
  
  /// <summary>
  /// The map is two-level: outer name → inner name → (float, jagged array of Vector3 pairs). It
  /// starts null and has no contents until it is assigned elsewhere.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static IDictionary<string,IDictionary<string,Tuple<float,Tuple<UnityEngine.Vector3,UnityEngine.Vector3>[][]>>> AtkVecDataByName;
  
  /// <summary>
  /// The key is a (name, optional name) pair. NameOptionPair builds keys of this shape, and
  /// ToughSkillMatch tests them.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static IDictionary<string,IDictionary<Tuple<string,FSharpOption<string>>,AtkPlus>> AiAtksDict;
  
  /// <summary>
  /// AtkTagDict and AtkTagSpdDict are both set to null by the static constructor, like the other
  /// data maps here.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static IDictionary<string,AtkTag[]> AtkTagDict;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static IDictionary<string,IDictionary<string,Tuple<AtkTag,float,float>>> AtkTagSpdDict;
  /// <summary>
  /// Runs once, before the first use of any member of this class. The static field initializers
  /// further down, such as the rotations, EmptyTaskA and ElementActionMap, run before this body, so
  /// ElementActionMap is already built when the hooks are assigned.
  /// </summary>
  static SkillDelegates()
  {
    string a = AniEvtMod.FileName;
    string b = AniEvtMod.StabFile;
    string c = AniEvtMod.RotFile;
    string d = AniEvtMod.FlyFile;
    // The loaded data maps all start as null, not as empty dictionaries. A lookup through them
    // before they are assigned throws NullReferenceException.
    AniInfoByName = null;
    StabClipNames = new string[]{};
    RotClipNames = new string[]{};
    FlyClipNames = new string[]{};
    string e = AtkVecDataMod.FileName;
    AtkVecDataByName = null;
    string f = AtkPlusMod.FileName;
    AiAtksDict = null;
    AtkTagDict = null;
    AtkTagSpdDict = null;
    bool t = Pumpkin.CSharpFunc.IsLoadFromAb;
    // Each hook from here to isGoat4 gets a newly constructed Pumpkin.CSharpFunc instance. All of
    // them are plain static fields, so other code can swap in real behavior at any time after this
    // runs.
    pause = new Pumpkin.CSharpFunc.NoOpUnitAction();
    clips = new Pumpkin.CSharpFunc.EmptyClipsProvider();
    playGif = new Pumpkin.CSharpFunc.NoOpStringAction();
    antr = new Pumpkin.CSharpFunc.BuildAntrFromClipGroup();
    aniObjs = new Pumpkin.CSharpFunc.EmptyAniObjsProvider();
    setCamOfstValue = new Pumpkin.CSharpFunc.NoOpScalarAction();
    switchCamOfst = new Pumpkin.CSharpFunc.NoOpBoolAction();
    setCamDarkValue = new Pumpkin.CSharpFunc.NoOpFloatSink();
    switchCamDark = new Pumpkin.CSharpFunc.NoOpBoolSink();
    shakeCam = new Pumpkin.CSharpFunc.NoOpShakeTypeAction();
    setAtkGridCamCol = new Pumpkin.CSharpFunc.NoOpColorAction();
    switchCamBlur = new Pumpkin.CSharpFunc.NoOpBoolFlag();
    setCamBlur = new Pumpkin.CSharpFunc.NoOpFloatSetter();
    setMotionBlur = new Pumpkin.CSharpFunc.NoOpFloatConsumer();
    setSaturation = new Pumpkin.CSharpFunc.NoOpFloatReceiver();
    setSaturationUi = new Pumpkin.CSharpFunc.NoOpFloatHandler();
    setExposure = new Pumpkin.CSharpFunc.NoOpFloatListener();
    getExposure = new Pumpkin.CSharpFunc.ZeroUnitToFloat();
    setCamPaint = new Pumpkin.CSharpFunc.NoOpFloatObserver();
    getCamPaint = new Pumpkin.CSharpFunc.ZeroUnitScalarProvider();
    switchCamPaint = new Pumpkin.CSharpFunc.NoOpBoolConsumer();
    switchCtaa = new Pumpkin.CSharpFunc.NoOpBoolReceiver();
    switchChurchMusic = new Pumpkin.CSharpFunc.NoOpBoolHandler();
    setChurchMusicVolume = new Pumpkin.CSharpFunc.NoOpFloatTargetA();
    alphaUi = new Pumpkin.CSharpFunc.BoolToggleFactory();
    audioClips = new Pumpkin.CSharpFunc.EmptyAudioClipsProvider();
    loadGo = new Pumpkin.CSharpFunc.NewGameObjectFactory();
    loadVideo = new Pumpkin.CSharpFunc.NoOpStringConsumer();
    setUiPaint = new Pumpkin.CSharpFunc.NoOpFloatSink2();
    switchUiPaint = new Pumpkin.CSharpFunc.NoOpBoolSink2();
    setEquip = new Pumpkin.CSharpFunc.NoOpStringSink();
    setAo = new Pumpkin.CSharpFunc.NoOpStringReceiver();
    setBloom = new Pumpkin.CSharpFunc.NoOpFloatReceiver2();
    setCenterText = new Pumpkin.CSharpFunc.NoOpGameObjectTextAction();
    rectLerp = new Pumpkin.CSharpFunc.NoOpGameObjectFlagAction();
    evtObjFuncs = new Pumpkin.CSharpFunc.UnitAndIntArrayHandlersFactory();
    setFlareSetting = new Pumpkin.CSharpFunc.NoOpFlareSettingAction();
    switchFlare = new Pumpkin.CSharpFunc.NoOpBoolTarget();
    setFlare = new Pumpkin.CSharpFunc.NoOpFloatTarget();
    setKeyHoleFunc = new Pumpkin.CSharpFunc.NoOpGameObjectAction();
    resetLock = new Pumpkin.CSharpFunc.NoOpIntSink();
    setOpenPressure = new Pumpkin.CSharpFunc.NoOpFloatFilter();
    setLockPickPressure = new Pumpkin.CSharpFunc.NoOpFloatGate();
    setLockValue = new Pumpkin.CSharpFunc.NoOpVectorAction();
    setLock = new Pumpkin.CSharpFunc.NoOpUnitSink();
    getBreakTimeCounter = new Pumpkin.CSharpFunc.ZeroUnitProvider();
    setBreakTimeCounter = new Pumpkin.CSharpFunc.NoOpFloatCallback();
    onLockpickBroke = new Pumpkin.CSharpFunc.NoOpUnitCallback();
    onLockOpen = new Pumpkin.CSharpFunc.NoOpUnitListener();
    fadeUif = new Pumpkin.CSharpFunc.IntActionFactory();
    setUiEftColor = new Pumpkin.CSharpFunc.NoOpGameObjectColorAction();
    setAchieve = new Pumpkin.CSharpFunc.NoOpStringCallback();
    isGoat2 = new Pumpkin.CSharpFunc.AlwaysFalseProvider();
    isGoat4 = new Pumpkin.CSharpFunc.NeverTrueProvider();
    // The tutorial panel runners start as the default hooks of ChrTutPannelFunc.
    TutPannelRunA = Pumpkin.ChrTutPannelFunc.RunBoneBreak;
    TutPannelRunB = Pumpkin.ChrTutPannelFunc.RunFaint;
    TutPannelRunC = Pumpkin.ChrTutPannelFunc.RunAwake;
    TutPannelRunD = Pumpkin.ChrTutPannelFunc.RunComboDamage;
  }

  /// <summary>
  /// FwdRot is the identity. BwdRot, MiddleRot and MiddleRotInv below are yaw turns about the world
  /// Y axis by 180°, −90° and +90° in that order.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly UnityEngine.Quaternion FwdRot = Quaternion.identity;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly UnityEngine.Quaternion BwdRot = Quaternion.identity * Quaternion.Euler(0f, 180f, 0f);
  
  /// <summary>
  /// MiddleRot and MiddleRotInv turn the same axis in opposite directions, so their product is the
  /// identity.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly UnityEngine.Quaternion MiddleRot = Quaternion.identity * Quaternion.Euler(0f, -90f, 0f);
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly UnityEngine.Quaternion MiddleRotInv = Quaternion.identity * Quaternion.Euler(0f, 90f, 0f);
  
  /// <summary>
  /// This array and RollRotSpds each hold exactly three entries, at indices 0 to 2. An index
  /// outside that range throws IndexOutOfRangeException.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly float[] TurnRotSpds = new float[]{0f, 0.7f, 1f};
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly float[] RollRotSpds = new float[]{0f, 0.3f, 1f};
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,Unit> pause;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<UnityEngine.GameObject,AnimationClip[]> clips;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<string,Unit> playGif;
  
  /// <summary>
  /// Builds an Antr from a GameObject together with an AvatarMask array.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Tuple<UnityEngine.GameObject,UnityEngine.AvatarMask[]>,Antr> antr;
  
  /// <summary>
  /// Returns a triple: an AniObj array, an AvatarMask array, and (AniObj, string) pairs. The plain
  /// AniObjs have the input type of PairWithNone, and the pairs have the input type of
  /// PairWithSome.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<UnityEngine.GameObject,Tuple<AniObj[],UnityEngine.AvatarMask[],Tuple<AniObj,string>[]>> aniObjs;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setCamOfstValue;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<bool,Unit> switchCamOfst;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setCamDarkValue;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<bool,Unit> switchCamDark;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<CamShakeTyp,Unit> shakeCam;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<UnityEngine.Color,Unit> setAtkGridCamCol;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<bool,Unit> switchCamBlur;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setCamBlur;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setMotionBlur;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setSaturation;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setSaturationUi;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setExposure;
  
  /// <summary>
  /// getExposure and getCamPaint are the reading halves that go with setExposure and setCamPaint.
  /// Each takes unit and returns a float.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,float> getExposure;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setCamPaint;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,float> getCamPaint;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<bool,Unit> switchCamPaint;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<bool,Unit> switchCtaa;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<bool,Unit> switchChurchMusic;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setChurchMusicVolume;
  
  /// <summary>
  /// For a GameObject this returns a pair of functions: a unit → bool getter and a bool → unit
  /// setter.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<UnityEngine.GameObject,Tuple<FSharpFunc<Unit,bool>,FSharpFunc<bool,Unit>>> alphaUi;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<UnityEngine.GameObject,AudioClip[]> audioClips;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<string,UnityEngine.GameObject> loadGo;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<string,Unit> loadVideo;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setUiPaint;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<bool,Unit> switchUiPaint;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<string,Unit> setEquip;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<string,Unit> setAo;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setBloom;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Tuple<UnityEngine.GameObject,string>,Unit> setCenterText;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Tuple<UnityEngine.GameObject,bool>,Unit> rectLerp;
  
  /// <summary>
  /// For a GameObject this returns two functions: one that takes unit, and one that takes an int
  /// array.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<UnityEngine.GameObject,Tuple<FSharpFunc<Unit,Unit>,FSharpFunc<int[],Unit>>> evtObjFuncs;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Tuple<float,int,UnityEngine.Color>,Unit> setFlareSetting;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<bool,Unit> switchFlare;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setFlare;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<UnityEngine.GameObject,Unit> setKeyHoleFunc;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<int,Unit> resetLock;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setOpenPressure;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setLockPickPressure;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Tuple<float,float,float>,Unit> setLockValue;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,Unit> setLock;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,float> getBreakTimeCounter;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<float,Unit> setBreakTimeCounter;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,Unit> onLockpickBroke;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,Unit> onLockOpen;
  
  /// <summary>
  /// This hook is curried. Applying it to a GameObject gives an int → unit function, and calling
  /// that function with an int does the work.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<UnityEngine.GameObject,FSharpFunc<int,Unit>> fadeUif;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Tuple<UnityEngine.GameObject,UnityEngine.Color>,Unit> setUiEftColor;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<string,Unit> setAchieve;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,bool> isGoat2;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,bool> isGoat4;

  /// <summary>
  /// A single-entry array holding 2, with index 0 as the only valid index.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly float[] DefaultWeights = new float[]{2f};
  
  /// <summary>
  /// Set from Utils.empTask() by the field initializer. Unlike the arrays, this field is not
  /// readonly and can be reassigned.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static Pumpkin.Task EmptyTaskA = Utils.empTask();
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static bool DefaultFlagA = false;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static float DefaultTimeA = 0f;

  /// <summary>
  /// Holds nine entries, so indices 0 to 8 are valid.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly float[] BlendWeights = new float[]{2.5f, 0.3f, 1f, 1f, 1f, 0.97f, 0.985f, 0.99f, 0.98f};
  
  /// <summary>
  /// Index 0 is blue and index 1 is red.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly UnityEngine.Color[] DefaultColors = new UnityEngine.Color[]{Color.blue, Color.red};
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static Pumpkin.Task EmptyTaskB = Utils.empTask();
  
  /// <summary>
  /// The three-argument Color constructor sets alpha to 1, so this is the RGBA value (1, 0.6666, 0,
  /// 1).
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly UnityEngine.Color DefaultColor = new Color(1f, 0.6666f, 0f);

  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly float[] ZeroWeights = new float[]{0f, 0f, 0f};
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,Unit> TutPannelRunA;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,Unit> TutPannelRunB;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,Unit> TutPannelRunC;
  
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static FSharpFunc<Unit,Unit> TutPannelRunD;
  
  /// <summary>
  /// Maps every value of Element through ChrTutPannelFunc.ElementTupleMapper to (element, action)
  /// pairs and builds a dictionary from them. The result is then copied into a new Dictionary.
  /// readonly stops only reassignment of the field; entries can still be added, removed or
  /// replaced.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static readonly Dictionary<Element,FSharpFunc<Unit,Unit>> ElementActionMap = new System.Collections.Generic.Dictionary<Element,FSharpFunc<Unit,Unit>>(ExtraTopLevelOperators.CreateDictionary<Element, FSharpFunc<Unit, Unit>>(Utils.op_BarGreaterGreater<Element, Tuple<Element, FSharpFunc<Unit, Unit>>>(Utils.enumVals<Element>(), new ChrTutPannelFunc.ElementTupleMapper())));
  
  /// <summary>
  /// Never assigned here, so it starts at 0.
  /// </summary>
  [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal static int ActiveCount;
  /// <summary>
  /// Projects an F# union case descriptor to its case name.
  /// </summary>
  [Serializable]
  internal sealed class UnionCaseNameSelector : FSharpFunc<UnionCaseInfo,string>
  {
    [DebuggerNonUserCodeAttribute()]
    internal UnionCaseNameSelector() : base()
    {
    }

    public override string Invoke(UnionCaseInfo x)
    {
      return x.Name;
    }
  }

  /// <summary>
  /// Turns an AniEvt into a string array through SerDesUtils.unionEditStrs.
  /// AniEvtFromStringsDeserializer goes the other way through SerDesUtils.unionObj.
  /// </summary>
  [Serializable]
  internal sealed class UnionEditStringsSerializer : FSharpFunc<AniEvt,string[]>
  {
    [DebuggerNonUserCodeAttribute()]
    internal UnionEditStringsSerializer() : base()
    {
    }

    public override string[] Invoke(AniEvt obj)
    {
      return SerDesUtils.unionEditStrs(obj);
    }
  }

  [Serializable]
  internal sealed class AniEvtFromStringsDeserializer : FSharpFunc<string[],AniEvt>
  {
    [DebuggerNonUserCodeAttribute()]
    internal AniEvtFromStringsDeserializer() : base()
    {
    }

    public override AniEvt Invoke(string[] strs)
    {
      return SerDesUtils.unionObj<AniEvt>(strs);
    }
  }

  /// <summary>
  /// Returns the same AniEvt instance typed as object, for APIs that take object.
  /// </summary>
  [Serializable]
  internal sealed class AniEvtAsObject : FSharpFunc<AniEvt,object>
  {
    [DebuggerNonUserCodeAttribute()]
    internal AniEvtAsObject() : base()
    {
    }

    public override object Invoke(AniEvt value)
    {
      return value;
    }
  }

  /// <summary>
  /// AniInfoSerCoreSelector reads the serCore string. AniInfoDeserializer rebuilds an AniInfo from
  /// such a string through AniInfo.desCore.
  /// </summary>
  [Serializable]
  internal sealed class AniInfoSerCoreSelector : FSharpFunc<AniInfo,string>
  {
    [DebuggerNonUserCodeAttribute()]
    internal AniInfoSerCoreSelector() : base()
    {
    }

    public override string Invoke(AniInfo x)
    {
      return x.serCore;
    }
  }

  [Serializable]
  internal sealed class AniInfoDeserializer : FSharpFunc<string,AniInfo>
  {
    [DebuggerNonUserCodeAttribute()]
    internal AniInfoDeserializer() : base()
    {
    }

    public override AniInfo Invoke(string arg00)
    {
      return AniInfo.desCore(arg00);
    }
  }

  /// <summary>
  /// Sort key for (clip, int) pairs. It ignores the int, looks up the clip's AniInfo by clip name,
  /// and returns the integer of its Kind.
  /// </summary>
  [Serializable]
  internal sealed class ClipTypeKeySelector : FSharpFunc<Tuple<AnimationClip,int>,int>
  {
    [DebuggerNonUserCodeAttribute()]
    internal ClipTypeKeySelector() : base()
    {
    }

    public override int Invoke(Tuple<AnimationClip,int> tupledArg)
    {
      AnimationClip a0 = tupledArg.Item1;
      AniTyp a;
      // A Kind of AniTyp.None maps to −1. In the descending order of ClipTypeComparer, such clips
      // land after every clip whose key is zero or more.
      if ((a = AniEvtMod.aniInfo(((UnityEngine.Object)a0).name).Kind) == AniTyp.None)
      {
        return -1;
      }

      return Utils.enumInt<AniTyp>(a);
    }
  }

  /// <summary>
  /// Compares two pairs by a projected int key in descending order. The projection runs twice on
  /// each comparison.
  /// </summary>
  [Serializable]
  internal sealed class ClipTypeComparer : OptimizedClosures.FSharpFunc<Tuple<AnimationClip,int>,Tuple<AnimationClip,int>,int>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public FSharpFunc<Tuple<AnimationClip,int>,int> projection;
    [DebuggerNonUserCodeAttribute()]
    internal ClipTypeComparer(FSharpFunc<Tuple<AnimationClip,int>,int> projection) : base()
    {
      this.projection = projection;
    }

    public override int Invoke(Tuple<AnimationClip,int> a, Tuple<AnimationClip,int> b)
    {
      // The key of b is compared against the key of a, which reverses the usual order. With key(a)
      // = 3 and key(b) = 1, c0 = 1 < 3, so the result is −1 and a sorts before b. Equal keys
      // return 0.
      int c0 = projection.Invoke(b);
      int x = projection.Invoke(a);
      if (c0 < x)
      {
        return -1;
      }

      return c0 > x ? 1 : 0;
    }
  }

  /// <summary>
  /// Wraps SegmentCollider.segmentIntxnStab so that it takes one (p, q) tuple. The result is an
  /// option, where None means no intersection was reported.
  /// </summary>
  [Serializable]
  internal sealed class SegmentStabIntersector : FSharpFunc<Tuple<UnityEngine.Vector3,UnityEngine.Vector3>,FSharpOption<UnityEngine.Vector3>>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public SegmentCollider objectArg;
    [DebuggerNonUserCodeAttribute()]
    internal SegmentStabIntersector(SegmentCollider objectArg) : base()
    {
      this.objectArg = objectArg;
    }

    public override FSharpOption<UnityEngine.Vector3> Invoke(Tuple<UnityEngine.Vector3,UnityEngine.Vector3> tupledArg)
    {
      UnityEngine.Vector3 p = tupledArg.Item1;
      UnityEngine.Vector3 q = tupledArg.Item2;
      return objectArg.segmentIntxnStab(p, q);
    }
  }

  /// <summary>
  /// The same wrapper as SegmentStabIntersector, but it calls segmentIntxnSlash on the captured
  /// collider.
  /// </summary>
  [Serializable]
  internal sealed class SegmentSlashIntersector : FSharpFunc<Tuple<UnityEngine.Vector3,UnityEngine.Vector3>,FSharpOption<UnityEngine.Vector3>>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public SegmentCollider objectArg;
    [DebuggerNonUserCodeAttribute()]
    internal SegmentSlashIntersector(SegmentCollider objectArg) : base()
    {
      this.objectArg = objectArg;
    }

    public override FSharpOption<UnityEngine.Vector3> Invoke(Tuple<UnityEngine.Vector3,UnityEngine.Vector3> tupledArg)
    {
      UnityEngine.Vector3 p = tupledArg.Item1;
      UnityEngine.Vector3 q = tupledArg.Item2;
      return objectArg.segmentIntxnSlash(p, q);
    }
  }

  /// <summary>
  /// Maps a point for stab or slash checks. The segment index is a shared FSharpRef, so whoever
  /// holds the ref can move it between calls. Each call reads its current value.
  /// </summary>
  [Serializable]
  internal sealed class SegmentProjector : FSharpFunc<UnityEngine.Vector3,UnityEngine.Vector3>
  {
    public Tuple<UnityEngine.Vector3,UnityEngine.Vector3>[] segments;
    public bool isStab;
    public FSharpRef<int> SegmentIndex;
    [DebuggerNonUserCodeAttribute()]
    internal SegmentProjector(Tuple<UnityEngine.Vector3,UnityEngine.Vector3>[] segments, bool isStab, FSharpRef<int> segmentIndex) : base()
    {
      this.segments = segments;
      this.isStab = isStab;
      this.SegmentIndex = segmentIndex;
    }

    public override UnityEngine.Vector3 Invoke(UnityEngine.Vector3 p)
    {
      // In stab mode the point passes through unchanged, and neither segments nor the index is
      // read.
      if (isStab)
      {
        return p;
      }

      // Otherwise the point is projected onto segments[index] through Geometry.projPtOnSegment. If
      // the ref holds an index outside the array, this throws IndexOutOfRangeException.
      return Geometry.projPtOnSegment(segments[SegmentIndex.contents].Item1, segments[SegmentIndex.contents].Item2, p);
    }
  }

  /// <summary>
  /// Gives each element two new refs, both set to −0.01. The negative start makes ElementTimerTick
  /// skip both refs until something sets them to zero or more. RefPairReset restores the same
  /// value.
  /// </summary>
  [Serializable]
  internal sealed class ElementRefPairInit : FSharpFunc<Element,Tuple<Element,Tuple<FSharpRef<float>,FSharpRef<float>>>>
  {
    [DebuggerNonUserCodeAttribute()]
    internal ElementRefPairInit() : base()
    {
    }

    public override Tuple<Element,Tuple<FSharpRef<float>,FSharpRef<float>>> Invoke(Element x)
    {
      return new Tuple<Element, Tuple<FSharpRef<float>, FSharpRef<float>>>(x,  new Tuple<FSharpRef<float>,FSharpRef<float>>(Operators.Ref<float>(-0.01f), Operators.Ref<float>(-0.01f)));
    }
  }

  /// <summary>
  /// Builds the two transform names for a check type. If enumStr followed by lowerStr turns a case
  /// into s, the names are "__s0" and "__s1". CheckTypeTransformsExist, CheckTypeTransformLookup
  /// and CheckTypeSegmentBuilder take this triple in turn.
  /// </summary>
  [Serializable]
  internal sealed class CheckTypeNameBuilder : FSharpFunc<CheckTyp,Tuple<CheckTyp,string,string>>
  {
    [DebuggerNonUserCodeAttribute()]
    internal CheckTypeNameBuilder() : base()
    {
    }

    public override Tuple<CheckTyp,string,string> Invoke(CheckTyp x)
    {
      string str1 = "__" + Utils.lowerStr(Utils.enumStr<CheckTyp>(x));
      return new Tuple<CheckTyp, string, string>(x, str1 + "0", str1 + "1");
    }
  }

  /// <summary>
  /// True only when both names are keys of tfDict. The second lookup runs only if the first
  /// succeeds.
  /// </summary>
  [Serializable]
  internal sealed class CheckTypeTransformsExist : FSharpFunc<Tuple<CheckTyp,string,string>,bool>
  {
    public IDictionary<string,UnityEngine.Transform> tfDict;
    [DebuggerNonUserCodeAttribute()]
    internal CheckTypeTransformsExist(IDictionary<string,UnityEngine.Transform> tfDict) : base()
    {
      this.tfDict = tfDict;
    }

    /// <summary>
    /// Running the triple through this test before CheckTypeTransformLookup keeps the lookup's
    /// indexer from being called with a missing name. By the IDictionary contract, such a call
    /// throws KeyNotFoundException.
    /// </summary>
    public override bool Invoke(Tuple<CheckTyp,string,string> tupledArg)
    {
      string b0 = tupledArg.Item2;
      string c0 = tupledArg.Item3;
      if (tfDict.ContainsKey(b0))
      {
        return tfDict.ContainsKey(c0);
      }

      return false;
    }
  }

  [Serializable]
  internal sealed class CheckTypeTransformLookup : FSharpFunc<Tuple<CheckTyp,string,string>,Tuple<CheckTyp,UnityEngine.Transform,UnityEngine.Transform>>
  {
    public IDictionary<string,UnityEngine.Transform> tfDict;
    [DebuggerNonUserCodeAttribute()]
    internal CheckTypeTransformLookup(IDictionary<string,UnityEngine.Transform> tfDict) : base()
    {
      this.tfDict = tfDict;
    }

    /// <summary>
    /// Replaces both names with their transforms and keeps the check type. Both names must already
    /// exist in tfDict.
    /// </summary>
    public override Tuple<CheckTyp,UnityEngine.Transform,UnityEngine.Transform> Invoke(Tuple<CheckTyp,string,string> tupledArg)
    {
      CheckTyp a = tupledArg.Item1;
      string b = tupledArg.Item2;
      string c = tupledArg.Item3;
      return new Tuple<CheckTyp, UnityEngine.Transform, UnityEngine.Transform>(a, tfDict[b], tfDict[c]);
    }
  }

  [Serializable]
  internal sealed class CheckTypeSegmentBuilder : FSharpFunc<Tuple<CheckTyp,UnityEngine.Transform,UnityEngine.Transform>,Tuple<CheckTyp,SegmentCollider>>
  {
    [DebuggerNonUserCodeAttribute()]
    internal CheckTypeSegmentBuilder() : base()
    {
    }

    /// <summary>
    /// Builds the collider from the "0" transform first and the "1" transform second, keeping the
    /// check type alongside it.
    /// </summary>
    public override Tuple<CheckTyp,SegmentCollider> Invoke(Tuple<CheckTyp,UnityEngine.Transform,UnityEngine.Transform> tupledArg)
    {
      CheckTyp a = tupledArg.Item1;
      UnityEngine.Transform b = tupledArg.Item2;
      UnityEngine.Transform c = tupledArg.Item3;
      return new Tuple<CheckTyp, SegmentCollider>(a, SegmentCollider.Create(b, c));
    }
  }

  /// <summary>
  /// Pairs a name with its transform. The name must be a key of tfDict. TransformLookupByNameB and
  /// TransformLookupByNameC below behave the same way.
  /// </summary>
  [Serializable]
  internal sealed class TransformLookupByName : FSharpFunc<string,Tuple<string,UnityEngine.Transform>>
  {
    public IDictionary<string,UnityEngine.Transform> tfDict;
    [DebuggerNonUserCodeAttribute()]
    internal TransformLookupByName(IDictionary<string,UnityEngine.Transform> tfDict) : base()
    {
      this.tfDict = tfDict;
    }

    public override Tuple<string,UnityEngine.Transform> Invoke(string x)
    {
      return new Tuple<string, UnityEngine.Transform>(x, tfDict[x]);
    }
  }

  [Serializable]
  internal sealed class TransformLookupByNameB : FSharpFunc<string,Tuple<string,UnityEngine.Transform>>
  {
    public IDictionary<string,UnityEngine.Transform> tfDict;
    [DebuggerNonUserCodeAttribute()]
    internal TransformLookupByNameB(IDictionary<string,UnityEngine.Transform> tfDict) : base()
    {
      this.tfDict = tfDict;
    }

    public override Tuple<string,UnityEngine.Transform> Invoke(string x)
    {
      return new Tuple<string, UnityEngine.Transform>(x, tfDict[x]);
    }
  }

  [Serializable]
  internal sealed class TransformLookupByNameC : FSharpFunc<string,Tuple<string,UnityEngine.Transform>>
  {
    public IDictionary<string,UnityEngine.Transform> tfDict;
    [DebuggerNonUserCodeAttribute()]
    internal TransformLookupByNameC(IDictionary<string,UnityEngine.Transform> tfDict) : base()
    {
      this.tfDict = tfDict;
    }

    public override Tuple<string,UnityEngine.Transform> Invoke(string x)
    {
      return new Tuple<string, UnityEngine.Transform>(x, tfDict[x]);
    }
  }

  /// <summary>
  /// Keys a transform by its GameObject name. Two transforms with the same name produce equal keys.
  /// </summary>
  [Serializable]
  internal sealed class TransformNamePair : FSharpFunc<UnityEngine.Transform,Tuple<string,UnityEngine.Transform>>
  {
    [DebuggerNonUserCodeAttribute()]
    internal TransformNamePair() : base()
    {
    }

    public override Tuple<string,UnityEngine.Transform> Invoke(UnityEngine.Transform x)
    {
      return new Tuple<string, UnityEngine.Transform>(((UnityEngine.Object)x).name, x);
    }
  }

  /// <summary>
  /// Returns a pooled skill collider to its starting state. The four GameObject references are each
  /// checked before use and touched only when present.
  /// </summary>
  [Serializable]
  internal sealed class SkillColliderReset : FSharpFunc<SkillCollider,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal SkillColliderReset() : base()
    {
    }

    public override Unit Invoke(SkillCollider x)
    {
      UnityEngine.GameObject p0 = x.colliderObj;
      UnityEngine.GameObject p1 = null;
      // The comparison uses UnityEngine.Object's overloaded ==. An object that has been destroyed
      // but is still referenced also counts as null here and is skipped instead of throwing.
      if (!(p0 == p1))
      {
        // On reset, colliderObj is switched on and bulletExplosionObj, chestExplosionObj and rootExplosionObj are switched off.
        x.colliderObj.SetActive(true);
      }

      UnityEngine.GameObject p2 = x.bulletExplosionObj;
      UnityEngine.GameObject p3 = null;
      if (!(p2 == p3))
      {
        x.bulletExplosionObj.SetActive(false);
      }

      UnityEngine.GameObject p4 = x.chestExplosionObj;
      UnityEngine.GameObject p5 = null;
      if (!(p4 == p5))
      {
        x.chestExplosionObj.SetActive(false);
      }

      UnityEngine.GameObject p6 = x.rootExplosionObj;
      UnityEngine.GameObject p7 = null;
      if (!(p6 == p7))
      {
        x.rootExplosionObj.SetActive(false);
      }

      FSharpOption<FSharpChoice<SegmentCollider,UnityEngine.Transform,UnityEngine.Transform>> matchValue;
      // A null option means None, so there is nothing to clear. Only the SegmentCollider case
      // (Choice1Of3) is cleared. The two Transform cases leave the collider option untouched.
      if ((object)(matchValue = x.colliderOption) != null)
      {
        FSharpOption<FSharpChoice<SegmentCollider,UnityEngine.Transform,UnityEngine.Transform>> x0 = matchValue;
        if (x0.Value is FSharpChoice<SegmentCollider,UnityEngine.Transform,UnityEngine.Transform>.Choice1Of3)
        {
          SegmentCollider item0 = ((FSharpChoice<SegmentCollider,UnityEngine.Transform,UnityEngine.Transform>.Choice1Of3)x0.Value).Item;
          item0.clear();
          return null;
        }
      }

      return null;
    }
  }

  /// <summary>
  /// Exact, case-sensitive match on the name "_obj".
  /// </summary>
  [Serializable]
  internal sealed class IsObjNamedTransform : FSharpFunc<UnityEngine.Transform,bool>
  {
    [DebuggerNonUserCodeAttribute()]
    internal IsObjNamedTransform() : base()
    {
    }

    public override bool Invoke(UnityEngine.Transform x)
    {
      return string.Equals(((UnityEngine.Object)x).name, "_obj");
    }
  }

  /// <summary>
  /// Builds a SkillCollider from a skill transform through SkillCollider.FromSkillTransform.
  /// </summary>
  [Serializable]
  internal sealed class SkillColliderCreate : FSharpFunc<UnityEngine.Transform,SkillCollider>
  {
    [DebuggerNonUserCodeAttribute()]
    internal SkillColliderCreate() : base()
    {
    }

    public override SkillCollider Invoke(UnityEngine.Transform arg00)
    {
      return SkillCollider.FromSkillTransform(arg00);
    }
  }

  /// <summary>
  /// Adapts the captured character's upd() to a unit → unit function.
  /// </summary>
  [Serializable]
  internal sealed class CharacterUpdateCall : FSharpFunc<Unit,Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Pumpkin.Character objectArg;
    [DebuggerNonUserCodeAttribute()]
    internal CharacterUpdateCall(Pumpkin.Character objectArg) : base()
    {
      this.objectArg = objectArg;
    }

    public override Unit Invoke(Unit unitVar)
    {
      objectArg.upd();
      return null;
    }
  }

  /// <summary>
  /// Predicate that is true for a gift equal to the captured one under BodyGift's == operator.
  /// BodyGiftEqualityB is the same.
  /// </summary>
  [Serializable]
  internal sealed class BodyGiftEqualityA : FSharpFunc<BodyGift,bool>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BodyGift Gift;
    [DebuggerNonUserCodeAttribute()]
    internal BodyGiftEqualityA(BodyGift x) : base()
    {
      this.Gift = x;
    }

    public override bool Invoke(BodyGift y)
    {
      return Gift == y;
    }
  }

  /// <summary>
  /// Puts a buff pair back to −0.01, the value ElementRefPairInit uses. ElementTimerTick then
  /// ignores both refs again.
  /// </summary>
  [Serializable]
  internal sealed class RefPairReset : FSharpFunc<Tuple<FSharpRef<float>,FSharpRef<float>>,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal RefPairReset() : base()
    {
    }

    public override Unit Invoke(Tuple<FSharpRef<float>,FSharpRef<float>> tupledArg)
    {
      FSharpRef<float> s = tupledArg.Item1;
      FSharpRef<float> v = tupledArg.Item2;
      Operators.op_ColonEquals<float>(s, -0.01f);
      Operators.op_ColonEquals<float>(v, -0.01f);
      return null;
    }
  }

  /// <summary>
  /// Releases an element's buff object: it detaches it from its parent, moves it to HidePos and
  /// drops its map entry. Unlike ElementTimerTick, it does not check ContainsKey first, so x must
  /// already be a key of buffGoMap.
  /// </summary>
  [Serializable]
  internal sealed class ElementCharmRelease : FSharpFunc<Element,Unit>
  {
    public Pumpkin.Character Owner;
    [DebuggerNonUserCodeAttribute()]
    internal ElementCharmRelease(Pumpkin.Character s) : base()
    {
      this.Owner = s;
    }

    public override Unit Invoke(Element x)
    {
      // The object is detached before it is moved. Setting the position while it is still parented
      // would place it relative to the character it is leaving.
      Owner.buffGoMap[x].transform.parent = (UnityEngine.Transform)null;
      Owner.buffGoMap[x].transform.position = Pumpkin.DistanceLimits.HidePos;
      Owner.buffGoMap.Remove(x);
      return null;
    }
  }

  /// <summary>
  /// Per-frame raise of the gold effect on a renderer's materials, chosen by array index. Index 0
  /// drives three rim-light floats, index 1 drives intensity and blur, and any other index is left
  /// alone.
  /// </summary>
  [Serializable]
  internal sealed class RimLightRaise : OptimizedClosures.FSharpFunc<int,UnityEngine.Material,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal RimLightRaise() : base()
    {
    }

    public override Unit Invoke(int i, UnityEngine.Material x)
    {
      if (i == 0)
      {
        // Mathf.Lerp clamps t to [0, 1]. At 60 fps, t = 20 × 0.0167 ≈ 0.33, so align goes from 0
        // to about 0.167 on the first frame. With a frame time of 0.05 s or more, t reaches 1 and
        // the value jumps straight to its target.
        x.SetFloat("_FlatRimLightAlign", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimLightAlign"), 0.5f, UnityEngine.Time.deltaTime * 20f));
        x.SetFloat("_FlatRimSize", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimSize"), 0.076f, UnityEngine.Time.deltaTime * 15f));
        x.SetFloat("_FlatRimEdgeSmoothness", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimEdgeSmoothness"), 1f, UnityEngine.Time.deltaTime * 10f));
        return null;
      }

      if (i == 1)
      {
        x.SetFloat("_Intensity", UnityEngine.Mathf.Lerp(x.GetFloat("_Intensity"), 1f, UnityEngine.Time.deltaTime * 20f));
        x.SetFloat("_BlurNear", UnityEngine.Mathf.Lerp(x.GetFloat("_BlurNear"), 200f, UnityEngine.Time.deltaTime * 15f));
        x.SetFloat("_BlurFar", UnityEngine.Mathf.Lerp(x.GetFloat("_BlurFar"), 200f, UnityEngine.Time.deltaTime * 10f));
        return null;
      }

      return null;
    }
  }

  /// <summary>
  /// Fades the gold effect out across indexed materials. Only material 0 can end the fade, because
  /// for every other index a is fixed at 1 and never drops below the 0.05 threshold.
  /// </summary>
  [Serializable]
  internal sealed class GoldMatFadeCycle : OptimizedClosures.FSharpFunc<int,UnityEngine.Material,Unit>
  {
    public Pumpkin.Character Owner;
    [DebuggerNonUserCodeAttribute()]
    internal GoldMatFadeCycle(Pumpkin.Character s) : base()
    {
      this.Owner = s;
    }

    public override Unit Invoke(int i, UnityEngine.Material x)
    {
      float a = i == 0 ? x.GetFloat("_FlatRimEdgeSmoothness") : 1f;
      // When material 0's edge smoothness falls below 0.05, isInGoldMat is cleared and that
      // material's three floats are zeroed. Material 1 zeroes its floats only when this branch
      // runs for index 1, and because a is then 1, it never does.
      if (a < 0.05f)
      {
        Owner.bodyStatData.isInGoldMat = false;
        if (i == 0)
        {
          x.SetFloat("_FlatRimLightAlign", 0f);
          x.SetFloat("_FlatRimSize", 0f);
          x.SetFloat("_FlatRimEdgeSmoothness", 0f);
          return null;
        }

        if (i == 1)
        {
          x.SetFloat("_Intensity", 0f);
          x.SetFloat("_BlurNear", 0f);
          x.SetFloat("_BlurFar", 0f);
          return null;
        }

        return null;
      }

      if (i == 0)
      {
        x.SetFloat("_FlatRimLightAlign", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimLightAlign"), 0f, UnityEngine.Time.deltaTime * 12f));
        x.SetFloat("_FlatRimSize", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimSize"), 0f, UnityEngine.Time.deltaTime * 10f));
        // Example at 60 fps: smoothness 0.06 with t = 8 × 0.0167 ≈ 0.133 becomes about 0.052. The
        // next frame brings it to about 0.045, so the following call takes the snap-to-zero
        // branch.
        x.SetFloat("_FlatRimEdgeSmoothness", UnityEngine.Mathf.Lerp(a, 0f, UnityEngine.Time.deltaTime * 8f));
        return null;
      }

      if (i == 1)
      {
        x.SetFloat("_Intensity", UnityEngine.Mathf.Lerp(x.GetFloat("_Intensity"), 0f, UnityEngine.Time.deltaTime * 14f));
        x.SetFloat("_BlurNear", UnityEngine.Mathf.Lerp(x.GetFloat("_BlurNear"), 0f, UnityEngine.Time.deltaTime * 11f));
        x.SetFloat("_BlurFar", UnityEngine.Mathf.Lerp(x.GetFloat("_BlurFar"), 0f, UnityEngine.Time.deltaTime * 9f));
        return null;
      }

      return null;
    }
  }

  /// <summary>
  /// Single-material raise with no index. Its targets are 0.7, 0.665 and 1, higher than the index-0
  /// targets of RimLightRaise, at the same rates of 20, 15 and 10.
  /// </summary>
  [Serializable]
  internal sealed class RimLightRaiseSimple : FSharpFunc<UnityEngine.Material,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal RimLightRaiseSimple() : base()
    {
    }

    public override Unit Invoke(UnityEngine.Material x)
    {
      x.SetFloat("_FlatRimLightAlign", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimLightAlign"), 0.7f, UnityEngine.Time.deltaTime * 20f));
      x.SetFloat("_FlatRimSize", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimSize"), 0.665f, UnityEngine.Time.deltaTime * 15f));
      x.SetFloat("_FlatRimEdgeSmoothness", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimEdgeSmoothness"), 1f, UnityEngine.Time.deltaTime * 10f));
      return null;
    }
  }

  [Serializable]
  internal sealed class ClipNameSelector : FSharpFunc<AnimationClip,string>
  {
    [DebuggerNonUserCodeAttribute()]
    internal ClipNameSelector() : base()
    {
    }

    public override string Invoke(AnimationClip x)
    {
      return ((UnityEngine.Object)x).name;
    }
  }

  /// <summary>
  /// Sets each clip's speed from the owner's speed table by position, through
  /// antrData.SetSpeedAction. It returns that action's result.
  /// </summary>
  [Serializable]
  internal sealed class ClipTimeApply : OptimizedClosures.FSharpFunc<int,AnimationClip,Unit>
  {
    public Pumpkin.Character Owner;
    [DebuggerNonUserCodeAttribute()]
    internal ClipTimeApply(Pumpkin.Character s) : base()
    {
      this.Owner = s;
    }

    public override Unit Invoke(int i, AnimationClip x)
    {
      // Clip i is paired with ClipSpeedArray[i], so ClipSpeedArray must have at least as many entries as clips are
      // passed.
      return Owner.antrData.SetSpeedAction.Invoke(new Tuple<AnimationClip, float>(x, Owner.bodyStatData.ClipSpeedArray[i]));
    }
  }

  /// <summary>
  /// Single-material form of the index-0 branch of GoldMatFadeCycle, with the same 0.05 threshold
  /// and rates of 12, 10 and 8. Reaching the threshold clears isInGoldMat and zeroes all three
  /// floats at once.
  /// </summary>
  [Serializable]
  internal sealed class GoldMatFadeOut : FSharpFunc<UnityEngine.Material,Unit>
  {
    public Pumpkin.Character Owner;
    [DebuggerNonUserCodeAttribute()]
    internal GoldMatFadeOut(Pumpkin.Character s) : base()
    {
      this.Owner = s;
    }

    public override Unit Invoke(UnityEngine.Material x)
    {
      float a = x.GetFloat("_FlatRimEdgeSmoothness");
      if (a < 0.05f)
      {
        Owner.bodyStatData.isInGoldMat = false;
        x.SetFloat("_FlatRimLightAlign", 0f);
        x.SetFloat("_FlatRimSize", 0f);
        x.SetFloat("_FlatRimEdgeSmoothness", 0f);
        return null;
      }

      x.SetFloat("_FlatRimLightAlign", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimLightAlign"), 0f, UnityEngine.Time.deltaTime * 12f));
      x.SetFloat("_FlatRimSize", UnityEngine.Mathf.Lerp(x.GetFloat("_FlatRimSize"), 0f, UnityEngine.Time.deltaTime * 10f));
      x.SetFloat("_FlatRimEdgeSmoothness", UnityEngine.Mathf.Lerp(a, 0f, UnityEngine.Time.deltaTime * 8f));
      return null;
    }
  }

  /// <summary>
  /// Per-frame tick for one BuffMap entry. The first ref drains at Params[8] per second and the
  /// second at one per second, and each drains only while it is zero or more. Only the second ref
  /// running out triggers anything.
  /// </summary>
  [Serializable]
  internal sealed class ElementTimerTick : FSharpFunc<KeyValuePair<Element,Tuple<FSharpRef<float>,FSharpRef<float>>>,Unit>
  {
    public Pumpkin.Character Owner;
    [DebuggerNonUserCodeAttribute()]
    internal ElementTimerTick(Pumpkin.Character s) : base()
    {
      this.Owner = s;
    }

    public override Unit Invoke(KeyValuePair<Element,Tuple<FSharpRef<float>,FSharpRef<float>>> x)
    {
      Tuple<FSharpRef<float>,FSharpRef<float>> matchValue = x.Value;
      FSharpRef<float> i = matchValue.Item1;
      FSharpRef<float> f = matchValue.Item2;
      if (Operators.op_Dereference<float>(i) >= 0f)
      {
        // This ref just stops once it goes negative. Nothing here reacts to it crossing zero.
        Operators.op_ColonEquals<float>(i, Operators.op_Dereference<float>(i) - Pumpkin.DistanceLimits.Params[8] * UnityEngine.Time.deltaTime);
      }

      if (Operators.op_Dereference<float>(f) >= 0f)
      {
        Operators.op_ColonEquals<float>(f, Operators.op_Dereference<float>(f) - UnityEngine.Time.deltaTime);
        // The expiry runs once. For example, f = 0.01 with dt = 0.0167 becomes −0.0067, and on
        // later frames the ≥ 0 check skips it until it is set again.
        if (Operators.op_Dereference<float>(f) < 0f)
        {
          // When the Crazy element expires, setAiAndInput is called again with the owner's
          // playerFlag.
          if (x.Key == Pumpkin.Element.Crazy)
          {
            Pumpkin.FSharpFunc.setAiAndInput.Invoke(Owner.playerFlag);
          }

          // The buff object may already be gone, for example after ElementCharmRelease, so it is
          // removed only if the key is present.
          if (Owner.buffGoMap.ContainsKey(x.Key))
          {
            Owner.buffGoMap[x.Key].transform.parent = (UnityEngine.Transform)null;
            Owner.buffGoMap[x.Key].transform.position = Pumpkin.DistanceLimits.HidePos;
            Owner.buffGoMap.Remove(x.Key);
            return null;
          }

          return null;
        }

        return null;
      }

      return null;
    }
  }

  /// <summary>
  /// Matches an attack key whose option is Some of the exact string literal. The name part of the
  /// key is ignored, and a None option never matches.
  /// </summary>
  [Serializable]
  internal sealed class ToughSkillMatch : FSharpFunc<Tuple<string,FSharpOption<string>>,bool>
  {
    [DebuggerNonUserCodeAttribute()]
    internal ToughSkillMatch() : base()
    {
    }

    public override bool Invoke(Tuple<string,FSharpOption<string>> tupledArg)
    {
      FSharpOption<string> b = tupledArg.Item2;
      return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<string>>(b, FSharpOption<string>.Some("坚韧"));
    }
  }

  /// <summary>
  /// Ends a stun early once the time x has passed, if balance is gone and the stun has not yet run
  /// out. It then clears toughTime whenever x has passed.
  /// </summary>
  [Serializable]
  internal sealed class ToughStunRecover : FSharpFunc<float,Unit>
  {
    public Pumpkin.Character Owner;
    [DebuggerNonUserCodeAttribute()]
    internal ToughStunRecover(Pumpkin.Character s) : base()
    {
      this.Owner = s;
    }

    public override Unit Invoke(float x)
    {
      // Recovery needs all three conditions at once: BalCount at or below zero, the current time still
      // before StunDuration, and the time already past x. Outside that window only the toughTime clearing
      // below can run.
      if (Owner.bodyStatData.BalCount <= 0 && UnityEngine.Time.time < Owner.bodyStatData.StunDuration && UnityEngine.Time.time > x)
      {
        // stunTime is zeroed before the effects, the attack callback and the animation reset below
        // run.
        Owner.bodyStatData.stunTime = 0f;
        Pumpkin.FSharpFunc.showLoopFx.Invoke(new Tuple<string, UnityEngine.Transform, bool>("toughRing", Owner.bodyTfsData.rootTf, true));
        Pumpkin.FSharpFunc.endCamDark.Invoke((Unit)null);
        // SeqModule.Find throws when no key has the matching option. The owner's attacksByName keys must
        // therefore contain an entry whose option equals the string in ToughSkillMatch whenever
        // this branch runs.
        Owner.bodyActionData.AttackCallback.Invoke(new Tuple<Tuple<string, FSharpOption<string>>, int>(Microsoft.FSharp.Collections.SeqModule.Find<Tuple<string,FSharpOption<string>>>(new SkillDelegates.ToughSkillMatch(), Owner.aniClipsData.attacksByName.Keys), 0));
        Pumpkin.ChrTutPannelFunc.RunAwake.Invoke((Unit)null);
        // Input stays locked for one second after recovery, and isLock is cleared at the end.
        Owner.bodyStatData.lockTime = UnityEngine.Time.time + 1f;
        Owner.bodyActionData.SetDefAnimationObjCallback.Invoke(Pumpkin.AniTyp.Idle);
        // The float attribute is truncated toward zero by the int cast, so a BalMax of 99.7
        // restores bal to 99.
        Owner.bodyStatData.bal = (int)Owner.attr(Pumpkin.Attr.BalMax);
        Owner.bodyStatData.isLock = false;
      }

      // This runs whether or not recovery happened. Before time x, toughTime is left alone, so a
      // later call can still act.
      if (UnityEngine.Time.time > x)
      {
        Owner.bodyStatData.toughTime = FSharpOption<float>.None;
        return null;
      }

      return null;
    }
  }

  /// <summary>
  /// Applies one element of an incoming hit to the owner. The captured fields carry the hit's
  /// context, and isInFire and eleInfo are refs shared with the caller.
  /// </summary>
  [Serializable]
  internal sealed class ElementHitApply : FSharpFunc<Element,Unit>
  {
    public Pumpkin.Character Owner;
    public FSharpOption<Pumpkin.SkillData> skillData;
    public bool isSelfParry;
    public Pumpkin.Character Attacker;
    public int skillBuff;
    public float buffDef;
    public float elementHpDmg;
    public FSharpRef<bool> isInFire;
    public FSharpRef<FSharpOption<Element>> eleInfo;
    [DebuggerNonUserCodeAttribute()]
    internal ElementHitApply(Pumpkin.Character s, FSharpOption<Pumpkin.SkillData> skillData, bool isSelfParry, Pumpkin.Character atkChr, int skillBuff, float buffDef, float elementHpDmg, FSharpRef<bool> isInFire, FSharpRef<FSharpOption<Element>> eleInfo) : base()
    {
      this.Owner = s;
      this.skillData = skillData;
      this.isSelfParry = isSelfParry;
      this.Attacker = atkChr;
      this.skillBuff = skillBuff;
      this.buffDef = buffDef;
      this.elementHpDmg = elementHpDmg;
      this.isInFire = isInFire;
      this.eleInfo = eleInfo;
    }

    public override Unit Invoke(Element ele)
    {
      // A missing skillData counts as not tough. Only a present skill whose skillName matches the string
      // gets past the first block's exclusion.
      bool isToughSkill = (object)skillData != null && string.Equals(skillData.Value.skillName, "坚韧");
      // Only hits that are not self-parries, deal more than 0.1 element HP damage and do not come
      // from the matched skill record the element here. Holy also shows a looping effect on the
      // chest.
      if (!isSelfParry && elementHpDmg > 0.1f && !isToughSkill)
      {
        eleInfo.contents = FSharpOption<Pumpkin.Element>.Some(ele);
        if (ele == Pumpkin.Element.Holy)
        {
          // The element count is reduced only when the attacker's playerFlag flag is false.
          if (!Attacker.playerFlag)
          {
            Pumpkin.FSharpFunc.ReduceEleCnt.Invoke(ele);
          }

          Pumpkin.FSharpFunc.showLoopFx.Invoke(new Tuple<string, UnityEngine.Transform, bool>("holy", Owner.bodyTfsData.chestTf, true));
        }
      }

      // A skillBuff of 0 means "use the attacker's BuffValue attribute". Any other value replaces
      // that attribute. Either way the result is scaled by the attacker's equipment BuffValue.
      float v0 = skillBuff == 0 ? Attacker.attr(Pumpkin.Attr.BuffValue) : skillBuff;
      float h = v0 * Pumpkin.DistanceLimits.equipAttr(Attacker.playerFlag, Pumpkin.Attr.BuffValue);
      // This block runs independently of the first one, so eleInfo can be set by either block or
      // by both.
      if (h > 0.01f)
      {
        eleInfo.contents = FSharpOption<Pumpkin.Element>.Some(ele);
        if (!Attacker.playerFlag)
        {
          Pumpkin.FSharpFunc.ReduceEleCnt.Invoke(ele);
        }

        Tuple<FSharpRef<float>,FSharpRef<float>> matchValue = Owner.bodyStatData.BuffMap[ele];
        FSharpRef<float> y = matchValue.Item1;
        FSharpRef<float> r = y;
        float ratio = isSelfParry ? Pumpkin.DistanceLimits.ElementRatioOnParryDict[ele] : 1f;
        // Buildup added to the first ref is h × ratio × (1 − owner BuffDef) × buffDef. For
        // example, h = 10, ratio 1, BuffDef 0.2 and buffDef 1 add 8. A self-parry scales by the
        // per-element parry ratio instead of 1. The Dictionary indexers on BuffMap and
        // ElementRatioOnParryDict throw if ele has no entry.
        Operators.op_ColonEquals<float>(r, Operators.op_Dereference<float>(y) + h * ratio * (1f - Pumpkin.DistanceLimits.equipAttr(Owner.playerFlag, Pumpkin.Attr.BuffDef)) * buffDef);
        // setEle runs after the buildup ref has been updated, with the shared isInFire ref and
        // false.
        Owner.setEle(ele, isInFire, false);
      }

      return null;
    }
  }

  [Serializable]
  internal sealed class BodyGiftEqualityB : FSharpFunc<BodyGift,bool>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public BodyGift Gift;
    [DebuggerNonUserCodeAttribute()]
    internal BodyGiftEqualityB(BodyGift x) : base()
    {
      this.Gift = x;
    }

    public override bool Invoke(BodyGift y)
    {
      return Gift == y;
    }
  }

  /// <summary>
  /// True only when linked HP is strictly above the ConnectAltar threshold. HP equal to the
  /// threshold gives false.
  /// </summary>
  [Serializable]
  internal sealed class ConnectAltarAbove : FSharpFunc<Pumpkin.ChrPlus,bool>
  {
    [DebuggerNonUserCodeAttribute()]
    internal ConnectAltarAbove() : base()
    {
    }

    public override bool Invoke(Pumpkin.ChrPlus x)
    {
      return x.HpValue > Pumpkin.DistanceLimits.EvtDict[Pumpkin.GameEvent.ConnectAltar][0].intVal;
    }
  }

  [Serializable]
  internal sealed class AltarHpClamp : FSharpFunc<Pumpkin.ChrPlus,Unit>
  {
    public int HpDamage;
    [DebuggerNonUserCodeAttribute()]
    internal AltarHpClamp(int hpDmg) : base()
    {
      this.HpDamage = hpDmg;
    }

    public override Unit Invoke(Pumpkin.ChrPlus x)
    {
      // The linked HP becomes max(threshold, HpValue − HpDamage), so damage never drops it below the
      // ConnectAltar threshold. For example, threshold 30, HpValue 100 and damage 80 give 20, which is
      // clamped up to 30. On a tie the threshold is written, which is the same value.
      int x0 = Pumpkin.DistanceLimits.EvtDict[Pumpkin.GameEvent.ConnectAltar][0].intVal;
      int c0 = x.HpValue - HpDamage;
      if (x0 < c0)
      {
        x.hp = c0;
        return null;
      }

      x.hp = x0;
      return null;
    }
  }

  /// <summary>
  /// Ignores the float in the tuple and applies AltarHpClamp with the captured damage to every
  /// ChrPlus in the array. An empty array changes nothing.
  /// </summary>
  [Serializable]
  internal sealed class ChrPlusHpDamage : FSharpFunc<Tuple<float,Pumpkin.ChrPlus[]>,Unit>
  {
    public int HpDamage;
    [DebuggerNonUserCodeAttribute()]
    internal ChrPlusHpDamage(int hpDmg) : base()
    {
      this.HpDamage = hpDmg;
    }

    public override Unit Invoke(Tuple<float,Pumpkin.ChrPlus[]> tupledArg)
    {
      Pumpkin.ChrPlus[] b = tupledArg.Item2;
      return Utils.iter<Pumpkin.ChrPlus>().Invoke(new SkillDelegates.AltarHpClamp(HpDamage)).Invoke(b);
    }
  }

  /// <summary>
  /// Runs the tutorial action that EleDict holds for the element. The element must have an entry.
  /// </summary>
  [Serializable]
  internal sealed class EleDictInvoke : FSharpFunc<Element,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EleDictInvoke() : base()
    {
    }

    public override Unit Invoke(Element x)
    {
      return Pumpkin.ChrTutPannelFunc.EleDict[x].Invoke((Unit)null);
    }
  }

  /// <summary>
  /// Turns the owner's root toward tarRot by the fraction 10 × deltaTime of the remaining angle on
  /// each call. Slerp clamps that fraction to 1.
  /// </summary>
  [Serializable]
  internal sealed class RotateToward : FSharpFunc<Unit,Unit>
  {
    public Pumpkin.Character Owner;
    public UnityEngine.Quaternion tarRot;
    [DebuggerNonUserCodeAttribute()]
    internal RotateToward(Pumpkin.Character s, UnityEngine.Quaternion tarRot) : base()
    {
      this.Owner = s;
      this.tarRot = tarRot;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      // At 60 fps the fraction is about 0.167, so each call leaves about 0.833 of the gap. A 90°
      // gap drops under RotationPending's 0.3° after about 31 calls.
      Owner.bodyTfsData.rootTf.rotation = UnityEngine.Quaternion.Slerp(Owner.bodyTfsData.rootTf.rotation, tarRot, 10f * UnityEngine.Time.deltaTime);
      return null;
    }
  }

  /// <summary>
  /// Stays true while the root is more than 0.3° away from tarRot. Callers step with RotateToward
  /// while this holds.
  /// </summary>
  [Serializable]
  internal sealed class RotationPending : FSharpFunc<Unit,bool>
  {
    public Pumpkin.Character Owner;
    public UnityEngine.Quaternion tarRot;
    [DebuggerNonUserCodeAttribute()]
    internal RotationPending(Pumpkin.Character s, UnityEngine.Quaternion tarRot) : base()
    {
      this.Owner = s;
      this.tarRot = tarRot;
    }

    public override bool Invoke(Unit unitVar0)
    {
      return UnityEngine.Quaternion.Angle(Owner.bodyTfsData.rootTf.rotation, tarRot) > 0.3f;
    }
  }

  /// <summary>
  /// Passes its argument to Utils.empf and returns unit. The other Empty classes below do the same
  /// for their own argument types.
  /// </summary>
  [Serializable]
  internal sealed class EmptyUnitA : FSharpFunc<Unit,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyUnitA() : base()
    {
    }

    public override Unit Invoke(Unit a)
    {
      Utils.empf<Unit>(a);
      return null;
    }
  }

  /// <summary>
  /// Sets the rotation at once, with no interpolation.
  /// </summary>
  [Serializable]
  internal sealed class SnapRotation : FSharpFunc<Unit,Unit>
  {
    public Pumpkin.Character Owner;
    public UnityEngine.Quaternion tarRot;
    [DebuggerNonUserCodeAttribute()]
    internal SnapRotation(Pumpkin.Character s, UnityEngine.Quaternion tarRot) : base()
    {
      this.Owner = s;
      this.tarRot = tarRot;
    }

    public override Unit Invoke(Unit unitVar0)
    {
      Owner.bodyTfsData.rootTf.rotation = tarRot;
      return null;
    }
  }

  /// <summary>
  /// True when the clip's AniEvtMod.Dict entry has Kind ParryHitL. The clip name must be a key of
  /// Dict, because the indexer is used directly.
  /// </summary>
  [Serializable]
  internal sealed class ParryLeftClipTest : FSharpFunc<AnimationClip,bool>
  {
    [DebuggerNonUserCodeAttribute()]
    internal ParryLeftClipTest() : base()
    {
    }

    public override bool Invoke(AnimationClip a)
    {
      return Pumpkin.AniEvtMod.Dict[((UnityEngine.Object)a).name].Kind == AniTyp.ParryHitL;
    }
  }

  /// <summary>
  /// The right-hand counterpart of ParryLeftClipTest, matching Kind ParryHitR. The same rule
  /// applies: the clip name must be a key of Dict.
  /// </summary>
  [Serializable]
  internal sealed class ParryRightClipTest : FSharpFunc<AnimationClip,bool>
  {
    [DebuggerNonUserCodeAttribute()]
    internal ParryRightClipTest() : base()
    {
    }

    public override bool Invoke(AnimationClip a)
    {
      return Pumpkin.AniEvtMod.Dict[((UnityEngine.Object)a).name].Kind == AniTyp.ParryHitR;
    }
  }

  /// <summary>
  /// True only for a MoveFix event whose third item is above zero. Zero, negative values and all
  /// other event cases give false.
  /// </summary>
  [Serializable]
  internal sealed class MoveFixPositiveTest : FSharpFunc<AniEvt,bool>
  {
    [DebuggerNonUserCodeAttribute()]
    internal MoveFixPositiveTest() : base()
    {
    }

    public override bool Invoke(AniEvt _arg1)
    {
      AniEvt mire = _arg1;
      if (mire is AniEvt.MoveFix)
      {
        AniEvt.MoveFix t0 = (AniEvt.MoveFix)(object)mire;
        float time = t0.item3;
        return time > 0f;
      }

      return false;
    }
  }

  /// <summary>
  /// Sorts each AniObj into the lists and dictionary it captured. The caller owns those collections
  /// and reads them once all objects have been passed in.
  /// </summary>
  [Serializable]
  internal sealed class AniObjBucketSort : FSharpFunc<AniObj,Unit>
  {
    public Dictionary<AniTyp,List<AniObj>> otherDict;
    public List<AniObj> atks;
    public List<AniObj> hits;
    public List<AniObj> lHandParryHits;
    public List<AniObj> rHandParryHits;
    public List<AniObj> hitFwds;
    [DebuggerNonUserCodeAttribute()]
    internal AniObjBucketSort(Dictionary<AniTyp,List<AniObj>> otherDict, List<AniObj> atks, List<AniObj> hits, List<AniObj> lHandParryHits, List<AniObj> rHandParryHits, List<AniObj> hitFwds) : base()
    {
      this.otherDict = otherDict;
      this.atks = atks;
      this.hits = hits;
      this.lHandParryHits = lHandParryHits;
      this.rHandParryHits = rHandParryHits;
      this.hitFwds = hitFwds;
    }

    public override Unit Invoke(AniObj x)
    {
      AniTyp a = x.typeKind;
      // Hit animations go to the first bucket that matches, in this order: any left-parry clip,
      // any right-parry clip, any MoveFix event with a positive third item, then plain hits. A Hit
      // with both left and right parry clips goes only to lHandParryHits.
      if (a == AniTyp.Hit)
      {
        List<AniObj> target;
        if (Utils.exists<AnimationClip>().Invoke(new SkillDelegates.ParryLeftClipTest()).Invoke(x.clipArray))
        {
          target = lHandParryHits;
        }
        else if (Utils.exists<AnimationClip>().Invoke(new SkillDelegates.ParryRightClipTest()).Invoke(x.clipArray))
        {
          target = rHandParryHits;
        }
        else if (OptionModule.IsSome(Utils.tryFind<AniEvt>().Invoke(new SkillDelegates.MoveFixPositiveTest()).Invoke(x.mainInfo.Events)))
        {
          target = hitFwds;
        }
        else
        {
          target = hits;
        }

        target.Add(x);
        return null;
      }

      if (a == AniTyp.Atk)
      {
        atks.Add(x);
        return null;
      }

      // All other types are grouped by kind. The first object of a kind creates that kind's list,
      // and later ones are appended in arrival order.
      AniTyp t0 = a;
      if (!otherDict.ContainsKey(t0))
      {
        otherDict.Add(t0, new System.Collections.Generic.List<AniObj>());
      }

      otherDict[t0].Add(x);
      return null;
    }
  }

  /// <summary>
  /// Pairs an AniObj with None. F# represents None as null, which is what the cast null stands for.
  /// </summary>
  [Serializable]
  internal sealed class PairWithNone : FSharpFunc<AniObj,Tuple<AniObj,FSharpOption<string>>>
  {
    [DebuggerNonUserCodeAttribute()]
    internal PairWithNone() : base()
    {
    }

    public override Tuple<AniObj,FSharpOption<string>> Invoke(AniObj x)
    {
      return new Tuple<AniObj, Microsoft.FSharp.Core.FSharpOption<string>>(x, (Microsoft.FSharp.Core.FSharpOption<string>)null);
    }
  }

  /// <summary>
  /// Wraps the name from an (AniObj, string) pair as Some, giving the same shape PairWithNone
  /// produces.
  /// </summary>
  [Serializable]
  internal sealed class PairWithSome : FSharpFunc<Tuple<AniObj,string>,Tuple<AniObj,FSharpOption<string>>>
  {
    [DebuggerNonUserCodeAttribute()]
    internal PairWithSome() : base()
    {
    }

    public override Tuple<AniObj,FSharpOption<string>> Invoke(Tuple<AniObj,string> tupledArg)
    {
      AniObj a0 = tupledArg.Item1;
      string b = tupledArg.Item2;
      return new Tuple<AniObj, FSharpOption<string>>(a0, FSharpOption<string>.Some(b));
    }
  }

  /// <summary>
  /// Turns one AniObjBucketSort group into a (kind, array) pair through Utils.toArray.
  /// </summary>
  [Serializable]
  internal sealed class GroupToArray : FSharpFunc<KeyValuePair<AniTyp,List<AniObj>>,Tuple<AniTyp,AniObj[]>>
  {
    [DebuggerNonUserCodeAttribute()]
    internal GroupToArray() : base()
    {
    }

    public override Tuple<AniTyp,AniObj[]> Invoke(KeyValuePair<AniTyp,List<AniObj>> x)
    {
      AniTyp a = x.Key;
      List<AniObj> b = x.Value;
      return new Tuple<AniTyp, AniObj[]>(a, Utils.toArray<AniObj>().Invoke(b));
    }
  }

  /// <summary>
  /// Builds (clip name, option) keys in the same shape that AiAtksDict and attacksByName use, each
  /// paired with its AniObj.
  /// </summary>
  [Serializable]
  internal sealed class NameOptionPair : FSharpFunc<Tuple<AniObj,FSharpOption<string>>,Tuple<Tuple<string,FSharpOption<string>>,AniObj>>
  {
    [DebuggerNonUserCodeAttribute()]
    internal NameOptionPair() : base()
    {
    }

    public override Tuple<Tuple<string,FSharpOption<string>>,AniObj> Invoke(Tuple<AniObj,FSharpOption<string>> tupledArg)
    {
      AniObj a0 = tupledArg.Item1;
      FSharpOption<string> b = tupledArg.Item2;
      // The key is the name of the mainAnimClip clip together with the option, so two animations with the
      // same clip name and option produce the same key.
      return new Tuple<Tuple<string,FSharpOption<string>>,AniObj>(new Tuple<string, Microsoft.FSharp.Core.FSharpOption<string>>(((UnityEngine.Object)a0.mainAnimClip).name, b), a0);
    }
  }

  [Serializable]
  internal sealed class EmptyUnitB : FSharpFunc<Unit,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyUnitB() : base()
    {
    }

    public override Unit Invoke(Unit a)
    {
      Pumpkin.Utils.empf<Unit>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyBoolA : FSharpFunc<bool,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyBoolA() : base()
    {
    }

    public override Unit Invoke(bool a)
    {
      Pumpkin.Utils.empf<bool>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyUnitC : FSharpFunc<Unit,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyUnitC() : base()
    {
    }

    public override Unit Invoke(Unit a)
    {
      Pumpkin.Utils.empf<Unit>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyBoolB : FSharpFunc<bool,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyBoolB() : base()
    {
    }

    public override Unit Invoke(bool a)
    {
      Pumpkin.Utils.empf<bool>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyBoolC : FSharpFunc<bool,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyBoolC() : base()
    {
    }

    public override Unit Invoke(bool a)
    {
      Pumpkin.Utils.empf<bool>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyUnitD : FSharpFunc<Unit,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyUnitD() : base()
    {
    }

    public override Unit Invoke(Unit a)
    {
      Pumpkin.Utils.empf<Unit>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyBoolD : FSharpFunc<bool,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyBoolD() : base()
    {
    }

    public override Unit Invoke(bool a)
    {
      Pumpkin.Utils.empf<bool>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyUnitE : FSharpFunc<Unit,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyUnitE() : base()
    {
    }

    public override Unit Invoke(Unit a)
    {
      Pumpkin.Utils.empf<Unit>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyUnitF : FSharpFunc<Unit,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyUnitF() : base()
    {
    }

    public override Unit Invoke(Unit a)
    {
      Pumpkin.Utils.empf<Unit>(a);
      return null;
    }
  }

  /// <summary>
  /// The argument type matches what AttackCallback is called with in ToughStunRecover: an attack
  /// key plus an int.
  /// </summary>
  [Serializable]
  internal sealed class EmptyTupleSkip : FSharpFunc<Tuple<Tuple<string,FSharpOption<string>>,int>,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyTupleSkip() : base()
    {
    }

    public override Unit Invoke(Tuple<Tuple<string,FSharpOption<string>>,int> a)
    {
      Pumpkin.Utils.empf<Tuple<Tuple<string,FSharpOption<string>>, int>>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyBoolPairSkip : FSharpFunc<Tuple<bool,bool>,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyBoolPairSkip() : base()
    {
    }

    public override Unit Invoke(Tuple<bool,bool> a)
    {
      Pumpkin.Utils.empf<Tuple<bool, bool>>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyBoolE : FSharpFunc<bool,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyBoolE() : base()
    {
    }

    public override Unit Invoke(bool a)
    {
      Pumpkin.Utils.empf<bool>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyUnitG : FSharpFunc<Unit,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyUnitG() : base()
    {
    }

    public override Unit Invoke(Unit a)
    {
      Pumpkin.Utils.empf<Unit>(a);
      return null;
    }
  }

  /// <summary>
  /// EmptyAniTypA and EmptyAniTypB take an AniTyp, the argument type of SetDefAnimationObjCallback.
  /// </summary>
  [Serializable]
  internal sealed class EmptyAniTypA : FSharpFunc<AniTyp,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyAniTypA() : base()
    {
    }

    public override Unit Invoke(AniTyp a)
    {
      Pumpkin.Utils.empf<AniTyp>(a);
      return null;
    }
  }

  [Serializable]
  internal sealed class EmptyAniTypB : FSharpFunc<AniTyp,Unit>
  {
    [DebuggerNonUserCodeAttribute()]
    internal EmptyAniTypB() : base()
    {
    }

    public override Unit Invoke(AniTyp a)
    {
      Pumpkin.Utils.empf<AniTyp>(a);
      return null;
    }
  }

  /// <summary>
  /// Unity's Renderer.materials returns a new array and gives the renderer its own material
  /// instances. SetFloat calls made through these materials therefore affect only that renderer,
  /// not a shared material asset.
  /// </summary>
  [Serializable]
  internal sealed class RendererMaterialsA : FSharpFunc<UnityEngine.Renderer,UnityEngine.Material[]>
  {
    [DebuggerNonUserCodeAttribute()]
    internal RendererMaterialsA() : base()
    {
    }

    public override UnityEngine.Material[] Invoke(UnityEngine.Renderer x)
    {
      return x.materials;
    }
  }

  /// <summary>
  /// True when the renderer's name exactly matches either of two string literals. The compare is
  /// case-sensitive.
  /// </summary>
  [Serializable]
  internal sealed class IsBodyOrObjRenderer : FSharpFunc<UnityEngine.Renderer,bool>
  {
    [DebuggerNonUserCodeAttribute()]
    internal IsBodyOrObjRenderer() : base()
    {
    }

    public override bool Invoke(UnityEngine.Renderer x)
    {
      if (string.Equals(((UnityEngine.Object)x).name, "EMo"))
      {
        return true;
      }

      return string.Equals(((UnityEngine.Object)x).name, "对象001");
    }
  }

  [Serializable]
  internal sealed class RendererMaterialsB : FSharpFunc<UnityEngine.Renderer,UnityEngine.Material[]>
  {
    [DebuggerNonUserCodeAttribute()]
    internal RendererMaterialsB() : base()
    {
    }

    public override UnityEngine.Material[] Invoke(UnityEngine.Renderer x)
    {
      return x.materials;
    }
  }

  /// <summary>
  /// Exact, case-sensitive match on the renderer name "body".
  /// </summary>
  [Serializable]
  internal sealed class IsBodyRenderer : FSharpFunc<UnityEngine.Renderer,bool>
  {
    [DebuggerNonUserCodeAttribute()]
    internal IsBodyRenderer() : base()
    {
    }

    public override bool Invoke(UnityEngine.Renderer x)
    {
      return string.Equals(((UnityEngine.Object)x).name, "body");
    }
  }

  [Serializable]
  internal sealed class RendererMaterialsC : FSharpFunc<UnityEngine.Renderer,UnityEngine.Material[]>
  {
    [DebuggerNonUserCodeAttribute()]
    internal RendererMaterialsC() : base()
    {
    }

    public override UnityEngine.Material[] Invoke(UnityEngine.Renderer x)
    {
      return x.materials;
    }
  }

  /// <summary>
  /// Same as CharacterUpdateCall: it calls upd() on the captured character and returns unit.
  /// </summary>
  [Serializable]
  internal sealed class CharacterUpdateCallB : FSharpFunc<Unit,Unit>
  {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public Pumpkin.Character objectArg;
    [DebuggerNonUserCodeAttribute()]
    internal CharacterUpdateCallB(Pumpkin.Character objectArg) : base()
    {
      this.objectArg = objectArg;
    }

    public override Unit Invoke(Unit unitVar)
    {
      objectArg.upd();
      return null;
    }
  }
}
}
