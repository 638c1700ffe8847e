/*
 * Evaluates filter coefficients the way the EQ graphs do, then checks the dB response at chosen
 * frequencies on logarithmic and linear grids, plus the phase of -j.
 */
using Analog.ComplexN;

namespace Tests
{
    public class ComplexMathTests
    {
        // As the EQ graphs draw a filter: z^-1 and z^-2 over the grid, then Polinomial in dB.
        static double[] ResponseDb(wArray w, FilterCoefficients fc)
        {
            // Power 0 makes every element 1, so data ends up holding the polynomial's values.
            ComplexArr data = new ComplexArr(w, 0.0);
            data *= new ComplexArr(w).Polinomial(fc.A1, fc.A2, fc.B0, fc.B1, fc.B2, new ComplexArr(w, -1.0), new ComplexArr(w, -2.0));
            return data.AbsArray;
        }

        [Fact]
        public void PeakingFilterHasItsBoostAtItsCentreOnALogGrid()
        {
            wArray w = new wArray(48000, 3, wArrayType.logarithmic, 100, 10000);
            // Three log-spaced points from 100 Hz to 10 kHz put the middle one at their geometric
            // mean, 1 kHz.
            Assert.Equal(1000, w.Array[1], 6);
            double[] db = ResponseDb(w, FilterMath.Peaking(6, 1000, 2, -3, 48000));
            Assert.Equal(3, db[1], 6);     // boost 6 dB plus gain -3 dB
            Assert.True(db[0] < 0 && db[2] < 0);
        }

        [Fact]
        public void FirstOrderLowPassIsFlatAtDcOnALinearGrid()
        {
            wArray w = new wArray(48000, 5, wArrayType.linear, 0, 24000);
            // The linear grid includes both ends: 24000 / 4 = 6000 Hz per step.
            Assert.Equal(new double[] { 0, 6000, 12000, 18000, 24000 }, w.Array);
            FilterCoefficients fc = FilterMath.FirstOrderFilters(1000, FirstOrderType.lowpass, 1000, FirstOrderType.lowpass, 0, 0, true, false, 48000);
            double[] db = ResponseDb(w, fc);
            Assert.Equal(0, db[0], 6);
            Assert.True(db[4] < -20);
        }

        [Fact]
        public void ArgOnTheNegativeImaginaryAxisIs270()
        {
            Assert.Equal(270, new Complex(0, -1).Arg(), 6);
        }
    }
}
