/*
 * Builds the battle HUD's per-tick updaters. Each *Updf method opens its panel or grid once and
 * captures its working state (cooldowns, previous values in FSharpRef cells) in a closure. It
 * returns an F# function that redraws the panel each time it is invoked with null. run() builds
 * these for the own and target character, chains them into one function and calls it once. It then
 * wraps that function with Utils.task and Utils.excute and keeps the Task in UpdTask, which stop()
 * later reaches through its flag. Lists, indices, Params and the task live in Bootstrap.ModuleData
 * and are reached through the static properties below.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using System.Collections;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Pumpkin
{
    public static partial class BtlStatPannel
    {
        /// <summary>
        /// Kept in module data so that stop() can reach the task that run() stored.
        /// </summary>
        public static Task UpdTask {
            get { return Bootstrap.ModuleData.UpdTask; }
            set { Bootstrap.ModuleData.UpdTask = value; }
        }

        /// <summary>
        /// Used here as Params[1] for the lerp speed in toTarValue, Params[2] for the blink
        /// interval and Params[3] for how long a previous HP value is held.
        /// </summary>
        public static float[] Params { get { return Bootstrap.ModuleData.Params; } }

        /// <summary>
        /// Copy of DistanceLimits.EftEquips as last drawn by equipSkillUpdf, used to tell when the
        /// equip grid must be redrawn.
        /// </summary>
        internal static List<EquipPlus> UiEftEquips { get { return Bootstrap.ModuleData.UiEftEquips; } }

        /// <summary>
        /// Rebuilt on every equip tick with the EftEquips indices judged new for that tick.
        /// </summary>
        internal static List<int> NewEftEquipIdxs { get { return Bootstrap.ModuleData.NewEftEquipIdxs; } }

        /// <summary>
        /// Candidate indices into DistanceLimits.EftEquips; any index past the end of that list is
        /// skipped.
        /// </summary>
        internal static int[] TempIdxs { get { return Bootstrap.ModuleData.TempIdxs; } }

        /// <summary>
        /// Moves a displayed counter one step toward its real value, using unscaled time so it
        /// keeps moving while the time scale is changed.
        /// </summary>
        public static int toTarValue(int cur, int tar)
        {
            if (cur == tar) {
                return tar; }
            // Gaps of three or less move exactly one unit per call, e.g. cur 5, tar 7 gives 6 and
            // then 7; larger gaps use lerpInt scaled by Params[1] and the frame time.
            if (Math.Abs(cur - tar) <= 3) {
                return cur > tar ? cur - 1 : cur + 1; }
            return Utils.lerpInt(cur, tar, Params[1] * Time.unscaledDeltaTime);
        }

        /// <summary>
        /// The first ofst grid entries are fixed slots matched by object name (two for the player,
        /// none for the target); the rest list active buffs. Redraws run at most every 0.1 s
        /// through cd.
        /// </summary>
        public static FSharpFunc<Unit, Unit> buffUpdf(Character chr) {
            var cd = new ColdTime(0.1f);
            var g = UiManager.OpenGridObj(chr.playerFlag ? "selfBuff" : "tarBuff");
            var ofst = chr.playerFlag ? 2 : 0;
            g.setCnt(0);
            // Both event lookups happen once when the updater is built, so later changes to
            // EvtEffects are not seen by this closure.
            var sandClock = SeqModule.TryFind(FSharpFunc<Tuple<GameEvent, int[]>, bool>.FromConverter(x => x.Item1 == GameEvent.SandClock), SaveData.EvtEffects);
            // Uses Find rather than TryFind, so an entry for ConnectAltar in EvtEffects is
            // expected whenever connectAltarInfo is Some.
            var connectAltar = OptionModule.IsSome(SaveData.connectAltarInfo()) ?
                FSharpOption<Tuple<GameEvent, int[]>>.Some(SeqModule.Find(FSharpFunc<Tuple<GameEvent, int[]>, bool>.FromConverter(x => x.Item1 == GameEvent.ConnectAltar), SaveData.EvtEffects)) : null;
            return FSharpFunc<Unit, Unit>.FromConverter(unit => {
                if (cd.isOver) {
                    cd.reset();
                    FSharpOption<ChrPlus[]> altarChrs = null;
                    if (connectAltar != null) {
                        // Altar candidates are every battle character except the one at BtlChrIdx
                        // whose HP is at least the first value of the ConnectAltar event entry.
                        var minHp = DistanceLimits.EvtDict[GameEvent.ConnectAltar][0].intVal;
                        var found = SaveData.btlChrs().Where((c, idx) => idx != SaveData.BtlChrIdx && c.HpValue >= minHp).ToArray();
                        if (found.Length > 0) {
                            altarChrs = FSharpOption<ChrPlus[]>.Some(found);
                        }
                    }
                    // A buff is listed when either its HP part or its balance part is above 0.001.
                    var eles = chr.bodyStatData.BuffMap.Where(e => e.Value.Item1.contents > 0.001f || e.Value.Item2.contents > 0.001f)
                        .ToArray();
                    var entries = g.Entries;
                    for (int i = 0; i < entries.Length; i++) {
                        var t = entries[i].Item1;
                        var grp = entries[i].Item2;
                        if (i < ofst) {
                            if (t.go.name == "SandClock") {
                                if (sandClock != null) {
                                    t.go.SetActive(true);
                                    // Remaining seconds are the event limit minus whole seconds of
                                    // battle time, floored at 0. For example, 300 and 125.7 give
                                    // 175; at 0 the text turns to the alert color.
                                    var rem = Math.Max(0, DistanceLimits.EvtDict[GameEvent.SandClock][0].intVal - (int)DistanceLimits.BtlTime);
                                    grp["text"].text.color = UiManager.c(rem == 0 ? uiColStr.Alert : "gray");
                                    grp["text"].text.text = UiTool.secondStr(rem);
                                }
                                else {
                                    t.go.SetActive(false);
                                }
                            }
                            else {
                                if (t.go.name == "ConnectAltar") {
                                    if (altarChrs != null) {
                                        var chrs = altarChrs.Value;
                                        t.go.SetActive(true);
                                        // Each altar character k fills the slots named chr{k},
                                        // chrSprite{k} and hp{k}, so the grid needs one such set
                                        // per candidate.
                                        for (int k = 0; k < chrs.Length; k++) {
                                            var y = chrs[k];
                                            var chrGo = grp[$"chr{k}"].activeGo;
                                            UiManager.setSprite("chrSqSmall", y.ChrName, grp[$"chrSprite{k}"].img);
                                            grp[$"hp{k}"].text.text = $"{y.HpValue}";
                                        }
                                    }
                                    else {
                                        t.go.SetActive(false);
                                    }
                                }
                            }
                            continue;
                        }
                        // Entry i shows eles[i - ofst]. With ofst 2 and three buffs, entries 2 to
                        // 4 are shown and any later entries are hidden.
                        if (i - ofst < eles.Length) {
                            t.go.SetActive(true);
                            var x = eles[i - ofst];
                            var hpVar = x.Value.Item1;
                            var balVar = x.Value.Item2;
                            // A balance value takes precedence: it is shown in red as whole
                            // seconds (4.7 gives "4s"); otherwise the HP part is shown in gray as
                            // a percent.
                            var isBalBuff = balVar.contents > 0.001f;
                            var numStr = isBalBuff ? $"{(int)balVar.contents}s" : $"{(int)hpVar.contents}%";
                            var col = UiManager.c(isBalBuff ? "red" : "gray");
                            grp["text"].text.color = col;
                            // The label is the localized text for Buff_ plus the enum name,
                            // wrapped in ※ marks and made non-breaking.
                            grp["text"].text.text = UiTool.nonBreakSpace(UiTool.bracketCore("※", "※", $"{Lang.text($"Buff_{Utils.enumStr(x.Key)}")} {numStr}"));
                        }
                        else {
                            t.go.SetActive(false);
                        }
                    }
                }
                return null;
            });
        }

        /// <summary>
        /// Clearing the snapshot here means the first tick finds a count mismatch (when any equips
        /// exist) and draws the whole grid.
        /// </summary>
        public static FSharpFunc<Unit, Unit> equipSkillUpdf() {
            var g0 = UiManager.OpenGridObj("btlEquip");
            UiEftEquips.Clear();
            NewEftEquipIdxs.Clear();
            return FSharpFunc<Unit, Unit>.FromConverter(x0 => {
                NewEftEquipIdxs.Clear();
                foreach (var i in TempIdxs) {
                    if (i >= DistanceLimits.EftEquips.Count) { continue; }
                    var x = DistanceLimits.EftEquips[i];
                    // An index counts as new only if it is not a weapon and no drawn equip has
                    // equal skillData.
                    if (x.nameInfo.Item1 != EquipTyp.Weapon && !UiEftEquips.Exists(a => a.skillData.Equals(x.skillData))) {
                        NewEftEquipIdxs.Add(i);
                    }
                }
                // The grid is redrawn only when something new appeared or the count changed;
                // otherwise it is left as drawn.
                if (NewEftEquipIdxs.Count > 0 || UiEftEquips.Count != DistanceLimits.EftEquips.Count) {
                    // activeArr is read in step with EftEquips, so entry i shows EftEquips[i].
                    g0.setCnt(DistanceLimits.EftEquips.Count);
                    var activeArr = g0.activeArr;
                    for (int i = 0; i < activeArr.Length; i++) {
                        var dic = activeArr[i].Item2;
                        BaseUiMod.equipObj(dic, DistanceLimits.EftEquips[i], false);
                        var eName = DistanceLimits.EftEquips[i].skillData.Item1;
                        dic["text"].text.text = Lang.text(eName);
                        var isNew = NewEftEquipIdxs.Contains(i);
                        if (isNew) {
                            BaseUiMod.setTextEft(i, dic["text"].text);
                        }
                        // rectLerp receives the info object and whether this entry is new.
                        CSharpFunc.rectLerp.Invoke(Tuple.Create(dic["info"].activeGo, isNew));
                    }
                    UiEftEquips.Clear();
                    // The snapshot is filled from an array copy, so later changes to EftEquips are
                    // compared against what was drawn.
                    UiEftEquips.AddRange(DistanceLimits.EftEquips.ToArray());
                }
                return null;
            });
        }

        /// <summary>
        /// Draws the bone-pressure bar, level number and bone image; boneMax is read once when the
        /// updater is built.
        /// </summary>
        public static FSharpFunc<Unit, Unit> bonePressUpdf(Character chr) {
            var td = UiManager.OpenPannelObj("bonePress").TextByName;
            var uiBone = new FSharpRef<int>(chr.bodyStatData.BonePressCount);
            var boneMax = chr.attr(Attr.BonePressMax);
            var lvOutline = td["lv"].go.GetComponent<Outline>();
            var cd = new FSharpRef<ColdTime>(new ColdTime(Params[2]));
            var isGray = new FSharpRef<bool>(false);
            var rect = td["pressImg"].activeGo.GetComponent<RectTransform>();
            return FSharpFunc<Unit, Unit>.FromConverter(x => {
                var lv = chr.bodyStatData.ChrPlusData.BoneDamageLevel;
                var col = UiManager.c(uiColStr.boneDmgedCol(lv));
                td["lv"].text.text = lv == 0 ? "" : $"{lv}";
                lvOutline.effectColor = col;
                uiBone.contents = chr.bodyStatData.BonePressCount;
                // The bar width is (1 - rate) * 364.6. For example, 30 of 120 gives a rate of 0.25
                // and a width of about 273.4; above 0.99 the bar collapses to zero.
                var rate = Mathf.Clamp01((float)uiBone.contents / boneMax);
                if (rate > 0.99f) {
                    rect.sizeDelta = new Vector2(0f, rect.sizeDelta.y);
                }
                else {
                    rect.sizeDelta = new Vector2((1f - rate) * 364.6f, rect.sizeDelta.y);
                }
                // BonePressProtectTimer is a deadline on scaled Time.time. Until it passes, the pressure bar is
                // collapsed and the bone image and level outline alternate between red and the
                // level color every Params[2].
                if (Time.time > chr.bodyStatData.BonePressProtectTimer) {
                    // Outside the protection window the bone image takes the level color and the
                    // blink state is left as it is.
                    td["boneImg"].img.color = col;
                    return null;
                }
                rect.sizeDelta = new Vector2(0f, rect.sizeDelta.y);
                var c_ = isGray.contents ? UiManager.c("red") : col;
                td["boneImg"].img.color = c_;
                lvOutline.effectColor = c_;
                // Flipping isGray each time the cooldown ends produces the red/level-color blink
                // at the Params[2] interval.
                if (cd.contents.isOver) {
                    isGray.contents = !isGray.contents;
                    cd.contents.reset();
                }
                return null;
            });
        }

        /// <summary>
        /// Shared by the own and target HP panels; td decides which UI elements are written. The
        /// name line is built only once.
        /// </summary>
        public static FSharpFunc<Unit, Unit> hpBalUpdf(IDictionary<string, TextImg> td, Character chr) {
            var lv = chr.playerFlag ? chr.bodyStatData.ChrPlusData.Level : DistanceLimits.MapLv;
            // The level suffix (lv + 1, colored by level) appears for the player or when GameMode
            // is 1; a target with an aura gets a dot and the localized aura name.
            td["name"].text.text = Lang.text(chr.name) + (chr.playerFlag || SaveData.GameMode == 1 ? " " + UiManager.hexC(uiColStr.ColorForLevel(lv)).Invoke(UiTool.lvStr(lv + 1)) : "") + (!chr.playerFlag && OptionModule.IsSome(DistanceLimits.TarChrBuff) ? UiTool.Dot + Lang.text($"Aura_{Utils.enumStr(DistanceLimits.TarChrBuff.Value)}") : "");
            var preHp = new FSharpRef<int>(chr.bodyStatData.hp);
            var uiBal = new FSharpRef<int>(chr.bodyStatData.BalCount);
            var balMax = chr.attr(Attr.BalMax);
            // hpText is optional in the panel dictionary, so every write to it is guarded by
            // ContainsKey.
            if (td.ContainsKey("hpText")) {
                td["hpText"].text.text = UiTool.hpStrCore(true, chr.bodyStatData.hp, chr.bodyStatData.hpMax); }
            var isWhite = new FSharpRef<bool>(false);
            var colorCd = new ColdTime(Params[2]);
            var oldHpCd = new ColdTime(Params[3]);
            var oldHp = new FSharpRef<int>(chr.bodyStatData.hp);
            var oldHpShowEndTime = new FSharpRef<float>(Time.unscaledTime);
            return FSharpFunc<Unit, Unit>.FromConverter(x => {
                var cur = chr.bodyStatData.hp;
                if (cur != preHp.contents) {
                    // When HP changes, oldHp freezes at the value before the change and holds for
                    // Params[3] seconds. Further hits while oldHpCd runs keep that first value, so
                    // the trailing bar shows the whole burst.
                    if (oldHpCd.isOver) {
                        oldHp.contents = preHp.contents;
                        oldHpShowEndTime.contents = Time.unscaledTime + Params[3];
                        oldHpCd.reset();
                    }
                    preHp.contents = cur;
                    if (td.ContainsKey("hpText")) {
                        td["hpText"].text.text = UiTool.hpStrCore(true, chr.bodyStatData.hp, chr.bodyStatData.hpMax);
                    }
                }
                // After the hold time ends, oldHp eases toward the current HP through toTarValue.
                if (oldHp.contents != cur && Time.unscaledTime > oldHpShowEndTime.contents) {
                    oldHp.contents = toTarValue(oldHp.contents, cur);
                }
                uiBal.contents = toTarValue(uiBal.contents, chr.bodyStatData.BalCount);
                var rate = Mathf.Clamp01((float)uiBal.contents / balMax);
                var img = td["balImg"].img;
                // At or below 20% balance the image alternates between red and dark every
                // Params[2]; above that it stays dark.
                if (rate <= 0.2f) {
                    if (colorCd.isOver) {
                        img.color = UiManager.c(isWhite.contents ? "red" : "dark");
                        colorCd.reset();
                        isWhite.contents = !isWhite.contents;
                    }
                }
                else {
                    img.color = UiManager.c("dark");
                }
                var scale = 1f - (uiBal.contents / balMax);
                // Small remainders snap to zero, e.g. a ratio of 0.97 gives 0.03, which becomes 0.
                if (scale < 0.05f) { scale = 0f; }
                var scale0 = Mathf.Clamp01(scale);
                td["balImg"].activeGo.transform.localScale = new Vector3(scale0, 1, 1);
                // The fill bars divide by ChrPlusData.HpMaxValue, while hpText uses
                // bodyStatData.hpMax.
                td["hpImg"].img.fillAmount = (float)chr.bodyStatData.hp / (float)chr.bodyStatData.ChrPlusData.HpMaxValue;
                td["oldHpImg"].img.fillAmount = (float)oldHp.contents / (float)chr.bodyStatData.ChrPlusData.HpMaxValue;
                return null;
            });
        }

        public static FSharpFunc<Unit, Unit> comboUpdf() {
            PannelObj p = UiManager.OpenPannelObj("combo");
            var td = p.TextByName;
            td["dmgText"].text.text = Lang.text("伤害加成");
            // Holds the combo count from the previous tick so that a rise can be detected.
            FSharpRef<int> preComboCnt = new FSharpRef<int>(DistanceLimits.ComboCnt);
            return FSharpFunc<Unit, Unit>.FromConverter(x => {
                // The panel is visible only while the combo count is above zero; the circle shows
                // the remaining fraction of ComboTime.
                var show = DistanceLimits.ComboCnt > 0;
                p.TextImage.go.SetActive(show);
                if (show) {
                    td["combo"].text.text = $"{DistanceLimits.ComboCnt}";
                    td["dmgValue"].text.text = $"×{DistanceLimits.comboPower(DistanceLimits.ComboCnt).ToString("f1")}";
                    td["circle"].img.fillAmount = BtlMode.ComboTimeRem / BtlMode.ComboTime;
                }
                if (DistanceLimits.ComboCnt > preComboCnt.contents) {
                    var eft0 = td["eft0"].activeGo;
                    var eft1 = td["eft1"].activeGo;
                }
                preComboCnt.contents = DistanceLimits.ComboCnt;
                return null;
            });
        }

        public static FSharpFunc<Unit, Unit> crystalUpdf() {
            var p = UiManager.OpenPannelObj("crystal");
            var td = p.TextByName;
            var cntText = td["cnt"].text;
            // Holds the cooldown state from the previous tick so that its change to finished can
            // be detected.
            FSharpRef<bool> preIsOver = new FSharpRef<bool>(BtlMode.CrystalCd.isOver);
            return FSharpFunc<Unit, Unit>.FromConverter(x => {
                var show = BtlMode.Crystal >= BtlMode.NeedCrystal;
                cntText.color = UiManager.c(BtlMode.CrystalCd.isOver && show ? "dark" : "gray");
                var needStr = $"{BtlMode.NeedCrystal}";
                // The text reads need/have, with the needed count in red while there are fewer
                // crystals than needed.
                var preColorText = BtlMode.NeedCrystal > BtlMode.Crystal ? UiManager.hexC("red").Invoke(needStr) : needStr;
                cntText.text = $"{preColorText}/{BtlMode.Crystal}";
                // With enough crystals the fill is 1 - restTime / cd; for example, cd 10 and rest
                // 4 give 0.6. It is 0 while crystals are short.
                td["cdImg"].img.fillAmount = show ? 1f - (BtlMode.CrystalCd.restTime / BtlMode.CrystalCd.cd) : 0f;
                if (show && BtlMode.CrystalCd.isOver && !preIsOver.contents) {
                    var eft = td["eft"].activeGo;
                }
                preIsOver.contents = BtlMode.CrystalCd.isOver;
                return null;
            });
        }

        public static void stop() {
            // Reads the task stored by run(), so run() must have been called before this.
            UpdTask.flag = false;
        }

        /// <summary>
        /// The running time of this battle, in minutes and seconds.
        /// </summary>
        internal static void updTime() {
            // Battle time is cut to whole seconds before formatting.
            UiManager.OpenPannelObj("btlTime").TextImage.text.text = UiTool.secondStr((int)DistanceLimits.BtlTime);
        }

        public static void run() {
            // Both SelfChr and TarChr are read with .Value, so both must be set before run() is
            // called.
            var chr = BtlMode.SelfChr.Value;
            var g3 = UiManager.OpenPannelObj("selfHp");

            var td = g3.TextByName;
            // The own HP object is chosen by DecompValue: 100 or more picks purpleHp, otherwise
            // redHp.
            var nowHpGo = td[chr.bodyStatData.ChrPlusData.DecompValue >= 100 ? "purpleHp" : "redHp"].activeGo;

            var tar = BtlMode.TarChr.Value;
            var btlTarHp = UiManager.OpenPannelObj("tarHp").TextByName;

            var tp = bonePressUpdf(chr);
            var htlp0 = hpBalUpdf(td, chr);
            var htlp1 = hpBalUpdf(btlTarHp, tar);
            var comboUp = comboUpdf();
            var crystalUp = crystalUpdf();

            var f0 = equipSkillUpdf();
            var selfBuffUpd = buffUpdf(chr);
            var targetBuffUpd = buffUpdf(tar);

            // Runs every updater once per tick in a fixed order, ending with the target buffs,
            // whose result is returned.
            FSharpFunc<Unit, Unit> upload = FSharpFunc<Unit, Unit>.FromConverter(_ => {
                tp.Invoke(null);
                htlp0.Invoke(null);
                htlp1.Invoke(null);
                comboUp.Invoke(null);
                crystalUp.Invoke(null);
                f0.Invoke(null);
                updTime();
                selfBuffUpd.Invoke(null);
                return targetBuffUpd.Invoke(null);
            });

            // One call right away fills every panel before the task's first tick.
            upload.Invoke(null);

            // The task is stored in module data so that stop() can clear its flag.
            UpdTask = Utils.excute<Task>(Utils.task(upload));
        }
    }
}
