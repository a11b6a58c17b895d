/*
 * Holds shared static state for a scene: fixed tuning arrays, three status colors, a
 * name-producing function and a lookup keyed by room name, alongside object, light and material
 * slots that start empty. The static constructor sets everything up once, and the runtime runs it
 * before any member is first used. Its assignments take effect in the order they appear. The
 * mutable fields are plain statics with no locking, so every reader sees the same values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Microsoft.FSharp.Core;

namespace Bootstrap
{
    internal static class SceneSettings
    {
        /// <summary>
        /// Every field here carries this attribute, which hides it from debugger variable windows
        /// and has no effect at run time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] OpacityLevels;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static GameObject OssuaryObj;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, float> OssuaryObjDict;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Tuple<string, float, int>[] OssuaryObjs;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Tuple<float, float>[] BoneLines;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Tuple<Transform, GameObject, Light>[] CoffinObjs;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static GameObject[] DemonSoulCrystals;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static GameObject DemonRedLight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static GameObject DemonTutRedLight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static GameObject BigFire;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static GameObject BigBlood;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Color SafeColor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Color DangerColor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Color WarningColor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Material CoffinMat;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Material BoneMat0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Material BoneMat1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Material BloodAltarMat0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Material BloodAltarMat1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int BlinkStat;

        /// <summary>
        /// Takes the F# unit value and returns a string. It is assigned only in the static
        /// constructor, from two function objects.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Unit, string> NameProvider;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool TowerBack;

        /// <summary>
        /// Readonly fixes only the array reference, so its single element of 4 can still be
        /// overwritten.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] Params;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] StepVolumes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] StepNames;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, int> MapStepDict;

        /// <summary>
        /// The static constructor never sets this, so it starts at the int default of 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int CurrentStage;

        static SceneSettings()
        {
            // As with Params, only the reference is readonly; the 0.8 element stays writable.
            SceneSettings.OpacityLevels = new float[]
            {
                0.8f
            };
            // The object, light and material references from here on all start null. Nothing in
            // this constructor points them at scene objects, so code reading them has to expect
            // null.
            SceneSettings.OssuaryObj = null;
            SceneSettings.OssuaryObjDict = null;
            SceneSettings.OssuaryObjs = null;
            SceneSettings.BoneLines = null;
            SceneSettings.CoffinObjs = null;
            SceneSettings.DemonSoulCrystals = null;
            SceneSettings.DemonRedLight = null;
            SceneSettings.DemonTutRedLight = null;
            SceneSettings.BigFire = null;
            SceneSettings.BigBlood = null;
            // Unity's three-argument Color leaves alpha at 1, so all three colors are opaque. The
            // warning color is full red with about 77 percent green and no blue.
            SceneSettings.SafeColor = new Color(0.3f, 1f, 0f);
            SceneSettings.DangerColor = new Color(1f, 0f, 0f);
            SceneSettings.WarningColor = new Color(1f, 0.769f, 0f);
            SceneSettings.CoffinMat = null;
            SceneSettings.BoneMat0 = null;
            SceneSettings.BoneMat1 = null;
            SceneSettings.BloodAltarMat0 = null;
            SceneSettings.BloodAltarMat1 = null;
            SceneSettings.BlinkStat = 0;
            // NameProvider is built from a unit-to-string function and a string-to-string
            // function, and its result depends on how ComposedNameFunction combines them.
            FSharpFunc<Unit, string> fSharpFunc = new Pumpkin.OssuaryScene.NameFunction();
            FSharpFunc<string, string> fSharpFunc2 = new Pumpkin.OssuaryScene.StringTransform();
            SceneSettings.NameProvider = new Pumpkin.OssuaryScene.ComposedNameFunction(fSharpFunc, fSharpFunc2);
            // Starts false; a restart from tower mode sets it.
            SceneSettings.TowerBack = false;
            SceneSettings.Params = new float[]
            {
                4f
            };
            // There are nine volume entries against seven step names, so any index valid for
            // StepNames is also valid here, but indexes 7 and 8 have no step name.
            SceneSettings.StepVolumes = new float[]
            {
                1f,
                1f,
                1f,
                1f,
                1.5f,
                1f,
                1.5f,
                1.1f,
                1.15f
            };
            SceneSettings.StepNames = new string[]
            {
                "concrete2",
                "gravel",
                "wood2",
                "dirtyGround",
                "tile",
                "rock",
                "carpet"
            };
            // These are seven room names, the same count as StepNames. The array is local and only
            // feeds the dictionary below.
            string[] roomNames = new string[]
            {
                "hall",
                "prison",
                "library",
                "graveyard",
                "court",
                "caveRoom",
                "hall2"
            };
            // The mapper object is passed to mapi, and the function that comes back is applied to
            // roomNames to produce the string-and-int pairs used as dictionary entries.
            Tuple<string, int>[] roomPairs = Pumpkin.Utils.mapi<string, Tuple<string, int>>().Invoke(new Pumpkin.OtherScene.RoomPairMapper()).Invoke(roomNames);
            // Keys are the string halves of the pairs and values the int halves. The F# dictionary
            // returned rejects later adds and removes, which matches the readonly field.
            SceneSettings.MapStepDict = ExtraTopLevelOperators.CreateDictionary<string, int>(roomPairs);
        }
    }
}
