/*
 * Builds fixed lookup tables once, in the static constructor. These are event-and-value pairs for
 * the regular, boss and small event pools, a value for each special attack clip name, a name-array
 * filter and the tutorial character names. Every field except SpawnCounter is readonly and is
 * assigned before any member is first read. SpawnCounter is shared mutable state: it starts at
 * zero and is never changed in this class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.UI;
using Pumpkin;
namespace Bootstrap
{
    internal static class GameTables
    {
        /// <summary>
        /// Holds eight events, each paired with 1, in the index order the constructor fills the
        /// array.
        /// </summary>
        internal static readonly Tuple<GameEvent, float>[] BaseEvtChcs;
        /// <summary>
        /// This is a subset of BaseEvtChcs without IronMaiden, SandClock and ConnectAltar, so
        /// its five entries each have a 1-in-5 share.
        /// </summary>
        internal static readonly Tuple<GameEvent, float>[] BaseBossEvtChcs;
        /// <summary>
        /// Holds two events, BackPortal and Locker, each paired with 1.
        /// </summary>
        internal static readonly Tuple<GameEvent, float>[] SmallEvtChcs;
        /// <summary>
        /// Keyed by animation clip name; the constructor sets the value for each clip.
        /// </summary>
        internal static readonly IDictionary<string, float> SpecAtksChcDict;
        internal static readonly FSharpFunc<string[], string[]> chrsFilterNoAuto;
        internal static readonly string[] TutChrNames;
        /// <summary>
        /// It is not readonly and the constructor never assigns it, so it starts at 0 and any code
        /// in the assembly can change it.
        /// </summary>
        internal static int SpawnCounter;
        /// <summary>
        /// Runs once, before the first access to any member, so every readonly table is already
        /// complete when it is read.
        /// </summary>
        static GameTables()
        {
            var tuple = new Tuple<GameEvent, float>(GameEvent.IronMaiden, 1F);
            var tuple2 = new Tuple<GameEvent, float>(GameEvent.MagicBall, 1F);
            var tuple3 = new Tuple<GameEvent, float>(GameEvent.CrystalChair, 1F);
            var tuple4 = new Tuple<GameEvent, float>(GameEvent.GoldChair, 1F);
            var tuple5 = new Tuple<GameEvent, float>(GameEvent.SandClock, 1F);
            var tuple6 = new Tuple<GameEvent, float>(GameEvent.FieldCoffin, 1F);
            var tuple7 = new Tuple<GameEvent, float>(GameEvent.ConnectAltar, 1F);
            var tuple8 = new Tuple<GameEvent, float>(GameEvent.Vase, 1F);
            // The array is filled in the same order as the tuples are declared, so IronMaiden is
            // at index 0 and Vase at index 7.
            var array = new Tuple<GameEvent, float>[8];
            array[0] = tuple;
            array[1] = tuple2;
            array[2] = tuple3;
            array[3] = tuple4;
            array[4] = tuple5;
            array[5] = tuple6;
            array[6] = tuple7;
            array[7] = tuple8;
            GameTables.BaseEvtChcs = array;
            var tuple9 = new Tuple<GameEvent, float>(GameEvent.MagicBall, 1F);
            var tuple10 = new Tuple<GameEvent, float>(GameEvent.CrystalChair, 1F);
            var tuple11 = new Tuple<GameEvent, float>(GameEvent.GoldChair, 1F);
            var tuple12 = new Tuple<GameEvent, float>(GameEvent.FieldCoffin, 1F);
            var array2 = new Tuple<GameEvent, float>[5];
            array2[0] = tuple9;
            array2[1] = tuple10;
            array2[2] = tuple11;
            array2[3] = tuple12;
            array2[4] = new Tuple<GameEvent, float>(GameEvent.Vase, 1F);
            GameTables.BaseBossEvtChcs = array2;
            var tuple13 = new Tuple<GameEvent, float>(GameEvent.BackPortal, 1F);
            var tuple14 = new Tuple<GameEvent, float>(GameEvent.Locker, 1F);
            GameTables.SmallEvtChcs = new Tuple<GameEvent, float>[]
            {
                tuple13,
                tuple14
            };
            // The ten 0.1 entries add up to 1.0. The spear clip is a key whose value is 0, so
            // looking it up finds the key and yields 0 rather than failing.
            var args = new Tuple<string, float>[]
            {
                new Tuple<string, float>("TwinSword_attack01_Inplace", 0.1F),
                new Tuple<string, float>("TwinSword_attack02_Inplace", 0.1F),
                new Tuple<string, float>("TwinSword_attack03_Inplace", 0.1F),
                new Tuple<string, float>("TwinSword_attack04_Inplace", 0.1F),
                new Tuple<string, float>("TwinSword_attack05_Inplace", 0.1F),
                new Tuple<string, float>("TwinSword_attack06_Inplace", 0.1F),
                new Tuple<string, float>("Frank_RPG_Dual_Combo07_1", 0.1F),
                new Tuple<string, float>("Frank_RPG_Dual_Combo02_1", 0.1F),
                new Tuple<string, float>("GreatDualBlade_attack_02", 0.1F),
                new Tuple<string, float>("GreatDualBlade_combo_01_2", 0.1F),
                new Tuple<string, float>("Spear_AttackFwd_Swing_l", 0F)
            };
            var value4 = ExtraTopLevelOperators.CreateDictionary<string, float>(args);
            GameTables.SpecAtksChcDict = value4;
            // chrsFilterNoAuto is built by partial application: filter is given its predicate here and
            // takes the name array on each later call.
            var func = Pumpkin.Utils.filter<string>();
            string mto = "mummy";
            // The resulting function applies the NamePredicate built from "mummy" to each name
            // array it is given.
            var value6 = func.Invoke(new SaveDataFunc.NamePredicate(mto));
            GameTables.chrsFilterNoAuto = value6;
            // Three fixed names, stored in this order.
            GameTables.TutChrNames = new string[]
            {
                "knightA0",
                "ass1",
                "heavyKnight"
            };
        }
    }
}
