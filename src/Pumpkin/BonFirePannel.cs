/*
 * Builds and refreshes a paged grid panel of names taken from Bootstrap.UiRegistry, showing the
 * selected name's level, its progress toward the next level, and a button that spends one skull
 * for one progress point. Run rebuilds the open-name list from the difficulty tables, resets the
 * selection and page, draws once, and installs a main update callback that redraws whenever the
 * selection or page index reports a change. UpdatePanel reads the shared registry state and
 * SaveData on every call and keeps nothing between calls. The skull button changes SaveData and
 * then redraws only through UpdateAction, so the effect of a press is shown only when UpdateAction
 * is set to something that calls UpdatePanel, such as UpdateHandler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
namespace Pumpkin
{
    public static partial class BonFirePannel
    {
        // Grid layout, not implied by the code: five columns, three rows a page.
        public const int Column = 5;
        /// <summary>
        /// Page size, used both for the number of grid cells opened on each draw and for paging;
        /// paging input and the page label apply only when Names is longer than this.
        /// </summary>
        public const int EachPgeCnt = 15;

        /// <summary>
        /// Selection within the current page: an index into realIdxs, not into Names.
        /// </summary>
        public static CrossIdx MainIdx
        {
            get
            {
                return Bootstrap.UiRegistry.BonFireEmptyIdx;
            }
        }

        /// <summary>
        /// Current page; its ValueStore picks which slice of Names realIdxs returns.
        /// </summary>
        public static LineIdx PgeIdx
        {
            get
            {
                return Bootstrap.UiRegistry.BonFireLineIdx;
            }
        }

        public static string[] Names
        {
            get
            {
                return Bootstrap.UiRegistry.GiftNames;
            }
        }

        /// <summary>
        /// Filled by Run; a name found here is not darkened in the grid.
        /// </summary>
        public static string[] OpenChrNames
        {
            set
            {
                Bootstrap.UiRegistry.OpenChrNames = value;
            }
            get
            {
                return Bootstrap.UiRegistry.OpenChrNames;
            }
        }

        /// <summary>
        /// The skull button calls this with (stat, isLerpGray) after changing save data; the panel
        /// refreshes only if it points at code that redraws.
        /// </summary>
        public static FSharpFunc<Tuple<int, bool>, Unit> UpdateAction
        {
            set
            {
                Bootstrap.UiRegistry.BonFireToggleHandler = value;
            }
            get
            {
                return Bootstrap.UiRegistry.BonFireToggleHandler;
            }
        }

        /// <summary>
        /// stat 0 plays no effects, 1 plays the effect on the progress text, and 2 plays it on the
        /// level text and the fill image; isLerpGray is passed to rectLerp for the gray flag panel.
        /// </summary>
        public static void UpdatePanel(int stat, bool isLerpGray)
        {
            UiManager.setOfst("UP0", 0);
            UiInputMod.stopAX();
            UiManager.closeOpened();
            RedBg.up();
            UiManager.OpenPannelObj("baseLine");
            UiManager.OpenPannelObj("frame");

            {
                BaseUiMod.setTopBtn3(Lang.text("篝火"));
                // Its length is the number of filled slots on this page; cells past it get a
                // selection box at most, never a character.
                var realIdxs = PgeUiMod.realIdxs(BonFirePannel.EachPgeCnt, BonFirePannel.PgeIdx.ValueStore, BonFirePannel.Names.Length);


                {
                    // All fifteen cells are opened even on a short last page, and activeArr is
                    // then iterated with each cell's index.
                    UiManager.OpenGridObj("mainItems").setCnt(BonFirePannel.EachPgeCnt);
                    var items = UiManager.OpenGridObj("mainItems").activeArr;

                    Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>.FromConverter((int i) => FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>.FromConverter((Tuple<TextImg, IDictionary<string, TextImg>> tupledArg) =>
                    {
                        var sel = tupledArg.Item1;
                        var o = tupledArg.Item2;

                        if (i == MainIdx.value)
                        {
                            BaseUiMod.setSelBox(sel.go);
                        }
                        else
                        {
                        }

                        if (realIdxs.Length > i)
                        {
                            {
                                var chrName = BonFirePannel.Names[realIdxs[i]];


                                BaseUiMod.chrObj(o, chrName);

                                // Darkened to 0.4 of white when the name is neither free nor in
                                // OpenChrNames, or, on difficulty below 3, when isFreeChr2 holds.
                                if (!DistanceLimits.isFreeChr(chrName) && !Array.Exists(BonFirePannel.OpenChrNames, y => string.Equals(chrName, y)))
                                {
                                    o["chrSprite"].img.color = Utils.alpha(1, Color.white * 0.4f);
                                }
                                else if (SaveData.Difficulty < 3 && DistanceLimits.isFreeChr2(chrName))
                                {
                                    o["chrSprite"].img.color = Utils.alpha(1, Color.white * 0.4f);
                                }
                                else
                                {
                                }
                            }
                        }

                        // Null stands for F# unit.
                        return null;
                    }))).Invoke(items);
                    // Indexes realIdxs before SetFilter narrows the selection range, so MainIdx
                    // must already be in range from Reset or an earlier draw.
                    var ofs = realIdxs[MainIdx.value];
                    BonFirePannel.MainIdx.SetFilter(realIdxs.Length, Column);
                    var name = BonFirePannel.Names[ofs];
                    // The level is used below as a 1-based index (lv - 1) into GiftProcess, so the
                    // progress math needs lv of at least 1.
                    var lv = SaveDataFunc.giftLv(false, name);


                    {
                        BaseUiMod.setBigChrSprite.Invoke(new Tuple<bool, bool, string>(true, false, name));
                        BaseUiMod.setMiddleText(false, UiTool.joinBy(Utils.NewLine, UiTool.chrInfo(name)));

                        {
                            var ltrt = BonFirePannel.PgeIdx;
                            PgeUiMod.setLtrtf(BonFirePannel.EachPgeCnt, BonFirePannel.Names.Length, ltrt);

                            if (BonFirePannel.Names.Length > BonFirePannel.EachPgeCnt)
                            {
                                PgeUiMod.UpdatePageLabel(BonFirePannel.EachPgeCnt, BonFirePannel.PgeIdx.ValueStore, BonFirePannel.Names.Length);
                            }
                            else
                            {
                            }

                            var flagGray = UiManager.OpenPannelObj("giftFlagGray");

                            {
                                // Only Run's first draw passes true; redraws from input and from
                                // the skull button pass false.
                                CSharpFunc.rectLerp.Invoke(new Tuple<GameObject, bool>(flagGray.TextImage.activeGo, isLerpGray));

                                flagGray.TextByName["boneMemory2"].text.text = Lang.text("骨之回忆");

                                flagGray.TextByName["curLv"].text.color = UiManager.c(uiColStr.giftLv(lv));
                                flagGray.TextByName["curLv"].text.text = lv.ToString();

                                if (stat == 2)
                                {
                                    BaseUiMod.setTextEft(0, flagGray.TextByName["curLv"].text);
                                }
                                else
                                {
                                }

                                // The maximum level is tinted by the color tier of its own value.
                                flagGray.TextByName["maxLv"].text.text = UiManager.hexC(uiColStr.giftLv(DistanceLimits.GiftCntDict[name])).Invoke(DistanceLimits.GiftCntDict[name].ToString());
                                flagGray.TextByName["curDes"].text.text = Lang.text("当前深度");
                                flagGray.TextByName["maxDes"].text.text = Lang.text("最大深度");




                                BaseUiMod.setSkullRsc(true, name, 0);
                                // At the maximum level the progress fraction is fixed at MAX and a
                                // full fill, and there is no next threshold to read.
                                var max = lv == DistanceLimits.GiftCntDict[name];

                                Tuple<string, float> procInfo;

                                if (max)
                                {
                                    procInfo = new Tuple<string, float>("MAX", 1f);
                                }
                                else
                                {
                                    // Progress within the current level: with GiftProcess[lv-1] =
                                    // 10, GiftProcess[lv] = 15 and saved progress 12, this gives
                                    // "2/5" and a fill of 0.4.
                                    procInfo = new Tuple<string, float>((SaveData.GiftProcDict[name] - DistanceLimits.GiftProcess[lv - 1]).ToString() + "/" +
                                        (DistanceLimits.GiftProcess[lv - 1 + 1] - DistanceLimits.GiftProcess[lv - 1]).ToString(), (float)(SaveData.GiftProcDict[name] - DistanceLimits.GiftProcess[lv - 1])
                                        / (float)(DistanceLimits.GiftProcess[lv - 1 + 1] - DistanceLimits.GiftProcess[lv - 1]));
                                }

                                var proc = procInfo.Item1;
                                var proc2 = procInfo.Item2;

                                var rightDic = UiManager.OpenPannelObj("rightFrame");
                                rightDic.TextByName["proc"].text.text = proc;

                                if (stat == 1)
                                {
                                    BaseUiMod.setTextEft(0, UiManager.OpenPannelObj("rightFrame").TextByName["proc"].text);
                                }
                                else
                                {
                                }

                                var bonDic = UiManager.OpenPannelObj("bonFire");
                                // The fill image shows the same fraction as the progress text.
                                bonDic.TextByName["img"].img.fillAmount = proc2;

                                if (stat == 2)
                                {
                                    BaseUiMod.setImgEft(0, UiManager.OpenPannelObj("bonFire").TextByName["img"].img);
                                }
                                else
                                {
                                }

                                // At the maximum only the bottom line opens; below it, the skull
                                // button opens if at least one skull is held, otherwise an alert.
                                if (max)
                                {
                                    BottomBtn.openLine();
                                }
                                else
                                {
                                    if (SaveData.skullCnt(name) > 0)
                                    {
                                        BottomBtn.openBtnA(Lang.text("焚烧头骨"));
                                        // Removes one skull and adds one progress point, then
                                        // compares the new progress with the start threshold of
                                        // the level giftLv now reports; equality means this point
                                        // just began a new level.
                                        UiInputMod.setOnBtnAMute(FSharpFunc<Unit, Unit>.FromConverter(delegate(Unit unitVar0)
                                        {
                                            SaveData.chgSkullCnt(name, -1);
                                            SaveData.GiftProcDict[name] = SaveData.GiftProcDict[name] + 1;
                                            var eqLv = SaveData.GiftProcDict[name] == DistanceLimits.GiftProcess[SaveDataFunc.giftLv(false, name) - 1];

                                            if (eqLv)
                                            {
                                                SoundEffects.playGo("bigFire");
                                                OssuaryScene.playBigFire();
                                            }
                                            else
                                            {
                                                // An ordinary point plays a random clip from the
                                                // fireBurst set instead of the big fire.
                                                SoundEffects.play(SoundEffects.StoneAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict["fireBurst"]), 1f, 1.5f);
                                            }

                                            // A new level redraws with stat 2 (level and fill
                                            // effects), otherwise with stat 1 (progress text
                                            // effect).
                                            return BonFirePannel.UpdateAction.Invoke(new Tuple<int, bool>(eqLv ? 2 : 1, false));
                                        }));
                                    }
                                    else
                                    {
                                        BottomBtn.openAlert.Invoke(Lang.text("没有头骨"));
                                    }
                                }
                            }
                        }
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Opens the panel: must run before the main update callback can fire, since it is what
        /// installs that callback.
        /// </summary>
        public static void Run()
        {
            // Joins every value of FixChrDict for the current difficulty with the first item of
            // each pair in HideChrDict's second element.
            BonFirePannel.OpenChrNames = Utils.op_PlusPlus<string>(Utils.join<string>(Utils.toArray<string[]>().Invoke(DistanceLimits.FixChrDict[SaveData.Difficulty].Values)), Utils.op_BarGreaterGreater<Tuple<string, float>, string>(DistanceLimits.HideChrDict[SaveData.Difficulty].Item2, FSharpFunc<Tuple<string, float>, string>.FromConverter((Tuple<string, float> tupledArg) =>
            {
                var x = tupledArg.Item1;
                return x;
            })));
            // Selection and page are reset before the first draw so realIdxs[MainIdx.value] in
            // UpdatePanel stays in range.
            MainIdx.Reset();
            PgeIdx.value = 0;
            RedBg.lerp();
            BonFirePannel.UpdatePanel(0, true);
            UiInputMod.setMainUpd(FSharpFunc<Unit, Unit>.FromConverter(delegate(Unit unitVar0)
            {
                // A change in the selection redraws and returns, so the page check waits until a
                // later call.
                if (BonFirePannel.MainIdx.FilterStore.Invoke(null))
                {
                    BonFirePannel.UpdatePanel(0, false);
                    return null;
                }
                else
                {
                }

                // On a page change the selection is reset, since the new page may have fewer
                // filled slots than the old selection index.
                if (BonFirePannel.Names.Length > BonFirePannel.EachPgeCnt && BonFirePannel.PgeIdx.FilterStore.Invoke(null))
                {
                    BonFirePannel.MainIdx.Reset();
                    BonFirePannel.UpdatePanel(0, false);
                    return null;
                }
                else
                {
                }

                return null;
            }));
            // Called after the first draw and after the update callback has been installed.
            TutPannel.runBoneMemory();
        }

        [Serializable]
        internal sealed class NoOpUpdate : FSharpFunc<Tuple<int, bool>, Unit>
        {
            internal NoOpUpdate()
            {
            }

            public override Unit Invoke(Tuple<int, bool> x)
            {
                return null;
            }
        }

        [Serializable]
        internal sealed class UpdateHandler : FSharpFunc<Tuple<int, bool>, Unit>
        {
            internal UpdateHandler()
            {
            }

            public override Unit Invoke(Tuple<int, bool> x)
            {
                BonFirePannel.UpdatePanel(x.Item1, x.Item2);
                return null;
            }
        }
    }
}
