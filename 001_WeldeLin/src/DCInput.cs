/*
 * A panel pairing a DC value box with two format boxes kept summing to DataLength, 28 by default.
 * Editing either format box sets the other to DataLength minus its value, then raises ValueChanged
 * once. The valuechanging flag stops the other box's handler from writing back. The value box
 * raises ValueChanged only when its value differs from the last one seen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for DCInput.
	/// </summary>
	public class DCInput : System.Windows.Forms.UserControl
	{
		public WeldeLin.NumericTextBox numericTextBox1;
		private WeldeLin.AlphaPictureBox alphaPictureBox1;
		public WeldeLin.NumericTextBox numericTextBox2;
		private System.Windows.Forms.Label label2;
		public WeldeLin.NumericTextBox numericTextBox3;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		double datalength = 28;			// bit-length of data
		/// <summary>
		/// Starts at a sentinel so the first value-box change after setup is reported.
		/// </summary>
		double numvalue = -99999;
		public event EventHandler ValueChanged;			// NumericTextBox valuechanged
		bool valuechanging = false;

		/// <summary>
		/// Setting this does not recompute the format boxes; the new length applies at the next
		/// format edit.
		/// </summary>
		public double DataLength
		{
			get
			{
				return datalength;
			}
			set
			{
				datalength = value;
			}
		}

		public double DCValue
		{
			get
			{
				return numericTextBox1.Value;
			}
			set
			{
				numericTextBox1.Value = value;
			}
		}

		public double FormatMSB
		{
			get
			{
				return numericTextBox3.Value;
			}
			set
			{
				numericTextBox3.Value = value;
			}
		}

		public double FormatLSB
		{
			get
			{
				return numericTextBox2.Value;
			}
			set
			{
				numericTextBox2.Value = value;
			}
		}

		public DCInput()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// set the image
			System.Reflection.Assembly myAssembly =	System.Reflection.Assembly.GetExecutingAssembly();   
			// The name must match the embedded resource exactly; a wrong name leaves the stream
			// null and the Bitmap construction fails.
			System.IO.Stream myStream = myAssembly.GetManifestResourceStream( "WeldeLin.bitmaps.dc.bmp");
			alphaPictureBox1.Image=new System.Drawing.Bitmap(myStream);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.numericTextBox1 = new WeldeLin.NumericTextBox();
			this.alphaPictureBox1 = new WeldeLin.AlphaPictureBox();
			this.numericTextBox2 = new WeldeLin.NumericTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numericTextBox3 = new WeldeLin.NumericTextBox();
			this.SuspendLayout();
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox1.Decimals = 6;
			this.numericTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.numericTextBox1.Location = new System.Drawing.Point(0, 21);
			this.numericTextBox1.Maximum = 268435456;
			this.numericTextBox1.Minimum = -16;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(47, 18);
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
			this.alphaPictureBox1.Location = new System.Drawing.Point(10, 0);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(20, 20);
			this.alphaPictureBox1.TabIndex = 14;
			this.alphaPictureBox1.TabStop = false;
			this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;
			// 
			// numericTextBox2
			// 
			this.numericTextBox2.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox2.Decimals = 0;
			this.numericTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.numericTextBox2.Location = new System.Drawing.Point(26, 49);
			this.numericTextBox2.Maximum = 28;
			this.numericTextBox2.Minimum = 0;
			this.numericTextBox2.Name = "numericTextBox2";
			this.numericTextBox2.ShowAsRatio = false;
			this.numericTextBox2.Size = new System.Drawing.Size(21, 18);
			this.numericTextBox2.Suffix = "";
			this.numericTextBox2.TabIndex = 16;
			this.numericTextBox2.Text = "23";
			this.numericTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox2.Value = 23;
			this.numericTextBox2.ValueChanged += new System.EventHandler(this.numericTextBox2_ValueChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label2.Location = new System.Drawing.Point(4, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 9);
			this.label2.TabIndex = 17;
			this.label2.Text = "format";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// numericTextBox3
			// 
			this.numericTextBox3.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox3.Decimals = 0;
			this.numericTextBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox3.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.numericTextBox3.Location = new System.Drawing.Point(0, 49);
			this.numericTextBox3.Maximum = 28;
			this.numericTextBox3.Minimum = 0;
			this.numericTextBox3.Name = "numericTextBox3";
			this.numericTextBox3.ShowAsRatio = false;
			this.numericTextBox3.Size = new System.Drawing.Size(23, 18);
			this.numericTextBox3.Suffix = "";
			this.numericTextBox3.TabIndex = 15;
			this.numericTextBox3.Text = "5";
			this.numericTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox3.Value = 5;
			this.numericTextBox3.ValueChanged += new System.EventHandler(this.numericTextBox3_ValueChanged);
			// 
			// DCInput
			// 
			this.Controls.Add(this.numericTextBox2);
			this.Controls.Add(this.numericTextBox3);
			this.Controls.Add(this.alphaPictureBox1);
			this.Controls.Add(this.numericTextBox1);
			this.Controls.Add(this.label2);
			this.Name = "DCInput";
			this.Size = new System.Drawing.Size(47, 67);
			this.ResumeLayout(false);
		}
		#endregion




		protected virtual void OnValueChanged()
		{
			EventArgs e = new EventArgs();
			if (ValueChanged != null)
			{
				ValueChanged(this,e);
			}
		}

		private void numericTextBox1_ValueChanged(object sender, System.EventArgs e)
		{
			// numvalue is updated only after listeners run, so this compares against the value
			// seen before this change.
			if(numvalue!=numericTextBox1.Value)
			{
				OnValueChanged();
				numvalue = numericTextBox1.Value;
			}

		}

		private void numericTextBox2_ValueChanged(object sender, System.EventArgs e)
		{
			if(!valuechanging)
			{
				valuechanging = true;
				// Listeners are notified after this recompute, so during the event the two format
				// fields sum to DataLength.
				numericTextBox3.Value = datalength - numericTextBox2.Value;
				valuechanging = false;
				OnValueChanged();
			}
			// Also reached when this handler runs inside the other box's recompute, where it does
			// nothing but clear the flag.
			valuechanging = false;
		}

		/// <summary>
		/// Mirror of the LSB handler: with DataLength 28, an MSB of 8 sets the LSB to 20.
		/// </summary>
		private void numericTextBox3_ValueChanged(object sender, System.EventArgs e)
		{
			if(!valuechanging)
			{
				valuechanging = true;
				numericTextBox2.Value = datalength - numericTextBox3.Value;
				valuechanging = false;
				OnValueChanged();
			}
			valuechanging = false;
		}

	}
}
