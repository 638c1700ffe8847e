/*
 * Checks the custom controls of WindowsApplication10 by driving them as a user would, through
 * mouse events, typed text and property sets. It then asserts their state, the events they raised
 * and, for drawn parts, the pixels they paint. Shot fills a bitmap with magenta and lets the
 * control draw itself over it, and IsLime picks out bright green pixels, so a test can find the
 * row where a meter peak or a slope line lies. Most controls sit on a form from UserInput inside a
 * using block, which disposes the form when the test ends. The multi-pick test clicks its menu
 * from a background thread, because the press that opens the menu returns only once the menu
 * closes.
 */
using System.Threading;
using WindowsApplication10;
using static Tests.UserInput;

namespace Tests
{
    public class BlocksAndMetersTests
    {
        static Bitmap Shot(Control c)
        {
            // Magenta has no green, so a pixel the control leaves unpainted can never pass IsLime.
            Bitmap b = new Bitmap(c.Width, c.Height);
            using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Magenta);
            c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
            return b;
        }

        /// <summary>
        /// A pixel counts as bright green when its green is above 200 and its red and blue are both
        /// below 100.
        /// </summary>
        static bool IsLime(Color c) { return c.G > 200 && c.R < 100 && c.B < 100; }

        [Fact]
        public void SwitchTurnsOnAboveTheMiddleAndOffBelow()
        {
            Switch sw = new Switch();
            using (Form f = Host(sw))
            {
                int changes = 0;
                sw.OnOffChanged += (s, e) => changes++;
                // A press at y 5 turns the switch on and is the first counted change.
                Raise(sw, "OnMouseDown", Mouse(10, 5));
                Assert.True(sw.On);
                // Presses at y 10 and 25 leave it on and raise no event, so the count of 2 holds
                // only the two real flips.
                Raise(sw, "OnMouseDown", Mouse(10, 10));
                Raise(sw, "OnMouseDown", Mouse(10, 25));
                Assert.True(sw.On);
                Raise(sw, "OnMouseDown", Mouse(10, 45));
                Assert.False(sw.On);
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void ClickingTheLogicIconCyclesTheOperation()
        {
            LogicCtrl logic = new LogicCtrl();
            using (Form f = Host(logic))
            {
                int changes = 0, clicks = 0;
                logic.IndexChanged += (s, e) => changes++;
                logic.Clicked += (s, e) => clicks++;
                // One click is a press on the icon followed by its Click, the pair a real click
                // delivers.
                Action click = () => { Raise(logic.bitmapBox1, "OnMouseDown", Mouse(5, 5)); Raise(logic.bitmapBox1, "OnClick", EventArgs.Empty); };
                click();
                click();
                // Two clicks leave operation 2, shown as or, and each click raises Clicked.
                Assert.Equal(2, logic.OperationType);
                Assert.Equal("or", logic.label6.Text);
                Assert.Equal(2, clicks);
                // Setting OperationType in code updates the label and raises IndexChanged like a
                // click, so the count of four is two clicks, this set and the click below.
                logic.OperationType = 4;
                Assert.Equal("xor", logic.label6.Text);
                // From 4, a click wraps round to 0, shown as and.
                click();
                Assert.Equal(0, logic.OperationType);
                Assert.Equal("and", logic.label6.Text);
                Assert.Equal(4, changes);

                // A quick double click: the second press arrives as DoubleClick, not Click.
                click();
                // The second press carries a click count of 2 and arrives as DoubleClick, and it
                // must still advance the operation, from 1 after the single click to 2.
                Raise(logic.bitmapBox1, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Raise(logic.bitmapBox1, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(2, logic.OperationType);
                Assert.Equal("or", logic.label6.Text);
            }
        }

        [Fact]
        public void ClipperFormatBoxesKeepSummingToTheWordLength()
        {
            ClipperCtrl clip = new ClipperCtrl();
            // Typing 40 into the MSB box leaves 28 there and drops the LSB to 0, so the two still
            // add to 28, and 99 in the LSB box does the same the other way.
            Type(clip.MSBnumTxtBox, "40");
            Assert.Equal(new[] { 28.0, 0 }, new[] { clip.MSBValue, clip.LSBValue });
            Type(clip.LSBnumTxtBox, "99");
            Assert.Equal(new[] { 0, 28.0 }, new[] { clip.MSBValue, clip.LSBValue });
        }

        [Fact]
        public void LevelIndicatorClampsAndItsPeakHoldsThenDecays()
        {
            // The meter is 100 pixels tall, so the peak for a position p is found at row 100 - p -
            // 2, for example row 18 for 80.
            LevelIndicator meter = new LevelIndicator { Size = new Size(10, 100), PeakMeter = true };
            using (Form f = Host(meter))
            {
                // The first lime pixel from the top of the middle column is taken as the peak
                // marker.
                Func<int> peakRow = () => { Bitmap b = Shot(meter); return Enumerable.Range(0, 100).First(y => IsLime(b.GetPixel(5, y))); };
                meter.Position = 80;
                // Fifteen updates at 20 follow the 80, and the peak stays at 80, row 18, through
                // all of them.
                for (int i = 0; i < 15; i++) meter.Position = 20;
                Assert.Equal(100 - 80 - 2, peakRow());   // held for 15 updates
                // Two more updates drop the peak by one step each, from 80 to 78, which is row 20.
                meter.Position = 20;
                meter.Position = 20;
                Assert.Equal(100 - 78 - 2, peakRow());   // then falls one step an update
                // Position is held between 0 and 100, so 150 reads back as 100 and -5 reads back
                // as 0.
                meter.Position = 150;
                Assert.Equal(100, meter.Position);
                meter.Position = -5;
                Assert.Equal(0, meter.Position);
            }
        }

        [Fact]
        public void RatioViewDrawsItsRatioAsASlope()
        {
            RatioView view = new RatioView { Size = new Size(100, 100) };
            using (Form f = Host(view))
            {
                // The ratio is held between 1 and 15, so 20 reads back as 15 and 0.5 reads back as
                // 1.
                view.Ratio = 20;
                Assert.Equal(15, view.Ratio);
                view.Ratio = 0.5;
                Assert.Equal(1, view.Ratio);
                view.Ratio = 4;
                Bitmap b = Shot(view);
                // The slope line is sought in the column at x 90, and the range around row 40
                // leaves room for how the line falls onto pixels.
                int row = Enumerable.Range(0, 100).First(y => IsLime(b.GetPixel(90, y)));
                Assert.InRange(row, 38, 41);             // 50 - 40 / 4
            }
        }

        [Fact]
        public void BitmapBoxCyclesItsImagesOnClick()
        {
            // With three images and ClickChange set, each press moves to the next image and wraps
            // after the third.
            BitmapBox box = new BitmapBox { ClickChange = true, B1 = new Bitmap(4, 4), B2 = new Bitmap(4, 4), B3 = new Bitmap(4, 4) };
            using (Form f = Host(box))
            {
                int changes = 0;
                box.IndexChanged += (s, e) => changes++;
                for (int i = 0; i < 3; i++) Raise(box, "OnMouseDown", Mouse(2, 2));
                // Three presses from index 0 come back round to 0, each one raising IndexChanged.
                Assert.Equal(0, box.Index);
                Assert.Equal(3, changes);
                Raise(box, "OnMouseDown", Mouse(2, 2));
                Assert.Equal(1, box.Index);
                // With ClickChange off, a press leaves the index at 1.
                box.ClickChange = false;
                Raise(box, "OnMouseDown", Mouse(2, 2));
                Assert.Equal(1, box.Index);
            }
        }

        [Fact]
        public void MultiPickMenuSetsIndexAndText()
        {
            MultiPick pick = new MultiPick { Size = new Size(100, 20) };
            pick.Items.AddRange(new object[] { "one", "two", "three" });
            using (Form f = Host(pick))
            {
                int changes = 0;
                pick.SelectedIndexChanged += (s, e) => changes++;
                // The menu is a private field, read by reflection so the thread below can click
                // its item.
                ContextMenu menu = (ContextMenu)typeof(MultiPick).GetField("contextMenu1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pick);
                // the user picks the third item of the menu that the press opens
                new Thread(() =>
                {
                    // The wait gives the press time to open the menu, and BeginInvoke then runs
                    // the click and the close on the form's own thread.
                    Thread.Sleep(500);
                    f.BeginInvoke((Action)(() =>
                    {
                        menu.MenuItems[2].PerformClick();
                        typeof(ContextMenu).GetMethod("Hide", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
                    }));
                }) { IsBackground = true }.Start();
                // This call returns only after the thread has picked the third item and closed the
                // menu.
                Raise(pick, "OnMouseDown", Mouse(5, 5));
                // The pick sets index 2, shows that item's text and raises exactly one change.
                Assert.Equal(2, pick.Index);
                Assert.Equal("three", pick.DisplayText);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void SchematicPartsFollowTheirLook()
        {
            Arrow arrow = new Arrow { Size = new Size(15, 12), Look = direction.down };
            Line line = new Line();
            Pipe3D pipe = new Pipe3D { Size = new Size(100, 10), Location = new Point(0, 20) };
            Elbow3D elbow = new Elbow3D { Size = new Size(40, 40), Location = new Point(0, 40) };
            Block3D block = new Block3D { Size = new Size(60, 40), Location = new Point(50, 40), BorderLight = Color.White, BorderColor = Color.Gray, BorderDark = Color.Black };
            using (Form f = Host(arrow, line, pipe, elbow, block))
            {
                Bitmap b = Shot(arrow);
                // The down arrow paints the top centre at (7,3) black and leaves (1,10), near the
                // bottom left, not black.
                Assert.Equal(Color.Black.ToArgb(), b.GetPixel(7, 3).ToArgb());
                Assert.NotEqual(Color.Black.ToArgb(), b.GetPixel(1, 10).ToArgb());
                // Turned left to right, the line becomes 4 pixels tall at width 100, and up to
                // down swaps that to 4 by 100, while the pipe keeps the 100 by 10 it was given.
                line.Look = directions.leftright;
                pipe.Look = directions.leftright;
                Assert.Equal(new Size(100, 4), line.Size);
                Assert.Equal(new Size(100, 10), pipe.Size);
                line.Look = directions.updown;
                Assert.Equal(new Size(4, 100), line.Size);
                // the dark centre of each elbow's bend sits in the corner it turns around
                var corners = new[] { new Point(37, 37), new Point(37, 2), new Point(2, 37), new Point(2, 2) };
                // The loop looks up corners by the mode's value, so it relies on these four modes
                // being 0 to 3 in this order.
                foreach (mode m in new[] { mode.upright, mode.downright, mode.upleft, mode.downleft })
                {
                    elbow.Look = m;
                    b = Shot(elbow);
                    // The darkest of the four corner probes is taken as the centre of the bend.
                    Point darkest = corners.OrderBy(p => b.GetPixel(p.X, p.Y).GetBrightness()).First();
                    Assert.Equal(corners[(int)m], darkest);
                }
                // With Indent, the pixel near the top border is dimmer than the one near the
                // bottom border.
                block.Look = shadow.Indent;
                b = Shot(block);
                Assert.True(b.GetPixel(30, 2).GetBrightness() < b.GetPixel(30, 37).GetBrightness());
            }
        }

        [Fact]
        public void MuteAndVoltageDelayReportTheUsersChoice()
        {
            MuteCTRL mute = new MuteCTRL();
            VoltageDelay delay = new VoltageDelay { Location = new Point(0, 30) };
            using (Form f = Host(mute, delay))
            {
                int muted = 0, maxChanged = 0;
                mute.CheckedChanged += (s, e) => muted++;
                // The click goes to the first child of the mute control, and one click checks it
                // and raises CheckedChanged once.
                Raise(mute.Controls[0], "OnClick", EventArgs.Empty);
                Assert.True(mute.IsChecked);
                Assert.Equal(1, muted);
                delay.MaximumChanged += (s, e) => maxChanged++;
                // Raising the maximum to 5 fills the combo with the boxed ints 1 to 5.
                delay.Maximum = 4;
                delay.Maximum = 5;
                Assert.Equal(new object[] { 1, 2, 3, 4, 5 }, delay.ComboB.Items.Cast<object>().ToArray());
                // After the last item is picked and the selection committed, 5 is selected, and
                // one MaximumChanged is counted over the two sets and the commit.
                delay.SelectLastItem();
                Raise(delay.ComboB, "OnSelectionChangeCommitted", EventArgs.Empty);
                Assert.Equal(1, maxChanged);
                Assert.Equal(5, delay.ComboB.SelectedItem);
            }
        }

        [Fact]
        public void ShadedPartsShrinkToNothingAndComeBack()
        {
            Block3D block = new Block3D();
            Pipe3D pipe = new Pipe3D { Look = directions.updown };
            LevelIndicator meter = new LevelIndicator { Width = 10 };
            Elbow3D elbow = new Elbow3D { Look = mode.upjoin };
            block.Height = pipe.Height = meter.Height = elbow.Height = 0;   // docked parts of a minimized window
            block.Height = pipe.Height = meter.Height = elbow.Height = 40;
            // Zero border and cross widths, like the zero heights above, must not throw.
            block.BorderWidth = 0;
            pipe.CrossWidth = 0;
            meter.Position = 50;
            // At position 50 the bar reaches about halfway up the 40 pixel meter, so row 35, near
            // the bottom, lies inside it.
            Color bar = Shot(meter).GetPixel(5, 35);
            Assert.True(bar.R > 200 && bar.B < 100);   // the red to yellow bar, drawn at the new height
        }
    }
}
