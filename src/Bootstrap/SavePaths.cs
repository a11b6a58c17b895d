/*
 * Works out, once when the class is first used, the user's documents folder and a game save folder
 * under Pumpkin.GameIO's paths, and creates that save folder if absent so files appended onto
 * SaveRoot have a place to go.
 */
using System;
using System.IO;

using Microsoft.FSharp.Core;

using UnityEngine;


namespace Bootstrap
{
    static class SavePaths
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string DocPath;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string SaveRoot;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int SaveRevision;



        static SavePaths()
        {
            // Backslashes become forward slashes and a slash is appended, so C:\Users\x\Documents
            // ends up as C:/Users/x/Documents/.
            var path = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal).Replace(@"\", @"/") + @"/";
            DocPath = path;
            if (!Directory.Exists(Pumpkin.GameIO.DocPath + Pumpkin.GameIO.GameName))
            {
                Directory.CreateDirectory(Pumpkin.GameIO.DocPath + Pumpkin.GameIO.GameName);
            }
            // Trailing slash lets callers append file names straight onto SaveRoot.
            var docPath = Pumpkin.GameIO.DocPath + Pumpkin.GameIO.GameName + @"/";
            SaveRoot = docPath;
        }
    }
}
