/*
 * Checks FilterMath's second-order designs by evaluating the magnitude of their transfer function
 * at chosen frequencies with a 48 kHz sample rate. Most checks compare the gain in dB at DC, at
 * Nyquist or at a design frequency with its expected value; others check a notch depth, a stopband
 * level, pole placement, and that a cut is the exact mirror of a boost.
 */
using Analog.ComplexN;

namespace Tests
{
    public class FilterMathTests
    {
        /// <summary>
        /// At this rate Nyquist is 24000 Hz, the frequency used below for every high-end check.
        /// </summary>
        const double Fs = 48000;

        // |H(e^jw)| in dB for H = (B0 + B1 z^-1 + B2 z^-2) / (1 + A1 z^-1 + A2 z^-2).
        static double Db(FilterCoefficients c, double f)
        {
            // z1 is z^-1 on the unit circle, e^{-jw} with w = 2*pi*f/Fs; for f = 12000, w = pi/2,
            // so z1 = (0, -1).
            Complex z1 = new Complex(Math.Cos(2 * Math.PI * f / Fs), -Math.Sin(2 * Math.PI * f / Fs));
            Complex z2 = z1 * z1;
            Complex num = new Complex(c.B0, 0) + c.B1 * z1 + c.B2 * z2;
            Complex den = new Complex(1, 0) + c.A1 * z1 + c.A2 * z2;
            return 20 * Math.Log10((num / den).Abs());
        }

        [Fact]
        public void EachDesignHasItsGainWhereItCanBeChecked()
        {
            // Each tuple is coefficients, frequency in Hz and expected dB. LowShelf(6, 1000, 1,
            // -2) expects 6 + (-2) = 4 dB at DC and only the -2 dB gain at Nyquist. The
            // Butterworth value -3.0103 is 20*log10(1/sqrt 2), and the Bessel value -4.7712 is
            // 20*log10(1/sqrt 3). With both first-order sections active the DC gains add: -3 + -2
            // = -5.
            var cases = new[]
            {
                Tuple.Create(FilterMath.LowShelf(6, 1000, 1, -2, Fs), 0.0, 4.0),
                Tuple.Create(FilterMath.LowShelf(6, 1000, 1, -2, Fs), 24000.0, -2.0),
                Tuple.Create(FilterMath.HighShelf(6, 1000, 1, -2, Fs), 24000.0, 4.0),
                Tuple.Create(FilterMath.TrebleBass(5000, 6, 100, -4, Fs), 0.0, -4.0),
                Tuple.Create(FilterMath.TrebleBass(5000, 6, 100, -4, Fs), 24000.0, 6.0),
                Tuple.Create(FilterMath.GeneralLowPass(1000, 0.7, -3, Fs), 0.0, -3.0),
                Tuple.Create(FilterMath.GeneralHighPass(1000, 0.7, -3, Fs), 24000.0, -3.0),
                Tuple.Create(FilterMath.GeneralBandPass(1000, 1, -3, Fs), 1000.0, -3.0),
                Tuple.Create(FilterMath.GeneralBandStop(1000, 1, -3, Fs), 0.0, -3.0),
                Tuple.Create(FilterMath.ButterWorthLowPass(1000, 0, Fs), 1000.0, -3.0103),
                Tuple.Create(FilterMath.ButterWorthHighPass(1000, 0, Fs), 1000.0, -3.0103),
                Tuple.Create(FilterMath.BesselLowPass(1000, 0, Fs), 1000.0, -4.7712),
                Tuple.Create(FilterMath.BesselHighPass(1000, 0, Fs), 24000.0, 0.0),
                Tuple.Create(FilterMath.ChebyshevLowPass(1000, 0, 1, Fs), 0.0, -1.0),
                Tuple.Create(FilterMath.ChebyshevHighPass(1000, 0, 1, Fs), 1000.0, -1.0),
                Tuple.Create(FilterMath.EllipticalLowPass(1000, 1, 0.5, Fs, 2), 0.0, -1.0),
                Tuple.Create(FilterMath.EllipticalHighPass(1000, 1, 0.5, Fs, 2), 24000.0, -1.0),
                Tuple.Create(FilterMath.AllPass(1000, 0.7, -3, Fs), 300.0, -3.0),
                Tuple.Create(FilterMath.PeakingFilter(1000, 2, -3, Fs), 1000.0, -3.0),
                Tuple.Create(FilterMath.NotchFilter(1000, 2, -3, Fs), 0.0, -3.0),
                Tuple.Create(FilterMath.FirstOrderFilters(1000, FirstOrderType.allpass, 500, FirstOrderType.lowpass, -3, -2, true, true, Fs), 0.0, -5.0),
                Tuple.Create(FilterMath.FirstOrderFilters(1000, FirstOrderType.allpass, 500, FirstOrderType.lowpass, -3, -2, true, false, Fs), 7000.0, -3.0),
                Tuple.Create(FilterMath.FirstOrderFilters(1000, FirstOrderType.highpass, 500, FirstOrderType.lowpass, -3, -2, true, false, Fs), 24000.0, -3.0),
            };
            foreach (var c in cases)
                Assert.Equal(c.Item3, Db(c.Item1, c.Item2), 3);
            // With no gain offset the notch must take its centre frequency below -100 dB, which is
            // deep enough to count as a null.
            Assert.True(Db(FilterMath.NotchFilter(1000, 2, 0, Fs), 1000) < -100);
            // The elliptical low-pass must be at least 15 dB down at 5000 Hz, five times its 1000
            // Hz corner.
            Assert.True(Db(FilterMath.EllipticalLowPass(1000, 1, 0.5, Fs, 2), 5000) < -15);
        }

        [Fact]
        public void EllipticalHighPassHasItsPolesInsideTheUnitCircle()
        {
            FilterCoefficients c = FilterMath.EllipticalHighPass(1000, 1, 0.5, Fs, 2);
            // For a denominator 1 + A1 z^-1 + A2 z^-2, both poles lie inside the unit circle
            // exactly when |A2| < 1 and |A1| < 1 + A2.
            Assert.True(Math.Abs(c.A2) < 1 && Math.Abs(c.A1) < 1 + c.A2, "A1 " + c.A1 + ", A2 " + c.A2);
        }

        [Fact]
        public void ACutMirrorsABoost()
        {
            foreach (double f in new[] { 50.0, 300, 1000, 4000, 20000 })
            {
                // At each frequency, below and above the 1000 Hz centre, the cut's dB must be the
                // boost's negated, to six decimal places.
                Assert.Equal(-Db(FilterMath.Peaking(6, 1000, 2, 0, Fs), f), Db(FilterMath.Peaking(-6, 1000, 2, 0, Fs), f), 6);
                Assert.Equal(-Db(FilterMath.LowShelf(9, 1000, 1, 0, Fs), f), Db(FilterMath.LowShelf(-9, 1000, 1, 0, Fs), f), 6);
                Assert.Equal(-Db(FilterMath.HighShelf(9, 1000, 0.5, 0, Fs), f), Db(FilterMath.HighShelf(-9, 1000, 0.5, 0, Fs), f), 6);
            }
        }
    }
}
