/*
 * Pages total items into pages of eachPgeCnt items: counts pages, lists the item indexes on a
 * page, writes the page label, and pulls page and cursor indexes back into range.
 */
using System;
using System.Globalization;
using System.Linq;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Vector2 = UnityEngine.Vector2;

namespace Pumpkin
{
    public static class PgeUiMod
    {
        /// <summary>
        /// The page count rounds up. With total 25 and 10 per page there are 3 pages, so page 0
        /// shows "1 / 3".
        /// </summary>
        public static void UpdatePageLabel(int eachPgeCnt, int curPge, int total) => UiManager.OpenPannelObj("pge").TextByName["text"].text.text =
            (curPge + 1).ToString(CultureInfo.InvariantCulture) + " / " + (total / eachPgeCnt + (total % eachPgeCnt == 0 ? 0 : 1)).ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// The range starts at curPge*eachPgeCnt and holds a full page if it fits in total,
        /// otherwise total % eachPgeCnt items. With 10 per page and total 25, page 2 gives 20..24;
        /// with total 20, page 2 is empty.
        /// </summary>
        public static int[] realIdxs(int eachPgeCnt, int curPge, int total) => Operators.CreateSequence(
                Operators.OperatorIntrinsics.RangeInt32(curPge * eachPgeCnt,1, curPge * eachPgeCnt + (curPge * eachPgeCnt + eachPgeCnt <= total ? eachPgeCnt : total % eachPgeCnt) - 1))
            .ToArray();

        public static void setLtrtf(int eachPgeCnt, int total, LineIdx idx) =>
            idx.setLtrtf(total / eachPgeCnt + (total % eachPgeCnt == 0 ? 0 : 1));

        public static void checkPge(int eachPgeCnt,int columnCnt
            ,int total, LineIdx pgeIdx,
            CrossIdx idx)
        {
            // If the page is empty, the page index steps back by one. The indexes are then fetched
            // again, and the cursor is clamped to the page's last index; setIdx runs only when the
            // clamp changes it.
            var realIdxsE = realIdxs(eachPgeCnt, pgeIdx.ValueStore, total);
            if (realIdxsE.Length == 0)
            {
                pgeIdx.value = pgeIdx.ValueStore - 1;
            }

            var realIdxsCols = realIdxs(eachPgeCnt, pgeIdx.ValueStore, total);
            var f = Math.Min(idx.value, realIdxsCols.Length - 1);
            if(f == idx.value)return;
            idx.setIdx(f, columnCnt);
        }
    }
}
