/*
 * Groups three knobs, each ranging from -30 to 6, into one control that raises a single
 * ValueChanged event whenever any knob changes. The constructor wires the ValueChanged event of
 * all three knobs to AdviseParentCtrl, which calls OnValueChanged. SuspendUpdate silences the
 * knobs and this control's own event, and on resuming it fires one catch-up event. Value(int)
 * reads the knobs by their position on screen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	public class ThreeChanXMixerCtrl : System.Windows.Forms.UserControl, Analog.Data.IUIControl
	{
		//Other Controls
		private Line line2;
		private Arrow arrow2;
		private Line line1;
		private Arrow arrow1;
		public newknob newknob3;
		public newknob newknob1;
		public newknob newknob2;

		//Public Accessors
		public newknob Knob1 {get{return newknob1;}}
		public newknob Knob2 {get{return newknob2;}}
		public newknob Knob3 {get{return newknob3;}}

		public double Knob1Value {get{return newknob1.Value;} set{newknob1.Value = value;}}
		public double Knob2Value {get{return newknob2.Value;} set{newknob2.Value = value;}}
		public double Knob3Value {get{return newknob3.Value;} set{newknob3.Value = value;}}

		public ThreeChanXMixerCtrl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			newknob2.ValueChanged +=new EventHandler(AdviseParentCtrl);
			newknob1.ValueChanged +=new EventHandler(AdviseParentCtrl);
			newknob3.ValueChanged +=new EventHandler(AdviseParentCtrl);
		}
		//sets stop updates
		public void SuspendUpdate(bool bSuspend)
		{
			newknob2.SuspendUpdate(bSuspend);
			newknob1.SuspendUpdate(bSuspend);
			newknob3.SuspendUpdate(bSuspend);

			// Only a change from suspended to resumed raises the event. The flag is cleared first
			// so that OnValueChanged does not suppress it, and any other call just records the new
			// state.
			if(_bSuspendUpdate && !bSuspend)
			{
				_bSuspendUpdate = bSuspend;
				OnValueChanged();
			}
			else 
				_bSuspendUpdate = bSuspend;
		}

		//ValueChanged
		private bool _bSuspendUpdate;
		protected virtual void OnValueChanged() 
		{
			EventArgs e = new EventArgs();
			// While updates are suspended the event is dropped, not queued. SuspendUpdate(false)
			// makes up for it with a single notification.
			if (ValueChanged != null && _bSuspendUpdate==false)
			{
				ValueChanged(this, e);
			}
		}

		public event EventHandler ValueChanged;

		public void AdviseParentCtrl(object sender, EventArgs args)
		{
			OnValueChanged();
		}

		public double Value(int control)
		{
			// Channel numbers follow screen order, not field names: 1 is the top knob (newknob2),
			// 2 the middle one (newknob1) and 3 the bottom one (newknob3). Any other number
			// returns 0.
			if(control ==1)
				return newknob2.Value;
			else if(control ==2)
				return newknob1.Value;
			else if(control ==3)
				return newknob3.Value;

			return 0;
		}
		
		#region Base Class Code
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
		private System.ComponentModel.Container components;
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.line2 = new WeldeLin.Line();
			this.arrow2 = new WeldeLin.Arrow();
			this.line1 = new WeldeLin.Line();
			this.arrow1 = new WeldeLin.Arrow();
			this.newknob3 = new newknob();
			this.newknob1 = new newknob();
			this.newknob2 = new newknob();
			this.SuspendLayout();
			// 
			// line2
			// 
			this.line2.ForeColor = System.Drawing.Color.Black;
			this.line2.Location = new System.Drawing.Point(28, 48);
			this.line2.Look = WeldeLin.directions.leftright;
			this.line2.Name = "line2";
			this.line2.Size = new System.Drawing.Size(3, 7);
			this.line2.TabIndex = 17;
			// 
			// arrow2
			// 
			this.arrow2.ForeColor = System.Drawing.Color.DarkGray;
			this.arrow2.Location = new System.Drawing.Point(25, 55);
			this.arrow2.Look = WeldeLin.direction.down;
			this.arrow2.Name = "arrow2";
			this.arrow2.Size = new System.Drawing.Size(9, 8);
			this.arrow2.TabIndex = 16;
			// 
			// line1
			// 
			this.line1.ForeColor = System.Drawing.Color.Black;
			this.line1.Location = new System.Drawing.Point(28, 106);
			this.line1.Look = WeldeLin.directions.leftright;
			this.line1.Name = "line1";
			this.line1.Size = new System.Drawing.Size(3, 7);
			this.line1.TabIndex = 15;
			// 
			// arrow1
			// 
			this.arrow1.ForeColor = System.Drawing.Color.DarkGray;
			this.arrow1.Location = new System.Drawing.Point(25, 113);
			this.arrow1.Look = WeldeLin.direction.down;
			this.arrow1.Name = "arrow1";
			this.arrow1.Size = new System.Drawing.Size(9, 8);
			this.arrow1.TabIndex = 14;
			// 
			// newknob3
			// 
			this.newknob3.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.newknob3.BackColor = System.Drawing.Color.Transparent;
			this.newknob3.CanEdit = true;
			this.newknob3.CanEditMax = true;
			this.newknob3.CanEditMin = true;
			this.newknob3.CanEditRes = true;
			this.newknob3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob3.ForeColor = System.Drawing.Color.Gray;
			this.newknob3.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob3.Location = new System.Drawing.Point(0, 119);
			this.newknob3.MajorTickFrequency = 6;
			this.newknob3.MajorTicks = true;
			this.newknob3.Maximum = 6;
			this.newknob3.Minimum = -30;
			this.newknob3.MinorTickDivisions = 5;
			this.newknob3.MinorTicks = true;
			this.newknob3.Name = "newknob3";
			this.newknob3.Padding = 13;
			this.newknob3.Position = 0;
			this.newknob3.Resolution = 36;
			this.newknob3.ShowLabels = true;
			this.newknob3.Size = new System.Drawing.Size(58, 58);
			this.newknob3.TabIndex = 13;
			this.newknob3.ThumbRadiusFactor = 0.285F;
			this.newknob3.ThumbWidthFactor = 0.15F;
			this.newknob3.TickLengthRatio = 11;
			this.newknob3.TickStyle = newknob.ticks.linear;
			this.newknob3.Value = -30;
			// 
			// newknob1
			// 
			this.newknob1.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.newknob1.BackColor = System.Drawing.Color.Transparent;
			this.newknob1.CanEdit = true;
			this.newknob1.CanEditMax = true;
			this.newknob1.CanEditMin = true;
			this.newknob1.CanEditRes = true;
			this.newknob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob1.ForeColor = System.Drawing.Color.Gray;
			this.newknob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob1.Location = new System.Drawing.Point(0, 61);
			this.newknob1.MajorTickFrequency = 6;
			this.newknob1.MajorTicks = true;
			this.newknob1.Maximum = 6;
			this.newknob1.Minimum = -30;
			this.newknob1.MinorTickDivisions = 5;
			this.newknob1.MinorTicks = true;
			this.newknob1.Name = "newknob1";
			this.newknob1.Padding = 13;
			this.newknob1.Position = 0;
			this.newknob1.Resolution = 36;
			this.newknob1.ShowLabels = true;
			this.newknob1.Size = new System.Drawing.Size(58, 58);
			this.newknob1.TabIndex = 12;
			this.newknob1.ThumbRadiusFactor = 0.285F;
			this.newknob1.ThumbWidthFactor = 0.15F;
			this.newknob1.TickLengthRatio = 11;
			this.newknob1.TickStyle = newknob.ticks.linear;
			this.newknob1.Value = -30;
			// 
			// newknob2
			// 
			this.newknob2.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.newknob2.BackColor = System.Drawing.Color.Transparent;
			this.newknob2.CanEdit = true;
			this.newknob2.CanEditMax = true;
			this.newknob2.CanEditMin = true;
			this.newknob2.CanEditRes = true;
			this.newknob2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob2.ForeColor = System.Drawing.Color.Gray;
			this.newknob2.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob2.Location = new System.Drawing.Point(0, 3);
			this.newknob2.MajorTickFrequency = 6;
			this.newknob2.MajorTicks = true;
			this.newknob2.Maximum = 6;
			this.newknob2.Minimum = -30;
			this.newknob2.MinorTickDivisions = 5;
			this.newknob2.MinorTicks = true;
			this.newknob2.Name = "newknob2";
			this.newknob2.Padding = 13;
			this.newknob2.Position = 0;
			this.newknob2.Resolution = 36;
			this.newknob2.ShowLabels = true;
			this.newknob2.Size = new System.Drawing.Size(58, 58);
			this.newknob2.TabIndex = 11;
			this.newknob2.ThumbRadiusFactor = 0.285F;
			this.newknob2.ThumbWidthFactor = 0.15F;
			this.newknob2.TickLengthRatio = 11;
			this.newknob2.TickStyle = newknob.ticks.linear;
			this.newknob2.Value = -30;
			// 
			// ThreeChanXMixerCtrl
			// 
			this.Controls.Add(this.line2);
			this.Controls.Add(this.arrow2);
			this.Controls.Add(this.line1);
			this.Controls.Add(this.arrow1);
			this.Controls.Add(this.newknob3);
			this.Controls.Add(this.newknob1);
			this.Controls.Add(this.newknob2);
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "ThreeChanXMixerCtrl";
			this.Size = new System.Drawing.Size(63, 180);
			this.ResumeLayout(false);

		}
		#endregion //Base Class Code
		#endregion
	}
}
