using Microsoft.FSharp.Core;

namespace Pumpkin
{
    /// <summary>
    /// Values of SaveData.GameMode: 0 the story, 1 the challenge tower.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class GameModeTyp
    {
        public const int StoreStory = 0;
    }
}
