/*
 * Builds throwaway save data for tests and queues load tasks for it. Each of the two entry points
 * clears SaveData.ChrPluss and adds one randomized ChrPlus per given name through addRdmChr. It
 * then removes the character template of any entry whose ChrName is not among the names, and
 * passes its tasks to LoadingFunc.setLoadTask. The fight variant also replaces SaveData.Equips and
 * SaveData.Maps, and ends its task list with one that sets battle data and starts the scene. The
 * nested classes are function objects handed to Utils and SeqModule helpers, carrying the names or
 * equipment array they need.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using UnityEngine;

namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class LoadingFuncTest
    {
        /// <summary>
        /// Appends to SaveData.ChrPluss one ChrPlus for x with no gifts, crudDay 0, and random exp,
        /// boneDmgLv and decomp. idx 0 overrides exp with the last value of ChrPlus.Exps, raises
        /// decomp's lower bound to 90 and adds the ints from op_DotDotGreater(1, identity) to
        /// EquipList. idx 100 adds equipment 3, and any other idx keeps only the random values.
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
      1,
      1
        })]
        internal static void addRdmChr(int idx, string x)
        {
            // Specializing the type function to BodyGift yields a zero-length BodyGift array.
            FSharpTypeFunc emptyGifts = new LoadingFuncTest.EmptyArrayFunc();
            ChrPlus chrPlus = SaveDataFunc.chrPlus(x, (BodyGift[])emptyGifts.Specialize<BodyGift>());
            chrPlus.crudDay = 0;
            // The upper bound is the last value of ChrPlus.Exps; for idx 0 this random value is
            // overwritten below.
            chrPlus.exp = Utils.rdmInt(0, Utils.LastElement<int>(ChrPlus.Exps));
            chrPlus.boneDmgLv = Utils.rdmInt(0, 7);
            // For idx 0 the range runs from 90 to 100, otherwise from 0 to 100.
            chrPlus.decomp = Utils.rdmInt(idx == 0 ? 90 : 0, 100);
            if (idx == 0)
            {
                chrPlus.exp = Utils.LastElement<int>(ChrPlus.Exps);
                chrPlus.EquipList.AddRange(Utils.op_DotDotGreater<int>(1, (FSharpFunc<int, int>)new LoadingFuncTest.IdentityIntFunc()));
            }
            else if (idx == 100)
                chrPlus.EquipList.Add(3);
            SaveData.ChrPluss.Add(chrPlus);
        }

        /// <summary>
        /// Every name is added with idx 99, so neither the idx 0 nor the idx 100 case applies here.
        /// </summary>
        public static void excuteToOssuaryTasks(string[] names)
        {
            // Clearing first leaves the list holding only entries made for this call.
            SaveData.ChrPluss.Clear();
            Utils.iter<string>().Invoke((FSharpFunc<string, Unit>)new LoadingFuncTest.AddRandomChrFunc(99)).Invoke(names);
            Microsoft.FSharp.Collections.SeqModule.Iterate<ChrPlus>((FSharpFunc<ChrPlus, Unit>)new LoadingFuncTest.PruneUnlistedChrFunc(names), (IEnumerable<ChrPlus>)SaveData.ChrPluss);
            // Runs AddChrTemplateFunc with a count of names.Length, and each index it receives is
            // used directly into names.
            Task task1 = Utils.updFuncsTask(names.Length, (FSharpFunc<int, Unit>)new LoadingFuncTest.AddChrTemplateFunc(names));
            Task task2 = Utils.funcTask((FSharpFunc<Unit, Unit>)new LoadingFuncTest.ClearAbDictAndMapsFunc());
            // Queues the template task and the task that clears the ab dictionary and sets maps.
            LoadingFunc.setLoadTask(new Task[2] { task1, task2 });
        }

        public static void excuteFightTasks(string mapName, RoomObj roomObj, string[] names)
        {
            SaveData.ChrPluss.Clear();
            // Makes 20 equipment items, each from Icon.rdmEquip(3); the index is ignored.
            EquipPlus[] equips = Utils.op_DotDotGreater<EquipPlus>(20, (FSharpFunc<int, EquipPlus>)new LoadingFuncTest.RandomEquipFunc());
            // Rewrites entries 0 to 15 as pauldrons numbered by index and keeps their other
            // fields, so forDo's indices must stay under 20.
            Utils.forDo(16, (FSharpFunc<int, Unit>)new LoadingFuncTest.ReassignEquipTypeFunc(equips));
            SaveData.Equips.Clear();
            // SaveData.Equips ends up holding exactly these 20 items.
            SaveData.Equips.AddRange((IEnumerable<EquipPlus>)equips);
            // iteri passes each name's position as idx, so the first name gets the idx 0 case and
            // a 101st name would get the idx 100 case.
            Utils.iteri<string>().Invoke((FSharpFunc<int, FSharpFunc<string, Unit>>)new LoadingFuncTest.AddRandomChrIndexedFunc()).Invoke(names);
            Microsoft.FSharp.Collections.SeqModule.Iterate<ChrPlus>((FSharpFunc<ChrPlus, Unit>)new LoadingFuncTest.PruneUnlistedChrTmpltFunc(names), (IEnumerable<ChrPlus>)SaveData.ChrPluss);
            Task task1 = Utils.updFuncsTask(names.Length, (FSharpFunc<int, Unit>)new LoadingFuncTest.AddChrTemplateIndexedFunc(names));
            Task task2 = Utils.funcTask((FSharpFunc<Unit, Unit>)new LoadingFuncTest.MarkAllChrsInBattleFunc());
            // The map takes op_DotDotGreater(4, always-true) as its bool array and has six rooms:
            // the given room first, then five MagicBall event rooms.
            MapInfo map = new MapInfo(Utils.op_DotDotGreater<bool>(4, (FSharpFunc<int, bool>)new LoadingFuncTest.AlwaysTrueIntPredicate()), mapName, 0, new RoomObj[6]
            {
        roomObj,
        RoomObj.NewRoomEvt(GameEvent.MagicBall),
        RoomObj.NewRoomEvt(GameEvent.MagicBall),
        RoomObj.NewRoomEvt(GameEvent.MagicBall),
        RoomObj.NewRoomEvt(GameEvent.MagicBall),
        RoomObj.NewRoomEvt(GameEvent.MagicBall)
            });
            // The test map becomes the only map in the save data.
            SaveData.Maps = new MapInfo[1] { map };
            Task[] tasks = BtlMode.btlModeTasks(map, names);
            Task task3 = Utils.funcTask((FSharpFunc<Unit, Unit>)new LoadingFuncTest.SetupBattleFunc(roomObj, map));
            // The final array is task1, task2, the btlModeTasks tasks, then task3 last.
            LoadingFunc.setLoadTask(Utils.op_PlusPlus<Task>(Utils.op_PlusPlus<Task>(new Task[2] { task1, task2 }, tasks), new Task[1]
            {
        task3
            }));
        }

        /// <summary>
        /// Returns a zero-length array of whatever element type it is specialized to.
        /// </summary>
        internal sealed class EmptyArrayFunc : FSharpTypeFunc
        {
            internal EmptyArrayFunc() { }
            public override object Specialize<T>() => (object)new T[0];
        }

        internal sealed class IdentityIntFunc : FSharpFunc<int, int>
        {
            internal IdentityIntFunc() { }
            public override int Invoke(int x) => x;
        }

        /// <summary>
        /// Holds one fixed idx and calls addRdmChr with it for each name it receives.
        /// </summary>
        internal sealed class AddRandomChrFunc : FSharpFunc<string, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int idx;

            internal AddRandomChrFunc(int idx) => this.idx = idx;

            public override Unit Invoke(string x)
            {
                LoadingFuncTest.addRdmChr(this.idx, x);
                return (Unit)null;
            }
        }

        /// <summary>
        /// Uses F# generic equality on strings, so it matches names by value.
        /// </summary>
        internal sealed class NameEqualsPredicate : FSharpFunc<string, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string x;

            internal NameEqualsPredicate(string x) => this.x = x;

            public override bool Invoke(string y) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string>(this.x, y);
        }

        /// <summary>
        /// Calls ChrObjs.removeChrTmplt for a ChrPlus only when its ChrName equals none of the
        /// captured names.
        /// </summary>
        internal sealed class PruneUnlistedChrFunc : FSharpFunc<ChrPlus, Unit>
        {
            public string[] names;

            internal PruneUnlistedChrFunc(string[] names) => this.names = names;

            public override Unit Invoke(ChrPlus x)
            {
                  if (!Utils.exists<string>().Invoke((FSharpFunc<string, bool>)new LoadingFuncTest.NameEqualsPredicate(x.ChrName)).Invoke(this.names))
                    ChrObjs.removeChrTmplt(x.ChrName);
                  return (Unit)null;
            }
        }

        /// <summary>
        /// Adds the template of the name at index i, and throws if i falls outside names.
        /// </summary>
        internal sealed class AddChrTemplateFunc : FSharpFunc<int, Unit>
        {
            public string[] names;

            internal AddChrTemplateFunc(string[] names) => this.names = names;

            public override Unit Invoke(int i)
            {
                ChrObjs.addChrTmplt(this.names[i]);
                return (Unit)null;
            }
        }

        /// <summary>
        /// Clears ChrObjs' ab dictionary before calling SaveDataFunc.setMaps.
        /// </summary>
        internal sealed class ClearAbDictAndMapsFunc : FSharpFunc<Unit, Unit>
        {
            internal ClearAbDictAndMapsFunc() { }
            public override Unit Invoke(Unit unit)
            {
                ChrObjs.clearAbDict();
                SaveDataFunc.setMaps();
                return (Unit)null;
            }
        }

        internal sealed class RandomEquipFunc : FSharpFunc<int, EquipPlus>
        {
            internal RandomEquipFunc() { }
            public override EquipPlus Invoke(int i) => Icon.rdmEquip(3);
        }

        /// <summary>
        /// Shares the equips array with excuteFightTasks and writes its replacements straight into
        /// that array.
        /// </summary>
        internal sealed class ReassignEquipTypeFunc : FSharpFunc<int, Unit>
        {
            public EquipPlus[] equips;

            internal ReassignEquipTypeFunc(EquipPlus[] equips) => this.equips = equips;

            public override Unit Invoke(int i)
            {
                // Only the type tuple changes, so equips[5] becomes (pauldron, 5) with its level,
                // defense, skillLevel, skillData and recastCount kept.
                this.equips[i] = new EquipPlus(new Tuple<EquipTyp, int>(EquipTyp.pauldron, i), this.equips[i].level, this.equips[i].defense, this.equips[i].skillLevel, this.equips[i].skillData, this.equips[i].recastCount);
                return (Unit)null;
            }
        }

        /// <summary>
        /// Two-argument closure for iteri that forwards the position as idx.
        /// </summary>
        internal sealed class AddRandomChrIndexedFunc : OptimizedClosures.FSharpFunc<int, string, Unit>
        {
            internal AddRandomChrIndexedFunc() { }
            public override Unit Invoke(int i, string x)
            {
                LoadingFuncTest.addRdmChr(i, x);
                return (Unit)null;
            }
        }

        /// <summary>
        /// Same check as NameEqualsPredicate, used by the fight setup's prune step.
        /// </summary>
        internal sealed class NameMatchPredicate : FSharpFunc<string, bool>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string x;

            internal NameMatchPredicate(string x) => this.x = x;

            public override bool Invoke(string y) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string>(this.x, y);
        }

        /// <summary>
        /// Same rule as PruneUnlistedChrFunc: templates are removed only for entries whose names
        /// are not listed.
        /// </summary>
        internal sealed class PruneUnlistedChrTmpltFunc : FSharpFunc<ChrPlus, Unit>
        {
            public string[] names;

            internal PruneUnlistedChrTmpltFunc(string[] names) => this.names = names;

            public override Unit Invoke(ChrPlus x)
            {
                if (!Utils.exists<string>().Invoke((FSharpFunc<string, bool>)new LoadingFuncTest.NameMatchPredicate(x.ChrName)).Invoke(this.names))
                    ChrObjs.removeChrTmplt(x.ChrName);
                return (Unit)null;
            }
        }

        /// <summary>
        /// Same as AddChrTemplateFunc, queued by excuteFightTasks.
        /// </summary>
        internal sealed class AddChrTemplateIndexedFunc : FSharpFunc<int, Unit>
        {
            public string[] names;

            internal AddChrTemplateIndexedFunc(string[] names) => this.names = names;

            public override Unit Invoke(int i)
            {
                ChrObjs.addChrTmplt(this.names[i]);
                return (Unit)null;
            }
        }

        internal sealed class MarkChrInBattleFunc : FSharpFunc<ChrPlus, Unit>
        {
            internal MarkChrInBattleFunc() { }
            public override Unit Invoke(ChrPlus x)
            {
                x.isBtl = true;
                return (Unit)null;
            }
        }

        /// <summary>
        /// Sets isBtl on every ChrPlus that is in SaveData.ChrPluss when the task runs.
        /// </summary>
        internal sealed class MarkAllChrsInBattleFunc : FSharpFunc<Unit, Unit>
        {
            internal MarkAllChrsInBattleFunc() { }
            public override Unit Invoke(Unit unit)
            {
                Microsoft.FSharp.Collections.SeqModule.Iterate<ChrPlus>((FSharpFunc<ChrPlus, Unit>)new LoadingFuncTest.MarkChrInBattleFunc(), (IEnumerable<ChrPlus>)SaveData.ChrPluss);
                return (Unit)null;
            }
        }

        /// <summary>
        /// Ignores its argument and always returns true.
        /// </summary>
        internal sealed class AlwaysTrueIntPredicate : FSharpFunc<int, bool>
        {
            internal AlwaysTrueIntPredicate() { }
            public override bool Invoke(int i) => true;
        }

        /// <summary>
        /// Captures the room and map from excuteFightTasks, so the last queued task can start the
        /// scene with them.
        /// </summary>
        internal sealed class SetupBattleFunc : FSharpFunc<Unit, Unit>
        {
            public RoomObj roomObj;
            public MapInfo map;

            internal SetupBattleFunc(RoomObj roomObj, MapInfo map)
            {
                this.roomObj = roomObj;
                this.map = map;
            }

            public override Unit Invoke(Unit unit)
            {
                BtlMode.setBtlData();
                // Starts the scene with the map field mapName and the room that was chosen, after the
                // battle data has been set.
                OtherScene.run(this.map.mapName, this.roomObj);
                return (Unit)null;
            }
        }
    }
}
