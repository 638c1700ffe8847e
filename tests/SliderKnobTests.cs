using static Tests.UserInput;

namespace Tests
{
    public class SliderKnobTests
    {
        // Grabs the slider's thumb in the middle, where it is drawn, and drags it dy pixels.
        static void DragThumb(MySliderEQ s, int dy)
        {
            int x = (int)s.TPos.X + 18, y = (int)s.TPos.Y + 8;
            Raise(s, "OnMouseDown", Mouse(x, y));
            Raise(s, "OnMouseMove", Mouse(x, y + dy));
            Raise(s, "OnMouseUp", Mouse(x, y + dy));
        }

        static TextBox OpenLabel(MySliderEQ s, int x, int y)
        {
            Raise(s, "OnMouseDown", Mouse(x, y));
            return s.Controls.OfType<TextBox>().Single(t => t.Visible && t != s.textbox1);
        }

        [Fact]
        public void EqSliderThumbArrowsFrequencyBoxAndMaximumLabel()
        {
            using (Form f = Show(new WindowsApplication2.Form1()))
            {
                MySliderEQ s = (MySliderEQ)f.Controls["mySliderEQ2"];   // -10..10 dB, 152 px of travel, 1000 Hz
                int gains = 0, freqs = 0, maxes = 0;
                s.YValueChanged += delegate { gains++; };
                s.XValueChanged += delegate { freqs++; };
                s.MaxChanged += delegate { maxes++; };

                DragThumb(s, -38);                      // a quarter of the travel up from 0 dB
                Assert.Equal(5, s.Value, 9);
                Assert.Equal(1, gains);

                s.XPosition = 19990;
                freqs = 0;
                bool held = true;
                s.XValueChanged += delegate { if (s.XPosition == s.MaximumX) { held = false; Raise(s, "OnMouseUp", Mouse(76, 0)); } };
                Timer move = new Timer { Interval = 10 };
                move.Tick += delegate { move.Stop(); Raise(s, "OnMouseMove", Mouse(76, 0)); };   // 50 px right: 5 Hz a tick
                move.Start();
                Raise(s, "OnMouseDown", Mouse((int)s.TPos.X + 29, (int)s.TPos.Y + 8));     // the right arrow
                for (int i = 0; held && i < 3000; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(1); }
                Assert.Equal(20000, s.XPosition);
                Assert.Equal(2, freqs);

                Type(s.textbox1, "440");
                Assert.Equal(440, s.XPosition);

                Type(OpenLabel(s, 40, 27), "15");
                Assert.Equal(15, s.MaximumY);
                Assert.Equal(1, maxes);
                Assert.Equal(5, s.Value, 9);
            }
        }

        [Fact]
        public void MiniSimpleAndEQPlusSlidersFollowTheirThumbAndEQPlusPicksItsFilterType()
        {
            EQPlus eq = new EQPlus { Location = new Point(650, 0), MinimumY = -10, MaximumY = 10 };
            eq.Value = 0;
            Form form = new WindowsApplication2.Form1();
            ((MySliderEQ)form.Controls["mySliderSimple1"]).Value = 50;
            using (Form f = Show(form, eq))
            {
                // Each thumb sits at its value, mid-travel, whatever the resizes on showing; half a travel up is the top.
                foreach (MySliderEQ s in new[] { f.Controls["mySliderEQMini13"], f.Controls["mySliderSimple1"], eq })
                {
                    int gains = 0;
                    s.YValueChanged += delegate { gains++; };
                    DragThumb(s, -67);
                    Assert.Equal(s.MaximumY, s.Value);
                    Assert.Equal(1, gains);
                }
                int types = 0, doubles = 0;
                eq.FilterTypeChanged += delegate { types++; };
                eq.DoubleClicked += delegate { doubles++; };
                Raise(eq.bbox1, "OnDoubleClick", EventArgs.Empty);
                eq.Index = 2;                           // high shelf
                Assert.Equal(new[] { 1, 1, 2 }, new[] { doubles, types, eq.bbox1.Index });

                Raise(f.Controls["mySliderSimple1"], "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
                Application.OpenForms.OfType<SliderSettings>().Single().Close();
            }
        }

        [Fact]
        public void FreshMiniSimpleAndEQPlusSlidersTakeTheirFirstDragOverTheirWholeTravel()
        {
            // Left at their own sizes (52x248, 52x168, 40x200), 0..100; each is dragged from the bottom to a
            // quarter of its travel: toppad + 3/4 of the travel, plus the grip 8 px below the thumb's top.
            MySliderEQ[] sliders = { new MySliderEQMini(), new MySliderSimple { Left = 60 }, new EQPlus { Left = 120 } };
            int[] to = { 5 + 167 + 8, 20 + 95 + 8, 26 + 99 + 8 };
            using (Form f = Host(sliders))
            {
                for (int i = 0; i < 3; i++)
                    DragThumb(sliders[i], to[i] - ((int)sliders[i].TPos.Y + 8));
                Assert.Equal(new[] { 25.0, 25, 25 }, sliders.Select(s => s.Value));
            }
        }

        [Fact]
        public void EqSliderQuantisesToItsResolutionAndItsBoxesRefuseBadEntries()
        {
            using (Form f = Show(new WindowsApplication2.Form1()))
            {
                MySliderEQ s = (MySliderEQ)f.Controls["mySliderEQ2"];
                s.SetResolution(2.5);
                Assert.Equal(8, s.Resolution);
                DragThumb(s, -20);                      // 2.6 dB up: the nearest step
                Assert.Equal(2.5, s.Value, 9);

                Type(OpenLabel(s, 40, 27), "-20");      // a maximum below the minimum
                Assert.Equal(10, s.MaximumY);
                Type(OpenLabel(s, 40, 178), "-500");    // a minimum past MinMin
                Assert.Equal(-100, s.MinimumY);
                Type(s.textbox1, "abc");
                Assert.Equal("1000", s.textbox1.Text);
            }
        }

        [Fact]
        public void KnobTurnsOverItsArcAndStopsAtItsEnd()
        {
            using (Form f = Show(new WindowsApplication2.Form1()))
            {
                newknob k = (newknob)f.Controls["newknob1"];    // 0..100 in 100 steps, no padding
                int c = k.Width / 2, r = (int)(k.Width * 0.285);
                int changes = 0;
                k.ValueChanged += delegate
                {
                    changes++;
                    if (k.Position == 17) Raise(k, "OnMouseMove", Mouse(c + 1, 2 * c - 2));   // on to the gap below the middle
                    if (k.Position == 100) Raise(k, "OnMouseUp", Mouse(c + 1, 2 * c - 2));
                };
                Raise(k, "OnMouseDown", Mouse(2, c));         // pressed at 180 degrees, 50 of the 280 round
                Assert.Equal(new[] { 100.0, 100 }, new[] { k.Value, changes });
                using (Bitmap b = new Bitmap(k.Width, k.Height))
                {
                    k.DrawToBitmap(b, new Rectangle(0, 0, k.Width, k.Height));
                    // The thumb's middle is r px out from the centre at the arc's end, 410 degrees.
                    Color thumb = b.GetPixel(c + (int)(r * 0.64), c + (int)(r * 0.77));
                    Assert.Contains(thumb.ToArgb(), new[] { k.ActiveColor.ToArgb(), k.InactiveColor.ToArgb() });
                }
            }
        }

        // A knob left at its default thumb colour, disabled and enabled again, draws its thumb in that colour;
        // resized, it keeps its value.
        [Fact]
        public void KnobKeepsItsThumbColourAndValueOverDisableAndResize()
        {
            using (Form f = Show(new WindowsApplication2.Form1()))
            {
                newknob k = (newknob)f.Controls["newknob1"];
                int c = k.Width / 2, r = (int)(k.Width * 0.285);
                k.Enabled = false;
                k.Enabled = true;
                using (Bitmap b = new Bitmap(k.Width, k.Height))
                {
                    k.DrawToBitmap(b, new Rectangle(0, 0, k.Width, k.Height));
                    // The thumb's middle at the arc's start, 130 degrees.
                    Assert.Equal(k.InactiveColor.ToArgb(), b.GetPixel(c - (int)(r * 0.64), c + (int)(r * 0.77)).ToArgb());
                }
                // Resized after a value was set, the knob keeps the value and raises no change.
                k.Value = 37;
                int changes = 0;
                k.ValueChanged += delegate { changes++; };
                k.Size = new Size(100, 100);
                Assert.Equal(new[] { 37.0, 0 }, new[] { k.Value, changes });
            }
        }

        // Major ticks every 0.001 on a knob of 0..0.05, set as a designer would, are drawn and the call returns.
        [Fact]
        public void KnobWithAFineMajorTickFrequencyDrawsItsTicks()
        {
            newknob k = new newknob { Maximum = 0.05, MajorTickFrequency = 0.001 };
            Assert.True(System.Threading.Tasks.Task.Run(() => k.MajorTicks = true).Wait(10000));
        }

        [Fact]
        public void DoubleKnobSumsCoarseAndFineAndKnobPlusTextKeepsKnobAndTextInStep()
        {
            DoubleKnob dk = new DoubleKnob { Maximum = 15, Padding = 10, Size = new Size(88, 88) };   // in steps of 1
            KnobPlusText kt = new KnobPlusText { Location = new Point(100, 0) };
            using (Form f = Show(new Form(), dk, kt))
            {
                dk.SumValue = 2.37;
                Assert.Equal(new[] { 2, 0.37 }, new[] { dk.Value, dk.newknob1.Value });
                int sums = 0;
                dk.DoubleValueChanged += delegate { if (++sums > 0 && dk.Value == 7) Raise(dk, "OnMouseUp", Mouse(44, 14)); };
                Raise(dk, "OnMouseDown", Mouse(44, 14));     // the top of the coarse dial: 7 of 15
                Assert.Equal(7.37, dk.SumValue, 9);
                Assert.Equal(5, sums);                  // a step at a time

                int changes = 0;
                kt.ValueChanged += delegate { changes++; };
                kt.numericTextBox1.Text = "150";
                Raise(kt.numericTextBox1, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                newknob knob = kt.Controls.OfType<newknob>().Single();
                Assert.Equal(new[] { 100.0, 100, 1 }, new[] { kt.Value, knob.Value, changes });
                kt.ValueChanged += delegate { if (kt.Value == 17) Raise(knob, "OnMouseUp", Mouse(1, 19)); };
                Raise(knob, "OnMouseDown", Mouse(1, 19));      // 180 degrees
                Assert.Equal("17 dB", kt.numericTextBox1.Text);
            }
        }
    }
}
