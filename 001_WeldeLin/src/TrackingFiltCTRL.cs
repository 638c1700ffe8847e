/*
 * Combines a vertical slider, a spin box and a knob into one filter panel and re-raises their
 * changes as its own events. The slider carries the peak value along with its bounds and
 * resolution, the spin box carries the gain, and the knob carries Q, which is also cached in _Q.
 * Child events reach the matching On...Changed method through the private handlers at the end, so
 * listeners subscribe only to this control. Most properties read and write the children directly;
 * QVal instead reads the cache and writes both the cache and the knob.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin
{
	public class TrackingFiltCTRL :System.Windows.Forms.UserControl, Analog.Data.IUIControl
	{
		//From Form Stuff
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MySliderSimple mySliderSimple1;
		private KnobPlusText knobPlusText1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private MySpinText mySpinText1;
		
		//Q Updates
		protected virtual void OnQChanged() 
		{
			// Each of these On...Changed helpers raises its event only when at least one handler
			// is attached, and none of them checks a suspended flag.
			EventArgs e = new EventArgs();
			if (QChanged != null) 
			{
				QChanged(this, e);
			}
		}

		public event EventHandler QChanged;
		
		//Gain Updates
		protected virtual void OnGainChanged() 
		{
			EventArgs e = new EventArgs();
			if (GainChanged != null) 
			{
				GainChanged(this, e);
			}
		}

		public event EventHandler GainChanged;

		//Resolution Updates
		protected virtual void OnResolutionChanged() 
		{
			EventArgs e = new EventArgs();
			if (ResolutionChanged != null) 
			{
				ResolutionChanged(this, e);
			}
		}

		public event EventHandler ResolutionChanged;

		//Maximum Updates
		protected virtual void OnMaximumChanged() 
		{
			EventArgs e = new EventArgs();
			if (MaximumChanged != null) 
			{
				MaximumChanged(this, e);
			}
		}

		public event EventHandler MaximumChanged;
		//Minimum Updates
		protected virtual void OnMinimumChanged() 
		{
			EventArgs e = new EventArgs();
			if (MinimumChanged != null) 
			{
				MinimumChanged(this, e);
			}
		}

		public event EventHandler MinimumChanged;
		
		//Peak Updates
		protected virtual void OnPeakChanged() 
		{
			EventArgs e = new EventArgs();
			if (PeakChanged != null) 
			{
				PeakChanged(this, e);
			}
		}

		public event EventHandler PeakChanged;

		//Base Class Code
		#region Base Class Code


		//Public Variable Interface
		#region Public Variable Access
		//Q Control
		private double _Q = .707;
		public double QVal
		{
			get 
			{
				return _Q;
			}
			set
			{
				// Assigning the current value does nothing, so no event fires. Otherwise the
				// cache, the knob and QChanged are all updated.
				if (_Q != value) 
				{
					_Q = value;
					knobPlusText1.Value = value;
					OnQChanged();
				}
				
			} 
		}

		/// <summary>
		/// Maximum and Minimum are the slider's vertical bounds, which the designer sets to 15 and
		/// -15.
		/// </summary>
		public double Maximum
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

		public double Minimum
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

		/// <summary>
		/// GainResolution reads and writes the slider's resolution, not the spin box's.
		/// </summary>
		public int GainResolution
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

		public double GainVal
		{
			get
			{
				return mySpinText1.CurrentValue;
			}
			// The gain value lives in the spin box, which the designer limits to -15 to 15 in
			// steps of 0.01.
			set
			{
				mySpinText1.CurrentValue = value;
			}
		}

		public double PeakVal
		{
			get
			{
				return mySliderSimple1.Value;
			}
			set
			{
				// PeakVal is the slider's value, the same value whose Y change raises PeakChanged.
				mySliderSimple1.Value = value;
			}
		}
		#endregion Public Variable Access

		#region Private Methods

		public TrackingFiltCTRL()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitializeComponent sets the knob to 1.71, so this line replaces the .707 field
			// default and keeps QVal equal to the knob from the start.
			_Q = knobPlusText1.Value;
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.mySpinText1 = new MySpinText();
			this.knobPlusText1 = new KnobPlusText();
			this.mySliderSimple1 = new MySliderSimple();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label1.Location = new System.Drawing.Point(49, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "Gain";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label2.Location = new System.Drawing.Point(49, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(12, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "Q";
			// 
			// mySpinText1
			// 
			this.mySpinText1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mySpinText1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mySpinText1.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 0;
			this.mySpinText1.Decimals = 2;
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 0.01;
			this.mySpinText1.Location = new System.Drawing.Point(42, 23);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.mySpinText1.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 0;
			this.mySpinText1.SetMax = 15;
			this.mySpinText1.SetMin = -15;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 1;
			this.mySpinText1.TabStop = false;
			this.mySpinText1.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// knobPlusText1
			// 
			this.knobPlusText1.Location = new System.Drawing.Point(51, 63);
			this.knobPlusText1.Maximum = 15.99;
			this.knobPlusText1.Minimum = 0.04;
			this.knobPlusText1.Name = "knobPlusText1";
			this.knobPlusText1.Resolution = 100;
			this.knobPlusText1.ShowAsRatio = false;
			this.knobPlusText1.Size = new System.Drawing.Size(51, 65);
			this.knobPlusText1.Suffix = null;
			this.knobPlusText1.TabIndex = 2;

			this.knobPlusText1.TColorA = System.Drawing.Color.Empty;
			this.knobPlusText1.TColorI = System.Drawing.Color.Empty;
			this.knobPlusText1.Value = 1.71;
			this.knobPlusText1.ValueChanged += new System.EventHandler(this.knobPlusText1_ValueChanged);
			// 
			// mySliderSimple1
			// 
			this.mySliderSimple1.All = new System.Drawing.Region();
			this.mySliderSimple1.CanEdit = true;
			this.mySliderSimple1.CanEditMax = true;
			this.mySliderSimple1.CanEditMin = true;
			this.mySliderSimple1.CanEditRes = true;
			this.mySliderSimple1.CenterRegion = new System.Drawing.Region();
			this.mySliderSimple1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderSimple1.FreqLock = false;
			this.mySliderSimple1.HorizontalIncrement = 1;
			this.mySliderSimple1.InitialXValue = 1000;
			this.mySliderSimple1.Location = new System.Drawing.Point(3, -5);
			this.mySliderSimple1.MajorTickFrequency = 2;
			this.mySliderSimple1.MajorTickPositions = null;
			this.mySliderSimple1.MajorTicks = true;
			this.mySliderSimple1.MajorTickValues = null;
			this.mySliderSimple1.MaximumX = 60000;

			this.mySliderSimple1.MaximumY = 15;
			this.mySliderSimple1.MaxMax = 100;
			this.mySliderSimple1.MinimumX = 20;

			this.mySliderSimple1.MinimumY = -15;
			this.mySliderSimple1.MinMin = -100;
			this.mySliderSimple1.MinorTickDivisions = 2;
			this.mySliderSimple1.MinorTickPositions = null;
			this.mySliderSimple1.MinorTicks = true;
			this.mySliderSimple1.Name = "mySliderSimple1";
			this.mySliderSimple1.Resolution = 100;
			this.mySliderSimple1.ShowLabels = true;
			this.mySliderSimple1.SideRegion = new System.Drawing.Region();
			this.mySliderSimple1.Size = new System.Drawing.Size(40, 140);
			this.mySliderSimple1.TabIndex = 1;
			this.mySliderSimple1.TickStyle1 = ticks.linear;
			this.mySliderSimple1.TickStyle2 = ticks2.left;

			this.mySliderSimple1.Value = -15;
			this.mySliderSimple1.XPosition = 1000;
			this.mySliderSimple1.YPosition = 0;
			this.mySliderSimple1.YValueChanged += new System.EventHandler(this.mySliderSimple1_YValueChanged);
			this.mySliderSimple1.ResolutionChanged += new System.EventHandler(this.mySliderSimple1_ResolutionChanged);
			this.mySliderSimple1.MaxChanged += new System.EventHandler(this.mySliderSimple1_MaxChanged);
			this.mySliderSimple1.MinChanged += new System.EventHandler(this.mySliderSimple1_MinChanged);
			// 
			// TrackingFiltCTRL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.knobPlusText1);
			this.Controls.Add(this.mySliderSimple1);
			this.Name = "TrackingFiltCTRL";
			this.Size = new System.Drawing.Size(102, 131);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		//sets stop updates
		public virtual void SuspendUpdate(bool bSuspend)
		{
			// Forwards the flag to the knob and the slider only. This control keeps no suspended
			// state of its own, so its re-raised events are not filtered here.
			knobPlusText1.SuspendUpdate(bSuspend);
			mySliderSimple1.SuspendUpdate(bSuspend);
		}
		#endregion //Private Methods

		private void knobPlusText1_ValueChanged(object sender, System.EventArgs e)
		{
			// Refreshes the cache before raising QChanged, so a listener that reads QVal gets the
			// knob's new value.
			_Q = knobPlusText1.Value;
			OnQChanged();
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnGainChanged();
		}

		private void mySliderSimple1_YValueChanged(object sender, System.EventArgs e)
		{
			// Peak changes come from the slider's Y value changing.
			OnPeakChanged();
		}

		private void mySliderSimple1_ResolutionChanged(object sender, System.EventArgs e)
		{
			// The slider's resolution, maximum and minimum changes are passed on one-to-one, so
			// editing the slider's range raises the matching event here.
			OnResolutionChanged();
		}

		private void mySliderSimple1_MaxChanged(object sender, System.EventArgs e)
		{
			OnMaximumChanged();
		}

		private void mySliderSimple1_MinChanged(object sender, System.EventArgs e)
		{
			OnMinimumChanged();
		}
		#endregion //Base Class Code
	}
}
