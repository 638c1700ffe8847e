/*
 * Shows a numeric text box, limited to -15 to 15 with six decimals, under a small image loaded
 * from an embedded resource, and exposes the box's value as LGain. Edits in the box reach
 * subscribers through ValueChanged, but only when the value differs from the last one recorded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for LinearGain.
	/// </summary>
	public class LinearGain : System.Windows.Forms.UserControl
	{		
		public NumericTextBox numericTextBox1;
		private AlphaPictureBox alphaPictureBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;		
		private System.EventHandler hw;
		private double numericvalue;
		public LinearGain()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
			// The default image is a manifest resource of this assembly; SetImage can swap it
			// later for another resource name.
			Assembly asm=Assembly.GetExecutingAssembly();
			Stream strm=asm.GetManifestResourceStream("WeldeLin.bitmaps.gain2.bmp");
			alphaPictureBox1.Image= new Bitmap(strm);

		}
		public double LGain
		{
			get
			{
				return numericTextBox1.Value;
			}
			set
			{
				numericTextBox1.Value=value;
			}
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
			this.numericTextBox1 = new NumericTextBox();
			this.alphaPictureBox1 = new AlphaPictureBox();
			this.SuspendLayout();
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox1.Decimals = 6;
			this.numericTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.numericTextBox1.Location = new System.Drawing.Point(0, 23);
			this.numericTextBox1.Maximum = 15;
			this.numericTextBox1.Minimum = -15;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(41, 18);
			this.numericTextBox1.Suffix = "";
			this.numericTextBox1.TabIndex = 4;
			this.numericTextBox1.Text = "0";
			this.numericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox1.Value = 0;
			this.numericTextBox1.ValueChanged += new System.EventHandler(this.numericTextBox1_ValueChanged);
			// 
			// alphaPictureBox1
			// 
			this.alphaPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.alphaPictureBox1.Location = new System.Drawing.Point(10, 1);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(20, 20);
			this.alphaPictureBox1.TabIndex = 14;
			this.alphaPictureBox1.TabStop = false;
			this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;
			// 
			// LinearGain
			// 
			this.Controls.Add(this.alphaPictureBox1);
			this.Controls.Add(this.numericTextBox1);
			this.Name = "LinearGain";
			this.Size = new System.Drawing.Size(41, 42);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Both accessors are Synchronized, so adding and removing handlers lock on this control
		/// instance.
		/// </summary>
		public event EventHandler ValueChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				hw += value; 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{ 
				hw -= value;
			}
		}
		protected virtual void OnValueChanged() 
		{
			EventArgs e = new EventArgs();
			if (hw != null) 
			{
				hw(this, e);
			}
		}
		
		private void numericTextBox1_ValueChanged(object sender, System.EventArgs e)
		{
			// numericvalue starts at 0, the box's initial Value, so setting 0 raises nothing;
			// setting 3.5 raises once, and setting 3.5 again raises nothing.
			if(numericTextBox1.Value!=numericvalue)
			{
				numericvalue=numericTextBox1.Value;
				OnValueChanged();
			}
		}
		/// <summary>
		/// Write-only: the value is a manifest resource name in this assembly, in the same form the
		/// constructor uses.
		/// </summary>
		public string SetImage{
			set{
				Assembly asm=Assembly.GetExecutingAssembly();
				Stream strm=asm.GetManifestResourceStream(value);
				alphaPictureBox1.Image= new Bitmap(strm);
			}
		}
	}
}
