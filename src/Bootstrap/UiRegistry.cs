/*
 * Holds the static state shared by the game's UI panels, grouped by panel in the order the section
 * comments give. That state includes Unity UI references, cooldown timers, cursor indices, menu
 * label arrays, lookup dictionaries, flags and F# function values that serve as replaceable
 * callbacks. The field initializers run in textual order on first access to the type, and the
 * static constructor runs after them. The constructor sizes the navigation indices and installs
 * callback objects on the Pumpkin panel types. Many constructor targets share a name with a field
 * here, such as Upd, RefreshHandler or Updater, but they are separate members, so writing one
 * never changes the other. Several initializers read values from Pumpkin types, so those types
 * must be able to initialize at that moment, or this whole type fails to load.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Bootstrap;
namespace Bootstrap {
    /// <summary>
    /// Because the class has a static constructor, the runtime runs it once, on first access to any
    /// member, after every field initializer below. An exception in any initializer or in the
    /// constructor surfaces as a TypeInitializationException, and later accesses keep failing.
    /// </summary>
    static class UiRegistry {
        // BottomBtn -------------------------
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static RectTransform BtnBgRect = null;
        /// <summary>
        /// Stays null until other code assigns it, like BtnBgRect above, so a reader that may run
        /// before setup has to test for null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static RectTransform EndRect = null;
        /// <summary>
        /// Starts as a null array, not an empty one. Reading Length before it is assigned throws,
        /// unlike Infos, Imgs or Gos, which start as zero-length arrays.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Text[] InputTexts = null;
        /// <summary>
        /// Readonly fixes which ColdTime object this is (the one built with 0.5). Any state inside
        /// that object can still change.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.ColdTime TextCd = new Pumpkin.ColdTime(0.5f);
        /// <summary>
        /// A plain static flag, so every panel that reads it sees one shared value, and it starts
        /// false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsFlashing = false;
        /// <summary>
        /// Computed once from 0.8 and Color.black through Utils.alpha. Color is a struct, so the
        /// readonly field can never be changed in place.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Color Black = Pumpkin.Utils.alpha(0.8f, Color.black);
        /// <summary>
        /// Takes one tuple of three bools and a string. Of the three handler fields here, only
        /// openAlertLtrt is built with true; this one and openAlert are built with false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Tuple<bool, bool, bool, string>, Unit> openBtn
            = new Pumpkin.BottomBtn.BtnOpenHandler(false);
        /// <summary>
        /// Takes the alert text as its single string argument.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<string, Unit> openAlert
            = new Pumpkin.BottomBtn.AlertOpenHandler(false);
        /// <summary>
        /// Same string-to-Unit shape as openAlert, but a different handler class, constructed with
        /// true.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<string, Unit> openAlertLtrt
            = new Pumpkin.BottomBtn.AlertOpenLtrtHandler(true);
        /// <summary>
        /// This and the next four task fields each start from their own call to Utils.empTask()
        /// rather than null. They are not readonly, so a running task can be swapped out by
        /// assignment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task MainUpd2 = Pumpkin.Utils.empTask();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task MainUpd = Pumpkin.Utils.empTask();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task OnBtnA = Pumpkin.Utils.empTask();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task OnPressA = Pumpkin.Utils.empTask();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task OnButtonXTask = Pumpkin.Utils.empTask();
        /// <summary>
        /// This is the one UnScaledColdTime in the file, built with 0.25. Inside UiRegistry the
        /// simple name ColdTime resolves to this field, so the type must be written as
        /// Pumpkin.ColdTime, as the other declarations do.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.UnScaledColdTime ColdTime
            = new Pumpkin.UnScaledColdTime(0.25f);
        /// <summary>
        /// The list starts empty, and the field is not readonly. Code may add entries or replace
        /// the whole list, and each entry takes and returns Unit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static List<FSharpFunc<Unit, Unit>> BackPrePannelFuncs
            = new List<FSharpFunc<Unit, Unit>>();

        // EquipUiMod
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] letters
            = Pumpkin.Utils.op_BarGreaterGreater<char, string>(
                "abcdefghijklmnopqrstuvwxyz".ToCharArray(), new Pumpkin.EquipUiMod.CharToStringConverter());
        /// <summary>
        /// Readonly holds the reference from LineIdx.Empty fixed. Whether the index object itself
        /// can move depends on LineIdx.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx EmptyLineIdx
            = Pumpkin.LineIdx.Empty;


        // InputPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsInputReady = false;

        /// <summary>
        /// Every InputType value is listed and then filtered through ExcludesInpTyp, which is built
        /// with Explosion. A new enum member joins the list unless that filter drops it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.GameInput.InputType[] InpTyps
            = Pumpkin.Utils.filter<Pumpkin.GameInput.InputType>()
                .Invoke(new Pumpkin.InputPannel.ExcludesInpTyp(Pumpkin.GameInput.InputType.Explosion))
                .Invoke(Pumpkin.Utils.enumVals<Pumpkin.GameInput.InputType>());

        /// <summary>
        /// Starts as a DoNothing instance. The static constructor assigns Pumpkin.InputPannel.Upd,
        /// not this field, so this one keeps its initial value unless other code writes it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> Upd
            = new Pumpkin.InputPannel.DoNothing();

        /// <summary>
        /// Separate from IsInputReady above; the two flags start false and are set independently.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsInputPanelOpen = false;

        // helpPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpChoice<Pumpkin.OtherTutTyp, Pumpkin.Element>[] TutTyps
            = Pumpkin.Utils.op_PlusPlus(
                Pumpkin.Utils.op_BarGreaterGreater<Pumpkin.OtherTutTyp
                    , FSharpChoice<Pumpkin.OtherTutTyp, Pumpkin.Element>>(
                        new[] { Pumpkin.OtherTutTyp.CrudChr
                            , Pumpkin.OtherTutTyp.Bone
                            , Pumpkin.OtherTutTyp.BoneMemory
                            , Pumpkin.OtherTutTyp.Decay
                            , Pumpkin.OtherTutTyp.Potion
                            , Pumpkin.OtherTutTyp.FillMeat
                            , Pumpkin.OtherTutTyp.RepairBone
                            , Pumpkin.OtherTutTyp.HP
                            , Pumpkin.OtherTutTyp.Level
                            , Pumpkin.OtherTutTyp.AreaLevel
                            , Pumpkin.OtherTutTyp.Equip
                            , Pumpkin.OtherTutTyp.Atk
                            , Pumpkin.OtherTutTyp.InpireAtk
                            , Pumpkin.OtherTutTyp.SoulAtk
                            , Pumpkin.OtherTutTyp.Faint
                            , Pumpkin.OtherTutTyp.Awake
                            , Pumpkin.OtherTutTyp.BoneBreak
                            , Pumpkin.OtherTutTyp.ComboDamage
                            , Pumpkin.OtherTutTyp.Teleport
                            , Pumpkin.OtherTutTyp.Blood
                        },
                        new Pumpkin.HelpPannel.ToFirstChoice()),
                Pumpkin.Utils.op_BarGreaterGreater<Pumpkin.Element
                    , FSharpChoice<Pumpkin.OtherTutTyp, Pumpkin.Element>>(
                        Pumpkin.Utils.filter<Pumpkin.Element>()
                            .Invoke(new Pumpkin.HelpPannel.IsSelectableElement())
                            .Invoke(Pumpkin.Utils.enumVals<Pumpkin.Element>()),
                        new Pumpkin.HelpPannel.ToSecondChoice()));

        /// <summary>
        /// Another LineIdx.Empty reference; the help section holds two of these, this and
        /// HelpEmptyIdx.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx TutorialEmptyIdx
            = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// Starts false; nothing in this file sets it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsHelpOpen = false;

        /// <summary>
        /// The static constructor sizes Pumpkin.HelpPannel.Idx from
        /// Pumpkin.HelpPannel.TutTyps.Length, not from the TutTyps array declared in this file.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx HelpEmptyIdx = Pumpkin.LineIdx.Empty;


        /// <summary>
        /// Each label string is also used as a key in DefaultDict. Renaming a label here without
        /// renaming it there loses its default. The array holds 11 rows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Tuple<string, FSharpFunc<int, int>>[] Funcs
            = new[] {
                new Tuple<string, FSharpFunc<int, int>>("主音量", new Pumpkin.OptionPannel.MainVolumeStep())
                , new Tuple<string, FSharpFunc<int, int>>("音效音量", new Pumpkin.OptionPannel.SfxVolumeStep())
                , new Tuple<string, FSharpFunc<int, int>>("音乐音量", new Pumpkin.OptionPannel.MusicVolumeStep())
                , new Tuple<string, FSharpFunc<int, int>>("手柄震动", new Pumpkin.OptionPannel.VibrateStep())
                , new Tuple<string, FSharpFunc<int, int>>("摄像机晃动", new Pumpkin.OptionPannel.CamShakeStep())
                , new Tuple<string, FSharpFunc<int, int>>("语言", new Pumpkin.OptionPannel.LanguageStep())
                , new Tuple<string, FSharpFunc<int, int>>("显示模式", new Pumpkin.OptionPannel.FullscreenToggle())
                , new Tuple<string, FSharpFunc<int, int>>("分辨率", new Pumpkin.OptionPannel.ResolutionStep())
                , new Tuple<string, FSharpFunc<int, int>>("动态模糊", new Pumpkin.OptionPannel.MotionBlurStep())
                , new Tuple<string, FSharpFunc<int, int>>("饱和度", new Pumpkin.OptionPannel.SaturationStep())
                , new Tuple<string, FSharpFunc<int, int>>("光晕强度", new Pumpkin.OptionPannel.FlareStep())
            };

        /// <summary>
        /// Only 8 of the 11 option labels in Funcs have a default here: "语言", "显示模式" and
        /// "分辨率" are absent. Keys must match those labels character for character, or a lookup
        /// finds nothing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, Tuple<int, FSharpFunc<Unit, Unit>>> DefaultDict
            = ExtraTopLevelOperators.CreateDictionary(
                    new[] {
                            Tuple.Create("主音量", Tuple.Create<int, FSharpFunc<Unit, Unit>>(
                                    Pumpkin.OptionValue.DefMainVolLv
                                    , new Pumpkin.OptionPannel.ResetMainVolume()
                                )
                            )
                            , Tuple.Create("音效音量", Tuple.Create<int, FSharpFunc<Unit, Unit>>(
                                    Pumpkin.OptionValue.DefSfxLv
                                    , new Pumpkin.OptionPannel.ResetSfxVolume())
                            )
                            , Tuple.Create("音乐音量", Tuple.Create<int, FSharpFunc<Unit, Unit>>(
                                    Pumpkin.OptionValue.DefMusicLv
                                    , new Pumpkin.OptionPannel.ResetMusicVolume())
                            )
                            , Tuple.Create("手柄震动", Tuple.Create<int, FSharpFunc<Unit, Unit>>(
                                    Pumpkin.OptionValue.DefVibrateLv
                                    , new Pumpkin.OptionPannel.ResetVibrate())
                            )
                            , Tuple.Create("摄像机晃动", Tuple.Create<int, FSharpFunc<Unit, Unit>>(
                                    Pumpkin.OptionValue.DefCamShakeLv
                                    , new Pumpkin.OptionPannel.ResetCamShake())
                            )
                            , Tuple.Create("动态模糊", Tuple.Create<int, FSharpFunc<Unit, Unit>>(
                                    Pumpkin.OptionValue.DefMotionBlurLv
                                    , new Pumpkin.OptionPannel.ResetMotionBlur())
                                )
                            , Tuple.Create("饱和度", Tuple.Create<int, FSharpFunc<Unit, Unit>>(
                                    Pumpkin.OptionValue.DefSaturationLv
                                    , new Pumpkin.OptionPannel.ResetSaturation())
                             )
                            , Tuple.Create("光晕强度", Tuple.Create<int, FSharpFunc<Unit, Unit>>(
                                    Pumpkin.OptionValue.DefFlareLv
                                    , new Pumpkin.OptionPannel.ResetFlare())
                             )
                        }
                );

        /// <summary>
        /// Built from Pumpkin.OptionPannel.Funcs, not from the Funcs array above, and keyed by
        /// label. The IDictionary indexer throws KeyNotFoundException for a label it lacks.
        /// DefaultDict pairs each of its 8 labels with an int taken from OptionValue and a reset
        /// function, so the 3 labels missing there have neither.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, FSharpFunc<int, int>> FuncDict
            = ExtraTopLevelOperators.CreateDictionary(Pumpkin.OptionPannel.Funcs);
        /// <summary>
        /// Names are projected from the same Funcs array as FuncDict, so both keep one name
        /// per handler.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] OptionNames
            = Pumpkin.Utils.op_BarGreaterGreater<Tuple<string, FSharpFunc<int, int>>, string>(
                Pumpkin.OptionPannel.Funcs, new Pumpkin.OptionPannel.FirstItemSelector());

        /// <summary>
        /// Takes and returns Unit and starts as a NoOpAction instance; it is not readonly, so a
        /// panel may swap it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> OptionSelectHandler
            = new Pumpkin.OptionPannel.NoOpAction();

        /// <summary>
        /// The static constructor stores RefreshPanel in Pumpkin.OptionPannel.RefreshHandler. This
        /// field is a separate member and keeps its EmptyAction instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> RefreshHandler
            = new Pumpkin.OptionPannel.EmptyAction();


        // FileInfoUi -------------------------
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpOption<string>[] Infos
            = Microsoft.FSharp.Collections.ArrayModule.Empty<FSharpOption<string>>();

        /// <summary>
        /// Entries of Infos are FSharpOption&lt;string&gt;, so a slot can be None. Infos starts
        /// with zero entries; Start starts as an EmptyAction instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> Start
            = new Pumpkin.FileInfoUi.EmptyAction();

        /// <summary>
        /// FileEmptyIdx and DeleteIdx both hold LineIdx.Empty and are readonly references.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx FileEmptyIdx
            = Pumpkin.LineIdx.Empty;
        /// <summary>
        /// The constructor calls setLtrtf(2) on Pumpkin.FilePannel.DeleteIdx, a separate member, so
        /// this field is not sized by it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx DeleteIdx
            = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// The select handler takes Unit, while the delete handler below takes a bool.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> FileSelectHandler
            = new Pumpkin.FilePannel.EmptyUnitHandler();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<bool, Unit> FileDeleteHandler
            = new Pumpkin.FilePannel.EmptyBoolHandler();

        /// <summary>
        /// Not readonly, so a new task replaces the old one by assignment; it starts from
        /// Utils.empTask().
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task colTask = Pumpkin.Utils.empTask();

        /// <summary>
        /// Six weights that sum to 66. Only the first literal carries the f suffix; that makes the
        /// implicitly typed array float[], and the int literals after it widen to float. With every
        /// suffix removed, the array would be int[] and the line would not compile.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] ResourceWeights
            = new[] { 50f, 6, 1, 2, 4, 3 };

        /// <summary>
        /// Starts as a zero-length Image array, while CurImg below starts null, so loops over Imgs
        /// are safe before setup but member access on CurImg is not.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Image[] Imgs
            = Microsoft.FSharp.Collections.ArrayModule.Empty<UnityEngine.UI.Image>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Image CurImg
            = null;
        /// <summary>
        /// Starts as the empty string, not null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string CurStr
            = "";
        /// <summary>
        /// Replaced by assignment like the other Pumpkin.Task fields; it starts from
        /// Utils.empTask().
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task IconTask = Pumpkin.Utils.empTask();

        /// <summary>
        /// The four colour fields all start black and are mutable. Color is a struct, so assigning
        /// a component such as MainCol.a writes straight into the static field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Color MainCol = Color.black;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Color MainColAlpha = Color.black;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Color TextMainCol = Color.black;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Color TextMainColAlpha = Color.black;

        /// <summary>
        /// Built with 0; unlike TextCd, this field is not readonly, so a different ColdTime can be
        /// assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.ColdTime Cd = new Pumpkin.ColdTime(0f);
        /// <summary>
        /// A plain int starting at 0; no bound is enforced here, so readers must check it against
        /// the array they index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SelectedIndex = 0;
        /// <summary>
        /// TextTime, NextTime and ScrollTime are float fields that start at 0 and are not tied to
        /// any timer in this file.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static float TextTime = 0f;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsConfirmed = false;
        /// <summary>
        /// Starts false, as does IsConfirmed above.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool MusicEndFlag = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static float ScrollTime = 0f;
        /// <summary>
        /// Keys 6 to 19 come from the explicit list. Keys 20 through 28, inclusive (RangeInt32(20,
        /// 1, 28), 9 keys), are mapped by TrueEndIndexPairer. Keys 9, 11, 13 and 18, and anything
        /// below 6 or above 28, have no entry, so the indexer throws KeyNotFoundException for them.
        /// Use TryGetValue for keys that may be absent.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<int, float> CdDict
            = Microsoft.FSharp.Core.ExtraTopLevelOperators.CreateDictionary(
                    Pumpkin.Utils.op_PlusPlus(new[] {
                        Tuple.Create(6, 4f) ,
                        Tuple.Create(7, 2.5f) ,
                        Tuple.Create(8, 3f) ,
                        Tuple.Create(10, 1f) ,
                        Tuple.Create(12, 2f) ,
                        Tuple.Create(14, 2f) ,
                        Tuple.Create(15, 6.5f) ,
                        Tuple.Create(16, 4f) ,
                        Tuple.Create(17, 3.5f),
                        Tuple.Create(19, 2f)
                    },
                    Pumpkin.Utils.op_BarGreaterGreater<int, Tuple<int, float>>(
                        Microsoft.FSharp.Collections.SeqModule.ToArray(
                            Microsoft.FSharp.Core.Operators.CreateSequence(
                                Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(20, 1, 28))),
                        new Pumpkin.TrueEndPannel.TrueEndIndexPairer()))
            );
        /// <summary>
        /// A one-element array holding 50. Readonly protects the array reference only;
        /// BaseScaleValues[0] can still be overwritten.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] BaseScaleValues = new[] { 50f };

        // TitlePannel -------------------------
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task PanelTask = Pumpkin.Utils.empTask();

        /// <summary>
        /// PanelEmptyIdxA and Idx2 both start from LineIdx.Empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx PanelEmptyIdxA
            = Pumpkin.LineIdx.Empty;
        /// <summary>
        /// The constructor calls setLtrtf(2) on Pumpkin.TitlePannel.Idx2, which is separate from
        /// this field of the same name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx Idx2
            = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// Starts as a NoOpAction instance; the constructor installs RunTitleAction on
        /// Pumpkin.TitlePannel.Run instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> TitleSelectHandler
            = new Pumpkin.TitlePannel.NoOpAction();

        /// <summary>
        /// One element, 0.44; its element is writable despite readonly, as with the other
        /// single-value float arrays.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] TitleAlphaValues
            = new[] { 0.44f };
        /// <summary>
        /// Starts as a zero-length GameObject array and can be replaced whole.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static GameObject[] Gos
            = Microsoft.FSharp.Collections.ArrayModule.Empty<GameObject>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static float NextTime = 0f;
        /// <summary>
        /// ProcessTask and PanelTask both start from Utils.empTask() and are reassignable.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task ProcessTask = Pumpkin.Utils.empTask();
        /// <summary>
        /// Starts at 0, with no bound enforced here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int TitleIndex = 0;

        // BoxPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx BoxEmptyIdxA
            = Pumpkin.CrossIdx.Empty;
        /// <summary>
        /// Uses CrossIdx, not LineIdx; the box section declares two CrossIdx fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx SideIdx
            = Pumpkin.CrossIdx.Empty;

        /// <summary>
        /// Starts true, as IsForge, IsChrEquipReady and IsSelChr also do, while the other flags in
        /// this file start false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsBoxReady = true;

        /// <summary>
        /// Four BaseRsc values in a fixed order: Crystal, Stone, Pickaxe, Key. Code that indexes by
        /// position depends on that order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.BaseRsc[] BaseCanOutRsc
            = new[] { Pumpkin.BaseRsc.Crystal
                , Pumpkin.BaseRsc.Stone
                , Pumpkin.BaseRsc.Pickaxe
                , Pumpkin.BaseRsc.Key };

        /// <summary>
        /// Takes a tuple of two bools.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Tuple<bool, bool>, Unit> BoxToggleHandler
            = new Pumpkin.BoxPannel.NoOpUpdate();

        /// <summary>
        /// Two entries, 1.7 at index 0 and 0.5 at index 1; a third index would throw
        /// IndexOutOfRangeException.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] BoxScaleValues
            = new[] { 1.7f
                , 0.5f };

        /// <summary>
        /// Built with 0.6, longer than the 0.5 of TextCd and the 0.18 of SfxColdTime.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.ColdTime BoneSfxCd
            = new Pumpkin.ColdTime(0.6f);

        // CrudChrPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int BoxCounter = 0;

        /// <summary>
        /// The crud section mixes one CrossIdx with three LineIdx fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx CrudEmptyIdx
            = Pumpkin.CrossIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx CrudEmptyIdxA
            = Pumpkin.LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx CrudEmptyIdxB
            = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// Sized from Pumpkin.BodyGiftMod.ExtraMats.Length through Utils.op_DotDotGreater and
        /// AlwaysFalse, and read during type initialization. The reference is readonly, but the
        /// bool entries can be set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly bool[] PutInMats = Pumpkin.Utils
                .op_DotDotGreater<bool>(Pumpkin.BodyGiftMod.ExtraMats.Length
                    , new Pumpkin.CrudChrPannel.AlwaysFalse());

        /// <summary>
        /// The constructor gives Pumpkin.CrudChrPannel.MatIdx one position more than
        /// Pumpkin.CrudChrPannel.PutInMats.Length; with 4 materials, that is 5 positions. That call
        /// does not touch this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx CrudMatIdx = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// Starts as a NoopUpdate instance; the constructor puts UpdateTupleHandler into
        /// Pumpkin.CrudChrPannel.Updater, a different member.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Tuple<bool, bool>, Unit> Updater
            = new Pumpkin.CrudChrPannel.NoopUpdate();

        // SkeletonPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SkeletonIndex = 0;

        /// <summary>
        /// The skeleton section holds one CrossIdx and three LineIdx fields, all from their Empty
        /// values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx SkeletonEmptyIdx
            = Pumpkin.CrossIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx SkeletonEmptyIdxA
            = Pumpkin.LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx SkeletonEmptyIdxB
            = Pumpkin.LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx SkeletonEmptyIdxC
            = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// Takes a tuple of three bools.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Tuple<bool, bool, bool>, Unit> SkeletonSelectHandler
            = new Pumpkin.SkeletonPannel.NoOpUpdate();
        
        /// <summary>
        /// The readonly list can still be filled and cleared. Each row is a string, an int and a
        /// three-way choice: a BodyGift array or one of two ints.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<Tuple<String, Int32, FSharpChoice<Pumpkin.BodyGift[], Int32, Int32>>>
            TempArr = new List<Tuple<string, Int32, FSharpChoice<Pumpkin.BodyGift[], Int32, Int32>>>();

        // BonFirePannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx BonFireEmptyIdx
            = Pumpkin.CrossIdx.Empty;
        /// <summary>
        /// Both bonfire indices come from their Empty values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx BonFireLineIdx
            = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// Built from the key collection of Pumpkin.DistanceLimits.GiftCntDict during type
        /// initialization, so later changes to that dictionary are not reflected here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] GiftNames
            = Pumpkin.Utils.toArray<string>().Invoke(Pumpkin.DistanceLimits.GiftCntDict.Keys);

        /// <summary>
        /// Starts as a zero-length string array and is reassignable.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string[] OpenChrNames = Microsoft.FSharp.Collections.ArrayModule.Empty<string>();

        /// <summary>
        /// Takes a tuple of an int and a bool; the constructor installs UpdateHandler on
        /// Pumpkin.BonFirePannel.UpdateAction instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Tuple<int, bool>, Unit> BonFireToggleHandler
            = new Pumpkin.BonFirePannel.NoOpUpdate();

        /// <summary>
        /// Constructed with 0.02, against 0.18 for SfxColdTime, a ratio of 9 to 1. This field
        /// is reassignable; the slow one is readonly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.ColdTime PressColdTime
            = new Pumpkin.ColdTime(0.02f);
        /// <summary>
        /// Readonly, so only the faster PressColdTime can be replaced.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.ColdTime SfxColdTime
            = new Pumpkin.ColdTime(0.18f);

        /// <summary>
        /// AddBloodCnt and SpdStat are ints that start at 0; nothing in this file bounds them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int AddBloodCnt = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SpdStat = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx BloodEmptyIdx
            = Pumpkin.CrossIdx.Empty;
        /// <summary>
        /// Built from the same GiftCntDict.Keys as GiftNames, but stored as a separate field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] BloodNames
            = Pumpkin.Utils.toArray<string>().Invoke(Pumpkin.DistanceLimits.GiftCntDict.Keys);
        /// <summary>
        /// Takes an int and starts as an EmptyIntAction instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<int, Unit> BloodSelectHandler
            = new Pumpkin.BloodAltarPannel.EmptyIntAction();

        /// <summary>
        /// Built from the keys of Pumpkin.DistanceLimits.BloodObjDict. The constructor sizes the
        /// blood altar index with fixed numbers, so the two are not linked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.BloodObj[] Keys
            = Pumpkin.Utils.toArray<Pumpkin.BloodObj>().Invoke(Pumpkin.DistanceLimits.BloodObjDict.Keys);

        /// <summary>
        /// The blood section declares two CrossIdx fields and two LineIdx fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx BloodEmptyCrossIdx
            = Pumpkin.CrossIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx BloodEmptyLineIdxA
            = Pumpkin.LineIdx.Empty;
        /// <summary>
        /// Holds LineIdx.Empty, like every index field in this file.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx ForgeIdx
            = Pumpkin.LineIdx.Empty;

        // ForgeEquipPannel ---------------
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsForge = true;

        /// <summary>
        /// Three labels with valid indices 0 to 2; the readonly reference still allows element
        /// writes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] Datas = new[] { "重铸", "锻造强化", "锻造回收" };

        /// <summary>
        /// Starts as an EmptyStep instance; the constructor sets
        /// Pumpkin.ForgeEquipPannel.UpdateCallback instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> ForgeSelectHandler
            = new Pumpkin.ForgeEquipPannel.EmptyStep();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx ForgeEmptyIdxA
            = Pumpkin.CrossIdx.Empty;
        /// <summary>
        /// Despite its name, this index sits in the forge section and starts from CrossIdx.Empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx ChrEquipIdx
            = Pumpkin.CrossIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx ForgeEmptyIdxC
            = Pumpkin.LineIdx.Empty;

        // ChrEquipPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsChrEquipReady = true;

        /// <summary>
        /// Curried: invoke it once with a pair of bools to get a function, then invoke that with a
        /// ChrPlus.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Tuple<bool, bool>, FSharpFunc<Pumpkin.ChrPlus, Unit>> ChrEquipSelectHandler
            = new Pumpkin.ChrEquipPannel.UpdateFactory();

        /// <summary>
        /// One element, 0.05.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] ChrEquipValues
            = new[] { 0.05f };

        /// <summary>
        /// Reassignable task, starting from Utils.empTask().
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task GrayFlagTask = Pumpkin.Utils.empTask();

        // ChrPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsSelChr = true;
        /// <summary>
        /// ChrIndex starts at 0, and IsSelChr above starts true.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ChrIndex = 0;
        /// <summary>
        /// The chr section declares six LineIdx fields, split between here and after the menu
        /// arrays.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx ChrIdx
            = Pumpkin.LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx ChrEmptyIdxB
            = Pumpkin.LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx ChrEmptyIdxC
            = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// Not readonly: the list can be edited or replaced whole.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static List<Pumpkin.ChrPlus> ChrPluss
            = new List<Pumpkin.ChrPlus>();

        /// <summary>
        /// Takes an int; the constructor sets Pumpkin.ChrPannel.UpdOnSelChrHandler and
        /// _UpdOnDetail, not the fields below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<int, Unit> ChrSelectHandler
            = new Pumpkin.ChrPannel.NullIntHandler();

        /// <summary>
        /// Curried: first an int, then a pair of bools.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<int, FSharpFunc<Tuple<bool, bool>, Unit>>
            UpdOnSelChrHandler
            = new Pumpkin.ChrPannel.NoOpSelChrHandler();

        /// <summary>
        /// Same curried shape as UpdOnSelChrHandler.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<int, FSharpFunc<Tuple<bool, bool>, Unit>>
            _UpdOnDetail
            = new Pumpkin.ChrPannel.NoOpDetailHandler();

        /// <summary>
        /// Seven labels. LeftMenu1 repeats the last two and LeftMenu2 repeats the
        /// middle three, as separate arrays.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] LeftMenu0
            = new[] { "腐败度", "骨骼损伤", "肉块填充", "装备", "攻击动作", "放入的素材", "回收" };

        /// <summary>
        /// Equal to the last two entries of LeftMenu0, at positions 5 and 6, and of LeftMenu4, at
        /// positions 6 and 7.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] LeftMenu1
            = new[] { "放入的素材", "回收" };
        /// <summary>
        /// Equal to LeftMenu0 positions 3 to 5 and LeftMenu4 positions 4 to 6, so no single index
        /// offset maps all three arrays.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] LeftMenu2
            = new[] { "装备", "攻击动作", "放入的素材" };
        /// <summary>
        /// Built by addHead from the three attack labels, so it differs from LeftMenu2 only
        /// at the front.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] LeftMenu3
            = Pumpkin.Utils.addHead("敌人", new[] { "装备", "攻击动作", "放入的素材" });
        /// <summary>
        /// The same labels as LeftMenu0 with one extra entry at index 3. Positions after it
        /// shift by one, so an index valid in one array points elsewhere in the other.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] LeftMenu4
            = new[] {
                        "腐败度", "骨骼损伤", "肉块填充", "肉体活性", "装备", "攻击动作", "放入的素材", "回收"
            };

        /// <summary>
        /// The three tower coffin menus all contain "攻击动作", at index 0, 1 and 0 in turn.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] TowerCoffinMenu = new[] { "攻击动作" };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] TowerCoffinMenu2 = new[] { "装备", "攻击动作" };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] TowerCoffinMenu3 = new[] { "攻击动作", "溶解" };

        /// <summary>
        /// ChrEmptyIdxD, E and F all start from LineIdx.Empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx ChrEmptyIdxD
            = Pumpkin.LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx ChrEmptyIdxE
            = Pumpkin.LineIdx.Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx ChrEmptyIdxF
            = Pumpkin.LineIdx.Empty;

        // MapPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int MapIndex = 0;

        /// <summary>
        /// Starts false.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool AlertFlag = false;

        /// <summary>
        /// Five tab labels. Menu2 shares the first label.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] Menu1
            = new[] { "概览", "敌人", "装备", "资源", "事件" };

        /// <summary>
        /// Two entries, so indices 0 and 1 only; Menu1 has five.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] Menu2
            = new[] { "概览", "英雄们的灵魂" };

        /// <summary>
        /// Takes a bool. The constructor assigns UpdateHandler to Pumpkin.MapPannel.RefreshAction,
        /// a separate member.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<bool, Unit> RefreshAction
            = new Pumpkin.MapPannel.NoOpBoolHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> MapToggleHandler
            = new Pumpkin.MapPannel.NoOpUnitHandler();

        /// <summary>
        /// Starts false, as does IsHelpOpen.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsMapOpen = false;

        /// <summary>
        /// Holds whatever Pumpkin.DistanceLimits.ScenesNoLast yields at type initialization.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] AllSceneStrs
            = Pumpkin.DistanceLimits.ScenesNoLast;
        /// <summary>
        /// Starts with zero entries and is replaced by assignment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string[] SelMaps
            = Microsoft.FSharp.Collections.ArrayModule.Empty<string>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx MapEmptyIdxA
            = Pumpkin.LineIdx.Empty;
        /// <summary>
        /// StageIdx and MapEmptyIdxA both come from LineIdx.Empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx StageIdx
            = Pumpkin.LineIdx.Empty;

        // TowerMapSelPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> TowerSelectHandler
            = new Pumpkin.TowerMapSelPannel.NoOpAction();

        /// <summary>
        /// The tower map select section has one handler and one index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx TowerEmptyIdx
            = Pumpkin.LineIdx.Empty;

        // ChrRecordPannel 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, Pumpkin.ChrRecordTyp[]> InfoDict
            = Microsoft.FSharp.Core.ExtraTopLevelOperators.CreateDictionary(
                new[] {
                    Tuple.Create("稳定者", new[] { Pumpkin.ChrRecordTyp.explore })
                    , Tuple.Create("幸运者", new[] { Pumpkin.ChrRecordTyp.saveBack, Pumpkin.ChrRecordTyp.explore })
                    , Tuple.Create("不幸者", new[] { Pumpkin.ChrRecordTyp.notSafeBack, Pumpkin.ChrRecordTyp.explore })
                    , Tuple.Create("中坚者", new[] { Pumpkin.ChrRecordTyp.fight })
                    , Tuple.Create("常胜者", new[] { Pumpkin.ChrRecordTyp.win })
                    , Tuple.Create("攻坚者", new[] { Pumpkin.ChrRecordTyp.win, Pumpkin.ChrRecordTyp.fight })
                    , Tuple.Create("失败者", new[] { Pumpkin.ChrRecordTyp.lose, Pumpkin.ChrRecordTyp.fight })
                    , Tuple.Create("极限者", new[] { Pumpkin.ChrRecordTyp.lvMax })
                    , Tuple.Create("收割者", new[] { Pumpkin.ChrRecordTyp.winHero })
                    , Tuple.Create("登顶者", new[] { Pumpkin.ChrRecordTyp.winDemon })
                });

        /// <summary>
        /// Built from the keys of Pumpkin.ChrRecordPannel.InfoDict, not the InfoDict above. The
        /// InfoDict declared here maps 10 labels to arrays of one or two ChrRecordTyp values, and
        /// explore and fight each appear under 3 labels.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] Menu
            = Pumpkin.Utils.toArray<string>()
                .Invoke(Pumpkin.ChrRecordPannel.InfoDict.Keys);

        /// <summary>
        /// Starts from LineIdx.Empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx ChrRecordEmptyIdx
            = Pumpkin.LineIdx.Empty;

        // SystemPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] SettingsMenuItems
            = new[] { "设置", "键盘&手柄", "帮助", "回到主菜单", "重新开始" };
        /// <summary>
        /// Five labels, like SettingsMenuItems, but it starts with "放弃挑战" and drops "重新开始". A
        /// shared label such as "设置" sits at index 0 there and index 1 here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] StrArr2
            = new[] { "放弃挑战", "设置", "键盘&手柄", "帮助", "回到主菜单" };
        /// <summary>
        /// Takes a bool and starts as an IgnoreBoolHandler instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<bool, Unit> ToMainMenu
            = new Pumpkin.SystemPannel.IgnoreBoolHandler();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> SystemSelectHandlerB
            = new Pumpkin.SystemPannel.EmptyUnitHandler();

        /// <summary>
        /// Starts as an EmptyUnitAction instance and is reassignable.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> OpenTower
            = new Pumpkin.SystemPannel.EmptyUnitAction();

        /// <summary>
        /// Starts at 0, with no bound enforced here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SystemIndex = 0;

        // StartStoryPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<int, Unit> StoryUpdater
            = new Pumpkin.StartStoryPannel.IdleIndexHandler();

        /// <summary>
        /// Starts as the empty string.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string BookName = "";

        // BookPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> ToOssuaryByBook
            = new Pumpkin.BookPannel.NoOpAction();

        /// <summary>
        /// Starts from LineIdx.Empty; the constructor sets Pumpkin.BookPannel.Idx with setHorf(4)
        /// instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx BookEmptyIdx
            = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// Starts at 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SoulCrystalCount = 0;

        /// <summary>
        /// Each row holds an int, two Images and three GameObjects; the array starts with zero
        /// rows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Tuple<int, Image, Image, GameObject, GameObject, GameObject>[]
            Points
            = Microsoft.FSharp.Collections.ArrayModule.Empty<Tuple<int, Image, Image, GameObject, GameObject, GameObject>>();

        /// <summary>
        /// Readonly and zero-length, so this field holds no elements for the life of the type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly int[] Idxs
            = Microsoft.FSharp.Collections.ArrayModule.Empty<int>();

        // BlinkUi
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string CurOssuaryObjName = "";

        /// <summary>
        /// Nine labels in a fixed order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] OpenedAreas
            = new[] { "锻造台", "棺材", "选择区域", "书架", "骨架台", "篝火" , "干尸展示架", "血之祭坛", "挑战模式" };

        // OssuaryPannel-------------------------
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task UpdTask = Pumpkin.Utils.empTask();
        /// <summary>
        /// Starts as a NoOpAction instance; the constructor installs RunSceneAction on
        /// Pumpkin.OssuaryPannel.RunCallback.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static FSharpFunc<Unit, Unit> RunCallback
            = new Pumpkin.OssuaryPannel.NoOpAction();

        // TowerAccountPannel
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.CrossIdx TowerAccountEmptyIdx
            = Pumpkin.CrossIdx.Empty;
        /// <summary>
        /// The tower account section uses one CrossIdx and one LineIdx.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.LineIdx TowerAccountLineIdx
            = Pumpkin.LineIdx.Empty;

        /// <summary>
        /// Each entry is one of three cases: a string with an int, an EquipPlus with an optional
        /// string, or a GameEvent with an int. The readonly list can still be cleared and refilled.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<FSharpChoice<Tuple<string, int>, Tuple<Pumpkin.EquipPlus, FSharpOption<string>>, Tuple<Pumpkin.GameEvent, int>>>
            RecordObjs =
                new List<FSharpChoice<Tuple<string, int>, Tuple<Pumpkin.EquipPlus, FSharpOption<string>>, Tuple<Pumpkin.GameEvent, int>>>();
        /// <summary>
        /// Has no initializer, so it starts at the default value 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int EquipEventCounter;

        /// <summary>
        /// Runs after all field initializers. It sizes Pumpkin panel indices, using setVerf,
        /// setLtrtf, setHorf or SetFilter, and stores new callback objects in Pumpkin panel
        /// members. Each call touches a member on another type, so the fields declared above keep
        /// their initial values.
        /// </summary>
        static UiRegistry() {
            // Vertical navigation covers exactly the InpTyps entries.
            Pumpkin.InputPannel.Idx.setVerf(Pumpkin.InputPannel.InpTyps.Length);
            // Must follow the field initializers, because the index size is read from
            // Pumpkin.InputPannel.InpTyps, not from this file's InpTyps.
            Pumpkin.InputPannel.Upd = new Pumpkin.InputPannel.RefreshPanelCallback();
            // Reads Pumpkin.HelpPannel.TutTyps. In this file's TutTyps the 20 OtherTutTyp values
            // are a fixed list, while the Element values come from enumVals filtered by
            // IsSelectableElement, so a new OtherTutTyp member appears only when added to that
            // list.
            Pumpkin.HelpPannel.Idx.setLtrtf(Pumpkin.HelpPannel.TutTyps.Length);
            // Sized from Pumpkin.OptionPannel.StrArr.Length rather than from the 11 rows of Funcs.
            Pumpkin.OptionPannel.Idx.setVerf(Pumpkin.OptionPannel.StrArr.Length);
            Pumpkin.OptionPannel.Run = new Pumpkin.OptionPannel.RunPanel();
            Pumpkin.OptionPannel.RefreshHandler = new Pumpkin.OptionPannel.RefreshPanel();
            // The file list index is fixed at 3 vertical positions, independent of
            // Infos.
            Pumpkin.FilePannel.Idx.setVerf(3);
            // The delete index gets 2 positions, while the file index above has 3.
            Pumpkin.FilePannel.DeleteIdx.setLtrtf(2);
            Pumpkin.FilePannel.Run = new Pumpkin.FilePannel.EnterFilePannel();
            Pumpkin.FilePannel.UpdateHandler = new Pumpkin.FilePannel.RefreshFromBool();
            Pumpkin.TitlePannel.Idx2.setLtrtf(2);
            Pumpkin.TitlePannel.Run = new Pumpkin.TitlePannel.RunTitleAction();
            // Adds one to the material count; with 3 materials, MatIdx gets 4 positions.
            Pumpkin.CrudChrPannel.MatIdx.setLtrtf(Pumpkin.CrudChrPannel.PutInMats.Length + 1);
            Pumpkin.CrudChrPannel.Updater = new Pumpkin.CrudChrPannel.UpdateTupleHandler();
            // Fixed at 2, unlike the computed size for CrudChrPannel.
            Pumpkin.SkeletonPannel.MatIdx.setLtrtf(2);
            Pumpkin.SkeletonPannel.UpdateAction = new Pumpkin.SkeletonPannel.UpdateFromTuple();
            Pumpkin.BonFirePannel.UpdateAction = new Pumpkin.BonFirePannel.UpdateHandler();
            // Both dimensions are fixed numbers.
            // Resizing BloodObjDict does not resize this index.
            Pumpkin.BloodAltarPannel.Idx.SetFilter(21, 7);
            // Installs UpdateAtIndex after the index has been sized by SetFilter.
            Pumpkin.BloodAltarPannel.UpdateHandler = new Pumpkin.BloodAltarPannel.UpdateAtIndex();
            Pumpkin.ForgeEquipPannel.UpdateCallback = new Pumpkin.ForgeEquipPannel.RefreshTrigger();
            Pumpkin.ChrEquipPannel.UpdateAction = new Pumpkin.ChrEquipPannel.UpdateInvoker();
            Pumpkin.ChrPannel.UpdOnSelChrHandler = new Pumpkin.ChrPannel.SelChrUpdateInvoker();
            Pumpkin.ChrPannel._UpdOnDetail = new Pumpkin.ChrPannel.DetailUpdateInvoker();
            // The ChrPannel back action and the two curried handlers above it are all installed
            // here.
            Pumpkin.ChrPannel._Back = new Pumpkin.ChrPannel.RunChrPannelAction();
            Pumpkin.MapPannel.RefreshAction = new Pumpkin.MapPannel.UpdateHandler();
            Pumpkin.MapPannel._Back = new Pumpkin.MapPannel.RunMapAction();
            Pumpkin.TowerMapSelPannel.UpdateCallback = new Pumpkin.TowerMapSelPannel.UpdateAction();
            Pumpkin.SystemPannel.Run = new Pumpkin.SystemPannel.RunSystemPannelHandler();
            Pumpkin.StartStoryPannel.StoryUpdater = new Pumpkin.StartStoryPannel.UpdateStoryHandler();
            // This is the only assignment that crosses panels: it writes into Pumpkin.BtlFlow a
            // handler class from StartStoryPannel.
            Pumpkin.BtlFlow.ToEndStory = new Pumpkin.StartStoryPannel.OpenStoryHandler();
            // The book index is horizontal, with 4 positions.
            Pumpkin.BookPannel.Idx.setHorf(4);
            // Writes into Pumpkin.HeroMod a handler class from BlinkPannel.
            Pumpkin.HeroMod.BlinkUiEft = new Pumpkin.BlinkPannel.ResetBlinkStep();
            Pumpkin.OssuaryPannel.RunCallback = new Pumpkin.OssuaryPannel.RunSceneAction();
        }
    }
}
