/*
 * Exercises the Surround room control through mouse input and through its position window. The
 * tests drag the head or a source, edit positions in rectangular or radius-and-angle boxes, switch
 * between feet and metres, resize the room and serialise Dimensions. Positions are kept in room
 * units in Location and drawn at the pixel position TrueLocation, so the tests check both. Each
 * PositionChange handler recomputes the expected gain with Law from the current head and source
 * positions. Every raise of that event therefore also checks that the source's Gain was already
 * updated.
 */
using WeldeLin.SurroundSound;
using static Tests.UserInput;

namespace Tests
{
    public class SurroundTests
    {
        /// <summary>
        /// Coordinates are truncated to whole pixels, since the mouse event args take ints.
        /// </summary>
        static void Mouse(Control c, string method, MouseButtons button, PointF p)
        {
            Raise(c, method, UserInput.Mouse((int)p.X, (int)p.Y, button));
        }

        /// <summary>
        /// There is a single move between press and release, so each drag is one step of movement.
        /// </summary>
        static void Drag(Control c, PointF from, float dx, float dy)
        {
            Mouse(c, "OnMouseDown", MouseButtons.Left, from);
            Mouse(c, "OnMouseMove", MouseButtons.Left, new PointF(from.X + dx, from.Y + dy));
            Mouse(c, "OnMouseUp", MouseButtons.Left, new PointF(from.X + dx, from.Y + dy));
        }

        // The law Surround defines, with the knob at 0 dB: 3 dB per doubling up to the knee (2 ft,
        // or 0.3048 m), 6 dB beyond it.
        static double Law(Surround s, Source src)
        {
            double knee = s.RoomUnits == Units.Feet ? 2 : 0.3048;
            // Distance in room units between the source's and the head's Location, not in pixels.
            double d = Math.Sqrt(Math.Pow(src.Location.X - s.Head1.Location.X, 2) + Math.Pow(src.Location.Y - s.Head1.Location.Y, 2));
            // Worked values in feet: d = 0 gives 6 dB; d = 2 gives 6 − 10·log10(2) ≈ 2.99 dB; d =
            // 6 gives 8.989 − 20·log10(4) ≈ −3.05 dB.
            return d <= knee ? 6 - 10 * Math.Log10((d + knee) / knee) : 8.989 - 20 * Math.Log10((d + knee) / knee);
        }

        // The right click opens the context menu, and its first item opens the position window.
        static PositionWindow OpenPositionWindow(Surround s)
        {
            // This is queued first because the right click below stays in the menu's modal loop
            // until the item is picked; the private contextMenu1 field is read only when the pick
            // runs.
            PickFromMenu(s, () => (Menu)typeof(Surround).GetField("contextMenu1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s), 0);
            Mouse(s, "OnMouseDown", MouseButtons.Right, new PointF(5, 5));
            return s.PW;
        }

        static PointF Centre(Source s)
        {
            // TrueLocation is the drawn top-left corner, so adding half the size makes the press
            // land on the middle of the source.
            return new PointF(s.TrueLocation.X + s.SourceSize.Width / 2f, s.TrueLocation.Y + s.SourceSize.Height / 2f);
        }

        [Fact]
        public void DraggingHeadAndSourceMovesThemAndTheGainsFollowTheDistance()
        {
            using (Form form = new Form())
            {
                Surround s = new Surround();
                form.Controls.Add(s);
                form.Show();
                s.AddSource();
                s.AddSource();
                Source src = (Source)s.SourceList[0];
                int changes = 0;
                // The check sits inside the handler, so the gain has to be current at the moment
                // the event is raised.
                s.PositionChange += delegate
                {
                    changes++;
                    Assert.Equal(Law(s, src), src.Gain, 6);
                };
                // 100 pixels hold the 5 ft room: 20 pixels are 1 ft, and y grows upwards.
                Drag(s, new PointF(s.Head1.TrueLocation.X + 10, s.Head1.TrueLocation.Y + 10), 20, 10);
                // 20 pixels right and 10 down are +1 ft and −0.5 ft, so the head started at the
                // origin.
                Assert.Equal(new PointF(1, -0.5f), s.Head1.Location);
                Drag(s, Centre(src), 10, 20);
                Assert.Equal(-0.4, src.Location.X, 5);
                // The drag of +0.5 ft and −1 ft ends at (−0.4, −0.1), so this source started at
                // (−0.9, 0.9).
                Assert.Equal(-0.1, src.Location.Y, 5);
                // One event per drag.
                Assert.Equal(2, changes);

                // Resized, the room keeps every position and draws each at its new place.
                s.Size = new Size(200, 200);
                // At 200 pixels the scale is 40 pixels per foot; Location stays in feet and only
                // the drawn positions move.
                Assert.Equal(new PointF(120, 100), s.Head1.TrueLocation);
                Assert.Equal(68, src.TrueLocation.X, 3);
                Assert.Equal(88, src.TrueLocation.Y, 3);
            }
        }

        [Fact]
        public void PositionWindowMovesTheObjectsInBothCoordinatesUnitsAndRoomSizes()
        {
            using (Form form = new Form())
            {
                Surround s = new Surround();
                form.Controls.Add(s);
                form.Show();
                s.AddSource();
                s.AddSource();
                Source src1 = (Source)s.SourceList[0], src2 = (Source)s.SourceList[1];
                PositionWindow pw = OpenPositionWindow(s);
                Assert.True(pw.Visible);
                Func<string, NumericUpDown> box = name => (NumericUpDown)pw.Controls[name];
                // Each edit reaches the host as a drag does, with the gains already worked out.
                int changes = 0;
                s.PositionChange += delegate
                {
                    changes++;
                    Assert.Equal(Law(s, src1), src1.Gain, 6);
                };

                box("xs1").Value = 1.5m;
                box("ys1").Value = -1;
                box("xhead").Value = 0.5m;
                Assert.Equal(new PointF(1.5f, -1), src1.Location);
                Assert.Equal(new PointF(0.5f, 0), s.Head1.Location);
                Assert.Equal(3, changes);

                ((ComboBox)pw.Controls["coordinates"]).SelectedIndex = 1;
                // In the second coordinate mode, source 2's first box shows a radius of 1.25.
                Assert.Equal(1.25m, Math.Round(box("xs2").Value, 5));
                box("ys2").Value = 90;
                Assert.Equal(1.25, src2.Location.X, 5);
                // Keeping the radius at 1.25 and setting the angle to 90 puts the source on the +x
                // axis at (1.25, 0).
                Assert.Equal(0, src2.Location.Y, 5);

                ((ComboBox)pw.Controls["units"]).SelectedIndex = 1;
                Assert.Equal(Units.Meters, s.RoomUnits);
                // 5 ft × 0.3048 = 1.524 m; positions convert with the same factor, so 1.5 ft
                // becomes 0.4572 m and −1 ft becomes −0.3048 m.
                Assert.Equal(1.524, s.RoomDim.Width, 5);
                Assert.Equal(1.5 * 0.3048, src1.Location.X, 5);
                Assert.Equal(-0.3048, src1.Location.Y, 5);
                Assert.Equal(1.25 * 0.3048, src2.Location.X, 5);
                // The gain is recomputed with Law's metre knee.
                Assert.Equal(Law(s, src2), src2.Gain, 6);

                // A wider room draws the same metres closer together.
                float x = src1.TrueLocation.X;
                box("width").Value = 3;
                box("length").Value = 3;
                changes = 0;
                ((Button)pw.Controls["resize"]).PerformClick();
                Assert.Equal(3, s.RoomDim.Length);
                Assert.Equal(1.5 * 0.3048, src1.Location.X, 5);
                // In a 3 m room the same 0.4572 m spans fewer pixels, so the source is drawn
                // nearer the centre and its pixel x drops.
                Assert.True(src1.TrueLocation.X < x);
                // The resize raises the event once.
                Assert.Equal(1, changes);

                // Center Head sets both head boxes (radius and angle) to 0, each raising the event.
                ((Button)pw.Controls["button1"]).PerformClick();
                Assert.Equal(PointF.Empty, s.Head1.Location);
                // Three: the resize plus one for each of the two head boxes.
                Assert.Equal(3, changes);
                pw.Close();
            }
        }

        [Fact]
        public void AMetricRoomOverThirtyMetresChangesToFeetAndOpensAgain()
        {
            using (Form form = new Form())
            {
                Surround s = new Surround();
                form.Controls.Add(s);
                form.Show();
                PositionWindow pw = OpenPositionWindow(s);
                ((ComboBox)pw.Controls["units"]).SelectedIndex = 1;
                ((NumericUpDown)pw.Controls["width"]).Value = 40;
                ((Button)pw.Controls["resize"]).PerformClick();
                ((ComboBox)pw.Controls["units"]).SelectedIndex = 0;
                // The 40 m width shows as 131.232 ft, which is 40 × 3.2808.
                Assert.Equal(131.232m, ((NumericUpDown)pw.Controls["width"]).Value);
                pw.Close();
                // A new window built from the same Surround shows the same width, so the value is
                // held by the Surround and not by the closed window.
                using (PositionWindow again = new PositionWindow(s))
                    Assert.Equal(131.232m, ((NumericUpDown)again.Controls["width"]).Value);
            }
        }

        [Fact]
        public void DimensionsRoundTripThroughSerialisation()
        {
            BinaryFormatter f = new BinaryFormatter();
            MemoryStream m = new MemoryStream();
            f.Serialize(m, new Dimensions(3.5, 4.25, Units.Meters));
            // Rewound so that Deserialize reads from the start of what was written.
            m.Position = 0;
            Dimensions back = (Dimensions)f.Deserialize(m);
            Assert.Equal(new object[] { 3.5, 4.25, Units.Meters }, new object[] { back.Width, back.Length, back.RoomUnits });
        }
    }
}
