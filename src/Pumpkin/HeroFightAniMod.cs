/*
 * Plays the hero's show-body sequence as a timeline of three actions, with timing read from the
 * shared hero animation tables. The hero is captured once, when showBody is called. The actions
 * play the ShowBodyLeft animation on the hero, place the self character asleep at a point derived
 * from the hero's position with a swapBody effect there, and hide the hero with a blink effect and
 * sound. Utils.timeLineTask receives the times, the actions, timeOfst and the endf callback.
 */
using UnityEngine;
using Microsoft.FSharp.Core;

namespace Pumpkin {
using System;

public static class HeroFightAniMod {
  public static float[] ShowBodyTimes {get {return Bootstrap.HeroAnimationTables.ShowBodyTimes;}}
  public static void showBody(float timeOfst, FSharpFunc<Unit,Unit> endf) {
    // The later actions use this captured character rather than calling HeroMod.chr again.
    var hero = HeroMod.chr();
    var acts = new FSharpFunc<Unit,Unit>[] {
      new PlayShowBodyLeft(),
      new SwapBodyEffect(hero),
      new HideWithBlinkEffect(hero),
    };
    var A = Utils.excute(Utils.timeLineTask(ShowBodyTimes, acts,
      new Tuple<int, int, FSharpFunc<float, Unit>>[] {}, timeOfst, endf));
  }

  internal sealed class PlayShowBodyLeft : FSharpFunc<Unit,Unit> {
    internal PlayShowBodyLeft() {}
    public override Unit Invoke(Unit _) {
      return HeroMod.PlayAnimation.Invoke(HeroAniTyp.ShowBodyLeft);
    }
  }

  internal sealed class MoveToSpotAndSleep : FSharpFunc<Character,Unit> {
    readonly Vector3 pos;
    internal MoveToSpotAndSleep(Vector3 pos) {this.pos = pos;}
    public override Unit Invoke(Character x) {
      // Writing both rootTf.position and nextPos leaves the current and pending positions at the
      // same spot.
      x.bodyTfsData.rootTf.position = pos;
      x.bodyStatData.nextPos = pos;
      x.bodyTfsData.rootTf.rotation = AniUtils.FwdRot;
      x.bodyStatData.isFwdRight = true;
      x.show();
      return x.bodyActionData.RelaxCallback.Invoke(AnimationType.Sleep);
    }
  }

  internal sealed class SwapBodyEffect : FSharpFunc<Unit,Unit> {
    readonly Character hero;
    internal SwapBodyEffect(Character hero) {this.hero = hero;}
    public override Unit Invoke(Unit _) {
      float x = 0, y = 0; Vector3 pos = hero.bodyTfsData.rootTf.position;
      // Only z is kept from the hero, plus one: a hero at (3,2,5) gives the spot (0,0,6).
      pos = new Vector3(x, y, pos.z + 1);
      // The character is moved only when SelfChr holds a value; when it is empty, the swapBody
      // effect still plays at the spot.
      OptionModule.Iterate(new MoveToSpotAndSleep(pos), BtlMode.SelfChr);
      EffectPlayer.showOneObj("swapBody", pos);
      return null;
    }
  }

  internal sealed class HideWithBlinkEffect : FSharpFunc<Unit,Unit> {
    readonly Character hero;
    internal HideWithBlinkEffect(Character hero) {this.hero = hero;}
    public override Unit Invoke(Unit _) {
      hero.hide();
      EffectPlayer.showOneObj("blinkLine", hero.bodyTfsData.rootTf.position);
      SoundEffects.playGo("blink1");
      return null;
    }
  }
}
}
