/*
 * Exposes the four child controls of a parametric EQ panel as Frequency, Boost, Gain and Q
 * properties, and funnels each of their change events into one coefficient-change notification.
 * The serialization constructor first builds the children, then reads their values back by each
 * child's position in Controls. SuspendUpdate pauses both the children and the panel's own
 * notification together.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Analog.Data;

namespace WeldeLin
{
	/// <summary>
	/// The parametric EQ panel: the slider sets the centre frequency (X) and the boost (Y) as in
	/// Shelving2, the spin box the scale gain, and the double knob the Q as in FrequencyQandGain.
	/// These are the boost, frequency, Q and gain of FilterMath.Peaking.
	/// </summary>
	[Serializable]
	public class Peaking : WeldeLin.FilterBase, IUIControl
	{
		public WeldeLin.MySpinText mySpinText1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public WeldeLin.DoubleKnob doubleKnob1;
		public WeldeLin.MySliderEQ myslider1;
		public System.Windows.Forms.CheckBox checkBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public double Frequency
		{
			get { return myslider1.XPosition; }
			set { myslider1.XPosition = value; }
		}

		public double Boost
		{
			get { return myslider1.Value; }
			set { myslider1.Value = value; }
		}

		public double Gain
		{
			get { return mySpinText1.CurrentValue; }
			set { mySpinText1.CurrentValue = value; }
		}

		/// <summary>
		/// The designer gives the knob a range of 0 to 15 and a starting sum of 1.41.
		/// </summary>
		public double Q
		{
			get { return doubleKnob1.SumValue; }
			set { doubleKnob1.SumValue = value; }
		}

		public Peaking()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// This is set after InitializeComponent so that it applies to the knob built there;
			// the serialization constructor repeats it so both paths match.
			doubleKnob1.SetResolution(1);
		}

		/// <summary>
		/// Restores a saved filter from the keys FilterBase.GetObjectData writes: "ArrayCtrlValue"
		/// plus the child's index in Controls plus Name, with an "x" and a "y" key for the slider.
		/// </summary>
		public Peaking(SerializationInfo info, StreamingContext ctxt)
		{
			InitializeComponent();
			doubleKnob1.SetResolution(1);
			// The keys contain the index i, so changing the order of Controls.Add in
			// InitializeComponent would make saved filters read the wrong key or fail.
			for (int i = 0; i < Controls.Count; i++)
			{
				// The exact-type test skips the labels and the check box, and would also skip a
				// subclass of these controls.
				if (Controls[i].GetType() == typeof(WeldeLin.DoubleKnob))
				{
					((WeldeLin.DoubleKnob)(Controls[i])).SumValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
				}
				if (Controls[i].GetType() == typeof(WeldeLin.MySpinText))
				{
					((WeldeLin.MySpinText)(Controls[i])).CurrentValue = (double)info.GetValue("ArrayCtrlValue" + i + Name, typeof(double));
				}
				// The slider is stored under two keys: "y" restores Value, and "x" restores
				// XPosition.
				if (Controls[i].GetType() == typeof(WeldeLin.MySliderEQ))
				{
					((WeldeLin.MySliderEQ)(Controls[i])).Value = (double)info.GetValue("ArrayCtrlValuey" + i + Name, typeof(double));
					((WeldeLin.MySliderEQ)(Controls[i])).XPosition = (double)info.GetValue("ArrayCtrlValuex" + i + Name, typeof(double));
				}
			}
		}

		public Peaking LoadFilter(System.IO.FileStream fs)
		{
			Peaking f = new Peaking();
			BinaryFormatter b = new BinaryFormatter();
			b.Binder = new FilterBinder();
			// The cast throws if the stream holds a different filter type.
			f = (Peaking)b.Deserialize(fs);
			return f;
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
			this.label2 = new System.Windows.Forms.Label();
			this.doubleKnob1 = new WeldeLin.DoubleKnob();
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
			this.mySpinText1.Location = new System.Drawing.Point(72, 20);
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
			this.label1.Location = new System.Drawing.Point(58, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Scale Gain (dB)";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(59, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 14);
			this.label2.TabIndex = 7;
			this.label2.Text = "Q";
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
			this.doubleKnob1.Location = new System.Drawing.Point(60, 58);
			this.doubleKnob1.MajorTickFrequency = 3;
			this.doubleKnob1.MajorTicks = true;
			this.doubleKnob1.Maximum = 15;
			this.doubleKnob1.Minimum = 0;
			this.doubleKnob1.MinorTickDivisions = 4;
			this.doubleKnob1.MinorTicks = true;
			this.doubleKnob1.Name = "doubleKnob1";
			this.doubleKnob1.Padding = 10;
			this.doubleKnob1.Position = 3;
			this.doubleKnob1.ShowLabels = true;
			this.doubleKnob1.Size = new System.Drawing.Size(88, 88);
			this.doubleKnob1.SumValue = 1.41;
			this.doubleKnob1.TabIndex = 5;
			this.doubleKnob1.ThumbRadiusFactor = 0.36F;
			this.doubleKnob1.ThumbWidthFactor = 0.09F;
			this.doubleKnob1.TickLengthRatio = 24;
			this.doubleKnob1.TickStyle = newknob.ticks.linear;
			this.doubleKnob1.DoubleValueChanged += new System.EventHandler(this.ParamsChanged);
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
			// Peaking
			// 
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.myslider1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.doubleKnob1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mySpinText1);
			this.Name = "Peaking";
			this.Size = new System.Drawing.Size(152, 175);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Every slider, knob and spin change is reported as a coefficient change.
		/// </summary>
		private void ParamsChanged(object sender, System.EventArgs e)
		{
			OnCoefficientChanged();
		}

		public void SetDefault()
		{
			// Q resets to 1.0, not the designer's 1.41. Wrapping the reset in SuspendUpdate yields
			// a single notification.
			mySpinText1.CurrentValue = 0;
			myslider1.XPosition = 1000;
			myslider1.Value = 0;
			doubleKnob1.SumValue = 1.0;
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// While locked, the slider's frequency text box is disabled as well.
			myslider1.FreqLock = checkBox1.Checked;
			myslider1.textbox1.Enabled = !checkBox1.Checked;
		}

		/// <summary>
		/// The slider is suspended with the panel. On resuming, its catch-up events arrive while
		/// the panel is still suspended, and the panel then raises CoefficientChanged once.
		/// </summary>
		public void SuspendUpdate(bool bSuspend)
		{
			this.myslider1.SuspendUpdate(bSuspend);
			this.doubleKnob1.SuspendUpdate(bSuspend);
			HoldCoefficientChanged(bSuspend);
		}
	}
}
