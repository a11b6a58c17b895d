/*
 * Shows one-time tutorial tips over the game UI and waits for a button press to dismiss them. Each
 * run method checks per-tip flags in SaveData.OtherTutDict through canTut, plus game mode or
 * prerequisite tips, then calls ready. ready darkens the screen, pauses time, takes input
 * authority and schedules a ReadyContinuation; the method then clones the UI objects to highlight
 * with ins and writes the tip text, usually built by ossTutstr. On the press, ReadyContinuation
 * closes the panels, destroys the clones, resumes time, restores input authority after a short
 * unscaled delay and calls the caller's callback. All shared state lives in
 * Bootstrap.TutorialData, reached through the static properties.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.Playables;

namespace Pumpkin {
    public static class TutPannel {
        /// <summary>
        /// Task that watches for the dismiss button; ready sets its flag to false before storing a
        /// new one, and ReadyContinuation sets it to false once the button is pressed.
        /// </summary>
        internal static Task InputTask {
            get { return Bootstrap.TutorialData.InputTask; }
            set { Bootstrap.TutorialData.InputTask = value; }
        }
        /// <summary>
        /// Task that restores InputAuthMod.NeedAuth after dismissal; ready sets its flag to false
        /// so a pending restore from an earlier tip is not left in place.
        /// </summary>
        internal static Task WaitTask {
            get { return Bootstrap.TutorialData.WaitTask; }
            set { Bootstrap.TutorialData.WaitTask = value; }
        }
        /// <summary>
        /// Clones made by ins for the current tip; ReadyContinuation destroys and clears them when
        /// its isClearGos is true, otherwise they stay listed.
        /// </summary>
        public static System.Collections.Generic.List<GameObject> Gos {
            get { return Bootstrap.TutorialData.Gos; }
        }
        /// <summary>
        /// Parent for every clone, set lazily by ins to the parent of the tutBlack panel's object,
        /// so clones sit in the same hierarchy as the dark overlay.
        /// </summary>
        public static Transform ParentTransform {
            get { return Bootstrap.TutorialData.ParentTransform; }
            set { Bootstrap.TutorialData.ParentTransform = value; }
        }
        /// <summary>
        /// NeedAuth value saved by ready before it forces 1000; RestoreAuthAction writes it back.
        /// </summary>
        public static int preAuth {
            get { return Bootstrap.TutorialData.preAuth; }
            set { Bootstrap.TutorialData.preAuth = value; }
        }
        /// <summary>
        /// Shared cooldown: reset by setTut after any tip, and checked by canTut only for tips that
        /// ask for it.
        /// </summary>
        internal static ColdTime CooldownTimer {
            get { return Bootstrap.TutorialData.CooldownTimer; }
        }
        /// <summary>
        /// Sets up the modal state for a tip. inpStr selects the dismiss button ("b" also opens the
        /// bottom button with its centre text), isClearGos decides whether clones are destroyed,
        /// closePannelStr names an extra panel to close ("" closes none), and f runs after
        /// dismissal. Callers open their own panels and clones after this returns.
        /// </summary>
        public static void ready(string inpStr, bool isClearGos, string closePannelStr, FSharpFunc<Unit, Unit> f) {
            InputTask.flag = false;
            WaitTask.flag = false;
            var blackPannel = UiManager.OpenPannelObj("tutBlack");
            // Only the "b" input gets the visible bottom button; other inputs such as "a", "x" or
            // "start" show no button here.
            if (inpStr == "b") {
                var btn = UiManager.OpenPannelObj("tutBottomBtn");
                var tb = btn.TextByName["centerBtn"];
                CSharpFunc.setCenterText.Invoke(Tuple.Create(tb.activeGo, Lang.text("返回")));
                btn.Run();
            }
            SoundEffects.playGo("pause");
            // Time counts as already stopped when the scale is under 0.1 and the TimeScale task is
            // not active; then dismissal will not resume it. E.g. scale 1.0: not stopped, stop()
            // runs now and run() runs later. Scale 0.3: not stopped and not paused here, yet run()
            // is still called on dismissal. Scale 0.05 with no task: left as is both times.
            var isStopTime = Time.timeScale < .1f && !TimeScale.ScaTask.flag;
            if (!isStopTime && Time.timeScale > .5f) TimeScale.stop();
            // NeedAuth 1000 means a tip already holds input, so preAuth is not overwritten and
            // keeps the value from before the first tip; a chain of tips therefore restores the
            // original authority.
            if (InputAuthMod.NeedAuth == 1000) WaitTask.flag = false;
            else {
                preAuth = InputAuthMod.NeedAuth;
                InputAuthMod.NeedAuth = 1000;
            }
            // The continuation keeps every argument, plus the time state worked out above, for use
            // when the button is pressed.
            InputTask = Utils.excute<Task>(Utils.task(new ReadyContinuation(isClearGos, inpStr, f, closePannelStr, isStopTime)));
        }
        /// <summary>
        /// Shows a fight tutorial page in the tut0 panel. Clones are not cleared, and tut0 is
        /// closed on dismissal. The text key and gif name share the suffix: idx 0 gives "T_" plus
        /// the enum name, idx 2 appends "2".
        /// </summary>
        public static void runInFight(FSharpFunc<Unit, Unit> f, FightTutTyp x, int idx) {
            ready("b", false, "tut0", f);
            var blackPannel = UiManager.OpenPannelObj("tutBlack");
            // Calls rectLerp on the tut0 panel's object with true before its text is filled.
            CSharpFunc.rectLerp.Invoke(Tuple.Create(UiManager.OpenPannelObj("tut0").TextImage.go, true));
            var txts = UiManager.OpenPannelObj("tut0").TextByName;
            var xs = Utils.enumStr(x) + (idx == 0 ? "" : $"{idx}");
            txts["text"].text.text = UiTool.blueStr(Lang.textNoUpper("T_" + xs));
            CSharpFunc.playGif.Invoke(xs);
        }
        /// <summary>
        /// Element tips run only outside a fight tutorial and only while the element's flag is
        /// true. The flag is cleared before ready, so the tip appears once per save.
        /// </summary>
        public static void runEle(Element x) {
            if (SaveData.FightTut == null && SaveData.ElementTutDict[x]) {
                SaveData.ElementTutDict[x] = false;
                ready("b", true, "tutMid", new EleReadyNoop());
                UiManager.OpenPannelObj("tutMid").TextByName["text"].text.text = UiTool.blueStr(Lang.textNoUpper("T_" + Utils.enumStr(x)));
            }
        }
        /// <summary>
        /// Copies a UI object onto the tutorial layer so it shows above the dark overlay at the
        /// same spot. The copy is first parented like the original and given its local position and
        /// scale. SetParent to ParentTransform then keeps world placement by default, so the clone
        /// lines up with the original on screen. The copy is recorded in Gos for later destruction.
        /// </summary>
        public static GameObject ins(GameObject go) {
            if (ParentTransform == null) ParentTransform = UiManager.OpenPannelObj("tutBlack").TextImage.go.transform.parent;
            var newGo = UnityEngine.Object.Instantiate(go);
            newGo.transform.SetParent(go.transform.parent);
            newGo.transform.localPosition = go.transform.localPosition;
            newGo.transform.localScale = go.transform.localScale;
            newGo.transform.SetParent(ParentTransform);
            Gos.Add(newGo);
            return newGo;
        }
        /// <summary>
        /// Builds a tip's text from the localization key "T_" plus the enum name, shown in blue.
        /// Some tips add values from DistanceLimits, which are joined with the tip through
        /// Lang.texts.
        /// </summary>
        public static string ossTutstr(OtherTutTyp x) {
            var subTip = UiTool.blueStr(Lang.textNoUpper($"T_{Utils.enumStr(x)}"));
            string[] items;
            // The switch is on the integer value so that 102 can share the BoneUnreset branch.
            switch ((int) x) {
                case (int) OtherTutTyp.Potion:
                    items = new[] {UiManager.hexC("blue").Invoke($"{DistanceLimits.MeatConsume}")};
                    break;
                case (int) OtherTutTyp.MonsterSkeleton: {
                    // Ratios become truncated whole percents: 0.257 gives "25%", since the int
                    // cast drops the fraction.
                    items = new[] {$"{(int) (DistanceLimits.HpRecoverAuto * 100)}%", $"{(int) (DistanceLimits.MeatHpRecoverRatio * 100)}%"};
                    break;
                }
                case (int) OtherTutTyp.BoneUnreset:
                case 102: {
                    // Four values, the second level threshold plus one, an attack bonus, the last
                    // level threshold and a chance, are each passed through ToStringFormatter and
                    // then the blue colour function.
                    items = Utils.op_BarGreaterGreater<string, string>(
                        new[] {$"{DistanceLimits.BoneDmgedLvs[1] + 1}", Lang.percent(DistanceLimits.BoneDmgedAtkAdd), $"{Utils.LastElement(DistanceLimits.BoneDmgedLvs)}", Lang.percent(DistanceLimits.BoneDeadImmChc)}
                      , new ComposedStringFunc(new ToStringFormatter(), UiManager.hexC("blue"))
                    );
                    break;
                }
                default: {
                    items = new string[0];
                    break;
                }
            }
            // Tips with no extra values return the plain blue tip string without going through
            // Lang.texts.
            if (items.Length == 0) return subTip;
            return Lang.texts.Invoke(Utils.addHead(subTip, items));
        }
        /// <summary>
        /// Returns whether a tip should show. If the flag is false the result is false. If it is
        /// true and isCd is false the result is true, and if isCd is true the result is
        /// CooldownTimer.isOver. With isSet, a true result also marks the tip seen, so callers
        /// passing false must clear the flag themselves.
        /// </summary>
        public static bool canTut(bool isCd, bool isSet, OtherTutTyp x) {
            var isTut = SaveData.OtherTutDict[x] && isCd
                ? CooldownTimer.isOver
                : SaveData.OtherTutDict[x];
            if (isTut && isSet) setTut(x);
            return isTut;
        }
        /// <summary>
        /// Marks a tip as seen and restarts the shared cooldown. Any tip shown this way therefore
        /// delays the cooldown-gated tips, BoneBreak and ComboDamage.
        /// </summary>
        public static void setTut(OtherTutTyp x) {
            SaveData.OtherTutDict[x] = false;
            CooldownTimer.reset();
        }
        /// <summary>
        /// Calls canTut with isSet false, so this method leaves the CrudChr flag unchanged. The
        /// highlighted set is two panels, the crudInfo grid and the coffin, whose first child is
        /// switched on.
        /// </summary>
        public static void runCrudChr() {
            if (canTut(false, false, OtherTutTyp.CrudChr)) {
                ready("b", true, "tutCrudChrText", new CrudChrNoop());
                Utils.iter<string>().Invoke(new CrudChrInsertEach()).Invoke(new[] {"rsc0", "frame2"});
                ins(UiManager.OpenGridObj("crudInfo").RootObject);
                var coffin = ins(UiManager.OpenPannelObj("coffin").TextImage.go);
                coffin.transform.GetChild(0).gameObject.SetActive(true);
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.CrudChr);
            }
        }
        /// <summary>
        /// Only in game mode 0. Uses input "x" with no extra panel to close. The bottomBtn2 clone
        /// is wrapped in a new PannelObj and run so it behaves as a panel.
        /// </summary>
        public static void runManageCorpse(FSharpFunc<Unit, Unit> f) {
            if (SaveData.GameMode == 0 && canTut(false, true, OtherTutTyp.ManageCorpse)) {
                ready("x", true, "", f);
                ins(UiManager.OpenGridObj("bigPhoto").RootObject);
                var ins2 = ins(UiManager.OpenPannelObj("bottomBtn2").TextImage.go);
                PannelObj.Create(ins2).Run();
            }
        }
        /// <summary>
        /// Has no flag check, so in game mode 1 it shows on every call; the tip text comes from the
        /// "D_dissolve" key rather than ossTutstr.
        /// </summary>
        public static void runAcid(FSharpFunc<Unit, Unit> f) {
            if (SaveData.GameMode == 1) {
                ready("x", true, "", f);
                var topBtn = ins(UiManager.OpenPannelObj("topBtn").TextImage.go);
                PannelObj.Create(topBtn).Run();
                UiManager.OpenPannelObj("tutMid").TextByName["text"].text.text = UiTool.blueStr(Lang.textNoUpper("D_dissolve"));
            }
        }
        /// <summary>
        /// Requires that the ManageCorpse tip has been seen. Input "a" is tested through
        /// btnDownCore with the "readyRun" tag instead of btnDown.
        /// </summary>
        public static void runSelChr(FSharpFunc<Unit, Unit> f) {
            if (SaveData.GameMode == 0 && !SaveData.OtherTutDict[OtherTutTyp.ManageCorpse] && canTut(false, true, OtherTutTyp.SelChr)) {
                ready("a", true, "tutSelChrText", f);
                ins(UiManager.OpenGridObj("bigPhoto").RootObject);
                var ins2 = ins(UiManager.OpenPannelObj("bottomBtn").TextImage.go);
                PannelObj.Create(ins2).Run();
                UiManager.OpenPannelObj("tutSelChrText").TextImage.text.text = ossTutstr(OtherTutTyp.SelChr);
            }
        }
        /// <summary>
        /// Highlights five panels in the listed order, each cloned through PotionInsertEach.
        /// </summary>
        public static void runPotion() {
            if (canTut(false, true, OtherTutTyp.Potion)) {
                ready("b", true, "tutCrudChrText", new PotionNoop());
                Utils.iter<string>().Invoke(new PotionInsertEach()).Invoke(new[] {"frame", "frameLine", "frameLineText", "decomp", "rsc0"});
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.Potion);
            }
        }
        /// <summary>
        /// Shown only after the FstBattle tip has been seen.
        /// </summary>
        public static void runEquip() {
            if (!SaveData.OtherTutDict[OtherTutTyp.FstBattle] && canTut(false, true, OtherTutTyp.Equip)) {
                ready("b", true, "tutCrudChrText", new EquipNoop());
                ins(UiManager.OpenPannelObj("frame").TextImage.go);
                ins(UiManager.OpenGridObj("equip").RootObject);
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.Equip);
            }
        }
        /// <summary>
        /// Highlights five panels in the listed order, each cloned through RepairBoneInsertEach.
        /// </summary>
        public static void runRepairBone() {
            if (canTut(false, true, OtherTutTyp.RepairBone)) {
                ready("b", true, "tutCrudChrText", new RepairBoneNoop());
                Utils.iter<string>().Invoke(new RepairBoneInsertEach()).Invoke(new[] {"frame", "frameLine", "frameLineText", "bone", "rsc0"});
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.RepairBone);
            }
        }
        /// <summary>
        /// Highlights the fillMeat and rsc0 panels.
        /// </summary>
        public static void runFillMeat() {
            if (canTut(false, true, OtherTutTyp.FillMeat)) {
                ready("b", true, "tutCrudChrText", new FillMeatNoop());
                Utils.iter<string>().Invoke(new FillMeatInsertEach()).Invoke(new[] {"fillMeat", "rsc0"});
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.FillMeat);
            }
        }
        /// <summary>
        /// Highlights the boneTransform and frame panels.
        /// </summary>
        public static void runSkeleton() {
            if (canTut(false, true, OtherTutTyp.Skeleton)) {
                ready("b", true, "tutCrudChrText", new SkeletonNoop());
                Utils.iter<string>().Invoke(new SkeletonInsertEach()).Invoke(new[] {"boneTransform", "frame"});
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.Skeleton);
            }
        }
        /// <summary>
        /// Needs no clones; the text goes into the tutBone panel, which is closed on dismissal.
        /// </summary>
        public static void runBone() {
            if (canTut(false, true, OtherTutTyp.Bone)) {
                ready("b", true, "tutBone", new BoneNoop());
                UiManager.OpenPannelObj("tutBone").TextByName["text"].text.text = ossTutstr(OtherTutTyp.Bone);
            }
        }
        /// <summary>
        /// Highlights only the blink panel.
        /// </summary>
        public static void runReadBook() {
            if (canTut(false, true, OtherTutTyp.ReadBook)) {
                ready("b", true, "tutReadBookText", new ReadBookNoop());
                ins(UiManager.OpenPannelObj("blink").TextImage.go);
                UiManager.OpenPannelObj("tutReadBookText").TextImage.text.text = ossTutstr(OtherTutTyp.ReadBook);
            }
        }
        /// <summary>
        /// The only tip besides ComboDamage gated by the shared cooldown; it shows when the flag is
        /// set and CooldownTimer.isOver.
        /// </summary>
        internal static void runBoneBreak() {
            if (canTut(true, true, OtherTutTyp.BoneBreak)) {
                ready("b", true, "tutBoneBreakText", new BoneBreakNoop());
                ins(UiManager.OpenPannelObj("bonePress").TextImage.go);
                UiManager.OpenPannelObj("tutBoneBreakText").TextImage.text.text = ossTutstr(OtherTutTyp.BoneBreak);
            }
        }
        /// <summary>
        /// Shown only outside a fight tutorial. Both HP panels are cloned and, in each clone, every
        /// direct child except one named "bal" is hidden.
        /// </summary>
        internal static void runFaint() {
            if (SaveData.FightTut == null && canTut(false, true, OtherTutTyp.Faint)) {
                ready("b", true, "tutMid", new FaintNoop());
                var selfHp = UiManager.OpenPannelObj("selfHp");
                var tarHp = UiManager.OpenPannelObj("tarHp");
                var selfMask = ins(selfHp.TextImage.go);
                var tarMask = ins(tarHp.TextImage.go);
                Utils.iter<Transform>().Invoke(new FaintHideNonBalA()).Invoke(Utils.children(selfMask.transform));
                Utils.iter<Transform>().Invoke(new FaintHideNonBalB()).Invoke(Utils.children(tarMask.transform));
                UiManager.OpenPannelObj("tutMid").TextByName["text"].text.text = ossTutstr(OtherTutTyp.Faint);
            }
        }
        /// <summary>
        /// Same layout as runFaint with its own flag and text.
        /// </summary>
        internal static void runAwake() {
            if (SaveData.FightTut == null && canTut(false, true, OtherTutTyp.Awake)) {
                ready("b", true, "tutMid", new AwakeNoop());
                var selfHp = UiManager.OpenPannelObj("selfHp");
                var tarHp = UiManager.OpenPannelObj("tarHp");
                var selfMask = ins(selfHp.TextImage.go);
                var tarMask = ins(tarHp.TextImage.go);
                Utils.iter<Transform>().Invoke(new AwakeHideNonBalA()).Invoke(Utils.children(selfMask.transform));
                Utils.iter<Transform>().Invoke(new AwakeHideNonBalB()).Invoke(Utils.children(tarMask.transform));
                UiManager.OpenPannelObj("tutMid").TextByName["text"].text.text = ossTutstr(OtherTutTyp.Awake);
            }
        }
        /// <summary>
        /// Cooldown-gated and outside fight tutorials only. The bottom button and input icons that
        /// ready opens are closed at once, so no bottom button shows during this tip.
        /// </summary>
        internal static void runComboDamage() {
            if (SaveData.FightTut == null && canTut(true, true, OtherTutTyp.ComboDamage)) {
                ready("b", true, "tutComboDmgText", new ComboDamageNoop());
                UiManager.closePannel("tutBottomBtn");
                UiManager.closeInputIcon3();
                ins(UiManager.OpenPannelObj("combo").TextImage.go);
                UiManager.OpenPannelObj("tutComboDmgText").TextImage.text.text = ossTutstr(OtherTutTyp.ComboDamage);
            }
        }
        /// <summary>
        /// Clones the atk grid and keeps only the child whose index equals DistanceLimits.AtkCnt;
        /// with AtkCnt 3, only child 3 stays visible.
        /// </summary>
        public static void runInpireAtk() {
            if (canTut(false, true, OtherTutTyp.InpireAtk)) {
                ready("b", true, "tutCrudChrText", new InpireAtkNoop());
                var atk = ins(UiManager.OpenGridObj("atk").RootObject);
                Utils.iteri<Transform>().Invoke(new AtkEqualsActivate()).Invoke(Utils.children(atk.transform));
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.InpireAtk);
            }
        }
        /// <summary>
        /// Needs the FstBattle tip seen; shows atk children with index below AtkCnt, so AtkCnt 3
        /// leaves children 0 to 2.
        /// </summary>
        public static void runAtk() {
            if (!SaveData.OtherTutDict[OtherTutTyp.FstBattle] && canTut(false, true, OtherTutTyp.Atk)) {
                ready("b", true, "tutCrudChrText", new AtkNoop());
                var atk = ins(UiManager.OpenGridObj("atk").RootObject);
                Utils.iteri<Transform>().Invoke(new AtkLessActivate()).Invoke(Utils.children(atk.transform));
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.Atk);
            }
        }
        /// <summary>
        /// Shows atk children with index above AtkCnt, so AtkCnt 3 leaves child 4 onward.
        /// </summary>
        public static void runSoulAtk() {
            if (canTut(false, true, OtherTutTyp.SoulAtk)) {
                ready("b", true, "tutCrudChrText", new SoulAtkNoop());
                var atk = ins(UiManager.OpenGridObj("atk").RootObject);
                Utils.iteri<Transform>().Invoke(new SoulAtkGreaterActivate()).Invoke(Utils.children(atk.transform));
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.SoulAtk);
            }
        }
        /// <summary>
        /// Highlights the middleItemsBig grid.
        /// </summary>
        public static void runFountain() {
            if (canTut(false, true, OtherTutTyp.Fountain)) {
                ready("b", true, "tutCrudChrText", new FountainNoop());
                ins(UiManager.OpenGridObj("middleItemsBig").RootObject);
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.Fountain);
            }
        }
        public static void runLevel() {
            // In GameMode 0 the DefeatMode tip must already be seen. Otherwise no earlier tip is
            // required. Either way, the Level flag is the one checked and set.
            var dit = SaveData.GameMode == 0 ? OtherTutTyp.DefeatMode : OtherTutTyp.Level;
            if ((SaveData.GameMode != 0 || !SaveData.OtherTutDict[dit]) && canTut(false, true, OtherTutTyp.Level)) {
                ready("b", true, "", new LevelNoop());
                // The highlight is a clone of the first entry of the account grid. Its first child
                // is stretched to 1196 high, and its hidden "_tutLv" child is switched on to carry
                // the text.
                var te2 = ins(UiManager.OpenGridObj("account").Entries[0].Item1.go);
                var c  = te2.transform.GetChild(0).GetComponent<RectTransform>();
                c.sizeDelta = new Vector2(c.sizeDelta.x, 1196f);
                var address = te2.transform.Find("_tutLv");
                address.gameObject.SetActive(true);
                address.GetComponent<UnityEngine.UI.Text>().text = ossTutstr(OtherTutTyp.Level);
            }
        }
        public static void runTowerExp() {
            // Only in game mode 1 and only after the TowerDecay tip has been seen.
            if (SaveData.GameMode == 1 && !SaveData.OtherTutDict[OtherTutTyp.TowerDecay] && canTut(false, true, OtherTutTyp.TowerExp)) {
                ready("b", true, "", new TowerExpNoop());
                var te2 = ins(UiManager.OpenGridObj("account").Entries[0].Item1.go);
                var c  = te2.transform.GetChild(0).GetComponent<RectTransform>();
                c.sizeDelta = new Vector2(c.sizeDelta.x, 1196f);
                var address = te2.transform.Find("_tutLv");
                address.gameObject.SetActive(true);
                address.GetComponent<UnityEngine.UI.Text>().text = ossTutstr(OtherTutTyp.TowerExp);
            }
        }
        public static void runAreaLevel() {
            // Only in game mode 0 and only after the Level tip has been seen.
            if (SaveData.GameMode == 0 && !SaveData.OtherTutDict[OtherTutTyp.Level] && canTut(false, true, OtherTutTyp.AreaLevel)) {
                ready("b", true, "", new AreaLevelNoop());
                var te2 = ins(UiManager.OpenGridObj("account").Entries[0].Item1.go);
                var c  = te2.transform.GetChild(0).GetComponent<RectTransform>();
                c.sizeDelta = new Vector2(c.sizeDelta.x, 1196f);
                var address = te2.transform.Find("_tutLv");
                address.gameObject.SetActive(true);
                address.GetComponent<UnityEngine.UI.Text>().text = ossTutstr(OtherTutTyp.AreaLevel);
            }
        }
        public static void runDecay() {
            // Unlike the other account tips, the entry is not resized and the text goes into
            // "_tutDecay".
            if (!SaveData.OtherTutDict[OtherTutTyp.FstBattle] && canTut(false, true, OtherTutTyp.Decay)) {
                ready("b", true, "", new DecayNoop());
                var te2 = ins(UiManager.OpenGridObj("account").Entries[0].Item1.go);
                var address = te2.transform.Find("_tutDecay");
                address.gameObject.SetActive(true);
                address.GetComponent<UnityEngine.UI.Text>().text = ossTutstr(OtherTutTyp.Decay);
            }
        }
        public static void runTowerDecay() {
            // Uses the enlarged account entry as the Level tips do, but writes into "_tutDecay".
            if (canTut(false, true, OtherTutTyp.TowerDecay)) {
                ready("b", true, "", new TowerDecayNoop());
                var te2 = ins(UiManager.OpenGridObj("account").Entries[0].Item1.go);
                var c  = te2.transform.GetChild(0).GetComponent<RectTransform>();
                c.sizeDelta = new Vector2(c.sizeDelta.x, 1196f);
                var address = te2.transform.Find("_tutDecay");
                address.gameObject.SetActive(true);
                address.GetComponent<UnityEngine.UI.Text>().text = ossTutstr(OtherTutTyp.TowerDecay);
            }
        }
        public static void runHP() {
            // Shown only after the Level tip has been seen.
            if (!SaveData.OtherTutDict[OtherTutTyp.Level] && canTut(false, true, OtherTutTyp.HP)) {
                ready("b", true, "", new HpNoop());
                var te2 = ins(UiManager.OpenGridObj("account").Entries[0].Item1.go);
                var c  = te2.transform.GetChild(0).GetComponent<RectTransform>();
                c.sizeDelta = new Vector2(c.sizeDelta.x, 1196f);
                var address = te2.transform.Find("_tutLv");
                address.gameObject.SetActive(true);
                address.GetComponent<UnityEngine.UI.Text>().text = ossTutstr(OtherTutTyp.HP);
            }
        }
        /// <summary>
        /// The text is built directly from two localization keys, the second in blue, instead of
        /// through ossTutstr.
        /// </summary>
        public static void runBloodActive() {
            if (canTut(false, true, OtherTutTyp.BloodActive)) {
                ready("b", true, "tutMid", new BloodActiveNoop());
                UiManager.OpenPannelObj("tutMid").TextByName["text"].text.text = Lang.texts.Invoke(new[] {
                    Lang.textNoUpper("解锁肉体活性")
                  , UiManager.hexC("blue").Invoke(Lang.text("肉体活性"))
                });
            }
        }
        /// <summary>
        /// Holds the delayed check scheduled by runTeleport or runMagicDef; whichever ran last
        /// replaces the stored task.
        /// </summary>
        internal static Task TutWaitTask {
            get { return Bootstrap.TutorialData.TutWaitTask; }
            set { Bootstrap.TutorialData.TutWaitTask = value; }
        }
        /// <summary>
        /// Only in game mode 0, while the Teleport flag is set and outside fight tutorials. The
        /// flag is not cleared here, so the check can be scheduled again on later calls until the
        /// tip actually shows.
        /// </summary>
        public static void runTeleport(FSharpFunc<Unit, Unit> f) {
            if (SaveData.GameMode != 0 || !canTut(false, false, OtherTutTyp.Teleport) || SaveData.FightTut != null) return;
            var room = SaveData.curRoomObj();
            if (room.IsRoomBattle) {
                var room0 = (RoomObj.RoomBattle) room;
                // Sums HpValue over SaveData.btlChrs(); values 40 and 50 give 90, under 100, so
                // the check is scheduled one second later. Rooms that are not battle rooms
                // schedule nothing.
                if (Utils.op_BarGreaterGreater<ChrPlus, int>(SaveData.btlChrs(), new ChrDicSelector()).Sum() < 100) {
                    TutWaitTask = Utils.excute<Task>(Utils.waitTask(1f, new TeleportCheckAction(f)));
                }
            }
        }
        public static void runMagicDef() {
            // Only considered on room 0 of a map whose mapName is "library". The flag is cleared
            // later, when the delayed check actually shows the tip.
            if (canTut(false, false, OtherTutTyp.MagicDef) && SaveData.FightTut == null && SaveData.Maps[SaveData.MapIdx].mapName == "library" && SaveData.RoomIdx == 0) {
                // The one-second wait comes from Utils.waitTask; MagicDefCheckAction then
                // re-checks the game state before showing anything.
                TutWaitTask = Utils.excute<Task>(Utils.waitTask(1f, new MagicDefCheckAction()));
            }
        }
        /// <summary>
        /// Highlights the bloodItems grid.
        /// </summary>
        public static void runBlood() {
            if (canTut(false, true, OtherTutTyp.Blood)) {
                ready("b", true, "tutBloodText", new BloodNoop());
                ins(UiManager.OpenGridObj("bloodItems").RootObject);
                UiManager.OpenPannelObj("tutBloodText").TextImage.text.text = ossTutstr(OtherTutTyp.Blood);
            }
        }
        /// <summary>
        /// The gift flag clone's height is set to 600 after the grids are cloned.
        /// </summary>
        public static void runBoneMemory() {
            if (canTut(false, true, OtherTutTyp.BoneMemory)) {
                ready("b", true, "tutBoneMemoryText", new BoneMemoryNoop());
                ins(UiManager.OpenGridObj("mainItems").RootObject);
                var flagGray = ins(UiManager.OpenPannelObj("giftFlagGray").TextImage.go);
                ins(UiManager.OpenGridObj("gift").RootObject);
                var flagRect = flagGray.GetComponent<RectTransform>();
                flagRect.sizeDelta = new Vector2(flagRect.sizeDelta.x, 600f);
                UiManager.OpenPannelObj("tutBoneMemoryText").TextImage.text.text = ossTutstr(OtherTutTyp.BoneMemory);
            }
        }
        /// <summary>
        /// Uses the shared tutCrudChrText panel and the BoneMemory text key, the same text
        /// runBoneMemory shows.
        /// </summary>
        public static void runBoneMemory2() {
            if (canTut(false, true, OtherTutTyp.BoneMemory2)) {
                ready("b", true, "tutCrudChrText", new BoneMemory2Noop());
                var frame = ins(UiManager.OpenPannelObj("frame").TextImage.go);
                var middleText = ins(UiManager.OpenPannelObj("middleText").TextImage.go);
                var flagGray = ins(UiManager.OpenPannelObj("giftFlagGray").TextImage.go);
                ins(UiManager.OpenGridObj("gift").RootObject);
                var flagRect = flagGray.GetComponent<RectTransform>();
                flagRect.sizeDelta = new Vector2(flagRect.sizeDelta.x, 600f);
                UiManager.OpenPannelObj("tutCrudChrText").TextImage.text.text = ossTutstr(OtherTutTyp.BoneMemory);
            }
        }
        /// <summary>
        /// Unconditional and not tied to any flag, so it shows each time it is called.
        /// </summary>
        public static void runEaEnd() {
            ready("b", true, "tutMid", new EaEndNoop());
            UiManager.OpenPannelObj("tutMid").TextByName["text"].text.text = Lang.textNoUpper("挑战模式eaEnd");
        }
        /// <summary>
        /// Unconditional; str is shown as given, with no localization or colour.
        /// </summary>
        public static void runMapAlert(string str) {
            ready("b", true, "tutMid", new MapAlertNoop());
            UiManager.OpenPannelObj("tutMid").TextByName["text"].text.text = str;
        }
        public static void runTowerEquipment() {
            if (canTut(false, true, OtherTutTyp.TowerEquipment)) {
                ready("b", true, "tutMid", new TowerEquipmentNoop());
                UiManager.OpenPannelObj("tutMid").TextByName["text"].text.text = ossTutstr(OtherTutTyp.TowerEquipment);
            }
        }
        /// <summary>
        /// Unconditional; the backOssuaryInfo panel is closed when the tip is dismissed.
        /// </summary>
        public static void runUseDemonAltar() {
            ready("b", true, "backOssuaryInfo", new UseDemonAltarNoop());
            var info = UiManager.OpenPannelObj("backOssuaryInfo");
            info.TextByName["text"].text.text = UiTool.blueStr(Lang.textNoUpper("使用恶魔祭坛"));
            var unused0 = info.TextByName["useDemonAltar"].activeGo;
        }
        /// <summary>
        /// Unconditional, same panel and flow as runUseDemonAltar with a different text key.
        /// </summary>
        public static void runUnlockTowerMode() {
            ready("b", true, "backOssuaryInfo", new UnlockTowerModeNoop());
            var info = UiManager.OpenPannelObj("backOssuaryInfo");
            info.TextByName["text"].text.text = UiTool.blueStr(Lang.textNoUpper("挑战模式已解锁"));
            var unused0 = info.TextByName["unlockChallengeMode"].activeGo;
        }

        /// <summary>
        /// Writes preAuth back into InputAuthMod.NeedAuth. It is scheduled with an unscaled wait,
        /// so it still runs when time stays stopped after a tip.
        /// </summary>
        internal sealed class RestoreAuthAction : FSharpFunc<Unit, Unit> {
            internal RestoreAuthAction() { }
            public override Unit Invoke(Unit unitVar0) {
                InputAuthMod.NeedAuth = preAuth;
                return null;
            }
        }
        /// <summary>
        /// Destroys the clone at index i. Unity destroys objects later in the frame and the list is
        /// not changed, so indices stay valid during the loop. The caller clears the list
        /// afterwards.
        /// </summary>
        internal sealed class DestroyGoAt : FSharpFunc<int, Unit> {
            internal DestroyGoAt() { }
            public override Unit Invoke(int i) {
                UnityEngine.Object.Destroy(Gos[i]);
                return null;
            }
        }
        /// <summary>
        /// Created by ready and stored in InputTask. Each call first checks the chosen button; only
        /// a press leads to the teardown and the callback.
        /// </summary>
        internal sealed class ReadyContinuation : FSharpFunc<Unit, Unit> {
            public bool isClearGos;
            public string inpStr;
            public FSharpFunc<Unit, Unit> OnDone;
            public string closePannelStr;
            public bool isStopTime;
            internal ReadyContinuation(bool isClearGos, string inpStr, FSharpFunc<Unit, Unit> f, string closePannelStr, bool isStopTime) {
                this.isClearGos = isClearGos;
                this.inpStr = inpStr;
                OnDone = f;
                this.closePannelStr = closePannelStr;
                this.isStopTime = isStopTime;
            }
            public override Unit Invoke(Unit unitVar0) {
                // Input "a" goes through btnDownCore with the "readyRun" tag; every other input
                // string uses btnDown.
                var pressed = inpStr == "a"
                    ? InputResponse.btnDownCore(inpStr, "readyRun")
                    : InputResponse.btnDown(inpStr);
                // Without a press nothing else happens and the panels stay open.
                if (!pressed) return null;
                InputTask.flag = false;
                // NeedAuth stays at 1000 for another 0.1 unscaled seconds before RestoreAuthAction
                // puts preAuth back.
                WaitTask = Utils.excute<Task>(Utils.unScaledWaitTask(.1f, new RestoreAuthAction()));
                // Time resumes only if ready did not find it already stopped.
                if (!isStopTime) TimeScale.run();
                UiManager.closePannel("tutBlack");
                UiManager.closePannel("tutBottomBtn");
                UiManager.closeInputIcon3();
                // An empty closePannelStr skips the extra close, as used by tips that write into
                // cloned objects instead of a text panel.
                if (closePannelStr != "") UiManager.closePannel(closePannelStr);
                if (isClearGos) {
                    // Gos.Count is read once, so the destroy loop covers every clone before the
                    // list is emptied.
                    Utils.forDo(Gos.Count, new DestroyGoAt());
                    Gos.Clear();
                }
                // The caller's callback runs last, after the overlay and clones are gone and time
                // is resumed.
                return OnDone.Invoke(null);
            }
        }
        /// <summary>
        /// Completion callback with no effect of its own: it hands its argument to Utils.empf and
        /// returns null. The other classes named with Noop follow the same pattern for their tips.
        /// </summary>
        internal sealed class EleReadyNoop : FSharpFunc<Unit, Unit> {
            internal EleReadyNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Closure that runs the element tip for a fixed element.
        /// </summary>
        internal sealed class EleTutAction : FSharpFunc<Unit, Unit> {
            public Element x;
            internal EleTutAction(Element x) {
                this.x = x;
            }
            public override Unit Invoke(Unit unitVar0) {
                runEle(x);
                return null;
            }
        }
        /// <summary>
        /// Stores an EleTutAction for the given element in ChrTutPannelFunc.EleDict, replacing any
        /// earlier entry for that key.
        /// </summary>
        internal sealed class ElementTutorialHandler : FSharpFunc<Element, Unit> {
            internal ElementTutorialHandler() { }
            public override Unit Invoke(Element x) {
                ChrTutPannelFunc.EleDict[x] = new EleTutAction(x);
                return null;
            }
        }
        /// <summary>
        /// Turns null into an empty string and returns other strings unchanged, so the colour
        /// function always receives a string.
        /// </summary>
        internal sealed class ToStringFormatter : FSharpFunc<string, string> {
            internal ToStringFormatter() { }
            public override string Invoke(string value) {
                return value == null ? "" : value.ToString();
            }
        }
        /// <summary>
        /// Applies func1 and then func2: with ToStringFormatter and the blue colour function, "3"
        /// is first passed through unchanged and then coloured.
        /// </summary>
        internal sealed class ComposedStringFunc : FSharpFunc<string, string> {
            public FSharpFunc<string, string> func1;
            public FSharpFunc<string, string> func2;
            internal ComposedStringFunc(FSharpFunc<string, string> func1, FSharpFunc<string, string> func2) {
                this.func1 = func1;
                this.func2 = func2;
            }
            public override string Invoke(string x) {
                return func2.Invoke(func1.Invoke(x));
            }
        }
        internal sealed class CrudChrNoop : FSharpFunc<Unit, Unit> {
            internal CrudChrNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Clones the panel with the given name through ins, so it joins Gos and is removed with
        /// the tip.
        /// </summary>
        internal sealed class CrudChrInsertEach : FSharpFunc<string, Unit> {
            internal CrudChrInsertEach() { }
            public override Unit Invoke(string x) {
                ins(UiManager.OpenPannelObj(x).TextImage.go);
                return null;
            }
        }
        internal sealed class PotionNoop : FSharpFunc<Unit, Unit> {
            internal PotionNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Clones one named panel for the Potion tip.
        /// </summary>
        internal sealed class PotionInsertEach : FSharpFunc<string, Unit> {
            internal PotionInsertEach() { }
            public override Unit Invoke(string x) {
                ins(UiManager.OpenPannelObj(x).TextImage.go);
                return null;
            }
        }
        internal sealed class EquipNoop : FSharpFunc<Unit, Unit> {
            internal EquipNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class RepairBoneNoop : FSharpFunc<Unit, Unit> {
            internal RepairBoneNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Clones one named panel for the RepairBone tip.
        /// </summary>
        internal sealed class RepairBoneInsertEach : FSharpFunc<string, Unit> {
            internal RepairBoneInsertEach() { }
            public override Unit Invoke(string x) {
                ins(UiManager.OpenPannelObj(x).TextImage.go);
                return null;
            }
        }
        internal sealed class FillMeatNoop : FSharpFunc<Unit, Unit> {
            internal FillMeatNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Clones one named panel for the FillMeat tip.
        /// </summary>
        internal sealed class FillMeatInsertEach : FSharpFunc<string, Unit> {
            internal FillMeatInsertEach() { }
            public override Unit Invoke(string x) {
                ins(UiManager.OpenPannelObj(x).TextImage.go);
                return null;
            }
        }
        internal sealed class SkeletonNoop : FSharpFunc<Unit, Unit> {
            internal SkeletonNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Clones one named panel for the Skeleton tip.
        /// </summary>
        internal sealed class SkeletonInsertEach : FSharpFunc<string, Unit> {
            internal SkeletonInsertEach() { }
            public override Unit Invoke(string x) {
                ins(UiManager.OpenPannelObj(x).TextImage.go);
                return null;
            }
        }
        internal sealed class BoneNoop : FSharpFunc<Unit, Unit> {
            internal BoneNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class ReadBookNoop : FSharpFunc<Unit, Unit> {
            internal ReadBookNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class BoneBreakNoop : FSharpFunc<Unit, Unit> {
            internal BoneBreakNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Wraps runBoneBreak as an F# function so it can be passed as a callback; it still goes
        /// through the flag and cooldown checks.
        /// </summary>
        internal sealed class BoneBreakTutorialHandler : FSharpFunc<Unit, Unit> {
            internal BoneBreakTutorialHandler() { }
            public override Unit Invoke(Unit a) {
                runBoneBreak();
                return null;
            }
        }
        internal sealed class FaintNoop : FSharpFunc<Unit, Unit> {
            internal FaintNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Keeps a child visible only if its name is exactly "bal"; every other child is
        /// deactivated.
        /// </summary>
        internal sealed class FaintHideNonBalA : FSharpFunc<Transform, Unit> {
            internal FaintHideNonBalA() { }
            public override Unit Invoke(Transform x) {
                x.gameObject.SetActive(x.name == "bal");
                return null;
            }
        }
        internal sealed class FaintHideNonBalB : FSharpFunc<Transform, Unit> {
            internal FaintHideNonBalB() { }
            public override Unit Invoke(Transform x) {
                x.gameObject.SetActive(x.name == "bal");
                return null;
            }
        }
        /// <summary>
        /// Wraps runFaint as an F# function so it can be passed as a callback.
        /// </summary>
        internal sealed class FaintTutorialHandler : FSharpFunc<Unit, Unit> {
            internal FaintTutorialHandler() { }
            public override Unit Invoke(Unit a) {
                runFaint();
                return null;
            }
        }
        internal sealed class AwakeNoop : FSharpFunc<Unit, Unit> {
            internal AwakeNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Same "bal"-only filter, used on the player HP clone in runAwake.
        /// </summary>
        internal sealed class AwakeHideNonBalA : FSharpFunc<Transform, Unit> {
            internal AwakeHideNonBalA() { }
            public override Unit Invoke(Transform x) {
                x.gameObject.SetActive(x.name == "bal");
                return null;
            }
        }
        internal sealed class AwakeHideNonBalB : FSharpFunc<Transform, Unit> {
            internal AwakeHideNonBalB() { }
            public override Unit Invoke(Transform x) {
                x.gameObject.SetActive(x.name == "bal");
                return null;
            }
        }
        /// <summary>
        /// Wraps runAwake as an F# function so it can be passed as a callback.
        /// </summary>
        internal sealed class AwakeTutorialHandler : FSharpFunc<Unit, Unit> {
            internal AwakeTutorialHandler() { }
            public override Unit Invoke(Unit a) {
                runAwake();
                return null;
            }
        }
        internal sealed class ComboDamageNoop : FSharpFunc<Unit, Unit> {
            internal ComboDamageNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Wraps runComboDamage as an F# function so it can be passed as a callback.
        /// </summary>
        internal sealed class ComboDamageTutorialHandler : FSharpFunc<Unit, Unit> {
            internal ComboDamageTutorialHandler() { }
            public override Unit Invoke(Unit a) {
                runComboDamage();
                return null;
            }
        }
        internal sealed class InpireAtkNoop : FSharpFunc<Unit, Unit> {
            internal InpireAtkNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Takes a child index and the child; visible only when the index equals
        /// DistanceLimits.AtkCnt.
        /// </summary>
        internal sealed class AtkEqualsActivate : OptimizedClosures.FSharpFunc<int, Transform, Unit> {
            internal AtkEqualsActivate() { }
            public override Unit Invoke(int i, Transform x) {
                x.gameObject.SetActive(i == DistanceLimits.AtkCnt);
                return null;
            }
        }
        internal sealed class AtkNoop : FSharpFunc<Unit, Unit> {
            internal AtkNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Visible only when the index is below DistanceLimits.AtkCnt.
        /// </summary>
        internal sealed class AtkLessActivate : OptimizedClosures.FSharpFunc<int, Transform, Unit> {
            internal AtkLessActivate() { }
            public override Unit Invoke(int i, Transform x) {
                x.gameObject.SetActive(i < DistanceLimits.AtkCnt);
                return null;
            }
        }
        internal sealed class SoulAtkNoop : FSharpFunc<Unit, Unit> {
            internal SoulAtkNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Visible only when the index is above DistanceLimits.AtkCnt.
        /// </summary>
        internal sealed class SoulAtkGreaterActivate : OptimizedClosures.FSharpFunc<int, Transform, Unit> {
            internal SoulAtkGreaterActivate() { }
            public override Unit Invoke(int i, Transform x) {
                x.gameObject.SetActive(i > DistanceLimits.AtkCnt);
                return null;
            }
        }
        internal sealed class FountainNoop : FSharpFunc<Unit, Unit> {
            internal FountainNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class LevelNoop : FSharpFunc<Unit, Unit> {
            internal LevelNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class TowerExpNoop : FSharpFunc<Unit, Unit> {
            internal TowerExpNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class AreaLevelNoop : FSharpFunc<Unit, Unit> {
            internal AreaLevelNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class DecayNoop : FSharpFunc<Unit, Unit> {
            internal DecayNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class TowerDecayNoop : FSharpFunc<Unit, Unit> {
            internal TowerDecayNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class HpNoop : FSharpFunc<Unit, Unit> {
            internal HpNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class BloodActiveNoop : FSharpFunc<Unit, Unit> {
            internal BloodActiveNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Projects a battle character to its HpValue for the sum in runTeleport.
        /// </summary>
        internal sealed class ChrDicSelector : FSharpFunc<ChrPlus, int> {
            internal ChrDicSelector() { }
            public override int Invoke(ChrPlus x) {
                return x.HpValue;
            }
        }
        /// <summary>
        /// Runs after the one-second wait. It shows the tip only during exploration, with NeedAuth
        /// 0, timeScale above 0.9 and the camera not gray or black. Otherwise it does nothing and
        /// the Teleport flag stays set.
        /// </summary>
        internal sealed class TeleportCheckAction : FSharpFunc<Unit, Unit> {
            public FSharpFunc<Unit, Unit> OnDone;
            internal TeleportCheckAction(FSharpFunc<Unit, Unit> f) {
                OnDone = f;
            }
            public override Unit Invoke(Unit unitVar0) {
                if (BtlFlow.Step == StepIdx.Exploration && InputAuthMod.NeedAuth == 0 && Time.timeScale > .9f && !CamPaint.IsGrayOrBlack) {
                    // The flag is cleared here, just before showing, because runTeleport checked
                    // it without setting it.
                    SaveData.OtherTutDict[OtherTutTyp.Teleport] = false;
                    // Dismissal uses the "start" input and hands on the callback given to
                    // runTeleport.
                    ready("start", true, "tutTeleport", OnDone);
                    var type0 = UiManager.OpenPannelObj("tutTeleport");
                    type0.TextByName["text"].text.text = ossTutstr(OtherTutTyp.Teleport);
                    type0.Run();
                }
                return null;
            }
        }
        internal sealed class MagicDefNoop : FSharpFunc<Unit, Unit> {
            internal MagicDefNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Same gating as TeleportCheckAction. If it fails, the MagicDef flag stays set and a later
        /// runMagicDef can schedule another check.
        /// </summary>
        internal sealed class MagicDefCheckAction : FSharpFunc<Unit, Unit> {
            internal MagicDefCheckAction() { }
            public override Unit Invoke(Unit unitVar0) {
                if (BtlFlow.Step == StepIdx.Exploration && InputAuthMod.NeedAuth == 0 && Time.timeScale > .9f && !CamPaint.IsGrayOrBlack) {
                    SaveData.OtherTutDict[OtherTutTyp.MagicDef] = false;
                    // Dismissal uses "b" and a callback with no effect, unlike the teleport check,
                    // which forwards its caller's callback.
                    ready("b", true, "tutMid", new MagicDefNoop());
                    var type0 = UiManager.OpenPannelObj("tutMid");
                    type0.TextByName["text"].text.text = ossTutstr(OtherTutTyp.MagicDef);
                    type0.Run();
                }
                return null;
            }
        }
        internal sealed class BloodNoop : FSharpFunc<Unit, Unit> {
            internal BloodNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class BoneMemoryNoop : FSharpFunc<Unit, Unit> {
            internal BoneMemoryNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class BoneMemory2Noop : FSharpFunc<Unit, Unit> {
            internal BoneMemory2Noop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class EaEndNoop : FSharpFunc<Unit, Unit> {
            internal EaEndNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class MapAlertNoop : FSharpFunc<Unit, Unit> {
            internal MapAlertNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class TowerEquipmentNoop : FSharpFunc<Unit, Unit> {
            internal TowerEquipmentNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        internal sealed class UseDemonAltarNoop : FSharpFunc<Unit, Unit> {
            internal UseDemonAltarNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
        /// <summary>
        /// Completion callback for runUnlockTowerMode; like the other Noop classes it only passes
        /// its argument to Utils.empf.
        /// </summary>
        internal sealed class UnlockTowerModeNoop : FSharpFunc<Unit, Unit> {
            internal UnlockTowerModeNoop() { }
            public override Unit Invoke(Unit a) {
                Utils.empf<Unit>(a);
                return null;
            }
        }
    }
}
