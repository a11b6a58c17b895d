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
        /// A new game from the title with challenge mode unlocked, at the challenge station's
        /// selection screen, as the station opens it.
        /// </summary>
        static void ToSelection()
        {
            Game.ToTitle();
            FileInfoUi.crudNewFile(SaveData.FileIdx);
            SaveData.MaxDiffculty = DistanceLimits.TowerOpenMaxDiff;
            UiInputMod.stopAll(); UiManager.closeOpened(); BackMod.clear();
            logFrom = PlayerLoop.LogLines.Count;
            TowerMapSelPannel.run();
            Game.Frames(5);
        }

        /// <summary>Every area slot filled from the first area on, then the challenge started.</summary>
        static string[] StartChallenge()
        {
            ToSelection();
            foreach (var _ in TowerMapSelPannel.SelMaps) { Game.Press(Game.Confirm); Game.Press(Game.Right); }
            var chosen = TowerMapSelPannel.SelMaps.ToArray();
            Game.Press(Start);
            Game.Until(() => UiManager.isOn("towerRscBg"), 600);
            return chosen;
        }

        static void Walk(Func<bool> until)
        {
            for (var i = 0; i < 1000 && !until(); i++) Game.Frames(1, Game.Right);
            Game.Frames(10);
        }

        [Fact]
        public void TheChallengeStartsOnlyWithEveryAreaChosenAndOpensTheTowersCoffinRoom()
        {
            ToSelection();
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

        [Fact]
        public void BodiesComeFromTheCoffinsAndTheMapLetsInOnlyReachableRoomsAndScoutsWithAnEye()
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
    }
}
