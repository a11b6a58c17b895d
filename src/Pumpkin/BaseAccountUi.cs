/*
 * Runs the account screens shown between expeditions. RunAccountFlow clears the open panels and
 * picks one path. It ends the run with a game-over explanation, shows a hero buff first, or goes
 * straight to the day count. Each screen ends with a single A button built by openBottomBtn, whose
 * handler is one of the nested FSharpFunc classes. Those handlers chain the screens: buff, then
 * day count, then the optional last-area notice, then the caller's endf. The day counter and the
 * hero buff live in SaveData, which these steps read and sometimes change.
 */
namespace Pumpkin
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Microsoft.FSharp.Core;
    using UnityEngine;
    using UnityEngine.UI;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class BaseAccountUi
    {
        /// <summary>
        /// Grays the camera, shows the days left in the color uiColStr.leftDay picks for the
        /// current count, and calls SaveDataFunc.setMaps. Its button runs DayCountContinue, so endf
        /// runs only after the player presses A.
        /// </summary>
        internal static void runDayCnt(FSharpFunc<Unit, Unit> endf)
        {
            CamPaint.toGrayCore();

            UiManager.OpenPannelObj("areaText").TextImage.text.text = UiManager.hexC(uiColStr.leftDay(SaveData.DayCnt)).Invoke(UiTool.dayLeftStr(SaveData.DayCnt));

            SaveDataFunc.setMaps();

            openBottomBtn(new DayCountContinue(endf));
        }

        /// <summary>
        /// The continue button; A goes on to endf.
        /// </summary>
        internal static void openBottomBtn(FSharpFunc<Unit, Unit> endf)
        {
            BottomBtn.openBtnA(Lang.text("继续"));

            UiInputMod.setOnBtnA(endf);
        }

        /// <summary>
        /// Every boss of this difficulty is down, so the last area opens: its name is shown before
        /// going on.
        /// </summary>
        internal static void runShowHall2(FSharpFunc<Unit, Unit> endf)
        {
            UiManager.OpenPannelObj("border");

            UiManager.OpenPannelObj("story").TextImage.text.text = Lang.text("hall2");

            openBottomBtn(endf);
        }

        /// <summary>
        /// Shows the game-over explanation text. Pressing A runs GameOverScreen rather than any
        /// endf, so the flow never returns to the caller.
        /// </summary>
        internal static void runGameOverExplain(string str)
        {
            UiManager.OpenPannelObj("border");

            UiManager.OpenPannelObj("story").TextImage.text.text = str;

            openBottomBtn(new GameOverScreen());
        }

        /// <summary>
        /// Shows a hero buff as a heading plus its description. A positive buff keeps the heading
        /// text unchanged through IdentityString, while a negative one is wrapped in the Alert
        /// color. Pressing A runs DayCountAdvance, so the day count screen follows the buff screen.
        /// </summary>
        internal static void runStatBuff(FSharpFunc<Unit, Unit> endf, Tuple<HeroBuff, bool> heroBuff)
        {
            LoadingPannel.runBg("read", true);

            UiManager.OpenPannelObj("border");

            var buff = heroBuff.Item1;

            var isPositive = heroBuff.Item2;

            var effectKey = isPositive ? "正面效果" : "负面效果";

            var effectText = Lang.textNoUpper(effectKey);

            var colorize = isPositive ? new IdentityString() : UiManager.hexC(uiColStr.Alert);

            var coloredEffect = colorize.Invoke(effectText);

            var buffText = UiTool.heroBuffStr(buff, isPositive);

            UiManager.OpenPannelObj("story").TextImage.text.text = coloredEffect + Utils.NewLine + buffText;

            openBottomBtn(new DayCountAdvance(endf));
        }

        /// <summary>
        /// Colors the stat frame, bar and both labels with the color for the current hero stat. It
        /// then writes the stat text and the percentage. The bar's fillAmount is the value divided
        /// by 100, so a HeroStatValue of 75 fills it to 0.75.
        /// </summary>
        internal static void updHeroStat(IDictionary<string, TextImg> td)
        {
            var color = UiManager.c(uiColStr.heroStat(SaveData.heroStat()));

            td["statFrame"].img.color = color;

            td["statValue"].img.color = color;

            td["statText"].text.color = color;

            td["statPer"].text.color = color;

            td["statText"].text.text = UiTool.heroStatStr();

            td["statPer"].text.text = SaveData.HeroStatValue.ToString(CultureInfo.InvariantCulture) + "%";

            td["statValue"].img.fillAmount = SaveData.HeroStatValue * 0.01F;
        }

        /// <summary>
        /// Branch order matters. The first test excludes 0 so that a zero day count reaches the
        /// time-up message. If the first two tests fail, the third shows its message only when
        /// SaveDataFunc.cantCrudNewChr(0) is true and ChrPluss is empty.
        /// </summary>
        public static void RunAccountFlow(FSharpFunc<Unit, Unit> endf)
        {
            UiManager.closeOpened();

            if (SaveData.DayCnt <= DistanceLimits.LastDay && SaveData.DayCnt != 0)
            {
                runGameOverExplain(Lang.texts.Invoke(new[]
                {
                    Lang.textNoUpper("demoEnd"), (15 - DistanceLimits.LastDay).ToString(CultureInfo.InvariantCulture)
                }));
            }
            else if (SaveData.DayCnt == 0)
            {
                runGameOverExplain(Lang.text("时间到了"));
            }
            else if (SaveDataFunc.cantCrudNewChr(0) && SaveData.ChrPluss.Count == 0)
            {
                runGameOverExplain(Lang.text("无法制作新肉体"));
            }
            else
            {
                var buffInfo = SaveData.HeroBuffInfo;

                if (buffInfo != null)
                {
                    var x = buffInfo.Value;

                    // An ActiveDay buff adds one day before any screen shows the count. The day
                    // count screen reached after the buff screen then shows the raised value.
                    if (x.Item1 == HeroBuff.ActiveDay)
                    {
                        SaveData.DayCnt = SaveData.DayCnt + 1;
                    }

                    runStatBuff(endf, x);

                    // Returning here defers runDayCnt. DayCountAdvance calls it once the buff
                    // screen is confirmed.
                    return;
                }

                runDayCnt(endf);
            }

            return;
        }

        [Serializable]
        internal sealed class DayCountContinue : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Unit, Unit> endf;

            public DayCountContinue(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                Unit new_Invoke;

                // When IsShowHall2 is set, the last-area notice comes in between. Its own button
                // calls endf directly, so the notice is not reached again on that press. Otherwise
                // endf runs at once.
                if (DistanceLimits.IsShowHall2)
                {
                    UiManager.closeOpened();

                    BaseAccountUi.runShowHall2(this.endf);

                    new_Invoke = null;
                }
                else
                {
                    new_Invoke = this.endf.Invoke(null);
                }

                return new_Invoke;
            }
        }

        [Serializable]
        internal sealed class RestartBattle : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit unitVar0)
            {
                return BtlFlow.Restart.Invoke(null);
            }
        }

        /// <summary>
        /// Stops all UI input, opens the gameOver panel, and passes RestartBattle to Utils.waitTask
        /// with a delay of 7. The battle flow then restarts from there.
        /// </summary>
        [Serializable]
        internal sealed class GameOverScreen : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit unitVar0)
            {
                UiManager.closeOpened();

                UiInputMod.stopAll();

                UiManager.OpenPannelObj("gameOver");

                Utils.excute<Task>(Utils.waitTask(7F, new RestartBattle()));

                return null;
            }
        }

        [Serializable]
        internal sealed class IdentityString : FSharpFunc<string, string>
        {
            public override string Invoke(string x)
            {
                return Operators.Identity(x);
            }
        }

        /// <summary>
        /// Closes the buff screen and opens the day count screen, passing the same endf along.
        /// </summary>
        [Serializable]
        internal sealed class DayCountAdvance : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Unit, Unit> endf;

            public DayCountAdvance(FSharpFunc<Unit, Unit> endf)
            {
                this.endf = endf;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                UiManager.closeOpened();

                BaseAccountUi.runDayCnt(this.endf);

                return null;
            }
        }
    }
}
