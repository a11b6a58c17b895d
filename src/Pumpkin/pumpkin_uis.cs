/*
 * UI helpers for Unity objects. Flicker and FlickerCol flip a GameObject's active state or an
 * image and outline color, but only when their cooldown allows it. AlphaBtn groups a root's Text
 * and Image components so their alpha can be set together and read back as an on/off state.
 * PannelObj builds a named lookup and an ordered list of update callbacks from a panel's child
 * transforms, and Run calls those callbacks. GridObj wraps a GridLayoutGroup root and its child
 * entries; setCnt and setLayout change which entries show and rebuild the layout at once. AlphaBtn
 * and GridObj compare and hash structurally, field by field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.UI;
using Bootstrap;
namespace Pumpkin 
{
  /// <summary>
  /// Toggles a GameObject on and off, rate-limited by Cooldown. Calls made while the cooldown is
  /// running are ignored, not queued.
  /// </summary>
  [Serializable]
  public class Flicker
  {
    internal GameObject go;
    internal ColdTime Cooldown;
    public void ToggleActive() {
      if(Cooldown.isOver) {
        // Reads activeInHierarchy rather than activeSelf, so while a parent is inactive each
        // allowed call sets this object active.
        go.SetActive(!go.activeInHierarchy);
        // The cooldown restarts only after a real toggle, so rejected calls do not push the next
        // allowed toggle further back.
        Cooldown.reset();
      }
      else {
        return;
      }
    }
  }
  /// <summary>
  /// Switches an Image, and an Outline if one is set, between two colors. A true state shows
  /// OffColor and a false state shows OnColor.
  /// </summary>
  [Serializable]
  public class FlickerCol
  {
    internal Color OnColor;
    internal Color OffColor;
    internal ColdTime Cooldown;
    internal bool flag;
    internal Image img;
    internal Outline outline;
    /// <summary>
    /// Uses the argument, not the flag field, and leaves the field unchanged. A later
    /// ToggleAndApply still flips from the field's earlier value.
    /// </summary>
    public void ApplyColor(bool flag) {
      Color col = flag ? this.OffColor : this.OnColor;
      img.color = col;
      // Outline is optional; without it, only the image color changes.
      bool flag1 = !!(null != outline);
      if(flag1) {
        outline.effectColor = col;
      }
    }
    /// <summary>
    /// When the cooldown is over, flips the stored flag, paints the matching color and restarts the
    /// cooldown. For example, flag false becomes true and OffColor is applied.
    /// </summary>
    public void ToggleAndApply() {
      if(Cooldown.isOver) {
        flag = !flag;
        Color col = flag ? this.OffColor : this.OnColor;
        img.color = col;
        bool flag1 = !!(null != outline);
        if(flag1) {
          outline.effectColor = col;
        }
        Cooldown.reset();
      }
      else {
        return;
      }
    }
  }
  /// <summary>
  /// Groups a root GameObject with its Text and Image components so the whole button can be dimmed
  /// or read as on or off.
  /// </summary>
  [Serializable]
  public sealed class AlphaBtn:IEquatable<AlphaBtn>,IStructuralEquatable
  {
    internal GameObject Root;
    internal Text[] TextComponents;
    internal Image[] ImageComponents;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GameObject go {
      get {
        return Root;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Text[] texts {
      get {
        return TextComponents;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Image[] imgs {
      get {
        return ImageComponents;
      }
    }
    public AlphaBtn(GameObject go, Text[] texts, Image[] imgs) {
      this.Root = go;
      this.TextComponents = texts;
      this.ImageComponents = imgs;
    }
    /// <summary>
    /// Formats the record with the F# %+A printf specifier, which prints field names and values.
    /// </summary>
    override public string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlphaBtn, string>>(new PrintfFormat<FSharpFunc<AlphaBtn, string>,Unit,string,string,AlphaBtn>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Mixes the three field hashes in the order images, texts, root. Each step computes num = C +
    /// (h + (num &lt;&lt; 6) + (num &gt;&gt; 2)) with C the constant shown. Changing that order
    /// changes every hash value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if(this != null) {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Image[]>(comp, ImageComponents) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Text[]>(comp, TextComponents) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GameObject>(comp, Root) + ((num << 6) + (num >> 2)));
        return num;
      }
      else {
        return 0;
      }
    }
    public sealed override int GetHashCode() {
      return (((AlphaBtn)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer));
    }
    /// <summary>
    /// Compares Root, then the Text array, then the Image array, and stops at the first mismatch.
    /// Any object that is not an AlphaBtn is unequal. F# generic equality compares arrays element
    /// by element.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      bool flag = this != null;
      if(flag) {
        AlphaBtn alphaBtn = obj as AlphaBtn;
        bool flag1 = !(null == alphaBtn);
        if(flag1) {
          AlphaBtn alphaBtn1 = alphaBtn;
          bool flag2 = !LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GameObject>(comp, Root, alphaBtn1.Root);
          if(flag2) {
            return false;
          }
          else {
            bool flag3 = !LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Text[]>(comp, TextComponents, alphaBtn1.TextComponents);
            if(flag3) {
              return false;
            }
            else {
              return !!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Image[]>(comp, ImageComponents, alphaBtn1.ImageComponents);
            }
          }
        }
        else {
          return false;
        }
      }
      else {
        return (obj == null);
      }
    }
    /// <summary>
    /// Builds a new instance on each read, with a null root and empty arrays. SetVisible on it does
    /// nothing.
    /// </summary>
    public static AlphaBtn Empty {
      get {
        return new AlphaBtn(null, new Text[0], new Image[0]);
      }
    }
    public static AlphaBtn Create(GameObject go) {
      // Passing true includes inactive children, and GetComponentsInChildren also returns
      // components on go itself.
      return new AlphaBtn(go, go.GetComponentsInChildren<Text>(true), go.GetComponentsInChildren<Image>(true));
    }
    /// <summary>
    /// Applies alpha 1 when visible and 0.75 otherwise, to every Text and then every Image.
    /// </summary>
    public void SetVisible(bool flag) {
      float val = flag ? 1f : 0.75f;
      Text[] textArr = TextComponents;
      Utils.iter<Text>().Invoke(new UiCallbacks.TextAlphaSetter(val)).Invoke(textArr);
      Image[] imageArr = ImageComponents;
      Utils.iter<Image>().Invoke(new UiCallbacks.ImageAlphaSetter(val)).Invoke(imageArr);
    }
    /// <summary>
    /// Reads the first Image, or the first Text when there are no images. The button counts as off
    /// if that object is inactive in the hierarchy. Otherwise it is on when the alpha exceeds 0.8,
    /// so of SetVisible's values only 1 reads as on. With neither images nor texts, indexing
    /// TextComponents[0] throws.
    /// </summary>
    public bool isOn {
      get {
        bool flag = !(this.ImageComponents.Length > 0);
        if(flag) {
          bool flag1 = !this.TextComponents[0].gameObject.activeInHierarchy;
          if(flag1) {
            return false;
          }
          else {
            return this.TextComponents[0].color.a > 0.8f;
          }
        }
        else {
          bool flag2 = !this.ImageComponents[0].gameObject.activeInHierarchy;
          if(flag2) {
            return false;
          }
          else {
            return this.ImageComponents[0].color.a > 0.8f;
          }
        }
      }
    }
    /// <summary>
    /// Same field order and short-circuiting as the comparer overload, using F#
    /// equivalence-relation equality.
    /// </summary>
    public bool Equals(AlphaBtn obj) {
      bool flag = this != null;
      if(flag) {
        bool flag1 = !(null == obj);
        if(flag1) {
          AlphaBtn alphaBtn = obj;
          bool flag2 = !LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GameObject>(Root, alphaBtn.Root);
          if(flag2) {
            return false;
          }
          else {
            bool flag3 = !LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Text[]>(TextComponents, alphaBtn.TextComponents);
            if(flag3) {
              return false;
            }
            else {
              return !!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Image[]>(ImageComponents, alphaBtn.ImageComponents);
            }
          }
        }
        else {
          return false;
        }
      }
      else {
        return (obj == null);
      }
    }
    /// <summary>
    /// Returns false for null or a non-AlphaBtn, then defers to the typed Equals.
    /// </summary>
    public sealed override bool Equals(object obj) {
      AlphaBtn alphaBtn = obj as AlphaBtn;
      bool flag1 = !(null == alphaBtn);
      if(flag1) {
        return ((AlphaBtn)this).Equals(alphaBtn);
      }
      else {
        return false;
      }
    }
  }
  /// <summary>
  /// A panel's root TextImg, child TextImgs by name, and an ordered array of update callbacks that
  /// Run calls.
  /// </summary>
  [Serializable]
  public sealed class PannelObj
  {
    internal TextImg TextImage;
    internal IDictionary<string,TextImg> TextByName;
    internal FSharpFunc<Unit,Unit>[] UpdateFuncs;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public TextImg ti {
      get {
        return TextImage;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public IDictionary<string,TextImg> td {
      get {
        return TextByName;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<Unit,Unit>[] inputUpdfs {
      get {
        return UpdateFuncs;
      }
    }
    public PannelObj(TextImg ti, IDictionary<string,TextImg> td, FSharpFunc<Unit,Unit>[] inputUpdfs) {
      this.TextImage = ti;
      this.TextByName = td;
      this.UpdateFuncs = inputUpdfs;
    }
    override public string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PannelObj, string>>(new PrintfFormat<FSharpFunc<PannelObj, string>,Unit,string,string,PannelObj>("%+A")).Invoke(this);
    }
    /// <summary>
    /// The scanner sees every transform under go, including go itself and inactive ones. It shares
    /// rectTs and flipFifthText with the two callbacks added afterwards, so those refs carry state
    /// between them.
    /// </summary>
    public static PannelObj Create(GameObject go) {
      Dictionary<string,TextImg> td = new Dictionary<string,TextImg>();
      List<FSharpFunc<Unit,Unit>> inputUpdfs = new List<FSharpFunc<Unit,Unit>>();
      FSharpRef<Transform> rectTs = new FSharpRef<Transform>(null);
      FSharpRef<bool> flipFifthText = new FSharpRef<bool>(false);
      // Selects a mode passed to the scanner. "bottomBtn" gives 2, while "tutBottomBtn",
      // "tutTeleport" or any name of at least 7 characters ending in ')' gives 3. For example,
      // "Item (1)" has 8 characters and ends in ')', so it gives 3. Any other name gives 0.
      int typ = (go.name=="bottomBtn" ? 2 : ((go.name=="tutBottomBtn" ? 3 : ((go.name=="tutTeleport" ? 3 : (go.name.Length >= 7 && go.name[go.name.Length-1] == ')' ? 3 : 0))))));
      Transform[] children = go.GetComponentsInChildren<Transform>(true);
      Utils.iter<Transform>().Invoke(new UiResources.ChildScanner(go, td, inputUpdfs, typ, rectTs, flipFifthText)).Invoke(children);
      // Inserted at index 0, so CircleCloseReset runs before every callback the scanner collected.
      inputUpdfs.Insert(0, new UiResources.CircleCloseReset(flipFifthText));
      FSharpFunc<Unit,Unit> self = new UiResources.CircleButtonHide(rectTs, flipFifthText);
      // updList refers to the same list as inputUpdfs, so CircleButtonHide goes at the end and
      // runs last.
      List<FSharpFunc<Unit,Unit>> updList = inputUpdfs;
      updList.Add(self);
      return new PannelObj(new TextImg(go), td, inputUpdfs.ToArray());
    }
    public void Run() {
      GameObject activeGo = this.TextImage.activeGo;
      FSharpFunc<Unit,Unit>[] funcs = this.UpdateFuncs;
      // Calls each callback once, in array order.
      Utils.iter<FSharpFunc<Unit,Unit>>().Invoke(new UiResources.UnitFuncInvoker()).Invoke(funcs);
    }
  }
  /// <summary>
  /// A GridLayoutGroup root and its child entries, each a TextImg with its name lookup.
  /// </summary>
  [Serializable]
  public sealed class GridObj:IEquatable<GridObj>,IStructuralEquatable
  {
    internal GameObject RootObject;
    internal GridLayoutGroup GridLayout;
    internal Tuple<TextImg,IDictionary<string,TextImg>>[] Entries;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GameObject go {
      get {
        return RootObject;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public GridLayoutGroup layout {
      get {
        return GridLayout;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Tuple<TextImg,IDictionary<string,TextImg>>[] arr {
      get {
        return Entries;
      }
    }
    public GridObj(GameObject go, GridLayoutGroup layout, Tuple<TextImg,IDictionary<string,TextImg>>[] arr) {
      this.RootObject = go;
      this.GridLayout = layout;
      this.Entries = arr;
    }
    override public string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GridObj, string>>(new PrintfFormat<FSharpFunc<GridObj, string>,Unit,string,string,GridObj>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Mixes hashes in the order entries, layout, root, using the same shift-and-add step as
    /// AlphaBtn.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if(this != null) {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Tuple<TextImg,IDictionary<string,TextImg>>[]>(comp, Entries) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GridLayoutGroup>(comp, GridLayout) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GameObject>(comp, RootObject) + ((num << 6) + (num >> 2)));
        return num;
      }
      else {
        return 0;
      }
    }
    public sealed override int GetHashCode() {
      return (((GridObj)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer));
    }
    /// <summary>
    /// Compares root, then layout, then the entries array, stopping at the first mismatch.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      bool flag = this != null;
      if(flag) {
        GridObj gridObj = obj as GridObj;
        bool flag1 = !(null == gridObj);
        if(flag1) {
          GridObj gridObj1 = gridObj;
          bool flag2 = !LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GameObject>(comp, RootObject, gridObj1.RootObject);
          if(flag2) {
            return false;
          }
          else {
            bool flag3 = !LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GridLayoutGroup>(comp, GridLayout, gridObj1.GridLayout);
            if(flag3) {
              return false;
            }
            else {
              return !!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Tuple<TextImg,IDictionary<string,TextImg>>[]>(comp, Entries, gridObj1.Entries);
            }
          }
        }
        else {
          return false;
        }
      }
      else {
        return (obj == null);
      }
    }
    /// <summary>
    /// Builds a new filtered array on each read and leaves Entries unchanged.
    /// </summary>
    public Tuple<TextImg,IDictionary<string,TextImg>>[] activeArr {
      get {
        Tuple<TextImg,IDictionary<string,TextImg>>[] source = this.Entries;
        return Utils.filter<Tuple<TextImg,IDictionary<string,TextImg>>>().Invoke(new UiResources.ActiveInHierarchyPredicate()).Invoke(source);
      }
    }
    /// <summary>
    /// Create stores GetComponent's result, which is null when the root has no GridLayoutGroup. The
    /// Unity null comparison then skips the rebuild. Input sizes are calculated before positions
    /// are set, horizontal before vertical.
    /// </summary>
    public void setLayout() {
      bool flag = !(null == this.GridLayout);
      if(flag) {
        this.GridLayout.CalculateLayoutInputHorizontal();
        this.GridLayout.CalculateLayoutInputVertical();
        this.GridLayout.SetLayoutHorizontal();
        this.GridLayout.SetLayoutVertical();
      }
      else {
        return;
      }
    }
    /// <summary>
    /// Visits each entry with its index and cnt, then rebuilds the layout so positions reflect the
    /// new states in the same frame.
    /// </summary>
    public void setCnt(int cnt) {
      GridObj itemProxy = this;
      Tuple<TextImg,IDictionary<string,TextImg>>[] items = this.Entries;
      Utils.iteri<Tuple<TextImg,IDictionary<string,TextImg>>>().Invoke(new UiResources.IndexedActiveSetter(cnt)).Invoke(items);
      itemProxy.setLayout();
    }
    /// <summary>
    /// Turns each transform from Utils.children into an entry through TextImgCollector, then reads
    /// the root's GridLayoutGroup, which may be null.
    /// </summary>
    public static GridObj Create(GameObject go) {
      Tuple<TextImg,IDictionary<string,TextImg>>[] arr = Utils.op_BarGreaterGreater<Transform,Tuple<TextImg,IDictionary<string,TextImg>>>(Utils.children(go.transform), new UiResources.TextImgCollector());
      return new GridObj(go, go.GetComponent<GridLayoutGroup>(), arr);
    }
    public bool Equals(GridObj obj) {
      bool flag = this != null;
      if(flag) {
        bool flag1 = !(null == obj);
        if(flag1) {
          GridObj gridObj = obj;
          bool flag2 = !LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GameObject>(RootObject, gridObj.RootObject);
          if(flag2) {
            return false;
          }
          else {
            bool flag3 = !LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GridLayoutGroup>(GridLayout, gridObj.GridLayout);
            if(flag3) {
              return false;
            }
            else {
              return !!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<TextImg,IDictionary<string,TextImg>>[]>(Entries, gridObj.Entries);
            }
          }
        }
        else {
          return false;
        }
      }
      else {
        return (obj == null);
      }
    }
    /// <summary>
    /// Returns false for null or a non-GridObj, then defers to the typed Equals.
    /// </summary>
    public sealed override bool Equals(object obj) {
      GridObj gridObj = obj as GridObj;
      bool flag1 = !(null == gridObj);
      if(flag1) {
        return ((GridObj)this).Equals(gridObj);
      }
      else {
        return false;
      }
    }
  }
}
