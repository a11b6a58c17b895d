/*
 * Closures that each run one step of a scripted battle sequence between the hero, the target
 * character in BtlMode.TarChr, the self character and a gold character. The steps play sounds,
 * spawn named effects, move and turn characters, pick animation clips and switch attached objects
 * on or off. Most steps pick clip slot 0 or 1 from one of two shared flags: the target's
 * FwdRightFlag, or HeroMod.IsFwdRight. In this code only HeroBlinkStrike writes IsFwdRight, so
 * later steps that read it follow the facing it chose. Three closures over an index and a Material
 * edit the target's materials through Utils.iteri and Utils.iter. Three other closures capture
 * another function and forward to it.
 */
using System;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
	public static partial class HeroMod
	{
	    /// <summary>
	    /// Plays the heroWhoosh sound. PlayHeroWhooshCue further down does exactly the same.
	    /// </summary>
	    [Serializable]
		internal sealed class PlayHeroWhooshSfx : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal PlayHeroWhooshSfx()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    SoundEffects.playGo("heroWhoosh");

				// F# represents the unit value as null, so every Invoke in this file returns null
				// when it has no result.
				return null;
			}
		}

	    /// <summary>
	    /// Puts the target in shadow and then makes it invincible for half a second.
	    /// </summary>
	    [Serializable]
		internal sealed class ShadowTargetAndBoostInvincibility : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal ShadowTargetAndBoostInvincibility()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    AniAction.inShadow(BtlMode.TarChr.Value);

			    // invincibleTime holds an absolute time, not a duration: at Time.time 12.0 it
			    // becomes 12.5.
			    BtlMode.TarChr.Value.bodyStatData.invincibleTime = Time.time + 0.5f;

				return null;
			}
		}

	    /// <summary>
	    /// Plays the target's Action0 clip, spawns two effects at the target and then plays a hero
	    /// hit clip. Both clips are picked from IsFwdRight.
	    /// </summary>
	    [Serializable]
		internal sealed class PlayHeroAndDemonActions : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal PlayHeroAndDemonActions()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    // Index 0 is right-facing and 1 is left-facing. bIdx below uses the same mapping
			    // for the hero's hitObjects clips.
			    var idx = (!HeroMod.IsFwdRight) ? 1 : 0;

			    var tarChrAni = BtlMode.TarChr.Value.aniClipsData.otherByType[AnimationType.Action0][idx];

			    AniAction.playAni(BtlMode.TarChr.Value, tarChrAni, null);

				// demonBurst and redRing share the target root position read at this moment.
				EffectPlayer.showOneObj("demonBurst", BtlMode.TarChr.Value.bodyTfsData.rootTf.position);

			    EffectPlayer.showOneObj("redRing", BtlMode.TarChr.Value.bodyTfsData.rootTf.position);

			    var bIdx = (HeroMod.IsFwdRight) ? 0 : 1;

			    var heroChrAni = HeroMod.HeroChr.Value.aniClipsData.hitObjects[bIdx];

			    AniAction.playAni(HeroMod.HeroChr.Value, heroChrAni, null);

				return null;
			}
		}

	    /// <summary>
	    /// Plays the demonRed sound and ignores its argument.
	    /// </summary>
	    [Serializable]
		internal sealed class PlayDemonRedSfx : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal PlayDemonRedSfx()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    SoundEffects.playGo("demonRed");

				return null;
			}
		}

	    /// <summary>
	    /// Does nothing and returns unit. NoOpUnitAction2, 3 and 4 behave the same, so any of them
	    /// can fill a slot that needs a step with no effect.
	    /// </summary>
	    [Serializable]
		internal sealed class NoOpUnitAction : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal NoOpUnitAction()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
				return null;
			}
		}

	    /// <summary>
	    /// Hides the target and then fills its place with a blood burst, three red soul effects and
	    /// two sounds.
	    /// </summary>
	    [Serializable]
		internal sealed class DemonBloodExplosion : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal DemonBloodExplosion()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    // The target is hidden first, but its transforms are still read afterwards to
			    // place every effect.
			    BtlMode.TarChr.Value.hide();

			    var bd = BtlMode.TarChr.Value.bodyTfsData.rootTf.position;

                // Vector3.up * 0.25f lifts the effect a quarter unit: a root at (0, 1, 5) gives
                // (0, 1.25, 5).
                EffectPlayer.showOneObj("bloodExplosionEmpty", bd + Vector3.up * 0.25f);

                SoundEffects.playGo("bloodExplosion");

                // x is forced to 0 and only the y and z of upperChestTf are kept, which puts the soul
                // effects at x 0.
                var position = new Vector3(0, BtlMode.TarChr.Value.bodyTfsData.upperChestTf.position.y, BtlMode.TarChr.Value.bodyTfsData.upperChestTf.position.z);

                // The three soul effects share one position. HideRedSoulEffects deactivates these
                // same three named objects.
                EffectPlayer.showOneObj("redSouls", position);
                
                EffectPlayer.showOneObj("redSoulCore", position);

                EffectPlayer.showOneObj("redSoulExplosion", position);

                SoundEffects.playGo("soulExplosionDemon");

				return null;
			}
		}

	    [Serializable]
		internal sealed class NoOpUnitAction2 : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal NoOpUnitAction2()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
				return null;
			}
		}

	    /// <summary>
	    /// Spawns teleportDemonHide at the target, plays the teleport sound and turns the camera
	    /// paint gray. RestoreNormalAndPlayIdle is the closure here that calls CamPaint.toNormal.
	    /// </summary>
	    [Serializable]
		internal sealed class TeleportDemonHideAndGray : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal TeleportDemonHideAndGray()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    EffectPlayer.showOneObj("teleportDemonHide", BtlMode.TarChr.Value.bodyTfsData.rootTf.position);

			    SoundEffects.playGo("teleport");

			    CamPaint.toGray();

				return null;
			}
		}

	    /// <summary>
	    /// Deactivates the three red soul objects shown by DemonBloodExplosion. RedSoulBurstEffects
	    /// shows two of the three.
	    /// </summary>
	    [Serializable]
		internal sealed class HideRedSoulEffects : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal HideRedSoulEffects()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    // The result of getOneObj is used directly, so each of the three names must give a
			    // non-null object for all three to be switched off.
			    EffectPlayer.getOneObj("redSouls").SetActive(false);

			    EffectPlayer.getOneObj("redSoulCore").SetActive(false);

                EffectPlayer.getOneObj("redSoulExplosion").SetActive(false);

				return null;
			}
		}

	    /// <summary>
	    /// Plays the demonEscape sound and ignores its argument.
	    /// </summary>
	    [Serializable]
		internal sealed class PlayDemonEscapeSfx : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal PlayDemonEscapeSfx()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    SoundEffects.playGo("demonEscape");

				return null;
			}
		}

	    /// <summary>
	    /// Runs two closures held in HeroMod in order. It shows the not-demon absorb UI first, then
	    /// runs ToBlack and returns its result.
	    /// </summary>
	    [Serializable]
		internal sealed class ShowNotDemonAbsorbThenBlack : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal ShowNotDemonAbsorbThenBlack()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    HeroMod.ShowNotDemonAbsorbUi.Invoke(null);

				return HeroMod.ToBlack.Invoke(null);
			}
		}

	    [Serializable]
		internal sealed class NoOpUnitAction3 : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal NoOpUnitAction3()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
				return null;
			}
		}

	    /// <summary>
	    /// Captures a continuation. Invoke restores normal camera paint, sets the hero to idle and
	    /// then hands control to that continuation.
	    /// </summary>
	    [Serializable]
		internal sealed class RestoreNormalAndPlayIdle : FSharpFunc<Unit, Unit>
		{
		    /// <summary>
		    /// Set once by the constructor and run as the last step of Invoke.
		    /// </summary>
		    public FSharpFunc<Unit, Unit> endf;

            [System.Diagnostics.DebuggerNonUserCode]
            internal RestoreNormalAndPlayIdle(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    CamPaint.toNormal();

			    HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);

				// endf runs after the camera and hero have been reset, and whatever it returns is
				// passed on.
				return endf.Invoke(null);
			}
		}

	    /// <summary>
	    /// Ignores its float and runs checkChrPos0 on the hero. The float parameter lets it go
	    /// where a function of float is expected.
	    /// </summary>
	    [Serializable]
		internal sealed class CheckHeroChrPosition : FSharpFunc<float, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal CheckHeroChrPosition()
            {
            }

			public override Unit Invoke(float x)
			{
			    AniAction.checkChrPos0(HeroMod.HeroChr.Value);

				return null;
			}
		}

	    /// <summary>
	    /// Eases material properties by index: index 0 moves three flat rim values and index 1
	    /// moves intensity and blur. Any other index is left unchanged.
	    /// </summary>
	    [Serializable]
		internal sealed class AnimateFlatRimMaterial : OptimizedClosures.FSharpFunc<int, Material, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal AnimateFlatRimMaterial()
            {
            }

			public override Unit Invoke(int i, Material x)
			{
			    if (i == 0)
			    {
			        // Mathf.Lerp clamps t to the range 0 to 1, so each call moves the value only
			        // part of the way. At 60 fps t is about 0.083, and 0.9 becomes about 0.883.
			        // Reaching 0.7 takes repeated calls, and the value never overshoots.
			        x.SetFloat("_FlatRimLightAlign", Mathf.Lerp(x.GetFloat("_FlatRimLightAlign"), 0.7f, Time.deltaTime * 5));

			        x.SetFloat("_FlatRimSize", Mathf.Lerp(x.GetFloat("_FlatRimSize"), 0.4f, Time.deltaTime * 4));

			        // The rates 5, 4 and 2.5 make the align value settle fastest and edge
			        // smoothness slowest.
			        x.SetFloat("_FlatRimEdgeSmoothness", Mathf.Lerp(x.GetFloat("_FlatRimEdgeSmoothness"), 0.4f, Time.deltaTime * 2.5f));

                    return null;
			    }

			    if (i == 1)
			    {
			        // With a long frame such as deltaTime 0.25, t for _Intensity is 1.25. Lerp
			        // clamps that to 1, so the value jumps straight to 1.
			        x.SetFloat("_Intensity", Mathf.Lerp(x.GetFloat("_Intensity"), 1, Time.deltaTime * 5));

			        x.SetFloat("_BlurNear", Mathf.Lerp(x.GetFloat("_BlurNear"), 100, Time.deltaTime * 4));

			        x.SetFloat("_BlurFar", Mathf.Lerp(x.GetFloat("_BlurFar"), 100, Time.deltaTime * 2));

                    return null;
			    }

				return null;
			}
		}

	    /// <summary>
	    /// Ignores its float and applies AnimateFlatRimMaterial to the target's material arrays.
	    /// </summary>
	    [Serializable]
		internal sealed class ApplyRimMaterialsToTarget : FSharpFunc<float, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal ApplyRimMaterialsToTarget()
            {
            }

			public override Unit Invoke(float x)
			{
			    var tarChr = BtlMode.TarChr.Value;

			    var materials = tarChr.matsArray;

			    // Utils.iteri turns the indexed closure into a function over one Material array,
			    // and Utils.iter lifts that to matsArray. The index 0 or 1 the closure sees is
			    // therefore a position inside each inner array.
			    var iter = Utils.iter<Material[]>().Invoke(Utils.iteri<Material>().Invoke(new AnimateFlatRimMaterial()));

				return iter.Invoke(materials);
			}
		}

	    /// <summary>
	    /// Drops its float and calls the captured brownfSoulBig with true.
	    /// </summary>
	    [Serializable]
		internal sealed class ForwardSoulBigTrue : FSharpFunc<float, Unit>
		{
            /// <summary>
            /// Set once by the constructor and called with true on every Invoke.
            /// </summary>
            public FSharpFunc<bool, Unit> brownfSoulBig;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ForwardSoulBigTrue(FSharpFunc<bool, Unit> brownfSoulBig)
            {
                this.brownfSoulBig = brownfSoulBig;
            }

			public override Unit Invoke(float _arg1)
			{
				return brownfSoulBig.Invoke(true);
			}
		}

	    /// <summary>
	    /// Scales its float by 3 before passing it to absorbf: 0.2 becomes 0.6. Nothing clamps the
	    /// result, so 0.5 becomes 1.5.
	    /// </summary>
	    [Serializable]
		internal sealed class TripleAbsorbValue : FSharpFunc<float, Unit>
		{
            public FSharpFunc<float, Unit> absorbf;

            [System.Diagnostics.DebuggerNonUserCode]
            internal TripleAbsorbValue(FSharpFunc<float, Unit> absorbf)
            {
                this.absorbf = absorbf;
            }

			public override Unit Invoke(float x)
			{
				return absorbf.Invoke(x * 3);
			}
		}

	    /// <summary>
	    /// Blinks the target, turns it to face the self character's side, plays its Action1 clip
	    /// and moves the camera to it. Then it bursts and hides the self character.
	    /// </summary>
	    [Serializable]
		internal sealed class DemonBlinkAndSwap : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal DemonBlinkAndSwap()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    // Vector3 is a value type, so both positions are copies taken before
			    // demonBlinkCore runs. Any move made by the blink does not change them.
			    var selfChrPos = BtlMode.SelfChr.Value.bodyTfsData.rootTf.position;

			    var tarChrPos = BtlMode.TarChr.Value.bodyTfsData.rootTf.position;

			    AniAction.demonBlinkCore(BtlMode.TarChr.Value, Vector3.forward * 7.5f);
                
			    // is_fr is true when the target started behind the self character on z. For
			    // example, target z 4 and self z 6 give FwdRot and Action1 slot 1.
			    var is_fr = tarChrPos.z < selfChrPos.z;

			    BtlMode.TarChr.Value.bodyStatData.isFwdRight = is_fr;

			    BtlMode.TarChr.Value.bodyTfsData.rootTf.rotation = (is_fr) ? AniUtils.FwdRot : AniUtils.BwdRot;

			    var tarChrAni = BtlMode.TarChr.Value.aniClipsData.otherByType[AnimationType.Action1][(is_fr) ? 1 : 0];

			    AniAction.playAni(BtlMode.TarChr.Value, tarChrAni, null);

                // Both camera calls follow the target's root, which demonBlinkCore has just acted
                // on.
                GameCam.setPos2(BtlMode.TarChr.Value.bodyTfsData.rootTf, 1);
                
                GameCam.updPos3(BtlMode.TarChr.Value.bodyTfsData.rootTf, 1);

				HeroAniTool.selfChrBreakSfx();

			    // The blood effect is placed at the self character's root before that character is
			    // hidden.
			    EffectPlayer.showOneObj("bloodExplosionEmpty", BtlMode.SelfChr.Value.bodyTfsData.rootTf.position);

			    BtlMode.SelfChr.Value.hide();

				return null;
			}
		}

	    /// <summary>
	    /// Places the hero next to the target on the side set by FwdRightFlag. It then sets the
	    /// hero's facing and daggers, plays a step clip and frames both characters.
	    /// </summary>
	    [Serializable]
		internal sealed class HeroBlinkStrike : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal HeroBlinkStrike()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    // FwdRightFlag decides distance, facing and rotation together. If FwdRightFlag is false the hero
			    // lands 3 units behind the target on z, faces right and gets FwdRot: a target at z
			    // 10 puts the hero at z 7. If FwdRightFlag is true the hero lands at z 13 and gets BwdRot.
			    var iter =
			        new Tuple<float, bool, Quaternion>((!BtlMode.TarChr.Value.bodyStatData.FwdRightFlag) ? -3 : 3,
			            (!BtlMode.TarChr.Value.bodyStatData.FwdRightFlag), (!BtlMode.TarChr.Value.bodyStatData.FwdRightFlag) ? AniUtils.FwdRot : AniUtils.BwdRot);

                var rot = iter.Item3;
                
                var distance = iter.Item1;

                var is_fwd_right = iter.Item2;

                // The hero is shown before it is moved. Exactly one dagger is on: lDagger when
                // facing right, rDagger otherwise.
                HeroMod.HeroChr.Value.show();

                HeroMod.lDagger.SetActive(is_fwd_right);

                HeroMod.rDagger.SetActive(!is_fwd_right);

                // Only z follows the target, and x and y are forced to 0.
                var newPos = new Vector3(0, 0, BtlMode.TarChr.Value.bodyTfsData.rootTf.position.z + distance);

                // nextPos and the root position get the same point, so the two agree.
                HeroMod.HeroChr.Value.bodyStatData.nextPos = newPos;

                HeroMod.HeroChr.Value.bodyTfsData.rootTf.position = newPos;

                HeroMod.HeroChr.Value.bodyTfsData.rootTf.rotation = rot;

                // PlayHeroAndDemonActions, PlayHeroAction13 and DaggerAttackSequence read this
                // shared flag to pick their clip slots.
                HeroMod.IsFwdRight = is_fwd_right;

                HeroMod.HeroChr.Value.bodyStatData.isFwdRight = HeroMod.IsFwdRight;

                // The blink circle uses the hero's new z, with x and y at 0.
                EffectPlayer.showOneObj("blinkCircle", new Vector3(0, 0, HeroMod.HeroChr.Value.bodyTfsData.rootTf.position.z));

                SoundEffects.playGo("blink1");

                // StepFwd slot 0 is used when facing right and slot 1 otherwise.
                var neroChrAni = ((is_fwd_right)
                    ? HeroMod.HeroChr.Value.aniClipsData.otherByType[AnimationType.StepFwd][0]
                    : HeroMod.HeroChr.Value.aniClipsData.otherByType[AnimationType.StepFwd][1]);

                // The same 0.04499998 value goes into EvaluateAction for the gold character's step clip in
                // GoldChrTeleportIn.
                HeroMod.HeroChr.Value.antrData.EvaluateAction.Invoke(new Tuple<AnimationClip, int, float>(neroChrAni.mainAnimClip, neroChrAni.mainLayerIndex,
                    0.04499998f));

                AniAction.playAni(HeroMod.HeroChr.Value, neroChrAni, null);

                // The camera update takes both the hero and the target roots.
                GameCam.updPos2(HeroMod.HeroChr.Value.bodyTfsData.rootTf, BtlMode.TarChr.Value.bodyTfsData.rootTf);

				return null;
			}
		}

	    /// <summary>
	    /// Plays the hero's Action13 clip: slot 0 when IsFwdRight is true, slot 1 when it is false.
	    /// </summary>
	    [Serializable]
		internal sealed class PlayHeroAction13 : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal PlayHeroAction13()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    var anis = HeroMod.HeroChr.Value.aniClipsData.otherByType[AnimationType.Action13];

                var ani = anis[(HeroMod.IsFwdRight) ? 0 : 1];

                AniAction.playAni(HeroMod.HeroChr.Value, ani, null);

				return null;
			}
		}

	    /// <summary>
	    /// Plays the heroWhoosh sound, the same as PlayHeroWhooshSfx.
	    /// </summary>
	    [Serializable]
		internal sealed class PlayHeroWhooshCue : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal PlayHeroWhooshCue()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    SoundEffects.playGo("heroWhoosh");

				return null;
			}
		}

	    [Serializable]
		internal sealed class NoOpUnitAction4 : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal NoOpUnitAction4()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
				return null;
			}
		}

	    /// <summary>
	    /// Sets _FlatRimColor only on the material at index 0 of each array.
	    /// </summary>
	    [Serializable]
		internal sealed class SetFlatRimColor : OptimizedClosures.FSharpFunc<int, Material, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal SetFlatRimColor()
            {
            }

			public override Unit Invoke(int i, Material x)
			{
			    if (i == 0)
			    {
			        // Color does not clamp its components, so red 2 and green 1.0052 are passed on
			        // as given.
			        x.SetColor("_FlatRimColor", new Color(2f, 1.0052f, 0f));

                    return null;
			    }

				return null;

			}
		}

	    /// <summary>
	    /// Plays the target's Action2 clip and makes its Sleep clip the default. It bursts effects
	    /// and blood, plays a hero hit clip, tints the rims and hands a dagger from the hero to the
	    /// target.
	    /// </summary>
	    [Serializable]
		internal sealed class DaggerAttackSequence : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal DaggerAttackSequence()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    var idx = (!HeroMod.IsFwdRight) ? 1 : 0;

			    var tarChrAni = BtlMode.TarChr.Value.aniClipsData.otherByType[AnimationType.Action2][idx];

			    AniAction.playAni(BtlMode.TarChr.Value, tarChrAni, null);

                // defAniObj uses the same idx as the Action2 clip, so both follow one facing.
                BtlMode.TarChr.Value.bodyStatData.defAniObj = BtlMode.TarChr.Value.aniClipsData.otherByType[AnimationType.Sleep][idx];

				EffectPlayer.showOneObj("demonBurst", BtlMode.TarChr.Value.bodyTfsData.rootTf.position);

                EffectPlayer.showOneObj("daggerExplosion", BtlMode.TarChr.Value.bodyTfsData.chestTf.position);

                SoundEffects.blood(WeaponType.Sword, false, true, true);

			    // hitObjects slots 2 and 3 hold this step's hero clips, while PlayHeroAndDemonActions
			    // uses slots 0 and 1.
			    var bIdx = (HeroMod.IsFwdRight) ? 2 : 3;

			    var heroChrAni = HeroMod.HeroChr.Value.aniClipsData.hitObjects[bIdx];

			    AniAction.playAni(HeroMod.HeroChr.Value, heroChrAni, null);

                // SetFlatRimColor uses the same iteri and iter pairing as
                // ApplyRimMaterialsToTarget.
                var iter = Utils.iter<Material[]>().Invoke(Utils.iteri<Material>().Invoke(new SetFlatRimColor()));

                var materials = BtlMode.TarChr.Value.matsArray;

                iter.Invoke(materials);

                // Both hero daggers go off, and one target dagger comes on depending on idx. idx
                // 1, with IsFwdRight false, shows __rDagger, and idx 0 shows __lDagger.
                HeroMod.lDagger.SetActive(false);

                HeroMod.rDagger.SetActive(false);

                if (idx == 1)
                {
                    BtlMode.TarChr.Value.bodyTfsData.otherTfsByName["__rDagger"].gameObject.SetActive(true);

                    return null;
                }

                BtlMode.TarChr.Value.bodyTfsData.otherTfsByName["__lDagger"].gameObject.SetActive(true);

				return null;
			}
		}

	    /// <summary>
	    /// Shows the gold character behind the target, aligns it with the target, plays a step clip
	    /// and sets its default clip and blades. Then it plays the teleport sound and effect.
	    /// </summary>
	    [Serializable]
		internal sealed class GoldChrTeleportIn : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal GoldChrTeleportIn()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
			    HeroMod.GoldChr.Value.show();

			    var tarChrTransform = BtlMode.TarChr.Value.bodyTfsData.rootTf;

			    // forward is a unit vector, so this puts the gold character 2.812 units behind the
			    // target along its facing. A target at z 10 facing +z puts it at z 7.188.
			    var frwdFarPos = (tarChrTransform.position - tarChrTransform.forward * 2.812f);

			    HeroMod.GoldChr.Value.bodyStatData.nextPos = frwdFarPos;

                HeroMod.GoldChr.Value.bodyTfsData.rootTf.position = frwdFarPos;

                // Copying the target's rotation makes both characters face the same way.
                HeroMod.GoldChr.Value.bodyTfsData.rootTf.rotation = tarChrTransform.rotation;

                // The gold character's facing equals FwdRightFlag, which is the opposite of the hero's
                // choice in HeroBlinkStrike.
                HeroMod.GoldChr.Value.bodyStatData.isFwdRight = BtlMode.TarChr.Value.bodyStatData.FwdRightFlag;

                // FwdRightFlag true picks slot 1, the same StepFwd slot HeroBlinkStrike picks for
                // that flag, even though the two characters get opposite isFwdRight values.
                var goldChrAni = ((BtlMode.TarChr.Value.bodyStatData.FwdRightFlag)
                    ? HeroMod.GoldChr.Value.aniClipsData.otherByType[AnimationType.StepFwd][1]
                    : HeroMod.GoldChr.Value.aniClipsData.otherByType[AnimationType.StepFwd][0]);

                HeroMod.GoldChr.Value.antrData.EvaluateAction.Invoke(new Tuple<AnimationClip, int, float>(goldChrAni.mainAnimClip, goldChrAni.mainLayerIndex,
                    0.04499998f));

                AniAction.playAni(HeroMod.GoldChr.Value, goldChrAni, null);

                GameCam.updPos0(HeroMod.GoldChr.Value.bodyTfsData.rootTf);

                var defAni = ((BtlMode.TarChr.Value.bodyStatData.FwdRightFlag)
                    ? HeroMod.GoldChr.Value.aniClipsData.otherByType[AnimationType.Action1][1]
                    : HeroMod.GoldChr.Value.aniClipsData.otherByType[AnimationType.Action1][0]);

                // The gold character's default clip is Action1, using the same slot rule as the
                // step clip.
                HeroMod.GoldChr.Value.bodyStatData.defAniObj = defAni;

                // leftBlade2 and lDagger are always off, and exactly one of leftBlade or
                // rightBlade is on, depending on FwdRightFlag.
                HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__leftBlade2"].gameObject.SetActive(false);

			    HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__lDagger"].gameObject.SetActive(false);

			    HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__leftBlade"].gameObject.SetActive(!BtlMode.TarChr.Value.bodyStatData.FwdRightFlag);

			    HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__rightBlade"].gameObject.SetActive(BtlMode.TarChr.Value.bodyStatData.FwdRightFlag);

                SoundEffects.playGo("teleport");

                // The teleport effect sits at the gold character's z, with x and y at 0.
                EffectPlayer.showOneObj("teleportGoldShow", new Vector3(0, 0, HeroMod.GoldChr.Value.bodyTfsData.rootTf.position.z));

				return null;
			}
		}

	    /// <summary>
	    /// Frames the target and then plays the gold character's Action0 clip and the target's
	    /// Action3 clip. For both, FwdRightFlag true picks slot 1 and false picks slot 0.
	    /// </summary>
	    [Serializable]
		internal sealed class PlayGoldAndTargetActions : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal PlayGoldAndTargetActions()
            {
            }

			public override Unit Invoke(Unit unitVar0)
            {
                GameCam.updPos3(BtlMode.TarChr.Value.bodyTfsData.rootTf, 1);

                var heroChrAni = HeroMod.GoldChr.Value.aniClipsData.otherByType[AnimationType.Action0][(BtlMode.TarChr.Value.bodyStatData.FwdRightFlag) ? 1 : 0];

			    AniAction.playAni(HeroMod.GoldChr.Value, heroChrAni, null);

			    var tarChrAni = BtlMode.TarChr.Value.aniClipsData.otherByType[AnimationType.Action3][(BtlMode.TarChr.Value.bodyStatData.FwdRightFlag) ? 1 : 0];

                AniAction.playAni(BtlMode.TarChr.Value, tarChrAni, null);

				return null;
			}
		}

	    /// <summary>
	    /// Sets index 0's three flat rim values straight to 0.9, 0.36 and 1.0, the values
	    /// AnimateFlatRimMaterial eases toward 0.7, 0.4 and 0.4. Index 1's intensity and blur are
	    /// left as they are.
	    /// </summary>
	    [Serializable]
		internal sealed class SetFlatRimDefaults : OptimizedClosures.FSharpFunc<int, Material, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal SetFlatRimDefaults()
            {
            }

			public override Unit Invoke(int i, Material x)
			{
			    if (i == 0)
			    {
			        x.SetFloat("_FlatRimLightAlign", 0.9f);

			        x.SetFloat("_FlatRimSize", 0.36f);

			        x.SetFloat("_FlatRimEdgeSmoothness", 1.0f);

                    return null;
			    }

				return null;
			}
		}

	    /// <summary>
	    /// Shows red souls, a looping goldReady effect and a soul explosion at the target's chest.
	    /// It also resets the rim values and plays two sounds.
	    /// </summary>
	    [Serializable]
		internal sealed class RedSoulBurstEffects : FSharpFunc<Unit, Unit>
		{
            [System.Diagnostics.DebuggerNonUserCode]
            internal RedSoulBurstEffects()
            {
            }

			public override Unit Invoke(Unit unitVar0)
			{
                // As in DemonBloodExplosion, x is forced to 0 and the upper chest's y and z are
                // kept.
                var position = new Vector3(0, BtlMode.TarChr.Value.bodyTfsData.upperChestTf.position.y, BtlMode.TarChr.Value.bodyTfsData.upperChestTf.position.z);

			    EffectPlayer.showOneObj("redSouls", position);

                SoundEffects.playGo("soulExplosionDemon");

			    // Unlike redSouls above, this looping effect uses the raw upperChestTf position, x
			    // included.
			    EffectPlayer.showLoopObj("goldReady", BtlMode.TarChr.Value.bodyTfsData.upperChestTf.position);

			    var materials = BtlMode.TarChr.Value.matsArray;

                // The defaults are applied through the same iteri and iter pairing used for the
                // other material closures.
                var iter = Utils.iter<Material[]>().Invoke(Utils.iteri<Material>().Invoke(new SetFlatRimDefaults()));

                iter.Invoke(materials);

			    SoundEffects.blood(WeaponType.Sword, false, true, true);

			    // Unlike DemonBloodExplosion, redSoulExplosion is placed at the raw chest position
			    // with x kept, and redSoulCore is not shown here.
			    EffectPlayer.showOneObj("redSoulExplosion", BtlMode.TarChr.Value.bodyTfsData.upperChestTf.position);

				return null;
			}
		}
	}
}
