namespace Pumpkin {
using System; using System.Collections.Generic; using Microsoft.FSharp.Core; using UnityEngine;
public static partial class SaveData { internal sealed partial class ChrPlusPredicate { public override bool Invoke(ChrPlus c) => throw null; }
 internal sealed partial class MapNameChrAction { public override Unit Invoke(int i, ChrPlus c) => throw null; } }
}
