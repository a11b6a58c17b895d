/*
 * Maps names relative to Unity's StreamingAssets folder onto full paths, and wraps file reads,
 * writes, deletes and directory listings as F# function values. Every public operation except
 * baseLoad runs its argument through streamingPath first. baseLoad takes a full path, so the paths
 * that files lists can be read without being prefixed twice. Text passes through the settable
 * encrypt function on save, while load and loadAll return the stored text unchanged. encrypt and
 * decrypt start as identity functions, so until they are replaced, saved files hold plain text.
 */
using System.IO;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Pumpkin {
  [CompilationMapping (SourceConstructFlags.Module)]
  public static partial class Crypto {
    /// <summary>
    /// Because save reads this property on every call, assigning a new function changes how all
    /// later saves are written.
    /// </summary>
    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, string> encrypt {get; set;} = FSharpFunc <string, string>.FromConverter ((string x) => x);
    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, string> decrypt {get; set;} = FSharpFunc <string, string>.FromConverter ((string x) => x);

    /// <summary>
    /// Joins with a forward slash on every platform, so "save.txt" becomes streamingAssetsPath +
    /// "/save.txt". x may also include subfolders.
    /// </summary>
    public static string streamingPath (string x) {
      return UnityEngine.Application.streamingAssetsPath + "/" + x;
    }

    /// <summary>
    /// Reads the whole text file at a full path, as stored (callers decrypt it).
    /// </summary>
    public static string baseLoad (string path) {
      return System.IO.File.ReadAllText (path);
    }

    /// <summary>
    /// Writes str, encrypted, to x under StreamingAssets; load then decrypt reads it back.
    /// </summary>
    public static void save (string x, string str) {
      System.IO.File.WriteAllText (Crypto.streamingPath (x), Crypto.encrypt.Invoke (str));
    }

    /// <summary>
    /// The argument order matters: endWith(p) returns a test that takes the suffix, so
    /// endWith(p).Invoke(".meta") asks whether p ends in ".meta". The comparison is case-sensitive,
    /// so ".META" does not match.
    /// </summary>
    internal static FSharpFunc <string, bool> endWith (string x) {
      return FSharpFunc <string, bool>.FromConverter ((string y) => x.EndsWith (y));
    }

    /// <summary>
    /// Lists only the files directly inside the folder, not those in subfolders. Each backslash
    /// becomes "/", so a returned "levels\a.txt" reads "levels/a.txt". Each time the property is
    /// read, it builds a new composed function.
    /// </summary>
    [CompilationMapping (SourceConstructFlags.Value)]
    internal static FSharpFunc <string, string []> files {
      get {return
        Operators.op_ComposeRight (
          Operators.op_ComposeRight (
            FSharpFunc <string, string>.FromConverter ((string x) => Crypto.streamingPath (x)),
            FSharpFunc <string, string []>.FromConverter ((string arg00) => System.IO.Directory.GetFiles (arg00))),
          FSharpFunc <string [], string []>.FromConverter ((string [] paths) => ArrayModule.Map (FSharpFunc <string, string>.FromConverter ((string x) => x.Replace ("\\", "/")), paths)));
      }
    }

    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, bool> exists {
      get {return
        Operators.op_ComposeRight (FSharpFunc <string, string>.FromConverter ((string x) => Crypto.streamingPath (x)), FSharpFunc <string, bool>.FromConverter ((string arg00) => System.IO.File.Exists (arg00)));
      }
    }

    /// <summary>
    /// The DirectoryInfo is dropped so the caller gets unit. CreateDirectory also creates any
    /// missing parent folders, and it does nothing if the folder already exists.
    /// </summary>
    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, Unit> create {
      get {return Operators.op_ComposeRight (Operators.op_ComposeRight (FSharpFunc <string, string>.FromConverter ((string x) => Crypto.streamingPath (x)), FSharpFunc <string, DirectoryInfo>.FromConverter ((string arg00) => System.IO.Directory.CreateDirectory (arg00))), FSharpFunc <DirectoryInfo, Unit>.FromConverter ((DirectoryInfo _arg1) => null));}
    }

    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, Unit> delete {
      get {return Operators.op_ComposeRight (FSharpFunc <string, string>.FromConverter ((string x) => Crypto.streamingPath (x)), FSharpFunc <string, Unit>.FromConverter ((string arg00) => {System.IO.File.Delete (arg00); return null;}));}
    }

    /// <summary>
    /// Deletes every top-level file in the folder, .meta and .manifest files included, but leaves
    /// subfolders and the folder itself in place.
    /// </summary>
    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, Unit> deleteAll {
      get {return
        Operators.op_ComposeRight (
          Crypto.files,
          FSharpFunc <string [], Unit>.FromConverter ((string [] paths) => {
            ArrayModule.Iterate (FSharpFunc <string, Unit>.FromConverter ((string arg00) => {System.IO.File.Delete (arg00); return null;}), paths);
            return null;
          }));
      }
    }

    /// <summary>
    /// There is no decrypt step here, so once a real cipher is installed, the result is still the
    /// encrypted text.
    /// </summary>
    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, string> load {
      get {return
        Operators.op_ComposeRight (FSharpFunc <string, string>.FromConverter ((string x) => Crypto.streamingPath (x)), FSharpFunc <string, string>.FromConverter ((string path) => Crypto.baseLoad (path)));
      }
    }

    /// <summary>
    /// Returns the raw bytes, so neither encrypt nor decrypt is involved.
    /// </summary>
    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, byte []> loadBytes {
      get {return
        Operators.op_ComposeRight (
          FSharpFunc <string, string>.FromConverter ((string x) => Crypto.streamingPath (x)),
          FSharpFunc <string, byte []>.FromConverter ((string arg00) => System.IO.File.ReadAllBytes (arg00))
        );
      }
    }

    /// <summary>
    /// Tests the whole path, so it drops only entries whose path ends in ".meta".
    /// </summary>
    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, string []> noMetaFiles {
      get {return
        Operators.op_ComposeRight (
          Crypto.files,
          FSharpFunc <string [], string []>.FromConverter ((string [] paths) => ArrayModule.Filter (FSharpFunc <string, bool>.FromConverter ((string x) => !Crypto.endWith (x).Invoke (".meta")), paths))
        );
      }
    }

    /// <summary>
    /// Skips .manifest and .meta entries. Each full path goes to baseLoad without a second
    /// streamingPath prefix.
    /// </summary>
    [CompilationMapping (SourceConstructFlags.Value)]
    public static FSharpFunc <string, string []> loadAll {
      // The order of the results follows Directory.GetFiles, which does not guarantee any sorting.
      get {return
        Operators.op_ComposeRight (
          Operators.op_ComposeRight (
            Crypto.noMetaFiles,
            FSharpFunc <string [], string []>.FromConverter ((string [] paths) => ArrayModule.Filter (FSharpFunc <string, bool>.FromConverter ((string x) => !Crypto.endWith (x).Invoke (".manifest")), paths))
          ),
          FSharpFunc <string [], string []>.FromConverter ((string [] paths) => ArrayModule.Map (FSharpFunc <string, string>.FromConverter ((string path) => Crypto.baseLoad (path)), paths))
        );
      }
    }
  }
}
