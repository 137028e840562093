/*
 * Static helpers for plane geometry on float, double and packed-coordinate inputs. They compute
 * polygon area, circles through three points or fitted to many, and a minimum-area rotated
 * bounding box. They also build integer outline polygons for sectors, circles, rectangles and
 * ellipses, and fit a plane through a native library. The PointF and PointLF overloads flatten
 * their points into an interleaved x,y double array and hand it to the array version, so the
 * numeric work lives in one place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SysaLix.Geometry
{
    public class ShapeUtility
    {

        /// <summary>
        /// Native entry point that receives a pinned pointer to the point buffer and writes four
        /// coefficients back through the ref parameters; the bool return is marshalled as a single
        /// byte.
        /// </summary>
        [DllImport("EVSArithm.dll", EntryPoint = "getApproximatePlane", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool getApproximatePlaneDll(int nPointNum, IntPtr pfPoint3f, ref double pdA, ref double pdB,
            ref double pdC, ref double pdD);

        /// <summary>
        /// VertNum counts doubles, not points, so a polygon of n vertices passes 2n. The polygon is
        /// fanned from vertex 0 into triangles (0,i,i+1). Each triangle's size comes from Heron's
        /// formula over its three side lengths, and the sign of the 2D cross product of its edge
        /// vectors decides whether it is added or subtracted. The result is therefore a signed area
        /// whose sign follows the winding order.
        /// </summary>
        public static double GetArea(double[] Vert2Fs, int VertNum)
        {
            int nPointNum = VertNum / 2;
            // Fewer than three points enclose nothing, so the area is zero.
            if (nPointNum < 3)
            {
                return 0;
            }
            double fArea = 0;
            double[] fTriangle1 = { Vert2Fs[0], Vert2Fs[1] };
            double[] fTriangle2 = new double[2];
            double[] fTriangle3 = new double[2];
            for (int i = 1; i < nPointNum - 1; i++)
            {
                fTriangle2[0] = Vert2Fs[i * 2];
                fTriangle2[1] = Vert2Fs[i * 2 + 1];
                fTriangle3[0] = Vert2Fs[i * 2 + 2];
                fTriangle3[1] = Vert2Fs[i * 2 + 3];
                double fSide1 = DistanceUtility.GetDistance4Point2Point(fTriangle1, fTriangle2);
                double fSide2 = DistanceUtility.GetDistance4Point2Point(fTriangle1, fTriangle3);
                double fSide3 = DistanceUtility.GetDistance4Point2Point(fTriangle2, fTriangle3);
                // Heron's formula: with sides 3, 4 and 5 the half perimeter is 6 and 6*3*2*1 = 36,
                // giving a triangle area of 6.
                double fHalfPerimeter = (fSide1 + fSide2 + fSide3) / 2.0f;
                double fSubArea = fHalfPerimeter*(fHalfPerimeter - fSide1)*(fHalfPerimeter - fSide2)*(fHalfPerimeter - fSide3);
                // The square root is only taken for a clearly positive product; a degenerate or
                // rounding-negative product is used as it is.
                if (fSubArea > double.Epsilon)
                {
                    fSubArea = Math.Sqrt(fSubArea);
                }
                double[] fVect1 = new double[2];
                fVect1[0] = fTriangle2[0] - fTriangle1[0];
                fVect1[1] = fTriangle2[1] - fTriangle1[1];
                double[] fVect2 = new double[2];
                fVect2[0] = fTriangle3[0] - fTriangle1[0];
                fVect2[1] = fTriangle3[1] - fTriangle1[1];
                // The cross product of (v1 - v0) and (v2 - v0) is non-positive for a clockwise or
                // collinear triangle, so such triangles reduce the running total.
                if (fVect1[0]*fVect2[1] - fVect2[0]*fVect1[1] < double.Epsilon)
                {
                    fArea -= fSubArea;
                }
                else
                {
                    fArea += fSubArea;
                }
            }
            return fArea;
        }

        /// <summary>
        /// Null input yields zero; otherwise each point contributes its X then Y to the flat array.
        /// </summary>
        public static double GetArea(PointF[] points)
        {
            if (points == null)
            {
                return 0;
            }
            List<double> arpoint2fs = new List<double>();
            foreach (PointF point in points)
            {
                arpoint2fs.Add(point.X);
                arpoint2fs.Add(point.Y);
            }
            return GetArea(arpoint2fs.ToArray(), arpoint2fs.Count);
        }

        public static double GetArea(PointLF[] points)
        {
            if (points == null)
            {
                return 0;
            }
            List<double> arpoint2fs = new List<double>();
            foreach (PointLF point in points)
            {
                arpoint2fs.Add(point.X);
                arpoint2fs.Add(point.Y);
            }
            return GetArea(arpoint2fs.ToArray(), arpoint2fs.Count);
        }


        /// <summary>
        /// The centre is where the perpendicular bisectors of P1P2 and P2P3 meet. Returns false,
        /// with a zero centre and radius, when the bisector intersection is not found.
        /// </summary>
        public static bool GetCircle(PointF pcP1, PointF pcP2, PointF pcP3,
            out PointF pcCenter, out double fRadius)
        {
            // Half of each chord, rotated by 90 degrees, gives a direction along that chord's
            // perpendicular bisector.
            double[] xVect = {pcP2.X - pcP1.X, pcP2.Y - pcP1.Y};
            double[] yVect = {pcP3.X - pcP2.X, pcP3.Y - pcP2.Y};
            xVect[0] /= 2;
            xVect[1] /= 2;
            yVect[0] /= 2;
            yVect[1] /= 2;
            VectorUtility.RotateVector(ref xVect[0], ref xVect[1], 90);
            VectorUtility.RotateVector(ref yVect[0], ref yVect[1], 90);
            // Each bisector is defined by the chord midpoint and that midpoint shifted along the
            // rotated half-chord.
            PointF xPoint = new PointF((pcP2.X + pcP1.X)/2, (pcP2.Y + pcP1.Y)/2);
            PointF xPoint2 = new PointF((float)(xPoint.X + xVect[0]), (float)(xPoint.Y + xVect[1]));
            PointF yPoint = new PointF((pcP3.X + pcP2.X)/2, (pcP3.Y + pcP2.Y)/2);
            PointF yPoint2 = new PointF((float)(yPoint.X + yVect[0]), (float)(yPoint.Y + yVect[1]));
            pcCenter = new PointF();
            fRadius = 0;
            PointF pcLocation;
            bool bResult = PointUtility.GetIntersection4Lines(xPoint, xPoint2,
                yPoint, yPoint2, out pcLocation);
            if (bResult)
            {
                pcCenter.X = pcLocation.X;
                pcCenter.Y = pcLocation.Y;
                // The radius is the distance from the centre to P1; any of the three points would
                // give the same value.
                float fDx = pcLocation.X - pcP1.X;
                float fDy = pcLocation.Y - pcP1.Y;
                fRadius = (float)(Math.Sqrt(fDx*fDx + fDy*fDy));
            }
            return bResult;
        }

        /// <summary>
        /// Algebraic least-squares fit of x² + y² + Lx + My + N = 0 over interleaved x,y pairs.
        /// Centre is (-L/2, -M/2) and radius is sqrt(L² + M² - 4N)/2. For (1,0), (0,1), (-1,0),
        /// (0,-1): n = 4, SumX2 = SumY2 = 2 and every odd sum is 0. That gives A = D = 8 and B = C
        /// = E = 0, so L = M = 0 and N = -4/4 = -1, producing centre (0,0) and radius 1.
        /// </summary>
        public static void GetCircleByFitting(double[] Point2F2f, out double fCenX,
            out double fCenY, out double fRadius)
        {
            int nPointNum = Point2F2f.Length / 2;
            // Fewer than three points cannot define a circle, so all outputs are zeroed.
            if (nPointNum < 3)
            {
                fRadius = 0;
                fCenX = 0;
                fCenY = 0;
                return;
            }
            // The caller's array is shifted in place so the points have zero mean, which keeps the
            // power sums small. The offset is added back to the centre, and the array is restored
            // at the end of the method.
            double fOffsetX = 0;
            double fOffsetY = 0;
            for (int i = 0; i < nPointNum; i++)
            {
                fOffsetX += Point2F2f[i*2];
                fOffsetY += Point2F2f[i*2 + 1];
            }
            fOffsetX /= nPointNum;
            fOffsetY /= nPointNum;
            for (int i = 0; i < nPointNum; i++)
            {
                Point2F2f[i*2] -= fOffsetX;
                Point2F2f[i*2 + 1] -= fOffsetY;
            }
            double fSumX = 0;
            double fSumY = 0;
            double fSumX2 = 0;
            double fSumY2 = 0;
            double fSumX3 = 0;
            double fSumY3 = 0;
            double fSumXy = 0;
            double fSumXy2 = 0;
            double fSumX2Y = 0;
            for (int i = 0; i < nPointNum; i++)
            {
                double fX = Point2F2f[2*i];
                double fY = Point2F2f[2*i + 1];
                fSumX += fX;
                fSumY += fY;
                fSumX2 += fX*fX;
                fSumY2 += fY*fY;
                fSumX3 += fX*fX*fX;
                fSumY3 += fY*fY*fY;
                fSumXy += fX*fY;
                fSumXy2 += fX*fY*fY;
                fSumX2Y += fX*fX*fY;
            }
            double fManN = nPointNum;
            // A, B and D form the normal-equation matrix, while C and E are its right-hand side. L
            // and M are solved by Cramer's rule, and N then follows from the mean of the circle
            // equation over all points.
            double fA = fManN*fSumX2 - fSumX*fSumX;
            double fB = fManN*fSumXy - fSumX*fSumY;
            double fC = fManN*fSumX3 + fManN*fSumXy2 - (fSumX2 + fSumY2)*fSumX;
            double fD = fManN*fSumY2 - fSumY*fSumY;
            double fE = fManN*fSumX2Y + fManN*fSumY3 - (fSumX2 + fSumY2)*fSumY;
            double fNumerator1 = (fE*fB - fC*fD);
            double fDenominator1 = (fA*fD - fB*fB);
            double fLFactor = fNumerator1/fDenominator1;
            double fNumerator2 = (fE*fA - fC*fB);
            double fDenominator2 = (fB*fB - fD*fA);
            double fMFactor = fNumerator2/fDenominator2;
            double fNumerator3 = -(fLFactor*fSumX + fMFactor*fSumY + fSumX2 + fSumY2);
            double fNFactor = fNumerator3/fManN;
            double fX0 = -fLFactor/2;
            double fY0 = -fMFactor/2;
            double fR = Math.Sqrt(fLFactor*fLFactor + fMFactor*fMFactor - 4*fNFactor)/2;
            fCenX = fX0 + fOffsetX;
            fCenY = fY0 + fOffsetY;
            fRadius = fR;
            // Undoes the in-place centring so the caller's data is returned unchanged apart from
            // floating-point rounding.
            for (int i = 0; i < nPointNum; i++)
            {
                Point2F2f[i*2] += fOffsetX;
                Point2F2f[i*2 + 1] += fOffsetY;
            }
        }

        /// <summary>
        /// Returns false only for null input. Any other array returns true even when the fit yields
        /// zeros because it had fewer than three points.
        /// </summary>
        public static bool GetCircleByFitting(PointF[] points,
            out PointF center, out double fRadius)
        {
            if (points == null)
            {
                center = PointF.Empty;
                fRadius = 0;
                return false;
            }
            List<double> arp2 = new List<double>();
            foreach (PointF point in points)
            {
                arp2.Add(point.X);
                arp2.Add(point.Y);
            }
            double x, y, r;
            GetCircleByFitting(arp2.ToArray(), out x, out y, out r);
            center = new PointF((float)x, (float)y);
            fRadius = r;
            return true;
        }

        /// <summary>
        /// Same flattening and fit as the PointF overload, keeping the result in double precision.
        /// </summary>
        public static bool GetCircleByFitting(PointLF[] points,
    out PointLF center, out double fRadius)
        {
            if (points == null)
            {
                center = new PointLF(0, 0);
                fRadius = 0;
                return false;
            }
            List<double> arp2 = new List<double>();
            foreach (PointLF point in points)
            {
                arp2.Add(point.X);
                arp2.Add(point.Y);
            }
            double x, y, r;
            GetCircleByFitting(arp2.ToArray(), out x, out y, out r);
            center = new PointLF(x, y);
            fRadius = r;
            return true;
        }

        /// <summary>
        /// Brute-force search for the minimum-area enclosing rectangle. Pass one rotates all points
        /// through 0 to 179 degrees in 1-degree steps and keeps the angle with the smallest
        /// axis-aligned box. Pass two scans 180 steps of 2/180 degree, starting one degree before
        /// the best angle. Extents are counted inclusively (+1), as for pixel coordinates. An empty
        /// array never updates the box, so the result is centre (0,0), size 1x1 and rotation 0.
        /// </summary>
        public static void GetMinOutBox(PointF[] Verts, out PointF Center, out SizeF Size,
                            out float Rotate)
        {
            Center = PointF.Empty;
            Size = SizeF.Empty;
            Rotate = 0;
            double x = 0;
            double y = 0;
            double width = 0;
            double height = 0;
            double[] Parameters = new double[4];
            float Angle = 0;
            float Angle1 = 0;
            // The starting best area is the float maximum, so the first valid box always replaces
            // it.
            double Area = float.MaxValue;
            float Step = 1;
            const double Pi = 3.14159;
            double tx = 0;
            double ty = 0;
            double sin = 0;
            double cos = 0;
            // After each pass, Angle1 moves one old step below the best angle and Step shrinks: 1
            // becomes 2/180, so pass two covers roughly best-1 to best+1 degrees.
            for (int Jumps = 0; Jumps < 2; Jumps++)
            {
                for (int a = 0; a < 180; a++)
                {
                    double maxY = -999999;
                    double minY = +999999;
                    double minX = +999999;
                    double maxX = -999999;
                    double a1 = (Angle1 + a * Step) / 180.0 * Pi;
                    sin = Math.Sin(a1);
                    cos = Math.Cos(a1);
                    for (int i = 0; i < Verts.Length; i++)
                    {
                        double vx = Verts[i].X;
                        double vy = Verts[i].Y;
                        tx = vx;
                        ty = vy;
                        // Standard counterclockwise rotation of the point by a1 radians.
                        vx = cos * tx - sin * ty;
                        vy = sin * tx + cos * ty;
                        if (vx < minX) minX = vx;
                        if (vx > maxX) maxX = vx;
                        if (vy > maxY) maxY = vy;
                        if (vy < minY) minY = vy;
                    }
                    double a2 = maxX - minX + 1;
                    double a3 = maxY - minY + 1;
                    if (a2 > 0 && a3 > 0 && a2 * a3 < Area)
                    {
                        // Extents are stored in the rotated frame as [0] maxY, [1] minY, [2] minX,
                        // [3] maxX.
                        Parameters[0] = maxY;
                        Parameters[1] = minY;
                        Parameters[2] = minX;
                        Parameters[3] = maxX;
                        Area = a2 * a3;
                        Angle = Angle1 + a * Step;

                    }
                }
                Angle1 = Angle - Step;
                Step = 2 * Step / 180;
            }
            // The variable names are crossed here. y takes the X midpoint and x takes the Y
            // midpoint, then tx/ty swap them back, so the rotated-frame box centre is rotated by
            // -Angle into the original frame.
            y = (Parameters[2] + Parameters[3]) / 2;
            x = (Parameters[0] + Parameters[1]) / 2;
            tx = y;
            ty = x;
            sin = Math.Sin(-Angle / 180 * (float)Pi);
            cos = Math.Cos(-Angle / 180 * (float)Pi);
            x = cos * tx - sin * ty;
            y = sin * tx + cos * ty;
            // Height is the rotated X extent and width is the rotated Y extent.
            height = Parameters[3] - Parameters[2] + 1;
            width = Parameters[0] - Parameters[1] + 1;
            Rotate = -Angle;
            // Every 90-degree turn swaps the box sides, bringing Rotate into [-45, 45] while
            // keeping the same rectangle.
            while (Rotate > 45)
            {
                Rotate = Rotate - 90;
                double z1 = height;
                height = width;
                width = z1;
            }
            while (Rotate < -45)
            {
                Rotate = Rotate + 90;
                double z1 = height;
                height = width;
                width = z1;
            }
            // The final step enforces height >= width by one more 90-degree turn. That leaves
            // Rotate in (45, 90) when it was negative and in [-90, -45] otherwise.
            if (height < width)
            {
                if (Rotate < 0)
                {
                    Rotate = Rotate + 90;
                }
                else
                {
                    Rotate = Rotate - 90;
                }
                double z = height;
                height = width;
                width = z;
            }
            Center.X = (float)x;
            Center.Y = (float)y;
            Size.Width = (float)width;
            Size.Height = (float)height;
        }

        /// <summary>
        /// Pins the caller's buffer so the native routine can read nPointNum points from it, and
        /// writes the four coefficients it returns. The outputs are zeroed first, so fewer than
        /// three points returns false with all zeros. Otherwise the method returns true after the
        /// native call.
        /// </summary>
        public unsafe static bool GetApproximatePlane(int nPointNum, double[] afPoint3f,
            out double A, out double B, out double C, out double D)
        {
            A = 0;
            B = 0;
            C = 0;
            D = 0;
            if (nPointNum < 3)
            {
                return false;
            }
            fixed (double* tem = &afPoint3f[0])
            {
                getApproximatePlaneDll(nPointNum, new IntPtr(tem), 
                                                ref A, ref B, ref C, ref D);
            }
            return true;
        }

        /// <summary>
        /// Builds a ring sector as one closed outline. The outer arc runs from the start angle to
        /// the end angle, then the inner arc runs back from the end angle to the start angle.
        /// Vertices are shared between the arcs in proportion to radius. For inner 10, outer 30 and
        /// 20 vertices, 20 * 0.25 gives 5 inner and 15 outer points, with outer step span/14 and
        /// inner step -span/4.
        /// </summary>
        public static Point[] CreateSector(float fCenX, float fCenY, float fInnerRadius,
            float fOuterRadius, float fStartAngle, float fEndAngle, int nVertNum)
        {
            if (nVertNum < 3)
            {
                return new Point[0];
            }
            Point[] pt2fs = new Point[nVertNum];
            // Wraps the end angle so the span stays within one full turn in either direction.
            while (fEndAngle - fStartAngle > 360)
            {
                fEndAngle -= 360;
            }
            while (fEndAngle - fStartAngle < -360)
            {
                fEndAngle += 360;
            }
            // The radii are swapped if given in reverse, so the first loop always traces the
            // larger arc.
            if (fOuterRadius < fInnerRadius)
            {
                float fz = fOuterRadius;
                fOuterRadius = fInnerRadius;
                fInnerRadius = fz;
            }
            float fInnerWay = fInnerRadius / (fInnerRadius + fOuterRadius);
            int nNumInner = (int)(nVertNum * fInnerWay);
            int nNumOuter = nVertNum - nNumInner;
            float fStepOuter = (fEndAngle - fStartAngle) / (nNumOuter-1);
            // With zero or one inner vertex the step is zero, so a lone inner point sits at the
            // end angle.
            float fStepInner = nNumInner > 1 ? (fStartAngle - fEndAngle) / (nNumInner-1) : 0;
            int nIndex = 0;
            for (int i = 0; i < nNumOuter; i++)
            {
                float fAngle = fStartAngle + i * fStepOuter;
                double[] tempPoint = new[] { fOuterRadius, 0.0 };
                VectorUtility.RotateVector(ref tempPoint[0], ref tempPoint[1], fAngle);
                // Coordinates are truncated toward zero by the int cast, not rounded.
                pt2fs[nIndex].X = (int)(tempPoint[0] + fCenX);
                pt2fs[nIndex].Y = (int)(tempPoint[1] + fCenY);
                nIndex++;
            }
            for (int i = 0; i < nNumInner; i++)
            {
                float fAngle = fEndAngle + i * fStepInner;
                double[] tempPoint = new[] { fInnerRadius, 0.0 };
                VectorUtility.RotateVector(ref tempPoint[0], ref tempPoint[1], fAngle);
                pt2fs[nIndex].X = (int)(tempPoint[0] + fCenX);
                pt2fs[nIndex].Y = (int)(tempPoint[1] + fCenY);
                nIndex++;
            }
            return pt2fs;
        }


        /// <summary>
        /// Places nVertNum points evenly by rotating (radius, 0) through multiples of 360/nVertNum
        /// degrees. Coordinates are truncated to int, and fewer than three vertices gives an empty
        /// array.
        /// </summary>
        public static Point[] CreateCircle(float fCenX, float fCenY,
    float fRadius, int nVertNum)
        {
            if (nVertNum < 3)
            {
                return new Point[0];
            }
            Point[] pt2fs = new Point[nVertNum];
            float fStep = 360.0f / nVertNum;
            for (int i = 0; i < nVertNum; i++)
            {
                float fAngle = i * fStep;
                double[] tempPoint = new[] { fRadius, 0.0 };
                VectorUtility.RotateVector(ref tempPoint[0], ref tempPoint[1], fAngle);
                pt2fs[i].X = (int)(tempPoint[0] + fCenX);
                pt2fs[i].Y = (int)(tempPoint[1] + fCenY);
            }
            return pt2fs;
        }

        /// <summary>
        /// Returns four corners ordered (-w,-h), (+w,-h), (+w,+h), (-w,+h) before rotation by
        /// fAngle about the centre.
        /// </summary>
        public static Point[] CreateRect(float fCenX, float fCenY,
            float fWidth, float fHeight, float fAngle)
        {
            if (fWidth < 1)
            {
                fWidth = 1;
            }
            if (fHeight < 1)
            {
                fHeight = 1;
            }
            // Sizes are clamped to at least 1 and then reduced by one so the corners span the size
            // inclusively; a width of 5 puts corners at -2 and +2.
            fWidth--;
            fHeight--;
            Point[] pt2fs = new Point[4];
            double x = -fWidth / 2;
            double y = -fHeight / 2;
            VectorUtility.RotateVector(ref x, ref y, fAngle);
            pt2fs[0].X = (int)(x + fCenX);
            pt2fs[0].Y = (int)(y + fCenY);
            x = fWidth / 2;
            y = -fHeight / 2;
            VectorUtility.RotateVector(ref x, ref y, fAngle);
            pt2fs[1].X = (int)(x + fCenX);
            pt2fs[1].Y = (int)(y + fCenY);
            x = fWidth / 2;
            y = fHeight / 2;
            VectorUtility.RotateVector(ref x, ref y, fAngle);
            pt2fs[2].X = (int)(x + fCenX);
            pt2fs[2].Y = (int)(y + fCenY);
            x = -fWidth / 2;
            y = fHeight / 2;
            VectorUtility.RotateVector(ref x, ref y, fAngle);
            pt2fs[3].X = (int)(x + fCenX);
            pt2fs[3].Y = (int)(y + fCenY);
            return pt2fs;
        }

        /// <summary>
        /// Samples the ellipse x²/a² + y²/b² = 1 at evenly spaced polar angles, then rotates each
        /// point by fAngle. Each point is the ray-ellipse intersection at that angle rather than a
        /// parametric point. Fewer than four vertices or a half-axis below 0.0001 gives an empty
        /// array.
        /// </summary>
        public static Point[] CreateEllipse(float fCenX, float fCenY,
    float fHalfWidth, float fHalfHeight, float fAngle, int nVertNum)
        {
            if (nVertNum < 4 || fHalfWidth < 0.0001 || fHalfHeight < 0.0001)
            {
                return new Point[0];
            }
            Point[] pt2fs = new Point[nVertNum];
            float fWidthSquare = fHalfWidth * fHalfWidth;
            float fHeightSquare = fHalfHeight * fHalfHeight;
            float fStep = 360.0f / nVertNum;
            for (int i = 0; i < nVertNum; i++)
            {
                float fAngle1 = i * fStep;
                // Near 0 and 180 degrees the ray is written as y = tan·x, giving x = 1/sqrt(1/a² +
                // tan²/b²). At 0 degrees this is x = a, y = 0.
                if (fAngle1 < 45
                    || (fAngle1 > 135 && fAngle1 < 225)
                    || fAngle1 > 315)
                {
                    float fTan = (float)Math.Tan(fAngle1 / 180 * 3.14159f);
                    float fTanSquare = fTan * fTan;
                    double x = (float)Math.Sqrt(1 / (1 / fWidthSquare + fTanSquare / fHeightSquare));
                    // The square root is always positive, so x is negated on the left half of the
                    // ellipse, where the ray points to negative x.
                    if (fAngle1 > 90 && fAngle1 < 270)
                    {
                        x = -x;
                    }
                    double y = fTan * x;
                    VectorUtility.RotateVector(ref x, ref y, fAngle);
                    pt2fs[i].X = (int)(x + fCenX);
                    pt2fs[i].Y = (int)(y + fCenY);
                }
                else
                {
                    // Near 90 and 270 degrees, where tan grows without bound, the ray is written
                    // as x = cot·y, giving y = 1/sqrt(cot²/a² + 1/b²). At 90 degrees cot is about
                    // 0, so y ≈ b.
                    float fAng = fAngle1 / 180 * 3.14159f;
                    float k = (float)Math.Cos(fAng) / (float)Math.Sin(fAng);
                    float fCotSquare = k * k;
                    double y = (float)Math.Sqrt(1 / (fCotSquare / fWidthSquare + 1 / fHeightSquare));
                    // Angles past 180 degrees lie in the lower half, so y takes the negative root.
                    if (fAngle1 > 180)
                    {
                        y = -y;
                    }
                    double x = k * y;
                    VectorUtility.RotateVector(ref x, ref y, fAngle);
                    pt2fs[i].X = (int)(x + fCenX);
                    pt2fs[i].Y = (int)(y + fCenY);
                }
            }
            return pt2fs;
        }

    }
}
