using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Základní kreslící komponenta.
	/// </summary>
	public class Graph : System.Windows.Forms.UserControl
	{

		private System.ComponentModel.Container components=null;


		public enum tick{full,small,smaller}

		// Osy //////////////////

		/// <summary>
		/// Stupnice osy x.
		/// </summary>
		public scale xcurrentscale;
		/// <summary>
		/// Počet dílků na ose x.
		/// </summary>
		public int xdivisions=5;
		/// <summary>
		/// Nejvyší zobrazované číslo na ose x.
		/// </summary>
		public double xmaxvalue=30;
		/// <summary>
		/// Nejnižší zobrazované číslo na ose x.
		/// </summary>
		public double xminvalue;
		/// <summary>
		/// Vnitřní odsazení nakreslené osy od levého okraje okna
		/// </summary>
		protected int lpad=30; 
		/// <summary>
		/// Vnitřní odsazení nakreslené osy od spodního okraje okna
		/// </summary>
		protected int bpad=20;
		/// <summary>
		/// Vnitřní odsazení nakreslené osy od pravého okraje okna
		/// </summary>
		protected int rpad=10;
		/// <summary>
		/// Vnitřní odsazení nakreslené osy od horního okraje okna
		/// </summary>
		protected int tpad=15;
		private double xmajortick=10;
		private System.Drawing.Color graphbackcolor=System.Drawing.Color.White;
		/// <summary>
		/// Barva mřížky na ose x.
		/// </summary>
		protected System.Drawing.Color xcolor=System.Drawing.Color.Black;
		private bool zoomable;
		private ZoomTool ztool;

		/// <summary>
		/// Počet dílků na ose y.
		/// </summary>
		public int ydivisions=5;
		/// <summary>
		/// Nejvyší zobrazované číslo na ose y.
		/// </summary>
		protected double ymaxvalue=30;
		private double ymajortick=10;
		/// <summary>
		/// Barva mřížky na ose y.
		/// </summary>
		public System.Drawing.Color ycolor=System.Drawing.Color.Black;
		/// <summary>
		/// Stupnice osy y.
		/// </summary>
		protected scale ycurrentscale;
		/// <summary>
		/// Nejnižší zobrazované číslo na ose y.
		/// </summary>
		protected double yminvalue=0;  //Disregards negative values in Log10 scales
		private double xrange;
		private double yrange;
		private bool showx=true;
		private bool showy=true;
		private bool showlabels=true;
		private GraphKey gkey;
		private MyCurveCollection curves;
		private System.Collections.Stack zoomhistory=new System.Collections.Stack();

		/// <summary>
		/// Obdelník, kde se kreslí - respektive přepočítává surová data na relativní
		/// </summary>
		public Rectangle drawspace;
		
		// Ostatní /////////////
		/// <summary>
		/// Místo, kterého se týká kliknutí - vyžívá se ke zjištění, zdali se má kreslit, ma přibližovat apod.
		/// </summary>
		protected Point hitpoint;
		
		protected GraphicsPath gp1;
		protected Region reg1;
		/// <summary>
		/// Indikuje, zda je stisknuto tlačítko myši.
		/// </summary>
		protected bool clicked;
		
		/// <summary>
		/// Obdelník kreslící se pro ZoomIn
		/// </summary>
		protected Rectangle selectrect;

		/// <summary>
		/// Nastaví základní hodnoty kreslícího pole a aktivuje celkové překreslení.
		/// </summary>
		public Graph()
		{
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			this.SetStyle(ControlStyles.ResizeRedraw,true);

			InitializeComponent();
            
			curves=new MyCurveCollection();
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			// 
			// Graph
			// 
			this.Name = "Graph";
			this.Size = new System.Drawing.Size(224, 192);
			this.Resize += new System.EventHandler(this.Graph_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Graph_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Graph_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Graph_MouseDown);

		}
		#endregion

		#region Set/Get accessors
		/// <summary>
		/// Set pro osu X; logaritmická nebo lineární stupnice.
		/// </summary>
		public scale SetScaleX
		{
			set
			{
				this.xcurrentscale=value;
				// A log axis cannot start at zero or below, so the minimum is lifted to 1 when log
				// is chosen. Setting XMinimumValue later is not checked again.
				if(this.xcurrentscale==scale.Log && xminvalue<=0)
				{
					xminvalue=1;
				}
				Invalidate();
			}
			get
			{
				return xcurrentscale;
			}
		}
		/// <summary>
		/// true - povoluje Zoom In, false - zakazuje Zoom In
		/// </summary>
		public bool Zoomable
		{
			get{return zoomable;}
			set
			{
				zoomable=value;
				if(zoomable==true)
				{
					this.Cursor=Cursors.Cross;
					if(ZoomTool!=null)
					{
						ZoomTool.ZoomIn=true;
					}
				}else
				{
					this.Cursor=Cursors.Default;
					if(ZoomTool!=null)
					{
						ZoomTool.ZoomIn=false;
					}
				}
			}
		}
		/// <summary>
		/// Přidá nebo změní tool pro přibližování (zoom in/out)
		/// </summary>
		public ZoomTool ZoomTool
		{
			get{return ztool;}
			set
			{
				if(value!=null)
				{
					ztool=value;
					// Each assignment adds handlers and adds the tool to Controls; setting the
					// same tool again subscribes it twice. A null value is ignored and leaves the
					// old tool in place.
					ztool.ZoomInClicked+=new EventHandler(ztool_ZoomInClicked);
					ztool.ZoomOutClicked+=new EventHandler(ztool_ZoomOutClicked);
					this.Controls.Add(ztool);
				}
			}
		}
		/// <summary>
		/// Set pro nejmenší zobrazované číslo na ose X
		/// </summary>
		public virtual double XMinimumValue
		{
			get {return xminvalue;}
			set
			{
				xminvalue=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Set pro největší zobrazované číslo na ose X
		/// </summary>
		public virtual double XMaximumValue
		{
			get {return xmaxvalue;}
			set
			{
				xmaxvalue=value;
				Invalidate();
			}
		}

		/// <summary>
		/// Set pro legendu grafu
		/// </summary>
		public GraphKey GraphKey
		{
			get{return gkey;}
			set{gkey=value; if(gkey!=null) gkey.Curves=curves;}
		}
		/// <summary>
		/// Barva pozadí
		/// </summary>
		public System.Drawing.Color GraphBackColor
		{
			get
			{
				return this.graphbackcolor;
			}
			set
			{
				this.graphbackcolor=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Set pro barvu grafu ve směru osy X
		/// </summary>
		public System.Drawing.Color XGridColor
		{
			set
			{
				this.xcolor=value;
				Invalidate();
			}
			get
			{
				return xcolor;
			}
		}

		/// <summary>
		/// Set pro osu Y; logaritmická nebo lineární stupnice.
		/// </summary>
		public scale SetScaleY
		{
			get{return ycurrentscale;}
			set
			{
				ycurrentscale=value;
				
				if(this.ycurrentscale==scale.Log && yminvalue<=0)
				{
					yminvalue=1;
				}
				Invalidate();
			}
		}
		/// <summary>
		/// Set pro nejmenší zobrazované číslo na ose Y
		/// </summary>
		public virtual double YMinimumValue
		{
			get {return yminvalue;}
			set
			{
				yminvalue=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Set pro největší zobrazované číslo na ose Y
		/// </summary>
		public virtual double YMaximumValue
		{
			get{return ymaxvalue;}
			set
			{
				ymaxvalue=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Set pro barvu grafu ve směru osy Y
		/// </summary>
		public System.Drawing.Color YGridColor
		{
			get{return ycolor;}
			set
			{
				ycolor=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Set pro zobrazení dílků ve směru osy X - true/false
		/// </summary>
		public bool ShowXGrid
		{
			get
			{
				return showx;
			}
			set
			{
				showx=value;
				Invalidate();
			}

		}
		/// <summary>
		/// Set pro zobrazení dílků ve směru osy Y - true/false
		/// </summary>
		public bool ShowYGrid
		{
			get{return showy;}
			set
			{
				showy=value;
				Invalidate();
			}
		}
		/// <summary>
		/// Set pro zobrazení popisků hlavních dílků - true/false
		/// </summary>
		public bool ShowLabels
		{
			get{return showlabels;}
			set
			{
				showlabels=value;
				if(this.showlabels)
				{
					lpad=30;
					bpad=20;
					rpad=10;
					tpad=15;
					// The pads leave room for the value labels; without labels they shrink to 10.
					// drawspace is recomputed here because UpdateParams runs only on resize.
					drawspace=new System.Drawing.Rectangle(lpad+1,tpad+1,this.Size.Width-lpad-rpad-1,this.Size.Height-tpad-bpad-1);
				}else
				{
					lpad=10;
					bpad=10;
					rpad=10;
					tpad=10;
					drawspace=new System.Drawing.Rectangle(lpad+1,tpad+1,this.Size.Width-lpad-rpad-1,this.Size.Height-tpad-bpad-1);
				}
				Invalidate();
			}
		}
		/// <summary>
		/// Křivky
		/// </summary>
		public MyCurveCollection Curves
		{
			set{curves=value;}
			get{return curves;}
		}
		/// <summary>
		/// Obdelník výběru pro Zoom In
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Rectangle SelectRect
		{
			set{selectrect=value;}
			get{return selectrect;}
		}
		#endregion

		#region Vlastní překreslení
		private void Graph_Resize(object sender, System.EventArgs e)
		{
			UpdateParams();
		}
		/// <summary>
		/// Aktualizuje parametry kreslícího panelu.
		/// </summary>
		protected virtual void UpdateParams()
		{
			// The +1 and -1 keep the data area inside the 2-pixel frame drawn at the pad lines in
			// OnPaint.
			drawspace=new System.Drawing.Rectangle(lpad+1,tpad+1,this.Size.Width -lpad -rpad -1,this.Size.Height-tpad-bpad -1);
		}


		/// <summary>
		/// Ovládá vlastní překreslení.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode=SmoothingMode.AntiAlias;
			

			// Brushes and pens made during painting are never disposed, so each repaint creates
			// new GDI objects.
			e.Graphics.FillRectangle(new System.Drawing.SolidBrush(graphbackcolor),this.drawspace);
			CustomPaintX(e.Graphics);
			CustomPaintY(e.Graphics);
			
			// The clip is 2 pixels wider and taller than drawspace, so curves can reach the frame
			// line but do not spill into the label margins.
			e.Graphics.SetClip(new Rectangle(lpad+1,tpad+1,this.Size.Width-lpad-rpad+1,this.Size.Height-tpad-bpad+1));

			for(int i=0;i<curves.Count;i++)
			{
				DrawCurve(curves[i],e.Graphics);
			}

			if(clicked)
			{
				e.Graphics.FillRectangle(new System.Drawing.SolidBrush(Color.FromArgb(80,Color.CornflowerBlue)),selectrect);
				e.Graphics.DrawRectangle(new Pen(System.Drawing.Brushes.CornflowerBlue,1.5f),selectrect);
			}

			e.Graphics.SetClip(ClientRectangle);
			// The frame is drawn after the clip is reset so it covers curve ends and the selection
			// box at the edge.
			e.Graphics.DrawRectangle(new System.Drawing.Pen(new System.Drawing.SolidBrush(this.ForeColor),2.0F),lpad,tpad,this.Size.Width-lpad-rpad,this.Size.Height-tpad-bpad);
		}
		#endregion

		#region Vlastni kresleni os
		/// <summary>
		/// Kreslí dílky osy x podle nastavených parametrů.
		/// </summary>
		public void CustomPaintX(System.Drawing.Graphics g)
		{
			if(ShowXGrid)
			{

				// Zakreslit nulový bod.
				DrawTickX(g,xcolor,0,tick.full,xminvalue);

				if(xcurrentscale==0)
				{
					// Aims at one major division per about 25 pixels. Integer division gives 0
					// when the plot is narrower than 25 pixels, and majorrange then becomes
					// infinity.
					int divs=(this.Size.Width-lpad-rpad)/25; // Jeden dílek cca 25 bodů.
					xrange=xmaxvalue-xminvalue;
					double majorrange=(xrange)/(double)divs;
					// Rounds the raw step to a step from the 1-2-5 series. Example: range 30 over
					// 7 divisions gives 4.29, which snaps to 5.
					xmajortick=GetClosestValue(majorrange);
					double offset=0;
					double unitlength=(this.Size.Width-lpad-rpad)/(double)xrange;
					double uniticklength=xmajortick*unitlength/5.0;
					double startval=0;
					if(xminvalue>=0)
					{
						startval=0;
					}else
					{
						// For a negative minimum, steps down from 0 in whole ticks until it
						// reaches or passes xminvalue, so ticks stay aligned to multiples of the
						// tick step.
						do
						{
							startval-=xmajortick;
						}while(startval>xminvalue);
					}
					
					// offset is the distance from xminvalue to the first tick strictly above it.
					// Ticks are then drawn from there rather than from the minimum. Example: min
					// 3, step 5 gives offset 2.
					for(double i=startval;i<xmaxvalue;i+=xmajortick)
					{
						if(i>xminvalue)
						{
							offset=i-xminvalue;
							break;
						}
					}

					for(int i=0;i<divs;i++)
					{
						// Zakreslit hlavní dílky.
						DrawTickX(g,xcolor,(int)(Math.Round(i*unitlength*xmajortick+offset*unitlength,0)),tick.full,i*xmajortick+xminvalue+offset);
						// Zakreslit malé dílky (za poslední hlavní dílek a první hlavní dílek).
						for(int j=1;j<5;j++)
						{
							// Minor ticks sit behind each major tick, so the four ticks below the
							// first major one fill the gap back toward the axis start.
							DrawTickX(g,xcolor,(int)(Math.Round(i*unitlength*xmajortick+offset*unitlength-j*uniticklength,0)),tick.small,0);
						}
					}
				}


				// LOG10
				if(xcurrentscale==scale.Log)
				{
					double fromval=GetClosestLogLow(xminvalue);
					double toval=GetClosestLogHigh(xmaxvalue);
					
					int divs=(int)Math.Round(Math.Log10(toval/fromval),0);

					double per1=LogFraction(xminvalue);
					double per2=1-per1;
					double per3=LogFraction(xmaxvalue);
					if(per3==0)
					{
						// An exact power of ten has a fractional log of 0; it is treated as a full
						// decade so the last decade is counted.
						per3=1;
					}
					double per4=(double)(per2+per3+divs-2);
					// The log layout stretches the pixel width so the whole decades between
					// fromval and toval fit, with partial decades at each end. per1 is the
					// fractional decade below xminvalue that falls off-screen. Example: xmin 2,
					// xmax 1000 gives fromval 1, toval 1000, divs 3, per1 about 0.301, per2 about
					// 0.699, per3 treated as 1, per4 about 2.699, so one decade is about
					// width/2.699 pixels.
					double dspace=(this.Size.Width-lpad-rpad)/(per4/divs)*(1-per4/divs);
					double totalspace=dspace+this.Size.Width-rpad-lpad;
					double splace=totalspace/(double)divs;
					int space1=(int)Math.Round(splace*per1,0);	

					for(int i=0;i<divs;i++)
					{
						// Each major tick is shifted left by space1, the pixels of the partial
						// first decade; ticks that land below 0 are dropped by DrawTickX.
						DrawTickX(g,xcolor,(int)Math.Round(splace*(double)i-space1,0),tick.full,fromval*Math.Pow(10,i));
						for(int j=2;j<10;j++)
						{
							DrawTickX(g,xcolor,(int)Math.Round(splace*(double)i-space1+Math.Log10(j)*splace,0),tick.smaller,0);
						}

					}
				}


			}
		}


		/// <summary>
		/// Kreslí dílky osy y podle nastavených parametrů.
		/// </summary>
		public void CustomPaintY(System.Drawing.Graphics g)
		{
			
			if(ShowYGrid)
			{

				// Zakreslit nulový bod.
				DrawTickY(g,ycolor,0,tick.full,yminvalue);
				if(ycurrentscale==0)
				{
					int divs=(int)(this.Size.Height-bpad-tpad)/25; // jeden dílek max. 25 bodů.
					yrange=ymaxvalue-yminvalue;
					double majorrange=(yrange)/(double)divs;
					ymajortick=GetClosestValue(majorrange);
					
					double offset=0;
					double unitlength=(this.Size.Height-bpad-tpad)/(double)yrange;
					double uniticklength=ymajortick*unitlength/5.0;
					double startval=0;
					if(yminvalue>=0)
					{
						startval=0;
					}else
					{
						do
						{
							startval-=ymajortick;
						}while(startval>yminvalue);
					}
					
					for(double i=startval;i<ymaxvalue;i+=ymajortick)
					{
						if(i>yminvalue)
						{
							offset=i-yminvalue;
							break;
						}
					}

					// Hlavni dilky

					for(int i=0;i<divs;i++)
					{
						DrawTickY(g,ycolor,(int)(Math.Round(i*unitlength*ymajortick+offset*unitlength,0)),tick.full,i*ymajortick+yminvalue+offset);
						for(int j=1;j<5;j++)
						{
							DrawTickY(g,ycolor,(int)(Math.Round(i*unitlength*ymajortick+offset*unitlength-j*uniticklength,0)),tick.small,0);
						}
					}
					


				}

				// LOG10
				if(ycurrentscale==scale.Log)
				{
					double fromval=GetClosestLogLow(yminvalue);
					double toval=GetClosestLogHigh(ymaxvalue);
					
					int divs=(int)Math.Round(Math.Log10(toval/fromval),0);

					double per1=LogFraction(yminvalue);
					double per2=1-per1;
					double per3=LogFraction(ymaxvalue);
					if(per3==0)
					{
						per3=1;
					}
					double per4=(double)(per2+per3+divs-2);
					double dspace=(this.Size.Height-bpad-tpad)/(per4/divs)*(1-per4/divs);
					int totalspace=(int)Math.Round(dspace+this.Size.Height-bpad-tpad,0);
					int splace=totalspace/divs;
					int space1=(int)Math.Round(splace*per1,0);	

					for(int i=0;i<divs;i++)
					{
						DrawTickY(g,ycolor,splace*i-space1,tick.full,fromval*Math.Pow(10,i));
						for(int j=2;j<10;j++)
						{
							DrawTickY(g,ycolor,(int)Math.Round(splace*i-space1+Math.Log10(j)*splace,0),tick.smaller,0);
						}

					}

				}


			}
		}

		#region Differetn tick types
		/// <summary>
		/// Zakreslí jeden dílek
		/// </summary>
		/// <param name="g">Graphics objekt</param>
		/// <param name="pencolor">Barva čáry dílku</param>
		/// <param name="start">Odsazení od levého okraje drawspace</param>
		/// <param name="ticklength">Enum hodnota udávající délku dílku</param>
		/// <param name="val">Hodnota zobrazená u dílku</param>
		private void DrawTickX(System.Drawing.Graphics g, Color pencolor, int start, tick ticklength, double val)
		{
			StringFormat stfm=new StringFormat();
			stfm.Alignment=StringAlignment.Center;
			stfm.LineAlignment=StringAlignment.Center;
			// Ticks outside the plot width are skipped. This lets callers pass raw offsets such as
			// negative minor positions without checking them first.
			if(start<0) return;
			if(start>(this.Size.Width-lpad-rpad)) return;

			if(ticklength==tick.full) // big
			{
				g.DrawLine(new System.Drawing.Pen(pencolor),start+lpad,this.Size.Height-bpad,start+lpad,tpad);
				if(showlabels)
				{
					g.DrawString(val.ToString(),this.Font,new SolidBrush(this.ForeColor),new RectangleF(start+lpad-30,this.Size.Height-bpad+5,60,15),stfm);
				}

			}
			if(ticklength==tick.small) // small
			{
				g.DrawLine(new Pen(Color.FromArgb(120,pencolor)),start+lpad,this.Size.Height-bpad,start+lpad,this.Size.Height-bpad-6);
			}
			if(ticklength==tick.smaller) // smaller
			{
				g.DrawLine(new Pen(Color.FromArgb(120,pencolor)),start+lpad,this.Size.Height-bpad,start+lpad,tpad);
			}
		}
		/// <summary>
		/// Zakreslí jeden dílek.
		/// </summary>
		/// <param name="g">Graphics objekt</param>
		/// <param name="pencolor">Barva čáry dílku</param>
		/// <param name="start">Odsazení od spodního okraje drawspace</param>
		/// <param name="ticklength">Enum hodnota udávající délku dílku</param>
		/// <param name="val">Hodnota zobrazená u dílku</param>
		private void DrawTickY(System.Drawing.Graphics g, Color pencolor, int start, tick ticklength, double val)
		{
			StringFormat stfm=new StringFormat();
			stfm.Alignment=StringAlignment.Far;
			stfm.LineAlignment=StringAlignment.Center;
			if(start<0) return;
			if(start>(this.Size.Height-bpad-tpad)) return;
			if(ticklength==tick.full) // big
			{
				g.DrawLine(new System.Drawing.Pen(pencolor),lpad,this.Size.Height-start-bpad,this.Size.Width-rpad,this.Size.Height-start-bpad);
				if(showlabels)
				{
					// Y labels go in a fixed 40-pixel box starting at x=-12, right-aligned so they
					// end just left of the axis at lpad.
					g.DrawString(val.ToString(),this.Font ,new SolidBrush(this.ForeColor),new RectangleF(-12,this.Size.Height-start-bpad-this.Font.Height/2,40,15),stfm);
				}
			}
			if(ticklength==tick.small) // small
			{
				g.DrawLine(new Pen(Color.FromArgb(120,pencolor)),lpad,this.Size.Height-start-bpad,lpad+6,this.Size.Height-start-bpad);
			}
			if(ticklength==tick.smaller) // smaller
			{
				g.DrawLine(new Pen(Color.FromArgb(120,pencolor)),lpad,this.Size.Height-start-bpad,this.Size.Width-rpad,this.Size.Height-start-bpad);
			}
		}
		#endregion
		#endregion

		#region Closest values
		/// <summary>
		/// Umožňuje získat nejbližší hodnotu dílku (při lineární stupnici)
		/// </summary>
		/// <param name="low">Velikost hodnoty mezi hlavními dílky</param>
		/// <returns>Nejbližší hlavní dílek</returns>
		protected double GetClosestValue(double low)
		{
			// The table is in descending order and ends with a 0 sentinel so values[i+1] is valid
			// for all 14 checks. The first range that contains low returns its upper bound, which
			// rounds the step up. Example: 4.29 lies between 5 and 2, so 5 is returned.
			double[] values={200,100,50,20,10,5,2,1,0.5,0.2,0.1,0.05,0.02,0.01,0};
			for(int i=0;i<14;i++)
			{
				if(low <= values[i] && low >= values[i+1])
				{
					return values[i];
				}
			}
			if(low>200)
			{
				return 200;
			}
			if(low<0.01)
			{
				return 0.01;
			}
			// Only reached for NaN, since every other value falls in a range or one of the bounds
			// above.
			return 1;
		}
		/// <summary>
		/// Umožňuje získat nejbližší nižší hodnotu hlavního dílku (při logaritmické stupnici)
		/// </summary>
		/// <param name="min">Počáteční hodnota</param>
		/// <returns>Nejbližší nižší hlavní dílek</returns>
		protected double GetClosestLogLow(double min)
		{
			double[] values={0.000001,0.00001,0.0001,0.001,0.01,0.1,1,10,100,1000,10000,100000,1000000,10000000,100000000};
			// The table rises by powers of ten. This returns the decade at or below min, clamped
			// to the range 1e-6 to 1e8. A NaN min falls through and returns 1.
			for(int i=0;i<14;i++)
			{
				if(min>=values[i] && min<values[i+1])
				{
					return values[i]; // min
				}
				
			}
			if(min>100000000)
			{
				return 100000000;
			}
			if(min<0.000001)
			{
				return 0.000001;
			}
			return 1;		
		}
		/// <summary>
		/// Fractional part of log10(val), in 0..1 also for values below 1, where C#'s % of a
		/// negative log would give a negative remainder.
		/// </summary>
		private static double LogFraction(double val)
		{
			return (Math.Log10(val)%1+1)%1;
		}
		/// <summary>
		/// Umožňuje získat nejbližší vyšší hodnotu hlavního dílku (při logaritmické stupnici)
		/// </summary>
		/// <param name="min">Počáteční hodnota</param>
		/// <returns>Nejbližší vyšší hlavní dílek</returns>
		protected double GetClosestLogHigh(double min)
		{
			double[] values={0.000001,0.00001,0.0001,0.001,0.01,0.1,1,10,100,1000,10000,100000,1000000,10000000,100000000};
			for(int i=0;i<14;i++)
			{
				// An exact power of ten returns itself, so toval does not go one decade past a
				// maximum that is already on a decade.
				if(min==values[i])
				{
					return values[i];
				}
				if(min>=values[i] && min<=values[i+1])
				{
					return values[i+1];
				}
			}
			if(min>100000000)
			{
				return 100000000;
			}
			if(min<0.000001)
			{
				return 0.000001;
			}
			return 1;		
		}
		#endregion

		#region Add/Update/Remove Curve
		/// <summary>
		/// Přidá novou křivku.
		/// </summary>
		/// <param name="curve"></param>
		public void AddCurve(MyCurve curve)
		{
			// Adding a curve that is already in the collection only repaints. The same instance is
			// never listed twice.
			if(curves.Contains(curve))
			{
				UpdateCurve(curve);
				return;
			}
			curves.Add(curve);
			if(this.gkey!=null)
			{
				gkey.Curves=curves;
			}
			Invalidate();
		}
		/// <summary>
		/// Vykreslí zadanou křivku.
		/// </summary>
		/// <param name="curve"></param>
		/// <param name="g"></param>
		protected virtual void DrawCurve(MyCurve curve, System.Drawing.Graphics g)
		{
			


			System.Drawing.PointF[] points=new PointF[curve.Points.Count];
			for(int i=0;i<curve.Points.Count;i++)
			{
				// Konverze na pozici v pixelech
				double xpix=0;
				if(this.xcurrentscale==scale.Linear)
				{
					// XK=Kmin+((K-Dmin)/(Dmax-Dmin))*(Kmax-Kmin) // K=Patřičná hodnota
					double rval=curve.Points[i].X;
					double yrel=(rval-xminvalue)/(xmaxvalue-xminvalue);
					double yyrel=drawspace.Width*yrel;
					xpix=drawspace.X+yyrel;
				}
				// LOG10
				if(xcurrentscale==scale.Log)
				{
					double val=curve.Points[i].X;
					// Log10(0) is negative infinity, so a zero value is replaced by 1e-6 before
					// taking the log. Negative values are not guarded here.
					if(val==0)
					{
						val=0.000001;
					}

					double fromval=GetClosestLogLow(xminvalue);
					double toval=GetClosestLogHigh(xmaxvalue);
					// This uses a truncating cast where CustomPaintX rounds, so for ranges whose
					// log ratio is not whole the curves and the grid can use different decade
					// counts.
					int divs=(int)Math.Log10(toval/fromval);

					double per1=LogFraction(xminvalue);
					double per2=1-per1;
					double per3=LogFraction(xmaxvalue);
					if(per3==0)
					{
						per3=1;
					}
					double per4=(double)(per2+per3+divs-2);
					double dspace=this.drawspace.Width/(per4/divs)*(1-per4/divs);
					double totalspace=dspace+this.drawspace.Width;
					double splace=totalspace/divs;
					
					xpix=drawspace.X+((System.Math.Log10(val)-System.Math.Log10(xminvalue))*splace);


				}
				double ypix=0;
				if(this.ycurrentscale==scale.Linear)
				{
					// YK=Kmax-((K-Dmin)/(Dmax-Dmin))*(Kmax-Kmin) // K=Patřičná hodnota
					double rval=curve.Points[i].Y;
					double yrel=((double)rval-(double)yminvalue)/((double)ymaxvalue-(double)yminvalue);
					double yyrel=(double)drawspace.Height*yrel;
					ypix=(double)drawspace.Y+(double)drawspace.Height-yyrel;
				}
				// LOG10
				if(ycurrentscale==scale.Log)
				{
					double val=curve.Points[i].Y;
					if(val==0)
					{
						val=0.000001;
					}

					double fromval=GetClosestLogLow(yminvalue);
					double toval=GetClosestLogHigh(ymaxvalue);
					int divs=(int)Math.Log10(toval/fromval);

					double per1=LogFraction(yminvalue);
					double per2=1-per1;
					double per3=LogFraction(ymaxvalue);
					if(per3==0)
					{
						per3=1;
					}
					double per4=(double)(per2+per3+divs-2);
					double dspace=(this.drawspace.Height)/(per4/divs)*(1-per4/divs);
					double totalspace=dspace+this.drawspace.Height;
					double splace=totalspace/divs;
					
					ypix=drawspace.Y+drawspace.Height-((System.Math.Log10(val)-System.Math.Log10(yminvalue))*splace);
				}
				points[i]=new PointF((float)xpix,(float)ypix);
			}
			System.Drawing.Pen pen=new Pen(new SolidBrush(curve.CurveColor),curve.Width);
			// Tension above 0 draws a cardinal spline through the points; otherwise straight
			// segments are used. Fewer than two points draw no line, as DrawCurve and DrawLines
			// throw on them.
			if(curve.Tension>0 && points.Length>1)
			{
				g.DrawCurve(pen,points,curve.Tension);
			}else if(points.Length>1)
			{
				g.DrawLines(pen,points);
			}

			switch(curve.PointStyle)
			{
				case MyCurve.PointType.None:
					break;
				case MyCurve.PointType.Circle:
					for(int i=0;i<points.Length;i++)
					{
						g.DrawEllipse(pen,points[i].X-2,points[i].Y-2,4,4);
					}
					break;
				case MyCurve.PointType.Cross:
					for(int i=0;i<points.Length;i++)
					{
						g.DrawLine(pen,points[i].X,points[i].Y+2,points[i].X,points[i].Y-2);
						g.DrawLine(pen,points[i].X-2,points[i].Y,points[i].X+2,points[i].Y);
					}
					break;
				case MyCurve.PointType.Diamond:
					for(int i=0;i<points.Length;i++)
					{
						g.DrawLine(pen,points[i].X-2,points[i].Y,points[i].X,points[i].Y+2);
						g.DrawLine(pen,points[i].X,points[i].Y+2,points[i].X+2,points[i].Y);
						g.DrawLine(pen,points[i].X+2,points[i].Y,points[i].X,points[i].Y-2);
						g.DrawLine(pen,points[i].X,points[i].Y-2,points[i].X-2,points[i].Y);
					}
					break;
				default:
					break;	
			}
		}
		/// <summary>
		/// Aktualizuje danou křivku.
		/// </summary>
		/// <param name="curve"></param>
		public void UpdateCurve(MyCurve curve)
		{
			if(curves.Contains(curve))
			{
				Invalidate();
			}
		}
		/// <summary>
		/// Odstraní danou křivku.
		/// </summary>
		/// <param name="curve"></param>
		public void RemoveCurve(MyCurve curve)
		{
			curves.Remove(curve);
			if(this.gkey!=null)
			{
				gkey.Curves=curves;
			}
			Invalidate();
		}
		#endregion

		#region Mouse Events
		/// <summary>
		/// Myš je stisknuta
		/// </summary>
		/// <param name="sender">Odesílatel</param>
		/// <param name="e">Argumenty události</param>
		protected virtual void Graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
					if(e.Button==MouseButtons.Left)
					{
						clicked=true;
						

						hitpoint=new Point(e.X,e.Y);
						selectrect=new Rectangle(hitpoint,new Size(0,0));
						
					}
					if(e.Button==MouseButtons.Right)
					{
						// A right-click turns off zoom mode and also sets the tool's ZoomIn flag
						// to false.
						Zoomable=false;
					}
				
			
		}
		/// <summary>
		/// Myš je uvolněna
		/// </summary>
		/// <param name="sender">Odesílatel</param>
		/// <param name="e">Argumenty události</param>
		protected virtual void Graph_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Zooming needs a real drag: a plain click leaves selectrect at size 0, which Size.IsEmpty
			// reports, so nothing happens. The flag is cleared before ZoomIn so the Invalidate
			// below repaints without the selection box.
			if(clicked&&!selectrect.Size.IsEmpty&&zoomable)
			{
				clicked=false;
				ZoomIn(selectrect);
				Invalidate();
			}
			clicked=false;
		}
		/// <summary>
		/// Myš je pohybována
		/// </summary>
		/// <param name="sender">Odesílatel</param>
		/// <param name="e">Argumenty události</param>
		protected virtual void Graph_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			
			if(clicked&&zoomable)
			{

				int xm=e.X;
				int xh=this.hitpoint.X;
				int ym=e.Y;
				int yh=this.hitpoint.Y;

				// check if in bounds
				if(xm>drawspace.Right) xm=drawspace.Right;
				if(xm<drawspace.Left)xm=drawspace.Left;
				if(xh>drawspace.Right)xh=drawspace.Right;
				if(xh<drawspace.Left)xh=drawspace.Left;
				if(ym>drawspace.Bottom)ym=drawspace.Bottom;
				if(ym<drawspace.Top)ym=drawspace.Top;
				if(yh>drawspace.Bottom)yh=drawspace.Bottom;
				if(yh<drawspace.Top)yh=drawspace.Top;

				// The rectangle is rebuilt from whichever corner is top-left, because Rectangle
				// needs a non-negative size whatever direction the user drags. Both points are
				// first clamped to drawspace so the selection cannot leave the plot.
				if(xm>=xh && ym>=yh)
				{
					selectrect=new Rectangle(new Point(xh,yh),new Size(xm-xh,ym-yh));
					Invalidate(drawspace);
				}else
					if(xm>=xh && ym<=yh)
				{
					selectrect=new Rectangle(new Point(xh,ym),new Size(xm-xh,yh-ym));
					Invalidate(drawspace);
				}else
					if(xm<=xh && ym>=yh)
				{
					selectrect=new Rectangle(new Point(xm,yh),new Size(xh-xm,ym-yh));
					Invalidate(drawspace);
				}else
				{
					selectrect=new Rectangle(new Point(xm,ym),new Size(xh-xm,yh-ym));
					Invalidate(drawspace);
				}
			
			}
		}
		#endregion

		#region Zaměření
		/// <summary>
		/// Nastaví graf do obdelníkového výřezu ve stylu "Zoom In"
		/// </summary>
		/// <param name="zoomrect">obdelník pro zoom</param>
		public void ZoomIn(Rectangle zoomrect)
		{
			DataPoint p1=PixelPositionToValue(zoomrect.Location);
			DataPoint p2=PixelPositionToValue(new PointF(zoomrect.Right,zoomrect.Bottom));
			
			// Keeps at least one data unit between the minimum and maximum so the range used in
			// later divisions is not zero or negative.
			if((p2.X-p1.X)<1)
			{
				p2.X=p1.X+1;
			}
			if((p1.Y-p2.Y)<1)
			{
				p1.Y=p2.Y+1;
			}


			// The history stores data limits packed into a Rectangle: X holds the x minimum, Y the
			// y minimum, Width the x maximum and Height the y maximum, not a size. Each value is
			// truncated to int, so fractional limits are lost when zooming back out.
			zoomhistory.Push(new Rectangle((int)XMinimumValue,(int)YMinimumValue,(int)XMaximumValue,(int)YMaximumValue));

			// Limits are rounded to whole numbers through decimal. A selection narrower than one
			// unit can therefore give equal minimum and maximum; the earlier check only widens the
			// span to at least 1 before rounding.
			XMinimumValue=(double)Math.Round(System.Convert.ToDecimal(p1.X),0);
			XMaximumValue=(double)Math.Round(System.Convert.ToDecimal(p2.X),0);
			
			// Screen y grows downward, so the bottom-right corner (p2) gives the lower y value and
			// the top-left corner (p1) gives the upper one.
			YMinimumValue=(double)Math.Round(System.Convert.ToDecimal(p2.Y),0);
			YMaximumValue=(double)Math.Round(System.Convert.ToDecimal(p1.Y),0);
			OnZoomChanged();
		}
		/// <summary>
		/// Vrátí graf do předchozího zobrazení
		/// </summary>
		public void ZoomOut()
		{
			if(zoomhistory.Count>0)
			{
				// Unpacks the same layout pushed by ZoomIn: Width is the x maximum and Height the
				// y maximum, not a size.
				Rectangle r=(Rectangle)zoomhistory.Pop();
				
				XMinimumValue=r.X;
				XMaximumValue=r.Width;
				
				YMinimumValue=r.Y;
				YMaximumValue=r.Height;
				OnZoomChanged();
			}else
			{
				// With an empty history, InitialLimits is used in the same packed layout. It is
				// skipped when IsEmpty, so limits that are all zero are never restored.
				if(!initiallimits.IsEmpty)
				{
					XMinimumValue=initiallimits.X;
					XMaximumValue=initiallimits.Width;

					YMinimumValue=initiallimits.Y;
					YMaximumValue=initiallimits.Height;
					OnZoomChanged();
				}
			}

		}
		#endregion

		#region Pixel/Value conversion
		//Převod hodnoty na souřadnici pixelu
		/// <summary>
		/// Převede danou hodnotu na pixel
		/// </summary>
		/// <param name="input">posun v hodnotách</param>
		/// <returns>posun v pixelech</returns>
		public Point ValueToPixelPosition(DataPoint input)
		{
			double xpix=0;
			if(this.xcurrentscale==scale.Linear)
			{
				// XK=Kmin+((K-Dmin)/(Dmax-Dmin))*(Kmax-Kmin) // K=Patřičná hodnota
				double rval=input.X;
				double yrel=(rval-xminvalue)/(xmaxvalue-xminvalue);
				double yyrel=drawspace.Width*yrel;
				xpix=drawspace.X+yyrel;
			}
			// LOG10
			if(xcurrentscale==scale.Log)
			{
				// Unlike DrawCurve, zero is not replaced here, so a zero or negative value gives a
				// non-finite position.
				double val=input.X;
		
				double fromval=GetClosestLogLow(xminvalue);
				double toval=GetClosestLogHigh(xmaxvalue);
				int divs=(int)Math.Log10(toval/fromval);

				double per1=LogFraction(xminvalue);
				double per2=1-per1;
				double per3=LogFraction(xmaxvalue);
				if(per3==0)
				{
					per3=1;
				}
				double per4=(double)(per2+per3+divs-2);
				double dspace=this.drawspace.Width/(per4/divs)*(1-per4/divs);
				double totalspace=dspace+this.drawspace.Width;
				double splace=totalspace/(double)divs;
					
				xpix=drawspace.X+((System.Math.Log10(val)-System.Math.Log10(xminvalue))*splace);


			}
			double ypix=0;
			if(this.ycurrentscale==scale.Linear)
			{
				// YK=Kmax-((K-Dmin)/(Dmax-Dmin))*(Kmax-Kmin) // K=Patřičná hodnota
				double rval=input.Y;
				double yrel=((double)rval-(double)yminvalue)/((double)ymaxvalue-(double)yminvalue);
				double yyrel=(double)drawspace.Height*yrel;
				ypix=(double)drawspace.Y+(double)drawspace.Height-yyrel;
			}
			// LOG10
			if(ycurrentscale==scale.Log)
			{
				double val=input.Y;

				double fromval=GetClosestLogLow(yminvalue);
				double toval=GetClosestLogHigh(ymaxvalue);
				int divs=(int)Math.Log10(toval/fromval);

				double per1=LogFraction(yminvalue);
				double per2=1-per1;
				double per3=LogFraction(ymaxvalue);
				if(per3==0)
				{
					per3=1;
				}
				double per4=(double)(per2+per3+divs-2);
				double dspace=(this.drawspace.Height)/(per4/divs)*(1-per4/divs);
				double totalspace=dspace+this.drawspace.Height;
				double splace=(double)totalspace/(double)divs;
					
				ypix=drawspace.Y+drawspace.Height-((System.Math.Log10(val)-System.Math.Log10(yminvalue))*splace);
			}
			return new Point((int)Math.Round(xpix,0),(int)Math.Round(ypix,0));
		}
		/// <summary>
		/// Převede danou souřadnici na hodnotu grafu
		/// </summary>
		/// <param name="input">posun v pixelech</param>
		/// <returns>posun v hodnotách</returns>
		public DataPoint PixelPositionToValue(PointF input)
		{
			// HodnotaX = ((PixelHodnotaX-PixelX0)/PixelDX)*DiffX
			// HodnotaY = (PixelY0-PixelHodnotaY)/PixelDY*DiffY
			double xval=0;
			if(this.xcurrentscale==scale.Linear)
			{
				//XK=Kmin+((K-Dmin)/(Dmax-Dmin))*(Kmax-Kmin) // Najdi K.
				double xrel=(input.X-this.drawspace.Left)/this.drawspace.Width;
				double xxrel=(this.xmaxvalue-this.xminvalue)*xrel;
				xval=this.xminvalue+xxrel;
			}

			if(xcurrentscale==scale.Log)
			{
				double val=input.X;
				
				double fromval=GetClosestLogLow(xminvalue);
				double toval=GetClosestLogHigh(xmaxvalue);
				int divs=(int)Math.Log10(toval/fromval);

				double per1=LogFraction(xminvalue);
				double per2=1-per1;
				double per3=LogFraction(xmaxvalue);
				if(per3==0)
				{
					per3=1;
				}
				double per4=(double)(per2+per3+divs-2);
				double dspace=(this.drawspace.Width)/(per4/divs)*(1-per4/divs);
				double totalspace=dspace+this.drawspace.Width;
				double splace=(double)totalspace/(double)divs;
					

				// This is the inverse of the log mapping in ValueToPixelPosition: the pixels past
				// the left edge divided by the pixels per decade give the exponent applied to
				// xminvalue.
				xval=xminvalue*Math.Pow(10,(val-drawspace.X)/splace);
			}
			double yval=0;
			if(this.ycurrentscale==scale.Linear)
			{
				// YK=Kmax-((K-Dmin)/(Dmax-Dmin))*(Kmax-Kmin) // Najdi K.
				double yrel=(input.Y-this.drawspace.Y)/this.drawspace.Height;
				double yyrel=(this.ymaxvalue-this.yminvalue)*yrel;
				yval=this.ymaxvalue-yyrel;
			}
			if(ycurrentscale==scale.Log)
			{
				double val=input.Y;

				double fromval=GetClosestLogLow(yminvalue);
				double toval=GetClosestLogHigh(ymaxvalue);
				int divs=(int)Math.Log10(toval/fromval);

				double per1=LogFraction(yminvalue);
				double per2=1-per1;
				double per3=LogFraction(ymaxvalue);
				if(per3==0)
				{
					per3=1;
				}
				double per4=(double)(per2+per3+divs-2);
				double dspace=(this.drawspace.Height)/(per4/divs)*(1-per4/divs);
				double totalspace=dspace+this.drawspace.Height;
				double splace=(double)totalspace/(double)divs;
					
				yval=yminvalue*Math.Pow(10,(drawspace.Y+drawspace.Height-val)/splace);
			}
			return new DataPoint((float)xval,(float)yval);
		}

		#endregion
				
		#region Events
		/// <summary>
		/// Událost vyvolaná po provedení zoomu na grafu.
		/// </summary>
		public event System.EventHandler ZoomChanged;
		/// <summary>
		/// Vyvolá událost ZoomChanged.
		/// </summary>
		protected virtual void OnZoomChanged()
		{
			EventArgs e=new EventArgs();
			if(ZoomChanged!=null)
			{
				ZoomChanged(this,e);
			}
		}
		/// <summary>
		/// Akce vyvolaná při kliknutí na Zoom In - aktivuje Zoom.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void ztool_ZoomInClicked(object sender, System.EventArgs e)
		{
			if(ztool.ZoomIn)
			{
				Zoomable=true;
			}else
			{
				Zoomable=false;
			}
		}
		/// <summary>
		/// Pořáteční nastavení grafu.
		/// </summary>
		/// <seealso cref="WeldeLin.Graphing.Graph.ZoomOut"/>
		public Rectangle InitialLimits
		{
			get{return initiallimits;}
			set{initiallimits=value;}
		}
		private System.Drawing.Rectangle initiallimits;	
		
		/// <summary>
		/// Akce vyvolaná při kliknutí na Zoom Out - deaktivuje Zoom. Pokud je graf zazoomován, vrací se do nejbližšího stavu před tímto.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void ztool_ZoomOutClicked(object sender, System.EventArgs e)
		{
			Zoomable=false;
			ZoomOut();
		}
		#endregion
	}


}
