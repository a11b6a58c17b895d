/*
 * Provides the small function objects that AniAction uses when it plays an animation clip. They
 * cover predicates on names, body gifts, clip and layer pairs, mask indices and animation events,
 * and a buff step that adds matching equipment values into the shared DistanceLimits collections.
 * They also cover per-frame camera offset and darkening steps, IK weight blending over a
 * character's IkObjectData, and easing or direct setting of the lWpTf bone transform. Most classes
 * take their captured values in the constructor and do all their work in Invoke. Each camera step
 * advances a FSharpRef<float> that its paired predicate reads, so the predicate sees that progress
 * only when both hold the same cell.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Diagnostics;

namespace Pumpkin {
    public static partial class AniAction {
      internal sealed partial class MatchesAnyPrefix : FSharpFunc<string,bool> {
        /// <summary>
        /// Builds a NotEqualsTagFilter from x and applies Utils.exists with it to the Prefixes
        /// array, returning that result unchanged.
        /// </summary>
        public override bool Invoke(string x) {
          var a = this.@Prefixes;
          FSharpFunc<FSharpFunc<string,bool>,FSharpFunc<string[],bool>> c = Utils.exists<string>();
          string b = x;
          return c.Invoke(new NotEqualsTagFilter(b)).Invoke(a);
        }
      }
      
      /// <summary>
      /// Returns its argument unchanged, so as a filter it keeps exactly the true values and drops
      /// the false ones.
      /// </summary>
      [Serializable]
      internal sealed class IdentityBoolFilter : FSharpFunc<bool,bool> {
        [DebuggerNonUserCode()]
        internal IdentityBoolFilter() {
        }
        
        public override bool Invoke(bool x) {
          return Operators.Identity<bool>(x);
        }
      }
      
      /// <summary>
      /// Compares a string with the x captured at construction. The static string.Equals is ordinal
      /// and counts two nulls as equal, so a null x matches only a null y.
      /// </summary>
      [Serializable]
      internal sealed class NameEqualsPredicate : FSharpFunc<string,bool> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string x;
        [DebuggerNonUserCode()]
        internal NameEqualsPredicate(string x) {
          this.@x = x;
        }
        
        public override bool Invoke(string y) {
          return string.Equals(this.x, y);
        }
      }
      
      /// <summary>
      /// True only for a ChrPlus whose ChrName equals selfChr.name and whose HpValue is above zero.
      /// An HpValue of 0 or less fails even when the names match, and a different name fails
      /// without HP being read.
      /// </summary>
      [Serializable]
      internal sealed class SelfBuffMatcher : FSharpFunc<ChrPlus,bool> {
        public Character selfChr;
        [DebuggerNonUserCode()]
        internal SelfBuffMatcher(Character selfChr) {
          this.@selfChr = selfChr;
        }
        public override bool Invoke(ChrPlus x) {
          if (string.Equals(x.ChrName, this.selfChr.name)) {
            return x.HpValue > 0;
          } else {
            return false;
          }
        }
      }
      
      /// <summary>
      /// Accepts Crystal_Auto and Crystal_AutoSuper, and every other body gift gives false.
      /// </summary>
      [Serializable]
      internal sealed class IsCrystalAutoOrSuper : FSharpFunc<BodyGift,bool> {
        [DebuggerNonUserCode()]
        internal IsCrystalAutoOrSuper() {
        }
        public override bool Invoke(BodyGift x) {
          if ((x == BodyGift.Crystal_Auto)) {
            return true;
          } else {
            return (x == BodyGift.Crystal_AutoSuper);
          }
        }
      }
      
      /// <summary>
      /// Narrower than IsCrystalAutoOrSuper: Crystal_AutoSuper gives false here.
      /// </summary>
      [Serializable]
      internal sealed class IsCrystalAuto : FSharpFunc<BodyGift,bool> {
        [DebuggerNonUserCode()]
        internal IsCrystalAuto() {
        }
        public override bool Invoke(BodyGift x) {
          return (x == BodyGift.Crystal_Auto);
        }
      }
      
      /// <summary>
      /// Same ordinal test as NameEqualsPredicate against its own captured x, including the rule
      /// that two nulls match.
      /// </summary>
      [Serializable]
      internal sealed class NameEqualsPredicateCopy : FSharpFunc<string,bool> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string x;
        [DebuggerNonUserCode()]
        internal NameEqualsPredicateCopy(string x) {
          this.@x = x;
        }
        
        public override bool Invoke(string y) {
          return string.Equals(this.x, y);
        }
      }
      
      /// <summary>
      /// Takes an (equipment, buff, value) triple. When the buff's condition holds, it records the
      /// equipment in DistanceLimits.EftEquips and adds the value to that attribute's running total
      /// in DistanceLimits.EquipAttrDict.
      /// </summary>
      [Serializable]
      internal sealed class ApplyEquipBuff : FSharpFunc<Tuple<EquipPlus,Buff,float>,Unit> {
        public Character tarChr;
        public Character selfChr;
        [DebuggerNonUserCode()]
        internal ApplyEquipBuff(Character tarChr, Character selfChr) {
          this.@tarChr = tarChr;
          this.@selfChr = selfChr;
        }
        
        public override Unit Invoke(Tuple<EquipPlus,Buff,float> tupledArg) {
          EquipPlus @item = tupledArg.Item1;
          Buff @item2 = tupledArg.Item2;
          float @item3 = tupledArg.Item3;
          // The condition tests run in a fixed order and stop at the first that passes: isCond0 on
          // the condition alone, then isCond1 with selfChr, isCond2 with tarChr, and isCond3 with
          // both.
          bool flag;
          if (AniAction.isCond0(@item2.condition)) {
            flag = true;
          } else {
            flag = AniAction.isCond1(this.@selfChr, @item2.condition);
          }
          bool flag2;
          if (flag) {
            flag2 = true;
          } else {
            flag2 = AniAction.isCond2(this.@tarChr, @item2.condition);
          }
          bool flag3;
          if (flag2) {
            flag3 = true;
          } else {
            flag3 = AniAction.isCond3(this.@selfChr, this.@tarChr, @item2.condition);
          }
          // If all four tests fail, nothing is recorded and the method returns null without
          // touching either collection.
          if (flag3) {
            DistanceLimits.EftEquips.Add(@item);
            // Values accumulate per attribute. For example, 0.1 followed by 0.25 for the same
            // attribute leaves about 0.35. The first value for an attribute goes in through Add,
            // and the ContainsKey check keeps Add from being used on a key already present.
            if (DistanceLimits.EquipAttrDict.ContainsKey(@item2.attribute)) {
              var a = DistanceLimits.EquipAttrDict;
              var b = @item2.attribute;
              a[b] = (DistanceLimits.EquipAttrDict[@item2.attribute] + @item3);
              // Both exits return null, which stands for the F# Unit value here.
              return null;
            }
            DistanceLimits.EquipAttrDict.Add(@item2.attribute, @item3);
          }
          return null;
        }
      }
      
      /// <summary>
      /// Runs one frame of the camera offset effect. It sets the offset to the FloatLerp01 curve
      /// built from CamOfstParam, read at the current elapsed value and multiplied by Params2[21]
      /// and ratio. It then advances elapsed.
      /// </summary>
      [Serializable]
      internal sealed class CamOffsetTween : FSharpFunc<Unit,Unit> {
        public float ratio;
        public FSharpRef<float> elapsed;
        [DebuggerNonUserCode()]
        internal CamOffsetTween(float ratio, FSharpRef<float> elapsed) {
          this.@ratio = ratio;
          this.@elapsed = elapsed;
        }
        
        public override Unit Invoke(Unit unitVar0) {
          CSharpFunc.@setCamOfstValue.Invoke(((Utils.FloatLerp01.Invoke(AniAction.CamOfstParam).Invoke(this.@elapsed.contents) * AniAction.@Params2[21]) * this.@ratio));
          // Elapsed is advanced only after the value is set, so each frame uses the value from
          // before its own step. With deltaTime 0.1 and Params2[20] of 3, the frames read 0, 0.3,
          // 0.6 and 0.9. After the fourth step elapsed is 1.2 and CamOffsetNotFinished turns
          // false.
          var a = this.@elapsed;
          a.contents = (a.contents + (UnityEngine.Time.deltaTime * AniAction.@Params2[20]));
          return null;
        }
      }
      
      /// <summary>
      /// Returns true while the shared elapsed value is at most 1, so exactly 1 still counts as
      /// unfinished. It reads the ref cell directly and so sees each advance made through the same
      /// cell.
      /// </summary>
      [Serializable]
      internal sealed class CamOffsetNotFinished : FSharpFunc<Unit,bool> {
        public FSharpRef<float> elapsedRef;
        [DebuggerNonUserCode()]
        internal CamOffsetNotFinished(FSharpRef<float> elapsedRef) {
          this.@elapsedRef = elapsedRef;
        }
        public override bool Invoke(Unit unitVar0) {
          return (this.elapsedRef.contents <= 1f);
        }
      }
      
      /// <summary>
      /// Hands its unit argument to Utils.empf and returns null.
      /// </summary>
      [Serializable]
      internal sealed class CamOfstDone : FSharpFunc<Unit,Unit> {
        [DebuggerNonUserCode()]
        internal CamOfstDone() {
        }
        public override Unit Invoke(Unit a) {
          Utils.empf<Unit>(a);
          return null;
        }
      }
      
      /// <summary>
      /// Switches the camera offset off through CSharpFunc.switchCamOfst(false) and returns that
      /// call's Unit result.
      /// </summary>
      [Serializable]
      internal sealed class CamOfstFailed : FSharpFunc<Unit,Unit> {
        [DebuggerNonUserCode()]
        internal CamOfstFailed() {
        }
        public override Unit Invoke(Unit unitVar0) {
          return CSharpFunc.@switchCamOfst.Invoke(false);
        }
      }
      
      /// <summary>
      /// Works like CamOffsetTween but for the dark value. The curve result is scaled only by
      /// ratio, not by Params2[21], and the step is multiplied by spd as well. Doubling spd roughly
      /// halves the frames before darkElapsed passes 1.
      /// </summary>
      [Serializable]
      internal sealed class CamDarkStep : FSharpFunc<Unit,Unit> {
        public float spd;
        public float ratio;
        public FSharpRef<float> darkElapsed;
        [DebuggerNonUserCode()]
        internal CamDarkStep(float spd, float ratio, FSharpRef<float> darkElapsed) {
          this.@spd = spd;
          this.@ratio = ratio;
          this.@darkElapsed = darkElapsed;
        }
        
        public override Unit Invoke(Unit unitVar0) {
          CSharpFunc.@setCamDarkValue.Invoke((Utils.FloatLerp01.Invoke(AniAction.CamOfstParam).Invoke(this.@darkElapsed.contents) * this.@ratio));
          var a = this.@darkElapsed;
          a.contents = (a.contents + ((UnityEngine.Time.deltaTime * AniAction.@Params2[20]) * this.@spd));
          return null;
        }
      }
      
      /// <summary>
      /// Returns true while darkElapsed is at most 1, the same test CamOffsetNotFinished applies to
      /// the offset counter.
      /// </summary>
      [Serializable]
      internal sealed class CamDarkAction : FSharpFunc<Unit,bool> {
        public FSharpRef<float> darkElapsedRef;
        [DebuggerNonUserCode()]
        internal CamDarkAction(FSharpRef<float> darkElapsedRef) {
          this.@darkElapsedRef = darkElapsedRef;
        }
        public override bool Invoke(Unit unitVar0) {
          return (this.darkElapsedRef.contents <= 1f);
        }
      }
      
      /// <summary>
      /// Hands its unit argument to Utils.empf and returns null, as CamOfstDone does.
      /// </summary>
      [Serializable]
      internal sealed class CamDarkDone : FSharpFunc<Unit,Unit> {
        [DebuggerNonUserCode()]
        internal CamDarkDone() {
        }
        public override Unit Invoke(Unit a) {
          Utils.empf<Unit>(a);
          return null;
        }
      }
      
      /// <summary>
      /// Switches camera darkening off through CSharpFunc.switchCamDark(false) and returns that
      /// call's result.
      /// </summary>
      [Serializable]
      internal sealed class CamDarkFailed : FSharpFunc<Unit,Unit> {
        [DebuggerNonUserCode()]
        internal CamDarkFailed() {
        }
        public override Unit Invoke(Unit unitVar0) {
          return CSharpFunc.@switchCamDark.Invoke(false);
        }
      }
      
      /// <summary>
      /// Ends the dark effect in four steps: it calls TimeScale.run, clears CamDarkTask.flag,
      /// resets the dark value to 0 and then switches darkening off. The last call's result is what
      /// Invoke returns.
      /// </summary>
      [Serializable]
      internal sealed class CamDarkEnd : FSharpFunc<Unit,Unit> {
        [DebuggerNonUserCode()]
        internal CamDarkEnd() {
        }
        public override Unit Invoke(Unit unitVar0) {
          TimeScale.@run();
          AniAction.@CamDarkTask.flag = false;
          CSharpFunc.@setCamDarkValue.Invoke(0f);
          return CSharpFunc.@switchCamDark.Invoke(false);
        }
      }
      
      /// <summary>
      /// Tests an int for equality with the captured x. ClipFilter builds one of these for each
      /// candidate it checks.
      /// </summary>
      [Serializable]
      internal sealed class IntEqualsPredicate : FSharpFunc<int,bool> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int x;
        [DebuggerNonUserCode()]
        internal IntEqualsPredicate(int x) {
          this.@x = x;
        }
        
        public override bool Invoke(int y) {
          return (this.x == y);
        }
      }
      
      /// <summary>
      /// Negates Utils.exists over aniObj.maskArray with an IntEqualsPredicate for x, so it gives
      /// true for indices absent from the mask array. With maskArray {0, 2}, x = 1 gives true and x
      /// = 2 gives false.
      /// </summary>
      [Serializable]
      internal sealed class ClipFilter : FSharpFunc<int,bool> {
        public AniObj aniObj;
        [DebuggerNonUserCode()]
        internal ClipFilter(AniObj aniObj) {
          this.@aniObj = aniObj;
        }
        
        public override bool Invoke(int x) {
          var a = this.@aniObj.maskArray;
          FSharpFunc<FSharpFunc<int,bool>,FSharpFunc<int[],bool>> c = Utils.exists<int>();
          int b = x;
          return (!c.Invoke(new IntEqualsPredicate(b)).Invoke(a));
        }
      }
      
      /// <summary>
      /// Matches a (clip, layer) pair when its clip name equals the captured clip's name and its
      /// layer equals the captured layer. Clips are compared by name rather than by reference, so
      /// two distinct clip objects sharing a name still match.
      /// </summary>
      [Serializable]
      internal sealed class ClipLayerMatcher : FSharpFunc<Tuple<UnityEngine.AnimationClip,int>,bool> {
        public UnityEngine.AnimationClip clip;
        public int layer;
        [DebuggerNonUserCode()]
        internal ClipLayerMatcher(UnityEngine.AnimationClip clip, int layer) {
          this.@clip = clip;
          this.@layer = layer;
        }
        
        public override bool Invoke(Tuple<UnityEngine.AnimationClip,int> tupledArg) {
          // This local clip hides the field of the same name, so the captured clip is read through
          // this.clip below.
          UnityEngine.AnimationClip clip = tupledArg.Item1;
          int item2 = tupledArg.Item2;
          if (string.Equals(clip.name, this.clip.name)) {
            return (item2 == this.@layer);
          } else {
            return false;
          }
        }
      }
      
      /// <summary>
      /// Plays clip on layer for chr, choosing between FadeSelfAction and CrossfadeAction depending
      /// on whether the current animation already holds that clip on that layer.
      /// </summary>
      [Serializable]
      internal sealed class ClipCrossfade : OptimizedClosures.FSharpFunc<UnityEngine.AnimationClip,int,Unit> {
        public float crossfade;
        public Character chr;
        public bool isZeroCurStat;
        [DebuggerNonUserCode()]
        internal ClipCrossfade(float crossfade, Character chr, bool isZeroCurStat) {
          this.@crossfade = crossfade;
          this.@chr = chr;
          this.@isZeroCurStat = isZeroCurStat;
        }
        public override Unit Invoke(UnityEngine.AnimationClip clip, int layer) {
          Tuple<UnityEngine.AnimationClip,int>[] a;
          var b = this.@chr.bodyStatData.CurrentAnimation.clipArray;
          var c = this.@chr.bodyStatData.CurrentAnimation.maskArray;
          // Zips clipArray with maskArray index by index, so maskArray[i] is paired as the layer
          // of clipArray[i] for the name-and-layer match below.
          a = Utils.zip<UnityEngine.AnimationClip, int>().Invoke(b).Invoke(c);
          if (Utils.exists<Tuple<UnityEngine.AnimationClip,int>>().Invoke(new ClipLayerMatcher(clip, layer)).Invoke(a)) {
            // The clip is already part of the current animation on this layer, so it fades itself
            // with the crossfade time. isZeroCurStat is not passed on this path.
            return this.@chr.antrData.FadeSelfAction.Invoke(new Tuple<UnityEngine.AnimationClip,float,int>(clip, this.crossfade, layer));
          }
          // For any clip not found on that layer, the full crossfade runs and also receives
          // isZeroCurStat.
          return this.@chr.antrData.CrossfadeAction.Invoke(new Tuple<UnityEngine.AnimationClip,float,int,bool>(clip, this.crossfade, layer, this.isZeroCurStat));
        }
      }
      
      [Serializable]
      internal sealed class ClipInfoIsZero : FSharpFunc<UnityEngine.AnimationClip,bool> {
        [DebuggerNonUserCode()]
        internal ClipInfoIsZero() {
        }
        
        /// <summary>
        /// Looks up the animation info by clip name and tests for IkKind 0. The copies below repeat
        /// this same test.
        /// </summary>
        public override bool Invoke(UnityEngine.AnimationClip x) {
          // The lookup runs on every call and goes by name only, so clips sharing a name always
          // give the same answer.
          return (AniEvtMod.@aniInfo(x.name).IkKind == 0);
        }
      }
      
      /// <summary>
      /// Same identity filter as IdentityBoolFilter, returning the bool it is given.
      /// </summary>
      [Serializable]
      internal sealed class IdentityBoolFilterB : FSharpFunc<bool,bool> {
        [DebuggerNonUserCode()]
        internal IdentityBoolFilterB() {
        }
        public override bool Invoke(bool x) {
          return Operators.Identity<bool>(x);
        }
      }
      
      [Serializable]
      internal sealed class ClipInfoIsZeroB : FSharpFunc<UnityEngine.AnimationClip,bool> {
        [DebuggerNonUserCode()]
        internal ClipInfoIsZeroB() {
        }
        
        public override bool Invoke(UnityEngine.AnimationClip x) {
          return (AniEvtMod.@aniInfo(x.name).IkKind == 0);
        }
      }
      
      [Serializable]
      internal sealed class IdentityBoolFilterC : FSharpFunc<bool,bool> {
        [DebuggerNonUserCode()]
        internal IdentityBoolFilterC() {
        }
        public override bool Invoke(bool x) {
          return Operators.Identity<bool>(x);
        }
      }
      
      [Serializable]
      internal sealed class ClipInfoIsZeroC : FSharpFunc<UnityEngine.AnimationClip,bool> {
        [DebuggerNonUserCode()]
        internal ClipInfoIsZeroC() {
        }
        
        public override bool Invoke(UnityEngine.AnimationClip x) {
          return (AniEvtMod.@aniInfo(x.name).IkKind == 0);
        }
      }
      
      [Serializable]
      internal sealed class IdentityBoolFilterD : FSharpFunc<bool,bool> {
        [DebuggerNonUserCode()]
        internal IdentityBoolFilterD() {
        }
        public override bool Invoke(bool x) {
          return Operators.Identity<bool>(x);
        }
      }
      
      [Serializable]
      internal sealed class ClipInfoIsZeroD : FSharpFunc<UnityEngine.AnimationClip,bool> {
        [DebuggerNonUserCode()]
        internal ClipInfoIsZeroD() {
        }
        
        public override bool Invoke(UnityEngine.AnimationClip x) {
          return (AniEvtMod.@aniInfo(x.name).IkKind == 0);
        }
      }
      
      [Serializable]
      internal sealed class IdentityBoolFilterE : FSharpFunc<bool,bool> {
        [DebuggerNonUserCode()]
        internal IdentityBoolFilterE() {
        }
        public override bool Invoke(bool x) {
          return Operators.Identity<bool>(x);
        }
      }
      
      [Serializable]
      internal sealed class ClipInfoIsZeroE : FSharpFunc<UnityEngine.AnimationClip,bool> {
        [DebuggerNonUserCode()]
        internal ClipInfoIsZeroE() {
        }
        
        public override bool Invoke(UnityEngine.AnimationClip x) {
          return (AniEvtMod.@aniInfo(x.name).IkKind == 0);
        }
      }
      
      [Serializable]
      internal sealed class IdentityBoolFilterF : FSharpFunc<bool,bool> {
        [DebuggerNonUserCode()]
        internal IdentityBoolFilterF() {
        }
        public override bool Invoke(bool x) {
          return Operators.Identity<bool>(x);
        }
      }
      
      [Serializable]
      internal sealed class ClipInfoIsZeroF : FSharpFunc<UnityEngine.AnimationClip,bool> {
        [DebuggerNonUserCode()]
        internal ClipInfoIsZeroF() {
        }
        
        public override bool Invoke(UnityEngine.AnimationClip x) {
          return (AniEvtMod.@aniInfo(x.name).IkKind == 0);
        }
      }
      
      [Serializable]
      internal sealed class IdentityBoolFilterG : FSharpFunc<bool,bool> {
        [DebuggerNonUserCode()]
        internal IdentityBoolFilterG() {
        }
        public override bool Invoke(bool x) {
          return Operators.Identity<bool>(x);
        }
      }
      
      /// <summary>
      /// Eases one IK entry's (position, rotation) weights toward targets on each call. The
      /// position target is 1 for the entry whose type equals ikTyp and 0 otherwise.
      /// </summary>
      [Serializable]
      internal sealed class IkBlendStep : FSharpFunc<Tuple<int,FSharpFunc<Unit,Tuple<float,float>>,FSharpFunc<Tuple<float,float>,Unit>>,Unit> {
        public float ikSpd;
        public Character chr;
        public AniObj aniObj;
        public int ikTyp;
        [DebuggerNonUserCode()]
        internal IkBlendStep(float ikSpd, Character chr, AniObj aniObj, int ikTyp) {
          this.@ikSpd = ikSpd;
          this.@chr = chr;
          this.@aniObj = aniObj;
          this.@ikTyp = ikTyp;
        }
        
        public override Unit Invoke(Tuple<int,FSharpFunc<Unit,Tuple<float,float>>,FSharpFunc<Tuple<float,float>,Unit>> tupledArg) {
          int entryTyp = tupledArg.Item1;
          FSharpFunc<Unit,Tuple<float,float>> get = tupledArg.Item2;
          FSharpFunc<Tuple<float,float>,Unit> setvalue = tupledArg.Item3;
          // get returns the position weight as Item1 and the rotation weight as Item2, and
          // setvalue takes them back in that same order.
          Tuple<float,float> current = get.Invoke(null);
          float item = current.Item2;
          float item2 = current.Item1;
          float p;
          if ((entryTyp == this.@ikTyp)) {
            p = 1f;
          } else {
            p = 0f;
          }
          float posWeight = p;
          float baseWeight = posWeight;
          float scale;
          // The rotation target is the position target scaled down to 0.4 for Atk animations. A
          // matching entry on an Atk clip therefore aims for position 1 and rotation 0.4, while
          // every non-matching entry aims for 0 on both and fades out.
          if ((this.@aniObj.typeKind == AnimationType.Atk)) {
            scale = 0.4f;
          } else {
            scale = 1f;
          }
          float rotWeight = (baseWeight * scale);
          float delta;
          // When UnscaledTimeFlag is set, unscaledDeltaTime is used, so the blend keeps its
          // real-time pace even while Time.timeScale is changed.
          if (this.@chr.antrData.UnscaledTimeFlag) {
            delta = UnityEngine.Time.unscaledDeltaTime;
          } else {
            delta = UnityEngine.Time.deltaTime;
          }
          // Mathf.Lerp clamps its fraction to 0..1. With ikSpd 10 and delta 0.02, each call closes
          // 20% of the remaining gap, and once ikSpd times delta reaches 1 the weights jump
          // straight to their targets.
          return setvalue.Invoke(new Tuple<float,float>(UnityEngine.Mathf.Lerp(item2, posWeight, (this.@ikSpd * delta)), UnityEngine.Mathf.Lerp(item, rotWeight, (this.@ikSpd * delta))));
        }
      }
      
      [Serializable]
      internal sealed class IkBlendAll : FSharpFunc<Unit,Unit> {
        public float ikSpd;
        public Character chr;
        public AniObj aniObj;
        public int ikTyp;
        [DebuggerNonUserCode()]
        internal IkBlendAll(float ikSpd, Character chr, AniObj aniObj, int ikTyp) {
          this.@ikSpd = ikSpd;
          this.@chr = chr;
          this.@aniObj = aniObj;
          this.@ikTyp = ikTyp;
        }
        
        /// <summary>
        /// Runs IkBlendStep over every entry in the character's IkObjectData each time it is invoked.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
          // A fresh IkBlendStep is built from the captured fields on every invocation, so changes
          // to IkObjectData between frames are picked up.
          var funcs = this.@chr.antrData.IkObjectData;
          return Utils.iter<Tuple<int,FSharpFunc<Unit,Tuple<float,float>>,FSharpFunc<Tuple<float,float>,Unit>>>().Invoke(new IkBlendStep(this.ikSpd, this.chr, this.aniObj, this.ikTyp)).Invoke(funcs);
        }
      }
      
      /// <summary>
      /// Eases lWpTf's local position and rotation toward the given pair.
      /// </summary>
      [Serializable]
      internal sealed class BoneTransformApplier : FSharpFunc<Tuple<UnityEngine.Vector3,UnityEngine.Quaternion>,Unit> {
        public Character chr;
        [DebuggerNonUserCode()]
        internal BoneTransformApplier(Character chr) {
          this.@chr = chr;
        }
        
        public override Unit Invoke(Tuple<UnityEngine.Vector3,UnityEngine.Quaternion> tupledArg) {
          UnityEngine.Vector3 pos = tupledArg.Item1;
          UnityEngine.Quaternion rot = tupledArg.Item2;
          // The fraction is Params1[9] times deltaTime, which Lerp and Slerp clamp to 0..1. With
          // Params1[9] of 5 and deltaTime 0.02, each frame covers 10% of the remaining distance,
          // and a product of 1 or more snaps to the target.
          this.@chr.bodyTfsData.lWpTf.localPosition = UnityEngine.Vector3.Lerp(this.@chr.bodyTfsData.lWpTf.localPosition, pos, (AniAction.@Params1[9] * UnityEngine.Time.deltaTime));
          this.@chr.bodyTfsData.lWpTf.localRotation = UnityEngine.Quaternion.Slerp(this.@chr.bodyTfsData.lWpTf.localRotation, rot, (AniAction.@Params1[9] * UnityEngine.Time.deltaTime));
          return null;
        }
      }
      
      /// <summary>
      /// Unlike BoneTransformApplier, this writes the pair straight onto lWpTf with no easing and
      /// no use of frame time, so the change lands in a single call.
      /// </summary>
      [Serializable]
      internal sealed class BoneTransformUiApplier : FSharpFunc<Tuple<UnityEngine.Vector3,UnityEngine.Quaternion>,Unit> {
        public Character self;
        [DebuggerNonUserCode()]
        internal BoneTransformUiApplier(Character self) {
          this.@self = self;
        }
        
        public override Unit Invoke(Tuple<UnityEngine.Vector3,UnityEngine.Quaternion> tupledArg) {
          UnityEngine.Vector3 pos = tupledArg.Item1;
          UnityEngine.Quaternion rot = tupledArg.Item2;
          this.@self.bodyTfsData.lWpTf.localPosition = pos;
          this.@self.bodyTfsData.lWpTf.localRotation = rot;
          return null;
        }
      }
      
      /// <summary>
      /// True only for the CheckAll case of AnimationEvent, and every other case gives false.
      /// </summary>
      [Serializable]
      internal sealed class IsCheckAllEvent : FSharpFunc<AnimationEvent,bool> {
        [DebuggerNonUserCode()]
        internal IsCheckAllEvent() {
        }
        
        public override bool Invoke(AnimationEvent _arg1) {
          AnimationEvent @this = _arg1;
          if ((@this is AnimationEvent.CheckAll)) {
            return true;
          } else {
            return false;
          }
        }
      }
      
      /// <summary>
      /// Turns a CheckAll event into a six-item tuple. It copies item1, item2 and item3 in their
      /// original order, then appends new ref cells holding true, true and 0. Every call creates
      /// its own three cells, so state later kept in them belongs to that tuple alone.
      /// </summary>
      [Serializable]
      internal sealed class ToCheckAllTuple : FSharpFunc<AnimationEvent,Tuple<float,float,CheckTyp,FSharpRef<bool>,FSharpRef<bool>,FSharpRef<int>>> {
        [DebuggerNonUserCode()]
        internal ToCheckAllTuple() {
        }
        
        public override Tuple<float,float,CheckTyp,FSharpRef<bool>,FSharpRef<bool>,FSharpRef<int>> Invoke(AnimationEvent _arg2) {
          AnimationEvent @this = _arg2;
          if ((@this is AnimationEvent.CheckAll)) {
            AnimationEvent.CheckAll checkAll = ((AnimationEvent.CheckAll)@this);
            CheckTyp at = checkAll.item3;
            float bt = checkAll.item2;
            float ct = checkAll.item1;
            return new Tuple<float,float,CheckTyp,FSharpRef<bool>,FSharpRef<bool>,FSharpRef<int>>(ct, bt, at, Operators.Ref<bool>(true), Operators.Ref<bool>(true), Operators.Ref<int>(0));
          }
          // Any event other than CheckAll gives 0, 0, CheckTyp.LH and ref cells holding false,
          // false and 0.
          return new Tuple<float,float,CheckTyp,FSharpRef<bool>,FSharpRef<bool>,FSharpRef<int>>(0f, 0f, CheckTyp.LH, Operators.Ref<bool>(false), Operators.Ref<bool>(false), Operators.Ref<int>(0));
        }
      }
      
      /// <summary>
      /// Calls the given function with (false, 0, false) and returns its Unit result.
      /// </summary>
      [Serializable]
      internal sealed class InvokeWithDefaultArgs : FSharpFunc<FSharpFunc<Tuple<bool,int,bool>,Unit>,Unit> {
        [DebuggerNonUserCode()]
        internal InvokeWithDefaultArgs() {
        }
        
        public override Unit Invoke(FSharpFunc<Tuple<bool,int,bool>,Unit> f) {
          return f.Invoke(new Tuple<bool,int,bool>(false, 0, false));
        }
      }
    }
}
