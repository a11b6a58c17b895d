/*
 * Drives the task managers frame by frame with Update and checks a shared log of start, update and
 * end calls, plus each task's flag and whether the manager still lists it.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Xunit;

namespace Pumpkin.Tests
{
    public class TaskTests
    {
        static Task Counting(List<string> log, string name, int updates)
        {
            // The condition and update closures share this count, so each update lowers it and the
            // condition fails at zero; with 2, the task updates twice and then ends.
            var left = updates;
            return new Task(
                FSharpFunc<Unit, bool>.FromConverter(_ => left > 0),
                FSharpFunc<Unit, Unit>.FromConverter(_ => { left--; log.Add(name + " update"); return null; }),
                FSharpFunc<Unit, Unit>.FromConverter(_ => { log.Add(name + " start"); return null; }),
                FSharpFunc<Unit, Unit>.FromConverter(_ => { log.Add(name + " end"); return null; }));
        }

        [Fact]
        public void AManagedTaskStartsOnceUpdatesWhileItsConditionHoldsThenEndsAndIsRemoved()
        {
            var log = new List<string>();
            var mgr = new TaskMgr();
            var task = Counting(log, "a", 2);
            mgr.add(task);
            // Three updates cover the start, two updates and the end, but the ended task stays
            // listed until the next Update.
            for (var i = 0; i < 3; i++) mgr.Update();
            Assert.Equal(new[] { "a start", "a update", "a update", "a end" }, log);
            Assert.False(task.flag);
            Assert.Contains(task, mgr.tasks);
            mgr.Update();
            Assert.DoesNotContain(task, mgr.tasks);
        }

        [Fact]
        public void ATaskArrayRunsItsTasksOneAfterAnotherAndEndsWithTheLast()
        {
            var log = new List<string>();
            var mgr = new TaskArrMgr();
            var arr = new TaskArr(new[] { Counting(log, "a", 1), Counting(log, "b", 1) });
            mgr.add(arr);
            for (var i = 0; i < 4; i++) mgr.Update();
            Assert.Equal(new[] { "a start", "a update", "a end", "b start", "b update", "b end" }, log);
            // This extra Update clears the array's flag; the one after removes it.
            mgr.Update();
            Assert.False(arr.flag);
            Assert.Contains(arr, mgr.tasks);
            mgr.Update();
            Assert.DoesNotContain(arr, mgr.tasks);
        }
    }
}
