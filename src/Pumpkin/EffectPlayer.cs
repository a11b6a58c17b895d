/*
 * Pools and plays the game's visual effects: blood sprays, ground blood decals, named looping and
 * one-shot effects, and the soul and meat absorb effects. Its state lives on Bootstrap.SoundConfig
 * and is reached through pass-through properties. init must run before anything else: it creates
 * the shared parent, loads the template objects, clones each template child into a hidden object
 * and fills the pools and the name-keyed dictionaries. initPar later moves every pooled object
 * back under that parent. Hit code calls showBloodEft, which lays a decal at the body root and
 * passes a spray to showBloodEftCore, whose tasks delay, show, move and shrink it.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pumpkin {
    public static partial class EffectPlayer {
        /// <summary>
        /// Every property here reads and writes a field of Bootstrap.SoundConfig, so the pools are
        /// shared with whatever else holds that object. They are empty until init assigns them.
        /// </summary>
        public static float[] Params { get { return Bootstrap.SoundConfig.Params; } }
        public static LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>> SlashBlood { get { return Bootstrap.SoundConfig.SlashBlood; } set { Bootstrap.SoundConfig.SlashBlood = value; } }
        public static LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>> StabBlood { get { return Bootstrap.SoundConfig.StabBlood; } set { Bootstrap.SoundConfig.StabBlood = value; } }
        public static LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>> AroundBlood { get { return Bootstrap.SoundConfig.AroundBlood; } set { Bootstrap.SoundConfig.AroundBlood = value; } }
        public static LoopPool<GameObject> GroundBlood { get { return Bootstrap.SoundConfig.GroundBlood; } set { Bootstrap.SoundConfig.GroundBlood = value; } }
        public static IDictionary<String, LoopPool<Tuple<GameObject, Vector3>>> FxDict { get { return Bootstrap.SoundConfig.FxDict; } set { Bootstrap.SoundConfig.FxDict = value; } }
        public static IDictionary<String, GameObject> OneDict { get { return Bootstrap.SoundConfig.OneDict; } set { Bootstrap.SoundConfig.OneDict = value; } }
        public static GameObject HeartBeat { get { return Bootstrap.SoundConfig.HeartBeat; } set { Bootstrap.SoundConfig.HeartBeat = value; } }
        public static Transform Par { get { return Bootstrap.SoundConfig.Par; } set { Bootstrap.SoundConfig.Par = value; } }
        public static void init() {
            // Every pooled clone is parented here, and initPar uses it again to gather clones
            // back. It has to exist before goInfo runs below.
            EffectPlayer.Par = new GameObject("FxPar").transform;
            // Shared clone factory. It copies a template child, parents the copy under Par, hides
            // it and keeps the template's localScale. showBloodEftCore later multiplies that
            // stored scale by a size factor and shrinks the spray from the result.
            var goInfo = FSharpFunc<Transform, Tuple<GameObject, Vector3>>.FromConverter(
                delegate (Transform tf) {
                    var go = UnityEngine.Object.Instantiate(tf.gameObject);
                    go.transform.SetParent(EffectPlayer.Par);
                    go.SetActive(false);
                    return Tuple.Create(go, go.transform.localScale);
                });
            Tuple<GameObject, GameObject, GameObject, GameObject, GameObject, GameObject, GameObject> goInfo2;
            // Both branches load the same seven templates, one from the "fx" asset bundle and one
            // by path, so the rest of init does not depend on where they came from.
            if (CSharpFunc.IsLoadFromAb) {
                var ab = Utils.loadAb("fx");
                var sb = ab.LoadAsset<GameObject>("slashBlood"); var stb = ab.LoadAsset<GameObject>("stabBlood"); var aro = ab.LoadAsset<GameObject>("aroundBlood");
                var lo = ab.LoadAsset<GameObject>("loopObj"); var one = ab.LoadAsset<GameObject>("oneObj");
                var g0 = ab.LoadAsset<GameObject>("GroundBlood0"); var g1 = ab.LoadAsset<GameObject>("GroundBlood1");
                // The assets are loaded before the bundle is unloaded. Only the returned template
                // objects are used after this point.
                Utils.unload(ab);
                goInfo2 = Tuple.Create(sb, stb, aro, lo, one, g0, g1);
            } else {
                goInfo2 = Tuple.Create(CSharpFunc.loadGo.Invoke("fx/slashBlood"), CSharpFunc.loadGo.Invoke("fx/stabBlood"), CSharpFunc.loadGo.Invoke("fx/aroundBlood"), CSharpFunc.loadGo.Invoke("fx/loopObj"), CSharpFunc.loadGo.Invoke("fx/oneObj"),
                    CSharpFunc.loadGo.Invoke("fx/GroundBlood0"), CSharpFunc.loadGo.Invoke("fx/GroundBlood1"));
            }
            var slash = goInfo2.Item1; var stab = goInfo2.Item2; var around = goInfo2.Item3;
            var loopObj = goInfo2.Item4; var oneObj = goInfo2.Item5;
            var ground0 = goInfo2.Item6; var ground1 = goInfo2.Item7;
            // One hidden clone is made for each child of oneObj, keyed by the child's name. The
            // names must be distinct because they become the dictionary keys. These clones are not
            // parented under Par here; initPar does that later.
            OneDict = ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(Utils.children(oneObj.transform), FSharpFunc<Transform, Tuple<String, GameObject>>.FromConverter(x => {
                var go = UnityEngine.Object.Instantiate(x.gameObject);
                go.SetActive(false); go.name = x.name;
                return Tuple.Create(x.name, go);
            })));
            // Each child of loopObj gets its own pool under its name. The pool's items come from
            // Utils.op_DotDotGreater with 2 and a factory that clones that child through goInfo.
            FxDict = ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(Utils.children(loopObj.transform), FSharpFunc<Transform, Tuple<String, LoopPool<Tuple<GameObject, Vector3>>>>.FromConverter(x =>
                Tuple.Create(x.name, new LoopPool<Tuple<GameObject, Vector3>>(Utils.op_DotDotGreater(2, FSharpFunc<int, Tuple<GameObject, Vector3>>.FromConverter(index => {
                    var info = goInfo.Invoke(x);
                    // The three weapon-hit effects switch their particle systems to unscaled time,
                    // so they keep playing at normal speed when Time.timeScale changes. The write
                    // goes through a copy of ps.main, which still works because MainModule
                    // forwards to its particle system.
                    if (x.name == "wpHitGood" || x.name == "wpHit" || x.name == "wpWpHit") {
                        var particles = info.Item1.GetComponentsInChildren<ParticleSystem>();
                        Utils.iter<ParticleSystem>().Invoke(FSharpFunc<ParticleSystem, Unit>.FromConverter(ps => { var main = ps.main; main.useUnscaledTime = true; return null; })).Invoke(particles);
                    }
                    return Tuple.Create(info.Item1, info.Item2);
                })))))));
            // The three blood pools hold one clone per template child. Each item is a clone, its
            // original scale and a ref cell. The cell starts with Utils.empTask(), so
            // showBloodEftCore can clear a task flag on an item that has never been used.
            SlashBlood = new LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>>(Utils.op_BarGreaterGreater(Utils.children(slash.transform), FSharpFunc<Transform, Tuple<GameObject, Vector3, FSharpRef<Task>>>.FromConverter(x => {
                var tupledArg = goInfo.Invoke(x);
                var go = tupledArg.Item1;
                var sca = tupledArg.Item2;
                return Tuple.Create(go, sca, Operators.Ref<Task>(Utils.empTask()));
            })));
            StabBlood = new LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>>(Utils.op_BarGreaterGreater(Utils.children(stab.transform), FSharpFunc<Transform, Tuple<GameObject, Vector3, FSharpRef<Task>>>.FromConverter(x => {
                var tupledArg = goInfo.Invoke(x);
                var go = tupledArg.Item1;
                var sca = tupledArg.Item2;
                return Tuple.Create(go, sca, Operators.Ref<Task>(Utils.empTask()));
            })));
            AroundBlood = new LoopPool<Tuple<GameObject, Vector3, FSharpRef<Task>>>(Utils.op_BarGreaterGreater(Utils.children(around.transform), FSharpFunc<Transform, Tuple<GameObject, Vector3, FSharpRef<Task>>>.FromConverter(x => {
                var tupledArg = goInfo.Invoke(x);
                var go = tupledArg.Item1;
                var sca = tupledArg.Item2;
                return Tuple.Create(go, sca, Operators.Ref<Task>(Utils.empTask()));
            })));
            // Ground decals from both templates go into one pool. Only the GameObject is kept,
            // because decals are scaled freshly on every use.
            GroundBlood = new LoopPool<GameObject>(Utils.op_BarGreaterGreater(Utils.op_PlusPlus(Utils.children(ground0.transform), Utils.children(ground1.transform)), FSharpFunc<Transform, GameObject>.FromConverter(x => goInfo.Invoke(x).Item1)));
        }
        /// <summary>
        /// Returns every pooled object to Par. For the three blood pools it also clears the flag on
        /// each item's current task, the same step showBloodEftCore takes before it replaces a
        /// task. Blood clones are not deactivated here, while loop and one-shot clones are.
        /// </summary>
        public static void initPar() {
            var resetBlood = FSharpFunc<Tuple<GameObject, Vector3, FSharpRef<Task>>, Unit>.FromConverter(tupledArg => {
                tupledArg.Item1.transform.SetParent(EffectPlayer.Par);
                tupledArg.Item3.Value.flag = false;
                return null;
            });
            Utils.iter<Tuple<GameObject, Vector3, FSharpRef<Task>>>().Invoke(resetBlood).Invoke(StabBlood.all);
            Utils.iter<Tuple<GameObject, Vector3, FSharpRef<Task>>>().Invoke(resetBlood).Invoke(SlashBlood.all);
            Utils.iter<Tuple<GameObject, Vector3, FSharpRef<Task>>>().Invoke(resetBlood).Invoke(AroundBlood.all);
            SeqModule.Iterate(FSharpFunc<LoopPool<Tuple<GameObject, Vector3>>, Unit>.FromConverter(x =>
                Utils.iter<Tuple<GameObject, Vector3>>().Invoke(FSharpFunc<Tuple<GameObject, Vector3>, Unit>.FromConverter(tupledArg => {
                    tupledArg.Item1.SetActive(false);
                    tupledArg.Item1.transform.SetParent(EffectPlayer.Par);
                    return null;
                })).Invoke(x.all)), FxDict.Values);
            SeqModule.Iterate(FSharpFunc<GameObject, Unit>.FromConverter(x => { x.SetActive(false); x.transform.SetParent(EffectPlayer.Par); return null; }), OneDict.Values);
        }
        /// <summary>
        /// Shows one pooled spray at pos and rot, sized by sca, and optionally moves it every frame
        /// with posUpdf. Slash uses SlashBlood, Explosion uses AroundBlood, and any other type uses
        /// StabBlood.
        /// </summary>
        public static void showBloodEftCore(BloodTyp bloodTyp, FSharpOption<FSharpFunc<Unit, Vector3>> posUpdf, Vector3 pos, Quaternion rot, float sca) {
            var lp = (BloodTyp.Slash == bloodTyp) ? SlashBlood : ((BloodTyp.Explosion == bloodTyp) ? AroundBlood : StabBlood);
            var item = lp.NextItem;
            var blood = item.Item1; var bsca = item.Item2; var task = item.Item3;
            // Scales are multiplied component by component. For example, a stored scale of (1,2,1)
            // with sca 1.5 gives (1.5,3,1.5). The shrink later starts from this value.
            var realSca = bsca * sca;
            blood.transform.position = pos; blood.transform.rotation = rot; blood.transform.localScale = realSca;
            // The clone stays hidden during the wait, even if it was visible from an earlier use,
            // until action a shows it.
            blood.SetActive(false);
            FSharpFunc<Unit, Unit> a = FSharpFunc<Unit, Unit>.FromConverter(startArg => {
                blood.SetActive(true);
                task.Value.flag = false;
                // Params[1] is the hold time after the spray appears, and Params[2] is how long it
                // takes to shrink. If the spray is shown at t=10 with Params[1]=0.5 and
                // Params[2]=1, shrinking runs from 10.5 to 11.5.
                var time0 = Time.time + Params[1];
                var time1 = time0 + Params[2];
                FSharpFunc<Unit, Unit> b = FSharpFunc<Unit, Unit>.FromConverter(updateArg => {
                    OptionModule.Iterate(FSharpFunc<FSharpFunc<Unit, Vector3>, Unit>.FromConverter(f => {
                        blood.transform.position = f.Invoke(null);
                        return null;
                    }), posUpdf);
                    if (Time.time > time0) {
                        // InverseLerp gives 0 at time0 and 1 at time1, so the scale falls in a
                        // straight line to zero. At t=11.0 in that example it returns 0.5, which
                        // halves a scale of (2,2,2) to (1,1,1).
                        var _a5 = Mathf.InverseLerp(time0, time1, Time.time);
                        var _a6 = Vector3.Lerp(realSca, Vector3.zero, _a5);
                        blood.transform.localScale = _a6;
                        return null;
                    }
                    return null;
                });
                // c stays true until time1, and e sets the scale to zero, so the spray is left
                // invisible while it stays active.
                FSharpFunc<Unit, bool> c = FSharpFunc<Unit, bool>.FromConverter(condArg => Time.time < time1);
                FSharpFunc<Unit, Unit> d = FSharpFunc<Unit, Unit>.FromConverter(emptyArg => { Utils.empf(emptyArg); return null; });
                FSharpFunc<Unit, Unit> e = FSharpFunc<Unit, Unit>.FromConverter(exitArg => {
                    blood.transform.localScale = Vector3.zero;
                    return null;
                });
                // The running task is written into the item's ref cell. A later reuse of the same
                // clone can then reach it through item.Item3 and clear its flag.
                task.Value = Utils.excute<Task>(new Task(c, b, d, e));
                return null;
            });
            // The flag on the task the item last held is cleared before the cell is pointed at the
            // new wait task. Stabs wait Params[5] and other types wait Params[4], passed to
            // Utils.unScaledWaitTask.
            task.Value.flag = false;
            task.Value = Utils.excute<Task>(Utils.unScaledWaitTask(Params[(bloodTyp == BloodTyp.Stab ? 5 : 4)], a));
        }
        /// <summary>
        /// Lays a ground decal under the body and then starts a spray at the hit point.
        /// </summary>
        public static void showBloodEft(Character defChr, Vector3 pos, Quaternion rot, bool isBig, BloodTyp bloodTyp) {
            var blood = GroundBlood.NextItem;
            blood.SetActive(false);
            // For an explosion the decal gets a random yaw. For other hits only rot's yaw is kept,
            // so the decal stays flat while facing the hit direction.
            var rotHori = bloodTyp == BloodTyp.Explosion ? Quaternion.Euler(0, Utils.rdm(0f, 360f), 0) : Quaternion.Euler(0, rot.eulerAngles.y, 0);
            // Each decal gets random proportions: width between 0.5 and 0.6 and length between 1
            // and 1.3, with height fixed at 1.
            var rndSca = new Vector3(Utils.rdm(0.5f, 0.6f), 1, Utils.rdm(1f, 1.3f));
            // The decal goes at rootTf, not at the hit point.
            blood.transform.position = defChr.bodyTfsData.rootTf.position; blood.transform.rotation = rotHori; blood.transform.localScale = rndSca;
            blood.SetActive(true);
            // A big hit uses Params[3] and a normal hit uses Params[6]. A stab also multiplies by
            // Params[7]. For example, Params[3]=2 and Params[7]=0.5 give a big stab a size factor
            // of 1.
            var sca = Params[(isBig ? 3 : 6)] * (bloodTyp == BloodTyp.Stab ? Params[7] : 1);
            // Picks whichever of headTf, upperChestTf and hipsTf is nearest the hit point. The spray then follows
            // that transform at a fixed world-space offset, which ignores the part's rotation. A
            // hit 0.2 above upperChestTf stays 0.2 above it as it moves.
            var distances = Utils.op_BarGreaterGreater(new[] { defChr.bodyTfsData.headTf, defChr.bodyTfsData.upperChestTf, defChr.bodyTfsData.hipsTf }, FSharpFunc<Transform, Tuple<Transform, float>>.FromConverter(x => Tuple.Create(x, Vector3.Distance(x.position, pos))));
            // If two distances are equal, MinBy returns the first one in the array, which is
            // ordered head, chest, hips.
            var closest = ArrayModule.MinBy(FSharpFunc<Tuple<Transform, float>, float>.FromConverter(x => x.Item2), distances);
            var foot = closest.Item1;
            // posDif is captured once. Later frames add it back to the chosen part's current
            // position.
            var posDif = pos - foot.position;
            showBloodEftCore(bloodTyp, FSharpOption<FSharpFunc<Unit, Vector3>>.Some(FSharpFunc<Unit, Vector3>.FromConverter(posArg => foot.position + posDif)), pos, rot, sca);
        }
        // An explosion of blood around the body, as a hit with no weapon direction.
        public static void bloodExplosion(Character chr) {
            showBloodEft(chr, chr.bodyTfsData.upperChestTf.position, Quaternion.identity, false, BloodTyp.Explosion);
        }
        /// <summary>
        /// Differs from bloodExplosion only in picking the big size factor, Params[3] instead of
        /// Params[6].
        /// </summary>
        public static void bloodExplosionBig(Character chr) {
            showBloodEft(chr, chr.bodyTfsData.upperChestTf.position, Quaternion.identity, true, BloodTyp.Explosion);
        }
        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for a name that has no oneObj child.
        /// </summary>
        public static GameObject getOneObj(string name) {
            return OneDict[name];
        }
        // Turning the object off and on again restarts it if it was already showing.
        public static void showOneObj(string name, Vector3 pos) {
            var go = getOneObj(name);
            go.SetActive(false);
            go.transform.position = pos;
            go.SetActive(true);
        }
        /// <summary>
        /// Takes the next item from the named pool and returns only its GameObject, dropping the
        /// stored scale.
        /// </summary>
        public static GameObject getLoopObj(string name) {
            return FxDict[name].NextItem.Item1;
        }
        public static void showLoopObj(string name, Vector3 pos) {
            var go = getLoopObj(name);
            go.SetActive(false);
            go.transform.position = pos;
            go.SetActive(true);
        }
        /// <summary>
        /// wpHitGood and wpHit are among the effects switched to unscaled time in init, so they
        /// play at normal speed even while the game is slowed.
        /// </summary>
        public static void parryEft(bool isGood, Vector3 pos) {
            CamFlare.parry();
            var eft = isGood ? "wpHitGood" : "wpHit";
            showLoopObj(eft, pos);
        }
        /// <summary>
        /// The shared loop-effect hook: a pooled loop object shown at tf and, when the flag is set,
        /// parented to it so it moves with the body. The caller keeps it to release it later.
        /// </summary>
        internal sealed class LoopFxFactory : FSharpFunc<Tuple<string, Transform, bool>, GameObject> {
            /// <summary>
            /// Item1 names the pool, Item2 is the transform to appear at, and Item3 decides whether
            /// to parent the effect to it. A parented clone stays under that transform until
            /// initPar moves it back under Par.
            /// </summary>
            public override GameObject Invoke(Tuple<string, Transform, bool> tupledArg) {
                var go = getLoopObj(tupledArg.Item1);
                go.SetActive(false);
                go.transform.position = tupledArg.Item2.position;
                if (tupledArg.Item3) {
                    go.transform.SetParent(tupledArg.Item2);
                }
                go.SetActive(true);
                return go;
            }
        }
        /// <summary>
        /// Each absorb effect has its own task slot, so soul and meat can run at the same time.
        /// Each clears only its own earlier task.
        /// </summary>
        internal static Task AbsorbSoulTask { get { return Bootstrap.SoundConfig.AbsorbSoulTask; } set { Bootstrap.SoundConfig.AbsorbSoulTask = value; } }
        internal static Task AbsorbMeatTask { get { return Bootstrap.SoundConfig.AbsorbMeatTask; } set { Bootstrap.SoundConfig.AbsorbMeatTask = value; } }
        /// <summary>
        /// Plays the absorb effect from the target's chest toward self. The TarPos child inside the
        /// effect marks where it ends.
        /// </summary>
        public static void absorbSoul(Character self, Character tar) {
            // Clears the flag on any earlier absorb-soul task before this one replaces it.
            AbsorbSoulTask.flag = false;
            OneDict["absorbSoul"].SetActive(true);
            // Fails with a null reference if the absorbSoul clone has no TarPosPar/TarPos child.
            var tarPos = OneDict["absorbSoul"].transform.Find("TarPosPar/TarPos");
            tarPos.gameObject.SetActive(true);

            showOneObj("absorbSoul", tar.bodyTfsData.upperChestTf.position);
            FSharpFunc<Unit, Unit> updf = FSharpFunc<Unit, Unit>.FromConverter(delegate (Unit a) {
                // TarPos tracks a point 1.2 units above self's rootTf for the whole duration.
                tarPos.position = self.bodyTfsData.rootTf.position + Vector3.up * 1.2f;
                return null;
            });
            // Running updf once before the task starts places TarPos correctly on the first shown
            // frame.
            updf.Invoke(null);
            // Utils.durTask receives 3 as its duration and runs updf on every tick. Its final
            // callback does nothing, so the effect object is left active afterwards.
            AbsorbSoulTask = Utils.excute<Task>(Utils.durTask(3, FSharpFunc<float, Unit>.FromConverter(delegate (float a) {
                return updf.Invoke(null);
            }), FSharpFunc<Unit, Unit>.FromConverter(delegate (Unit a) {
                Utils.empf(a);
                return null;
            })));
        }
        /// <summary>
        /// Follows the same steps as absorbSoul but uses the absorbMeat clone and its own task
        /// slot.
        /// </summary>
        public static void absorbMeat(Character self, Character tar) {
            AbsorbMeatTask.flag = false;
            OneDict["absorbMeat"].SetActive(true);
            var tarPos = OneDict["absorbMeat"].transform.Find("TarPosPar/TarPos");
            tarPos.gameObject.SetActive(true);

            // Meat starts from the target's rootTf, where soul uses upperChestTf. The target is also hidden.
            showOneObj("absorbMeat", tar.bodyTfsData.rootTf.position);
            FSharpFunc<Unit, Unit> updf = FSharpFunc<Unit, Unit>.FromConverter(delegate (Unit a) {
                tarPos.position = self.bodyTfsData.rootTf.position + Vector3.up * 1.2f;
                return null;
            });
            updf.Invoke(null);
            // Hiding happens after the effect has read the target's rootTf position, so the start
            // point is taken while the target is still in place.
            tar.hide();
            // As with the soul effect, TarPos follows self for the duration given to
            // Utils.durTask, and the final callback leaves the object active.
            AbsorbMeatTask = Utils.excute<Task>(Utils.durTask(3, FSharpFunc<float, Unit>.FromConverter(delegate (float a) {
                return updf.Invoke(null);
            }), FSharpFunc<Unit, Unit>.FromConverter(delegate (Unit a) {
                Utils.empf(a);
                return null;
            })));
        }
    }
}
