using System;

namespace WeldeLin.Graphing
{
    public class MathCurves
    {

        public MathCurves()
        { }

        #region Public Static methods.

        /// <summary>
        /// build a set of points in baneer style. The break points are made smoother by a ratio
        /// from break to mid-point of the surounding segments.
        /// </summary>
        /// <param name="breakPoints">The break points. At least there must be 3 points</param>
        /// <param name="deltaXratio">percentage of slope change over xis; 10% is a nice curve</param>
        /// <param name="softCurveLength"> nb of points of the the curve</param>
        /// <returns></returns>
        public static DataPoint[] SoftCurve(DataPoint[] breakPoints, double deltaXratio, double tension, int softCurveLength)
        {

            int bpsLength = breakPoints.Length;

            // At least three break points are needed so there is an inner knee, and there must be
            // no fewer output points than break points.
            if (bpsLength < 3 || softCurveLength < bpsLength)
                throw new System.ArgumentOutOfRangeException("Not enough point to calculate slope in RALDARENDrawing.SoftCurve");

            // The knee search only moves forward, so the X values must not decrease.
            if (!MathCurves.IsXordered(breakPoints))
                throw new System.ArgumentException("The breakPoints are not in growing order in X axes in RALDARENDrawing.SoftCurve \n"
                                                    + XdisorderedToString(breakPoints, '\n'));

            // Even step between the first and last break X. For example, X from 0 to 10 with
            // softCurveLength 11 gives a step of 1, so the samples are 0, 1, …, 10.
            double xincrement = (breakPoints[bpsLength - 1].X - breakPoints[0].X) / (softCurveLength - 1);

            Knee[] sKnees = new Knee[bpsLength];
            DataPoint[] sCurve = new DataPoint[softCurveLength];

            double Yinterpol = 0;
            double x = 0;

            for (int index = 0; index < bpsLength; index++)
            {
                // Every knee is built before any sampling, because the sampling loop may reach any
                // of them.
                MathCurves.Knee.Init(breakPoints, index, ref sKnees, deltaXratio, tension);
            }

            int kneeIndex = 0;
            for (int index = 0; index < softCurveLength; index++)
            {
                sCurve[index] = new DataPoint(0, 0);

                // The sample is built from the step times the index, not by adding the step each
                // time, so float error does not pile up along the curve.
                sCurve[index].X = Math.Min((float)(xincrement * index) + breakPoints[0].X, breakPoints[bpsLength - 1].X);

                x = sCurve[index].X;
                // Knee 0 has both bounds at negative infinity, so it always returns true and is
                // skipped. A knee returns true only when x is past its upper bound. kneeIndex then
                // moves forward to the first knee that covers x, and since x only grows it never
                // needs to move back.
                while (sKnees[kneeIndex].Yinterpol(x, out Yinterpol))
                    kneeIndex++;

                sCurve[index].Y = (float)Yinterpol;
            }

            return sCurve;
        }

        /// <summary>
        /// To calculate angle we need two points (Xi,Yi) and (Xi+1, Yi+1) or preceding point.
        /// If Xi+1 equals Xi, don't calculate the slope to not divide by zero. the paramater 
        /// isValidSlope is set to false.
        /// </summary>
        /// <param name="slopes">Return value, array of slopes. Slope size is 
        /// equal to points size-1  </param>
        /// <param name="points">The points to convert. The array size must be greater than 2</param>
        /// <returns>false if a slope could bot be calculated because two Xs are equal</returns>
        public static bool Slopes(ref double[] slopes, DataPoint[] points)
        {

            if (points.Length < 2)
                throw new System.InvalidOperationException("Need 2 points to calculate slope : \n"
                    + " You have " + points.Length.ToString());

            double deltaX = 0;
            double deltaY = 0;

            bool allSlopesPresent = true;

            // Calcul for each segment of the slope of middle points [Xi,Yi] and [Xi+1,Yi+1]
            for (int index = 0; index < (points.Length - 1); index++)
            {
                deltaX = points[index + 1].X - points[index].X;
                deltaY = points[index + 1].Y - points[index].Y;
                // Equal X values give an infinite slope with deltaY's sign, and the method reports
                // false. The caller must supply slopes with at least points.Length - 1 entries.
                if (deltaX != 0)
                    slopes[index] = deltaY / deltaX;
                else
                {
                    // A deltaY of zero counts as positive here.
                    slopes[index] = deltaY >= 0 ? double.PositiveInfinity : double.NegativeInfinity;
                    allSlopesPresent = false;
                }
            }

            return allSlopesPresent;
        }


        /// <summary>
        /// To calculate angle we need two points (Xi,Yi) and (Xi+1, Yi+1). the angle is
        /// measured with (OX), (OX) beeing the origin horizon.
        /// </summary>
        /// <param name="points">The points to convert. The array size must be greater than 2</param>
        /// <returns>array size is Point array size less 1</returns>
        public static double[] AngleToHorizon(DataPoint[] points)
        {

            if (points.Length < 2)
                throw new System.InvalidOperationException("Need 2 points to calculate slope : \n"
                    + "In RALDARENDrawing.AngleToVertical you have" + points.Length.ToString());

            double[] angles = new double[points.Length - 1];

            // Calcul for each segment of the angle of middle points [Xi,Yi] and [Xi+1,Yi+1]
            for (int index = 0; index < (points.Length - 1); index++)
            {
                // Atan2 keeps the quadrant. The result is in radians between -π and π, measured
                // from +X.
                angles[index] = System.Math.Atan2((points[index + 1].Y - points[index].Y),
                    (points[index + 1].X - points[index].X));
            }

            return angles;
        }


        /// <summary>
        /// To calculate angle we need two points (Xi,Yi) and (Xi+1, Yi+1). the angle is
        /// measured with (OY), (OY) beeing the origin vertical.
        /// </summary>
        /// <param name="points">The points to convert. The array size must be greater than 2</param>
        /// <returns>array size is Point array size less 1</returns>
        public static double[] AngleToVertical(DataPoint[] points)
        {

            if (points.Length < 2)
                throw new System.InvalidOperationException("Need 2 points to calculate slope : \n"
                    + "In RALDARENDrawing.AngleToVertical you have " + points.Length.ToString());

            double[] angles = new double[points.Length - 1];

            // Calcul for each segment of the angle of middle points [Xi,Yi] and [Xi+1,Yi+1]
            for (int index = 0; index < (points.Length - 1); index++)
            {
                // The arguments are swapped compared with AngleToHorizon, so the angle is measured
                // from +Y. For example, a segment along +X gives π/2.
                angles[index] = System.Math.Atan2((points[index + 1].X - points[index].X),
                    (points[index + 1].Y - points[index].Y));
            }

            return angles;
        }

        /// <summary>
        /// Convert radiant to degree
        /// </summary>
        /// <param name="anglesInRadian">The array to convert</param>
        /// <returns></returns>
        public static double[] RadiantToDegree(double[] anglesInRadian)
        {

            double[] anglesInDegree = new double[anglesInRadian.Length];
            // Multiply by 180/π. For example, π/2 gives 90.
            double toDegreeRatio = 180 / System.Math.PI;
            for (int index = 0; index < anglesInRadian.Length; index++)
                anglesInDegree[index] = toDegreeRatio * anglesInRadian[index];

            return anglesInDegree;
        }

        /// <summary>
        /// Convert degree to radiant
        /// </summary>
        /// <param name="anglesInDegree">The array to convert</param>
        /// <returns></returns>
        public static double[] DegreeToRadian(double[] anglesInDegree)
        {
            double[] anglesInRadian = new double[anglesInDegree.Length];
            double toRadianRatio = System.Math.PI / 180;
            for (int index = 0; index < anglesInDegree.Length; index++)
                anglesInRadian[index] = toRadianRatio * anglesInDegree[index];

            return anglesInRadian;
        }


        /// <summary>
        /// Calculate a new point with a rotation of axes with center to origin of axes.<br/>
        /// The new point coordinates are extracted of old coordinates and 
        /// increased and decreased by rotation angles sinus and cosinus ratio.<br/>
        /// <b>Warning</b> : Angles must be given in radians.
        /// </summary>
        /// <param name="outPoint">New point with calculated rotated coordinates</param>
        /// <param name="inPoint">Old point with  coordinates before rotatation</param>
        /// <param name="angle">Angle of Xold and Xnew axes</param>
        public static void AxesRotation(ref DataPoint outPoint, DataPoint inPoint, double angle)
        {

            double cosAngle = System.Math.Cos(angle);
            double sinAngle = System.Math.Sin(angle);
            // Copied first so the result is right even when outPoint and inPoint are the same
            // variable.
            double x = inPoint.X;
            double y = inPoint.Y;

            // Rotating the axes by angle is the same as rotating the point by minus angle. For
            // example, (1,0) with angle π/2 gives (0,-1).
            outPoint.X = (float)(cosAngle * x + sinAngle * y);
            outPoint.Y = (float)(cosAngle * y - sinAngle * x);

        }


        /// <summary>
        /// Calculate new ponts with a rotation of axes with center to origin of axes.<br/>
        /// The new points coordinates are extracted of old coordinates and 
        /// increased and decreased by rotation angles sinus and cosinus ratio.<br/>
        /// <b>Warning</b> : Angles must be given in radians.
        /// </summary>
        /// <param name="outPoints">New point with calculated rotated coordinates</param>
        /// <param name="inPoints">Old point with  coordinates before rotatation</param>
        /// <param name="angle">Angle of Xold and Xnew axes</param>
        public static void AxesRotation(ref DataPoint[] outPoints, DataPoint[] inPoints, double angle)
        {
            double cosAngle = System.Math.Cos(angle);
            double sinAngle = System.Math.Sin(angle);
            double x, y;
            for (int index = 0; index < inPoints.Length; index++)
            {
                // Read before writing, so outPoints may be the same array as inPoints. outPoints
                // must be at least as long as inPoints.
                x = inPoints[index].X;
                y = inPoints[index].Y;
                outPoints[index].X = (float)(cosAngle * x + sinAngle * y);
                outPoints[index].Y = (float)(cosAngle * y - sinAngle * x);
            }
        }

        /// <summary>
        /// Fonction qui traduit en chaine de caractères un tableau de points <see cref="Graphing.DataPoint">DataPoint</see>.
        /// Even elemnts are points X, odd elements are X separated by a separator
        /// </summary>
        /// <param name="points">le tableau de points</param>
        /// <param name="separator">separator</param>
        /// <returns>la chaine de valeur de X </returns>
        public static string XToString(DataPoint[] points, char separator)
        {
            string s = "";
            if (points.Length < 1) return "";
            foreach (DataPoint p in points)
                s += p.X.ToString() + separator;
            return s;
        }

        /// <summary>
        /// Fonction qui traduit en chaine de caractères un tableau de points <see cref="Graphing.DataPoint">DataPoint</see>.
        /// Even elemnts are points Y, odd elements are Y separated by a separator
        /// </summary>
        /// <param name="points">le tableau de points</param>
        /// <returns>la chaine de valeur de Y </returns>
        public static string YToString(DataPoint[] points, char separator)
        {
            string s = "";
            if (points.Length < 1) return "";
            foreach (DataPoint p in points)
                s += p.Y.ToString() + separator;
            return s;
        }


        public static string XdisorderedToString(DataPoint[] points, char separator)
        {
            string s = "Wrong order : \n";
            // An empty array gives an empty string, not the heading.
            if (points.Length < 1) return "";
            for (int index = 0; index < points.Length - 1; index++)
                if (points[index].X > points[index + 1].X)
                    s += points[index].X.ToString() + " > " + points[index + 1].X.ToString() + separator;

            return s;
        }
        /// <summary>
        /// Control that successive X coordinates of a points array are
        /// in non decreasing order
        /// </summary>
        /// <param name="points">point array</param>
        /// <returns>true if X are in non decreasing order</returns>
        public static bool IsXordered(DataPoint[] points)
        {
            // An empty array is reported as not ordered. A single point counts as ordered.
            if (points.Length < 1) return false;
            for (int index = 0; index < points.Length - 1; index++)
                if (points[index].X > points[index + 1].X)
                    return false;
            return true;
        }

        /// <summary>
        /// Control that successive X coordinates of a points array are
        /// in non decreasing order and put segments lengths in deltaX
        /// </summary>
        /// <param name="points">point array</param>
        /// <returns>true if X are in non decreasing order</returns>
        public static bool IsXordered(ref double[] deltaX, DataPoint[] points)
        {
            if (points.Length < 1) return false;
            bool isXordred = true;
            // deltaX is replaced with a new array of length points.Length - 1. Equal X values give
            // 0 and still count as ordered.
            deltaX = new double[points.Length - 1];
            for (int index = 0; index < points.Length - 1; index++)
            {
                deltaX[index] = points[index + 1].X - points[index].X;
                // All gaps are filled in, even after a decrease is found.
                if (deltaX[index] < 0)
                    isXordred = false;
            }
            return isXordred;
        }

        #endregion



        #region Inner Classes Knee

        /// <summary>
        /// Holds one break point's rounded zone between xLow and xUp. Outside that zone the
        /// straight line of the preceding segment is used.
        /// </summary>
        public struct Knee
        {
            private double xUp, xLow;
            private double xBreak;
            private double slopeLow;
            private double cosLow, cosUp;
            private double yBreak;
            private double sina, cosa;
            private double projectOnXr;
            private double a0, a2, a4;



            /// <summary>
            /// Calculate and initialise all parameters of a a Knee structure.
            /// </summary>
            /// <param name="points">The basic curve to modify</param>
            /// <param name="index">The index in acurve of the breakpoint</param>
            /// <param name="knees">array of Knee to be initialysed</param>
            /// <param name="deltaXRatio"> The percentage ratio of the break point preceding segment or </param>
            /// <param name="tension">Bending force of a segment around a knee
            /// 1 means smooth, 3 means very bended</param>
            public static void Init(DataPoint[] points, int index, ref Knee[] knees, double deltaXRatio, double tension)
            {
                double bUp = 0;
                double bLow = 0;
                double MaxYscroll = double.MaxValue;
                Knee sKnee = new Knee();

                // Projection of segment points on the new X axis where
                // parabolic approximation will be made
                sKnee.xBreak = points[index].X;
                sKnee.yBreak = points[index].Y;

                // Index 0 has no preceding segment, so it gets the negative infinity bounds in the
                // else branch.
                if (0 < index)
                {
                    // The last break point has no following segment. Its ratio is set to 0, so its
                    // rounded zone collapses onto the point.
                    if (index < points.Length - 1)
                    {
                        sKnee.xUp = points[index + 1].X;
                        bUp = System.Math.Atan2((points[index + 1].Y - sKnee.yBreak), (sKnee.xUp - sKnee.xBreak));
                        // xUp now holds a horizontal distance: deltaXRatio percent of the
                        // following segment's X span. For example, a span of 20 at 10 gives 2.
                        sKnee.xUp = (sKnee.xUp - sKnee.xBreak) * (deltaXRatio / 100);
                        sKnee.cosUp = System.Math.Cos(bUp);
                        // segment horizontal lengh
                        MaxYscroll = sKnee.xUp / sKnee.cosUp;
                    }
                    else
                        deltaXRatio = 0;

                    sKnee.xLow = points[index - 1].X;
                    double deltaX = sKnee.xBreak - sKnee.xLow;
                    double deltaY = sKnee.yBreak - points[index - 1].Y;
                    bLow = System.Math.Atan2(deltaY, deltaX);
                    sKnee.cosLow = System.Math.Cos(bLow);
                    // A vertical preceding segment gets an infinite slope, with its sign taken
                    // from deltaY.
                    sKnee.slopeLow = deltaX != 0 ? deltaY / deltaX : deltaY >= 0 ? double.PositiveInfinity : double.NegativeInfinity;

                    // cos of half angle between preceding and next segments
                    double angle = (bUp - bLow) / 2;
                    sKnee.projectOnXr = System.Math.Cos(angle);
                    double sinOnXr = System.Math.Sin(angle);

                    // Same percentage taken on the preceding segment's X span.
                    sKnee.xLow = (sKnee.xBreak - sKnee.xLow) * (deltaXRatio / 100);
                    // segment horizontal lengh
                    double MaxYlow = sKnee.xLow / sKnee.cosLow;

                    double yr;
                    // The shorter of the two lengths along the segments sets the rounded zone. The
                    // other side's X distance is scaled down to match, so both ends meet the curve
                    // at the same distance from the break.
                    if (System.Math.Abs(MaxYlow) < System.Math.Abs(MaxYscroll))
                    {
                        yr = MaxYlow * sKnee.projectOnXr;
                        sKnee.xUp = (sKnee.xUp * MaxYlow) / MaxYscroll;
                    }
                    else
                    {
                        yr = MaxYscroll * sKnee.projectOnXr;
                        sKnee.xLow = (sKnee.xLow * MaxYscroll) / MaxYlow;
                    }

                    double yr2 = yr * yr;

                    // The bisector direction. It gives the rotation used by Yinterpol to go back
                    // to plain coordinates.
                    angle = (bLow + bUp) / 2;
                    sKnee.sina = System.Math.Sin(angle);
                    sKnee.cosa = System.Math.Cos(angle);

                    // slope coef for delta X equals 0
                    double k = sinOnXr / sKnee.projectOnXr;

                    // Parabolic equations Yr = a4*Xr^4 + a2*Xr^2 + a0
                    // where yr = y coordinate of break point in rotated coordinates system (Or,Xr,Yr)
                    sKnee.a4 = (-k * (yr * tension * 2 + 1)) / (8 * yr * yr2);
                    sKnee.a2 = -k * tension - 6 * sKnee.a4 * yr2;
                    k = yr * k;
                    sKnee.a0 = k - sKnee.a2 * yr2 - sKnee.a4 * yr2 * yr2;

                    // Turn the relative distances into absolute X bounds around the break point.
                    sKnee.xLow = sKnee.xBreak - sKnee.xLow;
                    sKnee.xUp = sKnee.xUp + sKnee.xBreak;
                }
                else
                {
                    sKnee.xLow = double.NegativeInfinity;
                    sKnee.xUp = double.NegativeInfinity;
                }

                // The knee is built as a local value and stored in the array only at the end.
                knees[index] = sKnee;
            }


            /// <summary>
            /// Yinterpol calculates the Y coordinate corresponding to X with a rotation
            /// of angles to get the knee parabolic equaltion.
            /// - Y == Yinterpol(X)
            /// - angleLowUp == Upper segment angle with X axes
            /// - sumUpdayn == sum of the angle : Upper + Down
            /// </summary>
            /// <param name="x">X coordinates to search Y interpolated</param>
            /// <param name="yInterpolated">the interpolated coordinate, order of resolution is O(5)*</param>
            /// <returns>true if X is not inside the knee</returns>
            public bool Yinterpol(double x, out double yInterpolated)
            {
                yInterpolated = double.NaN;
                // Left of the rounded part, the straight line of the preceding segment through the
                // break point is returned.
                if (x <= xLow)
                {
                    yInterpolated = slopeLow * (x - xBreak) + yBreak;
                    return false;
                }
                // Inside the knee, x is moved to the break point, mapped onto the rotated axis and
                // put through the quartic. The low or up cosine is chosen by which side of the
                // break x lies on.
                if (x < xUp)
                {
                    x -= xBreak;
                    double Yr = x * projectOnXr / (x < 0 ? cosLow : cosUp);
                    double Yr2 = Yr * Yr;
                    // fPrime is the slope of the quartic at Yr. It is used to carry the rotated
                    // curve back into plain X and Y.
                    double fPrime = 2 * a2 * Yr + 4 * a4 * Yr * Yr2;
                    yInterpolated = ((a0 + a2 * Yr2 + a4 * Yr2 * Yr2 - fPrime * Yr + (fPrime * cosa + sina) * x)
                        / (cosa - fPrime * sina)) + yBreak;
                    return false;
                }
                // True means x lies past this knee, and the caller should try the next one.
                return true;
            }

        } //Struct Knee

        #endregion

    }
}
