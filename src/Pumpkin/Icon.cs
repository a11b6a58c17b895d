/*
 * Builds lookup tables of equipment templates keyed by (type, slot index) and draws random drops
 * from them. init reads a prefab from the "icon" asset bundle. The prefab's children are named
 * after equipment types, and their own children carry level ranges in their names. The nested
 * FSharpFunc classes turn that tree into key/template pairs and, as a side effect, sort each key
 * into four per-level lists. Weapons come from the "weaponIcon" sprites instead and go into their
 * own dictionary. init must run before equipBase or any rdm method, since those read the static
 * tables it fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Pumpkin;
using UnityEngine;

namespace Pumpkin
{
    public static partial class Icon
    {
        /// <summary>
        /// Holds the non-weapon templates. In the bundle path, init replaces it with a mutable copy
        /// in which some pauldron keys point to other slots' templates.
        /// </summary>
        internal static IDictionary<Tuple<EquipTyp, int>, EquipBase> EquipBaseDict;
        /// <summary>
        /// Indexed by level 0 to 3. Each inner array holds the non-weapon keys whose level range
        /// covers that level, so one key can sit in several arrays.
        /// </summary>
        internal static Tuple<EquipTyp, int>[][] LvEquipKeys;
        internal static IDictionary<Tuple<EquipTyp, int>, EquipBase> WpEquipBaseDict;
        internal static Tuple<EquipTyp, int>[] LvWpEquipKeys;

        /// <summary>
        /// Supplies the current difficulty. The default always returns 0, which keeps rdmEquip from
        /// ever choosing a weapon until another function is assigned.
        /// </summary>
        public static FSharpFunc<Unit, int> curDifficultyf { get; set; } = new DifficultyZeroFunc();

        /// <summary>
        /// Weapon keys go to WpEquipBaseDict and every other type goes to EquipBaseDict. A pair
        /// that is absent from the chosen dictionary makes the indexer throw.
        /// </summary>
        public static EquipBase equipBase(EquipTyp x, int y) =>
        (new Tuple<EquipTyp, int>(x, y)).Item1 == EquipTyp.Weapon ?
        WpEquipBaseDict[new Tuple<EquipTyp, int>(x, y)] :
        EquipBaseDict[new Tuple<EquipTyp, int>(x, y)];


        public static EquipPlus rdmEquipNotWp(int lv)
        {
            // lv indexes LvEquipKeys directly, so only 0 to 3 are valid.
            var key = Utils.rdmEle(LvEquipKeys[lv]);
            var s = EquipBaseDict[key];
            // The requested level, not the template's own level range, is passed on together with
            // the key and the template's equipCond.
            return EquipSkillMod.equip(s.equipCond, key, lv);
        }

        /// <summary>
        /// Every weapon can drop at every level, so the pick ignores lv.
        /// </summary>
        public static EquipPlus rdmWp(int lv)
        {
            var key = Utils.rdmEle(LvWpEquipKeys);
            var s = WpEquipBaseDict[key];
            return EquipSkillMod.equip(s.equipCond, key, lv);
        }

        public static EquipPlus rdmEquip(int lv)
        {
            // Weapons enter the pool only at difficulty 4 or above, and then only when the chance
            // roll on DistanceLimits.WpEqupChc succeeds. Otherwise the drop is non-weapon.
            if (curDifficultyf.Invoke(null) >= 4)
                return Utils.chc(DistanceLimits.WpEqupChc) ? rdmWp(lv) : rdmEquipNotWp(lv);
            else
                return rdmEquipNotWp(lv);
        }

        public static void init()
        {
            if (CSharpFunc.IsLoadFromAb)
            {
                var lv0 = new List<Tuple<EquipTyp, int>>();
                var lv1 = new List<Tuple<EquipTyp, int>>();
                var lv2 = new List<Tuple<EquipTyp, int>>();
                var lv3 = new List<Tuple<EquipTyp, int>>();
                var ab = Utils.loadAb("icon");
                // The four lists are filled as a side effect while this mapping runs, so they are
                // complete only after join returns.
                var arr1 = Utils.join<Tuple<Tuple<EquipTyp, int>, EquipBase>>(
                    Utils.op_BarGreaterGreater<Transform, Tuple<Tuple<EquipTyp, int>, EquipBase>[]>(
                        Utils.children(ab.LoadAsset<GameObject>("icon").transform),
                        new EquipSlotMapper(lv0, lv1, lv2, lv3)));

                EquipBaseDict = ExtraTopLevelOperators.CreateDictionary(arr1);

                // The dictionary from CreateDictionary is read-only, so its pairs are copied into
                // a Dictionary that the overrides below can write to.
                var d = new Dictionary<Tuple<EquipTyp, int>, EquipBase>(ExtraTopLevelOperators.CreateDictionary(
                SeqModule.Map(new PairToTupleConverter(), EquipBaseDict)
                ));
                //tmp fix for repeated model
                d[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 2)] = EquipBaseDict[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 3)];
                // Each override makes one pauldron key return another slot's template. For
                // example, equipBase for (pauldron, 1) yields the EquipBase built for slot 6, with
                // that slot's sprite and level range. The per-level key lists still hold the
                // original keys.
                d[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 1)] = EquipBaseDict[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 6)];
                d[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 15)] = EquipBaseDict[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 12)];
                d[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 8)] = EquipBaseDict[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 9)];
                d[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 7)] = EquipBaseDict[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 6)];
                d[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 14)] = EquipBaseDict[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 13)];
                d[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 0)] = EquipBaseDict[new Tuple<EquipTyp, int>(EquipTyp.pauldron, 4)];
                EquipBaseDict = d;
                Utils.unload(ab);
                // Converts the four lists into arrays in level order, which is what lets
                // rdmEquipNotWp index by level.
                LvEquipKeys = Utils.op_BarGreaterGreater<List<Tuple<EquipTyp, int>>, Tuple<EquipTyp, int>[]>(
                    new List<Tuple<EquipTyp, int>>[] { lv0, lv1, lv2, lv3 },
                    new ListToArrayConverter(Utils.toArray<Tuple<EquipTyp, int>>()));

                var x = Resources.LoadAll<Sprite>("weaponIcon");
                // mapi passes each sprite's position in the loaded array as its slot index.
                var a = Utils.mapi<Sprite, Tuple<Tuple<EquipTyp, int>, EquipBase>>().Invoke(new WeaponEntryFactory()).Invoke(x);
                WpEquipBaseDict = ExtraTopLevelOperators.CreateDictionary(a);
            }
            // Runs whether or not the bundle path was taken, so outside that path WpEquipBaseDict
            // must already be set before init is called.
            LvWpEquipKeys = Utils.toArray<Tuple<EquipTyp, int>>().Invoke(WpEquipBaseDict.Keys);
        }

        internal sealed class DifficultyZeroFunc : FSharpFunc<Unit, int>
        {
            internal DifficultyZeroFunc()
            {
            }

            public override int Invoke(Unit unitVar0) => 0;
        }

        /// <summary>
        /// Lets Utils.op_DotDotGreater fetch the children of parent by index.
        /// </summary>
        internal sealed class ChildTransformGetter : FSharpFunc<int, Transform>
        {
            public Transform parent;

            internal ChildTransformGetter(Transform parent)
            {
                this.parent = parent;
            }

            public override Transform Invoke(int i) => parent.GetChild(i);
        }

        internal sealed class IntParser : FSharpFunc<string, int>
        {
            internal IntParser()
            {
            }

            public override int Invoke(string value) => LanguagePrimitives.ParseInt32(value);
        }

        internal sealed class EquipEntryBuilder : OptimizedClosures.FSharpFunc<int, Transform, Tuple<Tuple<EquipTyp, int>, EquipBase>>
        {
            public List<Tuple<EquipTyp, int>> Level0Keys;
            public List<Tuple<EquipTyp, int>> Level1Keys;
            public List<Tuple<EquipTyp, int>> Level2Keys;
            public List<Tuple<EquipTyp, int>> Level3Keys;
            public EquipTyp equipTyp;

            internal EquipEntryBuilder(List<Tuple<EquipTyp, int>> lv0, List<Tuple<EquipTyp, int>> lv1, List<Tuple<EquipTyp, int>> lv2, List<Tuple<EquipTyp, int>> lv3, EquipTyp equipTyp)
            {
                Level0Keys = lv0;
                Level1Keys = lv1;
                Level2Keys = lv2;
                Level3Keys = lv3;
                this.equipTyp = equipTyp;
            }

            public override Tuple<Tuple<EquipTyp, int>, EquipBase> Invoke(int i, Transform y)
            {
                // The child's name holds one level or a comma-separated pair: "1,3" parses to [1,
                // 3] and "2" to [2]. A non-numeric part makes the parse throw.
                var lvs = Utils.op_BarGreaterGreater<string, int>(y.name.Split(','), new IntParser());

                Tuple<int, int> range;
                if (lvs.Length == 1)
                    range = new Tuple<int, int>(lvs[0], lvs[0]);
                else
                    range = new Tuple<int, int>(lvs[0], lvs[1]);

                // Item1 is the lowest level and Item2 the highest. With a single number, both
                // equal it.
                var lvr = range.Item2;
                var finalLv = range.Item1;

                var z = new Tuple<EquipTyp, int>(equipTyp, i);
                // Adds the key to every level bucket inside the range. For "1,3" the key joins
                // Level1Keys, Level2Keys and Level3Keys, while "2" lands only in Level2Keys. A
                // range entirely outside 0 to 3 adds it nowhere, though the template is still
                // returned.
                if (finalLv <= 0 && lvr >= 0) Level0Keys.Add(z);
                if (finalLv <= 1 && lvr >= 1) Level1Keys.Add(z);
                if (finalLv <= 2 && lvr >= 2) Level2Keys.Add(z);
                if (finalLv <= 3 && lvr >= 3) Level3Keys.Add(z);

                // The sprite comes from the child's UI Image, and the pair's key is read back from
                // the built EquipBase.
                var eq = new EquipBase(equipTyp, i, y.GetComponent<UnityEngine.UI.Image>().sprite, finalLv, lvr);
                return new Tuple<Tuple<EquipTyp, int>, EquipBase>(new Tuple<EquipTyp, int>(eq.equipType, eq.slotIndex), eq);
            }
        }

        /// <summary>
        /// Passes the four lists it received from init on to each EquipEntryBuilder it creates, so
        /// every type's slots add to the same buckets.
        /// </summary>
        internal sealed class EquipSlotMapper : FSharpFunc<Transform, Tuple<Tuple<EquipTyp, int>, EquipBase>[]>
        {
            public List<Tuple<EquipTyp, int>> Level0Keys;
            public List<Tuple<EquipTyp, int>> Level1Keys;
            public List<Tuple<EquipTyp, int>> Level2Keys;
            public List<Tuple<EquipTyp, int>> Level3Keys;

            internal EquipSlotMapper(List<Tuple<EquipTyp, int>> lv0, List<Tuple<EquipTyp, int>> lv1, List<Tuple<EquipTyp, int>> lv2, List<Tuple<EquipTyp, int>> lv3)
            {
                Level0Keys = lv0;
                Level1Keys = lv1;
                Level2Keys = lv2;
                Level3Keys = lv3;
            }

            public override Tuple<Tuple<EquipTyp, int>, EquipBase>[] Invoke(Transform equipTp)
            {
                // The transform's name must parse as an EquipTyp, which becomes the type of every
                // slot beneath it.
                var launchMainSkill = Utils.enumByStr<EquipTyp>(equipTp.name);
                var lv = Utils.op_DotDotGreater<Transform>(equipTp.childCount, new ChildTransformGetter(equipTp));
                // Children are numbered by their position under the type transform, so reordering
                // them in the prefab changes their slot indices.
                return Utils.mapi<Transform, Tuple<Tuple<EquipTyp, int>, EquipBase>>()
                    .Invoke(new EquipEntryBuilder(Level0Keys, Level1Keys, Level2Keys, Level3Keys, launchMainSkill))
                    .Invoke(lv);
            }
        }

        internal sealed class PairToTupleConverter : FSharpFunc<KeyValuePair<Tuple<EquipTyp, int>, EquipBase>, Tuple<Tuple<EquipTyp, int>, EquipBase>>
        {
            internal PairToTupleConverter()
            {
            }

            public override Tuple<Tuple<EquipTyp, int>, EquipBase> Invoke(KeyValuePair<Tuple<EquipTyp, int>, EquipBase> x) =>
                new Tuple<Tuple<EquipTyp, int>, EquipBase>(x.Key, x.Value);
        }

        /// <summary>
        /// Wraps the toArray function so that op_BarGreaterGreater can map each per-level list to
        /// an array.
        /// </summary>
        internal sealed class ListToArrayConverter : FSharpFunc<List<Tuple<EquipTyp, int>>, Tuple<EquipTyp, int>[]>
        {
            public FSharpFunc<IEnumerable<Tuple<EquipTyp, int>>, Tuple<EquipTyp, int>[]> ToArrayFunc;

            internal ListToArrayConverter(FSharpFunc<IEnumerable<Tuple<EquipTyp, int>>, Tuple<EquipTyp, int>[]> toArrayFunc)
            {
                ToArrayFunc = toArrayFunc;
            }

            public override Tuple<EquipTyp, int>[] Invoke(List<Tuple<EquipTyp, int>> x) => ToArrayFunc.Invoke(x);
        }

        internal sealed class WeaponEntryFactory : OptimizedClosures.FSharpFunc<int, Sprite, Tuple<Tuple<EquipTyp, int>, EquipBase>>
        {
            internal WeaponEntryFactory()
            {
            }

            public override Tuple<Tuple<EquipTyp, int>, EquipBase> Invoke(int i, Sprite image)
            {
                // The fixed range of 0 to 3 puts every weapon at every level, which is why rdmWp
                // can ignore lv.
                var s = new EquipBase(EquipTyp.Weapon, i, image, 0, 3);
                return new Tuple<Tuple<EquipTyp, int>, EquipBase>(new Tuple<EquipTyp, int>(s.equipType, s.slotIndex), s);
            }
        }
    }
}
