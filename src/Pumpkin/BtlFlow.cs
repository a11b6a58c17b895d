/*
 * Runs one encounter between the player's current battle body and a target character. Two task
 * callbacks branch on a shared Step value. The update one waits in exploration for the hero to
 * cross a trigger point, plays a per-target intro, then runs periodic equipment and enemy-element
 * checks until someone's HP reaches zero. After a death it picks a chain of follow-up callbacks.
 * Every property forwards to BattleFlowTables, so state set here is shared with code that reads
 * that table. startFightStepCheck must run first, since it places the target and starts both
 * tasks. The nested FSharpFunc classes are closures handed to waits, timelines and teleports, so
 * each step schedules the next.
 */
using System;
using System.Globalization;
using Bootstrap;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin;

public static class BtlFlow
{
    /// <summary>
    /// Like every property in this class, the getter and setter go straight to BattleFlowTables, so
    /// a callback assigned through BtlFlow is the same one other readers of the table see.
    /// </summary>
    public static FSharpFunc<Unit, Unit> ToFight
    {
        get
        {
            return BattleFlowTables.ToFight;
        }
        set
        {
            BattleFlowTables.ToFight = value;
        }
    }

    public static FSharpFunc<bool, Unit> ToNextDoor
    {
        get
        {
            return BattleFlowTables.ToNextDoor;
        }
        set
        {
            BattleFlowTables.ToNextDoor = value;
        }
    }

    public static FSharpFunc<Unit, Unit> TowerStart
    {
        get
        {
            return BattleFlowTables.TowerStart;
        }
        set
        {
            BattleFlowTables.TowerStart = value;
        }
    }

    /// <summary>
    /// Takes the reason for returning to the ossuary. TeleportEmerOssuary and TeleportNormalOssuary
    /// call it with TeleportEmer and TeleportNormal respectively.
    /// </summary>
    public static FSharpFunc<BackOssuaryStat, Unit> ToOssuary
    {
        get
        {
            return BattleFlowTables.ToOssuary;
        }
        set
        {
            BattleFlowTables.ToOssuary = value;
        }
    }

    /// <summary>
    /// Holds the task built from FightStepTick in startFightStepCheck. teleportInBtl and the
    /// target-killed branch clear its flag when the fight ends.
    /// </summary>
    public static Task UpdTask
    {
        get
        {
            return BattleFlowTables.UpdTask;
        }
        set
        {
            BattleFlowTables.UpdTask = value;
        }
    }

    /// <summary>
    /// Holds the task built from FightStepChecks. Its flag is cleared later than UpdTask's: in
    /// TeleportAfterFight and in RestartAfterDefeat.
    /// </summary>
    public static Task LateUpdTask
    {
        get
        {
            return BattleFlowTables.LateUpdTask;
        }
        set
        {
            BattleFlowTables.LateUpdTask = value;
        }
    }

    /// <summary>
    /// Phase value compared against StepIdx constants. Both tasks read it on every invocation, so
    /// any closure that writes it changes what the next run of either task does.
    /// </summary>
    public static int Step
    {
        get
        {
            return BattleFlowTables.Step;
        }
        set
        {
            BattleFlowTables.Step = value;
        }
    }

    public static FSharpFunc<Unit, Unit> ToEndStory
    {
        get
        {
            return BattleFlowTables.ToEndStory;
        }
        set
        {
            BattleFlowTables.ToEndStory = value;
        }
    }

    /// <summary>
    /// Read-only. FightStepTick resets it each time it reports isOver and then calls
    /// setEquipSkill1, which spaces the equipment-skill checks by this cooldown.
    /// </summary>
    public static ColdTime EquipSkillCheckCd
    {
        get
        {
            return BattleFlowTables.EquipSkillCheckCd;
        }
    }

    /// <summary>
    /// Read-only. It paces the enemy element-buff check in FightStepTick the same way as
    /// EquipSkillCheckCd.
    /// </summary>
    public static ColdTime EnemyEleBuffCheckCd
    {
        get
        {
            return BattleFlowTables.EnemyEleBuffCheckCd;
        }
    }

    /// <summary>
    /// Invoked by OpenMenuDelayed one second after the current body dies while another stored body
    /// is still alive.
    /// </summary>
    public static FSharpFunc<Unit, Unit> OpenMenu
    {
        get
        {
            return BattleFlowTables.OpenMenu;
        }
        set
        {
            BattleFlowTables.OpenMenu = value;
        }
    }

    public static FSharpFunc<int, Unit> CloseMenu
    {
        get
        {
            return BattleFlowTables.CloseMenu;
        }
        set
        {
            BattleFlowTables.CloseMenu = value;
        }
    }

    public static FSharpFunc<Unit, Unit> ClearUi
    {
        get
        {
            return BattleFlowTables.ClearUi;
        }
        set
        {
            BattleFlowTables.ClearUi = value;
        }
    }

    /// <summary>
    /// Takes the callback to run after the panel. OpenAtkPanelThen and OpenAtkPanelThenAlt pass
    /// their stored continuation to it.
    /// </summary>
    public static FSharpFunc<FSharpFunc<Unit, Unit>, Unit> OpenNewAtkPannel
    {
        get
        {
            return BattleFlowTables.OpenNewAtkPannel;
        }
        set
        {
            BattleFlowTables.OpenNewAtkPannel = value;
        }
    }

    public static FSharpFunc<Unit, Unit> OpenMeat
    {
        get
        {
            return BattleFlowTables.OpenMeat;
        }
        set
        {
            BattleFlowTables.OpenMeat = value;
        }
    }

    /// <summary>
    /// Also takes a continuation. After a win it is used when GameMode is not 0, through
    /// GrayTowerAccountThen or OpenTowerThenMeat.
    /// </summary>
    public static FSharpFunc<FSharpFunc<Unit, Unit>, Unit> OpenTowerAccount
    {
        get
        {
            return BattleFlowTables.OpenTowerAccount;
        }
        set
        {
            BattleFlowTables.OpenTowerAccount = value;
        }
    }

    /// <summary>
    /// Used as the teleport continuation when GameMode is not 0, and always after the demon
    /// teleport in TeleportAfterFight.
    /// </summary>
    public static FSharpFunc<Unit, Unit> Restart
    {
        get
        {
            return BattleFlowTables.Restart;
        }
        set
        {
            BattleFlowTables.Restart = value;
        }
    }

    /// <summary>
    /// ShowEndCredits runs this before either credits callback.
    /// </summary>
    public static FSharpFunc<Unit, Unit> RestartOnDemonEnd
    {
        get
        {
            return BattleFlowTables.RestartOnDemonEnd;
        }
        set
        {
            BattleFlowTables.RestartOnDemonEnd = value;
        }
    }

    public static FSharpFunc<Unit, Unit> GameEndCredits
    {
        get
        {
            return BattleFlowTables.GameEndCredits;
        }
        set
        {
            BattleFlowTables.GameEndCredits = value;
        }
    }

    /// <summary>
    /// ShowEndCredits chooses this over GameEndCredits only when GoldDaggerProc equals 3.
    /// </summary>
    public static FSharpFunc<Unit, Unit> GameTrueEndCredits
    {
        get
        {
            return BattleFlowTables.GameTrueEndCredits;
        }
        set
        {
            BattleFlowTables.GameTrueEndCredits = value;
        }
    }

    /// <summary>
    /// Writes the fight's crystal count in BtlMode.Crystal back to save data. This mirrors the
    /// exploration branch of FightStepTick, which loads the count from the same place for the same
    /// GameMode. Mode 0 stores it through setBoxBaseRscCnt; any other mode writes BaseRscDict
    /// directly. Buffs on both fighters are then cleared.
    /// </summary>
    public static void clean()
    {
        if (SaveData.GameMode == 0)
        {
            SaveData.setBoxBaseRscCnt(BaseRsc.Crystal, BtlMode.Crystal);
        }
        else
        {
            SaveData.BaseRscDict[BaseRsc.Crystal] = BtlMode.Crystal;
        }
        BtlMode.SelfChr.Value.cleanBuff();
        BtlMode.TarChr.Value.cleanBuff();
    }

    /// <summary>
    /// Stops the fight and, after a delay, hands control to TeleportAfterFight. FightStepTick
    /// passes true when no stored body is alive and the target is still alive. With true it waits 1
    /// second and leaves the own body's animation alone. With false it waits 0.5 seconds and first
    /// puts the own body to sleep.
    /// </summary>
    public static void teleportInBtl(bool hasDead)
    {
        Music.stop();
        if (!hasDead)
        {
            BtlMode.SelfChr.Value.bodyActionData.RelaxCallback.Invoke(AnimationType.Sleep);
        }
        InputAuthMod.stopInput();
        BtlMode.TarChr.Value.bodyActionData.SetDefAnimationObjCallback.Invoke(AnimationType.RlxIdle);
        // AI and UpdTask's flag are cleared before the wait. LateUpdTask's flag stays set until
        // TeleportAfterFight runs.
        BtlMode.IsAi = false;
        UpdTask.flag = false;
        float time;
        if (hasDead)
        {
            time = 1f;
        }
        else
        {
            time = 0.5f;
        }
        var t = Utils.excute<Task>(Utils.waitTask(time, new BtlFlow.TeleportAfterFight(hasDead)));
    }

    /// <summary>
    /// Replaces the active battle body with the body at idx. The new body keeps the old one's spot
    /// and facing.
    /// </summary>
    public static void swapChr(int idx)
    {
        CamPaint.normalImm();
        // Position and facing must be read before BtlChrIdx is overwritten, because the index
        // decides which BodyStat is read.
        BodyStat bodyStat = SaveData.BodyStats[SaveData.BtlChrIdx];
        var pos = bodyStat.NextPosition;
        var isFwdRight = bodyStat.FwdRightFlag;
        SaveData.BtlChrIdx = idx;
        // setSelfChr rebuilds BtlMode.SelfChr for the new index, and setSelfTar re-links the pair.
        // The transform writes below therefore act on the new body.
        BtlMode.setSelfChr();
        BtlMode.setSelfTar();
        BtlMode.SelfChr.Value.bodyTfsData.rootTf.position = pos;
        BtlMode.SelfChr.Value.bodyStatData.nextPos = pos;
        BtlMode.SelfChr.Value.bodyStatData.isFwdRight = isFwdRight;
        // Facing right uses the identity rotation and facing left uses a 180 degree turn about Y.
        // nextPos is set to the same point as the root so the stored position matches the visible
        // one.
        BtlMode.SelfChr.Value.bodyTfsData.rootTf.rotation = isFwdRight ? Quaternion.identity : Quaternion.Euler(0f, 180f, 0f);
        BtlMode.SelfChr.Value.show();
        EffectPlayer.showOneObj("swapBody", BtlMode.SelfChr.Value.bodyTfsData.rootTf.position);
        EffectPlayer.getOneObj("meats0").SetActive(false);
        BtlMode.SelfChr.Value.bodyActionData.IdleCallback.Invoke(null);
        BtlMode.TarChr.Value.bodyActionData.IdleCallback.Invoke(null);
        GameCam.updPos2(BtlMode.SelfChr.Value.bodyTfsData.rootTf, BtlMode.TarChr.Value.bodyTfsData.rootTf);
        // After 0.3 seconds ResumeFight clears NeedAuth, turns the AI back on and sets Step to
        // InFight.
        var t = Utils.excute<Task>(Utils.waitTask(0.3f, new BtlFlow.ResumeFight()));
    }

    /// <summary>
    /// Effect of the Herb_Explosion gift when the current body dies. Only the target takes damage,
    /// and only within CorpseExplosionRge along z. The damage is AiHpMaxRatios at the own level
    /// times CorpseExplosionDmg, truncated to int. For example, a ratio of 1.5 and damage of 20
    /// would remove 30 HP.
    /// </summary>
    public static void explosion()
    {
        Character crr = BtlMode.SelfChr.Value;
        Character crr2 = BtlMode.TarChr.Value;
        bool hasOnRight;
        // The first item of the hit tuple is true when the own body lies on the side the target
        // faces. Facing right, that means a larger z than the target; facing left, a smaller z.
        if (crr2.bodyStatData.FwdRightFlag)
        {
            hasOnRight = (crr.bodyTfsData.rootTf.position.z > crr2.bodyTfsData.rootTf.position.z);
        }
        else
        {
            // Inside this branch FwdRightFlag is already false, so the result is just the z
            // comparison.
            bool fwdRight = crr2.bodyStatData.FwdRightFlag;
            hasOnRight = (!fwdRight && crr.bodyTfsData.rootTf.position.z < crr2.bodyTfsData.rootTf.position.z);
        }
        bool col = hasOnRight;
        if (Math.Abs(crr.bodyTfsData.rootTf.position.z - crr2.bodyTfsData.rootTf.position.z) < DistanceLimits.CorpseExplosionRge)
        {
            EffectPlayer.bloodExplosionBig(crr2);
            // Stun lasts one second from now, because stunTime is an absolute Time.time value.
            crr2.bodyStatData.stunTime = Time.time + 1f;
            crr2.bodyActionData.HitCallback.Invoke(new Tuple<bool, bool>(col, false));
            crr2.bodyStatData.setHp(crr2.bodyStatData.hp - (int)(DistanceLimits.AiHpMaxRatios[crr.bodyStatData.ChrPlusData.Level] * DistanceLimits.CorpseExplosionDmg));
        }
        // Camera shake, effect and sound play whether or not the target was in range.
        CSharpFunc.shakeCam.Invoke(CamShakeTyp.dizzy);
        EffectPlayer.showOneObj("corpseExplosion", crr.bodyTfsData.rootTf.position);
        SoundEffects.playGo("corpseExplosion");
    }

    /// <summary>
    /// Passed together with GoatTimes to Utils.timeLineTask when the target is named goat.
    /// DemonFuncs and DemonTimes, and GoldFuncs and GoldTimes, are passed the same way for the
    /// demon and gold-man targets.
    /// </summary>
    internal static FSharpFunc<Unit, Unit>[] GoatFuncs
    {
        get
        {
            return BattleFlowTables.GoatFuncs;
        }
    }

    public static float[] GoatTimes
    {
        get
        {
            return BattleFlowTables.GoatTimes;
        }
    }

    /// <summary>
    /// Some only after startFightStepCheck has prepared a demon target. SpawnStepB reads .Value, so
    /// it can run only after that setup.
    /// </summary>
    public static FSharpOption<Character> PrinceChr
    {
        get
        {
            return BattleFlowTables.PrinceChr;
        }
        set
        {
            BattleFlowTables.PrinceChr = value;
        }
    }

    internal static FSharpFunc<Unit, Unit>[] DemonFuncs
    {
        get
        {
            return BattleFlowTables.DemonFuncs;
        }
    }

    public static float[] DemonTimes
    {
        get
        {
            return BattleFlowTables.DemonTimes;
        }
    }

    internal static FSharpFunc<Unit, Unit>[] GoldFuncs
    {
        get
        {
            return BattleFlowTables.GoldFuncs;
        }
    }

    public static float[] GoldTimes
    {
        get
        {
            return BattleFlowTables.GoldTimes;
        }
    }

    /// <summary>
    /// Sets up an encounter: places the target at z tarInitPos, prepares the demon's extras, and
    /// starts both tasks in Exploration. tarInitPos and triggerDis together decide how far the hero
    /// walks before the fight begins.
    /// </summary>
    public static void startFightStepCheck(float tarInitPos, float triggerDis)
    {
        BtlFlow.Step = StepIdx.Exploration;
        // Goat, demon and gold-man targets start at y 99. SpawnStepB, RewardStepB and
        // WeightedStepA later put the target at y 0; the first two keep its z. Other targets go
        // straight onto the ground at z tarInitPos.
        if (string.Equals(BtlMode.TarChr.Value.name, "goat") ||
            string.Equals(BtlMode.TarChr.Value.name, "demon") || DistanceLimits.isGoldMan(BtlMode.TarChr.Value.name))
        {
            BtlMode.TarChr.Value.bodyTfsData.rootTf.position = new Vector3(0f, 99f, tarInitPos);
        }
        else
        {
            BtlMode.TarChr.Value.bodyTfsData.rootTf.position = Vector3.forward * tarInitPos;
        }
        // Demon setup: hide its eye and both daggers, spawn the prince sleeping at z 10 facing
        // backward, and tint the demon's materials. SpawnStepC turns the eye back on.
        if (string.Equals(BtlMode.TarChr.Value.name, "demon"))
        {
            ((Component)BtlMode.TarChr.Value.bodyTfsData.otherTfsByName["__eye"]).gameObject.SetActive(false);
            BtlFlow.PrinceChr = FSharpOption<Character>.Some(Character.crud(EffectPlayer.getOneObj("prince"), false, false));
            BtlFlow.PrinceChr.Value.show();
            BtlFlow.PrinceChr.Value.bodyTfsData.rootTf.position = Vector3.forward * 10f;
            BtlFlow.PrinceChr.Value.bodyTfsData.rootTf.eulerAngles = new Vector3(0f, 180f, 0f);
            BtlFlow.PrinceChr.Value.bodyActionData.RelaxCallback.Invoke(AnimationType.Sleep);
            // Plays the first Sleep clip directly on the prince as well as setting the relaxed
            // state.
            AniObj aniObj = BtlFlow.PrinceChr.Value.aniClipsData.otherByType[AnimationType.Sleep][0];
            AniAction.playAni(BtlFlow.PrinceChr.Value, aniObj, null);
            Material[][] array = BtlMode.TarChr.Value.matsArray;
            // iteri passes each material's index within its inner array, so TintFirstMaterial
            // recolours only element 0 of every array in matsArray.
            FSharpFunc<Material[], Unit> tintFunc = Utils.iteri<Material>().Invoke(new BtlFlow.TintFirstMaterial());
            Utils.iter<Material[]>().Invoke(tintFunc).Invoke(array);
            ((Component)BtlMode.TarChr.Value.bodyTfsData.otherTfsByName["__lDagger"]).gameObject.SetActive(false);
            ((Component)BtlMode.TarChr.Value.bodyTfsData.otherTfsByName["__rDagger"]).gameObject.SetActive(false);
        }
        // Every target starts facing backward with isFwdRight false, and nextPos matches the point
        // it was just placed at.
        BtlMode.TarChr.Value.bodyTfsData.rootTf.rotation = AniUtils.BwdRot;
        BtlMode.TarChr.Value.bodyStatData.isFwdRight = false;
        BtlMode.TarChr.Value.bodyStatData.nextPos = BtlMode.TarChr.Value.bodyTfsData.rootTf.position;
        BtlMode.TarChr.Value.bodyActionData.RelaxCallback.Invoke(AnimationType.Sleep);
        // z the hero must pass before the fight starts. For example, with tarInitPos 20,
        // triggerDis 5 and a CheckDis of 1, the trigger is 20 − 5 − 1 − 0.1 = 13.9.
        float triggerZ = tarInitPos - triggerDis - DistanceLimits.CheckDis - 0.1f;
        // FightStepTick tests index 0 of these flags before starting the fight and index 1 before
        // handling a kill.
        Flags flags = new Flags(10);
        FSharpFunc<Unit, Unit> updPart = new BtlFlow.FightStepTick(triggerZ, flags);
        FSharpFunc<Unit, Unit> lateUpdPart = new BtlFlow.FightStepChecks();
        // Both tasks are stored in the shared table so later steps can clear their flags.
        BtlFlow.UpdTask = Utils.excute<Task>(Utils.task(updPart));
        BtlFlow.LateUpdTask = Utils.excute<Task>(Utils.task(lateUpdPart));
    }

    /// <summary>
    /// Does nothing and returns null. It and the similar empty handlers below have the same
    /// function types as the callback properties above.
    /// </summary>
    [Serializable]
    internal sealed class BtlFlowIdle : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowIdle()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the type of ToNextDoor and ignores its argument.
    /// </summary>
    [Serializable]
    internal sealed class BtlFlowFlagHandler : FSharpFunc<bool, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowFlagHandler()
        {
        }

        public override Unit Invoke(bool x)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowEnterHandler : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowEnterHandler()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the type of ToOssuary and ignores the stat it is given.
    /// </summary>
    [Serializable]
    internal sealed class BtlFlowOssuaryHandler : FSharpFunc<BackOssuaryStat, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowOssuaryHandler()
        {
        }

        public override Unit Invoke(BackOssuaryStat x)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowUnitStep : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowUnitStep()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowResetHandler : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowResetHandler()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the type of CloseMenu and ignores the index.
    /// </summary>
    [Serializable]
    internal sealed class BtlFlowIndexHandler : FSharpFunc<int, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowIndexHandler()
        {
        }

        public override Unit Invoke(int i)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowClearHandler : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowClearHandler()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    /// <summary>
    /// Matches the type of OpenNewAtkPannel and OpenTowerAccount, and never calls the function it
    /// receives.
    /// </summary>
    [Serializable]
    internal sealed class BtlFlowNestedHandler : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowNestedHandler()
        {
        }

        public override Unit Invoke(FSharpFunc<Unit, Unit> f)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowExitHandler : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowExitHandler()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowNestedExitHandler : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowNestedExitHandler()
        {
        }

        public override Unit Invoke(FSharpFunc<Unit, Unit> f)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowFinishHandler : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowFinishHandler()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowAbortHandler : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowAbortHandler()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowResumeHandler : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowResumeHandler()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class BtlFlowPauseHandler : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal BtlFlowPauseHandler()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    /// <summary>
    /// Story-mode continuation for TeleportAfterFight that returns to the ossuary with
    /// TeleportEmer.
    /// </summary>
    [Serializable]
    internal sealed class TeleportEmerOssuary : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal TeleportEmerOssuary()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return BtlFlow.ToOssuary.Invoke(BackOssuaryStat.TeleportEmer);
        }
    }

    /// <summary>
    /// Runs after the delay started by teleportInBtl. It finishes shutting down the fight and picks
    /// where the teleport leads.
    /// </summary>
    [Serializable]
    internal sealed class TeleportAfterFight : FSharpFunc<Unit, Unit>
    {
        public bool hasDead;
        [System.Diagnostics.DebuggerNonUserCode]
        internal TeleportAfterFight(bool hasDead)
        {
            this.hasDead = hasDead;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The late-update checks stop only here, so position checks keep running during the
            // delay.
            BtlFlow.LateUpdTask.flag = false;
            BtlMode.TarChr.Value.bodyActionData.IdleCallback.Invoke(null);
            // The meat is browned only when the own body did not die. On the death path
            // FightStepTick already called brownMeats0(true) before teleportInBtl.
            if (!hasDead)
            {
                HeroMod.brownMeats0(false);
            }
            // A demon target uses its own teleport and always continues with Restart, whatever the
            // GameMode.
            if (string.Equals(BtlMode.TarChr.Value.name, "demon"))
            {
                HeroMod.teleportInBattleWithDemon(BtlFlow.Restart);
                return null;
            }
            FSharpFunc<Unit, Unit> func;
            // Mode 0 returns to the ossuary, and any other mode calls Restart.
            if (SaveData.GameMode == 0)
            {
                func = new BtlFlow.TeleportEmerOssuary();
            }
            else
            {
                func = BtlFlow.Restart;
            }
            HeroMod.teleportInBattle(func);
            return null;
        }
    }

    /// <summary>
    /// Continuation scheduled by swapChr. It re-enables input with NeedAuth 0, turns on the AI and
    /// puts Step back to InFight so FightStepTick resumes its checks.
    /// </summary>
    [Serializable]
    internal sealed class ResumeFight : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ResumeFight()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            InputAuthMod.NeedAuth = 0;
            BtlMode.IsAi = true;
            BtlFlow.Step = StepIdx.InFight;
            return null;
        }
    }

    [Serializable]
    internal sealed class WeightedStepA : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal WeightedStepA()
        {
        }

        /// <summary>
        /// Closes all of the target's masks, puts it at (0, 0, 8.25), and plays its first Action0
        /// clip through playClipCore with both float arguments zero.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            BtlMode.TarChr.Value.antrData.CloseAllMasksAction.Invoke(null);
            BtlMode.TarChr.Value.bodyTfsData.rootTf.position = new Vector3(0f, 0f, 8.25f);
            AniObj aniObj = BtlMode.TarChr.Value.aniClipsData.otherByType[AnimationType.Action0][0];
            AniAction.playClipCore(BtlMode.TarChr.Value, aniObj, 0f, 0f);
            return null;
        }
    }

    [Serializable]
    internal sealed class WeightedStepB : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal WeightedStepB()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            SoundEffects.playGo("goatGround");
            return null;
        }
    }

    [Serializable]
    internal sealed class WeightedStepC : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal WeightedStepC()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // The dust effect is raised 0.1 above the target's root position.
            EffectPlayer.showOneObj("goatDust", BtlMode.TarChr.Value.bodyTfsData.rootTf.position + new Vector3(0f, 0.1f, 0f));
            return null;
        }
    }

    [Serializable]
    internal sealed class WeightedStepD : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal WeightedStepD()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            SoundEffects.playGo("goatRoar");
            return null;
        }
    }

    [Serializable]
    internal sealed class WeightedStepE : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal WeightedStepE()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            // Returns the target to relaxed idle.
            return BtlMode.TarChr.Value.bodyActionData.RelaxCallback.Invoke(AnimationType.RlxIdle);
        }
    }

    [Serializable]
    internal sealed class SpawnStepA : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SpawnStepA()
        {
        }

        /// <summary>
        /// Shows the red ring on the ground (x and y 0) under the target's current z.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            float x = 0f;
            float y = 0f;
            Transform no = BtlMode.TarChr.Value.bodyTfsData.rootTf;
            Vector3 position = no.position;
            EffectPlayer.showOneObj("redRing", new Vector3(x, y, position.z));
            return null;
        }
    }

    [Serializable]
    internal sealed class SpawnStepB : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SpawnStepB()
        {
        }

        /// <summary>
        /// Needs PrinceChr to be Some. It hides the prince, gives the target 0.35 seconds of
        /// invincibility, drops it to x 0, y 0 at its current z, and plays the blood-explosion
        /// effect and sounds there.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            BtlFlow.PrinceChr.Value.hide();
            Transform no = BtlMode.TarChr.Value.bodyTfsData.rootTf;
            BtlMode.TarChr.Value.bodyStatData.invincibleTime = Time.time + 0.35f;
            float x = 0f;
            float y = 0f;
            Vector3 position = no.position;
            no.position = new Vector3(x, y, position.z);
            EffectPlayer.showOneObj("bloodExplosionDemon", no.position);
            SoundEffects.playGo("bloodExplosionDemon");
            SoundEffects.playGo("demonShow");
            return null;
        }
    }

    [Serializable]
    internal sealed class SpawnStepC : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SpawnStepC()
        {
        }

        /// <summary>
        /// Re-enables the eye hidden during demon setup, then relaxes the target.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            ((Component)BtlMode.TarChr.Value.bodyTfsData.otherTfsByName["__eye"]).gameObject.SetActive(true);
            return BtlMode.TarChr.Value.bodyActionData.RelaxCallback.Invoke(AnimationType.RlxIdle);
        }
    }

    [Serializable]
    internal sealed class RewardStepA : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal RewardStepA()
        {
        }

        /// <summary>
        /// Plays the teleport sound and shows the gold teleport effect on the ground under the
        /// target.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            SoundEffects.playGo("teleport");
            var no0 = BtlMode.TarChr.Value.bodyTfsData.rootTf.position.z;
            EffectPlayer.showOneObj("teleportGoldShow", new Vector3(0f, 0f, no0));
            return null;
        }
    }

    [Serializable]
    internal sealed class RewardStepB : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal RewardStepB()
        {
        }

        /// <summary>
        /// Drops the target to x 0, y 0 at its current z and applies inGoldMute. Elsewhere
        /// invincibleTime is set as Time.time plus a span, so the fixed 100 here is an absolute
        /// time; ShowGoldRingBody later sets it to -1.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            float num = 0f;
            float num2 = 0f;
            Vector3 position = BtlMode.TarChr.Value.bodyTfsData.rootTf.position;
            BtlMode.TarChr.Value.bodyTfsData.rootTf.position = new Vector3(num, num2, position.z);
            AniAction.inGoldMute(BtlMode.TarChr.Value);
            BtlMode.TarChr.Value.bodyStatData.invincibleTime = 100f;
            return null;
        }
    }

    [Serializable]
    internal sealed class RewardStepC : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal RewardStepC()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class TintFirstMaterial : OptimizedClosures.FSharpFunc<int, Material, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal TintFirstMaterial()
        {
        }

        /// <summary>
        /// Applied through Utils.iteri, so only the material at index 0 receives the dark red
        /// _FlatRimColor (0.33, 0, 0). Every other index is left unchanged.
        /// </summary>
        public override Unit Invoke(int i, Material x)
        {
            if (i == 0)
            {
                x.SetColor("_FlatRimColor", new Color(0.33f, 0f, 0f));
                return null;
            }
            return null;
        }
    }

    [Serializable]
    internal sealed class HideBodyStat : FSharpFunc<BodyStat, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal HideBodyStat()
        {
        }

        /// <summary>
        /// Used in exploration to set isShow to false on every stored BodyStat when the fight
        /// starts.
        /// </summary>
        public override Unit Invoke(BodyStat x)
        {
            x.isShow = false;
            return null;
        }
    }

    [Serializable]
    internal sealed class HasChrIndex : FSharpFunc<ChrPlus, bool>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal HasChrIndex()
        {
        }

        /// <summary>
        /// True when HpValue is zero or more, so an entry with zero HP still counts as a usable
        /// battle body here.
        /// </summary>
        public override bool Invoke(ChrPlus x)
        {
            return x.HpValue >= 0;
        }
    }

    [Serializable]
    internal sealed class ResetBattleState : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ResetBattleState()
        {
        }

        /// <summary>
        /// Final step of every intro. It restores input, sets Step to InFight, resets the crystal
        /// cooldown and zeroes BtlTime, so the battle clock starts after the intro. It then idles
        /// both bodies, enables the AI, re-links the pair and frames both in the camera.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            InputAuthMod.BackInput();
            BtlFlow.Step = StepIdx.InFight;
            BtlMode.CrystalCd.reset();
            DistanceLimits.BtlTime = 0f;
            BtlMode.TarChr.Value.bodyActionData.IdleCallback.Invoke(null);
            BtlMode.SelfChr.Value.bodyActionData.IdleCallback.Invoke(null);
            BtlMode.IsAi = true;
            BtlMode.setSelfTar();
            GameCam.updPos2(BtlMode.SelfChr.Value.bodyTfsData.rootTf, BtlMode.TarChr.Value.bodyTfsData.rootTf);
            return null;
        }
    }

    [Serializable]
    internal sealed class ShowBodyWithMusic : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ShowBodyWithMusic(FSharpFunc<Unit, Unit> f)
        {
            this.Continuation = f;
        }

        /// <summary>
        /// Goat intro ending: starts the music, then shows the body with a 0.5 delay argument
        /// before ResetBattleState runs.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            Music.play();
            HeroFightAniMod.showBody(0.5f, this.Continuation);
            return null;
        }
    }

    [Serializable]
    internal sealed class ShowBodyNoDelay : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ShowBodyNoDelay(FSharpFunc<Unit, Unit> f)
        {
            this.Continuation = f;
        }

        /// <summary>
        /// Demon intro ending: same as ShowBodyWithMusic but with a 0 delay argument.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            Music.play();
            HeroFightAniMod.showBody(0f, this.Continuation);
            return null;
        }
    }

    [Serializable]
    internal sealed class ShowGoldRingBody : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ShowGoldRingBody(FSharpFunc<Unit, Unit> f)
        {
            this.Continuation = f;
        }

        /// <summary>
        /// Gold-man intro ending: shows a gold ring at the target and clears the invincibility set
        /// by RewardStepB with -1, then shows the body like the goat path.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            Music.play();
            EffectPlayer.showOneObj("goldRing", BtlMode.TarChr.Value.bodyTfsData.rootTf.position);
            BtlMode.TarChr.Value.bodyStatData.invincibleTime = -1f;
            HeroFightAniMod.showBody(0.5f, this.Continuation);
            return null;
        }
    }

    [Serializable]
    internal sealed class TeleportNormalOssuary : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal TeleportNormalOssuary()
        {
        }

        /// <summary>
        /// Used before a fight when SaveData.btlChrs has no usable body and GameMode is 0.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            return BtlFlow.ToOssuary.Invoke(BackOssuaryStat.TeleportNormal);
        }
    }

    [Serializable]
    internal sealed class AddMeatBoneEyeHandler : FSharpFunc<string, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal AddMeatBoneEyeHandler()
        {
        }

        /// <summary>
        /// Records the target name's meat, bone and eye in the story-mode save. The tower variant
        /// below is chosen when GameMode is not 0.
        /// </summary>
        public override Unit Invoke(string tarName)
        {
            SaveDataFunc.addMeatBoneEye(tarName);
            return null;
        }
    }

    [Serializable]
    internal sealed class AddMeatBoneEyeTowerHandler : FSharpFunc<string, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal AddMeatBoneEyeTowerHandler()
        {
        }

        public override Unit Invoke(string tarName)
        {
            SaveDataFunc.addMeatBoneEyeTower(tarName);
            return null;
        }
    }

    [Serializable]
    internal sealed class AbsorbMeatHeroHandler : FSharpFunc<Tuple<bool, FSharpFunc<Unit, Unit>>, Unit>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool isDemon;
        [System.Diagnostics.DebuggerNonUserCode]
        internal AbsorbMeatHeroHandler(bool isDemon)
        {
            this.isDemon = isDemon;
        }

        /// <summary>
        /// Item1 tells whether the own body is dead, and Item2 is the callback to run after
        /// absorbing. Bosses construct this with isDemon false.
        /// </summary>
        public override Unit Invoke(Tuple<bool, FSharpFunc<Unit, Unit>> tupledArg)
        {
            bool isDead = tupledArg.Item1;
            FSharpFunc<Unit, Unit> next = tupledArg.Item2;
            HeroMod.absorbMeatHero(this.isDemon, isDead, next);
            return null;
        }
    }

    [Serializable]
    internal sealed class AbsorbMeatGoldHandler : FSharpFunc<Tuple<bool, FSharpFunc<Unit, Unit>>, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal AbsorbMeatGoldHandler()
        {
        }

        public override Unit Invoke(Tuple<bool, FSharpFunc<Unit, Unit>> tupledArg)
        {
            bool isDead = tupledArg.Item1;
            FSharpFunc<Unit, Unit> next = tupledArg.Item2;
            HeroMod.absorbMeatGold(isDead, next);
            return null;
        }
    }

    [Serializable]
    internal sealed class WinDemonWithDaggerHandler : FSharpFunc<Tuple<bool, FSharpFunc<Unit, Unit>>, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal WinDemonWithDaggerHandler()
        {
        }

        public override Unit Invoke(Tuple<bool, FSharpFunc<Unit, Unit>> tupledArg)
        {
            bool isDead = tupledArg.Item1;
            FSharpFunc<Unit, Unit> next = tupledArg.Item2;
            HeroMod.winDemonWithDagger<bool>(isDead, next);
            return null;
        }
    }

    [Serializable]
    internal sealed class WinDemonWithoutDaggerHandler : FSharpFunc<Tuple<bool, FSharpFunc<Unit, Unit>>, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal WinDemonWithoutDaggerHandler()
        {
        }

        public override Unit Invoke(Tuple<bool, FSharpFunc<Unit, Unit>> tupledArg)
        {
            bool isDead = tupledArg.Item1;
            FSharpFunc<Unit, Unit> next = tupledArg.Item2;
            HeroMod.winDemonWithoutDagger<bool>(isDead, next);
            return null;
        }
    }

    [Serializable]
    internal sealed class AbsorbMeatHeroByFlag : FSharpFunc<Tuple<bool, FSharpFunc<Unit, Unit>>, Unit>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool isDemon;
        [System.Diagnostics.DebuggerNonUserCode]
        internal AbsorbMeatHeroByFlag(bool isDemon)
        {
            this.isDemon = isDemon;
        }

        /// <summary>
        /// Does the same call as AbsorbMeatHeroHandler. The goat branch uses it with isDemon true
        /// when the current difficulty equals MaxDiffculty.
        /// </summary>
        public override Unit Invoke(Tuple<bool, FSharpFunc<Unit, Unit>> tupledArg)
        {
            bool isDead = tupledArg.Item1;
            FSharpFunc<Unit, Unit> next = tupledArg.Item2;
            HeroMod.absorbMeatHero(this.isDemon, isDead, next);
            return null;
        }
    }

    [Serializable]
    internal sealed class AbsorbMeatHandler : FSharpFunc<Tuple<bool, FSharpFunc<Unit, Unit>>, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal AbsorbMeatHandler()
        {
        }

        /// <summary>
        /// Used for the goat below the highest reached difficulty. AbsorbMeatFallbackHandler makes
        /// the same call for ordinary targets.
        /// </summary>
        public override Unit Invoke(Tuple<bool, FSharpFunc<Unit, Unit>> tupledArg)
        {
            bool isDead = tupledArg.Item1;
            FSharpFunc<Unit, Unit> next = tupledArg.Item2;
            HeroMod.absorbMeat(isDead, next);
            return null;
        }
    }

    [Serializable]
    internal sealed class AbsorbMeatFallbackHandler : FSharpFunc<Tuple<bool, FSharpFunc<Unit, Unit>>, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal AbsorbMeatFallbackHandler()
        {
        }

        public override Unit Invoke(Tuple<bool, FSharpFunc<Unit, Unit>> tupledArg)
        {
            bool isDead = tupledArg.Item1;
            FSharpFunc<Unit, Unit> next = tupledArg.Item2;
            HeroMod.absorbMeat(isDead, next);
            return null;
        }
    }

    [Serializable]
    internal sealed class BossDefeatedLookup : FSharpFunc<string, bool>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.Dictionary<string, bool> BossDefeated;
        [System.Diagnostics.DebuggerNonUserCode]
        internal BossDefeatedLookup(global::System.Collections.Generic.Dictionary<string, bool> d)
        {
            this.BossDefeated = d;
        }

        /// <summary>
        /// Maps a boss name to its entry in the defeated dictionary through Utils.dictGet.
        /// </summary>
        public override bool Invoke(string index)
        {
            return Utils.dictGet<string, bool>(this.BossDefeated, index);
        }
    }

    [Serializable]
    internal sealed class IdentityBoolFunc : FSharpFunc<bool, bool>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal IdentityBoolFunc()
        {
        }

        /// <summary>
        /// Passed to Utils.forall so the check is true only when every looked-up defeated flag is
        /// true.
        /// </summary>
        public override bool Invoke(bool x)
        {
            return Operators.Identity<bool>(x);
        }
    }

    [Serializable]
    internal sealed class ShowEndCredits : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ShowEndCredits()
        {
        }

        /// <summary>
        /// Continuation after beating the demon. GoldDaggerProc is read before RestartOnDemonEnd
        /// runs, so anything that callback changes cannot alter which credits are shown.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            bool isTrueEnd = SaveData.GoldDaggerProc == 3;
            BtlFlow.RestartOnDemonEnd.Invoke(null);
            if (isTrueEnd)
            {
                return BtlFlow.GameTrueEndCredits.Invoke(null);
            }
            return BtlFlow.GameEndCredits.Invoke(null);
        }
    }

    [Serializable]
    internal sealed class RestartAfterDefeat : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal RestartAfterDefeat()
        {
        }

        /// <summary>
        /// Last link of every non-demon chain after the target dies. It marks HasWork, restores
        /// input, restarts the hero task, returns Step to Exploration and stops the late-update
        /// checks.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            SaveData.HasWork = true;
            InputAuthMod.BackInput();
            HeroMod.reStartTask();
            BtlFlow.Step = StepIdx.Exploration;
            BtlFlow.LateUpdTask.flag = false;
            return null;
        }
    }

    [Serializable]
    internal sealed class OpenAtkPanelThen : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal OpenAtkPanelThen(FSharpFunc<Unit, Unit> f0)
        {
            this.Continuation = f0;
        }

        /// <summary>
        /// Story-mode chain for a win where the own body is still alive: open the attack panel,
        /// then run the stored continuation.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            return BtlFlow.OpenNewAtkPannel.Invoke(this.Continuation);
        }
    }

    [Serializable]
    internal sealed class OpenAtkPanelThenAlt : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal OpenAtkPanelThenAlt(FSharpFunc<Unit, Unit> f0)
        {
            this.Continuation = f0;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            return BtlFlow.OpenNewAtkPannel.Invoke(this.Continuation);
        }
    }

    [Serializable]
    internal sealed class GrayTowerAccountThen : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal GrayTowerAccountThen(FSharpFunc<Unit, Unit> f0)
        {
            this.Continuation = f0;
        }

        /// <summary>
        /// Tower-mode chain for a win with the own body alive: clear UI, turn the camera gray, open
        /// the tower account, then the attack panel, then the continuation.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            BtlFlow.ClearUi.Invoke(null);
            CamPaint.toGray();
            FSharpFunc<Unit, Unit> f = new BtlFlow.OpenAtkPanelThenAlt(this.Continuation);
            return BtlFlow.OpenTowerAccount.Invoke(f);
        }
    }

    [Serializable]
    internal sealed class ClearUiThenContinue : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ClearUiThenContinue(FSharpFunc<Unit, Unit> f0)
        {
            this.Continuation = f0;
        }

        /// <summary>
        /// Used for the goat when the own body died. NeedAuth is set to 0 only after the
        /// continuation has run.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            BtlFlow.ClearUi.Invoke(null);
            this.Continuation.Invoke(null);
            InputAuthMod.NeedAuth = 0;
            return null;
        }
    }

    [Serializable]
    internal sealed class ContinueThenOpenMeat : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ContinueThenOpenMeat(FSharpFunc<Unit, Unit> f0)
        {
            this.Continuation = f0;
        }

        /// <summary>
        /// The continuation runs before OpenMeat, so restart work happens before the meat menu
        /// opens.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            this.Continuation.Invoke(null);
            return BtlFlow.OpenMeat.Invoke(null);
        }
    }

    [Serializable]
    internal sealed class ContinueThenOpenMeatAlt : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal ContinueThenOpenMeatAlt(FSharpFunc<Unit, Unit> f0)
        {
            this.Continuation = f0;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            this.Continuation.Invoke(null);
            return BtlFlow.OpenMeat.Invoke(null);
        }
    }

    [Serializable]
    internal sealed class OpenTowerThenMeat : FSharpFunc<Unit, Unit>
    {
        public FSharpFunc<Unit, Unit> Continuation;
        [System.Diagnostics.DebuggerNonUserCode]
        internal OpenTowerThenMeat(FSharpFunc<Unit, Unit> f0)
        {
            this.Continuation = f0;
        }

        /// <summary>
        /// Tower mode with the own body dead: the tower account opens first, and its callback runs
        /// the continuation and then opens the meat menu.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            FSharpFunc<Unit, Unit> f = new BtlFlow.ContinueThenOpenMeatAlt(this.Continuation);
            return BtlFlow.OpenTowerAccount.Invoke(f);
        }
    }

    [Serializable]
    internal sealed class SelectBattleChr : FSharpFunc<int, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SelectBattleChr()
        {
        }

        /// <summary>
        /// Used with the index from TryFindIndex. It sets BtlChrIdx and rebuilds SelfChr for it;
        /// when no index is found it is never called.
        /// </summary>
        public override Unit Invoke(int x)
        {
            SaveData.BtlChrIdx = x;
            BtlMode.setSelfChr();
            return null;
        }
    }

    [Serializable]
    internal sealed class HasLowDifChr : FSharpFunc<ChrPlus, bool>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal HasLowDifChr()
        {
        }

        public override bool Invoke(ChrPlus x)
        {
            // A body is picked after a mutual kill only if HpValue is above 0 and DecompValue is
            // below 100.
            return x.HpValue > 0 && x.DecompValue < 100;
        }
    }

    [Serializable]
    internal sealed class HasLivingBody : FSharpFunc<BodyStat, bool>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal HasLivingBody()
        {
        }

        /// <summary>
        /// HasLivingBody and IsBodyAlive make the same test on the stored BodyStat hp.
        /// </summary>
        public override bool Invoke(BodyStat x)
        {
            return x.hp > 0;
        }
    }

    [Serializable]
    internal sealed class MatchesGift : FSharpFunc<BodyGift, bool>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public BodyGift Gift;
        [System.Diagnostics.DebuggerNonUserCode]
        internal MatchesGift(BodyGift x)
        {
            this.Gift = x;
        }

        /// <summary>
        /// Matches a gift by equality. FightStepTick uses it to look for Herb_Explosion in the
        /// dying body's gift list.
        /// </summary>
        public override bool Invoke(BodyGift y)
        {
            return this.Gift == y;
        }
    }

    [Serializable]
    internal sealed class IsBodyAlive : FSharpFunc<BodyStat, bool>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal IsBodyAlive()
        {
        }

        public override bool Invoke(BodyStat x)
        {
            return x.hp > 0;
        }
    }

    [Serializable]
    internal sealed class MatchesGiftAlt : FSharpFunc<BodyGift, bool>
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public BodyGift Gift;
        [System.Diagnostics.DebuggerNonUserCode]
        internal MatchesGiftAlt(BodyGift x)
        {
            this.Gift = x;
        }

        public override bool Invoke(BodyGift y)
        {
            return this.Gift == y;
        }
    }

    [Serializable]
    internal sealed class OpenMenuDelayed : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal OpenMenuDelayed()
        {
        }

        /// <summary>
        /// Scheduled one second after the current body dies with others alive. NeedAuth is set to
        /// 100 before the menu callback runs.
        /// </summary>
        public override Unit Invoke(Unit unitVar0)
        {
            InputAuthMod.NeedAuth = 100;
            return BtlFlow.OpenMenu.Invoke(null);
        }
    }

    /// <summary>
    /// Update-task body. startPosZ is the trigger z from startFightStepCheck, and flags gate the
    /// start and kill handling. Exploration waits for the hero to pass startPosZ. InFight runs
    /// cooldown checks and checks for deaths. Any other step does nothing.
    /// </summary>
    [Serializable]
    internal sealed class FightStepTick : FSharpFunc<Unit, Unit>
    {
        public float startPosZ;
        public Flags flags;
        [System.Diagnostics.DebuggerNonUserCode]
        internal FightStepTick(float startPosZ, Flags flags)
        {
            this.startPosZ = startPosZ;
            this.flags = flags;
        }

        public override Unit Invoke(Unit unitVar0)
        {
            int step = BtlFlow.Step;
            if (step != StepIdx.Exploration)
            {
                if (step != StepIdx.InFight)
                {
                    return null;
                }
                if (BtlFlow.EquipSkillCheckCd.isOver)
                {
                    BtlFlow.EquipSkillCheckCd.reset();
                    AniAction.setEquipSkill1(BtlMode.SelfChr.Value, BtlMode.TarChr.Value);
                }
                // When the target carries an element buff and DisBuffRange returns (range,
                // amount), the own body gains that element's buff if it is closer than range.
                if (BtlFlow.EnemyEleBuffCheckCd.isOver)
                {
                    BtlFlow.EnemyEleBuffCheckCd.reset();
                    FSharpOption<Element> tarBuff = DistanceLimits.TarChrBuff;
                    if (tarBuff != null)
                    {
                        Element element = tarBuff.Value;
                        FSharpOption<Tuple<float, float>> buffRange = EnemyEleBuffMod.DisBuffRange(element);
                        if (buffRange != null)
                        {
                            float amount = buffRange.Value.Item2;
                            float range = buffRange.Value.Item1;
                            if (Vector3.Distance(BtlMode.TarChr.Value.bodyTfsData.rootTf.position, BtlMode.SelfChr.Value.bodyTfsData.rootTf.position) < range)
                            {
                                Tuple<FSharpRef<float>, FSharpRef<float>> buffRefs = BtlMode.SelfChr.Value.bodyStatData.BuffMap[element];
                                FSharpRef<float> buffValue = buffRefs.Item1;
                                float def = DistanceLimits.elementDef(true);
                                float def2 = DistanceLimits.buffDef(def);
                                // The gain is amount × (1 − equipment BuffDef) ×
                                // buffDef(elementDef). For example, amount 10 with BuffDef 0.2 and
                                // a buffDef result of 0.5 adds 10 × 0.8 × 0.5 = 4 to the first ref
                                // of the pair.
                                Operators.op_ColonEquals<float>(buffValue, Operators.op_Dereference<float>(buffValue) + amount * (1f - DistanceLimits.equipAttr(true, Attr.BuffDef)) * def2);
                                BtlMode.SelfChr.Value.setEle(element, Operators.Ref<bool>(false), true);
                            }
                        }
                    }
                }
                // BtlTime grows only while Step is InFight. In tower mode it is later added to
                // TowerBtlTime truncated to whole seconds, so 83.7 adds 83.
                DistanceLimits.BtlTime = DistanceLimits.BtlTime + Time.deltaTime;
                // Target-killed branch. It runs only when flag index 1 is on.
                if (BtlMode.TarChr.Value.bodyStatData.hp <= 0 && this.flags.isOn(1))
                {
                    if (DistanceLimits.isGoldMan(BtlMode.TarChr.Value.name))
                    {
                        // Each gold-man kill adds 1 to GoldDaggerProc. At 3 the demon win takes
                        // the dagger path and ShowEndCredits shows the true-end credits.
                        SaveData.GoldDaggerProc = SaveData.GoldDaggerProc + 1;
                    }
                    // Achievements are sent only when PlatformIdx is 1 and this is not the demo. A
                    // goat kill above difficulty 0 uses "goat" followed by the difficulty, so
                    // difficulty 2 gives "goat2". At difficulty 0 the goat falls to the plain
                    // target name.
                    if (DistanceLimits.PlatformIdx == 1 && !DistanceLimits.IsDemo)
                    {
                        if (string.Equals(BtlMode.TarChr.Value.name, "goat") && SaveData.Difficulty > 0)
                        {
                            FSharpFunc<string, Unit> setAchieve = CSharpFunc.setAchieve;
                            string str = "goat";
                            int difficulty = SaveData.Difficulty;
                            object obj = difficulty;
                            // A boxed int is always IFormattable, so the invariant-culture branch
                            // is the one taken.
                            IFormattable formattable = obj as IFormattable;
                            string str2;
                            if (formattable != null)
                            {
                                str2 = formattable.ToString(null, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                str2 = obj.ToString();
                            }
                            setAchieve.Invoke(str + str2);
                        }
                        else
                        {
                            CSharpFunc.setAchieve.Invoke(BtlMode.TarChr.Value.name);
                        }
                    }
                    if (SaveData.GameMode == 1 && !DistanceLimits.IsDemo)
                    {
                        // Tower kills are recorded under the own body's name, not the target's.
                        SaveData.addTowerChrKilled(BtlMode.SelfChr.Value.name);
                    }
                    SaveData.WinCnt = SaveData.WinCnt + 1;
                    string name = BtlMode.TarChr.Value.name;
                    FSharpFunc<string, Unit> func;
                    if (SaveData.GameMode == 0)
                    {
                        func = new BtlFlow.AddMeatBoneEyeHandler();
                    }
                    else
                    {
                        func = new BtlFlow.AddMeatBoneEyeTowerHandler();
                    }
                    func.Invoke(name);
                    // Shuts the fight down: clear UI, stop input and AI, move to Other0 so the
                    // late task only checks positions, write crystals back through clean, stop the
                    // update task, drop the target AI and stop the music.
                    BtlFlow.ClearUi.Invoke(null);
                    InputAuthMod.stopInput();
                    BtlMode.IsAi = false;
                    BtlFlow.Step = StepIdx.Other0;
                    BtlFlow.clean();
                    BtlFlow.UpdTask.flag = false;
                    BtlMode.TarAi = null;
                    Music.stop();
                    BodyStat selfStat = BtlMode.SelfChr.Value.bodyStatData;
                    float balMax = BtlMode.SelfChr.Value.attr(Attr.BalMax);
                    // Balance is refilled to the BalMax attribute, truncated to int.
                    selfStat.bal = (int)balMax;
                    SaveDataFunc.addKilledChr(BtlMode.SelfChr.Value.bodyStatData, BtlMode.TarChr.Value.name);
                    if (SaveData.GameMode == 1)
                    {
                        SaveData.TowerBtlTime = SaveData.TowerBtlTime + (int)DistanceLimits.BtlTime;
                    }
                    AnimationType selfKind = BtlMode.SelfChr.Value.bodyStatData.CurrentAnimation.typeKind;
                    // An idle body switches to relaxed idle now. A body mid-action only has its
                    // default replaced with relaxed idle.
                    if (selfKind == AnimationType.Idle || selfKind == AnimationType.Idle1 || selfKind == AnimationType.Idle2)
                    {
                        BtlMode.SelfChr.Value.bodyActionData.RelaxCallback.Invoke(AnimationType.RlxIdle);
                    }
                    else
                    {
                        BtlMode.SelfChr.Value.bodyActionData.SetDefAnimationObjCallback.Invoke(AnimationType.RlxIdle);
                    }
                    if (string.Equals(BtlMode.TarChr.Value.name, "demon"))
                    {
                        // The defeated demon keeps an Action1 clip as its default instead of
                        // sleeping: index 1 when it faces right, 0 otherwise.
                        BtlMode.TarChr.Value.bodyStatData.defAniObj = BtlMode.TarChr.Value.aniClipsData.otherByType[AnimationType.Action1][(BtlMode.TarChr.Value.bodyStatData.FwdRightFlag ? 1 : 0)];
                    }
                    else
                    {
                        BtlMode.TarChr.Value.bodyActionData.SetDefAnimationObjCallback.Invoke(AnimationType.Sleep);
                    }
                    // The absorb handler is chosen by the first match in this order: boss, gold
                    // man, demon, goat, anything else.
                    bool isBoss = DistanceLimits.isBoss(BtlMode.TarChr.Value.name);
                    bool isTrue = string.Equals(BtlMode.TarChr.Value.name, "goat");
                    FSharpFunc<Tuple<bool, FSharpFunc<Unit, Unit>>, Unit> absorbFunc;
                    if (isBoss)
                    {
                        bool isDemon = false;
                        absorbFunc = new BtlFlow.AbsorbMeatHeroHandler(isDemon);
                    }
                    else if (DistanceLimits.isGoldMan(BtlMode.TarChr.Value.name))
                    {
                        absorbFunc = new BtlFlow.AbsorbMeatGoldHandler();
                    }
                    else if (string.Equals(BtlMode.TarChr.Value.name, "demon"))
                    {
                        if (SaveData.GoldDaggerProc == 3)
                        {
                            absorbFunc = new BtlFlow.WinDemonWithDaggerHandler();
                        }
                        else
                        {
                            absorbFunc = new BtlFlow.WinDemonWithoutDaggerHandler();
                        }
                    }
                    else if (isTrue)
                    {
                        if (SaveData.MaxDiffculty == SaveData.Difficulty)
                        {
                            bool isDemon = true;
                            absorbFunc = new BtlFlow.AbsorbMeatHeroByFlag(isDemon);
                        }
                        else
                        {
                            absorbFunc = new BtlFlow.AbsorbMeatHandler();
                        }
                    }
                    else
                    {
                        absorbFunc = new BtlFlow.AbsorbMeatFallbackHandler();
                    }
                    if (isBoss)
                    {
                        EffectPlayer.showOneObj("greenRing", BtlMode.TarChr.Value.bodyTfsData.rootTf.position);
                        SaveData.BossDefeatedDict[BtlMode.TarChr.Value.name] = true;
                        // The current difficulty's boss names from BossChrDict are combined with
                        // BossDefeatedLookup. When every flag is true, IsShowHall2 is set.
                        var myGet = Utils.op_BarGreaterGreater(DistanceLimits.BossChrDict[SaveData.Difficulty], new BtlFlow.BossDefeatedLookup(SaveData.BossDefeatedDict));
                        if (Utils.forall<bool>().Invoke(new BtlFlow.IdentityBoolFunc()).Invoke(myGet))
                        {
                            DistanceLimits.IsShowHall2 = true;
                        }
                    }
                    else if (isTrue)
                    {
                        EffectPlayer.showOneObj("redRing", BtlMode.TarChr.Value.bodyTfsData.rootTf.position);
                        // The assignment both sets IsShowEaEnd and keeps the result. MaxDiffculty
                        // rises by one only when the goat falls at the highest reached difficulty
                        // and that difficulty is not EaMaxDiff. For example, with EaMaxDiff 3 and
                        // both values at 1, it becomes 2.
                        bool isEaMax = (DistanceLimits.IsShowEaEnd = (SaveData.Difficulty == DistanceLimits.EaMaxDiff));
                        if (!isEaMax && SaveData.MaxDiffculty == SaveData.Difficulty)
                        {
                            SaveData.MaxDiffculty = SaveData.MaxDiffculty + 1;
                        }
                    }
                    FSharpFunc<Unit, Unit> endCredits = new BtlFlow.ShowEndCredits();
                    FSharpFunc<Unit, Unit> f;
                    FSharpFunc<Unit, Unit> restart = new BtlFlow.RestartAfterDefeat();
                    // Follow-up chain, all ending in RestartAfterDefeat. A non-goat win with the
                    // own body alive goes to the attack panel (mode 0) or the tower account (other
                    // modes). A goat win clears UI first only if the own body died. A non-goat win
                    // where both died restarts and then opens the meat menu.
                    if (!isTrue && BtlMode.SelfChr.Value.bodyStatData.hp > 0)
                    {
                        if (SaveData.GameMode == 0)
                        {
                            f = new BtlFlow.OpenAtkPanelThen(restart);
                        }
                        else
                        {
                            f = new BtlFlow.GrayTowerAccountThen(restart);
                        }
                    }
                    else if (isTrue)
                    {
                        if (BtlMode.SelfChr.Value.bodyStatData.hp <= 0)
                        {
                            f = new BtlFlow.ClearUiThenContinue(restart);
                        }
                        else
                        {
                            f = restart;
                        }
                    }
                    else if (SaveData.GameMode == 0)
                    {
                        f = new BtlFlow.ContinueThenOpenMeat(restart);
                    }
                    else
                    {
                        f = new BtlFlow.OpenTowerThenMeat(restart);
                    }
                    bool selfDead = BtlMode.SelfChr.Value.bodyStatData.hp <= 0;
                    FSharpFunc<Unit, Unit> next;
                    // For the demon the chain built above is replaced by the end credits.
                    if (string.Equals(BtlMode.TarChr.Value.name, "demon"))
                    {
                        next = endCredits;
                    }
                    else
                    {
                        next = f;
                    }
                    absorbFunc.Invoke(new Tuple<bool, FSharpFunc<Unit, Unit>>(selfDead, next));
                    // On a mutual kill the heartbeat effect turns on, and the first battle body
                    // with HpValue above 0 and DecompValue below 100 becomes current. If none
                    // qualifies, BtlChrIdx stays as it was.
                    if (BtlMode.SelfChr.Value.bodyStatData.hp <= 0)
                    {
                        EffectPlayer.HeartBeat.SetActive(true);
                        BtlFlow.SelectBattleChr selectChr = new BtlFlow.SelectBattleChr();
                        ChrPlus[] array = SaveData.btlChrs();
                        FSharpFunc<ChrPlus, bool> predicate = new BtlFlow.HasLowDifChr();
                        OptionModule.Iterate<int>(selectChr, SeqModule.TryFindIndex<ChrPlus>(predicate, array));
                        return null;
                    }
                    return null;
                }
                else
                {
                    // Own body dead while the target lives, and no stored body has hp above 0. A
                    // Herb_Explosion gift triggers explosion first. If the target survives, the
                    // flow leaves through teleportInBtl(true). Otherwise the target is put to
                    // sleep and Step is left unchanged on that path.
                    if (BtlMode.SelfChr.Value.bodyStatData.hp <= 0)
                    {
                        BodyStat[] bodyStats = SaveData.BodyStats;
                        bool hasLiving = Utils.exists<BodyStat>().Invoke(new BtlFlow.HasLivingBody()).Invoke(bodyStats);
                        if (!hasLiving)
                        {
                            Utils.forRecord("肉体爆炸");
                            InputAuthMod.stopInput();
                            BodyGift[] gifts = BtlMode.SelfChr.Value.bodyStatData.ChrPlusData.BodyGiftList;
                            FSharpFunc<FSharpFunc<BodyGift, bool>, FSharpFunc<BodyGift[], bool>> existsGift = Utils.exists<BodyGift>();
                            BodyGift atk = BodyGift.Herb_Explosion;
                            if (existsGift.Invoke(new BtlFlow.MatchesGift(atk)).Invoke(gifts))
                            {
                                BtlFlow.explosion();
                            }
                            if (BtlMode.TarChr.Value.bodyStatData.hp > 0)
                            {
                                BtlFlow.Step = StepIdx.Other0;
                                EffectPlayer.HeartBeat.SetActive(true);
                                BtlFlow.ClearUi.Invoke(null);
                                HeroMod.brownMeats0(true);
                                BtlFlow.teleportInBtl(true);
                                return null;
                            }
                            return BtlMode.TarChr.Value.bodyActionData.RelaxCallback.Invoke(AnimationType.Sleep);
                        }
                    }
                    // Own body dead but another stored body is alive. The same explosion check
                    // runs, then the fight pauses for a body change.
                    if (BtlMode.SelfChr.Value.bodyStatData.hp <= 0)
                    {
                        BodyStat[] bodyStats2 = SaveData.BodyStats;
                        bool hasAlive = Utils.exists<BodyStat>().Invoke(new BtlFlow.IsBodyAlive()).Invoke(bodyStats2);
                        if (hasAlive)
                        {
                            InputAuthMod.stopInput();
                            BodyGift[] gifts2 = BtlMode.SelfChr.Value.bodyStatData.ChrPlusData.BodyGiftList;
                            FSharpFunc<FSharpFunc<BodyGift, bool>, FSharpFunc<BodyGift[], bool>> existsGift2 = Utils.exists<BodyGift>();
                            BodyGift atk2 = BodyGift.Herb_Explosion;
                            if (existsGift2.Invoke(new BtlFlow.MatchesGiftAlt(atk2)).Invoke(gifts2))
                            {
                                BtlFlow.explosion();
                            }
                            if (BtlMode.TarChr.Value.bodyStatData.hp > 0)
                            {
                                // Step is set to Other0 and then to ChgBody within this call, so
                                // the late task only sees ChgBody and checks the target's position
                                // alone.
                                BtlFlow.Step = StepIdx.Other0;
                                BtlFlow.ClearUi.Invoke(null);
                                HeroMod.brownMeats0(true);
                                AnimationType tarKind = BtlMode.TarChr.Value.bodyStatData.CurrentAnimation.typeKind;
                                if (tarKind == AnimationType.Idle || tarKind == AnimationType.Idle1 || tarKind == AnimationType.Idle2)
                                {
                                    BtlMode.TarChr.Value.bodyActionData.RelaxCallback.Invoke(AnimationType.RlxIdle);
                                }
                                else
                                {
                                    BtlMode.TarChr.Value.bodyActionData.SetDefAnimationObjCallback.Invoke(AnimationType.RlxIdle);
                                }
                                BtlMode.IsAi = false;
                                EffectPlayer.HeartBeat.SetActive(true);
                                BtlFlow.Step = StepIdx.ChgBody;
                                // The menu opens after one second through OpenMenuDelayed, with
                                // the AI already off.
                                var t = Utils.excute<Task>(Utils.waitTask(1f, new BtlFlow.OpenMenuDelayed()));
                            }
                            else
                            {
                                return BtlMode.TarChr.Value.bodyActionData.RelaxCallback.Invoke(AnimationType.Sleep);
                            }
                        }
                    }
                    return null;
                }
            }
            else
            {
                Vector3 position = HeroMod.chr().bodyTfsData.rootTf.position;
                // Exploration: the fight starts once the hero's z passes startPosZ and flag index
                // 0 is on.
                if (position.z > this.startPosZ)
                {
                    bool isFirst = this.flags.isOn(0);
                    if (isFirst)
                    {
                        BodyStat[] bodyStats3 = SaveData.BodyStats;
                        // Every stored body is hidden, the UI cleared, input stopped and the hero
                        // task paused in an idle pose before the intro.
                        Utils.iter<BodyStat>().Invoke(new BtlFlow.HideBodyStat()).Invoke(bodyStats3);
                        BtlFlow.ClearUi.Invoke(null);
                        InputAuthMod.stopInput();
                        HeroMod.pauseTask();
                        HeroMod.PlayAnimation.Invoke(HeroAniTyp.Idle);
                        ChrPlus[] chrs = SaveData.btlChrs();
                        // With at least one usable battle body, the crystal count is loaded for
                        // this fight. Each intro ends by showing the body and running
                        // ResetBattleState. Without one, the hero teleports out safely instead.
                        bool hasChr = Utils.exists<ChrPlus>().Invoke(new BtlFlow.HasChrIndex()).Invoke(chrs);
                        if (hasChr)
                        {
                            int cur;
                            if (SaveData.GameMode == 0)
                            {
                                cur = SaveData.boxBaseRscCnt(BaseRsc.Crystal);
                            }
                            else
                            {
                                cur = SaveData.BaseRscDict[BaseRsc.Crystal];
                            }
                            BtlMode.Crystal = cur;
                            FSharpFunc<Unit, Unit> f2 = new BtlFlow.ResetBattleState();
                            bool isGoat = string.Equals(BtlMode.TarChr.Value.name, "goat");
                            if (isGoat)
                            {
                                // Goat, demon and gold-man intros are timelines of the matching
                                // times and functions arrays, with an empty third argument and a
                                // start value of 0.
                                Task t2 = Utils.excute<Task>(Utils.timeLineTask(BtlFlow.GoatTimes, BtlFlow.GoatFuncs, new Tuple<int, int, FSharpFunc<float, Unit>>[0], 0f, new BtlFlow.ShowBodyWithMusic(f2)));
                                return null;
                            }
                            bool isDemon = string.Equals(BtlMode.TarChr.Value.name, "demon");
                            if (isDemon)
                            {
                                Task t3 = Utils.excute<Task>(Utils.timeLineTask(BtlFlow.DemonTimes, BtlFlow.DemonFuncs, new Tuple<int, int, FSharpFunc<float, Unit>>[0], 0f, new BtlFlow.ShowBodyNoDelay(f2)));
                                return null;
                            }
                            bool isGoldMan = DistanceLimits.isGoldMan(BtlMode.TarChr.Value.name);
                            if (isGoldMan)
                            {
                                Task t4 = Utils.excute<Task>(Utils.timeLineTask(BtlFlow.GoldTimes, BtlFlow.GoldFuncs, new Tuple<int, int, FSharpFunc<float, Unit>>[0], 0f, new BtlFlow.ShowGoldRingBody(f2)));
                                return null;
                            }
                            else
                            {
                                // Ordinary targets have no timeline: music, a green ring at the
                                // target, then the body is shown with a 0.5 delay argument.
                                Music.play();
                                EffectPlayer.showOneObj("greenRing", BtlMode.TarChr.Value.bodyTfsData.rootTf.position);
                                HeroFightAniMod.showBody(0.5f, f2);
                            }
                        }
                        else
                        {
                            // Mode 0 goes to the ossuary with TeleportNormal, and any other mode
                            // calls Restart.
                            FSharpFunc<Unit, Unit> func8;
                            if (SaveData.GameMode == 0)
                            {
                                func8 = new BtlFlow.TeleportNormalOssuary();
                            }
                            else
                            {
                                func8 = BtlFlow.Restart;
                            }
                            FSharpFunc<Unit, Unit> f3 = func8;
                            HeroMod.teleportSafe(f3);
                        }
                        return null;
                    }
                }

                return null;
            }
        }
    }

    /// <summary>
    /// Late-update body chosen by Step. Exploration does nothing. InFight checks positions, then
    /// skills, checkAtk2 and chekAtk in both directions with the own body acting first. Other0 only
    /// checks both positions. ChgBody only checks the target's position.
    /// </summary>
    [Serializable]
    internal sealed class FightStepChecks : FSharpFunc<Unit, Unit>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal FightStepChecks()
        {
        }

        public override Unit Invoke(Unit unitVar0)
        {
            int step = BtlFlow.Step;
            if (step != StepIdx.Exploration)
            {
                if (step != StepIdx.InFight)
                {
                    if (step != StepIdx.Other0)
                    {
                        if (step == StepIdx.ChgBody)
                        {
                            AniAction.checkChrPos0(BtlMode.TarChr.Value);
                        }
                    }
                    else
                    {
                        AniAction.checkChrPos(BtlMode.SelfChr.Value, BtlMode.TarChr.Value);
                    }
                }
                else
                {
                    AniAction.checkChrPos(BtlMode.SelfChr.Value, BtlMode.TarChr.Value);
                    AniAction.checkSkill(BtlMode.SelfChr.Value, BtlMode.TarChr.Value);
                    AniAction.checkSkill(BtlMode.TarChr.Value, BtlMode.SelfChr.Value);
                    AniAction.checkAtk2(BtlMode.SelfChr.Value, BtlMode.TarChr.Value);
                    AniAction.checkAtk2(BtlMode.TarChr.Value, BtlMode.SelfChr.Value);
                    AniAction.chekAtk(BtlMode.SelfChr.Value, BtlMode.TarChr.Value);
                    AniAction.chekAtk(BtlMode.TarChr.Value, BtlMode.SelfChr.Value);
                }
            }
            return null;
        }
    }
}
