/*
 * Stacks two newknob dials in a 58x116 control, newknob2 on top at y=0 and newknob1 below at y=58,
 * with a small line and arrow drawn between them. The public properties read and write the knobs
 * directly. Value, minimum, maximum and resolution changes on either knob are raised again as this
 * control's own events. SuspendUpdate passes suspension to both knobs and mutes those events, and
 * raises all four once when suspension ends so listeners can catch up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// two newknob large format custon ctrl.
	/// </summary>
	public class TwoChanXMixerCtrl : System.Windows.Forms.UserControl, Analog.Data.IUIControl
	{
		public newknob newknob2;
		public newknob newknob1;
		private Line line2;
		private Arrow arrow2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// While true, the four On* methods raise nothing; only SuspendUpdate changes it.
		/// </summary>
		private bool _bSuspendUpdate = false;

		#region Properties

		public double Knob1Value
		{
			get
			{
				return newknob1.Value;
			}
			set 
			{
				newknob1.Value = value;
			}
		}
		public double Minimum1
		{
			get
			{
				return newknob1.Minimum;
			}
			set 
			{
				newknob1.Minimum = value;
			}
		}
		public double Maximum1
		{
			get
			{
				return newknob1.Maximum;
			}
			set 
			{
				newknob1.Maximum = value;
			}
		}
		public int Resolution1
		{
			get
			{
				return newknob1.Resolution;
			}
			
			set 
			{
				newknob1.Resolution = value;
			}
		}

		public double Knob2Value
		{
			get
			{
				return newknob2.Value;
			}
			set 
			{
				newknob2.Value = value;
			}
		}
		public double Minimum2
		{
			get
			{
				return newknob2.Minimum;
			}
			set 
			{
				newknob2.Minimum = value;
			}
		}
		public double Maximum2
		{
			get
			{
				return newknob2.Maximum;
			}
			set 
			{
				newknob2.Maximum = value;
			}
		}
		public int Resolution2
		{
			get
			{
				return newknob2.Resolution;
			}
			
			set 
			{
				newknob2.Resolution = value;
			}
		}
		#endregion
		/// <summary>
		/// Handlers are attached after InitializeComponent because the knobs are created there.
		/// Both knobs feed the same handler for each kind of change, and the re-raised event
		/// carries this control as sender, so a listener cannot tell which knob changed.
		/// </summary>
		public TwoChanXMixerCtrl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// wire up change events
			newknob1.MaxChanged += new EventHandler(AdviseParentCtrlMax);
			newknob2.MaxChanged += new EventHandler(AdviseParentCtrlMax);
			newknob1.MinChanged += new EventHandler(AdviseParentCtrlMin);
			newknob2.MinChanged += new EventHandler(AdviseParentCtrlMin);
			newknob1.ResolutionChanged += new EventHandler(AdviseParentCtrlRes);
			newknob2.ResolutionChanged += new EventHandler(AdviseParentCtrlRes);
			newknob2.ValueChanged += new EventHandler(AdviseParentCtrl);
			newknob1.ValueChanged += new EventHandler(AdviseParentCtrl);
		}

		public void SuspendUpdate(bool bSuspend)
		{
			if (newknob1 != null)
				newknob1.SuspendUpdate(bSuspend);
			if (newknob2 != null)
				newknob2.SuspendUpdate(bSuspend);
			// Only the suspended-to-resumed transition notifies; calling SuspendUpdate(false)
			// while not suspended raises nothing.
			if (_bSuspendUpdate && !bSuspend)
			{
				// The flag must be cleared before raising, because each On* method checks it and
				// would otherwise raise nothing.
				_bSuspendUpdate = bSuspend;
				// if met this condition, we are resuming from updating
				OnResChanged();
				// Listeners receive resolution first, then minimum, maximum and value.
				OnMinChanged();
				OnMaxChanged();
				OnValueChanged();
			}
			else
			{
				// we are starting to suspend. no need to notify.
				_bSuspendUpdate = bSuspend;
			}
		}

		#region Events

		/// <summary>
		/// value changing event
		/// </summary>
        public event EventHandler ValueChanged;
		protected virtual void OnValueChanged()
		{
			EventArgs eventArgs = new EventArgs();
			// Raised with this control as sender and a fresh EventArgs, not the knob's own
			// arguments.
			if (ValueChanged != null && !_bSuspendUpdate) ValueChanged(this,eventArgs);
		}
		public void AdviseParentCtrl(object sender, System.EventArgs args)
		{
			OnValueChanged();
		}

		/// <summary>
		/// max changing event
		/// </summary>
		public event EventHandler MaxChanged;
		protected virtual void OnMaxChanged()
		{
			EventArgs eventArgs = new EventArgs();
			if (MaxChanged != null && !_bSuspendUpdate) MaxChanged(this,eventArgs);
		}
		public void AdviseParentCtrlMax(object sender, System.EventArgs args)
		{
			OnMaxChanged();
		}

		/// <summary>
		/// min changing event
		/// </summary>
		public event EventHandler MinChanged;
		protected virtual void OnMinChanged()
		{
			EventArgs eventArgs = new EventArgs();
			if (MinChanged != null && !_bSuspendUpdate) MinChanged(this,eventArgs);
		}
		public void AdviseParentCtrlMin(object sender, System.EventArgs args)
		{
			OnMinChanged();
		}

		/// <summary>
		/// resolution chginging event
		/// </summary>
		public event EventHandler ResChanged;
		protected virtual void OnResChanged()
		{
			EventArgs eventArgs = new EventArgs();
			if (ResChanged != null && !_bSuspendUpdate) ResChanged(this,eventArgs);
		}
		public void AdviseParentCtrlRes(object sender, System.EventArgs args)
		{
			OnResChanged();
		}

		#endregion Events

		/// <summary>
		/// Index 1 returns the top knob (newknob2) and 2 the lower knob (newknob1); for example
		/// Value(1) after Knob2Value = -12 gives -12. Any other index returns 0.
		/// </summary>
		public double Value(int control)
		{
			if (control == 1)
				return newknob2.Value;
			if (control == 2)
				return newknob1.Value;
			return 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only on an explicit Dispose. The knobs,
			// line and arrow sit in Controls and are released by the base Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer code
		/// </summary>
		private void InitializeComponent()
		{ 
			this.newknob2 = new WeldeLin.newknob();
			this.newknob1 = new WeldeLin.newknob();
			this.line2 = new Line();
			this.arrow2 = new Arrow();
			this.SuspendLayout();
			// 
			// newknob2
			// 
			this.newknob2.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.newknob2.CanEdit = true;
			this.newknob2.CanEditMax = true;
			this.newknob2.CanEditMin = true;
			this.newknob2.CanEditRes = true;
			this.newknob2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob2.ForeColor = System.Drawing.Color.Gray;
			this.newknob2.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob2.Location = new System.Drawing.Point(0, 0);
			this.newknob2.MajorTickFrequency = 6D;
			this.newknob2.MajorTicks = true;
			this.newknob2.Maximum = 6D;
			this.newknob2.Minimum = -30;
			this.newknob2.MinorTickDivisions = 5;
			this.newknob2.MinorTicks = true;
			this.newknob2.Name = "newknob2";
			this.newknob2.Padding = 13;
			this.newknob2.Position = 0;
			this.newknob2.Resolution = 36;
			this.newknob2.ShowLabels = true;
			this.newknob2.Size = new System.Drawing.Size(58, 58);
			this.newknob2.TabIndex = 1;
			this.newknob2.ThumbRadiusFactor = 0.285F;
			this.newknob2.ThumbWidthFactor = 0.15F;
			this.newknob2.TickLengthRatio = 11;
			this.newknob2.TickStyle = WeldeLin.newknob.ticks.linear;
			this.newknob2.Value = -30D;
			// 
			// newknob1
			// 
			this.newknob1.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.newknob1.CanEdit = true;
			this.newknob1.CanEditMax = true;
			this.newknob1.CanEditMin = true;
			this.newknob1.CanEditRes = true;
			this.newknob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob1.ForeColor = System.Drawing.Color.Gray;
			this.newknob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob1.Location = new System.Drawing.Point(0, 58);
			this.newknob1.MajorTickFrequency = 6D;
			this.newknob1.MajorTicks = true;
			this.newknob1.Maximum = 6D;
			this.newknob1.Minimum = -30;
			this.newknob1.MinorTickDivisions = 5;
			this.newknob1.MinorTicks = true;
			this.newknob1.Name = "newknob1";
			this.newknob1.Padding = 13;
			this.newknob1.Position = 0;
			this.newknob1.Resolution = 36;
			this.newknob1.ShowLabels = true;
			this.newknob1.Size = new System.Drawing.Size(58, 58);
			this.newknob1.TabIndex = 2;
			this.newknob1.ThumbRadiusFactor = 0.285F;
			this.newknob1.ThumbWidthFactor = 0.15F;
			this.newknob1.TickLengthRatio = 11;
			this.newknob1.TickStyle = WeldeLin.newknob.ticks.linear;
			this.newknob1.Value = -30D;
			// 
			// line2
			// 
			this.line2.ForeColor = System.Drawing.Color.Black;
			this.line2.Location = new System.Drawing.Point(28, 45);
			this.line2.Look = directions.leftright;
			this.line2.Name = "line2";
			this.line2.Size = new System.Drawing.Size(3, 7);
			this.line2.TabIndex = 19;
			// 
			// arrow2
			// 
			this.arrow2.ForeColor = System.Drawing.Color.DarkGray;
			this.arrow2.Location = new System.Drawing.Point(25, 52);
			this.arrow2.Look = direction.down;
			this.arrow2.Name = "arrow2";
			this.arrow2.Size = new System.Drawing.Size(9, 8);
			this.arrow2.TabIndex = 18;
			// 
			// TwoChanXMixerCtrl
			// 
			this.Controls.Add(this.line2);
			this.Controls.Add(this.arrow2);
			this.Controls.Add(this.newknob1);
			this.Controls.Add(this.newknob2);
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "TwoChanXMixerCtrl";
			this.Size = new System.Drawing.Size(58, 116);
			this.ResumeLayout(false);

		}
	}
}
