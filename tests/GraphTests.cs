/*
 * Tests the Graph plot. Curves are added, updated and removed, painted on a log axis and listed in
 * a GraphKey. A curve with fewer than two points must not stop painting, values must map to pixels
 * and back on linear and log scales, and ZoomTool must zoom to a dragged rectangle and step back
 * out. Painting calls the protected OnPaint into a bitmap, and pixel colours are then checked at
 * positions found with ValueToPixelPosition, so the checks need no visible window.
 */
using static Tests.UserInput;

namespace Tests
{
    public class GraphTests
    {
        /// <summary>
        /// The bitmap matches the control's size, and OnPaint is reached through reflection because
        /// it is protected.
        /// </summary>
        static Bitmap Paint(Control c)
        {
            Bitmap b = new Bitmap(c.Width, c.Height);
            using (Graphics g = Graphics.FromImage(b))
                c.GetType().GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(c, new object[] { new PaintEventArgs(g, c.ClientRectangle) });
            return b;
        }

        static PointCollection Line(double x1, double y1, double x2, double y2)
        {
            PointCollection pc = new PointCollection();
            pc.Add(new DataPoint(x1, y1));
            pc.Add(new DataPoint(x2, y2));
            return pc;
        }

        /// <summary>
        /// A 400x300 graph with a log X axis from 20 to 20000 and Y limits of -10 to 10, shared by
        /// several tests.
        /// </summary>
        static Graph LogGraph()
        {
            Graph g = new Graph();
            g.Size = new Size(400, 300);
            g.SetScaleX = scale.Log;
            g.XMinimumValue = 20;
            g.XMaximumValue = 20000;
            g.YMinimumValue = -10;
            g.YMaximumValue = 10;
            return g;
        }

        /// <summary>
        /// Needs an exact colour at the mapped pixel, so the lines are drawn 3 wide to cover it
        /// after rounding.
        /// </summary>
        static bool DrawnAt(Bitmap b, Graph g, double x, double y, Color c)
        {
            Point p = g.ValueToPixelPosition(new DataPoint(x, y));
            return b.GetPixel(p.X, p.Y).ToArgb() == c.ToArgb();
        }

        [Fact]
        public void CurvesAddedUpdatedAndRemovedAreDrawnOnALogAxisAndListedInTheKey()
        {
            Graph g = LogGraph();
            // A vertical line at 10 kHz from -8 to 8. Given no colour, it is expected to show
            // OrangeRed once added.
            MyCurve rising = new MyCurve("rising", Line(10000, -8, 10000, 8)) { Width = 3 };
            MyCurve flat = new MyCurve("flat", Line(20, 5, 20000, 5), MyCurve.PointType.None, Color.Blue, default, 0, 3);
            g.AddCurve(rising);
            g.AddCurve(flat);
            GraphKey key = new GraphKey();
            g.GraphKey = key;
            Assert.Equal(new[] { rising, flat }, key.Curves.Cast<MyCurve>());
            Assert.Equal(Color.OrangeRed, rising.CurveColor);

            Bitmap b = Paint(g);
            Assert.True(DrawnAt(b, g, 10000, 0, Color.OrangeRed));
            // 632 Hz is close to the geometric middle of 20 and 20000 (the square root of 400000
            // is about 632.5), so it lies well inside the log axis.
            Assert.True(DrawnAt(b, g, 632, 5, Color.Blue));
            Bitmap k = Paint(key);
            // Samples column 14 in the middle of the second key entry. With a font height of 13,
            // the row is 2 + 15*3/2 = 24.
            Assert.Equal(Color.Blue.ToArgb(), k.GetPixel(14, 2 + (key.Font.Height + 2) * 3 / 2).ToArgb());

            // The points are edited in place, and UpdateCurve makes the next paint use them.
            flat.Points[0].Y = flat.Points[1].Y = -5;
            g.UpdateCurve(flat);
            g.RemoveCurve(rising);
            b = Paint(g);
            Assert.True(DrawnAt(b, g, 632, -5, Color.Blue));
            Assert.False(DrawnAt(b, g, 632, 5, Color.Blue));
            Assert.False(DrawnAt(b, g, 10000, 0, Color.OrangeRed));
            // Removing a curve from the graph also drops it from the key.
            Assert.Equal(new[] { flat }, key.Curves.Cast<MyCurve>());
        }

        // A curve added before its points, or with one point, draws no line; the curves beside it still paint.
        [Theory]
        [InlineData(0, 0f)]
        [InlineData(1, 0f)]
        [InlineData(1, 0.5f)]
        public void ACurveOfFewerThanTwoPointsLeavesTheGraphPainting(int count, float tension)
        {
            Graph g = LogGraph();
            PointCollection few = new PointCollection();
            if (count > 0)
                few.Add(new DataPoint(100, 0));
            g.AddCurve(new MyCurve("few", few, MyCurve.PointType.None, Color.Red, default, tension, 3));
            g.AddCurve(new MyCurve("flat", Line(20, 5, 20000, 5), MyCurve.PointType.None, Color.Blue, default, 0, 3));
            // The blue line still appears at 632 Hz after the short curve has been painted.
            Assert.True(DrawnAt(Paint(g), g, 632, 5, Color.Blue));
        }

        [Theory]
        [InlineData(scale.Linear, -50.0, 50.0)]
        [InlineData(scale.Log, 20.0, 20000.0)]
        [InlineData(scale.Log, 0.5, 500.0)]
        public void ValuesMapToTheDrawSpaceAndBack(scale s, double min, double max)
        {
            Graph g = new Graph();
            g.Size = new Size(400, 300);
            // Both axes share one scale and one set of limits, so a single value checks X and Y
            // together.
            g.SetScaleX = g.SetScaleY = s;
            g.XMinimumValue = g.YMinimumValue = min;
            g.XMaximumValue = g.YMaximumValue = max;
            // drawspace is the plot area; the minimum maps to left and bottom, the maximum to
            // right and top, because pixel Y grows downward.
            Rectangle d = g.drawspace;
            Assert.Equal(new Point(d.Left, d.Bottom), g.ValueToPixelPosition(new DataPoint(min, min)));
            Assert.Equal(new Point(d.Right, d.Top), g.ValueToPixelPosition(new DataPoint(max, max)));
            // On a log scale the middle is the geometric mean: 20..20000 gives about 632.46 and
            // 0.5..500 about 15.81. On the linear scale -50..50 it is 0.
            double mid = s == scale.Log ? Math.Sqrt(min * max) : (min + max) / 2;
            // Allows one pixel of difference for rounding.
            Assert.Equal(new Point(d.Left + d.Width / 2, d.Bottom - d.Height / 2), g.ValueToPixelPosition(new DataPoint(mid, mid)), new PointCloseTo());
            DataPoint back = g.PixelPositionToValue(new PointF(d.Left + d.Width / 2f, d.Bottom - d.Height / 2f));
            Assert.Equal(mid, back.X, mid * 1e-4 + 1e-4);
            // The small absolute term keeps the tolerance above zero when the middle is 0 on the
            // linear scale.
            Assert.Equal(mid, back.Y, Math.Abs(mid) * 1e-4 + 1e-4);
        }

        class PointCloseTo : System.Collections.Generic.IEqualityComparer<Point>
        {
            public bool Equals(Point a, Point b) => Math.Abs(a.X - b.X) <= 1 && Math.Abs(a.Y - b.Y) <= 1;
            /// <summary>
            /// Every hash is equal, so Equals alone decides; the comparer is only for near-equality
            /// asserts.
            /// </summary>
            public int GetHashCode(Point p) => 0;
        }

        [Fact]
        public void ZoomToolZoomsToADraggedRectangleAndBackOutStepByStep()
        {
            Graph g = LogGraph();
            ZoomTool tool = new ZoomTool(g, new Point(35, 20));
            // A press at x 10 on the tool turns zooming on. Each press at x 30 restores one
            // earlier zoom, and the first such press also turns zooming off.
            g.ZoomTool = tool;
            int zooms = 0;
            g.ZoomChanged += delegate { zooms++; };

            Mouse(tool, "MouseDown", 10, 10);
            Assert.True(g.Zoomable);
            Point click = g.ValueToPixelPosition(new DataPoint(70, -3));    // a plain click draws no rectangle
            // A press and release at the same point leave all four limits unchanged.
            Mouse(g, "MouseDown", click);
            Mouse(g, "MouseUp", click);
            Assert.Equal(new[] { 20.0, 20000, -10, 10 }, new[] { g.XMinimumValue, g.XMaximumValue, g.YMinimumValue, g.YMaximumValue });
            // A drag begun in the margin is clamped to the plot's edge.
            Point to = g.ValueToPixelPosition(new DataPoint(2000, -4));
            // The press lies 20 pixels left of and 10 above the plot, so it is clamped to the
            // plot's top-left corner: X min 20 and Y max 10.
            Mouse(g, "MouseDown", g.drawspace.Left - 20, g.drawspace.Top - 10);
            Mouse(g, "MouseMove", to.X, to.Y);
            Mouse(g, "MouseUp", to.X, to.Y);
            // A 2% relative tolerance absorbs pixel rounding of the dragged corners.
            Assert.Equal(new[] { 20.0, 2000, -4, 10 }, new[] { g.XMinimumValue, g.XMaximumValue, g.YMinimumValue, g.YMaximumValue }, new CloseTo(0.02));

            Point from = g.ValueToPixelPosition(new DataPoint(500, 6));
            to = g.ValueToPixelPosition(new DataPoint(1000, 0));
            // Dragging from the lower right to the upper left still gives ordered limits:
            // 500..1000 and 0..6.
            Mouse(g, "MouseDown", to.X, to.Y);
            Mouse(g, "MouseMove", from.X, from.Y);
            Mouse(g, "MouseUp", from.X, from.Y);
            Assert.Equal(new[] { 500.0, 1000, 0, 6 }, new[] { g.XMinimumValue, g.XMaximumValue, g.YMinimumValue, g.YMaximumValue }, new CloseTo(0.02));

            Mouse(tool, "MouseDown", 30, 10);
            Assert.False(g.Zoomable);
            Assert.Equal(new[] { 20.0, 2000, -4, 10 }, new[] { g.XMinimumValue, g.XMaximumValue, g.YMinimumValue, g.YMaximumValue }, new CloseTo(0.02));
            Mouse(tool, "MouseDown", 30, 10);
            Assert.Equal(new[] { 20.0, 20000, -10, 10 }, new[] { g.XMinimumValue, g.XMaximumValue, g.YMinimumValue, g.YMaximumValue });
            // Two drag zooms plus two step-backs make four changes; the plain click raised none.
            Assert.Equal(4, zooms);
        }

        class CloseTo : System.Collections.Generic.IEqualityComparer<double>
        {
            readonly double rel;
            public CloseTo(double rel) { this.rel = rel; }
            /// <summary>
            /// The tolerance is relative to |a| but never smaller than rel itself, so limits near
            /// 0, such as Y min 0, still compare.
            /// </summary>
            public bool Equals(double a, double b) => Math.Abs(a - b) <= rel * Math.Max(1, Math.Abs(a));
            public int GetHashCode(double d) => 0;
        }
    }
}
