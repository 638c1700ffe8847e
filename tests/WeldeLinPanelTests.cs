using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using WeldeLin;
using Xunit;

namespace Tests
{
    public class WeldeLinPanelTests
    {
        // |H| in dB of a biquad at w = 2 pi f / fs, H(z) = (b0 + b1 z^-1 + b2 z^-2) / (1 + a1 z^-1 + a2 z^-2).
        static double MagnitudeDb(FilterCoefficients c, double f, double fs)
        {
            double w = 2 * Math.PI * f / fs;
            double nr = c.B0 + c.B1 * Math.Cos(w) + c.B2 * Math.Cos(2 * w), ni = -c.B1 * Math.Sin(w) - c.B2 * Math.Sin(2 * w);
            double dr = 1 + c.A1 * Math.Cos(w) + c.A2 * Math.Cos(2 * w), di = -c.A1 * Math.Sin(w) - c.A2 * Math.Sin(2 * w);
            return 10 * Math.Log10((nr * nr + ni * ni) / (dr * dr + di * di));
        }

        [Fact]
        public void FilterGroupReportsSuspendedPanelEditsOnceAndAPeakingReloadsWithItsBoost()
        {
            FilterGroup group = new FilterGroup();
            int changes = 0;
            group.CoefficientChanged += delegate { changes++; };
            group.SuspendUpdate(true);
            Peaking peak = group.Peak;
            peak.Frequency = 2000;
            peak.Boost = 6;
            peak.Q = 2;
            peak.Gain = -3;
            group.TB.BassBoost = 4;
            Assert.Equal(0, changes);
            group.SuspendUpdate(false);
            Assert.Equal(1, changes);

            string file = Path.GetTempFileName();
            try
            {
                using (FileStream fs = File.Create(file))
                    new BinaryFormatter().Serialize(fs, peak);
                Peaking back;
                using (FileStream fs = File.OpenRead(file))
                    back = new FrequencyQandGain().LoadFilter(fs);
                Assert.Equal(new[] { 2000.0, 6, 2, -3 }, new[] { back.Frequency, back.Boost, back.Q, back.Gain });
                FilterCoefficients c = FilterMath.Peaking(back.Boost, back.Frequency, back.Q, back.Gain, 48000);
                Assert.Equal(3, MagnitudeDb(c, back.Frequency, 48000), 6);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
