/*
 * Checks the filter parameter panels: each edit must raise CoefficientChanged, and a panel saved
 * with BinaryFormatter and read back through LoadFilter must hold the same values. SuspendUpdate
 * must fold a batch of edits into one event when updates resume. The IIR panel must take typed
 * coefficients only when its button is clicked, and must import them from a text file in another
 * order.
 */
using static Tests.UserInput;

namespace Tests
{
    public class FilterPanelTests
    {
        /// <summary>
        /// Serializes the panel to a temporary file, reopens it and returns whatever the caller's
        /// load builds from the stream; the finally block deletes the file even when load throws.
        /// </summary>
        static T Reload<T>(T panel, Func<FileStream, T> load)
        {
            string file = Path.GetTempFileName();
            try
            {
                using (FileStream fs = File.Create(file))
                    new BinaryFormatter().Serialize(fs, panel);
                using (FileStream fs = File.OpenRead(file))
                    return load(fs);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Each edit must raise CoefficientChanged; the panel then holds the expected values, and so
        // does the copy saved through FilterBase.GetObjectData and read back with LoadFilter.
        static void EditAndReload<T>(T panel, Func<T, FileStream, T> load, Func<T, double[]> values, double[] expected,
            params Action<T>[] edits) where T : FilterBase
        {
            // Each edit gets its own counter and unsubscribes it afterwards, so an edit that
            // raises nothing fails on its own and isn't hidden by the events of the others.
            for (int i = 0; i < edits.Length; i++)
            {
                int n = 0;
                EventHandler count = delegate { n++; };
                panel.CoefficientChanged += count;
                edits[i](panel);
                panel.CoefficientChanged -= count;
                // More than one event per edit is allowed; only none fails.
                Assert.True(n > 0, panel.Name + ": edit " + i + " raised no CoefficientChanged");
            }
            Assert.Equal(expected, values(panel));
            // LoadFilter is called on the original panel with the stream, and the panel it returns
            // is the one whose values are compared.
            Assert.Equal(expected, values(Reload(panel, fs => load(panel, fs))));
        }

        [Fact]
        public void EditedPanelsReportEachChangeAndReloadWithTheirValues()
        {
            EditAndReload(new Chebyshev { Name = "chebyshev1" }, (p, fs) => p.LoadFilter(fs),
                p => new double[] { p.myCombo1.SelectedIndex, p.Frequency, p.Gain, p.Ripple }, new[] { 1, 2000, 3, 1.5 },
                p => p.myCombo1.SelectedIndex = 1, p => p.Frequency = 2000, p => p.Gain = 3, p => p.Ripple = 1.5);
            // Q is entered by clicking the up-down and typing into it, so this edit goes through
            // the user path rather than a property.
            EditAndReload(new General(), (p, fs) => p.LoadFilter(fs),
                p => new double[] { p.comboBox1.SelectedIndex, p.Frequency, p.Gain, p.Q }, new[] { 3, 2000, -4, 2.37 },
                p => p.comboBox1.SelectedIndex = 3, p => p.Frequency = 2000, p => p.Gain = -4,
                p => { Click(p.numericUpDown1); Type(p.numericUpDown1, "2.37"); });
            EditAndReload(new FrequencyQandGain(), (p, fs) => p.LoadFilter(fs),
                p => new[] { p.Frequency, p.Gain, p.Q }, new[] { 2500, -2, 3.5 },
                p => p.Frequency = 2500, p => p.Gain = -2, p => p.Q = 3.5);
            EditAndReload(new BesselButter(), (p, fs) => p.LoadFilter(fs),
                p => new double[] { p.comboBox1.SelectedIndex, p.Frequency, p.Gain }, new[] { 2, 150, 6.5 },
                p => p.comboBox1.SelectedIndex = 2, p => p.Frequency = 150, p => p.Gain = 6.5);
            EditAndReload(new Shelving1(), (p, fs) => p.LoadFilter(fs),
                p => new double[] { p.comboBox1.SelectedIndex, p.Frequency, p.Gain, p.Boost, p.Slope }, new[] { 1, 3000, 2, 7, 1.5 },
                p => p.comboBox1.SelectedIndex = 1, p => p.Frequency = 3000, p => p.Gain = 2, p => p.Boost = 7, p => p.Slope = 1.5);
            EditAndReload(new Shelving2(), (p, fs) => p.LoadFilter(fs),
                p => new double[] { p.comboBox1.SelectedIndex, p.Frequency, p.Gain, p.Boost, p.Slope }, new[] { 1, 300, -2, 5, 0.5 },
                p => p.comboBox1.SelectedIndex = 1, p => p.Frequency = 300, p => p.Gain = -2, p => p.Boost = 5, p => p.Slope = 0.5);
            EditAndReload(new TrebleBass(), (p, fs) => p.LoadFilter(fs),
                p => new[] { p.TrebleFrequency, p.TrebleBoost, p.BassFrequency, p.BassBoost }, new[] { 8000, 2, 200, -3.0 },
                p => p.TrebleFrequency = 8000, p => p.TrebleBoost = 2, p => p.BassFrequency = 200, p => p.BassBoost = -3);
            // The enum values are compared as numbers: allpass as 2 and highpass as 1, and Active2
            // as 1 or 0.
            EditAndReload(new FirstOrderLowHigh { Name = "firstOrderLowHigh1" }, (p, fs) => p.LoadFilter(fs),
                p => new[] { (double)p.FilterType1, p.Frequency1, p.Gain1, (double)p.FilterType2, p.Frequency2, p.Gain2, p.Active2 ? 1 : 0 },
                new[] { 2, 500, 2, 1, 5000, -1.0, 0 },
                p => p.FilterType1 = FirstOrderType.allpass, p => p.Frequency1 = 500, p => p.Gain1 = 2,
                p => p.FilterType2 = FirstOrderType.highpass, p => p.Frequency2 = 5000, p => p.Gain2 = -1, p => p.Active2 = false);

            // FirstOrder reports through ParamsChanged, one event for each of the three settings,
            // and isn't reloaded here.
            FirstOrder first = new FirstOrder();
            int changes = 0;
            first.ParamsChanged += delegate { changes++; };
            first.Frequency = 500;
            first.Gain = -6;
            first.FilterType = 2;
            Assert.Equal(3, changes);
        }

        static void Batch<T>(T panel, params Action<T>[] edits) where T : FilterBase, IUIControl
        {
            int n = 0;
            panel.CoefficientChanged += delegate { n++; };
            panel.SuspendUpdate(true);
            foreach (Action<T> edit in edits)
                edit(panel);
            // While suspended no edit may raise CoefficientChanged, however many edits there are.
            Assert.Equal(0, n);
            panel.SuspendUpdate(false);
            Assert.Equal(1, n);
            // A second resume with nothing pending must not raise the batch's event again.
            panel.SuspendUpdate(false);
            Assert.Equal(1, n);
        }

        [Fact]
        public void SuspendedPanelsReportTheirBatchOnceOnResuming()
        {
            Batch(new FrequencyQandGain(), p => p.Frequency = 3000, p => p.Gain = 1, p => p.Q = 3.5);
            Batch(new General(), p => p.comboBox1.SelectedIndex = 1, p => p.Frequency = 3000, p => p.Q = 3.5);
            Shelving2 shelf = new Shelving2();
            Batch(shelf, p => p.Frequency = 3000, p => p.Gain = 1, p => p.Boost = 20, p => p.Slope = 0.5);
            // The Boost of 20 set during the batch is stored as 10, while the other values are
            // kept as set.
            Assert.Equal(new[] { 3000, 1, 10, 0.5 }, new[] { shelf.Frequency, shelf.Gain, shelf.Boost, shelf.Slope });
            Batch(new TrebleBass(), p => p.TrebleBoost = 3, p => p.BassBoost = -3);
        }

        [Fact]
        public void IirTypedAndImportedCoefficientsLandInB0ToA2()
        {
            IIR iir = new IIR();
            int changes = 0;
            iir.CoefficientChanged += delegate { changes++; };
            iir.numericUpDown3.Value = 0.5m;   // b0
            iir.numericUpDown4.Value = 0.25m;  // b1
            iir.numericUpDown5.Value = 0.125m; // b2
            iir.numericUpDown1.Value = -0.3m;  // -a1
            iir.numericUpDown2.Value = 0.2m;   // -a2
            // Setting the up-downs alone raises nothing; the coefficients are only taken when the
            // button is clicked.
            Assert.Equal(0, changes);
            // OnMouseDown and OnMouseUp are protected members of Control, so they are fetched by
            // reflection and called on the button to make a left click at (5, 5).
            MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo up = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            down.Invoke(iir.newButton1, new object[] { click });
            up.Invoke(iir.newButton1, new object[] { click });
            Assert.Equal(1, changes);
            // A1 and A2 read back the same signed values that were entered in the two up-downs.
            Assert.Equal(new[] { 0.5, 0.25, 0.125, -0.3, 0.2 }, new[] { iir.B0, iir.B1, iir.B2, iir.A1, iir.A2 });
            IIR back = Reload(iir, iir.LoadFilter);
            Assert.Equal(new[] { 0.5, 0.25, 0.125, -0.3, 0.2 }, new[] { back.B0, back.B1, back.B2, back.A1, back.A2 });

            string file = Path.GetTempFileName();
            try
            {
                // In the file, the first two lines go to A1 and A2 and the last three to B0, B1
                // and B2: -1.5 becomes A1 and 0.81 becomes B2.
                File.WriteAllLines(file, new[] { "-1.5", "0.6", "0.9", "-1.8", "0.81" });
                iir.UpdateImportedCoef(file);
            }
            finally
            {
                File.Delete(file);
            }
            // The import raises exactly one more change, bringing the count to 2.
            Assert.Equal(2, changes);
            Assert.Equal(new[] { 0.9, -1.8, 0.81, -1.5, 0.6 }, new[] { iir.B0, iir.B1, iir.B2, iir.A1, iir.A2 });
        }
    }
}
