/*
 * Places one source inside a rectangular room and draws it. Its position is kept three ways, each
 * recomputed when another is set. Location is in room units, centered on the room with y pointing
 * up. TrueLocation is the top-left pixel of the icon within RoomSize, with y pointing down. The
 * third form is polar. RoomDim and RoomSize setters only store their value, so a position already
 * set is not converted again until Location, TrueLocation or SourceSize is assigned.
 */
using System;

namespace WeldeLin.SurroundSound
{
	public class Source
	{
		#region member data
		
		/// <summary>
		/// Defaults to 5 by 5 feet; Location is clamped to half of each side around the center.
		/// </summary>
		Dimensions	roomdim		= new Dimensions(5, 5, Units.Feet);
 
		/// <summary>
		/// Since width/length and half width/length are in terms of feet, the location
		/// is relative to the owning control
		/// </summary>
	
		System.Drawing.Drawing2D.GraphicsPath		gp;
		System.Drawing.PointF						location = new System.Drawing.PointF(0,0);
		System.Drawing.PointF						truelocation = new System.Drawing.PointF(0,0);
		System.Drawing.Size							sourcesize = new System.Drawing.Size(32, 32);
		System.Drawing.Size							roomsize = new System.Drawing.Size(100, 100);
		System.Drawing.Region						sourceregion;
		System.Drawing.StringFormat					s;

		bool										clicked;
		double										gain;
		PolarPoint									polarlocation;
		System.Drawing.Bitmap						sourcebitmap;
		#endregion
		#region constructors

		public Source()
		{
			// gp must exist before SourceSize is set, because that setter calls Resize, which
			// resets gp and then places the source through Location.
			gp = new System.Drawing.Drawing2D.GraphicsPath();

			SourceSize = new System.Drawing.Size(32, 32);

			s = new System.Drawing.StringFormat();

			s.Alignment = System.Drawing.StringAlignment.Center;
			s.LineAlignment = System.Drawing.StringAlignment.Near;
		}

		public Source (System.Drawing.Size sourcesize1, System.Drawing.PointF XYlocation)
		{
			gp = new System.Drawing.Drawing2D.GraphicsPath();

			SourceSize = sourcesize1;
			Location = XYlocation;
			s = new System.Drawing.StringFormat();

			s.Alignment = System.Drawing.StringAlignment.Center;
			s.LineAlignment = System.Drawing.StringAlignment.Near;
		}
		#endregion
		#region properties
		public Dimensions RoomDim
		{
			get
			{
				return roomdim;
			}
			set
			{
				roomdim = value;
			}
		}
		
		public PolarPoint PolarLocation
		{
			get
			{
				return polarlocation;
			}
			set
			{
				polarlocation = value;
				// The Location setter recomputes polarlocation, so the stored polar form is the
				// one derived from the clamped position, not necessarily the value passed in.
				Location = polarlocation.GetActualPoint();
			}
		}

		/// <summary>
		/// Location is relative to the room. TrueLocation is the coordinate that the image is drawn.
		/// We need TrueLocation to hit test the object.
		/// </summary>
		public System.Drawing.PointF Location
		{
			get
			{
				return location;
			}
			set
			{
				double tempx = value.X;
				double tempy = value.Y;
				
				// With the default 5 by 5 feet, x and y are limited to -2.5 through 2.5.
				if (tempx > RoomDim.Width / 2.0)
				{
					tempx = RoomDim.Width / 2.0;
				}

				if (tempx < -RoomDim.Width / 2.0)
				{
					tempx = -RoomDim.Width / 2.0;
				}

				if (tempy > RoomDim.Length / 2.0)
				{
					tempy = RoomDim.Length / 2.0;
				}

				if (tempy < -RoomDim.Length / 2.0)
				{
					tempy = -RoomDim.Length / 2.0;
				}

				// Room units become pixels around the room center: with RoomSize 100 by 100, x = 1
				// foot gives 1 / 2.5 * 50 = 20 pixels.
				tempx = tempx / (RoomDim.Width / 2.0)	* RoomSize.Width / 2.0;
				tempy = tempy / (RoomDim.Length /2.0)	* RoomSize.Height / 2.0;
				
				location = value;
				polarlocation = PolarPoint.GetPolarPoint(location);

				// Shifts to the icon's top-left corner and flips y. With a 32 by 32 icon, Location
				// (1, 1) gives TrueLocation (20 + 50 - 16, -20 + 50 - 16) = (54, 14). The
				// TrueLocation setter then overwrites location, so a requested (4, 0) is clamped,
				// drawn at x 84 and read back as (2.5, 0).
				TrueLocation = new System.Drawing.PointF((float)tempx + RoomSize.Width/2 - SourceSize.Width/2, 
					                                     -(float)tempy + RoomSize.Height/2 - SourceSize.Height/2);
			}
		}

		public System.Drawing.PointF TrueLocation
		{
			get
			{
				return truelocation;
			}
			set
			{
				// Rebuilds the hit-test ellipse at the new pixel position; SourceBitmap must
				// already exist, which Resize ensures.
				gp.Reset();
				System.Drawing.PointF p = value;

				float offsetx	= (float)(SourceBitmap.Width/10.0);
				float offsety	= (float)(SourceBitmap.Width/10.0);

				gp.AddEllipse(p.X + 1.25f*offsetx, p.Y + offsety, 7.5f*offsetx, 8.0f*offsety);
				
				SourceRegion = new System.Drawing.Region(gp);

				truelocation = value;

				double tempx, tempy;
				tempx = TrueLocation.X - RoomSize.Width/2 + SourceSize.Width/2;
				tempy = -(TrueLocation.Y - RoomSize.Height/2 + SourceSize.Height/2);

				tempx = tempx / (RoomSize.Width / 2) * RoomDim.Width / 2.0;
				tempy = tempy / (RoomSize.Height / 2) * RoomDim.Length /2.0;

				location = new System.Drawing.PointF((float)tempx, (float)tempy);
				polarlocation = PolarPoint.GetPolarPoint(location);
			}
		}

		public System.Drawing.Size SourceSize
		{
			get
			{
				return sourcesize;
			}
			set
			{
				sourcesize = value;
				// The icon is repainted and the source placed again, because the top-left offset
				// depends on the icon size.
				Resize();
			}
		}

		public System.Drawing.Region SourceRegion
		{
			get
			{
				return sourceregion;
			}
			set
			{
				sourceregion = value;
			}
		}

		public System.Drawing.Bitmap SourceBitmap
		{
			get
			{
				return sourcebitmap;
			}
			set
			{
				sourcebitmap = value;
			}
		}

		public bool Clicked
		{
			get
			{
				return clicked;
			}
			set
			{
				clicked = value;
			}
		}

		public System.Drawing.Size RoomSize
		{
			get
			{
				return roomsize;
			}
			set
			{
				roomsize = value;
			}
		}

		public double Gain
		{
			get
			{
				return gain;
			}
			set
			{
				gain = value;
			}
		}
		#endregion
		#region methods
		public void Resize()
		{
			SourceBitmap = new System.Drawing.Bitmap(SourceSize.Width, SourceSize.Height);

			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(SourceBitmap);

			System.Drawing.Drawing2D.LinearGradientBrush fgbrush = new System.Drawing.Drawing2D.LinearGradientBrush(
				new System.Drawing.Rectangle(0, 0, SourceBitmap.Width, SourceBitmap.Height), 
				System.Drawing.Color.White, 
				System.Drawing.Color.Yellow, 45.0f);

			System.Drawing.Drawing2D.LinearGradientBrush bgbrush = new System.Drawing.Drawing2D.LinearGradientBrush(
				new System.Drawing.Rectangle(0, 0, SourceBitmap.Width, SourceBitmap.Height), 
				System.Drawing.Color.White, 
				System.Drawing.Color.Black, 45.0f);

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// All icon geometry is in tenths of the bitmap size: a 32-pixel bitmap gives offsets
			// of 3.2, so the outer circle spans 3.2 to 28.8.
			float offsetx	= (float)(SourceBitmap.Width/10.0);
			float offsety	= (float)(SourceBitmap.Height/10.0);
			
			g.FillEllipse(fgbrush, offsetx, offsety, 8.0f*offsetx, 8.0f*offsety);
			g.DrawEllipse(System.Drawing.Pens.Black, offsetx, offsety, 8.0f*offsetx, 8.0f*offsety);
			
			// Each pair draws a dark 60-degree wedge (330 to 30 degrees on the right, 150 to 210
			// on the left), then the same wedge in the light brush shifted half an offset toward
			// the middle, covering most of it.
			g.FillPie(bgbrush, 2*offsetx, 2*offsety, 6*offsetx, 6*offsety, 330, 60);
			g.DrawPie(System.Drawing.Pens.Black, 2*offsetx, 2*offsety, 6*offsetx, 6*offsety,330, 60);

			g.FillPie(fgbrush, 1.5f*offsetx, 2*offsety, 6*offsetx, 6*offsety, 330, 60);

			g.FillPie(bgbrush, 3.25f*offsetx, 3*offsety, 4*offsetx, 4*offsety, 330, 60);
			g.DrawPie(System.Drawing.Pens.Black, 3.25f*offsetx, 3*offsety, 4*offsetx, 4*offsety, 330, 60);

			g.FillPie(fgbrush, 2.75f*offsetx, 3*offsety, 4*offsetx, 4*offsety, 330, 60);

			g.FillPie(bgbrush, 2*offsetx, 2*offsety, 6*offsetx, 6*offsety, 150, 60);
			g.DrawPie(System.Drawing.Pens.Black, 2*offsetx, 2*offsety, 6*offsetx, 6*offsety, 150, 60);

			g.FillPie(fgbrush, 2.5f*offsetx, 2*offsety, 6*offsetx, 6*offsety, 150, 60);

			g.FillPie(bgbrush, 2.75f*offsetx, 3*offsety, 4*offsetx, 4*offsety, 150, 60);
			g.DrawPie(System.Drawing.Pens.Black, 2.75f*offsetx, 3*offsety, 4*offsetx, 4*offsety, 150, 60);

			g.FillPie(fgbrush, 3.25f*offsetx, 3*offsety, 4*offsetx, 4*offsety, 150, 60);

			g.FillEllipse(bgbrush, 3.75f*offsetx, 3.75f*offsety, 2.5f*offsetx, 2.5f*offsety);
			g.DrawEllipse(System.Drawing.Pens.Black, 3.75f*offsetx, 3.75f*offsety, 2.5f*offsetx, 2.5f*offsety);

			// The final Location assignment below sets TrueLocation, whose setter replaces this
			// region with its own ellipse.
			gp.Reset();

			System.Drawing.PointF p = TrueLocation;
			gp.AddEllipse(p.X + offsetx, p.Y + offsety, 8.0f*offsetx, 8.0f*offsety);
			SourceRegion = new System.Drawing.Region(gp);

			fgbrush.Dispose();
			g.Dispose();
			// Placing the source again keeps TrueLocation in step with the new icon size; in the
			// constructors this also sets the first TrueLocation.
			Location = location;
		}

		/// <summary>
		/// Index is used to render the position label
		/// </summary>
		public void DrawSource(System.Drawing.Graphics g, int index)
		{
			// The bitmap is drawn at TrueLocation truncated to whole pixels, and the index is
			// centered across the top of the icon area, offset by (1, 3).
			g.DrawImage(SourceBitmap, new System.Drawing.Point((int)TrueLocation.X, (int)TrueLocation.Y));
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			g.DrawString(index.ToString(), new System.Drawing.Font("MS Mincho", 8.25f, 
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), 
				System.Drawing.Brushes.Black,
				new System.Drawing.RectangleF(new System.Drawing.PointF(truelocation.X + 1, truelocation.Y + 3), SourceSize), s);
		}
		#endregion
	}
}
