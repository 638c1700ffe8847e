/*
 * A graph control for editing a curve of breakpoints, plus a second curve drawn for comparison.
 * Curves[0] holds the breakpoints, and each one has a DragPoint handle at the same index in
 * dragpoints, so every add, remove or reload must change both lists together. A drag turns the
 * mouse pixel into a data value and applies the Lock or Push rules against the neighbouring
 * points. MoveDataPoint then limits the value and moves the handle. Each finished edit saves a
 * snapshot for undo, and Undo and Redo reload snapshots through MoveDataPoint. After an edit the
 * control raises CurveChanged and repaints.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeldeLin.Graphing;

#endregion

namespace WeldeLin.Compressor {
public class CompressorCurveEditor : Graph
	{
	#region Fields

	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Pixel position of the last left click (when not zoomable) or right click; Add Point and
	/// Remove Point read it.
	/// </summary>
	private Point clickpoint;
	private ContextMenu contextMenu1;
	private MenuItem menuItem1;
	private MenuItem menuItem2;
	private MenuItem menuItem3;
	private MenuItem menuItem4;
	private MenuItem menuItem5;
	private MenuItem menuItem6;
	private MenuItem menuItem7;
	/// <summary>
	/// Handle being dragged; it is non-null only between a handle's left MouseDown and its MouseUp.
	/// </summary>
	private DragPoint lastclickedpoint;
	/// <summary>
	/// One handle per Curves[0] point, matched by index; MoveDataPoint and UpdatePoints look
	/// handles up by the point's index.
	/// </summary>
	private ArrayList dragpoints = new ArrayList();
	/// <summary>
	/// Snapshots of Curves[0] as PointF arrays, oldest first; undoindex is the current one, and -1
	/// means none is saved yet.
	/// </summary>
	private	 ArrayList	UndoRedo = new ArrayList();
	private int undoindex = -1;
	/// <summary>
	/// Only the MaxGain setter also moves YMaximumValue, so this starting value leaves the axis as
	/// Graph sets it.
	/// </summary>
	private int maxgain=23;

	/// <summary>
	/// Rule applied to a dragged point against its neighbours: Lock holds it between them, Push
	/// drags passed neighbours along, None leaves only MoveDataPoint's limits.
	/// </summary>
	public enum Mode
	{
		Lock,
		Push,
		None
	}
	private Mode setxmode = Mode.None;
	private Mode setymode = Mode.None;
	#endregion

	public CompressorCurveEditor()
		{
		InitializeComponent();
		
		ZoomTool zt = new ZoomTool(this,new Point(35,20));
		ZoomTool = zt;

		this.Resize +=new EventHandler(CompressorCurveEditor_Resize);

		// Five breakpoints on the line y = x; their count matches the five handles added below.
		MyCurve curve = new MyCurve("control",new PointCollection(),MyCurve.PointType.Circle,Color.CornflowerBlue, DashStyle.Solid, 0,2);
		curve.Points.Add(new DataPoint(-90,-90));
		curve.Points.Add(new DataPoint(-72,-72));
		curve.Points.Add(new DataPoint(-45,-45));
		curve.Points.Add(new DataPoint(-20,-20));
		curve.Points.Add(new DataPoint(6,6));
		
		// 33 points from -90 in steps of 3 end at -90 + 32*3 = 6, the same span as the
		// breakpoints.
		MyCurve curve2 = new MyCurve("actual",new PointCollection(),MyCurve.PointType.Circle,Color.DimGray, DashStyle.Solid, 0,1);
		int x = -90;
		for(int i=0;i<33;i++)
			{
			curve2.Points.Add(new DataPoint(x,x));
			x += 3;
			}
		// No position is given to the handles here; UpdatePoints sets them when the control is
		// resized.
		dragpoints.Add(new DragPoint(this,new Size(10,10)));
		dragpoints.Add(new DragPoint(this,new Size(10,10)));
		dragpoints.Add(new DragPoint(this,new Size(10,10)));
		dragpoints.Add(new DragPoint(this,new Size(10,10)));
		dragpoints.Add(new DragPoint(this,new Size(10,10)));

		foreach(DragPoint dp in dragpoints)
			{
			dp.MouseDown+=new MouseEventHandler(dp_MouseDown);
			dp.MouseUp +=new MouseEventHandler(dp_MouseUp);
			}

		Curves.Add(curve);
		Curves.Add(curve2);

		// Saves the starting curve as undo index 0.
		AddState();
		}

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
		this.contextMenu1 = new System.Windows.Forms.ContextMenu();
		this.menuItem1 = new System.Windows.Forms.MenuItem();
		this.menuItem4 = new System.Windows.Forms.MenuItem();
		this.menuItem2 = new System.Windows.Forms.MenuItem();
		this.menuItem3 = new System.Windows.Forms.MenuItem();
		this.menuItem5 = new System.Windows.Forms.MenuItem();
		this.menuItem6 = new System.Windows.Forms.MenuItem();
		this.menuItem7 = new System.Windows.Forms.MenuItem();
		// 
		// contextMenu1
		// 
		this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.menuItem1,
                                                                                     this.menuItem4,
                                                                                     this.menuItem2,
                                                                                     this.menuItem3,
                                                                                     this.menuItem5,
                                                                                     this.menuItem6,
                                                                                     this.menuItem7});
		// 
		// menuItem1
		// 
		this.menuItem1.Index = 0;
		this.menuItem1.Text = "Undo";
		this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
		// 
		// menuItem4
		// 
		this.menuItem4.Index = 1;
		this.menuItem4.Text = "Redo";
		this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
		// 
		// menuItem2
		// 
		this.menuItem2.Index = 2;
		this.menuItem2.Text = "-";
		// 
		// menuItem3
		// 
		this.menuItem3.Index = 3;
		this.menuItem3.Text = "Set To Flat";
		this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
		// 
		// menuItem5
		// 
		this.menuItem5.Index = 4;
		this.menuItem5.Text = "-";
		// 
		// menuItem6
		// 
		this.menuItem6.Index = 5;
		this.menuItem6.Text = "Add Point";
		this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
		// 
		// menuItem7
		// 
		this.menuItem7.Index = 6;
		this.menuItem7.Text = "Remove Point";
		this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
		// 
		// CompressorCurveEditor
		// 
			this.Name = "CompressorCurveEditor";
			this.Size = new System.Drawing.Size(240, 232);
			this.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
			this.ForeColor = System.Drawing.Color.SlateGray;
			this.XGridColor = System.Drawing.Color.Silver;
			this.YGridColor = System.Drawing.Color.Silver;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CompressorCurveEditor_KeyDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CompressorCurveEditor_MouseMove);

		}
	#endregion


	#region overrides
	/// <summary>
	/// Paints a handle only when its region overlaps the plot area, so handles for values scrolled
	/// out by zoom stay hidden.
	/// </summary>
	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint (e);

		foreach(DragPoint d in dragpoints)
			if(d.NodeRegion.IsVisible(drawspace))
				d.Paint(e);
	}

	/// <summary>
	/// Maps each data point to a pixel on the current linear or log axes, then draws the line, the
	/// fill (for "actual") and the point markers.
	/// </summary>
	protected override void DrawCurve(MyCurve curve, Graphics g)
	{
		PointF[] points = new PointF[curve.Points.Count];
	
		double xp,v1,v2=0.0;
		double yp,v3,v4=0.0;
		for(int i=0;i<curve.Points.Count;i++)
			{
			if(xcurrentscale == WeldeLin.Graphing.scale.Linear)
				{
				xp = curve.Points[i].X;
				// Linear example: with an axis from -90 to 6, x = -42 gives (48/96) = 0.5, so half
				// the plot width from its left edge.
				v1 =( xp - xminvalue )/(xmaxvalue - xminvalue);
				v2 = drawspace.Width *	v1;
				v2 = drawspace.X + v2;
				}
			if(xcurrentscale == WeldeLin.Graphing.scale.Log)
				{
				xp = curve.Points[i].X;
				// Log10(0) is negative infinity, so a zero value is moved to a tiny positive
				// number first.
				if(xp == 0.0) xp = .000001;
				double low = GetClosestLogLow(xminvalue);
				double high = GetClosestLogHigh(xmaxvalue);	
				int decades = (int)(System.Math.Log10(high/low));
				double f1 = System.Math.Log10(xminvalue) % 1.0;
				double f2 = 1-f1;
				double l1 = System.Math.Log10(xmaxvalue) % 1.0;
				if(l1 == 0) l1=1;
				double factor = (f2+l1+decades-2.0)/decades;
				double multw = drawspace.Width/factor*(1-factor);
				int tw = (int)multw+drawspace.Width;
				// Pixels per decade; the point is placed by how many decades it lies above the
				// axis minimum.
				int pixeldecade = tw /decades;
				v2 = drawspace.X + (System.Math.Log10(xp)-System.Math.Log10(xminvalue))*pixeldecade;
				}
			if(ycurrentscale == WeldeLin.Graphing.scale.Linear)
				{
				yp = curve.Points[i].Y;
				v3 =( yp - yminvalue )/(ymaxvalue - yminvalue);
				v4 = drawspace.Height *	v3;
				// Screen y grows downward, so the fraction is measured up from the plot's bottom
				// edge.
				v4 = drawspace.Y + drawspace.Height - v4;
				}
			if(ycurrentscale == WeldeLin.Graphing.scale.Log)
				{
				yp = curve.Points[i].Y;	
				if(yp == 0.0) yp = .000001;
				double low = GetClosestLogLow(yminvalue);
				double high = GetClosestLogHigh(ymaxvalue);	
				int decades = (int)(System.Math.Log10(high/low));
				double f1 = System.Math.Log10(yminvalue) % 1.0;
				double f2 = 1-f1;
				double r1 = System.Math.Log10(ymaxvalue) % 1.0;
				if(r1 == 0) r1=1;
				double factor = (f2+r1+decades-2.0)/decades;
				double multw = drawspace.Height/factor*(1-factor);
				int tw = (int)multw+drawspace.Height;
				int pixeldecade = tw /decades;
				v4 = drawspace.Y + drawspace.Height - (System.Math.Log10(yp)-System.Math.Log10(yminvalue))*pixeldecade;
				}	
			points[i] = new PointF((float)v2,(float)v4);
			}
		Pen p = new Pen(new SolidBrush(curve.CurveColor),curve.Width);
		if(curve.Tension > 0)
			g.DrawCurve(p, points,curve.Tension);
		else
			{
			// A NaN first Y is replaced by a fixed pixel value before DrawLines is called.
			if(double.IsNaN(points[0].Y)) 
				points[0].Y=258;
			g.DrawLines(p, points);
			}
		
		// The "actual" curve is filled down to the bottom of the plot with a translucent gradient.
		if(curve.Name == "actual")
			{
			GraphicsPath path = new GraphicsPath();
			path.AddLines(points);
			// From the last point the path goes to the bottom-right corner, then the bottom-left;
			// CloseFigure joins back to the first point.
			path.AddLine(points[points.Length-1],(PointF)new Point(drawspace.Right,drawspace.Bottom));
			path.AddLine(new Point(drawspace.Right,drawspace.Bottom),new Point(drawspace.Left,drawspace.Bottom));
			path.CloseFigure();
			LinearGradientBrush b = new LinearGradientBrush(drawspace,Color.FromArgb(100,Color.White),Color.FromArgb(175,Color.CornflowerBlue),45f);
			g.FillPath(b,path);
			}

		switch(curve.PointStyle)
			{
			case MyCurve.PointType.Circle:
				foreach(PointF point in points)
					g.DrawEllipse(p,point.X-2,point.Y-2,4,4);
				break;
			case MyCurve.PointType.Cross:
				foreach (PointF point in points)
					{
					g.DrawLine(p,point.X,point.Y+2,point.X,point.Y-2);
					g.DrawLine(p,point.X-2,point.Y,point.X+2,point.Y);
					}
				break;
			case MyCurve.PointType.Diamond:
				foreach (PointF point in points)
					{
					g.DrawLine(p,point.X-2,point.Y,point.X,point.Y+2);
					g.DrawLine(p,point.X,point.Y+2,point.X+2,point.Y);
					g.DrawLine(p,point.X+2,point.Y,point.X,point.Y-2);
					g.DrawLine(p,point.X,point.Y-2,point.X-2,point.Y);					
					}
				break;
			}
		}

	/// <summary>
	/// Runs a drag only while a handle is held and zoom is off; each move re-applies the Lock/Push
	/// rules, moves the point and raises CurveChanged.
	/// </summary>
	private void CompressorCurveEditor_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		if(!Zoomable)
			{
			// The mouse is clamped to the padded plot area before it is turned into a data value.
			Rectangle r = new Rectangle(lpad,tpad,this.Size.Width-lpad-rpad,this.Size.Height-tpad-bpad);
			if(lastclickedpoint != null)
				{
				float x = e.X;
				float y = e.Y;
			
				if(e.X < r.Left)  x=r.Left;
				if(e.X > r.Right) x=r.Right;
				if(e.Y < r.Top) y=r.Top;
				if(e.Y > r.Bottom) y=r.Bottom;
										
				int index = dragpoints.IndexOf(lastclickedpoint);
				DataPoint dp = PixelPositionToValue(new PointF(x,y));
				
				// X Lock keeps a middle point between its neighbours' x values; the end points
				// need nothing, since MoveDataPoint pins their x.
				if(setxmode == Mode.Lock)
					if(index != 0 && index != Curves[0].Points.Count-1)
						{
						if(dp.X > Curves[0].Points[index+1].X)
							dp.X = Curves[0].Points[index+1].X;
						if(dp.X < Curves[0].Points[index-1].X)
							dp.X = Curves[0].Points[index-1].X;
						}
				// Y Lock keeps the curve rising: a middle point stays between its neighbours, the
				// first can't pass the second, and the last can't fall below the one before it.
				if(setymode == Mode.Lock)
					{
					if(index != 0 && index != Curves[0].Points.Count-1)
						{
						if(dp.Y > Curves[0].Points[index+1].Y)
							dp.Y = Curves[0].Points[index+1].Y;
						if(dp.Y < Curves[0].Points[index-1].Y)
							dp.Y = Curves[0].Points[index-1].Y;
						}
					else if(index == 0)
						{
						if(dp.Y>Curves[0].Points[index+1].Y)
							dp.Y=Curves[0].Points[index+1].Y;
						}
					else
						if(dp.Y < Curves[0].Points[index-1].Y)
							dp.Y = Curves[0].Points[index-1].Y;
					}
				// X Push: for points 0-4 at x -90,-72,-45,-20,6, dragging point 1 to -30 moves
				// point 2 to x -30 and leaves point 3. The backward loop stops at index 1, because
				// MoveDataPoint pins point 0's x.
				if(setxmode == Mode.Push)
					{
					if(index != 0 && index != Curves[0].Points.Count-1)
						{
						if(dp.X > Curves[0].Points[index+1].X)
							{
							for(int i = index+1; i < Curves[0].Points.Count; i++)
								{
								if(dp.X > Curves[0].Points[i].X)
									{
									MoveDataPoint(Curves[0].Points[i],dp.X,Curves[0].Points[i].Y);
									}
								}
							}
						if(dp.X < Curves[0].Points[index-1].X)
							{
							for(int i = index-1; i > 0; i--)
								{
								if(dp.X < Curves[0].Points[i].X)
									{
									MoveDataPoint(Curves[0].Points[i],dp.X,Curves[0].Points[i].Y);
									}
								}
							}
						}

					}
				// Y Push moves every later point below the new y up to it and every earlier point
				// above it down to it, end points included.
				if(setymode == Mode.Push)
					{
					if(index != (Curves[0].Points.Count-1) && dp.Y > Curves[0].Points[index+1].Y)
						{
						for(int i = index+1; i < Curves[0].Points.Count; i++)
							{
							if(dp.Y > Curves[0].Points[i].Y)
								{
								MoveDataPoint(Curves[0].Points[i],Curves[0].Points[i].X,dp.Y);
								}
							}
						}
					if(index != 0 && dp.Y < Curves[0].Points[index-1].Y)
						{
						for(int i = index-1; i >= 0; i--)
							{
							if(dp.Y < Curves[0].Points[i].Y)
								{
								MoveDataPoint(Curves[0].Points[i],Curves[0].Points[i].X,dp.Y);
								}
							}
						}
					}
				// The dragged point is moved last, after its neighbours have made room.
				MoveDataPoint(Curves[0].Points[index],dp.X,dp.Y);
				OnCurveChanged();
				this.Invalidate();
				}
			}
		}
	#endregion

	#region Events
	/// <summary>
	/// Left click records where a click or drag starts; right click either turns zoom off or, when
	/// zoom is already off, opens the menu if the click falls in the plot.
	/// </summary>
	protected override void Graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if(e.Button == MouseButtons.Left)
			{
			clicked=true;
			hitpoint = new 	Point(e.X,e.Y);
			selectrect = new Rectangle(hitpoint,new Size(0,0));
			if(!Zoomable)
				clickpoint = new Point(e.X,e.Y);
			}
		//Right click activates Context Menu
		if(e.Button == MouseButtons.Right)
			{
			if(Zoomable)
				Zoomable = false;
			else
				{
				clickpoint = new Point(e.X,e.Y);
				if(drawspace.Contains(clickpoint))
					contextMenu1.Show(this,clickpoint);
				}
			}
		}

	private void dp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		// A handle dropped from dragpoints still hears the mouse; it no longer stands for a point.
		if(e.Button == System.Windows.Forms.MouseButtons.Left && dragpoints.Contains(sender))
			{
			lastclickedpoint = (DragPoint)sender;
			}
		}

	/// <summary>
	/// A whole drag, however many moves it has, becomes one undo state, saved when the mouse is
	/// released.
	/// </summary>
	private void dp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		if(lastclickedpoint != null) 
			AddState();
		lastclickedpoint = null;
		}

	#endregion


	/// <summary>
	/// Clamps x to -90..6 and y to at least -90 and at most x + MaxGain. It pins the first point to
	/// x -90 and the last to x 6, then puts the point's handle on the new value.
	/// </summary>
	private void MoveDataPoint(DataPoint dp1, double xValue, double yValue)
	{	
		//Range checking
		if(xValue < -90)
			xValue = -90;
		if(xValue > 6)
			xValue = 6;
		if(yValue < -90)
			yValue = -90;
		//yvalue cannot grow if it is equal to xvalue+maxgain
		int index = Curves[0].Points.IndexOf(dp1);
		// Example with MaxGain 23: a middle point asked for (-40, 0) exceeds -40+23 = -17, so it
		// becomes (-40, -17); asked for (-40, -30) it is kept.
		if(yValue <= xValue + MaxGain)
			{
			if(index == 0)
				{
				if(yValue > -90 + MaxGain)
					yValue = -90+MaxGain;
				dp1.X = -90;
				dp1.Y = yValue;
				}	
			else if (index == Curves[0].Points.Count - 1)
				{
				if(yValue > 6 + MaxGain)
					yValue = 6 + MaxGain;
				dp1.X = 6;
				dp1.Y = yValue;
				}
			else
				{
				dp1.X=xValue;
				dp1.Y=yValue;
				}
			}
		else
			{
			//unit cannot grow anymore
			if(index == 0)
				{
				dp1.X = -90;
				dp1.Y = -90+MaxGain;
				}
			else if (index == Curves[0].Points.Count - 1)
				{
				if(yValue > 6 + MaxGain)
					yValue = 6 + MaxGain;
				dp1.X=6;
				dp1.Y=yValue;
				}
			else
				{
				dp1.X=xValue;
				dp1.Y=xValue + MaxGain;
				}
			}
		// A point not found in Curves[0] gives index -1, and the handle lookup throws; the empty
		// catch swallows that, and the point is still updated.
		try
			{
			((DragPoint)dragpoints[index]).Center = (PointF)ValueToPixelPosition(dp1);
			}
		catch {}
	}

	#region Properties
	/// <summary>
	/// The getter copies the breakpoint list into an array. The setter puts the given DataPoint
	/// objects into the curve itself, then clamps them, raises CurveChanged, and leaves the undo
	/// history as it is.
	/// </summary>
	public DataPoint[] BreakPoints
		{
		get
			{
			return Curves[0].Points.ToArray();
			}
		set
			{
			dragpoints.Clear();
			Curves[0].Points.Clear();
			for(int i=0;i<value.Length;i++)
				{
				DragPoint dp = new DragPoint(this,new Size(10,10));
				dp.MouseDown+=new MouseEventHandler(dp_MouseDown);
				dp.MouseUp +=new MouseEventHandler(dp_MouseUp);
				dragpoints.Add(dp);
				Curves[0].Points.Add(value[i]);
				}
			
			// Clamping waits until every handle exists, because MoveDataPoint indexes dragpoints
			// by the point's position.
			for(int i=0;i<value.Length;i++)
					MoveDataPoint(value[i],value[i].X,value[i].Y);
			OnCurveChanged();
		}
		}

	/// <summary>
	/// Setting the gain also sets the Y axis top to 6 + gain, the highest value MoveDataPoint
	/// allows for the last point.
	/// </summary>
	public int MaxGain
		{
		get
			{
			return 	maxgain;
			}
		set
			{
			maxgain = value;
			YMaximumValue = 6+maxgain;
			}
		}

	/// <summary>
	/// Each axis-range setter here and below re-places the handles, because the value-to-pixel
	/// mapping has changed.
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
	/// The mode setters also re-place the handles and repaint, though the mode itself only affects
	/// later drags.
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
	#endregion

	private void CompressorCurveEditor_Resize(object sender, System.EventArgs e)
	{
		UpdatePoints();
	}

	/// <summary>
	/// Moves each handle onto the pixel of the breakpoint at its index; this assumes both lists are
	/// the same length.
	/// </summary>
	private void UpdatePoints()
		{
		foreach(DragPoint d in dragpoints)
			{
			int index = dragpoints.IndexOf(d);
			d.Center = (PointF)ValueToPixelPosition((DataPoint)Curves[0].Points[index]);
			this.Invalidate();
			}
		}

	#region menu event handlers
	private void menuItem1_Click(object sender, System.EventArgs e)
		{
		Undo();
		}

	private void menuItem4_Click(object sender, System.EventArgs e)
		{
		Redo();	
		}

	/// <summary>
	/// Set To Flat puts every breakpoint on y = x and saves it as one undo state.
	/// </summary>
	private void menuItem3_Click(object sender, System.EventArgs e)
		{
		foreach(DataPoint dp in Curves[0].Points)
			MoveDataPoint(dp,dp.X,dp.X);
		AddState();
		OnCurveChanged();
		this.Invalidate();
		}
	/// <summary>
	/// Inserts a breakpoint where its x falls strictly between two neighbours, placing it and a new
	/// handle at the same index. A click exactly on an existing x, or outside the ends, adds
	/// nothing.
	/// </summary>
	private void menuItem6_Click(object sender, System.EventArgs e)
		{
		if(!clickpoint.IsEmpty)
			{
			DataPoint dp = PixelPositionToValue((PointF)clickpoint);
			for(int i = 0; i < Curves[0].Points.Count - 1; i++)
				{
				if(dp.X > Curves[0].Points[i].X & dp.X < Curves[0].Points[i+1].X)
					{
					// Example: between (-45,-45) and (-20,-20), a click at y -50 is below -45, so
					// y becomes -45 + 25/2 = -32.5.
					if(dp.Y < Curves[0].Points[i].Y)
						dp.Y = Curves[0].Points[i].Y + (Curves[0].Points[i+1].Y-Curves[0].Points[i].Y)/2;

					Curves[0].Points.Insert(i+1,dp);
					DragPoint newdp = new DragPoint(this,new Size(10,10));
					newdp.MouseDown+=new MouseEventHandler(dp_MouseDown);
					newdp.MouseUp +=new MouseEventHandler(dp_MouseUp);
					dragpoints.Insert(i+1,newdp);
					MoveDataPoint(dp,dp.X,dp.Y);
					this.Invalidate();
					AddState();
					OnCurveChanged();
					return;
					}
				}
			}
		}

	/// <summary>
	/// Removes the breakpoint nearest the right-click, only while more than three exist and never
	/// an end point, so at least three always remain.
	/// </summary>
	private void menuItem7_Click(object sender, System.EventArgs e)
		{
		if(Curves[0].Points.Count > 3 && !clickpoint.IsEmpty)
			{	
			// Nearness is measured in data units, not pixels.
			DataPoint dpp = GetClosest(clickpoint);
			int index = Curves[0].Points.IndexOf(dpp);
			if(index != 0 && index != Curves[0].Points.Count - 1)
				{
				Curves[0].Points.RemoveAt(index);
				dragpoints.RemoveAt(index);
				this.Invalidate();
				AddState();
				OnCurveChanged();
				}
			}
		}

	#endregion

	#region Undo Support
	/// <summary>
	/// Saves a copy of the control curve after each finished edit. Saving at undoindex drops any
	/// redo states above it. When the new state would go past index 20, the oldest is dropped and
	/// the index stays at 20, so about 21 states are kept.
	/// </summary>
	private void AddState()
		{
		undoindex++;
		if(undoindex <= 20)
			{
			PointF[] p = new PointF[Curves[0].Points.Count];
			for(int i=0; i < Curves[0].Points.Count;i++)
				p[i] = new PointF((float)Curves[0].Points[i].X,(float)Curves[0].Points[i].Y);
			UndoRedo.Insert(undoindex,p);

			//Remove any extra points
			if(UndoRedo.Count-1 > undoindex)
				UndoRedo.RemoveRange(undoindex+1,UndoRedo.Count-undoindex-1);
			}
		else
			{
			undoindex = 20;
			UndoRedo.RemoveAt(0);
			PointF[] p = new PointF[Curves[0].Points.Count];
			for(int i=0; i < Curves[0].Points.Count;i++)
				p[i] = new PointF((float)Curves[0].Points[i].X,(float)Curves[0].Points[i].Y);
			UndoRedo.Insert(undoindex,p);
			}
		}

	private void Undo()
		{
		// Index 0 is the state saved by the constructor, or the curve SetCurvesWithPoints loaded.
		// Undo never goes below it and reloads that state instead.
		if(undoindex > 0)
			undoindex--;
		PointF[] points = (PointF[])UndoRedo[undoindex];
		// If the counts differ, points are removed after index 0 or (0,0) points are added at the
		// end. Each point is then overwritten from the snapshot, so which slots were removed
		// doesn't matter.
		if(points.Length < Curves[0].Points.Count)
			{
			int count = Curves[0].Points.Count - points.Length ;
			Curves[0].Points.RemoveRange(1,count);
			dragpoints.RemoveRange(1,count);
			}
		if(points.Length > Curves[0].Points.Count)
			{
			while(points.Length > Curves[0].Points.Count)
				{
				Curves[0].Points.Add(new DataPoint(0,0));
				DragPoint newdp = new DragPoint(this,new Size(10,10));
				newdp.MouseDown+=new MouseEventHandler(dp_MouseDown);
				newdp.MouseUp +=new MouseEventHandler(dp_MouseUp);
				dragpoints.Add(newdp);
				}
			}
		for(int i=0; i < Curves[0].Points.Count; i++)
			{
			MoveDataPoint(Curves[0].Points[i],points[i].X,points[i].Y);
			}
		OnCurveChanged();
		this.Invalidate();
		}

	/// <summary>
	/// Steps forward when a later state exists; otherwise it reloads the current one. It resizes
	/// and reloads the same way Undo does.
	/// </summary>
	private void Redo()
		{
		if(undoindex < UndoRedo.Count-1)
			undoindex++;
		
		PointF[] points = (PointF[])UndoRedo[undoindex];
		if(points.Length < Curves[0].Points.Count)
			{
			int count = Curves[0].Points.Count - points.Length ;
			Curves[0].Points.RemoveRange(1,count);
			dragpoints.RemoveRange(1,count);
			}
		if(points.Length > Curves[0].Points.Count)
			{
			while(points.Length > Curves[0].Points.Count)
				{
				Curves[0].Points.Add(new DataPoint(0,0));
				DragPoint newdp = new DragPoint(this,new Size(10,10));
				newdp.MouseDown+=new MouseEventHandler(dp_MouseDown);
				newdp.MouseUp +=new MouseEventHandler(dp_MouseUp);
				dragpoints.Add(newdp);
				}
			}
		for(int i=0; i < Curves[0].Points.Count; i++)
			{
			MoveDataPoint(Curves[0].Points[i],points[i].X,points[i].Y);
			}
		OnCurveChanged();
		this.Invalidate();
		}
	#endregion

	#region helpers
	/// <summary>
	/// Returns the breakpoint with the least Euclidean distance in data units, or null when the
	/// curve is empty.
	/// </summary>
	private DataPoint GetClosest(Point p)
		{
		DataPoint dp1 = PixelPositionToValue(new PointF(p.X,p.Y));
		double distance = 0;
		double	 leastdistance = 100000000000;
		DataPoint	closest=null;
		for(int i=0;i<Curves[0].Points.Count;i++)	
			{
			distance = System.Math.Sqrt(System.Math.Pow((dp1.X - Curves[0].Points[i].X),2) + System.Math.Pow((dp1.Y - Curves[0].Points[i].Y),2));
			if(distance < leastdistance)
				{
				leastdistance = distance;
				closest = Curves[0].Points[i];
				}
			}
		return closest;
		}

	/// <summary>
	/// Euclidean distance between two points in data units.
	/// </summary>
	private double GetDistance(DataPoint dp1, DataPoint dp2)
		{
		double dist = Math.Sqrt(Math.Pow(dp1.X-dp2.X,2) + Math.Pow(dp1.Y-dp2.Y,2));
		return dist;
		}
#endregion

	#region event

public event System.EventHandler CurveChanged;
/// <summary>
/// Raises CurveChanged only when something has subscribed.
/// </summary>
protected virtual void OnCurveChanged()
{
	EventArgs e = new EventArgs();

	if (CurveChanged != null)
		CurveChanged(this, e);
}
#endregion

/// <summary>
/// Curves[1] is the measured "actual" response and is replaced as given. The breakpoints go through
/// MoveDataPoint, so the gain limits still apply. This path raises no CurveChanged. Breakpoints
/// other than those shown (the panel's curve as the editor opens) start the undo history afresh,
/// so Undo gives back that curve and none from before it.
/// </summary>
public virtual void SetCurvesWithPoints(DataPoint[] breakPoints, DataPoint[] dspPoints)
{
	Curves[1].Points.Clear();
	Curves[1].Points.AddRange(dspPoints);
	
	// The check runs before Curves[0] is overwritten and compares the raw values, so input that
	// differs only by being clamped still counts as a new curve.
	bool newCurve = breakPoints.Length != Curves[0].Points.Count;
	for (int i = 0; i < breakPoints.Length && !newCurve; i++)
		newCurve = breakPoints[i].X != Curves[0].Points[i].X || breakPoints[i].Y != Curves[0].Points[i].Y;
	int newBreakLength = breakPoints.Length;
	UpdateBreakDragPointsLength(newBreakLength);
	for (int i = 0; i < newBreakLength; i++)
	{
		DataPoint originalBreakPoint = breakPoints[i];
		// The curve's own DataPoint objects are moved, unlike the BreakPoints setter, which adds
		// the caller's objects.
		MoveDataPoint(Curves[0].Points[i], originalBreakPoint.X, originalBreakPoint.Y);
	}
	if (newCurve)
	{
		UndoRedo.Clear();
		undoindex = -1;
		AddState();
	}
	
	Invalidate();
}

/// <summary>
/// Keeps the current points and handles when the count matches. Otherwise it rebuilds both lists
/// with (0,0) points and fresh handles, which the caller then sets through MoveDataPoint.
/// </summary>
private void UpdateBreakDragPointsLength(int newBreakPointLength)
{
	if (newBreakPointLength == Curves[0].Points.Count)
		return;
	
	dragpoints.Clear();
	Curves[0].Points.Clear();
	
	for (int i = 0; i < newBreakPointLength; i++)
	{
		Curves[0].Points.Add(new DataPoint(0.0, 0.0));
		DragPoint newdp = new DragPoint(this,new Size(10,10));
		newdp.MouseDown +=new MouseEventHandler(dp_MouseDown);
		newdp.MouseUp +=new MouseEventHandler(dp_MouseUp);
		dragpoints.Add(newdp);
	}
}

/// <summary>
/// KeyData must equal the combination exactly, so Ctrl+Shift+Z does nothing here.
/// </summary>
private void CompressorCurveEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
	if(e.KeyData == (Keys.Z | Keys.Control))
		Undo();
	if(e.KeyData == (Keys.Y | Keys.Control))
		Redo();
}

	}//end class
}//end namespace
