namespace Pumpkin {

using Microsoft.FSharp.Core;
using System;

public static partial class ChrPannel {
    internal sealed partial class StepAction {
        /// <summary>
        /// Back from another panel: this panel runs again for the step, as it was left.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            return _Back.Invoke(step);
        }
    }

    internal sealed partial class StepDefaultAction {
        /// <summary>
        /// Back from the detail view to choosing bodies.
        /// </summary>
        public override Unit Invoke(Unit unitVar0) {
            AtkGrid.stopAllTasks();
            RedBg.lerp();
            updOnSelChr(step, false, true);
            return null;
        }
    }

    internal sealed partial class AtkEntryKeySelector {
        /// <summary>
        /// The attack's key, without its level.
        /// </summary>
        public override Tuple<string, FSharpOption<string>> Invoke(Tuple<Tuple<string, FSharpOption<string>>, int> tupledArg) {
            return tupledArg.Item1;
        }
    }
}
}
