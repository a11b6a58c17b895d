/*
 * Builds the text shown for an equipment item and fills the paged equipment storage grid. info
 * assembles the item's summary lines (rarity, type, wear condition, defense, skill) and calls
 * buffStr for the skill's effect line. showInMiddleText and viewEquipOnRight split that result
 * between panels, and both treat the final summary line as the skill line. Storage is paged at
 * fifteen entries: updStorage gets a page's SaveData.Equips indices from PgeUiMod and runs
 * EquipSlotUpdater over every grid cell. EquipSlotUpdater greys out items a chosen character
 * cannot wear and shows which character holds each item. The nested FSharpFunc classes are small
 * closures passed to F# list, sequence and option helpers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Collections.ListModule;
namespace Pumpkin{

public static class EquipUiMod{
// Storage grid layout, not implied by the code: five columns, three rows a page.
public const int Column = 5;
/// <summary>
/// Page size for all storage index math here: curRealIdxInStorage, isShowPge, setPgeIdxf and
/// updStorage all depend on it, so changing it changes both the page size and the grid cell count.
/// </summary>
public const int StorageEachPgeCnt = 15;

/// <summary>
/// Display letters indexed by a skill's second skillData component; info reads letters[letterIdx]
/// without a bounds check, so that index must be within this array.
/// </summary>
internal static string[] letters
{
  get
  {
    return Bootstrap.UiRegistry.letters;
  }
}

/// <summary>
/// Produces one effect line of the form "condition → attribute ±value". The skill's Buff and its
/// per-level value table come from EquipSkillMod.info, and equipSkillLv indexes that table
/// directly, so it must be a valid zero-based level.
/// </summary>
internal static string buffStr(Tuple<string, int> equipSkillName, int equipSkillLv)
{
  Tuple<Buff, float[]> skillInfo = EquipSkillMod.info(equipSkillName.Item1, equipSkillName.Item2);
  float[] values = skillInfo.Item2;
  Buff buff = skillInfo.Item1;
  // The condition's ToString is split on spaces, and its first token, with a "BC_" prefix, becomes
  // the localisation key. When no case below supplies arguments, the remaining tokens are kept as
  // they are.
  string[] condParts = buff.condition.ToString().Split(new char[] { ' ' });
  // SelfChrName gets a fixed key rather than its first token.
  string condKey = buff.condition is BuffCond.SelfChrName ? "SelfChrName" : condParts[0].Replace(Utils.NewLine, "");
  condParts[0] = string.Concat("BC_", condKey);
  string[] condArgs;
  switch (buff.condition)
  {
    case BuffCond.TarArmor tarArmor:
      condArgs = new string[] { tarArmor.item ? "重甲" : "轻甲" };
      break;
    case BuffCond.TarAtkTag tarAtkTag:
      condArgs = new string[] { string.Format(CultureInfo.InvariantCulture, "{0}", tarAtkTag.item) };
      break;
    case BuffCond.SelfAtkTag selfAtkTag:
      condArgs = new string[] { string.Format(CultureInfo.InvariantCulture, "{0}", selfAtkTag.item) };
      break;
    case BuffCond.SelfHpLess selfHpLess:
      condArgs = new string[] { string.Concat(string.Format(CultureInfo.InvariantCulture, "{0}", selfHpLess.item), "%") };
      break;
    case BuffCond.SelfHpMore selfHpMore:
      condArgs = new string[] { string.Concat(string.Format(CultureInfo.InvariantCulture, "{0}", selfHpMore.item), "%") };
      break;
    // The stored balance value is shown as its complement, e.g. item 30 displays "70%";
    // SelfBalMore does the same.
    case BuffCond.SelfBalLess selfBalLess:
      condArgs = new string[] { string.Concat(string.Format(CultureInfo.InvariantCulture, "{0}", 100 - selfBalLess.item), "%") };
      break;
    case BuffCond.SelfBalMore selfBalMore:
      condArgs = new string[] { string.Concat(string.Format(CultureInfo.InvariantCulture, "{0}", 100 - selfBalMore.item), "%") };
      break;
    case BuffCond.TeamHpLess teamHpLess:
      condArgs = new string[] {
        string.Format(CultureInfo.InvariantCulture, "{0}", teamHpLess.item1),
        string.Concat(string.Format(CultureInfo.InvariantCulture, "{0}", teamHpLess.item2), "%") };
      break;
    case BuffCond.TeamHpMore teamHpMore:
      condArgs = new string[] {
        string.Format(CultureInfo.InvariantCulture, "{0}", teamHpMore.item1),
        string.Concat(string.Format(CultureInfo.InvariantCulture, "{0}", teamHpMore.item2), "%") };
      break;
    case BuffCond.SelfChrName selfChrName:
      condArgs = new string[] { string.Join(" / ", Utils.op_BarGreaterGreater<string, string>(selfChrName.item, new SelfNameText())) };
      break;
    case BuffCond.TarChrName tarChrName:
      // Only the first target name is tested: if it is a boss, a single fixed label replaces the
      // whole name list.
      if (DistanceLimits.isBoss(tarChrName.item[0]))
      {
        condArgs = new string[] { Lang.text("英雄") };
      }
      else
      {
        condArgs = new string[] { string.Join(" / ", Utils.op_BarGreaterGreater<string, string>(tarChrName.item, new TarNameText())) };
      }
      break;
    case BuffCond.DecompOver decompOver:
      condArgs = new string[] { string.Concat(string.Format(CultureInfo.InvariantCulture, "{0}", decompOver.item), "%") };
      break;
    case BuffCond.DecompLess decompLess:
      condArgs = new string[] { string.Concat(string.Format(CultureInfo.InvariantCulture, "{0}", decompLess.item), "%") };
      break;
    case BuffCond.OnRoomObj onRoomObj:
      condArgs = new string[] { onRoomObj.item };
      break;
    case BuffCond.MapName mapName:
      condArgs = new string[] { mapName.item };
      break;
    // Levels are shown one-based, e.g. item 4 displays "5"; LvLess does the same.
    case BuffCond.LvOver lvOver:
      condArgs = new string[] { string.Format(CultureInfo.InvariantCulture, "{0}", lvOver.item + 1) };
      break;
    case BuffCond.LvLess lvLess:
      condArgs = new string[] { string.Format(CultureInfo.InvariantCulture, "{0}", lvLess.item + 1) };
      break;
    // The attack level is used as an index into UiTool.AtkLvStrs, so it must lie within that
    // array.
    case BuffCond.AtkLvOver atkLvOver:
      condArgs = new string[] { UiTool.AtkLvStrs[atkLvOver.item] };
      break;
    case BuffCond.AtkLvLess atkLvLess:
      condArgs = new string[] { UiTool.AtkLvStrs[atkLvLess.item] };
      break;
    default:
      // The two auto conditions are described with the names of the two auto crystals.
      if (buff.condition.IsInAuto || buff.condition.IsInAutoRational)
      {
        condArgs = new string[] { Lang.text(Utils.enumStr<BodyGift>(BodyGift.Crystal_Auto)), Lang.text(Utils.enumStr<BodyGift>(BodyGift.Crystal_AutoSuper)) };
      }
      else
      {
        condArgs = new string[0];
      }
      break;
  }
  // With arguments, the key is put in front of them and the other ToString tokens are dropped;
  // without arguments, every token is localised.
  string[] condKeys = condArgs.Length == 0 ? condParts : Utils.addHead<string>(condParts[0], condArgs);
  string text = Lang.textsCore(FSharpOption<Color>.Some(UiManager.c("blue")), Utils.op_BarGreaterGreater<string, string>(condKeys, new TextNoUpperMapper()));
  string attrName = Lang.textNoUpper(Utils.enumStr<Attr>(buff.attribute));
  float value = values[equipSkillLv];
  bool isDef = buff.attribute == Attr.BalDef || buff.attribute == Attr.HpDef || buff.attribute == Attr.ElementDef;
  // Defense attributes show a raw value with one decimal (3 becomes "3.0"), and all other
  // attributes go through Lang.percent.
  string valueText = isDef ? value.ToString("f1") : Lang.percent(value);
  string sign;
  // These six numeric attribute values are displayed with a minus sign; every other attribute gets
  // a plus sign.
  switch ((int)buff.attribute)
  {
    case 9:
    case 13:
    case 210:
    case 400:
    case 602:
    case 803:
      sign = "-";
      break;
    default:
      sign = "+";
      break;
  }
  string head = string.Concat(string.Concat(string.Concat(text, " "), UiTool.Arrow), " ");
  string[] attrParts = new string[] { attrName, string.Concat(" ", UiManager.hexC("blue").Invoke(string.Concat(sign, valueText))) };
  return string.Concat(head, Lang.texts.Invoke(attrParts));
}

/// <summary>
/// Returns the item's summary lines with empty ones removed and non-breaking spacing applied, plus
/// the buffStr effect line. The skill line is the last entry of the line array, and callers depend
/// on that position.
/// </summary>
public static Tuple<string[], string> info(EquipPlus equip)
{
  string item = "rare";
  // The rarity key is "rare" followed by the level, e.g. level 3 looks up "rare3", and the text is
  // coloured by ColorForLevel for the same level.
  string text = Lang.text(string.Concat(item, string.Format(CultureInfo.InvariantCulture, "{0}", equip.level)));
  string rareText = UiManager.hexC(uiColStr.ColorForLevel(equip.level)).Invoke(text);
  Tuple<EquipTyp, int> tuple = equip.nameInfo;
  EquipTyp typ = tuple.Item1;
  string typText = Lang.text(Utils.enumStr<EquipTyp>(typ));
  Tuple<EquipTyp, int> tuple1 = equip.nameInfo;
  string condText;
  // equipCond 0 and 1 restrict an item to one armor class. Any other value adds a restriction line
  // only for weapons; other item types get an empty string, which the filter below drops.
  switch (Icon.equipBase(tuple1.Item1, tuple1.Item2).equipCond)
  {
    case 0:
      condText = UiManager.hexC("blue").Invoke(Lang.text("仅限重甲"));
      break;
    case 1:
      condText = UiManager.hexC("blue").Invoke(Lang.text("仅限轻甲"));
      break;
    default:
      condText = typ == EquipTyp.Weapon ? UiManager.hexC("blue").Invoke(Lang.text("仅限专属肉体")) : "";
      break;
  }
  string defText;
  // Weapons have no defense line; other items show "+defense" under either the magic or the
  // physical label.
  if (typ == EquipTyp.Weapon)
  {
    defText = "";
  }
  else
  {
    string defLabel = string.Concat(Lang.text(equip.isMagicDef ? "魔法防御" : "防御"), " ");
    string defValue = string.Concat("+", string.Format(CultureInfo.InvariantCulture, "{0}", equip.defense));
    defText = string.Concat(defLabel, UiManager.hexC("blue").Invoke(defValue));
  }
  Tuple<string, int> equipSkillName = equip.skillData;
  int letterIdx = equipSkillName.Item2;
  string lang = equipSkillName.Item1;
  // Weapons use one fixed skill label; other items show the skill's localised name followed by its
  // bracketed letter.
  string skillName = typ == EquipTyp.Weapon ? Lang.text("专属武器技能") : string.Concat(Lang.text(lang), UiTool.bracket.Invoke(letters[letterIdx]));
  // skillLevel is zero-based in data and shown one-based.
  string skillLv = UiTool.lvStr(equip.skillLevel + 1);
  string skillText = string.Concat(string.Concat(skillName, UiTool.Dot), UiManager.hexC("blue").Invoke(skillLv));
  string[] lines = new string[] { rareText, typText, condText, defText, skillText };
  string[] nonEmpty = Utils.filter<string>().Invoke(new NotEqualFilter("")).Invoke(lines);
  return new Tuple<string[], string>(Utils.op_BarGreaterGreater<string, string>(nonEmpty, new NonBreakSpaceMapper()), EquipUiMod.buffStr(equip.skillData, equip.skillLevel));
}

public static void showInMiddleText(EquipPlus equip)
{
  Tuple<string[], string> tuple = EquipUiMod.info(equip);
  string buffText = tuple.Item2;
  string[] lines = tuple.Item1;
  // The menu gets every summary line except the last (skill) line, which moves to the middle text
  // above the effect line.
  BaseUiMod.setMenu(Utils.removeFoot<string>(lines), false, (FSharpOption<int>)null);
  BaseUiMod.setMiddleText(false, string.Concat(string.Concat(Utils.LastElement<string>(lines), Utils.NewLine), buffText));
}

/// <summary>
/// Index in SaveData.Equips of entry idx on storage page pgeIdx.
/// </summary>
public static int curRealIdxInStorage(int idx, int pgeIdx)
{
  // Example: entry 4 on page 2 is 2 × 15 + 4 = 34.
  return pgeIdx * EquipUiMod.StorageEachPgeCnt + idx;
}

/// <summary>
/// The page number shows only when the storage fills more than one page.
/// </summary>
public static bool isShowPge()
{
  // Exactly 15 equips still fit on one page, so paging appears from 16 onward.
  return SaveData.Equips.Count > EquipUiMod.StorageEachPgeCnt;
}

public static void setPgeIdxf(LineIdx pgeIdx)
{
  // Hands the page size, the total equip count and the page index to the shared page helper.
  PgeUiMod.setLtrtf(EquipUiMod.StorageEachPgeCnt, SaveData.Equips.Count, pgeIdx);
}

/// <summary>
/// chrName is an F# option: when it is null (None) no slot is disabled; when set, slots are checked
/// against that character's armor type and weapon ownership.
/// </summary>
public static void updStorage(int pgeIdx, CrossIdx idx, FSharpOption<string> chrName)
{
  GridObj item = UiManager.OpenGridObj("mainItems");
  // The grid always has 15 cells, while the real index array may be shorter on the last page;
  // EquipSlotUpdater treats cells past its length as empty.
  item.setCnt(EquipUiMod.StorageEachPgeCnt);
  int[] numArray = PgeUiMod.realIdxs(EquipUiMod.StorageEachPgeCnt, pgeIdx, SaveData.Equips.Count);
  // The cursor filter gets the number of filled cells and the five-column width.
  idx.SetFilter(numArray.Length, EquipUiMod.Column);
  Tuple<TextImg, IDictionary<string, TextImg>>[] tupleArrays = item.activeArr;
  Utils.iteri<Tuple<TextImg, IDictionary<string, TextImg>>>().Invoke(new EquipSlotUpdater(chrName, numArray)).Invoke(tupleArrays);
}

public static void viewEquipOnRight(int xBtnStat, EquipPlus equip)
{
  Tuple<string[], string> tuple = EquipUiMod.info(equip);
  string buffText = tuple.Item2;
  string[] lines = tuple.Item1;
  // xBtnStat 0 shows the full summary; any other value shows only the skill line and the effect
  // text. Each view is paired with the label of the other view.
  Tuple<string[], string> tuple1 = xBtnStat == 0
    ? new Tuple<string[], string>(lines, Lang.text("技能详情"))
    : new Tuple<string[], string>(new string[] { Utils.LastElement<string>(lines), string.Concat(Utils.NewLine, buffText) }, Lang.text("概览"));
  BaseUiMod.setRightText2(tuple1.Item1, tuple1.Item2);
}

internal sealed class SelfNameText : FSharpFunc<string, string>
{
  internal SelfNameText()
  {
  }

  public override string Invoke(string x)
  {
    return Lang.text(x);
  }
}

internal sealed class TarNameText : FSharpFunc<string, string>
{
  internal TarNameText()
  {
  }

  public override string Invoke(string x)
  {
    return Lang.text(x);
  }
}

internal sealed class TextNoUpperMapper : FSharpFunc<string, string>
{
  internal TextNoUpperMapper()
  {
  }

  public override string Invoke(string x)
  {
    return Lang.textNoUpper(x);
  }
}

internal sealed class CharToStringConverter : FSharpFunc<char, string>
{
  internal CharToStringConverter()
  {
  }

  public override string Invoke(char value)
  {
    return value.ToString(CultureInfo.InvariantCulture);
  }
}

/// <summary>
/// Used by info with "" to drop empty summary lines; the comparison is ordinal through
/// string.Equals.
/// </summary>
internal sealed class NotEqualFilter : FSharpFunc<string, bool>
{
  public string x;

  internal NotEqualFilter(string x)
  {
    this.x = x;
  }

  public override bool Invoke(string y)
  {
    return !string.Equals(x, y);
  }
}

internal sealed class NonBreakSpaceMapper : FSharpFunc<string, string>
{
  internal NonBreakSpaceMapper()
  {
  }

  public override string Invoke(string str)
  {
    return UiTool.nonBreakSpace(str);
  }
}

/// <summary>
/// Matches one owner name against a weapon's owner list in EquipSlotUpdater.
/// </summary>
internal sealed class EqualFilter : FSharpFunc<string, bool>
{
  public string x;

  internal EqualFilter(string x)
  {
    this.x = x;
  }

  public override bool Invoke(string y)
  {
    return string.Equals(x, y);
  }
}

/// <summary>
/// Receives an index into SaveData.ChrPluss and puts that character's small square sprite into the
/// slot's "chrSpriteEquiped" image.
/// </summary>
internal sealed class EquipIconSetter : FSharpFunc<int, Unit>
{
  public IDictionary<string, TextImg> ImgMap;

  internal EquipIconSetter(IDictionary<string, TextImg> imgMap)
  {
    this.ImgMap = imgMap;
  }

  public override Unit Invoke(int x)
  {
    string chrName = SaveData.ChrPluss[x].ChrName;
    GameObject equipedGo = ImgMap["equiped"].activeGo;
    UiManager.setSprite("chrSqSmall", chrName, ImgMap["chrSpriteEquiped"].img);
    // Null is the runtime value of F# unit.
    return null;
  }
}

internal sealed class IndexEqualsFilter : FSharpFunc<int, bool>
{
  public int x;

  internal IndexEqualsFilter(int x)
  {
    this.x = x;
  }

  public override bool Invoke(int y)
  {
    return x == y;
  }
}

/// <summary>
/// True when the character's EquipList contains realIdx and the game mode is 0, or the mode is 1
/// and the character is in battle; any other mode gives false.
/// </summary>
internal sealed class ChrHasEquipFilter : FSharpFunc<ChrPlus, bool>
{
  public int realIdx;

  internal ChrHasEquipFilter(int realIdx)
  {
    this.realIdx = realIdx;
  }

  public override bool Invoke(ChrPlus chrPlus)
  {
    if (!SeqModule.Exists<int>(new IndexEqualsFilter(realIdx), chrPlus.EquipList))
    {
      return false;
    }
    if (SaveData.GameMode == 0)
    {
      return true;
    }
    if (SaveData.GameMode == 1)
    {
      return chrPlus.IsBattle;
    }
    return false;
  }
}

/// <summary>
/// Called once per grid cell with the cell index i; realIdxs maps filled cells to SaveData.Equips
/// indices.
/// </summary>
internal sealed class EquipSlotUpdater : OptimizedClosures.FSharpFunc<int, Tuple<TextImg, IDictionary<string, TextImg>>, Unit>
{
  public FSharpOption<string> chrName;
  public int[] realIdxs;

  internal EquipSlotUpdater(FSharpOption<string> chrName, int[] realIdxs)
  {
    this.chrName = chrName;
    this.realIdxs = realIdxs;
  }

  public override Unit Invoke(int i, Tuple<TextImg, IDictionary<string, TextImg>> tupledArg)
  {
    IDictionary<string, TextImg> imgMap = tupledArg.Item2;
    if (i < realIdxs.Length)
    {
      int realIdx = realIdxs[i];
      EquipPlus equip = SaveData.Equips[realIdx];
      bool disabled;
      // A null option means no character is selected, so nothing is disabled.
      if (chrName == null)
      {
        disabled = false;
      }
      else
      {
        string name = chrName.Value;
        // The armor checks run before the weapon check, so an armor restriction decides first even
        // for a weapon.
        int equipCond = Icon.equipBase(equip.nameInfo.Item1, equip.nameInfo.Item2).equipCond;
        // A heavy-only item is disabled for a character whose armorType is 1, and a light-only item for
        // one whose armorType is 0.
        if (equipCond == 0 && ChrDataMod.chrBase(name).armorType == 1)
        {
          disabled = true;
        }
        else if (equipCond == 1 && ChrDataMod.chrBase(name).armorType == 0)
        {
          disabled = true;
        }
        else if (equip.nameInfo.Item1 == EquipTyp.Weapon)
        {
          // A weapon's skill name lists its owners separated by underscores, e.g. "A_B". Character
          // "B" may use it, and any other character sees it disabled.
          string[] owners = equip.skillData.Item1.Split(new char[] { '_' });
          disabled = !Utils.exists<string>().Invoke(new EqualFilter(name)).Invoke(owners);
        }
        else
        {
          disabled = false;
        }
      }
      BaseUiMod.equipObj(imgMap, equip, disabled);
      // TryFindIndex picks the first character holding this equip under ChrHasEquipFilter, and the
      // sprite is set only when one is found.
      OptionModule.Iterate<int>(new EquipIconSetter(imgMap), SeqModule.TryFindIndex<ChrPlus>(new ChrHasEquipFilter(realIdx), SaveData.ChrPluss));
      return null;
    }
    GameObject activeGo = imgMap["empty"].activeGo;
    return null;
  }
}

}}
