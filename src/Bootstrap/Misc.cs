/*
 * Sets up shared static game state and moves the camera along a single axis. GameDefaults fills,
 * on first use, a table of function triples keyed by name, along with hook functions, zeroed
 * timers, fixed number tables, empty camera tasks and two cooldowns. GameCam keeps its camera,
 * running task and base height in Bootstrap.RoomState, so any other code using RoomState sees the
 * same values, and init must run before anything else here. Every placement keeps x at 0 and y at
 * the start height and clamps z to the room. The set methods jump there at once, while updPos0 to
 * updPos3 replace CamTask with a task that eases the camera toward the target each time it runs.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Bootstrap {
    internal static class GameDefaults {
        /// <summary>
        /// Maps a name to three functions: one from an int to a float, one that tests a Character,
        /// and one that applies a float to a Character. It is filled once in the static
        /// constructor, and the field itself cannot be reassigned.
        /// </summary>
        internal static readonly IDictionary<string, Tuple<FSharpFunc<int, float>, FSharpFunc<Pumpkin.Character, bool>, FSharpFunc<Tuple<Pumpkin.Character, float>, Unit>>> DataDict;

        /// <summary>
        /// These hooks are public to the assembly and can be reassigned. The static constructor
        /// only supplies their starting functions.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> OnAtkBoth;

        internal static FSharpFunc<bool, Unit> OnAtked;

        internal static FSharpFunc<bool, Unit> OnParried;

        internal static FSharpFunc<bool, Unit> OnGoodParried;

        internal static FSharpFunc<bool, Unit> OnDge;

        internal static FSharpFunc<bool, Unit> OnParry;

        /// <summary>
        /// The three timers all start at zero and are never changed in this file.
        /// </summary>
        internal static float DmgedTime;

        internal static float GoodParryTime;

        internal static float BadParryOrGoodParriedTime;

        /// <summary>
        /// Starts as an empty array rather than null, so code that loops over it before anything is
        /// added runs zero times.
        /// </summary>
        internal static Tuple<Pumpkin.EquipPlus, Pumpkin.Buff, float>[] EquipBuffs;

        /// <summary>
        /// Marking the field readonly fixes only the array reference: its elements can still be
        /// written. Reading past index 18 here, or past 26 in Params2, throws.
        /// </summary>
        internal static readonly float[] Params1;

        internal static readonly float[] Params2;

        internal static readonly float[] CamOfstParam;

        /// <summary>
        /// Both tasks start as empty tasks rather than null, so setting their flag before any real
        /// task has been stored does not fail on a null.
        /// </summary>
        internal static Pumpkin.Task CamOfstTask;

        internal static Pumpkin.Task CamDarkTask;

        /// <summary>
        /// A cooldown built with 0.5. DemonSkillDgeCd below is built the same way with 0.15.
        /// </summary>
        internal static readonly Pumpkin.ColdTime DemonBlinkCd;

        internal static bool IsRealTimeIntxn;

        internal static readonly Pumpkin.ColdTime DemonSkillDgeCd;

        internal static int Counter;

        static GameDefaults()
        {
          // Each four-part entry holds a name plus three functions. SkillEntryMapper turns it into
          // a pair of the name and a triple of the functions, which is the shape the dictionary
          // needs.
          Tuple<string, Tuple<FSharpFunc<int, float>, FSharpFunc<Pumpkin.Character, bool>, FSharpFunc<Tuple<Pumpkin.Character, float>, Unit>>>[] entries = Pumpkin.Utils.op_BarGreaterGreater<Tuple<string, FSharpFunc<int, float>, FSharpFunc<Pumpkin.Character, bool>, FSharpFunc<Tuple<Pumpkin.Character, float>, Unit>>, Tuple<string, Tuple<FSharpFunc<int, float>, FSharpFunc<Pumpkin.Character, bool>, FSharpFunc<Tuple<Pumpkin.Character, float>, Unit>>>>(new Tuple<string, FSharpFunc<int, float>, FSharpFunc<Pumpkin.Character, bool>, FSharpFunc<Tuple<Pumpkin.Character, float>, Unit>>[]
          {
                  new Tuple<string, FSharpFunc<int, float>, FSharpFunc<Pumpkin.Character, bool>, FSharpFunc<Tuple<Pumpkin.Character, float>, Unit>>("平衡", new Pumpkin.SpecSkillMod.BalanceScaler(), new Pumpkin.SpecSkillMod.BalanceCheck(), new Pumpkin.SpecSkillMod.BalanceApply()),
                  new Tuple<string, FSharpFunc<int, float>, FSharpFunc<Pumpkin.Character, bool>, FSharpFunc<Tuple<Pumpkin.Character, float>, Unit>>("净化", new Pumpkin.SpecSkillMod.PurifyScaler(), new Pumpkin.SpecSkillMod.PurifyCheck(), new Pumpkin.SpecSkillMod.PurifyApply())
          }, new Pumpkin.SpecSkillMod.SkillEntryMapper());
          // The dictionary is built from the two mapped pairs, so it holds exactly the two names
          // listed above.
          DataDict = Microsoft.FSharp.Core.ExtraTopLevelOperators.CreateDictionary<string, Tuple<FSharpFunc<int, float>, FSharpFunc<Pumpkin.Character, bool>, FSharpFunc<Tuple<Pumpkin.Character, float>, Unit>>>(entries);
          OnAtkBoth = new Pumpkin.AniAction.ResetAction();
          OnAtked = new Pumpkin.AniAction.BlockAction();
          OnParried = new Pumpkin.AniAction.DodgeAction();
          OnGoodParried = new Pumpkin.AniAction.InvulnAction();
          OnDge = new Pumpkin.AniAction.StunAction();
          OnParry = new Pumpkin.AniAction.SilenceAction();
          DmgedTime = 0f;
          GoodParryTime = 0f;
          BadParryOrGoodParriedTime = 0f;
          EquipBuffs = Microsoft.FSharp.Collections.ArrayModule.Empty<Tuple<Pumpkin.EquipPlus, Pumpkin.Buff, float>>();
          // The values are kept exactly as listed. Code that reads them depends on each value
          // staying at its index.
          float[] q = new float[19]
          {
                  10f,
                  107f,
                  0.2f,
                  1f,
                  0.5f,
                  2.5f,
                  0.8f,
                  0.3f,
                  10f,
                  20f,
                  15f,
                  1.3f,
                  50f,
                  0.4f,
                  0.4f,
                  0.8f,
                  1.8f,
                  1.05f,
                  0.9f
          };
          Params1 = q;
          float[] t = new float[27]
          {
                  0.5f,
                  0.5f,
                  3f,
                  0.6f,
                  0.5f,
                  0.1f,
                  0.05f,
                  0.1f,
                  0f,
                  0.1f,
                  0.2f,
                  0.5f,
                  0.5f,
                  0.35f,
                  20f,
                  0.02f,
                  0.6f,
                  0.03f,
                  0.25f,
                  0.1f,
                  2f,
                  -0.006f,
                  1.5f,
                  0.3f,
                  1.3f,
                  1f,
                  0.4f
          };
          Params2 = t;
          // Three values: 1, 1 and 0.
          float[] x = new float[3]
          {
                  1f,
                  1f,
                  0f
          };
          CamOfstParam = x;
          CamOfstTask = Pumpkin.Utils.empTask();
          CamDarkTask = Pumpkin.Utils.empTask();
          // As a side effect, this sets a static on another class. Because it sits in a static
          // constructor, endCamDark stays unset until GameDefaults is first touched.
          Pumpkin.FSharpFunc.endCamDark = new Pumpkin.AniAction.CamDarkEnd();
          DemonBlinkCd = new Pumpkin.ColdTime(0.5f);
          IsRealTimeIntxn = true;
          DemonSkillDgeCd = new Pumpkin.ColdTime(0.15f);
        }
    }
}
namespace Pumpkin
{
    using System;
    using Microsoft.FSharp.Core;

    public static partial class GameCam
    {
        // Properties
        internal static Transform Cam
        {
            get
            {
                return Bootstrap.RoomState.Cam;
            }

            set
            {
                Bootstrap.RoomState.Cam = value;
            }
        }

        internal static Task CamTask
        {
            get
            {
                return Bootstrap.RoomState.CamTask;
            }

            set
            {
                Bootstrap.RoomState.CamTask = value;
            }
        }

        internal static float initY
        {
            get
            {
                return Bootstrap.RoomState.initY;
            }

            set
            {
                Bootstrap.RoomState.initY = value;
            }
        }

        /// <summary>
        /// Read-only, but it hands out the shared array itself. Index 0 sets the easing speed and
        /// index 1 sets how far ahead the camera looks.
        /// </summary>
        public static float[] Params
        {
            get
            {
                return Bootstrap.RoomState.OffsetValues;
            }
        }

        // Methods
        public static void init()
        {
            // Throws if no object named "__Cam" exists. Every later method needs this call to have
            // run first, because all of them read Cam.
            Cam = GameObject.Find("__Cam").transform;
            // The starting height is saved once, and every computed position reuses it, so the
            // camera never moves vertically afterwards.
            initY = Cam.position.y;
        }

        internal static void updPos(Vector3 pos)
        {
            // Moves a fraction of the remaining gap on each call. Unity clamps that fraction to
            // 0..1. For example, with Params[0] at 5 and a 0.02 s frame, the fraction is 0.1, so
            // the camera covers 10% of the gap.
            Cam.position = Vector3.Lerp(Cam.position, pos, Params[0] * Time.deltaTime);
        }

        internal static Vector3 ComputeFollowPos(Transform tar)
        {
            // The z value is kept between CamDis and Room.Distance minus CamDis. With a
            // Room.Distance of 15 that range is 5..10, so a target at z 12 puts the camera at z
            // 10.
            return new Vector3(0f, initY, Utils.clamp<float>(CamDis, Room.Distance - CamDis, tar.position.z));
        }

        internal static Vector3 ComputeAheadPos(Transform tar)
        {
            // Shifts the point along the target's facing. Facing +z with Params[1] at 2, a target
            // at z 6 gives z 8 before the clamp. Facing sideways adds nothing.
            return new Vector3(0f, initY, Utils.clamp<float>(CamDis, Room.Distance - CamDis, tar.position.z + tar.forward.z * Params[1]));
        }

        internal static Vector3 ComputeOffsetPos(Transform tar, float posZ)
        {
            // The same as the ahead position, except the caller passes the lead distance instead
            // of reading it from Params[1].
            return new Vector3(0f, initY, Utils.clamp<float>(CamDis, Room.Distance - CamDis, tar.position.z + tar.forward.z * posZ));
        }

        // Half the width of room the camera shows; it keeps this far from either end of the room.
        // A plain choice: a third of the 15-unit room.
        public const float CamDis = 5f;

        /// <summary>
        /// Snaps the camera at once with no easing. Any running CamTask is left alone and can move
        /// the camera again on its next run.
        /// </summary>
        public static void setPos1(Transform tar)
        {
            Cam.position = ComputeAheadPos(tar);
        }

        public static void setPos2(Transform tar, float posZ)
        {
            Cam.position = ComputeOffsetPos(tar, posZ);
        }

        public static void stopUpd()
        {
            CamTask.flag = false;
        }

        public static void updPos0(Transform tar)
        {
            // Clears the flag on the current task, the same step stopUpd takes, before its
            // replacement is stored. The other updPos methods follow the same order.
            CamTask.flag = false;
            FSharpFunc<Unit, Unit> action = new PosZeroMove(tar);
            CamTask = Utils.excuteLate<Task>(Utils.task(action));
        }

        public static void updPos3(Transform tar, float posZ)
        {
            CamTask.flag = false;
            FSharpFunc<Unit, Unit> action = new MoveAtZ(tar, posZ);
            CamTask = Utils.excuteLate<Task>(Utils.task(action));
        }

        public static void updPos1(Transform tar)
        {
            CamTask.flag = false;
            FSharpFunc<Unit, Unit> action = new MoveAhead(tar);
            CamTask = Utils.excuteLate<Task>(Utils.task(action));
        }

        public static void updPos2(Transform tar0, Transform tar1)
        {
            CamTask.flag = false;
            // The arguments go in swapped order, but the constructor reverses them again, so tar0
            // ends up as FirstTarget.
            FSharpFunc<Unit, Unit> action = new MidpointMove(tar1, tar0);
            CamTask = Utils.excuteLate<Task>(Utils.task(action));
        }

        [Serializable]
        internal sealed class PosZeroMove : FSharpFunc<Unit, Unit>
        {
            public Transform Target;

            internal PosZeroMove(Transform tar)
            {
                this.Target = tar;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                GameCam.updPos(GameCam.ComputeFollowPos(Target));
                // Returning null is how F# represents unit.
                return null;
            }
        }

        [Serializable]
        internal sealed class MoveAtZ : FSharpFunc<Unit, Unit>
        {
            public Transform Target;

            public float posZ;

            internal MoveAtZ(Transform tar, float posZ)
            {
                this.Target = tar;
                this.posZ = posZ;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                GameCam.updPos(GameCam.ComputeOffsetPos(Target, posZ));
                return null;
            }
        }

        [Serializable]
        internal sealed class MoveAhead : FSharpFunc<Unit, Unit>
        {
            public Transform Target;

            internal MoveAhead(Transform tar)
            {
                this.Target = tar;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                GameCam.updPos(GameCam.ComputeAheadPos(Target));
                return null;
            }
        }

        [Serializable]
        internal sealed class MidpointMove : FSharpFunc<Unit, Unit>
        {
            public Transform SecondTarget;

            public Transform FirstTarget;

            internal MidpointMove(Transform tar1, Transform tar0)
            {
                this.SecondTarget = tar1;
                this.FirstTarget = tar0;
            }
            public override Unit Invoke(Unit unitVar0)
            {
                float a;
                // Takes the z midpoint of the two targets. Only z is used.
                float num2 = (this.FirstTarget.position.z + this.SecondTarget.position.z) * 0.5f;
                // This is half the signed gap, measured from the first target.
                float num = num2 - this.FirstTarget.position.z;
                
                // When the two targets are too far apart, the camera is not centred on the
                // midpoint. It is placed CamDis from the first target, on the second target's
                // side. For example, with the first target at z 2, the second at z 14 and DisMax
                // at 5: num is 6, so a is 2 + 5 = 7.
                if (Math.Abs(num) > DistanceLimits.DisMax) {
                    a = this.FirstTarget.position.z + Math.Sign(num) * CamDis;
                } else {
                    a = num2;
                }

                // The chosen z is clamped to the room the same way as in the other placements
                // before the eased move.
                GameCam.updPos(new Vector3(0f, GameCam.initY, Utils.clamp<float>(CamDis, Room.Distance - CamDis, a)));
                return null;
            }
        }
    }
}
