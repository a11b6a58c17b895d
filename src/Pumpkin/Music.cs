/*
 * Plays one looping music clip through a single AudioSource whose state, along with the clip
 * tables and fade tasks, is kept in SoundConfig and read through the properties here. load pulls a
 * map's clip bundles into ClipDict, setClip or setClipCore picks the clip name for the current
 * room, and play, stop, stopSlow, pause and continuePlay each start a fade task in unscaled time.
 * Before a new fade is stored, the previous task's flag is cleared. Story themes go through
 * playStoryCore, which starts the clip after a 0.75 second wait. init must come first, and load
 * must come before setClipCore for the map being played.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Bootstrap;
using UnityEngine;

namespace Pumpkin
{
  /// <summary>
  /// Plays one music track at a time through AudioSrc. Every fade runs as a Task kept in PlayTask,
  /// and story themes start through MainTitleTask. init makes AudioSrc, so it must run before any
  /// other method here.
  /// </summary>
  public static class Music
  {
    /// <summary>
    /// Each property forwards to SoundConfig, so this class holds no fields of its own, and any
    /// code that shares SoundConfig sees the same source, task and dictionaries.
    /// </summary>
    internal static AudioSource AudioSrc { get { return SoundConfig.AudioSrc; } set { SoundConfig.AudioSrc = value; } }
    internal static Task PlayTask { get { return SoundConfig.PlayTask; } set { SoundConfig.PlayTask = value; } }
    public static Dictionary<string, AudioClip> ClipDict { get { return SoundConfig.ClipDict; } set { SoundConfig.ClipDict = value; } }
    internal static List<string> AbNames { get { return SoundConfig.AbNames; } }

    public static AudioClip OssuaryClip { get { return SoundConfig.OssuaryClip; } set { SoundConfig.OssuaryClip = value; } }
    public static AudioClip MainTitleClip { get { return SoundConfig.MainTitleClip; } set { SoundConfig.MainTitleClip = value; } }
    public static AudioClip EndStoryClip { get { return SoundConfig.EndStoryClip; } set { SoundConfig.EndStoryClip = value; } }
    public static AudioClip NormalEndStoryClip { get { return SoundConfig.NormalEndStoryClip; } set { SoundConfig.NormalEndStoryClip = value; } }

    /// <summary>
    /// Wraps an Action as an F# function for the Utils helpers; null is returned because F#
    /// represents unit as null.
    /// </summary>
    static FSharpFunc<T, Unit> fun<T>(Action<T> f) => FSharpFunc<T, Unit>.FromConverter(x => { f(x); return null; });
    static FSharpFunc<T, bool> pred<T>(Func<T, bool> f) => FSharpFunc<T, bool>.FromConverter(x => f(x));

    // BGM  Volume
    public static Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>[] Datas0 { get { return SoundConfig.Datas0; } }
    /// <summary>
    /// setClipCore reads entries 0, 1 and 2 by position, using only Item1 as the clip name.
    /// </summary>
    public static Tuple<string, float>[] Datas1 { get { return SoundConfig.Datas1; } }
    public static Tuple<string, string, float>[] Datas3 { get { return SoundConfig.Datas3; } }
    public static Tuple<string, float>[] Data4 { get { return SoundConfig.Data4; } }
    /// <summary>
    /// Maps a map name to its three clip names in table order. The slots are positional: for
    /// graveyard, slot 1 is "Revenge_of_the_Night_Stalker__40s_Loop".
    /// </summary>
    public static IDictionary<string, Tuple<string, string, string>> MapDict { get { return SoundConfig.MapDict; } }
    public static IDictionary<string, string> PropDict { get { return SoundConfig.PropDict; } }
    /// <summary>
    /// Keyed by clip name. A later pair with the same key overwrites an earlier one. The third clip
    /// of each map gets 10% extra, so "Retribution (Loop)" becomes 1 * 1.1 = 1.1. For props the key
    /// is the shared clip name, so several rows could collapse into one key.
    /// </summary>
    public static IDictionary<string, float> VolumeDict { get { return SoundConfig.VolumeDict; } }
    /// <summary>
    /// Makes the one music source and loads the clips played outside the maps.
    /// </summary>
    public static void init()
    {
      // One GameObject carries the only music source; loop is set so each track repeats until a
      // stop fade ends it.
      AudioSrc = new GameObject("MusicPar").AddComponent<AudioSource>();
      AudioSrc.playOnAwake = false;
      AudioSrc.loop = true;
      // The bundle and clip names follow the map bundles under mus/ and the clip properties.
      var ab = Utils.loadAb("mus/main");
      OssuaryClip = ab.LoadAsset<AudioClip>("ossuary");
      MainTitleClip = ab.LoadAsset<AudioClip>("mainTitle");
      EndStoryClip = ab.LoadAsset<AudioClip>("endStory");
      NormalEndStoryClip = ab.LoadAsset<AudioClip>("normalEndStory");
      // The bundle is unloaded once the four clips are held in the properties above.
      Utils.unload(ab);
    }
    /// <summary>
    /// Falls back to 1, without the music option, when there is no source, no clip, or no
    /// VolumeDict entry for the clip name. Otherwise a table value of 1.1 with a music option of
    /// 0.5 gives 0.55.
    /// </summary>
    public static float volume()
    {
      if (AudioSrc == null)
        return 1;

      if (AudioSrc.clip == null)
        return 1;

      if (!VolumeDict.ContainsKey(AudioSrc.clip.name))
        return 1;

      return VolumeDict[AudioSrc.clip.name] * OptionValue.music();
    }
    /// <summary>
    /// AbNames records every bundle already loaded, so each bundle loads at most once. Clip names
    /// must be unique across bundles, because Dictionary.Add throws on a duplicate key.
    /// </summary>
    public static void load(MapInfo map)
    {
      // マップ固有BGM
      if (!AbNames.Contains(map.mapName))
      {
        AbNames.Add(map.mapName);

        var ab = Utils.loadAb("mus/" + map.mapName);
        var clips = ab.LoadAllAssets<AudioClip>();

        Utils.iter<AudioClip>().Invoke(fun<AudioClip>(x => ClipDict.Add(x.name, x))).Invoke(clips);

        Utils.unload(ab);
      }

      // 入れる
      if (!AbNames.Contains("other"))
      {
        // The "other" bundle is needed only when some battle room's item passes isHide or
        // isGoldMan, the cases that setClipCore serves from Datas1.
        if (Utils.exists<RoomObj>().Invoke(pred<RoomObj>(x => x is RoomObj.RoomBattle battle && (DistanceLimits.isHide(battle.item) || DistanceLimits.isGoldMan(battle.item)))).Invoke(map.roomList))
        {
          AbNames.Add("other");

          var ab = Utils.loadAb("mus/other");
          var clips = ab.LoadAllAssets<AudioClip>();

          Utils.iter<AudioClip>().Invoke(fun<AudioClip>(x => ClipDict.Add(x.name, x))).Invoke(clips);

          Utils.unload(ab);
        }
      }

      // 入れる
      if (!AbNames.Contains("prop"))
      {
        // This matches setClipCore's prop branch: a room with a nonzero Tag that is neither a
        // battle nor a box.
        if (Utils.exists<RoomObj>().Invoke(pred<RoomObj>(x => !(x.Tag == 0 || x is RoomObj.RoomBattle || x is RoomObj.RoomBox))).Invoke(map.roomList))
        {
          AbNames.Add("prop");

          var ab = Utils.loadAb("mus/prop");
          var clips = ab.LoadAllAssets<AudioClip>();

          Utils.iter<AudioClip>().Invoke(fun<AudioClip>(x => ClipDict.Add(x.name, x))).Invoke(clips);

          Utils.unload(ab);
        }
      }
    }
    /// <summary>
    /// Picks a clip name for the room and sets it on the source. A battle room is resolved by its
    /// item; a room with Tag 0 or a box room gets no clip; any other room looks up its Description
    /// in PropDict.
    /// </summary>
    public static void setClipCore(string mapName, RoomObj roomObj)
    {
      string battleClip(RoomObj.RoomBattle x)
      {
        switch (x.item)
        {
          // Fixed items are checked before the map table, so "mummy2" gives Datas1[1].Item1 on
          // every map.
          case "ass1": case "assLeader": return Datas1[0].Item1;
          case "mummy": case "mummy2": return Datas1[1].Item1;
          case var a when DistanceLimits.isGoldMan(a): return Datas1[2].Item1;
          default:
            {
              var tpl = MapDict[mapName];
              var tpl2 = tpl.Item2;
              var tpl1 = tpl.Item1;
              var tpl3 = tpl.Item3;

              // Cases run in order, so an item that passes both isFixChr and isFreeChr gets slot
              // 1, not slot 2.
              switch (x.item)
              {
                case "goat" : return tpl1;
                case "demon" : return tpl3;
                case var a when DistanceLimits.isFixChr(a) : return tpl1;
                case var a when DistanceLimits.isFreeChr(a) || DistanceLimits.isFixChr2(a) : return tpl2;
                default: return tpl3;
              }
            }
        }
      }

      var str =
        roomObj is RoomObj.RoomBattle battle ? battleClip(battle) :
        roomObj.Tag == 0 || roomObj is RoomObj.RoomBox ? "" :
        PropDict.ContainsKey(roomObj.Description) ? PropDict[roomObj.Description] : "";

      // An empty name clears the clip. Any other name must already be in ClipDict from load, or
      // the indexer throws KeyNotFoundException.
      AudioSrc.clip = str == "" ? null : ClipDict[str];
    }
    public static void setClip()
    {
      // Uses the saved map and room indices, so both must be within range for the saved lists.
      var map = SaveData.Maps[SaveData.MapIdx];
      var roomObj = map.roomList[SaveData.RoomIdx];

      setClipCore(map.mapName, roomObj);
    }
    public static void setVolume()
    {
      // Only a playing source is updated, and a paused source still counts as playing here because
      // pause does not stop it.
      if (AudioSrc.isPlaying)
        AudioSrc.volume = volume();
    }
    public static void play()
    {
      // The flag is cleared before the null check, so the old task is flagged even when there is
      // nothing to play.
      PlayTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      AudioSrc.Play();
      AudioSrc.volume = 0;

      // This fades in over 2 seconds. volume() is recomputed at each step, so x = 1 gives half the
      // current target, and the end callback sets the exact target.
      PlayTask = Utils.excute(Utils.unScaledDurTask(
        2,
        fun<float>(x => AudioSrc.volume = volume() * x / 2),
        fun<Unit>(_ => AudioSrc.volume = volume())
      ));
    }

    public static Task MainTitleTask { get { return SoundConfig.MainTitleTask; } set { SoundConfig.MainTitleTask = value; } }
    internal static void playStoryCore(AudioClip clip)
    {
      // Asking for the clip that is already playing does nothing, so repeated calls do not restart
      // the track.
      if (AudioSrc.clip == clip && AudioSrc.isPlaying)
        return;

      MainTitleTask.flag = false;

      // After 0.75 seconds the clip is swapped and play starts its own 2 second fade-in.
      MainTitleTask = Utils.excute(Utils.waitTask(0.75f, fun<Unit>(_ => { AudioSrc.clip = clip; Music.play(); })));
    }
    public static void playMainTitle() => playStoryCore(MainTitleClip);
    public static void playOssuary() => playStoryCore(OssuaryClip);
    public static void playEndStory() => playStoryCore(EndStoryClip);
    public static void playNormalEndStory() => playStoryCore(NormalEndStoryClip);
    public static void stop()
    {
      PlayTask.flag = false;
      // Also clears the story task's flag, so a stop covers a story start that is still waiting.
      MainTitleTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      // This fades out over 3 seconds and then stops the source. At x = 1.5 the volume is half of
      // volume().
      PlayTask = Utils.excute(Utils.unScaledDurTask(
        3,
        fun<float>(x => AudioSrc.volume = volume() * (1 - x / 3)),
        fun<Unit>(_ => AudioSrc.Stop())
      ));
    }
    public static void stopSlow()
    {
      PlayTask.flag = false;
      MainTitleTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      // This is the same as stop but takes 6 seconds: at x = 3 the volume is half of volume().
      PlayTask = Utils.excute(Utils.unScaledDurTask(
        6,
        fun<float>(x => AudioSrc.volume = volume() * (1 - x / 6)),
        fun<Unit>(_ => AudioSrc.Stop())
      ));
    }
    public static void pause()
    {
      PlayTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      // The fade starts from the current level rather than from volume(), so pausing halfway
      // through a fade-in goes smoothly to zero. The source is never stopped, and MainTitleTask is
      // left alone.
      var vol = AudioSrc.volume;

      PlayTask = Utils.excute(Utils.unScaledDurTask(
        1,
        fun<float>(x => AudioSrc.volume = vol * (1f - x / 1)),
        fun<Unit>(a => Utils.empf(a))
      ));
    }
    public static void continuePlay()
    {
      PlayTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      var vol = AudioSrc.volume;
      // This ramps in a straight line from the current level to the target. From 0 to a target of
      // 0.8, x = 0.5 gives 0.4.
      var b = volume() - vol;

      PlayTask = Utils.excute(Utils.unScaledDurTask(
        1,
        fun<float>(x => AudioSrc.volume = vol + b * x / 1),
        fun<Unit>(_ => AudioSrc.volume = volume())
      ));
    }

    /// <summary>
    /// Keeps the map name and the three clip names, dropping their volumes. This gives the shape of
    /// the MapDict entries.
    /// </summary>
    internal sealed class LevelMusicMapper : FSharpFunc<Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>, Tuple<string, Tuple<string, string, string>>>
    {
      public override Tuple<string, Tuple<string, string, string>> Invoke(Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>> t)
      {
        return new Tuple<string, Tuple<string, string, string>>(t.Item1, new Tuple<string, string, string>(t.Item2.Item1, t.Item3.Item1, t.Item4.Item1));
      }
    }

    /// <summary>
    /// Keeps the first two strings and drops the float, which gives the shape of the PropDict
    /// entries.
    /// </summary>
    internal sealed class AmbienceMapper : FSharpFunc<Tuple<string, string, float>, Tuple<string, string>>
    {
      public override Tuple<string, string> Invoke(Tuple<string, string, float> t)
      {
        return new Tuple<string, string>(t.Item1, t.Item2);
      }
    }

    internal sealed class TrackSelector : FSharpFunc<Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>, Tuple<string, float>[]>
    {
      public override Tuple<string, float>[] Invoke(Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>> t)
      {
        // The third clip's volume is raised by 10%, so 0.8 becomes 0.88, while the first two pass
        // through unchanged.
        return new Tuple<string, float>[] { t.Item2, t.Item3, new Tuple<string, float>(t.Item4.Item1, t.Item4.Item2 * 1.1f) };
      }
    }

    internal sealed class TrackMapper : FSharpFunc<Tuple<string, string, float>, Tuple<string, float>>
    {
      public override Tuple<string, float> Invoke(Tuple<string, string, float> t)
      {
        // Keys the pair by the second string, the clip name, with its volume, which gives the
        // shape of the VolumeDict entries.
        return new Tuple<string, float>(t.Item2, t.Item3);
      }
    }
  }
}
