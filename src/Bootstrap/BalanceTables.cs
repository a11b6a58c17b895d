/*
 * Builds a fixed set of balance values once, in the static constructor, and exposes them as static
 * fields that other code reads. Several values are computed from data on other types
 * (ChrPlus.Exps, DistanceLimits.BoneDmgedLvs and the TowerFunc counts), so they reflect what those
 * sources hold when this constructor runs. ChrEquipLvs and CoffinChrVals are parallel five-entry
 * arrays read by the same position. The DebuggerBrowsable attribute hides every field from the
 * debugger's variable windows, so inspect them through the class name instead.
 */
namespace Bootstrap
{
    internal static class BalanceTables
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<global::System.Tuple<int, float[]>, int, global::System.Tuple<int, float[]>>[] ChrEquipLvs;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly float[] CoffinChrVals;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<float, float> ChrHpRge;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<int, int> ExpRge;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<int, int> DecompRge;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::System.Tuple<int, int> BoneDmgLvRge;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Pumpkin.RoomObj[] TowerRscs;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Pumpkin.GameEvent[] TowerEvts;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Pumpkin.GameEvent[] TowerEvtsBoss;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int EnemyCnt;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int EquipmentCnt;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int HideCnt;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int Index;

        /// <summary>
        /// The runtime runs this exactly once, before the first access to any static member. If it
        /// throws, the type is left unusable and later accesses raise TypeInitializationException.
        /// The field assignments run top to bottom.
        /// </summary>
        static BalanceTables()
        {
            // Five layouts, one per entry of CoffinChrVals. Each has a pair of (int, probability
            // array), a middle int, and a second pair whose array grows from one value to two
            // after the first entry.
            global::System.Tuple<global::System.Tuple<int, float[]>, int, global::System.Tuple<int, float[]>>[] objApTuples =
                new global::System.Tuple<global::System.Tuple<int, float[]>, int, global::System.Tuple<int, float[]>>[5]
                {
                    new global::System.Tuple<global::System.Tuple<int, float[]>, int, global::System.Tuple<int, float[]>>(new global::System.Tuple<int, float[]>(0, new float[1] { 0.2f }), 0, new global::System.Tuple<int, float[]>(0, new float[1] { 0.1f })),
                    new global::System.Tuple<global::System.Tuple<int, float[]>, int, global::System.Tuple<int, float[]>>(new global::System.Tuple<int, float[]>(0, new float[1] { 0.7f }), 1, new global::System.Tuple<int, float[]>(0, new float[2] { 0.2f, 0.1f })),
                    new global::System.Tuple<global::System.Tuple<int, float[]>, int, global::System.Tuple<int, float[]>>(new global::System.Tuple<int, float[]>(1, new float[1] { 0.2f }), 1, new global::System.Tuple<int, float[]>(0, new float[2] { 0.3f, 0.2f })),
                    new global::System.Tuple<global::System.Tuple<int, float[]>, int, global::System.Tuple<int, float[]>>(new global::System.Tuple<int, float[]>(1, new float[1] { 0.5f }), 1, new global::System.Tuple<int, float[]>(0, new float[2] { 0.4f, 0.3f })),
                    new global::System.Tuple<global::System.Tuple<int, float[]>, int, global::System.Tuple<int, float[]>>(new global::System.Tuple<int, float[]>(2, new float[1] { 0.1f }), 2, new global::System.Tuple<int, float[]>(0, new float[2] { 0.4f, 0.3f }))
                };
            Bootstrap.BalanceTables.ChrEquipLvs = objApTuples;
            // Strength multiplier per floor. It rises from 1 to 2.5 and has the same length as
            // ChrEquipLvs, so both tables must be extended together.
            float[] fpEnemyWallSnails = new float[5] { 1f, 1.5f, 1.8f, 2.1f, 2.5f };
            Bootstrap.BalanceTables.CoffinChrVals = fpEnemyWallSnails;
            // The upper bound of 1 with a lower bound of 0.4 gives a span of 0.6.
            global::System.Tuple<float, float> rewardApTuple = new global::System.Tuple<float, float>(0.4f, 1f);
            Bootstrap.BalanceTables.ChrHpRge = rewardApTuple;
            // The lower bound of ExpRge is fixed at zero.
            const int num = 0;
            // The cast on the next line truncates toward zero. For example, a last entry of 1000
            // gives 600, and 999 gives 599.4, which becomes 599.
            float num2 = global::Pumpkin.Utils.LastElement(global::Pumpkin.ChrPlus.Exps) * 0.6f;
            global::System.Tuple<int, int> tuple2 = new global::System.Tuple<int, int>(num, (int)num2);
            Bootstrap.BalanceTables.ExpRge = tuple2;
            global::System.Tuple<int, int> tuple4 = new global::System.Tuple<int, int>(70, 0);
            Bootstrap.BalanceTables.DecompRge = tuple4;
            // A last entry of 10 gives the pair (9, 0).
            global::System.Tuple<int, int> tuple6 = new global::System.Tuple<int, int>(global::Pumpkin.Utils.LastElement(global::Pumpkin.DistanceLimits.BoneDmgedLvs) - 1, 0);
            Bootstrap.BalanceTables.BoneDmgLvRge = tuple6;
            // The pairs and a new ResourceRoomFunc instance are passed to
            // Utils.op_BarGreaterGreater, and its returned RoomObj array becomes TowerRscs.
            global::Pumpkin.RoomObj[] enemyPack = global::Pumpkin.Utils.op_BarGreaterGreater(new global::System.Tuple<global::Pumpkin.BaseRsc, int>[12]
            {
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Gold, 2),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Gold, 2),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Gold, 3),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Iron, 5),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Iron, 5),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Iron, 6),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Crystal, 5),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Crystal, 5),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Crystal, 7),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Acid, 1),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Acid, 1),
                new global::System.Tuple<global::Pumpkin.BaseRsc, int>(global::Pumpkin.BaseRsc.Acid, 2)
            }, new global::Pumpkin.TowerFunc.ResourceRoomFunc());
            Bootstrap.BalanceTables.TowerRscs = enemyPack;
            // Eight events, kept in this order.
            global::Pumpkin.GameEvent[] evtPack = new global::Pumpkin.GameEvent[8]
            {
                global::Pumpkin.GameEvent.TowerIronMaiden,
                global::Pumpkin.GameEvent.BackPortal,
                global::Pumpkin.GameEvent.MagicBall,
                global::Pumpkin.GameEvent.SandClock,
                global::Pumpkin.GameEvent.ConnectAltar,
                global::Pumpkin.GameEvent.Fountain,
                global::Pumpkin.GameEvent.Vase,
                global::Pumpkin.GameEvent.SpaceBall
            };
            Bootstrap.BalanceTables.TowerEvts = evtPack;
            // The same pool as TowerEvts with BackPortal and SpaceBall taken out. Keep it a subset
            // when adding events.
            global::Pumpkin.GameEvent[] evt2Pack = new global::Pumpkin.GameEvent[6]
            {
                global::Pumpkin.GameEvent.TowerIronMaiden,
                global::Pumpkin.GameEvent.MagicBall,
                global::Pumpkin.GameEvent.SandClock,
                global::Pumpkin.GameEvent.ConnectAltar,
                global::Pumpkin.GameEvent.Fountain,
                global::Pumpkin.GameEvent.Vase
            };
            Bootstrap.BalanceTables.TowerEvtsBoss = evt2Pack;
            // Forty percent of TotalOpenCnt, truncated. For example, a total of 12 gives 4.8,
            // which becomes 4.
            Bootstrap.BalanceTables.EnemyCnt = (int)(global::Pumpkin.TowerFunc.TotalOpenCnt * 0.4f);
            // Whatever is left of TotalOpenCnt after subtracting the TowerFunc event, resource and
            // enemy counts. For example, 20 - 4 - 5 - 8 = 3. The subtraction reads
            // TowerFunc.EnemyCnt rather than the value assigned just above, and it goes to zero or
            // below when those three counts reach the total.
            Bootstrap.BalanceTables.EquipmentCnt = global::Pumpkin.TowerFunc.TotalOpenCnt - global::Pumpkin.TowerFunc.EvtCnt - global::Pumpkin.TowerFunc.RscCnt - global::Pumpkin.TowerFunc.EnemyCnt;
            // Same truncation as EnemyCnt: 12 * 0.2 = 2.4 gives 2, and any total below 5
            // gives 0.
            Bootstrap.BalanceTables.HideCnt = (int)(global::Pumpkin.TowerFunc.TotalOpenCnt * 0.2f);
        }
    }
}
