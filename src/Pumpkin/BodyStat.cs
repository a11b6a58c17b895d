/*
 * Holds the mutable state of one character body (facing, balance, bone press, animations, locks,
 * cooldowns, buffs, kills, attack flags and timers) and gives it value semantics. CreateDefault
 * builds a starting instance; callers then read and write the public fields directly or through
 * the camelCase properties, which share the same storage. Derived members such as canAction,
 * wpTrailIdx and hp are computed on every read from the stored fields, Time.time and chrPlus.
 * Equality and hashing cover every field, so two instances are equal only when their whole state
 * matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Pumpkin;
using UnityEngine;

namespace Pumpkin
{
    /// <summary>
    /// Structural equality and hashing run over every field, also through IStructuralEquatable with
    /// a caller-supplied comparer. Writing any field of an instance used as a dictionary key or set
    /// member therefore changes its hash.
    /// </summary>
    [Serializable]
    public sealed class BodyStat : IEquatable<BodyStat>, IStructuralEquatable
    {
        /// <summary>
        /// This is the only value CreateDefault takes from its caller; every other field starts
        /// from a fixed default there.
        /// </summary>
        public bool FwdRightFlag;
        public int BalCount;
        public float BalValue;
        public int BonePressCount;
        public float BonePressValue;
        public float BonePressRecoverTime;
        public float BonePressProtectTimer;
        public AniObj DefaultAnimation;
        public AniObj PreviousAnimation;
        public AniObj CurrentAnimation;
        public bool EndedFlag;
        public float ProgressValue;
        public Vector3 NextPosition;
        /// <summary>
        /// Must be non-null. Hashing reads its three items directly, and so does the comparer-aware
        /// Equals. CreateDefault sets it to (0, 0, 0).
        /// </summary>
        public Tuple<int, float, float> CheckTuple;
        public bool RotatingFlag;
        /// <summary>
        /// canAction compares this with Time.time, so it holds a point on that clock, not a length.
        /// Actions are allowed only once the current time is strictly past it.
        /// </summary>
        public float LockUntil;
        public float ParryLockUntil;
        /// <summary>
        /// While true, canAction stays false whatever LockUntil holds.
        /// </summary>
        public bool LockedFlag;
        public ColdTime StepCooldown;
        /// <summary>
        /// Keyed by Element, and each value is a pair of F# ref cells, so the floats change through
        /// the cells rather than by replacing entries. buffDict has no setter and returns this same
        /// dictionary.
        /// </summary>
        internal IDictionary<Element, Tuple<FSharpRef<float>, FSharpRef<float>>> BuffMap;
        /// <summary>
        /// killedChrs has no setter and returns this list itself, so additions through it change
        /// this state and its hash.
        /// </summary>
        internal List<Tuple<string, int, int>> KilledList;
        /// <summary>
        /// Backs hp, hpMax and setHp. Hashing and both Equals methods call its own GetHashCode and
        /// Equals. CreateDefault starts it at ChrPlus.Emp.
        /// </summary>
        public ChrPlus ChrPlusData;
        public bool AtkFlag;
        /// <summary>
        /// wpTrailIdx reads this flag to choose the trail index.
        /// </summary>
        public bool BashFlag;
        public bool InspireFlag;
        public bool EleFlag;
        public bool CrystalFlag;
        public int NormalAtkLevel;
        public int MagicAtkLevel;
        public float AtkNextAt;
        /// <summary>
        /// The tuple must be non-null for hashing and both Equals methods. Item1 may be null, which
        /// hashes as 0. CreateDefault uses an empty name and a null second item, which is F#'s
        /// None.
        /// </summary>
        public Tuple<string, FSharpOption<string>> AtkNameTuple;
        /// <summary>
        /// canAction compares this against Time.time in the same way as LockUntil.
        /// </summary>
        public float StunDuration;
        public FSharpOption<float> ToughDuration;
        /// <summary>
        /// CreateDefault starts this at -1 rather than 0.
        /// </summary>
        public int ParryStatValue;
        public bool DeathWithEnemyFlag;
        public bool ShowFlag;
        public ColdTime SecondCooldown;
        public float InvincibleDuration;
        public bool StartGoldFlag;
        public bool InGoldFlag;
        public bool InGoldMatFlag;
        /// <summary>
        /// Stored by reference. Hashing and equality compare arrays element by element through F#'s
        /// generic comparer, so editing an element changes both results.
        /// </summary>
        public string[] ClipNameArray;
        public float[] ClipSpeedArray;
        public ColdTime GoldCooldown;
        public int DemonRightStat;
        public float DemonRightDuration;
        public int DemonLeftStat;
        public float DemonLeftDuration;

        /// <summary>
        /// Each camelCase property reads or writes its PascalCase field directly with no checks, so
        /// both names address the same storage.
        /// </summary>
        public bool isFwdRight { get { return FwdRightFlag; } set { FwdRightFlag = value; } }
        public int bal { get { return BalCount; } set { BalCount = value; } }
        public float balSingle { get { return BalValue; } set { BalValue = value; } }
        public int bonePress { get { return BonePressCount; } set { BonePressCount = value; } }
        public float bonePressSingle { get { return BonePressValue; } set { BonePressValue = value; } }
        public float bonePressRecoverLockTime { get { return BonePressRecoverTime; } set { BonePressRecoverTime = value; } }
        public float bonePressProtectTime { get { return BonePressProtectTimer; } set { BonePressProtectTimer = value; } }
        public AniObj defAniObj { get { return DefaultAnimation; } set { DefaultAnimation = value; } }
        public AniObj preAniObj { get { return PreviousAnimation; } set { PreviousAnimation = value; } }
        public AniObj curAniObj { get { return CurrentAnimation; } set { CurrentAnimation = value; } }
        public bool isEnd { get { return EndedFlag; } set { EndedFlag = value; } }
        public float proc { get { return ProgressValue; } set { ProgressValue = value; } }
        public Vector3 nextPos { get { return NextPosition; } set { NextPosition = value; } }
        public Tuple<int, float, float> checkInfo { get { return CheckTuple; } set { CheckTuple = value; } }
        public bool isRot { get { return RotatingFlag; } set { RotatingFlag = value; } }
        public float lockTime { get { return LockUntil; } set { LockUntil = value; } }
        public float parryLockTime { get { return ParryLockUntil; } set { ParryLockUntil = value; } }
        public bool isLock { get { return LockedFlag; } set { LockedFlag = value; } }
        public ColdTime stepCd { get { return StepCooldown; } set { StepCooldown = value; } }
        public IDictionary<Element, Tuple<FSharpRef<float>, FSharpRef<float>>> buffDict { get { return BuffMap; } }
        public List<Tuple<string, int, int>> killedChrs { get { return KilledList; } }
        public ChrPlus chrPlus { get { return ChrPlusData; } set { ChrPlusData = value; } }
        public bool isAtk { get { return AtkFlag; } set { AtkFlag = value; } }
        public bool isBash { get { return BashFlag; } set { BashFlag = value; } }
        public bool isInspire { get { return InspireFlag; } set { InspireFlag = value; } }
        public bool isEle { get { return EleFlag; } set { EleFlag = value; } }
        public bool isCrystal { get { return CrystalFlag; } set { CrystalFlag = value; } }
        public int normalAtkLv { get { return NormalAtkLevel; } set { NormalAtkLevel = value; } }
        public int magicAtkLv { get { return MagicAtkLevel; } set { MagicAtkLevel = value; } }
        public float atkNextTime { get { return AtkNextAt; } set { AtkNextAt = value; } }
        public Tuple<string, FSharpOption<string>> atkName { get { return AtkNameTuple; } set { AtkNameTuple = value; } }
        public float stunTime { get { return StunDuration; } set { StunDuration = value; } }
        public FSharpOption<float> toughTime { get { return ToughDuration; } set { ToughDuration = value; } }
        public int parryStat { get { return ParryStatValue; } set { ParryStatValue = value; } }
        public bool isDeathWithEnemy { get { return DeathWithEnemyFlag; } set { DeathWithEnemyFlag = value; } }
        public bool isShow { get { return ShowFlag; } set { ShowFlag = value; } }
        public ColdTime secondCd { get { return SecondCooldown; } set { SecondCooldown = value; } }
        public float invincibleTime { get { return InvincibleDuration; } set { InvincibleDuration = value; } }
        public bool isStartGold { get { return StartGoldFlag; } set { StartGoldFlag = value; } }
        public bool isInGold { get { return InGoldFlag; } set { InGoldFlag = value; } }
        public bool isInGoldMat { get { return InGoldMatFlag; } set { InGoldMatFlag = value; } }
        public string[] clipNames { get { return ClipNameArray; } set { ClipNameArray = value; } }
        public float[] clipSpds { get { return ClipSpeedArray; } set { ClipSpeedArray = value; } }
        public ColdTime goldCd { get { return GoldCooldown; } set { GoldCooldown = value; } }
        public int demonRightHandStat { get { return DemonRightStat; } set { DemonRightStat = value; } }
        public float demonRightHandTime { get { return DemonRightDuration; } set { DemonRightDuration = value; } }
        public int demonLeftHandStat { get { return DemonLeftStat; } set { DemonLeftStat = value; } }
        public float demonLeftHandTime { get { return DemonLeftDuration; } set { DemonLeftDuration = value; } }

        /// <summary>
        /// Stores every argument as given, with no validation or copying. The dictionary, list and
        /// arrays are kept by reference, so the caller's instances become shared with this object.
        /// </summary>
        public BodyStat(bool isFwdRight, int bal, float balSingle, int bonePress, float bonePressSingle, float bonePressRecoverLockTime, float bonePressProtectTime, AniObj defAniObj, AniObj preAniObj, AniObj curAniObj, bool isEnd, float proc, Vector3 nextPos, Tuple<int, float, float> checkInfo, bool isRot, float lockTime, float parryLockTime, bool isLock, ColdTime stepCd, IDictionary<Element, Tuple<FSharpRef<float>, FSharpRef<float>>> buffDict, List<Tuple<string, int, int>> killedChrs, ChrPlus chrPlus, bool isAtk, bool isBash, bool isInspire, bool isEle, bool isCrystal, int normalAtkLv, int magicAtkLv, float atkNextTime, Tuple<string, FSharpOption<string>> atkName, float stunTime, FSharpOption<float> toughTime, int parryStat, bool isDeathWithEnemy, bool isShow, ColdTime secondCd, float invincibleTime, bool isStartGold, bool isInGold, bool isInGoldMat, string[] clipNames, float[] clipSpds, ColdTime goldCd, int demonRightHandStat, float demonRightHandTime, int demonLeftHandStat, float demonLeftHandTime)
        {
            FwdRightFlag = isFwdRight;
            BalCount = bal;
            BalValue = balSingle;
            BonePressCount = bonePress;
            BonePressValue = bonePressSingle;
            BonePressRecoverTime = bonePressRecoverLockTime;
            BonePressProtectTimer = bonePressProtectTime;
            DefaultAnimation = defAniObj;
            PreviousAnimation = preAniObj;
            CurrentAnimation = curAniObj;
            EndedFlag = isEnd;
            ProgressValue = proc;
            NextPosition = nextPos;
            CheckTuple = checkInfo;
            RotatingFlag = isRot;
            LockUntil = lockTime;
            ParryLockUntil = parryLockTime;
            LockedFlag = isLock;
            StepCooldown = stepCd;
            BuffMap = buffDict;
            KilledList = killedChrs;
            ChrPlusData = chrPlus;
            AtkFlag = isAtk;
            BashFlag = isBash;
            InspireFlag = isInspire;
            EleFlag = isEle;
            CrystalFlag = isCrystal;
            NormalAtkLevel = normalAtkLv;
            MagicAtkLevel = magicAtkLv;
            AtkNextAt = atkNextTime;
            AtkNameTuple = atkName;
            StunDuration = stunTime;
            ToughDuration = toughTime;
            ParryStatValue = parryStat;
            DeathWithEnemyFlag = isDeathWithEnemy;
            ShowFlag = isShow;
            SecondCooldown = secondCd;
            InvincibleDuration = invincibleTime;
            StartGoldFlag = isStartGold;
            InGoldFlag = isInGold;
            InGoldMatFlag = isInGoldMat;
            ClipNameArray = clipNames;
            ClipSpeedArray = clipSpds;
            GoldCooldown = goldCd;
            DemonRightStat = demonRightHandStat;
            DemonRightDuration = demonRightHandTime;
            DemonLeftStat = demonLeftHandStat;
            DemonLeftDuration = demonLeftHandTime;
        }

        /// <summary>
        /// Formats with F#'s %+A specifier, which prints the object structurally, field by field.
        /// The format object is built anew on each call.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BodyStat, string>>(
                new PrintfFormat<FSharpFunc<BodyStat, string>, Unit, string, string, BodyStat>("%+A")).Invoke(this);

        /// <summary>
        /// Folds one field hash into the running total by adding a fixed odd constant, the value,
        /// the hash shifted left 6 and the hash shifted right 2. For example, Mix(0, 5) is
        /// -1640531527 + 5 = -1640531522. Sums wrap on overflow in C#'s default unchecked context.
        /// Because each result depends on the previous one, the order of Mix calls is part of the
        /// hash.
        /// </summary>
        private static int Mix(int hash, int value)
        {
            return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Unlike ==, this treats two NaN values as equal, since a != a holds only for NaN. That
        /// keeps Equals(BodyStat) reflexive for NaN fields. 0.0f and -0.0f still compare equal.
        /// </summary>
        private static bool FloatEquals(float a, float b)
        {
            return (a != a && b != b) || a == b;
        }

        /// <summary>
        /// Combines all 48 fields, starting from DemonLeftDuration and working back to
        /// FwdRightFlag. Floats, cooldowns, options, arrays and collections go to F#'s generic
        /// hasher with comp. Booleans add 1 or 0, and ints add their own value.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, DemonLeftDuration));
            num = Mix(num, DemonLeftStat);
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, DemonRightDuration));
            num = Mix(num, DemonRightStat);
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ColdTime>(comp, GoldCooldown));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float[]>(comp, ClipSpeedArray));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, ClipNameArray));
            num = Mix(num, InGoldMatFlag ? 1 : 0);
            num = Mix(num, InGoldFlag ? 1 : 0);
            num = Mix(num, StartGoldFlag ? 1 : 0);
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, InvincibleDuration));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ColdTime>(comp, SecondCooldown));
            num = Mix(num, ShowFlag ? 1 : 0);
            num = Mix(num, DeathWithEnemyFlag ? 1 : 0);
            num = Mix(num, ParryStatValue);
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<float>>(comp, ToughDuration));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, StunDuration));
            // This tuple is hashed inline rather than through comp. The name's own string hash (0
            // when null) is multiplied by 33 via (h << 5) + h, then XORed with the option's hash.
            string item7 = AtkNameTuple.Item1;
            FSharpOption<string> item8 = AtkNameTuple.Item2;
            int num14 = item7 != null ? item7.GetHashCode() : 0;
            num = Mix(num, ((num14 << 5) + num14) ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, item8));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, AtkNextAt));
            num = Mix(num, MagicAtkLevel);
            num = Mix(num, NormalAtkLevel);
            num = Mix(num, CrystalFlag ? 1 : 0);
            num = Mix(num, EleFlag ? 1 : 0);
            num = Mix(num, InspireFlag ? 1 : 0);
            num = Mix(num, BashFlag ? 1 : 0);
            num = Mix(num, AtkFlag ? 1 : 0);
            // ChrPlusData here, and the three animations further down, hash themselves with comp,
            // so a null reference in any of them throws.
            num = Mix(num, ChrPlusData.GetHashCode(comp));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<List<Tuple<string, int, int>>>(comp, KilledList));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IDictionary<Element, Tuple<FSharpRef<float>, FSharpRef<float>>>>(comp, BuffMap));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ColdTime>(comp, StepCooldown));
            num = Mix(num, LockedFlag ? 1 : 0);
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, ParryLockUntil));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, LockUntil));
            num = Mix(num, RotatingFlag ? 1 : 0);
            // CheckTuple is hashed the same way across three items. For (1, x, y), 1 becomes 33 ^
            // hash(x), and that result times 33 is XORed with hash(y).
            int item1 = CheckTuple.Item1;
            float item2 = CheckTuple.Item2;
            float item3 = CheckTuple.Item3;
            int num30 = ((item1 << 5) + item1) ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, item2);
            num = Mix(num, ((num30 << 5) + num30) ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, item3));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Vector3>(comp, NextPosition));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, ProgressValue));
            num = Mix(num, EndedFlag ? 1 : 0);
            num = Mix(num, CurrentAnimation.GetHashCode(comp));
            num = Mix(num, PreviousAnimation.GetHashCode(comp));
            num = Mix(num, DefaultAnimation.GetHashCode(comp));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, BonePressProtectTimer));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, BonePressRecoverTime));
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, BonePressValue));
            num = Mix(num, BonePressCount);
            num = Mix(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, BalValue));
            num = Mix(num, BalCount);
            num = Mix(num, FwdRightFlag ? 1 : 0);
            return num;
        }
        /// <summary>
        /// Uses F#'s GenericEqualityComparer, so arrays, tuples and options hash by content, in
        /// step with Equals(BodyStat).
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Returns false for null or a non-BodyStat and stops at the first differing field. Float
        /// fields, including CheckTuple's items, are compared with ==, so a NaN anywhere makes this
        /// false even against the same instance. Equals(BodyStat) instead treats NaN pairs as
        /// equal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            BodyStat stat = obj as BodyStat;
            if (stat == null) { return false; }
            return FwdRightFlag == stat.FwdRightFlag
                && BalCount == stat.BalCount
                && BalValue == stat.BalValue
                && BonePressCount == stat.BonePressCount
                && BonePressValue == stat.BonePressValue
                && BonePressRecoverTime == stat.BonePressRecoverTime
                && BonePressProtectTimer == stat.BonePressProtectTimer
                && DefaultAnimation.Equals((object) stat.DefaultAnimation, comp)
                && PreviousAnimation.Equals((object) stat.PreviousAnimation, comp)
                && CurrentAnimation.Equals((object) stat.CurrentAnimation, comp)
                && EndedFlag == stat.EndedFlag
                && ProgressValue == stat.ProgressValue
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Vector3>(comp, NextPosition, stat.NextPosition)
                && CheckTuple.Item1 == stat.CheckTuple.Item1
                && CheckTuple.Item2 == stat.CheckTuple.Item2
                && CheckTuple.Item3 == stat.CheckTuple.Item3
                && RotatingFlag == stat.RotatingFlag
                && LockUntil == stat.LockUntil
                && ParryLockUntil == stat.ParryLockUntil
                && LockedFlag == stat.LockedFlag
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ColdTime>(comp, StepCooldown, stat.StepCooldown)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IDictionary<Element, Tuple<FSharpRef<float>, FSharpRef<float>>>>(comp, BuffMap, stat.BuffMap)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<List<Tuple<string, int, int>>>(comp, KilledList, stat.KilledList)
                && ChrPlusData.Equals((object) stat.ChrPlusData, comp)
                && AtkFlag == stat.AtkFlag
                && BashFlag == stat.BashFlag
                && InspireFlag == stat.InspireFlag
                && EleFlag == stat.EleFlag
                && CrystalFlag == stat.CrystalFlag
                && NormalAtkLevel == stat.NormalAtkLevel
                && MagicAtkLevel == stat.MagicAtkLevel
                && AtkNextAt == stat.AtkNextAt
                && string.Equals(AtkNameTuple.Item1, stat.AtkNameTuple.Item1)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, AtkNameTuple.Item2, stat.AtkNameTuple.Item2)
                && StunDuration == stat.StunDuration
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<float>>(comp, ToughDuration, stat.ToughDuration)
                && ParryStatValue == stat.ParryStatValue
                && DeathWithEnemyFlag == stat.DeathWithEnemyFlag
                && ShowFlag == stat.ShowFlag
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ColdTime>(comp, SecondCooldown, stat.SecondCooldown)
                && InvincibleDuration == stat.InvincibleDuration
                && StartGoldFlag == stat.StartGoldFlag
                && InGoldFlag == stat.InGoldFlag
                && InGoldMatFlag == stat.InGoldMatFlag
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, ClipNameArray, stat.ClipNameArray)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<float[]>(comp, ClipSpeedArray, stat.ClipSpeedArray)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ColdTime>(comp, GoldCooldown, stat.GoldCooldown)
                && DemonRightStat == stat.DemonRightStat
                && DemonRightDuration == stat.DemonRightDuration
                && DemonLeftStat == stat.DemonLeftStat
                && DemonLeftDuration == stat.DemonLeftDuration;
        }

        /// <summary>
        /// Yields 2 while isBash is set and 0 otherwise; no other value is produced.
        /// </summary>
        public int wpTrailIdx
        {
            get
            {
                if (isBash)
                {
                    return 2;
                }
                return 0;
            }
        }

        /// <summary>
        /// True only when the body is not locked and the current Time.time is strictly past both
        /// lockTime and stunTime. For example, at Time.time 10 with lockTime 9.5 and stunTime 12,
        /// it stays false until 12 has passed. An exactly equal time still blocks.
        /// </summary>
        public bool canAction =>
            ((!isLock) ? (lockTime < Time.time) : false) && (stunTime < Time.time);

        /// <summary>
        /// Read from chrPlus on each access; nothing is cached here.
        /// </summary>
        public int hp =>
            chrPlus.HpValue;

        /// <summary>
        /// Writes x through the chrPlus property with no clamping against zero or hpMax.
        /// </summary>
        public void setHp(int x)
        {
            chrPlus.hp = x;
        }

        public int hpMax =>
            chrPlus.HpMaxValue;

        /// <summary>
        /// Counts, times and flags start at zero or false, all three animations at AniObj.Empty and
        /// chrPlus at ChrPlus.Emp. The kill list and clip arrays start empty and tough time starts
        /// as None. Cooldowns are built from 0 for steps, 1 for the second cooldown and 0.05 for
        /// gold. Each call creates its own dictionary, list, tuples and arrays.
        /// </summary>
        public static BodyStat CreateDefault(bool isFwdRight) {
            var tuple = new Tuple<int, float, float>(0, 0.0f, 0.0f);
            var tuple2 = new Tuple<string, FSharpOption<string>>("", null);
            ColdTime O5 = new ColdTime(0.0f);
            // Utils.enumVals<Element>() and an ElementRefPairInit go through
            // Utils.op_BarGreaterGreater, which yields (Element, ref-cell pair) tuples. F#'s dict
            // then turns these into a read-only dictionary, so later buff changes must go through
            // the ref cells.
            var elements = Utils.enumVals<Element>();
            var from = Utils.op_BarGreaterGreater<Element, Tuple<Element, Tuple<FSharpRef<float>, FSharpRef<float>>>>(elements,
                new Bootstrap.SkillDelegates.ElementRefPairInit());
            var enumerable = from;
            var dictionary = ExtraTopLevelOperators.CreateDictionary<Element, Tuple<FSharpRef<float>, FSharpRef<float>>>(enumerable);
            // Many adjacent parameters share a type, so a swapped argument still compiles. Keep
            // this list in step with the constructor's parameter order.
            return new BodyStat(isFwdRight, 0, 0.0f, 0, 0.0f, 0.0f, 0.0f, AniObj.Empty, AniObj.Empty, AniObj.Empty, false, 0.0f, Vector3.zero, tuple, false, 0.0f, 0.0f, false, O5, dictionary, new List<Tuple<string, int, int>>(), ChrPlus.Emp, false, false, false, false, false, 0, 0, 0.0f, tuple2, 0.0f, null, -1, false, false, new ColdTime(1f), 0.0f, false, false, false, new string[0], new float[0], new ColdTime(0.05f), 0, 0.0f, 0, 0.0f);
        }

        /// <summary>
        /// Used by Equals(object) and IEquatable; null gives false. Floats go through FloatEquals
        /// and the other fields through F#'s equivalence-relation equality, so NaN values count as
        /// equal, including inside CheckTuple.
        /// </summary>
        public bool Equals(BodyStat obj)
        {
            if (obj == null) {return false;}
            return FwdRightFlag == obj.FwdRightFlag
                && BalCount == obj.BalCount
                && FloatEquals(BalValue, obj.BalValue)
                && BonePressCount == obj.BonePressCount
                && FloatEquals(BonePressValue, obj.BonePressValue)
                && FloatEquals(BonePressRecoverTime, obj.BonePressRecoverTime)
                && FloatEquals(BonePressProtectTimer, obj.BonePressProtectTimer)
                && DefaultAnimation.Equals(obj.DefaultAnimation)
                && PreviousAnimation.Equals(obj.PreviousAnimation)
                && CurrentAnimation.Equals(obj.CurrentAnimation)
                && EndedFlag == obj.EndedFlag
                && FloatEquals(ProgressValue, obj.ProgressValue)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Vector3>(NextPosition, obj.NextPosition)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<int, float, float>>(CheckTuple, obj.CheckTuple)
                && RotatingFlag == obj.RotatingFlag
                && FloatEquals(LockUntil, obj.LockUntil)
                && FloatEquals(ParryLockUntil, obj.ParryLockUntil)
                && LockedFlag == obj.LockedFlag
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ColdTime>(StepCooldown, obj.StepCooldown)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IDictionary<Element, Tuple<FSharpRef<float>, FSharpRef<float>>>>(BuffMap, obj.BuffMap)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<List<Tuple<string, int, int>>>(KilledList, obj.KilledList)
                && ChrPlusData.Equals(obj.ChrPlusData)
                && AtkFlag == obj.AtkFlag
                && BashFlag == obj.BashFlag
                && InspireFlag == obj.InspireFlag
                && EleFlag == obj.EleFlag
                && CrystalFlag == obj.CrystalFlag
                && NormalAtkLevel == obj.NormalAtkLevel
                && MagicAtkLevel == obj.MagicAtkLevel
                && FloatEquals(AtkNextAt, obj.AtkNextAt)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<string, FSharpOption<string>>>(AtkNameTuple, obj.AtkNameTuple)
                && FloatEquals(StunDuration, obj.StunDuration)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<float>>(ToughDuration, obj.ToughDuration)
                && ParryStatValue == obj.ParryStatValue
                && DeathWithEnemyFlag == obj.DeathWithEnemyFlag
                && ShowFlag == obj.ShowFlag
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ColdTime>(SecondCooldown, obj.SecondCooldown)
                && FloatEquals(InvincibleDuration, obj.InvincibleDuration)
                && StartGoldFlag == obj.StartGoldFlag
                && InGoldFlag == obj.InGoldFlag
                && InGoldMatFlag == obj.InGoldMatFlag
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(ClipNameArray, obj.ClipNameArray)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<float[]>(ClipSpeedArray, obj.ClipSpeedArray)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ColdTime>(GoldCooldown, obj.GoldCooldown)
                && DemonRightStat == obj.DemonRightStat
                && FloatEquals(DemonRightDuration, obj.DemonRightDuration)
                && DemonLeftStat == obj.DemonLeftStat
                && FloatEquals(DemonLeftDuration, obj.DemonLeftDuration);
        }

        /// <summary>
        /// Hands any BodyStat to the typed Equals and returns false for anything else, including
        /// null.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            BodyStat stat = obj as BodyStat;
            if (stat != null) {
                return Equals(stat);
            }
            return false;
        }
    }
}
