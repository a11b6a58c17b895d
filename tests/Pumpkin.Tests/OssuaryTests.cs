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

        static void NoFaults(int from) =>
            Assert.DoesNotContain(PlayerLoop.LogLines.Skip(from), l => l.StartsWith("Exception:"));

        [Fact]
        public void NewGameHallLeadsFromTheSkeletonTableToTheCoffinsAndTheDoor()
        {
            var log = ToHub();
            Assert.Equal(OssuaryScene.OssuaryObjDict["coffins"], Z);
            // Only the skeleton table is open at first: the coffins give an alert and A does nothing.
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
            ToHub();
            OssuaryScene.run(BackOssuaryStat.BackSafe);
            Assert.Equal(OssuaryScene.OssuaryObjDict["door"], Z);
            Assert.False(HeroMod.IsFwdRight);
            OssuaryScene.run(BackOssuaryStat.Book);
            Assert.Equal(OssuaryScene.OssuaryObjDict["book"], Z);
            OssuaryScene.run(BackOssuaryStat.TeleportNormal);
            Assert.Equal(OssuaryScene.OssuaryObjDict["coffins"], Z);
            Assert.True(HeroMod.IsFwdRight);
        }
    }
}
