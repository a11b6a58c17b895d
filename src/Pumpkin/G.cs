/*
 * Resolves skill hits against one defending character, with each step written as an F# function
 * object. SkillDictIterationAction walks one skill-pool entry, SkillGoHandler keeps only pooled
 * SkillGo objects on the opposite side to the defender, and ColliderHitHandler tests each of their
 * colliders against the defender's body, then picks an outcome and applies damage, effects and
 * timers. IntersectionHitHandler sweeps a segment across animation frames between the previous and
 * current time, writing into the shared Segment and HitPoint refs until a hit is found. The
 * remaining classes filter segment colliders, copy their points into shared refs and lock them.
 * Outcomes also write the static AniAction timers and the demon cooldowns, so later checks depend
 * on them.
 */
namespace Pumpkin {
using System;

    public static partial class AniAction {

    internal sealed partial class IntersectionHitHandler : Microsoft.FSharp.Core.FSharpFunc<System.Tuple<float, System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3>[][]>, Microsoft.FSharp.Core.Unit> {
      /// <summary>
      /// Samples the frame chosen by checkIdx at the current time and at several earlier times,
      /// then tests each earlier segment against intxnParam until Segment.intxn gives a result.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(System.Tuple<float, System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3>[][]> x) {
        var framePts = x.Item2;
        // Caps the sweep window at 0.15 after startTime. For example, startTime 2.0 with endTime
        // 2.5 gives 2.15, and with endTime 2.1 it gives 2.1.
        var narrowEndTime = System.Math.Min(endTime, (startTime + 0.15f));
        // Nothing is sampled once the previous time has left the window or checkIdx falls outside
        // the frame array.
        if (((Segment.PreviousTime <= narrowEndTime) && (checkIdx < framePts.Length))) {
        var defColPts_curFrame = framePts[checkIdx];
        // InverseLerp clamps to 0..1, so a CurrentTime past narrowEndTime gives 1. With startTime
        // 0, window end 0.15, CurrentTime 0.1 and PreviousTime 0.05, the ratios are about 0.667
        // here and 0.333 below.
        var startRatio = UnityEngine.Mathf.InverseLerp(startTime, narrowEndTime, Segment.CurrentTime);
        var endRatio = UnityEngine.Mathf.InverseLerp(startTime, narrowEndTime, Segment.PreviousTime);
        System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3> tuple = Utils.vecTuple01.Invoke(defColPts_curFrame).Invoke(startRatio);
        var item = tuple.Item2;
        var item2 = tuple.Item1;
        // Frame points are local to the attacker's root, so they are rotated by its rotation and
        // then offset by its position to reach world space.
        Segment.curPts = new System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3>(((atkChr.bodyTfsData.rootTf.rotation) * item2 + atkChr.bodyTfsData.rootTf.position), ((atkChr.bodyTfsData.rootTf.rotation) * item + atkChr.bodyTfsData.rootTf.position));
        // Counts down from cnt and stops as soon as HitPoint holds a non-null result, so a hit
        // found earlier skips the remaining samples.
        for (var i = cnt; ((i > 0) && (HitPoint.contents == null)); i += -1) {
        // i/cnt runs from 1 down to 1/cnt. With the ratios above and cnt 4, the samples fall at
        // about 0.333, 0.417, 0.5 and 0.583, starting at the previous time and moving toward the
        // current one.
        System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3> tuple2 = Utils.vecTuple01.Invoke(defColPts_curFrame).Invoke(UnityEngine.Mathf.Lerp(startRatio, endRatio, System.Convert.ToSingle(i) / System.Convert.ToSingle(cnt)));
        var item3 = tuple2.Item2;
        var item4 = tuple2.Item1;
        Segment.prePts = new System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3>(((atkChr.bodyTfsData.rootTf.rotation) * item4 + atkChr.bodyTfsData.rootTf.position), ((atkChr.bodyTfsData.rootTf.rotation) * item3 + atkChr.bodyTfsData.rootTf.position));
        HitPoint.contents = Segment.intxn(intxnParam.Item1, intxnParam.Item2);
        }
        }
        return null;
      }
    }

    /// <summary>
    /// Captures the defender, the attacker, the skill entry and the owning SkillGo, so one collider
    /// can be tested and its outcome applied.
    /// </summary>
    [Serializable]
    internal sealed class ColliderHitHandler : Microsoft.FSharp.Core.FSharpFunc<SkillCollider, Microsoft.FSharp.Core.Unit> {
      public Character defChr;
      public Character atkChr;
      /// <summary>
      /// Its Key selects the SkillData from DistanceLimits.SkillDataDict once a hit is detected.
      /// </summary>
      public System.Collections.Generic.KeyValuePair<string, LoopPool<SkillGo>> SkillEntry;
      public SkillGo skillGo;
      internal ColliderHitHandler(Character defChr, Character atkChr, System.Collections.Generic.KeyValuePair<string, LoopPool<SkillGo>> skillEntry, SkillGo skillGo) {
        this.defChr = defChr;
        this.atkChr = atkChr;
        this.SkillEntry = skillEntry;
        this.skillGo = skillGo;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(SkillCollider col) {
        // Colliders that are off are skipped entirely, with no test and no outcome.
        if (col.isOn) {
        Utils.dLog<string>(skillGo.rootTransform.name);
        bool isHit;
        var obj = col.colliderOption;
        // A collider without a shape option never hits.
        if (obj == null)
        {
        isHit = false;
        }
        else
        {
        var choice = obj.Value;
        if (choice.IsChoice1Of3)
        {
        var collider = ((Microsoft.FSharp.Core.FSharpChoice<SegmentCollider, UnityEngine.Transform, UnityEngine.Transform>.Choice1Of3)choice).Item;
        // The defender's current animation picks which body segments are tested: guard and
        // stun/parry states are passed as flags to segments.
        var isGuard = ((defChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.Guard) || (defChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.GuardNormal));
        var isStunOrParry = ((defChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.Stun) || (defChr.bodyStatData.CurrentAnimation.typeKind == AnimationType.Parry));
        Microsoft.FSharp.Core.FSharpOption<UnityEngine.Vector3> obj_1 = collider.intxn(false, defChr.bodyTfsData.segments(false, isStunOrParry, isGuard));
        bool hit;
        if (obj_1 != null)
        {
        // The marker object is moved to the intersection point so it shows where the hit landed.
        col.showObj.transform.position = obj_1.Value;
        hit = true;
        }
        else
        {
        hit = false;
        }
        // Runs whether or not a hit was found, using the attacker's current time on its main
        // animation layer.
        collider.ExtendSegment(0f, atkChr.antrData.CurTimeFunc.Invoke(atkChr.bodyStatData.CurrentAnimation.mainLayerIndex));
        isHit = hit;
        }
        else if (choice.IsChoice2Of3)
        {
        var boxTf = ((Microsoft.FSharp.Core.FSharpChoice<SegmentCollider, UnityEngine.Transform, UnityEngine.Transform>.Choice2Of3)choice).Item;
        // Box shape: the bounds run along world axes from position plus or minus half of
        // lossyScale, so the transform's rotation is ignored. Position (0,1,0) with scale (2,2,2)
        // gives x in -1..1, y in 0..2 and z in -1..1.
        isHit = ((System.Func<bool>)(() => {
        var circle = boxTf;
        var parts = defChr.bodyTfsData.mainTfs;
        var i = (int)(0);
        var ck = (bool)(false);
        var rightBound = ((System.Func<float>)(() => {
        var pos = circle.position;
        return ((pos.x) + ((circle.lossyScale.x) * 0.5f));
    }))();
        var leftBound = ((System.Func<float>)(() => {
        var pos = circle.position;
        return ((pos.x) - ((circle.lossyScale.x) * 0.5f));
    }))();
        var upperBound = ((System.Func<float>)(() => {
        var pos = circle.position;
        return ((pos.y) + ((circle.lossyScale.y) * 0.5f));
    }))();
        var lowerBound = ((System.Func<float>)(() => {
        var pos = circle.position;
        return ((pos.y) - ((circle.lossyScale.y) * 0.5f));
    }))();
        var forwardBound = ((System.Func<float>)(() => {
        var pos = circle.position;
        return ((pos.z) + ((circle.lossyScale.z) * 0.5f));
    }))();
        var backBound = ((System.Func<float>)(() => {
        var pos = circle.position;
        return ((pos.z) - ((circle.lossyScale.z) * 0.5f));
    }))();
        // Hits when any main body transform's position lies inside the bounds, and stops at the
        // first one.
        while ((((i < parts.Length) && (ck == false)))) {
        var part = parts[i];
        var loopPart = part.position;
        var ckx = (((loopPart.x) >= leftBound) && ((loopPart.x) <= rightBound) && ((loopPart.y) >= lowerBound) && ((loopPart.y) <= upperBound) && ((loopPart.z) >= backBound) && ((loopPart.z) <= forwardBound));
        ck = ckx;
        i = i + 1;
        }
        return ck;
    }))();
        }
        else
        {
        var rectTf = ((Microsoft.FSharp.Core.FSharpChoice<SegmentCollider, UnityEngine.Transform, UnityEngine.Transform>.Choice3Of3)choice).Item;
        // Rectangle shape: uses the transform's own right and forward axes, with half width from x
        // scale and half length from z scale. The y scale and up axis play no part.
        isHit = ((System.Func<bool>)(() => {
        var square = rectTf;
        var squarePos = square.position;
        var halfWidth = ((square.lossyScale.x) * 0.5f);
        var halfLength = ((square.lossyScale.z) * 0.5f);
        var forwardLeftCorner = ((squarePos + (square.forward) * halfLength) - (square.right) * halfWidth);
        var forwardRightCorner = ((squarePos + (square.forward) * halfLength) + (square.right) * halfWidth);
        // The third and fourth points sit at +right and -right behind the centre, so the four
        // arguments run around the rectangle in order.
        var backLeftCorner = ((squarePos - (square.forward) * halfLength) + (square.right) * halfWidth);
        var backRightCorner = ((squarePos - (square.forward) * halfLength) - (square.right) * halfWidth);
        // Each main segment is a pair of transforms, and the test stops at the first pair whose
        // line crosses the rectangle.
        var parts = defChr.bodyTfsData.mainSegments;
        var i = (int)(0);
        var ck = (bool)(false);
        while ((((i < parts.Length) && (ck == false)))) {
        var segment = parts[i];
        var pTrig = segment.Item1.position;
        var pEnd = segment.Item2.position;
        ck = Microsoft.FSharp.Core.OptionModule.IsSome<UnityEngine.Vector3>(Geometry.rectangleSegIntersc(forwardLeftCorner, forwardRightCorner, backLeftCorner, backRightCorner, pTrig, pEnd));
        i = i + 1;
        }
        return ck;
    }))();
        }
        }
        if (isHit) {
        // The skill data is read only after a hit, and both the demon reaction and the outcome
        // below use it.
        SkillData sd = DistanceLimits.SkillDataDict[SkillEntry.Key];
        // The demon reacts before the outcome is settled, and the hit still resolves below. It
        // needs the cooldown over, the demon able to act, the InvincibleDuration time already passed and a 50%
        // roll. The cooldown resets even if neither a roll nor a blink follows.
        if (((string.Equals(defChr.name, "demon")) && (((AniAction.DemonSkillDgeCd.isOver == true)) && (((((defChr.bodyStatData.canAction == true)) && (((defChr.bodyStatData.InvincibleDuration < UnityEngine.Time.time)))) && (Utils.chc(0.5f))))))) {
        AniAction.DemonSkillDgeCd.reset();
        // A roll is considered only when the demon is within 0.6 of the board and canRoll allows
        // it. The roll callback gets a random bool.
        var nearBoard = ((Room.boardDis(false, defChr)) < 0.6f);
        bool canRollNow;
        if (nearBoard == true) { canRollNow = AniAction.canRoll(defChr, atkChr); } else { canRollNow = false; }
        if (canRollNow) {
        defChr.bodyActionData.RollCallback.Invoke(Utils.chc(0.5f));
        } else {
        var disBetweenChrs = UnityEngine.Vector3.Distance(defChr.bodyTfsData.rootTf.position, atkChr.bodyTfsData.rootTf.position);
        // Chooses between stepping forward and stepping back from the current distance between the
        // two roots.
        var isStbFwd = DistanceLimits.isDemonStepFwd(disBetweenChrs);
        if (((AniAction.DemonBlinkCd.isOver == true) && (Utils.chc(DistanceLimits.DemonBlinkChcAtkAnswer)))) {
        // A forward blink shortens the distance by DemonBlinkDisAtkAnswer but not below
        // DemonStepDisMin, and a backward blink lengthens it but not above DemonStepDisMax. For
        // example, distance 5, answer 2 and min 1 give max(1, 3) = 3.
        var blinkDis = ((System.Func<float>)(() => {
        if (isStbFwd) {
        return System.Math.Max(DistanceLimits.DemonStepDisMin, ((disBetweenChrs) - DistanceLimits.DemonBlinkDisAtkAnswer));
        } else {
        return System.Math.Min(DistanceLimits.DemonStepDisMax, ((disBetweenChrs) + DistanceLimits.DemonBlinkDisAtkAnswer));
        }
        }))();
        var disLimit = ((System.Func<float>)(() => {
        if (isStbFwd) {
        return DistanceLimits.DemonStepDisMin;
        } else {
        return DistanceLimits.DemonStepDisMax;
        }
        }))();
        // The blink distance is drawn by Utils.rdm between the computed distance and the matching
        // step limit.
        AniAction.demonBlink(defChr, atkChr, Utils.rdm(blinkDis, disLimit));
        } else {
        // When no blink is allowed, the demon steps in the chosen direction instead.
        defChr.bodyActionData.StepCallback.Invoke(isStbFwd);
        }
        }
        }
        int hitCase;
        // Outcome codes: 0 means no effect, 1 a parry that still calls onAtked, 2 a good parry and
        // 3 full damage. While InvincibleDuration lies ahead, a gold man always gets a good parry and the demon
        // always gets 0.
        if (((DistanceLimits.isGoldMan(defChr.name)) && ((defChr.bodyStatData.InvincibleDuration > UnityEngine.Time.time)))) {
        hitCase = 2;
        }
        else if (((string.Equals(defChr.name, "demon")) && ((defChr.bodyStatData.InvincibleDuration > UnityEngine.Time.time)))) {
        hitCase = 0;
        }
        else {
        switch (defChr.bodyStatData.CurrentAnimation.typeKind) {
        case AnimationType.Guard:
        case AnimationType.GuardNormal:
        {
        var dgeTime = sd.dodgeChance;
        // A guard avoids the hit only if the skill defines dodgeChance and isDge accepts it. Otherwise the
        // hit lands in full.
        if ((dgeTime != null) && defChr.isDge(dgeTime.Value)) { hitCase = 0; } else { hitCase = 3; }
        }
        break;
        case AnimationType.Parry:
        {
        var parryTime = sd.parryChance;
        if (parryTime == null) { hitCase = 3; } else { hitCase = defChr.isGoodParry(parryTime.Value) ? 2 : 1; }
        }
        break;
        default:
        {
        hitCase = 3;
        }
        break;
        }
        }
        int camShakeCase;
        // Codes 1 to 3 pass through unchanged and anything else becomes 0. Since hitCase only
        // takes 0 to 3, camCase always equals hitCase.
        switch (hitCase) { case 1: camShakeCase = 1;  break;case 2: camShakeCase = 2;  break;case 3: camShakeCase = 3;  break;default:{camShakeCase = 0;}break; }
        var camCase = camShakeCase;
        if (camCase == 1)
        {
        CSharpFunc.shakeCam.Invoke(CamShakeTyp.parry);
        // A parry that still calls onAtked, with the third argument true. Its returned damage
        // decides whether blood effects play.
        var totalDmg = defChr.onAtked(atkChr, Microsoft.FSharp.Core.FSharpOption<SkillData>.Some(sd), true, SaveData.connectAltarInfo(), DistanceLimits.TarChrBuff);
        if (defChr.playerFlag)
        {
        // The timers, darkening and vibration apply only when the player is the defender. The
        // darkening lasts 0.5 while StunDuration lies ahead and 1 otherwise.
        AniAction.BadParryOrGoodParriedTime = UnityEngine.Time.time + AniAction.DmgedDuring;
        AniAction.darkCam(0.2f, (((defChr.bodyStatData.StunDuration > UnityEngine.Time.time)) ? 0.5f : 1f));
        GameInput.notGoodParryVib();
        }
        // Blood is shown only when the parry let through more than 0.01 damage.
        if ((totalDmg > 0.01f))
        {
        EffectPlayer.bloodExplosion(defChr);
        SoundEffects.blood(WeaponType.Magic, false, false, false);
        }
        // A StunDuration time still ahead with hp above 0 slows time and breaks balance. A defender at 0 hp
        // is skipped.
        if (((defChr.bodyStatData.StunDuration > UnityEngine.Time.time) && ((defChr.bodyStatData.hp > 0))))
        {
        TimeScale.slowOnBalZero();
        AniAction.balZero<bool>(false);
        }
        var shotDir = sd.placeKind;
        UnityEngine.Vector3 shotPos;
        // For Front and FrontOnGnd skills, the effect sits at the defender's chest x and z but at
        // the skill root's height. All other kinds use the chest position as is.
        switch (shotDir) { case InitPlace.Front: case InitPlace.FrontOnGnd:{ var frontPos = new UnityEngine.Vector3((defChr.bodyTfsData.upperChestTf.position.x), (skillGo.rootTransform.position.y), (defChr.bodyTfsData.upperChestTf.position.z)); shotPos = frontPos; } break; default:{shotPos = defChr.bodyTfsData.upperChestTf.position;}break; }
        EffectPlayer.parryEft(false, shotPos);
        SoundEffects.parry(false, false);
        // Listeners are told whether the parrying defender is the player.
        AniAction.OnParried.Invoke(defChr.playerFlag);
        }
        else if (camCase == 2)
        {
        // A good parry deals no damage: onAtked is not called, and only effects and timers follow.
        CSharpFunc.shakeCam.Invoke(CamShakeTyp.goodParry);
        var shotDir = sd.placeKind;
        UnityEngine.Vector3 fxPos;
        switch (shotDir) { case InitPlace.Front: case InitPlace.FrontOnGnd:{ var frontPos = new UnityEngine.Vector3((defChr.bodyTfsData.upperChestTf.position.x), (skillGo.rootTransform.position.y), (defChr.bodyTfsData.upperChestTf.position.z)); fxPos = frontPos; } break; default:{fxPos = defChr.bodyTfsData.upperChestTf.position;}break; }
        EffectPlayer.parryEft(true, fxPos);
        SoundEffects.parry(false, true);
        // A player defender gets vibration and a GoodParryTime window. For a non-player defender,
        // BadParryOrGoodParriedTime is set instead.
        if (defChr.playerFlag) {
        GameInput.goodParryVib();
        AniAction.GoodParryTime = UnityEngine.Time.time + AniAction.GoodParryDuring;
        } else {
        AniAction.BadParryOrGoodParriedTime = UnityEngine.Time.time + AniAction.DmgedDuring;
        }
        }
        else if (camCase == 3)
        {
        CSharpFunc.shakeCam.Invoke(CamShakeTyp.redDmg);
        // Full damage, called with the third argument false. Unlike the parry case, blood effects
        // play whatever damage is returned.
        var totalDmg = defChr.onAtked(atkChr, Microsoft.FSharp.Core.FSharpOption<SkillData>.Some(sd), false, SaveData.connectAltarInfo(), DistanceLimits.TarChrBuff);
        if (((defChr.bodyStatData.StunDuration > UnityEngine.Time.time) && ((defChr.bodyStatData.hp > 0))))
        {
        TimeScale.slowOnBalZero();
        AniAction.balZero<bool>(false);
        }
        EffectPlayer.bloodExplosion(defChr);
        SoundEffects.blood(WeaponType.Magic, false, false, false);
        if (defChr.playerFlag)
        {
        // DmgedTime is set only when the player takes the hit.
        AniAction.DmgedTime = UnityEngine.Time.time + AniAction.DmgedDuring;
        }
        }
        // Outcome 0 leaves the collider open, so a guard that dodged or an invincible demon can
        // still be hit by this collider on a later check. Any other outcome closes it against the
        // defender's body.
        if (camCase != 0) {
        col.close(defChr.bodyTfsData);
        }
        }
        }
        return null;
      }
    }

    /// <summary>
    /// Forwards each SkillGo's colliders to ColliderHitHandler, but only when the SkillGo's
    /// playerFlag differs from the defender's, so skills from the defender's own side are ignored.
    /// </summary>
    [Serializable]
    internal sealed class SkillGoHandler : Microsoft.FSharp.Core.FSharpFunc<SkillGo, Microsoft.FSharp.Core.Unit> {
      public Character defChr;
      public Character atkChr;
      public System.Collections.Generic.KeyValuePair<string, LoopPool<SkillGo>> SkillEntry;
      internal SkillGoHandler(Character defChr, Character atkChr, System.Collections.Generic.KeyValuePair<string, LoopPool<SkillGo>> skillEntry) {
        this.defChr = defChr;
        this.atkChr = atkChr;
        this.SkillEntry = skillEntry;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(SkillGo skillGo) {
        if (skillGo.playerFlag != defChr.playerFlag)
        { var colliders = skillGo.colliderList; return Utils.iter<SkillCollider>().Invoke(new AniAction.ColliderHitHandler(defChr, atkChr, SkillEntry, skillGo)).Invoke(colliders);} else { }
        return null;
      }
    }

    /// <summary>
    /// Handles one dictionary entry: every SkillGo in its pool is passed to SkillGoHandler,
    /// together with the entry itself so its key reaches the skill data lookup.
    /// </summary>
    [Serializable]
    internal sealed class SkillDictIterationAction : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.KeyValuePair<string, LoopPool<SkillGo>>, Microsoft.FSharp.Core.Unit> {
      public Character defChr;
      public Character atkChr;
      internal SkillDictIterationAction(Character defChr, Character atkChr) {
        this.defChr = defChr;
        this.atkChr = atkChr;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(System.Collections.Generic.KeyValuePair<string, LoopPool<SkillGo>> x) {
        var skillGos = x.Value.all;
        return Utils.iter<SkillGo>().Invoke(new AniAction.SkillGoHandler(defChr, atkChr, x)).Invoke(skillGos);
    }
    }

    /// <summary>
    /// Maps a check-type entry to its collider's current start and end points. As a side effect, it
    /// writes those points and the key into the three shared refs.
    /// </summary>
    [Serializable]
    internal sealed class SegmentPointSelector : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.KeyValuePair<CheckTyp, SegmentCollider>, System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3>> {
      public Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<CheckTyp>> tarCheckTyp;
      public Microsoft.FSharp.Core.FSharpRef<UnityEngine.Vector3> SecondCharStart;
      public Microsoft.FSharp.Core.FSharpRef<UnityEngine.Vector3> SecondCharEnd;
      internal SegmentPointSelector(Microsoft.FSharp.Core.FSharpRef<Microsoft.FSharp.Core.FSharpOption<CheckTyp>> tarCheckTyp, Microsoft.FSharp.Core.FSharpRef<UnityEngine.Vector3> secondCharStart, Microsoft.FSharp.Core.FSharpRef<UnityEngine.Vector3> secondCharEnd) {
        this.tarCheckTyp = tarCheckTyp;
        this.SecondCharStart = secondCharStart;
        this.SecondCharEnd = secondCharEnd;
      }
      public override System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3> Invoke(System.Collections.Generic.KeyValuePair<CheckTyp, SegmentCollider> x) {
        var pts = x.Value.CurrentPoints;
        var endPt = pts.Item2;
        var startPt = pts.Item1;
        // Each call overwrites the refs, so after mapping several entries they hold the last entry
        // processed.
        SecondCharStart.contents = startPt;
        SecondCharEnd.contents = endPt;
        tarCheckTyp.contents = Microsoft.FSharp.Core.FSharpOption<CheckTyp>.Some(x.Key);
        return new System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3>(startPt, endPt);
      }
    }

    /// <summary>
    /// Keeps only segment colliders that have at least one point and are not Locked.
    /// </summary>
    [Serializable]
    internal sealed class ActiveSegmentPredicate : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.KeyValuePair<CheckTyp, SegmentCollider>, bool> {
      internal ActiveSegmentPredicate() {
      }
      public override bool Invoke(System.Collections.Generic.KeyValuePair<CheckTyp, SegmentCollider> x) {
        // A collider with no points is rejected before Locked is read.
        if (((x.Value.PointCount > 0) == true)) { return !(x.Value.Locked); } else { return false; }
      }
    }

    /// <summary>
    /// Sets isLock on the given segment collider. LockSegmentAlt below does the same.
    /// </summary>
    [Serializable]
    internal sealed class LockSegmentAction : Microsoft.FSharp.Core.FSharpFunc<SegmentCollider, Microsoft.FSharp.Core.Unit> {
      internal LockSegmentAction() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(SegmentCollider x) {
        x.isLock = true;
        return null;
      }
    }

    [Serializable]
    internal sealed class LockSegmentAlt : Microsoft.FSharp.Core.FSharpFunc<SegmentCollider, Microsoft.FSharp.Core.Unit> {
      internal LockSegmentAlt() {
      }
      public override Microsoft.FSharp.Core.Unit Invoke(SegmentCollider x) {
        x.isLock = true;
        return null;
      }
    }

    [Serializable]
    internal sealed partial class CheckColliderIterationAction : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Generic.KeyValuePair<CheckTyp, SegmentCollider>, Microsoft.FSharp.Core.Unit> {
      /// <summary>
      /// Holds the attacker and defender for the per-entry check over check-type segment colliders.
      /// </summary>
      public Character Attacker;
      public Character Defender;
      internal CheckColliderIterationAction(Character attacker, Character defender) {
        this.Attacker = attacker;
        this.Defender = defender;
      }
    }
    }
}
