/*
 * Holds the function objects that SkillMod.Add passes to the Utils and SeqModule iteration
 * helpers. RemoveUnlistedSkill destroys a pool's objects and queues its key, and RemoveSkillEntry
 * then removes the queued keys. AddSkillIfMissing builds pools from CreateSkillGoInstance for
 * names not yet present. The action objects return null as F#'s unit value.
 */
namespace Pumpkin
{
    using System;
    using System.Collections.Generic;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    using UnityEngine;
    using UnityEngine.UI;
    
    
    public static partial class SkillMod
    {
        /// <summary>
        /// string.Equals(string, string) compares ordinally and case-sensitively, so "Fire" and
        /// "fire" count as different skills.
        /// </summary>
        internal class StringEqualsPredicate : FSharpFunc<string,bool>
        {
            
            public string x;
            public StringEqualsPredicate(string x) : 
                    base()
            {
                this.x = x;
            }
            
            public override bool Invoke(string y)
            {
                return string.Equals(x, y);
            }
        }
        
        internal class DestroySkillGo : FSharpFunc<global::Pumpkin.SkillGo,Microsoft.FSharp.Core.Unit>
        {
            
            public DestroySkillGo() : 
                    base()
            {
            }
            
            public override Microsoft.FSharp.Core.Unit Invoke(global::Pumpkin.SkillGo a)
            {
                // Destroying the root GameObject also destroys its children, and Unity performs
                // the destruction at the end of the current frame.
                UnityEngine.Object.Destroy(a.rootTransform.gameObject);
                return null;
            }
        }
        
        internal class RemoveUnlistedSkill : FSharpFunc<string,Microsoft.FSharp.Core.Unit>
        {
            
            public string[] skillNames;
            public List<string> strs;
            public RemoveUnlistedSkill(string[] skillNames, List<string> strs) : 
                    base()
            {
                this.skillNames = skillNames;
                this.strs = strs;
            }
            
            /// <summary>
            /// Runs once per current dictionary key. When the key is not in skillNames, it destroys
            /// every object in the pool's all and records the key in strs. It does not remove the
            /// key itself, because its caller is still enumerating the dictionary's keys.
            /// </summary>
            public override Microsoft.FSharp.Core.Unit Invoke(string x)
            {
                string[] arg00;
                SkillGo[] all;
                string arg002;
                arg00 = this.skillNames;
                arg002 = x;
                if (!Utils.exists<string>().Invoke(new global::Pumpkin.SkillMod.StringEqualsPredicate(arg002)).Invoke(arg00))
                {
                    all = global::Pumpkin.SkillMod.SkillGoDict[x].all;
                    Utils.iter<global::Pumpkin.SkillGo>().Invoke(new global::Pumpkin.SkillMod.DestroySkillGo()).Invoke(all);
                    this.strs.Add(x);
                    return null;
                }
                else
                {
                    return null;
                }
            }
        }
        
        internal class RemoveSkillEntry : FSharpFunc<string,Microsoft.FSharp.Core.Unit>
        {
            
            public RemoveSkillEntry() : 
                    base()
            {
            }
            
            public override Microsoft.FSharp.Core.Unit Invoke(string x)
            {
                // Dictionary.Remove on an absent key returns false and changes nothing.
                global::Pumpkin.SkillMod.SkillGoDict.Remove(x);
                return null;
            }
        }
        
        /// <summary>
        /// Uses the same ordinal comparison as StringEqualsPredicate, here against existing
        /// dictionary keys.
        /// </summary>
        internal class KeyEqualsPredicate : FSharpFunc<string,bool>
        {
            
            public string x;
            public KeyEqualsPredicate(string x) : 
                    base()
            {
                this.x = x;
            }
            
            public override bool Invoke(string y)
            {
                return string.Equals(x, y);
            }
        }
        
        internal class CreateSkillGoInstance : FSharpFunc<int,SkillGo>
        {
            
            public string x;
            public CreateSkillGoInstance(string x) : 
                    base()
            {
                this.x = x;
            }
            
            /// <summary>
            /// The int argument is ignored. Each call instantiates a new copy of the prefab that
            /// Load(x) returns, so SkillParent and, in bundle mode, SkillBundle must already be set
            /// by Init.
            /// </summary>
            public override SkillGo Invoke(int _arg1)
            {
                GameObject tmp;
                Transform arg00;
                tmp = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(SkillMod.Load(x));
                arg00 = tmp.transform;
                SkillGo result;
                result = global::Pumpkin.SkillGo.FromRootTransform(arg00);
                result.rootTransform.SetParent(SkillMod.SkillParent);
                // The copy is parented under SkillParent and deactivated, so it stays hidden until
                // the pool hands it out for show.
                result.rootTransform.gameObject.SetActive(false);
                return result;
            }
        }
        
        internal class AddSkillIfMissing : FSharpFunc<string,Microsoft.FSharp.Core.Unit>
        {
            
            public AddSkillIfMissing() : 
                    base()
            {
            }
            
            public override Microsoft.FSharp.Core.Unit Invoke(string x)
            {
                FSharpFunc<string,bool> arg00;
                arg00 = new global::Pumpkin.SkillMod.KeyEqualsPredicate(x);
                // A linear scan over Keys gives the same answer as ContainsKey for non-null names.
                // If a name is repeated in skillNames, the later occurrences find the key added by
                // the first one and do nothing.
                if (SeqModule.Exists<string>(arg00, global::Pumpkin.SkillMod.SkillGoDict.Keys))
                {
                    return null;
                }
                else
                {
                    // The count 2 and the factory are passed to op_DotDotGreater, and its result
                    // seeds the new LoopPool. The check above keeps Dictionary.Add from throwing
                    // on a duplicate key.
                    global::Pumpkin.SkillMod.SkillGoDict.Add(x, new LoopPool<SkillGo>(Utils.op_DotDotGreater<global::Pumpkin.SkillGo>(2, new global::Pumpkin.SkillMod.CreateSkillGoInstance(x))));
                    return null;
                }
            }
        }
    }
}
