using Microsoft.FSharp.Core;

namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class TaskMgrMod
    {
        [CompilationMapping(SourceConstructFlags.Value)]
        public static TaskMgr TaskUpd
        {
            get
            {
                // Tasks registered here run in the Update phase.
                return Bootstrap.TaskRegistry.UpdateMgr;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static TaskMgr TaskLateUpd
        {
            get
            {
                // Tasks registered here run after every Update, in LateUpdate.
                return Bootstrap.TaskRegistry.LateUpdateMgr;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static TaskArrMgr TaskArrUpd
        {
            get
            {
                return Bootstrap.TaskRegistry.UpdateArrMgr;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static TaskArrMgr TaskArrLateUpd
        {
            get
            {
                return Bootstrap.TaskRegistry.LateUpdateArrMgr;
            }
        }
    }
}
