/*
 * Holds grid and line cursor state for navigation and attaches step predicates to it. CrossIdx
 * keeps a flat index together with its row and column, and the constructor and Reset write all
 * three directly. SetFilter must be called with the item total and column count: it builds a
 * jagged array of per-row indices and wraps it, with the cursor itself, in a CrossStep predicate
 * stored in Filter. LineIdx keeps only one value and gets its predicate from one of three setters
 * that each take a total.
 */
using System;
using Microsoft.FSharp.Core;
using Bootstrap;

namespace Pumpkin
{
    /// <summary>
    /// Flat position, grid row, grid column and a Unit-to-bool step function that takes the owning
    /// instance when SetFilter builds it.
    /// </summary>
    [Serializable]
    public sealed class CrossIdx
    {
        public int IndexStore;

        public int RowStore;

        public int ColumnStore;

        public FSharpFunc<Unit, bool> FilterStore;

        public int _value
        {
            get
            {
                return IndexStore;
            }
            set
            {
                IndexStore = value;
            }
        }

        public int rowIdx
        {
            get
            {
                return RowStore;
            }
            set
            {
                RowStore = value;
            }
        }

        public int columnIdx
        {
            get
            {
                return ColumnStore;
            }
            set
            {
                ColumnStore = value;
            }
        }

        public FSharpFunc<Unit, bool> Filter
        {
            get
            {
                return FilterStore;
            }
            set
            {
                FilterStore = value;
            }
        }

        /// <summary>
        /// Each read builds a new instance at position zero whose filter is ConstantFalse.
        /// </summary>
        public static CrossIdx Empty
        {
            get
            {
                return new CrossIdx(0, 0, 0, new NavigationHelpers.ConstantFalse());
            }
        }

        /// <summary>
        /// Read-only view of the same IndexStore that _value reads and writes.
        /// </summary>
        public int value
        {
            get
            {
                return IndexStore;
            }
        }

        public CrossIdx(int _value, int rowIdx, int columnIdx, FSharpFunc<Unit, bool> f)
        {
            this.IndexStore = _value;
            this.RowStore = rowIdx;
            this.ColumnStore = columnIdx;
            this.FilterStore = f;
        }

        /// <summary>
        /// Uses the F# "%+A" structured format on the whole instance.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CrossIdx, string>>(

              new PrintfFormat<FSharpFunc<CrossIdx, string>, Unit, string, string, CrossIdx>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Returns the zero-based row of the last item and the one-based column count on that row;
        /// for example 7 items in 3 columns gives (2, 1) and 6 items gives (1, 3). A zero columnCnt
        /// throws on the modulo.
        /// </summary>
        internal static Tuple<int, int> row_lastColumn(int total, int columnCnt)
        {

            int remainder = total % columnCnt;

            if (remainder != 0)
            {
                return new Tuple<int, int>(
                    total / columnCnt,
                    remainder
                );
            }

            return new Tuple<int, int>(
                 (total / columnCnt) - 1,
                columnCnt
            );
        }

        internal void setfCore(int[][] idxs)
        {
            this.Filter = new NavigationHelpers.CrossStep(this, idxs);
        }

        /// <summary>
        /// Replaces Filter only; the index, row and column fields are left as they are.
        /// </summary>
        public void SetFilter(int total, int columnCnt)
        {
            CrossIdx self = this;

            int[][] idxs;

            // Fewer items than columns all fit in a single row.
            if (total < columnCnt)
            {
                idxs = new int[][] { Utils.op_DotDotGreater<int>(total,
                new NavigationHelpers.IntIdentity()) };
            }
            else
            {

                Tuple<int, int> row_lastColumn_value = CrossIdx.row_lastColumn(total, columnCnt);

                int lastRowIdx = row_lastColumn_value.Item1;
                int lastColumnIdx = row_lastColumn_value.Item2;

                // With total at least columnCnt, lastRowIdx is 0 only when total equals columnCnt,
                // so there is still one row.
                if (lastRowIdx == 0)
                {
                    idxs = new int[][] {Utils.op_DotDotGreater<int>(lastColumnIdx,
                    new NavigationHelpers.IntPassthrough())};
                }
                else
                {
                    // For 7 items in 3 columns, lastRowIdx is 2 and lastColumnIdx is 1, so the
                    // partial last row is built after the full rows.
                    int[][] fullIdxs = Utils.op_DotDotGreater<int[]>(lastRowIdx,
                        new NavigationHelpers.RowIndices(columnCnt));

                    // The last row's indices are seeded from the final index of the final full row
                    // so that they follow on from it.
                    int fullLast = Utils.LastElement<int>(
                        Utils.LastElement<int[]>(
                            fullIdxs
                        )
                    );
                    
                    int[][] fulls = fullIdxs;
                    idxs = Utils.addFoot<int[]>(Utils.op_DotDotGreater<int>(lastColumnIdx, 
                        new NavigationHelpers.OffsetPlusOne(fullLast)),fulls);
                }
            }


            self.setfCore(idxs);

        }

        /// <summary>
        /// Filter is kept, so a reset cursor still uses the predicate set earlier.
        /// </summary>
        public void Reset()
        {
            this._value = 0;
            this.rowIdx = 0;
            this.columnIdx = 0;
        }

        /// <summary>
        /// Passing idx + 1 turns the zero-based index into a count; for 3 columns idx 4 gives count
        /// 5, row 1, column 1, and idx 5 gives count 6, row 1, column 2.
        /// </summary>
        public void setIdx(int idx, int columnCnt)
        {
            Tuple<int, int> lastColumn_value = row_lastColumn(idx + 1, columnCnt);

            int lastColumnIdx = lastColumn_value.Item2;
            int lastRowIdx = lastColumn_value.Item1;
            this.rowIdx = lastRowIdx;

            // row_lastColumn returns either a non-zero remainder or columnCnt, so the column is
            // that value minus one.
            if (lastColumnIdx != 0)
            {
                this.columnIdx = lastColumnIdx - 1;
            }
            else
            {
                this.columnIdx = columnCnt - 1;
            }

            this._value = idx;
        }
    }

    /// <summary>
    /// One-dimensional cursor: a value plus a step predicate chosen by setLtrtf, setHorf or
    /// setVerf.
    /// </summary>
    [Serializable]
    public sealed class LineIdx
    {


        public int ValueStore;

        public FSharpFunc<Unit, bool> FilterStore;

        public int value
        {
            get
            {
                return ValueStore;
            }
            set
            {
                ValueStore = value;
            }
        }

        public FSharpFunc<Unit, bool> Filter
        {
            get
            {
                return FilterStore;
            }
            set
            {
                FilterStore = value;
            }
        }

        /// <summary>
        /// Each read builds a new instance at value zero whose filter is NeverTrue.
        /// </summary>
        public static LineIdx Empty
        {
            get
            {
                return new LineIdx(0,
                new NavigationHelpers.NeverTrue());
            }
        }

        public LineIdx(int value, FSharpFunc<Unit, bool> f)
        {
            this.ValueStore = value;
            this.FilterStore = f;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LineIdx, string>>(

              new PrintfFormat<FSharpFunc<LineIdx, string>, Unit, string, string, LineIdx>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Each of the three setters replaces Filter with a step bound to this instance and the
        /// given total.
        /// </summary>
        public void setLtrtf(int total)
        {
            this.Filter = new NavigationHelpers.LineLeftRightStep(this, total);

        }

        public void setHorf(int total)
        {
            this.Filter = new NavigationHelpers.LineHorizontalStep(this, total);
        }

        public void setVerf(int total)
        {
            this.Filter = new NavigationHelpers.LineVerticalStep(this, total);
        }


    }
}
