/*
 * Presents three spin boxes, for an RMS time constant, a threshold in dB and a decay rate, as
 * RMSvalue, Threshold and Decay. It relays their changes as RMSChanged, ThreshChanged and
 * DecayChanged. The ValueChanged handlers are attached in the constructor after
 * InitializeComponent, so the designer's initial values are set before any handler exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Summary description for limiterCTRL.
	/// </summary>
	public class limiterCTRL : System.Windows.Forms.UserControl
	{
		private MySpinText mySpinRMS;
		private MySpinText mySpinThresh;
		private System.Windows.Forms.Label labelThresh;
		private MySpinText mySpinDecay;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.Label label4;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public limiterCTRL()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Subscribing only after InitializeComponent means the CurrentValue assignments made
			// there cannot reach OnRMSChanged, OnThreshChanged or OnDecayChanged.
			mySpinRMS.ValueChanged+=new EventHandler(mySpinRMS_ValueChanged);
			mySpinThresh.ValueChanged+=new EventHandler(mySpinThresh_ValueChanged);
			mySpinDecay.ValueChanged+=new EventHandler(mySpinDecay_ValueChanged);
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
			this.labelThresh = new System.Windows.Forms.Label();
			this.mySpinRMS = new MySpinText();
			this.mySpinThresh = new MySpinText();
			this.mySpinDecay = new MySpinText();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelThresh
			// 
			this.labelThresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f);
			this.labelThresh.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.labelThresh.Location = new System.Drawing.Point(2, 64);
			this.labelThresh.Name = "labelThresh";
			this.labelThresh.Size = new System.Drawing.Size(66, 16);
			this.labelThresh.TabIndex = 3;
			this.labelThresh.Text = "Threshold (dB)";
			// 
			// mySpinRMS
			// 
			this.mySpinRMS.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinRMS.CurrentValue = 50;
			this.mySpinRMS.Decimals = 0;
			this.mySpinRMS.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.mySpinRMS.Increment = 1;
			this.mySpinRMS.Location = new System.Drawing.Point(1, 12);
			this.mySpinRMS.Name = "mySpinRMS";
			this.mySpinRMS.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinRMS.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinRMS.SetInitialValue = 50;
			this.mySpinRMS.SetMax = 10000;
			this.mySpinRMS.SetMin = 1;
			this.mySpinRMS.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinRMS.SetSpeed = 1;
			this.mySpinRMS.Size = new System.Drawing.Size(60, 20);
			this.mySpinRMS.TabIndex = 0;
			this.mySpinRMS.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75f);

			// 
			// mySpinThresh
			// 
			this.mySpinThresh.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinThresh.CurrentValue = 0;
			this.mySpinThresh.Decimals = 2;
			this.mySpinThresh.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.mySpinThresh.Increment = 1;
			this.mySpinThresh.Location = new System.Drawing.Point(2, 75);
			this.mySpinThresh.Name = "mySpinThresh";
			this.mySpinThresh.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinThresh.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinThresh.SetInitialValue = 0;
			this.mySpinThresh.SetMax = 24;
			this.mySpinThresh.SetMin = -24;
			this.mySpinThresh.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinThresh.SetSpeed = 1;
			this.mySpinThresh.Size = new System.Drawing.Size(60, 20);
			this.mySpinThresh.TabIndex = 2;
			this.mySpinThresh.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75f);

			// 
			// mySpinDecay
			// 
			this.mySpinDecay.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinDecay.CurrentValue = 12;
			this.mySpinDecay.Decimals = 0;
			this.mySpinDecay.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.mySpinDecay.Increment = 1;
			this.mySpinDecay.Location = new System.Drawing.Point(2, 43);
			this.mySpinDecay.Name = "mySpinDecay";
			this.mySpinDecay.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinDecay.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinDecay.SetInitialValue = 12;
			this.mySpinDecay.SetMax = 23;
			this.mySpinDecay.SetMin = 5;
			this.mySpinDecay.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinDecay.SetSpeed = 1;
			this.mySpinDecay.Size = new System.Drawing.Size(60, 20);
			this.mySpinDecay.TabIndex = 4;
			this.mySpinDecay.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75f);

			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label2.Location = new System.Drawing.Point(-1, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 12);
			this.label2.TabIndex = 9;
			this.label2.Text = "RMS TC (db/s)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDark;

			this.label4.Location = new System.Drawing.Point(7, 31);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 12);
			this.label4.TabIndex = 11;
			this.label4.Text = "Decay (db/s)";
			// 
			// limiterCTRL
			// 
		    this.Controls.Add(this.mySpinDecay);
			this.Controls.Add(this.mySpinRMS);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.mySpinThresh);
			this.Controls.Add(this.labelThresh);

			this.Name = "limiterCTRL";
			this.Size = new System.Drawing.Size(65, 98);
			this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		private void mySpinRMS_ValueChanged(object sender, System.EventArgs e)
		{
			OnRMSChanged();
		}

		private void mySpinThresh_ValueChanged(object sender, System.EventArgs e)
		{
			OnThreshChanged();
		}
		private void mySpinDecay_ValueChanged(object sender, System.EventArgs e)
		{
			OnDecayChanged();
		}

	   	public event EventHandler RMSChanged;
		/// <summary>
		/// A fresh EventArgs is passed, and the null check skips raising when nobody is subscribed.
		/// </summary>
		protected virtual void OnRMSChanged()
		{
			EventArgs e=new EventArgs();
			if (RMSChanged!=null)
				RMSChanged(this,e);
		}

		public event EventHandler ThreshChanged;
		protected virtual void OnThreshChanged()
		{
			EventArgs e=new EventArgs();
			if (ThreshChanged!=null)
				ThreshChanged(this,e);
		}

        public event EventHandler DecayChanged;
		protected virtual void OnDecayChanged()
		{
			EventArgs e=new EventArgs();
			if (DecayChanged!=null)
				DecayChanged(this,e);
		}


		double rmsvalue;
		double threshold;

		/// <summary>
		/// The getter refreshes rmsvalue from the spin box before returning, so the field only
		/// caches the last read or write and the box stays the source of the value. The designer
		/// range is 1 to 10000, with 50 as the default.
		/// </summary>
		public double RMSvalue
		{
			get { rmsvalue=mySpinRMS.CurrentValue; return rmsvalue; }
			set { rmsvalue=value; mySpinRMS.CurrentValue=rmsvalue; }
		}
		/// <summary>
		/// Uses the same cache pattern. The designer range is -24 to 24 dB with two decimals,
		/// default 0.
		/// </summary>
		public double Threshold
		{
			get { threshold=mySpinThresh.CurrentValue; return threshold; }
			set 
			{ 
				threshold=value; mySpinThresh.CurrentValue=threshold;
			}
		}
		double decay;
		/// <summary>
		/// Uses the same cache pattern over mySpinDecay, whose designer range is 5 to 23 with 12 as
		/// the default.
		/// </summary>
		public double Decay
		{
			get { decay=mySpinDecay.CurrentValue; return decay; }
			set 
			{ 
				decay=value; mySpinDecay.CurrentValue=decay;
			}
		}
	}
}
