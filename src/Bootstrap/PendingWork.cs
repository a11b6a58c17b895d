namespace Bootstrap
{
    /// <summary>
    /// The load tasks LoadingFunc is running.
    /// </summary>
    internal static class PendingWork
    {
        // Nothing is loading at start.
        internal static Pumpkin.TaskArr LoadTaskArr = new Pumpkin.TaskArr(new Pumpkin.Task[0]);
    }
}
