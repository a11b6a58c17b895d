using System;
using System.Linq;
using Microsoft.FSharp.Core;
using UnityEngine;
using Xunit;

namespace Pumpkin.Tests
{
    /// <summary>The battle: blows, parries, rolls, the enemy's answers, the body swap, the new attack.</summary>
    public class FightTests
    {
        internal static BodyStat Self => BtlMode.SelfChr.Value.bodyStatData;
        internal static BodyStat Tar => BtlMode.TarChr.Value.bodyStatData;
        internal static int Exceptions => PlayerLoop.LogLines.Count(l => l.StartsWith("Exception:"));

        /// <summary>
        /// Starts a fight from the test menu (which clears any fight going on) as the battle
        /// test's start button does: the fight tasks, the loading screen, then the room. Walks
        /// right until the fight opens and its HUD shows.
        /// </summary>
        internal static void StartFight(string enemy, params string[] bodies)
        {
            Game.ToTitle();
            TestMenuPannel.Open();
            // As the menu's battle test entry: the save seeded, eleven soul crystals in the bag.
            TestMenuPannel.IsOn = false;
            TestMenuPannel.baseInit();
            SaveData.BoxObjs.Clear();
            SaveData.BoxObjs.Add(Tuple.Create(BoxObj.NewBaseRscBox(BaseRsc.Crystal), 11));
            InputAuthMod.NeedAuth = 0;
            UiManager.closeOpened(); UiInputMod.stopAll(); BackMod.clear();
            var room = RoomObj.NewRoomBattle(enemy);
            LoadingFuncTest.excuteFightTasks("hall", room, bodies);
            LoadingPannel.runProcess(FSharpFunc<Unit, bool>.FromConverter(_ => LoadingFunc.isLoading()),
                FSharpFunc<Unit, Unit>.FromConverter(_ => { UiManager.closeOpened(); TimeScale.run(); CamPaint.toNormal(); ExplorationPannel.run(room); return null; }));
            Game.Until(() => !LoadingFunc.isLoading() && BtlFlow.Step == StepIdx.Exploration, 600);
            Game.Frames(30);
            for (var i = 0; i < 600 && BtlFlow.Step != StepIdx.InFight; i++) PlayerLoop.RunFrame(Game.FrameTime, Game.Right);
            Game.Until(() => UiManager.isOn("tarHp") && Self.canAction, 120);
            // The battle test's bodies come with random broken bones; at the last level a blow
            // can kill outright, so the body starts whole.
            Self.ChrPlusData.boneDmgLv = 0;
        }

        /// <summary>Waits until the enemy's blow (its check starts at 0.3 of the clip) is about to land.</summary>
        static void WaitForEnemyBlow(float progress) =>
            Game.Until(() => Tar.CurrentAnimation.typeKind == AniTyp.Atk && Tar.ProgressValue >= progress && Self.canAction, 3000);

        [Fact]
        public void APlayersBlowTakesTheHpTheRulesGiveAndTheHudShowsIt()
        {
            StartFight("knightA0", "knightSword");
            var before = Exceptions;
            // Without its AI the enemy stands still.
            BtlMode.TarAi = null;
            Game.Until(() => Tar.CurrentAnimation.typeKind != AniTyp.Atk && Self.canAction);
            var hp = Tar.hp;
            Game.Frames(1, Game.Confirm);
            Game.Until(() => Tar.hp != hp, 120);
            // A player's blow on an enemy: HP damage × the attack level's ratio × bash ×
            // the equipment's ratios × the defender's defence, cut to a whole number.
            var expected = (int)(BtlMode.SelfChr.Value.attr(Attr.HpDmg) * DistanceLimits.AtkAniLvDmg[Self.NormalAtkLevel]
                * (Self.BashFlag ? DistanceLimits.BashRatio : 1f) * DistanceLimits.equipAttr(true, Attr.HpDmgRatio)
                * DistanceLimits.equipAttr(true, Attr.HpBalDmgRatio) * DistanceLimits.dmgDef(DistanceLimits.equipAttr(false, Attr.HpDef)));
            Assert.Equal(expected, hp - Tar.hp);
            Game.Frames(2);
            Assert.Equal((float)Tar.hp / Tar.ChrPlusData.HpMaxValue, UiManager.PannelObjDict["tarHp"].TextByName["hpImg"].img.fillAmount, 3);
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void AParryInTimeStaggersTheAttackerAndARollSlipsTheBlow()
        {
            StartFight("knightA0", "knightSword");
            var before = Exceptions;
            // The parry pressed a few frames before the blow lands meets it early in the stance.
            WaitForEnemyBlow(0.2f);
            var hp = Self.hp;
            var bal = Tar.BalCount;
            var stagger = Math.Max(5f, BtlMode.SelfChr.Value.attr(Attr.ParryEft)
                - BtlMode.TarChr.Value.attr(Attr.AtkStability) * DistanceLimits.equipAttr(false, Attr.AtkStability));
            Game.Frames(1, Game.Back);
            Game.Until(() => Tar.BalCount != bal || Self.hp != hp, 60);
            Assert.Equal(AniTyp.Parry, Self.CurrentAnimation.typeKind);
            Assert.Equal(hp, Self.hp);
            Assert.Equal(bal - (int)stagger, Tar.BalCount);
            // A roll started just before the blow lands carries the fighter through it.
            WaitForEnemyBlow(0.24f);
            hp = Self.hp;
            var blow = Tar.CurrentAnimation;
            Game.Frames(2, KeyCode.L);
            Assert.Contains(Self.CurrentAnimation.typeKind, new[] { AniTyp.RollLeft, AniTyp.RollRight });
            Game.Until(() => Tar.CurrentAnimation != blow || Tar.ProgressValue > 0.5f, 120);
            Assert.Equal(hp, Self.hp);
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void ASidestepAsTheStabComesSlipsItAndOnePressedAsItLandsIsTooLate()
        {
            StartFight("knightA0", "knightSword");
            var before = Exceptions;
            // Pressed as the enemy's stab comes, the step is out of its way for the whole check.
            WaitForEnemyBlow(0.22f);
            var hp = Self.hp;
            var blow = Tar.CurrentAnimation;
            Game.Frames(2, KeyCode.U);
            Assert.Contains(Self.CurrentAnimation.typeKind, new[] { AniTyp.StepLeft, AniTyp.StepRight });
            Game.Until(() => Tar.CurrentAnimation != blow || Tar.ProgressValue > 0.5f, 120);
            Assert.Equal(hp, Self.hp);
            // Pressed a frame before the next blow lands, the step has not started when it does.
            Game.Until(() => Tar.CurrentAnimation.typeKind != AniTyp.Atk, 300);
            WaitForEnemyBlow(0.27f);
            hp = Self.hp;
            Game.Frames(3, KeyCode.U);
            Assert.True(Self.hp < hp);
            Assert.Equal(before, Exceptions);
        }

        /// <summary>Neither fighter busy, and the enemy's AI past its opening wait.</summary>
        static bool EnemyIsReady() => BtlMode.TarAi.Value.fstTime <= 0f && Tar.canAction && Self.canAction
            && Tar.CurrentAnimation.typeKind != AniTyp.Atk && Tar.CurrentAnimation.typeKind != AniTyp.Parry;

        [Fact]
        public void TheEnemyAnswersABlowWithTheParryOrDodgeItsAiIsToldToChoose()
        {
            StartFight("knightA0", "knightSword");
            var before = Exceptions;
            try
            {
                // Told to parry perfectly, the enemy meets the blow in its parry stance, takes
                // nothing and staggers the player by its parry effect (times the AI's ratio).
                DistanceLimits.MustPerfectParry = true;
                Game.Until(EnemyIsReady, 600);
                var hp = Tar.hp;
                var bal = Self.BalCount;
                var stagger = Math.Max(5f, BtlMode.TarChr.Value.attr(Attr.ParryEft) * DistanceLimits.aiParryEftRatio()
                    - BtlMode.SelfChr.Value.attr(Attr.AtkStability) * DistanceLimits.equipAttr(true, Attr.AtkStability));
                Game.Frames(1, Game.Confirm);
                Game.Until(() => Self.BalCount < bal || Tar.hp != hp, 120);
                Assert.Equal(AniTyp.Parry, Tar.CurrentAnimation.typeKind);
                Assert.Equal(hp, Tar.hp);
                Assert.Equal(bal - (int)stagger, Self.BalCount);
                // Told to dodge, it rolls or steps out of the blow (unless it was already
                // swinging itself; then the next blow is tried).
                DistanceLimits.MustPerfectParry = false;
                DistanceLimits.MustDge = true;
                var dodges = new[] { AniTyp.RollLeft, AniTyp.RollRight, AniTyp.RollBwd, AniTyp.StepLeft, AniTyp.StepRight };
                var answers = new System.Collections.Generic.HashSet<AniTyp>();
                for (var tries = 0; tries < 5 && !answers.Overlaps(dodges); tries++)
                {
                    Game.Until(EnemyIsReady, 600);
                    hp = Tar.hp;
                    Game.Frames(2, Game.Confirm);
                    var blow = Self.CurrentAnimation;
                    answers.Clear();
                    for (var i = 0; i < 120 && Self.CurrentAnimation == blow && Self.ProgressValue <= 0.5f; i++) { Game.Frames(1); answers.Add(Tar.CurrentAnimation.typeKind); }
                }
                Assert.True(answers.Overlaps(dodges));
                Assert.Equal(hp, Tar.hp);
            }
            finally { DistanceLimits.MustPerfectParry = false; DistanceLimits.MustDge = false; }
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void WhenTheBodyFallsThePlayerTakesUpAnotherAndFightsOn()
        {
            StartFight("knightA0", "knightSword", "scout");
            var before = Exceptions;
            // The test build's debug key N leaves the body one HP; the next blow fells it.
            Game.Frames(1, KeyCode.N);
            Main.testUpdf();
            Assert.Equal(1, Self.hp);
            Game.Until(() => Self.hp <= 0, 3000);
            // The menu opens on the bodies; the fallen one can't be chosen, the next one can.
            Game.Until(() => BtlFlow.Step == StepIdx.ChgBody && ExplorationPannel.IsMenuOn, 600);
            Game.Press(Game.Right, 10);
            Assert.Equal(1, ChrPannel.ChrIdx.ValueStore);
            Game.Press(Game.Confirm, 30);
            Assert.Equal(StepIdx.InFight, BtlFlow.Step);
            Assert.Equal("scout", BtlMode.SelfChr.Value.name);
            Assert.Equal(Self.ChrPlusData.HpMaxValue, Self.hp);
            Assert.True(SaveData.BodyStats[0].hp <= 0);
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void AnEmergencyTeleportEndsTheFightAndTakesTheBodiesHome()
        {
            StartFight("knightA0", "knightSword");
            var before = Exceptions;
            var days = SaveData.DayCnt;
            // In a fight the menu opens on the emergency teleport; holding A takes it.
            Game.Press(Game.Menu, 10);
            Assert.Contains("D_紧急传送2", Game.Text("teleport", "text"));
            for (var i = 0; i < 90 && ExplorationPannel.IsMenuOn; i++) PlayerLoop.RunFrame(Game.FrameTime, Game.Confirm);
            Game.Frames(30);
            Assert.Equal(AniTyp.Sleep, Self.CurrentAnimation.typeKind);
            Assert.False(BtlMode.IsAi);
            // Home in the hall a day has passed, and the account of the trip opens.
            Game.Until(() => BtlMode.SelfChr == null && UiManager.isOn("bottomBtn"), 1800);
            Assert.Equal(days - 1, SaveData.DayCnt);
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void AWinOffersANewAttackThatTakesTheSlotItIsShownFor()
        {
            // A knight with a sword, whose own attacks are the plainest.
            StartFight("graveyardKeeper", "knightSword");
            var before = Exceptions;
            BtlMode.TarAi = null;
            // Debug key S leaves the enemy one HP, so the next blow wins the fight.
            Game.Frames(1, KeyCode.S);
            Main.testUpdf();
            Assert.Equal(1, Tar.hp);
            for (var i = 0; i < 10 && Tar.hp > 0; i++) Game.Press(Game.Confirm, 40);
            var atks = SaveData.btlChrs()[SaveData.BtlChrIdx].AttackList;
            var old = atks.ToArray();
            Game.Until(() => UiManager.isOn("newAtkOther"), 600);
            Assert.Equal(before, Exceptions);
            // Right picks the new attack; holding A takes it.
            Game.Press(Game.Right, 10);
            Assert.Equal(1, NewAtkPannel.Idx.ValueStore);
            for (var i = 0; i < 90 && UiManager.isOn("newAtkOther"); i++) PlayerLoop.RunFrame(Game.FrameTime, Game.Confirm);
            Assert.False(UiManager.isOn("newAtkOther"));
            Assert.Single(Enumerable.Range(0, atks.Length).Where(i => !atks[i].Equals(old[i])));
        }

        [Fact]
        public void EveryBodyHasANewAttackToOfferWinAfterWin()
        {
            Game.Boot();
            // The attack offered is one that the body holds in no slot, nor as its inspired
            // attack; after it is taken there is another.
            foreach (var name in DistanceLimits.GiftCntDict.Keys)
            {
                var body = SaveDataFunc.chrPlus(name, new BodyGift[0]);
                for (var win = 0; win < 2; win++)
                {
                    var atk = SaveDataFunc.newAtkAni(body);
                    Assert.DoesNotContain(body.AttackList, x => x.Item1.Equals(atk));
                    Assert.NotEqual(body.InspireAttack, atk.Item1);
                    body.AttackList[win] = Tuple.Create(atk, 0);
                }
            }
        }

        [Fact]
        public void ASoulAttackThatIsASkillCastsItAndTheSkillTakesItsOwnPower()
        {
            // The scout's soul attack is a slash with the skill 后撤斩.
            StartFight("knightA0", "scout");
            var before = Exceptions;
            BtlMode.TarAi = null;
            Game.Until(() => BtlMode.CrystalCd.isOver && Self.canAction, 900);
            var hp = Tar.hp;
            Game.Frames(2, KeyCode.I);
            Assert.Equal("后撤斩", Self.atkName.Item2.Value);
            Game.Until(() => Tar.hp != hp, 120);
            // A skill's blow is its power times the attack level's ratio, whatever the
            // attacker's HP damage or the defender's defence.
            Assert.Equal((int)(DistanceLimits.SkillDataDict["后撤斩"].magicValue * DistanceLimits.AtkAniLvDmg[Self.MagicAtkLevel]), hp - Tar.hp);
            Assert.True(SkillMod.SkillGoDict["后撤斩"].all.Any(x => x.root.gameObject.activeSelf));
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void AToughBodyKnockedOffBalanceInItsToughWindowAwakensWithItsToughnessSkill()
        {
            StartFight("knightA0", "knightSword");
            var before = Exceptions;
            BtlMode.TarAi = null;
            // The body's tough roll came up and its balance is broken.
            Self.toughTime = FSharpOption<float>.Some(Time.time);
            Self.bal = 0;
            Self.stunTime = Time.time + DistanceLimits.Params[5];
            Game.Frames(2);
            Assert.Equal("坚韧", Self.atkName.Item2.Value);
            Assert.Equal((int)BtlMode.SelfChr.Value.attr(Attr.BalMax), Self.BalCount);
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void AStepIsPlayedAtTheFightersMoveSpeed()
        {
            StartFight("knightA0", "knightSword");
            var before = Exceptions;
            BtlMode.TarAi = null;
            // With the key it faces, Space steps forward; alone, it steps back.
            foreach (var (keys, step) in new[] { (new[] { Game.Right, KeyCode.Space }, AniTyp.StepFwd), (new[] { KeyCode.Space }, AniTyp.StepBwd) })
            {
                Game.Until(() => Self.canAction && Self.CurrentAnimation.typeKind == AniTyp.Idle, 300);
                Game.Frames(2, keys);
                Assert.Equal(step, Self.CurrentAnimation.typeKind);
                Assert.Equal(BtlMode.SelfChr.Value.attr(Attr.MoveSpd), BtlMode.SelfChr.Value.antrData.Speed.Invoke(Self.CurrentAnimation.mainClip), 4);
            }
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void ASoulAttackSpendsCrystalsAndIsRefusedWhileItCoolsDown()
        {
            StartFight("knightSword", "knightA0");
            var before = Exceptions;
            BtlMode.TarAi = null;
            Assert.Equal(11, BtlMode.Crystal);
            // The cooldown starts with the fight: I is refused with an alert and costs nothing.
            Game.Press(KeyCode.I, 2);
            Assert.Equal(Lang.text("冷却中"), Game.Text("smallMidInfo", "text"));
            Assert.Equal(11, BtlMode.Crystal);
            Assert.NotEqual(AniTyp.Atk, Self.CurrentAnimation.typeKind);
            Game.Until(() => BtlMode.CrystalCd.isOver && Self.canAction, 900);
            Game.Frames(2, KeyCode.I);
            Assert.Equal(AniTyp.Atk, Self.CurrentAnimation.typeKind);
            Assert.True(Self.CrystalFlag);
            Assert.Equal(11 - BtlMode.NeedCrystal, BtlMode.Crystal);
            Game.Frames(1);
            Assert.Equal(BtlMode.NeedCrystal + "/" + BtlMode.Crystal, Game.Text("crystal", "cnt"));
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void TheNewGamesFirstFightTeachesAttacksThenStepsThenRolls()
        {
            Game.ToTitle();
            var before = Exceptions;
            FileInfoUi.crudNewFile(SaveData.FileIdx);
            FileInfoUi.Start.Invoke(null);
            Game.Until(() => UiManager.isOn("mapInfo"), 600);
            // Through the first room's door into the second, where the first fight waits.
            for (var i = 0; i < 2400 && BtlFlow.Step != StepIdx.InFight; i++)
                PlayerLoop.RunFrame(Game.FrameTime, OtherScene.isFaceDoor() && i % 2 == 0 ? Game.Confirm : Game.Right);
            Game.Until(() => UiManager.isOn("tutBg") && Self.canAction && TutInFightPannel.Cd.isOver, 240);
            string Count() => UiManager.GridObjDict["tut"].activeArr[0].Item2["num"].text.text;
            // The free lesson counts five attacks, then asks for steps back and dashes.
            Assert.Equal((FightTutTyp.Free, 0), (SaveData.FightTut.Value, SaveData.FightTutIdx));
            for (var n = 1; n <= 5; n++)
            {
                Game.Press(Game.Confirm, 50);
                Assert.Equal(n < 5 ? n + "/5" : "√", Count());
            }
            Game.Until(() => UiManager.isOn("tut0"), 240);
            Assert.Equal((FightTutTyp.Free, 1), (SaveData.FightTut.Value, SaveData.FightTutIdx));
            Assert.Contains("T_Free1", Game.Text("tut0", "text"));
            Game.Press(Game.Back, 30);
            // Space steps back; with the key the fighter faces, it dashes forward. A step taken
            // while the last one still plays would chain into a roll, so each waits for rest.
            foreach (var keys in new[] { new[] { KeyCode.Space }, new[] { KeyCode.Space }, new[] { Game.Right, KeyCode.Space }, new[] { Game.Right, KeyCode.Space } })
            {
                Game.Until(() => Self.canAction && Self.CurrentAnimation.typeKind != AniTyp.StepBwd && Self.CurrentAnimation.typeKind != AniTyp.StepFwd, 240);
                Game.Frames(1, keys);
                Game.Frames(10);
            }
            Game.Until(() => UiManager.isOn("tut0"), 240);
            Assert.Equal((FightTutTyp.Roll, 0), (SaveData.FightTut.Value, SaveData.FightTutIdx));
            Assert.Contains("T_Roll", Game.Text("tut0", "text"));
            Assert.Equal(before, Exceptions);
        }

        [Fact]
        public void TheTestMenusBattleTestStartsTheChosenFightWhereTheDebugKeysWork()
        {
            Game.ToTitle();
            var before = Exceptions;
            // The test build's start: its menu, whose third entry is the battle test.
            TestMenuPannel.run();
            Game.Press(Game.Down);
            Game.Press(Game.Down);
            Game.Press(Game.Confirm);
            Assert.Equal("Choose your corpses", Game.Text("fightTestTitle", "text"));
            // A picks a body (one whose win offers a new attack: it has more attacks than it
            // holds), X goes on to the areas (A picks the first), then to the rooms, where Right
            // moves from the empty room to a fight with the first character.
            var body = "graveyardKeeper";
            var at = Array.IndexOf(TestFightSelPannel.AllCanUseChrs, body);
            for (var i = 0; i < at / TestFightSelPannel.Column; i++) Game.Press(Game.Down);
            for (var i = 0; i < at % TestFightSelPannel.Column; i++) Game.Press(Game.Right);
            Game.Press(Game.Confirm);
            Assert.Equal(new[] { body }, TestFightSelPannel.SelfChrNames);
            var enemy = TestFightSelPannel.AllCanUseChrs[0];
            Game.Press(KeyCode.L);
            Game.Press(Game.Confirm);
            Game.Press(KeyCode.L);
            Game.Press(Game.Right);
            Game.Press(Game.Confirm);
            Assert.Equal(enemy, ((RoomObj.RoomBattle)TestFightSelPannel.RoomObj).item);
            Game.Press(KeyCode.L);
            Game.Until(() => !LoadingFunc.isLoading() && UiManager.isOn("mapInfo"), 600);
            for (var i = 0; i < 600 && BtlFlow.Step != StepIdx.InFight; i++) PlayerLoop.RunFrame(Game.FrameTime, Game.Right);
            Assert.Equal((body, enemy, DistanceLimits.Scenes[0]), (BtlMode.SelfChr.Value.name, BtlMode.TarChr.Value.name, SaveData.Maps[0].mapName));
            // Main.testUpdf's keys: W and Q take and give 50 HP, Z leaves the enemy one balance.
            Self.ChrPlusData.boneDmgLv = 0;
            var hp = Self.hp;
            Game.Frames(1, KeyCode.W);
            Main.testUpdf();
            Assert.Equal(hp - 50, Self.hp);
            Game.Frames(1, KeyCode.Q);
            Main.testUpdf();
            Assert.Equal(hp, Self.hp);
            Game.Frames(1, KeyCode.Z);
            Main.testUpdf();
            Assert.Equal(1, Tar.BalCount);
            // The menu's own F4 fells the enemy: the fight is won and a new attack offered.
            Game.Press(KeyCode.F4);
            Assert.True(Tar.hp <= 0);
            Assert.Equal(StepIdx.Other0, BtlFlow.Step);
            Game.Until(() => UiManager.isOn("newAtkOther"), 600);
            Assert.Equal(before, Exceptions);
            for (var i = 0; i < 90 && UiManager.isOn("newAtkOther"); i++) PlayerLoop.RunFrame(Game.FrameTime, Game.Confirm);
        }

        [Fact]
        public void TheTrailerStandsTheCourtsCastInARowAndAGlidesTheCamera()
        {
            // The trailer's scene has no game in it: the game's own start (its second resolution
            // pass, two seconds in, reads the Canvas) is let finish first.
            Game.ToTitle();
            Game.Frames(130);
            var before = Exceptions;
            var hidden = new[] { "Canvas", "Canvas2", "__UiCam" }.Select(GameObject.Find).ToArray();
            var cam = GameObject.Find("__Cam").transform;
            try
            {
                // As the start component runs it in the trailer's scene.
                Trailer.Run();
                Assert.All(hidden, go => Assert.False(go.activeSelf));
                // The cast comes in after two seconds and takes its places a second later.
                Game.Frames(200);
                foreach (var (name, z, yaw, _) in Trailer.DataDict["court"].Item2)
                {
                    var chr = GameObject.Find(name).transform;
                    Assert.Equal(new Vector3(0f, 0f, z), chr.position);
                    Assert.Equal(yaw, chr.eulerAngles.y, 3);
                    Assert.Equal(name == "inquisitor" ? 1.131f : 1f, chr.localScale.x, 3);
                }
                // A starts the glide, Params[0] a second along z; A again puts the camera at z 4.
                var z0 = cam.position.z;
                Game.Frames(61, KeyCode.A);
                Assert.Equal(z0 + Trailer.Params[0] * 61 * Game.FrameTime, cam.position.z, 3);
                Game.Frames(1, KeyCode.A);
                Assert.Equal(4f, cam.position.z);
                Assert.Equal(before, Exceptions);
            }
            finally
            {
                foreach (var go in hidden) go.SetActive(true);
                foreach (var t in TaskMgrMod.TaskLateUpd.tasks.Where(t => t.updateFunc is Trailer.CameraFollower)) t.flag = false;
                foreach (var (name, _, _, _) in Trailer.DataDict["court"].Item2) UnityEngine.Object.Destroy(GameObject.Find(name));
                UnityEngine.Object.Destroy(Trailer.RoomRoot);
                UnityEngine.Object.Destroy(Trailer.RoomProp);
            }
        }
    }
}
