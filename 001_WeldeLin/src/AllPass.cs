/*
 * Presents a small frequency editor whose values live in an AllPassSettings window: the spinner,
 * or Enter in the text box, sets a frequency that is copied into the text and into
 * APSettings.Peaking.Frequency. Changes made in the settings window come back through its
 * ParamsChanged event, refresh the spinner and text, and are re-raised as this control's own
 * ParamsChanged. Double-clicking opens that window beside the cursor. Frequency, Gain and Q read
 * and write Peaking directly, so APSettings must exist; the constructor creates it before any
 * handler can use it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for AllPass.
	/// </summary>
	/// 
	public class AllPass : System.Windows.Forms.UserControl
	{
		private BitmapBox bitmapBox1;
		private System.Windows.Forms.TextBox textBox1;
		private MySpin mySpin1;
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private AllPassSettings apsettings;
		public int goo;
		public AllPass()
		{		
			InitializeComponent();
			// Created first because every handler and property below dereferences APSettings.
			APSettings = new AllPassSettings(this);
			APSettings.Peaking.mySpinText1.Enabled = false;
			apsettings.Peaking.myslider1.Enabled = false;
			APSettings.ParamsChanged += new EventHandler(APSettings_ParamsChanged);
			bitmapBox1.Clear();
			try
			{
				// A missing embedded bitmap yields a null stream, the Bitmap constructor throws,
				// and the empty catch leaves B1 as it was before this step.
				System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				System.IO.Stream myStream= myAssembly.GetManifestResourceStream("WeldeLin.bitmaps.allpass.bmp");
				bitmapBox1.B1 = new Bitmap(myStream);
			}
			catch
			{}	
		}
		public AllPassSettings APSettings
		{
			get
			{
				return apsettings;
			}
			set
			{
				apsettings = value;
			}
		}
		public bool ShowSettings
		{
			get
			{
				return showsettings;
			}
			set
			{
				showsettings = value;
			}
		}
		private bool showsettings = true;

		private void FillRoundedRectangle(RectangleF rect, float radius, Graphics g, Brush b)
		{
		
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AllPass));
			this.bitmapBox1 = new BitmapBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.mySpin1 = new MySpin();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bitmapBox1
			// 
			this.bitmapBox1.B1 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B1")));
			this.bitmapBox1.B2 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B2")));
			this.bitmapBox1.B3 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B3")));
			this.bitmapBox1.B4 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B4")));
			this.bitmapBox1.B5 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B5")));
			this.bitmapBox1.B6 = null;
			this.bitmapBox1.B7 = null;
			this.bitmapBox1.B8 = null;
			this.bitmapBox1.B9 = null;
			this.bitmapBox1.ClickChange = false;
			this.bitmapBox1.Index = 0;
			this.bitmapBox1.Location = new System.Drawing.Point(10, 0);
			this.bitmapBox1.Name = "bitmapBox1";
			this.bitmapBox1.Size = new System.Drawing.Size(20, 20);
			this.bitmapBox1.TabIndex = 9;
			this.bitmapBox1.DoubleClick += new System.EventHandler(this.AllPass_DoubleClick);
			// 
			// textBox1
			// 
			this.textBox1.AutoSize = false;
			this.textBox1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.textBox1.Location = new System.Drawing.Point(3, 41);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(34, 12);
			this.textBox1.TabIndex = 8;
			this.textBox1.Text = "1000";
			this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// mySpin1
			// 
			this.mySpin1.CurrentValue = 1000;
			this.mySpin1.Decimals = 0;
			this.mySpin1.ForeColor = System.Drawing.Color.Gray;
			this.mySpin1.Increment = 1;
			this.mySpin1.Location = new System.Drawing.Point(9, 20);
			this.mySpin1.Name = "mySpin1";
			this.mySpin1.SetArrowDirection = WeldeLin.Directions.leftright;
			this.mySpin1.SetButtonColor = System.Drawing.Color.LightSteelBlue;
			this.mySpin1.SetInitialValue = 1000;
			this.mySpin1.SetMax = 60000;
			this.mySpin1.SetMin = 20;
			this.mySpin1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpin1.SetSpeed = 1;
			this.mySpin1.Size = new System.Drawing.Size(20, 20);
			this.mySpin1.TabIndex = 7;
			this.mySpin1.ValueChanged += new System.EventHandler(this.mySpin1_ValueChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label1.Location = new System.Drawing.Point(5, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 12);
			this.label1.TabIndex = 6;
			this.label1.Text = "Freq.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// AllPass
			// 
			this.Controls.Add(this.bitmapBox1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.mySpin1);
			this.Controls.Add(this.label1);
			this.Name = "AllPass";
			this.Size = new System.Drawing.Size(41, 63);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.AllPass_Paint);
			this.DoubleClick += new System.EventHandler(this.AllPass_DoubleClick);
			this.ResumeLayout(false);

		}
		#endregion

		private void AllPass_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
			// Pads the text box bounds by one pixel on the left, four above and four below:
			// textBox1 at (3,41) sized 34x12 gives the rectangle (2,37,35,20), with LightSteelBlue
			// at alpha 150 and a corner radius of 3.
			FillRoundedRectangle(new RectangleF(textBox1.Location.X-1,textBox1.Location.Y-4,textBox1.Width+1,textBox1.Height+8),3,e.Graphics,new SolidBrush(Color.FromArgb(150,Color.LightSteelBlue)));			
		}

		private void mySpin1_ValueChanged(object sender, System.EventArgs e)
		{
			textBox1.Text = mySpin1.CurrentValue.ToString();
			APSettings.Peaking.Frequency = mySpin1.CurrentValue;			
		}

		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if(e.KeyData == Keys.Enter)
			{
				try
				{

					// Only whole numbers parse, so text such as "abc" or "1000.5" throws and the
					// catch restores the spinner's current value. The result is clamped
					// inclusively: with the designer limits, 70000 becomes 60000 and 5 becomes 20.
					double temp = Convert.ToInt32(textBox1.Text);
					if(temp >= mySpin1.SetMax)
					{
						mySpin1.CurrentValue = mySpin1.SetMax;
					}
					else if(temp <= mySpin1.SetMin)
					{
						mySpin1.CurrentValue = mySpin1.SetMin;
					}
					else
					{
						mySpin1.CurrentValue = temp;
					}
				}
				catch
				{
					
					textBox1.Text = mySpin1.CurrentValue.ToString();
				}
			}
		}

		private void AllPass_DoubleClick(object sender, System.EventArgs e)
		{
			
			if(ShowSettings)
			{
				if(APSettings == null)
				{
					apsettings = new AllPassSettings(this);					
				}
				// Places the window 50 pixels right of and 50 pixels above the cursor, in screen
				// coordinates.
				APSettings.DesktopLocation = new Point(MousePosition.X+50,MousePosition.Y-50);			
				APSettings.Show();
			}
		}
		private EventHandler bb;

		public event EventHandler ParamsChanged
		{
			// Synchronized makes add and remove lock on this instance, so concurrent subscriptions
			// cannot lose a delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
			add 
			{
				bb += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
			remove 
			{
				bb -= value;
			}
		}
		protected virtual void OnParamsChanged()
		{
			EventArgs b = new EventArgs();
			if (bb != null) bb(this,b);
		}
		private void APSettings_ParamsChanged(object sender, EventArgs e)
		{
			
			// Unhooking the handler stops the spinner update from writing the same frequency back
			// into Peaking if assigning CurrentValue raises ValueChanged. It is reattached before
			// the change is passed on.
			mySpin1.ValueChanged -= new EventHandler(this.mySpin1_ValueChanged);
			mySpin1.CurrentValue = APSettings.Peaking.Frequency;
			textBox1.Text = mySpin1.CurrentValue.ToString();
			mySpin1.ValueChanged += new EventHandler(this.mySpin1_ValueChanged);
			OnParamsChanged();
		}
		public double Frequency
		{
			get
			{
				return APSettings.Peaking.Frequency;
			}
			set
			{
				APSettings.Peaking.Frequency = value;
			}
		}
		public double Gain
		{
			get
			{
				return APSettings.Peaking.Gain;
			}
			set
			{
				APSettings.Peaking.Gain = value;
			}
		}

		public double Q
		{
			get
			{
				return APSettings.Peaking.Q;
			}
			set
			{
				APSettings.Peaking.Q = value;
			}
		}
	}
}
