/*
 * Fills the tower object info panels for one room object. It first sets the red background and the
 * bottom button, choosing a confirm button or a plain line. It then branches on the object's tag
 * to fill the photo panel's named texts and to build a description. That description is finally
 * written to the info text panel. Room box events, equipment boxes, base-resource boxes and battle
 * rooms each get their own layout. Any other tag leaves the description empty.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class TowerInfoPannel
    {
        public static void run(bool isConfirm, RoomObj roomObj)
        {
            RedBg.lerp();
            RedBg.mid();
            // isConfirm chooses the bottom control: a button labelled with localized text, or just
            // a line.
            if (isConfirm)
            {
                BottomBtn.openBtnA(Lang.text("确定"));
            }
            else
            {
                BottomBtn.openLine();
            }
            // The photo panel's text map is handed to each BaseUiMod filler below, which writes
            // into it for the selected object type.
            IDictionary<string, TextImg> dict = UiHelper.OpenPannelObj("towerObjInfoPhoto").TextByName;
            string text;
            if (roomObj.Tag == RoomObj.Tags.RoomEvt)
            {
                RoomObj.RoomEvt roomEvt = (RoomObj.RoomEvt)roomObj;
                GameEvent item = roomEvt.item;
                BaseUiMod.eventObj(dict, item);
                text = UiTool.evtDescribeStr(item);
            }
            else
            {
                // Only the first box entry is shown, so the box array must hold at least one
                // entry; its Item2 count is used only for base resources.
                if (roomObj.Tag == RoomObj.Tags.RoomBox)
                {
                    RoomObj.RoomBox roomBox = (RoomObj.RoomBox)roomObj;
                    Tuple<BoxObj, int>[] item2 = roomBox.item;
                    int item3 = item2[0].Item2;
                    BoxObj item4 = item2[0].Item1;
                    BoxObj boxObj = item4;
                    if (boxObj.Tag == BoxObj.Tags.Equip)
                    {
                        BoxObj.Equip equip = (BoxObj.Equip)boxObj;
                        EquipPlus item5 = equip.item;
                        BaseUiMod.equipObj(dict, item5, false);
                        // EquipUiMod.info returns lines plus a trailing string, and the code below
                        // expects at least two lines.
                        Tuple<string[], string> tuple = EquipUiMod.info(item5);
                        string item6 = tuple.Item2;
                        string[] item7 = tuple.Item1;
                        // Every line except the last two is merged into one dot-joined line. For
                        // example, five lines a to e give num = 3, and the text becomes "a·b·c",
                        // then d, e and the trailing string on separate lines.
                        int num = item7.Length - 2;
                        string[] array = item7;
                        // op_DotDotGreater receives the count and an index-to-element function
                        // over the info lines.
                        string[] array2 = Utils.op_DotDotGreater<string>(num, new TowerInfoPannel.ArrayItemFunc(array));
                        text = UiTool.joinBy(Utils.NewLine, new string[]
                        {
                            UiTool.joinByDot.Invoke(array2),
                            item7[item7.Length - 2],
                            item7[item7.Length - 1],
                            item6
                        });
                    }
                    else
                    {
                        // Base resources take their description from the enum name of the
                        // resource.
                        if (boxObj.Tag == BoxObj.Tags.BaseRscBox)
                        {
                            BoxObj.BaseRscBox baseRscBox = (BoxObj.BaseRscBox)boxObj;
                            BaseRsc item8 = baseRscBox.item;
                            BaseUiMod.baseRscObj(dict, item8, item3);
                            text = UiTool.describeStr(Utils.enumStr<BaseRsc>(item8));
                        }
                        else
                        {
                            // Box kinds other than Equip and BaseRscBox get an empty description,
                            // though the photo panel is not filled for them.
                            text = "";
                        }
                    }
                }
                else
                {
                    if (roomObj.Tag == RoomObj.Tags.RoomBattle)
                    {
                        RoomObj.RoomBattle roomBattle = (RoomObj.RoomBattle)roomObj;
                        string item9 = roomBattle.item;
                        BaseUiMod.chrObj(dict, item9);
                        string[] array3 = UiTool.chrInfo(item9);
                        string[] array4;
                        // For a boss, a localized label coloured blue is put before the character
                        // info lines, so it shows as the first line.
                        if (DistanceLimits.isBoss(item9))
                        {
                            string[] item10 = array3;
                            string text2 = Lang.text("英雄");
                            string[] withHead = Utils.addHead<string>(UiHelper.hexC("blue").Invoke(text2), item10);
                            array4 = withHead;
                        }
                        else
                        {
                            array4 = array3;
                        }
                        text = UiTool.joinBy(Utils.NewLine, array4);
                    }
                    else
                    {
                        // Any room tag other than event, box or battle also ends with empty text.
                        text = "";
                    }
                }
            }
            string txt = text;
            UiHelper.OpenPannelObj("towerObjInfoText").TextImage.text.text = txt;
        }

        /// <summary>
        /// Closure that lets op_DotDotGreater read lines from the captured array by index.
        /// </summary>
        [Serializable]
        internal sealed class ArrayItemFunc : FSharpFunc<int, string>
        {
            [DebuggerNonUserCode]
            internal ArrayItemFunc(string[] array)
            {
                this.array = array;
            }

            /// <summary>
            /// ArrayModule.Get is a bounds-checked read, so the index must lie between 0 and the
            /// array length minus one.
            /// </summary>
            public override string Invoke(int index)
            {
                return ArrayModule.Get<string>(this.array, index);
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string[] array;
        }
    }
}
