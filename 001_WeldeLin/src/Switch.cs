/*
 * Draws a toggle switch and flips it on mouse clicks: a click in the upper half turns it on and a
 * click in the lower half turns it off. The layout uses a 10 by 20 unit grid. UpdateParams turns
 * the current size into the unit sizes x and y, the corner radii and the gradient brushes, and the
 * Paint handler draws layered rounded rectangles from them. Changes to size, state or colour each
 * rerun UpdateParams and invalidate, and changing On also raises OnOffChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms; 
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace WeldeLin
{
	[Category("RequiresMouseEvents")]
	public class Switch : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private float radius1=5,radius2=4,radius3=1;
		/// <summary>
		/// One grid unit in pixels: x is a tenth of the width and y a twentieth of the height.
		/// </summary>
		private float x,y;
		/// <summary>
		/// Rebuilt in UpdateParams because their gradient rectangles and colour order depend on
		/// both the size and the on/off state.
		/// </summary>
		private LinearGradientBrush lgb1,lgb2,lgb3;
		private Color oncolor=Color.OrangeRed;
		private Color offcolor=Color.Firebrick;

		private bool on=false;

		public bool On
		{
			get{return on;}
			set
			{
				if(on!=value)
				{
					on=value;
					UpdateParams();
				    this.Invalidate();
					OnOnOffChanged();
				}
			}
		}

		public Color OnColor
		{
			get{return oncolor;}
			set
			{
				oncolor=value;
				UpdateParams();
				this.Invalidate();
			}
		}

		public Color OffColor
		{
			get{return offcolor;}
			set
			{
				offcolor=value;
				UpdateParams();
				this.Invalidate();
			}
		}


		public Switch()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			this.Size=new Size(25,50);
			
			SetStyle(ControlStyles.DoubleBuffer,true);				
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);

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
			// 
			// Switch
			// 
			this.Name = "Switch";
			this.Resize += new System.EventHandler(this.Switch_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Switch_Paint);
			this.MouseDown+=new MouseEventHandler(Switch_MouseDown);
		}	
		#endregion

		private void Switch_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			Graphics g=e.Graphics;
			g.SmoothingMode= SmoothingMode.AntiAlias;

			if(!On)
			{
				
				// Off state, back to front: the outer case, the lgb2 panel from 1.5 to 17.5 units
				// down, the lgb3 panel from 5 units down, and a 2-unit strip in OffColor at 6
				// units.
				FillRoundedRectangle(new RectangleF(x,y,(x)*8,(y)*18),radius1,g,lgb1);
				FillRoundedRectangle(new RectangleF(x*1.5F,y*1.5F,(x)*7,(y)*16),radius1,g,lgb2);
                FillRoundedRectangle(new RectangleF(x*1.5F,y*5,(x)*7,(y)*13.5F),radius2,g,lgb3);  
                FillRoundedRectangle(new RectangleF(x*2.25F,y*6,(x)*5.5F,(y)*2),radius3,g,new SolidBrush(OffColor));
		
			}
			else
			{
				FillRoundedRectangle(new RectangleF(x,y,(x)*8,(y)*18),radius1,g,lgb1);
				// On state draws the lgb3 panel low in the case first, so the lgb2 panel covering
				// units 1.5 to 15 overlaps it; the OnColor strip sits near the top at 2.75 units.
				FillRoundedRectangle(new RectangleF(x*1.5F,y*10,(x)*7,(y)*8.5F),radius2,g,lgb3);  
				FillRoundedRectangle(new RectangleF(x*1.5F,y*1.5F,(x)*7,(y)*13.5F),radius1,g,lgb2);
				FillRoundedRectangle(new RectangleF(x*2.25F,y*2.75F,(x)*5.5F,(y)*2),radius3,g,new SolidBrush(OnColor));
			}

		}

		private void Switch_Resize(object sender, System.EventArgs e)
		{
			UpdateParams();
			this.Invalidate();		
		}

		private void UpdateParams()
		{
			// A zero-sized control would give empty gradient rectangles, so the previous values
			// are kept instead.
			if (this.Width<=0 || this.Height<=0)
				return;
			x=(float)(this.Width/10.0);
			y=(float)(this.Height/20.0);
			// The radii scale with width only, and the first and third use integer division. At
			// the default 25x50 size, x and y are both 2.5 and the radii are 5, 4 and 1.
			radius1=this.Width/5;
			radius2=this.Width/6.25F;
			radius3=this.Width/25;

			if(!On)
			{
				lgb1=new LinearGradientBrush(new RectangleF(0,0,this.Width,this.Height),Color.LightGray,Color.Black,45);
                lgb2=new LinearGradientBrush(new RectangleF(x*1.5F,y,(x)*7,(y)*8),Color.LightGray,Color.Black,90);
                lgb3=new LinearGradientBrush(new RectangleF(x,y*4.5F,(x)*8,(y)*20),Color.Black,Color.White,90);
			}
			else
			{
				lgb1=new LinearGradientBrush(new RectangleF(0,0,this.Width,this.Height),Color.LightGray,Color.Black,45);
				lgb2=new LinearGradientBrush(new RectangleF(x*1.5F,y,(x)*7,(y)*16),Color.Black,Color.LightGray,90);
				lgb3=new LinearGradientBrush(new RectangleF(x,y*10,(x)*8,(y)*10),Color.White,Color.Black,90);

			}
		}

		/// <summary>
		/// Builds the rounded shape from a circle of diameter 2*radius in each corner plus two
		/// overlapping rectangles, one inset horizontally and one inset vertically by radius.
		/// </summary>
		private void FillRoundedRectangle(RectangleF rect,float radius,Graphics g,Brush b)
		{	
			//Top:
			g.FillEllipse(b,rect.X,rect.Y,radius*2,radius*2);//Top left
			g.FillEllipse(b,rect.X+(rect.Width-radius*2),rect.Y,radius*2,radius*2);//Top right

			//Bottom:
			g.FillEllipse(b,rect.X,rect.Y+(rect.Height-radius*2),radius*2,radius*2);//Bottom left
			g.FillEllipse(b,rect.X+(rect.Width-radius*2),rect.Y+(rect.Height-radius*2),radius*2,radius*2);//Bottom right

			//Body:
			g.FillRectangle(b,rect.X+radius,rect.Y+0,rect.Width-(radius*2),rect.Height);//Middle
			g.FillRectangle(b,rect.X+0,rect.Y+radius,rect.Width,rect.Height-(radius*2));//Middle		
		}

		private void Switch_MouseDown(object sender, MouseEventArgs e)
		{
			// A click exactly on Height/2 matches neither test and does nothing; with a height of
			// 50 that is row 25.
			if(e.Y<this.Height/2)
			{
				if(!On)
				{
					On=true;
				}
			}
			if(e.Y>this.Height/2)
			{
				if(On)
				{
					On=false;
				}
			}
		}

		public event EventHandler OnOffChanged;

		protected virtual void OnOnOffChanged()
		{
			EventArgs ea=new EventArgs();
			if(OnOffChanged!=null)
			{
				OnOffChanged(this,ea);		
			}
		}

	}
}
