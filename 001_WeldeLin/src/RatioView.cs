/*
 * Draws a square, rounded-corner panel with a gradient rim and a black face, and a lime line
 * across the face shows a ratio from 1 to 15. Setting Ratio clamps the value and requests a
 * repaint. OnPaint builds the rim and face with GetRoundRect, clips to the face and draws the
 * segment that GetPoints computes from the current size. The Resize handler keeps width and height
 * equal, so the slope of the line depends only on the ratio.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin
{
	public class RatioView : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		public double Ratio
		{
			get
			{
				return ratio;
			}
			set
			{
				// Values below 1 become 1 and values above 15 become 15 before they are stored and
				// a repaint is requested.
				if(ratio!=value)
				{
					if(value<1)
					{
						value = 1;
					}
					if(value>15)
					{
						value = 15;
					}
					ratio = value;
					Invalidate();
				}
			}
		}
		private double ratio = 1;

		public RatioView()
		{
			//
			// Required for Windows Form Designer support
			//
			SetStyle(ControlStyles.DoubleBuffer,true);
			// Double buffering, with all painting done in OnPaint, avoids flicker. ResizeRedraw
			// repaints the whole control whenever its size changes.
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			SetStyle(ControlStyles.ResizeRedraw,true);
			InitializeComponent();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
			// 
			// RatioView
			// 
			this.Name = "RatioView";
			this.Resize += new System.EventHandler(this.RatioView_Resize);

		}
		#endregion

		private void RatioView_Resize(object sender, System.EventArgs e)
		{
			// Grows the smaller side to match the larger, so a 30x50 resize becomes 50x50. Setting
			// Width raises Resize again, and that second pass finds the sides already equal.
			if(Width<Height)
				Width = Height;
			if(Height<Width)
				Height = Width;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			LinearGradientBrush gradientBrush = new LinearGradientBrush(ClientRectangle,Color.FromKnownColor(KnownColor.ControlDarkDark),Color.FromKnownColor(KnownColor.ControlLightLight),45);
			e.Graphics.SmoothingMode	= SmoothingMode.AntiAlias;
			Rectangle rect1 = new Rectangle(0,0,Width-1,Height-1);
			// The face is inset by 2 pixels on each side, which leaves a rim of about 2 pixels
			// where the gradient shows through.
			Rectangle rect2 = new Rectangle(2,2,Width-5,Height-5);
			e.Graphics.FillPath(gradientBrush,GetRoundRect(rect1,5));
			e.Graphics.FillPath(Brushes.Black,GetRoundRect(rect2,5));
			// Clipping to the face keeps the line inside the rounded black area, since the line's
			// ends usually lie outside the control.
			e.Graphics.Clip = new Region(GetRoundRect(rect2,5));
			e.Graphics.DrawLine(new Pen(Brushes.Lime,2),GetPoints(ratio)[0],GetPoints(ratio)[1]);
		}

		GraphicsPath GetRoundRect(Rectangle rect, int radius)
		{
			int x = rect.Width;
			int y = rect .Height;
				
			// Traces the outline clockwise from the top edge. Each straight side stops radius
			// pixels short of a corner, and a quarter-circle arc of diameter 2*radius joins it to
			// the next side.
			GraphicsPath graphicsPath = new GraphicsPath();
			graphicsPath.AddLine(rect.X+radius,rect.Y,rect.X+x-radius,rect.Y);
			graphicsPath.AddArc(rect.X+x-(radius*2),rect.Y,radius*2,radius*2,270,90);
			graphicsPath.AddLine(rect.X+x,rect.Y+radius,rect.X+x,rect.Y+y-radius);
			graphicsPath.AddArc(rect.X+x-(radius*2),rect.Y+y-(radius*2),radius*2,radius*2,0,90);
			graphicsPath.AddLine(rect.X+x-radius,rect.Y+y,rect.X+radius,rect.Y+y);
			graphicsPath.AddArc(rect.X,rect.Y+y-(radius*2),radius*2,radius*2,90,90);
			graphicsPath.AddLine(rect.X,rect.Y+y-radius,rect.X,rect.Y+radius);
			graphicsPath.AddArc(rect.X,rect.Y,radius*2,radius*2,180,90);
			graphicsPath.CloseFigure();

			return graphicsPath;
		}

		PointF[] GetPoints(double rtval)
		{
			PointF[] points = new PointF[2];
			// The line runs from the bottom edge to the top edge and spans Width*ratio
			// horizontally, centred on the middle. With a 40x40 control and ratio 1 it goes from
			// (0,40) to (40,0), a 45-degree diagonal. With ratio 2 it goes from (-20,40) to
			// (60,0), half as steep.
			float x1 =((float)Width/2)-(((float)Width*(float)rtval)/2);
			float x2 =((float)Width/2)+(((float)Width*(float)rtval)/2);
			float y1 = (float)Height;
			float y2 = 0;

			points[0] = new PointF(x1,y1);
			points[1] = new PointF(x2,y2);

			return points;
		}
	}
}
