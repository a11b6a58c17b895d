/*
 * Wraps each kind of menu selector in an F# closure that, when invoked with unit, reads
 * directional input from InputResponse and moves the selector's position. Each step closure
 * returns true only when it moved. LeftRightStep and the three Line steps step a single index and
 * pass it through Utils.loop with bounds 0 and total - 1. CrossStep moves through a jagged grid of
 * values, vertically first and then horizontally. The remaining small closures compute row-major
 * indices, offsets, identities and a result from Utils.falsef, and the static constructor builds
 * two shared input gates.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Pumpkin;

namespace Bootstrap
{
    /// <summary>
    /// Groups the closures by the selector type they drive; each has a DebuggerNonUserCode
    /// constructor that only stores its captured values.
    /// </summary>
    internal static class NavigationHelpers
    {
        /// <summary>
        /// Steps Selector.idx with InputResponse.TriggerHandler: true steps forward, otherwise
        /// false steps back, and true is tested first so it wins if both report.
        /// </summary>
        [Serializable]
        internal sealed class LeftRightStep : FSharpFunc<Unit, bool>
        {
            public LtRtSelector Selector;

            /// <summary>
            /// Number of entries the selector steps through; the upper bound given to Utils.loop is
            /// total - 1. Unlike the Line steps there is no total &lt;= 1 guard, so input is read
            /// and idx rewritten even with one entry.
            /// </summary>
            public int total;

            [DebuggerNonUserCode]
            internal LeftRightStep(LtRtSelector s, int total)
            {
                this.Selector = s;
                this.total = total;
            }

            public override bool Invoke(Unit unitVar0)
            {
                if (InputResponse.TriggerHandler.Invoke(true))
                {
                    // With total 4 and idx 3 the call is Utils.loop(0, 3, 4), so keeping idx
                    // inside 0..3 is left to Utils.loop.
                    Selector.idx = Utils.loop(0, total - 1, Selector.idx + 1);
                    return true;
                }
                else
                {
                    if (InputResponse.TriggerHandler.Invoke(false))
                    {
                        Selector.idx = Utils.loop(0, total - 1, Selector.idx - 1);
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Delegates to Utils.falsef; its body is the same as NeverTrue.
        /// </summary>
        [Serializable]
        internal sealed class ConstantFalse : FSharpFunc<Unit, bool>
        {
            [DebuggerNonUserCode]
            internal ConstantFalse()
            {
            }

            public override bool Invoke(Unit unit)
            {
                return Utils.falsef(unit);
            }
        }

        /// <summary>
        /// Moves a CrossIdx over the jagged grid idxs, where each inner array is one row of values;
        /// _value is reassigned to idxs[row][column] after every move.
        /// </summary>
        [Serializable]
        internal sealed class CrossStep : FSharpFunc<Unit, bool>
        {
            public CrossIdx Position;

            /// <summary>
            /// Rows may differ in length; the code indexes idxs[RowStore] directly, so it expects
            /// at least one row, each holding at least one value.
            /// </summary>
            public int[][] idxs;

            [DebuggerNonUserCode]
            internal CrossStep(CrossIdx s, int[][] idxs)
            {
                this.Position = s;
                this.idxs = idxs;
            }

            public override bool Invoke(Unit unitVar0)
            {
                bool num;
                // Vertical movement needs two or more rows; a single-row grid never reads
                // crossVer.
                if (idxs.Length > 1)
                {
                    if (InputResponse.crossVer(true))
                    {
                        // A vertical move writes rowIdx, then reads RowStore and ColumnStore; the column clamp
                        // and the value lookup rely on those reflecting the new row, so the new
                        // row must be written before the column is clamped.
                        Position.rowIdx = Utils.loop(0, idxs.Length - 1, Position.RowStore + 1);
                        // Keeps the column unless the new row is shorter: at column 2 moving into
                        // a two-value row, 2 < 1 fails and the column becomes 1.
                        Position.columnIdx = ((Position.ColumnStore < idxs[Position.RowStore].Length - 1) ? Position.ColumnStore : (idxs[Position.RowStore].Length - 1));
                        Position._value = idxs[Position.RowStore][Position.ColumnStore];
                        num = true;
                    }
                    else
                    {
                        if (InputResponse.crossVer(false))
                        {
                            // Mirrors the branch above with the row stepped by -1; crossVer(true)
                            // is tested first, so it wins if both report.
                            Position.rowIdx = Utils.loop(0, idxs.Length - 1, Position.RowStore - 1);
                            Position.columnIdx = ((Position.ColumnStore < idxs[Position.RowStore].Length - 1) ? Position.ColumnStore : (idxs[Position.RowStore].Length - 1));
                            Position._value = idxs[Position.RowStore][Position.ColumnStore];
                            num = true;
                        }
                        else
                        {
                            num = false;
                        }
                    }
                }
                else
                {
                    num = false;
                }

                // The horizontal check runs even after a vertical move, so one call can move both
                // ways, and it uses the row just selected.
                bool flag = num;
                bool flag2;
                // A row with a single value has nowhere to move sideways, so crossHor is not read
                // for it.
                if (idxs[Position.RowStore].Length > 1)
                {
                    if (InputResponse.crossHor(true))
                    {
                        // The column is bounded by Utils.loop to the current row's own length
                        // minus one, not to the widest row.
                        Position.columnIdx = Utils.loop(0, idxs[Position.RowStore].Length - 1, Position.ColumnStore + 1);
                        Position._value = idxs[Position.RowStore][Position.ColumnStore];
                        flag2 = true;
                    }
                    else
                    {
                        if (InputResponse.crossHor(false))
                        {
                            Position.columnIdx = Utils.loop(0, idxs[Position.RowStore].Length - 1, Position.ColumnStore - 1);
                            Position._value = idxs[Position.RowStore][Position.ColumnStore];
                            flag2 = true;
                        }
                        else
                        {
                            flag2 = false;
                        }
                    }
                }
                else
                {
                    flag2 = false;
                }

                bool flag3 = flag2;
                // Equivalent to flag || flag3: true if either direction moved.
                if (!flag)
                {
                    return flag3;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns its argument unchanged through Operators.Identity.
        /// </summary>
        [Serializable]
        internal sealed class IntIdentity : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode]
            internal IntIdentity()
            {
            }

            public override int Invoke(int x)
            {
                return Operators.Identity(x);
            }
        }

        /// <summary>
        /// Same body as IntIdentity.
        /// </summary>
        [Serializable]
        internal sealed class IntPassthrough : FSharpFunc<int, int>
        {
            [DebuggerNonUserCode]
            internal IntPassthrough()
            {
            }

            public override int Invoke(int x)
            {
                return Operators.Identity(x);
            }
        }

        /// <summary>
        /// Maps column j of row RowIndex to a flat row-major position: with columnCnt 4, row 2 and
        /// j 1 it returns 2 * 4 + 1 = 9.
        /// </summary>
        [Serializable]
        internal sealed class RowMajorIndex : FSharpFunc<int, int>
        {
            public int columnCnt;

            public int RowIndex;

            [DebuggerNonUserCode]
            internal RowMajorIndex(int columnCnt, int i)
            {
                this.columnCnt = columnCnt;
                this.RowIndex = i;
            }

            public override int Invoke(int j)
            {
                return RowIndex * columnCnt + j;
            }
        }

        /// <summary>
        /// For row i, passes columnCnt and a RowMajorIndex for that row to Utils.op_DotDotGreater,
        /// so the values it computes take the form i * columnCnt + j.
        /// </summary>
        [Serializable]
        internal sealed class RowIndices : FSharpFunc<int, int[]>
        {
            public int columnCnt;

            [DebuggerNonUserCode]
            internal RowIndices(int columnCnt)
            {
                this.columnCnt = columnCnt;
            }

            public override int[] Invoke(int i)
            {
                return Utils.op_DotDotGreater<int>(columnCnt, new RowMajorIndex(columnCnt, i));
            }
        }

        /// <summary>
        /// Returns Offset + j + 1, so j 0 with Offset 5 gives 6.
        /// </summary>
        [Serializable]
        internal sealed class OffsetPlusOne : FSharpFunc<int, int>
        {
            public int Offset;

            [DebuggerNonUserCode]
            internal OffsetPlusOne(int offset)
            {
                this.Offset = offset;
            }

            public override int Invoke(int j)
            {
                return Offset + j + 1;
            }
        }

        /// <summary>
        /// Same body as ConstantFalse.
        /// </summary>
        [Serializable]
        internal sealed class NeverTrue : FSharpFunc<Unit, bool>
        {
            [DebuggerNonUserCode]
            internal NeverTrue()
            {
            }

            public override bool Invoke(Unit unit)
            {
                return Utils.falsef(unit);
            }
        }

        /// <summary>
        /// Works like LeftRightStep but on a LineIdx, reading ValueStore and writing value.
        /// </summary>
        [Serializable]
        internal sealed class LineLeftRightStep : FSharpFunc<Unit, bool>
        {
            public LineIdx Line;

            public int total;

            [DebuggerNonUserCode]
            internal LineLeftRightStep(LineIdx s, int total)
            {
                this.Line = s;
                this.total = total;
            }

            public override bool Invoke(Unit unitVar0)
            {
                // With zero or one entries there is nothing to step to, so input is not read and
                // false is returned.
                if (total <= 1)
                {
                    return false;
                }

                if (InputResponse.TriggerHandler.Invoke(true))
                {
                    Line.value = Utils.loop(0, total - 1, Line.ValueStore + 1);
                    return true;
                }
                else
                {
                    if (InputResponse.TriggerHandler.Invoke(false))
                    {
                        Line.value = Utils.loop(0, total - 1, Line.ValueStore - 1);
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Same stepping as LineLeftRightStep, but driven by crossHor instead of the trigger
        /// handler.
        /// </summary>
        [Serializable]
        internal sealed class LineHorizontalStep : FSharpFunc<Unit, bool>
        {
            public LineIdx Line;

            public int total;

            [DebuggerNonUserCode]
            internal LineHorizontalStep(LineIdx s, int total)
            {
                this.Line = s;
                this.total = total;
            }

            public override bool Invoke(Unit unitVar0)
            {
                if (total <= 1)
                {
                    return false;
                }

                if (InputResponse.crossHor(true))
                {
                    Line.value = Utils.loop(0, total - 1, Line.ValueStore + 1);
                    return true;
                }
                else
                {
                    if (InputResponse.crossHor(false))
                    {
                        Line.value = Utils.loop(0, total - 1, Line.ValueStore - 1);
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Same stepping as LineLeftRightStep, but driven by crossVer.
        /// </summary>
        [Serializable]
        internal sealed class LineVerticalStep : FSharpFunc<Unit, bool>
        {
            public LineIdx Line;

            public int total;

            [DebuggerNonUserCode]
            internal LineVerticalStep(LineIdx s, int total)
            {
                this.Line = s;
                this.total = total;
            }

            public override bool Invoke(Unit unitVar0)
            {
                if (total <= 1)
                {
                    return false;
                }

                if (InputResponse.crossVer(true))
                {
                    Line.value = Utils.loop(0, total - 1, Line.ValueStore + 1);
                    return true;
                }
                else
                {
                    if (InputResponse.crossVer(false))
                    {
                        Line.value = Utils.loop(0, total - 1, Line.ValueStore - 1);
                        return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Built in the static constructor from a MuteTriggerFunc; the closures in this class do
        /// not read it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<bool, bool> ltrtMute;

        /// <summary>
        /// The step closures above call InputResponse.TriggerHandler, not this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<bool, bool> TriggerHandler;

        /// <summary>
        /// Not assigned in this class, so it keeps the default 0 unless set from outside.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Cursor;

        /// <summary>
        /// The two gates are built once with fixed flags: ltrtMute gets true and TriggerHandler
        /// gets false.
        /// </summary>
        static NavigationHelpers()
        {
            bool value = true;
            ltrtMute = new Pumpkin.InputResponse.MuteTriggerFunc(value);
            bool flag = false;
            TriggerHandler = new Pumpkin.InputResponse.TriggerFunc(flag);
        }
    }
}
