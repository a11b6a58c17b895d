/*
 * Gives public read access to the four task managers held in Bootstrap.TaskRegistry. Each getter
 * returns the same instance on every call, and the first read of any of them runs TaskRegistry's
 * static constructor, creating all four.
 */
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class TaskMgrMod
    {
        /// <summary>
        /// There is no setter, so callers can change what a manager holds but never swap the
        /// manager itself.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static TaskMgr TaskUpd
        {
            get
            {
                return Bootstrap.TaskRegistry.TaskUpd;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static TaskMgr TaskLateUpd
        {
            get
            {
                return Bootstrap.TaskRegistry.TaskLateUpd;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static TaskArrMgr TaskArrUpd
        {
            get
            {
                return Bootstrap.TaskRegistry.TaskArrUpd;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static TaskArrMgr TaskArrLateUpd
        {
            get
            {
                return Bootstrap.TaskRegistry.TaskArrLateUpd;
            }
        }
    }
}
