/*
 * Checks the complex-number layer and the curve helpers against worked values. ComplexArr holds
 * one complex value per frequency of a wArray grid, and it combines element by element with other
 * arrays and with real scalars on either side. Complex covers phase in degrees, powers and
 * division. MathCurves covers SoftCurve resampling and its input checks, segment angles, slopes
 * and axis rotation.
 */
using Analog.ComplexN;

namespace Tests
{
    public class ComplexAndCurvesTests
    {
        [Fact]
        public void ComplexArraysWorkElementByElementOverTheFrequencyGrid()
        {
            wArray w = new wArray(48000, 3, wArrayType.linear, 0, 12000);   // 0, 6 kHz, 12 kHz
            // The second argument acts as the power of z. At 12 kHz of 48 kHz the angle is pi/2,
            // so z1 is -j there and z2, which equals z1 squared, is -1.
            ComplexArr z1 = new ComplexArr(w, -1.0), z2 = new ComplexArr(w, -2.0);
            ComplexArr sq = z1 * z1, q = (1 - z1) / (1 + z1), sum = 2.0 * z1 + z2 - 1;
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(z2.cArray[i].Real, sq.cArray[i].Real, 9);
                Assert.Equal(z2.cArray[i].Imaginary, sq.cArray[i].Imaginary, 9);
            }
            Assert.Equal(-1, z1.cArray[2].Imaginary, 9);                                  // e^-j(pi/2)
            Assert.Equal(1, q.cArray[2].Imaginary, 9);                                    // (1+j)/(1-j) = j
            // At 0 Hz z1 and z2 are both 1, so 2*1 + 1 - 1 = 2.
            Assert.Equal(2, sum.cArray[0].Real, 9);
            // AbsArray gives magnitudes in dB: |1 + 1| = 2 at 0 Hz is about 6.02 dB, and |1 - j| =
            // sqrt 2 at 12 kHz is about 3.01 dB.
            Assert.Equal(20 * Math.Log10(2), (1 + z1).AbsArray[0], 9);
            Assert.Equal(20 * Math.Log10(Math.Sqrt(2)), (1 + z1).AbsArray[2], 9);
        }

        [Fact]
        public void PhaseAndPowerKeepTheQuadrant()
        {
            // Arg returns degrees from 0 up to 360, so the third and fourth quadrants read 225 and
            // 330, not negative angles.
            Assert.Equal(45, new Complex(1, 1).Arg(), 9);
            Assert.Equal(135, new Complex(-1, 1).Arg(), 9);
            Assert.Equal(225, new Complex(-1, -1).Arg(), 9);
            Assert.Equal(330, new Complex(Math.Sqrt(3) / 2, -0.5).Arg(), 9);
            Assert.Equal(180, new Complex(-1, 0).Arg(), 9);
            Complex inv = new Complex(-2, 0).Pow(-1);
            Assert.Equal(-0.5, inv.Real, 9);
            Complex sq = (new Complex(Math.Sqrt(3) / 2, -0.5)) ^ 2;
            Assert.Equal(-Math.Sqrt(3) / 2, sq.Imaginary, 9);
            Complex d = new Complex(1, 2) / new Complex(3, -1);                           // (1+7j)/10
            Assert.Equal(0.1, d.Real, 9);
            Assert.Equal(0.7, d.Imaginary, 9);
        }

        static DataPoint P(double x, double y)
        {
            DataPoint p = new DataPoint(0, 0);
            p.X = x;
            p.Y = y;
            return p;
        }

        [Fact]
        public void SoftCurveResamplesWithASoftKnee()
        {
            // 21 points over 0 to 20 give a step of 1. Index 5 lies on the rising segment where y
            // = x, and index 15 lies on the flat one. Index 10, at the corner, is softened to just
            // below 10.
            DataPoint[] c = MathCurves.SoftCurve(new[] { P(0, 0), P(10, 10), P(20, 10) }, 10, 0, 21);
            Assert.Equal(21, c.Length);
            Assert.Equal(5, c[5].Y, 5);
            Assert.Equal(10, c[15].Y, 5);
            Assert.Equal(20, c[20].X);
            Assert.InRange(c[10].Y, 9, 9.99);
            // a grid whose last step lands past the last break point by rounding
            c = MathCurves.SoftCurve(new[] { P(0.1, 0), P(0.25, 1), P(0.4, 1) }, 10, 0, 3);
            Assert.Equal(1, c[2].Y, 5);
        }

        [Fact]
        public void SoftCurveRejectsTooFewPointsAndDisorder()
        {
            // Two break points and an output count of 2 are out of range, and x values out of
            // ascending order give an ArgumentException.
            Assert.Throws<ArgumentOutOfRangeException>(() => MathCurves.SoftCurve(new[] { P(0, 0), P(1, 1) }, 10, 0, 10));
            Assert.Throws<ArgumentOutOfRangeException>(() => MathCurves.SoftCurve(new[] { P(0, 0), P(1, 1), P(2, 1) }, 10, 0, 2));
            Assert.Throws<ArgumentException>(() => MathCurves.SoftCurve(new[] { P(0, 0), P(2, 1), P(1, 1) }, 10, 0, 10));
        }

        [Fact]
        public void AngleAndRotationHelpers()
        {
            DataPoint[] pts = { P(0, 0), P(1, 1), P(1, 2) };
            // The segment (0,0)-(1,1) rises at 45 degrees from both axes, and (1,1)-(1,2) is
            // vertical: 90 from the horizon and 0 from the vertical.
            Assert.Equal(new double[] { 45, 90 }, MathCurves.RadiantToDegree(MathCurves.AngleToHorizon(pts)), new Tol());
            Assert.Equal(new double[] { 45, 0 }, MathCurves.RadiantToDegree(MathCurves.AngleToVertical(pts)), new Tol());
            Assert.Equal(Math.PI, MathCurves.DegreeToRadian(new double[] { 180 })[0], 9);
            double[] slopes = new double[2];
            Assert.False(MathCurves.Slopes(ref slopes, pts));
            Assert.Equal(1, slopes[0]);
            DataPoint r = P(1, 0);
            // Rotating the axes by pi/2 maps the point (1,0) to (0,-1) in the new axes, and r
            // serves as both output and input.
            MathCurves.AxesRotation(ref r, r, Math.PI / 2);
            Assert.Equal(0, r.X, 6);
            Assert.Equal(-1, r.Y, 6);
        }

        class Tol : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            public int GetHashCode(double a) { return 0; }
        }

        [Fact]
        public void ZTimesItsInverseIsOneOverTheDefaultGrid()
        {
            ComplexArr one = ComplexArr.z * new ComplexArr(new wArray(44100, 300, wArrayType.logarithmic, 20, 20000), -1.0);
            Assert.All(one.cArray, c => { Assert.Equal(1, c.Real, 9); Assert.Equal(0, c.Imaginary, 9); });
        }
    }
}
