/*
 * Runs a fixed showcase scene: it loads animation and attack data, hides the UI canvases and UI
 * camera, loads the court room and lines up its cast, then lets the main camera dolly forward on a
 * key toggle. Room state and the cast table live in Bootstrap.AssetStore, which the static
 * properties here forward to. Run schedules EntriesPlayer after two seconds; EntriesPlayer passes
 * each cast entry to EntryPlayer, which spawns and animates the character and schedules a
 * CharacterPlacer one second later to move it. CameraFollower runs as a late task and keeps its
 * on/off state in an FSharpRef created by Run.
 */
using Microsoft.FSharp.Core;
using System;
using System.Globalization;
using UnityEngine;

namespace Pumpkin
{
    public static partial class Trailer
    {
        /// <summary>
        /// Setters write straight into AssetStore, so a room swapped by crudMap is seen through
        /// either class.
        /// </summary>
        public static AssetBundle RoomBundle
        {
            get { return Bootstrap.AssetStore.RoomBundle; }
            set { Bootstrap.AssetStore.RoomBundle = value; }
        }
        public static GameObject RoomRoot
        {
            get { return Bootstrap.AssetStore.RoomRoot; }
            set { Bootstrap.AssetStore.RoomRoot = value; }
        }
        public static GameObject RoomProp
        {
            get { return Bootstrap.AssetStore.RoomProp; }
            set { Bootstrap.AssetStore.RoomProp = value; }
        }
        public static Transform MainCamera
        {
            get { return Bootstrap.AssetStore.MainCamera; }
            set { Bootstrap.AssetStore.MainCamera = value; }
        }

        /// <summary>
        /// name0 picks the bundle under room/ and name1 the prop prefab beside the shared base
        /// prefab, e.g. crudMap("court", "0") loads room/court and instantiates base and 0. Each
        /// teardown step is skipped when its field is null, so the first call works with nothing
        /// loaded. Unload(true) also unloads assets already loaded from the old bundle, which is
        /// why the instances are destroyed before it.
        /// </summary>
        public static void crudMap(string name0, string name1)
        {
            if (RoomRoot != null)
            {
                UnityEngine.Object.DestroyImmediate(RoomRoot);
            }
            if (RoomProp != null)
            {
                UnityEngine.Object.DestroyImmediate(RoomProp);
            }
            if (RoomBundle != null)
            {
                RoomBundle.Unload(true);
            }
            RoomBundle = Utils.loadAb("room/" + name0);
            RoomRoot = UnityEngine.Object.Instantiate<GameObject>(RoomBundle.LoadAsset<GameObject>("base"));
            RoomProp = UnityEngine.Object.Instantiate<GameObject>(RoomBundle.LoadAsset<GameObject>(name1));
        }

        // Cast members are not the player's; CharacterPlacer turns each one afterwards.
        public static Character crudChr(string name)
        {
            return Character.crud(ChrObjs.chrGo(name), false, false);
        }

        /// <summary>
        /// Only the getter exists, but the returned array is AssetStore's own, so writing Params[0]
        /// changes the camera speed live.
        /// </summary>
        public static float[] Params
        {
            get { return Bootstrap.AssetStore.Params; }
        }

        public static System.Collections.Generic.IDictionary<string, Tuple<int, Tuple<string, float, float, AniTyp>[]>> DataDict
        {
            get { return Bootstrap.AssetStore.DataDict; }
        }

        /// <summary>
        /// Each GameObject.Find below must find an active object, otherwise SetActive is called on
        /// null and throws.
        /// </summary>
        public static void Run()
        {
            AniEvtMod.LoadAnimationEvents();
            AtkVecDataMod.LoadAttackVectors();
            AtkPlusMod.load();

            UiHelper.setResolution();
            UiHelper.setPaint();

            GameObject.Find("Canvas").SetActive(false);
            GameObject.Find("Canvas2").SetActive(false);
            GameObject.Find("__UiCam").SetActive(false);

            // The room name feeds setAo, the dictionary lookup and the bundle path; the indexer
            // throws KeyNotFoundException for a name not in DataDict.
            var n = "court";
            CSharpFunc.setAo.Invoke(n);

            var t = DataDict[n];
            var n_ = t.Item1;
            var datas = t.Item2;

            // Court's number 0 becomes the prefab name "0"; the invariant culture keeps the
            // number's text the same on every locale.
            crudMap(n, n_.ToString(System.Globalization.CultureInfo.InvariantCulture));

            Utils.excute(Utils.waitTask(2f, new EntriesPlayer(datas)));
            var cam = GameObject.Find("__Cam").transform;
            // The flag starts false, so the camera stays still until A is first pressed; being a
            // ref cell, its value carries over between CameraFollower calls.
            var camMover = new FSharpRef<bool>(false);
            Utils.excuteLate(Utils.task(new CameraFollower(cam, camMover)));
        }

        /// <summary>
        /// Turns ("court", 0, cast) into ("court", (0, cast)) so the room name becomes the
        /// dictionary key.
        /// </summary>
        [Serializable]
        internal sealed class TupleRegrouper : FSharpFunc<Tuple<string, int, Tuple<string, float, float, AniTyp>[]>, Tuple<string, Tuple<int, Tuple<string, float, float, AniTyp>[]>>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal TupleRegrouper()
            {
            }

            public override Tuple<string, Tuple<int, Tuple<string, float, float, AniTyp>[]>> Invoke(Tuple<string, int, Tuple<string, float, float, AniTyp>[]> tupledArg)
            {
                var name = tupledArg.Item1;
                var numAo = tupledArg.Item2;
                var datas = tupledArg.Item3;
                return new Tuple<string, Tuple<int, Tuple<string, float, float, AniTyp>[]>>(name, new Tuple<int, Tuple<string, float, float, AniTyp>[]>(numAo, datas));
            }
        }

        [Serializable]
        internal sealed class CharacterPlacer : FSharpFunc<Unit, Unit>
        {
            public float rot;
            public float pos;
            public Character Target;
            [System.Diagnostics.DebuggerNonUserCode]
            internal CharacterPlacer(float rot, float pos, Character target)
            {
                this.rot = rot;
                this.pos = pos;
                this.Target = target;
            }

            /// <summary>
            /// Places the root at x = 0, y = 0, z = pos and yaws it by rot degrees; only the
            /// character named inquisitor is also scaled first.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                if (string.Equals(Target.name, "inquisitor"))
                {
                    Target.bodyTfsData.rootTf.localScale = UnityEngine.Vector3.one * 1.131f;
                }
                Target.bodyTfsData.rootTf.position = new UnityEngine.Vector3(0f, 0f, pos);
                Target.bodyTfsData.rootTf.rotation = UnityEngine.Quaternion.Euler(0f, rot, 0f);
                return null;
            }
        }

        [Serializable]
        internal sealed class EntryPlayer : FSharpFunc<Tuple<string, float, float, AniTyp>, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal EntryPlayer()
            {
            }

            /// <summary>
            /// Item4 picks the starting animation: Idle runs the idle callback, RlxIdle the relax
            /// callback, and any other value starts neither. For court's nun it spawns and shows
            /// the character, starts the relaxed idle, then one second later moves it to z = 6.79
            /// facing 90 degrees.
            /// </summary>
            public override Unit Invoke(Tuple<string, float, float, AniTyp> tupledArg)
            {
                var ao = tupledArg.Item1;
                var pos = tupledArg.Item2;
                var rot = tupledArg.Item3;
                var rlxTy = tupledArg.Item4;
                var chr = Trailer.crudChr(ao);
                chr.show();
                BtlMode.setBodyAction(chr);
                if (rlxTy == AniTyp.Idle)
                {
                    chr.bodyActionData.IdleCallback.Invoke(null);
                }
                else if (rlxTy == AniTyp.RlxIdle)
                {
                    chr.bodyActionData.RelaxCallback.Invoke(AniTyp.RlxIdle);
                }
                Utils.excute(Utils.waitTask(1f, new CharacterPlacer(rot, pos, chr)));
                return null;
            }
        }

        [Serializable]
        internal sealed class EntriesPlayer : FSharpFunc<Unit, Unit>
        {
            public Tuple<string, float, float, AniTyp>[] datas;
            [System.Diagnostics.DebuggerNonUserCode]
            internal EntriesPlayer(Tuple<string, float, float, AniTyp>[] datas)
            {
                this.datas = datas;
            }

            /// <summary>
            /// Utils.iter is given EntryPlayer first and the stored cast second; each spawn
            /// schedules its own one-second CharacterPlacer from this same call.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                var datas = this.datas;
                var func2 = Utils.iter<Tuple<string, float, float, AniTyp>>()
                .Invoke(new EntryPlayer());
                return func2.Invoke(datas);
            }
        }

        [Serializable]
        internal sealed class CameraFollower : FSharpFunc<Unit, Unit>
        {
            public UnityEngine.Transform CameraTransform;
            public FSharpRef<bool> flag;
            [System.Diagnostics.DebuggerNonUserCode]
            internal CameraFollower(UnityEngine.Transform cam, FSharpRef<bool> flag)
            {
                this.CameraTransform = cam;
                this.flag = flag;
            }

            /// <summary>
            /// GetKeyDown is true only on the frame A goes down, so holding the key toggles once.
            /// Switching off snaps z back to 4; while on, z grows by Params[0] per second, e.g. ten
            /// seconds from z = 4 at 0.3 reaches z = 7.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                if (UnityEngine.Input.GetKeyDown(KeyCode.A))
                {
                    flag.contents = !flag.contents;
                    if (!flag.contents)
                    {
                        CameraTransform.position = new UnityEngine.Vector3(CameraTransform.position.x, CameraTransform.position.y, 4f);
                    }
                }
                if (flag.contents)
                {
                    CameraTransform.position = CameraTransform.position + new UnityEngine.Vector3(0f, 0f, Trailer.Params[0] * UnityEngine.Time.deltaTime);
                }
                return null;
            }
        }
    }
}
