/*
 * Drives the skeleton workbench screen: a paged grid lists every saved skeleton, then bone piles,
 * then skulls, and a side panel's content and A/X bindings depend on the selected entry and on a
 * mode number. run resets the mode and cursors, rebuilds the entry list with updTempArr, draws
 * once through upd and installs MainUpdateHandler, which redraws when a cursor filter reports
 * true. The nested closures are button and back handlers: they change save data, rebuild the list,
 * pull the page back onto entries with checkPge, and then redraw through UpdateAction or run a
 * back-stack action. The mode, the cursors and the list all live in Bootstrap.UiRegistry and are
 * reached through the static properties here.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
namespace Pumpkin
{
    public static partial class SkeletonPannel
    {
        // Grid layout, not implied by the code: five columns, three rows a page.
        public const int Column = 5;
        /// <summary>
        /// Entries per page; realIdxs, the main grid's cell count, the page label, the page filter
        /// check and CraftSkeleton's page arithmetic all use it.
        /// </summary>
        public const int EachPgeCnt = 15;

        /// <summary>
        /// Screen mode kept in the registry: 0 browses the entry grid, 1 moves through the selected
        /// skeleton's gifts (set by EnterGiftMode), 2 chooses between assembling and grinding a
        /// bone pile (set by EnterMaterialMode). upd, RefreshPageItem and RefreshGiftItem branch on
        /// it; ResetToMainState, ReturnToMainState and DismantleSkeleton set it back to 0.
        /// </summary>
        public static int Stat
        {
            get
            {
                return Bootstrap.UiRegistry.SkeletonIndex;
            }
            set
            {
                Bootstrap.UiRegistry.SkeletonIndex = value;
            }
        }
        /// <summary>
        /// Cursor over the cells of the current page; its value indexes the slot array from
        /// realIdxs, so it is a slot on the page and not a TempArr index. run and a page change
        /// reset it, and CraftSkeleton places it on the new skeleton.
        /// </summary>
        public static CrossIdx MainIdx
        {
            get
            {
                return Bootstrap.UiRegistry.SkeletonEmptyIdx;
            }
        }
        /// <summary>
        /// Cursor into the selected skeleton's gift array, read in mode 1; EnterGiftMode zeroes it
        /// and upd bounds it with setVerf to the array length before indexing.
        /// </summary>
        public static LineIdx GiftIdx
        {
            get
            {
                return Bootstrap.UiRegistry.SkeletonEmptyIdxA;
            }
        }
        /// <summary>
        /// Material cursor for mode 2: value 0 selects assembling a skeleton from the bone pile,
        /// any other value selects grinding one bone to dust; it also picks the boneTransform grid
        /// entry the selection box is moved onto.
        /// </summary>
        public static LineIdx MatIdx
        {
            get
            {
                return Bootstrap.UiRegistry.SkeletonEmptyIdxB;
            }
        }
        /// <summary>
        /// Current page number; its ValueStore feeds realIdxs and the page label, and CraftSkeleton
        /// sets it directly.
        /// </summary>
        public static LineIdx PgeIdx
        {
            get
            {
                return Bootstrap.UiRegistry.SkeletonEmptyIdxC;
            }
        }

        /// <summary>
        /// Redraw entry point the handlers call instead of upd, with upd's three flags packed in a
        /// tuple; UpdateFromTuple is the adapter that unpacks such a tuple into upd, and NoOpUpdate
        /// ignores it.
        /// </summary>
        public static FSharpFunc<Tuple<bool, bool, bool>, Unit> UpdateAction
        {
            get
            {
                return Bootstrap.UiRegistry.SkeletonSelectHandler;
            }
            set
            {
                Bootstrap.UiRegistry.SkeletonSelectHandler = value;
            }
        }
        /// <summary>
        /// Flat list behind the main grid: entry name, the entry's position within its source save
        /// list, and a choice holding the gift array for a skeleton, the bone count for a bone pile
        /// or the skull count for a skull. Handlers rebuild it with updTempArr after each save-data
        /// change so grid slots keep matching save data.
        /// </summary>
        public static List<Tuple<string, int, FSharpChoice<BodyGift[], int, int>>> TempArr
        {
            get
            {
                return Bootstrap.UiRegistry.TempArr;
            }
        }
        /// <summary>
        /// Rebuilds TempArr in a fixed order, all skeletons, then all bone piles, then all skulls,
        /// so a skeleton's TempArr index equals its index in SaveData.Skeletons; CraftSkeleton's
        /// page arithmetic relies on that. Clearing first keeps entries from a dismantled skeleton
        /// or an emptied pile from lingering.
        /// </summary>
        public static void updTempArr()
        {
            TempArr.Clear();

            // skeletons 
            SeqModule.IterateIndexed<Tuple<string, BodyGift[]>>(new AddGiftSetEntry(), SaveData.Skeletons);

            // bones
            SeqModule.IterateIndexed<Tuple<string, int>>(new AddBoneEntry(), SaveData.Bones);

            // skulls
            SeqModule.IterateIndexed<Tuple<string, int>>(new AddSkullEntry(), SaveData.Skulls);

        }



        /// <summary>
        /// Keeps the page and the cursor on entries that are still there after one is used up.
        /// </summary>
        public static void checkPge()
        {
            // Gets page size, column count and the new entry count so the page index and main
            // cursor can be pulled back onto existing entries; it must run after updTempArr and
            // before the next upd, which indexes the slot array with the cursor.
            PgeUiMod.checkPge(EachPgeCnt, Column, TempArr.Count, PgeIdx, MainIdx);
        }

        /// <summary>
        /// Bones are put together or taken apart.
        /// </summary>
        public static void playBoneSfx()
        {
            // Called by DismantleSkeleton and CraftSkeleton.
            SoundEffects.playGo("bone");
        }

        /// <summary>
        /// A bone or a skull is ground to dust.
        /// </summary>
        public static void playBoneBreakSfx()
        {
            // Called by GrindBone and GrindSkull.
            SoundEffects.midBoneBreak();
        }

        /// <summary>
        /// Redraws the whole screen for the current mode and selection. isEft plays a text effect
        /// on the selected cell's count, and isLerpGray is handed to rectLerp for the right-hand
        /// frame. Drawing runs top bar, tutorial note, main grid, big portrait and menu, page
        /// arrows and label, red background, then the right panel, which also binds the A and X
        /// handlers for the selected entry.
        /// </summary>
        public static void upd<a>(bool isEft, bool isLerpGray, a isLerpBlue)
        {
            // With an empty list nothing is drawn and no handlers are rebound.
            if (TempArr.Count > 0)
            {
                // Cd
                UiInputMod.ColdTime.reset();

                // up
                UiManager.setOfst(@"UP0", 0);

                // down
                UiInputMod.stopAX();
                UiManager.closeOpened();

                // tut

                if (SaveData.OtherTutDict[OtherTutTyp.CrudChr] && SaveData.Skeletons.Count < 3)
                {
                    // Tutorial note shown while the crafting tutorial flag is set and fewer than
                    // three skeletons exist; Lang.texts fills the localized template with the two
                    // strings built below.
                    UnityEngine.UI.Text ele = UiManager.OpenPannelObj(@"tutBlackMid").TextByName[@"text"].text;
                    FSharpFunc<string[], string> emp = Lang.texts;
                    string[] evt = new string[2];

                    evt[0] = UiTool.blueStr(Lang.text(@"制作骨架"));

                    string[] exp = evt;

                    // evt and exp name the same array, so writing exp[1] fills the second argument
                    // that evt carries into Lang.texts.
                    exp[1] = UiManager.hexC(@"blue").Invoke($"{SaveData.Skeletons.Count}");


                    ele.text = emp.Invoke(evt);
                }
                else { }



                // top3
                if (Stat != 2)
                {
                    // Outside material mode the baseLine panel is opened; in mode 2 it is left as
                    // it is.
                    PannelObj j = UiManager.OpenPannelObj("baseLine");
                    PannelObj p = j;
                }
                else { }
                BaseUiMod.setTopBtn3(Lang.text("骨架台"));

                // mainItems
                int[] r = PgeUiMod.realIdxs(EachPgeCnt, PgeIdx.ValueStore, TempArr.Count);

                // r, from realIdxs, maps page slots to TempArr indices. The grid always has a full
                // page of cells, and RefreshPageItem fills those that map to an entry and leaves
                // the rest empty.
                UiManager.OpenGridObj("mainItems").setCnt(EachPgeCnt);

                Tuple<TextImg, IDictionary<string, TextImg>>[] mainItems = UiManager.OpenGridObj("mainItems").activeArr;
                Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new RefreshPageItem(isEft, r)).Invoke(mainItems);

                // mainName

                int idx = r[MainIdx.value];
                // The selected entry is r at the cursor slot, read before SetFilter limits the
                // cursor to r.Length cells in rows of Column, so checkPge must already have put
                // the cursor inside the page.
                MainIdx.SetFilter(r.Length, Column);
                // Item2 is the position in the entry's source list; for a skeleton it is the index
                // DismantleSkeleton removes from SaveData.Skeletons.
                Tuple<string, int, FSharpChoice<BodyGift[], int, int>> tupledArg = TempArr[idx];
                int skullCnt = tupledArg.Item2;
                FSharpChoice<BodyGift[], int, int> type = tupledArg.Item3;
                string name = tupledArg.Item1;
                // Big sprite and info menu follow the selected entry's name, for skeletons, bones
                // and skulls alike.
                BaseUiMod.setBigChrSprite.Invoke(new Tuple<bool, bool, string>(true, false, name));
                BaseUiMod.setMenu(UiTool.chrInfo(name), false, null);
                // barBig
                LineIdx lineIdx = PgeIdx;
                PgeUiMod.setLtrtf(EachPgeCnt, TempArr.Count, lineIdx);
                // pgeArea
                if (Stat == 0 && TempArr.Count > EachPgeCnt)
                {
                    // The page label appears only in browse mode and only when there is more than
                    // one page, for example 16 or more entries with a page of 15.
                    PgeUiMod.UpdatePageLabel(EachPgeCnt, PgeIdx.ValueStore, TempArr.Count);
                }
                else { }
                // RedBg
                if (Stat == 0)
                {
                    // Red background goes up in browse mode and down in material mode; mode 1
                    // leaves it where the previous draw put it.
                    RedBg.up();
                }
                else
                {
                    if (Stat == 2)
                    {
                        RedBg.down();
                    }
                    else { }
                }

                //  right 
                {
                    // baseFrame
                    PannelObj baseFrame = UiManager.OpenPannelObj("giftFlagGray");
                    IDictionary<string, TextImg> drr = baseFrame.TextByName;
                    // In gift mode the red variant of the frame background is addressed, otherwise
                    // the plain one.
                    string key = Stat == 1 ? "bgRed" : "bg";
                    UnityEngine.GameObject activeGo = drr[key].activeGo;
                    UnityEngine.GameObject item1 = activeGo;
                    CSharpFunc.rectLerp.Invoke(new Tuple<UnityEngine.GameObject, bool>(baseFrame.TextImage.activeGo, isLerpGray));
                    // Unlocked gift level for this name; it splits gifts into unlocked and locked
                    // below and fills the current depth label for bones and skulls.
                    int giftLv = SaveDataFunc.giftLv(true, name);



                    // Skeleton entry: shows its gift list, binds X for gift mode in browse mode,
                    // and binds A for dismantling.
                    if (type is FSharpChoice<BodyGift[], int, int>.Choice1Of3)
                    {
                        // gift

                        FSharpChoice<BodyGift[], int, int>.Choice1Of3 allGift = (FSharpChoice<BodyGift[], int, int>.Choice1Of3)type;
                        BodyGift[] ele = allGift.Item;
                        PannelObj nowPannelObj = UiManager.OpenPannelObj("frame");
                        PannelObj current = nowPannelObj;
                        if (Stat == 0)
                        {
                            UnityEngine.GameObject activeGo1 = UiManager.OpenPannelObj(@"").TextByName[@"toLeftArrow"].activeGo;
                            UnityEngine.GameObject item = activeGo1;
                            UiInputMod.setOnBtnX(new EnterGiftMode());
                        }
                        else
                        {
                        }



                        if (Stat == 1)
                        {
                            // setVerf bounds the gift cursor to the gift count before it indexes
                            // ele.
                            GiftIdx.setVerf(ele.Length);
                            BodyGift gift = ele[GiftIdx.ValueStore];
                            // The description is marked unlocked only when the cursor is below
                            // giftLv; with giftLv 2, gifts 0 and 1 count as unlocked.
                            BaseUiMod.giftDesInMiddle(gift, GiftIdx.ValueStore < giftLv);

                            ExtraMat item0;
                            // The cost shown is the gift's own resource material when it has one,
                            // otherwise this character's skull.
                            if ((item0 = BodyGiftMod.extraMat(gift)) is ExtraMat.ResourceMaterial)
                            {
                                ExtraMat.ResourceMaterial rsc = (ExtraMat.ResourceMaterial)item0;
                                BaseRsc item2 = rsc.item;
                                BaseUiMod.setRsc(true, item2, 0);
                            }
                            else
                            {
                                BaseUiMod.setSkullRsc(true, name, 0);
                            }
                        }
                        else
                        {
                            UnityEngine.GameObject activeGo1 = UiManager.OpenPannelObj("boneTransform").TextByName["skeleton"].activeGo;
                            UnityEngine.GameObject item3 = activeGo1;
                        }



                        //  grid
                        GridObj gridObj;
                        gridObj = UiManager.OpenGridObj("gift");
                        // The gift grid has one cell per gift, and RefreshGiftItem colours each
                        // against giftLv.
                        gridObj.setCnt(ele.Length);
                        BodyGift[] pt = ele;
                        Utils.iteri<BodyGift>().Invoke(new RefreshGiftItem(giftLv, gridObj)).Invoke(pt);

                        // line
                        if (Stat != 1) { BaseUiMod.setBoneRsc(true, name, DistanceLimits.BoneSalvage); } else { }

                        // line A
                        if (!SaveData.OtherTutDict[OtherTutTyp.FstBattle])
                        {
                            // Dismantling is offered only while the first-battle tutorial flag is
                            // false; DismantleSkeleton gets the skeleton's save-list index and
                            // name.
                            BottomBtn.openBtnA(Lang.text(@"拆解骨架"));
                            UiInputMod.setOnPressA(new DismantleSkeleton(skullCnt, name));
                        }
                        else
                        {
                            BottomBtn.openLine();
                        }
                    }
                    else
                    {
                        // Bone pile or skull: the frame shows current and maximum memory depth,
                        // each coloured by its level, with the maximum taken from GiftCntDict for
                        // the name.
                        baseFrame.TextByName["boneMemory2"].text.text = Lang.text(@"骨之回忆");
                        var activeGoCurMax = baseFrame.TextByName["curMax"].activeGo;
                        var activeGoCurLv = baseFrame.TextByName["curLv"].text;
                        activeGoCurLv.text = UiManager.hexC(uiColStr.giftLv(giftLv)).Invoke($"{giftLv}");
                        var activeGoMaxLv = baseFrame.TextByName["maxLv"].text;
                        activeGoMaxLv.text = UiManager.hexC(uiColStr.giftLv(DistanceLimits.GiftCntDict[name])).Invoke($"{DistanceLimits.GiftCntDict[name]}");
                        baseFrame.TextByName["curDes"].text.text = Lang.text(@"当前深度");
                        baseFrame.TextByName["maxDes"].text.text = Lang.text(@"最大深度");

                        //sk
                        FSharpChoice<BodyGift[], int, int> bal = type;
                        // Choice1Of3 was handled by the branch above, so only the bone and skull
                        // cases do work here.
                        switch (type)
                        {
                            case FSharpChoice<BodyGift[], int, int>.Choice1Of3 forceVar____ when forceVar____ is FSharpChoice<BodyGift[], int, int>.Choice1Of3:
                                break;
                            case FSharpChoice<BodyGift[], int, int>.Choice2Of3 forceVar___ when forceVar___ is FSharpChoice<BodyGift[], int, int>.Choice2Of3:
                                {
                                    FSharpChoice<BodyGift[], int, int>.Choice2Of3 cnt = (FSharpChoice<BodyGift[], int, int>.Choice2Of3)bal;
                                    if (Stat == 2)
                                    {
                                        //bonedust
                                        UiManager.OpenPannelObj("selBoxBone").TextImage.activeGo.transform.position = UiManager.OpenGridObj("boneTransform").Entries[MatIdx.ValueStore].Item1.go.transform.position;
                                        // In material mode the selection box is first moved onto
                                        // the boneTransform cell for MatIdx; slot 0 assembles a
                                        // skeleton.
                                        if (MatIdx.ValueStore == 0)
                                        {
                                            //bone
                                            int boneConsume = SaveDataFunc.boneConsume();
                                            // The bone cost is shown as a negative change, and
                                            // assembling is offered only when the character owns
                                            // at least that many bones; otherwise an alert
                                            // replaces the button.
                                            BaseUiMod.setBoneRsc(true, name, -boneConsume);
                                            int boneCntFull = SaveData.boneCnt(name);
                                            if (boneCntFull >= boneConsume)
                                            {
                                                string str = Lang.text(@"组装成骨架");
                                                FSharpFunc<string, Unit> openBtn;
                                                // The crafting tutorial flag only decides the button
                                                // style, openBtnA when set and openLtrtBtnA when
                                                // not; both bind CraftSkeleton to A.
                                                // MainUpdateHandler does not redraw for
                                                // material-cursor changes while that flag is set.
                                                if (SaveData.OtherTutDict[OtherTutTyp.CrudChr])
                                                {
                                                    openBtn = new OpenDismantleButton();
                                                }
                                                else
                                                {
                                                    openBtn = new OpenGrindButton();
                                                }
                                                openBtn.Invoke(str);
                                                UiInputMod.setOnPressA(new CraftSkeleton(name, boneConsume));
                                            }
                                            else
                                            {
                                                BottomBtn.openAlert.Invoke(Lang.text(@"骨骼不足"));
                                            }
                                        }
                                        else
                                        {
                                            //dust
                                            //line all
                                            BottomBtn.openLtrtBtnA(Lang.text(@"研磨成骨粉"));
                                            // Grinding shows the dust gained per bone and binds A
                                            // through setOnBtnAMute to GrindBone.
                                            BaseUiMod.setRsc(true, BaseRsc.BoneDust, DistanceLimits.BoneDustByBone);
                                            UiInputMod.setOnBtnAMute(new GrindBone(name));
                                        }
                                    }
                                    else
                                    {
                                        // no matrial
                                        BaseUiMod.setRsc(true, BaseRsc.BoneDust, 0);
                                        // Outside material mode a bone pile shows no dust change,
                                        // TutPannel.runBone runs, and A enters material mode.
                                        var activeGoFrame = UiManager.OpenPannelObj("frame");
                                        var currentFrame = activeGoFrame;
                                        UnityEngine.GameObject activeGo1 = UiManager.OpenPannelObj("boneTransform").TextByName["bone"].activeGo;
                                        UnityEngine.GameObject item = activeGo1;
                                        BottomBtn.openBtnA(Lang.text(@"选择"));
                                        TutPannel.runBone();
                                        UiInputMod.setOnBtnA(new EnterMaterialMode());
                                    }
                                    break;
                                }
                            case FSharpChoice<BodyGift[], int, int>.Choice3Of3 forceVar_ when forceVar_ is FSharpChoice<BodyGift[], int, int>.Choice3Of3:
                                {
                                    FSharpChoice<BodyGift[], int, int>.Choice3Of3 des = (FSharpChoice<BodyGift[], int, int>.Choice3Of3)bal;
                                    int item = des.Item;
                                    var activeGoFrame = UiManager.OpenPannelObj("frame");
                                    var currentFrame = activeGoFrame;
                                    UnityEngine.GameObject activeGo1 = UiManager.OpenPannelObj("boneTransform").TextByName["skull"].activeGo;
                                    UnityEngine.GameObject skullGo = activeGo1;
                                    // A skull is ground straight from the grid in any mode, with
                                    // the dust gained per skull shown and A bound to GrindSkull.
                                    BaseUiMod.setRsc(true, BaseRsc.BoneDust, DistanceLimits.BoneDustBySkull);
                                    BottomBtn.openBtnA(Lang.text(@"研磨成骨粉"));
                                    UiInputMod.setOnBtnAMute(new GrindSkull(name));
                                    break;
                                }
                            default:
                                break;
                        }

                    }
                }


            }
            else { }
        }
        /// <summary>
        /// Entry point: resets mode 0, every cursor and the page, rebuilds TempArr and, if there
        /// are entries, starts the red background lerp and draws with isLerpGray set. With an empty
        /// list nothing is drawn, but MainUpdateHandler is still installed.
        /// </summary>
        public static void run()
        {
            Stat = 0;
            MainIdx.Reset();
            GiftIdx.value = 0;
            MatIdx.value = 0;
            PgeIdx.value = 0;
            updTempArr();
            if (TempArr.Count > 0)
            {
                // Red Bg
                RedBg.lerp();

                // up
                upd<bool>(false, true, false);
            }
            else { }

            // main upd
            UiInputMod.setMainUpd(new MainUpdateHandler());
        }

        /// <summary>
        /// Redraw delegate that ignores its flags.
        /// </summary>
        internal sealed class NoOpUpdate : FSharpFunc<Tuple<bool, bool, bool>, Unit>
        {
            internal NoOpUpdate()
            {
            }
            public override Unit Invoke(Tuple<bool, bool, bool> x)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds one skeleton entry per saved skeleton, storing its index i and its gift array.
        /// </summary>
        internal sealed class AddGiftSetEntry : OptimizedClosures.FSharpFunc<int, Tuple<string, BodyGift[]>, Unit>
        {
            internal AddGiftSetEntry()
            {
            }
            public override Unit Invoke(int i, Tuple<string, BodyGift[]> tupledArg)
            {
                string name = tupledArg.Item1;
                BodyGift[] idxs = tupledArg.Item2;
                TempArr.Add(new Tuple<string, int, FSharpChoice<BodyGift[], int, int>>(name, i, FSharpChoice<BodyGift[], int, int>.NewChoice1Of3(idxs)));
                return null;
            }
        }

        /// <summary>
        /// Adds one bone-pile entry with its source index and bone count.
        /// </summary>
        internal sealed class AddBoneEntry : OptimizedClosures.FSharpFunc<int, Tuple<string, int>, Unit>
        {
            internal AddBoneEntry()
            {
            }
            public override Unit Invoke(int i, Tuple<string, int> tupledArg)
            {
                string name = tupledArg.Item1;
                int cnt = tupledArg.Item2;
                TempArr.Add(new Tuple<string, int, FSharpChoice<BodyGift[], int, int>>(name, i, FSharpChoice<BodyGift[], int, int>.NewChoice2Of3(cnt)));
                return null;
            }
        }

        /// <summary>
        /// Adds one skull entry with its source index and skull count.
        /// </summary>
        internal sealed class AddSkullEntry : OptimizedClosures.FSharpFunc<int, Tuple<string, int>, Unit>
        {
            internal AddSkullEntry()
            {
            }
            public override Unit Invoke(int i, Tuple<string, int> tupledArg)
            {
                string name = tupledArg.Item1;
                int cnt = tupledArg.Item2;
                TempArr.Add(new Tuple<string, int, FSharpChoice<BodyGift[], int, int>>(name, i, FSharpChoice<BodyGift[], int, int>.NewChoice3Of3(cnt)));
                return null;
            }
        }

        /// <summary>
        /// Used for the cursor cell in browse mode.
        /// </summary>
        internal sealed class SelectBoxHandler : FSharpFunc<UnityEngine.GameObject, Unit>
        {
            internal SelectBoxHandler()
            {
            }
            public override Unit Invoke(UnityEngine.GameObject go)
            {
                BaseUiMod.setSelBox(go);
                return null;
            }
        }

        /// <summary>
        /// Used for the cursor cell in modes 1 and 2, where the grid cursor is not the active
        /// input.
        /// </summary>
        internal sealed class LockBoxHandler : FSharpFunc<UnityEngine.GameObject, Unit>
        {
            internal LockBoxHandler()
            {
            }
            public override Unit Invoke(UnityEngine.GameObject go)
            {
                BaseUiMod.setLockBox(go);
                return null;
            }
        }

        /// <summary>
        /// Per-cell refresh for the main grid: i is the slot on the page and realIdxs maps slots to
        /// TempArr indices.
        /// </summary>
        internal sealed class RefreshPageItem : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit>
        {
            public bool isEft;
            public int[] realIdxs;
            internal RefreshPageItem(bool isEft, int[] realIdxs)
            {
                this.isEft = isEft;
                this.realIdxs = realIdxs;
            }
            public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg)
            {
                TextImg item1 = tupledArg.Item1;
                IDictionary<string, TextImg> drr = tupledArg.Item2;
                // The cursor cell gets a selection box in browse mode and a lock box otherwise,
                // plus the count text effect when isEft is set.
                if (i == MainIdx.value)
                {
                    if (Stat == 0)
                    {
                        new SelectBoxHandler().Invoke(item1.go);
                    }
                    else
                    {
                        new LockBoxHandler().Invoke(item1.go);
                    }
                    if (isEft)
                    {
                        BaseUiMod.setTextEft(0, drr[@"num"].text);
                    }
                    else { }
                }
                else { }
                // Slots past the end of realIdxs have no entry; a last page with 3 entries fills
                // slots 0 to 2 and leaves slots 3 to 14 empty.
                if (i < realIdxs.Length)
                {
                    string str = TempArr[realIdxs[i]].Item1;
                    FSharpChoice<BodyGift[], int, int> x;
                    Tuple<string, int, FSharpChoice<BodyGift[], int, int>> tupledArg0 = TempArr[realIdxs[i]];
                    string item10 = tupledArg0.Item1;
                    int item2 = tupledArg0.Item2;
                    FSharpChoice<BodyGift[], int, int> item3 = tupledArg0.Item3;
                    x = new Tuple<string, int, FSharpChoice<BodyGift[], int, int>>(item10, item2, item3).Item3;
                    // Each kind of entry is drawn by its own BaseUiMod helper: skeletons by name,
                    // bone piles and skulls with their count.
                    if (x is FSharpChoice<BodyGift[], int, int>.Choice1Of3)
                    {
                        FSharpChoice<BodyGift[], int, int>.Choice1Of3 idxs = (FSharpChoice<BodyGift[], int, int>.Choice1Of3)x;
                        BaseUiMod.skeletonObj(drr, str);
                    }
                    else
                    {
                        if (x is FSharpChoice<BodyGift[], int, int>.Choice2Of3)
                        {
                            FSharpChoice<BodyGift[], int, int>.Choice2Of3 cnt = (FSharpChoice<BodyGift[], int, int>.Choice2Of3)x;
                            int item4 = cnt.Item;
                            BaseUiMod.boneObj(drr, str, item4);
                        }
                        else
                        {
                            FSharpChoice<BodyGift[], int, int>.Choice3Of3 cnt0 = (FSharpChoice<BodyGift[], int, int>.Choice3Of3)x;
                            int item5 = cnt0.Item;
                            BaseUiMod.skullObj(drr, str, item5);
                        }
                    }
                }
                else
                {
                    UnityEngine.GameObject activeGo = drr["empty"].activeGo;
                }
                return null;
            }
        }

        /// <summary>
        /// Back action pushed by EnterGiftMode: returns to browse mode, lerps the red background
        /// and redraws; it differs from ReturnToMainState only in the third flag.
        /// </summary>
        internal sealed class ResetToMainState : FSharpFunc<Unit, Unit>
        {
            internal ResetToMainState()
            {
            }
            public override Unit Invoke(Unit u)
            {
                Stat = 0;
                RedBg.lerp();
                return UpdateAction.Invoke(new Tuple<bool, bool, bool>(false, false, true));
            }
        }

        /// <summary>
        /// X handler on a skeleton in browse mode: gift mode starts at the first gift, the screen
        /// redraws, then ResetToMainState is pushed so Back leaves gift mode.
        /// </summary>
        internal sealed class EnterGiftMode : FSharpFunc<Unit, Unit>
        {
            internal EnterGiftMode()
            {
            }
            public override Unit Invoke(Unit u)
            {
                Stat = 1;
                GiftIdx.value = 0;
                UpdateAction.Invoke(new Tuple<bool, bool, bool>(false, false, true));
                BackMod.add(new ResetToMainState());
                return null;
            }
        }

        /// <summary>
        /// Fills one gift cell; curGiftLv is the unlocked count and giftGrid the gift grid.
        /// </summary>
        internal sealed class RefreshGiftItem : OptimizedClosures.FSharpFunc<int, BodyGift, Unit>
        {
            public int curGiftLv;
            public GridObj giftGrid;
            internal RefreshGiftItem(int curGiftLv, GridObj giftGrid)
            {
                this.curGiftLv = curGiftLv;
                this.giftGrid = giftGrid;
            }
            public override Unit Invoke(int i, BodyGift x)
            {
                UnityEngine.UI.Text row = giftGrid.activeArr[i].Item2["text"].text;
                string name0 = UiTool.nonBreakSpace(Lang.text(Utils.enumStr(x)));

                // In gift mode the cursor row is prefixed with Mark1.
                if (Stat == 1)
                {
                    if (i == GiftIdx.ValueStore)
                    {
                        row.text = $"{UiTool.Mark1}{name0}";
                    }
                    else
                    {
                        row.text = name0;
                    }
                }
                else { row.text = name0; }

                UnityEngine.Transform transform = row.transform.GetChild(0);
                string item;
                // Rows at or past curGiftLv are gray (locked); unlocked rows are dark, except the
                // cursor row outside browse mode, which turns on the row's first child instead and
                // keeps its colour. With curGiftLv 2 and the cursor on 1: row 0 dark, row 1 child
                // shown, rows 2 onward gray.
                if (i >= curGiftLv)
                {
                    item = "gray";
                }
                else
                {
                    if (Stat == 0)
                    {
                        item = "dark";
                    }
                    else
                    {
                        if (i == GiftIdx.ValueStore)
                        {
                            item = "";
                        }
                        else
                        {
                            item = "dark";
                        }
                    }
                }
                // The row's first child is turned off whenever a colour is applied.
                if (string.Equals(item, ""))
                {
                    transform.gameObject.SetActive(true);
                }
                else
                {
                    transform.gameObject.SetActive(false);
                    row.color = UiManager.c(item);
                }
                return null;
            }
        }

        /// <summary>
        /// A handler on a skeleton: removes it by its save-list index, returns BoneSalvage bones to
        /// the character and rebuilds the list.
        /// </summary>
        internal sealed class DismantleSkeleton : FSharpFunc<Unit, Unit>
        {
            public int selfIdx;
            public string chrName;
            internal DismantleSkeleton(int selfIdx, string chrName)
            {
                this.selfIdx = selfIdx;
                this.chrName = chrName;
            }
            public override Unit Invoke(Unit u)
            {
                playBoneSfx();
                SaveData.Skeletons.RemoveAt(selfIdx);
                SaveData.chgBoneCnt(chrName, DistanceLimits.BoneSalvage);
                updTempArr();
                // With no entries left the top back action runs and nothing is redrawn; otherwise
                // the page is corrected, browse mode restored and the screen redrawn.
                if (TempArr.Count == 0)
                {
                    BackMod.InvokeTopBackAction();
                    return null;
                }
                else { }
                checkPge();
                Stat = 0;
                return UpdateAction.Invoke(new Tuple<bool, bool, bool>(false, false, false));
            }
        }

        /// <summary>
        /// Plain A button; used for assembling while the crafting tutorial flag is set.
        /// </summary>
        internal sealed class OpenDismantleButton : FSharpFunc<string, Unit>
        {
            internal OpenDismantleButton()
            {
            }
            public override Unit Invoke(string str)
            {
                BottomBtn.openBtnA(str);
                return null;
            }
        }

        /// <summary>
        /// Button opened through openLtrtBtnA; used for assembling when the crafting tutorial flag
        /// is not set.
        /// </summary>
        internal sealed class OpenGrindButton : FSharpFunc<string, Unit>
        {
            internal OpenGrindButton()
            {
            }
            public override Unit Invoke(string str)
            {
                BottomBtn.openLtrtBtnA(str);
                return null;
            }
        }

        /// <summary>
        /// A handler for assembling: spends boneConsume bones and adds a skeleton whose random
        /// gifts number GiftCntDict for the character.
        /// </summary>
        internal sealed class CraftSkeleton : FSharpFunc<Unit, Unit>
        {
            public string chrName;
            public int boneConsume;
            internal CraftSkeleton(string chrName, int boneConsume)
            {
                this.chrName = chrName;
                this.boneConsume = boneConsume;
            }
            public override Unit Invoke(Unit u)
            {
                TutPannel.setTut(OtherTutTyp.Bone);
                playBoneSfx();
                SaveData.chgBoneCnt(chrName, -boneConsume);
                SaveData.Skeletons.Add(new Tuple<string, BodyGift[]>(chrName, BodyGiftMod.rdmBodyGifts(chrName, DistanceLimits.GiftCntDict[chrName])));
                updTempArr();
                // The new skeleton is last in Skeletons and, since skeletons lead TempArr, at the
                // same TempArr index; page and slot follow from it. With 17 skeletons the index is
                // 16, giving page 1 and slot 1.
                int pgeCnt = (SaveData.Skeletons.Count - 1) / EachPgeCnt;
                int idxCnt = SaveData.Skeletons.Count - 1 - pgeCnt * EachPgeCnt;
                PgeIdx.value = pgeCnt;
                MainIdx.setIdx(idxCnt, Column);
                // Runs the top back action, in material mode the ReturnToMainState pushed on
                // entry, which restores browse mode and redraws at the new skeleton.
                BackMod.InvokeTopBackAction();
                return null;
            }
        }

        /// <summary>
        /// A handler for a nonzero material slot: one bone becomes BoneDustByBone dust.
        /// </summary>
        internal sealed class GrindBone : FSharpFunc<Unit, Unit>
        {
            public string chrName;
            internal GrindBone(string chrName)
            {
                this.chrName = chrName;
            }
            public override Unit Invoke(Unit u)
            {
                playBoneBreakSfx();
                SaveData.chgBoneCnt(chrName, -1);
                SaveData.BaseRscDict[BaseRsc.BoneDust] = SaveData.BaseRscDict[BaseRsc.BoneDust] + DistanceLimits.BoneDustByBone;
                updTempArr();
                // On an empty list two back actions run, one for material mode and one beyond it.
                // While bones remain the screen redraws with the count effect; when none remain a
                // single back action leaves material mode.
                if (TempArr.Count == 0)
                {
                    BackMod.InvokeTopBackAction();
                    BackMod.InvokeTopBackAction();
                    return null;
                }
                else { }
                checkPge();
                if (SaveData.boneCnt(chrName) > 0)
                {
                    return UpdateAction.Invoke(new Tuple<bool, bool, bool>(true, false, false));
                }
                else
                {
                    BackMod.InvokeTopBackAction();
                }
                return null;
            }
        }

        /// <summary>
        /// Back action pushed by EnterMaterialMode: browse mode, red background lerp, redraw.
        /// </summary>
        internal sealed class ReturnToMainState : FSharpFunc<Unit, Unit>
        {
            internal ReturnToMainState()
            {
            }
            public override Unit Invoke(Unit u)
            {
                Stat = 0;
                RedBg.lerp();
                return UpdateAction.Invoke(new Tuple<bool, bool, bool>(false, false, false));
            }
        }

        /// <summary>
        /// A handler on a bone pile outside mode 2: material mode at slot 0, lerp, redraw, then
        /// ReturnToMainState is pushed for Back.
        /// </summary>
        internal sealed class EnterMaterialMode : FSharpFunc<Unit, Unit>
        {
            internal EnterMaterialMode()
            {
            }
            public override Unit Invoke(Unit u)
            {
                Stat = 2;
                MatIdx.value = 0;
                RedBg.lerp();
                UpdateAction.Invoke(new Tuple<bool, bool, bool>(false, false, false));
                BackMod.add(new ReturnToMainState());
                return null;
            }
        }

        /// <summary>
        /// A handler on a skull: one skull becomes BoneDustBySkull dust. Grinding a skull does not
        /// enter a mode, so an empty list runs only one back action, and the count effect plays
        /// only while skulls of that name remain.
        /// </summary>
        internal sealed class GrindSkull : FSharpFunc<Unit, Unit>
        {
            public string chrName;
            internal GrindSkull(string chrName)
            {
                this.chrName = chrName;
            }
            public override Unit Invoke(Unit u)
            {
                playBoneBreakSfx();
                SaveData.chgSkullCnt(chrName, -1);
                SaveData.BaseRscDict[BaseRsc.BoneDust] = SaveData.BaseRscDict[BaseRsc.BoneDust] + DistanceLimits.BoneDustBySkull;
                updTempArr();
                if (TempArr.Count == 0)
                {
                    BackMod.InvokeTopBackAction();
                    return null;
                }
                else { }
                checkPge();
                return UpdateAction.Invoke(new Tuple<bool, bool, bool>(SaveData.skullCnt(chrName) > 0, false, false));
            }
        }

        /// <summary>
        /// Unpacks the flag tuple into upd, so a value of this type can serve as UpdateAction.
        /// </summary>
        internal sealed class UpdateFromTuple : FSharpFunc<Tuple<bool, bool, bool>, Unit>
        {
            internal UpdateFromTuple()
            {
            }
            public override Unit Invoke(Tuple<bool, bool, bool> x)
            {
                upd<bool>(x.Item1, x.Item2, x.Item3);
                return null;
            }
        }

        /// <summary>
        /// Checked in order, and the first match redraws without effects: the cursor filter of the
        /// current mode, then a page change in browse mode. The material cursor is not checked
        /// while the crafting tutorial flag is set, and a page change resets the main cursor so it
        /// starts on the new page.
        /// </summary>
        internal sealed class MainUpdateHandler : FSharpFunc<Unit, Unit>
        {
            internal MainUpdateHandler()
            {
            }
            public override Unit Invoke(Unit u)
            {
                if (Stat == 0 && MainIdx.FilterStore.Invoke(null))
                {
                    upd<bool>(false, false, false);
                    return null;
                }
                if (Stat == 1 && GiftIdx.FilterStore.Invoke(null))
                {
                    upd<bool>(false, false, false);
                    return null;
                }
                if (!SaveData.OtherTutDict[OtherTutTyp.CrudChr] && Stat == 2 && MatIdx.FilterStore.Invoke(null))
                {
                    upd<bool>(false, false, false);
                    return null;
                }
                if (Stat == 0 && TempArr.Count > EachPgeCnt && PgeIdx.FilterStore.Invoke(null))
                {
                    MainIdx.Reset();
                    upd<bool>(false, false, false);
                    return null;
                }
                return null;
            }
        }
    }

}
