/*
 * Drives WindowsApplication2's Form1 the way Main shows it, checking the designer values of its
 * knob, sliders and spin box. It also checks that a right-click settings window pushes new limits
 * into a slider and a knob, and that a slider's setup button opens the same kind of window. Each
 * test shows the form through Form1Shown and closes it on exit. Settings windows are found through
 * Application.OpenForms, and input is simulated with the UserInput helpers.
 */
using static Tests.UserInput;

namespace Tests
{
    public class WindowsApplication2Tests
    {
        [Fact]
        public void Form1ComesUpWithItsDesignerValuesAndKnobTicks()
        {
            using (Form1Shown f = new Form1Shown())
            {
                Assert.Equal(20, f.Form.Controls.Count);
                newknob knob = (newknob)f.Form.Controls["newknob1"];
                ArrayList positions = knob.MajorTickPositions;
                // The positions are boxed doubles and the values boxed strings, so the casts below
                // must match those types.
                Assert.Equal(11, positions.Count);
                Assert.Equal(0.5, (double)positions[5]);
                Assert.Equal("100", (string)knob.MajorTickValues[10]);
                Assert.Empty(knob.MinorTickPositions);
                Assert.Equal(100, knob.Maximum);

                MySliderEQ slider = (MySliderEQ)f.Form.Controls["mySliderEQ2"];
                Assert.Equal(-10, slider.MinimumY);
                Assert.Equal(10, slider.MaximumY);
                Assert.Equal(50, slider.YPosition);
                Assert.Equal("1000", slider.textbox1.Text);
                MySpinText spin = (MySpinText)f.Form.Controls["mySpinText1"];
                Assert.Equal(10000, spin.SetMax);
                Assert.Equal("0", spin.textbox1.Text);
            }
        }

        // A new limit keeps the step: the resolution follows the span, and the value stays on its step.
        [Fact]
        public void RightClickOpensSettingsWhoseLimitsReachTheSliderAndKnobKeepingTheirStep()
        {
            using (Form1Shown f = new Form1Shown())
            {
                MySliderEQ slider = (MySliderEQ)f.Form.Controls["mySliderEQ2"];     // -10..10 in steps of 0.2
                // Starting at the old top limit shows that raising the maximum to 20 leaves the
                // value at 10.
                slider.Value = 10;
                // The span -10..20 is 30, and at 0.2 per step that gives 150 steps, so Resolution
                // 150 keeps the step.
                Assert.Equal(new[] { 20.0, 10, 150 }, Set(slider, "maxtext", "20", () => new double[] { slider.MaximumY, slider.Value, slider.Resolution }));
                newknob knob = (newknob)f.Form.Controls["newknob1"];                // 0..100 in steps of 1
                // The span 50..100 at 1 per step gives Resolution 50.
                Assert.Equal(new[] { 50.0, 50 }, Set(knob, "mintext", "50", () => new double[] { knob.Minimum, knob.Resolution }));
            }
        }

        // Right-clicks c, types text into the settings window's box and reads back before closing it.
        static double[] Set(Control c, string box, string text, Func<double[]> read)
        {
            // A right-button press is what opens the settings window; Single below fails if none
            // or more than one is open.
            Raise(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 20, 20, 0));
            using (SliderSettings settings = Application.OpenForms.OfType<SliderSettings>().Single())
            {
                Type(settings.Controls[box], text);
                // read runs while the window is still open, so it sees the effect of the typed
                // text.
                double[] r = read();
                settings.Close();
                return r;
            }
        }

        [Fact]
        public void SetupButtonOpensTheSlidersSettings()
        {
            using (Form1Shown f = new Form1Shown())
            {
                MySliderEQ slider = (MySliderEQ)f.Form.Controls["mySliderEQ3"];
                // Exactly one of the slider's NewButton children is expected to be visible; Single
                // throws otherwise.
                Click(slider.Controls.OfType<NewButton>().Single(b => b.Visible));
                SliderSettings settings = Application.OpenForms.OfType<SliderSettings>().Single();
                double max = ((NumericTextBox)settings.Controls["maxtext"]).Value;
                settings.Close();
                Assert.Equal(10, max);
            }
        }

        /// <summary>
        /// Form1 as Main creates it, shown.
        /// </summary>
        private sealed class Form1Shown : System.IDisposable
        {
            public readonly Form Form = new WindowsApplication2.Form1();
            /// <summary>
            /// DoEvents lets queued window messages be handled before the tests read the controls.
            /// </summary>
            public Form1Shown() { Form.Show(); Application.DoEvents(); }
            public void Dispose() { Form.Close(); Form.Dispose(); }
        }
    }
}
