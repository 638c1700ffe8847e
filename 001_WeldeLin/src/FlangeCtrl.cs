/*
 * A flanger parameter panel that combines a max-delay drop-down, a delay spinner in milliseconds
 * (0..50, starting at 10), an LFO-rate spinner in hertz (0.01..2, starting at 0.2, step 0.01) and
 * a dry/wet depth knob (0..100). Each child's change handler only forwards to a public event:
 * DelayChanged, LFOChanged, WDMixChanged, MaximumChanged or DropDown. The DelayValue, LFOVal and
 * WDMix properties read and write the children directly. Choosing a maximum from the list does not
 * alter the delay spinner's range; only MaxValue does that.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace WeldeLin
{
	public class FlangeCtrl : System.Windows.Forms.UserControl
	{
		#region " Global variables "
		
		private System.Windows.Forms.ComboBox comboBoxMax;
		private System.Windows.Forms.Label labelMax;
		private System.Windows.Forms.Label labelDelay;
		/// <summary>
		/// The knob is public so hosts can reach it directly; WDMix wraps its Value.
		/// </summary>
		public newknob wdknob ;
		public MySpinText DelaySpin ; 
		private System.Windows.Forms.Label labelLFO;
		private System.Windows.Forms.Label labelDepth;
		private MySpinText LFOspin ;
		private System.ComponentModel.Container components = null;
		public bool Initializing = false;
		private int maxvalue   ;
		private int maximum = 1;
	

		#endregion 

		#region  Constructor 
		public FlangeCtrl()
		{
			//
			// Required for Windows form designer support
			//
			InitializeComponent();

			// This must follow InitializeComponent, whose designer values enable editing of max,
			// min and resolution. The lines below override those values, and Invalidate repaints
			// the control with the final settings.
			wdknob.Padding = 1 ;
			// Disable the ability to edit max, min and resolution.
			wdknob.CanEditMax = false;
			wdknob.CanEditMin = false ;
			wdknob.CanEditRes = false ;
			this.Invalidate();
		}

		#endregion 

		#region  Properties 

		public ComboBox ComboB
		{
			get
			{
				return comboBoxMax ;
			}
		}

		public Label LabelSamps
		{
			get
			{
				return labelLFO ;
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
	
		#endregion 

		#region " Designer generated code "
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlangeCtrl));
			this.comboBoxMax = new System.Windows.Forms.ComboBox();
			this.labelMax = new System.Windows.Forms.Label();
			this.labelDelay = new System.Windows.Forms.Label();
			this.labelLFO = new System.Windows.Forms.Label();
			this.labelDepth = new System.Windows.Forms.Label();
			this.LFOspin = new MySpinText();
			this.DelaySpin = new MySpinText();
			this.wdknob = new newknob();
			this.SuspendLayout();
			// 
			// comboBoxMax
			// 
			this.comboBoxMax.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
				| AnchorStyles.Right)));
			this.comboBoxMax.BackColor = System.Drawing.SystemColors.Info;
			this.comboBoxMax.DisplayMember = "500";
			this.comboBoxMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxMax.ForeColor = System.Drawing.Color.Gray;
			this.comboBoxMax.Location = new System.Drawing.Point(20, 1);
			this.comboBoxMax.MaxDropDownItems = 12;
			this.comboBoxMax.Name = "comboBoxMax";
			this.comboBoxMax.Size = new System.Drawing.Size(48, 20);
			this.comboBoxMax.TabIndex = 0;
			this.comboBoxMax.SelectionChangeCommitted += new System.EventHandler(this.comboBoxMax_SelectionChangeCommitted);
			this.comboBoxMax.DropDown += new System.EventHandler(this.comboBoxMax_DropDown);
			// 
			// labelMax
			// 
			this.labelMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMax.Location = new System.Drawing.Point(-3, 3);
			this.labelMax.Name = "labelMax";
			this.labelMax.Size = new System.Drawing.Size(25, 14);
			this.labelMax.TabIndex = 2;
			this.labelMax.Text = "Max";
			// 
			// labelDelay
			// 
			this.labelDelay.Anchor = AnchorStyles.None;
			this.labelDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.labelDelay.Location = new System.Drawing.Point(10, 21);
			this.labelDelay.Name = "labelDelay";
			this.labelDelay.Size = new System.Drawing.Size(55, 13);
			this.labelDelay.TabIndex = 3;
			this.labelDelay.Text = "Delay (ms)";
			this.labelDelay.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelLFO
			// 
			this.labelLFO.Anchor = AnchorStyles.None;
			this.labelLFO.AutoSize = true;
			this.labelLFO.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelLFO.Location = new System.Drawing.Point(15, 51);
			this.labelLFO.Name = "labelLFO";
			this.labelLFO.Size = new System.Drawing.Size(43, 12);
			this.labelLFO.TabIndex = 3;
			this.labelLFO.Text = "LFO (Hz)";
			this.labelLFO.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelDepth
			// 
			this.labelDepth.Anchor = AnchorStyles.None;
			this.labelDepth.AutoSize = true;
			this.labelDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDepth.Location = new System.Drawing.Point(-1, 81);
			this.labelDepth.Name = "labelDepth";
			this.labelDepth.Size = new System.Drawing.Size(71, 12);
			this.labelDepth.TabIndex = 10;
			this.labelDepth.Text = "Depth (w/d mix)";
			this.labelDepth.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.labelDepth.Click += new System.EventHandler(this.labelDepth_Click);
			// 
			// LFOspin
			// 
			this.LFOspin.Anchor = AnchorStyles.None;
			this.LFOspin.ButtonPosition = MySpinText.ButtonPos.left;
			this.LFOspin.CurrentValue = 0.2;
			this.LFOspin.Decimals = 2;
			this.LFOspin.ForeColor = System.Drawing.Color.Gray;
			this.LFOspin.Increment = 0.01;
			this.LFOspin.Location = new System.Drawing.Point(-1, 62);
			this.LFOspin.Name = "LFOspin";
			this.LFOspin.SetArrowDirection = MySpinText.Directions.updown;
			this.LFOspin.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.LFOspin.SetInitialValue = 0.2;
			this.LFOspin.SetMax = 2;
			this.LFOspin.SetMin = 0.01;
			this.LFOspin.SetSelectColor = System.Drawing.Color.Yellow;
			this.LFOspin.SetSpeed = 1;
			this.LFOspin.Size = new System.Drawing.Size(69, 20);
			this.LFOspin.TabIndex = 1;
			this.LFOspin.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.LFOspin.ValueChanged += new System.EventHandler(this.LFOspin_ValueChanged);
			// 
			// DelaySpin
			// 
			this.DelaySpin.Anchor = AnchorStyles.None;
			this.DelaySpin.ButtonPosition = MySpinText.ButtonPos.left;
			this.DelaySpin.CurrentValue = 10;
			this.DelaySpin.Decimals = 0;
			this.DelaySpin.ForeColor = System.Drawing.Color.Gray;
			this.DelaySpin.Increment = 1;
			this.DelaySpin.Location = new System.Drawing.Point(-1, 32);
			this.DelaySpin.Name = "DelaySpin";
			this.DelaySpin.SetArrowDirection = MySpinText.Directions.updown;
			this.DelaySpin.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.DelaySpin.SetInitialValue = 10;
			this.DelaySpin.SetMax = 50;
			this.DelaySpin.SetMin = 0;
			this.DelaySpin.SetSelectColor = System.Drawing.Color.Yellow;
			this.DelaySpin.SetSpeed = 1;
			this.DelaySpin.Size = new System.Drawing.Size(69, 20);
			this.DelaySpin.TabIndex = 8;
			this.DelaySpin.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.DelaySpin.ValueChanged += new System.EventHandler(this.DelaySpin_ValueChanged);
			// 
			// wdknob
			// 
			this.wdknob.ActiveColor = System.Drawing.Color.LightBlue;
			this.wdknob.Anchor = AnchorStyles.None;
			this.wdknob.CanEdit = true;
			this.wdknob.CanEditMax = true;
			this.wdknob.CanEditMin = true;
			this.wdknob.CanEditRes = true;
			this.wdknob.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.wdknob.ForeColor = System.Drawing.Color.Gray;
			this.wdknob.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.wdknob.Location = new System.Drawing.Point(17, 91);
			this.wdknob.MajorTickFrequency = 0.2;
			this.wdknob.MajorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("wdknob.MajorTickPositions")));
			this.wdknob.MajorTicks = false;
			this.wdknob.MajorTickValues = ((System.Collections.ArrayList)(resources.GetObject("wdknob.MajorTickValues")));
			this.wdknob.Maximum = 100;
			this.wdknob.Minimum = 0;
			this.wdknob.MinorTickDivisions = 2;
			this.wdknob.MinorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("wdknob.MinorTickPositions")));
			this.wdknob.MinorTicks = false;
			this.wdknob.Name = "wdknob";
			this.wdknob.Position = 0;
			this.wdknob.Resolution = 50;
			this.wdknob.ShowLabels = true;
			this.wdknob.Size = new System.Drawing.Size(34, 34);
			this.wdknob.TabIndex = 6;
			this.wdknob.ThumbRadiusFactor = 0.285;
			this.wdknob.ThumbWidthFactor = 0.15;
			this.wdknob.TickLengthRatio = 10;
			this.wdknob.TickStyle = newknob.ticks.linear;
			this.wdknob.Value = 0;
			this.wdknob.ValueChanged += new System.EventHandler(this.wdknob_ValueChanged);
			// 
			// FlangeCtrl
			// 
			this.Controls.Add(this.LFOspin);
			this.Controls.Add(this.labelLFO);
			this.Controls.Add(this.DelaySpin);
			this.Controls.Add(this.wdknob);
			this.Controls.Add(this.comboBoxMax);
			this.Controls.Add(this.labelDelay);
			this.Controls.Add(this.labelMax);
			this.Controls.Add(this.labelDepth);
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "FlangeCtrl";
			this.Size = new System.Drawing.Size(68, 125);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion 

		#region  Max  delay  

		public int Maximum
		{
			get
			{
				return maximum ;
			}
			set
			{
				maximum = value ;
				// Rebuilds the items as 1..maximum: Maximum = 4 gives 1, 2, 3 and 4, and zero
				// gives an empty list. The delay spinner's range is not touched here.
				comboBoxMax.Items.Clear();
				for (int i = 0 ;i < maximum ; i ++)
				{
					comboBoxMax.Items.Add(i + 1);
				}
			}
		}

		public void SelectLastItem()
		{
			// Only SelectionChangeCommitted is wired on this list, so this programmatic selection
			// raises no event of this control. On an empty list it sets index -1, which clears the
			// selection.
			comboBoxMax.SelectedIndex = comboBoxMax.Items.Count - 1 ;
		}

		public int MaxValue
		{
			get
			{
				return maxvalue ;
			}
			set
			{
				maxvalue = value ;
				// Appends 1..maxvalue after any existing items, then replaces the designer range
				// 0..50 with 1..maxvalue; for example, MaxValue = 20 limits the delay to 1..20.
				for (int i = 0; i < maxvalue ; i ++)
				{
					comboBoxMax.Items.Add(i + 1);
				}
				DelaySpin.SetMax = maxvalue  ;
				DelaySpin.SetMin = 1 ;
	
			}
		}
		/// <summary>
		/// 10ms default start value
		/// </summary>
		public double DelayValue
		{
			get
			{
				return DelaySpin.CurrentValue ; 
			}
			set
			{
				DelaySpin.CurrentValue = value ;
			}
		}

		#endregion 

		public double LFOVal
		{
			get 
			{
				return LFOspin.CurrentValue ; 
			}
			set
			{
				LFOspin.CurrentValue = value ;
			}
		}

		public double WDMix
		{
			get 
			{
				return wdknob.Value  ; 
			}
			set
			{
				wdknob.Value = value ;
			}
		}

		#region  Events 
		/// <summary>
		/// Each public event is raised through its On method, which creates a fresh EventArgs and
		/// skips the call when nothing is subscribed.
		/// </summary>
		public event EventHandler DelayChanged;

		// The OnDelayChanged event method.
		protected virtual void OnDelayChanged()
		{
			EventArgs e = new EventArgs();

			if (DelayChanged != null)
				DelayChanged(this, e);
		}

		public event EventHandler MaximumChanged;	

		protected virtual void OnMaximumChanged()
		{
			EventArgs e = new EventArgs();

			if (MaximumChanged != null)
				MaximumChanged(this, e);
		}	

		public event EventHandler DropDown;

		protected virtual void OnDropDown()
		{
			EventArgs e = new EventArgs();

			if (DropDown != null)
				DropDown(this, e);
		}


		public event EventHandler WDMixChanged;

		protected virtual void OnWDMixChanged()
		{
			EventArgs e = new EventArgs();

			if (WDMixChanged != null)
				WDMixChanged(this, e);
		}


		public event EventHandler LFOChanged;

		protected virtual void OnLFOChanged()
		{
			EventArgs e = new EventArgs();

			if (LFOChanged != null)
				LFOChanged(this, e);
		}

		#endregion  

		#region  General events 

		private void comboBoxMax_DropDown(object sender, System.EventArgs e)
		{
			OnDropDown(); 
		}

		private void comboBoxMax_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Raised only for user choices, because SelectionChangeCommitted does not fire on
			// programmatic selection. The chosen value itself is reachable through ComboB.
			OnMaximumChanged() ;
		}

		private void wdknob_ValueChanged(object sender, System.EventArgs e)
		{
			// Knob changes are forwarded unchanged; WDMix reads the same Value, within the knob's
			// 0..100 range.
			OnWDMixChanged() ; 
		}

		private void LFOspin_ValueChanged(object sender, System.EventArgs e)
		{
			OnLFOChanged() ; 
		}

		private void DelaySpin_ValueChanged(object sender, System.EventArgs e)
		{
			OnDelayChanged() ; 
		}

		private void LFOspin_Load(object sender, System.EventArgs e)
		{
		
		}

		private void DelaySpin_Load(object sender, System.EventArgs e)
		{
		
		}

		private void wdknob_Load(object sender, System.EventArgs e)
		{
		
		}

		private void labelDepth_Click(object sender, System.EventArgs e)
		{
		
		}
		#endregion 
	}
}
