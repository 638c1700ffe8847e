/*
 * Drives the filter chooser controls through their public members and the statically imported
 * input helpers. FilterGroup must show exactly one panel per combo selection and pass each panel
 * edit on as CoefficientChanged. FilterGroupPlus must draw the chosen type's icon, correct
 * out-of-range or unreadable typed values, ask its host for a FilterGroup on double-click and
 * batch suspended edits. MySliderEQSettings must map Index onto its combo boxes and panels and
 * round-trip its settings through a Hashtable.
 */
using static Tests.UserInput;

namespace Tests
{
    public class FilterChooserTests
    {
        [Fact]
        public void PickingATypeShowsOnlyItsPanelAndItsEditsReachTheHost()
        {
            using (FilterGroup group = new FilterGroup())
            {
                group.Show();
                // The array is in combo item order, because selecting index k is expected to show
                // panels[k] and no other.
                Control[] panels = { group.Peak, group.Shelf2, group.General, group.BB, group.TB, group.Iir, group.FirstOrder,
                    group.AllPass, group.Peaking, group.Notch, group.Chebysv };
                int changes = 0;
                group.CoefficientChanged += delegate { changes++; };
                for (int k = 0; k < panels.Length; k++)
                {
                    group.comboBox1.SelectedIndex = k;
                    // Both sides are bool arrays of the same length: the expected one is true only
                    // at position k, so one visible panel too many or too few fails.
                    Assert.Equal(Array.ConvertAll(panels, p => p == panels[k]), Array.ConvertAll(panels, p => p.Visible));
                    // Each selection must add exactly one CoefficientChanged, so after index k the
                    // count is k + 1.
                    Assert.Equal(k + 1, changes);
                }
                // After the loop only Chebysv is visible, so the Notch edit shows that a hidden
                // panel's edits still reach the group: 11 selections plus these 2 edits give 13.
                group.Chebysv.Ripple = 2;
                group.Notch.Gain = 4.5;
                Assert.Equal(panels.Length + 2, changes);
            }
        }

        [Fact]
        public void FilterGroupPlusShowsTheTypesIconKeepsItsFrequencyInRangeAndAsksForTheChooser()
        {
            using (FilterGroupPlus cell = new FilterGroupPlus())
            {
                // Index 12 is expected to show the notch icon, checked pixel by pixel against the
                // embedded bitmap over a 20 by 20 area.
                cell.bitmapBox1.Index = 12;
                using (Bitmap shot = new Bitmap(20, 20))
                using (Bitmap notch = new Bitmap(typeof(FilterGroupPlus).Assembly.GetManifestResourceStream("WeldeLin.bitmaps.notch.bmp")))
                {
                    cell.bitmapBox1.DrawToBitmap(shot, new Rectangle(0, 0, 20, 20));
                    for (int x = 0; x < 20; x++)
                        for (int y = 0; y < 20; y++)
                            Assert.Equal(notch.GetPixel(x, y).ToArgb(), shot.GetPixel(x, y).ToArgb());
                }

                cell.textBox1.Text = "70000";
                Raise(cell.textBox1, "OnKeyDown", new KeyEventArgs(Keys.Return));
                // 70000 is above the range, so both the stored frequency and the shown text become
                // 60000.
                Assert.Equal(new object[] { 60000.0, "60000" }, new object[] { cell.Frequency, cell.textBox1.Text });
                cell.textBox1.Text = "1";
                Raise(cell.textBox1, "OnLostFocus", EventArgs.Empty);
                // Losing focus commits the entry too, and a value of 1 is raised to the lower
                // limit of 3.
                Assert.Equal(3, cell.Frequency);
                cell.textBox1.Text = "2345.5";
                Raise(cell.textBox1, "OnLostFocus", EventArgs.Empty);
                Assert.Equal(2345.5, cell.Frequency);
                cell.textBox2.Text = "x";
                Raise(cell.textBox2, "OnKeyDown", new KeyEventArgs(Keys.Return));
                // Text that isn't a number is not accepted, and the box shows 1000 again.
                Assert.Equal("1000", cell.textBox2.Text);
                cell.textBox2.Text = "1234.5";
                Raise(cell.textBox2, "OnLostFocus", EventArgs.Empty);
                // The second box writes its value into mySpin2, not into Frequency.
                Assert.Equal(1234.5, cell.mySpin2.CurrentValue);

                int asked = 0;
                // The cell has no chooser until a DoubleClicked handler assigns FGSettings; this
                // handler plays the host that does so.
                cell.DoubleClicked += delegate { asked++; cell.FGSettings = new FilterGroup(); };
                Raise(cell.bitmapBox1, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(1, asked);
                int changes = 0;
                // The handler is attached to the group assigned above, so this counts only that
                // chooser's events.
                cell.FGSettings.CoefficientChanged += delegate { changes++; };
                cell.SuspendUpdate(true);
                cell.Peak.Frequency = 500;
                cell.Peak.Boost = 3;
                cell.SuspendUpdate(false);
                // Two edits made while suspended must come out as a single CoefficientChanged when
                // updates resume.
                Assert.Equal(1, changes);
                // The using block only disposes the cell, so the group made in the handler is
                // disposed here.
                cell.FGSettings.Dispose();
            }
        }

        [Fact]
        public void EqSettingsIndexPicksThePanelAndItsValuesRoundTrip()
        {
            using (MySliderEQSettings settings = new MySliderEQSettings())
            using (MySliderEQSettings copy = new MySliderEQSettings())
            {
                settings.Show();
                settings.Index = 2;
                // Index 2 selects the second item in both the outer combo box and the shelving
                // panel's combo box.
                Assert.Equal(new[] { 1, 1 }, new[] { settings.comboBox1.SelectedIndex, settings.shelving21.comboBox1.SelectedIndex });
                Assert.Equal(new[] { false, true }, new[] { settings.peaking1.Visible, settings.shelving21.Visible });
                settings.Index = 0;
                Assert.Equal(new[] { true, false }, new[] { settings.peaking1.Visible, settings.shelving21.Visible });

                settings.peaking1.myslider1.Resolution = 50;
                settings.peaking1.Frequency = 2500;
                settings.peaking1.Boost = 4.2;
                settings.peaking1.Gain = -2;
                settings.peaking1.Q = 2.6;
                settings.peaking1.checkBox1.Checked = true;
                // Slider limits and knob resolution are set too, so the round trip covers more
                // than the filter values.
                settings.shelving21.myslider1.MaximumY = 12;
                settings.shelving21.newknob1.Resolution = 10;
                settings.shelving21.Frequency = 300;
                settings.shelving21.Boost = -5;
                settings.shelving21.Slope = 1.4;
                settings.Index = 1;
                Hashtable values = settings.GetValues();
                copy.SetValues(values);
                Hashtable back = copy.GetValues();
                foreach (DictionaryEntry entry in values)
                    Assert.True(entry.Value.Equals(back[entry.Key]), entry.Key + ": " + entry.Value + " came back as " + back[entry.Key]);
                Assert.Equal(1, copy.Index);
                // Q is compared to nine decimal places rather than exactly.
                Assert.Equal(2.6, copy.peaking1.Q, 9);
            }
        }
    }
}
