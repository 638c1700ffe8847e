/*
 * A slider built on MySliderEQ with a rounded-rectangle thumb, editable min and max labels, and
 * its own mouse handling. On resize it rebuilds the geometry, the thumb bitmaps and the
 * background. When ticks are on the left it also places mintext and maxtext and keeps their bounds
 * as minregion and maxregion. A left press on CenterRegion sets centerclicked; mouse moves then
 * turn the pointer's Y into a YPosition between 0 and Resolution until mouse up clears the flag. A
 * left press on a label region shows that text box for editing, and a right click opens a
 * SliderSettings window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime;
using System.Windows.Forms;

namespace WeldeLin
{
    /// <summary>
    /// Summary description for MySliderSimple.
    /// </summary>
    public class MySliderSimple : MySliderEQ
    {

        private System.ComponentModel.IContainer components = null;

        // constructor
        public MySliderSimple()
            : base()
        {
            // Enables user painting and transparent back colours before the designer code runs.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);

            InitializeComponent();

            // Only textbox1 is hidden; button1 keeps its visibility, and toppad is not changed
            // here.
            textbox1.Visible = false;			// hide min max textboxes
            btmpad = 6;
            UpdateParams();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Defaults to a 52 by 168 control with right-aligned labels "100" and "0"; the resize
        /// handler moves them when ticks are on the left.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // maxtext
            //
            this.maxtext.Location = new System.Drawing.Point(32, 8);
            this.maxtext.Name = "maxtext";
            this.maxtext.Text = "100";
            this.maxtext.TextAlign = HorizontalAlignment.Right;
            //
            // mintext
            //
            this.mintext.Location = new System.Drawing.Point(32, 129);
            this.mintext.Name = "mintext";
            this.mintext.Text = "0";
            this.mintext.TextAlign = HorizontalAlignment.Right;
            //
            // textbox1
            //
            this.textbox1.Location = new System.Drawing.Point(9, 146);
            this.textbox1.Name = "textbox1";
            //
            // MySlider
            //
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "MySliderSimple";
            this.Size = new System.Drawing.Size(52, 168);
        }
        #endregion

        //resize is called at runtime; 
        protected override void myslider_Resize(object sender, EventArgs e)
        {
            // Reduces to points[2].Y - 16 - toppad + 1, using points from before SetPoints; the
            // value is worked out again further down, after SetPoints.
            sheight = (this.Size.Height - (this.Size.Height - points[2].Y) - 16) - toppad + 1;

            // Centres the 36 px-wide thumb and rests it btmpad + 17 px above the bottom edge; 52
            // by 168 gives (8, 145).
            TPos = new PointF(this.Size.Width / 2 - 18, this.Size.Height - (btmpad + 17));
            SetPoints();

            //slider height = this.size.h - pad
            //range = slider height - handle height

            range = this.Size.Height - 46;
            // Positions the hidden text box centred, 22 px above the bottom.
            textbox1.Location = new Point(this.Size.Width / 2 - textbox1.Width / 2, this.Size.Height - 22);

            // New bitmaps on each resize: b1 rest, b2 over the centre, b3 over the sides, b4
            // pressed.
            b1 = new Bitmap(36, 17);
            b2 = new Bitmap(36, 17);
            b3 = new Bitmap(36, 17);
            b4 = new Bitmap(36, 17);

            BackGround = new Bitmap(this.Size.Width, this.Size.Height);
            // Grid units are multiplied by these factors; yblock turns 20 units into 16 px.
            xblock = 0.6923077f;
            yblock = 16f / 20f;

            PointF p = TPos;

            // Builds the rounded hit shape around TPos. MoveButtons later swaps it for a plain
            // rectangle covering the same columns and rows.
            center.Reset();
            center.AddEllipse((16f * xblock) + p.X, (0f * yblock) + p.Y, 10f * xblock, 10f * yblock);
            center.AddEllipse((16f * xblock) + p.X, (10f * yblock) + p.Y, 10f * xblock, 10f * yblock);
            center.AddEllipse((26f * xblock) + p.X, (0f * yblock) + p.Y, 10f * xblock, 10f * yblock);
            center.AddEllipse((26f * xblock) + p.X, (10f * yblock) + p.Y, 10f * xblock, 10f * yblock);
            // center poly
            CenterRegion = new Region(center);
            // center rect1
            CenterRegion.Union(new RectangleF((16f * xblock) + p.X, (5f * yblock) + p.Y, 10f * xblock, 10f * yblock));

            // center rect2
            CenterRegion.Union(new RectangleF((26f * xblock) + p.X, (5f * yblock) + p.Y, 10f * xblock, 10f * yblock));
            // center vert
            CenterRegion.Union(new RectangleF((21f * xblock) + p.X, (0f * yblock) + p.Y, 10f * xblock, 20f * yblock));
            // Rectangle corners 22–30 units across and 8–12 down, relative to the bitmap's corner.
            points1[0] = new PointF(22f * xblock, 8f * yblock);
            points1[1] = new PointF(30f * xblock, 8f * yblock);
            points1[2] = new PointF(30f * xblock, 12f * yblock);
            points1[3] = new PointF(22f * xblock, 12f * yblock);

            // Only the gradient start colour and the bar colour differ: Lime marks the pressed
            // state.
            MakeBitmap(b1, Color.CornflowerBlue, Color.Black, Color.CornflowerBlue,
                Color.Black, Color.White);
            MakeBitmap(b2, Color.CornflowerBlue, Color.Black, Color.SkyBlue,
                Color.Black, Color.White);
            MakeBitmap(b3, Color.SkyBlue, Color.Black, Color.CornflowerBlue,
                Color.Black, Color.White);
            MakeBitmap(b4, Color.CornflowerBlue, Color.Black,
                Color.CornflowerBlue, Color.Black, Color.Lime);

            // No border is drawn here, unlike the mini slider; only PaintLine draws onto the
            // background.
            Graphics g = Graphics.FromImage(BackGround);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            PaintLine(g);

            // Matches workheight in PaintTicks, so the min label sits at the lowest major tick.
            // With toppad 5 and a 116 px span, the y is 5 + 108 - 3.375 = 109.6, truncated to 109,
            // then moved up 2 to 107.
            int cheight = points[2].Y - points[0].Y - 8;

            if (TickStyle2 == ticks2.left)
            {
                // Both boxes are right-aligned to the control's right edge using mintext's width,
                // so they line up only when the two widths are equal.
                mintext.Location = new Point(this.Width - mintext.Width - 2, (int)(toppad + cheight - (this.Font.SizeInPoints / 2)) - 2);
                mintext.TextAlign = HorizontalAlignment.Right;
                mintext.Text = MinimumY.ToString();
                // The regions are taken from the bounds after moving, so mouse hit-tests match
                // where the labels now are; they are assigned only when ticks are on the left.
                minregion = new Region(mintext.Bounds);

                maxtext.Location = new Point(this.Width - mintext.Width - 2, toppad + 1);
                maxtext.TextAlign = HorizontalAlignment.Right;
                maxtext.Text = MaximumY.ToString();
                maxregion = new Region(maxtext.Bounds);
            }
            // Computed again after SetPoints has refreshed points; this is the value the drag
            // mapping in myslider_MouseMove divides by.
            sheight = (this.Size.Height - (this.Size.Height - points[2].Y) - 16) - toppad + 1;
            // The thumb goes back from its resting place to the current step.
            YPosition = YPosition;
            // Repaints with the rebuilt state.
            this.Invalidate();
        }

        /// <summary>
        /// Fills a rounded rectangle 12–40 units across and 0–18 down, about 19.4 by 14.4 px, with
        /// a 4 px corner radius, using a 45° gradient. A 20 by 2 unit bar in arrowcolor is drawn
        /// over it at row 8.
        /// </summary>
        protected override void MakeBitmap(Bitmap bmp, Color scolor1, Color scolor2, Color ccolor1,
            Color ccolor2, Color arrowcolor)
        {
            Graphics GR = Graphics.FromImage(bmp);
            clgb = new LinearGradientBrush(new Rectangle(0, 0, 36, 16), ccolor1, ccolor2, 45f);
            GR.SmoothingMode = SmoothingMode.AntiAlias;
            GR.FillPath(clgb, GetRoundRect(new RectangleF(12 * xblock, 0 * yblock, 28 * xblock,
                18 * yblock), 5 * yblock));
            GR.FillRectangle(new SolidBrush(arrowcolor), new RectangleF((16 * xblock), (8 * yblock), (20 * xblock), (2 * yblock)));
        }

        /// <summary>
        /// Hover priority is overcenter, then oversides, then rest; the pressed bitmap is drawn on
        /// top whenever centerclicked is set.
        /// </summary>
        protected override void myslider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawImage(BackGround, 0, 0);
            PaintTicks(e.Graphics);
            PointF p = TPos;

            if (overcenter)
                e.Graphics.DrawImage(b2, p.X, p.Y);
            else if (oversides)
                e.Graphics.DrawImage(b3, p.X, p.Y);
            else
                e.Graphics.DrawImage(b1, p.X, p.Y);


            if (centerclicked)
                e.Graphics.DrawImage(b4, p.X, p.Y);
        }

        //Paint the MajorTicks and MinorTicks
        protected override void PaintTicks(Graphics g)
        {
            // Same layout as the mini slider, except that labels are drawn 3 px higher.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            double incrementd = 0;
            // Pixels per scale unit: a 116 px span with scale 10 gives 10.
            incrementd = (points[2].Y - points[0].Y - 16) / (scale);
            // Drawable height: 116 - 8 = 108, so D = 0 is at toppad + 108.
            int workheight = (points[2].Y - points[0].Y) - 8;

            if (TickStyle1 == ticks.linear && MajorTicks)
            {
                // Walks D from 0 to scale in MajorTickFrequency steps; a label reads D + MinimumY.
                for (double D = 0; D <= scale; D += MajorTickFrequency)
                {
                    int x = 0;
                    int y = 0;
                    int stringx = 0;
                    StringFormat strFormat = new StringFormat();

                    // Left style draws the tick from x 8 to 2 with the label right-aligned at the
                    // width; right style draws from 46 to 40 with the label at x 2.
                    if (TickStyle2 == ticks2.left)
                    {
                        x = 2;
                        y = 8;
                        stringx = this.Size.Width;
                        strFormat.Alignment = StringAlignment.Far;
                    }
                    if (TickStyle2 == ticks2.right)
                    {
                        x = 40;
                        y = 46;
                        stringx = 2;
                        strFormat.Alignment = StringAlignment.Near;
                    }
                    double value = D + MinimumY;

                    int ypos2 = (int)(toppad + workheight - (incrementd * D));
                    int ypos = (int)(toppad + workheight - (incrementd * D));
                    // Offsets the label by half the font height so its centre meets the tick.
                    int stringy = (int)(toppad + workheight - (incrementd * D) - (this.Font.SizeInPoints / 2));

                    if (ShowLabels)
                        g.DrawString(value.ToString(), this.Font, Brushes.Gray, stringx, stringy - 3f, strFormat);
                    g.DrawLine(Pens.Gray, y, ypos, x, ypos2);

                    //if MinorTicks are checked then draw them
                    if (MinorTicks & D < scale)
                    {
                        // Spacing of minor ticks is major spacing divided by MinorTickDivisions. Z
                        // stops before the next major, and none are drawn past D = scale.
                        double minoroffset = (MajorTickFrequency * incrementd) / MinorTickDivisions;
                        for (double Z = 1; Z < MinorTickDivisions; Z++)
                        {
                            int minorx2 = 0;
                            int minory2 = (int)(toppad + workheight - (incrementd * D) - Z * minoroffset);
                            int minorx = 0;
                            int minory = (int)(toppad + workheight - (incrementd * D) - Z * minoroffset);

                            if (TickStyle2 == ticks2.left)
                            {
                                minorx = 5;
                                minorx2 = 8;
                            }
                            if (TickStyle2 == ticks2.right)
                            {
                                minorx = 40;
                                minorx2 = 43;
                            }
                            g.DrawLine(Pens.Gray, minorx, minory, minorx2, minory2);
                        }
                    }
                }
            }

            //paint the arbitrary tick and text
            if (TickStyle1 == ticks.arbitrary)
            {
                double position2 = 0;
                //paint the major ticks
                for (int i = 0; i < MajorTickPositions.Count; i++)
                {
                    // Arbitrary positions are multiplied by workheight from the top edge, with no
                    // toppad. MajorTickValues supplies the label for the same index.
                    position2 = (double)MajorTickPositions[i] * workheight;
                    int x = 4;
                    int x2 = 10;
                    int ypos = ((int)(position2));
                    int ypos2 = (int)(position2);
                    int stringx = 0;
                    int stringy = (int)(position2 - (this.Font.SizeInPoints / 2));
                    StringFormat strFormat = new StringFormat();

                    if (TickStyle2 == ticks2.left)
                    {
                        x = 4;
                        x2 = 10;
                        stringx = this.Size.Width;
                        strFormat.Alignment = StringAlignment.Far;
                    }
                    if (TickStyle2 == ticks2.right)
                    {
                        x = 40;
                        x2 = 46;
                        stringx = 2;
                        strFormat.Alignment = StringAlignment.Near;
                    }
                    if (ShowLabels)
                        g.DrawString(MajorTickValues[i].ToString(), this.Font, Brushes.Gray,
                            stringx, stringy - 3f, strFormat);
                    g.DrawLine(Pens.Gray, x2, ypos2, x, ypos);
                }
                //paint the minor ticks
                for (int i = 0; i < MinorTickPositions.Count; i++)
                {
                    // Minor arbitrary ticks are 3 px long and unlabelled.
                    position2 = (double)MinorTickPositions[i] * workheight;
                    int x = 4;
                    int x2 = 10;
                    int ypos = ((int)(position2));
                    int ypos2 = (int)(position2);

                    if (TickStyle2 == ticks2.left)
                    {
                        x = 7;
                        x2 = 10;
                    }
                    if (TickStyle2 == ticks2.right)
                    {
                        x = 40;
                        x2 = 43;
                    }
                    g.DrawLine(Pens.Gray, x2, ypos2, x, ypos);
                }
            }
        }

        /// <summary>
        /// hitpoint keeps where inside the thumb the press landed, so dragging keeps that grab
        /// point. The thumb is checked first, then the min label, then the max label. A press
        /// anywhere else hides both text boxes. Editing needs both the per-label flag and CanEdit.
        /// </summary>
        protected override void myslider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point offset;
                PointF p = TPos;
                offset = new Point(e.X - (int)p.X, e.Y - (int)p.Y);
                hitpoint = offset;

                if (CenterRegion.IsVisible(e.X, e.Y))
                {
                    centerclicked = true;
                    this.Invalidate();
                    this.Focus();
                }
                else if (minregion.IsVisible(e.X, e.Y))
                {
                    if ((CanEditMin) & CanEdit)
                    {
                        mintext.Visible = true;
                        mintext.Focus();
                    }
                }
                else if (maxregion.IsVisible(e.X, e.Y))
                {
                    if ((CanEditMax) & CanEdit)
                    {
                        maxtext.Visible = true;
                        maxtext.Focus();
                    }
                }
                else
                {
                    mintext.Visible = false;
                    maxtext.Visible = false;
                }
            }
            // Checked separately from the left-button branch; each right click creates a new
            // SliderSettings window at the cursor.
            if (e.Button == MouseButtons.Right)
            {
                SliderSettings sliderwin = new SliderSettings(this);
                sliderwin.DesktopLocation = new Point(Cursor.Position.X, Cursor.Position.Y);
                sliderwin.Show();
            }
        }

        // handles the mouse up event and sets the center clicked flag to false
        // and refreshes the control
        protected override void myslider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Clears the press and hover flags whichever button was released.
            centerclicked = false;
            overcenter = false;
            this.Invalidate();
        }

        //Handles the mouse move event, moves the center button and sets the slider's Y Position
        protected override void myslider_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            // While dragging, yc is the thumb's top edge. Above toppad gives Resolution; below
            // points[2].Y - 16 gives 0; otherwise value = round((1 - (yc - toppad) / sheight) ×
            // Resolution). For example, toppad 5, sheight 100, Resolution 100 and yc 55 give 50.
            // TPos is set from the raw pointer position before this clamping.
            if (centerclicked)
            {
                Point offset = hitpoint;
                TPos = new PointF(this.Size.Width / 2 - 18, e.Y - offset.Y);
                int yc = 0;
                yc = (e.Y - offset.Y);
                int value = 0;
                decimal b;
                if (yc < toppad)
                {
                    value = Resolution;
                }
                else if (yc > (this.Size.Height - (this.Size.Height - points[2].Y) - 16))
                {
                    value = 0;
                }
                else
                {
                    yc = yc - toppad;
                    b = (1 - ((decimal)yc / sheight)) * Resolution;
                    // Math.Round on a decimal rounds halves to even by default, so 12.5 becomes
                    // 12.
                    value = (int)Math.Round(b, 0);
                }
                YPosition = value;

                // Hides each label box during a drag unless it has focus.
                if (!mintext.Focused)
                    mintext.Visible = false;
                if (!maxtext.Focused)
                    maxtext.Visible = false;
                return;
            }
            else
            {
                // Hovering the thumb sets overcenter and returns. Over a label region the handler
                // returns without clearing overcenter, resetting the cursor or repainting.
                if (CenterRegion.IsVisible(e.X, e.Y))
                {
                    overcenter = true;
                    this.Invalidate();
                    return;
                }
                else if (minregion.IsVisible(e.X, e.Y))
                {
                    return;
                }
                else if (maxregion.IsVisible(e.X, e.Y))
                {
                    return;
                }
                // Anywhere else clears the hover state, resets the cursor and repaints on every
                // such move.
                overcenter = false;
                this.Cursor = Cursors.Default;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Replaces the rounded hit shape with one 20 by 20 unit rectangle, columns 16–36 and rows
        /// 0–20 offset by p, then moves the thumb there and repaints.
        /// </summary>
        protected override void MoveButtons(PointF p)
        {
            CenterRegion = new Region(new RectangleF((16f * xblock) + p.X, (0f * yblock) + p.Y, 20f * xblock, 20f * yblock));
            TPos = p;
            this.Invalidate();
        }
    }
}
