/*
 * Fills the "bigPhoto" grid with character cards. upd sets the slot count, starts the gray-flag
 * reveal through showGrayFlag, and then, for each active slot, picks one of four card layouts
 * (updFlag0 to updFlag3), sets the portrait sprite and shows a coloured status label. Only slot
 * idx gets a blue-flag value; every other slot leaves its blue flag untouched. The gray-flag
 * reveal either runs as a timed Task kept in the shared UiRegistry, or sets every slot at once.
 * Each slot's TextImg dictionary must contain every key read here, or the lookup throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    public static partial class ChrPhotoPannel
    {
        /// <summary>
        /// These values are compared against SaveData.GameMode; in the ossuary, NormalMode gives 8
        /// slots and any other mode gives 4.
        /// </summary>
        private const int NormalMode = 0;
        private const int TowerMode = 1;
        /// <summary>
        /// Shared array from the UI registry; only element 0 is read here, as the delay in unscaled
        /// seconds between one slot's gray flag and the next.
        /// </summary>
        public static float[] Params { get { return Bootstrap.UiRegistry.ChrEquipValues; } }
        /// <summary>
        /// Card for a character being neither built nor repaired: name, level, EXP, HP bar,
        /// decomposition and bone damage.
        /// </summary>
        internal static void updFlag0<a>(a isLerpGray, FSharpOption<bool> blueInfo, IDictionary<string, TextImg> td, ChrPlus chrPlus) {
            var activeGo = td["flagGray0"].activeGo; var _ = activeGo;
            // A None blueInfo skips the blue flag entirely; Some x runs rectLerp on it with x.
            OptionModule.Iterate(FSharpFunc<bool, Unit>.FromConverter(x => CSharpFunc.rectLerp.Invoke(new Tuple<GameObject,bool>(td["flagBlue0"].activeGo, x))), blueInfo);
            td["name0"].text.text = UiTool.smallChrName(chrPlus.ChrName);
            // Level is zero-based in the data, so it is shown plus one and coloured by the stored
            // value.
            var lv = chrPlus.Level; td["lv"].text.text = UiManager.hexC(uiColStr.ColorForLevel(lv)).Invoke(string.Format("{0}", lv + 1));
            // EXP is capped at the last threshold, and the target falls back to the last threshold
            // when lv is past the table; with three thresholds and lv 5, both numbers use the last
            // entry.
            td["exp"].text.text = "EXP : " + string.Format("{0}", Math.Min(chrPlus.ExpValue, Utils.LastElement(ChrPlus.Exps))) + " | " + string.Format("{0}", (lv < ChrPlus.Exps.Length ? ChrPlus.Exps[lv] : Utils.LastElement(ChrPlus.Exps)));
            td["hpText"].text.text = UiTool.hpStrCore(true, chrPlus.HpValue, chrPlus.HpMaxValue);
            // The float cast keeps the fraction, so 30 of 120 HP fills a quarter of the bar.
            td["hpImg"].img.fillAmount = chrPlus.HpValue / (float)chrPlus.HpMaxValue;
            td["decomp"].text.text = Lang.text("腐败度") + UiTool.Colon + UiManager.hexC(uiColStr.decompCol(chrPlus.DecompValue)).Invoke(string.Format("{0}", chrPlus.DecompValue) + "%") + "(" + string.Format("{0}", chrPlus.DecompDefValue) + "%)";
            // Bone damage level 0 gets the undamaged label; any other level gets the damaged label
            // with its LV number.
            var s = chrPlus.BoneDamageLevel == 0 ? Lang.text("无损") : Lang.text("损伤") + " LV." + string.Format("{0}", chrPlus.BoneDamageLevel);
            td["bone"].text.text = Lang.text("骨骼") + UiTool.Colon + UiManager.hexC(uiColStr.boneDmgedCol(chrPlus.BoneDamageLevel)).Invoke(s);
        }
        /// <summary>
        /// Card for a character still being built or repaired, showing the remaining days.
        /// </summary>
        internal static void updFlag1<a>(a isLerpGray, FSharpOption<bool> blueInfo, IDictionary<string, TextImg> td, ChrPlus chrPlus) {
            var flagGray1 = td["flagGray1"].activeGo; var _ = flagGray1;
            OptionModule.Iterate(FSharpFunc<bool, Unit>.FromConverter(x => CSharpFunc.rectLerp.Invoke(new Tuple<GameObject,bool>(td["flagBlue1"].activeGo, x))), blueInfo);
            td["name1"].text.text = UiTool.smallChrName(chrPlus.ChrName);
            // Build days take priority; repair days show only when the build count is not
            // positive.
            var d = chrPlus.CrudDayCount > 0 ? chrPlus.CrudDayCount : chrPlus.RepairDayCount;
            td["day"].text.text = UiTool.dayLeftStr(d);
        }
        /// <summary>
        /// The card of a body seen in detail.
        /// </summary>
        internal static void updFlag2(FSharpOption<bool> blueInfo, IDictionary<string, TextImg> td, ChrPlus chrPlus) {
            var flagGray2 = td["flagGray2"].activeGo; var _ = flagGray2;
            OptionModule.Iterate(FSharpFunc<bool, Unit>.FromConverter(x => CSharpFunc.rectLerp.Invoke(new Tuple<GameObject,bool>(td["flagBlue2"].activeGo, x))), blueInfo);
            td["name2"].text.text = UiTool.smallChrName(chrPlus.ChrName);
        }
        /// <summary>
        /// The card of an empty slot.
        /// </summary>
        internal static void updFlag3<a>(a isLerpGray, FSharpOption<bool> blueInfo, IDictionary<string, TextImg> td) {
            var flagGray3 = td["flagGray3"].activeGo; var _ = flagGray3;
            OptionModule.Iterate(FSharpFunc<bool, Unit>.FromConverter(x => CSharpFunc.rectLerp.Invoke(new Tuple<GameObject,bool>(td["flagBlue3"].activeGo, x))), blueInfo);
        }
        /// <summary>
        /// Kept in the shared registry so the next call can reach the task started by the previous
        /// one.
        /// </summary>
        internal static Task GrayFlagTask {
            get { return Bootstrap.UiRegistry.GrayFlagTask; }
            set { Bootstrap.UiRegistry.GrayFlagTask = value; }
        }
        public static void showGrayFlag(bool isLerp, Tuple<TextImg, IDictionary<string, TextImg>>[] arr) {
            GrayFlagTask.flag = false;
            if (isLerp) {
                var step = 0;
                // One deadline per slot, spaced by Params[0]; starting at 10s with a 0.1 delay,
                // three slots get 10, 10.1 and 10.2.
                var times = Utils.op_DotDotGreater<float>(arr.Length, FSharpFunc<int, float>.FromConverter(i => UnityEngine.Time.unscaledTime + i * Params[0]));
                // Each run checks only the next slot's deadline and reveals at most one flag, so
                // slots appear in order however often the task runs.
                FSharpFunc<Unit, Unit> func = FSharpFunc<Unit, Unit>.FromConverter(_ => { do{ if (UnityEngine.Time.unscaledTime >= times[step]) { var t = arr[step]; var td = t.Item2; CSharpFunc.rectLerp.Invoke(new Tuple<GameObject,bool>(td["flags"].activeGo, true)); step += 1; return null; }else return null;} while(false); });
                // The task keeps running until every slot has been revealed.
                FSharpFunc<Unit, bool> hasMore = FSharpFunc<Unit, bool>.FromConverter(__1 => step < arr.Length);
                GrayFlagTask = Utils.excute<Task>(new Task(hasMore, func, FSharpFunc<Unit, Unit>.FromConverter(a => { Utils.empf(a); return null; }), FSharpFunc<Unit, Unit>.FromConverter(a0 => { Utils.empf(a0); return null; })));
            } else {
                // Without lerp, every slot's flags get rectLerp with false right away.
                var iter = Utils.iter<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>.FromConverter(tupledArg => {
                    var t = tupledArg.Item1; var td = tupledArg.Item2; var _ = t; return CSharpFunc.rectLerp.Invoke(new Tuple<GameObject,bool>(td["flags"].activeGo, false)); })).Invoke(arr);
            }
        }
        public static void upd(bool isLerpGray, bool isLerpBlue, bool isInOssuary, bool isDetail, int idx, List<ChrPlus> chrPluss) {
            var o = UiManager.OpenGridObj("bigPhoto"); var _ = o;
            // Ossuary slots are 8 in NormalMode and 4 otherwise; outside the ossuary there are
            // always 3.
            o.setCnt(isInOssuary ? (SaveData.GameMode == NormalMode) ? 8 : 4 : 3);
            showGrayFlag(isLerpGray, o.activeArr);
            var fliped = o.activeArr;
            Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>.FromConverter
                (i => FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>.FromConverter(tupledArg => {
                    // Only the slot at idx gets Some(isLerpBlue); every other slot gets None, so
                    // its blue flag is left alone.
                    var t = tupledArg.Item1; var td = tupledArg.Item2; var _0 = t; var isBlue = idx == i ? (FSharpOption<bool>)FSharpOption<bool>.Some(isLerpBlue) : null;
                    // In tower mode in the ossuary, slots at or past the count of selected indices
                    // get the corner mark.
                    do{ if (isInOssuary && SaveData.GameMode == TowerMode && i >= SaveData.TowerCurSelChrIdxs.Length) { var corner = td["corner"].activeGo; var _1 = corner; td["cornerText"].text.text = UiTool.Mark5; } else {};} while(false);
                    // In the ossuary, only the first slot after the last character gets the empty
                    // card; outside it, every slot past the characters does, and it is highlighted
                    // only if battle characters exist.
                    if (isInOssuary && i == chrPluss.Count && !isDetail) {
                        updFlag3(isLerpGray, isBlue, td);
                    } else if (!isInOssuary && i >= chrPluss.Count && !isDetail) {
                        updFlag3(isLerpGray, SaveData.btlChrs().Length > 0 ? isBlue : null, td);
                    } else if (i < chrPluss.Count) {
                        var chrPlus = chrPluss[i];
                        if (isDetail) {
                            updFlag2(isBlue, td, chrPlus);
                        } else {
                            // Detail mode uses the name-only card; otherwise a build or repair
                            // count picks the day card over the full card.
                            if (chrPlus.CrudDayCount > 0 || chrPlus.RepairDayCount > 0) updFlag1(isLerpGray, isBlue, td, chrPlus);
                            else updFlag0(isLerpGray, isBlue, td, chrPlus);}
                    } else { }
                    var sprite = td["sprite"].img;
                    Tuple<string, string> tupledArg0; 
                    // Slots with no character get a fully transparent sprite and the dark empty
                    // status.
                    if (i >= chrPluss.Count) {
                        sprite.color = Utils.alpha(0f, UnityEngine.Color.black);
                        tupledArg0 = new Tuple<string, string>("dark", "空"); }
                    else {
                        var chr = chrPluss[i]; UiManager.setSprite("chrRect", chr.ChrName, sprite);
                        // The first matching case wins. In the ossuary the order is build, repair,
                        // zero HP (NormalMode only), then selected for battle. Outside it, zero HP
                        // comes first, then the slot at SaveData.BtlChrIdx.
                        tupledArg0 = (isInOssuary ? chr.CrudDayCount > 0 ? new Tuple<string, string>("light", "肉体构建中")
                            : chr.RepairDayCount > 0 ? new Tuple<string, string>("red", "骨骼修复中")
                            : (SaveData.GameMode == NormalMode && chr.HpValue <= 0) ? new Tuple<string, string>("red", "无法战斗")
                            : chr.IsBattle ? new Tuple<string, string>("soulGreen", "已选择")
                            : new Tuple<string, string>("", "")
                            : chr.HpValue <= 0 ? new Tuple<string, string>("red", "无法战斗")
                            : i == SaveData.BtlChrIdx ? new Tuple<string, string>("soulGreen", "准备")
                            : new Tuple<string, string>("", "")); }
                    var tupledArg1 = tupledArg0;
                    var stat = tupledArg1.Item2; var color = tupledArg1.Item1;
                    // An empty colour means no status, so the label and soul colours keep their
                    // old values. Light and dark recolour the fixed soul but not the moving one.
                    do{ if (!string.Equals(color, "") ) { ((Graphic)td["fixSoul"].img).color = UiManager.c(color);
                                td["statText"].text.text = Lang.text(stat);
                                do{ if (!string.Equals(color, "light") && !string.Equals(color, "dark")) { ((Graphic)td["moveSoul"].img).color = UiManager.c(color); return null;} else return null;} while(false);
                            }
                            else return null;} while(false);
                    return null; }))).Invoke(fliped);
        }
    }
}
