/*
 * Runs the save-slot selection screen. Enter puts the Idx cursor on the current file, draws the
 * panel and installs FileSelectUpdate as the main update, which redraws on cursor moves and, on
 * filled slots, drives a second DeleteIdx cursor. The nested closures are the actions the screen
 * hands out: StartNewGame resets tutorial counters, creates a file and returns to the title after
 * a one-second wait; ContinueLoadedGame loads the chosen slot and passes control to Start;
 * DeleteSaveFile wipes a slot and moves FileIdx to a remaining one. Idx, DeleteIdx, Run and
 * UpdateHandler all read or write Bootstrap.UiRegistry.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using UnityEngine;
using UnityEngine.UI;
namespace Pumpkin
{
    public static partial class FilePannel
    {
        /// <summary>
        /// The slot cursor; ValueStore is the selected slot index used to read FileInfoUi.Infos and
        /// to name the file to create, continue or delete.
        /// </summary>
        public static LineIdx Idx
        {
            get
            {
                return Bootstrap.UiRegistry.FileEmptyIdx;
            }
        }
        /// <summary>
        /// A second cursor for deleting; at 1 the selected entry's red bar follows
        /// BottomBtn.btnBarValue, and it goes back to 0 on slot moves and after a delete.
        /// </summary>
        public static LineIdx DeleteIdx
        {
            get
            {
                return Bootstrap.UiRegistry.DeleteIdx;
            }
        }
        internal static FSharpFunc<Unit, Unit> Run
        {
            get
            {
                return Bootstrap.UiRegistry.FileSelectHandler;
            }
            set
            {
                Bootstrap.UiRegistry.FileSelectHandler = value;
            }
        }
        /// <summary>
        /// Invoked with false after a file is created or deleted; RefreshFromBool has a matching
        /// type.
        /// </summary>
        internal static FSharpFunc<bool, Unit> UpdateHandler
        {
            get
            {
                return Bootstrap.UiRegistry.FileDeleteHandler;
            }
            set
            {
                Bootstrap.UiRegistry.FileDeleteHandler = value;
            }
        }
        public static void RefreshView(bool isLerp)
        {
            UiManager.closeOpened();
            UiInputMod.stopAX();
            // The qq text on the title background is shown only when the language option is chs.
            UiManager.OpenPannelObj("titleBg").TextByName["qq"].go.SetActive(OptionValue.language() == "chs");
            var ret_File = UiManager.OpenPannelObj("titleFlag");
            var activeArr = UiManager.OpenGridObj("file").activeArr;
            // Every active grid entry is updated with its index, and isLerp reaches each update
            // through the closure.
            Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new ActiveArrUpdater(isLerp)).Invoke(activeArr);
            // An empty selected slot imports nothing; a filled one has its cached string imported
            // so the game state matches that slot.
            OptionModule.Iterate<string>(new ImportFileObj(), FileInfoUi.Infos[Idx.ValueStore]);
        }
        public static void Enter()
        {
            // Starting on FileIdx puts the cursor on the slot last created, continued or chosen
            // after a delete.
            Idx.value = SaveData.FileIdx;
            RefreshView(true);
            UiInputMod.setMainUpd(new FileSelectUpdate());
        }

        /// <summary>
        /// No-op handlers whose types match Run and UpdateHandler.
        /// </summary>
        internal sealed class EmptyUnitHandler : FSharpFunc<Unit, Unit>
        {
            internal EmptyUnitHandler()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        internal sealed class EmptyBoolHandler : FSharpFunc<bool, Unit>
        {
            internal EmptyBoolHandler()
            {
            }
            public override Unit Invoke(bool x)
            {
                return null;
            }
        }

        internal sealed class ResetTutStep : FSharpFunc<Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>, Unit>
        {
            internal ResetTutStep()
            {
            }
            public override Unit Invoke(Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int> tupledArg)
            {
                // The third element is a shared ref cell, so zeroing it in place resets the
                // counter held inside TutDict's entry.
                tupledArg.Item3.Value = 0;
                return null;
            }
        }

        internal sealed class RunTutSteps : FSharpFunc<Tuple<FightTutTyp, int>, Unit>
        {
            internal RunTutSteps()
            {
            }
            public override Unit Invoke(Tuple<FightTutTyp, int> x)
            {
                var steps = TutInFightPannel.TutDict[x];
                return Utils.iter<Tuple<string, Tuple<GameInput.InputType, FSharpOption<GameInput.InputType>>, FSharpRef<int>, int>>().Invoke(new ResetTutStep()).Invoke(steps);
            }
        }

        internal sealed class CreateNewFileSetup : FSharpFunc<Unit, Unit>
        {
            internal CreateNewFileSetup()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // Tutorial counters are zeroed before the file is created, so they start from 0
                // for the new file.
                SeqModule.Iterate<Tuple<FightTutTyp, int>>(new RunTutSteps(), TutInFightPannel.TutDict.Keys);
                FileInfoUi.crudNewFile(FilePannel.Idx.ValueStore);
                return FilePannel.UpdateHandler.Invoke(false);
            }
        }

        internal sealed class ReturnToTitle : FSharpFunc<Unit, Unit>
        {
            internal ReturnToTitle()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                UiManager.clearRetain();
                UiManager.closeOpened();
                UiInputMod.stopAll();
                return FileInfoUi.Start.Invoke(null);
            }
        }

        internal sealed class StartNewGame : FSharpFunc<Unit, Unit>
        {
            internal StartNewGame()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // Back actions and input are stopped first so nothing reaches the panel while the
                // task sequence runs: creation runs as a task, then a one-second wait precedes
                // ReturnToTitle.
                BackMod.clear();
                InputAuthMod.stopInput();
                UiInputMod.stopAll();
                Utils.excuteTaskArr<TaskArr>(new TaskArr(new Task[] { Utils.funcTask(new CreateNewFileSetup()), Utils.waitTask(1f, new ReturnToTitle()) }));
                return null;
            }
        }

        internal sealed class ContinueLoadedGame : FSharpFunc<Unit, Unit>
        {
            internal ContinueLoadedGame()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // The slot is loaded while Idx still points at it; UI and input are torn down only
                // afterwards, before control passes to Start.
                FileInfoUi.continueGame(FilePannel.Idx.ValueStore);
                UiInputMod.stopAll();
                BackMod.clear();
                UiManager.clearRetain();
                UiManager.closeOpened();
                return FileInfoUi.Start.Invoke(null);
            }
        }

        internal sealed class HasFileInfo : FSharpFunc<FSharpOption<string>, bool>
        {
            internal HasFileInfo()
            {
            }
            public override bool Invoke(FSharpOption<string> option)
            {
                // F# None is null, so this is the same test as IsInfoPresent.
                return option != null;
            }
        }

        internal sealed class DeleteSaveFile : FSharpFunc<Unit, Unit>
        {
            internal DeleteSaveFile()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                SoundEffects.playGo("delete");
                FilePannel.DeleteIdx.value = 0;
                SaveData.Difficulty = 0;
                SaveData.MaxDiffculty = 0;
                GameIO.deleteImportant(FilePannel.Idx.ValueStore);
                // Clearing the cached entry makes the panel treat the slot as empty without
                // rereading disk.
                FileInfoUi.Infos[FilePannel.Idx.ValueStore] = null;
                // FileIdx moves to the first slot still holding data, or 0 if none: deleting slot
                // 0 of [Some a; Some b; None] leaves FileIdx at 1. The public save is written only
                // after this choice.
                var firstFile = ArrayModule.TryFindIndex<FSharpOption<string>>(new HasFileInfo(), FileInfoUi.Infos);
                SaveData.FileIdx = firstFile != null ? firstFile.Value : 0;
                GameIO.savePublic();
                return FilePannel.UpdateHandler.Invoke(false);
            }
        }

        internal sealed class UpdateDifficultyStars : OptimizedClosures.FSharpFunc<int, Transform, Unit>
        {
            internal UpdateDifficultyStars()
            {
            }
            public override Unit Invoke(int i, Transform x)
            {
                // Star i is lit when Difficulty exceeds i: with Difficulty 2, stars 0 and 1 show
                // child 0 and every later star shows child 1.
                var active = SaveData.Difficulty > i;
                x.GetChild(0).gameObject.SetActive(active);
                x.GetChild(1).gameObject.SetActive(!(active));
                return null;
            }
        }

        internal sealed partial class ActiveArrUpdater : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit>
        {
            /// <summary>
            /// Set by RefreshView: true from Enter and slot moves, false when the delete cursor's
            /// filter fires.
            /// </summary>
            public bool isLerp;
            internal ActiveArrUpdater(bool isLerp)
            {
                this.isLerp = isLerp;
            }
        }

        internal sealed class ImportFileObj : FSharpFunc<string, Unit>
        {
            internal ImportFileObj()
            {
            }
            public override Unit Invoke(string x)
            {
                GameSerDer.setImportObj(x);
                return null;
            }
        }

        internal sealed class FileSelectUpdate : FSharpFunc<Unit, Unit>
        {
            internal FileSelectUpdate()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                // A slot move resets the delete cursor and redraws; the delete cursor is handled
                // only when the selected slot holds data, so empty slots never reach it.
                if (FilePannel.Idx.FilterStore.Invoke(null))
                {
                    FilePannel.DeleteIdx.value = 0;
                    FilePannel.RefreshView(true);
                }
                else if (FSharpOption<string>.get_IsSome(FileInfoUi.Infos[FilePannel.Idx.ValueStore]))
                {
                    if (FilePannel.DeleteIdx.FilterStore.Invoke(null))
                    {
                        FilePannel.RefreshView(false);
                    }
                    else
                    {
                        // While DeleteIdx is 1, the selected entry's red image fills according to
                        // BottomBtn.btnBarValue.
                        if (FilePannel.DeleteIdx.ValueStore == 1)
                        {
                            var img = UiManager.OpenGridObj("file").Entries[FilePannel.Idx.ValueStore].Item2["red"].img;
                            img.fillAmount = BottomBtn.btnBarValue();
                        }
                    }
                }
                return null;
            }
        }

        internal sealed class EnterFilePannel : FSharpFunc<Unit, Unit>
        {
            internal EnterFilePannel()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                FilePannel.Enter();
                return null;
            }
        }

        internal sealed class RefreshFromBool : FSharpFunc<bool, Unit>
        {
            internal RefreshFromBool()
            {
            }
            public override Unit Invoke(bool x)
            {
                // Adapts RefreshView to an F# bool callback.
                FilePannel.RefreshView(x);
                return null;
            }
        }
    }
}
