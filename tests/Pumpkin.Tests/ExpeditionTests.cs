using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Pumpkin.Tests
{
    /// <summary>Area select and bag, rooms, doors, boxes and events, the way home, game over and the endings.</summary>
    public class ExpeditionTests
    {
        /// <summary>
        /// A new game started from the title, past its first fight and its tips, with one body
        /// chosen for the expedition, in the ossuary.
        /// </summary>
        static ChrPlus NewGame()
        {
            Game.ToTitle();
            // A challenge is left for the main menu, as the system menu leaves it.
            SaveData.GameMode = 0;
            FileInfoUi.crudNewFile(SaveData.FileIdx);
            SaveData.FightTut = null;
            foreach (var tut in SaveData.OtherTutDict.Keys.ToArray()) SaveData.OtherTutDict[tut] = false;
            var body = SaveDataFunc.chrPlus("knightA0", new BodyGift[0]);
            body.isBtl = true;
            SaveData.ChrPluss.Add(body);
            FileInfoUi.Start.Invoke(null);
            Game.Until(() => UiManager.isOn("rscBg"), 600);
            return body;
        }

        static Tuple<BoxObj, int> Rsc(BaseRsc rsc, int cnt) => Tuple.Create(BoxObj.NewBaseRscBox(rsc), cnt);

        /// <summary>
        /// The first area gets the given rooms; at the ossuary's door the area select opens, its
        /// start button opens the bag, Enter sets out.
        /// </summary>
        static void SetOut(params RoomObj[] rooms)
        {
            var map = SaveData.Maps[0];
            SaveData.Maps[0] = new MapInfo(map.eyeFlags, map.mapName, map.level, rooms);
            ToAreaSelect();
            Game.Press(Game.Confirm);
            Game.Press(KeyCode.Return);
            Game.Until(() => UiManager.isOn("mapInfo"), 600);
        }

        static void ToAreaSelect()
        {
            Walk(() => OssuaryScene.curObjStr.Invoke(null) == "选择区域");
            Game.Press(Game.Confirm);
            Assert.True(UiManager.isOn("bigPhoto"));
        }

        /// <summary>Holds D (walk towards the door) until the condition holds.</summary>
        static void Walk(Func<bool> until)
        {
            for (var i = 0; i < 1200 && !until(); i++) PlayerLoop.RunFrame(Game.FrameTime, KeyCode.D);
            Assert.True(until());
            Game.Frames(5);
        }

        static void NoNewException(int mark) =>
            Assert.DoesNotContain(PlayerLoop.LogLines.Skip(mark), l => l.StartsWith("Exception:"));

        /// <summary>
        /// Walks into the room's fight and wins it: without its AI the enemy stands, debug key S
        /// leaves it one HP, and blows fell it.
        /// </summary>
        static void WinTheFight()
        {
            Walk(() => BtlFlow.Step == StepIdx.InFight);
            BtlMode.TarAi = null;
            Game.Until(() => UiManager.isOn("tarHp") && FightTests.Self.canAction);
            Game.Frames(1, KeyCode.S);
            Main.testUpdf();
            for (var i = 0; i < 10 && FightTests.Tar.hp > 0; i++) Game.Press(Game.Confirm, 40);
        }

        [Fact]
        public void ABattleRoomIsFoughtWhenEnteredAndAfterTheWinItsRemainsOpenAndTheDoorLeadsOn()
        {
            NewGame();
            var mark = PlayerLoop.LogLines.Count;
            SetOut(RoomObj.NewRoomBattle("zombieHammer"), RoomObj.NewRoomEvt(GameEvent.Fountain));
            WinTheFight();
            // A new attack is offered; holding A takes it. Then the remains open, with the
            // enemy's bones, and what is taken (A, once let go) goes into the bag.
            Game.Until(() => UiManager.isOn("newAtkOther"), 600);
            for (var i = 0; i < 90 && UiManager.isOn("newAtkOther"); i++) PlayerLoop.RunFrame(Game.FrameTime, Game.Confirm);
            Game.Until(() => UiManager.isOn("sideItems"));
            Game.Frames(5);
            Assert.Contains(SaveData.OutBoxObjs, x => x.Item1.Equals(BoxObj.NewBone("zombieHammer")));
            var first = SaveData.OutBoxObjs[0];
            Game.Press(Game.Confirm);
            Assert.Equal(new[] { first }, SaveData.BoxObjs);
            Game.Press(Game.Back);
            Walk(OtherScene.isFaceDoor);
            Game.Press(Game.Confirm);
            Game.Until(() => SaveData.RoomIdx == 1 && UiManager.isOn("mapInfo"));
            NoNewException(mark);
        }

        [Fact]
        public void FromTheFourthDifficultyOneBattleRoomsEnemyCarriesAnElementBuff()
        {
            NewGame();
            SaveData.Difficulty = DistanceLimits.Scout2Diff;
            var mark = PlayerLoop.LogLines.Count;
            // The area's only battle room is the one; its enemy takes an element of its row.
            SetOut(RoomObj.NewRoomBattle("inquisitor"));
            Assert.Equal(0, SaveData.EnemyEleBuffRoomIdx);
            Walk(() => BtlFlow.Step == StepIdx.InFight);
            Assert.Contains(DistanceLimits.TarChrBuff.Value, EnemyEleBuffMod.ChrDict["inquisitor"].Item1.arr);
            NoNewException(mark);
        }

        [Fact]
        public void TheAreaSelectOpensTheBagAndWhatIsPackedLeavesTheStockWhenTheExpeditionSetsOut()
        {
            var body = NewGame();
            var mark = PlayerLoop.LogLines.Count;
            // With no body chosen the start button only warns.
            body.isBtl = false;
            ToAreaSelect();
            Game.Press(Game.Confirm);
            Assert.False(UiManager.isOn("sideItems"));
            Game.Press(Game.Back);
            body.isBtl = true;
            foreach (var rsc in BoxPannel.BaseCanOutRsc) SaveData.BaseRscDict[rsc] = 0;
            SaveData.BaseRscDict[BaseRsc.Crystal] = 3;
            SaveData.BaseRscDict[BaseRsc.Key] = 2;
            var map = SaveData.Maps[0];
            SaveData.Maps[0] = new MapInfo(map.eyeFlags, map.mapName, map.level, new[] { RoomObj.NewRoomEvt(GameEvent.Fountain) });
            ToAreaSelect();
            Game.Press(Game.Confirm);
            Assert.True(UiManager.isOn("sideItems"));
            // The ossuary's stock lies beside the bag; one key at a time goes in.
            Assert.Equal(new[] { Rsc(BaseRsc.Crystal, 3), Rsc(BaseRsc.Key, 2) }, SaveData.OutBoxObjs);
            Game.Press(Game.Right);
            Game.Press(Game.Confirm);
            Assert.Equal(new[] { Rsc(BaseRsc.Key, 1) }, SaveData.BoxObjs);
            Game.Press(KeyCode.Return);
            Game.Until(() => UiManager.isOn("mapInfo"), 600);
            Assert.Equal(1, SaveData.BaseRscDict[BaseRsc.Key]);
            Assert.Equal(new[] { Rsc(BaseRsc.Key, 1) }, SaveData.BoxObjs);
            Assert.Equal(0, SaveData.RoomIdx);
            Assert.Equal(StepIdx.Exploration, BtlFlow.Step);
            NoNewException(mark);
        }

        [Fact]
        public void ABoxOpensWithAKeyFromTheBagOrByForceAndWhatIsInItCanGoIntoTheBag()
        {
            NewGame();
            SaveData.BaseRscDict[BaseRsc.Key] = 1;
            SaveData.BoxObjs.Add(Rsc(BaseRsc.Key, 1));
            var mark = PlayerLoop.LogLines.Count;
            var loot = new[] { Rsc(BaseRsc.Meat, 2), Rsc(BaseRsc.Eye, 1), Rsc(BaseRsc.Herb, 1), Rsc(BaseRsc.Iron, 3) };
            SetOut(RoomObj.NewRoomBox(new[] { Rsc(BaseRsc.Meat, 2) }), RoomObj.NewRoomBox(loot));
            // The key in the bag opens the first box and is used up.
            Walk(OtherScene.isInMiddle);
            Game.Press(Game.Confirm);
            Assert.True(UiManager.isOn("evt"));
            Game.Press(Game.Confirm);
            Assert.True(UiManager.isOn("sideItems"));
            Assert.Equal(new[] { Rsc(BaseRsc.Meat, 2) }, SaveData.OutBoxObjs);
            Game.Press(Game.Confirm);
            Assert.Equal(new[] { Rsc(BaseRsc.Meat, 2) }, SaveData.BoxObjs);
            Game.Press(Game.Back);
            Walk(OtherScene.isFaceDoor);
            Game.Press(Game.Confirm);
            Game.Until(() => SaveData.RoomIdx == 1 && UiManager.isOn("mapInfo"));
            // With no key left the second box is forced open and half of what it holds breaks.
            Walk(OtherScene.isInMiddle);
            Game.Press(Game.Confirm);
            Game.Press(Game.Confirm);
            Assert.True(UiManager.isOn("sideItems"));
            Assert.Equal(2, SaveData.OutBoxObjs.Count);
            Assert.Subset(loot.ToHashSet(), SaveData.OutBoxObjs.ToHashSet());
            NoNewException(mark);
        }

        [Fact]
        public void AnEventWorksOnAChosenBodyAndTheLastRoomsDoorLeadsHome()
        {
            var body = NewGame();
            body.decomp = 50;
            var mark = PlayerLoop.LogLines.Count;
            SetOut(RoomObj.NewRoomEvt(GameEvent.Fountain), RoomObj.NewRoomBox(new[] { Rsc(BaseRsc.Meat, 2) }));
            Walk(OtherScene.isInMiddle);
            Game.Press(Game.Confirm);
            Assert.True(UiManager.isOn("evt"));
            // The fountain takes decay off the one body of the party.
            Game.Press(Game.Confirm);
            Assert.Equal(50 - DistanceLimits.EvtDict[GameEvent.Fountain][0].intVal, body.DecompValue);
            Game.Until(() => UiManager.isOn("mapInfo"), 900);
            Walk(OtherScene.isFaceDoor);
            Game.Press(Game.Confirm);
            Game.Until(() => SaveData.RoomIdx == 1 && UiManager.isOn("mapInfo"));
            Walk(OtherScene.isFaceDoor);
            Game.Press(Game.Confirm);
            Game.Until(() => UiManager.isOn("account"), 600);
            NoNewException(mark);
        }

        [Fact]
        public void ComingHomeTheBagIsEmptiedIntoTheStockADayPassesAndTheGameIsSaved()
        {
            NewGame();
            SetOut(RoomObj.NewRoomEvt(GameEvent.Fountain));
            var mark = PlayerLoop.LogLines.Count;
            SaveData.BoxObjs.Add(Rsc(BaseRsc.Meat, 2));
            var meat = SaveData.BaseRscDict[BaseRsc.Meat];
            var days = SaveData.DayCnt;
            ExplorationPannel.backSafe();
            Game.Until(() => UiManager.isOn("account"), 600);
            Game.Until(() => BottomBtn.isBtnOn(), 600);
            // The account, then what was brought back, then the days left.
            Game.Press(Game.Confirm);
            Assert.True(UiManager.isOn("mainItems"));
            Assert.Empty(SaveData.BoxObjs);
            Assert.Equal(meat + 2, SaveData.BaseRscDict[BaseRsc.Meat]);
            Game.Press(Game.Confirm);
            Assert.True(UiManager.isOn("areaText"));
            Assert.Equal(days - 1, SaveData.DayCnt);
            Game.Press(Game.Confirm);
            Game.Until(() => UiManager.isOn("rscBg"), 120);
            SaveData.DayCnt = 99;
            GameIO.loadOther(SaveData.FileIdx);
            Assert.Equal(days - 1, SaveData.DayCnt);
            Assert.Equal(meat + 2, SaveData.BaseRscDict[BaseRsc.Meat]);
            NoNewException(mark);
        }

        [Fact]
        public void AWayHomeThroughTheDoorIsRecordedAsSafeAndATeleportHomeAsNotSafe()
        {
            foreach (var (way, safe) in new[] { (BackOssuaryStat.BackSafe, 1), (BackOssuaryStat.TeleportEmer, 0) })
            {
                var body = NewGame();
                SetOut(RoomObj.NewRoomEvt(GameEvent.Fountain));
                var mark = PlayerLoop.LogLines.Count;
                var safeBefore = SaveData.getChrRecord(body.ChrName, ChrRecordTyp.saveBack);
                var notSafeBefore = SaveData.getChrRecord(body.ChrName, ChrRecordTyp.notSafeBack);
                BtlFlow.ToOssuary.Invoke(way);
                Game.Until(() => UiManager.isOn("account"), 600);
                Assert.Equal(safeBefore + safe, SaveData.getChrRecord(body.ChrName, ChrRecordTyp.saveBack));
                Assert.Equal(notSafeBefore + 1 - safe, SaveData.getChrRecord(body.ChrName, ChrRecordTyp.notSafeBack));
                NoNewException(mark);
            }
        }

        /// <summary>Goes home through the last room's door and on past the account and the haul.</summary>
        static string HomeToTheVerdict()
        {
            ExplorationPannel.backSafe();
            Game.Until(() => UiManager.isOn("account") && BottomBtn.isBtnOn(), 600);
            Game.Press(Game.Confirm);
            Game.Press(Game.Confirm);
            return UiManager.PannelObjDict["story"].TextImage.text.text;
        }

        [Fact]
        public void TheGameIsOverWhenNoBodyIsLeftOrTheDaysRunOutAndANewRunBegins()
        {
            NewGame();
            var days = SaveData.DayCnt;
            SetOut(RoomObj.NewRoomEvt(GameEvent.Fountain));
            var mark = PlayerLoop.LogLines.Count;
            SaveData.ChrPluss.Clear();
            SaveData.BaseRscDict[BaseRsc.Meat] = 0;
            Assert.Equal(Lang.text("无法制作新肉体"), HomeToTheVerdict());
            // The game over screen restarts the run after seven seconds.
            Game.Press(Game.Confirm);
            Assert.True(UiManager.isOn("gameOver"));
            Game.Frames(450);
            Assert.Equal(days, SaveData.DayCnt);
            Assert.True(GameIO.existsOther(SaveData.FileIdx));
            NewGame();
            SetOut(RoomObj.NewRoomEvt(GameEvent.Fountain));
            SaveData.DayCnt = 1;
            Assert.Equal(Lang.text("时间到了"), HomeToTheVerdict());
            NoNewException(mark);
        }

        [Fact]
        public void TheDemonsDeathRollsTheCreditsOrWithTheGoldDaggersTheTrueEndingAndANewRunIsSaved()
        {
            NewGame();
            var days = SaveData.DayCnt;
            // At the last difficulty the last hall holds the demon.
            SaveData.Difficulty = DistanceLimits.LastDiff;
            SaveDataFunc.setMaps();
            Assert.Equal("demon", SaveData.Maps.Last().roomList.Last().Description);
            SetOut(RoomObj.NewRoomBattle("demon"));
            var mark = PlayerLoop.LogLines.Count;
            SaveData.DayCnt = 2;
            SaveData.GoldDaggerProc = 2;
            WinTheFight();
            Game.Until(() => UiManager.isOn("credits"), 1200);
            Assert.Equal(0, SaveData.GoldDaggerProc);
            SaveData.DayCnt = 0;
            GameIO.loadOther(SaveData.FileIdx);
            Assert.Equal(days, SaveData.DayCnt);
            // The credits roll to their end and give way to the title.
            Game.Until(() => UiManager.isOn("gameLogo"), 60 * 160);
            NewGame();
            SetOut(RoomObj.NewRoomBattle("demon"));
            SaveData.GoldDaggerProc = 3;
            WinTheFight();
            Game.Until(() => UiManager.isOn("endStory"), 1500);
            Game.Frames(600);
            Assert.True(TrueEndPannel.Idx > 0);
            Game.Press(Game.Back);
            Assert.True(UiManager.isOn("gameLogo"));
            // The screen fades to black and stays black.
            EndBlackPannel.run();
            Game.Frames(120);
            Assert.Equal(1f, UiManager.PannelObjDict["endBlack"].TextByName["bg"].img.color.a);
            NoNewException(mark);
        }

        [Fact]
        public void TheGoatsDeathOpensTheNextDifficultyLookingAtItSavesThatAndTheEndStorysLastPageBeginsANewRun()
        {
            NewGame();
            var days = SaveData.DayCnt;
            SetOut(RoomObj.NewRoomBattle("goat"));
            var mark = PlayerLoop.LogLines.Count;
            SaveData.DayCnt = 2;
            // The goat, the lesser demon, won at the highest difficulty opened so far opens the
            // next; its soul is taken and looking at its body saves that.
            WinTheFight();
            Game.Until(() => UiManager.isOn("demonText"), 600);
            Assert.Equal(SaveData.Difficulty + 1, SaveData.MaxDiffculty);
            Game.Until(() => BtlFlow.Step == StepIdx.Exploration, 600);
            Walk(OtherScene.isInMiddle);
            Game.Press(Game.Confirm);
            Game.Until(() => UiManager.isOn("startStory"), 300);
            SaveData.MaxDiffculty = 0;
            GameIO.loadImportant(true, SaveData.FileIdx);
            Assert.Equal(SaveData.Difficulty + 1, SaveData.MaxDiffculty);
            Game.Press(Game.Confirm);
            Assert.Equal(days, SaveData.DayCnt);
            Game.Until(() => UiManager.isOn("rscBg"), 600);
            NoNewException(mark);
        }
    }
}
