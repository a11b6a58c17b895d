using Pumpkin;

namespace Bootstrap
{
    /// <summary>
    /// The loading screen's work list, shared by every loader in LoadingFunc.
    /// </summary>
    internal static class PendingWork
    {
        internal static TaskArr Items = new TaskArr(new Pumpkin.Task[0]);
    }
}
