/*
 * Shows a story one page at a time. StartStory picks the music, resets the shared page index and
 * draws the first page through RefreshStory. On a page that is not the last, A advances the index
 * and redraws through StoryUpdater; on the last page A leaves the story instead.
 */
using Bootstrap;
using Microsoft.FSharp.Core;
using System;
using UnityEngine;
namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class StartStoryPannel
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static int Idx
        {
            get { return UiRegistry.SystemIndex; }
            set { UiRegistry.SystemIndex = value; }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static FSharpFunc<int, Unit> StoryUpdater
        {
            get { return UiRegistry.StoryUpdater; }
            set { UiRegistry.StoryUpdater = value; }
        }
        internal static void RefreshStory(int dictIdx)
        {
            var dict = UiManager.OpenPannelObj("startStory").TextByName;
            // GetEntry returns the picture name first and the page text second, for the given
            // story number and current page index.
            var ret = StartStoryText.GetEntry(dictIdx, StartStoryPannel.Idx);
            var txtStr = ret.Item2;
            var picStr = ret.Item1;
            dict["text"].text.text = txtStr;
            // Turning the text object off and on again makes Unity run its enable logic again for
            // the new text.
            dict["text"].go.SetActive(false); dict["text"].go.SetActive(true);

            // Of the children under bgs, only the one whose name equals the picture name is left
            // active; a name that matches none leaves them all hidden.
            Utils.iter<Transform>().Invoke(FSharpFunc<Transform, Unit>.FromConverter(x => { x.gameObject.SetActive(string.Equals(x.name, picStr)); return null; })).Invoke(Utils.children(dict["bgs"].activeGo.transform));
            if (StartStoryText.isLast(dictIdx, StartStoryPannel.Idx))
            {
                // On the last page, A leaves the story: story 0 goes back to the title screen and
                // any other story restarts the battle, and both first call stopAll and clear the
                // back actions.
                UiInputMod.setOnBtnASfx("toFight3", dictIdx == 0 ? FSharpFunc<Unit, Unit>.FromConverter(x => { UiInputMod.stopAll(); BackMod.clear(); TitlePannel.run(); return null; }) : FSharpFunc<Unit, Unit>.FromConverter(x => { UiInputMod.stopAll(); BackMod.clear(); return BtlFlow.Restart.Invoke(null); }));
                return;
            }
            else
            {
                if (dictIdx == 0)
                {
                    UiManager.OpenPannelObj("startStorySkipBtn").TextByName["skipText"].text.text = Lang.text("跳过");
                }
            }
            // Each press plays one of the numbered paper sounds, raises the page index by one and
            // redraws through StoryUpdater with the same story number.
            UiInputMod.setOnBtnASfx("papper" + (Utils.rdmInt(1, 4)).ToString(),
                FSharpFunc<Unit, Unit>.FromConverter(x => { StartStoryPannel.Idx++; return StoryUpdater.Invoke(dictIdx); }));
        }
        public static void StartStory(int dictIdx)
        {
            if (dictIdx == 0) { Music.playMainTitle(); } else { Music.playNormalEndStory(); }
            StartStoryPannel.Idx = 0;
            // Only the opening story registers a back action, and that action returns to the title
            // screen.
            if (dictIdx == 0) { BackMod.add(FSharpFunc<Unit, Unit>.FromConverter(x => { UiInputMod.stopAll(); TitlePannel.run(); return null; })); }
            RefreshStory(dictIdx);
        }
        [Serializable]
        internal sealed class IdleIndexHandler : FSharpFunc<int, Unit>
        {
            internal IdleIndexHandler()
            {
            }
            public override Unit Invoke(int x)
            {
                return null;
            }
        }
        [Serializable]
        internal sealed class UpdateStoryHandler : FSharpFunc<int, Unit>
        {
            internal UpdateStoryHandler()
            {
            }
            public override Unit Invoke(int x)
            {
                StartStoryPannel.RefreshStory(x);
                return null;
            }
        }
        [Serializable]
        internal sealed class OpenStoryHandler : FSharpFunc<Unit, Unit>
        {
            internal OpenStoryHandler()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                UiManager.closeOpened();
                StartStoryPannel.StartStory(1);
                return null;
            }
        }
    }
}
