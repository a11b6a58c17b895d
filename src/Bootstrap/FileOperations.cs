/*
 * Holds static F# function values, each built by nesting Pumpkin.IO objects, some together with
 * Pumpkin.Utils combinators, so callers can run a prepared pipeline through FSharpFunc.Invoke. The
 * fields are set in textual order when the class is first used, and two of them read the shared
 * Pumpkin.IO values files and noMetaFiles at that moment. Functions returning Unit are called for
 * their effects, and the rest return strings, string arrays, a bool or bytes.
 */
using Microsoft.FSharp.Core;

namespace Bootstrap
{
    internal static class FileOperations
    {
        /// <summary>
        /// Unlike the fields below, this field and NameTransform are not readonly, so any code in
        /// the assembly can replace the function they hold.
        /// </summary>
        internal static FSharpFunc<string, string> PathTransform = new Pumpkin.IO.PathTransform();

        internal static FSharpFunc<string, string> NameTransform = new Pumpkin.IO.NameTransform();

        internal static readonly FSharpFunc<string, string[]> FileLister =
            new Pumpkin.IO.MappedFileLister(
                new Pumpkin.IO.FilesOfPath(new Pumpkin.IO.NameExtractor(), new Pumpkin.IO.FileLister()),
                Pumpkin.Utils.map<string, string>().Invoke(new Pumpkin.IO.MapPathToName()));

        internal static readonly FSharpFunc<string, bool> FileFilter =
            new Pumpkin.IO.FilterByName(new Pumpkin.IO.PathToName(), new Pumpkin.IO.FileNameFilter());

        internal static readonly FSharpFunc<string, Unit> DirectoryEnsurer =
            new Pumpkin.IO.EnsureDirectory(
                new Pumpkin.IO.ResolveDirectory(new Pumpkin.IO.PathResolver(), new Pumpkin.IO.DirectoryResolver()),
                new Pumpkin.IO.DirectoryAction());

        internal static readonly FSharpFunc<string, Unit> FileWriter =
            new Pumpkin.IO.ValidatedWriter(new Pumpkin.IO.NameValidator(), new Pumpkin.IO.FileWriter());

        /// <summary>
        /// Utils.iter is applied to one per-item object here, and the function it returns goes to
        /// ListAndProcess together with Pumpkin.IO.files.
        /// </summary>
        internal static readonly FSharpFunc<string, Unit> FileProcessor =
            new Pumpkin.IO.ListAndProcess(
                Pumpkin.IO.files,
                Pumpkin.Utils.iter<string>().Invoke(new Pumpkin.IO.ForEachFile()));

        internal static readonly FSharpFunc<string, string> NameExtractor =
            new Pumpkin.IO.Renamer(new Pumpkin.IO.NameSetter(), new Pumpkin.IO.NameRenamer());

        internal static readonly FSharpFunc<string, byte[]> FileReader =
            new Pumpkin.IO.ReadFileBytes(new Pumpkin.IO.NameMapper(), new Pumpkin.IO.FileByteReader());

        /// <summary>
        /// Two filter stages are built with Utils.filter: one from ExtensionFilter wrapped with
        /// Pumpkin.IO.files, and one from NonMetaFilter passed to the outer FilterFiles.
        /// </summary>
        internal static readonly FSharpFunc<string, string[]> FilteredFileLister =
            new Pumpkin.IO.FilterFiles(
                new Pumpkin.IO.FilteredFiles(
                    Pumpkin.IO.files,
                    Pumpkin.Utils.filter<string>().Invoke(new Pumpkin.IO.ExtensionFilter())),
                Pumpkin.Utils.filter<string>().Invoke(new Pumpkin.IO.NonMetaFilter()));

        internal static readonly FSharpFunc<string, string[]> NormalizedFileLister =
            new Pumpkin.IO.NormalizeFiles(
                Pumpkin.IO.noMetaFiles,
                Pumpkin.Utils.map<string, string>().Invoke(new Pumpkin.IO.NameNormalizer()));
    }
}
