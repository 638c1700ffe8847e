/*
 * Provides a Windows Forms graph control for editing a crossfade gain curve in dB. A few draggable
 * breakpoints form the control curve. From them a 33-point computed curve and its complementary
 * curve are derived and drawn with shaded fills. Curves are addressed by index throughout: 0 is
 * the breakpoint curve, 1 the computed curve and 2 the complement, and the dragpoints list holds
 * one handle per breakpoint at the same index. Drags, context-menu actions, the BreakPoints1
 * setter and undo/redo all edit breakpoints and then call OnCurve1Changed, which rebuilds curves 1
 * and 2 and raises Curve1Changed. Drags and menu edits push a snapshot onto a bounded undo history
 * reached with Ctrl+Z and Ctrl+Y.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WeldeLin.Graphing;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Curve editor for a single crossfade curve and its complementary curve.
	/// </summary>
	public class XFaderCurveEditorSingle : WeldeLin.Graphing.Graph
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Handles for the control curve. Element i drags Curves[0].Points[i], so every insert,
		/// removal or rebuild must change both lists at the same index.
		/// </summary>
		System.Collections.ArrayList dragpoints = new ArrayList();
		System.Collections.ArrayList dragpoints2 = new ArrayList();
		/// <summary>
		/// Pixel position of the last right click, or of a left click while zoom is off. Add Point
		/// and Remove Point work from it, and both do nothing while it is still (0,0).
		/// </summary>
		System.Drawing.Point clickpoint;

		private bool softknee;

		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;

		/// <summary>
		/// Snapshots of the control curve as PointF arrays. undoindex marks the one on screen and
		/// is -1 until the constructor's first AddState.
		/// </summary>
		System.Collections.ArrayList UndoRedo = new ArrayList();
		int undoindex =-1;

		/// <summary>
		/// The handle being dragged. It is set on a left mouse down over a handle and cleared on
		/// mouse up, and mouse moves change points only while it is set.
		/// </summary>
		WeldeLin.Graphing.DragPoint lastclickedpoint;

		/// <summary>
		/// Lock keeps a dragged breakpoint between its neighbours, Push carries neighbours along
		/// (the move handler applies it to X only), and None adds no limit.
		/// </summary>
		public enum Mode
		{
			Lock,
			Push,
			None
		}

		private Mode setxmode = Mode.None;
		private Mode setymode = Mode.None;

		/// <summary>
		/// The axis overrides re-centre the handles after each range change, because a handle's
		/// pixel position depends on the range.
		/// </summary>
		public override double XMaximumValue
		{
			get
			{
				return base.XMaximumValue;
			}
			set
			{
				base.XMaximumValue = value;
				UpdatePoints();
			}
		}

		public override double XMinimumValue
		{
			get
			{
				return base.XMinimumValue;
			}
			set
			{
				base.XMinimumValue = value;
				UpdatePoints();
			}
		}

		public override double YMinimumValue
		{
			get
			{
				return base.YMinimumValue;
			}
			set
			{
				base.YMinimumValue = value;
				UpdatePoints();
			}
		}

		public override double YMaximumValue
		{
			get
			{
				return base.YMaximumValue;
			}
			set
			{
				base.YMaximumValue = value;
				UpdatePoints();
			}
		}

		/// <summary>
		/// Changing it rebuilds curve 1 with a different SoftCurve argument, rebuilds curve 2 from
		/// that, raises Curve1Changed and repaints.
		/// </summary>
		public bool SoftKnee
		{
			get
			{
				return softknee;
			
			}
			set
			{
				softknee = value;
				OnCurve1Changed();
				Invalidate();
			}
		}

		/// <summary>
		/// A mode change affects only later drags; the call just re-centres the handles and
		/// repaints.
		/// </summary>
		public Mode SetXMode
		{
			get
			{
				return setxmode;
			}
			set
			{
				setxmode = value;
				UpdatePoints();
			}
		}

		public Mode SetYMode
		{
			get
			{
				return setymode;
			}
			set
			{
				setymode = value;
				UpdatePoints();
			}
		}

		public XFaderCurveEditorSingle()
		{
			
			InitializeComponent();

			this.ZoomTool = new WeldeLin.Graphing.ZoomTool(this,new Point(129,226));


			this.Resize +=new EventHandler(CompressorCurveEditor_Resize);

			WeldeLin.Graphing.MyCurve control = new WeldeLin.Graphing.MyCurve(
				"control",
				new WeldeLin.Graphing.PointCollection(),
				WeldeLin.Graphing.MyCurve.PointType.Circle,
				Color.CornflowerBlue,
				DashStyle.Solid,
				0f,
				2f);

			// Each starting breakpoint has Y = X - 6, except the last, which sits at X 6 just
			// below 0.
			control.Points.Add(new WeldeLin.Graphing.DataPoint(-90,-96));
			control.Points.Add(new WeldeLin.Graphing.DataPoint(-72,-78));
			control.Points.Add(new WeldeLin.Graphing.DataPoint(-45,-51));
			control.Points.Add(new WeldeLin.Graphing.DataPoint(-20,-26));
			control.Points.Add(new WeldeLin.Graphing.DataPoint(6,-Math.Pow(10,-4)));

			WeldeLin.Graphing.MyCurve curve1 = new WeldeLin.Graphing.MyCurve(
				"actual",
				new WeldeLin.Graphing.PointCollection(),
				WeldeLin.Graphing.MyCurve.PointType.Circle,
				Color.DimGray,
				DashStyle.Solid,
				0f,
				1f);

			// Fills curve 1 with 33 points at X = -90, -87, ..., 6. Y starts at -96 and rises by
			// 3, so each Y is X - 6 up to rounding. These values stay until the first
			// OnCurve1Changed rebuilds the curve.
			double spoint = -96+Math.Pow(10,-4);
			int index = -90;

			for(int i=0;i<33;i++)
			{

				curve1.Points.Add(new DataPoint(index, spoint-Math.Pow(10,-4)));
				spoint = spoint +3;
				index = index+3;
				
			}

			// Five handles, one for each starting breakpoint, each listening for mouse down and
			// up.
			dragpoints.Add(new WeldeLin.Graphing.DragPoint(this,new Size(10,10)));
			dragpoints.Add(new WeldeLin.Graphing.DragPoint(this,new Size(10,10)));
			dragpoints.Add(new WeldeLin.Graphing.DragPoint(this,new Size(10,10)));
			dragpoints.Add(new WeldeLin.Graphing.DragPoint(this,new Size(10,10)));
			dragpoints.Add(new WeldeLin.Graphing.DragPoint(this,new Size(10,10)));


			foreach(WeldeLin.Graphing.DragPoint dragpoint in dragpoints)
			{

				dragpoint.MouseDown +=new MouseEventHandler(dp_MouseDown);
				dragpoint.MouseUp +=new MouseEventHandler(dp_MouseUp);
			}

			WeldeLin.Graphing.MyCurve curve2 = new WeldeLin.Graphing.MyCurve(
				"actual2",
				new WeldeLin.Graphing.PointCollection(),
				WeldeLin.Graphing.MyCurve.PointType.Circle,
				Color.DimGray,
				DashStyle.Solid,
				0f,
				1f);

			// Curve 2 starts at Y 0 and falls by 3 per point, reaching -96 at X 6.
			spoint = Math.Pow(10,-4);
			index = -90;

			for(int i=0;i<33;i++)
			{

				curve2.Points.Add(new DataPoint(index, spoint-Math.Pow(10,-4)));
				index = index+3;
				spoint = spoint -3;
				
			}

			// The order of adding fixes indices 0, 1 and 2, which every other method uses.
			Curves.Add(control);
			Curves.Add(curve1);
			Curves.Add(curve2);

			// UpdatePoints places the handles on the breakpoints, and AddState records them as
			// snapshot 0, the floor that Undo stops at.
			UpdatePoints();
			AddState();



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
		/// Builds the right-click menu (Set To Flat, Add Point, Remove Point) and hooks the key and
		/// mouse-move handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem3,
																						 this.menuItem5,
																						 this.menuItem6,
																						 this.menuItem7});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "Set To Flat";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "Add Point";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "Remove Point";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// XFaderCurveEditorSingle
			// 
			this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.SlateGray;
			this.Name = "XFaderCurveEditor";
			this.Size = new System.Drawing.Size(240, 232);
			this.XGridColor = System.Drawing.Color.Silver;
			this.YGridColor = System.Drawing.Color.Silver;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CompressorCurveEditor_KeyDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CompressorCurveEditor_MouseMove);

		}
		#endregion


		#region Paint
		/// <summary>
		/// Handles are painted after the base painting, so they sit on top. A handle whose region
		/// does not meet the plot area is skipped.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);

			foreach(WeldeLin.Graphing.DragPoint dragpoint in dragpoints)
			{
				if(dragpoint.NodeRegion.IsVisible(drawspace)==true)
				{dragpoint.Paint(e);}
			}

			foreach(WeldeLin.Graphing.DragPoint dragpoint in dragpoints2)
			{
				if(dragpoint.NodeRegion.IsVisible(drawspace)==true)
				{dragpoint.Paint(e);}
			}


		}	

		/// <summary>
		/// Maps each point to pixels for the current scale of each axis. It then draws a line or
		/// spline, fills under curves named actual and actual2, and draws markers.
		/// </summary>
		protected override void DrawCurve(MyCurve curve, Graphics g)
		{
			System.Drawing.PointF[] aPoints = new PointF[curve.Points.Count];

			int iIndex;

			for (iIndex = 0; iIndex < curve.Points.Count; iIndex++)
			{
				double fX,fXPixel,fXRange,fY,fYPixel,fYRange;
				double fXpos=0;
				double fYpos=0;

				//X axis plotting
				if(xcurrentscale==scale.Linear)
					{
						// Linear X is the value's fraction of the range times the width. For xmin
						// -90, xmax 6 and X -42, the fraction is 0.5 and the point lands mid-plot.
						fX = curve.Points[iIndex].X;
						fXRange = (fX-xminvalue)/(xmaxvalue-xminvalue);
						fXPixel = drawspace.Width * fXRange;
						fXpos = drawspace.X + fXPixel;
					}
				
				if(xcurrentscale==scale.Log)
					{
						fX = curve.Points[iIndex].X;
						// A zero value is replaced by 1e-6, since log10(0) is negative infinity.
						if(fX == 0)
						{
							fX=1.0E-06;
						}

						double low = GetClosestLogLow(xminvalue);
						double high = GetClosestLogHigh(xmaxvalue);

						int graphories = (int)Math.Log10(high/low);

						double rangestart = Math.Log10(xminvalue)%1;
						double rangestop = 1-rangestart;
						double rangestart2 = Math.Log10(xmaxvalue)%1;
						if(rangestart2==0)
						{
							rangestart2=1;
						}

						// The ratio is the share of graphories covered by the partial ranges at
						// each end. notlinedpart2 stretches the width to cover whole decades, and
						// trueWidth is pixels per decade. For xmin 10, xmax 1000 and graphories 2,
						// both end fractions are 1, the ratio is 1, nothing is added and each
						// decade gets half the width.
						double notlinedpart = drawspace.Width/((rangestop+rangestart2+graphories-2)/graphories)*(1-(rangestop+rangestart2+graphories-2)/graphories);

						int notlinedpart2 = (int)notlinedpart  + drawspace.Width;

						int trueWidth = notlinedpart2/graphories;

						fXpos = drawspace.X + 	(Math.Log10(fX)-Math.Log10(xminvalue))*trueWidth;
					}
				

				//Y axis plotting
				if(ycurrentscale==scale.Linear)
					{
						fY = curve.Points[iIndex].Y;
						fYRange = (fY-yminvalue)/(ymaxvalue-yminvalue);
						fYPixel = drawspace.Height * fYRange;
						// Pixel Y grows downward, so the fraction is measured up from the bottom
						// edge.
						fYpos = drawspace.Y + drawspace.Height - fYPixel;
					}
				
				if(ycurrentscale==scale.Log)
				{
					fY = curve.Points[iIndex].Y;
					if(fY == 0)
					{
						fY=1.0E-06;
					}

					double low = GetClosestLogLow(yminvalue);
					double high = GetClosestLogHigh(ymaxvalue);

					int graphories = (int)Math.Log10(high/low);

					double rangestart = Math.Log10(yminvalue)%1;
					double rangestop = 1-rangestart;
					double rangestart2 = Math.Log10(ymaxvalue)%1;
					if(rangestart2==0)
					{
						rangestart2=1;
					}

					double notlinedpart = drawspace.Height/((rangestop+rangestart2+graphories-2)/graphories)*(1-(rangestop+rangestart2+graphories-2)/graphories);

					int notlinedpart2 = (int)notlinedpart  + drawspace.Height;

					int trueHeight = notlinedpart2/graphories;

					// Same decade mapping as for X, measured up from the bottom edge.
					fYpos = drawspace.Y + drawspace.Height -(Math.Log10(fY)-Math.Log10(yminvalue))*trueHeight;
				}

				aPoints[iIndex] = new PointF((float)fXpos,(float)fYpos);
			}

		
			// A positive tension draws a cardinal spline through the points; otherwise straight
			// segments are drawn.
			Pen samplepen = new Pen(new SolidBrush(curve.CurveColor),curve.Width);
			if(curve.Tension > 0)
			{
				g.DrawCurve(samplepen,aPoints,curve.Tension);
			}
			else
			{
				g.DrawLines(samplepen,aPoints);
			}

			if(curve.Name =="actual")
			{
				// The shaded region runs along the curve, down to the bottom-right corner, across
				// to the bottom-left and closes. It is filled with a semi-transparent 45-degree
				// gradient; actual2 gets the same fill in another colour.
				GraphicsPath shade = new GraphicsPath();
				shade.AddLines(aPoints);
				shade.AddLine(aPoints[aPoints.Length-1],new Point(drawspace.Right,drawspace.Bottom));
				shade.AddLine(new Point(drawspace.Right,drawspace.Bottom),new Point(drawspace.Left,drawspace.Bottom));
				shade.CloseFigure();
				
				LinearGradientBrush shadebrush = new LinearGradientBrush(drawspace,
					Color.FromArgb(100,Color.White),
					Color.FromArgb(175,Color.CornflowerBlue),
					45);

				g.FillPath(shadebrush,shade);
			}

			if(curve.Name =="actual2")
			{
				GraphicsPath shade = new GraphicsPath();
				shade.AddLines(aPoints);
				shade.AddLine(aPoints[aPoints.Length-1],new Point(drawspace.Right,drawspace.Bottom));
				shade.AddLine(new Point(drawspace.Right,drawspace.Bottom),new Point(drawspace.Left,drawspace.Bottom));
				shade.CloseFigure();
				
				LinearGradientBrush shadebrush = new LinearGradientBrush(drawspace,
					Color.FromArgb(100,Color.White),
					Color.FromArgb(175,Color.GreenYellow),
					45);

				g.FillPath(shadebrush,shade);
			}

			// Markers are 4-pixel shapes centred on each point, drawn with the curve's pen.
			switch(curve.PointStyle)
			{
				case WeldeLin.Graphing.MyCurve.PointType.None:                        
					break;
                       
				case WeldeLin.Graphing.MyCurve.PointType.Circle:
					for (iIndex=0; iIndex<aPoints.Length; iIndex++)
					{
						g.DrawEllipse(samplepen,(aPoints[iIndex].X-2f),(aPoints[iIndex].Y-2f),4f,4f);
					}
					break;                       
                     
				case WeldeLin.Graphing.MyCurve.PointType.Cross:
					for (iIndex=0; iIndex<aPoints.Length; iIndex++)
					{
						g.DrawLine(samplepen,aPoints[iIndex].X,aPoints[iIndex].Y+2f,aPoints[iIndex].X,aPoints[iIndex].Y-2f);
						g.DrawLine(samplepen,aPoints[iIndex].X-2f,aPoints[iIndex].Y,aPoints[iIndex].X+2f,aPoints[iIndex].Y);
					}
					break;                       
                     
				case WeldeLin.Graphing.MyCurve.PointType.Diamond:
					for (iIndex=0; iIndex<aPoints.Length; iIndex++)
					{
						g.DrawLine(samplepen,aPoints[iIndex].X-2f,aPoints[iIndex].Y,aPoints[iIndex].X,aPoints[iIndex].Y+2f);
						g.DrawLine(samplepen,aPoints[iIndex].X,aPoints[iIndex].Y+2f,aPoints[iIndex].X+2f,aPoints[iIndex].Y);
						g.DrawLine(samplepen,aPoints[iIndex].X+2f,aPoints[iIndex].Y,aPoints[iIndex].X,aPoints[iIndex].Y-2f);
						g.DrawLine(samplepen,aPoints[iIndex].X,aPoints[iIndex].Y-2f,aPoints[iIndex].X-2f,aPoints[iIndex].Y);
					}
					break;                       
			}
		}		
		#endregion

		
		#region Mouse and Nodecontrols

		/// <summary>
		/// Finds the nearest point in value units, not pixels, among curves 0 and 2. Only a
		/// strictly smaller distance replaces the best, so on a tie the curve 0 point wins. It
		/// returns null only if both curves are empty.
		/// </summary>
		private WeldeLin.Graphing.DataPoint GetClosest(Point p)
		{
			WeldeLin.Graphing.DataPoint pv = this.PixelPositionToValue(new PointF((float)p.X,(float)p.Y));
			double a=0;
			double dist=100000000000;
			WeldeLin.Graphing.DataPoint closest=null;
		

			for(int i=0;i<Curves[0].Points.Count;i++)
			{
				a = Math.Sqrt(Math.Pow((pv.X - Curves[0].Points[i].X),2) + Math.Pow((pv.Y - Curves[0].Points[i].Y),2));
				if(a<dist)
				{
					dist=a;
					closest = Curves[0].Points[i];
				}
			}

			for(int i=0;i<Curves[2].Points.Count;i++)
			{
				a = Math.Sqrt(Math.Pow((pv.X - Curves[2].Points[i].X),2) + Math.Pow((pv.Y - Curves[2].Points[i].Y),2));
				if(a<dist)
				{
					dist=a;
					closest = Curves[2].Points[i];
				}
			}


			return closest;
		}

		/// <summary>
		/// The same nearest-point search, run on curve 1 only; Add Point uses it.
		/// </summary>
		private WeldeLin.Graphing.DataPoint GetClosestPointInActualCurve(Point p)
		{
			WeldeLin.Graphing.DataPoint pv = this.PixelPositionToValue(new PointF((float)p.X,(float)p.Y));
			double a=0;
			double dist=100000000000;
			WeldeLin.Graphing.DataPoint closest=null;
		

			for(int i=0;i<Curves[1].Points.Count;i++)
			{
				a = Math.Sqrt(Math.Pow((pv.X - Curves[1].Points[i].X),2) + Math.Pow((pv.Y - Curves[1].Points[i].Y),2));
				if(a<dist)
				{
					dist=a;
					closest = Curves[1].Points[i];
				}
			}


			return closest;
		}

		/// <summary>
		/// Euclidean distance in value units.
		/// </summary>
		private double GetDistance(WeldeLin.Graphing.DataPoint dp1, WeldeLin.Graphing.DataPoint dp2)
		{
			double x = Math.Sqrt(Math.Pow((dp1.X - dp2.X),2) + Math.Pow((dp1.Y - dp2.Y),2));
			return x;
		}
	

		private void CompressorCurveEditor_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!Zoomable)
			{
				// Rebuilds the plot rectangle from the paddings; this local hides the drawspace
				// field.
				Rectangle drawspace = new Rectangle(lpad,tpad,this.Size.Width-lpad-rpad,this.Size.Height-tpad-bpad);
			
				if(lastclickedpoint!=null)
				{
					float newx = e.X;
					float newy = e.Y;

					if(e.X < drawspace.Left)
					{
						newx = drawspace.Left;
					}
					if(e.X > drawspace.Right)
					{
						newx = drawspace.Right;
					}
					if(e.Y < drawspace.Top)
					{
						newy = drawspace.Top;
					}
					if(e.Y > drawspace.Bottom)
					{
						newy = drawspace.Bottom;
					}

					int iIndex = dragpoints.IndexOf(lastclickedpoint);

					// Converts the pointer, already clamped into the plot rectangle, to values.
					WeldeLin.Graphing.DataPoint dp = this.PixelPositionToValue(new PointF(newx,newy));
	
			
					// Caps Y just below 0, so the complement's 1 - 10^(Y/20) stays above zero.
					if(dp.Y > -Math.Pow(10,-4.775)) {dp.Y = -Math.Pow(10,-4.775);}


					// Lock on X skips the end points, since MoveDataPoint pins their X anyway.
					if(SetXMode == Mode.Lock)
					{
						if(iIndex!=0 && iIndex != Curves[0].Points.Count-1)
						{
							if(dp.X > Curves[0].Points[iIndex+1].X)	{dp.X = Curves[0].Points[iIndex+1].X;}
							if(dp.X < Curves[0].Points[iIndex-1].X)	{dp.X = Curves[0].Points[iIndex-1].X;}
						}
					}
					// The first point gets only an upper bound and the last only a lower one. With
					// neighbours at -51 and -26, a drag to -10 stops at -26.
					if(SetYMode == Mode.Lock)
					{
						if(iIndex!=0 && iIndex != Curves[0].Points.Count-1)
						{
							if(dp.Y > Curves[0].Points[iIndex+1].Y)	{dp.Y = Curves[0].Points[iIndex+1].Y;}
							if(dp.Y < Curves[0].Points[iIndex-1].Y)	{dp.Y = Curves[0].Points[iIndex-1].Y;}
						}
						else if(iIndex == 0)
						{
							if(dp.Y > Curves[0].Points[iIndex+1].Y)	{dp.Y = Curves[0].Points[iIndex+1].Y;}
						}
						else
						{
							if(dp.Y < Curves[0].Points[iIndex-1].Y)	{dp.Y = Curves[0].Points[iIndex-1].Y;}
						}
					}

					if(iIndex!=-1)
					{
						// Neighbours that the dragged X passes move to that X and keep their Y.
						// With points at -45 and -20, dragging -45 to -15 moves the -20 point to
						// -15. The leftward loop stops at index 1, since index 0 is pinned at -90.
						if(SetXMode == Mode.Push)
						{
							if(iIndex!=0 && iIndex != Curves[0].Points.Count-1)
							{
								if(dp.X > Curves[0].Points[iIndex+1].X)
								{
									for(int n = iIndex+1;n<Curves[0].Points.Count;n++)
									{
										if(dp.X > Curves[0].Points[n].X) {MoveDataPoint(Curves[0].Points[n],dp.X,Curves[0].Points[n].Y);}
									}
								}
								if(dp.X < Curves[0].Points[iIndex-1].X)
								{
									for(int m = iIndex-1;m>0;m--)
									{
										if(dp.X < Curves[0].Points[m].X) {MoveDataPoint(Curves[0].Points[m],dp.X,Curves[0].Points[m].Y);}
									}
								}
							
							}
						}
					}

					if(iIndex!=-1)
					{
						// Writes the point and rebuilds curves 1 and 2. The history entry waits
						// until mouse up.
						MoveDataPoint(Curves[0].Points[iIndex],dp.X,dp.Y);

						OnCurve1Changed();
					}


					Invalidate();
				}
			}
		}

		/// <summary>
		/// Left clicks set the base selection fields. Right clicks open the menu only inside the
		/// plot area.
		/// </summary>
		protected override void Graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
				
			if(e.Button == MouseButtons.Left)
			{
				clicked = true;
				hitpoint = new Point(e.X,e.Y);
				selectrect = new Rectangle(hitpoint,new Size(0,0));
				if(Zoomable==false)
				{
					clickpoint = new Point(e.X,e.Y);
				}
			}
			if(e.Button == MouseButtons.Right)
			{
				if(Zoomable==true)
				{
					// A right click while zoom is on only turns zoom off and shows no menu.
					Zoomable=false;

					return;
				}

				clickpoint = new Point(e.X,e.Y);
				if(drawspace.Contains(clickpoint))
				{
					contextMenu1.Show(this,clickpoint);
				}
			}
		}

		private void dp_MouseDown(object sender, MouseEventArgs e)
		{
			// A handle dropped from dragpoints still hears the mouse; it no longer stands for a point.
			if(e.Button == MouseButtons.Left && dragpoints.Contains(sender))
			{
				lastclickedpoint = (WeldeLin.Graphing.DragPoint)sender;
			}
		}

		private void dp_MouseUp(object sender, MouseEventArgs e)
		{
			// A snapshot is pushed only when a drag was in progress.
			if(lastclickedpoint!=null)
			{
				AddState();
			}
			lastclickedpoint=null;
		}

		/// <summary>
		/// Clamps X to -90..6 and Y to at least -96. There is no upper Y bound here; the drag
		/// handler and Set To Flat cap Y themselves.
		/// </summary>
		private void MoveDataPoint(WeldeLin.Graphing.DataPoint dp1, double xValue, double yValue)
		{
			if(xValue < -90) {xValue = -90;}
			if(xValue > 6) {xValue = 6;}			
			if(yValue < -96)	{yValue = -96;}
			

			int index = Curves[0].Points.IndexOf(dp1);
			WeldeLin.Graphing.MyCurve curve = null;

			if(index != -1)
			{curve = Curves[0];}

			// A point that is not in curve 0 is left untouched.
			if(curve == null) return;

			dp1.X = xValue;
			dp1.Y = yValue;

			if(curve == Curves[0])
			{
				// The ends are pinned to X -90 and X 6 whatever X was passed.
				if(index == 0)
				{
					dp1.X = -90;
				}
				else if(index == curve.Points.Count -1)
				{
					dp1.X = 6;
					dp1.Y = yValue;
				}
			}


			// Re-centres the handle at the same index. If that throws, the point keeps its new
			// values.
			try
			{
				if(index !=-1)
				{((WeldeLin.Graphing.DragPoint)dragpoints[index]).Center = ValueToPixelPosition(dp1);}
			}
			catch{}
		}

		public WeldeLin.Graphing.DataPoint[] BreakPoints1
		{
			get {return Curves[0].Points.ToArray();}
			// Replaces all breakpoints and builds a fresh handle for each one.
			set
			{
				dragpoints.Clear();
				Curves[0].Points.Clear();
				for(int i=0;i<value.Length;i++)
				{
					WeldeLin.Graphing.DragPoint dragpoint = new WeldeLin.Graphing.DragPoint(this,new Size(10,10));
					dragpoint.MouseDown +=new MouseEventHandler(dp_MouseDown);
					dragpoint.MouseUp +=new MouseEventHandler(dp_MouseUp);
					dragpoints.Add(dragpoint);
					Curves[0].Points.Add(value[i]);
				}

				// This pass runs after both lists are full, so MoveDataPoint finds each point's
				// handle at its index; it also clamps the values and pins the ends.
				for(int i=0;i<value.Length; i++)
				{
					MoveDataPoint(value[i],value[i].X,value[i].Y);
				}

				OnCurve1Changed();
			}
		}



		#endregion

		/// <summary>
		/// Handle pixel positions depend on the control size, so they are recomputed on resize.
		/// </summary>
		private void CompressorCurveEditor_Resize(object sender, EventArgs e)
		{
			
			UpdatePoints();
		}

		/// <summary>
		/// Re-centres each handle on the breakpoint at its index. It expects dragpoints to be no
		/// longer than curve 0's point list.
		/// </summary>
		private void UpdatePoints()
		{
			foreach(WeldeLin.Graphing.DragPoint dragpoint in dragpoints)
			{
				int index = dragpoints.IndexOf(dragpoint);
				dragpoint.Center = ValueToPixelPosition(Curves[0].Points[index]);
			}

			Invalidate();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Undo();
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			Redo();
		}

		/// <summary>
		/// Sets each point's Y equal to its X, so the control curve lies on the diagonal, up to the
		/// cap just below 0 dB that a drag stops at. MoveDataPoint still clamps Y to at least -96
		/// and pins the ends.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			foreach(WeldeLin.Graphing.DataPoint dp in Curves[0].Points)
			{
				MoveDataPoint(dp,dp.X,Math.Min(dp.X,-Math.Pow(10,-4.775)));
			}
			
			AddState();
			OnCurve1Changed();
			Invalidate();
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			if(clickpoint.IsEmpty == false)
			{
				WeldeLin.Graphing.DataPoint dp1 = this.PixelPositionToValue(clickpoint);
				WeldeLin.Graphing.DataPoint dp2 = GetClosestPointInActualCurve(clickpoint);

				int found=0;
				// The loop stops before curve 1's last point, so a click nearest that point adds
				// nothing.
				for(int i=0;i<Curves[1].Points.Count-1;i++)
				{
					if(dp2==Curves[1].Points[i]) {found = 1;}
				}


				if( found == 1)
				{
					for(int i=0;i<Curves[0].Points.Count-1;i++)
					{
							// The click X must lie strictly between two breakpoints. If the click
							// is below the left neighbour, Y becomes the neighbours' midpoint:
							// between -51 and -26 a click at -70 gets -38.5.
							if(dp1.X > Curves[0].Points[i].X & dp1.X < Curves[0].Points[i+1].X)
							{
								{if(dp1.Y < Curves[0].Points[i].Y) {dp1.Y = Curves[0].Points[i].Y+((Curves[0].Points[i+1].Y - Curves[0].Points[i].Y)/2);}}
								
								Curves[0].Points.Insert(i+1,dp1);
								WeldeLin.Graphing.DragPoint dp3 = new WeldeLin.Graphing.DragPoint(this,new Size(10,10));
								dp3.MouseDown +=new MouseEventHandler(dp_MouseDown);
								dp3.MouseUp +=new MouseEventHandler(dp_MouseUp);
								// The handle goes in at the same index, keeping both lists
								// parallel.
								dragpoints.Insert(i+1,dp3);
								
								MoveDataPoint(dp1,dp1.X,dp1.Y);
								Invalidate();
								AddState();
								OnCurve1Changed();
								return;
							}
					}
				}
			}
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			if(clickpoint.IsEmpty == false)
			{
				int found=0;
				// Only a curve 0 point other than the last counts as found. The first is excluded
				// below, and at least three points always remain.
				WeldeLin.Graphing.DataPoint dp1 = GetClosest(clickpoint);
				for(int i=0;i<Curves[0].Points.Count-1;i++)
				{
					if(dp1==Curves[0].Points[i]) {found = 1;}
				}


				if(found == 1 & Curves[0].Points.Count>3)
				{
					int n = Curves[0].Points.IndexOf(dp1);
					if(n!=0 & n!=Curves[0].Points.Count-1)
					{
						Curves[0].Points.RemoveAt(n);
						// Removes the handle at the same index so the lists stay parallel.
						dragpoints.RemoveAt(n);
						Invalidate();
						AddState();
						OnCurve1Changed();
					}
				}
			}
		}


	
		/// <summary>
		/// Pushes a snapshot of the control curve's breakpoints. The history holds at most 21
		/// snapshots (indices 0..20). When the new one would go past index 20, the oldest is
		/// dropped and the index is pinned at 20.
		/// </summary>
		private void AddState()
		{
			// When an earlier snapshot is on screen, the newer ones are dropped. With undoindex 2
			// and 5 entries, the new state goes in at 3 and entries 4 and 5 are removed, leaving
			// 4, so Redo has nothing to reach.
			undoindex++;	

			if(undoindex<=20)
			{
				PointF[] state = new PointF[this.Curves[0].Points.Count];

				for(int i=0;i<this.Curves[0].Points.Count;i++)
				{
					state[i]=new PointF((float)this.Curves[0].Points[i].X,(float)this.Curves[0].Points[i].Y);
				}

				UndoRedo.Insert(undoindex,state);

				if(UndoRedo.Count-1>undoindex)
				{
					UndoRedo.RemoveRange(undoindex+1,(UndoRedo.Count-undoindex-1));
				}

			}
			else
			{
				// When the history is full at its last entry, the new snapshot goes in at index 20,
				// the end of the list.
				undoindex=20;
				UndoRedo.RemoveAt(0);
					
				PointF[] state = new PointF[this.Curves[0].Points.Count];

				for(int i=0;i<this.Curves[0].Points.Count;i++)
				{
					state[i]=new PointF((float)this.Curves[0].Points[i].X,(float)this.Curves[0].Points[i].Y);
				}
				
				UndoRedo.Insert(undoindex,state);


			}
			

		}

		/// <summary>
		/// Steps back one snapshot and reshapes curve 0 and the handles to match it.
		/// </summary>
		private void Undo()
		{
		
			// Stops at 0, so Undo at the oldest snapshot re-applies that snapshot.
			if(undoindex>0)
			{undoindex--;}

			PointF[] state = (PointF[])UndoRedo[undoindex];

			// When the snapshot is shorter, points and handles are removed from index 1 on,
			// keeping the first. Every value is overwritten below, so which middle ones go does
			// not matter. For 6 points and a 5-point snapshot, index 1 is removed.
			if(state.Length<Curves[0].Points.Count)
			{
				int dif = Curves[0].Points.Count-state.Length;
				Curves[0].Points.RemoveRange(1,dif);
				dragpoints.RemoveRange(1,dif);
			}
			if(state.Length>Curves[0].Points.Count)
			{
				while(state.Length > Curves[0].Points.Count)
				{
					// Added points start at (0,0) and are overwritten from the snapshot below.
					Curves[0].Points.Add(new DataPoint(0,0));
					WeldeLin.Graphing.DragPoint dragpoint = new WeldeLin.Graphing.DragPoint(this,new Size(10,10));
					dragpoint.MouseDown +=new MouseEventHandler(dp_MouseDown);
					dragpoint.MouseUp +=new MouseEventHandler(dp_MouseUp);
					dragpoints.Add(dragpoint);
				}
			}

			// MoveDataPoint re-applies the clamps and end pins. Values pass through float
			// precision in the snapshot.
			for(int i=0;i<Curves[0].Points.Count;i++)
			{
				MoveDataPoint(Curves[0].Points[i],state[i].X,state[i].Y);
			}

			OnCurve1Changed();
			Invalidate();

		
		}

		private void Redo()
		{

			// Mirrors Undo and stops at the last snapshot.
			if(undoindex<UndoRedo.Count-1)
			{undoindex++;}

			PointF[] state = (PointF[])UndoRedo[undoindex];

			if(state.Length<Curves[0].Points.Count)
			{
				int dif = Curves[0].Points.Count-state.Length;
				Curves[0].Points.RemoveRange(1,dif);
				dragpoints.RemoveRange(1,dif);
			}
			if(state.Length>Curves[0].Points.Count)
			{
				while(state.Length > Curves[0].Points.Count)
				{
					Curves[0].Points.Add(new DataPoint(0,0));
					WeldeLin.Graphing.DragPoint dragpoint = new WeldeLin.Graphing.DragPoint(this,new Size(10,10));
					dragpoint.MouseDown +=new MouseEventHandler(dp_MouseDown);
					dragpoint.MouseUp +=new MouseEventHandler(dp_MouseUp);
					dragpoints.Add(dragpoint);
				}
			}
			
			for(int i=0;i<Curves[0].Points.Count;i++)
			{
				MoveDataPoint(Curves[0].Points[i],state[i].X,state[i].Y);
			}

			OnCurve1Changed();
			Invalidate();
		
		}

		#region Events

		public event EventHandler Curve1Changed;

		protected virtual void OnCurve1Changed()
		{
			if(softknee)
			{
				WeldeLin.Graphing.DataPoint[] dp;


				Curves[1].Points.Clear();
				// Curve 1 is rebuilt from the breakpoints by MathCurves.SoftCurve; the two
				// branches differ only in the second argument.
				dp = MathCurves.SoftCurve(this.BreakPoints1,65,0,33);
				// If the first computed Y is NaN, it takes the first breakpoint's Y.
				if(double.IsNaN(dp[0].Y))
				{
					dp[0].Y = this.BreakPoints1[0].Y;
				}
				Curves[1].Points.AddRange(dp);

				
					
			}
			else
			{
				WeldeLin.Graphing.DataPoint[] dp;
				
				Curves[1].Points.Clear();
				dp = MathCurves.SoftCurve(this.BreakPoints1,1,0,33);
				if(double.IsNaN(dp[0].Y))
				{
					dp[0].Y = this.BreakPoints1[0].Y;
				}
				Curves[1].Points.AddRange(dp);
				
			}

			Curves[2].Points.Clear();
			// The loop reads exactly 33 points from curve 1, so SoftCurve must return at least 33.
			WeldeLin.Graphing.DataPoint[] C = new WeldeLin.Graphing.DataPoint[33];
			for(int i=0;i<33;i++)
			{
				// n is the linear gain of the curve 1 point, and the complement is the dB of 1 -
				// n. For Y -6.02, n is about 0.5, giving about -6.02. For Y -20, n is 0.1, giving
				// about -0.92.
				double n = Math.Pow(10,(Curves[1].Points[i].Y/20));

				C[i] = new WeldeLin.Graphing.DataPoint(Curves[1].Points[i].X,(20 * Math.Log10(1 - n)));
				// For Y 0, n is 1 and the log is negative infinity, which this clamp turns into
				// -90.
				if(C[i].Y < -90)
				{
					C[i].Y=-90;
				}
			}
			Curves[2].Points.AddRange(C);

			
		

			// Raised after both curves are rebuilt, so handlers see the new curves 1 and 2.
			EventArgs e = new EventArgs();
			if(Curve1Changed!=null)
			{
				this.Curve1Changed(this,e);
			}
		}

		#endregion

		private void CompressorCurveEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyData must equal the combination exactly, so Ctrl+Shift+Z does nothing.
			if (e.KeyData == (System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)) 
			{
				Undo();
			}

			if (e.KeyData == (System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)) 
			{
				Redo();
			}
	
		}

		
		
	}
}
