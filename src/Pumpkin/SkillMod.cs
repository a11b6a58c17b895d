/*
 * Keeps pooled skill effect objects per skill name and places one at a character's body when that
 * skill is shown. All state lives on Bootstrap.SoundConfig: the three properties only forward
 * reads and writes there. Init must run first, because it creates the dictionary, the parent
 * transform and, in bundle mode, the bundle that Load reads. Add then matches the dictionary to a
 * list of names, and showSkill takes the named pool's NextItem and shows it at a position and
 * rotation picked by the skill's placeKind.
 */
namespace Pumpkin
{
    using System.Collections.Generic;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    using UnityEngine;
    using UnityEngine.UI;
    
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class SkillMod
    {
        
        /// <summary>
        ///assetbundle
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static UnityEngine.AssetBundle SkillBundle
        {
            get
            {
                // Storage is on Bootstrap.SoundConfig, so a set here replaces the bundle for every
                // other reader of that field.
                return global::Bootstrap.SoundConfig.SkillBundle;
            }
            set
            {
                global::Bootstrap.SoundConfig.SkillBundle = value;
            }
        }
        
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static Dictionary<string,LoopPool<global::Pumpkin.SkillGo>> SkillGoDict
        {
            get
            {
                // Maps a skill name to the pool of its instantiated objects; Add is the only code
                // here that adds or removes keys.
                return global::Bootstrap.SoundConfig.SkillGoDict;
            }
            set
            {
                global::Bootstrap.SoundConfig.SkillGoDict = value;
            }
        }
        

        /// <summary>
        ///skillgo
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static UnityEngine.Transform SkillParent
        {
            get
            {
                return global::Bootstrap.SoundConfig.SkillParent;
            }
            set
            {
                global::Bootstrap.SoundConfig.SkillParent = value;
            }
        }
        
        /// <summary>
        /// The source depends on IsLoadFromAb: in bundle mode the bare name is used as the asset
        /// name, otherwise loadGo receives it with a "skill/" prefix, so "fire" becomes
        /// "skill/fire". Bundle mode needs Init to have set SkillBundle.
        /// </summary>
        internal static UnityEngine.GameObject Load(string x)
        {
            string arg00;
            if (global::Pumpkin.CSharpFunc.IsLoadFromAb)
            {
                return SkillBundle.LoadAsset<UnityEngine.GameObject>(x);
            }
            else
            {
                arg00 = "skill/" + x;
                return global::Pumpkin.CSharpFunc.loadGo.Invoke(arg00);
            }
        }
        
        public static void Init()
        {
            Dictionary<string,LoopPool<global::Pumpkin.SkillGo>> matchValue;
            Transform tars;
            // A fresh dictionary replaces any earlier one, and the objects in the old pools are
            // not destroyed here.
            matchValue = new Dictionary<string,LoopPool<global::Pumpkin.SkillGo>>();
            SkillGoDict = matchValue;
            // Each call creates another "SkillPar" object, and SkillParent refers only to the
            // newest one.
            tars = new UnityEngine.GameObject("SkillPar").transform;
            SkillParent = tars;
            if (global::Pumpkin.CSharpFunc.IsLoadFromAb)
            {
                AssetBundle value;
                value = global::Pumpkin.Utils.loadAb("skill");
                SkillBundle = value;
            }
            return;
        }
        
        /// <summary>
        /// Runs in three passes in this order: find keys missing from skillNames and destroy their
        /// objects, remove those keys, then add pools for new names. Removal waits until after the
        /// Keys enumeration, because changing a Dictionary while enumerating it throws. For
        /// example, keys {a, b} with skillNames [b, c] destroy and remove a, keep b unchanged, and
        /// add c.
        /// </summary>
        public static void Add(string[] skillNames)
        {
            List<string> strs;
            string[] arg00;
            strs = new global::System.Collections.Generic.List<string>();
            FSharpFunc<string,Microsoft.FSharp.Core.Unit> arg001 = new global::Pumpkin.SkillMod.RemoveUnlistedSkill(skillNames, strs);
            Microsoft.FSharp.Collections.SeqModule.Iterate<string>(arg001, SkillGoDict.Keys);
            Microsoft.FSharp.Collections.SeqModule.Iterate<string>(new global::Pumpkin.SkillMod.RemoveSkillEntry(), strs);
            arg00 = skillNames;
            Utils.iter<string>().Invoke(new global::Pumpkin.SkillMod.AddSkillIfMissing()).Invoke(arg00);
            return;
        }
        
        /// <summary>
        /// skillName must be a key in both DistanceLimits.SkillDataDict and SkillGoDict, or an
        /// indexer throws KeyNotFoundException before anything is shown.
        /// </summary>
        public static void showSkill(global::Pumpkin.Character self, string skillName)
        {
            global::Pumpkin.SkillData matchValue;
            global::Pumpkin.SkillGo matchValue1;
            global::Pumpkin.InitPlace offset;
            UnityEngine.Vector3 position;
            UnityEngine.Quaternion qua;
            matchValue = global::Pumpkin.DistanceLimits.SkillDataDict[skillName];
            matchValue1 = SkillGoDict[skillName].NextItem;
            offset = matchValue.placeKind;
            // Every branch except the last forces x to 0. For example, UpperChest with upperChestTf at
            // (1.5, 2.0, 3.0) gives (0, 2.0, 3.0).
            if (offset == global::Pumpkin.InitPlace.UpperChest)
            {
                float arg101;
                float arg201;
                arg101 = 0.0f;
                arg201 = self.bodyTfsData.upperChestTf.position.y;
                position = new UnityEngine.Vector3(arg101, arg201, self.bodyTfsData.upperChestTf.position.z);
            }
            else
            {
                if (offset == global::Pumpkin.InitPlace.Chest || offset == global::Pumpkin.InitPlace.LowerChest)
                {
                    float arg102;
                    float arg202;
                    arg102 = 0.0f;
                    arg202 = self.bodyTfsData.lWpTf.position.y;
                    position = new UnityEngine.Vector3(arg102, arg202, self.bodyTfsData.lWpTf.position.z);
                }
                else
                {
                    // Neck takes y from rHandTf but z from rWpTf.
                    if (offset == global::Pumpkin.InitPlace.Neck)
                    {
                        float arg103;
                        float arg203;
                        arg103 = 0.0f;
                        arg203 = self.bodyTfsData.rHandTf.position.y;
                        position = new UnityEngine.Vector3(arg103, arg203, self.bodyTfsData.rWpTf.position.z);
                    }
                    else
                    {
                        // Any other place uses rootTf's full position, keeping its x.
                        position = self.bodyTfsData.rootTf.position;
                    }
                }
            }
            // Only LowerChest takes lWpTf's rotation. Chest uses lWpTf's position but rootTf's rotation.
            if (offset == global::Pumpkin.InitPlace.LowerChest)
            {
                qua = self.bodyTfsData.lWpTf.rotation;
            }
            else
            {
                qua = self.bodyTfsData.rootTf.rotation;
            }
            // The character's playerFlag is passed on unchanged together with the chosen position
            // and rotation.
            matchValue1.show(self.playerFlag, position, qua);
            return;
        }
    }
}
