/*
 * Builds the display strings and layout for the game's UI: localized text from Lang, blue or
 * purple highlighting through UiManager.hexC, joining, bracketing and end-of-sentence handling,
 * and descriptions for attacks, events, gifts, buffs, hit points and days. Many values live in
 * Bootstrap.UiResources and are shared by every caller, including the scratch list used by
 * atkInfoStrs and the width accumulator used by textLength. The nested FSharpFunc subclasses are
 * small closures handed to Utils mapping and iteration helpers. Several of them rewrite one shared
 * FSharpRef<string> in turn, so the order of those passes decides the final text. The grid and
 * text-width helpers place RectTransforms by index or by measured glyph advances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;
using Microsoft.FSharp.Core;
namespace Pumpkin
{
    public static partial class UiTool
    {
        /// <summary>
        /// Level labels from the shared resources. giftDescribeStr indexes this array with a
        /// setting's intVal, so that value must lie within its bounds.
        /// </summary>
        public static string[] AtkLvStrs { get { return Bootstrap.UiResources.AtkLvStrs; } }

        // Plain glyphs for the separators and marks; Dot is the separator Lang puts between parts.
        public static string Colon { get { return ": "; } }
        public static string Dot { get { return " · "; } }
        public static string Arrow { get { return "→"; } }
        /// <summary>The cursor before a row.</summary>
        public static string Mark1 { get { return "▶"; } }
        /// <summary>Not held or not put in.</summary>
        public static string Mark2 { get { return "×"; } }
        /// <summary>Held, put in, cleared or done.</summary>
        public static string Mark4 { get { return "√"; } }
        /// <summary>A body left out of the challenge.</summary>
        public static string Mark5 { get { return "-"; } }

        /// <summary>
        /// Weight of the main sort key, above the largest strSortValue (capped at 10000).
        /// </summary>
        public static int BaseSortValue { get { return 100000; } }

        /// <summary>
        /// Spaces become no-break spaces, so a line wraps only at a line break.
        /// </summary>
        public static string nonBreakSpace(string str)
        {
            // Only the ASCII space U+0020 is replaced. Tabs and other whitespace stay breakable.
            return str.Replace(' ', '\u00A0');
        }

        /// <summary>
        /// Concatenates with no added spacing, so a="(", b=")", str="5" gives "(5)". ParenWrapper
        /// and FullWidthParenWrapper both call this with the prefix and suffix they store.
        /// </summary>
        public static string bracketCore(string a, string b, string str)
        {
            return a + str + b;
        }

        /// <summary>
        /// Shared string wrapper from the resources. hpStrCore and vaseSetDescribeStr send numbers
        /// through it, and the delimiters it adds come from that resource object.
        /// </summary>
        public static FSharpFunc<string, string> bracket { get { return Bootstrap.UiResources.bracket; } }

        /// <summary>
        /// The wrapper hpStrCore picks when isSmall is true.
        /// </summary>
        public static FSharpFunc<string, string> bracketSmall { get { return Bootstrap.UiResources.bracketSmall; } }

        public static string joinBy(string sep, string[] strs){
            // NotEqualsFilter("") drops only entries that are exactly empty, so {"a","","b"}
            // joined with " · " gives "a · b" rather than a doubled separator. Whitespace-only
            // entries are kept.
            return String.Join(sep, Utils.filter<string>().Invoke(new NotEqualsFilter("")).Invoke(strs));
        }

        /// <summary>
        /// Shared joiner from the resources. DotJoiner shows the pattern of joinBy with a fixed
        /// separator.
        /// </summary>
        public static FSharpFunc<string[], string> joinByDot { get { return Bootstrap.UiResources.joinByDot; } }

        /// <summary>
        /// For example, 3 gives "LV.3".
        /// </summary>
        public static string lvStr(int x) { return "LV." + x; }

        public static string addPeriod(string str) {
            // Checks only the final character, so "Done. " still gains a period. An empty string
            // has no last character, and indexing it throws.
            if (str[str.Length - 1] == '.')
            {
                return str;
            }
            else
            {
                return str + '.';
            }
        }
        public static float Scale
        {
            // A plain passthrough to the shared resources, so a set here changes the value for
            // every reader.
            get { return Bootstrap.UiResources.Scale; }
            set { Bootstrap.UiResources.Scale = value; }
        }

        public static string timeStr(int x) { 
            // Pads to at least two digits: 7 gives "07" and 12 gives "12". Values of 100 or more
            // keep all their digits.
            if(x < 10){
                return "0" + x;
            }
            else{
                return "" + x;
            }
        }

        public static string secondStr(int x) { 
            // Minutes are capped at 99 and seconds are whatever remains. For x=125, min=2 and the
            // rest is 5, giving "02 : 05". For x=6000, min stays 99 and the rest is 6000-5940=60,
            // so the seconds part is not capped.
            int min = Math.Min(99, x / 60);
            return timeStr(min) + " : " + timeStr(x - min * 60);
        }

        public static string _lastPlayTime()
        {
            // Month and day are padded to two digits. A "┅" comes before the year, and the year is
            // formatted by plain string concatenation.
            var day = DateTime.Now;
            string hourPlus = timeStr(day.Month) + "/" + timeStr(day.Day) + "┅" + day.Year;
            return hourPlus;
        }

        public static string lastPlayTime(){
            DateTime day;
            // If reading the clock throws, the components of default(DateTime) are used instead.
            // The year is always formatted with the invariant culture.
            try
            {
                day = DateTime.Now;
            }
            catch (Exception)
            {
                day = default(DateTime);
            }
            string str = timeStr(day.Month) + "/" + timeStr(day.Day) + "/" + day.Year.ToString(CultureInfo.InvariantCulture);
            return str;
        }

        /// <summary>
        /// Shared scratch list. atkInfoStrs clears it at the start of each call, so anything left
        /// from an earlier call is discarded.
        /// </summary>
        public static List<string> AtkInfoTextTempStrs { get { return Bootstrap.UiResources.AtkInfoTextTempStrs; } }

        /// <summary>
        /// Output order is name lines first, then the resist and bash markers, damage totals,
        /// balance damage and crystal cost. atkName.Item1 is the tag key and Item2 the optional
        /// skill id. Every line gets no-break spaces at the end.
        /// </summary>
        public static string[] atkInfoStrs(string chrName, Tuple<string, FSharpOption<string>> atkName, int lv)
        {
            // This only logs. The next line indexes the dictionary directly whether or not the key
            // exists.
            if (!AtkPlusMod.AiAtksDict[chrName].ContainsKey(atkName))
            {
                Utils.dLogEr<string>("AtkPlusMod.AiAtksDict.[chr.name].ContainsKey atkName|>not");
            }
            var atkPlus = AtkPlusMod.AiAtksDict[chrName][atkName];

            string[] names;

            // The tag path applies when the attack is not a magic-only skill and its tag key has a
            // tag list. The character's own tag for that key is put at the head of the list, and
            // each tag is turned into localized text prefixed with Mark1.
            if ((atkName.Item2 == null || !DistanceLimits.SkillDataDict[atkName.Item2.Value].magicOnlyFlag) && AtkPlusMod.AtkTagDict.ContainsKey(atkName.Item1))
            {
                var aiNames = AtkPlusMod.AtkTagDict[atkName.Item1];
                var tagATkSpd = AtkPlusMod.AtkTagSpdDict[chrName][atkName.Item1];
                var atkTag = tagATkSpd.Item1;

                // ComposeAtkTagFunc applies func1 and then func2, so each tag becomes its enum
                // name and then that name's Lang.text.
                var tagNames = Utils.op_BarGreaterGreater<AtkTag, string>(
                    Utils.addHead<AtkTag>(atkTag, aiNames),
                    new ComposeAtkTagFunc(new AtkTagToString(), new LangTextFunc()));
                names = Utils.op_BarGreaterGreater<string, string>(tagNames, new PrefixConcat(Mark1));
            }
            else if (atkName.Item2 != null && SpecSkillMod.DataDict.ContainsKey(atkName.Item2.Value))
            {
                var p = SpecSkillMod.DataDict[atkName.Item2.Value];
                var txt = Lang.text("Skill_" + atkName.Item2.Value);
                // p.Item1 maps the level to a ratio. The int cast truncates, so 1.5 shows "150%"
                // and 0.255 shows "25%".
                var ratio = p.Item1.Invoke(lv);
                names = new string[] { txt, Lang.texts.Invoke(new string[] {
                    Lang.textNoUpper("D_" + atkName.Item2.Value),
                    ((int)(ratio * 100f)).ToString(CultureInfo.InvariantCulture) + "%" })
                    };
            }
            else
            {
                // With no tag list and no special-skill data there are no name lines, and the
                // result starts with the stat lines.
                names = new string[0];
            }

            // Slots are (element damage, HP damage, balance damage) before level scaling. Item1
            // later becomes aniDmg, Item2 hpDmg and Item3 balDmg.
            Tuple<float, float, float> str3;
            if (atkName.Item2 == null)
            {
                // For a plain attack, base HP and balance damage are multiplied by the tag's
                // speed, which is 1 when the tag is absent, and HP damage also gets hpDmgValue.
                // For example, base 10, speed 1.5 and hpDmgValue 5 give 20. The element slot gets
                // eleDmgValue only when critValue is at most 0.499, and 0 otherwise.
                var _hpDmg = ChrDataMod.chrBase(chrName).attributeMap[Attr.HpDmg];
                var _balDmg = ChrDataMod.chrBase(chrName).attributeMap[Attr.BalDmg];

                var tagATkSpd = AtkPlusMod.AtkTagSpdDict[chrName];
                var spd = tagATkSpd.ContainsKey(atkName.Item1) ? tagATkSpd[atkName.Item1].Item2 : 1f;

                float critBonus = atkPlus.critValue > 0.499f ? 0f : atkPlus.eleDmgValue;

                str3 = new Tuple<float, float, float>(critBonus, _hpDmg * spd + atkPlus.hpDmgValue, _balDmg * spd);
            }
            else
            {
                var skillData = DistanceLimits.SkillDataDict[atkName.Item2.Value];
                var power = skillData.magicPower;
                // A magic-only skill on an elemental character puts all its power in the element
                // slot and none in HP damage. Any other skill counts its power as HP damage. In
                // both cases balance damage is power times the matching ratio.
                if (skillData.magicOnlyFlag && ChrDataMod.chrBase(chrName).elementOption != null)
                {
                    str3 = new Tuple<float, float, float>(power, 0f, power * DistanceLimits.ElementBalDmgRatio);
                }
                else
                {
                    str3 = new Tuple<float, float, float>(0f, power, power * DistanceLimits.SkillNormalBalDmgRatio);
                }
            }
            var out1 = str3.Item1;
            var out2 = str3.Item2;
            var out3 = str3.Item3;

            // All three slots are scaled by the level's factor, so lv must be a valid index into
            // AtkAniLvDmg. A factor of 1.2 turns HP damage 20 into 24.
            var ratio_ = DistanceLimits.AtkAniLvDmg[lv];

            var tup = new Tuple<float, float, float>(out1 * ratio_, out2 * ratio_, out3 * ratio_);
            var hpDmg = tup.Item2;
            var aniDmg = tup.Item1;
            var balDmg = tup.Item3;

            // The element share counts only for characters with an element and is otherwise
            // dropped from the total.
            var resisAniDmg = ChrDataMod.chrBase(chrName).elementOption != null ? aniDmg : 0f;

            AtkInfoTextTempStrs.Clear();

            var resis = atkPlus.resisValue + AtkPlusMod.resisPlus<string>(chrName, atkName);
            // The combined resist picks one of three outcomes. Above 0.99 the line shows only the
            // uninterruptible label. Between 0.01 and 0.99 it shows the Resis label with a blue
            // percent. At 0.01 or below no resist line is added.
            if (resis > 0.99f)
            {
                var str4 = Mark1 + Lang.text("不被打断");
                AtkInfoTextTempStrs.Add(str4);
            }
            else if (resis > 0.01f)
            {
                var str4 = Mark1 + Lang.texts.Invoke(new string[] {
                    Lang.text(Utils.enumStr<Attr>(Attr.Resis)),
                    UiManager.hexC("blue").Invoke(Lang.percent(resis)) });
                AtkInfoTextTempStrs.Add(str4);
            }

            if (atkPlus.bashValue > 0.01f)
            {
                var str4 = Mark1 + Lang.text("重击");
                AtkInfoTextTempStrs.Add(str4);
            }

            // The total is element damage plus HP damage. If it is 0.01 or less, the HP and
            // balance lines are both skipped, even when balance damage is nonzero.
            var all = resisAniDmg + hpDmg;

            if (all > 0.01f) {
                // An element share below 3% is shown as a bare total. Otherwise the element name
                // follows in parentheses, with the percent included only up to 0.95. For example,
                // element 30 and HP 70 give total 100 and share 0.3, so the line shows 100 with
                // the 30% percent text and the element name. A share of 0.03 or more means element
                // damage is above zero, which only happens when elementOption is set, so the
                // .Value read below has a value.
                var ratioAll = resisAniDmg / all;
                if (ratioAll < 0.03f) {
                    var str4 = Lang.text("HpDmg") + Colon
                        + UiManager.hexC("blue").Invoke(((int)all).ToString(CultureInfo.InvariantCulture))
                        ;
                    AtkInfoTextTempStrs.Add(str4);
                }
                else{
                    var detail = Lang.text(Utils.enumStr<Element>(ChrDataMod.chrBase(chrName).elementOption.Value));
                    var str4 = Lang.text("HpDmg") + Colon 
                        + UiManager.hexC("blue").Invoke(((int)all).ToString(CultureInfo.InvariantCulture)) + "("
                        + (ratioAll > 0.95f ? "" : Lang.percent(ratioAll)) + detail + ")"
                        ;
                    AtkInfoTextTempStrs.Add(str4);
                }

                {
                    var str4 = Lang.text("BalDmg") + Colon
                        + UiManager.hexC("blue").Invoke(((int)balDmg).ToString(CultureInfo.InvariantCulture));
                    AtkInfoTextTempStrs.Add(str4);
                }
            }

            // The crystal cost line appears only for a positive cost and is formatted with the
            // invariant culture.
            if(atkPlus.crystalValue > 0){
                var str4 = Lang.text("消耗灵魂结晶") + Colon
                    + UiManager.hexC("blue").Invoke(atkPlus.crystalValue.ToString(CultureInfo.InvariantCulture));
                AtkInfoTextTempStrs.Add(str4);
            }

            var atkInfoTextStrList = AtkInfoTextTempStrs;
            var str6 = Utils.toArray<string>().Invoke(atkInfoTextStrList);

            // Name lines come before the info lines. Each line then has its spaces made
            // non-breaking so it wraps only at explicit breaks.
            var atkInfoTextStrs = Utils.op_PlusPlus<string>(names, str6);

            var out_ = Utils.op_BarGreaterGreater<string, string>(atkInfoTextStrs, new NonBreakSpaceFunc());
            return out_;
        }

        public static string describeStrCore(string str){
            // Gives text a single trailing period. Strings of length 2 or less and strings already
            // ending in '.' are returned as they are, for example "Hi". A trailing ". " loses its
            // space, so "Done. " becomes "Done.". Anything else gains a period, so "Go on" becomes
            // "Go on.".
            if(str.Length <= 2){
                return str;
            }
            else if(str[str.Length - 1] == '.'){
                return str;
            }
            else if(str[str.Length - 1] == ' ' && str[str.Length - 2] == '.'){
                return str.Substring(0, str.Length - 1);
            }
            else{
                return str + '.';
            }
        }

        public static string blueStr(string str){
            // Each piece returned by angleBracketStrsCore loses its first and last character, is
            // uppercased and colored blue, and then replaces every occurrence of the piece. For
            // example, "<ab>" becomes blue "AB". The work goes through a ref because the closure
            // rewrites the same string for each piece in turn.
            var str2 = new FSharpRef<string>(str);
            var strs = FSharpFunc<bool, string>.InvokeFast<string[]>(Serializer.angleBracketStrsCore, true, str2.contents);
            Utils.iter<string>().Invoke(new UpperHighlightFunc(str2)).Invoke(strs);

            return str2.contents;
        }

        public static string giftDescribeStr(BodyGift x){
            // The description key is "D_" plus the gift's enum name. When the gift has a setting,
            // its value is appended in blue before the trailing period is added. Heart_InitAtkLv
            // uses intVal as an index into AtkLvStrs, and every other gift shows the setting's
            // text.
            var str = blueStr(Lang.textNoUpper("D_" + Utils.enumStr<BodyGift>(x)));
            if(DistanceLimits.BodyGiftDict.ContainsKey(x)){
                var setting = DistanceLimits.BodyGiftDict[x];
                var value = (x == BodyGift.Heart_InitAtkLv)
                    ? AtkLvStrs[setting.intVal]
                    : setting.Text;

                var describeStr = Lang.texts.Invoke(new string[] { str, UiManager.hexC("blue").Invoke(value) });
                return describeStrCore(describeStr);
            }
            else{
                return describeStrCore(str);
            }
        }

        public static string evtDescribeStr(GameEvent x){
            var evtStr = Utils.enumStr<GameEvent>(x);
            var newStr = Lang.text(evtStr);

            // In GameMode 1, CallEncounterDoom reads its description from the key with a "Tower"
            // suffix. Every other case uses the plain "D_" key.
            var originalStr  = Lang.textNoUpper("D_" + evtStr + 
                ((x == GameEvent.CallEncounterDoom)
                    ? (SaveData.GameMode == 1 ? "Tower" : "" ) 
                    : "" )
                );
            string originalTxt;
            if(DistanceLimits.EvtDict.ContainsKey(x)){
                var setting = DistanceLimits.EvtDict[x];
                // The description goes first and each setting's text follows in blue. All of them
                // go to Lang.texts as one array.
                originalTxt = Lang.texts.Invoke(Utils.addHead<string>(originalStr, Utils.op_BarGreaterGreater<SettingValue, string>(setting, new BlueHighlightFunc())));
            }
            else{
                originalTxt = originalStr;
            }
            // The event name inside the description is swapped for its blue form before the period
            // check, so describeStrCore sees the final text.
            var str = describeStrCore(Serializer.replace(originalTxt, newStr, UiManager.hexC("blue").Invoke(newStr)));

            // Only Battle and Encounter in GameMode 1 get a second line with a round limit. Battle
            // uses TowerConnectAltarCnt and Encounter uses TowerSandClockCnt. Every other case
            // adds nothing.
            var extraLine = 
                x == GameEvent.Battle
                    ?   SaveData.GameMode == 1  
                        ?   Utils.NewLine + 
                            describeStrCore(blueStr(Lang.texts.Invoke(new string[] { Lang.text("挑战模式事件战斗回合限制"), DistanceLimits.TowerConnectAltarCnt.ToString(CultureInfo.InvariantCulture) })))
                            : ""
                    : x == GameEvent.Encounter
                        ? SaveData.GameMode == 1  
                            ?   Utils.NewLine + 
                                describeStrCore(blueStr(Lang.texts.Invoke(new string[] { Lang.text("挑战模式事件战斗回合限制"), DistanceLimits.TowerSandClockCnt.ToString(CultureInfo.InvariantCulture) })))
                                : ""
                        : ""
                        ;
            return str + extraLine;
        }

        public static string vaseSetDescribeStr(FSharpOption<int> x){
            string originalStr;
            // With no value, the plain "vaseGet" text is used. With a value y, the first Vase
            // setting's text plus the bracketed y is shown in blue and the second setting's text
            // in purple, so EvtDict[Vase] needs at least two entries.
            if (x == null)
            {
                originalStr = Lang.textNoUpper("vaseGet");
            }
            else
            {
                var y = x.Value;
                var vaseSet = Lang.textNoUpper("vaseSet");
                var tmpStr = DistanceLimits.EvtDict[GameEvent.Vase][0].Text + bracket.Invoke(y.ToString(CultureInfo.InvariantCulture));
                originalStr = Lang.texts.Invoke(new string[] {
                    vaseSet,
                    UiManager.hexC("blue").Invoke(tmpStr),
                    UiManager.hexC("purple").Invoke(DistanceLimits.EvtDict[GameEvent.Vase][1].Text) });
            }
            var evtStr = Lang.text(Utils.enumStr<GameEvent>(GameEvent.Vase));
            var describeStr_ = describeStrCore(Serializer.replace(originalStr, evtStr, UiManager.hexC("blue").Invoke(evtStr)));

            var expStr = Lang.texts.Invoke(new string[] { Lang.textNoUpper("expInVase"), UiManager.hexC("blue").Invoke(SaveData.VaseExp.ToString(CultureInfo.InvariantCulture)) });

            // The vase experience always follows on its own line, after the period handling.
            return describeStr_ + Utils.NewLine + expStr;
        }

        /// <summary>
        /// Maps a language code to a lowercased noun, which maps to that noun's forms. describeStr
        /// looks up the lowered localized name here.
        /// </summary>
        public static IDictionary<string, IDictionary<string, string[]>> PluralDict { get { return Bootstrap.UiResources.PluralDict; } }

        public static string describeStr(string str){
            var originalStr = blueStr(Lang.textNoUpper("D_" + str));
            var newStr = Lang.text(str);
            var lang = OptionValue.language();

            var newStrL = Utils.lowerStr(newStr);

            // Each form is first replaced by a "*i" marker, where i is its index. Next the name
            // itself is colored, and then each marker becomes the uppercased blue form. The
            // markers keep the name replacement in between from matching inside the forms.
            if(PluralDict.ContainsKey(lang) && PluralDict[lang].ContainsKey(newStrL)){
                var normal = PluralDict[lang][newStrL];

                var str2 = new FSharpRef<string>(originalStr);
                var pluralDict = normal;
                Utils.iteri<string>().Invoke(new StarNumberReplaceFunc(str2)).Invoke(pluralDict);
                str2.contents = Serializer.replace(str2.contents, newStr, UiManager.hexC("blue").Invoke(newStr));

                var strs = pluralDict;

                Utils.iteri<string>().Invoke(new StarNumberHighlightFunc(str2)).Invoke(strs);

                return describeStrCore(str2.contents);
            }
            else{
                var str3 = originalStr;
                // With no plural entry, only the name itself is colored blue before the period
                // check.
                return describeStrCore(Serializer.replace(str3, newStr, UiManager.hexC("blue").Invoke(newStr)));
            }
        }

        public static string hpStrCore(bool isSmall, int curHp, int hpMax){
            int ratio;
            // The percent rule has three cases. HP at or below 0 gives 0, and HP equal to the
            // maximum gives 100. Any other value is truncated but kept at 1 or more, so 1 of 200
            // shows 1% instead of 0% and 199 of 200 shows 99%, never 100% short of full.
            if (curHp <= 0)
            {
                ratio = 0;
            }
            else if (curHp == hpMax)
            {
                ratio = 100;
            }
            else
            {
                var x = curHp / ((float)hpMax) * 100f;
                ratio = x < 1f ? 1 : (int)x;
            }

            // The HP number is clamped at 0, and the percent follows inside the chosen wrapper.
            var hpStr = Math.Max(0, curHp).ToString(CultureInfo.InvariantCulture);

            var check = isSmall ? bracketSmall : bracket;
            return hpStr + check.Invoke(ratio.ToString(CultureInfo.InvariantCulture) + "%");
        }


        public static string dayLeftStr(int day)
        {
            // A count of exactly 1 uses its own singular text. Any other count goes into the
            // general text with the number.
            if (day == 1)
            {
                return Lang.text("剩余一天");
            }
            else
            {
                return Lang.texts.Invoke(new string[] { Lang.text("剩余天数"), day.ToString(CultureInfo.InvariantCulture) });
            }
        }

        public static string takeDayStr(int day)
        {
            // Same rule as dayLeftStr: 1 has a singular text, and any other count is combined with
            // the number.
            if (day == 1)
            {
                return Lang.text("花费一天");
            }
            else
            {
                return Lang.texts.Invoke(new string[] { Lang.text("花费天数"), day.ToString(CultureInfo.InvariantCulture) });
            }
        }

        public static string smallChrName (string x){
            var newName = Lang.text(x);
            // Only for "eng" is each Dot separator in the name turned into a line break, so short
            // names stack onto several lines.
            if (String.Equals(OptionValue.language(), "eng"))
            {
                return newName.Replace(UiTool.Dot, Utils.NewLine);
            }
            else { return newName; }
        }

        public static string[] chrInfo(string name){
            var nameText = Lang.text(name);
            var chrBase = ChrDataMod.chrBase(name);
            // Armor type 0 selects one armor label, and every other value selects the other.
            var armorTxt = Lang.text(chrBase.armorType == 0 ? "重型护甲" : "轻型护甲");
            var infoStr1 = new[]{nameText, armorTxt};
            // Fists and magic don't count as held weapons. With weapons in both hands, the lines
            // get right and left labels. With only one weapon, a generic label is used. The
            // right-hand line is appended before the left.
            var hasRight = chrBase.rightWeaponType != WeaponType.Fist && chrBase.rightWeaponType != WeaponType.Magic;
            var hasLeft = chrBase.leftWeaponType != WeaponType.Fist && chrBase.leftWeaponType != WeaponType.Magic;
            if (hasRight)
            {
                var str = hasLeft ? "右手武器" : "武器";
                infoStr1 = Utils.addFoot<string>(Lang.text(str) + UiTool.Colon + Lang.text(Utils.enumStr<WeaponType>(chrBase.rightWeaponType)), infoStr1);
            }
            if (hasLeft)
            {
                var str = hasRight ? "左手武器" : "武器";
                infoStr1 = Utils.addFoot<string>(Lang.text(str) + UiTool.Colon + Lang.text(Utils.enumStr<WeaponType>(chrBase.leftWeaponType)), infoStr1);
            }
            return infoStr1;
        }

        /// <summary>
        /// Per-character weights for sorting, from the shared resources. Characters not in the
        /// table weigh 0.
        /// </summary>
        internal static IDictionary<char, int> StrSortValueDict { get { return Bootstrap.UiResources.StrSortValueDict; } }

        public static int strSortValue(string str)
        {
            var values = Utils.op_BarGreaterGreater<char, int>(str.ToCharArray(), new CharSortValueFunc());

            // The sum is capped at 10000 so it stays below BaseSortValue. For example, four
            // characters of weight 3000 sum to 12000 and return 10000.
            var out_ = Math.Min(10000, values.Sum());

            return out_;
        }

        public static void setGrid(GameObject[] gos, float spacing)
        {
            // Centers the row on x=0: item i sits at startX + i*spacing and its y is set to 0.
            // Three items with spacing 100 land at -100, 0 and 100. An empty array gives startX =
            // 0.5*spacing, but there are no items to place.
            var a = ((gos.Length - 1) / 2f) * -1f;
            var startX = a * spacing;
            Utils.iteri<GameObject>().Invoke(new GridHorizontalLayoutFunc(spacing, startX)).Invoke(gos);
        }

        public static void setGridVer(GameObject[] gos, float spacing)
        {
            // Centers the column on y=0, with items going downward and each x kept. Four items
            // with spacing 10 land at 15, 5, -5 and -15.
            var a = ((gos.Length - 1) / 2f) * 1f;
            var startY = a * spacing;
            Utils.iteri<GameObject>().Invoke(new GridVerticalLayoutFunc(spacing, startY)).Invoke(gos);
        }

        public static int boxLv()
        {
            var boxObj = SaveData.curRoomObj();
            // A box's level comes from its item count. Any other room object is treated as a box
            // with 0 items.
            if (boxObj.IsRoomBox)
            {
                var box = (RoomObj.RoomBox)boxObj;
                var item = box.item;
                return DistanceLimits.boxLv(item.Length);
            }
            else
            {
                return DistanceLimits.boxLv(0);
            }
        }

        public static string heroStatStr()
        {
            // heroStat() must return 0 through 4, the range of this five-key array.
            return Lang.text(new[] { "状态绝佳", "状态良好", "状态一般", "状态糟糕", "濒临崩溃" }[SaveData.heroStat()]);
        }

        public static string heroBuffStr(HeroBuff heroBuff, bool isGood)
        {
            // isGood selects between paired wordings. Which pair is used depends on the buff's
            // group in this switch.
            var txt = Utils.enumStr<HeroBuff>(heroBuff);
            switch(heroBuff){
                case HeroBuff.CrudDay:
                case HeroBuff.RepairDay:
                    return Lang.texts.Invoke(new string[] { Lang.textNoUpper(txt),
                        blueStr(Lang.textNoUpper(isGood ? "可以立即完成" : "需要额外花费一天")) });
                case HeroBuff.TalkExpHalf:        
                    return Lang.textNoUpper(txt);

                case HeroBuff.AtkNorExpDouble:      
                case HeroBuff.AtkCrsExpDouble:          
                case HeroBuff.AtkEleExpDouble:    
                case HeroBuff.SpecSkillExpDouble:
                case HeroBuff.CraftMatExpDouble:
                    return blueStr(Lang.textNoUpper(txt));

                case HeroBuff.HdSizeDouble:
                case HeroBuff.HpSizeDouble:
                case HeroBuff.BalSizeDouble:
                    // The key gets a "1" suffix for the good form and a "0" suffix otherwise.
                    return blueStr(Lang.textNoUpper(txt + (isGood ? "1":"0")));
                // The two ratio buffs are mirror images. HpBalRatio shows doubling when good, and
                // BalHpRatio shows halving when good.
                case HeroBuff.HpBalRatio:
                    return Lang.texts.Invoke(new string[] {
                        blueStr(Lang.textNoUpper(txt)),
                        UiManager.hexC("blue").Invoke(Lang.text((isGood) ? "翻倍" : "减半")) });
                case HeroBuff.BalHpRatio: 
                    return Lang.texts.Invoke(new string[] {
                        blueStr(Lang.textNoUpper(txt)),
                        UiManager.hexC("blue").Invoke(Lang.text((isGood) ? "减半" : "翻倍")) });
                default:

                    Utils.dLog<HeroBuff>(heroBuff);
                    // A positive intVal makes the good form use the increase key. A zero or
                    // negative intVal reverses the pair. Every buff reaching this branch needs an
                    // entry in HeroBuffDict.
                    var origin0 = DistanceLimits.HeroBuffDict[heroBuff].intVal > 0 
                        ? new Tuple<string, string>("增加资源", "减少资源")
                        : new Tuple<string, string>("减少资源", "增加资源");
                    var origin1 = origin0.Item1; var origin2 = origin0.Item2;
                    var origin = isGood ? origin1 : origin2;

                    var resourceStr = Lang.texts.Invoke(new string[] {
                        Lang.textNoUpper(origin),
                        UiManager.hexC("blue").Invoke(DistanceLimits.HeroBuffDict[heroBuff].Text) });
                    return Lang.texts.Invoke(new string[] {
                        blueStr(Lang.textNoUpper(txt)), 
                        resourceStr });
            }
        }

        /// <summary>
        /// Both values live in the shared resources. textLength resets TextLength to 0, and
        /// CharAdvanceAccumulator writes each glyph's info into the ref and adds its advance.
        /// </summary>
        internal static FSharpRef<UnityEngine.CharacterInfo> CharacterInfo { get { return Bootstrap.UiResources.CharInfoRef; } }
        internal static int TextLength { get { return Bootstrap.UiResources.TextLength; } set { Bootstrap.UiResources.TextLength = value; } }
        /// <summary>
        /// Each piece returned by angleBracketStrsCore is removed from the text before measuring.
        /// The width is the sum of glyph advances times the text's localScale.x.
        /// RequestCharactersInTexture has to run before GetCharacterInfo so the font has glyph data
        /// for the stripped string.
        /// </summary>
        public static float textLength(Text text)
        {
            TextLength = 0;

            var font = text.font;
            var str = new FSharpRef<string>(text.text);
            var strs = FSharpFunc<bool, string>.InvokeFast<string[]>(Serializer.angleBracketStrsCore, true, text.text);
            
            Utils.iter<string>().Invoke(new RemoveSubstringFunc(str)).Invoke(strs);

            font.RequestCharactersInTexture(str.contents, text.fontSize, text.fontStyle);
            
            Utils.forDo(str.contents.Length, new CharAdvanceAccumulator(text, font, str));

            return TextLength * text.transform.localScale.x;
        }

        public static void setPosByTextLength(Text text)
        {
            // Shifts the parent left so the text appears centered: the parent's x becomes
            // -(childX*parentScale + width)/2. For example, childX 20, scale 1 and width 100 give
            // -60. The parent must have a RectTransform.
            var length = textLength(text);

            var trans = text.transform.parent;
            var scale = ((RectTransform)text.transform).anchoredPosition.x * ((UnityEngine.Transform)text.transform.parent).localScale.x;
            var trans2 = trans.GetComponent<RectTransform>();
            trans2.anchoredPosition = new Vector2( -(scale + length) * 0.5f, trans2.anchoredPosition.y);
        }

        /// <summary>
        /// A closure that wraps a string with the prefix and suffix it stores, through bracketCore.
        /// </summary>
        [Serializable]
        internal sealed class ParenWrapper : FSharpFunc<string, string>
        {
            public string Prefix;
            public string Suffix;

            internal ParenWrapper(string prefix, string suffix)
            {
                this.Prefix = prefix;
                this.Suffix = suffix;
            }

            public override string Invoke(string str)
            {
                return UiTool.bracketCore(Prefix, Suffix, str);
            }
        }

        /// <summary>
        /// Same behavior as ParenWrapper. The delimiters come entirely from the constructor
        /// arguments.
        /// </summary>
        [Serializable]
        internal sealed class FullWidthParenWrapper : FSharpFunc<string, string>
        {
            public string Prefix;
            public string Suffix;

            internal FullWidthParenWrapper(string prefix, string suffix)
            {
                this.Prefix = prefix;
                this.Suffix = suffix;
            }

            public override string Invoke(string str)
            {
                return UiTool.bracketCore(Prefix, Suffix, str);
            }
        }

        /// <summary>
        /// Returns true for every string not equal to Reference. joinBy uses it with "" to drop
        /// empty entries.
        /// </summary>
        [Serializable]
        internal sealed class NotEqualsFilter : FSharpFunc<string, bool>
        {
            public string Reference;

            internal NotEqualsFilter(string reference)
            {
                this.Reference = reference;
            }

            public override bool Invoke(string y)
            {
                return !String.Equals(Reference, y);
            }
        }

        /// <summary>
        /// A joiner with a fixed separator that delegates to joinBy, so empty entries are dropped
        /// here as well.
        /// </summary>
        [Serializable]
        internal sealed class DotJoiner : FSharpFunc<string[], string>
        {
            public string sep;

            internal DotJoiner(string sep)
            {
                this.sep = sep;
            }

            public override string Invoke(string[] strs)
            {
                return UiTool.joinBy(sep, strs);
            }
        }

        /// <summary>
        /// Gives the tag's enum name, which LangTextFunc then uses as a Lang.text key in
        /// atkInfoStrs.
        /// </summary>
        [Serializable]
        internal sealed class AtkTagToString : FSharpFunc<AtkTag, string>
        {
            internal AtkTagToString()
            {
            }

            public override string Invoke(AtkTag value)
            {
                return value.ToString();
            }
        }

        [Serializable]
        internal sealed class LangTextFunc : FSharpFunc<string, string>
        {
            internal LangTextFunc()
            {
            }

            public override string Invoke(string x)
            {
                return Lang.text(x);
            }
        }

        /// <summary>
        /// Function composition: func2(func1(x)).
        /// </summary>
        [Serializable]
        internal sealed class ComposeAtkTagFunc : FSharpFunc<AtkTag, string>
        {
            public FSharpFunc<AtkTag, string> func1;
            public FSharpFunc<string, string> func2;

            internal ComposeAtkTagFunc(FSharpFunc<AtkTag, string> func1, FSharpFunc<string, string> func2)
            {
                this.func1 = func1;
                this.func2 = func2;
            }

            public override string Invoke(AtkTag x)
            {
                return func2.Invoke(func1.Invoke(x));
            }
        }

        /// <summary>
        /// Prepends a fixed prefix. atkInfoStrs uses Mark1 so each tag line starts with the cursor
        /// glyph.
        /// </summary>
        [Serializable]
        internal sealed class PrefixConcat : FSharpFunc<string, string>
        {
            public string Prefix;

            internal PrefixConcat(string prefix)
            {
                this.Prefix = prefix;
            }

            public override string Invoke(string y)
            {
                return Prefix + y;
            }
        }

        /// <summary>
        /// Map form of nonBreakSpace, applied to every line that atkInfoStrs returns.
        /// </summary>
        [Serializable]
        internal sealed class NonBreakSpaceFunc : FSharpFunc<string, string>
        {
            internal NonBreakSpaceFunc()
            {
            }

            public override string Invoke(string str)
            {
                return UiTool.nonBreakSpace(str);
            }
        }

        /// <summary>
        /// Rewrites the shared ref in place. Because Replace changes every occurrence at once, a
        /// piece listed twice finds nothing left the second time. A piece shorter than two
        /// characters would make the Substring call throw.
        /// </summary>
        [Serializable]
        internal sealed class UpperHighlightFunc : FSharpFunc<string, Unit>
        {
            public FSharpRef<string> str;

            internal UpperHighlightFunc(FSharpRef<string> str)
            {
                this.str = str;
            }

            public override Unit Invoke(string x)
            {
                var x2 = x.Substring(1, x.Length - 2).ToUpper();
                str.contents = str.contents.Replace(x, UiManager.hexC("blue").Invoke(x2));
                return null;
            }
        }

        /// <summary>
        /// Colors a setting's text blue, used for the values that evtDescribeStr appends.
        /// </summary>
        [Serializable]
        internal sealed class BlueHighlightFunc : FSharpFunc<SettingValue, string>
        {
            internal BlueHighlightFunc()
            {
            }

            public override string Invoke(SettingValue x)
            {
                return UiManager.hexC("blue").Invoke(x.Text);
            }
        }

        /// <summary>
        /// Turns a (key, value, value) triple into (key, two-element array), so triples and pairs
        /// share one entry shape.
        /// </summary>
        [Serializable]
        internal sealed class Tuple3ToArrayFunc<TKey, TValue> : FSharpFunc<Tuple<TKey, TValue, TValue>, Tuple<TKey, TValue[]>>
        {
            internal Tuple3ToArrayFunc()
            {
            }

            public override Tuple<TKey, TValue[]> Invoke(Tuple<TKey, TValue, TValue> tupledArg)
            {
                var key = tupledArg.Item1;
                var first = tupledArg.Item2;
                var second = tupledArg.Item3;
                return new Tuple<TKey, TValue[]>(key, new TValue[] { first, second });
            }
        }

        /// <summary>
        /// Turns a (key, value) pair into (key, one-element array).
        /// </summary>
        [Serializable]
        internal sealed class Tuple2ToArrayFunc<TKey, TValue> : FSharpFunc<Tuple<TKey, TValue>, Tuple<TKey, TValue[]>>
        {
            internal Tuple2ToArrayFunc()
            {
            }

            public override Tuple<TKey, TValue[]> Invoke(Tuple<TKey, TValue> tupledArg)
            {
                var key = tupledArg.Item1;
                var value = tupledArg.Item2;
                return new Tuple<TKey, TValue[]>(key, new TValue[] { value });
            }
        }

        /// <summary>
        /// The first step of a two-level type function. Specializing on TKey gives the next step,
        /// which specializes on TValue.
        /// </summary>
        [Serializable]
        internal sealed class NounSpecializer : FSharpTypeFunc
        {
            internal NounSpecializer()
            {
            }

            public override object Specialize<TKey>()
            {
                return new GenericDictSpecializer<TKey>(this);
            }
        }

        /// <summary>
        /// Keeps a reference to its owner so the builder it makes can hold both specializers.
        /// </summary>
        [Serializable]
        internal sealed class GenericDictSpecializer<TKey> : FSharpTypeFunc
        {
            public NounSpecializer Owner;

            internal GenericDictSpecializer(NounSpecializer owner)
            {
                Owner = owner;
            }

            public override object Specialize<TValue>()
            {
                return new GenericDictBuilder<TKey, TValue>(Owner, this);
            }
        }

        [Serializable]
        internal sealed class GenericDictBuilder<TKey, TValue> : FSharpFunc<Tuple<Tuple<TKey, TValue, TValue>[], Tuple<TKey, TValue>[]>, IDictionary<TKey, TValue[]>>
        {
            public NounSpecializer OuterSpecializer;
            public GenericDictSpecializer<TKey> InnerSpecializer;

            internal GenericDictBuilder(NounSpecializer outerSpecializer, GenericDictSpecializer<TKey> innerSpecializer)
            {
                OuterSpecializer = outerSpecializer;
                InnerSpecializer = innerSpecializer;
            }

            /// <summary>
            /// Converts the triples, then the pairs, concatenates them in that order, and builds
            /// the dictionary from the combined entries.
            /// </summary>
            public override IDictionary<TKey, TValue[]> Invoke(Tuple<Tuple<TKey, TValue, TValue>[], Tuple<TKey, TValue>[]> tupledArg)
            {
                var triples = tupledArg.Item1;
                var pairs = tupledArg.Item2;
                var entries = Utils.op_PlusPlus<Tuple<TKey, TValue[]>>(
                    Utils.op_BarGreaterGreater<Tuple<TKey, TValue, TValue>, Tuple<TKey, TValue[]>>(triples, new Tuple3ToArrayFunc<TKey, TValue>()),
                    Utils.op_BarGreaterGreater<Tuple<TKey, TValue>, Tuple<TKey, TValue[]>>(pairs, new Tuple2ToArrayFunc<TKey, TValue>()));
                return ExtraTopLevelOperators.CreateDictionary<TKey, TValue[]>(entries);
            }
        }

        /// <summary>
        /// Lowercases every element with Utils.lowerStr, the same function describeStr applies to
        /// its lookup key.
        /// </summary>
        [Serializable]
        internal sealed class PluralTripleMapper : FSharpFunc<Tuple<string, string, string>, Tuple<string, string, string>>
        {
            internal PluralTripleMapper()
            {
            }

            public override Tuple<string, string, string> Invoke(Tuple<string, string, string> tupledArg)
            {
                var first = tupledArg.Item1;
                var second = tupledArg.Item2;
                var third = tupledArg.Item3;
                return new Tuple<string, string, string>(Utils.lowerStr(first), Utils.lowerStr(second), Utils.lowerStr(third));
            }
        }

        /// <summary>
        /// The same lowercasing for a two-element entry.
        /// </summary>
        [Serializable]
        internal sealed class PluralPairMapper : FSharpFunc<Tuple<string, string>, Tuple<string, string>>
        {
            internal PluralPairMapper()
            {
            }

            public override Tuple<string, string> Invoke(Tuple<string, string> tupledArg)
            {
                var first = tupledArg.Item1;
                var second = tupledArg.Item2;
                return new Tuple<string, string>(Utils.lowerStr(first), Utils.lowerStr(second));
            }
        }

        /// <summary>
        /// Wraps a single form into a one-element array under its key.
        /// </summary>
        [Serializable]
        internal sealed class PluralPairToArray : FSharpFunc<Tuple<string, string>, Tuple<string, string[]>>
        {
            internal PluralPairToArray()
            {
            }

            public override Tuple<string, string[]> Invoke(Tuple<string, string> tupledArg)
            {
                var key = tupledArg.Item1;
                var value = tupledArg.Item2;
                return new Tuple<string, string[]>(key, new string[] { value });
            }
        }

        /// <summary>
        /// Replaces form x with "*i", where i is the form's index from iteri. These markers stay in
        /// place until StarNumberHighlightFunc swaps them back.
        /// </summary>
        [Serializable]
        internal sealed class StarNumberReplaceFunc : OptimizedClosures.FSharpFunc<int, string, Unit>
        {
            public FSharpRef<string> str;

            internal StarNumberReplaceFunc(FSharpRef<string> str)
            {
                this.str = str;
            }

            public override Unit Invoke(int i, string x)
            {
                str.contents = Serializer.replace(str.contents, x, "*" + i.ToString(CultureInfo.InvariantCulture));
                return null;
            }
        }

        /// <summary>
        /// Swaps marker "*i" for form i, uppercased and colored blue. It must run after
        /// StarNumberReplaceFunc, with the same list and indexes.
        /// </summary>
        [Serializable]
        internal sealed class StarNumberHighlightFunc : OptimizedClosures.FSharpFunc<int, string, Unit>
        {
            public FSharpRef<string> str;

            internal StarNumberHighlightFunc(FSharpRef<string> str)
            {
                this.str = str;
            }

            public override Unit Invoke(int i, string x)
            {
                var current = str.contents;
                var marker = "*" + i.ToString(CultureInfo.InvariantCulture);
                str.contents = Serializer.replace(current, marker, UiManager.hexC("blue").Invoke(Utils.upperStr(x)));
                return null;
            }
        }

        /// <summary>
        /// Pairs each character with its index, character first.
        /// </summary>
        [Serializable]
        internal sealed class CharIndexMapper : OptimizedClosures.FSharpFunc<int, char, Tuple<char, int>>
        {
            internal CharIndexMapper()
            {
            }

            public override Tuple<char, int> Invoke(int i, char x)
            {
                return new Tuple<char, int>(x, i);
            }
        }

        [Serializable]
        internal sealed class CharSortValueFunc : FSharpFunc<char, int>
        {
            internal CharSortValueFunc()
            {
            }

            /// <summary>
            /// Characters missing from the table add nothing to the sum.
            /// </summary>
            public override int Invoke(char x)
            {
                return UiTool.StrSortValueDict.ContainsKey(x) ? UiTool.StrSortValueDict[x] : 0;
            }
        }

        /// <summary>
        /// Sets each item's x from its index and also resets y to 0.
        /// </summary>
        [Serializable]
        internal sealed class GridHorizontalLayoutFunc : OptimizedClosures.FSharpFunc<int, GameObject, Unit>
        {
            public float spacing;
            public float startX;

            internal GridHorizontalLayoutFunc(float spacing, float startX)
            {
                this.spacing = spacing;
                this.startX = startX;
            }

            public override Unit Invoke(int i, GameObject x)
            {
                var rectT = x.GetComponent<RectTransform>();
                rectT.anchoredPosition = new Vector2(startX + i * spacing, 0f);
                return null;
            }
        }

        /// <summary>
        /// Sets each item's y downward from startY and keeps its current x.
        /// </summary>
        [Serializable]
        internal sealed class GridVerticalLayoutFunc : OptimizedClosures.FSharpFunc<int, GameObject, Unit>
        {
            public float spacing;
            public float startY;

            internal GridVerticalLayoutFunc(float spacing, float startY)
            {
                this.spacing = spacing;
                this.startY = startY;
            }

            public override Unit Invoke(int i, GameObject x)
            {
                var rectT = x.GetComponent<RectTransform>();
                rectT.anchoredPosition = new Vector2(rectT.anchoredPosition.x, startY - i * spacing);
                return null;
            }
        }

        [Serializable]
        internal sealed class RemoveSubstringFunc : FSharpFunc<string, Unit>
        {
            public FSharpRef<string> str;

            internal RemoveSubstringFunc(FSharpRef<string> str)
            {
                this.str = str;
            }

            /// <summary>
            /// Removes every occurrence of the piece from the shared string.
            /// </summary>
            public override Unit Invoke(string x)
            {
                str.contents = str.contents.Replace(x, "");
                return null;
            }
        }

        /// <summary>
        /// Called once per index of the stripped string, so str.contents must not change while this
        /// runs.
        /// </summary>
        [Serializable]
        internal sealed class CharAdvanceAccumulator : FSharpFunc<int, Unit>
        {
            public Text text;
            public Font font;
            public FSharpRef<string> str;

            internal CharAdvanceAccumulator(Text text, Font font, FSharpRef<string> str)
            {
                this.text = text;
                this.font = font;
                this.str = str;
            }

            public override Unit Invoke(int i)
            {
                UnityEngine.CharacterInfo info;
                // Looks up the glyph in the font at the text's size and style. Its advance is
                // added to the shared TextLength.
                font.GetCharacterInfo(str.contents[i], out info, text.fontSize, text.fontStyle);
                UiTool.CharacterInfo.contents = info;
                UiTool.TextLength = UiTool.TextLength + UiTool.CharacterInfo.contents.advance;
                return null;
            }
        }
    }
}
