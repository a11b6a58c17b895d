/*
 * Tracks a line segment between two Transforms across successive samples, keeping the current and
 * previous endpoint pairs and their times so the moving segment can be tested against target
 * segments. Each ExtendSegment call shifts the current sample into the previous one and reads
 * fresh endpoints. The intersection tests return no point until that has happened at least twice
 * since creation or the last clear. intxn walks an array of targets with either the stab or the
 * slash test and stops at the first hit. Equality and hashing cover every field, with Transforms
 * compared through object equality.
 */
using System;
using System.Collections;
using System.Linq;

using Microsoft.FSharp.Core;

using UnityEngine;
using UnityEngine.UI;

namespace Pumpkin {

[Serializable]
public sealed class SegmentCollider : IEquatable<SegmentCollider>, IStructuralEquatable
{
    public bool Locked;
    internal Transform StartTransform;
    internal Transform EndTransform;
    /// <summary>
    /// Counts ExtendSegment calls since Create or clear. The tests require at least 2, so that
    /// PreviousPoints holds a real sample rather than the zero pair that Create sets.
    /// </summary>
    public int PointCount;
    /// <summary>
    /// In both pairs, Item1 is the start Transform's position and Item2 the end position, possibly
    /// pushed further out by ExtendSegment.
    /// </summary>
    public Tuple<Vector3, Vector3> PreviousPoints;
    public Tuple<Vector3, Vector3> CurrentPoints;
    public float CurrentTime;
    public float PreviousTime;

    public bool isLock
    {
        get { return Locked; }
        set { Locked = value; }
    }

    public Transform Start
    {
        get { return StartTransform; }
    }

    public Transform End
    {
        get { return EndTransform; }
    }

    public int cnt
    {
        get { return PointCount; }
        set { PointCount = value; }
    }

    public Tuple<Vector3, Vector3> prePts
    {
        get { return PreviousPoints; }
        set { PreviousPoints = value; }
    }

    public Tuple<Vector3, Vector3> curPts
    {
        get { return CurrentPoints; }
        set { CurrentPoints = value; }
    }

    public float curTime
    {
        get { return CurrentTime; }
        set { CurrentTime = value; }
    }

    public float preTime
    {
        get { return PreviousTime; }
        set { PreviousTime = value; }
    }

    /// <summary>
    /// Stores every argument as given, without any validation.
    /// </summary>
    public SegmentCollider(bool isLock, UnityEngine.Transform tf0, UnityEngine.Transform tf1, int cnt,
                           Tuple<Vector3, Vector3> prePts, Tuple<Vector3, Vector3> curPts,
                           float curTime, float preTime)
    {
        this.Locked = isLock;
        this.StartTransform = tf0;
        this.EndTransform = tf1;
        this.PointCount = cnt;
        this.PreviousPoints = prePts;
        this.CurrentPoints = curPts;
        this.CurrentTime = curTime;
        this.PreviousTime = preTime;
    }

    /// <summary>
    /// Starts unlocked, with count 0 and both pairs at the origin.
    /// </summary>
    public static SegmentCollider Create(Transform start, Transform end)
    {
        return new SegmentCollider(false, start, end, 0,
                                   new Tuple<Vector3, Vector3>(Vector3.zero, Vector3.zero),
                                   new Tuple<Vector3, Vector3>(Vector3.zero, Vector3.zero),
                                   0f, 0f);
    }

    /// <summary>
    /// Only the count is reset. The old points stay in place but are ignored until two new samples
    /// have been taken.
    /// </summary>
    public void clear()
    {
        cnt = 0;
    }

    /// <summary>
    /// Example: start (0,0,0), end (0,1,0), addLen 0.5 gives a new end of (0,1.5,0), along the
    /// start-to-end direction. Any addLen below 0.001, negatives included, keeps the raw end
    /// position.
    /// </summary>
    public void ExtendSegment(float addLen, float time)
    {
        prePts = CurrentPoints;
        preTime = CurrentTime;
        Vector3 e0 = StartTransform.position;
        Vector3 e1;
        if (addLen < 0.001f)
            e1 = EndTransform.position;
        else
            e1 = EndTransform.position + (EndTransform.position - StartTransform.position).normalized * addLen;
        curPts = new Tuple<Vector3, Vector3>(e0, e1);
        curTime = time;
        cnt = PointCount + 1;
    }

    /// <summary>
    /// Builds a plane through the previous end and the current start and end, then intersects the
    /// target line with that plane. The hit is kept only if it lies on the target segment, its
    /// projection falls within the current segment, and it passes a distance check.
    /// </summary>
    public FSharpOption<Vector3> segmentIntxnSlash(Vector3 tarPt0, Vector3 tarPt1)
    {
        Vector3 tarLinVtr = (tarPt1 - tarPt0).normalized;
        Vector3 curLinSta = CurrentPoints.Item1;
        Vector3 curLinEnd = CurrentPoints.Item2;
        Vector3 curLinVtr = (curLinEnd - curLinSta).normalized;
        if (PointCount < 2)
            return null;

        Geometry.closestPtsOnTwoLines(tarPt0, tarLinVtr, curLinSta, curLinVtr);
        Vector3 prePt0 = PreviousPoints.Item1;
        Vector3 prePt1 = PreviousPoints.Item2;
        FSharpOption<Tuple<Vector3, Vector3>> plane = Geometry.plaFrom3Pts(prePt1, curLinSta, curLinEnd);
        // An F# None option is null here, so a missing plane or a missing intersection means no
        // hit.
        if (plane == null)
            return null;

        FSharpOption<Vector3> inter = Geometry.linPlaIntersc(tarPt0, tarLinVtr, plane.Value.Item1, plane.Value.Item2);
        if (inter == null)
            return null;

        Vector3 xOnCurLin = inter.Value;
        bool tarT = Geometry.isOnLinSegment(tarPt0, tarPt1, xOnCurLin);
        Vector3 curPrj = Geometry.projPtOnLine(curLinSta, curLinVtr, xOnCurLin);
        bool curT = Geometry.isOnLinSegment(curLinSta, curLinEnd, curPrj);
        // Projects the hit onto the previous segment's line, so its distance from both sampled
        // positions can be measured.
        Vector3 velPrj = Geometry.projPtOnLine(prePt0, (prePt1 - prePt0).normalized, xOnCurLin);
        float distCurPrj = Vector3.Distance(xOnCurLin, curPrj);
        float distVelPrj = Vector3.Distance(xOnCurLin, velPrj);
        float distMax = Math.Max(Vector3.Distance(curLinSta, prePt0), Vector3.Distance(curLinEnd, prePt1));
        // The hit's distances to the current line and to the previous line, scaled by 0.9, must
        // not exceed the larger endpoint movement. Example: endpoints moved 1.0 and 2.0, so
        // distMax is 2. Distances 1.2 and 1.0 give 2.2 × 0.9 = 1.98, which passes.
        bool distChk = (distCurPrj + distVelPrj) * 0.9f <= distMax;

        if (tarT && curT && distChk)
            return FSharpOption<Vector3>.Some(xOnCurLin);
        return null;
    }

    /// <summary>
    /// Makes two tries, each accepting closest points less than 0.2 units apart that both lie on
    /// their segments. On success it returns the point on the target line.
    /// </summary>
    public FSharpOption<Vector3> segmentIntxnStab(Vector3 tarPt0, Vector3 tarPt1)
    {
        Vector3 tarLinVtr = (tarPt1 - tarPt0).normalized;
        Vector3 curLinSta = CurrentPoints.Item1;
        Vector3 curLinEnd = CurrentPoints.Item2;
        Vector3 curLinVtr = (curLinEnd - curLinSta).normalized;
        if (PointCount < 2)
            return null;

        // First try: the target against the current segment alone.
        FSharpOption<Tuple<Vector3, Vector3>> interPts = Geometry.closestPtsOnTwoLines(tarPt0, tarLinVtr, curLinSta, curLinVtr);
        if (interPts != null)
        {
            Vector3 onTarget = interPts.Value.Item1;
            Vector3 onCurrent = interPts.Value.Item2;
            if (Vector3.Distance(onTarget, onCurrent) < 0.2f &&
                Geometry.isOnLinSegment(tarPt0, tarPt1, onTarget) &&
                Geometry.isOnLinSegment(curLinSta, curLinEnd, onCurrent))
                return FSharpOption<Vector3>.Some(onTarget);
        }

        // Second try: the line from the previous start to the current end, which spans the motion
        // between the two samples.
        Vector3 preLinSta = PreviousPoints.Item1;
        Vector3 sweepEnd = CurrentPoints.Item2;
        Vector3 sweepVtr = (sweepEnd - preLinSta).normalized;
        FSharpOption<Tuple<Vector3, Vector3>> interPreCur = Geometry.closestPtsOnTwoLines(tarPt0, tarLinVtr, preLinSta, sweepVtr);
        if (interPreCur != null)
        {
            Vector3 onTarget = interPreCur.Value.Item1;
            Vector3 onSweep = interPreCur.Value.Item2;
            if (Vector3.Distance(onTarget, onSweep) < 0.2f &&
                Geometry.isOnLinSegment(tarPt0, tarPt1, onTarget) &&
                Geometry.isOnLinSegment(preLinSta, sweepEnd, onSweep))
                return FSharpOption<Vector3>.Some(onTarget);
        }
        return null;
    }

    /// <summary>
    /// Returns None for an empty array. Otherwise it returns the first hit, in array order.
    /// </summary>
    public FSharpOption<Vector3> intxn(bool isStab, Tuple<Vector3, Vector3>[] segments)
    {
        // A ref cell, so the projector built below reads the same index the loop advances.
        FSharpRef<int> index = new FSharpRef<int>(0);
        FSharpOption<Vector3> pt = null;
        Func<Tuple<Vector3, Vector3>, FSharpOption<Vector3>> f;
        if (isStab)
            f = segment => segmentIntxnStab(segment.Item1, segment.Item2);
        else
            f = segment => segmentIntxnSlash(segment.Item1, segment.Item2);

        while (index.contents < segments.Length && pt == null)
        {
            // A new projector is built for each target, from the array, the mode and the shared
            // index.
            FSharpFunc<Vector3, Vector3> projector = new Combat.SkillDelegates.SegmentProjector(segments, isStab, index);
            // Map calls the projector only on a hit, before the index is incremented, so it sees
            // the index of the target just tested.
            pt = OptionModule.Map<Vector3, Vector3>(projector, f(segments[index.contents]));
            index.contents = index.contents + 1;
        }
        return pt;
    }

    /// <summary>
    /// Uses F# structured %+A formatting, which prints the fields.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SegmentCollider, string>>(
            new PrintfFormat<FSharpFunc<SegmentCollider, string>, Unit, string, string, SegmentCollider>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Combining step: the hash shifted left 6 plus the hash shifted right 2, plus the value, plus
    /// a fixed constant.
    /// </summary>
    private static int Mix(int hash, int value)
    {
        return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }

    /// <summary>
    /// Computes the first item's hash times 33, XORed with the second item's hash.
    /// </summary>
    private static int HashPair(Tuple<Vector3, Vector3> pair)
    {
        int first = pair.Item1.GetHashCode();
        return ((first << 5) + first) ^ pair.Item2.GetHashCode();
    }

    /// <summary>
    /// A null Transform contributes 0. ReferenceEquals avoids Unity's overloaded null check.
    /// </summary>
    private static int HashTransform(Transform transform)
    {
        return ReferenceEquals(transform, null) ? 0 : transform.GetHashCode();
    }

    /// <summary>
    /// Mixes every field that both Equals overloads compare, so objects that are equal also hash
    /// equally. The comparer argument is passed through the public overloads.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = Mix(hash, PreviousTime.GetHashCode());
        hash = Mix(hash, CurrentTime.GetHashCode());
        hash = Mix(hash, HashPair(CurrentPoints));
        hash = Mix(hash, HashPair(PreviousPoints));
        hash = Mix(hash, PointCount);
        hash = Mix(hash, HashTransform(EndTransform));
        hash = Mix(hash, HashTransform(StartTransform));
        hash = Mix(hash, Locked ? 1 : 0);
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        SegmentCollider other = obj as SegmentCollider;
        if (other == null)
            return false;
        // Compares the pairs item by item with Vector3.Equals, and the times with ==.
        return Locked == other.Locked &&
               object.Equals(StartTransform, other.StartTransform) &&
               object.Equals(EndTransform, other.EndTransform) &&
               PointCount == other.PointCount &&
               PreviousPoints.Item1.Equals(other.PreviousPoints.Item1) &&
               PreviousPoints.Item2.Equals(other.PreviousPoints.Item2) &&
               CurrentPoints.Item1.Equals(other.CurrentPoints.Item1) &&
               CurrentPoints.Item2.Equals(other.CurrentPoints.Item2) &&
               CurrentTime == other.CurrentTime &&
               PreviousTime == other.PreviousTime;
    }

    /// <summary>
    /// object.Equals on the tuples compares their items. float.Equals treats NaN as equal to NaN.
    /// </summary>
    public bool Equals(SegmentCollider obj)
    {
        if (obj == null)
            return false;
        return Locked == obj.Locked &&
               object.Equals(StartTransform, obj.StartTransform) &&
               object.Equals(EndTransform, obj.EndTransform) &&
               PointCount == obj.PointCount &&
               object.Equals(PreviousPoints, obj.PreviousPoints) &&
               object.Equals(CurrentPoints, obj.CurrentPoints) &&
               CurrentTime.Equals(obj.CurrentTime) &&
               PreviousTime.Equals(obj.PreviousTime);
    }

    /// <summary>
    /// Performs the type check and null check, then defers to the typed overload.
    /// </summary>
    public override bool Equals(object obj)
    {
        SegmentCollider other = obj as SegmentCollider;
        if (other == null)
            return false;
        return Equals(other);
    }
}

}
