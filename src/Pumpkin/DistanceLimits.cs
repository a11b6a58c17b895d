namespace Pumpkin
{
    using Microsoft.FSharp.Core;

    /// <summary>The game's balance values and constants.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class DistanceLimits
    {
    }
}
