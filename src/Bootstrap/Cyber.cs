/*
 * Sets up, once, a shared set of values for the rest of the program, and declares its game enums
 * and a cooldown timer. SharedData's static constructor fills every static field, and other code
 * reads them directly. The fields hold F# function values for string parsing, curried functions
 * that take an array and then a float, one-coordinate vector changes and a negation, plus
 * direction arrays, three float ref cells, two colors, a random generator, a string list, a
 * parameter array and a task slot. The Pumpkin enums give fixed integer codes for animations,
 * attributes, resources, elements, equipment and records. ColdTime measures a cooldown against
 * Unity's Time.time; isOver, restTime, reset and clean all work from the one stored start time.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Pumpkin;
using UnityEngine;

namespace Bootstrap
{
    internal static class SharedData
    {
        /// <summary>
        /// Copied from Environment.NewLine, so it is "\r\n" on Windows and "\n" on Unix-like
        /// systems.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string NewLine;
        
        /// <summary>
        /// Gives an FSharpOption rather than a bool and an out value, so callers match Some or
        /// None; F# represents None as null at runtime.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<string, FSharpOption<int>> tryInt;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<string, FSharpOption<float>> trySingle;
        
        /// <summary>
        /// Curried: calling Invoke with only the array gives an FSharpFunc&lt;float, ...&gt; that
        /// can be stored and called later with any number of floats.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Tuple<Vector3, Vector3>[], FSharpFunc<float, Tuple<Vector3, Vector3>>> vecTuple01;
        
        /// <summary>
        /// Same curried shape as vecTuple01: array first, then the float. The five Lerp01 fields
        /// differ only in their element type and in the two-value function they were built from.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<float[], FSharpFunc<float, float>> FloatLerp01;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Vector3[], FSharpFunc<float, Vector3>> Vector3Lerp01;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Vector4[], FSharpFunc<float, Vector4>> Vector4Lerp01;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Quaternion[], FSharpFunc<float, Quaternion>> QuaternionLerp01;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Color[], FSharpFunc<float, Color>> ColorLerp01;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Vector3, Vector3> zeroY;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Vector3, Vector3> zeroX;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Vector3, Vector3> zeroZ;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<float, float> NegateFloat;
        
        /// <summary>
        /// readonly fixes only the array reference; the elements can still be written, and such a
        /// write would be seen by every reader of the field.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Vector3[] Dir8;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Vector3[] Dir6;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Vector3[] Dir4;
        
        /// <summary>
        /// readonly fixes which ref cell the field holds, not its contents. Code that shares one of
        /// these cells can change its value, and all readers see the change.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpRef<float> HueRef;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpRef<float> SaturationRef;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly FSharpRef<float> ValueRef;
        
        /// <summary>
        /// Color is a struct, so each read returns a copy and the readonly field itself cannot be
        /// changed.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Color White0;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Color Black0;
        
        /// <summary>
        /// One instance shared by all callers; System.Random is not thread-safe, so calls on it
        /// from more than one thread at a time can corrupt its state.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly System.Random Rdm;
        
        /// <summary>
        /// Starts empty; readonly stops the list from being replaced but still allows items to be
        /// added and removed.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly List<string> Times;
        
        /// <summary>
        /// Five entries, indexes 0 to 4; index 5 or above throws IndexOutOfRangeException. Elements
        /// can be overwritten even though the field is readonly.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly float[] Params2;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static Task ScaTask;
        
        /// <summary>
        /// Not set in the static constructor, so it starts at the default 0.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int Counter;
        
        /// <summary>
        /// Runs once, before the first use of any SharedData member. Fields are assigned in the
        /// order below, so inside this constructor a field is still null or default until its own
        /// line. If any step throws, every later access to SharedData throws
        /// TypeInitializationException.
        /// </summary>
        static SharedData()
        {
            Microsoft.FSharp.Core.Unit unitVar = Utils.fSharpUnit;
            string line = global::System.Environment.NewLine;
            SharedData.NewLine = line;
            // Parsing is split into a try-parse stage and a conversion stage. tryInt
            // chains the two, so a string that fails to parse gives None rather than throwing.
            FSharpFunc<string, Tuple<bool, int>> intTryParse = new Utils.IntTryParse();
            // The type arguments force the order: the parse step maps string to a (success, value)
            // pair, and only then does the second step turn that pair into an option.
            FSharpFunc<Tuple<bool, int>, FSharpOption<int>> intToOption = new Utils.TryResultToOption<int>();
            SharedData.tryInt = new Utils.ComposedFunc<string, Tuple<bool, int>, FSharpOption<int>>(intTryParse, intToOption);
            FSharpFunc<string, Tuple<bool, float>> floatTryParse = new Utils.FloatTryParse();
            FSharpFunc<Tuple<bool, float>, FSharpOption<float>> floatToOption = new Utils.TryResultToOption<float>();
            SharedData.trySingle = new Utils.ComposedFunc<string, Tuple<bool, float>, FSharpOption<float>>(floatTryParse, floatToOption);
            // The segment interpolator receives a pair of points from each end together with a
            // float parameter. vecTuple01 takes the segment array first and the parameter
            // second.
            FSharpFunc<Tuple<Tuple<Vector3, Vector3>, Tuple<Vector3, Vector3>, float>, Tuple<Vector3, Vector3>> segmentLerp = new Utils.SegmentLerp();
            // The same generic sampler wraps each two-value function in turn, so vecTuple01 and
            // the five Lerp01 fields all take their array and float in the same way.
            SharedData.vecTuple01 = new Utils.ArrGet01Sampler<Tuple<Vector3, Vector3>>(segmentLerp);
            FSharpFunc<Tuple<float, float, float>, float> floatLerp = new Utils.FloatLerp();
            SharedData.FloatLerp01 = new Utils.ArrGet01Sampler<float>(floatLerp);
            FSharpFunc<Tuple<Vector3, Vector3, float>, Vector3> vector3Lerp = new Utils.Vector3LerpFunc();
            SharedData.Vector3Lerp01 = new Utils.ArrGet01Sampler<Vector3>(vector3Lerp);
            FSharpFunc<Tuple<Vector4, Vector4, float>, Vector4> vector4Lerp = new Utils.Vector4LerpFunc();
            SharedData.Vector4Lerp01 = new Utils.ArrGet01Sampler<Vector4>(vector4Lerp);
            FSharpFunc<Tuple<Quaternion, Quaternion, float>, Quaternion> quaternionLerp = new Utils.QuaternionLerpFunc();
            SharedData.QuaternionLerp01 = new Utils.ArrGet01Sampler<Quaternion>(quaternionLerp);
            FSharpFunc<Tuple<Color, Color, float>, Color> colorLerp = new Utils.ColorLerpFunc();
            SharedData.ColorLerp01 = new Utils.ArrGet01Sampler<Color>(colorLerp);
            // Each sets one coordinate of a vector to 0f: Shrink the y, Grow the x and Fade the z.
            SharedData.zeroY = new Utils.ChgYFunc(0f);
            SharedData.zeroX = new Utils.ChgXFunc(0f);
            SharedData.zeroZ = new Utils.ChgZFunc(0f);
            // NegateFloat multiplies by -1f.
            SharedData.NegateFloat = new Utils.FloatTimes(-1f);
            // Three separate arrays of 8, 6 and 4 entries, requested from Utils.dirs one count at
            // a time.
            SharedData.Dir8 = Utils.dirs(8);
            SharedData.Dir6 = Utils.dirs(6);
            SharedData.Dir4 = Utils.dirs(4);
            // Three distinct cells, each starting at 0f; setting one leaves the other two
            // unchanged.
            SharedData.HueRef = Operators.Ref<float>(0f);
            SharedData.SaturationRef = Operators.Ref<float>(0f);
            SharedData.ValueRef = Operators.Ref<float>(0f);
            // Computed once here from Unity's Color.white and Color.black, and passed through
            // Utils.alpha with 0f.
            SharedData.White0 = Utils.alpha(0f, Color.white);
            SharedData.Black0 = Utils.alpha(0f, Color.black);
            SharedData.Rdm = new System.Random();
            SharedData.Times = new List<string>();
            SharedData.Params2 = new float[] { 0.04f, 0.04f, 0.2f, 0.3f, 1.3f };
            // ScaTask is the only SharedData field that is not readonly, so it can be replaced
            // after startup.
            SharedData.ScaTask = Utils.empTask();
        }
    }
}

namespace Pumpkin
{
    /// <summary>
    /// Members carry explicit values, so declaration order means nothing. Groups: 0 to 33 basic
    /// moves, 50 to 51, 60 to 76 rolls and steps, 100, 700, 800 to 817, 900 to 905, 1000 to 1011,
    /// the 1100 block, and None. Casting an int that matches no member still yields an AniTyp, so a
    /// switch over it needs a default case.
    /// </summary>
    public enum AniTyp
    {
        Idle = 0,
        Stun = 4,
        Parry = 5,
        WalkFwd = 10,
        WalkBwd = 13,
        RollLeft = 62,
        RollRight = 63,
        StepFwd = 70,
        StepBwd = 71,
        StepLeft = 72,
        StepRight = 73,
        Atk = 100,
        ParryHitL = 29,
        ParryHitR = 30,
        Hit = 31,
        Explosion = 700,
        RlxIdle = 6,
        Sleep = 7,
        RlxWalkFwd = 8,
        RlxWalkBwd = 9,
        Pray = 16,
        IdleInIron = 17,
        HitLeft = 32,
        HitRight = 33,
        Guard = 3,
        HitPlace = 50,
        GuardBreak = 51,
        StepLeftBack = 75,
        StepRightBack = 76,
        SmallStep = 74,
        Turn = 1,
        TurnBig = 2,
        WalkFL = 11,
        WalkFR = 12,
        WalkBL = 14,
        WalkBR = 15,
        JumpFwd = 20,
        Dash = 21,
        RollFwd = 60,
        RollBwd = 61,
        /// <summary>
        /// Contiguous from 800, so ActionN equals 800 + N; for example (AniTyp)(800 + 12) is
        /// Action12.
        /// </summary>
        Action0 = 800,
        Action1 = 801,
        Action2 = 802,
        Action3 = 803,
        Action4 = 804,
        Action5 = 805,
        Action6 = 806,
        Action7 = 807,
        Action8 = 808,
        Action9 = 809,
        Action10 = 810,
        Action11 = 811,
        Action12 = 812,
        Action13 = 813,
        Action14 = 814,
        Action15 = 815,
        Action16 = 816,
        Action17 = 817,
        /// <summary>
        /// Two start, loop and end triplets: 900 to 902, then 903 to 905.
        /// </summary>
        PickaxeStart = 900,
        PickaxeLoop = 901,
        PickaxeEnd = 902,
        ChopLogStart = 903,
        ChopLogLoop = 904,
        ChopLogEnd = 905,
        /// <summary>
        /// Contiguous from 1000, so MageN equals 1000 + N; Mage11 is 1011.
        /// </summary>
        Mage0 = 1000,
        Mage1 = 1001,
        Mage2 = 1002,
        Mage3 = 1003,
        Mage4 = 1004,
        Mage5 = 1005,
        Mage6 = 1006,
        Mage7 = 1007,
        Mage8 = 1008,
        Mage9 = 1009,
        Mage10 = 1010,
        Mage11 = 1011,
        // Numbered after the cases above, in a block of their own.
        AbsorbLeft = 1100,
        AbsorbRight = 1101,
        AbsorbSoul = 1102,
        AbsorbSoulLoop = 1103,
        AtkAnticCharging = 1104,
        AtkAnticTransferring = 1105,
        AtkJp = 1106,
        AtkLf = 1107,
        AtkNt = 1108,
        AtkUpd = 1109,
        BackStep = 1110,
        BackStepLong = 1111,
        Blink = 1112,
        DashBack = 1113,
        DashBwd = 1114,
        DashForward = 1115,
        DashFwd = 1116,
        Def = 1117,
        DemonStepBwd = 1118,
        DemonStepFwd = 1119,
        DestroyLeft = 1120,
        DestroyRight = 1121,
        DgeBwd = 1122,
        Dodge = 1123,
        Flip = 1124,
        GetUp = 1125,
        GuardNormal = 1126,
        HitHeadLeft = 1127,
        HitHeadMid = 1128,
        HitHeadRight = 1129,
        Idle1 = 1130,
        Idle2 = 1131,
        Jump = 1132,
        NA = 1133,
        NearAtkFireCircle = 1134,
        NearAtkFullScreen = 1135,
        NearAtkHalfScreen = 1136,
        NearAtkStrikeYellow = 1137,
        RaiseHand = 1138,
        RaiseHandSmall = 1139,
        Roll = 1140,
        Roll45L = 1141,
        Roll45R = 1142,
        RollInPlaceL = 1143,
        RollInPlaceR = 1144,
        ShowBodyLeft = 1145,
        ShowBodyRight = 1146,
        SoulAtk = 1147,
        Teleport = 1148,
        TeleportReady = 1149,
        TurnLeft180 = 1150,
        TurnLeft90 = 1151,
        TurnRight180 = 1152,
        TurnRight90 = 1153,
        Walk = 1154,
        WalkBackward = 1155,
        WalkForward = 1156,
        /// <summary>
        /// Far above the 1100 to 1156 block. A member added after None without a value would get
        /// 100000.
        /// </summary>
        None = 99999,
    }

    /// <summary>
    /// Explicit values in no particular order; Attr.Atk (1001) and Attr.Def (1002) have no numeric
    /// link to AniTyp.Atk (100) or AniTyp.Def (1117).
    /// </summary>
    public enum Attr
    {
        HpMax = 200,
        BalMax = 300,
        HpDmg = 3,
        BalDmg = 4,
        BonePressMax = 23,
        MoveSpd = 20,
        HitDis = 33,
        ParryEft = 510,
        AtkStability = 400,
        DashFwdDis = 30,
        DashBwdDis = 31,
        RollDis = 32,
        DgeTime = 511,
        ToughChc = 24,
        InspireChc = 25,
        AtkSpd = 21,
        HpBalDmgRatio = 12,
        HpDmgRatio = 5,
        BalDmgRatio = 6,
        HpDef = 202,
        BalDef = 401,
        ElementDef = 201,
        BuffDef = 210,
        IgnoreAtkChc = 9,
        PerfectParryChcReduce = 13,
        Element = 600,
        BuffValue = 601,
        BuffTime = 602,
        ComboTime = 701,
        Resis = 22,
        BalRecover = 301,
        SlowTime = 700,
        FatalDef = 803,
        BashChc = 7,
        ExpGain = 800,
        DecompDef = 801,
        Rational = 1000,
        Atk = 1001,
        Def = 1002,
        BuffAtk = 1003,
    }

    /// <summary>
    /// Implicit values 0 to 5 follow declaration order, so inserting a member shifts every later
    /// one.
    /// </summary>
    public enum BackOssuaryStat
    {
        Init,
        TeleportEmer,
        TeleportNormal,
        TeleportByPortal,
        BackSafe,
        Book,
    }

    /// <summary>
    /// Crystal and RoughCrystal come last in the list but take 0 and 1. The values 7 and 16 to 19
    /// are unused.
    /// </summary>
    public enum BaseRsc
    {
        Gold = 2,
        Iron = 3,
        Pickaxe = 4,
        Key = 5,
        Stone = 6,
        Potion = 8,
        Herb = 9,
        Crystal = 0,
        RoughCrystal = 1,
        BoneDust = 10,
        Meat = 11,
        RottenMeat = 12,
        Heart = 13,
        Eye = 14,
        Blood = 15,
        HeroSoul = 20,
        Acid = 21,
        BroadSword = 22,
        IronShield = 23,
        Cloth = 24,
        TaigaWood = 25,
        Wood = 26,
        SilverRing = 27,
        Leather = 28,
        Ammo = 29,
    }

    /// <summary>
    /// Normal has the same value as Slash (0). Because of this, Enum.ToString on 0 can return
    /// either name.
    /// </summary>
    public enum BloodTyp
    {
        Slash,
        Stab,
        Explosion,
        // Ordinary hits bleed as slashes: the blood effects tell only Slash, Stab and Explosion
        // apart.
        Normal = Slash,
    }

    /// <summary>
    /// The tens digit follows the prefix: Blood 1x, Bone 2x, Herb 3x, Heart 4x, Skull 5x, Crystal
    /// 6x. Within groups the values 11, 21 and 52 are skipped.
    /// </summary>
    public enum BodyGift
    {
        Blood_HpMax = 10,
        Blood_InitAtkLv = 12,
        Bone_StressMax = 20,
        Bone_ExtraDmgDef = 22,
        Bone_Balance = 23,
        Herb_InitDecay = 30,
        Herb_ExtraDecayDef = 31,
        Herb_Explosion = 32,
        Herb_InitExp = 33,
        Herb_ExpDef = 34,
        Herb_HpMax = 35,
        Heart_AwakeChc = 40,
        Heart_Dmg = 41,
        Heart_CritDmg = 42,
        Heart_InspireChc = 43,
        Heart_InspireDmg = 44,
        Heart_InitAtkLv = 45,
        Skull_InitExp = 50,
        Skull_ExpDef = 51,
        Skull_InspireChc = 53,
        Skull_InspireDmg = 54,
        Crystal_Auto = 60,
        Crystal_AutoSuper = 61,
        Crystal_Dmg = 62,
        Crystal_Move = 63,
    }

    /// <summary>
    /// Implicit values 0 to 6 in declaration order.
    /// </summary>
    public enum CamShakeTyp
    {
        dmg,
        redDmg,
        parry,
        goodParry,
        dizzy,
        Atked,
        Nrm,
    }

    /// <summary>
    /// 0, 1, 3, 4, 10, 11 and 20; 2 is unused, and the feet and Impact start new tens.
    /// </summary>
    public enum CheckTyp
    {
        RH = 0,
        LH = 1,
        RHArm = 3,
        LHArm = 4,
        RF = 10,
        LF = 11,
        Impact = 20,
    }

    /// <summary>
    /// Implicit values 0 to 8 in declaration order.
    /// </summary>
    public enum ChrRecordTyp
    {
        explore,
        fight,
        win,
        lose,
        winHero,
        saveBack,
        notSafeBack,
        winDemon,
        lvMax,
    }

    /// <summary>
    /// Timing uses Time.time, Unity's scaled game time, so a timeScale of 0 freezes the cooldown.
    /// With a cd of 0 or below, isOver is true at once.
    /// </summary>
    public class ColdTime
    {
        /// <summary>
        /// Internal, so code elsewhere in the assembly can set these fields directly. Timer holds
        /// the moment the current cooldown started.
        /// </summary>
        internal float Cooldown;
        internal float Timer;

        /// <summary>
        /// Starts running at once: isOver turns true cd seconds of game time later.
        /// </summary>
        public ColdTime(float cd)
        {
            Cooldown = cd;
            Timer = Time.time;
        }

        public float cd => Cooldown;

        /// <summary>
        /// With Cooldown 2 and Timer 10, isOver is false at 11.9 and true from 12, because the
        /// comparison is &gt;=.
        /// </summary>
        public bool isOver => Time.time - Timer >= Cooldown;

        /// <summary>
        /// Seconds left, 0 once over.
        /// </summary>
        public float restTime => Math.Max(0f, Cooldown - (Time.time - Timer));

        /// <summary>
        /// Starts the cooldown again from now.
        /// </summary>
        public void reset() => Timer = Time.time;

        /// <summary>
        /// Ends the cooldown at once, so isOver is true from now.
        /// </summary>
        public void clean() => Timer = Time.time - Cooldown;

        /// <summary>
        /// Same as clean: moves Timer back by Cooldown.
        /// </summary>
        public void startImm() => clean();
    }

    /// <summary>
    /// Implicit values: Fire 0 to Corrosion 3. A member added after SelfExplosion without a value
    /// would get 102.
    /// </summary>
    public enum Element
    {
        Fire,
        Freeze,
        Lightning,
        Corrosion,
        /// <summary>
        /// The numbering skips 4 after Corrosion, so Holy, Tear, Crazy and Decay take 6 to 9, and
        /// Bleeding, Poisoned, Electricity and Caustic 10 to 13. HolyAtk starts a separate range
        /// at 100, followed by SelfExplosion at 101.
        /// </summary>
        Curse = 5,
        Holy,
        Tear,
        Crazy,
        Decay,
        Bleeding,
        Poisoned,
        Electricity,
        Caustic,
        HolyAtk = 100,
        SelfExplosion,
    }

    /// <summary>
    /// lightPants to heavyGloves are implicit 0 to 13, and Weapon is fixed at 20, leaving 14 to 19
    /// free. Inserting a member before heavyGloves renumbers the members after it, but not Weapon.
    /// </summary>
    public enum EquipTyp
    {
        lightPants,
        heavyPants,
        lightBoots,
        heavyBoots,
        heavyArmor,
        lightArmor,
        pauldron,
        helmet,
        hood,
        cloak,
        necklace,
        ring,
        lightGloves,
        heavyGloves,
        Weapon = 20,
    }
}
