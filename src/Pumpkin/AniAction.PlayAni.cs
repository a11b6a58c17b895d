/*
 * Starts an animation on a character, keeps characters inside the room and apart from each other,
 * and finds where an attack segment meets a target. playAni resets the character's per-animation
 * state, works out blend time, playback speed, travel distance and the move-fix and hit-check
 * timelines from the clip's events, then sets up a rotation task when the character is rotating.
 * It also triggers stab, bash and inspire feedback and installs the per-frame AniActionStep as
 * normalTask. checkChrPos0 and checkChrPos write the pending NextPosition into each root
 * transform, clamped to the room depth. They mirror the result back into nextPos, and checkChrPos
 * then refreshes both characters' segment colliders. intxn returns an intersection point that
 * attack-vector data can overwrite through a shared ref cell.
 */
namespace Pumpkin
{
    using Bootstrap;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public static partial class AniAction
    {
        /// <summary>
        /// skill is an F# option where null means None; it is passed to SegmentClearer and the
        /// AniActionStep, and it decides the slow-motion and alert path for non-player attacks.
        /// </summary>
        public static void playAni(Character self, AniObj aniObj, FSharpOption<string> skill)
        {
            if (string.Equals(self.name, "gold1"))
            {
                // These two transforms are looked up by key on every call, so both entries must
                // exist in otherTfsByName for this character.
                self.bodyTfsData.otherTfsByName["__bowLine0"].gameObject.SetActive(false);
                self.bodyTfsData.otherTfsByName["__bowLine1"].gameObject.SetActive(false);
            }
            else if (string.Equals(self.name, "demon"))
            {
                // Both hand timers are pushed 100 seconds past Time.time and both hand states are
                // set to 3.
                self.bodyStatData.demonRightHandTime = Time.time + 100f;
                self.bodyStatData.demonLeftHandTime = self.bodyStatData.demonRightHandTime;
                self.bodyStatData.demonLeftHandStat = 3;
                self.bodyStatData.demonRightHandStat = 3;
            }
            if (DistanceLimits.isGoldMan(self.name))
            {
                self.bodyStatData.isStartGold = false;
                self.bodyStatData.invincibleTime = -1f;
            }
            // A parry blends in at 0.5 times Params1[2]. Going from Pray into RlxIdle takes 2.5
            // times as long, and every other case uses factor 1.
            float blendFactor = (aniObj.typeKind == AnimationType.Parry) ? 0.5f : (((self.bodyStatData.CurrentAnimation.typeKind == AnimationType.Pray) && (aniObj.typeKind == AnimationType.RlxIdle)) ? 2.5f : 1f);
            float blendTime = blendFactor * Params1[2];
            // The clip starts here, before speeds are worked out; the speed scaling below is then
            // applied to every clip in clipArray.
            playClipCore(self, aniObj, blendTime, Params1[0]);
            AnimationClip clip = aniObj.mainAnimClip;
            AniInfo info = aniObj.mainInfo;
            AnimationType kind = info.Kind;
            float baseSpeed;
            // The base speed is picked by mainInfo.Kind, while the blend, roll and rotation tests
            // use aniObj.typeKind.
            switch (kind)
            {
                case AnimationType.WalkFwd:
                    baseSpeed = AttrDfn.WalkFwdSpd;
                    break;

                case AnimationType.WalkBwd:
                    baseSpeed = AttrDfn.WalkBwdSpd;
                    break;

                case AnimationType.RollLeft:
                case AnimationType.RollRight:
                case AnimationType.StepFwd:
                case AnimationType.StepBwd:
                    baseSpeed = self.attr(Attr.MoveSpd);
                    break;

                case AnimationType.Atk:
                    // Only an attack that follows another attack gets attack-speed scaling. For
                    // example, AtkSpd 0.3 and an equip bonus of 0.1 give 1.4. A "wandering" player
                    // with ComboCnt 20 adds min(0.25, 0.4) = 0.25, for 1.65, which lies inside the
                    // clamp range [0.2, 2].
                    if (self.bodyStatData.CurrentAnimation.typeKind == AnimationType.Atk)
                    {
                        float atkSpeed = 1f + self.attr(Attr.AtkSpd) + DistanceLimits.equipAttr(self.playerFlag, Attr.AtkSpd);
                        float comboBonus = (self.playerFlag && string.Equals(self.name, "wandering")) ? Math.Min(0.25f, DistanceLimits.ComboCnt * 0.02f) : 0f;
                        baseSpeed = Utils.clamp<float>(0.2f, 2f, atkSpeed + comboBonus);
                    }
                    else
                    {
                        baseSpeed = 1f;
                    }
                    break;

                default:
                    baseSpeed = 1f;
                    break;
            }
            // Freeze multiplies the speed by DistanceLimits.Params[12]; the clips get this speed,
            // and clipSpeed also folds in the clip's own info.Speed.
            float speed = baseSpeed * (self.isBuffOn(Element.Freeze) ? DistanceLimits.Params[12] : 1f);
            // clipSpeed turns clip-time values into real time further down, for rotTime and
            // trailTime.
            float clipSpeed = speed * info.Speed;
            Utils.iter<AnimationClip>().Invoke(new ClipSpeedScaler(self, speed)).Invoke(aniObj.clipArray);
            float moveScale = self.bodyStatData.RotatingFlag ? Params1[6] : 1f;
            // Only a backward step taken while rotating flips the direction; moveDir is forward
            // when FwdRightFlag is set and back otherwise.
            float direction = (self.bodyStatData.RotatingFlag && (aniObj.typeKind == AnimationType.StepBwd)) ? -1f : 1f;
            Vector3 moveDir = (self.bodyStatData.FwdRightFlag ? Vector3.forward : Vector3.back) * direction;
            // The character is always locked when BalCount is 0 or less. Otherwise a looping clip
            // is never locked, and a non-looping clip is locked only while rotating.
            self.bodyStatData.isLock = (self.bodyStatData.BalCount <= 0) ? true : (clip.isLooping ? false : self.bodyStatData.RotatingFlag);
            // Progress, the end flag and the normal task slot flag are reset before the new
            // normalTask replaces the old one.
            self.antrData.NormalTaskSlot.flag = false;
            self.bodyStatData.proc = 0f;
            self.bodyStatData.isEnd = false;
            ICollection<SegmentCollider> values = self.bodyTfsData.segmentCollidersByType.Values;
            SeqModule.Iterate<SegmentCollider>(new SegmentClearer(skill), values);
            ICollection<FSharpFunc<Tuple<bool, int, bool>, Unit>> callbacks = self.antrData.ContactEffectMap.Values;
            // InvokeDefaultCallback is run on each registered contact-effect callback.
            SeqModule.Iterate<FSharpFunc<Tuple<bool, int, bool>, Unit>>(new InvokeDefaultCallback(), callbacks);
            // Hit-head kinds use HitDis, StepFwd uses DashFwdDis, StepBwd uses DashBwdDis times
            // its equip factor, and rolls use RollDis; any other kind uses 1.
            float moveDis = (((kind == AnimationType.HitHeadLeft) || (kind == AnimationType.HitHeadMid)) || (kind == AnimationType.HitHeadRight)) ? self.attr(Attr.HitDis) : ((kind == AnimationType.StepFwd) ? self.attr(Attr.DashFwdDis) : ((kind == AnimationType.StepBwd) ? (self.attr(Attr.DashBwdDis) * DistanceLimits.equipAttr(self.playerFlag, Attr.DashBwdDis)) : (((kind == AnimationType.RollLeft) || (kind == AnimationType.RollRight)) ? self.attr(Attr.RollDis) : 1f)));
            AnimationEvent[] events = info.Events;
            // Only the events that IsMoveFixEvent accepts are kept, and each becomes a float
            // triple built by MoveFixToTuple with moveDis.
            Tuple<float, float, float>[] moveFixes = Utils.op_BarGreaterGreater<AnimationEvent, Tuple<float, float, float>>(Utils.filter<AnimationEvent>().Invoke(new IsMoveFixEvent()).Invoke(events), new MoveFixToTuple(moveDis));
            // Attacks, rolls, side steps, Action13 and clips with no move fixes run for the full
            // info.Duration. Any other clip ends at the earlier of Duration and the last fix's
            // Item2, so a Duration of 1.2 with a last Item2 of 0.8 gives 0.8.
            float duration = ((kind == AnimationType.Atk) || (kind == AnimationType.RollLeft) || (kind == AnimationType.RollRight) || (kind == AnimationType.StepLeft) || (kind == AnimationType.StepRight) || (kind == AnimationType.Action13) || (moveFixes.Length == 0)) ? info.Duration : Math.Min(info.Duration, Utils.LastElement<Tuple<float, float, float>>(moveFixes).Item2);
            Tuple<float, float, float, FSharpRef<bool>>[] scaledMoves = Utils.op_BarGreaterGreater<Tuple<float, float, float>, Tuple<float, float, float, FSharpRef<bool>>>(moveFixes, new ScaleMoveTuple(clipSpeed, moveScale));
            // moveEnd falls back to duration when no scaled moves exist, and it sets the length of
            // the rotation task.
            float moveEnd = (scaledMoves.Length > 0) ? Utils.LastElement<Tuple<float, float, float, FSharpRef<bool>>>(scaledMoves).Item2 : duration;
            // Hit-check windows are built only for attacks; every other kind gets an empty array.
            Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>[] checks = (kind == AnimationType.Atk) ? Utils.op_BarGreaterGreater<AnimationEvent, Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>>(Utils.filter<AnimationEvent>().Invoke(new IsCheckAllEvent2()).Invoke(info.Events), new CheckAllToChecks()) : new Tuple<float, float, CheckTyp, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<bool>, FSharpRef<int>>[0];
            bool isRoll = (aniObj.typeKind == AnimationType.RollLeft) || (aniObj.typeKind == AnimationType.RollRight);
            self.antrData.RotTaskSlot.flag = false;
            // While rotating, a task turns the root through the rotations from AniUtils.rots,
            // using 40% of the angle between the first and last of them. It runs for rotTime =
            // moveEnd / clipSpeed, so a moveEnd of 0.6 at clipSpeed 1.5 gives 0.4; rotElapsed is
            // the shared counter HasTimeRemaining checks.
            if (self.bodyStatData.RotatingFlag)
            {
                bool turnsOutward = self.bodyStatData.FwdRightFlag ? (aniObj.typeKind == AnimationType.RollRight) : (aniObj.typeKind == AnimationType.RollLeft);
                Quaternion[] rotations = AniUtils.rots(self.bodyTfsData.root.rotation, self.bodyStatData.FwdRightFlag, turnsOutward);
                float angle = Quaternion.Angle(Utils.head<Quaternion>(rotations), Utils.LastElement<Quaternion>(rotations)) * 0.4f;
                bool backward = !self.bodyStatData.FwdRightFlag;
                FSharpRef<float> rotElapsed = new FSharpRef<float>(0f);
                float rotTime = moveEnd / clipSpeed;
                FSharpFunc<Unit, Unit> ani = new RotationUpdater(self, isRoll, rotations, angle, backward, rotTime, rotElapsed);
                self.antrData.rotTask = Utils.excute<Task>(new Task(new HasTimeRemaining(rotTime, rotElapsed), ani, new NoOpThird(), new NoOpFourth()));
            }
            else
            {
                self.rfshRotTask();
            }
            float startX = self.bodyTfsData.root.position.x;
            float startZ = self.bodyTfsData.root.position.z;
            // endZ is computed for every kind as the start z plus RollDis, times its equip factor,
            // along moveDir.z.
            float endZ = startZ + (moveDir.z * (self.attr(Attr.RollDis) * DistanceLimits.equipAttr(self.playerFlag, Attr.RollDis)));
            // rollPath is filled only for rolls, as [startX, ±Params1[4], 0]. The middle value is
            // positive for RollRight when FwdRightFlag is set and for RollLeft when it is not.
            float[] rollPath = isRoll ? new float[] { startX, ((self.bodyStatData.FwdRightFlag && (aniObj.typeKind == AnimationType.RollRight)) || (!self.bodyStatData.FwdRightFlag && (aniObj.typeKind == AnimationType.RollLeft))) ? Params1[4] : -Params1[4], 0f } : new float[0];
            FSharpRef<float> elapsed = new FSharpRef<float>(0f);
            bool isStab = AniEvtMod.isStab(self.bodyStatData.CurrentAnimation.mainAnimClip.name);
            // A non-player attack counts as fast when the skill is Some but has no entry in
            // SpecSkillMod.DataDict. It also counts as fast when it is a stab whose AtkTag for
            // this name and clip is Spd with item 1 or 2.
            if (!self.playerFlag && (kind == AnimationType.Atk))
            {
                bool isFast;
                if (FSharpOption<string>.get_IsSome(skill) && !SpecSkillMod.DataDict.ContainsKey(skill.Value))
                {
                    isFast = true;
                }
                else if (isStab)
                {
                    AtkTag tag = AtkPlusMod.AtkTagSpdDict[self.name][self.bodyStatData.CurrentAnimation.mainAnimClip.name].Item1;
                    if (tag.IsSpd)
                    {
                        AtkTag.Spd spd = (AtkTag.Spd) tag;
                        isFast = (spd.item == 2) || (spd.item == 1);
                    }
                    else
                    {
                        isFast = false;
                    }
                }
                else
                {
                    isFast = false;
                }
                // A fast or bash attack always triggers slow motion. When a skill is present, a
                // fixed string goes to Utils.forRecord; otherwise bashAlert sounds if BashFlag is
                // set.
                if (isFast || self.bodyStatData.BashFlag)
                {
                    TimeScale.slowOnStab(AttrDfn.SlowTime * DistanceLimits.equipAttr(self.playerFlag, Attr.SlowTime));
                    if (FSharpOption<string>.get_IsSome(skill))
                    {
                        Utils.forRecord("关闭技能警告声音");
                    }
                    else if (self.bodyStatData.BashFlag)
                    {
                        SoundEffects.bashAlert();
                    }
                }
            }
            // The red ready effect depends only on BashFlag and AtkFlag, so it can show for
            // players and non-players alike.
            if (self.bodyStatData.BashFlag && self.bodyStatData.AtkFlag)
            {
                EffectPlayer.showLoopObj("redReady", self.bodyTfsData.upperChestTf.position);
                CamFlare.redReady();
            }
            if (self.playerFlag && (self.bodyStatData.InspireFlag && self.bodyStatData.AtkFlag))
            {
                EffectPlayer.showLoopObj("blueReady", self.bodyTfsData.upperChestTf.position);
                SoundEffects.playSingle("inspireAlert");
                if (self.playerFlag)
                {
                    CamFlare.inspire();
                }
            }
            // The stab light is switched off and on again so it restarts. It is placed at fraction
            // Params2[26] along the first check's collider segment and parented to that segment's
            // start transform so it moves with it.
            if (isStab)
            {
                if (!self.playerFlag)
                {
                    SoundEffects.stabAlert();
                    CamFlare.stab();
                    IDictionary<CheckTyp, SegmentCollider> colliders = self.bodyTfsData.segmentCollidersByType;
                    Tuple<float, float, CheckTyp> firstCheck = AniUtils.fstCheck(self.bodyStatData.CurrentAnimation.mainInfo.Events);
                    SegmentCollider collider = colliders[firstCheck.Item3];
                    GameObject stabLight = EffectPlayer.getLoopObj("stabLight");
                    stabLight.SetActive(false);
                    stabLight.SetActive(true);
                    stabLight.transform.position = Vector3.Lerp(collider.StartTransform.position, collider.EndTransform.position, Params2[26]);
                    stabLight.transform.SetParent(collider.StartTransform);
                }
            }
            // trailTime converts Params2[17] from clip time into real time with clipSpeed.
            float trailTime = Params2[17] / clipSpeed;
            // The character's element is passed on only when EleFlag is set; otherwise it is None
            // (null).
            FSharpOption<Element> elementOpt = self.bodyStatData.EleFlag ? self.chrBase.elementOption : null;
            FSharpFunc<Unit, Unit> func = new AniActionStep(self, skill, aniObj, clip, info, kind, clipSpeed, moveDir, duration, scaledMoves, checks, isRoll, startX, startZ, endZ, rollPath, trailTime, elementOpt, elapsed);
            // The step closure shares the elapsed ref cell with nothing else here, and
            // IsNotLockedPredicate is the condition the task is built with.
            self.antrData.normalTask = Utils.excute<Task>(new Task(new IsNotLockedPredicate(self), func, new NoOpUnitAction(), new NoOpUnitCallback()));
        }

        /// <summary>
        /// Only z is clamped, to [0, Room.Distance]; x and y come from NextPosition unchanged, and
        /// nextPos is then synced to the root position.
        /// </summary>
        public static void checkChrPos0(Character chr)
        {
            Transform root = chr.bodyTfsData.root;
            root.position = new Vector3(chr.bodyStatData.NextPosition.x, chr.bodyStatData.NextPosition.y, Utils.clamp<float>(0f, Room.Distance, chr.bodyStatData.NextPosition.z));
            chr.bodyStatData.nextPos = chr.bodyTfsData.root.position;
        }

        public static void checkChrPos(Character chr0, Character chr1)
        {
            Vector3 position = chr0.bodyTfsData.root.position;
            Vector3 position1 = chr1.bodyTfsData.root.position;
            // The targets are clamped to a window of DisMax around the two characters' midpoint,
            // capped by the room. For example, z values 4 and 6 with DisMax 3 and Room.Distance 6
            // give the window [2, 6].
            float mid = (position.z + position1.z) * 0.5f;
            float minZ = Math.Max(0f, mid - DistanceLimits.DisMax);
            float maxZ = Math.Min(Room.Distance, mid + DistanceLimits.DisMax);
            float target0 = Utils.clamp<float>(minZ, maxZ, chr0.bodyStatData.NextPosition.z);
            float target1 = Utils.clamp<float>(minZ, maxZ, chr1.bodyStatData.NextPosition.z);
            // Targets are taken as they are when they stay at least Room.MinDis apart or when
            // either character is rolling; this branch and the later ones set y to 0.
            if ((Math.Abs(target0 - target1) >= Room.MinDis) || ((chr0.bodyStatData.CurrentAnimation.typeKind == AnimationType.RollLeft) || ((chr0.bodyStatData.CurrentAnimation.typeKind == AnimationType.RollRight) || ((chr1.bodyStatData.CurrentAnimation.typeKind == AnimationType.RollLeft) || (chr1.bodyStatData.CurrentAnimation.typeKind == AnimationType.RollRight)))))
            {
                chr0.bodyTfsData.root.position = new Vector3(chr0.bodyStatData.NextPosition.x, 0f, target0);
                chr1.bodyTfsData.root.position = new Vector3(chr1.bodyStatData.NextPosition.x, 0f, target1);
            }
            else
            {
                Vector3 current0 = chr0.bodyTfsData.root.position;
                Vector3 current1 = chr1.bodyTfsData.root.position;
                float z0 = current0.z;
                float z1 = current1.z;
                // When the characters are apart now but the targets are too close, the one whose
                // target is nearer its current z moves to that target, and the other is placed
                // exactly MinDis away on its current side. For example, z0 = 2, z1 = 4, target0 =
                // 2.2, target1 = 3 and MinDis 1.5 put chr0 at 2.2 and chr1 at 3.7.
                if (Math.Abs(z0 - z1) >= Room.MinDis)
                {
                    Tuple<Character, float, float, Character, float> tuple = (Math.Abs(z0 - target0) < Math.Abs(z1 - target1)) ? new Tuple<Character, float, float, Character, float>(chr0, target0, z0, chr1, z1) : new Tuple<Character, float, float, Character, float>(chr1, target1, z1, chr0, z0);
                    float otherZ = tuple.Item5;
                    Character other = tuple.Item4;
                    float moverZ = tuple.Item3;
                    float moverTarget = tuple.Item2;
                    Character mover = tuple.Item1;
                    Transform moverRoot = mover.bodyTfsData.root;
                    moverRoot.position = new Vector3(mover.bodyStatData.NextPosition.x, 0f, Utils.clamp<float>(0f, Room.Distance, moverTarget));
                    Transform otherRoot = other.bodyTfsData.root;
                    otherRoot.position = new Vector3(other.bodyStatData.NextPosition.x, 0f, Utils.clamp<float>(0f, Room.Distance, moverTarget + (Math.Sign(otherZ - moverZ) * Room.MinDis)));
                }
                else
                {
                    // When the characters are already too close, each one moves only if its target
                    // takes it further from the other. With z0 equal to z1 the signs cannot tell
                    // the sides apart, so both targets are applied.
                    if (Math.Sign(target0 - z0) == Math.Sign(z0 - z1))
                    {
                        chr0.bodyTfsData.root.position = new Vector3(chr0.bodyStatData.NextPosition.x, 0f, target0);
                    }
                    if (Math.Sign(target1 - z1) == Math.Sign(z1 - z0))
                    {
                        chr1.bodyTfsData.root.position = new Vector3(chr1.bodyStatData.NextPosition.x, 0f, target1);
                    }
                    if (z0 == z1)
                    {
                        chr0.bodyTfsData.root.position = new Vector3(chr0.bodyStatData.NextPosition.x, 0f, target0);
                        chr1.bodyTfsData.root.position = new Vector3(chr1.bodyStatData.NextPosition.x, 0f, target1);
                    }
                }
            }
            // nextPos is synced to the final root positions before the colliders are refreshed
            // against them.
            chr0.bodyStatData.nextPos = chr0.bodyTfsData.root.position;
            chr1.bodyStatData.nextPos = chr1.bodyTfsData.root.position;
            ICollection<SegmentCollider> values = chr0.bodyTfsData.segmentCollidersByType.Values;
            SeqModule.Iterate<SegmentCollider>(new ChrZeroColliderUpdater(chr0), values);
            ICollection<SegmentCollider> collection2 = chr1.bodyTfsData.segmentCollidersByType.Values;
            SeqModule.Iterate<SegmentCollider>(new ChrOneColliderUpdater(chr1), collection2);
        }

        /// <summary>
        /// The flag is stored in GameDefaults; intxn reads it on each call.
        /// </summary>
        public static bool IsRealTimeIntxn
        {
            get
            {
                return GameDefaults.IsRealTimeIntxn;
            }
            set
            {
                GameDefaults.IsRealTimeIntxn = value;
            }
        }

        /// <summary>
        /// With real-time intersection on, the collider tests intxnParam's mode and vector pairs;
        /// otherwise the result starts as None. If attack-vector data exists for this character and
        /// current clip, IntersectionHitHandler gets the ref cell along with the attacker's
        /// CheckTuple index and window and can overwrite the result, so the returned value is
        /// whatever the cell holds last.
        /// </summary>
        public static FSharpOption<Vector3> intxn(int cnt, Character atkChr, SegmentCollider sc, Tuple<bool, Tuple<Vector3, Vector3>[]> intxnParam)
        {
            FSharpOption<Vector3> fst;
            FSharpRef<FSharpOption<Vector3>> resultOpt;
            if (IsRealTimeIntxn)
            {
                SegmentCollider collider = sc;
                Tuple<bool, Tuple<Vector3, Vector3>[]> tuple = intxnParam;
                bool mode = tuple.Item1;
                Tuple<Vector3, Vector3>[] pvecs = tuple.Item2;
                fst = collider.intxn(mode, pvecs);
            }
            else
            {
                fst = null;
            }
            resultOpt = new FSharpRef<FSharpOption<Vector3>>(fst);
            Tuple<int, float, float> checkTuple = atkChr.bodyStatData.CheckTuple;
            float checkStart = checkTuple.Item2;
            float checkEnd = checkTuple.Item3;
            int checkIndex = checkTuple.Item1;
            OptionModule.Iterate<Tuple<float, Tuple<Vector3, Vector3>[][]>>(new IntersectionHitHandler(sc, intxnParam, cnt, atkChr, checkStart, checkEnd, checkIndex, resultOpt), AtkVecDataMod.TryGetAttackVector(atkChr.name, atkChr.bodyStatData.CurrentAnimation.mainAnimClip.name));
            return resultOpt.contents;
        }

        /// <summary>
        /// This read-only view of the cooldown comes from GameDefaults.
        /// </summary>
        internal static ColdTime DemonSkillDgeCd
        {
            get
            {
                return GameDefaults.DemonSkillDgeCd;
            }
        }
    }
}
