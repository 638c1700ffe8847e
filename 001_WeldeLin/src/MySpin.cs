/*
 * A round spin button that draws a double-headed arrow and changes a clamped, rounded numeric
 * value while the mouse is held on it. Resize divides the control into a 10 by 10 grid of xblock
 * by yblock cells, which the ellipse, the hit-test region, the gradient brushes and the arrow
 * polygon all share. MouseDown hit-tests the ellipse, records a direction, and starts a timer
 * whose Tick handler depends on the arrow direction. MouseMove turns the pointer's distance from
 * the centre into both a shorter timer interval and a larger step. Each tick changes CurrentValue,
 * which clamps to SetMin and SetMax, rounds to Decimals, and raises ValueChanged only when the
 * stored value actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace WeldeLin
{
	[CategoryAttribute("RequiresMouseEvents")]
	public class MySpin :  System.Windows.Forms.UserControl
	{
		#region User Defined Variables

		
		public event EventHandler ValueChanged;
		/// <summary>
		/// Raises ValueChanged with this control as the sender, and does nothing when no handler is
		/// attached.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			EventArgs e = new EventArgs();
			
			if(ValueChanged != null) ValueChanged(this,e);
		}

		
		private System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
		private Directions CurrentArrowDir;
		public Directions SetArrowDirection
		{
			get{return CurrentArrowDir;}
			set
			{
				CurrentArrowDir = value;
				this.Invalidate();
			}
		}

		private double minval;
		public double SetMin
		{
			get{return minval;}
			set
			{
				minval = value;
			}
		}

		private double maxval = 10000;
		public double SetMax
		{
			get{return maxval;}
			set 
			{
				maxval = value;
			}
		}
		
		private int speed = 1;
		/// <summary>
		/// Clamps to the range 1 to 10, so a value of 0 becomes 1 and a value of 15 becomes 10.
		/// </summary>
		public int SetSpeed
		{
			get{return speed;}
			set
			{
				if(value < 1) value = 1;
				if(value > 10) value = 10;
				speed = value;
			}
		}

		double increment;
		public double Increment
		{
			get{return increment;}
			set{increment = value;}
		}
		
		private int decimals;
		public int Decimals
		{
			get{return decimals;}
			set{decimals = value;}
		}
		
		private double currentval;
		public double CurrentValue
		{
			get{return currentval;}
			// Clamps first and then rounds through decimal to Decimals places. For example, with
			// Decimals 0, a value of 10.4 is stored as 10, and no event is raised if the value was
			// already 10. A double outside decimal's range, or NaN, makes the decimal cast throw
			// OverflowException.
			set
			{
				double val = currentval;
					if(value <= minval) value = minval;
					if(value >= maxval) value = maxval;
					currentval = (double)Math.Round((decimal)value,decimals);
					if(currentval != val)OnValueChanged();
			}
		}
		/// <summary>
		/// Clamps the value like CurrentValue does, but stores it without rounding and raises no
		/// ValueChanged event.
		/// </summary>
		public double SetInitialValue
		{
			get{return currentval;}
			set
			{
				if(value <= minval) value = minval;
				if(value >= maxval) value = maxval;
				currentval = value;
			}
		}

		public System.Drawing.SolidBrush buttoncolor = new SolidBrush(Color.CornflowerBlue);
		/// <summary>
		/// This updates the brush used to fill the ellipse. The gradient arrow brushes take the new
		/// color only when Resize or MouseUp rebuilds them.
		/// </summary>
		public Color SetButtonColor
		{
			get 
			{
				return this.buttoncolor.Color;
			}
			set 
			{
				this.buttoncolor.Color = value;
				this.Invalidate();
			}
		}
		
		public System.Drawing.SolidBrush selectcolor = new SolidBrush(Color.Yellow);
		public Color SetSelectColor
		{
			get 
			{
				return this.selectcolor.Color;
			}
			set 
			{
				this.selectcolor.Color = value;
				this.Invalidate();
			}
		}
		#endregion

		private System.ComponentModel.IContainer components;

		

		#region Private Variables

		private PointF[] points;
		private float xblock;
		private float yblock;
		private GraphicsPath gp;
		private Region reg;
		private bool buttondown = false;
		private Point hitpoint;
		private int xdist,ydist;
		private LinearGradientBrush lgb1, lgb2;
		
		
		private bool exitflag1 = false;
		private System.Windows.Forms.ToolTip toolTip1;

		#endregion
		public MySpin()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
	
			// gp must exist before the Resize handler runs because that handler calls gp.Reset.
			// InitializeComponent sets Size before it attaches the Resize handler, so the grid,
			// region and brushes are first built by this explicit call.
			points = new PointF[10];
			gp = new GraphicsPath();
			MySpin_Resize(this,new EventArgs());
		}
		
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
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			// 
			// MySpin
			// 
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "MySpin";
			this.Size = new System.Drawing.Size(20, 20);
			this.Resize += new System.EventHandler(this.MySpin_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MySpin_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MySpin_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MySpin_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MySpin_MouseDown);

		}
		#endregion



		#region Generated Event Handlers

		private void MySpin_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics gf = e.Graphics;
			SetArrowDir();
			gf.SmoothingMode = SmoothingMode.AntiAlias;

			if(CurrentArrowDir == Directions.updown)
			{
				gf.FillEllipse(this.buttoncolor,xblock/2,yblock/2,9*xblock,9*yblock);
				gf.DrawEllipse(Pens.DarkBlue,xblock/2,yblock/2,9*xblock,9*yblock);
				gf.FillPolygon(lgb1,points,FillMode.Winding);
			}
			
			if(CurrentArrowDir == Directions.leftright)
			{
				gf.FillEllipse(this.buttoncolor,xblock/2,yblock/2,9*xblock,9*yblock);
				gf.DrawEllipse(Pens.DarkBlue,xblock/2,yblock/2,9*xblock,9*yblock);
				gf.FillPolygon(lgb2,points,FillMode.Winding);
			}
	

			gf.DrawPolygon(Pens.Black,points);
		}

		/// <summary>
		/// When the size is below 20 pixels on either axis, setting Size raises Resize again, and
		/// that nested run builds everything from the corrected size. For a 60 by 20 control,
		/// xblock is 6 and yblock is 2. The ellipse is inset half a cell and spans 9 cells, and its
		/// Region becomes the area that MouseDown hit-tests.
		/// </summary>
		private void MySpin_Resize(object sender, System.EventArgs e)
		{
			if(this.Size.Width < 20) this.Size = new Size(20,this.Size.Height);
			if(this.Size.Height < 20) this.Size = new Size(this.Size.Width,20);
			
			xblock = (float)this.Size.Width/10;
			yblock = (float)this.Size.Height/10;
			gp.Reset();
			gp.AddEllipse(xblock/2,yblock/2,9*xblock,9*yblock);
			reg = new Region(gp);
			lgb1 = new LinearGradientBrush(new RectangleF(2*xblock,2*yblock,6*xblock,6*yblock),buttoncolor.Color,Color.White,90f);
			lgb2 = new LinearGradientBrush(new RectangleF(2*xblock,2*yblock,6*xblock,6*yblock),buttoncolor.Color,Color.White,0f);
			this.Invalidate();
		}


		/// <summary>
		/// Fills the shared 10-point polygon with grid coordinates: a horizontal arrow with tips at
		/// cells (2,5) and (8,5), or a vertical arrow with tips at (5,2) and (5,8). It runs on
		/// every paint, so it always uses the current xblock and yblock.
		/// </summary>
		private void SetArrowDir()
		{
			switch(CurrentArrowDir)
			{
				case Directions.leftright:
					points[0] = new PointF(2*xblock,5*yblock);
					points[1] = new PointF(4*xblock,3*yblock);
					points[2] = new PointF(4*xblock,4*yblock);
					points[3] = new PointF(6*xblock,4*yblock);
					points[4] = new PointF(6*xblock,3*yblock);
					points[5] = new PointF(8*xblock,5*yblock);
					points[6] = new PointF(6*xblock,7*yblock);
					points[7] = new PointF(6*xblock,6*yblock);
					points[8] = new PointF(4*xblock,6*yblock);
					points[9] = new PointF(4*xblock,7*yblock);
					break;

				case Directions.updown:
					points[0] = new PointF(5*xblock,2*yblock);
					points[1] = new PointF(7*xblock,4*yblock);
					points[2] = new PointF(6*xblock,4*yblock);
					points[3] = new PointF(6*xblock,6*yblock);
					points[4] = new PointF(7*xblock,6*yblock);
					points[5] = new PointF(5*xblock,8*yblock);
					points[6] = new PointF(3*xblock,6*yblock);
					points[7] = new PointF(4*xblock,6*yblock);
					points[8] = new PointF(4*xblock,4*yblock);
					points[9] = new PointF(3*xblock,4*yblock);
					break;

			}
		}

		/// <summary>
		/// Presses outside the ellipse region are ignored. A press on the right half gives xdist +1
		/// and a press on the left half gives -1. In up/down mode, a press below the middle row
		/// gives ydist -1, which decreases the value, and a press above it gives +1. Both arrow
		/// brushes are rebuilt with the select color so the arrow is highlighted while the button
		/// is held.
		/// </summary>
		private void MySpin_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(reg.IsVisible(e.X,e.Y)) 
				{
					buttondown = true;
					if(CurrentArrowDir == Directions.leftright) xdist = (e.X > this.Size.Width/2) ? 1 : -1;
					if(CurrentArrowDir == Directions.updown) ydist = (e.Y > (int)(5*yblock)) ? -1 : 1;
					lgb1 = new LinearGradientBrush(new RectangleF(2*xblock,2*yblock,6*xblock,6*yblock),selectcolor.Color,Color.White,90f);
					lgb2 = new LinearGradientBrush(new RectangleF(2*xblock,2*yblock,6*xblock,6*yblock),selectcolor.Color,Color.White,0f);
					this.Invalidate();
					hitpoint = new Point(e.X,e.Y);
					

					Graphics gf = this.CreateGraphics();
					gf.SmoothingMode = SmoothingMode.AntiAlias;
					
					if(CurrentArrowDir == Directions.leftright)myTimer.Tick += new EventHandler(TimerEventProcessor1);
					if(CurrentArrowDir == Directions.updown)myTimer.Tick += new EventHandler(TimerEventProcessor2);
					
					myTimer.Interval = 100;
					myTimer.Start();
					
					while(!exitflag1)Application.DoEvents();
					
				}
			
		}

		private void MySpin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
				myTimer.Stop();
				myTimer.Tick -= new EventHandler(TimerEventProcessor1);
				myTimer.Tick -= new EventHandler(TimerEventProcessor2);
				myTimer.Dispose();
				exitflag1 = true;
				buttondown = false;
				lgb1 = new LinearGradientBrush(new RectangleF(2*xblock,2*yblock,6*xblock,6*yblock),buttoncolor.Color,Color.White,90f);
				lgb2 = new LinearGradientBrush(new RectangleF(2*xblock,2*yblock,6*xblock,6*yblock),buttoncolor.Color,Color.White,0f);
				this.Invalidate();
		}


		/// <summary>
		/// While the button is held, xdist is the pixel offset right of centre and ydist is the
		/// offset above centre, so the signs that the tick handlers read follow the pointer.
		/// Because the mouse is captured while pressed, dragging outside the control still produces
		/// larger offsets.
		/// </summary>
		private void MySpin_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(buttondown)
			{
			
				xdist = -(this.Size.Width/2 - e.X);
				ydist = this.Size.Height/2 - e.Y;
				
				int xoffset;
				// A larger offset gives a faster timer. For example, an offset of 25 gives a 25 ms
				// interval and 65 gives 1 ms. An offset of exactly 10, 20, 30, 40, 50 or 60, or
				// one of 10 or less, falls to the 100 ms default.
				if(CurrentArrowDir == Directions.leftright) xoffset = Math.Abs(xdist); else xoffset = Math.Abs(ydist);
				if(xoffset > 10 && xoffset < 20) {myTimer.Interval = 50;}
				else if(xoffset > 20 && xoffset < 30){myTimer.Interval = 25;}
				else if(xoffset > 30 && xoffset < 40){myTimer.Interval = 10;}
				else if(xoffset > 40 && xoffset < 50){myTimer.Interval = 5;}
				else if(xoffset > 50 && xoffset < 60){myTimer.Interval = 2;}
				else if(xoffset > 60) {myTimer.Interval = 1;}else{myTimer.Interval = 100;}

			}
			
		}
		#endregion

		/// <summary>
		/// Runs on each tick in left/right mode, and the step grows with the horizontal offset. For
		/// example, with increment 0.05 and an offset of 45, each tick adds 10 × 0.05 = 0.5. Above
		/// 200 pixels, each tick grows the value by 8 percent but by at least one increment.
		/// Offsets on a band edge, such as exactly 40, take the single-increment branch.
		/// </summary>
		private void TimerEventProcessor1(Object myObject,EventArgs myEventArgs)
		{
			speed = 1;
			int xoffset = Math.Abs(xdist);
			if(xdist > 0) 
			{
				if(xoffset >20 && xoffset < 40) {CurrentValue += 5*speed*increment;}
				else if(xoffset >40 && xoffset < 60) {CurrentValue += 10*speed*increment;}
				else if(xoffset >60 && xoffset < 80) {CurrentValue += 20*speed*increment;}
				else if(xoffset >80 && xoffset < 100) {CurrentValue += 50*speed*increment;}
				else if(xoffset >100 && xoffset < 150) {CurrentValue += 100*speed*increment;}
				else if(xoffset >150 && xoffset < 200) {CurrentValue += 200*speed*increment;}
				else if(xoffset >200) {CurrentValue = Math.Max(CurrentValue * 1.08, CurrentValue + increment);}
				else{CurrentValue += increment;}
			}
			if(xdist < 0) 
			{
					if(xoffset >20 && xoffset < 40) {CurrentValue -= 5*speed*increment;}
					else if(xoffset >40 && xoffset < 60) {CurrentValue -= 10*speed*increment;}
					else if(xoffset >60 && xoffset < 80) {CurrentValue -= 20*speed*increment;}
					else if(xoffset >80 && xoffset < 100) {CurrentValue -= 50*speed*increment;}
					else if(xoffset >100 && xoffset < 150) {CurrentValue -= 100*speed*increment;}
					else if(xoffset >150 && xoffset < 200) {CurrentValue -= 200*speed*increment;}
					else if(xoffset >200) {CurrentValue = Math.Min(CurrentValue / 1.08, CurrentValue - increment);}
				else{CurrentValue -= increment;}				
				
			}

			if(CurrentValue < minval) CurrentValue = minval;
			if(CurrentValue > maxval) CurrentValue = maxval;
			
		}
		
		/// <summary>
		/// Runs on each tick in up/down mode, and its bands are narrower than in left/right mode.
		/// For example, an offset of 35 with increment 1 and speed 1 changes the value by 8 per
		/// tick. Offsets of 10 or less, and exact band edges, move by one increment.
		/// </summary>
		private void TimerEventProcessor2(Object myObject,EventArgs myEventArgs)
		{
			int yoffset = Math.Abs(ydist);
			if(ydist > 0) 
			{
					if(yoffset >10 && yoffset < 20) {CurrentValue += 2*speed*increment;}
					else if(yoffset >20 && yoffset < 30) {CurrentValue += 4*speed*increment;}
					else if(yoffset >30 && yoffset < 40) {CurrentValue += 8*speed*increment;}
					else if(yoffset >40 && yoffset < 60) {CurrentValue += 14*speed*increment;}
					else if(yoffset >60) {CurrentValue += 20*speed*increment;}
				else{CurrentValue += increment;}				
				
			}
			if(ydist < 0) 
			{
				if(yoffset >10 && yoffset < 20) {CurrentValue -= 2*speed*increment;}
				else if(yoffset >20 && yoffset < 30) {CurrentValue -= 4*speed*increment;}
				else if(yoffset >30 && yoffset < 40) {CurrentValue -= 8*speed*increment;}
				else if(yoffset >40 && yoffset < 60) {CurrentValue -= 14*speed*increment;}
				else if(yoffset >60) {CurrentValue -= 20*speed*increment;}
				else{CurrentValue -= increment;}				
				
			}
			if(CurrentValue < minval) CurrentValue = minval;
			if(CurrentValue > maxval) CurrentValue = maxval;
		}
		
	}
}
