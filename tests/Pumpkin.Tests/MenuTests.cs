/*
 * Drives the booted game frame by frame with key presses to check the startup save-version check,
 * the title menu, the file slots, the settings, key rebinding, help paging and the system menu.
 * The game's state lives in statics across tests, so each test first reaches its own starting
 * point through Clear, ToTitle or InGame. Watch marks the current log length, and NoFaults then
 * scans only the lines written after that mark for exception lines. BootWith is the exception: it
 * runs the host in a separate process on a fresh home folder, so the startup check acts on its own
 * files rather than on the shared session.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using GI = Pumpkin.GameInput;

namespace Pumpkin.Tests
{
    /// <summary>
    /// The save version check at the start, the title menu, the save slots, the settings, the key
    /// configuration, help and the system menu.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this starts at 0 and NoFaults would scan
        /// the whole log unless Watch ran first.
        /// </summary>
        int logAt;
        void Watch() => logAt = PlayerLoop.LogLines.Count;
        void NoFaults() => Assert.DoesNotContain(PlayerLoop.LogLines.Skip(logAt), l => l.StartsWith("Exception:"));
        static string Save(string file) => Path.Combine(Game.SaveDir, file);
        /// <summary>
        /// 120 frames at 1/60 s keep the key down for two seconds, long enough for the
        /// hold-to-confirm actions; the 5 idle frames after it let the result appear.
        /// </summary>
        static void Hold(KeyCode key) { for (var i = 0; i < 120; i++) PlayerLoop.RunFrame(Game.FrameTime, key); Game.Frames(5); }
        /// <summary>
        /// Boot comes first so this works even when no earlier test has booted; the other three
        /// calls drop any input, panel or back entry an earlier test left behind.
        /// </summary>
        static void Clear() { Game.Boot(); UiInputMod.stopAll(); UiManager.closeOpened(); BackMod.clear(); }
        /// <summary>
        /// Reads the shown text of each active entry of the middle menu grid, in display order.
        /// </summary>
        static string[] Menu() => UiManager.OpenGridObj("menuMiddle").activeArr.Select(e => e.Item2["text"].text.text).ToArray();
        /// <summary>
        /// Applies the same non-breaking-space treatment the UI applies, so the results compare
        /// equal to the on-screen strings.
        /// </summary>
        static string[] Texts(params string[] keys) => keys.Select(k => UiTool.nonBreakSpace(Lang.text(k))).ToArray();

        /// <summary>Moves the cursor down to the item (never onto a link, which would open a browser).</summary>
        static void Pick(Func<string[]> items, Func<int> idx, string item)
        {
            // Capped at 20 presses so a missing item ends in the failing assert below instead of
            // an endless loop.
            for (var i = 0; i < 20 && items()[idx()] != item; i++) Game.Press(Game.Down);
            Assert.Equal(item, items()[idx()]);
        }
        static void PickTitle(string item) => Pick(TitlePannel.strs, () => TitlePannel.Idx.value, item);
        /// <summary>
        /// The system menu has two entry lists chosen by GameMode: StrArr in normal play, StrArr2
        /// otherwise (the challenge test shows its contents).
        /// </summary>
        static void PickSystem(string item) => Pick(() => SaveData.GameMode == 0 ? SystemPannel.StrArr : SystemPannel.StrArr2, () => SystemPannel.Idx.value, item);
        static void SystemMenu() { Clear(); SystemPannel.ShowSystemMenu(); Game.Frames(5); }

        /// <summary>A new game in slot 0, started: the first battle's tutorial expedition.</summary>
        static void InGame()
        {
            Game.ToTitle();
            // Slot 0 is overwritten with a fresh file, and Start is invoked as the title menu
            // would invoke it.
            FileInfoUi.crudNewFile(0);
            FileInfoUi.Start.Invoke(null);
            Game.Until(() => UiManager.isOn("mapInfo"), 600);
        }

        /// <summary>
        /// Starts the host program in a process of its own on a save folder holding these files,
        /// for one frame (the start's save version check), and gives the files it leaves.
        /// </summary>
        static Func<string, string> BootWith(params (string file, string text)[] files)
        {
            // A unique folder per call keeps each spawned host from seeing the files of another
            // call.
            var home = Path.Combine(Game.Temp, "boot" + Guid.NewGuid().ToString("N"));
            // Same Documents layout under HOME that Game.SaveDir uses, so the host reads these
            // files as its saves.
            var dir = Path.Combine(home, "Documents", GameIO.GameName);
            Directory.CreateDirectory(dir);
            foreach (var (file, text) in files) File.WriteAllText(Path.Combine(dir, file), text);
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
            start.Environment["HOME"] = home;
            // Standard output is read to its end before WaitForExit, which keeps the child from
            // blocking on a full output pipe.
            using (var host = Process.Start(start)) { host.StandardInput.Close(); host.StandardOutput.ReadToEnd(); host.WaitForExit(); }
            // Gives null for a file the host removed, so callers can assert deletion.
            return file => File.Exists(Path.Combine(dir, file)) ? File.ReadAllText(Path.Combine(dir, file)) : null;
        }

        [Fact]
        public void AVersion54SaveKeepsItsSettingsButTheFlareAndAnOlderOneLosesItsSlots()
        {
            Game.Boot();
            // The levels are set only long enough to serialize a settings string carrying them,
            // then restored so the shared session is unchanged.
            var (music, flare) = (OptionValue.MusicLv, OptionValue.FlareLv);
            (OptionValue.MusicLv, OptionValue.FlareLv) = (3, 2);
            var settings = GameSerDer.publicStr();
            (OptionValue.MusicLv, OptionValue.FlareLv) = (music, flare);
            var slot = new[] { ("important0", GameSerDer.importantStr()), ("other0", GameSerDer.otherStr()) };
            var saved = BootWith(slot.Append(("ver", "54")).Append(("public", settings)).ToArray());
            // The settings file is split at its first separator, and the second part is an int
            // array in which this test reads the music level at index 2 and the flare level at
            // index 4.
            var levels = Serializer.DeserializerFor<int[]>().Invoke(Serializer.FirstSeparator.split(saved("public"))[1]);
            // A version-54 save keeps music at 3, but flare comes back as the default rather than
            // the 2 that was written.
            Assert.Equal((3, OptionValue.DefFlareLv), (levels[2], levels[4]));
            Assert.Equal(SaveData.Ver.ToString(), saved("ver"));
            Assert.NotNull(saved("important0") ?? saved("other0"));
            // The same slot files under version 40 are both deleted, and the version file is still
            // rewritten to the current one.
            saved = BootWith(slot.Append(("ver", "40")).ToArray());
            Assert.Null(saved("important0") ?? saved("other0"));
            Assert.Equal(SaveData.Ver.ToString(), saved("ver"));
        }

        [Fact]
        public void TheIntroStoryEndsAtTheTitleOnItsLastPageOrWhenSkipped()
        {
            foreach (var key in new[] { Game.Confirm, Game.Back })
            {
                Clear();
                // Three frames let the story show before the assert that the title is not up yet.
                StartStoryPannel.StartStory(0);
                Game.Frames(3);
                Assert.False(UiManager.isOn("titleFlag"));
                // A single press of either key is enough to bring up the title flag.
                Game.Press(key);
                Assert.True(UiManager.isOn("titleFlag"));
            }
        }

        [Fact]
        public void TheTitlesMenuEntriesShowWhatIsWrittenInThem()
        {
            Game.ToTitle();
            // Collects the string of every Text object in the scene; each translated title entry
            // must be among them.
            var screen = UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().Select(t => t.text).ToArray();
            Assert.All(Texts(TitlePannel.strs()), entry => Assert.Contains(entry, screen));
        }

        [Fact]
        public void NewGameAtTheTitleWritesTheSlotAndStartsTheFirstBattleTutorial()
        {
            Game.ToTitle();
            // Deleting both files of every slot leaves no save; the second ToTitle rebuilds the
            // menu from that state.
            for (var i = 0; i < DistanceLimits.FileCnt; i++) { GameIO.deleteImportant(i); GameIO.deleteOther(i); }
            Game.ToTitle();
            var slot = SaveData.FileIdx;
            Assert.Equal("开始游戏", TitlePannel.strs()[TitlePannel.Idx.value]);
            Watch();
            Game.Press(Game.Confirm);
            // The confirm writes both files of the current slot at once, before the map panel has
            // appeared.
            Assert.True(File.Exists(Save("important" + slot)) && File.Exists(Save("other" + slot)));
            Assert.NotNull(SaveData.FightTut);
            Game.Until(() => UiManager.isOn("mapInfo"), 600);
            NoFaults();
        }

        [Fact]
        public void TheTitleWithASaveLoadsSetsShowsTheCreditsQuitsOnAHoldAndContinues()
        {
            Game.ToTitle();
            // With slot 0 written, the rebuilt title menu leads with the two entries asserted
            // below.
            FileInfoUi.crudNewFile(0);
            Game.ToTitle();
            Assert.Equal(new[] { "继续", "载入" }, TitlePannel.strs().Take(2));
            Watch();
            // Each entry must open its panel, and Back must return to the title with that panel
            // closed.
            foreach (var (item, open) in new[] { ("载入", "file"), ("设置", "redBg"), ("制作人员", "credits") })
            {
                PickTitle(item);
                Game.Press(Game.Confirm);
                Assert.True(UiManager.isOn(open), item);
                Game.Press(Game.Back);
                Assert.True(UiManager.isOn("titleFlag") && !UiManager.isOn(open), item);
            }
            Assert.False(OptionPannel.IsOn);
            PickTitle("离开游戏");
            Game.Press(Game.Confirm);
            // A single press does not quit; only the 120-frame hold sets QuitRequested, which is
            // then cleared so later tests are not left with it set.
            Assert.False(PlayerLoop.QuitRequested);
            Hold(Game.Confirm);
            Assert.True(PlayerLoop.QuitRequested);
            PlayerLoop.QuitRequested = false;
            PickTitle("继续");
            // GameTime is set to 777 before continuing, and reads 0 afterwards, showing that
            // continue reloaded slot 0 from its file.
            SaveData.GameTime = 777;
            Game.Press(Game.Confirm);
            Assert.Equal((0, 0), (SaveData.FileIdx, SaveData.GameTime));
            Game.Until(() => UiManager.isOn("mapInfo"), 600);
            NoFaults();
        }

        static string Row(int slot) => UiManager.OpenGridObj("file").activeArr[slot].Item2["text"].text.text;

        [Fact]
        public void TheFilePanelStartsAGameInAnEmptySlotDeletesAUsedOneByAHoldAndContinuesAnother()
        {
            Game.ToTitle();
            FileInfoUi.crudNewFile(0);
            // The session's next save goes to the backup copy, as after any odd number of saves.
            if (!SaveData.IsImportantFileBackup) GameIO.saveImportant();
            // With its main file gone, slot 1 shows the empty-slot text.
            GameIO.deleteImportant(1);
            Game.ToTitle();
            PickTitle("载入");
            Game.Press(Game.Confirm);
            Watch();
            Assert.Equal(0, FilePannel.Idx.value);
            Game.Press(Game.Down);
            Assert.Equal(Lang.text("空"), Row(1));
            // Confirm on an empty row starts a new game in that slot.
            Game.Press(Game.Confirm);
            Game.Until(() => UiManager.isOn("mapInfo"), 600);
            Assert.Equal(1, SaveData.FileIdx);
            Assert.True(File.Exists(Save("important1")));
            // Saving records the slot's last play time, which row 1 must then show.
            GameIO.saveImportant();
            Game.ToTitle();
            PickTitle("载入");
            Game.Press(Game.Confirm);
            // The file panel reopens on the slot played last.
            Assert.Equal(1, FilePannel.Idx.value);
            Assert.Equal(SaveData.LastPlayTime, Row(1));
            Game.Press(KeyCode.E);
            Game.Press(Game.Confirm);
            // E followed by one Confirm still leaves the file; only the held Confirm below deletes
            // it.
            Assert.True(File.Exists(Save("important1")));
            Hold(Game.Confirm);
            // The delete removes the backup copy as well as the main file, and FileIdx falls back
            // to 0.
            Assert.False(File.Exists(Save("important1")) || File.Exists(Save("importantBackup1")));
            Assert.Equal(Lang.text("空"), Row(1));
            Assert.Equal(0, SaveData.FileIdx);
            Game.Press(Game.Up);
            Game.Press(Game.Confirm);
            Game.Until(() => UiManager.isOn("mapInfo"), 600);
            Assert.Equal(0, SaveData.FileIdx);
            NoFaults();
        }

        [Fact]
        public void EverySaveFileReadsBackWhatWasWrittenTheNewerImportantCopyWinning()
        {
            Game.ToTitle();
            FileInfoUi.crudNewFile(2);
            // Every value is set away from the fresh-file state, so a field that fails to
            // round-trip changes the serialized string.
            SaveData.GameTime = 4321; SaveData.MaxDiffculty = 3; SaveData.Difficulty = 2; SaveData.DayCnt = 9; SaveData.HeroStatValue = 85;
            OptionValue.MainVolLv = 1; OptionValue.SfxLv = 2; OptionValue.MusicLv = 3; OptionValue.VibrateLv = 4; OptionValue.FlareLv = 6;
            OptionValue.CamShakeLv = 7; OptionValue.ResolutionIdx = 2; OptionValue.SaturationLv = 8; OptionValue.MotionBlurLv = 9; OptionValue.isFull = true;
            GI.KeyInputDict[GI.InputType.Roll] = KeyCode.Z;
            GI.GamepadInputDict[GI.InputType.Roll] = "x";
            Func<string[]> all = () => new[] { GameSerDer.importantStr(), GameSerDer.otherStr(), GameSerDer.chrRecordStr(), GameSerDer.publicStr() };
            GameIO.saveImportant(); GameIO.saveOther(); GameIO.saveChrRecord(); GameIO.savePublic();
            var written = all();
            SaveData.GameTime = 0; SaveData.MaxDiffculty = 0; SaveData.Difficulty = 0; SaveData.DayCnt = 0; SaveData.HeroStatValue = 0;
            // Each settings function is called with 1 to move every setting away from what was
            // just saved.
            foreach (var f in OptionPannel.FuncDict.Values) f.Invoke(1);
            GI.toDefault();
            GameIO.loadImportant(true, 2); GameIO.loadOther(2); GameIO.loadChrRecord(2); GameIO.loadPublic();
            // All four serialized strings must equal what was written, which shows the load
            // restored every field.
            Assert.Equal(written, all());
            // Puts the settings, key tables and stat back to plain values and saves them, so later
            // tests boot from them.
            foreach (var f in OptionPannel.StrArr.Where(OptionPannel.DefaultDict.ContainsKey)) OptionPannel.DefaultDict[f].Item2.Invoke(null);
            OptionValue.ResolutionIdx = 0; OptionValue.isFull = false;
            SaveData.HeroStatValue = 50;
            GI.toDefault();
            GameIO.savePublic();
        }

        /// <summary>
        /// The tests read a row's current level by calling its function with 0.
        /// </summary>
        static int Level(int row) => OptionPannel.FuncDict[OptionPannel.StrArr[row]].Invoke(0);

        [Fact]
        public void EachOfTheElevenSettingsStepsTheMainVolumeIsRestoredAndAllAreSavedOnBack()
        {
            Game.ToTitle();
            PickTitle("设置");
            Game.Press(Game.Confirm);
            Watch();
            var rows = OptionPannel.StrArr.Length;
            var before = Enumerable.Range(0, rows).Select(Level).ToArray();
            // For each row, E changes its value and Down moves on; after 11 Downs on 11 rows the
            // cursor has wrapped to row 0.
            for (var row = 0; row < rows; row++) { Game.Press(KeyCode.E); Game.Press(Game.Down); }
            var after = Enumerable.Range(0, rows).Select(Level).ToArray();
            Assert.Equal(11, rows);
            Assert.All(Enumerable.Range(0, rows), r => Assert.NotEqual(before[r], after[r]));
            Assert.Equal(0, OptionPannel.Idx.value);
            // Row 0 shows a colon and then the level, for example ending in ":5" when the level is
            // 5.
            Assert.EndsWith(UiTool.nonBreakSpace(UiTool.Colon) + after[0], Menu()[0]);
            // Confirm on the main volume row sets it back to the default; it is pressed only when
            // the step moved it away from the default.
            if (after[0] != OptionValue.DefMainVolLv) Game.Press(Game.Confirm);
            Assert.Equal(OptionValue.DefMainVolLv, OptionValue.MainVolLv);
            // Back closes the panel and writes the settings file, which must match the session.
            Game.Press(Game.Back);
            Assert.False(OptionPannel.IsOn);
            var saved = GameSerDer.publicStr();
            Assert.Equal(saved, File.ReadAllText(Save("public")));
            // All settings are stepped with -1 and then reloaded, so the session must come back to
            // what was saved.
            foreach (var f in OptionPannel.FuncDict.Values) f.Invoke(-1);
            GameIO.loadPublic();
            Assert.Equal(saved, GameSerDer.publicStr());
            // Rows 1 and up are stepped back by -1 before saving; row 0 was already set to the
            // default.
            for (var row = 1; row < rows; row++) OptionPannel.FuncDict[OptionPannel.StrArr[row]].Invoke(-1);
            GameIO.savePublic();
            NoFaults();
        }

        [Fact]
        public void AReboundKeySwapsWithItsNeighbourIsSavedAndHoldingOnTheMenuKeyWhichTakesNoBoundKeyRestoresAll()
        {
            GI.toDefault();
            SystemMenu();
            PickSystem("键盘&手柄");
            Game.Press(Game.Confirm);
            Watch();
            // The input panel opens on the attack row, and Return starts rebinding it.
            Assert.Equal(GI.InputType.Atk, InputPannel.InpTyps[InputPannel.Idx.value]);
            Game.Press(KeyCode.Return);
            Assert.True(GI.IsInInputAdjust);
            Game.Press(KeyCode.K);
            // After K is pressed for attack, attack holds K and parry takes attack's former J;
            // confirm keeps J.
            Assert.Equal(new[] { KeyCode.K, KeyCode.J, KeyCode.J }, new[] { GI.InputType.Atk, GI.InputType.Parry, GI.InputType.Confirm }.Select(t => GI.KeyInputDict[t]));
            Game.Press(KeyCode.Return);
            Game.Press(Game.Back);
            Assert.False(InputPannel.IsOn);
            // Resetting to defaults and then loading shows the rebinding reached the settings
            // file.
            GI.toDefault();
            GameIO.loadPublic();
            Assert.Equal(KeyCode.K, GI.KeyInputDict[GI.InputType.Atk]);
            PickSystem("键盘&手柄");
            Game.Press(Game.Confirm);
            // Up from the first row lands on the menu row.
            Game.Press(Game.Up);
            Assert.Equal(GI.InputType.Menu, InputPannel.InpTyps[InputPannel.Idx.value]);
            Game.Press(KeyCode.Return);
            // Holding Confirm while adjusting the menu row restores every binding, and the menu
            // key stays Escape.
            Hold(Game.Confirm);
            Assert.Equal(KeyCode.Escape, GI.KeyInputDict[GI.InputType.Menu]);
            Assert.True(GI.isDefault());
            Game.Press(KeyCode.Return);
            Game.Press(Game.Back);
            Assert.Equal(GameSerDer.publicStr(), File.ReadAllText(Save("public")));
            NoFaults();
        }

        [Fact]
        public void TheSystemMenuOpensSettingsKeysAndHelpAndEachGoesBackToIt()
        {
            InGame();
            SystemMenu();
            Watch();
            // In normal play the system menu lists these five entries in this order.
            var items = Texts("设置", "键盘&手柄", "帮助", "回到主菜单", "重新开始");
            Assert.Equal(items, Menu());
            // Each entry must open its panel, and Back must close it and leave the menu unchanged.
            foreach (var (item, isOn) in new (string, Func<bool>)[] { ("设置", () => OptionPannel.IsOn), ("键盘&手柄", () => InputPannel.IsOn), ("帮助", () => HelpPannel.IsOn) })
            {
                PickSystem(item);
                Game.Press(Game.Confirm);
                Assert.True(isOn(), item);
                Game.Press(Game.Back);
                Assert.False(isOn(), item);
                Assert.Equal(items, Menu());
            }
            PickSystem("帮助");
            Game.Press(Game.Confirm);
            var pages = HelpPannel.TutTyps.Length;
            // With N pages the counter goes 1 to 2 on E, back to 1 on Q, then to N on a second Q.
            foreach (var (key, page) in new[] { (KeyCode.E, 2), (KeyCode.Q, 1), (KeyCode.Q, pages) })
            {
                Game.Press(key);
                Assert.Equal(page + "/" + pages, Game.Text("bottomLtrt2", "text"));
            }
            Game.Press(Game.Back);
            NoFaults();
        }

        [Fact]
        public void RestartRunsTheGameAgainOnAHoldAndMainMenuGoesBackToTheTitle()
        {
            InGame();
            SystemMenu();
            Watch();
            PickSystem("重新开始");
            // A single Confirm does not restart the game; only the hold that follows brings the
            // map panel back.
            Game.Press(Game.Confirm);
            Assert.False(UiManager.isOn("mapInfo"));
            Hold(Game.Confirm);
            Game.Until(() => UiManager.isOn("mapInfo"), 600);
            SystemMenu();
            PickSystem("回到主菜单");
            Hold(Game.Confirm);
            Assert.True(UiManager.isOn("titleFlag"));
            // Down moving the cursor to index 1 shows the title menu takes input after the return.
            Game.Press(Game.Down);
            Assert.Equal(1, TitlePannel.Idx.value);
            NoFaults();
        }

        [Fact]
        public void InAChallengeTheSystemMenuAbandonsItInsteadOfRestartingAndWarnsBeforeTheMainMenu()
        {
            foreach (var item in new[] { "放弃挑战", "回到主菜单" })
            {
                InGame();
                Watch();
                // The tower fight runs for 300 frames before the system menu is opened, so the
                // challenge is under way.
                TowerMapSelPannel.startTowerFight(new[] { "hall" });
                Game.Frames(300);
                SystemMenu();
                // During a challenge the menu leads with the abandon entry in place of restart.
                Assert.Equal(Texts("放弃挑战", "设置", "键盘&手柄", "帮助", "回到主菜单"), Menu());
                PickSystem(item);
                // Only selecting the main-menu entry shows the middle-text warning, before any
                // confirm.
                Assert.Equal(item == "回到主菜单", UiManager.isOn("middleText"));
                Hold(Game.Confirm);
                // Either way the hold ends the challenge and GameMode returns to 0.
                Assert.Equal(0, SaveData.GameMode);
                if (item == "回到主菜单") Assert.True(UiManager.isOn("titleFlag"));
                else
                {
                    // Abandoning starts a new run with the first-battle tutorial set, ending at
                    // the map.
                    Assert.NotNull(SaveData.FightTut);
                    Game.Until(() => UiManager.isOn("mapInfo"), 600);
                }
                NoFaults();
            }
        }
    }
}
