using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin
{
	public class BassBoost : System.Windows.Forms.UserControl
	{
		#region Events stuff

		public event System.EventHandler ThresholdChangedEvent;
		private void ThresholdChanged(object sender, System.EventArgs e)
		{
			System.EventArgs eventArgs = new System.EventArgs();
			if(ThresholdChangedEvent != null)
				ThresholdChangedEvent(this, eventArgs);
		}

		public event System.EventHandler CompressionRatioChangeEvent;
		private void CompressionRatioChange(object sender, System.EventArgs e)
		{
			System.EventArgs eventArgs = new System.EventArgs();
			
			ratioView1.Ratio = ratio.CurrentValue;

			if(CompressionRatioChangeEvent != null)
				CompressionRatioChangeEvent(this, eventArgs);
		}

		public event System.EventHandler BassBoostFrequencyChangedEvent;
		private void BassBoostFrequencyChanged(object sender, System.EventArgs e)
		{
			System.EventArgs eventArgs = new System.EventArgs();
			if(BassBoostFrequencyChangedEvent != null)
				BassBoostFrequencyChangedEvent(this, eventArgs);
		}

		public event System.EventHandler TimeConstantChangedEvent;
		private void TimeConstantChanged(object sender, System.EventArgs e)
		{
			System.EventArgs eventArgs = new System.EventArgs();

			if(TimeConstantChangedEvent != null)
				TimeConstantChangedEvent(this, eventArgs);
		}

		public event System.EventHandler MinGainChangedEvent;
		private void MinimumGainChanged(object sender, System.EventArgs e)
		{
			System.EventArgs eventArgs = new System.EventArgs();

			if(MinGainChangedEvent != null)
				MinGainChangedEvent(this, eventArgs);
		}

		public event System.EventHandler LowPassFreqChangedEvent;
		private void LowPassFreqChanged(object sender, System.EventArgs e)
		{
			System.EventArgs eventArgs = new System.EventArgs();
			if(LowPassFreqChangedEvent != null)
				LowPassFreqChangedEvent(this, eventArgs);
		}

		public event System.EventHandler BoostGainChangeEvent;
		private void BoostGainChange(object sender, System.EventArgs e)
		{
			System.EventArgs eventArgs = new System.EventArgs();

			if(BoostGainChangeEvent != null)
				BoostGainChangeEvent(this, eventArgs);
		}
		#endregion // of events stuff


		public MySliderEQ mySlider1;
		private RatioView ratioView1;
		public MySpinText lowpass;
		public MySpinText timeconstant;
		public MySpinText threshold;
		public MySpinText mingain;
		public MySpinText ratio;
		public AlphaLabel alphaLabel1;
		public AlphaLabel alphaLabel2;
		public AlphaLabel alphaLabel3;
		public AlphaLabel alphaLabel4;
		public AlphaLabel alphaLabel5;
		private AlphaLabel alphaLabel6;
		public AlphaPictureBox alphaPictureBox1;

		private System.ComponentModel.Container components;

        public BassBoost()
            : base()
        {
            InitializeComponent();
            
            lowpass.textbox1.BorderStyle = BorderStyle.Fixed3D;
            lowpass.textbox1.BackColor = Color.Black;
            lowpass.textbox1.ForeColor = Color.Lime;

            timeconstant.textbox1.BorderStyle = BorderStyle.Fixed3D;
            timeconstant.textbox1.BackColor = Color.Black;
            timeconstant.textbox1.ForeColor = Color.Lime;
            
            threshold.textbox1.BorderStyle = BorderStyle.Fixed3D;
            threshold.textbox1.BackColor = Color.Black;
            threshold.textbox1.ForeColor = Color.Lime;
            
            mingain.textbox1.BorderStyle = BorderStyle.Fixed3D;
            mingain.textbox1.BackColor = Color.Black;
            mingain.textbox1.ForeColor = Color.Lime;
            
            ratio.textbox1.BorderStyle = BorderStyle.Fixed3D;
            ratio.textbox1.BackColor = Color.Black;
            ratio.textbox1.ForeColor = Color.Lime;
            
            mySlider1.textbox1.BorderStyle = BorderStyle.Fixed3D;
            mySlider1.textbox1.BackColor = Color.Black;
            mySlider1.textbox1.ForeColor = Color.Lime;

			threshold.CurrentValue = -25;

            try
            {             
                System.Reflection.Assembly thisExe;
                thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                System.IO.Stream file =
                    thisExe.GetManifestResourceStream("WeldeLin.bitmaps.dynbass.png");
                alphaPictureBox1.Image = new Bitmap(file);
                alphaPictureBox1.TransparentColor = Color.White;
                
                file = thisExe.GetManifestResourceStream("WeldeLin.bitmaps.dynbassback.bmp");
                this.BackgroundImage = new System.Drawing.Bitmap(file);
            }
            catch
            {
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
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BassBoost));
            this.lowpass = new MySpinText();
            this.mySlider1 = new MySliderEQ();
            this.timeconstant = new MySpinText();
            this.threshold = new MySpinText();
            this.mingain = new MySpinText();
            this.ratio = new MySpinText();
            this.ratioView1 = new RatioView();
            this.alphaLabel1 = new AlphaLabel();
            this.alphaLabel2 = new AlphaLabel();
            this.alphaLabel3 = new AlphaLabel();
            this.alphaLabel4 = new AlphaLabel();
            this.alphaLabel5 = new AlphaLabel();
            this.alphaLabel6 = new AlphaLabel();
            this.alphaPictureBox1 = new AlphaPictureBox();
            this.SuspendLayout();
            // 
            // lowpass
            // 
            this.lowpass.BackColor = System.Drawing.Color.Transparent;
            this.lowpass.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
            this.lowpass.CurrentValue = 250;
            this.lowpass.Decimals = 0;
            this.lowpass.ForeColor = System.Drawing.Color.Gray;
            this.lowpass.Increment = 1;
            this.lowpass.Location = new System.Drawing.Point(1, 12);
            this.lowpass.Name = "lowpass";
            this.lowpass.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
            this.lowpass.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.lowpass.SetInitialValue = 250;
            this.lowpass.SetMax = 250;
            this.lowpass.SetMin = 20;
            this.lowpass.SetSelectColor = System.Drawing.Color.Lime;
            this.lowpass.SetSpeed = 1;
            this.lowpass.Size = new System.Drawing.Size(60, 20);
            this.lowpass.TabIndex = 0;
            this.lowpass.ValueChanged += new System.EventHandler(this.LowPassFreqChanged);
            // 
            // mySlider1
            // 
            this.mySlider1.BackColor = System.Drawing.Color.Transparent;
            this.mySlider1.CanEdit = true;
            this.mySlider1.CanEditMax = false;
            this.mySlider1.CanEditMin = false;
            this.mySlider1.CanEditRes = false;
            this.mySlider1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mySlider1.FreqLock = false;
            this.mySlider1.HorizontalIncrement = 1;
            this.mySlider1.InitialXValue = 60;
            this.mySlider1.Location = new System.Drawing.Point(69, 19);
            this.mySlider1.MajorTickFrequency = 2;
            this.mySlider1.MajorTickPositions = null;
            this.mySlider1.MajorTicks = true;
            this.mySlider1.MajorTickValues = null;
            this.mySlider1.MaximumX = 300;
            this.mySlider1.MaximumY = 16;
            this.mySlider1.MinimumX = 20;
            this.mySlider1.MinimumY = 0;
            this.mySlider1.MinorTickDivisions = 4;
            this.mySlider1.MinorTickPositions = null;
            this.mySlider1.MinorTicks = true;
            this.mySlider1.Name = "mySlider1";
            this.mySlider1.Resolution = 100;
            this.mySlider1.ShowLabels = true;
            this.mySlider1.Size = new System.Drawing.Size(52, 147);
            this.mySlider1.TabIndex = 1;
            this.mySlider1.TickStyle1 = WeldeLin.ticks.linear;
            this.mySlider1.TickStyle2 = WeldeLin.ticks2.left;
            this.mySlider1.Value = 5.92;
            this.mySlider1.XPosition = 60;
            this.mySlider1.YPosition = 37;
            this.mySlider1.XValueChanged += new System.EventHandler(this.BassBoostFrequencyChanged);
            this.mySlider1.YValueChanged += new System.EventHandler(this.BoostGainChange);
            // 
            // timeconstant
            // 
            this.timeconstant.BackColor = System.Drawing.Color.Transparent;
            this.timeconstant.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
            this.timeconstant.CurrentValue = 100;
            this.timeconstant.Decimals = 0;
            this.timeconstant.ForeColor = System.Drawing.Color.Gray;
            this.timeconstant.Increment = 1;
            this.timeconstant.Location = new System.Drawing.Point(1, 115);
            this.timeconstant.Name = "timeconstant";
            this.timeconstant.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.timeconstant.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.timeconstant.SetInitialValue = 100;
            this.timeconstant.SetMax = 500;
            this.timeconstant.SetMin = 0;
            this.timeconstant.SetSelectColor = System.Drawing.Color.Lime;
            this.timeconstant.SetSpeed = 1;
            this.timeconstant.Size = new System.Drawing.Size(60, 20);
            this.timeconstant.TabIndex = 2;
            this.timeconstant.ValueChanged += new System.EventHandler(this.TimeConstantChanged);
            // 
            // threshold
            // 
            this.threshold.BackColor = System.Drawing.Color.Transparent;
            this.threshold.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
            this.threshold.CurrentValue = -20;
            this.threshold.Decimals = 0;
            this.threshold.ForeColor = System.Drawing.Color.Gray;
            this.threshold.Increment = 1;
            this.threshold.Location = new System.Drawing.Point(1, 146);
            this.threshold.Name = "threshold";
            this.threshold.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.threshold.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.threshold.SetInitialValue = -20;
            this.threshold.SetMax = -20;
            this.threshold.SetMin = -100;
            this.threshold.SetSelectColor = System.Drawing.Color.Lime;
            this.threshold.SetSpeed = 1;
            this.threshold.Size = new System.Drawing.Size(60, 20);
            this.threshold.TabIndex = 3;
            this.threshold.ValueChanged += new System.EventHandler(this.ThresholdChanged);
            // 
            // mingain
            // 
            this.mingain.BackColor = System.Drawing.Color.Transparent;
            this.mingain.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
            this.mingain.CurrentValue = 0;
            this.mingain.Decimals = 0;
            this.mingain.ForeColor = System.Drawing.Color.Gray;
            this.mingain.Increment = 1;
            this.mingain.Location = new System.Drawing.Point(1, 42);
            this.mingain.Name = "mingain";
            this.mingain.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mingain.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mingain.SetInitialValue = 0;
            this.mingain.SetMax = 10;
            this.mingain.SetMin = -45;
            this.mingain.SetSelectColor = System.Drawing.Color.Lime;
            this.mingain.SetSpeed = 1;
            this.mingain.Size = new System.Drawing.Size(60, 20);
            this.mingain.TabIndex = 4;
            this.mingain.ValueChanged += new System.EventHandler(this.MinimumGainChanged);
            // 
            // ratio
            // 
            this.ratio.BackColor = System.Drawing.Color.Transparent;
            this.ratio.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
            this.ratio.CurrentValue = 3;
            this.ratio.Decimals = 2;
            this.ratio.ForeColor = System.Drawing.Color.Gray;
            this.ratio.Increment = 0.01;
            this.ratio.Location = new System.Drawing.Point(1, 176);
            this.ratio.Name = "ratio";
            this.ratio.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.ratio.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.ratio.SetInitialValue = 3;
            this.ratio.SetMax = 15;
            this.ratio.SetMin = 1;
            this.ratio.SetSelectColor = System.Drawing.Color.Lime;
            this.ratio.SetSpeed = 1;
            this.ratio.Size = new System.Drawing.Size(60, 20);
            this.ratio.TabIndex = 5;
            this.ratio.ValueChanged += new System.EventHandler(this.CompressionRatioChange);
            // 
            // ratioView1
            // 
            this.ratioView1.BackColor = System.Drawing.Color.Transparent;
            this.ratioView1.Location = new System.Drawing.Point(84, 166);
            this.ratioView1.Name = "ratioView1";
            this.ratioView1.Ratio = 3;
            this.ratioView1.Size = new System.Drawing.Size(31, 31);
            this.ratioView1.TabIndex = 6;
            // 
            // alphaLabel1
            // 
            this.alphaLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.alphaLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alphaLabel1.Location = new System.Drawing.Point(1, 0);
            this.alphaLabel1.Name = "alphaLabel1";
            this.alphaLabel1.Size = new System.Drawing.Size(64, 16);
            this.alphaLabel1.TabIndex = 7;
            this.alphaLabel1.Text = "Lowpass Freq.";
            // 
            // alphaLabel2
            // 
            this.alphaLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.alphaLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alphaLabel2.Location = new System.Drawing.Point(1, 104);
            this.alphaLabel2.Name = "alphaLabel2";
            this.alphaLabel2.Size = new System.Drawing.Size(64, 16);
            this.alphaLabel2.TabIndex = 8;
            this.alphaLabel2.Text = "Time Constant";
            // 
            // alphaLabel3
            // 
            this.alphaLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.alphaLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alphaLabel3.Location = new System.Drawing.Point(1, 135);
            this.alphaLabel3.Name = "alphaLabel3";
            this.alphaLabel3.Size = new System.Drawing.Size(75, 14);
            this.alphaLabel3.TabIndex = 9;
            this.alphaLabel3.Text = "Low Thresh(dB)";
            // 
            // alphaLabel4
            // 
            this.alphaLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.alphaLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alphaLabel4.Location = new System.Drawing.Point(1, 31);
            this.alphaLabel4.Name = "alphaLabel4";
            this.alphaLabel4.Size = new System.Drawing.Size(90, 14);
            this.alphaLabel4.TabIndex = 10;
            this.alphaLabel4.Text = "High Thresh(dB)";
            // 
            // alphaLabel5
            // 
            this.alphaLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.alphaLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alphaLabel5.Location = new System.Drawing.Point(0, 164);
            this.alphaLabel5.Name = "alphaLabel5";
            this.alphaLabel5.Size = new System.Drawing.Size(83, 14);
            this.alphaLabel5.TabIndex = 11;
            this.alphaLabel5.Text = "Compression Ratio";
            // 
            // alphaLabel6
            // 
            this.alphaLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.alphaLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alphaLabel6.Location = new System.Drawing.Point(75, -3);
            this.alphaLabel6.Name = "alphaLabel6";
            this.alphaLabel6.Size = new System.Drawing.Size(50, 26);
            this.alphaLabel6.TabIndex = 12;
            this.alphaLabel6.Text = "Boost and Bass Freq.";
            this.alphaLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // alphaPictureBox1
            // 
            this.alphaPictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.alphaPictureBox1.Location = new System.Drawing.Point(1, 66);
            this.alphaPictureBox1.Name = "alphaPictureBox1";
            this.alphaPictureBox1.Size = new System.Drawing.Size(67, 37);
            this.alphaPictureBox1.TabIndex = 13;
            this.alphaPictureBox1.TabStop = false;
            this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;
            // 
            // BassBoost
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.alphaPictureBox1);
            this.Controls.Add(this.alphaLabel6);
            this.Controls.Add(this.ratioView1);
            this.Controls.Add(this.ratio);
            this.Controls.Add(this.mingain);
            this.Controls.Add(this.threshold);
            this.Controls.Add(this.timeconstant);
            this.Controls.Add(this.mySlider1);
            this.Controls.Add(this.lowpass);
            this.Controls.Add(this.alphaLabel4);
            this.Controls.Add(this.alphaLabel2);
            this.Controls.Add(this.alphaLabel3);
            this.Controls.Add(this.alphaLabel1);
            this.Controls.Add(this.alphaLabel5);
            this.Name = "BassBoost";
            this.Size = new System.Drawing.Size(124, 200);
            this.ResumeLayout(false);

        }
		#endregion

		public double LowPassFrequency
		{
			get { return lowpass.CurrentValue; }
			set { lowpass.CurrentValue = value; }
		}

		public double MinimumGain
		{
			get { return mingain.CurrentValue; }
			set { mingain.CurrentValue = value; }
		}

		public double TimeConstant
		{
			get { return timeconstant.CurrentValue; }
			set { timeconstant.CurrentValue = value; }
		}

		public double Threshold
		{
			get { return threshold.CurrentValue; }
			set { threshold.CurrentValue = value; }
		}

		public double CompressionRatio
		{
			get { return ratio.CurrentValue; }
			set { ratio.CurrentValue = value; }
		}

		public double BassBoostFrequency
		{
			get { return mySlider1.XPosition;	}
			set	{ mySlider1.XPosition = value; }
		}

		public double BassBoostBoost
		{
			get { return mySlider1.Value; }
			set { mySlider1.Value = value; }
		}
	}
}
