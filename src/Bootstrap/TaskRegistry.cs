/*
 * Holds the four process-wide task managers and the small F# closure classes that pools and
 * managers use as callbacks. The static constructor creates two separate TaskMgr and two separate
 * TaskArrMgr instances, which TaskMgrMod exposes. The manager closures walk tasks by index: a task
 * whose flag is set is updated, and any other task is added to tempTasks. The remover closures
 * then take each tempTasks entry out of tasks by value. Removing only after a full updater pass
 * keeps indexes stable; removing during it would shift later tasks down so one is skipped.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Bootstrap
{
    internal static class TaskRegistry
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.TaskMgr TaskUpd;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.TaskMgr TaskLateUpd;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.TaskArrMgr TaskArrUpd;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Pumpkin.TaskArrMgr TaskArrLateUpd;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int IdCounter;
        
        /// <summary>
        /// Runs once, before the first use of any TaskRegistry member, so the first read of one
        /// manager creates all four.
        /// </summary>
        static TaskRegistry()
        {
            Pumpkin.TaskMgr task = new Pumpkin.TaskMgr();
            TaskRegistry.TaskUpd = task;
            Pumpkin.TaskMgr taskMgr = new Pumpkin.TaskMgr();
            TaskRegistry.TaskLateUpd = taskMgr;
            Pumpkin.TaskArrMgr taskArrMgr = new Pumpkin.TaskArrMgr();
            TaskRegistry.TaskArrUpd = taskArrMgr;
            Pumpkin.TaskArrMgr taskArrMgr1 = new Pumpkin.TaskArrMgr();
            TaskRegistry.TaskArrLateUpd = taskArrMgr1;
        }
        
        [Serializable]
        internal sealed class PoolGetter<T> : FSharpFunc<int, T>
        {
            public Pumpkin.Pool<T> Pool;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PoolGetter(Pumpkin.Pool<T> pool)
            {
                this.Pool = pool;
            }
            
            /// <summary>
            /// Reads slot x of Pool.pool and passes it to openf before returning it, so every fetch
            /// runs openf, even when the same index is fetched again.
            /// </summary>
            public override T Invoke(int x)
            {
                T v = this.Pool.pool[x];
                this.Pool.openf.Invoke(v);
                return v;
            }
        }
        
        [Serializable]
        internal sealed class PoolReleaser<T> : OptimizedClosures.FSharpFunc<int, T, Unit>
        {
            public Pumpkin.Pool<T> Pool;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PoolReleaser(Pumpkin.Pool<T> pool)
            {
                this.Pool = pool;
            }
            
            /// <summary>
            /// closef runs only for slots past Pool.index: with index 3, j = 4 closes x, while j =
            /// 3 or lower leaves it untouched. Returning null is F#'s runtime form of unit.
            /// </summary>
            public override Unit Invoke(int j, T x)
            {
                if (j > this.Pool.index) {
                    return this.Pool.closef.Invoke(x);
                }
                return null;
            }
        }
        
        [Serializable]
        internal sealed class PoolGenerator<T> : FSharpFunc<int, T>
        {
            public Pumpkin.Pool<T> Pool;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PoolGenerator(Pumpkin.Pool<T> pool)
            {
                this.Pool = pool;
            }
            
            /// <summary>
            /// The index is ignored: every call asks generatef for a value, passing null as the
            /// unit argument.
            /// </summary>
            public override T Invoke(int index)
            {
                return this.Pool.generatef.Invoke(null);
            }
        }
        
        [Serializable]
        internal sealed class AlwaysTrue : FSharpFunc<int, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AlwaysTrue()
            {
            }
            
            public override bool Invoke(int index)
            {
                return true;
            }
        }
        
        [Serializable]
        internal sealed class TaskFlagSetter : FSharpFunc<Pumpkin.Task, Unit>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TaskFlagSetter()
            {
            }
            
            /// <summary>
            /// Sets the flag that TaskMgrUpdater and TaskArrMgrUpdater check, so that task is
            /// updated rather than moved to tempTasks.
            /// </summary>
            public override Unit Invoke(Pumpkin.Task x)
            {
                x.flag = true;
                return null;
            }
        }
        
        [Serializable]
        internal sealed class TaskArrUpdater : FSharpFunc<Pumpkin.Task, Unit>
        {
            public Pumpkin.TaskArr Arr;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TaskArrUpdater(Pumpkin.TaskArr arr)
            {
                this.Arr = arr;
            }
            
            /// <summary>
            /// Sets Arr._flag after every task it updates, so a single updated task leaves the
            /// whole array flagged.
            /// </summary>
            public override Unit Invoke(Pumpkin.Task t)
            {
                t.Update();
                this.Arr._flag = true;
                return null;
            }
        }
        
        [Serializable]
        internal sealed class TaskFlagReader : FSharpFunc<Pumpkin.Task, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TaskFlagReader()
            {
            }
            
            public override bool Invoke(Pumpkin.Task t)
            {
                return t.flag;
            }
        }
        
        [Serializable]
        internal sealed class TaskMgrUpdater : FSharpFunc<int, Unit>
        {
            public Pumpkin.TaskMgr Mgr;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TaskMgrUpdater(Pumpkin.TaskMgr mgr)
            {
                this.Mgr = mgr;
            }
            
            /// <summary>
            /// Example: with three tasks flagged true, false, true, running this for i = 0, 1, 2
            /// updates tasks 0 and 2 and adds task 1 to tempTasks. Shaped as FSharpFunc&lt;int,
            /// Unit&gt;, it matches the body type that ForDo.Repeat takes.
            /// </summary>
            public override Unit Invoke(int i)
            {
                if (this.Mgr.tasks[i].flag) {
                    this.Mgr.tasks[i].Update();
                } else {
                    this.Mgr.tempTasks.Add(this.Mgr.tasks[i]);
                }
                return null;
            }
        }
        
        [Serializable]
        internal sealed class TaskMgrRemover : FSharpFunc<int, Unit>
        {
            public Pumpkin.TaskMgr Mgr;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TaskMgrRemover(Pumpkin.TaskMgr mgr)
            {
                this.Mgr = mgr;
            }
            
            /// <summary>
            /// i indexes tempTasks, not tasks; the task is then found in tasks by value.
            /// </summary>
            public override Unit Invoke(int i)
            {
                this.Mgr.tasks.Remove(this.Mgr.tempTasks[i]);
                return null;
            }
        }
        
        [Serializable]
        internal sealed class TaskArrMgrUpdater : FSharpFunc<int, Unit>
        {
            public Pumpkin.TaskArrMgr ArrMgr;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TaskArrMgrUpdater(Pumpkin.TaskArrMgr arrMgr)
            {
                this.ArrMgr = arrMgr;
            }
            
            /// <summary>
            /// Same index walk as TaskMgrUpdater, applied to TaskArr entries: flagged arrays are
            /// updated, and the rest are collected in tempTasks.
            /// </summary>
            public override Unit Invoke(int i)
            {
                if (this.ArrMgr.tasks[i].flag) {
                    this.ArrMgr.tasks[i].Update();
                } else {
                    Pumpkin.TaskArr taskArr = this.ArrMgr.tasks[i];
                    List<Pumpkin.TaskArr> taskArrs = this.ArrMgr.tempTasks;
                    taskArrs.Add(taskArr);
                }
                return null;
            }
        }
        
        [Serializable]
        internal sealed class TaskArrMgrRemover : FSharpFunc<int, Unit>
        {
            public Pumpkin.TaskArrMgr ArrMgr;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TaskArrMgrRemover(Pumpkin.TaskArrMgr arrMgr)
            {
                this.ArrMgr = arrMgr;
            }
            
            /// <summary>
            /// i indexes tempTasks; the array is found in tasks by value.
            /// </summary>
            public override Unit Invoke(int i)
            {
                this.ArrMgr.tasks.Remove(this.ArrMgr.tempTasks[i]);
                return null;
            }
        }
    }
}
