/*
 * Evaluates buff conditions during battle and exposes combat callbacks and timing values that live
 * in GameDefaults. The conditions come in four groups. isCond0 reads global battle and save state,
 * isCond1 reads the acting character, isCond2 reads the target, and isCond3 compares the two. Each
 * evaluator switches on the BuffCond case and returns false for any case it does not handle, so
 * callers can try every group. The timing properties are absolute Time.time deadlines, and the
 * callbacks and deadlines are shared with whatever else reads GameDefaults.
 */
using System;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Bootstrap;

namespace Pumpkin {

public static partial class AniAction {
    /// <summary>
    /// The properties here have no storage of their own, so assigning one replaces the shared value
    /// in GameDefaults for every reader.
    /// </summary>
    public static FSharpFunc<Unit,Unit> OnAtkBoth {
	get => GameDefaults.OnAtkBoth;
	set => GameDefaults.OnAtkBoth = value;
    }
    public static FSharpFunc<bool,Unit> OnAtked {
	get => GameDefaults.OnAtked;
	set => GameDefaults.OnAtked = value;
    }
    public static FSharpFunc<bool,Unit> OnParried {
	get => GameDefaults.OnParried;
	set => GameDefaults.OnParried = value;
    }
    public static FSharpFunc<bool,Unit> OnGoodParried {
	get => GameDefaults.OnGoodParried;
	set => GameDefaults.OnGoodParried = value;
    }
    public static FSharpFunc<bool,Unit> OnDge {
	get => GameDefaults.OnDge;
	set => GameDefaults.OnDge = value;
    }
    public static FSharpFunc<bool,Unit> OnParry {
	get => GameDefaults.OnParry;
	set => GameDefaults.OnParry = value;
    }
    /// <summary>
    /// These are deadlines on the Time.time clock, not durations. With DmgedTime 12.5 and Time.time
    /// 12.0, IsDmged holds; from 12.5 onward it is false.
    /// </summary>
    public static float DmgedTime {
	get => GameDefaults.DmgedTime;
	set => GameDefaults.DmgedTime = value;
    }
    public static float GoodParryTime {
	get => GameDefaults.GoodParryTime;
	set => GameDefaults.GoodParryTime = value;
    }
    public static float BadParryOrGoodParriedTime {
	get => GameDefaults.BadParryOrGoodParriedTime;
	set => GameDefaults.BadParryOrGoodParriedTime = value;
    }
    /// <summary>
    /// Checks conditions that depend on battle-wide state, with no character supplied.
    /// </summary>
    public static bool isCond0(BuffCond cond) {
	switch (cond) {
	    case BuffCond _ when cond.IsDmged: return Time.time < DmgedTime;
	    case BuffCond _ when cond.IsGoodParry: return Time.time < GoodParryTime;
	    case BuffCond _ when cond.IsBadParryOrGoodParried: return Time.time < BadParryOrGoodParriedTime;
	    // Combo holds once the running combo count reaches the threshold.
	    case BuffCond.Combo        a: return DistanceLimits.ComboCnt >= a.item;
	    case BuffCond.MultipleCombo a:
				// A zero count is excluded because 0 % n is 0 for any n, which would count an
				// empty combo. With item 3, counts 3 and 6 pass, and 7 fails.
				if (DistanceLimits.ComboCnt != 0) 
				    return DistanceLimits.ComboCnt % a.item == 0;
				else 
				    return false;
				
	    case BuffCond.TeamDeathCnt             a: 
				var ca = a.item;
				// Counts the saved body stats that the predicate accepts and compares the count
				// with the required number.
				return Utils.filter<BodyStat>().Invoke(new IsDeadStatPredicate()).Invoke(SaveData.BodyStats).Length >= ca;
	    case BuffCond.TeamHpLess               a:
				// item1 is the required count, and item2 is the HP bound given to the filter
				// predicate.
				var cb = a.item2;
				var cc = a.item1;
				return Utils.filter<BodyStat>().Invoke(new HpAtMostPredicate(cb)).Invoke(SaveData.BodyStats).Length >= cc;
	    case BuffCond.TeamHpMore               a: 
				var cd = a.item2;
				var ce = a.item1;
				return Utils.filter<BodyStat>().Invoke(new HpAtLeastPredicate(cd)).Invoke(SaveData.BodyStats).Length >= ce;
	    // Holds only when exactly one character is in battle.
	    case BuffCond _ when cond.IsOnlyOne: return SaveData.btlChrs().Length == 1;
	    // Compares the name of the map at MapIdx ordinally with the condition text.
	    case BuffCond.MapName                  a: return string.Equals(SaveData.Maps[SaveData.MapIdx].mapName, a.item);
	    // BtlTime is truncated to int before comparing, so 29.9 becomes 29, and both TimeLess 29
	    // and TimeOver 29 hold.
	    case BuffCond.TimeLess                 a: return (int)DistanceLimits.BtlTime <= a.item;
	    case BuffCond.TimeOver                 a: return (int)DistanceLimits.BtlTime >= a.item;
	    case BuffCond.OnRoomObj              a: return string.Equals(SaveData.curRoomObj().Description, a.item);
	}
	return false;
    }
    /// 実質state condition function
    public static bool isCond1(Character selfChr,BuffCond cond) {
	switch (cond) {
	    // The character's level is compared with the level of the current map.
	    case BuffCond _ when cond.IsChrLvLessMapLv:  return selfChr.bodyStatData.ChrPlusData.Level < SaveData.Maps[SaveData.MapIdx].level;
	    case BuffCond.DecompOver      a:  return selfChr.bodyStatData.ChrPlusData.DecompValue >= a.item;
	    case BuffCond.DecompLess        a:  return selfChr.bodyStatData.ChrPlusData.DecompValue <= a.item;
	    case BuffCond.BoneLvOver         a:  return selfChr.bodyStatData.ChrPlusData.BoneDamageLevel >= a.item;
	    case BuffCond.BoneLvLess        a:  return selfChr.bodyStatData.ChrPlusData.BoneDamageLevel <= a.item;
	    case BuffCond _ when cond.IsNoDecompDef:  return selfChr.bodyStatData.ChrPlusData.DecompDefValue == 0;
	    case BuffCond _ when cond.IsSelfInStun:  return selfChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.Stun;
	    // Only applies during an attack animation. The third item of the first check event chooses
	    // which hand's weapon to compare. A missing event or any other hand value gives false.
	    case BuffCond.SelfWp         a:  if (selfChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.Atk) {
						var fo = AniUtils.tryFstCheck(selfChr.bodyStatData.CurrentAnimation.mainInfo.Events);
						if (fo != null) {
						    var fo_3 = fo.Value.Item3;
						    if (fo_3 == CheckTyp.RH) 
							return selfChr.chrBase.rightWeaponType == a.item;
						    else if (fo_3 == CheckTyp.LH) 
							return selfChr.chrBase.leftWeaponType == a.item;
						    else 
							return false;
						}
						else 
						    return false;
					    }
					    else 
						return false;
	    // Requires an attack animation whose AtkNameTuple has no second name. The level normally
	    // comes from the matching AttackList entry. ArrayModule.Find throws if no entry matches.
	    case BuffCond.AtkLvOver       a: {
		var bodyStat = selfChr.bodyStatData;
		if (bodyStat.CurrentAnimation.typeKind == AnimationType.Atk && FSharpOption<string>.get_IsNone(bodyStat.AtkNameTuple.Item2)) {
		    int atkLv;
		    var atkName = bodyStat.AtkNameTuple;
		    // For the inspire attack, the level is the integer mean of all AttackList levels. For
		    // example, 3, 4 and 6 sum to 13, and 13 / 3 gives 4.
		    if (string.Equals(atkName.Item1, bodyStat.ChrPlusData.InspireAttack) && atkName.Item2 == null) {
			int[] lvs = Utils.op_BarGreaterGreater<Tuple<Tuple<string,FSharpOption<string>>,int>,int>(bodyStat.ChrPlusData.AttackList, new SecondItemSelector());
			int sum = 0;
			// checked makes an overflowing sum raise OverflowException instead of wrapping.
			foreach (var lv in lvs) 
			    sum = checked(sum + lv);
			atkLv = sum / bodyStat.ChrPlusData.AttackList.Length;
		    }
		    else {
			atkLv = ArrayModule.Find<Tuple<Tuple<string,FSharpOption<string>>,int>>(
			    new PairKeyCompositePredicate(new FirstItemSelector(), new StringOptionPairEquals(atkName)),
			    bodyStat.ChrPlusData.AttackList
			).Item2;
		    }
		    return atkLv >= a.item;
		}
		else 
		    return false;
	    }
	    // Takes the same route as AtkLvOver with different selector and predicate objects, then
	    // compares with <=.
	    case BuffCond.AtkLvLess        a: {
		var bodyStat = selfChr.bodyStatData;
		if (bodyStat.CurrentAnimation.typeKind == AnimationType.Atk && FSharpOption<string>.get_IsNone(bodyStat.AtkNameTuple.Item2)) {
		    int atkLv;
		    var atkName = bodyStat.AtkNameTuple;
		    if (string.Equals(atkName.Item1, bodyStat.ChrPlusData.InspireAttack) && atkName.Item2 == null) {
			int[] lvs = Utils.op_BarGreaterGreater<Tuple<Tuple<string,FSharpOption<string>>,int>,int>(bodyStat.ChrPlusData.AttackList, new IntItemSelector());
			int sum = 0;
			foreach (var lv in lvs) 
			    sum = checked(sum + lv);
			atkLv = sum / bodyStat.ChrPlusData.AttackList.Length;
		    }
		    else {
			atkLv = ArrayModule.Find<Tuple<Tuple<string,FSharpOption<string>>,int>>(
			    new PairKeyCompositeFilter(new PairItemSelector(), new StringOptionPairMatches(atkName)),
			    bodyStat.ChrPlusData.AttackList
			).Item2;
		    }
		    return atkLv <= a.item;
		}
		else 
		    return false;
	    }
	    // Tag lookup is delegated to AtkPlusMod.hasTag, keyed by the character name and its
	    // current attack tuple.
	    case BuffCond.SelfAtkTag      a:  return AtkPlusMod.hasTag(a.item, selfChr.name, selfChr.bodyStatData.AtkNameTuple);
	    // Needs both the current and the previous animation to be attacks. The weapon suffix
	    // strings come from ChrDataMod.chrBase, not from selfChr.chrBase.
	    case BuffCond _ when cond.IsMixAtk: {
		if (selfChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.Atk && selfChr.bodyStatData.PreviousAnimation.typeKind == AnimationType.Atk) {
		    ChrBase chrBase = ChrDataMod.chrBase(selfChr.name);
		    string left  = string.Concat(Utils.enumStr<WeaponType>(chrBase.leftWeaponType), "left");
		    string right = string.Concat(Utils.enumStr<WeaponType>(chrBase.rightWeaponType), "right");
		    string[] curSounds  = Utils.op_BarGreaterGreater<AnimationEvent,string>(selfChr.bodyStatData.CurrentAnimation.mainInfo.Events, new FootSoundSelector(left, right));
		    string[] prevSounds = Utils.op_BarGreaterGreater<AnimationEvent,string>(selfChr.bodyStatData.PreviousAnimation.mainInfo.Events, new FootSoundResolver(left, right));
		    // Empty strings are dropped before matching. The condition holds if the
		    // MatchesAnyPrefix check against the previous strings passes for any current string.
		    string[] curFiltered  = Utils.filter<string>().Invoke(new NotEqualsStringPredicate("")).Invoke(curSounds);
		    string[] prevFiltered = Utils.filter<string>().Invoke(new NotEqualsNameFilter("")).Invoke(prevSounds);
		    bool[] matches = Utils.op_BarGreaterGreater<string,bool>(curFiltered, new MatchesAnyPrefix(prevFiltered));
		    return Utils.exists<bool>().Invoke(new IdentityBoolFilter()).Invoke(matches);
		}
		else 
		    return false;
	    }
	    // HP is cast to float so the ratio keeps its fraction, and the percentage is truncated. Hp
	    // 45 of 120 gives 37.5, then 37, so SelfHpLess 37 holds.
	    case BuffCond.SelfHpLess     a:  return (int)((float)selfChr.bodyStatData.hp / (float)selfChr.bodyStatData.hpMax * 100f) <= a.item;
	    case BuffCond.SelfHpMore     a:  return (int)((float)selfChr.bodyStatData.hp / (float)selfChr.bodyStatData.hpMax * 100f) >= a.item;
	    // Balance is expressed as a truncated percentage of the BalMax attribute.
	    case BuffCond.SelfBalLess    a:  var w3 = selfChr.attr(Attr.BalMax);
					    return (int)(selfChr.bodyStatData.BalCount / w3 * 100f) <= a.item;
	    case BuffCond.SelfBalMore    a:  var w4 = selfChr.attr(Attr.BalMax);
					    return (int)(selfChr.bodyStatData.BalCount / w4 * 100f) >= a.item;
	    case BuffCond.KillChrCnt     a:  return selfChr.bodyStatData.KilledList.Count >= a.item;
	    // Measures the bone-press headroom left, not the pressure built up. With a max of 200 and
	    // a count of 50, this gives 75.
	    case BuffCond.BonePressOver  a:  var w = selfChr.attr(Attr.BonePressMax);
					    return (int)((w - selfChr.bodyStatData.BonePressCount) / w * 100f) >= a.item;
	    case BuffCond.LvOver         a:  return selfChr.bodyStatData.ChrPlusData.Level >= a.item;
	    case BuffCond.LvLess         a:  return selfChr.bodyStatData.ChrPlusData.Level <= a.item;
	    // Holds if either hand carries the weapon type.
	    case BuffCond.SelfWpParry    a:  if (selfChr.chrBase.leftWeaponType == a.item)
						return true;
					    else 
						return selfChr.chrBase.rightWeaponType == a.item;
	    case BuffCond _ when cond.IsSameWp:  return selfChr.chrBase.leftWeaponType == selfChr.chrBase.rightWeaponType;
	    // a.item is a collection of names, and the condition holds if the predicate built from
	    // this character's name accepts any of them.
	    case BuffCond.SelfChrName     a:  return Utils.exists<string>().Invoke(new NameEqualsPredicate(selfChr.name)).Invoke(a.item);
	    // Holds when at least two battle characters pass the matcher built from selfChr.
	    case BuffCond _ when cond.IsSameChr:  return Utils.filter<ChrPlus>().Invoke(new SelfBuffMatcher(selfChr)).Invoke(SaveData.btlChrs()).Length >= 2;
	    // IsInAuto and IsInAutoRational differ only in the predicate applied to the body gift
	    // list.
	    case BuffCond _ when cond.IsInAuto:  return ArrayModule.Exists<BodyGift>(new IsCrystalAutoOrSuper(), selfChr.bodyStatData.ChrPlusData.BodyGiftList);
	    case BuffCond _ when cond.IsInAutoRational: return ArrayModule.Exists<BodyGift>(new IsCrystalAuto(), selfChr.bodyStatData.ChrPlusData.BodyGiftList);
	}
	return false;
    }
    /// <summary>
    /// Checks conditions on the target character.
    /// </summary>
    public static bool isCond2(Character tarChr,BuffCond cond) {
	switch (cond) {
	    case BuffCond _ when cond.IsTarInStun:  return tarChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.Stun;
	    case BuffCond.TarWp          a:  if (tarChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.Atk) {
						var fo = AniUtils.tryFstCheck(tarChr.bodyStatData.CurrentAnimation.mainInfo.Events);
						if (fo != null) {
						    var fo_3 = fo.Value.Item3;
						    if (fo_3 == CheckTyp.RH) 
							return tarChr.chrBase.rightWeaponType == a.item;
						    else if (fo_3 == CheckTyp.LH) 
							return tarChr.chrBase.leftWeaponType == a.item;
						    else 
							return false;
						}
						else 
						    return false;
					    }
					    else 
						return false;
	    case BuffCond.TarAtkTag       a:  return AtkPlusMod.hasTag(a.item, tarChr.name, tarChr.bodyStatData.AtkNameTuple);
	    // A true item expects armorType 0, and a false item expects armorType 1.
	    case BuffCond.TarArmor        a:  return tarChr.chrBase.armorType == (a.item ? 0 : 1);
	    // Requires EleFlag and an element on the target's base data from ChrDataMod. A base with
	    // no element gives false.
	    case BuffCond.TarEle          a:  if (tarChr.bodyStatData.EleFlag) {
						var fo = ChrDataMod.chrBase(tarChr.name).elementOption;
						if (fo != null)
						    return a.item == fo.Value;
						else 
						    return false;
					    }
					    else 
						return false;
	    case BuffCond _ when cond.IsBashAtked:  return tarChr.bodyStatData.BashFlag;
	    // Holds if either of the target's hands carries the weapon type.
	    case BuffCond.TarWpParry     a:  if (tarChr.chrBase.leftWeaponType == a.item)
						return true;
					    else 
						return tarChr.chrBase.rightWeaponType == a.item;
	    case BuffCond.TarChrName      a:  return Utils.exists<string>().Invoke(new NameEqualsPredicateCopy(tarChr.name)).Invoke(a.item);
	}
	return false;
    }
    /// <summary>
    /// Checks conditions that relate the actor to the target. Only the same-name case is handled.
    /// </summary>
    public static bool isCond3(Character selfChr,Character tarChr,BuffCond cond) {
	switch (cond) {
	    case BuffCond _ when cond.IsTarSameChr:  return string.Equals(selfChr.name,tarChr.name);
	}
	return false;
    }
    /// <summary>
    /// Equipment buffs are stored in GameDefaults as tuples of equipment, buff and a float value.
    /// </summary>
    public static Tuple<EquipPlus,Buff,float>[] EquipBuffs {
	get => GameDefaults.EquipBuffs;
	set => GameDefaults.EquipBuffs = value;
    }
}
} // /Pumpkin
