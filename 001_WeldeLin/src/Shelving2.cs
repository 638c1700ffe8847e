/*
 * A Windows Forms panel for one shelving filter stage. A combo box picks low or high shelf, a
 * two-axis slider sets frequency on X and boost on Y, a spin box sets scale gain in dB, and a knob
 * sets slope. Every change on these controls runs UpdateParams and then OnCoefficientChanged from
 * FilterBase. The serialization constructor and LoadFilter rebuild a panel from saved data,
 * restoring each control's value under a key built from the control's position in Controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.Data;

namespace WeldeLin
{
	/// <summary>
	/// A shelving filter control
	/// </summary>
	[Serializable]
	public class Shelving2 : WeldeLin.FilterBase,  IUIControl
	{
		public WeldeLin.MySpinText mySpinText1;
		private System.Windows.Forms.Label label1;
        public WeldeLin.MyCombo comboBox1;
        private System.Windows.Forms.Label label3;
		public WeldeLin.newknob newknob1;
        public WeldeLin.MySliderEQ myslider1;
		public System.Windows.Forms.CheckBox checkBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Frequency is the slider's X position, which the designer sets up with a 3 to 60000 range
        /// starting at 1000.
        /// </summary>
        public double Frequency 
        {
            get { return myslider1.XPosition; }
            set
            {

                myslider1.XPosition = value;
            }
        }

        /// <summary>
        /// Boost is the slider's Y value, set up in the designer for -10 to 10.
        /// </summary>
        public double Boost
        {
            get { return myslider1.Value; }
            set
            {
                myslider1.Value = value;
            }
        }

        /// <summary>
        /// Gain comes from the spin box, limited in the designer to -15 to 15 with two decimals.
        /// </summary>
        public double Gain
        {
            get { return mySpinText1.CurrentValue; }
            set
            {
                mySpinText1.CurrentValue = value;
            }
        }
        /// <summary>
        /// Slope is the knob value, set up in the designer for 0 to 2.
        /// </summary>
        public double Slope
        {
            get { return newknob1.Value; }
            set
            {
                newknob1.Value = value;
            }
        }
		public Shelving2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Item 0 is Low Shelf, so the panel starts as a low shelf filter.
            comboBox1.SelectedIndex = 0;
		}

        public Shelving2(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            InitializeComponent();

            // Each key is "ArrayCtrlValue" plus the control's index in Controls plus this panel's
            // Name, so keys follow the Controls.Add order in InitializeComponent. The knob, added
            // fifth, reads "ArrayCtrlValue4Shelving2". Reordering or adding controls changes the
            // keys that existing saved data must match.
            for (int i = 0; i < Controls.Count; i++)
            {
                // Types are compared exactly, so a subclass of one of these controls is not
                // restored.
                if (Controls[i].GetType() == typeof(WeldeLin.newknob))
                {
                    ((WeldeLin.newknob)(Controls[i])).Value = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
                }

                if (Controls[i].GetType() == typeof(WeldeLin.DoubleKnob))
                {
                    ((WeldeLin.DoubleKnob)(Controls[i])).SumValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
                }

                if (Controls[i].GetType() == typeof(WeldeLin.MySpinText))
                {
                    ((WeldeLin.MySpinText)(Controls[i])).CurrentValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
                }

                if (Controls[i].GetType() == typeof(WeldeLin.MyCombo))
                {
                    ((WeldeLin.MyCombo)(Controls[i])).SelectedIndex = (int)info.GetValue("ArrayCtrlValue" + i + Name, typeof(int));
                }

                if (Controls[i].GetType() == typeof(WeldeLin.MyNumericUpDown))
                {
                    ((WeldeLin.MyNumericUpDown)(Controls[i])).Value = (decimal)info.GetValue("ArrayCtrlValue" + i + Name, typeof(decimal));
                }

                // The slider keeps two values under the same index and name: Y with
                // "ArrayCtrlValuey" and X with "ArrayCtrlValuex".
                if (Controls[i].GetType() == typeof(WeldeLin.MySliderEQ))
                {
                    ((WeldeLin.MySliderEQ)(Controls[i])).Value = (double)info.GetValue("ArrayCtrlValuey" + i + Name, typeof(double));
                    ((WeldeLin.MySliderEQ)(Controls[i])).XPosition = (double) info.GetValue("ArrayCtrlValuex" + i + Name, typeof(double));
                }
            }
        }

        public WeldeLin.Shelving2 LoadFilter(System.IO.FileStream fs)
        {
            Shelving2 thefilter1 = new Shelving2();
            // The binder is installed before Deserialize so it can map stored type names to types;
            // the stream must hold a Shelving2, or the cast throws.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            serializer.Binder = new FilterBinder();
            thefilter1 = (WeldeLin.Shelving2)(serializer.Deserialize(fs));
            return thefilter1;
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new WeldeLin.MyCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.newknob1 = new WeldeLin.newknob();
            this.myslider1 = new WeldeLin.MySliderEQ();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // mySpinText1
            // 
            this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
            this.mySpinText1.CurrentValue = 0;
            this.mySpinText1.Decimals = 2;
            this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText1.Increment = 0.01F;
            this.mySpinText1.Location = new System.Drawing.Point(72, 47);
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText1.SetInitialValue = 0;
            this.mySpinText1.SetMax = 15;
            this.mySpinText1.SetMin = -15;
            this.mySpinText1.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText1.SetSpeed = 1;
            this.mySpinText1.Size = new System.Drawing.Size(60, 20);
            this.mySpinText1.TabIndex = 1;
            this.mySpinText1.ValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(58, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Scale Gain (dB)";
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.SystemColors.Info;
            this.comboBox1.Items.AddRange(new object[] {
            "Low Shelf",
            "High Shelf"});
            this.comboBox1.Location = new System.Drawing.Point(60, 4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(88, 21);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.Text = "Filter Type";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(59, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "Slope";
            // 
            // newknob1
            // 
            this.newknob1.ActiveColor = System.Drawing.Color.LightBlue;
            this.newknob1.CanEdit = true;
            this.newknob1.CanEditMax = false;
            this.newknob1.CanEditMin = false;
            this.newknob1.CanEditRes = true;
            this.newknob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.newknob1.ForeColor = System.Drawing.Color.Gray;
            this.newknob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob1.Location = new System.Drawing.Point(66, 80);
            this.newknob1.MajorTickFrequency = 0.5;
            this.newknob1.MajorTickPositions = null;
            this.newknob1.MajorTicks = true;
            this.newknob1.MajorTickValues = null;
            this.newknob1.Maximum = 2;
            this.newknob1.Minimum = 0;
            this.newknob1.MinorTickDivisions = 5;
            this.newknob1.MinorTickPositions = null;
            this.newknob1.MinorTicks = true;
            this.newknob1.Name = "newknob1";
            this.newknob1.Padding = 15;
            this.newknob1.Position = 20;
            this.newknob1.Resolution = 20;
            this.newknob1.ShowLabels = true;
            this.newknob1.Size = new System.Drawing.Size(76, 76);
            this.newknob1.TabIndex = 5;
            this.newknob1.ThumbRadiusFactor = 0.285F;
            this.newknob1.ThumbWidthFactor = 0.15F;
            this.newknob1.TickLengthRatio = 20;
            this.newknob1.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob1.Value = 2;
            this.newknob1.ValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // myslider1
            // 
            this.myslider1.CanEdit = true;
            this.myslider1.CanEditMax = true;
            this.myslider1.CanEditMin = true;
            this.myslider1.CanEditRes = true;
            this.myslider1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.myslider1.FreqLock = false;
            this.myslider1.HorizontalIncrement = 1;
            this.myslider1.InitialXValue = 1000;
            this.myslider1.Location = new System.Drawing.Point(2, 4);
            this.myslider1.MajorTickFrequency = 2;
            this.myslider1.MajorTickPositions = null;
            this.myslider1.MajorTicks = true;
            this.myslider1.MajorTickValues = null;
            this.myslider1.MaximumX = 60000F;
            this.myslider1.MaximumY = 10F;
            this.myslider1.MaxMax = 100F;
            this.myslider1.MinimumX = 3F;
            this.myslider1.MinimumY = -10F;
            this.myslider1.MinMin = -100F;
            this.myslider1.MinorTickDivisions = 4;
            this.myslider1.MinorTickPositions = null;
            this.myslider1.MinorTicks = true;
            this.myslider1.Name = "myslider1";
            this.myslider1.Resolution = 100;
            this.myslider1.ShowLabels = true;
            this.myslider1.Size = new System.Drawing.Size(52, 167);
            this.myslider1.TabIndex = 10;
            this.myslider1.TickStyle1 = WeldeLin.ticks.linear;
            this.myslider1.TickStyle2 = WeldeLin.ticks2.left;
            this.myslider1.Value = 0;
            this.myslider1.XPosition = 1000;
            this.myslider1.YPosition = 50;
            this.myslider1.XValueChanged += new System.EventHandler(this.ParamsChanged);
            this.myslider1.YValueChanged += new System.EventHandler(this.ParamsChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(63, 153);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(81, 18);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "Lock Freq.";
            this.checkBox1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // Shelving2
            // 
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.myslider1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.newknob1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mySpinText1);
            this.Name = "Shelving2";
            this.Size = new System.Drawing.Size(152, 175);
            this.ResumeLayout(false);

		}
		#endregion
        private void UpdateParams()
        {
        }
        /// <summary>
        /// Shared by the spin box, the knob and both slider axes.
        /// </summary>
        private void ParamsChanged(object sender, System.EventArgs e)
        {
            UpdateParams();
            OnCoefficientChanged();
        }
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateParams();
            OnCoefficientChanged();
        }

        public void SetDefault()
        {
            // Returns to Low Shelf, 0 dB gain, 1000 on the slider's X axis, slope 1 and zero
            // boost.
            comboBox1.SelectedIndex = 0;
            mySpinText1.CurrentValue = 0;
            myslider1.XPosition = 1000;
            newknob1.Value = 1;
            myslider1.Value = 0;
        }

        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Locking also disables the slider's text box, so the X value cannot be typed in while
            // locked.
            if (checkBox1.Checked)
            {
                myslider1.FreqLock = true;
                myslider1.textbox1.Enabled = false;
                
            }
            else
            {
                myslider1.FreqLock = false;
                myslider1.textbox1.Enabled = true;

            }
            

        }
        /// <summary>
        /// The knob and slider are suspended with the panel; their catch-up events on resuming
        /// arrive while the panel is still suspended, and the panel then reports the batch once.
        /// </summary>
        public void SuspendUpdate(bool bSuspend)
        {

            this.newknob1.SuspendUpdate(bSuspend);
            this.myslider1.SuspendUpdate(bSuspend);
            HoldCoefficientChanged(bSuspend);
        }

    }
}
