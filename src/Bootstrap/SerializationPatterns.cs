/*
 * Builds the shared regexes, bracket splitters and separator tokens used for serialization text,
 * all in one static constructor pass. Every field except Tally is readonly, so each consumer sees
 * the same instances once the type is first touched.
 */
namespace Bootstrap
{
    using System.Diagnostics;
    using System.Text.RegularExpressions;
    using Microsoft.FSharp.Core;
    using System.Collections.Generic;
    using Pumpkin;
    static class SerializationPatterns
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Regex AngleBracketReg;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Regex SquareBracketReg;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Regex BigBracketReg;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<string> RegexStrs;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<bool, FSharpFunc<string, string[]>> angleBracketStrsCore;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<bool, FSharpFunc<string, string[]>> squareBracketStrsCore;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<bool, FSharpFunc<string, string[]>> bigBracketStrsCore;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.DimSeparator ArrSep;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.DimSeparator StrSep;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator FixSep;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator UnionSep;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator FirstSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator SecondSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator ThirdSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator FourthSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator FifthSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Tally;
        static SerializationPatterns()
        {
            // The concatenated pattern is (?<=(<))[.\s\S]*?(?=(>)). The lookarounds keep both
            // brackets out of the match, and the lazy quantifier stops at the nearest ">". So
            // "a<b>c<d>" yields "b" and "d", and "<>" yields an empty match.
            Regex angleRegex = new Regex(string.Concat(string.Concat(string.Concat(string.Concat("(?<=(", "<"), "))[.\\s\\S]*?(?=("), ">"), "))"));
            AngleBracketReg = angleRegex;
            // Matches a non-empty group with no square bracket inside, brackets included. In
            // "[[1,2]]" only the innermost "[1,2]" matches.
            Regex squareRegex = new Regex("\\[[^\\[\\]]+\\]");
            SquareBracketReg = squareRegex;
            // Runs from a "{" to the first following "}" and needs at least one character between
            // them. Only "}" is excluded, so "{a{b}}" matches "{a{b}", and "{}" matches nothing.
            Regex bigRegex = new Regex("{[^}]+}");
            BigBracketReg = bigRegex;
            // Starts empty, and nothing in this constructor adds to it.
            List<string> collected = new List<string>();
            RegexStrs = collected;
            // The three splitters are built from SerDes's own regexes and the given open and close
            // strings, not from the three regexes built above.
            Regex angleSplitRegex = SerDes.AngleBracketReg;
            string angleOpen = "<";
            string angleClose = ">";
            SerDes.AngleBracketSplitter angleSplitter = new SerDes.AngleBracketSplitter(angleSplitRegex, angleOpen, angleClose);
            angleBracketStrsCore = angleSplitter;
            Regex squareSplitRegex = SerDes.SquareBracketReg;
            string squareOpen = "[";
            string squareClose = "]";
            SerDes.SquareBracketSplitter squareSplitter = new SerDes.SquareBracketSplitter(squareSplitRegex, squareOpen, squareClose);
            squareBracketStrsCore = squareSplitter;
            Regex bigSplitRegex = SerDes.BigBracketReg;
            string bigOpen = "{";
            string bigClose = "}";
            SerDes.BigBracketSplitter bigSplitter = new SerDes.BigBracketSplitter(bigSplitRegex, bigOpen, bigClose);
            bigBracketStrsCore = bigSplitter;
            // The two dimension separators use "_" and "="; every token after them is a plain
            // Separator.
            SerDes.DimSeparator underscoreDim = new SerDes.DimSeparator("_");
            ArrSep = underscoreDim;
            SerDes.DimSeparator equalsDim = new SerDes.DimSeparator("=");
            StrSep = equalsDim;
            SerDes.Separator colon = new SerDes.Separator(":");
            FixSep = colon;
            SerDes.Separator hash = new SerDes.Separator("#");
            UnionSep = hash;
            SerDes.Separator comma = new SerDes.Separator(",");
            FirstSeparator = comma;
            SerDes.Separator at = new SerDes.Separator("@");
            SecondSeparator = at;
            // This token's text comes from Utils.NewLine rather than a literal.
            SerDes.Separator newLine = new SerDes.Separator(Utils.NewLine);
            ThirdSeparator = newLine;
            // The tokens ",", ",," and ",,," are distinct objects whose texts are prefixes of one
            // another, so ",,," also contains both shorter tokens.
            SerDes.Separator doubleComma = new SerDes.Separator(",,");
            FourthSeparator = doubleComma;
            SerDes.Separator tripleComma = new SerDes.Separator(",,,");
            FifthSeparator = tripleComma;
        }
    }
}
