/*
 * Gives the rest of the game a Pumpkin-side view of the room. Most properties read and write the
 * RoomState fields directly, so the two share one copy of the state. It also measures distances
 * along the z axis, from a fighter to the arena edges and between two fighters, and can send a
 * fighter back to its idle relax pose.
 */
using System;
using Bootstrap;
using Microsoft.FSharp.Core;
using UnityEngine;
using static Pumpkin.Utils;

namespace Pumpkin
{
    public static class Room
    {
        public static float Distance
        {
            get => RoomState.Distance;
            set => RoomState.Distance = value;
        }

        public static float MinDis
        {
            get => RoomState.MinDis;
            set => RoomState.MinDis = value;
        }

        /// <summary>
        /// Distance from the fighter to the arena edge it faces. When bodyStatData.FwdRightFlag is set the sense of
        /// "forward" flips. Example: Distance 15, z 4: one direction gives 11, the other gives 4.
        /// </summary>
        public static float boardDis(bool isFwd, Character chr)
        {
            if (isFwd)
                return chr.bodyStatData.FwdRightFlag ? Distance - chr.bodyTfsData.rootTf.position.z : chr.bodyTfsData.rootTf.position.z;
            else
                return chr.bodyStatData.FwdRightFlag ? chr.bodyTfsData.rootTf.position.z : Distance - chr.bodyTfsData.rootTf.position.z;
        }

        /// <summary>
        /// The gap along z only, as an absolute value; for example, fighters at z 3 and 7.5 are 4.5
        /// apart.
        /// </summary>
        public static float chrDis(Character chr0, Character chr1) => Math.Abs(chr0.bodyTfsData.rootTf.position.z - chr1.bodyTfsData.rootTf.position.z);

        public static GameObject RoomBase
        {
            get => RoomState.RoomBase;
            set => RoomState.RoomBase = value;
        }

        public static GameObject RoomProp
        {
            get => RoomState.RoomProp;
            set => RoomState.RoomProp = value;
        }

        public static AssetBundle BundleAsset
        {
            get => RoomState.BundleAsset;
            set => RoomState.BundleAsset = value;
        }

        public static string RoomName
        {
            get => RoomState.RoomName;
            set => RoomState.RoomName = value;
        }

        public static FSharpFunc<bool, Unit> start
        {
            get => RoomState.start;
            set => RoomState.start = value;
        }

        /// <summary>
        /// Returns the shared RoomState array itself, so writes through it change the values every
        /// caller sees.
        /// </summary>
        public static float[] Params => RoomState.ParamValues;

        public static Task FixAniTask
        {
            get => RoomState.FixAniTask;
            set => RoomState.FixAniTask = value;
        }

        /// <summary>
        /// Clears DistanceLimits.InputTyp and the fix-animation task flag first, then sets the
        /// target position to the current z with x and y zeroed. The relax callback runs last, with
        /// RlxIdle.
        /// </summary>
        public static void backRlx(Character chr)
        {
            DistanceLimits.InputTyp = 0;
            FixAniTask.flag = false;
            chr.bodyStatData.nextPos = new Vector3(0f, 0f, chr.bodyTfsData.rootTf.position.z);
            chr.bodyActionData.RelaxCallback.Invoke(AniTyp.RlxIdle);
        }

        [Serializable]
        internal sealed class NoOpBoolFunc : FSharpFunc<bool, Unit>
        {
            internal NoOpBoolFunc()
            {
            }

            public override Unit Invoke(bool a)
            {
                empf<bool>(a);
                return null;
            }
        }
    }
}
