/*
 * Runs body with each index from 0 up to cnt - 1 in order; with cnt of zero or below, body never
 * runs.
 */
using Microsoft.FSharp.Core;

namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static class ForDo
    {
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static void Repeat(int cnt, FSharpFunc<int, Unit> body)
        {
            int i = 0;
            while (i < cnt)
            {
                body.Invoke(i);
                i += 1;
            }
        }
    }
}
