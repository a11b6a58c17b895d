/*
 * Represents one combatant, player or AI, and bundles its transforms, animation clips, animator,
 * mutable stats, action callbacks, per-element effect objects, update task and materials. crud
 * builds a Character from a GameObject, seeds balance and bone press from attr, runs upd once and
 * installs an update task. attr is the shared calculator: onAtked, onGoodParried, upd and the
 * bone-press helpers all read their numbers through it. onAtked computes damage from the
 * attacker's attributes and writes the results into bodyStat, calling setEle, onAtkedBonePress,
 * onAtkBonePress and setToughTime along the way. Most methods read and write the same bodyStat, so
 * the order of calls inside them matters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Bootstrap;

namespace Pumpkin
{
    /// <summary>
    /// Plain field-backed class; each public property reads or writes one field, and the
    /// constructor stores its arguments as given.
    /// </summary>
    [Serializable]
    public sealed class Character
    {
        public bool playerFlag;
        /// <summary>
        /// Set only by the constructor; the name property and most of upd read transforms through
        /// it.
        /// </summary>
        internal BodyTfs bodyTfsData;
        internal AniClips aniClipsData;
        internal Antr antrData;
        public BodyStat bodyStatData;
        public BodyAction bodyActionData;
        /// <summary>
        /// Holds one looping effect object per element; setEle adds one only when the key is
        /// absent, and cleanBuff walks these keys.
        /// </summary>
        internal Dictionary<Element, GameObject> buffGoMap;
        /// <summary>
        /// Replaced by show and crud with a freshly built task; hide clears its flag rather than
        /// replacing it.
        /// </summary>
        public Task updTaskValue;
        /// <summary>
        /// Materials grouped per renderer. crud fills it only for gold men and the "demon" and
        /// "hero" objects and leaves it empty for others, so the material loops in upd do nothing
        /// for those.
        /// </summary>
        internal Material[][] matsArray;

        public bool isPlayer { get { return playerFlag; } set { playerFlag = value; } }
        /// <summary>
        /// bodyTfs, aniClips, antr, buffGoDict and mats have getters only, so after construction
        /// these references change only through their fields.
        /// </summary>
        public BodyTfs bodyTfs { get { return bodyTfsData; } }
        public AniClips aniClips { get { return aniClipsData; } }
        public Antr antr { get { return antrData; } }
        public BodyStat bodyStat { get { return bodyStatData; } set { bodyStatData = value; } }
        public BodyAction bodyAction { get { return bodyActionData; } set { bodyActionData = value; } }
        public Dictionary<Element, GameObject> buffGoDict { get { return buffGoMap; } }
        public Task updTask { get { return updTaskValue; } set { updTaskValue = value; } }
        public Material[][] mats { get { return matsArray; } }

        /// <summary>
        /// Stores the references as passed; the dictionary and material arrays stay shared with
        /// whoever built them.
        /// </summary>
        public Character(bool isPlayer, BodyTfs bodyTfs, AniClips aniClips, Antr antr, BodyStat bodyStat, BodyAction bodyAction, Dictionary<Element, GameObject> buffGoDict, Task updTask, Material[][] mats)
        {
            this.playerFlag = isPlayer;
            this.bodyTfsData = bodyTfs;
            this.aniClipsData = aniClips;
            this.antrData = antr;
            this.bodyStatData = bodyStat;
            this.bodyActionData = bodyAction;
            this.buffGoMap = buffGoDict;
            this.updTaskValue = updTask;
            this.matsArray = mats;
        }

        public override string ToString()
        {
            // Uses the F# "%+A" structured format, which prints the object and its members
            // recursively.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Character, string>>(
                new PrintfFormat<FSharpFunc<Character, string>, Unit, string, string, Character>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Taken from the root GameObject's name on every read. attr, upd and the damage tables all
        /// key on it, so renaming the root changes which table entries and special cases apply.
        /// </summary>
        public string name { get { return bodyTfs.rootTf.name; } }

        /// <summary>
        /// Closes all animator masks first, then deactivates the root and clears the flags on the
        /// update task and the animator's limb IK, normal and rotation task slots.
        /// </summary>
        public void hide()
        {
            antr.CloseAllMasksAction.Invoke(null);
            bodyTfs.rootTf.gameObject.SetActive(false);
            updTask.flag = false;
            antr.LimbIkTask.flag = false;
            antr.NormalTaskSlot.flag = false;
            antr.RotTaskSlot.flag = false;
        }

        /// <summary>
        /// Only reactivates the root and replaces updTask. The three antr task flags that hide
        /// cleared are not set back here.
        /// </summary>
        public void show()
        {
            bodyTfs.rootTf.gameObject.SetActive(true);
            // Builds a new task from a CharacterUpdateCall delegate instead of reusing the one
            // hide switched off.
            updTask = Utils.excute<Task>(Utils.task(new SkillDelegates.CharacterUpdateCall(this)));
        }

        /// <summary>
        /// hide runs first so that all task flags are cleared before the GameObject goes.
        /// DestroyImmediate removes it at once, and this Character then still holds transforms of a
        /// destroyed object.
        /// </summary>
        public void destroy()
        {
            hide();
            UnityEngine.Object.DestroyImmediate(bodyTfs.rootTf.gameObject);
        }

        /// <summary>
        /// Item2 of a BuffMap entry is the element's remaining-time ref. The buff counts as on only
        /// while that value exceeds 0.1; for example, 0.05 left reads as off.
        /// </summary>
        public bool isBuffOn(Element element)
        {
            return bodyStat.BuffMap[element].Item2.Value > 0.1f;
        }

        /// <summary>
        /// Looked up by name on every access, so attr performs this lookup more than once per call.
        /// </summary>
        public ChrBase chrBase { get { return ChrDataMod.chrBase(name); } }

        /// <summary>
        /// Returns a per-attack bonus plus a base value. The bonus comes from the current attack's
        /// AtkPlus entry and only while bodyStat.AtkFlag is set. The base comes from fixed chances,
        /// chrBase.attributeMap scaled by a ratio, or the combo-time rule.
        /// </summary>
        public float attr(Attr x)
        {
            // This is null when the name has no entry, so the HpDmg/BalDmg and ComboTime paths
            // below test for null before they look into it.
            var __atkTagSpdDict = AtkPlusMod.AtkTagSpdDict.ContainsKey(name) ? AtkPlusMod.AtkTagSpdDict[name] : null;

            // Stays 0 unless an attack is active and has an entry; every branch that lacks one
            // writes 0 explicitly.
            float __atkPlusAtk = 0f;
            if (bodyStat.AtkFlag)
            {
                // Read without a ContainsKey check, unlike the attack-name lookup that follows.
                var atkPlusDict = AtkPlusMod.AiAtksDict[name];
                if (!atkPlusDict.ContainsKey(bodyStat.AtkNameTuple))
                {
                    // A missing attack name is logged and contributes no bonus instead of stopping
                    // the calculation.
                    Utils.dLog("atkPlusDict.ContainsKey s.bodyStat.atkName|>not");
                    __atkPlusAtk = 0f;
                }
                else
                {
                    AtkPlus atkPlus = atkPlusDict[bodyStat.AtkNameTuple];

                    // Maps each attribute to the matching AtkPlus field; attributes not listed get
                    // no bonus.
                    switch (x)
                    {
                        case Attr.HpDmg:
                            __atkPlusAtk = atkPlus.hpDmgValue;
                            break;
                        case Attr.BalDmg:
                            __atkPlusAtk = atkPlus.balDmgValue;
                            break;
                        case Attr.AtkStability:
                            __atkPlusAtk = atkPlus.bashValue;
                            break;
                        case Attr.AtkSpd:
                            __atkPlusAtk = atkPlus.speedValue;
                            break;
                        case Attr.Element:
                            // With critValue above 0.499, the elemental bonus applies only to a
                            // non-player in a cave room and is 0 elsewhere. Below that threshold
                            // it always applies. Example: critValue 0.5 on the player gives 0.
                            if (atkPlus.critValue > 0.499f)
                            {
                                if (FSharpFunc.isCaveRoom.Invoke(null) && !isPlayer)
                                {
                                    __atkPlusAtk = atkPlus.eleDmgValue;
                                }
                                else
                                {
                                    __atkPlusAtk = 0f;
                                }
                            }
                            else
                            {
                                __atkPlusAtk = atkPlus.eleDmgValue;
                            }

                            break;
                        case Attr.BuffAtk:
                            // Uses the same critValue and cave-room gate as the Element case, but
                            // with buffValue.
                            if (atkPlus.critValue > 0.499f)
                            {
                                if (FSharpFunc.isCaveRoom.Invoke(null) && !isPlayer)
                                {
                                    __atkPlusAtk = atkPlus.buffValue;
                                }
                                else
                                {
                                    __atkPlusAtk = 0f;
                                }
                            }
                            else
                            {
                                __atkPlusAtk = atkPlus.buffValue;
                            }

                            break;
                        // Resistance is built from three parts: the attack's resisValue, a chance
                        // term, and resisPlus scaled by a multiplier. Example: resisValue 0.1,
                        // chance 0.2, resisPlus 0.3 with multiplier 1.5 gives 0.1 + 0.2 + 0.45 =
                        // 0.75.
                        case Attr.Resis:
                            float __aiResisChc;
                            if (isPlayer)
                            {
                                // For the player, the chance term is the larger of the two crystal
                                // gift values, not their sum.
                                float __tmpMax = Math.Max(DistanceLimits.bodyGiftFlt(this.bodyStat.ChrPlusData.BodyGiftList, BodyGift.Crystal_AutoSuper), DistanceLimits.bodyGiftFlt(this.bodyStat.ChrPlusData.BodyGiftList, BodyGift.Crystal_Auto));
                                __aiResisChc = __tmpMax;
                            }
                            else
                            {
                                __aiResisChc = DistanceLimits.aiResisRatio(name);
                            }

                            float __tmpAiResis = AtkPlusMod.resisPlus(name, bodyStat.AtkNameTuple);
                            float __tmpResisPlus;
                            if (isPlayer)
                            {
                                __tmpResisPlus = 1f;
                            }
                            else
                            {
                                // AI resistance scales with the current difficulty level through
                                // AiResisPluss[DiffLv]; the player's multiplier stays 1.
                                __tmpResisPlus = DistanceLimits.AiResisPluss[DistanceLimits.DiffLv];
                            }

                            float __aiResis = __tmpAiResis * __tmpResisPlus;
                            __atkPlusAtk = atkPlus.resisValue + __aiResisChc + __aiResis;
                            break;
                        default:
                            __atkPlusAtk = 0f;
                            break;
                    }
                }
            }
            else
            {
                __atkPlusAtk = 0f;
            }

            float __var;

            // ToughChc and InspireChc come from global constants plus a player-only heart gift and
            // never read attributeMap.
            if (x == Attr.ToughChc)
            {
                float __eftDeath;
                if (isPlayer)
                {
                    __eftDeath = DistanceLimits.bodyGiftFlt(this.bodyStat.ChrPlusData.BodyGiftList, BodyGift.Heart_AwakeChc);
                }
                else
                {
                    __eftDeath = 0f;
                }
                float __Atk = DistanceLimits.ToughChc + __eftDeath;
                __var = __Atk;
            }
            else if (x == Attr.InspireChc)
            {
                float __eftAwaken;
                if (isPlayer)
                {
                    __eftAwaken = DistanceLimits.bodyGiftFlt(this.bodyStat.ChrPlusData.BodyGiftList, BodyGift.Heart_InspireChc);
                }
                else
                {
                    __eftAwaken = 0f;
                }
                float __Atk = DistanceLimits.InspireChc + __eftAwaken;
                __var = __Atk;
            }
            else if (chrBase.attributeMap.ContainsKey(x))
            {
                // Checks this character's own gift list, so an AI whose ChrPlusData lists
                // Crystal_Move is affected too.
                bool __crystalMove = Array.Exists(bodyStat.ChrPlusData.BodyGiftList, bodyGift => bodyGift == BodyGift.Crystal_Move);
                bool __crystalAttr = x == Attr.MoveSpd || x == Attr.HpDef || x == Attr.BalDef || x == Attr.BuffDef;
                // With Crystal_Move, the move-speed and three defence attributes come from
                // lerpAttr(x, 1f). That replaces both the map value and every ratio below.
                if (__crystalMove && __crystalAttr)
                {
                    __var = ChrDataMod.lerpAttr(x, 1f);
                }
                else
                {
                    float __aiRatio;
                    // Damage ratios use the attack-tag table only when it has an entry for the
                    // attack's first name part; otherwise these attributes fall through to the
                    // later branches and end with ratio 1.
                    if ((x == Attr.HpDmg || x == Attr.BalDmg) && __atkTagSpdDict != null && __atkTagSpdDict.ContainsKey(this.bodyStat.AtkNameTuple.Item1))
                    {
                        float __lvStabilityRatio;
                        // The tag's stability ratio (Item2) applies only when the attack tuple's
                        // second part is None; any Some value uses 1.
                        if (OptionModule.IsNone(this.bodyStat.AtkNameTuple.Item2))
                        {
                            var __tmp = __atkTagSpdDict[this.bodyStat.AtkNameTuple.Item1];
                            __lvStabilityRatio = __tmp.Item2;
                        }
                        else
                        {
                            __lvStabilityRatio = 1f;
                        }

                        float __comboPower;
                        if (isPlayer && OptionModule.IsNone(this.bodyStat.AtkNameTuple.Item2))
                        {
                            // The combo count is reduced by one and floored at 0 before comboPower
                            // is called. ComboCnt 3 gives comboPower(2), and ComboCnt 0 gives
                            // comboPower(0).
                            __comboPower = DistanceLimits.comboPower(Math.Max(DistanceLimits.ComboCnt - 1, 0));
                        }
                        else
                        {
                            __comboPower = 1f;
                        }

                        __aiRatio = __lvStabilityRatio * __comboPower;
                    }
                    else if (x == Attr.HpMax && !isPlayer)
                    {
                        __aiRatio = DistanceLimits.aiHpMaxRatio(name);
                    }
                    else if (x == Attr.BalMax && !isPlayer)
                    {
                        __aiRatio = DistanceLimits.aiBalMaxRatio(name);
                    }
                    else if (x == Attr.BalMax && isPlayer)
                    {
                        // Player balance max grows by the Bone_Balance gift: a gift value of 0.2
                        // makes the ratio 1.2.
                        __aiRatio = 1f + DistanceLimits.bodyGiftFlt(bodyStat.ChrPlusData.BodyGiftList, BodyGift.Bone_Balance);
                    }
                    else if (x == Attr.BonePressMax && isPlayer)
                    {
                        __aiRatio = 1f + DistanceLimits.bodyGiftFlt(bodyStat.ChrPlusData.BodyGiftList, BodyGift.Bone_StressMax);
                    }
                    else
                    {
                        __aiRatio = 1f;
                    }

                    // Example: map value 100 with ratio 1.2 gives 120. That number then has the
                    // attack bonus added at the end.
                    __var = chrBase.attributeMap[x] * __aiRatio;
                }
            }
            else if (x == Attr.ComboTime)
            {
                float __comboTime;
                if (__atkTagSpdDict != null && __atkTagSpdDict.ContainsKey(this.bodyStat.AtkNameTuple.Item1))
                {
                    var __tmp = __atkTagSpdDict[this.bodyStat.AtkNameTuple.Item1];
                    __comboTime = __tmp.Item3;
                }
                else
                {
                    __comboTime = 1f;
                }
                __var = __comboTime * AttrDfn.ComboTime;
            }
            else
            {
                // Attributes that are neither special-cased nor in the map contribute no base
                // value.
                __var = 0f;
            }

            // Example: HpDmg base 50 times ratio 0.8 gives 40, and adding hpDmgValue 10 gives 50.
            return __atkPlusAtk + __var;
        }

        public void cleanBuff()
        {
            // Resets every BuffMap entry through RefPairReset before any effect objects are
            // released.
            SeqModule.Iterate(new SkillDelegates.RefPairReset(), bodyStat.BuffMap.Values);

            // Copies the keys into an array first. This lets the per-element release delegate
            // remove entries from buffGoDict without breaking a live enumeration of its Keys.
            var bufsList = Utils.toArray<Element>().Invoke(buffGoDict.Keys);

            Utils.iter<Element>().Invoke(new SkillDelegates.ElementCharmRelease(this)).Invoke(bufsList);
        }

        /// <summary>
        /// Advances one character's per-tick state. In order, it handles weapon visibility,
        /// name-specific visuals, element timers, balance and bone-press recovery, decomposition
        /// drain, the end of a stun and, for the player, tough-stun recovery.
        /// </summary>
        public void upd()
        {
            var s = this;

            // Weapons are scaled to zero while the current animation is RlxWalkBwd and to one
            // otherwise. lWpTf may be null and is checked; rWpTf is used without a check.
            var __chrScale = this.bodyStat.CurrentAnimation.typeKind != AnimationType.RlxWalkBwd ? Vector3.one : Vector3.zero;
            bodyTfs.rWpTf.localScale = __chrScale;
            if (bodyTfs.lWpTf != null)
            {
                bodyTfs.lWpTf.localScale = __chrScale;
            }

            if (s.name == "gold1")
            {
                // The bow work runs only while the __bowLine0 object is active in the hierarchy;
                // every lookup below expects those named transforms to exist.
                if (bodyTfs.otherTfsByName["__bowLine0"].gameObject.activeInHierarchy)
                {
                    var bowLine0 = bodyTfs.otherTfsByName["__bowLine0"];
                    var bowLine1 = bodyTfs.otherTfsByName["__bowLine1"];

                    bowLine0.position = bodyTfs.otherTfsByName["__bowLinePos"].position;
                    bowLine1.position = bodyTfs.otherTfsByName["__bowLinePos"].position;

                    var bowPt0 = bodyTfs.otherTfsByName["__bowPt0"].position;
                    var bowPt1 = bodyTfs.otherTfsByName["__bowPt1"].position;

                    bowLine0.LookAt(bowPt0);
                    bowLine1.LookAt(bowPt1);

                    var bowLineGo0 = bodyTfs.otherTfsByName["__bowLineGo0"];
                    var bowLineGo1 = bodyTfs.otherTfsByName["__bowLineGo1"];

                    // Each angle is measured between a line's forward and the direction from the
                    // left weapon to that line's point. This branch uses lWpTf without the null
                    // check done above.
                    var ang0 = Vector3.Angle(bowLine0.forward, (bowPt0 - bodyTfs.lWpTf.position).normalized);
                    var ang1 = Vector3.Angle(bowLine1.forward, (bowPt1 - bodyTfs.lWpTf.position).normalized);

                    // When both angles exceed 20 degrees, the two line objects flip their active
                    // state each time GoldCooldown expires, which makes them blink. Otherwise both
                    // are hidden.
                    if (ang0 > 20f && ang1 > 20f)
                    {
                        if (bodyStat.GoldCooldown.isOver)
                        {
                            bowLineGo0.gameObject.SetActive(!bowLineGo0.gameObject.activeSelf);
                            bowLineGo1.gameObject.SetActive(!bowLineGo1.gameObject.activeSelf);
                            bodyStat.GoldCooldown.reset();
                        }
                    }
                    else
                    {
                        bowLineGo0.gameObject.SetActive(false);
                        bowLineGo1.gameObject.SetActive(false);
                    }

                    // A Lerp factor of 1 returns the target exactly, so each line's z scale snaps
                    // straight to its length.
                    var __length = 1f;

                    var dis0 = Vector3.Distance(bowLine0.position, bowPt0);
                    // The world distance is divided by the root's x scale to get a local length.
                    // Example: distance 3 with root scale 1.5 gives z scale 2.
                    var target0 = dis0 / bodyTfs.rootTf.localScale.x;

                    var dis1 = Vector3.Distance(bowLine1.position, bowPt1);
                    var target1 = dis1 / bodyTfs.rootTf.localScale.x;

                    bowLine0.localScale = new Vector3(1f, 1f, Mathf.Lerp(bowLine0.localScale.z, target0, __length));
                    bowLine1.localScale = new Vector3(1f, 1f, Mathf.Lerp(bowLine1.localScale.z, target1, __length));
                }
            }
            else if (s.name == "demon")
            {
                // State 0 hides the skeleton hand and restores the real hand. Any other state
                // shows the skeleton hand and copies the real hand's rotation onto it.
                if (bodyStat.DemonLeftStat == 0)
                {
                    bodyTfs.otherTfsByName["__leftSkeletonHand"].gameObject.SetActive(false);
                    bodyTfs.lHandTf.localScale = Vector3.one;
                }
                else
                {
                    // A Lerp factor of deltaTime×10 closes that share of the remaining gap on each
                    // call; at 60 frames per second that is about 0.17.
                    var __t = Time.deltaTime * 10f;
                    bodyTfs.otherTfsByName["__leftSkeletonHand"].gameObject.SetActive(true);
                    bodyTfs.otherTfsByName["__leftSkeletonHand"].localRotation = bodyTfs.lHandTf.localRotation;

                    if (bodyStat.DemonLeftStat == 1)
                    {
                        bodyTfs.otherTfsByName["__leftClaw"].gameObject.SetActive(true);
                        bodyTfs.otherTfsByName["__leftStab"].gameObject.SetActive(false);
                    }
                    else if (bodyStat.DemonLeftStat == 2)
                    {
                        bodyTfs.otherTfsByName["__leftStab"].gameObject.SetActive(true);
                        bodyTfs.otherTfsByName["__leftClaw"].gameObject.SetActive(false);
                    }
                    // This is a separate if, not else-if, so states 1 and 2 also reach the else
                    // branch below: skeleton hand at full scale and real hand easing toward 0.
                    if (bodyStat.DemonLeftStat == 3)
                    {
                        // In state 3, the skeleton hand shrinks and the real hand regrows only
                        // while more than 0.08 s of DemonLeftDuration remain; within that margin
                        // both scales stay where they are.
                        if (bodyStat.DemonLeftDuration > Time.time + 0.08f)
                        {
                            bodyTfs.otherTfsByName["__leftSkeletonHand"].localScale =
                            Vector3.one * Mathf.Lerp(bodyTfs.otherTfsByName["__leftSkeletonHand"].localScale.x, 0f, __t);
                            bodyTfs.lHandTf.localScale = Vector3.one * Mathf.Lerp(bodyTfs.lHandTf.localScale.x, 1f, __t);
                        }
                    }
                    else
                    {
                        bodyTfs.otherTfsByName["__leftSkeletonHand"].localScale = Vector3.one;
                        bodyTfs.lHandTf.localScale = Vector3.one * Mathf.Lerp(bodyTfs.lHandTf.localScale.x, 0f, __t);
                    }
                }

                // The right hand follows the same state rules as the left, using DemonRightStat
                // and DemonRightDuration.
                if (bodyStat.DemonRightStat == 0)
                {
                    bodyTfs.otherTfsByName["__rightSkeletonHand"].gameObject.SetActive(false);
                    bodyTfs.rHandTf.localScale = Vector3.one;
                }
                else
                {
                    var __t = Time.deltaTime * 10f;
                    bodyTfs.otherTfsByName["__rightSkeletonHand"].gameObject.SetActive(true);
                    bodyTfs.otherTfsByName["__rightSkeletonHand"].localRotation = bodyTfs.rHandTf.localRotation;

                    if (bodyStat.DemonRightStat == 1)
                    {
                        bodyTfs.otherTfsByName["__rightClaw"].gameObject.SetActive(true);
                        bodyTfs.otherTfsByName["__rightStab"].gameObject.SetActive(false);
                    }
                    else if (bodyStat.DemonRightStat == 2)
                    {
                        bodyTfs.otherTfsByName["__rightStab"].gameObject.SetActive(true);
                        bodyTfs.otherTfsByName["__rightClaw"].gameObject.SetActive(false);
                    }
                    if (bodyStat.DemonRightStat == 3)
                    {
                        if (bodyStat.DemonRightDuration > Time.time + 0.08f)
                        {
                            bodyTfs.otherTfsByName["__rightSkeletonHand"].localScale =
                            Vector3.one * Mathf.Lerp(bodyTfs.otherTfsByName["__rightSkeletonHand"].localScale.x, 0f, __t);
                            bodyTfs.rHandTf.localScale = Vector3.one * Mathf.Lerp(bodyTfs.rHandTf.localScale.x, 1f, __t);
                        }
                    }
                    else
                    {
                        bodyTfs.otherTfsByName["__rightSkeletonHand"].localScale = Vector3.one;
                        bodyTfs.rHandTf.localScale = Vector3.one * Mathf.Lerp(bodyTfs.rHandTf.localScale.x, 0f, __t);
                    }
                }

                // While invincible, every material gets RimLightRaise through an indexed
                // iteration. Once invincibility ends, GoldMatFadeCycle runs for as long as
                // InGoldMatFlag stays set.
                if (bodyStat.InvincibleDuration > Time.time)
                {
                    bodyStat.isInGoldMat = true;
                    var __e = Utils.iteri<Material>().Invoke(new SkillDelegates.RimLightRaise());
                    Utils.iter<Material[]>().Invoke(__e).Invoke(mats);
                }
                else if (bodyStat.InGoldMatFlag)
                {
                    var __e = Utils.iteri<Material>().Invoke(new SkillDelegates.GoldMatFadeCycle(this));
                    Utils.iter<Material[]>().Invoke(__e).Invoke(mats);
                }
            }

            // This is a separate if from the name checks above, so it runs for any name that
            // isGoldMan accepts.
            if (DistanceLimits.isGoldMan(s.name))
            {
                if (bodyStat.InvincibleDuration > Time.time)
                {
                    bodyStat.isInGoldMat = true;
                    bodyStat.isInGold = true;
                    // parryStat is set to 1 during invincibility and -1 afterwards.
                    bodyStat.parryStat = 1;
                    var __e = Utils.iter<Material>().Invoke(new SkillDelegates.RimLightRaiseSimple());
                    Utils.iter<Material[]>().Invoke(__e).Invoke(mats);
                }
                else
                {
                    bodyStat.parryStat = -1;
                    if (bodyStat.InGoldFlag)
                    {
                        bodyStat.isInGold = false;
                        // F# generic equality compares the two clip-name arrays element by
                        // element. Clip times are reapplied only when the current animation still
                        // has the same clips that were stored.
                        var __clipNames = Utils.op_BarGreaterGreater(bodyStat.CurrentAnimation.clipArray, new SkillDelegates.ClipNameSelector());
                        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(__clipNames, bodyStat.ClipNameArray))
                        {
                            Utils.iteri<AnimationClip>().Invoke(new SkillDelegates.ClipTimeApply(this)).Invoke(bodyStat.CurrentAnimation.clipArray);
                        }
                    }

                    if (bodyStat.InGoldMatFlag)
                    {
                        var __e = Utils.iter<Material>().Invoke(new SkillDelegates.GoldMatFadeOut(this));
                        Utils.iter<Material[]>().Invoke(__e).Invoke(mats);
                    }
                }
            }

            // Ticks every element's timer once per call.
            SeqModule.Iterate(new SkillDelegates.ElementTimerTick(this), bodyStat.BuffMap);

            // Balance recovers only while some balance remains and the parry lock has passed; a
            // broken balance is restored by the stun-end step below instead.
            if (bodyStat.BalCount > 0 && Time.time > bodyStat.ParryLockUntil)
            {
                // Fractional recovery builds up in balSingle at the rate deltaTime × BalRecover ×
                // the equipment multiplier.
                bodyStat.balSingle = bodyStat.BalValue + Time.deltaTime * AttrDfn.BalRecover * DistanceLimits.equipAttr(isPlayer, Attr.BalRecover);
                if (bodyStat.BalValue > 1f)
                {
                    // The whole part moves into bal and the fraction stays behind. Example:
                    // BalValue 2.3 leaves balSingle 0.3 and sets bal to the smaller of BalCount+2
                    // and BalMax.
                    var __3 = (int)bodyStat.BalValue;
                    bodyStat.balSingle = bodyStat.BalValue - __3;
                    var balLast = bodyStat.BalCount + __3;
                    var balMax = (int)s.attr(Attr.BalMax);
                    var __src = balLast;

                    bodyStat.bal = balMax < __src ? balMax : __src;
                }
            }

            // At decomposition 100 or more, each expiry of SecondCooldown drains
            // TowerReduceHpOnDecomp HP, never going below 0.
            if (bodyStat.ChrPlusData.DecompValue >= 100 && bodyStat.SecondCooldown.isOver)
            {
                bodyStat.ChrPlusData.hp = Math.Max(bodyStat.ChrPlusData.HpValue - DistanceLimits.TowerReduceHpOnDecomp, 0);
                bodyStat.SecondCooldown.reset();
            }

            // 骨架
            if (Time.time > bodyStat.BonePressRecoverTime)
            {
                // Uses the same accumulate-and-carry pattern as balance, with BoneParams[0] as the
                // rate and BonePressMax as the cap. Recovery waits until BonePressRecoverTime has
                // passed.
                bodyStat.bonePressSingle = bodyStat.BonePressValue + Time.deltaTime * DistanceLimits.BoneParams[0];
                if (bodyStat.BonePressValue > 1f)
                {
                    var __3 = (int)bodyStat.BonePressValue;
                    bodyStat.bonePressSingle = bodyStat.BonePressValue - (float)__3;
                    var bonePressLast = bodyStat.BonePressCount + __3;
                    var bonePressMax = (int)s.attr(Attr.BonePressMax);
                    var __src = bonePressLast;

                    bodyStat.bonePress = bonePressMax < __src ? bonePressMax : __src;
                }
            }

            // 失去平衡倒计时
            if (bodyStat.BalCount <= 0 && Time.time >= bodyStat.StunDuration)
            {
                // Ending the stun clears stunTime, switches to idle, refills balance to BalMax and
                // unlocks the character in one step.
                bodyStat.stunTime = 0f;
                bodyAction.IdleCallback.Invoke(null);
                bodyStat.bal = (int)s.attr(Attr.BalMax);
                bodyStat.isLock = false;
            }

            if (isPlayer)
            {
                // Runs ToughStunRecover only when ToughDuration holds a value; None does nothing.
                OptionModule.Iterate(new SkillDelegates.ToughStunRecover(this), bodyStat.ToughDuration);
            }
        }

        public bool isDge(float value)
        {
            // Dodge succeeds while the animation progress is within DgeTime × value. Example:
            // DgeTime 0.2 and value 1.5 accept progress up to 0.3.
            return bodyStat.ProgressValue <= attr(Attr.DgeTime) * value;
        }

        public bool isGoodParry(float value)
        {
            // An active Lightning buff rules out a good parry before any other test.
            if (isBuffOn(Element.Lightning))
            {
                return false;
            }

            if (bodyStat.ParryStatValue == 0)
            {
                return false;
            }

            if (bodyStat.ParryStatValue == 1)
            {
                return true;
            }

            // Otherwise the progress must fall strictly between 0.02 and 0.02 + 0.17×value; value
            // 1 gives the window 0.02 to 0.19.
            return bodyStat.ProgressValue < 0.02f + 0.17f * value && bodyStat.ProgressValue > 0.02f;
        }

        public void onGoodParryButCrit()
        {
            bodyAction.HitCallback.Invoke(new Tuple<bool, bool>(true, false));
            // The hit callback gets (true, false), the same pair onGoodParried sends when no side
            // is given, and the lock lasts Params[7] seconds.
            bodyStat.lockTime = Time.time + DistanceLimits.Params[7];
        }

        public void setToughTime(ChrPlus chrPlus)
        {
            var s = this;
            // The chance is the ToughChc attribute plus the equipment's ToughChc. On failure,
            // toughTime keeps its previous value.
            if (Utils.chc(s.attr(Attr.ToughChc) + DistanceLimits.equipAttr(isPlayer, Attr.ToughChc)))
            {
                bodyStat.toughTime = FSharpOption<float>.Some(Time.time + DistanceLimits.Params[14]);
            }
        }

        public void onAtkedBonePress(ChrPlus chrPlus, float hpDmg, float balDmg)
        {
            var s = this;
            // Any bone-press change pushes the recovery lock forward by BoneParams[1].
            bodyStat.bonePressRecoverLockTime = Time.time + DistanceLimits.BoneParams[1];
            bodyStat.bonePress = bodyStat.BonePressCount - DistanceLimits.atkedBonePressAdd(hpDmg, balDmg);
            // 骨折！
            if (bodyStat.BonePressCount <= 0)
            {
                // On a break, the press refills to max, the damage level rises by one, and
                // BonePressProtect is set three seconds ahead. Level 3 or higher also runs the
                // tutorial bone-break step.
                bodyStat.bonePress = (int)s.attr(Attr.BonePressMax);
                chrPlus.boneDmgLv = chrPlus.BoneDamageLevel + 1;
                if (chrPlus.BoneDamageLevel >= 3)
                {
                    ChrTutPannelFunc.RunBoneBreak.Invoke(null);
                }
                bodyStat.bonePressProtectTime = Time.time + 3.0f;
                FSharpFunc.ReduceBoneInjCnt.Invoke(null);
                FSharpFunc.bigBoneBreak.Invoke(null);
            }
        }

        /// <summary>
        /// Attacker-side counterpart of onAtkedBonePress. It takes the new value from atkeBonePress
        /// using the current press and the max, and never triggers a break here.
        /// </summary>
        public void onAtkBonePress()
        {
            var s = this;
            bodyStat.bonePressRecoverLockTime = Time.time + DistanceLimits.BoneParams[1];
            bodyStat.bonePress = DistanceLimits.atkeBonePress(bodyStat.BonePressCount, s.attr(Attr.BonePressMax));
        }

        /// <summary>
        /// Each BuffMap entry is a pair of refs: accumulated amount and remaining time. Writing
        /// through them updates the map itself. At 100 or more the element triggers and the amount
        /// resets; above 0.01 only a one-shot effect plays; at or below 0.01 nothing happens.
        /// </summary>
        public void setEle(Element ele, FSharpRef<bool> isInFire, bool isSmall)
        {
            var core = bodyTfs.rootTf;
            var mid = bodyTfs.upperChestTf;

            var __buff = bodyStat.BuffMap[ele];
            var atk = __buff.Item1;
            var time = __buff.Item2;
            if (atk.contents >= 100f)
            {
                atk.contents = 0f;
                switch (ele)
                {
                    case Element.Fire:
                        // Setting the caller's isInFire ref is how onAtked learns to add
                        // FireBuffDmgRatio to this hit.
                        isInFire.contents = true;
                        // Each timed element's duration is its ElementTimeDict entry times the
                        // equipment's BuffTime multiplier.
                        time.contents = DistanceLimits.ElementTimeDict[Element.Fire] * DistanceLimits.equipAttr(isPlayer, Attr.BuffTime);
                        // A loop effect is added only when none exists for the element, so a
                        // repeat trigger refreshes the timer without stacking effects.
                        if (!buffGoDict.ContainsKey(Element.Fire))
                        {
                            buffGoDict.Add(Element.Fire, FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("fireLoop", mid, true)));
                        }
                        break;
                    case Element.Lightning:
                        time.contents = DistanceLimits.ElementTimeDict[Element.Lightning] * DistanceLimits.equipAttr(isPlayer, Attr.BuffTime);
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("lightningBig", core, true));

                        if (!buffGoDict.ContainsKey(Element.Lightning))
                        {
                            buffGoDict.Add(Element.Lightning, FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("lightningLoop", mid, true)));
                        }
                        break;
                    case Element.Freeze:
                        time.contents = DistanceLimits.ElementTimeDict[Element.Freeze] * DistanceLimits.equipAttr(isPlayer, Attr.BuffTime);
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("freezeBig", core, true));

                        if (!buffGoDict.ContainsKey(Element.Freeze))
                        {
                            buffGoDict.Add(Element.Freeze, FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("freezeLoop", mid, true)));
                        }
                        break;
                    case Element.Curse:
                        // Curse, Decay and Holy trigger immediate effects and don't set a timer.
                        bodyStat.setHp(-1);
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("curseBig", mid, false));
                        break;
                    case Element.Decay:
                        // The UI gets the decomposition value from before the increase, together
                        // with the amount being added.
                        FSharpFunc.openDecompUi.Invoke(new Tuple<int, int>(bodyStat.ChrPlusData.DecompValue, EnemyEleBuffMod.DecayAdd));
                        bodyStat.ChrPlusData.decomp = bodyStat.ChrPlusData.DecompValue + EnemyEleBuffMod.DecayAdd;
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("decayBig", mid, true));
                        break;
                    case Element.Corrosion:
                        time.contents = DistanceLimits.ElementTimeDict[Element.Corrosion] * DistanceLimits.equipAttr(isPlayer, Attr.BuffTime);
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("corrosionBig", mid, true));

                        if (!buffGoDict.ContainsKey(Element.Corrosion))
                        {
                            buffGoDict.Add(Element.Corrosion, FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("corrosionLoop", mid, true)));
                        }
                        break;
                    case Element.Crazy:
                        time.contents = DistanceLimits.ElementTimeDict[Element.Crazy] * DistanceLimits.equipAttr(isPlayer, Attr.BuffTime);
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("crazyBig", mid, true));

                        if (!buffGoDict.ContainsKey(Element.Crazy))
                        {
                            buffGoDict.Add(Element.Crazy, FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("crazyLoop", mid, true)));
                        }
                        FSharpFunc.toCrazy.Invoke(isPlayer);
                        break;
                    case Element.Tear:
                        time.contents = DistanceLimits.ElementTimeDict[Element.Tear] * DistanceLimits.equipAttr(isPlayer, Attr.BuffTime);

                        if (!buffGoDict.ContainsKey(Element.Tear))
                        {
                            buffGoDict.Add(Element.Tear, FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("tearLoop", mid, true)));
                        }
                        break;
                    case Element.Holy:
                        FSharpFunc.holyAtk.Invoke(core.position);
                        break;
                    default:
                        break;
                }
            }
            else if (atk.contents > 0.01f)
            {
                switch (ele)
                {
                    case Element.Fire:
                        // Fire picks the smaller "fire" effect when isSmall is set and "fireBig"
                        // otherwise; other elements have a single effect.
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>((isSmall ? "fire" : "fireBig"), mid, false));
                        break;
                    case Element.Lightning:
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("lightning", mid, false));
                        break;
                    case Element.Freeze:
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("freeze", mid, false));
                        break;
                    case Element.Tear:
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("tear", mid, false));
                        break;
                    case Element.Crazy:
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("crazy", mid, false));
                        break;
                    case Element.Curse:
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("curse", mid, false));
                        break;
                    case Element.Decay:
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("decay", mid, false));
                        break;
                    case Element.Corrosion:
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("corrosion", mid, false));
                        break;
                    case Element.Holy:
                        FSharpFunc.showLoopFx.Invoke(new Tuple<string, Transform, bool>("holyAtk", mid, false));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Applies one hit from atkChr to this character and returns the self-parry multiplier used
        /// on the HP damage. HP and balance damage each combine an elemental part with a physical
        /// part. The physical part comes from skill power when a skill supplies it, or from the
        /// attacker's attributes scaled by multipliers and defences otherwise.
        /// </summary>
        public float onAtked(Character atkChr, FSharpOption<SkillData> skillData, bool isSelfParry, FSharpOption<Tuple<float, ChrPlus[]>> connectAltarInfo, FSharpOption<Element> otherEle)
        {
            var s = this;
            // Both ratios index AtkAniLvDmg by the attacker's attack level: the magic level scales
            // skill power, and the normal level scales attribute-based damage.
            var __stabRatio = DistanceLimits.AtkAniLvDmg[atkChr.bodyStat.MagicAtkLevel];
            var __aiStabRatio = DistanceLimits.AtkAniLvDmg[atkChr.bodyStat.NormalAtkLevel];
            Tuple<int, int, int> __1;

            if (skillData != null)
            {
                var __y = skillData.Value;
                // Example: magicPower 40 with ratio 1.25 gives 50, truncated to an int.
                var __eleValue = (int)(__y.magicPower * __stabRatio);
                var __isMagic = __y.magicOnlyFlag && OptionModule.IsSome(atkChr.chrBase.elementOption);

                // Magic-only skills from an attacker with an element put the value in the
                // elemental slot; all other skills put it in the physical slot. buffPower always
                // goes third.
                __1 = __isMagic
                    ? Tuple.Create(__eleValue, 0, __y.buffPower)
                    : Tuple.Create(0, __eleValue, __y.buffPower);
            }
            else
            {
                __1 = Tuple.Create(0, 0, 0);
            }

            // A zero physical source means the attacker's HpDmg and BalDmg attributes are used
            // instead.
            var __dmgSrc = __1.Item2;
            var __eleDmg = __1.Item1;
            var __weakSrc = __1.Item3;
            var __dmgTmp = atkChr.bodyStat.BashFlag ? DistanceLimits.BashRatio : 1f;

            float __dmgBackDmd;
            if (atkChr.isPlayer)
            {
                var __inspireDmg = atkChr.bodyStat.InspireFlag ? DistanceLimits.bodyGiftFlt(atkChr.bodyStat.ChrPlusData.BodyGiftList, BodyGift.Heart_InspireDmg) : 0f;
                var __crystalDmg = atkChr.bodyStat.CrystalFlag ? DistanceLimits.bodyGiftFlt(atkChr.bodyStat.ChrPlusData.BodyGiftList, BodyGift.Crystal_Dmg) : 0f;
                // Player multipliers add up rather than multiply: bash ratio plus the crit gift,
                // plus the inspire and crystal gifts when their flags are set.
                __dmgBackDmd = __dmgTmp + DistanceLimits.bodyGiftFlt(atkChr.bodyStat.ChrPlusData.BodyGiftList, BodyGift.Heart_CritDmg) + __inspireDmg + __crystalDmg;
            }
            else
            {
                __dmgBackDmd = __dmgTmp;
            }
            var __dmgBackAtkRatio = atkChr.isPlayer ? 1f + DistanceLimits.bodyGiftFlt(atkChr.bodyStat.ChrPlusData.BodyGiftList, BodyGift.Heart_Dmg) : 1f;

            // Corrosion on the defender amplifies only attribute-based HP damage; skill damage
            // ignores it.
            var __bWeakRatio = isBuffOn(Element.Corrosion) ? DistanceLimits.Params[13] : 1f;
            var __eleChrDef = DistanceLimits.elementDef(isPlayer);

            var __buffDef = DistanceLimits.buffDef(__eleChrDef);

            // The player's defence also includes EquipDef; dmgDef turns each defence total into
            // the multiplier used below.
            var __hpDefBase = DistanceLimits.equipAttr(isPlayer, Attr.HpDef) + (isPlayer ? DistanceLimits.EquipDef : 0f);
            var __hpAmount = DistanceLimits.dmgDef(__hpDefBase);

            var __balDefBase = DistanceLimits.equipAttr(isPlayer, Attr.BalDef) + (isPlayer ? DistanceLimits.EquipDef : 0f);
            var __balAmount = DistanceLimits.dmgDef(__balDefBase);

            // With no elemental skill damage, the attacker's Element attribute is scaled by
            // equipment and the normal-attack level ratio.
            var __eleDmgTmp = __eleDmg == 0 ? atkChr.attr(Attr.Element) * DistanceLimits.equipAttr(atkChr.isPlayer, Attr.Element) * __aiStabRatio : (float)__eleDmg;
            var ___isHolyOp = isPlayer && __eleDmgTmp > 0.01f;
            // The holy bonus needs a player defender, more than 0.01 elemental damage and a Holy
            // base element on the attacker.
            var ___isHoly = ___isHolyOp && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(ChrDataMod.chrBase(atkChr.name).elementOption, FSharpOption<Element>.Some(Element.Holy));

            var __eleHolyDmg = ___isHoly
                ? (isPlayer ? bodyStat.ChrPlusData.DecompValue * 0.01f * DistanceLimits.HolyDmgByDecay : DistanceLimits.holyDmg())
                : 0f;
            var __eleDmgAtk = __eleDmgTmp * (1f + __eleHolyDmg) * __eleChrDef;

            var __eleDmg2 = __eleDmgAtk * (!atkChr.isPlayer ? DistanceLimits.aiHpEleDmgRatio(atkChr.name) : 1f);

            // These refs can be set by ElementHitApply and setEle and are read later in this
            // method.
            var __isInFire = new FSharpRef<bool>(false);
            var __isTear2 = new FSharpRef<FSharpOption<Element>>(null);

            // Runs only when the attacker's base data has an element; None skips it.
            OptionModule.Iterate(new SkillDelegates.ElementHitApply(this, skillData, isSelfParry, atkChr, __weakSrc, __buffDef, __eleDmg2, __isInFire, __isTear2), atkChr.chrBase.elementOption);

            if (otherEle != null)
            {
                var __otherEle = otherEle.Value;

                var __atkBuff = EnemyEleBuffMod.AttackBuff(__otherEle);
                // The attack buff is added to this character only when the attacker is not the
                // player and this is not a self-parry; the reverse buff below needs a non-player
                // defender.
                if (__atkBuff != null && !atkChr.isPlayer && !isSelfParry)
                {
                    var __selfAtk = this.bodyStat.BuffMap[__otherEle].Item1;
                    // The added amount is reduced by the target's BuffDef equipment and by
                    // buffDef; setEle then triggers the element if the total reached 100.
                    __selfAtk.contents = __selfAtk.contents + __atkBuff.Value * (1f - DistanceLimits.equipAttr(isPlayer, Attr.BuffDef)) * __buffDef;
                    this.setEle(__otherEle, __isInFire, false);
                }

                var __atkedBuff = EnemyEleBuffMod.atked(__otherEle);
                if (__atkedBuff != null && !isPlayer && !isSelfParry)
                {
                    var __otherAtk = atkChr.bodyStat.BuffMap[__otherEle].Item1;
                    __otherAtk.contents = __otherAtk.contents + __atkedBuff.Value * (1f - DistanceLimits.equipAttr(atkChr.isPlayer, Attr.BuffDef)) * __buffDef;
                    atkChr.setEle(__otherEle, __isInFire, false);
                }
            }

            var __eleCrit1 = __eleDmg2 * (1f + (__isInFire.contents ? DistanceLimits.FireBuffDmgRatio : 0f));

            // 平衡
            var __eleBalDmg = __eleCrit1 * DistanceLimits.ElementBalDmgRatio;
            var __skillBalDmg = __dmgSrc != 0
                ? (float)__dmgSrc * DistanceLimits.SkillNormalBalDmgRatio * __dmgBackAtkRatio
                : atkChr.attr(Attr.BalDmg) * __dmgBackAtkRatio * __aiStabRatio * __dmgBackDmd * DistanceLimits.equipAttr(atkChr.isPlayer, Attr.BalDmgRatio) * DistanceLimits.equipAttr(atkChr.isPlayer, Attr.HpBalDmgRatio) * __balAmount;
            var __balDmgAtk = __skillBalDmg * (!atkChr.isPlayer ? DistanceLimits.aiBalDmgRaito(atkChr.name) : 1f);
            var balDmg = __eleBalDmg + __balDmgAtk;

            // 血量
            var __hpDmg = __dmgSrc != 0
                ? (float)__dmgSrc * __dmgBackAtkRatio
                : atkChr.attr(Attr.HpDmg) * __dmgBackAtkRatio * __aiStabRatio * __dmgBackDmd * DistanceLimits.equipAttr(atkChr.isPlayer, Attr.HpDmgRatio) * DistanceLimits.equipAttr(atkChr.isPlayer, Attr.HpBalDmgRatio) * __bWeakRatio * __hpAmount;
            var __hpDmgAtk = __hpDmg * (!atkChr.isPlayer ? DistanceLimits.aiHpDmgRaito(atkChr.name) : 1f);
            var hpDmg = __eleCrit1 + __hpDmgAtk;
            // A stunned target takes the larger of damage+StunHpDmgAdd and damage×StunHpDmgRatio.
            // Example: 10 damage, add 5, ratio 2 gives max(15, 20) = 20.
            var hpDmgTmp = (bodyStat.StunDuration > Time.time) ? Math.Max(hpDmg + DistanceLimits.StunHpDmgAdd, hpDmg * DistanceLimits.StunHpDmgRatio) : hpDmg;

            // A self-parry passes half the damage while the Tear timer runs and none otherwise.
            // Balance damage is not scaled by this multiplier.
            var slfPryRatio = isSelfParry ? (bodyStat.BuffMap[Element.Tear].Item2.Value > 0f ? 0.5f : 0f) : 1f;
            var dmg = hpDmgTmp * slfPryRatio;

            var chrPlus = bodyStat.ChrPlusData;
            // This is evaluated before onAtkedBonePress can raise the damage level, so a break
            // caused by this same hit cannot make it fatal. The chance roll happens only when the
            // earlier conditions hold.
            var __cond6 = isPlayer
                && dmg > 1f
                && chrPlus.BoneDamageLevel == Utils.LastElement<int>(DistanceLimits.BoneDmgedLvs)
                && Utils.chc(DistanceLimits.BoneDeadImmChc - DistanceLimits.equipAttr(isPlayer, Attr.FatalDef));
            var __cond4 = isPlayer && Time.time > bodyStat.BonePressProtectTimer && chrPlus.BoneDamageLevel < Utils.LastElement<int>(DistanceLimits.BoneDmgedLvs);

            // 先加骨折
            if (__cond4)
            {
                this.onAtkedBonePress(chrPlus, dmg, balDmg);
            }

            // Evaluated after the defender's bone press, so a break that raises the level to the
            // last entry also stops the attacker's press.
            var __cond5 = atkChr.isPlayer && Time.time > atkChr.bodyStat.BonePressProtectTimer && chrPlus.BoneDamageLevel < Utils.LastElement<int>(DistanceLimits.BoneDmgedLvs);
            if (__cond5)
            {
                atkChr.onAtkBonePress();
            }

            // Above BoneDmgedLvs[1], and without the Bone_ExtraDmgDef gift, both HP and balance
            // damage are multiplied by 1 + BoneDmgedAtkAdd.
            var __boneDmged = isPlayer
                && chrPlus.BoneDamageLevel > DistanceLimits.BoneDmgedLvs[1]
                && !Utils.exists<BodyGift>().Invoke(new SkillDelegates.BodyGiftEqualityB(BodyGift.Bone_ExtraDmgDef)).Invoke(chrPlus.BodyGiftList);
            var __boneMul2 = __boneDmged ? 1f + DistanceLimits.BoneDmgedAtkAdd : 1f;

            var __dmgBone = dmg * __boneMul2;
            float __dmg0;
            if (__cond6)
            {
                FSharpFunc.bigBoneBreak.Invoke(null);
                __dmg0 = 9999f;
            }
            else
            {
                __dmg0 = __dmgBone;
            }

            // 幸存英雄同生共死
            float __altarRatio = 1f;
            if (isPlayer && connectAltarInfo != null)
            {
                var __altarDmg = connectAltarInfo.Value.Item1;
                var __aliveCnt = Utils.filter<ChrPlus>().Invoke(new SkillDelegates.ConnectAltarAbove()).Invoke(connectAltarInfo.Value.Item2).Length;
                // Damage is split among living linked allies plus this character. Example: altar
                // damage 1.5 with 2 living allies gives 0.5. With none alive the ratio stays 1.
                __altarRatio = __aliveCnt > 0 ? __altarDmg / (__aliveCnt + 1) : 1f;
            }
            var __dmg = __dmg0 * __altarRatio;

            // Casting truncates toward zero, so 0.9 damage removes no HP.
            var hpDmgInt = (int)__dmg;
            var balDmgInt = (int)(balDmg * __boneMul2);
            this.bodyStat.setHp(this.bodyStat.hp - hpDmgInt);
            if (isPlayer && !__cond6)
            {
                // Shares the HP loss with the altar allies unless this was the instant fatal hit.
                OptionModule.Iterate(new SkillDelegates.ChrPlusHpDamage(hpDmgInt), connectAltarInfo);
            }
            this.bodyStat.bal = this.bodyStat.BalCount - balDmgInt;
            if (balDmgInt > 0)
            {
                // Any balance damage also locks parrying for Params[3] seconds.
                this.bodyStat.parryLockTime = Time.time + DistanceLimits.Params[3];
            }

            var myz = this.bodyTfs.rootTf.position.z;
            var atkedz = atkChr.bodyTfs.rootTf.position.z;
            var orig = bodyStat.FwdRightFlag;
            // True when the attacker lies along z on the side FwdRightFlag points to: greater z
            // when facing right, smaller z otherwise. It is sent as the first item of HitCallback.
            var jmpOrig = orig && atkedz > myz ? true : (!orig ? atkedz < myz : false);

            if (this.bodyStat.BalCount <= 0)
            {
                // Breaking balance while already stunned ends the stun instead. Balance refills,
                // the pose returns to Idle, and a short 0.1 s lock applies.
                if (this.bodyStat.StunDuration > Time.time)
                {
                    this.bodyStat.bal = (int)s.attr(Attr.BalMax);
                    bodyAction.HitCallback.Invoke(new Tuple<bool, bool>(jmpOrig, true));
                    bodyAction.SetDefAnimationObjCallback.Invoke(AnimationType.Idle);
                    bodyStat.lockTime = Time.time + 0.1f;
                    bodyStat.stunTime = 0f;
                }
                else
                {
                    bodyAction.HitCallback.Invoke(new Tuple<bool, bool>(jmpOrig, true));
                    bodyAction.SetDefAnimationObjCallback.Invoke(AnimationType.Stun);
                    // A fresh stun lasts Params[5]. The faint tutorial runs only while alive, and
                    // the player also rolls for tough time.
                    bodyStat.stunTime = Time.time + DistanceLimits.Params[5];
                    if (bodyStat.hp > 0)
                    {
                        ChrTutPannelFunc.RunFaint.Invoke(null);
                    }
                    if (isPlayer && this.bodyStat.hp > 0)
                    {
                        s.setToughTime(bodyStat.ChrPlusData);
                    }
                }
            }
            else
            {
                // No hit reaction plays during an Explosion animation, or during an Atk animation
                // when the resistance chance passes while alive. The lock is applied either way
                // and is 1.5 times longer against a bash.
                var __noHit = bodyStat.CurrentAnimation.typeKind == AnimationType.Explosion
                    || (bodyStat.hp > 0
                        && bodyStat.CurrentAnimation.typeKind == AnimationType.Atk
                        && Utils.chc(s.attr(Attr.Resis) + DistanceLimits.equipAttr(isPlayer, Attr.Resis)));
                if (!__noHit)
                {
                    bodyAction.HitCallback.Invoke(new Tuple<bool, bool>(jmpOrig, false));
                }
                bodyStat.lockTime = Time.time + DistanceLimits.Params[7] * (atkChr.bodyStat.BashFlag ? 1.5f : 1f);
            }

            if (this.bodyStat.hp > 0)
            {
                OptionModule.Iterate(new SkillDelegates.EleDictInvoke(), __isTear2.contents);
            }

            // Lets the caller see how much of the hit a self-parry let through: 1, 0.5 or 0.
            return slfPryRatio;
        }

        /// <summary>
        /// Called on the attacker whose attack defChr parried. The defender's parry effect minus
        /// this attacker's stability gives the balance loss. That loss can stun, and short of that
        /// either ends in a resisted shortened lock or a hit reaction with a full lock.
        /// </summary>
        public void onGoodParried(Character defChr, ChrPlus chrPlus, FSharpOption<bool> isL)
        {
            var s = this;
            var parEftMax = defChr.attr(Attr.ParryEft);
            var parEft = defChr.isPlayer ? 1f : DistanceLimits.aiParryEftRatio();
            var atkStable = s.attr(Attr.AtkStability);

            var num = parEftMax * parEft - atkStable * DistanceLimits.equipAttr(isPlayer, Attr.AtkStability);
            // The floor of 5 means every parry removes at least 5 balance. Example: parry effect
            // 30 × ratio 1 minus stability 10 × equipment 1 gives 20.
            var __stab = Math.Max(5f, num);
            if (__stab > 0)
            {
                bodyStat.parryLockTime = Time.time + DistanceLimits.Params[3];
            }

            if (isPlayer && Time.time > bodyStat.BonePressProtectTimer && (chrPlus.BoneDamageLevel < Utils.LastElement<int>(DistanceLimits.BoneDmgedLvs)))
            {
                // The parry loss counts as balance damage with no HP damage for the bone-press
                // calculation.
                s.onAtkedBonePress(chrPlus, 0f, __stab);
            }

            // 架势崩溃！
            bodyStat.bal = Math.Max(-10, bodyStat.BalCount) - (int)__stab;
            if (bodyStat.BalCount <= 0)
            {
                bodyStat.stunTime = Time.time + DistanceLimits.Params[5];
                bodyAction.HitCallback.Invoke(new Tuple<bool, bool>(true, true));
                bodyAction.SetDefAnimationObjCallback.Invoke(AnimationType.Stun);
                ChrTutPannelFunc.RunFaint.Invoke(null);
                if (!isPlayer)
                {
                    // An AI gets a random tough window between Params[14] and Params[15]; the
                    // method returns here, so no resist roll follows a stun.
                    bodyStat.toughTime = FSharpOption<float>.Some(Time.time + Utils.rdm(DistanceLimits.Params[14], DistanceLimits.Params[15]));
                }
                return;
            }

            // AI lock durations are half the player's.
            var hitRatio = isPlayer ? 1f : 0.5f;

            Utils.forRecord(@"完美招架必然硬直");

            // A successful resistance roll, unless IgnoreResis is set, gives a lock half as long
            // and skips the hit reaction.
            if (!DistanceLimits.IgnoreResis && Utils.chc(s.attr(Attr.Resis) + DistanceLimits.equipAttr(isPlayer, Attr.Resis)))
            {
                bodyStat.lockTime = Time.time + DistanceLimits.Params[6] * 0.5f * hitRatio;
                return;
            }

            // Without a side the generic hit callback is used; with one, ParryHitCallback receives
            // the side flag.
            if (isL == null)
            {
                bodyAction.HitCallback.Invoke(new Tuple<bool, bool>(true, false));
            }
            else
            {
                bodyAction.ParryHitCallback.Invoke(isL.Value);
            }
            bodyStat.lockTime = Time.time + DistanceLimits.Params[6] * hitRatio;
        }

        public void rfshRotTask()
        {
            var _cond = bodyStat.FwdRightFlag;
            // The target rotation follows the current facing: FwdRot when FwdRightFlag is set,
            // BwdRot otherwise.
            var _back = _cond ? AniUtils.FwdRot : AniUtils.BwdRot;

            FSharpFunc<Unit, Unit> cancelAction = new SkillDelegates.RotateToward(this, _back);

            // Stores a new rotation task in antr.rotTask, replacing whatever task was there. It is
            // built from pending, cancel, empty and snap delegates that all aim at the same
            // rotation.
            antr.rotTask = Utils.excute<Task>(new Task(new SkillDelegates.RotationPending(this, _back), cancelAction, new SkillDelegates.EmptyUnitA(), new SkillDelegates.SnapRotation(this, _back)));
        }

        public static Character crud(GameObject go, bool isPlayer, bool isFwdRight)
        {
            // The animation source returns a triple: animation objects, avatar masks and accessory
            // animation data.
            var __tmp = CSharpFunc.aniObjs.Invoke(go);

            var aniAccsValue = __tmp.Item3;
            var avatarMasks = __tmp.Item2;
            var aniObjs = __tmp.Item1;

            var antr = CSharpFunc.antr.Invoke(new Tuple<GameObject, AvatarMask[]>(go, avatarMasks));

            var bodyTfs = BodyTfs.FromAnimatorRoot(go.transform);

            var aniByKind = new Dictionary<AnimationType, List<AniObj>>();
            var namedAnis = new List<AniObj>();
            var bucketA = new List<AniObj>();
            var bucketB = new List<AniObj>();
            var bucketC = new List<AniObj>();
            var bucketD = new List<AniObj>();
            var bucketE = new List<AniObj>();
            // bucketD is not handed to AniObjBucketSort, so AniClips receives it as an empty
            // array.
            Utils.iter<AniObj>().Invoke(new SkillDelegates.AniObjBucketSort(aniByKind, namedAnis, bucketA, bucketB, bucketC, bucketE)).Invoke(aniObjs);

            var namedPairs = Utils.toArray<Tuple<AniObj, FSharpOption<string>>>().Invoke(SeqModule.Map(new SkillDelegates.PairWithNone(), namedAnis));
            var accPairs = Utils.op_BarGreaterGreater(aniAccsValue, new SkillDelegates.PairWithSome());
            // Named animations are paired with None and accessory animations with Some, then
            // joined into one sequence that is indexed by clip name.
            var allPairs = Utils.op_PlusPlus(namedPairs, accPairs);

            // Groups the animations sorted per AnimationType into arrays keyed by type.
            var gAnims = ExtraTopLevelOperators.CreateDictionary(SeqModule.Map(new SkillDelegates.GroupToArray(), aniByKind));
            var idxByClpName = ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(allPairs, new SkillDelegates.NameOptionPair()));

            var aniClips = new AniClips(
                gAnims,
                idxByClpName,
                Utils.toArray<AniObj>().Invoke(bucketA),
                Utils.toArray<AniObj>().Invoke(bucketB),
                Utils.toArray<AniObj>().Invoke(bucketC),
                Utils.toArray<AniObj>().Invoke(bucketD),
                Utils.toArray<AniObj>().Invoke(bucketE));

            var bodyStat = BodyStat.CreateDefault(isFwdRight);

            // Every callback starts as an empty delegate, so the calls made by onAtked, upd and
            // onGoodParried do nothing until these are replaced.
            var bodyAction = new BodyAction(
                new SkillDelegates.EmptyUnitB(),
                new SkillDelegates.EmptyBoolA(),
                new SkillDelegates.EmptyUnitC(),
                new SkillDelegates.EmptyBoolB(),
                new SkillDelegates.EmptyBoolC(),
                new SkillDelegates.EmptyUnitD(),
                new SkillDelegates.EmptyBoolD(),
                new SkillDelegates.EmptyUnitE(),
                new SkillDelegates.EmptyUnitF(),
                new SkillDelegates.EmptyTupleSkip(),
                new SkillDelegates.EmptyBoolPairSkip(),
                new SkillDelegates.EmptyBoolE(),
                new SkillDelegates.EmptyUnitG(),
                new SkillDelegates.EmptyAniTypA(),
                new SkillDelegates.EmptyAniTypB());

            Material[][] mats;
            // The gold-man check runs before the name checks. Demon and hero take materials only
            // from renderers their filters accept; any other object gets no materials.
            if (DistanceLimits.isGoldMan(go.name))
            {
                mats = Utils.op_BarGreaterGreater(go.GetComponentsInChildren<Renderer>(), new SkillDelegates.RendererMaterialsA());
            }
            else if (go.name == "demon")
            {
                var renderers = go.GetComponentsInChildren<Renderer>();
                mats = Utils.op_BarGreaterGreater(Utils.filter<Renderer>().Invoke(new SkillDelegates.IsBodyOrObjRenderer()).Invoke(renderers), new SkillDelegates.RendererMaterialsB());
            }
            else if (go.name == "hero")
            {
                var renderers = go.GetComponentsInChildren<Renderer>();
                mats = Utils.op_BarGreaterGreater(Utils.filter<Renderer>().Invoke(new SkillDelegates.IsBodyRenderer()).Invoke(renderers), new SkillDelegates.RendererMaterialsC());
            }
            else
            {
                mats = new Material[0][];
            }

            // Starts with an empty effect dictionary and an empty task; the real update task is
            // installed below.
            var chr = new Character(
                isPlayer,
                bodyTfs,
                aniClips,
                antr,
                bodyStat,
                bodyAction,
                new Dictionary<Element, GameObject>(),
                Utils.empTask(),
                mats);

            // Balance and bone press can only be seeded once the Character exists, because attr
            // reads its name, bodyStat and chrBase.
            chr.bodyStat.bal = (int)chr.attr(Attr.BalMax);
            chr.bodyStat.bonePress = (int)chr.attr(Attr.BonePressMax);
            // upd runs once immediately, so weapon scales and other visuals are set before the
            // first task-driven update.
            chr.upd();
            chr.updTask = Utils.excute<Task>(Utils.task(new SkillDelegates.CharacterUpdateCallB(chr)));
            return chr;
        }
    }
}
