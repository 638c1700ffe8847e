/*
 * Holds the position, size and hit region of a small rectangular node and turns raw mouse events
 * into MouseEnter, MouseLeave, MouseDown and MouseUp events raised with the node as sender. The
 * Location, Center and Size setters each rebuild the other values and the region, so they stay
 * consistent with whichever was set last. The Register methods hand out delegates for a container
 * to subscribe, and the public hover and click flags keep state between calls that subclasses read
 * and change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Summary description for Node.
	/// </summary>
	public class Node
	{
		#region Data Members
		private PointF location;
		private PointF center;
		/// <summary>
		/// Default 8x8 size, used by any position set before Size is assigned.
		/// </summary>
		private Size size = new Size(8,8);
		private Region noderegion;
		public bool hover = false;
		public bool click = false;
		#endregion
		#region Constructors

		public Node()
		{
		}
		/// <summary>
		/// Size is assigned before Location so that the centre and region computed in the Location
		/// setter use the given size.
		/// </summary>
		public Node(Point location, Size size)
		{
			Size = size;
			Location = location;
			noderegion = new Region(new Rectangle(location, size));
		}
		#endregion
		#region Properties
		
		/// <summary>
		/// The centre uses integer half sizes: Location (10,10) with Size 8x8 gives Center (14,14)
		/// and region 10,10,8,8; a 9x9 node also gets Center (14,14).
		/// </summary>
		public PointF Location
		{
			set
			{
				location = value;
				noderegion = new Region(new RectangleF(location, Size));
				center = new PointF(location.X+Size.Width/2, location.Y+Size.Height/2);
			}
			get
			{
				return location;
			}
		}
		public PointF Center
		{
			set
			{
				center = value;
				location = new PointF(center.X - Size.Width/2, center.Y - Size.Height/2);
				noderegion = new Region(new RectangleF(location, Size));
			}
			get
			{
				return center;
			}
		}

		public Size Size
		{
			set
			{
				size = value;
				noderegion = new Region(new RectangleF(location, Size));
				center = new PointF(location.X+Size.Width/2, location.Y+Size.Height/2);

			}
			get
			{
				return size;
			}
		}

		public Region NodeRegion
		{
			set
			{
				noderegion=value;
			}
			get
			{
				return noderegion;
			}
		}
		#endregion
		#region Methods
		public virtual void Paint(PaintEventArgs e)
		{
		}
		#endregion
		#region Event handling registration
		/// <summary>
		/// Lets a container subscribe the node's protected handlers, e.g. panel.MouseMove +=
		/// node.RegisterMouseMove().
		/// </summary>
		public MouseEventHandler RegisterMouseMove()
		{
			return new MouseEventHandler(MouseMoveHandler);	
		}
		public MouseEventHandler RegisterMouseDown()
		{
			return new MouseEventHandler(MouseDownHandler);
		}

		public MouseEventHandler RegisterMouseUp()
		{
			return new MouseEventHandler(MouseUpHandler);
		}
		#endregion
		#region Event Handlers

		protected virtual void MouseMoveHandler(Object sender, MouseEventArgs e)
		{
			if(NodeRegion.IsVisible(e.X, e.Y))
			{
				if(!hover)
				{
					hover = true;
					OnMouseEnter(e);
				}
				
			}
			else
			{
				if(hover==true) 
				{	
					hover=false;
					OnMouseLeave(e);
				}
			}
		}
		protected virtual void MouseDownHandler(Object sender, MouseEventArgs e)
		{
			// The click guard stops further presses from raising MouseDown until MouseUpHandler
			// clears click.
			if (NodeRegion.IsVisible(e.X, e.Y) && click!=true)
			{
				click =true; 
				OnMouseDown(e);
			}
		}
		protected virtual void MouseUpHandler(Object sender, MouseEventArgs e)
		{
			// MouseUp is raised only when the press started on this node.
			if(click)
			{	
				click=false;
				OnMouseUp(e);
			}
		}


		#endregion
		#region Events
		public event MouseEventHandler MouseEnter;
		/// <summary>
		/// Each On method raises its event only when a handler is attached.
		/// </summary>
		protected virtual void OnMouseEnter(MouseEventArgs e)
		{
			if (MouseEnter !=null)
				MouseEnter(this, e);
		}

		public event MouseEventHandler MouseLeave;
		protected virtual void OnMouseLeave(MouseEventArgs e)
		{
			if (MouseLeave != null)
				MouseLeave(this, e);
		}

		public event MouseEventHandler MouseDown;
		protected virtual void OnMouseDown(MouseEventArgs e)
		{
			if(MouseDown != null)
				MouseDown(this,e);
		}

		public event MouseEventHandler MouseUp;
		protected virtual void OnMouseUp(MouseEventArgs e)
		{
			if(MouseUp != null)
				MouseUp(this,e);
		}
		#endregion

	}
}
