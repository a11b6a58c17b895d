/*
 * Adapts HeroMod.ProcessInput to an F# unit function: each Invoke passes blinkCondf, blinkPosf and
 * its unit argument, then returns null as unit.
 */
namespace Pumpkin {
    public static partial class HeroMod {

        internal sealed partial class BlinkInvoker : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> {
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.Unit a) {
                HeroMod.ProcessInput(blinkCondf, blinkPosf, a);
                return null;
            }
        }
    }
}
