/*
 * Builds and refreshes the blood altar panel: a grid of upgrade rows, a description of the
 * selected upgrade, a progress readout with a chalice fill, and a bottom button or alert. The
 * static properties forward to UiRegistry, so the selection index, cooldowns, counters and handler
 * live there rather than in this class. run resets that state, draws once through UpdatePanel(0),
 * then installs MainUpdateHandler, which redraws whenever the selection index's FilterStore
 * returns true. When pouring is allowed, UpdatePanel registers a BloodPourAction as the press
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Bootstrap;
using Microsoft.FSharp.Core;
using UnityEngine.UI;

namespace Pumpkin
{
    public static partial class BloodAltarPannel
    {
        /// <summary>
        /// Reset to a new ColdTime(0.2f) both by run and after each redraw in MainUpdateHandler.
        /// </summary>
        public static ColdTime PressColdTime
        {
            get { return UiRegistry.PressColdTime; }
            set { UiRegistry.PressColdTime = value; }
        }

        public static ColdTime SfxColdTime
        {
            get { return UiRegistry.SfxColdTime; }
        }

        /// <summary>
        /// Set to 0 by run and again after each redraw triggered by MainUpdateHandler.
        /// </summary>
        public static int AddBloodCnt
        {
            get { return UiRegistry.AddBloodCnt; }
            set { UiRegistry.AddBloodCnt = value; }
        }

        public static int SpdStat
        {
            get { return UiRegistry.SpdStat; }
            set { UiRegistry.SpdStat = value; }
        }

        /// <summary>
        /// Selected position in Keys; UpdatePanel and BloodRowUpdater both index Keys with
        /// Idx.value, so it must stay within Keys' bounds.
        /// </summary>
        public static CrossIdx Idx
        {
            get { return UiRegistry.BloodEmptyIdx; }
        }

        public static string[] Names
        {
            get { return UiRegistry.BloodNames; }
        }

        public static FSharpFunc<int, Unit> UpdateHandler
        {
            get { return UiRegistry.BloodSelectHandler; }
            set { UiRegistry.BloodSelectHandler = value; }
        }

        public static BloodObj[] Keys
        {
            get { return UiRegistry.Keys; }
        }

        /// <summary>
        /// Rebuilds the whole panel from saved data on every call. stat picks an extra effect: 1
        /// animates the progress text, 2 animates the chalice and the selected row, and any other
        /// value adds no effect.
        /// </summary>
        public static void UpdatePanel(int stat)
        {
            // Clears the offset, input axis and open objects before reopening them, so a redraw
            // starts from a closed panel instead of stacking objects.
            UiManager.setOfst("UP0", 0);
            UiInputMod.stopAX();
            UiManager.closeOpened();
            RedBg.up();

            UiManager.OpenPannelObj("baseLine");
            UiManager.OpenPannelObj("frame");

            BaseUiMod.setRsc(true, BaseRsc.Blood, 0);
            BaseUiMod.setTopBtn3(Lang.text("血之祭坛"));

            Tuple<TextImg, IDictionary<string, TextImg>>[] rows = UiManager.OpenGridObj("bloodItems").activeArr;
            // Each active grid row receives its index, and BloodRowUpdater maps row i to Keys[i],
            // so the grid's row order has to match the order of Keys.
            Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new BloodRowUpdater(stat)).Invoke(rows);

            BloodObj cKey = Keys[Idx.value];

            string middleText;
            // Resource-style upgrades combine a shared prefix with a colored item name; Equip
            // derives both its rarity label and its color from the item level. Rsc and any tag not
            // listed fall to the default, which reads the key as BloodObj.Rsc.
            switch (cKey.Tag)
            {
                case BloodObj.Tags.Bone:
                    middleText = Lang.texts.Invoke(new[] { Lang.textNoUpper("增加初始资源"), UiManager.hexC("blue").Invoke(Lang.text("骨骼")) });
                    break;
                case BloodObj.Tags.Skeleton:
                    middleText = Lang.texts.Invoke(new[] { Lang.textNoUpper("增加初始资源"), UiManager.hexC("blue").Invoke(Lang.text("骨架")) });
                    break;
                case BloodObj.Tags.Equip:
                    {
                        int level = ((BloodObj.Equip)cKey).item;
                        string equipText = Lang.text("装备") + UiTool.bracket.Invoke(Lang.text("rare" + level.ToString(CultureInfo.InvariantCulture)));
                        middleText = Lang.texts.Invoke(new[] { Lang.textNoUpper("增加初始资源"), UiManager.hexC(uiColStr.ColorForLevel(level)).Invoke(equipText) });
                    }
                    break;
                case BloodObj.Tags.ChrCnt:
                    middleText = Lang.textNoUpper("增加肉体数量");
                    break;
                case BloodObj.Tags.Day:
                    middleText = Lang.textNoUpper("增加天数");
                    break;
                case BloodObj.Tags.Stat:
                    middleText = Lang.textNoUpper("增加状态");
                    break;
                case BloodObj.Tags.Bag:
                    middleText = Lang.textNoUpper("增加背包");
                    break;
                case BloodObj.Tags.Rsc:
                default:
                    {
                        BaseRsc item = ((BloodObj.Rsc)cKey).item;
                        middleText = Lang.texts.Invoke(new[] { Lang.textNoUpper("增加初始资源"), UiManager.hexC("blue").Invoke(Lang.text(Utils.enumStr<BaseRsc>(item))) });
                    }
                    break;
            }
            BaseUiMod.setMiddleText(true, middleText);

            // Item1 is used as the current level and Item3 as the level cap; the row updater uses
            // Item2 as the displayed value.
            Tuple<int, int, int> info = SaveData.bloodInfo(cKey);
            int curLv = info.Item1;
            int capLv = info.Item3;
            // procs holds the cumulative blood amount at which each level starts, so the highest
            // level is procs.Length - 1.
            int[] procs = DistanceLimits.BloodObjDict[cKey].Item1;
            int maxLv = procs.Length - 1;
            int cVal = SaveData.BloodProcDict[cKey];

            string pc;
            float saveLv;
            // Example: procs {0,10,30}, curLv 1, cVal 18 gives next 30, cPc 10, diff 20, gained 8,
            // text "8/20" and fill 0.4. At max level it shows "MAX" with a full fill, and
            // procs[curLv + 1] is never read past the end.
            if (curLv == maxLv)
            {
                pc = "MAX";
                saveLv = 1f;
            }
            else
            {
                int next = procs[curLv + 1];
                int cPc = procs[curLv];
                int diff = next - cPc;
                int gained = cVal - cPc;
                pc = gained.ToString(CultureInfo.InvariantCulture) + "/" + diff.ToString(CultureInfo.InvariantCulture);
                saveLv = (float)gained / (float)diff;
            }

            UiManager.OpenPannelObj("rightFrame").TextByName["proc"].text.text = pc;
            if (stat == 1)
            {
                BaseUiMod.setTextEft(0, UiManager.OpenPannelObj("rightFrame").TextByName["proc"].text);
            }

            UiManager.OpenPannelObj("chalice").TextByName["img"].img.fillAmount = saveLv;
            if (stat == 2)
            {
                BaseUiMod.setImgEft(0, UiManager.OpenPannelObj("chalice").TextByName["img"].img);
            }

            // Priority order: max level shows only the line, then reaching the cap shows an alert
            // that more demon soul crystals are needed, then positive blood offers the pour
            // button, and otherwise a no-blood alert.
            if (curLv == maxLv)
            {
                BottomBtn.openLine();
            }
            else if (curLv == capLv)
            {
                BottomBtn.openAlert.Invoke(Lang.text("需要更多恶魔的灵魂结晶"));
            }
            else if (SaveData.BaseRscDict[BaseRsc.Blood] > 0)
            {
                BottomBtn.openBtnA(Lang.text("倒入血液"));
                // The handler captures the current key and procs, so each redraw for a new
                // selection replaces it with one for that key.
                UiInputMod.setOnPressCore(new BloodPourAction(cKey, procs));
            }
            else
            {
                BottomBtn.openAlert.Invoke(Lang.text("没有血液"));
            }
        }

        /// <summary>
        /// The counters and Idx are reset before the first draw, so the opening frame shows the
        /// reset selection.
        /// </summary>
        public static void run()
        {
            AddBloodCnt = 0;
            SpdStat = 0;
            PressColdTime = new ColdTime(0.2f);
            Idx.Reset();

            RedBg.lerp();

            UpdatePanel(0);

            // Installed only after the first draw, so the update handler never runs against a
            // panel that has not been built.
            UiInputMod.setMainUpd(new MainUpdateHandler());

            TutPannel.runBlood();
        }

        /// <summary>
        /// A callback on int that does nothing and returns null, which stands for F#'s unit.
        /// </summary>
        internal sealed class EmptyIntAction : FSharpFunc<int, Unit>
        {
            internal EmptyIntAction()
            {
            }

            public override Unit Invoke(int x)
            {
                return null;
            }
        }

        /// <summary>
        /// Formats row i's saved value by tag: Stat 25 becomes "25%", Day 3 becomes "3 Days", Bag 2
        /// becomes "+2", and any other tag shows the bare number. The row at Idx gets the selection
        /// box, plus the text and image effects when stat is 2.
        /// </summary>
        internal sealed class BloodRowUpdater : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit>
        {
            public int stat;

            internal BloodRowUpdater(int stat)
            {
                this.stat = stat;
            }

            public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> row)
            {
                TextImg item = row.Item1;
                IDictionary<string, TextImg> parts = row.Item2;
                BloodObj key = BloodAltarPannel.Keys[i];
                int value = SaveData.bloodInfo(key).Item2;
                Text num = parts["num"].text;

                string label;
                switch (key.Tag)
                {
                    case BloodObj.Tags.Stat:
                        label = value.ToString(CultureInfo.InvariantCulture) + "%";
                        break;
                    case BloodObj.Tags.Day:
                        label = value.ToString(CultureInfo.InvariantCulture) + " Days";
                        break;
                    case BloodObj.Tags.Bag:
                        label = "+" + value.ToString(CultureInfo.InvariantCulture);
                        break;
                    default:
                        label = value.ToString(CultureInfo.InvariantCulture);
                        break;
                }
                num.text = label;

                if (i == BloodAltarPannel.Idx.value)
                {
                    BaseUiMod.setSelBox(item.go);
                    if (stat == 2)
                    {
                        BaseUiMod.setTextEft(0, parts["num"].text);
                        BaseUiMod.setImgEft(1, parts["img"].img);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Replaces the saved initial equipment at slot i with an empty array.
        /// </summary>
        internal sealed class ClearEquipSlot : FSharpFunc<int, Unit>
        {
            internal ClearEquipSlot()
            {
            }

            public override Unit Invoke(int i)
            {
                SaveData.InitEquips[i] = new EquipPlus[0];
                return null;
            }
        }

        /// <summary>
        /// Projects a key/value pair to its int value.
        /// </summary>
        internal sealed class KeyValueSelector : FSharpFunc<KeyValuePair<BloodObj, int>, int>
        {
            internal KeyValueSelector()
            {
            }

            public override int Invoke(KeyValuePair<BloodObj, int> x)
            {
                return x.Value;
            }
        }

        internal sealed partial class BloodPourAction : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Fixed when UpdatePanel builds the action, so they describe the upgrade that was
            /// selected at that moment.
            /// </summary>
            public BloodObj curKey;
            public int[] Procs;

            internal BloodPourAction(BloodObj curKey, int[] Procs)
            {
                this.curKey = curKey;
                this.Procs = Procs;
            }
        }

        internal sealed class UpdateAtIndex : FSharpFunc<int, Unit>
        {
            internal UpdateAtIndex()
            {
            }

            /// <summary>
            /// Uses its argument as UpdatePanel's stat, so 1 or 2 redraws with the matching effect.
            /// </summary>
            public override Unit Invoke(int x)
            {
                BloodAltarPannel.UpdatePanel(x);
                return null;
            }
        }

        internal sealed class MainUpdateHandler : FSharpFunc<Unit, Unit>
        {
            internal MainUpdateHandler()
            {
            }

            /// <summary>
            /// When FilterStore returns true, the panel is redrawn without effects, then the blood
            /// counter, press cooldown and speed state are reset to the same values run sets.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                if (BloodAltarPannel.Idx.FilterStore.Invoke(null))
                {
                    BloodAltarPannel.UpdatePanel(0);
                    BloodAltarPannel.AddBloodCnt = 0;
                    BloodAltarPannel.PressColdTime = new ColdTime(0.2f);
                    BloodAltarPannel.SpdStat = 0;
                }
                return null;
            }
        }
    }
}
