/*
 * Shows a function text in a grid cell and edits it in a DumbFunctionParser laid over the parent
 * control. A mouse click calls StartEdit, which builds the parser from the current Variables and
 * function text and subscribes to its events. Each FunctionChanged from the parser becomes this
 * cell's Function and clears Verified. A VerifyRequested stores the text, closes the editor,
 * repaints and is passed on, as is RightClick. Status chooses the background colour of both the
 * cell and an open parser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.CustomGrid
{

	public class FunctionField : Field, IEditField 
	{

		DumbFunctionParser fp;
		
		bool border = true;
		StringFormat sf = new StringFormat();
		

		protected bool _autoStartEdit = true; 	
	

		public FunctionField(Field owner, int width, string function, bool readOnly  ) : base (owner, new Point(0,0), new Size(width, owner.Size.Height))
		{
			// Assigns the field directly, so constructing the cell raises no FunctionChanged.
			this.function = function;
			_displayOnly = readOnly;
			border = true;
			if (_autoStartEdit)
				this.MouseDown +=new MouseEventHandler(FunctionField_MouseDown);
			LocationChanged +=new EventHandler(FunctionField_LocationChanged);                
			Resize +=new EventHandler(FunctionField_Resize);
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
		}

		string function;
		public string Function
		{
			get
			{
				return this.function;
			}
			
			set
			{
				this.function = value;
				this.OnFunctionChanged();
			}
		}
		bool codemode;
		public bool CodeMode
		{
			get 
			{
				return codemode;
			}
			set
			{
				codemode = value;
				// CodeMode only changes what Paint draws, so a repaint is requested.
				Invalidate(ClientRectangle);
			}
		}
		System.Collections.ArrayList variables;

		/// indicates whether good to go or not:
		bool verified;
		public bool Verified
		{
			get
			{
				return this.verified;
			}
			set
			{
				if (this.verified != value)
				{
					verified = value;
				}
			}
		}

		public System.Collections.ArrayList Variables
		{
			get
			{
				return variables;
			}
			set
			{
				variables = value;
			}
		}

		int status = 0;
		/// <summary>
		/// status of column, good, blase, etc
		/// </summary>
		public int Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
				// Status 0, 1 and 2 give White, MintCream and MistyRose. Any other value is stored
				// but leaves the colours unchanged.
				if (status == 0)
					this.BackColor = Color.White;
				if (status == 1)
					this.BackColor = Color.MintCream;
				if (status == 2)
					this.BackColor = Color.MistyRose;

				// An open editor is recoloured too, so it keeps matching the cell.
				if (fp != null)
				{
					if (status == 0)
						fp.BackColor = Color.White;
					if (status == 1)
						fp.BackColor = Color.MintCream;
					if (status == 2)
						fp.BackColor = Color.MistyRose;
				}
			}
		}

		public override void Paint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(new SolidBrush(BackColor), ActualLocation.X, ActualLocation.Y, Size.Width, Size.Height);
			if (border) e.Graphics.DrawRectangle(new Pen(Color.FromKnownColor(KnownColor.ControlDark)), ActualLocation.X, ActualLocation.Y, Size.Width, Size.Height);
			// In code mode the function text is replaced by a grey prompt.
			if (!codemode)
				e.Graphics.DrawString(function, ParentField.ParentControl.Font, Brushes.Black, ActualLocation.X , ActualLocation.Y + size.Height -  size.Height/2, sf);
			else 
				e.Graphics.DrawString("Click here to edit code", ParentField.ParentControl.Font, Brushes.Gray, ActualLocation.X , ActualLocation.Y + size.Height -  size.Height/2, sf);
		}	

		private void FunctionField_LocationChanged(object sender, EventArgs e)
		{
			if (fp != null)
				fp.Location = new Point(ActualLocation.X + 2, ActualLocation.Y + size.Height/2 - (int)Math.Round(fp.Height/2.0, 0) - 1);
			return;
		}



		public void StartEdit()
		{
			// Disabled or read-only cells never open an editor.
			if (!_enabled | _displayOnly) return;
			// Closing any earlier parser first keeps at most one overlay on the parent.
			FinishEdit();
			fp = new DumbFunctionParser();
			fp.Font = ParentField.ParentControl.Font;
			fp.BackColor = backcolor;
			fp.ForeColor = Color.Blue;
			fp.AutoSize = true;
			fp.Size = new Size(Size.Width - 4, fp.Height);
			fp.Location = new Point(ActualLocation.X + 2, ActualLocation.Y + size.Height/2 - (int)Math.Round(fp.Height/2.0, 0) - 1);
			// These three subscriptions are removed again in FinishEdit.
			fp.FunctionChanged += new EventHandler(fp_FunctionChanged);
			fp.VerifyRequested += new EventHandler(fp_VerifyRequested);
			fp.ShellMode = true;
			fp.Variables = variables;
			fp.FunctionString = function;
			fp.RightClick+=new EventHandler(fp_RightClick);
			ParentField.ParentControl.Controls.Add(fp);
			

			fp.Focus();
			fp.Select(fp.Text.Length, 0);
		}

		public void FinishEdit()
		{
			if (fp != null) 
			{
				// The parser is disabled and sent back before its handlers are removed. Removing a
				// new delegate for the same method and instance detaches the one added in
				// StartEdit.
				fp.Enabled = false;
				fp.SendToBack();
				fp.FunctionChanged -= new EventHandler(fp_FunctionChanged);
				fp.VerifyRequested -= new EventHandler(fp_VerifyRequested);
				fp.RightClick -= new EventHandler(fp_RightClick);
				// The parser is removed and disposed only while it is still among the parent's
				// controls; otherwise it is only detached.
				if (ParentField.ParentControl.Controls.Contains(fp)) 
				{

					ParentField.ParentControl.Controls.Remove(fp);
					fp.Dispose();
				}
				return;
			}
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
		
		

		private void FunctionField_Resize(object sender, EventArgs e)
		{
				if (fp != null)
					fp.Size = new Size(Size.Width - 4, Size.Height - 4);
				return;
		}

		private void fp_FunctionChanged(object sender, EventArgs e)
		{
			// Going through the Function setter raises this cell's FunctionChanged, and any edit
			// marks the function as unverified.
			this.Function = ((DumbFunctionParser)sender).FunctionString;
			this.Verified = false;
		}

		private void fp_VerifyRequested(object sender, EventArgs e)
		{
			// Writing the field skips FunctionChanged and leaves Verified as it was. The editor is
			// closed before listeners of VerifyRequested see the stored text.
			function = ((DumbFunctionParser)sender).FunctionString;
			FinishEdit();
			Invalidate(ClientRectangle);
			this.OnVerifyRequested();
		}

		public event EventHandler VerifyRequested;
		protected virtual void OnVerifyRequested()
		{

			EventArgs e = new EventArgs();

			if( VerifyRequested != null )
			{
				//Invokes the delegates. 
				VerifyRequested(this, e);
			}
		}
		public event EventHandler RightClick;
		protected virtual void OnRightClick()
		{

			EventArgs e = new EventArgs();

			if(RightClick != null )
			{
				//Invokes the delegates. 
				RightClick(this, e);
			}
		}


		public event EventHandler FunctionChanged;
		protected virtual void OnFunctionChanged()
		{

			EventArgs e = new EventArgs();

			if(FunctionChanged != null )
			{
				//Invokes the delegates. 
				FunctionChanged(this, e);
			}
		}

		private void fp_RightClick(object sender, EventArgs e)
		{
			this.OnRightClick();
		}

		private void FunctionField_MouseDown(object sender, MouseEventArgs e)
		{
			if (_autoStartEdit) StartEdit();
			
		}
	}
}
