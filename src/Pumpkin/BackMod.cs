/*
 * Keeps a stack of B-button actions in the shared UiRegistry list and runs the newest one when B
 * is pressed. Callers push actions with add, can wrap the top action with addLastFunc, and empty
 * the stack with clear. StartBackWatcher schedules a BackButtonWatcher, which pops the top action
 * through InvokeTopBackAction.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Bootstrap;

namespace Pumpkin
{
    public static class BackMod
    {
        /// <summary>
        /// Reads and writes go straight to UiRegistry, so every caller shares one list; the last
        /// element is the top of the stack.
        /// </summary>
        internal static List<FSharpFunc<Unit, Unit>> BackPrePannelFuncs
        {
            get => UiRegistry.BackPrePannelFuncs;
            set => UiRegistry.BackPrePannelFuncs = value;
        }

        /// <summary>
        /// Pushes what the B button does next; the newest entry runs first.
        /// </summary>
        public static void add(FSharpFunc<Unit, Unit> f)
        {
            BackPrePannelFuncs.Add(f);
        }

        public static void clear()
        {
            BackPrePannelFuncs.Clear();
        }

        /// <summary>
        /// The list must not be empty; the watcher checks Count before calling. The removal uses
        /// the index read before the call. It is skipped if the action emptied the list, for
        /// example by calling clear.
        /// </summary>
        public static void InvokeTopBackAction()
        {
            int idx = BackPrePannelFuncs.Count - 1;
            BackPrePannelFuncs[idx].Invoke(null);
            if (BackPrePannelFuncs.Count == 0)return;
            BackPrePannelFuncs.RemoveAt(idx);
        }
        /// <summary>
        /// Replaces the top entry with a ChainedAction. When isNewfFront is true, newf runs before
        /// the old entry; otherwise it runs after. The list needs at least one entry.
        /// </summary>
        public static void addLastFunc(bool isNewfFront, FSharpFunc<Unit, Unit> newf)
        {
	        var f = BackPrePannelFuncs[BackPrePannelFuncs.Count - 1];
	        BackPrePannelFuncs[BackPrePannelFuncs.Count - 1] = new ChainedAction(newf, isNewfFront, f);
        }
        
        public static Task StartBackWatcher() => InputAuthMod.task(100, new BackButtonWatcher());

        [Serializable]
        internal sealed class ChainedAction : FSharpFunc<Unit, Unit>
        {
	        public FSharpFunc<Unit, Unit> NewFunc;

	        public bool isNewfFront;

	        public FSharpFunc<Unit, Unit> NextFunc;
	        
	        [System.Diagnostics.DebuggerNonUserCode]
	        internal ChainedAction(FSharpFunc<Unit, Unit> newf, bool isNewfFront, FSharpFunc<Unit, Unit> f)
	        {
		        this.NewFunc = newf;
		        this.isNewfFront = isNewfFront;
		        this.NextFunc = f;
	        }
	        
	        /// <summary>
	        /// Returns the result of whichever action runs second.
	        /// </summary>
	        public override Unit Invoke(Unit unitVar0)
	        {
		        if (isNewfFront)
		        {
			        NewFunc.Invoke(null);
			        return NextFunc.Invoke(null);
		        }

		        NextFunc.Invoke(null);
		        return NewFunc.Invoke(null);
	        }
        }

        [Serializable]
        internal sealed class BackButtonWatcher : FSharpFunc<Unit, Unit>
        {
	        [System.Diagnostics.DebuggerNonUserCode]
	        internal BackButtonWatcher()
	        {
	        }

	        public override Unit Invoke(Unit unitVar0)
	        {
		        // Does nothing during input adjustment or when the stack is empty.
		        if (!GameInput.IsInInputAdjust && BackMod.BackPrePannelFuncs.Count > 0 
		                                      && InputResponse.btnDown("b")) {
			        BackMod.InvokeTopBackAction();
			        return null;
		        }

		        return null;
	        }
        }
    }
}
