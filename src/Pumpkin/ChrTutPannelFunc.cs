/*
 * Holds replaceable hooks for tutorial-panel events, each a function from Unit to Unit that starts
 * as a no-op returning null. Other code can assign new functions to the settable properties, and
 * although EleDict is get-only, its entries can still be replaced by key. ElementTupleMapper
 * produces pairs of an element and a no-op hook, matching the shape of EleDict entries.
 */
using System.Collections.Generic;
using Pumpkin;
using Microsoft.FSharp;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Pumpkin
{
    public static class ChrTutPannelFunc
    {
        public static FSharpFunc<Unit, Unit> RunBoneBreak { get; set; } = FSharpFunc<Unit, Unit>.FromConverter(a => null);
        public static FSharpFunc<Unit, Unit> RunFaint { get; set; } = FSharpFunc<Unit, Unit>.FromConverter(a => null);
        public static FSharpFunc<Unit, Unit> RunAwake { get; set; } = FSharpFunc<Unit, Unit>.FromConverter(a => null);
        public static FSharpFunc<Unit, Unit> RunComboDamage { get; set; } = FSharpFunc<Unit, Unit>.FromConverter(a => null);
        /// <summary>
        /// Only five elements have entries, so indexing with any other Element throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<Element, FSharpFunc<Unit, Unit>> EleDict { get; } = new Dictionary<Element, FSharpFunc<Unit, Unit>>
         {
             { Element.Fire, FSharpFunc<Unit, Unit>.FromConverter(a => null) },
             { Element.Bleeding, FSharpFunc<Unit, Unit>.FromConverter(a => null) },
             { Element.Poisoned, FSharpFunc<Unit, Unit>.FromConverter(a => null) },
             { Element.Electricity, FSharpFunc<Unit, Unit>.FromConverter(a => null) },
             { Element.Caustic, FSharpFunc<Unit, Unit>.FromConverter(a => null) }
         };

        /// <summary>
        /// Pairs an element with a hook that does nothing.
        /// </summary>
        internal sealed class ElementTupleMapper : FSharpFunc<Element, System.Tuple<Element, FSharpFunc<Unit, Unit>>>
        {
            internal ElementTupleMapper()
            {
            }

            /// <summary>
            /// Returns the element unchanged together with a new no-op hook.
            /// </summary>
            public override System.Tuple<Element, FSharpFunc<Unit, Unit>> Invoke(Element x) =>
                new System.Tuple<Element, FSharpFunc<Unit, Unit>>(x, FSharpFunc<Unit, Unit>.FromConverter(a => null));
        }
    }
}
