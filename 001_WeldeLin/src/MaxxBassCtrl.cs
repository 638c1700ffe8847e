/*
 * Groups three input controls into one panel and re-raises their changes as its own events: a spin
 * box for a cutoff between 10 and 300 starting at 20, a knob from 1 to 10 for intensity, and an
 * on/off switch. The public properties read from and write to those child controls, converting the
 * knob position to an intensity between 0.25 and 0.75. The constructor builds the children,
 * restyles their text boxes and loads the background and picture images from embedded resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Analog.Data;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for MaxxBassCtrl.
	/// </summary>
	public class MaxxBassCtrl : System.Windows.Forms.UserControl, IUIControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private WeldeLin.AlphaPictureBox alphaPictureBox1;
		private WeldeLin.KnobPlusText knobPlusText1;
		private WeldeLin.AlphaLabel alphaLabel1;
		private WeldeLin.AlphaLabel alphaLabel2;
		private WeldeLin.MySpinText mySpinText1;
		private WeldeLin.Switch switch1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private WeldeLin.AlphaLabel alphaLabel3;
		private WeldeLin.AlphaLabel alphaLabel4;
		//Event Variables
		private System.EventHandler cb;
		private System.EventHandler cc;
		private System.EventHandler cd;
		//******************************
		private int cutofffreq;
		private double intensityvalue;
		private bool ison;
		//******************************

		public MaxxBassCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// This restyling has to come after InitializeComponent, which creates the child
			// controls; it gives both text boxes a sunken black field with lime digits.
			knobPlusText1.numericTextBox1.BorderStyle = BorderStyle.Fixed3D;
			knobPlusText1.numericTextBox1.BackColor  = Color.Black;
			knobPlusText1.numericTextBox1.ForeColor = Color.Lime;
			mySpinText1.textbox1.BorderStyle = BorderStyle.Fixed3D;
			mySpinText1.textbox1.BackColor = Color.Black;
			mySpinText1.textbox1.ForeColor = Color.Lime;
			// If any resource is missing or fails to load, the exception is discarded and the
			// images after that point stay unset.
			try
			{
				System.Reflection.Assembly my_assembly = System.Reflection.Assembly.GetExecutingAssembly();
				System.IO.Stream str = my_assembly.GetManifestResourceStream("WeldeLin.bitmaps.maxx.bmp");
				this.alphaPictureBox1.Image = new Bitmap(str);
				this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;

				str = my_assembly.GetManifestResourceStream("WeldeLin.bitmaps.waveslogo.bmp");
				this.pictureBox1.Image = new Bitmap(str);

				str = my_assembly.GetManifestResourceStream("WeldeLin.bitmaps.maxxbassback.bmp");
				this.BackgroundImage = new Bitmap(str);
			}
			catch{}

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
			this.knobPlusText1 = new WeldeLin.KnobPlusText();
			this.alphaLabel1 = new WeldeLin.AlphaLabel();
			this.alphaLabel2 = new WeldeLin.AlphaLabel();
			this.mySpinText1 = new WeldeLin.MySpinText();
			this.switch1 = new WeldeLin.Switch();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.alphaLabel3 = new WeldeLin.AlphaLabel();
			this.alphaLabel4 = new WeldeLin.AlphaLabel();
			this.alphaPictureBox1 = new WeldeLin.AlphaPictureBox();
			this.SuspendLayout();
			// 
			// knobPlusText1
			// 
			this.knobPlusText1.BackColor = System.Drawing.Color.Transparent;
			this.knobPlusText1.Location = new System.Drawing.Point(4, 61);
			this.knobPlusText1.Maximum = 10;
			this.knobPlusText1.Minimum = 1;
			this.knobPlusText1.Name = "knobPlusText1";
			this.knobPlusText1.Resolution = 90;
			this.knobPlusText1.ShowAsRatio = false;
			this.knobPlusText1.Size = new System.Drawing.Size(48, 64);
			this.knobPlusText1.Suffix = null;
			this.knobPlusText1.TabIndex = 0;
			this.knobPlusText1.TColorA = System.Drawing.Color.LightBlue;
			this.knobPlusText1.TColorI = System.Drawing.Color.CornflowerBlue;
			this.knobPlusText1.Value = 1;
			this.knobPlusText1.ValueChanged += new System.EventHandler(this.knobPlusText1_ValueChanged);
			// 
			// alphaLabel1
			// 
			this.alphaLabel1.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.alphaLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel1.Location = new System.Drawing.Point(10, 5);
			this.alphaLabel1.Name = "alphaLabel1";
			this.alphaLabel1.Size = new System.Drawing.Size(53, 17);
			this.alphaLabel1.TabIndex = 1;
			this.alphaLabel1.Text = "Cutoff (Hz)";
			// 
			// alphaLabel2
			// 
			this.alphaLabel2.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.alphaLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel2.Location = new System.Drawing.Point(10, 45);
			this.alphaLabel2.Name = "alphaLabel2";
			this.alphaLabel2.Size = new System.Drawing.Size(43, 16);
			this.alphaLabel2.TabIndex = 2;
			this.alphaLabel2.Text = "Intensity";
			// 
			// mySpinText1
			// 
			this.mySpinText1.BackColor = System.Drawing.Color.Transparent;
			this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 20;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.ForeColor = System.Drawing.Color.Black;
			this.mySpinText1.Increment = 1;
			this.mySpinText1.Location = new System.Drawing.Point(4, 21);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 20;
			this.mySpinText1.SetMax = 300;
			this.mySpinText1.SetMin = 10;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Lime;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 3;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// switch1
			// 
			this.switch1.BackColor = System.Drawing.Color.Transparent;
			this.switch1.Location = new System.Drawing.Point(78, 15);
			this.switch1.Name = "switch1";
			this.switch1.OffColor = System.Drawing.Color.MediumSeaGreen;
			this.switch1.On = true;
			this.switch1.OnColor = System.Drawing.Color.Lime;
			this.switch1.Size = new System.Drawing.Size(17, 33);
			this.switch1.TabIndex = 4;
			this.switch1.OnOffChanged += new System.EventHandler(this.switch1_OnOffChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(57, 85);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(39, 36);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// alphaLabel3
			// 
			this.alphaLabel3.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.alphaLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel3.Location = new System.Drawing.Point(79, 5);
			this.alphaLabel3.Name = "alphaLabel3";
			this.alphaLabel3.Size = new System.Drawing.Size(25, 12);
			this.alphaLabel3.TabIndex = 8;
			this.alphaLabel3.Text = "On";
			// 
			// alphaLabel4
			// 
			this.alphaLabel4.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)), ((byte)(0)));
			this.alphaLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel4.Location = new System.Drawing.Point(79, 47);
			this.alphaLabel4.Name = "alphaLabel4";
			this.alphaLabel4.Size = new System.Drawing.Size(19, 15);
			this.alphaLabel4.TabIndex = 9;
			this.alphaLabel4.Text = "Off";
			alphaPictureBox1.BackColor			  = System.Drawing.Color.Transparent;
			alphaPictureBox1.Location             = new System.Drawing.Point(54, 62);
			alphaPictureBox1.Name                 = "alphaPictureBox1";
			alphaPictureBox1.Size                 = new System.Drawing.Size(43, 22);
			alphaPictureBox1.TabIndex             = 11;
			alphaPictureBox1.TabStop              = false;
			alphaPictureBox1.TransparentColor     = System.Drawing.Color.White;

			// 
			// MaxxBassCtrl
			// 
			this.Controls.Add(this.alphaPictureBox1);
			this.Controls.Add(this.switch1);
			this.Controls.Add(this.alphaLabel3);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.alphaLabel2);
			this.Controls.Add(this.alphaLabel1);
			this.Controls.Add(this.knobPlusText1);
			this.Controls.Add(this.alphaLabel4);
			this.Name = "MaxxBassCtrl";
			this.Size = new System.Drawing.Size(100, 125);
			this.ResumeLayout(false);

		}
		#endregion

		/*===========================================
		 * 
		 *		Setup all Events Here
		 * 
		 * ==========================================
		 */

		
		//Event 1 - CutoffChanged - Event Handlers and methods
		public event System.EventHandler CutoffChanged
		{
			// Add and remove lock on the instance; all three events use the same pattern.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add  {cb += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{cb -= value;}
		}	
		protected virtual void OnCutoffChanged()
		{
			EventArgs e = new EventArgs();

			// The args carry no data, so a listener must read the new value back through the
			// matching property.
			if(cb != null)
			{
				cb (this, e); 
			}
		}
		//*********************************

		//Event 2 - IntensityChanged - Event Handlers and methods
		public event System.EventHandler IntensityChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add  {cc += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{cc -= value;}
		}	
		protected virtual void OnIntensityChanged()
		{
			EventArgs e = new EventArgs();

			if(cc != null)
			{
				cc (this, e); 
			}
		}
		//*********************************


		//Event 3 - Checkbox Changed - Event Handlers and methods
		public event System.EventHandler CheckboxChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add  {cd += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{cd -= value;}
		}	
		protected virtual void OnCheckboxChanged()
		{
			EventArgs e = new EventArgs();

			if(cd != null)
			{
				cd (this, e); 
			}
		}
		//*********************************


		/*==========================================
		 * 
		 *   Setup all Get and Set for all User 
		 *		Controls
		 * 
		 * =========================================
		 */


		public int CutoffFreq
		{
			get
			{
				// Read from the spin box on each call and cast to int, dropping any fraction.
				cutofffreq = (int) mySpinText1.CurrentValue;
				return cutofffreq;
			}
			set
			{
				cutofffreq = value;
				mySpinText1.CurrentValue = value;
			}
		}
		//********************************************
		
		
		public double Intensity
		{
			get
			{
				// Linear map of knob 1..10 onto 0.25..0.75: each knob step adds 0.5/9, so 1 gives
				// 0.25, 5.5 gives 0.5 and 10 gives 0.75.
				intensityvalue = .25 + (knobPlusText1.Value - 1) * (.75 - .25)/(10 - 1);
	

				return intensityvalue;
			}
			set
			{
				intensityvalue = value;
				// Inverse of the getter: 0.5 gives (0.5 - 0.25) / (0.5/9) + 1 = 5.5. Values
				// outside 0.25..0.75 map outside the knob's 1..10 range.
				knobPlusText1.Value = (intensityvalue - .25)/((.75 - .25)/(10 - 1)) + 1;

			}
		}
		//*********************************************


		//Event handler for mySpinText1 - Do all testing in the event handler for UI control
		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			// Each of these handlers only forwards the child's change as this control's own event.
			OnCutoffChanged ();
		}
		//********************************************

		//Event handler for knobPlusText1 - Do all testing in the event handler for UI control
		private void knobPlusText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnIntensityChanged ();
		}
		//********************************************

		//Event handler for switch1 - Do all testing in the event handler for UI control
		private void switch1_OnOffChanged(object sender, System.EventArgs e)
		{
			OnCheckboxChanged ();
		}
		//********************************************


		//Checkbox
		public bool IsOn
		{ 
			get
			{
				// Mirrors switch1.On on every read.
				if(switch1.On)
					ison = true;
				else
					ison = false;

				return ison; 
			}
			set
			{
				ison = value;
				switch1.On = ison;	
				
			}
		}
		//********************************************

 
		#region IUIControl Members

		public virtual void SuspendUpdate(bool bSuspend)
		{
			// Only the knob is told to suspend; the spin box and switch are not.
			this.knobPlusText1.SuspendUpdate(bSuspend);
		}

		#endregion
	}
}
