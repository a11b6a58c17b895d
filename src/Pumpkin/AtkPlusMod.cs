/*
 * Loads per-character attack data from a stored file, derives tags and speed values for each
 * attack animation from its animation events, and answers tag and resistance queries against that
 * data. The three dictionaries are held on Bootstrap.SkillDelegates, and the properties here only
 * forward to them, so every reader sees whatever load last assigned. load must run before hasTag
 * or resisPlus. It reads AniEvtMod.Dict, AtkVecDataMod.Dict and DistanceLimits.SkillDataDict, so
 * those must already be filled. save writes the layout that load parses, and names have
 * underscores swapped for hyphens on the way out and back again on the way in.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using UnityEngine;
using System.Linq;

namespace Pumpkin
{
    public static partial class AtkPlusMod
    {
        // File under StreamingAssets holding every character's attack data.
        public const string FileName = "atkPlus";

        /// <summary>
        /// Character name to a map from (animation name, optional skill id) to that attack's
        /// AtkPlus.
        /// </summary>
        public static IDictionary<string, IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus>> AiAtksDict
        {
            get { return Bootstrap.SkillDelegates.AiAtksDict; }
            set { Bootstrap.SkillDelegates.AiAtksDict = value; }
        }
        /// <summary>
        /// Keyed by animation name alone, so every character using an animation shares one tag set;
        /// Spd tags are never stored here.
        /// </summary>
        public static IDictionary<string, AtkTag[]> AtkTagDict
        {
            get { return Bootstrap.SkillDelegates.AtkTagDict; }
            set { Bootstrap.SkillDelegates.AtkTagDict = value; }
        }
        /// <summary>
        /// Character name to animation name to (Spd tag, time weighted by tag multipliers, scaled
        /// time before weighting).
        /// </summary>
        public static IDictionary<string, IDictionary<string, Tuple<AtkTag, float, float>>> AtkTagSpdDict
        {
            get { return Bootstrap.SkillDelegates.AtkTagSpdDict; }
            set { Bootstrap.SkillDelegates.AtkTagSpdDict = value; }
        }

        //get and set

        public static float resisPlus<a>(string chrName, Tuple<string, FSharpOption<a>> atkName)
        {
            // Only attacks with no skill id can yield a value; any attack with an id returns 0.
            if (atkName.Item2 == null) {
                Tuple<AtkTag, float, float> tmp_2 = AtkTagSpdDict[chrName][atkName.Item1];
                AtkTag atkTag = tmp_2.Item1; float time = tmp_2.Item3;
                AtkTag tmp_1 = atkTag;
                if (tmp_1.Tag == 1) { //Spd
                    AtkTag.Spd item = (AtkTag.Spd)tmp_1;
                    switch (item.item) {
                    case 0: //slow
                        // Slow attacks scale with their scaled time, so a time equal to
                        // ComboTimePlusMax gives exactly ResisPlus.
                        return time / DistanceLimits.ComboTimePlusMax * DistanceLimits.ResisPlus;
                    }
                }
                return 0;
            }
            return 0;
        }

        //others

        public static void save(Tuple<string, Tuple<string[], float[]>[]>[] arr)
        {
            // Each character becomes its name and its serialized groups joined by FirstSeparator,
            // and characters are joined by SecondSeparator.
            Crypto.save(FileName, Serializer.SecondSeparator.join(arr.Select(tmp_2 => {
                var tmp_1 = Serializer.SerializeArray(tmp_2.Item2.Select(tmp_0 => (object)new Tuple<string[], float[]>(tmp_0.Item1.Select(x => x.Replace("_", "-")).ToArray(), tmp_0.Item2)).ToArray());
                return Serializer.FirstSeparator.join(new string[] { tmp_2.Item1, tmp_1 });
            }).ToArray()));
        }

        public static void load()
        {
            // With no stored file, all three dictionaries keep their previous contents.
            if (Crypto.exists.Invoke(FileName)) {
                Tuple<string, IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus>>[] aiAtksArr =
                    Serializer.SecondSeparator.split(Crypto.decrypt.Invoke(Crypto.load.Invoke(FileName))).Select(x => {
                        string[] tmp_0 = Serializer.FirstSeparator.split(x);
                        string chrName = tmp_0[0];
                        Tuple<string[], float[]>[] tmp_5 = Serializer.DeserializeArray<Tuple<string[], float[]>>(tmp_0[1]);
                        IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus> dict =
                            ExtraTopLevelOperators.CreateDictionary(Utils.join(tmp_5.Select(tmp_1 => {
                                Tuple<string, FSharpOption<string>>[] tmp_3 = tmp_1.Item1
                                    .Select(y => {
                                        // Reverses the save-time swap and splits off the skill id,
                                        // e.g. "a-b+x" becomes ("a_b", Some "x") and "a-b" becomes
                                        // ("a_b", None).
                                        string[] tmp_2 = y.Replace("-", "_").Split('+');
                                        return new Tuple<string, FSharpOption<string>>(tmp_2[0], tmp_2.Length == 1 ? null : new FSharpOption<string>(tmp_2[1]));
                                    })
                                    .ToArray();
                                // Every name in a group is paired with that group's one float
                                // array.
                                return tmp_3.Select(z => new Tuple<Tuple<string, FSharpOption<string>>, AtkPlus>(z, AtkPlus.FromValues(z, tmp_1.Item2))).ToArray();
                            }).ToArray()));
                        return new Tuple<string, IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus>>(chrName, dict);
                    }).ToArray();

                AiAtksDict = ExtraTopLevelOperators.CreateDictionary(aiAtksArr);

                // The flag stays true while an animation name has been seen under only one
                // character in AtkVecDataMod.Dict and turns false on the second sighting.
                List<Tuple<string, Tuple<string, FSharpOption<string>>, FSharpRef<bool>>> ownAtkIdEls = new List<Tuple<string, Tuple<string, FSharpOption<string>>, FSharpRef<bool>>>();
                IDictionary<string, IDictionary<string, Tuple<float, Tuple<Vector3, Vector3>[][]>>> dictDict = AtkVecDataMod.Dict;
                foreach (var x in dictDict) {
                    foreach (string y in x.Value.Keys) {
                        var tmp_0 = ownAtkIdEls.Find(z => z.Item2.Item1 == y && z.Item2.Item2 == null);
                        if (tmp_0 == null) {
                            ownAtkIdEls.Add(new Tuple<string, Tuple<string, FSharpOption<string>>, FSharpRef<bool>>(x.Key, new Tuple<string, FSharpOption<string>>(y, null), new FSharpRef<bool>(true)));
                        }
                        else {
                            tmp_0.Item3.Value = false;
                        }
                    }
                }

                Dictionary<string, Tuple<string, float>[]> timeDict = new Dictionary<string, Tuple<string, float>[]>();
                Dictionary<string, float> moveDisDict = new Dictionary<string, float>();

                KeyValuePair<string, IDictionary<Tuple<string, FSharpOption<string>>, AtkPlus>>[] atkPairs = AiAtksDict.ToArray();
                foreach (var x in atkPairs) {
                    List<Tuple<string, float>> tmp_2 = new List<Tuple<string, float>>();
                    foreach (AtkPlus y in x.Value.Values) {
                        if (AniEvtMod.Dict.ContainsKey(y.nameTuple.Item1)) {
                            AniInfo tmp_5 = AniEvtMod.Dict[y.nameTuple.Item1];
                            if (!moveDisDict.ContainsKey(y.nameTuple.Item1)) {
                                // Move distance is counted once per animation, as the sum of
                                // absolute MoveFix third values across its events.
                                moveDisDict.Add(y.nameTuple.Item1, tmp_5.Events.Select(z => z is AnimationEvent.MoveFix ? System.Math.Abs(((AnimationEvent.MoveFix)z).item3) : 0).ToArray().Sum());
                            }
                            // First throws if the animation has no CheckAll event, so every listed
                            // animation needs at least one.
                            AnimationEvent tmp_1 = tmp_5.Events.First(z => z is AnimationEvent.CheckAll);
                            float atkAbleTms = tmp_1 is AnimationEvent.CheckAll ? ((AnimationEvent.CheckAll)tmp_1).item1 : 0;
                            // Raw time until the hit check, e.g. a check at 0.6 with Speed 1.5 and
                            // speedValue 0.2 gives 0.6 / (1.5 * 1.2) = 0.333.
                            tmp_2.Add(new Tuple<string, float>(y.nameTuple.Item1, atkAbleTms/(tmp_5.Speed * (1 + y.speedValue))));
                        }
                        else {
                            // Unknown animations are logged and skipped, so they get no time and
                            // no tag entry from this character.
                            Utils.dLogEr(x.Key + "___" + y.nameTuple.Item1);
                        }
                    }
                    timeDict.Add(x.Key, tmp_2.ToArray());
                }

                // Animation names from every character, dropping keys whose skill has
                // magicOnlyFlag set.
                string[] kyas = Utils.join(atkPairs.Select(
                    x => x.Value.Keys.ToArray().Where(tmp_0 => tmp_0.Item2 == null || !DistanceLimits.SkillDataDict[tmp_0.Item2.Value].magicOnlyFlag).Select(tmp_0 => tmp_0.Item1).ToArray()).ToArray());
                // All raw times across characters, sorted ascending so the first and last give the
                // range used for scaling.
                float[] times = timeDict.Values.SelectMany(tmp_0 => tmp_0.Select(tmp_1 => tmp_1.Item2)).OrderBy(tmp_0 => tmp_0).ToArray();
                float timeMin = Utils.head(times);
                float timeMax = Utils.LastElement(times);
                float[] moveDiss = moveDisDict.Values.OrderBy(tmp_0 => tmp_0).ToArray();
                // Cut points sit at multiples of a third of the count, e.g. with 9 sorted times qt
                // is 3 and the cuts read times[3] and times[6].
                int qt = times.Length / 3;
                float[] timeSec = Utils.op_DotDotGreater(3 - 1, FSharpFunc<int, float>.FromConverter(i => times[(i + 1) * qt]));
                int qt2 = moveDiss.Length / 3;
                float[] moveDisSec = Utils.op_DotDotGreater(3 - 1, FSharpFunc<int, float>.FromConverter(i => moveDiss[(i + 1) * qt2]));

                AtkTagDict = ExtraTopLevelOperators.CreateDictionary(kyas.Where(x => moveDisDict.ContainsKey(x)).Select(x => {
                    List<AtkTag> tmp_2 = new List<AtkTag>();
                    float dis = moveDisDict[x];
                    // Buckets distance by the cut points, e.g. with cuts 1.0 and 3.0 a distance of
                    // 2.5 gives MoveDis 1.
                    int tmp_1 = dis <= moveDisSec[0] ? 0 : dis <= moveDisSec[1] ? 1 : 2;
                    tmp_2.Add(AtkTag.NewMoveDis(tmp_1));

                    if (AniEvtMod.isStab(x)) {
                        tmp_2.Add(AtkTag.Stab);
                    }
                    if (AniEvtMod.isRot(x)) {
                        tmp_2.Add(AtkTag.Rotation);
                    }
                    if (AniEvtMod.IsFlyClip(x)) {
                        tmp_2.Add(AtkTag.Fly);
                    }

                    AnimationEvent[] tmp_0 = AniEvtMod.Dict[x].Events;

                    if (tmp_0.Any(_arg1 => {
                        // A CheckAll whose third value casts to 10 or 11 marks the attack as a
                        // kick.
                        if (_arg1 is AnimationEvent.CheckAll checkAll && ((int)checkAll.item3 == 10 || (int)checkAll.item3 == 11)) {
                            return true;
                        }
                        return false;
                    })) {
                        tmp_2.Add(AtkTag.Kick);
                    }
                    if (tmp_0.Count(_arg2 => _arg2 is AnimationEvent.CheckAll) > 1) {
                        tmp_2.Add(AtkTag.MultipleCheck);
                    }
                    return new Tuple<string, AtkTag[]>(x, tmp_2.ToArray());
                }).ToArray());

                // This must run after AtkTagDict is set. Attacks with no tag entry, such as magicOnlyFlag
                // skills, get no speed entry, so resisPlus throws for them.
                AtkTagSpdDict = ExtraTopLevelOperators.CreateDictionary(timeDict.Select(x => {
                    IDictionary<string, Tuple<AtkTag, float, float>> spdDict = ExtraTopLevelOperators.CreateDictionary(x.Value
                        .Where(tmp_0 => AtkTagDict.ContainsKey(tmp_0.Item1))
                        .Select(y => {
                            AtkTag[] tmp_2 = AtkTagDict[y.Item1];
                            // Multipliers stack, e.g. an attack tagged Fly and Rotation is
                            // weighted 1.4 * 1.1 = 1.54.
                            float tmp_1 = tmp_2.Any(z => z.Equals(AtkTag.NewMoveDis(0))) ? 1.2f : 1;
                            float tmp_0 = tmp_2.Any(z => z.Equals(AtkTag.MultipleCheck)) ? 0.7f : 1;
                            float tmp_3 = tmp_2.Any(z => z.Equals(AtkTag.Fly)) ? 1.4f : 1;
                            float tmp_4 = tmp_2.Any(z => z.Equals(AtkTag.Rotation)) ? 1.1f : 1;
                            // Maps the raw time onto the ComboTimePlusMin to ComboTimePlusMax
                            // range; InverseLerp clamps, and when timeMin equals timeMax every
                            // attack gets ComboTimePlusMin.
                            float time = Mathf.Lerp(DistanceLimits.ComboTimePlusMin, DistanceLimits.ComboTimePlusMax, Mathf.InverseLerp(timeMin, timeMax, y.Item2));
                            // Finds the first cut at or above the raw time; a time past every cut
                            // falls into bucket 2.
                            int qt3 = Array.FindIndex(timeSec, z => z >= y.Item2);
                            if (qt3 < 0) {
                                qt3 = 2;
                            }
                            // Spd is reversed from the bucket, so the shortest times get Spd 2 and
                            // the longest get Spd 0, the slow case resisPlus reads.
                            return new Tuple<string, Tuple<AtkTag, float, float>>(y.Item1, new Tuple<AtkTag, float, float>(AtkTag.NewSpd(2 - qt3), tmp_1 * tmp_0 * tmp_3 * tmp_4 * time, time));
                        }).ToArray());
                    return new Tuple<string, IDictionary<string, Tuple<AtkTag, float, float>>>(x.Key, spdDict);
                }).ToArray());
            }
        }

        public static bool hasTag(AtkTag atkTag, string chrName, Tuple<string, FSharpOption<string>> aniName)
        {
            string aniKey = aniName.Item1;
            FSharpOption<string> id = aniName.Item2;
            // Skills whose magicOnlyFlag flag is set never carry any tag.
            if (id != null && DistanceLimits.SkillDataDict[id.Value].magicOnlyFlag) {
                return false;
            }

            // Both lookups run before either result is used, so an unknown chrName throws even
            // when the tag is found in AtkTagDict.
            bool exists_1 = AtkTagDict.ContainsKey(aniKey) && AtkTagDict[aniKey].Any(y => y.Equals(atkTag));
            IDictionary<string, Tuple<AtkTag, float, float>> tmp_5 = AtkTagSpdDict[chrName];
            bool exists_2 = tmp_5.ContainsKey(aniKey) && tmp_5[aniKey].Item1.Equals(atkTag);
            // Spd tags are found only through the per-character entry, and all other tags only
            // through the shared animation entry.
            if (exists_1) {
                return true;
            }
            else {
                return exists_2;
            }
        }
    }
}
