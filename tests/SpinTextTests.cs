/*
 * Drives the spin-text controls the way a user would. A mouse press on the arrow button keeps
 * stepping the value until a mouse-up arrives. These tests raise that mouse-up from inside a
 * ValueChanged handler or from a posted BeginInvoke, so the press call returns. Typed text is
 * committed with Enter. The asserts pin the step direction for each half of the button, rounding
 * to whole numbers or to Decimals, clamping to the limits, and how many ValueChanged events each
 * action raises.
 */
using static Tests.UserInput;

namespace Tests
{
    public class SpinTextTests
    {
        [Fact]
        public void SpinTextStepsWhileHeldAndTakesTypedValuesRoundedWithinItsLimits()
        {
            using (Form f = new WindowsApplication2.Form1())
            {
                f.Show();
                Application.DoEvents();
                WeldeLin.MySpinText up = (WeldeLin.MySpinText)f.Controls["mySpinText1"];      // up/down, 0..10000 by 1
                WeldeLin.MySpinText right = (WeldeLin.MySpinText)f.Controls["mySpinText2"];   // left/right
                int changes = 0;
                // The press stays in its repeat loop until a mouse-up arrives, so the release is
                // raised from the third change: starting from 0, the value steps to 1, 2 and then
                // 3.
                up.ValueChanged += delegate { if (++changes == 3) Raise(up, "OnMouseUp", Mouse(up.Width / 6, 5)); };
                Raise(up, "OnMouseDown", Mouse(up.Width / 6, 5));        // the button's upper half
                Assert.Equal(3, up.CurrentValue);
                // Here the release waits for a value of 2 rather than for a count of changes.
                right.ValueChanged += delegate { if (right.CurrentValue == 2) Raise(right, "OnMouseUp", Mouse(20, 10)); };
                Raise(right, "OnMouseDown", Mouse(20, 10));              // the button's right half
                Assert.Equal(2, right.CurrentValue);

                Type(up.textbox1, "12.6");
                Assert.Equal(13, up.CurrentValue);
                Type(up.textbox1, "99999");
                Type(up.textbox1, "10000");
                Assert.Equal(10000, up.CurrentValue);
                // Five changes: the three held steps, 12.6 rounded to 13, and only one for the
                // 99999 and 10000 entries together.
                Assert.Equal(5, changes);
            }
        }

        [Fact]
        public void AClickOnEitherSpinTextsArrowTakesOneStep()
        {
            ParametricEQControl.MySpinText bw = new ParametricEQControl.MySpinText { Location = new Point(0, 40), Increment = 1 };
            using (Form f = Host(new MySpinText(), bw))
            {
                MySpinText spin = (MySpinText)f.Controls[0];
                // Pressed and let go before the repeat timer's first tick.
                spin.BeginInvoke((MethodInvoker)delegate { Raise(spin, "OnMouseUp", Mouse(spin.Width / 6, 5)); });
                Raise(spin, "OnMouseDown", Mouse(spin.Width / 6, 5));
                // The release is posted to the message queue, so it runs only once the press
                // starts pumping messages, which gives exactly one step of Increment 1 from 0.
                bw.BeginInvoke((MethodInvoker)delegate { Raise(bw, "OnMouseUp", Mouse(10, 5)); });
                Raise(bw, "OnMouseDown", Mouse(10, 5));
                Assert.Equal(new[] { 1.0, 1 }, new[] { spin.CurrentValue, bw.CurrentValue });
            }
        }

        [Fact]
        public void ParametricEqSpinTextStepsByItsIncrementAndRoundsToItsDecimals()
        {
            // As TableLayout sets up a band's bandwidth cell.
            ParametricEQControl.MySpinText bw = new ParametricEQControl.MySpinText();
            bw.Decimals = 2;
            bw.CurrentValue = 0.71;
            bw.SetMax = 15.0;
            bw.SetMin = 0.05;
            bw.Increment = 0.01;
            using (Form f = new Form())
            {
                f.Controls.Add(bw);
                f.Show();
                Application.DoEvents();
                int changes = 0;
                // Held on the lower half, two changes at Increment 0.01 take 0.71 down to 0.70 and
                // then to 0.69.
                bw.ValueChanged += delegate { if (++changes == 2) Raise(bw, "OnMouseUp", Mouse(10, 15)); };
                Raise(bw, "OnMouseDown", Mouse(10, 15));                 // the button's lower half
                Assert.Equal(0.69, bw.CurrentValue);

                Type(bw.textbox1, "1.234");
                Assert.Equal(1.23, bw.CurrentValue);
                Type(bw.textbox1, "0.01");
                // 0.01 is below SetMin 0.05, so the value is clamped up to 0.05.
                Assert.Equal(0.05, bw.CurrentValue);
                Type(bw.textbox1, "abc");
                // Unparsable text leaves the value alone, puts 0.05 back in the box and raises no
                // event, so changes stays at 4: two steps, then 1.23 and 0.05.
                Assert.Equal(new object[] { 0.05, "0.05", 4 }, new object[] { bw.CurrentValue, bw.textbox1.Text, changes });
                bw.SetMin = 0.5;
                // Raising the minimum above the current 0.05 pulls the value up to the new 0.5.
                Assert.Equal(0.5, bw.CurrentValue);
            }
        }
    }
}
