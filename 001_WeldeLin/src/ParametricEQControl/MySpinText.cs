/*
 * A numeric spin control that pairs an embedded NumericTextBox with a round, self-drawn arrow
 * button, laid out on a grid of 30 by 10 units scaled to the control's size. Resize and
 * ButtonPosition compute the unit sizes, the button offset, the arrow polygon, the hit region and
 * the gradient brushes, and Paint and MouseDown read these shared fields. Pressing the button
 * hooks a timer tick handler that steps CurrentValue by a multiple of Increment, and MouseMove
 * picks the step size and tick interval from how far the pointer is dragged from the button. Every
 * value change goes through the CurrentValue setter, which clamps, rounds, updates the text box
 * and raises ValueChanged only on a real change, while text box edits flow back in through
 * textbox1_ValueChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using WeldeLin;

namespace ParametricEQControl
{
	[Category("RequiresMouseEvents")]
	public class MySpinText : WeldeLin.FilterBase
	{ 
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Ten vertices of the double-headed arrow, in pixels, rebuilt by SetArrowDir whenever the
		/// size, offset or direction changes.
		/// </summary>
		private System.Drawing.PointF[] points;
		/// <summary>
		/// One grid unit: Width / 30 horizontally and Height / 10 vertically, so the minimum 60 x
		/// 20 control gives 2 x 2 pixel units.
		/// </summary>
		private float xblock;
		private float yblock;
		/// <summary>
		/// Horizontal shift of the button: 0 when it sits left of the text box, 20 units when it
		/// sits right, which moves the 9-unit ellipse from x 0.5–9.5 to x 20.5–29.5.
		/// </summary>
		private float offset;
		
		/// <summary>
		/// Ellipse path of the button and the region built from it; MouseDown uses the region as
		/// the hit test, so it must exist before the first click, which the constructor's Resize
		/// call ensures.
		/// </summary>
		private GraphicsPath gp;
		private Region reg;
		
		/// <summary>
		/// Set while the button is pressed so MouseMove only retunes the timer during a press.
		/// </summary>
		private bool buttondown;
		private Point hitpoint;
		/// <summary>
		/// Signed drag distances read by the tick handlers; the sign picks the direction and the
		/// magnitude picks the step size.
		/// </summary>
		private int xdist;
		private int ydist;
		
		/// <summary>
		/// lgb1 has a vertical gradient (90°) for the up/down arrow, lgb2 a horizontal one for the
		/// left/right arrow; both are rebuilt whenever the color, geometry or pressed state
		/// changes.
		/// </summary>
		private LinearGradientBrush lgb1;
		private LinearGradientBrush lgb2;
		
		private System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
		
		/// <summary>
		/// Ends the message-pumping loop in MouseDown once MouseUp sets it.
		/// </summary>
		private bool exitflag1;
		public NumericTextBox textbox1;
		
		public enum Directions{updown, leftright}
		
        //local variables..
		private Directions CurrentArrowDir;
		private double minval;
		private double maxval = 10000;
		private double increment;
		private int decimals;
		private double currentval;
		/// <summary>
		/// Multiplier for the timer step sizes.
		/// </summary>
		private int speed = 1;

		//colored brushes....
        public SolidBrush buttoncolor = new SolidBrush(Color.CornflowerBlue);
        public SolidBrush selectcolor = new SolidBrush(Color.Yellow);

        public Font TextBoxFont
        {
            get { return textbox1.Font; }
            set { textbox1.Font = value; }
        }

		/// <summary>
		/// Changing the direction rebuilds the arrow polygon before repainting, since Paint draws
		/// the stored points.
		/// </summary>
		public Directions SetArrowDirection
		{
            get { return CurrentArrowDir; }
			set
			{
				CurrentArrowDir = value;
				SetArrowDir();
				this.Invalidate();
			}
		}

		/// <summary>
		/// Raising the minimum above the current value also moves the value up through
		/// CurrentValue, so ValueChanged can fire from here.
		/// </summary>
		public double SetMin
		{
			get
			{
				return minval;
			}
			
			set
			{
				minval = value;
				textbox1.Minimum = value;
				
				if (currentval < value)
				{
					CurrentValue = value;
				}
			}
		}

		/// <summary>
		/// Lowering the maximum below the current value pulls the value down through CurrentValue,
		/// which can raise ValueChanged.
		/// </summary>
		public double SetMax
		{
			get
			{
				return maxval;
			}
			
			set
			{
				maxval = value;
				textbox1.Maximum = value;
				
				if (currentval > value)
				{
					CurrentValue = value;
				}
			}
		}

		/// <summary>
		/// Clamped to 1–10; for example 15 is stored as 10 and 0 as 1.
		/// </summary>
		public int SetSpeed
		{
			get
			{
				return speed;
			}
			
			set
			{
				if (value < 1)
				{
					value = 1;
				}
				
				if (value > 10)
				{
					value = 10;
				}
				speed = value;
			}
		}

		public double Increment
		{
			get
			{
				return increment;
			}
			
			set
			{
				increment = value;
			}
		}

		public int Decimals
		{
			get
			{
				return decimals;
			}
			
			set
			{
				decimals = value;
				textbox1.Decimals = value;
			}
		}

		public double CurrentValue
		{
            get
			{
				return currentval;
			}

			// Clamps to [minval, maxval], rounds to Decimals through decimal arithmetic (3.14159
			// with 2 decimals becomes 3.14), updates the text box and repaints. The cast to
			// decimal throws OverflowException for NaN or magnitudes beyond about 7.9e28, which
			// the clamp only lets through if the limits themselves are that large.
			set
			{
				double previousvalue = currentval;
				
				if (value <= minval)
                    value = minval;
                if (value >= maxval)
                    value = maxval;
                
				currentval = (double) Math.Round((decimal) value, decimals);
				textbox1.Value = currentval;
				this.Invalidate();

                // Comparing with the value before clamping and rounding means a step that lands on
                // a limit already reached raises no event.
                if (previousvalue != currentval)
                {
                    OnValueChanged();
                }
			}
		}

		public double SetInitialValue
		{
			get
			{
				return currentval;
			}

			// Clamps like CurrentValue but neither rounds, repaints nor raises ValueChanged.
			set
			{
                if (value <= minval)
                    value = minval;
                if (value >= maxval)
                    value = maxval;

                currentval = value;
				textbox1.Value = currentval;
			}
		}

		public Color SetButtonColor
		{
			get
			{
				return buttoncolor.Color;
			}

			set
			{
				buttoncolor.Color = value;
				this.Invalidate();
			}
		}

		public Color SetSelectColor
		{
			get
			{
				return selectcolor.Color;
			}

			set
			{
				selectcolor.Color = value;
				this.Invalidate();
			}
		}

		public enum ButtonPos{left,right}

		public ButtonPos CurrentPos = ButtonPos.left;

		/// <summary>
		/// Setting this recomputes the offset first, because UpdateControl, SetArrowDir and the
		/// brushes all place the button using it.
		/// </summary>
		public ButtonPos ButtonPosition
		{
            get { return CurrentPos; }
			set
			{
				CurrentPos = value;
				if(CurrentPos == ButtonPos.left)
				{
					offset = 0;
				}

				if(CurrentPos == ButtonPos.right)
				{
					offset = 20 * xblock;
				}

				UpdateControl();
				SetArrowDir();
				lgb1 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 90);
				lgb2 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 0f);
				this.Invalidate();
			}
		}

		/// <summary>
		/// InitializeComponent sets the size before Resize is hooked up and before textbox1 exists,
		/// so the layout, region and brushes are computed by the explicit Resize call at the end,
		/// after the text box is created.
		/// </summary>
		public MySpinText()
		{
			InitializeComponent();
			// Double buffering with all painting in WM_PAINT keeps the repeated Invalidate calls
			// during a spin from flickering.
			this.SetStyle(ControlStyles.DoubleBuffer, true); 
			this.SetStyle(ControlStyles.UserPaint, true); 
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true); 
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
						
			points = new PointF[10];
			gp = new GraphicsPath();
			textbox1 = new NumericTextBox();
			textbox1.ForeColor = System.Drawing.Color.Gray;			
			textbox1.Size = new Size(39, 20);
			textbox1.BorderStyle = BorderStyle.FixedSingle;			
			textbox1.BackColor = System.Drawing.SystemColors.Info;			
			textbox1.TextAlign = HorizontalAlignment.Center;
			textbox1.AutoSize = false;			
			// Passes the defaults of 0 and 10000 to the text box so both controls agree on the
			// range from the start.
			textbox1.Minimum = SetMin;
			textbox1.Maximum = SetMax;
			textbox1.Text = currentval.ToString();
			textbox1.ValueChanged += new System.EventHandler(this.textbox1_ValueChanged);
			
			textbox1.TextAlign = HorizontalAlignment.Center;
			this.Controls.AddRange(new Control[] { textbox1 });
			MySpinText_Resize(this, new System.EventArgs());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) 
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "MySpinText";
			this.Size = new System.Drawing.Size(60, 20);
			
			this.EnabledChanged += new System.EventHandler(this.MySpinText_EnabledChanged);
			this.Resize += new System.EventHandler(this.MySpinText_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MySpinText_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MySpinText_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MySpinText_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MySpinText_MouseDown);
			
		}

		/// <summary>
		/// Draws the filled and outlined ellipse, then the arrow with the matching gradient, and
		/// rebuilds the hit region from the current offset.
		/// </summary>
		private void MySpinText_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(this.Enabled)
			{
				Graphics g = e.Graphics;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

				if(CurrentArrowDir == Directions.updown)
				{
					g.FillEllipse(buttoncolor,xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
					g.DrawEllipse(Pens.DarkBlue, xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
					g.FillPolygon(lgb1, points, System.Drawing.Drawing2D.FillMode.Winding);
				}
				
				if(CurrentArrowDir == Directions.leftright)
				{
					g.FillEllipse(buttoncolor,xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
					g.DrawEllipse(Pens.DarkBlue, xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
					g.FillPolygon(lgb2, points, System.Drawing.Drawing2D.FillMode.Winding);
				}

				g.DrawPolygon(Pens.Black, points);

				gp.Reset();
				gp.AddEllipse(xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
				reg = new Region(gp);
			}
			else
			{
				Graphics g = e.Graphics;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				
				// When disabled, the brushes are replaced with gray ones;
				// MySpinText_EnabledChanged restores the colored ones on re-enabling.
				lgb1 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), Color.Gray, Color.White, 90);
				lgb2 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), Color.Gray, Color.White, 0f);

				if(CurrentArrowDir == Directions.updown)
				{
					g.FillEllipse(new SolidBrush(Color.Gray),xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
					g.DrawEllipse(Pens.Black, xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
					g.FillPolygon(lgb1, points, System.Drawing.Drawing2D.FillMode.Winding);
				}				

				if(CurrentArrowDir == Directions.leftright)
				{
					g.FillEllipse(new SolidBrush(Color.Gray),xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
					g.DrawEllipse(Pens.Black, xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
					g.FillPolygon(lgb2, points, System.Drawing.Drawing2D.FillMode.Winding);
				}

				g.DrawPolygon(Pens.Black, points);

				gp.Reset();
				gp.AddEllipse(xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
				reg = new Region(gp);
			}
		}

		/// <summary>
		/// Enforces a minimum of 60 x 20; assigning Size here raises Resize again, and the second
		/// pass goes through with the corrected size.
		/// </summary>
		private void MySpinText_Resize(object sender, System.EventArgs e)
		{
			if(this.Size.Width < 60)
			{
				this.Size = new System.Drawing.Size(60, this.Size.Height);
			}
			
			if(this.Size.Height < 20)	
			{
				this.Size = new System.Drawing.Size(this.Size.Width, 20);
			}
						
			xblock = this.Size.Width / 30f;
			yblock = this.Size.Height / 10f;
			
			if(CurrentPos == ButtonPos.left)
			{
				// With the button on the left, the text box starts at 10.5 units and is Width − 11
				// units wide: at 60 x 20 that is x = 21, width 38, height 18.
				textbox1.Location = new Point((int) (10 * xblock + xblock / 2), ((int) yblock / 2));
				textbox1.Size = new Size(((int) ((this.Size.Width - 11 * xblock))), (int) (9 * yblock));
				
				float fontsize = 6.75F;
				textbox1.Font = new Font(this.Font.FontFamily, fontsize);
				
				gp.Reset();
				gp.AddEllipse(xblock / 2 , yblock / 2, 9 * xblock, 9 * yblock);
				reg = new Region(gp);
			}
						
			if(CurrentPos == ButtonPos.right)
			{
				// With the button on the right, the text box starts at half a unit and ends where
				// the button's ellipse begins.
				textbox1.Location = new Point((int) (xblock / 2), ((int) yblock / 2));
				textbox1.Size = new Size(((int) ((this.Size.Width - 11 * xblock))), (int) (9 * yblock));
				
				float fontsize = 6.75F;
				textbox1.Font = new Font(this.Font.FontFamily, fontsize);
				
				gp.Reset();
				gp.AddEllipse(xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
				reg = new Region(gp);
			}

			// The offset is set here, after the text box layout, and the arrow points and brushes
			// built below use this new value.
			if(CurrentPos == ButtonPos.left)
			{
				offset = 0;
			}

			if(CurrentPos == ButtonPos.right)
			{
				offset = 20 * xblock;
			}

			SetArrowDir();

			lgb1 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 90);
			lgb2 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 0f);

			this.Invalidate();
		}

		/// <summary>
		/// Coordinates are grid units plus the offset: up/down has its tips at (5, 2) and (5, 8)
		/// with a shaft from x 4 to 6, and left/right has its tips at (2, 5) and (8, 5) with a
		/// shaft from y 4 to 6.
		/// </summary>
		private void SetArrowDir()
		{
			switch(CurrentArrowDir)
			{
				case Directions.updown:
					points[0] = new PointF(5 * xblock + offset, 2 * yblock);
					points[1] = new PointF(7 * xblock + offset, 4 * yblock);
					points[2] = new PointF(6 * xblock + offset, 4 * yblock);
					points[3] = new PointF(6 * xblock + offset, 6 * yblock);
					points[4] = new PointF(7 * xblock + offset, 6 * yblock);
					points[5] = new PointF(5 * xblock + offset, 8 * yblock);
					points[6] = new PointF(3 * xblock + offset, 6 * yblock);
					points[7] = new PointF(4 * xblock + offset, 6 * yblock);
					points[8] = new PointF(4 * xblock + offset, 4 * yblock);
					points[9] = new PointF(3 * xblock + offset, 4 * yblock);
					break;

				case Directions.leftright:
					points[0] = new PointF(2 * xblock + offset, 5 * yblock);
					points[1] = new PointF(4 * xblock + offset, 3 * yblock);
					points[2] = new PointF(4 * xblock + offset, 4 * yblock);
					points[3] = new PointF(6 * xblock + offset, 4 * yblock);
					points[4] = new PointF(6 * xblock + offset, 3 * yblock);
					points[5] = new PointF(8 * xblock + offset, 5 * yblock);
					points[6] = new PointF(6 * xblock + offset, 7 * yblock);
					points[7] = new PointF(6 * xblock + offset, 6 * yblock);
					points[8] = new PointF(4 * xblock + offset, 6 * yblock);
					points[9] = new PointF(4 * xblock + offset, 7 * yblock);
					break;
			}
		}
		
		/// <summary>
		/// Only clicks inside the button's ellipse start spinning. The initial xdist or ydist of ±1
		/// has magnitude 1, so the first step uses the single-increment branch of the tick
		/// handlers.
		/// </summary>
		private void MySpinText_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(reg.IsVisible(e.X, e.Y))
			{
				buttondown = true;

				if(CurrentArrowDir == Directions.leftright)
				{
					if(ButtonPosition == ButtonPos.left)
					{
						// The button's centre is at 5 units, or 25 units when it sits on the
						// right; a click right of the centre steps up and a click left of it steps
						// down.
						if(e.X > (int) (5 * xblock))
						{
							xdist = 1;
						}
						
						else
						{
							xdist = -1;
						}
					}
					
					if(ButtonPosition == ButtonPos.right)
					{
						if(e.X > (int) (25 * xblock))
						{
							xdist = 1;
						}
						
						else
						{
							xdist = -1;
						}
					}
				}
				
				if(CurrentArrowDir == Directions.updown)
				{
					// Screen y grows downward, so a click below the middle steps down and one
					// above steps up.
					if(e.Y > (int) (5 * yblock))
					{
						ydist = -1;
					}
					
					else
					{
						ydist = 1;
					}
				}
                		
				// Repaints the arrow in the select color while the button is held.
				lgb1 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), selectcolor.Color, Color.White, 90);
				lgb2 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), selectcolor.Color, Color.White, 0f);
                
				this.Invalidate();

				hitpoint = new Point(e.X,e.Y);
				Graphics g = this.CreateGraphics();
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

				if(CurrentArrowDir == Directions.leftright)
				{
					// Handles are added per press and removed in MouseUp, so only the handler
					// matching the arrow direction runs on each tick.
					myTimer.Tick += new EventHandler(TimerEventProcessor1);
					TimerEventProcessor1(this, EventArgs.Empty);
				}

				if(CurrentArrowDir == Directions.updown)
				{
					myTimer.Tick += new EventHandler(TimerEventProcessor2);
					TimerEventProcessor2(this, EventArgs.Empty);
				}

				// Every press takes one step at once, then repeats every 100 ms until MouseMove picks a
				// faster interval.
				myTimer.Interval = 100;
				myTimer.Start();

				// Keeps MouseDown from returning while pumping messages, so timer ticks, MouseMove
				// and MouseUp are processed during the press; the loop ends when MouseUp sets
				// exitflag1.
				while (exitflag1 == false)
				{
					Application.DoEvents();
				}			
			}
		}
		
		/// <summary>
		/// Removing with new delegate instances works because delegates for the same method and
		/// target compare equal.
		/// </summary>
		private void MySpinText_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			myTimer.Stop();
			myTimer.Tick -= new EventHandler(TimerEventProcessor1);
			myTimer.Tick -= new EventHandler(TimerEventProcessor2);
			myTimer.Dispose();

			exitflag1 = true;
			buttondown = false;
			// Restores the unpressed button color in the arrow brushes.
			lgb1 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 90);
			lgb2 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 0f);
			this.Invalidate();
		}

		private void MySpinText_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(buttondown)
			{
				// Measures from Width / 6 plus the offset; on a 60-pixel control with the button
				// left, a pointer at x = 45 gives xdist = 35.
				xdist = -(((this.Size.Width / 6) + ((int) offset)) - e.X);
				// Positive when the pointer is above the vertical middle, so dragging up steps up.
				ydist = (this.Size.Height / 2) - e.Y;

				if(CurrentArrowDir == Directions.leftright)
				{					
					// Horizontal spinning ticks every 24 ms; the step size grows with distance
					// instead.
					myTimer.Interval = 24;
				}

				else
				{
					// Vertical spinning speeds up with distance: 35 pixels from the middle ticks
					// every 10 ms and over 60 every 1 ms. Values exactly on a boundary (10, 20, …,
					// 60) and anything under 10 fall back to 100 ms.
					int temp;
					temp = Math.Abs(ydist);

					if(temp > 10 && temp < 20)
					{
						myTimer.Interval = 50;
					}

					else
					{
						if(temp > 20 && temp < 30)
						{
							myTimer.Interval = 25;
						}

						else
						{
							if(temp > 30 && temp < 40)
							{
								myTimer.Interval = 10;
							}

							else
							{
								if(temp > 40 && temp < 50)
								{
									myTimer.Interval = 5;
								}

								else
								{
									if(temp > 50 && temp < 60)
									{
										myTimer.Interval = 2;
									}

									else
									{
										if(temp > 60)
										{
											myTimer.Interval = 1;
										}

										else
										{
											myTimer.Interval = 100;
										}
									}
								}
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Picks a step from |xdist|: 20–40 px gives 5 increments, rising through 10, 20, 50, 100
		/// and 200 up to 200 px. Boundary values and distances under 20 take one increment. For
		/// example xdist = 35 with increment 0.5 adds 2.5 per tick.
		/// </summary>
		private void TimerEventProcessor1(Object myObject,	EventArgs myEventArgs)
		{
			// Assigning 1 here means the horizontal step multipliers ignore the value set through
			// SetSpeed.
			speed = 1;
			int temp;
			temp = Math.Abs(xdist);
				
			if(xdist > 0)
			{	
				if(temp > 20 && temp < 40)
				{
					CurrentValue += (5 * speed * increment);
				}
				
				else
				{
					if(temp > 40 && temp < 60)
					{
						CurrentValue += (10 * speed * increment);
					}
					
					else	
					{
						if(temp > 60 && temp < 80)
						{
							CurrentValue += (20 * speed * increment);
						}

						else
						{
							if(temp > 80 && temp < 100)
							{
								CurrentValue += (50 * speed * increment);
							}

							else
							{
								if(temp > 100 && temp < 150)
								{
									CurrentValue += (100 * speed * increment);
								}
						
								else
								{
									if(temp > 150 && temp < 200)
									{
										CurrentValue += (200 * speed * increment);
									}

									else
									{
										if(temp > 200)
										{
											// Beyond 200 px the value grows by 8 %, and by at
											// least one increment. For example, 50 becomes 54,
											// and 0 becomes the increment.
											CurrentValue = Math.Max(CurrentValue * 1.08, CurrentValue + increment);
										}
						
										else
										{
											CurrentValue += increment;
										}
									}
								}
							}
						}
					}
				}
			}
			
			if(xdist < 0)
			{
				if(temp > 20 && temp < 40)
				{
					CurrentValue -= (5 * speed * increment);
				}
				
				else
				{
					if(temp > 40 && temp < 60)
					{
						CurrentValue -= (10 * speed * increment);
					}
					
					else		
					{
						if(temp > 60 && temp < 80)
						{
							CurrentValue -= (20 * speed * increment);
						}
						
						else
						{
							if(temp > 80 && temp < 100)
							{
								CurrentValue -= (50 * speed * increment);
							}
							
							else
							{
								if(temp > 100 && temp < 150)
								{
									CurrentValue -= (100 * speed * increment);
								}
						
								else
								{
									if(temp > 150 && temp < 200)
									{
										CurrentValue -= (200 * speed * increment);
									}
								
									else
									{
										if(temp > 200)
										{
											// Dividing by 1.08 shrinks the value, by at least
											// one increment. For example, 54 becomes 50, and 0
											// becomes minus the increment.
											CurrentValue = Math.Min(CurrentValue / 1.08, CurrentValue - increment);
										}
						
										else
										{
											CurrentValue -= increment;
										}
									}
								}
							}
						}
					}
				}
			}
			
			// Each assignment above already goes through the clamping CurrentValue setter, so
			// these checks see an in-range value.
			if (CurrentValue < minval)
			{	
				CurrentValue = minval;
			}

			if (CurrentValue > maxval)
			{	
				CurrentValue = maxval;
			}

			// Writes the rounded value back as text after every tick.
			textbox1.Text = CurrentValue.ToString(); 
		}
			

		/// <summary>
		/// Picks a step from |ydist|: 2, 4, 8, 14 or 20 increments times speed as the distance
		/// passes 10, 20, 30, 40 and 60 pixels, and one increment on boundaries or under 10. For
		/// example ydist = 25 with increment 1 and speed 3 adds 12 per tick.
		/// </summary>
		private void TimerEventProcessor2(Object myObject,	EventArgs myEventArgs)
		{
			int temp;
			temp = Math.Abs(ydist);

			if(ydist > 0)
			{
				if(temp > 10 && temp < 20)
				{
					CurrentValue += (2 * speed * increment);
				}
				
				else
				{
					if(temp > 20 && temp < 30)
					{
						CurrentValue += (4 * speed * increment);
					}
					
					else		
					{
						if(temp > 30 && temp < 40)
						{
							CurrentValue += (8 * speed * increment);
						}
						
						else
						{
							if(temp > 40 && temp < 60)
							{
								CurrentValue += (14 * speed * increment);
							}
							
							else
							{
								if(temp > 60)
								{
									CurrentValue += (20 * speed * increment);
								}
						
								else
								{
									CurrentValue += increment;
								}
							}
						}
					}
				}
			}
			
			if(ydist < 0)
			{
				if(temp > 10 && temp < 20)
				{
					CurrentValue -= (2 * speed * increment);
				}
				
				else
				{
					if(temp > 20 && temp < 30)
					{
						CurrentValue -= (4 * speed * increment);
					}
					
					else		
					{
						if(temp > 30 && temp < 40)
						{
							CurrentValue -= (8 * speed * increment);
						}
						
						else
						{
							if(temp > 40 && temp < 60)
							{
								CurrentValue -= (14 * speed * increment);
							}
							
							else
							{
								if(temp > 60)
								{
									CurrentValue -= (20 * speed * increment);
								}
						
								else
								{
									CurrentValue -= increment;
								}
							}
						}
					}
				}
			}
			
			if (CurrentValue < minval)
			{	
				CurrentValue = minval;
			}
			
			if (CurrentValue > maxval)
			{	
				CurrentValue = maxval;
			}

			textbox1.Text = CurrentValue.ToString(); 
		}

		private void MySpinText_Enter(object sender, KeyEventArgs k)
		{
			if(k.KeyData == Keys.Return)
			{
				try
				{ 
					CurrentValue = Convert.ToDouble(textbox1.Text);
				}
			
				catch
				{ 
					CurrentValue = currentval;
				}
			}
		}

		/// <summary>
		/// Repositions the text box and hit region for the current button side without resizing
		/// anything; on the right the text box is centred vertically using its own height.
		/// </summary>
		private void UpdateControl()
		{
			if(CurrentPos == ButtonPos.left)
			{
				textbox1.Location = new Point((int) (10 * xblock + xblock / 2), ((int) yblock / 2));
				gp.Reset();
				gp.AddEllipse(xblock / 2 , yblock / 2, 9 * xblock, 9 * yblock);
				reg = new Region(gp);
			}

			if(CurrentPos == ButtonPos.right)
			{
				textbox1.Location = new Point((int) (xblock / 2), ((int) (5 * yblock- textbox1.Height / 2)));
				gp.Reset();
				gp.AddEllipse(xblock / 2 + offset, yblock / 2, 9 * xblock, 9 * yblock);
				reg = new Region(gp);
			}
		}

        public event EventHandler ValueChanged;
        /// <summary>
        /// Raised only from the CurrentValue setter, after the new value is stored and shown, and
        /// only when it differs from the previous one.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            EventArgs data = new EventArgs();
            if (ValueChanged != null)
                ValueChanged(this, data);
        }

		/// <summary>
		/// Re-enabling restores the colored brushes that the disabled paint path replaced with
		/// gray; disabling needs nothing here because Paint switches to gray itself.
		/// </summary>
		private void MySpinText_EnabledChanged(object sender, System.EventArgs e)
		{
			if(this.Enabled)
			{
				lgb1 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 90);
				lgb2 = new LinearGradientBrush(new RectangleF(2 * xblock + offset, 2 * yblock, 6 * xblock, 6 * yblock), buttoncolor.Color, Color.White, 0f);
				this.Invalidate();
			}
		}

        /// <summary>
        /// Routes values typed into the text box through CurrentValue, so they are clamped, rounded
        /// and reported like spun values.
        /// </summary>
        private void textbox1_ValueChanged(object sender, EventArgs e)
        {
            CurrentValue = textbox1.Value;
        }
	}
}
