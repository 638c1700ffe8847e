/*
 * Combines a volume slider, two level knobs (LP and HP) and two frequency spin boxes into one
 * panel. It exposes each child's value as a double or int property and passes the child's change
 * events on as its own events. The knobs share LevelChanged and the spin boxes share
 * FrequencyChanged, so a handler cannot tell which child changed and should read both of the
 * matching properties. No range checks are done here; limits come from the designer settings of
 * each child, such as 10 to 60 for LPSpin, 7000 to 20000 for HPSpin and 0 to 100 for the knobs.
 */
namespace WeldeLin
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class LoudnessLH : System.Windows.Forms.UserControl
	{
		public MySliderSimple mySliderSimple1;
		public newknob LPKnob;
		public newknob HPKnob;
		private System.Windows.Forms.Label label2;
		public MySpinText LPSpin;
		public newknob newknob1;
		public MySpinText HPSpin;
		private System.Windows.Forms.Label HPLevelLbl;
		private System.ComponentModel.Container components = null;

		public LoudnessLH()
		{
			InitializeComponent();
			// This overrides the designer's starting value of 10000 and stays within HPSpin's 7000
			// to 20000 range. It runs before any outside code can subscribe to FrequencyChanged.
			HPSpin.CurrentValue = 14000.0;
			
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// VolChanged is raised from the slider's YValueChanged event, and Volume reads the
		/// slider's Value. The slider's Y axis runs from -50 to 0.
		/// </summary>
		public event EventHandler VolChanged;
		protected virtual void OnVolChanged()
		{
			EventArgs e = new EventArgs();
			if (VolChanged != null)
				VolChanged(this, e);
		}
		

		public double Volume
		{
			get
			{
				return mySliderSimple1.Value;
			}
			set
			{
				mySliderSimple1.Value = value;
			}
		}
		
		
		public event EventHandler ResolutionChanged;
		protected virtual void OnResolutionChanged()
		{
			EventArgs e = new EventArgs();
			if (ResolutionChanged != null)
				ResolutionChanged(this, e);
		}

		/// <summary>
		/// This passes straight through to the slider. Changing the resolution on the slider itself
		/// raises ResolutionChanged.
		/// </summary>
		public int VolumeResolution
		{
			get
			{
				return mySliderSimple1.Resolution;
			}
			set
			{
				mySliderSimple1.Resolution = value;
			}
		}



		public event EventHandler FrequencyChanged;
		protected virtual void OnFrequencyChanged()
		{
			EventArgs e = new EventArgs();
			if (FrequencyChanged != null)
				FrequencyChanged(this, e);
		}

		public double FrequencyL
		{
			get
			{
				return LPSpin.CurrentValue;
			}
			set
			{
				LPSpin.CurrentValue = value;
			}
		}

		public double FrequencyH
		{
			get
			{
				return HPSpin.CurrentValue;
			}
			set
			{
				HPSpin.CurrentValue = value;
			}
		}


		public event EventHandler LevelChanged;
		protected virtual void OnLevelChanged()
		{
			EventArgs e = new EventArgs();
			if (LevelChanged != null)
				LevelChanged(this, e);
		}

		public double LevelL
		{
			get
			{
				return LPKnob.Value;
			}
			set
			{
				LPKnob.Value = value;
			}
		}
		public double LevelH
		{
			get
			{
				return HPKnob.Value;
			}
			set
			{
				HPKnob.Value = value;
			}
		}


		

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoudnessLH));
			System.Drawing.Region region1 = new System.Drawing.Region();
			System.Drawing.Region region2 = new System.Drawing.Region();
			this.label2 = new System.Windows.Forms.Label();
			this.HPLevelLbl = new System.Windows.Forms.Label();
			this.LPSpin = new WeldeLin.MySpinText();
			this.HPSpin = new WeldeLin.MySpinText();
			this.HPKnob = new WeldeLin.newknob();
			this.LPKnob = new WeldeLin.newknob();
			this.mySliderSimple1 = new WeldeLin.MySliderSimple();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Gray;
			this.label2.Location = new System.Drawing.Point(86, -2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(19, 10);
			this.label2.TabIndex = 3;
			this.label2.Text = "LP";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// HPLevelLbl
			// 
			this.HPLevelLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.HPLevelLbl.ForeColor = System.Drawing.Color.Gray;
			this.HPLevelLbl.Location = new System.Drawing.Point(86, 67);
			this.HPLevelLbl.Name = "HPLevelLbl";
			this.HPLevelLbl.Size = new System.Drawing.Size(18, 10);
			this.HPLevelLbl.TabIndex = 10;
			this.HPLevelLbl.Text = "HP";
			this.HPLevelLbl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.HPLevelLbl.Click += new System.EventHandler(this.HPLevelLbl_Click);
			// 
			// LPSpin
			// 
			this.LPSpin.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.LPSpin.CurrentValue = 10;
			this.LPSpin.Decimals = 0;
			this.LPSpin.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LPSpin.ForeColor = System.Drawing.Color.Gray;
			this.LPSpin.Increment = 0.05;
			this.LPSpin.Location = new System.Drawing.Point(40, 49);
			this.LPSpin.Name = "LPSpin";
			this.LPSpin.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.LPSpin.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.LPSpin.SetInitialValue = 10;
			this.LPSpin.SetMax = 60;
			this.LPSpin.SetMin = 10;
			this.LPSpin.SetSelectColor = System.Drawing.Color.Yellow;
			this.LPSpin.SetSpeed = 1;
			this.LPSpin.Size = new System.Drawing.Size(60, 20);
			this.LPSpin.TabIndex = 6;
			this.LPSpin.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.LPSpin.ValueChanged += new System.EventHandler(this.LowFreqLevelSpTxt_ValueChanged);
			// 
			// HPSpin
			// 
			this.HPSpin.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.HPSpin.CurrentValue = 10000;
			this.HPSpin.Decimals = 0;
			this.HPSpin.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.HPSpin.ForeColor = System.Drawing.Color.Gray;
			this.HPSpin.Increment = 0.05;
			this.HPSpin.Location = new System.Drawing.Point(39, 126);
			this.HPSpin.Name = "HPSpin";
			this.HPSpin.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.HPSpin.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.HPSpin.SetInitialValue = 10000;
			this.HPSpin.SetMax = 20000;
			this.HPSpin.SetMin = 7000;
			this.HPSpin.SetSelectColor = System.Drawing.Color.Yellow;
			this.HPSpin.SetSpeed = 1;
			this.HPSpin.Size = new System.Drawing.Size(60, 20);
			this.HPSpin.TabIndex = 9;
			this.HPSpin.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.HPSpin.ValueChanged += new System.EventHandler(this.HiFreqLevelSpTxt_ValueChanged);
			// 
			// HPKnob
			// 
			this.HPKnob.ActiveColor = System.Drawing.Color.GreenYellow;
			this.HPKnob.CanEdit = false;
			this.HPKnob.CanEditMax = true;
			this.HPKnob.CanEditMin = true;
			this.HPKnob.CanEditRes = true;
			this.HPKnob.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.HPKnob.ForeColor = System.Drawing.Color.Gray;
			this.HPKnob.InactiveColor = System.Drawing.Color.Green;
			this.HPKnob.Location = new System.Drawing.Point(42, 75);
			this.HPKnob.MajorTickFrequency = 20;
			this.HPKnob.MajorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("HPKnob.MajorTickPositions")));
			this.HPKnob.MajorTicks = true;
			this.HPKnob.MajorTickValues = ((System.Collections.ArrayList)(resources.GetObject("HPKnob.MajorTickValues")));
			this.HPKnob.Maximum = 100;
			this.HPKnob.Minimum = 0;
			this.HPKnob.MinorTickDivisions = 5;
			this.HPKnob.MinorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("HPKnob.MinorTickPositions")));
			this.HPKnob.MinorTicks = true;
			this.HPKnob.Name = "HPKnob";
			this.HPKnob.Position = 2;
			this.HPKnob.Resolution = 50;
			this.HPKnob.ShowLabels = true;
			this.HPKnob.Size = new System.Drawing.Size(56, 56);
			this.HPKnob.TabIndex = 7;
			this.HPKnob.ThumbRadiusFactor = 0.285;
			this.HPKnob.ThumbWidthFactor = 0.15;
			this.HPKnob.TickLengthRatio = 10;
			this.HPKnob.TickStyle = WeldeLin.newknob.ticks.linear;
			this.HPKnob.Value = 4;
			this.HPKnob.ValueChanged += new System.EventHandler(this.HiFreqKnowb_ValueChanged);
			// 
			// LPKnob
			// 
			this.LPKnob.ActiveColor = System.Drawing.Color.LightBlue;
			this.LPKnob.CanEdit = false;
			this.LPKnob.CanEditMax = true;
			this.LPKnob.CanEditMin = true;
			this.LPKnob.CanEditRes = true;
			this.LPKnob.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LPKnob.ForeColor = System.Drawing.Color.Gray;
			this.LPKnob.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.LPKnob.Location = new System.Drawing.Point(41, 0);
			this.LPKnob.MajorTickFrequency = 20;
			this.LPKnob.MajorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("LPKnob.MajorTickPositions")));
			this.LPKnob.MajorTicks = true;
			this.LPKnob.MajorTickValues = ((System.Collections.ArrayList)(resources.GetObject("LPKnob.MajorTickValues")));
			this.LPKnob.Maximum = 100;
			this.LPKnob.Minimum = 0;
			this.LPKnob.MinorTickDivisions = 5;
			this.LPKnob.MinorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("LPKnob.MinorTickPositions")));
			this.LPKnob.MinorTicks = true;
			this.LPKnob.Name = "LPKnob";
			this.LPKnob.Position = 18;
			this.LPKnob.Resolution = 50;
			this.LPKnob.ShowLabels = true;
			this.LPKnob.Size = new System.Drawing.Size(56, 56);
			this.LPKnob.TabIndex = 1;
			this.LPKnob.ThumbRadiusFactor = 0.285;
			this.LPKnob.ThumbWidthFactor = 0.15;
			this.LPKnob.TickLengthRatio = 10;
			this.LPKnob.TickStyle = WeldeLin.newknob.ticks.linear;
			this.LPKnob.Value = 36;
			this.LPKnob.ValueChanged += new System.EventHandler(this.LowFreqKnowb_ValueChanged);
			// 
			// mySliderSimple1
			// 
			this.mySliderSimple1.All = null;
			this.mySliderSimple1.CanEdit = true;
			this.mySliderSimple1.CanEditMax = false;
			this.mySliderSimple1.CanEditMin = false;
			this.mySliderSimple1.CanEditRes = true;
			this.mySliderSimple1.CenterRegion = region1;
			this.mySliderSimple1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderSimple1.FreqLock = false;
			this.mySliderSimple1.HorizontalIncrement = 1;
			this.mySliderSimple1.InitialXValue = 1000;
			this.mySliderSimple1.Location = new System.Drawing.Point(-2, -5);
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
			this.mySliderSimple1.Resolution = 50;
			this.mySliderSimple1.ShowLabels = true;
			this.mySliderSimple1.SideRegion = region2;
			this.mySliderSimple1.Size = new System.Drawing.Size(40, 144);
			this.mySliderSimple1.TabIndex = 0;
			this.mySliderSimple1.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderSimple1.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderSimple1.Value = 0;
			this.mySliderSimple1.XPosition = 1000;
			this.mySliderSimple1.YPosition = 50;
			this.mySliderSimple1.ResolutionChanged += new System.EventHandler(this.mySliderSimple1_ResolutionChanged);
			this.mySliderSimple1.YValueChanged += new System.EventHandler(this.mySliderSimple1_YValueChanged);
			// 
			// LoudnessLH
			// 
			this.Controls.Add(this.LPSpin);
			this.Controls.Add(this.HPLevelLbl);
			this.Controls.Add(this.HPSpin);
			this.Controls.Add(this.HPKnob);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.LPKnob);
			this.Controls.Add(this.mySliderSimple1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "LoudnessLH";
			this.Size = new System.Drawing.Size(104, 147);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both knob handlers raise the same LevelChanged event, so either knob moving looks the
		/// same to a subscriber.
		/// </summary>
		private void LowFreqKnowb_ValueChanged(object sender, System.EventArgs e)
		{
		OnLevelChanged();
		}

		private void HiFreqKnowb_ValueChanged(object sender, System.EventArgs e)
		{
		OnLevelChanged();
		}

		private void mySliderSimple1_YValueChanged(object sender, System.EventArgs e)
		{
			OnVolChanged();
		}

		private void mySliderSimple1_ResolutionChanged(object sender, System.EventArgs e)
		{
			OnResolutionChanged();
		}

		/// <summary>
		/// Both spin-box handlers feed the shared FrequencyChanged event.
		/// </summary>
		private void HiFreqLevelSpTxt_ValueChanged(object sender, System.EventArgs e)
		{
			OnFrequencyChanged();
		}

		private void LowFreqLevelSpTxt_ValueChanged(object sender, System.EventArgs e)
		{
			OnFrequencyChanged();
		}


		private void HPLevelLbl_Click(object sender, System.EventArgs e)
		{
			
		}

	}
}
