/*
 * Groups a frequency spinner (3 to 20000, step 1), a gain spinner (-40 to 20, step 0.01) and a
 * three-image bitmap box whose index is exposed as FilterType. The constructor fills the box with
 * the lopass, hipass and allpass images. The ValueChanged event of both spinners and the box's
 * IndexChanged all go to one handler, which raises ParamsChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace WeldeLin
{
	public class FirstOrder : System.Windows.Forms.UserControl
	{
		private MySpinText mySpinText1;
		private MySpinText mySpinText2;
		private BitmapBox bitmapBox1;
		private AlphaLabel alphaLabel1;
		private AlphaLabel alphaLabel2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Backing delegate for ParamsChanged, read by OnParamsChanged.
		/// </summary>
		private System.EventHandler gd;

		public double Frequency
		{
				set{ mySpinText1.CurrentValue = value;}
				get{return mySpinText1.CurrentValue;}
		}

		public double Gain
		{
			set{ mySpinText2.CurrentValue = value;}
			get{return mySpinText2.CurrentValue;}
		}

		public  int FilterType
		{
			set{ bitmapBox1.Index = value;}
			get{return  bitmapBox1.Index;}
		}

		public FirstOrder()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must run after InitializeComponent, because bitmapBox1 is only created there.
			Assembly a = Assembly.GetExecutingAssembly();
			Stream s;
			s= a.GetManifestResourceStream("WeldeLin.bitmaps.lopass.bmp");
			bitmapBox1.B1 = new Bitmap(s);
			s= a.GetManifestResourceStream("WeldeLin.bitmaps.hipass.bmp");
			bitmapBox1.B2 = new Bitmap(s);
			s= a.GetManifestResourceStream("WeldeLin.bitmaps.allpass.bmp");
			bitmapBox1.B3 = new Bitmap(s);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mySpinText1 = new WeldeLin.MySpinText();
			this.mySpinText2 = new WeldeLin.MySpinText();
			this.bitmapBox1 = new WeldeLin.BitmapBox();
			this.alphaLabel1 = new WeldeLin.AlphaLabel();
			this.alphaLabel2 = new WeldeLin.AlphaLabel();
			this.SuspendLayout();
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 1000;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 1;
			this.mySpinText1.Location = new System.Drawing.Point(0, 29);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 1000;
			this.mySpinText1.SetMax = 20000;
			this.mySpinText1.SetMin = 3;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 0;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// mySpinText2
			// 
			this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.mySpinText2.CurrentValue = 0;
			this.mySpinText2.Decimals = 2;
			this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText2.Increment = 0.01;
			this.mySpinText2.Location = new System.Drawing.Point(0, 59);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
			this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText2.SetInitialValue = 0;
			this.mySpinText2.SetMax = 20;
			this.mySpinText2.SetMin = -40;
			this.mySpinText2.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText2.SetSpeed = 1;
			this.mySpinText2.Size = new System.Drawing.Size(60, 20);
			this.mySpinText2.TabIndex = 1;
			this.mySpinText2.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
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
			this.bitmapBox1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.bitmapBox1.ClickChange = true;
			this.bitmapBox1.Index = 0;
			this.bitmapBox1.Location = new System.Drawing.Point(21, 0);
			this.bitmapBox1.Name = "bitmapBox1";
			this.bitmapBox1.Size = new System.Drawing.Size(20, 20);
			this.bitmapBox1.TabIndex = 2;
            this.bitmapBox1.IndexChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// alphaLabel1
			// 
			this.alphaLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.alphaLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.alphaLabel1.Location = new System.Drawing.Point(19, 47);
			this.alphaLabel1.Name = "alphaLabel1";
			this.alphaLabel1.Size = new System.Drawing.Size(49, 17);
			this.alphaLabel1.TabIndex = 3;
			this.alphaLabel1.Text = "Gain (dB)";
			// 
			// alphaLabel2
			// 
			this.alphaLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.alphaLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.alphaLabel2.Location = new System.Drawing.Point(17, 18);
			this.alphaLabel2.Name = "alphaLabel2";
			this.alphaLabel2.Size = new System.Drawing.Size(49, 17);
			this.alphaLabel2.TabIndex = 4;
			this.alphaLabel2.Text = "Freq. (Hz)";
			// 
			// FirstOrder
			// 
			this.Controls.Add(this.bitmapBox1);
			this.Controls.Add(this.mySpinText2);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.alphaLabel1);
			this.Controls.Add(this.alphaLabel2);
			this.Name = "FirstOrder";
			this.Size = new System.Drawing.Size(60, 79);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Custom accessors lock on this instance, so concurrent subscribe and unsubscribe calls
		/// cannot drop a handler from gd.
		/// </summary>
		public event EventHandler ParamsChanged
		{
			add
			{
				lock(this)
				{
					gd += value;
				}
			}

			remove
			{
				lock(this)
				{
					gd -= value;
				}
			}
		}

		/// <summary>
		/// Raises the event with a fresh empty EventArgs. The null check skips the call when nobody
		/// has subscribed.
		/// </summary>
		protected virtual void OnParamsChanged()
		{
			EventArgs  e = new EventArgs();
			if (gd != null)
				gd(this, e);
		}

		/// <summary>
		/// Shared by mySpinText1, mySpinText2 and bitmapBox1.IndexChanged, so any change to one of
		/// the three parameters raises ParamsChanged once.
		/// </summary>
		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnParamsChanged();
		}
	}
}
