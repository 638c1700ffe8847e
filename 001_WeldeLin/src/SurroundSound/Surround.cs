using System;
using System.Drawing;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace WeldeLin.SurroundSound
{
	[CategoryAttribute("RequiresMouseEvents")]
	public class Surround : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private System.Drawing.Drawing2D.GraphicsPath gp;
		private System.Drawing.Drawing2D.PathGradientBrush pgb1;
		private ArrayList sourcelist;
		private Head head1;
		private Point hitpoint;
		private newknob knob1;
		private int coormode;
		private Size roomsize;
		private Dimensions roomdim = new Dimensions(5, 5, Units.Feet);
		private System.Drawing.Rectangle ActiveView;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;

		private EventHandler go;
		private PositionWindow pw;
		private ToolTip t1;

		public Surround()
		{
			//Tell the control to draw itself.
			this.InitializeComponent();

			this.SetStyle(ControlStyles.UserPaint, true);
			//Set double buffering
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true); 

			hitpoint = new Point();

			//Create Sources
			sourcelist = new ArrayList(6);

			//Create a Head (Listener)
			head1 = new Head();

			//Initialize our control
			this.Size = new Size(100, 100);

			//Initialize our head's location
			head1.Location = new PointF(0, 0);

			//Initialize a knob to control the SI's gain
			knob1 = new newknob();
			// Master gain runs from −32 to 0 and is added directly to each speaker's distance
			// gain.
			knob1.Minimum = -32;
			knob1.Maximum = 0;
			knob1.Visible = false;
			knob1.Size = new Size(40, 40);
			knob1.Location = new System.Drawing.Point(30,30);
			knob1.Value = 0;
			System.Drawing.Drawing2D.GraphicsPath knobregion = new System.Drawing.Drawing2D.GraphicsPath();
			// The elliptical region hides the knob's square corners, so clicks there reach the
			// room.
			knobregion.AddEllipse(-1,-1,knob1.Width+1, knob1.Height+1);
			knob1.Region = new Region(knobregion);
			knob1.ValueChanged+=new EventHandler(KnobChange);
			knob1.MouseHover+=new System.EventHandler(this.knob1_MouseHover);
			this.Controls.Add(knob1);

			t1 = new ToolTip();
			// Zero delays make the dB tooltip appear at once when hovering the knob.
			t1.AutomaticDelay = 0;
			t1.InitialDelay = 0;
			t1.ReshowDelay = 0;
			t1.ShowAlways = true;
			t1.SetToolTip(knob1, knob1.Value.ToString()+"dB");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																									this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Set Positions";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// Surround
			// 
			this.Name = "Surround";
			this.Size = new System.Drawing.Size(208, 200);
			this.Resize += new System.EventHandler(this.Surround_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Surround_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Surround_Paint);
			this.DoubleClick += new System.EventHandler(this.Surround_DoubleClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Surround_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Surround_MouseDown);

		}
		#endregion

		#region Drawing Functions
		//The meat of the Surround sound control
		private void Surround_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Drawing is clipped to the active view. The outline is drawn one pixel smaller so its
			// right and bottom edges stay inside the clip.
			e.Graphics.Clip = new Region(this.ActiveView);
			e.Graphics.DrawRectangle(Pens.Black, this.ActiveView.X, this.ActiveView.Y, this.ActiveView.Width-1, this.ActiveView.Height-1);
			this.DrawGrid(e.Graphics);
			foreach (Source src in this.sourcelist)
			{
				//Draw the source.
				src.DrawSource(e.Graphics, this.sourcelist.IndexOf(src)+1);
			}
			//Draw the head
			head1.DrawHead(e.Graphics);
		}
		#endregion

		//Controls what happens when the Surround sound control is resized
		private void Surround_Resize(object sender, System.EventArgs e)
		{
			// RoomSize writes Width and Height back onto the control. The Size assignments below
			// raise Resize again, and the nested call sees a square and leaves the size alone.
			RoomSize = this.Size;

			//Make sure the size is always 1:1 ratio
			if (this.Size.Width < this.Size.Height)
			{
				this.Size = new System.Drawing.Size(this.Size.Height, this.Size.Height);
			}

			if (this.Size.Height < this.Size.Width)
			{
				this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Width);
			}

			//Rescale head and sources.
			int headsize = (int)(this.Size.Width/5.0);
			int sourcesize = (int)(this.Size.Width/6.0);

			//Create a gradient for a "room"
			this.gp = new System.Drawing.Drawing2D.GraphicsPath();
			gp.AddRectangle(this.ClientRectangle);
			this.pgb1 = new System.Drawing.Drawing2D.PathGradientBrush(gp);
			this.pgb1.CenterColor = System.Drawing.Color.AntiqueWhite;

			pgb1.SurroundColors = new Color[] {System.Drawing.Color.CornflowerBlue};

			//Make sure our head is inside the control.
			head1.RoomDim = this.RoomDim;
			head1.HeadSize = new System.Drawing.Size(headsize, headsize);
			head1.RoomSize = this.RoomSize;
			foreach (Source src1 in this.sourcelist)
			{
				src1.RoomDim = this.RoomDim;
				src1.RoomSize = this.RoomSize;
				src1.SourceSize = new Size(sourcesize, sourcesize);
			}
			// ActiveView is reset to the full client area here. A non-square RoomDim only reshapes
			// it when the RoomDim setter runs.
			this.ActiveView = this.ClientRectangle;
			// The self-assignment reapplies the Location setter with the new RoomSize, RoomDim and
			// HeadSize.
			head1.Location = head1.Location;

			//Redraw the control
			this.Invalidate();
		}

		public ArrayList SourceList
		{
			get
			{
				return this.sourcelist;
			}
		}

		public Dimensions RoomDim
		{
			get
			{
				return this.roomdim;
			}
			// The active view keeps the room's aspect ratio inside the square control and is
			// centred on the short side. For example, Width 4, Length 8, Height 200 gives an
			// ActiveView width of 0.5 × 200 = 100, with X = Width/2 − 50. The division is done in
			// double before the int cast.
			set
			{
				//If the room is a square now, there is no need to rescale this.ActiveView, we'll just set it to the new size of our window.
				if (value.Width == value.Length)
				{
					this.ActiveView = this.ClientRectangle;
				}

				//If the width is smaller than the length, then scale the width of the Surround sound control to the new active view's width
				if (value.Width < value.Length)
				{
					this.ActiveView.Height = this.Height;
					this.ActiveView.Width = (int)(value.Width/value.Length*this.Height);
					this.ActiveView.X = this.Width/2-this.ActiveView.Width/2;
					this.ActiveView.Y = 0;				
				}

				//if the width is larger than the length, scale the length of the Surround sound control to the new active view's length
				if (value.Width > value.Length)
				{
					this.ActiveView.Width = this.Width;
					this.ActiveView.Height = (int)(value.Length/value.Width*this.Width);
					this.ActiveView.Y = this.Height/2-this.ActiveView.Height/2;
					this.ActiveView.X = 0;
				}

				this.roomdim = value;
				this.head1.RoomDim = value;
				// The self-assignment runs the Location setter again after RoomDim changed, then
				// the position is clamped to the new ActiveView.
				head1.Location = head1.Location;
				this.FitToBounds(head1);

				foreach (Source src1 in this.sourcelist)
				{
					src1.RoomDim = value;
					src1.Location = src1.Location;
					this.FitToBounds(src1);
				}
				//Invalidate positions
				if (this.PW != null)
				{
					// The position window reads values back from this control after every item has
					// been refitted.
					this.PW.SetCurrentValues(this);
				}
				this.CalculateGain();
				this.Invalidate();
			}
		}
		public Size RoomSize
		{
			get
			{
				return this.roomsize;
			}
			set
			{
				this.roomsize = value;
				this.Width = roomsize.Width;
				this.Height = roomsize.Height;
			}
		}

		public Head Head1
		{

			get
			{
				return this.head1;
			}
			set
			{
				this.head1 = value;
			}
		}

		public newknob Knob
		{
			get
			{
				return this.knob1;
			}
		}

		public int CoorMode
		{
			get
			{
				return this.coormode;
			}
			set
			{
				this.coormode = value;
				this.Invalidate();
			}
		}

		public Units RoomUnits
		{
			get
			{
				return this.RoomDim.RoomUnits;
			}
			set
			{
				// RoomDim returns the shared Dimensions object, so this converts roomdim in place.
				// It does not run the RoomDim setter, so ActiveView, sources and gains are not
				// recomputed here.
				this.RoomDim.RoomUnits = value;
			}
		}

		#region Mouse Functions
		//Controls what happens when the Surround sound control is clicked on
		private void Surround_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//If the head was clicked
			if (this.head1.Clicked)
			{
				//move it.
				this.head1.TrueLocation = new Point(e.X - this.hitpoint.X, e.Y - this.hitpoint.Y);
				//Then make sure it hasn't moved outside the control
				if (this.head1.TrueLocation.X < this.ActiveView.Left)
				{
					this.head1.TrueLocation = new PointF(this.ActiveView.X, this.head1.TrueLocation.Y);
				}
				if (this.head1.TrueLocation.Y < this.ActiveView.Top)
				{
					this.head1.TrueLocation = new PointF(this.head1.TrueLocation.X, this.ActiveView.Y);
				}
				if (this.head1.TrueLocation.X > ActiveView.Right-this.head1.HeadSize.Width)
				{
					this.head1.TrueLocation = new PointF(this.ActiveView.Right-this.head1.HeadSize.Width, this.head1.TrueLocation.Y);
				}
				if (this.head1.TrueLocation.Y > ActiveView.Bottom-this.head1.HeadSize.Height)
				{
					this.head1.TrueLocation = new PointF(this.head1.TrueLocation.X, this.ActiveView.Bottom-this.head1.HeadSize.Height);
				}
				//redraw the contorl
				this.Invalidate();
				CalculateGain();
				this.OnPositionChanged();
			}

			//Same as above
			foreach (Source src in this.sourcelist)
			{
				if (src.Clicked)
				{
					// Each drag position is clamped so the whole item stays inside ActiveView,
					// using the item's size on the right and bottom edges.
					src.TrueLocation = new Point(e.X - this.hitpoint.X, e.Y - this.hitpoint.Y);
					if (src.TrueLocation.X < this.ActiveView.Left)
					{
						src.TrueLocation = new PointF(this.ActiveView.X, src.TrueLocation.Y);
					}
					if (src.TrueLocation.Y < ActiveView.Top)
					{
						src.TrueLocation = new PointF(src.TrueLocation.X, this.ActiveView.Y);
					}
					if (src.TrueLocation.X > ActiveView.Right-src.SourceSize.Width)
					{
						src.TrueLocation = new PointF(ActiveView.Right-src.SourceSize.Width, src.TrueLocation.Y);
					}
					if (src.TrueLocation.Y > ActiveView.Bottom-src.SourceSize.Height)
					{
						src.TrueLocation = new PointF(src.TrueLocation.X, ActiveView.Bottom-src.SourceSize.Height);
					}
					this.Invalidate();
					CalculateGain();
					this.OnPositionChanged();
				}
			}
		}

		private void Surround_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//If the left mouse button was pressed
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				//hide the knob if it's visible, and it will be shown again after we've figured out what they clicked on.
				this.knob1.Hide();
       
				//If the user clicked the head, then set the head.clicked property to true
				if (this.head1.HeadRegion.IsVisible(e.X, e.Y)) 
				{
					// hitpoint keeps the offset between the cursor and the item's corner, so the
					// item does not jump to the cursor while dragged.
					this.hitpoint = new Point(e.X - (int)this.head1.TrueLocation.X, e.Y - (int)this.head1.TrueLocation.Y);
					this.head1.Clicked = true;
				}
				else
				{
					//The user may have clicked on a source, check.
					foreach (Source src in this.sourcelist)
					{
						if (src.SourceRegion.IsVisible(e.X, e.Y))
						{
							src.Clicked = true;
							this.hitpoint = new Point(e.X - (int)src.TrueLocation.X, e.Y - (int)src.TrueLocation.Y); 
							// Only one source is marked, so a drag never carries several sources
							// at once.
							break; //allow us to break the foreach loop so that they can only click one item at a time, prevent issues when they've drag over other sources as well
						}
					}
				}
			}

			//if the user right-clicked show our context menu
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				this.contextMenu1.Show(this,new Point(e.X,e.Y));
			}
		}

		private void Surround_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//Reset everything
			foreach (Source src in this.sourcelist)
			{
				src.Clicked = false;
			}
			this.head1.Clicked = false;
		}
		#endregion

		//used to display the knob after the control's been double clicked
		private void Surround_DoubleClick(object sender, System.EventArgs e)
		{
			// DoubleClick arrives before the second MouseUp, so head1.Clicked is still true when
			// the double-click is on the head.
			if (this.head1.Clicked && !this.knob1.Visible)
			{
				this.knob1.Location = new Point((int)this.head1.TrueLocation.X + this.head1.HeadSize.Width/2 - this.knob1.Width/2, (int)this.head1.TrueLocation.Y + this.head1.HeadSize.Height/2 - this.knob1.Height/2);
				this.knob1.Show();
			}
		}

		/// <summary>
		/// The layout depends only on the count. Every existing source is moved to a fixed preset
		/// angle at a radius of a quarter of the room length (5 units gives 1.25). Dragged
		/// positions are lost. At 6 sources nothing is added, but the window, drawing and gains are
		/// still refreshed.
		/// </summary>
		public void AddSource()
		{
			//If we have less than 6 sources, procced to process it.
			//Don't process if we have 6 sources
			if (this.sourcelist.Count < 6)
			{
				Source temp;
				//switch to figure out how many sources we already have
				switch(this.sourcelist.Count)
				{
					case 0:
						//The first source, set it to 0 degrees and 0.25 the length of the room. And create it!
						temp = new Source();
						temp.RoomSize = this.RoomSize;
						temp.RoomDim = this.RoomDim;
						temp.PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 0);
						this.sourcelist.Add(temp);

						//Enable a position window if there is one opened.
						if (this.PW != null)
						{
							this.PW.EnableCoor(0, true);
						}
						break;
					case 1:
						//adding the second source, create it and set the positions of the other sources
						temp = new Source();
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 315);
						temp.RoomSize = this.RoomSize;
						temp.RoomDim = this.RoomDim;
						temp.PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 45);
						this.sourcelist.Add(temp);
						if (this.PW != null)
						{
							this.PW.EnableCoor(1, true);
						}
						break;
					case 2:
						//Add the 3 source, set the others positions
						temp =new Source();
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 315);
						((Source)this.sourcelist[1]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 0);				
						temp.RoomSize = this.RoomSize;
						temp.RoomDim = this.RoomDim;
						temp.PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 45);
						this.sourcelist.Add(temp);
						if (this.PW != null)
						{
							this.PW.EnableCoor(2, true);
						}
						break;
					case 3:
						//Add the 4th source, this won't allow user to select center speaker in a 7.1 system since there 
						//would already be a source there. Also adjust the other sources
						temp =new Source();
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 315);
						((Source)this.sourcelist[1]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 45);
						((Source)this.sourcelist[2]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 225);
						temp.RoomSize = this.RoomSize;
						temp.RoomDim = this.RoomDim;
						temp.PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 135);
						this.sourcelist.Add(temp);
						if(this.PW != null)
						{
							this.PW.EnableCoor(3, true);
						}
						break;
					case 4:
						//Add the 5 source, make sure to ajust the other source positions
						temp =new Source();
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 315);
						((Source)this.sourcelist[1]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 0);
						((Source)this.sourcelist[2]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 45);
						((Source)this.sourcelist[3]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 225);
						temp.RoomSize = this.RoomSize;
						temp.RoomDim = this.RoomDim;
						temp.PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 135);
						this.sourcelist.Add(temp);
						if(this.PW != null)
						{
							this.PW.EnableCoor(4, true);
						}
						break;
					case 5:
						//add the 6th source, adjust position of others.
						temp =new Source();
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 315);
						((Source)this.sourcelist[1]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 0);
						((Source)this.sourcelist[2]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 45);
						((Source)this.sourcelist[3]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 225);
						((Source)this.sourcelist[4]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 180);
						temp.RoomSize = this.RoomSize;
						temp.RoomDim = this.RoomDim;
						temp.PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 135);
						this.sourcelist.Add(temp);
						if(this.PW != null)
						{
							this.PW.EnableCoor(5, true);
						}
					break;
				}
			}
			//Invalidate positions in position window
			if (this.PW != null)
			{
				this.PW.SetCurrentValues(this);
			}
			this.Invalidate();		
			CalculateGain();
		}

		/// <summary>
		/// The last source is always removed, and the remaining ones are reset to the preset angles
		/// for the new count.
		/// </summary>
		public void RemoveSource()
		{
			//If we have more then 0 sources, procecced to remove one
			if (this.sourcelist.Count > 0)
			{
				switch(this.sourcelist.Count)
				{
					case 0:
						//maintain zero sources
						break;
					case 1:
						//remove the largest index of the source
						this.sourcelist.RemoveAt(0);
						if (this.PW != null)
						{
							this.PW.EnableCoor(0, false);
						}
						break;
					case 2:
						//remove a source, adjust positions of other sources
						this.sourcelist.RemoveAt(1);
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 0);
						if (this.PW != null)
						{
							this.PW.EnableCoor(1, false);
						}
						break;
					case 3:
						//remove a source, adjust other positions
						this.sourcelist.RemoveAt(2);
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 315);
						((Source)this.sourcelist[1]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 45);
						if (this.PW != null)
						{
							this.PW.EnableCoor(2, false);
						}
						break;
					case 4:
						//remove one source, adjust other positions
						this.sourcelist.RemoveAt(3);
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 315);
						((Source)this.sourcelist[1]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 0);
						((Source)this.sourcelist[2]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 45);
						if (this.PW != null)
						{
							this.PW.EnableCoor(3, false);
						}
						break;
					case 5:
						//remove a source, adjust other positions
						this.sourcelist.RemoveAt(4);
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 315);
						((Source)this.sourcelist[1]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 0);
						((Source)this.sourcelist[2]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 45);
						((Source)this.sourcelist[3]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 225);
						if (this.PW != null)
						{
							this.PW.EnableCoor(4, false);
						}
						break;
					case 6:
						//remove a source, adjust other positions
						this.sourcelist.RemoveAt(5);
						((Source)this.sourcelist[0]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 315);
						((Source)this.sourcelist[1]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 0);
						((Source)this.sourcelist[2]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 45);
						((Source)this.sourcelist[3]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 225);
						((Source)this.sourcelist[4]).PolarLocation = new PolarPoint((float)this.RoomDim.Length/4.0F, 135);
						if (this.PW != null)
						{
							this.PW.EnableCoor(5, false);
						}
						break;
				}
			}
			//Invalidate positions
			if (this.PW != null)
			{
				this.PW.SetCurrentValues(this);
			}
			this.Invalidate();
			this.CalculateGain();
		}

		//Controls the calculation of the distance-to-gain relationship 
		internal void CalculateGain()
		{
			double dist;
			foreach (Source src in this.SourceList)
			{
				//The distance between head and source
				dist = this.GetDistance(src);

				//If we're using feet
				if (this.RoomUnits == Units.Feet)
				{
					if (dist <= 2)
					{
						//From 0 to 2 feet, 3dB of attenuation per doubling of distance
						src.Gain = this.knob1.Value + 6 - 10 * Math.Log10((dist+2)/2);
					}
					if (dist > 2)
					{
						//From 2 feet on, 6dB of attenuation per doubling of distance
						src.Gain = this.knob1.Value + 8.989 - 20 * Math.Log10((dist+2)/2);
					}
				}
				//Otherwise, if we're using meters
				else
				{
					// 0.3048 m is one foot, so the meter branch uses the same curve with its knee
					// and reference at one foot instead of two feet. The knee therefore sits at a
					// different physical distance than in the feet branch.
					if (dist <= 0.3048)
					{
						//From 0 to 0.3048 meters, 3dB of attenuation per doubling of distance
						src.Gain = this.knob1.Value + 6 - 10 * Math.Log10((dist+0.3048)/0.3048);
					}
					if (dist > 0.3048)
					{
						//From 0.3048 meters, 6dB of attenuation per doubling of distance
						src.Gain = this.knob1.Value + 8.989 - 20 * Math.Log10((dist+0.3048)/0.3048);
					}
				}
			}
		}

		//What happens when they change the gain knob, call CalculateGain() so the sources can update themselves
		private void KnobChange(object sender, System.EventArgs e)
		{
			CalculateGain();
			t1.SetToolTip(knob1, Math.Round((decimal)knob1.Value,2).ToString()+"dB");
			OnPositionChanged();
		}

		//return the distance between the source and the head.
		private double GetDistance(Source src)
		{
			// Uses Location, not the pixel TrueLocation, so the distance is in whatever units
			// Location is kept in. The dB formulas above assume that matches RoomUnits.
			double retval = 0;
			PointF temp = src.Location;
			retval = Math.Sqrt(Math.Pow((double)(temp.X-this.head1.Location.X), 2.0)+Math.Pow((double)(src.Location.Y - head1.Location.Y), 2));
			return retval;
		}

		/// <summary>
		/// setter for events
		/// </summary>
		public event EventHandler PositionChange
		{
			// Synchronized locks on this instance while the delegate is combined or removed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.go += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.go -= value;
			}
		}

		//What to do wheter a change in position has been observed, 
		//if a position window is open, update the values in the boxes for the user.
		protected virtual void OnPositionChanged()
		{
			// Listeners hear about the change before the position window refreshes its boxes.
			RaisePositionChange();
			if (this.PW != null)
			{
				this.PW.SetCurrentValues(this);
			}
		}

		/// <summary>
		/// Raises PositionChange alone. An edit made in the position window calls it directly: its
		/// boxes already hold the new values, and a change of units converts them one by one, so
		/// they are not reloaded from here.
		/// </summary>
		internal void RaisePositionChange()
		{
			if (this.go != null)
			{
				this.go(this, new EventArgs());
			}
		}

		public PositionWindow PW
		{
			get
			{
				return pw;
			}
			set
			{
				this.pw = value;
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			//If the user hasn't opened a Position Window yet, create a new one
			if (this.PW == null)
			{
				// Only one position window exists at a time. PW_Disposed clears it so the next
				// click creates a new one.
				this.PW = new PositionWindow(this);
      
				//Start it at our mouse position
				this.PW.StartPosition = FormStartPosition.Manual;
				this.PW.SetDesktopLocation(System.Windows.Forms.Control.MousePosition.X+75, System.Windows.Forms.Control.MousePosition.Y-50);
				this.PW.Disposed+= new EventHandler(PW_Disposed);
			}
			PW.Show();
		}

		private void DrawGrid(System.Drawing.Graphics g)
		{
			//Antialias the gridlines
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			//find the amount of gridlines we need
			int x1 = (int)(RoomDim.Width/2.0);
			int y1 = (int)(RoomDim.Length/2.0);

			//The client width, divided by the room width, gives us the pixel-to-feet ratio, so convert it.
			int PixelWidth=(int)(ActiveView.Width/RoomDim.Width);
			int PixelLength=(int)(ActiveView.Height/RoomDim.Length);

			//create a semi-transparent black brush
			SolidBrush black1 = new SolidBrush(Color.FromArgb(50, Color.Black));
			Pen blackpen = new Pen(black1);

			//Draw the cartesian grid
			if (CoorMode == (int) Coordinate.cartesian)
			{
				// x1 and y1 are the number of whole room units on each side of the centre. The
				// per-unit spacing is truncated to whole pixels. For example, ActiveView 200 px
				// over 5 feet gives 40 px per unit and x1 = 2, so lines fall at 0, ±40 and ±80 px
				// from the centre.
				for(int i=0; i <= x1; i++)
				{
					g.DrawLine(blackpen, new Point(Width/2+i*PixelWidth, 0), new Point(this.Width/2+i*PixelWidth, Height));
					g.DrawLine(blackpen, new Point(Width/2-i*PixelWidth, 0), new Point(this.Width/2-i*PixelWidth, Height));
				}
				for(int i=0; i <= y1; i++)
				{
					g.DrawLine(blackpen, new Point(0, Height/2+i*PixelLength), new Point(this.Width, this.Height/2+i*PixelLength));
					g.DrawLine(blackpen, new Point(0, Height/2-i*PixelLength), new Point(this.Width, this.Height/2-i*PixelLength));
				}
			}

			//Draw the polar grid
			if (CoorMode == (int) Coordinate.polar)
			{
				g.DrawLine(blackpen, new Point(Width/2, 0), new Point(this.Width/2, this.Height));
				g.DrawLine(blackpen, new Point(0, Height/2), new Point(this.Width, this.Height/2));
				g.DrawLine(blackpen, new Point(0, 0), new Point(this.Width, this.Height));
				g.DrawLine(blackpen, new Point(this.Width, 0), new Point(0, this.Height));
				if (x1 > y1)
				{
					// Ten extra rings let the circles reach the corners. Rings beyond the view are
					// removed by the clip.
					for(int i=0; i <= x1+10; i+=1)
					{
						g.DrawEllipse(blackpen, Width/2-i*PixelWidth, Height/2-i*PixelLength, i*PixelWidth*2, i*PixelLength*2);
					}
				}
				else
				{
					for(int i=0; i <= y1+10; i+=1)
					{
						g.DrawEllipse(blackpen, Width/2-i*PixelWidth, Height/2-i*PixelLength, i*PixelWidth*2, i*PixelLength*2);
					}
				}
			}
		}

		//prevent sources or listeners from leaving the viewable area when moving mouse outside the grip
		private void FitToBounds(Head h1)
		{
			if (h1.TrueLocation.X < this.ActiveView.X)
			{
				h1.TrueLocation = new PointF(this.ActiveView.X, h1.TrueLocation.Y);
			}
			// The right and bottom limits use the listener's size, so the listener stays fully
			// inside the view.
			if (h1.TrueLocation.X > this.ActiveView.Width+this.ActiveView.X-head1.HeadSize.Width)
			{
				h1.TrueLocation = new PointF(this.ActiveView.Width+this.ActiveView.X-head1.HeadSize.Width, h1.TrueLocation.Y);
			}
			if (h1.TrueLocation.Y < this.ActiveView.Y)
			{
				h1.TrueLocation = new PointF(h1.TrueLocation.X, this.ActiveView.Y);
			}
			if (h1.TrueLocation.Y > this.ActiveView.Height+this.ActiveView.Y-head1.HeadSize.Height)
			{
				h1.TrueLocation = new PointF(h1.TrueLocation.X, this.ActiveView.Height+this.ActiveView.Y-head1.HeadSize.Height);
			}
		}

		//prevent sources or listeners from leaving the viewable area when moving mouse outside the grip
		private void FitToBounds(Source src1)
		{
			if (src1.TrueLocation.X < this.ActiveView.X)
			{
				src1.TrueLocation = new PointF(this.ActiveView.X, src1.TrueLocation.Y);
			}
			// Same limits as for the listener, using the source's own size.
			if (src1.TrueLocation.X > this.ActiveView.Width+this.ActiveView.X-src1.SourceSize.Width)
			{
				src1.TrueLocation = new PointF(this.ActiveView.Width+this.ActiveView.X-src1.SourceSize.Width, src1.TrueLocation.Y);
			}
			if (src1.TrueLocation.Y < this.ActiveView.Y)
			{
				src1.TrueLocation = new PointF(src1.TrueLocation.X, this.ActiveView.Y);
			}
			if (src1.TrueLocation.Y > this.ActiveView.Height+this.ActiveView.Y-src1.SourceSize.Height)
			{
				src1.TrueLocation = new PointF(src1.TrueLocation.X, this.ActiveView.Height+this.ActiveView.Y-src1.SourceSize.Height);
			}
		}

		//Null out (destroy) the position window if the user closed it.
		private void PW_Disposed(object sender, System.EventArgs e)
		{
			// Clearing PW stops later moves from updating a disposed window.
			this.PW=null;
		}

		//Display a tool tip telling how much gain the user increased
		private void knob1_MouseHover(object sender, System.EventArgs e)
		{
			t1.SetToolTip(knob1, Math.Round((decimal)knob1.Value,2).ToString()+"dB");
		}
	}

	//Class to calculate Radius and Angular values
	public class PolarPoint
	{
		private float radius;
		private double angle;
		public float Radius
		{
			get
			{
				return this.radius;
			}
			set
			{
				this.radius = value;
			}
		}
		/// <summary>
		/// The getter returns degrees, but the setter stores its value as given and GetActualPoint
		/// treats the stored value as radians. Callers of the setter must pass radians. The
		/// constructor converts degrees before assigning.
		/// </summary>
		public double Angle
		{
			get
			{
				return (this.angle*180/Math.PI);
			}
			set
			{
				this.angle = value;
			}
		}

		public PolarPoint(float radius1, double angle1)
		{
			this.Radius = radius1;
			this.Angle = angle1*Math.PI/180;
		}

		/// <summary>
		/// Sin goes to X and Cos to Y, so angle 0 lies on the +Y axis and angles grow toward +X.
		/// For example, radius 1.25 at 45° gives about (0.884, 0.884).
		/// </summary>
		public PointF GetActualPoint()
		{
			PointF retval = new PointF((float)(this.Radius*Math.Sin(this.angle)), (float)(this.Radius*Math.Cos(this.angle)));
			return retval;
		}

		public static PolarPoint GetPolarPoint(PointF p)
		{
			PolarPoint retval;
			double x = p.X;
			double y = p.Y;
			float radius1 = (float)Math.Sqrt(Math.Pow(x, 2)+Math.Pow(y, 2));
			float angle1 = 0;
			// At the origin any angle fits, so 0 is chosen.
			if (radius1 == 0)
			{
				angle1 = 0;
			}
			else
			{
				// Atan2(X, Y), with the arguments swapped from the usual order, is the inverse of
				// GetActualPoint's sin/cos layout.
				angle1 = (float)Math.Atan2(p.X, p.Y);
				// Atan2 returns (−π, π]; wrapping negatives gives [0, 2π). For example, (−1, 0)
				// gives −π/2, which becomes 3π/2, reported as 270°.
				if (angle1 < 0)
				{
					angle1 = (float)(2*Math.PI + angle1);
				}
			}
			retval = new PolarPoint(radius1, angle1*180/Math.PI);
			return (retval);
		}

		public override string ToString()
		{
			string s = "{" + this.Radius.ToString() + "," + this.Angle.ToString() + "}";
			return s;
		}
	}

	//Storage class for width and lenth of room.
	[Serializable]
	public class Dimensions : ISerializable
	{
		private double l;
		private double w;
		private Units roomunits = Units.Feet;

		public double Length
		{
			get
			{
				return this.l;
			}
			set
			{
				this.l = value;
			}
		}

		public double Width
		{
			get
			{
				return this.w;
			}
			set
			{
				this.w = value;
			}
		}

		public Units RoomUnits
		{
			get
			{
				return this.roomunits;
			}
			set
			{
				//Convert if we need to
				if (this.roomunits == Units.Feet && value == Units.Meters)
				{
					this.Width *= 0.3048;
					this.Length *= 0.3048;
				}
				if (this.roomunits == Units.Meters && value == Units.Feet)
				{
					this.Width *= 3.2808;
					this.Length *= 3.2808;
				}
				this.roomunits = value;
			}
		}

		/// <summary>
		/// RoomUnits is set while width and length are still 0, so its conversion multiplies zeros
		/// and has no effect. Setting Width or Length first would convert the passed values.
		/// </summary>
		public Dimensions(double width, double length, Units units)
		{
			this.RoomUnits = units;
			this.Width = width;
			this.Length = length;
		}

		public Dimensions(SerializationInfo info, StreamingContext context)
		{
			// Units must be restored before width and length for the same reason as in the
			// constructor; otherwise the stored values would be scaled on load.
			this.RoomUnits = (Units) info.GetValue("units", typeof(Units));
			this.Width = (double)info.GetValue("width", typeof(double));
			this.Length = (double)info.GetValue("length", typeof(double));
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("width", this.Width);
			info.AddValue("length", this.Length);
			info.AddValue("units", this.RoomUnits);
		}
	}
}
