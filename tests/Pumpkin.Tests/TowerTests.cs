using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Pumpkin.Tests
{
    public class TowerTests
    {
        const KeyCode Start = KeyCode.Return, Lt = KeyCode.Q, Rt = KeyCode.E, X = KeyCode.L;
        static float Z => HeroMod.chr().bodyTfsData.rootTf.position.z;
        static int logFrom;

        static void NoNewException() =>
            Assert.DoesNotContain(PlayerLoop.LogLines.Skip(logFrom), l => l.StartsWith("Exception"));

        /// <summary>
        /// A new game from the title, past the hall's tutorials, in the ossuary at the challenge
        /// station, with the highest difficulty reached as given.
        /// </summary>
        static void ToChallengeStation(int maxDifficulty)
        {
            Game.ToTitle();
            FileInfoUi.crudNewFile(SaveData.FileIdx);
            SaveData.FightTut = null;
            foreach (var t in new[] { OtherTutTyp.Bone, OtherTutTyp.CrudChr, OtherTutTyp.FstBattle, OtherTutTyp.DemonSoul }) SaveData.OtherTutDict[t] = false;
            SaveData.MaxDiffculty = maxDifficulty;
            FileInfoUi.Start.Invoke(null);
            Game.Until(() => UiManager.isOn("blink"), 600);
            var z = OssuaryScene.OssuaryObjDict["challengeDoor"];
            for (var i = 0; i < 2000 && Math.Abs(Z - z) > 0.15f; i++) Game.Frames(1, z > Z ? Game.Right : Game.Left);
            Game.Frames(20);
            logFrom = PlayerLoop.LogLines.Count;
        }

        static void ToSelection()
        {
            ToChallengeStation(DistanceLimits.TowerOpenMaxDiff);
            Game.Press(Game.Confirm);
        }

        /// <summary>Every area slot filled from the first area on, then the challenge started.</summary>
        static string[] StartChallenge()
        {
            ToSelection();
            return StartFromSelection();
        }

        static string[] StartFromSelection()
        {
            foreach (var _ in TowerMapSelPannel.SelMaps) { Game.Press(Game.Confirm); Game.Press(Game.Right); }
            var chosen = TowerMapSelPannel.SelMaps.ToArray();
            Game.Press(Start);
            Game.Until(() => UiManager.isOn("towerRscBg"), 600);
            return chosen;
        }

        /// <summary>Leaves the challenge as the system menu's abandon does, back to the ossuary.</summary>
        static void Abandon()
        {
            if (SaveData.GameMode != 1) return;
            BtlFlow.Restart.Invoke(null);
            Game.Until(() => UiManager.isOn("blink"), 900);
        }

        static void Walk(Func<bool> until)
        {
            for (var i = 0; i < 1000 && !until(); i++) Game.Frames(1, Game.Right);
            Game.Frames(10);
        }

        [Fact]
        public void TheChallengeIsLockedBelowItsDifficultyAndStartsOnlyWithEveryAreaChosen()
        {
            try
            {
                // Below the difficulty that opens it, the station only tells so and the hall stays.
                ToChallengeStation(DistanceLimits.TowerOpenMaxDiff - 1);
                Game.Press(Game.Confirm, 20);
                Assert.True(UiManager.isOn("tutMid") && !UiManager.isOn("sceneInfo"));
                Game.Press(Game.Back, 20);
                SaveData.MaxDiffculty = DistanceLimits.TowerOpenMaxDiff;
                Game.Press(Game.Confirm);
                var lv = TowerMapSelPannel.StageIdx.ValueStore;
                Assert.Equal(SaveData.towerMaxLv(), lv);
                Assert.Equal("LV." + (lv + 1), Game.Text("sceneInfo", "lv"));
                Assert.Equal(lv + 2, TowerMapSelPannel.SelMaps.Length);
                // A level above the highest unlocked one is shown locked, and a level change empties
                // the slots.
                Game.Press(Game.Confirm);
                Game.Press(Rt);
                Assert.True(UiManager.isOn("bottomLtrt") && !UiManager.isOn("sceneInfo"));
                Game.Press(Lt);
                Assert.All(TowerMapSelPannel.SelMaps, s => Assert.Equal("", s));
                // A chosen area is taken back by choosing it again; with a slot empty, start does nothing.
                Game.Press(Game.Confirm);
                Assert.Equal("hall", TowerMapSelPannel.SelMaps[0]);
                Game.Press(Game.Confirm);
                Assert.Equal("", TowerMapSelPannel.SelMaps[0]);
                Game.Press(Game.Confirm); Game.Press(Game.Right);
                Game.Press(Start);
                Assert.Equal(0, SaveData.GameMode);
                while (TowerMapSelPannel.SelMaps.Contains("")) { Game.Press(Game.Confirm); Game.Press(Game.Right); }
                var chosen = TowerMapSelPannel.SelMaps.ToArray();
                var normal = GameSerDer.otherStr();
                Game.Press(Start);
                Game.Until(() => UiManager.isOn("towerRscBg"), 600);
                Assert.Equal(1, SaveData.GameMode);
                Assert.Equal(lv, SaveData.TowerStageLv);
                Assert.Equal(chosen, SaveData.TowerMaps.Select(m => m.sceneName));
                Assert.Equal(new[] { 1, 2, 2, 0, 3, 1 }, new[] { BaseRsc.HeroSoul, BaseRsc.Eye, BaseRsc.Iron, BaseRsc.Gold, BaseRsc.Crystal, BaseRsc.Acid }.Select(r => SaveData.BaseRscDict[r]));
                Assert.Equal(normal, DistanceLimits.NormalModeSaveDataStr);
                // The first area's coffin room, with the coffins' bodies as the roster.
                Assert.Equal(RoomObj.NewRoomEvt(GameEvent.TowerCoffins), SaveData.Maps[0].roomList[SaveData.RoomIdx]);
                Assert.Equal(SaveData.TowerMaps[0].coffinChrList, SaveData.ChrPluss);
                NoNewException();
            }
            finally { Abandon(); }
        }

        [Fact]
        public void BodiesComeFromTheCoffinsAndTheMapLetsInOnlyReachableRoomsAndScoutsWithAnEye()
        {
            try
            {
                StartChallenge();
                // The coffin room: looking at the coffins lists their four bodies; two are chosen.
                Walk(OtherScene.isInMiddle);
                Game.Press(Game.Confirm, 20);
                Game.Press(Game.Confirm, 20);
                Assert.Equal(SaveData.ChrPluss.Take(4), ChrPannel.ChrPluss);
                Game.Press(Game.Confirm); Game.Press(Game.Right); Game.Press(Game.Confirm);
                Assert.Equal(SaveData.ChrPluss.Take(2), SaveData.btlChrs());
                Game.Press(Game.Back, 30);
                Assert.True(UiManager.isOn("towerRscBg"));
                // At the door the map opens on the first layer, whose rooms are the only way in.
                Walk(OtherScene.isFaceDoor);
                Game.Press(Game.Confirm, 20);
                var map = SaveData.TowerMaps[0];
                Assert.True(UiManager.isOn("towerBoss"));
                Assert.Equal(0, TowerMapPannel.CurSelIdx.Item1);
                Assert.True(BottomBtn.isBtnOn());
                Game.Press(Game.Right);
                Assert.Equal(1, TowerMapPannel.CurSelIdx.Item1);
                Assert.False(BottomBtn.isBtnOn());
                // A hidden room is scouted with an eye; a shown one is looked at and left with back.
                var hidden = map.indexLookup.Keys.First(k => k.Item1 < map.roomInfoGrid.Length && !SaveData.towerRoomObj(k.Item1, k.Item2).isShow);
                while (TowerMapPannel.CurSelIdx.Item1 != hidden.Item1) Game.Press(Game.Right);
                while (!TowerMapPannel.CurSelIdx.Equals(hidden)) Game.Press(Game.Down);
                Game.Press(X, 20);
                Assert.True(SaveData.towerRoomObj(hidden.Item1, hidden.Item2).isShow);
                Assert.Equal(1, SaveData.BaseRscDict[BaseRsc.Eye]);
                Game.Press(X, 20);
                Assert.True(UiManager.isOn("towerObjInfoText") && !UiManager.isOn("towerBoss"));
                Assert.NotEqual("", UiManager.PannelObjDict["towerObjInfoText"].TextImage.text.text);
                Game.Press(Game.Back, 20);
                Assert.Equal(hidden, TowerMapPannel.CurSelIdx);
                // Forward into a first-layer room: it goes on the route and its room is entered.
                while (TowerMapPannel.CurSelIdx.Item1 != 0) Game.Press(Game.Left);
                var room = TowerMapPannel.CurSelIdx;
                Game.Press(Game.Confirm, 120);
                Assert.Equal(new[] { room }, SaveData.TowerRoute);
                Assert.Equal(map.indexLookup[room], SaveData.RoomIdx);
                Assert.True(UiManager.isOn("towerRscBg") || BtlFlow.Step != StepIdx.Exploration);
                NoNewException();
            }
            finally { Abandon(); }
        }

        [Fact]
        public void AbandoningTheChallengeBringsBackTheGameAsItWasAtTheChallengeDoor()
        {
            ToChallengeStation(DistanceLimits.TowerOpenMaxDiff);
            SaveData.BaseRscDict[BaseRsc.Iron] = 7;
            var bodies = SaveData.ChrPluss.Select(c => c.ChrName).ToArray();
            Game.Press(Game.Confirm);
            StartFromSelection();
            // The menu's last entry is the system menu, whose first entry abandons the challenge.
            Game.Press(Game.Menu, 20);
            while (ExplorationPannel.Idx.ValueStore != ExplorationPannel.TopMene1.Length - 1) Game.Press(Rt, 10);
            Assert.Equal("放弃挑战", SystemPannel.StrArr2[SystemPannel.Idx.ValueStore]);
            for (var i = 0; i < 90; i++) Game.Frames(1, Game.Confirm);
            Game.Until(() => UiManager.isOn("blink"), 900);
            Assert.Equal(0, SaveData.GameMode);
            Assert.Equal(7, SaveData.BaseRscDict[BaseRsc.Iron]);
            Assert.Equal(bodies, SaveData.ChrPluss.Select(c => c.ChrName));
            Assert.Equal("挑战模式", OssuaryScene.curObjStr.Invoke(null));
            NoNewException();
        }

    }
}
