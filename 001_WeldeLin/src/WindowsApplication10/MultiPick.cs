/*
 * Custom-painted drop-down picker. Pressing the mouse rebuilds a context menu from Items and shows
 * it under the control. Clicking an entry sets Index, which copies that item's text to DisplayText
 * and raises SelectedIndexChanged. Mouse and focus handlers each set one of the over, pressed and
 * focused flags and invalidate; Paint picks one of four fills, with pressed before hover and hover
 * before focus. Items is used by reference, so changes to that list show up the next time the menu
 * opens.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsApplication10
{
	/// <summary>
	/// Drop-down picker that shows its items in a context menu.
	/// </summary>
	public class MultiPick : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private bool over;
		private bool focused;
		private bool pressed;
		private Point presspoint;
		private ArrayList items = new System.Collections.ArrayList();
		/// <summary>
		/// -1 means nothing is selected yet; the value changes only through the Index setter.
		/// </summary>
		private int index = -1;
		private string text;

		public MultiPick()
		{
			//optimize drawing
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// ResizeRedraw matters because every shape Paint draws is computed from Width and
			// Height.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			InitializeComponent();
			this.GotFocus += new System.EventHandler(this.UserControl1_GotFocus);
			this.LostFocus += new System.EventHandler(this.UserControl1_LostFocus);
			contextMenu1.Disposed += new EventHandler(this.contextMenu1_Disposed);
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
			this.Name = "MultiPick";
			this.Size = new System.Drawing.Size(150, -19);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControl1_Paint);
			this.MouseEnter += new System.EventHandler(this.UserControl1_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.UserControl1_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl1_MouseDown);

		}
		#endregion

		private void UserControl1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			
			// One pixel smaller than the client area, so the outline drawn with a 1-pixel pen
			// stays inside the visible bounds.
			Rectangle r1 = new Rectangle(0,0,Width - 1,Height - 1); 

			//fill region with appropriate highlight
			if(pressed)
			{
         
				// The gradient runs top to bottom over a box 20 px taller than the control, so the
				// visible part never reaches full white.
				System.Drawing.Drawing2D.LinearGradientBrush gb1= new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0,0,Width,Height + 20), Color.LightGray, Color.White, 90);
				e.Graphics.FillPath(gb1, GetRoundRect(r1, 4));
			}
			
			else if(over)
			{
				System.Drawing.Drawing2D.LinearGradientBrush gb1= new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0,-10,Width,Height + 10), Color.White, Color.Orange, 90);				
				e.Graphics.FillPath(gb1, GetRoundRect(r1, 4));
				// The near-white rectangle inset 3 px covers the inside, leaving the gradient
				// visible only as a border ring in the hover and focus states.
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(245,245,245)), 3,3 , Width - 7 , Height - 7);

			}
			else if(focused)
			{
				System.Drawing.Drawing2D.LinearGradientBrush gb1= new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0,-10,Width,Height + 10), Color.AliceBlue, Color.CornflowerBlue, 90);				
				e.Graphics.FillPath(gb1, GetRoundRect(r1, 4));
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(245,245,245)), 3,3 , Width - 7 , Height - 7);

			}
			else 
			{

				System.Drawing.Drawing2D.LinearGradientBrush gb1= new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0,-10,Width,Height + 10), Color.White, Color.FromArgb(240,240,240), 90);
				e.Graphics.FillPath(gb1, GetRoundRect(r1, 4));
			}

			
		
			//write text
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawPath(Pens.Black, GetRoundRect(r1, 4)); 
			// The text box is narrowed by 9 px on the right so centered text stays clear of the
			// arrows.
			e.Graphics.DrawString(DisplayText, this.Font, Brushes.Black, new Rectangle(1,-1,Width - 9, Height - 1), sf);

			// Two identical down-pointing 6x5 chevrons are stacked at the right edge, one just
			// above the vertical middle and one just below.
			Rectangle r3 = new Rectangle(Width -11, Height/2 -4 , 6, 5); 
			e.Graphics.FillPath(Brushes.Gray, this.GetArrow(r3));
			Rectangle r2 = new Rectangle(Width -11, Height/2 +1 , 6, 5); 
			e.Graphics.FillPath(Brushes.Gray, GetArrow(r2));
		}

		/// <summary>
		/// Traces the outline clockwise, each side as a line followed by a 90-degree arc of
		/// diameter 2*radius. For a 100x20 rectangle at the origin with radius 4, the top edge runs
		/// from (4,0) to (96,0) and the top-right arc sits in the box (92,0,8,8).
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsPath GetRoundRect(Rectangle rect, int radius)
		{
			int x = rect.Width;
			int y = rect.Height;

			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

			path.AddLine(rect.X + radius, rect.Y, x - radius, 0);
			path.AddArc(rect.X + x - 2 * radius, rect.Y, radius * 2, radius * 2, 270, 90);

			path.AddLine(rect.X + x, rect.Y + radius, x, y - radius);
			path.AddArc(rect.X + x - 2 * radius, rect.Y + y -  radius*2, radius * 2, radius * 2, 0, 90);

			path.AddLine(rect.X + x - radius, rect.Y + y, radius, y );
			path.AddArc(rect.X , rect.Y + y -  radius*2, radius * 2, radius * 2, 90, 90);

			path.AddLine(rect.X , rect.Y + y - radius, 0, radius);
			path.AddArc(rect.X , rect.Y , radius * 2, radius * 2, 180, 90);

			path.CloseFigure();

			return path;
		}
		/// <summary>
		/// Builds a down-pointing V two pixels thick. Relative to a 6x5 box, the outer edge runs
		/// (0,0) to (3,5) to (6,0) and the inner edge (2,0) to (3,3) to (4,0); FillPath closes the
		/// open figure.
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsPath GetArrow(Rectangle rect)
		{
			int x = rect.Width;
			int y = rect.Height;

			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();


			path.AddLine(rect.X + 2 , rect.Y, rect.X + x/2, rect.Y + y - 2);
			path.AddLine(rect.X +  x/2 , rect.Y + y - 2, rect.X + x - 2 , rect.Y);
			path.AddLine(rect.X + x - 2 , rect.Y, rect.X + x , rect.Y);
			path.AddLine(rect.X +  x, rect.Y, rect.X + x/2 , rect.Y + y);
			path.AddLine(rect.X +  x/2 , rect.Y + y, rect.X , rect.Y);

			return path;
		}

		private void UserControl1_MouseEnter(object sender, EventArgs e)
		{
			over = true;
			this.Invalidate();
		}

		private void UserControl1_MouseLeave(object sender, EventArgs e)
		{
			// Leaving also clears pressed, so moving the pointer off the control always drops the
			// pressed look.
			over = false;
			pressed = false;
			this.Invalidate();
		}

		private void UserControl1_GotFocus(object sender, System.EventArgs e)
		{
			focused = true;
			
			this.Invalidate();
		}

		private void UserControl1_LostFocus(object sender, System.EventArgs e)
		{
			focused = false;
			this.Invalidate();
		}

		private void UserControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			presspoint = new Point(e.X,e.Y);
			pressed = true;
			this.Invalidate();
			// Entries are re-added in Items order on every press, so a MenuItem's Index equals its
			// item's position in Items, which mi_Click relies on.
			this.contextMenu1.MenuItems.Clear();
			foreach(object ox in this.Items)
			{
				MenuItem mi = new MenuItem(ox.ToString());
				mi.Click +=new EventHandler(this.mi_Click);
			
				this.contextMenu1.MenuItems.Add(mi);
			}
			// In client coordinates, (-1, Height) puts the menu's top-left just under the
			// control's lower-left corner.
			this.contextMenu1.Show(this, new Point(-1 ,Height));
		}

		private void UserControl1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			pressed = false; 
			this.Invalidate();
		}

		public System.Collections.ArrayList Items
		{

			// Replacing the list neither resets index nor repaints, so DisplayText keeps the old
			// item's text until Index is set again.
			set
			{
				items = value;
			}
			get
			{
				return items; 
			}

		}

		public int Index
		{
			set
			{
				// Writing the current value does nothing, so reselecting the same entry raises no
				// event. The value must be a valid position in Items, or the ArrayList indexer
				// throws; index is already stored when that lookup runs.
				if(value != index)
				{
					index = value;
					this.DisplayText = this.Items[index].ToString();
					this.OnSelectedIndexChanged();

					this.Invalidate();

				}
			}
			get
			{
				return index;
			}

		}

		private void mi_Click(object sender, EventArgs e)
		{
			// The Index setter already fills DisplayText, from the item's current ToString; the
			// menu text written next was taken when the menu was built. The Invalidate below
			// repaints even when Index did not change.
			this.Index = ((MenuItem)sender).Index;
			this.DisplayText = ((MenuItem)sender).Text;
			pressed = false;
			this.Invalidate();

		}

		public string  DisplayText
		{
			// Only stores the text and does not repaint, so a direct write appears only after the
			// next Paint.
			set
			{
				text = value;
				
			}
			get
			{
				return text;
			}

		}
		
		//event code
		private EventHandler hi;
		public event EventHandler SelectedIndexChanged {
			add {hi += value;}
			remove {hi -= value;}
		}

		/// <summary>
		/// Raises SelectedIndexChanged with empty args; with no subscribers the null check makes it
		/// a no-op.
		/// </summary>
		protected virtual void OnSelectedIndexChanged() {
			// Invokes the delegates.
			EventArgs e = new EventArgs();
			if (hi != null)
				hi(this, e);
		}

		private void contextMenu1_Disposed(object sender, EventArgs e)
		{
		}


	}
}
