/*
 * Sets up and drives the hero character. Its properties only forward to storage in
 * HeroAnimationTables, so every read and write here shares state with other code using those
 * tables. init must run first: it fills HeroChr, the hand points, the daggers and the pickaxe
 * pose, and later methods read HeroChr.Value and pickaxe without checking them. Turning, blinking
 * and the meat effect each start a Task through Utils.excute and keep it in a shared property. A
 * later call clears that stored task's flag before replacing it, or before blinking.
 */
using System;
using Bootstrap;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Pumpkin
{
    public static partial class HeroMod
    {
        /// <summary>
        /// These properties only forward to the fields of the same names in HeroAnimationTables.
        /// </summary>
        public static float[] AniSpds
        {
            // playCore reads indices 0 to 7, one speed per group of animation types.
            get { return HeroAnimationTables.AniSpds; }
        }

        /// <summary>
        /// Read by position: turn uses 0, 2, 13 and 14, blink uses 12 and 20, and playCore uses 19.
        /// </summary>
        public static float[] Params
        {
            get { return HeroAnimationTables.Params; }
        }

        /// <summary>
        /// playCore reads index 0, and brownMeats0 reads 3 or 11.
        /// </summary>
        public static float[] Params2
        {
            get { return HeroAnimationTables.Params2; }
        }

        public static float[] Params3
        {
            get { return HeroAnimationTables.Params3; }
        }

        public static float[] Params4
        {
            get { return HeroAnimationTables.Params4; }
        }

        /// <summary>
        /// Only index 2 is read here, by playCore for the destroy animations.
        /// </summary>
        public static float[] Params6
        {
            get { return HeroAnimationTables.Params6; }
        }

        public static float[] RotSpds
        {
            get { return HeroAnimationTables.RotSpds; }
        }

        /// <summary>
        /// Holds an option, but the methods below call .Value directly, so init must have set it to
        /// Some first.
        /// </summary>
        internal static FSharpOption<Character> HeroChr
        {
            get { return HeroAnimationTables.HeroChr; }
            set { HeroAnimationTables.HeroChr = value; }
        }

        internal static FSharpOption<Character> GoldChr
        {
            get { return HeroAnimationTables.GoldChr; }
            set { HeroAnimationTables.GoldChr = value; }
        }

        public static ColdTime BlinkCd
        {
            get { return HeroAnimationTables.BlinkCd; }
            set { HeroAnimationTables.BlinkCd = value; }
        }

        public static ColdTime BlinkRecoverCd
        {
            get { return HeroAnimationTables.BlinkRecoverCd; }
            set { HeroAnimationTables.BlinkRecoverCd = value; }
        }

        public static float Energy
        {
            get { return HeroAnimationTables.Energy; }
            set { HeroAnimationTables.Energy = value; }
        }

        public static float EnergyConsume
        {
            get { return HeroAnimationTables.EnergyConsume; }
        }

        public static float[] EnergyMaxArr
        {
            get { return HeroAnimationTables.EnergyMaxArr; }
        }

        public static bool IsFwdRight
        {
            get { return HeroAnimationTables.IsFwdRight; }
            set { HeroAnimationTables.IsFwdRight = value; }
        }

        /// <summary>
        /// turn clears this task's flag before replacing it, and blink clears it outright.
        /// </summary>
        public static Task RotTask
        {
            get { return HeroAnimationTables.RotTask; }
            set { HeroAnimationTables.RotTask = value; }
        }

        public static bool IsRot
        {
            get { return HeroAnimationTables.IsRot; }
            set { HeroAnimationTables.IsRot = value; }
        }

        public static float WalkStopTime
        {
            get { return HeroAnimationTables.WalkStopTime; }
            set { HeroAnimationTables.WalkStopTime = value; }
        }

        public static Task UpdEnergy_Pos_SfxTask
        {
            get { return HeroAnimationTables.UpdEnergy_Pos_SfxTask; }
            set { HeroAnimationTables.UpdEnergy_Pos_SfxTask = value; }
        }

        public static Task InpTask
        {
            get { return HeroAnimationTables.InpTask; }
            set { HeroAnimationTables.InpTask = value; }
        }

        public static Task AniTask
        {
            get { return HeroAnimationTables.AniTask; }
            set { HeroAnimationTables.AniTask = value; }
        }

        public static Transform LeftPoint
        {
            get { return HeroAnimationTables.LeftPoint; }
            set { HeroAnimationTables.LeftPoint = value; }
        }

        public static Transform RightPoint
        {
            get { return HeroAnimationTables.RightPoint; }
            set { HeroAnimationTables.RightPoint = value; }
        }

        public static GameObject lDagger
        {
            get { return HeroAnimationTables.lDagger; }
            set { HeroAnimationTables.lDagger = value; }
        }

        public static GameObject rDagger
        {
            get { return HeroAnimationTables.rDagger; }
            set { HeroAnimationTables.rDagger = value; }
        }

        public static Color Green
        {
            get { return HeroAnimationTables.Green; }
        }

        public static Color Red
        {
            get { return HeroAnimationTables.Red; }
        }

        public static Color Yellow
        {
            get { return HeroAnimationTables.Yellow; }
        }

        public static void init()
        {
            Character chr = Character.crud(ChrObjs.chrGo("hero"), true, true);
            HeroChr = FSharpOption<Character>.Some(chr);
            // The first Idle clip becomes the character's default animation.
            HeroChr.Value.bodyStatData.defAniObj = HeroChr.Value.aniClipsData.otherByType[HeroAniTyp.Idle][0];

            // These exact child paths must exist under the shoulder transforms. Transform.Find
            // returns null otherwise, and the .gameObject reads on the dagger lines would then
            // throw.
            LeftPoint = HeroChr.Value.bodyTfsData.lShoulderTf.Find("Bip001 L Forearm/Bip001 L Hand/__lPt");
            RightPoint = HeroChr.Value.bodyTfsData.rShoulderTf.Find("Bip001 R Forearm/Bip001 R Hand/__rPt");
            lDagger = HeroChr.Value.bodyTfsData.lShoulderTf.Find("Bip001 L Forearm/Bip001 L Hand/__lDagger").gameObject;
            rDagger = HeroChr.Value.bodyTfsData.rShoulderTf.Find("Bip001 R Forearm/Bip001 R Hand/__rDagger").gameObject;
            // Both daggers start hidden. Nothing in this file activates them again.
            lDagger.SetActive(false);
            rDagger.SetActive(false);

            // Child 0 of rWpTf is the tool itself. Child 1 only supplies the pose used for log
            // chopping.
            pickaxe = HeroChr.Value.bodyTfsData.rWpTf.GetChild(0).gameObject;
            pickaxeBloodPoint = pickaxe.transform.Find("__bloodPoint");
            pickaxe.gameObject.SetActive(false);
            Transform tf = HeroChr.Value.bodyTfsData.rWpTf.GetChild(1);
            // Only the local pose of child 1 is kept. showPickaxe copies it onto the pickaxe when
            // chopping logs.
            chopLogPosRot = Tuple.Create(tf.localPosition, tf.localRotation);

            // The hero stays hidden after init until other code shows it.
            HeroChr.Value.hide();
        }

        public static void turn(Quaternion[] rots, FSharpOption<Vector3> tarPos, bool is180)
        {
            // The flag of the previous RotTask is cleared before RotTask is reassigned at the end
            // of this method.
            RotTask.flag = false;
            IsRot = true;

            // Both callers invoke PlayAnimation before turn, so this reads whatever clip is
            // current after that call. Normally that is the turn clip whose length sets the delay.
            AniObj aniObj = HeroChr.Value.bodyStatData.CurrentAnimation;
            float aniSecs = aniObj.mainAnimClip.length;
            // 转身多少时间后才表现位移。
            float rem = aniSecs * (is180 ? Params[0] / Params[2] : Params[13] / Params[14]);

            Vector3 curPos = HeroChr.Value.bodyTfsData.rootTf.position;
            // The condition object and RotateAlongPath receive this same ref cell, so both share
            // one elapsed-time value.
            FSharpRef<float> curRotTime = new FSharpRef<float>(0f);
            FSharpFunc<Unit, Unit> endf = new RotateAlongPath(tarPos, rots, rem, curPos, curRotTime);

            // ResetRotation receives the same rots path as the update step. The returned task is
            // stored so the next turn, or a blink, can clear its flag.
            RotTask = Utils.excute(new Task(new IsTimeRemaining(rem, curRotTime), endf, new EmptyCallbackA(), new ResetRotation(rots)));
        }

        public static void playCore(bool isImm, AnimationType aniTyp)
        {
            // Always takes the first clip registered for the requested type.
            AniObj aniObj = HeroChr.Value.aniClipsData.otherByType[aniTyp][0];

            AniAction.playClipCore(HeroChr.Value, aniObj, 0.2f, 0f);

            // isImm wins over every type check and evaluates the clip at time 0. Otherwise Blink,
            // Absorb and Destroy start at their own table offsets. Any other type gets no evaluate
            // call at all.
            if (isImm)
                HeroChr.Value.antrData.EvaluateAction.Invoke(new Tuple<AnimationClip, int, float>(aniObj.mainAnimClip, aniObj.mainLayerIndex, 0f));
            else if (aniTyp == HeroAniTyp.Blink)
                HeroChr.Value.antrData.EvaluateAction.Invoke(new Tuple<AnimationClip, int, float>(aniObj.mainAnimClip, aniObj.mainLayerIndex, Params[19]));
            else if (aniTyp == HeroAniTyp.AbsorbRight || aniTyp == HeroAniTyp.AbsorbLeft)
                HeroChr.Value.antrData.EvaluateAction.Invoke(new Tuple<AnimationClip, int, float>(aniObj.mainAnimClip, aniObj.mainLayerIndex, Params2[0]));
            else if (aniTyp == HeroAniTyp.DestroyRight || aniTyp == HeroAniTyp.DestroyLeft)
                HeroChr.Value.antrData.EvaluateAction.Invoke(new Tuple<AnimationClip, int, float>(aniObj.mainAnimClip, aniObj.mainLayerIndex, Params6[2]));

            // Speed is set per clip on every call. Types not listed fall back to 1, so an earlier
            // custom speed is not carried over. Example: PickaxeLoop and ChopLogEnd both use
            // AniSpds[6].
            float spd;
            if (aniTyp == HeroAniTyp.Walk)
                spd = AniSpds[0];
            else if (aniTyp == HeroAniTyp.TurnLeft180 || aniTyp == HeroAniTyp.TurnRight180)
                spd = AniSpds[1];
            else if (aniTyp == HeroAniTyp.TurnLeft90 || aniTyp == HeroAniTyp.TurnRight90)
                spd = AniSpds[2];
            else if (aniTyp == HeroAniTyp.AbsorbRight || aniTyp == HeroAniTyp.AbsorbLeft)
                spd = AniSpds[3];
            else if (aniTyp == HeroAniTyp.ShowBodyLeft || aniTyp == HeroAniTyp.ShowBodyRight)
                spd = AniSpds[4];
            else if (aniTyp == HeroAniTyp.AbsorbSoulLoop)
                spd = AniSpds[5];
            else if (aniTyp == HeroAniTyp.PickaxeStart || aniTyp == HeroAniTyp.PickaxeLoop || aniTyp == HeroAniTyp.PickaxeEnd || aniTyp == HeroAniTyp.ChopLogStart || aniTyp == HeroAniTyp.ChopLogLoop || aniTyp == HeroAniTyp.ChopLogEnd)
                spd = AniSpds[6];
            else if (aniTyp == HeroAniTyp.RaiseHandSmall)
                spd = AniSpds[7];
            else
                spd = 1f;
            HeroChr.Value.antrData.SetSpeedAction.Invoke(new Tuple<AnimationClip, float>(aniObj.mainAnimClip, spd));
        }

        public static FSharpFunc<AnimationType, Unit> PlayAnimation
        {
            get { return HeroAnimationTables.PlayAnimation; }
        }

        // false表示向后轉，true表示向前轉。
        public static void rot180Core(FSharpOption<Vector3> tarPos, bool isInpWalkRight)
        {
            // One random result picks both the animation variant and the middle rotation, so the
            // played turn and the rotation path agree.
            bool isChc = Utils.chc(0.5f);
            Tuple<AnimationType, AnimationType> aniTyps = isInpWalkRight
                ? Tuple.Create(HeroAniTyp.TurnRight180, HeroAniTyp.TurnLeft180)
                : Tuple.Create(HeroAniTyp.TurnLeft180, HeroAniTyp.TurnRight180);
            PlayAnimation.Invoke(isChc ? aniTyps.Item1 : aniTyps.Item2);

            // Facing is updated before the turn starts, so a later rot90Core already sees the new
            // direction.
            IsFwdRight = isInpWalkRight;
            Quaternion rot1 = isChc ? AniUtils.MiddleRot : AniUtils.MiddleRotInv;
            Quaternion rot2 = isInpWalkRight ? AniUtils.FwdRot : AniUtils.BwdRot;
            Quaternion rot3 = isInpWalkRight ? AniUtils.BwdRot : AniUtils.FwdRot;

            // The path always starts from a fixed rotation, not the current one. With
            // isInpWalkRight true it runs from BwdRot through MiddleRot or MiddleRotInv to FwdRot.
            turn(new Quaternion[] { rot3, rot1, rot2 }, tarPos, true);
        }

        public static FSharpFunc<bool, Unit> Rotate180
        {
            get { return HeroAnimationTables.Rotate180; }
        }

        public static FSharpFunc<Unit, Unit> BlinkUiEft
        {
            get { return HeroAnimationTables.BlinkUiEft; }
            set { HeroAnimationTables.BlinkUiEft = value; }
        }

        public static void blink(bool isFwd, float posZ)
        {
            // The comparison is strict: with Energy 30 and a cost of 30 the blink is refused, and
            // only the error sound plays.
            if (Energy > EnergyConsume)
            {
                BlinkUiEft.Invoke(null);
                Character chr = HeroChr.Value;
                BlinkCd = new ColdTime(Params[12]);
                BlinkRecoverCd = new ColdTime(Params[20]);
                // Example: Energy 50 and cost 20 leave 30. The result is kept between 0 and the
                // HeroEnergy entry for SaveData.MaxDiffculty.
                Energy = Utils.clamp(0f, DistanceLimits.HeroEnergy[SaveData.MaxDiffculty], Energy - EnergyConsume);
                IsFwdRight = isFwd;

                // Any running turn and animation tasks have their flags cleared, and the hero is
                // put back to Idle before the jump.
                RotTask.flag = false;
                AniTask.flag = false;
                IsRot = false;
                PlayAnimation.Invoke(HeroAniTyp.Idle);

                SoundEffects.playGo("blink1");
                // The line effect is placed at the old z, so it must be shown before the root is
                // moved below.
                EffectPlayer.showOneObj("blinkLine", new Vector3(0f, 0f, chr.bodyTfsData.rootTf.position.z));
                EffectPlayer.showOneObj("blinkCircle", new Vector3(0f, 0f, posZ));
                chr.bodyTfsData.rootTf.rotation = isFwd ? AniUtils.FwdRot : AniUtils.BwdRot;
                // x and y are forced to 0, so a blink only moves the hero along z.
                chr.bodyTfsData.rootTf.position = new Vector3(0f, 0f, posZ);
                // The camera is positioned after the move so it follows the new root position.
                GameCam.setPos1(chr.bodyTfsData.rootTf);
            }
            else
            {
                SoundEffects.playGo("error");
            }
        }

        internal static GameObject pickaxe
        {
            get { return HeroAnimationTables.pickaxe; }
            set { HeroAnimationTables.pickaxe = value; }
        }

        internal static Tuple<Vector3, Quaternion> chopLogPosRot
        {
            get { return HeroAnimationTables.chopLogPosRot; }
            set { HeroAnimationTables.chopLogPosRot = value; }
        }

        public static Transform pickaxeBloodPoint
        {
            get { return HeroAnimationTables.pickaxeBloodPoint; }
            set { HeroAnimationTables.pickaxeBloodPoint = value; }
        }

        public static void showPickaxe(bool isPickaxe)
        {
            // The pickaxe is always activated. isPickaxe true resets its local pose to zero. False
            // applies the chop-log pose saved by init, so init must have run first.
            pickaxe.SetActive(true);

            Tuple<Vector3, Quaternion> posRot = isPickaxe ? Tuple.Create(Vector3.zero, Quaternion.identity) : chopLogPosRot;
            pickaxe.transform.localPosition = posRot.Item1;
            pickaxe.transform.localRotation = posRot.Item2;
        }

        public static FSharpFunc<Unit, bool> IsInOssuary
        {
            get { return HeroAnimationTables.IsInOssuary; }
            set { HeroAnimationTables.IsInOssuary = value; }
        }

        public static FSharpFunc<Unit, Unit> ClearUi
        {
            get { return HeroAnimationTables.ClearUi; }
            set { HeroAnimationTables.ClearUi = value; }
        }

        public static FSharpFunc<Unit, Unit> RestartUi
        {
            get { return HeroAnimationTables.RestartUi; }
            set { HeroAnimationTables.RestartUi = value; }
        }

        public static FSharpFunc<Unit, Unit> ShowGoldUi
        {
            get { return HeroAnimationTables.ShowGoldUi; }
            set { HeroAnimationTables.ShowGoldUi = value; }
        }

        public static FSharpFunc<Unit, Unit> ShowDemonAbsorbUi
        {
            get { return HeroAnimationTables.ShowDemonAbsorbUi; }
            set { HeroAnimationTables.ShowDemonAbsorbUi = value; }
        }

        public static FSharpFunc<Unit, Unit> ShowNotDemonAbsorbUi
        {
            get { return HeroAnimationTables.ShowNotDemonAbsorbUi; }
            set { HeroAnimationTables.ShowNotDemonAbsorbUi = value; }
        }

        public static FSharpFunc<Unit, Unit> ShowHeroAbsorbUi
        {
            get { return HeroAnimationTables.ShowHeroAbsorbUi; }
            set { HeroAnimationTables.ShowHeroAbsorbUi = value; }
        }

        public static FSharpFunc<Unit, Unit> ShowLesserDemonAbsorbUi
        {
            get { return HeroAnimationTables.ShowLesserDemonAbsorbUi; }
            set { HeroAnimationTables.ShowLesserDemonAbsorbUi = value; }
        }

        public static FSharpFunc<Unit, Unit> ToBlack
        {
            get { return HeroAnimationTables.ToBlack; }
            set { HeroAnimationTables.ToBlack = value; }
        }

        public static FSharpFunc<Unit, Unit> ToGameOver
        {
            get { return HeroAnimationTables.ToGameOver; }
            set { HeroAnimationTables.ToGameOver = value; }
        }

        public static float KilledByDemonTime
        {
            get { return HeroAnimationTables.KilledByDemonTime; }
            set { HeroAnimationTables.KilledByDemonTime = value; }
        }

        public static void rot90Core(FSharpOption<Vector3> pos, bool isToWall)
        {
            // The old AniTask's flag is cleared before AniTask is replaced a few lines below.
            AniTask.flag = false;

            // Facing right and turning to the wall, or facing left and turning away, plays
            // TurnLeft90. The other two cases play TurnRight90.
            AnimationType aniTyp = (IsFwdRight && isToWall) || (!IsFwdRight && !isToWall) ? HeroAniTyp.TurnLeft90 : HeroAniTyp.TurnRight90;
            PlayAnimation.Invoke(aniTyp);
            Character chr = HeroChr.Value;
            AnimationClip aniCip = chr.bodyStatData.CurrentAnimation.mainAnimClip;
            // This task watches the clip just started and ends with PlayIdleAnim, so the hero
            // returns to Idle after the quarter turn.
            AniTask = Utils.excute(new Task(new IsAnimationNearEnd(chr, aniCip), new EmptyCallbackB(), new DiscardUnit(), new PlayIdleAnim()));

            // Turning to the wall ends at MiddleRot. Turning away ends at FwdRot or BwdRot, based
            // on the current IsFwdRight. Unlike rot180Core, the path starts from the root's
            // current rotation.
            Quaternion rot2 = isToWall
                ? AniUtils.MiddleRot
                : (IsFwdRight ? AniUtils.FwdRot : AniUtils.BwdRot);
            turn(new Quaternion[] { chr.bodyTfsData.rootTf.rotation, rot2 }, pos, false);
        }

        public static FSharpFunc<bool, Unit> rot90
        {
            get { return HeroAnimationTables.rot90; }
        }

        public static void teleportSafe(FSharpFunc<Unit, Unit> endf)
        {
            // rt is given to both TimeBelowLimit4 and TeleportUpdate, so both work on one time
            // value. The task below is not stored, and endf is passed as its last argument.
            FSharpRef<float> rt = new FSharpRef<float>(0f);
            Vector3 selfPos = HeroChr.Value.bodyTfsData.rootTf.position;

            PlayAnimation.Invoke(HeroAniTyp.TeleportReady);
            SoundEffects.playGo("teleportReady");
            EffectPlayer.showOneObj("teleportReady", selfPos);

            FSharpFunc<Unit, bool> eks1 = new TimeBelowLimit4(rt);
            Flags flags = new Flags(3);
            FSharpFunc<Unit, Unit> eks2 = new TeleportUpdate(flags, rt);
            Utils.excute(new Task(eks1, eks2, new DiscardUnitAlt(), endf));
        }

        public static Task Meats0Task
        {
            get { return HeroAnimationTables.Meats0Task; }
            set { HeroAnimationTables.Meats0Task = value; }
        }

        public static void brownMeats0(bool isBigRge)
        {
            // A big range plays the blood explosion sound; otherwise HeroAniTool plays the
            // self-break sound.
            if (isBigRge) SoundEffects.playGo("bloodExplosion"); else HeroAniTool.selfChrBreakSfx();
            // The previous meat task's flag is cleared before a new one is stored at the end.
            Meats0Task.flag = false;
            GameObject meats0 = EffectPlayer.getOneObj("meats0");
            FSharpOption<Character> selfChr = BtlMode.SelfChr;
            // An F# None option is null at runtime, so with no SelfChr the effect is placed at the
            // origin.
            Vector3 pos = selfChr != null ? selfChr.Value.bodyTfsData.upperChestTf.position : Vector3.zero;

            // Iterate does nothing for None, so hiding only happens when SelfChr is present.
            OptionModule.Iterate<Character>(new HideCharacter(), BtlMode.SelfChr);
            // Only x is reset; the chest height and depth are kept.
            Vector3 pos1 = new Vector3(0f, pos.y, pos.z);
            meats0.transform.position = pos1;
            // Example: a big range reads Params2[11], a small one Params2[3].
            float params2 = Params2[isBigRge ? 11 : 3];
            FSharpFunc<bool, Unit> eks = HeroAniTool.brownf(Utils.children(meats0.transform), params2);

            meats0.SetActive(true);
            // The extra circle effect appears only for the big range, at the same position as the
            // meats.
            if (isBigRge)
            {
                EffectPlayer.showOneObj("smallCircle", pos1);
            }

            // Storing the task lets the next brownMeats0 call clear its flag first.
            Meats0Task = Utils.excute(Utils.task(new BrownCallbackTrue(eks)));
        }
    }
}
