/*
 * Draws a circular point on a WinForms control and, for the "pointWE" variant, two smaller side
 * handles whose distance from the centre the user can change by dragging. Each constructor
 * subscribes the instance's handlers to the container's MouseDown, MouseMove and MouseUp events,
 * so the container feeds pointer input straight in. The handlers set the click and
 * lnode/rnode/cnode flags on press, change Spacing while a side handle is dragged, clear
 * everything on release, and repaint the whole container. drawpoints recomputes the handle
 * positions and hit regions from Location and Spacing, so the side-handle hit regions move only
 * when it runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for DragPoint.
	/// </summary>
	public class DragPoint : Node
	{
		#region Data Members
		/// <summary>
		/// Control whose mouse events are subscribed and which Invalidate repaints in full.
		/// </summary>
		private Control Parent;
		private string name;
		/// <summary>
		/// Pixel distance from the centre to the side handles; the drag code keeps it within 5 to
		/// 100, but this initial value and the Spacing setter are not clamped.
		/// </summary>
		private double spacing = 86.8;
		private Region lnoderegion;
		private Region rnoderegion;
		private PointF leftlocation;
		private PointF rightlocation;
		private Pen ptcolor = new Pen(Color.Blue);
		private SolidBrush fillcolor = new SolidBrush(Color.CornflowerBlue);
		private Pen subcolor = new Pen(Color.Blue);
		private SolidBrush subfillcolor = new SolidBrush(Color.LightSteelBlue);
		/// <summary>
		/// Which part is being dragged: MouseDownHandler sets at most one of these on press, and
		/// MouseUpHandler clears all three.
		/// </summary>
		public bool lnode=false;
		public bool rnode=false;
		public bool cnode=false;
		/// <summary>
		/// When false, dragging a side handle no longer changes Spacing.
		/// </summary>
		private bool lengthchange = true;
		/// <summary>
		/// Fill colour drawpoints uses for the main circle; Paint uses fillcolor instead.
		/// </summary>
		private Color startcolor = Color.CornflowerBlue;
		#endregion
		#region Constructors
		public DragPoint(Control container, PointF center, Size size)
		{
			Center = center;
			Size = size;
			Parent = container;
			container.MouseDown +=new MouseEventHandler(MouseDownHandler);
			container.MouseMove +=new MouseEventHandler(MouseMoveHandler);
			container.MouseUp +=new MouseEventHandler(MouseUpHandler);
		}
		public DragPoint(Control container, string name, PointF center, Size size)
		{
			Center=center;
			Size = size;
			Parent = container;
			this.name = name;
			container.MouseDown +=new MouseEventHandler(MouseDownHandler);
			container.MouseMove +=new MouseEventHandler(MouseMoveHandler);
			container.MouseUp +=new MouseEventHandler(MouseUpHandler);
		}
		public DragPoint(Control container, string name, Size size)
		{
			Size = size;
			Parent = container;
			this.name = name;
			container.MouseDown +=new MouseEventHandler(MouseDownHandler);
			container.MouseMove +=new MouseEventHandler(MouseMoveHandler);
			container.MouseUp +=new MouseEventHandler(MouseUpHandler);

			// leftlocation and rightlocation still hold their default (0,0) here, so these handle
			// regions sit at the origin until drawpoints recomputes them.
			if (name == "pointWE")
			{
				lnoderegion = new Region(new RectangleF(leftlocation.X, leftlocation.Y, Size.Width/2, Size.Height/2));
				rnoderegion = new Region(new RectangleF(rightlocation.X, rightlocation.Y, Size.Width/2, Size.Height/2));
			}
		}

		public DragPoint(Control container, Size size)
		{
			Size = size;
			Parent = container;
			container.MouseDown +=new MouseEventHandler(MouseDownHandler);
			container.MouseMove +=new MouseEventHandler(MouseMoveHandler);
			container.MouseUp +=new MouseEventHandler(MouseUpHandler);
		}
		#endregion
		#region Properties
		public double Spacing 
		{
			set
			{
				spacing = value;
			}
			get
			{
				return spacing;
			}
		}
		public Region Lnoderegion 
		{
			set
			{
				lnoderegion = value;
			}
			get
			{
				return lnoderegion;
			}
		}
		public Region Rnoderegion 
		{
			set
			{
				rnoderegion = value;
			}
			get
			{
				return rnoderegion;
			}
		}

		public PointF Leftlocation 
		{
			set
			{
				leftlocation = value;
			}
			get
			{
				return leftlocation;
			}
		}

		public PointF Rightlocation 
		{
			set
			{
				rightlocation = value;
			}
			get
			{
				return rightlocation;
			}
		}
		public string Name
		{
			set{name = value;}
			get{return name;}
		}
		public Pen Ptcolor 
		{
			set
			{
				ptcolor = value;
			}
		}
		public SolidBrush BackColor
		{
			set
			{
				fillcolor = value;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Fills and outlines the ellipse at Location with fillcolor and a dark blue pen,
		/// regardless of name or Spacing.
		/// </summary>
		public override void Paint (PaintEventArgs e)//draw the default points
		{
			e.Graphics.FillEllipse(fillcolor, Location.X, Location.Y, Size.Width, Size.Height);
			e.Graphics.DrawEllipse(Pens.DarkBlue, Location.X, Location.Y, Size.Width, Size.Height);
		}
		public Pen Subcolor
		{
			set
			{
				subcolor = value;
			}
		}
		public SolidBrush Subfillcolor
		{
			set
			{
				subfillcolor = value;
			}
		}
		public bool LengthChange
		{
			set
			{
				lengthchange = value;
			}
			get
			{
				return lengthchange;
			}
		}

		/// <summary>
		/// Chooses the drawing by name: "point" is a single circle, "pointWE" adds left and right
		/// handles joined by lines, "pointNS" adds handles above and below, and any other name
		/// draws nothing. Each call refreshes leftlocation and rightlocation, and for "pointWE" the
		/// hit regions, so the mouse handlers test against positions from the latest draw.
		/// </summary>
		public void drawpoints(Graphics g)//when running program, to draw the most updated points.
		{
			// The two Size.Width/2 terms cancel, so the left handle's X is Location.X - Spacing; Y
			// is the centre line minus a quarter height, centring a half-size handle. Example:
			// Location (100,50), Size 8x8, Spacing 86.8 gives left (13.2,52) and right (190.8,52),
			// each handle 4x4.
			leftlocation = new PointF(Location.X+Size.Width/2-(float)Spacing-Size.Width/2, Location.Y+Size.Height/2-Size.Height/4);
			rightlocation = new PointF(Location.X+Size.Width/2+(float)Spacing, Location.Y+Size.Height/2-Size.Height/4);
			if(name == "point")
			{
				g.DrawEllipse(ptcolor, Location.X, Location.Y, Size.Width, Size.Height);
				g.FillEllipse(new SolidBrush(startcolor), Location.X, Location.Y, Size.Width, Size.Height);
			}

			if (name =="pointWE")
			{
				lnoderegion = new Region(new RectangleF(leftlocation.X, leftlocation.Y, Size.Width/2, Size.Height/2));
				rnoderegion = new Region(new RectangleF(rightlocation.X, rightlocation.Y, Size.Width/2, Size.Height/2));
				// Connector lines run from the main circle's edge out to Spacing on each side.
				g.DrawLine(subcolor,Center.X+(float)Spacing,Center.Y,
					Center.X+Size.Width/2,Center.Y);
				g.DrawLine(subcolor,Center.X-(float)Spacing,Center.Y,
					Center.X-Size.Width/2,Center.Y);
				g.DrawEllipse(ptcolor, Location.X, Location.Y, Size.Width, Size.Height);
				g.FillEllipse(new SolidBrush(startcolor), Location.X, Location.Y, Size.Width, Size.Height);
				g.DrawEllipse(subcolor, Leftlocation.X, leftlocation.Y, Size.Width/2, Size.Height/2);
				g.FillEllipse(subfillcolor, leftlocation.X, Leftlocation.Y, Size.Width/2, Size.Height/2);
				g.DrawEllipse(subcolor, Rightlocation.X, rightlocation.Y, Size.Width/2, Size.Height/2);
				g.FillEllipse(subfillcolor, rightlocation.X, Rightlocation.Y, Size.Width/2, Size.Height/2);

			}
			if(name == "pointNS")
			{
				g.DrawEllipse(ptcolor, Location.X, Location.Y, Size.Width, Size.Height);
				g.FillEllipse(new SolidBrush(startcolor), Location.X, Location.Y, Size.Width, Size.Height);

				// The vertical variant computes its handle positions inline and stores no regions,
				// so the mouse handlers do not hit-test its handles.
				g.DrawLine(Pens.Blue,Center.X,Center.Y+(float)Spacing,Center.X,
					Center.Y+Size.Height/2);
				g.DrawLine(Pens.Blue,Center.X,Center.Y-(float)Spacing,Center.X,
					Center.Y-Size.Height/2);
				g.DrawEllipse(Pens.Blue, Center.X-Size.Width/4, Center.Y+(float)Spacing, Size.Width/2, Size.Height/2);
				g.FillEllipse(subfillcolor, Center.X-Size.Width/4, Center.Y+(float)Spacing, Size.Width/2, Size.Height/2);
				g.DrawEllipse(Pens.Blue, Center.X-Size.Width/4, Center.Y-(float)Spacing-Size.Height/2, Size.Width/2, Size.Height/2);
				g.FillEllipse(subfillcolor, Center.X-Size.Width/4, Center.Y-(float)Spacing-Size.Height/2, Size.Width/2, Size.Height/2);

			}
		}
		public Color StartColor
		{
			set
			{
				startcolor = value;
			}
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Tracks hover on the main circle as Node does; for "pointWE" it also reports hover over
		/// the side handles and drags them. Spacing only changes while the pointer is outside the
		/// main circle.
		/// </summary>
		protected override void MouseMoveHandler(Object sender, MouseEventArgs e)
		{
			// Signed horizontal offset of the pointer from Center.X plus half the width, truncated
			// to int. Example: Center.X 200, width 8, pointer X 150 gives -54.
			int lengthfromcenter = e.X-(int)(Center.X+Size.Width/2);
			if(NodeRegion.IsVisible(e.X, e.Y))
			{
				if(!hover)
				{
					hover = true;
					Invalidate();
					OnMouseEnter(e);
				}
				
			}
			else
			{
				if(hover==true) 
				{	
					hover=false;
					Invalidate();
					OnMouseLeave(e);
				}
			
				if(name =="pointWE")
				{
					// No hover flag is kept for the handles, so MouseEnter is raised on every move
					// over them.
					if(Lnoderegion.IsVisible(e.X, e.Y) || Rnoderegion.IsVisible(e.X, e.Y))
					{
						OnMouseEnter(e);
					}
					if (click && LengthChange)
					{
						if (lnode)
						{
							// For the left handle, a negative offset becomes Spacing by magnitude
							// (-54 gives 54) and any other offset gives 5; the right handle
							// mirrors this for positive offsets.
							Spacing = lengthfromcenter <0 ?
								System.Math.Abs(lengthfromcenter): 5;
						}
						else if (rnode)
						{
							Spacing = lengthfromcenter >0 ?
								lengthfromcenter: 5;
						}

						// Clamps the drag result, so a pointer 300 pixels out still gives Spacing
						// 100.
						if(Spacing<5)Spacing=5;
						if(Spacing>100) Spacing = 100;
			
					}
				}
			}
		}
		/// <summary>
		/// The main circle is tested first, so a press over both it and a handle selects the
		/// centre. For "pointWE" a press outside all three regions leaves click as it was; for
		/// other names it clears click.
		/// </summary>
		protected override void MouseDownHandler(Object sender, MouseEventArgs e)
		{
			if (NodeRegion.IsVisible(e.X, e.Y))
			{
				click =true; 
				cnode=true;
				lnode=false;
				rnode=false;
				Invalidate();
				OnMouseDown(e);
			}
			else
			{
				if(name =="pointWE")
				{
					if (Lnoderegion.IsVisible(e.X, e.Y))
					{
						click =true;
						lnode=true;
						rnode=false;
						cnode=false;
						OnMouseDown(e);
						Invalidate();
					}
					else if (Rnoderegion.IsVisible(e.X, e.Y))
					{
						click=true;
						lnode=false;
						rnode=true;
						cnode=false;
						OnMouseDown(e);
						Invalidate();
					}
				}
				else
				{
					click=false;
				}
			}
		}
		/// <summary>
		/// Every release, wherever it happens, ends any drag, clears all selection flags and
		/// repaints; Node's version raises MouseUp only after a press on the node.
		/// </summary>
		protected override void MouseUpHandler(Object sender, MouseEventArgs e)
		{
			click=false;
			lnode=false;
			rnode=false;
			cnode=false;
			Invalidate();
			OnMouseUp(e);	
		}


		#endregion

		private void container_Paint(object sender, PaintEventArgs e)
		{
				
		}
		/// <summary>
		/// Repaints the whole parent control rather than just the node's area.
		/// </summary>
		private void Invalidate()
		{
			Parent.Invalidate();
		}
	}
}
