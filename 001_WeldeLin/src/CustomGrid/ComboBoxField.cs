/*
 * Shows the selected item's text in a grid cell with a drop-down button at its right edge, and
 * lets the user pick an item from a popup menu. Items holds any objects, and their ToString text
 * is what is shown and matched. A press on the button region builds a fresh ContextMenu from the
 * current Items. A menu click maps the clicked entry's position back to SelectedIndex, which
 * updates the stored text and object together and raises SelectedIndexChanged. UpdateParams
 * rebuilds the button brushes, hit region and arrow polygon whenever the location changes, and
 * hover only changes the button's fill.
 */
namespace WeldeLin.CustomGrid

{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections;

	public class ComboBoxField : Field
	{
		private bool hover2 = false;


		private System.Windows.Forms.ContextMenu contextmenu;


		/// <summary>
		/// The SelectedIndex and SelectedText setters keep selectedindex, selectedtext and
		/// selectedobject in step; editing Items directly does not update them.
		/// </summary>
		private ArrayList items = new ArrayList();
		private LinearGradientBrush lgb, lgb2;
		private Region clickregion;
		private Point[] checkpoints;
		private string selectedtext;
		private object selectedobject;
		private bool border = true;
		/// <summary>
		/// -1 means nothing is selected; selectedtext is then null and Paint draws no text.
		/// </summary>
		private int selectedindex = -1;

		/// <summary>
		/// Returns the list itself, so callers add or remove items directly; the menu built on the
		/// next press lists them as they are then.
		/// </summary>
		public ArrayList Items
		{
			get {return items;}
		}

		/// <summary>
		/// Gets or sets the text of the item that is selected.
		/// </summary>
		public string SelectedText
		{
			get {return selectedtext;}
			set 
			{
				// Linear scan by ToString in which the first matching item wins; if none matches,
				// the selection stays as it was and no event is raised.
				for (int i = 0; i < items.Count; i++)
				{
					object obj = items[i];
					string str = items[i].ToString();
					if (str == value)
					{
						selectedindex = i;
						selectedtext = str;
						selectedobject = obj;
						// Raised even when the matched item was already selected, unlike the
						// SelectedIndex setter.
						OnSelectedIndexChanged();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Gets the object in the Items list which matches the SelectedText.
		/// </summary>
		public object SelectedObject
		{
			get {return selectedobject;}
		}

		/// <summary>
		/// Gets or sets the index of the selected item in the Items collection. Will be -1 if no value has been selected.
		/// </summary>
		public int SelectedIndex
		{
			get {return selectedindex;}
			set {
				// The index is not range-checked. Setting -1 clears the selection; a value below -1
				// or of Items.Count or more throws from the ArrayList indexer after selectedindex has
				// already been stored.
				if (selectedindex != value)
				{
					selectedindex = value;
					selectedtext = value == -1 ? null : items[(int)value].ToString();
					selectedobject = value == -1 ? null : items[(int)value];
					OnSelectedIndexChanged();
				}
			}
		}

		public ComboBoxField(Field owner, int width, string text) :
			base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComboBoxField_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComboBoxField_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ComboBoxField_MouseMove);
			this.LostFocus += new EventHandler(ComboBoxField_LostFocus);
			this.LocationChanged += new EventHandler(ComboBoxField_LocationChanged);	
			this.MouseLeave += new EventHandler(ComboBoxField_MouseLeave);
				
			UpdateParams();
		}

		public ComboBoxField(Field owner, int width, string text, object[] items) :
			base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComboBoxField_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComboBoxField_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ComboBoxField_MouseMove);
			this.LostFocus += new EventHandler(ComboBoxField_LostFocus);
			this.LocationChanged += new EventHandler(ComboBoxField_LocationChanged);
			this.MouseLeave += new EventHandler(ComboBoxField_MouseLeave);
				
			// AddRange copies the array's elements into Items; nothing is selected yet, so
			// SelectedIndex stays -1.
			this.items.AddRange(items);
			UpdateParams();
		}

		public ComboBoxField(Field owner, int width, string text, bool border) :
			base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			this.border = border;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComboBoxField_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComboBoxField_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ComboBoxField_MouseMove);
			this.LostFocus += new EventHandler(ComboBoxField_LostFocus);
			this.LocationChanged += new EventHandler(ComboBoxField_LocationChanged);
			this.MouseLeave += new EventHandler(ComboBoxField_MouseLeave);
				
			UpdateParams();
		}
		
		public override void Paint (System.Windows.Forms.PaintEventArgs e)
		{
			// The border is drawn even for display-only fields, which then show nothing else,
			// neither text nor button.
			if (border)
				e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlDark)), this.ClientRectangle);

			if (_displayOnly)
				return;
			

			if (_enabled)
			{
				// The text's top is Y + Height/2 - font size + 1; for example, height 20 with an
				// 8.25-point font gives Y + 2.75.
				if (selectedtext != null)
					e.Graphics.DrawString(this.selectedtext, this.ParentField.ParentControl.Font, Brushes.Black, actuallocation.X + 4, actuallocation.Y + (this.ClientRectangle.Height / 2) - this.ParentField.ParentControl.Font.Size + 1);

				if (hover2 & !_displayOnly)
				{
					// The button is a 16x16 rounded rectangle starting 20 pixels in from the right
					// edge and centred vertically (top at Y+2 for height 20); hover only swaps lgb
					// for lgb2.
					e.Graphics.FillPath(lgb2, this.GetRoundRect(new RectangleF(this.ClientRectangle.Right - 20, this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 8, 16, 16), 2));
					e.Graphics.DrawPath(Pens.LightSlateGray, this.GetRoundRect(new RectangleF(this.ClientRectangle.Right - 20, this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 8, 16, 16), 2));
					e.Graphics.FillPolygon(Brushes.DimGray, this.checkpoints);
				}
				else
				{
					e.Graphics.FillPath(lgb, this.GetRoundRect(new RectangleF(this.ClientRectangle.Right - 20, this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 8, 16, 16), 2));
					e.Graphics.DrawPath(Pens.LightSlateGray, this.GetRoundRect(new RectangleF(this.ClientRectangle.Right - 20, this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 8, 16, 16), 2));
					e.Graphics.FillPolygon(Brushes.DimGray, this.checkpoints);
				}
			}

			else
			{
				// Disabled: a hatched background with a plain grey button, and the arrow still
				// drawn.
				e.Graphics.FillRectangle(new HatchBrush(HatchStyle.BackwardDiagonal, Color.Gainsboro, Color.White), this.ClientRectangle);
				e.Graphics.FillPath(Brushes.LightGray, this.GetRoundRect(new RectangleF(this.ClientRectangle.Right - 20, this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 8, 16, 16), 2));
				e.Graphics.DrawPath(Pens.LightSlateGray, this.GetRoundRect(new RectangleF(this.ClientRectangle.Right - 20, this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 8, 16, 16), 2));
				e.Graphics.FillPolygon(Brushes.DimGray, this.checkpoints);
			}
		}

		private void ComboBoxField_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!_enabled | _displayOnly)
				return;

			// Only a press on the button region opens the menu.
			if (this.clickregion.IsVisible(new Point(e.X, e.Y)))
			{
				this.OnGotFocus();
				// A new menu is built on every press so it lists Items as they are now; entry i
				// matches Items[i], which ContextItemClicked relies on.
				this.contextmenu = new System.Windows.Forms.ContextMenu();
				foreach (object item in items) 
				{								
					contextmenu.MenuItems.Add(new System.Windows.Forms.MenuItem(item.ToString(), new EventHandler(ContextItemClicked)));
				}
				// Shown in the parent control at the field's bottom-left corner, one pixel up so
				// it overlaps the bottom border.
				this.contextmenu.Show(this.ParentField.ParentControl, new Point(this.ClientRectangle.X, this.ClientRectangle.Bottom-1));
			}
		}



		private void UpdateParams()
		{
			// The two button gradients differ only in start colour and angle; Paint chooses
			// between them by hover state.
			this.lgb = new LinearGradientBrush(new RectangleF((float)(this.ClientRectangle.Right - 22), (float)(this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 8), 16, 16), Color.LightGray, Color.LightSteelBlue, 45.0f);
			this.lgb2 = new LinearGradientBrush(new RectangleF((float)(this.ClientRectangle.Right - 22), (float)(this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 8), 16, 16), Color.AliceBlue, Color.LightSteelBlue, 90.0f);
			// r is the 12x12 box the arrow is drawn in, set inside the button area.
			System.Drawing.Rectangle r = new Rectangle(this.ClientRectangle.Right - 17, this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 5, 12, 12);
			this.clickregion = new Region(new RectangleF(this.ClientRectangle.Right - 20, this.ClientRectangle.Y + (this.ClientRectangle.Height / 2) - 8, 16, 16));
			this.checkpoints = new Point[6];
			// Traced from r's corner: (1,2), (5,6), (9,2), (9,5), (5,9), (1,5) form a downward
			// chevron three pixels thick.
			checkpoints[0] = new Point(r.X + 1, r.Y + 2);
			checkpoints[1] = new Point(r.X + 5, r.Y + 6);
			checkpoints[2] = new Point(r.X + 9, r.Y + 2);
			checkpoints[3] = new Point(r.X + 9, r.Y + 5);
			checkpoints[4] = new Point(r.X + 5, r.Y + 9);
			checkpoints[5] = new Point(r.X + 1, r.Y + 5);
		}

		private void ComboBoxField_LocationChanged(object sender, EventArgs e)
		{
			// Brushes, hit region and arrow are in absolute coordinates, so they must be rebuilt
			// whenever the field moves.
			UpdateParams();	
		}

		private void ComboBoxField_MouseMove (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!this._enabled | _displayOnly)
				return;
			// Invalidate only when hover flips, to avoid a repaint on every mouse move.
			if (this.clickregion.IsVisible(new Point(e.X, e.Y)))
			{
				if (!hover2)
				{
					hover2 = true;
					Invalidate();
				}
			}
			else
			{
				if (hover2)
				{
					hover2 = false;
					Invalidate();
				}
			}
		}

		private void ComboBoxField_MouseUp (object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Traces a closed rounded-rectangle outline clockwise from the top edge. Each straight
		/// side is shortened by radius at both ends, and the sides are joined by quarter arcs
		/// inside a 2*radius square at each corner; with radius 2 and a 16x16 rect, each corner
		/// uses a 4x4 arc box.
		/// </summary>
		GraphicsPath GetRoundRect(RectangleF rect, float radius)
		{
			float r = radius, 
				  x = rect.X,
				  y = rect.Y,
				  width = rect.Width,
				  height = rect.Height;
			GraphicsPath p = new GraphicsPath();
			p.AddLine(x + r, y, x + width - r, y);
			// GDI+ measures angles clockwise from the positive x axis, so 270 points straight up
			// and a 90-degree sweep turns into the right side.
			p.AddArc(x + width - 2.0f*r, y, r*2, r*2, 270.0f, 90.0f);
			p.AddLine(x + width, y + r, x + width, y + height - r);
			p.AddArc(x + width - 2.0f*r, y + height - r*2, r*2, r*2, 0f, 90.0f);

			p.AddLine(x + width - r, y + height, x + r, y + height);
			p.AddArc(x, y + height - r*2, r*2, r*2, 90.0f, 90.0f);

			p.AddLine(x, y + height - r, x, y + r);
			p.AddArc(x, y, r*2, r*2, 180.0f, 90.0f);
			p.CloseFigure();
			return p;
		}

		private void ComboBoxField_LostFocus(object sender, EventArgs e)
		{
			// Losing focus clears hover so the button does not stay highlighted once focus has
			// moved away.
			this.click = false;
			this.hover2 = false;
			this.Invalidate();
		}

		private void ContextItemClicked(object sender, EventArgs e)
		{
			// The entry's position in the menu equals the item's position in Items because the
			// menu was built in that order; going through SelectedIndex raises the event only if
			// the choice changed.
			int index = this.contextmenu.MenuItems.IndexOf((System.Windows.Forms.MenuItem)sender);
			this.SelectedIndex = index;
		}

		private void ComboBoxField_MouseLeave(object sender, EventArgs e)
		{
			this.hover2 = false;
			this.Invalidate();
		}
		
		/// <summary>
		/// This event is raised whenever the current selection changes.
		/// </summary>
		private event EventHandler cg;
		public event EventHandler SelectedIndexChanged
		{
			add 	{this.cg += value;}
			remove 	{this.cg -= value;}
		}

		protected virtual void OnSelectedIndexChanged() 
		{
			EventArgs e = new EventArgs();
			// The delegate is null when nobody has subscribed.
			if (cg != null)
				cg(this, e);
		}
	}
}
