/*
 * Draws a bevelled frame inside a user control from four gradient-filled border strips, whose
 * light and dark sides swap between the Extrude and Indent looks. UpdateParams rebuilds the strip
 * rectangles, the side trapezoid regions and the four brushes from the current size and
 * properties. Every property setter and the Resize handler call it and then Invalidate, so the
 * Paint handler only fills what was prepared.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace WeldeLin
{
	/// <summary>
	/// A panel drawn with a shaded 3D border.
	/// </summary>
	public class Block3D : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Thickness in pixels of each border strip. The three colours below are the middle,
		/// highlight and shadow tones of the gradients.
		/// </summary>
		private int borderwidth = 10;
		private Color bordercolor = Color.FromKnownColor(KnownColor.Control);
		private Color borderlight = Color.FromKnownColor(KnownColor.ControlLight);
		private Color borderdark = Color.FromKnownColor(KnownColor.ControlDark);

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private shadow look;
		
		private Rectangle left, right, top, bottom;
		private Region rl, rr, rt, rb;
		private GraphicsPath pl, pr, pt, pb;
		private LinearGradientBrush lgb1, lgb2, lgb3, lgb4;

		public Block3D()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			left	= new Rectangle(0, 0, borderwidth , this.Height);
			right	= new Rectangle(this.Width - borderwidth, 0, borderwidth,this.Height);
			top		= new Rectangle(0, 0, this.Width, borderwidth);
			bottom	= new Rectangle(0, this.Height - borderwidth, this.Width, borderwidth);

			rl	= new Region();
			rr	= new Region();
			rt	= new Region();
			rb	= new Region();

			// The paths must exist before UpdateParams runs, because it resets and refills them
			// rather than creating new ones.
			pl	= new GraphicsPath();
			pr	= new GraphicsPath();
			pt	= new GraphicsPath();
			pb	= new GraphicsPath();

			UpdateParams();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.Name = "Block3D";
			this.Resize += new System.EventHandler(this.Block3D_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Block3D_Paint);

		}
		#endregion
		#region Domain specific implementation
		// The following sets up the properties available through the property panel

		public int BorderWidth 
		{
			get
			{
				return borderwidth;
			}
			set
			{
				borderwidth = value;
				UpdateParams();
				Invalidate();
			}
		}
		public shadow Look 
		{
			get
			{
				return look;
			}
			set
			{
				look = value;
				UpdateParams();
				Invalidate();
			}
		}
		public Color BorderColor 
		{
			get
			{
				return bordercolor;
			}
			set
			{
				bordercolor = value;
				UpdateParams();
				Invalidate();
			}
		}
		public Color BorderLight 
		{
			get
			{
				return borderlight;
			}
			set
			{
				borderlight = value;
				UpdateParams();
				Invalidate();
			}
		}
		public Color BorderDark 
		{
			get
			{
				return borderdark;
			}
			set
			{
				borderdark = value;
				UpdateParams();
				Invalidate();
			}
		}
		private void Block3D_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The top and bottom strips are full-width rectangles that overlap the corners.
			// Filling the side trapezoids afterwards paints over those corners and leaves diagonal
			// joins where the bevel colours meet.
			e.Graphics.FillRectangle(lgb3,top);		
			e.Graphics.FillRectangle(lgb4,bottom);		
			e.Graphics.FillRegion(lgb1,rl);
			e.Graphics.FillRegion(lgb2,rr);
		}
		private void UpdateParams()
		{
			left	= new Rectangle(0, 0, borderwidth , this.Height);
			right	= new Rectangle(this.Width - borderwidth, 0, borderwidth,this.Height);
			top		= new Rectangle(0, 0, this.Width, borderwidth);
			bottom	= new Rectangle(0, this.Height - borderwidth, this.Width, borderwidth);
			pl.Reset();
			// The left trapezoid runs from the outer edge to the inner edge. With borderwidth 10
			// and a 100x50 control its corners are (0,0), (10,10), (10,40) and (0,50); the right
			// one mirrors it between x 90 and 100.
			pl.AddPolygon(new Point[]{new Point(0,0),
										 new Point(borderwidth,borderwidth),
										 new Point(borderwidth, this.Height-borderwidth),
										 new Point(0 , this.Height )});
			rl	= new Region(pl);
			pr.Reset();
			pr.AddPolygon(new Point[]{new Point(this.Width - borderwidth , borderwidth),
										 new Point(this.Width , 0),
										 new Point(this.Width , this.Height ),
										 new Point(this.Width - borderwidth , this.Height - borderwidth)});
			rr	= new Region(pr);

			// LinearGradientBrush rejects a rectangle with zero width or height, so brush creation
			// is skipped for an empty border or control and the brushes from the last call are
			// kept.
			if (borderwidth <= 0 || this.Width <= 0 || this.Height <= 0)
				return;

			// Extrude lights the left and top strips and shades the right and bottom ones for a
			// raised look; Indent below swaps them for a sunken look. Angle 0 runs a gradient left
			// to right and 90 top to bottom. If Look is neither value, the brushes are not
			// rebuilt.
			if (Look == shadow.Extrude)
			{
				lgb1	= new LinearGradientBrush(left,BorderLight,BorderColor,0f);
				lgb2	= new LinearGradientBrush(right,BorderColor,BorderDark,0f);
				lgb3	= new LinearGradientBrush(top,BorderLight,BorderColor,90);
				lgb4	= new LinearGradientBrush(bottom,BorderColor,BorderDark,90);
			}

			if (Look == shadow.Indent)
			{
				lgb1	= new LinearGradientBrush(left,BorderColor,BorderDark,0f);
				lgb2	= new LinearGradientBrush(right,BorderLight,BorderColor,0f);
				lgb3	= new LinearGradientBrush(top,BorderColor,BorderDark,90);
				lgb4	= new LinearGradientBrush(bottom,BorderLight,BorderColor,90);
			}
	

		}

		/// <summary>
		/// Every strip and trapezoid depends on Width and Height, so a size change needs a full
		/// rebuild before repainting.
		/// </summary>
		private void Block3D_Resize(object sender, System.EventArgs e)
		{
			UpdateParams();
			Invalidate();
		}
		#endregion
	}
}
