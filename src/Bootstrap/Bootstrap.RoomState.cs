/*
 * Holds the mutable static state behind the Pumpkin.Room properties, with defaults set once in the
 * static constructor. Distance starts at 15 and MinDis at 1.2. There is no room object, prop or
 * bundle loaded, and the room name is empty. The start callback is a no-op, and both task fields
 * come from empTask.
 */
using Microsoft.FSharp.Core;
using Pumpkin;
using UnityEngine;
using static Pumpkin.Utils;

namespace Bootstrap
{
    internal static class RoomState
    {
        internal static float Distance;
        internal static float MinDis;
        internal static GameObject RoomBase;
        internal static GameObject RoomProp;
        internal static AssetBundle BundleAsset;
        internal static string RoomName;
        internal static FSharpFunc<bool, Unit> start;
        internal static readonly float[] ParamValues;
        internal static Task FixAniTask;
        internal static Transform Cam;
        internal static Task CamTask;
        internal static float initY;
        internal static readonly float[] OffsetValues;
        internal static int Counter;
        static RoomState()
        {
            Distance = 15f;
            MinDis = 1.2f;
            RoomBase = null;
            RoomProp = null;
            BundleAsset = null;
            RoomName = "";
            start = new Room.NoOpBoolFunc();
            // The readonly modifier fixes only the array reference; Room.Params returns this same
            // array, so callers can still overwrite its five elements.
            ParamValues = new float[] { 3f, 5f, 0.5f, 0.7f, 0.65f };
            FixAniTask = empTask();
            Cam = null;
            CamTask = empTask();
            initY = 0f;
            OffsetValues = new float[] {
      2.5f,
      1f};
        }
    }
}
