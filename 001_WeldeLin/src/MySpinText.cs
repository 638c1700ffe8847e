/*
 * Draws a numeric spin control: a round button carrying a double-headed arrow, placed beside a
 * NumericTextBox. All shapes sit on a grid of 30 horizontal by 10 vertical blocks, so they scale
 * with the control's size. Pressing inside the round hit region takes one step at once and starts
 * a timer whose handler keeps stepping the value. The direction comes from which half of the
 * button was hit, and dragging while pressed changes the step size and, for the vertical arrow,
 * the tick rate. Stepping, typing and the bound setters all pass through CurrentValue, which
 * clamps, rounds, refreshes the text box and raises ValueChanged; SetInitialValue alone bypasses
 * it. When size or button side changes, offset must be set before the arrow points and brushes are
 * rebuilt.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for MySpinText.
	/// </summary>
	[Category("RequiresMouseEvents")]
	public class MySpinText : System.Windows.Forms.UserControl
	{
		private Container components=null;
		/// <summary>
		/// Ten vertices of the arrow polygon, rewritten by SetArrowDir from xblock, yblock and
		/// offset.
		/// </summary>
		private PointF[] points;
		/// <summary>
		/// xblock is one thirtieth of the width and yblock one tenth of the height; offset is 0
		/// with the button on the left and 20*xblock on the right, so at 60 pixels wide the right
		/// button's circle starts at x = 41.
		/// </summary>
		private float xblock, yblock, offset;
		/// <summary>
		/// gp holds the button ellipse and reg is built from it; MouseDown tests presses against
		/// reg, which the constructor's Resize call creates before any click can arrive.
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsPath gp;
		private Region reg;
		/// <summary>
		/// True from a press on the button until MouseUp; MouseMove only updates the step distances
		/// while it is set.
		/// </summary>
		private bool buttondown=false;
		private Point hitpoint;
		/// <summary>
		/// Signed distance from the button centre: the sign chooses up or down and the size chooses
		/// the step tier in the timer handlers.
		/// </summary>
		private int xdist,ydist;
		/// <summary>
		/// lgb1 fills the vertical arrow with a gradient at 90 degrees and lgb2 the horizontal
		/// arrow at 0 degrees; both are recreated on resize, side change, press, release and
		/// enabling.
		/// </summary>
		private LinearGradientBrush lgb1,lgb2;
		/// <summary>
		/// Ends the message-pumping loop in MouseDown once MouseUp sets it.
		/// </summary>
		private bool exitflag1=false;
		public NumericTextBox textbox1;
		private Directions CurrentArrowDir;
		private double minval=0;
		private double maxval=10000;
		private double increment=1;
		private int decimals=0;
		private double currentval=0;
		public ButtonPos CurrentPos;
		/// <summary>
		/// Multiplier for the step tiers, held to 1..10 by SetSpeed.
		/// </summary>
		private int speed=1;
		/// <summary>
		/// Fires repeated steps while the button is held; a Tick handler is attached on press and
		/// removed on release.
		/// </summary>
		private System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// At rest the button is filled with buttoncolor, which also starts the arrow gradient;
		/// while pressed, selectcolor takes its place in the gradient.
		/// </summary>
		public SolidBrush buttoncolor = new SolidBrush(System.Drawing.Color.CornflowerBlue);
		public SolidBrush selectcolor = new SolidBrush(System.Drawing.Color.Yellow);
		public Font TextBoxFont
		{   get {return textbox1.Font;}
			set {textbox1.Font=value;}
		}

		/// <summary>
		/// Only the arrow points need rebuilding here, because lgb1 and lgb2 already exist for both
		/// directions.
		/// </summary>
		public Directions SetArrowDirection
		{
			get
			{return CurrentArrowDir;}
			set
			{
				CurrentArrowDir=value;
				SetArrowDir();
				Invalidate();
			}
		}
		/// <summary>
		/// Raising the minimum above the current value pulls the value up through CurrentValue,
		/// which can raise ValueChanged.
		/// </summary>
		public double SetMin
		{
			get{return(minval);}
			set
			{minval=value;
				textbox1.Minimum=value;
				if(CurrentValue<value) CurrentValue=value;
			}
		}
		/// <summary>
		/// Lowering the maximum below the current value pulls it down the same way.
		/// </summary>
		public double SetMax
		{
			get
			{return(maxval);}
			set{maxval=value;
				textbox1.Maximum=value;
				if(CurrentValue>value) CurrentValue=value;
			}
		}
		/// <summary>
		/// Out-of-range speeds are clamped, so 0 becomes 1 and 15 becomes 10.
		/// </summary>
		public int SetSpeed
		{
			get{return(speed);}
			set
			{
				if(value<1) value=1;
				if(value>10) value=10;
				speed=value;
			}
		}
		public double Increment
		{
			get{return(increment);}
			set{increment=value;}
		}
		public int Decimals
		{
			get
			{return(decimals);}
			set
			{
				decimals=value;
				textbox1.Decimals=value;
			}
		}
		public double CurrentValue
		{
			get
			{return currentval;}
			// Clamps to the current bounds, then rounds through decimal to Decimals places;
			// decimal rounding sends halves to even, so with Decimals 1, 2.25 becomes 2.2 and 2.35
			// becomes 2.4. ValueChanged fires only when the stored value differs, so repeated
			// steps against a bound raise nothing.
			set
			{
				double test=currentval;
				if(value<=minval) value=minval;
				if(value>=maxval) value=maxval;
				currentval=(double)Math.Round((decimal)value,decimals);
				textbox1.Value=currentval;
				Invalidate();
				if(test!=currentval) OnValueChanged();
			}
		}
		/// <summary>
		/// Clamps like CurrentValue but skips rounding and repainting, and raises no ValueChanged
		/// itself.
		/// </summary>
		public double SetInitialValue
		{
			get
			{return currentval;}
			set
			{
				if(value<=minval) value=minval;
				if(value>=maxval) value=maxval;
				currentval=value;
				textbox1.Value=currentval;
			}
		}
			
		
		/// <summary>
		/// The solid fill picks up the new colour at once, but the arrow gradients keep the old one
		/// until lgb1 and lgb2 are next recreated.
		/// </summary>
		public System.Drawing.Color SetButtonColor
		{
			get
			{return(buttoncolor.Color);}
			set{
				buttoncolor.Color=value;
				Invalidate();
			}
		}
		public System.Drawing.Color SetSelectColor
		{
			get{return(selectcolor.Color);}
			set{
				selectcolor.Color=value;
				Invalidate();
			}
		}
		/// <summary>
		/// offset must be set before SetArrowDir and the brushes, since both read it; UpdateControl
		/// moves the text box and the hit region to the chosen side.
		/// </summary>
		public ButtonPos ButtonPosition
		{
			get{return(CurrentPos);}
			set
			{
				CurrentPos=value;
				if(CurrentPos==ButtonPos.left)offset=0;
				if(CurrentPos==ButtonPos.right)offset=20*xblock;
				UpdateControl();
				SetArrowDir();
				lgb1 = new LinearGradientBrush(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),buttoncolor.Color,System.Drawing.Color.White,90);
				lgb2 = new LinearGradientBrush(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),buttoncolor.Color,System.Drawing.Color.White,0f);
				Invalidate();
			}
		}
		//*************************************
		public MySpinText()
		{
			InitializeComponent();
			// Double buffering, with all painting done in WM_PAINT, keeps the repeated redraws
			// during a held press from flickering.
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);

			// Sized for the ten vertices SetArrowDir writes.
			points = new PointF[10];
			gp = new GraphicsPath();
			
			textbox1=new NumericTextBox();
			textbox1.ForeColor=System.Drawing.Color.Gray;
			textbox1.Size = new System.Drawing.Size(39,20);
			textbox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; 
			textbox1.BackColor = System.Drawing.SystemColors.Info;
			textbox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			textbox1.AutoSize=false;
			// Gives the box the default bounds; SetMin and SetMax keep it in step afterwards.
			textbox1.Minimum=SetMin;
			textbox1.Maximum=SetMax;
			textbox1.Text=currentval.ToString();
			// Typed values come back into CurrentValue through textbox1_ValueChanged.
			textbox1.ValueChanged+=new EventHandler(textbox1_ValueChanged);
			textbox1.TextAlign=HorizontalAlignment.Center;
			
			Controls.AddRange(new Control[]{textbox1});

			// One Resize pass computes blocks, text box layout, arrow, brushes and hit region
			// before the first paint or click.
			MySpinText_Resize(this,new EventArgs());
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
			this.SuspendLayout();
			// 
			// MySpinText
			// 
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "MySpinText";
			this.Size = new System.Drawing.Size(60, 20);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MySpinText_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MySpinText_MouseMove);
			this.Resize += new System.EventHandler(this.MySpinText_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MySpinText_Paint);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MySpinText_MouseUp);
			this.EnabledChanged += new System.EventHandler(MySpinText_EnabledChanged);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// When enabled, draws the button colour with a dark blue outline; when disabled, draws
		/// gray with a black outline and swaps both brushes for gray gradients, which
		/// EnabledChanged restores on enabling.
		/// </summary>
		private void MySpinText_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(Enabled)
			{
				Graphics g = e.Graphics;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				if(CurrentArrowDir==Directions.updown)
				{
					g.FillEllipse(buttoncolor, xblock/2f+offset,yblock/2f,9*xblock,9*yblock);
					g.DrawEllipse(System.Drawing.Pens.DarkBlue, xblock/2f+offset,yblock/2f,9*xblock,9*yblock);
					g.FillPolygon(lgb1,points, System.Drawing.Drawing2D.FillMode.Winding);
					
				}
				if(CurrentArrowDir==Directions.leftright)
				{
					g.FillEllipse(buttoncolor,xblock/2f+offset,yblock/2f,9*xblock, 9*yblock);
					g.DrawEllipse(System.Drawing.Pens.DarkBlue, xblock/2f+offset,yblock/2f,9*xblock,9*yblock);
					g.FillPolygon(lgb2,points, System.Drawing.Drawing2D.FillMode.Winding);
					
				}
				g.DrawPolygon(System.Drawing.Pens.Black, points);
			
			
				// Rebuilding the hit region on each paint keeps it matched to the current offset.
				gp.Reset();
				gp.AddEllipse(xblock/2f+offset,yblock/2f,9*xblock,9*yblock);
				reg = new Region(gp);
			}
			else 
			{
				Graphics g = e.Graphics; 
				g.SmoothingMode = SmoothingMode.AntiAlias;
				lgb1 = new LinearGradientBrush 
					(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),System.Drawing.Color.Gray,System.Drawing.Color.White,90); 
				lgb2 = new LinearGradientBrush 
					(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),System.Drawing.Color.Gray,System.Drawing.Color.White,0f); 
				if(CurrentArrowDir==Directions.updown)
				{
					g.FillEllipse(new SolidBrush(System.Drawing.Color.Gray), xblock/2f+offset,yblock/2f, 9*xblock, 9*yblock);
					g.DrawEllipse(System.Drawing.Pens.Black, xblock/2f+offset,yblock/2f,9*xblock,9*yblock);

					g.FillPolygon(lgb1,points, System.Drawing.Drawing2D.FillMode.Winding);
					
				}
				if(CurrentArrowDir==Directions.leftright)
				{

					g.FillEllipse(new SolidBrush(System.Drawing.Color.Gray),xblock/2f+offset,yblock/2f, 9f*xblock, 9f*yblock);
					g.DrawEllipse(System.Drawing.Pens.Black, xblock/2f+offset,yblock/2f,9*xblock,9*yblock);
					g.FillPolygon(lgb2, points, System.Drawing.Drawing2D.FillMode.Winding);
					
				}

				g.DrawPolygon(System.Drawing.Pens.Black, points);
			
			
				gp.Reset();
				gp.AddEllipse(xblock/2f+offset,yblock/2f,9*xblock,9*yblock);
				reg = new Region(gp);
			}
		}

		private void MySpinText_Resize(object sender, System.EventArgs e)
		{
			// Enforces a 60x20 minimum; assigning Size inside this handler raises Resize again
			// with the corrected size.
			if(this.Size.Width<60)
				this.Size = new System.Drawing.Size(60, this.Size.Height);
			if(this.Size.Height<20)
				this.Size = new System.Drawing.Size(this.Size.Width,20);
			
			// Example: at 90x30, xblock and yblock are both 3, the button circle is 27 pixels at
			// (1.5, 1.5), and a left-side text box goes to (31, 1) with size 57x27.
			xblock = ((float)this.Size.Width)/30;
			yblock = ((float)this.Size.Height)/10;
			if(CurrentPos==ButtonPos.left)
			{
				textbox1.Location=new System.Drawing.Point((int)(10*xblock+xblock/2),(int)(yblock)/2);
				textbox1.Size=new System.Drawing.Size((int)(this.Size.Width-11*xblock),(int)(9*yblock));
				// The font stays at 6.75 points whatever the control's height.
				float f=6.75f;
				textbox1.Font=new Font(this.Font.FontFamily,f);
			
				gp.Reset();
				gp.AddEllipse(xblock/2f,yblock/2f,9*xblock,9*yblock);
				reg = new Region(gp);

			}
			if(CurrentPos==ButtonPos.right)
			{
				textbox1.Location=new System.Drawing.Point((int)(xblock/2),(int)(yblock)/2);
				textbox1.Size=new System.Drawing.Size((int)(this.Size.Width-11*xblock),(int)(9*yblock));
				float f=6.75f;
				textbox1.Font=new Font(this.Font.FontFamily,f);
				gp.Reset();
				gp.AddEllipse(xblock/2f+offset,yblock/2f,9f*xblock,9f*yblock);
				reg = new Region(gp);
			}
			// offset is recomputed after the text box and ellipse above are placed and before
			// SetArrowDir and the brushes, which read it.
			if(CurrentPos==ButtonPos.left)offset=0;
			if(CurrentPos==ButtonPos.right)offset=20*xblock;
			
			SetArrowDir();

			lgb1 = new LinearGradientBrush 
				(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),buttoncolor.Color,System.Drawing.Color.White,90); 
			lgb2 = new LinearGradientBrush 
				(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),buttoncolor.Color,System.Drawing.Color.White,0f); 

			Invalidate();
				
		}

		/// <summary>
		/// Both arrows stay inside the 6x6-block square from block 2 to 8 that the gradients cover,
		/// centred on the button centre at block 5, with shafts 2 blocks thick; any other direction
		/// value leaves the points unchanged.
		/// </summary>
		private void SetArrowDir()
		{
			switch(CurrentArrowDir)
			{
				case Directions.updown: 
					points[0] = new PointF(5*xblock+offset,2*yblock);
					points[1] = new PointF(7*xblock+offset,4*yblock);
					points[2] = new PointF(6*xblock+offset, 4*yblock);
					points[3] = new PointF(6*xblock+offset, 6*yblock);
					points[4] = new PointF(7*xblock+offset, 6*yblock);
					points[5] = new PointF(5*xblock+offset, 8*yblock);
					points[6] = new PointF(3*xblock+offset, 6*yblock);
					points[7] = new PointF(4*xblock+offset, 6*yblock);
					points[8] = new PointF(4*xblock+offset, 4*yblock);
					points[9] = new PointF(3*xblock+offset, 4*yblock);
					break;
				case Directions.leftright:
					points[0] = new PointF(2*xblock+offset,5*yblock);
					points[1] = new PointF(4*xblock+offset, 3*yblock);
					points[2] = new PointF(4*xblock+offset, 4*yblock);
					points[3] = new PointF(6*xblock+offset, 4*yblock);
					points[4] = new PointF(6*xblock+offset, 3*yblock);
					points[5] = new PointF(8*xblock+offset, 5*yblock);
					points[6] = new PointF(6*xblock+offset, 7*yblock);
					points[7] = new PointF(6*xblock+offset, 6*yblock);
					points[8] = new PointF(4*xblock+offset, 6*yblock);
					points[9] = new PointF(4*xblock+offset, 7*yblock);
					break;
				default:
					break;
			}
		}

		private void MySpinText_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Presses outside the round region are ignored. The starting distance of plus or minus
			// 1 lies in the smallest tier, so the first step is one Increment.
			if(reg.IsVisible(e.X,e.Y))
			{	
				buttondown = true;
				if(CurrentArrowDir==Directions.leftright)
				{
					if(ButtonPosition==ButtonPos.left)
					{
						// The comparison uses xblock on the x axis, so the left/right split
						// follows the button centre across the width.
						if(e.X>(int)(5*xblock))
						{
							xdist = 1; 
						}
						else 
						{
							xdist = -1; 
						}
					}
					if(ButtonPosition==ButtonPos.right)
					{
						// The right-side button's centre lies 5 blocks past offset, at 25*xblock.
						if(e.X>(int)(25*xblock))
						{
							xdist = 1; 
						}
						else 
						{
							xdist = -1; 
						}
					}
				}
				if(CurrentArrowDir==Directions.updown)
				{
					// A press below the centre counts down, because screen y grows downward.
					if (e.Y>(int)(5*yblock)) 
					{
						ydist = -1; 
					}
					else 
					{
						ydist = 1; 
					}
				}
				// While pressed, the arrow gradient uses the select colour until MouseUp restores
				// the button colour.
				lgb1 = new LinearGradientBrush(
					new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),selectcolor.Color,System.Drawing.Color.White,90); 
				lgb2 = new LinearGradientBrush 
					(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),selectcolor.Color,System.Drawing.Color.White,0f); 

				Invalidate();
				hitpoint=new Point(e.X,e.Y);
				Graphics g=this.CreateGraphics();
				g.SmoothingMode = SmoothingMode.AntiAlias;
				
				// Each press takes one step at once and attaches one Tick handler, chosen by the arrow
				// direction, that repeats it; MouseUp detaches both, so at most one stays attached between presses.
				if(CurrentArrowDir==Directions.leftright){myTimer.Tick += new EventHandler(TimerEventProcessor1);TimerEventProcessor1(this,EventArgs.Empty);}
				if(CurrentArrowDir==Directions.updown){myTimer.Tick += new EventHandler(TimerEventProcessor2);TimerEventProcessor2(this,EventArgs.Empty);}
				myTimer.Interval = 100;
				myTimer.Start();

				// Pumping messages lets ticks, mouse moves and MouseUp still run; the loop returns
				// only after MouseUp sets exitflag1.
				while(!exitflag1)
				{
					Application.DoEvents();
				}
			
			}
		}

		private void MySpinText_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Removing both handlers is harmless when only one was attached; setting exitflag1
			// releases the loop in MouseDown.
			myTimer.Stop();
			myTimer.Tick -= new EventHandler(TimerEventProcessor1);
			myTimer.Tick -= new EventHandler(TimerEventProcessor2);
			myTimer.Dispose();
			exitflag1=true;
			buttondown=false;
			
			lgb1 = new LinearGradientBrush 
				(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),buttoncolor.Color,System.Drawing.Color.White,90); 
			lgb2 = new LinearGradientBrush 
				(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),buttoncolor.Color,System.Drawing.Color.White,0f); 
				
			Invalidate();
			
		}

		private void MySpinText_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(buttondown)
			{
				// xdist is e.X minus (Width/6 + offset), and Width/6 is about 5*xblock, the button
				// centre; ydist is positive above the vertical centre. Example: a 60x20
				// left-button control dragged to x = 60 gives xdist 50.
				xdist = -(this.Size.Width/6 + (int)offset - e.X);
				ydist = this.Size.Height/2 - e.Y;
				// The horizontal arrow ticks every 24 ms while dragging; its pace comes from the
				// step tiers instead.
				if(CurrentArrowDir==Directions.leftright){myTimer.Interval = 24;return;}
				if(CurrentArrowDir==Directions.updown){
					// Example: dragging 25 pixels above the centre sets a 25 ms interval; exact
					// tier edges such as 20 fall to the else and go back to 100 ms.
					int test=Math.Abs(ydist);
					if(test>10 && test<20)myTimer.Interval = 50;
					else if(test>20 && test<30)myTimer.Interval = 25;
					else if(test>30 && test<40)myTimer.Interval = 10;
					else if(test>40 && test<50)myTimer.Interval = 5;
					else if(test>50 && test<60)myTimer.Interval = 2;
					else if(test>60)myTimer.Interval = 1;
					else myTimer.Interval = 100;
					return;
				}
			}
		}

		/// <summary>
		/// Steps by a tier of |xdist|: 21..39 gives 5 increments, 41..59 gives 10, and so on up to
		/// 200 for 151..199; beyond 200 the value grows by 8% or by at least one increment. Edge
		/// values such as 20 or 40, and anything up to 20, take one increment. Example: xdist 50
		/// with Increment 0.5 adds 5 per tick.
		/// </summary>
		private void TimerEventProcessor1(Object myObject, EventArgs myEventArgs) 
		{
			// speed is reset to 1 on every horizontal tick, which also overwrites any SetSpeed
			// value for later vertical ticks.
			speed=1;
			int test=Math.Abs(xdist);
			if(xdist > 0)
			{
				if(test>20 && test<40) CurrentValue += 5*speed*increment;
				else if(test>40 && test<60) CurrentValue += 10*speed*increment;
				else if(test>60 && test<80) CurrentValue += 20*speed*increment;
				else if(test>80 && test<100) CurrentValue += 50*speed*increment;
				else if(test>100 && test<150) CurrentValue += 100*speed*increment;
				else if(test>150 && test<200) CurrentValue += 200*speed*increment;
				else if(test>200) CurrentValue=Math.Max(CurrentValue*1.08, CurrentValue+increment);
				
				else CurrentValue += increment;
			}
			if(xdist < 0)
			{
				if(test>20 && test<40) CurrentValue -= 5*speed*increment;
				else if(test>40 && test<60) CurrentValue -= 10*speed*increment;
				else if(test>60 && test<80) CurrentValue -= 20*speed*increment;
				else if(test>80 && test<100) CurrentValue -= 50*speed*increment;
				else if(test>100 && test<150) CurrentValue -= 100*speed*increment;
				else if(test>150 && test<200) CurrentValue -= 200*speed*increment;
				else if(test>200) CurrentValue=Math.Min(CurrentValue/1.08, CurrentValue-increment);
				
				else CurrentValue -= increment;
			}
			// CurrentValue already clamps, so these lines can only reassign a bound.
			if(CurrentValue<minval)CurrentValue=minval;
			if(CurrentValue>maxval)CurrentValue=maxval;
			
			// Writing Text refreshes the box with the unformatted double.
			textbox1.Text = CurrentValue.ToString();
			
			
		}

		/// <summary>
		/// Vertical tiers scale with speed: 11..19 gives 2*speed increments, and anything beyond 60
		/// gives 20*speed. Example: ydist -35 with speed 2 and Increment 1 subtracts 16 per tick.
		/// </summary>
		private void TimerEventProcessor2(Object myObject, EventArgs myEventArgs) 
		{
			int test=Math.Abs(ydist);
			if(ydist > 0)
			{
				if(test>10 && test<20)CurrentValue += 2*speed*increment;
				else if(test>20 && test<30)CurrentValue += 4*speed*increment;
				else if(test>30 && test<40)CurrentValue += 8*speed*increment;
				else if(test>40 && test<60)CurrentValue += 14*speed*increment;
				else if(test>60)CurrentValue += 20*speed*increment;

				else CurrentValue += increment;
			}
			if(ydist < 0)
			{
				if(test>10 && test<20)CurrentValue -= 2*speed*increment;
				else if(test>20 && test<30)CurrentValue -= 4*speed*increment;
				else if(test>30 && test<40)CurrentValue -= 8*speed*increment;
				else if(test>40 && test<60)CurrentValue -= 14*speed*increment;
				else if(test>60)CurrentValue -= 20*speed*increment;

				else CurrentValue -= increment;
			}
			if(CurrentValue<minval)CurrentValue=minval;
			if(CurrentValue>maxval)CurrentValue=maxval;
			
			textbox1.Text = CurrentValue.ToString();
			
			
		}

		/// <summary>
		/// On Return, parses the box text; if parsing fails, the stored value is reassigned, which
		/// changes nothing and so raises no ValueChanged, but it writes the stored value back into
		/// the box.
		/// </summary>
		private void MySpinText_Enter(object sender, System.Windows.Forms.KeyEventArgs k)
		{
			if(k.KeyData==System.Windows.Forms.Keys.Return)
			{
				try
				{
					CurrentValue=Convert.ToDouble(textbox1.Text);
				}
				catch
				{
					CurrentValue=currentval;
				}
			}
		}

		/// <summary>
		/// Moves only the text box and hit region, keeping the size from the last Resize; on the
		/// right side the box is centred vertically by its own height.
		/// </summary>
		private void UpdateControl()
		{
			if(CurrentPos==ButtonPos.left)
			{
				textbox1.Location=new System.Drawing.Point((int)(10*xblock+xblock/2),(int)(yblock)/2);

				gp.Reset();
				gp.AddEllipse(xblock/2f,yblock/2f,9*xblock,9*yblock);
				reg = new Region(gp);

			}
			if(CurrentPos==ButtonPos.right)
			{
				textbox1.Location=new System.Drawing.Point((int)(xblock/2),(int)(5*yblock-textbox1.Height/2));
				gp.Reset();
				gp.AddEllipse(xblock/2f+20*xblock,yblock/2f,9f*xblock,9*yblock);
				reg = new Region(gp);
			}
		}
	
		/// <summary>
		/// Raised by CurrentValue only when the rounded value actually changes.
		/// </summary>
		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged() 								// Define a virtual function to trigger an event
		{
			EventArgs e=new EventArgs();
			if(ValueChanged!=null)ValueChanged(this,e);
		}
		/// <summary>
		/// Restores the button-colour gradients that the disabled paint replaced; disabling needs
		/// nothing here, because Paint swaps the brushes itself.
		/// </summary>
		private void MySpinText_EnabledChanged(object sender, System.EventArgs e)
		{
			if(Enabled)
			{

				lgb1 = new LinearGradientBrush 
					(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),buttoncolor.Color,System.Drawing.Color.White,90); 
				lgb2 = new LinearGradientBrush 
					(new RectangleF(2*xblock+offset,2*yblock,6*xblock, 6*yblock),buttoncolor.Color,System.Drawing.Color.White,0f); 
				
				Invalidate();
			}
		}

		/// <summary>
		/// Sends the box's value back through CurrentValue, so it is clamped, rounded and reported.
		/// </summary>
		private void textbox1_ValueChanged(object sender, EventArgs e)
		{
			CurrentValue=textbox1.Value;
		}

		/// <summary>
		/// left puts the button at block 0 with the text box to its right, and right moves the
		/// button to block 20; updown and leftright choose the arrow shape and which drag axis
		/// drives the steps.
		/// </summary>
		public enum ButtonPos{left,right};
		public enum Directions{updown,leftright};

	}
}
