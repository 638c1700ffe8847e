/*
 * Drives the compressor panels as a user would, through the UserInput helpers. CurveInit lays out
 * a default identity curve and a resampled DataPoints array. Break points come in through
 * SetBreakPoints, BreakPointsF or the editor form opened by clicking Graph, and the spins, the
 * knob and the soft-knee box each raise their own event. A curve change is reported once, only
 * after Pump lets the message loop run, and a curve equal to the current one raises nothing.
 */
using WeldeLin.Compressor;
using static Tests.UserInput;

namespace Tests
{
    public class CompressorPanelTests
    {
        /// <summary>
        /// Five break points on the line output = input, from -90 to 6.
        /// </summary>
        const string Default = "(-90,-90) (-72,-72) (-45,-45) (-20,-20) (6,6)";

        /// <summary>
        /// Converts PointF break points to DataPoint so one formatter serves both.
        /// </summary>
        static string Text(System.Drawing.PointF[] points)
        {
            return UserInput.Text(points.Select(p => new DataPoint(p.X, p.Y)).ToArray());
        }

        [Fact]
        public void CurveInitAndBreakPointsGiveTheResampledCurveAndOneCurveChangedAfterABurst()
        {
            GeneralCompressor c = new GeneralCompressor();
            c.CurveInit(false, 33);
            Assert.Equal(Default, Text(c.GetBreakPoints()));
            Assert.Equal(33, c.DataPoints.Length);
            Assert.All(c.DataPoints, p => Assert.Equal(p.X, p.Y, 3));
            // 33 points span -90 to 6 in 32 steps of 3, so index 15 is -90 + 45 = -45.
            Assert.Equal(-45, c.DataPoints[15].X, 3);

            int changed = 0;
            c.CurveChanged += delegate { changed++; };
            c.SetBreakPoints(new[] { new System.Drawing.PointF(-90, -90), new System.Drawing.PointF(-30, -30), new System.Drawing.PointF(6, -12) });
            c.SoftKnee = true;
            c.DspPointsCount = 65;
            // Three changes in a row raise nothing until the pump, then a single CurveChanged.
            Assert.Equal(0, changed);
            Pump(400);
            Assert.Equal(1, changed);
            Assert.True(c.softknee.Checked);
            Assert.Equal("(-90,-90) (-30,-30) (6,-12)", Text(c.GetBreakPoints()));
            Assert.Equal(65, c.DataPoints.Length);
            // 65 points give steps of 96 / 64 = 1.5, so index 20 is -90 + 30 = -60, on the first
            // segment where output equals input.
            Assert.Equal(-60, c.DataPoints[20].X, 3);
            Assert.Equal(-60, c.DataPoints[20].Y, 1);
            Assert.Equal(-12, c.DataPoints[64].Y, 1);
            // Setting the same curve again changes nothing and raises nothing.
            c.BreakPointsF = c.GetBreakPoints();
            Pump(300);
            Assert.Equal(1, changed);
        }

        [Fact]
        public void GainTimeConstantHoldDecayAndKneeEachRaiseTheirEvent()
        {
            GeneralCompressor c = new GeneralCompressor();
            c.CurveInit(false, 33);
            Pump(300);
            string events = "";
            c.GainChanged += delegate { events += "gain "; };
            c.TCChanged += delegate { events += "tc "; };
            c.HoldChanged += delegate { events += "hold "; };
            c.DecayChanged += delegate { events += "decay "; };
            c.CurveChanged += delegate { events += "curve "; };
            c.KneeChanged += delegate { events += "knee "; };
            // Ordered by name, the spins are the time constant, the hold and the decay, as the
            // asserted values show.
            MySpinText[] spins = c.Controls.OfType<MySpinText>().OrderBy(s => s.Name).ToArray();
            // The gain is typed into the text box inside the single knob.
            Type(c.Controls.OfType<KnobPlusText>().Single().Controls.OfType<NumericTextBox>().Single(), "-12");
            Type(spins[0].textbox1, "200");
            Type(spins[1].textbox1, "50");
            Type(spins[2].textbox1, "150");
            Assert.Equal("gain tc hold decay ", events);
            Assert.Equal(new[] { -12.0, 200, 50, 150 }, new[] { c.Gain, c.TimeConstant, c.HoldTime, c.Decay });
            // Decay is kept at or below the time constant.
            events = "";
            Type(spins[0].textbox1, "100");
            // The decay of 150 is over the new time constant of 100, so it is pulled down to 100
            // and its event comes first.
            Assert.Equal("decay tc ", events);
            Assert.Equal(100, c.Decay);

            events = "";
            Raise(c.softknee, "OnClick", EventArgs.Empty);
            Pump(300);
            Assert.True(c.SoftKnee);
            // The click gives KneeChanged and then, after the pump, CurveChanged.
            Assert.Equal("knee curve ", events);
        }

        [Fact]
        public void ShowGraphOpensTheEditorWhoseEditsComeBackToThePanel()
        {
            GeneralCompressor c = new GeneralCompressor();
            c.CurveInit(false, 33);
            // A limit of 9 lets the point at -45 be dragged to -40, which is 5 above its input.
            c.MaxGain = 9;
            // Clicking Graph opens the editor in CurveForm; clicking it again closes the editor
            // and clears CurveForm.
            Raise(c.Graph, "OnClick", EventArgs.Empty);
            CurveEditorForm form = c.CurveForm;
            try
            {
                Assert.True(form.Visible);
                CompressorCurveEditor ed = form.CurveEditor;
                Assert.Equal(Default, UserInput.Text(ed.BreakPoints));
                Pump(300);
                int changed = 0;
                c.CurveChanged += delegate { changed++; };
                Drag(ed, -45, -45, -45, -40);
                Pump(300);
                Assert.Equal(1, changed);
                // The dragged point is the third break point, and DataPoints[15], at x = -45,
                // follows it to -40.
                Assert.Equal("(-45,-40)", Text(c.GetBreakPoints().Skip(2).Take(1).ToArray()));
                Assert.Equal(-40, c.DataPoints[15].Y, 0);
                // The host's curve goes to the open editor.
                c.SetBreakPoints(new[] { new System.Drawing.PointF(-90, -90), new System.Drawing.PointF(-30, -30), new System.Drawing.PointF(6, -12) });
                Assert.Equal("(-90,-90) (-30,-30) (6,-12)", UserInput.Text(ed.BreakPoints));
                Raise(c.Graph, "OnClick", EventArgs.Empty);
                Assert.Null(c.CurveForm);
            }
            finally
            {
                // The form is disposed even when an assert fails, since the panel leaves it open.
                form.Dispose();
            }
        }

        static readonly System.Drawing.PointF[] Loaded = { new System.Drawing.PointF(-90, -90), new System.Drawing.PointF(-30, -30), new System.Drawing.PointF(6, -12) };

        [Fact]
        public void UndoInTheOpenedEditorGivesBackTheCurveThePanelLoaded()
        {
            GeneralCompressor c = new GeneralCompressor();
            c.CurveInit(false, 33);
            c.SetBreakPoints(Loaded);
            Raise(c.Graph, "OnClick", EventArgs.Empty);
            using (CurveEditorForm form = c.CurveForm)
            {
                Drag(form.CurveEditor, -30, -30, -30, -40);
                Key(form.CurveEditor, Keys.Control | Keys.Z);
                // One undo after one drag gives back the curve that was set before the editor
                // opened.
                Assert.Equal(Text(Loaded), Text(c.GetBreakPoints()));
                // Undo goes no further back than the loaded curve.
                Key(form.CurveEditor, Keys.Control | Keys.Z);
                Assert.Equal(Text(Loaded), Text(c.GetBreakPoints()));
            }
        }

        [Fact]
        public void UndoInTheOpenedHiResolutionEditorGivesBackTheCurveThePanelLoaded()
        {
            // The same undo rule holds for the high-resolution panel and its own editor form.
            HiResolutionCompressor c = new HiResolutionCompressor();
            c.CurveInit(false, 65);
            c.SetBreakPoints(Loaded);
            Raise(c.Graph, "OnClick", EventArgs.Empty);
            using (HiResolutionCurveEditorForm form = c.HiResolutionCurveForm)
            {
                Drag(form.HiResolutionCurveEditor, -30, -30, -30, -40);
                Key(form.HiResolutionCurveEditor, Keys.Control | Keys.Z);
                Assert.Equal(Text(Loaded), Text(c.GetBreakPoints()));
                Key(form.HiResolutionCurveEditor, Keys.Control | Keys.Z);
                Assert.Equal(Text(Loaded), Text(c.GetBreakPoints()));
            }
        }

        [Fact]
        public void HiResolutionPanelTakesTheEditorsEditsAndResamplesTheCurve()
        {
            HiResolutionCompressor c = new HiResolutionCompressor();
            c.CurveInit(false, 65);
            // Seven default break points, spaced 16 apart from -90 to 6.
            Assert.Equal(7, c.GetBreakPoints().Length);
            Raise(c.Graph, "OnClick", EventArgs.Empty);
            HiResolutionCurveEditorForm form = c.HiResolutionCurveForm;
            try
            {
                CompressorCurveEditorHiResolution ed = form.HiResolutionCurveEditor;
                Assert.Equal("(-90,-90) (-74,-74) (-58,-58) (-42,-42) (-26,-26) (-10,-10) (6,6)", UserInput.Text(ed.BreakPoints));
                Pump(300);
                int changed = 0;
                c.CurveChanged += delegate { changed++; };
                Drag(ed, -42, -42, -42, -20);
                Pump(300);
                Assert.Equal(1, changed);
                // MaxGain 6 holds the point at its input + 6.
                Assert.Equal("(-42,-36)", Text(c.GetBreakPoints().Skip(3).Take(1).ToArray()));
                // With 65 points in steps of 1.5, index 32 is -90 + 48 = -42, the dragged point's
                // x.
                Assert.Equal(-36, c.DataPoints[32].Y, 0);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
