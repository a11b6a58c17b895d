/*
 * Holds one animation clip's settings: a clip name, an animation type, an end time, an event list,
 * an integer IK type and a speed. Name, type, IK type and speed are read-only, while end time and
 * events can be reassigned. Equality, ordering and hashing cover all six fields. Two text paths
 * exist: editStrs and editObj turn a record into label/text pairs for editing and back, with the
 * name carried separately; serCore and desCore flatten one record into six joined parts and back,
 * and SerializeAll and DeserializeAll join or split many records with a second separator. Writer
 * and reader must agree on part indices for round trips to hold.
 */
namespace Pumpkin {
    using System;
    using System.Diagnostics;
    using System.Collections;
    using System.Globalization;
    using Microsoft.FSharp.Core;


    /// <summary>
    /// Comparison and equality visit fields in declaration order (name, type, end time, events, IK
    /// type, speed) and stop at the first difference; names compare ordinally, so "Walk" sorts
    /// before "walk" because uppercase letters have lower code points.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AniInfo : IEquatable<AniInfo>, IStructuralEquatable, IComparable<AniInfo>, IComparable, IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ClipName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AnimationType Kind;
        /// <summary>
        /// Duration and Events are the only fields with setters (endTime, aniEvts); both feed
        /// equality, comparison and hashing, so reassigning them on an instance already used as a
        /// dictionary key or kept in a sorted set changes where it belongs.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public float Duration;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public AnimationEvent[] Events;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int IkKind;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal float Speed;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name
        {
            get
            {
                return this.ClipName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public AnimationType aniTyp
        {
            get
            {
                return this.Kind;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public float endTime
        {
            get
            {
                return this.Duration;
            }
            set
            {
                this.Duration = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public AnimationEvent[] aniEvts
        {
            get
            {
                return this.Events;
            }
            set
            {
                this.Events = value;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int ikTyp
        {
            get
            {
                return this.IkKind;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public float spd
        {
            get
            {
                return this.Speed;
            }
        }

        /// <summary>
        /// Arguments are stored as given; the events array is kept by reference, so later writes to
        /// the caller's array show up in this record.
        /// </summary>
        public AniInfo(string name, AnimationType aniTyp, float endTime, AnimationEvent[] aniEvts, int ikTyp, float spd)
        {
            this.ClipName = name;
            this.Kind = aniTyp;
            this.Duration = endTime;
            this.Events = aniEvts;
            this.IkKind = ikTyp;
            this.Speed = spd;
        }

        public override string ToString()
        {
            // The %+A format prints the record structurally, field by field, rather than the type
            // name.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AniInfo, string>>(new PrintfFormat<FSharpFunc<AniInfo, string>, Unit, string, string, AniInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Used for the enum type (cast to int) and the IK type; returns only -1, 0 or 1.
        /// </summary>
        private static int CompareInts(int x, int y)
        {
            return (x < y) ? -1 : ((x > y) ? 1 : 0);
        }

        /// <summary>
        /// Ordinary floats are settled by the three tests, e.g. 1.5 against 2.0 returns -1 at the
        /// first; only when one or both values are NaN do all three fail, and the pair goes to the
        /// supplied comparer.
        /// </summary>
        private static int CompareSingles(IComparer comparer, float x, float y)
        {
            if (x < y) {
                return -1;
            }
            if (x > y) {
                return 1;
            }
            if (x == y) {
                return 0;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comparer, x, y);
        }

        public int CompareTo(AniInfo obj)
        {
            // A null argument ranks below any instance.
            if (obj == null) {
                return 1;
            }
            int num = string.CompareOrdinal(this.ClipName, obj.ClipName);
            if (num != 0) {
                return num;
            }
            num = CompareInts((int)this.Kind, (int)obj.Kind);
            if (num != 0) {
                return num;
            }
            num = CompareSingles(LanguagePrimitives.GenericComparer, this.Duration, obj.Duration);
            if (num != 0) {
                return num;
            }
            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<AnimationEvent[]>(LanguagePrimitives.GenericComparer, this.Events, obj.Events);
            if (num != 0) {
                return num;
            }
            num = CompareInts(this.IkKind, obj.IkKind);
            if (num != 0) {
                return num;
            }
            return CompareSingles(LanguagePrimitives.GenericComparer, this.Speed, obj.Speed);
        }

        /// <summary>
        /// A non-AniInfo argument makes the cast throw InvalidCastException; null passes the cast
        /// and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((AniInfo)obj);
        }

        /// <summary>
        /// Same field order as CompareTo(AniInfo), but the supplied comparer decides NaN floats and
        /// the events array.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            AniInfo aniInfo = (AniInfo)obj;
            if (aniInfo == null) {
                return 1;
            }
            int num = string.CompareOrdinal(this.ClipName, aniInfo.ClipName);
            if (num != 0) {
                return num;
            }
            num = CompareInts((int)this.Kind, (int)aniInfo.Kind);
            if (num != 0) {
                return num;
            }
            num = CompareSingles(comp, this.Duration, aniInfo.Duration);
            if (num != 0) {
                return num;
            }
            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<AnimationEvent[]>(comp, this.Events, aniInfo.Events);
            if (num != 0) {
                return num;
            }
            num = CompareInts(this.IkKind, aniInfo.IkKind);
            if (num != 0) {
                return num;
            }
            return CompareSingles(comp, this.Speed, aniInfo.Speed);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Folds fields in reverse declaration order, Speed first and name last; each step adds
            // the constant, the field's hash and the running hash shifted left 6 and right 2.
            // Starting from 0, the first step yields -1640531527 plus Speed's hash. A null name
            // contributes 0.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.Speed) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (this.IkKind + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<AnimationEvent[]>(comp, this.Events) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, this.Duration) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((int)this.Kind + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (((this.ClipName == null) ? 0 : this.ClipName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Floats compare with ==, so a NaN end time or speed makes a record unequal even to itself
        /// here; the comparer is applied only to the events array.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            AniInfo aniInfo = obj as AniInfo;
            if (aniInfo == null) {
                return false;
            }
            return string.Equals(this.ClipName, aniInfo.ClipName)
                && this.Kind == aniInfo.Kind
                && this.Duration == aniInfo.Duration
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<AnimationEvent[]>(comp, this.Events, aniInfo.Events)
                && this.IkKind == aniInfo.IkKind
                && this.Speed == aniInfo.Speed;
        }

        public static AniInfo Empty {
            get
            {
                // Each call builds a new instance with end time and speed 1 and no events, so
                // callers may reassign its fields without affecting other callers.
                return new AniInfo("name", AnimationType.None, 1f, new AnimationEvent[0], 0, 1f);
            }
        }

        /// <summary>
        /// Returns four label/ref-cell pairs in the order aniTyp, endTime, ikTyp, spd, plus one
        /// string array per event. The type is written as its integer value and the name is left
        /// out. The ref cells let an editor change text in place before handing it to editObj.
        /// </summary>
        public Tuple<Tuple<string, FSharpRef<string>>[], string[][]> editStrs {
            get
            {
                Tuple<string, FSharpRef<string>>[] fields = new Tuple<string, FSharpRef<string>>[4];
                fields[0] = new Tuple<string, FSharpRef<string>>("aniTyp", Operators.Ref<string>(Utils.enumInt<AnimationType>(this.Kind).ToString(CultureInfo.InvariantCulture)));
                fields[1] = new Tuple<string, FSharpRef<string>>("endTime", Operators.Ref<string>(Utils.fltStr2(this.Duration)));
                fields[2] = new Tuple<string, FSharpRef<string>>("ikTyp", Operators.Ref<string>(this.IkKind.ToString(CultureInfo.InvariantCulture)));
                fields[3] = new Tuple<string, FSharpRef<string>>("spd", Operators.Ref<string>(Utils.fltStr2(this.Speed)));
                return new Tuple<Tuple<string, FSharpRef<string>>[], string[][]>(fields, Utils.op_BarGreaterGreater<AnimationEvent, string[]>(this.Events, new Bootstrap.SkillDelegates.UnionEditStringsSerializer()));
            }
        }

        /// <summary>
        /// Item1 supplies the name, Item2 the four values in editStrs order, and Item3 one string
        /// array per event. Fewer than four values throws IndexOutOfRangeException.
        /// </summary>
        public static AniInfo editObj(Tuple<string, string[], string[][]> _arg1)
        {
            string[][] eventStrs = _arg1.Item3;
            string[] values = _arg1.Item2;
            string clipName = _arg1.Item1;
            AnimationType kind = Utils.enumByInt<AnimationType>(LanguagePrimitives.ParseInt32(values[0]));
            string durationText = values[1];
            // Underscores are stripped before parsing, so "1_000.5" becomes 1000.5. The invariant
            // culture makes the dot the decimal mark regardless of the machine's locale.
            float duration = float.Parse((durationText == null) ? null : durationText.Replace("_", ""), NumberStyles.Float, CultureInfo.InvariantCulture);
            int ikKind = LanguagePrimitives.ParseInt32(values[2]);
            string speedText = values[3];
            float speed = float.Parse((speedText == null) ? null : speedText.Replace("_", ""), NumberStyles.Float, CultureInfo.InvariantCulture);
            return new AniInfo(clipName, kind, duration, Utils.op_BarGreaterGreater<string[], AnimationEvent>(eventStrs, new Bootstrap.SkillDelegates.AniEvtFromStringsDeserializer()), ikKind, speed);
        }

        public string serCore {
            get
            {
                // The part order differs from the constructor's: speed sits at index 4 and events
                // at 5, and desCore reads the same indices.
                string[] array = new string[6];
                array[0] = Serializer.Serialize(this.ClipName);
                array[1] = Serializer.Serialize(this.Kind);
                array[2] = Serializer.Serialize(this.Duration);
                array[3] = Serializer.Serialize(this.IkKind);
                array[4] = Serializer.Serialize(this.Speed);
                // Events are first converted to objects, then serialized together as one array
                // part.
                array[5] = Serializer.SerializeArray(Utils.op_BarGreaterGreater<AnimationEvent, object>(this.Events, new Bootstrap.SkillDelegates.AniEvtAsObject()));
                return Serializer.FirstSeparator.join(array);
            }
        }

        public static AniInfo desCore(string str)
        {
            // The input must split into at least six parts, or indexing throws
            // IndexOutOfRangeException.
            string[] x = Serializer.FirstSeparator.split(str);
            AnimationType kind = Serializer.DeserializerFor<AnimationType>().Invoke(x[1]);
            string clipName = Serializer.DeserializerFor<string>().Invoke(x[0]);
            float duration = Serializer.DeserializerFor<float>().Invoke(x[2]);
            int ikKind = Serializer.DeserializerFor<int>().Invoke(x[3]);
            float speed = Serializer.DeserializerFor<float>().Invoke(x[4]);
            AnimationEvent[] events;
            // An empty events part becomes a zero-length array and is not passed to
            // DeserializeArray.
            if (string.Equals(x[5], "")) {
                events = new AnimationEvent[0];
            } else {
                events = Serializer.DeserializeArray<AnimationEvent>(x[5]);
            }
            return new AniInfo(clipName, kind, duration, events, ikKind, speed);
        }

        public static string SerializeAll(AniInfo[] x)
        {
            // Each record is turned into text by AniInfoSerCoreSelector; the second separator
            // keeps records apart from the first separator used inside each record.
            string[] array = Utils.op_BarGreaterGreater<AniInfo, string>(x, new Bootstrap.SkillDelegates.AniInfoSerCoreSelector());
            return Serializer.SecondSeparator.join(array);
        }

        public static AniInfo[] DeserializeAll(string x)
        {
            // Splits on the second separator and rebuilds each part with AniInfoDeserializer.
            return Utils.op_BarGreaterGreater<string, AniInfo>(Serializer.SecondSeparator.split(x), new Bootstrap.SkillDelegates.AniInfoDeserializer());
        }

        public bool Equals(AniInfo obj)
        {
            if (obj == null) {
                return false;
            }
            // Unlike the comparer overload, NaN end times or speeds count as equal here. Events
            // use F# structural equality, so two separate arrays with equal elements match.
            return string.Equals(this.ClipName, obj.ClipName)
                && this.Kind == obj.Kind
                && (this.Duration == obj.Duration || (float.IsNaN(this.Duration) && float.IsNaN(obj.Duration)))
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AnimationEvent[]>(this.Events, obj.Events)
                && this.IkKind == obj.IkKind
                && (this.Speed == obj.Speed || (float.IsNaN(this.Speed) && float.IsNaN(obj.Speed)));
        }

        public override bool Equals(object obj)
        {
            // Any non-AniInfo argument, including null, gives false.
            AniInfo aniInfo = obj as AniInfo;
            if (aniInfo != null) {
                return this.Equals(aniInfo);
            }
            return false;
        }
    }

}
