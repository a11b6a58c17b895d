namespace Pumpkin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.FSharp.Core;
    using UnityEngine;

    /// <summary>The game's balance values and constants.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class DistanceLimits
    {
        // 1 and 2 open the intro story and then the title; 0 opens the test menu.
        public const int PlatformIdx = 1;
        public const bool IsDemo = false;
        // One save file per row of the file panel (FilePannel.Idx.setVerf(3)).
        public const int FileCnt = 3;
        // Outside the demo no day count ends the game early.
        public const int LastDay = 0;
        public const int AtkCnt = 3;
        public const GameEvent EvtLocker = GameEvent.Locker;
        // Leaving this room moves the tower to the next coffin (TowerCurCoffinIdx).
        public const GameEvent EvtBook = GameEvent.TowerCoffins;

        // The values below are not implied by the code; each is the plainest one its callers
        // accept.
        public const int InitDayCntMax = 15;
        public const int BodyCntMax = 3;
        public const int InspireAtkStartComboCnt = AtkCnt - 1;
        public const int LastDiff = 5;
        public const int EaMaxDiff = LastDiff;
        public const int TowerOpenMaxDiff = 1;
        public const int RottenMeatDiff = 1;
        public const int RoughCrystalDiff = 2;
        public const int Scout2Diff = 3;
        public const int caveRoomDiff = 4;
        public const int BossShowTimeMin = 3;
        public const int MinWinCnt = 1;
        public const int TowerStageCnt = 4;
        public const int TowerConnectAltarCnt = 3;
        public const int TowerSandClockCnt = 3;
        public const float TowerExpValue = 1f;
        public const float TowerExpValueHighLv = 0.25f;
        public const int TowerReduceHpOnDecomp = 5;
        // The first battle's tutorial gives 40 meat for its three bodies.
        public const int MeatConsume = 10;
        // The first battle's tutorial gives three stacks of five bones for its three skeletons.
        public const int BoneConsume = 5;
        public const int ChrBloodConsume = 1;
        public const int ExtraCrystalConsume = 2;
        public const int ExtraBoneDustConsume = 3;
        public const int BoneDustByBone = 2;
        public const int BoneDustBySkull = 3;
        public const int BoneSalvage = 2;
        public const int BookHeroStatAddMin = 1;
        public const int BookHeroStatAddMax = 3;
        public const int HeroStatReduceBace = 1;
        public const int HeroStatReduceOnChrKilled = 1;
        public const int InitDecomp = 20;
        public const float MinHpInOssuary = 0.3f;
        public const float HpRecoverAuto = 0.1f;
        public const float MeatHpRecoverRatio = 0.5f;
        public const float CrystalCd = 10f;
        public const float CrystalCdReduceByBlood = 2f;
        public const float CheckDis = 0.5f;
        public const float DisMax = 4f;
        public const float CorpseExplosionRge = 3f;
        public const float CorpseExplosionDmg = 30f;
        public const float DemonStepDisMin = 2f;
        public const float DemonStepDisMax = 6f;
        public const float DemonBlinkDisAtkAnswer = 2f;
        public const float DemonBlinkChcAtkAnswer = 0.5f;
        public const float BashRatio = 1.5f;
        public const float ToughChc = 0.2f;
        public const float InspireChc = 0.2f;
        public const float BoneDeadImmChc = 0.5f;
        public const float BoneDmgedAtkAdd = 0.2f;
        public const float ElementBalDmgRatio = 0.5f;
        public const float SkillNormalBalDmgRatio = 1f;
        public const float FireBuffDmgRatio = 0.5f;
        public const float HolyDmgByDecay = 1f;
        public const float StunHpDmgAdd = 15f;
        public const float StunHpDmgRatio = 2f;
        public const float ComboTimePlusMin = 0.5f;
        public const float ComboTimePlusMax = 1.5f;
        public const float ResisPlus = 0.3f;
        public const int AiMaxSkillCnt = 2;
        public const float AiSkillCd = 5f;
        public const int WpEquipRatio = 1;
        public const float WpEqupChc = 0.3f;
        public const float PaintValue = 0f;

        public static Vector3 HidePos => Bootstrap.BalanceTables2.HidePos;
        public static Vector3 ChrRenderCamPos => Bootstrap.BalanceTables2.ChrRenderCamPos;
        /// <summary>Damage factor by attack level.</summary>
        public static float[] AtkAniLvDmg => Bootstrap.BalanceTables2.AtkAniLvDmg;
        /// <summary>Map scenes in order; the last is the final hall.</summary>
        public static string[] Scenes => Bootstrap.BalanceTables2.Scenes;
        public static string[] ScenesNoLast => Bootstrap.BalanceTables2.ScenesNoLast;
        public static IDictionary<string, int> SceneIdxDict => Bootstrap.BalanceTables2.SceneIdxDict;
        public static string[] DisableAnis => Bootstrap.BalanceTables2.DisableAnis;
        /// <summary>By difficulty: each scene's own characters.</summary>
        public static IDictionary<string, string[]>[] FixChrDict => Bootstrap.BalanceTables2.FixChrDict;
        /// <summary>By difficulty: the chance of a hidden character and the weighted names.</summary>
        public static Tuple<float, Tuple<string, float>[]>[] HideChrDict => Bootstrap.BalanceTables2.HideChrDict;
        public static string[][] CanCrudChrDict => Bootstrap.BalanceTables2.CanCrudChrDict;
        public static IDictionary<string, int> GiftCntDict => Bootstrap.BalanceTables2.GiftCntDict;
        public static string[] BossChrs => Bootstrap.BalanceTables2.BossChrs;
        public static IDictionary<string, int> BossLvDict => Bootstrap.BalanceTables2.BossLvDict;
        public static IDictionary<string, string> BossSceneDict => Bootstrap.BalanceTables2.BossSceneDict;
        public static IDictionary<string, string> SceneBossDict => Bootstrap.BalanceTables2.SceneBossDict;
        public static string[][] BossChrDict => Bootstrap.BalanceTables2.BossChrDict;
        public static IDictionary<Element, float> ElementTimeDict => Bootstrap.BalanceTables2.ElementTimeDict;
        public static IDictionary<Element, float> ElementRatioOnParryDict => Bootstrap.BalanceTables2.ElementRatioOnParryDict;
        /// <summary>Strength factor of a fighter by level.</summary>
        public static float[] AiHpMaxRatios => Bootstrap.BalanceTables2.AiHpMaxRatios;
        /// <summary>Factor of the AI's chances by difficulty.</summary>
        public static float[] AiResisPluss => Bootstrap.BalanceTables2.AiResisPluss;
        public static float[] HeroEnergy => Bootstrap.BalanceTables2.HeroEnergy;
        public static float[] Params => Bootstrap.BalanceTables2.Params;
        public static float[] BoneParams => Bootstrap.BalanceTables2.BoneParams;
        public static float[] EquipSkillLvChcs => Bootstrap.BalanceTables2.EquipSkillLvChcs;
        public static int[] GiftProcess => Bootstrap.BalanceTables2.GiftProcess;
        public static int[] BoneDmgedLvs => Bootstrap.BalanceTables2.BoneDmgedLvs;
        public static int[] PotionDecompDefs => Bootstrap.BalanceTables2.PotionDecompDefs;
        public static IDictionary<BodyGift, SettingValue> BodyGiftDict => Bootstrap.BalanceTables2.BodyGiftDict;
        public static IDictionary<GameEvent, SettingValue[]> EvtDict => Bootstrap.BalanceTables2.EvtDict;
        public static IDictionary<BloodObj, Tuple<int[], int[], int[]>> BloodObjDict => Bootstrap.BalanceTables2.BloodObjDict;
        public static IDictionary<HeroBuff, SettingValue> HeroBuffDict => Bootstrap.BalanceTables2.HeroBuffDict;
        public static Tuple<HeroBuff, float>[] BadHeroBuffs => Bootstrap.BalanceTables2.BadHeroBuffs;
        public static Utils.ChcsObj<HeroBuff> GoodHeroBuffs => Bootstrap.BalanceTables2.GoodHeroBuffs;
        public static IDictionary<string, SkillData> SkillDataDict => Bootstrap.BalanceTables2.SkillDataDict;
        /// <summary>The player's equipment buffs in force, summed by attribute.</summary>
        public static Dictionary<Attr, float> EquipAttrDict => Bootstrap.BalanceTables2.EquipAttrDict;
        public static List<EquipPlus> EftEquips => Bootstrap.BalanceTables2.EftEquips;

        public static bool IsShowEaEnd { get => Bootstrap.BalanceTables2.IsShowEaEnd; set => Bootstrap.BalanceTables2.IsShowEaEnd = value; }
        public static bool IsShowHall2 { get => Bootstrap.BalanceTables2.IsShowHall2; set => Bootstrap.BalanceTables2.IsShowHall2 = value; }
        public static float BtlTime { get => Bootstrap.BalanceTables2.BtlTime; set => Bootstrap.BalanceTables2.BtlTime = value; }
        public static float FileStartTime { get => Bootstrap.BalanceTables2.FileStartTime; set => Bootstrap.BalanceTables2.FileStartTime = value; }
        public static int ComboCnt { get => Bootstrap.BalanceTables2.ComboCnt; set => Bootstrap.BalanceTables2.ComboCnt = value; }
        public static int MapLv { get => Bootstrap.BalanceTables2.MapLv; set => Bootstrap.BalanceTables2.MapLv = value; }
        public static int DiffLv { get => Bootstrap.BalanceTables2.DiffLv; set => Bootstrap.BalanceTables2.DiffLv = value; }
        public static int InputTyp { get => Bootstrap.BalanceTables2.InputTyp; set => Bootstrap.BalanceTables2.InputTyp = value; }
        public static int EquipDef { get => Bootstrap.BalanceTables2.EquipDef; set => Bootstrap.BalanceTables2.EquipDef = value; }
        public static int EquipDefMagic { get => Bootstrap.BalanceTables2.EquipDefMagic; set => Bootstrap.BalanceTables2.EquipDefMagic = value; }
        public static string NormalModeSaveDataStr { get => Bootstrap.BalanceTables2.NormalModeSaveDataStr; set => Bootstrap.BalanceTables2.NormalModeSaveDataStr = value; }
        public static FSharpOption<Element> TarChrBuff { get => Bootstrap.BalanceTables2.TarChrBuff; set => Bootstrap.BalanceTables2.TarChrBuff = value; }
        public static FSharpFunc<Unit, Unit> SetEquipAttrFunc { get => Bootstrap.BalanceTables2.SetEquipAttrFunc; set => Bootstrap.BalanceTables2.SetEquipAttrFunc = value; }
        // Test switches for the enemy's answers to attacks.
        public static bool MustIgnoreAtk { get => Bootstrap.BalanceTables2.MustIgnoreAtk; set => Bootstrap.BalanceTables2.MustIgnoreAtk = value; }
        public static bool MustRespondAtk { get => Bootstrap.BalanceTables2.MustRespondAtk; set => Bootstrap.BalanceTables2.MustRespondAtk = value; }
        public static bool MustDge { get => Bootstrap.BalanceTables2.MustDge; set => Bootstrap.BalanceTables2.MustDge = value; }
        public static bool MustPerfectParry { get => Bootstrap.BalanceTables2.MustPerfectParry; set => Bootstrap.BalanceTables2.MustPerfectParry = value; }
        public static bool MustRoll { get => Bootstrap.BalanceTables2.MustRoll; set => Bootstrap.BalanceTables2.MustRoll = value; }
        public static bool SpceAtk { get => Bootstrap.BalanceTables2.SpceAtk; set => Bootstrap.BalanceTables2.SpceAtk = value; }
        public static bool IgnoreResis { get => Bootstrap.BalanceTables2.IgnoreResis; set => Bootstrap.BalanceTables2.IgnoreResis = value; }

        /// <summary>
        /// The player's equipment effect on x, nothing for anyone else. Attributes that the
        /// callers multiply by come as a factor (1 + sum, or 1 - sum where the equipment text
        /// shows a reduction); the others come as the sum itself.
        /// </summary>
        public static float equipAttr(bool isPlayer, Attr x)
        {
            float v = isPlayer && EquipAttrDict.ContainsKey(x) ? EquipAttrDict[x] : 0f;
            switch (x)
            {
                case Attr.BuffTime:
                case Attr.AtkStability:
                    return 1f - v;
                case Attr.RollDis:
                case Attr.SlowTime:
                case Attr.BalRecover:
                case Attr.Element:
                case Attr.BuffValue:
                case Attr.ComboTime:
                case Attr.HpDmgRatio:
                case Attr.BalDmgRatio:
                case Attr.HpBalDmgRatio:
                case Attr.ExpGain:
                    return 1f + v;
                default:
                    return v;
            }
        }

        public static float bodyGiftFlt(BodyGift[] gifts, BodyGift x) =>
            gifts.Count(g => g == x) * BodyGiftDict[x].fltVal;

        public static int bodyGiftInt(BodyGift[] gifts, BodyGift x) =>
            gifts.Count(g => g == x) * BodyGiftDict[x].intVal;

        public static bool isGoldMan(string name) => name.StartsWith("gold", StringComparison.Ordinal);
        public static bool isBoss(string name) => BossChrs.Contains(name);
        public static bool isHide(string name) => HideChrDict.Any(x => x.Item2.Any(y => string.Equals(y.Item1, name)));
        /// <summary>Characters that can appear in any scene.</summary>
        internal static string[] FreeChrs => Bootstrap.BalanceTables2.FreeChrs;
        /// <summary>Free characters that appear only from difficulty 3.</summary>
        internal static string[] FreeChrs2 => Bootstrap.BalanceTables2.FreeChrs2;
        public static bool isFreeChr(string name) => FreeChrs.Contains(name);
        public static bool isFreeChr2(string name) => FreeChrs2.Contains(name);
        /// <summary>A scene's own characters from the first difficulty.</summary>
        public static bool isFixChr(string name) => FixChrDict[0].Values.Any(x => x.Contains(name));
        /// <summary>A scene's own characters that join from a later difficulty.</summary>
        public static bool isFixChr2(string name) => !isFixChr(name) && FixChrDict.Any(d => d.Values.Any(x => x.Contains(name)));

        /// <summary>
        /// The enemies of one map: the scene's own characters, one free character and, by chance,
        /// one hidden character, in random order. The final hall holds the goat alone, and at the
        /// last difficulty the demon, whose death ends the game.
        /// </summary>
        public static string[] enemyChr(int diff, string sceneName)
        {
            if (string.Equals(sceneName, Utils.LastElement(Scenes)))
            {
                return new string[] { diff == LastDiff ? "demon" : "goat" };
            }
            string[] free = FreeChrs.Where(x => diff >= 3 || !isFreeChr2(x)).ToArray();
            string[] fix = FixChrDict[diff].ContainsKey(sceneName) ? FixChrDict[diff][sceneName] : new string[0];
            Tuple<float, Tuple<string, float>[]> hide = HideChrDict[diff];
            string[] chrs = Utils.addFoot(Utils.rdmEle(free), fix);
            if (Utils.chc(hide.Item1))
            {
                chrs = Utils.addFoot(hide.Item2[Utils.WeightedIndex(hide.Item2.Select(x => x.Item2).ToArray())].Item1, chrs);
            }
            Utils.shuffle(chrs);
            return chrs;
        }

        public static int hall2Lv(int diff) => Math.Min(diff, 2);

        /// <summary>Box picture level by the number of things in it: 0 up to 2, 1 up to 4, else 2.</summary>
        public static int boxLv(int cnt) => cnt <= 2 ? 0 : (cnt <= 4 ? 1 : 2);

        /// <summary>Colour level of a tower stage, kept within the four level colours.</summary>
        public static int towerColLv(int stage) => Utils.clamp(0, 3, stage);

        /// <summary>Decay in percent that an expedition adds: 10 per map level from 10, on any map.</summary>
        public static int decompAdd(int lv, string mapName) => (lv + 1) * 10;

        public static int equipGoldConsume(int lv) => lv + 1;

        /// <summary>Damage factor of a combo: 10% more for each counted hit.</summary>
        public static float comboPower(int cnt) => 1f + cnt * 0.1f;

        /// <summary>Damage left after a defence value: 100 defence halves it.</summary>
        public static float dmgDef(float def) => 100f / (100f + def);

        /// <summary>Element damage factor: the player's magic defence through dmgDef.</summary>
        public static float elementDef(bool isPlayer) =>
            dmgDef(equipAttr(isPlayer, Attr.ElementDef) + (isPlayer ? EquipDefMagic : 0f));

        /// <summary>Buff build-up factor: half of the element defence applies.</summary>
        public static float buffDef(float eleDef) => (1f + eleDef) * 0.5f;

        /// <summary>Holy bonus of a fighter that has no decay.</summary>
        public static float holyDmg() => 0f;

        /// <summary>The demon steps in when farther than the middle of its step range.</summary>
        public static bool isDemonStepFwd(float dis) => dis > (DemonStepDisMin + DemonStepDisMax) * 0.5f;

        /// <summary>Bone press lost by a hit: its HP and balance damage together.</summary>
        public static int atkedBonePressAdd(float hpDmg, float balDmg) => (int)(hpDmg + balDmg);

        /// <summary>Bone press left after an attack: a twentieth of the maximum, never below 1.</summary>
        public static int atkeBonePress(int bonePress, float bonePressMax) =>
            Math.Max(1, bonePress - (int)(bonePressMax * 0.05f));

        // Every enemy grows alike with the level it is met at (MapLv) and with the difficulty.
        public static float aiHpMaxRatio(string name) => AiHpMaxRatios[MapLv];
        public static float aiBalMaxRatio(string name) => AiHpMaxRatios[MapLv];
        public static float aiHpDmgRaito(string name) => AiHpMaxRatios[MapLv];
        public static float aiBalDmgRaito(string name) => AiHpMaxRatios[MapLv];
        public static float aiHpEleDmgRatio(string name) => AiHpMaxRatios[MapLv];
        /// <summary>Bosses resist a hit one time in five while attacking; others never.</summary>
        public static float aiResisRatio(string name) => isBoss(name) ? 0.2f : 0f;
        public static float aiParryEftRatio() => AiResisPluss[DiffLv];
        public static float aiDgeChc(int diff) => AiResisPluss[diff];
        public static float aiGoodParryChc(int diff) => AiResisPluss[diff];
        public static float aiMagicChc(int diff) => AiResisPluss[diff];
    }

    /// <summary>Base values of the fighters' attributes.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class AttrDfn
    {
        // Not implied by the code; plainest values the callers accept.
        public const float WalkFwdSpd = 1.2f;
        public const float WalkBwdSpd = 1f;
        public const float SlowTime = 0.5f;
        public const float ComboTime = 1.5f;
        public const float BalRecover = 10f;
    }

    /// <summary>Steps of the battle flow (BtlFlow.Step), starting from exploration.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class StepIdx
    {
        public const int Exploration = 0;
        public const int InFight = 1;
        public const int ChgBody = 2;
        public const int Other0 = 3;
        public const int InOssuary = 4;
    }

    /// <summary>Game modes (SaveData.GameMode): 0 the story, 1 the challenge tower.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class GameModeTyp
    {
        public const int StoreStory = 0;
    }
}
