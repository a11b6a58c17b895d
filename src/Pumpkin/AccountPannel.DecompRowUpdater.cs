using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    public static partial class AccountPannel
    {
        internal sealed partial class DecompRowUpdater
        {
            /// <summary>
            /// Row i shows body i: its picture, level, the experience its kills brought, and its
            /// decay, which climbs from the old value to the new one a point every 0.05 s after
            /// the area's base gain is shown. The first row ends with the decay tutorial.
            /// </summary>
            public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg)
            {
                IDictionary<string, TextImg> td = tupledArg.Item2;
                ChrPlus chr = this.btlChrs[i];
                int oldDecomp = this.oldInfos[i].Item3;
                Tuple<int, int, int> newInfo = this.newInfos[i];
                int addExp = Utils.op_BarGreaterGreater(SaveData.BodyStats[i].KilledList.ToArray(), new IntSecondSelector()).Sum();
                BaseUiMod.chrObj(td, chr.ChrName);
                td["lv"].text.text = UiTool.lvStr(newInfo.Item1 + 1);
                td["exp"].text.text = "EXP +" + addExp.ToString(CultureInfo.InvariantCulture);
                td["oldDecomp"].text.text = oldDecomp.ToString(CultureInfo.InvariantCulture) + "%";
                td["addDecomp"].text.text = "+" + this.baseDecompAdd.ToString(CultureInfo.InvariantCulture) + "%";
                FSharpRef<int> curDecomp = new FSharpRef<int>(oldDecomp);
                FSharpFunc<Unit, Unit> show = new DecompDisplayUpdater(td, curDecomp);
                show.Invoke(null);
                Utils.excute<Task>(new Task(new DecompChangedCheck(newInfo.Item3, curDecomp), new DecompTimerTick(new ColdTime(0.05f), show, curDecomp), new DiscardUnitBack(), new DecayStartAction(i)));
                return null;
            }
        }
    }
}
