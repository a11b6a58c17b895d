/*
 * Manages the room objects of the current map and the event props placed into rooms, keeping all
 * state in the shared Bootstrap.WorthTables fields that the properties forward to. init clones the
 * prop prefabs into ImpPropDict, and loadFuncsTask fills GoDict with clones from a room asset
 * bundle. setMapGos then gives each room of a MapInfo a GoDict key and an optional prop name in
 * MapGos, and show(idx) displays the entry for one room. init must run before step, initProp or
 * show touch props, and GoDict must hold a "base" entry before setMapGos runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using UnityEngine;
using ImpProp = System.Tuple<UnityEngine.GameObject, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<int[], Microsoft.FSharp.Core.Unit>>;

namespace Pumpkin
{
    public static class MapMod
    {
        /// <summary>
        /// Only stored and returned here; the class never invokes it.
        /// </summary>
        public static FSharpFunc<bool, Unit> enterRoom
        {
            get { return Bootstrap.WorthTables.enterRoom; }
            set { Bootstrap.WorthTables.enterRoom = value; }
        }

        // ゲームオブジェクト名→(ゲームオブジェクト, クリア再抽選関数, 演出関数)
        public static IDictionary<string, ImpProp> ImpPropDict
        {
            get { return Bootstrap.WorthTables.ImpPropDict; }
            set { Bootstrap.WorthTables.ImpPropDict = value; }
        }

        /// <summary>
        /// Kept open between loads so loadFuncsTask can unload the previous room bundle before
        /// loading the next.
        /// </summary>
        public static AssetBundle CurrentBundle
        {
            get { return Bootstrap.WorthTables.CurrentBundle; }
            set { Bootstrap.WorthTables.CurrentBundle = value; }
        }

        /// <summary>
        /// Room object clones keyed by asset name; the "base" entry is the one kept visible by show
        /// and forced on by setMapGos.
        /// </summary>
        public static Dictionary<string, GameObject> GoDict
        {
            get { return Bootstrap.WorthTables.GoDict; }
        }

        /// <summary>
        /// One entry per room of the last setMapGos call, in roomList order: a GoDict key or "",
        /// plus an optional ImpPropDict key.
        /// </summary>
        public static List<Tuple<string, FSharpOption<string>>> MapGos
        {
            get { return Bootstrap.WorthTables.MapGos; }
        }

        public static GameObject[][] KeyHoleObjs
        {
            get { return Bootstrap.WorthTables.KeyHoleObjs; }
            set { Bootstrap.WorthTables.KeyHoleObjs = value; }
        }

        /// <summary>
        /// When assets are not loaded from a bundle, gos stays empty and ImpPropDict ends up with
        /// no props.
        /// </summary>
        public static void init()
        {
            // ゲームオブジェクト名をキーとするImpPropDictにイベントオブジェクト抽選関数を登録する
            GameObject[] gos;
            if (CSharpFunc.IsLoadFromAb)
            {
                AssetBundle ab = Utils.loadAb("prop");
                gos = ab.LoadAllAssets<GameObject>();
                Utils.unload(ab);
            }
            else
            {
                gos = new GameObject[0];
            }
            // Turns each prefab into a (name, prop) pair through PropInstantiator, so each
            // registered prop is an inactive clone.
            Tuple<string, ImpProp>[] props =
                Utils.op_BarGreaterGreater(gos, (FSharpFunc<GameObject, Tuple<string, ImpProp>>)new PropInstantiator());
            ImpPropDict = ExtraTopLevelOperators.CreateDictionary(props);
        }

        // Runs the prop's presentation step with its arguments.
        public static void step(string name, int[] x)
        {
            ImpPropDict[name].Item3.Invoke(x);
        }

        // Runs the prop's clear and redraw.
        public static void initProp(string name)
        {
            ImpPropDict[name].Item2.Invoke(null);
        }

        /// <summary>
        /// With isKeepBase true, the "base" object is left in whatever state it has; all other
        /// GoDict objects are deactivated.
        /// </summary>
        internal static void hideAllMapGos(bool isKeepBase)
        {
            SeqModule.Iterate(new HideGoExceptBase(isKeepBase), GoDict);
        }

        public static void hideAll()
        {
            hideAllMapGos(false);
            SeqModule.Iterate(new DeactivateImpProp(), ImpPropDict.Values);
        }

        /// <summary>
        /// Hides props and room objects except "base", then turns on the room object named in
        /// MapGos[idx] and, if the entry carries a prop name, activates that prop and runs its
        /// clear and redraw.
        /// </summary>
        public static void show(int idx)
        {
            hideAllMapGos(true);
            SeqModule.Iterate(new DeactivateImpPropForShow(), ImpPropDict.Values);
            Tuple<string, FSharpOption<string>> entry = MapGos[idx];
            string name = entry.Item1;
            FSharpOption<string> defaultFunc = entry.Item2;
            // An empty name comes from a non-battle room added when no 's' keys existed.
            if (name != "")
            {
                GoDict[name].SetActive(true);
            }
            OptionModule.Iterate(new ActivateImpProp(), defaultFunc);
        }

        /// <summary>
        /// Rebuilds MapGos for the whole map: keys that parse as integers form the pool for battle
        /// rooms, keys starting with 's' the pool for other rooms, each shuffled and handed out in
        /// turn.
        /// </summary>
        public static void setMapGos(MapInfo map)
        {
            hideAllMapGos(false);
            GoDict["base"].SetActive(true);

            string[] keys = Utils.toArray<string>().Invoke(GoDict.Keys);
            // Keeps keys for which tryInt yields Some, e.g. "3" passes while "s1" and "base" do
            // not.
            string[] randArr = Utils.filter<string>()
                .Invoke(new ComposedPredicate(Utils.tryInt, new IsSomeOption()))
                .Invoke(keys);
            string[] defArr = Utils.filter<string>()
                .Invoke(new StartsWithS())
                .Invoke(keys);
            Utils.shuffle(randArr);
            Utils.shuffle(defArr);
            // FSharpRef cells let the counters carry over between the adder's calls for successive
            // rooms.
            FSharpRef<int> idx0 = new FSharpRef<int>(0);
            FSharpRef<int> idx1 = new FSharpRef<int>(0);
            // Cleared so that MapGos indices line up with roomList positions from zero.
            MapGos.Clear();
            Utils.iter<RoomObj>()
                .Invoke(new RoomObjMapAdder(randArr, defArr, idx0, idx1))
                .Invoke(map.roomList);
        }

        /// <summary>
        /// Returns a task that fills GoDict as it runs, so setMapGos and show should wait for it;
        /// Unload(true) also destroys objects loaded from the old bundle.
        /// </summary>
        public static Task loadFuncsTask(string name)
        {
            SeqModule.Iterate(new DestroyGo(), GoDict.Values);
            GoDict.Clear();
            if (CurrentBundle != null)
            {
                CurrentBundle.Unload(true);
                CurrentBundle = null;
            }
            CurrentBundle = Utils.loadAb("room/" + name);
            CSharpFunc.setAo.Invoke(name);
            GameObject[] gos = CurrentBundle.LoadAllAssets<GameObject>();
            return Utils.updFuncsTask(gos.Length, new InstantiateIntoGoDict(gos));
        }

        /// <summary>
        /// Passes the flag to Utils.empf and yields unit.
        /// </summary>
        internal sealed class BoolSink : FSharpFunc<bool, Unit>
        {
            public override Unit Invoke(bool a)
            {
                Utils.empf(a);
                return null;
            }
        }

        /// <summary>
        /// Unity names clones with a "(Clone)" suffix, so the prefab name is copied back to keep
        /// dictionary keys equal to asset names; the clone starts inactive until shown.
        /// </summary>
        internal sealed class PropInstantiator : FSharpFunc<GameObject, Tuple<string, ImpProp>>
        {
            public override Tuple<string, ImpProp> Invoke(GameObject x)
            {
                GameObject clone = UnityEngine.Object.Instantiate(x);
                Tuple<FSharpFunc<Unit, Unit>, FSharpFunc<int[], Unit>> funcs = CSharpFunc.evtObjFuncs.Invoke(clone);
                FSharpFunc<Unit, Unit> changeFunc = funcs.Item1;
                FSharpFunc<int[], Unit> evtFunc = funcs.Item2;
                clone.name = x.name;
                clone.SetActive(false);
                return new Tuple<string, ImpProp>(clone.name, new ImpProp(clone, changeFunc, evtFunc));
            }
        }

        internal sealed class HideGoExceptBase : FSharpFunc<KeyValuePair<string, GameObject>, Unit>
        {
            public bool isKeepBase;

            internal HideGoExceptBase(bool isKeepBase)
            {
                this.isKeepBase = isKeepBase;
            }

            public override Unit Invoke(KeyValuePair<string, GameObject> x)
            {
                // Only the "base" entry is skipped, and only when asked to keep it.
                if (isKeepBase && x.Key == "base")
                {
                    return null;
                }
                x.Value.gameObject.SetActive(false);
                return null;
            }
        }

        internal sealed class DeactivateImpProp : FSharpFunc<ImpProp, Unit>
        {
            public override Unit Invoke(ImpProp tupledArg)
            {
                tupledArg.Item1.SetActive(false);
                return null;
            }
        }

        internal sealed class DeactivateImpPropForShow : FSharpFunc<ImpProp, Unit>
        {
            public override Unit Invoke(ImpProp tupledArg)
            {
                tupledArg.Item1.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// The name must be an ImpPropDict key; after activation the prop's clear-and-redraw
        /// function is run and its unit result returned.
        /// </summary>
        internal sealed class ActivateImpProp : FSharpFunc<string, Unit>
        {
            public override Unit Invoke(string nm)
            {
                ImpProp prop = MapMod.ImpPropDict[nm];
                GameObject go = prop.Item1;
                FSharpFunc<Unit, Unit> ef = prop.Item2;
                go.SetActive(true);
                return ef.Invoke(null);
            }
        }

        /// <summary>
        /// F# represents None as null, so any non-null option is Some.
        /// </summary>
        internal sealed class IsSomeOption : FSharpFunc<FSharpOption<int>, bool>
        {
            public override bool Invoke(FSharpOption<int> option)
            {
                return (object)option != null;
            }
        }

        /// <summary>
        /// Applies func1 then func2, e.g. tryInt "7" gives Some 7 and the check returns true.
        /// </summary>
        internal sealed class ComposedPredicate : FSharpFunc<string, bool>
        {
            public FSharpFunc<string, FSharpOption<int>> func1;
            public FSharpFunc<FSharpOption<int>, bool> func2;

            internal ComposedPredicate(FSharpFunc<string, FSharpOption<int>> func1, FSharpFunc<FSharpOption<int>, bool> func2)
            {
                this.func1 = func1;
                this.func2 = func2;
            }

            public override bool Invoke(string x)
            {
                return func2.Invoke(func1.Invoke(x));
            }
        }

        /// <summary>
        /// Case-sensitive: only a lowercase 's' as first character matches.
        /// </summary>
        internal sealed class StartsWithS : FSharpFunc<string, bool>
        {
            public override bool Invoke(string x)
            {
                return x[0] == 's';
            }
        }

        /// <summary>
        /// Maps one room to a MapGos entry using the two shuffled pools and their shared counters.
        /// </summary>
        internal sealed class RoomObjMapAdder : FSharpFunc<RoomObj, Unit>
        {
            public string[] Names;
            public string[] Extras;
            public FSharpRef<int> NameIndex;
            public FSharpRef<int> ExtraIndex;

            internal RoomObjMapAdder(string[] names, string[] extras, FSharpRef<int> nameIndex, FSharpRef<int> extraIndex)
            {
                Names = names;
                Extras = extras;
                NameIndex = nameIndex;
                ExtraIndex = extraIndex;
            }

            public override Unit Invoke(RoomObj x)
            {
                // Rooms with tag 0 or battle rooms take the next integer-named object and get no
                // prop.
                if (x.Tag == 0 || x is RoomObj.RoomBattle)
                {
                    MapMod.MapGos.Add(new Tuple<string, FSharpOption<string>>(Names[NameIndex.contents], FSharpOption<string>.None));
                    // Utils.loop bounds the next index to 0..Length-1, so with three names and
                    // five battle rooms the names are used as 0,1,2,0,1.
                    NameIndex.contents = Utils.loop(0, Names.Length - 1, NameIndex.contents + 1);
                    return null;
                }

                string res1;
                if (Extras.Length == 0)
                {
                    res1 = "";
                }
                else
                {
                    res1 = Extras[ExtraIndex.contents];
                    ExtraIndex.contents = Utils.loop(0, Extras.Length - 1, ExtraIndex.contents + 1);
                }
                // Box rooms in game mode 1 use the "TowerBox" prop; every other room uses its
                // Description as the prop name.
                string res2 =
                    x is RoomObj.RoomBox && SaveData.GameMode == 1
                        ? "TowerBox"
                        : x.Description;
                MapMod.MapGos.Add(new Tuple<string, FSharpOption<string>>(res1, FSharpOption<string>.Some(res2)));
                return null;
            }
        }

        internal sealed class DestroyGo : FSharpFunc<GameObject, Unit>
        {
            public override Unit Invoke(GameObject go)
            {
                UnityEngine.Object.Destroy(go);
                return null;
            }
        }

        /// <summary>
        /// Called once per index by updFuncsTask; a second asset with the same name makes Add
        /// throw.
        /// </summary>
        internal sealed class InstantiateIntoGoDict : FSharpFunc<int, Unit>
        {
            public GameObject[] Objects;

            internal InstantiateIntoGoDict(GameObject[] objects)
            {
                Objects = objects;
            }

            public override Unit Invoke(int i)
            {
                GameObject clone = UnityEngine.Object.Instantiate(Objects[i]);
                clone.name = Objects[i].name;
                MapMod.GoDict.Add(clone.name, clone);
                return null;
            }
        }
    }
}
