using System;
using System.IO;
using System.Linq;
using Pumpkin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pumpkin.Tests
{
    /// <summary>
    /// The game as the tests run it: data files and saves in a temporary folder, the host's scene,
    /// and frames fed with keys. The
    /// game keeps its state in statics, so it boots once per test run and every test goes on from
    /// where the last one left it, setting up what it needs through the game's own flows.
    /// </summary>
    public static class Game
    {
        public const float FrameTime = 1f / 60f;
        public static readonly string Temp = Path.Combine(Path.GetTempPath(), "pumpkin-tests-" + Guid.NewGuid().ToString("N"));
        public static string SaveDir => Path.Combine(Temp, "Documents", "Pumpkin");
        static bool booted;

        /// <summary>Boots the game the first time, up to the intro story's first page.</summary>
        public static void Boot()
        {
            if (booted) return;
            booted = true;
            var root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Pumpkin.sln"))) root = Path.GetDirectoryName(root);
            var assets = Path.Combine(Temp, "StreamingAssets");
            foreach (var f in Directory.GetFiles(Path.Combine(root, "StreamingAssets"), "*", SearchOption.AllDirectories))
            {
                var to = Path.Combine(assets, Path.GetRelativePath(Path.Combine(root, "StreamingAssets"), f));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            Environment.SetEnvironmentVariable("PUMPKIN_STREAMING_ASSETS", assets);
            Environment.SetEnvironmentVariable("HOME", Temp);
            Host.Start();
            Until(() => UiManager.isOn("startStory"), 600);
        }

        /// <summary>Runs frames, holding the keys in the first one.</summary>
        public static void Frames(int count, params KeyCode[] keys)
        {
            for (var i = 0; i < count; i++) PlayerLoop.RunFrame(FrameTime, i == 0 ? keys : new KeyCode[0]);
        }

        /// <summary>A key pressed for one frame, then a few frames for the game to answer.</summary>
        public static void Press(KeyCode key, int after = 5) => Frames(after + 1, key);

        /// <summary>Runs frames until the condition holds; fails after the given number.</summary>
        public static void Until(Func<bool> condition, int maxFrames = 300)
        {
            for (var i = 0; i < maxFrames && !condition(); i++) PlayerLoop.RunFrame(FrameTime);
            Assert.True(condition(), "still waiting after " + maxFrames + " frames; log:\n" + string.Join("\n", PlayerLoop.LogLines.TakeLast(20)));
        }

        /// <summary>
        /// The keys of the default key table (Bootstrap/InputConfig.cs): J confirms, K goes back,
        /// W, S, A and D move the cursor, Escape opens the menu.
        /// </summary>
        public const KeyCode Confirm = KeyCode.J, Back = KeyCode.K, Up = KeyCode.W, Down = KeyCode.S, Left = KeyCode.A, Right = KeyCode.D, Menu = KeyCode.Escape;

        /// <summary>
        /// Stops what is running and opens the title menu, as the system menu's main menu entry does
        /// (a challenge left that way ends there).
        /// </summary>
        public static void ToTitle()
        {
            Boot();
            if (SaveData.GameMode == 1) { SaveDataFunc.crudSaveData(); SaveData.GameMode = 0; }
            SystemPannel.ToMainMenu.Invoke(true);
            Frames(5);
        }

        /// <summary>The text of a named part of an open panel.</summary>
        public static string Text(string panel, string part) => UiManager.PannelObjDict[panel].TextByName[part].text.text;
    }
}
