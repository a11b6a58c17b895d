// Does the engine's part for the game, in place of the Unity player: makes the scene (Host.cs) and
// runs frames. Each line of standard input names a key to press for one frame (a KeyCode name, e.g.
// Return), a key and a number of frames to hold it down (e.g. `D 200`: walking through a room, and
// the holds that delete a save or quit), or a number of frames to wait. The log goes to the console
// as it is written; after each line the texts of the active Text components (the screen) are
// printed. `--trailer` starts the trailer mode.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const float FrameTime = 1f / 60f;
Host.Start(isTrailer: args.Contains("--trailer"));
PlayerLoop.RunFrame(FrameTime);
ShowScreen();
string line;
while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
{
    line = line.Trim();
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var hold = 1;
    if (words.Length == 1 && int.TryParse(line, out var frames)) for (var i = 0; i < frames; i++) PlayerLoop.RunFrame(FrameTime);
    else if (words.Length is 1 or 2 && Enum.TryParse<KeyCode>(words[0], out var key) && (words.Length == 1 || int.TryParse(words[1], out hold)))
        for (var i = 0; i < hold; i++) PlayerLoop.RunFrame(FrameTime, key);
    else { Console.WriteLine("not a key or a number: " + line); continue; }
    ShowScreen();
}

static void ShowScreen()
{
    PlayerLoop.LogLines.Clear();
    foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != ""))
        Console.WriteLine("screen: " + text.text);
}
