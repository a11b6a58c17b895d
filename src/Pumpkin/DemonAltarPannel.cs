/*
 * Runs the demon altar, where the player picks a new difficulty by adding or removing soul
 * crystals. OpenAltar may first raise MaxDiffculty by one step, then starts the selection at the
 * saved Difficulty. It also installs DemonAltarStep as the per-frame update. Each change to
 * SoulCrystalCount redraws the altar through RefreshAltar, which shows that many crystals and the
 * effects row for that count. The choice reaches SaveData only when ConfirmDemonAltar commits it.
 * That handler also saves and restarts the battle flow.
 */
namespace Pumpkin
{
    using System;
    using System.Globalization;
    using Microsoft.FSharp.Core;

    public static class DemonAltarPannel
    {
        /// <summary>
        /// Holds the working selection in UiRegistry. It differs from SaveData.Difficulty until the
        /// choice is confirmed.
        /// </summary>
        public static int SoulCrystalCount
        {
            get
            {
                return Bootstrap.UiRegistry.SoulCrystalCount;
            }
            set
            {
                Bootstrap.UiRegistry.SoulCrystalCount = value;
            }
        }

        /// <summary>
        /// Uses a separate text key when the count is 1, and colors the number blue.
        /// </summary>
        public static string heroCnt(int count)
        {
            return Lang.texts.Invoke(new[]
            {
                Lang.text(count == 1 ? "英雄数量1" : "英雄数量"), UiManager.hexC("blue").Invoke(count.ToString(CultureInfo.InvariantCulture))
            });
        }

        /// <summary>
        /// Appends one "+" per level, so level 2 adds "++" and level 0 adds nothing.
        /// </summary>
        public static string upgradeHero(int level)
        {
            return Lang.text("英雄强化") + (level == 0 ? "" : string.Join("", Utils.op_DotDotGreater<string>(level, new PlusSeparator())));
        }

        /// <summary>
        /// Holds six rows, indexed by the crystal count from 0 to 5. RefreshAltar reads
        /// infos[SoulCrystalCount], so the count must stay in that range.
        /// </summary>
        public static string[][] infos()
        {
            return new[]
            {
                Utils.arr<string>(heroCnt(1)), new[]
                {
                    Lang.text("更多种类的肉体"), upgradeHero(0), heroCnt(3)
                }, new[]
                {
                    Lang.text("更多种类的肉体") + "+", upgradeHero(1), heroCnt(5)
                }, new[]
                {
                    Lang.text("更多种类的肉体") + "++", upgradeHero(2),

                    Lang.text("部分肉块受到腐蚀"), Lang.text("灵魂结晶变黯淡"),
                    Lang.text("解锁caveRoom")
                }, new[]
                {
                    upgradeHero(3), Lang.text("部分敌人受到恶魔的强化"),
                    Lang.text("掉落专属武器")
                }, new[]
                {
                    upgradeHero(4), Lang.text("黄金使徒来袭"),
                    Lang.text("恶魔苏醒")
                }
            };
        }

        public static void RefreshAltar()
        {
            UiManager.closeOpened();

            UiInputMod.stopAX();

            RedBg.run(155.6F, 590.8F);

            BaseUiMod.setTopBtn3(Lang.text("恶魔祭坛"));

            var gridObj = UiManager.OpenGridObj("demonSoulCrystal");

            gridObj.setCnt(DemonAltarPannel.SoulCrystalCount);

            var his = UiManager.OpenPannelObj("demonSoulCrystal").TextByName;

            if (DemonAltarPannel.SoulCrystalCount == 0)
            {
                his["noCrystal"].text.text = Lang.text("无低等恶魔的灵魂结晶");
            }

            var infos = DemonAltarPannel.infos();

            var str = infos[DemonAltarPannel.SoulCrystalCount];

            his["text"].text.text = string.Join(Utils.NewLine, str);

            // Confirming is offered only when the selection differs from the saved difficulty, and
            // it needs a long press of A. Otherwise only a line is shown.
            if (DemonAltarPannel.SoulCrystalCount != SaveData.Difficulty)
            {
                BottomBtn.openBtnARed(Lang.text("确定"));

                UiInputMod.setOnPressALong(new ConfirmDemonAltar());
            }
            else
            {
                BottomBtn.openLine();
            }

            return;
        }

        public static void OpenAltar()
        {
            // Because of the else-if, each opening raises MaxDiffculty by at most one step: 2 to
            // 3, or 4 to 5.
            if (SaveData.MaxDiffculty == 2 && CSharpFunc.isGoat2.Invoke(null))
            {
                SaveData.MaxDiffculty = 3;
            }
            else if (SaveData.MaxDiffculty == 4 && CSharpFunc.isGoat4.Invoke(null))
            {
                SaveData.MaxDiffculty = 5;
            }

            DemonAltarPannel.SoulCrystalCount = SaveData.Difficulty;

            RedBg.lerp();

            DemonAltarPannel.RefreshAltar();

            UiInputMod.setMainUpd(new DemonAltarStep());

            return;
        }

        [Serializable]
        internal sealed class PlusSeparator : FSharpFunc<int, string>
        {
            public override string Invoke(int index)
            {
                return "+";
            }
        }

        [Serializable]
        internal sealed class ConfirmDemonAltar : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Clears the DemonSoul tutorial flag and commits the selection as Difficulty. It then
            /// stops input, updates the ossuary crystals and red light, and saves the important
            /// data. Finally it passes BtlFlow.Restart to Utils.waitTask with a delay of 2.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                SaveData.OtherTutDict[OtherTutTyp.DemonSoul] = false;

                SaveData.Difficulty = DemonAltarPannel.SoulCrystalCount;

                UiManager.closeOpened();

                InputAuthMod.stopInput();

                OssuaryScene.updDemonSoulCrystals();

                OssuaryScene.updDemonRedLight();

                SoundEffects.playGo("chgDemonSoulCrystal");

                CamPaint.toNormal();

                GameIO.saveImportant();

                Utils.excute<Task>(Utils.waitTask(2F, BtlFlow.Restart));

                return null;
            }
        }

        [Serializable]
        internal sealed class DemonAltarStep : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit unitVar0)
            {
                Unit new_Invoke;

                // Each call changes the count by at most one step. Going down is checked first and
                // needs a count above 0. Going up needs a count below MaxDiffculty, which keeps
                // the infos index in range.
                if (DemonAltarPannel.SoulCrystalCount > 0 &&
                    InputResponse.ltrtMute.Invoke(false))
                {
                    SoundEffects.playGo("demonSoulCrystal" +
                        Utils.rdmInt(0, 4).ToString(CultureInfo.InvariantCulture));

                    DemonAltarPannel.SoulCrystalCount = DemonAltarPannel.SoulCrystalCount - 1;

                    DemonAltarPannel.RefreshAltar();

                    new_Invoke = null;
                }
                else if (DemonAltarPannel.SoulCrystalCount < SaveData.MaxDiffculty &&
                         InputResponse.ltrtMute.Invoke(true))
                {
                    SoundEffects.playGo("demonSoulCrystal" +
                        Utils.rdmInt(0, 4).ToString(CultureInfo.InvariantCulture));

                    DemonAltarPannel.SoulCrystalCount = DemonAltarPannel.SoulCrystalCount + 1;

                    DemonAltarPannel.RefreshAltar();

                    new_Invoke = null;
                }
                else
                {
                    new_Invoke = null;
                }

                return new_Invoke;
            }
        }
    }
}
