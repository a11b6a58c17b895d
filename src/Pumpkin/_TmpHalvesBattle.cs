namespace Pumpkin {
using System; using System.Collections.Generic; using Microsoft.FSharp.Core; using UnityEngine;
public static partial class AniAction { internal sealed partial class ClipNameGetter { public override string Invoke(AnimationClip c) => throw null; }
 internal sealed partial class ClipDurationGetter { public override float Invoke(AnimationClip c) => throw null; }
 internal sealed partial class ClipEventHandler { public override Unit Invoke(AnimationClip c) => throw null; } }
public static partial class EquipSkillMod { internal sealed partial class FloatCapture { public override float Invoke(float f) => throw null; } }
}
