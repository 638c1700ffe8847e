/*
 * Stacks eight identical knobs, each ranging from -30 to 6 and starting at -30, in a narrow column
 * separated by line and arrow marks, and merges their changes into one ValueChanged event. Every
 * knob's ValueChanged goes to AdviseParentCtrl, which raises the control's event unless updates
 * are suspended. SuspendUpdate passes the suspend flag down to every knob and, when the flag is
 * lifted, raises a single event for the whole batch. Value(int) reads knobs by screen position
 * through _aKnobs rather than by field name.
 */
namespace WeldeLin
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
 	using System.Collections.Generic;
	using Analog.Data;

 public class EightChanXMixerCtrl : System.Windows.Forms.UserControl, IUIControl
	{
        private Line line2;
        private Arrow arrow2;
		private Line line1;
		private Arrow arrow1;
        public newknob newknob3;
		public newknob newknob1;
		public newknob newknob2;
        public newknob newknob4;
        public newknob newknob5;
        public newknob newknob6;
        public newknob newknob7;
        public newknob newknob8;
        private Line line3;
        private Arrow arrow3;
        private Line line4;
        private Arrow arrow4;
        private Line line5;
        private Arrow arrow5;
        private Line line6;
        private Arrow arrow6;
        private Line line7;
        private Arrow arrow7;
 		private System.ComponentModel.Container components = null;
		/// <summary>
		/// While true, OnValueChanged raises nothing; only SuspendUpdate changes it.
		/// </summary>
		private bool _bSuspendUpdate = false;

 		public newknob Knob1 {get {return newknob1;} }
		public newknob Knob2 {get {return newknob2;} }
        public newknob Knob3 { get { return newknob3; } }
        public newknob Knob4 { get { return newknob4; } }
        public newknob Knob5 { get { return newknob5; } }
        public newknob Knob6 { get { return newknob6; } }
        public newknob Knob7 { get { return newknob7; } }
        public newknob Knob8 { get { return newknob8; } }
 		/// <summary>
 		/// These pass straight to the knob, so any change event the knob raises reaches
 		/// AdviseParentCtrl just like a user edit.
 		/// </summary>
 		public double Knob1Value {get {return(newknob1.Value);} set {newknob1.Value = value;} }
 		public double Knob2Value {get {return (newknob2.Value);} set { newknob2.Value = value; } }
        public double Knob3Value {get {return(newknob3.Value);} set {newknob3.Value = value;} }
        public double Knob4Value { get { return (newknob4.Value); } set { newknob4.Value = value; } }
        public double Knob5Value { get { return (newknob5.Value); } set { newknob5.Value = value; } }
        public double Knob6Value { get { return (newknob6.Value); } set { newknob6.Value = value; } }
        public double Knob7Value { get { return (newknob7.Value); } set { newknob7.Value = value; } }
        public double Knob8Value { get { return (newknob8.Value); } set { newknob8.Value = value; } }
        /// <summary>
        /// The order of adds below sets the channel numbering used by Value(int), top to bottom on
        /// screen: index 0 is newknob2 (y=3), 1 is newknob1 (y=61) and 7 is newknob8.
        /// </summary>
        private List<newknob> _aKnobs = new List<newknob>();
    public EightChanXMixerCtrl()
		{
			// Must run first, because the knob fields are created there and are null until then.
			InitializeComponent();

			newknob1.ValueChanged += new EventHandler(AdviseParentCtrl);
			newknob2.ValueChanged += new EventHandler(AdviseParentCtrl);
            newknob3.ValueChanged += new EventHandler(AdviseParentCtrl);
            newknob4.ValueChanged += new EventHandler(AdviseParentCtrl);
            newknob5.ValueChanged += new EventHandler(AdviseParentCtrl);
            newknob6.ValueChanged += new EventHandler(AdviseParentCtrl);
            newknob7.ValueChanged += new EventHandler(AdviseParentCtrl);
            newknob8.ValueChanged += new EventHandler(AdviseParentCtrl);
            _aKnobs.Add(newknob2);
            _aKnobs.Add(newknob1);
            _aKnobs.Add(newknob3);
            _aKnobs.Add(newknob4);
            _aKnobs.Add(newknob5);
            _aKnobs.Add(newknob6);
            _aKnobs.Add(newknob7);
            _aKnobs.Add(newknob8);
		}

        /// <summary>
        /// The knobs get the new flag first. On a true-to-false transition the flag is cleared
        /// before OnValueChanged, because that method checks it; the result is one event after the
        /// batch, raised even if no knob moved. Passing false while not suspended, or true twice,
        /// raises nothing.
        /// </summary>
        public void SuspendUpdate(bool bSuspend)
        {
            for (int i = 0; i < _aKnobs.Count; i++ )
            {
                if (_aKnobs[i] != null)
                {
                    _aKnobs[i].SuspendUpdate(bSuspend);
                }
            }
            if (_bSuspendUpdate && !bSuspend)
            {
                _bSuspendUpdate = bSuspend;
                OnValueChanged();
            }
            _bSuspendUpdate = bSuspend;
        }
        public event EventHandler ValueChanged;
        protected virtual void OnValueChanged()
        {
            EventArgs e = new EventArgs();
            if (ValueChanged != null && !_bSuspendUpdate)
            {
                ValueChanged(this, e);
            }

        }
        /// <summary>
        /// Shared by all eight knobs and ignores the sender, so subscribers learn only that
        /// something changed and must read the values themselves.
        /// </summary>
        public void AdviseParentCtrl(object sender, EventArgs args)
        {
            OnValueChanged();
        }
        /// <summary>
        /// Index follows _aKnobs order: Value(0) returns newknob2, Value(1) returns newknob1, and
        /// Value(8) or higher returns 0; a negative index reaches the list indexer and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public double Value(int control)
        {
            if(control < _aKnobs.Count)
                return (_aKnobs[control].Value);
            return(0);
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
			// The knobs, lines and arrows belong to Controls and are disposed by base.Dispose.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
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
            this.newknob3 = new WeldeLin.newknob();
            this.newknob1 = new WeldeLin.newknob();
            this.newknob2 = new WeldeLin.newknob();
            this.newknob4 = new WeldeLin.newknob();
            this.newknob5 = new WeldeLin.newknob();
            this.newknob6 = new WeldeLin.newknob();
            this.newknob7 = new WeldeLin.newknob();
            this.newknob8 = new WeldeLin.newknob();
            this.line3 = new WeldeLin.Line();
            this.arrow3 = new WeldeLin.Arrow();
            this.line4 = new WeldeLin.Line();
            this.arrow4 = new WeldeLin.Arrow();
            this.line5 = new WeldeLin.Line();
            this.arrow5 = new WeldeLin.Arrow();
            this.line6 = new WeldeLin.Line();
            this.arrow6 = new WeldeLin.Arrow();
            this.line7 = new WeldeLin.Line();
            this.arrow7 = new WeldeLin.Arrow();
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
            this.newknob3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.newknob3.ForeColor = System.Drawing.Color.Gray;
            this.newknob3.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob3.Location = new System.Drawing.Point(-1, 119);
            this.newknob3.MajorTickFrequency = 6F;
            this.newknob3.MajorTicks = true;
            this.newknob3.Maximum = 6F;
            this.newknob3.Minimum = -30F;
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
            this.newknob3.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob3.Value = -30F;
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
            this.newknob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.newknob1.ForeColor = System.Drawing.Color.Gray;
            this.newknob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob1.Location = new System.Drawing.Point(-1, 61);
            this.newknob1.MajorTickFrequency = 6F;
            this.newknob1.MajorTicks = true;
            this.newknob1.Maximum = 6F;
            this.newknob1.Minimum = -30F;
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
            this.newknob1.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob1.Value = -30F;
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
            this.newknob2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.newknob2.ForeColor = System.Drawing.Color.Gray;
            this.newknob2.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob2.Location = new System.Drawing.Point(-1, 3);
            this.newknob2.MajorTickFrequency = 6F;
            this.newknob2.MajorTicks = true;
            this.newknob2.Maximum = 6F;
            this.newknob2.Minimum = -30F;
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
            this.newknob2.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob2.Value = -30F;
            // 
            // newknob4
            // 
            this.newknob4.ActiveColor = System.Drawing.Color.LightBlue;
            this.newknob4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.newknob4.BackColor = System.Drawing.Color.Transparent;
            this.newknob4.CanEdit = true;
            this.newknob4.CanEditMax = true;
            this.newknob4.CanEditMin = true;
            this.newknob4.CanEditRes = true;
            this.newknob4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.newknob4.ForeColor = System.Drawing.Color.Gray;
            this.newknob4.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob4.Location = new System.Drawing.Point(-1, 177);
            this.newknob4.MajorTickFrequency = 6F;
            this.newknob4.MajorTicks = true;
            this.newknob4.Maximum = 6F;
            this.newknob4.Minimum = -30F;
            this.newknob4.MinorTickDivisions = 5;
            this.newknob4.MinorTicks = true;
            this.newknob4.Name = "newknob4";
            this.newknob4.Padding = 13;
            this.newknob4.Position = 0;
            this.newknob4.Resolution = 36;
            this.newknob4.ShowLabels = true;
            this.newknob4.Size = new System.Drawing.Size(58, 58);
            this.newknob4.TabIndex = 18;
            this.newknob4.ThumbRadiusFactor = 0.285F;
            this.newknob4.ThumbWidthFactor = 0.15F;
            this.newknob4.TickLengthRatio = 11;
            this.newknob4.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob4.Value = -30F;
            // 
            // newknob5
            // 
            this.newknob5.ActiveColor = System.Drawing.Color.LightBlue;
            this.newknob5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.newknob5.BackColor = System.Drawing.Color.Transparent;
            this.newknob5.CanEdit = true;
            this.newknob5.CanEditMax = true;
            this.newknob5.CanEditMin = true;
            this.newknob5.CanEditRes = true;
            this.newknob5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.newknob5.ForeColor = System.Drawing.Color.Gray;
            this.newknob5.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob5.Location = new System.Drawing.Point(-1, 235);
            this.newknob5.MajorTickFrequency = 6F;
            this.newknob5.MajorTicks = true;
            this.newknob5.Maximum = 6F;
            this.newknob5.Minimum = -30F;
            this.newknob5.MinorTickDivisions = 5;
            this.newknob5.MinorTicks = true;
            this.newknob5.Name = "newknob5";
            this.newknob5.Padding = 13;
            this.newknob5.Position = 0;
            this.newknob5.Resolution = 36;
            this.newknob5.ShowLabels = true;
            this.newknob5.Size = new System.Drawing.Size(58, 58);
            this.newknob5.TabIndex = 19;
            this.newknob5.ThumbRadiusFactor = 0.285F;
            this.newknob5.ThumbWidthFactor = 0.15F;
            this.newknob5.TickLengthRatio = 11;
            this.newknob5.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob5.Value = -30F;
            // 
            // newknob6
            // 
            this.newknob6.ActiveColor = System.Drawing.Color.LightBlue;
            this.newknob6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.newknob6.BackColor = System.Drawing.Color.Transparent;
            this.newknob6.CanEdit = true;
            this.newknob6.CanEditMax = true;
            this.newknob6.CanEditMin = true;
            this.newknob6.CanEditRes = true;
            this.newknob6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.newknob6.ForeColor = System.Drawing.Color.Gray;
            this.newknob6.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob6.Location = new System.Drawing.Point(-1, 293);
            this.newknob6.MajorTickFrequency = 6F;
            this.newknob6.MajorTicks = true;
            this.newknob6.Maximum = 6F;
            this.newknob6.Minimum = -30F;
            this.newknob6.MinorTickDivisions = 5;
            this.newknob6.MinorTicks = true;
            this.newknob6.Name = "newknob6";
            this.newknob6.Padding = 13;
            this.newknob6.Position = 0;
            this.newknob6.Resolution = 36;
            this.newknob6.ShowLabels = true;
            this.newknob6.Size = new System.Drawing.Size(58, 58);
            this.newknob6.TabIndex = 20;
            this.newknob6.ThumbRadiusFactor = 0.285F;
            this.newknob6.ThumbWidthFactor = 0.15F;
            this.newknob6.TickLengthRatio = 11;
            this.newknob6.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob6.Value = -30F;
            // 
            // newknob7
            // 
            this.newknob7.ActiveColor = System.Drawing.Color.LightBlue;
            this.newknob7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.newknob7.BackColor = System.Drawing.Color.Transparent;
            this.newknob7.CanEdit = true;
            this.newknob7.CanEditMax = true;
            this.newknob7.CanEditMin = true;
            this.newknob7.CanEditRes = true;
            this.newknob7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.newknob7.ForeColor = System.Drawing.Color.Gray;
            this.newknob7.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob7.Location = new System.Drawing.Point(-1, 351);
            this.newknob7.MajorTickFrequency = 6F;
            this.newknob7.MajorTicks = true;
            this.newknob7.Maximum = 6F;
            this.newknob7.Minimum = -30F;
            this.newknob7.MinorTickDivisions = 5;
            this.newknob7.MinorTicks = true;
            this.newknob7.Name = "newknob7";
            this.newknob7.Padding = 13;
            this.newknob7.Position = 0;
            this.newknob7.Resolution = 36;
            this.newknob7.ShowLabels = true;
            this.newknob7.Size = new System.Drawing.Size(58, 58);
            this.newknob7.TabIndex = 21;
            this.newknob7.ThumbRadiusFactor = 0.285F;
            this.newknob7.ThumbWidthFactor = 0.15F;
            this.newknob7.TickLengthRatio = 11;
            this.newknob7.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob7.Value = -30F;
            // 
            // newknob8
            // 
            this.newknob8.ActiveColor = System.Drawing.Color.LightBlue;
            this.newknob8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.newknob8.BackColor = System.Drawing.Color.Transparent;
            this.newknob8.CanEdit = true;
            this.newknob8.CanEditMax = true;
            this.newknob8.CanEditMin = true;
            this.newknob8.CanEditRes = true;
            this.newknob8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.newknob8.ForeColor = System.Drawing.Color.Gray;
            this.newknob8.InactiveColor = System.Drawing.Color.CornflowerBlue;
            this.newknob8.Location = new System.Drawing.Point(-1, 409);
            this.newknob8.MajorTickFrequency = 6F;
            this.newknob8.MajorTicks = true;
            this.newknob8.Maximum = 6F;
            this.newknob8.Minimum = -30F;
            this.newknob8.MinorTickDivisions = 5;
            this.newknob8.MinorTicks = true;
            this.newknob8.Name = "newknob8";
            this.newknob8.Padding = 13;
            this.newknob8.Position = 0;
            this.newknob8.Resolution = 36;
            this.newknob8.ShowLabels = true;
            this.newknob8.Size = new System.Drawing.Size(58, 58);
            this.newknob8.TabIndex = 22;
            this.newknob8.ThumbRadiusFactor = 0.285F;
            this.newknob8.ThumbWidthFactor = 0.15F;
            this.newknob8.TickLengthRatio = 11;
            this.newknob8.TickStyle = WeldeLin.newknob.ticks.linear;
            this.newknob8.Value = -30F;
            // 
            // line3
            // 
            this.line3.ForeColor = System.Drawing.Color.Black;
            this.line3.Location = new System.Drawing.Point(28, 164);
            this.line3.Look = WeldeLin.directions.leftright;
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(3, 7);
            this.line3.TabIndex = 24;
            // 
            // arrow3
            // 
            this.arrow3.ForeColor = System.Drawing.Color.DarkGray;
            this.arrow3.Location = new System.Drawing.Point(25, 171);
            this.arrow3.Look = WeldeLin.direction.down;
            this.arrow3.Name = "arrow3";
            this.arrow3.Size = new System.Drawing.Size(9, 8);
            this.arrow3.TabIndex = 23;
            // 
            // line4
            // 
            this.line4.ForeColor = System.Drawing.Color.Black;
            this.line4.Location = new System.Drawing.Point(28, 222);
            this.line4.Look = WeldeLin.directions.leftright;
            this.line4.Name = "line4";
            this.line4.Size = new System.Drawing.Size(3, 7);
            this.line4.TabIndex = 26;
            // 
            // arrow4
            // 
            this.arrow4.ForeColor = System.Drawing.Color.DarkGray;
            this.arrow4.Location = new System.Drawing.Point(25, 229);
            this.arrow4.Look = WeldeLin.direction.down;
            this.arrow4.Name = "arrow4";
            this.arrow4.Size = new System.Drawing.Size(9, 8);
            this.arrow4.TabIndex = 25;
            // 
            // line5
            // 
            this.line5.ForeColor = System.Drawing.Color.Black;
            this.line5.Location = new System.Drawing.Point(28, 280);
            this.line5.Look = WeldeLin.directions.leftright;
            this.line5.Name = "line5";
            this.line5.Size = new System.Drawing.Size(3, 7);
            this.line5.TabIndex = 28;
            // 
            // arrow5
            // 
            this.arrow5.ForeColor = System.Drawing.Color.DarkGray;
            this.arrow5.Location = new System.Drawing.Point(25, 287);
            this.arrow5.Look = WeldeLin.direction.down;
            this.arrow5.Name = "arrow5";
            this.arrow5.Size = new System.Drawing.Size(9, 8);
            this.arrow5.TabIndex = 27;
            // 
            // line6
            // 
            this.line6.ForeColor = System.Drawing.Color.Black;
            this.line6.Location = new System.Drawing.Point(28, 338);
            this.line6.Look = WeldeLin.directions.leftright;
            this.line6.Name = "line6";
            this.line6.Size = new System.Drawing.Size(3, 7);
            this.line6.TabIndex = 30;
            // 
            // arrow6
            // 
            this.arrow6.ForeColor = System.Drawing.Color.DarkGray;
            this.arrow6.Location = new System.Drawing.Point(25, 345);
            this.arrow6.Look = WeldeLin.direction.down;
            this.arrow6.Name = "arrow6";
            this.arrow6.Size = new System.Drawing.Size(9, 8);
            this.arrow6.TabIndex = 29;
            // 
            // line7
            // 
            this.line7.ForeColor = System.Drawing.Color.Black;
            this.line7.Location = new System.Drawing.Point(28, 396);
            this.line7.Look = WeldeLin.directions.leftright;
            this.line7.Name = "line7";
            this.line7.Size = new System.Drawing.Size(3, 7);
            this.line7.TabIndex = 32;
            // 
            // arrow7
            // 
            this.arrow7.ForeColor = System.Drawing.Color.DarkGray;
            this.arrow7.Location = new System.Drawing.Point(25, 403);
            this.arrow7.Look = WeldeLin.direction.down;
            this.arrow7.Name = "arrow7";
            this.arrow7.Size = new System.Drawing.Size(9, 8);
            this.arrow7.TabIndex = 31;
            // 
            // ThreeChanXMixerCtrl
            // 
            this.Controls.Add(this.line7);
            this.Controls.Add(this.arrow7);
            this.Controls.Add(this.line6);
            this.Controls.Add(this.arrow6);
            this.Controls.Add(this.line5);
            this.Controls.Add(this.arrow5);
            this.Controls.Add(this.line4);
            this.Controls.Add(this.arrow4);
            this.Controls.Add(this.line3);
            this.Controls.Add(this.arrow3);
            this.Controls.Add(this.newknob8);
            this.Controls.Add(this.newknob7);
            this.Controls.Add(this.newknob6);
            this.Controls.Add(this.newknob5);
            this.Controls.Add(this.line2);
            this.Controls.Add(this.arrow2);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.arrow1);
            this.Controls.Add(this.newknob1);
            this.Controls.Add(this.newknob2);
            this.Controls.Add(this.newknob3);
            this.Controls.Add(this.newknob4);
            this.ForeColor = System.Drawing.Color.Gray;
            this.Name = "ThreeChanXMixerCtrl";
            this.Size = new System.Drawing.Size(63, 468);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
