using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pumpkin
{
  /// <summary>
  /// Plays one music track at a time through AudioSrc. Every fade runs as a Task kept in PlayTask,
  /// and story themes start through MainTitleTask. Both tasks, AudioSrc and ClipDict must be set
  /// before any method here is called.
  /// </summary>
  public static class Music
  {
    internal static AudioSource AudioSrc { get; set; }
    internal static Task PlayTask { get; set; }
    public static Dictionary<string, AudioClip> ClipDict { get; set; }
    /// <summary>
    /// Names of bundles already loaded into ClipDict, so each bundle is loaded only once.
    /// </summary>
    internal static List<string> AbNames { get; } = new List<string>();

    public static AudioClip OssuaryClip { get; set; }
    public static AudioClip MainTitleClip { get; set; }
    public static AudioClip EndStoryClip { get; set; }
    public static AudioClip NormalEndStoryClip { get; set; }

    /// <summary>
    /// A later pair with the same key overwrites an earlier one. In VolumeDict, "MainTitle" ends up
    /// at 0.4 * 1.1 = 0.44, not 0.8.
    /// </summary>
    static IDictionary<TKey, TValue> toDict<TKey, TValue>(IEnumerable<Tuple<TKey, TValue>> pairs)
    {
      var dict = new Dictionary<TKey, TValue>();

      foreach (var pair in pairs)
        dict[pair.Item1] = pair.Item2;

      return dict;
    }
    static FSharpFunc<T, Unit> fun<T>(Action<T> f) => FSharpFunc<T, Unit>.FromConverter(x => { f(x); return null; });
    static FSharpFunc<T, bool> pred<T>(Func<T, bool> f) => FSharpFunc<T, bool>.FromConverter(x => f(x));

    // BGM  Volume
    public static Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>[] Datas0 { get; } =
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>[]
    {
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map01", new Tuple<string, float>("map01 1", 0.4f), new Tuple<string, float>("map01 2", 0.5f),  new Tuple<string, float>("map01 3", 0.7f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map02", new Tuple<string, float>("map02 1", 0.7f), new Tuple<string, float>("map02 2", 0.5f),  new Tuple<string,float>("map02 3", 1.0f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map03", new Tuple<string, float>("map03 2", 0.45f), new Tuple<string, float>("map03 3", 0.5f),  new Tuple<string,float>("map03 1", 0.5f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map04", new Tuple<string, float>("map04 2", 0.7f), new Tuple<string,float>("map04 3", 0.6f), new Tuple<string, float>("map04 1", 1.0f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map05", new Tuple<string, float>("map05 1", 0.8f), new Tuple<string, float>("map05 3", 0.6f), new Tuple<string, float>("map05 2", 0.8f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map06", new Tuple<string, float>("map06 1", 0.6f), new Tuple<string, float>("map06 2", 0.8f), new Tuple<string, float>("map06 3", 0.8f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map07", new Tuple<string, float>("map07 3", 0.8f), new Tuple<string, float>("map07 1", 0.5f), new Tuple<string, float>("map07 2", 0.6f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map08", new Tuple<string, float>("map08 1", 0.8f), new Tuple<string, float>("map08 2", 0.8f), new Tuple<string, float>("map08 3", 0.6f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map09", new Tuple<string, float>("map09 2", 0.4f), new Tuple<string, float>("map09 1", 0.5f), new Tuple<string, float>("map09 3", 0.7f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map10", new Tuple<string, float>("map10 1", 0.7f), new Tuple<string, float>("map10 3", 0.6f), new Tuple<string, float>("map10 2", 0.8f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map11", new Tuple<string, float>("map11 1", 0.7f), new Tuple<string, float>("map11 2", 0.7f), new Tuple<string, float>("map11 3", 0.7f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map12", new Tuple<string, float>("map12 2", 0.5f), new Tuple<string, float>("map12 1", 0.5f), new Tuple<string, float>("map12 3", 0.6f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map13", new Tuple<string, float>("map13 3", 0.6f), new Tuple<string, float>("map13 1", 0.8f), new Tuple<string, float>("map13 2", 0.6f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map14", new Tuple<string, float>("map14 1", 0.6f), new Tuple<string, float>("map14 2", 0.5f), new Tuple<string, float>("map14 3", 0.7f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map18", new Tuple<string, float>("map18 1", 0.5f), new Tuple<string, float>("map18 2", 0.5f), new Tuple<string, float>("map18 3", 0.5f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map19", new Tuple<string, float>("map19 1", 0.6f), new Tuple<string, float>("map19 2", 0.6f), new Tuple<string, float>("map19 3", 0.7f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map20", new Tuple<string, float>("map20 1", 0.7f), new Tuple<string, float>("map20 2", 0.6f), new Tuple<string, float>("map20 3", 0.7f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map26", new Tuple<string, float>("map26 1", 0.5f), new Tuple<string, float>("map26 2", 0.5f), new Tuple<string, float>("map26 3", 0.5f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("map27", new Tuple<string, float>("map27 1", 0.8f), new Tuple<string, float>("map27 2", 0.8f), new Tuple<string, float>("map27 3", 0.8f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("bigBoss", new Tuple<string, float>("bigBoss1", 0.9f), new Tuple<string, float>("bigBoss2", 0.9f), new Tuple<string, float>("bigBoss3", 0.5f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("GameOver", new Tuple<string, float>("GameOver 1", 0.7f), new Tuple<string, float>("GameOver 2", 0.7f), new Tuple<string, float>("GameOver 3", 0.7f)),
      new Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>("MainTitle", new Tuple<string, float>("MainTitle", 0.8f), new Tuple<string, float>("MainTitle", 0.8f), new Tuple<string, float>("MainTitle", 0.4f)),
    };
    public static Tuple<string, float>[] Datas1 { get; } = new Tuple<string, float>[]
    {
      new Tuple<string, float>("assLeader", 0.5f),
      new Tuple<string, float>("mummy", 0.6f),
      new Tuple<string, float>("goldMan", 0.6f),
    };
    public static Tuple<string, string, float>[] Datas3 { get; } = new Tuple<string, string, float>[]
    {
      new Tuple<string, string, float>("Guard", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Frost", "CommonMapThara", 0.3f),
                                  
      new Tuple<string, string, float>("SquareCarpet", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("SquareCarpet2", "CommonMapThara", 0.3f),
                                 
      new Tuple<string, string, float>("Pot", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Pot2", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Chair", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Chair2", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Chair3", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Chair4", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Excavator", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("IceBlock", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("ohaka", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("ohaka2", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuA", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuB", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuC", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuD", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuE", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuF", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuG", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuH", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuI", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuJ", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("MugiKotubuK", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("SyachoZou", "CommonMapThara", 0.3f),

      new Tuple<string, string, float>("KotubuA1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuB1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuC1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuD1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuE1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuF1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuG1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuH1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuI1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuJ1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuK1", "Kotubu", 0.3f),
      new Tuple<string, string, float>("KotubuL1", "Kotubu", 0.3f),
                                 
      new Tuple<string, string, float>("Door1", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Door2", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Door3", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Door4", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Rock1", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Rock2", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("Rock3", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("RockGoma1", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("RockGoma2", "CommonMapThara", 0.3f),
      new Tuple<string, string, float>("RockGoma3", "CommonMapThara", 0.3f),
                                 
      new Tuple<string, string, float>("GrassRowA", "Grass", 0.3f),
      new Tuple<string, string, float>("GrassRowA2", "Grass", 0.3f),
      new Tuple<string, string, float>("GrassRowA3", "Grass", 0.3f),
      new Tuple<string, string, float>("GrassRowB", "Grass", 0.3f),
      new Tuple<string, string, float>("GrassRowB2", "Grass", 0.3f),
      new Tuple<string, string, float>("GrassRowC", "Grass", 0.3f),
      new Tuple<string, string, float>("GrassRowD", "Grass", 0.3f),
      new Tuple<string, string, float>("GrassRowE", "Grass", 0.3f),
                                 
      new Tuple<string, string, float>("MushiB", "Yasiki2", 0.3f),
      new Tuple<string, string, float>("KaboA", "Yasiki2", 0.3f),
      new Tuple<string, string, float>("Wood01", "Yasiki2", 0.3f),
    };
    public static Tuple<string, float>[] Data4 { get; } = new Tuple<string, float>[]
    {
      new Tuple<string, float>("ItemGet", 0.8f),
      new Tuple<string, float>("StairWalk", 0.4f),
      new Tuple<string, float>("BoxOpen", 0.8f),
      new Tuple<string, float>("PaperItemGet", 0.8f),
      new Tuple<string, float>("ButtonSw", 0.8f),
      new Tuple<string, float>("Cursor", 0.8f),
      new Tuple<string, float>("ToStairFall", 0.8f),
      new Tuple<string, float>("GetOreIron", 0.8f),
      new Tuple<string, float>("GetOreOrikalco", 0.8f),
      new Tuple<string, float>("GetOreAqua", 0.8f),
      new Tuple<string, float>("CraftItemGet", 0.8f),
      new Tuple<string, float>("GetOreCarbon", 0.8f),
      new Tuple<string, float>("Pass", 0.8f),
      new Tuple<string, float>("Door", 0.8f),
                                 
      new Tuple<string, float>("NormalAttack", 0.8f),
      new Tuple<string, float>("NormalWind", 0.8f),
    };
    /// <summary>
    /// Maps a map name to its three clip names in table order. The slots are positional: for map03,
    /// slot 1 is "map03 2".
    /// </summary>
    public static IDictionary<string, Tuple<string, string, string>> MapDict { get; } =
      toDict(Datas0.Select(t => new Tuple<string, Tuple<string, string, string>>(t.Item1, new Tuple<string, string, string>(t.Item2.Item1, t.Item3.Item1, t.Item4.Item1))));
    /// <summary>
    /// Maps a prop description to the name of its clip.
    /// </summary>
    public static IDictionary<string, string> PropDict { get; } =
      toDict(Datas3.Select(t => new Tuple<string, string>(t.Item1, t.Item2)));
    /// <summary>
    /// Keyed by clip name. The third clip of each map gets 10% extra, so "map01 3" becomes 0.7 *
    /// 1.1 = 0.77 and "map02 3" becomes 1.1. For props the key is the shared clip name, so many
    /// rows collapse into one key.
    /// </summary>
    public static IDictionary<string, float> VolumeDict { get; } =
      toDict(Datas0.SelectMany(t => new Tuple<string, float>[] { t.Item2, t.Item3, new Tuple<string, float>(t.Item4.Item1, t.Item4.Item2 * 1.1f) })
        .Concat(Datas1)
        .Concat(Datas3.Select(t => new Tuple<string, float>(t.Item2, t.Item3)))
        .Concat(Data4));

    internal sealed class LevelMusicMapper : FSharpFunc<Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>, Tuple<string, Tuple<string, string, string>>>
    {
      public override Tuple<string, Tuple<string, string, string>> Invoke(Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>> t) =>
        new Tuple<string, Tuple<string, string, string>>(t.Item1, new Tuple<string, string, string>(t.Item2.Item1, t.Item3.Item1, t.Item4.Item1));
    }

    internal sealed class AmbienceMapper : FSharpFunc<Tuple<string, string, float>, Tuple<string, string>>
    {
      public override Tuple<string, string> Invoke(Tuple<string, string, float> t) => new Tuple<string, string>(t.Item1, t.Item2);
    }

    /// <summary>
    /// The three clips of a map with their volumes, the third with 10% extra as in VolumeDict.
    /// </summary>
    internal sealed class TrackSelector : FSharpFunc<Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>>, Tuple<string, float>[]>
    {
      public override Tuple<string, float>[] Invoke(Tuple<string, Tuple<string, float>, Tuple<string, float>, Tuple<string, float>> t) =>
        new Tuple<string, float>[] { t.Item2, t.Item3, new Tuple<string, float>(t.Item4.Item1, t.Item4.Item2 * 1.1f) };
    }

    internal sealed class TrackMapper : FSharpFunc<Tuple<string, string, float>, Tuple<string, float>>
    {
      public override Tuple<string, float> Invoke(Tuple<string, string, float> t) => new Tuple<string, float>(t.Item2, t.Item3);
    }
    /// <summary>
    /// Target volume for the current clip: its table volume times the player's music setting. For
    /// example, 0.4 with a setting of 0.5 gives 0.2. With no source, no clip or an unlisted clip
    /// name, it returns 1, unscaled.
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
    public static void load(MapInfo map)
    {
      // マップ固有BGM
      if (!AbNames.Contains(map.mapName))
      {
        // The name is recorded before the bundle loads, so a failed load is not retried on a later
        // call.
        AbNames.Add(map.mapName);

        var ab = Utils.loadAb("mus/" + map.mapName);
        var clips = ab.LoadAllAssets<AudioClip>();

        // Dictionary.Add throws on a duplicate key, so no clip name may repeat across the loaded
        // bundles.
        Utils.iter<AudioClip>().Invoke(fun<AudioClip>(x => ClipDict.Add(x.name, x))).Invoke(clips);

        Utils.unload(ab);
      }

      // 入れる
      if (!AbNames.Contains("other"))
      {
        // The "other" bundle is loaded only when some battle room holds a hide or gold-man item.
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
        // The "prop" bundle is loaded only when some room has a nonzero Tag and is neither a
        // battle room nor a box.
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
    /// Picks the clip for a room; an empty name means silence. The clip's bundle must already be
    /// loaded by load, or the ClipDict lookup throws.
    /// </summary>
    public static void setClipCore(string mapName, RoomObj roomObj)
    {
      string battleClip(RoomObj.RoomBattle x)
      {
        switch (x.item)
        {
          // These enemies use their own clips on every map, ahead of the map's slots.
          case "ass1": case "assLeader": return Datas1[0].Item1;
          case "mummy": case "mummy2": return Datas1[1].Item1;
          case var a when DistanceLimits.isGoldMan(a): return Datas1[2].Item1;
          default:
            {
              // Throws KeyNotFoundException if mapName has no row in Datas0.
              var tpl = MapDict[mapName];
              var tpl2 = tpl.Item2;
              var tpl1 = tpl.Item1;
              var tpl3 = tpl.Item3;

              switch (x.item)
              {
                // The exact names "goat" and "demon" are matched before the predicates below, so
                // they win even if a predicate would also match.
                case "goat" : return tpl1;
                case "demon" : return tpl3;
                case var a when DistanceLimits.isFixChr(a) : return tpl1;
                case var a when DistanceLimits.isFreeChr(a) || DistanceLimits.isFixChr2(a) : return tpl2;
                // Any other enemy gets slot 3.
                default: return tpl3;
              }
            }
        }
      }

      // Rooms with Tag 0, boxes and props without a table entry get no music.
      var str =
        roomObj is RoomObj.RoomBattle battle ? battleClip(battle) :
        roomObj.Tag == 0 || roomObj is RoomObj.RoomBox ? "" :
        PropDict.ContainsKey(roomObj.Description) ? PropDict[roomObj.Description] : "";

      AudioSrc.clip = str == "" ? null : ClipDict[str];
    }
    /// <summary>
    /// Uses the room the save data currently points to.
    /// </summary>
    public static void setClip()
    {
      var map = SaveData.Maps[SaveData.MapIdx];
      var roomObj = map.roomList[SaveData.RoomIdx];

      setClipCore(map.mapName, roomObj);
    }
    /// <summary>
    /// Only a playing source is updated, so a stopped source keeps whatever volume its last fade
    /// left.
    /// </summary>
    public static void setVolume()
    {
      if (AudioSrc.isPlaying)
        AudioSrc.volume = volume();
    }
    public static void play()
    {
      // Every method that starts a fade clears the flag on the previous PlayTask before replacing
      // it.
      PlayTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      AudioSrc.Play();
      // Starts silent and rises linearly to the target over 2. With a target of 0.4, it is at 0.2
      // when x = 1. The target is read on every step, so a change to the setting during the fade
      // takes effect.
      AudioSrc.volume = 0;

      PlayTask = Utils.excute(Utils.unScaledDurTask(
        2,
        fun<float>(x => AudioSrc.volume = volume() * x / 2),
        fun<Unit>(_ => AudioSrc.volume = volume())
      ));
    }

    public static Task MainTitleTask { get; set; }
    /// <summary>
    /// Starts a story theme after a 0.75 delay. It does nothing if that clip is already playing. A
    /// newer request clears the flag on a pending one.
    /// </summary>
    internal static void playStoryCore(AudioClip clip)
    {
      if (AudioSrc.clip == clip && AudioSrc.isPlaying)
        return;

      MainTitleTask.flag = false;

      MainTitleTask = Utils.excute(Utils.waitTask(0.75f, fun<Unit>(_ => { AudioSrc.clip = clip; Music.play(); })));
    }
    /// <summary>
    /// Fades out over 3, then stops the source. The fade starts from the target volume, not the
    /// current one, so a call during a fade-in jumps up first. It also clears the flag on a pending
    /// story start.
    /// </summary>
    public static void stop()
    {
      PlayTask.flag = false;
      MainTitleTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      PlayTask = Utils.excute(Utils.unScaledDurTask(
        3,
        fun<float>(x => AudioSrc.volume = volume() * (1 - x / 3)),
        fun<Unit>(_ => AudioSrc.Stop())
      ));
    }
    /// <summary>
    /// Same as stop, but the fade takes 6.
    /// </summary>
    public static void stopSlow()
    {
      PlayTask.flag = false;
      MainTitleTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      PlayTask = Utils.excute(Utils.unScaledDurTask(
        6,
        fun<float>(x => AudioSrc.volume = volume() * (1 - x / 6)),
        fun<Unit>(_ => AudioSrc.Stop())
      ));
    }
    /// <summary>
    /// Fades from the current volume to 0 over 1. The source is never paused or stopped here, so
    /// the clip keeps running silently.
    /// </summary>
    public static void pause()
    {
      PlayTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      // The volume is read once at the start, so the fade is linear from this value.
      var vol = AudioSrc.volume;

      PlayTask = Utils.excute(Utils.unScaledDurTask(
        1,
        fun<float>(x => AudioSrc.volume = vol * (1f - x / 1)),
        fun<Unit>(a => Utils.empf(a))
      ));
    }
    /// <summary>
    /// Fades linearly from the current volume to the target over 1, with b as the difference. Going
    /// from 0 to 0.6, it is at 0.3 when x = 0.5. b is negative when the current volume is above the
    /// target.
    /// </summary>
    public static void continuePlay()
    {
      PlayTask.flag = false;

      if (AudioSrc.clip == null)
        return;

      var vol = AudioSrc.volume;
      var b = volume() - vol;

      PlayTask = Utils.excute(Utils.unScaledDurTask(
        1,
        fun<float>(x => AudioSrc.volume = vol + b * x / 1),
        fun<Unit>(_ => AudioSrc.volume = volume())
      ));
    }
  }
}
