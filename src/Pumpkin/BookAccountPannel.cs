namespace Pumpkin
{
    using Microsoft.FSharp.Core;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class BookAccountPannel
    {
        /// <summary>
        /// The value lives in the registry's StoryText slot.
        /// </summary>
        public static string BookName
        {
            get
            {
                return Bootstrap.UiRegistry.StoryText;
            }
            set
            {
                Bootstrap.UiRegistry.StoryText = value;
            }
        }
    }
}
