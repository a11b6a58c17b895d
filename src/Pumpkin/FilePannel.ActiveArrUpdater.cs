using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
    public static partial class FilePannel
    {
        internal sealed partial class ActiveArrUpdater
        {
            /// <summary>
            /// Row i shows save slot i. A used slot is read into SaveData for its date and
            /// difficulty stars; RefreshView reads the highlighted slot back afterwards. The
            /// highlighted row binds A: an empty slot starts a new game, a used one continues, or,
            /// with DeleteIdx at 1, is deleted by a long hold.
            /// </summary>
            public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg)
            {
                IDictionary<string, TextImg> td = tupledArg.Item2;
                FSharpOption<string> info = FileInfoUi.Infos[i];
                if (info != null)
                {
                    GameSerDer.setImportObj(info.Value);
                    td["text"].text.text = SaveData.LastPlayTime;
                    Utils.iteri<Transform>().Invoke(new UpdateDifficultyStars()).Invoke(Utils.children(td["stars"].activeGo.transform));
                }
                else
                {
                    td["text"].text.text = Lang.text("空");
                }
                if (i != FilePannel.Idx.ValueStore)
                {
                    return null;
                }
                CSharpFunc.rectLerp.Invoke(new Tuple<GameObject, bool>(td["sel"].activeGo, this.isLerp));
                if (info == null)
                {
                    BottomBtn.openBtnA(Lang.text("开始游戏"));
                    UiInputMod.setOnBtnASfx("startGame", new StartNewGame());
                }
                else if (FilePannel.DeleteIdx.ValueStore == 0)
                {
                    BottomBtn.openLtrtBtnA(Lang.text("继续"));
                    UiInputMod.setOnBtnASfx("startGame", new ContinueLoadedGame());
                }
                else
                {
                    td["red"].img.fillAmount = 0f;
                    BottomBtn.openLtrtBtnARed(Lang.text("删除"));
                    UiInputMod.setOnPressALong(new DeleteSaveFile());
                }
                return null;
            }
        }
    }
}
