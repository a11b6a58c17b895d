using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Pumpkin.Tests
{
    /// <summary>The ossuary hub and its stations: bodies, forge, skeleton table, bonfire, altars, books.</summary>
    public class OssuaryTests
    {
        /// <summary>
        /// A new file whose first battle is behind it (the fight tutorial done), started as the title
        /// starts it; setup changes the fresh save before the hall opens.
        /// </summary>
        static int ToHub(Action setup = null)
        {
            // A hall left open is left as the player leaves it, through the system menu.
            if (UiManager.isOn("blink")) Game.Press(Game.Menu);
            Game.ToTitle();
            FileInfoUi.crudNewFile(SaveData.FileIdx);
            SaveData.FightTut = null;
            setup?.Invoke();
            FileInfoUi.Start.Invoke(null);
            Game.Until(() => UiManager.isOn("blink"), 600);
            Game.Frames(10);
            return PlayerLoop.LogLines.Count;
        }

        /// <summary>All tutorials seen, the first demon beaten, plenty of everything.</summary>
        static void Seasoned()
        {
            foreach (var k in SaveData.OtherTutDict.Keys.ToArray()) SaveData.OtherTutDict[k] = false;
            SaveData.MaxDiffculty = 1;
            foreach (var r in SaveData.BaseRscDict.Keys.ToArray()) SaveData.BaseRscDict[r] = 50;
            foreach (var c in new[] { "knightA0", "ass1", "heavyKnight" }) SaveData.ChrPluss.Add(SaveDataFunc.chrPlus(c, new BodyGift[0]));
        }

        static float Z => HeroMod.chr().bodyTfsData.rootTf.position.z;

        static void WalkTo(string station)
        {
            var z = OssuaryScene.OssuaryObjDict[station];
            var key = z > Z ? Game.Right : Game.Left;
            for (var i = 0; i < 2000 && Math.Abs(Z - z) > 0.15f; i++) PlayerLoop.RunFrame(Game.FrameTime, key);
            Game.Frames(20);
        }

        static void Hold(KeyCode key, int frames = 150)
        {
            for (var i = 0; i < frames; i++) PlayerLoop.RunFrame(Game.FrameTime, key);
            Game.Frames(10);
        }

        /// <summary>Dismisses a tutorial tip with the key it waits for.</summary>
        static void Tip(KeyCode key = Game.Back)
        {
            if (UiManager.isOn("tutBlack")) Game.Press(key, 10);
        }

        static string Top => UiManager.isOn("topBtn3") ? UiManager.PannelObjDict["topBtn3"].TextImage.text.text : "";
        static string Middle => UiManager.PannelObjDict["middleText"].TextImage.text.text;

        /// <summary>Holds the altar's pour on the offering selected: the blood spent is its progress, kept in the save.</summary>
        static void PourIsSpentAndSaved(BloodObj offering)
        {
            Hold(Game.Confirm, 60);
            var poured = SaveData.BloodProcDict[offering];
            Assert.True(poured > 0);
            Assert.Equal(50 - poured, SaveData.BaseRscDict[BaseRsc.Blood]);
            Game.Press(Game.Back, 10);
            SaveData.BloodProcDict[offering] = 0;
            GameIO.loadImportant(true, SaveData.FileIdx);
            Assert.Equal(poured, SaveData.BloodProcDict[offering]);
        }

        static void NoFaults(int from) =>
            Assert.DoesNotContain(PlayerLoop.LogLines.Skip(from), l => l.StartsWith("Exception:"));

        [Fact]
        public void NewGameHallLeadsFromTheSkeletonTableToTheCoffinsAndTheDoor()
        {
            var log = ToHub();
            Assert.Equal(OssuaryScene.OssuaryObjDict["coffins"], Z);
            // The station to go to is outlined in red.
            Assert.Equal(Color.red, OssuaryScene.BoneMat0.GetColor("_OutlineColor"));
            // Only the skeleton table is open at first: the coffins give an alert and A does nothing.
            Assert.True(UiManager.PannelObjDict["bottomBtn"].TextByName["alert"].go.activeSelf);
            Assert.False(BottomBtn.isBtnOn());
            Game.Press(Game.Confirm, 10);
            Assert.True(UiManager.isOn("blink"));

            WalkTo("bonetable");
            Game.Press(Game.Confirm, 10);
            Assert.Equal(Lang.text("骨架台"), Top);
            Tip();
            // Each stack of bones makes a skeleton, and the cursor goes on to the next stack.
            for (var i = 0; i < 3; i++)
            {
                Game.Press(Game.Confirm, 10);
                Hold(Game.Confirm);
                Game.Press(Game.Right, 10);
            }
            Assert.Equal(3, SaveData.Skeletons.Count);
            Assert.Empty(SaveData.Bones);
            Game.Press(Game.Back, 10);
            Assert.Equal(Color.red, OssuaryScene.CoffinMat.GetColor("_OutlineColor"));
            Assert.Equal(Color.black, OssuaryScene.BoneMat0.GetColor("_OutlineColor"));
            // Leaving the station saved the skeletons.
            SaveData.Skeletons.Clear();
            GameIO.loadOther(SaveData.FileIdx);
            Assert.Equal(3, SaveData.Skeletons.Count);

            WalkTo("coffins");
            Game.Press(Game.Confirm, 10);
            for (var i = 0; i < 3; i++)
            {
                Game.Press(Game.Confirm, 10);
                Assert.Equal(Lang.text("棺材"), Top);
                Game.Press(Game.Confirm, 10);
                Tip();
                Hold(Game.Confirm);
                Game.Frames(200);
            }
            Assert.Equal(3, SaveData.ChrPluss.Count);
            Assert.Equal(40 - 3 * SaveDataFunc.meatConsume(), SaveData.BaseRscDict[BaseRsc.Meat]);
            Tip(KeyCode.L);
            Tip();
            Game.Press(Game.Back, 10);
            for (var i = 0; i < 3; i++)
            {
                Game.Press(Game.Confirm, 10);
                Tip();
                Game.Press(Game.Right, 10);
            }
            Assert.Equal(3, SaveData.btlChrs().Length);
            Game.Press(Game.Back, 10);

            WalkTo("door");
            Game.Press(Game.Confirm, 10);
            Assert.Equal(Lang.text("选择区域"), Top);
            NoFaults(log);
        }

        [Fact]
        public void StationsOpenOnlyWhenTheirRulesAllow()
        {
            var log = ToHub(() =>
            {
                foreach (var k in SaveData.OtherTutDict.Keys.ToArray()) SaveData.OtherTutDict[k] = false;
                SaveData.Equips.Clear();
            });
            // The forge needs equipment; the demon altar waits for the first demon soul.
            foreach (var station in new[] { "equipment", "demonMeat" })
            {
                WalkTo(station);
                Assert.True(UiManager.PannelObjDict["bottomBtn"].TextByName["alert"].go.activeSelf);
                Assert.False(BottomBtn.isBtnOn());
                Game.Press(Game.Confirm, 10);
                Assert.True(UiManager.isOn("blink"));
            }
            // The challenge stays locked below TowerOpenMaxDiff: an alert, and the hall stays.
            WalkTo("challengeDoor");
            Assert.True(BottomBtn.isBtnOn());
            Game.Press(Game.Confirm, 10);
            Assert.True(UiManager.isOn("tutMid"));
            Tip();
            Assert.True(UiManager.isOn("blink"));
            // The door counts only while the hero faces it.
            WalkTo("door");
            Assert.Equal(Lang.text("选择区域"), OssuaryScene.curObjStr.Invoke(null));
            HeroMod.IsFwdRight = false;
            Assert.Equal("", OssuaryScene.curObjStr.Invoke(null));
            NoFaults(log);
        }

        [Fact]
        public void TheHeroComesBackWhereTheWayHomeEnds()
        {
            var log = ToHub();
            OssuaryScene.run(BackOssuaryStat.BackSafe);
            Assert.Equal(OssuaryScene.OssuaryObjDict["door"], Z);
            Assert.False(HeroMod.IsFwdRight);
            OssuaryScene.run(BackOssuaryStat.Book);
            Assert.Equal(OssuaryScene.OssuaryObjDict["book"], Z);
            OssuaryScene.run(BackOssuaryStat.TeleportNormal);
            Assert.Equal(OssuaryScene.OssuaryObjDict["coffins"], Z);
            Assert.True(HeroMod.IsFwdRight);
            NoFaults(log);
        }

        [Fact]
        public void BodiesShowTheirCardsWearEquipmentAndRankOnTheShelf()
        {
            var log = ToHub(() =>
            {
                Seasoned();
                // Expeditions and safe returns: knightA0 explored most, ass1 came back safe most often.
                SaveData.addChrRecord("knightA0", ChrRecordTyp.explore, 1000);
                SaveData.addChrRecord("ass1", ChrRecordTyp.explore, 999);
                SaveData.addChrRecord("ass1", ChrRecordTyp.saveBack, 999);
            });
            WalkTo("coffins");
            Game.Press(Game.Confirm, 10);
            Assert.Equal(UiTool.smallChrName(SaveData.ChrPluss[0].ChrName), UiManager.GridObjDict["bigPhoto"].activeArr[0].Item2["name0"].text.text);
            // X manages the body; its fourth entry is its equipment, where A puts the first piece on.
            Game.Press(KeyCode.L, 10);
            for (var i = 0; i < 3; i++) Game.Press(Game.Down, 10);
            Game.Press(Game.Confirm, 10);
            Game.Press(Game.Confirm, 10);
            Assert.Equal(new[] { 0 }, SaveData.ChrPluss[0].EquipList);
            for (var i = 0; i < 3; i++) Game.Press(Game.Back, 10);
            Assert.True(UiManager.isOn("blink"));
            GameIO.loadOther(SaveData.FileIdx);
            Assert.Equal(new[] { 0 }, SaveData.ChrPluss[0].EquipList);

            WalkTo("shelf");
            Game.Press(Game.Confirm, 10);
            Assert.StartsWith(Lang.text(ChrRecordPannel.Menu[0]) + UiTool.Dot + UiManager.hexC("blue").Invoke(Lang.text("knightA0")), Middle);
            Game.Press(KeyCode.E, 10);
            Assert.StartsWith(Lang.text(ChrRecordPannel.Menu[1]) + UiTool.Dot + UiManager.hexC("blue").Invoke(Lang.text("ass1")), Middle);
            NoFaults(log);
        }

        [Fact]
        public void ForgeRecastsUpgradesAndMeltsAndTheBonfireBurnsSkulls()
        {
            var log = ToHub(() =>
            {
                Seasoned();
                SaveData.Equips.Clear();
                SaveData.Equips.Add(EquipSkillMod.equip(2, Tuple.Create(EquipTyp.necklace, 0), 0));
                SaveData.Skulls.Add(Tuple.Create(BonFirePannel.Names[0], 2));
            });
            var skill = SaveData.Equips[0].skillData;
            WalkTo("equipment");
            Game.Press(Game.Confirm, 10);
            // A takes the chosen piece to the forge; a long A does the job: recast, upgrade, melt.
            Game.Press(Game.Confirm, 10);
            Hold(Game.Confirm);
            Assert.Equal(50 - SaveDataFunc.recastIronConsume(0), SaveData.BaseRscDict[BaseRsc.Iron]);
            Assert.NotEqual(skill, SaveData.Equips[0].skillData);
            Game.Press(Game.Confirm, 10);
            Game.Press(Game.Down, 10);
            Hold(Game.Confirm);
            Assert.Equal(1, (int)SaveData.Equips[0].level);
            Assert.Equal(50 - DistanceLimits.equipGoldConsume(0), SaveData.BaseRscDict[BaseRsc.Gold]);
            Game.Press(Game.Confirm, 10);
            Game.Press(Game.Down, 10);
            Hold(Game.Confirm);
            Assert.Empty(SaveData.Equips);
            Assert.Equal(50 - SaveDataFunc.recastIronConsume(0) + SaveDataFunc.equipBreakIronAdd(), SaveData.BaseRscDict[BaseRsc.Iron]);
            Assert.True(UiManager.isOn("blink"));

            // Each skull burnt is a step of the body's memory; the first one reaches level 2.
            var name = BonFirePannel.Names[0];
            WalkTo("boneFire");
            Game.Press(Game.Confirm, 10);
            Assert.Equal(1, SaveDataFunc.giftLv(false, name));
            Game.Press(Game.Confirm, 10);
            Assert.Equal(1, SaveData.skullCnt(name));
            Assert.Equal(2, SaveDataFunc.giftLv(false, name));
            Game.Press(Game.Back, 10);
            GameIO.loadImportant(true, SaveData.FileIdx);
            Assert.Equal(1, SaveData.GiftProcDict[name]);
            NoFaults(log);
        }

        [Fact]
        public void BloodAltarKeepsThePouredBloodAndTheDemonAltarSetsTheDifficulty()
        {
            var log = ToHub(Seasoned);
            var meat = BloodObj.NewRsc(BaseRsc.Meat);
            WalkTo("bloodAltar");
            Game.Press(Game.Confirm, 10);
            PourIsSpentAndSaved(meat);

            // One soul crystal set at the demon altar: the difficulty is saved and the run begins anew.
            WalkTo("demonMeat");
            Game.Press(Game.Confirm, 10);
            Game.Press(KeyCode.E, 10);
            Hold(Game.Confirm);
            Assert.Equal(1, SaveData.Difficulty);
            Game.Until(() => UiManager.isOn("blink"), 600);
            SaveData.Difficulty = 0;
            GameIO.loadImportant(true, SaveData.FileIdx);
            Assert.Equal(1, SaveData.Difficulty);
            NoFaults(log);
        }

        [Fact]
        public void BloodAltarCursorReachesEachOfItsTwentyOneOfferings()
        {
            var log = ToHub(Seasoned);
            WalkTo("bloodAltar");
            Game.Press(Game.Confirm, 10);
            var drawn = new System.Collections.Generic.Dictionary<int, string>();
            for (var row = 0; row < 3; row++)
            {
                for (var col = 0; col < 7; col++)
                {
                    drawn[BloodAltarPannel.Idx.value] = Middle;
                    Game.Press(Game.Right, 10);
                }
                Game.Press(Game.Down, 10);
            }
            Assert.Equal(Enumerable.Range(0, 21), drawn.Keys.OrderBy(i => i));
            Assert.Equal(21, drawn.Values.Distinct().Count());
            NoFaults(log);

            // The last rarity of equipment, third in the third row, takes blood and keeps it in the save.
            var rare = BloodObj.NewEquip(3);
            foreach (var key in new[] { Game.Down, Game.Down, Game.Right, Game.Right }) Game.Press(key, 10);
            Assert.Equal(rare, BloodAltarPannel.Keys[BloodAltarPannel.Idx.value]);
            PourIsSpentAndSaved(rare);
            NoFaults(log);
        }

        [Fact]
        public void ReadingABookTakesADayAndEndsAtTheBookshelf()
        {
            var log = ToHub(Seasoned);
            var day = SaveData.DayCnt;
            WalkTo("book");
            Game.Press(Game.Confirm, 10);
            Game.Press(Game.Confirm, 10);
            Assert.Equal(day - 1, SaveData.DayCnt);
            Game.Until(() => UiManager.isOn("books"), 600);
            Game.Press(Game.Right, 10);
            Game.Press(Game.Confirm, 10);
            Assert.Equal(SaveData.BookNames[1].Item2, UiManager.PannelObjDict["story"].TextImage.text.text);
            for (var i = 0; i < 10 && !UiManager.isOn("blink"); i++) Game.Press(Game.Confirm, 60);
            Assert.True(UiManager.isOn("blink"));
            Assert.Equal(OssuaryScene.OssuaryObjDict["book"], Z);
            NoFaults(log);
        }
    }
}
