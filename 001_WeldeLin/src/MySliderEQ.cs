using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Analog.Data;
using Analog;

namespace WeldeLin
{
	[Category("RequiresMouseEvents")]
	public class MySliderEQ : FilterBase, IUIControl
	{
		protected TextBox maxtext; //textbox for setting the maximum y value
		protected TextBox mintext; //textbox for setting the minimum y value
		protected Region maxregion; //region containing the maximum y value textbox
		protected Region minregion; //region containing the minimum y value textbox
		private System.ComponentModel.Container components;
		protected Point hitpoint; //point at which the slider was clicked
		protected Point[] points; //the points of the custom line off which the slider moves
		private double centerfreq=1000; //the x-value of the slider
		private double increment=1; //the amount the slider moves horizontally. Linear by default
		private double minimumfreq=(double)20; //the miminum x-value the slider can have
		private double maximumfreq=(double)20000; //the maximum x-value the slider can have
		private double minimum=(double)0; //the minimum y-value the slider can have
		protected double scale=(double)100; //the range of y-values on the slider
		protected int sheight; //the height of the slider (in pixels)
		private int resolution=100; //the number of y-values you're able to select from within
									//the range of the slider
		private double maximum=(double)100; //the maximum y-value the slider can have
		private double boostval=(double)0; //the actual y-value the slider is pointing to
		private int position; //the position (in integers, not in doubles) of the slider, used for automatic 
							  //value conversion between boostval and position
		private bool freqlock=false; //boolean which determines if the user can type in the frequency textbox 
		private bool canedit=true; //boolean which toggles between making it possible to type in the textboxes or not
		private bool caneditmin=true; //boolean which toggles between making it possible to type in minimum y-value textbox
		private bool caneditmax=true; //boolean which toggles between making it possible to type in maximum y-value textbox
		private bool caneditres=true; //boolean which toggles between making it possible to type in resolution y-value textbox
		private EventHandler yvaluechanged; //event handler for when the slider changes or drags
		private EventHandler xvaluechanged; //event handler for when the slider moves
		private ticks tickstyle=ticks.none; //determines if the ticks are regular, arbitrary or none
		private ticks2 tickstyle2=ticks2.left; //determines whether the ticks appear on the left, right or both
		private bool majorticks=false; //determines if the eq has major ticks or not
		private bool minorticks=false; //determines if the eq has minor ticks or not
		private bool showlabels=false; //determines if the eq shows labels on major ticks
		private double tickinterval=(double)10; //determines the interval for the major ticks
		private int minortickfreq=(int)1; //determines the number of minor ticks in between major ticks
		private ArrayList tickposarray; //for arbitrary tick placement, you use this array
		private ArrayList tickposvalue; //for arbitrary tick placement, you use this array to display labels
		private ArrayList minortickpos; //for arbitrary tick placement, you use this array containg
										//the minor tick positions
		protected ToolTip tooltip1=new ToolTip(); //The tooltip 
		protected LinearGradientBrush slgb; //Linear gradient brush used in the painting of the slider
		protected LinearGradientBrush clgb; //Linear gradient brush used in the painting of the slider
		protected GraphicsPath sides; //Graphics path containing the region of the arrows on the slider
		private Region sideregion; //The region for the arrows on the slider
		protected GraphicsPath arrows; //the arrows on the slider
		protected GraphicsPath center; //the ellipse and rectangle at the center of the slider which the user clicks on to move it
		private Region centerregion; //the region containing the center of the slider
		protected GraphicsPath everything; //all of the path of the slider
		private Region all; //region of the entire slider
		private System.Drawing.Color colorShadowLight = System.Drawing.Color.FromKnownColor(KnownColor.ControlLightLight);
		private System.Drawing.Color colorShadowDark = System.Drawing.Color.FromKnownColor(KnownColor.ControlDarkDark);
		private Brush arrowbrush; //brush for painting the arrows
		public PointF TPos; //Position of the graphics path
		protected PointF[] points1;
		protected PointF[] points2;
		protected float xblock;//using this to determine xpoints for path
		protected float yblock;//using this to determine ypoints for path
		protected Point clickpoint;
		protected bool plusminus;
		protected int range;
		protected Point hrznhitpoint;
		private static System.Windows.Forms.Timer myTimer=new System.Windows.Forms.Timer();
		protected bool exitflag1=false;
		public TextBox textbox1;
		protected NewButton button1;
		public int xdist;
		protected bool centerclicked=false;
		protected bool sidesclicked=false;
		protected bool overcenter=false;
		protected bool oversides=false;
		protected Bitmap b1;
		protected Bitmap b2;
		protected Bitmap b3;
		protected Bitmap b4;
		protected Bitmap BackGround;
		private EventHandler maxchanged; //event handler for when the max y value changes
		private EventHandler minchanged; //event handler for when the min y value changes
		private EventHandler reschanged; //event handler for when the resolution changes
		private Hashtable hash1=new Hashtable(); //hashtable containing user values for file saving and loading
		protected int toppad=20; //the padding between the top of the control and the actual line
		protected int btmpad=26; //the padding between the bottom of the control and the actual line
		protected bool _bSuspendUpdate = false;
		private double maxmax=(double)100; //max limit for the max y-value textbox
		private double minmin=(double)-100; //min limit for the min y-value textbox
		public MySliderEQ()
		{
			InitializeComponent();
			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.SupportsTransparentBackColor ,true);
			textbox1=new TextBox();
			textbox1.Size=new Size(34,18);
			textbox1.BorderStyle=BorderStyle.FixedSingle;
			textbox1.BackColor=SystemColors.Info;
			textbox1.TextAlign=HorizontalAlignment.Center;
			button1=new NewButton();
			button1.BText="setup";
			button1.ButtonColor=Color.CornflowerBlue;
			button1.ButtonDark=Color.LightBlue;
			button1.ButtonLight=Color.White;
			button1.Location=new Point(260,39);
			button1.Name="newButton1";
			button1.ShowArrow=false;
			button1.ShowText=true;
			button1.Size=new Size(35,16);
			button1.TabIndex=3;
			button1.ButtonPressed+=new EventHandler(Setup);
			MouseLeave+=new EventHandler(MouseLeaving);
			Controls.AddRange(new System.Windows.Forms.Control[]{textbox1,button1});
			points=new Point[4];
			SetPoints();
			sides=new GraphicsPath();
			center=new GraphicsPath();
			arrows=new GraphicsPath();
			everything=new GraphicsPath();
			arrowbrush=new SolidBrush(Color.White);
			points1=new PointF[6];
			points2=new PointF[6];
			textbox1.KeyDown+=new KeyEventHandler(EnterTextBox);
			textbox1.LostFocus+=new EventHandler(textbox1_LostFocus);
			SetDefaults();
			mintext=new TextBox();
			mintext.AutoSize=false;
			mintext.BorderStyle=BorderStyle.None;
			mintext.Font=new Font("Microsoft Sans Serif",6.75f);
			mintext.Size=new Size(18,10);
			mintext.BackColor=Color.LightSteelBlue;
			mintext.Location=new Point(20,20);
			mintext.Visible=false;
			minregion=new Region(mintext.Bounds);
			mintext.MouseLeave+=new EventHandler(this.mintext_MouseLeave);
			mintext.LostFocus+=new EventHandler(this.mintext_LostFocus);
			mintext.KeyDown+=new KeyEventHandler(this.mintext_KeyDown);
			this.Controls.Add(mintext);
			maxtext=new TextBox();
			maxtext.AutoSize=false;
			maxtext.BorderStyle=BorderStyle.None;
			maxtext.Font=new Font("Microsoft Sans Serif",6.75f);
			maxtext.Size=new Size(18,10);
			maxtext.BackColor=Color.LightSteelBlue;
			maxtext.Location=new Point(20,60);
			maxtext.Visible=false;
			maxregion=new Region(maxtext.Bounds);
			maxtext.MouseLeave+=new EventHandler(this.maxtext_MouseLeave);
			maxtext.LostFocus+=new EventHandler(this.maxtext_LostFocus);
			maxtext.KeyDown+=new KeyEventHandler(this.maxtext_KeyDown);
			this.Controls.Add(maxtext);

			tooltip1.InitialDelay=0;
			tooltip1.ReshowDelay=0;
			tooltip1.AutomaticDelay=0;
			tooltip1.Active=false;
			
			UpdateParams();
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
			base.Dispose( disposing );
		}


        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MySliderEQ";
            this.Size = new System.Drawing.Size(104, 248);
            this.Resize += new System.EventHandler(this.myslider_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.myslider_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.myslider_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.myslider_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myslider_MouseDown);
        }

		/// <summary>
		/// Frequency of the slider. Values outside MinimumX..MaximumX are clamped. The text box
		/// always shows the stored value, but XValueChanged and the coefficient update fire only
		/// when the value actually changes.
		/// </summary>
		public double XPosition
		{
			get
			{
				return centerfreq;
			}
			set
			{
				if (value<=MinimumX)
				{
					value=MinimumX;
				}
				if (value>=MaximumX)
				{
					value=MaximumX;
				}
				// The previous value is kept so that setting the same frequency again, or a value
				// that clamps to the current one, raises no events.
				double previous=centerfreq;
				centerfreq=value;
				textbox1.Text=centerfreq.ToString();
				if (value!=previous)
				{
					OnXValueChanged();
					Change(this,new EventArgs());
				}
			}
		}

		public double HorizontalIncrement
		{
			get
			{
				return increment;
			}
			set
			{
				increment=value;
			}
		}

		public double MinimumX
		{
			get
			{
				return minimumfreq;
			}
			set
			{
				minimumfreq=value;
			}
		}

		public double MaximumX
		{
			get
			{
				return maximumfreq;
			}
			set
			{
				maximumfreq=value;
			}
		}

		/// <summary>
		/// Sets the frequency silently. It clamps like XPosition but never raises XValueChanged or
		/// recalculates coefficients, so it suits loading a starting value.
		/// </summary>
		public double InitialXValue
		{
			get
			{
				return centerfreq;
			}
			set
			{
				if (value<minimumfreq)
				{
					centerfreq=minimumfreq;
				}
				else if (value>maximumfreq)
				{
					centerfreq=maximumfreq;
				}
				else
				{
					centerfreq=value;
				}
				textbox1.Text=centerfreq.ToString();
			}
		}

		public int Resolution
		{
			get
			{
				return resolution;
			}
			set
			{
				if (value!=resolution)
				{
					resolution=value;
					Invalidate();
					OnResolutionChanged();
				}
			}
		}

		/// <summary>
		/// Turns a step size into a count of steps across the current range. For example, a range
		/// of 0..100 with step 0.5 gives 200 steps. The result is never below 2.
		/// </summary>
		public void SetResolution(double resolutionStep)
		{
			Resolution=Math.Max(2,(int)Math.Round((maximum-minimum)/resolutionStep,0));
		}

		public double MinimumY
		{
			get
			{
				return minimum;
			}
			set
			{
				if (value!=minimum)
				{
					// The step is taken from the range as it stands, and the resolution rebuilt from
					// it once the new limit is stored, so the step size is kept.
					double step=(maximum-minimum)/resolution;
					// Scale must always equal maximum minus minimum. The tick spacing and the
					// value/position conversions divide by it.
					minimum=value;
					scale=maximum-minimum;
					SetResolution(step);
					Rescale();
					Invalidate();
					OnMinChanged();
				}
			}
		}

		public double MaximumY
		{
			get
			{
				return maximum;
			}
			set
			{
				if (value!=maximum)
				{
					// The step is taken from the range as it stands, and the resolution rebuilt from
					// it once the new limit is stored, so the step size is kept.
					double step=(maximum-minimum)/resolution;
					maximum=value;
					scale=maximum-minimum;
					SetResolution(step);
					Rescale();
					Invalidate();
					OnMaxChanged();
				}
			}
		}

		/// <summary>
		/// The gain shown by the slider. While updates are suspended the raw value is stored
		/// unclamped and the thumb does not move. SuspendUpdate(false) reapplies it later.
		/// </summary>
		public double Value
		{
			get
			{
				return boostval;
			}
			set
			{
				boostval=value;
				if (_bSuspendUpdate==false)
				{
					if (value<MinimumY)
					{
						value=MinimumY;
					}
					if (value>MaximumY)
					{
						value=MaximumY;
					}
					boostval=value;
					// Converts the gain to a whole step and truncates it. For example, min 0, max
					// 100, resolution 100 and gain 37.6 give step 37. If the step changes,
					// YPosition then snaps the gain to 37.0.
					YPosition=(int)((boostval-MinimumY)/scale*resolution);
				}
			}
		}

		/// <summary>
		/// Integer step of the thumb, from 0 at the bottom to resolution at the top. Setting it
		/// moves the thumb. The gain is recomputed, and events fire, only when the step changes.
		/// </summary>
		public int YPosition
		{
			get
			{
				return position;
			}
			set
			{
				if (value<0)
				{
					value=0;
				}
				if (value>resolution)
				{
					value=resolution;
				}
				int previous=position;
				position=value;
				// This is the travel in pixels: line bottom minus thumb height (16) minus top
				// padding, plus 1. With height 248 the line bottom is 222, so the travel is 187.
				sheight=this.Size.Height-(this.Size.Height-points[2].Y)-16-toppad+1;
				double pixelstep=(double)sheight/(double)resolution;
				// Decimal rounding is used here, so a half pixel rounds to even. With 187 pixels
				// of travel and resolution 100, step 50 gives 93.5, which rounds to 94.
				decimal offset=(decimal)pixelstep*(decimal)position;
				int pixels=(int)Math.Round(offset,0);
				// The thumb's top y is counted down from the bottom of the travel. With the
				// numbers above, step 0 puts it at 207, step 100 at 20, and step 50 at 113.
				MoveButtons(new PointF(this.Size.Width/2-18,sheight+toppad-pixels));
				if (value!=previous)
				{
					// The gain is derived back from the step. This keeps Value on the grid of
					// resolution steps after any drag.
					boostval=(MaximumY-MinimumY)/resolution*position+MinimumY;
					OnYValueChanged();
					Change(this,new EventArgs());
				}
			}
		}

		public bool FreqLock
		{
			get
			{
				return freqlock;
			}
			set
			{
				freqlock=value;
			}
		}

		public bool CanEdit
		{
			get
			{
				return canedit;
			}
			set
			{
				canedit=value;
			}
		}

		public bool CanEditMin
		{
			get
			{
				return caneditmin;
			}
			set
			{
				caneditmin=value;
			}
		}

		public bool CanEditMax
		{
			get
			{
				return caneditmax;
			}
			set
			{
				caneditmax=value;
			}
		}

		public bool CanEditRes
		{
			get
			{
				return caneditres;
			}
			set
			{
				caneditres=value;
			}
		}

		public event EventHandler YValueChanged
		{
			add
				{
					yvaluechanged+=value;
				}
			remove
				{
					yvaluechanged-=value;
				}
		} //event for when the y value changes
		protected virtual void OnYValueChanged()
		{
			EventArgs e = new EventArgs();
			// No listener is called while updates are suspended. SuspendUpdate(false) raises the
			// event once resuming.
			if (yvaluechanged != null && _bSuspendUpdate == false) //make sure someone is listening
			{
				yvaluechanged (this, e);
			}
		}

		public event EventHandler XValueChanged
		{
			add
				{
					xvaluechanged+=value;
				}
			remove
				{
					xvaluechanged-=value;
				}
		} //event for when the x value changes
		protected virtual void OnXValueChanged()
		{
			EventArgs e = new EventArgs();
			// No listener is called while updates are suspended. SuspendUpdate(false) raises the
			// event once resuming.
			if (xvaluechanged != null && _bSuspendUpdate == false) //make sure someone is listening
			{
				xvaluechanged (this, e);
			}
		}

		public ticks TickStyle1
		{
			get
			{
				return tickstyle;
			}
			set
			{
				tickstyle=value;
				Invalidate();
			}
		}

		public ticks2 TickStyle2
		{
			get
			{
				return tickstyle2;
			}
			set
			{
				tickstyle2=value;
				Invalidate();
			}
		}

		public bool MajorTicks
		{
			get
			{
				return majorticks;
			}
			set
			{
				majorticks=value;
				Invalidate();
			}
		}

		public bool MinorTicks
		{
			get
			{
				return minorticks;
			}
			set
			{
				minorticks=value;
				Invalidate();
			}
		}

		public bool ShowLabels
		{
			get
			{
				return showlabels;
			}
			set
			{
				showlabels=value;
				Invalidate();
			}
		}

		public double MajorTickFrequency
		{
			get
			{
				return tickinterval;
			}
			set
			{
				tickinterval=value;
				Invalidate();
			}
		}

		public int MinorTickDivisions
		{
			get
			{
				return minortickfreq;
			}
			set
			{
				minortickfreq=value;
				Invalidate();
			}
		}

		public ArrayList MajorTickPositions
		{
			get
			{
				return tickposarray;
			}
			set
			{
				tickposarray=value;
			}
		}

		public ArrayList MajorTickValues
		{
			get
			{
				return tickposvalue;
			}
			set
			{
				tickposvalue=value;
			}
		}

		public ArrayList MinorTickPositions
		{
			get
			{
				return minortickpos;
			}
			set
			{
				minortickpos=value;
			}
		}

		public Region SideRegion
		{
			get
			{
				return sideregion;
			}
			set
			{
				sideregion=value;
			}
		}

		public Region CenterRegion
		{
			get
			{
				return centerregion;
			}
			set
			{
				centerregion=value;
			}
		}

		public Region All
		{
			get
			{
				return all;
			}
			set
			{
				all=value;
			}
		}

		public Brush ArrowBrush
		{
			get
			{
				return arrowbrush;
			}
			set
			{
				arrowbrush=value;
			}
		}

		public Hashtable ControlValueTable
		{
			get
			{
				return hash1;
			}
			set
			{
				hash1=value;
			}
		}

		protected virtual void myslider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button==MouseButtons.Left)
			{
				// The click offset inside the thumb is kept so the thumb does not jump to the
				// cursor while it is dragged.
				hitpoint=new Point(e.X-(int)TPos.X,e.Y-(int)TPos.Y); //sets the point where the mouse clicked on the slider
				if (CenterRegion.IsVisible(e.X,e.Y)==true) //if statement to check if the mouse clicked on the center of the slider
				{
					centerclicked=true;
					Invalidate();
					this.Focus();
				}
				else if (SideRegion.IsVisible(e.X,e.Y)==true) //same as above except for the arrows
				{
					// With the frequency locked, clicking the arrows starts a vertical drag
					// instead of a sweep.
					if (FreqLock)
					{
						centerclicked=true;
						Invalidate();
					}
					else
					{
						sidesclicked=true;
						Invalidate();
						// Starts the timed frequency sweep. It keeps running until the mouse
						// button is released.
						horizontal_MouseDown(sender,e);
					}
					this.Focus();
				}
				else if (minregion.IsVisible(e.X,e.Y)==true) //same as above except for the minimum y value textbox
				{
					// The inline limit box opens only if both the general and the minimum edit
					// switches allow it.
					if (CanEditMin && CanEdit)
					{
						mintext.Text=minimum.ToString();
						mintext.Visible=true;
						mintext.Focus();
					}
				}
				else if (maxregion.IsVisible(e.X,e.Y)==true) //same as above except for the maximum y value textbox
				{
					if (CanEditMax && CanEdit)
					{
						maxtext.Text=maximum.ToString();
						maxtext.Visible=true;
						maxtext.Focus();
					}
				}
				else
				{
					this.Focus();
				}
			}
			if (e.Button==MouseButtons.Right)
			{
				// A right click opens the settings window for this slider, as the setup button does.
				Setup(this,EventArgs.Empty);
			}
		}

		protected virtual void myslider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Releasing the mouse ends any drag or sweep and clears the hover highlights.
			centerclicked=false;
			sidesclicked=false;
			overcenter=false;
			oversides=false;
			Invalidate();
			horizontal_MouseUp(sender,e);
		}

		protected virtual void myslider_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (centerclicked==true)
			{
				// The thumb is placed at the cursor minus the original click offset, so it follows
				// the grip point.
				TPos=new PointF(Size.Width/2-18,e.Y-hitpoint.Y);
				int yp=0;
				yp=e.Y-hitpoint.Y;
				int ytoy=0;
				// Above the top padding the thumb snaps to the highest step. Below the lowest
				// thumb position it snaps to step 0.
				if (yp<toppad)
				{
					ytoy=resolution;
				}
				else if (yp>this.Size.Height-(this.Size.Height-points[2].Y)-16)
				{
					ytoy=0;
				}
				else
				{
					yp=yp-toppad;
					// Maps the pixel offset to a step, with the top at resolution. For example, a
					// raw y of 113 gives an offset of 93. Then (1 - 93/187) * 100 = 50.3, which
					// rounds to step 50.
					decimal temp=(((decimal)1.0-((decimal)yp)/sheight)*resolution);
					ytoy=(int)Math.Round(temp,0);
				}
				YPosition=ytoy;
				tooltip1.SetToolTip(this,Math.Round((decimal)Value,2).ToString());
				// The limit boxes are hidden during a drag unless one of them is being typed into.
				if (mintext.Focused==false)
				{
					mintext.Visible=false;
				}
				if (maxtext.Focused==false)
				{
					maxtext.Visible=false;
				}
				return;
			}
			if (sidesclicked==true)
			{
				horizontal_MouseMove(sender,e);
				return;
			}
			if (CenterRegion.IsVisible(e.X,e.Y)==true)
			{
				overcenter=true;
				Cursor=Cursors.SizeNS;
				tooltip1.SetToolTip(this,Math.Round((decimal)Value,2).ToString());
				Invalidate();
				return;
			}
			else if (SideRegion.IsVisible(e.X,e.Y)==true)
			{
				oversides=true;
				Cursor=Cursors.SizeWE;
				Invalidate();
				return;
			}
			else if (minregion.IsVisible(e.X,e.Y)==true)
			{
				// Over a limit box the hover state is left alone, so the cursor and highlight do
				// not flicker.
				return;
			}
			else if (maxregion.IsVisible(e.X,e.Y)==true)
			{
				return;
			}
			else
			{
				oversides=false;
				overcenter=false;
				Cursor=Cursors.Default;
				Invalidate();
				tooltip1.RemoveAll();
			}
		}

		protected virtual void MoveButtons(PointF p)
		{
			// Only the hit regions are moved here. The thumb image is drawn from TPos at paint
			// time.
			centerregion=new Region(new RectangleF(16*xblock+p.X,0*yblock+p.Y,20*xblock,20*yblock));
			sides.Reset();
			sides.AddEllipse(30*xblock+p.X,2*yblock+p.Y,16*xblock,16*yblock);
			sides.AddEllipse(6*xblock+p.X,2*yblock+p.Y,16*xblock,16*yblock);
			sideregion=new Region(sides);
			// Arrow hits exclude the center area, so a click on the overlap counts as a vertical
			// drag.
			sideregion.Exclude(centerregion);
			TPos=p;
			Invalidate();
			
		}

		protected virtual void SetPoints()
		{
			points[0]=new Point();
			points[1]=new Point();
			points[2]=new Point();
			points[3]=new Point();
			// The line is 2 pixels wide, centered horizontally. It runs from the top padding (20)
			// to the height minus the bottom padding (26).
			points[0].X=Size.Width/2-1;
			points[0].Y=toppad;
			points[1].X=Size.Width/2+1;
			points[1].Y=toppad;
			points[2].X=Size.Width/2+1;
			points[2].Y=this.Size.Height-btmpad;
			points[3].X=Size.Width/2-1;
			points[3].Y=this.Size.Height-btmpad;
		}

		/// <summary>
		/// Rounded rectangle path, the same as the grid's button draws.
		/// </summary>
		protected GraphicsPath GetRoundRect(RectangleF rect, float radius)
		{
			return CustomGrid.ButtonField.GetRoundRect(rect, radius);
		}

		protected virtual void PaintLine(Graphics g)
		{
			LinearGradientBrush myslgb=new LinearGradientBrush(new Rectangle(points[0].X,points[0].Y,10,this.Size.Height-btmpad+1),Color.Red,Color.Yellow,90f);
			g.FillPolygon(myslgb,points);
			SetShadow(points,g);
			myslgb.Dispose();
		}

		protected virtual void SetShadow(Point[] points, Graphics g)
		{
			Pen ShadowLight = new Pen(this.colorShadowLight);
			Pen ShadowDark = new Pen(this.colorShadowDark);
			g.DrawLine(ShadowDark,points[3],points[0]);
			g.DrawLine(ShadowDark,points[0],points[1]);
			g.DrawLine(ShadowLight,new Point(points[1].X,points[1].Y),new Point(points[2].X,points[2].Y));
			g.DrawLine(ShadowLight,new Point(points[2].X,points[2].Y),new Point(points[3].X,points[3].Y));
			ShadowLight.Dispose();
			ShadowDark.Dispose();
		}

		protected virtual void myslider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The background holds the prerendered line. It is rebuilt only in UpdateParams, so
			// ticks and the thumb are drawn over it on every paint.
			e.Graphics.DrawImage(BackGround,0,0);
			PaintTicks(e.Graphics);
			// Bitmaps: b1 is normal, b2 is hover over center, b3 is hover over arrows, and b4 has
			// highlighted arrows. A pressed state is drawn after the hover image so it wins.
			if (overcenter==true)
			{
				e.Graphics.DrawImage(b2,TPos.X,TPos.Y);
			}
			else if (oversides==true)
			{
				e.Graphics.DrawImage(b3,TPos.X,TPos.Y);
			}
			else 
			{
				e.Graphics.DrawImage(b1,TPos.X,TPos.Y);
			}
			if (centerclicked==true)
			{
				e.Graphics.DrawImage(b1,TPos.X,TPos.Y);
			}
			if (sidesclicked==true)
			{
				e.Graphics.DrawImage(b4,TPos.X,TPos.Y);
			}
		}

		protected virtual void PaintTicks(Graphics g)
		{
			g.SmoothingMode=SmoothingMode.AntiAlias;
			double p=0;
			// This is pixels per unit of gain. With the line from 20 to 222 it is (202 - 16) / 100
			// = 1.86 for a 0..100 scale.
			p=((points[2].Y-points[0].Y-16)/scale);
			// Tick travel is the line length minus 8. The tick for value i sits at 20 + 194 - 1.86
			// * i, so 0 is at y 214 and 100 is at y 28.
			int tickheight=points[2].Y-points[0].Y-8;
			if (tickstyle==ticks.linear && majorticks==true)
			{
				for (double i=0;i<=scale;i=i+tickinterval)
				{
					int p1=0;
					int ip1=0;
					int ip2=0;
					StringFormat fstring=new StringFormat();
					if (tickstyle2==ticks2.left)
					{
						p1=4;
						ip1=10;
						ip2=this.Size.Width;
						fstring.Alignment=StringAlignment.Far;
					}
					if (tickstyle2==ticks2.right)
					{
						p1=40;
						ip1=46;
						ip2=2;
						fstring.Alignment=StringAlignment.Near;
					} 
					// The loop runs in offsets from MinimumY, so labels add the minimum back. With
					// min -20 and interval 10, the labels are -20, -10 and so on.
					double iscale=i+this.MinimumY;
					int tickheight2=(int)(toppad+tickheight-p*i);
					int tickheight3=(int)(toppad+tickheight-p*i);
                    int tickheight4 = (int)(toppad + tickheight - p * i - this.Font.SizeInPoints / 2);
					if (showlabels==true)
					{
						g.DrawString(iscale.ToString(),this.Font,Brushes.Gray,ip2,tickheight4-3,fstring);
					}
					g.DrawLine(Pens.Gray,ip1,tickheight3,p1,tickheight2);
					if (minorticks==true)
					{
						if (i!=scale)
						{
							double step=0;
							// This is the pixel gap between minor ticks. With interval 10, 1.86
							// pixels per unit and 4 divisions, each gap is 4.65 pixels, giving 3
							// ticks between majors.
							step=((tickinterval*p)/minortickfreq);
							for (double j=1;j<minortickfreq;j++)
							{
								int p3=0;
								int tickheight4a=(int)(toppad+tickheight-p*i-j*step);
								int p4=0;
								int tickheight5=(int)(toppad+tickheight-p*i-j*step);
								if (tickstyle2==ticks2.left)
								{
									p3=7;
									p4=10;
								}
								if (tickstyle2==ticks2.right)
								{
									p3=40;
									p4=43;
								} 
								g.DrawLine(Pens.Gray,p3,tickheight5,p4,tickheight4a);
							} //drawing the minor ticks of between every two major ticks
						} //drawing only if this isn't the last major tick (else, a minor tick will be drawn on top of a major tick)
					} //drawing only if minor ticks are enabled
				} //looping through and creating major ticks (and minor ticks in between them)
			} //drawing regular ticks if this style of ticks is selected
			if (tickstyle==ticks.arbitrary)
			{
				double tickposcalc=0;
				for (int i=0;i<tickposarray.Count;i++)
				{
					// Arbitrary positions are fractions of the tick travel measured from the top,
					// without the top padding added. MajorTickValues must have at least as many
					// entries as MajorTickPositions.
					tickposcalc=((double)tickposarray[i])*tickheight;
					int p1=4;
					int ip1=10;
					int ip2=(int)tickposcalc;
					int ip3=(int)tickposcalc;
					int ip4=0;
					int tickposheight=(int)(tickposcalc-this.Font.SizeInPoints/2);
					StringFormat fstring=new StringFormat();
					if (tickstyle2==ticks2.left)
					{
						p1=4;
						ip1=10;
						ip4=this.Size.Width;
						fstring.Alignment=StringAlignment.Far;
					}
					if (tickstyle2==ticks2.right)
					{
						p1=40;
						ip1=46;
						ip4=2;
						fstring.Alignment=StringAlignment.Near;
					} 
					if (showlabels==true)
					{
						g.DrawString(((double)tickposvalue[i]).ToString(),this.Font,Brushes.Gray,ip4,tickposheight-3,fstring);
					}
					g.DrawLine(Pens.Gray,ip1,ip3,p1,ip2);
				}
				for (int i=0;i<minortickpos.Count;i++)
				{
					tickposcalc=((double)minortickpos[i])*tickheight;
					int p1=4;
					int ip1=10;
					int ip2=(int)tickposcalc;
					int ip3=(int)tickposcalc;
					if (tickstyle2==ticks2.left)
					{
						p1=7;
						ip1=10;
					}
					if (tickstyle2==ticks2.right)
					{
						p1=40;
						ip1=43;
					} 
					g.DrawLine(Pens.Gray,ip1,ip3,p1,ip2);
				}
			}
		}

		protected virtual void UpdateParams()
		{
			// The control's width is fixed at 52. All the thumb geometry assumes it, and the
			// thumb's left edge is 52 / 2 - 18 = 8.
			if (this.Size.Width>52|this.Size.Width<52)
			{
				this.Size=new Size(52,this.Size.Height);
			}
			// The thumb starts at the bottom of its travel: height - 17 - 26 gives 205 for a
			// height of 248.
			TPos=new PointF(this.Size.Width/2-18,this.Size.Height-17-btmpad);
			SetPoints();
			// The travel follows the points just set, so it matches the current padding.
			sheight=this.Size.Height-(this.Size.Height-points[2].Y)-16-toppad+1;
			range=this.Size.Height-46;
			textbox1.Location=new Point((this.Size.Width/2)-textbox1.Width/2,this.Size.Height-22);
			button1.Location=new Point((this.Size.Width/2)-textbox1.Width/2,3);
			b1=new Bitmap(36,17);
			b2=new Bitmap(36,17);
			b3=new Bitmap(36,17);
			b4=new Bitmap(36,17);
			BackGround=new Bitmap(Size.Width,this.Size.Height);
			// These scale the thumb's 52-by-20 design units into the 36-by-16 bitmap. For example,
			// 52 * 0.6923 = 36 and 20 * 0.8 = 16.
			xblock=(float)0.6923076923;
			yblock=(float)0.8;
			center.Reset();
			center.AddEllipse(16*xblock+TPos.X,0*yblock+TPos.Y,10*xblock,10*yblock);
			center.AddEllipse(16*xblock+TPos.X,10*yblock+TPos.Y,10*xblock,10*yblock);
			center.AddEllipse(26*xblock+TPos.X,0*yblock+TPos.Y,10*xblock,10*yblock);
			center.AddEllipse(26*xblock+TPos.X,10*yblock+TPos.Y,10*xblock,10*yblock);
			centerregion=new Region(center); //creating the center ellipse and rectangle
			centerregion.Union(new RectangleF(16*xblock+TPos.X,5*yblock+TPos.Y,10*xblock,10*yblock)); //creating the middle rectangle
			centerregion.Union(new RectangleF(26*xblock+TPos.X,5*yblock+TPos.Y,10*xblock,10*yblock)); //creating the middle rectangle
			centerregion.Union(new RectangleF(21*xblock+TPos.X,0*yblock+TPos.Y,10*xblock,20*yblock)); //creating the middle rectangle
			sides.Reset();
			sides.AddEllipse(30*xblock+TPos.X,2*yblock+TPos.Y,16*xblock,16*yblock);
			sides.AddEllipse(6*xblock+TPos.X,2*yblock+TPos.Y,16*xblock,16*yblock); //creating the right and left ellipses on the sides of the slider
			sideregion=new Region(sides);
			// The whole-thumb region is taken before the arrow region loses its overlap with the
			// center, so it covers both complete.
			All=centerregion.Clone();
			All.Union(sideregion);
			sideregion.Exclude(centerregion);
			points1[0]=new PointF(36*xblock,6*yblock);
			points1[1]=new PointF(38*xblock,4*yblock);
			points1[2]=new PointF(44*xblock,10*yblock);
			points1[3]=new PointF(38*xblock,16*yblock);
			points1[4]=new PointF(36*xblock,14*yblock);
			points1[5]=new PointF(40*xblock,10*yblock);//creating the right arrow
			points2[0]=new PointF(16*xblock,6*yblock);
			points2[1]=new PointF(14*xblock,4*yblock);
			points2[2]=new PointF(8*xblock,10*yblock);
			points2[3]=new PointF(14*xblock,16*yblock);
			points2[4]=new PointF(16*xblock,14*yblock);
			points2[5]=new PointF(12*xblock,10*yblock); //creating the left arrow
			arrows.Reset();
			arrows.AddPolygon(points1);
			arrows.AddPolygon(points2);
			// The arguments are: arrow fill from light to dark, center fill from light to dark,
			// and arrow color. Only b4 uses a different arrow color.
			MakeBitmap(b1,Color.CornflowerBlue,Color.Black,Color.CornflowerBlue,Color.Black,Color.White);
			MakeBitmap(b2,Color.CornflowerBlue,Color.Black,Color.SkyBlue,Color.Black,Color.White);
			MakeBitmap(b3,Color.SkyBlue,Color.Black,Color.CornflowerBlue,Color.Black,Color.White);
			MakeBitmap(b4,Color.CornflowerBlue,Color.Black,Color.CornflowerBlue,Color.Black,Color.Lime);
			Graphics g;
			g=Graphics.FromImage(BackGround);
			g.SmoothingMode=SmoothingMode.AntiAlias;
			PaintLine(g);
			int tickheight=points[2].Y-points[0].Y-8;
			// The limit boxes are placed only for left-side ticks. The min box sits at the level
			// of the lowest tick and the max box just below the top padding.
			if (tickstyle2==ticks2.left)
			{
				mintext.Location=new Point(this.Width-mintext.Width-2,(int)(toppad+tickheight-this.Font.SizeInPoints/2));
				mintext.TextAlign=HorizontalAlignment.Right;
				mintext.Text=this.MinimumY.ToString();
				// The hit regions are rebuilt from the new box bounds. Mouse handling tests these
				// regions rather than the boxes themselves.
				minregion=new Region(mintext.Bounds);
				maxtext.Location=new Point(this.Width-mintext.Width-2,toppad+3);
				maxtext.TextAlign=HorizontalAlignment.Right;
				maxtext.Text=this.MaximumY.ToString();
				maxregion=new Region(maxtext.Bounds);
			}
		}

		protected virtual void myslider_Resize(object sender, System.EventArgs e)
		{
			UpdateParams();
			// UpdateParams leaves the thumb at the bottom; it goes back to the current step.
			YPosition=position;
			Invalidate();
		}

		protected virtual void horizontal_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// This is the signed distance of the cursor from the thumb's center, right being
			// positive. The timer reads it to choose a sweep speed.
			xdist=-(hrznhitpoint.X-e.X);
		}

		protected virtual void horizontal_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Horizontal distance is measured from the thumb center (TPos.X + 18).
			hrznhitpoint=new Point((int)(TPos.X+18),e.Y);
			// The first step direction depends on which half of the control was clicked.
			if (e.X>(this.Size.Width/2))
			{
				xdist=1;
			}
			else
			{
				xdist=-1;
			}
			//setting the slider to scroll
			myTimer.Tick+=new EventHandler(TimerEventProcessor1);
			myTimer.Interval=24;
			myTimer.Start();
			while (exitflag1==false)
			{
				Application.DoEvents();
			}
		}

		protected virtual void horizontal_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//setting the slider to stop scrolling
			myTimer.Stop();
			myTimer.Tick-=new EventHandler(TimerEventProcessor1);
			myTimer.Dispose();
			exitflag1=true;
		}

		protected virtual void TimerEventProcessor1(Object myObject,EventArgs myEventArgs) //process for mouse hold position update
		{
			// Speed depends on distance: 20 to 40 pixels moves 1 increment per tick, then 5, 10,
			// 20, 50, 100 and 200 at wider bands. Distances of 20 or less do not move.
			int xd=Math.Abs(xdist);
			if (xdist>0 && xd!=0)
			{
				if (xd>20 && xd<40)
				{
					XPosition=(double)(XPosition+(double)1.0*increment);
				}
				else if (xd>40 && xd<60)
				{
					XPosition=(double)(XPosition+(double)5.0*increment);
				}
				else if (xd>60 && xd<80)
				{
					XPosition=(double)(XPosition+(double)10.0*increment);
				}
				else if (xd>80 && xd<100)
				{
					XPosition=(double)(XPosition+(double)20.0*increment);
				}
				else if (xd>100&&xd<120)
				{
					XPosition=(double)(XPosition+(double)50.0*increment);
				}
				else if (xd>120&&xd<150)
				{
					XPosition=(double)(XPosition+(double)100.0*increment);
				}
				else if (xd>150&&xd<200)
				{
					XPosition=(double)(XPosition+(double)200.0*increment);
				}
				else if (xd>200)
				{
					// Beyond 200 pixels the frequency grows by 8% per tick and is truncated to an
					// integer. For example, 1000 becomes 1080. The decreasing branch divides by
					// 1.08 instead.
					XPosition=(int)(XPosition*(double)(1.08));
				}
			} //adding to the position
			if (xdist<0 && xd!=0)
			{
				if (xd>20 && xd<40)
				{
					XPosition=(double)(XPosition-(double)1.0*increment);
				}
				else if (xd>40 && xd<60)
				{
					XPosition=(double)(XPosition-(double)5.0*increment);
				}
				else if (xd>60 && xd<80)
				{
					XPosition=(double)(XPosition-(double)10.0*increment);
				}
				else if (xd>80 && xd<100)
				{
					XPosition=(double)(XPosition-(double)20.0*increment);
				}
				else if (xd>100&&xd<120)
				{
					XPosition=(double)(XPosition-(double)50.0*increment);
				}
				else if (xd>120&&xd<150)
				{
					XPosition=(double)(XPosition-(double)100.0*increment);
				}
				else if (xd>150&&xd<200)
				{
					XPosition=(double)(XPosition-(double)200.0*increment);
				}
				else if (xd>200)
				{
					XPosition=(int)(XPosition/(double)(1.08));
				}
			} //decreasing the position
			// The XPosition setter already clamps these values.
			if (XPosition<minimumfreq)
			{
				XPosition=minimumfreq;
			}
			if (XPosition>maximumfreq)
			{
				XPosition=maximumfreq;
			}
			textbox1.Text=XPosition.ToString();
		}

		protected virtual void MakeBitmap(Bitmap bmp,Color scolor1,Color scolor2,Color ccolor1,Color ccolor2,Color arrowcolor)
		{
			Graphics g=Graphics.FromImage(bmp);
			// Both brushes are 36 by 16 at 45 degrees, matching the bitmap size.
			slgb=new LinearGradientBrush(new Rectangle(0,0,36,16),scolor1,scolor2,45f);
			clgb=new LinearGradientBrush(new Rectangle(0,0,36,16),ccolor1,ccolor2,45f);
			g.SmoothingMode=SmoothingMode.AntiAlias;
			g.FillEllipse(slgb,30*xblock,2*yblock,16*xblock,16*yblock);
			g.FillEllipse(slgb,6*xblock,2*yblock,16*xblock,16*yblock);
			g.FillEllipse(clgb,16*xblock,0*yblock,10*xblock,10*yblock);
			g.FillEllipse(clgb,16*xblock,10*yblock,10*xblock,10*yblock);
			g.FillEllipse(clgb,26*xblock,0*yblock,10*xblock,10*yblock);
			g.FillEllipse(clgb,26*xblock,10*yblock,10*xblock,10*yblock);
			g.FillRectangle(clgb,new RectangleF(16*xblock,5*yblock,20*xblock,10*yblock));
			g.FillRectangle(clgb,new RectangleF(21*xblock,0*yblock,10*xblock,20*yblock));
			// The arrow path uses untranslated bitmap coordinates, so it is filled here rather
			// than in the control's own coordinates.
			g.FillPath(new SolidBrush(arrowcolor),arrows);
		}
		
		protected virtual void EnterTextBox(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (freqlock==false)
			{
				if (e.KeyData==Keys.Return)
					try
					{
						// Text that does not parse puts the current frequency back into the box.
						XPosition=Convert.ToDouble(textbox1.Text);
					}
					catch
					{
						textbox1.Text=XPosition.ToString();
					}
			}
		}

		/// <summary>
		/// Opens the settings window for this slider at the cursor position.
		/// </summary>
		protected virtual void Setup(object sender, System.EventArgs e)
		{
			SliderSettings mys=new SliderSettings(this);
			mys.DesktopLocation=new Point(Cursor.Position.X,Cursor.Position.Y);
			mys.Show();
		}

		/// <summary>
		/// Every change of frequency or gain comes through here. Coefficients are recalculated
		/// first, then the coefficient event fires.
		/// </summary>
		protected virtual void Change(object sender, EventArgs e)
		{
			CalculateCoef();
			OnCoefficientChanged(); //fire Coefficient Changed event
		}

		/// <summary>
		/// Has no effect in this class. Subclasses override it with their filter math.
		/// </summary>
		protected virtual void CalculateCoef()
		{
			return;
		}

		protected virtual void SliderMoveX(object sender, EventArgs e)
		{
		}

		protected virtual void SliderMoveY(object sender, EventArgs e)
		{
		}

		protected virtual void SetDefaults()
		{
		}

		protected virtual void PeakOrShelf(object sender, EventArgs e)
		{
			SetDefaults();
		}

		protected virtual void Lock(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Leaving the control ends a vertical drag, so the thumb stops following the mouse.
		/// </summary>
		protected virtual void MouseLeaving(object sender, EventArgs e)
		{
			centerclicked=false;
			Invalidate();
		}

		private void mintext_MouseLeave(object sender, EventArgs e)
		{
			if (mintext.Focused==false)
			{
				mintext.Visible=false;
			}
		}

		private void maxtext_MouseLeave(object sender, EventArgs e)
		{
			if (maxtext.Focused==false)
			{
				maxtext.Visible=false;
			}
		}

		private void mintext_LostFocus(object sender, EventArgs e)
		{
			double hp=0;
			try
			{
				// The gain is kept because changing a limit resets the range. Reassigning it
				// clamps it into the new range. For example, a gain of 80 with max lowered to 50
				// becomes 50.
				hp=Value; //saving hitpoint value since the minimum and maximum values can change the hitpoint value
				double h=Convert.ToDouble(mintext.Text);
				// Values below MinMin are clamped to it. Values at or above the current maximum
				// are rejected and the old minimum is shown again.
				if (h>=minmin) //big if statement determines if the min value isn't at the minimum limit
				{
					if (h<this.MaximumY)
					{
						MinimumY=h;
					}
					else
					{
						mintext.Text=MinimumY.ToString();
					}
				}
				else
				{
					MinimumY=minmin;
					mintext.Text=MinimumY.ToString();
				}
				Value=hp; //resetting hitpoint
				Rescale();
				Invalidate();
			}
			catch
			{
				mintext.Text=MinimumY.ToString();
			}
			mintext.Visible=false;
		}

		private void maxtext_LostFocus(object sender, EventArgs e)
		{
			double hp=0;
			try
			{
				// The gain is kept because changing a limit resets the range. Reassigning it
				// clamps it into the new range.
				hp=Value; //saving hitpoint value since the minimum and maximum values can change the hitpoint value
				double j=Convert.ToDouble(maxtext.Text);
				// Values above MaxMax are clamped to it. Values at or below the current minimum
				// are rejected and the old maximum is shown again.
				if (j<=maxmax) //big if statement determines if the max value isn't at the maximum limit
				{
					if (j>this.MinimumY)
					{
						MaximumY=j;
					}
					else
					{
						maxtext.Text=MaximumY.ToString();
					}
				}
				else
				{
					MaximumY=maxmax;
					maxtext.Text=MaximumY.ToString();
				}
				Value=hp; //resetting hitpoint
				Rescale();
				Invalidate();
			}
			catch
			{
				maxtext.Text=MaximumY.ToString();
			}
			maxtext.Visible=false;
		}

		public double MaxMax
		{
			get
			{
				return maxmax;
			}
			set
			{
				maxmax=value;
			}
		}

		public double MinMin
		{
			get
			{
				return minmin;
			}
			set
			{
				minmin=value;
			}
		}

		private void mintext_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData==Keys.Return) //pressing <Enter> invokes the same code as when you click out of the textbox
			{
				double hp=0;
				try
				{
					// The gain is kept because changing a limit resets the range. Reassigning it
					// clamps it into the new range.
					hp=Value; //saving hitpoint value since the minimum and maximum values can change the hitpoint value
					double h=Convert.ToDouble(mintext.Text);
					// The same limits as on losing focus apply, but the box stays visible after
					// Enter.
					if (h>=minmin) //big if statement determines if the min value isn't at the minimum limit
					{
						if (h<this.MaximumY)
						{
							MinimumY=h;
						}
						else
						{
							mintext.Text=MinimumY.ToString();
						}
					}
					else
					{
						MinimumY=minmin;
						mintext.Text=MinimumY.ToString();
					}
					Value=hp; //resetting hitpoint
					Rescale();
					Invalidate();
				}
				catch
				{
					mintext.Text=MinimumY.ToString();
				}
			}
		}

		private void maxtext_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData==Keys.Return) //pressing <Enter> invokes the same code as when you click out of the textbox
			{
				double hp=0;
				try
				{
					// The gain is kept because changing a limit resets the range. Reassigning it
					// clamps it into the new range.
					hp=Value; //saving hitpoint value since the minimum and maximum values can change the hitpoint value
					double j=Convert.ToDouble(maxtext.Text);
					// The same limits as on losing focus apply, but the box stays visible after
					// Enter.
					if (j<=maxmax) //big if statement determines if the max value isn't at the maximum limit
					{
						if (j>this.MinimumY)
						{
							MaximumY=j;
						}
						else
						{
							maxtext.Text=MaximumY.ToString();
						}
					}
					else
					{
						MaximumY=maxmax;
						maxtext.Text=MaximumY.ToString();
					}
					Value=hp; //resetting hitpoint
					Rescale();
					Invalidate();
				}
				catch
				{
					maxtext.Text=MaximumY.ToString();
				}
			}
		}

		/// <summary>
		/// Chooses the major tick spacing from the range width: up to 15 gives 1, up to 30 gives 2,
		/// up to 75 gives 5, up to 150 gives 10, and above that 20. There are always 4 minor
		/// divisions.
		/// </summary>
		private void Rescale() //rescales the tick frequency for the slider each time the scale changes
		{
			if (scale<=15)
			{
				MajorTickFrequency=1;
			}
			MinorTickDivisions=4;
			if (scale>15 && scale<=30)
			{
				MajorTickFrequency=2;
			}
			MinorTickDivisions=4;
			if (scale>30 && scale<=75)
			{
				MajorTickFrequency=5;
			}
			MinorTickDivisions=4;
			if (scale>75 && scale<=150)
			{
				MajorTickFrequency=10;
			}
			MinorTickDivisions=4;
			if (scale>150 &&scale<=200)
			{
				MajorTickFrequency=20;
			}
			MinorTickDivisions=4;
			if (scale>200)
			{
				MajorTickFrequency=20;
			}
			MinorTickDivisions=4;
		} //rescaling the slider for custom scales

		public event EventHandler MaxChanged
		{
			add
				{
					maxchanged+=value;
				}
			remove
				{
					maxchanged-=value;
				}
		} //event for when the maximum y value changes
		protected virtual void OnMaxChanged()
		{
			EventArgs e = new EventArgs();
			if (maxchanged != null) //make sure someone is listening
			{
				if (_bSuspendUpdate == false)
				{
					maxchanged (this, e); //event the event
				}
			}
		}

		public event EventHandler MinChanged
		{
			add
				{
					minchanged+=value;
				}
			remove
				{
					minchanged-=value;
				}
		} //event for when the minimum y value changes
		protected virtual void OnMinChanged()
		{
			EventArgs e = new EventArgs();
			if (minchanged != null) //make sure someone is listening
			{
				if (_bSuspendUpdate == false)
				{
					minchanged (this, e); //event the event
				}
			}
		}

		public event EventHandler ResolutionChanged
		{
			add
				{
					reschanged+=value;
				}
			remove
				{
					reschanged-=value;
				}
		} //event for when the resolution of the slider changes
		protected virtual void OnResolutionChanged()
		{
			EventArgs e = new EventArgs();
			if (reschanged != null) //make sure someone is listening
			{
				if (_bSuspendUpdate == false)
				{
					reschanged (this, e); //event the event
				}
			}
		}

		protected virtual void PeakSlideChanged(object sender, EventArgs e)
		{
			// Limits may have been changed directly, so the scale and boxes are refreshed before
			// ticks are recomputed.
			scale=maximum-minimum; //update the scale
			mintext.Text=minimum.ToString(); //update the min text
			maxtext.Text=maximum.ToString(); //update the max text
			Rescale();
			Invalidate();
		}

		protected virtual void ShelfSlideChanged(object sender, EventArgs e)
		{
			scale=maximum-minimum;
			mintext.Text=minimum.ToString();
			maxtext.Text=maximum.ToString();
			Rescale();
			Invalidate();
		}

		private void textbox1_LostFocus(object sender, EventArgs e)
		{
			if (freqlock==false)
			{
				try
				{
					XPosition=Convert.ToDouble(textbox1.Text);
				}
				catch
				{
					textbox1.Text=XPosition.ToString();
				}
			}
		}

		private void myslider1_ResolutionChanged(object sender, EventArgs e)
		{
			
		}

		private void mseq2_Closed(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// Suspending silences every change event. On resuming, the ticks are rebuilt and the
		/// stored gain is reapplied. Then each event fires once, so listeners catch up on
		/// everything changed meanwhile.
		/// </summary>
		public virtual void SuspendUpdate(bool bSuspend)
		{
			if (_bSuspendUpdate == true && bSuspend == false)
			{
				this._bSuspendUpdate = bSuspend;
				Rescale();
				// The gain may have been stored unclamped while suspended. This assignment clamps
				// it and moves the thumb.
				Value = boostval;
				Invalidate();
				OnResolutionChanged();
				OnMinChanged();
				OnMaxChanged();
				OnYValueChanged();
				OnXValueChanged();
			}	
			else
				this._bSuspendUpdate = bSuspend;
		}
	}
}
