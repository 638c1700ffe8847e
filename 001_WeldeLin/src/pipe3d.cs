/*
 * Draws a straight shaded pipe that runs horizontally or vertically, with optional rounded ends
 * and an end fade in the horizontal form. UpdateParams builds three linear gradient brushes from
 * the colours, size, direction and CrossWidth. Pipe3D_Paint fills rectangles, pies and ellipses
 * with those brushes. The setters and the Resize handler rebuild the brushes before invalidating.
 * In the horizontal form FirstEnd is the left end and SecondEnd is the right end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	public class Pipe3D : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Drawing.Drawing2D.LinearGradientBrush lgb1,lgb2,lgb3;
		private System.Drawing.Drawing2D.GraphicsPath pr, pl;
		private Region rr,rl;
		Color pipelight = Color.FromKnownColor(KnownColor.ControlLight);
		Color pipedark= Color.FromKnownColor(KnownColor.ControlDark);
		directions look=directions.leftright;
		Color endlight= Color.FromKnownColor(KnownColor.ControlLight);
		Color enddark= Color.FromKnownColor(KnownColor.Control);
		/// <summary>
		/// Width in pixels of a rounded end cap and of the fade strip at the right end.
		/// </summary>
		int crosswidth=10;
		bool fadeend=false;
		endmode firstend=endmode.plain;
		endmode secondend=endmode.plain;
		

		public Pipe3D()
		{
			InitializeComponent();
			pr=new System.Drawing.Drawing2D.GraphicsPath();
			pl=new System.Drawing.Drawing2D.GraphicsPath();
			rr=new Region();
			rl=new Region();
			UpdateParams();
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
		private void InitializeComponent()
		{
			this.Name = "Pipe3D";
			this.Resize+=new EventHandler(this.Pipe3D_Resize);
			this.Paint+=new System.Windows.Forms.PaintEventHandler(this.Pipe3D_Paint);
		}
		public Color PipeLight
		{
			get{return pipelight;}
			set
			{
				pipelight=value;
				UpdateParams();
				Invalidate();
			}
		}
		public Color PipeDark
		{
			get{return pipedark;}
			set
			{
				pipedark=value;
				UpdateParams();
				Invalidate();
			}
		}
		public directions Look
		{
			get{return look;}
			set
			{
				if (look == value) return;
				look = value;
				// Swapping width and height keeps the pipe's length along the new axis. The size
				// change raises Resize, whose handler rebuilds the brushes. The equality check
				// above stops a repeated assignment from swapping the size back.
				this.Size = new Size(this.Height,this.Width);
				Invalidate();
			}
		}
		public Color EndLight
		{
			get{return endlight;}
			set
			{
				endlight=value;
				UpdateParams();
				Invalidate();
			}
		}
		public Color EndDark
		{
			get{return enddark;}
			set
			{
				enddark=value;
				UpdateParams();
				Invalidate();
			}
		}
		public int CrossWidth
		{
			get{return crosswidth;}
			set
			{
				crosswidth=value;
				UpdateParams();
				Invalidate();
			}
		}
		public bool FadeEnd
		{
			get{return fadeend;}
			set
			{
				fadeend = value;
				UpdateParams();
				Invalidate();
			}
		}
		public endmode FirstEnd
		{
			get{return firstend;}
			set
			{
				firstend = value;
				UpdateParams();
				Invalidate();
			}
		}
		public endmode SecondEnd
		{
			get{return secondend;}
			set
			{
				secondend = value;
				UpdateParams();
				Invalidate();
			}
		}
		private void Pipe3D_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if (Look == directions.leftright)
			{
				if(FirstEnd == endmode.plain & SecondEnd == endmode.plain)
				{
					e.Graphics.FillRectangle(this.lgb1,-1,-1,this.Width,this.Height);
				}
				if(FirstEnd == endmode.round & SecondEnd == endmode.plain)
				{
					e.Graphics.FillRectangle(this.lgb1,-1,-1,this.Width,this.Height);
					// A 180-degree pie starting at 270 is the right half of an ellipse centred on
					// x = 0. With crosswidth 10 it spans x from -10 to 10, so a cap 10 pixels wide
					// shows at the left edge.
					e.Graphics.FillPie(this.lgb2,-1*(crosswidth),-1,crosswidth*2,this.Height-1,270,180);
				}
				if(FirstEnd == endmode.plain & SecondEnd == endmode.round)
				{
					// The body stops crosswidth short of the right edge. The optional fade strip
					// and then the ellipse, whose right half reaches the edge, fill the rest.
					e.Graphics.FillRectangle(this.lgb1,-1,-1,this.Width-crosswidth,this.Height);
					if (fadeend)
						e.Graphics.FillRectangle(this.lgb3,new Rectangle(this.Width-crosswidth, -1,crosswidth,this.Height));
					e.Graphics.FillEllipse(this.lgb1,this.Width-(crosswidth*2),-1,crosswidth*2.0F,this.Height-1);
				}
				if (FirstEnd == endmode.round & SecondEnd == endmode.round)
				{
					if (fadeend)
						e.Graphics.FillRectangle(this.lgb3,new Rectangle(this.Width-crosswidth, -1,crosswidth+1,this.Height+3));
					e.Graphics.FillEllipse(this.lgb1,this.Width-(crosswidth*2),0,crosswidth*2.0F,this.Height-1);
					// Drawn after the right ellipse, the body covers that ellipse's left half and
					// leaves only its rounded right side visible.
					e.Graphics.FillRectangle(this.lgb1,-1,-1,this.Width-crosswidth,this.Height);
					e.Graphics.FillPie(this.lgb2,-1*(crosswidth),0,crosswidth*2,this.Height-1,270,180);
				}
			}
			if (Look == directions.updown)
			{
				// End modes and fade have no effect in the vertical form; only the body is filled.
				e.Graphics.FillRectangle(this.lgb1,-1,-1,this.Width,this.Height);
			}
		}

		private void Pipe3D_Resize(object sender, System.EventArgs e)
		{
			this.UpdateParams();
			Invalidate();
		}

		private void UpdateParams()
		{
			if (this.Width<=0 || this.Height<=0)
				return;
			if (Look == directions.leftright)
			{
				lgb1=new LinearGradientBrush(this.ClientRectangle,PipeLight,PipeDark,90.0F);
				lgb2=new LinearGradientBrush(this.ClientRectangle,PipeLight,PipeDark,0.0F);
				// Math.Max keeps the fade rectangle at least one pixel wide, so a CrossWidth of 0
				// still gives a valid brush rectangle.
				lgb3=new LinearGradientBrush(new Rectangle(this.Width-crosswidth, 0,Math.Max(1,crosswidth),this.Height),EndLight,EndDark,0.0F);	
			}
			if (Look == directions.updown)
			{
				// For a vertical pipe the gradient angles turn by 90 degrees, so the shading runs
				// across the width.
				lgb1=new LinearGradientBrush(this.ClientRectangle,PipeLight,PipeDark,0.0F);
				lgb2=new LinearGradientBrush(this.ClientRectangle,PipeLight,PipeDark,90.0F);
				lgb3=new LinearGradientBrush(new Rectangle(this.Width-crosswidth, 0,Math.Max(1,crosswidth),this.Height),EndLight,EndDark,0.0F);
			}
		}
	}
}
