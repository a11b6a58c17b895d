/*
 * Vector math for Unity: projections onto lines, planes and segments, intersections of lines and
 * planes, point-in-triangle and point-in-rectangle tests, and two factories of time-driven motion
 * functions. Option results are None for parallel or degenerate input, and in rectangleSegIntersc
 * also for a miss. F# represents None as null, so callers here test against null.
 * rectangleSegIntersc chains plaFrom3Pts, linPlaIntersc, isPtInRectangle and ptOnSideOfSegment.
 */
using System;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
    public static partial class Geometry
    {
        // setVecLen : vec:Vector3 -> len:float -> Vector3
        public static Vector3 setVecLen(Vector3 vec, float len) => vec.normalized * len;

        // addVecLen : vec:Vector3 -> x:float -> Vector3 (a negative x shortens vec)
        public static Vector3 addVecLen(Vector3 vec, float x) => setVecLen(vec, vec.magnitude + x);

        // projPtOnLine : linePt:Vector3 -> lineDir:Vector3 (unit length) -> pt:Vector3 -> Vector3
        public static Vector3 projPtOnLine(Vector3 linePt, Vector3 lineDir, Vector3 pt) =>
            linePt + lineDir * Vector3.Dot(pt - linePt, lineDir);

        // projPtOnPla : planePt:Vector3 -> planeNor:Vector3 (unit length) -> pt:Vector3 -> Vector3
        public static Vector3 projPtOnPla(Vector3 planePt, Vector3 planeNor, Vector3 pt) =>
            pt - planeNor * Vector3.Dot(pt - planePt, planeNor);

        /// <summary>
        /// For a point on the line through linPtA and linPtB: true when it lies between them, ends
        /// included.
        /// </summary>
        public static bool isOnLinSegment(Vector3 linPtA, Vector3 linPtB, Vector3 pt) =>
            Vector3.Dot(pt - linPtA, pt - linPtB) <= 0f;

        public static FSharpOption<Tuple<Vector3, Vector3>> closestPtsOnTwoLines(Vector3 pt1, Vector3 vec1, Vector3 pt2, Vector3 vec2)
        {
            float a = Vector3.Dot(vec1, vec1);
            float b = Vector3.Dot(vec1, vec2);
            float c = Vector3.Dot(vec2, vec2);
            // This equals the squared length of vec1 × vec2. It is zero only for parallel lines or
            // a zero direction, and the test is exact, so nearly parallel lines yield very large t
            // values.
            float denominator = a * c - (b * b);

            if (denominator == 0f)
                return FSharpOption<Tuple<Vector3, Vector3>>.None;

            Vector3 diff = pt1 - pt2;
            float d = Vector3.Dot(vec1, diff);
            float e = Vector3.Dot(vec2, diff);
            float t1 = ((b * e) - (d * c)) / denominator;
            float t2 = ((a * e) - (d * b)) / denominator;
            return FSharpOption<Tuple<Vector3, Vector3>>.Some(Tuple.Create(pt1 + vec1 * t1, pt2 + vec2 * t2));
        }

        // ptOnSideOfSegment : linPtA:Vector3 -> linPtB:Vector3 -> pt:Vector3 -> int
        public static int ptOnSideOfSegment(Vector3 linPtA, Vector3 linPtB, Vector3 pt)
        {
            Vector3 dif = linPtB - linPtA;
            Vector3 valX = pt - linPtA;

            // Returns 1 for pt at linPtA or on the side away from linPtB, 0 when pt is no farther
            // from linPtA than linPtB is, and 2 otherwise, using full 3D lengths. Example with A
            // (0,0,0), B (2,0,0): (1,0,0) gives 0, (3,0,0) gives 2, and (-1,0,0) gives 1.
            if (Vector3.Dot(valX, dif) <= 0f) return 1;
            if (valX.magnitude <= dif.magnitude) return 0;
            return 2;
        }

        // projPtOnSegment
        //    : segmentPt0:Vector3 -> segmentPt1:Vector3 -> pt:Vector3 -> Vector3
        public static Vector3 projPtOnSegment(Vector3 segmentPt0, Vector3 segmentPt1, Vector3 pt)
        {
            // The reversed direction does not change the projection onto the line. A projection
            // outside the segment snaps to the nearer end: with ends (0,0,0), (2,0,0) and pt
            // (3,1,0), it returns segmentPt1.
            Vector3 segmentDir = (segmentPt0 - segmentPt1).normalized;
            Vector3 intersc = projPtOnLine(segmentPt0, segmentDir, pt);
            if (isOnLinSegment(segmentPt0, segmentPt1, intersc)) return intersc;
            if (Vector3.Distance(intersc, segmentPt0) < Vector3.Distance(intersc, segmentPt1)) return segmentPt0;
            return segmentPt1;
        }

        // plaPlaIntersc
        //    : pos0:Vector3 -> nor0:Vector3 -> pos1:Vector3 -> nor1:Vector3
        public static FSharpOption<Tuple<Vector3, Vector3>> plaPlaIntersc(Vector3 pos0, Vector3 nor0, Vector3 pos1, Vector3 nor1)
        {
            Vector3 cp1 = Vector3.Cross(nor0, nor1);
            Vector3 cpLine = Vector3.Cross(nor1, cp1);

            float d0 = Vector3.Dot(nor0, cpLine);
            // cp1 is the direction of the shared line, and cpLine lies in plane 1 at right angles
            // to it. d0 reduces to |nor0 × nor1|², so planes that are nearly parallel give None.
            // Example: normals (0,0,1) at the origin and (1,0,0) at (1,0,0) give point (1,0,0) and
            // direction (0,1,0), which is not normalized.
            if (Mathf.Abs(d0) > 0.006f)
            {
                float l = Vector3.Dot(nor0, pos0 - pos1) / d0;
                return FSharpOption<Tuple<Vector3, Vector3>>.Some(Tuple.Create(l * cpLine + pos1, cp1));
            }
            return FSharpOption<Tuple<Vector3, Vector3>>.None;
        }

        // linPlaIntersc
        //    : linePt:Vector3 -> lineVec:Vector3 -> planePt:Vector3 -> planeNor:Vector3
        public static FSharpOption<Vector3> linPlaIntersc(Vector3 linePt, Vector3 lineVec, Vector3 planePt, Vector3 planeNor)
        {
            float dot1 = Vector3.Dot(lineVec, planeNor);

            if (dot1 == 0f)
                return FSharpOption<Vector3>.None;

            float dot = Vector3.Dot(planePt - linePt, planeNor);
            float t = dot / dot1;
            // t counts units of lineVec but is applied along its normalized direction, so the
            // result lies on the plane only when lineVec has unit length. Example: linePt (0,0,5),
            // lineVec (0,0,-1), plane through the origin with normal (0,0,1) give t 5 and the
            // point (0,0,0).
            Vector3 dir = setVecLen(lineVec, t);
            return FSharpOption<Vector3>.Some(linePt + dir);
        }

        // plaFrom3Pts : ptA:Vector3 -> ptB:Vector3 -> ptC:Vector3
        public static FSharpOption<Tuple<Vector3, Vector3>> plaFrom3Pts(Vector3 ptA, Vector3 ptB, Vector3 ptC)
        {
            // Both lines below start at affine combinations of the three points and head toward
            // one of them, so they lie in the points' plane and their closest point is a point on
            // that plane. The normal is (C−A)×(B−A) normalized, and it is zero for collinear
            // points.
            Vector3 c1 = ptA - ptB;
            Vector3 c2 = ptC - ptA;

            Vector3 plane1Pt = ptA + (c1 * 0.5f);
            Vector3 plane2Pt = ptA + (c2 * 0.5f);

            Vector3 plane1Dir = ptC - plane1Pt;
            Vector3 plane2Dir = ptB - plane2Pt;

            FSharpOption<Tuple<Vector3, Vector3>> closest = closestPtsOnTwoLines(plane1Pt, plane1Dir, plane2Pt, plane2Dir);
            if (closest == null)
                return FSharpOption<Tuple<Vector3, Vector3>>.None;
            return FSharpOption<Tuple<Vector3, Vector3>>.Some(Tuple.Create(closest.Value.Item1, Vector3.Normalize(Vector3.Cross(c1, c2))));
        }

        // isPtInTriangle
        //    : ptA:Vector3 -> ptB:Vector3 -> ptC:Vector3 -> pt:Vector3 -> bool
        public static bool isPtInTriangle(Vector3 ptA, Vector3 ptB, Vector3 ptC, Vector3 pt)
        {
            Vector3 midPt = (ptA + ptB) * 0.5f;
            Vector3 d = midPt - pt; // direction from pt to midPt
            Vector3 farPt = d * 99999f;

            FSharpOption<Tuple<Vector3, Vector3>> firstHit = closestPtsOnTwoLines(midPt, d, ptA, ptC - ptA);
            // A hit counts only when it is not behind farPt as seen toward pt and is no farther
            // from farPt than pt is. AC and BC are intersected as infinite lines. If pt equals the
            // midpoint of AB, d is zero, both hits are None and the result is false.
            bool firstHalf = firstHit != null && ptOnSideOfSegment(farPt, pt, firstHit.Value.Item1) == 0; // 'in line' not considered

            FSharpOption<Tuple<Vector3, Vector3>> secondHit = closestPtsOnTwoLines(midPt, d, ptB, ptC - ptB);
            bool secondHalf = secondHit != null && ptOnSideOfSegment(farPt, pt, secondHit.Value.Item1) == 0; // 'in line' not considered

            return firstHalf && !secondHalf;
        }

        // isPtInRectangle : rectA:Vector3 -> rectB:Vector3 -> rectC:Vector3 -> rectD:Vector3 -> pt:Vector3 -> bool
        public static bool isPtInRectangle(Vector3 rectA, Vector3 rectB, Vector3 rectC, Vector3 rectD, Vector3 pt)
        {
            Vector3 rectAC = rectC - rectA;
            float xA = -(rectAC.magnitude / 2f);
            // Shortening AC by half its length leaves half the diagonal, so newBase is the center
            // when A and C are opposite corners.
            Vector3 adjRectAC = addVecLen(rectAC, xA);
            Vector3 newBase = rectA + adjRectAC;

            // half the length of AB
            float halfAB = (rectB - rectA).magnitude / 2f;
            // half the length of AD
            float halfAD = (rectD - rectA).magnitude / 2f;
            // measure distance from pt to pt proj on AB
            float measure1 = (projPtOnLine(newBase, (rectB - rectA).normalized, pt) - pt).magnitude;
            // measure distance from pt to pt proj on AD
            float measure2 = (projPtOnLine(newBase, (rectD - rectA).normalized, pt) - pt).magnitude;

            // Both bounds are inclusive, and as 3D distances the measures also grow with pt's
            // height off the plane. Example: A (0,0,0), B (4,0,0), C (4,2,0), D (0,2,0) and pt
            // (3,1.5,0) give measure1 0.5 ≤ 1 and measure2 1 ≤ 2, so the result is true.
            if (measure2 <= halfAB) return measure1 <= halfAD;
            return false;
        }

        // rectangleSegIntersc
        //    : ptA:Vector3 -> ptB:Vector3 -> ptC:Vector3 -> ptD:Vector3 -> segPtA:Vector3 -> segPtB:Vector3
        public static FSharpOption<Vector3> rectangleSegIntersc(Vector3 ptA, Vector3 ptB, Vector3 ptC, Vector3 ptD, Vector3 segPtA, Vector3 segPtB)
        {
            FSharpOption<Tuple<Vector3, Vector3>> plane = plaFrom3Pts(ptA, ptB, ptC);
            if (plane == null)
                return FSharpOption<Vector3>.None;

            Vector3 pt = plane.Value.Item1;
            Vector3 nor = plane.Value.Item2;
            Vector3 projPt = projPtOnPla(pt, nor, ptD);

            // The normalized direction meets linPlaIntersc's need for a unit vector. Equal segment
            // ends give a zero direction and None.
            FSharpOption<Vector3> ints = linPlaIntersc(segPtA, (segPtB - segPtA).normalized, pt, nor);
            if (ints == null)
                return FSharpOption<Vector3>.None;

            Vector3 x = ints.Value;
            // Requiring 0 means a hit exactly at segPtB counts, while a hit at segPtA or before it
            // does not.
            if (isPtInRectangle(ptA, ptB, ptC, projPt, x) && (ptOnSideOfSegment(segPtA, segPtB, x) == 0))
                return FSharpOption<Vector3>.Some(x);
            return FSharpOption<Vector3>.None;
        }

        public static FSharpFunc<float, Vector3> brownPosf()
        {
            Tuple<float, float, float> posComponents =
                Utils.tup3<float>(Utils.op_DotDotGreater<float>(3, FSharpFunc<int, float>.FromConverter(_ => Utils.rdm(-1f, 1f))));
            Vector3 rdmPos =
                Utils.rdm(0.1f, 1f) * Vector3.Normalize(new Vector3(posComponents.Item1, posComponents.Item2, posComponents.Item3));

            Tuple<float, float, float> rotComponents =
                Utils.tup3<float>(Utils.op_BarGreaterGreater<Tuple<float, float>, float>(
                    new[] { Tuple.Create(-1.1f, 1f), Tuple.Create(0f, 0.1f), Tuple.Create(0.5f, 1f) },
                    FSharpFunc<Tuple<float, float>, float>.FromConverter(x => Utils.rdm(x.Item1, x.Item2))));
            Vector3 rdmRot = Vector3.Normalize(new Vector3(rotComponents.Item1, rotComponents.Item2, rotComponents.Item3));

            float rdmRotSpd = Utils.rdm(50f, 100f);

            // The random values above are drawn once per brownPosf call and captured, so each
            // returned function keeps its own motion. Its Euler angles grow linearly with
            // Time.time.
            return FSharpFunc<float, Vector3>.FromConverter(rge =>
            {
                Quaternion rot = Quaternion.Euler(rdmRot * Time.time * rdmRotSpd);
                // The rotated offset is added twice, plus the unrotated offset scaled by a sine
                // whose phase lags by a tenth of the offset length.
                return rot * rdmPos * rge
                    + rdmPos * rge * (Mathf.Sin(Time.time - (rdmPos * rge).magnitude / 10f) * 0.5f)
                    + rot * rdmPos * rge;
            });
        }

        public static FSharpFunc<Unit, Quaternion> brownRotf()
        {
            Tuple<float, float, float> rotComponents =
                Utils.tup3<float>(Utils.op_DotDotGreater<float>(3, FSharpFunc<int, float>.FromConverter(_ => Utils.rdm(-1f, 1f))));
            Vector3 rdmRotVec = Vector3.Normalize(new Vector3(rotComponents.Item1, rotComponents.Item2, rotComponents.Item3));

            float rdmRotSpd = Utils.rdm(1f, 100f);
            // The axis and speed are fixed when brownRotf runs. The Unit argument is ignored, and
            // each call gives Euler angles proportional to Time.time.
            return FSharpFunc<Unit, Quaternion>.FromConverter(_ => Quaternion.Euler(rdmRotVec * Time.time * rdmRotSpd));
        }
    }
}
