/*
 * Holds the shared state and fixed tables for a room showcase: the current room bundle and its
 * instantiated objects, a tunable parameter array, a per-room cast table, lists of initialisation
 * functions and two flow tasks. The static constructor builds all of it on first access to the
 * class. Pumpkin.Trailer reads and replaces the room fields through forwarding properties.
 */
using Microsoft.FSharp.Core;
using Pumpkin;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Bootstrap
{
    internal static class AssetStore
    {
        /// <summary>
        /// The current room's bundle and the two prefab instances made from it; Trailer.crudMap
        /// destroys and reassigns all three together, so after it runs they describe the same room.
        /// </summary>
        internal static AssetBundle RoomBundle;
        internal static GameObject RoomRoot;
        internal static GameObject RoomProp;
        internal static Transform MainCamera;
        internal static readonly float[] Params;
        /// <summary>
        /// Maps a room name to (prop number, cast); each cast entry is (character name, z position,
        /// y rotation in degrees, idle kind), in the order Trailer.EntryPlayer reads them.
        /// </summary>
        internal static readonly IDictionary<string, Tuple<int, Tuple<string, float, float, AniTyp>[]>> DataDict;
        internal static readonly FSharpFunc<Unit, Unit>[] InitDataFuncs;
        internal static readonly FSharpFunc<Unit, Unit>[] InitUiFuncs;
        internal static Pumpkin.Task FlowTask;
        internal static Pumpkin.Task LateFlowTask;
        /// <summary>
        /// GameObject.Find returns null if no active object called Canvas exists when the type is
        /// initialised, and a readonly field keeps whatever it got then.
        /// </summary>
        internal static readonly GameObject canvas;
        internal static int SpawnCount;

        static AssetStore()
        {
            RoomBundle = null;
            RoomRoot = null;
            RoomProp = null;
            MainCamera = null;
            // Params[0] is the camera's forward speed in units per second for
            // Trailer.CameraFollower; at a frame time of 1/60 s it moves 0.3/60 = 0.005 units per
            // frame. Readonly fixes only the array reference, so the element can still be changed.
            Params = new float[] { 0.3f };

            // Five rooms with four cast members each; z positions rise within every room, e.g.
            // court runs 5.419, 6.79, 8.1, 9.6. The integer becomes the prop prefab's name as
            // text, so hall and court both load prefab 0 from their own bundles.
            var entries = new Tuple<string, int, Tuple<string, float, float, AniTyp>[]>[]
            {
                new Tuple<string, int, Tuple<string, float, float, AniTyp>[]>("hall", 0, new Tuple<string, float, float, AniTyp>[]
                {
                    new Tuple<string, float, float, AniTyp>("knightSpear", 5.422f, 90f, AniTyp.Idle),
                    new Tuple<string, float, float, AniTyp>("knightSword", 6.48f, 90f, AniTyp.Idle),
                    new Tuple<string, float, float, AniTyp>("darkKnight", 7.75f, 90f, AniTyp.Idle),
                    new Tuple<string, float, float, AniTyp>("crossSpear", 9.47f, 139.75f, AniTyp.RlxIdle)
                }),
                new Tuple<string, int, Tuple<string, float, float, AniTyp>[]>("prison", 7, new Tuple<string, float, float, AniTyp>[]
                {
                    new Tuple<string, float, float, AniTyp>("zombieHammer", 5.32f, 28.442f, AniTyp.Idle),
                    new Tuple<string, float, float, AniTyp>("prisonerKnight", 6.309f, 90f, AniTyp.RlxIdle),
                    new Tuple<string, float, float, AniTyp>("axeMan", 7.96f, 90f, AniTyp.RlxIdle),
                    new Tuple<string, float, float, AniTyp>("tunic", 9.59f, 90f, AniTyp.Idle)
                }),
                new Tuple<string, int, Tuple<string, float, float, AniTyp>[]>("library", 2, new Tuple<string, float, float, AniTyp>[]
                {
                    new Tuple<string, float, float, AniTyp>("mageKnight0", 5.4f, 90f, AniTyp.RlxIdle),
                    new Tuple<string, float, float, AniTyp>("rapier", 6.7f, 90f, AniTyp.RlxIdle),
                    new Tuple<string, float, float, AniTyp>("joker", 8.01f, 90f, AniTyp.Idle),
                    new Tuple<string, float, float, AniTyp>("mageKnight1", 9.5f, 90f, AniTyp.Idle)
                }),
                new Tuple<string, int, Tuple<string, float, float, AniTyp>[]>("graveyard", 1, new Tuple<string, float, float, AniTyp>[]
                {
                    new Tuple<string, float, float, AniTyp>("robber", 5.43f, 90f, AniTyp.Idle),
                    new Tuple<string, float, float, AniTyp>("graveyardKeeper", 6.608f, 90f, AniTyp.RlxIdle),
                    new Tuple<string, float, float, AniTyp>("thirdKnight", 7.877f, 0f, AniTyp.Idle),
                    new Tuple<string, float, float, AniTyp>("hunter", 9.56f, 154.712f, AniTyp.RlxIdle)
                }),
                new Tuple<string, int, Tuple<string, float, float, AniTyp>[]>("court", 0, new Tuple<string, float, float, AniTyp>[]
                {
                    new Tuple<string, float, float, AniTyp>("heavyKnight", 5.419f, 90f, AniTyp.Idle),
                    new Tuple<string, float, float, AniTyp>("nun", 6.79f, 90f, AniTyp.RlxIdle),
                    new Tuple<string, float, float, AniTyp>("inquisitor", 8.1f, 90f, AniTyp.Idle),
                    new Tuple<string, float, float, AniTyp>("paladin1", 9.6f, 90f, AniTyp.RlxIdle)
                })
            };
            // Reshapes each (name, number, cast) triple into a (name, (number, cast)) pair with
            // TupleRegrouper, the key-value form CreateDictionary takes.
            var regrouped = Pumpkin.Utils.op_BarGreaterGreater<Tuple<string, int, Tuple<string, float, float, AniTyp>[]>, Tuple<string, Tuple<int, Tuple<string, float, float, AniTyp>[]>>>(
                entries,
                new Pumpkin.Trailer.TupleRegrouper());
            DataDict = ExtraTopLevelOperators.CreateDictionary<string, Tuple<int, Tuple<string, float, float, AniTyp>[]>>(regrouped);

            // Building these arrays only creates the function objects in the listed order; none of
            // them runs here.
            InitDataFuncs = new FSharpFunc<Unit, Unit>[]
            {
                new Pumpkin.Main.AniEvtLoader(), new Pumpkin.Main.AtkVecDataLoader(), new Pumpkin.Main.AtkPlusLoader(), new Pumpkin.Main.LangInit(),
                new Pumpkin.Main.StartStoryTextInit(), new Pumpkin.Main.FxInit(), new Pumpkin.Main.SfxInit(), new Pumpkin.Main.MusicInit(),
                new Pumpkin.Main.SkillInit(), new Pumpkin.Main.MapInit(), new Pumpkin.Main.BtlModeInit(), new Pumpkin.Main.GameCamInit(),
                new Pumpkin.Main.ChrObjsInit(), new Pumpkin.Main.CheckJoystickTask(), new Pumpkin.Main.GameInputUpdateTask(), new Pumpkin.Main.ChrObjsUnload(),
                new Pumpkin.Main.IconDifficultySetter()
            };
            InitUiFuncs = new FSharpFunc<Unit, Unit>[] { new Pumpkin.Main.IconInit() };

            FlowTask = Utils.empTask();
            LateFlowTask = Utils.empTask();
            canvas = GameObject.Find("Canvas");
        }
    }
}
