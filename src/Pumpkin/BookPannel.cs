/*
 * Rolls the four books offered at the bookshelf. rfshBook builds one index per entry of
 * UiManager.BookSprites, shuffles them, and takes the first four shuffled values as sprite
 * indices. BookNameFiller then writes each index with a title and author pair into
 * SaveData.BookNames. The pairs are upper-cased and always come in the same order. Because the
 * indices come from one shuffled list, the four books get four different sprites.
 */
namespace Pumpkin
{
    using System;
    using System.Diagnostics;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class BookPannel
    {
        public static FSharpFunc<Unit, Unit> ToOssuaryByBook
        {
            get
            {
                return Bootstrap.UiRegistry.ToOssuaryByBook;
            }
            set
            {
                Bootstrap.UiRegistry.ToOssuaryByBook = value;
            }
        }

        public static LineIdx Idx
        {
            get
            {
                return Bootstrap.UiRegistry.BookEmptyIdx;
            }
        }

        public static void rfshBook()
        {
            var array = Utils.op_DotDotGreater<int>(UiManager.BookSprites.Length, new IdentityIndex());

            Utils.shuffle(array);

            // IndexLookup reads positions 0 to 3 of the shuffled array. This needs at least four
            // book sprites, because ArrayModule.Get throws on an index past the end.
            var BookSpriteIdxs = Utils.op_DotDotGreater<int>(4, new IndexLookup(array));

            var BookNameTestCases = new[]
            {
                Tuple.Create("sword in the deep", "Orvanel"),

                Tuple.Create("red for Puheim", "Destrin"),

                Tuple.Create("A short-lived city-state", "callowen"),

                Tuple.Create("Frenzy", "MiraSolt")
            };

            // Writes slots 0 to 3 of SaveData.BookNames. Only the sprites are random; titles and
            // authors follow the fixed list order.
            Utils.forDo(4, new BookNameFiller(BookSpriteIdxs, BookNameTestCases));
        }

        [Serializable]
        internal sealed class NoOpAction : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        [Serializable]
        internal sealed class IdentityIndex : FSharpFunc<int, int>
        {
            public override int Invoke(int x)
            {
                return Operators.Identity(x);
            }
        }

        [Serializable]
        internal sealed class IndexLookup : FSharpFunc<int, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int[] array;

            public IndexLookup(int[] array)
            {
                this.array = array;
            }

            public override int Invoke(int index)
            {
                return ArrayModule.Get(this.array, index);
            }
        }

        [Serializable]
        internal sealed class BookNameFiller : FSharpFunc<int, Unit>
        {
            public int[] idxs;

            public Tuple<string, string>[] names;

            public BookNameFiller(int[] idxs, Tuple<string, string>[] names)
            {
                this.idxs = idxs;

                this.names = names;
            }

            /// <summary>
            /// Stores the entry as a sprite index, a title and an author. Both strings are
            /// upper-cased with ToUpper.
            /// </summary>
            public override Unit Invoke(int i)
            {
                var bookNames = SaveData.BookNames;

                var tuple = this.names[i];

                bookNames[i] = new Tuple<int, string, string>(this.idxs[i],
                    tuple.Item1.ToUpper(),
                    tuple.Item2.ToUpper());

                return null;
            }
        }
    }
}
