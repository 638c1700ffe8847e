/*
 * Implements a graph control for editing two crossfade curves, each a short list of control points
 * with one on-screen drag handle per point. Curves[0] and Curves[2] hold the control points, and
 * Curves[1] and Curves[3] hold the curves drawn from them, which OnCurve1Changed and
 * OnCurve2Changed rebuild through MathCurves.SoftCurve. Each handle list stays index-aligned with
 * its curve's points: MoveDataPoint writes a value and moves the matching handle, and UpdatePoints
 * re-places every handle after the scale or size changes. A drag runs from dp_MouseDown through
 * CompressorCurveEditor_MouseMove to dp_MouseUp, which records a snapshot in the undo list.
 * Context menu actions and undo or redo change both lists together, so the index pairing holds.
 */
using System;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using WeldeLin.Graphing;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Graph control for editing two crossfade curves with drag points.
	/// </summary>
	public class XFaderCurveEditor : Graph
	{
		#region instance variables
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		/// <summary>
		/// The handle being dragged. dp_MouseDown sets it and dp_MouseUp clears it, and MouseMove
		/// moves points only while it is non-null.
		/// </summary>
		private DragPoint lastclickedpoint;

		/// <summary>
		/// Handles for Curves[0] and Curves[2], in the same order as those curves' points, so
		/// handle i always stands for point i.
		/// </summary>
		private ArrayList dragpoints = new ArrayList();
		private ArrayList dragpoints2 = new ArrayList();

		/// <summary>
		/// Pixel position of the last click while zoom is off. The Add Point and Remove Point menu
		/// items read it to find the point or gap they act on.
		/// </summary>
		private Point clickpoint;

		private bool softknee = false;
		/// <summary>
		/// Each entry is a PointF[][] pair holding curve 1's points and then curve 2's points.
		/// undoindex marks the entry currently shown and is -1 until the constructor's first
		/// AddState.
		/// </summary>
		private ArrayList UndoRedo = new ArrayList();
		private int undoindex = -1;
		private Mode setxmode = Mode.None;
		private Mode setymode = Mode.None;

		#endregion

		#region properties

		/// <summary>
		/// Each axis bound setter calls UpdatePoints, because changing the range changes the pixel
		/// position of every value and the handles would otherwise sit off their points.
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
		/// Toggling rebuilds both drawn curves at once, since the flag picks the first number
		/// OnCurve1Changed and OnCurve2Changed pass to SoftCurve.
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
				OnCurve2Changed();
				this.Invalidate();
			}
		}

		/// <summary>
		/// MouseMove reads these modes during a drag to decide how a point's neighbours limit or
		/// follow it.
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

		/// <summary>
		/// Lock clamps a dragged point between its neighbours, Push moves the neighbours it passes
		/// over, and None does neither.
		/// </summary>
		public enum Mode {Lock, Push, None};
		#endregion

		#region constructor
		/// <summary>
		/// Curves are added in a fixed order, and the rest of the class reaches them by position: 0
		/// and 2 are the editable control curves, 1 and 3 are the drawn results. Reordering the Add
		/// calls would break every index.
		/// </summary>
		public XFaderCurveEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// add zoom tool
			ZoomTool zt = new ZoomTool(this, new Point(129,226));
			this.ZoomTool = zt;


			// handle resize
			this.Resize += new EventHandler(CompressorCurveEditor_Resize);

			// add default curves
			MyCurve c1 = new MyCurve("control" , new PointCollection(),MyCurve.PointType.Circle, Color.CornflowerBlue, DashStyle.Solid, 0.0f,2.0f);
			c1.Points.Add(new DataPoint(-90.00,-90.00));
			c1.Points.Add(new DataPoint(-72.00,-72.00));
			c1.Points.Add(new DataPoint(-45.00,-45.00));
			c1.Points.Add(new DataPoint(-20.00,-20.00));
			c1.Points.Add(new DataPoint(6.00,6.00));
			
			MyCurve c2 = new MyCurve("actual" , new PointCollection(),MyCurve.PointType.Circle, Color.DimGray, DashStyle.Solid, 0.0f,1.0f);
			// Fills the drawn curve with 33 points starting at -90 in steps of 3, so the last x is
			// -90 + 32 * 3 = 6. The constructor does not call OnCurve1Changed, so this straight
			// line shows until the first edit.
			int _x = -90;
			for(int i=0; i<33;i++)
			{
				c2.Points.Add(new DataPoint(_x,_x));
				_x += 3;
			}

			// create drag points
			dragpoints.Add( new DragPoint(this, new Size(10,10)) );
			dragpoints.Add( new DragPoint(this, new Size(10,10)) );
			dragpoints.Add( new DragPoint(this, new Size(10,10)) );
			dragpoints.Add( new DragPoint(this, new Size(10,10)) );
			dragpoints.Add( new DragPoint(this, new Size(10,10)) );

			// Both lists share the same handlers; the handler looks up which list holds the sender
			// to tell the curves apart.
			foreach(DragPoint d in dragpoints)
			{
				d.MouseDown +=new MouseEventHandler(dp_MouseDown);
				d.MouseUp +=new MouseEventHandler(this.dp_MouseUp);
			}

			// init second curve
			MyCurve c3 = new MyCurve("control2" , new PointCollection(),MyCurve.PointType.Circle, Color.DarkGreen, DashStyle.Solid, 0.0f,2.0f);
			c3.Points.Add(new DataPoint(-90.00,6.00));
			c3.Points.Add(new DataPoint(-71.00,-13.00));
			c3.Points.Add(new DataPoint(-42.00,-42.00));
			c3.Points.Add(new DataPoint(-20.00,-64.00));
			c3.Points.Add(new DataPoint(6.00,-90.00));

			MyCurve c4 = new MyCurve("actual2" , new PointCollection(),MyCurve.PointType.Circle, Color.DimGray, DashStyle.Solid, 0.0f,1.0f);
			 _x = -90;
			for(int i=0; i<33;i++)
			{
				c4.Points.Add(new DataPoint(_x,_x));
				_x += 3;
			}

			// create drag points
			dragpoints2.Add( new DragPoint(this, new Size(10,10)) );
			dragpoints2.Add( new DragPoint(this, new Size(10,10)) );
			dragpoints2.Add( new DragPoint(this, new Size(10,10)) );
			dragpoints2.Add( new DragPoint(this, new Size(10,10)) );
			dragpoints2.Add( new DragPoint(this, new Size(10,10)) );

			foreach(DragPoint d in dragpoints2)
			{
				d.MouseDown +=new MouseEventHandler(dp_MouseDown);
				d.MouseUp +=new MouseEventHandler(this.dp_MouseUp);
					d.BackColor = new SolidBrush(Color.GreenYellow);
			}

			// add the curves
			Curves.Add(c1);
			Curves.Add(c2);
			Curves.Add(c3);
			Curves.Add(c4);

			// UpdatePoints places each handle over its data point, and AddState records this
			// starting shape as undo entry 0.
			UpdatePoints();
			AddState();
			
		}
		#endregion

		#region dispose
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
		#endregion

		#region component designer generated code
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
			// XFaderCurveEditor
			// 
			this.Font = new System.Drawing.Font("Arial", 11.25F, (System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.SlateGray;
			this.Name = "XFaderCurveEditor";
			this.Size = new System.Drawing.Size(240, 232);
			this.XGridColor = System.Drawing.Color.Silver;
			this.YGridColor = System.Drawing.Color.Silver;
			this.KeyDown +=new KeyEventHandler(CompressorCurveEditor_KeyDown);
			this.MouseMove +=new MouseEventHandler(CompressorCurveEditor_MouseMove);
		}
		#endregion

		#region drawing methods

		/// <summary>
		/// Handles are painted after the base graph so they sit on top of the curves, and only
		/// those whose region is visible within drawspace are painted.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			foreach(DragPoint d in dragpoints)
			{
				if(d.NodeRegion.IsVisible(this.drawspace))
				{
					d.Paint(e);
				}
			}

			foreach(DragPoint d in dragpoints2)
			{
				if(d.NodeRegion.IsVisible(this.drawspace))
				{
					d.Paint(e);
				}
			}

		}


		/// <summary>
		/// Maps each data point to a pixel, draws the line or spline, fills under the two drawn
		/// curves, and then marks the points. On a linear axis a value's share of the range becomes
		/// the same share of drawspace. For example, with x from -90 to 6 and a width of 96, x =
		/// -42 gives (48 / 96) = 0.5 and so drawspace.X + 48.
		/// </summary>
		protected override void DrawCurve(MyCurve curve, Graphics g)
		{

			// convert data points to screen points
			PointF[] p = new PointF[curve.Points.Count];
			double xpixel=0;
			double xpxldist,xpxlpcnt,xpxlval;
			double ypixel=0;
			double ypxldist,ypxlpcnt,ypxlval;
			double a1,b1,a2,b2;
			int dlist,zz;
			double xx;
			int dd,yy,yd;
			double uu,zazz;
			int ic;
			double yx,yr;

			for(int a=0;a<curve.Points.Count;a++)
			{
				// get x pixel for datapoint and x scale
				if(xcurrentscale == scale.Linear)
				{
					// get x pixel value for X point
					xpxldist = xmaxvalue - xminvalue;
					xpxlpcnt = (curve.Points[a].X - xminvalue)/xpxldist;
					xpxlval = (double)this.drawspace.Width*xpxlpcnt;
					xpixel = this.drawspace.X + xpxlval;
				}

				// On a log axis the x offset is Log10 of the value minus Log10 of the minimum,
				// times a per-decade pixel width dd taken from the decade span and the fractional
				// decades at each end. A value of exactly 0 is replaced by 0.000001 before the
				// log.
				if(xcurrentscale == scale.Log)
				{

					// get x pixel value for X point
					a1=curve.Points[a].X;
					if(a1==0) a1=0.000001;
					a2=GetClosestLogLow(xminvalue);
					b1=GetClosestLogHigh(xmaxvalue);
					dlist=(int)Math.Log10(b1/a2);
					xpxldist = Math.Log10(xminvalue)%1;
					xpxlpcnt=1-xpxldist;
					xpxlval=Math.Log10(xmaxvalue)%1;
					if(xpxlval==0) xpxlval=1;
					zz=this.drawspace.Width;
					xx=this.drawspace.Width/(((xpxlpcnt+xpxlval+dlist)-2)/dlist)*(1-(((xpxlpcnt+xpxlval+dlist)-2)/dlist));
					dd=((int)xx+zz)/dlist;
					xpxlval=drawspace.X+((Math.Log10(a1)-Math.Log10(xminvalue))*dd);
					xpixel=xpxlval;
				}

				// get y pixel for datapoint and Y scale
				if(ycurrentscale == scale.Linear)
				{
					// get Y pixel value for Y point
					ypxldist = ymaxvalue - yminvalue;
					ypxlpcnt = (curve.Points[a].Y - yminvalue)/ypxldist;
					ypxlval = (double)this.drawspace.Height*ypxlpcnt;
					// Screen y grows downward, so the share is measured up from the bottom edge:
					// the minimum lands on drawspace.Bottom and the maximum on drawspace.Y.
					ypixel = this.drawspace.Y + (this.drawspace.Height - ypxlval);
				}

				if(ycurrentscale == scale.Log)
				{

					// get Y pixel value for Y point
					b1=curve.Points[a].Y;
					if(b1==0) b1=0.000001;
					a2=GetClosestLogLow(yminvalue);
					b2=GetClosestLogHigh(ymaxvalue);
					yd=(int)Math.Log10(b2/a2);
					yx=Math.Log10(yminvalue)%1;
					yr=1-yx;
					zazz=Math.Log10(ymaxvalue)%1;
					if(zazz==0) zazz=1;
					uu=this.drawspace.Height/(((yr+zazz+yd)-2)/yd)*(1-(((yr+zazz+yd)-2)/yd));
					yy=(int)uu+this.drawspace.Height;
					ic=yy/yd;
					ypixel=drawspace.Y+drawspace.Height-((Math.Log10(b1)-Math.Log10(yminvalue))*ic);
				}


				// convert to PointF
				p[a]=new PointF((float)xpixel,(float)ypixel);
			}

			// get the pen
			Pen pen = new Pen(new SolidBrush(curve.CurveColor), curve.Width);

			// draw the curve
			if(curve.Tension > 0)
			{
				g.DrawCurve(pen, p, curve.Tension);
			}
			else
			{
				g.DrawLines( pen, p);
			}

			// The fill shape follows the curve, runs to the bottom-right corner and along the
			// bottom edge, and closing the figure returns it to the first point. The result is the
			// area under the curve, shaded with a 45-degree gradient.
			if(curve.Name == "actual")
			{
				GraphicsPath path = new GraphicsPath();
				path.AddLines(p);
				path.AddLine(p[p.Length-1], new PointF(drawspace.Right, drawspace.Bottom));
				path.AddLine(new Point(drawspace.Right, drawspace.Bottom), new Point(drawspace.Left, drawspace.Bottom));
				path.CloseFigure();

				LinearGradientBrush lgb = new LinearGradientBrush(drawspace, Color.FromArgb(100,Color.White), Color.FromArgb(175,Color.CornflowerBlue), 45);
				g.FillPath(lgb, path);
			}

			if(curve.Name == "actual2")
			{
				GraphicsPath path = new GraphicsPath();
				path.AddLines(p);
				path.AddLine(p[p.Length-1], new PointF(drawspace.Right, drawspace.Bottom));
				path.AddLine(new Point(drawspace.Right, drawspace.Bottom), new Point(drawspace.Left, drawspace.Bottom));
				path.CloseFigure();
				LinearGradientBrush lgb = new LinearGradientBrush(drawspace, Color.FromArgb(100,Color.White), Color.FromArgb(175,Color.GreenYellow), 45);
				g.FillPath(lgb, path);
			}

			// see how we're drawing points
			switch(curve.PointStyle)
			{
				case MyCurve.PointType.None:
					break;

				// Markers are 4-pixel shapes centred on each point and drawn with the curve's own
				// pen.
				case MyCurve.PointType.Circle:
					for(int a=0;a<p.Length;a++)
					{
						g.DrawEllipse( pen, p[a].X-2, p[a].Y-2, 4, 4);
					}
					break;

				case MyCurve.PointType.Diamond:

					for(int a=0;a<p.Length;a++)
					{
						g.DrawLine(pen, p[a].X-2, p[a].Y, p[a].X, p[a].Y+2);
						g.DrawLine(pen, p[a].X, p[a].Y+2, p[a].X+2, p[a].Y);
						g.DrawLine(pen, p[a].X+2, p[a].Y, p[a].X, p[a].Y-2);
						g.DrawLine(pen, p[a].X, p[a].Y-2, p[a].X-2, p[a].Y);
					}
					break;

				case MyCurve.PointType.Cross:
					for(int a=0;a<p.Length;a++)
					{
						g.DrawLine(pen, p[a].X, p[a].Y+2, p[a].X, p[a].Y-2);
						g.DrawLine(pen, p[a].X-2, p[a].Y, p[a].X+2, p[a].Y);
					}
					break;
			}
		}
		#endregion

		/// <summary>
		/// A drag runs only while zoom is off and a handle is captured. The mouse is clamped to the
		/// plot rectangle and converted to a value, the Lock and Push rules are applied, and then
		/// the dragged point is moved. Curve 1's drawn curve is rebuilt when index is set, and
		/// curve 2's when index2 is set.
		/// </summary>
		private void CompressorCurveEditor_MouseMove(object sender, MouseEventArgs e)
		{
			if(!this.Zoomable)
			{
				// movement of points:
				// selected point -> mouse point
				// selected point carries adjacent points in push mode
				Rectangle drawrect = new Rectangle(this.lpad, this.tpad, this.Size.Width-this.lpad-this.rpad, this.Size.Height-this.tpad-this.bpad);
				if(lastclickedpoint != null)
				{
					float mx = e.X;
					float my = e.Y;
					if(e.X < drawrect.Left) mx = drawrect.Left;
					if(e.X > drawrect.Right) mx = drawrect.Right;
					if(e.Y < drawrect.Top) my = drawrect.Top;
					if(e.Y > drawrect.Bottom) my = drawrect.Bottom;

					// A handle sits in only one list, so at most one of index and index2 is not
					// -1, and that one picks the curve to edit.
					int index = dragpoints.IndexOf(lastclickedpoint);
					int index2 = dragpoints2.IndexOf(lastclickedpoint);

					// get the value of the mouse point in the drawing
					DataPoint mValue = PixelPositionToValue(new PointF(mx,my));

					// make sure new point isn't outside the bounds of an adjacent point
					if(index != -1 && SetXMode == Mode.Lock && (index != 0 && index != Curves[0].Points.Count-1))
					{
						if(mValue.X > Curves[0].Points[index+1].X)
						{
							mValue.X = Curves[0].Points[index+1].X;
						}
						if(mValue.X < Curves[0].Points[index-1].X)
						{
							mValue.X = Curves[0].Points[index-1].X;
						}
					}
					if(index2 != -1 && SetXMode == Mode.Lock && (index2 != 0 && index2 != Curves[2].Points.Count-1))
					{
						if(mValue.X > Curves[2].Points[index2+1].X)
						{
							mValue.X = Curves[2].Points[index2+1].X;
						}
						if(mValue.X < Curves[2].Points[index2-1].X)
						{
							mValue.X = Curves[2].Points[index2-1].X;
						}
					}

					// make sure new point isn't outside the bounds of an adjacent point
					if(index != -1 && SetYMode == Mode.Lock)
					{
						if(index != 0 && index != Curves[0].Points.Count-1)
						{
							if(mValue.Y > Curves[0].Points[index+1].Y)
							{
								mValue.Y = Curves[0].Points[index+1].Y;
							}
							if(mValue.Y < Curves[0].Points[index-1].Y)
							{
								mValue.Y = Curves[0].Points[index-1].Y;
							}
						}
						else
						{
							if(index == 0)
							{
								if(mValue.Y > Curves[0].Points[index+1].Y)
								{
									mValue.Y = Curves[0].Points[index+1].Y;
								}
							}
							else
							{
								if(mValue.Y < Curves[0].Points[index-1].Y)
								{
									mValue.Y = Curves[0].Points[index-1].Y;
								}
							}
						}
					}


					// if making the change should move other points
					if(index != -1 && SetXMode == Mode.Push && (index != 0 && index != Curves[0].Points.Count-1))
					{
						// if dragging to the right
						if(mValue.X > Curves[0].Points[index+1].X)
						{
							for(int a=index+1; a < Curves[0].Points.Count;a++)
							{
								if(mValue.X > Curves[0].Points[a].X)
								{
									// move the dragpoint and datapoint
									MoveDataPoint(Curves[0].Points[a], mValue.X, Curves[0].Points[a].Y);
								}
							}
						}
						if(mValue.X < Curves[0].Points[index-1].X)
						{
							for(int a= index-1; a >0;a--)
							{
								if(mValue.X < Curves[0].Points[a].X)
								{
									// move the dragpoint and datapoint
									MoveDataPoint(Curves[0].Points[a], mValue.X, Curves[0].Points[a].Y);
								}
							}
						}

					}

					// if making the change should move other points
					if(index2 != -1 && SetXMode == Mode.Push && (index2 != 0 && index2 != Curves[2].Points.Count-1))
					{
						// if dragging to the right
						if(mValue.X > Curves[2].Points[index2+1].X)
						{
							for(int a=index2+1; a < Curves[2].Points.Count;a++)
							{
								if(mValue.X > Curves[2].Points[a].X)
								{
									// move the dragpoint and datapoint
									MoveDataPoint(Curves[2].Points[a], mValue.X, Curves[2].Points[a].Y);
								}
							}
						}
						if(mValue.X < Curves[2].Points[index2-1].X)
						{
							for(int a= index2-1; a >0;a--)
							{
								if(mValue.X < Curves[2].Points[a].X)
								{
									// move the dragpoint and datapoint
									MoveDataPoint(Curves[2].Points[a], mValue.X, Curves[2].Points[a].Y);
								}
							}
						}

					}


					// call movedatapoint
					// get dragpoint from point index
					if(index != -1)
					{
						MoveDataPoint(Curves[0].Points[index], mValue.X, mValue.Y );
						this.OnCurve1Changed();
					}

					if(index2 != -1)
					{
						MoveDataPoint(Curves[2].Points[index2], mValue.X, mValue.Y );
						this.OnCurve2Changed();
					}

					this.Invalidate();
				}
			}
		}


		#region event handlers

		/// <summary>
		/// A left click starts the base class's selection rectangle. A right click while zoom is on
		/// turns zoom off instead of opening the menu, so the menu appears only in edit mode and
		/// only over drawspace.
		/// </summary>
		protected override void Graph_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				clicked = true;
				hitpoint = new Point(e.X, e.Y);
				selectrect = new Rectangle(hitpoint, new Size(0,0));
				// store it for adding points if zoom is off

				if(!this.Zoomable)
				{
					clickpoint = new Point(e.X, e.Y);
				}
			}
			if(e.Button == MouseButtons.Right)
			{
				if(this.Zoomable)
				{
					this.Zoomable = false;
				}
				else
				{
					clickpoint = new Point(e.X, e.Y);
					if(this.drawspace.Contains(clickpoint))
					{
						this.contextMenu1.Show(this, clickpoint);
					}
				}
			}
		}

		private void dp_MouseDown(object sender, MouseEventArgs e)
		{
			// A handle dropped from dragpoints or dragpoints2 still hears the mouse; it no longer stands for a point.
			if(e.Button == MouseButtons.Left && (dragpoints.Contains(sender) || dragpoints2.Contains(sender)))
			{
				lastclickedpoint = (DragPoint)sender;
			}			
		}

		/// <summary>
		/// A snapshot is taken only if a handle was captured, so each finished drag adds one undo
		/// entry rather than one per mouse move.
		/// </summary>
		private void dp_MouseUp(object sender, MouseEventArgs e)
		{
			if(lastclickedpoint != null) this.AddState();
			lastclickedpoint = null;
		}

		#endregion

		#region points manipulation methods

		/// <summary>
		/// Clamps x to the range -90..6 and y to at least -90, then writes the values into the
		/// point. The curve is found by looking the point up in Curves[0] and Curves[2], and the
		/// call returns without change if the point is in neither. The first point's x is forced to
		/// -90 and the last point's to 6, which keeps each curve spanning the full x range whatever
		/// the caller passes.
		/// </summary>
		private void MoveDataPoint(DataPoint dp1, double xValue, double yValue)
		{
			if(xValue < -90) xValue = -90;
			if(xValue > 6) xValue = 6;
			if(yValue < -90) yValue = -90;

			int point = Curves[0].Points.IndexOf(dp1);
			int point2 = Curves[2].Points.IndexOf(dp1);
			MyCurve curve=null;

			if(point == -1 && point2 != -1) curve = Curves[2];
			if(point != -1 && point2 == -1) curve = Curves[0];

			if(curve == null) return;

			dp1.X = xValue;
			dp1.Y = yValue;

			if(curve == Curves[0])
			{
				if(point == 0)
				{
					dp1.X = -90;
				}
				else if(point == curve.Points.Count-1)
				{
					dp1.X = 6;
					dp1.Y = yValue;
				}
			}
			else
			{
				if(point2 == 0)
				{
					dp1.X = -90;
				}
				else if(point2 == curve.Points.Count-1)
				{
					dp1.X = 6;
					dp1.Y = yValue;
				}
			}

			// move the dragpoints to their new relative positions
			try
			{
				if(point != -1)
				{
					((DragPoint)dragpoints[point]).Center = (PointF)ValueToPixelPosition( dp1);
				}
				if(point2 != -1)
				{
					((DragPoint)dragpoints2[point2]).Center = (PointF)ValueToPixelPosition( dp1);
				}
			}
			catch{}
		}

		

		#endregion

		#region properties
		/// <summary>
		/// The setter replaces every point and handle of curve 1, then calls MoveDataPoint on each
		/// new point so the clamping, end pinning and handle placement apply to the values
		/// supplied. No undo state is recorded.
		/// </summary>
		public DataPoint[] BreakPoints1
		{
			get
			{
				return Curves[0].Points.ToArray();
			}
			set
			{
				dragpoints.Clear();
				Curves[0].Points.Clear();

				for(int x = 0; x < value.Length; x++)
				{
					// add to dragpoints
					// create new dragpoints
					DragPoint dp1 = new DragPoint(this, new Size(10,10));
					dp1.MouseDown +=new MouseEventHandler(dp_MouseDown);
					dp1.MouseUp +=new MouseEventHandler(dp_MouseUp);
					dragpoints.Add(dp1);
					
					Curves[0].Points.Add(value[x]);
				}

				foreach(DataPoint d in value)
				{
					MoveDataPoint(d, d.X, d.Y);
				}

				this.OnCurve1Changed();
			}
		}


		/// <summary>
		/// Same as BreakPoints1 for curve 2, with the green handle colour. No undo state is
		/// recorded.
		/// </summary>
		public DataPoint[] BreakPoints2
		{
			get
			{
				return Curves[2].Points.ToArray();
			}
			set
			{
				dragpoints2.Clear();
				Curves[2].Points.Clear();

				for(int x = 0; x < value.Length; x++)
				{
					// add to dragpoints
					// create new dragpoints
					DragPoint dp1 = new DragPoint(this, new Size(10,10));
					dp1.BackColor = new SolidBrush(Color.GreenYellow);
					dp1.MouseDown +=new MouseEventHandler(dp_MouseDown);
					dp1.MouseUp +=new MouseEventHandler(dp_MouseUp);
					dragpoints2.Add(dp1);
					
					Curves[2].Points.Add(value[x]);
				}

				foreach(DataPoint d in value)
				{
					MoveDataPoint(d, d.X, d.Y);
				}

				this.OnCurve2Changed();
			}
		}

		#endregion

		#region utility functions

		private void CompressorCurveEditor_Resize(object sender, EventArgs e)
		{
			UpdatePoints();
		}

		/// <summary>
		/// Sets each handle's centre from the point at the same index. This needs each handle list
		/// to have no more entries than its curve has points.
		/// </summary>
		private void UpdatePoints()
		{
			// update drawing points
			int idx;
			foreach(DragPoint d in dragpoints)
			{
				idx = dragpoints.IndexOf(d);
				d.Center = (PointF)ValueToPixelPosition( (DataPoint)Curves[0].Points[idx]);
			}

			int idx2;
			foreach(DragPoint d in dragpoints2)
			{
				idx2 = dragpoints2.IndexOf(d);
				d.Center = (PointF)ValueToPixelPosition( (DataPoint)Curves[2].Points[idx2]);
			}

			this.Invalidate();
		}


		#endregion

		private void menuItem1_Click(object sender, EventArgs e)
		{
			Undo();
		}

		private void menuItem4_Click(object sender, EventArgs e)
		{
			this.Redo();
		}

		/// <summary>
		/// Set To Flat makes curve 1 the rising diagonal y = x and curve 2 the falling one y = -x -
		/// 84. For example, x = -90 gives y = 6 and x = 6 gives y = -90, so the two cross at x =
		/// -42.
		/// </summary>
		private void menuItem3_Click(object sender, EventArgs e)
		{
			foreach(DataPoint d in Curves[0].Points)
			{
				this.MoveDataPoint(d, d.X, d.X);
			}
			this.OnCurve1Changed();

			foreach(DataPoint d in Curves[2].Points)
			{
				this.MoveDataPoint(d, d.X, (-1*d.X)+(-90)+6);
			}
			// Curve 1's change event fires before the snapshot and curve 2's after it. Both
			// curves' points are already in their new places, so the single entry records both.
			this.AddState();

			this.OnCurve2Changed();

			this.Invalidate();
		}

		/// <summary>
		/// The nearest point on either drawn curve decides which control curve gets the new point.
		/// The click's value is then inserted between the two control points whose x values bracket
		/// it. A click exactly on an existing x, or outside every gap, adds nothing.
		/// </summary>
		private void menuItem6_Click(object sender, EventArgs e)
		{
			if(!this.clickpoint.IsEmpty)
			{
				DataPoint dp1 = this.PixelPositionToValue((PointF)this.clickpoint);

				DataPoint dp = GetClosestPointInActualCurve(this.clickpoint);
				int type=0;

				// see which point is the closest to mouse click
				for(int a=0; a<Curves[1].Points.Count-1;a++)
				{
					if(dp == Curves[1].Points[a])
					{
						type=1;
					}
				}
				for(int a=0; a<Curves[3].Points.Count-1;a++)
				{
					if(dp == Curves[3].Points[a])
					{
						type=2;
					}
				}

				// if the point was the control point of curve 1
				if(type == 1)
				{

					for(int a=0; a<Curves[0].Points.Count-1;a++)
					{
						if(dp1.X > Curves[0].Points[a].X && dp1.X < Curves[0].Points[a+1].X)
						{
							// A click below the left neighbour is raised to the midpoint of the
							// two neighbours. For example, neighbours at (-45,-45) and (-20,-20)
							// with a click at y = -60 give y = -45 + 25 / 2 = -32.5.
							if(dp1.Y < Curves[0].Points[a].Y)
							{
								dp1.Y = Curves[0].Points[a].Y+((Curves[0].Points[a+1].Y-Curves[0].Points[a].Y)/2);
							}

							// insert between these two points
							this.Curves[0].Points.Insert(a+1, dp1);
							// insert a new drag point
							DragPoint dpnt = new DragPoint(this, new Size(10,10));
							dpnt.MouseDown +=new MouseEventHandler(dp_MouseDown);
							dpnt.MouseUp +=new MouseEventHandler(dp_MouseUp);
							// The handle is inserted at the same index as the point, so the two
							// lists stay aligned before MoveDataPoint places the handle by that
							// index.
							this.dragpoints.Insert(a+1, dpnt);

							MoveDataPoint(dp1, dp1.X, dp1.Y);

							this.Invalidate();
							this.AddState();
							this.OnCurve1Changed();
							break;
						}
					}
				}

				// if the point was the control point of curve 2
				if(type == 2)
				{
					// add new curve point
					for(int a=0; a<Curves[2].Points.Count-1;a++)
					{
						if(dp1.X > Curves[2].Points[a].X && dp1.X < Curves[2].Points[a+1].X)
						{

							if(dp1.Y < Curves[2].Points[a].Y)
							{
								dp1.Y = Curves[2].Points[a].Y+((Curves[2].Points[a+1].Y-Curves[2].Points[a].Y)/2);
							}

							// insert between these two points
							this.Curves[2].Points.Insert(a+1, dp1);
							// insert a new drag point
							DragPoint dpnt = new DragPoint(this, new Size(10,10));
							dpnt.BackColor = new SolidBrush(Color.GreenYellow);
							dpnt.MouseDown +=new MouseEventHandler(dp_MouseDown);
							dpnt.MouseUp +=new MouseEventHandler(dp_MouseUp);
							this.dragpoints2.Insert(a+1, dpnt);
							MoveDataPoint(dp1, dp1.X, dp1.Y);
							this.Invalidate();
							this.AddState();
							this.OnCurve2Changed();
							break;
						}
					}
				}

			}

		}

		/// <summary>
		/// Finds the control point nearest the click across both curves and removes it along with
		/// the handle at the same index. Removal happens only while the curve keeps more than 3
		/// points and only for inner points, so each curve always keeps its two ends.
		/// </summary>
		private void menuItem7_Click(object sender, EventArgs e)
		{
			if(!this.clickpoint.IsEmpty)
			{
				int type=0;
				DataPoint dp = GetClosest(this.clickpoint);
				// see which point is the closest to mouse click
				for(int a=0; a<Curves[0].Points.Count-1;a++)
				{
					if(dp == Curves[0].Points[a])
					{
						type=1;
					}
				}
				for(int a=0; a<Curves[2].Points.Count-1;a++)
				{
					if(dp == Curves[2].Points[a])
					{
						type=2;
					}
				}

				// remove point from curve 1
				if(type==1 && Curves[0].Points.Count > 3)
				{
					int index = Curves[0].Points.IndexOf(dp);
					if(index != 0 && index != Curves[0].Points.Count-1)
					{
						// remove if neither first or last point
						Curves[0].Points.RemoveAt(index);
						dragpoints.RemoveAt(index);
						this.Invalidate();
						this.AddState();
						this.OnCurve1Changed();
					}
				}

				// remove point from curve 2
				if(type==2 && Curves[2].Points.Count > 3)
				{
					int index = Curves[2].Points.IndexOf(dp);
					if(index != 0 && index != Curves[2].Points.Count-1)
					{
						// remove if neither first or last point
						Curves[2].Points.RemoveAt(index);
						dragpoints2.RemoveAt(index);
						this.Invalidate();
						this.AddState();
						this.OnCurve2Changed();
					}
				}
			}
		}

		#region undo/redo functions
		/// <summary>
		/// Records the current shape of both curves at undoindex and drops any redo entries after it.
		/// The history is capped: when the new entry would go past index 20, the oldest entry is
		/// removed and the new one goes at index 20.
		/// </summary>
		private void AddState()
		{
			// set undo index
			undoindex++;

			if(undoindex <= 20)
			{
				PointF[] state = new PointF[Curves[0].Points.Count];
				// add current data points
				int j;
				for(j=0; j<Curves[0].Points.Count;j++)
				{
					state[j] = new PointF((float)Curves[0].Points[j].X, (float)Curves[0].Points[j].Y);
				}
				PointF[] state2 = new PointF[Curves[2].Points.Count];
				// add current data points
				for(int g=0; g<Curves[2].Points.Count;g++)
				{
					state2[g] = new PointF((float)Curves[2].Points[g].X, (float)Curves[2].Points[g].Y);
				}

				// insert at index undoindex
				UndoRedo.Insert(undoindex, new PointF[][] { state, state2 });

				do
				{
					if(UndoRedo.Count-1 > undoindex)
					{
						UndoRedo.RemoveRange(undoindex+1, UndoRedo.Count-undoindex-1);
					}
				} while(UndoRedo.Count-1 > undoindex);
			}
			else
			{
				undoindex=20;
				// remove the top undo
				UndoRedo.RemoveAt(0);
				// add tail


				PointF[] state = new PointF[Curves[0].Points.Count];
				// add current data points
				int j;
				for(j=0; j<Curves[0].Points.Count;j++)
				{
					state[j] = new PointF((float)Curves[0].Points[j].X, (float)Curves[0].Points[j].Y);
				}
				PointF[] state2 = new PointF[Curves[2].Points.Count];
				// add current data points
				for(int g=0; g<Curves[2].Points.Count;g++)
				{
					state2[g] = new PointF((float)Curves[2].Points[g].X, (float)Curves[2].Points[g].Y);
				}

				// insert at index undoindex
				UndoRedo.Insert(undoindex, new PointF[][] { state, state2 });

			}
		}


		/// <summary>
		/// Undo and Redo restore both curves and their drag points. Where a curve's point count
		/// differs, points are removed starting at index 1, so the first point is kept, or
		/// placeholders are appended. Every
		/// point is then moved to the stored coordinates, which also re-applies the end-point
		/// pinning. At index 0 the call re-applies the oldest state.
		/// </summary>
		private void Undo()
		{
			if(undoindex > 0)
			{
				undoindex--;
			}
			RestoreState();
		}
		/// <summary>
		/// Handles curve 1 on the first pass (c = 0) and curve 2 on the second (c = 2); c / 2 picks
		/// the matching half of the stored pair.
		/// </summary>
		private void RestoreState()
		{
			// Curve 1 is Curves[0] with dragpoints, curve 2 is Curves[2] with dragpoints2.
			for(int c=0; c<3; c+=2)
			{
				PointF[] state = ((PointF[][])UndoRedo[undoindex])[c/2];
				ArrayList drags = c==0 ? dragpoints : dragpoints2;

				if(state.Length < Curves[c].Points.Count)
				{
					int diff = Curves[c].Points.Count - state.Length;
					Curves[c].Points.RemoveRange(1, diff);
					drags.RemoveRange(1, diff);
				}
				if(state.Length > Curves[c].Points.Count)
				{
					while(state.Length > Curves[c].Points.Count)
					{
						// The added point is a placeholder at (0,0), and the loop below gives it
						// its stored coordinates.
						Curves[c].Points.Add(new DataPoint(0,0));
						DragPoint dp1 = new DragPoint(this, new Size(10,10));
						if(c==2) dp1.BackColor = new SolidBrush(Color.GreenYellow);
						dp1.MouseDown +=new MouseEventHandler(dp_MouseDown);
						dp1.MouseUp +=new MouseEventHandler(dp_MouseUp);
						drags.Add(dp1);
					}
				}

				for(int j=0; j<Curves[c].Points.Count;j++)
				{
					this.MoveDataPoint(Curves[c].Points[j], state[j].X, state[j].Y);
				}
			}
			this.OnCurve1Changed();
			this.OnCurve2Changed();
			this.Invalidate();
		}
		private void Redo()
		{
			if(undoindex < UndoRedo.Count-1)
			{
				undoindex++;
			}
			RestoreState();
		}
		#endregion

		#region helper functions
		/// <summary>
		/// Distance is measured in value units rather than pixels, over curve 1's drawn points and
		/// then curve 2's. The strict comparison keeps the earlier point on a tie, and the result
		/// is null if both curves are empty.
		/// </summary>
		private DataPoint GetClosestPointInActualCurve(Point p)
		{
			DataPoint mp = PixelPositionToValue(new PointF((float)p.X, (float)p.Y));

			double len=0, lastlen=100000000000;
			DataPoint last=null;
			for(int a=0; a<Curves[1].Points.Count;a++)
			{
				len = Math.Sqrt(Math.Pow(mp.X-Curves[1].Points[a].X, 2) + (Math.Pow(mp.Y-Curves[1].Points[a].Y, 2)));
				if(len < lastlen)
				{
					lastlen=len;
					last=Curves[1].Points[a];
				}
			}
			for(int a=0; a<Curves[3].Points.Count;a++)
			{
				len = Math.Sqrt(Math.Pow(mp.X-Curves[3].Points[a].X, 2) + (Math.Pow(mp.Y-Curves[3].Points[a].Y, 2)));
				if(len < lastlen)
				{
					lastlen=len;
					last=Curves[3].Points[a];
				}
			}

			return last;
		}

		/// <summary>
		/// Same nearest-point search as GetClosestPointInActualCurve, but over the two control
		/// curves, Curves[0] and Curves[2].
		/// </summary>
		private DataPoint GetClosest(Point p)
		{
			DataPoint mp = PixelPositionToValue(new PointF((float)p.X, (float)p.Y));

			double len=0, lastlen=100000000000;
			DataPoint last=null;
			for(int a=0; a<Curves[0].Points.Count;a++)
			{
				len = Math.Sqrt(Math.Pow(mp.X-Curves[0].Points[a].X, 2) + (Math.Pow(mp.Y-Curves[0].Points[a].Y, 2)));
				if(len < lastlen)
				{
					lastlen=len;
					last=Curves[0].Points[a];
				}
			}
			for(int a=0; a<Curves[2].Points.Count;a++)
			{
				len = Math.Sqrt(Math.Pow(mp.X-Curves[2].Points[a].X, 2) + (Math.Pow(mp.Y-Curves[2].Points[a].Y, 2)));
				if(len < lastlen)
				{
					lastlen=len;
					last=Curves[2].Points[a];
				}
			}

			return last;
		}

		private double GetDistance(DataPoint dp1, DataPoint dp2)
		{
			double res = Math.Sqrt(Math.Pow(dp1.X-dp2.X, 2) + (Math.Pow(dp1.Y-dp2.Y, 2)));
			return res;
		}
		#endregion


		#region events

		public event System.EventHandler Curve1Changed;
		/// <summary>
		/// Rebuilds Curves[1] from curve 1's control points, passing 65 to SoftCurve when soft knee
		/// is on and 1 when it is off, with the same 0 and 33 after it. A NaN first y in the result
		/// is replaced by the first control point's y before the points are added. Then it raises
		/// Curve1Changed.
		/// </summary>
		protected virtual void OnCurve1Changed()
		{
			DataPoint[] dp;
			if(softknee == true)
			{

				Curves[1].Points.Clear();
				dp=MathCurves.SoftCurve(this.BreakPoints1, 65, 0, 33);

				if(Double.IsNaN(dp[0].Y)) dp[0].Y=this.BreakPoints1[0].Y;

				Curves[1].Points.AddRange(dp);
			}
			else
			{
				Curves[1].Points.Clear();
				dp=MathCurves.SoftCurve(this.BreakPoints1, 1, 0, 33);

				if(Double.IsNaN(dp[0].Y)) dp[0].Y=this.BreakPoints1[0].Y;

				Curves[1].Points.AddRange(dp);
			}
			EventArgs e = new EventArgs();
			if (Curve1Changed != null)
			{
				// Invokes the delegates.
				Curve1Changed(this, e);
			}

		}

		public event System.EventHandler Curve2Changed;
		/// <summary>
		/// Same rebuild as OnCurve1Changed, from BreakPoints2 into Curves[3], then it raises
		/// Curve2Changed.
		/// </summary>
		protected virtual void OnCurve2Changed()
		{
			DataPoint[] dp;
			if(softknee == true)
			{

				Curves[3].Points.Clear();
				dp=MathCurves.SoftCurve(this.BreakPoints2, 65, 0, 33);

				if(Double.IsNaN(dp[0].Y)) dp[0].Y=this.BreakPoints2[0].Y;

				Curves[3].Points.AddRange(dp);
			}
			else
			{

				Curves[3].Points.Clear();
				dp=MathCurves.SoftCurve(this.BreakPoints2, 1, 0, 33);

				if(Double.IsNaN(dp[0].Y)) dp[0].Y=this.BreakPoints2[0].Y;

				Curves[3].Points.AddRange(dp);
			}
			EventArgs e = new EventArgs();
			if (Curve2Changed != null)
			{
				// Invokes the delegates.
				Curve2Changed(this, e);
			}

		}

		/// <summary>
		/// Ctrl+Z is Undo and Ctrl+Y is Redo. Both act on both curves.
		/// </summary>
		private void CompressorCurveEditor_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyData must equal the combination exactly, so additional modifiers such as Shift
			// stop the shortcut from matching.
			if(e.KeyData == (Keys.Z | Keys.Control))
			{
				this.Undo();
			}

			if(e.KeyData == (Keys.Y | Keys.Control))
			{
				this.Redo();
			}
		}
		#endregion


	}


}
