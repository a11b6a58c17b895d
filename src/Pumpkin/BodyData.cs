/*
 * Holds one step's data: a name, an integer pair position, an optional second pair, a minimum
 * distance, a target element and per-attribute float weights, with F#-style structural equality
 * and hashing. The constructor sets every field once, and getter-only properties expose them. The
 * tuple, option and dictionary references are stored as passed, so changes made through them also
 * change the hash and equality results. Hashing folds the fields from last to first, and equality
 * checks them from first to last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Microsoft.FSharp.Core;
using Pumpkin;

namespace Pumpkin {
    [Serializable]
    public sealed class BodyData : IEquatable<BodyData>, IStructuralEquatable {
        internal string stepNameValue;
        internal Tuple<int, int> position;
        internal FSharpOption<Tuple<int, int>> optionalPosition;
        internal float minDistance;
        internal Element targetElement;
        /// <summary>
        /// The caller's dictionary is kept as passed, not copied.
        /// </summary>
        internal Dictionary<Attr, float> attrWeights;

        public string stepName => stepNameValue;
        public Tuple<int, int> Position => position;
        public FSharpOption<Tuple<int, int>> OptionalPosition => optionalPosition;
        public float minDis => minDistance;
        public Element TargetElement => targetElement;
        public Dictionary<Attr, float> attrDict => attrWeights;

        public BodyData(
            string  stepName,
            Tuple<int, int> position,
            FSharpOption<Tuple<int, int>> optionalPosition,
            float minDis,
            Element targetElement,
            Dictionary<Attr, float> attrDict)
        {
            this.stepNameValue = stepName;
            this.position = position;
            this.optionalPosition = optionalPosition;
            this.minDistance = minDis;
            this.targetElement = targetElement;
            this.attrWeights = attrDict;
        }

        /// <summary>
        /// Uses F# "%+A" formatting, which prints the record's fields structurally.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BodyData, string>>(
                new PrintfFormat<FSharpFunc<BodyData, string>, Unit, string, string, BodyData>("%+A"))
            .Invoke(this);
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                // Each step computes n = seed + (fieldHash + (n << 6) + (n >> 2)), so field order
                // changes the result. The first step starts from n = 0 and gives seed +
                // hash(attrWeights).
                const int seed = -1640531527;
                int n = 0;
                n = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, attrWeights) + ((n << 6) + (n >> 2)));
                // The enum's integer value is used directly as its hash.
                n = seed + (((int) targetElement) + ((n << 6) + (n >> 2)));
                n = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, minDistance) + ((n << 6) + (n >> 2)));
                n = seed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, optionalPosition) + ((n << 6) + (n >> 2)));
                int first = position.Item1;
                // The position pair is hashed inline as Item1 * 33 XOR Item2. For example, (2, 3)
                // gives 66 ^ 3 = 65.
                n = seed + ((((first << 5) + first) ^ position.Item2) + ((n << 6) + (n >> 2)));
                // A null step name adds 0 instead of throwing.
                n = seed + ((stepNameValue == null ? 0 : stepNameValue.GetHashCode()) + ((n << 6) + (n >> 2)));
                return n;
            }
            else {
                return 0;
            }
        }
        /// <summary>
        /// Delegates to the comparer overload using F#'s default generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// A null or non-BodyData argument gives false. Any BodyData goes to the typed overload.
        /// </summary>
        public sealed override bool Equals(System.Object obj) {
            var bodyData = obj as BodyData;
            if (bodyData != null) {
                return Equals(bodyData);
            }
            else {
                return false;
            }
        }
        public bool Equals(object obj, IEqualityComparer comp) {
            if (this != null) {
                BodyData bodyData =
                  obj as BodyData;
                // Compares the cheap fields first so that a mismatch short-circuits before the
                // dictionary comparison. Here minDistance uses ==, so a NaN distance never
                // matches, even against itself.
                if ((((bodyData != null &&
                    string.Equals(this.stepNameValue, bodyData.stepNameValue) &&
                    (this.position.Item1 == bodyData.position.Item1 &&
                     this.position.Item2 == bodyData.position.Item2)) &&
                   (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.optionalPosition, bodyData.optionalPosition))) &&
                  (this.minDistance == bodyData.minDistance)) &&
                 (this.targetElement == bodyData.targetElement))
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.attrWeights, bodyData.attrWeights);
                else
                    return false;
            }
            else
                return (object)null == obj;
        }
        /// <summary>
        /// Uses F#'s ER equality for the tuples, option and dictionary, and float.Equals for
        /// minDistance. Unlike the comparer overload, two NaN distances therefore count as equal
        /// here.
        /// </summary>
        public bool Equals(BodyData obj) {
            if (this != null) {
                if ((((((object)obj != null) &&
                    string.Equals(this.stepNameValue, obj.stepNameValue)) &&
                    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.position, obj.position)) &&
                   (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.optionalPosition, obj.optionalPosition) &&
                  this.minDistance.Equals(obj.minDistance))) && (this.targetElement == obj.targetElement))
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.attrWeights, obj.attrWeights);
                else
                    return false;
            }
            else
                return (object)null == obj;
        }
    }
}
