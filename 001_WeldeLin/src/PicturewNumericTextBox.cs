/*
 * Combines a picture, a caption label and a NumericTextBox with Minimum 6 and Maximum 22 into one
 * small control. StepSlew reads and writes the box's value, and each change of that value is
 * passed on as StepChanged. BitmapName loads the picture from the assembly's embedded resources.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing;

namespace WeldeLin
{
	public class PicturewNumericTextBox : System.Windows.Forms.UserControl
	{
		private AlphaPictureBox alphaPictureBox1;
		private System.ComponentModel.Container components = null;
		public NumericTextBox numericTextBox1;
		private System.Windows.Forms.Label label2;
		


		private string bitmapname;
		

		public AlphaPictureBox PictureBox
		{
			get 
			{
				return alphaPictureBox1;
			
			}
			set
			{
				alphaPictureBox1 = value;
			}
		}

		/// <summary>
		/// Reads and writes the numeric box directly; no copy is kept here.
		/// </summary>
		public double StepSlew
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

		/// <summary>
		/// Write-only; the colour goes straight to the picture box, which starts with White.
		/// </summary>
		public Color TransparentColor 
		{
			set
			{
				alphaPictureBox1.TransparentColor = value;
			}
		}

		public string BitmapName 
		{
			get
			{
				return bitmapname;
			}
			set
			{
				// The name is stored before loading, so BitmapName returns it even when the load
				// fails.
				bitmapname = value;
				System.Reflection.Assembly thisExe;
				thisExe = System.Reflection.Assembly.GetExecutingAssembly();
				// The resource name is the prefix plus the given name, for example "a.bmp" becomes
				// "WeldeLin.bitmaps.a.bmp". An unknown name gives a null stream, the
				// Bitmap constructor throws, and the empty catch leaves the earlier image in
				// place.
				System.IO.Stream file = thisExe.GetManifestResourceStream("WeldeLin.bitmaps." + bitmapname);
				try
				{
					alphaPictureBox1.Image = new Bitmap(file);
				}
				catch{}
				return;
			}
		}
	
		public PicturewNumericTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.alphaPictureBox1 = new AlphaPictureBox();
			this.numericTextBox1 = new NumericTextBox();
			this.label2 = new System.Windows.Forms.Label();

			this.SuspendLayout();
			
			// alphaPictureBox1
			// 
			this.alphaPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.alphaPictureBox1.Location = new System.Drawing.Point(9, 0);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(20, 20);
			this.alphaPictureBox1.TabIndex = 13;
			this.alphaPictureBox1.TabStop = false;
			this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;

			this.numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox1.Decimals = 0;
			this.numericTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox1.ForeColor = System.Drawing.Color.DarkGray;
			this.numericTextBox1.Location = new System.Drawing.Point(0, 39);
			this.numericTextBox1.Maximum = 22;
			this.numericTextBox1.Minimum = 6;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(38, 18);
			this.numericTextBox1.Suffix = "";
			this.numericTextBox1.TabIndex = 15;
			this.numericTextBox1.Text = "12";
			this.numericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox1.Value = 12;
			this.numericTextBox1.ValueChanged += new System.EventHandler(this.numericTextBox1_ValueChanged);

			// label2
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.DarkGray;
			this.label2.Location = new System.Drawing.Point(-3, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 18);
			this.label2.TabIndex = 16;
			this.label2.Text = "SW Slew Rate";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.Controls.Add(numericTextBox1);
			this.Controls.Add(label2);
			this.Controls.Add(alphaPictureBox1);
			
			this.Name = "PicturewNumericTextBox";
			this.Size = new System.Drawing.Size(39, 57);
			this.ResumeLayout(false);
		

		}
		#endregion

		#region Event handling
		/// <summary>
		/// Raised once for each ValueChanged of the numeric box, with empty event arguments.
		/// </summary>
		public event EventHandler StepChanged;
		protected virtual void OnStepChanged()
		{

			EventArgs e = new EventArgs();

			if(StepChanged != null )
			{
				//Invokes the delegates. 
				StepChanged(this, e);
			}
		}


		#endregion


		private void numericTextBox1_ValueChanged(object sender, EventArgs e)
		{
			this.OnStepChanged();
		}


	}
}
