/*
 * An immutable record groups several animation clips, an int per clip, a right foot pose and an
 * optional left foot pose with a chosen main clip, that clip's int value, its AniInfo and its
 * animation kind. CreateFromClips derives the main fields. It pairs each clip with its int entry,
 * sorts the pairs with a clip-type comparer, takes the first pair, and looks the clip's name up
 * through AniEvtMod. Equality and hashing are structural over all nine fields. Values built from
 * equal arrays, poses and info therefore compare equal and hash alike, whether or not they are the
 * same object. Empty supplies a default with no clips.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using UnityEngine;

namespace Pumpkin {
  /// <summary>
  /// Each record field lives in an internal field behind a read-only property, and nothing
  /// reassigns it after construction. The arrays are stored exactly as passed in, so a caller that
  /// later changes an array's elements also changes this record.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class AniObj : IEquatable<AniObj>, IStructuralEquatable {
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal AnimationClip[] clipArray;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int[] maskArray;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Tuple<Vector3, Quaternion> rightPoseData;

    /// <summary>
    /// An F# option whose None is represented as null, which is how Empty sets it.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FSharpOption<Tuple<Vector3, Quaternion>> leftPoseData;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal AnimationClip mainAnimClip;

    /// <summary>
    /// In CreateFromClips this is the mask entry paired with mainAnimClip.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int mainLayerIndex;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal AniInfo mainInfo;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal AnimationType typeKind;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool adjustFoot;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public AnimationClip[] clips {
      get {
        return this.clipArray;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public int[] mask {
      get {
        return this.maskArray;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Tuple<Vector3, Quaternion> RightFootPose {
      get {
        return this.rightPoseData;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpOption<Tuple<Vector3, Quaternion>> LeftFootPose {
      get {
        return this.leftPoseData;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public AnimationClip mainClip {
      get {
        return this.mainAnimClip;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public int mainLayer {
      get {
        return this.mainLayerIndex;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public AniInfo mainAniInfo {
      get {
        return this.mainInfo;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public AnimationType aniTyp {
      get {
        return this.typeKind;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public bool isAdjustFoot {
      get {
        return this.adjustFoot;
      }
    }

    /// <summary>
    /// Stores its arguments without checking that clips and mask have the same length or that
    /// mainClip appears in clips. CreateFromClips is what ties those fields together.
    /// </summary>
    public AniObj(AnimationClip[] clips, int[] mask, Tuple<Vector3, Quaternion> rightFootPose, FSharpOption<Tuple<Vector3, Quaternion>> leftFootPose, AnimationClip mainClip, int mainLayer, AniInfo mainAniInfo, AnimationType aniTyp, bool isAdjustFoot) {
      this.clipArray = clips;
      this.maskArray = mask;
      this.rightPoseData = rightFootPose;
      this.leftPoseData = leftFootPose;
      this.mainAnimClip = mainClip;
      this.mainLayerIndex = mainLayer;
      this.mainInfo = mainAniInfo;
      this.typeKind = aniTyp;
      this.adjustFoot = isAdjustFoot;
    }

    /// <summary>
    /// The "%+A" format prints the record with its field names.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AniObj, string>>(new PrintfFormat<FSharpFunc<AniObj, string>, Unit, string, string, AniObj>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Folds the fields into num in reverse declaration order, starting with adjustFoot and ending
    /// with clipArray. Each step adds a fixed constant to the field hash plus a shifted mix of the
    /// running value, and the arithmetic wraps on overflow. For example, starting from 0 with
    /// adjustFoot true gives -1640531527 + (1 + 0) = -1640531526.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      int num = 0;
      num = -1640531527 + ((this.adjustFoot ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((int) this.typeKind + ((num << 6) + (num >> 2)));
      num = -1640531527 + (this.mainInfo.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (this.mainLayerIndex + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<AnimationClip>(comp, this.mainAnimClip) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Tuple<Vector3, Quaternion>>>(comp, this.leftPoseData) + ((num << 6) + (num >> 2)));
      // The right pose is hashed inline as (33 × vector hash) XOR quaternion hash, because + binds
      // tighter than ^. This reads Item1 and Item2 directly, so rightPoseData must not be null.
      Tuple<Vector3, Quaternion> pose = this.rightPoseData;
      int vectorHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Vector3>(comp, pose.Item1);
      int poseHash = (vectorHash << 5) + vectorHash ^ LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Quaternion>(comp, pose.Item2);
      num = -1640531527 + (poseHash + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int[]>(comp, this.maskArray) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<AnimationClip[]>(comp, this.clipArray) + ((num << 6) + (num >> 2)));
      return num;
    }

    /// <summary>
    /// Uses F#'s generic equality comparer, so the arrays and option contribute hashes of their
    /// contents.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// A null argument or an object that is not an AniObj returns false. Otherwise fields are
    /// compared in order and the method stops at the first mismatch. Unlike the typed overload, the
    /// right pose is unpacked and its vector and rotation are compared separately through comp.
    /// mainInfo is compared with its own comparer-aware Equals.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      AniObj aniObj = obj as AniObj;
      if (aniObj != null) {
        AniObj scrutinee = aniObj;
        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<AnimationClip[]>(comp, this.clipArray, scrutinee.clipArray) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<int[]>(comp, this.maskArray, scrutinee.maskArray)) {
          Tuple<Vector3, Quaternion> tuple1 = this.rightPoseData;
          Tuple<Vector3, Quaternion> tuple2 = scrutinee.rightPoseData;
          Vector3 obj1 = tuple1.Item1;
          Quaternion obj2 = tuple1.Item2;
          Vector3 obj3 = tuple2.Item1;
          Quaternion obj4 = tuple2.Item2;
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Vector3>(comp, obj1, obj3) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Quaternion>(comp, obj2, obj4) && (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Tuple<Vector3, Quaternion>>>(comp, this.leftPoseData, scrutinee.leftPoseData) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<AnimationClip>(comp, this.mainAnimClip, scrutinee.mainAnimClip))) {
            if (this.mainLayerIndex == scrutinee.mainLayerIndex) {
              AniInfo info = this.mainInfo;
              AniInfo mainAniInfo = scrutinee.mainInfo;
              if (info.Equals((object) mainAniInfo, comp)) {
                if (this.typeKind == scrutinee.typeKind)
                  return this.adjustFoot == scrutinee.adjustFoot;
                else
                  return false;
              } else
                return false;
            } else
              return false;
          } else
            return false;
        } else
          return false;
      } else
        return false;
    }

    /// <summary>
    /// Builds a fresh instance on every read. The arrays have zero length, the right pose is at the
    /// origin with identity rotation, and there is no left pose or main clip. The layer is 0, the
    /// info is AniInfo.Empty and the kind is Turn.
    /// </summary>
    public static AniObj Empty {
      get {
        AnimationClip[] clips = new AnimationClip[0];
        int[] mask = new int[0];
        Tuple<Vector3, Quaternion> tuple = new Tuple<Vector3, Quaternion>(Vector3.zero, Quaternion.identity);
        FSharpOption<Tuple<Vector3, Quaternion>> leftFootPose = null;
        AnimationClip mainClip = null;
        int mainLayer = 0;
        AniInfo empty = AniInfo.Empty;
        AnimationType aniTyp = AnimationType.Turn;
        bool isAdjustFoot = false;
        return new AniObj(clips, mask, tuple, leftFootPose, mainClip, mainLayer, empty, aniTyp, isAdjustFoot);
      }
    }

    /// <summary>
    /// The main clip is chosen by zipping clips[i] with mask[i], sorting those pairs by clip type
    /// and taking the head. For example, with clips [a, b], mask [0, 2] and a comparer that orders
    /// b first, mainClip is b and mainLayer is 2. An empty clips array leaves no pair for
    /// Utils.head to return.
    /// </summary>
    public static AniObj CreateFromClips(AnimationClip[] clips, int[] mask, Tuple<Vector3, Quaternion> rightFootPose, FSharpOption<Tuple<Vector3, Quaternion>> leftFootPose, bool isAdjustFoot) {
      Tuple<AnimationClip, int>[] pairs = FSharpFunc<AnimationClip[], int[]>.InvokeFast<Tuple<AnimationClip, int>[]>(Utils.zip<AnimationClip, int>(), clips, mask);
      FSharpFunc<Tuple<AnimationClip, int>, int> keySelector = new Bootstrap.SkillDelegates.ClipTypeKeySelector();
      Tuple<AnimationClip, int> first = Utils.head<Tuple<AnimationClip, int>>(ArrayModule.SortWith<Tuple<AnimationClip, int>>(new Bootstrap.SkillDelegates.ClipTypeComparer(keySelector), pairs));
      AnimationClip mainClip = first.Item1;
      int mainLayer = first.Item2;
      // The info and the kind both come from looking up the main clip's name. The lookup runs
      // twice with the same argument.
      AniInfo mainAniInfo = AniEvtMod.aniInfo(mainClip.name);
      AnimationType aniTyp = AniEvtMod.aniInfo(mainClip.name).Kind;
      return new AniObj(clips, mask, rightFootPose, leftFootPose, mainClip, mainLayer, mainAniInfo, aniTyp, isAdjustFoot);
    }

    /// <summary>
    /// Uses F#'s equivalence-relation equality, under which float NaN equals itself, and compares
    /// the right pose as a whole tuple. A null argument returns false, and the comparison stops at
    /// the first field that differs.
    /// </summary>
    public bool Equals(AniObj obj) {
      if (obj != null) {
        AniObj aniObj = obj;
        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AnimationClip[]>(this.clipArray, aniObj.clipArray) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<int[]>(this.maskArray, aniObj.maskArray) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<Vector3, Quaternion>>(this.rightPoseData, aniObj.rightPoseData) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Tuple<Vector3, Quaternion>>>(this.leftPoseData, aniObj.leftPoseData) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AnimationClip>(this.mainAnimClip, aniObj.mainAnimClip) && this.mainLayerIndex == aniObj.mainLayerIndex)) && (this.mainInfo.Equals(aniObj.mainInfo) && this.typeKind == aniObj.typeKind))
          return this.adjustFoot == aniObj.adjustFoot;
        else
          return false;
      } else
        return false;
    }

    /// <summary>
    /// Delegates to the typed overload, so a null argument or an object of another type is simply
    /// unequal.
    /// </summary>
    public sealed override bool Equals(object obj) {
      AniObj aniObj = obj as AniObj;
      if (aniObj != null)
        return this.Equals(aniObj);
      else
        return false;
    }
  }
}
