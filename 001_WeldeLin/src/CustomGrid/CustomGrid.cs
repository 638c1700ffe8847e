/*
 * ContainerField is a Field that owns a list of child fields, keeps their screen positions in step
 * with its own, paints them clipped to its bounds, and carves their regions out of its own
 * NodeRegion. FieldCollection wraps an ArrayList and raises FieldAdded with the new field as
 * sender, which both container classes use to hook each child's LocationChanged, Resize and
 * GotFocus events. When a child's ActualLocation falls outside the container's ClientRectangle,
 * its region is emptied and flagged, and it is rebuilt once the child is back inside.
 * MyDataGridItem is a row that lays its children out left to right at full row height, widens
 * itself to their total width, changes colour on hover, and ends edits on IEditField children when
 * it loses focus.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Security;

namespace WeldeLin.CustomGrid
{
	#region ContainerField
	public class ContainerField : Field
	{
		#region Private Variables
		private FieldCollection childfields = new FieldCollection();
		#endregion

		#region Property Definitions
		public FieldCollection ChildFields
		{
			get{return childfields;}
		}

		/// <summary>
		/// Sums the child widths and ignores their locations, e.g. widths 50 and 80 give 130; an
		/// empty row gives 0.
		/// </summary>
		public int ChildWidth
		{
			get
			{
				int cw = 0;
				for(int i=0; i<childfields.Count; i++)
					cw += ((Field)childfields[i]).Size.Width;
				return cw;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Handlers subscribed here run before any that a subclass adds to the same events, so the
		/// child hooks exist before MyDataGridItem lays the children out.
		/// </summary>
		public ContainerField(object owner, Point location, Size size): base(owner, location, size)
		{
			ChildFields.FieldAdded	+= new EventHandler(ChildFields_FieldAdded);
			LocationChanged			+= new EventHandler(ContainerField_LocationChanged);
			Resize					+= new EventHandler(ContainerField_Resize);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// A child's Location is relative to the container, so a container at (10,20) with a child
		/// at (30,0) puts the child at (40,20).
		/// </summary>
		private void ContainerField_LocationChanged(object sender, EventArgs e)
		{
			foreach(Field f in ChildFields)
				f.ActualLocation = new Point(f.Location.X + this.Location.X, f.Location.Y + this.Location.Y);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The clip keeps children from drawing past the container, and ResetClip stops it from
		/// affecting whatever is painted afterwards.
		/// </summary>
		public override void Paint(PaintEventArgs e)
		{
			// Fill with white color
			e.Graphics.FillRectangle(Brushes.White, actuallocation.X, actuallocation.Y, Size.Width, Size.Height);
			e.Graphics.DrawRectangle(Pens.DimGray, actuallocation.X, actuallocation.Y, Size.Width, Size.Height);
			e.Graphics.SetClip(this.ClientRectangle);
			foreach(Field f in ChildFields)
				f.Paint(e);
			e.Graphics.ResetClip();
		}
		#endregion

		#region Disposal Methods
		/// <summary>
		/// Clear raises FieldRemoved after every child has been disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			foreach(Field f in ChildFields)
				f.Dispose();
			ChildFields.Clear();
		}
		#endregion

		/// <summary>
		/// The container's region is rebuilt at full size, then each contained child's region is
		/// cut out of it, so it ends up covering only the space no child occupies.
		/// </summary>
		private void ContainerField_Resize(object sender, EventArgs e)
		{
			// Reset Nodereigon of the containerfield
			NodeRegion = new Region(new Rectangle(this.actuallocation,this.size));
			
			// Reset the node Region of the fields contained in this container field
			foreach(Field f in ChildFields)
			{
				// Only the child's top-left point is tested, so a child that sticks out past the
				// edge still counts as inside.
				if(this.ClientRectangle.Contains(f.ActualLocation))
				{
					if(f.IsRegionEmpty)
					{	
						f.NodeRegion = new Region(f.ClientRectangle);
					}
					NodeRegion.Exclude(f.NodeRegion);
				}	
				else // IF field is outside the container field region then clear the fields node region.
				{
					f.NodeRegion.MakeEmpty();
					f.IsRegionEmpty = true;
				}
			}
		}

		/// <summary>
		/// A disabled or display-only container swallows mouse input before base handling runs.
		/// </summary>
		protected override void MouseMoveHandler(object sender, MouseEventArgs e)
		{
			if(!_enabled || _displayOnly) return;
			base.MouseMoveHandler (sender, e);
		}

		protected override void MouseDownHandler(object sender, MouseEventArgs e)
		{
			if(!_enabled || _displayOnly) return;
			base.MouseDownHandler (sender, e);
		}

		protected override void MouseUpHandler(object sender, MouseEventArgs e)
		{
			if(!_enabled || _displayOnly) return;
			base.MouseUpHandler (sender, e);
		}

		/// <summary>
		/// FieldCollection passes the added field itself as sender.
		/// </summary>
		private void ChildFields_FieldAdded(object sender, EventArgs e)
		{
			Field fld = (Field)sender;
			fld.LocationChanged	+= new EventHandler(ChildField_LocationChanged);
			fld.Resize			+= new EventHandler(ChildField_Resize);
		}

		/// <summary>
		/// Only a child flagged empty gets a new region; the container's own region is not re-cut
		/// here, only in ContainerField_Resize.
		/// </summary>
		private void ChildField_LocationChanged(object sender, EventArgs e)
		{
			Field fld = (Field)sender; // sender is a field object
			if(this.ClientRectangle.Contains(fld.ActualLocation)) // IF field is located inside of the container field boundaries
			{
				if(fld.IsRegionEmpty)
				{
					fld.NodeRegion = new Region(fld.ClientRectangle);
				}
			}
			else // IF field is outside the container field region then clear the fields node region.
			{
				fld.NodeRegion.MakeEmpty();
				fld.IsRegionEmpty = true;
			}
		}

		private void ChildField_Resize(object sender, EventArgs e)
		{
			Field fld = (Field)sender; 
			if(this.ClientRectangle.Contains(fld.ActualLocation)) // IF Field is contained in the container field
			{
				if(fld.IsRegionEmpty)
				{
					fld.NodeRegion = new Region(fld.ClientRectangle);
				}
			}
			else // IF field is outside the container field region then clear the field. and clear the region
			{
				fld.NodeRegion.MakeEmpty();
				fld.IsRegionEmpty = true;
			}
		}
	}
	#endregion

	
	#region MyDataGridItem

	public class MyDataGridItem : ContainerField
	{
		
		/// <summary>
		/// The starting width comes from the owner, but every later add replaces it with
		/// ChildWidth.
		/// </summary>
		public MyDataGridItem(Control owner, string name, int height): base(owner, new Point(0, 0), new Size(owner.Width, height))
		{
			Name = name;
			
			MouseDown		+= new MouseEventHandler(MyDataGridItem_MouseDown);
			MouseEnter		+= new EventHandler(MyDataGridItem_MouseEnter);
			MouseLeave		+= new EventHandler(MyDataGridItem_MouseLeave);
			ChildFields.FieldAdded += new EventHandler(ChildFields_FieldAdded);
			this.LostFocus	+= new EventHandler(GridItem_LostFocus);
		}

		//********** Events **********//
		private void MyDataGridItem_MouseDown(object sender, MouseEventArgs e)
		{}

		/// <summary>
		/// The parent is invalidated so the new BackColor shows up at once.
		/// </summary>
		private void MyDataGridItem_MouseEnter(object sender, EventArgs e)
		{
			BackColor = Color.LightSteelBlue;
			ParentControl.Invalidate();

		}

		private void MyDataGridItem_MouseLeave(object sender, EventArgs e)
		{
			BackColor = Color.White;
			ParentControl.Invalidate();
		}
		#region delegate grid
		public event EventHandler ChangesMade;
		protected virtual void OnChangesMade()
		{
			EventArgs e = new EventArgs();
			if (ChangesMade != null) 
			{
				ChangesMade(this, e);
			}
		}
		#endregion
		/// <summary>
		/// Every add lays out all the children again from x = 0, e.g. widths 50 and 80 go to x = 0
		/// and x = 50, and the row becomes 130 wide.
		/// </summary>
		private void ChildFields_FieldAdded(object sender, EventArgs e)
		{
			int x = 0;
			for(int i=0; i<ChildFields.Count; i++)
			{
				((Field)ChildFields[i]).Location = new Point(x, 0);
				((Field)ChildFields[i]).Size = new Size(((Field)ChildFields[i]).Size.Width, this.Size.Height);
				x += ((Field)ChildFields[i]).Size.Width;
				
			}
			((Field)sender).GotFocus += new EventHandler(MyDataGridItem_GotFocus);
			Size = new Size(ChildWidth, Size.Height);
		}

		private void MyDataGridItem_GotFocus(object sender, EventArgs e)
		{
			this.Focused = true;
		}

		#region Methods
		/// <summary>
		/// Builds one TitleField per child of this row, with matching widths, taking titles by
		/// child order, so titles needs at least as many entries as ChildFields.
		/// </summary>
		public virtual MyDataGridItem Header(Control owner, Color backcolor, int height, params string[] titles)
		{
			MyDataGridItem header = new MyDataGridItem(owner, "Header", height);
			int i =0;
			TitleField tf;
			foreach(Field f in ChildFields)
			{
				tf = new TitleField(this, f.Size.Width, titles[i], true);
				header.ChildFields.Add(tf);
				tf.BackColor = backcolor;
				i++;
			}
			return header;
		}
		#endregion

		/// <summary>
		/// Leaving the row commits every editable child.
		/// </summary>
		private void GridItem_LostFocus(object sender, EventArgs e)
		{
			foreach(Field f in this.ChildFields)
			{
				if(f is IEditField)
				{
					((IEditField)f).FinishEdit();
				}
			}
		}
	
	}
	#endregion
	
	#region FieldCollection

	public class FieldCollection: IList
	{

		private ArrayList items = new ArrayList();

		public ArrayList Items
		{
			get{return items;}
		}

		#region Constructors
		public FieldCollection()
		{
		}
		
		/// <summary>
		/// AddRange bypasses Add, so no FieldAdded event is raised for these fields.
		/// </summary>
		public FieldCollection(Field[] fields)
		{
			items.AddRange(fields);
		}
		#endregion

		#region ICollection implementation
		public bool IsSynchronized
		{
			get{return false;}
		}

		public int Count
		{
			get{return items.Count;}
		}

		public void CopyTo(System.Array array, int index)
		{
			items.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get{return null;}
		}
		#endregion

		#region IEnumerable implementation
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
		#endregion

		#region IList implementation
		public bool IsReadOnly
		{
			get{return false;}
		}

		/// <summary>
		/// Setting an item replaces it without raising FieldAdded or FieldRemoved.
		/// </summary>
		public object this[int index] 
		{
			get{ return items[index];}
			set{items[index] = value;}
		}

		/// <summary>
		/// FieldRemoved carries the collection as sender, so listeners cannot tell which field
		/// went.
		/// </summary>
		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
			OnFieldRemoved();
		}
		
		/// <summary>
		/// The value must be a Field because it is cast for the FieldAdded sender.
		/// </summary>
		public void Insert(int index, object value)
		{
			items.Insert(index, value);
			OnFieldAdded((Field)value);
		}
		
		/// <summary>
		/// FieldRemoved is raised whether or not the value was in the list.
		/// </summary>
		public void Remove(object value)
		{
			items.Remove(value);
			OnFieldRemoved();
		}
		
		public bool Contains(object value)
		{
			return items.Contains(value);
		}
		
		public void Clear()
		{
			items.Clear();
			OnFieldRemoved();
		}
		
		public int IndexOf(object value)
		{
			return items.IndexOf(value);
		}
		
		public int Add(object value)
		{
			// Add item
			int index = items.Add(value);
			// Raise FieldAdded Event
			OnFieldAdded((Field)value);
			return index;
		}
		public bool IsFixedSize
		{
			get{return false;}
		}
		#endregion
		#region events
		public event EventHandler FieldAdded;
		/// <summary>
		/// Listeners get the added field as sender, not the collection.
		/// </summary>
		protected virtual void OnFieldAdded(Field sender)
		{
			EventArgs e = new EventArgs();
			if (FieldAdded != null) 
			{
				FieldAdded(sender, e);
			}
		}
		public event EventHandler FieldRemoved;
		protected virtual void OnFieldRemoved()
		{
			EventArgs e = new EventArgs();
			if (FieldRemoved != null) 
			{
				FieldRemoved(this, e);
			}
		}
		#endregion
	}

	#endregion

}
