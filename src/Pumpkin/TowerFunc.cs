/*
 * Builds one floor of a tower run: a grid of rooms whose open cells link row to row, filled with
 * shuffled enemy, event, resource and equipment rooms, followed by boss rooms and a set of coffin
 * characters with random stats. Level spreads come from lvs and stat fractions from rdmValsCore,
 * while the balance figures are read through properties that forward to Bootstrap.BalanceTables.
 * towerMap drives the rest: it lays out the grid with objFlags and connectIdx, fills it, then maps
 * each (row, column) to the position of its room in one flat room list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    static public partial class TowerFunc
    {
        // A map is LayerCnt rows of ObjCnt rooms, OpenObjCnt of them open in each row, and every
        // open room takes one of the TotalOpenCnt rooms built for it. A map has two coffin rooms,
        // its first room and one among its EvtCnt events. The sizes and the event and resource
        // counts are not implied by the code.
        public const int LayerCnt = 4;
        public const int ObjCnt = 5;
        public const int OpenObjCnt = 3;
        public const int CoffinCnt = 2;
        public const int EvtCnt = 3;
        public const int RscCnt = 3;

        static public int[] lvs(int cnt, int baseLv, float[] highLvChcs)
        {
            // Each chance gives level baseLv+i+1 a count of (int)(cnt*chance), and baseLv takes
            // what is left; for cnt 10, baseLv 2 and chances [0.25, 0.1] the counts are 2 and 1,
            // so the result is seven 2s, two 3s and one 4. If the counts add up to more than cnt,
            // Enumerable.Repeat gets a negative count and throws.
            var dia = highLvChcs.Select((x, i) => Tuple.Create(baseLv + i + 1, (int)(cnt * x))).ToArray();
            var sum = dia.Sum(x => x.Item2);
            return new[] { Tuple.Create(baseLv, cnt - sum) }.Concat(dia).SelectMany(x => Enumerable.Repeat(x.Item1, x.Item2)).ToArray();
        }

        static public Tuple<Tuple<int, float[]>, int, Tuple<int, float[]>>[] ChrEquipLvs => Bootstrap.BalanceTables.ChrEquipLvs;
        static public float[] CoffinChrVals => Bootstrap.BalanceTables.CoffinChrVals;
        static public Tuple<float, float> ChrHpRge => Bootstrap.BalanceTables.ChrHpRge;
        static public Tuple<int, int> ExpRge => Bootstrap.BalanceTables.ExpRge;
        static public Tuple<int, int> DecompRge => Bootstrap.BalanceTables.DecompRge;
        static public Tuple<int, int> BoneDmgLvRge => Bootstrap.BalanceTables.BoneDmgLvRge;
        static public float[] rdmValsCore(int checkCnt, int cnt, float min, float max, float sumVal)
        {
            // Each try draws cnt-1 values and measures how far their sum leaves sumVal. The score
            // is zero when the gap lies in [0, 1), so the last value can make up the gap;
            // otherwise it is the distance outside that band. The lowest score wins, and on a tie
            // the earliest try is kept.
            var chkResults = Enumerable.Range(0, checkCnt).Select(_ =>
            {
                var chkArr = Enumerable.Range(0, cnt - 1).Select(__ => Utils.rdm(min, max)).ToArray();
                var chkDif = sumVal - chkArr.Aggregate(0f, (acc, v) => acc + v);
                return Tuple.Create(chkArr, chkDif, chkDif < 0 ? Math.Abs(chkDif) : chkDif >= 1 ? chkDif - 1 : 0f);
            }).ToArray().Aggregate((best, cur) => cur.Item3 < best.Item3 ? cur : best);
            var ss = chkResults.Item1;
            var err = chkResults.Item2;
            // The gap, clamped to min..max, is joined to the draws as the last value; for sumVal 2
            // and draws 0.5, 0.3 and 0.4 it is 0.8, so the four values sum to 2.
            return Utils.addFoot(Utils.clamp(min, max, err), ss);
        }

        // The best of ten draws; ten is the plainest count of tries.
        static public float[] rdmVals(int cnt, float sumVal) => rdmValsCore(10, cnt, 0f, 1f, sumVal);

        static public void setCoffinChr(float value, ChrPlus chr)
        {
            var rdms = rdmVals(4, value);
            // Shuffled so that the clamped remainder does not always land on the same stat.
            Utils.shuffle(rdms);
            // The first fraction picks a point in ChrHpRge, is scaled by the max HP and is then
            // truncated to an int.
            chr.hp = (int)(Mathf.Lerp(ChrHpRge.Item1, ChrHpRge.Item2, rdms[0]) * chr.HpMaxValue);
            chr.exp = Utils.lerpInt(ExpRge.Item1, ExpRge.Item2, rdms[1]);
            chr.decomp = Utils.lerpInt(DecompRge.Item1, DecompRge.Item2, rdms[2]);
            chr.boneDmgLv = Utils.lerpInt(BoneDmgLvRge.Item1, BoneDmgLvRge.Item2, rdms[3]);
            // This reuses the exp fraction, so characters with more exp can roll higher attack
            // levels; each level is then capped at 5.
            var maxAtklv = Utils.lerpInt(0, 5, rdms[1]);
            for (var i = 0; i < chr.AttackList.Length; i++)
            {
                var atkLv = Utils.rdmInt(0, maxAtklv + 1);
                chr.AttackList[i] = Tuple.Create(chr.AttackList[i].Item1, 5 < atkLv ? 5 : atkLv);
            }
        }

        static public RoomObj[] TowerRscs => Bootstrap.BalanceTables.TowerRscs;
        static public GameEvent[] TowerEvts => Bootstrap.BalanceTables.TowerEvts;
        static public GameEvent[] TowerEvtsBoss => Bootstrap.BalanceTables.TowerEvtsBoss;

        /// <summary>
        /// For example [true, true, true, false, false]; towerMap shuffles a copy for each row.
        /// </summary>
        static public bool[] objFlags() => Enumerable.Repeat(true, OpenObjCnt).Concat(Enumerable.Repeat(false, ObjCnt - OpenObjCnt)).ToArray();

        // Every open room of a map: enemies, events, resources and equipment share them.
        static public int TotalOpenCnt => LayerCnt * OpenObjCnt;

        /// <summary>
        /// In the tower, what the box brings is stocked at once, as addRscFromBox does on return.
        /// </summary>
        static public void addRsc()
        {
            Microsoft.FSharp.Collections.SeqModule.Iterate(new SaveData.AddRscFromBox(), SaveData.OutBoxObjs);
            // Cleared so that the next call does not stock the same objects again.
            SaveData.OutBoxObjs.Clear();
        }

        /// <summary>
        /// An F# function object that turns a resource and its count into a box room holding that
        /// one entry.
        /// </summary>
        internal sealed class ResourceRoomFunc : FSharpFunc<Tuple<BaseRsc, int>, RoomObj>
        {
            public override RoomObj Invoke(Tuple<BaseRsc, int> x)
            {
                return RoomObj.NewRoomBox(new[] { Tuple.Create(BoxObj.NewBaseRscBox(x.Item1), x.Item2) });
            }
        }

        static public int EnemyCnt => Bootstrap.BalanceTables.EnemyCnt;
        static public int EquipmentCnt => Bootstrap.BalanceTables.EquipmentCnt;
        static public int HideCnt => Bootstrap.BalanceTables.HideCnt;

        /// <summary>
        /// Gives the columns of the next row that a room in column x reaches, clamped at the edges:
        /// 0 gives [0, 1], 4 gives [3, 4] and 2 gives [1, 2, 3].
        /// </summary>
        static public int[] connectIdx(int x)
        {
            if (x == 0) return new int[] { 0, 1 };
            else if (x == ObjCnt - 1) return new int[] { ObjCnt - 2, ObjCnt - 1 };
            else return new int[] { x - 1, x, x + 1 };
        }
        static public TowerMap towerMap<a>(int layer, int diff, string sceneName, a isFst, bool isLast)
        {
            var map = Enumerable.Range(0, LayerCnt).Select(_ => objFlags()).ToArray();
            for (var i = 0; i < map.Length; i++)
            {
                var curArr = map[i];
                // The first row is free; each later row is reshuffled until it passes all three
                // checks against the row above.
                if (i == 0) { Utils.shuffle(curArr); continue; }
                var preArr = map[i - 1];
                var isOk = false;
                while (!isOk)
                {
                    isOk = true;
                    Utils.shuffle(curArr);
                    for (var j = 0; j < preArr.Length; j++)
                    {
                        // Each open room above must reach at least one open room in this row.
                        if (preArr[j] && connectIdx(j).All(k => !curArr[k])) isOk = false;
                    }
                    var connected = Enumerable.Range(0, preArr.Length).Where(j => preArr[j]).SelectMany(j => connectIdx(j)).Distinct().ToArray();
                    // Each open room in this row must be reachable from some open room above.
                    if (Enumerable.Range(0, curArr.Length).Where(k => curArr[k]).Any(k => !connected.Contains(k))) isOk = false;
                    for (var j = 0; j < preArr.Length - 1; j++)
                    {
                        // Two neighbouring columns may not both be open in both rows.
                        if (preArr[j] && curArr[j + 1] && preArr[j + 1] && curArr[j]) isOk = false;
                    }
                }
            }
            var enemys = new List<string>();
            while (enemys.Count < EnemyCnt) enemys.AddRange(DistanceLimits.enemyChr(diff, sceneName));
            var dir = EnemyCnt;
            var chrLvs = ChrEquipLvs[layer].Item1;
            var lvss = lvs(dir, chrLvs.Item1, chrLvs.Item2);
            var op_eneSt = lvss.Select((lv, i) => TowerRoomObj.crudChr(enemys[i], lv)).ToArray();
            Utils.shuffle(TowerEvts);
            // The first EvtCnt-1 shuffled events plus one coffin event make the event rooms.
            var op_suRscs = Enumerable.Range(0, EvtCnt - 1).Select(i => TowerEvts[i]).Concat(new GameEvent[] { GameEvent.TowerCoffins }).Select(x => TowerRoomObj.crudNoLv(RoomObj.NewRoomEvt(x))).ToArray();
            // Each resource room is drawn on its own, so the same resource can appear more than
            // once.
            var op_roomChrs = Enumerable.Range(0, RscCnt).Select(_ => Utils.rdmEle(TowerRscs)).ToArray().Select(_ => TowerRoomObj.crudNoLv(_)).ToArray();
            var equipLvs = ChrEquipLvs[layer].Item3;
            var deleted = lvs(EquipmentCnt, equipLvs.Item1, equipLvs.Item2).Select(lv => TowerRoomObj.crudNoLv(RoomObj.NewRoomBox(new[] { Tuple.Create(BoxObj.NewEquip(Icon.rdmEquip(lv)), 1) }))).ToArray();
            // Rooms go to open cells in this order, so totalES needs at least TotalOpenCnt
            // entries.
            var totalES = op_eneSt.Concat(op_suRscs).Concat(op_roomChrs).Concat(deleted).ToArray(); Utils.shuffle(totalES);
            // Only non-coffin rooms can be hidden, so the coffin event stays visible; the first
            // HideCnt shuffled indices are hidden.
            var hides = totalES.Select((x, i) => Tuple.Create(i, x)).Where(_ =>
            {
                var evt = _.Item2.roomValue as RoomObj.RoomEvt;
                return evt == null || evt.Item != GameEvent.TowerCoffins;
            }).Select(_ => _.Item1).ToArray(); Utils.shuffle(hides);
            for (var i = 0; i < HideCnt; i++) totalES[hides[i]].isShow = false;
            var allChrs = SaveDataFunc.chrsFilter(null, DistanceLimits.CanCrudChrDict[diff]); Utils.shuffle(allChrs);
            // Takes the first CoffinCnt*4 shuffled candidates, so the filtered list needs at least
            // that many.
            var towerChrs = Enumerable.Range(0, CoffinCnt * 4).Select(i =>
            {
                var chr = SaveDataFunc.chrPlus(allChrs[i], new BodyGift[] { });
                chr.crudDay = 0;
                var mlt = CoffinChrVals[layer];
                float muls;
                switch (chr.ChrName)
                {
                    case "rapier": muls = 0.6f; break;
                    case "crossSpear": muls = 0.8f; break;
                    case "mummy": muls = 1.4f; break;
                    case "prisonerKnight": muls = 0.6f; break;
                    default: muls = 1f; break;
                }
                // The target sum is the layer value times the name multiplier; a layer value of 2
                // gives a mummy 2.8.
                setCoffinChr(mlt * muls, chr);
                if (chr.ChrName == "paladin1")
                {
                    for (var j = 0; j < chr.AttackList.Length; j++)
                    {
                        var atkLv = chr.AttackList[j].Item2 - 1;
                        // paladin1 loses one attack level on each attack, stopping at 0.
                        chr.AttackList[j] = Tuple.Create(chr.AttackList[j].Item1, 0 < atkLv ? atkLv : 0);
                    }
                }
                else if (chr.ChrName == "mummy") chr.bodyGifts = new BodyGift[] { BodyGift.Crystal_AutoSuper };
                return chr;
            }).ToArray();
            // The coffin room fills index 0, so the open rooms start at 1; idxDict maps (row,
            // column) to an index in rScene.
            var rScene = new List<RoomObj>() { RoomObj.NewRoomEvt(GameEvent.TowerCoffins) }; var rArrStartCnt = rScene.Count; var idxDict = new Dictionary<Tuple<int, int>, int>(); var idx = rArrStartCnt;
            // ToArray runs the selector eagerly, row by row and column by column, and the mutation
            // of idx depends on that order; closed cells become None.
            var sceneMaps = map.Select((x, i) => x.Select((y, j) =>
            {
                if (!y) return FSharpOption<TowerRoomObj>.None;
                idxDict.Add(Tuple.Create(i, j), idx);
                var room = totalES[idx - rArrStartCnt];
                rScene.Add(room.roomValue);
                idx = idx + 1;
                return FSharpOption<TowerRoomObj>.Some(room);
            }).ToArray()).ToArray();
            var boss = TowerRoomObj.crudChr(DistanceLimits.SceneBossDict[sceneName], ChrEquipLvs[layer].Item2);
            // Unless this is the last map, three reward rooms follow the boss: a level 3 equipment
            // box, an equipment event and a random boss event.
            var bossVs = isLast ? new TowerRoomObj[] { } : new RoomObj[] { RoomObj.NewRoomBox(new[] { Tuple.Create(BoxObj.NewEquip(Icon.rdmEquip(3)), 1) }), RoomObj.NewRoomEvt(GameEvent.TowerEquipment), RoomObj.NewRoomEvt(Utils.rdmEle(TowerEvtsBoss)) }.Select(x => TowerRoomObj.crudNoLv(x)).ToArray();
            // Each of these rooms gets its own row after the grid at column 0; with 4 rows and 12
            // placed rooms the first gets (4, 0) and index 13.
            var rooms = Utils.addHead(boss, bossVs); rScene.AddRange(rooms.Select(_ => _.roomValue)); for (var i = 0; i < rooms.Length; i++) { idxDict.Add(Tuple.Create(sceneMaps.Length + i, 0), idx); idx = idx + 1; }
            return new TowerMap(sceneName, sceneMaps, rooms, rScene.ToArray(), ExtraTopLevelOperators.CreateDictionary(idxDict.Select(_ => Tuple.Create(_.Key, _.Value))), towerChrs);
        }
    }
}
