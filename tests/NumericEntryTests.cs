using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WeldeLin;
using Xunit;

namespace Tests
{
    // Delivers input to a control as the window system does: through its protected On... methods.
    static class Ui
    {
        public static void Raise(object control, string method, EventArgs e)
        {
            Type t = control.GetType();
            MethodInfo m = null;
            while (m == null && t != null)
            {
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null);
                t = t.BaseType;
            }
            m.Invoke(control, new object[] { e });
        }

        public static MouseEventArgs Mouse(int x, int y, MouseButtons b = MouseButtons.Left)
        {
            return new MouseEventArgs(b, 1, x, y, 0);
        }

        public static Form Host(params Control[] controls)
        {
            Form f = new Form();
            f.Controls.AddRange(controls);
            f.Show();
            Application.DoEvents();
            return f;
        }

        // Closes the message box that the next action opens; the timer stops once it has.
        public static Timer CloseNextDialog(Form owner)
        {
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f != owner && f.Modal) { t.Stop(); f.Close(); return; }
            };
            t.Start();
            return t;
        }
    }

    public class NumericEntryTests
    {
        [Fact]
        public void HoldingTheSpinButtonStepsTheValueWithinItsLimits()
        {
            MySpin spin = new MySpin { Size = new Size(40, 40), SetMin = 0, SetMax = 1, Increment = 0.25, Decimals = 2, SetArrowDirection = Directions.updown };
            using (Form f = Ui.Host(spin))
            {
                int changes = 0;
                spin.ValueChanged += (s, e) => { if (++changes == 3) Ui.Raise(spin, "OnMouseUp", Ui.Mouse(20, 10)); };
                Ui.Raise(spin, "OnMouseDown", Ui.Mouse(20, 10));   // upper half: up
                Assert.Equal(0.75, spin.CurrentValue);
                spin.CurrentValue = 7;
                Assert.Equal(1, spin.CurrentValue);
                Assert.Equal(4, changes);
                spin.CurrentValue = 1.001;
                Assert.Equal(4, changes);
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
            using (Form f = Ui.Host(nud, peq, combo, r1, r2))
            {
                nud.ValueDouble = 2.5;
                nud.UpButton();
                nud.UpButton();
                Assert.Equal(3.0, nud.ValueDouble);
                int peqChanges = 0;
                peq.ValueChanged += (s, e) => peqChanges++;
                peq.UpButton();
                Assert.Equal(1, peqChanges);
                combo.SelectedIndex = 1;
                Assert.Equal("b", combo.Text);
                Ui.Raise(r1, "OnClick", EventArgs.Empty);
                Assert.True(r1.Checked);
                Assert.False(r2.Checked);
                Assert.Equal(0, r1.BackColor.A);
            }
        }

        [Fact]
        public void FormatTextBoxTakesAFormatOnEnterAndFallsBackTo5_23()
        {
            FormatTextBox box = new FormatTextBox(3, 20);
            using (Form f = Ui.Host(box))
            {
                int changes = 0;
                box.FormatChanged += (s, e) => changes++;
                box.Text = "8.20";
                Ui.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal(1, changes);
                Assert.Equal(8, box.IntegerWidth);
                Assert.Equal("8.20", box.Format);
                box.Text = "9.20";
                Timer closer = Ui.CloseNextDialog(f);
                Ui.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.False(closer.Enabled);
                Assert.Equal("5.23", box.Text);
                Assert.Equal(23, box.FractionalWidth);
                KeyPressEventArgs letter = new KeyPressEventArgs('x');
                Ui.Raise(box, "OnKeyPress", letter);
                Assert.True(letter.Handled);
            }
        }
    }
}
