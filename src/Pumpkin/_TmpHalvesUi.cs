namespace Pumpkin {
using System; using System.Collections.Generic; using Microsoft.FSharp.Core; using UnityEngine;
public static partial class AccountPannel { internal sealed partial class DecompRowUpdater { public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> t) => throw null; } }
public static partial class FilePannel { internal sealed partial class ActiveArrUpdater { public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> t) => throw null; } }
public static partial class ChrPannel { internal sealed partial class StepAction { public override Unit Invoke(Unit u) => throw null; }
 internal sealed partial class StepDefaultAction { public override Unit Invoke(Unit u) => throw null; }
 internal sealed partial class AtkEntryKeySelector { public override Tuple<string, FSharpOption<string>> Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> u) => throw null; } }
public static partial class TutInFightPannel { internal sealed partial class TransformToPosition { public override Vector3 Invoke(Transform t) => throw null; }
 internal sealed partial class KeyTransformToPosition { public override Vector3 Invoke(Transform t) => throw null; } }
public static partial class BloodAltarPannel { internal sealed partial class BloodPourAction { public override Unit Invoke(Unit u) => throw null; } }
}
