/*
 * Holds AI tuning values and a set of F# closure classes that filter, score and package a
 * character's attacks, and that choose and carry out its reaction to an incoming attack. Attacks
 * are keyed by a pair of attack name and optional skill tag, and most filters compare those keys
 * or read AtkPlus fields such as crystalValue, disMinValue and disMaxValue. Chosen attacks become
 * five-field entries (key, min distance, max distance, a random value in 0.3..0.8, a counter from
 * AI.Params[13]) that are appended to an AiObj's AtkResultList. DecideAtkAnswer rolls ignore,
 * dodge and parry chances against the target's pending check times and stores a timed answer in
 * s.atkAnswer. ApplyAtkAnswer later runs that answer once its start time has passed and then
 * clears it.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Pumpkin;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Bootstrap
{
    /// <summary>
    /// Static state is built once in the static constructor below; Params, Rot180 and the two
    /// settings objects are readonly references, while AtkFlag and SkillCounter stay writable.
    /// </summary>
    static class AiTables
    {
        internal static bool AtkFlag;
        /// <summary>
        /// Fifteen tuning numbers, read by index; the closures below index AI.Params at 0, 7, 8,
        /// 10, 11, 12, 13 and 14.
        /// </summary>
        internal static readonly float[] Params;
        /// <summary>
        /// A rotation of 180 degrees about the Y axis, built once so it is not recomputed per use.
        /// </summary>
        internal static readonly Quaternion Rot180;
        internal static readonly ChrAiSettings DefChrAi;
        internal static readonly ChrAiSettings AtkChrAi;
        /// <summary>
        /// Both temp lists hold entries in the same five-field shape that is added to
        /// AtkResultList.
        /// </summary>
        internal static readonly List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>> TempAtks0;
        internal static readonly List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>> TempAtks1;
        /// <summary>
        /// Not set in the static constructor, so it starts at the default 0.
        /// </summary>
        internal static int SkillCounter;
        static AiTables()
        {
            // Starts true; any later change is made by code outside this class.
            AtkFlag = true;
            Params = new float[15] { 0.2f, 0.8f, 1.2f, 0.45f, -0.1f, 0.5f, 0.7f, 0.45f, 0.1f, 0.3f, 0.25f, 0.01f, 0.1f, 2.1f, 0.1f };
            Rot180 = Quaternion.Euler(0f, 180f, 0f);
            DefChrAi = new ChrAiSettings(0.3f, 1f, 0.45f, 0f, 0f, 5, 6f);
            AtkChrAi = new ChrAiSettings(0.5f, 1f, 0.25f, -1f, 0.3f, 15, 5f);
            TempAtks0 = new List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>();
            TempAtks1 = new List<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>();
        }
        [global::System.Serializable]
        internal sealed class NotTenacious : FSharpFunc<AtkPlus, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NotTenacious()
            {
            }

            /// <summary>
            /// Returns true for every attack whose skill tag is not the fixed tag string, including
            /// attacks with no tag at all (None).
            /// </summary>
            public override bool Invoke(AtkPlus x)
            {
                FSharpOption<string> item = x.nameTuple.Item2;
                FSharpOption<string> x2 = FSharpOption<string>.Some("坚韧");
                // Structural F# equality, so None compares unequal to Some and two Some values
                // match only when their strings match.
                return !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(item, x2);
            }
        }
        /// <summary>
        /// Captures a character name so AI.maxDis can be used as a one-argument projection over
        /// attacks.
        /// </summary>
        [global::System.Serializable]
        internal sealed class MaxDisProjection : FSharpFunc<AtkPlus, float>
        {
            public string name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MaxDisProjection(string name)
            {
                this.name = name;
            }

            public override float Invoke(AtkPlus x)
            {
                return AI.maxDis(name, x);
            }
        }
        /// <summary>
        /// Marks distances strictly below 10; a distance of exactly 10 fails.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ShortRangeTest : FSharpFunc<float, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ShortRangeTest()
            {
            }

            public override bool Invoke(float x)
            {
                return x < 10f;
            }
        }
        /// <summary>
        /// An attack passes if it carries any skill tag, whatever its crystalValue. Without a tag it needs a
        /// crystalValue of at least 1.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IsFreeOrHarmful : FSharpFunc<AtkPlus, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsFreeOrHarmful()
            {
            }

            public override bool Invoke(AtkPlus x)
            {
                // A tagged attack returns here before crystalValue is read, so a tagged attack
                // with crystalValue 0 still passes.
                if (FSharpOption<string>.get_IsSome(x.nameTuple.Item2))
                {
                    return true;
                }
                return x.crystalValue > 0;
            }
        }
        /// <summary>
        /// Pairs an attack's key with two fresh mutable cells: a count starting at
        /// DistanceLimits.AiMaxSkillCnt and a float starting at 0. Each call makes new cells, so
        /// entries never share counters.
        /// </summary>
        [global::System.Serializable]
        internal sealed class MakeAtkEntry : FSharpFunc<AtkPlus, Tuple<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MakeAtkEntry()
            {
            }

            public override Tuple<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>> Invoke(AtkPlus x)
            {
                return new Tuple<Tuple<string, FSharpOption<string>>, Tuple<FSharpRef<int>, FSharpRef<float>>>(x.nameTuple, new Tuple<FSharpRef<int>, FSharpRef<float>>(Operators.Ref(DistanceLimits.AiMaxSkillCnt), Operators.Ref(0f)));
            }
        }
        /// <summary>
        /// The complement of the crystalValue test in IsFreeOrHarmful, without its skill-tag exemption.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IsLowPriority : FSharpFunc<AtkPlus, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsLowPriority()
            {
            }

            public override bool Invoke(AtkPlus x)
            {
                // An attack with crystalValue 0 or below counts as low priority; 1 or more does
                // not.
                return x.crystalValue < 1;
            }
        }
        [global::System.Serializable]
        internal sealed class HasZeroSpeedTag : FSharpFunc<AtkPlus, bool>
        {
            public Character self;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HasZeroSpeedTag(Character self)
            {
                this.self = self;
            }

            /// <summary>
            /// True only when all three hold: self has a speed entry for this attack name, that
            /// entry's tag equals Spd 0, and the attack is not a stab. A missing entry returns
            /// false before the tag is compared.
            /// </summary>
            public override bool Invoke(AtkPlus x)
            {
                bool notStab = !AniEvtMod.isStab(x.nameTuple.Item1);
                // Looks up the table by self.name before checking the attack, so the character's
                // name must be a key of AtkTagSpdDict.
                IDictionary<string, Tuple<AtkTag, float, float>> atkTagSpd = AtkPlusMod.AtkTagSpdDict[self.name];
                if (!atkTagSpd.ContainsKey(x.nameTuple.Item1))
                {
                    return false;
                }
                Tuple<AtkTag, float, float> tuple = atkTagSpd[x.nameTuple.Item1];
                // Compares with object.Equals against a freshly built Spd 0 tag, which relies on
                // the tag type's structural equality rather than reference identity.
                if (!object.Equals(new Tuple<AtkTag, float, float>(tuple.Item1, tuple.Item2, tuple.Item3).Item1, AtkTag.NewSpd(0)))
                {
                    return false;
                }
                if (notStab)
                {
                    return true;
                }
                return false;
            }
        }
        [global::System.Serializable]
        internal sealed class IsStab : FSharpFunc<AtkPlus, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsStab()
            {
            }

            public override bool Invoke(AtkPlus x)
            {
                return AniEvtMod.isStab(x.nameTuple.Item1);
            }
        }
        [global::System.Serializable]
        internal sealed class AtkChance : FSharpFunc<AtkPlus, float>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AtkChance()
            {
            }

            public override float Invoke(AtkPlus x)
            {
                return AI.atkChc(x);
            }
        }
        /// <summary>
        /// Drops the int from a (key, int) pair and keeps the key.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TakeKey : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, int>, Tuple<string, FSharpOption<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TakeKey()
            {
            }

            public override Tuple<string, FSharpOption<string>> Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg)
            {
                return tupledArg.Item1;
            }
        }
        [global::System.Serializable]
        internal sealed class MatchesKey : FSharpFunc<AtkPlus, bool>
        {
            public Tuple<string, FSharpOption<string>> name;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MatchesKey(Tuple<string, FSharpOption<string>> name)
            {
                this.name = name;
            }

            /// <summary>
            /// Two keys match when the names are equal by ordinal string comparison and the skill
            /// options are equal by F# generic equality, where None matches only None.
            /// </summary>
            public override bool Invoke(AtkPlus x)
            {
                Tuple<string, FSharpOption<string>> key = x.nameTuple;
                var genericEqualityComparer = LanguagePrimitives.GenericEqualityComparer;
                if (String.Equals(key.Item1, name.Item1))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(genericEqualityComparer, key.Item2, name.Item2);
                }
                return false;
            }
        }
        /// <summary>
        /// ArrayModule.Find throws KeyNotFoundException when no attack in Ai.AtkList has this key, so
        /// callers must pass keys taken from that array.
        /// </summary>
        [global::System.Serializable]
        internal sealed class FindAtkByName : FSharpFunc<Tuple<string, FSharpOption<string>>, AtkPlus>
        {
            public AiObj Ai;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FindAtkByName(AiObj ai)
            {
                this.Ai = ai;
            }

            public override AtkPlus Invoke(Tuple<string, FSharpOption<string>> name)
            {
                return ArrayModule.Find(new MatchesKey(name), Ai.AtkList);
            }
        }
        /// <summary>
        /// Each call appends the attack at the shared cursor realIdx and then moves the cursor.
        /// Because realIdx is a ref cell held by the caller, repeated calls walk through atks in
        /// order across invocations.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AddAtkAndAdvance : FSharpFunc<int, Unit>
        {
            public AiObj s;
            public Character self;
            public AtkPlus[] atks;
            public FSharpRef<int> realIdx;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AddAtkAndAdvance(AiObj s, Character self, AtkPlus[] atks, FSharpRef<int> realIdx)
            {
                this.s = s;
                this.self = self;
                this.atks = atks;
                this.realIdx = realIdx;
            }

            public override Unit Invoke(int index)
            {
                // Reads the cursor before moving it, so the attack added is the one the previous
                // call pointed to.
                AtkPlus atkPlus = atks[realIdx.contents];
                // Entry layout: key, min distance (disMinValue), max distance, a random value in 0.3..0.8,
                // and a counter from Params[13]. BuildAtkEntry and ChooseAndQueueAtk build the
                // same shape and must stay in step.
                s.AtkResultList.Add(new Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>(atkPlus.nameTuple, atkPlus.disMinValue, AI.maxDis(self.name, atkPlus), Utils.rdm(0.3f, 0.8f), Operators.Ref((int)AI.Params[13])));
                // Cursor movement, with AtkCnt 3: 0 goes to 1, 1 goes to 2, 2 goes to 3 if the
                // inspire roll succeeds or back to 0, and 3 always returns to 0. Index AtkCnt is
                // reached only through that roll.
                if (realIdx.contents == DistanceLimits.AtkCnt)
                {
                    realIdx.contents = 0;
                    return null;
                }
                if (realIdx.contents == DistanceLimits.AtkCnt - 1)
                {
                    // The inspire chance is the character's InspireChc attribute plus the
                    // equipment bonus for the same attribute, e.g. 0.1 plus 0.05 gives a 0.15
                    // chance of the extra step.
                    if (Utils.chc(self.attr(Attr.InspireChc) + DistanceLimits.equipAttr(true, Attr.InspireChc)))
                    {
                        realIdx.contents = DistanceLimits.AtkCnt;
                    }
                    else
                    {
                        realIdx.contents = 0;
                    }
                    return null;
                }
                realIdx.contents++;
                return null;
            }
        }
        [global::System.Serializable]
        internal sealed class IsOffCooldown : FSharpFunc<AtkPlus, bool>
        {
            public AiObj s;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsOffCooldown(AiObj s)
            {
                this.s = s;
            }

            /// <summary>
            /// Attacks with no cooldown entry are always ready; otherwise the stored time must be
            /// strictly earlier than Time.time, so an attack whose time equals the current time is
            /// still blocked.
            /// </summary>
            public override bool Invoke(AtkPlus x)
            {
                if (s.AtkCooldownMap.ContainsKey(x.nameTuple))
                {
                    return Time.time > s.AtkCooldownMap[x.nameTuple].Item2.Value;
                }
                return true;
            }
        }
        /// <summary>
        /// Attacks with a crystalValue above the saved difficulty are excluded. An attack with a crystalValue of 0 is
        /// allowed at every difficulty of 0 or more.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IsAllowedDifficulty : FSharpFunc<AtkPlus, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsAllowedDifficulty()
            {
            }

            public override bool Invoke(AtkPlus x)
            {
                return x.crystalValue <= SaveData.Difficulty;
            }
        }
        /// <summary>
        /// Scales the base chance by the difficulty multiplier for "strong" attacks (inspireChcValue above 0.5
        /// or crystalValue above 0) and for any attack with a skill tag. Other attacks keep their plain
        /// chance.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AtkChanceWeighted : FSharpFunc<AtkPlus, float>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AtkChanceWeighted()
            {
            }

            public override float Invoke(AtkPlus x)
            {
                bool strong = x.inspireChcValue > 0.5f || x.crystalValue > 0;
                bool weighted = strong || FSharpOption<string>.get_IsSome(x.nameTuple.Item2);
                if (weighted)
                {
                    return AI.atkChc(x) * DistanceLimits.aiMagicChc(SaveData.Difficulty);
                }
                return AI.atkChc(x);
            }
        }
        /// <summary>
        /// Each call makes one weighted random pick from atks and appends at most one entry; a pick
        /// that fails its skill check adds nothing and is not retried.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ChooseAndQueueAtk : FSharpFunc<int, Unit>
        {
            public AiObj s;
            public Character self;
            public AtkPlus[] atks;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ChooseAndQueueAtk(AiObj s, Character self, AtkPlus[] atks)
            {
                this.s = s;
                this.self = self;
                this.atks = atks;
            }

            public override Unit Invoke(int index)
            {
                // Weights come from AtkChanceWeighted, so on harder settings tagged and strong
                // attacks get a larger share of the pick.
                int chosen = Utils.WeightedIndex(Utils.op_BarGreaterGreater(atks, new AtkChanceWeighted()));
                AtkPlus atkPlus = atks[chosen];
                // Only a skill tag that is present and registered in SpecSkillMod.DataDict is
                // checked; an unregistered tag or no tag at all leaves the attack usable.
                bool hasSpecSkill = FSharpOption<string>.get_IsSome(atkPlus.nameTuple.Item2) && SpecSkillMod.DataDict.ContainsKey(atkPlus.nameTuple.Item2.Value);
                // Item2 of the registered data is a predicate on self that decides whether the
                // skill may be used now.
                bool usable = hasSpecSkill ? SpecSkillMod.DataDict[atkPlus.nameTuple.Item2.Value].Item2.Invoke(self) : true;
                if (usable)
                {
                    s.AtkResultList.Add(new Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>(atkPlus.nameTuple, atkPlus.disMinValue, AI.maxDis(self.name, atkPlus), Utils.rdm(0.3f, 0.8f), Operators.Ref((int)AI.Params[13])));
                }
                return null;
            }
        }
        /// <summary>
        /// Projects an entry onto its key, for grouping or comparing entries by attack.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SelectKey : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>, Tuple<string, FSharpOption<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SelectKey()
            {
            }

            public override Tuple<string, FSharpOption<string>> Invoke(Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>> tupledArg)
            {
                return tupledArg.Item1;
            }
        }
        /// <summary>
        /// Keeps at most the first two entries of a grouped array. The length check is needed
        /// because Array.take throws when asked for more elements than the array has.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TakeTwo : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[]>, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[]>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TakeTwo()
            {
            }

            public override Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[] Invoke(Tuple<Tuple<string, FSharpOption<string>>, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[]> tupledArg)
            {
                Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>[] item = tupledArg.Item2;
                int num = 2;
                if (item.Length < num)
                {
                    return item;
                }
                return ArrayModule.Take(num, item);
            }
        }
        /// <summary>
        /// Projects an entry onto its third field, which is the max distance in the entry layout.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SelectDis : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>, float>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SelectDis()
            {
            }

            public override float Invoke(Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>> tupledArg)
            {
                return tupledArg.Item3;
            }
        }
        /// <summary>
        /// Orders entries by the projected value from largest to smallest, because it evaluates b
        /// before a. Example: values 2 and 5 give the 5 entry first.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AtkComparer : OptimizedClosures.FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>, int>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>, float> projection;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AtkComparer(FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>, float> projection)
            {
                this.projection = projection;
            }

            public override int Invoke(Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>> a, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>> b)
            {
                // b's value is taken first and compared against a's; swapping these two lines
                // would turn the order into ascending.
                float num = projection.Invoke(b);
                float num2 = projection.Invoke(a);
                if (num < num2)
                {
                    return -1;
                }
                if (num > num2)
                {
                    return 1;
                }
                if (num == num2)
                {
                    return 0;
                }
                // Only reached when at least one value is NaN. If a is a number and b is NaN, -1
                // places a first; if both are NaN they tie; if only a is NaN it goes after b. NaN
                // values therefore end up last.
                if (num2 == num2)
                {
                    return -1;
                }
                if (!(num == num))
                {
                    return 0;
                }
                return 1;
            }
        }
        [global::System.Serializable]
        internal sealed class SameKeyAs : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>, bool>
        {
            public Tuple<string, FSharpOption<string>> a;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SameKeyAs(Tuple<string, FSharpOption<string>> a)
            {
                this.a = a;
            }

            /// <summary>
            /// Uses the same key rule as MatchesKey: ordinal name match, then F# equality on the
            /// skill options.
            /// </summary>
            public override bool Invoke(Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>> tupledArg)
            {
                Tuple<string, FSharpOption<string>> other = tupledArg.Item1;
                var genericEqualityComparer = LanguagePrimitives.GenericEqualityComparer;
                if (String.Equals(a.Item1, other.Item1))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(genericEqualityComparer, a.Item2, other.Item2);
                }
                return false;
            }
        }
        [global::System.Serializable]
        internal sealed class CollectTempAtk : FSharpFunc<Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>, Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CollectTempAtk()
            {
            }

            /// <summary>
            /// Puts the first entry for each key into AI.TempAtks0 and every later entry with the
            /// same key into AI.TempAtks1. Neither list is cleared here, so entries from earlier
            /// calls still count as already seen.
            /// </summary>
            public override Unit Invoke(Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>> entry)
            {
                Tuple<string, FSharpOption<string>> item = entry.Item1;
                if (SeqModule.Exists(new SameKeyAs(item), AI.TempAtks0))
                {
                    AI.TempAtks1.Add(entry);
                    return null;
                }
                AI.TempAtks0.Add(entry);
                return null;
            }
        }
        [global::System.Serializable]
        internal sealed class PairWithKey : FSharpFunc<AtkPlus, Tuple<Tuple<string, FSharpOption<string>>, AtkPlus>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PairWithKey()
            {
            }

            /// <summary>
            /// Builds a (key, attack) pair, the shape needed to turn attacks into a dictionary
            /// keyed by attack key.
            /// </summary>
            public override Tuple<Tuple<string, FSharpOption<string>>, AtkPlus> Invoke(AtkPlus x)
            {
                return new Tuple<Tuple<string, FSharpOption<string>>, AtkPlus>(x.nameTuple, x);
            }
        }
        [global::System.Serializable]
        internal sealed class NameToKey : FSharpFunc<string, Tuple<string, FSharpOption<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameToKey()
            {
            }

            /// <summary>
            /// Wraps a bare attack name as a key with no skill tag; in compiled F# a null option is
            /// None.
            /// </summary>
            public override Tuple<string, FSharpOption<string>> Invoke(string x)
            {
                return new Tuple<string, FSharpOption<string>>(x, null);
            }
        }
        [global::System.Serializable]
        internal sealed class NameToKeyB : FSharpFunc<string, Tuple<string, FSharpOption<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameToKeyB()
            {
            }

            /// <summary>
            /// Same conversion as NameToKey: the name with no skill tag.
            /// </summary>
            public override Tuple<string, FSharpOption<string>> Invoke(string x)
            {
                return new Tuple<string, FSharpOption<string>>(x, null);
            }
        }
        [global::System.Serializable]
        internal sealed class NameToKeyC : FSharpFunc<string, Tuple<string, FSharpOption<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameToKeyC()
            {
            }

            /// <summary>
            /// Same conversion as NameToKey: the name with no skill tag.
            /// </summary>
            public override Tuple<string, FSharpOption<string>> Invoke(string x)
            {
                return new Tuple<string, FSharpOption<string>>(x, null);
            }
        }
        [global::System.Serializable]
        internal sealed class NameToKeyD : FSharpFunc<string, Tuple<string, FSharpOption<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameToKeyD()
            {
            }

            /// <summary>
            /// Same conversion as NameToKey: the name with no skill tag.
            /// </summary>
            public override Tuple<string, FSharpOption<string>> Invoke(string x)
            {
                return new Tuple<string, FSharpOption<string>>(x, null);
            }
        }
        [global::System.Serializable]
        internal sealed class NameToKeyE : FSharpFunc<string, Tuple<string, FSharpOption<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameToKeyE()
            {
            }

            /// <summary>
            /// Same conversion as NameToKey: the name with no skill tag.
            /// </summary>
            public override Tuple<string, FSharpOption<string>> Invoke(string x)
            {
                return new Tuple<string, FSharpOption<string>>(x, null);
            }
        }
        [global::System.Serializable]
        internal sealed class NameToKeyF : FSharpFunc<string, Tuple<string, FSharpOption<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameToKeyF()
            {
            }

            /// <summary>
            /// Same conversion as NameToKey: the name with no skill tag.
            /// </summary>
            public override Tuple<string, FSharpOption<string>> Invoke(string x)
            {
                return new Tuple<string, FSharpOption<string>>(x, null);
            }
        }
        [global::System.Serializable]
        internal sealed class NameToKeyG : FSharpFunc<string, Tuple<string, FSharpOption<string>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NameToKeyG()
            {
            }

            /// <summary>
            /// Same conversion as NameToKey: the name with no skill tag.
            /// </summary>
            public override Tuple<string, FSharpOption<string>> Invoke(string x)
            {
                return new Tuple<string, FSharpOption<string>>(x, null);
            }
        }
        [global::System.Serializable]
        internal sealed class HasAnimOrLog : FSharpFunc<Tuple<string, FSharpOption<string>>, bool>
        {
            public IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus> dict;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HasAnimOrLog(IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus> dict)
            {
                this.dict = dict;
            }

            /// <summary>
            /// Acts as a filter that keeps only keys present in dict and writes a "No Anim" log
            /// line with the key for each one it drops, so missing animations show up in the log
            /// instead of failing later.
            /// </summary>
            public override bool Invoke(Tuple<string, FSharpOption<string>> x)
            {
                if (dict.ContainsKey(x))
                {
                    return true;
                }
                Utils.dLog1("No Anim", x);
                return false;
            }
        }
        [global::System.Serializable]
        internal sealed class DictLookup : FSharpFunc<Tuple<string, FSharpOption<string>>, AtkPlus>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus> d;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DictLookup(IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus> d)
            {
                this.d = d;
            }

            /// <summary>
            /// Resolves a key through Utils.dictGet; pairing it with HasAnimOrLog first keeps the
            /// lookups to keys known to be present.
            /// </summary>
            public override AtkPlus Invoke(Tuple<string, FSharpOption<string>> index)
            {
                return Utils.dictGet(d, index);
            }
        }
        [global::System.Serializable]
        internal sealed class BuildAtkEntry : FSharpFunc<AtkPlus, Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>>
        {
            public Character self;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BuildAtkEntry(Character self)
            {
                this.self = self;
            }

            /// <summary>
            /// Builds the same five-field entry as AddAtkAndAdvance and ChooseAndQueueAtk, but
            /// without touching any list or cursor.
            /// </summary>
            public override Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>> Invoke(AtkPlus x)
            {
                return new Tuple<Tuple<string, FSharpOption<string>>, float, float, float, FSharpRef<int>>(x.nameTuple, x.disMinValue, AI.maxDis(self.name, x), Utils.rdm(0.3f, 0.8f), Operators.Ref((int)AI.Params[13]));
            }
        }
        /// <summary>
        /// A plain attack's reach is capped by its vector data, minus Params[10], or by 1.6 when
        /// there is no data. A skill attack uses disMaxValue alone. The distance must lie strictly between
        /// disMinValue and that reach. Example: disMinValue 1, vector reach 3, Params[10] 0.5, disMaxValue 4 gives a reach
        /// of 2.5, so only distances strictly between 1 and 2.5 pass.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IsWithinReach : FSharpFunc<AtkPlus, bool>
        {
            public Character self;

            /// <summary>
            /// Held as a ref cell, so the filter reads the distance current at each call rather
            /// than the value at construction time.
            /// </summary>
            public FSharpRef<float> dis;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsWithinReach(Character self, FSharpRef<float> dis)
            {
                this.self = self;
                this.dis = dis;
            }

            public override bool Invoke(AtkPlus x)
            {
                Tuple<string, FSharpOption<string>> key = x.nameTuple;
                FSharpOption<string> skill = key.Item2;
                string atkName = key.Item1;
                float maxReach;
                if (FSharpOption<string>.get_IsSome(skill))
                {
                    maxReach = x.disMaxValue;
                }
                else
                {
                    FSharpOption<Tuple<float, Tuple<Vector3, Vector3>[][]>> vecData = AtkVecDataMod.TryGetAttackVector(self.name, atkName);
                    // A null option means no vector data was found, in which case the 1.6 fallback
                    // applies.
                    float vecReach = vecData != null ? vecData.Value.Item1 - AI.Params[10] : 1.6f;
                    maxReach = Math.Min(vecReach, x.disMaxValue);
                }
                if (dis.contents > x.disMinValue)
                {
                    return dis.contents < maxReach;
                }
                return false;
            }
        }
        [global::System.Serializable]
        internal sealed class IsCheckAll : FSharpFunc<AniEvt, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsCheckAll()
            {
            }

            /// <summary>
            /// Selects only CheckAll animation events from an event list.
            /// </summary>
            public override bool Invoke(AniEvt evt)
            {
                return evt is AniEvt.CheckAll;
            }
        }
        [global::System.Serializable]
        internal sealed class IsNotDisabled : FSharpFunc<SegmentCollider, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsNotDisabled()
            {
            }

            public override bool Invoke(SegmentCollider x)
            {
                // Keeps colliders whose Locked flag is false.
                return !x.Locked;
            }
        }
        [global::System.Serializable]
        internal sealed class IsCheckAllB : FSharpFunc<AniEvt, bool>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IsCheckAllB()
            {
            }

            public override bool Invoke(AniEvt evt)
            {
                // Same test as IsCheckAll.
                return evt is AniEvt.CheckAll;
            }
        }
        [global::System.Serializable]
        internal sealed class CheckAllItem : FSharpFunc<AniEvt, float>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CheckAllItem()
            {
            }

            /// <summary>
            /// Reads the time value carried by a CheckAll event; any other event type maps to 0.
            /// </summary>
            public override float Invoke(AniEvt evt)
            {
                if (evt is AniEvt.CheckAll)
                {
                    AniEvt.CheckAll checkAll = (AniEvt.CheckAll)evt;
                    return checkAll.item1;
                }
                return 0f;
            }
        }
        /// <summary>
        /// True once a check time is strictly later than the target's current animation position
        /// ProgressValue, i.e. that check still lies ahead.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ExceedsTargetLimit : FSharpFunc<float, bool>
        {
            public Character tar;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExceedsTargetLimit(Character tar)
            {
                this.tar = tar;
            }

            public override bool Invoke(float x)
            {
                return x > tar.bodyStatData.ProgressValue;
            }
        }
        /// <summary>
        /// Decides how self answers the target's current attack at check index i and stores the
        /// result in s.atkAnswer as (action, absolute start time). startCheckTimes[i] must be a
        /// valid index, since it is read after the ignore roll.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DecideAtkAnswer : FSharpFunc<int, Unit>
        {
            public AiObj s;
            public Character tar;
            public Character self;
            public Tuple<string, FSharpOption<string>> name;
            public float[] startCheckTimes;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DecideAtkAnswer(AiObj s, Character tar, Character self, Tuple<string, FSharpOption<string>> name, float[] startCheckTimes)
            {
                this.s = s;
                this.tar = tar;
                this.self = self;
                this.name = name;
                this.startCheckTimes = startCheckTimes;
            }

            public override Unit Invoke(int i)
            {
                FSharpOption<Tuple<Tuple<string, FSharpOption<string>>, int>> atkStat = FSharpOption<Tuple<Tuple<string, FSharpOption<string>>, int>>.Some(new Tuple<Tuple<string, FSharpOption<string>>, int>(name, i));
                // Skips the decision when (attack, i) equals s.TargetStatOpt, so each check of one attack is
                // answered at most once.
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(atkStat, s.TargetStatOpt))
                {
                    return null;
                }
                // Recorded before the ignore and must-ignore exits, so a check is marked as
                // current even when no answer is produced.
                s.curTarAtkStat = atkStat;
                // Near the board edge means the board distance is under 2 for "gold1" or under 0.6
                // for "demon"; no other name can set it.
                bool nearEdge = (string.Equals(self.name, "gold1") && Room.boardDis(false, self) < 2f) || (string.Equals(self.name, "demon") && Room.boardDis(false, self) < 0.6f);
                bool forceRoll = nearEdge && AniAction.canRoll(self, tar);
                float ignoreChc;
                // Order matters: playerFlag takes the profile chance as it is, a forced roll never
                // ignores, and only otherwise do the crystal rule and the equipment bonus apply.
                if (self.playerFlag)
                {
                    ignoreChc = s.ChrAiSource.ignoreChc2;
                }
                else if (forceRoll)
                {
                    ignoreChc = 0f;
                }
                else
                {
                    float baseChc;
                    // When the target has CrystalFlag set, "demon" never ignores, and every other
                    // character ignores with at least 0.6 (bosses) or 0.8 (others), or its
                    // profile's ignoreChc2 if that is higher. Example: a non-boss with ignoreChc2
                    // 0.5 gets 0.8.
                    if (tar.bodyStatData.CrystalFlag)
                    {
                        Utils.dLog("crystal");
                        baseChc = string.Equals(self.name, "demon") ? 0f : Math.Max(DistanceLimits.isBoss(self.name) ? 0.6f : 0.8f, s.ChrAiSource.ignoreChc2);
                    }
                    else
                    {
                        baseChc = s.ChrAiSource.ignoreChc2;
                    }
                    ignoreChc = baseChc + DistanceLimits.equipAttr(true, Attr.IgnoreAtkChc);
                }
                Utils.forRecord("必定回应/无视对方攻击");
                // Forced ignore returns before any chance is rolled, so no answer is stored for
                // this check.
                if (DistanceLimits.MustIgnoreAtk)
                {
                    return null;
                }
                // Forced response skips the ignore roll completely; otherwise the roll uses
                // ignoreChc with 0.0001 added.
                if (!DistanceLimits.MustRespondAtk && Utils.chc(ignoreChc + 0.0001f))
                {
                    return null;
                }
                float startCheckTime = startCheckTimes[i];
                AnimationClip clip = tar.bodyStatData.CurrentAnimation.mainAnimClip;
                // Time left until the hit, in real seconds. It is the animation distance to the
                // check point divided by the value SpeedFunc returns for the clip. Example: check at
                // 0.5, current at 0.2, value 1.5 gives 0.2 s.
                float timeToHit = (startCheckTime - tar.bodyStatData.ProgressValue) / tar.antrData.SpeedFunc.Invoke(clip);
                bool isStab = AniEvtMod.isStab(clip.name);
                // Against a stab the dodge weight is 1.8 times the larger of the dodge and parry
                // factors. Example: dodge 0.5, parry 0.4 gives max(0.9, 0.72) = 0.9.
                float dgeChc = isStab ? Math.Max(s.ChrAiSource.dodgeChcFactor * 1.8f, s.ChrAiSource.parryChcFactor2 * 1.8f) : s.ChrAiSource.dodgeChcFactor;
                // "demon" doubles that weight when the target has BashFlag set.
                float finalDgeChc = (string.Equals(self.name, "demon") && tar.bodyStatData.BashFlag) ? (dgeChc * 2f) : dgeChc;
                Utils.forRecord("必定闪避");
                Utils.forRecord("必定完美招架");
                // Index 0 means dodge and index 1 means parry. Only the dodge weight is scaled by
                // difficulty; the parry weight is the raw parryChcFactor2.
                int choice = Utils.WeightedIndex(new float[2]
                {
                    finalDgeChc * DistanceLimits.aiDgeChc(SaveData.Difficulty),
                    s.ChrAiSource.parryChcFactor2
                });
                string answer;
                // Forced dodge or a forced roll overrides a forced perfect parry, and both
                // override the weighted pick.
                if (DistanceLimits.MustDge || forceRoll)
                {
                    answer = "dge";
                }
                else if (DistanceLimits.MustPerfectParry)
                {
                    answer = "parryGood";
                }
                else if (choice == 0)
                {
                    answer = "dge";
                }
                else
                {
                    // Perfect-parry chance is parrySuccessRate2 times the difficulty factor times
                    // (1.5 for stabs, 1 otherwise, minus the equipment reduction). Example: 0.4 x
                    // 1 x (1.5 - 0.1) = 0.56; a failed roll gives a bad parry.
                    answer = Utils.chc(s.ChrAiSource.parrySuccessRate2 * DistanceLimits.aiGoodParryChc(SaveData.Difficulty) * ((isStab ? 1.5f : 1f) - DistanceLimits.equipAttr(!self.playerFlag, Attr.PerfectParryChcReduce))) ? "parryGood" : "parryBad";
                }
                Tuple<AniTyp, float> atkAnswer;
                switch (answer)
                {
                    case "dge":
                        // This character stands idle instead of dodging while its InvincibleDuration time is
                        // still in the future.
                        if (DistanceLimits.isGoldMan(self.name) && self.bodyStatData.InvincibleDuration > Time.time)
                        {
                            atkAnswer = new Tuple<AniTyp, float>(AniTyp.Idle, 0f);
                        }
                        else
                        {
                            // Weights are side roll 0.5 when rolling is allowed, backward roll 3
                            // when a RollBwd clip exists, the target is within 2 and the board
                            // distance is over 1.5, and fallback 1. With both available the split
                            // is 0.5:3:1.
                            float rollSideChc = AniAction.canRoll(self, tar) ? 0.5f : 0f;
                            float rollBwdChc = (self.aniClipsData.otherByType.ContainsKey(AniTyp.RollBwd) && Room.chrDis(self, tar) < 2f && Room.boardDis(false, self) > 1.5f) ? 3f : 0f;
                            Utils.forRecord("必定翻滚");
                            int rollChoice = Utils.WeightedIndex(new float[3] { rollSideChc, rollBwdChc, 1f });
                            Tuple<AniTyp, float> dge;
                            if (DistanceLimits.MustRoll || forceRoll || rollChoice == 0)
                            {
                                // The second field here is an offset from now: the time to the hit
                                // minus a per-move lead from Params, so the move starts that much
                                // before the hit.
                                dge = new Tuple<AniTyp, float>(Utils.chc(0.5f) ? AniTyp.Roll45L : AniTyp.Roll45R, timeToHit - AI.Params[7]);
                            }
                            else if (rollChoice == 1)
                            {
                                dge = new Tuple<AniTyp, float>(AniTyp.RollBwd, timeToHit - AI.Params[14]);
                            }
                            else if (string.Equals(self.name, "demon"))
                            {
                                // An offset of -100 puts the start time well in the past, so
                                // ApplyAtkAnswer runs the demon step on its next call.
                                dge = new Tuple<AniTyp, float>(DistanceLimits.isDemonStepFwd(Vector3.Distance(self.bodyTfsData.rootTf.position, tar.bodyTfsData.rootTf.position)) ? AniTyp.DemonStepFwd : AniTyp.DemonStepBwd, -100f);
                            }
                            else
                            {
                                dge = new Tuple<AniTyp, float>(AI.rollDgeRight(tar) ? AniTyp.RollInPlaceR : AniTyp.RollInPlaceL, timeToHit - AI.Params[8]);
                            }
                            // Converts the relative offset into an absolute time by adding
                            // Time.time.
                            atkAnswer = new Tuple<AniTyp, float>(dge.Item1, Time.time + dge.Item2);
                        }
                        break;
                    case "parryGood":
                        if (DistanceLimits.isGoldMan(self.name))
                        {
                            // This answer attacks straight away: nextAtkTime is set to now and
                            // crudAtk is called, and the stored answer with start time 0 is acted
                            // on as soon as Time.time is above 0.
                            s.nextAtkTime = Time.time;
                            s.crudAtk(self, tar);
                            atkAnswer = new Tuple<AniTyp, float>(AniTyp.Atk, 0f);
                        }
                        else
                        {
                            // parryStat 1 marks a good parry and 0 a bad one; the value is set
                            // before the answer is stored.
                            self.bodyStatData.parryStat = 1;
                            // The counter-attack is skipped if the target has BashFlag set, or if it
                            // passes a resistance roll at 0.6 times its resistance. Example:
                            // resistance 0.5 gives a 0.3 chance that no counter happens.
                            if (!tar.bodyStatData.BashFlag && !Utils.chc((tar.attr(Attr.Resis) + DistanceLimits.equipAttr(true, Attr.Resis)) * 0.6f))
                            {
                                s.nextAtkTime = Time.time;
                                s.crudAtk(self, tar);
                            }
                            // Parry start times use different leads from Params: Params[12] for a
                            // good parry and Params[0] for a bad one.
                            atkAnswer = new Tuple<AniTyp, float>(AniTyp.Parry, Time.time + timeToHit - AI.Params[12]);
                        }
                        break;
                    case "parryBad":
                        if (DistanceLimits.isGoldMan(self.name))
                        {
                            s.nextAtkTime = Time.time;
                            s.crudAtk(self, tar);
                            atkAnswer = new Tuple<AniTyp, float>(AniTyp.Atk, 0f);
                        }
                        else
                        {
                            self.bodyStatData.parryStat = 0;
                            atkAnswer = new Tuple<AniTyp, float>(AniTyp.Parry, Time.time + timeToHit - AI.Params[0]);
                        }
                        break;
                    default:
                        atkAnswer = new Tuple<AniTyp, float>(AniTyp.Atk, Time.time + 0.1f);
                        break;
                }
                // Replaces any earlier pending answer; ApplyAtkAnswer reads and clears it.
                s.atkAnswer = FSharpOption<Tuple<AniTyp, float>>.Some(atkAnswer);
                return null;
            }
        }
        [global::System.Serializable]
        internal sealed class ApplyAtkAnswer : FSharpFunc<Tuple<AniTyp, float>, Unit>
        {
            public AiObj s;
            public Character tar;
            public Character self;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ApplyAtkAnswer(AiObj s, Character tar, Character self)
            {
                this.s = s;
                this.tar = tar;
                this.self = self;
            }

            /// <summary>
            /// Does nothing and keeps the pending answer until Time.time is strictly past the start
            /// time, so it can be called every update until the answer fires.
            /// </summary>
            public override Unit Invoke(Tuple<AniTyp, float> tupledArg)
            {
                AniTyp ani = tupledArg.Item1;
                float startTime = tupledArg.Item2;
                if (!(Time.time > startTime))
                {
                    return null;
                }
                switch (ani)
                {
                    case AniTyp.Parry:
                        self.bodyActionData.BlockCallback.Invoke(null);
                        // Locks the character for Params[11] seconds after the parry is started.
                        self.bodyStatData.lockTime = Time.time + AI.Params[11];
                        break;
                    case AniTyp.RollBwd:
                        self.bodyActionData.RollBwdCallback.Invoke(null);
                        break;
                    case AniTyp.Roll45R:
                    case AniTyp.Roll45L:
                        // A diagonal roll happens only if the roll cooldown is over and rolling is
                        // allowed; otherwise "demon" steps backward and other characters step
                        // sideways in a random direction.
                        if (s.RollCooldown.isOver && AniAction.canRoll(self, tar))
                        {
                            s.roll(self, tar);
                        }
                        else if (string.Equals(self.name, "demon"))
                        {
                            self.bodyActionData.StepCallback.Invoke(false);
                        }
                        else
                        {
                            self.bodyActionData.StepHorCallback.Invoke(Utils.chc(0.5f));
                        }
                        break;
                    case AniTyp.DemonStepFwd:
                        // A forward blink needs the name "demon", the shared blink cooldown to be
                        // over and a successful roll. The blink distance is drawn between
                        // DemonStepDisMin and the larger of that minimum and the current distance
                        // minus DemonBlinkDisAtkAnswer. Example: distance 5, blink 2, minimum 1.5
                        // gives a range of 1.5 to 3.
                        if (string.Equals(self.name, "demon") && AniAction.DemonBlinkCd.isOver && Utils.chc(DistanceLimits.DemonBlinkChcAtkAnswer))
                        {
                            float d = Vector3.Distance(self.bodyTfsData.rootTf.position, tar.bodyTfsData.rootTf.position);
                            float v = Math.Max(DistanceLimits.DemonStepDisMin, d - DistanceLimits.DemonBlinkDisAtkAnswer);
                            AniAction.demonBlink(self, tar, Utils.rdm(v, DistanceLimits.DemonStepDisMin));
                        }
                        else
                        {
                            self.bodyActionData.StepCallback.Invoke(true);
                        }
                        break;
                    case AniTyp.DemonStepBwd:
                        if (string.Equals(self.name, "demon") && AniAction.DemonBlinkCd.isOver && Utils.chc(DistanceLimits.DemonBlinkChcAtkAnswer))
                        {
                            float d2 = Vector3.Distance(self.bodyTfsData.rootTf.position, tar.bodyTfsData.rootTf.position);
                            // Backward blink uses the opposite bound: the smaller of
                            // DemonStepDisMax and the current distance plus
                            // DemonBlinkDisAtkAnswer, drawn up to DemonStepDisMax.
                            float farDis = Math.Min(DistanceLimits.DemonStepDisMax, d2 + DistanceLimits.DemonBlinkDisAtkAnswer);
                            AniAction.demonBlink(self, tar, Utils.rdm(farDis, DistanceLimits.DemonStepDisMax));
                        }
                        else
                        {
                            self.bodyActionData.StepCallback.Invoke(false);
                        }
                        break;
                    case AniTyp.RollInPlaceL:
                        self.bodyActionData.StepHorCallback.Invoke(false);
                        break;
                    case AniTyp.RollInPlaceR:
                        self.bodyActionData.StepHorCallback.Invoke(true);
                        break;
                    case AniTyp.Atk:
                        Utils.dLog("atk");
                        // An Atk answer hands over to the regular attack update instead of
                        // starting a defensive move.
                        s.atkUpd(self, tar);
                        break;
                    default:
                        Utils.dLog("wrong");
                        break;
                }
                // Cleared after every action, including the logged unknown one, so each stored
                // answer runs exactly once.
                s.atkAnswer = null;
                return null;
            }
        }
    }
}
