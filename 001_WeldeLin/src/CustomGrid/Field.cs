using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// Base of every grid cell: a windowless field drawn and hit-tested inside a real Control, in
	/// the way Graphing.Node is for graph handles. The owner is either a parent Field or the
	/// Control itself. Location is relative to the parent field; ActualLocation is the position
	/// in the control, which ClientRectangle and NodeRegion follow. The field listens to its
	/// control's mouse events and raises its own where the pointer is inside NodeRegion.
	/// </summary>
	public class Field
	{
		#region Data Members
		private Point location;
		protected Point actuallocation;
		protected Size size;
		protected Rectangle clientrectangle;
		protected Color backcolor = Color.White;
		protected bool _enabled = true;
		protected bool _displayOnly = false;
		protected bool hover = false;
		protected bool click = false;
		protected Field parentfield;
		private Control parentcontrol;
		private Region noderegion;
		private bool regionempty = false;
		private bool focused = false;
		private string name;
		#endregion

		#region Constructors
		public Field(object owner, Point location, Size size)
		{
			parentfield = owner as Field;
			if (parentfield != null)
				parentcontrol = parentfield.ParentControl;
			else
				parentcontrol = (Control)owner;
			this.size = size;
			Location = location;

			parentcontrol.MouseMove += MouseMoveHandler;
			parentcontrol.MouseDown += MouseDownHandler;
			parentcontrol.MouseUp += MouseUpHandler;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Position relative to the parent field, or to the control for a top-level field.
		/// </summary>
		public Point Location
		{
			get { return location; }
			set
			{
				location = value;
				Point origin = parentfield == null ? Point.Empty : parentfield.ActualLocation;
				ActualLocation = new Point(origin.X + value.X, origin.Y + value.Y);
			}
		}

		/// <summary>
		/// Position in the parent control. Setting it rebuilds the region and raises LocationChanged.
		/// </summary>
		public Point ActualLocation
		{
			get { return actuallocation; }
			set
			{
				actuallocation = value;
				UpdateRegion();
				OnLocationChanged();
			}
		}

		public Size Size
		{
			get { return size; }
			set
			{
				size = value;
				UpdateRegion();
				OnResize();
			}
		}

		public Rectangle ClientRectangle
		{
			get { return clientrectangle; }
		}

		public Region NodeRegion
		{
			get { return noderegion; }
			set { noderegion = value; }
		}

		/// <summary>
		/// Set by a container that emptied this field's region; cleared when the field rebuilds it.
		/// </summary>
		public bool IsRegionEmpty
		{
			get { return regionempty; }
			set { regionempty = value; }
		}

		public Color BackColor
		{
			get { return backcolor; }
			set { backcolor = value; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Setting a new state raises GotFocus or LostFocus.
		/// </summary>
		public bool Focused
		{
			get { return focused; }
			set
			{
				if (value == focused) return;
				if (value)
					OnGotFocus();
				else
					OnLostFocus();
			}
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public Control ParentControl
		{
			get { return parentcontrol; }
		}

		public Field ParentField
		{
			get { return parentfield; }
		}
		#endregion

		#region Methods
		public virtual void Paint(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Repaints the field's rectangle, including the border drawn on its right and bottom edge.
		/// </summary>
		public void Invalidate()
		{
			parentcontrol.Invalidate(new Rectangle(actuallocation.X, actuallocation.Y, size.Width + 1, size.Height + 1));
		}

		public void Invalidate(Region region)
		{
			parentcontrol.Invalidate(region);
		}

		public void Invalidate(Rectangle rectangle)
		{
			parentcontrol.Invalidate(rectangle);
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				parentcontrol.MouseMove -= MouseMoveHandler;
				parentcontrol.MouseDown -= MouseDownHandler;
				parentcontrol.MouseUp -= MouseUpHandler;
			}
		}

		private void UpdateRegion()
		{
			clientrectangle = new Rectangle(actuallocation, size);
			noderegion = new Region(clientrectangle);
			regionempty = false;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Enter and leave follow the region. Moves are passed on inside the region, and outside it
		/// while a press that started here is held.
		/// </summary>
		protected virtual void MouseMoveHandler(object sender, MouseEventArgs e)
		{
			if (noderegion.IsVisible(e.X, e.Y))
			{
				if (!hover)
				{
					hover = true;
					OnMouseEnter();
				}
				OnMouseMove(e);
			}
			else
			{
				if (hover)
				{
					hover = false;
					OnMouseLeave();
				}
				if (click)
					OnMouseMove(e);
			}
		}

		/// <summary>
		/// A press inside gives the field the focus; a press anywhere else takes it away.
		/// </summary>
		protected virtual void MouseDownHandler(object sender, MouseEventArgs e)
		{
			if (noderegion.IsVisible(e.X, e.Y))
			{
				if (!click)
				{
					click = true;
					Focused = true;
					OnMouseDown(e);
				}
			}
			else
			{
				Focused = false;
			}
		}

		/// <summary>
		/// A release ends a press that started here wherever it happens, and is also passed on
		/// when it happens inside the region.
		/// </summary>
		protected virtual void MouseUpHandler(object sender, MouseEventArgs e)
		{
			if (click || noderegion.IsVisible(e.X, e.Y))
			{
				click = false;
				OnMouseUp(e);
			}
		}
		#endregion

		#region Events
		public event EventHandler LocationChanged;
		protected virtual void OnLocationChanged()
		{
			if (LocationChanged != null)
				LocationChanged(this, new EventArgs());
		}

		public event EventHandler Resize;
		protected virtual void OnResize()
		{
			if (Resize != null)
				Resize(this, new EventArgs());
		}

		public event EventHandler GotFocus;
		protected virtual void OnGotFocus()
		{
			focused = true;
			if (GotFocus != null)
				GotFocus(this, new EventArgs());
		}

		public event EventHandler LostFocus;
		protected virtual void OnLostFocus()
		{
			focused = false;
			if (LostFocus != null)
				LostFocus(this, new EventArgs());
		}

		public event EventHandler MouseEnter;
		protected virtual void OnMouseEnter()
		{
			if (MouseEnter != null)
				MouseEnter(this, new EventArgs());
		}

		public event EventHandler MouseLeave;
		protected virtual void OnMouseLeave()
		{
			if (MouseLeave != null)
				MouseLeave(this, new EventArgs());
		}

		public event MouseEventHandler MouseDown;
		protected virtual void OnMouseDown(MouseEventArgs e)
		{
			if (MouseDown != null)
				MouseDown(this, e);
		}

		public event MouseEventHandler MouseUp;
		protected virtual void OnMouseUp(MouseEventArgs e)
		{
			if (MouseUp != null)
				MouseUp(this, e);
		}

		public event MouseEventHandler MouseMove;
		protected virtual void OnMouseMove(MouseEventArgs e)
		{
			if (MouseMove != null)
				MouseMove(this, e);
		}
		#endregion
	}
}
