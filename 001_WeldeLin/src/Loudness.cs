/*
 * A composite panel that groups a slider, a knob, a spin box and two labels, and republishes the
 * children's changes as its own events. Each child's change handler calls one matching OnXChanged
 * method: the knob raises LevelChanged, the slider's Y value raises VolChanged, the slider's
 * resolution raises ResolutionChanged, and the spin box raises FrequencyChanged. The public
 * properties read and write the child controls directly and keep no copy of their own, so the
 * children stay the only store of these values.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace WeldeLin
{
	public class Loudness : System.Windows.Forms.UserControl
	{
		public WeldeLin.MySliderSimple mySliderSimple1;
		public WeldeLin.newknob newknob1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public WeldeLin.MySpinText mySpinText1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Loudness()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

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
			System.Drawing.Region region1 = new System.Drawing.Region();
			System.Drawing.Region region2 = new System.Drawing.Region();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Loudness));
			this.mySliderSimple1 = new WeldeLin.MySliderSimple();
			this.newknob1 = new WeldeLin.newknob();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.mySpinText1 = new WeldeLin.MySpinText();
			this.SuspendLayout();
			// 
			// mySliderSimple1
			// 
			this.mySliderSimple1.All = null;
			this.mySliderSimple1.CanEdit = true;
			this.mySliderSimple1.CanEditMax = false;
			this.mySliderSimple1.CanEditMin = false;
			this.mySliderSimple1.CanEditRes = true;
			this.mySliderSimple1.CenterRegion = region1;
			this.mySliderSimple1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderSimple1.FreqLock = false;
			this.mySliderSimple1.HorizontalIncrement = 1;
			this.mySliderSimple1.InitialXValue = 1000;
			this.mySliderSimple1.Location = new System.Drawing.Point(0, 0);
			this.mySliderSimple1.MajorTickFrequency = 5D;
			this.mySliderSimple1.MajorTickPositions = null;
			this.mySliderSimple1.MajorTicks = true;
			this.mySliderSimple1.MajorTickValues = null;
			this.mySliderSimple1.MaximumX = 20000D;
			this.mySliderSimple1.MaximumY = 0D;
			this.mySliderSimple1.MaxMax = 100D;
			this.mySliderSimple1.MinimumX = 20D;
			this.mySliderSimple1.MinimumY = -50D;
			this.mySliderSimple1.MinMin = -100D;
			this.mySliderSimple1.MinorTickDivisions = 4;
			this.mySliderSimple1.MinorTickPositions = null;
			this.mySliderSimple1.MinorTicks = true;
			this.mySliderSimple1.Name = "mySliderSimple1";
			this.mySliderSimple1.Resolution = 100;
			this.mySliderSimple1.ShowLabels = true;
			this.mySliderSimple1.SideRegion = region2;
			this.mySliderSimple1.Size = new System.Drawing.Size(40, 144);
			this.mySliderSimple1.TabIndex = 0;
			this.mySliderSimple1.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderSimple1.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderSimple1.Value = 0;
			this.mySliderSimple1.XPosition = 1000D;
			this.mySliderSimple1.YPosition = 100;
			this.mySliderSimple1.ResolutionChanged += new System.EventHandler(this.mySliderSimple1_ResolutionChanged);
			this.mySliderSimple1.YValueChanged += new System.EventHandler(this.mySliderSimple1_YValueChanged);
			// 
			// newknob1
			// 
			this.newknob1.ActiveColor = System.Drawing.Color.LightBlue;
			this.newknob1.CanEdit = false;
			this.newknob1.CanEditMax = true;
			this.newknob1.CanEditMin = true;
			this.newknob1.CanEditRes = true;
			this.newknob1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.newknob1.ForeColor = System.Drawing.Color.Gray;
			this.newknob1.InactiveColor = System.Drawing.Color.CornflowerBlue;
			this.newknob1.Location = new System.Drawing.Point(40, 18);
			this.newknob1.MajorTickFrequency = 20D;
			this.newknob1.MajorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("newknob1.MajorTickPositions")));
			this.newknob1.MajorTicks = true;
			this.newknob1.MajorTickValues = ((System.Collections.ArrayList)(resources.GetObject("newknob1.MajorTickValues")));
			this.newknob1.Maximum = 100D;
			this.newknob1.Minimum = 0D;
			this.newknob1.MinorTickDivisions = 5;
			this.newknob1.MinorTickPositions = ((System.Collections.ArrayList)(resources.GetObject("newknob1.MinorTickPositions")));
			this.newknob1.MinorTicks = true;
			this.newknob1.Name = "newknob1";
			this.newknob1.Position = 18;
			this.newknob1.Resolution = 50;
			this.newknob1.ShowLabels = true;
			this.newknob1.Size = new System.Drawing.Size(56, 56);
			this.newknob1.TabIndex = 1;
			this.newknob1.ThumbRadiusFactor = 0.285D;
			this.newknob1.ThumbWidthFactor = 0.15D;
			this.newknob1.TickLengthRatio = 10;
			this.newknob1.TickStyle = WeldeLin.newknob.ticks.linear;
			this.newknob1.Value = 36D;
			this.newknob1.ValueChanged += new System.EventHandler(this.newknob1_ValueChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Gray;
			this.label2.Location = new System.Drawing.Point(48, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 26);
			this.label2.TabIndex = 3;
			this.label2.Text = "LP Freq (Hz)";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Gray;
			this.label3.Location = new System.Drawing.Point(46, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Level";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// mySpinText1
			// 
			this.mySpinText1.ButtonPosition = WeldeLin.MySpinText.ButtonPos.left;
			this.mySpinText1.CurrentValue = 10;
			this.mySpinText1.Decimals = 0;
			this.mySpinText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySpinText1.ForeColor = System.Drawing.Color.Gray;
			this.mySpinText1.Increment = 0.05;
			this.mySpinText1.Location = new System.Drawing.Point(38, 98);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.SetArrowDirection = WeldeLin.MySpinText.Directions.leftright;
			this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
			this.mySpinText1.SetInitialValue = 10;
			this.mySpinText1.SetMax = 60;
			this.mySpinText1.SetMin = 10;
			this.mySpinText1.SetSelectColor = System.Drawing.Color.Yellow;
			this.mySpinText1.SetSpeed = 1;
			this.mySpinText1.Size = new System.Drawing.Size(60, 20);
			this.mySpinText1.TabIndex = 6;
			this.mySpinText1.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			// 
			// Loudness
			// 
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.newknob1);
			this.Controls.Add(this.mySliderSimple1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Gray;
			this.Name = "Loudness";
			this.Size = new System.Drawing.Size(98, 142);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Forwarding runs only through the handlers wired in InitializeComponent, so a child event
		/// that is not wired there never reaches listeners of this control.
		/// </summary>
		private void newknob1_ValueChanged(object sender, System.EventArgs e)
		{
			OnLevelChanged();
		}

		private void mySliderSimple1_YValueChanged(object sender, System.EventArgs e)
		{
			OnVolChanged();
		}
		
		private void mySliderSimple1_ResolutionChanged(object sender, System.EventArgs e)
		{
			OnResolutionChanged();		
		}

	
		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnFrequencyChanged();
		}
		
		public event EventHandler VolChanged;
		/// <summary>
		/// Sends an empty EventArgs with this control as the sender, and does nothing when no
		/// handler is attached. The other three On methods follow the same pattern.
		/// </summary>
		protected virtual void OnVolChanged()
		{
			EventArgs e = new EventArgs();
			
			if(VolChanged != null) VolChanged(this,e);
		}
		

		/// <summary>
		/// Volume is the slider's Value rather than its X or Y position.
		/// </summary>
		public double Volume
		{
			get{return mySliderSimple1.Value;}
			set{mySliderSimple1.Value = value;
			}
		}

		public event EventHandler ResolutionChanged;
		protected virtual void OnResolutionChanged()
		{
			EventArgs e = new EventArgs();
			
			if(ResolutionChanged != null) ResolutionChanged(this,e);
		}

		public int VolumeResolution
		{
			get{return mySliderSimple1.Resolution;}
			set{ mySliderSimple1.Resolution = value;}
		}

		public event EventHandler FrequencyChanged;
		protected virtual void OnFrequencyChanged()
		{
			EventArgs e = new EventArgs();
			
			if(FrequencyChanged != null) FrequencyChanged(this,e);
		}


		/// <summary>
		/// FrequencyL maps to the spin box and LevelL maps to the knob, which matches the wiring to
		/// FrequencyChanged and LevelChanged.
		/// </summary>
		public double FrequencyL
		{
			get{return mySpinText1.CurrentValue;}
			set{mySpinText1.CurrentValue = value;}
		}

		public event EventHandler LevelChanged;
		protected virtual void OnLevelChanged()
		{
			EventArgs e = new EventArgs();
			
			if(LevelChanged != null) LevelChanged(this,e);
		}

		public double LevelL
		{
			get{return newknob1.Value;}
			set{newknob1.Value = value;}
		}
	
	}
}
