/*
 * Stages the hero's absorb and teleport animations in battle. Each public method reads the self
 * and target characters from BtlMode and falls back to the world origin when a side is absent. It
 * then places effect objects at those positions projected onto the x = 0 plane and builds
 * children-driven motion functions with HeroAniTool. Finally it hands a Task of condition, step,
 * third handler and end callback to Utils.excute. The condition and step objects of one Task share
 * FSharpRef cells such as the elapsed time, so they see each other's updates from frame to frame.
 * The win-demon method instead drives a timeline built from the Bootstrap animation tables.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using UnityEngine;

namespace Pumpkin
{
  public static partial class HeroMod
  {
    /// <summary>
    /// Shows the hero and snaps it beside the self character, then starts a Task whose step object
    /// receives the meat group, its absorb function and a four-entry Flags set, and calls endf at
    /// the end.
    /// </summary>
    public static void teleportInBattle(FSharpFunc<Unit, Unit> endf)
    {
      // An F# option's None is represented as null, so the null test below is the None check.
      FSharpOption<Character> selfChr = BtlMode.SelfChr;

      // Upper-chest position of the self character, or Vector3.zero when there is none.
      Vector3 selfPos;
      
      if (selfChr != null)
      {
        FSharpOption<Character> fSharpOption = selfChr;

        Character c = fSharpOption.Value;
        selfPos = c.bodyTfsData.upperChestTf.position;
      }
      else
      {
        selfPos = Vector3.zero;
      }

      Vector3 sPos = selfPos;

      Character h = HeroChr.Value;
      h.show();

      // Keeps only the self character's z, so the hero lands on the x = 0, y = 0 line at the same
      // depth.
      Vector3 arg00 = new Vector3(0, 0, sPos.z);
      HeroChr.Value.bodyTfsData.rootTf.position = arg00;
      // Turns the hero 90 degrees about the y axis and recenters the camera on the new root before
      // the teleport pose plays.
      HeroChr.Value.bodyTfsData.rootTf.rotation = Quaternion.Euler(0, 90, 0);
      GameCam.updPos1(HeroChr.Value.bodyTfsData.rootTf);
      PlayAnimation.Invoke(HeroAniTyp.TeleportReady);


      AniObj lightAction = h.bodyStatData.CurrentAnimation;
      // Evaluates the clip that TeleportReady just made current at time 0.0271, so the first
      // frame's pose is applied immediately.
      h.antrData.EvaluateAction.Invoke(new Tuple<AnimationClip, int, float>(lightAction.mainAnimClip, lightAction.mainLayerIndex, 0.0271f));


      // Uses the hero root z just assigned above, which equals sPos.z.
      EffectPlayer.showOneObj("blinkCircle",
        new Vector3(0, 0, HeroChr.Value.bodyTfsData.rootTf.position.z));
      SoundEffects.playGo("blink1");

      // Meat effect appears at the self character's chest height and depth, with x flattened to 0.
      EffectPlayer.showOneObj("meats0", new Vector3(0, sPos.y, sPos.z));
      GameObject meats0 = EffectPlayer.getOneObj("meats0");
      
      Transform[] meats0c = Utils.children(meats0.transform);
      GameObject teleport = EffectPlayer.getOneObj("teleport");
      // Absorb function that moves the meat children toward the first child of the "teleport"
      // effect object, driven by a float argument.
      FSharpFunc<float, Unit> la = HeroAniTool.absorbf(meats0c, teleport.transform.GetChild(0));



      // Elapsed-time cell shared by the predicate and the update object, so both observe the same
      // running time.
      FSharpRef<float> elpse = new FSharpRef<float>(0.0f);
      FSharpFunc<Unit, bool> arg10 = new TeleportBlinkPredicate(elpse);
      Flags startF = new Flags(4);
      FSharpFunc<Unit, Unit> arg0 = new AbsorbMeatUpdate(
                  arg00, meats0, la, startF, elpse);

      // The Task runs the predicate and update together, followed by a no-op third step and then
      // endf.
      Task objectiveTask = Utils.excute<Task>(
        new Task(arg10, arg0, new DiscardUnitB(), endf));
      Task task = objectiveTask;
    }

    /// <summary>
    /// Same teleport staging as teleportInBattle, then picks a random qualifying attack of the
    /// target and passes its timing and range data to the step object.
    /// </summary>
    public static void teleportInBattleWithDemon
      (FSharpFunc<Unit, Unit> endf)
    {
      FSharpOption<Character> selfChr = BtlMode.SelfChr;

      Vector3 selfPos;
      
      if (selfChr != null)
      {
        FSharpOption<Character> a = selfChr;

        Character c = a.Value;
        selfPos = c.bodyTfsData.upperChestTf.position;
      }
      else
      {
        selfPos = Vector3.zero;
      }

      Vector3 sPos = selfPos;

      Character h = HeroChr.Value;
      h.show();

      Vector3 arg00 = new Vector3(0, 0, sPos.z);
      // Also stores the position as nextPos, so later movement starts from the teleported spot and
      // not the old one.
      HeroChr.Value.bodyStatData.nextPos = arg00;
      HeroChr.Value.bodyTfsData.rootTf.position = arg00;
      HeroChr.Value.bodyTfsData.rootTf.rotation = Quaternion.Euler(0, 90, 0);
      GameCam.updPos1(HeroChr.Value.bodyTfsData.rootTf);
      PlayAnimation.Invoke(HeroAniTyp.TeleportReady);

      AniObj lightAction = h.bodyStatData.CurrentAnimation;
      h.antrData.EvaluateAction.Invoke(new Tuple<AnimationClip, int, float>(lightAction.mainAnimClip, lightAction.mainLayerIndex, 0.0271f));

      EffectPlayer.showOneObj("blinkCircle",
        new Vector3(0, 0, HeroChr.Value.bodyTfsData.rootTf.position.z));
      SoundEffects.playGo("blink1");

      EffectPlayer.showOneObj("meats0", new Vector3(0, sPos.y, sPos.z));
      GameObject meats0 = EffectPlayer.getOneObj("meats0");
      
      FSharpRef<float> elpse = new FSharpRef<float>(0.0f);
      // The value 0.07 is passed both to the attack filter and to the step object.
      float i = 0.07f;

      Character arg10 = BtlMode.TarChr.Value;
      var arg107 = new DemonSoulFilter(i);
      // Filters the target's attacksByName twice, first by key and then by the 0.07-based filter,
      // turns the result into an array and takes one random element.
      KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj> selection = Utils.rdmEle<KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj>>(
          Utils.toArray<KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj>>().Invoke(
            SeqModule.Filter<KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj>>(arg107,
              SeqModule.Filter<KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj>>(new DemonSoulKeyPredicate(), arg10.aniClipsData.attacksByName))));

      KeyValuePair<Tuple<string, FSharpOption<string>>, AniObj> tup = selection;
      Tuple<string, FSharpOption<string>> arg30 = tup.Key;
      // The first item of the attack key is its name, used to look up its animation events.
      string name = arg30.Item1;

       AnimationEvent[] arg82;
       // The Dictionary indexer throws KeyNotFoundException if the attack name has no entry in
       // AniEvtMod.Dict.
       AnimationEvent[] arg823= AniEvtMod.Dict[name].Events;
      arg82 = arg823;
      // Searches the event array for the first CheckAll event.
      AnimationEvent instance = Utils.find<AnimationEvent>().Invoke(
          new CheckAllEventFinder()).Invoke(arg82);
      float item1;
      
      // A CheckAll event supplies its item1 as the wait time, and any other result gives 0.
      if (instance is AnimationEvent.CheckAll)
      {
        item1 = (instance as AnimationEvent.CheckAll).item1;
      }
      else
      {
        item1 = 0.0f;
      }

      float waitTime = item1;

      // Uses the full attack key, name plus optional string, to index this target's AI attack
      // table.
      AtkPlus atk = AtkPlusMod.AiAtksDict[arg10.name][tup.Key];

      // Keeps 80% of the attack's maximum distance.
      float maxRange = EnemyAI.maxDis(arg10.name, atk) * 0.8f;
      // The value is at least 1 unless capped by maxRange. For example, maxDis 5 gives maxRange 4,
      // and disMinValue 0.5 is raised to 1, so the result is min(4, 1) = 1. With maxDis 1,
      // maxRange is 0.8 and the result is 0.8.
      float maxCoverage = Math.Min(maxRange, Math.Max(1.0f, atk.disMinValue));

      // Starts at 9999.9, far above any real wait, until the step object writes a value into it.
      FSharpRef<float> apprWaitTime = new FSharpRef<float>(9999.9f);
      float waitTime2 = 1.25f;

      FSharpFunc<Unit, bool> arg19 = new AbsorbMeatPredicate(elpse);

      Flags initF2 = new Flags(6);
      // Shared flag cell, initially false, handed to the step object.
      FSharpRef<bool> entered = new FSharpRef<bool>(false);

      FSharpFunc<Unit, Unit> arg39 = new AbsorbMeatAction(meats0, i, arg10, selection, waitTime,
              maxRange, maxCoverage, waitTime2, initF2, elpse, apprWaitTime, entered);
      Task objectiveTask = Utils.excute<Task>(new Task(arg19, arg39,
                                                       new AbsorbMeatFinish(), new AbsorbMeatEndWrapper(endf)));
      Task task = objectiveTask;
    }

    /// <summary>
    /// Bursts meat out of the target, and out of the self character too when isSameTime is true,
    /// then starts a Task that scatters and draws every piece toward RightPoint before calling
    /// endf.
    /// </summary>
    public static void absorbMeat(bool isSameTime, FSharpFunc<Unit, Unit> endf)
    {
      // Facing is forced to the right, which matches RightPoint as the absorb destination.
      IsFwdRight = true;
      GameObject meats0 = EffectPlayer.getOneObj("meats0");
      GameObject meats1 = EffectPlayer.getOneObj("meats1");
      
      Transform[] meats0c = Utils.children(meats0.transform);
      Transform[] meats1c = Utils.children(meats1.transform);
      // The absorb target list is both meat groups joined together, so la2 moves every piece at
      // once.
      Transform[] allMeats = Utils.op_PlusPlus(meats0c, meats1c);


      Transform[] arg10 = meats0c;
      float[] arg20 = Params2;
      // The self meat's scatter parameter depends on timing: index 11 when both hits land
      // together, index 3 otherwise. The target meat always uses index 11.
      int arg201 = isSameTime ? 11 : 3;
      FSharpFunc<bool, Unit> b0 = HeroAniTool.brownf(arg10, arg20[arg201]);
      FSharpFunc<bool, Unit> b1 = HeroAniTool.brownf(meats1c, Params2[11]);
      FSharpFunc<float, Unit> la2 = HeroAniTool.absorbf(allMeats, RightPoint);

      FSharpOption< Character> selfChr = BtlMode.SelfChr;

      Vector3 arg301;
      
      if (selfChr != null)
      {
        FSharpOption<Character> a = selfChr;

        Character c = a.Value;
        arg301 = c.bodyTfsData.upperChestTf.position;
      }
      else
      {
        arg301 = Vector3.zero;
      }


      Vector3 selfPos = arg301;

      FSharpOption<Character> tarChr = BtlMode.TarChr;

      Vector3 arg302;
      
      if (tarChr != null)
      {
        FSharpOption<Character> a = tarChr;

        Character c = a.Value;
        arg302 = c.bodyTfsData.upperChestTf.position;
      }
      else
      {
        arg302 = Vector3.zero;
      }

      Vector3 tarPos = arg302;

      // Both points are projected onto x = 0, the plane where the effects are shown.
      Vector3 selfFwdPos = new Vector3(0, selfPos.y, selfPos.z);
      Vector3 tarFwdPos = new Vector3(0, tarPos.y, tarPos.z);
      EffectPlayer.showOneObj("meats1", tarFwdPos);
      EffectPlayer.showOneObj("bloodExplosion", new Vector3
        (0, 0, BtlMode.TarChr.Value.bodyTfsData.rootTf.position.z));
      OptionModule.Iterate
        (new ApplyTargetHit(), BtlMode.TarChr);
      // Only a simultaneous hit also shows meat at the self character and applies the self hit.
      if (isSameTime)
      {
        EffectPlayer.showOneObj("meats0", selfFwdPos);
        OptionModule.Iterate
          (new ApplySelfHit(), BtlMode.SelfChr);
      }

      SoundEffects.playGo("bloodExplosion");
      // Both scatter functions start at once with true, even though meats0 is shown only when
      // isSameTime is true.
      b0.Invoke(true);
      b1.Invoke(true);


      FSharpRef<float> elpse = new FSharpRef<float>(0.0f);
      // Cell that starts true and is shared by the condition and the sequence.
      FSharpRef<bool> initFgf4 = new FSharpRef<bool>(true);
      Flags initF4 = new Flags(4);

      FSharpFunc<Unit, Unit> arg40 = new AbsorbMeatSequence(
        isSameTime, meats0, meats1,
        b0, b1, la2, selfFwdPos, tarFwdPos, initF4, elpse, initFgf4);

      FSharpFunc<Unit, bool> arg401 = new AbsorbMeatCondition(initFgf4);

      Task objectiveTask = Utils.excute<Task>(new Task
                                                (arg401, arg40, new AbsorbMeatTaskEnd(),
                                                 new AbsorbMeatEnd(endf)));
      Task task = objectiveTask;
    }

    /// <summary>
    /// Gold variant of absorbMeat. The self meat is drawn to RightPoint, and the gold meat goes to
    /// a point 1.2 units above the target's root through absorbf2.
    /// </summary>
    public static void absorbMeatGold(bool isSameTime,
                                      FSharpFunc<Unit, Unit> endf)
    {
      IsFwdRight = true;
      GameObject meats0 = EffectPlayer.getOneObj("meats0");
      GameObject meatsGold = EffectPlayer.getOneObj("meatsGold");
      
      Transform[] meats0c = Utils.children(meats0.transform);
      Transform[] meatsGoldc = Utils.children(meatsGold.transform);


      Transform[] arg10 = meats0c;
      float[] arg20 = Params2;
      int arg201 = isSameTime ? 11 : 3;
      FSharpFunc<bool, Unit> b0 = HeroAniTool.brownf(arg10, arg20[arg201]);
      FSharpFunc<bool, Unit> b1 = HeroAniTool.brownf(meatsGoldc, Params2[11]);
      FSharpFunc<float, Unit> la = HeroAniTool.absorbf(meats0c, RightPoint);
      // The destination is computed once here, so the gold pieces head for where the target's root
      // stood at call time.
      FSharpFunc<float, Unit> la2 = HeroAniTool.absorbf2(meatsGoldc, BtlMode.TarChr.Value.bodyTfsData.rootTf.position + Vector3.up * 1.2f);

      FSharpOption<Character> selfChr = BtlMode.SelfChr;

      Vector3 arg301;
      
      if (selfChr != null)
      {
        FSharpOption<Character> a = selfChr;

        Character c = a.Value;
        arg301 = c.bodyTfsData.upperChestTf.position;
      }
      else
      {
        arg301 = Vector3.zero;
      }


      Vector3 selfPos = arg301;

      FSharpOption<Character> tarChr = BtlMode.TarChr;

      Vector3 arg302;
      
      if (tarChr != null)
      {
        FSharpOption<Character> a = tarChr;

        Character c = a.Value;
        arg302 = c.bodyTfsData.upperChestTf.position;
      }
      else
      {
        arg302 = Vector3.zero;
      }

      Vector3 tarPos = arg302;

      Vector3 selfFwdPos = new Vector3(0, selfPos.y, selfPos.z);
      Vector3 tarFwdPos = new Vector3(0, tarPos.y, tarPos.z);
      EffectPlayer.showOneObj("meatsGold", tarFwdPos);
      EffectPlayer.showOneObj("bloodExplosionGold", new Vector3(0, 0,
        BtlMode.TarChr.Value.bodyTfsData.rootTf.position.z));
      OptionModule.Iterate
        (new ApplyGoldTargetHit(), BtlMode.TarChr);
      if (isSameTime)
      {
        EffectPlayer.showOneObj("meats0", selfFwdPos);
        OptionModule.Iterate
          (new ApplyGoldSelfHit(), BtlMode.SelfChr);
      }

      // Uses a bone-break sound in place of the blood-explosion sound.
      SoundEffects.midBoneBreak();
      b0.Invoke(true);
      b1.Invoke(true);


      FSharpRef<float> elpse = new FSharpRef<float>(0.0f);

      FSharpRef<bool> initFgf4 = new FSharpRef<bool>(true);


      // Two flag sets of 4 and 2 entries, both passed to the gold sequence.
      Flags initF4 = new Flags(4);
      Flags initF2 = new Flags(2);

      FSharpFunc<Unit, Unit> arg40 = new AbsorbGoldSequence(
        isSameTime, meats0, meatsGold,
        b0, b1, la, la2, selfFwdPos, initF4, initF2,
        elpse, initFgf4);

      FSharpFunc<Unit, bool> arg401 = new AbsorbGoldCondition(initFgf4);

      Task objectiveTask = Utils.excute<Task>(new Task
                                                (arg401, arg40, new AbsorbGoldTaskEnd(),
                                                 new AbsorbGoldEnd(endf)));
      Task task = objectiveTask;
    }
    
    /// <summary>
    /// Destroys and absorbs the meat and soul groups into the hero's upper chest. isDemon picks the
    /// red or normal set of soul effect names, and the target's side picks the animation and
    /// direction.
    /// </summary>
    public static void absorbMeatHero(
      bool isDemon, bool isSameTime, FSharpFunc<Unit, Unit> endf)
    {
      string item4 = isDemon ? "redSouls" : "souls";
      string item6 = isDemon ? "redSoulExplosion" : "soulExplosion";
      string item8 = isDemon ? "redSoulCore" : "soulCore";
      string item10 = isDemon ? "redSoulAbsorb" : "soulAbsorb";
      GameObject meats0 = EffectPlayer.getOneObj("meats0");
      GameObject meats1 = EffectPlayer.getOneObj("meats1");
      GameObject souls = EffectPlayer.getOneObj(item4);


      Transform[] meats0c = Utils.children(meats0.transform);
      Transform[] meats1c = Utils.children(meats1.transform);
      Transform[] soulsc = Utils.children(souls.transform);
      // All three groups, self meat, target meat and souls, are concatenated so a single absorb
      // call moves them together.
      Transform[] arg90 = Utils.op_PlusPlus(Utils.op_PlusPlus(meats0c, meats1c),
        soulsc);


      Transform[] arg10 = meats0c;
      float[] arg20 = Params2;
      int arg201 = isSameTime ? 11 : 3;
      FSharpFunc<bool, Unit> b0 = HeroAniTool.brownf(arg10, arg20[arg201]);
      // meats1 gets two scatter functions, b1 with Params6[10] and b2 with Params2[11].
      FSharpFunc<bool, Unit> b1 = HeroAniTool.brownf(meats1c, Params6[10]);
      FSharpFunc<bool, Unit> b2 = HeroAniTool.brownf(meats1c, Params2[11]);
      FSharpFunc<bool, Unit> b3 = HeroAniTool.brownf(soulsc, Params6[12]);
      FSharpFunc<float, Unit> la = HeroAniTool.absorbf(arg90, HeroChr.Value.bodyTfsData.upperChestTf);
      if (isSameTime)
      {
        EffectPlayer.showOneObj("meats0", BtlMode.SelfChr.Value.bodyTfsData.upperChestTf.position);
        OptionModule.Iterate
          (new ApplySoulSelfHit(), BtlMode.SelfChr);
      }

      Vector3 pos1 = BtlMode.SelfChr.Value.bodyTfsData.rootTf.position;
      Vector3 pos2 = BtlMode.TarChr.Value.bodyTfsData.rootTf.position;
      
      // A target with greater z than self selects DestroyLeft, the negated Params6[11], true,
      // FwdRot and LeftPoint. Otherwise, including equal z, the right-hand set with the positive
      // value is used.
      Tuple<AnimationType, float, bool, Quaternion, Transform> tup =
        pos2.z > pos1.z
        ? new Tuple<AnimationType, float, bool, Quaternion, Transform>
         ( HeroAniTyp.DestroyLeft, -Params6[11], true, AniUtils.FwdRot, LeftPoint )
        : new Tuple<AnimationType, float, bool, Quaternion, Transform>
         ( HeroAniTyp.DestroyRight, Params6[11], false, AniUtils.BwdRot, RightPoint );

      Quaternion arg611 = tup.Item4;
      float arg311 = tup.Item2;
      bool arg211 = tup.Item3;
      AnimationType arg912 = tup.Item1;
      Transform arg101 = tup.Item5;
      FSharpRef<float> elpse = new FSharpRef<float>(0.0f);
      // Eleven-entry flag set handed to the timeline step.
      Flags initF = new Flags(11);
      FSharpFunc<Unit, Unit> g = new DemonAbsorbTimeline(
        isDemon, isSameTime, item4, item6, item8, item10, meats0, meats1,
        b0, b1, b2, b3, la, arg611, arg311, arg211, arg912, arg101, initF, elpse);
      FSharpFunc<Unit, bool> o = new SoulAbsorbCondition(elpse);
      FSharpFunc<Unit, Unit> p = new ResetPaintAndIdle(endf);

      // The final callback p wraps endf in ResetPaintAndIdle.
      Task task = Utils.excute<Task>(new Task(o, g, new EmptyUnitStepThird(), p));
    }

    /// <summary>
    /// Times paired with actions, read from the Bootstrap animation tables on every access.
    /// </summary>
    public static Tuple<float, FSharpFunc<Unit, Unit>>[] WinDemonWithoutDaggerInfos
    {
      get
      {
        return Bootstrap.HeroAnimationTables.WinDemonWithoutDaggerInfos;
      }
    }

    /// <summary>
    /// Plays the win-over-demon timeline without the dagger: red souls scatter and are absorbed
    /// into the target's upper chest while the camera follows the target.
    /// </summary>
    public static void winDemonWithoutDagger<a>
      (a isSameTime, FSharpFunc<Unit, Unit> endf)
    {
      GameObject redSouls = EffectPlayer.getOneObj("redSouls");
      Transform[] redSoulsc = Utils.children(redSouls.transform);
      FSharpFunc<bool, Unit> b3 = HeroAniTool.brownf(redSoulsc, Params6[12]);
      FSharpFunc<float, Unit> la = HeroAniTool.absorbf(redSoulsc,
                                                       BtlMode.TarChr.Value.bodyTfsData
                                                         .upperChestTf);
      // The camera follows the target's root with the value 1.5.
      GameCam.updPos3(BtlMode.TarChr.Value.bodyTfsData.rootTf, 1.5f);
      FSharpFunc<Unit, Unit> endf2 = new RestoreNormalAndPlayIdle(endf);

      // Each entry pairs two indexes with a float-driven function. The first spans from 0 to the
      // last index of the info array, so it covers the whole table, while the others use fixed
      // pairs 7–8, 8–9 and 9–11.
      Tuple<int, int, FSharpFunc<float, Unit>>[] WinD3L = new Tuple<int, int, FSharpFunc<float, Unit>>[]
      {
        new Tuple<int, int, FSharpFunc<float, Unit>>(0, WinDemonWithoutDaggerInfos.Length - 1,
          new CheckHeroChrPosition()),
        new Tuple<int, int, FSharpFunc<float, Unit>>(7, 8,
          new ApplyRimMaterialsToTarget()),
        new Tuple<int, int, FSharpFunc<float, Unit>>(8, 9,
          new ForwardSoulBigTrue(b3)),
        new Tuple<int, int, FSharpFunc<float, Unit>>(9, 11,
          new TripleAbsorbValue(la))
      };


      // Splits the info pairs into an array of times and an array of actions at matching positions
      // for timeLineTask.
      Tuple<float[], FSharpFunc<Unit, Unit>[]> tup = Utils.unzip<float, FSharpFunc<Unit, Unit>>().Invoke
          (WinDemonWithoutDaggerInfos);

      float[] item1 = tup.Item1;
      FSharpFunc<Unit, Unit>[] item2 = tup.Item2;
      // Passes -1.0 as the timeline's float argument and endf2 as the end callback.
      Task objectiveTask = Utils.excute<Task>(Utils.timeLineTask(item1, item2,
                                                                 WinD3L, -1.0f,
                                                                 endf2));
      Task task = objectiveTask;
    }

    /// <summary>
    /// Dagger counterpart of the table above, also read from Bootstrap on every access.
    /// </summary>
    public static Tuple<float, FSharpFunc<Unit, Unit>>[] WinDemonWithDaggerInfos
    {
      get
      {
        return Bootstrap.HeroAnimationTables.WinDemonWithDaggerInfos;
      }
    }
  }
}
