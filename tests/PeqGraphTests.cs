using System.Threading;
using ParametricEQControl;
using MySpinText = ParametricEQControl.MySpinText;
using static Tests.UserInput;

namespace Tests
{
    public class PeqGraphTests
    {
        // Each band's curve is its filter's response over the graph's frequencies; the composite is their sum in dB.
        static void AssertResponses(Graph g, IList curves, MyCurve composite, params FilterCoefficients[] filters)
        {
            Assert.Contains(composite, g.Curves.Cast<MyCurve>());
            for (int n = 0; n < composite.Points.Count; n += 7)
            {
                double f = composite.Points[n].X, sum = 0;
                for (int i = 0; i < filters.Length; i++)
                {
                    DataPoint p = ((MyCurve)curves[i]).Points[n];
                    Assert.Equal(f, p.X);
                    Assert.Equal(MagnitudeDb(filters[i], f, 44100), p.Y, 6);
                    sum += p.Y;
                }
                Assert.Equal(sum, composite.Points[n].Y, 6);
            }
        }

        // Presses the band's handle, waits for the graph's move timer to tick, and drags the handle to (hz, db).
        // The two near-copy graphs, each set up as the hosts size them.
        static void Graphs(out PEQGraph g, out MultSelectGraph m)
        {
            g = new PEQGraph();
            m = new MultSelectGraph();
            foreach (Graph graph in new Graph[] { g, m })
            {
                graph.XMaximumValue = 20000;
                graph.Size = new Size(424, 200);
            }
        }

        static void Drag(Graph g, DragPoint handle, double hz, double db)
        {
            Mouse(g, "MouseDown", (int)handle.Center.X, (int)handle.Center.Y);
            // A move is taken only once the timer has cleared moveflag: wait for it, however loaded the machine.
            System.Reflection.FieldInfo moveflag = g.GetType().GetField("moveflag");
            for (int i = 0; i < 500 && (bool)moveflag.GetValue(g); i++)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
            Point to = g.ValueToPixelPosition(new DataPoint(hz, db));
            Mouse(g, "MouseMove", to.X, to.Y);
            Mouse(g, "MouseUp", to.X, to.Y);
        }

        [Fact]
        public void BandsAddedDraggedAndEditedInTheTableAreDrawnWithTheirFiltersResponses()
        {
            PEQGraph g = new PEQGraph();
            g.XMaximumValue = 20000;
            g.Size = new Size(424, 200);
            TableLayout table = new TableLayout();
            for (int i = 0; i < 3; i++)
                table.RedrawTablelayout(i);
            // The host copies an edited row into the band's arrays and redraws.
            MySpinText freq = (MySpinText)table.frequencyarr[2], boost = (MySpinText)table.Boostarr[2], q = (MySpinText)table.BWarr[2];
            EventHandler edited = delegate
            {
                g.Frequencyarray[2] = freq.CurrentValue;
                g.Boostarray[2] = boost.CurrentValue;
                g.Qarray[2] = q.CurrentValue;
                g.Repaintcurves();
                g.composite();
            };
            freq.ValueChanged += edited;
            boost.ValueChanged += edited;
            q.ValueChanged += edited;

            g.addfilter(0, 0);
            g.addfilter(0, 0);
            Assert.Equal(new[] { 100.0, 200 }, new[] { g.Frequencyarray[1], g.Frequencyarray[2] });
            Drag(g, (DragPoint)g.dragpoints[1], 1000, 6);
            Assert.Equal(1000, g.Frequencyarray[1], 1000 * 0.015);
            Assert.Equal(6, g.Boostarray[1], 0.15);
            freq.CurrentValue = 5000;
            q.CurrentValue = 2;
            boost.CurrentValue = -4;

            Assert.Equal(new[] { 5000.0, -4, 2 }, new[] { g.Frequencyarray[2], g.Boostarray[2], g.Qarray[2] });
            AssertResponses(g, g.curves, g.compositecurve, FilterMath.Peaking(0, 0, 0.71, 0, 44100),
                FilterMath.Peaking(g.Boostarray[1], g.Frequencyarray[1], 0.71, 0, 44100), FilterMath.Peaking(-4, 5000, 2, 0, 44100));
        }

        [Fact]
        public void ABypassedBandDraggedUpStaysFlat()
        {
            PEQGraph g;
            MultSelectGraph m;
            Graphs(out g, out m);
            g.addfilter(0, 0);
            m.addfilter(0, 0);
            // A multiplier of 0 bypasses the band: drawn with neither its boost nor its gain.
            g.b[1] = m.b[1] = 0;
            g.Gainarray[1] = m.Gainarray[1] = 3;
            Drag(g, (DragPoint)g.dragpoints[1], 1000, 9);
            Drag(m, (DragPoint)m.dragpoints[1], 1000, 9);
            Assert.Equal(6, g.Boostarray[1], 0.15);
            Assert.Equal(6, m.Boostarray[1], 0.15);
            FilterCoefficients flat = FilterMath.Peaking(0, 1000, 0.71, 0, 44100);
            AssertResponses(g, g.curves, g.compositecurve, FilterMath.Peaking(0, 0, 0.71, 0, 44100), flat);
            AssertResponses(m, m.curves, m.compositecurve, FilterMath.Peaking(0, 0, 0.71, 0, 44100), flat);
        }

        [Fact]
        public void AddsPastTheFifteenthBandAddNoBandAndLeaveTheCurvesAlone()
        {
            PEQGraph g;
            MultSelectGraph m;
            Graphs(out g, out m);
            // The host adds a band where the user clicks: fourteen clicks fill the fifteen slots, and a
            // fifteenth click and a default add find them full.
            g.filteradded = m.filteradded = true;
            for (int n = 1; n <= 15; n++)
            {
                g.addfilter(n * 1000, 2);
                m.addfilter(n * 1000, 2);
            }
            g.filteradded = m.filteradded = false;
            g.addfilter(0, 0);
            m.addfilter(0, 0);
            Assert.Equal(15, g.dragpoints.Count);
            Assert.Equal(15, m.dragpoints.Count);
            FilterCoefficients[] filters = Enumerable.Range(0, 15)
                .Select(n => FilterMath.Peaking(n == 0 ? 0 : 2, n * 1000, 0.71, 0, 44100)).ToArray();
            AssertResponses(g, g.curves, g.compositecurve, filters);
            AssertResponses(m, m.curves, m.compositecurve, filters);
        }

        [Fact]
        public void SavedBandsOfEveryKindAreReloadedAndDrawn()
        {
            PEQGraph g;
            MultSelectGraph m;
            Graphs(out g, out m);
            // A low/high pair of first-order sections in the first slot, a Butterworth low pass, a low shelf.
            g.Typearray[0] = m.Typearray[0] = 11;
            g.TypeNextarray[0] = m.TypeNextarray[0] = 1;
            g.Frequencyarray[0] = m.Frequencyarray[0] = 100;
            g.FrequencyNextarray[0] = m.FrequencyNextarray[0] = 50;
            g.FirstActive[0] = m.FirstActive[0] = g.SecondActive[0] = m.SecondActive[0] = true;
            g.Typearray[1] = m.Typearray[1] = 5;
            g.Frequencyarray[1] = m.Frequencyarray[1] = 2000;
            g.Typearray[2] = m.Typearray[2] = 1;
            g.Frequencyarray[2] = m.Frequencyarray[2] = 300;
            g.Boostarray[2] = m.Boostarray[2] = 6;
            g.Qarray[2] = m.Qarray[2] = 1;
            // And raw coefficients in a slot not drawn before, taken from the stored arrays once loadflg is set.
            FilterCoefficients raw = FilterMath.Peaking(-5, 8000, 2, 0, 44100);
            g.Typearray[3] = m.Typearray[3] = 12;
            g.coeffa1arr[3] = m.coeffa1arr[3] = raw.A1;
            g.coeffa2arr[3] = m.coeffa2arr[3] = raw.A2;
            g.coeffb0arr[3] = m.coeffb0arr[3] = raw.B0;
            g.coeffb1arr[3] = m.coeffb1arr[3] = raw.B1;
            g.coeffb2arr[3] = m.coeffb2arr[3] = raw.B2;
            g.loadflg = m.loadflg = true;
            for (int i = 0; i < 4; i++)
            {
                g.External_AddFilter(g.Frequencyarray[i], g.Boostarray[i], g.Typearray[i], i);
                m.External_AddFilter(m.Frequencyarray[i], m.Boostarray[i], m.Typearray[i], i);
            }
            g.Repaintcurves();
            g.composite();
            m.Repaintcurves();
            m.composite();

            FilterCoefficients[] filters =
            {
                FilterMath.FirstOrderFilters(100, FirstOrderType.lowpass, 50, FirstOrderType.highpass, 0, 0, true, true, 44100),
                FilterMath.ButterWorthLowPass(2000, 0, 44100), FilterMath.LowShelf(6, 300, 1, 0, 44100), raw,
            };
            AssertResponses(g, g.curves, g.compositecurve, filters);
            AssertResponses(m, m.curves, m.compositecurve, filters);

            // The reloaded shelf's handle drags like an added band's.
            Drag(m, (DragPoint)m.dragpoints[2], 300, -3);
            Assert.Equal(-3, m.Boostarray[2], 0.15);

            // The pair's second handle, placed at its second frequency by a host that passes its presses on, drags that frequency.
            ((DataPoint)g.datapointsfirst[0]).X = ((DataPoint)m.datapointsfirst[0]).X = 50;
            g.UpdatePoints();
            m.UpdatePoints();
            DragPoint gSecond = (DragPoint)g.dragpointsfirst[0], mSecond = (DragPoint)m.dragpointsfirst[0];
            gSecond.MouseDown += g.dp_MouseDown;
            gSecond.MouseUp += g.dp_MouseUp;
            mSecond.MouseDown += m.dp_MouseDown;
            mSecond.MouseUp += m.dp_MouseUp;
            Drag(g, gSecond, 400, 0);
            Drag(m, mSecond, 400, 0);
            Assert.Equal(400, g.FrequencyNextarray[0], 400 * 0.015);
            Assert.Equal(400, m.FrequencyNextarray[0], 400 * 0.015);
        }
    }
}
