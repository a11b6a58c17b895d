/*
 * Starts the game at launch: startCore reconciles the stored save version with SaveData.Ver, then
 * migrates, keeps or wipes save data before writing it back. It then initializes the UI and runs
 * two tasks as one TaskArr: one steps through every InitDataFuncs entry, and the other runs
 * StartupFlow, while LoadingPannel polls the combined flag. The static properties forward to
 * Bootstrap.AssetStore, so Main and that store share the same function arrays, flow tasks and
 * canvas. The nested FSharpFunc subclasses are one-call adapters that let helpers such as Utils,
 * OptionModule and LoadingPannel call init routines, input updates and save cleanup. testUpdf
 * rewrites hp and bal on the self and target characters from key presses.
 */
namespace Pumpkin
{
    using Microsoft.FSharp.Core;
    using UnityEngine;
    using UnityEngine.UI;

    //module部分
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Main
    {
        
        /// <summary>
        /// Main holds no array of its own and reads the store on every access, so reassigning the
        /// store's array changes what startCore iterates over.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Unit, Unit>[] InitDataFuncs
        {
            get
            {
                return Bootstrap.AssetStore.InitDataFuncs;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Unit, Unit>[] InitUiFuncs
        {
            get
            {
                return Bootstrap.AssetStore.InitUiFuncs;
            }
        }
        
        /// <summary>
        /// The setter writes straight through to Bootstrap.AssetStore, so a value assigned here is
        /// the one any reader of the store sees, and the reverse.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Task FlowTask
        {
            get
            {
                return Bootstrap.AssetStore.FlowTask;
            }
            set
            {
                Bootstrap.AssetStore.FlowTask = value;
            }
        }

        /// <summary>
        /// Same write-through as FlowTask, aimed at the store's LateFlowTask slot.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Task LateFlowTask
        {
            get
            {
                return Bootstrap.AssetStore.LateFlowTask;
            }
            set
            {
                Bootstrap.AssetStore.LateFlowTask = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static GameObject canvas
        {
            get
            {
                return Bootstrap.AssetStore.canvas;
            }
        }


        /// <summary>
        /// Each key is checked with GetKeyDown, so it acts once on the frame it goes down. Several
        /// keys pressed on the same frame all apply, in the order listed. N and A both set the self
        /// character's hp to 1, and S sets the target's to 1.
        /// </summary>
        public static void testUpdf()
        {
            if (Input.GetKeyDown(KeyCode.N))
            {
                BtlMode.SelfChr.Value.bodyStatData.setHp(1);
            }
            if (Input.GetKeyDown(KeyCode.Q))
            {
                // Q and W read the current hp and pass hp plus or minus 50 to setHp, so hp 120
                // becomes 170 or 70. Any limit on the result is left to setHp.
                BtlMode.SelfChr.Value.bodyStatData.setHp(BtlMode.SelfChr.Value.bodyStatData.hp + 50);
            }
            if (Input.GetKeyDown(KeyCode.W))
            {
                BtlMode.SelfChr.Value.bodyStatData.setHp(BtlMode.SelfChr.Value.bodyStatData.hp - 50);
            }
            if (Input.GetKeyDown(KeyCode.A))
            {
                BtlMode.SelfChr.Value.bodyStatData.setHp(1);
            }
            if (Input.GetKeyDown(KeyCode.S))
            {
                BtlMode.TarChr.Value.bodyStatData.setHp(1);
            }
            if (Input.GetKeyDown(KeyCode.Z))
            {
                // Z and X assign bal directly rather than going through a setter as hp does.
                BtlMode.TarChr.Value.bodyStatData.bal = 1;
            }
            if (Input.GetKeyDown(KeyCode.X))
            {
                BtlMode.SelfChr.Value.bodyStatData.bal = 1;
            }

           

        }


        /// <summary>
        /// tempFunc starts as None and is shared with StartupFlow, which runs whatever function it
        /// holds once the flow executes. The save check below must finish before the UI and the
        /// load tasks start.
        /// </summary>
        public static void startCore(bool isFromLogo)
        {
            //找存档
            FSharpRef<FSharpOption<FSharpFunc<Unit,Unit>>> tempFunc = new FSharpRef<FSharpOption<FSharpFunc<Unit, Unit>>>(FSharpOption<FSharpFunc<Unit, Unit>>.None);

            // When a version record exists, the branch taken depends on its value.
            bool flag = GameIO.existsVer();
            if (flag)
            {
                int ver = GameIO.loadVer();
                // When the stored version equals SaveData.Ver, the public data loads unchanged.
                if (ver == SaveData.Ver)
                {
                    GameIO.loadPublic();
                }
                else if (ver == 54)
                {
                    // For version 54, the public data is loaded, and then FlareLv is reset to its
                    // default, discarding the stored level.
                    GameIO.loadPublic();
                    OptionValue.FlareLv = OptionValue.DefFlareLv;
                }
                else if (ver == 53)
                {
                }
                else
                {
                    // Any version other than the current one, 54 or 53 runs ImportantSaveCleaner
                    // for each slot index that Utils.forDo yields for DistanceLimits.FileCnt.
                    // Version 53 skips both loading and deletion.
                    Utils.forDo(DistanceLimits.FileCnt, new ImportantSaveCleaner());
                }
                // Version and public data are written back in every branch, so the FlareLv reset
                // from the 54 path is saved too.
                GameIO.saveVer();
                GameIO.savePublic();
            }
            else
            {
                // On first run there is no version record, so both records are written from the
                // current in-memory values.
                GameIO.saveVer();
                GameIO.savePublic();
            }

            // The UI must exist before the tasks start, because StartupFlow closes opened panels
            // and then opens the story or the test menu.
            UiManager.InitializeUi();


            // Runs InitDataRunner once per index of InitDataFuncs; for an array of length 3 it
            // calls entries 0, 1 and 2. An empty array gives zero steps.
            Task updFuncsTask = Utils.updFuncsTask(InitDataFuncs.Length, new InitDataRunner());

            Task minTask = Utils.funcTask(new StartupFlow(tempFunc));

            // Both tasks execute as one TaskArr, whose flag is what the loading panel watches.
            TaskArr taskArr = Utils.excuteTaskArr(new TaskArr(new Task[]
            {
                 updFuncsTask,
                 minTask
            }));

            // The getter reads taskArr.flag on each poll, and EmptyFunc is passed as the second
            // function, so nothing extra runs.
            LoadingPannel.runProcess(new TaskArrFlagGetter(taskArr), new EmptyFunc());
        }

        internal sealed class AniEvtLoader : FSharpFunc<Unit, Unit>
        {
            internal AniEvtLoader()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                AniEvtMod.LoadAnimationEvents();
                return null;
            }
        }

        internal sealed class AtkVecDataLoader : FSharpFunc<Unit, Unit>
        {
            internal AtkVecDataLoader()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                AtkVecDataMod.LoadAttackVectors();
                return null;
            }
        }

        internal sealed class AtkPlusLoader : FSharpFunc<Unit, Unit>
        {
            internal AtkPlusLoader()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                AtkPlusMod.load();
                return null;
            }
        }

        internal sealed class LangInit : FSharpFunc<Unit, Unit>
        {
            internal LangInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                Lang.init();
                return null;
            }
        }

        internal sealed class StartStoryTextInit : FSharpFunc<Unit, Unit>
        {
            internal StartStoryTextInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                StartStoryText.Init();
                return null;
            }
        }

        internal sealed class FxInit : FSharpFunc<Unit, Unit>
        {
            internal FxInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                EffectPlayer.init();
                return null;
            }
        }

        internal sealed class SfxInit : FSharpFunc<Unit, Unit>
        {
            internal SfxInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                SoundEffects.init();
                return null;
            }
        }

        internal sealed class MusicInit : FSharpFunc<Unit, Unit>
        {
            internal MusicInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                Music.init();
                return null;
            }
        }

        internal sealed class SkillInit : FSharpFunc<Unit, Unit>
        {
            internal SkillInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                SkillMod.Init();
                return null;
            }
        }

        internal sealed class MapInit : FSharpFunc<Unit, Unit>
        {
            internal MapInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                MapMod.init();
                return null;
            }
        }

        internal sealed class BtlModeInit : FSharpFunc<Unit, Unit>
        {
            internal BtlModeInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                BtlMode.init();
                return null;
            }
        }

        internal sealed class GameCamInit : FSharpFunc<Unit, Unit>
        {
            internal GameCamInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                GameCam.init();
                return null;
            }
        }

        internal sealed class ChrObjsInit : FSharpFunc<Unit, Unit>
        {
            internal ChrObjsInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                ChrObjs.init();
                return null;
            }
        }

        internal sealed class CheckJoystickTask : FSharpFunc<Unit, Unit>
        {
            internal CheckJoystickTask()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                // Wraps checkJoystick in a task and hands it to Utils.excute instead of calling it
                // directly.
                Utils.excute<Task>(Utils.task(GameInput.checkJoystick));
                return null;
            }
        }

        internal sealed class GameInputUpdate : FSharpFunc<Unit, Unit>
        {
            internal GameInputUpdate()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                GameInput.UpdateInput();
                return null;
            }
        }

        internal sealed class GameInputUpdateTask : FSharpFunc<Unit, Unit>
        {
            internal GameInputUpdateTask()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                // Same pattern for the per-frame input update, wrapping GameInputUpdate in a task.
                Utils.excute<Task>(Utils.task(new GameInputUpdate()));
                return null;
            }
        }

        internal sealed class ChrObjsUnload : FSharpFunc<Unit, Unit>
        {
            internal ChrObjsUnload()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                ChrObjs.unLoad();
                return null;
            }
        }

        internal sealed class DifficultyGetter : FSharpFunc<Unit, int>
        {
            internal DifficultyGetter()
            {
            }

            /// <summary>
            /// Reads SaveData.Difficulty on each call, so the result follows later changes to the
            /// difficulty.
            /// </summary>
            public override int Invoke(Unit unitVar)
            {
                return SaveData.Difficulty;
            }
        }

        internal sealed class IconDifficultySetter : FSharpFunc<Unit, Unit>
        {
            internal IconDifficultySetter()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                // Icon receives a function instead of a number, so it sees the difficulty in force
                // whenever it asks.
                Icon.curDifficultyf = new DifficultyGetter();
                return null;
            }
        }

        internal sealed class IconInit : FSharpFunc<Unit, Unit>
        {
            internal IconInit()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                Icon.init();
                return null;
            }
        }

        internal sealed class ImportantSaveCleaner : FSharpFunc<int, Unit>
        {
            internal ImportantSaveCleaner()
            {
            }

            /// <summary>
            /// Each file kind is checked before it is deleted, so a slot with neither file is left
            /// as is.
            /// </summary>
            public override Unit Invoke(int slot)
            {
                if (GameIO.existsImportant(slot))
                {
                    GameIO.deleteImportant(slot);
                }
                if (GameIO.existsOther(slot))
                {
                    GameIO.deleteOther(slot);
                }
                return null;
            }
        }

        internal sealed class ArrayItemGetter : OptimizedClosures.FSharpFunc<FSharpFunc<Unit, Unit>[], int, FSharpFunc<Unit, Unit>>
        {
            internal ArrayItemGetter()
            {
            }

            /// <summary>
            /// An index outside the array throws IndexOutOfRangeException.
            /// </summary>
            public override FSharpFunc<Unit, Unit> Invoke(FSharpFunc<Unit, Unit>[] source, int index)
            {
                return source[index];
            }
        }

        internal sealed class InitDataRunner : FSharpFunc<int, Unit>
        {
            internal InitDataRunner()
            {
            }

            public override Unit Invoke(int i)
            {
                // InvokeFast passes the array and index to ArrayItemGetter, then applies the
                // returned function to null as unit, so step i runs InitDataFuncs[i]. The array is
                // read through the store on every step.
                return FSharpFunc<FSharpFunc<Unit, Unit>[], int>.InvokeFast<Unit, Unit>(new ArrayItemGetter(), InitDataFuncs, i, null);
            }
        }

        internal sealed class FuncInvoker : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
        {
            internal FuncInvoker()
            {
            }

            public override Unit Invoke(FSharpFunc<Unit, Unit> f)
            {
                // Null stands for the unit argument.
                return f.Invoke(null);
            }
        }

        internal sealed class StartupFlow : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// This is the same ref cell as startCore's, so a function stored in it before Invoke
            /// runs is picked up.
            /// </summary>
            public FSharpRef<FSharpOption<FSharpFunc<Unit, Unit>>> tempFunc;

            internal StartupFlow(FSharpRef<FSharpOption<FSharpFunc<Unit, Unit>>> tempFunc)
            {
                this.tempFunc = tempFunc;
            }

            public override Unit Invoke(Unit unitVar)
            {
                // These init calls run in the order shown, before the stored options are applied
                // and before the start screen opens.
                HeroMod.init();
                OssuaryScene.init();
                Icon.init();
                BackMod.StartBackWatcher();
                LoadingFunc.init();
                // Runs the held function if tempFunc contains one; None does nothing.
                OptionModule.Iterate<FSharpFunc<Unit, Unit>>(new FuncInvoker(), tempFunc.contents);
                // Applies the saved motion blur, saturation and UI saturation through the
                // CSharpFunc setters, reading each option just before passing it on.
                var blur = OptionValue.motionBlur();
                CSharpFunc.setMotionBlur.Invoke(blur);
                var saturation = OptionValue.saturation();
                CSharpFunc.setSaturation.Invoke(saturation);
                var satdui = OptionValue.saturationUi();
                CSharpFunc.setSaturationUi.Invoke(satdui);
                Utils.forRecord("切换testPannel或直接进");
                // Any panel opened so far is closed before the start screen is chosen.
                UiManager.closeOpened();

                // PlatformIdx 1 and 2 both start story 0, while 0 opens the test menu. Any other
                // value opens neither.
                if (DistanceLimits.PlatformIdx == 1) {
                    StartStoryPannel.StartStory(0);
                }
                else if (DistanceLimits.PlatformIdx == 2) {
                    StartStoryPannel.StartStory(0);
                }
                else if (DistanceLimits.PlatformIdx == 0) {
                    TestMenuPannel.run();
                }
                return null;
            }
        }

        internal sealed class TaskArrFlagGetter : FSharpFunc<Unit, bool>
        {
            public TaskArr TaskArr;

            internal TaskArrFlagGetter(TaskArr taskArr)
            {
                this.TaskArr = taskArr;
            }

            public override bool Invoke(Unit unitVar)
            {
                // Returns the live flag of the shared TaskArr instead of a copy taken at
                // construction.
                return this.TaskArr.flag;
            }
        }

        internal sealed class EmptyFunc : FSharpFunc<Unit, Unit>
        {
            internal EmptyFunc()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                // Passes the unit argument to Utils.empf and returns unit.
                Utils.empf<Unit>(unitVar);
                return null;
            }
        }

    }
}
