using System;
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    public static partial class BloodAltarPannel
    {
        internal sealed partial class BloodPourAction
        {
            /// <summary>
            /// Runs every frame A is held. A drop falls each time PressColdTime runs out: every
            /// 0.2 s at first, every 0.02 s once ten have fallen. Reaching the next threshold is a
            /// new level, drawn with the chalice effect; a new equipment level empties that
            /// starting equipment slot, so the next start rolls it again with the new count.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                if (!BloodAltarPannel.PressColdTime.isOver)
                {
                    return null;
                }
                BloodAltarPannel.PressColdTime.reset();
                BloodAltarPannel.AddBloodCnt = BloodAltarPannel.AddBloodCnt + 1;
                if (BloodAltarPannel.SpdStat == 0 && BloodAltarPannel.AddBloodCnt >= 10)
                {
                    BloodAltarPannel.SpdStat = 1;
                    BloodAltarPannel.PressColdTime = new ColdTime(0.02f);
                }
                SaveData.BaseRscDict[BaseRsc.Blood] = SaveData.BaseRscDict[BaseRsc.Blood] - 1;
                SaveData.BloodProcDict[this.curKey] = SaveData.BloodProcDict[this.curKey] + 1;
                if (BloodAltarPannel.SfxColdTime.isOver)
                {
                    BloodAltarPannel.SfxColdTime.reset();
                    SoundEffects.playGo("absorbBlood");
                }
                bool isLvUp = Array.IndexOf(this.Procs, SaveData.BloodProcDict[this.curKey]) > 0;
                if (isLvUp && this.curKey.IsEquip)
                {
                    new ClearEquipSlot().Invoke(((BloodObj.Equip)this.curKey).item);
                }
                return BloodAltarPannel.UpdateHandler.Invoke(isLvUp ? 2 : 1);
            }
        }
    }
}
