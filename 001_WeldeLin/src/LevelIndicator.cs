using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace WeldeLin
{
	/// <summary>
	/// Implementation of the <see cref="UserControl"/> class to indicate a value by a level.
	/// </summary>
	public class LevelIndicator : UserControl
	{
		#region Declarations

		/// <summary>System.Container object for the <see cref="LevelIndicator"/> class</summary>
		private System.ComponentModel.Container components = null;
		/// <summary>LinearGradientBrush object for the progress indicator color in the <see cref="LevelIndicator"/> class</summary>
		private LinearGradientBrush lgb1;
		/// <summary>double value for the <see cref="LevelIndicator"/> class</summary>
		private double yunit;
		/// <summary>int value for the <see cref="LevelIndicator"/> class</summary>
		private int peakposition = 0;
		/// <summary>int value for the <see cref="LevelIndicator"/> class</summary>
		private int position = 0;
		/// <summary>int value for the <see cref="LevelIndicator"/> class</summary>
		private int repcount = 0;
		/// <summary>Rectangle object for the <see cref="LevelIndicator"/> class</summary>
		private Rectangle levelrect;
		/// <summary>bool value whether to use reverse levels or not in the <see cref="LevelIndicator"/> class</summary>
		private bool reverse = false;
		/// <summary>bool value whether to show peak position of the level indication or not in the <see cref="LevelIndicator"/> class</summary>
		private bool peakmeter = false;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the position of the level indicator.
		/// </summary>
		public int Position
		{
			get{ return position; }
			set
			{
				// Out-of-range input is clamped rather than rejected, so the level rectangle never
				// exceeds the control height.
				if(value < 0)
				{
					value = 0;
				}
				if(value > 100)
				{
					value = 100;
				}
				position = value;
				if(peakmeter)
				{
					// A new high, or a level equal to the held peak, moves the marker up at once
					// and restarts the hold count.
					if(position >= peakposition)
					{
						peakposition = position;
						repcount = 0;
					}
					else if(repcount > 15)
					{
						peakposition--;
						if(peakposition <= position)
						{
							repcount = 0;
						}
					}
				}
				// The hold count rises on every update, including while the peak is falling, so it
				// is only restarted by a new high or when the falling peak meets the level.
				repcount++;
				if(!reverse)
				{
					// Normal mode grows the bar upward from the bottom edge; yunit converts
					// percent to pixels, e.g. a height of 200 gives 2.0 and position 40 gives an
					// 80 pixel bar starting at y 120.
					levelrect = new Rectangle(0, this.Height - (int)(yunit * position), this.Width, (int)(yunit * position));
				}
				else
				{
					// Reversed mode grows the bar downward from the top edge.
					levelrect = new Rectangle(0, 0, this.Width, (int)(yunit * position));
				}
				this.Invalidate();
			}
		}
		/// <summary>
		/// Gets or sets whether the level gradient should be reversed or not.
		/// </summary>
		public bool Reverse
		{
			get{ return reverse; }
			set
			{
				reverse = value;
				// The gradient colours and the bar's anchoring edge both depend on the direction,
				// so both are rebuilt here.
				UpdateParams();
			}
		}
		/// <summary>
		/// Gets or sets whether to display a peak meter or not.
		/// </summary>
		public bool PeakMeter
		{
			get{ return peakmeter; }
			set { peakmeter = value; }
		}

		#endregion

		/// <summary>
		/// Instance constructor for the <see cref="LevelIndicator"/> class.
		/// </summary>
		public LevelIndicator()
		{
			// Double buffering together with painting only in WM_PAINT avoids flicker when the
			// level is updated many times per second.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			InitializeComponent();
			// Builds the brush and yunit before the first Position update or paint, since both are
			// used there.
			LevelIndicator_Resize(this, new EventArgs());
		}

		/// <summary>
		/// Disposes the resources allocated for the <see cref="LevelIndicator"/> instance.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Gets called when some of the control's properties are initialized.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "LevelIndicator";
			this.Resize += new EventHandler(LevelIndicator_Resize);
			this.Paint += new PaintEventHandler(LevelIndicator_Paint);
		}

		#endregion

		/// <summary>
		/// Called whenever the control is repainted.
		/// </summary>
		/// <param name="sender">Object that sent the event</param>
		/// <param name="e">Arguments reqarding the event</param>
		private void LevelIndicator_Paint(object sender, PaintEventArgs e)
		{
			using(SolidBrush backBrush = new SolidBrush(BackColor))
			{
				FillRoundedRectangle(ClientRectangle, 2f, e.Graphics, backBrush);
			}
			e.Graphics.FillRectangle(lgb1, levelrect);
			// The peak marker is drawn only in normal mode, as a 2 pixel line just above the peak
			// level.
			if(peakmeter & !reverse)
			{
				e.Graphics.FillRectangle(Brushes.Lime, 0, Height - (int)(yunit * peakposition) - 2, Width, 2);
			}
		}

		/// <summary>
		/// Called whenever the control is resized.
		/// </summary>
		/// <param name="sender">Object that sent the event</param>
		/// <param name="e">Arguments reqarding the event</param>
		private void LevelIndicator_Resize(object sender, EventArgs e)
		{
			UpdateParams();
			this.Invalidate();
		}

		/// <summary>
		/// Gets called whenever one of the progres reated properties changes.
		/// Updates all required properties and invalidates the control.
		/// </summary>
		private void UpdateParams()
		{
			if(!reverse)
			{
				// The brush spans the whole client area, so a bar always shows the part of the
				// gradient that matches its height, not the full range.
				if(ClientRectangle.Width > 0 && ClientRectangle.Height > 0)
				{
					lgb1 = new LinearGradientBrush(ClientRectangle, Color.Red, Color.Yellow, 90);
				}
			
				// yunit is recomputed on every resize, so a stored position keeps its percentage
				// when the control's height changes.
				yunit = this.Height / 100.00;
				levelrect = new Rectangle(0, this.Height - (int)(yunit * position), this.Width, (int)(yunit * position));
			}
			else
			{
				if(ClientRectangle.Width > 0 && ClientRectangle.Height > 0)
				{
					lgb1 = new LinearGradientBrush(ClientRectangle, Color.Yellow, Color.Lime, 90);
				}

				yunit = this.Height / 100.00;
				levelrect = new Rectangle(0, 0, this.Width, (int)(yunit * position));
			}
		}

		/// <summary>
		/// Helper method for filling a rounded-shaped rectangle.
		/// </summary>
		/// <param name="rect">The rectangle to be filled</param>
		/// <param name="radius">Radius of the rectangle</param>
		/// <param name="g">Graphics object</param>
		/// <param name="b">Brush to be used for filling</param>
		private void FillRoundedRectangle(RectangleF rect, float radius, Graphics g, Brush b)
		{
			// The four corner ellipses plus the two crossing rectangles form the rounded shape;
			// every piece is shifted one pixel left and widened by one.
			g.FillEllipse(b, rect.X - 1, rect.Y,
				(radius * 2) + 1, radius * 2);

			g.FillEllipse(b, rect.X - 1 + rect.Width - (radius * 2), rect.Y,
				(radius * 2) + 1, radius * 2);

			g.FillEllipse(b, rect.X - 1, rect.Y + rect.Height - (radius * 2),
				(radius * 2) + 1, radius * 2);

			g.FillEllipse(b, rect.X - 1 + rect.Width - (radius * 2),
				rect.Y + rect.Height - (radius * 2),
				(radius * 2) + 1, radius * 2);
			
			g.FillRectangle(b, rect.X - 1 + radius, rect.Y + 0,
				rect.Width - (radius * 2) + 1, rect.Height);

			g.FillRectangle(b, rect.X - 1, rect.Y + radius,
				rect.Width + 1, rect.Height - (radius * 2));
		}
	}
}
