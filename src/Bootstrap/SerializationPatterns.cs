namespace Bootstrap
{
    using System.Diagnostics;
    using System.Text.RegularExpressions;
    using Microsoft.FSharp.Core;
    using System.Collections.Generic;
    using Pumpkin;
    /// <summary>
    /// Holds the shared regexes, bracket splitters and separators for reading and writing saved and
    /// configuration text. Every readonly field is assigned once, in the static constructor.
    /// </summary>
    static class SerializationPatterns
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Regex AngleBracketRegex;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Regex SquareBracketRegex;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Regex BigBracketRegex;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly List<string> CollectedStrings;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<bool, FSharpFunc<string, string[]>> AngleBracketSplitter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<bool, FSharpFunc<string, string[]>> SquareBracketSplitter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpFunc<bool, FSharpFunc<string, string[]>> BigBracketSplitter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.DimSeparator UnderscoreDimSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.DimSeparator EqualsDimSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator ColonSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator HashSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator CommaSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator AtSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator NewLineSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator DoubleCommaSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SerDes.Separator TripleCommaSeparator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Tally;
        static SerializationPatterns()
        {
            // Lookbehind and lookahead keep the angle brackets out of each match, and the lazy
            // quantifier stops at the first closing bracket. For "a<b>c<d>" the matches are "b"
            // and "d". The class [.\s\S] matches any character, so a match can span line breaks.
            Regex angleRegex = new Regex(string.Concat(string.Concat(string.Concat(string.Concat("(?<=(", "<"), "))[.\\s\\S]*?(?=("), ">"), "))"));
            AngleBracketRegex = angleRegex;
            // This matches only an innermost bracketed run, with its brackets included. For
            // "[a[b]]" it matches "[b]". Empty "[]" never matches.
            Regex squareRegex = new Regex("\\[[^\\[\\]]+\\]");
            SquareBracketRegex = squareRegex;
            // Unlike the square pattern, this does not exclude an inner opening brace. For
            // "{a{b}}" it matches "{a{b}". Empty "{}" never matches.
            Regex bigRegex = new Regex("{[^}]+}");
            BigBracketRegex = bigRegex;
            List<string> collected = new List<string>();
            CollectedStrings = collected;
            Regex angleSplitRegex = SerDes.AngleBracketReg;
            string angleOpen = "<";
            string angleClose = ">";
            // This is stored as a curried FSharpFunc, so a caller supplies the bool first and then
            // the string, and gets back the split parts.
            SerDes.AngleBracketSplitter angleSplitter = new SerDes.AngleBracketSplitter(angleSplitRegex, angleOpen, angleClose);
            AngleBracketSplitter = angleSplitter;
            Regex squareSplitRegex = SerDes.SquareBracketReg;
            string squareOpen = "[";
            string squareClose = "]";
            SerDes.SquareBracketSplitter squareSplitter = new SerDes.SquareBracketSplitter(squareSplitRegex, squareOpen, squareClose);
            SquareBracketSplitter = squareSplitter;
            Regex bigSplitRegex = SerDes.BigBracketReg;
            string bigOpen = "{";
            string bigClose = "}";
            SerDes.BigBracketSplitter bigSplitter = new SerDes.BigBracketSplitter(bigSplitRegex, bigOpen, bigClose);
            BigBracketSplitter = bigSplitter;
            SerDes.DimSeparator underscoreDim = new SerDes.DimSeparator("_");
            UnderscoreDimSeparator = underscoreDim;
            SerDes.DimSeparator equalsDim = new SerDes.DimSeparator("=");
            EqualsDimSeparator = equalsDim;
            SerDes.Separator colon = new SerDes.Separator(":");
            ColonSeparator = colon;
            SerDes.Separator hash = new SerDes.Separator("#");
            HashSeparator = hash;
            SerDes.Separator comma = new SerDes.Separator(",");
            CommaSeparator = comma;
            SerDes.Separator at = new SerDes.Separator("@");
            AtSeparator = at;
            // This splits on Utils.NewLine rather than a literal line break, so text must use that
            // same line ending.
            SerDes.Separator newLine = new SerDes.Separator(Utils.NewLine);
            NewLineSeparator = newLine;
            // ",,", ",,," and "," are separate separators. Text holding ",,," also contains the
            // shorter comma markers.
            SerDes.Separator doubleComma = new SerDes.Separator(",,");
            DoubleCommaSeparator = doubleComma;
            SerDes.Separator tripleComma = new SerDes.Separator(",,,");
            TripleCommaSeparator = tripleComma;
        }
    }
}
