/*
 * A filter settings panel: a combo picks one of four filter types, two spin boxes hold frequency
 * and gain, and a number box paired with a double knob holds Q or bandwidth. Changing the type
 * reloads the knob and number box ranges, and every value change ends in UpdateParams. The knob
 * and number box mirror each other, detaching the other side's handler during each copy so the
 * update does not echo back, while manualchange decides when knob changes are copied. Panels can
 * be rebuilt from a BinaryFormatter stream through LoadFilter and the serialization constructor.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using System.IO;


namespace WeldeLin
{
	[Serializable()]
	public class General : FilterBase, Analog.Data.IUIControl
	{
		private System.Windows.Forms.Label label2;
		public MyNumericUpDown numericUpDown1;
		public DoubleKnob doubleKnob1;
		public MyCombo comboBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// mySpinText1 backs Gain (range -15 to 15) and mySpinText2 backs Frequency (20 to 60000,
		/// with a minimum of 3 for low and high pass).
		/// </summary>
		public MySpinText mySpinText1;
		public MySpinText mySpinText2;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public double Frequency
		{
			get{ return mySpinText2.CurrentValue;}
			set{mySpinText2.CurrentValue = value;}
		}

		public double Gain
		{
			get{ return mySpinText1.CurrentValue;}
			set{mySpinText1.CurrentValue = value;}
		}
		/// <summary>
		/// Q is read from the knob's SumValue, not from the number box; the change handlers below
		/// keep the two equal.
		/// </summary>
		public double Q
		{
			get{ return doubleKnob1.SumValue; }
			set{ doubleKnob1.SumValue = value; }
		}
		/// <summary>
		/// True while a mouse button is down on the knob or the number box; it starts true, so knob
		/// changes before any click are copied into the number box.
		/// </summary>
		private bool manualchange = true;

		public General()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Presses on the inner knob must also set manualchange, because InitializeComponent
			// only hooks the outer control's mouse events.
			doubleKnob1.newknob1.MouseDown += new MouseEventHandler(doubleKnob1_MouseDown);
			doubleKnob1.newknob1.MouseUp += new MouseEventHandler(doubleKnob1_MouseUp);

			// Six tick positions on a 0 to 1 scale, paired in order with the six labels below.
			ArrayList MajorTicksPositions = new ArrayList();
			MajorTicksPositions.AddRange(new double[]{0,0.2,0.4,0.6,0.8 , 1});
			doubleKnob1.MajorTickPositions	= MajorTicksPositions;
			ArrayList MajorTicksValues		= new ArrayList();
			MajorTicksValues.AddRange(new string[] {"1", "1k", "2k", "3k" , "4k", "5k" });
			doubleKnob1.MajorTickValues		= MajorTicksValues;

			doubleKnob1.SetResolution(1);
			doubleKnob1.newknob1.SetResolution(0.01);
		}
		/// <summary>
		/// Deserialization constructor: each editable child is read from a key made of
		/// ArrayCtrlValue, its index in Controls and this control's Name. Controls.Add appends, so
		/// mySpinText2 is index 0 and its key is ArrayCtrlValue0General; reordering the Add calls
		/// changes every key. Types must match exactly, labels are skipped, and a missing key makes
		/// GetValue throw.
		/// </summary>
		public General(SerializationInfo info, StreamingContext ctxt)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			for(int i = 0;i < Controls.Count;i++)
			{
				if(Controls[i].GetType() == typeof(newknob))
				{
					((newknob)(Controls[i])).Value = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
				}
				if(Controls[i].GetType() == typeof(DoubleKnob))
				{
					((DoubleKnob)(Controls[i])).SumValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
				}
				if(Controls[i].GetType() == typeof(MySpinText))
				{
					((MySpinText)(Controls[i])).CurrentValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
				}
				if(Controls[i].GetType() == typeof(MyCombo))
				{
					((MyCombo)(Controls[i])).SelectedIndex = (int)info.GetValue("ArrayCtrlValue" + i + Name, typeof(int));
				}
				if(Controls[i].GetType() == typeof(MyNumericUpDown))
				{
					((MyNumericUpDown)(Controls[i])).Value = (decimal)info.GetValue("ArrayCtrlValue" + i + Name, typeof(decimal));
				}
				if(Controls[i].GetType() == typeof(MySliderEQ))
				{
					((MySliderEQ)(Controls[i])).Value = (double)info.GetValue("ArrayCtrlValuey" + i + Name, typeof(double));
					((MySliderEQ)(Controls[i])).XPosition = (double)info.GetValue("ArrayCtrlValuex" + i + Name, typeof(double));
				}
			}
		}
		/// <summary>
		/// Returns a new panel deserialized from fs, with FilterBinder resolving type names; this
		/// instance is not changed, and a stream holding another type fails at the cast.
		/// </summary>
		public General LoadFilter(FileStream fs)
		{
			General ret= new General();

			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new FilterBinder();
			ret = (General)bf.Deserialize(fs);
			return ret;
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
		#region Designer
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new MyNumericUpDown();
			this.doubleKnob1 = new DoubleKnob();
			this.comboBox1 = new MyCombo();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.mySpinText1 = new MySpinText();
			this.mySpinText2 = new MySpinText();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.label2.Location = new System.Drawing.Point(3, 123);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 22);
			this.label2.TabIndex = 12;
			this.label2.Text = "Q Factor";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.BackColor = System.Drawing.SystemColors.Info;
			this.numericUpDown1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericUpDown1.DecimalPlaces = 2;
			this.numericUpDown1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.numericUpDown1.Increment = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 131072});
			this.numericUpDown1.Location = new System.Drawing.Point(4, 147);
			this.numericUpDown1.Maximum = new System.Decimal(new int[] {
																		   51,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(57, 18);
			this.numericUpDown1.TabIndex = 11;
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown1.Value = new System.Decimal(new int[] {
																		 141,
																		 0,
																		 0,
																		 131072});
			this.numericUpDown1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown1_MouseUp);
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			this.numericUpDown1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown1_MouseDown);
			// 
			// doubleKnob1
			// 
			this.doubleKnob1.ActiveColor = System.Drawing.Color.LightBlue;
			this.doubleKnob1.CanEdit = false;
			this.doubleKnob1.CanEditMax = true;
			this.doubleKnob1.CanEditMin = true;
			this.doubleKnob1.CanEditRes = true;
			this.doubleKnob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.doubleKnob1.ForeColor = System.Drawing.Color.Gray;
			this.doubleKnob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.doubleKnob1.Location = new System.Drawing.Point(59, 73);
			this.doubleKnob1.MajorTickFrequency = 3;
			this.doubleKnob1.MajorTicks = true;
			this.doubleKnob1.Maximum = 15;
			this.doubleKnob1.Minimum = 0;
			this.doubleKnob1.MinorTickDivisions = 4;
			this.doubleKnob1.MinorTicks = true;
			this.doubleKnob1.Name = "doubleKnob1";
			this.doubleKnob1.Padding = 10;
			this.doubleKnob1.Position = 3;
			this.doubleKnob1.Resolution = 20;
			this.doubleKnob1.ShowLabels = true;
			this.doubleKnob1.Size = new System.Drawing.Size(91, 91);
			this.doubleKnob1.SumValue = 1.41;
			this.doubleKnob1.TabIndex = 10;
			this.doubleKnob1.ThumbRadiusFactor = 0.36F;
			this.doubleKnob1.ThumbWidthFactor = 0.09F;
			this.doubleKnob1.TickLengthRatio = 24;
			this.doubleKnob1.TickStyle = WeldeLin.newknob.ticks.linear;
			this.doubleKnob1.Value = 0.8999999999999999;
			this.doubleKnob1.DoubleValueChanged += new System.EventHandler(this.doubleKnob1_DoubleValueChanged);
			this.doubleKnob1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.doubleKnob1_MouseUp);
			this.doubleKnob1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.doubleKnob1_MouseDown);
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = System.Drawing.SystemColors.Info;
			this.comboBox1.Items.AddRange(new object[] {
														   "Low Pass Filter",
														   "High Pass Filter",
														   "Bandpass Filter",
														   "Bandstop Filter"});
			this.comboBox1.Location = new System.Drawing.Point(22, 5);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(117, 21);
			this.comboBox1.TabIndex = 17;
			this.comboBox1.Text = "Filter Type";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.label1.Location = new System.Drawing.Point(2, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 12);
			this.label1.TabIndex = 16;
			this.label1.Text = "Freq (Hz)";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.label3.Location = new System.Drawing.Point(81, 31);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 15);
			this.label3.TabIndex = 15;
			this.label3.Text = "Gain (dB)";
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
			this.mySpinText1.CurrentValue = 0;
			this.mySpinText1.Decimals = 2;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 0.009999999776482582;
			this.mySpinText1.Location = new System.Drawing.Point(80, 45);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 0;
			this.mySpinText1.SetMax = 15;
			this.mySpinText1.SetMin = -15;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Lime;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 13;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.ParamChanged);
			// 
			// mySpinText2
			// 
			this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
			this.mySpinText2.CurrentValue = 1000;
			this.mySpinText2.Decimals = 1;
			this.mySpinText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText2.Increment = 1;
			this.mySpinText2.Location = new System.Drawing.Point(4, 45);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText2.SetInitialValue = 1000;
			this.mySpinText2.SetMax = 60000;
			this.mySpinText2.SetMin = 20;
			this.mySpinText2.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText2.SetSpeed = 1;
			this.mySpinText2.Size = new System.Drawing.Size(60, 20);
			this.mySpinText2.TabIndex = 18;
			this.mySpinText2.ValueChanged += new System.EventHandler(this.ParamChanged);
			// 
			// General
			// 
			this.Controls.Add(this.mySpinText2);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.doubleKnob1);
			this.Name = "General";
			this.Size = new System.Drawing.Size(152, 175);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Cases 0 and 1 set a Q range (box 0 to 16, knob 0 to 15, major tick every 3, minimum
		/// frequency 3). Cases 2 and 3 set a bandwidth range (box 0 to 11, knob 0 to 10, tick every
		/// 1, minimum frequency 20). Any other index, such as -1, skips the switch but still calls
		/// UpdateParams.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch(comboBox1.SelectedIndex)
			{
				case 0:// low pass
					label2.Text = "Q Factor";
					numericUpDown1.Minimum	= 0;
					numericUpDown1.Maximum	= 16;
					numericUpDown1.Increment = 0.01M;
					mySpinText2.SetMin	    = 3;


					doubleKnob1.TickStyle	= newknob.ticks.linear;
					doubleKnob1.Minimum		= 0;
					doubleKnob1.Maximum		= 15;
					doubleKnob1.MajorTickFrequency = 3;
					doubleKnob1.MinorTickDivisions = 4;

					doubleKnob1.newknob1.Minimum = 0.0;
					doubleKnob1.newknob1.Maximum = 1.0;

					doubleKnob1.SetResolution(1);
					doubleKnob1.newknob1.SetResolution(0.01);
					doubleKnob1.Invalidate();
					break;
				case 1: // hi pass
					label2.Text = "Q Factor";
					numericUpDown1.Minimum	= 0;
					numericUpDown1.Maximum	= 16;
					numericUpDown1.Increment = 0.01M;
					mySpinText2.SetMin	    = 3;

					doubleKnob1.TickStyle	= newknob.ticks.linear;
					doubleKnob1.Minimum		= 0;
					doubleKnob1.Maximum		= 15;
					doubleKnob1.MajorTickFrequency = 3;
					doubleKnob1.MinorTickDivisions = 4;

					doubleKnob1.newknob1.Minimum = 0.0;
					doubleKnob1.newknob1.Maximum = 1.0;

					doubleKnob1.SetResolution(1);
					doubleKnob1.newknob1.SetResolution(0.01);
					doubleKnob1.Invalidate();
					break;
				case 2: // band pass
					label2.Text = "Bandwidth (octaves)";
					numericUpDown1.Minimum	= 0;
					numericUpDown1.Maximum	= 11;
					numericUpDown1.Increment = 0.01M;
					mySpinText2.SetMin	    = 20;
					
					// TickStyle is not set here, so the knob keeps whatever style it already had.
					doubleKnob1.Minimum		= 0;
					doubleKnob1.Maximum		= 10;
					doubleKnob1.MajorTickFrequency = 1;
					doubleKnob1.MinorTickDivisions = 4;

					doubleKnob1.newknob1.Minimum = 0.0;
					doubleKnob1.newknob1.Maximum = 1.0;

					doubleKnob1.SetResolution(1);
					doubleKnob1.newknob1.SetResolution(0.01);
					doubleKnob1.Invalidate();
					break;
				case 3: // band stop
					label2.Text = "Bandwidth (octaves)";
					numericUpDown1.Minimum	= 0;
					numericUpDown1.Maximum	= 11;
					numericUpDown1.Increment = 0.01M;
					mySpinText2.SetMin	    = 20;

					doubleKnob1.Minimum		= 0;
					doubleKnob1.Maximum		= 10;
					doubleKnob1.MajorTickFrequency = 1;
					doubleKnob1.MinorTickDivisions = 4;

					doubleKnob1.newknob1.Minimum = 0.0;
					doubleKnob1.newknob1.Maximum = 1.0;

					doubleKnob1.SetResolution(1);
					doubleKnob1.newknob1.SetResolution(0.01);
					doubleKnob1.Invalidate();
					break;
			}
			UpdateParams();
		}
		/// <summary>
		/// While the box is pressed, the knob's change handler is detached so that knob updates
		/// caused by the box are not copied back; MouseUp attaches it again and clears
		/// manualchange.
		/// </summary>
		private void numericUpDown1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			manualchange = true;
			doubleKnob1.DoubleValueChanged -= new System.EventHandler(doubleKnob1_DoubleValueChanged);
		}
		private void numericUpDown1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			manualchange = false;
			doubleKnob1.DoubleValueChanged += new System.EventHandler(doubleKnob1_DoubleValueChanged);
		}

		private void numericUpDown1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				doubleKnob1.SumValue = (double)numericUpDown1.Value;
			}
		}

		/// <summary>
		/// Copies the box value into the knob with the knob's handler detached, so only this
		/// handler calls UpdateParams for the change.
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			doubleKnob1.DoubleValueChanged -= new EventHandler(doubleKnob1_DoubleValueChanged);
			doubleKnob1.SumValue = (double)numericUpDown1.Value;
			doubleKnob1.DoubleValueChanged += new EventHandler(doubleKnob1_DoubleValueChanged);
			UpdateParams();
		}

		/// <summary>
		/// The knob value is copied into the box only during a press or while the inner knob
		/// reports Clicked, and the box handler is detached so it does not write SumValue again.
		/// </summary>
		private void doubleKnob1_DoubleValueChanged(object sender, System.EventArgs e)
		{
			if (manualchange |  (doubleKnob1.newknob1.Clicked))
			{
				numericUpDown1.ValueChanged -= new EventHandler(numericUpDown1_ValueChanged);
				numericUpDown1.Value		= (decimal)doubleKnob1.SumValue;
				numericUpDown1.ValueChanged += new EventHandler(numericUpDown1_ValueChanged);
			}
			UpdateParams();
		}

		private void doubleKnob1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			manualchange = true;
		}
		private void doubleKnob1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			manualchange = false;
		}
		private void ParamChanged(object sender, System.EventArgs e)
		{
			UpdateParams();
		}
		private void UpdateParams()
		{
			OnCoefficientChanged();
		}
		/// <summary>
		/// Sets the filter type first, so the low-pass ranges are loaded when the index changes,
		/// then frequency 1000 and a knob value of 1.0.
		/// </summary>
		public void SetDefault()
		{
			comboBox1.SelectedIndex = 0;
			mySpinText2.CurrentValue = 1000;
			doubleKnob1.SumValue = 1.0;
		}
		/// <summary>
		/// Forwards the hold flag to the knob and to the inherited HoldCoefficientChanged.
		/// </summary>
		public void SuspendUpdate(bool bSuspend)
		{
			doubleKnob1.SuspendUpdate(bSuspend);
			HoldCoefficientChanged(bSuspend);
		}
	}
}
