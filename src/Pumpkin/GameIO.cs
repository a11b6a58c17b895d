/*
 * Reads and writes the game's save files as text under SaveRoot. Each save method serializes one
 * part of the state through GameSerDer, encrypts it with Crypto.encrypt, and writes it to a name
 * suffixed with the current slot, SaveData.FileIdx. Loads take the slot as a parameter, decrypt,
 * and hand the text back to GameSerDer. Important data rotates between a main file and a backup
 * file, and loading picks whichever is further along. The public and other loads rebuild defaults
 * and resave when reading fails. The nested FSharpFunc classes are per-item actions passed to
 * Utils.iter.
 */
namespace Pumpkin {
  using Microsoft.FSharp.Core;
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class GameIO {
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static string DocPath {
      get {
        return Bootstrap.SavePaths.DocPath;
      }
    }
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static string SaveRoot {
      get {
        return Bootstrap.SavePaths.SaveRoot;
      }
    }
    // Save folder and file names: the game's own choice. Slot files add the slot number, e.g.
    // "important0" and its backup "importantBackup0".
    internal const string GameName = "Pumpkin";
    internal const string VerFileName = "ver";
    internal const string PublicFileName = "public";
    internal const string ImportantFileName = "important";
    internal const string ImportantFileNameBackup = "importantBackup";
    internal const string TowerImportantFileName = "towerImportant";
    internal const string OtherFileName = "other";
    internal const string ChrRecordFileName = "chrRecord";
    /// <summary>
    /// The name is joined to SaveRoot by plain concatenation, with no separator added, and
    /// WriteAllText replaces any existing file.
    /// </summary>
    internal static void save(string path, string str) {
      System.IO.File.WriteAllText(SaveRoot + path, str);
    }
    internal static string load(string path) {
      return System.IO.File.ReadAllText(SaveRoot + path);
    }
    internal static bool exists(string path) {
      return System.IO.File.Exists(SaveRoot + path);
    }
    internal static void delete(string path) {
      System.IO.File.Delete(SaveRoot + path);
    }
    /// <summary>
    /// Lists the files in the DocPath + GameName folder and rewrites each one, except the version
    /// file, in encrypted form.
    /// </summary>
    public static void encryptAll() {
      System.IO.DirectoryInfo saveDir = new System.IO.DirectoryInfo(DocPath + GameName);
      System.IO.FileInfo[] files = saveDir.GetFiles();
      // Utils.iter is curried: it first takes the per-item action and then the array it runs over.
      Utils.iter<System.IO.FileInfo>().Invoke(new GameIO.FileEncryptor()).Invoke(files);
    }
    public static void saveVer() {
      save(VerFileName, SaveData.Ver.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
    public static bool existsVer() {
      return exists(VerFileName);
    }
    /// <summary>
    /// The version file holds the plain number written by saveVer.
    /// </summary>
    public static int loadVer() {
      // A missing file or non-numeric text throws out of here, because this load has no fallback.
      return LanguagePrimitives.ParseInt32(load(VerFileName));
    }
    public static void savePublic() {
      save(PublicFileName, Crypto.encrypt.Invoke(GameSerDer.publicStr()));
    }
    /// <summary>
    /// On any failure (missing file, unreadable text or failed decryption), the current in-memory
    /// public state is written over the file instead.
    /// </summary>
    public static void loadPublic() {
      try {
        string str = load(PublicFileName);
        GameSerDer.setPublicObj(Crypto.decrypt.Invoke(str));
      } catch(System.Exception exc) {
        savePublic();
      }
    }
    public static bool existsImportant(int x) {
      return exists(ImportantFileName + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
    public static void deleteImportant(int x) {
      delete(ImportantFileName + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
      // The backup goes too, or loadImportant could read the deleted game back into a new file.
      delete(ImportantFileNameBackup + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static string loadImportant(bool isSet, int x) {
      string str;
      string str2;
      // A read or decrypt failure on either file counts as an empty string, so one damaged copy
      // does not stop the other from loading.
      try {
        str2 = load(ImportantFileName + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
        str = Crypto.decrypt.Invoke(str2);
      } catch(System.Exception x2) {
        str = "";
      }
      string a = str;
      string str3;
      try {
        str2 = load(ImportantFileNameBackup + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
        str3 = Crypto.decrypt.Invoke(str2);
      } catch(System.Exception x2) {
        str3 = "";
      }
      string b = str3;
      string ret;
      if(a == "" && b != "") {
        ret = b;
      }else if(a != "" && b == "") {
        ret = a;
      } else if(a != "" && b != "") {
        // The header is the first FirstSeparator segment, deserialized as a string array; its
        // fourth element is the progress count when there are exactly four elements, and 0
        // otherwise.
        string[] str0 = Serializer.DeserializerFor<string[]>().Invoke(Serializer.FirstSeparator.split(a)[0]);
        int len1 = str0.Length == 4 ? LanguagePrimitives.ParseInt32(str0[3]) : 0;
        string[] str1 = Serializer.DeserializerFor<string[]>().Invoke(Serializer.FirstSeparator.split(b)[0]);
        int len2 = str1.Length == 4 ? LanguagePrimitives.ParseInt32(str1[3]) : 0;
        // A tie keeps the main file. Example: a main count of 12 and a backup count of 15 gives
        // the backup; 15 against 15 gives the main.
        ret = (len1 >= len2) ? a : b;
      } else {
        // With both copies empty the result is "", and with isSet that empty text still goes to
        // setImportObj.
        ret = "";
      }
      string val = ret;
      if(isSet) GameSerDer.setImportObj(val);
      return val;
    }
    public static string saveImportant() {
      // ImportantFileIdx counts calls. Values 0 to 5 each write one file and advance the counter;
      // at 6 both files are written and it resets to 0. Starting from 0, every seventh call
      // therefore refreshes both copies.
      bool impf = SaveData.ImportantFileIdx > 5;
      SaveData.ImportantFileIdx = impf ? 0 : SaveData.ImportantFileIdx + 1;
      string serializedStr = GameSerDer.importantStr();
      if(impf) {
        Utils.dLog<string>("over");
        string encryptRec = Crypto.encrypt.Invoke(serializedStr);
        save(ImportantFileName + SaveData.FileIdx.ToString(System.Globalization.CultureInfo.InvariantCulture), encryptRec);
        string encryptRecB = Crypto.encrypt.Invoke(serializedStr);
        save(ImportantFileNameBackup + SaveData.FileIdx.ToString(System.Globalization.CultureInfo.InvariantCulture), encryptRecB);
      } else {
        // Between full writes the target alternates, so the two copies take turns and one older
        // copy survives if a write is cut short.
        string fileName = SaveData.IsImportantFileBackup ? ImportantFileNameBackup : ImportantFileName;
        string encryptRec = Crypto.encrypt.Invoke(serializedStr);
        save(fileName + SaveData.FileIdx.ToString(System.Globalization.CultureInfo.InvariantCulture), encryptRec);
      }
      // The flag flips after full writes too, so the alternation keeps going across them.
      SaveData.IsImportantFileBackup = !SaveData.IsImportantFileBackup;
      // Returns the unencrypted serialized text rather than what was written.
      return serializedStr;
    }
    public static bool existsTowerImportant(int x) {
      return exists(TowerImportantFileName + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// Unlike the other loads, this has no existence check and no fallback, so a missing or
    /// undecryptable file throws to the caller.
    /// </summary>
    public static void loadTowerImportant(int x) {
      string str2 = load(TowerImportantFileName + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
      string str = Crypto.decrypt.Invoke(str2);
      GameSerDer.setTowerImportObj(str);
    }
    public static void saveTowerImportant() {
      string serializedStr = GameSerDer.towerImportantStr();
      string encryptRec = Crypto.encrypt.Invoke(serializedStr);
      save(TowerImportantFileName + SaveData.FileIdx.ToString(System.Globalization.CultureInfo.InvariantCulture), encryptRec);
    }
    public static bool existsOther(int x) {
      return exists(OtherFileName + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
    public static void deleteOther(int x) {
      delete(OtherFileName + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
    public static void saveOther() {
      string serializedStr = GameSerDer.otherStr();
      string encryptRec = Crypto.encrypt.Invoke(serializedStr);
      save(OtherFileName + SaveData.FileIdx.ToString(System.Globalization.CultureInfo.InvariantCulture), encryptRec);
    }
    public static void loadOther(int x) {
      try {
        string str2 = load(OtherFileName + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
        string str = Crypto.decrypt.Invoke(str2);
        GameSerDer.setOtherObj(str);
      } catch(System.Exception exc) {
        // The dictionaries are cleared first because the enablers below use Add, which throws on a
        // key that is already present.
        SaveData.FightTut = null; SaveData.OtherTutDict.Clear(); SaveData.ElementTutDict.Clear(); 
        SaveData.BaseRscDict.Clear(); SaveData.BossDefeatedDict.Clear();
        // Every tutorial type starts enabled and the listed ones are then switched off; the
        // indexer used by the disabler overwrites instead of adding.
        OtherTutTyp[] evals = Utils.enumVals<OtherTutTyp>();
        Utils.iter<OtherTutTyp>().Invoke(new GameIO.OtherTutEnabler()).Invoke(evals);
        OtherTutTyp[] valsToFalse = new OtherTutTyp[]{OtherTutTyp.Decay, OtherTutTyp.CrudChr, OtherTutTyp.ManageCorpse,
                                                       OtherTutTyp.Potion, OtherTutTyp.RepairBone, OtherTutTyp.FstBattle,
                                                       OtherTutTyp.FillMeat, OtherTutTyp.Skeleton, OtherTutTyp.BoneMemory,
                                                       OtherTutTyp.InpireAtk, OtherTutTyp.Bone, OtherTutTyp.SelChr,
                                                       OtherTutTyp.Blood, OtherTutTyp.Level, OtherTutTyp.AreaLevel,
                                                       OtherTutTyp.Teleport};
        Utils.iter<OtherTutTyp>().Invoke(new GameIO.OtherTutDisabler()).Invoke(valsToFalse);
        // DemonSoul is also switched off when the current difficulty is above 0 or the recorded
        // maximum is at least 2.
        if(SaveData.Difficulty > 0 || SaveData.MaxDiffculty >= 2) {
          SaveData.OtherTutDict[OtherTutTyp.DemonSoul] = false;
        }
        Element[] arr3 = Utils.enumVals<Element>();
        Utils.iter<Element>().Invoke(new GameIO.ElementTutEnabler()).Invoke(arr3);
        BaseRsc[] arr4 = Utils.enumVals<BaseRsc>();
        Utils.iter<BaseRsc>().Invoke(new GameIO.BaseRscInitializer()).Invoke(arr4);
        string[] bossChrs = DistanceLimits.BossChrs;
        Utils.iter<string>().Invoke(new GameIO.BossDefeatedInitializer()).Invoke(bossChrs);
        // The rebuilt defaults are saved to the current slot's other file before the further reset
        // in crudSaveData.
        saveOther();
        SaveDataFunc.crudSaveData();
      }
    }
    public static void saveChrRecord() {
      string serializedStr = GameSerDer.chrRecordStr();
      string encryptRec = Crypto.encrypt.Invoke(serializedStr);
      save(ChrRecordFileName + SaveData.FileIdx.ToString(System.Globalization.CultureInfo.InvariantCulture), encryptRec);
    }
    /// <summary>
    /// A missing file leaves the character record untouched, but a present file that fails to
    /// decrypt throws.
    /// </summary>
    public static void loadChrRecord(int x) {
      if(exists(ChrRecordFileName+x.ToString(System.Globalization.CultureInfo.InvariantCulture))) {
        string str = load(ChrRecordFileName + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
        GameSerDer.setChrRecord(Crypto.decrypt.Invoke(str));
      }
    }
    [System.Serializable]
    internal sealed class FileEncryptor : FSharpFunc<System.IO.FileInfo, Unit> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal FileEncryptor() {
      }
      /// <summary>
      /// load and save resolve the bare file name against SaveRoot, and the file's text is replaced
      /// by its encrypted form.
      /// </summary>
      public override Unit Invoke(System.IO.FileInfo x) {
        if(x.Name != GameIO.VerFileName) {
          string str = x.Name;
          string str2 = GameIO.load(x.Name); 
          GameIO.save(str, Crypto.encrypt.Invoke(str2));
        }
        // null is how F# unit is returned here.
        return null;
      }
    }
    [System.Serializable]
    internal sealed class OtherTutEnabler : FSharpFunc<OtherTutTyp, Unit> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal OtherTutEnabler() {
      }
      public override Unit Invoke(OtherTutTyp x) {
        // Add throws if the type is already present, so it depends on the earlier Clear.
        SaveData.OtherTutDict.Add(x, true);
        return null;
      }
    }
    [System.Serializable]
    internal sealed class OtherTutDisabler : FSharpFunc<OtherTutTyp, Unit> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal OtherTutDisabler() {
      }
      public override Unit Invoke(OtherTutTyp x) {
        SaveData.OtherTutDict[x] = false;
        return null;
      }
    }
    [System.Serializable]
    internal sealed class ElementTutEnabler : FSharpFunc<Element, Unit> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ElementTutEnabler() {
      }
      public override Unit Invoke(Element x) {
        // Add throws if the element is already present, so it also depends on the earlier Clear.
        SaveData.ElementTutDict.Add(x, true);
        return null;
      }
    }
    [System.Serializable]
    internal sealed class BaseRscInitializer : FSharpFunc<BaseRsc, Unit> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal BaseRscInitializer() {
      }
      public override Unit Invoke(BaseRsc x) {
        // Each base resource starts at 0.
        SaveData.BaseRscDict.Add(x, 0);
        return null;
      }
    }
    [System.Serializable]
    internal sealed class BossDefeatedInitializer : FSharpFunc<string, Unit> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal BossDefeatedInitializer() {
      }
      public override Unit Invoke(string x) {
        // Each boss name from DistanceLimits.BossChrs starts as not defeated; a repeated name in
        // that array would make Add throw.
        SaveData.BossDefeatedDict.Add(x, false);
        return null;
      }
    }
  }
}
