/*
 * Keeps mutable static session values shared across the program, such as selected character names,
 * map name, step counter and on/off flags, plus fixed empty room, line and cross index values. The
 * static constructor runs before first use and sets up the two Pumpkin panels.
 */
using Microsoft.FSharp.Core;
using Pumpkin;
using Bootstrap;
using System.Collections.Generic;
using UnityEngine;

namespace Bootstrap
{
    static class SessionState
    {
        internal static readonly List<string> SelfChrNames = new List<string>();
        internal static string MapName = "hall";
        internal static RoomObj EmptyRoom = RoomObj.RoomEmpty;
        internal static readonly CrossIdx EmptyCrossIdx = CrossIdx.Empty;
        internal static int Step = 0;
        internal static readonly string[] CantUseChrs = new string[2]
        {
      "",
      "demon"
        };
        internal static readonly string[] CantFightChrs = new string[1] { "" };
        /// <summary>
        /// The keys of DistanceLimits.GiftCntDict, turned into an array, with "demon" added by
        /// Utils.addFoot.
        /// </summary>
        internal static readonly string[] AllCanUseChrs = Utils.addFoot<string>("demon", Utils.toArray<string>().Invoke(DistanceLimits.GiftCntDict.Keys));
        internal static FSharpFunc<Unit, Unit> UpdAction = new TestFightSelPannel.NoOpAction();
        internal static bool IsOn = false;
        internal static readonly LineIdx EmptyLineIdx = LineIdx.Empty;
        internal static bool IsNoDmg = false;
        internal static int CurrentLevel;

        /// <summary>
        /// Replaces TestFightSelPannel's update action with RefreshPanelAction and calls setVerf(3)
        /// on TestMenuPannel.Idx.
        /// </summary>
        static SessionState()
        {
            Pumpkin.TestFightSelPannel.UpdAction = new TestFightSelPannel.RefreshPanelAction();
            Pumpkin.TestMenuPannel.Idx.setVerf(3);
        }
    }
}
