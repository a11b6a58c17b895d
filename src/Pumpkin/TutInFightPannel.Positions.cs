using UnityEngine;

namespace Pumpkin {
public static partial class TutInFightPannel {
  internal sealed partial class TransformToPosition {
    /// <summary>
    /// The icon goes where the anchor is in the world.
    /// </summary>
    public override Vector3 Invoke(Transform x) {
      return x.position;
    }
  }

  internal sealed partial class KeyTransformToPosition {
    public override Vector3 Invoke(Transform x) {
      return x.position;
    }
  }
}
}
