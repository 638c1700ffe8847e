/*
 * Serializable filter editor built on FilterBase, with a gain spinner (-15 to 15), a frequency
 * spinner (20 to 60000) and Q shown on both a knob and a numeric box that are kept in step. Every
 * change, from the spinners, the knob, the numeric box or a key press, ends in UpdateParams, which
 * calls the inherited OnCoefficientChanged. A deserialization constructor restores control values
 * by child index, and LoadFilter reads an instance back with BinaryFormatter and FilterBinder.
 */
namespace WeldeLin
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Analog.Data;
	using System.Runtime.Serialization.Formatters.Binary;

	[ Serializable ]
	public class FrequencyQandGain : FilterBase, Analog.Data.IUIControl
	{
		public MySpinText mySpinText1;
		public DoubleKnob doubleKnob1;
		public MyNumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label1;
		public MySpinText mySpinText2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;

		private System.ComponentModel.Container components;

		public double Frequency
		{
			set{ mySpinText2.CurrentValue = value;}
			get{return mySpinText2.CurrentValue;}
		}

		public double Gain
		{
			set{ mySpinText1.CurrentValue = value;}
			get{return mySpinText1.CurrentValue;}
		}

		/// <summary>
		/// The setter writes both the knob and the numeric box. The getter reads only the knob's
		/// SumValue.
		/// </summary>
		public double Q
		{
			set
			{
				doubleKnob1.SumValue = value;
				numericUpDown1.Value = (decimal)value;
			}
			get
			{
				return doubleKnob1.SumValue;
			}
		}
	
		/// <summary>
		/// After InitializeComponent this replaces the knob's designer SumValue of 1.41 with 0.01
		/// and sets its resolution to 1.
		/// </summary>
		public FrequencyQandGain()
		{
			InitializeComponent();

			doubleKnob1.SumValue = 0.01;
			doubleKnob1.SetResolution(1);
			this.Font = new Font("MS Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		}

		/// <summary>
		/// Each value is read under "ArrayCtrlValue" + child index + Name. Children are indexed in
		/// Controls.Add order, so mySpinText2 is 1, numericUpDown1 is 2, mySpinText1 is 3 and
		/// doubleKnob1 is 6, and the key for 1 is "ArrayCtrlValue1FrequencyQandGain". Labels are
		/// skipped because GetType must match exactly.
		/// </summary>
		public FrequencyQandGain(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
			: this()
		{
			for (int i = 0; i < Controls.Count; i++)
			{
				if (Controls[i].GetType() == typeof(MyNumericUpDown))
				{
					((MyNumericUpDown)Controls[i]).Value = (decimal)info.GetValue("ArrayCtrlValue" + i + Name, typeof(decimal));
				}
				if (Controls[i].GetType() == typeof(MySpinText))
				{
					((MySpinText)Controls[i]).CurrentValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
				}
				if (Controls[i].GetType() == typeof(DoubleKnob))
				{
					((DoubleKnob)Controls[i]).SumValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.mySpinText1 = new WeldeLin.MySpinText();
			this.doubleKnob1 = new WeldeLin.DoubleKnob();
			this.numericUpDown1 = new WeldeLin.MyNumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.mySpinText2 = new WeldeLin.MySpinText();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
			this.mySpinText1.CurrentValue = 0;
			this.mySpinText1.Decimals = 2;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 0.01;
			this.mySpinText1.Location = new System.Drawing.Point(36, 9);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 0;
			this.mySpinText1.SetMax = 15;
			this.mySpinText1.SetMin = -15;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Lime;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(69, 20);
			this.mySpinText1.TabIndex = 1;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// doubleKnob1
			// 
			this.doubleKnob1.ActiveColor = System.Drawing.Color.LightBlue;
			this.doubleKnob1.CanEdit = false;
			this.doubleKnob1.CanEditMax = true;
			this.doubleKnob1.CanEditMin = true;
			this.doubleKnob1.CanEditRes = true;
			this.doubleKnob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.doubleKnob1.ForeColor = System.Drawing.Color.Gray;
			this.doubleKnob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.doubleKnob1.Location = new System.Drawing.Point(27, 50);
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
			this.doubleKnob1.TabIndex = 6;
			this.doubleKnob1.ThumbRadiusFactor = 0.36F;
			this.doubleKnob1.ThumbWidthFactor = 0.09F;
			this.doubleKnob1.TickLengthRatio = 24;
			this.doubleKnob1.TickStyle = newknob.ticks.linear;
			this.doubleKnob1.Value = 0.8999999999999999;
			this.doubleKnob1.DoubleValueChanged += new System.EventHandler(this.doubleKnob1_DoubleValueChanged);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.BackColor = System.Drawing.SystemColors.Info;
			this.numericUpDown1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericUpDown1.DecimalPlaces = 2;
			this.numericUpDown1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDown1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.numericUpDown1.Increment = new decimal(new int[] {
													  1,
													  0,
													  0,
													  131072});
			this.numericUpDown1.Location = new System.Drawing.Point(39, 139);
			this.numericUpDown1.Maximum = new decimal(new int[] {
													  51,
													  0,
													  0,
													  0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(65, 18);
			this.numericUpDown1.TabIndex = 7;
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown1.Value = new decimal(new int[] {
													  141,
													  0,
													  0,
													  131072});
			this.numericUpDown1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown1_KeyDown);
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label1.Location = new System.Drawing.Point(105, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 15);
			this.label1.TabIndex = 8;
			this.label1.Text = "Gain";
			// 
			// mySpinText2
			// 
			this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.right;
			this.mySpinText2.CurrentValue = 1000;
			this.mySpinText2.Decimals = 1;
			this.mySpinText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText2.Increment = 0.01;
			this.mySpinText2.Location = new System.Drawing.Point(37, 29);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText2.SetInitialValue = 1000;
			this.mySpinText2.SetMax = 60000;
			this.mySpinText2.SetMin = 20;
			this.mySpinText2.SetSelectColor = System.Drawing.Color.Lime;
			this.mySpinText2.SetSpeed = 1;
			this.mySpinText2.Size = new System.Drawing.Size(67, 20);
			this.mySpinText2.TabIndex = 10;
			this.mySpinText2.ValueChanged += new System.EventHandler(this.mySpinText2_ValueChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label2.Location = new System.Drawing.Point(109, 141);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(14, 12);
			this.label2.TabIndex = 9;
			this.label2.Text = "Q";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label3.Location = new System.Drawing.Point(106, 31);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(23, 12);
			this.label3.TabIndex = 11;
			this.label3.Text = "Freq";
			// 
			// FrequencyQandGain
			// 
			this.Controls.Add(this.label3);
			this.Controls.Add(this.mySpinText2);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.doubleKnob1);
			this.Name = "FrequencyQandGain";
			this.Size = new System.Drawing.Size(152, 175);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Any key press in the numeric box raises a coefficient update, even before the value is
		/// committed.
		/// </summary>
		private void numericUpDown1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			UpdateParams();
		}

		private void ParamChange1(object sender)
		{
			UpdateParams();
		}

		private void UpdateParams()
		{
			OnCoefficientChanged(); 
		}

		private void myslider1_XValueChanged(object sender, System.EventArgs e)
		{
			UpdateParams();
		}

		private void myslider1_YValueChanged(object sender, System.EventArgs e)
		{
			UpdateParams();
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateParams();
		}

		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			// The knob handler is detached while the knob is written, so its DoubleValueChanged
			// cannot write the numeric box back and bounce between the two handlers.
			doubleKnob1.DoubleValueChanged -= new  System.EventHandler(this.doubleKnob1_DoubleValueChanged);
			doubleKnob1.SumValue = (double)numericUpDown1.Value;
			doubleKnob1.DoubleValueChanged += new  System.EventHandler(this.doubleKnob1_DoubleValueChanged);
			UpdateParams();
		}

		private void doubleKnob1_DoubleValueChanged(object sender, System.EventArgs e)
		{
			// This mirrors numericUpDown1_ValueChanged. The box handler is detached while the box
			// is set from the knob, then reattached, and a single UpdateParams follows.
			numericUpDown1.ValueChanged -= new  System.EventHandler(this.numericUpDown1_ValueChanged);
			numericUpDown1.Value = (decimal)doubleKnob1.SumValue;
			numericUpDown1.ValueChanged += new  System.EventHandler(this.numericUpDown1_ValueChanged);
			UpdateParams();
		}


		/// <summary>
		/// Deserializes a FrequencyQandGain from the stream's current position, with FilterBinder
		/// resolving the types. The cast throws if the stream holds some other type.
		/// </summary>
		public FrequencyQandGain LoadFilter(System.IO.FileStream fs)
		{
			FrequencyQandGain f = new FrequencyQandGain();
			BinaryFormatter b = new BinaryFormatter();
			b.Binder = new FilterBinder();
			f = (FrequencyQandGain)b.Deserialize(fs);
			return f;
		}

		/// <summary>
		/// Resets Q to 1 on both the knob and the numeric box.
		/// </summary>
		public void SetDefault()
		{
			doubleKnob1.SumValue = 1.0;
			numericUpDown1.Value = 1;
		}

		private void mySpinText2_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateParams();
		}

		/// <summary>
		/// Forwards the same flag to the knob and to the inherited HoldCoefficientChanged, so both
		/// are switched together.
		/// </summary>
		public void SuspendUpdate(bool bSuspend)
		{
			doubleKnob1.SuspendUpdate(bSuspend);
			HoldCoefficientChanged(bSuspend);
		}
	}
}
