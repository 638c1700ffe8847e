/*
 * Compressor settings panel with a post-gain knob, spin boxes for RMS time constant, hold and
 * decay, two level meters, a soft-knee toggle and a button that shows or hides a curve editor
 * window. Break points enter through CurveInit, SetBreakPoints, BreakPointsF or the editor, are
 * converted to DataPoint arrays, and pass through a CheckSet overload into SetAllPoints.
 * SetAllPoints recomputes the curve with MathCurves.SoftCurve and, only when the result differs,
 * stores it, syncs the soft-knee toggle, pushes the points to an open editor and arms a 100 ms
 * timer that raises CurveChanged. Changes on the other controls are re-raised as this control's
 * own events.
 */
using System;

namespace WeldeLin.Compressor
{
	public class GeneralCompressor : System.Windows.Forms.UserControl, Analog.Data.IUIControl
	{
		public System.Windows.Forms.Button Graph;
		public System.Windows.Forms.CheckBox softknee;
		/// <summary>
		/// Editor window; it is null until Graph_Click creates it and reset to null by its Closed
		/// handler, so every use is null-checked.
		/// </summary>
		CurveEditorForm cgraph1 = null;    
		protected System.Windows.Forms.Label label1;
		protected WeldeLin.MySpinText mySpinText1;
		protected WeldeLin.MySpinText mySpinText2;
		protected WeldeLin.MySpinText mySpinText3;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.Label label3;
		protected System.Windows.Forms.Label label4;
		private System.ComponentModel.Container components = null;
		protected WeldeLin.KnobPlusText knobPlusText1;
		protected WeldeLin.LevelIndicator levelIndicator1;
		protected WeldeLin.LevelIndicator levelIndicator2;
		public System.Windows.Forms.CheckBox checkBox1;

		/// <summary>
		/// Number of curve points requested from SoftCurve; PointsChanged compares exactly this
		/// many entries.
		/// </summary>
		protected int _dspPointsCount;
		/// <summary>
		/// Float copy of _breakPoints, rebuilt on every SetAllPoints call.
		/// </summary>
		private System.Drawing.PointF[] _breakPointsF;
		/// <summary>
		/// One-shot timer that delays CurveChanged; it is replaced on every curve change.
		/// </summary>
		private System.Windows.Forms.Timer Clock;
		protected bool _softKnee;
		private Graphing.DataPoint[] _dspPoints;
		private Graphing.DataPoint[] _breakPoints;

		/// <summary>
		/// Read only when Graph_Click creates the editor, so changing it afterwards leaves an open
		/// editor's title as it was.
		/// </summary>
		string ownername = "";
		public string OwnerName
		{
			set { ownername = value; }
		}

		private int maxtc = 1000;
		public int MaxTimeConstant
		{
			get { return maxtc; }
			set { maxtc = value; }
		}

		private int maxgain = 6;
		public int MaxGain
		{
			get{ return maxgain; }
			set 
			{
				// Forwarded to an editor that is already open; an editor created later gets the
				// value in Graph_Click.
				maxgain = value;
				if (cgraph1 != null)
				{
					cgraph1.CurveEditor.MaxGain = value;
				}
			}
		}

		public string GraphName
		{
			set
			{
				if(cgraph1 != null)
				{
					// The name is not stored, so an editor opened later takes its title from
					// ownername instead.
					cgraph1.Text = "Compression Curve - " + value;
				}
			
			}
		}

		public double Gain
		{
			get
			{
				// The knob is set up in InitializeComponent with a range of -30 to 30 dB.
				return knobPlusText1.Value;
			}
			set
			{
				knobPlusText1.Value = value;
			}
		}
		public double TimeConstant
		{
			get
			{
				// The spin box is set up with a range of 1 to 10000 and a starting value of 10.
				return mySpinText1.CurrentValue;
			}
			set
			{
				mySpinText1.CurrentValue = value;
			}
		}
		public double HoldTime
		{
			get
			{
				return mySpinText2.CurrentValue;
			}
			set
			{
				mySpinText2.CurrentValue = value;
			}
		}
		public double Decay
		{
			get
			{
				return mySpinText3.CurrentValue;
			}
			set
			{
				mySpinText3.CurrentValue = value;
			}
		}

		public int Level1
		{
			get
			{
				// levelIndicator1 is set up as a peak meter, while levelIndicator2 is a reversed
				// meter that is not a peak meter.
				return levelIndicator1.Position;
			}
			set
			{
				levelIndicator1.Position = value;
			}
		}

		public int Level2
		{
			get
			{
				return levelIndicator2.Position;
			}
			set
			{
				levelIndicator2.Position = value;
			}
		}

		public GeneralCompressor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Replaces the 102 by 231 size assigned in InitializeComponent.
			this.Size = new System.Drawing.Size(85,232);
		}

		public virtual void CurveInit(bool softKnee, int dspPointsCount, params System.Drawing.PointF[] breakPointsF)
		{
			// A call with no points gets five points on the line y = x, from -90 to 6, which gives
			// a 1:1 curve.
			if(breakPointsF.Length== 0)
			{
				breakPointsF = new System.Drawing.PointF[]
					{
						new System.Drawing.PointF(-90,-90),
						new System.Drawing.PointF(-72,-72),
						new System.Drawing.PointF(-45,-45),
						new System.Drawing.PointF(-20,-20),
						new System.Drawing.PointF(6, 6)
					};
			}
			// Both fields are stored before SetBreakPoints, so SetAllPoints sees no change in knee
			// or count, and only a null _dspPoints or a different curve makes it report a change.
			_softKnee = softKnee;
			_dspPointsCount = dspPointsCount;
			SetBreakPoints(breakPointsF);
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
            this.Graph = new System.Windows.Forms.Button();
            this.softknee = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.levelIndicator2 = new WeldeLin.LevelIndicator();
            this.levelIndicator1 = new WeldeLin.LevelIndicator();
            this.knobPlusText1 = new WeldeLin.KnobPlusText();
            this.mySpinText3 = new WeldeLin.MySpinText();
            this.mySpinText2 = new WeldeLin.MySpinText();
            this.mySpinText1 = new WeldeLin.MySpinText();
            this.SuspendLayout();
            // 
            // Graph
            // 
            this.Graph.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Graph.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Graph.Location = new System.Drawing.Point(2, 207);
            this.Graph.Name = "Graph";
            this.Graph.Size = new System.Drawing.Size(69, 20);
            this.Graph.TabIndex = 2;
            this.Graph.Text = "Show Graph";
            this.Graph.Click += new System.EventHandler(this.Graph_Click);
            // 
            // softknee
            // 
            this.softknee.Appearance = System.Windows.Forms.Appearance.Button;
            this.softknee.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.softknee.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.softknee.Location = new System.Drawing.Point(2, 186);
            this.softknee.Name = "softknee";
            this.softknee.Size = new System.Drawing.Size(69, 20);
            this.softknee.TabIndex = 3;
            this.softknee.Text = "Soft Knee";
            this.softknee.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.softknee.CheckedChanged += new System.EventHandler(this.softknee_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "Post Gain";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(2, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "RMS TC (db/s)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(13, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "Hold (ms)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(8, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "Decay (db/s)";
            // 
            // checkBox1
            // 
            this.checkBox1.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkBox1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.checkBox1.Location = new System.Drawing.Point(74, 207);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(27, 20);
            this.checkBox1.TabIndex = 17;
            this.checkBox1.Text = "On";
            this.checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // levelIndicator2
            // 
            this.levelIndicator2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.levelIndicator2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.levelIndicator2.Location = new System.Drawing.Point(91, 7);
            this.levelIndicator2.Name = "levelIndicator2";
            this.levelIndicator2.PeakMeter = false;
            this.levelIndicator2.Position = 0;
            this.levelIndicator2.Reverse = true;
            this.levelIndicator2.Size = new System.Drawing.Size(8, 195);
            this.levelIndicator2.TabIndex = 16;
            // 
            // levelIndicator1
            // 
            this.levelIndicator1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.levelIndicator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.levelIndicator1.Location = new System.Drawing.Point(76, 7);
            this.levelIndicator1.Name = "levelIndicator1";
            this.levelIndicator1.PeakMeter = true;
            this.levelIndicator1.Position = 0;
            this.levelIndicator1.Reverse = false;
            this.levelIndicator1.Size = new System.Drawing.Size(8, 195);
            this.levelIndicator1.TabIndex = 15;
            // 
            // knobPlusText1
            // 
            this.knobPlusText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.knobPlusText1.Location = new System.Drawing.Point(12, 17);
            this.knobPlusText1.Maximum = 30D;
            this.knobPlusText1.Minimum = -30D;
            this.knobPlusText1.Name = "knobPlusText1";
            this.knobPlusText1.Resolution = 60;
            this.knobPlusText1.ShowAsRatio = false;
            this.knobPlusText1.Size = new System.Drawing.Size(49, 64);
            this.knobPlusText1.Suffix = "dB";
            this.knobPlusText1.TabIndex = 14;
            this.knobPlusText1.TColorA = System.Drawing.Color.LightSteelBlue;
            this.knobPlusText1.TColorI = System.Drawing.Color.CornflowerBlue;
            this.knobPlusText1.Value = 0;
            this.knobPlusText1.ValueChanged += new System.EventHandler(this.newknob1_ValueChanged);
            // 
            // mySpinText3
            // 
            this.mySpinText3.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
            this.mySpinText3.CurrentValue = 0;
            this.mySpinText3.Decimals = 0;
            this.mySpinText3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText3.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText3.Increment = 1;
            this.mySpinText3.Location = new System.Drawing.Point(6, 159);
            this.mySpinText3.Name = "mySpinText3";
            this.mySpinText3.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText3.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText3.SetInitialValue = 0;
            this.mySpinText3.SetMax = 1000;
            this.mySpinText3.SetMin = 0;
            this.mySpinText3.SetSelectColor = System.Drawing.Color.Yellow;
            this.mySpinText3.SetSpeed = 1;
            this.mySpinText3.Size = new System.Drawing.Size(60, 20);
            this.mySpinText3.TabIndex = 7;
            this.mySpinText3.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.mySpinText3.ValueChanged += new System.EventHandler(this.mySpinText3_ValueChanged);
            // 
            // mySpinText2
            // 
            this.mySpinText2.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
            this.mySpinText2.CurrentValue = 0;
            this.mySpinText2.Decimals = 0;
            this.mySpinText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText2.Increment = 1;
            this.mySpinText2.Location = new System.Drawing.Point(6, 126);
            this.mySpinText2.Name = "mySpinText2";
            this.mySpinText2.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText2.SetInitialValue = 0;
            this.mySpinText2.SetMax = 2000;
            this.mySpinText2.SetMin = 0;
            this.mySpinText2.SetSelectColor = System.Drawing.Color.Yellow;
            this.mySpinText2.SetSpeed = 1;
            this.mySpinText2.Size = new System.Drawing.Size(60, 20);
            this.mySpinText2.TabIndex = 6;
            this.mySpinText2.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.mySpinText2.ValueChanged += new System.EventHandler(this.mySpinText2_ValueChanged);
            // 
            // mySpinText1
            // 
            this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
            this.mySpinText1.CurrentValue = 10;
            this.mySpinText1.Decimals = 0;
            this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
            this.mySpinText1.Increment = 1;
            this.mySpinText1.Location = new System.Drawing.Point(6, 92);
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.updown;
            this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText1.SetInitialValue = 10;
            this.mySpinText1.SetMax = 10000;
            this.mySpinText1.SetMin = 1;
            this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
            this.mySpinText1.SetSpeed = 1;
            this.mySpinText1.Size = new System.Drawing.Size(60, 20);
            this.mySpinText1.TabIndex = 5;
            this.mySpinText1.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
            // 
            // GeneralCompressor
            // 
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.levelIndicator2);
            this.Controls.Add(this.levelIndicator1);
            this.Controls.Add(this.knobPlusText1);
            this.Controls.Add(this.mySpinText3);
            this.Controls.Add(this.mySpinText2);
            this.Controls.Add(this.mySpinText1);
            this.Controls.Add(this.softknee);
            this.Controls.Add(this.Graph);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.Name = "GeneralCompressor";
            this.Size = new System.Drawing.Size(102, 231);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		/// <summary>
		/// Gets the BreakPoints in PointF format for the bounds of the 
		/// dynamic compression..
		/// </summary>
		/// <returns>PointF</returns>
		public System.Drawing.PointF[] GetBreakPoints()
		{
			// Copies each DataPoint into a new PointF array, casting X and Y to float.
			System.Drawing.PointF[] breakPointsF = new System.Drawing.PointF[_breakPoints.Length];
			for(int i=0; i<breakPointsF.Length; ++i)
			{
				float x,y;
				x = (float)(_breakPoints[i].X);
				y = (float)( _breakPoints[i].Y);
				breakPointsF[i] = new System.Drawing.PointF(x, y);
			}
			return breakPointsF;
		}

		/// <summary>
		/// Returns and sets the number of drawing points to use for dynamic 
		/// compression.
		/// </summary>
		public int DspPointsCount
		{
			get
			{
				return _dspPointsCount;
			}
			set
			{
				// While no break points exist, CheckSet(int) returns false without storing the
				// value.
				CheckSet(value);
			}
		}

		/// <summary>
		/// Returns and sets the BreakPoints in PointF format that will bound  
		/// the dynamic compression plugin.  Overrides current break points.
		/// </summary>
		public System.Drawing.PointF[] BreakPointsF
		{
			get 
			{
				return _breakPointsF;
			}
			set
			{
				SetBreakPoints(value);
			}
		}

		/// <summary>
		/// Sets the BreakPoints in PointF format and the bounds of the
		/// dynamic compression.
		/// </summary>
		/// <param name="points">PointF</param>
		public void SetBreakPoints(System.Drawing.PointF[] points)
		{
			int numpoints = points.Length;

			// Converts the points to DataPoint form and applies them with the current knee and
			// point count.
			Graphing.DataPoint[] newBreaks = new Graphing.DataPoint[numpoints];
			for(int i=0; i<numpoints; ++i)
			{
				newBreaks[i] = new Graphing.DataPoint(points[i].X, points[i].Y);
			}
			CheckSet(newBreaks);
		}

		/// <summary>
		/// Returns false if new DSP points do not need to be calculated
		/// </summary>
		/// <returns></returns>
		protected virtual bool CheckSet()
		{
			// Each CheckSet overload returns true only when SetAllPoints found that the curve
			// changed.
			return (_breakPoints != null) && (SetAllPoints(_breakPoints, _softKnee, _dspPointsCount));
			
		}

		/// <summary>
		/// Returns false if new DSP points do not need to be calculated
		/// </summary>
		/// <returns></returns>
		protected virtual bool CheckSet(bool softKnee)
		{
			return (_breakPoints != null)  && (SetAllPoints(_breakPoints, softKnee, _dspPointsCount));
		}

		/// <summary>
		/// Returns false if new DSP points do not need to be calculated
		/// </summary>
		/// <returns></returns>
		protected virtual bool CheckSet(int dspPointsCount)
		{
			return (_breakPoints != null) && (SetAllPoints(_breakPoints, _softKnee, dspPointsCount));
			
		}

		/// <summary>
		/// Returns false if new DSP points do not need to be calculated
		/// </summary>
		/// <returns></returns>
		protected virtual bool CheckSet(Graphing.DataPoint[] breakPoints)
		{
			// This overload supplies the break points itself, so unlike the other overloads it
			// does not require _breakPoints to be set.
			return (SetAllPoints(breakPoints, _softKnee, _dspPointsCount));
			
		}
	
		protected virtual bool SetAllPoints(Graphing.DataPoint[] breakPoints, bool softKnee, int dspPointsCount)
		{
		
			// The comparison must run before the fields are overwritten below; otherwise a change
			// of knee or count would never be seen.
			bool pointsChanged = (_dspPoints == null
				|| _softKnee != softKnee
				|| _dspPointsCount != dspPointsCount);

			_dspPointsCount = dspPointsCount;
			_softKnee = softKnee;
			_breakPoints = breakPoints;
			// The float copy is refreshed even when the curve turns out to be unchanged.
			_breakPointsF = GetBreakPoints();

			// The two branches differ only in the second argument passed to SoftCurve.
			Graphing.DataPoint[] newDspPoints = _softKnee ? 
				Graphing.MathCurves.SoftCurve(_breakPoints, 75, 0, dspPointsCount) :
				Graphing.MathCurves.SoftCurve(_breakPoints, 1, 0, dspPointsCount);

			// Because of short-circuiting, PointsChanged runs only when _dspPoints exists and the
			// count is unchanged, so it indexes arrays of the expected length.
			pointsChanged = pointsChanged || PointsChanged(newDspPoints);
			
			if (pointsChanged)
			{
				_dspPoints = newDspPoints;
				OnCurveChanged();

				// If the value differs, setting Checked raises softknee_CheckedChanged, which
				// calls SetAllPoints again with values that now match; that nested call reports no
				// change, so KneeChanged is not raised from here.
				softknee.Checked = _softKnee;
	
				// Check to see if graph is displayed, if so set the break points
				if(cgraph1 != null)
				{
					cgraph1.CurveEditor.SetCurvesWithPoints(_breakPoints, _dspPoints);
				}
			}
			return pointsChanged;
		}

		private bool PointsChanged(Graphing.DataPoint[] newDspPoints)
		{
			for (int i=0; i < _dspPointsCount; ++i)
			{
				Graphing.DataPoint oldPoint = _dspPoints[i];
				Graphing.DataPoint newPoint = newDspPoints[i];
			
				// Uses exact comparison and returns true at the first point whose X or Y differs.
				if (oldPoint.X != newPoint.X || oldPoint.Y != newPoint.Y)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Event fires every time the curve changes 
		/// </summary>
		public event EventHandler CurveChanged;  // our event

		protected virtual void OnCurveChanged() 
		{
			// Restarting the timer on each change debounces the event: several changes within 100
			// ms produce a single CurveChanged, raised about 100 ms after the last change.
			if (Clock != null)
			{
				Clock.Stop();
				Clock.Dispose();
			}
			Clock = new System.Windows.Forms.Timer();
			Clock.Interval = 100;
			Clock.Start();
			Clock.Tick +=new EventHandler(Clock_Tick);
		}
		
		public void Clock_Tick(object sender, System.EventArgs eArgs) 
		{
			// Ignores ticks from any timer other than the current one.
			if(sender == Clock) 
			{
				System.EventArgs e = new EventArgs();

				// Copy to a temporary variable to be thread-safe.
				EventHandler curveChanged = CurveChanged;
				if (curveChanged != null)
				{	 curveChanged(this, e);  	}
				// Stopping after the first tick makes the timer fire once; it is disposed only by
				// the next OnCurveChanged.
				Clock.Stop();
			}
		}
		/// <summary>
		/// Event fires every time the user clicks graph button
		/// </summary>
		public event System.EventHandler GraphClicked;  // our event

		protected virtual void OnGraphClicked() 
		{
			System.EventArgs e = new EventArgs();

			// Copy to a temporary variable to be thread-safe.
			EventHandler graphClicked = GraphClicked;
			if (graphClicked != null)
			{
			   	graphClicked(this, e);  
			}
		}
		/// <summary>
		/// Event fires every time the user checks or unchecks the 
		/// softknee checkbox.
		/// </summary>
		public event System.EventHandler KneeChanged;  // our event

		protected virtual void OnKneeChanged() 
		{
			System.EventArgs e = new EventArgs();

			// Copy to a temporary variable to be thread-safe.
			EventHandler kneeChanged = KneeChanged;
			if (kneeChanged != null)
			{
				kneeChanged(this, e);  
			}
		}

		/// <summary>
		/// Event fires every time the gain knob changes.
		/// </summary>
		public event System.EventHandler GainChanged;  // our event

		protected virtual void OnGainChanged() 
		{
			System.EventArgs e = new EventArgs();

			// Copy to a temporary variable to be thread-safe.
			EventHandler gainChanged = GainChanged;
			if (gainChanged != null)
			{
				gainChanged(this, e);  
			}
		}

		/// <summary>
		/// Event fires every time the rms TC spin button changes.
		/// </summary>
		public event System.EventHandler TCChanged;  // our event

		protected virtual void OnTCChanged() 
		{
			System.EventArgs e = new EventArgs();

			// Copy to a temporary variable to be thread-safe.
			EventHandler tcChanged = TCChanged;
			if (tcChanged != null)
			{
				tcChanged(this, e);  
			}
		}
		/// <summary>
		/// Event fires every time the hold spin button changes.
		/// </summary>
		public event System.EventHandler HoldChanged;  // our event

		protected virtual void OnHoldChanged() 
		{
			System.EventArgs e = new EventArgs();

			// Copy to a temporary variable to be thread-safe.
			EventHandler holdChanged = HoldChanged;
			if (holdChanged != null)
			{
				holdChanged(this, e);  
			}
		}

		/// <summary>
		/// Event fires every time the decay spin button changes
		/// </summary>
		public event System.EventHandler DecayChanged;  // our event

		protected virtual void OnDecayChanged() 
		{
			System.EventArgs e = new EventArgs();

			// Copy to a temporary variable to be thread-safe.
			EventHandler decayChanged = DecayChanged;
			if (decayChanged != null)
			{
				decayChanged(this, e); 
			}
		}
		/// <summary>
		/// Event fires every time the level checkbox changes.
		/// </summary>
		public event System.EventHandler LevelOnOff;  // our event

		protected virtual void OnLevelOnOff() 
		{
			System.EventArgs e = new EventArgs();

			// Copy to a temporary variable to be thread-safe.
			EventHandler levelChanged = LevelOnOff;
			if (levelChanged != null)
			{
				levelChanged(this, e); 
			}
		}
				
		public bool SoftKnee
		{
			get { return _softKnee; }
			set { CheckSet(value); }
		}

		private void softknee_CheckedChanged(object sender, System.EventArgs e)
		{
			// KneeChanged is raised only when the toggle actually changed the computed curve.
			if (CheckSet( ((System.Windows.Forms.CheckBox)sender).Checked )) OnKneeChanged();
		}
        
		private void Graph_Click(object sender, System.EventArgs e)
		{
			// Three cases: no editor creates and shows one, a minimized editor is restored, and a
			// normal one is closed; a maximized editor is left as it is.
			if (cgraph1 == null) 
			{
				cgraph1 = new CurveEditorForm();
				cgraph1.Text = "Compression Curve - " + ownername;
				System.Drawing.Point screenPoint = Graph.PointToScreen(new System.Drawing.Point(2, 2));
				// PointToScreen of (2, 2) minus 2 gives the button's top-left corner on screen;
				// adding the button height places the editor directly below it.
				cgraph1.Location = new System.Drawing.Point(screenPoint.X - 2, screenPoint.Y - 2 + Graph.Height);
				cgraph1.CurveEditor.MaxGain = maxgain;
				cgraph1.CurveEditor.CurveChanged += new EventHandler(CurveEditor_CurveChanged);
				cgraph1.Closed += new EventHandler(cgraph1_Closed);
				cgraph1.Show();
			}
			else if(cgraph1.WindowState == System.Windows.Forms.FormWindowState.Minimized)
			{
				cgraph1.WindowState = System.Windows.Forms.FormWindowState.Normal;
				cgraph1.Show();
			}
			else if(cgraph1.WindowState == System.Windows.Forms.FormWindowState.Normal)
			{
				// Send the current break points to the curveEditor before closing it
				cgraph1.CurveEditor.SetCurvesWithPoints(_breakPoints, _dspPoints);
				// Close raises Closed, whose handler sets cgraph1 to null, so the check below
				// skips the update.
				cgraph1.Close();
			}
			OnGraphClicked();
			// Send current break points to the curveEditor if it is still open.
			if(cgraph1 != null)
			{
				cgraph1.CurveEditor.SetCurvesWithPoints(_breakPoints, _dspPoints);
			}
		}

		// Called when the curve is changed in the Graph
		private void CurveEditor_CurveChanged(object sender, EventArgs e)
		{
				// Edits made in the editor come back through CheckSet; when the curve changes,
				// SetAllPoints sends the recomputed points back to the editor.
				CheckSet(cgraph1.CurveEditor.BreakPoints);
		}

		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps decay no higher than the time constant; for example, with TC at 50 and decay
			// at 80, decay becomes 50.
			mySpinText3.SetMax = mySpinText1.CurrentValue;
			if (mySpinText3.CurrentValue > mySpinText1.CurrentValue)
			{
				mySpinText3.CurrentValue=mySpinText1.CurrentValue;
			}
			OnTCChanged();
		}

		private void mySpinText2_ValueChanged(object sender, System.EventArgs e)
		{
			OnHoldChanged();
		}

		private void mySpinText3_ValueChanged(object sender, System.EventArgs e)
		{
			OnDecayChanged();
		}

		private void newknob1_ValueChanged(object sender, System.EventArgs e)
		{
			OnGainChanged();
		}
		/// <summary>
		/// Returns whether the level checkbox is on.
		/// </summary>
		public bool LevelMeter
		{
			get{return checkBox1.Checked;}
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			OnLevelOnOff();
		}

		private void cgraph1_Closed(object sender, System.EventArgs e)
		{
			cgraph1 = null;
		}

		/// <summary>
		/// These setters bypass SetAllPoints, so the curve is not recomputed, _breakPointsF is not
		/// refreshed and no event is raised.
		/// </summary>
		public Graphing.DataPoint[] DataPoints
		{
			get{return _dspPoints;}
			set{_dspPoints = value;}
		}

		public Graphing.DataPoint[] BreakPoints
		{
			get{return _breakPoints;}
			set{_breakPoints = value;}
		}

		/// <summary>
		/// Closes the CurveForm
		/// </summary>
		public void CloseGraph()
		{
			if(cgraph1 != null)
			{
				// Closing raises Closed, which clears cgraph1.
				cgraph1.Close();
			}
		}

		public CurveEditorForm CurveForm
		{
			get{return cgraph1;}
			// Assigning here does not attach the CurveChanged and Closed handlers that Graph_Click
			// attaches.
			set{cgraph1 = value;}
		}

        public virtual void SuspendUpdate(bool bSuspend)
        {
            // Only the gain knob is suspended; the spin boxes and meters keep updating.
            knobPlusText1.SuspendUpdate(bSuspend);
        }
    }
}
