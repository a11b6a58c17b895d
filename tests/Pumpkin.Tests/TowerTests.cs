using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Pumpkin.Tests
{
    /// <summary>The challenge mode: its station, the tower's areas, rooms and map, its clear and file.</summary>
    public class TowerTests : IDisposable
    {
        const KeyCode Start = KeyCode.Return, Lt = KeyCode.Q, Rt = KeyCode.E, X = KeyCode.L;
        static float Z => HeroMod.chr().bodyTfsData.rootTf.position.z;
        static RoomObj Room => SaveData.Maps[0].roomList[SaveData.RoomIdx];
        static int logFrom;

        static void NoNewException() => Assert.DoesNotContain(PlayerLoop.LogLines.Skip(logFrom), l => l.StartsWith("Exception"));
        static void Hold(KeyCode key) { for (var i = 0; i < 90; i++) Game.Frames(1, key); }
        static void PressUntil(KeyCode key, Func<bool> done) { for (var i = 0; i < 12 && !done(); i++) Game.Press(key, 10); Assert.True(done()); }
        /// <summary>A tip that the game shows on the way is read and closed.</summary>
        static void Tips() { for (var i = 0; i < 5 && UiManager.isOn("tutBlack"); i++) Game.Press(Game.Back, 10); }
        static void Walk(Func<bool> until) { for (var i = 0; i < 1000 && !until(); i++) { Tips(); Game.Frames(1, Game.Right); } Game.Frames(10); }

        public void Dispose() => Abandon();

        /// <summary>Leaves a challenge still going as the system menu's abandon does.</summary>
        static void Abandon()
        {
            if (SaveData.GameMode != 1) return;
            BtlFlow.Restart.Invoke(null);
            Game.Until(() => UiManager.isOn("blink"), 900);
        }

        /// <summary>
        /// A new game from the title, past the hall's tutorials and with the difficulty reached that
        /// opens the challenge, in the ossuary at the challenge station.
        /// </summary>
        static void ToChallengeStation()
        {
            Game.ToTitle();
            FileInfoUi.crudNewFile(SaveData.FileIdx);
            SaveData.FightTut = null;
            foreach (var t in new[] { OtherTutTyp.Bone, OtherTutTyp.CrudChr, OtherTutTyp.FstBattle, OtherTutTyp.DemonSoul }) SaveData.OtherTutDict[t] = false;
            SaveData.MaxDiffculty = DistanceLimits.TowerOpenMaxDiff;
            FileInfoUi.Start.Invoke(null);
            Game.Until(() => UiManager.isOn("blink"), 600);
            var z = OssuaryScene.OssuaryObjDict["challengeDoor"];
            for (var i = 0; i < 2000 && Math.Abs(Z - z) > 0.15f; i++) { Tips(); Game.Frames(1, z > Z ? Game.Right : Game.Left); }
            Game.Frames(20);
            logFrom = PlayerLoop.LogLines.Count;
        }

        /// <summary>At the station's selection, every area slot filled from the first area on, then started.</summary>
        static string[] StartChallenge(bool fromStation = true)
        {
            if (fromStation) { ToChallengeStation(); Game.Press(Game.Confirm); }
            for (var i = 0; i < 6 && TowerMapSelPannel.SelMaps.Contains(""); i++) { Game.Press(Game.Confirm); Game.Press(Game.Right); }
            var chosen = TowerMapSelPannel.SelMaps.ToArray();
            Game.Press(Start);
            Game.Until(() => UiManager.isOn("towerRscBg"), 600);
            return chosen;
        }

        /// <summary>
        /// A body that still has an attack to learn after a win (more attacks than the slots and the
        /// inspired attack that a body holds), whose attacks the attack grid can all play.
        /// </summary>
        static bool CanLearn(ChrPlus c) => c.BodyGiftList.Length == 0 && AtkPlusMod.AiAtksDict[c.ChrName].Count > DistanceLimits.AtkCnt + 2
            && c.AttackList.All(a => ChrObjs.ChrTmplts[c.ChrName].aniClipsData.attacksByName.ContainsKey(a.Item1));

        /// <summary>
        /// Through the door into a first-layer room (its fight won), then to the boss by the map a
        /// back portal opens.
        /// </summary>
        static void ToBoss()
        {
            Walk(OtherScene.isFaceDoor);
            Game.Press(Game.Confirm, 20);
            Game.Press(Game.Confirm, 120);
            if (Room.IsRoomBattle) WinFight();
            Tips();
            ExplorationPannel.leaveScene.Invoke(Tuple.Create(false, true, Room));
            TowerMapPannel.run.Invoke(Tuple.Create(SaveData.TowerMapIdx, 1));
            PressUntil(Game.Right, () => TowerMapPannel.CurSelIdx.Item1 == SaveData.TowerMaps[SaveData.TowerMapIdx].roomInfoGrid.Length);
            Game.Press(Game.Confirm, 120);
        }

        /// <summary>
        /// Wins the room's fight as the battle's tests do (the enemy's AI off, the debug key leaving
        /// it one HP) and takes what follows.
        /// </summary>
        static void WinFight()
        {
            Walk(() => BtlFlow.Step == StepIdx.InFight);
            Game.Until(() => UiManager.isOn("tarHp") && BtlMode.SelfChr.Value.bodyStatData.canAction, 300);
            BtlMode.TarAi = null;
            Game.Frames(1, KeyCode.S);
            Main.testUpdf();
            for (var i = 0; i < 10 && BtlMode.TarChr.Value.bodyStatData.hp > 0; i++) { Tips(); Game.Press(Game.Confirm, 40); }
            for (var i = 0; i < 60 && !(SaveData.HasWork && BtlFlow.Step == StepIdx.Exploration && UiManager.isOn("towerRscBg")); i++)
            {
                Game.Frames(30);
                Tips();
                if (BottomBtn.isBtnOn()) Hold(Game.Confirm);
            }
        }

        [Fact]
        public void TheChallengeStartsOnlyWithEveryAreaChosenAndOpensTheTowersCoffinRoom()
        {
            ToChallengeStation();
            Game.Press(Game.Confirm);
            var lv = TowerMapSelPannel.StageIdx.ValueStore;
            Assert.Equal(SaveData.towerMaxLv(), lv);
            Assert.Equal("LV." + (lv + 1), Game.Text("sceneInfo", "lv"));
            Assert.Equal(lv + 2, TowerMapSelPannel.SelMaps.Length);
            // A level above the highest unlocked one is shown locked; a level change empties the slots.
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
            var normal = GameSerDer.otherStr();
            var chosen = StartChallenge(false);
            Assert.Equal(1, SaveData.GameMode);
            Assert.Equal(lv, SaveData.TowerStageLv);
            Assert.Equal(chosen, SaveData.TowerMaps.Select(m => m.sceneName));
            Assert.Equal(new[] { 1, 2, 2, 0, 3, 1 }, new[] { BaseRsc.HeroSoul, BaseRsc.Eye, BaseRsc.Iron, BaseRsc.Gold, BaseRsc.Crystal, BaseRsc.Acid }.Select(r => SaveData.BaseRscDict[r]));
            Assert.Equal(normal, DistanceLimits.NormalModeSaveDataStr);
            // The first area's coffin room, with the coffins' bodies as the roster.
            Assert.Equal(RoomObj.NewRoomEvt(GameEvent.TowerCoffins), Room);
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
            PressUntil(Game.Right, () => TowerMapPannel.CurSelIdx.Item1 == hidden.Item1);
            PressUntil(Game.Down, () => TowerMapPannel.CurSelIdx.Equals(hidden));
            Game.Press(X, 20);
            Assert.True(SaveData.towerRoomObj(hidden.Item1, hidden.Item2).isShow);
            Assert.Equal(1, SaveData.BaseRscDict[BaseRsc.Eye]);
            Game.Press(X, 20);
            Assert.True(UiManager.isOn("towerObjInfoText") && !UiManager.isOn("towerBoss"));
            Assert.NotEqual("", UiManager.PannelObjDict["towerObjInfoText"].TextImage.text.text);
            Game.Press(Game.Back, 20);
            Assert.Equal(hidden, TowerMapPannel.CurSelIdx);
            // Forward into a first-layer room: it goes on the route and its room is entered.
            PressUntil(Game.Left, () => TowerMapPannel.CurSelIdx.Item1 == 0);
            var room = TowerMapPannel.CurSelIdx;
            Game.Press(Game.Confirm, 120);
            Assert.Equal(new[] { room }, SaveData.TowerRoute);
            Assert.Equal(map.indexLookup[room], SaveData.RoomIdx);
            NoNewException();
        }

        [Fact]
        public void AbandoningTheChallengeBringsBackTheGameAsItWasAtTheChallengeDoor()
        {
            ToChallengeStation();
            SaveData.BaseRscDict[BaseRsc.Iron] = 7;
            var bodies = SaveData.ChrPluss.Select(c => c.ChrName).ToArray();
            Game.Press(Game.Confirm);
            StartChallenge(false);
            // The menu's last entry is the system menu, whose first entry abandons the challenge.
            Game.Press(Game.Menu, 20);
            PressUntil(Rt, () => ExplorationPannel.Idx.ValueStore == ExplorationPannel.TopMene1.Length - 1);
            Assert.Equal("放弃挑战", SystemPannel.StrArr2[SystemPannel.Idx.ValueStore]);
            Hold(Game.Confirm);
            Game.Until(() => UiManager.isOn("blink"), 900);
            Assert.Equal(0, SaveData.GameMode);
            Assert.Equal(7, SaveData.BaseRscDict[BaseRsc.Iron]);
            Assert.Equal(bodies, SaveData.ChrPluss.Select(c => c.ChrName));
            Assert.Equal("挑战模式", OssuaryScene.curObjStr.Invoke(null));
            NoNewException();
        }

        [Fact]
        public void AClearOfEveryAreaIsSavedToTheTowersOwnFileAndReadBack()
        {
            // A challenge whose first coffin holds a body that can learn; it is taken.
            var maps = StartChallenge();
            for (var i = 0; i < 10 && !SaveData.ChrPluss.Take(4).Any(CanLearn); i++) { Abandon(); maps = StartChallenge(); }
            var lv = SaveData.TowerStageLv;
            Walk(OtherScene.isInMiddle);
            Game.Press(Game.Confirm, 20);
            Game.Press(Game.Confirm, 20);
            PressUntil(Game.Right, () => CanLearn(ChrPannel.ChrPluss[ChrPannel.ChrIdx.ValueStore]));
            Game.Press(Game.Confirm);
            Game.Press(Game.Back, 30);
            ToBoss();
            WinFight();
            // After the first area's boss, its last rooms lead to the next area and its boss.
            for (var i = 0; i < 5 && SaveData.TowerMapIdx == 0; i++)
            {
                var room = SaveData.RoomIdx;
                Walk(OtherScene.isFaceDoor);
                Game.Press(Game.Confirm);
                Game.Until(() => SaveData.RoomIdx != room && UiManager.isOn("towerRscBg"), 600);
            }
            ToBoss();
            WinFight();
            // The last boss's room leads out: the areas are cleared at the level, the time is the
            // level's record, the account shows it as new, and the tower's file holds it.
            Walk(OtherScene.isFaceDoor);
            Game.Press(Game.Confirm, 20);
            Assert.True(UiManager.isOn("towerTitleBg"));
            Assert.All(maps, m => Assert.True(SaveData.TowerClearFlags[lv][DistanceLimits.SceneIdxDict[m]]));
            Assert.Equal(SaveData.TowerBtlTime, SaveData.TowerRecord[lv]);
            Assert.EndsWith(Lang.text("新纪录"), UiManager.PannelObjDict["topBtn3"].TextImage.text.text);
            var file = Path.Combine(Game.SaveDir, "towerImportant" + SaveData.FileIdx);
            Assert.Equal(Crypto.encrypt.Invoke(GameSerDer.towerImportantStr()), File.ReadAllText(file));
            // Out of the account to the hall, to the title by the system menu, and the title's
            // continue reads the tower's file over what another game left.
            Hold(Game.Confirm);
            Game.Until(() => UiManager.isOn("blink"), 900);
            Assert.Equal(0, SaveData.GameMode);
            var flags = SaveData.TowerClearFlags.Select(r => r.ToArray()).ToArray();
            var records = SaveData.TowerRecord.ToArray();
            foreach (var m in maps) SaveData.TowerClearFlags[lv][DistanceLimits.SceneIdxDict[m]] = false;
            SaveData.TowerRecord[lv] = -1;
            Game.Press(Game.Menu, 20);
            PressUntil(Game.Down, () => SystemPannel.StrArr[SystemPannel.Idx.ValueStore] == "回到主菜单");
            Hold(Game.Confirm);
            Game.Until(() => UiManager.isOn("titleBg"));
            Game.Frames(30);
            Game.Press(Game.Confirm);
            Game.Until(() => UiManager.isOn("blink"), 900);
            Assert.Equal(flags, SaveData.TowerClearFlags);
            Assert.Equal(records, SaveData.TowerRecord);
            NoNewException();
        }
    }
}
