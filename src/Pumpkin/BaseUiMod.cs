/*
 * Builds the parts of a base screen. Each public method opens a named panel or grid through
 * UiManager, then fills in its texts, sprites, colours and positions from its arguments and from
 * SaveData. Some state is shared through Bootstrap.UiResources. One piece is the green highlight
 * rect that setGreenText moves under the selected menu entry. The others are the alert cooldown
 * and wait task, which openAlertUiCore and DecompUiOpener use so that a small middle message is
 * shown only after the cooldown ends and closes one second later. The nested FSharpFunc classes
 * are the closures handed to iteri, iter, fold and waitTask, and they keep their captured
 * arguments as fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Microsoft.FSharp.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Pumpkin  {
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class BaseUiMod
{
  /// <summary>
  /// The highlight rect lives in Bootstrap.UiResources rather than in a field here, so every caller
  /// sees the same rect. setGreenText fills it whenever it reads null.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  internal static RectTransform GreenTextRect
  {
    get
    {
      return Bootstrap.UiResources.GreenTextRect;
    }
    set
    {
      Bootstrap.UiResources.GreenTextRect = value;
    }
  }

  /// <summary>
  /// Moves the one green highlight so it marks the given text. On first use the rect is taken from
  /// the "greenText" panel. After that it is shown, made a child of the text, and set to anchored
  /// position (0,0). A Mask is added when the text has none, and Unity's UI Mask clips the
  /// highlight to the text's graphic.
  /// </summary>
  public static void setGreenText(Text text)
  {
    // The panel is opened only when nothing is stored yet, so later calls reuse the same rect
    // instead of opening it again.
    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<RectTransform>(BaseUiMod.GreenTextRect, (RectTransform) null))
      BaseUiMod.GreenTextRect = UiManager.OpenPannelObj("greenText").TextImage.go.GetComponent<RectTransform>();
    ((Component) BaseUiMod.GreenTextRect).gameObject.SetActive(true);
    ((Transform) BaseUiMod.GreenTextRect).SetParent(((Component) text).transform);
    // Adding the Mask only when it is absent keeps one Mask per text across repeated selections of
    // the same entry.
    Mask mask = ((Component) text).GetComponent<Mask>();
    if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Mask>(mask, (Mask) null))
    {
      ((Component) text).gameObject.AddComponent<Mask>();
    }
    // This is set after SetParent so the offset is measured against the new parent's anchors.
    BaseUiMod.GreenTextRect.anchoredPosition = new Vector2(0.0f, 0.0f);
  }

  /// <summary>
  /// Holds the pending one-second close of the small middle message. Both openers clear the flag on
  /// the stored task before they replace it with a new one.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  internal static Task AlertWaitTask
  {
    get
    {
      return Bootstrap.UiResources.AlertWaitTask;
    }
    set
    {
      Bootstrap.UiResources.AlertWaitTask = value;
    }
  }

  /// <summary>
  /// This cooldown gates both alert openers. While isOver is false, a new message is dropped, not
  /// queued.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  internal static ColdTime AlertUICd
  {
    get
    {
      return Bootstrap.UiResources.AlertUICd;
    }
  }

  /// <summary>
  /// Shows x as the small middle message, or does nothing while the cooldown runs. The steps run in
  /// order: the cooldown restarts, the old wait task's flag is cleared, and the text is shown. Only
  /// then is a new one-second wait started, and CloseAlertAfterWait uses it to close
  /// "smallMidInfo".
  /// </summary>
  internal static void openAlertUiCore(string x)
  {
    if (!BaseUiMod.AlertUICd.isOver)
      return;
    BaseUiMod.AlertUICd.reset();
    BaseUiMod.AlertWaitTask.flag = false;
    BaseUiMod.setSmallMidInfo(x);
    // The Task from Utils.excute is stored so the next message can clear its flag.
    BaseUiMod.AlertWaitTask = Utils.excute<Task>(Utils.waitTask(1f, new BaseUiMod.CloseAlertAfterWait()));
  }

  /// <summary>
  /// Moves a panel to the left or right side. It keeps y and forces x to -|x| for left or +|x| for
  /// right. For example, x = 300 becomes -300 when isLeft is true, and x = -300 becomes 300 when it
  /// is false. Only the sign changes, so calling it again for the same side leaves the position as
  /// it is.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1})]
  internal static void setRect(bool isLeft, GameObject go)
  {
    RectTransform component = go.GetComponent<RectTransform>();
    RectTransform rectTransform = component;
    float num = isLeft ? -1f : 1f;
    Vector2 vector2 = component.anchoredPosition;
    double x1 = (double) vector2.x;
    // Taking the absolute value keeps the distance from the anchor, whichever side the panel was
    // placed on last.
    double num1 = (double) num * System.Math.Abs(x1);
    vector2 = component.anchoredPosition;
    double y = (double) vector2.y;
    Vector2 vector2_1 = new Vector2((float) num1, (float) y);
    rectTransform.anchoredPosition = vector2_1;
  }

  /// <summary>
  /// Joins the lines with Utils.NewLine into the panel's main text. An empty array gives an empty
  /// string.
  /// </summary>
  public static void setRightText(string[] strs)
  {
    PannelObj pannel = UiManager.OpenPannelObj("rightText");
    pannel.TextImage.text.text = string.Join(Utils.NewLine, strs);
  }

  /// <summary>
  /// Works like setRightText but adds a button label. nameof(btnText) is the literal key "btnText",
  /// so the panel needs an entry by that name or the dictionary lookup throws.
  /// </summary>
  public static void setRightText2(string[] strs, string btnText)
  {
    PannelObj pannel = UiManager.OpenPannelObj("rightText2");
    pannel.TextImage.text.text = string.Join(Utils.NewLine, strs);
    pannel.TextByName[nameof (btnText)].text.text = btnText;
  }

  /// <summary>
  /// Fills the middle grid with one entry per string and highlights entry idx. A title menu is
  /// pivoted at its top, anchored at (-404, 242.76), with entries aligned upper-centre. Any other
  /// menu is centred at (0, 251.0749) with middle-centre alignment. setCnt gets strs.Length before
  /// Entries is read, and then MiddleMenuItemSetter fills each entry by its index.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 4})]
  public static void setMiddleMenu(bool isTitle, 
                                         string[] strs, int idx, 
                                         bool isLtrt, bool isBlue)
  {
    GridObj gridObj = UiManager.OpenGridObj("menuMiddle");
    RectTransform component = gridObj.RootObject.GetComponent<RectTransform>();
    component.pivot = new Vector2(0.5f, isTitle ? 1f : 0.5f);
    component.anchoredPosition = isTitle ? new Vector2(-404f, 242.76f) : new Vector2(0.0f, 251.0749f);
    ((LayoutGroup) gridObj.RootObject.GetComponent<GridLayoutGroup>()).childAlignment = isTitle ? TextAnchor.UpperCenter : TextAnchor.MiddleCenter;
    gridObj.setCnt(strs.Length);
    Tuple<TextImg, IDictionary<string, TextImg>>[] tupleArray = gridObj.Entries;
    // iteri passes each entry's index and its (entry, named children) pair to the setter. An idx
    // outside 0..strs.Length-1 leaves every entry unhighlighted and the green rect where it was.
    Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke((FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>) new BaseUiMod.MiddleMenuItemSetter(strs, isLtrt, isBlue, idx)).Invoke(tupleArray);
  }

  /// <summary>
  /// Fills the left or right side menu. The first and last grid entries only get their "img"
  /// colour, and the entries between show strs, so grid entry i shows strs[i-1]. idx is an optional
  /// selected index into strs.
  /// </summary>
  public static void setMenu(
  string[] strs, bool isLeft, FSharpOption<int> idx)
  {
    GridObj gridObj = UiManager.OpenGridObj(isLeft ? "menuLeft" : "menuRight");
    // With no selection the green highlight is hidden, so it does not stay on this menu. The null
    // check is there because the rect exists only once setGreenText has run.
    if (FSharpOption<int>.get_IsNone(idx) && BaseUiMod.GreenTextRect != (RectTransform) null)
      ((Component) BaseUiMod.GreenTextRect).gameObject.SetActive(false);
    Tuple<TextImg, IDictionary<string, TextImg>>[] tupleArray = gridObj.Entries;
    Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke((FSharpFunc<int, FSharpFunc<Tuple<TextImg, IDictionary<string, TextImg>>, Unit>>) new BaseUiMod.MenuItemSetter(strs, idx, gridObj)).Invoke(tupleArray);
  }

  [CompilationArgumentCounts(new int[] {1, 1})]
  public static void setMiddleText(bool isDescribe, string str)
  {
    // Description text is left-aligned and goes through UiTool.addPeriod. Any other text is
    // centred and shown as given.
    Text text = UiManager.OpenPannelObj("middleText").TextImage.text;
    text.alignment = isDescribe ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter;
    text.text = isDescribe ? UiTool.addPeriod(str) : str;
  }

  /// <summary>
  /// Formats a count followed by its change. The count takes the alert colour when it is 0 or when
  /// adding addCnt would take it below 0. The change follows with an explicit sign, or nothing when
  /// it is 0. For example, 5 and 3 give "5+3", while 2 and -4 give an alert-coloured "2" followed
  /// by "-4".
  /// </summary>
  internal static string __rscStr(int curCnt, int addCnt)
  {
    string str1 = curCnt.ToString(CultureInfo.InvariantCulture);
    // hexC returns a colouring function. The identity closure leaves the number plain, so both
    // choices are invoked the same way.
    FSharpFunc<string, string> colorFunc = curCnt == 0 || curCnt + addCnt < 0 ? UiManager.hexC(uiColStr.Alert) : new BaseUiMod.IdentityStringFuncA();
    string str2 = colorFunc.Invoke(str1);
    string str3 = addCnt > 0 ? "+" + addCnt.ToString(CultureInfo.InvariantCulture) : (addCnt == 0 ? "" : addCnt.ToString(CultureInfo.InvariantCulture));
    return str2 + str3;
  }

  /// <summary>
  /// For a zero or positive change this matches __rscStr. A negative change is shown as cost over
  /// stock instead: curCnt 5 and addCnt -3 give "3/5". With 2 and -4 the sum is below 0, so the
  /// alert colour wraps the whole "4/2", not only the count.
  /// </summary>
  internal static string rscStr(int curCnt, int addCnt)
  {
    if (addCnt >= 0)
    {
      string str1 = curCnt.ToString(CultureInfo.InvariantCulture);
      FSharpFunc<string, string> colorFunc = curCnt == 0 || curCnt + addCnt < 0 ? UiManager.hexC(uiColStr.Alert) : new BaseUiMod.IdentityStringFuncB();
      string str2 = colorFunc.Invoke(str1);
      string str3 = addCnt > 0 ? "+" + addCnt.ToString(CultureInfo.InvariantCulture) : (addCnt == 0 ? "" : addCnt.ToString(CultureInfo.InvariantCulture));
      return str2 + str3;
    }
    string str = curCnt.ToString(CultureInfo.InvariantCulture);
    int addCnt1 = System.Math.Abs(addCnt);
    // The cost comes first and the stock second, which is the reverse of the order used in the
    // positive branch.
    string str4 = addCnt1.ToString(CultureInfo.InvariantCulture) + "/" + str;
    FSharpFunc<string, string> colorFunc1 = curCnt == 0 || curCnt + addCnt < 0 ? UiManager.hexC(uiColStr.Alert) : new BaseUiMod.IdentityStringFuncC();
    return colorFunc1.Invoke(str4);
  }

  /// <summary>
  /// Pads the shorter of two strings with leading spaces so both have the same length. Each length
  /// is measured after removing every substring that Serializer.angleBracketStrsCore returns for
  /// that string. The returned strings keep those substrings; only the lengths are taken from the
  /// stripped copies. For example, if the stripped lengths are 3 and 5, two spaces go in front of
  /// str0.
  /// </summary>
  public static Tuple<string, string> eqLengthStrs(string str0, string str1)
  {
    // FSharpRef lets the RemoveFromLeftStr closure replace the stripped string in place while iter
    // walks the found substrings.
    FSharpRef<string> str0_NoCol = new FSharpRef<string>(str0);
    string[] strArray = FSharpFunc<bool, string>.InvokeFast<string[]>(Serializer.angleBracketStrsCore, true, str0_NoCol.contents);
    Utils.iter<string>().Invoke((FSharpFunc<string, Unit>) new BaseUiMod.RemoveFromLeftStr(str0_NoCol)).Invoke(strArray);
    FSharpRef<string> str1_NoCol = new FSharpRef<string>(str1);
    string[] strArray1 = FSharpFunc<bool, string>.InvokeFast<string[]>(Serializer.angleBracketStrsCore, true, str1_NoCol.contents);
    Utils.iter<string>().Invoke((FSharpFunc<string, Unit>) new BaseUiMod.RemoveFromRightStr(str1_NoCol)).Invoke(strArray1);
    if (str0_NoCol.contents.Length < str1_NoCol.contents.Length)
    {
      // One " " is made for each unit of length difference. The fold then joins them onto "" to
      // form the prefix for the original str0.
      string[] strArray2 = Utils.op_DotDotGreater<string>(str1_NoCol.contents.Length - str0_NoCol.contents.Length, (FSharpFunc<int, string>) new BaseUiMod.LeftPadSpaceFunc());
      return new Tuple<string, string>(FSharpFunc<FSharpFunc<string, FSharpFunc<string, string>>, string>.InvokeFast<FSharpFunc<string[], string>>(Utils.fold<string, string>(), (FSharpFunc<string, FSharpFunc<string, string>>) new BaseUiMod.ConcatLeftStrings(), "").Invoke(strArray2) + str0, str1);
    }
    // This point is reached only when str0 is not shorter, so equal lengths return both strings
    // unchanged.
    if (str0_NoCol.contents.Length <= str1_NoCol.contents.Length)
      return new Tuple<string, string>(str0, str1);
    string str = str0;
    // This is the mirror case: the padding again goes in front, this time of str1.
    string[] strArray3 = Utils.op_DotDotGreater<string>(str0_NoCol.contents.Length - str1_NoCol.contents.Length, (FSharpFunc<int, string>) new BaseUiMod.RightPadSpaceFunc());
    return new Tuple<string, string>(str, FSharpFunc<FSharpFunc<string, FSharpFunc<string, string>>, string>.InvokeFast<FSharpFunc<string[], string>>(Utils.fold<string, string>(), (FSharpFunc<string, FSharpFunc<string, string>>) new BaseUiMod.ConcatRightStrings(), "").Invoke(strArray3) + str1);
  }

  /// <summary>
  /// Draws an equipment entry. The "equipBg" image gets the colour for the equipment's level.
  /// "equipSprite" shows the base icon picked by the type and number in nameInfo, tinted red (0.9,
  /// 0, 0) when isRed is true and light grey (0.9, 0.9, 0.9) otherwise.
  /// </summary>
  public static void equipObj(IDictionary<string, TextImg> td, 
                                EquipPlus equip, bool isRed)
  {
    ((Graphic) td["equipBg"].img).color = UiManager.c(uiColStr.ColorForLevel(equip.level));
    Image img = td["equipSprite"].img;
    Tuple<EquipTyp, int> tuple = equip.nameInfo;
    EquipTyp equipTyp = tuple.Item1;
    tuple = equip.nameInfo;
    int num = tuple.Item2;
    Sprite sprite = Icon.equipBase(equipTyp, num).icon;
    img.sprite = sprite;
    ((Graphic) td["equipSprite"].img).color = isRed ? new Color(0.9f, 0.0f, 0.0f) : new Color(0.9f, 0.9f, 0.9f);
  }

  // A grid entry's picture: its "chrSprite" image shows a character, event or box.
  public static void chrObj(IDictionary<string, TextImg> td, string name)
  {
    UiManager.setSprite("chrSqSmall", name, td["chrSprite"].img);
  }

  /// <summary>
  /// The picture with one of the entry's marks shown: "bone", "skull", "skeleton", or the level
  /// frame "statFrame", which the callers colour.
  /// </summary>
  internal static void markedChrObj(IDictionary<string, TextImg> td, string name, string mark)
  {
    BaseUiMod.chrObj(td, name);
    GameObject markGo = td[mark].activeGo;
  }

  /// <summary>
  /// Shows the same picture as chrObj and also looks up "statFrame" through markedChrObj, so the
  /// entry must have a "statFrame" child or the lookup throws.
  /// </summary>
  public static void chrObj2(IDictionary<string, TextImg> td, string name)
  {
    BaseUiMod.markedChrObj(td, name, "statFrame");
  }

  public static void eventObjCore(IDictionary<string, TextImg> td, string name)
  {
    UiManager.setSprite("eventSqSmall", name, td["chrSprite"].img);
  }

  /// <summary>
  /// The enum member's name from Utils.enumStr is the sprite name, so renaming a GameEvent member
  /// changes which sprite is looked up.
  /// </summary>
  public static void eventObj(IDictionary<string, TextImg> td, GameEvent evt)
  {
    BaseUiMod.eventObjCore(td, Utils.enumStr<GameEvent>(evt));
  }

  public static void sceneObj(IDictionary<string, TextImg> td, string scene)
  {
    UiManager.setSprite("sceneRect", scene, td["sprite"].img);
  }

  public static void skeletonObj(IDictionary<string, TextImg> td, string name)
  {
    BaseUiMod.markedChrObj(td, name, "skeleton");
  }

  /// <summary>
  /// Shows the marked picture and writes the count into "num". skullObj differs only in using the
  /// "skull" mark key.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1, 1})]
  public static void boneObj(IDictionary<string, TextImg> td, string name, int num)
  {
    BaseUiMod.markedChrObj(td, name, "bone");
    BaseUiMod.numObj(td, num);
  }

  [CompilationArgumentCounts(new int[] {1, 1, 1})]
  public static void skullObj(IDictionary<string, TextImg> td, string name, int num)
  {
    BaseUiMod.markedChrObj(td, name, "skull");
    BaseUiMod.numObj(td, num);
  }

  /// <summary>
  /// Shows the resource icon and a plain count. Unlike rscStr, it adds no colouring and no change.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1, 1})]
  public static void baseRscObj(IDictionary<string, TextImg> td, BaseRsc rsc, int num)
  {
    UiManager.setRscSprite(rsc, td["rscSprite"].img);
    BaseUiMod.numObj(td, num);
  }

  // The resource panels "rsc0" and "rsc1": what the ossuary holds, with what the action adds or
  // takes.
  internal static IDictionary<string, TextImg> rscTd(string name, bool isLeft)
  {
    PannelObj pannel = UiManager.OpenPannelObj(name);
    BaseUiMod.setRect(isLeft, pannel.TextImage.go);
    return pannel.TextByName;
  }

  /// <summary>
  /// Fills one resource panel. It places the panel on the chosen side, sets the icon, and writes
  /// the stock from SaveData.BaseRscDict with the change formatted by rscStr. If the resource is
  /// missing from BaseRscDict, the lookup throws after the icon is set but before the text changes.
  /// </summary>
  internal static void setRscCore(string name, bool isLeft, BaseRsc rsc, int addCnt)
  {
    IDictionary<string, TextImg> td = BaseUiMod.rscTd(name, isLeft);
    UiManager.setRscSprite(rsc, td["rscSprite"].img);
    td["num"].text.text = BaseUiMod.rscStr(SaveData.BaseRscDict[rsc], addCnt);
  }

  [CompilationArgumentCounts(new int[] {1, 1, 1})]
  public static void setRsc(bool isLeft, BaseRsc rsc, int addCnt)
  {
    BaseUiMod.setRscCore("rsc0", isLeft, rsc, addCnt);
  }

  /// <summary>
  /// The second resource goes to panel "rsc1", and both panels are moved to the same side.
  /// </summary>
  public static void setRsc2(bool isLeft, BaseRsc rsc0, int addCnt0, BaseRsc rsc1, int addCnt1)
  {
    BaseUiMod.setRscCore("rsc0", isLeft, rsc0, addCnt0);
    BaseUiMod.setRscCore("rsc1", isLeft, rsc1, addCnt1);
  }

  /// <summary>
  /// Character-based resources always use panel "rsc0". The picture gets the given mark, and the
  /// count comes from the caller instead of BaseRscDict.
  /// </summary>
  internal static void setChrRscCore(bool isLeft, string name, string mark, int cnt, int addCnt)
  {
    IDictionary<string, TextImg> td = BaseUiMod.rscTd("rsc0", isLeft);
    BaseUiMod.markedChrObj(td, name, mark);
    td["num"].text.text = BaseUiMod.rscStr(cnt, addCnt);
  }

  [CompilationArgumentCounts(new int[] {1, 1, 1})]
  public static void setSkullRsc(bool isLeft, string name, int addCnt)
  {
    // SaveData.skullCnt gives the count held for this name. setBoneRsc does the same with boneCnt
    // and the "bone" mark.
    BaseUiMod.setChrRscCore(isLeft, name, "skull", SaveData.skullCnt(name), addCnt);
  }

  [CompilationArgumentCounts(new int[] {1, 1, 1})]
  public static void setBoneRsc(bool isLeft, string name, int addCnt)
  {
    BaseUiMod.setChrRscCore(isLeft, name, "bone", SaveData.boneCnt(name), addCnt);
  }

  // Selection frames, each a panel placed over the chosen entry.
  public static void setSelBox(GameObject go)
  {
    // transform.position is the world position, so the frame lands on go wherever either object
    // sits in the hierarchy.
    UiManager.OpenPannelObj("selBox").TextImage.go.transform.position = go.transform.position;
  }

  public static void setSelBoxBig(GameObject go)
  {
    UiManager.OpenPannelObj("selBoxBig").TextImage.go.transform.position = go.transform.position;
  }

  /// <summary>
  /// The frame of a chosen entry that cannot be used.
  /// </summary>
  public static void setLockBox(GameObject go)
  {
    UiManager.OpenPannelObj("lockBox").TextImage.go.transform.position = go.transform.position;
  }

  public static void setCrossSelBox(GameObject go)
  {
    UiManager.OpenPannelObj("crossSelBox").TextImage.go.transform.position = go.transform.position;
  }

  /// <summary>
  /// The title at the top of a station's screen.
  /// </summary>
  public static void setTopBtn3(string str)
  {
    UiManager.OpenPannelObj("topBtn3").TextImage.text.text = str;
  }

  /// <summary>
  /// A short message in the middle of the screen; openAlertUiCore closes it after a second.
  /// </summary>
  internal static void setSmallMidInfo(string str)
  {
    // rectLerp is called with true on the panel root, as runHeroBuff and DecompUiOpener do after
    // filling their panels.
    PannelObj p = UiManager.OpenPannelObj("smallMidInfo");
    p.TextByName["text"].text.text = str;
    CSharpFunc.rectLerp.Invoke(new Tuple<GameObject, bool>(p.TextImage.go, true));
  }

  public static void numObj(IDictionary<string, TextImg> td, int num)
  {
    // Invariant culture keeps the count's format the same whatever the player's locale.
    td["num"].text.text = num.ToString(CultureInfo.InvariantCulture);
  }

  /// <summary>
  /// Branches on the union tag: 0 is equipment, drawn untinted; 1 is bone; 2 is skull; 3 is base
  /// resource. Any other tag leaves the entry untouched. num is written for every case except
  /// equipment.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 2})]
  public static void boxObj(IDictionary<string, TextImg> td, 
  BoxObj boxObj, int num)
  {
    BoxObj boxObj1 = boxObj;
    if (boxObj1.Tag == 0)
    {
      BoxObj.Equip equip = (BoxObj.Equip) boxObj1;
      EquipPlus equip1 = equip.item;
      BaseUiMod.equipObj(td, equip1, false);
    }
    else if (boxObj1.Tag == 1)
    {
      BoxObj.Bone bone = (BoxObj.Bone) boxObj1;
      string str = bone.item;
      BaseUiMod.boneObj(td, str, num);
    }
    else if (boxObj1.Tag == 2)
    {
      BoxObj.Skull skull = (BoxObj.Skull) boxObj1;
      string str = skull.item;
      BaseUiMod.skullObj(td, str, num);
    }
    else
    {
      if (boxObj1.Tag != 3)
        return;
      BoxObj.BaseRscBox baseRscBox = (BoxObj.BaseRscBox) boxObj1;
      BaseRsc baseRsc = baseRscBox.item;
      BaseUiMod.baseRscObj(td, baseRsc, num);
    }
  }

  /// <summary>
  /// Shows a large picture in the upper or lower big-photo panel and moves it to the chosen side
  /// with setRect. name0 and name1 go to UiManager.setSprite in that order, the same way the
  /// small-picture methods pass a first argument such as "chrSqSmall" and then a name.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 3})]
  internal static void setBigSprite(
  string name0, bool isUp, bool isLeft, string name1)
  {
    PannelObj pannelObj = UiManager.OpenPannelObj(isUp ? "upBigPhoto" : "downBigPhoto");
    BaseUiMod.setRect(isLeft, pannelObj.TextImage.go);
    UiManager.setSprite(name0, name1, pannelObj.TextByName["sprite"].img);
  }

  /// <summary>
  /// The function is read from Bootstrap.UiResources. Its argument is (isUp, isLeft, name), the
  /// same shape the big-sprite loader closures unpack for setBigSprite.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharpFunc<Tuple<bool, bool, string>, Unit> setBigChrSprite
  {
    get
    {
      return Bootstrap.UiResources.setBigChrSprite;
    }
  }

  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharpFunc<Tuple<bool, bool, string>, Unit> setBigEventSprite
  {
    get
    {
      return Bootstrap.UiResources.setBigEventSprite;
    }
  }

  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharpFunc<Tuple<bool, bool, string>, Unit> setBigSceneSprite
  {
    get
    {
      return Bootstrap.UiResources.setBigSceneSprite;
    }
  }

  /// <summary>
  /// Builds a gift's text for the middle panel. The first line is a localised phrase followed, in
  /// blue, by the extra material that BodyGiftMod.extraMat gives for the gift, and the gift's own
  /// description comes next. When isEnough is false, an alert-coloured localised line goes on top.
  /// The call passes true to setMiddleText, so the text is left-aligned and gets a period added.
  /// </summary>
  public static void giftDesInMiddle(BodyGift gift, bool isEnough)
  {
    string str1 = UiTool.giftDescribeStr(gift);
    ExtraMat extraMat = BodyGiftMod.extraMat(gift);
    // The _Skull case uses the key "ExtraSkull". Every other case is cast to ResourceMaterial and
    // uses "Extra" plus the resource's enum name, and the cast throws InvalidCastException for any
    // other subtype.
    string name = extraMat is ExtraMat._Skull ? "ExtraSkull" : "Extra" + Utils.enumStr<BaseRsc>(((ExtraMat.ResourceMaterial) extraMat).item);
    string text = Lang.text(name);
    string str2 = UiManager.hexC("blue").Invoke(text);
    string str3 = Lang.texts.Invoke(new string[2]
    {
      Lang.textNoUpper("构建肉体时放入"),
      str2
    }) + Utils.NewLine + str1;
    string p = !isEnough ? UiManager.hexC(uiColStr.Alert).Invoke(Lang.text("骨之回忆不足")) + Utils.NewLine + str3 : str3;
    BaseUiMod.setMiddleText(true, p);
  }

  /// <summary>
  /// Copies an image onto the effect panel "imgEft" plus idx, so different idx values give separate
  /// panels. A null idx gives plain "imgEft". Formattable values use invariant culture, so an idx
  /// of 2 gives "imgEft2". The copy takes the source's colour, size, pivot, sprite and world
  /// position.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1})]
  public static void setImgEft(object idx, Image img)
  {
    string idxStr = idx == null ? "" : (idx is IFormattable ? ((IFormattable) idx).ToString((string) null, CultureInfo.InvariantCulture) : idx.ToString());
    PannelObj pannelObj = UiManager.OpenPannelObj("imgEft" + idxStr);
    Image img1 = pannelObj.TextByName["eft"].img;
    CSharpFunc.setUiEftColor.Invoke(new Tuple<GameObject, Color>(((Component) img1).gameObject, ((Graphic) img).color));
    // The panel is parented under the image for a moment, given scale one, and then returned to
    // its old parent. SetParent keeps the world transform by default, so the panel ends up with
    // the image's world scale.
    Transform parent = pannelObj.TextImage.go.transform.parent;
    ((Transform) pannelObj.TextImage.go.transform).SetParent(((Component) img).transform);
    ((Transform) pannelObj.TextImage.go.transform).localScale = Vector3.one;
    ((Transform) pannelObj.TextImage.go.transform).SetParent(parent);
    RectTransform component1 = ((Component) img1).GetComponent<RectTransform>();
    RectTransform component2 = ((Component) img).GetComponent<RectTransform>();
    component1.sizeDelta = component2.sizeDelta;
    component1.pivot = component2.pivot;
    img1.sprite = img.sprite;
    ((Graphic) img1).color = ((Graphic) img).color;
    ((Component) img1).transform.position = ((Component) img).transform.position;
  }

  /// <summary>
  /// This is the text version of setImgEft, using panel "textEft" plus idx. It also copies font,
  /// size, best fit, geometry alignment, alignment and the text itself, so the copy renders like
  /// the source.
  /// </summary>
  [CompilationArgumentCounts(new int[] {1, 1})]
  public static void setTextEft(object idx, Text text)
  {
    string idxStr = idx == null ? "" : (idx is IFormattable ? ((IFormattable) idx).ToString((string) null, CultureInfo.InvariantCulture) : idx.ToString());
    PannelObj pannelObj = UiManager.OpenPannelObj("textEft" + idxStr);
    Text text1 = pannelObj.TextByName["eft"].text;
    CSharpFunc.setUiEftColor.Invoke(new Tuple<GameObject, Color>(((Component) text1).gameObject, ((Graphic) text).color));
    Transform parent = pannelObj.TextImage.go.transform.parent;
    ((Transform) pannelObj.TextImage.go.transform).SetParent(((Component) text).transform);
    ((Transform) pannelObj.TextImage.go.transform).localScale = Vector3.one;
    ((Transform) pannelObj.TextImage.go.transform).SetParent(parent);
    RectTransform component1 = ((Component) text1).GetComponent<RectTransform>();
    RectTransform component2 = ((Component) text).GetComponent<RectTransform>();
    component1.sizeDelta = component2.sizeDelta;
    component1.pivot = component2.pivot;
    text1.font = text.font;
    text1.fontSize = text.fontSize;
    text1.resizeTextForBestFit = text.resizeTextForBestFit;
    text1.alignByGeometry = text.alignByGeometry;
    text1.alignment = text.alignment;
    text1.text = text.text;
    ((Graphic) text1).color = ((Graphic) text).color;
    ((Component) text1).transform.position = ((Component) text).transform.position;
  }

  /// <summary>
  /// Shows the "heroBuff" panel for a buff; ActiveDay returns early and shows nothing. A good buff
  /// gets a light outline and dark text, while a bad one gets the alert colour on both. The wording
  /// comes from UiTool.heroBuffStr.
  /// </summary>
  public static void runHeroBuff(HeroBuff heroBuff, bool isGood)
  {
    if (heroBuff == HeroBuff.ActiveDay)
      return;
    PannelObj pannel = UiManager.OpenPannelObj("heroBuff");
    CSharpFunc.rectLerp.Invoke(new Tuple<GameObject, bool>(pannel.TextImage.go, true));
    Outline component = pannel.TextByName["img"].activeGo.GetComponent<Outline>();
    ((Shadow) component).effectColor = UiManager.c(isGood ? uiColStr.isLight(false) : uiColStr.Alert);
    Text text = pannel.TextByName["text"].text;
    ((Graphic) text).color = UiManager.c(isGood ? "dark" : uiColStr.Alert);
    text.text = UiTool.heroBuffStr(heroBuff, isGood);
  }

  /// <summary>
  /// openAlertUiCore gives this callback to waitTask with a one-second wait. It only closes
  /// "smallMidInfo".
  /// </summary>
  [Serializable]
  internal sealed class CloseAlertAfterWait : FSharpFunc<Unit, Unit>
  {
    [DebuggerNonUserCode]
    internal CloseAlertAfterWait()
    {
    }

    public override Unit Invoke(Unit unitVar0)
    {
      UiManager.closePannel("smallMidInfo");
      return (Unit) null;
    }
  }

  /// <summary>
  /// DecompUiOpener uses this for its own one-second close of the same panel.
  /// </summary>
  [Serializable]
  internal sealed class CloseAlertAfterDecomp : FSharpFunc<Unit, Unit>
  {
    [DebuggerNonUserCode]
    internal CloseAlertAfterDecomp()
    {
    }

    public override Unit Invoke(Unit unitVar0)
    {
      UiManager.closePannel("smallMidInfo");
      return (Unit) null;
    }
  }

  /// <summary>
  /// Shows a percentage change in "smallMidInfo" as the old, new and added values. It uses the same
  /// cooldown and one-second close as openAlertUiCore. The old and new values are each coloured by
  /// uiColStr.decompCol. For example, Item1 40 and Item2 15 show "40%", "55%" and "+15".
  /// </summary>
  [Serializable]
  internal sealed class DecompUiOpener : FSharpFunc<Tuple<int, int>, Unit>
  {
    [DebuggerNonUserCode]
    internal DecompUiOpener()
    {
    }

    public override Unit Invoke(Tuple<int, int> tupledArg)
    {
      int oldDecomp = tupledArg.Item1;
      int decompAdd = tupledArg.Item2;
      if (!BaseUiMod.AlertUICd.isOver)
        return (Unit) null;
      BaseUiMod.AlertUICd.reset();
      BaseUiMod.AlertWaitTask.flag = false;
      PannelObj p = UiManager.OpenPannelObj("smallMidInfo");
      GameObject activeGo = p.TextByName["arrow"].activeGo;
      Color color1 = UiManager.c(uiColStr.decompCol(oldDecomp));
      p.TextByName["oldDecomp"].text.text = oldDecomp.ToString(CultureInfo.InvariantCulture) + "%";
      ((Graphic) p.TextByName["oldDecomp"].text).color = color1;
      int newDecomp = oldDecomp + decompAdd;
      Color color2 = UiManager.c(uiColStr.decompCol(newDecomp));
      p.TextByName["newDecomp"].text.text = newDecomp.ToString(CultureInfo.InvariantCulture) + "%";
      ((Graphic) p.TextByName["newDecomp"].text).color = color2;
      p.TextByName["addDecomp"].text.text = "+" + decompAdd.ToString(CultureInfo.InvariantCulture);
      CSharpFunc.rectLerp.Invoke(new Tuple<GameObject, bool>(p.TextImage.go, true));
      BaseUiMod.AlertWaitTask = Utils.excute<Task>(Utils.waitTask(1f, new BaseUiMod.CloseAlertAfterDecomp()));
      return (Unit) null;
    }
  }

  /// <summary>
  /// Looks the argument up with Lang.text before showing it, so callers pass a text key rather than
  /// the final wording.
  /// </summary>
  [Serializable]
  internal sealed class AlertUiOpener : FSharpFunc<string, Unit>
  {
    [DebuggerNonUserCode]
    internal AlertUiOpener()
    {
    }

    public override Unit Invoke(string x)
    {
      BaseUiMod.openAlertUiCore(Lang.text(x));
      return (Unit) null;
    }
  }

  /// <summary>
  /// Shows that an action cannot be done, with the cause named in blue. A value of 0 names the
  /// Crazy element, 1 names Crystal_Auto, and any other value names Crystal_AutoSuper. Two spaces
  /// and a fixed localised phrase follow the cause.
  /// </summary>
  [Serializable]
  internal sealed class AlertUiCrazyOpener : FSharpFunc<int, Unit>
  {
    [DebuggerNonUserCode]
    internal AlertUiCrazyOpener()
    {
    }

    public override Unit Invoke(int x)
    {
      string text = x == 0 ? Lang.text(Utils.enumStr<Element>(Element.Crazy)) : (x == 1 ? Lang.text(Utils.enumStr<BodyGift>(BodyGift.Crystal_Auto)) : Lang.text(Utils.enumStr<BodyGift>(BodyGift.Crystal_AutoSuper)));
      string str = UiManager.hexC("blue").Invoke(text);
      BaseUiMod.openAlertUiCore(str + "  " + Lang.text("无法操作"));
      return (Unit) null;
    }
  }

  /// <summary>
  /// The per-entry closure for setMiddleMenu, holding that method's arguments as fields. Entries at
  /// or past strs.Length are hidden. Each shown entry gets its string through nonBreakSpace and the
  /// light colour only when i equals idx.
  /// </summary>
  [Serializable]
  internal sealed class MiddleMenuItemSetter : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit>
  {
    public string[] strs;
    public bool isLtrt;
    public bool isBlue;
    public int idx;

    [DebuggerNonUserCode]
    internal MiddleMenuItemSetter(string[] strs, bool isLtrt, bool isBlue, int idx)
    {
      this.strs = strs;
      this.isLtrt = isLtrt;
      this.isBlue = isBlue;
      this.idx = idx;
    }

    public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg)
    {
      TextImg textImg = tupledArg.Item1;
      IDictionary<string, TextImg> dictionary = tupledArg.Item2;
      bool flag = i < this.strs.Length;
      textImg.go.SetActive(flag);
      if (!flag)
        return (Unit) null;
      Text text = dictionary["text"].text;
      text.text = UiTool.nonBreakSpace(this.strs[i]);
      ((Graphic) text).color = UiManager.c(uiColStr.isLight(this.idx == i));
      // Only the selected entry goes past this point.
      if (this.idx != i)
        return (Unit) null;
      // isBlue places RedBg's blue selection mark at the entry's world position. isLtrt moves an
      // extra panel there and runs it.
      if (this.isBlue)
        RedBg.setBlueSel(textImg.go.transform.position);
      if (this.isLtrt)
      {
        PannelObj p = UiManager.OpenPannelObj("");
        p.TextImage.go.transform.position = textImg.go.transform.position;
        p.Run();
      }
      // The green highlight is moved after the entry's colour has been set.
      BaseUiMod.setGreenText(text);
      return (Unit) null;
    }
  }

  /// <summary>
  /// The per-entry closure for setMenu. Grid index i maps to strs[i-1]. The first and last grid
  /// entries get no text; their "img" only turns light when a selection exists. For example, in a
  /// grid of 6 entries with 3 strings, entries 1 to 3 show text, entry 4 is hidden, and entries 0
  /// and 5 are only tinted.
  /// </summary>
  [Serializable]
  internal sealed class MenuItemSetter : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit>
  {
    public string[] strs;
    public FSharpOption<int> idx;
    public GridObj grid;

    [DebuggerNonUserCode]
    internal MenuItemSetter(string[] strs, FSharpOption<int> idx, GridObj grid)
    {
      this.strs = strs;
      this.idx = idx;
      this.grid = grid;
    }

    public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg)
    {
      TextImg textImg = tupledArg.Item1;
      IDictionary<string, TextImg> dictionary = tupledArg.Item2;
      // grid.Entries is the same array that setMenu walks, so its last index marks the closing
      // frame entry.
      if (i == 0 || i == this.grid.Entries.Length - 1)
      {
        ((Graphic) dictionary["img"].img).color = UiManager.c(uiColStr.isLight(FSharpOption<int>.get_IsSome(this.idx)));
        return (Unit) null;
      }
      bool flag = i - 1 < this.strs.Length;
      textImg.go.SetActive(flag);
      if (!flag)
        return (Unit) null;
      Text text = dictionary["text"].text;
      text.text = UiTool.nonBreakSpace(this.strs[i - 1]);
      bool isLight;
      FSharpOption<int> idx = this.idx;
      // In F#, an empty FSharpOption is null, so the null check comes before reading Value.
      if (idx != null && idx.Value == i - 1)
      {
        isLight = true;
      }
      else
        isLight = false;
      ((Graphic) text).color = UiManager.c(uiColStr.isLight(isLight));
      if (!isLight)
        return (Unit) null;
      BaseUiMod.setGreenText(text);
      return (Unit) null;
    }
  }

  /// <summary>
  /// The identity colouring for a count that needs no alert colour. B and C do the same job for
  /// rscStr's two branches.
  /// </summary>
  [Serializable]
  internal sealed class IdentityStringFuncA : FSharpFunc<string, string>
  {
    [DebuggerNonUserCode]
    internal IdentityStringFuncA()
    {
    }

    public override string Invoke(string x)
    {
      return (string) x;
    }
  }

  [Serializable]
  internal sealed class IdentityStringFuncB : FSharpFunc<string, string>
  {
    [DebuggerNonUserCode]
    internal IdentityStringFuncB()
    {
    }

    public override string Invoke(string x)
    {
      return (string) x;
    }
  }

  [Serializable]
  internal sealed class IdentityStringFuncC : FSharpFunc<string, string>
  {
    [DebuggerNonUserCode]
    internal IdentityStringFuncC()
    {
    }

    public override string Invoke(string x)
    {
      return (string) x;
    }
  }

  /// <summary>
  /// Removes every occurrence of one found substring from the shared stripped copy. String.Replace
  /// throws ArgumentException if that substring is empty.
  /// </summary>
  [Serializable]
  internal sealed class RemoveFromLeftStr : FSharpFunc<string, Unit>
  {
    public FSharpRef<string> str0_NoCol;

    [DebuggerNonUserCode]
    internal RemoveFromLeftStr(FSharpRef<string> str0_NoCol)
    {
      this.str0_NoCol = str0_NoCol;
    }

    public override Unit Invoke(string x)
    {
      this.str0_NoCol.contents = this.str0_NoCol.contents.Replace(x, "");
      return (Unit) null;
    }
  }

  /// <summary>
  /// Does the same for the second string of eqLengthStrs.
  /// </summary>
  [Serializable]
  internal sealed class RemoveFromRightStr : FSharpFunc<string, Unit>
  {
    public FSharpRef<string> str1_NoCol;

    [DebuggerNonUserCode]
    internal RemoveFromRightStr(FSharpRef<string> str1_NoCol)
    {
      this.str1_NoCol = str1_NoCol;
    }

    public override Unit Invoke(string x)
    {
      this.str1_NoCol.contents = this.str1_NoCol.contents.Replace(x, "");
      return (Unit) null;
    }
  }

  /// <summary>
  /// Ignores the index and returns one space, so the padding has as many spaces as the array has
  /// items.
  /// </summary>
  [Serializable]
  internal sealed class LeftPadSpaceFunc : FSharpFunc<int, string>
  {
    [DebuggerNonUserCode]
    internal LeftPadSpaceFunc()
    {
    }

    public override string Invoke(int _arg1)
    {
      return " ";
    }
  }

  /// <summary>
  /// The fold step, appending each space to the accumulator starting from "".
  /// </summary>
  [Serializable]
  internal sealed class ConcatLeftStrings : OptimizedClosures.FSharpFunc<string, string, string>
  {
    [DebuggerNonUserCode]
    internal ConcatLeftStrings()
    {
    }

    public override string Invoke(string x, string y)
    {
      return x + y;
    }
  }

  [Serializable]
  internal sealed class RightPadSpaceFunc : FSharpFunc<int, string>
  {
    [DebuggerNonUserCode]
    internal RightPadSpaceFunc()
    {
    }

    public override string Invoke(int _arg2)
    {
      return " ";
    }
  }

  [Serializable]
  internal sealed class ConcatRightStrings : OptimizedClosures.FSharpFunc<string, string, string>
  {
    [DebuggerNonUserCode]
    internal ConcatRightStrings()
    {
    }

    public override string Invoke(string x, string y)
    {
      return x + y;
    }
  }

  /// <summary>
  /// Binds name0, so callers pass only (isUp, isLeft, name) and the call reaches setBigSprite with
  /// name0 first.
  /// </summary>
  [Serializable]
  internal sealed class ChrSqBigLoader : FSharpFunc<Tuple<bool, bool, string>, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string name0;

    [DebuggerNonUserCode]
    internal ChrSqBigLoader(string name0)
    {
      this.name0 = name0;
    }

    public override Unit Invoke(Tuple<bool, bool, string> tupledArg)
    {
      bool isUp = tupledArg.Item1;
      bool isLeft = tupledArg.Item2;
      string name1 = tupledArg.Item3;
      BaseUiMod.setBigSprite(this.name0, isUp, isLeft, name1);
      return (Unit) null;
    }
  }

  [Serializable]
  internal sealed class EventSqBigLoader : FSharpFunc<Tuple<bool, bool, string>, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string name0;

    [DebuggerNonUserCode]
    internal EventSqBigLoader(string name0)
    {
      this.name0 = name0;
    }

    public override Unit Invoke(Tuple<bool, bool, string> tupledArg)
    {
      bool isUp = tupledArg.Item1;
      bool isLeft = tupledArg.Item2;
      string name1 = tupledArg.Item3;
      BaseUiMod.setBigSprite(this.name0, isUp, isLeft, name1);
      return (Unit) null;
    }
  }

  [Serializable]
  internal sealed class SceneSqBigLoader : FSharpFunc<Tuple<bool, bool, string>, Unit>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public string name0;

    [DebuggerNonUserCode]
    internal SceneSqBigLoader(string name0)
    {
      this.name0 = name0;
    }

    public override Unit Invoke(Tuple<bool, bool, string> tupledArg)
    {
      bool isUp = tupledArg.Item1;
      bool isLeft = tupledArg.Item2;
      string name1 = tupledArg.Item3;
      BaseUiMod.setBigSprite(this.name0, isUp, isLeft, name1);
      return (Unit) null;
    }
  }
}
}
