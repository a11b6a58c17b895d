/*
 * Loads the game's localized text from two encrypted resources into static tables and looks up
 * strings for the language picked in the options. init must run first: until then textCore returns
 * keys unchanged, and trueEndStr reads a null table. Lookups fall back to earlier columns when a
 * translation is missing. The string helpers fill placeholders, join words with " · ", format
 * percentages and build labels for skills, gear, elements and tutorials.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin {
  public static class Lang {
    /// <summary>
    /// {key, [|jp; eng|]}
    /// </summary>
    public static IDictionary<string, string[]> Dict {get;set;}
    /// <summary>
    /// [|["trueEnd"; jp; eng]|]
    /// </summary>
    public static string[][] TrueEndArr { get; set; }
    public static string[] TipKeys {get;set;}
    
    public static void init() {
      // Each line is one entry: the key, then one '#'-separated column per language.
      var strs = Regex.Split(Crypto.load.Invoke("Ha0dlw"), Utils.NewLine);
      Dict = ExtraTopLevelOperators.CreateDictionary(strs
        .Where(x => !string.Equals(x, "---"))
        .Select(x => {
          // Inside a column, "^" becomes " · ".
          var ss = Regex.Split(x, "#");
          var key = ss[0];
          var sqs = Serializer.squareBracketStrsCore.Invoke(false).Invoke(key);
          // When the key yields bracketed strings, the first one is cut out of it, so variants of
          // a key collapse into one.
          var key2 = (sqs.Length > 0)? Serializer.replace(key, sqs[0], ""): key;
          return new Tuple<string, string[]>(key2, Enumerable.Range(1, ss.Length-1).Select(i => ss[i].Replace("^", " · ")).ToArray());
        })
        .GroupBy(x => x.Item1)
        .Select(x => x.First())
        .ToArray());
      TipKeys = Dict.Keys.Where(x => x.Length >= 3 && x[0] == 'T' && x[1] == 'I' && x[2] == 'P').ToArray();

      var strs2 = Crypto.load.Invoke("Ijdk67").Split(new Char[]{'^'});
      var arr = strs2.Select(x => x.Split(new Char[]{'#'})).ToArray();
      // Drops arr[0], the text before the first '^'.
      TrueEndArr = Enumerable.Range(0, arr.Length-1).Select(i => arr[i+1]).ToArray();
    }

    public static string trueEndStr(int id) {
      // Adds one to the language index because column 0 is skipped.
      return TrueEndArr[id][OptionValue.LanguageIdxDict[OptionValue.language()] + 1];
    }

    public static string textCore(bool isUpper, string x) {
      if (Dict == null) return x;
      if (!Dict.ContainsKey(x)) return x;
      var j1 = OptionValue.LanguageIdxDict[OptionValue.language()];
      // Falls back to column 1, then 0: with two columns and index 2, j2 is 1; with one column, j3
      // is 0.
      var j2 = (j1 < Dict[x].Length)? j1: 1;
      var j3 = (j2 < Dict[x].Length)? j2: 0;
      var x2 = Dict[x][j3];
      // A value of "@" returns the key itself; "*" marks a line break.
      var x3 = string.Equals(x2, "@")? x: x2.Replace("*", Utils.NewLine);
      return isUpper? Utils.upperStr(x3): x3;
    }
    public static string text(string x) {
      return textCore(true, x);
    }
    public static string textNoUpper(string x) {
      return textCore(false, x);
    }

    // - replaces `i in strs[0] by strs[i+1], or appends strs[i+1] when `i is absent.
    // - hexColors strs[i+1] by col.
    public static string textsCore(FSharpOption<Color> col, string[] strs) {
      var str = strs[0];
      Utils.forDo(strs.Length - 1, FSharpFunc<int, Unit>.FromConverter(i => {
        var s = strs[i+1];
        var s2 = ((col != null)? (Func<string, string>)(x => Utils.hexColStr(col.Value, x)): (x => x))(s);
        str = string.Equals(str.Replace("`"+i,s), str)? str+s2: str.Replace("`"+i,s2);
        return null;
      }));
      return str;
    }
    /// <summary>
    /// Same as textsCore with no color.
    /// </summary>
    public static FSharpFunc<string[], string> texts { get; } = FSharpFunc<string[], string>.FromConverter(x => textsCore(null, x));

    /// Replaces each "$i" by strs[i] in order of the string array's index.
    public static string replace(string str, string[] strs) {
      var str2 = str;
      for (var i = 0; i < strs.Length; i++) {
        str2 = str2.Replace("$"+i, strs[i]);
      }
      return str2;
    }

    public static string EquipSkillName(string x) {
      var s = Lang.text(x);
      if (!string.Equals(OptionValue.language(), "eng")) { return s; }
      else {
        // In English, only the part before the first '(' is uppercased.
        var ss = s.Split(new Char[]{'('});
        var zero = Utils.upperStr(ss[0]);
        return (ss.Length > 1)? zero + "(" + ss[1]: zero;
      }
    }

    public static string percent(float x) {
      // The cast truncates toward zero, so 0.256f gives "25%".
      var x2 = (int)(x * 100);
      return string.Concat(x2.ToString(CultureInfo.InvariantCulture), "%");
    }

    public static FSharpFunc<Element, string> elementEffect { get; } = FSharpFunc<Element, string>.FromConverter(x => {
      // Looks up the key "_" plus the element's enum name.
      Func<Element, string> func1 = _x => Utils.enumStr(_x);
      Func<string, string> func2 = _x => "_" + _x;
      Func<Element, string> func3 = _x => func2(func1(_x));
      return Lang.text(func3(x));
    });

    public static string joinByDot(string[] strs) {
      var x="";
      // Drops empty entries, so a missing armor or a fist weapon adds no extra separator.
      return string.Join(" · ", strs.Where(y => !string.Equals(x, y)).ToArray());
    }
    public static string armorWpStr(ChrBase chrBase) {
      return joinByDot(new string[]{
        ((Func<int, string>)(x => {
          // Returns translation keys, which the Select below passes through text.
          if (x == (int)ChrBase.Armor.Heavy) return "重甲";
          else if (x == (int)ChrBase.Armor.Light) return "轻甲";
          else return "";
        }))((int)chrBase.armorType),
        ((Func<WeaponType, string>)(x => (x == WeaponType.Fist)? "": Utils.enumStr(x)))(chrBase.rightWeaponType),
        ((Func<WeaponType, string>)(x => (x == WeaponType.Fist)? "": Utils.enumStr(x)))(chrBase.leftWeaponType)
      }.Select(x => text(x)).ToArray());
    }

    public static string tutStr(FightTutTyp tutTyp) {
      var s = textNoUpper("JD_"+Utils.enumStr(tutTyp));
      switch (tutTyp) {
        // Fills `0 to `3 with the second bone-damage level plus one, the attack bonus, the last
        // level and the chance.
        case FightTutTyp.BoneDmged: return texts.Invoke(new[]{
          s,
          (DistanceLimits.BoneDmgedLvs[1]+1).ToString(CultureInfo.InvariantCulture),
          Lang.percent(DistanceLimits.BoneDmgedAtkAdd),
          Utils.LastElement(DistanceLimits.BoneDmgedLvs).ToString(CultureInfo.InvariantCulture),
          Lang.percent(DistanceLimits.BoneDeadImmChc)
        });
        // Fills `0 with the body count limit.
        case FightTutTyp.GetLp: return texts.Invoke(new[]{
          s,
          DistanceLimits.BodyCntMax.ToString(CultureInfo.InvariantCulture)
        });
        default: return s;
      }
    }
  }
}
