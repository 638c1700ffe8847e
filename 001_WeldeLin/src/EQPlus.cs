/*
 * Builds a fixed-width equalizer band control on top of MySliderEQ. It shortens the slider track
 * to leave room for a filter-type icon box (bbox1) above it and a value box below it. UpdateParams
 * rebuilds all size-dependent geometry: regions, paths, bitmaps and label positions. The
 * constructor loads bitmaps from three embedded resources into the icon box and re-raises the
 * box's IndexChanged as FilterTypeChanged. toppad and btmpad must be set before UpdateParams runs,
 * because the track height and label positions are computed from them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace WeldeLin
{
	/// <summary>
	/// Equalizer band slider with a filter type selector.
	/// </summary>
	public class EQPlus : MySliderEQ
	{
		private System.ComponentModel.IContainer components;

        #region private members

		//event code
		private EventHandler hj;
		/// <summary>
		/// Index has no storage of its own; reads and writes go straight to bbox1.Index, so the
		/// selected filter type lives only in the icon box.
		/// </summary>
		public int Index
		{
			set
			{
				bbox1.Index = value;
			}
			get
			{
				return bbox1.Index;
			}

		}

		public event EventHandler FilterTypeChanged
		{
			add {hj += value;}
			remove {hj -= value;}
		}

		/// <summary>
		/// Raises FilterTypeChanged with empty event args; with no subscribers the backing delegate
		/// is null and nothing happens.
		/// </summary>
		protected void OnFilterTypeChanged() {
			// Invokes the delegates.
			EventArgs e = new EventArgs();
			if (hj != null)
				hj(this, e);
	}

        public BitmapBox bbox1 = new BitmapBox();
		private MySpin spin1 = new MySpin();
        #endregion


		public EQPlus()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Font = new Font("Microsoft Sans Serif", 6.75f);
			// The inherited textbox1 becomes a borderless 34x12 value field, and button1 is
			// hidden.
			textbox1.Visible = true;
			textbox1.AutoSize = false;
			textbox1.BorderStyle = BorderStyle.None;
			textbox1.Size = new Size(34,12);
			textbox1.BackColor = Color.LightSteelBlue;			
			button1.Visible = false;
			// Space above and below the track left for the icon box and value box; the track is
			// laid out again for it.
			toppad = 26;
			btmpad = 27;
			UpdateParams();
			DoubleClick += new EventHandler(this.OnDoubleClicked);

			// Any exception while reading the embedded bitmaps is caught and ignored.
			// GetManifestResourceStream returns null for a missing name, and new Bitmap then
			// throws, which skips the remaining loads but lets construction continue.
			try
			{
                // Get the current assembly.
                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // Read from bitmap file in this assembly.
                System.IO.Stream myStream = myAssembly.GetManifestResourceStream("WeldeLin.bitmaps.peak.bmp");
                bbox1.B1= new Bitmap(myStream);
                myStream = myAssembly.GetManifestResourceStream("WeldeLin.bitmaps.lowshelf.bmp");
                bbox1.B1= new Bitmap(myStream);
                myStream = myAssembly.GetManifestResourceStream("WeldeLin.bitmaps.hishelf.bmp");
                bbox1.B1= new Bitmap(myStream);
			}
			catch
			{}
			bbox1.ClickChange = false;
			bbox1.Location = new Point(9,4);
			bbox1.Size = new Size(20,20);
			Controls.Add(bbox1);

			spin1.Size = new Size(20,20);
			spin1.Location = new Point(9, 112);

			bbox1.IndexChanged +=new EventHandler(bbox1_IndexChanged);
			bbox1.DoubleClick += new EventHandler(this.OnDoubleClicked);


		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// maxtext
			// 
			this.maxtext.Location = new System.Drawing.Point(32, 23);
			this.maxtext.Name = "maxtext";
			this.maxtext.Text = "100";
			this.maxtext.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// mintext
			// 
			this.mintext.Location = new System.Drawing.Point(32, 162);
			this.mintext.Name = "mintext";
			this.mintext.Text = "0";
			this.mintext.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textbox1
			// 
			this.textbox1.Location = new System.Drawing.Point(9, 178);
			this.textbox1.Name = "textbox1";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(9, 3);
			this.button1.Name = "button1";
			// 
			// EQPlus
			// 
			this.Name = "EQPlus";
			this.Size = new System.Drawing.Size(52, 200);


		}
		#endregion

		//Event code
		private EventHandler hk;
		public event EventHandler DoubleClicked
		{
			add {hk += value;}
			remove {hk -= value;}
		}

		/// <summary>
		/// Passes this rather than the incoming sender, so subscribers see the EQPlus whether the
		/// double-click landed on the control itself or on bbox1.
		/// </summary>
		protected virtual void OnDoubleClicked(object sender ,  EventArgs e) {
			// Invokes the delegates.
			if (hk != null)
				hk(this,e);
		}

		protected override void UpdateParams()
		{
			// Any width other than 40 is forced back to 40 before layout; the geometry below
			// relies on it, e.g. TPos.X = 40/2 - 18 = 2.
			if ((this.Size.Width > 40) | (this.Size.Width < 40)) {this.Size = new Size(40, this.Size.Height);}
			TPos = new PointF(this.Size.Width/2- 18, (float)(this.Size.Height - 17 - btmpad));
			this.SetPoints();
			// Algebraically sheight = points[2].Y - 15 - toppad, with points filled by SetPoints;
			// with toppad 26 that is points[2].Y - 41.
			sheight = this.Size.Height - (this.Size.Height - points[2].Y) - 8 - 8 - toppad + 1;
			// For the designer height of 200, range is 154 and TPos.Y is 200 - 17 - 27 = 156.
			range = this.Size.Height - 46;
			
			textbox1.Location = new Point(this.Size.Width/2 - textbox1.Width/2 ,this.Size.Height - 20 );
			button1.Location = new Point(this.Size.Width/2 - textbox1.Width/2 ,3 );
			
			b1 = new Bitmap(36 ,17);
			b2 = new Bitmap(36 ,17);
			b3 = new Bitmap(36 ,17);
			b4 = new Bitmap(36 ,17);

			BackGround = new Bitmap(this.Size.Width, this.Size.Height);

			// Maps a 52x20 drawing grid onto 36x16 pixels (52 * 18/26 = 36, 20 * 16/20 = 16),
			// matching the 36x17 bitmaps created above.
			xblock = (float)(18)/26;
			yblock = (float)(16)/20;

			// The center shape is a rounded block spanning grid x 16 to 36 and y 0 to 20: four
			// 10x10 circles at its corners, joined by the three rectangles unioned below.
			center.Reset();
			center.AddEllipse(16*xblock+TPos.X, 0*yblock +TPos.Y, 10*xblock, 10*yblock);
			
			center.AddEllipse(16*xblock+TPos.X, 10*yblock + TPos.Y, 10*xblock, 10*yblock);

			center.AddEllipse(26*xblock+TPos.X, 0*yblock + TPos.Y, 10*xblock, 10*yblock);

			center.AddEllipse(26*xblock+TPos.X, 10*yblock + TPos.Y, 10*xblock, 10*yblock);

			CenterRegion = new Region(center);
			CenterRegion.Union(new RectangleF(16*xblock+TPos.X, 5*yblock + TPos.Y, 10*xblock, 10*yblock));
			CenterRegion.Union(new RectangleF(26*xblock+TPos.X, 5*yblock + TPos.Y, 10*xblock, 10*yblock));
			CenterRegion.Union(new RectangleF(21*xblock+TPos.X, 0*yblock + TPos.Y, 10*xblock, 20*yblock));

			sides.Reset();
			sides.AddEllipse(30*xblock+TPos.X, 2*yblock + TPos.Y, 16*xblock, 16*yblock);

			sides.AddEllipse(6*xblock+TPos.X, 2*yblock + TPos.Y, 16*xblock, 16*yblock);

			SideRegion = new Region(sides);

			All = CenterRegion.Clone();
			All.Union(SideRegion);

			// After the Exclude, SideRegion holds only the parts of the two 16x16 side circles
			// outside the center block, so it and CenterRegion no longer overlap.
			SideRegion.Exclude(CenterRegion);


			//create vertices of arrows, fill path with points
			points1[0] = new PointF(36*xblock,6*yblock);
			points1[1] = new PointF(38*xblock,4*yblock);
			points1[2] = new PointF(44*xblock,10*yblock);
			points1[3] = new PointF(38*xblock,16*yblock);
			points1[4] = new PointF(36*xblock,14*yblock);
			points1[5] = new PointF(40*xblock,10*yblock);

			points2[0] = new PointF(16*xblock,6*yblock);
			points2[1] = new PointF(14*xblock,4*yblock);
			points2[2] = new PointF(8*xblock,10*yblock);
			points2[3] = new PointF(14*xblock,16*yblock);
			points2[4] = new PointF(16*xblock,14*yblock);
			points2[5] = new PointF(12*xblock,10*yblock);
			
			// The arrow paths are two six-point chevrons in grid units: points1 points right with
			// its tip at x 44, and points2 mirrors it to the left with its tip at x 8. Unlike the
			// regions, they carry no TPos offset.
			arrows.Reset();
			arrows.AddPolygon(points1);
			arrows.AddPolygon(points2);
			//..................................................fill each bitmap accordingly;
			MakeBitmap(b1, Color.CornflowerBlue, Color.Black, Color.CornflowerBlue, Color.Black, Color.White);
			// b2, b3 and b4 each differ from b1 in one color argument only: the third, the first
			// and the last respectively.
			MakeBitmap(b2, Color.CornflowerBlue, Color.Black, Color.SkyBlue, Color.Black, Color.White);
			MakeBitmap(b3, Color.SkyBlue, Color.Black, Color.CornflowerBlue, Color.Black, Color.White);
			MakeBitmap(b4, Color.CornflowerBlue, Color.Black, Color.CornflowerBlue, Color.Black, Color.Aqua);

			Graphics g =  Graphics.FromImage(BackGround);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			PaintLine(g);

			int widthy;

				widthy = points[2].Y - points[0].Y - 8;

			// Min and max labels are repositioned only for the left tick style; otherwise they
			// keep their current place and text.
			if(this.TickStyle2 == ticks2.left)
			{
				// Y is toppad plus the track span widthy, less half the font size (6.75 / 2 =
				// 3.375 with the constructor's font), truncated to int. The label's bounds are
				// kept as a region.
				mintext.Location = new Point(Width - mintext.Width - 2,(int)((float)toppad + widthy - this.Font.SizeInPoints/2));
				mintext.TextAlign = HorizontalAlignment.Right;
				mintext.Text = this.MinimumY.ToString();
				minregion = new Region(mintext.Bounds);

				maxtext.Location = new Point(Width - mintext.Width - 2, toppad + 3);
				maxtext.TextAlign = HorizontalAlignment.Right;
				maxtext.Text = this.MaximumY.ToString();
				maxregion = new Region(maxtext.Bounds);


			}

		}

		private void bbox1_IndexChanged(object sender, EventArgs e)
		{
			OnFilterTypeChanged();
		}

		protected override void PeakOrShelf(object sender, EventArgs e)
		{
				
			
		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
		}



		protected override void OnXValueChanged()
		{
			base.OnXValueChanged ();
		}

		/// <summary>
		/// Builds the shape from four corner circles of diameter 2*radius plus two overlapping
		/// rectangles, one inset by radius left and right, the other top and bottom. For example,
		/// 35x20 with radius 3 gives 29x20 and 35x14.
		/// </summary>
		private void FillRoundedRectangle( RectangleF rect, float radius , Graphics g, System.Drawing.Brush b)
		{
			g.FillEllipse(b, rect.X, rect.Y, radius*2, radius*2);
			g.FillEllipse(b, rect.X + rect.Width - (radius*2), rect.Y, radius*2, radius*2);
			g.FillEllipse(b, rect.X, rect.Y + rect.Height - (radius*2), radius*2, radius*2);
			g.FillEllipse(b, rect.X + rect.Width - (radius*2), rect.Y + rect.Height - (radius*2), radius*2, radius*2);
			g.FillRectangle(b, rect.X + radius, rect.Y + 0, rect.Width - (2*radius), rect.Height);
			g.FillRectangle(b, rect.X , rect.Y + radius, rect.Width, rect.Height - (2*radius));

		}

		protected override void myslider_Paint(object sender, PaintEventArgs e)
		{
			base.myslider_Paint (sender, e);
			// Drawn after the base paint, so it sits on top: a rounded backing 1 px left of the
			// value box and 4 px above and below it (35x20 for the 34x12 box), radius 3,
			// LightSteelBlue at alpha 150.
			FillRoundedRectangle(new RectangleF((float)textbox1.Location.X - 1, (float)textbox1.Location.Y - 4, (float)textbox1.Width + 1, (float)textbox1.Height + 8), 3.0f, e.Graphics, new SolidBrush(Color.FromArgb(150,Color.LightSteelBlue))); 
		}

	}
}
