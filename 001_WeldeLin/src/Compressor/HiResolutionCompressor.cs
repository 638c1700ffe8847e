/*
 * Provides a WinForms control for editing compressor settings: three spin boxes for time constant,
 * hold and decay, a soft-knee toggle, and a button that opens a curve editor window. Break points
 * from CurveInit, BreakPointsF, SetBreakPoints or the editor are converted to DataPoint arrays,
 * and MathCurves.SoftCurve expands them into a dense curve of _dspPointsCount points. When that
 * curve or its settings change, an open editor is refreshed and CurveChanged fires after a 100 ms
 * timer. Break points must be set before SoftKnee or DspPointsCount take effect, since those
 * CheckSet overloads return false while _breakPoints is null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace WeldeLin.Compressor {
	public class HiResolutionCompressor : UserControl {
		public Button Graph;
		public CheckBox softknee;
		/// <summary>
		/// Editor window. It is null until Graph_Click creates it, and cgraph1_Closed sets it back
		/// to null.
		/// </summary>
		private HiResolutionCurveEditorForm cgraph1;
		protected MySpinText mySpinText1;
		protected MySpinText mySpinText2;
		protected MySpinText mySpinText3;
		protected Label label2;
		protected Label label3;
		protected Label label4;
		private System.ComponentModel.Container components;
		private string ownername;
		/// <summary>
		/// Number of dense points passed to SoftCurve and compared by PointsChanged.
		/// </summary>
		protected int _dspPointsCount;
		/// <summary>
		/// Float copy of _breakPoints, rebuilt on each SetAllPoints and returned by BreakPointsF.
		/// </summary>
		private System.Drawing.PointF[] _breakPointsF;
		/// <summary>
		/// A new timer is created on each curve change, and the previous one is stopped and
		/// disposed.
		/// </summary>
		private System.Windows.Forms.Timer Clock;
		public string OwnerName{
			set{ownername = value;}
		}
		public int MaxTimeConstant{
			get{return maxtc; }
			set{maxtc = value;}
		}
		public int MaxGain{
			get{return maxgain; }
			set{
				// The stored value is also applied when Graph_Click creates the editor, so setting
				// it while no editor is open still takes effect later.
				maxgain = value;
				if(cgraph1 != null)
				{
					cgraph1.HiResolutionCurveEditor.MaxGain = value;
				}
			}
		}
		public string GraphName{
			set{
				// Only renames an open editor; a newly created editor takes its title from
				// ownername instead.
				if(cgraph1 != null)
				{
					cgraph1.Text = "Compression Curve - " + value;
				}
			}
		}
		public double TimeConstant{
			get{return mySpinText1.CurrentValue;}
			set{mySpinText1.CurrentValue = value;}
		}
		public double HoldTime{
			get{return mySpinText2.CurrentValue;}
			set{mySpinText2.CurrentValue = value;}
		}
		public double Decay{
			get{return mySpinText3.CurrentValue;}
			set{mySpinText3.CurrentValue = value;}
		}
		private int maxtc = 1000;
		private int maxgain = 6;
		public HiResolutionCompressor() {
			InitializeComponent();
		}
		/// <summary>
		/// With no points given, the default is seven points on the 1:1 line, from -90 to 6 in
		/// steps of 16. The knee and count fields are written directly before SetBreakPoints, so
		/// SetAllPoints reports a change only if no curve exists yet or the dense points differ.
		/// </summary>
		public virtual void CurveInit(bool softKnee, int dspPointsCount, params System.Drawing.PointF[] breakPointsF) {
			if(breakPointsF.Length == 0)
			{
				breakPointsF = new System.Drawing.PointF[7] {
							new System.Drawing.PointF(-90, -90),
							new System.Drawing.PointF(-74, -74),
							new System.Drawing.PointF(-58, -58),
							new System.Drawing.PointF(-42, -42),
							new System.Drawing.PointF(-26, -26),
							new System.Drawing.PointF(-10, -10),
							new System.Drawing.PointF(6, 6)
						};
			}				
			_softKnee = softKnee;
			_dspPointsCount = dspPointsCount;
			SetBreakPoints(breakPointsF);
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.mySpinText3 = new MySpinText();
			this.mySpinText2 = new MySpinText();
			this.mySpinText1 = new MySpinText();
			this.SuspendLayout();
			// 
			// Graph
			// 
			this.Graph.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Graph.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.Graph.Location = new System.Drawing.Point(2, 108);
			this.Graph.Name = "Graph";
			this.Graph.Size = new System.Drawing.Size(67, 20);
			this.Graph.TabIndex = 2;
			this.Graph.Text = "Show Graph";
			this.Graph.Click += new System.EventHandler(this.Graph_Click);
			// 
			// softknee
			// 
			this.softknee.Appearance = System.Windows.Forms.Appearance.Button;
			this.softknee.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.softknee.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.softknee.Location = new System.Drawing.Point(2, 88);
			this.softknee.Name = "softknee";
			this.softknee.Size = new System.Drawing.Size(67, 20);
			this.softknee.TabIndex = 3;
			this.softknee.Text = "Soft Knee";
			this.softknee.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.softknee.CheckedChanged += new System.EventHandler(this.softknee_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(3, -1);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 12);
			this.label2.TabIndex = 8;
			this.label2.Text = "RMS TC (db/s)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(18, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "Hold (ms)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(9, 57);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 12);
			this.label4.TabIndex = 10;
			this.label4.Text = "Decay (db/s)";
			// 
			// mySpinText3
			// 
			this.mySpinText3.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText3.CurrentValue = 0;
			this.mySpinText3.Decimals = 0;
			this.mySpinText3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText3.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText3.Increment = 1;
			this.mySpinText3.Location = new System.Drawing.Point(5, 68);
			this.mySpinText3.Name = "mySpinText3";
			this.mySpinText3.SetArrowDirection = MySpinText.Directions.updown;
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
			this.mySpinText2.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText2.CurrentValue = 0;
			this.mySpinText2.Decimals = 0;
			this.mySpinText2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText2.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText2.Increment = 1;
			this.mySpinText2.Location = new System.Drawing.Point(5, 38);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.SetArrowDirection = MySpinText.Directions.updown;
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
			this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 10;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 1;
			this.mySpinText1.Location = new System.Drawing.Point(5, 10);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = MySpinText.Directions.updown;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 10;
			this.mySpinText1.SetMax = 10000;
			this.mySpinText1.SetMin = 1;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(61, 20);
			this.mySpinText1.TabIndex = 5;
			this.mySpinText1.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// HiResolutionCompressor
			// 
			this.Controls.Add(this.mySpinText3);
			this.Controls.Add(this.mySpinText2);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.softknee);
			this.Controls.Add(this.Graph);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.Name = "HiResolutionCompressor";
			this.Size = new System.Drawing.Size(73, 129);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Returns a new array, so callers can modify the result without touching _breakPoints.
		/// </summary>
		public System.Drawing.PointF[] GetBreakPoints() {
			var resVal = new System.Drawing.PointF[_breakPoints.Length];
			for (var i = 0; i < resVal.Length; ++i) {
				float newX = (float)_breakPoints[i].X;
				float newY = (float)_breakPoints[i].Y;
				resVal[i] = new PointF(newX, newY);
			}
			return resVal;
		}

		/// <summary>
		/// The setter does nothing while no break points have been set, and the value is then
		/// discarded.
		/// </summary>
		public int DspPointsCount { get {return _dspPointsCount; } set { CheckSet(value); } }
		public System.Drawing.PointF[] BreakPointsF { get {return _breakPointsF; } set { SetBreakPoints(value); } }
		/// <summary>
		/// Converts the points and applies them with the current knee and point count.
		/// </summary>
		public void SetBreakPoints(System.Drawing.PointF[] points) {
			var len = points.Length;
			var newBreakPoints = new Graphing.DataPoint[len];
			for (var i = 0; i < len; ++i) newBreakPoints[i] = new Graphing.DataPoint(points[i].X, points[i].Y);
			CheckSet(newBreakPoints);
		}
		/// <summary>
		/// Each overload replaces one setting and recomputes the curve, returning whether it
		/// changed.
		/// </summary>
		protected virtual bool CheckSet() { return _breakPoints != null && SetAllPoints(_breakPoints, _softKnee, _dspPointsCount); }
		protected virtual bool CheckSet(bool softKnee) { return _breakPoints != null && SetAllPoints(_breakPoints, softKnee, _dspPointsCount); }
		protected virtual bool CheckSet(int dspPointsCount) { return _breakPoints != null && SetAllPoints(_breakPoints, _softKnee, dspPointsCount); }
		protected virtual bool CheckSet(Graphing.DataPoint[] breakPoints) { return SetAllPoints(breakPoints, _softKnee, _dspPointsCount); }

		protected virtual bool SetAllPoints(Graphing.DataPoint[] breakPoints, bool softKnee, int dspPointsCount) {
			// Must be computed before the fields below are overwritten, or the comparison would
			// always match.
			var changed = _dspPoints == null || _softKnee != softKnee || _dspPointsCount != dspPointsCount;
			_dspPointsCount = dspPointsCount;
			_softKnee = softKnee;
			_breakPoints = breakPoints;
			_breakPointsF = GetBreakPoints();

			// Passes 75 to SoftCurve when soft knee is on and 1 otherwise.
			var newDspPoints = _softKnee ? Graphing.MathCurves.SoftCurve(_breakPoints, 75, 0, dspPointsCount)
				: Graphing.MathCurves.SoftCurve(_breakPoints, 1, 0, dspPointsCount);
			// Short-circuit matters: PointsChanged only runs when a previous curve exists with the
			// same count, so indexing both arrays up to _dspPointsCount stays in range.
			changed = changed || PointsChanged(newDspPoints);

			if (changed) {
				_dspPoints = newDspPoints;
				OnCurveChanged();
				// If this changes the checkbox, softknee_CheckedChanged calls CheckSet with the
				// same knee value. That recomputes the same points and returns false, so
				// KneeChanged is not raised and no recursion follows.
				softknee.Checked = _softKnee;
				if(cgraph1 != null)
					cgraph1.HiResolutionCurveEditor.SetCurvesWithPoints(_breakPoints, _dspPoints);
			}
			return changed;
		}

		/// <summary>
		/// Compares old and new dense points index by index on X and Y.
		/// </summary>
		private bool PointsChanged(Graphing.DataPoint[] newDspPoints) {
			for (int i = 0; i < _dspPointsCount; ++i) {
				var oldPoint = _dspPoints[i];
				var newPoint = newDspPoints[i];
				if (oldPoint.X != newPoint.X | oldPoint.Y != newPoint.Y) return true;
			}
			return false;
		}
		public event System.EventHandler CurveChanged;
		/// <summary>
		/// Debounces notifications: a burst of changes within 100 ms yields one CurveChanged after
		/// the last change.
		/// </summary>
		protected virtual void OnCurveChanged() {
			if (this.Clock != null) {
				this.Clock.Stop();
				this.Clock.Dispose();
			}
			this.Clock = new System.Windows.Forms.Timer();
			this.Clock.Interval = 100;
			this.Clock.Start();
			this.Clock.Tick+=new EventHandler(Clock_Tick);
		}

		public void Clock_Tick(object sender, EventArgs eArgs) {
			// Ignores ticks from any timer other than the current one, and stops after the first
			// tick so the event fires once.
			if(sender == Clock)
			{
				System.EventArgs e = new System.EventArgs();
				if (CurveChanged != null) CurveChanged(this, e);
				Clock.Stop();
			}
		}

		public event System.EventHandler GraphClicked;
		protected virtual void OnGraphClicked() {
			System.EventArgs e = new System.EventArgs();
			if (GraphClicked != null) GraphClicked(this, e);
		}


		public event System.EventHandler KneeChanged;
		protected virtual void OnKneeChanged() {
			System.EventArgs e = new System.EventArgs();
			if (KneeChanged != null) KneeChanged(this, e);
		}
		public event System.EventHandler GainChanged;
		protected virtual void OnGainChanged() {
			System.EventArgs e = new System.EventArgs();
			if (GainChanged != null) GainChanged(this, e);
		}
		public event System.EventHandler TCChanged;
		protected virtual void OnTCChanged() {
			System.EventArgs e = new System.EventArgs();
			if (TCChanged != null) TCChanged(this, e);
		}
		public event System.EventHandler HoldChanged;
		protected virtual void OnHoldChanged() {
			System.EventArgs e = new System.EventArgs();
			if (HoldChanged != null) HoldChanged(this, e);
		}
		public event System.EventHandler DecayChanged;
		protected virtual void OnDecayChanged() {
			System.EventArgs e = new System.EventArgs();
			if (DecayChanged != null) DecayChanged(this, e);
		}
		public event System.EventHandler LevelOnOff;
		protected virtual void OnLevelOnOff() {
			System.EventArgs e = new System.EventArgs();
			if (LevelOnOff != null) LevelOnOff(this, e);
		}
		protected bool _softKnee;

		public bool SoftKnee { get {return _softKnee; } set { CheckSet(value); } }
		
		/// <summary>
		/// KneeChanged is raised only for user toggles that actually change the computed curve.
		/// </summary>
		private void softknee_CheckedChanged(object sender, EventArgs e) {
			if (CheckSet((sender as CheckBox).Checked)) OnKneeChanged();
		}
	
		Graphing.DataPoint[] _dspPoints;
		Graphing.DataPoint[] _breakPoints;
		/// <summary>
		/// Toggles the editor. With no window, one is created, placed below the button, wired and
		/// shown. A minimized window is restored. A normal window gets the current curve and is
		/// closed, which lets cgraph1_Closed clear the field. A maximized window is left as is.
		/// </summary>
		private void Graph_Click(object sender, EventArgs e) {
			if(cgraph1==null)
			{
				cgraph1 = new HiResolutionCurveEditorForm();
				cgraph1.Text = "Compression Curve - " + ownername;
				Point myLoc = Graph.PointToScreen(new Point(2, 2));
				// PointToScreen at (2,2) minus 2 gives the button's screen origin; adding its
				// height puts the window just under the button.
				cgraph1.Location = new Point(myLoc.X - 2, myLoc.Y - 2 + Graph.Height);
				cgraph1.HiResolutionCurveEditor.MaxGain = maxgain;
				cgraph1.HiResolutionCurveEditor.CurveChanged += new EventHandler(this.HiResolutionCurveEditor_CurveChanged);
				cgraph1.Closed += new EventHandler(cgraph1_Closed);
				cgraph1.Show();
					
			}else	if(cgraph1.WindowState == FormWindowState.Minimized)
			{
				cgraph1.WindowState = FormWindowState.Normal;
				cgraph1.Show();
			}else if(cgraph1.WindowState == FormWindowState.Normal)
			{
				cgraph1.HiResolutionCurveEditor.SetCurvesWithPoints(_breakPoints, _dspPoints);
				cgraph1.Close();
			}
			OnGraphClicked();
			if(cgraph1 != null)
				cgraph1.HiResolutionCurveEditor.SetCurvesWithPoints(_breakPoints, _dspPoints);
		}
		private void HiResolutionCurveEditor_CurveChanged(object sender, EventArgs e) {
			// Feeds editor edits back through CheckSet. This pushes the recomputed curve back to
			// the editor and raises CurveChanged if the dense points differ.
			CheckSet(cgraph1.HiResolutionCurveEditor.BreakPoints);
		}
		private void mySpinText1_ValueChanged(object sender, EventArgs e) {
			// The time constant caps decay. For example, with the time constant at 10 and decay at
			// 50, decay's maximum becomes 10 and its value is lowered to 10.
			mySpinText3.SetMax = mySpinText1.CurrentValue;
			if(mySpinText3.CurrentValue > mySpinText1.CurrentValue)mySpinText3.CurrentValue = mySpinText1.CurrentValue; 
			OnTCChanged();			
		}

		private void mySpinText2_ValueChanged(object sender, EventArgs e) {
			OnHoldChanged();
		}

		private void mySpinText3_ValueChanged(object sender, EventArgs e) {
			OnDecayChanged();
		}

		private void newknob1_ValueChanged(object sender, EventArgs e) {
			OnGainChanged();
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e) {
			OnLevelOnOff();
		}

		private void cgraph1_Closed(object sender, EventArgs e) {
			cgraph1 = null;
		}
		/// <summary>
		/// These setters assign directly, without recomputing the curve, raising events or updating
		/// _breakPointsF.
		/// </summary>
		public Graphing.DataPoint[] DataPoints {
			get { return _dspPoints; }
			set { _dspPoints = value; }
		}		
		public Graphing.DataPoint[] BreakPoints {
			get { return _breakPoints; }
			set { _breakPoints = value; }
		}
		public void CloseGraph() {
			if(cgraph1!=null)
				cgraph1.Close();
		}
		/// <summary>
		/// The setter replaces the reference without wiring the CurveChanged or Closed handlers
		/// that Graph_Click adds.
		/// </summary>
		public HiResolutionCurveEditorForm HiResolutionCurveForm{
			get { return cgraph1; }
			set { cgraph1 = value; }
		}
	}
}
