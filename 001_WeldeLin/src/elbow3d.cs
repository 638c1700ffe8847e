/*
 * Draws one shaded pipe piece: a quarter-circle elbow for the four corner modes, or a straight
 * piece with a half-ellipse joint for the two join modes. UpdateParams builds the gradient brushes
 * from the current Look, size and colours, and Elbow3D_Paint fills shapes with them. Each property
 * setter and the Resize handler rebuild the brushes and then invalidate, so the next paint uses
 * them. Paint depends on UpdateParams having run for the current mode, because the brushes are
 * only created there.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for Elbow3D.
	/// </summary>
	public class Elbow3D : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// lgb1 shades the straight part of a join down its height, and lgb2 shades the joint
		/// across its width; both are built only for the join modes.
		/// </summary>
		private System.Drawing.Drawing2D.LinearGradientBrush lgb1,lgb2;
		private System.Drawing.Drawing2D.PathGradientBrush pgb1;
		private System.Drawing.Drawing2D.GraphicsPath path1;
		private mode look;
		public mode Look
		{
			get{return look;}
			set
			{
				look = value;
				UpdateParams();
				Invalidate();
			}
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
		Color pipelight = Color.FromKnownColor(KnownColor.ControlLight);
		Color pipedark= Color.FromKnownColor(KnownColor.ControlDark);

		public Elbow3D()
		{
			InitializeComponent();
			path1 = new System.Drawing.Drawing2D.GraphicsPath();
			UpdateParams();
		}

		private void Elbow3D_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if(look == mode.upright)
			{
				// The ellipse is twice the control size and is placed so that only one quarter
				// falls in the client area. With Width 40 and Height 30, upright fills an 80 by 60
				// ellipse at (0,0). Its centre (40,30) is the bottom-right corner, so the top-left
				// quarter shows.
				e.Graphics.FillEllipse(this.pgb1,0,0,this.Width*2,this.Height*2);
			}
			if(Look == mode.downright)
			{
				e.Graphics.FillEllipse(this.pgb1,0,-this.Height,this.Width*2,this.Height*2);
			}
			if(Look == mode.upleft)
			{
				e.Graphics.FillEllipse(this.pgb1,-this.Width,0,this.Width*2,this.Height*2);
			}
			if(Look == mode.downleft)
			{
				e.Graphics.FillEllipse(this.pgb1,-this.Width,-this.Height,this.Width*2,this.Height*2);
			}
			if(Look == mode.upjoin)
			{
				e.Graphics.FillRectangle(this.lgb1,-1,-1,this.Width+1,this.Height+1);
				// This ellipse runs from -Height/2 to Height/2 vertically, so its lower half shows
				// over the top half of the rectangle. downjoin moves it to start at Height/2, so
				// its upper half shows over the bottom.
				e.Graphics.FillEllipse(this.lgb2,0,-this.Height/2,this.Width,this.Height);
			}
			if(Look == mode.downjoin)
			{
				e.Graphics.FillRectangle(this.lgb1,-1,-1,this.Width+1,this.Height+1);
				e.Graphics.FillEllipse(this.lgb2,0,this.Height/2,this.Width,this.Height);
			}
		}

		private void Elbow3D_Resize(object sender, System.EventArgs e)
		{
			UpdateParams();
			Invalidate();
		}

		private void UpdateParams()
		{
			// A zero or negative size would give an empty ellipse path and gradient rectangle, so
			// the brushes are kept as they are until the control has a real size.
			if (this.Width<=0 || this.Height<=0)
				return;
			if(Look == mode.upright)
			{
				path1.Reset();
				path1.AddEllipse(0,0,this.Width*2,this.Height*2);
				this.pgb1= new System.Drawing.Drawing2D.PathGradientBrush(path1);
				this.pgb1.CenterColor=PipeDark;
				this.pgb1.SurroundColors=new Color[] {PipeLight};
				// The dark colour sits at the ellipse's centre, which is the visible quarter's
				// corner, and fades to PipeLight at the rim.
				this.pgb1.CenterPoint=new Point(this.Width,this.Height);
			}
			if(Look == mode.downright)
			{
				path1.Reset();
				path1.AddEllipse(0,-this.Height,this.Width*2,this.Height*2);
				this.pgb1 = new System.Drawing.Drawing2D.PathGradientBrush(path1);
				this.pgb1.CenterColor=PipeDark;
				this.pgb1.SurroundColors=new Color[] {PipeLight};
				this.pgb1.CenterPoint=new Point(this.Width,0);
			}
			if(Look == mode.upleft)
			{
				path1.Reset();
				path1.AddEllipse(-this.Width,0,this.Width*2,this.Height*2);
				this.pgb1= new System.Drawing.Drawing2D.PathGradientBrush(path1);
				this.pgb1.CenterColor=PipeDark;
				this.pgb1.SurroundColors=new Color[] {PipeLight};
				this.pgb1.CenterPoint=new Point(0,this.Height);
			}
			if(Look == mode.downleft)
			{
				path1.Reset();
				path1.AddEllipse(-this.Width,-this.Height,this.Width*2,this.Height*2);
				this.pgb1= new System.Drawing.Drawing2D.PathGradientBrush(path1);
				this.pgb1.CenterColor=PipeDark;
				this.pgb1.SurroundColors=new Color[] {PipeLight};
				this.pgb1.CenterPoint=new Point(0,0);
			}
			if(Look == mode.upjoin)
			{
				lgb1 = new LinearGradientBrush(this.ClientRectangle,PipeLight,PipeDark,90.0F);
				lgb2 = new LinearGradientBrush(this.ClientRectangle,PipeLight,PipeDark,0.0F);
			}
			if(Look == mode.downjoin)
			{
				lgb1 = new LinearGradientBrush(this.ClientRectangle,PipeLight,PipeDark,90.0F);
				lgb2 = new LinearGradientBrush(this.ClientRectangle,PipeLight,PipeDark,0.0F);
			}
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
			this.Name = "Elbow3D";
			this.Resize+=new EventHandler(this.Elbow3D_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Elbow3D_Paint);
		}
		#endregion
	}
}
