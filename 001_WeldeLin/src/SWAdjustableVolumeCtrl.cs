/*
 * Combines a level slider with a numeric step box labelled as the slew rate, and turns their
 * changes into three events. A level move raises ParamsChanged, a change of the slider's maximum,
 * minimum or resolution raises CosmeticParamsChanged, and a step entry raises StepChanged. The
 * public properties read and write straight through to the two child controls and hold no state of
 * their own. As built, the level spans −80 to 0 at resolution 100, and the step spans 1 to 23,
 * starting at 12.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Analog.Data;

namespace WeldeLin
{
	public class SWAdjustableVolumeCtrl : System.Windows.Forms.UserControl, IUIControl
	{
		private System.ComponentModel.Container components = null;
		public MySliderSimple mySliderSimple1;
		public NumericTextBox numericTextBox1;
		private System.Windows.Forms.Label label2;

		#region Events

		public event System.EventHandler ParamsChanged;
		protected virtual void OnParamsChanged()
		{
			System.EventArgs e = new EventArgs();
			if (ParamsChanged != null) 
				ParamsChanged(this, e);
		}

		public event System.EventHandler StepChanged;
		protected virtual void OnStepChanged() 
		{
			System.EventArgs e = new EventArgs();
			if (StepChanged != null) 
				StepChanged(this, e);
		}

		public event System.EventHandler CosmeticParamsChanged;
		protected virtual void OnCosmeticParamsChanged()
		{
			System.EventArgs e = new EventArgs();
			if (CosmeticParamsChanged != null) 
				CosmeticParamsChanged(this, e);
		}

		#endregion

		#region Accessors
		public double Level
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

		public double StepSize
		{
			get
			{
				return numericTextBox1.Value;
			}
			set
			{
				numericTextBox1.Value = value;
			}
		}

		public double LevelMax
		{
			get
			{
				return mySliderSimple1.MaximumY;
			}
			set
			{
				mySliderSimple1.MaximumY = value;
			}
		}

		public double LevelMin
		{
			get
			{
				return mySliderSimple1.MinimumY;
			}
			set
			{
				mySliderSimple1.MinimumY = value;
			}
		}

		public int LevelRes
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

		#endregion

		#region Construction and Initialization

		public SWAdjustableVolumeCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Handlers are attached only after InitializeComponent has created and set up the
			// slider, so the designer's initial slider values raise none of these events.
			mySliderSimple1.YValueChanged += new EventHandler(ChangingParams);
			mySliderSimple1.MaxChanged += new EventHandler(ChangingIndirectParams);
			mySliderSimple1.MinChanged += new EventHandler(ChangingIndirectParams);
			mySliderSimple1.ResolutionChanged += new EventHandler(ChangingIndirectParams);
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
			this.mySliderSimple1 = new MySliderSimple();
			this.numericTextBox1 = new NumericTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mySliderSimple1
			// 
			this.mySliderSimple1.All = null;
			this.mySliderSimple1.CanEdit = true;
			this.mySliderSimple1.CanEditMax = true;
			this.mySliderSimple1.CanEditMin = true;
			this.mySliderSimple1.CanEditRes = true;
			this.mySliderSimple1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderSimple1.FreqLock = false;
			this.mySliderSimple1.HorizontalIncrement = 1;
			this.mySliderSimple1.InitialXValue = 1000;
			this.mySliderSimple1.Location = new System.Drawing.Point(1, 0);
			this.mySliderSimple1.MajorTickFrequency = 10;
			this.mySliderSimple1.MajorTickPositions = null;
			this.mySliderSimple1.MajorTicks = true;
			this.mySliderSimple1.MajorTickValues = null;
			this.mySliderSimple1.MaximumX = 20000;
			this.mySliderSimple1.MaximumY = 0;
			this.mySliderSimple1.MaxMax = 100;
			this.mySliderSimple1.MinimumX = 20;
			this.mySliderSimple1.MinimumY = -80;
			this.mySliderSimple1.MinMin = -100;
			this.mySliderSimple1.MinorTickDivisions = 4;
			this.mySliderSimple1.MinorTickPositions = null;
			this.mySliderSimple1.MinorTicks = true;
			this.mySliderSimple1.Name = "mySliderSimple1";
			this.mySliderSimple1.Resolution = 100;
			this.mySliderSimple1.ShowLabels = true;
			this.mySliderSimple1.Size = new System.Drawing.Size(53, 137);
			this.mySliderSimple1.TabIndex = 0;
			this.mySliderSimple1.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderSimple1.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderSimple1.Value = 0;
			this.mySliderSimple1.XPosition = 1000;
			this.mySliderSimple1.YPosition = 100;
			// 
			// numericTextBox1
			// 
			this.numericTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.numericTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericTextBox1.Decimals = 0;
			this.numericTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericTextBox1.ForeColor = System.Drawing.Color.DarkGray;
			this.numericTextBox1.Location = new System.Drawing.Point(3, 153);
			this.numericTextBox1.Maximum = 23;
			this.numericTextBox1.Minimum = 1;
			this.numericTextBox1.Name = "numericTextBox1";
			this.numericTextBox1.ShowAsRatio = false;
			this.numericTextBox1.Size = new System.Drawing.Size(48, 18);
			this.numericTextBox1.Suffix = "";
			this.numericTextBox1.TabIndex = 4;
			this.numericTextBox1.Text = "12";
			this.numericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericTextBox1.Value = 12;
			this.numericTextBox1.ValueChanged += new System.EventHandler(this.numericTextBox1_ValueChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.DarkGray;
			this.label2.Location = new System.Drawing.Point(4, 136);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(45, 18);
			this.label2.TabIndex = 8;
			this.label2.Text = "SW Slew Rate";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SWAdjustableVolumeCtrl
			// 
			this.Controls.Add(this.numericTextBox1);
			this.Controls.Add(this.mySliderSimple1);
			this.Controls.Add(this.label2);
			this.Name = "SWAdjustableVolumeCtrl";
			this.Size = new System.Drawing.Size(56, 171);
			this.ResumeLayout(false);
		}
		#endregion

		private void ChangingParams(object sender, EventArgs e)
		{
			OnParamsChanged();
		}

		/// <summary>
		/// Range and resolution changes are routed to the cosmetic event rather than to
		/// ParamsChanged.
		/// </summary>
		private void ChangingIndirectParams(object sender, EventArgs e)
		{
			OnCosmeticParamsChanged();
		}
		#endregion

		/// <summary>
		/// Only the slider is suspended; the step box keeps raising StepChanged while updates are
		/// suspended.
		/// </summary>
		public virtual void SuspendUpdate(bool bSuspend)
		{
			mySliderSimple1.SuspendUpdate(bSuspend);
		}

		private void numericTextBox1_ValueChanged(object sender, EventArgs e)
		{
			OnStepChanged();
		}
	}
}
