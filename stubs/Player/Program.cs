// Does the engine's part for the game, in place of the Unity player: makes the scene's named roots
// as blank placeholders (the scene itself is not here), adds the start component and runs frames.
// Each line of standard input names a key to press for one frame (a KeyCode name, e.g. Return) or
// a number of frames to wait. The log goes to the console as it is written; after each line the
// texts of the active Text components (the screen) are printed. `--trailer` starts the trailer mode.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const float FrameTime = 1f / 60f;
// The saves go to the documents folder, which .NET gives only where it exists.
Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents"));
foreach (var name in new[] { "Canvas", "Canvas2", "__Cam", "__UiCam", "__UiImg" }) PlayerLoop.CreatePlaceholder(name);
var camera = new GameObject("Camera");
camera.AddComponent<Camera>();
camera.transform.SetParent(PlayerLoop.CreatePlaceholder("__RenderTexCam").transform);
var entry = new GameObject("Main").AddComponent<Pumpkin.Entry>();
entry.isTrailer = args.Contains("--trailer");
entry.uiSfx = PlayerLoop.CreatePlaceholder("UiSfx");
entry.heartBeat = PlayerLoop.CreatePlaceholder("HeartBeat");
PlayerLoop.RunFrame(FrameTime);
ShowScreen();
string line;
while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (int.TryParse(line, out var frames)) for (var i = 0; i < frames; i++) PlayerLoop.RunFrame(FrameTime);
    else if (Enum.TryParse<KeyCode>(line, out var key)) PlayerLoop.RunFrame(FrameTime, key);
    else { Console.WriteLine("not a key or a number: " + line); continue; }
    ShowScreen();
}

static void ShowScreen()
{
    PlayerLoop.LogLines.Clear();
    foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != ""))
        Console.WriteLine("screen: " + text.text);
}
