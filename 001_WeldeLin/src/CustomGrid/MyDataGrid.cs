using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// A scrolling grid that stacks MyDataGridItem rows vertically, in the order of the items list,
	/// and raises ChangesMade when any row reports an edit.
	/// </summary>
	public class MyDataGrid : System.Windows.Forms.UserControl, ICollection
	{
		private System.ComponentModel.Container components = null;

		#region Properties
		/// <summary>
		/// Pixels moved per vertical scroll step, also reported as ItemHeight.
		/// </summary>
		private int scroll = 24;

		public int ItemHeight
		{
			get {return scroll;}
		}
		
		private MyDataGridItem selecteditem;
		public MyDataGridItem SelectedItem
		{
			get{return selecteditem;}
			set 
			{
				selecteditem = value;
				this.Invalidate();
			}
		}

		private int selectedindex;
		public int SelectedIndex
		{
			// Computed from the selected item, so it is -1 when nothing is selected or the item
			// has been removed.
			get {return items.IndexOf(selecteditem);}
			set 
			{
				selectedindex = value;
				// A negative value keeps the current selection; an index at or past Count throws
				// from the list.
				if (selectedindex >= 0)
				{
					selecteditem = (MyDataGridItem)items[selectedindex];
					this.Invalidate();
				}
			}
		}
		
		public System.Collections.ArrayList Items
		{
			get{return items;}
		}

		/// <summary>
		/// Determines if the grid resizes itself to fit its items.
		/// </summary>
		public new bool AutoSize
		{
			get{return autosize;}
			set
			{
				autosize = value;
				if (autosize)
				{
					// One extra pixel each way leaves room for the outer border drawn in OnPaint.
					this.Size = new Size(GetLargestWidth() + 1, GetTotalHeight() + 1);
				}
			}
		}
		
		#endregion Properties

		#region Fields
		private bool vscroll;
		private bool hscroll;
		private bool autosize;
		public System.Windows.Forms.VScrollBar vScrollBar1;
		public System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Drawing.Bitmap snapshot;
		private int voffset;
		private int hoffset;
		protected System.Collections.ArrayList items = new ArrayList();
		
		private bool canselectitems = true;
		/// <summary>
		/// Determines if MyDataGridItem objects can be selected or not.
		/// </summary>
		public bool CanSelectItems
		{
			get{return canselectitems;}
			set{canselectitems = value;}
		}
		private bool candeleteitems = true;
		/// <summary>
		/// Determines if MyDataGridItem objects can be deleted or not (by pressing DELETE while one is selected).
		/// </summary>
		public bool CanDeleteItems
		{
			get{return candeleteitems;}
			set	{candeleteitems = value;}
		}
		#endregion Fields

		#region Constructors and cleanup
		public MyDataGrid()
		{
			InitializeComponent();
			// OnPaint tests rows against the region, which Resize keeps; a grid left at its first
			// size needs it too.
			this.Region = new Region(this.ClientRectangle);
			try
			{
				this.SetStyle(ControlStyles.ResizeRedraw, true);
				this.SetStyle(ControlStyles.UserPaint, true);
				this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				this.SetStyle(ControlStyles.DoubleBuffer, true);
				this.MouseWheel += new MouseEventHandler(MyDataGrid_MouseWheel);
			}
			catch
			{
				MessageBox.Show("Hola.");
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion Constructors and cleanup

		#region Designer generated code
		private void InitializeComponent()
		{
			this.vScrollBar1 = new VScrollBar();
			this.hScrollBar1 = new HScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Right);
			this.vScrollBar1.Location = new Point(217, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new Size(17, 242);
			this.vScrollBar1.TabIndex = 1;
			this.vScrollBar1.Visible = false;
			this.vScrollBar1.ValueChanged += new EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.hScrollBar1.Location = new Point(0, 242);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new Size(217, 17);
			this.hScrollBar1.TabIndex = 2;
			this.hScrollBar1.Visible = false;
			this.hScrollBar1.ValueChanged += new EventHandler(this.hScrollBar1_ValueChanged);
			// 
			// MyDataGrid
			// 
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.vScrollBar1);
			this.Name = "MyDataGrid";
			this.Size = new Size(234, 259);
			this.Resize += new EventHandler(this.MyDataGrid_Resize);
			this.KeyDown += new KeyEventHandler(this.MyDataGrid_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion Designer generated code

		#region Overridden methods

		/// <summary>
		/// Paints the MyDataGrid control.
		/// </summary>
		/// <param name="e">Paint data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			for (int i = 0; i < items.Count; i ++)
			{
				// Skips rows that lie entirely outside the control's region after scrolling.
				if (this.Region.IsVisible(((MyDataGridItem)items[i]).ClientRectangle))
				{
					((MyDataGridItem)items[i]).Paint(e);
				}
			}
			if (this.selecteditem != null & canselectitems) e.Graphics.DrawRectangle(new Pen(System.Drawing.Brushes.DodgerBlue, 2), selecteditem.ClientRectangle);
			// Fills the corner square where both scrollbars meet.
			if (vScrollBar1.Visible & hScrollBar1.Visible) e.Graphics.FillRectangle(new SolidBrush(Color.FromKnownColor(KnownColor.Control)), this.Width - 18, this.Height - 18, 18, 18);
			e.Graphics.DrawRectangle(Pens.LightSlateGray, new Rectangle(0,0,this.Width-1,this.Height-1));
		}

		#endregion Overridden methods

		#region Methods
		/// <summary>
		/// Adds a new MyDataGridItem object, positioning it right below the last one.
		/// </summary>
		/// <param name="value">MyDataGridItem object to be added. (Names must be unique)</param>
		/// <returns>The index of the added item.</returns>
		public virtual int Add(MyDataGridItem value)
		{
			int h = 0;
			int initialy = 0;
			for (int i = 0; i < items.Count; i ++)
			{
				// New rows are placed from the first row's current Y, which is negative once
				// scrolled, so they stay aligned with the scrolled rows.
				if (i == 0) initialy = ((MyDataGridItem)items[i]).Location.Y;
				h += ((MyDataGridItem)items[i]).Size.Height;
			}
			// Uses -hoffset so the new row matches the current horizontal scroll position.
			value.Location = new Point(-hoffset, initialy + h);
			value.GotFocus += new EventHandler(this.GridItem_GotFocus);
			value.ChangesMade += new EventHandler(this.value_ChangesMade);
			items.Add(value);
			if (autosize)
			{
				// Assumes every row has the same height as the new one, e.g. 5 rows of 24 pixels
				// give a height of 121.
				this.Size = new Size(value.Size.Width + 1, items.Count * value.Size.Height + 1);
			}
			this.CheckScrollingState();
			this.Invalidate();
			return items.IndexOf(value);
		}
		/// <summary>
		/// Inserts a new MyDataGridItem object in the specified position(index) and positions it right below the above and above below.
		/// </summary>
		/// <param name="value">MyDataGridItem object to be inserted. (Names must be unique)</param>
		/// <param name="index">Index of the inserted item.</param>
		public virtual void Insert(MyDataGridItem value, int index)
		{
			int h = 0;
			int initialy = 0;
			value.GotFocus += new EventHandler(this.GridItem_GotFocus);
			value.ChangesMade += new EventHandler(this.value_ChangesMade);
			// The top Y is read before insertion, so a row inserted first takes the scrolled origin.
			if (items.Count > 0) initialy = ((MyDataGridItem)items[0]).Location.Y;
			items.Insert(index, value);
			// Every row is laid out again from the first row's Y so rows below the insertion point
			// move down.
			for (int i = 0; i < items.Count; i ++)
			{
				((MyDataGridItem)items[i]).Location = new Point(-hoffset, initialy + h);
				h += ((MyDataGridItem)items[i]).Size.Height;
			}
			if (autosize)
			{
				this.Size = new Size(value.Size.Width + 1, items.Count * value.Size.Height + 1);
			}
			this.CheckScrollingState();
			this.Invalidate();
		}
		/// <summary>
		/// Removes the specified MyDataGridItem object.
		/// </summary>
		/// <param name="value">The MyDataGridItem object to be removed.</param>
		public void Remove(MyDataGridItem value)
		{
			int h = 0;
			int initialy = 0;
			// The top Y is read before removal, so the remaining rows restack from the same
			// scrolled origin.
			if (items.Count > 0) initialy = ((MyDataGridItem)items[0]).Location.Y;
			items.Remove(value);
			// The grid disposes the removed item; it must not be reused afterwards.
			value.Dispose();
			for (int i = 0; i < items.Count; i ++)
			{
				((MyDataGridItem)items[i]).Location = new Point(-hoffset, initialy + h);
				h += ((MyDataGridItem)items[i]).Size.Height;
			}
			if (autosize)
			{
				this.Size = new Size(value.Size.Width + 1, items.Count * value.Size.Height + 1);
			}
			CheckScrollingState();
			// Selection is always cleared, even if a different row was removed.
			this.selecteditem = null;
			this.Invalidate();
		}
		/// <summary>
		/// Check if scrolling is need and hides or shows the scrollbars if needed.
		/// </summary>
		private void CheckScrollingState()
		{
			// With AutoSize on, the control grows to fit all rows and scrollbars are never
			// changed.
			if (!autosize)
			{
				vscroll = false;
				hscroll = false;
				int h = GetTotalHeight();
				int w = GetLargestWidth();
				if (h > this.Height) vscroll = true;
				if (w > this.Width) hscroll = true;
				if (vscroll & hscroll)
				{
					vScrollBar1.Height = this.Height - 17;
					hScrollBar1.Width = this.Width - 17;
					hScrollBar1.Visible = true;
					vScrollBar1.Visible = true;
					hScrollBar1.Visible = true;
					// Each vertical step is 24 pixels and each horizontal step 2 pixels; the extra
					// 17 accounts for the other bar's thickness. The added 10 offsets the
					// scrollbar's default LargeChange of 10, since Value can only reach Maximum -
					// LargeChange + 1.
					vScrollBar1.Maximum = 10 + ((h - this.Height + 17)/scroll);
					hScrollBar1.Maximum = 10 + ((w - this.Width + 17)/2);
					
					return;
				}
				if (vscroll)
				{
					// Visibility is only changed while unscrolled, so a scrolled view is not
					// hidden under the user.
					if (voffset == 0)
					{
						vScrollBar1.Visible = true;
						hScrollBar1.Visible = false;
						vScrollBar1.Height = this.Height;
						vScrollBar1.Maximum = 10 + ((h - this.Height)/scroll);
						if ((w) > (this.Width - 17))
						{
							vScrollBar1.Height = this.Height - 17;
							hScrollBar1.Width = this.Width - 17;
							vScrollBar1.Visible = true;
							hScrollBar1.Visible = true;
							vScrollBar1.Maximum = 10 + ((h - this.Height + 17)/scroll);
							hScrollBar1.Maximum = 10 + ((w - this.Width + 17)/2);
							return;
						}
						return;
					}
					else
					{
						vScrollBar1.Maximum = 10 + ((h - this.Height)/scroll);
					}
					return;
				}
				if (hscroll)
				{
					if (hoffset == 0)
					{
						hScrollBar1.Visible = true;
						vScrollBar1.Visible = false;
						hScrollBar1.Width = this.Width;
						hScrollBar1.Maximum = 10 + ((w - this.Width)/2);
						if ((h) > (this.Height - 17))
						{
							vScrollBar1.Height = this.Height - 17;
							hScrollBar1.Width = this.Width - 17;
							vScrollBar1.Visible = true;
							hScrollBar1.Visible = true;
							vScrollBar1.Maximum = 10 + ((h - this.Height + 17)/scroll);
							hScrollBar1.Maximum = 10 + ((w - this.Width + 17)/2);
							return;
						}
						return;
					}
				}
				else
				{
					if ((hoffset == 0) & (voffset == 0))
					{
						hScrollBar1.Visible = false;
						vScrollBar1.Visible = false;
						return;
					}
					else
					{
						if ((10 + ((h - this.Height)/2)) > 0)
						{
							vScrollBar1.Maximum = 10 + ((h - this.Height)/scroll);
						}
						else
						{
							vScrollBar1.Value = 0;
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns the total height of the MyDataGridItem that this MyDataGrid holds.
		/// </summary>
		/// <returns>The total height of all items in this grid.</returns>
		public int GetTotalHeight()
		{
			int h = 0;
			for (int i = 0; i < items.Count; i ++)
			{
				MyDataGridItem tmpitem = (MyDataGridItem)items[i];
				h += tmpitem.Size.Height;
			}
			return h;
		}
		/// <summary>
		/// Returns the largest width in the items held in this grid.
		/// </summary>
		/// <returns>The largest width.</returns>
		public int GetLargestWidth()
		{
			int largest = 0;
			for (int i = 0; i < items.Count; i ++)
			{
				MyDataGridItem tmpitem = (MyDataGridItem)items[i];
				if (tmpitem.ChildWidth > largest) largest = tmpitem.ChildWidth;
			}
			return largest;
		}
		#endregion

		#region Event Handlers
		private void MyDataGrid_Resize(object sender, System.EventArgs e)
		{
			CheckScrollingState();
			// The region is set to the client area so the visibility test in OnPaint reflects the
			// current size.
			this.Region = new Region(this.ClientRectangle);
			this.Invalidate();
		}
		private void GetSnapshot()
		{
		}
		/// <summary>
		/// Paints the items in the specified control to this graphics. This method is used for transition purposes.
		/// </summary>
		/// <param name="evt">Paint event data agrument.</param>
		/// <param name="startitem">The initial index of the item to paint.</param>
		/// <param name="stopitem">The final index of the item to paint.</param>
		public void PaintToThis(PaintEventArgs evt, int startitem, int stopitem)
		{
			for (int i = startitem; i < stopitem; i ++)
			{
				((MyDataGridItem)items[i]).Paint(evt);
			}
		}
		
		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			GetSnapshot();
			for (int i = 0; i < items.Count; i ++)
			{
				MyDataGridItem tmpitem = (MyDataGridItem)items[i];
				// Moves each row by the difference between the old and new offset, e.g. going from
				// value 1 to 3 shifts rows up by 48 pixels.
				tmpitem.Location = new Point(tmpitem.Location.X, (voffset - scroll*vScrollBar1.Value) + tmpitem.Location.Y);
			}
			this.Invalidate();
			// The offset is updated only after the rows have moved by the old difference.
			voffset = scroll*vScrollBar1.Value;
			CheckScrollingState();
		}
		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			GetSnapshot();
			for (int i = 0; i < items.Count; i ++)
			{
				MyDataGridItem tmpitem = (MyDataGridItem)items[i];
				tmpitem.Location = new Point((hoffset - 2*hScrollBar1.Value) + tmpitem.Location.X, tmpitem.Location.Y);
				
			}
			this.Invalidate();
			hoffset = 2*hScrollBar1.Value;
			CheckScrollingState();
		}

		private void MyDataGrid_MouseWheel(object sender, MouseEventArgs e)
		{
			if (this.vScrollBar1.Visible)
			{
				if (e.Delta > 0)
				{
					// One wheel notch moves three steps, held within the range reachable by the
					// scrollbar.
					int tmpvalue = vScrollBar1.Value - 3;
					if (tmpvalue >= vScrollBar1.Minimum)
					{
						vScrollBar1.Value = tmpvalue;
					}
					else
					{
						vScrollBar1.Value = vScrollBar1.Minimum;
					}
				}
				else
				{
					int tmpvalue = vScrollBar1.Value + 3;
					if (tmpvalue <= vScrollBar1.Maximum - 9)
					{
						vScrollBar1.Value = tmpvalue;
					}
					else
					{
						// Maximum - 9 is the largest Value the scrollbar allows with the default
						// LargeChange of 10.
						vScrollBar1.Value = vScrollBar1.Maximum - 9;
					}
				}
			}
		}

		private void GridItem_GotFocus(object sender, EventArgs e)
		{
			if (canselectitems)
			{
				this.selecteditem = (MyDataGridItem)sender;
				this.Invalidate();
			}
		}

		private void MyDataGrid_KeyDown(object sender, KeyEventArgs e)
		{
			// The key handling runs even if nothing is selected; it only removes a row when one is
			// selected.
			if (candeleteitems && e.KeyData == Keys.Delete)
			{
				if (this.selecteditem != null)
				{
					this.Remove(selecteditem);
				}
				this.selecteditem = null;
				this.Invalidate();
			}
		}
		#endregion

		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public int Count
		{
			get
			{
				return items.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
		}

		public object SyncRoot
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		#endregion

		#region IList Members

		public object this[int index]
		{
			get
			{
				return (MyDataGridItem)items[index];
			}
			set
			{
				items[index] = value;
			}
		}

		public int IndexOf(object value)
		{
			return items.IndexOf(value);
		}

		public void RemoveAt(int index)
		{
			this.Remove(((MyDataGridItem)items[index]));
		}

		public void Clear()
		{
			// Removes from the end so indexes of the rows still to remove do not shift.
			for (int i = items.Count - 1; i >= 0; i --)
			{
				this.Remove(((MyDataGridItem)items[i]));
			}
		}

		public void RemoveAt(string name)
		{
			// Removes only the first row with a matching name, then stops before the changed list
			// is enumerated again.
			foreach(MyDataGridItem i in items)
			{
				if (i.Name == name)
				{
					this.Remove(i);
					break;
				}
			}
		}

		public bool Contains(string name)
		{
			foreach(MyDataGridItem i in items)
			{
				if (i.Name == name)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Event Handlers
		private void value_ChangesMade(object sender, EventArgs e)
		{
			OnChangesMade();
		}
		#endregion

		#region Public events
		/// <summary>
		/// Raised when a change has been made in any fields of any MyDataGridItem contained in this MyDataGrid.
		/// </summary>
		public event EventHandler ChangesMade;
		/// <summary>
		/// Raises the ChangesMade event.
		/// </summary>
		protected virtual void OnChangesMade()
		{
			EventArgs e = new EventArgs();
			if (this.ChangesMade != null) this.ChangesMade(this, e);
		}
		#endregion
	}
}
