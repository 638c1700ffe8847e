/*
 * A compact slider built on MySliderEQ, drawn with a small font, and with textbox1 and button1
 * hidden. The resize handler rebuilds all the drawing state: slider geometry, the thumb position
 * TPos, a hit-test region for the thumb, four thumb bitmaps and a background bitmap with a rounded
 * grey border. The paint handler copies that background, draws tick marks and labels over it, then
 * draws the thumb bitmap that matches the hover and click flags. Painting relies on BackGround,
 * b1–b4 and TPos having been set up by the resize handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;



namespace WeldeLin
{
    /// <summary>
    /// Summary description for MySliderEQMini.
    /// </summary>
    [CategoryAttribute("RequiresMouseEvents")]
    public class MySliderEQMini : MySliderEQ
    {
        #region Variables
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// The base constructor runs first, so maxtext, mintext, textbox1 and button1 already exist
        /// when InitializeComponent names them and the visibility lines hide them.
        /// </summary>
        public MySliderEQMini()
            : base()
        {
            InitializeComponent();

            textbox1.Visible = false;			// hide min max textboxes
            button1.Visible = false;
            // Overrides the paddings to 5 top and 6 bottom before UpdateParams is called.
            toppad = 5;
            btmpad = 6;
            // OnDoubleClick has an empty body, so this subscription adds no behaviour of its own.
            DoubleClick += new System.EventHandler(this.OnDoubleClick);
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
        /// Only names and the 6.75 pt font are set here; no size is given, so the control keeps
        /// whatever size it otherwise has.
        /// </summary>
        private void InitializeComponent()
        {
            this.maxtext.Name = "maxtext";
            this.mintext.Name = "mintext";
            this.textbox1.Name = "textbox1";
            this.button1.Name = "button1";
            this.Font = new Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "MySliderEQMini";
        }
        #endregion

        protected override void myslider_Resize(object sender, EventArgs e)
        {
            // Height - (Height - points[2].Y) reduces to points[2].Y, so sheight = points[2].Y -
            // 16 - toppad + 1; with points[2].Y = 150 and toppad 5 that is 130. It reads points
            // before SetPoints below refreshes them.
            sheight = (this.Size.Height - (this.Size.Height - points[2].Y) - 16) - toppad + 1;
            // The thumb bitmap is 36 by 17, so Width / 2 - 18 centres it and Height - (btmpad +
            // 17) rests its bottom btmpad pixels above the control's bottom edge; a 52 by 168
            // control gives (8, 145).
            TPos = new PointF(this.Size.Width / 2 - 18, this.Size.Height - (btmpad + 17));
            SetPoints();

            //range = slider height - handle height
            range = this.Size.Height - 46;
            // Centres the hidden text box horizontally, 22 px above the bottom edge.
            textbox1.Location = new Point(this.Size.Width / 2 - textbox1.Width / 2, this.Size.Height - 22);

            // Fresh bitmaps are made on every resize; paint uses b1 at rest, b2 when over the
            // centre, b3 when over the sides and b4 while pressed.
            b1 = new Bitmap(36, 17);
            b2 = new Bitmap(36, 17);
            b3 = new Bitmap(36, 17);
            b4 = new Bitmap(36, 17);

            BackGround = new Bitmap(this.Size.Width, this.Size.Height);
            // Shape coordinates below are in grid units, scaled by xblock across and yblock down;
            // yblock maps 20 units to 16 px, and 16 units across come to about 11.08 px.
            xblock = 0.6923077f;
            yblock = 16f / 20f;

            PointF p = TPos;

            // Reset keeps repeated resizes from piling up ellipses. The hit-test region is four
            // 10-unit circles at columns 16 and 26 and rows 0 and 10, offset by TPos, joined by
            // the rectangles unioned below, which is the same shape MakeBitmap fills.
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

            // Corners of a rectangle 22–30 units across and 8–12 down, measured from the bitmap's
            // corner rather than from TPos.
            points1[0] = new PointF(22f * xblock, 8f * yblock);
            points1[1] = new PointF(30f * xblock, 8f * yblock);
            points1[2] = new PointF(30f * xblock, 12f * yblock);
            points1[3] = new PointF(22f * xblock, 12f * yblock);

            // The four variants differ only in the gradient's first colour and in the bar colour:
            // Lime marks the pressed thumb.
            MakeBitmap(b1, Color.CornflowerBlue, Color.Black, Color.CornflowerBlue,
                Color.Black, Color.White);
            MakeBitmap(b2, Color.CornflowerBlue, Color.Black, Color.SkyBlue,
                Color.Black, Color.White);
            MakeBitmap(b3, Color.SkyBlue, Color.Black, Color.CornflowerBlue,
                Color.Black, Color.White);
            MakeBitmap(b4, Color.CornflowerBlue, Color.Black,
                Color.CornflowerBlue, Color.Black, Color.Lime);

            // Draws a DarkGray rounded border onto the background: four 12 px corner arcs joined
            // by straight edges, inset one pixel on the right and bottom so the lines fall inside
            // the bitmap.
            Graphics g = Graphics.FromImage(BackGround);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            g.DrawArc(Pens.DarkGray, new Rectangle(0, 0, 12, 12), 180, 90);
            g.DrawLine(Pens.DarkGray, 6, 0, this.Size.Width - 6, 0);
            g.DrawArc(Pens.DarkGray, new Rectangle(this.Size.Width - 13, 0, 12, 12), 270, 90);
            g.DrawLine(Pens.DarkGray, this.Size.Width - 1, 6, this.Size.Width - 1,
                this.Size.Height - 6);
            g.DrawArc(Pens.DarkGray, new Rectangle(this.Size.Width - 13, this.Size.Height - 13, 12, 12), 0, 90);
            g.DrawLine(Pens.DarkGray, this.Size.Width - 7, this.Size.Height - 1, 6, this.Size.Height - 1);
            g.DrawArc(Pens.DarkGray, new Rectangle(0, this.Size.Height - 13, 12, 12), 90, 90);
            g.DrawLine(Pens.DarkGray, 0, this.Size.Height - 7, 0, 6);

            // PaintLine draws onto the same background, after the border.
            PaintLine(g);
            // The thumb goes back from its resting place to the current step.
            YPosition = YPosition;
            // Requests a repaint so the new bitmaps and position are shown.
            this.Invalidate();
        }

        /// <summary>
        /// Fills the thumb as a rounded cross: four circles plus two rectangles, with a 45°
        /// gradient from ccolor1 to ccolor2 over a 36 by 16 box. A thin bar in arrowcolor then goes
        /// across the middle: 12 by 2 units, about 8.3 by 1.6 px, at row 9.
        /// </summary>
        protected override void MakeBitmap(Bitmap bmp, Color scolor1, Color scolor2, Color ccolor1,
            Color ccolor2, Color arrowcolor)
        {
            Graphics GR = Graphics.FromImage(bmp);
            clgb = new LinearGradientBrush(new Rectangle(0, 0, 36, 16), ccolor1, ccolor2, 45f);
            GR.SmoothingMode = SmoothingMode.AntiAlias;

            GR.FillEllipse(clgb, (16f * xblock), (0f * yblock), (10f * xblock), (10f * yblock));
            GR.FillEllipse(clgb, (16 * xblock), (10 * yblock), (10 * xblock), (10 * yblock));
            GR.FillEllipse(clgb, (26 * xblock), (0 * yblock), (10 * xblock), (10 * yblock));
            GR.FillEllipse(clgb, (26 * xblock), (10 * yblock), (10 * xblock), (10 * yblock));
            GR.FillRectangle(clgb, new RectangleF((16f * xblock), (5f * yblock), (20f * xblock), (10f * yblock)));
            GR.FillRectangle(clgb, new RectangleF((21f * xblock), (0f * yblock), (10f * xblock), (20f * yblock)));
            GR.FillRectangle(new SolidBrush(arrowcolor), new RectangleF((20 * xblock), (9 * yblock),
                (12 * xblock), (2 * yblock)));
        }

        /// <summary>
        /// The order of the checks gives overcenter priority over oversides; while centerclicked is
        /// set, b4 is drawn on top of whichever bitmap was chosen.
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

        protected override void PaintTicks(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            double incrementd = 0;
            // Major ticks are spread over the points span minus 16, in steps per scale unit; a 116
            // px span with scale 10 gives 10 px per unit.
            incrementd = (points[2].Y - points[0].Y - 16) / (scale);
            // With that 116 px span, workheight is 108, so D = 0 lands at toppad + 108 and D = 10
            // at toppad + 8.
            int workheight = (points[2].Y - points[0].Y) - 8;

            if (TickStyle1 == ticks.linear && MajorTicks
                )
            {
                // Steps from 0 up to scale in MajorTickFrequency units; each label shows D offset
                // by MinimumY.
                for (double D = 0; D <= scale; D += MajorTickFrequency)
                {
                    int x = 0;
                    int y = 0;
                    int stringx = 0;
                    StringFormat strFormat = new StringFormat();

                    // Left style draws the tick from x 8 to 2 and right-aligns the label at the
                    // control's width; right style draws from 46 to 40 with the label left-aligned
                    // at x 2. With any other style both ends stay at 0.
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
                    // Subtracting half the font size centres the label on its tick; at 6.75 pt
                    // that is about 3.4 px.
                    int stringy = (int)(toppad + workheight - (incrementd * D) - (this.Font.SizeInPoints / 2));

                    if (ShowLabels)
                        g.DrawString(value.ToString(), this.Font, Brushes.Gray, stringx, stringy, strFormat);
                    g.DrawLine(Pens.Gray, y, ypos, x, ypos2);

                    //if MinorTicks are checked then draw them
                    if (MinorTicks & D < scale)
                    {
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
                // In arbitrary mode each position is multiplied by workheight and measured from
                // the top edge, with no toppad added. MajorTickValues is read at the same index as
                // MajorTickPositions.
                double position2 = 0;
                //paint the major ticks
                for (int i = 0; i < MajorTickPositions.Count; i++)
                {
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
                            stringx, stringy, strFormat);
                    g.DrawLine(Pens.Gray, x2, ypos2, x, ypos);
                }
                //paint the minor ticks
                for (int i = 0; i < MinorTickPositions.Count; i++)
                {
                    // Minor arbitrary ticks are 3 px long and carry no label.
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

        private void OnDoubleClick(object sender, EventArgs e)
        {
        }
    }
}
