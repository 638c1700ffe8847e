using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using WeldeLin;

namespace WeldeLin.SurroundSound
{
	/// <summary>
	/// Keeps the head position in three linked forms: feet from the room centre with y pointing up,
	/// the top-left corner of the bitmap in screen pixels with y pointing down, and radius/angle.
	/// </summary>
	public class Head
	{
		GraphicsPath gp;

		// Location of the head, described in terms of radius and angle in the Room.
		private PolarPoint polarlocation;

		// Euclidean Location of the head in the unconverted coordinates.
		private System.Drawing.PointF location = new PointF(0,0);

		// Location of the head in the true coordinates (in the coordinates of the image)
		private System.Drawing.PointF truelocation = new PointF(0,0);

		// Actual size of the head i.e. in coordinates of the image
		private System.Drawing.Size headsize;

		// Reion occupied by the head pic
		private System.Drawing.Region headregion;

		// Size of the room in feet.
		private Dimensions roomdim = new Dimensions(5,5,Units.Feet);

		//Bitmap of head
		private System.Drawing.Bitmap headbitmap;

		// True Size of the room i.e., in the coordinates of the image
		private System.Drawing.Size roomsize = new Size(100,100);
		private bool clicked;

		public Head()
		{
			gp = new GraphicsPath();
			HeadSize = new Size(20,20);
		}
		public Head(System.Drawing.Size headsize1, System.Drawing.PointF XYlocation)
		{
			// The GraphicsPath is created before HeadSize is set because Resize resets it.
			// HeadSize comes before Location because the TrueLocation setter reads HeadBitmap,
			// which only Resize creates.
			gp = new GraphicsPath();
			HeadSize = headsize1;
			Location = XYlocation;
		}
		public Dimensions RoomDim
		{
			get
			{
				return roomdim;
			}
			// Changing the room does not move the head; the stored positions stay as they are
			// until Location or TrueLocation is assigned again.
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
				// This goes through Location, so the point is clamped to the room, and the stored
				// polar value is then rebuilt from the clamped point.
				Location = polarlocation.GetActualPoint();
			}
		}
		
		// Location of the head in Actual Units.
		public PointF Location
		{
			get
			{
				return location;
			}
			set
			{
				//Check if Values Are Allowed
				double x = value.X;
				double y = value.Y;
				
				//check if optware is obeying bounds
				if(x > RoomDim.Width/2)
				{
					x = RoomDim.Width/2;
				}
				if(x < - RoomDim.Width/2)
				{
					x = - RoomDim.Width/2;
				}
				if(y > RoomDim.Length/2)
				{
					y = RoomDim.Length/2;
				}
				if(y < - RoomDim.Length/2)
				{
					y = - RoomDim.Length/2;
				}
				
				
				// For a 5 by 5 foot room, a 100 by 100 room size and a 20 by 20 head, x = 2.5
				// gives 50 here and a TrueLocation of (90, 40).
				x = x/(RoomDim.Width/2) * RoomSize.Width/2;
				y = y/(RoomDim.Length/2) * RoomSize.Height/2;

				location = value;
				polarlocation = PolarPoint.GetPolarPoint(location);
				// The TrueLocation setter overwrites location and polarlocation from this clamped
				// screen point. The RoomSize and HeadSize halves use integer division.
				TrueLocation = new PointF((float) x + RoomSize.Width/2 - HeadSize.Width/2,  - (float) y + RoomSize.Height/2 - HeadSize.Height/2);
			}
		}
		/// <summary>
		/// Actual Head Location (Top Left Corner). In Terms of the image i.e., in Screen Coordinates
		/// </summary>
		public PointF TrueLocation
		{
			get
			{
				return truelocation;
			}
			set
			{
				gp.Reset();
				System.Drawing.PointF point = value;
				float headwidth = (float) (HeadBitmap.Width/10d);
				float headheight = (float) (HeadBitmap.Height/10d);
				// This is the same face ellipse that Resize paints, moved to the head's screen
				// position, so only the face responds to the mouse and the ears and hair do not.
				gp.AddEllipse( point.X + (float) (headwidth*1.25), point.Y + headheight, (float)(headwidth*7.5), (float)(headheight*8));
				HeadRegion = new Region(gp);
				truelocation = value;
				
				//update actual location
				double x, y;
				// This reverses the Location conversion: (90, 40) becomes 50 pixels right of
				// centre, which is 2.5 feet.
				x = (double) TrueLocation.X - RoomSize.Width/2 + HeadSize.Width/2;  
				y = - (double) TrueLocation.Y + RoomSize.Height/2 - HeadSize.Height/2; 
				
				x = x /(RoomSize.Width/2) * RoomDim.Width/2;
				y = y /(RoomSize.Height/2) * RoomDim.Length/2;
				
				location = new PointF((float ) x,(float) y);
				polarlocation = PolarPoint.GetPolarPoint(location);
				
			}
		}

		/// <summary>
		/// True Head Size
		/// </summary>
		public Size HeadSize
		{
			get
			{
				return headsize;
			}
			set
			{
				headsize = value;
				Resize();		//calll resize function....
			}
		}
		public Region HeadRegion
		{
			get
			{
				return headregion;
			}
			set
			{
				headregion = value;
			}
		}
		public Bitmap HeadBitmap
		{
			get
			{
				return headbitmap;
			}
			set
			{
				headbitmap = value;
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
		public Size RoomSize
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
		/// <summary>
		/// Resizes the Head Bitmap Depending on the New Size.
		/// Don't Change Anything in here as it might result in Performance Loss
		/// </summary>
		public void Resize()
		{
			HeadBitmap = new Bitmap(HeadSize.Width,HeadSize.Height);
			
			Graphics tempg = Graphics.FromImage(HeadBitmap);
			// One 45 degree white-to-black brush spans the whole bitmap, so the shading runs
			// evenly across the ears, the hair and the face.
			LinearGradientBrush gb = new LinearGradientBrush( new Rectangle(0,0,HeadBitmap.Width, HeadBitmap.Height), Color.White, Color.Black, 45.0f);
			tempg.SmoothingMode = SmoothingMode.AntiAlias;
			
			
			// Every part is laid out in tenths of the bitmap; a 20 pixel head gives 2 pixel units.
			float width = (float) (HeadBitmap.Width/10d);
			float height = (float) (HeadBitmap.Height/10d);
			//ears.
			tempg.FillEllipse( gb, width/2, 3*height, 2*width, 4*height);
			// The ears and hair are painted before the face, so the face ellipse covers their
			// inner edges.
			tempg.FillEllipse( gb, 7.5f*width, 3*height, 2*width, 4*height);
			// hair
			tempg.FillEllipse(gb, 4*width, 0.5f*height, 2*width, 2*height);
		
			//outline ears
			tempg.DrawEllipse(Pens.Black, width/2, 3*height, 2*width, 4*height);
			tempg.DrawEllipse(Pens.Black, 7.5f*width, 3*height, 2*width, 4*height);
			//outline hair
			tempg.DrawEllipse(Pens.Black, 4*width, 0.5f*height, 2*width, 2*height);
			// head
			tempg.FillEllipse( gb, 1.25f*width, height, 7.5f*width, 8*height);
			//outline head
			tempg.DrawEllipse(Pens.Black, 1.25f*width, height, 7.5f*width, 8*height);
			

			//region..for mouse..somewhat inefficient
			gp.Reset();
			PointF point = TrueLocation;
			gp.AddEllipse( point.X + (float) (width*1.25), height, point.Y + (float)(width*7.5), (float)(height*8));
			
			HeadRegion = new Region(gp);
			
			//free
			gb.Dispose();
			tempg.Dispose();
			
			// Reapplying the location recentres the head for its new size and rebuilds HeadRegion
			// through the TrueLocation setter.
			Location = location;
			
		}

		public void DrawHead(System.Drawing.Graphics g)
		{
			g.DrawImage(HeadBitmap, TrueLocation);
		}
	}
}
