/*
 * Closure objects derived from FSharpFunc are used as callbacks for a scripted sequence involving
 * the hero, the gold character and the battle target. They drive visual effects, sounds,
 * teleports, rim-light and blur material changes, and dagger motion. Almost none of them carry
 * their own state: they read and write the static characters in HeroMod (HeroChr, GoldChr,
 * rDagger) and BtlMode.TarChr, plus CamPaint's screen mode. Any captured values, such as keyframe
 * arrays, a dagger object or follow-up callbacks, are passed in through the constructor and kept
 * in public fields. The float-taking closures receive a value x, and several of them gate their
 * work on thresholds below 1, the way a normalized progress value would be handled.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
  public static partial class HeroMod
  {
    /// <summary>
    /// Stops the target's current main animation clip in place and hides its "__eye" child object.
    /// </summary>
    [Serializable]
    internal sealed class HideEyeEffect : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal HideEyeEffect() { }
      public override Unit Invoke(Unit unitVar0)
      {
        // The tuple gives the clip currently playing and a speed of 0, so the target stays posed
        // on the frame it has reached.
        BtlMode.TarChr.Value.antrData.SetSpeedAction.Invoke(new Tuple<AnimationClip, float>(BtlMode.TarChr.Value.bodyStatData.CurrentAnimation.mainAnimClip, 0.0f));
        BtlMode.TarChr.Value.bodyTfsData.otherTfsByName["__eye"].gameObject.SetActive(false);
        // The F# unit value is represented as null, so every Unit-returning Invoke in these
        // closures ends this way.
        return null;
      }
    }

    /// <summary>
    /// Teleports the gold character out of view. It plays a hide effect halfway between the gold
    /// character and the target, turns on the gold character's blade and dagger objects while it is
    /// hidden, then hides the target too.
    /// </summary>
    [Serializable]
    internal sealed class TeleportGoldToTarget : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TeleportGoldToTarget() { }
      public override Unit Invoke(Unit unitVar0)
      {
        SoundEffects.playGo("teleport");
        float midZ;
        Vector3 goldPos = Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.rootTf.position;
        float goldZ = goldPos.z;
        Vector3 targetPos = BtlMode.TarChr.Value.bodyTfsData.rootTf.position;
        // Only the z midpoint is used, so if gold is at z 2 and the target at z 6, the effect
        // spawns at (0, 0, 4) whatever their x and y are.
        midZ = (goldZ + targetPos.z) * 0.5f;
        EffectPlayer.showOneObj("teleportGoldHide", new Vector3(0.0f, 0.0f, midZ));
        Pumpkin.HeroMod.GoldChr.Value.hide();
        // These blade objects are enabled after hide(), so they are already active whenever the
        // gold character is shown again.
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__leftBlade"].gameObject.SetActive(true);
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__leftBlade2"].gameObject.SetActive(true);
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__rightBlade"].gameObject.SetActive(true);
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__lDagger"].gameObject.SetActive(true);
        // The target is hidden last, after its position has already been read for midZ.
        BtlMode.TarChr.Value.hide();
        return null;
      }
    }

    /// <summary>
    /// Sets the flat rim colour of a single material to red; PlaySoulAbsorbLoop applies it to the
    /// hero's materials.
    /// </summary>
    [Serializable]
    internal sealed class ApplyRedRim : FSharpFunc<Material, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ApplyRedRim() { }
      public override Unit Invoke(Material x)
      {
        x.SetColor("_FlatRimColor", Color.red);
        return null;
      }
    }

    /// <summary>
    /// Starts the hero's soul-absorb loop: a red rim on the hero's materials, the AbsorbSoulLoop
    /// animation and a whoosh sound.
    /// </summary>
    [Serializable]
    internal sealed class PlaySoulAbsorbLoop : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PlaySoulAbsorbLoop() { }
      public override Unit Invoke(Unit unitVar0)
      {
        Material[][] mats = Pumpkin.HeroMod.HeroChr.Value.matsArray;
        // The inner iter lifts the per-material setter to Material[], and the outer iter on the
        // next line lifts that to the jagged matsArray.
        FSharpFunc<Material[], Unit> apply = Utils.iter<UnityEngine.Material>().Invoke(new ApplyRedRim());
        Utils.iter<UnityEngine.Material[]>().Invoke(apply).Invoke(mats);
        Pumpkin.HeroMod.PlayAnimation.Invoke(HeroAniTyp.AbsorbSoulLoop);
        SoundEffects.playGo("soulWhoosh");
        return null;
      }
    }

    /// <summary>
    /// Spawns the red soul-absorb effect at the hero's upper chest position, read at the moment of
    /// the call.
    /// </summary>
    [Serializable]
    internal sealed class ShowRedSoulAbsorbFx : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ShowRedSoulAbsorbFx() { }
      public override Unit Invoke(Unit unitVar0)
      {
        EffectPlayer.showOneObj("redSoulAbsorb", Pumpkin.HeroMod.HeroChr.Value.bodyTfsData.upperChestTf.position);
        return null;
      }
    }

    /// <summary>
    /// Spawns the red ring effect at the hero's root position, which is at ground level instead of
    /// chest height.
    /// </summary>
    [Serializable]
    internal sealed class ShowRedRingFx : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ShowRedRingFx() { }
      public override Unit Invoke(Unit unitVar0)
      {
        EffectPlayer.showOneObj("redRing", Pumpkin.HeroMod.HeroChr.Value.bodyTfsData.rootTf.position);
        return null;
      }
    }

    /// <summary>
    /// Turns the camera gray, plays the absorb sound, then shows the demon absorb UI and returns
    /// whatever that UI callback returns.
    /// </summary>
    [Serializable]
    internal sealed class ShowDemonAbsorbScreen : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ShowDemonAbsorbScreen() { }
      public override Unit Invoke(Unit unitVar0)
      {
        CamPaint.toGray();
        SoundEffects.playGo("absorbHeroSouls");
        return Pumpkin.HeroMod.ShowDemonAbsorbUi.Invoke(null);
      }
    }

    /// <summary>
    /// The black counterpart of ApplyRedRim, used by ResetHeroToBlack to undo the red rim.
    /// </summary>
    [Serializable]
    internal sealed class ApplyBlackRim : FSharpFunc<Material, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ApplyBlackRim() { }
      public override Unit Invoke(Material x)
      {
        x.SetColor("_FlatRimColor", Color.black);
        return null;
      }
    }

    /// <summary>
    /// Undoes the red absorb state: black rim on every hero material array, Idle animation, cleared
    /// gray/black camera flag, cleared UI, and finally the ToBlack callback.
    /// </summary>
    [Serializable]
    internal sealed class ResetHeroToBlack : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ResetHeroToBlack() { }
      public override Unit Invoke(Unit unitVar0)
      {
        Material[][] mats = Pumpkin.HeroMod.HeroChr.Value.matsArray;
        FSharpFunc<Material[], Unit> apply = Utils.iter<UnityEngine.Material>().Invoke(new ApplyBlackRim());
        Utils.iter<UnityEngine.Material[]>().Invoke(apply).Invoke(mats);
        Pumpkin.HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
        // The flag is reset before ClearUi and ToBlack run, so both of those calls see it as
        // false.
        CamPaint.IsGrayOrBlack = false;
        Pumpkin.HeroMod.ClearUi.Invoke(null);
        return Pumpkin.HeroMod.ToBlack.Invoke(null);
      }
    }

    /// <summary>
    /// A unit callback with no effect, for places that need a callback but nothing should happen.
    /// </summary>
    [Serializable]
    internal sealed class DoNothing : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DoNothing() { }
      public override Unit Invoke(Unit unitVar0) { return null; }
    }

    /// <summary>
    /// The final step of the sequence: it records the "end" achievement, restores the normal
    /// camera, returns the hero to Idle and then hands control to the captured endf.
    /// </summary>
    [Serializable]
    internal sealed class EndAction : FSharpFunc<Unit, Unit>
    {
      /// <summary>
      /// The continuation supplied by the caller. It runs last, and its result becomes the result
      /// of this closure.
      /// </summary>
      public FSharpFunc<Unit, Unit> endf;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal EndAction(FSharpFunc<Unit, Unit> endf) { this.endf = endf; }
      public override Unit Invoke(Unit unitVar0)
      {
        CSharpFunc.setAchieve.Invoke("end");
        CamPaint.toNormal();
        Pumpkin.HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
        return endf.Invoke(null);
      }
    }

    /// <summary>
    /// A per-step callback that ignores x and calls checkChrPos0 on the hero and the target each
    /// time it runs.
    /// </summary>
    [Serializable]
    internal sealed class CheckChrPositions : FSharpFunc<float, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CheckChrPositions() { }
      public override Unit Invoke(float x)
      {
        AniAction.checkChrPos0(Pumpkin.HeroMod.HeroChr.Value);
        AniAction.checkChrPos0(BtlMode.TarChr.Value);
        return null;
      }
    }

    /// <summary>
    /// Same as CheckChrPositions but only for the gold character; x is ignored.
    /// </summary>
    [Serializable]
    internal sealed class CheckGoldPosition : FSharpFunc<float, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CheckGoldPosition() { }
      public override Unit Invoke(float x)
      {
        AniAction.checkChrPos0(Pumpkin.HeroMod.GoldChr.Value);
        return null;
      }
    }

    /// <summary>
    /// Each call moves the gold character a fraction of the way toward a point just behind the
    /// target along the target's facing.
    /// </summary>
    [Serializable]
    internal sealed class MoveGoldTowardTarget : FSharpFunc<float, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal MoveGoldTowardTarget() { }
      public override Unit Invoke(float x)
      {
        Transform goldTf = Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.rootTf;
        Transform targetTf = BtlMode.TarChr.Value.bodyTfsData.rootTf;
        // Subtracting forward times 0.412 puts the destination on the side the target faces away
        // from.
        Vector3 dest = targetTf.position - targetTf.forward * 0.412f;
        // Vector3.Lerp clamps t to 0..1. At 60 fps, deltaTime is about 0.0167, so t is about 0.25
        // and each frame covers a quarter of the remaining distance; at 15 fps or slower, t
        // reaches 1 and the character snaps straight to dest.
        Vector3 pos = Vector3.Lerp(goldTf.position, dest, Time.deltaTime * 15.0f);
        // nextPos and the transform receive the same value, so the stored next position and the
        // actual position agree after each step.
        Pumpkin.HeroMod.GoldChr.Value.bodyStatData.nextPos = pos;
        goldTf.position = pos;
        return null;
      }
    }

    /// <summary>
    /// A two-argument closure keyed by the material's index inside its renderer array. Index 0 gets
    /// rim-light settings scaled by value, index 1 gets blur settings scaled by value2, and any
    /// other index is left unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ApplyRimAndBlur : OptimizedClosures.FSharpFunc<int, Material, Unit>
    {
      public float value;
      public float value2;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ApplyRimAndBlur(float value, float value2) { this.value = value; this.value2 = value2; }
      public override Unit Invoke(int i, Material x) {
        if (i == 0)
        {
          // For value 0.5 this gives an align of 0.45, a size of 0.18 and an edge smoothness of
          // 0.5; value 0 turns the rim off entirely.
          x.SetFloat("_FlatRimLightAlign", Mathf.Lerp(0.0f, 0.9f, value));
          x.SetFloat("_FlatRimSize", Mathf.Lerp(0.0f, 0.36f, value));
          x.SetFloat("_FlatRimEdgeSmoothness", Mathf.Lerp(0.0f, 1.0f, value));
          return null;
        }
        else
          if (i == 1)
          {
            // For value2 0.5, the intensity becomes 0.5 and both blur distances become 50.
            x.SetFloat("_Intensity", Mathf.Lerp(0.0f, 1.0f, value2));
            x.SetFloat("_BlurNear", Mathf.Lerp(0.0f, 100.0f, value2));
            x.SetFloat("_BlurFar", Mathf.Lerp(0.0f, 100.0f, value2));
            return null;
          }
          else
            return null;
      }
    }

    /// <summary>
    /// Animates the target's rim and blur from two keyframe arrays as x advances. It writes nothing
    /// once x reaches 0.95, so the last values written before that point stay on the materials.
    /// </summary>
    [Serializable]
    internal sealed class ApplyNearFarValues : FSharpFunc<float, Unit>
    {
      public float[] matValues;
      public float[] matValues2;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ApplyNearFarValues(float[] matValues, float[] matValues2) { this.matValues = matValues; this.matValues2 = matValues2; }
      public override Unit Invoke(float x) {
        if (x < 0.95f)
        {
          // FloatLerp01 is curried with one array and then with x, producing the rim amount here
          // and the blur amount on the next line.
          float rim = Utils.FloatLerp01.Invoke(matValues).Invoke(x);
          float blur = Utils.FloatLerp01.Invoke(matValues2).Invoke(x);
          Character target = BtlMode.TarChr.Value;
          Material[][] mats = target.matsArray;
          // iteri passes each material's position within its own Material[], which is how
          // ApplyRimAndBlur chooses between the rim slot and the blur slot.
          FSharpFunc<Material[], Unit> apply = Utils.iteri<UnityEngine.Material>().Invoke(new ApplyRimAndBlur(rim, blur));
          return Utils.iter<UnityEngine.Material[]>().Invoke(apply).Invoke(mats);
        }
        else { return null; }
      }
    }

    /// <summary>
    /// Ignores x and calls the captured brownfSoulBig with true on every step.
    /// </summary>
    [Serializable]
    internal sealed class BrownStep : FSharpFunc<float, Unit>
    {
      public FSharpFunc<bool, Unit> brownfSoulBig;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BrownStep(FSharpFunc<bool, Unit> brownfSoulBig) { this.brownfSoulBig = brownfSoulBig; }
      public override Unit Invoke(float x) {
        return brownfSoulBig.Invoke(true);
      }
    }

    /// <summary>
    /// Forwards the step value to absorbf scaled by 8, so x = 0.25 arrives as 2.0 and x = 1 as 8.0.
    /// </summary>
    [Serializable]
    internal sealed class AbsorbStep : FSharpFunc<float, Unit>
    {
      public FSharpFunc<float, Unit> absorbf;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AbsorbStep(FSharpFunc<float, Unit> absorbf) { this.absorbf = absorbf; }
      public override Unit Invoke(float x) { return absorbf.Invoke(x * 8.0f); }
    }

    /// <summary>
    /// Sets the three rim-light properties that ApplyRimAndBlur uses for slot 0, but for every
    /// material given to it and with a 0.6 ceiling on align and size. For value 0.5 this gives 0.3,
    /// 0.3 and 0.5.
    /// </summary>
    [Serializable]
    internal sealed class ApplyFlatRimValue : FSharpFunc<Material, Unit>
    {
      public float value;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ApplyFlatRimValue(float value) { this.value = value; }
      public override Unit Invoke(Material x) {
        x.SetFloat("_FlatRimLightAlign", Mathf.Lerp(0.0f, 0.6f, value));
        x.SetFloat("_FlatRimSize", Mathf.Lerp(0.0f, 0.6f, value));
        x.SetFloat("_FlatRimEdgeSmoothness", Mathf.Lerp(0.0f, 1.0f, value));
        return null;
      }
    }

    /// <summary>
    /// Samples matValues3 at x through FloatLerp01 and applies the resulting rim amount to every
    /// hero material, with no index check and no cutoff on x.
    /// </summary>
    [Serializable]
    internal sealed class ApplyHeroMaterialValues : FSharpFunc<float, Unit>
    {
      public float[] matValues3;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ApplyHeroMaterialValues(float[] matValues3) { this.matValues3 = matValues3; }
      public override Unit Invoke(float x) {
        float rim = Utils.FloatLerp01.Invoke(matValues3).Invoke(x);
        Character hero = Pumpkin.HeroMod.HeroChr.Value;
        Material[][] mats = hero.matsArray;
        FSharpFunc<Material[], Unit> apply = Utils.iter<UnityEngine.Material>().Invoke(new ApplyFlatRimValue(rim));
        return Utils.iter<UnityEngine.Material[]>().Invoke(apply).Invoke(mats);
      }
    }

    /// <summary>
    /// Returns the hero to Idle and plays the gold teleport-in effect at z 7.5, the same spot where
    /// PrepareGoldEntrance places the gold character.
    /// </summary>
    [Serializable]
    internal sealed class ShowGoldTeleportIn : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ShowGoldTeleportIn() { }
      public override Unit Invoke(Unit unitVar0)
      {
        Pumpkin.HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
        SoundEffects.playGo("teleport");
        EffectPlayer.showOneObj("teleportGoldShow", new Vector3(0.0f, 0.0f, 7.5f));
        return null;
      }
    }

    /// <summary>
    /// Sets up the gold character's entrance: its first Action3 clip posed at time 0 and played,
    /// the character shown at (0, 0, 7.5) facing AniUtils.BwdRot, with only the second left blade
    /// and the left dagger visible.
    /// </summary>
    [Serializable]
    internal sealed class PrepareGoldEntrance : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PrepareGoldEntrance() { }
      public override Unit Invoke(Unit unitVar0)
      {
        // The [0] index requires at least one Action3 entry for the gold character.
        AniObj ani = Pumpkin.HeroMod.GoldChr.Value.aniClipsData.otherByType[AnimationType.Action3][0];
        // Evaluating the clip at time 0 before playAni poses the character on the clip's first
        // frame before it becomes visible.
        Pumpkin.HeroMod.GoldChr.Value.antrData.EvaluateAction.Invoke(new Tuple<AnimationClip, int, float>(ani.mainAnimClip, ani.mainLayerIndex, 0.0f));
        AniAction.playAni(Pumpkin.HeroMod.GoldChr.Value, ani, null);
        Pumpkin.HeroMod.GoldChr.Value.show();
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.rootTf.position = new Vector3(0.0f, 0.0f, 7.5f);
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.rootTf.rotation = AniUtils.BwdRot;
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__leftBlade2"].gameObject.SetActive(true);
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__lDagger"].gameObject.SetActive(true);
        // The left and right blades are switched off here, while TeleportGoldToTarget and
        // SpawnGoldDagger switch them back on.
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__leftBlade"].gameObject.SetActive(false);
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__rightBlade"].gameObject.SetActive(false);
        return null;
      }
    }

    /// <summary>
    /// Detaches a separate gold dagger object at the pose of the gold character's "__lDagger"
    /// child, then hides the gold character behind a teleport effect at z 7.5.
    /// </summary>
    [Serializable]
    internal sealed class SpawnGoldDagger : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SpawnGoldDagger() { }
      public override Unit Invoke(Unit unitVar0)
      {
        SoundEffects.playGo("teleport");
        GameObject dagger = EffectPlayer.getOneObj("goldDagger");
        dagger.SetActive(true);
        // Position and rotation are copied from "__lDagger" while the gold character is still
        // visible, so the dagger starts exactly where the held one was.
        dagger.transform.position = Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__lDagger"].position;
        dagger.transform.rotation = Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__lDagger"].rotation;
        EffectPlayer.showOneObj("teleportGoldHide", new Vector3(0.0f, 0.0f, 7.5f));
        // The blades are enabled before hide(), so they are already on the next time the character
        // appears.
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__leftBlade"].gameObject.SetActive(true);
        Pumpkin.HeroMod.GoldChr.Value.bodyTfsData.otherTfsByName["__rightBlade"].gameObject.SetActive(true);
        Pumpkin.HeroMod.GoldChr.Value.hide();
        return null;
      }
    }

    /// <summary>
    /// Another no-op unit callback, identical in behaviour to DoNothing.
    /// </summary>
    [Serializable]
    internal sealed class DoNothingAction : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DoNothingAction() { }
      public override Unit Invoke(Unit unitVar0) { return null; }
    }

    /// <summary>
    /// Plays the hero's Walk animation and returns the PlayAnimation result.
    /// </summary>
    [Serializable]
    internal sealed class PlayWalk : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PlayWalk() { }
      public override Unit Invoke(Unit unitVar0)
      {
        return Pumpkin.HeroMod.PlayAnimation.Invoke(HeroAniTyp.Walk);
      }
    }

    /// <summary>
    /// Plays the hero's first Action14 clip; that list must have at least one entry.
    /// </summary>
    [Serializable]
    internal sealed class PlayHeroAction14 : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PlayHeroAction14() { }
      public override Unit Invoke(Unit unitVar0)
      {
        AniObj ani = Pumpkin.HeroMod.HeroChr.Value.aniClipsData.otherByType[AnimationType.Action14][0];
        AniAction.playAni(Pumpkin.HeroMod.HeroChr.Value, ani, null);
        return null;
      }
    }

    /// <summary>
    /// Plays the hero's first Action15 clip; that list must have at least one entry.
    /// </summary>
    [Serializable]
    internal sealed class PlayHeroAction15 : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PlayHeroAction15() { }
      public override Unit Invoke(Unit unitVar0)
      {
        AniObj ani = Pumpkin.HeroMod.HeroChr.Value.aniClipsData.otherByType[AnimationType.Action15][0];
        AniAction.playAni(Pumpkin.HeroMod.HeroChr.Value, ani, null);
        return null;
      }
    }

    /// <summary>
    /// Plays the hero's first Action16 clip, deactivates the gold dagger object, and shows the
    /// dagger light at rDagger's current position and rotation.
    /// </summary>
    [Serializable]
    internal sealed class PlayDaggerThrowAction : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PlayDaggerThrowAction() { }
      public override Unit Invoke(Unit unitVar0)
      {
        AniObj ani = Pumpkin.HeroMod.HeroChr.Value.aniClipsData.otherByType[AnimationType.Action16][0];
        AniAction.playAni(Pumpkin.HeroMod.HeroChr.Value, ani, null);
        EffectPlayer.getOneObj("goldDagger").SetActive(false);
        GameObject light = EffectPlayer.getOneObj("daggerLight");
        light.transform.position = Pumpkin.HeroMod.rDagger.transform.position;
        light.transform.rotation = Pumpkin.HeroMod.rDagger.transform.rotation;
        light.SetActive(true);
        return null;
      }
    }

    /// <summary>
    /// The gold-side counterpart of ShowDemonAbsorbScreen, ending with the ShowGoldUi callback
    /// instead.
    /// </summary>
    [Serializable]
    internal sealed class ShowGoldAbsorbScreen : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ShowGoldAbsorbScreen() { }
      public override Unit Invoke(Unit unitVar0)
      {
        CamPaint.toGray();
        SoundEffects.playGo("absorbHeroSouls");
        return Pumpkin.HeroMod.ShowGoldUi.Invoke(null);
      }
    }

    /// <summary>
    /// Turns off the dagger light that PlayDaggerThrowAction turned on.
    /// </summary>
    [Serializable]
    internal sealed class HideDaggerLight : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal HideDaggerLight() { }
      public override Unit Invoke(Unit unitVar0)
      {
        EffectPlayer.getOneObj("daggerLight").SetActive(false);
        return null;
      }
    }

    /// <summary>
    /// Returns the hero to Idle and the camera to its normal mode without touching the materials.
    /// </summary>
    [Serializable]
    internal sealed class ResetHeroToNormal : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ResetHeroToNormal() { }
      public override Unit Invoke(Unit unitVar0)
      {
        Pumpkin.HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
        CamPaint.toNormal();
        return null;
      }
    }

    /// <summary>
    /// Raises the captured dagger toward a height of 1.077 while x is below 0.99, keeping its x and
    /// z; from 0.99 on, it does nothing.
    /// </summary>
    [Serializable]
    internal sealed class GoldDaggerStepA : FSharpFunc<float, Unit>
    {
      public GameObject dagger;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal GoldDaggerStepA(GameObject dagger) { this.dagger = dagger; }
      public override Unit Invoke(float x) {
        if (x < 0.99f)
        {
          Vector3 pos = dagger.transform.position;
          // At 60 fps, t is about 0.05, so each frame covers roughly 5% of the remaining height
          // gap, slowing down as the dagger nears 1.077.
          dagger.transform.position = Vector3.Lerp(dagger.transform.position, new Vector3(pos.x, 1.077f, pos.z), Time.deltaTime * 3f);
          return null;
        }
        else { return null; }
      }
    }

    /// <summary>
    /// From x above 0.5, pulls the captured dagger toward rDagger's pose each frame; before that it
    /// does nothing.
    /// </summary>
    [Serializable]
    internal sealed class GoldDaggerStepB : FSharpFunc<float, Unit>
    {
      public GameObject dagger;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal GoldDaggerStepB(GameObject dagger) { this.dagger = dagger; }
      public override Unit Invoke(float x) {
        if (x > 0.5f)
        {
          // Lerp and Slerp clamp t to 1, so at 60 fps (t about 0.42) the dagger closes in quickly,
          // and at 25 fps or slower it matches rDagger in one frame.
          dagger.transform.position = Vector3.Lerp(dagger.transform.position, Pumpkin.HeroMod.rDagger.transform.position, Time.deltaTime * 25f);
          dagger.transform.rotation = Quaternion.Slerp(dagger.transform.rotation, Pumpkin.HeroMod.rDagger.transform.rotation, Time.deltaTime * 25f);
          return null;
        }
        else { return null; }
      }
    }

    /// <summary>
    /// Clears the UI, restarts it, then calls InputAuthMod.BackInput, in that order.
    /// </summary>
    [Serializable]
    internal sealed class ClearAndRestartUi : FSharpFunc<Unit, Unit>
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ClearAndRestartUi() { }
      public override Unit Invoke(Unit unitVar0)
      {
        Pumpkin.HeroMod.ClearUi.Invoke(null);
        Pumpkin.HeroMod.RestartUi.Invoke(null);
        InputAuthMod.BackInput();
        return null;
      }
    }

    /// <summary>
    /// Passes the captured stepSfxf to updEnergy_Pos_Sfx each time it is invoked.
    /// </summary>
    [Serializable]
    internal sealed class StepSfxTask : FSharpFunc<Unit, Unit>
    {
      public FSharpFunc<bool, Unit> stepSfxf;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal StepSfxTask(FSharpFunc<bool, Unit> stepSfxf) { this.stepSfxf = stepSfxf; }
      public override Unit Invoke(Unit unitVar0)
      {
        Pumpkin.HeroMod.updEnergy_Pos_Sfx(stepSfxf);
        return null;
      }
    }

    [Serializable]
    internal sealed partial class BlinkInvoker : FSharpFunc<Unit, Unit>
    {
      /// <summary>
      /// Stored from the constructor; it takes unit and returns a bool, and it is hidden from the
      /// debugger's variable views.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<Unit, bool> blinkCondf;
      /// <summary>
      /// Stored from the constructor; it maps a bool to a pair of a bool and a float, and it is
      /// likewise hidden from the debugger.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<bool, Tuple<bool, float>> blinkPosf;
      /// <summary>
      /// Only captures the two functions; nothing is run at construction time.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BlinkInvoker(FSharpFunc<Unit, bool> blinkCondf, FSharpFunc<bool, Tuple<bool, float>> blinkPosf) { this.blinkCondf = blinkCondf; this.blinkPosf = blinkPosf; }
    }
  }
}
