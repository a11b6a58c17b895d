/*
 * Loads and saves per-character attack vectors, animation events and lists of stab, spin and fly
 * clip names through Crypto-backed text files, and keeps the loaded tables in fields on
 * Bootstrap.SkillDelegates. Attack vectors nest three levels deep: entries are joined with
 * FirstSeparator, a character name and its entries with SecondSeparator, and characters with
 * ThirdSeparator. The three clip-name lists load only after the event file has been found.
 * SerDesUtils uses F# reflection to turn a union value into a string array of its case name and
 * field texts, and to build a union value back from such an array.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using Vector3 = UnityEngine.Vector3;
using VectorPair = System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3>;
using ClipVectors = System.Tuple<float, System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3>[][]>;
using ClipEntry = System.Tuple<string, float, System.Tuple<UnityEngine.Vector3, UnityEngine.Vector3>[][]>;

namespace Pumpkin {
  public static partial class AtkVecDataMod {
    // File under StreamingAssets holding every character's attack vectors.
    public const string FileName = "atkVec";
    /// <summary>
    /// Keyed by character name, then by clip name. The getter and setter go straight to
    /// Bootstrap.SkillDelegates, so any code that reads that field sees what LoadAttackVectors
    /// stored.
    /// </summary>
    public static IDictionary<string, IDictionary<string, ClipVectors>> Dict {
      get { return Bootstrap.SkillDelegates.AtkVecDataByName; }
      set { Bootstrap.SkillDelegates.AtkVecDataByName = value; }
    }
    /// <summary>
    /// Each tuple is a character name with its clip entries. Groups are joined with ThirdSeparator,
    /// which is the split LoadAttackVectors undoes.
    /// </summary>
    public static void SaveAttackVectors(Tuple<string, ClipEntry[]>[] datas) {
      Crypto.save(FileName, Serializer.ThirdSeparator.join(Utils.op_BarGreaterGreater(datas, FSharpFunc<Tuple<string, ClipEntry[]>, string>.FromConverter(SerializeClipGroup))));
    }
    /// <summary>
    /// Unlike LoadAnimationEvents, this does not check Crypto.exists first. It replaces the whole
    /// Dict rather than merging into it.
    /// </summary>
    public static void LoadAttackVectors() {
      string text = Crypto.load.Invoke(FileName);
      var x = Utils.op_BarGreaterGreater(Serializer.ThirdSeparator.split(Crypto.decrypt.Invoke(text)), FSharpFunc<string, Tuple<string, IDictionary<string, ClipVectors>>>.FromConverter(ParseClipGroup));
      Dict = ExtraTopLevelOperators.CreateDictionary(x);
    }
    /// <summary>
    /// Both the character and the clip must be present. The null return is how F# represents None.
    /// </summary>
    public static FSharpOption<ClipVectors> TryGetAttackVector(string chrName, string aniName) {
      if (Dict.ContainsKey(chrName) && Dict[chrName].ContainsKey(aniName)) {
        var x = Dict[chrName][aniName];
        return FSharpOption<ClipVectors>.Some(x);
      }
      return null;
    }
    /// <summary>
    /// Rows of vector pairs are unzipped twice into two jagged arrays of the same shape, because
    /// Serializer is given plain vector arrays. For example, rows [[(a,b),(c,d)]] become [[a,c]]
    /// and [[b,d]].
    /// </summary>
    private static string SerializeAttackEntry(ClipEntry entry) {
      Tuple<Vector3[][], Vector3[][]> unzipped = ArrayModule.Unzip(Utils.op_BarGreaterGreater(entry.Item3, FSharpFunc<VectorPair[], Tuple<Vector3[], Vector3[]>>.FromConverter(pairs => ArrayModule.Unzip(pairs))));
      var flat = new Tuple<string, float, Vector3[][], Vector3[][]>(entry.Item1, entry.Item2, unzipped.Item1, unzipped.Item2);
      return Serializer.Serialize(flat);
    }
    /// <summary>
    /// Produces the character name, then SecondSeparator, then the entries joined by
    /// FirstSeparator. ParseClipGroup splits the text in that same layout.
    /// </summary>
    private static string SerializeClipGroup(Tuple<string, ClipEntry[]> group) {
      string entries = Serializer.FirstSeparator.join(Utils.op_BarGreaterGreater(group.Item2, FSharpFunc<ClipEntry, string>.FromConverter(SerializeAttackEntry)));
      return Serializer.SecondSeparator.join(new string[] { group.Item1, entries });
    }
    /// <summary>
    /// This reverses SerializeAttackEntry by zipping the two jagged arrays back row by row.
    /// Array.zip throws if a row count or a row length differs between the two arrays.
    /// </summary>
    private static Tuple<string, ClipVectors> ParseAttackEntry(string text) {
      Tuple<string, float, Vector3[][], Vector3[][]> flat = Serializer.DeserializerFor<Tuple<string, float, Vector3[][], Vector3[][]>>().Invoke(text);
      VectorPair[][] pairs = Utils.op_BarGreaterGreater(ArrayModule.Zip(flat.Item3, flat.Item4), FSharpFunc<Tuple<Vector3[], Vector3[]>, VectorPair[]>.FromConverter(x => ArrayModule.Zip(x.Item1, x.Item2)));
      return new Tuple<string, ClipVectors>(flat.Item1, new ClipVectors(flat.Item2, pairs));
    }
    /// <summary>
    /// parts[0] is the character name and parts[1] holds the joined entries. Any further parts are
    /// ignored.
    /// </summary>
    private static Tuple<string, IDictionary<string, ClipVectors>> ParseClipGroup(string text) {
      string[] parts = Serializer.SecondSeparator.split(text);
      Tuple<string, ClipVectors>[] entries = Utils.op_BarGreaterGreater(Serializer.FirstSeparator.split(parts[1]), FSharpFunc<string, Tuple<string, ClipVectors>>.FromConverter(ParseAttackEntry));
      IDictionary<string, ClipVectors> byClip = ExtraTopLevelOperators.CreateDictionary(entries);
      return new Tuple<string, IDictionary<string, ClipVectors>>(parts[0], byClip);
    }
  }
}
namespace Pumpkin {
  public static partial class AniEvtMod {
    // Files under StreamingAssets: the animation events, then the names of stab, spin and fly
    // clips.
    public const string FileName = "aniEvt";
    /// <summary>
    /// These files hold the stab, spin and fly clip name lists, which isStab, isRot and IsFlyClip
    /// read.
    /// </summary>
    public const string StabFile = "stabClips";
    public const string RotFile = "rotClips";
    public const string FlyFile = "flyClips";
    /// <summary>
    /// Keyed by clip name. KeyByClipName builds the entries, with their events sorted by time.
    /// </summary>
    public static IDictionary<string, AniInfo> Dict {
      get { return Bootstrap.SkillDelegates.AniInfoByName; }
      set { Bootstrap.SkillDelegates.AniInfoByName = value; }
    }
    public static string[] StabClipNames {
      get { return Bootstrap.SkillDelegates.StabClipNames; }
      set { Bootstrap.SkillDelegates.StabClipNames = value; }
    }
    public static string[] RotClipNames {
      get { return Bootstrap.SkillDelegates.RotClipNames; }
      set { Bootstrap.SkillDelegates.RotClipNames = value; }
    }
    public static string[] FlyClipNames {
      get { return Bootstrap.SkillDelegates.FlyClipNames; }
      set { Bootstrap.SkillDelegates.FlyClipNames = value; }
    }
    /// <summary>
    /// This is a linear, ordinal, case-sensitive scan of StabClipNames. isRot and IsFlyClip do the
    /// same over their own lists.
    /// </summary>
    public static bool isStab(string x) => Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(y => string.Equals(x, y))).Invoke(StabClipNames);
    public static bool isRot(string x) => Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(y => string.Equals(x, y))).Invoke(RotClipNames);
    public static bool IsFlyClip(string x) => Utils.exists<string>().Invoke(FSharpFunc<string, bool>.FromConverter(y => string.Equals(x, y))).Invoke(FlyClipNames);
    /// <summary>
    /// An unknown clip gives AniInfo.Empty instead of throwing.
    /// </summary>
    public static AniInfo aniInfo(string x) {
      if (Dict.ContainsKey(x)) return Dict[x];
      return AniInfo.Empty;
    }
    /// <summary>
    /// Names are boxed to object for SerializeArray. LoadAnimationEvents reads them back with
    /// DeserializeArray&lt;string&gt;.
    /// </summary>
    public static void saveStabNames(string[] names) {
      Crypto.save(StabFile, Serializer.SerializeArray(Utils.op_BarGreaterGreater(names, FSharpFunc<string, object>.FromConverter(x => (object)x))));
    }
    public static void saveRotNames(string[] names) {
      Crypto.save(RotFile, Serializer.SerializeArray(Utils.op_BarGreaterGreater(names, FSharpFunc<string, object>.FromConverter(x => (object)x))));
    }
    public static void saveFlyNames(string[] names) {
      Crypto.save(FlyFile, Serializer.SerializeArray(Utils.op_BarGreaterGreater(names, FSharpFunc<string, object>.FromConverter(x => (object)x))));
    }
    /// <summary>
    /// The name lists load only inside the event-file branch. When any one file is absent, its
    /// array keeps whatever value it had before.
    /// </summary>
    public static void LoadAnimationEvents() {
      if (Crypto.exists.Invoke(FileName)) {
        var x = Utils.op_BarGreaterGreater(AniInfo.DeserializeAll(Crypto.decrypt.Invoke(Crypto.load.Invoke(FileName))), FSharpFunc<AniInfo, Tuple<string, AniInfo>>.FromConverter(KeyByClipName));
        Dict = ExtraTopLevelOperators.CreateDictionary(x);
        if (Crypto.exists.Invoke(StabFile)) {
          StabClipNames = Serializer.DeserializeArray<string>(Crypto.decrypt.Invoke(Crypto.load.Invoke(StabFile)));
        }
        if (Crypto.exists.Invoke(RotFile)) {
          RotClipNames = Serializer.DeserializeArray<string>(Crypto.decrypt.Invoke(Crypto.load.Invoke(RotFile)));
        }
        if (Crypto.exists.Invoke(FlyFile)) {
          FlyClipNames = Serializer.DeserializeArray<string>(Crypto.decrypt.Invoke(Crypto.load.Invoke(FlyFile)));
        }
      }
    }
    /// <summary>
    /// Any case other than CheckAll is cast to MoveFix, so a third case would throw
    /// InvalidCastException.
    /// </summary>
    private static float EventTime(AnimationEvent evt) {
      if (evt is AnimationEvent.CheckAll) return ((AnimationEvent.CheckAll)evt).item1;
      return ((AnimationEvent.MoveFix)evt).item1;
    }
    /// <summary>
    /// Sorts the events by ascending time and copies the other fields into a new AniInfo.
    /// Array.sortBy is stable, so events with equal times keep their file order.
    /// </summary>
    private static Tuple<string, AniInfo> KeyByClipName(AniInfo info) {
      AnimationEvent[] events = ArrayModule.SortBy(FSharpFunc<AnimationEvent, float>.FromConverter(EventTime), info.Events);
      var sorted = new AniInfo(info.ClipName, info.Kind, info.Duration, events, info.IkKind, info.Speed);
      return new Tuple<string, AniInfo>(sorted.ClipName, sorted);
    }
  }
}
namespace Pumpkin {
  public static class SerDesUtils {
    /// <summary>
    /// The result is the case name followed by each field serialized in order; for example, a case
    /// Foo(3, true) gives ["Foo", text of 3, text of true]. A non-union object logs an error and
    /// returns an empty array.
    /// </summary>
    public static string[] unionEditStrs(object obj) {
      Type typ = obj.GetType();
      if (FSharpType.IsUnion(typ, null)) {
        Tuple<UnionCaseInfo, object[]> fields = FSharpValue.GetUnionFields(obj, typ, null);
        string[] strs = Utils.op_BarGreaterGreater(fields.Item2, FSharpFunc<object, string>.FromConverter(x => Serializer.Serialize(x)));
        return Utils.addHead(fields.Item1.Name, strs);
      }
      UnityEngine.Debug.LogError("Not FSharpType.IsUnion");
      return new string[0];
    }
    /// <summary>
    /// This is the inverse of unionEditStrs: strs[0] picks the case by name. Each remaining string
    /// is parsed by Serializer.objCore using the type of the matching field.
    /// </summary>
    public static T unionObj<T>(string[] strs) {
      Type typ = typeof(T);
      UnionCaseInfo[] cases = FSharpType.GetUnionCases(typ, null);
      UnionCaseInfo unionCase = Utils.find<UnionCaseInfo>().Invoke(FSharpFunc<UnionCaseInfo, bool>.FromConverter(x => string.Equals(x.Name, strs[0]))).Invoke(cases);
      Type[] fields = Utils.op_BarGreaterGreater(unionCase.GetFields(), FSharpFunc<PropertyInfo, Type>.FromConverter(x => x.PropertyType));
      string[] rest = Utils.removeHead(strs);
      object[] fieldArgs = Utils.map2<Type, string, object>()
        .Invoke(FSharpFunc<Type, FSharpFunc<string, object>>.FromConverter(fieldType => FSharpFunc<string, object>.FromConverter(str => Serializer.objCore(fieldType, str))))
        .Invoke(fields)
        .Invoke(rest);
      object obj = FSharpValue.MakeUnion(unionCase, fieldArgs, null);
      return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<T>(obj);
    }
    /// <summary>
    /// Builds an editable template for the named case: the case name, then one placeholder text for
    /// each field.
    /// </summary>
    public static string[] defUnion<T>(string unionName) {
      UnionCaseInfo[] cases = FSharpType.GetUnionCases(typeof(T), null);
      UnionCaseInfo unionCase = Utils.find<UnionCaseInfo>().Invoke(FSharpFunc<UnionCaseInfo, bool>.FromConverter(x => string.Equals(x.Name, unionName))).Invoke(cases);
      return Utils.addHead(unionName, Utils.op_BarGreaterGreater(unionCase.GetFields(), FSharpFunc<PropertyInfo, string>.FromConverter(DefaultFieldText)));
    }
    /// <summary>
    /// Enums are detected by a BaseType of Enum. Any type not listed here gets "typ?".
    /// </summary>
    private static string DefaultFieldText(PropertyInfo x) {
      Type typ = x.PropertyType;
      if (typ == typeof(string)) return "string";
      if (typ == typeof(int)) return "0";
      if (typ == typeof(bool)) return "1";
      if (typ == typeof(float)) return "0.0";
      if (typ.BaseType == typeof(Enum)) return "0";
      return "typ?";
    }
  }
}
