/*
 * Builds the per-frame steps, run conditions and finishers of the hero's absorb moves as F#
 * function objects. AbsorbGoldSequence and DemonAbsorbTimeline are timelines: each call checks a
 * shared FSharpRef<float> clock against thresholds from Params2 or Params6, fires stages gated by
 * Flags.isOn, and then adds Time.deltaTime. AbsorbGoldCondition and SoulAbsorbCondition read the
 * same kind of ref state to report a bool. The end closures undo effects the timelines left on
 * (the absorbBlood object, the gray camera paint) before calling the continuation they were given.
 * The small Character and Unit closures hide a character, play a break effect or return unit
 * (null).
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using UnityEngine;

namespace Pumpkin
{
    public static partial class HeroMod
    {
        internal sealed partial class AbsorbMeatEnd : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal AbsorbMeatEnd(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            /// <summary>
            /// Cleans up before continuing: hides the absorbBlood effect object, calls rot90 with
            /// false, and only then runs endf, returning its result.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                EffectPlayer.getOneObj("absorbBlood").SetActive(false);
                rot90.Invoke(false);
                return endf.Invoke(null);
            }
        }

        /// <summary>
        /// Hands its argument to Utils.empf and returns null, which is how F# represents unit.
        /// </summary>
        [System.Serializable]
        internal sealed class AbsorbMeatTaskEnd : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal AbsorbMeatTaskEnd() { }

            public override Unit Invoke(Unit a)
            {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Hides whatever character it is given; it has no other effect.
        /// </summary>
        [System.Serializable]
        internal sealed class ApplyGoldTargetHit : FSharpFunc<Character, Unit>
        {
            [DebuggerNonUserCode]
            internal ApplyGoldTargetHit() { }

            public override Unit Invoke(Character x)
            {
                x.hide();
                return null;
            }
        }
        /// <summary>
        /// Same behaviour as ApplyGoldTargetHit: the given character is hidden.
        /// </summary>
        [System.Serializable]
        internal sealed class ApplyGoldSelfHit : FSharpFunc<Character, Unit>
        {
            [DebuggerNonUserCode]
            internal ApplyGoldSelfHit() { }

            public override Unit Invoke(Character x)
            {
                x.hide();
                return null;
            }
        }
        /// <summary>
        /// Used by AbsorbGoldSequence through OptionModule.Iterate, so it hides the self character
        /// only when BtlMode.SelfChr holds one.
        /// </summary>
        [System.Serializable]
        internal sealed class HideCharacterThird : FSharpFunc<Character, Unit>
        {
            [DebuggerNonUserCode]
            internal HideCharacterThird() { }

            public override Unit Invoke(Character x)
            {
                x.hide();
                return null;
            }
        }
        /// <summary>
        /// Per-frame timeline of the gold absorb, evaluated every time it is invoked. After the
        /// first stage, thresholds are measured from Params2[9], the moment the hero reappears.
        /// Later stages run either on a clock shifted two seconds earlier, or for a window that
        /// opens and closes.
        /// </summary>
        [System.Serializable]
        internal sealed class AbsorbGoldSequence : FSharpFunc<Unit, Unit>
        {
            public bool isSameTime;
            public GameObject meats0;
            public GameObject meats1;
            public FSharpFunc<bool, Unit> brownf0;
            public FSharpFunc<bool, Unit> brownf1;
            public FSharpFunc<float, Unit> absorbf0;
            public FSharpFunc<float, Unit> absorbf1;
            public Vector3 SpawnPos;
            public Flags flags;
            public Flags flags2;
            /// <summary>
            /// Clock shared by reference, so any other closure holding the same ref sees the time
            /// this sequence advances.
            /// </summary>
            public FSharpRef<float> time;
            /// <summary>
            /// Cleared when the hero reappears; a condition built on the same ref, such as
            /// AbsorbGoldCondition, then switches to its animation-time test.
            /// </summary>
            public FSharpRef<bool> flag;

            [DebuggerNonUserCode]
            internal AbsorbGoldSequence(bool isSameTime, GameObject meats0, GameObject meats1, FSharpFunc<bool, Unit> brownf0, FSharpFunc<bool, Unit> brownf1, FSharpFunc<float, Unit> absorbf0, FSharpFunc<float, Unit> absorbf1, Vector3 pos0, Flags flags, Flags flags2, FSharpRef<float> time, FSharpRef<bool> flag)
            {
                this.isSameTime = isSameTime;
                this.meats0 = meats0;
                this.meats1 = meats1;
                this.brownf0 = brownf0;
                this.brownf1 = brownf1;
                this.absorbf0 = absorbf0;
                this.absorbf1 = absorbf1;
                this.SpawnPos = pos0;
                this.flags = flags;
                this.flags2 = flags2;
                this.time = time;
                this.flag = flag;
            }

            /// <summary>
            /// Every stage is tested independently on each call, in this order. The clock is
            /// advanced only at the end, so all stages in one call compare against the same time
            /// value.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                // Break stage, taken only once the meats0 object is inactive. When isSameTime is
                // true the branch is entered but shows nothing.
                if (time.contents > Params2[8] && !meats0.activeInHierarchy && flags.isOn(0))
                {
                    if (!isSameTime)
                    {
                        HeroAniTool.selfChrBreakSfx();
                        EffectPlayer.showOneObj("meats0", SpawnPos);
                        EffectPlayer.showOneObj("smallCircle", SpawnPos);
                        // OptionModule.Iterate runs HideCharacterThird only when SelfChr has a
                        // value, so an empty option is skipped instead of dereferenced.
                        OptionModule.Iterate<Character>(new HideCharacterThird(), BtlMode.SelfChr);
                    }
                }
                if (time.contents > Params2[9] && flags.isOn(1))
                {
                    // Clearing the shared flag happens in the same call that shows the hero.
                    flag.contents = false;
                    HeroChr.Value.show();
                    // Hero root goes to x = y = 0 at SpawnPos.z and is turned 90 degrees about y.
                    HeroChr.Value.bodyTfsData.rootTf.position = new Vector3(0, 0, SpawnPos.z);
                    HeroChr.Value.bodyTfsData.rootTf.rotation = Quaternion.Euler(0, 90, 0);
                    EffectPlayer.showOneObj("blinkCircle", new Vector3(0, 0, HeroChr.Value.bodyTfsData.rootTf.position.z));
                    SoundEffects.playGo("blink1");
                    // The camera is updated after the root moves, so updPos1 sees the new
                    // position.
                    GameCam.updPos1(HeroChr.Value.bodyTfsData.rootTf);
                    PlayAnimation.Invoke(HeroAniTyp.AbsorbRight);
                }
                // Example with Params2[9] = 2, Params2[6] = 0.3, Params2[7] = 0.5: at time 2.1 the
                // offset 0.1 sends true, at 2.4 it sends false, and from 2.5 on neither brown
                // function is called. Times before Params2[9] give a negative offset, so the
                // branch runs then as well.
                if (time.contents - Params2[9] < Params2[7])
                {
                    var b = time.contents - Params2[9] < Params2[6];
                    brownf0.Invoke(b);
                    brownf1.Invoke(b);
                }
                if (time.contents - Params2[9] > Params2[6])
                {
                    // Progress is not clamped. With Params2[6] = 0.3 and Params2[5] = 0.6, an
                    // offset of 0.6 gives (0.6 - 0.3) / 0.6 = 0.5, and the value keeps rising past
                    // 1 on later frames.
                    absorbf0.Invoke((time.contents - Params2[9] - Params2[6]) / Params2[5]);
                    if (flags.isOn(2))
                    {
                        // The clip name is "bloodWhoosh" followed by the number from
                        // Utils.rdmInt(0, 3), so each play may pick a different variant.
                        SoundEffects.playGo("bloodWhoosh" + Convert.ToString(Utils.rdmInt(0, 3)));
                    }
                }
                if (time.contents - Params2[9] > Params2[7] && flags.isOn(3))
                {
                    // absorbBlood is parented to RightPoint before it is shown, so it follows that
                    // point; AbsorbGoldEnd hides it later.
                    var a = EffectPlayer.getOneObj("absorbBlood");
                    a.transform.SetParent(RightPoint);
                    EffectPlayer.showOneObj("absorbBlood", RightPoint.position);
                    SoundEffects.playGo("absorbBlood");
                    meats0.SetActive(false);
                }
                // Second absorb track, on a clock whose origin is two seconds before Params2[9],
                // with a fixed 0.15 divisor. Example: Params2[9] = 3, Params2[6] = 0.2, time 1.5
                // gives (1.5 - 1 - 0.2) / 0.15 = 2.
                if (time.contents - (Params2[9] - 2) > Params2[6])
                {
                    absorbf1.Invoke((time.contents - (Params2[9] - 2) - Params2[6]) / 0.15f);
                    if (flags2.isOn(0))
                    {
                        SoundEffects.playGo("bloodWhoosh" + Convert.ToString(Utils.rdmInt(0, 3)));
                    }
                }
                // Teleport stage, 0.8 after the shifted origin; its effect is placed at the target
                // character's z.
                if (time.contents - (Params2[9] - 2) > 0.8f && flags2.isOn(1))
                {
                    SoundEffects.playGo("teleport");
                    EffectPlayer.showOneObj("teleportGoldHide", new Vector3(0, 0, BtlMode.TarChr.Value.bodyTfsData.rootTf.position.z));
                    meats1.SetActive(false);
                }
                // Time advances only when Invoke is called, by that frame's Time.deltaTime.
                time.contents += Time.deltaTime;
                return null;
            }
        }
        /// <summary>
        /// Reports true while the shared flag is set. Once AbsorbGoldSequence clears it, the result
        /// is whether the hero's main-layer animation time exceeds Params2[2].
        /// </summary>
        [System.Serializable]
        internal sealed class AbsorbGoldCondition : FSharpFunc<Unit, bool>
        {
            public FSharpRef<bool> flag;

            [DebuggerNonUserCode]
            internal AbsorbGoldCondition(FSharpRef<bool> flag)
            {
                this.flag = flag;
            }

            /// <summary>
            /// Example: flag true returns true without reading the animator. Flag false with a
            /// current time of 0.7 against Params2[2] = 0.5 also returns true, and with 0.4 returns
            /// false.
            /// </summary>
            public override bool Invoke(Unit unitVar0)
            {
                if (flag.contents)
                {
                    return true;
                }
                return HeroChr.Value.antrData.CurTimeFunc.Invoke(HeroChr.Value.bodyStatData.CurrentAnimation.mainLayerIndex) > Params2[2];
            }
        }
        /// <summary>
        /// Same cleanup as AbsorbMeatEnd: hide absorbBlood, call rot90 with false, then return
        /// endf's result.
        /// </summary>
        [System.Serializable]
        internal sealed class AbsorbGoldEnd : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Unit, Unit> endf;

            [DebuggerNonUserCode]
            internal AbsorbGoldEnd(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                EffectPlayer.getOneObj("absorbBlood").SetActive(false);
                rot90.Invoke(false);
                return endf.Invoke(null);
            }
        }
        /// <summary>
        /// Passes its argument to Utils.empf and returns unit.
        /// </summary>
        [System.Serializable]
        internal sealed class AbsorbGoldTaskEnd : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal AbsorbGoldTaskEnd() { }

            public override Unit Invoke(Unit a)
            {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Hides the character it is given.
        /// </summary>
        [System.Serializable]
        internal sealed class ApplySoulSelfHit : FSharpFunc<Character, Unit>
        {
            [DebuggerNonUserCode]
            internal ApplySoulSelfHit() { }

            public override Unit Invoke(Character x)
            {
                x.hide();
                return null;
            }
        }
        /// <summary>
        /// Per-frame timeline of the soul absorb. Every threshold is an absolute time from Params6
        /// rather than an offset. isDemon chooses between skipping the blood explosion visual and
        /// showing the lesser-demon UI, and the string fields name the soul effect objects to show.
        /// </summary>
        [System.Serializable]
        internal sealed class DemonAbsorbTimeline : FSharpFunc<Unit, Unit>
        {
            public bool isDemon;
            public bool isSameTime;
            public string soulsStr;
            public string soulExplosionStr;
            public string soulCoreStr;
            public string soulAbsorbStr;
            public GameObject meats0;
            public GameObject meats1;
            public FSharpFunc<bool, Unit> brownf0;
            public FSharpFunc<bool, Unit> brownf1Small;
            public FSharpFunc<bool, Unit> brownf1Big;
            public FSharpFunc<bool, Unit> brownfSoulBig;
            public FSharpFunc<float, Unit> absorbf;
            public Quaternion rot;
            /// <summary>
            /// Added to the target's z when the hero reappears, so its sign decides which side of
            /// the target the hero lands on.
            /// </summary>
            public float posZOfst;
            /// <summary>
            /// Copied into IsFwdRight when the hero reappears.
            /// </summary>
            public bool isRight;
            public AnimationType AnimType;
            /// <summary>
            /// Only this point's y and z are used for the explosion spawn; x is forced to 0.
            /// </summary>
            public Transform absorbPt;
            public Flags flags;
            public FSharpRef<float> time;

            [DebuggerNonUserCode]
            internal DemonAbsorbTimeline(bool isDemon, bool isSameTime, string soulsStr, string soulExplosionStr, string soulCoreStr, string soulAbsorbStr, GameObject meats0, GameObject meats1, FSharpFunc<bool, Unit> brownf0, FSharpFunc<bool, Unit> brownf1Small, FSharpFunc<bool, Unit> brownf1Big, FSharpFunc<bool, Unit> brownfSoulBig, FSharpFunc<float, Unit> absorbf, Quaternion rot, float posZOfst, bool isRight, AnimationType ani, Transform absorbPt, Flags flags, FSharpRef<float> time)
            {
                this.isDemon = isDemon;
                this.isSameTime = isSameTime;
                this.soulsStr = soulsStr;
                this.soulExplosionStr = soulExplosionStr;
                this.soulCoreStr = soulCoreStr;
                this.soulAbsorbStr = soulAbsorbStr;
                this.meats0 = meats0;
                this.meats1 = meats1;
                this.brownf0 = brownf0;
                this.brownf1Small = brownf1Small;
                this.brownf1Big = brownf1Big;
                this.brownfSoulBig = brownfSoulBig;
                this.absorbf = absorbf;
                this.rot = rot;
                this.posZOfst = posZOfst;
                this.isRight = isRight;
                this.AnimType = ani;
                this.absorbPt = absorbPt;
                this.flags = flags;
                this.time = time;

            }

            /// <summary>
            /// Stages are tested in order on every call, reading Flags indices 0 through 10; index
            /// 9 is checked between indices 3 and 5.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                // Unlike AbsorbGoldSequence, the effects spawn at the self character's upper
                // chest, and it is hidden through SelfChr.Value directly.
                if (time.contents > Params6[0] && !meats0.activeInHierarchy && flags.isOn(0))
                {
                    if (!isSameTime)
                    {
                        HeroAniTool.selfChrBreakSfx();
                        EffectPlayer.showOneObj("meats0", BtlMode.SelfChr.Value.bodyTfsData.upperChestTf.position);
                        EffectPlayer.showOneObj("smallCircle", BtlMode.SelfChr.Value.bodyTfsData.upperChestTf.position);
                        BtlMode.SelfChr.Value.hide();
                    }
                }
                // Example with Params6[6] = 3 and Params6[8] = 4: brownf0 gets true before 3,
                // false from 3 to 4, and is not called from 4 on.
                if (time.contents < Params6[8])
                {
                    brownf0.Invoke(time.contents < Params6[6]);
                }
                if (time.contents > Params6[1] && flags.isOn(1))
                {
                    HeroChr.Value.show();
                    // Example: target z = 5 and posZOfst = -1.5 place the hero at z = 3.5, x = y =
                    // 0.
                    HeroChr.Value.bodyTfsData.rootTf.position = new Vector3(0, 0, BtlMode.TarChr.Value.bodyTfsData.rootTf.position.z + posZOfst);
                    HeroChr.Value.bodyTfsData.rootTf.rotation = rot;
                    IsFwdRight = isRight;
                    EffectPlayer.showOneObj("blinkCircle", new Vector3(0, 0, HeroChr.Value.bodyTfsData.rootTf.position.z));
                    SoundEffects.playGo("blink1");
                    GameCam.updPos1(HeroChr.Value.bodyTfsData.rootTf);
                    PlayAnimation.Invoke(AnimType);
                }

                // The target is hidden and the bloodExplosion sound plays in every case; the
                // bloodExplosion visual is skipped when isDemon is true.
                if (time.contents > Params6[3] && flags.isOn(2))
                {
                    BtlMode.TarChr.Value.hide();
                    if (!isDemon)
                    {
                        EffectPlayer.showOneObj("bloodExplosion", new Vector3(0, 0, BtlMode.TarChr.Value.bodyTfsData.rootTf.position.z));
                    }
                    SoundEffects.playGo("bloodExplosion");
                    var p = absorbPt.position;
                    var pos = new Vector3(0, p.y, p.z);
                    EffectPlayer.showOneObj("quickCircle", pos);
                    EffectPlayer.showOneObj("meats1", pos);
                    EffectPlayer.showOneObj(soulCoreStr, pos);
                    EffectPlayer.bloodExplosionBig(BtlMode.TarChr.Value);
                }
                // brownf1Small receives only true, and only strictly between Params6[3] and
                // Params6[4]. This branch never sends it false.
                if (time.contents > Params6[3] && time.contents < Params6[4])
                {
                    brownf1Small.Invoke(true);
                }
                // The soul core object is switched off and replaced by the souls and
                // soul-explosion effects at meats1's current position.
                if (time.contents >= Params6[4] && flags.isOn(3))
                {
                    EffectPlayer.getOneObj(soulCoreStr).gameObject.SetActive(false);
                    EffectPlayer.showOneObj(soulsStr, meats1.transform.position);
                    EffectPlayer.showOneObj(soulExplosionStr, meats1.transform.position);
                    SoundEffects.playGo("soulExplosion");
                }
                // From Params6[4] on, both big brown functions are called every frame, with true
                // before Params6[6] and false after it.
                if (time.contents >= Params6[4])
                {
                    brownf1Big.Invoke(time.contents < Params6[6]);
                    brownfSoulBig.Invoke(time.contents < Params6[6]);
                }
                if (time.contents >= Params6[5] && flags.isOn(4))
                {
                    PlayAnimation.Invoke(HeroAniTyp.AbsorbSoul);
                }
                // Progress is measured from Params6[5] (the AbsorbSoul start), not from
                // Params6[6]. With Params6[5] = 2, Params6[6] = 2.5 and Params6[7] = 1, it begins
                // at 0.5, and at time 3 it is 1.
                if (time.contents >= Params6[6] && time.contents < Params6[8])
                {
                    absorbf.Invoke((time.contents - Params6[5]) / Params6[7]);
                }
                if (time.contents >= Params6[6] && flags.isOn(9))
                {
                    SoundEffects.playGo("soulWhoosh");
                }
                // Runs at the time absorbf stops being driven, and both meat objects are switched
                // off here.
                if (time.contents >= Params6[8] && flags.isOn(5))
                {
                    EffectPlayer.showOneObj(soulAbsorbStr, HeroChr.Value.bodyTfsData.upperChestTf.position);
                    EffectPlayer.showOneObj("absorbBloodBig", HeroChr.Value.bodyTfsData.rootTf.position);
                    SoundEffects.playGo("absorbBlood");
                    SoundEffects.playGo("soulAbsorb");
                    meats0.SetActive(false);
                    meats1.SetActive(false);
                }
                // Turns the camera gray; ResetPaintAndIdle restores it. isDemon decides which
                // absorb UI is shown.
                if (time.contents >= Params6[13] && flags.isOn(6))
                {
                    CamPaint.toGray();
                    SoundEffects.playGo("absorbHeroSouls");
                    if (isDemon)
                    {
                        ShowLesserDemonAbsorbUi.Invoke(null);
                    }
                    else
                    {
                        ShowHeroAbsorbUi.Invoke(null);
                    }

                }
                if (time.contents >= Params6[14] && flags.isOn(7))
                {
                    PlayAnimation.Invoke(HeroAniTyp.AbsorbSoulLoop);
                }
                if (time.contents >= Params6[15] && flags.isOn(8))
                {
                    PlayAnimation.Invoke(HeroAniTyp.Idle);
                }
                if (time.contents >= Params6[17] && flags.isOn(10))
                {
                    // Plays a random clip from the Whoosh3 array on StoneAudioSrc, passing 1 and
                    // Params6[18] as the remaining arguments.
                    SoundEffects.play(SoundEffects.StoneAudioSrc,Utils.rdmEle(SoundEffects.SfxArrDict["Whoosh3"]),1, Params6[18]);
                }
                // The clock moves only when Invoke is called, by Time.deltaTime.
                time.contents += Time.deltaTime;
                return null;
            }
        }
        /// <summary>
        /// True while the shared clock is below Params6[9]. With Params6[9] = 6, a clock of 5.9
        /// gives true and 6.0 gives false.
        /// </summary>
        [System.Serializable]
        internal sealed class SoulAbsorbCondition : FSharpFunc<Unit, bool>
        {
            public FSharpRef<float> time;

            [DebuggerNonUserCode]
            internal SoulAbsorbCondition(FSharpRef<float> time)
            {
                this.time = time;
            }

            public override bool Invoke(Unit unitVar0)
            {
                return time.contents < Params6[9];
            }
        }
        /// <summary>
        /// Restores normal camera paint after DemonAbsorbTimeline's toGray, returns the hero to
        /// Idle, and only then runs endf, returning its result.
        /// </summary>
        [System.Serializable]
        internal sealed class ResetPaintAndIdle : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Unit, Unit> endf;

            [DebuggerNonUserCode]
            internal ResetPaintAndIdle(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                CamPaint.toNormal();
                PlayAnimation.Invoke(HeroAniTyp.Idle);
                return endf.Invoke(null);
            }
        }
        /// <summary>
        /// Passes its argument to Utils.empf and returns unit.
        /// </summary>
        [System.Serializable]
        internal sealed class EmptyUnitStepThird : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal EmptyUnitStepThird() { }

            public override Unit Invoke(Unit a)
            {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Plays the self character's break sound, shows bloodExplosionEmpty at its root position,
        /// then hides it. The effect is placed before hiding, so the position is read while the
        /// character is still shown.
        /// </summary>
        [System.Serializable]
        internal sealed class BloodExplosionEmptyStep : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal BloodExplosionEmptyStep() { }

            public override Unit Invoke(Unit unitVar0)
            {
                HeroAniTool.selfChrBreakSfx();
                EffectPlayer.showOneObj("bloodExplosionEmpty", BtlMode.SelfChr.Value.bodyTfsData.rootTf.position);
                BtlMode.SelfChr.Value.hide();
                return null;
            }
        }
        /// <summary>
        /// Does nothing and returns unit (null).
        /// </summary>
        [System.Serializable]
        internal sealed class NoOpUnitStep : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal NoOpUnitStep() { }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }
        /// <summary>
        /// Moves the hero beside the target in one call instead of over frames, and returns
        /// whatever PlayAnimation returns for the chosen Destroy animation.
        /// </summary>
        [System.Serializable]
        internal sealed class BlinkToTargetSide : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal BlinkToTargetSide() { }

            public override Unit Invoke(Unit unitVar0)
            {
                // When the target's FwdRightFlag is false, the hero lands Params6[11] behind it on z,
                // facing right, with DestroyLeft. Otherwise the hero lands Params6[11] ahead with
                // DestroyRight. With target z = 5 and Params6[11] = 1.5, the hero stands at z =
                // 3.5 or 6.5.
                var a = !BtlMode.TarChr.Value.bodyStatData.FwdRightFlag ? new Tuple<AnimationType, float, bool, Quaternion>(HeroAniTyp.DestroyLeft, -Params6[11], true, AniUtils.FwdRot) : new Tuple<AnimationType, float, bool, Quaternion>(HeroAniTyp.DestroyRight, Params6[11], false, AniUtils.BwdRot);
                var rot = a.Item4;
                var posZOfst = a.Item2;
                var isRight = a.Item3;
                var v = a.Item1;
                HeroChr.Value.show();
                var p = new Vector3(0, 0, BtlMode.TarChr.Value.bodyTfsData.rootTf.position.z + posZOfst);
                // nextPos and the root position both get the same point, so the stored next
                // position matches where the hero is drawn.
                HeroChr.Value.bodyStatData.nextPos = p;
                HeroChr.Value.bodyTfsData.rootTf.position = p;
                HeroChr.Value.bodyTfsData.rootTf.rotation = rot;
                // The static IsFwdRight is set first and then copied into the hero's bodyStatData,
                // so both agree on facing.
                IsFwdRight = isRight;
                HeroChr.Value.bodyStatData.isFwdRight = IsFwdRight;
                EffectPlayer.showOneObj("blinkCircle", new Vector3(0, 0, HeroChr.Value.bodyTfsData.rootTf.position.z));
                SoundEffects.playGo("blink1");
                return PlayAnimation.Invoke(v);
            }
        }
    }
}
