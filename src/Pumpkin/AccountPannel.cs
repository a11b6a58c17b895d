/*
 * Builds the end-of-expedition account screen. Outside the demo and in game mode 0, it first
 * records per-character statistics. It then snapshots each battle character's level, experience
 * and decay before and after SaveData.accountExpDecomp, so the rows can show the change and level
 * milestones can be recorded. If, in game mode 0, any character's decay reaches 100, a timeline
 * drives black overlays, shows skulls and removes those bodies. Otherwise the bottom button opens
 * after Times[0]. The nested FSharpFunc classes are the step closures, chained through
 * bottom-button callbacks that lead through item return and finally hand control to endf.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Collections;
using Microsoft.FSharp.Linq;

namespace Pumpkin
{
    public static partial class AccountPannel
    {
        /// <summary>
        /// Times[0] is the wait before the menu, and the whole
        /// array drives the body-removal timeline.
        /// </summary>
        public static float[] Times { get { return Bootstrap.ModuleData.Times; } }
        
        /// <summary>
        /// Reads and writes Bootstrap.ModuleData.Step directly and keeps no copy, so every user of
        /// that module data sees the same value.
        /// </summary>
        public static int Step { get { return Bootstrap.ModuleData.Step; } set { Bootstrap.ModuleData.Step = value; } }

        /// <summary>
        /// Opens the box panel in ItemBack mode and adds the box's resources to the save, then
        /// installs a bottom button that leads to AccountExitAction. It is reached from
        /// RunItemBackAction after body removal, or from ExitAccountAction in game mode 0.
        /// </summary>
        public static void runItemBack(FSharpFunc<Unit, Unit> endf)
        {
            BoxPannel.run(BoxStat.ItemBack);
            SaveData.addRscFromBox();
            BaseAccountUi.openBottomBtn(new AccountExitAction(endf));
        }

        /// <summary>
        /// Each entry of imgs pairs a row's black overlay image, already at alpha 0, with its skull
        /// object, for rows whose decay reached 100. Utils.timeLineTask receives Times, the four
        /// Unit steps, and one tuple pairing indices 1 and 2 with the float-driven fade; the
        /// scheduling itself is done there.
        /// </summary>
        public static void runBodyDisappear(FSharpFunc<Unit, Unit> endf, Tuple<Image, GameObject>[] imgs)
        {
            // Step order as handed to the timeline: salvage (show skulls, sound, delete decomposed
            // characters, refresh coffins), disappear sound, a step passed through Utils.empf,
            // then the bottom menu leading to item return.
            FSharpFunc<Unit, Unit>[] pre = {
                new SalvageBodiesAction(imgs), new PlayDisappearSfx(), new DiscardUnit(), new OpenBottomMenuAction(endf)
            };

            // Each call sets the given float as the alpha of every overlay in imgs.
            FSharpFunc<float, Unit> f = new FadeImagesAction(imgs);

            Utils.excute<Task>(Utils.timeLineTask(Times, pre, new Tuple<int, int, FSharpFunc<float, Unit>>[] { new Tuple<int, int, FSharpFunc<float, Unit>>(1, 2, f) }
                , 0f, new DiscardUnitWait()));
        }

        public static void run(BackOssuaryStat backStat, FSharpFunc<Unit, Unit> endf)
        {
            // The order of btlChrs fixes the grid row order, and the index into SaveData.BodyStats
            // and into both stat snapshots.
            ChrPlus[] btlChrs = SaveData.btlChrs();

            // Battle records are written only outside the demo and only in game mode 0, and always
            // before accountExpDecomp changes the characters.
            if (!DistanceLimits.IsDemo)
            {
                if (SaveData.GameMode==0)
                {
                    ChrPlus[] arr = btlChrs;
                    Utils.iteri<ChrPlus>().Invoke(new RecordBattleResult(backStat)).Invoke(arr);
                }
            }

            GridObj ui1 = UiManager.OpenGridObj("account");
            // One row per battle character; DecompRowUpdater and DifficultyRowMapper index btlChrs
            // by row position, so the counts must match.
            ui1.setCnt(btlChrs.Length);


            // This snapshot must come before accountExpDecomp. Taken afterwards it would equal
            // newInfos, so no row would show a change and LevelMaxRecorder would never fire.
            Tuple<int, int, int, int>[] oldInfos = Utils.op_BarGreaterGreater(btlChrs, new StatsQuadSelector());
            
            SaveData.accountExpDecomp();
            // Read after accountExpDecomp, so it holds the updated level, experience and decay.
            // DecompDefValue exists only in the old snapshot.
            Tuple<int,int,int>[] newInfos = Utils.op_BarGreaterGreater(btlChrs, new StatsTripleSelector());

            // lvMax is recorded under the same demo and game-mode gate as the battle records.
            if (!DistanceLimits.IsDemo)
            {
                if (SaveData.GameMode == 0)
                {
                    ChrPlus[] arr = btlChrs;
                    Utils.iteri<ChrPlus>().Invoke(new LevelMaxRecorder(oldInfos, newInfos)).Invoke(arr);
                }
            }

            // Base decay gain for this expedition, derived from the map level and the current
            // map's mapName. It is passed to every row.
            int baseDecompAdd = DistanceLimits.decompAdd(DistanceLimits.MapLv, SaveData.Maps[SaveData.MapIdx].mapName);

            // The updater gets both snapshots and the base gain; Utils.iteri applies it to each
            // row together with that row's index.
            OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit> g = new DecompRowUpdater(btlChrs, oldInfos, newInfos, baseDecompAdd);

            Tuple<TextImg, IDictionary<string, TextImg>>[] tdpact = ui1.activeArr;

            Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(g).Invoke(tdpact);

            // Only game mode 0 can take the removal path. DecompValue is read after
            // accountExpDecomp, so a character at 95 who gains 5 this run reaches 100 and triggers
            // it.
            if (SaveData.GameMode==0 && Utils.exists<ChrPlus>().Invoke(new IsHighDifficulty()).Invoke(btlChrs))
            {
                // Every row is mapped, and each row's black overlay is set to alpha 0 even when
                // its character is not flagged.
                OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Tuple<bool, Tuple<Image, GameObject>>> func1 = new DifficultyRowMapper(btlChrs);


                Tuple<TextImg, IDictionary<string, TextImg>>[] arr1 = ui1.activeArr;
                Tuple<bool, Tuple<Image, GameObject>>[] mapped = Utils.mapi<Tuple<TextImg, IDictionary<string, TextImg>>, Tuple<bool, Tuple<Image, GameObject>>>().Invoke(func1).Invoke(arr1);

                // Keeps only flagged rows, then drops the flag, leaving (overlay, skull) pairs for
                // the timeline.
                Tuple<Image, GameObject>[] imgs = Utils.op_BarGreaterGreater(
                    Utils.filter<Tuple<bool, Tuple<Image, GameObject>>>().Invoke(new FirstFlagSelector()).Invoke(mapped), new ImageGroupSelector());

                runBodyDisappear(endf, imgs);
            }
            else
            {
                Task task;
                
                FSharpFunc<Unit, Unit> f = new OpenAccountMenuAction(endf);

                // Used in every other mode, or when no character reached 100. It waits Times[0]
                // and then opens the account bottom button.
                task = Utils.excute<Task>(Utils.waitTask(Times[0], f));
            }
            
        }

        /// <summary>
        /// Final step after item return: stops UiInputMod AX input, closes the open UI, clears
        /// SaveData.HeroBuffInfo, then passes endf on to BaseAccountUi.RunAccountFlow.
        /// </summary>
        [Serializable]
        internal sealed class AccountExitAction : FSharpFunc<Unit, Unit>
        {
            internal AccountExitAction(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                UiInputMod.stopAX();
                UiManager.closeOpened();
                SaveData.HeroBuffInfo = null;
                BaseAccountUi.RunAccountFlow(endf);
                return null;
            }

            public FSharpFunc<Unit, Unit> endf;
        }

        /// <summary>
        /// Ignores the image and only activates the GameObject, which is the skull in the removal
        /// timeline.
        /// </summary>
        [Serializable]
        internal sealed class ActivateImageObject : FSharpFunc<Tuple<Image, GameObject>, Unit>
        {
            internal ActivateImageObject()
            {
            }

            public override Unit Invoke(Tuple<Image, GameObject> tupledArg)
            {
                Image item = tupledArg.Item1;
                GameObject item2 = tupledArg.Item2;
                item2.SetActive(true);
                return null;
            }
        }

        /// <summary>
        /// First timeline step. Skulls are shown before the decomposed characters are removed, and
        /// coffins are refreshed after the removal so the scene matches the save.
        /// </summary>
        [Serializable]
        internal sealed class SalvageBodiesAction : FSharpFunc<Unit, Unit>
        {
            internal SalvageBodiesAction(Tuple<Image, GameObject>[] imgs)
            {
                this.imgs = imgs;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                Tuple<Image, GameObject>[] arr = imgs;
                Utils.iter<Tuple<Image, GameObject>>().Invoke(new ActivateImageObject()).Invoke(arr);
                SoundEffects.playGo("salvageBody");
                SaveData.removeDecompedChrs(true);
                OssuaryScene.updCoffins();
                return null;
            }

            public Tuple<Image, GameObject>[] imgs;
        }

        /// <summary>
        /// Timeline step that only plays the "disappear" sound.
        /// </summary>
        [Serializable]
        internal sealed class PlayDisappearSfx : FSharpFunc<Unit, Unit>
        {
            internal PlayDisappearSfx()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                SoundEffects.playGo("disappear");
                return null;
            }
        }

        /// <summary>
        /// Passes its argument to Utils.empf and returns null; it fills the third Unit step of the
        /// removal timeline.
        /// </summary>
        [Serializable]
        internal sealed class DiscardUnit : FSharpFunc<Unit, Unit>
        {
            internal DiscardUnit()
            {
            }

            public override Unit Invoke(Unit a)
            {
                Utils.empf<Unit>(a);
                return null;
            }
        }

        /// <summary>
        /// Closes the currently open UI before runItemBack opens the box panel.
        /// </summary>
        [Serializable]
        internal sealed class RunItemBackAction : FSharpFunc<Unit, Unit>
        {
            internal RunItemBackAction(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                UiManager.closeOpened();
                AccountPannel.runItemBack(endf);
                return null;
            }

            public FSharpFunc<Unit, Unit> endf;
        }

        /// <summary>
        /// Last timeline step. It sets InputAuthMod.NeedAuth to 100, then opens a bottom button
        /// whose callback starts item return.
        /// </summary>
        [Serializable]
        internal sealed class OpenBottomMenuAction : FSharpFunc<Unit, Unit>
        {
            internal OpenBottomMenuAction(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                InputAuthMod.NeedAuth = 100;
                BaseAccountUi.openBottomBtn(new RunItemBackAction(endf));
                return null;
            }

            public FSharpFunc<Unit, Unit> endf;
        }

        /// <summary>
        /// Replaces the image color's alpha with Alpha through Utils.alpha and leaves the
        /// GameObject untouched.
        /// </summary>
        [Serializable]
        internal sealed class FadeImageAction : FSharpFunc<Tuple<Image, GameObject>, Unit>
        {
            internal FadeImageAction(float x)
            {
                this.Alpha = x;
            }

            public override Unit Invoke(Tuple<Image, GameObject> tupledArg)
            {
                Image item = tupledArg.Item1;
                GameObject item2 = tupledArg.Item2;
				item.color = Utils.alpha(this.Alpha, item.color);
                return null;
            }

            public float Alpha;
        }

        /// <summary>
        /// On every fade value, a fresh FadeImageAction is built with that value and applied to all
        /// overlays.
        /// </summary>
        [Serializable]
        internal sealed class FadeImagesAction : FSharpFunc<float, Unit>
        {
            internal FadeImagesAction(Tuple<Image, GameObject>[] imgs)
            {
                this.imgs = imgs;
            }

            public override Unit Invoke(float x)
            {
                Tuple<Image, GameObject>[] arr = imgs;

                return Utils.iter<Tuple<Image, GameObject>>().Invoke(new FadeImageAction(x)).Invoke(arr);
            }

            public Tuple<Image, GameObject>[] imgs;
        }

        /// <summary>
        /// Passes its argument to Utils.empf and returns null; it is the last argument given to
        /// Utils.timeLineTask.
        /// </summary>
        [Serializable]
        internal sealed class DiscardUnitWait : FSharpFunc<Unit, Unit>
        {
            internal DiscardUnitWait()
            {
            }

            public override Unit Invoke(Unit a)
            {

                Utils.empf<Unit>(a);
                return null;
            }
        }

        /// <summary>
        /// Returns the name held in Item1 of a kill entry; the rebuilt tuple carries the same
        /// value.
        /// </summary>
        [Serializable]
        internal sealed class FirstItemSelector : FSharpFunc<Tuple<string, int, int>, string>
        {
            internal FirstItemSelector()
            {
            }

            public override string Invoke(Tuple<string, int, int> tupledArg)
            {
                string item = tupledArg.Item1;
                int item2 = tupledArg.Item2;
                int item3 = tupledArg.Item3;
                return new Tuple<string, int, int>(item, item2, item3).Item1;
            }
        }

        /// <summary>
        /// Delegates the boss test to DistanceLimits.isBoss.
        /// </summary>
        [Serializable]
        internal sealed class IsBossPredicate : FSharpFunc<string, bool>
        {
            internal IsBossPredicate()
            {
            }

            public override bool Invoke(string x)
            {
                return DistanceLimits.isBoss(x);
            }

        }

        /// <summary>
        /// Returns func2(func1(x)). In RecordBattleResult this asks whether a kill entry's name is
        /// a boss.
        /// </summary>
        [Serializable]
        internal sealed class ComposedPredicate : FSharpFunc<Tuple<string, int, int>, bool>
        {
            internal ComposedPredicate(FSharpFunc<Tuple<string, int, int>, string> func1, FSharpFunc<string, bool> func2)
            {
                this.func1 = func1;
                this.func2 = func2;
            }

            public override bool Invoke(Tuple<string, int, int> x)
            {
                return this.func2.Invoke(this.func1.Invoke(x));
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Tuple<string, int, int>, string> func1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, bool> func2;
        }

        /// <summary>
        /// Adds one character's expedition records. Index i must match SaveData.BodyStats, because
        /// both are walked in btlChrs order.
        /// </summary>
        [Serializable]
        internal sealed class RecordBattleResult : OptimizedClosures.FSharpFunc<int, ChrPlus, Unit>
        {
            internal RecordBattleResult(BackOssuaryStat backStat)
            {
                this.backStat = backStat;
            }

            public override Unit Invoke(int i, ChrPlus x)
            {
                BodyStat bodyStat = SaveData.BodyStats[i];
                SaveData.addChrRecord(x.ChrName, ChrRecordTyp.explore, 1);

                // Kills count as fights, plus one extra fight for a death without
                // DeathWithEnemyFlag. With 2 kills and HP 0, a clear flag gives 3 and a set flag
                // gives 2; a survivor with 2 kills gives 2.
                int fightNum = bodyStat.KilledList.Count + ((x.HpValue>0) ? 0 : (bodyStat.DeathWithEnemyFlag ? 0 : 1));
                SaveData.addChrRecord(x.ChrName, ChrRecordTyp.fight, fightNum);
                SaveData.addChrRecord(x.ChrName, ChrRecordTyp.win, bodyStat.KilledList.Count);

                // HP of exactly 0 also counts as a loss.
                if (x.HpValue<=0)
                {
                    SaveData.addChrRecord(x.ChrName, ChrRecordTyp.lose, 1);
                }

                FSharpFunc<Tuple<string, int, int>, bool> pre;
                {
                    var func1 = new FirstItemSelector();
                    var func2 = new IsBossPredicate();
                    pre = new ComposedPredicate(func1, func2);
                }

                List<Tuple<string, int, int>> lst_win = bodyStat.KilledList;

                // Adds winHero once per expedition, however many boss entries the kill list holds.
                if (SeqModule.Exists(pre, lst_win))
                {
                    SaveData.addChrRecord(x.ChrName, ChrRecordTyp.winHero, 1);
                }

                // Both teleports home count as notSafeBack, and coming home through the last door
                // as saveBack. Any other BackOssuaryStat adds no return record.
                switch (backStat)
                {
                    case BackOssuaryStat.TeleportEmer:
                    case BackOssuaryStat.TeleportNormal:
                        {
                            SaveData.addChrRecord(x.ChrName, ChrRecordTyp.notSafeBack, 1);
                        }

                        break;
                    case BackOssuaryStat.BackSafe:
                        {
                            SaveData.addChrRecord(x.ChrName, ChrRecordTyp.saveBack, 1);
                        }
                        break;
                }

                return null;
            }

            public BackOssuaryStat backStat;
        }

        /// <summary>
        /// Old snapshot: level, experience, decay and DecompDefValue, in that tuple order.
        /// </summary>
        [Serializable]
        internal sealed class StatsQuadSelector : FSharpFunc<ChrPlus, Tuple<int, int, int, int>>
        {
            internal StatsQuadSelector()
            {
            }

            public override Tuple<int, int, int, int> Invoke(ChrPlus x)
            {
                return new Tuple<int, int, int, int>(x.Level, x.ExpValue, x.DecompValue, x.DecompDefValue);
            }

        }

        /// <summary>
        /// New snapshot: level, experience and decay, matching Item1 to Item3 of the old snapshot.
        /// </summary>
        [Serializable]
        internal sealed class StatsTripleSelector : FSharpFunc<ChrPlus, Tuple<int, int, int>>
        {
            internal StatsTripleSelector()
            {
            }

            public override Tuple<int, int, int> Invoke(ChrPlus x)
            {
                return new Tuple<int, int, int>(x.Level, x.ExpValue, x.DecompValue);
            }

        }

        /// <summary>
        /// Compares each character's old and new level by index.
        /// </summary>
        [Serializable]
        internal sealed class LevelMaxRecorder : OptimizedClosures.FSharpFunc<int, ChrPlus, Unit>
        {
            internal LevelMaxRecorder(Tuple<int, int, int, int>[] oldInfos, Tuple<int, int, int>[] newInfos)
            {
                this.oldInfos = oldInfos;
                this.newInfos = newInfos;
            }

            public override Unit Invoke(int i, ChrPlus x)
            {
                Tuple<int, int, int, int> tuple = oldInfos[i];
                int item = tuple.Item1;
                int item2 = tuple.Item2;
                int item3 = tuple.Item3;
                int item4 = tuple.Item4;
                // Fires only when the level moves to 3 from another value. For example, 2 to 3
                // records lvMax, while 3 to 3 does not, so a character is not counted twice.
                if (new Tuple<int, int, int, int>(item, item2, item3, item4).Item1 != 3 &&
                    newInfos[i].Item1 == 3)
                {
                    
                    SaveData.addChrRecord(x.ChrName, ChrRecordTyp.lvMax, 1);
                }
                return null;
            }

            public Tuple<int, int, int, int>[] oldInfos;

            public Tuple<int, int, int>[] newInfos;
        }

        /// <summary>
        /// Shows the shared decay counter on one row: the "newDecomp" text and color, and the
        /// "hand" image fill.
        /// </summary>
        [Serializable]
        internal sealed class DecompDisplayUpdater : FSharpFunc<Unit, Unit>
        {
            internal DecompDisplayUpdater(IDictionary<string, TextImg> td, FSharpRef<int> curDecomp)
            {
                this.TextMap = td;
                this.curDecomp = curDecomp;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // An int is always IFormattable, so the invariant-culture branch is taken; 45
                // becomes "45%".
                TextMap["newDecomp"].text.text = ((curDecomp.contents is IFormattable)?((IFormattable)curDecomp.contents).ToString(null, System.Globalization.CultureInfo.InvariantCulture):curDecomp.contents.ToString()) + "%";
                TextMap["newDecomp"].text.color = UiManager.c(uiColStr.decompCol(curDecomp.contents));
                // The fill scales 0 to 100 into 0 to 1, so 45 gives 0.45.
                TextMap["hand"].img.fillAmount = curDecomp.contents * 0.01f;
                return null;
            }

            public IDictionary<string, TextImg> TextMap;

            public FSharpRef<int> curDecomp;
        }

        /// <summary>
        /// Compares the shared counter with the target value. Because curDecomp is an FSharpRef,
        /// this sees increments made by any DecompTimerTick holding the same cell.
        /// </summary>
        [Serializable]
        internal sealed class DecompChangedCheck : FSharpFunc<Unit, bool>
        {
            internal DecompChangedCheck(int newDecomp, FSharpRef<int> curDecomp)
            {
                this.newDecomp = newDecomp;
                this.curDecomp = curDecomp;
            }

            public override bool Invoke(Unit unitVar0)
            {
                return curDecomp.contents != newDecomp;
            }

            public int newDecomp;

            public FSharpRef<int> curDecomp;
        }

        /// <summary>
        /// Each call checks the cooldown and, once it is over, advances the shared counter by
        /// exactly 1.
        /// </summary>
        [Serializable]
        internal sealed class DecompTimerTick : FSharpFunc<Unit, Unit>
        {
            internal DecompTimerTick(ColdTime cd, FSharpFunc<Unit, Unit> f, FSharpRef<int> curDecomp)
            {
                this.Timer = cd;
                this.OnComplete = f;
                this.curDecomp = curDecomp;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                if (this.Timer.isOver)
                {
                    // The counter is incremented before OnComplete so the callback shows the new
                    // value; reset then starts the next cooldown.
                    this.curDecomp.contents++;
                    
                    this.OnComplete.Invoke(null);
                    this.Timer.reset();
                }
                return null;
            }

            public ColdTime Timer;

            public FSharpFunc<Unit, Unit> OnComplete;

            public FSharpRef<int> curDecomp;
        }

        /// <summary>
        /// Passes its argument to Utils.empf and returns null.
        /// </summary>
        [Serializable]
        internal sealed class DiscardUnitBack : FSharpFunc<Unit, Unit>
        {
            internal DiscardUnitBack()
            {
            }

            public override Unit Invoke(Unit a)
            {
                Utils.empf<Unit>(a);
                return null;
            }
        }

        /// <summary>
        /// Starts the decay tutorial only for stage 0 in game mode 0; any other stage or mode does
        /// nothing.
        /// </summary>
        [Serializable]
        internal sealed class DecayStartAction : FSharpFunc<Unit, Unit>
        {
            internal DecayStartAction(int i)
            {
                this.Stage = i;
            }

            public override Unit Invoke(Unit unitVar0)
            {
              if (this.Stage==0) {
                  if (SaveData.GameMode==0)
                  {
                      TutPannel.runDecay();
                  }
              }
              return null;
            }

            public int Stage;
        }

        /// <summary>
        /// Returns Item2 of a (string, int, int) entry.
        /// </summary>
        [Serializable]
        internal sealed class IntSecondSelector : FSharpFunc<Tuple<string, int, int>, int>
        {
            internal IntSecondSelector()
            {
            }

            public override int Invoke(Tuple<string, int, int> tupledArg)
            {
                string item = tupledArg.Item1;
                int item2 = tupledArg.Item2;
                int item3 = tupledArg.Item3;
                return new Tuple<string, int, int>(item, item2, item3).Item2;
            }
        }

        /// <summary>
        /// Matches a BodyGift against Target using the == operator of BodyGift.
        /// </summary>
        [Serializable]
        internal sealed class GiftMatchesFirst : FSharpFunc<BodyGift, bool>
        {
            internal GiftMatchesFirst(BodyGift x)
            {
                this.Target = x;
            }

            public override bool Invoke(BodyGift y)
            {
                return this.Target == y;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public BodyGift Target;
        }

        /// <summary>
        /// Same == test as GiftMatchesFirst, kept as a separate closure type.
        /// </summary>
        [Serializable]
        internal sealed class GiftMatchesSecond : FSharpFunc<BodyGift, bool>
        {
            internal GiftMatchesSecond(BodyGift x)
            {
                this.Target = x;
            }

            public override bool Invoke(BodyGift y)
            {
                return this.Target == y;
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public BodyGift Target;
        }

        [Serializable]
        internal sealed partial class DecompRowUpdater : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit>
        {
            /// <summary>
            /// Holds per-row inputs: the characters and both snapshots, all indexed by row, plus
            /// the base decay gain shared by every row.
            /// </summary>
            internal DecompRowUpdater(ChrPlus[] btlChrs, Tuple<int, int, int, int>[] oldInfos, Tuple<int, int, int>[] newInfos, int baseDecompAdd)
            {
                this.btlChrs = btlChrs;
                this.oldInfos = oldInfos;
                this.newInfos = newInfos;
                this.baseDecompAdd = baseDecompAdd;
            }

            public ChrPlus[] btlChrs;

            public Tuple<int, int, int, int>[] oldInfos;

            public Tuple<int, int, int>[] newInfos;

            public int baseDecompAdd;
        }

        /// <summary>
        /// The 100 threshold must stay equal to the one in DifficultyRowMapper, or the branch test
        /// and the row selection would disagree.
        /// </summary>
        [Serializable]
        internal sealed class IsHighDifficulty : FSharpFunc<ChrPlus, bool>
        {
            internal IsHighDifficulty()
            {
            }

            public override bool Invoke(ChrPlus x)
            {
                return x.DecompValue >= 100;
            }
        }

        /// <summary>
        /// Maps a row to (flag, (black overlay, skull)), where the flag is set when that row's
        /// character has decay of at least 100.
        /// </summary>
        [Serializable]
        internal sealed class DifficultyRowMapper : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Tuple<bool, Tuple<Image, GameObject>>>
        {
            internal DifficultyRowMapper(ChrPlus[] btlChrs)
            {
                this.btlChrs = btlChrs;
            }

            public override Tuple<bool, Tuple<Image, GameObject>> Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg)
            {
                TextImg item = tupledArg.Item1;
                IDictionary<string, TextImg> item2 = tupledArg.Item2;
                bool item3 = btlChrs[i].DecompValue >= 100;
                Image img = item2["black"].img;
                img.color = Utils.alpha(0f, img.color);
                return new Tuple<bool, Tuple<Image, GameObject>>(item3, new Tuple<Image, GameObject>(img, item2["skull"].go));
            }

            public ChrPlus[] btlChrs;
        }

        /// <summary>
        /// Returns the flag, used to keep only flagged rows.
        /// </summary>
        [Serializable]
        internal sealed class FirstFlagSelector : FSharpFunc<Tuple<bool, Tuple<Image, GameObject>>, bool>
        {
            internal FirstFlagSelector()
            {
            }

            public override bool Invoke(Tuple<bool, Tuple<Image, GameObject>> tupledArg)
            {
                return tupledArg.Item1;
            }
        }

        /// <summary>
        /// Strips the flag and returns the (overlay, skull) pair.
        /// </summary>
        [Serializable]
        internal sealed class ImageGroupSelector : FSharpFunc<Tuple<bool, Tuple<Image, GameObject>>, Tuple<Image, GameObject>>
        {
            internal ImageGroupSelector()
            {
            }

            public override Tuple<Image, GameObject> Invoke(Tuple<bool, Tuple<Image, GameObject>> tupledArg)
            {
                Tuple<Image, GameObject> item = tupledArg.Item2;
                return item;
            }
        }

        /// <summary>
        /// Callback of the account bottom button when no bodies were removed. Game mode 0 goes on
        /// to item return, and any other mode calls endf directly.
        /// </summary>
        [Serializable]
        internal sealed class ExitAccountAction : FSharpFunc<Unit, Unit>
        {
            internal ExitAccountAction(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                UiManager.closeOpened();
                UiInputMod.stopAX();
                if (SaveData.GameMode==0)
                {
                    AccountPannel.runItemBack(endf);
                }
                else
                {
                    return endf.Invoke(null);
                }
                return null;
            }

            public FSharpFunc<Unit, Unit> endf;
        }
        /// <summary>
        /// Sets InputAuthMod.NeedAuth to 100 only in game mode 1, stops AX input, then opens the
        /// bottom button that leads to ExitAccountAction.
        /// </summary>
        [Serializable]
        internal sealed class OpenAccountMenuAction : FSharpFunc<Unit, Unit>
        {
            internal OpenAccountMenuAction(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                if (SaveData.GameMode==1)
                {
                    InputAuthMod.NeedAuth = 100;
                }
                UiInputMod.stopAX();
                BaseAccountUi.openBottomBtn(new ExitAccountAction(endf));
                return null;
            }

            public FSharpFunc<Unit, Unit> endf;
        }
    }
}
