/*
 * Exercises the numeric entry controls through simulated input: a held spin, up-down boxes, a
 * combo, radio buttons, and a format box that refuses a format and restores a default.
 */
using static Tests.UserInput;

namespace Tests
{
    public class NumericEntryTests
    {
        [Fact]
        public void HoldingTheSpinButtonStepsTheValueWithinItsLimits()
        {
            MySpin spin = new MySpin { Size = new Size(40, 40), SetMin = 0, SetMax = 1, Increment = 0.25, Decimals = 2, SetArrowDirection = Directions.updown };
            using (Form f = Host(spin))
            {
                int changes = 0;
                // Releasing the mouse on the third change ends the repeat that the press started:
                // 0 steps by 0.25 to 0.25, 0.5 and 0.75, then stops.
                spin.ValueChanged += (s, e) => { if (++changes == 3) Raise(spin, "OnMouseUp", Mouse(20, 10)); };
                Raise(spin, "OnMouseDown", Mouse(20, 10));   // upper half: up
                Assert.Equal(0.75, spin.CurrentValue);
                // 7 is past SetMax, so the value is clamped to 1; that clamp is the fourth change.
                spin.CurrentValue = 7;
                Assert.Equal(1, spin.CurrentValue);
                Assert.Equal(4, changes);
                // 1.001 rounds to the current 1.00 at two decimals, so no change is raised.
                spin.CurrentValue = 1.001;
                Assert.Equal(4, changes);
                // Rounded to two decimals, 0.126 gives 0.13.
                spin.CurrentValue = 0.126;
                Assert.Equal(0.13, spin.CurrentValue);
            }
        }

        [Fact]
        public void UpDownsComboAndRadioTakeUserInput()
        {
            MyNumericUpDown nud = new MyNumericUpDown { DecimalPlaces = 1, Increment = 0.5m, Maximum = 3 };
            ParametricEQControl.NumericUpDown peq = new ParametricEQControl.NumericUpDown { Location = new Point(0, 30), Maximum = 10 };
            MyCombo combo = new MyCombo { Location = new Point(0, 60) };
            AlphaRadio r1 = new AlphaRadio { Location = new Point(0, 90) }, r2 = new AlphaRadio { Location = new Point(0, 120), Checked = true };
            combo.Items.AddRange(new object[] { "a", "b" });
            using (Form f = Host(nud, peq, combo, r1, r2))
            {
                nud.ValueDouble = 2.5;
                nud.UpButton();
                // The second press would reach 3.5, past Maximum 3, so the value ends at 3.
                nud.UpButton();
                Assert.Equal(3.0, nud.ValueDouble);
                int peqChanges = 0;
                peq.ValueChanged += (s, e) => peqChanges++;
                peq.UpButton();
                Assert.Equal(1, peqChanges);
                combo.SelectedIndex = 1;
                Assert.Equal("b", combo.Text);
                // Clicking r1 checks it and clears r2, its neighbour on the same form; r1's back
                // colour stays fully transparent.
                Raise(r1, "OnClick", EventArgs.Empty);
                Assert.True(r1.Checked);
                Assert.False(r2.Checked);
                Assert.Equal(0, r1.BackColor.A);
            }
        }

        [Fact]
        public void FormatTextBoxTakesAFormatOnEnterAndFallsBackTo5_23()
        {
            FormatTextBox box = new FormatTextBox(3, 20);
            using (Form f = Host(box))
            {
                int changes = 0;
                box.FormatChanged += (s, e) => changes++;
                box.Text = "8.20";
                Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal(1, changes);
                Assert.Equal(8, box.IntegerWidth);
                Assert.Equal("8.20", box.Format);
                box.Text = "9.20";
                // 9.20 is refused with a dialog, which the timer closes so the key handler
                // returns; the timer being stopped afterwards shows it fired.
                Timer closer = CloseNextDialog(f);
                Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.False(closer.Enabled);
                Assert.Equal("5.23", box.Text);
                Assert.Equal(23, box.FractionalWidth);
                // A letter key is marked handled, so it never reaches the text.
                KeyPressEventArgs letter = new KeyPressEventArgs('x');
                Raise(box, "OnKeyPress", letter);
                Assert.True(letter.Handled);
            }
        }
    }
}
