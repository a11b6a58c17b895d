/*
 * Builds and resets a run's save state. It derives a new character's attacks, hit points and start
 * values, prices body building, bone repair, recasting and salvage, and rolls loot into
 * SaveData.OutBoxObjs. It also generates the run's list of maps with their battles, boxes and
 * events. Nearly every method reads or writes the static SaveData, reads tuning tables from
 * DistanceLimits, and shifts its numbers by hero-buff values. A new run goes through crudSaveData,
 * then clean, then setInitRscByBlood, which ends with setMaps. chrPlus relies on atkInfo, and the
 * attack-upgrade helpers rely on newAtkAni to find an attack the character does not already own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using AtkKey = System.Tuple<string, Microsoft.FSharp.Core.FSharpOption<string>>;

namespace Pumpkin
{
  public static partial class SaveDataFunc
  {
    /// <summary>
    /// Passes only attacks in the ordinary pool: crit value from about zero up to 0.9 (the -0.0001
    /// bound admits zero and float values just below it), inspire chance below 0.5, crystal value
    /// below 1, and no second name. atkInfo and newAtkAni both draw from this pool.
    /// </summary>
    public static bool normalKeyFilter(AtkPlus x)
    {
      return x.critValue >= -0.0001f && x.critValue <= 0.9f && x.inspireChcValue < 0.5f && x.crystalValue < 1 && FSharpOption<string>.get_IsNone(x.nameTuple.Item2);
    }

    /// <summary>
    /// Returns the starting attack list for the named character and the key of its inspire attack.
    /// The list holds AtkCnt ordinary attacks followed by one extra last attack.
    /// </summary>
    public static Tuple<AtkKey[], string> atkInfo(string name)
    {
      AtkPlus[] array = Utils.toArray<AtkPlus>().Invoke(AtkPlusMod.AiAtksDict[name].Values);
      // Ordinary pool for the first AtkCnt slots, minus any animation listed in DisableAnis.
      AtkKey[] array2 = array
        .Where(normalKeyFilter)
        .Select(x => x.nameTuple)
        .Where(x => !DistanceLimits.DisableAnis.Any(y => string.Equals(x.Item1, y)))
        .ToArray();
      // Candidates for the last slot: crit below 0.9, and either a second name other than the one
      // string shown, or no second name with a crystal value of at least 1.
      AtkKey[] array4 = array
        .Where(x => x.critValue < 0.9f)
        .Where(x => FSharpOption<string>.get_IsSome(x.nameTuple.Item2) ? !string.Equals(x.nameTuple.Item2.Value, "坚韧") : x.crystalValue >= 1)
        .Select(x => x.nameTuple)
        .ToArray();
      Utils.shuffle<AtkKey>(array2);
      Utils.shuffle<AtkKey>(array4);
      // Reshuffles up to 10 times so that at least one of the first AtkCnt attacks has a CheckAll
      // event of type RH. The loop breaks before reshuffling, so the order that passed the test is
      // the one kept. After 10 misses the last shuffle is used anyway.
      for (int i = 0; i < 10; i++)
      {
        // op_DotDotGreater(n, f) builds [f(0) … f(n-1)], so this takes the first AtkCnt entries
        // and needs array2 to hold at least that many.
        AtkKey[] firstAtks = Utils.op_DotDotGreater<AtkKey>(DistanceLimits.AtkCnt, Fn<int, AtkKey>(index => array2[index]));
        bool hasRhCheck = firstAtks.Any(x => AniEvtMod.Dict[x.Item1].Events.Any(aniEvt => aniEvt is AnimationEvent.CheckAll && ((AnimationEvent.CheckAll)aniEvt).item3 == CheckTyp.RH));
        if (hasRhCheck)
        {
          break;
        }
        Utils.shuffle<AtkKey>(array2);
      }
      // Gives each chosen attack a sort key of 0 or 1 and orders by it. OrderBy is stable, so the
      // shuffled order is kept inside each group. Key 0 goes to attacks missing from AtkTagDict
      // and to attacks whose speed tag is Spd with item 1 or 2. Key 1 goes to attacks that have a
      // tag with Tag 5 and to all others.
      AtkKey[] array6 = Utils.op_DotDotGreater<AtkKey>(DistanceLimits.AtkCnt, Fn<int, AtkKey>(index => array2[index]))
        .Select(x =>
        {
          int flag2;
          // An attack with no tag entry is logged and placed in the first group rather than making
          // the lookup below throw.
          if (!AtkPlusMod.AtkTagDict.ContainsKey(x.Item1))
          {
            string s = x.Item1;
            string s2 = "AtkPlusMod.AtkTagDict.ContainsKey a|>not:::";
            string s3 = s;
            Utils.dLog1(s2, s3);
            flag2 = 0;
          }
          else if (AtkPlusMod.AtkTagDict[x.Item1].Any(_arg2 => _arg2.Tag == 5))
          {
            flag2 = 1;
          }
          else
          {
            Tuple<AtkTag, float, float> tuple = AtkPlusMod.AtkTagSpdDict[name][x.Item1];
            AtkTag atkTag = tuple.Item1;
            AtkTag.Spd spd = atkTag as AtkTag.Spd;
            if (spd != null && (spd.item == 1 || spd.item == 2))
            {
              flag2 = 0;
            }
            else
            {
              flag2 = 1;
            }
          }
          return new Tuple<AtkKey, int>(new AtkKey(x.Item1, x.Item2), flag2);
        })
        .OrderBy(x => x.Item2)
        .Select(x => x.Item1)
        .ToArray();
      // The last attack is the first shuffled candidate, or the last entry of array2 when there
      // are no candidates.
      AtkKey lastAtk = (array4.Length == 0) ? Utils.LastElement<AtkKey>(array2) : array4[0];
      // The inspire attack is searched in the unfiltered array, because normalKeyFilter drops
      // anything with inspire chance of 0.5 or more. Without one, the second-to-last pool entry is
      // used, which needs at least two entries.
      AtkPlus inspireAtk = array.FirstOrDefault(x => x.inspireChcValue > 0.5f);
      string lastKey = (inspireAtk != null) ? inspireAtk.nameTuple.Item1 : array2[array2.Length - 2].Item1;
      // addFoot appends lastAtk after the AtkCnt picks, so it sits at index AtkCnt. newAtkInfo and
      // magicBallAtkInfo treat that index as the special last slot.
      return new Tuple<AtkKey[], string>(Utils.addFoot<AtkKey>(lastAtk, array6), lastKey);
    }

    /// <summary>
    /// Builds a fresh ChrPlus at full health from base stats and body gifts.
    /// </summary>
    public static ChrPlus chrPlus(string name, BodyGift[] gifts)
    {
      int num = (int)ChrDataMod.chrBase(name).attributeMap[Attr.HpMax];
      // Max HP is the base HpMax scaled by the herb gift fraction, then truncated. Example: base
      // 100 with a 0.2 gift gives 120.
      float f = (float)num * (1f + DistanceLimits.bodyGiftFlt(gifts, BodyGift.Herb_HpMax));

      int hpMax = (int)f;
      int init = DistanceLimits.bodyGiftInt(gifts, BodyGift.Herb_InitExp);
      // Starting decay is InitDecomp plus the Herb_InitDecay gift amount.
      int num2 = DistanceLimits.InitDecomp + DistanceLimits.bodyGiftInt(gifts, BodyGift.Herb_InitDecay);
      int num3 = 0;
      // The CrudDay buff stat maps 0 to 0, 1 to -1, and any other value to +1.
      int num4 = SaveData.heroBuffStat(HeroBuff.CrudDay);
      int num5;
      if (num4 == 0)
      {
        num5 = 0;
      }
      else if (num4 == 1)
      {
        num5 = -1;
      }
      else
      {
        num5 = 1;
      }

      int crudDay = num3 + num5;
      var atkInfo = SaveDataFunc.atkInfo(name);
      string lastKey = atkInfo.Item2;

      var atks = atkInfo.Item1;
      // One starting level per attack, all 0.
      int[] initAtkLvs = Utils.op_DotDotGreater<int>(atks.Length, Fn<int, int>(_arg1 => 0));
      // With the Heart_InitAtkLv gift, slot 0 gets the gift's level and the shuffle moves it to a
      // random slot, which may be the last one.
      if (gifts.Any(y => y == BodyGift.Heart_InitAtkLv))
      {
        initAtkLvs[0] = DistanceLimits.BodyGiftDict[BodyGift.Heart_InitAtkLv].intVal;
        Utils.shuffle<int>(initAtkLvs);
      }
      Tuple<AtkKey, int>[] atkList = Utils.zip<AtkKey, int>().Invoke(atks).Invoke(initAtkLvs);
      // hpMax is passed as both current and max HP, so the character starts unhurt.
      return new ChrPlus(name, atkList, lastKey, hpMax, hpMax, false, num2, new List<int>(), init, 0, 0, 0, crudDay, gifts, 0);
    }

    /// <summary>
    /// Returns the bone count needed to repair bone damage at level lv, and a second cost value.
    /// </summary>
    public static Tuple<int, int> boneRepairInfo(int lv)
    {
      int num;
      int num2;
      // The bone need is 4 up to the second entry of BoneDmgedLvs and 6 above it, plus the
      // RepairBoneNeed buff.
      if (lv <= DistanceLimits.BoneDmgedLvs[1])
      {
        num = 4;
      }
      else
      {
        num = 6;
      }
      int num3 = num + SaveData.heroBuffInt(HeroBuff.RepairBoneNeed);
      // The second value is 1 below the top damage level and 2 at or above it.
      if (lv < Utils.LastElement<int>(DistanceLimits.BoneDmgedLvs))
      {
        num2 = 1;
      }
      else
      {
        num2 = 2;
      }
      int num4 = num2;
      int item;
      int num5 = SaveData.heroBuffStat(HeroBuff.RepairDay);
      // A RepairDay stat of -1 adds one to that value and a stat of 1 sets it to 0. Example: a
      // top-level bone with stat -1 gives 3.
      if (num5 == -1)
      {
        item = num4 + 1;
      }
      else if (num5 == 1)
      {
        item = 0;
      }
      else
      {
        item = num4;
      }
      return new Tuple<int, int>(num3, item);
    }

    /// <summary>
    /// Meat needed to build a body: MeatConsume plus the CrudMeatNeed buff.
    /// </summary>
    public static int meatConsume()
    {
      return DistanceLimits.MeatConsume + SaveData.heroBuffInt(HeroBuff.CrudMeatNeed);
    }

    /// <summary>
    /// Bones needed to build a body or a skeleton: BoneConsume plus the SkeletonBoneNeed buff.
    /// </summary>
    public static int boneConsume()
    {
      return DistanceLimits.BoneConsume + SaveData.heroBuffInt(HeroBuff.SkeletonBoneNeed);
    }

    /// <summary>
    /// True when a new body cannot be built. That happens when meat plus the pending meatAdd falls
    /// short of meatConsume, or when no bone stack reaches boneConsume and there are no skeletons.
    /// </summary>
    public static bool cantCrudNewChr(int meatAdd)
    {
      bool flag = meatAdd + SaveData.BaseRscDict[BaseRsc.Meat] < SaveDataFunc.meatConsume();
      // TrueForAll returns true on an empty Bones list, so no bones plus no skeletons counts as
      // blocked.
      bool flag2 = SaveData.Bones.TrueForAll(_arg1 => _arg1.Item2 < SaveDataFunc.boneConsume()) && SaveData.Skeletons.Count == 0;
      return flag || flag2;
    }

    /// <summary>
    /// Iron gained by breaking equipment: 2 at stat 0, 4 at stat 1, and 1 for any other stat.
    /// </summary>
    public static int equipBreakIronAdd()
    {
      int num = SaveData.heroBuffStat(HeroBuff.MeltEquipIron);
      if (num != 0)
      {
        if (num != 1)
        {
          return 2 / 2;
        }
        return 2 * 2;
      }
      return 2;
    }

    /// <summary>
    /// Iron cost of a recast: 2 plus the sum of 2+k for k from 0 to recastTimes-1.
    /// </summary>
    public static int recastIronConsume(int recastTimes)
    {
      int[] arr = Utils.op_DotDotGreater<int>(recastTimes, Fn<int, int>(_arg1 => 2 + _arg1));
      // Example: recastTimes 3 gives 2 + 2 + 3 + 4 = 11. recastTimes 0 gives 2.
      int num = arr.Aggregate(2, (x, y) => x + y);
      int num2 = SaveData.heroBuffStat(HeroBuff.RecastEquipIron);
      // Stat 1 halves the sum with integer division (11 becomes 5). Any other nonzero stat doubles
      // it.
      if (num2 != 0)
      {
        if (num2 != 1)
        {
          return num * 2;
        }
        return num / 2;
      }
      return num;
    }

    /// <summary>
    /// Gift level for the named character. It counts how many GiftProcess thresholds the saved
    /// progress has reached, assuming the thresholds ascend.
    /// </summary>
    public static int giftLv(bool isHeroBuff, string name)
    {
      // The index of the first threshold above the progress is the number already reached.
      // Example: thresholds {10, 30, 60} with progress 30 give 2. If none is above, all are
      // reached and the level is the full length.
      int num = Array.FindIndex(DistanceLimits.GiftProcess, x => x > SaveData.GiftProcDict[name]);
      int num2 = (num < 0) ? DistanceLimits.GiftProcess.Length : num;
      int num3;
      if (isHeroBuff)
      {
        // Only the hero-buff variant adds the BoneMemory buff.
        num3 = num2 + SaveData.heroBuffInt(HeroBuff.BoneMemory);
      }
      else
      {
        num3 = num2;
      }
      int num4 = num3;
      int paramInt = num4;
      // The result is kept between 0 and this character's gift count.
      return Utils.clamp<int>(0, DistanceLimits.GiftCntDict[name], paramInt);
    }

    /// <summary>
    /// Decides which carried box items survive a return. The chance is lower when isEmer is set,
    /// and a Stone in the box raises it.
    /// </summary>
    public static void accountItemBack(bool isEmer)
    {
      // A TeleportDef stat of -1 drops everything and a stat of 1 keeps everything. Other stats
      // roll per stack.
      int num = SaveData.heroBuffStat(HeroBuff.TeleportDef);
      if (num == -1)
      {
        SaveData.BoxObjs.Clear();
        return;
      }
      if (num == 1)
      {
        return;
      }
      // The Stone stack is found by equality with a freshly built Stone box.
      int stoneIdx = SaveData.BoxObjs.FindIndex(_arg1 => _arg1.Item1.Equals(BoxObj.NewBaseRscBox(BaseRsc.Stone)));
      float a = (isEmer) ? 0.3f : 0.7f;
      // Each stack is kept with chance 0.3 (emergency) or 0.7, raised by 1 when a Stone is
      // present.
      float a2 = a + ((stoneIdx < 0) ? 0f : 1f);
      if (stoneIdx >= 0)
      {
        Tuple<BoxObj, int> stone = SaveData.BoxObjs[stoneIdx];
        BoxObj item = stone.Item1;
        int item2 = stone.Item2;
        // One Stone is used up before the roll. Its stack is removed at count 1, otherwise
        // decremented, and any remaining stones roll like every other stack.
        if (item2 == 1)
        {
          SaveData.BoxObjs.RemoveAt(stoneIdx);
        }
        else
        {
          SaveData.BoxObjs[stoneIdx] = new Tuple<BoxObj, int>(item, item2 - 1);
        }
      }
      // Survivors are gathered into a separate list and copied back, because BoxObjs cannot be
      // modified while it is being enumerated.
      List<Tuple<BoxObj, int>> list2 = new List<Tuple<BoxObj, int>>();
      foreach (Tuple<BoxObj, int> x in SaveData.BoxObjs)
      {
        if (Utils.chc(a2))
        {
          list2.Add(x);
        }
      }
      SaveData.BoxObjs.Clear();
      SaveData.BoxObjs.AddRange(list2);
    }

    public static Tuple<int, int> bodySalvageInfo(int decomp, int boneLv)
    {
      // Meat: (1 - decomp/100) * MeatConsume * 0.8, at least 1. Example: decomp 25 and MeatConsume
      // 10 give 6.
      int item = (int)((1f - (float)decomp * (1f / 100f)) * (float)DistanceLimits.MeatConsume * 0.8f);
      // The floor of 1 applies before the RecyclingMeat buff, so a negative buff could still bring
      // the result below 1.
      int num = 1;
      int num2 = item;
      int num3;
      if (num < num2)
      {
        num3 = num2;
      }
      else
      {
        num3 = num;
      }
      int num4 = num3;
      int item2 = num4;
      // Bone: (1 - boneLv/top level) * 0.8 * BoneConsume, at least 1. Example: level 2 of 4 with
      // BoneConsume 5 gives 2.
      int num5 = (int)((1f - (float)boneLv / (float)Utils.LastElement<int>(DistanceLimits.BoneDmgedLvs)) * 0.8f * (float)DistanceLimits.BoneConsume);
      int num6 = 1;
      int num7 = num5;
      int num8;
      if (num6 < num7)
      {
        num8 = num7;
      }
      else
      {
        num8 = num6;
      }
      int num9 = num8;
      // Returns (meat, bone). Meat is scaled by 1 plus the RecyclingMeat fraction and truncated,
      // and bone gets RecyclingBone added.
      return new Tuple<int, int>((int)((float)item2 * (1f + SaveData.heroBuffFlt(HeroBuff.RecyclingMeat))), num9 + SaveData.heroBuffInt(HeroBuff.RecyclingBone));
    }

    /// <summary>
    /// Breaks the character at idx into resources and removes it from the party.
    /// </summary>
    public static void salvageChr(int idx)
    {
      ChrPlus chrPlus = SaveData.ChrPluss[idx];
      var tuple = SaveDataFunc.bodySalvageInfo(chrPlus.DecompValue, chrPlus.BoneDamageLevel);
      // Item2 of the salvage tuple is bone, which goes to BoneDust. Item1 is meat, which goes to
      // Meat below RottenMeatDiff and to RottenMeat from that difficulty up.
      int item = tuple.Item2;
      int item2 = tuple.Item1;
      BaseRsc index = (SaveData.Difficulty < DistanceLimits.RottenMeatDiff) ? BaseRsc.Meat : BaseRsc.RottenMeat;
      SaveData.BaseRscDict[index] += item2;
      SaveData.BaseRscDict[BaseRsc.BoneDust] += item;
      // The count runs before RemoveAt, so a result of 1 means this is the last character of that
      // name, and only then is its template removed.
      if (SaveData.ChrPluss.Count(x => string.Equals(x.ChrName, chrPlus.ChrName)) == 1)
      {
        ChrObjs.removeChrTmplt(chrPlus.ChrName);
      }
      SaveData.ChrPluss.RemoveAt(idx);
    }

    /// <summary>
    /// Replaces OutBoxObjs with the drop from a killed enemy.
    /// </summary>
    public static void addMeatBoneEye(string tarName)
    {
      // "mummy2" and "scout2" drop as "mummy" and "scout".
      string text = (string.Equals(tarName, "mummy2")) ? "mummy" : ((string.Equals(tarName, "scout2")) ? "scout" : tarName);
      List<Tuple<BoxObj, int>> list = new List<Tuple<BoxObj, int>>();
      if (DistanceLimits.isGoldMan(text))
      {
        // rdmInt's upper bound is exclusive here, as elsewhere, so a gold man drops 1 to 5 gold
        // and nothing else.
        list.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Gold), Utils.rdmInt(1, 6)));
      }
      else
      {
        int num = SaveData.heroBuffInt(HeroBuff.GainMeat);
        // Below RottenMeatDiff the drop is 2 to 3 meat plus GainMeat. From that difficulty up it
        // is both rotten meat and meat, with upper bounds taken from MeatConsume.
        if (SaveData.Difficulty < DistanceLimits.RottenMeatDiff)
        {
          list.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Meat), Utils.rdmInt(2 + num, 4 + num)));
        }
        else
        {
          list.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.RottenMeat), Utils.rdmInt(1 + num, DistanceLimits.MeatConsume / 4 + num)));
          list.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Meat), Utils.rdmInt(1 + num, DistanceLimits.MeatConsume / 3 + num)));
        }
        int num2 = SaveData.heroBuffInt(HeroBuff.GainCrystal);
        list.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox((SaveData.Difficulty < DistanceLimits.RoughCrystalDiff) ? BaseRsc.Crystal : BaseRsc.RoughCrystal), Utils.rdmInt(1 + num2, 2 + num2)));
        int num3 = SaveData.heroBuffInt(HeroBuff.GainBone);
        // Bone count runs from 1 to 2 for a mummy and from 1 to 3 for others, both shifted by
        // GainBone.
        int num4 = Utils.rdmInt(1 + num3, ((text == "mummy") ? 3 : 4) + num3);
        // Names listed in GiftCntDict drop a named bone stack and may drop a skull. Other names
        // drop bone dust with 1 to 2 extra.
        bool flag = DistanceLimits.GiftCntDict.Keys.Any(y => string.Equals(text, y));
        list.Add((!flag) ? new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.BoneDust), num4 + Utils.rdmInt(1, 3)) : new Tuple<BoxObj, int>(BoxObj.NewBone(text), num4));
        // The expression adds 1 to the GainEye stat, so stat -1 gives eye chance 0, stat 0 gives
        // 0.5, and any other stat gives 1.0.
        if (Utils.chc((SaveData.heroBuffStat(HeroBuff.GainEye) - -1 != 0) ? ((1 != SaveData.heroBuffStat(HeroBuff.GainEye) - -1) ? 1.0f : 0.5f) : 0.0f))
        {
          list.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Eye), 1));
        }
        // Blood runs from 0 to Difficulty+5.
        list.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Blood), Utils.rdmInt(0, SaveData.Difficulty + 5 + 1)));
        if (Utils.chc(0.15f))
        {
          list.Add(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Heart), 1));
        }
        if (flag && Utils.chc(0.8f))
        {
          list.Add(new Tuple<BoxObj, int>(BoxObj.NewSkull(text), 1));
        }
      }
      SaveData.OutBoxObjs.Clear();
      // Zero-count entries, such as a blood roll of 0, are left out.
      SaveData.OutBoxObjs.AddRange(list.Where(_arg1 => _arg1.Item2 != 0));
    }

    /// <summary>
    /// Tower-mode drop. A goat leaves OutBoxObjs empty. Otherwise it gives 1 to 3 crystals, a 50%
    /// chance of one eye, and 2 HeroSoul from a boss.
    /// </summary>
    public static void addMeatBoneEyeTower(string tarName)
    {
      SaveData.OutBoxObjs.Clear();
      if (string.Equals(tarName, "goat"))
      {
        return;
      }
      Tuple<BoxObj, int>[] source = new Tuple<BoxObj, int>[] { new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Crystal), Utils.rdmInt(1, 4)) };
      Tuple<BoxObj, int>[] source3;
      if (Utils.chc(0.5f))
      {
        source3 = Utils.addFoot<Tuple<BoxObj, int>>(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Eye), 1), source);
      }
      else
      {
        source3 = source;
      }
      Tuple<BoxObj, int>[] array;
      if (DistanceLimits.isBoss(tarName))
      {
        array = Utils.addFoot<Tuple<BoxObj, int>>(new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.HeroSoul), 2), source3);
      }
      else
      {
        array = source3;
      }
      SaveData.OutBoxObjs.AddRange(array);
    }

    /// <summary>
    /// Fixed tutorial map in the "hall" scene at level 0, with all four flags true: an empty room,
    /// two battles, then a box with a random equip of type 0 to 3 and basic resources.
    /// </summary>
    public static MapInfo tutMap()
    {
      Tuple<BoxObj, int>[] array = new Tuple<BoxObj, int>[]
      {
        new Tuple<BoxObj, int>(BoxObj.NewEquip(Icon.rdmEquip(Utils.rdmInt(0, 4))), 0),
        new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Iron), 3),
        new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Potion), 2),
        new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Gold), 1),
        new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Herb), 1)
      };
      return new MapInfo(Utils.op_DotDotGreater<bool>(4, Fn<int, bool>(_arg1 => true)), "hall", 0, new RoomObj[]
      {
        RoomObj.RoomEmpty,
        RoomObj.NewRoomBattle("knightSword"),
        RoomObj.NewRoomBattle("knightSword"),
        RoomObj.NewRoomBox(array)
      });
    }

    /// <summary>
    /// Replaces SaveData.Maps with one fixed graveyard map: vases, a box, a crystal chair, seven
    /// lockers, an altar and one battle.
    /// </summary>
    public static void _setMaps()
    {
      Tuple<BoxObj, int>[] array = new Tuple<BoxObj, int>[]
      {
        new Tuple<BoxObj, int>(BoxObj.NewEquip(Icon.rdmEquip(3)), 1),
        new Tuple<BoxObj, int>(BoxObj.NewEquip(Icon.rdmEquip(1)), 1),
        new Tuple<BoxObj, int>(BoxObj.NewEquip(Icon.rdmEquip(0)), 1),
        new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Iron), 3),
        new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Potion), 2)
      };
      RoomObj[] rooms = new RoomObj[]
      {
        RoomObj.NewRoomEvt(GameEvent.Vase),
        RoomObj.NewRoomEvt(GameEvent.Vase),
        RoomObj.NewRoomEvt(GameEvent.Vase),
        RoomObj.NewRoomBox(array),
        RoomObj.NewRoomEvt(GameEvent.CrystalChair),
        RoomObj.NewRoomEvt(GameEvent.Locker),
        RoomObj.NewRoomEvt(GameEvent.Locker),
        RoomObj.NewRoomEvt(GameEvent.Locker),
        RoomObj.NewRoomEvt(GameEvent.Locker),
        RoomObj.NewRoomEvt(GameEvent.Locker),
        RoomObj.NewRoomEvt(GameEvent.Locker),
        RoomObj.NewRoomEvt(GameEvent.Locker),
        RoomObj.NewRoomEvt(GameEvent.ConnectAltar),
        RoomObj.NewRoomBattle("knightA0")
      };
      MapInfo mapInfo = new MapInfo(Utils.op_DotDotGreater<bool>(4, Fn<int, bool>(_arg1 => true)), "graveyard", 0, rooms);
      SaveData.Maps = new MapInfo[] { mapInfo };
    }

    /// <summary>
    /// Weighted event table read from Bootstrap.GameTables. setMaps passes the float weights to
    /// WeightedIndex.
    /// </summary>
    internal static Tuple<GameEvent, float>[] BaseEvtChcs
    {
      get
      {
        return global::Bootstrap.GameTables.BaseEvtChcs;
      }
    }

    internal static Tuple<GameEvent, float>[] BaseBossEvtChcs
    {
      get
      {
        return global::Bootstrap.GameTables.BaseBossEvtChcs;
      }
    }

    public static Tuple<GameEvent, float>[] SmallEvtChcs
    {
      get
      {
        return global::Bootstrap.GameTables.SmallEvtChcs;
      }
    }

    /// <summary>
    /// Builds every map for the run. Each map gets a scene, a level, rooms and four flags.
    /// </summary>
    public static void setMaps()
    {
      Tuple<int, float[]> tuple;
      if (SaveData.ChrPluss.Count > 0)
      {
        // Levels are capped at 2 and counted per level to weight the map levels.
        int[] array = Utils.toArray<int>().Invoke(SaveData.ChrPluss.Select(x => Math.Min(2, x.Level)));
        int item = array.Max();
        float[] item2;
        int num = array.Count(_arg1 => _arg1 == 0);
        int num2 = array.Count(_arg2 => _arg2 == 1);
        int num3 = array.Count(_arg3 => _arg3 == 2);
        // With every character at level 0, maps can only be level 0. Otherwise levels 0 and 1 get
        // weight at least 1, and level 2 keeps its raw count unless someone is at level 1.
        // Examples: levels {0,2,2} give {1,1,2}, {1,1} gives {1,2,1}, and {2} gives {1,1,1}.
        if (item == 0)
        {
          item2 = new float[] { 1f };
        }
        else
        {
          int[] array2 = new int[3];
          array2[0] = Math.Max(1, num);
          array2[1] = Math.Max(1, num2);
          array2[2] = (num2 > 0) ? Math.Max(1, num3) : num3;
          item2 = array2.Select(value => (float)value).ToArray();
        }
        tuple = new Tuple<int, float[]>(item, item2);
      }
      else
      {
        // With no characters, every map is level 0.
        tuple = new Tuple<int, float[]>(0, new float[] { 1f });
      }
      float[] item6 = tuple.Item2;
      // Every scene in ScenesNoLast appears once, plus 1 random extra from caveRoomDiff up (where
      // caveRoom is added later) or 2 below it. Each one draws a weighted level.
      string[] array3 = (string[])DistanceLimits.ScenesNoLast.Clone();
      int num10 = (SaveData.Difficulty >= DistanceLimits.caveRoomDiff) ? 1 : 2;
      string[] scenes = Utils.op_DotDotGreater<string>(num10, Fn<int, string>(_arg1 => Utils.rdmEle<string>(DistanceLimits.ScenesNoLast)));
      Tuple<string, int>[] array4 = Utils.op_PlusPlus<string>(array3, scenes).Select(x => new Tuple<string, int>(x, Utils.WeightedIndex(item6))).ToArray();
      // At least one map is forced to level 0.
      bool flag = array4.Any(_arg1 => _arg1.Item2 == 0);
      if (!flag)
      {
        int idx = Utils.rdmInt(0, array4.Length);
        array4[idx] = new Tuple<string, int>(array4[idx].Item1, 0);
      }
      // Undefeated bosses of this difficulty, in random order.
      string[] bosss = DistanceLimits.BossChrDict[SaveData.Difficulty].Where(x => !SaveData.BossDefeatedDict[x]).ToArray();
      Utils.shuffle<string>(bosss);
      int num11 = SaveData.bloodInfo(BloodObj.Day).Item2;
      // Bosses may appear only when the remaining days (the Day blood value minus DayCnt) exceed
      // BossShowTimeMin.
      bool flag2 = num11 - SaveData.DayCnt > DistanceLimits.BossShowTimeMin;
      bool flag3 = SaveData.Difficulty == DistanceLimits.LastDiff && SaveData.GoldDaggerProc < 2;
      // The gold man is possible only on the last difficulty with GoldDaggerProc below 2. It is
      // certain with fewer than 5 days left and 50% otherwise.
      bool isGoldMan = flag3 && (num11 - SaveData.DayCnt < 5 || Utils.chc(0.5f));
      bool flag6 = bosss.Length > 0 && flag2;
      if (flag6)
      {
        // If no map already matches a candidate boss's scene and level, the first map in the first
        // boss's scene takes that boss's level. This requires that scene to be in the list.
        bool[] array6 = array4.Select(t => bosss.Any(b => string.Equals(t.Item1, DistanceLimits.BossSceneDict[b]) && t.Item2 == DistanceLimits.BossLvDict[b])).ToArray();
        bool anyTrue = array6.Any(x => x);

        if (!anyTrue)
        {
          string item9 = bosss[0];
          string bossScene = DistanceLimits.BossSceneDict[item9];
          int num13 = Utils.findIndex<Tuple<string, int>>().Invoke(Fn<Tuple<string, int>, bool>(x => string.Equals(bossScene, x.Item1))).Invoke(array4);
          array4[num13] = new Tuple<string, int>(DistanceLimits.BossSceneDict[item9], DistanceLimits.BossLvDict[item9]);
        }
      }
      // Sorts by scene index times 1000 plus level, which groups maps by scene with levels
      // ascending. Example: scene 2 at level 1 sorts as 2001.
      Tuple<string, int>[] array7 = array4
        .Select(t => new Tuple<Tuple<string, int>, int>(new Tuple<string, int>(t.Item1, t.Item2), DistanceLimits.SceneIdxDict[t.Item1] * 1000 + t.Item2))
        .OrderBy(x => x.Item2)
        .Select(x => x.Item1)
        .ToArray();
      int? bossRoomIdx = null;
      if (flag6)
      {
        // One matching map is picked at random as the boss map. Its index stays valid below,
        // because caveRoom and hall2 are only appended after array7.
        Tuple<int, Tuple<string, int>>[] bossRooms = array7
          .Select((t, idx) => new Tuple<int, Tuple<string, int>>(idx, t))
          .Where(x => bosss.Any(b => string.Equals(x.Item2.Item1, DistanceLimits.BossSceneDict[b]) && x.Item2.Item2 == DistanceLimits.BossLvDict[b]))
          .ToArray();
        if (bossRooms.Length > 0)
        {
          Utils.shuffle<Tuple<int, Tuple<string, int>>>(bossRooms);
          bossRoomIdx = bossRooms[0].Item1;
        }
      }
      Tuple<string, int>[] array8;
      if (SaveData.Difficulty >= DistanceLimits.caveRoomDiff)
      {
        array8 = Utils.addFoot<Tuple<string, int>>(new Tuple<string, int>("caveRoom", Utils.WeightedIndex(item6)), array7);
      }
      else
      {
        array8 = array7;
      }
      // hall2 is always the final map, at the level hall2Lv gives for this difficulty.
      Tuple<string, int>[] allRooms = Utils.addFoot<Tuple<string, int>>(new Tuple<string, int>("hall2", DistanceLimits.hall2Lv(SaveData.Difficulty)), array8);
      string[][] enemyChrs = allRooms.Select(x => DistanceLimits.enemyChr(SaveData.Difficulty, x.Item1)).ToArray();
      SaveData.Maps = allRooms.Select((tupledArg, i) =>
      {
        string sceneName = tupledArg.Item1;
        int num14 = tupledArg.Item2;
        bool flag7 = bossRoomIdx.HasValue && i == bossRoomIdx.Value;
        bool isHall = string.Equals(sceneName, "hall2");
        string[] enmeid;
        if (flag7)
        {
          // The boss map's only battle is the scene's boss.
          enmeid = new string[] { DistanceLimits.SceneBossDict[sceneName] };
        }
        else if (!isHall && isGoldMan && num14 == 2)
        {
          // On non-hall level-2 maps, the gold man is added after the usual enemies: "gold1" when
          // GoldDaggerProc is 1, else "gold0".
          enmeid = Utils.addFoot<string>((SaveData.GoldDaggerProc == 1) ? "gold1" : "gold0", enemyChrs[i]);
        }
        else
        {
          enmeid = enemyChrs[i];
        }
        RoomObj[] boxRooms = BoxMod.splitBox(BoxMod.boxObjs(sceneName, num14)).Select(x => RoomObj.NewRoomBox(x)).ToArray();
        RoomObj[] btlRooms = enmeid.Select(x => RoomObj.NewRoomBattle(x)).ToArray();
        RoomObj[] enmes;
        if (isHall)
        {
          // The hall map has battles only. Its box rooms and events are not used.
          enmes = btlRooms;
        }
        else
        {
          Tuple<GameEvent, float>[] evtChcs = flag7 ? SaveDataFunc.BaseBossEvtChcs : SaveDataFunc.BaseEvtChcs;
          GameEvent evt = evtChcs[Utils.WeightedIndex(evtChcs.Select(x => x.Item2).ToArray())].Item1;
          // A second, different event is added with chance 0, 0.5 or 1 for map levels 0, 1 and 2+.
          float secondEvtChc = (num14 == 0) ? 0f : ((num14 == 1) ? 0.5f : 1f);
          GameEvent[] evts;
          if (Utils.chc(secondEvtChc))
          {
            Tuple<GameEvent, float>[] otherChcs = evtChcs.Where(x => x.Item1 != evt).ToArray();
            evts = new GameEvent[] { evt, otherChcs[Utils.WeightedIndex(otherChcs.Select(x => x.Item2).ToArray())].Item1 };
          }
          else
          {
            evts = new GameEvent[] { evt };
          }
          // Non-boss maps get a 25% chance of an extra small event.
          if (!flag7 && Utils.chc(0.25f))
          {
            evts = Utils.addFoot<GameEvent>(SaveDataFunc.SmallEvtChcs[Utils.WeightedIndex(SaveDataFunc.SmallEvtChcs.Select(x => x.Item2).ToArray())].Item1, evts);
          }
          // caveRoom always gets CrystalPile and Boiler, and 20% of the time a Fountain.
          if (string.Equals(sceneName, "caveRoom"))
          {
            evts = Utils.op_PlusPlus<GameEvent>(evts, new GameEvent[] { GameEvent.CrystalPile, GameEvent.Boiler });
            if (Utils.chc(0.2f))
            {
              evts = Utils.addFoot<GameEvent>(GameEvent.Fountain, evts);
            }
          }
          if (flag7)
          {
            // On the boss map the boss battle comes first, and its boxes and events follow in
            // random order.
            RoomObj[] otherRooms = Utils.op_PlusPlus<RoomObj>(boxRooms, evts.Select(x => RoomObj.NewRoomEvt(x)).ToArray());
            Utils.shuffle<RoomObj>(otherRooms);
            enmes = Utils.op_PlusPlus<RoomObj>(btlRooms, otherRooms);
          }
          else
          {
            RoomObj[] mixedRooms = Utils.op_PlusPlus<RoomObj>(boxRooms, btlRooms);
            Utils.shuffle<RoomObj>(mixedRooms);
            List<RoomObj> rArr = new List<RoomObj>(mixedRooms);
            FSharpFunc<RoomObj, bool> isBattle = Fn<RoomObj, bool>(r => r is RoomObj.RoomBattle);
            FSharpFunc<RoomObj, bool> isBox = Fn<RoomObj, bool>(r => r is RoomObj.RoomBox);
            // The position helpers rescan rArr on every call, because each inserted event shifts
            // later indices.
            Func<int> fstBtl = () => Utils.findIndex<RoomObj>().Invoke(isBattle).Invoke(rArr.ToArray());
            Func<int> sndBtl = () => Utils.findIndexPlus<RoomObj>(2, isBattle, rArr.ToArray());
            Func<int> lastBtl = () => Utils.findIndexDescending<RoomObj>(isBattle, rArr.ToArray());
            Func<int> fstBox = () => Utils.findIndex<RoomObj>().Invoke(isBox).Invoke(rArr.ToArray());
            Func<int> lastBox = () => Utils.findIndexDescending<RoomObj>(isBox, rArr.ToArray());
            foreach (GameEvent roomEvt in evts)
            {
              int minIdx;
              int maxIdx;
              switch (roomEvt)
              {
                // These events go after the first battle and no later than the last battle's
                // index, which puts them before that battle.
                case GameEvent.IronMaiden:
                case GameEvent.MagicBall:
                  minIdx = fstBtl() + 1;
                  maxIdx = lastBtl();
                  break;
                // These events go from the start up to the position findIndexPlus returns for 2
                // battles.
                case GameEvent.SandClock:
                case GameEvent.ConnectAltar:
                  minIdx = 0;
                  maxIdx = sndBtl();
                  break;
                case GameEvent.Locker:
                  // A Locker starts after a random box from the first to the last and never ends
                  // up after the final room, since maxIdx is Count-1.
                  minIdx = Utils.rdmInt(fstBox() + 1, lastBox() + 1);
                  maxIdx = rArr.Count - 1;
                  break;
                default:
                  minIdx = 0;
                  maxIdx = rArr.Count;
                  break;
              }
              // maxIdx+1 is used because rdmInt's upper bound is exclusive, which makes maxIdx
              // itself reachable.
              int insertIdx = Utils.rdmInt(minIdx, maxIdx + 1);
              rArr.Insert(insertIdx, RoomObj.NewRoomEvt(roomEvt));
            }
            enmes = rArr.ToArray();
          }
        }
        bool[] _rArr;
        int mapInfoStat = SaveData.heroBuffStat(HeroBuff.MapInfo);
        // With MapInfo stat 0, exactly one of the four flags is false, and on a boss or hall map
        // never the first. Stat 1 makes all four true, and any other stat makes all four false.
        if (mapInfoStat == 0)
        {
          if (flag7 || isHall)
          {
            bool[] tail = new bool[] { false, true, true };
            Utils.shuffle<bool>(tail);
            _rArr = Utils.addHead<bool>(true, tail);
          }
          else
          {
            _rArr = new bool[] { false, true, true, true };
            Utils.shuffle<bool>(_rArr);
          }
        }
        else if (mapInfoStat == 1)
        {
          _rArr = Utils.op_DotDotGreater<bool>(4, Fn<int, bool>(_arg4 => true));
        }
        else
        {
          _rArr = Utils.op_DotDotGreater<bool>(4, Fn<int, bool>(_arg5 => false));
        }
        // Every map starts with an empty room ahead of its generated rooms.
        return new MapInfo(_rArr,
          sceneName,
          num14,
          Utils.addHead<RoomObj>(RoomObj.RoomEmpty, enmes));
      }).ToArray();
    }

    public static int heroStatValueByRead()
    {
      // Reading raises the hero stat by a random amount from BookHeroStatAddMin up to but not
      // including the Max, capped at 100.
      int val = SaveData.HeroStatValue + Utils.rdmInt(DistanceLimits.BookHeroStatAddMin, DistanceLimits.BookHeroStatAddMax);
      return Math.Min(val, 100);
    }

    public static int heroStatValueByFight(int hpOrDecayZeroCnt)
    {
      // A fight lowers the stat by the base amount plus a penalty per character with HP or decay
      // at zero, floored at 0. Example: 50 - 5 - 2×3 = 39.
      int val = SaveData.HeroStatValue - DistanceLimits.HeroStatReduceBace - hpOrDecayZeroCnt * DistanceLimits.HeroStatReduceOnChrKilled;
      return Math.Max(val, 0);
    }

    /// <summary>
    /// Clears and may reroll the current hero buff, then applies its effect on the day count.
    /// </summary>
    public static void setHeroBuff()
    {
      int stat = SaveData.heroStat();
      SaveData.HeroBuffInfo = null;
      // While the ReadBook tutorial flag is set, no buff is given and the day shift below is
      // skipped.
      if (SaveData.OtherTutDict[OtherTutTyp.ReadBook])
      {
        return;
      }
      // Hero stat 0 always gives a good buff and stat 1 gives one 25% of the time. Stat 4 always
      // gives a bad buff and stat 3 gives one 25% of the time.
      if (stat == 0 || (stat == 1 && Utils.chc(0.25f)))
      {
        SaveData.HeroBuffInfo = FSharpOption<Tuple<HeroBuff, bool>>.Some(new Tuple<HeroBuff, bool>(DistanceLimits.GoodHeroBuffs.rdm, true));
      }
      else if (stat == 4 || (stat == 3 && Utils.chc(0.25f)))
      {
        // On day 2 the bad picks leave out ActiveDay and CrudDay.
        Tuple<HeroBuff, float>[] badBuffs = (SaveData.DayCnt == 2)
          ? DistanceLimits.BadHeroBuffs.Where(x => x.Item1 != HeroBuff.ActiveDay && x.Item1 != HeroBuff.CrudDay).ToArray()
          : DistanceLimits.BadHeroBuffs;
        SaveData.HeroBuffInfo = FSharpOption<Tuple<HeroBuff, bool>>.Some(new Tuple<HeroBuff, bool>(Utils.ChcsObj<object>.FromWeightedPairs<HeroBuff>(badBuffs).rdm, false));
      }
      // This reads the buff just chosen, so a new ActiveDay buff moves DayCnt straight away, by -1
      // or +1.
      int num = SaveData.heroBuffStat(HeroBuff.ActiveDay);
      if (num == -1)
      {
        SaveData.DayCnt = SaveData.DayCnt - 1;
      }
      else if (num == 1)
      {
        SaveData.DayCnt = SaveData.DayCnt + 1;
      }
    }

    /// <summary>
    /// Rolls an event outcome from the hero stat: stat 0 gives +1 with 40%, stat 1 with 20%; stat 3
    /// gives -1 with 20%, stat 4 with 40%; otherwise 0.
    /// </summary>
    public static int evtStat()
    {
      int num = SaveData.heroStat();
      if (num == 0 && Utils.chc(0.4f))
      {
        return 1;
      }
      if (num == 1 && Utils.chc(0.2f))
      {
        return 1;
      }
      if (num == 3 && Utils.chc(0.2f))
      {
        return -1;
      }
      if (num == 4 && Utils.chc(0.4f))
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Trims OutBoxObjs to a random subset. Stat 1 keeps all, stat 0 keeps half but at least 1 (5
    /// items keep 2), and any other stat keeps a third rounded down.
    /// </summary>
    public static void forceOpen(int stat)
    {
      if (stat == 1)
      {
        return;
      }
      int num;
      if (stat != 0)
      {
        num = SaveData.OutBoxObjs.Count / 3;
      }
      else
      {
        int num2 = SaveData.OutBoxObjs.Count / 2;
        int num3 = 1;
        int num4 = num2;
        int num5;
        if (num3 < num4)
        {
          num5 = num4;
        }
        else
        {
          num5 = num3;
        }
        num = num5;
      }
      int val = num;
      Tuple<BoxObj, int>[] array = Utils.toArray<Tuple<BoxObj, int>>().Invoke(SaveData.OutBoxObjs);
      Utils.shuffle<Tuple<BoxObj, int>>(array);
      SaveData.OutBoxObjs.Clear();
      SaveData.OutBoxObjs.AddRange(Utils.op_DotDotGreater<Tuple<BoxObj, int>>(val, Fn<int, Tuple<BoxObj, int>>(index => array[index])));
    }

    public static void setPickaxeEvtEft(GameEvent evt, int stat)
    {
      // Uses up one pickaxe and replaces the drop list.
      SaveData.chgBoxBaseRscCnt(BaseRsc.Pickaxe, -1);
      SaveData.OutBoxObjs.Clear();
      Tuple<BoxObj, int>[] array;
      switch (evt)
      {
        case GameEvent.Mine1:
          {
            // Crystal runs from 6 to 9, with 3 more at stat 1 and halved at any other nonzero
            // stat.
            int crystalCnt = Utils.rdmInt(6, 10);
            BoxObj crystalBox = BoxObj.NewBaseRscBox(BaseRsc.Crystal);
            switch (stat)
            {
              case 0:
                array = new Tuple<BoxObj, int>[] { new Tuple<BoxObj, int>(crystalBox, crystalCnt) };
                break;
              case 1:
                array = new Tuple<BoxObj, int>[] { new Tuple<BoxObj, int>(crystalBox, crystalCnt + 3) };
                break;
              default:
                array = new Tuple<BoxObj, int>[] { new Tuple<BoxObj, int>(crystalBox, crystalCnt / 2) };
                break;
            }
            break;
          }
        case GameEvent.Cist:
          switch (stat)
          {
            case 0:
              array = new Tuple<BoxObj, int>[] { new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Gold), 5) };
              break;
            case 1:
              array = new Tuple<BoxObj, int>[] { new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Gold), 7) };
              break;
            default:
              array = new Tuple<BoxObj, int>[] { new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Gold), 2) };
              break;
          }
          break;
        case GameEvent.Vase:
          {
            string[] array2 = DistanceLimits.CanCrudChrDict[SaveData.Difficulty];
            string item = Utils.rdmEle<string>(array2);
            string item2 = Utils.rdmEle<string>(array2);
            // At stat 1 the count ranges move up by 2 and the skull and heart chances rise by 1.
            // At any other nonzero stat the ranges move down by 1 and the chances drop by 1.
            int rscMore = (stat == 0) ? 0 : ((stat == 1) ? 2 : -1);
            float normalChc = (stat == 0) ? 0f : ((stat == 1) ? 1f : -1f);
            array = new Tuple<BoxObj, int>[]
            {
              new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox((SaveData.Difficulty < DistanceLimits.RottenMeatDiff) ? BaseRsc.Meat : BaseRsc.RottenMeat), Utils.rdmInt(1 + rscMore, 8 + rscMore)),
              new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Eye), Utils.rdmInt(0 + rscMore, 5 + rscMore)),
              new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Blood), Utils.rdmInt(0 + rscMore, 5 + rscMore)),
              new Tuple<BoxObj, int>(BoxObj.NewBone(item), Utils.rdmInt(0 + rscMore, 5 + rscMore)),
              new Tuple<BoxObj, int>(BoxObj.NewSkull(item2), Utils.chc(0.25f + normalChc) ? 1 : 0),
              new Tuple<BoxObj, int>(BoxObj.NewBaseRscBox(BaseRsc.Heart), Utils.chc(0.25f + normalChc) ? 1 : 0)
            }.Where(_arg1 => _arg1.Item2 > 0).ToArray();
            // Entries whose count rolled 0 or less are left out.
            break;
          }
        default:
          // Any event other than Mine1, Cist or Vase throws.
          throw new MatchFailureException("E:\\VisualStudio\\Cyber\\Cyber\\SaveDataFunc.fs", 562, 18);
      }
      SaveData.OutBoxObjs.AddRange(array);
    }

    public static void setIronMaidenEft(int idx, ChrPlus chrPlus)
    {
      // Stores the slot and the HP before the change, so the effect can be read back from
      // EvtEffects later.
      SaveData.EvtEffects.Add(new Tuple<GameEvent, int[]>(GameEvent.IronMaiden, new int[]
      {
        idx,
        chrPlus.HpValue
      }));
      SettingValue[] array = DistanceLimits.EvtDict[GameEvent.IronMaiden];
      chrPlus.boneDmgLv = chrPlus.BoneDamageLevel + array[1].intVal;
      // Adds bone damage and heals a fraction of max HP, capped at max. Example: max 200, fraction
      // 0.3 and HP 100 give 160.
      chrPlus.hp = Math.Min(chrPlus.HpMaxValue, chrPlus.HpValue + (int)((float)chrPlus.HpMaxValue * array[0].fltVal));
    }

    public static void setTowerIronMaidenEft(bool isAddHp, ChrPlus chrPlus)
    {
      SettingValue[] array = DistanceLimits.EvtDict[GameEvent.TowerIronMaiden];
      if (!isAddHp)
      {
        // Without healing, bone damage is reset to 0 and HP loses the fraction in entry 3, never
        // dropping below 1. Example: 80 with 0.25 gives 60.
        chrPlus.boneDmgLv = 0;
        chrPlus.hp = Math.Max(1, (int)((float)chrPlus.HpValue * (1f - array[3].fltVal)));
        return;
      }
      chrPlus.boneDmgLv = chrPlus.BoneDamageLevel + array[1].intVal;
      chrPlus.hp = Math.Min(chrPlus.HpMaxValue, chrPlus.HpValue + (int)((float)chrPlus.HpMaxValue * array[0].fltVal));
    }

    public static void setSandClockEft()
    {
      // Stores 0 in story mode and TowerConnectAltarCnt in other modes. addKilledChr reads this
      // value: 0 adds nothing, 1 adds 0.2, and anything else subtracts 0.2.
      SaveData.EvtEffects.Add(new Tuple<GameEvent, int[]>(GameEvent.SandClock, new int[]
      {
        (SaveData.GameMode == 0) ? 0 : DistanceLimits.TowerConnectAltarCnt
      }));
    }

    /// <summary>
    /// Records a kill and its experience on the killer's body stat.
    /// </summary>
    public static void addKilledChr(BodyStat bodyStat, string tarName)
    {
      float a;
      if (SaveData.GameMode == 0)
      {
        // In mode 0, a killer above the current map's level earns nothing.
        if (bodyStat.ChrPlusData.Level > SaveData.Maps[SaveData.MapIdx].level)
        {
          a = 0f;
        }
        else
        {
          a = ChrDataMod.chrBase(tarName).expValue;
        }
      }
      else
      {
        float b = ChrDataMod.chrBase(tarName).expValue * DistanceLimits.TowerExpValue;
        if (bodyStat.ChrPlusData.Level > DistanceLimits.MapLv)
        {
          // In tower mode, each level above MapLv cuts TowerExpValueHighLv off the multiplier,
          // floored at 0. Example: base 10, 2 levels over, 0.2 each gives 6.
          float val = b * (1f - (float)(bodyStat.ChrPlusData.Level - DistanceLimits.MapLv) * DistanceLimits.TowerExpValueHighLv);
          a = Math.Max(0f, val);
        }
        else
        {
          a = b;
        }
      }
      int num;
      if (a < 0.01f)
      {
        num = 0;
      }
      else
      {
        float num2 = DistanceLimits.equipAttr(true, Attr.ExpGain);
        float num3;
        Tuple<GameEvent, int[]> tuple = SaveData.EvtEffects.FirstOrDefault(_arg1 => _arg1.Item1 == GameEvent.SandClock);

        if (tuple != null)
        {
          int[] item = tuple.Item2;
          float num4;
          if (item[0] == 0)
          {
            num4 = 0f;
          }
          else if (item[0] == 1)
          {
            num4 = 0.2f;
          }
          else
          {
            num4 = -0.2f;
          }
          SettingValue[] sandClockEft = DistanceLimits.EvtDict[GameEvent.SandClock];
          // A battle no longer than the SandClock time limit adds entry 1, and a longer one
          // subtracts entry 2. Either way the stored bonus is then added.
          if ((int)DistanceLimits.BtlTime <= sandClockEft[0].intVal)
          {
            num3 = sandClockEft[1].fltVal + num4;
          }
          else
          {
            num3 = -sandClockEft[2].fltVal + num4;
          }
        }
        else
        {
          num3 = 0f;
        }
        // Experience is the base times the ExpGain equipment value plus the sand-clock term,
        // truncated.
        float num6 = a * (num2 + num3);
        num = (int)num6;
      }
      int addExp = num;
      bodyStat.KilledList.Add(new Tuple<string, int, int>(tarName, addExp, (int)DistanceLimits.BtlTime));
    }

    public static void setConnectAltarEft()
    {
      // Same stored value as setSandClockEft, under ConnectAltar.
      SaveData.EvtEffects.Add(new Tuple<GameEvent, int[]>(GameEvent.ConnectAltar, new int[]
      {
        (SaveData.GameMode == 0) ? 0 : DistanceLimits.TowerConnectAltarCnt
      }));
    }

    internal static IDictionary<string, float> SpecAtksChcDict
    {
      get
      {
        return global::Bootstrap.GameTables.SpecAtksChcDict;
      }
    }

    /// <summary>
    /// Picks, by weight, an ordinary attack the character does not already own.
    /// </summary>
    internal static AtkKey newAtkAni(ChrPlus chrPlus)
    {
      AtkPlus[] array = Utils.toArray<AtkPlus>().Invoke(AtkPlusMod.AiAtksDict[chrPlus.ChrName].Values);
      // Owned keys are the attack list plus the inspire attack with a null second name, which is
      // how FSharpOption represents None, so the Equals test below matches plain keys.
      AtkKey[] array2 = Utils.addFoot<AtkKey>(new AtkKey(chrPlus.InspireAttack, null), chrPlus.AttackList.Select(_arg1 => _arg1.Item1).ToArray());
      Func<AnimationEvent, bool> isKickCheck = delegate (AnimationEvent aniEvt)
      {
        AnimationEvent.CheckAll checkAll = aniEvt as AnimationEvent.CheckAll;
        return checkAll != null && (checkAll.item3 == CheckTyp.LF || checkAll.item3 == CheckTyp.RF);
      };
      int num = array2.Select(_arg2 => AniEvtMod.isStab(_arg2.Item1) ? 1 : 0).Sum();
      int num2 = array2.Select(_arg3 => AniEvtMod.Dict[_arg3.Item1].Events.Any(isKickCheck) ? 1 : 0).Sum();
      float val;
      // Each stab already owned lowers the weight of new stabs: 0 owned gives 1, 1 gives 0.5, 2
      // gives 0.1, and 3 or more gives 0. Kicks, meaning LF or RF checks, follow the same scale.
      switch (num)
      {
        case 0:
          val = 1f;
          break;
        case 1:
          val = 0.5f;
          break;
        case 2:
          val = 0.1f;
          break;
        default:
          val = 0f;
          break;
      }
      float stabChc = val;
      float val2;
      switch (num2)
      {
        case 0:
          val2 = 1f;
          break;
        case 1:
          val2 = 0.5f;
          break;
        case 2:
          val2 = 0.1f;
          break;
        default:
          val2 = 0f;
          break;
      }
      float kickChc = val2;
      AtkKey[] newAtks = array
        .Where(normalKeyFilter)
        .Select(x => x.nameTuple)
        .Distinct()
        .Where(x => !array2.Any(y => string.Equals(x.Item1, y.Item1) && object.Equals(x.Item2, y.Item2)))
        .Where(x => !DistanceLimits.DisableAnis.Any(y => string.Equals(x.Item1, y)))
        .ToArray();
      float[] chcs = newAtks.Select(delegate (AtkKey x)
      {
        // A fixed weight from SpecAtksChcDict takes priority over the stab and kick weights.
        if (SaveDataFunc.SpecAtksChcDict.ContainsKey(x.Item1))
        {
          return SaveDataFunc.SpecAtksChcDict[x.Item1];
        }
        if (AniEvtMod.isStab(x.Item1))
        {
          return stabChc;
        }
        if (AniEvtMod.Dict[x.Item1].Events.Any(isKickCheck))
        {
          return kickChc;
        }
        return 1f;
      }).ToArray();
      return newAtks[Utils.WeightedIndex(chcs)];
    }

    /// <summary>
    /// Returns (slot, attack key, level) for a new or upgraded attack.
    /// </summary>
    public static Tuple<int, AtkKey, int> newAtkInfo(int mapLv, ChrPlus chrPlus)
    {
      float num;
      // The last slot is never upgraded past level 4. Below that, it gets a 25% chance of one more
      // level with the same attack.
      if (Utils.LastElement<Tuple<AtkKey, int>>(chrPlus.AttackList).Item2 == 4)
      {
        num = -1f;
      }
      else
      {
        num = 0.25f;
      }
      if (Utils.chc(num))
      {
        var atkAni2 = chrPlus.AttackList[DistanceLimits.AtkCnt];
        var atkInfo2 = atkAni2.Item1;
        var atkLv2 = atkAni2.Item2;
        return new Tuple<int, AtkKey, int>(DistanceLimits.AtkCnt, atkInfo2, atkLv2 + 1);
      }
      int num3;
      int num4 = chrPlus.Level;
      int num5 = mapLv;
      int num6;
      if (num4 < num5)
      {
        num6 = num4;
      }
      else
      {
        num6 = num5;
      }
      int num7 = num6;
      // The level comes from the lower of the character level and mapLv. 0 picks from {0,1,2}, 1
      // from {1,2,3} and 2 from {2,3,4}, with the highest at half weight. Any other value gives 3
      // or 4 evenly.
      switch (num7)
      {
        case 0:
          num3 = (new int[] { 0, 1, 2 })[Utils.WeightedIndex(new float[] { 1f, 1f, 0.5f })];
          break;
        default:
          if (num7 != 1)
          {
            if (num7 != 2)
            {
              if (Utils.chc(0.5f))
              {
                num3 = 3;
              }
              else
              {
                num3 = 4;
              }
            }
            else
            {
              num3 = (new int[] { 2, 3, 4 })[Utils.WeightedIndex(new float[] { 1f, 1f, 0.5f })];
            }
          }
          else
          {
            num3 = (new int[] { 1, 2, 3 })[Utils.WeightedIndex(new float[] { 1f, 1f, 0.5f })];
          }
          break;
      }
      int item = num3;
      // The new attack replaces a random slot below AtkCnt, so the last slot is kept.
      return new Tuple<int, AtkKey, int>(Utils.rdmInt(0, DistanceLimits.AtkCnt), SaveDataFunc.newAtkAni(chrPlus), item);
    }

    public static Tuple<int, AtkKey, int> magicBallAtkInfo(ChrPlus chrPlus, int stat)
    {
      // Stat -1 puts a new attack in a random ordinary slot and keeps that slot's level.
      if (stat == -1)
      {
        int num = Utils.rdmInt(0, DistanceLimits.AtkCnt);
        return new Tuple<int, AtkKey, int>(num, SaveDataFunc.newAtkAni(chrPlus), chrPlus.AttackList[num].Item2);
      }
      Tuple<AtkKey, int, int>[] indexedAtks = chrPlus.AttackList.Select((x, i) => new Tuple<AtkKey, int, int>(x.Item1, x.Item2, i)).ToArray();
      // Shuffling before the stable OrderBy breaks ties among the lowest-level slots at random.
      Utils.shuffle<Tuple<AtkKey, int, int>>(indexedAtks);
      int num2 = indexedAtks.OrderBy(x => x.Item2).First().Item3;
      int item4 = chrPlus.AttackList[num2].Item2;
      // If the lowest slot is the last one already at level 4, a random ordinary slot is used
      // instead.
      int num3 = (num2 == DistanceLimits.AtkCnt && item4 == 4) ? Utils.rdmInt(0, DistanceLimits.AtkCnt) : num2;
      Tuple<AtkKey, int> item3 = chrPlus.AttackList[num3];
      int num4 = 2;
      // Adds 2 levels, capped at 4. The last slot keeps its attack, and any other slot gets a new
      // one.
      int newLv = Math.Min(4, item3.Item2 + num4);
      if (num3 == DistanceLimits.AtkCnt)
      {
        return new Tuple<int, AtkKey, int>(num3, item3.Item1, newLv);
      }
      return new Tuple<int, AtkKey, int>(num3, SaveDataFunc.newAtkAni(chrPlus), newLv);
    }

    /// <summary>
    /// Empties the run state: every resource but Blood is set to 0, all item and party lists are
    /// cleared, bosses are marked undefeated, and the buff and event effects are dropped.
    /// </summary>
    public static void clean()
    {
      BaseRsc[] array = Utils.toArray<BaseRsc>().Invoke(SaveData.BaseRscDict.Keys);
      foreach (BaseRsc x in array)
      {
        if (x != BaseRsc.Blood)
        {
          SaveData.BaseRscDict[x] = 0;
        }
      }
      SaveData.Bones.Clear();
      SaveData.Skeletons.Clear();
      SaveData.Skulls.Clear();
      SaveData.ChrPluss.Clear();
      SaveData.Equips.Clear();
      SaveData.BoxObjs.Clear();
      SaveData.OutBoxObjs.Clear();
      SaveData.LockerBoxObjs.Clear();
      string[] array2 = Utils.toArray<string>().Invoke(SaveData.BossDefeatedDict.Keys);
      foreach (string x in array2)
      {
        SaveData.BossDefeatedDict[x] = false;
      }
      SaveData.HeroBuffInfo = null;
      SaveData.EvtEffects.Clear();
    }

    /// <summary>
    /// Picks cnt distinct names within a budget of gift counts.
    /// </summary>
    public static string[] rdmChrs(int cnt, string[] chrs)
    {
      List<string> rArr = new List<string>();
      // The budget starts at cnt×5−1. A pick's gift count must fit the budget and be at least 5
      // while the budget is 5 or more. Example: cnt 2 gives a budget of 9; a first pick with 6
      // leaves max(4, 3) = 4, so the second pick must have 0 to 4.
      int v = cnt * 5 - 1;
      Utils.forDo(cnt, Fn<int, Unit>(_arg1 =>
      {
        string ele = Utils.rdmEle<string>(chrs.Where(x =>
          !rArr.Contains(x)
          && DistanceLimits.GiftCntDict[x] <= v
          && DistanceLimits.GiftCntDict[x] >= (v >= 5 ? 5 : 0)
        ).ToArray());
        rArr.Add(ele);
        v = Math.Max(4, v - DistanceLimits.GiftCntDict[ele]);
        return null;
      }));
      return Utils.toArray<string>().Invoke(rArr);
    }

    public static FSharpFunc<string[], string[]> chrsFilterNoAuto
    {
      get
      {
        return global::Bootstrap.GameTables.chrsFilterNoAuto;
      }
    }

    /// <summary>
    /// Randomly removes names from the list: "paladin1" 30% of the time, "rapier" 90%, and
    /// "crossSpear" 30%. The unit argument is unused.
    /// </summary>
    public static string[] chrsFilter(Unit unitVar0, string[] arr)
    {
      string[] arr2;
      string[] arr3 = arr;
      if (Utils.chc(0.3f))
      {
        arr2 = arr3.Where(x => !string.Equals(x, "paladin1")).ToArray();
      }
      else
      {
        arr2 = arr3;
      }
      string[] arr4;
      if (Utils.chc(0.9f))
      {
        arr4 = arr2.Where(x => !string.Equals(x, "rapier")).ToArray();
      }
      else
      {
        arr4 = arr2;
      }
      if (Utils.chc(0.3f))
      {
        return arr4.Where(x => !string.Equals(x, "crossSpear")).ToArray();
      }
      return arr4;
    }

    /// <summary>
    /// Sets up the starting resources, bones, skeletons, equips, party and day count from blood
    /// progress, then builds the maps.
    /// </summary>
    public static void setInitRscByBlood()
    {
      string[] allChrs = DistanceLimits.CanCrudChrDict[SaveData.Difficulty];
      string[] allChrs2 = SaveDataFunc.chrsFilterNoAuto.Invoke(allChrs);

      foreach (BloodObj bloodObj in SaveData.BloodProcDict.Keys)
      {
        // Item2 of bloodInfo is the amount granted for this blood entry.
        int item = SaveData.bloodInfo(bloodObj).Item2;
        switch (bloodObj.Tag)
        {
          case 0:
            {
              BloodObj.Rsc rsc = (BloodObj.Rsc)bloodObj;
              BaseRsc item3 = rsc.item;
              SaveData.BaseRscDict[item3] = item;
              break;
            }
          case 1:
            // The Bone tutorial gives a fixed stack. Otherwise the stored list is kept unless it
            // is empty or WinCnt has reached MinWinCnt.
            if (SaveData.OtherTutDict[OtherTutTyp.Bone])
            {
              SaveData.InitBoneChrNames = new Tuple<string, int>[] { new Tuple<string, int>("knightA0", 5) };
            }
            else if (SaveData.InitBoneChrNames.Length == 0 || SaveData.WinCnt >= DistanceLimits.MinWinCnt)
            {
              Utils.shuffle<string>(allChrs);
              Dictionary<string, int> dictionary = new Dictionary<string, int>();
              Utils.forDo(item, Fn<int, Unit>(_arg3 =>
              {
                // Each bone is drawn from the first five names after the shuffle and counted per
                // name, so the list needs at least five names.
                string key = allChrs[Utils.rdmInt(0, 5)];
                if (!dictionary.ContainsKey(key))
                {
                  dictionary.Add(key, 1);
                  return null;
                }
                dictionary[key] = dictionary[key] + 1;
                return null;
              }));
              SaveData.InitBoneChrNames = dictionary.Select(_arg4 => new Tuple<string, int>(_arg4.Key, _arg4.Value)).ToArray();
            }
            SaveData.Bones.AddRange(SaveData.InitBoneChrNames);
            break;
          case 2:
            // Skeletons get random gifts, as many as each name's gift count.
            if (SaveData.InitSkeletonChrNames.Length == 0 || SaveData.WinCnt >= DistanceLimits.MinWinCnt)
            {
              string[] allChrs2_ = SaveDataFunc.chrsFilter(null, allChrs2);
              SaveData.InitSkeletonChrNames = SaveDataFunc.rdmChrs(item, allChrs2_)
                .Select(x => new Tuple<string, BodyGift[]>(x, BodyGiftMod.rdmBodyGifts(x, DistanceLimits.GiftCntDict[x])))
                .ToArray();
            }
            SaveData.Skeletons.AddRange(SaveData.InitSkeletonChrNames);
            break;
          case 3:
            {
              BloodObj.Equip equip = (BloodObj.Equip)bloodObj;
              int item4 = equip.item;
              if (SaveData.InitEquips[item4].Length == 0 || SaveData.WinCnt >= DistanceLimits.MinWinCnt)
              {
                // Regenerates item4 random equips of that type under the same empty-or-enough-wins
                // rule.
                SaveData.InitEquips[item4] = Utils.op_DotDotGreater<EquipPlus>(item, Fn<int, EquipPlus>(_arg2 => Icon.rdmEquip(item4)));
              }
              SaveData.Equips.AddRange(SaveData.InitEquips[item4]);
              break;
            }
          case 4:
            if (SaveData.InitChrNames.Length == 0 || SaveData.WinCnt >= DistanceLimits.MinWinCnt)
            {
              SaveData.InitChrNames = SaveDataFunc.rdmChrs(item, allChrs2);
            }
            // Party members start with no gifts, crudDay 0 and decay from 90 to 99.
            foreach (string x in SaveData.InitChrNames)
            {
              ChrPlus item2 = SaveDataFunc.chrPlus(x, new BodyGift[0]);
              item2.crudDay = 0;
              item2.decomp = Utils.rdmInt(90, 100);
              SaveData.ChrPluss.Add(item2);
            }
            break;
          case 5:
            SaveData.DayCnt = item;
            break;
          default:
            break;
        }
      }
      // Resetting WinCnt makes later calls reuse the stored lists until enough wins build up
      // again. setMaps runs last because its level weights read the party built above.
      SaveData.WinCnt = 0;
      SaveDataFunc.setMaps();
    }

    public static void crudSaveData()
    {
      // Names are captured before clean empties the party.
      string[] names = Utils.toArray<ChrPlus>().Invoke(SaveData.ChrPluss).Select(x => x.ChrName).ToArray();
      SaveDataFunc.clean();
      SaveDataFunc.setInitRscByBlood();
      // The FstBattle tutorial replaces the rolled party, skeletons and bones with three fixed
      // bone stacks and 40 meat.
      if (SaveData.OtherTutDict[OtherTutTyp.FstBattle])
      {
        SaveData.ChrPluss.Clear();
        SaveData.Skeletons.Clear();
        SaveData.Bones.Clear();
        SaveData.Bones.Add(new Tuple<string, int>("knightA0", 5));
        SaveData.Bones.Add(new Tuple<string, int>("ass1", 5));
        SaveData.Bones.Add(new Tuple<string, int>("heavyKnight", 5));
        SaveData.BaseRscDict[BaseRsc.Meat] = 40;
      }
      foreach (ChrPlus x in SaveData.ChrPluss)
      {
        // Calls removeChrTmplt for each character whose name was not in the previous party.
        if (!names.Any(y => string.Equals(x.ChrName, y)))
        {
          ChrObjs.removeChrTmplt(x.ChrName);
        }
      }
    }

    public static string[] TutChrNames
    {
      get
      {
        return global::Bootstrap.GameTables.TutChrNames;
      }
    }

    /// <summary>
    /// Starts a fresh file with the tutorial party and one necklace, equips it on the first
    /// character, and makes that character the battle character.
    /// </summary>
    public static void setTutStartData()
    {
      SaveData.initNewFile();
      SaveData.ChrPluss.Clear();
      SaveData.Equips.Clear();
      SaveData.Equips.Add(EquipSkillMod.equip(2, new Tuple<EquipTyp, int>(EquipTyp.necklace, 0), 0));
      string[] ary = TutChrNames;
      foreach (string chrName in ary)
      {
        ChrPlus tutChr = SaveDataFunc.chrPlus(chrName, new BodyGift[0]);
        tutChr.crudDay = 0;
        tutChr.decomp = Utils.rdmInt(90, 100);
        SaveData.ChrPluss.Add(tutChr);
      }
      foreach (ChrPlus x in SaveData.ChrPluss)
      {
        if (!SaveDataFunc.TutChrNames.Any(y => string.Equals(x.ChrName, y)))
        {
          ChrObjs.removeChrTmplt(x.ChrName);
        }
      }
      SaveData.ChrPluss[0].EquipList.Add(0);
      SaveData.BtlChrIdx = 0;
    }

    /// <summary>
    /// Keeps every name but mto.
    /// </summary>
    [Serializable]
    internal sealed class NamePredicate : FSharpFunc<string, bool>
    {
      public string mto;

      internal NamePredicate(string mto) => this.mto = mto;

      public override bool Invoke(string x) => !string.Equals(x, mto);
    }

    /// <summary>
    /// Wraps a C# converter as an F# function for Utils calls that take FSharpFunc.
    /// </summary>
    private static FSharpFunc<T, TResult> Fn<T, TResult>(Converter<T, TResult> f)
    {
      return FSharpFunc<T, TResult>.FromConverter(f);
    }
  }
}
