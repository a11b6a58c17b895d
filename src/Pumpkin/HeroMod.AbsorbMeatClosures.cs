/*
 * Holds the F# closure objects that drive the hero's scripted teleport, meat-absorb and
 * killed-by-demon sequences. Each `...Update`, `...Action` or `...Sequence` closure runs once per
 * frame. It compares a shared `FSharpRef<float>` clock against thresholds from `Params`,
 * `Params2`, `Params3` or `Params4`, fires steps gated by `flags.isOn` with a separate index per
 * step, and then adds `Time.deltaTime` to the clock. The predicate closures hold the same
 * reference cell, so they see the clock exactly as the update closure left it. Some small closures
 * only forward to other helpers: they hide a character, filter animation events, or pass a fixed
 * argument.
 */
namespace Pumpkin
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using UnityEngine;
  using UnityEngine.UI;
  using Pumpkin;

  public static partial class HeroMod
  {
    /// <summary>
    /// Passes its unit argument to `Utils.empf` and returns null, which is how F# represents unit.
    /// </summary>
    [Serializable]
    internal sealed class DiscardUnit : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal DiscardUnit()
      {
      }

      public override Unit Invoke(Unit value)
      {
        Utils.empf(value);
        return null;
      }
    }

    /// <summary>
    /// Ignores its argument and returns whatever `PlayAnimation` gives back for `HeroAniTyp.Idle`.
    /// </summary>
    [Serializable]
    internal sealed class PlayIdleAnim : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal PlayIdleAnim()
      {
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
      }
    }

    /// <summary>
    /// Binds an optional position so that a later `bool` callback can forward it, together with
    /// `isToWall`, to `rot90Core`.
    /// </summary>
    [Serializable]
    internal sealed class Rotate90Action : FSharpFunc<bool, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<Vector3> pos;

      [DebuggerNonUserCode]
      internal Rotate90Action(FSharpOption<Vector3> pos)
      {
        this.pos = pos;
      }

      public override Unit Invoke(bool isToWall)
      {
        HeroMod.rot90Core(pos, isToWall);
        return null;
      }
    }

    /// <summary>
    /// Returns true while the shared clock is below `Params4[3]`. Because it holds the same
    /// reference cell that `TeleportUpdate` advances, each call sees the latest accumulated time.
    /// </summary>
    [Serializable]
    internal sealed class TimeBelowLimit4 : FSharpFunc<Unit, bool>
    {
      /// <summary>
      /// Reference cell shared with the update closure, not a copy, so increments made elsewhere
      /// show up here.
      /// </summary>
      public FSharpRef<float> time;

      [DebuggerNonUserCode]
      internal TimeBelowLimit4(FSharpRef<float> time)
      {
        this.time = time;
      }

      public override bool Invoke(Unit unitVar0)
      {
        return this.time.contents < HeroMod.Params4[3];
      }
    }

    /// <summary>
    /// Per-frame teleport step driven by `Params4[0]`, `Params4[1]` and `Params4[2]`. For example,
    /// with thresholds 0.2, 0.5 and 0.8 and a clock of 0.6, only the first two blocks reach their
    /// flag checks.
    /// </summary>
    [Serializable]
    internal sealed class TeleportUpdate : FSharpFunc<Unit, Unit>
    {
      public Flags flags;

      public FSharpRef<float> time;

      [DebuggerNonUserCode]
      internal TeleportUpdate(Flags flags, FSharpRef<float> time)
      {
        this.flags = flags;
        this.time = time;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        bool shouldTeleport;
        // `flags.isOn(0)` is only queried once the clock passes `Params4[0]`. Before that the flag
        // is never consulted.
        if (this.time.contents > HeroMod.Params4[0])
        {
          shouldTeleport = this.flags.isOn(0);
        }
        else
        {
          shouldTeleport = false;
        }
        if (shouldTeleport)
        {
          HeroMod.PlayAnimation.Invoke(HeroAniTyp.Teleport);
        }
        if (this.time.contents > HeroMod.Params4[1])
        {
          bool showFx = this.flags.isOn(1);
          if (showFx)
          {
            SoundEffects.playGo("teleport");
            // The effect is placed at the hero's current root position, read at the moment this
            // step fires.
            EffectPlayer.showOneObj("teleport", HeroMod.HeroChr.Value.bodyTfsData.rootTf.position);
          }
        }
        if (this.time.contents > HeroMod.Params4[2])
        {
          bool hideHero = this.flags.isOn(2);
          if (hideHero)
          {
            HeroMod.HeroChr.Value.hide();
          }
        }
        // The clock advances only after every check, so a frame's tests use the time accumulated
        // before that frame. The first call sees the cell's initial value.
        FSharpRef<float> pContents = this.time;
        pContents.contents += UnityEngine.Time.deltaTime;
        return null;
      }
    }

    /// <summary>
    /// Same behaviour as `DiscardUnit`: hands its unit to `Utils.empf` and returns null.
    /// </summary>
    [Serializable]
    internal sealed class DiscardUnitAlt : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal DiscardUnitAlt()
      {
      }

      public override Unit Invoke(Unit value)
      {
        Utils.empf(value);
        return null;
      }
    }

    /// <summary>
    /// Calls `hide` on whatever character it is given. This shape fits `OptionModule.Iterate`, as
    /// `HideCharacterAltC` is used further down.
    /// </summary>
    [Serializable]
    internal sealed class HideCharacter : FSharpFunc<Character, Unit>
    {
      [DebuggerNonUserCode]
      internal HideCharacter()
      {
      }

      public override Unit Invoke(Character x)
      {
        x.hide();
        return null;
      }
    }

    /// <summary>
    /// Adapts a `bool` callback into a unit callback that always passes true.
    /// </summary>
    [Serializable]
    internal sealed class BrownCallbackTrue : FSharpFunc<Unit, Unit>
    {
      public FSharpFunc<bool, Unit> brownf;

      [DebuggerNonUserCode]
      internal BrownCallbackTrue(FSharpFunc<bool, Unit> brownf)
      {
        this.brownf = brownf;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        return this.brownf.Invoke(true);
      }
    }

    /// <summary>
    /// Returns true while the shared clock is below `Params3[6]`.
    /// </summary>
    [Serializable]
    internal sealed class TeleportBlinkPredicate : FSharpFunc<Unit, bool>
    {
      public FSharpRef<float> time;

      [DebuggerNonUserCode]
      internal TeleportBlinkPredicate(FSharpRef<float> time)
      {
        this.time = time;
      }

      public override bool Invoke(Unit unitVar0)
      {
        return this.time.contents < HeroMod.Params3[6];
      }
    }

    /// <summary>
    /// Per-frame absorb step that follows the `TeleportUpdate` pattern, with `Params3` thresholds
    /// and a fixed effect position. It also reports absorb progress and can deactivate `meats0`.
    /// </summary>
    [Serializable]
    internal sealed class AbsorbMeatUpdate : FSharpFunc<Unit, Unit>
    {
      public Vector3 pos;

      public GameObject meats0;

      public FSharpFunc<float, Unit> absorbMeatf;

      public Flags flags;

      public FSharpRef<float> time;

      [DebuggerNonUserCode]
      internal AbsorbMeatUpdate(Vector3 pos, GameObject meats0, FSharpFunc<float, Unit> absorbMeatf, Flags flags, FSharpRef<float> time)
      {
        this.pos = pos;
        this.meats0 = meats0;
        this.absorbMeatf = absorbMeatf;
        this.flags = flags;
        this.time = time;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        bool shouldTeleport;
        if (this.time.contents > HeroMod.Params3[0])
        {
          shouldTeleport = this.flags.isOn(0);
        }
        else
        {
          shouldTeleport = false;
        }
        if (shouldTeleport)
        {
          HeroMod.PlayAnimation.Invoke(HeroAniTyp.Teleport);
        }
        if (this.time.contents > HeroMod.Params3[1])
        {
          bool showFx = this.flags.isOn(1);
          if (showFx)
          {
            SoundEffects.playGo("teleport");
            // Uses the captured `pos` rather than the hero's live position.
            EffectPlayer.showOneObj("teleport", this.pos);
          }
        }
        if (this.time.contents > HeroMod.Params3[2])
        {
          bool hideHero = this.flags.isOn(2);
          if (hideHero)
          {
            HeroMod.HeroChr.Value.hide();
          }
        }
        if (this.time.contents > HeroMod.Params3[1])
        {
          // Progress is measured from `Params3[1]` but divided by `Params[4]` from the plain
          // `Params` array. For example, with `Params3[1]`=1, `Params[4]`=2 and a clock of 2,
          // `absorbMeatf` receives 0.5. The value is not clamped and keeps growing past 1.
          this.absorbMeatf.Invoke((this.time.contents - HeroMod.Params3[1]) / HeroMod.Params[4]);
        }
        if (this.time.contents > HeroMod.Params3[5])
        {
          bool hideMeats = this.flags.isOn(3);
          if (hideMeats)
          {
            // `Meats0Task.flag` is cleared before `meats0` is deactivated in the same step.
            HeroMod.Meats0Task.flag = false;
            this.meats0.SetActive(false);
          }
        }
        FSharpRef<float> pContents = this.time;
        pContents.contents += UnityEngine.Time.deltaTime;
        return null;
      }
    }

    [Serializable]
    internal sealed class DiscardUnitB : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal DiscardUnitB()
      {
      }

      public override Unit Invoke(Unit value)
      {
        Utils.empf(value);
        return null;
      }
    }

    /// <summary>
    /// Matches only the `CheckAll` case of `AnimationEvent`. Every other case yields false.
    /// </summary>
    [Serializable]
    internal sealed class IsCheckAllEvent : FSharpFunc<AnimationEvent, bool>
    {
      [DebuggerNonUserCode]
      internal IsCheckAllEvent()
      {
      }

      public override bool Invoke(AnimationEvent _arg1)
      {
        AnimationEvent evt = _arg1;
        if (evt is AnimationEvent.CheckAll)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Keeps an animation entry only when its events in `AniEvtMod.Dict`, looked up by the key's
    /// first string, contain exactly one `CheckAll` event. That event's `item1` plus
    /// `TarAtkStartTimeAdd` must also fall below 1.2. For example, with `item1`=0.9 and an add of
    /// 0.2 the sum is 1.1 and the entry is kept, while an add of 0.4 gives 1.3 and the entry is
    /// dropped.
    /// </summary>
    [Serializable]
    internal sealed class DemonSoulFilter : FSharpFunc<KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj>, bool>
    {
      public float TarAtkStartTimeAdd;

      [DebuggerNonUserCode]
      internal DemonSoulFilter(float TarAtkStartTimeAdd)
      {
        this.TarAtkStartTimeAdd = TarAtkStartTimeAdd;
      }

      public override bool Invoke(KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj> x)
      {
        AnimationEvent[] events = AniEvtMod.Dict[x.Key.Item1].Events;
        AnimationEvent[] items = Utils.filter<AnimationEvent>().Invoke(new HeroMod.IsCheckAllEvent()).Invoke(events);
        // Zero or several `CheckAll` events both reject the entry.
        if (items.Length == 1)
        {
          AnimationEvent first = items[0];
          if (first is AnimationEvent.CheckAll)
          {
            AnimationEvent.CheckAll checkAll = (AnimationEvent.CheckAll)first;
            float item = checkAll.item1;
            return item + this.TarAtkStartTimeAdd < 1.2f;
          }
          return false;
        }
        return false;
      }
    }

    /// <summary>
    /// Accepts an animation entry only when the second part of its key is `None`.
    /// </summary>
    [Serializable]
    internal sealed class DemonSoulKeyPredicate : FSharpFunc<KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj>, bool>
    {
      [DebuggerNonUserCode]
      internal DemonSoulKeyPredicate()
      {
      }

      public override bool Invoke(KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj> x)
      {
        return FSharpOption<string>.get_IsNone(x.Key.Item2);
      }
    }

    /// <summary>
    /// Same `CheckAll` test as `IsCheckAllEvent`, kept as its own closure type.
    /// </summary>
    [Serializable]
    internal sealed class CheckAllEventFinder : FSharpFunc<AnimationEvent, bool>
    {
      [DebuggerNonUserCode]
      internal CheckAllEventFinder()
      {
      }

      public override bool Invoke(AnimationEvent _arg2)
      {
        AnimationEvent evt = _arg2;
        if (evt is AnimationEvent.CheckAll)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Returns true while the shared clock is below `Params3[6]` plus a fixed 10.25 (2.25 + 8).
    /// </summary>
    [Serializable]
    internal sealed class AbsorbMeatPredicate : FSharpFunc<Unit, bool>
    {
      public FSharpRef<float> time;

      [DebuggerNonUserCode]
      internal AbsorbMeatPredicate(FSharpRef<float> time)
      {
        this.time = time;
      }

      public override bool Invoke(Unit unitVar0)
      {
        return this.time.contents < HeroMod.Params3[6] + 2.25f + 8f;
      }
    }

    /// <summary>
    /// Per-frame killed-by-demon step. It teleports the hero, puts the target at attack range and
    /// starts its attack. It plays the hero's hit once at the scheduled time, then runs the
    /// teleport, hide, black-out and game-over steps offset by `addTime`.
    /// </summary>
    [Serializable]
    internal sealed class AbsorbMeatAction : FSharpFunc<Unit, Unit>
    {
      public GameObject meats0;

      public float TarAtkStartTimeAdd;

      public Character TarChr;

      public KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj> TarAtkAniObj;

      public float TarAtkStartTime;

      public float TarDisMax;

      public float TarDisMin;

      public float addTime;

      public Flags flags;

      public FSharpRef<float> time;

      /// <summary>
      /// Scheduled hit time, written by the teleport step and read on every later frame. Until that
      /// step runs, the hit check compares against whatever value the caller put in this cell.
      /// </summary>
      public FSharpRef<float> TarAtkStartTimeReal;

      /// <summary>
      /// Shared latch: once set it stays true, which keeps the hit block from repeating and unlocks
      /// the later steps.
      /// </summary>
      public FSharpRef<bool> isTarAtk;

      [DebuggerNonUserCode]
      internal AbsorbMeatAction(GameObject meats0, float TarAtkStartTimeAdd, Character TarChr, KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj> TarAtkAniObj, float TarAtkStartTime, float TarDisMax, float TarDisMin, float addTime, Flags flags, FSharpRef<float> time, FSharpRef<float> TarAtkStartTimeReal, FSharpRef<bool> isTarAtk)
      {
        this.meats0 = meats0;
        this.TarAtkStartTimeAdd = TarAtkStartTimeAdd;
        this.TarChr = TarChr;
        this.TarAtkAniObj = TarAtkAniObj;
        this.TarAtkStartTime = TarAtkStartTime;
        this.TarDisMax = TarDisMax;
        this.TarDisMin = TarDisMin;
        this.addTime = addTime;
        this.flags = flags;
        this.time = time;
        this.TarAtkStartTimeReal = TarAtkStartTimeReal;
        this.isTarAtk = isTarAtk;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        // Runs every frame, before any threshold test.
        AniAction.checkChrPos(HeroMod.HeroChr.Value, this.TarChr);
        bool shouldTeleport;
        if (this.time.contents > HeroMod.Params3[0])
        {
          shouldTeleport = this.flags.isOn(0);
        }
        else
        {
          shouldTeleport = false;
        }
        if (shouldTeleport)
        {
          HeroMod.PlayAnimation.Invoke(HeroAniTyp.Teleport);
          // Distance is measured along z only, from the target's rootTf position to the hero's. If it
          // is not strictly between TarDisMin and TarDisMax, the target is blinked to a random
          // distance inside that range before its attack animation starts.
          float[] items = new float[]{((float)Math.Abs(this.TarChr.bodyTfsData.rootTf.position.z - HeroMod.HeroChr.Value.bodyTfsData.rootTf.position.z)), this.TarDisMin, this.TarDisMax};
          // Logs the current z distance followed by the min and max bounds.
          Utils.dLogs<float>(items);
          bool inRange;
          // A distance exactly equal to `TarDisMin` or `TarDisMax` counts as out of range and
          // triggers the blink.
          if ((float)Math.Abs(this.TarChr.bodyTfsData.rootTf.position.z - HeroMod.HeroChr.Value.bodyTfsData.rootTf.position.z) > this.TarDisMin)
          {
            inRange = (float)Math.Abs(this.TarChr.bodyTfsData.rootTf.position.z - HeroMod.HeroChr.Value.bodyTfsData.rootTf.position.z) < this.TarDisMax;
          }
          else
          {
            inRange = false;
          }
          if (!inRange)
          {
            AniAction.demonBlink(this.TarChr, HeroMod.HeroChr.Value, Utils.rdm(this.TarDisMin, this.TarDisMax));
          }
          // The target's attack animation starts on the same frame the teleport step fires,
          // whether or not a blink happened.
          AniAction.playAni(this.TarChr, this.TarAtkAniObj.Value, null);
          // For example, a clock of 1.0, `TarAtkStartTime` of 0.5 and `TarAtkStartTimeAdd` of 0.2
          // schedule the hit for when the clock passes 1.7.
          this.TarAtkStartTimeReal.contents = this.time.contents + this.TarAtkStartTime + this.TarAtkStartTimeAdd;
        }
        if (this.time.contents > this.TarAtkStartTimeReal.contents)
        {
          bool startHit = !this.isTarAtk.contents;
          if (startHit)
          {
            this.isTarAtk.contents = true;
            int hitIndex;
            // One of the two hit animations at index 0 or 1 of hitObjects is chosen with even odds.
            if (Utils.chc(0.5f))
            {
              hitIndex = 0;
            }
            else
            {
              hitIndex = 1;
            }
            AniObj hitAni = HeroMod.HeroChr.Value.aniClipsData.hitObjects[hitIndex];
            AniAction.playAni(HeroMod.HeroChr.Value, hitAni, null);
            EffectPlayer.bloodExplosion(HeroMod.HeroChr.Value);
            // Two blood sounds are played back to back, one for each weapon type.
            SoundEffects.blood(WeaponType.Axe, false, false, false);
            SoundEffects.blood(WeaponType.Fist, false, false, false);
            GameInput.atkedVib();
          }
        }
        // All later steps wait for the hit to have happened, and each of their thresholds is
        // shifted by `addTime`.
        if (this.isTarAtk.contents)
        {
          if (this.time.contents > HeroMod.Params3[1] + this.addTime)
          {
            bool showFx = this.flags.isOn(1);
            if (showFx)
            {
              SoundEffects.playGo("teleport");
              EffectPlayer.showOneObj("teleport", HeroMod.HeroChr.Value.bodyTfsData.rootTf.position);
            }
          }
          if (this.time.contents > HeroMod.Params3[2] + this.addTime)
          {
            bool hideHero = this.flags.isOn(2);
            if (hideHero)
            {
              HeroMod.HeroChr.Value.hide();
            }
          }
          if (this.time.contents > HeroMod.Params3[5] + this.addTime)
          {
            bool hideMeats = this.flags.isOn(3);
            if (hideMeats)
            {
              HeroMod.Meats0Task.flag = false;
              this.meats0.SetActive(false);
              // `ToBlack` is called with null, the unit value, right after the meats are hidden.
              HeroMod.ToBlack.Invoke(null);
            }
          }
          // Game over is checked 2 seconds after the meats-hide threshold.
          if (this.time.contents > HeroMod.Params3[5] + this.addTime + 2f)
          {
            bool gameOver = this.flags.isOn(4);
            if (gameOver)
            {
              HeroMod.ToGameOver.Invoke(null);
            }
          }
        }
        FSharpRef<float> pContents = this.time;
        pContents.contents += UnityEngine.Time.deltaTime;
        return null;
      }
    }

    /// <summary>
    /// Same behaviour as `DiscardUnit`: hands its unit to `Utils.empf` and returns null.
    /// </summary>
    [Serializable]
    internal sealed class AbsorbMeatFinish : FSharpFunc<Unit, Unit>
    {
      [DebuggerNonUserCode]
      internal AbsorbMeatFinish()
      {
      }

      public override Unit Invoke(Unit value)
      {
        Utils.empf(value);
        return null;
      }
    }

    /// <summary>
    /// Stamps `KilledByDemonTime` with the current game time before running `endf`, so the end
    /// callback already sees the new value.
    /// </summary>
    [Serializable]
    internal sealed class AbsorbMeatEndWrapper : FSharpFunc<Unit, Unit>
    {
      public FSharpFunc<Unit, Unit> endf;

      [DebuggerNonUserCode]
      internal AbsorbMeatEndWrapper(FSharpFunc<Unit, Unit> endf)
      {
        this.endf = endf;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        HeroMod.KilledByDemonTime = UnityEngine.Time.time;
        return this.endf.Invoke(null);
      }
    }

    /// <summary>
    /// Hides the given character and returns unit.
    /// </summary>
    [Serializable]
    internal sealed class ApplyTargetHit : FSharpFunc<Character, Unit>
    {
      [DebuggerNonUserCode]
      internal ApplyTargetHit()
      {
      }

      public override Unit Invoke(Character x)
      {
        x.hide();
        return null;
      }
    }

    /// <summary>
    /// Hides the given character and returns unit.
    /// </summary>
    [Serializable]
    internal sealed class ApplySelfHit : FSharpFunc<Character, Unit>
    {
      [DebuggerNonUserCode]
      internal ApplySelfHit()
      {
      }

      public override Unit Invoke(Character x)
      {
        x.hide();
        return null;
      }
    }

    /// <summary>
    /// Hides the given character. `AbsorbMeatSequence` passes it to `OptionModule.Iterate`, so it
    /// only runs when `SelfChr` is `Some`.
    /// </summary>
    [Serializable]
    internal sealed class HideCharacterAltC : FSharpFunc<Character, Unit>
    {
      [DebuggerNonUserCode]
      internal HideCharacterAltC()
      {
      }

      public override Unit Invoke(Character x)
      {
        x.hide();
        return null;
      }
    }

    /// <summary>
    /// Per-frame absorb sequence driven by `Params2`. It can break the self character, blinks the
    /// hero between `StartPos` and `EndPos`, and turns the brown callbacks on and then off. It then
    /// reports absorb progress and finally hides both meat objects.
    /// </summary>
    [Serializable]
    internal sealed class AbsorbMeatSequence : FSharpFunc<Unit, Unit>
    {
      public bool isSameTime;

      public GameObject meats0;

      public GameObject meats1;

      public FSharpFunc<bool, Unit> brownf0;

      public FSharpFunc<bool, Unit> brownf1;

      public FSharpFunc<float, Unit> absorbf;

      public Vector3 StartPos;

      public Vector3 EndPos;

      public Flags flags;

      public FSharpRef<float> time;

      /// <summary>
      /// Shared with `AbsorbMeatCondition`. Clearing it here hands the keep-running decision over
      /// to the hero's animation time.
      /// </summary>
      public FSharpRef<bool> flag;

      [DebuggerNonUserCode]
      internal AbsorbMeatSequence(bool isSameTime, GameObject meats0, GameObject meats1, FSharpFunc<bool, Unit> brownf0, FSharpFunc<bool, Unit> brownf1, FSharpFunc<float, Unit> absorbf, Vector3 StartPos, Vector3 EndPos, Flags flags, FSharpRef<float> time, FSharpRef<bool> flag)
      {
        this.isSameTime = isSameTime;
        this.meats0 = meats0;
        this.meats1 = meats1;
        this.brownf0 = brownf0;
        this.brownf1 = brownf1;
        this.absorbf = absorbf;
        this.StartPos = StartPos;
        this.EndPos = EndPos;
        this.flags = flags;
        this.time = time;
        this.flag = flag;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        bool meatsHidden;
        bool breakNow;
        // The break step needs both the clock past `Params2[8]` and `meats0` already inactive in
        // the hierarchy.
        if (this.time.contents > HeroMod.Params2[8])
        {
          meatsHidden = !this.meats0.activeInHierarchy;
        }
        else
        {
          meatsHidden = false;
        }
        if (meatsHidden)
        {
          breakNow = this.flags.isOn(0);
        }
        else
        {
          breakNow = false;
        }
        if (breakNow)
        {
          // When `isSameTime` is set, the flag is still consulted but no break effects play.
          if (!this.isSameTime)
          {
            HeroAniTool.selfChrBreakSfx();
            EffectPlayer.showOneObj("meats0", this.StartPos);
            EffectPlayer.showOneObj("smallCircle", this.StartPos);
            Microsoft.FSharp.Core.OptionModule.Iterate<Character>(new HeroMod.HideCharacterAltC(), BtlMode.SelfChr);
          }
        }
        if (this.time.contents > HeroMod.Params2[9])
        {
          bool blinkIn = this.flags.isOn(1);
          if (blinkIn)
          {
            this.flag.contents = false;
            HeroMod.HeroChr.Value.show();
            // The hero is placed at x=0, y=0 and the midpoint of the two z values. For example, a
            // start z of 2 and an end z of 6 put the hero at z=4.
            HeroMod.HeroChr.Value.bodyTfsData.rootTf.position = new Vector3(0f, 0f, (this.StartPos.z + this.EndPos.z) * 0.5f);
            HeroMod.HeroChr.Value.bodyTfsData.rootTf.rotation = Quaternion.Euler(0f, 90f, 0f);
            EffectPlayer.showOneObj("blinkCircle", new Vector3(0f, 0f, HeroMod.HeroChr.Value.bodyTfsData.rootTf.position.z));
            SoundEffects.playGo("blink1");
            // The camera is updated from the hero's root after it has been moved and rotated.
            GameCam.updPos1(HeroMod.HeroChr.Value.bodyTfsData.rootTf);
            HeroMod.PlayAnimation.Invoke(HeroAniTyp.AbsorbRight);
          }
        }
        // Uses time relative to the blink, t = clock − `Params2[9]`. While t < `Params2[7]`, both
        // brown callbacks get t < `Params2[6]`. Before the blink t is negative, so they receive
        // true. For example, with `Params2[6]`=1 and `Params2[7]`=3, t=2 sends false, and from t=3
        // on they are no longer called.
        if (this.time.contents - HeroMod.Params2[9] < HeroMod.Params2[7])
        {
          bool isBrown = this.time.contents - HeroMod.Params2[9] < HeroMod.Params2[6];
          this.brownf0.Invoke(isBrown);
          this.brownf1.Invoke(isBrown);
        }
        if (this.time.contents - HeroMod.Params2[9] > HeroMod.Params2[6])
        {
          // Progress is (t − `Params2[6]`) / `Params2[5]`. For example, with t=2, `Params2[6]`=1
          // and `Params2[5]`=2, `absorbf` gets 0.5. The value is not clamped.
          this.absorbf.Invoke((this.time.contents - HeroMod.Params2[9] - HeroMod.Params2[6]) / HeroMod.Params2[5]);
          bool playWhoosh = this.flags.isOn(2);
          if (playWhoosh)
          {
            // The sound name ends with a random number from `Utils.rdmInt(0, 3)`.
            SoundEffects.playGo("bloodWhoosh" + string.Format("{0}", Utils.rdmInt(0, 3)));
          }
        }
        if (this.time.contents - HeroMod.Params2[9] > HeroMod.Params2[7])
        {
          bool showAbsorb = this.flags.isOn(3);
          if (showAbsorb)
          {
            GameObject absorbBlood = EffectPlayer.getOneObj("absorbBlood");
            // The effect is parented to `RightPoint` before it is shown at that point.
            absorbBlood.transform.SetParent(HeroMod.RightPoint);
            EffectPlayer.showOneObj("absorbBlood", HeroMod.RightPoint.position);
            SoundEffects.playGo("absorbBlood");
            this.meats0.SetActive(false);
            this.meats1.SetActive(false);
          }
        }
        FSharpRef<float> pContents = this.time;
        pContents.contents += UnityEngine.Time.deltaTime;
        return null;
      }
    }

    /// <summary>
    /// Keep-running test for the absorb sequence, reading the same flag cell that the sequence
    /// clears.
    /// </summary>
    [Serializable]
    internal sealed class AbsorbMeatCondition : FSharpFunc<Unit, bool>
    {
      public FSharpRef<bool> flag;

      [DebuggerNonUserCode]
      internal AbsorbMeatCondition(FSharpRef<bool> flag)
      {
        this.flag = flag;
      }

      /// <summary>
      /// The sequence keeps running while flag is set. Once blink-in clears it, it runs only while
      /// antrData.CurTimeFunc for the main layer index stays above Params2[2].
      /// </summary>
      public override bool Invoke(Unit unitVar0)
      {
        bool contents = this.flag.contents;
        if (contents)
        {
          return true;
        }
        return HeroMod.HeroChr.Value.antrData.CurTimeFunc.Invoke(HeroMod.HeroChr.Value.bodyStatData.CurrentAnimation.mainLayerIndex) > HeroMod.Params2[2];
      }
    }

    [Serializable]
    internal sealed partial class AbsorbMeatEnd : FSharpFunc<Unit, Unit>
    {
      /// <summary>
      /// Unit callback held by this closure, of the same function type as the one
      /// `AbsorbMeatEndWrapper` runs.
      /// </summary>
      public FSharpFunc<Unit, Unit> endf;
    }
  }
}
