/*
 * Holds one enemy's combat AI state and drives it frame by frame. crud builds an instance from a
 * character name's attack table, and upd is the per-frame entry point: it waits out FirstTimeLeft,
 * then runs normalUpd or, during most fight tutorials, tutUpd. The normal loop walks, reacts to
 * the target's sideways rolls and attacks, refills a queue of planned attacks (AtkResultList)
 * through crudAtk whenever it runs dry, and spends that queue front-first through atkUpd once
 * NextAttackTime has passed. Each queue entry holds an attack key, a distance window, a risk
 * factor and a tries counter, and atkUpd fires, steps toward or drops the front entry. ColdTime
 * fields rate-limit walking, rolling and turning, and AtkCooldownMap tracks per-attack use counts.
 */
using Bootstrap;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace Pumpkin
{
    /// <summary>
    /// A record-shaped class whose sixteen fields are exposed as properties numbered 0 to 15 in
    /// constructor order; equality, hashing and ToString all take in every one of those fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AiObj : IEquatable<AiObj>, IStructuralEquatable
    {
        /// <summary>
        /// Character AI settings, read here for attackCount when sizing a new queue, attackInterval
        /// when scheduling the next one, and fakeChc2 for the feint roll.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ChrAiSettings ChrAiSource;

        /// <summary>
        /// Attacks this enemy may use, already filtered by NotTenacious in crud; crudAtk picks from
        /// it, and the fake follow-up in atkUpd checks it for reach.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AtkPlus[] AtkList;

        /// <summary>
        /// Mean of the attack max distances that pass ShortRangeTest; walk treats a z gap below it
        /// as "in reach" and backs off or walks back, and walks forward otherwise.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal float MaxDisAvg;

        /// <summary>
        /// Gates walk; after every walk decision it is replaced by a fresh ColdTime with a random
        /// span, so walking is re-decided at irregular intervals.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ColdTime WalkCooldown;

        /// <summary>
        /// Gates rolling; roll resets it, and updStepHorAnswer and tutRollUpd only roll when it is
        /// over.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ColdTime RollCooldown;

        /// <summary>
        /// Gates turning; turn resets it, and each call to turn here checks it first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ColdTime TurnCooldown;

        /// <summary>
        /// The target attack state being answered; updAtkAnswer clears it to None whenever the
        /// target is not in an attack that has a live check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<Tuple<Tuple<string, FSharpOption<string>>, int>> TargetStatOpt;

        /// <summary>
        /// Planned answer to the target's attack as an animation type and a float; updAtkAnswer
        /// applies it at the end of every call while it is Some.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpOption<Tuple<AnimationType, float>> AtkAnswerOpt;

        /// <summary>
        /// Whether the target was rolling left or right on the previous updStepHorAnswer call, so a
        /// sideways roll is answered only on the frame it starts.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool TarRollHorFlag;

        /// <summary>
        /// Time.time after which atkUpd may run; walk pulls it earlier while the target is idle,
        /// rolling back, stepping forward or stunned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public float NextAttackTime;

        /// <summary>
        /// Queue of planned attacks: key, minimum distance, maximum distance, risk (the Lerp factor
        /// in atkUpd) and a shared tries counter that atkUpd decrements while the attack is out of
        /// range.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>> AtkResultList;

        /// <summary>
        /// Set by atkUpd after a feint-capable attack starts; while set, atkUpd fires one follow-up
        /// attack once Time.time passes FakeStart, then clears it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool FakeEnabled;

        /// <summary>
        /// Time.time at which the pending feint follow-up may fire.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public float FakeStart;

        /// <summary>
        /// True for the attack just started when it names a skill or a resistance roll succeeds;
        /// while attacking with it set, the AI neither answers the target's attacks nor turns
        /// before the last check ends.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool NotParryFlag;

        /// <summary>
        /// Countdown before any AI action; each update subtracts Time.deltaTime and returns until
        /// it is no longer positive.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public float FirstTimeLeft;

        /// <summary>
        /// Per-attack use budget: remaining uses and a ready time. atkUpd spends one use per launch
        /// and, at zero, sets the ready time to now plus DistanceLimits.AiSkillCd and refills the
        /// uses to AiMaxSkillCnt.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IDictionary<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>> AtkCooldownMap;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ChrAiSettings chrAi
        {
            get { return this.ChrAiSource; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public AtkPlus[] aiAtks
        {
            get { return this.AtkList; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public float avgAtkMaxDis
        {
            get { return this.MaxDisAvg; }
        }

        /// <summary>
        /// The setter lets walk install a new ColdTime with a random span after each decision.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public ColdTime walkCd
        {
            get { return this.WalkCooldown; }
            set { WalkCooldown = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public ColdTime rollCd
        {
            get { return this.RollCooldown; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public ColdTime turnCd
        {
            get { return this.TurnCooldown; }
        }

        /// <summary>
        /// Settable so updAtkAnswer can clear it and AiTables helpers given this instance can fill
        /// it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<Tuple<Tuple<string, FSharpOption<string>>, int>> curTarAtkStat
        {
            get { return this.TargetStatOpt; }
            set { TargetStatOpt = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<Tuple<AnimationType, float>> atkAnswer
        {
            get { return this.AtkAnswerOpt; }
            set { AtkAnswerOpt = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public bool isTarRollHor
        {
            get { return this.TarRollHorFlag; }
            set { TarRollHorFlag = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public float nextAtkTime
        {
            get { return this.NextAttackTime; }
            set { NextAttackTime = value; }
        }

        /// <summary>
        /// Read-only reference, but the list itself is mutated in place by crudAtk, crudTutAtk and
        /// atkUpd.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>> atkRsts
        {
            get { return this.AtkResultList; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public bool fakeFlag
        {
            get { return this.FakeEnabled; }
            set { FakeEnabled = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public float fakeStartProc
        {
            get { return this.FakeStart; }
            set { FakeStart = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public bool isNotParry
        {
            get { return this.NotParryFlag; }
            set { NotParryFlag = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public float fstTime
        {
            get { return this.FirstTimeLeft; }
            set { FirstTimeLeft = value; }
        }

        /// <summary>
        /// The inner FSharpRef cells are mutated in place by atkUpd, so the map contents change
        /// even though the property has no setter.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public IDictionary<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>> atkCdDict
        {
            get { return this.AtkCooldownMap; }
        }

        /// <summary>
        /// Stores each argument as given; the list and dictionary are kept by reference, not
        /// copied, so the caller's instances become this object's live state.
        /// </summary>
        public AiObj(
            ChrAiSettings chrAi,
            AtkPlus[] aiAtks,
            float avgAtkMaxDis,
            ColdTime walkCd,
            ColdTime rollCd,
            ColdTime turnCd,
            FSharpOption<Tuple<Tuple<string, FSharpOption<string>>, int>> curTarAtkStat,
            FSharpOption<Tuple<AnimationType, float>> atkAnswer,
            bool isTarRollHor,
            float nextAtkTime,
            List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>> atkRsts,
            bool fakeFlag,
            float fakeStartProc,
            bool isNotParry,
            float fstTime,
            IDictionary<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>> atkCdDict)
        {
            this.ChrAiSource = chrAi;
            this.AtkList = aiAtks;
            this.MaxDisAvg = avgAtkMaxDis;
            this.WalkCooldown = walkCd;
            this.RollCooldown = rollCd;
            this.TurnCooldown = turnCd;
            this.TargetStatOpt = curTarAtkStat;
            this.AtkAnswerOpt = atkAnswer;
            this.TarRollHorFlag = isTarRollHor;
            this.NextAttackTime = nextAtkTime;
            this.AtkResultList = atkRsts;
            this.FakeEnabled = fakeFlag;
            this.FakeStart = fakeStartProc;
            this.NotParryFlag = isNotParry;
            this.FirstTimeLeft = fstTime;
            this.AtkCooldownMap = atkCdDict;
        }

        /// <summary>
        /// Formats the record with the F# "%+A" printf pattern, which prints field names and
        /// values.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AiObj, string>>(
                new PrintfFormat<FSharpFunc<AiObj, string>, Unit, string, string, AiObj>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds the sixteen field hashes from AtkCooldownMap back to ChrAiSource; each step adds
        /// the field hash, (num &lt;&lt; 6) + (num &gt;&gt; 2) of the running value and a fixed
        /// constant. Starting from 0, the first step yields the constant plus the AtkCooldownMap
        /// hash, and each later step mixes the previous total in through the shifts.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num;
            if (this != null)
            {
                num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IDictionary<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>>>(comp, this.AtkCooldownMap) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.FirstTimeLeft) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((this.NotParryFlag ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.FakeStart) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((this.FakeEnabled ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>>(comp, this.AtkResultList) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.NextAttackTime) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((this.TarRollHorFlag ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Tuple<AnimationType, float>>>(comp, this.AtkAnswerOpt) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Tuple<Tuple<string, FSharpOption<string>>, int>>>(comp, this.TargetStatOpt) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ColdTime>(comp, this.TurnCooldown) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ColdTime>(comp, this.RollCooldown) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ColdTime>(comp, this.WalkCooldown) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.MaxDisAvg) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<AtkPlus[]>(comp, this.AtkList) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this.ChrAiSource.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Hashes with F# generic equality semantics, matching Equals(AiObj).
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares field by field in declaration order and stops at the first mismatch; a
        /// non-AiObj argument gives false. Float fields are compared with ==, so a NaN field makes
        /// two otherwise equal objects unequal here.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                AiObj aiObj = obj as AiObj;
                if (aiObj != null)
                {
                    if (this.ChrAiSource.Equals(aiObj.ChrAiSource, comp))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<AtkPlus[]>(comp, this.AtkList, aiObj.AtkList))
                        {
                            if (this.MaxDisAvg == aiObj.MaxDisAvg)
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ColdTime>(comp, this.WalkCooldown, aiObj.WalkCooldown))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ColdTime>(comp, this.RollCooldown, aiObj.RollCooldown))
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ColdTime>(comp, this.TurnCooldown, aiObj.TurnCooldown))
                                        {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Tuple<Tuple<string, FSharpOption<string>>, int>>>(comp, this.TargetStatOpt, aiObj.TargetStatOpt))
                                            {
                                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Tuple<AnimationType, float>>>(comp, this.AtkAnswerOpt, aiObj.AtkAnswerOpt))
                                                {
                                                    if (this.TarRollHorFlag == aiObj.TarRollHorFlag)
                                                    {
                                                        if (this.NextAttackTime == aiObj.NextAttackTime)
                                                        {
                                                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>>(comp, this.AtkResultList, aiObj.AtkResultList))
                                                            {
                                                                if (this.FakeEnabled == aiObj.FakeEnabled)
                                                                {
                                                                    if (this.FakeStart == aiObj.FakeStart)
                                                                    {
                                                                        if (this.NotParryFlag == aiObj.NotParryFlag)
                                                                        {
                                                                            if (this.FirstTimeLeft == aiObj.FirstTimeLeft)
                                                                            {
                                                                                // Reaching this line means the other fifteen fields
                                                                                // matched, so the dictionary comparison decides the
                                                                                // result.
                                                                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IDictionary<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>>>(comp, this.AtkCooldownMap, aiObj.AtkCooldownMap);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// 創建AiObj
        /// </summary>
        public static AiObj crud(string name)
        {
            // AiAtksDict is indexed by the character name, and only values passing NotTenacious go
            // into the attack list.
            AtkPlus[] fls =
                Utils.toArray<AtkPlus>().Invoke(SeqModule.Filter<AtkPlus>(new AiTables.NotTenacious(),
                    AtkPlusMod.AiAtksDict[name].Values));

            // Projects each kept attack to a max distance, then ShortRangeTest decides which
            // distances count toward the average.
            float[] rstArr =
                Utils.op_BarGreaterGreater<AtkPlus, float>(fls, new AiTables.MaxDisProjection(name));

            float[] constArr = Utils.filter<float>().Invoke(new AiTables.ShortRangeTest()).Invoke(rstArr);
            ChrAiSettings chrAiRst = ChrDataMod.chrAi(name);
            AtkPlus[] aiAtksRst = fls;
            // A null array from the filter throws here, before any averaging.
            if (constArr == null)
            {
                throw new ArgumentNullException("array");
            }
            float maxDisSum = 0f;
            for (int i = 0; i < constArr.Length; i++)
            {
                maxDisSum += constArr[i];
            }
            // Plain arithmetic mean: distances 1.5, 2.0 and 2.5 give 6.0 / 3 = 2.0. If no distance
            // passes the filter, this is 0f / 0 and yields NaN, and then no dis < MaxDisAvg test
            // in walk is true.
            float avgAtkMaxDisRst = maxDisSum / constArr.Length;

            // Initial cooldowns: walking uses 2f, rolling and turning use 1f; later walk cooldowns
            // are re-rolled with random spans.
            ColdTime walkCdRst = new ColdTime(2f);
            ColdTime rollCdRst = new ColdTime(1f);
            ColdTime turnCdRst = new ColdTime(1f);
            bool isTarRollHorRst = false;
            float nextAtkTimeRst = 0f;
            List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>> atkRstRst =
                new List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>();

            bool fakeFlagRst = false;
            float fakeStartProcRst = 0f;
            bool isNotParryRst = false;
            float fstTimeRst = EnemyAI.Params[5];

            // Only attacks passing IsFreeOrHarmful get a cooldown entry; atkUpd updates use counts
            // only for keys it finds here.
            var atkCdDictRst =
                ExtraTopLevelOperators.CreateDictionary<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>>(
                    Utils.op_BarGreaterGreater<AtkPlus, Tuple<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>>>(
                        Utils.filter<AtkPlus>().Invoke(new AiTables.IsFreeOrHarmful()).Invoke(fls),
                        new AiTables.MakeAtkEntry())
                    );

            // Both option fields start as None, so there is no target attack state and no planned
            // answer yet.
            return new AiObj(chrAiRst, aiAtksRst, avgAtkMaxDisRst, walkCdRst, rollCdRst, turnCdRst,
                null, null, isTarRollHorRst, nextAtkTimeRst, atkRstRst, fakeFlagRst, fakeStartProcRst,
                isNotParryRst, fstTimeRst, atkCdDictRst);
        }

        /// <summary>
        /// TurnCallback gets null as its argument; resetting the cooldown afterward stops the next
        /// turn until it is over again.
        /// </summary>
        public void turn(Character self)
        {
            self.bodyActionData.TurnCallback.Invoke(null);
            this.TurnCooldown.reset();
        }

        /// <summary>
        /// Rolls the same way the target is already rolling when it rolls sideways; otherwise
        /// EnemyAI.rollDgeRight picks a direction from the target.
        /// </summary>
        public void roll(Character self, Character tar)
        {
            bool rollRight;
            switch (tar.bodyStatData.CurrentAnimation.typeKind)
            {
            case AnimationType.RollRight:
                rollRight = true;
                break;
            case AnimationType.RollLeft:
                rollRight = false;
                break;
            default:
                rollRight = EnemyAI.rollDgeRight(tar);
                break;
            }
            // RollCallback receives true for a right roll and false for a left one, and the roll
            // cooldown restarts only after the callback has been issued.
            self.bodyActionData.RollCallback.Invoke(rollRight);
            this.RollCooldown.reset();
        }

        public void tutRollUpd(Character self, Character tar)
        {
            // When facing the target but unable to roll, this calls StepCallback(true), the same call
            // atkUpd makes when too far away, unless already stepping forward or rolling.
            if ((AniAction.isFaceToTar(self, tar) && !AniAction.canRoll(self, tar)) &&
                (self.bodyStatData.CurrentAnimation.typeKind != AnimationType.StepFwd && self.bodyStatData.CurrentAnimation.typeKind != AnimationType.RollRight) &&
                self.bodyStatData.CurrentAnimation.typeKind != AnimationType.RollLeft)
            {
                self.bodyActionData.StepCallback.Invoke(true);
            }

            // Rolls only when the roll cooldown is over and the two characters' FwdRightFlag values differ.
            if (this.rollCd.isOver && AniAction.canRoll(self, tar) && self.bodyStatData.FwdRightFlag != tar.bodyStatData.FwdRightFlag)
            {
                this.roll(self, tar);
            }
        }

        /// <summary>
        /// Builds a one-entry tutorial queue from low-priority attacks, narrowed to the current
        /// tutorial type. If nothing matches, the queue stays empty and fakeFlag is left as it was.
        /// </summary>
        public void crudTutAtk(Character self)
        {
            this.atkRsts.Clear();
            AtkPlus[] lowPriorityAtks = Utils.filter<AtkPlus>().Invoke(new AiTables.IsLowPriority()).Invoke(this.aiAtks);
            AtkPlus[] tutAtks;
            FSharpOption<FightTutTyp> fightTut = SaveData.FightTut;
            // Evade and Forward tutorials use only attacks with the zero-speed tag for this
            // character; StabAnswer uses only stabs; every other case keeps the whole low-priority
            // set.
            if (fightTut != null && (fightTut.Value == FightTutTyp.Evade || fightTut.Value == FightTutTyp.Forward))
            {
                tutAtks = Utils.filter<AtkPlus>().Invoke(new AiTables.HasZeroSpeedTag(self)).Invoke(lowPriorityAtks);
            }
            else if (fightTut != null && fightTut.Value == FightTutTyp.StabAnswer)
            {
                tutAtks = Utils.filter<AtkPlus>().Invoke(new AiTables.IsStab()).Invoke(lowPriorityAtks);
            }
            else
            {
                tutAtks = lowPriorityAtks;
            }
            if (tutAtks.Length > 0)
            {
                // Picks one attack with weights from AtkChance, so attacks with higher chance
                // values are chosen more often.
                int item = Utils.WeightedIndex(Utils.op_BarGreaterGreater<AtkPlus, float>(tutAtks, new AiTables.AtkChance()));
                AtkPlus aki = tutAtks[item];
                List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>> results = this.atkRsts;
                Tuple<string, FSharpOption<string>> item2 = aki.nameTuple;
                float item3 = aki.disMinValue;
                float item4 = EnemyAI.maxDis(self.name, aki);
                float item5;
                // Risk becomes the Lerp factor in atkUpd: named skills draw from 0.6–0.8, plain
                // attacks from 0.1–0.8, so plain attacks may cut into the next move earlier.
                if (FSharpOption<string>.get_IsSome(aki.nameTuple.Item2))
                {
                    item5 = Utils.rdm(0.6f, 0.8f);
                }
                else
                {
                    item5 = Utils.rdm(0.1f, 0.8f);
                }

                // The tries counter starts at EnemyAI.Params[13], truncated to int by the cast.
                results.Add(new Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>(item2, item3, item4,
                    item5, Operators.Ref<int>((int)EnemyAI.Params[13])));

                this.fakeFlag = false;
            }
        }

        /// <summary>
        /// Rebuilds AtkResultList from scratch. A player-flag character follows its configured
        /// attack list; other characters draw a random number of off-cooldown attacks, which are
        /// then reordered and split through EnemyAI's two temporary lists. With
        /// DistanceLimits.SpceAtk on, a non-player character whose name has a fixed list gets that
        /// list instead. fakeFlag is cleared at the end in every case.
        /// </summary>
        public void crudAtk(Character self, Character tar)
        {
            this.atkRsts.Clear();
            if (self.playerFlag)
            {
                // For a player-flag character, the queue is built from the keys in ChrPlusData.AttackList and
                // ChrPlusData.InspireAttack, resolved with FindAtkByName. The cooldown filter is not used here.
                Tuple<string, FSharpOption<string>>[] comboKeys = Utils.op_BarGreaterGreater<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>>(Utils.removeFoot<Tuple<Tuple<string, FSharpOption<string>>, int>>(self.bodyStatData.ChrPlusData.AttackList), new AiTables.TakeKey());
                // The inspire attack is added to the combo keys with addFoot, and FindAtkByName
                // turns each key into an AtkPlus from this AI.
                AtkPlus[] playerAtks = Utils.op_BarGreaterGreater<Tuple<string, FSharpOption<string>>, AtkPlus>(Utils.addFoot<Tuple<string, FSharpOption<string>>>(new Tuple<string, FSharpOption<string>>(self.bodyStatData.ChrPlusData.InspireAttack, null), comboKeys), new AiTables.FindAtkByName(this));
                // Count is drawn around attackCount and never falls below 1: with attackCount 1
                // the draw is rdmInt(0, 2) and a result of 0 becomes 1.
                int atkCount = Math.Max(1, Utils.rdmInt(this.ChrAiSource.attackCount - 1, this.ChrAiSource.attackCount + 1));
                // One shared index cell, so each AddAtkAndAdvance iteration continues where the
                // previous one stopped in playerAtks.
                FSharpRef<int> idx = new FSharpRef<int>(0);
                Utils.forDo(atkCount, new AiTables.AddAtkAndAdvance(this, self, playerAtks, idx));
            }
            else
            {
                // Health ratio widens the upper bound of the draw: attackCount 3 at 40/100 hp
                // gives rdmInt(2, 3 + 4), at 80/100 hp rdmInt(2, 3 + 2).
                float hpRatio = (float)self.bodyStatData.hp / (float)self.bodyStatData.hpMax;
                int minCount = this.ChrAiSource.attackCount - 1;
                int maxCount = this.ChrAiSource.attackCount;
                int extraCount;
                if (hpRatio < 0.5f)
                {
                    extraCount = 4;
                }
                else
                {
                    extraCount = 2;
                }

                int atkCount = Math.Max(1, Utils.rdmInt(minCount, maxCount + extraCount));

                // When every attack is on cooldown, the full list is used instead, so an empty
                // candidate set comes only from an empty AtkList.
                AtkPlus[] readyAtks = Utils.filter<AtkPlus>().Invoke(new AiTables.IsOffCooldown(this)).Invoke(this.AtkList);

                AtkPlus[] candidates;
                if (readyAtks.Length != 0)
                {
                    candidates = readyAtks;
                }
                else
                {
                    candidates = this.AtkList;
                }

                AtkPlus[] allowedAtks;
                // Only "goat" is narrowed further, by IsAllowedDifficulty.
                if (string.Equals(self.name, "goat"))
                {
                    allowedAtks = Utils.filter<AtkPlus>().Invoke(new AiTables.IsAllowedDifficulty()).Invoke(candidates);
                }
                else
                {
                    allowedAtks = candidates;
                }

                Utils.forDo(atkCount, new AiTables.ChooseAndQueueAtk(this, self, allowedAtks));

                if (this.atkRsts.Count > 0)
                {
                    // Entries are grouped by key and each group goes through TakeTwo before the
                    // groups are flattened back together.
                    Tuple<Tuple<string, FSharpOption<string>>, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[]>[] groups =
                        ArrayModule.GroupBy<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>, Tuple<string, FSharpOption<string>>>(
                            new AiTables.SelectKey(),
                            Utils.toArray<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>().Invoke(this.atkRsts));

                    Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[][] trimmedGroups =
                        ArrayModule.Map<Tuple<Tuple<string, FSharpOption<string>>, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[]>, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[]>(
                            new AiTables.TakeTwo(), groups);

                    Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[] flatAtks =
                        ArrayModule.Concat<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>(trimmedGroups);

                    // When the first entry's max distance (Item3) is less than the z gap to the
                    // target, the whole list is sorted by AtkComparer on SelectDis. For example, a
                    // max of 2.0 against a gap of 3.5 sorts it; a gap of 1.5 keeps the grouped
                    // order.
                    float firstMaxDis = flatAtks[0].Item3;
                    Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[] orderedAtks;
                    if (firstMaxDis < Math.Abs(self.bodyTfsData.rootTf.position.z - tar.bodyTfsData.rootTf.position.z))
                    {
                        orderedAtks = ArrayModule.SortWith<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>(
                            new AiTables.AtkComparer(new AiTables.SelectDis()), flatAtks);
                    }
                    else
                    {
                        orderedAtks = flatAtks;
                    }

                    // TempAtks0 and TempAtks1 are static buffers shared by every AiObj, so they
                    // are cleared before CollectTempAtk fills them, and their contents are copied
                    // out right away.
                    EnemyAI.TempAtks0.Clear();
                    EnemyAI.TempAtks1.Clear();
                    Utils.iter<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>().Invoke(new AiTables.CollectTempAtk()).Invoke(orderedAtks);

                    // The final order puts every TempAtks0 entry ahead of every TempAtks1 entry.
                    this.atkRsts.Clear();
                    this.atkRsts.AddRange(EnemyAI.TempAtks0);
                    this.atkRsts.AddRange(EnemyAI.TempAtks1);
                }
            }

            Utils.forRecord("控制AI动作");
            if (DistanceLimits.SpceAtk && !self.playerFlag)
            {
                // EnemyAI.AtkFlag is static and flips on each such call, so darkKnight alternates
                // between its two lists, and the alternation is shared with every other enemy
                // using this path.
                EnemyAI.AtkFlag = !EnemyAI.AtkFlag;
                // Maps each attack key of AtkList to its AtkPlus; CreateDictionary throws on a
                // duplicate key, so AtkList keys must be unique.
                var atkByKey =
                    ExtraTopLevelOperators.CreateDictionary<Tuple<string, FSharpOption<string>>, AtkPlus>(
                        Utils.op_BarGreaterGreater<AtkPlus, Tuple<Tuple<string, FSharpOption<string>>, AtkPlus>>(this.AtkList, new AiTables.PairWithKey()));

                // Fixed per-character attack lists. Repeated keys, such as the second
                // samurai_StrongAttk4 for "nun", make the same attack queue again at that
                // position.
                Tuple<string, FSharpOption<string>>[] day;
                string text = self.name;
                if (string.Equals(text, "darkKnight"))
                {
                    if (EnemyAI.AtkFlag)
                    {
                        day = new Tuple<string, FSharpOption<string>>[]
                        {
                                new Tuple<string, FSharpOption<string>>("Frank_RPG_Warrior_ShieldAttack02",null),
                                new Tuple<string, FSharpOption<string>>("heavyLance_Combo03_4",null),
                                new Tuple<string, FSharpOption<string>>("Frank_RPG_Warrior_ShieldAttack02",null)
                        };
                    }
                    else
                    {
                        day = new Tuple<string, FSharpOption<string>>[]
                        {
                                new Tuple<string, FSharpOption<string>>("2HS_Skill_D", FSharpOption<string>.Some("骷髅刺横")),
                                new Tuple<string, FSharpOption<string>>("Frank_RPG_Mage_Attack06", FSharpOption<string>.Some("骷髅刺环")),
                                new Tuple<string, FSharpOption<string>>("2HS_Skill_D", FSharpOption<string>.Some("骷髅刺横"))
                        };
                    }
                }
                else if (string.Equals(text, "mageKnight0"))
                {

                    day = new Tuple<string, FSharpOption<string>>[]
                    {

                            new Tuple<string, FSharpOption<string>>("Paladin_Anim_Combo_02_3",null),
                            new Tuple<string, FSharpOption<string>>("Magical_Knight_atk_sword07", FSharpOption<string>.Some("闪电斩")),
                            new Tuple<string, FSharpOption<string>>("Rapier_stinger_04", FSharpOption<string>.Some("落雷"))
                    };
                }
                else if (string.Equals(text, "thirdKnight"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {

                            new Tuple<string, FSharpOption<string>>("GreatSword_Skill03",null),
                            new Tuple<string, FSharpOption<string>>("BigSword_Grruzam_Skill_F",null)
                    };
                }
                else if (string.Equals(text, "joker"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {

                            new Tuple<string, FSharpOption<string>>("grruFighter_Skill_L_Root", FSharpOption<string>.Some("高速火球")),
                            new Tuple<string, FSharpOption<string>>("Frank_RPG_Mage_Skill03", FSharpOption<string>.Some("火焰冲击"))
                    };
                }
                else if (string.Equals(text, "axeMan"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("Brutal_attack_03",null),
                            new Tuple<string, FSharpOption<string>>("Brutal_attack_05",null)
                    };
                }
                else if (string.Equals(text, "mummy"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("Frank_RPG_2Hand_Combo05_All",null),
                            new Tuple<string, FSharpOption<string>>("BigSword_Grruzam_Skill_E",null),
                            new Tuple<string, FSharpOption<string>>("2HS_Skill_E",null)
                    };
                }
                else if (string.Equals(text, "paladin1"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("axe_buff_01", FSharpOption<string>.Some("十字环")),
                            new Tuple<string, FSharpOption<string>>("Frank_RPG_Dual_Skill03_PowerAttack",null)
                    };
                }
                else if (string.Equals(text, "graveyardKeeper"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("Frank_RPG_Dual_Combo06_4",null),
                            new Tuple<string, FSharpOption<string>>("Orientalism_Dual_Combo_03_1",null),
                            new Tuple<string, FSharpOption<string>>("Orientalism_Dual_Combo_04",null),
                            new Tuple<string, FSharpOption<string>>("Frank_RPG_Spear_Attack04",null)
                    };
                }
                else if (string.Equals(text, "nun"))
                {
                    day = Utils.op_BarGreaterGreater<string, Tuple<string, FSharpOption<string>>>(new string[]
                    {
                            "GhostSamurai_APose_Attack01_2_ALL_Root",
                            "GhostSamurai_APose_Attack02_2_ALL_Root",
                            "samurai_StrongAttk4",
                            "samurai_StrongAttk4",
                            "grruFighter_Skill_O_Root"
                    }, new AiTables.NameToKey());
                }
                else if (string.Equals(text, "scout"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("Paladin_Anim_Attack_Shield02",null),
                            new Tuple<string, FSharpOption<string>>("InsaneGun_combo_02_5", FSharpOption<string>.Some("后撤斩"))
                    };
                }
                else if (string.Equals(text, "tunic"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("Spear_attack07", FSharpOption<string>.Some("黑暗球")),
                            new Tuple<string, FSharpOption<string>>("Twinblades_attack08",null)
                    };
                }
                else if (string.Equals(text, "heavyKnight"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("Protector_Attack15_Buff_Root", FSharpOption<string>.Some("十字柱")),
                            new Tuple<string, FSharpOption<string>>("Protector_Attack12_Root",null)
                    };
                }
                else if (string.Equals(text, "plague"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("Magical_Knight_atk_energy05", FSharpOption<string>.Some("腐蚀柱一")),
                            new Tuple<string, FSharpOption<string>>("StrongAttk1",null),
                            new Tuple<string, FSharpOption<string>>("Frank_RPG_Katana_S2_Combo02_01",null)
                    };
                }
                else if (string.Equals(text, "ass1"))
                {
                    day = Utils.op_BarGreaterGreater<string, Tuple<string, FSharpOption<string>>>(new string[]
                    {
                            "TwinDaggers_Attack7",
                            "TwinDaggers_Attack5_1"
                    }, new AiTables.NameToKeyB());
                }
                else if (string.Equals(text, "knightA0"))
                {
                    day = Utils.op_BarGreaterGreater<string, Tuple<string, FSharpOption<string>>>(new string[]
                    {
                            "Frank_RPG_Katana_S1_Skill01",
                            "MediumAttk1"
                    }, new AiTables.NameToKeyC());
                }
                else if (string.Equals(text, "rapier"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("rapier_attack_05_left", FSharpOption<string>.Some("火焰二连")),
                            new Tuple<string, FSharpOption<string>>("swordSheath_attack_01",null),
                            new Tuple<string, FSharpOption<string>>("TwinDaggers_Attack2",null)
                    };
                }
                else if (string.Equals(text, "inquisitor"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("Air_Punch02", FSharpOption<string>.Some("十字柱二")),
                            new Tuple<string, FSharpOption<string>>("BodyCheck",null),
                            new Tuple<string, FSharpOption<string>>("Combo12_3",null),
                            new Tuple<string, FSharpOption<string>>("Skill_B_Root",null)
                    };
                }
                else if (string.Equals(text, "crossSpear"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("spearShield_Combo_Stings",null)
                    };
                }
                else if (string.Equals(text, "mummy2"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("spear_skill2", FSharpOption<string>.Some("腐烂冲击")),
                            new Tuple<string, FSharpOption<string>>("Frank_RPG_Assassin_Attack01",null)
                    };
                }
                else if (string.Equals(text, "mageKnight1"))
                {
                    day = new Tuple<string, FSharpOption<string>>[]
                    {
                            new Tuple<string, FSharpOption<string>>("Frank_RPG_Mage_Attack06", FSharpOption<string>.Some("寒冰冲击")),
                            new Tuple<string, FSharpOption<string>>("Magical_Knight_atk_energy03", FSharpOption<string>.Some("冰刺一"))
                    };
                }
                else if (string.Equals(text, "zombieHammer"))
                {
                    day = Utils.op_BarGreaterGreater<string, Tuple<string, FSharpOption<string>>>(new string[]
                    {
                            "GreatSword_SPAttack2",
                            "GreatSword_Attack_Execution3"
                    }, new AiTables.NameToKeyD());
                }
                else if (string.Equals(text, "viking"))
                {
                    day = Utils.op_BarGreaterGreater<string, Tuple<string, FSharpOption<string>>>(new string[]
                    {
                            "Frank_RPG_2Hand_Skill01_WhirlWind",
                            "Frank_RPG_2Hand_Combo02_2",
                            "Twinblades_attack08"
                    }, new AiTables.NameToKeyE());
                }
                else if (string.Equals(text, "assLeader"))
                {
                    day = Utils.op_BarGreaterGreater<string, Tuple<string, FSharpOption<string>>>(new string[]
                    {
                            "TwinDaggers_Attack7",
                            "TwinDaggers_Attack3"
                    }, new AiTables.NameToKeyF());
                }
                else if (string.Equals(text, "prisonerKnight"))
                {
                    day = Utils.op_BarGreaterGreater<string, Tuple<string, FSharpOption<string>>>(new string[]
                    {
                            "BrutalArakh_attack_06",
                            "Frank_RPG_Warrior_Combo06_All"
                    }, new AiTables.NameToKeyG());
                }
                else
                {
                    // Names without a fixed list get an empty array, which leaves the queue built
                    // above untouched.
                    day = new Tuple<string, FSharpOption<string>>[0];
                }

                var specialKeys = day;
                // A non-empty fixed list replaces the whole queue; keys that HasAnimOrLog rejects
                // are dropped before lookup, and the rest keep their listed order.
                if (specialKeys.Length > 0)
                {
                    this.atkRsts.Clear();

                    Tuple<string, FSharpOption<string>>[] knownKeys = Utils.filter<Tuple<string, FSharpOption<string>>>().Invoke(new AiTables.HasAnimOrLog(atkByKey)).Invoke(specialKeys);

                    Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[] specialAtks =
                        Utils.op_BarGreaterGreater<AtkPlus, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>(Utils.op_BarGreaterGreater<Tuple<string,
                            FSharpOption<string>>, AtkPlus>(knownKeys, new AiTables.DictLookup(atkByKey)), new AiTables.BuildAtkEntry(self));

                    this.atkRsts.AddRange(specialAtks);
                }
            }

            // A new queue starts with no pending feint.
            this.fakeFlag = false;
        }

        /// <summary>
        /// Runs every frame the character can act: first pulls the next attack time forward
        /// depending on the target's animation, then, when the walk cooldown is over and this
        /// character is walking or idle, chooses between stopping, stepping back, walking back and
        /// walking forward.
        /// </summary>
        public void walk(Character self, Character tar)
        {
            // Subtracting deltaTime on top of real time makes the deadline come sooner: an idle
            // target makes it arrive twice as fast, a forward step three times, a stun five times,
            // and a backward roll 5 to 16 times as fast.
            switch (tar.bodyStatData.CurrentAnimation.typeKind)
            {
            case AnimationType.Idle:
                this.nextAtkTime = this.NextAttackTime - Time.deltaTime;
                break;
            case AnimationType.RollBwd:
                this.nextAtkTime = this.NextAttackTime - Time.deltaTime * Utils.rdm(4f, 15f);
                break;
            case AnimationType.StepFwd:
                this.nextAtkTime = this.NextAttackTime - Time.deltaTime * 2f;
                break;
            case AnimationType.Stun:
                this.nextAtkTime = this.NextAttackTime - Time.deltaTime * 4f;
                break;
            }

            AnimationType selfAni = self.bodyStatData.CurrentAnimation.typeKind;
            if (this.WalkCooldown.isOver && (selfAni == AnimationType.WalkFwd || selfAni == AnimationType.WalkBwd || selfAni == AnimationType.Idle))
            {
                // Only the z gap between root transforms counts as distance here.
                float dis = Math.Abs(self.bodyTfsData.rootTf.position.z - tar.bodyTfsData.rootTf.position.z);
                if (dis < this.MaxDisAvg)
                {
                    // Near the board on the side given by FwdRightFlag: with FwdRightFlag set, z is below CamDis;
                    // otherwise z is above Room.Distance − CamDis.
                    bool nearBoard = (self.bodyStatData.FwdRightFlag && self.bodyTfsData.rootTf.position.z < GameCam.CamDis)
                        || (!self.bodyStatData.FwdRightFlag && self.bodyTfsData.rootTf.position.z > Room.Distance - GameCam.CamDis);
                    if (nearBoard && self.bodyStatData.CurrentAnimation.typeKind != AnimationType.Idle)
                    {
                        // Near the board while moving, the enemy goes idle instead of moving
                        // closer to it.
                        self.bodyActionData.IdleCallback.Invoke(null);
                        this.walkCd = new ColdTime(Utils.rdm(0.8f, 1f));
                        return;
                    }
                    // Inside average reach, the enemy calls StepCallback(false) 10% of the time, the same
                    // call atkUpd uses when the target is too close; otherwise it calls
                    // WalkCallback(false). Beyond average reach it calls WalkCallback(true).
                    if (Utils.chc(0.1f))
                    {
                        self.bodyActionData.StepCallback.Invoke(false);
                        this.walkCd = new ColdTime(Utils.rdm(0.8f, 1f));
                        return;
                    }
                    self.bodyActionData.WalkCallback.Invoke(false);
                    this.walkCd = new ColdTime(Utils.rdm(0.5f, 1f));
                    return;
                }
                // Out of average reach, the enemy always walks forward.
                self.bodyActionData.WalkCallback.Invoke(true);
                this.walkCd = new ColdTime(Utils.rdm(0.8f, 1f));
            }
        }

        /// <summary>
        /// Handles the front queue entry, so AtkResultList must not be empty. When not attacking,
        /// or far enough into the current attack, it fires the entry if the distance lies strictly
        /// between its min and adjusted max; otherwise it spends a try and steps toward the window.
        /// Mid-attack, it only fires a pending feint follow-up. An entry leaves the queue when
        /// fired, when its tries run out, or when backing up to the board still cannot reach its
        /// minimum.
        /// </summary>
        public void atkUpd(Character self, Character tar)
        {
            Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>> atkInfo = this.AtkResultList[0];
            Tuple<string, FSharpOption<string>> aki = atkInfo.Item1;
            float akiMin = atkInfo.Item2;
            float akiMax = atkInfo.Item3;
            float akiRisk = atkInfo.Item4;
            FSharpRef<int> akiSeconds = atkInfo.Item5;

            // The upper bound is kept just above Room.MinDis: with MinDis 1.0 and an entry max of
            // 0.8, the window ends at 1.02.
            float atkDis = Math.Max(Room.MinDis + 0.02f, akiMax);
            bool isAtk = self.bodyStatData.CurrentAnimation.typeKind == AnimationType.Atk;
            AnimationClip clip = self.bodyStatData.CurrentAnimation.mainAnimClip;
            FSharpRef<float> currDis = new FSharpRef<float>(Room.chrDis(self, tar));

            bool afterLastCheck = false;
            float fstCheckTime = 0f;
            if (isAtk)
            {
                AniInfo informationClip = self.bodyStatData.CurrentAnimation.mainInfo;
                float lastCheckEnd = AniUtils.lastCheck(informationClip.Events).Item2;
                float fstCheckStart = AniUtils.fstCheck(informationClip.Events).Item1;
                // Seconds into the clip when the first check begins, minus an
                // AniAction.Params2[17] lead scaled by clip speed; it later scales the feint
                // delay.
                fstCheckTime = fstCheckStart * clip.length - AniAction.Params2[17] * informationClip.Speed;
                // The next attack may start once ProgressValue passes a point between the end of the last
                // check event and the clip's duration, set by the entry's risk. With lastCheckEnd
                // 0.5, Duration 1.0 and risk 0.6, that point is 0.8. A lower risk lets the next
                // attack cut in earlier.
                afterLastCheck = self.bodyStatData.ProgressValue > Mathf.Lerp(lastCheckEnd, informationClip.Duration, akiRisk);
            }

            if (!isAtk || afterLastCheck)
            {
                // The "demon" may blink when it is more than 0.5 inside the minimum or more than
                // 0.7 beyond the maximum, and it does so 80% of the time.
                bool farFromRange = string.Equals(self.name, "demon")
                    && ((currDis.contents < akiMin && akiMin - currDis.contents > 0.5f)
                        || (currDis.contents > atkDis && currDis.contents - atkDis > 0.7f));
                if (farFromRange && Utils.chc(0.8f))
                {
                    // The blink distance is at least 1: an entry minimum of 0.4 still blinks to 1
                    // or more, and the distance is measured again after the blink.
                    float blinkMin = Math.Max(1f, akiMin);
                    float blinkMax = Utils.clamp<float>(blinkMin, 5f, atkDis);
                    AniAction.demonBlink(self, tar, Utils.rdm(blinkMin, blinkMax));
                    currDis.contents = Room.chrDis(self, tar);
                }

                // Both bounds are exclusive, so a distance exactly at akiMin or atkDis does not
                // fire.
                if (currDis.contents > akiMin && currDis.contents < atkDis)
                {
                    bool canFake;
                    // Stabs and named skills never feint; other attacks feint with chance
                    // fakeChc2.
                    if (AniEvtMod.isStab(aki.Item1) || FSharpOption<string>.get_IsSome(aki.Item2))
                    {
                        canFake = false;
                    }
                    else
                    {
                        canFake = Utils.chc(this.ChrAiSource.fakeChc2);
                    }

                    if (this.AtkCooldownMap.ContainsKey(aki))
                    {
                        Tuple<FSharpRef<int>, FSharpRef<float>> cooldown = this.AtkCooldownMap[aki];
                        FSharpRef<float> readyTime = cooldown.Item2;
                        FSharpRef<int> useCount = cooldown.Item1;
                        // Each launch spends one use. At zero, the ready time moves to now plus
                        // AiSkillCd and the count refills; with AiMaxSkillCnt 2, every second
                        // launch starts the cooldown.
                        useCount.contents = useCount.contents - 1;
                        if (useCount.contents <= 0)
                        {
                            readyTime.contents = Time.time + DistanceLimits.AiSkillCd;
                            useCount.contents = DistanceLimits.AiMaxSkillCnt;
                        }
                    }

                    self.bodyActionData.AttackCallback.Invoke(new Tuple<Tuple<string, FSharpOption<string>>, int>(aki,
                        self.playerFlag ? EnemyAI.playerAtkLv(self.bodyStatData.ChrPlusData, aki.Item1, aki.Item2) :
                        //如果是敌人的，就用这个 
                        EnemyAI.notPlayerAtkLv<string>(aki.Item1, aki.Item2)));

                    if (DistanceLimits.isGoldMan(self.name))
                    {
                        // With the target attacking, gold starts with chance 1 − 0.25 × 0.25 =
                        // 0.9375; otherwise only the 0.25 roll applies.
                        if ((tar.bodyStatData.CurrentAnimation.typeKind == AnimationType.Atk && Utils.chc(0.75f)) || Utils.chc(0.25f))
                        {
                            self.bodyStatData.isStartGold = true;
                        }
                    }
                    Utils.forRecord("必定回应对方攻击");

                    // Named skills are always marked unparryable; other attacks are marked by
                    // chance from this character's resistance times the equipped resistance.
                    this.isNotParry = FSharpOption<string>.get_IsSome(aki.Item2)
                        || Utils.chc(self.attr(Attr.Resis) * DistanceLimits.equipAttr(false, Attr.Resis));

                    // An existing feint is not rescheduled, so only the first feint-capable launch
                    // sets FakeStart.
                    if (canFake && !this.FakeEnabled)
                    {
                        this.fakeFlag = true;
                        this.fakeStartProc = Time.time + Utils.rdm(EnemyAI.Params[1], EnemyAI.Params[2]) * fstCheckTime;
                    }

                    // The fired entry is dropped here, so the next call sees the following queued
                    // attack.
                    this.AtkResultList.RemoveAt(0);
                    return;
                }

                // One try is spent per call while not stepping. When the count reaches 0 the entry
                // is dropped, and because the checks below require a positive count, there is no
                // step and no second removal on that call. An entry whose count starts at 0 or
                // below is never spent or dropped here, and never makes the enemy step.
                if (akiSeconds.contents > 0
                    && self.bodyStatData.CurrentAnimation.typeKind != AnimationType.StepBwd
                    && self.bodyStatData.CurrentAnimation.typeKind != AnimationType.StepFwd)
                {
                    akiSeconds.contents = akiSeconds.contents - 1;
                    if (akiSeconds.contents == 0)
                    {
                        this.AtkResultList.RemoveAt(0);
                    }
                }

                // Too far: step forward unless already doing so.
                if (currDis.contents > atkDis && akiSeconds.contents > 0 && self.bodyStatData.CurrentAnimation.typeKind != AnimationType.StepFwd)
                {
                    self.bodyActionData.StepCallback.Invoke(true);
                }

                if (currDis.contents < akiMin && akiSeconds.contents > 0)
                {
                    // Too close: if even the distance to the board behind cannot open the gap to
                    // akiMin, the entry is dropped; otherwise step back unless already stepping
                    // back.
                    if (currDis.contents + Room.boardDis(false, self) < akiMin)
                    {
                        this.AtkResultList.RemoveAt(0);
                        return;
                    }
                    if (self.bodyStatData.CurrentAnimation.typeKind != AnimationType.StepBwd)
                    {
                        self.bodyActionData.StepCallback.Invoke(false);
                    }
                }
                return;
            }

            // Reached only mid-attack before the risk point. The follow-up uses the current front
            // entry, which is the attack after the one that set the flag, and it fires only when
            // the target is not attacking and some attack in AtkList is within reach.
            if (this.FakeEnabled && Time.time > this.FakeStart)
            {
                this.fakeFlag = false;
                if (tar.bodyStatData.CurrentAnimation.typeKind != AnimationType.Atk)
                {
                    AtkPlus[] reachableAtks = Utils.filter<AtkPlus>().Invoke(new AiTables.IsWithinReach(self, currDis)).Invoke(this.AtkList);
                    if (reachableAtks.Length != 0)
                    {
                        self.bodyActionData.AttackCallback.Invoke(new Tuple<Tuple<string, FSharpOption<string>>, int>(aki, self.playerFlag ?
                            EnemyAI.playerAtkLv(self.bodyStatData.ChrPlusData, aki.Item1, aki.Item2) : EnemyAI.notPlayerAtkLv<string>(aki.Item1, aki.Item2)));
                    }
                }
            }
        }

        /// <summary>
        /// Answers a target that has just started a sideways roll by rolling or turning, then turns
        /// to face the target if it has gone behind.
        /// </summary>
        public void updStepHorAnswer(Character self, Character tar)
        {
            bool tarRolling = tar.bodyStatData.CurrentAnimation.typeKind == AnimationType.RollLeft || tar.bodyStatData.CurrentAnimation.typeKind == AnimationType.RollRight;
            bool selfNotRolling = self.bodyStatData.CurrentAnimation.typeKind != AnimationType.RollLeft && self.bodyStatData.CurrentAnimation.typeKind != AnimationType.RollRight;

            // tarRolling != TarRollHorFlag together with tarRolling means the roll began since the
            // previous call, so one roll triggers at most one answer.
            if (selfNotRolling && tarRolling && tarRolling != this.TarRollHorFlag
                && self.bodyStatData.CurrentAnimation.typeKind != AnimationType.Atk
                && AniAction.isFaceToTar(self, tar)
                && this.RollCooldown.isOver)
            {
                // Roll and turn weigh 1 each when a roll is possible; otherwise the roll weight is
                // 0 and only a turn can be picked. The turn still needs its own cooldown to be
                // over.
                float[] weights = new float[2];
                weights[0] = AniAction.canRoll(self, tar) ? 1f : 0f;
                weights[1] = 1f;
                switch (Utils.WeightedIndex(weights))
                {
                case 0:
                    this.roll(self, tar);
                    break;
                default:
                    if (this.TurnCooldown.isOver)
                    {
                        this.turn(self);
                    }
                    break;
                }
            }

            // The flag is recorded on every call, whether or not an answer was made.
            this.isTarRollHor = tarRolling;
            AnimationType aniType = self.bodyStatData.CurrentAnimation.typeKind;
            if (!AniAction.isFaceToTar(self, tar)
                && aniType != AnimationType.StepBwd && aniType != AnimationType.RollRight && aniType != AnimationType.RollLeft)
            {
                // An unparryable attack is not interrupted by turning until ProgressValue reaches
                // the end of its last check.
                if (aniType == AnimationType.Atk && this.NotParryFlag)
                {
                    AniInfo informationClip = self.bodyStatData.CurrentAnimation.mainInfo;
                    float lastCheckEnd = AniUtils.lastCheck(informationClip.Events).Item2;
                    if (self.bodyStatData.ProgressValue < lastCheckEnd)
                    {
                        return;
                    }
                }
                if (this.TurnCooldown.isOver)
                {
                    this.turn(self);
                }
            }
        }

        /// <summary>
        /// Recomputes the answer to the target's current attack and then applies any planned
        /// answer. The target must be in an attack that still has a live check; otherwise both
        /// option fields are cleared.
        /// </summary>
        public void updAtkAnswer(Character self, Character tar)
        {
            switch (tar.bodyStatData.CurrentAnimation.typeKind)
            {
            case AnimationType.Atk:
                bool hasCheck;
                // With at most one IsCheckAll event, the check counts as live only if some segment
                // collider passes IsNotDisabled; with more events it always counts as live.
                if (Utils.filter<AnimationEvent>().Invoke(new AiTables.IsCheckAll()).Invoke(tar.bodyStatData.CurrentAnimation.mainInfo.Events).Length <= 1)
                {
                    hasCheck = SeqModule.Exists<SegmentCollider>(new AiTables.IsNotDisabled(),
                        tar.bodyTfsData.segmentCollidersByType.Values);
                }
                else
                {
                    hasCheck = true;
                }
                if (hasCheck)
                {
                    Tuple<string, FSharpOption<string>> tarAtk = tar.bodyStatData.AtkNameTuple;
                    float[] items =
                        Utils.op_BarGreaterGreater<AnimationEvent, float>(
                            Utils.filter<AnimationEvent>().Invoke(new AiTables.IsCheckAllB()).Invoke(tar.bodyStatData.CurrentAnimation.mainInfo.Events),
                            new AiTables.CheckAllItem());

                    // DecideAtkAnswer runs only for the first check value that passes
                    // ExceedsTargetLimit; when none passes, the previous state and answer are
                    // kept.
                    FSharpOption<int> i = ArrayModule.TryFindIndex<float>(new AiTables.ExceedsTargetLimit(tar), items);

                    OptionModule.Iterate<int>(new AiTables.DecideAtkAnswer(this, tar, self, tarAtk, items), i);
                    break;
                }
                this.curTarAtkStat = null;
                this.atkAnswer = null;
                break;
            default:
                this.curTarAtkStat = null;
                this.atkAnswer = null;
                break;
            }
            // Runs after the switch, so an answer cleared above is not applied on this call.
            OptionModule.Iterate<Tuple<AnimationType, float>>(new AiTables.ApplyAtkAnswer(this, tar, self), this.AtkAnswerOpt);
        }

        /// <summary>
        /// Non-tutorial loop, in order: walk, sideways-roll answer, attack answer, then attack
        /// scheduling. canAction is read again before each step, so each step sees any change made
        /// by the one before it.
        /// </summary>
        public void normalUpd(Character self, Character tar)
        {
            // The same countdown as in upd, for calls that reach this method directly.
            if (this.FirstTimeLeft > 0f)
            {
                this.fstTime = this.FirstTimeLeft - Time.deltaTime;
                return;
            }

            if (self.bodyStatData.CurrentAnimation.typeKind == AnimationType.Explosion)
            {
                return;
            }

            if (self.bodyStatData.canAction)
            {
                this.walk(self, tar);
            }
            if (self.bodyStatData.canAction)
            {
                this.updStepHorAnswer(self, tar);
            }

            // Answers the target's attacks only when facing it within 3 units, and not during an
            // unparryable attack of its own.
            if (self.bodyStatData.canAction && AniAction.isFaceToTar(self, tar) && Room.chrDis(self, tar) < 3f
                && !(self.bodyStatData.CurrentAnimation.typeKind == AnimationType.Atk && this.NotParryFlag))
            {
                this.updAtkAnswer(self, tar);
            }
            // Attack scheduling needs x within 0.05 of zero and Params[3] seconds past LockUntil.
            if (Math.Abs(self.bodyTfsData.rootTf.position.x) < 0.05f && self.bodyStatData.canAction
                && self.bodyStatData.LockUntil + EnemyAI.Params[3] < Time.time)
            {
                AnimationType aniType = self.bodyStatData.CurrentAnimation.typeKind;
                // An empty queue is refilled instead of attacking: with attackInterval 2, the next
                // attack is due 1.4 to 2.6 seconds from now, and atkUpd waits at least until the
                // next call.
                if (this.atkRsts.Count == 0)
                {
                    Utils.forRecord("不间断攻击");
                    this.nextAtkTime = Time.time + this.ChrAiSource.attackInterval * Utils.rdm(0.7f, 1.3f);
                    this.crudAtk(self, tar);
                    return;
                }
                // Attacks only after the due time, while facing the target and not sidestepping or
                // rolling back.
                bool canAttack = Time.time > this.NextAttackTime && aniType != AnimationType.StepLeft && aniType != AnimationType.StepRight && aniType != AnimationType.RollBwd && AniAction.isFaceToTar(self, tar);
                if (canAttack)
                {
                    this.atkUpd(self, tar);
                }
            }
        }

        /// <summary>
        /// This is the tutorial loop. It has no Explosion check and no answers to the target's
        /// attacks. It attacks only in the Parry, GoodParry and StabAnswer tutorials, after a fixed
        /// 4.5 s wait, and it requires differing FwdRightFlag values instead of facing the target.
        /// </summary>
        public void tutUpd(Character self, Character tar)
        {
            // Same countdown, walk and roll-answer steps as normalUpd; the tutorial then attacks
            // only when the x and lock conditions match normalUpd.
            AiObj aiObj = this;
            if (this.FirstTimeLeft > 0f)
            {
                this.fstTime = this.FirstTimeLeft - Time.deltaTime;
                return;
            }
            if (self.bodyStatData.canAction)
            {
                aiObj.walk(self, tar);
            }
            if (self.bodyStatData.canAction)
            {
                aiObj.updStepHorAnswer(self, tar);
            }
            FSharpOption<FightTutTyp> fightTut = SaveData.FightTut;
            if (fightTut != null && (fightTut.Value == FightTutTyp.Parry || fightTut.Value == FightTutTyp.GoodParry || fightTut.Value == FightTutTyp.StabAnswer))
            {
                bool readyToAct;
                if (Math.Abs(self.bodyTfsData.rootTf.position.x) < 0.05f && self.bodyStatData.canAction)
                {
                    readyToAct = self.bodyStatData.LockUntil + EnemyAI.Params[3] < Time.time;
                }
                else
                {
                    readyToAct = false;
                }
                if (readyToAct)
                {
                    AnimationType dkk = self.bodyStatData.CurrentAnimation.typeKind;
                    // An empty queue gets one tutorial attack, with the next attack due 4.5
                    // seconds later; if crudTutAtk finds none, this repeats on later calls and
                    // pushes the due time back each time.
                    if (this.atkRsts.Count == 0)
                    {
                        this.nextAtkTime = Time.time + 4.5f;
                        aiObj.crudTutAtk(self);
                        return;
                    }
                    bool flag;

                    // Differing FwdRightFlag values are required here instead of facing the
                    // target.
                    if (Time.time > this.NextAttackTime && dkk != AnimationType.StepLeft && dkk != AnimationType.StepRight && self.bodyStatData.FwdRightFlag != tar.bodyStatData.FwdRightFlag)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                    if (flag)
                    {
                        aiObj.atkUpd(self, tar);
                    }
                }
            }
        }

        /// <summary>
        /// Per-frame entry point. Nothing happens while FirstTimeLeft is positive; after that, no
        /// tutorial or the Attack tutorial uses normalUpd, and every other tutorial type uses
        /// tutUpd.
        /// </summary>
        public void upd(Character self, Character tar)
        {
            AiObj aiObj = this;
            if (this.FirstTimeLeft > 0f)
            {
                this.fstTime = this.FirstTimeLeft - Time.deltaTime;
                return;
            }
            FSharpOption<FightTutTyp> fightTut = SaveData.FightTut;
            if (fightTut == null || fightTut.Value == FightTutTyp.Attack)
            {
                aiObj.normalUpd(self, tar);
                return;
            }
            aiObj.tutUpd(self, tar);
        }

        /// <summary>
        /// Typed equality with F# ER semantics; floats are compared with Equals, so two NaN values
        /// count as equal here, unlike the comparer overload above.
        /// </summary>
        public bool Equals(AiObj obj)
        {
            if (this != null)
            {
                return obj != null && this.ChrAiSource.Equals(obj.ChrAiSource) &&
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AtkPlus[]>(this.AtkList, obj.AtkList) && this.MaxDisAvg.Equals(obj.MaxDisAvg) &&
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ColdTime>(this.WalkCooldown, obj.WalkCooldown) &&
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ColdTime>(this.RollCooldown, obj.RollCooldown) &&
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ColdTime>(this.TurnCooldown, obj.TurnCooldown) &&
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Tuple<Tuple<string, FSharpOption<string>>, int>>>(this.TargetStatOpt, obj.TargetStatOpt) &&
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Tuple<AnimationType, float>>>(this.AtkAnswerOpt, obj.AtkAnswerOpt)
                    && this.TarRollHorFlag == obj.TarRollHorFlag && this.NextAttackTime.Equals(obj.NextAttackTime) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>>(this.AtkResultList, obj.AtkResultList)
                    && this.FakeEnabled == obj.FakeEnabled && this.FakeStart.Equals(obj.FakeStart) && this.NotParryFlag == obj.NotParryFlag && this.FirstTimeLeft.Equals(obj.FirstTimeLeft)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IDictionary<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>>>(this.AtkCooldownMap, obj.AtkCooldownMap);
            }
            return obj == null;
        }

        /// <summary>
        /// Any argument that is not an AiObj, including null, gives false; otherwise the typed
        /// Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            AiObj aiObj = obj as AiObj;
            return aiObj != null && this.Equals(aiObj);
        }
    }
}
