using System.Collections.Generic;
using Pumpkin;
using Microsoft.FSharp;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Pumpkin
{
    /// <summary>
    /// Tutorial hooks, each starting as a no-op that ignores its argument and returns null, so
    /// callers can invoke them before the game assigns real handlers.
    /// </summary>
    public static class ChrTutPannelFunc
    {
        public static FSharpFunc<Unit, Unit> RunBoneBreak { get => Bootstrap.SkillDelegates.TutPannelRunA; set => Bootstrap.SkillDelegates.TutPannelRunA = value; }
        public static FSharpFunc<Unit, Unit> RunFaint { get => Bootstrap.SkillDelegates.TutPannelRunB; set => Bootstrap.SkillDelegates.TutPannelRunB = value; }
        public static FSharpFunc<Unit, Unit> RunAwake { get => Bootstrap.SkillDelegates.TutPannelRunC; set => Bootstrap.SkillDelegates.TutPannelRunC = value; }
        public static FSharpFunc<Unit, Unit> RunComboDamage { get => Bootstrap.SkillDelegates.TutPannelRunD; set => Bootstrap.SkillDelegates.TutPannelRunD = value; }
        /// <summary>
        /// Holds one hook per element; the getter has no setter, so handlers are swapped by
        /// replacing dictionary entries rather than the dictionary itself.
        /// </summary>
        public static Dictionary<Element, FSharpFunc<Unit, Unit>> EleDict => Bootstrap.SkillDelegates.ElementActionMap;

        internal sealed class BoneBreakStub : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit a) { Utils.empf<Unit>(a); return null; }
        }

        internal sealed class FaintStub : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit a) { Utils.empf<Unit>(a); return null; }
        }

        internal sealed class AwakeStub : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit a) { Utils.empf<Unit>(a); return null; }
        }

        internal sealed class ComboDamageStub : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit a) { Utils.empf<Unit>(a); return null; }
        }

        /// <summary>
        /// Every element starts with a no-op tip.
        /// </summary>
        internal sealed class ElementTupleMapper : FSharpFunc<Element, System.Tuple<Element, FSharpFunc<Unit, Unit>>>
        {
            public override System.Tuple<Element, FSharpFunc<Unit, Unit>> Invoke(Element x)
            {
                return new System.Tuple<Element, FSharpFunc<Unit, Unit>>(x, FSharpFunc<Unit, Unit>.FromConverter(a => null));
            }
        }
    }
}
