/*
 * Draws an equalizer-style frequency response for up to 15 filter slots, each with a draggable
 * handle, its own magnitude curve and, for first-order slots, two extra section curves, plus a
 * composite curve that sums every slot. Per-slot settings live in parallel arrays indexed by slot
 * number. PaintCurves copies one slot's values into shared scalar fields, and GetCurvePoints turns
 * them into coefficients and samples the magnitude on a shared frequency grid. compositecalc keeps
 * a running per-bin sum in net by taking out a slot's old magnitude and adding its new one, and
 * composite turns net into the drawn composite curve. Mouse drags convert pixels to frequency and
 * boost, store them in the slot and repaint it, with moveflag and a 100 ms timer limiting how
 * often this happens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using WeldeLin.Graphing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Analog.ComplexN;

namespace WeldeLin
{

	public class MultSelectGraph : WeldeLin.Graphing.Graph
	{
		#region Fields
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shared frequency grid for every curve. It is built lazily when null, and Repaintcurves
		/// sets it to null to force a rebuild.
		/// </summary>
		private wArray warr;
		/// <summary>
		/// z^-1 and z^-2 sampled on warr, built lazily together with the grid and passed to
		/// Polinomial.
		/// </summary>
		private ComplexArr zminusone;
		private ComplexArr zminustwo;
		private ComplexArr result;
		/// <summary>
		/// Complex response of the slot computed last by GetCurvePoints. compositecalc stores it as
		/// that slot's contribution, so it must be computed for the same slot just before.
		/// </summary>
		private ComplexArr data;
		private ComplexArr data1;
		private ComplexArr data2;
		public ArrayList mycurvecolors = new ArrayList();
		public double FS = 44100;
		public double Q = .71;
		public double ripple = 1.0;
		public ArrayList dragpoints = new ArrayList();
		public ArrayList datapoints = new ArrayList();
		public ArrayList dragpointsfirst = new ArrayList();
		public ArrayList datapointsfirst = new ArrayList();
		public ArrayList bypassedpoints = new ArrayList();
		/// <summary>
		/// True marks a slot whose handle in bypassedpoints is held still during mouse moves.
		/// </summary>
		public bool[] bypassedindex = new bool[15];
		private int xpos = 90;
		public double[] Frequencyarray = new double[15];
		public double[] Boostarray = new double[15];
		public double[] Gainarray = new double[15];
		public int[] Typearray = new int[15];		
		public double[] Qarray = new double[15];
		public double[] Ripplearray = new double[15];
		/// <summary>
		/// Number of grid bins summed into net and drawn by composite. It must stay at or below
		/// net's 325 entries.
		/// </summary>
		public int numofpoints = 150; //total no. of points on the graph.			
		public double[] FrequencyNextarray = new double[15];
		public double[] GainNextarray = new double[15];
		public int[] TypeNextarray = new int[15];
		public bool[] FirstActive = new bool[15];
		public bool[] SecondActive = new bool[15];
		public double[] coeffa1arr = new double[15];
		public double[] coeffa2arr = new double[15];
		public double[] coeffb0arr = new double[15];
		public double[] coeffb1arr = new double[15];
		public double[] coeffb2arr = new double[15];
		public double Frequency1 = 100;
		public double Frequency2 = 100;
		public bool Active1 = true;
		public bool Active2 = true;
		public bool compositeflag = true;
		/// <summary>
		/// Each slot's last magnitude contribution, kept so compositecalc can subtract it from net
		/// before adding the slot's new response.
		/// </summary>
		public ComplexArr[] compositedata = new ComplexArr[15];
		/// <summary>
		/// Running sum of all slot magnitudes, one entry per frequency bin.
		/// </summary>
		private double[] net = new double[325];
		public PointCollection[] points1 = new PointCollection[15];
		public PointCollection[] points2 = new PointCollection[15];
		public FilterCoefficients[] fc = new FilterCoefficients[15];
		private System.Windows.Forms.Timer moveTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// The name "composite" is what DrawCurve checks to give this curve its filled path.
		/// </summary>
		public WeldeLin.Graphing.MyCurve compositecurve = new WeldeLin.Graphing.MyCurve("composite", new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, Color.Red, System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, 1.95f);
		public WeldeLin.Graphing.MyCurve[] filtercurve = new WeldeLin.Graphing.MyCurve[15];
		public WeldeLin.Graphing.MyCurve[] firstordercurve1 = new WeldeLin.Graphing.MyCurve[15];
		public WeldeLin.Graphing.MyCurve[] firstordercurve2 = new WeldeLin.Graphing.MyCurve[15];	
		public int type;
		public double Frequency;
		public double Boost;
		public double Gain;
		public int addindex;
		/// <summary>
		/// While true, compositecalc skips taking out the slot's old contribution, because a newly
		/// added slot has none yet.
		/// </summary>
		public bool addflag = true;
		/// <summary>
		/// While true, compositecalc only takes out the slot's contribution and adds nothing back.
		/// </summary>
		public bool removeflg;
		public WeldeLin.Graphing.DragPoint lastclickedpoint;
		public WeldeLin.Graphing.DragPoint lastclickedsubpoint;
		public int indexvalue;
		public ArrayList curves = new ArrayList();
		public ArrayList curves1 = new ArrayList();
		public ArrayList curves2 = new ArrayList();
		public double iircoeffa1;
		public double iircoeffa2;
		public double iircoeffb0;
		public double iircoeffb1;
		public double iircoeffb2;
		public double Gain1;
		public double Gain2;	
		public FirstOrderType first1type;
		public FirstOrderType first2type;
		public int ftype;
		public bool loadflg = false;
		#endregion
		public WeldeLin.Graphing.DragPoint lasthoveredpoint;
		public bool moveflag;
		private System.Drawing.PointF[] points;
		public int movingindex;
		public int addedindex;
		public bool filteradded;
		public int Removeindex;		
		/// <summary>
		/// Per-slot multiplier, 1 for active and 0 for bypassed. It scales boost and gain, and in
		/// Repaintcurves also the type.
		/// </summary>
		public double[] b = new double[15];
		public double oldxmin;		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// MultSelectGraph
			//
			this.Font = new System.Drawing.Font("Arial", 6.5F, System.Drawing.FontStyle.Bold);
			this.ForeColor = System.Drawing.Color.SlateGray;
			this.Name = "MultSelectGraph";
			this.Size = new System.Drawing.Size(424, 160);			
			this.XGridColor = System.Drawing.Color.Silver;
			this.XMaximumValue = 10000;	
			this.YGridColor = System.Drawing.Color.Silver;
			this.MouseMove += new MouseEventHandler(MultSelectGraph_MouseMove);
			this.ResumeLayout(false);
		}	
		public MultSelectGraph()
		{
			// Double buffering with all painting done in WM_PAINT and the user-paint style keeps
			// the curves and handles from flickering during drags.
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			InitializeComponent();
			this.Resize += new EventHandler(PEQGraph_Resize);		
			mycurvecolors.Add(Color.Red);
			mycurvecolors.Add(Color.Green);
			mycurvecolors.Add(Color.Blue);
			mycurvecolors.Add(Color.BlueViolet);
			mycurvecolors.Add(Color.DarkSlateBlue);
			mycurvecolors.Add(Color.PaleGreen);
			mycurvecolors.Add(Color.Firebrick);
			mycurvecolors.Add(Color.PeachPuff);
			mycurvecolors.Add(Color.Turquoise);
			mycurvecolors.Add(Color.Plum);
			mycurvecolors.Add(Color.DarkGoldenrod);
			mycurvecolors.Add(Color.Green);
			mycurvecolors.Add(Color.Yellow);
			mycurvecolors.Add(Color.Tomato);
			mycurvecolors.Add(Color.DarkOrchid);

			// The log X scale and the 18 dB Y range set here replace the designer values from
			// InitializeComponent.
			this.XMinimumValue = 20;
			this.XMaximumValue = 30;
			this.YMinimumValue = -18; 
			this.YMaximumValue = 18;
			this.SetScaleX=Graphing.scale.Log;
			// Slot 0 exists from the start at 90 Hz and 0 dB, matching the starting value of xpos.
			datapoints.Add(new DataPoint(90,0));	
			DragPoint dp1 = new DragPoint(this,"pointWE",new Size(8,8));
			dragpoints.Add(dp1);
			// type is still 0 here, so slot 0 starts as the peaking case of GetCurvePoints with Q
			// 0.71.
			this.Typearray[0] = this.type;
			this.Qarray[0] = this.Q;
			dp1.StartColor = (Color)this.mycurvecolors[0];			
			dp1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dp_MouseDown);
			dp1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dp_MouseUp);
			dp1.MouseEnter += new System.Windows.Forms.MouseEventHandler(dp_MouseEnter);
			this.Resize += new EventHandler(PEQGraph_Resize);
			// Gives every slot a starting composite array on the shared grid. Every slot is set
			// active, and b0 is set to 1 so a raw-coefficient slot never seen before has a nonzero
			// numerator.
			for(int i=0;i<15;i++)
			{	
				this.warr = new wArray(this.FS,this.numofpoints,wArrayType.linear,this.xminvalue,Math.Floor((this.FS-1)/2));					
				this.compositedata[i] = new ComplexArr(warr,0.0);
				this.b[i] = 1;
				this.coeffb0arr[i] = 1.0;				
			}																									
			// CreateCurves runs while addedindex is 0, so it creates slot 0's curves and paints
			// them.
			this.CreateCurves();
			bypasspontsinit();
			
		}
		private void dp_MouseEnter(object sender, MouseEventArgs e)
		{
			lasthoveredpoint = ((DragPoint)sender);			
		}
		/// <summary>
		/// Makes 15 second handles. Each object goes into both bypassedpoints and dragpointsfirst,
		/// so the handle at position i is both slot i's second handle and the one checked against
		/// bypassedindex[i]. Every slot starts as not bypassed.
		/// </summary>
		public void bypasspontsinit()
		{
			for(int i=0;i<15;i++)
			{
				DragPoint dp5 = new DragPoint(this,"point",new Size(8,8));			
				bypassedpoints.Add(dp5);
				dragpointsfirst.Add(dp5);
				DataPoint dp2 = new DataPoint(0,0);
				datapointsfirst.Add(dp2);
				bypassedindex[i]=false;
			}
		}
		private void PEQGraph_Resize(object sender,EventArgs e)
		{
			UpdatePoints();
			composite();
		}	
		/// <summary>
		/// Moves every handle to the pixel position of its stored value after a resize or axis
		/// change. Both pairs of lists must keep handles and data points at the same index.
		/// </summary>
		public void UpdatePoints()
		{
			int index;
			foreach(DragPoint dp in dragpoints)
			{				
                index = dragpoints.IndexOf(dp);				
                dp.Center = (PointF)this.ValueToPixelPosition(((DataPoint)this.datapoints[index]));				
			}
            foreach (DragPoint dp in this.dragpointsfirst)
            {
                index = dragpointsfirst.IndexOf(dp);
                dp.Center = (PointF)this.ValueToPixelPosition(((DataPoint)this.datapointsfirst[index]));
            }
			this.Invalidate();
		}
		/// <summary>
		/// The Typearray entries follow the order of dragpoints, so handle j takes its style from
		/// slot j.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{						
			base.OnPaint(e);
			int j = 0;
			foreach(DragPoint dp1 in dragpoints)
			{
				e.Graphics.SetClip(new Rectangle(lpad+1, tpad+1, Size.Width - lpad - rpad + 1, Size.Height - tpad - bpad + 1));
				// Types 0 to 4 get the "pointWE" handle, which MouseMove uses to show a horizontal
				// resize cursor over its side nodes. Other types get a plain handle.
				if(this.Typearray[j] == 2|| this.Typearray[j] == 0 || this.Typearray[j] == 1 || this.Typearray[j] == 3 || this.Typearray[j] == 4)
				{					
					((DragPoint)this.dragpoints[j]).Name = "pointWE";
				}
				else
				{					
					((DragPoint)this.dragpoints[j]).Name = "point";
				}				
				dp1.drawpoints(e.Graphics);
				j++;
			}
            int Index = 0;
            foreach (DragPoint dp1 in this.dragpointsfirst)
            {
                e.Graphics.SetClip(new Rectangle(lpad + 1, tpad + 1, Size.Width - lpad - rpad + 1, Size.Height - tpad - bpad + 1));
                // Second handles are drawn only for slots of type 11, the paired first-order
                // filter.
                if (this.Typearray[Index] == 11)
                {
                    dp1.drawpoints(e.Graphics);
                }
                Index++;
            }
		}
		/// <summary>
		/// Fills fc[i] for the chosen type, then samples the response on the shared grid and
		/// returns (frequency, magnitude) pairs. Case 11 ignores the parameters and reads the
		/// fields Frequency, Frequency2, Gain1, Gain2, Active1, Active2 and the two first-order
		/// types, so IIR_FirstOrderParams must run first. A type outside 0 to 12 leaves fc[i] as it
		/// was.
		/// </summary>
		private PointCollection GetCurvePoints(int i,double FS,int type,double freqmax,double q,double boost,double gain)
		{						
			PointCollection result;
			switch(type)
			{
				case 0:
					fc[i]=FilterMath.Peaking(boost,freqmax,q,gain,FS);
					break;
				case 1:
					fc[i]=FilterMath.LowShelf(boost,freqmax,q,gain,FS);
					break;
				case 2:					
					fc[i]=FilterMath.HighShelf(boost,freqmax,q,gain,FS);				
					break;
				case 3:														
					fc[i]=FilterMath.GeneralLowPass(freqmax,q,gain,FS);					
					break;
				case 4:
					fc[i]=FilterMath.GeneralHighPass(freqmax,q,gain,FS);					
					break;
				case 5:
					fc[i]=FilterMath.ButterWorthLowPass(freqmax,gain,FS);
					break;
				case 6:
					fc[i]=FilterMath.ButterWorthHighPass(freqmax,gain,FS);
					break;
				case 7:
					fc[i]=FilterMath.BesselLowPass(freqmax,gain,FS);
					break;
				case 8:
					fc[i]=FilterMath.BesselHighPass(freqmax,gain,FS);
					break;
				case 9:
					fc[i]=FilterMath.ChebyshevLowPass(freqmax,gain,ripple,FS);
					break;
				case 10:
					fc[i]=FilterMath.ChebyshevHighPass(freqmax,gain,ripple,FS);					
					break;
				case 11:
					fc[i]=FilterMath.FirstOrderFilters(Frequency,first1type,Frequency2,first2type,Gain1,Gain2,Active1,Active2,FS);
					break;
				case 12:					
					// loadflg copies the stored coefficients into fc once and then clears itself.
					// Every later redraw does the opposite and stores the current fc values. Each
					// loaded raw-coefficient filter therefore needs its own loadflg set before it
					// is drawn. A slot not drawn before has no fc yet and takes the stored ones too.
					if(loadflg == true || fc[i] == null)
					{
						loadflg = false;
						if(fc[i] == null)
							fc[i] = new FilterCoefficients();
						fc[i].A1 = coeffa1arr[i];
						fc[i].A2 = coeffa2arr[i];
						fc[i].B0 = coeffb0arr[i];
						fc[i].B1 = coeffb1arr[i];
						fc[i].B2 = coeffb2arr[i];
					}
					else
					{
						coeffa1arr[i] = fc[i].A1;
						coeffa2arr[i] = fc[i].A2;
						coeffb0arr[i] = fc[i].B0;
						coeffb1arr[i] = fc[i].B1;
						coeffb2arr[i] = fc[i].B2;
					}
					break;
			}		
			// The grid and the delay arrays are rebuilt only when missing, so every slot shares
			// one grid until Repaintcurves clears it.
			if(this.warr==null)
				this.warr = new wArray(FS,this.numofpoints,wArrayType.linear,xminvalue,Math.Floor((FS-1)/2));
			if(this.zminusone==null)
				this.zminusone = new ComplexArr(this.warr,-1.0);
			if(this.zminustwo == null)
				this.zminustwo = new ComplexArr(warr,-2.0);
			// this.result is the ComplexArr field. The result assigned a few lines later is the
			// local PointCollection of the same name.
			this.result=new ComplexArr(this.warr);
			this.data = new ComplexArr(this.warr,0.0);
			// Evaluates the biquad polynomial in z^-1 and z^-2 over the grid. Its AbsArray
			// magnitudes become the curve's Y values and later the composite contribution.
			this.data *= this.result.Polinomial(fc[i].A1,fc[i].A2,fc[i].B0,fc[i].B1,fc[i].B2,this.zminusone,this.zminustwo);
			result = new PointCollection();
			for(int j=0;j<warr.Size;j++)
			{
				result.Add(new DataPoint(data.wArray[j],data.AbsArray[j]));				
			}
			return result;
		}
		/// <summary>
		/// Computes the two first-order sections of a type 11 slot separately. The first call keeps
		/// Active1 and turns the second section off, and the second call does the opposite.
		/// Frequencies come from the slot arrays, while the section types and gains come from
		/// fields set by IIR_FirstOrderParams.
		/// </summary>
		private void FirstorderCurvePoints(int index)
		{
			this.points1[index] = new PointCollection();
			this.points2[index] = new PointCollection();
			this.points1[index].Clear();
			this.points2[index].Clear();
			FilterCoefficients fc1 = null;
			FilterCoefficients fc2 = null;

			fc1 = FilterMath.FirstOrderFilters(Frequencyarray[index],first1type,FrequencyNextarray[index],first2type,Gain1,Gain2,Active1,false,FS);			
			fc2 = FilterMath.FirstOrderFilters(Frequencyarray[index],first1type,FrequencyNextarray[index],first2type,Gain1,Gain2,false,Active2,FS);

			if(this.warr==null)
				this.warr = new wArray(FS,this.numofpoints,wArrayType.linear,xminvalue,Math.Floor((FS-1)/2));
			if(this.zminusone==null)
				this.zminusone = new ComplexArr(this.warr,-1.0);
			if(this.zminustwo == null)
				this.zminustwo = new ComplexArr(warr,-2.0);
			this.result=new ComplexArr(this.warr);
			
			this.data1 = new ComplexArr(this.warr,0.0);
			this.data1 *= this.result.Polinomial(fc1.A1,fc1.A2,fc1.B0,fc1.B1,fc1.B2,this.zminusone,this.zminustwo);
			
			this.data2 = new ComplexArr(this.warr,0.0);			
			this.data2 *= this.result.Polinomial(fc2.A1,fc2.A2,fc2.B0,fc2.B1,fc2.B2,this.zminusone,this.zminustwo);				

			for(int i=0;i<warr.Size;i++)
			{				
				points1[index].Add(new DataPoint(data1.wArray[i],data1.AbsArray[i]));				
				points2[index].Add(new DataPoint(data2.wArray[i],data2.AbsArray[i]));
				
			}
		}		
		/// <summary>
		/// For the composite curve, builds a path along its pixel points and closes it along the
		/// plot's right and bottom edges. It reads the points array filled by composite, so
		/// composite must run before the composite curve is painted.
		/// </summary>
		protected override void DrawCurve(MyCurve curve, Graphics g)
		{
			base.DrawCurve(curve,g);
			if(curve.Name=="composite")
			{
				GraphicsPath myPath = new GraphicsPath();
				myPath.AddLines(points);
				myPath.AddLine(points[points.Length-1],new Point(this.drawspace.Right,drawspace.Bottom));
				myPath.AddLine(new Point(drawspace.Right,drawspace.Bottom),new Point(drawspace.Left,drawspace.Bottom));
				myPath.CloseFigure();				
				LinearGradientBrush linGrBrush;
				linGrBrush = new LinearGradientBrush(drawspace,Color.FromArgb(100,Color.White),Color.FromArgb(100,Color.CornflowerBlue),45);
			}
		}
		//This function is used to intialize the wArray, zminusone & zminustwo arrays.
		private void InitTransferFunction()
		{
			// Passes Frequency where the other grid builders pass FS, and uses 100 bins instead of
			// numofpoints.
			this.warr = new wArray(Frequency,100,wArrayType.linear,this.XMinimumValue,Math.Floor((Frequency-1)/2));
			this.zminusone = new ComplexArr(warr,-1);
			this.zminustwo = new ComplexArr(warr,-2);
			
			this.result = new ComplexArr(); 
		}
		/// <summary>
		/// Lists curves, curves1 and curves2 are indexed by slot. Only the main curve is added to
		/// the graph here; curves1 and curves2 start transparent and are added by PaintCurves for
		/// type 11.
		/// </summary>
		public void CreateCurves()
		{						
			curves.Add(new WeldeLin.Graphing.MyCurve("graph",new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, (Color)mycurvecolors[0], System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, 2f));
			AddCurve((MyCurve)this.curves[this.addedindex]);
			curves1.Add(new WeldeLin.Graphing.MyCurve("graph",new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, Color.Transparent, System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, .975f));
			curves2.Add(new WeldeLin.Graphing.MyCurve("graph",new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, Color.Transparent, System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, .975f));			
						
			PaintCurves(0);
		
		}
		/// <summary>
		/// Updates the running sum for one slot. For example, with net[k]=3, an old contribution of
		/// 1 and a new magnitude of 2, the subtraction gives 2 and the addition gives 4. addflag
		/// skips the subtraction and removeflg skips the addition. addflag is cleared afterwards,
		/// so the next update of the slot takes out what was stored.
		/// </summary>
		public void compositecalc(int index)
		{			
			if(addflag==false)
			{
				for (int ctr=0;ctr<compositedata[index].AbsArray.Length;ctr++)
				{
					this.net[ctr] = this.net[ctr] - this.compositedata[index].AbsArray[ctr];
				}
			}
			if(removeflg == false)
			{
				compositedata[index] = data;
				for(int i=0;i<this.numofpoints;i++)
				{
					this.net[i] = this.net[i] + this.compositedata[index].AbsArray[i];
				}
			}
			addflag=false;
		}
		/// <summary>
		/// Drag handling runs only while zooming is off. The cursor is clamped to the plot area, so
		/// a drag beyond the edges pins the point to the boundary frequency or level.
		/// </summary>
		private void MultSelectGraph_MouseMove(object sender, MouseEventArgs e)
		{			
			removeflg = false;
			if(this.Zoomable==false)
			{
				Rectangle graphspace = new Rectangle(this.lpad,this.tpad,Size.Width - lpad - rpad,Size.Height - tpad - bpad);			
				int selectedpointindex;			
				if(lastclickedpoint!=null)
				{		
					selectedpointindex = bypassedpoints.IndexOf(lastclickedpoint);				
					// Points in bypassedpoints whose slot is marked in bypassedindex are not moved.
					// A move is also skipped while moveflag is set.
					if((selectedpointindex==-1 || !bypassedindex[selectedpointindex]) && moveflag==false)
					{
						float x1 = e.X;
						float y1 = e.Y;		
						if(e.X<graphspace.Left)
						{
							x1 = graphspace.Left;
						}
						if(e.X>graphspace.Right)
						{
							x1 = graphspace.Right;
						}
						if(e.Y<graphspace.Top)
							y1 = graphspace.Top;
						if(e.Y>graphspace.Bottom)
						{
							y1 = graphspace.Bottom;		
						}
						// A clicked handle lies in only one of the two lists: dragpoints for a
						// main handle, dragpointsfirst for a second handle. The other index is -1.
						int index = dragpoints.IndexOf(lastclickedpoint);
						int index1 = dragpointsfirst.IndexOf(lastclickedpoint);
						DataPoint dp = this.PixelPositionToValue(new PointF(x1,y1));						
						if(index>=0)
						{
							// Boost is measured from the slot's gain offset. For example, a cursor
							// at 8 dB with a gain of 2 gives a boost of 6, and MoveDataPoint adds
							// the 2 back when placing the handle.
							dp.Y = dp.Y - this.Gainarray[index];
							movingindex = index;							
							MoveDataPoint((DataPoint)datapoints[index],dp.X,dp.Y);
						}
						if(index1>=0)
						{
							movingindex = index1;
							MoveDataPoint1((DataPoint)datapointsfirst[index1],dp.X,dp.Y);
						}
					}
					
				}		
				// Sets the cursor while hovering over a main handle that is not in bypassedpoints.
				// The cursor turns to horizontal resize over its left or right node regions, or
				// while either node flag is set.
				int selectedpointindex2 = this.dragpoints.IndexOf(lasthoveredpoint);
				int bypassedindex2 = bypassedpoints.IndexOf(lasthoveredpoint);
				if( selectedpointindex2>=0 & bypassedindex2==-1 && ((DragPoint)dragpoints[selectedpointindex2]).Name=="pointWE")						
				{				
									
					if(((DragPoint)dragpoints[selectedpointindex2]).Lnoderegion.IsVisible(e.X,e.Y) || ((DragPoint)dragpoints[selectedpointindex2]).lnode||((DragPoint)dragpoints[selectedpointindex2]).rnode||((DragPoint)dragpoints[selectedpointindex2]).Rnoderegion.IsVisible(e.X,e.Y))
					{											
						this.Cursor = Cursors.SizeWE;				
					}
					else
					{
						this.Cursor = Cursors.Default;
					}
				}
			
				// composite runs once, and then moveflag holds both moves and composite redraws
				// off until the timer tick clears it.
				if(moveflag==false)
				{
					composite();
					moveflag=true;
				}
			}
		}
		/// <summary>
		/// Fires every 100 ms while a handle is held and lets the next mouse move through.
		/// </summary>
		private void moveTimer_Tick(Object sender,EventArgs e)
		{				
			moveflag=false;			
			addflag=false;			
		}
		/// <summary>
		/// Builds the composite curve from net using slot 0's frequency values, which works because
		/// every slot shares one grid. It also fills the pixel array that DrawCurve uses for the
		/// filled shape.
		/// </summary>
		public void composite()
		{
			this.points = new System.Drawing.PointF[this.numofpoints];				
			PointCollection c = new PointCollection();	
			for(int ctr=0;ctr<this.numofpoints;ctr++)
			{									
				c.Add(new DataPoint(this.compositedata[0].wArray[ctr],this.net[ctr]));				
				this.points[ctr] = ValueToPixelPosition(new DataPoint(this.compositedata[0].wArray[ctr],this.net[ctr]));
			}									
			this.compositecurve.Points = c;			
			this.AddCurve(this.compositecurve);
			if(this.compositeflag)
			{
				this.compositecurve.CurveColor = Color.Black;
			}
			else
			{
				this.compositecurve.CurveColor = Color.Transparent;
			}
			this.Invalidate();
		}
		
		/// <summary>
		/// Redraws one slot. IIR_FirstOrderParams sets Frequency and the first-order fields from
		/// the arrays. Q, Boost, Gain and ripple are read from the fields as they stand, so callers
		/// load them for this slot first.
		/// </summary>
		public void PaintCurves(int index)			
		{				
			this.type = this.Typearray[index];
			// A b value of 0 marks a bypassed filter. Drawing it as type 0 makes it a peaking
			// filter, and with boost and gain multiplied by b its curve stays flat.
			if(this.b[index]==0)
			{
				this.type = 0;
			}
			IIR_FirstOrderParams(index);						
			((MyCurve)this.curves[index]).Points = GetCurvePoints(index,FS,type,this.Frequency,this.Q,this.Boost*b[index],Gain*b[index]);											
			// The composite sum is updated only while compositeflag is set. Otherwise net keeps
			// its old values for this slot.
			if(compositeflag==true)
			{				
				compositecalc(index);
			}			
			// Only type 11 shows the two section curves. For any other type they are taken off the
			// graph, which also clears them when a slot changes away from type 11.
			if(this.type == 11)
			{		
				FirstorderCurvePoints(index);
				((MyCurve)curves1[index]).Points = points1[index];							
				((MyCurve)curves2[index]).Points = points2[index];							
				this.AddCurve((MyCurve)curves1[index]);
				this.AddCurve((MyCurve)curves2[index]);
			}
			else
			{
				
				this.RemoveCurve((MyCurve)curves1[index]);
				this.RemoveCurve((MyCurve)curves2[index]);				
			}		
			
		}
		/// <summary>
		/// Applies a drag of a main handle. X becomes the slot frequency, and for peaking and shelf
		/// types (0 to 2) Y becomes the boost. Other types keep boost at 0, so the handle sits at
		/// the gain level; for example, a type 3 slot with a gain of 3 is drawn at 3 dB whatever
		/// the cursor height.
		/// </summary>
		private void MoveDataPoint(DataPoint dp1,double xValue,double yValue)
		{
			dp1.X = xValue;			
			Frequencyarray[movingindex] = xValue;
			this.Frequency = Frequencyarray[movingindex];
			this.ripple = Ripplearray[movingindex];
			this.Q = Qarray[movingindex];
			this.Gain = Gainarray[movingindex];
			type = Typearray[movingindex];
			if(type == 0 || type == 1 || type == 2 )
			{
				dp1.Y = yValue;		
				this.Boost = dp1.Y;				
				this.Boostarray[movingindex] = this.Boost;
				dp1.Y= dp1.Y + Gainarray[movingindex];
				((DragPoint)this.dragpoints[movingindex]).Center=ValueToPixelPosition(dp1);				
				
			}
			else
			{
				yValue = 0;
				this.Boost = 0;
				this.Boostarray[movingindex] = 0;
				dp1.Y = yValue;
				dp1.Y= dp1.Y + Gainarray[movingindex];
				((DragPoint)dragpoints[movingindex]).Center=ValueToPixelPosition(dp1);
			}
			// For raw-coefficient slots, copies the stored coefficients into the iircoeff fields
			// before redrawing.
			if(type==12)
			{
				this.iircoeffa1 = coeffa1arr[movingindex];
				this.iircoeffa2 = coeffa2arr[movingindex];
				this.iircoeffb0 = coeffb0arr[movingindex];
				this.iircoeffb1 = coeffb1arr[movingindex];
				this.iircoeffb2 = coeffb2arr[movingindex];
			}	
			PaintCurves(movingindex);
		}
		/// <summary>
		/// Applies a drag of a second handle. Only the second section frequency changes. dp1.Y is
		/// never updated, so the handle moves only horizontally, and the boost set for types 0 to 2
		/// is not stored in Boostarray.
		/// </summary>
		private void MoveDataPoint1(DataPoint dp1,double xValue,double yValue)
		{
			dp1.X = xValue;
			this.Frequency2 = xValue;			
			FrequencyNextarray[movingindex] = xValue;			
			this.ripple = Ripplearray[movingindex];
			this.Q = Qarray[movingindex];
			this.Gain = Gainarray[movingindex];
			type = Typearray[movingindex];
			if(type == 0 || type == 1 || type == 2 )
			{
				this.Boost = yValue;		
				((DragPoint)this.dragpointsfirst[movingindex]).Center=ValueToPixelPosition(dp1);							
			}
			else
			{
				yValue = 0;
				this.Boost = 0;
				((DragPoint)dragpointsfirst[movingindex]).Center=ValueToPixelPosition(dp1);
			}
			PaintCurves(movingindex);						
		}
		/// <summary>
		/// Adds the next slot. With filteradded set, the clicked frequency is truncated to whole
		/// hertz and y1 becomes the boost. Otherwise the call count places it: calls 1 to 10 give
		/// 100 to 1000 Hz in steps of 100, and calls 11 to 15 give 2000 to 6000 Hz. Any later call
		/// gives 0, which adds nothing.
		/// </summary>
		public void addfilter(double x1,double y1)
		{	
			double freqmax = 0;
			this.addindex = this.addindex+1;
			DataPoint dp4;
			if(filteradded==true)
			{
				freqmax = (int)x1;
				dp4 = new DataPoint(freqmax,y1);
				this.Frequency=freqmax;
			}
			else
			{
				y1=0;
				if(addindex>=1&addindex<=10)
				{
					xpos = addindex*100; 
				}
				else if (addindex>10&addindex<=15)
				{
					xpos = (addindex-10)*1000+1000;
				}
				else
				{
					xpos = 0;
				}
				dp4 = new DataPoint(xpos,y1);
				this.Frequency = xpos;
			}
			// xpos is only set in the branch without a click. A filter placed by a click relies on
			// the value left from an earlier add. Once slot 14 holds a filter, no add of either kind
			// adds a point.
			if(this.xpos!=0 && this.indexvalue<14)
			{
				datapoints.Add(dp4);
				// addedindex comes from the list position while the arrays use indexvalue. The two
				// name the same slot only while datapoints holds exactly indexvalue+1 points.
				this.addedindex = this.datapoints.IndexOf(dp4);
				this.Removeindex = this.addedindex;
				this.indexvalue = this.indexvalue+1;
				DragPoint dp1 = new DragPoint(this,"pointWE",new Size(8,8));
				dragpoints.Add(dp1);
				// The 15 colors in mycurvecolors match the 15 slots by index.
				dp1.StartColor = (Color)this.mycurvecolors[this.indexvalue];
				dp1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dp_MouseDown);
				dp1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dp_MouseUp);		
				dp1.MouseEnter += new System.Windows.Forms.MouseEventHandler(dp_MouseEnter);
				curves.Add(new WeldeLin.Graphing.MyCurve("graph",new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, (Color)mycurvecolors[this.indexvalue], System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, 2f));
				AddCurve((MyCurve)this.curves[this.addedindex]);
				curves1.Add(new WeldeLin.Graphing.MyCurve("graph",new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, Color.Transparent, System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, .975f));
				curves2.Add(new WeldeLin.Graphing.MyCurve("graph",new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, Color.Transparent, System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, .975f));			
				// New slots start as peaking filters with Q 0.71, zero gain, ripple 1 and both
				// first-order sections off.
				this.Boost = y1;								
				Frequencyarray[indexvalue] = this.Frequency;
				FrequencyNextarray[indexvalue] = 100; 
				this.Boostarray[indexvalue] = this.Boost;
				Ripplearray[indexvalue] = 1;
				this.Typearray[indexvalue] = 0;
				Qarray[indexvalue] = .71;
				this.Gainarray[indexvalue] = 0;
				TypeNextarray[indexvalue] = 0;
				this.GainNextarray[indexvalue] = 0;
				FirstActive[indexvalue] = false;
				SecondActive[indexvalue] = false;
				this.UpdatePoints();			
								
				removeflg = false;
				// addflag stops compositecalc from subtracting a contribution that does not exist
				// yet.
				addflag=true;						
				PaintCurves(this.indexvalue);										
				// The composite curve is taken off and then added again by composite.
				this.RemoveCurve(compositecurve);
				composite();
			}
		}					
		/// <summary>
		/// Adds or redraws slot i from outside. A slot is appended only when i is above 0, since
		/// slot 0 always exists. Type only picks the handle style, and Frequency and Boost only
		/// place the handle. The slot arrays and the fields Q, Boost, Gain and ripple must be set
		/// by the caller before, because PaintCurves reads them. Slots must arrive in order so that
		/// the list position equals i.
		/// </summary>
		public void External_AddFilter(double Frequency,double Boost, int Type,int i)
		{
			if(i>0)
			{
				DataPoint dp4 = new DataPoint(Frequency,Boost);
				datapoints.Add(dp4);
				this.addedindex = this.datapoints.IndexOf(dp4);
				this.indexvalue = i;
				DragPoint dp1;
				if(Type == 2|| Type == 0 || Type == 1 || Type == 3 || Type == 4)
				{
					dp1 = new DragPoint(this,"pointWE",new Size(8,8));
				}
				else
				{
					dp1 = new DragPoint(this,"point",new Size(8,8));
				}
				dragpoints.Add(dp1);
				dp1.StartColor = (Color)this.mycurvecolors[i];
				dp1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dp_MouseDown);
				dp1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dp_MouseUp);		
				dp1.MouseEnter += new System.Windows.Forms.MouseEventHandler(dp_MouseEnter);
				// The new curve is tracked in filtercurve and also appended to curves, so
				// PaintCurves finds it by slot. It starts transparent.
				this.filtercurve[addedindex] = new WeldeLin.Graphing.MyCurve("graph",new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, Color.Red, System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, 2f);
				this.filtercurve[addedindex].CurveColor=Color.Transparent;				
				AddCurve((MyCurve)filtercurve[addedindex]);
				this.firstordercurve1[addedindex] = new WeldeLin.Graphing.MyCurve("graph",new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, Color.Transparent, System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, .975f);
				this.firstordercurve2[addedindex] = new WeldeLin.Graphing.MyCurve("graph",new WeldeLin.Graphing.PointCollection(), WeldeLin.Graphing.MyCurve.PointType.None, Color.Transparent, System.Drawing.Drawing2D.DashStyle.Dash, 0.5f, .975f);							
				curves.Add(filtercurve[addedindex]);
				curves1.Add(firstordercurve1[addedindex]);
				curves2.Add(firstordercurve2[addedindex]);
			}
			PaintCurves(i);
			this.RemoveCurve(this.compositecurve);
			this.composite();
			this.UpdatePoints();
		}
		#region MOUSE
		/// <summary>
		/// A press on the center node selects the handle for dragging. A press anywhere else on it
		/// only records lastclickedsubpoint, which MouseMove does not move.
		/// </summary>
		public void dp_MouseDown(object sender,MouseEventArgs e) 
		{
			if(e.Button==MouseButtons.Left)
			{
				if(((DragPoint)sender).cnode==true)
				{
					lastclickedpoint=(DragPoint)sender;				
				}
				else if(((DragPoint)sender).lnode==true)
				{			
					lastclickedsubpoint=(DragPoint)sender;
					
				}
				else
				{
					lastclickedsubpoint=(DragPoint)sender;
				}
			}
			// Removeindex takes the slot of the selected handle from whichever list holds it, or
			// -1 if neither does.
			if(this.lastclickedpoint!=null)
			{
				this.Removeindex = this.dragpoints.IndexOf(lastclickedpoint);			
				if(this.Removeindex==-1)
				{
					this.Removeindex = this.dragpointsfirst.IndexOf(this.lastclickedpoint);
				}
			}

			// The tick handler is attached on each press and detached on release. moveflag is set
			// so the first move waits for a tick.
			moveTimer.Tick += new EventHandler(moveTimer_Tick);
			moveTimer.Interval = 100;
			moveTimer.Start();
			this.moveflag = true;
		}
		/// <summary>
		/// Ends a drag by clearing both selections and stopping the timer. moveflag is cleared so
		/// the next mouse move can update the composite again.
		/// </summary>
		public void dp_MouseUp(Object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			
			if(this.lastclickedpoint!=null)
			{
				lastclickedpoint=null;
			}
			if(this.lastclickedsubpoint!=null)
			{
				lastclickedsubpoint=null;
			}			
			
			moveTimer.Stop();
			moveTimer.Tick -= new EventHandler(moveTimer_Tick);
			moveTimer.Dispose();
			this.moveflag=false;
		}	
		#endregion
		/// <summary>
		/// Recomputes every slot from 0 to addedindex from its stored arrays. The grid and delay
		/// arrays are dropped and rebuilt when xminvalue differs from oldxmin.
		/// </summary>
		public void Repaintcurves()
		{
			
			int tempnumofpoints = this.numofpoints;
			if(this.numofpoints!=tempnumofpoints || this.oldxmin!=this.xminvalue)
			{
				this.warr=null;
				this.zminusone = null;
				this.zminustwo=null;
			}
			for(int i = 0;i<=this.addedindex;i++)
			{
				IIR_FirstOrderParams(i);				
				this.Frequency = this.Frequencyarray[i];
				this.Boost = this.Boostarray[i];
				this.Gain = this.Gainarray[i];
				this.Q = this.Qarray[i];
				this.type = this.Typearray[i];
				this.ripple = this.Ripplearray[i];
				((MyCurve)this.curves[i]).Points = GetCurvePoints(i,this.FS,this.Typearray[i]*(int)b[i],this.Frequencyarray[i],this.Qarray[i],this.Boostarray[i]*b[i],this.Gainarray[i]*b[i]);
				// Unlike PaintCurves, this always updates net, whatever compositeflag says, and
				// removes the old contribution unless addflag is set.
				compositecalc(i);
				if(this.Typearray[i] == 11)
				{
					FirstorderCurvePoints(i);
					((MyCurve)curves1[i]).Points = points1[i];
					((MyCurve)curves2[i]).Points = points2[i];
				}
			}
		}
		/// <summary>
		/// Loads slot i's values into the shared fields used by GetCurvePoints and
		/// FirstorderCurvePoints.
		/// </summary>
		private void IIR_FirstOrderParams(int i)
		{			
			this.Frequency1 = this.Frequencyarray[i];
			this.Frequency = this.Frequencyarray[i];
			this.Frequency2 = this.FrequencyNextarray[i];
			this.Gain1 =  this.Gainarray[i];
			this.Gain2 = this.GainNextarray[i];
			this.Active1 = FirstActive[i];
			this.Active2 = SecondActive[i];			
			if(this.Typearray[i] == 11)
			{ 
				// TypeNextarray picks the two section types: 0 is lowpass then lowpass, 1 is
				// lowpass then highpass, 2 is highpass then lowpass, 3 is highpass then highpass.
				// Any other value keeps the types left by the previous slot.
				if(this.TypeNextarray[i]==0)
				{
					this.first1type = FirstOrderType.lowpass;
					this.first2type = FirstOrderType.lowpass;
				}
				else if(this.TypeNextarray[i]==1)
				{
					this.first1type = FirstOrderType.lowpass;
					this.first2type = FirstOrderType.highpass;
				}
				else if(this.TypeNextarray[i]==2)
				{
					this.first1type = FirstOrderType.highpass;
					this.first2type = FirstOrderType.lowpass;
				}
				else if(this.TypeNextarray[i]==3)
				{
					this.first1type = FirstOrderType.highpass;
					this.first2type = FirstOrderType.highpass;
				}
			}
			else if(this.Typearray[i] == 12)
			{
						this.iircoeffa1 = coeffa1arr[i];
						this.iircoeffa2 = coeffa2arr[i];
						this.iircoeffb0 = coeffb0arr[i];
						this.iircoeffb1 = coeffb1arr[i];
						this.iircoeffb2 = coeffb2arr[i];
			}						
		}	
	}			
}
