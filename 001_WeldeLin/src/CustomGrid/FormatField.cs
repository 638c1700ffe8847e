/*
 * Shows a numeric format, written as "integer.fraction" widths, in a grid cell and lets the user
 * edit it in a FormatTextBox laid over the parent control. A mouse click calls StartEdit, which
 * places the box over the cell. Pressing Return copies the box's Format back through the Format
 * setter, which parses the widths and raises ValueChanged. LocationChanged and Resize keep an open
 * box aligned with the cell, and FinishEdit or Dispose removes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{

	public class FormatField : Field, IEditField 
	{

		/// <summary>
		/// The open editor overlay, or null before the first StartEdit.
		/// </summary>
		FormatTextBox numericbox;  
		string format;
		int intwidth;
		int fracwidth;
		public string Format
		{
			get 
			{
				return format;
			}
			set
			{
				format = value;
				// For example "5.23" splits into two parts and gives IntegerWidth 5 and
				// FractionalWidth 23, while "5" gives 5 and 0. Three or more parts leave both
				// widths as they were. A non-numeric part makes Int32.Parse throw before
				// ValueChanged is raised.
				string [] splitstring = format.Split('.');
				if (splitstring.Length == 2) 
				{
					intwidth = Int32.Parse(splitstring[0]);
					fracwidth = Int32.Parse(splitstring[1]);
				}
				else if (splitstring.Length == 1) 
				{
					intwidth = Int32.Parse(splitstring[0]);
					fracwidth = 0;
				}
				OnValueChanged();
			}
			
		}
		public int IntegerWidth
		{
			get
			{
				return intwidth;
			}
		}
		public int FractionalWidth
		{
			get
			{
				return fracwidth;
			}
		}
		bool border = true;
		StringFormat sf = new StringFormat();
		

		/// <summary>
		/// Field initializers run before the constructor bodies, so this is true there and the
		/// MouseDown handler is always attached. AutoStartEdit later only decides whether that
		/// handler acts.
		/// </summary>
		protected bool _autoStartEdit = true; 	
	

		public FormatField(Field owner, int width, string format, bool readOnly  ) : base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			Format = format;
			_displayOnly = readOnly;
			LocationChanged +=new EventHandler(FormatField_LocationChanged);                
			Resize +=new EventHandler(FormatField_Resize);
			if (_autoStartEdit)this.MouseDown +=new MouseEventHandler(FormatField_MouseDown);
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
		}

		public FormatField(Field owner, int width, string format, bool border, bool readOnly  ) : base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			Format = format;
			_displayOnly = readOnly;
			this.border = border;
			LocationChanged +=new EventHandler(FormatField_LocationChanged);                
			Resize +=new EventHandler(FormatField_Resize);
			if (_autoStartEdit)this.MouseDown +=new MouseEventHandler(FormatField_MouseDown);
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
		}


		public FormatField(Field owner, int width, int maxbits, bool readOnly  ) : base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			

			// Any other maxbits leaves Format unset and both widths at zero.
			if (maxbits == 28)Format = "5.23";
			if (maxbits == 22)Format="2.20";
	
			_displayOnly = readOnly;
			LocationChanged +=new EventHandler(FormatField_LocationChanged);                
			Resize +=new EventHandler(FormatField_Resize);
			if (_autoStartEdit)this.MouseDown +=new MouseEventHandler(FormatField_MouseDown);
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
		}

		public override void Paint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(new SolidBrush(BackColor), ActualLocation.X, ActualLocation.Y, Size.Width, Size.Height);
			if (border) e.Graphics.DrawRectangle(new Pen(Color.FromKnownColor(KnownColor.ControlDark)), ActualLocation.X, ActualLocation.Y, Size.Width, Size.Height);
			// Y + height - height/2 is the vertical middle rounded up, e.g. Y + 11 for a height of
			// 21, and LineAlignment Center centres the text on it.
			e.Graphics.DrawString(format, ParentField.ParentControl.Font, Brushes.Black, ActualLocation.X , ActualLocation.Y + size.Height -  size.Height/2, sf);						
		}	
		private void t_KeyDown(object sender, KeyEventArgs e)
		{
			// Return commits the typed format: the setter re-parses it and raises ValueChanged
			// before the box is disposed.
			if (e.KeyData == Keys.Return)
			{
				Format = ((FormatTextBox)sender).Format;
				((FormatTextBox)sender).Dispose();
			}
		}

	
		private void FormatField_LocationChanged(object sender, EventArgs e)
		{
			if (numericbox != null)
				numericbox.Location = new Point(ActualLocation.X + 2, ActualLocation.Y + size.Height/2 - (int)Math.Round(numericbox.Height/2.0, 0) - 1);
			return;
		}



		public void StartEdit()
		{
			// Disabled or read-only cells never open an editor.
			if (!_enabled | _displayOnly) return;
			// Closing any earlier box first keeps at most one overlay on the parent.
			FinishEdit();
			numericbox = new FormatTextBox();
			// The text is rebuilt from the widths, so a format of "5" is shown as "5.0".
			numericbox.Text = intwidth.ToString() + "." + fracwidth.ToString();
			numericbox.Font = ParentField.ParentControl.Font;
			numericbox.ForeColor = Color.Blue;
			numericbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			numericbox.AutoSize = true;
			numericbox.Size = new Size(Size.Width - 4, numericbox.Height);
			numericbox.Location = new Point(ActualLocation.X + 2, ActualLocation.Y + size.Height/2 - (int)Math.Round(numericbox.Height/2.0, 0) - 1);
			numericbox.KeyDown +=new KeyEventHandler(t_KeyDown);
			ParentField.ParentControl.Controls.Add(numericbox);
			numericbox.Show();
			numericbox.Focus();
			numericbox.Select(numericbox.Text.Length, 0);
		}

		public void FinishEdit()
		{
			// The box is removed and disposed only while it is still among the parent's controls.
			if (numericbox != null && ParentField.ParentControl.Controls.Contains(numericbox)) 
			{

				ParentField.ParentControl.Controls.Remove(numericbox);
				numericbox.Dispose();
			}
			return;

		}

		public bool AutoStartEdit
		{
			get 
			{
				return _autoStartEdit;
			}
			set
			{
				_autoStartEdit = value;
			}
		}


		protected override void Dispose( bool disposing )
		{
			FinishEdit();
			base.Dispose (disposing );
		}
		
		

		private void FormatField_Resize(object sender, EventArgs e)
		{
			if (numericbox != null)
			numericbox.Size = new Size(Size.Width - 4, Size.Height - 4);
			return;
		
		}

		public event EventHandler ValueChanged;
		protected virtual void OnValueChanged()
		{

			EventArgs e = new EventArgs();

			if(ValueChanged != null )
			{
				//Invokes the delegates. 
				ValueChanged(this, e);
			}
		}

		private void FormatField_MouseDown(object sender, MouseEventArgs e)
		{
			if (_autoStartEdit) StartEdit();
		}

	}
}
