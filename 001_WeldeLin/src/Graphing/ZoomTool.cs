using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// Two small buttons that a Graph places on itself: a magnifier with "+" that switches
	/// zooming in on and off (the next rectangle dragged on the graph is zoomed to), and one with
	/// "-" that goes back to the previous limits. The Graph answers ZoomInClicked and
	/// ZoomOutClicked.
	/// </summary>
	public class ZoomTool : System.Windows.Forms.Control
	{
		#region Data Members
		private bool zoomin = false;
		private Rectangle inrect = new Rectangle(0, 0, 20, 20);
		private Rectangle outrect = new Rectangle(22, 0, 20, 20);
		#endregion

		#region Constructors
		/// <summary>
		/// The owner adds the tool to its Controls when it is assigned to Graph.ZoomTool.
		/// </summary>
		public ZoomTool(Graph owner, Point location)
		{
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// The tool takes no focus, so keys typed on the graph reach the graph's KeyDown.
			this.SetStyle(ControlStyles.Selectable, false);
			this.BackColor = owner.GraphBackColor;
			this.Location = location;
			this.Size = new Size(43, 21);
			this.Cursor = Cursors.Hand;
		}
		#endregion

		#region Properties
		/// <summary>
		/// True while zooming in is switched on; the "+" button is then drawn pressed.
		/// </summary>
		public bool ZoomIn
		{
			get { return zoomin; }
			set
			{
				zoomin = value;
				Invalidate();
			}
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			DrawButton(e.Graphics, inrect, true, zoomin);
			DrawButton(e.Graphics, outrect, false, false);
		}

		/// <summary>
		/// A magnifier glass with a "+" or "-" in the lens and a handle to the lower right.
		/// </summary>
		private void DrawButton(Graphics g, Rectangle r, bool plus, bool pressed)
		{
			Color face = pressed ? Color.LightSteelBlue : Color.AliceBlue;
			g.FillRectangle(new LinearGradientBrush(r, Color.White, face, 45), r);
			g.DrawRectangle(pressed ? Pens.DimGray : Pens.LightSlateGray, r);
			Rectangle lens = new Rectangle(r.X + 3, r.Y + 3, 10, 10);
			g.DrawEllipse(Pens.DimGray, lens);
			g.DrawLine(new Pen(Color.DimGray, 2), r.X + 12, r.Y + 12, r.X + 17, r.Y + 17);
			g.DrawLine(Pens.Black, lens.X + 3, lens.Y + 5, lens.X + 7, lens.Y + 5);
			if (plus)
				g.DrawLine(Pens.Black, lens.X + 5, lens.Y + 3, lens.X + 5, lens.Y + 7);
		}
		#endregion

		#region Mouse
		/// <summary>
		/// The "+" button toggles ZoomIn before ZoomInClicked is raised, so the handler reads the
		/// new state. The "-" button raises ZoomOutClicked.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			if (inrect.Contains(e.X, e.Y))
			{
				ZoomIn = !zoomin;
				OnZoomInClicked();
			}
			else if (outrect.Contains(e.X, e.Y))
			{
				OnZoomOutClicked();
			}
		}
		#endregion

		#region Events
		public event EventHandler ZoomInClicked;
		protected virtual void OnZoomInClicked()
		{
			if (ZoomInClicked != null)
				ZoomInClicked(this, new EventArgs());
		}

		public event EventHandler ZoomOutClicked;
		protected virtual void OnZoomOutClicked()
		{
			if (ZoomOutClicked != null)
				ZoomOutClicked(this, new EventArgs());
		}
		#endregion
	}
}
