/*
 * Checks that a FilterGroup holds back CoefficientChanged while updates are suspended and raises
 * it once on resume, then that a Peaking filter written with BinaryFormatter reloads with the same
 * four settings. The reloaded settings are also passed to FilterMath.Peaking to check the gain at
 * the centre frequency.
 */
using static Tests.UserInput;
namespace Tests
{
    public class WeldeLinPanelTests
    {
        [Fact]
        public void FilterGroupReportsSuspendedPanelEditsOnceAndAPeakingReloadsWithItsBoost()
        {
            FilterGroup group = new FilterGroup();
            int changes = 0;
            group.CoefficientChanged += delegate { changes++; };
            // While suspended, the four Peaking edits and the TB edit below must raise no event,
            // and resuming must raise exactly one.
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
                    back = new Peaking().LoadFilter(fs);
                Assert.Equal(new[] { 2000.0, 6, 2, -3 }, new[] { back.Frequency, back.Boost, back.Q, back.Gain });
                FilterCoefficients c = FilterMath.Peaking(back.Boost, back.Frequency, back.Q, back.Gain, 48000);
                // The last argument sets the precision to 6 decimal places; the expected 3 dB is
                // Boost 6 plus Gain -3.
                Assert.Equal(3, MagnitudeDb(c, back.Frequency, 48000), 6);
            }
            finally
            {
                // This runs in finally, so the temp file that GetTempFileName created is removed
                // even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
