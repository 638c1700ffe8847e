/*
 * Draws a filled black triangle across the control's client area, pointing right, left, up or
 * down. The Look setter and the Resize handler both rebuild the triangle's path through
 * UpdateParams and then invalidate. The Paint handler only fills and outlines that cached path, so
 * the path must be rebuilt whenever the size or direction changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms; 
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace WeldeLin
{
	public class Arrow : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private Point[] points;
		private GraphicsPath gp1;
		private direction look=direction.right;

		public direction Look
		{
			get{return look;}
			set
			{
				look=value;
				UpdateParams();
				this.Invalidate();
			}
		}

		public Arrow()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			this.Size=new Size(15,12);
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
			// 
            // Arrow
            // 
            this.Name = "Arrow";
            this.Resize += new System.EventHandler(Arrow_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Arrow_Paint);
		}	
		#endregion

		private void Arrow_Resize(object sender, System.EventArgs e)
		{
			UpdateParams();
			this.Invalidate();		
		}

		private void Arrow_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.SmoothingMode=SmoothingMode.AntiAlias;

			e.Graphics.FillPath(Brushes.Black,gp1);
			e.Graphics.DrawPath(Pens.Black,gp1);

		}

		/// <summary>
		/// Recomputes the three corners from the current size. At the default 15x12 size pointing
		/// right they are (0,0), (0,11) and the tip (15,5). Only the branch for the current
		/// direction assigns the points.
		/// </summary>
		private void UpdateParams()
		{

			points=new Point[3];

			if(Look==direction.right)
			{
				points[0]=new Point(0,0);
				points[1]=new Point(0,this.Height-1);
				points[2]=new Point(this.Width,(this.Height-1)/2);
			}
			if(Look==direction.left)
			{
				points[0]=new Point(this.Width-1,0);
				points[1]=new Point(this.Width-1,this.Height-1);
				points[2]=new Point(0,(this.Height-1)/2);
			}
			if(Look==direction.down)
			{
				points[0]=new Point(0,0);
				points[1]=new Point(this.Width-1,0);
				points[2]=new Point((this.Width-1)/2,this.Height-1);
			}
			if(Look==direction.up)
			{
				points[0]=new Point(0,this.Height-1);
				points[1]=new Point(this.Width-1,this.Height-1);
				points[2]=new Point((this.Width-1)/2,0);
			}

			// A fresh path replaces the old one, so Paint always uses geometry that matches the
			// latest size and direction.
			gp1=new GraphicsPath();
			gp1.AddPolygon(points);
		}


	}
}
