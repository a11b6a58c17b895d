using Microsoft.FSharp.Core;
using Pumpkin;
using UnityEngine;
using static Pumpkin.Utils;

namespace Bootstrap
{
    /// <summary>
    /// Backing store for Room. The static constructor sets every field before first use.
    /// </summary>
    internal static class RoomState
    {
        internal static float Distance;
        internal static float MinDistance;
        internal static GameObject RoomBaseObject;
        internal static GameObject RoomPropObject;
        internal static AssetBundle BundleAsset;
        internal static string RoomNameValue;
        internal static FSharpFunc<bool, Unit> StartHandler;
        internal static readonly float[] ParamValues;
        internal static Task FixAniTaskValue;
        internal static Transform Anchor;
        internal static Task IdleTask;
        internal static float Elapsed;
        internal static readonly float[] OffsetValues;
        internal static int Counter;
        static RoomState()
        {
            // Arena length and the smallest allowed gap between fighters, both in world units
            // along z.
            Distance = 15f;
            MinDistance = 1.2f;
            RoomBaseObject = null;
            RoomPropObject = null;
            BundleAsset = null;
            RoomNameValue = "";
            // A no-op handler means start can always be invoked without a null check.
            StartHandler = new Room.NoOpBoolFunc();
            // Fixed five-value table; the array is readonly but its elements are not.
            ParamValues = new float[] { 3f, 5f, 0.5f, 0.7f, 0.65f };
            // Both tasks start as empty tasks rather than null, so flag reads and writes on them
            // work before any real task is assigned.
            FixAniTaskValue = empTask();
            Anchor = null;
            IdleTask = empTask();
            Elapsed = 0f;
            OffsetValues = new float[] {
      2.5f,
      1f};
        }
    }
}
