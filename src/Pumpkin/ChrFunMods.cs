/*
 * Holds function slots and data tables for combat and characters, plus helpers that turn raw
 * character rows and body gifts into game values. The storage for each slot and table is in
 * Bootstrap.CombatTables. Each slot property reads and writes the same CombatTables field, so an
 * assignment made anywhere replaces the behaviour for every caller. Character rows go through
 * chrBaseKeyValue, which scales the integer stats against 0 to 99 and maps them onto per-attribute
 * ranges from ChrValueDict. It then packs them with parsed weapon and element text into a ChrBase.
 * Body gifts are ranked by their enum number into ExtraMat bands, and rdmBodyGifts draws a random
 * set from the shared gift array.
 */
namespace Pumpkin
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// This static class is marked as an F# module. Each property below is a function-valued slot
    /// of F# type FSharpFunc. Each nested class is a function object with the matching signature,
    /// and its Invoke does no work.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FSharpFunc
    {
        [Serializable]
        internal sealed class ShowLoopFxFunc : FSharpFunc<Tuple<string, UnityEngine.Transform, bool>, UnityEngine.GameObject>
        {
            [DebuggerNonUserCode]
            internal ShowLoopFxFunc()
            {
            }

            /// <summary>
            /// Returns null whatever the name, transform and flag are, so a caller gets no
            /// GameObject from this object.
            /// </summary>
            public override UnityEngine.GameObject Invoke(Tuple<string, UnityEngine.Transform, bool> arg)
            {
                return null;
            }
        }

        /// <summary>
        /// The getter and setter go straight to Bootstrap.CombatTables.showLoopFx and nothing is
        /// cached here. A value assigned through this property or directly on CombatTables is
        /// therefore seen by both at once.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Tuple<string, UnityEngine.Transform, bool>, UnityEngine.GameObject> showLoopFx
        {
            get => Bootstrap.CombatTables.showLoopFx;
            set => Bootstrap.CombatTables.showLoopFx = value;
        }

        [Serializable]
        internal sealed class ShowDmgedPartFunc : FSharpFunc<Tuple<int, int>, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal ShowDmgedPartFunc()
            {
            }

            /// <summary>
            /// Returns null, which is how compiled F# code carries the unit value, so calling this
            /// object only returns.
            /// </summary>
            public override Unit Invoke(Tuple<int, int> tupledArg)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Tuple<int, int>, Microsoft.FSharp.Core.Unit> showDmgedPart
        {
            get => Bootstrap.CombatTables.showDmgedPart;
            set => Bootstrap.CombatTables.showDmgedPart = value;
        }

        [Serializable]
        internal sealed class EndCamDarkFunc : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal EndCamDarkFunc()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> endCamDark
        {
            get => Bootstrap.CombatTables.endCamDark;
            set => Bootstrap.CombatTables.endCamDark = value;
        }

        [Serializable]
        internal sealed class RefreshSelChrsFunc : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal RefreshSelChrsFunc()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> rfshSelChrs
        {
            get => Bootstrap.CombatTables.rfshSelChrs;
            set => Bootstrap.CombatTables.rfshSelChrs = value;
        }

        [Serializable]
        internal sealed class BigBoneBreakFunc : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal BigBoneBreakFunc()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> bigBoneBreak
        {
            get => Bootstrap.CombatTables.bigBoneBreak;
            set => Bootstrap.CombatTables.bigBoneBreak = value;
        }

        [Serializable]
        internal sealed class StopBottomMenuUiFunc : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal StopBottomMenuUiFunc()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> stopBottomMenuUi
        {
            get => Bootstrap.CombatTables.stopBottomMenuUi;
            set => Bootstrap.CombatTables.stopBottomMenuUi = value;
        }

        [Serializable]
        internal sealed class RefreshBottomMenuImgUiFunc : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal RefreshBottomMenuImgUiFunc()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> rfshBottomMenuImgUi
        {
            get => Bootstrap.CombatTables.rfshBottomMenuImgUi;
            set => Bootstrap.CombatTables.rfshBottomMenuImgUi = value;
        }

        [Serializable]
        internal sealed class RunSelChrsUiFunc : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal RunSelChrsUiFunc()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> runSelChrsUi
        {
            get => Bootstrap.CombatTables.runSelChrsUi;
            set => Bootstrap.CombatTables.runSelChrsUi = value;
        }

        [Serializable]
        internal sealed class ReduceBoneInjCntFunc : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal ReduceBoneInjCntFunc()
            {
            }

            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> ReduceBoneInjCnt
        {
            get => Bootstrap.CombatTables.ReduceBoneInjCnt;
            set => Bootstrap.CombatTables.ReduceBoneInjCnt = value;
        }

        [Serializable]
        internal sealed class ReduceEleCntFunc : FSharpFunc<Element, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal ReduceEleCntFunc()
            {
            }

            public override Unit Invoke(Element ele)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Element, Microsoft.FSharp.Core.Unit> ReduceEleCnt
        {
            get => Bootstrap.CombatTables.ReduceEleCnt;
            set => Bootstrap.CombatTables.ReduceEleCnt = value;
        }

        [Serializable]
        internal sealed class ToCrazyFunc : FSharpFunc<bool, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal ToCrazyFunc()
            {
            }

            public override Unit Invoke(bool x)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<bool, Microsoft.FSharp.Core.Unit> toCrazy
        {
            get => Bootstrap.CombatTables.toCrazy;
            set => Bootstrap.CombatTables.toCrazy = value;
        }

        [Serializable]
        internal sealed class SetAiAndInputFunc : FSharpFunc<bool, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal SetAiAndInputFunc()
            {
            }

            public override Unit Invoke(bool x)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<bool, Microsoft.FSharp.Core.Unit> setAiAndInput
        {
            get => Bootstrap.CombatTables.setAiAndInput;
            set => Bootstrap.CombatTables.setAiAndInput = value;
        }

        [Serializable]
        internal sealed class RunElementTutFunc : FSharpFunc<Element, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal RunElementTutFunc()
            {
            }

            public override Unit Invoke(Element x)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Element, Microsoft.FSharp.Core.Unit> runElementTut
        {
            get => Bootstrap.CombatTables.runElementTut;
            set => Bootstrap.CombatTables.runElementTut = value;
        }

        [Serializable]
        internal sealed class RunOtherTutFunc : FSharpFunc<OtherTutTyp, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal RunOtherTutFunc()
            {
            }

            public override Unit Invoke(OtherTutTyp x)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<OtherTutTyp, Microsoft.FSharp.Core.Unit> runOtherTut
        {
            get => Bootstrap.CombatTables.runOtherTut;
            set => Bootstrap.CombatTables.runOtherTut = value;
        }

        [Serializable]
        internal sealed class IsCaveRoomFunc : FSharpFunc<Microsoft.FSharp.Core.Unit, bool>
        {
            [DebuggerNonUserCode]
            internal IsCaveRoomFunc()
            {
            }

            /// <summary>
            /// Answers false for any input.
            /// </summary>
            public override bool Invoke(Unit unitVar0)
            {
                return false;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Microsoft.FSharp.Core.Unit, bool> isCaveRoom
        {
            get => Bootstrap.CombatTables.isCaveRoom;
            set => Bootstrap.CombatTables.isCaveRoom = value;
        }

        [Serializable]
        internal sealed class HolyAtkFunc : FSharpFunc<UnityEngine.Vector3, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal HolyAtkFunc()
            {
            }

            public override Unit Invoke(Vector3 x)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<UnityEngine.Vector3, Microsoft.FSharp.Core.Unit> holyAtk
        {
            get => Bootstrap.CombatTables.holyAtk;
            set => Bootstrap.CombatTables.holyAtk = value;
        }

        [Serializable]
        internal sealed class OpenDecompUiFunc : FSharpFunc<Tuple<int, int>, Microsoft.FSharp.Core.Unit>
        {
            [DebuggerNonUserCode]
            internal OpenDecompUiFunc()
            {
            }

            public override Unit Invoke(Tuple<int, int> tupledArg)
            {
                return null;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Tuple<int, int>, Microsoft.FSharp.Core.Unit> openDecompUi
        {
            get => Bootstrap.CombatTables.openDecompUi;
            set => Bootstrap.CombatTables.openDecompUi = value;
        }
    }

    /// <summary>
    /// Character tables and the helpers that build or look up ChrBase values. Here the range
    /// dictionaries can only be read, while ChrBaseDict and ChrAiDict can also be replaced.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ChrDataMod
    {
        /// <summary>
        /// Holds attribute ranges keyed by Attr as (low, high) pairs. LerpChrValueFunc and lerpAttr
        /// read both ends on every lookup, so each attribute passed to them must be present here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static IDictionary<Attr, Tuple<float, float>> ChrValueDict
        {
            get => Bootstrap.CombatTables.ChrValueDict;
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static IDictionary<Attr, Tuple<float, float>> EquipValueDict
        {
            get => Bootstrap.CombatTables.EquipValueDict;
        }

        [Serializable]
        internal sealed class ToRangePairFunc : FSharpFunc<Tuple<Attr, float, float>, Tuple<Attr, Tuple<float, float>>>
        {
            [DebuggerNonUserCode]
            internal ToRangePairFunc()
            {
            }

            /// <summary>
            /// Splits a flat (attr, min, max) triple into (attr, (min, max)), the key and value
            /// shape of a range dictionary keyed by attribute.
            /// </summary>
            public override Tuple<Attr, Tuple<float, float>> Invoke(Tuple<Attr, float, float> tupledArg)
            {
                Attr attr = tupledArg.Item1;

                float min = tupledArg.Item2;

                float max = tupledArg.Item3;

                return new Tuple<Attr, Tuple<float, float>>(attr, new Tuple<float, float>(min, max));
            }
        }

        [Serializable]
        internal sealed class MakeRangeDiffFunc : FSharpFunc<KeyValuePair<Attr, Tuple<float, float>>, Tuple<Attr, Tuple<float, float>>>
        {
            [DebuggerNonUserCode]
            internal MakeRangeDiffFunc()
            {
            }

            public override Tuple<Attr, Tuple<float, float>> Invoke(
                KeyValuePair<Attr, Tuple<float, float>> x)
            {
                // Keeps the key and shifts the range so it starts at zero and ends at its width.
                // For example, an attribute with range (5, 12) becomes (0, 7). A range written
                // high end first gives a negative width.
                return new Tuple<Attr, Tuple<float, float>>(x.Key, new Tuple<float, float>(0f,
                    x.Value.Item2 - x.Value.Item1));
            }
        }

        [Serializable]
        internal sealed class NormalizeChrValueFunc : FSharpFunc<Tuple<Attr, int>, Tuple<Attr, float>>
        {
            [DebuggerNonUserCode]
            internal NormalizeChrValueFunc()
            {
            }

            public override Tuple<Attr, float> Invoke(Tuple<Attr, int> tupledArg)
            {
                Attr attr = tupledArg.Item1;

                int value = tupledArg.Item2;

                // The raw integer and the fixed span 0 to 99 go to Utils.inverseLerpPlus. The
                // resulting rate is therefore measured against that span, not against any limit
                // for a single attribute.
                return new Tuple<Attr, float>(attr, Utils.inverseLerpPlus(0f, 99f, value));
            }
        }

        [Serializable]
        internal sealed class LerpChrValueFunc : FSharpFunc<Tuple<Attr, float>, Tuple<Attr, float>>
        {
            [DebuggerNonUserCode]
            internal LerpChrValueFunc()
            {
            }

            public override Tuple<Attr, float> Invoke(Tuple<Attr, float> tupledArg)
            {
                Attr attr = tupledArg.Item1;

                float rate = tupledArg.Item2;

                // Reads the attribute's (low, high) pair from ChrValueDict and passes both ends,
                // with the rate, to Utils.lerpPlus.
                return new Tuple<Attr, float>(attr,
                    Utils.lerpPlus(ChrValueDict[attr].Item1, ChrValueDict[attr].Item2, rate));
            }
        }

        /// <summary>
        /// The value at rate of the attribute's range in ChrValueDict, as LerpChrValueFunc gives it.
        /// </summary>
        public static float lerpAttr(Attr attr, float rate)
        {
            return Utils.lerpPlus(ChrValueDict[attr].Item1, ChrValueDict[attr].Item2, rate);
        }

        /// <summary>
        /// Builds one named ChrBase from a table row and returns the name unchanged as the key, so
        /// callers can gather the pairs into a dictionary such as ChrBaseDict. The integer stats
        /// take two passes, scaling and then range mapping. The weapon and element fields are
        /// parsed from text.
        /// </summary>
        public static Tuple<string, ChrBase> chrBaseKeyValue(string name, Tuple<Attr, int>[] datas, int exp, string ele,
            string stepName, string rWp, string lWp, float minDis, int armorTyp, string rWpTyp, string lWpTyp)
        {
            // First pass: NormalizeChrValueFunc turns each (attr, int) into (attr, rate).
            Tuple<Attr, float>[] attrDatas =
                Utils.op_BarGreaterGreater<Tuple<Attr, int>, Tuple<Attr, float>>(datas, new NormalizeChrValueFunc());

            // rWp must hold at least two comma-separated integers, and only the first two parts
            // are read. Both "3,7" and "3,7,9" give (3, 7).
            string[] strs = rWp.Split(',');

            Tuple<int, int> rWpValue = Tuple.Create(LanguagePrimitives.ParseInt32(strs[0]),
                LanguagePrimitives.ParseInt32(strs[1]));

            FSharpOption<Tuple<int, int>> lWpValue = null;
            // An empty lWp leaves lWpValue as null, the compiled form of F# None. Any other text
            // is parsed the same way as rWp and wrapped in Some.
            if (!string.Equals(lWp, string.Empty))
            {
                string[] lStrs = lWp.Split(',');
                lWpValue = FSharpOption<Tuple<int, int>>.Some(Tuple.Create(
                    LanguagePrimitives.ParseInt32(lStrs[0]),
                    LanguagePrimitives.ParseInt32(lStrs[1])));
            }

            // The element follows the same rule, where empty text means None. Otherwise the text
            // goes through Utils.fstUp before the enum is looked up by name.
            FSharpOption<Element> element = string.Equals(ele, string.Empty)
                ? null
                : FSharpOption<Element>.Some(Utils.enumByStr<Element>(Utils.fstUp(ele)));

            // Second pass: each rate is mapped onto that attribute's ChrValueDict range, so every
            // Attr in datas needs an entry there.
            Tuple<Attr, float>[] attrValues =
                Utils.op_BarGreaterGreater<Tuple<Attr, float>, Tuple<Attr, float>>(attrDatas, new LerpChrValueFunc());

            // The pairs become a dictionary. Its entries are then copied into a new
            // Dictionary<Attr, float> for the constructor, so each ChrBase gets its own instance.
            IDictionary<Attr, float> attrDict =
                ExtraTopLevelOperators.CreateDictionary((IEnumerable<Tuple<Attr, float>>) attrValues);

            // Both weapon-type strings go through Utils.fstUp and enumByStr. lWpTyp is converted
            // even when lWp was empty and the left weapon value is None.
            ChrBase chrBase = new ChrBase(exp, stepName, rWpValue, lWpValue, minDis, element,
                new Dictionary<Attr, float>(attrDict), armorTyp, Utils.enumByStr<WeaponType>(Utils.fstUp(rWpTyp)),
                Utils.enumByStr<WeaponType>(Utils.fstUp(lWpTyp)));

            return new Tuple<string, ChrBase>(name, chrBase);
        }

        /// <summary>
        /// Maps each name to its ChrBase and is stored on Bootstrap.CombatTables. chrBase reads
        /// through this property, and assigning it swaps the table for every reader.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static IDictionary<string, ChrBase> ChrBaseDict
        {
            get => Bootstrap.CombatTables.ChrBaseDict;
            set => Bootstrap.CombatTables.ChrBaseDict = value;
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        internal static IDictionary<string, ChrAiSettings> ChrAiDict
        {
            get => Bootstrap.CombatTables.ChrAiDict;
            set => Bootstrap.CombatTables.ChrAiDict = value;
        }

        public static ChrBase chrBase(string name)
        {
            // A name missing from the table falls back to the "knightA0" entry, so that key must
            // exist for unknown names to resolve. chrAi applies the same fallback to ChrAiDict.
            return ChrBaseDict.ContainsKey(name) ? ChrBaseDict[name] : ChrBaseDict[key: "knightA0"];
        }

        public static ChrAiSettings chrAi(string name)
        {
            return ChrAiDict.ContainsKey(name) ? ChrAiDict[name] : ChrAiDict[key: "knightA0"];
        }
    }

    /// <summary>
    /// Body gift tables, a ranking that maps each gift's enum number to an extra-material band, and
    /// random gift selection.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class BodyGiftMod
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static BodyGift[] BodyGifts
        {
            get => Bootstrap.CombatTables.BodyGifts;
        }

        /// <summary>
        /// Checks the gift's number from the top band down, so the first threshold it reaches
        /// decides the material.
        /// </summary>
        public static ExtraMat extraMat(BodyGift x)
        {
            int level = Utils.enumInt(x);

            // The bands are: 60 and up gives Crystal, 50 to 59 Skull, 40 to 49 Heart, 30 to 39
            // Herb, 20 to 29 BoneDust and below 20 Blood. For example, 45 fails the 60 and 50
            // checks and returns Heart. Skull is the only band not wrapped as a resource.
            if (level >= 60)
                return ExtraMat.NewRsc(BaseRsc.Crystal);

            if (level >= 50)
                return ExtraMat.Skull;

            if (level >= 40)
                return ExtraMat.NewRsc(BaseRsc.Heart);

            if (level >= 30)
                return ExtraMat.NewRsc(BaseRsc.Herb);

            return level >= 20 ? ExtraMat.NewRsc(BaseRsc.BoneDust) : ExtraMat.NewRsc(BaseRsc.Blood);
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static ExtraMat[] ExtraMats
        {
            get => Bootstrap.CombatTables.ExtraMats;
        }

        [Serializable]
        internal sealed class IsFilterableGiftFunc : FSharpFunc<BodyGift, bool>
        {
            [DebuggerNonUserCode]
            internal IsFilterableGiftFunc()
            {
            }

            public override bool Invoke(BodyGift x)
            {
                int level = (int) x;

                // Accepts 20 to 49, and 60 and up. Against the numbers extraMat tests, the
                // rejected ranges are the ones it sends to Blood and Skull: 55 gives false and 65
                // gives true.
                return (level >= 20 && level < 50) || level >= 60;
            }
        }

        /// <summary>
        /// Wraps a BaseRsc as the Rsc case of ExtraMat, the form extraMat returns for every band
        /// except Skull.
        /// </summary>
        [Serializable]
        internal sealed class ToExtraMatFunc : FSharpFunc<BaseRsc, ExtraMat>
        {
            [DebuggerNonUserCode]
            internal ToExtraMatFunc()
            {
            }

            public override ExtraMat Invoke(BaseRsc arg0)
            {
                return ExtraMat.NewRsc(arg0);
            }
        }

        /// <summary>
        /// Maps each material to its gifts and is stored on Bootstrap.CombatTables.
        /// GiftsForExtraMatFunc builds pairs of this same (material, gifts) shape.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static IDictionary<ExtraMat, BodyGift[]> ExtraMatGiftDict
        {
            get => Bootstrap.CombatTables.ExtraMatGiftDict;
        }

        /// <summary>
        /// A predicate that holds one target material, set once by the constructor and compared
        /// against each gift it is given.
        /// </summary>
        [Serializable]
        internal sealed class MatchesExtraMatFunc : FSharpFunc<BodyGift, bool>
        {
            public ExtraMat TargetMat;

            [DebuggerNonUserCode]
            internal MatchesExtraMatFunc(ExtraMat targetMat)
            {
                this.TargetMat = targetMat;
            }

            public override bool Invoke(BodyGift y)
            {
                // Compares the two materials with the F# generic equality comparer rather than by
                // reference.
                return extraMat(y).Equals(TargetMat, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        /// <summary>
        /// Maps one material to itself paired with the gifts whose extraMat matches it.
        /// </summary>
        [Serializable]
        internal sealed class GiftsForExtraMatFunc : FSharpFunc<ExtraMat, Tuple<ExtraMat, BodyGift[]>>
        {
            [DebuggerNonUserCode]
            internal GiftsForExtraMatFunc()
            {
            }

            public override Tuple<ExtraMat, BodyGift[]> Invoke(ExtraMat x)
            {
                BodyGift[] gifts = BodyGifts;

                // Filters the full BodyGifts array with a predicate built for this material, so
                // each call scans every gift.
                return new Tuple<ExtraMat, BodyGift[]>(x,
                    Utils.filter<BodyGift>().Invoke(new MatchesExtraMatFunc(x)).Invoke(gifts));
            }
        }

        /// <summary>
        /// A shared gift array that rdmBodyGifts reorders and reads. IsNotAutoGiftFunc is the test
        /// that excludes Crystal_Auto and Crystal_AutoSuper.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static BodyGift[] BodyGiftsNoAuto
        {
            get => Bootstrap.CombatTables.BodyGiftsNoAuto;
        }

        [Serializable]
        internal sealed class IsNotAutoGiftFunc : FSharpFunc<BodyGift, bool>
        {
            [DebuggerNonUserCode]
            internal IsNotAutoGiftFunc()
            {
            }

            public override bool Invoke(BodyGift x)
            {
                // Rejects only the two auto crystal gifts, and every other BodyGift passes.
                return x != BodyGift.Crystal_Auto && x != BodyGift.Crystal_AutoSuper;
            }
        }

        [Serializable]
        internal sealed class GiftAtIndexFunc : FSharpFunc<int, BodyGift>
        {
            /// <summary>
            /// Holds the array reference, not a copy, so a reordering of that array after
            /// construction shows up in later lookups.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public BodyGift[] array;

            [DebuggerNonUserCode]
            internal GiftAtIndexFunc(BodyGift[] array)
            {
                this.array = array;
            }

            public override BodyGift Invoke(int index)
            {
                // ArrayModule.Get throws for an index outside the array, so the indices fed in
                // must stay below the array's length.
                return ArrayModule.Get(array, index);
            }
        }

        /// <summary>
        /// The argument-count attribute marks this as a curried F# function that takes name and
        /// then cnt.
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
            1,
            1
        })]
        public static BodyGift[] rdmBodyGifts(string name, int cnt)
        {
            // Utils.shuffle is given the shared BodyGiftsNoAuto array and its return value is
            // dropped. Any new order seen by the indexing below is therefore one made on that
            // shared array, which every later caller also sees.
            Utils.shuffle(BodyGiftsNoAuto);

            // giftRange is built from cnt and from lookups into the same array, so asking for more
            // gifts than the array holds fails in ArrayModule.Get.
            BodyGift[] giftRange = Utils.op_DotDotGreater<BodyGift>(cnt, new GiftAtIndexFunc(BodyGiftsNoAuto));

            // The length check stops the writes below from running on an empty result, which has
            // neither an index 0 nor a random slot.
            if (giftRange.Length > 0)
            {
                // "mummy" always gets Crystal_AutoSuper in the first slot, and "prisonerKnight"
                // always gets Crystal_Auto in a random slot. Any other name gets Crystal_Auto in a
                // random slot only when Utils.chc(0.1f) passes. Each case replaces a gift rather
                // than adding one, so giftRange keeps its length.
                if (string.Equals(name, "mummy"))
                    giftRange[0] = BodyGift.Crystal_AutoSuper;
                else if (string.Equals(name, "prisonerKnight"))
                    giftRange[Utils.rdmInt(0, giftRange.Length)] = BodyGift.Crystal_Auto;
                else if (Utils.chc(0.1f))
                    giftRange[Utils.rdmInt(0, giftRange.Length)] = BodyGift.Crystal_Auto;
            }

            return giftRange;
        }
    }
}
