/*
 * Serializable holders for map and tower data, each setting its fields once in the constructor and
 * exposing them through read-only properties, plus a selector that builds a left-right step
 * function. The eye flags and the show flag are the only values writable after construction. The
 * tower's grid of optional rooms is kept beside a dictionary keyed by integer pairs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;

using FSV = Microsoft.FSharp.Collections.ListModule;

namespace Pumpkin {
    [Serializable]
    public sealed class MapInfo {
        public bool[] eyeFlags;
        internal string mapName;
        internal int level;
        internal RoomObj[] roomList;

        /// <summary>
        /// The setter swaps the whole array rather than copying it, so callers holding the old
        /// array no longer see this object's flags.
        /// </summary>
        public bool[] isEyes {
            get { return eyeFlags; }
            set { eyeFlags = value; }
        }

        public string name {
            get { return mapName; }
        }

        public int lv {
            get { return level; }
        }

        public RoomObj[] rooms {
            get { return roomList; }
        }

        public MapInfo(bool[] isEyes, string name, int lv, RoomObj[] rooms) {
            this.eyeFlags = isEyes;
            this.mapName  = name;
            this.level    = lv;
            this.roomList = rooms;
        }
    }

    [Serializable]
    public sealed class TowerRoomObj {
        internal RoomObj roomValue;
        internal FSharpOption<int> levelOption;

        public bool showFlag;

        public RoomObj roomObj {
            get { return roomValue; }
        }

        public FSharpOption<int> lv {
            get { return levelOption; }
        }

        public bool isShow {
            get { return showFlag; }
            set { showFlag = value; }
        }

        /// <summary>
        /// An lv of null is how F# represents None, so a level is optional here.
        /// </summary>
        public TowerRoomObj(RoomObj roomObj, FSharpOption<int> lv, bool isShow) {
            this.roomValue   = roomObj;
            this.levelOption = lv;
            this.showFlag    = isShow;
        }

        /// <summary>
        /// Wraps the string in a battle room with level Some lv and marks it shown.
        /// </summary>
        static public TowerRoomObj crudChr(string x, int lv) {
            return new TowerRoomObj(RoomObj.NewRoomBattle(x), FSharpOption<int>.Some(lv), true);
        }

        /// <summary>
        /// Passing null stores None for the level, unlike crudChr.
        /// </summary>
        static public TowerRoomObj crudNoLv(RoomObj x) {
            return new TowerRoomObj(x, null, true);
        }
    }

    [Serializable]
    public sealed class TowerMap {
        internal string sceneTitle;
        /// <summary>
        /// Jagged grid whose cells may each be None, which is null at runtime.
        /// </summary>
        internal FSharpOption<TowerRoomObj>[][] roomInfoGrid;
        internal TowerRoomObj[] lastRoomData;
        internal RoomObj[] roomObjArray;
        /// <summary>
        /// Tuple keys compare by value, so a lookup with a freshly built pair finds an entry stored
        /// under an equal pair.
        /// </summary>
        internal IDictionary<Tuple<int,int>, int> indexLookup;
        internal ChrPlus[] coffinChrList;

        public string sceneName {
            get { return sceneTitle; }
        }

        public FSharpOption<TowerRoomObj>[][] roomInfos {
            get { return roomInfoGrid; }
        }

        public TowerRoomObj[] lastRoomInfo {
            get { return lastRoomData; }
        }

        public RoomObj[] roomObjs {
            get { return roomObjArray; }
        }

        public IDictionary<Tuple<int,int>, int> idxDict {
            get { return indexLookup; }
        }

        public ChrPlus[] coffinChrs {
            get { return coffinChrList; }
        }

        /// <summary>
        /// Arrays and the dictionary are stored by reference, so later changes by the caller show
        /// through the properties.
        /// </summary>
        public TowerMap(string sceneName, FSharpOption<TowerRoomObj>[][] roomInfos, TowerRoomObj[] lastRoomInfo, RoomObj[] roomObjs, IDictionary<Tuple<int,int>, int> idxDict, ChrPlus[] coffinChrs) {
            this.sceneTitle    = sceneName;
            this.roomInfoGrid  = roomInfos;
            this.lastRoomData  = lastRoomInfo;
            this.roomObjArray  = roomObjs;
            this.indexLookup   = idxDict;
            this.coffinChrList = coffinChrs;
        }
    }

    [Serializable]
    public class LtRtSelector {
        /// <summary>
        /// Position held by the selector; every step function from inputf gets this same instance,
        /// so they all share it.
        /// </summary>
        internal int idx;
        /// <summary>
        /// A new function object is built on each call from this selector and the given total.
        /// </summary>
        public FSharpFunc<Unit, bool> inputf(int total) {
            return new Combat.NavigationHelpers.LeftRightStep(this, total);
        }
    }
}
