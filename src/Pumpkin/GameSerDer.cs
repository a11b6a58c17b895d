/*
 * Converts the game's static save state (SaveData, OptionValue, GameInput) to and from delimited
 * strings, in five sections: core progress, tower progress, a large section of characters, items,
 * maps and tutorials, character records, and public settings. Each string builder serializes its
 * fields in a fixed order and joins them with a Serializer separator. Its matching reader splits
 * on the same separator and reads the parts back through an IdxHelper cursor, so writer and reader
 * must list the fields in exactly the same order. Nested data uses distinct separators from First
 * up to Fifth. The small FSharpFunc subclasses are callbacks for the Utils and SeqModule iteration
 * helpers: they box tuples to object for SerializeArray, or write restored values into the static
 * collections.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using UnityEngine;
namespace Pumpkin
{
public static partial class GameSerDer
{
    /// <summary>
    /// Builds an array of (key, value) tuples in the dictionary's enumeration order by mapping each
    /// KeyValuePair through PairToTuple and then materializing the sequence. Every
    /// dictionary-backed part written by this class goes through it, so the readers always receive
    /// tuple arrays rather than dictionaries.
    /// </summary>
    public static Tuple<a,b>[] dictArr<a,b>(Dictionary<a,b> x)
    {
        IEnumerable<Tuple<a,b>> c = SeqModule.Map<KeyValuePair<a,b>,Tuple<a,b>>(new PairToTuple<a,b>(), x);
        return Utils.toArray<Tuple<a,b>>().Invoke(c);
    }
    /// <summary>
    /// Writes four parts joined with FirstSeparator: an int array of four counters, LastPlayTime as
    /// its raw string, gift progress pairs and blood progress pairs. setImportObj reads them back
    /// in this same order.
    /// </summary>
    public static String importantStr()
    {
        // The int array order GameTime, MaxDiffculty, Difficulty, ImportantFileIdx is the order
        // setImportObj expects at indexes 0 to 3.
        String[] parts = new String[]{Serializer.Serialize(new int[]{SaveData.GameTime,SaveData.MaxDiffculty,SaveData.Difficulty,SaveData.ImportantFileIdx}),SaveData.LastPlayTime,Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<String,int>,System.Object>(dictArr<String,int>(SaveData.GiftProcDict),new BoxStrIntTuple())),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<BloodObj,int>,System.Object>(dictArr<BloodObj,int>(SaveData.BloodProcDict),new BoxBloodIntTuple()))};
        return Serializer.FirstSeparator.join(parts);
    }
    /// <summary>
    /// Restores the section written by importantStr. The progress dictionaries are first zeroed and
    /// then overwritten from the saved pairs, so a key that exists now but is absent from the save
    /// ends at 0 rather than keeping its old value.
    /// </summary>
    public static void setImportObj(String x)
    {
        // One cursor for the whole call: each strs[idx.value] consumes the next part, 0 then 1, 2,
        // 3.
        IdxHelper idx = new IdxHelper();
        String[] strs = Serializer.FirstSeparator.split(x);
        // The counter part is read as a string array and each element is parsed with ParseInt32.
        // An array with fewer than three elements makes the indexing below throw.
        String[] tmp = (Serializer.DeserializerFor<String[]>().Invoke(strs[idx.value]));
        SaveData.GameTime = LanguagePrimitives.ParseInt32(tmp[0]);
        SaveData.MaxDiffculty = LanguagePrimitives.ParseInt32(tmp[1]);
        SaveData.Difficulty = LanguagePrimitives.ParseInt32(tmp[2]);
        // Only a four-element array carries ImportantFileIdx. With three elements, for example
        // "[g, m, d]", the current ImportantFileIdx is left unchanged.
        if(tmp.Length == 4)
        {
            SaveData.ImportantFileIdx = LanguagePrimitives.ParseInt32(tmp[3]);
        }
        SaveData.LastPlayTime = (Serializer.DeserializerFor<String>().Invoke(strs[idx.value]));
        // The keys are copied into an array first, so the dictionary is not written to while its
        // own key collection is being enumerated.
        String[] giftKArr = (Utils.toArray<String>().Invoke(SaveData.GiftProcDict.Keys));
        Utils.iter<String>().Invoke(new ResetGiftProc()).Invoke(giftKArr);
        BloodObj[] bloodKArr = (Utils.toArray<BloodObj>().Invoke(SaveData.BloodProcDict.Keys));
        Utils.iter<BloodObj>().Invoke(new ResetBloodProc()).Invoke(bloodKArr);
        // Restoring by indexer means a saved key missing from the dictionary is added, and a saved
        // key that is present overwrites the zero set above.
        Tuple<String,int>[] tmp2 = Serializer.DeserializeArray<Tuple<String,int>>(strs[idx.value]);
        Utils.iter<Tuple<String,int>>().Invoke(new RestoreGiftProc()).Invoke(tmp2);
        Tuple<BloodObj,int>[] tmp3 = Serializer.DeserializeArray<Tuple<BloodObj,int>>(strs[idx.value]);
        Utils.iter<Tuple<BloodObj,int>>().Invoke(new RestoreBloodProc()).Invoke(tmp3);
    }
    /// <summary>
    /// Writes three parts joined with FirstSeparator: the jagged tower-clear flags, the
    /// new-stage-tip flags and the tower record array.
    /// </summary>
    public static String towerImportantStr()
    {
        // Each row of TowerClearFlags is mapped element by element to object[] so it can go to
        // SerializeJagged, which works on object rows.
        String[] parts = new String[]
        {Serializer.SerializeJagged(Utils.op_BarGreaterGreater<Boolean[],System.Object[]>(SaveData.TowerClearFlags,Utils.map<Boolean,System.Object>().Invoke(new BoxBool()))),Serializer.Serialize(SaveData.TowerIsShowNewStageTips),Serializer.Serialize(SaveData.TowerRecord)};
        return Serializer.FirstSeparator.join(parts);
    }
    /// <summary>
    /// Restores tower progress in place. Values are written by index into the arrays already held
    /// in SaveData rather than into new arrays, so the array lengths stay as SaveData defines them.
    /// </summary>
    public static void setTowerImportObj(String x)
    {
        IdxHelper idx = new IdxHelper();
        String[] strs = Serializer.FirstSeparator.split(x);
        // Clear flags go through TowerClearRowSetter and TowerClearFlagSetter, which skip any row
        // or column beyond the current array bounds. Shorter saved rows leave the remaining flags
        // as they are.
        Utils.iteri<Boolean[]>().Invoke(new TowerClearRowSetter()).Invoke(Serializer.objs1<Boolean>(strs[idx.value]));
        // TowerStageTipSetter indexes directly, so the saved tip array must not be longer than
        // SaveData.TowerIsShowNewStageTips.
        Utils.iteri<Boolean>().Invoke(new TowerStageTipSetter()).Invoke((Serializer.DeserializerFor<Boolean[]>().Invoke(strs[idx.value])));
        // TowerRecordSetter indexes directly, so the saved record array must not be longer than
        // SaveData.TowerRecord.
        Utils.iteri<Int32>().Invoke(new TowerRecordSetter()).Invoke((Serializer.DeserializerFor<Int32[]>().Invoke(strs[idx.value])));
    }
    /// <summary>
    /// Writes one character as 15 parts joined with FirstSeparator, in this order: name, attack
    /// list, inspire attack, hp, max hp, battle flag, decomp, equips, exp, decomp def, bone damage
    /// level, repair days, crud days, body gifts and blood amount. chrPlusObj reads them back in
    /// the same order. ChrName and InspireAttack go in as plain strings, and EquipList is turned
    /// into an int array first.
    /// </summary>
    public static String chrPlusStr(ChrPlus x)
    {
        String[] parts = new String[]{x.ChrName,Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<Tuple<String,FSharpOption<String>>,int>,System.Object>(x.AttackList,new BoxAtkTupleInt())),x.InspireAttack,Serializer.Serialize(x.HpValue),Serializer.Serialize(x.HpMaxValue),Serializer.Serialize(x.IsBattle),Serializer.Serialize(x.DecompValue),Serializer.Serialize(Utils.toArray<Int32>().Invoke(x.EquipList)),Serializer.Serialize(x.ExpValue),Serializer.Serialize(x.DecompDefValue),Serializer.Serialize(x.BoneDamageLevel),Serializer.Serialize(x.RepairDayCount),Serializer.Serialize(x.CrudDayCount),Serializer.SerializeArray(Utils.op_BarGreaterGreater<BodyGift,System.Object>(x.BodyGiftList,new BoxBodyGift())),Serializer.Serialize(x.BloodAmount)};
        return Serializer.FirstSeparator.join(parts);
    }
    /// <summary>
    /// Reads back one character in the chrPlusStr field order. It then checks the saved attack keys
    /// against the character's table in AtkPlusMod.AiAtksDict and rebuilds the character when any
    /// key is absent from that table.
    /// </summary>
    public static ChrPlus chrPlusObj(String str)
    {
        IdxHelper idx = new IdxHelper();
        String[] strs = Serializer.FirstSeparator.split(str);
        String chrName = (Serializer.DeserializerFor<String>().Invoke(strs[idx.value]));
        Tuple<Tuple<String,FSharpOption<String>>,int>[] attackList = Serializer.DeserializeArray<Tuple<Tuple<String,FSharpOption<String>>,int>>(strs[idx.value]);
        // inspireAttack is taken as the raw part, matching how chrPlusStr writes it without
        // serialization.
        String inspireAttack = (strs[idx.value]);
        int hpValue = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        int hpMaxValue = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        bool isBattle = (Serializer.DeserializerFor<Boolean>().Invoke(strs[idx.value]));
        int decompValue = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        // The equip ids are copied into a new List so that ChrPlus receives a mutable list.
        List<Int32> equipList = new List<Int32>((Serializer.DeserializerFor<Int32[]>().Invoke(strs[idx.value])));
        int expValue = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        int decompDefValue = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        int boneDamageLevel = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        int repairDayCount = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        int crudDayCount = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        BodyGift[] bodyGiftList = Serializer.DeserializeArray<BodyGift>(strs[idx.value]);
        // BloodAmount is the last part and may be absent. With only 14 parts, bloodIdx is 14,
        // which equals strs.Length, so the amount defaults to 0 instead of the read going out of
        // range.
        int bloodIdx = idx.value;
        int bloodAmount = (bloodIdx<strs.Length? Serializer.DeserializerFor<Int32>().Invoke(strs[bloodIdx]) : 0);
        ChrPlus chrPlus = new ChrPlus(chrName,attackList,inspireAttack,hpValue,hpMaxValue,isBattle,decompValue,equipList,expValue,decompDefValue,boneDamageLevel,repairDayCount,crudDayCount,bodyGiftList,bloodAmount);
        // The character's name must be a key of AiAtksDict, or this lookup throws. The (attack
        // name, optional variant) keys are copied into an array for the search below.
        Tuple<String,FSharpOption<String>>[] atks = (Utils.toArray<Tuple<String,FSharpOption<String>>>().Invoke(AtkPlusMod.AiAtksDict[chrPlus.ChrName].Keys));
        Tuple<Tuple<String,FSharpOption<String>>,int>[] tmp = chrPlus.AttackList;
        // AtkKeyMissingPredicate is true for an entry whose attack key matches none of atks. If
        // that holds for any saved entry, the character is rebuilt from SaveDataFunc.chrPlus.
        if(Utils.exists<Tuple<Tuple<String,FSharpOption<String>>,int>>().Invoke(new AtkKeyMissingPredicate(atks)).Invoke(tmp))
        {
            // The rebuilt character keeps only the name and body gifts from the save, plus the
            // stats copied below. Its attack list, inspire attack and blood amount are whatever
            // SaveDataFunc.chrPlus produces.
            ChrPlus newChrPlus = (SaveDataFunc.chrPlus(chrPlus.ChrName,chrPlus.BodyGiftList));
            newChrPlus.hp = chrPlus.HpValue;
            newChrPlus.hpMax = chrPlus.HpMaxValue;
            newChrPlus.isBtl = chrPlus.IsBattle;
            newChrPlus.decomp = chrPlus.DecompValue;
            // The saved equip ids are appended to the new character's existing EquipList rather
            // than replacing it.
            newChrPlus.EquipList.AddRange(chrPlus.EquipList);
            newChrPlus.exp = chrPlus.ExpValue;
            newChrPlus.decompDef = chrPlus.DecompDefValue;
            newChrPlus.boneDmgLv = chrPlus.BoneDamageLevel;
            newChrPlus.repairDay = chrPlus.RepairDayCount;
            newChrPlus.crudDay = chrPlus.CrudDayCount;
            Utils.dLog<String>("newChrPlus!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            return newChrPlus;
        }
        return chrPlus;
    }
    /// <summary>
    /// Encodes a room as a tag part, optionally followed by one payload part joined with
    /// FirstSeparator. Tag "0" is empty with no payload, "1" is battle with its raw item string,
    /// "2" is box with its serialized (BoxObj, count) array, and "3" is event with its serialized
    /// GameEvent.
    /// </summary>
    public static String roomObjStr(RoomObj x)
    {
        String[] parts;
        RoomObj modX = x;
        // The cases are tested in the order empty, battle, box. Anything else reaches the last
        // branch, which casts to RoomEvt without a further check.
        if(modX.IsRoomEmpty)
        {
            parts = (new String[]{"0"});
        }
        else
        {
            if(modX.IsRoomBattle)
            {
                RoomObj.RoomBattle dx = (RoomObj.RoomBattle)modX;
                String x2 = dx.item;
                parts = (new String[]{"1",x2});
            }
            else
            {
                if(modX.IsRoomBox)
                {
                    RoomObj.RoomBox dx = (RoomObj.RoomBox)modX;
                    Tuple<BoxObj,int>[] x3 = dx.item;
                    parts = (new String[]{"2",Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<BoxObj,int>,System.Object>(x3,new BoxBoxObjInt()))});
                }
                else
                {
                    RoomObj.RoomEvt dx = (RoomObj.RoomEvt)modX;
                    GameEvent x4 = dx.item;
                    parts = (new String[]{"3",Serializer.Serialize(x4)});
                }
            }
        }
        return Serializer.FirstSeparator.join(parts);
    }
    /// <summary>
    /// Decodes a roomObjStr string by its first part. For example, "1", the separator and then "b"
    /// gives RoomBattle("b"). An unrecognized tag yields RoomEmpty rather than an error, and tag
    /// "0" reads no second part.
    /// </summary>
    public static RoomObj roomObjObj(String str)
    {
        String[] parts = Serializer.FirstSeparator.split(str);
        String patternInput = parts[0];
        if(string.Equals(patternInput,"0"))
        {
            return RoomObj.RoomEmpty;
        }
        else
        {
            if(string.Equals(patternInput,"1"))
            {
                return RoomObj.NewRoomBattle(parts[1]);
            }
            else
            {
                if(string.Equals(patternInput,"2"))
                {
                    return RoomObj.NewRoomBox(Serializer.DeserializeArray<Tuple<BoxObj,int>>(parts[1]));
                }
                else
                {
                    if(string.Equals(patternInput,"3"))
                    {
                        return RoomObj.NewRoomEvt(Serializer.DeserializerFor<GameEvent>().Invoke(parts[1]));
                    }
                    else
                    {
                        return RoomObj.RoomEmpty;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Writes a map as four parts joined with ThirdSeparator: eye flags, raw map name, level, and
    /// the rooms. Rooms are joined with SecondSeparator, and each room uses FirstSeparator inside.
    /// For example, an empty room and a battle room "b" become "0", SecondSeparator, "1",
    /// FirstSeparator, "b".
    /// </summary>
    public static String mapInfoStr(MapInfo x)
    {
        String[] parts = new String[]{Serializer.Serialize(x.eyeFlags),x.mapName,Serializer.Serialize(x.level),Serializer.SecondSeparator.join(Utils.op_BarGreaterGreater<RoomObj,String>(x.roomList,new RoomObjSerializer()))};
        return Serializer.ThirdSeparator.join(parts);
    }
    /// <summary>
    /// Rebuilds a map from mapInfoStr output. C# evaluates the constructor arguments left to right,
    /// so the cursor hands out parts 0 to 3 in the same order as the MapInfo parameters. Reordering
    /// the arguments would shift every field.
    /// </summary>
    public static MapInfo mapInfoObj(String str)
    {
        IdxHelper idx = new IdxHelper();
        String[] strs = Serializer.ThirdSeparator.split(str);
        return new MapInfo(
            (Serializer.DeserializerFor<Boolean[]>().Invoke(strs[idx.value])),
            (strs[idx.value]),
            (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value])),
            Utils.op_BarGreaterGreater<String,RoomObj>(Serializer.SecondSeparator.split(strs[idx.value]),new RoomObjDeserializer())
        );
    }
    /// <summary>
    /// Writes the large section as 19 parts joined with FifthSeparator. Characters are joined with
    /// SecondSeparator, maps with FourthSeparator, and most collections go through SerializeArray
    /// as boxed tuples. setOtherObj reads the parts back at positions 0 to 18 in exactly this
    /// order.
    /// </summary>
    public static String otherStr()
    {
        Tuple<String,BodyGift[]>[] skeletonArr = (Utils.toArray<Tuple<String,BodyGift[]>>().Invoke(SaveData.Skeletons));
        // The skeleton list is split into parallel arrays of names and body-gift arrays. They are
        // written as two consecutive parts, names first, and setOtherObj pairs them again with
        // zip.
        Tuple<String[],BodyGift[][]> x = Utils.unzip<String,BodyGift[]>().Invoke(skeletonArr);
        String[] arr1 = x.Item1;
        BodyGift[][] arr2 = x.Item2;
        String[] parts = new String[]
        {Serializer.Serialize(SaveData.DayCnt),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<int,String,String>,System.Object>(SaveData.BookNames,new BoxBookName())),Serializer.SecondSeparator.join(Utils.op_BarGreaterGreater<ChrPlus,String>((Utils.toArray<ChrPlus>().Invoke(SaveData.ChrPluss)),new ChrPlusSerializer())),Serializer.SerializeArray(Utils.op_BarGreaterGreater<EquipPlus,System.Object>((Utils.toArray<EquipPlus>().Invoke(SaveData.Equips)),new BoxEquipPlus())),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<String,int>,System.Object>((Utils.toArray<Tuple<String,int>>().Invoke(SaveData.Bones)),new BoxBoneTuple())),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<String,int>,System.Object>((Utils.toArray<Tuple<String,int>>().Invoke(SaveData.Skulls)),new BoxSkullTuple())),Serializer.Serialize(arr1),Serializer.SerializeJagged(Utils.op_BarGreaterGreater<BodyGift[],System.Object[]>(arr2,Utils.map<BodyGift,System.Object>().Invoke(new BoxBodyGiftItem()))),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<BaseRsc,int>,System.Object>(dictArr<BaseRsc,int>(SaveData.BaseRscDict),new BoxBaseRscTuple())),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<BoxObj,int>,System.Object>(Utils.toArray<Tuple<BoxObj,int>>().Invoke(SaveData.BoxObjs),new BoxBoxTuple())),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<BoxObj,int>,System.Object>(Utils.toArray<Tuple<BoxObj,int>>().Invoke(SaveData.LockerBoxObjs),new LockerBoxTuple())),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<String,bool>,System.Object>(dictArr<String,bool>(SaveData.BossDefeatedDict),new BoxBossDefeated())),Serializer.Serialize(SaveData.HeroBuffInfo),Serializer.Serialize(SaveData.HeroStatValue),Serializer.FourthSeparator.join(Utils.op_BarGreaterGreater<MapInfo,String>(SaveData.Maps,new MapInfoSerializer())),Serializer.Serialize(SaveData.FightTut),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<OtherTutTyp,bool>,System.Object>(dictArr<OtherTutTyp,bool>(SaveData.OtherTutDict),new BoxOtherTutTuple())),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<Element,bool>,System.Object>(dictArr<Element,bool>(SaveData.ElementTutDict),new BoxElementTutTuple())),Serializer.Serialize(SaveData.GoldDaggerProc)};
        return Serializer.FifthSeparator.join(parts);
    }
    /// <summary>
    /// Restores the section written by otherStr. It empties the target collections first, seeds
    /// every BaseRsc with 0, reads the 19 parts in order, and then fills in tutorial defaults.
    /// OutBoxObjs is emptied here and has no part in the string. BookNames and the tower arrays are
    /// not cleared; book names are overwritten by index.
    /// </summary>
    public static void setOtherObj(String x)
    {
        IdxHelper idx = new IdxHelper();
        SaveData.ChrPluss.Clear();
        SaveData.BossDefeatedDict.Clear();
        SaveData.Equips.Clear();
        SaveData.Bones.Clear();
        SaveData.Skulls.Clear();
        SaveData.Skeletons.Clear();
        SaveData.BaseRscDict.Clear();
        // Seeding every enum value with 0 means a resource missing from the save reads as 0, not
        // as a missing key. It must follow the Clear call, because Add would throw on keys that
        // already exist.
        Utils.iter<BaseRsc>().Invoke(new AddBaseRscZero()).Invoke(Utils.enumVals<BaseRsc>());
        SaveData.BoxObjs.Clear();
        SaveData.OutBoxObjs.Clear();
        SaveData.LockerBoxObjs.Clear();
        SaveData.OtherTutDict.Clear();
        SaveData.ElementTutDict.Clear();
        String[] strs = Serializer.FifthSeparator.split(x);
        SaveData.DayCnt = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        // Each saved book-name tuple is stored at its array position in the existing BookNames
        // array. That array must be at least as long as the saved one.
        Utils.iteri<Tuple<int,String,String>>().Invoke(new SetBookName()).Invoke(Serializer.DeserializeArray<Tuple<int,String,String>>(strs[idx.value]));
        // The characters part is split on SecondSeparator, and each piece is parsed by chrPlusObj
        // through ChrPlusDeserializer.
        SaveData.ChrPluss.AddRange(Utils.op_BarGreaterGreater<String,ChrPlus>((Serializer.SecondSeparator.split(strs[idx.value])),new ChrPlusDeserializer()));
        // A second pass over all loaded characters: InspireAtkUpdater also checks the inspire
        // attack. When either check fails, it replaces the attack keys in place while keeping
        // their counts.
        SeqModule.Iterate<ChrPlus>(new InspireAtkUpdater(), SaveData.ChrPluss);
        SaveData.Equips.AddRange(Serializer.DeserializeArray<EquipPlus>(strs[idx.value]));
        SaveData.Bones.AddRange(Serializer.DeserializeArray<Tuple<String,int>>(strs[idx.value]));
        SaveData.Skulls.AddRange(Serializer.DeserializeArray<Tuple<String,int>>(strs[idx.value]));
        String[] skeleton = Serializer.DeserializerFor<String[]>().Invoke(strs[idx.value]);
        BodyGift[][] skeleton2 = Serializer.objs1<BodyGift>(strs[idx.value]);
        // Parts 6 and 7 are paired position by position, rejoining each skeleton name with its
        // body gifts.
        Tuple<String,BodyGift[]>[] arr = Utils.zip<String,BodyGift[]>().Invoke(skeleton).Invoke(skeleton2);
        SaveData.Skeletons.AddRange(arr);
        // These writes use the indexer, so they overwrite the zero seeds and add any saved key
        // that the seeding did not cover.
        Utils.iter<Tuple<BaseRsc,int>>().Invoke(new SetBaseRscValue()).Invoke(Serializer.DeserializeArray<Tuple<BaseRsc,int>>(strs[idx.value]));
        SaveData.BoxObjs.AddRange(Serializer.DeserializeArray<Tuple<BoxObj,int>>(strs[idx.value]));
        SaveData.LockerBoxObjs.AddRange(Serializer.DeserializeArray<Tuple<BoxObj,int>>(strs[idx.value]));
        // AddDefeatedBoss uses Add on the dictionary cleared above, so a duplicate boss name in
        // the saved array throws.
        Utils.iter<Tuple<String,bool>>().Invoke(new AddDefeatedBoss(SaveData.BossDefeatedDict)).Invoke(Serializer.DeserializeArray<Tuple<String,bool>>(strs[idx.value]));
        SaveData.HeroBuffInfo = (Serializer.DeserializerFor<FSharpOption<Tuple<HeroBuff,bool>>>().Invoke(strs[idx.value]));
        String heroStatStr = strs[idx.value];
        SaveData.HeroStatValue = (Serializer.DeserializerFor<Int32>().Invoke(heroStatStr));
        SaveData.Maps = Utils.op_BarGreaterGreater<String,MapInfo>(Serializer.FourthSeparator.split(strs[idx.value]),new MapInfoDeserializer());
        SaveData.FightTut = (Serializer.DeserializerFor<FSharpOption<FightTutTyp>>().Invoke(strs[idx.value]));
        Utils.iter<Tuple<OtherTutTyp,bool>>().Invoke(new AddOtherTut(SaveData.OtherTutDict)).Invoke(Serializer.DeserializeArray<Tuple<OtherTutTyp,bool>>(strs[idx.value]));
        Utils.iter<Tuple<Element,bool>>().Invoke(new AddElementTut(SaveData.ElementTutDict)).Invoke(Serializer.DeserializeArray<Tuple<Element,bool>>(strs[idx.value]));
        // GoldDaggerProc is the last part and is optional. With only 18 parts, goldIdx equals
        // strs.Length and the value defaults to 0.
        int goldIdx = idx.value;
        SaveData.GoldDaggerProc = (goldIdx<strs.Length ? Serializer.DeserializerFor<Int32>().Invoke(strs[goldIdx]) : 0);
        // Every OtherTutTyp not present in the save is added as true. This also guarantees that
        // the four lookups below find their keys.
        Utils.iter<OtherTutTyp>().Invoke(new InitOtherTut()).Invoke(Utils.enumVals<OtherTutTyp>());
        // The chained conditional is true unless Equip, RepairBone, FillMeat and BoneMemory are
        // all true. For example, Equip true and RepairBone false gives true, and FstBattle is then
        // set to false.
        if(!SaveData.OtherTutDict[OtherTutTyp.Equip]?true: !SaveData.OtherTutDict[OtherTutTyp.RepairBone]?true: !SaveData.OtherTutDict[OtherTutTyp.FillMeat]?true: !SaveData.OtherTutDict[OtherTutTyp.BoneMemory])
        {
            SaveData.OtherTutDict[OtherTutTyp.FstBattle] = false;
        }
    }
    /// <summary>
    /// Writes ChrRecordDict as an array of (name, int[]) tuples with no separator join. The int
    /// arrays are passed by reference to the serializer.
    /// </summary>
    public static String chrRecordStr()
    {
        return Serializer.SerializeArray(Utils.op_BarGreaterGreater<KeyValuePair<String,int[]>,System.Object>((Utils.toArray<KeyValuePair<String,int[]>>().Invoke(SaveData.ChrRecordDict)),new KeyValueToTuple()));
    }
    /// <summary>
    /// Restores character records. Only names already in ChrRecordDict are used, and their values
    /// are copied element by element into the existing arrays. Each saved array must be no longer
    /// than the array it is copied into.
    /// </summary>
    public static void setChrRecord(String x)
    {
        Tuple<String,int[]>[] arr = Serializer.DeserializeArray<Tuple<String,int[]>>(x);
        Utils.iter<Tuple<String,int[]>>().Invoke(new RestoreChrRecord()).Invoke(arr);
    }
    /// <summary>
    /// Writes public settings as five parts joined with FirstSeparator: FileIdx, ten option levels
    /// in a fixed order, the isFull flag, keyboard bindings and gamepad bindings.
    /// </summary>
    public static String publicStr()
    {
        String[] parts = new String[]
        {Serializer.Serialize(SaveData.FileIdx),Serializer.Serialize(new int[]{OptionValue.MainVolLv,OptionValue.SfxLv,OptionValue.MusicLv,OptionValue.VibrateLv,OptionValue.FlareLv,OptionValue.CamShakeLv,OptionValue.LanguageIdx,OptionValue.ResolutionIdx,OptionValue.SaturationLv,OptionValue.MotionBlurLv}),Serializer.Serialize(OptionValue.isFull),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<GameInput.InputType,KeyCode>,System.Object>(dictArr<GameInput.InputType,KeyCode>(GameInput.KeyInputDict),new BoxKeyInput())),Serializer.SerializeArray(Utils.op_BarGreaterGreater<Tuple<GameInput.InputType,String>,System.Object>(dictArr<GameInput.InputType,String>(GameInput.GamepadInputDict),new BoxGamepadInput()))};
        return Serializer.FirstSeparator.join(parts);
    }
    /// <summary>
    /// Restores the public settings. The ten option levels are read through a second cursor,
    /// optIdx, which walks the int array from 0 in the order publicStr writes it, so that array
    /// must hold at least ten values. Bindings are assigned by indexer, so any input type missing
    /// from the save keeps its current binding.
    /// </summary>
    public static void setPublicObj(String x)
    {
        IdxHelper idx = new IdxHelper();
        String[] strs = Serializer.FirstSeparator.split(x);
        SaveData.FileIdx = (Serializer.DeserializerFor<Int32>().Invoke(strs[idx.value]));
        int[] tmp = (Serializer.DeserializerFor<Int32[]>().Invoke(strs[idx.value]));
        IdxHelper optIdx = new IdxHelper();
        OptionValue.MainVolLv = tmp[optIdx.value];
        OptionValue.SfxLv = tmp[optIdx.value];
        OptionValue.MusicLv = tmp[optIdx.value];
        OptionValue.VibrateLv = tmp[optIdx.value];
        OptionValue.FlareLv = tmp[optIdx.value];
        OptionValue.CamShakeLv = tmp[optIdx.value];
        OptionValue.LanguageIdx = tmp[optIdx.value];
        OptionValue.ResolutionIdx = tmp[optIdx.value];
        OptionValue.SaturationLv = tmp[optIdx.value];
        OptionValue.MotionBlurLv = tmp[optIdx.value];
        OptionValue.isFull = (Serializer.DeserializerFor<Boolean>().Invoke(strs[idx.value]));
        Tuple<GameInput.InputType,KeyCode>[] tmp2 = Serializer.DeserializeArray<Tuple<GameInput.InputType,KeyCode>>(strs[idx.value]);
        Utils.iter<Tuple<GameInput.InputType,KeyCode>>().Invoke(new SetKeyInput()).Invoke(tmp2);
        Tuple<GameInput.InputType,String>[] tmp3 = Serializer.DeserializeArray<Tuple<GameInput.InputType,String>>(strs[idx.value]);
        Utils.iter<Tuple<GameInput.InputType,String>>().Invoke(new SetGamepadInput()).Invoke(tmp3);
    }
    /// <summary>
    /// Converts a KeyValuePair into an immutable Tuple holding the same key and value. dictArr uses
    /// it to turn dictionary entries into the tuple shape the serializer handles.
    /// </summary>
    [Serializable]
    internal sealed class PairToTuple<a,b> : FSharpFunc<KeyValuePair<a,b>,Tuple<a,b>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal PairToTuple()
        {
        }
        
        public override Tuple<a,b> Invoke(KeyValuePair<a,b> x)
        {
            return new Tuple<a,b>(x.Key, x.Value);
        }
    }
    /// <summary>
    /// Returns its argument typed as object. The boxing classes below all share this shape, which
    /// lets a typed tuple array be mapped into the object elements that SerializeArray takes.
    /// </summary>
    [Serializable]
    internal sealed class BoxStrIntTuple : FSharpFunc<Tuple<String,int>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxStrIntTuple()
        {
        }
        
        public override System.Object Invoke(Tuple<String,int> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxBloodIntTuple : FSharpFunc<Tuple<BloodObj,int>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBloodIntTuple()
        {
        }
        
        public override System.Object Invoke(Tuple<BloodObj,int> value)
        {
            return value;
        }
    }
    /// <summary>
    /// Sets one gift-progress entry to 0. F# unit is represented by null, which is why these
    /// callbacks return null.
    /// </summary>
    [Serializable]
    internal sealed class ResetGiftProc : FSharpFunc<String,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ResetGiftProc()
        {
        }
        
        public override Unit Invoke(String x)
        {
            SaveData.GiftProcDict[x] = 0;
            return null;
        }
    }
    [Serializable]
    internal sealed class ResetBloodProc : FSharpFunc<BloodObj,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ResetBloodProc()
        {
        }
        
        public override Unit Invoke(BloodObj x)
        {
            SaveData.BloodProcDict[x] = 0;
            return null;
        }
    }
    /// <summary>
    /// Writes one saved (gift key, progress) pair by indexer, adding the key when it is absent.
    /// </summary>
    [Serializable]
    internal sealed class RestoreGiftProc : FSharpFunc<Tuple<String,int>,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal RestoreGiftProc()
        {
        }
        
        public override Unit Invoke(Tuple<String,int> tupledArg)
        {
            String x = tupledArg.Item1;
            int y = tupledArg.Item2;
            SaveData.GiftProcDict[x] = y;
            return null;
        }
    }
    /// <summary>
    /// Writes one saved (blood key, progress) pair by indexer, adding the key when it is absent.
    /// </summary>
    [Serializable]
    internal sealed class RestoreBloodProc : FSharpFunc<Tuple<BloodObj,int>,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal RestoreBloodProc()
        {
        }
        
        public override Unit Invoke(Tuple<BloodObj,int> tupledArg)
        {
            BloodObj x = tupledArg.Item1;
            int y = tupledArg.Item2;
            SaveData.BloodProcDict[x] = y;
            return null;
        }
    }
    [Serializable]
    internal sealed class BoxBool : FSharpFunc<Boolean,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBool()
        {
        }
        
        public override System.Object Invoke(Boolean value)
        {
            return value;
        }
    }
    /// <summary>
    /// Sets one tower-clear flag in the row given by Index, and silently ignores it when the row or
    /// the column falls outside the current jagged array.
    /// </summary>
    [Serializable]
    internal sealed class TowerClearFlagSetter : OptimizedClosures.FSharpFunc<int,bool,Unit>
    {
        /// <summary>
        /// The row number, captured from the outer iteri. It is fixed for the whole row, while j
        /// varies per element.
        /// </summary>
        public int Index;
        
        [System.Diagnostics.DebuggerNonUserCode]
        internal TowerClearFlagSetter(int index)
        {
            this.Index = index;
        }
        
        public override Unit Invoke(int j,bool x)
        {
            // Both bounds are checked before indexing, so a saved grid larger than the current one
            // only loses its extra cells.
            if(this.Index < SaveData.TowerClearFlags.Length && j < SaveData.TowerClearFlags[this.Index].Length)
            {
                SaveData.TowerClearFlags[this.Index][j] = x;
                return null;
            }
            return null;
        }
    }
    /// <summary>
    /// For saved row i, creates a TowerClearFlagSetter bound to i and applies it to each element of
    /// the row with its column index.
    /// </summary>
    [Serializable]
    internal sealed class TowerClearRowSetter : OptimizedClosures.FSharpFunc<int,bool[],Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal TowerClearRowSetter()
        {
        }
        
        public override Unit Invoke(int i,bool[] arr)
        {
            return Utils.iteri<bool>().Invoke(new TowerClearFlagSetter(i)).Invoke(arr);
        }
    }
    /// <summary>
    /// Assigns tip flag i directly, with no bounds check.
    /// </summary>
    [Serializable]
    internal sealed class TowerStageTipSetter : OptimizedClosures.FSharpFunc<int,bool,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal TowerStageTipSetter()
        {
        }
        
        public override Unit Invoke(int i,bool x)
        {
            SaveData.TowerIsShowNewStageTips[i] = x;
            return null;
        }
    }
    /// <summary>
    /// Assigns record slot i directly, with no bounds check.
    /// </summary>
    [Serializable]
    internal sealed class TowerRecordSetter : OptimizedClosures.FSharpFunc<int,int,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal TowerRecordSetter()
        {
        }
        
        public override Unit Invoke(int i,int x)
        {
            SaveData.TowerRecord[i] = x;
            return null;
        }
    }
    [Serializable]
    internal sealed class BoxAtkTupleInt : FSharpFunc<Tuple<Tuple<String,FSharpOption<String>>,int>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxAtkTupleInt()
        {
        }
        
        public override System.Object Invoke(Tuple<Tuple<String,FSharpOption<String>>,int> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxBodyGift : FSharpFunc<BodyGift,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBodyGift()
        {
        }
        
        public override System.Object Invoke(BodyGift value)
        {
            return value;
        }
    }
    /// <summary>
    /// Matches an attack key (name, optional variant) against the captured Key.
    /// </summary>
    [Serializable]
    internal sealed class AtkKeyEquality : FSharpFunc<Tuple<String,FSharpOption<String>>,bool>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Tuple<String,FSharpOption<String>> Key;
        
        [System.Diagnostics.DebuggerNonUserCode]
        internal AtkKeyEquality(Tuple<String,FSharpOption<String>> key)
        {
            this.Key = key;
        }
        
        /// <summary>
        /// Names are compared first with String.Equals, which is ordinal. Only when they match are
        /// the options compared with F# generic equality, where two None values are equal and Some
        /// values compare their strings.
        /// </summary>
        public override bool Invoke(Tuple<String,FSharpOption<String>> y)
        {
            System.Collections.IEqualityComparer comparer = LanguagePrimitives.GenericEqualityComparer;
            String keyName = this.Key.Item1;
            FSharpOption<String> keyOption = this.Key.Item2;
            String otherName = y.Item1;
            FSharpOption<String> otherOption = y.Item2;
            if(String.Equals(keyName, otherName))
            {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, keyOption, otherOption);
            }
            return false;
        }
    }
    /// <summary>
    /// Tests a saved (attack key, count) entry. It returns true when the key equals none of the
    /// keys in atks, searching the array linearly with AtkKeyEquality.
    /// </summary>
    [Serializable]
    internal sealed class AtkKeyMissingPredicate : FSharpFunc<Tuple<Tuple<String,FSharpOption<String>>,int>,bool>
    {
        public Tuple<String,FSharpOption<String>>[] atks;
        
        [System.Diagnostics.DebuggerNonUserCode]
        internal AtkKeyMissingPredicate(Tuple<String,FSharpOption<String>>[] atks)
        {
            this.atks = atks;
        }
        
        public override bool Invoke(Tuple<Tuple<String,FSharpOption<String>>,int> tupledArg)
        {
            var atkKey = tupledArg.Item1;
            return !(Utils.exists<Tuple<String,FSharpOption<String>>>().Invoke(new AtkKeyEquality(atkKey)).Invoke(atks));
        }
    }
    [Serializable]
    internal sealed class BoxBoxObjInt : FSharpFunc<Tuple<BoxObj,int>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBoxObjInt()
        {
        }
        
        public override System.Object Invoke(Tuple<BoxObj,int> value)
        {
            return value;
        }
    }
    /// <summary>
    /// Adapts roomObjStr to an F# function, so a room array can be mapped to strings.
    /// </summary>
    [Serializable]
    internal sealed class RoomObjSerializer : FSharpFunc<RoomObj,String>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal RoomObjSerializer()
        {
        }
        
        public override String Invoke(RoomObj x)
        {
            return GameSerDer.roomObjStr(x);
        }
    }
    /// <summary>
    /// Adapts roomObjObj to an F# function, for mapping the split room strings back to rooms.
    /// </summary>
    [Serializable]
    internal sealed class RoomObjDeserializer : FSharpFunc<String,RoomObj>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal RoomObjDeserializer()
        {
        }
        
        public override RoomObj Invoke(String str)
        {
            return GameSerDer.roomObjObj(str);
        }
    }
    [Serializable]
    internal sealed class BoxBookName : FSharpFunc<Tuple<int,String,String>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBookName()
        {
        }
        
        public override System.Object Invoke(Tuple<int,String,String> value)
        {
            return value;
        }
    }
    /// <summary>
    /// Adapts chrPlusStr to an F# function, for mapping characters to strings in otherStr.
    /// </summary>
    [Serializable]
    internal sealed class ChrPlusSerializer : FSharpFunc<ChrPlus,String>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ChrPlusSerializer()
        {
        }
        
        public override String Invoke(ChrPlus x)
        {
            return GameSerDer.chrPlusStr(x);
        }
    }
    [Serializable]
    internal sealed class BoxEquipPlus : FSharpFunc<EquipPlus,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxEquipPlus()
        {
        }
        
        public override System.Object Invoke(EquipPlus value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxBoneTuple : FSharpFunc<Tuple<String,int>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBoneTuple()
        {
        }
        
        public override System.Object Invoke(Tuple<String,int> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxSkullTuple : FSharpFunc<Tuple<String,int>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxSkullTuple()
        {
        }
        
        public override System.Object Invoke(Tuple<String,int> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxBodyGiftItem : FSharpFunc<BodyGift,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBodyGiftItem()
        {
        }
        
        public override System.Object Invoke(BodyGift value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxBaseRscTuple : FSharpFunc<Tuple<BaseRsc,int>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBaseRscTuple()
        {
        }
        
        public override System.Object Invoke(Tuple<BaseRsc,int> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxBoxTuple : FSharpFunc<Tuple<BoxObj,int>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBoxTuple()
        {
        }
        
        public override System.Object Invoke(Tuple<BoxObj,int> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class LockerBoxTuple : FSharpFunc<Tuple<BoxObj,int>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal LockerBoxTuple()
        {
        }
        
        public override System.Object Invoke(Tuple<BoxObj,int> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxBossDefeated : FSharpFunc<Tuple<String,bool>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxBossDefeated()
        {
        }
        
        public override System.Object Invoke(Tuple<String,bool> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class MapInfoSerializer : FSharpFunc<MapInfo,String>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal MapInfoSerializer()
        {
        }
        
        public override String Invoke(MapInfo x)
        {
            return GameSerDer.mapInfoStr(x);
        }
    }
    [Serializable]
    internal sealed class BoxOtherTutTuple : FSharpFunc<Tuple<OtherTutTyp,bool>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxOtherTutTuple()
        {
        }
        
        public override System.Object Invoke(Tuple<OtherTutTyp,bool> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxElementTutTuple : FSharpFunc<Tuple<Element,bool>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxElementTutTuple()
        {
        }
        
        public override System.Object Invoke(Tuple<Element,bool> value)
        {
            return value;
        }
    }
    /// <summary>
    /// Adds BaseRsc x with value 0. Add throws if the key is already present, so it relies on the
    /// Clear call that runs before it in setOtherObj.
    /// </summary>
    [Serializable]
    internal sealed class AddBaseRscZero : FSharpFunc<BaseRsc,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal AddBaseRscZero()
        {
        }
        
        public override Unit Invoke(BaseRsc x)
        {
            SaveData.BaseRscDict.Add(x, 0);
            return null;
        }
    }

    /// <summary>
    /// Stores book tuple x at position i of the existing BookNames array, replacing whatever was
    /// there.
    /// </summary>
    [Serializable]
    internal sealed class SetBookName : OptimizedClosures.FSharpFunc<int,Tuple<int,String,String>,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SetBookName()
        {
        }
        
        public override Unit Invoke(int i, Tuple<int,String,String> x)
        {
            SaveData.BookNames[i] = x;
            return null;
        }
    }
    
    /// <summary>
    /// Adapts chrPlusObj to an F# function, for mapping split character strings in setOtherObj.
    /// </summary>
    [Serializable]
    internal sealed class ChrPlusDeserializer : FSharpFunc<String,ChrPlus>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ChrPlusDeserializer()
        {
        }
        
        public override ChrPlus Invoke(String str)
        {
            return GameSerDer.chrPlusObj(str);
        }
    }
    /// <summary>
    /// True when a saved entry's attack key is not a key of the given dictionary. The lookup uses
    /// the dictionary's own key comparer.
    /// </summary>
    [Serializable]
    internal sealed class AtkNotInDictPredicate : FSharpFunc<Tuple<Tuple<String,FSharpOption<String>>,int>,bool>
    {
        public IDictionary<Tuple<String,FSharpOption<String>>, AtkPlus> dict;
        
        [System.Diagnostics.DebuggerNonUserCode]
        internal AtkNotInDictPredicate(IDictionary<Tuple<String,FSharpOption<String>>, AtkPlus> dict)
        {
            this.dict = dict;
        }
        
        public override bool Invoke(Tuple<Tuple<String,FSharpOption<String>>,int> tupledArg)
        {
            var atkKey = tupledArg.Item1;
            return !(dict.ContainsKey(atkKey));
        }
    }
    /// <summary>
    /// Replaces the attack key at position i of the character's AttackList with newAtks[i], keeping
    /// the saved count. newAtks must have at least as many entries as AttackList.
    /// </summary>
    [Serializable]
    internal sealed class AtkReplacer : FSharpFunc<int,Unit>
    {
        public ChrPlus chrPlus;
        
        public Tuple<String,FSharpOption<String>>[] newAtks;
        
        [System.Diagnostics.DebuggerNonUserCode]
        internal AtkReplacer(ChrPlus chrPlus,Tuple<String,FSharpOption<String>>[] newAtks)
        {
            this.chrPlus = chrPlus;
            this.newAtks = newAtks;
        }
        
        public override Unit Invoke(int i)
        {
            // Only Item2, the count, is carried over from the original entry; its key is
            // discarded.
            var orig = (chrPlus.AttackList[i]);
            var cnt = (orig.Item2);
            chrPlus.AttackList[i] = (new Tuple<Tuple<String,FSharpOption<String>>,int>(newAtks[i],cnt));
            return null;
        }
    }
    /// <summary>
    /// Refreshes a character's attack keys when they no longer fit its entry in AiAtksDict. The
    /// count attached to each attack survives, but every key at the same position is replaced.
    /// </summary>
    [Serializable]
    internal sealed class InspireAtkUpdater : FSharpFunc<ChrPlus,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal InspireAtkUpdater()
        {
        }
        
        public override Unit Invoke(ChrPlus chrPlus)
        {
            var dict = AtkPlusMod.AiAtksDict[chrPlus.ChrName];
            var atksWithLvs = chrPlus.AttackList;
            // The flag is true if any saved attack key is missing from the dictionary, or if the
            // inspire attack with no variant is missing. A null FSharpOption is None, so the key
            // tested is (InspireAttack, None).
            bool flag = Utils.exists<Tuple<Tuple<String,FSharpOption<String>>,int>>().Invoke(new AtkNotInDictPredicate(dict)).Invoke(atksWithLvs)
                            ? true
                            : !dict.ContainsKey(new Tuple<string,FSharpOption<string>>(chrPlus.InspireAttack,null));
            if(flag)
            {
                // SaveDataFunc.atkInfo supplies the fresh (attack keys, inspire attack) for the
                // character. For example, a saved ("a", None) at level 3 becomes newAtks[0] at
                // level 3.
                var tmp = SaveDataFunc.atkInfo(chrPlus.ChrName);
                var inspireAtk = tmp.Item2;
                var newAtks = tmp.Item1;
                chrPlus.inspireAtk = inspireAtk;
                // Runs AtkReplacer for indexes 0 up to AttackList.Length minus 1, mutating the
                // array in place.
                Utils.forDo(chrPlus.AttackList.Length, new AtkReplacer(chrPlus,newAtks));
                return null;
            }
            else
            {
                return null;
            }
        }
        
    }
    /// <summary>
    /// Overwrites one resource amount by indexer, after the zero seeding in setOtherObj.
    /// </summary>
    [Serializable]
    internal sealed class SetBaseRscValue : FSharpFunc<Tuple<BaseRsc,int>,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SetBaseRscValue()
        {
        }
        
        public override Unit Invoke(Tuple<BaseRsc,int> tupledArg)
        {
            BaseRsc x = tupledArg.Item1;
            int y = tupledArg.Item2;
            SaveData.BaseRscDict[x] = y;
            return null;
        }
    }
    /// <summary>
    /// Adds one saved (boss name, defeated) pair to the dictionary given in the constructor. It
    /// uses Add, so the target must not already hold the name.
    /// </summary>
    [Serializable]
    internal sealed class AddDefeatedBoss : FSharpFunc<Tuple<String,bool>,Unit>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Dictionary<String,bool> objectArg;
        
        [System.Diagnostics.DebuggerNonUserCode]
        internal AddDefeatedBoss(Dictionary<String,bool> objectArg)
        {
            this.objectArg = objectArg;
        }
        
        public override Unit Invoke(Tuple<String,bool> tupledArg)
        {
            String x = tupledArg.Item1;
            bool y = tupledArg.Item2;
            objectArg.Add(x,y);
            return null;
        }
    }
    /// <summary>
    /// Adapts mapInfoObj to an F# function, for mapping the FourthSeparator pieces back to maps.
    /// </summary>
    [Serializable]
    internal sealed class MapInfoDeserializer : FSharpFunc<String,MapInfo>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal MapInfoDeserializer()
        {
        }
        
        public override MapInfo Invoke(String str)
        {
            return GameSerDer.mapInfoObj(str);
        }
    }
    /// <summary>
    /// Adds one saved tutorial flag with Add. The target was cleared beforehand, and InitOtherTut
    /// later fills only the types this left out.
    /// </summary>
    [Serializable]
    internal sealed class AddOtherTut : FSharpFunc<Tuple<OtherTutTyp,bool>,Unit>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Dictionary<OtherTutTyp, bool> objectArg;
        
        [System.Diagnostics.DebuggerNonUserCode]
        internal AddOtherTut(Dictionary<OtherTutTyp, bool> objectArg)
        {
            this.objectArg = objectArg;
        }
        
        public override Unit Invoke(Tuple<OtherTutTyp,bool> tupledArg)
        {
            OtherTutTyp x = tupledArg.Item1;
            bool y = tupledArg.Item2;
            objectArg.Add(x,y);
            return null;
        }
    }
    /// <summary>
    /// Adds one saved element-tutorial flag with Add to the cleared dictionary, so duplicate
    /// elements in the save throw.
    /// </summary>
    [Serializable]
    internal sealed class AddElementTut : FSharpFunc<Tuple<Element,bool>,Unit>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Dictionary<Element, bool> objectArg;
        
        [System.Diagnostics.DebuggerNonUserCode]
        internal AddElementTut(Dictionary<Element, bool> objectArg)
        {
            this.objectArg = objectArg;
        }
        
        public override Unit Invoke(Tuple<Element,bool> tupledArg)
        {
            Element x = tupledArg.Item1;
            bool y = tupledArg.Item2;
            objectArg.Add(x,y);
            return null;
        }
    }
    /// <summary>
    /// Marks a tutorial type as done (true) only when the loaded save had no entry for it. Saved
    /// values are never overridden.
    /// </summary>
    [Serializable]
    internal sealed class InitOtherTut : FSharpFunc<OtherTutTyp,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal InitOtherTut()
        {
        }
        
        public override Unit Invoke(OtherTutTyp x)
        {
            if(!SaveData.OtherTutDict.ContainsKey(x))
            {
                SaveData.OtherTutDict.Add(x, true);
                return null;
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Turns a record entry into a boxed (name, int[]) tuple for chrRecordStr. The tuple holds the
    /// same array reference as the dictionary entry.
    /// </summary>
    [Serializable]
    internal sealed class KeyValueToTuple : FSharpFunc<KeyValuePair<String,int[]>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal KeyValueToTuple()
        {
        }
        
        public override System.Object Invoke(KeyValuePair<String,int[]> x)
        {
            return new Tuple<String,int[]>(x.Key, x.Value);
        }
    }
    
    /// <summary>
    /// Copies element i of the saved Values into the existing record array stored under RecordName.
    /// That array must have an index i, or the assignment throws.
    /// </summary>
    [Serializable]
    internal sealed class ChrRecordCopier : FSharpFunc<int,Unit>
    {
        public int[] Values;
        
        public String RecordName;
        
        [System.Diagnostics.DebuggerNonUserCode]
        internal ChrRecordCopier(int[] values,String recordName)
        {
            this.Values = values;
            this.RecordName = recordName;
        }
        
        public override Unit Invoke(int i)
        {
            SaveData.ChrRecordDict[RecordName][i] = Values[i];
            return null;
        }
    }
    /// <summary>
    /// Restores one saved record. Unknown names are ignored, and known ones are copied element by
    /// element rather than by replacing the array.
    /// </summary>
    [Serializable]
    internal sealed class RestoreChrRecord : FSharpFunc<Tuple<String,int[]>,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal RestoreChrRecord()
        {
        }
        
        public override Unit Invoke(Tuple<String,int[]> tupledArg)
        {
            String x = tupledArg.Item1;
            int[] y = tupledArg.Item2;
            if(SaveData.ChrRecordDict.ContainsKey(x))
            {
                Utils.forDo(y.Length, new ChrRecordCopier(y,x));
                return null;
            }
            else
            {
                return null;
            }
        }
    }
    [Serializable]
    internal sealed class BoxKeyInput : FSharpFunc<Tuple<GameInput.InputType,KeyCode>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxKeyInput()
        {
        }
        
        public override System.Object Invoke(Tuple<GameInput.InputType,KeyCode> value)
        {
            return value;
        }
    }
    [Serializable]
    internal sealed class BoxGamepadInput : FSharpFunc<Tuple<GameInput.InputType,String>,System.Object>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BoxGamepadInput()
        {
        }
        
        public override System.Object Invoke(Tuple<GameInput.InputType,String> value)
        {
            return value;
        }
    }
    /// <summary>
    /// Sets the keyboard binding for one input type by indexer, adding the type when it is absent.
    /// </summary>
    [Serializable]
    internal sealed class SetKeyInput : FSharpFunc<Tuple<GameInput.InputType,KeyCode>,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SetKeyInput()
        {
        }
        
        public override Unit Invoke(Tuple<GameInput.InputType,KeyCode> tupledArg)
        {
            var inputType = tupledArg.Item1;
            var keyCode = tupledArg.Item2;
            GameInput.KeyInputDict[inputType] = (keyCode);
            return null;
        }
    }
    /// <summary>
    /// Sets the gamepad binding string for one input type by indexer, adding the type when it is
    /// absent.
    /// </summary>
    [Serializable]
    internal sealed class SetGamepadInput : FSharpFunc<Tuple<GameInput.InputType,String>,Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SetGamepadInput()
        {
        }
        
        public override Unit Invoke(Tuple<GameInput.InputType,String> tupledArg)
        {
            var inputType = tupledArg.Item1;
            var button = tupledArg.Item2;
            GameInput.GamepadInputDict[inputType] = (button);
            return null;
        }
    }
    
    [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class IdxHelper
    {
        /// <summary>
        /// Starts at 0 for each new helper. The readers create one helper per split array, as
        /// setPublicObj does with optIdx, because sharing a cursor across two arrays would skip
        /// their entries.
        /// </summary>
        internal int Index;
        /// <summary>
        /// The next position: each read gives Index and moves it on by one, from 0.
        /// </summary>
        public int value { get { return Index++; } }
    }

}
}
