/*
 * Groups a volume slider, two knobs and a spin box into one panel, and turns each child's change
 * notification into an event of its own. The slider's Y value raises VolChanged, newknob1 raises
 * FrequencyChanged, mySpinText1 raises LevelChanged and newknob2 raises BandPassGainChanged. The
 * events carry empty EventArgs, so a subscriber reads the new setting from the public child
 * fields. The wiring is made in InitializeComponent, so it exists only once the constructor has
 * run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Analog.Data;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for Loudness2.
	/// </summary>
	public class Loudness2 : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Public so a host can read or set the level after VolChanged; the knobs and the spin box
		/// below are public for the same reason.
		/// </summary>
		public MySliderSimple mySliderSimple1;
		public newknob newknob1;
		private System.Windows.Forms.Label label3;
		public MySpinText mySpinText1;
		private System.Windows.Forms.Label label4;
		public newknob newknob2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Creates the children and attaches the handlers that forward their changes.
		/// </summary>
		public Loudness2()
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
					components.Dispose();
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
			this.mySliderSimple1 = new MySliderSimple();
			this.newknob1 = new newknob();
			this.label3 = new System.Windows.Forms.Label();
			this.mySpinText1 = new MySpinText();
			this.label4 = new System.Windows.Forms.Label();
			this.newknob2 = new newknob();
			this.SuspendLayout();
			// 
			// mySliderSimple1
			// 
			this.mySliderSimple1.All = null;
			this.mySliderSimple1.CanEdit = true;
			this.mySliderSimple1.CanEditMax = false;
			this.mySliderSimple1.CanEditMin = false;
			this.mySliderSimple1.CanEditRes = true;
			this.mySliderSimple1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderSimple1.FreqLock = false;
			this.mySliderSimple1.HorizontalIncrement = 1;
			this.mySliderSimple1.InitialXValue = 1000;
			this.mySliderSimple1.Location = new System.Drawing.Point(0, -4);
			this.mySliderSimple1.MajorTickFrequency = 5;
			this.mySliderSimple1.MajorTickPositions = null;
			this.mySliderSimple1.MajorTicks = true;
			this.mySliderSimple1.MajorTickValues = null;
			this.mySliderSimple1.MaximumX = 20000;
			this.mySliderSimple1.MaximumY = 0;
			this.mySliderSimple1.MaxMax = 100;
			this.mySliderSimple1.MinimumX = 20;
			this.mySliderSimple1.MinimumY = -50;
			this.mySliderSimple1.MinMin = -100;
			this.mySliderSimple1.MinorTickDivisions = 4;
			this.mySliderSimple1.MinorTickPositions = null;
			this.mySliderSimple1.MinorTicks = true;
			this.mySliderSimple1.Name = "mySliderSimple1";
			this.mySliderSimple1.Resolution = 100;
			this.mySliderSimple1.ShowLabels = true;
			this.mySliderSimple1.Size = new System.Drawing.Size(40, 144);
			this.mySliderSimple1.TabIndex = 0;
			this.mySliderSimple1.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderSimple1.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderSimple1.Value = 0;
			this.mySliderSimple1.XPosition = 1000;
			this.mySliderSimple1.YPosition = 100;
			this.mySliderSimple1.YValueChanged += new System.EventHandler(this.mySliderSimple1_YValueChanged);
			// 
			// newknob1
			// 
			this.newknob1.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob1.CanEdit = false;
			this.newknob1.CanEditMax = true;
			this.newknob1.CanEditMin = true;
			this.newknob1.CanEditRes = true;
			this.newknob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob1.ForeColor = System.Drawing.Color.Gray;
			this.newknob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob1.Location = new System.Drawing.Point(41, 83);
			this.newknob1.MajorTickFrequency = 10;
			this.newknob1.MajorTicks = true;
			this.newknob1.Maximum = 60;
			this.newknob1.Minimum = 10;
			this.newknob1.MinorTickDivisions = 5;
			this.newknob1.MinorTicks = true;
			this.newknob1.Name = "newknob1";
			this.newknob1.Padding = 13;
			this.newknob1.Position = 0;
			this.newknob1.Resolution = 50;
			this.newknob1.ShowLabels = true;
			this.newknob1.Size = new System.Drawing.Size(56, 56);
			this.newknob1.TabIndex = 1;
			this.newknob1.ThumbRadiusFactor = 0.285;
			this.newknob1.ThumbWidthFactor = 0.15;
			this.newknob1.TickLengthRatio = 10;
			this.newknob1.TickStyle = WeldeLin.newknob.ticks.linear;
			this.newknob1.Value = 10;
			this.newknob1.ValueChanged += new System.EventHandler(this.newknob1_ValueChanged);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Gray;
			this.label3.Location = new System.Drawing.Point(45, 65);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "LP freq (Hz)";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 120;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 0.05;
			this.mySpinText1.Location = new System.Drawing.Point(14, 140);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = MySpinText.Directions.leftright;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 120;
			this.mySpinText1.SetMax = 250;
			this.mySpinText1.SetMin = 50;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 6;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.Gray;
			this.label4.Location = new System.Drawing.Point(40, -7);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 17);
			this.label4.TabIndex = 11;
			this.label4.Text = "High Level (dB)";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// newknob2
			// 
			this.newknob2.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob2.CanEdit = false;
			this.newknob2.CanEditMax = true;
			this.newknob2.CanEditMin = true;
			this.newknob2.CanEditRes = true;
			this.newknob2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob2.ForeColor = System.Drawing.Color.Gray;
			this.newknob2.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob2.Location = new System.Drawing.Point(43, 10);
			this.newknob2.MajorTickFrequency = 4;
			this.newknob2.MajorTicks = true;
			this.newknob2.Maximum = 6;
			this.newknob2.Minimum = -18;
			this.newknob2.MinorTickDivisions = 5;
			this.newknob2.MinorTicks = true;
			this.newknob2.Name = "newknob2";
			this.newknob2.Padding = 13;
			this.newknob2.Position = 38;
			this.newknob2.Resolution = 50;
			this.newknob2.ShowLabels = true;
			this.newknob2.Size = new System.Drawing.Size(56, 56);
			this.newknob2.TabIndex = 12;
			this.newknob2.ThumbRadiusFactor = 0.285;
			this.newknob2.ThumbWidthFactor = 0.15;
			this.newknob2.TickLengthRatio = 10;
			this.newknob2.TickStyle = WeldeLin.newknob.ticks.linear;
			this.newknob2.Value = 0.23999999999999844;
			this.newknob2.ValueChanged += new System.EventHandler(this.newknob2_ValueChanged);
			// 
			// Loudness2
			// 
			this.Controls.Add(this.newknob2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.newknob1);
			this.Controls.Add(this.mySliderSimple1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "Loudness2";
			this.Size = new System.Drawing.Size(104, 160);
			this.ResumeLayout(false);

		}
		#endregion

		

		/// <summary>
		/// Each On method below builds a fresh EventArgs and raises its event only when at least
		/// one handler is attached, so a change with no subscriber is simply dropped.
		/// </summary>
		public event System.EventHandler VolChanged;
		protected virtual void OnVolChanged()
		{
			System.EventArgs e = new System.EventArgs();

			if (VolChanged != null)
			{
				VolChanged(this, e);
			}
		}
		public event System.EventHandler FrequencyChanged;
		protected virtual void OnFrequencyChanged()
		{
			System.EventArgs e = new System.EventArgs();

			if (FrequencyChanged != null)
			{
				FrequencyChanged(this, e);
			}
		}
		public event System.EventHandler LevelChanged;
		protected virtual void OnLevelChanged()
		{
			System.EventArgs e = new System.EventArgs();

			if (LevelChanged != null)
			{
				LevelChanged(this, e);
			}
		}
		public event System.EventHandler QChanged;
		protected virtual void OnQChanged()
		{
			System.EventArgs e = new System.EventArgs();

			if (QChanged != null)
			{
				QChanged(this, e);
			}
		}
		public event System.EventHandler HighFrequencyChanged;
		protected virtual void OnHighFrequencyChanged()
		{
			System.EventArgs e = new System.EventArgs();

			if (HighFrequencyChanged != null)
			{
				HighFrequencyChanged(this, e);
			}
		}
		public event System.EventHandler BandPassGainChanged;
		protected virtual void OnBandPassGainChanged()
		{
			System.EventArgs e = new System.EventArgs();

			if (BandPassGainChanged != null)
			{
				BandPassGainChanged(this, e);
			}
		}

		/// <summary>
		/// The knob captioned as low-pass frequency, with a range of 10 to 60, reports here, and
		/// its change goes out as FrequencyChanged.
		/// </summary>
		private void newknob1_ValueChanged(object sender, System.EventArgs e)
		{
			OnFrequencyChanged();
		}

		private void mySliderSimple1_YValueChanged(object sender, System.EventArgs e)
		{
			OnVolChanged();
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnLevelChanged();
		}

		private void knobPlusText2_ValueChanged(object sender, System.EventArgs e)
		{
			OnQChanged();
		}

		private void mySpinText2_ValueChanged(object sender, System.EventArgs e)
		{
			OnHighFrequencyChanged();
		}

		/// <summary>
		/// newknob2 sits under the high-level caption and spans -18 to 6, yet its change is raised
		/// as BandPassGainChanged.
		/// </summary>
		private void newknob2_ValueChanged(object sender, System.EventArgs e)
		{
			OnBandPassGainChanged();
		}

	}
}
