/*
 * Displays a double in a grid cell and edits it through a NumericTextBox placed over the cell in
 * the parent control. With AutoStartEdit on, a mouse press calls StartEdit. StartEdit closes any
 * earlier editor, then creates a new box with Minimum, Maximum and two decimals, adds it to the
 * parent's controls and focuses it. Pressing Enter in the box copies its value into Value, which
 * repaints and raises ValueChanged. The box stays open until FinishEdit or Dispose removes it, and
 * location and size changes keep an open box aligned with the field.
 */
namespace WeldeLin.CustomGrid

{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;	

	public class NumericField : Field, IEditField
	{
		/// <summary>
		/// Defaults are value 0 and range -100..100; the constructor taking border and readOnly
		/// keeps this range.
		/// </summary>
		private double val = 0;
		private double min = -100;
		private double max = 100;

		private bool border = true;

		public double Value 
		{
			get {return val;}
			set 
			{
				// Assigning the current value does nothing. NaN never equals itself, so assigning
				// NaN always repaints and raises ValueChanged.
				if (val != value)
				{
					val = value;
					this.Invalidate(this.ClientRectangle);
					OnValueChanged();
				}
			}
		}

		/// <summary>
		/// Minimum and Maximum are not applied to Value; they are only passed to the editor box the
		/// next time StartEdit runs.
		/// </summary>
		public double Minimum
		{
			get {return min;}
			set {min = value;}
		}

		public double Maximum
		{
			get {return max;}
			set {max = value;}
		}

		NumericTextBox numericbox;

		/// <summary>
		/// Left-aligned and vertically centred on the y passed to DrawString.
		/// </summary>
		System.Drawing.StringFormat sf = new StringFormat();

		public NumericField(Field owner, int width, double val, bool readOnly, double min, double max) :
			base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			this.val = val;
			this._displayOnly = readOnly;
			// The initializer of _autoStartEdit has already run, so this is true here and the
			// handler is always attached; turning AutoStartEdit off later still works because the
			// handler checks it again.
			if (this._autoStartEdit)
				this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NumericField_MouseDown);
			this.LocationChanged += new EventHandler(NumericField_LocationChanged);
			this.Resize += new EventHandler(NumericField_Resize);
			this.min = min;
			this.max = max;

			this.sf.Alignment = StringAlignment.Near;
			this.sf.LineAlignment = StringAlignment.Center;
		}

		public NumericField(Field owner, int width, double val, bool readOnly) :
			base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			// Without explicit bounds the editor is given the full double range.
			this.min = double.MinValue;
			this.max = double.MaxValue;
			
			this.val = val;
			this._displayOnly = readOnly;
			if (this._autoStartEdit)
				this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NumericField_MouseDown);
			this.LocationChanged += new EventHandler(NumericField_LocationChanged);
			this.Resize += new EventHandler(NumericField_Resize);

			this.sf.Alignment = StringAlignment.Near;
			this.sf.LineAlignment = StringAlignment.Center;
		}

		public NumericField(Field owner, int width, double value, bool border, bool readOnly) :
			base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			this.val = value;
			this._displayOnly = readOnly;
			this.border = border;
			// Attached unconditionally; the handler checks the flag on each press.
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NumericField_MouseDown);
			this.LocationChanged += new EventHandler(NumericField_LocationChanged);
			this.Resize += new EventHandler(NumericField_Resize);

			this.sf.Alignment = StringAlignment.Near;
			this.sf.LineAlignment = StringAlignment.Center;
		}

		public override void Paint (System.Windows.Forms.PaintEventArgs e)
		{
			if (_enabled)
			{
				e.Graphics.FillRectangle(new SolidBrush(this.BackColor), ActualLocation.X, ActualLocation.Y, this.Size.Width, this.Size.Height);
			
				if (border)
					e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlDark)), this.ActualLocation.X, this.ActualLocation.Y, this.Size.Width, this.Size.Height);
				// Text is centred on Y + (Height - Height/2): Y+10 for height 20, Y+11 for height
				// 21.
				e.Graphics.DrawString(this.val.ToString(), this.ParentField.ParentControl.Font, Brushes.Black, this.ActualLocation.X, (float)(ActualLocation.Y + (this.size.Height - (size.Height / 2))), sf);

			}
			else
			{
				// Disabled: hatched background and dim grey text, with no editor opened on press.
				e.Graphics.FillRectangle(new HatchBrush(HatchStyle.BackwardDiagonal, Color.Gainsboro, Color.White), this.ClientRectangle);
				if (border)
					e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlDark)), this.ActualLocation.X, this.ActualLocation.Y, this.Size.Width, this.Size.Height);
				e.Graphics.DrawString(this.val.ToString(), this.ParentField.ParentControl.Font, Brushes.DimGray, this.ActualLocation.X, (float)(ActualLocation.Y + (this.size.Height - (size.Height / 2))), sf);
			}
		}

		private void NumericField_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this._autoStartEdit) this.StartEdit();
		}

		private void t_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Enter commits; the box stays open and handles every other key itself.
			if (e.KeyData == System.Windows.Forms.Keys.Return)
			{
				this.Value = ((NumericTextBox)sender).Value;
			}
		}

		private void NumericField_LocationChanged(object sender, EventArgs e)
		{
			// Keeps an open editor two pixels in from the left and vertically centred, with the
			// same formula as StartEdit.
			if (numericbox != null)
				numericbox.Location = new Point(ActualLocation.X + 2, ActualLocation.Y + ((size.Height) / 2) - (int)Math.Round(numericbox.Height / 2.0, 0) - 1);
		}

		/// <summary>
		/// Each call closes an editor still open and creates and adds a new one.
		/// </summary>
		public void StartEdit ()
		{
			// Nothing is edited on disabled or display-only fields.
			if (!_enabled | _displayOnly)
				return;
			// An earlier editor is removed first, so repeated calls do not stack boxes.
			this.FinishEdit();
			numericbox = new NumericTextBox();
			numericbox.Text = this.val.ToString();
			numericbox.Font = this.ParentField.ParentControl.Font;
			numericbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			numericbox.Minimum = this.min;
			numericbox.Maximum = this.max;
			numericbox.ForeColor = System.Drawing.Color.Blue;
			numericbox.AutoSize = true;
			// The box is the field's width minus 4, and AutoSize decides its height. Example:
			// field height 20 and box height 17 give y = Y + 10 - 8 - 1 = Y + 1, since Math.Round
			// rounds 8.5 to the even 8.
			numericbox.Size = new Size(this.Size.Width - 4, numericbox.Height);
			numericbox.Location = new Point(ActualLocation.X + 2, ActualLocation.Y + (size.Height / 2) - (int)Math.Round(numericbox.Height / 2.0, 0) - 1);
			numericbox.KeyDown += new System.Windows.Forms.KeyEventHandler(t_KeyDown);
			((NumericTextBox)numericbox).Decimals = 2;
			// The box is added to the parent control, not to the field, so its location uses the
			// same coordinates as ActualLocation.
			this.ParentField.ParentControl.Controls.Add(numericbox);
			numericbox.Focus();
			// Puts the caret after the last character with nothing selected.
			numericbox.Select(numericbox.Text.Length, 0);
		}

		public void FinishEdit ()
		{
			// The box is removed and disposed only while it is still in the parent's controls; the
			// reference is kept, so later calls find it gone and do nothing.
			if (numericbox != null)
			{
				if (this.ParentField.ParentControl.Controls.Contains(numericbox))
				{
					this.ParentField.ParentControl.Controls.Remove(numericbox);
					numericbox.Dispose();
				}
			}
		}

		protected bool _autoStartEdit = true;
		public bool AutoStartEdit
		{
			get {return _autoStartEdit;}
			set {_autoStartEdit = value;}
		}

		protected override void Dispose(bool disposing)
		{
			// Closes the editor first so no box remains in the parent's controls after the field
			// is disposed.
			this.FinishEdit();
			base.Dispose (disposing);
		}

		private void NumericField_Resize(object sender, EventArgs e)
		{
			// StartEdit keeps the box's own height, but a resize sets it to the field's height
			// minus 4.
			if (this.numericbox != null)
				numericbox.Size = new Size(this.Size.Width - 4, this.Size.Height - 4);
		}		
		
		/// <summary>
		/// This event is raised whenever the value changes.
		/// </summary>
		private event EventHandler ch;
		public event EventHandler ValueChanged
		{
			add 	{this.ch += value;}
			remove 	{this.ch -= value;}
		}

		protected virtual void OnValueChanged() 
		{
			EventArgs e = new EventArgs();
			// The delegate is null when nobody has subscribed.
			if (ch != null)
				ch(this, e);
		}
	}
}
