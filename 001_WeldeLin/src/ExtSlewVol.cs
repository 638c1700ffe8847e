/*
 * A small labelled input for a whole-number slew rate step. StepSize reads and writes the inner
 * numeric box directly. Any change to that box, whether typed by the user or set through StepSize,
 * is raised again as this control's StepChanged event. Listeners therefore need to handle only
 * this control's event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for ExtSlewVol.
	/// </summary>
	public class ExtSlewVol : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		public NumericTextBox numericTextBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public ExtSlewVol()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Passes straight through to numericTextBox1.Value with no range check of its own. The
		/// designer settings below give the box a minimum of 1, a maximum of 23, zero decimals and
		/// a start value of 12.
		/// </summary>
		public double StepSize
		{
			get
			{
				return(this.numericTextBox1.Value);
			}
			set
			{
				this.numericTextBox1.Value = value;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.numericTextBox1 = new NumericTextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.DarkGray;
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 18);
			this.label1.TabIndex = 7;
			this.label1.Text = "SW Slew Rate";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox1.Decimals = 0;
			this.numericTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox1.ForeColor = System.Drawing.Color.DarkGray;
			this.numericTextBox1.Location = new System.Drawing.Point(1, 18);
			this.numericTextBox1.Maximum = 23;
			this.numericTextBox1.Minimum = 1;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(48, 18);
			this.numericTextBox1.Suffix = "";
			this.numericTextBox1.TabIndex = 6;
			this.numericTextBox1.Text = "12";
			this.numericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox1.Value = 12;
			this.numericTextBox1.ValueChanged += new System.EventHandler(this.numericTextBox1_ValueChanged);
			// 
			// ExtSlewVol
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericTextBox1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ExtSlewVol";
			this.Size = new System.Drawing.Size(52, 37);
			this.ResumeLayout(false);

		}
		#endregion

		public event System.EventHandler StepChanged;

		/// <summary>
		/// Creates a fresh empty EventArgs and raises StepChanged only when a handler is attached.
		/// With no subscribers, a value change has no effect outside this control.
		/// </summary>
		protected virtual void OnStepChanged()
		{
			EventArgs e = new EventArgs();
			if(StepChanged != null)
			{
				StepChanged(this, e);
			}
		}

		private void numericTextBox1_ValueChanged(object sender, System.EventArgs e)
		{
			OnStepChanged();
		}
	}
}
