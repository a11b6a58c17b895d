/*
 * Builds and drives the UI layer. InitializeUi creates the square scene render texture and points
 * the render-texture camera at it. It then has initDict walk the Canvas's direct children, sorting
 * them into panel, grid and offset tables and loading sprite, colour, resource and input-icon
 * lookups from specially named nodes, before hiding every panel and grid. Later calls open and
 * close panels and grids by name, tracking them in two opened-name lists; a retain list lets named
 * panels survive closeOpened. setResolution rebuilds the UI render texture and canvas scale from
 * the chosen resolution, once at start and again after a two-second unscaled wait.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Bootstrap;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using UnityEngine;
using UnityEngine.UI;
namespace Pumpkin
{
    public static partial class UiManager
    {
        /// <summary>
        /// Target of the UI camera and texture of the __UiImg raw image; setResolution destroys and
        /// replaces it on every call, so holding an old reference elsewhere leaves it pointing at a
        /// destroyed texture.
        /// </summary>
        internal static RenderTexture UiRenderTexture
        {
            get { return UiResources.UiRenderTexture; }
            set { UiResources.UiRenderTexture = value; }
        }

        /// <summary>
        /// Created once in InitializeUi with RTexLen on both sides and set as RenderTexCam's
        /// target.
        /// </summary>
        public static RenderTexture SceneRenderTexture
        {
            get { return UiResources.SceneRenderTexture; }
            set { UiResources.SceneRenderTexture = value; }
        }

        /// <summary>
        /// Transform of the __RenderTexCam object; the camera itself sits on its first child, so
        /// moving this transform moves the camera.
        /// </summary>
        public static Transform RenderTexCamTf
        {
            get { return UiResources.RenderTexCamTf; }
            set { UiResources.RenderTexCamTf = value; }
        }

        internal static Camera RenderTexCam
        {
            get { return UiResources.RenderTexCam; }
            set { UiResources.RenderTexCam = value; }
        }

        /// <summary>
        /// Keyed by the full name of each child found under a Canvas node whose name starts with
        /// '_', excluding those named with the GRID_ prefix; filled by initDict.
        /// </summary>
        internal static IDictionary<string, PannelObj> PannelObjDict
        {
            get { return UiResources.PannelObjDict; }
            set { UiResources.PannelObjDict = value; }
        }

        /// <summary>
        /// Keyed by the child's name with every "GRID_" removed, e.g. "GRID_shop" is stored as
        /// "shop".
        /// </summary>
        internal static IDictionary<string, GridObj> GridObjDict
        {
            get { return UiResources.GridObjDict; }
            set { UiResources.GridObjDict = value; }
        }

        /// <summary>
        /// Filled from the images under DICT_OTHER/color, keyed by each image's game object name.
        /// </summary>
        internal static IDictionary<string, Color> ColorDict
        {
            get { return UiResources.ColorDict; }
            set { UiResources.ColorDict = value; }
        }

        /// <summary>
        /// Sprites of the images under DICT_OTHER/book, in the order GetComponentsInChildren
        /// returns them.
        /// </summary>
        public static Sprite[] BookSprites
        {
            get { return UiResources.BookSprites; }
            set { UiResources.BookSprites = value; }
        }

        /// <summary>
        /// Keyed by the BaseRsc that Utils.enumByStr makes from each image name under
        /// DICT_OTHER/rsc.
        /// </summary>
        internal static IDictionary<BaseRsc, Sprite> RscSpriteDict
        {
            get { return UiResources.RscSpriteDict; }
            set { UiResources.RscSpriteDict = value; }
        }

        /// <summary>
        /// Outer key is a group node's name under DICT_SPRITE, inner key an entry name in that
        /// group; the tuple holds the sprite, colour, anchored position and local scale copied from
        /// the entry's template image.
        /// </summary>
        internal static IDictionary<string, IDictionary<string, Tuple<Sprite, Color, Vector2, Vector3>>> SpriteDict
        {
            get { return UiResources.SpriteDict; }
            set { UiResources.SpriteDict = value; }
        }

        /// <summary>
        /// Read-only property: callers and closeOpened change this same list in place rather than
        /// replacing it.
        /// </summary>
        internal static List<string> OpenedPannelObjNames
        {
            get { return UiResources.OpenedPannelObjNames; }
        }

        internal static List<string> OpenedGridObjNames
        {
            get { return UiResources.OpenedGridObjNames; }
        }

        /// <summary>
        /// One entry per canvas node whose name carries angle-bracket tags: the node's
        /// RectTransform and the positions parsed from those tags, in tag order.
        /// </summary>
        internal static IDictionary<string, Tuple<RectTransform, Vector2[]>> OfstDict
        {
            get { return UiResources.OfstDict; }
            set { UiResources.OfstDict = value; }
        }

        /// <summary>
        /// Names of panels that closeOpened leaves visible and re-lists as open; closePannel
        /// ignores this list.
        /// </summary>
        internal static List<string> RetainNames
        {
            get { return UiResources.RetainNames; }
        }

        /// <summary>
        /// A retained panel counts as on after closeOpened, because closeOpened copies RetainNames
        /// back into the opened list.
        /// </summary>
        public static bool isOn(string x) => OpenedPannelObjNames.Contains(x) || OpenedGridObjNames.Contains(x);

        /// <summary>
        /// Only the first open since the last close calls Run and hides every text image in
        /// TextByName, after Run; opening an already listed panel just returns it without resetting
        /// anything. An unknown name throws from the dictionary lookup.
        /// </summary>
        public static PannelObj OpenPannelObj(string x)
        {
            var d = PannelObjDict[x];
            if (!OpenedPannelObjNames.Contains(x))
            {
                d.Run();
                var textImgs = d.TextByName.Values;
                SeqModule.Iterate<TextImg>(new DeactivateTextImg(), textImgs);
                OpenedPannelObjNames.Add(x);
            }
            return d;
        }

        /// <summary>
        /// The root is activated and the entries' nested text images hidden only on the first open,
        /// but setLayout runs on every call, even when the grid is already open.
        /// </summary>
        public static GridObj OpenGridObj(string x)
        {
            var d = GridObjDict[x];
            if (!OpenedGridObjNames.Contains(x))
            {
                d.RootObject.SetActive(true);
                var entries = d.Entries;
                // Utils.iter is applied in two steps, first to the action and then to the
                // sequence; DeactivateGridEntry hides only each entry's nested images, not its
                // first item.
                Utils.iter<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new DeactivateGridEntry()).Invoke(entries);
                OpenedGridObjNames.Add(x);
            }
            d.setLayout();
            return d;
        }

        /// <summary>
        /// Throws for a colour name that was not under DICT_OTHER/color when the dictionary was
        /// built.
        /// </summary>
        public static Color c(string x)
        {
            return ColorDict[x];
        }

        /// <summary>
        /// Wraps a string in a rich-text colour tag of the named colour.
        /// </summary>
        public static FSharpFunc<string, string> hexC(string x)
        {
            // The colour is looked up now, so an unknown name throws here rather than when the
            // returned function is used.
            return new ColorTagFormatter(c(x));
        }

        /// <summary>
        /// Hides the panel at once; a retained panel stays retained.
        /// </summary>
        public static void closePannel(string x)
        {
            // Hides the same object that initDict hid at start, so the panel returns to its
            // startup state.
            PannelObjDict[x].TextImage.go.SetActive(false);
            OpenedPannelObjNames.Remove(x);
        }

        /// <summary>
        /// Removing a name that is not listed is a no-op, so closing a closed grid is harmless.
        /// </summary>
        public static void closeGrid(string x)
        {
            GridObjDict[x].RootObject.SetActive(false);
            OpenedGridObjNames.Remove(x);
        }

        /// <summary>
        /// Keeps the list free of duplicates; retaining only changes what closeOpened does, not
        /// what is currently shown.
        /// </summary>
        public static void addRetain(string x)
        {
            if (!RetainNames.Contains(x))
            {
                RetainNames.Add(x);
            }
        }

        /// <summary>
        /// Hides nothing; a panel that was retained stays listed as open until the next
        /// closeOpened, which then hides it.
        /// </summary>
        public static void removeRetain(string x)
        {
            RetainNames.Remove(x);
        }

        public static void clearRetain()
        {
            RetainNames.Clear();
        }

        /// <summary>
        /// Throws if no sprite was registered for this resource under DICT_OTHER/rsc.
        /// </summary>
        public static void setRscSprite(BaseRsc x, Image img)
        {
            img.sprite = RscSpriteDict[x];
        }

        /// <summary>
        /// Hides every icon in all four input-icon dictionaries; the four helper classes have
        /// identical bodies that deactivate the icon's game object.
        /// </summary>
        public static void closeInputIcon()
        {
            var icons0 = UiInputData.InputIconDict.Values;
            SeqModule.Iterate<Image>(new HideFirstDictIcon(), icons0);
            var icons1 = UiInputData.InputIconDict1.Values;
            SeqModule.Iterate<Image>(new HideSecondDictIcon(), icons1);
            var icons2 = UiInputData.InputIconDict2.Values;
            SeqModule.Iterate<Image>(new HideThirdDictIcon(), icons2);
            var icons3 = UiInputData.InputIconDict3.Values;
            SeqModule.Iterate<Image>(new HideFourthDictIcon(), icons3);
        }

        /// <summary>
        /// Hides only the icons of the first input-icon dictionary, leaving the other three as they
        /// are.
        /// </summary>
        public static void closeInputIcon0()
        {
            var icons = UiInputData.InputIconDict.Values;
            SeqModule.Iterate<Image>(new HideFirstDictIconOnly(), icons);
        }

        /// <summary>
        /// Hides only the icons of the second input-icon dictionary.
        /// </summary>
        public static void closeInputIcon1()
        {
            var icons = UiInputData.InputIconDict1.Values;
            SeqModule.Iterate<Image>(new HideSecondDictIconOnly(), icons);
        }

        /// <summary>
        /// Hides only the icons of the third input-icon dictionary.
        /// </summary>
        public static void closeInputIcon2()
        {
            var icons = UiInputData.InputIconDict2.Values;
            SeqModule.Iterate<Image>(new HideThirdDictIconOnly(), icons);
        }

        /// <summary>
        /// Hides only the icons of the fourth input-icon dictionary, built from inputIcon3.
        /// </summary>
        public static void closeInputIcon3()
        {
            var icons = UiInputData.InputIconDict3.Values;
            SeqModule.Iterate<Image>(new HideFourthDictIconOnly(), icons);
        }

        /// <summary>
        /// Example: opened panels [A, B] with retained [B, C] hides A, keeps B visible and leaves
        /// the list as [B, C]. C is then listed as open even if it was never shown, so
        /// OpenPannelObj("C") would skip Run until C is closed. All open grids are hidden, and
        /// input icons are hidden first.
        /// </summary>
        public static void closeOpened()
        {
            closeInputIcon();
            var pannelNames = OpenedPannelObjNames;
            SeqModule.Iterate<string>(new HidePannelUnlessRetained(), pannelNames);
            var gridNames = OpenedGridObjNames;
            SeqModule.Iterate<string>(new HideGridObj(), gridNames);
            // The lists are cleared only after both iterations end; clearing them while
            // SeqModule.Iterate walks them would break the enumeration.
            OpenedPannelObjNames.Clear();
            // Copies the retained names in as they are, so they line up with the panels
            // HidePannelUnlessRetained just left visible.
            OpenedPannelObjNames.AddRange(RetainNames);
            OpenedGridObjNames.Clear();
        }

        /// <summary>
        /// A missing group x throws from the outer lookup, while a missing entry y in an existing
        /// group only logs y and leaves the image untouched.
        /// </summary>
        public static void setSprite(string x, string y, Image img)
        {
            if (SpriteDict[x].ContainsKey(y))
            {
                var spriteColorPosScale = SpriteDict[x][y];
                var scale = spriteColorPosScale.Item4;
                var position = spriteColorPosScale.Item3;
                var color = spriteColorPosScale.Item2;
                var sprite = spriteColorPosScale.Item1;
                img.sprite = sprite;
                img.color = color;
                // Position and scale are copied along with the sprite so the image matches the
                // template entry's layout, not just its look.
                img.GetComponent<RectTransform>().anchoredPosition = position;
                img.transform.localScale = scale;
            }
            else
            {
                Utils.dLog(y);
            }
        }

        /// <summary>
        /// vecIdx picks one of the positions parsed from the node's tags, counting from zero in tag
        /// order; an index past the last tag throws.
        /// </summary>
        public static void setOfst(string name, int vecIdx)
        {
            var tuple = OfstDict[name];
            var offsets = tuple.Item2;
            var rect = tuple.Item1;
            rect.anchoredPosition = offsets[vecIdx];
        }

        /// <summary>
        /// Builds the panel, grid and offset dictionaries into fresh locals and assigns them only
        /// after the walk. RegisterCanvasNode sets SpriteDict, ColorDict, BookSprites,
        /// RscSpriteDict and the input data directly during the walk. A duplicate panel, grid or
        /// offset key makes Dictionary.Add throw partway through, before the assignment.
        /// </summary>
        internal static void initDict()
        {
            var outPannelObjDict = new Dictionary<string, PannelObj>();
            var outGridObjDict = new Dictionary<string, GridObj>();
            var outDict = new Dictionary<string, Tuple<RectTransform, Vector2[]>>();
            // Only the Canvas's direct children are dispatched here; nodes starting with '_' are
            // looked into one level deeper by RegisterCanvasNode.
            var canvasChildren = Utils.children(GameObject.Find("Canvas").transform);
            Utils.iter<Transform>().Invoke(new RegisterCanvasNode(outPannelObjDict, outGridObjDict, outDict)).Invoke(canvasChildren);
            PannelObjDict = outPannelObjDict;
            GridObjDict = outGridObjDict;
            OfstDict = outDict;
            var pannelObjs = PannelObjDict.Values;
            // Every panel and grid starts hidden, which matches the two opened lists starting
            // empty.
            SeqModule.Iterate<PannelObj>(new HidePannelRoot(), pannelObjs);
            var gridObjs = GridObjDict.Values;
            SeqModule.Iterate<GridObj>(new HideGridRoot(), gridObjs);
        }

        public static void setResolution()
        {
            var tuple = OptionValue.resolution();
            var width = tuple.Item1;
            var height = tuple.Item2;
            // The canvas is scaled against a 900-pixel reference height, e.g. a height of 1080
            // gives 1.2 and 720 gives 0.8; width does not affect the scale.
            var scaleFactor = (float)height / 900f;
            GameObject.Find("Canvas").GetComponent<CanvasScaler>().scaleFactor = scaleFactor;
            // Destroying the previous texture before making a new one keeps repeated calls, such
            // as the delayed one from InitializeUi, from piling up unused render textures.
            if (UiRenderTexture != null)
            {
                UnityEngine.Object.Destroy(UiRenderTexture);
            }
            // No depth buffer, 32-bit colour and 4x multisampling, sized to the full chosen
            // resolution.
            UiRenderTexture = new RenderTexture(width, height, 0, RenderTextureFormat.ARGB32);
            UiRenderTexture.filterMode = FilterMode.Bilinear;
            UiRenderTexture.antiAliasing = 4;
            var uiImg = GameObject.Find("__UiImg").GetComponent<RawImage>();
            uiImg.texture = UiRenderTexture;
            uiImg.color = Color.white;
            var uiCam = GameObject.Find("__UiCam").GetComponent<Camera>();
            uiCam.targetTexture = UiRenderTexture;
            // The full-screen flag comes from OptionValue.isFull alongside the size from
            // OptionValue.resolution.
            Screen.SetResolution(width, height, OptionValue.isFull);
        }

        /// <summary>
        /// Side of the square scene texture and of the attack photos read from it. 512 pixels: a
        /// plain power of two.
        /// </summary>
        public static int RTexLen
        {
            get { return 512; }
        }

        /// <summary>
        /// Turns the UI paint effect on at the normal paint level, the level CamPaint returns the
        /// camera to.
        /// </summary>
        public static void setPaint()
        {
            CSharpFunc.switchUiPaint.Invoke(true);
            CSharpFunc.setUiPaint.Invoke(DistanceLimits.PaintValue);
        }

        /// <summary>
        /// Requires objects named Canvas, __RenderTexCam, __UiImg and __UiCam in the scene;
        /// GameObject.Find returns null for a missing one and the next member access throws.
        /// initDict must run before anything looks up panels, grids, colours or sprites. The task
        /// runs setResolution again after two seconds measured in unscaled time, so a zero time
        /// scale does not hold it back.
        /// </summary>
        public static void InitializeUi()
        {
            SceneRenderTexture = new RenderTexture(RTexLen, RTexLen, 0, RenderTextureFormat.ARGB32);
            SceneRenderTexture.filterMode = FilterMode.Bilinear;
            RenderTexCamTf = GameObject.Find("__RenderTexCam").transform;
            // The first child of __RenderTexCam carries the camera that draws into the scene
            // texture.
            RenderTexCam = RenderTexCamTf.GetChild(0).GetComponent<Camera>();
            RenderTexCam.targetTexture = SceneRenderTexture;
            initDict();
            setResolution();
            setPaint();
            Utils.excute<Task>(Utils.unScaledWaitTask(2f, new ResolutionInitializer()));
        }

        /// <summary>
        /// Function object passed to SeqModule.Iterate; returning null stands for the F# unit
        /// value.
        /// </summary>
        [Serializable]
        internal sealed class DeactivateTextImg : FSharpFunc<TextImg, Unit>
        {
            internal DeactivateTextImg()
            {
            }

            public override Unit Invoke(TextImg x)
            {
                x.go.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// Same body as DeactivateTextImg, used for the nested text images of grid entries.
        /// </summary>
        [Serializable]
        internal sealed class DeactivateNestedTextImg : FSharpFunc<TextImg, Unit>
        {
            internal DeactivateNestedTextImg()
            {
            }

            public override Unit Invoke(TextImg x)
            {
                x.go.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// Hides every text image in an entry's nested dictionary; the entry's first item is read
        /// but left as it is.
        /// </summary>
        [Serializable]
        internal sealed class DeactivateGridEntry : FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>
        {
            internal DeactivateGridEntry()
            {
            }

            public override Unit Invoke(Tuple<TextImg, IDictionary<string, TextImg>> tupledArg)
            {
                var source = tupledArg.Item1;
                var nested = tupledArg.Item2;
                var nestedImgs = nested.Values;
                SeqModule.Iterate<TextImg>(new DeactivateNestedTextImg(), nestedImgs);
                return null;
            }
        }

        /// <summary>
        /// Used by closeInputIcon for the first dictionary; this class and the seven Hide…DictIcon
        /// classes after it all just deactivate the icon's game object.
        /// </summary>
        [Serializable]
        internal sealed class HideFirstDictIcon : FSharpFunc<Image, Unit>
        {
            internal HideFirstDictIcon()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        [Serializable]
        internal sealed class HideSecondDictIcon : FSharpFunc<Image, Unit>
        {
            internal HideSecondDictIcon()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        [Serializable]
        internal sealed class HideThirdDictIcon : FSharpFunc<Image, Unit>
        {
            internal HideThirdDictIcon()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        [Serializable]
        internal sealed class HideFourthDictIcon : FSharpFunc<Image, Unit>
        {
            internal HideFourthDictIcon()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        [Serializable]
        internal sealed class HideFirstDictIconOnly : FSharpFunc<Image, Unit>
        {
            internal HideFirstDictIconOnly()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        [Serializable]
        internal sealed class HideSecondDictIconOnly : FSharpFunc<Image, Unit>
        {
            internal HideSecondDictIconOnly()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        [Serializable]
        internal sealed class HideThirdDictIconOnly : FSharpFunc<Image, Unit>
        {
            internal HideThirdDictIconOnly()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        [Serializable]
        internal sealed class HideFourthDictIconOnly : FSharpFunc<Image, Unit>
        {
            internal HideFourthDictIconOnly()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// Panels on the retain list keep their visibility; the caller clears and rebuilds the
        /// opened list afterwards, so this does not touch it.
        /// </summary>
        [Serializable]
        internal sealed class HidePannelUnlessRetained : FSharpFunc<string, Unit>
        {
            internal HidePannelUnlessRetained()
            {
            }

            public override Unit Invoke(string x)
            {
                if (!RetainNames.Contains(x))
                {
                    PannelObjDict[x].TextImage.go.SetActive(false);
                }
                return null;
            }
        }

        /// <summary>
        /// Hides a grid's root object by its registered name; an unlisted name throws from the
        /// lookup.
        /// </summary>
        [Serializable]
        internal sealed class HideGridObj : FSharpFunc<string, Unit>
        {
            internal HideGridObj()
            {
            }

            public override Unit Invoke(string x)
            {
                GridObjDict[x].RootObject.SetActive(false);
                return null;
            }
        }

        [Serializable]
        internal sealed partial class ColorTagFormatter : FSharpFunc<string, string>
        {
            /// <summary>
            /// Color is a struct, so the colour is fixed when hexC runs and later ColorDict changes
            /// do not affect this formatter.
            /// </summary>
            public Color TintColor;

            internal ColorTagFormatter(Color c)
            {
                this.TintColor = c;
            }
        }

        /// <summary>
        /// Registers each child of a '_' container node. Names starting with "GRID_" become grids
        /// and all others become panels under their full name, so a grid name and a panel name can
        /// coincide without clashing.
        /// </summary>
        [Serializable]
        internal sealed class RegisterChildNode : FSharpFunc<Transform, Unit>
        {
            public Dictionary<string, PannelObj> PannelDict;

            public Dictionary<string, GridObj> GridDict;

            internal RegisterChildNode(Dictionary<string, PannelObj> pannelDict, Dictionary<string, GridObj> gridDict)
            {
                this.PannelDict = pannelDict;
                this.GridDict = gridDict;
            }

            public override Unit Invoke(Transform x)
            {
                // The length check guards Substring, which would throw on names shorter than five
                // characters; such names go straight to the panel branch.
                if ((x.name.Length >= 5) && string.Equals(x.name.Substring(0, 5), "GRID_"))
                {
                    // Replace removes every "GRID_", not just the prefix, so "GRID_a_GRID_b"
                    // becomes "a_b".
                    var str = x.name.Replace("GRID_", "");
                    var gridObj = GridObj.Create(x.gameObject);
                    this.GridDict.Add(str, gridObj);
                    return null;
                }
                var pannelObj = PannelObj.Create(x.gameObject);
                this.PannelDict.Add(x.name, pannelObj);
                return null;
            }
        }

        /// <summary>
        /// Turns one tag "x,y" into a position; either part may be "a" to keep the node's current
        /// anchored coordinate. Example: anchored (10, 20) and tag "a,_-35.5" give (10, -35.5). A
        /// tag without a comma throws on array[1], and non-numeric text throws from float.Parse.
        /// </summary>
        [Serializable]
        internal sealed class ParseOffsetVector : FSharpFunc<string, Vector2>
        {
            public Vector2 vec;

            internal ParseOffsetVector(Vector2 vec)
            {
                this.vec = vec;
            }

            public override Vector2 Invoke(string str)
            {
                var array = str.Split(new []
                {
                    ','
                });
                float x;
                var str2 = array[0];
                if (!string.Equals(str2, "a"))
                {
                    var s = str2?.Replace("_", "");
                    // Underscores are stripped before parsing, and the invariant culture means '.'
                    // is always the decimal separator whatever the system locale.
                    x = float.Parse(s, NumberStyles.AllowLeadingSign | NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                else
                {
                    x = this.vec.x;
                }

                float y;
                var str3 = array[1];
                if (!string.Equals(str3, "a"))
                {
                    var str4 = str3?.Replace("_", "");
                    y = float.Parse(str4, NumberStyles.AllowLeadingSign | NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                else
                {
                    y = this.vec.y;
                }
                return new Vector2(x, y);
            }
        }

        /// <summary>
        /// Removes one "&lt;tag&gt;" from the shared key each call; FSharpRef lets every call
        /// across the iteration update the same string.
        /// </summary>
        [Serializable]
        internal sealed class StripAngleTag : FSharpFunc<string, Unit>
        {
            public FSharpRef<string> key;

            internal StripAngleTag(FSharpRef<string> key)
            {
                this.key = key;
            }

            public override Unit Invoke(string x)
            {
                // Replace removes every occurrence of this exact tag text, so the tag must still
                // match the key as it stands when the call runs.
                this.key.contents = this.key.contents.Replace("<" + x + ">", "");
                return null;
            }
        }

        /// <summary>
        /// Takes the first Image found under the entry's first grandchild (child 0 of child 0) as
        /// the template; an entry with fewer children throws.
        /// </summary>
        [Serializable]
        internal sealed class ReadSpriteEntry : FSharpFunc<Transform, Tuple<string, Tuple<Sprite, Color, Vector2, Vector3>>>
        {
            internal ReadSpriteEntry()
            {
            }

            public override Tuple<string, Tuple<Sprite, Color, Vector2, Vector3>> Invoke(Transform y)
            {
                // GetComponentInChildren also checks the grandchild itself before its descendants.
                var image = y.GetChild(0).GetChild(0).GetComponentInChildren<Image>();
                var rect = image.GetComponent<RectTransform>();
                return new Tuple<string, Tuple<Sprite, Color, Vector2, Vector3>>(y.name, new Tuple<Sprite, Color, Vector2, Vector3>(image.sprite, image.color, rect.anchoredPosition, rect.transform.localScale));
            }
        }

        /// <summary>
        /// Turns one DICT_SPRITE group into its inner dictionary, keyed by each entry's name.
        /// </summary>
        [Serializable]
        internal sealed class ReadSpriteGroup : FSharpFunc<Transform, Tuple<string, IDictionary<string, Tuple<Sprite, Color, Vector2, Vector3>>>>
        {
            internal ReadSpriteGroup()
            {
            }

            public override Tuple<string, IDictionary<string, Tuple<Sprite, Color, Vector2, Vector3>>> Invoke(Transform x)
            {
                var entries = Utils.op_BarGreaterGreater(Utils.children(x), new ReadSpriteEntry());
                var value = ExtraTopLevelOperators.CreateDictionary<string, Tuple<Sprite, Color, Vector2, Vector3>>(entries);
                return new Tuple<string, IDictionary<string, Tuple<Sprite, Color, Vector2, Vector3>>>(x.name, value);
            }
        }

        [Serializable]
        internal sealed class GetImageSprite : FSharpFunc<Image, Sprite>
        {
            internal GetImageSprite()
            {
            }

            public override Sprite Invoke(Image x)
            {
                return x.sprite;
            }
        }

        /// <summary>
        /// Pairs each colour swatch's game object name with its tint, forming ColorDict's entries.
        /// </summary>
        [Serializable]
        internal sealed class GetImageColor : FSharpFunc<Image, Tuple<string, Color>>
        {
            internal GetImageColor()
            {
            }

            public override Tuple<string, Color> Invoke(Image x)
            {
                return new Tuple<string, Color>(x.name, x.color);
            }
        }

        /// <summary>
        /// Each image name under DICT_OTHER/rsc must parse as a BaseRsc for Utils.enumByStr.
        /// </summary>
        [Serializable]
        internal sealed class GetRscSprite : FSharpFunc<Image, Tuple<BaseRsc, Sprite>>
        {
            internal GetRscSprite()
            {
            }

            public override Tuple<BaseRsc, Sprite> Invoke(Image x)
            {
                return new Tuple<BaseRsc, Sprite>(Utils.enumByStr<BaseRsc>(x.name), x.sprite);
            }
        }

        /// <summary>
        /// The key is the Text's displayed string, not its object name. The value holds the font
        /// size, anchored position and whether an Outline component is present and enabled, with no
        /// Outline counting as false.
        /// </summary>
        [Serializable]
        internal sealed class ReadTextEntry : FSharpFunc<Text, Tuple<string, Tuple<int, Vector2, bool>>>
        {
            internal ReadTextEntry()
            {
            }

            public override Tuple<string, Tuple<int, Vector2, bool>> Invoke(Text x)
            {
                var outline = x.GetComponent<Outline>();
                var text = x.text;
                var fontSize = x.fontSize;
                var anchoredPosition = x.GetComponent<RectTransform>().anchoredPosition;
                bool hasOutline;
                if (outline != null)
                {
                    hasOutline = outline.enabled;
                }
                else
                {
                    hasOutline = false;
                }
                return new Tuple<string, Tuple<int, Vector2, bool>>(text, new Tuple<int, Vector2, bool>(fontSize, anchoredPosition, hasOutline));
            }
        }

        /// <summary>
        /// Loads one lookup table per child of DICT_OTHER, chosen by the child's name; children
        /// with other names are skipped.
        /// </summary>
        [Serializable]
        internal sealed class LoadOtherDicts : FSharpFunc<Transform, Unit>
        {
            internal LoadOtherDicts()
            {
            }

            public override Unit Invoke(Transform y)
            {
                if (string.Equals(y.name, "book"))
                {
                    BookSprites = Utils.op_BarGreaterGreater(y.GetComponentsInChildren<Image>(), new GetImageSprite());
                }
                else if (string.Equals(y.name, "color"))
                {
                    var colors = Utils.op_BarGreaterGreater(y.GetComponentsInChildren<Image>(), new GetImageColor());
                    ColorDict = ExtraTopLevelOperators.CreateDictionary<string, Color>(colors);
                }
                else if (string.Equals(y.name, "rsc"))
                {
                    var rscSprites = Utils.op_BarGreaterGreater(y.GetComponentsInChildren<Image>(), new GetRscSprite());
                    RscSpriteDict = ExtraTopLevelOperators.CreateDictionary<BaseRsc, Sprite>(rscSprites);
                }
                else if (string.Equals(y.name, "inputStr"))
                {
                    var inputStrs = Utils.op_BarGreaterGreater(y.GetComponentsInChildren<Text>(), new ReadTextEntry());
                    UiInputData.InputStrDict = ExtraTopLevelOperators.CreateDictionary<string, Tuple<int, Vector2, bool>>(inputStrs);
                }
                return null;
            }
        }

        /// <summary>
        /// Pairs an icon's name with its Image for the first input-icon dictionary; GetComponent
        /// returns null for a child without an Image.
        /// </summary>
        [Serializable]
        internal sealed class GetNamedImage : FSharpFunc<Transform, Tuple<string, Image>>
        {
            internal GetNamedImage()
            {
            }

            public override Tuple<string, Image> Invoke(Transform x)
            {
                return new Tuple<string, Image>(x.name, x.GetComponent<Image>());
            }
        }

        /// <summary>
        /// Hides each icon of the first input-icon group right after it is loaded.
        /// </summary>
        [Serializable]
        internal sealed class HideFirstGroupIcon : FSharpFunc<Image, Unit>
        {
            internal HideFirstGroupIcon()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// Same pairing as GetNamedImage, used for the second input-icon group.
        /// </summary>
        [Serializable]
        internal sealed class GetNamedImageOne : FSharpFunc<Transform, Tuple<string, Image>>
        {
            internal GetNamedImageOne()
            {
            }

            public override Tuple<string, Image> Invoke(Transform x)
            {
                return new Tuple<string, Image>(x.name, x.GetComponent<Image>());
            }
        }

        /// <summary>
        /// Hides each icon of the second input-icon group after loading.
        /// </summary>
        [Serializable]
        internal sealed class HideSecondGroupIcon : FSharpFunc<Image, Unit>
        {
            internal HideSecondGroupIcon()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// Same pairing as GetNamedImage, used for the third input-icon group.
        /// </summary>
        [Serializable]
        internal sealed class GetNamedImageTwo : FSharpFunc<Transform, Tuple<string, Image>>
        {
            internal GetNamedImageTwo()
            {
            }

            public override Tuple<string, Image> Invoke(Transform x)
            {
                return new Tuple<string, Image>(x.name, x.GetComponent<Image>());
            }
        }

        /// <summary>
        /// Hides each icon of the third input-icon group after loading.
        /// </summary>
        [Serializable]
        internal sealed class HideThirdGroupIcon : FSharpFunc<Image, Unit>
        {
            internal HideThirdGroupIcon()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// Builds the first three input-icon dictionaries from children of DICT_INPUTICON named
        /// inputIcon, inputIcon1 and inputIcon2, keyed by icon name, and hides every icon. Other
        /// children are skipped.
        /// </summary>
        [Serializable]
        internal sealed class LoadInputIconDicts : FSharpFunc<Transform, Unit>
        {
            internal LoadInputIconDicts()
            {
            }

            public override Unit Invoke(Transform y)
            {
                if (string.Equals(y.name, "inputIcon"))
                {
                    var icons = Utils.op_BarGreaterGreater(Utils.children(y.transform), new GetNamedImage());
                    UiInputData.InputIconDict = ExtraTopLevelOperators.CreateDictionary<string, Image>(icons);
                    var images = UiInputData.InputIconDict.Values;
                    SeqModule.Iterate<Image>(new HideFirstGroupIcon(), images);
                }
                else if (string.Equals(y.name, "inputIcon1"))
                {
                    var icons1 = Utils.op_BarGreaterGreater(Utils.children(y.transform), new GetNamedImageOne());
                    UiInputData.InputIconDict1 = ExtraTopLevelOperators.CreateDictionary<string, Image>(icons1);
                    var images1 = UiInputData.InputIconDict1.Values;
                    SeqModule.Iterate<Image>(new HideSecondGroupIcon(), images1);
                }
                else if (string.Equals(y.name, "inputIcon2"))
                {
                    var icons2 = Utils.op_BarGreaterGreater(Utils.children(y.transform), new GetNamedImageTwo());
                    UiInputData.InputIconDict2 = ExtraTopLevelOperators.CreateDictionary<string, Image>(icons2);
                    var images2 = UiInputData.InputIconDict2.Values;
                    SeqModule.Iterate<Image>(new HideThirdGroupIcon(), images2);
                }
                return null;
            }
        }

        /// <summary>
        /// Same pairing as GetNamedImage, used for the fourth input-icon group.
        /// </summary>
        [Serializable]
        internal sealed class GetNamedImageThree : FSharpFunc<Transform, Tuple<string, Image>>
        {
            internal GetNamedImageThree()
            {
            }

            public override Tuple<string, Image> Invoke(Transform x)
            {
                return new Tuple<string, Image>(x.name, x.GetComponent<Image>());
            }
        }

        /// <summary>
        /// Hides each icon of the fourth input-icon group after loading.
        /// </summary>
        [Serializable]
        internal sealed class HideFourthGroupIcon : FSharpFunc<Image, Unit>
        {
            internal HideFourthGroupIcon()
            {
            }

            public override Unit Invoke(Image x)
            {
                x.gameObject.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// Builds the fourth input-icon dictionary from the child of DICT_INPUTICON1 named
        /// inputIcon3 and hides its icons.
        /// </summary>
        [Serializable]
        internal sealed class LoadInputIconDictThree : FSharpFunc<Transform, Unit>
        {
            internal LoadInputIconDictThree()
            {
            }

            public override Unit Invoke(Transform y)
            {
                if (string.Equals(y.name, "inputIcon3"))
                {
                    var icons = Utils.op_BarGreaterGreater(Utils.children(y.transform), new GetNamedImageThree());
                    UiInputData.InputIconDict3 = ExtraTopLevelOperators.CreateDictionary<string, Image>(icons);
                    var images = UiInputData.InputIconDict3.Values;
                    SeqModule.Iterate<Image>(new HideFourthGroupIcon(), images);
                }
                return null;
            }
        }

        /// <summary>
        /// Dispatches each direct child of the Canvas by name. '_' nodes are containers whose
        /// children become panels or grids, and they stay active. DICT_SPRITE and DICT_OTHER are
        /// read and then hidden. The two DICT_INPUTICON nodes stay active while their icons are
        /// hidden individually. Any other node is hidden.
        /// </summary>
        [Serializable]
        internal sealed class RegisterCanvasNode : FSharpFunc<Transform, Unit>
        {
            public Dictionary<string, PannelObj> PannelDict;

            public Dictionary<string, GridObj> GridDict;

            public Dictionary<string, Tuple<RectTransform, Vector2[]>> OffsetDict;

            internal RegisterCanvasNode(Dictionary<string, PannelObj> pannelDict, Dictionary<string, GridObj> gridDict, Dictionary<string, Tuple<RectTransform, Vector2[]>> offsetDict)
            {
                this.PannelDict = pannelDict;
                this.GridDict = gridDict;
                this.OffsetDict = offsetDict;
            }

            public override Unit Invoke(Transform x)
            {
                // Indexing the first character throws on an empty node name.
                if (x.name[0] == '_')
                {
                    var children = Utils.children(x);
                    Utils.iter<Transform>().Invoke(new RegisterChildNode(this.PannelDict, this.GridDict)).Invoke(children);
                    // Only container names whose second character is '<' are checked for tags;
                    // other '_' nodes register children but get no offset entry.
                    if ((x.name.Length >= 2) && (x.name[1] == '<'))
                    {
                        // The strings between angle brackets in the name, as returned by
                        // Serializer.angleBracketStrsCore.
                        var array = FSharpFunc<bool, string>.InvokeFast<string[]>(Serializer.angleBracketStrsCore, false, x.name);
                        if (array.Length > 0)
                        {
                            var rect = x.GetComponent<RectTransform>();
                            var anchoredPosition = rect.anchoredPosition;
                            var offsets = Utils.op_BarGreaterGreater(array, new ParseOffsetVector(anchoredPosition));
                            // Example: "_<0,10><0,-40>hint" has its underscores removed, then each
                            // tag is stripped, leaving the key "hint" with offsets (0, 10) and (0,
                            // -40); setOfst("hint", 1) then moves the node to (0, -40).
                            var key = new FSharpRef<string>(x.name.Replace("_", ""));
                            Utils.iter<string>().Invoke(new StripAngleTag(key)).Invoke(array);
                            this.OffsetDict.Add(key.contents, new Tuple<RectTransform, Vector2[]>(rect, offsets));
                        }
                    }
                }
                else if (string.Equals(x.name, "DICT_SPRITE"))
                {
                    // Hidden because its children only serve as sprite templates.
                    x.gameObject.SetActive(false);
                    var groups = Utils.op_BarGreaterGreater(Utils.children(x), new ReadSpriteGroup());
                    SpriteDict = ExtraTopLevelOperators.CreateDictionary<string, IDictionary<string, Tuple<Sprite, Color, Vector2, Vector3>>>(groups);
                }
                else if (string.Equals(x.name, "DICT_OTHER"))
                {
                    x.gameObject.SetActive(false);
                    var otherChildren = Utils.children(x);
                    // The Unit result of the iteration is returned directly, so these branches
                    // skip the final return.
                    return Utils.iter<Transform>().Invoke(new LoadOtherDicts()).Invoke(otherChildren);
                }
                else if (string.Equals(x.name, "DICT_INPUTICON"))
                {
                    var iconChildren = Utils.children(x);
                    return Utils.iter<Transform>().Invoke(new LoadInputIconDicts()).Invoke(iconChildren);
                }
                else if (string.Equals(x.name, "DICT_INPUTICON1"))
                {
                    var iconChildren1 = Utils.children(x);
                    return Utils.iter<Transform>().Invoke(new LoadInputIconDictThree()).Invoke(iconChildren1);
                }
                else
                {
                    x.gameObject.SetActive(false);
                }
                return null;
            }
        }

        /// <summary>
        /// Hides a panel's root text image object; initDict runs it over every panel so all start
        /// hidden.
        /// </summary>
        [Serializable]
        internal sealed class HidePannelRoot : FSharpFunc<PannelObj, Unit>
        {
            internal HidePannelRoot()
            {
            }

            public override Unit Invoke(PannelObj x)
            {
                x.TextImage.go.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// Hides a grid's root object; initDict runs it over every grid at start.
        /// </summary>
        [Serializable]
        internal sealed class HideGridRoot : FSharpFunc<GridObj, Unit>
        {
            internal HideGridRoot()
            {
            }

            public override Unit Invoke(GridObj x)
            {
                x.RootObject.SetActive(false);
                return null;
            }
        }

        /// <summary>
        /// Run by the delayed task from InitializeUi to apply setResolution a second time after the
        /// first frames.
        /// </summary>
        [Serializable]
        internal sealed class ResolutionInitializer : FSharpFunc<Unit, Unit>
        {
            internal ResolutionInitializer()
            {
            }

            public override Unit Invoke(Unit a)
            {
                setResolution();
                return null;
            }
        }
    }
}
