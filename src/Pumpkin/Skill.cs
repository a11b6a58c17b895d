/*
 * Builds and drives pooled skill effects from a Unity object hierarchy. SkillGo wraps a skill's
 * root Transform and a SkillCollider for each selected child. SkillCollider holds that child's hit
 * shape, its collider object, the visual shown in flight, and up to three optional explosion
 * objects. FromRootTransform is called once to build the structure. After that, show places and
 * restarts the skill, isOn reports whether a collider is live, and close turns the collider off
 * and fires the explosions. Both types give F#-style structural equality and hashing over every
 * field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Microsoft.FSharp.Core;

namespace Pumpkin {
    [Serializable]
    public sealed class SkillCollider : IEquatable<SkillCollider>, IStructuralEquatable {
        /// <summary>
        /// None when no "_collider" descendant exists. Otherwise the case says which shape the hit
        /// test uses, as decided in FromSkillTransform.
        /// </summary>
        internal readonly FSharpOption<FSharpChoice<SegmentCollider, Transform, Transform>> colliderOption;
        internal readonly GameObject colliderObj;
        internal readonly GameObject showObj;
        internal readonly GameObject bulletExplosionObj;
        internal readonly GameObject chestExplosionObj;
        internal readonly GameObject rootExplosionObj;
        public FSharpOption<FSharpChoice<SegmentCollider, Transform, Transform>> collider { get { return colliderOption; } }
        public GameObject colliderGo { get { return colliderObj; } }
        public GameObject show { get { return showObj; } }
        public GameObject bulletExplosion { get { return bulletExplosionObj; } }
        public GameObject chestExplosion { get { return chestExplosionObj; } }
        public GameObject rootExplosion { get { return rootExplosionObj; } }
        public SkillCollider(FSharpOption<FSharpChoice<SegmentCollider, Transform, Transform>> collider, GameObject colliderGo, GameObject show, GameObject bulletExplosion, GameObject chestExplosion, GameObject rootExplosion) {
            this.colliderOption = collider;
            this.colliderObj = colliderGo;
            this.showObj = show;
            this.bulletExplosionObj = bulletExplosion;
            this.chestExplosionObj = chestExplosion;
            this.rootExplosionObj = rootExplosion;
        }
        /// <summary>
        /// "%+A" prints the record with field names, recursing into the option and the GameObjects.
        /// </summary>
        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SkillCollider, string>>(new PrintfFormat<FSharpFunc<SkillCollider, string>, Unit, string, string, SkillCollider>("%+A")).Invoke(this); }
        /// <summary>
        /// Fields are folded in reverse declaration order. Each step computes num = constant +
        /// fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2), so both the order of fields and their
        /// values change the result.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                var num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GameObject>(comp, rootExplosion) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GameObject>(comp, chestExplosion) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GameObject>(comp, bulletExplosion) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GameObject>(comp, show) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GameObject>(comp, colliderGo) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FSharpChoice<SegmentCollider, Transform, Transform>>>(comp, collider) + ((num << 6) + (num >> 2)));
                return num;
            } else return 0;
        }
        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// Compares the fields in declaration order with the supplied comparer and stops at the
        /// first mismatch. A null or non-SkillCollider obj gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                var sc = obj as SkillCollider; if (sc != null) {
                    var tee = sc;
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<FSharpChoice<SegmentCollider, Transform, Transform>>>(comp, collider, tee.collider))
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GameObject>(comp, colliderGo, tee.colliderGo))
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GameObject>(comp, show, tee.show))
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GameObject>(comp, bulletExplosion, tee.bulletExplosion))
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GameObject>(comp, chestExplosion, tee.chestExplosion))
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GameObject>(comp, rootExplosion, tee.rootExplosion);
                                    else return false;
                                else return false;
                            else return false;
                        else return false;
                    else return false;
                }
                else return false;
            }
            else return obj == null;
        }
        /// <summary>
        /// activeInHierarchy is false whenever the collider object or any of its parents is
        /// inactive. A record without a collider object always reports false.
        /// </summary>
        public bool isOn { get {
            if (ReferenceEquals(colliderGo, null)) return false;
            else return colliderGo.activeInHierarchy;
        } }
        /// <summary>
        /// bodyTfs gives the bones that chest and root explosions attach to; it is only read when
        /// those explosions exist.
        /// </summary>
        public void close(BodyTfs bodyTfs) {
            if (!ReferenceEquals(colliderGo, null)) {
                colliderGo.SetActive(false);
            }
            // The bullet explosion replaces the flying visual: show is hidden and the explosion
            // starts where show was. Show's position is read after hiding, which does not change
            // its transform.
            if (!ReferenceEquals(bulletExplosion, null)) {
                show.SetActive(false);
                bulletExplosion.transform.position = show.transform.position;
                bulletExplosion.SetActive(true);
            }
            // Position is set before SetParent, and SetParent keeps the world position. The
            // explosion therefore sits exactly on the bone and then follows it. It is activated
            // last, so it starts at that spot.
            if (!ReferenceEquals(chestExplosion, null)) {
                chestExplosion.transform.position = bodyTfs.upperChestTf.position;
                chestExplosion.transform.SetParent(bodyTfs.upperChestTf);
                chestExplosion.SetActive(true);
            }
            if (!ReferenceEquals(rootExplosion, null)) {
                rootExplosion.transform.position = bodyTfs.rootTf.position;
                rootExplosion.transform.SetParent(bodyTfs.rootTf);
                rootExplosion.SetActive(true);
            }
        }
        /// <summary>
        /// Transform.Find with a plain name searches direct children only. "_collider", by
        /// contrast, is looked up among all descendants, inactive ones included. A "_show" child is
        /// expected, because its gameObject is read with no null check.
        /// </summary>
        public static SkillCollider FromSkillTransform(Transform skillObj) {
            var show = skillObj.Find("_show");
            var bulletExplosion = skillObj.Find("_bulletExplosion");
            var chestExplosion = skillObj.Find("_chestExplosion");
            var rootExplosion = skillObj.Find("_rootExplosion");
            // Each descendant becomes a (name, Transform) pair. These pairs fill a dictionary
            // keyed by name, so "_collider" can be found at any depth.
            var gameObjs = Utils.op_BarGreaterGreater<Transform, Tuple<string, Transform>>(skillObj.gameObject.GetComponentsInChildren<Transform>(true), new Combat.SkillDelegates.TransformNamePair());
            var objDict = ExtraTopLevelOperators.CreateDictionary<string, Transform>(gameObjs);
            var coll = objDict.ContainsKey("_collider") ? objDict["_collider"] : null;
            // The shape is chosen by this rule. Exactly two children give a segment between "_tf0"
            // and "_tf1", whatever the scale. Otherwise a world Y scale above 0.1 (say 0.5) picks
            // the second case, and 0.1 or less (say 0.05) picks the third.
            var collider = coll == null ? null :
                           coll.childCount == 2 ? FSharpOption<FSharpChoice<SegmentCollider, Transform, Transform>>.Some(FSharpChoice<SegmentCollider, Transform, Transform>.NewChoice1Of3(SegmentCollider.Create(coll.Find("_tf0"), coll.Find("_tf1")))) :
                           coll.lossyScale.y > 0.1f ? FSharpOption<FSharpChoice<SegmentCollider, Transform, Transform>>.Some(FSharpChoice<SegmentCollider, Transform, Transform>.NewChoice2Of3(coll)) :
                           FSharpOption<FSharpChoice<SegmentCollider, Transform, Transform>>.Some(FSharpChoice<SegmentCollider, Transform, Transform>.NewChoice3Of3(coll));
            return new SkillCollider(collider, coll == null ? null : coll.gameObject, show.gameObject, bulletExplosion == null ? null : bulletExplosion.gameObject, chestExplosion == null ? null : chestExplosion.gameObject, rootExplosion == null ? null : rootExplosion.gameObject);
        }
        /// <summary>
        /// Uses F# ER equality on each field, in the same order as the comparer-based overload.
        /// </summary>
        public bool Equals(SkillCollider obj) {
            if (this != null) {
                if (obj != null)
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FSharpChoice<SegmentCollider, Transform, Transform>>>(this.collider, obj.collider))
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GameObject>(this.colliderGo, obj.colliderGo))
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GameObject>(this.show, obj.show))
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GameObject>(this.bulletExplosion, obj.bulletExplosion))
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GameObject>(this.chestExplosion, obj.chestExplosion))
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GameObject>(this.rootExplosion, obj.rootExplosion);
                                    else return false;
                                else return false;
                            else return false;
                        else return false;
                    else return false;
                else return false;
            }
            else return obj == null;
        }
        /// <summary>
        /// Returns false for null or for any other type, then defers to the typed overload.
        /// </summary>
        public override bool Equals(object obj) { var sc = obj as SkillCollider; if (sc != null) return Equals(sc); else return false; }
    }

    [Serializable]
    public sealed class SkillGo : IEquatable<SkillGo>, IStructuralEquatable {
        /// <summary>
        /// A public mutable field that takes part in equality and hashing. Changing it through show
        /// changes the hash, so a SkillGo should not be mutated while it is a key in a hashed
        /// collection.
        /// </summary>
        public bool playerFlag;
        internal readonly Transform rootTransform;
        /// <summary>
        /// One entry per selected direct child of the root, built once in FromRootTransform.
        /// </summary>
        internal readonly SkillCollider[] colliderList;
        public bool isPlayer { get { return playerFlag; } set { playerFlag = value; } }
        public Transform root { get { return rootTransform; } }
        public SkillCollider[] colliders { get { return colliderList; } }
        public SkillGo(bool isPlayer, Transform root, SkillCollider[] colliders) {
            this.playerFlag = isPlayer;
            this.rootTransform = root;
            this.colliderList = colliders;
        }
        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SkillGo, string>>(new PrintfFormat<FSharpFunc<SkillGo, string>, Unit, string, string, SkillGo>("%+A")).Invoke(this); }
        /// <summary>
        /// Combines colliders, then root, then the player flag as 1 or 0, using the same
        /// shift-and-add step as SkillCollider.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                var num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SkillCollider[]>(comp, colliders) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Transform>(comp, root) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((isPlayer ? 1 : 0) + ((num << 6) + (num >> 2)));
                return num;
            } else return 0;
        }
        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
        /// <summary>
        /// Compares cheapest first: the flag, then root, then the colliders array, which F#
        /// equality compares element by element.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                var sg = obj as SkillGo; if (sg != null) {
                    var tee = sg;
                    if (this.isPlayer == tee.isPlayer)
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Transform>(comp, root, tee.root))
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SkillCollider[]>(comp, colliders, tee.colliders);
                        else return false;
                    else return false;
                }
                else return false;
            }
            else return obj == null;
        }
        /// <summary>
        /// The root is deactivated before it is moved and reset, then reactivated. Re-enabling it
        /// makes children receive their enable callbacks again at the new position and rotation,
        /// instead of carrying on from their previous state.
        /// </summary>
        public void show(bool isPlayer, Vector3 pos, Quaternion rot) {
            root.gameObject.SetActive(false);
            this.isPlayer = isPlayer;
            root.position = pos;
            root.rotation = rot;
            var colliders = this.colliders;
            // Each SkillCollider is reset through a delegate while the hierarchy is inactive, so
            // nothing runs during the reset.
            Utils.iter<SkillCollider>().Invoke(new Combat.SkillDelegates.SkillColliderReset()).Invoke(colliders);
            root.gameObject.SetActive(true);
        }
        /// <summary>
        /// isPlayer starts false and is only set later by show. Direct children of root are
        /// filtered by a delegate, and each child that passes becomes a SkillCollider.
        /// </summary>
        public static SkillGo FromRootTransform(Transform root) {
            var isPlayer = false;
            var rootTf = root;
            var children = Utils.children(root);
            var colliders = Utils.op_BarGreaterGreater<Transform, SkillCollider>(Utils.filter<Transform>().Invoke(new Combat.SkillDelegates.IsObjNamedTransform()).Invoke(children), new Combat.SkillDelegates.SkillColliderCreate());
            return new SkillGo(isPlayer, rootTf, colliders);
        }
        /// <summary>
        /// Null obj gives false. Otherwise it is equal only if the flag, root and colliders all
        /// match under ER equality.
        /// </summary>
        public bool Equals(SkillGo obj) {
            if (this != null) {
                if (obj != null)
                    if (this.isPlayer == obj.isPlayer)
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Transform>(this.root, obj.root))
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SkillCollider[]>(this.colliders, obj.colliders);
                        else return false;
                    else return false;
                else return false;
            }
            else return obj == null;
        }
        /// <summary>
        /// Non-SkillGo or null arguments give false, and the rest go to the typed Equals.
        /// </summary>
        public override bool Equals(object obj) { var sg = obj as SkillGo; if (sg != null) return Equals(sg); else return false; }
    }
}
