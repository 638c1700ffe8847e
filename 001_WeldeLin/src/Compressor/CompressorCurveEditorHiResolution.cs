/*
 * Provides an interactive compressor transfer-curve editor on top of Graph, where Curves[0] holds
 * the draggable breakpoints and Curves[1] the computed response, which is drawn filled beneath.
 * Each breakpoint has a DragPoint handle at the same index in dragpoints, and every change to the
 * number of breakpoints adds or removes entries in both lists together. Mouse drags, the context
 * menu, keys and the public setters move points through MoveDataPoint. MoveDataPoint clamps each
 * point to the -90..6 input range and the gain ceiling, then re-places its handle. Finished edits
 * are snapshotted by AddState into a capped undo history, and CurveChanged tells listeners the
 * breakpoints changed.
 */
using WeldeLin.Graphing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
    public class CompressorCurveEditorHiResolution : Graph
    {
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Pixel position of the last left click made outside zoom mode, or of the last right click
        /// made outside zoom mode; Add Point and Remove Point read it, and its default (0,0) counts
        /// as no click.
        /// </summary>
        Point clickpoint;
        /// <summary>
        /// Handles for Curves[0].Points, matched by index: handle i sits over point i, so inserts
        /// and removals must be made to both lists at the same index.
        /// </summary>
        ArrayList dragpoints = new ArrayList();
        /// <summary>
        /// Undo history of PointF[] snapshots of Curves[0], oldest first, holding at most 21
        /// entries.
        /// </summary>
        ArrayList UndoRedo = new ArrayList();
        /// <summary>
        /// Index in UndoRedo of the current state; it is -1 only while the history is empty.
        /// </summary>
        int undoindex = -1;
        System.Windows.Forms.ContextMenu contextMenu1;
        System.Windows.Forms.MenuItem menuItem1;
        System.Windows.Forms.MenuItem menuItem2;
        System.Windows.Forms.MenuItem menuItem3;
        System.Windows.Forms.MenuItem menuItem4;
        System.Windows.Forms.MenuItem menuItem5;
        System.Windows.Forms.MenuItem menuItem6;
        System.Windows.Forms.MenuItem menuItem7;
        /// <summary>
        /// Handle being dragged: it is set on a left press over a listed handle and cleared on
        /// release, and MouseMove moves points only while it is set.
        /// </summary>
        DragPoint lastclickedpoint;
        /// <summary>
        /// Largest allowed output minus input; MoveDataPoint keeps each point's Y at or below X +
        /// maxgain.
        /// </summary>
        int maxgain = 23;
        /// <summary>
        /// How a drag along each axis treats the neighbouring breakpoints; None leaves them alone.
        /// </summary>
        Mode setxmode = Mode.None;
        Mode setymode = Mode.None;

        public override double XMaximumValue
        {
            get { return base.XMaximumValue; }
            set
            {
                // Changing the axis range moves every value to a new pixel, so the handles are
                // re-placed once the base holds the new range; the other three range setters do
                // the same.
                base.XMaximumValue = value;
                UpdatePoints();
            }
        }

        public override double XMinimumValue
        {
            get { return base.XMinimumValue; }
            set
            {
                base.XMinimumValue = value;
                UpdatePoints();
            }
        }

        public override double YMinimumValue
        {
            get { return base.YMinimumValue; }
            set
            {
                base.YMinimumValue = value;
                UpdatePoints();
            }
        }

        public override double YMaximumValue
        {
            get { return base.YMaximumValue; }
            set
            {
                base.YMaximumValue = value;
                UpdatePoints();
            }
        }

        /// <summary>
        /// The maximum amount that the gain can be increased by.
        /// Equals YMaximumValue - 6, which is the max of the X range.
        /// </summary>
        public int MaxGain
        {
            get { return maxgain; }
            set
            {
                maxgain = value;
                // For maxgain 23 this gives 29, the highest output the last point at input 6 may
                // reach; the YMaximumValue setter also re-places the handles.
                YMaximumValue = 6 + maxgain;
            }
        }

        public Mode SetXMode
        {
            get { return setxmode; }
            set
            {
                // The mode is read on the next drag; UpdatePoints only re-places handles at their
                // current values.
                setxmode = value;
                UpdatePoints();
            }
        }

        public Mode SetYMode
        {
            get { return setymode; }
            set
            {
                setymode = value;
                UpdatePoints();
            }
        }

        /// <summary>
        /// Lock stops a dragged point at its neighbours, while Push moves the neighbours it passes
        /// along with it.
        /// </summary>
        public enum Mode { Lock, Push, None };

        public CompressorCurveEditorHiResolution()
        {
            InitializeComponent();
            ZoomTool ztool = new ZoomTool(this, new Point(35, 20));
            ZoomTool = ztool;
            this.Resize +=
                new EventHandler(HiResolutionCompressorCurveEditor_Resize);
            // Curves[0] starts as seven breakpoints spaced 16 apart on the 1:1 line from -90 to 6,
            // one for each handle created below.
            MyCurve control = new MyCurve(
                "control",
                new PointCollection(),
                MyCurve.PointType.Circle,
                Color.ForestGreen,
                System.Drawing.Drawing2D.DashStyle.Solid, 0.0f, 2.0f);
            control.Points.Add(new DataPoint(-90, -90));
            control.Points.Add(new DataPoint(-74, -74));
            control.Points.Add(new DataPoint(-58, -58));
            control.Points.Add(new DataPoint(-42, -42));
            control.Points.Add(new DataPoint(-26, -26));
            control.Points.Add(new DataPoint(-10, -10));
            control.Points.Add(new DataPoint(6, 6));
            MyCurve actual = new MyCurve(
                "actual",
                new PointCollection(),
                MyCurve.PointType.Circle,
                Color.DimGray,
                System.Drawing.Drawing2D.DashStyle.Solid, 0.0f, 1.0f);
            // Curves[1] starts as 65 points on the same 1:1 line, 1.5 apart, so the last is -90 +
            // 64 * 1.5 = 6.
            double val = -90;
            for (int i = 0; i < 65; i++)
            {
                actual.Points.Add(new DataPoint(val, val));
                val += 1.5;
            }
            // One handle per breakpoint; the count must match the seven points above because
            // UpdatePoints and MoveDataPoint index both lists the same way.
            dragpoints.Add(new DragPoint(this, new Size(7, 7)));
            dragpoints.Add(new DragPoint(this, new Size(7, 7)));
            dragpoints.Add(new DragPoint(this, new Size(7, 7)));
            dragpoints.Add(new DragPoint(this, new Size(7, 7)));
            dragpoints.Add(new DragPoint(this, new Size(7, 7)));
            dragpoints.Add(new DragPoint(this, new Size(7, 7)));
            dragpoints.Add(new DragPoint(this, new Size(7, 7)));
            foreach (DragPoint p in dragpoints)
            {
                p.MouseDown += new MouseEventHandler(dp_MouseDown);
                p.MouseUp += new MouseEventHandler(dp_MouseUp);
            }
            // Order matters: the rest of the class treats Curves[0] as the breakpoints and
            // Curves[1] as the response.
            Curves.Add(control);
            Curves.Add(actual);
            // Records the starting curve as history entry 0, so Undo always has a state to read.
            AddState();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem4,
            this.menuItem2,
            this.menuItem3,
            this.menuItem5,
            this.menuItem6,
            this.menuItem7});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.Text = "Undo";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.Text = "Redo";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.Text = "-";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 3;
            this.menuItem3.Text = "Set To Flat";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 4;
            this.menuItem5.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 5;
            this.menuItem6.Text = "Add Point";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 6;
            this.menuItem7.Text = "Remove Point";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // HiResolutionCompressorCurveEditor
            // 
            this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.SlateGray;
            this.Name = "CompressorCurveEditor";
            this.Size = new System.Drawing.Size(240, 232);
            this.XGridColor = System.Drawing.Color.Silver;
            this.YGridColor = System.Drawing.Color.Silver;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CompressorCurveEditor_KeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CompressorCurveEditor_MouseMove);

        }
        #endregion
        /// <summary>
        /// Handles are painted after base.OnPaint, so they lie over whatever it draws.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (DragPoint p in dragpoints)
            {
                // Region.IsVisible(Rectangle) is true when any part of drawspace lies in the
                // handle's region, so a handle wholly outside the plot area is not painted.
                if (p.NodeRegion.IsVisible(drawspace))
                {
                    p.Paint(e);
                }
            }
        }

        /// <summary>
        /// Maps each data point to a pixel in drawspace, draws the line and point markers, and for
        /// the curve named actual also fills the area beneath it.
        /// </summary>
        protected override void DrawCurve(MyCurve curve, Graphics g)
        {
            PointF[] points = new PointF[curve.Points.Count];
            double xScaledVal, xFraction, xPixelPosition;
            double xPixel = 0;
            double yScaledVal, yFraction, yPixelPosition;
            double yPixel = 0;

            //Loop through each point in the curve's collection of points
            for (int i = 0; i < curve.Points.Count; i ++)
            {
                //This section gets the proper pixel position for the points
                if (xcurrentscale == scale.Linear)
                {
                    xScaledVal = curve.Points[i].X;

                    //Calculate where the x value falls in terms of the minimum
                    //and maximum x values of the graph, as well as the total range 
                    //of the x values.
                    xFraction = (xScaledVal - xminvalue) / (xmaxvalue - xminvalue);

                    //Using the % the value is calculated it is achieved on the
                    //actual pixel scale.
                    xPixelPosition = drawspace.Width * xFraction;
                    // For example, with range -90..6 and a 96-pixel drawspace, X = -42 gives 48 /
                    // 96 = 0.5 and lands 48 pixels right of drawspace.X.
                    xPixel = drawspace.X + xPixelPosition;
                    //Xpixel contains the value that the point location is on the x-axis
                    //in terms of the pixel scale.
                }
                if (xcurrentscale == scale.Log)
                {
                    xScaledVal = curve.Points[i].X;
                    // Log10(0) is negative infinity, so a zero is nudged to a tiny positive value
                    // before taking the logarithm.
                    if (xScaledVal == 0)
                    {
                        xScaledVal = 0.000001;
                    }
                    double xLogLow = GetClosestLogLow(xminvalue);
                    double xLogHigh = GetClosestLogHigh(xmaxvalue);
                    // numdecades counts whole decades between the bounds that GetClosestLogLow and
                    // GetClosestLogHigh return, while the fractional logs of the two range ends
                    // give how much of the first and last decade the range covers.
                    int numdecades = (int)Math.Log10(xLogHigh / xLogLow); 
                    xFraction = Math.Log10(xminvalue) % 1; 
                    double firstintervalpercent = 1 - xFraction;
                    xPixelPosition = Math.Log10(xmaxvalue) % 1; 
                    // An end exactly on a power of ten has fractional log 0, which here stands for
                    // a fully covered last decade, so it counts as 1.
                    if (xPixelPosition == 0)
                    {
                        xPixelPosition = 1;
                    }

                    double axesratio = (drawspace.Width / ((firstintervalpercent + xPixelPosition + numdecades - 2) / numdecades)) *
                        (1 - ((firstintervalpercent + xPixelPosition + numdecades - 2) / numdecades));
                    // axesratio + Width equals Width divided by the covered fraction of
                    // numdecades, so decadeinterval is the pixel length of one decade, truncated
                    // to whole pixels.
                    int endratio = (int)axesratio + drawspace.Width;
                    int decadeinterval = endratio / numdecades;
                    xPixel = drawspace.X +
                        (Math.Log10(xScaledVal) - Math.Log10(xminvalue)) * 
                        (decadeinterval);
                }

                if (ycurrentscale == scale.Linear)
                {
                    //Same as the x-axis, see notes above.
                    yScaledVal = curve.Points[i].Y;
                    yFraction = (yScaledVal - yminvalue) / (ymaxvalue - yminvalue);
                    yPixelPosition = drawspace.Height * yFraction;
                    // Pixel Y grows downward, so the offset is taken from the bottom edge: the Y
                    // minimum sits on the bottom of drawspace and the maximum on its top.
                    yPixel = drawspace.Y + drawspace.Height - yPixelPosition;
                }
                if (ycurrentscale == scale.Log)
                {
                    yScaledVal = curve.Points[i].Y;
                    if (yScaledVal == 0)
                    {
                        yScaledVal = 0.000001;
                    }
                    double yLogLow = GetClosestLogLow(yminvalue);
                    double yLogHigh = GetClosestLogHigh(ymaxvalue);
                    int numdecades = (int)Math.Log10(yLogHigh / yLogLow);
                    yFraction = Math.Log10(yminvalue) % 1;
                    double firstintervalpercent = 1 - yFraction;
                    yPixelPosition = Math.Log10(ymaxvalue) % 1;
                    if (yPixelPosition == 0)
                    {
                        yPixelPosition = 1;
                    }
                    // Same decade arithmetic as the X axis, measured up from the bottom edge.
                    double axesratio = drawspace.Height / ((firstintervalpercent +
                        yPixelPosition + numdecades - 2) / numdecades) *
                        (1 - ((firstintervalpercent + yPixelPosition + numdecades -
                        2) / numdecades));
                    int endratio = (int)axesratio + drawspace.Height;
                    int decadeinterval = endratio / numdecades;
                    yPixel = drawspace.Y + drawspace.Height -
                        (Math.Log10(yScaledVal) - Math.Log10(yminvalue)) *
                        (decadeinterval);
                }
                points[i] = new PointF((float)xPixel, (float)yPixel);
            }

            //If the curve is being drawn as regular curve it is draw with that
            //method, if it is straight line draw and the actual curve has a NaN
            //value, it is impossible to draw, so the y-value is manually set
            //to 258, which places the point off the page so that it is impossible
            //to see, which is a good measure because a NaN cannot be drawn as a
            //point.
            Pen linedrawpen = new Pen(new SolidBrush(curve.CurveColor),
                curve.Width);
            // A positive Tension draws a cardinal spline through the points; otherwise straight
            // segments join them.
            if (curve.Tension > 0)
            {
                g.DrawCurve(linedrawpen, points, curve.Tension);
            }
            else
            {
                if (double.IsNaN(points[0].Y))
                {
                    points[0].Y = 258;
                }
                g.DrawLines(linedrawpen, points);
            }

            // Only the response curve is filled, matched by the name given in the constructor.
            if (curve.Name == "actual")
            {
                //Using a graphics path the curve's line(s) are added to the path
                //and also the bottom corners of the graph so that the path can have
                //its under-area filled.
                GraphicsPath path = new GraphicsPath();
                path.AddLines(points);
                // The outline runs from the last point to the bottom-right corner and along the
                // bottom to the bottom-left corner, and CloseFigure joins that back to the first
                // point.
                path.AddLine(points[points.Length - 1], new Point(drawspace.Right, drawspace.Bottom));
                path.AddLine(new Point(drawspace.Right, drawspace.Bottom), new Point(drawspace.Left, drawspace.Bottom));
                path.CloseFigure();
                // A 45-degree gradient over the drawing area runs from translucent white to a more
                // opaque green.
                LinearGradientBrush lgb = new LinearGradientBrush(drawspace, Color.FromArgb(100, Color.White),
                    Color.FromArgb(175, Color.ForestGreen), 45.0f);
                g.FillPath(lgb, path);
            }

            switch (curve.PointStyle)
            {
                case MyCurve.PointType.Circle:

                    for (int i = 0; i < points.Length; i++)
                    {
                        // Markers are 4 pixels across, centred on the point by the 2-pixel offset.
                        g.DrawEllipse(linedrawpen, (points[i].X - 2), (points[i].Y - 2), 4, 4);
                    }
                    break;
                case MyCurve.PointType.Cross:

                    for (int i = 0; i < points.Length; i++)
                    {
                        // A cross is one vertical and one horizontal 4-pixel stroke through the
                        // point.
                        g.DrawLine(linedrawpen, points[i].X, (points[i].Y + 2), points[i].X,
                            (points[i].Y - 2));
                        g.DrawLine(linedrawpen, (points[i].X - 2), points[i].Y, (points[i].X + 2),
                            points[i].Y);
                    }
                    break;
                case MyCurve.PointType.Diamond:

                    for (int i = 0; i < points.Length; i++)
                    {
                        // A diamond is four strokes joining the spots 2 pixels left of, below,
                        // right of and above the point.
                        g.DrawLine(linedrawpen, (points[i].X - 2), points[i].Y, points[i].X, (points[i].Y + 2));
                        g.DrawLine(linedrawpen, points[i].X, (points[i].Y + 2), (points[i].X + 2), points[i].Y);
                        g.DrawLine(linedrawpen, (points[i].X + 2), points[i].Y, points[i].X, (points[i].Y - 2));
                        g.DrawLine(linedrawpen, points[i].X, (points[i].Y - 2), (points[i].X - 2), points[i].Y);
                    }
                    break;
                case MyCurve.PointType.None:
                default:
                    break;
            }
        }

        /// <summary>
        /// Drags the grabbed breakpoint to the cursor, applies the Lock or Push rule for each axis,
        /// then moves the point through MoveDataPoint.
        /// </summary>
        private void CompressorCurveEditor_MouseMove(object sender,
            System.Windows.Forms.MouseEventArgs e)
        {
            // Dragging is off while the graph is in zoom mode.
            if (!Zoomable)
            {
                // The cursor is clamped to the plot area inside the paddings, so
                // PixelPositionToValue gets a pixel within the axes.
                Rectangle RestrictMovement = new Rectangle(lpad, tpad, Size.Width - lpad - rpad,
                    Size.Height - tpad - bpad);
                if (lastclickedpoint != null)
                {
                    float x = e.X;
                    float y = e.Y;
                    if (e.X < RestrictMovement.Left)
                    {
                        x = RestrictMovement.Left;
                    }
                    if (e.X > RestrictMovement.Right)
                    {
                        x = RestrictMovement.Right;
                    }
                    if (e.Y < RestrictMovement.Top)
                    {
                        y = RestrictMovement.Top;
                    }
                    if (e.Y > RestrictMovement.Bottom)
                    {
                        y = RestrictMovement.Bottom;
                    }

                    // Handle and point share an index, so the handle's position in dragpoints
                    // picks the breakpoint to move.
                    int location = dragpoints.IndexOf(lastclickedpoint);
                    DataPoint dp = PixelPositionToValue(new PointF(x, y));
                    if (SetXMode == Mode.Lock)
                    {
                        // Lock X keeps interior points between their neighbours' X so breakpoints
                        // stay in order; end points need no check because MoveDataPoint pins them
                        // to -90 and 6. E.g. with neighbours at -58 and -26, a cursor at -20 gives
                        // X = -26.
                        if (location != 0 && location != Curves[0].Points.Count - 1)
                        {
                            if (dp.X > Curves[0].Points[location + 1].X)
                            {
                                dp.X = Curves[0].Points[location + 1].X;
                            }
                            if (dp.X < Curves[0].Points[location - 1].X)
                            {
                                dp.X = Curves[0].Points[location - 1].X;
                            }
                        }
                    }

                    if (SetYMode == Mode.Lock)
                    {
                        // Lock Y keeps outputs non-decreasing: interior points stay between their
                        // neighbours, the first point goes no higher than the second, and the last
                        // goes no lower than the one before it.
                        if (location != 0 && location != Curves[0].Points.Count - 1)
                        {
                            if (dp.Y > Curves[0].Points[location + 1].Y)
                            {
                                dp.Y = Curves[0].Points[location + 1].Y;
                            }
                            if (dp.Y < Curves[0].Points[location - 1].Y)
                            {
                                dp.Y = Curves[0].Points[location - 1].Y;
                            }
                        }
                        else if (location == 0)
                        {
                            if (dp.Y > Curves[0].Points[location + 1].Y)
                            {
                                dp.Y = Curves[0].Points[location + 1].Y;
                            }
                        }
                        else
                        {
                            if (dp.Y < Curves[0].Points[location - 1].Y)
                            {
                                dp.Y = Curves[0].Points[location - 1].Y;
                            }
                        }
                    }

                    if (SetXMode == Mode.Push)
                    {
                        // Push X drags the points passed over to the new X. The left sweep stops
                        // before index 0, and in the right sweep MoveDataPoint pins the last point
                        // back to 6.
                        if (location != 0 && location != Curves[0].Points.Count - 1)
                        {
                            if (dp.X > Curves[0].Points[location + 1].X)
                            {
                                for (int i = location + 1; i < Curves[0].Points.Count; i++)
                                {
                                    if (dp.X > Curves[0].Points[i].X)
                                    {
                                        MoveDataPoint(Curves[0].Points[i], dp.X, Curves[0].Points[i].Y);
                                    }
                                }
                            }
                            if (dp.X < Curves[0].Points[location - 1].X)
                            {
                                for (int i = location - 1; i > 0; i--)
                                {
                                    if (dp.X < Curves[0].Points[i].X)
                                    {
                                        MoveDataPoint(Curves[0].Points[i], dp.X,
                                            Curves[0].Points[i].Y);
                                    }
                                }
                            }
                        }
                    }
                    if (SetYMode == Mode.Push)
                    {
                        // Push Y applies at the ends too: later points below the new Y are raised
                        // to it and earlier points above it are lowered. Each pushed point still
                        // passes through MoveDataPoint, so a raised one may stop lower, at its own
                        // gain ceiling.
                        if (location != Curves[0].Points.Count - 1)
                        {
                            if (dp.Y > Curves[0].Points[location + 1].Y)
                            {
                                for (int i = location + 1; i < Curves[0].Points.Count; i++)
                                {
                                    if (dp.Y > Curves[0].Points[i].Y)
                                    {
                                        MoveDataPoint(Curves[0].Points[i], Curves[0].Points[i].X, dp.Y);
                                    }
                                }
                            }
                        }

                        if (location != 0)
                        {
                            if (dp.Y < Curves[0].Points[location - 1].Y)
                            {
                                for (int i = location - 1; i >= 0; i--)
                                {
                                    if (dp.Y < Curves[0].Points[i].Y)
                                    {
                                        MoveDataPoint(Curves[0].Points[i], Curves[0].Points[i].X, dp.Y);
                                    }
                                }
                            }
                        }
                    }

                    // The grabbed point moves last, after any pushed neighbours, and listeners
                    // hear of every mouse move during the drag; the undo state is recorded only on
                    // release.
                    MoveDataPoint(Curves[0].Points[location], dp.X, dp.Y);
                    OnCurveChanged();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// A left press starts the selection rectangle at the cursor; a right press leaves zoom
        /// mode if it is on, and otherwise opens the context menu.
        /// </summary>
        protected override void Graph_MouseDown(object sender,
            System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                clicked = true;
                hitpoint = new Point(e.X, e.Y);
                selectrect = new Rectangle(hitpoint, new Size(0, 0));
                if (!Zoomable)
                {
                    // Outside zoom mode the press point is kept for Add Point and Remove Point.
                    clickpoint = new Point(e.X, e.Y);
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                if (Zoomable)
                {
                    Zoomable = false;
                }
                else
                {
                    clickpoint = new Point(e.X, e.Y);
                    // The menu opens only over the plot area, though clickpoint is updated for any
                    // right click outside zoom mode.
                    if (drawspace.Contains(clickpoint))
                    {
                        contextMenu1.Show(this, clickpoint);
                    }
                }
            }
        }

        private void dp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A handle dropped from dragpoints still hears the mouse; it no longer stands for a point.
            if (e.Button == MouseButtons.Left && dragpoints.Contains(sender))
            {
                lastclickedpoint = (DragPoint)sender;
            }
        }

        /// <summary>
        /// Each release after a grab records one undo state, even if the point did not move.
        /// </summary>
        private void dp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (lastclickedpoint != null)
            {
                AddState();
            }
            lastclickedpoint = null;
        }

        /// <summary>
        /// Clamps a breakpoint into the editable area, writes the result into dp1 itself and then
        /// moves its handle. X is kept within -90..6 and Y at or above -90; Y may not exceed X +
        /// maxgain, and the end points are pinned to X = -90 and X = 6.
        /// </summary>
        void MoveDataPoint(DataPoint dp1, double xValue, double yValue)
        {
            if (xValue < -90)
            {
                xValue = -90;
            }
            if (xValue > 6)
            {
                xValue = 6;
            }
            if (yValue < -90)
            {
                yValue = -90;
            }
            // The point's index decides whether it is an end point, so Curves[0] must already hold
            // dp1 and be at its full length for the last point to be recognised.
            int index = Curves[0].Points.IndexOf(dp1);
            // Within the ceiling, interior points take the values as given.
            if (yValue <= xValue + maxgain)
            {
                if (index == 0)
                {
                    //Restrict it so it is only moved up and down
                    if (yValue > (-90) + maxgain)
                    {
                        // For maxgain 23 the first point's output stops at -67.
                        yValue = (-90) + maxgain;
                    }
                    dp1.X = -90;
                    dp1.Y = yValue;
                }
                else if (index == Curves[0].Points.Count - 1)
                {
                    if (yValue > 6 + maxgain)
                    {
                        yValue = 6 + maxgain;
                    }
                    dp1.X = 6;
                    dp1.Y = yValue;
                }
                else
                {
                    dp1.X = xValue;
                    dp1.Y = yValue;
                }
            }
            else
            {
                // Above the ceiling, the first point goes to its highest output, the last is
                // capped at 6 + maxgain, and an interior point drops onto the ceiling. E.g. with
                // maxgain 23, X = -42 and Y = -10, Y becomes -42 + 23 = -19.
                if (index == 0)
                {
                    dp1.X = -90;
                    dp1.Y = -90 + maxgain;
                }
                else if (index == Curves[0].Points.Count - 1)
                {
                    if (yValue > 6 + maxgain)
                    {
                        yValue = 6 + maxgain;
                    }
                    dp1.X = 6;
                    dp1.Y = yValue;
                }
                else
                {
                    dp1.X = xValue;
                    dp1.Y = xValue + maxgain;
                }
            }
            // An index of -1 (dp1 not in Curves[0]) or one beyond dragpoints makes the ArrayList
            // indexer throw; the catch then leaves the handle where it was while the new values
            // stay in dp1.
            try
            {
                ((DragPoint)dragpoints[index]).Center = ValueToPixelPosition(dp1);
            }
            catch { };
        }

        /// <summary>
        /// Gets the breakpoints as an array; setting them rebuilds the points and handles to the
        /// new count.
        /// </summary>
        public DataPoint[] BreakPoints
        {
            get { return Curves[0].Points.ToArray(); }
            set
            {
                dragpoints.Clear();
                Curves[0].Points.Clear();
                for (int i = 0; i < value.Length; i++)
                {
                    DragPoint d = new DragPoint((Control)this, new Size(7, 7));
                    d.MouseDown += new MouseEventHandler(dp_MouseDown);
                    d.MouseUp += new MouseEventHandler(dp_MouseUp);
                    dragpoints.Add(d);
                    // The caller's DataPoint objects are added themselves, so MoveDataPoint below
                    // clamps them in place.
                    Curves[0].Points.Add(value[i]);
                }
                // A second pass is needed because MoveDataPoint tells the last point by its index
                // against the full count, and each handle it places must already exist.
                for (int i = 0; i < value.Length; i++)
                {
                    MoveDataPoint(value[i], value[i].X, value[i].Y);
                }

                // No undo state is recorded here.
                OnCurveChanged();
            }
        }

        private void HiResolutionCompressorCurveEditor_Resize(object sender, EventArgs e)
        {
            UpdatePoints();
        }

        /// <summary>
        /// Re-places every handle over its breakpoint's current value, which requires dragpoints to
        /// be no longer than Curves[0].Points.
        /// </summary>
        private void UpdatePoints()
        {
            foreach (DragPoint p in dragpoints)
            {
                int location = dragpoints.IndexOf(p);
                p.Center = ValueToPixelPosition(Curves[0].Points[location]);
                Invalidate();
            }
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            Undo();
        }

        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            Redo();
        }

        /// <summary>
        /// Set To Flat moves every point to output = input, the 1:1 line, which is under the gain
        /// ceiling whenever maxgain is not negative; the ends keep X pinned.
        /// </summary>
        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            foreach (DataPoint dp in Curves[0].Points)
            {
                MoveDataPoint(dp, dp.X, dp.X);
            }
            AddState();
            OnCurveChanged();
            Invalidate();
        }

        /// <summary>
        /// Add Point inserts a breakpoint at the clicked position into the segment whose X range
        /// strictly contains it; a click on an existing X or outside every segment adds nothing.
        /// </summary>
        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            if (!clickpoint.IsEmpty)
            {
                DataPoint dp = PixelPositionToValue(clickpoint);
                for (int i = 0; i < Curves[0].Points.Count - 1; i++)
                {
                    if (dp.X > Curves[0].Points[i].X && dp.X < Curves[0].Points[i + 1].X)
                    {
                        // A click below the left point is raised to the segment's midpoint. E.g.
                        // between (-42, -42) and (-26, -26), a click at Y = -50 gives -42 + 16 / 2
                        // = -34.
                        if (dp.Y < Curves[0].Points[i].Y)
                        {
                            dp.Y = Curves[0].Points[i].Y + (Curves[0].Points[i + 1].Y -
                                Curves[0].Points[i].Y) / 2;
                        }
                        Curves[0].Points.Insert(i + 1, dp);
                        DragPoint newone = new DragPoint(this, new Size(7, 7));
                        newone.MouseDown += new MouseEventHandler(dp_MouseDown);
                        newone.MouseUp += new MouseEventHandler(dp_MouseUp);
                        // The handle is inserted at the same index to keep both lists aligned.
                        dragpoints.Insert(i + 1, newone);
                        //Change it so it snaps into place, should not be any problem
                        MoveDataPoint(dp, dp.X, dp.Y);
                        Invalidate();
                        AddState();
                        OnCurveChanged();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Remove Point removes the breakpoint nearest the clicked position, measured in data
        /// units, only while more than three exist, so at least three remain; the end points are
        /// never removed.
        /// </summary>
        private void menuItem7_Click(object sender, System.EventArgs e)
        {
            if (Curves[0].Points.Count > 3 && !clickpoint.IsEmpty)
            {
                DataPoint dp = GetClosest(clickpoint);
                int index = Curves[0].Points.IndexOf(dp);
                if (index != 0 && index != Curves[0].Points.Count - 1)
                {
                    Curves[0].Points.RemoveAt(index);
                    dragpoints.RemoveAt(index);
                    Invalidate();
                    AddState();
                    OnCurveChanged();
                }
            }
        }

        /// <summary>
        /// Records the current curve after undoindex and drops any redo entries past it. The
        /// history holds at most 21 entries; when the new one would go past index 20, the oldest is
        /// dropped so the newest stays at index 20.
        /// </summary>
        private void AddState()
        {
            //Uses the undo rego list to add the new point to the collection
            //of undos/redos (if there are more than 20 items the first is removed)
            undoindex++;
            // E.g. after two undos from entry 5, undoindex is 3; it becomes 4, the new snapshot
            // goes in at 4, and the two old entries pushed after it are removed, leaving entries 0
            // to 4.
            if (undoindex <= 20)
            {
                // Snapshots copy X and Y into PointF values stored as float, so later moves of the
                // DataPoint objects do not change history entries.
                PointF[] points = new PointF[Curves[0].Points.Count];
                for (int i = 0; i < Curves[0].Points.Count; i++)
                {
                    points[i] = new PointF((float)Curves[0].Points[i].X,
                        (float)Curves[0].Points[i].Y);
                }
                UndoRedo.Insert(undoindex, points);
                if (UndoRedo.Count - 1 > undoindex)
                {
                    UndoRedo.RemoveRange(undoindex + 1, UndoRedo.Count - undoindex - 1);
                }
            }
            else
            {
                // Reached when undoindex was already 20 with a full history: the oldest entry goes
                // and the new snapshot is appended at index 20.
                undoindex = 20;
                UndoRedo.RemoveAt(0);
                PointF[] points = new PointF[Curves[0].Points.Count];
                for (int i = 0; i < Curves[0].Points.Count; i++)
                {
                    points[i] = new PointF((float)Curves[0].Points[i].X,
                        (float)Curves[0].Points[i].Y);
                }
                UndoRedo.Insert(undoindex, points);
            }
        }

        /// <summary>
        /// Steps back one entry and rebuilds Curves[0] and the handles from it, reapplying entry 0
        /// when already there. No new state is recorded, so Redo can return.
        /// </summary>
        private void Undo()
        {
            //Goes back to the previous undoable state
            if (undoindex > 0)
            {
                undoindex--;
            }
            // UndoRedo is not empty here because the constructor and SetCurvesWithPoints each
            // record a state.
            PointF[] points = (PointF[])UndoRedo[undoindex];
            if (points.Length < Curves[0].Points.Count)
            {
                // Extra points are removed from index 1 on, keeping the first; since every point
                // is overwritten below, only the count matters.
                int totremove = Curves[0].Points.Count - points.Length;
                Curves[0].Points.RemoveRange(1, totremove);
                dragpoints.RemoveRange(1, totremove);
            }
            if (points.Length > Curves[0].Points.Count)
            {
                // Missing points are added as (0, 0) with new handles, and the loop below gives
                // them their real values.
                while (points.Length > Curves[0].Points.Count)
                {
                    Curves[0].Points.Add(new DataPoint(0, 0));
                    DragPoint dp = new DragPoint(this, new Size(7, 7));
                    dp.MouseDown += new MouseEventHandler(dp_MouseDown);
                    dp.MouseUp += new MouseEventHandler(dp_MouseUp);
                    dragpoints.Add(dp);
                }
            }
            for (int i = 0; i < Curves[0].Points.Count; i++)
            {
                // MoveDataPoint clamps the snapshot values again and re-places each handle.
                MoveDataPoint(Curves[0].Points[i], points[i].X, points[i].Y);
            }

            OnCurveChanged();
            Invalidate();
        }

        /// <summary>
        /// Steps forward one entry if there is one, otherwise reapplies the newest, then resizes
        /// and refills Curves[0] as Undo does.
        /// </summary>
        private void Redo()
        {
            if (undoindex < UndoRedo.Count - 1)
            {
                undoindex++;
            }
            PointF[] points = (PointF[])UndoRedo[undoindex];
            if (points.Length < Curves[0].Points.Count)
            {
                int totremove = Curves[0].Points.Count - points.Length;
                Curves[0].Points.RemoveRange(1, totremove);
                dragpoints.RemoveRange(1, totremove);
            }
            if (points.Length > Curves[0].Points.Count)
            {
                while (points.Length > Curves[0].Points.Count)
                {
                    Curves[0].Points.Add(new DataPoint(0, 0));
                    DragPoint dp = new DragPoint(this, new Size(7, 7));
                    dp.MouseDown += new MouseEventHandler(dp_MouseDown);
                    dp.MouseUp += new MouseEventHandler(dp_MouseUp);
                    dragpoints.Add(dp);
                }
            }
            for (int i = 0; i < Curves[0].Points.Count; i++)
            {
                MoveDataPoint(Curves[0].Points[i], points[i].X, points[i].Y);
            }

            OnCurveChanged();
            Invalidate();
        }

        /// <summary>
        /// Converts the pixel to a value and returns the breakpoint nearest it by straight-line
        /// distance in data units; on ties the lower index wins, and an empty curve gives null.
        /// </summary>
        private DataPoint GetClosest(Point p)
        {
            DataPoint dp = PixelPositionToValue(new PointF(p.X, p.Y));
            double dist = 0;
            double shortestdist = 100000000000;
            DataPoint closest = null;
            for (int i = 0; i < Curves[0].Points.Count; i++)
            {
                dist = Math.Sqrt(Math.Pow(dp.X - Curves[0].Points[i].X, 2) + Math.Pow(dp.Y -
                    Curves[0].Points[i].Y, 2));
                if (dist < shortestdist)
                {
                    shortestdist = dist;
                    closest = Curves[0].Points[i];
                }
            }
            return closest;
        }

        /// <summary>
        /// Returns the straight-line distance between two values in data units, the same measure
        /// GetClosest uses.
        /// </summary>
        private double GetDistance(DataPoint dp1, DataPoint dp2)
        {
            double dist = Math.Sqrt(Math.Pow(dp1.X - dp2.X, 2) + Math.Pow(dp1.Y - dp2.Y, 2));
            return dist;
        }

        public event EventHandler CurveChanged;

        /// <summary>
        /// Raises CurveChanged for subscribers; with none attached it does nothing.
        /// </summary>
        protected virtual void OnCurveChanged()
        {
            EventArgs e = new EventArgs();
            if (CurveChanged != null)
            {
                CurveChanged(this, e);
            }
        }

        /// <summary>
        /// Shows the computed response in Curves[1] and moves the breakpoints to the given values.
        /// It does not raise CurveChanged. Breakpoints other than those shown (the panel's curve as
        /// the editor opens) start the history afresh, so Undo gives back that curve and none from
        /// before it.
        /// </summary>
        public virtual void SetCurvesWithPoints(DataPoint[] breakPoints, DataPoint[] dspPoints)
        {
            Curves[1].Points.Clear();
            Curves[1].Points.AddRange(dspPoints);
            // The comparison runs before anything moves. The curve counts as new when the count
            // differs or any X or Y differs exactly, and the length test keeps the loop's indexing
            // of Curves[0] in range.
            bool newCurve = breakPoints.Length != Curves[0].Points.Count;
            for (int i = 0; i < breakPoints.Length && !newCurve; i++)
            {
                newCurve = breakPoints[i].X != Curves[0].Points[i].X || breakPoints[i].Y != Curves[0].Points[i].Y;
            }
            int newBreakPointsLength = breakPoints.Length;

            //Update the breakpoints
            UpdateBreakDragPointsLength(newBreakPointsLength);

            //This is where the breakPoints are added to the actual breakPoint list
            //in the graph.
            for (int i = 0; i < newBreakPointsLength; i++)
            {
                DataPoint dp = breakPoints[i];
                // Stored values are the clamped ones, so breakpoints outside the limits differ
                // from what is kept, and passing the same array again counts as new and restarts
                // the history.
                MoveDataPoint(Curves[0].Points[i], dp.X, dp.Y);
            }
            if (newCurve)
            {
                // The history restarts with the shown curve as its only entry.
                UndoRedo.Clear();
                undoindex = -1;
                AddState();
            }
            Invalidate();
        }

        /// <summary>
        /// Rebuilds the points and handles to the given count with (0, 0) placeholders that the
        /// caller then moves to real values; an unchanged count keeps the existing objects.
        /// </summary>
        private void UpdateBreakDragPointsLength(int newBreakPointLength)
        {
            if (newBreakPointLength == Curves[0].Points.Count)
            {
                return;
            }

            dragpoints.Clear();
            Curves[0].Points.Clear();

            //Update the breakpoints and dragpoints so that they are the same length as
            //the new one.
            for (int i = 0; i < newBreakPointLength; i++)
            {
                Curves[0].Points.Add(new DataPoint(0, 0));
                // These handles are 10 by 10 pixels, larger than the 7 by 7 ones made elsewhere.
                DragPoint dp = new DragPoint(this, new Size(10, 10));
                dp.MouseDown += new MouseEventHandler(dp_MouseDown);
                dp.MouseUp += new MouseEventHandler(dp_MouseUp);
                dragpoints.Add(dp);
            }
        }

        /// <summary>
        /// KeyData must exactly equal Ctrl+Z or Ctrl+Y, so the same keys with Shift or Alt also
        /// held do nothing.
        /// </summary>
        private void CompressorCurveEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Z | Keys.Control))
            {
                Undo();
            }
            if (e.KeyData == (Keys.Y | Keys.Control))
            {
                Redo();
            }
        }
    }
}
