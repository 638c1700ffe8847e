/*
 * Draws a text cell at its ActualLocation and edits it in place by laying a borderless TextBox
 * over the parent field's control. A mouse down calls StartEdit, which replaces any open box;
 * Return copies the box text into the field, calls FinishEdit to remove and dispose the box, then
 * raises TextChanged. The textbox field is non-null only while editing, and the LocationChanged
 * and Resize handlers move and size that box to follow the cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{
	public class TextField:Field,IEditField
	{
		/// <summary>
		/// Shared with subclasses, which can change the alignment after the base constructor sets
		/// Near horizontally and Center vertically.
		/// </summary>
		protected StringFormat sf = new StringFormat();
		
		public StringAlignment Alignment
		{
			get{return sf.Alignment;}
			set{sf.Alignment = value;}
		}
		public StringAlignment LineAlignment
		{
			get{return sf.LineAlignment;}
			set{sf.LineAlignment = value;}
		}
		public string Text 
		{
			get{return text;}
			// Setting Text only repaints; TextChanged is raised only after an edit ends with
			// Return.
			set {text= value; Invalidate(this.ClientRectangle);}
		}
		
		private string text ;
		private TextBox textbox ;
		/// <summary>
		/// Static, so one tooltip slot is shared by every TextField.
		/// </summary>
		private static ToolTip tt;
		
		private bool border = true;
		
		protected bool _autoStartEdit = true;
		
		public TextField (Field owner, int width, string text, bool readOnly):base(owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			this.text = text;
			this._displayOnly = readOnly;
			// _autoStartEdit still holds its initializer value true here, so the handler is always
			// attached; setting AutoStartEdit later takes effect through the check inside
			// TextField_MouseDown.
			if (_autoStartEdit) this.MouseDown += new MouseEventHandler(TextField_MouseDown);
			this.MouseEnter += new EventHandler(TextField_MouseEnter);
			this.MouseLeave += new EventHandler(TextField_MouseLeave);
			this.LocationChanged += new EventHandler(TextField_LocationChanged);
			this.Resize +=new EventHandler(TextField_Resize);
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
		}
		
		/// <summary>
		/// Same as the first constructor, but the caller can turn off the frame drawn in Paint.
		/// </summary>
		public TextField(Field owner, int width, string text, bool border, bool readOnly):base(owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			this.text = text;
			this._displayOnly = readOnly;
			this.border = border;
			if (_autoStartEdit) this.MouseDown += new MouseEventHandler(TextField_MouseDown);
			this.MouseEnter += new EventHandler(TextField_MouseEnter);
			this.MouseLeave += new EventHandler(TextField_MouseLeave);
			this.LocationChanged += new EventHandler(TextField_LocationChanged);
			this.Resize +=new EventHandler(TextField_Resize);
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
		}

		public override void Paint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ActualLocation.X, this.ActualLocation.Y, this.Size.Width, this.Size.Height);
			if (border) e.Graphics.DrawRectangle(new Pen(Color.FromKnownColor(KnownColor.ControlDark)),this.ActualLocation.X, this.ActualLocation.Y, this.Size.Width, this.Size.Height);
			// With Center line alignment the point is the vertical middle: for a height of 25, 25
			// - 25/2 = 13 by integer division.
			e.Graphics.DrawString(this.text, ParentField.ParentControl.Font, Brushes.Black, this.ActualLocation.X, this.ActualLocation.Y + size.Height - (size.Height / 2), sf);
		}
		
		/// <summary>
		/// Starts editing mode for the Textfield.
		/// </summary>
		public void StartEdit()
		{
			// Disabled or display-only fields never open an editor; FinishEdit runs first so at
			// most one box from this field is on the parent.
			if (!_enabled || _displayOnly) return;
			this.FinishEdit();
			textbox = new TextBox();
			textbox.Text = this.text;
			textbox.Font = new Font(ParentField.ParentControl.Font, FontStyle.Regular);
			textbox.ForeColor = Color.Blue;
			textbox.BorderStyle = BorderStyle.None;
			textbox.AutoSize = true;
			textbox.Size = new Size(this.Size.Width - 4, textbox.Height);
			// Centres the box in the cell: a cell height of 24 and a box height of 20 give Y + 12
			// - 10 - 1 = Y + 1.
			textbox.Location = new Point(this.ActualLocation.X + 2, this.ActualLocation.Y + size.Height/2 - (int)Math.Round(textbox.Height/2.0,0) - 1);
			textbox.KeyDown += new KeyEventHandler(t_KeyDown);
			ParentField.ParentControl.Controls.Add(textbox);
			textbox.Focus();
			// Puts the caret after the last character without selecting any text.
			textbox.Select(textbox.Text.Length, 0);
		}
		/// <summary>
		/// Determines is this field will turn to edit mode once clicked on(Default is true).
		/// </summary>
		public bool AutoStartEdit
		{
			get{return _autoStartEdit;}
			set{_autoStartEdit = value;}
		}
		/// <summary>
		/// Finishes edit mode of the Textfield.
		/// </summary>
		public void FinishEdit()
		{
			if (textbox != null) 
			{
				ParentField.ParentControl.Controls.Remove(textbox);
				textbox.Dispose();
				textbox = null;
			}
		}

		/// <summary>
		/// Raised when the text has been changed. (Raised after finishing editing the field, i.e. after pressing enter or clicking outside the textfield).
		/// </summary>
		public event EventHandler TextChanged;
		/// <summary>
		/// Raises the TextChanged event.
		/// </summary>
		protected virtual void OnTextChanged()
		{
			EventArgs e = new EventArgs();
			if (this.TextChanged != null) this.TextChanged(this,e);
		}
		
		protected override void Dispose(bool disposing)
		{
			// Removes the overlay box from the parent's controls before the field itself is
			// released.
			this.FinishEdit();
			base.Dispose(disposing);
		}

		#region Private/protected methods
		private void t_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				this.text = ((TextBox)sender).Text;
				this.FinishEdit();
				this.OnTextChanged();
			}
		}
		
		private void TextField_MouseEnter(object sender, EventArgs e)
		{
			float len = text.Length * ParentField.ParentControl.Font.SizeInPoints;
		}
		private void TextField_MouseLeave(object sender, EventArgs e)
		{
			if (tt != null)
			{
				tt.Dispose();
				tt = null;
			}
		}
		private void TextField_LocationChanged(object sender, EventArgs e)
		{
			// Follows a moved cell at a fixed (2, 2) inset instead of the centred position
			// StartEdit uses.
			if (this.textbox != null) this.textbox.Location = new Point(this.ActualLocation.X +2 , this.ActualLocation.Y + 2);
		}
		private void TextField_Resize(object sender, EventArgs e)
		{
			if (this.textbox != null) this.textbox.Size = new Size(this.Size.Width - 4, this.Size.Height - 4);
		}
		private void TextField_MouseDown(object sender, MouseEventArgs e)
		{
			if (_autoStartEdit) this.StartEdit();
		}
		#endregion Private/protected methods
	}
}
