/*
 * Draws and drives a round dial whose thumb moves along a 280-degree arc that runs from 130 to 410
 * screen degrees, with y pointing down. A value is mapped to an integer Position from 0 to
 * Resolution, and Position places the thumb and derives the value back from the step. Resize
 * paints the fixed face into one bitmap, UpdateParams recomputes geometry and DrawTicks paints
 * ticks into a second bitmap, and Paint layers both under the thumb. While the mouse is held on
 * the dial, a timer walks Position one step at a time toward the pointer angle. While
 * _bSuspendUpdate is set, recomputation and events are deferred until SuspendUpdate(false).
 */
namespace WeldeLin
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing.Drawing2D;
	[Category("RequiresMouseEvents")]
	public class newknob : System.Windows.Forms.UserControl, Analog.Data.IUIControl
	{	
		/// <summary>
		/// virtual attributes
		/// </summary>
		#region Virtual Attributes
			private double thumbwidthfactor = 0.15;
			/// <summary>
			/// Radius of the thumb's path, as a fraction of the dial width.
			/// </summary>
			private double tradiusfactor = 0.285;
			private double maximum = 100;
		private Color thmbcolor = Color.CornflowerBlue;
		private Color activecolor = Color.LightBlue ;
		private Color inactivecolor = Color.CornflowerBlue;

			private double tickinterval = 10;

		/// <summary>
		/// Major tick length is width/tickratio, and labels sit beyond twice that.
		/// </summary>
		private int tickratio = 10;
		/// <summary>
		/// Number of minor divisions per major interval; a value of 1 draws no minor ticks.
		/// </summary>
		private int minortickfreq = 1;
		/// <summary>
		/// Number of steps across the span, so Position runs from 0 to resolution.
		/// </summary>
		private int resolution = 100;

		private bool canedit = true;
		private bool caneditmin = true;
		private bool caneditmax = true;
		private bool caneditres = true;
		#endregion

		#region regular attributes
		private System.ComponentModel.Container components;
		/// <summary>
		/// Static, so every knob instance shares this one timer.
		/// </summary>
		private static System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
		private System.Drawing.Drawing2D.PathGradientBrush pgb;
		private System.Drawing.Drawing2D.LinearGradientBrush lgb;
		private System.Drawing.Drawing2D.LinearGradientBrush lgb2;
		private System.Drawing.Drawing2D.GraphicsPath gp;
		private System.Drawing.Drawing2D.GraphicsPath gp2;
		/// <summary>
		/// Arbitrary-style major tick positions, as fractions 0..1 of the arc; labels come from
		/// tickposvalue at the same index.
		/// </summary>
		private System.Collections.ArrayList tickposarray;
		private System.Collections.ArrayList tickposvalue;
		private System.Collections.ArrayList minortickpos;
		/// <summary>
		/// Top-left corner of the thumb ellipse's bounding box.
		/// </summary>
		private System.Drawing.PointF xypos;
		private int diffx;
		private int diffy;
		private int centerpoint;
		/// <summary>
		/// Diameter of the inner bevelled face, 90% of the dial width.
		/// </summary>
		private int scalefactor;
		public double range;
		/// <summary>
		/// Degrees of arc per unit of value, used for tick placement.
		/// </summary>
		public double relpos;
		private int width;
		private System.Drawing.Region thumbregion;
		private int thumbwidth;
		private int tradius;
		private int padding;
		private bool clicked;
		private System.Drawing.Bitmap b1;
		private System.Drawing.Bitmap b2;
		private ticks tickstyle = ticks.linear;
		private double minimum;
		private bool majorticks;
		private bool minorticks;
		private bool showlabels;
		/// <summary>
		/// Set by MouseUp to end the message loop that MouseDown runs.
		/// </summary>
		private bool exitflag;
		private int currentpos;
		/// <summary>
		/// Target step the timer moves Position toward.
		/// </summary>
		private int gotopos;
		/// <summary>
		/// Tick counter that alternates the thumb colour while dragging.
		/// </summary>
		private int blink;
		/// <summary>
		/// Degrees of arc per Position step.
		/// </summary>
		private double degperpos;
		/// <summary>
		/// Thumb colour restored when the control is enabled again.
		/// </summary>
		private System.Drawing.Color savecolor = Color.CornflowerBlue;
		public double relvalue;
		public enum ticks
		{	linear,
			arbitrary
		};
		// use protected member variable to check the update status
		protected bool _bSuspendUpdate;
		#endregion

		#region Public Functions

	public System.Collections.ArrayList MajorTickPositions
	{	get{return tickposarray;}
		set{tickposarray = value;this.Invalidate();}
	}
	public System.Collections.ArrayList MajorTickValues
	{	get{return tickposvalue;}
		set{tickposvalue = value;this.Invalidate();}
	}
        public System.Collections.ArrayList MinorTickPositions
        {   get { return minortickpos; }
            set { minortickpos = value; this.Invalidate(); }
        } 
		public double ThumbWidthFactor
		{	get{return thumbwidthfactor;}
			set{thumbwidthfactor = value;updateAndInvalidate();}
		}
		public double ThumbRadiusFactor
		{
			get{return tradiusfactor;}
			set{tradiusfactor = value;updateAndInvalidate();}
		}
		public int Padding
        {	get{return padding;}
			set{padding = value;updateAndInvalidate();}
		}
		public bool Clicked
		{   get { return clicked; } 
		}
		public ticks TickStyle
		{	get{return tickstyle;}
			set{tickstyle = value;updateAndInvalidate();}
		}
		public double Minimum
		{	get{return minimum;}
			// The step is taken from the old span and the resolution rebuilt from it once the bound
			// changes, so the step size is kept and the step count follows the new span. For example,
			// 0..100 at resolution 100 has a step of 1; setting Minimum to 50 then gives resolution 50.
			set
			{	if(value != minimum)
				{
                    double res = (maximum - minimum) / resolution;
					minimum = value; 
					SetResolution(res);
                    

					updateAndInvalidate();
					OnMinChanged();
				}
			}
		}
		public double Maximum
		{	get{return maximum;}
			set
			{	double res = (maximum - minimum) / resolution;
				maximum = value;
				SetResolution(res);
				updateAndInvalidate();
				OnMaxChanged();
			}
		}
		public bool MajorTicks
		{	get{return majorticks;}
			set{majorticks = value;
				updateAndInvalidate();
				OnMinChanged();
			}
		}
		public bool MinorTicks
		{	get{return minorticks;}
			set{minorticks = value;
				updateAndInvalidate();
			}
		}
		public bool ShowLabels
		{	get{return showlabels;}
			set{showlabels = value;
				updateAndInvalidate();
			}
		}
		private Color ThumbColor
			{
				get{return thmbcolor;}
				set{thmbcolor = value;savecolor = thmbcolor;this.Invalidate();}			
			}
		public Color ActiveColor
			{	get{return activecolor;}
				set{activecolor = value;this.Invalidate();}
			}
		public Color InactiveColor
			{	get{return inactivecolor;}
				// The idle thumb shows the inactive colour, so it follows this setting.
				set{inactivecolor  = value; ThumbColor = value; this.Invalidate();}
			}
		public double MajorTickFrequency
		{	get{return tickinterval;}
			// Rounded to 2 decimals, and kept at 0.01 or more, so that repeated addition in the tick
			// loop does not drift past the range end and always reaches it.
			set{tickinterval = value;tickinterval = Math.Max(0.01, (double)Math.Round((decimal)tickinterval,2));
				updateAndInvalidate();}
		}
		public int TickLengthRatio
		{	get{return tickratio;}
			set{tickratio = value;
				updateAndInvalidate();}
		}
		public int MinorTickDivisions
		{	get{return minortickfreq;}
			set{minortickfreq = value;
				updateAndInvalidate();}
		}
		public int Resolution
		{	get{return resolution;}
			set{if(value != resolution)
				{resolution = value;updateAndInvalidate();
					OnResolutionChanged();}}
		}
        /// <summary>
        /// Set the resolution by specifying the Step with which the value should be changed
        /// </summary>
        /// <param name="resolutionStep">The Step with which the value should be changed</param>
        public void SetResolution(double resolutionStep)
        {
            // At least 2 steps are kept. A span of 0..1 with step 0.01 gives 100, and a step
            // larger than the span gives 2.
            Resolution = Math.Max(2, (int)Math.Round((maximum - minimum) / resolutionStep, 0));
        }
		public bool CanEdit
		{	get{return canedit;}
			set{canedit = value;}
		}
		public bool CanEditMin
		{	get{return caneditmin;}
			set{caneditmin = value;}
		}
		public bool CanEditMax
		{	get{return caneditmax;}
			set{caneditmax = value;}
		}
		public bool CanEditRes
		{	get{return caneditres;}
			set{caneditres = value;}
		}
		#endregion


		public newknob()
		{
			// Set before InitializeComponent and the first resize, because the geometry is derived
			// from it.
			padding = 15;
			InitializeComponent();
			// DoubleBuffer the Control
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Additional constructor code
			xypos = new PointF(0,0);
			tickposarray = new System.Collections.ArrayList();
			tickposvalue = new System.Collections.ArrayList();
            minortickpos = new System.Collections.ArrayList();
			
			// Builds the face bitmap, the tick bitmap and the thumb geometry so the first Paint
			// has something to draw.
			newknob_Resize(this, new EventArgs());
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


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// newknob
			// 
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "newknob";
			this.EnabledChanged += new System.EventHandler(this.newknob_EnabledChanged);
			this.Resize += new System.EventHandler(this.newknob_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.newknob_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.newknob_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.newknob_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.newknob_MouseDown);

		}
		#endregion


		private void newknob_Resize(object sender, System.EventArgs e)
		{
		
			// Width and height are kept at 20 or more and made square to the larger side, so
			// 100x60 becomes 100x100.
			if(this.Size.Width <20)
				this.Size = new Size(20,this.Size.Height);
			if(this.Size.Height <20)
				this.Size = new Size(this.Size.Width,20);
			if(this.Size.Width < this.Size.Height)
				this.Size = new Size(this.Size.Height, this.Size.Height);
			if(this.Size.Height < this.Size.Width)
				this.Size = new Size(this.Size.Width, this.Size.Width);

			// At 200 wide with padding 15, the dial is 170 across, the centre is 100 and the inner
			// face is 153.
			width = this.Size.Width-2*padding;
			centerpoint = this.Size.Width/2;
		
			scalefactor = (int)(width*0.9);
			
			thumbwidth = (int)(width*thumbwidthfactor);
			tradius = (int)(width*tradiusfactor);
			gp2 = new GraphicsPath();
			UpdateRegion();

			gp = new GraphicsPath();
			// The shadow ellipse extends 5 px past the dial and shades toward the back colour from
			// a point offset up-left by a fifth of the width.
			gp.AddEllipse(centerpoint-width/2-5,centerpoint-width/2-5,width+10,width+10);
			pgb = new PathGradientBrush(gp);
			pgb.CenterColor = Color.Black;
			pgb.CenterPoint = new Point(centerpoint-width/2+(width/5), 
																centerpoint-width/2+(width/5));
			pgb.SurroundColors = new Color[]{this.BackColor};				
			
			// A 45-degree white-to-black gradient gives the inner face a bevel.
			lgb = new LinearGradientBrush(new Rectangle(5,5,this.Size.Width-10,this.Size.Width-10),Color.White, Color.Black, 45);
			
			b1 = new Bitmap(this.Size.Width,this.Size.Height);
			Graphics g = Graphics.FromImage(b1);
			g.SmoothingMode = SmoothingMode.AntiAlias;
		
			g.FillEllipse(pgb,padding,padding,this.Size.Width-2*padding,this.Size.Width-2*padding);
		
			g.FillEllipse(lgb,centerpoint-(scalefactor/2),
				centerpoint-(scalefactor/2), scalefactor,scalefactor);
			updateAndInvalidate();
			// The thumb is re-placed at its current position for the new size; the value is kept.
			Position = currentpos;
		}
		
		private void newknob_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Draw order is face bitmap, tick bitmap, thumb rim, then thumb.
			e.Graphics.DrawImage(b1,this.ClientRectangle);
			e.Graphics.DrawImage(b2,this.ClientRectangle);
			
			lgb2 = new LinearGradientBrush(new RectangleF(xypos.X-5,xypos.Y-5,(float)thumbwidth+10,(float)thumbwidth+10),
					Color.Black, Color.White, 45);
			// The rim is 2 px wider than the thumb on each side.
			e.Graphics.FillEllipse(lgb2,(float)xypos.X-2,(float)xypos.Y-2,thumbwidth+4,thumbwidth+4);
			if (!Enabled)
			{thmbcolor = Color.LightGray;}
			e.Graphics.FillEllipse(new SolidBrush(thmbcolor),(float)xypos.X,(float)xypos.Y,thumbwidth,thumbwidth);
		}

		private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
		{	if(gotopos>currentpos){Position+=1;}
			if(gotopos<currentpos){Position-=1;}
			if(blink <=25){ThumbColor = InactiveColor;}
			if(blink >25 && blink <=50){ThumbColor = ActiveColor;}
			if(blink >50){blink = 0;}
			blink++;
		}

		private void newknob_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{	if(e.Button == MouseButtons.Left)
			{
			// thumbregion covers the whole dial ellipse, so a press anywhere on the dial starts a
			// drag.
			if(thumbregion.IsVisible(e.X, e.Y))
				{	clicked = true;
					diffx = e.X - (int)xypos.X;
					diffy = e.Y - (int)xypos.Y;
					// Atan2 returns -180..180 degrees; adding 360 to negatives and then to 0..90
					// makes 130..410 one continuous span. A point to the right of the centre gives
					// 360, which at resolution 100 is step 82; straight up gives 270, step 50.
					// Below the dial clamps to one end.
					double rad = Math.Atan2(e.Y - (double)centerpoint, e.X - (double)centerpoint); //calculates in rads
					rad = rad*180/Math.PI;

					if(rad<0 ){rad += 360;} 
					if(rad>=0 && rad<=90){rad+= 360;}
					if(rad<130) rad = 130;
					if(rad>410) rad = 410;
					double posit = ((rad-130)/280)*resolution;
				
					if(rad>=130 && rad <= 410)
						gotopos = (int) posit;
	   
					// Attached on each press and detached again in MouseUp.
					myTimer.Tick += new EventHandler(TimerEventProcessor);
					myTimer.Interval = 1;
					myTimer.Start();
				
					// This keeps the message queue running, including timer ticks, moves and the
					// release, while this handler stays on the stack until MouseUp sets exitflag.
					while(exitflag == false)
					{Application.DoEvents();}
				}
			}
			if(e.Button == MouseButtons.Right & CanEdit)
			{
				SliderSettings sl = new SliderSettings(this);
				sl.DesktopLocation = new Point(Cursor.Position.X,Cursor.Position.Y);
				sl.Show();
			}
		}

		/// <summary>
		/// Only the target is updated here; the timer moves the thumb.
		/// </summary>
		private void newknob_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{	if(clicked == true)
			{	double rad = Math.Atan2(e.Y - (double)centerpoint, e.X - (double)centerpoint); //calculates in rads
				rad = rad*180/Math.PI;
				if(rad<0){rad += 360;}
				if(rad>=0 && rad<=90){rad+= 360;}
				if(rad<130) rad = 130;
				if(rad>410) rad = 410;
				
				double posit = ((rad-130)/280)*resolution;
				if(rad>=130 && rad <= 410)
					gotopos = (int) posit;
	   
			}
		}

		private void newknob_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{	clicked = false;
			ThumbColor = InactiveColor;
			// Stops the stepping, detaches the handler, disposes the shared timer and releases the
			// loop in MouseDown.
			myTimer.Stop();
			myTimer.Tick -= new EventHandler(TimerEventProcessor);
			myTimer.Dispose();
			exitflag = true;
		}

		#region Suspend Update funcionality

		/// <summary>
		/// Only a change from suspended to not suspended rebuilds the geometry, reapplies the
		/// stored value and raises all four events. While suspended, Value only stores its input.
		/// </summary>
		public virtual void SuspendUpdate( bool bSuspend )
		{

			// regenerate?
			if( _bSuspendUpdate && !bSuspend )
			{
				_bSuspendUpdate = bSuspend;
				UpdateParams();
				Value = relvalue;
				updateAndInvalidate();
				OnResolutionChanged();
				OnMinChanged();
				OnMaxChanged();
				OnValueChanged();
			}
			else
				// just set flag
				_bSuspendUpdate = bSuspend;

		}
		#endregion

	/// <summary>
	/// Events
	/// </summary>
	#region Events
	
		public event EventHandler ValueChanged;
		/// <summary>
		/// Raised only when updates are not suspended.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			EventArgs e = new EventArgs();
			// check the update status
			if(ValueChanged != null && _bSuspendUpdate == false)
				ValueChanged(this, e);
		}
	#endregion

	/// <summary>
	/// Main Attributes
	/// </summary>
	#region Attributes

	public int Position
		{	get{return currentpos;}
			set{double temppos = currentpos;
				currentpos = value;
				// The thumb centre sits on a circle of radius tradius at 130 + degperpos*position
				// degrees, moved back by half the thumb width. At resolution 100, step 50 is at
				// 270 degrees, straight up.
				xypos.X = (float)(centerpoint + tradius*Math.Cos((130 + degperpos*currentpos)*Math.PI/180) - thumbwidth/2);
				xypos.Y = (float)(centerpoint + tradius*Math.Sin((130 + degperpos*currentpos)*Math.PI/180) - thumbwidth/2);

				// The value is recomputed and ValueChanged raised only on an actual step change,
				// so Resize re-placing the current step stays silent.
				if(temppos !=value)
				{
				// The value is quantised to the step: 0..10 at resolution 100 makes step 23 equal
				// 2.3.
				relvalue = ((double)(Maximum-Minimum)/(double)resolution)*currentpos + Minimum;

				this.Invalidate();
				OnValueChanged();}
			}
		}
		public double Value
		{	get{return relvalue;}
			set{
				{
					relvalue = value;
                    if (!_bSuspendUpdate)
                    {
                        if (relvalue > (Maximum))
                        {
                            relvalue = Maximum;
                        }
                        if (relvalue < (Minimum))
                        {
                            relvalue = Minimum;
                        }

                        // At 0..10 with resolution 100, 2.345 gives 23.45 and then step 23.
                        // Decimal rounding sends a midpoint to the even step, so 22.5 becomes 22.
                        // If the step is unchanged, relvalue keeps the input as given.
                        double posval = ((double)(relvalue - Minimum) / (double)(Maximum - Minimum)) * resolution;

                        tempresult = posval;
                        decimal roundpos = Math.Round((decimal)posval, 0);

                        Position = (int)roundpos;
                    }
				}
			}
		}

		#endregion

		/// <summary>
		/// Private Methods
		/// </summary>
		private void updateAndInvalidate()
		{
			// While suspended, SuspendUpdate(false) does this work later.
			if(!_bSuspendUpdate)
			{
				UpdateParams();
				this.Invalidate();
			}
		}
		private void UpdateRegion()
		{
			gp2.Reset();
			// This ellipse is the hit area for MouseDown.
			gp2.AddEllipse(padding,padding,this.Size.Width-2*padding,this.Size.Width-2*padding);
			thumbregion = new System.Drawing.Region(gp2);
		}


		private double tempresult;

		private void UpdateParams()
		{
			range = maximum - minimum;

			// A range of 100 gives 2.8 degrees per unit, and resolution 100 gives 2.8 degrees per
			// step.
			relpos = 280/range; // number of degrees in a division -- for the ticks
			degperpos = 280.0/resolution; // number of degrees in a pos
			
			width = this.Size.Width-2*padding;
			centerpoint = this.Size.Width/2;
			scalefactor = (int)(width*0.9);
			
			thumbwidth = (int)(width*thumbwidthfactor);
			tradius = (int)(width*tradiusfactor);
			DrawTicks();
		}
		private void DrawTicks()
		{
			// A new tick bitmap is made on every geometry change.
			b2 = new Bitmap(this.Size.Width, this.Size.Height);
			Graphics g = Graphics.FromImage(b2);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			
			if(tickstyle == newknob.ticks.linear && majorticks == true)
			{
				// i walks value units from 0 to range, and each tick sits at 130 + relpos*i
				// degrees. Range 100 with interval 10 gives 11 ticks from 130 to 410.
				for(double i=0; i<=range; i+= tickinterval)
						{	float dx, dy, sx, sy, tx, ty;
							// Uses integer division: at width 170 with ratio 10, a tick runs from
							// radius 85 to 102, and its label centre is at 85+34+3 = 122.
							dx = (float)(centerpoint + (width/2+(width/tickratio))*Math.Cos((130+relpos*i)*Math.PI/180));
							dy = (float)(centerpoint + (width/2+(width/tickratio))*Math.Sin((130+relpos*i)*Math.PI/180));
				
							sx = (float)(centerpoint + (width/2)*Math.Cos((130+relpos*i)*Math.PI/180));
							sy = (float)(centerpoint + (width/2)*Math.Sin((130+relpos*i)*Math.PI/180));

							tx = (float)(centerpoint + (width/2+(width/tickratio*2)+3)*Math.Cos((130+relpos*i)*Math.PI/180));
							ty = (float)(centerpoint + (width/2+(width/tickratio*2)+3)*Math.Sin((130+relpos*i)*Math.PI/180));

							double boxstring = i+minimum; boxstring = (double)Math.Round((decimal)boxstring,1);
							string boxstr;
							// Labels are rounded to one decimal, and values above 1000 are shown
							// in thousands, so 2500 reads 2.5k.
							if(boxstring>1000)
							{boxstr = Math.Round((decimal)boxstring/1000,1).ToString(); boxstr+="k";}
							else
							{boxstr = boxstring.ToString();}

							// The label box is 80 px wide and centred on the label point.
							RectangleF rect = new RectangleF(tx-(40),ty-((float)(Font.SizeInPoints)/2)-1,80,15);					
							StringFormat stringformat = new StringFormat();
							stringformat.Alignment = StringAlignment.Center;
							
							if(showlabels){g.DrawString(boxstr,this.Font,new SolidBrush(ForeColor),rect,stringformat);}
							g.DrawLine(Pens.Gray,(float)sx, (float)sy, dx,dy);

							// Minor ticks fill each interval after a major tick but not past the
							// last one. Interval 10, 2.8 degrees per unit and 5 divisions give s =
							// 5.6 and four ticks. The angle check keeps ticks on the arc when the
							// range is not a multiple of the interval.
							if(minorticks == true && i<range)	
							{double s = tickinterval*relpos/minortickfreq;
									for(double t=1; t<minortickfreq; t++)
										{	if ((130+relpos*i+t*s)<=410 & (130+relpos*i+t*s)>= 130)
											{float ddx, ddy, ssx, ssy;
												// Minor ticks are half the length of major ticks.
												ddx = (float)(centerpoint + (width/2+(width/tickratio/2))*Math.Cos((130+relpos*i+t*s)*Math.PI/180));
												ddy = (float)(centerpoint + (width/2+(width/tickratio/2))*Math.Sin((130+relpos*i+t*s)*Math.PI/180));
								
												ssx = (float)(centerpoint + (width/2)*Math.Cos((130+relpos*i+t*s)*Math.PI/180));
												ssy = (float)(centerpoint + (width/2)*Math.Sin((130+relpos*i+t*s)*Math.PI/180));
												g.DrawLine(Pens.Gray,(float)ssx,(float)ssy,ddx,ddy);
											}
										}
							}
						}
			}
			// Fractions are scaled to 280 degrees. This branch does not check the MajorTicks and
			// MinorTicks flags.
			if(tickstyle == ticks.arbitrary)
			{double res = 0;
				for(int i=0;i<tickposarray.Count;i++)
				{res =280*(double)tickposarray[i];
					float dx, dy, sx, sy, tx, ty;
					dx = (float)(centerpoint + (width/2+(width/tickratio))*Math.Cos((130+res)*Math.PI/180));
					dy = (float)(centerpoint +(width/2+(width/tickratio))*Math.Sin((130+res)*Math.PI/180));
				
					sx = (float)(centerpoint + (width/2)*Math.Cos((130+res)*Math.PI/180));
					sy = (float)(centerpoint + (width/2)*Math.Sin((130+res)*Math.PI/180));

					tx = (float)(centerpoint +(width/2+(width/tickratio*2)+3)*Math.Cos((130+res)*Math.PI/180));
					ty = (float)(centerpoint + (width/2+(width/tickratio*2)+3)*Math.Sin((130+res)*Math.PI/180));

					RectangleF rect = new RectangleF(tx-(40),ty-((float)(Font.SizeInPoints)/2),80,15);
					StringFormat stringformat = new StringFormat();
					stringformat.Alignment = StringAlignment.Center;

					// Each entry in tickposvalue is cast to string, so it must hold one for every
					// position.
					if(showlabels){g.DrawString((string)tickposvalue[i],this.Font,new SolidBrush(ForeColor),rect,stringformat);}
				
					g.DrawLine(Pens.Gray,(float)sx, (float)sy, dx,dy);
				}
				for(int i=0;i<minortickpos.Count;i++)
				{	res = 280*(double)minortickpos[i];
					float dx, dy, sx, sy;
					dx = (float)(centerpoint + (width/2+(width/tickratio/2))*Math.Cos((130+res)*Math.PI/180));
					dy = (float)(centerpoint + (width/2+(width/tickratio/2))*Math.Sin((130+res)*Math.PI/180));
				
					sx = (float)(centerpoint + (width/2)*Math.Cos((130+res)*Math.PI/180));
					sy = (float)(centerpoint + (width/2)*Math.Sin((130+res)*Math.PI/180));

					g.DrawLine(Pens.Gray,(float)sx, (float)sy, dx,dy);
				}

			}
		}

		private void newknob_EnabledChanged(object sender, System.EventArgs e)
		{
			// Restores the colour saved by ThumbColor, or greys the thumb when disabled.
			if(this.Enabled == true)
			{thmbcolor = savecolor;}
			else
			{thmbcolor = Color.Gray;}
			this.Invalidate();
		}

		public event EventHandler MaxChanged;
		/// <summary>
		/// Like the other change events, this is skipped while updates are suspended.
		/// </summary>
		protected virtual void OnMaxChanged()
		{
			EventArgs e = new EventArgs();
			// check the update status
			if(MaxChanged != null && _bSuspendUpdate == false)
				MaxChanged(this, e);
		}
		public event EventHandler MinChanged;
		protected virtual void OnMinChanged()
		{
			EventArgs e = new EventArgs();
			// check the update status
			if(MinChanged != null && _bSuspendUpdate == false)
				MinChanged(this, e);
		}
		public event EventHandler ResolutionChanged;
		protected virtual void OnResolutionChanged()
		{
			EventArgs e = new EventArgs();
			// check the update status
			if(ResolutionChanged != null && _bSuspendUpdate == false)
				ResolutionChanged(this, e);
		}
	}
}
