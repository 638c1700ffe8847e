/*
 * A small settings control that pairs an image button with two numeric boxes for upper and lower
 * clip values and two boxes that split a bit width. Edits to the clip boxes are forwarded to the
 * host as ValueChanged. Clicks on the image are forwarded as Clicked. When either split box
 * changes, the other is rewritten so that the two sum to DataLength, and then ValueChanged is
 * raised.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
namespace WeldeLin
{
	public class ClipperCtrl : System.Windows.Forms.UserControl
	{
		public BitmapBox bitmapBox1;
		public NumericTextBox NumTxtClipUp;
		public NumericTextBox NumTxtClipDwn;
		private System.Windows.Forms.Label LblHi;
		private System.Windows.Forms.Label LblLow;
		public NumericTextBox MSBnumTxtBox;
		public NumericTextBox LSBnumTxtBox;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The total that the two split boxes are kept summing to. The designer defaults are 5 and
		/// 23, which add up to this 28.
		/// </summary>
		private double datalength = 28;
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
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ClipperCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// This must come after InitializeComponent, because bitmapBox1 is created there. The
			// resource names must match the embedded bitmap names exactly.
			Assembly assy = Assembly.GetExecutingAssembly() ;
			//Get graphics from embedded bitmap
			System.IO.Stream str1 = assy.GetManifestResourceStream("WeldeLin.bitmaps.ClipUp.bmp");
			bitmapBox1.B1 = new System.Drawing.Bitmap(str1);
			System.IO.Stream str2 = assy.GetManifestResourceStream("WeldeLin.bitmaps.ClipDown.bmp");
			bitmapBox1.B2 = new System.Drawing.Bitmap(str2);
			System.IO.Stream str3 = assy.GetManifestResourceStream("WeldeLin.bitmaps.ClipBoth.bmp");
			bitmapBox1.B3 = new System.Drawing.Bitmap(str3);			
			// Both clip boxes share one handler, so the host cannot tell from ValueChanged which
			// of them changed.
			NumTxtClipUp.ValueChanged += new EventHandler(ClipValue_ValueChanged);
			NumTxtClipDwn.ValueChanged += new EventHandler(ClipValue_ValueChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.LblHi = new System.Windows.Forms.Label();
			this.LblLow = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.LSBnumTxtBox = new WeldeLin.NumericTextBox();
			this.MSBnumTxtBox = new WeldeLin.NumericTextBox();
			this.NumTxtClipUp = new WeldeLin.NumericTextBox();
			this.NumTxtClipDwn = new WeldeLin.NumericTextBox();
			this.bitmapBox1 = new WeldeLin.BitmapBox();
			this.SuspendLayout();
			// 
			// LblHi
			// 
			this.LblHi.AutoSize = true;
			this.LblHi.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblHi.ForeColor = System.Drawing.Color.Gray;
			this.LblHi.Location = new System.Drawing.Point(3, 28);
			this.LblHi.Name = "LblHi";
			this.LblHi.Size = new System.Drawing.Size(13, 9);
			this.LblHi.TabIndex = 3;
			this.LblHi.Text = "Hi";
			// 
			// LblLow
			// 
			this.LblLow.AutoSize = true;
			this.LblLow.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblLow.ForeColor = System.Drawing.Color.Gray;
			this.LblLow.Location = new System.Drawing.Point(-1, 46);
			this.LblLow.Name = "LblLow";
			this.LblLow.Size = new System.Drawing.Size(19, 9);
			this.LblLow.TabIndex = 4;
			this.LblLow.Text = "Low";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Gray;
			this.label1.Location = new System.Drawing.Point(15, 59);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(27, 9);
			this.label1.TabIndex = 7;
			this.label1.Text = "format";
			// 
			// LSBnumTxtBox
			// 
			this.LSBnumTxtBox.AcceptsReturn = true;
			this.LSBnumTxtBox.AcceptsTab = true;
			this.LSBnumTxtBox.BackColor = System.Drawing.SystemColors.Info;
			this.LSBnumTxtBox.Decimals = 0;
			this.LSBnumTxtBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LSBnumTxtBox.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.LSBnumTxtBox.Location = new System.Drawing.Point(29, 67);
			this.LSBnumTxtBox.Maximum = 28;
			this.LSBnumTxtBox.MaxLength = 2;
			this.LSBnumTxtBox.Minimum = 0;
			this.LSBnumTxtBox.Name = "LSBnumTxtBox";
			this.LSBnumTxtBox.ShowAsRatio = false;
			this.LSBnumTxtBox.Size = new System.Drawing.Size(23, 18);
			this.LSBnumTxtBox.Suffix = null;
			this.LSBnumTxtBox.TabIndex = 6;
			this.LSBnumTxtBox.Text = "23";
			this.LSBnumTxtBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.LSBnumTxtBox.Value = 23;
			this.LSBnumTxtBox.ValueChanged += new System.EventHandler(this.MSBTextBox_ValueChanged);
			// 
			// MSBnumTxtBox
			// 
			this.MSBnumTxtBox.AcceptsReturn = true;
			this.MSBnumTxtBox.AcceptsTab = true;
			this.MSBnumTxtBox.BackColor = System.Drawing.SystemColors.Info;
			this.MSBnumTxtBox.Decimals = 0;
			this.MSBnumTxtBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MSBnumTxtBox.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.MSBnumTxtBox.Location = new System.Drawing.Point(4, 67);
			this.MSBnumTxtBox.Maximum = 28;
			this.MSBnumTxtBox.MaxLength = 2;
			this.MSBnumTxtBox.Minimum = 0;
			this.MSBnumTxtBox.Name = "MSBnumTxtBox";
			this.MSBnumTxtBox.ShowAsRatio = false;
			this.MSBnumTxtBox.Size = new System.Drawing.Size(21, 18);
			this.MSBnumTxtBox.Suffix = null;
			this.MSBnumTxtBox.TabIndex = 5;
			this.MSBnumTxtBox.Text = "5";
			this.MSBnumTxtBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.MSBnumTxtBox.Value = 5;
			this.MSBnumTxtBox.ValueChanged += new System.EventHandler(this.LSBBox_ValueChanged);
			// 
			// NumTxtClipUp
			// 
			this.NumTxtClipUp.AcceptsTab = true;
			this.NumTxtClipUp.BackColor = System.Drawing.SystemColors.Info;
			this.NumTxtClipUp.Decimals = 6;
			this.NumTxtClipUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.NumTxtClipUp.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.NumTxtClipUp.Location = new System.Drawing.Point(16, 23);
			this.NumTxtClipUp.Maximum = 100;
			this.NumTxtClipUp.MaxLength = 16;
			this.NumTxtClipUp.Minimum = -16;
			this.NumTxtClipUp.Name = "NumTxtClipUp";
			this.NumTxtClipUp.ShowAsRatio = false;
			this.NumTxtClipUp.Size = new System.Drawing.Size(37, 18);
			this.NumTxtClipUp.Suffix = null;
			this.NumTxtClipUp.TabIndex = 1;
			this.NumTxtClipUp.Text = "1";
			this.NumTxtClipUp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.NumTxtClipUp.Value = 1;
			// 
			// NumTxtClipDwn
			// 
			this.NumTxtClipDwn.AcceptsTab = true;
			this.NumTxtClipDwn.BackColor = System.Drawing.SystemColors.Info;
			this.NumTxtClipDwn.Decimals = 6;
			this.NumTxtClipDwn.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.NumTxtClipDwn.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.NumTxtClipDwn.Location = new System.Drawing.Point(16, 42);
			this.NumTxtClipDwn.Maximum = 100;
			this.NumTxtClipDwn.MaxLength = 16;
			this.NumTxtClipDwn.Minimum = -16;
			this.NumTxtClipDwn.Name = "NumTxtClipDwn";
			this.NumTxtClipDwn.ShowAsRatio = false;
			this.NumTxtClipDwn.Size = new System.Drawing.Size(37, 18);
			this.NumTxtClipDwn.Suffix = null;
			this.NumTxtClipDwn.TabIndex = 2;
			this.NumTxtClipDwn.Text = "-1";
			this.NumTxtClipDwn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.NumTxtClipDwn.Value = -1;
			// 
			// bitmapBox1
			// 
			this.bitmapBox1.B1 = null;
			this.bitmapBox1.B2 = null;
			this.bitmapBox1.B3 = null;
			this.bitmapBox1.B4 = null;
			this.bitmapBox1.B5 = null;
			this.bitmapBox1.B6 = null;
			this.bitmapBox1.B7 = null;
			this.bitmapBox1.B8 = null;
			this.bitmapBox1.B9 = null;
			this.bitmapBox1.ClickChange = true;
			this.bitmapBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bitmapBox1.Index = 0;
			this.bitmapBox1.Location = new System.Drawing.Point(16, 2);
			this.bitmapBox1.Name = "bitmapBox1";
			this.bitmapBox1.Size = new System.Drawing.Size(20, 20);
			this.bitmapBox1.TabIndex = 0;
			this.bitmapBox1.Click += new System.EventHandler(this.bitmapBox1_Click);
			// 
			// ClipperCtrl
			// 
			this.Controls.Add(this.LSBnumTxtBox);
			this.Controls.Add(this.MSBnumTxtBox);
			this.Controls.Add(this.NumTxtClipUp);
			this.Controls.Add(this.NumTxtClipDwn);
			this.Controls.Add(this.LblLow);
			this.Controls.Add(this.LblHi);
			this.Controls.Add(this.bitmapBox1);
			this.Controls.Add(this.label1);
			this.Name = "ClipperCtrl";
			this.Size = new System.Drawing.Size(53, 88);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Event to indicate click
		/// </summary>
		public event EventHandler Clicked;
		protected virtual void OnClicked()
		{
			EventArgs ea = new EventArgs();
			if(Clicked != null)
			{
				Clicked(this,ea);
			}
		}
		public event EventHandler ValueChanged;
		/// <summary>
		/// Raised for clip edits and for split edits alike, with empty EventArgs.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			EventArgs ea = new EventArgs();
			if(ValueChanged != null)
			{
				ValueChanged(this,ea);
			}

		}
		private void ClipValue_ValueChanged(object sender, System.EventArgs e)
		{
			OnValueChanged();
		}
		private void bitmapBox1_Click(object sender, System.EventArgs e)
		{
			OnClicked();
		}
		public int BitmapIndex
		{
			get
			{
				return bitmapBox1.Index;
			}
			set
			{
				bitmapBox1.Index = value;
			}
		}
		public double ClipUpValue
		{
			get
			{
				return NumTxtClipUp.Value;
			}
			set
			{
				NumTxtClipUp.Value = value;
			}
		}
		public double ClipDownValue
		{
			get
			{
				return NumTxtClipDwn.Value;
			}
			set
			{
				NumTxtClipDwn.Value = value;
			}
		}
		public double MSBValue
		{
			get
			{
				return MSBnumTxtBox.Value;
			}
			set
			{
				MSBnumTxtBox.Value = value;
			}
		}
		public double LSBValue
		{
			get
			{
				return LSBnumTxtBox.Value;
			}
			set
			{
				LSBnumTxtBox.Value = value;
			}
		}
		/// <summary>
		/// Guards against re-entry: writing one split box can fire that box's own handler, and the
		/// flag stops the two handlers from bouncing between each other.
		/// </summary>
		bool valuechanging;
		/// <summary>
		/// The designer wires this handler to the LSB box, so it recomputes the MSB box. For
		/// example, LSB 20 gives MSB 28 − 20 = 8.
		/// </summary>
		private void MSBTextBox_ValueChanged(object sender, System.EventArgs e)
		{
			if(!valuechanging)
			{
				valuechanging = true;
				MSBnumTxtBox.Value = datalength - LSBnumTxtBox.Value;
				OnValueChanged();
			}
			valuechanging = false;
		}

		/// <summary>
		/// The designer wires this handler to the MSB box, so it recomputes LSB as datalength minus
		/// MSB.
		/// </summary>
		private void LSBBox_ValueChanged(object sender, System.EventArgs e)
		{
			if(!valuechanging)
			{
				valuechanging = true;
				LSBnumTxtBox.Value = datalength - MSBnumTxtBox.Value;
				OnValueChanged();
			}
			valuechanging = false;
		}

	}
}
