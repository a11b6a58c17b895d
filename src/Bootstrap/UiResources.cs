using Microsoft.FSharp.Core;
using Pumpkin;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

namespace Bootstrap
{
    /// <summary>
    /// Shared UI state: the canvas tables filled by UiManager.initDict, the input icon tables, the
    /// text helpers of UiTool and the state of RedBg, BaseUiMod and AtkGrid. Tables that the
    /// canvas walk fills stay null until then.
    /// </summary>
    internal static class UiResources
    {
        /// <summary>
        /// BaseUiMod hands the fight its small alerts (a refused move, the crazy state) and the
        /// decay notice.
        /// </summary>
        static UiResources()
        {
            Pumpkin.BtlMode.OpenAlertUi = new BaseUiMod.AlertUiOpener();
            Pumpkin.BtlMode.OpenAlertUiCrazy = new BaseUiMod.AlertUiCrazyOpener();
            Pumpkin.FSharpFunc.openDecompUi = new BaseUiMod.DecompUiOpener();
        }

        // UiManager
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static RenderTexture UiRenderTexture = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static RenderTexture SceneRenderTexture = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Transform RenderTexCamTf = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Camera RenderTexCam = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, PannelObj> PannelObjDict = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, GridObj> GridObjDict = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, Color> ColorDict = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Sprite[] BookSprites = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<BaseRsc, Sprite> RscSpriteDict = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, IDictionary<string, Tuple<Sprite, Color, Vector2, Vector3>>> SpriteDict = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, Tuple<RectTransform, Vector2[]>> OfstDict = null;
        /// <summary>Names of the open panels.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<string> OpenedPannelObjNames = new List<string>();
        /// <summary>Names of the open grids.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<string> OpenedGridObjNames = new List<string>();
        /// <summary>Names of the retained panels.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<string> RetainNames = new List<string>();

        // UiInputData
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, Tuple<int, Vector2, bool>> InputStrDict = null;
        // The four input icon groups hold no icons until the Canvas's icon groups are read.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, Image> InputIconDict = new Dictionary<string, Image>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, Image> InputIconDict1 = new Dictionary<string, Image>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, Image> InputIconDict2 = new Dictionary<string, Image>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static IDictionary<string, Image> InputIconDict3 = new Dictionary<string, Image>();
        /// <summary>Icons are placed at the label's own position.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Tuple<int, bool, bool, GameInput.InputType, Text>, bool> setInputStr
            = new UiInputData.InputTypeMatcher(null);
        /// <summary>
        /// Keyed by the button names InputResponse.btnDownCore takes. A panel child named "_" plus
        /// one of these keys, with a Text, shows that button's prompt whenever the panel runs.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, FSharpFunc<int, FSharpFunc<Text, bool>>> BtnStrFuncDict
            = ExtraTopLevelOperators.CreateDictionary(new[] {
                Tuple.Create<string, FSharpFunc<int, FSharpFunc<Text, bool>>>("a", new UiInputData.ButtonAMatcher()),
                Tuple.Create<string, FSharpFunc<int, FSharpFunc<Text, bool>>>("b", new UiInputData.ButtonBMatcher()),
                Tuple.Create<string, FSharpFunc<int, FSharpFunc<Text, bool>>>("x", new UiInputData.ButtonXMatcher()),
                Tuple.Create<string, FSharpFunc<int, FSharpFunc<Text, bool>>>("lt", new UiInputData.LeftTriggerMatcher()),
                Tuple.Create<string, FSharpFunc<int, FSharpFunc<Text, bool>>>("rt", new UiInputData.RightTriggerMatcher()),
                Tuple.Create<string, FSharpFunc<int, FSharpFunc<Text, bool>>>("start", new UiInputData.StartMatcher())
            });

        // UiTool
        /// <summary>
        /// One label per attack level, 0 to 5 (TowerFunc caps levels at 5): as many stars as the
        /// level.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string[] AtkLvStrs = new[] { "", "★", "★★", "★★★", "★★★★", "★★★★★" };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<string, string> bracket = new UiTool.ParenWrapper("(", ")");
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<string, string> bracketSmall = new UiTool.FullWidthParenWrapper("（", "）");
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<string[], string> joinByDot = new UiTool.DotJoiner(UiTool.Dot);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static float Scale = 1f;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<string> AtkInfoTextTempStrs = new List<string>();
        /// <summary>
        /// Plural forms by language and lower-cased noun. No noun has any here, so describeStr
        /// highlights the name alone.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<string, IDictionary<string, string[]>> PluralDict
            = new Dictionary<string, IDictionary<string, string[]>>();
        /// <summary>
        /// Sort value of each character: its place in the alphabet, a = 0 to z = 25. Other
        /// characters count 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly IDictionary<char, int> StrSortValueDict
            = ExtraTopLevelOperators.CreateDictionary(Utils.mapi<char, Tuple<char, int>>().Invoke(new UiTool.CharIndexMapper()).Invoke("abcdefghijklmnopqrstuvwxyz".ToCharArray()));
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpRef<CharacterInfo> CharInfoRef = new FSharpRef<CharacterInfo>(default(CharacterInfo));
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int TextLength = 0;

        // BaseUiMod
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static RectTransform GreenTextRect = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task AlertWaitTask = Utils.empTask();
        /// <summary>Shortest time between two small alerts, as UiRegistry's flash cooldown.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ColdTime AlertUICd = new ColdTime(0.5f);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Tuple<bool, bool, string>, Unit> setBigChrSprite = new BaseUiMod.ChrSqBigLoader("chrSqBig");
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Tuple<bool, bool, string>, Unit> setBigEventSprite = new BaseUiMod.EventSqBigLoader("eventSqBig");
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<Tuple<bool, bool, string>, Unit> setBigSceneSprite = new BaseUiMod.SceneSqBigLoader("sceneSqBig");

        // RedBg
        /// <summary>Height animation speed 2: about half a second from 0 to full height.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] DefaultSizes = new[] { 2f };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static bool IsLerp = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task LerpTask = Utils.empTask();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static RectTransform[] Rects = new RectTransform[0];

        // AtkGrid
        /// <summary>Both lerps take the midpoint: the camera height and the frozen frame time.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly float[] Offsets = new[] { 0.5f, 0.5f };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task AniTask = Utils.empTask();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static TaskArr TexProcTasks = new TaskArr(new Pumpkin.Task[0]);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Pumpkin.Task CondPlayTask = Utils.empTask();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<Texture2D> Texs = new List<Texture2D>();

        /// <summary>
        /// Registers one node of a panel. Nodes named "_x" are the panel's named parts, stored
        /// under "x"; the panel's own node is skipped. A part named after a button with a Text
        /// gets that button's prompt on every run, in icon set typ, and "_circle" is the circle
        /// behind a one-letter prompt.
        /// </summary>
        [Serializable]
        internal sealed class ChildScanner : FSharpFunc<Transform, Unit>
        {
            public GameObject go;
            public Dictionary<string, TextImg> td;
            public List<FSharpFunc<Unit, Unit>> inputUpdfs;
            public int typ;
            public FSharpRef<Transform> rectTs;
            public FSharpRef<bool> flipFifthText;

            internal ChildScanner(GameObject go, Dictionary<string, TextImg> td, List<FSharpFunc<Unit, Unit>> inputUpdfs, int typ, FSharpRef<Transform> rectTs, FSharpRef<bool> flipFifthText)
            {
                this.go = go;
                this.td = td;
                this.inputUpdfs = inputUpdfs;
                this.typ = typ;
                this.rectTs = rectTs;
                this.flipFifthText = flipFifthText;
            }

            public override Unit Invoke(Transform x)
            {
                if (x == go.transform || !x.name.StartsWith("_"))
                {
                    return null;
                }
                var key = x.name.Substring(1);
                td[key] = new TextImg(x.gameObject);
                if (key == "circle")
                {
                    rectTs.contents = x;
                }
                var text = x.GetComponent<Text>();
                if (text != null && UiInputData.BtnStrFuncDict.ContainsKey(key))
                {
                    inputUpdfs.Add(new InputLabelUpdater(UiInputData.BtnStrFuncDict[key], typ, text, flipFifthText));
                }
                return null;
            }
        }

        /// <summary>Writes one button prompt and notes when it is an icon or a long key name.</summary>
        [Serializable]
        internal sealed class InputLabelUpdater : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<int, FSharpFunc<Text, bool>> strFunc;
            public int typ;
            public Text text;
            public FSharpRef<bool> flipFifthText;

            internal InputLabelUpdater(FSharpFunc<int, FSharpFunc<Text, bool>> strFunc, int typ, Text text, FSharpRef<bool> flipFifthText)
            {
                this.strFunc = strFunc;
                this.typ = typ;
                this.text = text;
                this.flipFifthText = flipFifthText;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                if (FSharpFunc<int, Text>.InvokeFast(strFunc, typ, text))
                {
                    flipFifthText.contents = true;
                }
                return null;
            }
        }

        [Serializable]
        internal sealed class CircleCloseReset : FSharpFunc<Unit, Unit>
        {
            public FSharpRef<bool> flipFifthText;

            internal CircleCloseReset(FSharpRef<bool> flipFifthText)
            {
                this.flipFifthText = flipFifthText;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                flipFifthText.contents = false;
                return null;
            }
        }

        /// <summary>The circle only fits a one-letter prompt, so it hides behind an icon or a long name.</summary>
        [Serializable]
        internal sealed class CircleButtonHide : FSharpFunc<Unit, Unit>
        {
            public FSharpRef<Transform> rectTs;
            public FSharpRef<bool> flipFifthText;

            internal CircleButtonHide(FSharpRef<Transform> rectTs, FSharpRef<bool> flipFifthText)
            {
                this.rectTs = rectTs;
                this.flipFifthText = flipFifthText;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                if (flipFifthText.contents && rectTs.contents != null)
                {
                    rectTs.contents.gameObject.SetActive(false);
                }
                return null;
            }
        }

        [Serializable]
        internal sealed class UnitFuncInvoker : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
        {
            public override Unit Invoke(FSharpFunc<Unit, Unit> f)
            {
                return f.Invoke(null);
            }
        }

        [Serializable]
        internal sealed class ActiveInHierarchyPredicate : FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, bool>
        {
            public override bool Invoke(Tuple<TextImg, IDictionary<string, TextImg>> x)
            {
                return x.Item1.go.activeInHierarchy;
            }
        }

        /// <summary>The first cnt entries are shown and the rest hidden.</summary>
        [Serializable]
        internal sealed class IndexedActiveSetter : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit>
        {
            public int cnt;

            internal IndexedActiveSetter(int cnt)
            {
                this.cnt = cnt;
            }

            public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> x)
            {
                x.Item1.go.SetActive(i < cnt);
                return null;
            }
        }

        /// <summary>One grid entry with its named parts, found as a panel's are.</summary>
        [Serializable]
        internal sealed class TextImgCollector : FSharpFunc<Transform, Tuple<TextImg, IDictionary<string, TextImg>>>
        {
            public override Tuple<TextImg, IDictionary<string, TextImg>> Invoke(Transform x)
            {
                var td = new Dictionary<string, TextImg>();
                var scanner = new ChildScanner(x.gameObject, td, new List<FSharpFunc<Unit, Unit>>(), 0, new FSharpRef<Transform>(null), new FSharpRef<bool>(false));
                Utils.iter<Transform>().Invoke(scanner).Invoke(x.GetComponentsInChildren<Transform>(true));
                return new Tuple<TextImg, IDictionary<string, TextImg>>(new TextImg(x.gameObject), td);
            }
        }
    }
}
