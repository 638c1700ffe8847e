/*
 * Hosts two vertical level sliders for input and output, each set to -80 to 24, along with an
 * enable switch and an icon, and exposes them through plain properties plus one event per change.
 * Each child handler calls an On method, which raises the matching public event with empty
 * EventArgs, so listeners read Input, Output, the resolutions or Enable back from the properties.
 * The constructor also hooks up an editor window that is opened from a hidden text box, and loads
 * the icon from an embedded resource.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using Analog;
using Analog.Data;

using System.IO;
namespace WeldeLin
{
	/// <summary>
	/// Summary description for MidnightModeControl.
	/// </summary>
	public class MidnightModeControl : System.Windows.Forms.UserControl, Analog.Data.IUIControl
	{
		public MySliderSimple mySliderSimple1;
		public MySliderSimple mySliderSimple2;
		private Switch switch1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		//Create events


		public double Input
		{get{return mySliderSimple1.Value;}
			set{mySliderSimple1.Value = value;}
		}
		/// <summary>
		/// Passes straight through to the input slider; a change made in that slider itself is
		/// reported through InputResolutionChanged.
		/// </summary>
		public int InputResolution
		{get{return mySliderSimple1.Resolution;}
			set{mySliderSimple1.Resolution = value;}
		}
		/// <summary>
		/// Reads and writes the output slider directly, so nothing is stored in this control.
		/// </summary>
		public double Output
		{
			get{return mySliderSimple2.Value;}
			set{mySliderSimple2.Value = value;}
		}
		public int OutputResolution
		{
			get{return mySliderSimple2.Resolution;}
			set{mySliderSimple2.Resolution = value;}
		}
		/// <summary>
		/// Maps to the switch state; toggles of the switch are reported through EnableOrDisable.
		/// </summary>
		public bool Enable
		{
			get{return switch1.On;}
			set{switch1.On = value;}
		}

		/// <summary>
		/// The editor is created with the control and shown from the hidden text box; it is never
		/// disposed here: the user closing it only hides it, so it can be shown again.
		/// </summary>
		public MidnightModeEditor MME = new MidnightModeEditor();
		public bool EditMode;


		public MidnightModeControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Attached once, in the constructor, so that every later MME.Show call finds the
			// handler already in place.
			MME.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MME_FormClosing);
			Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			// The name must match the embedded resource's full name, built from the default
			// namespace, the folder and the file; otherwise the stream is null and the picture box
			// stays empty.
			System.IO.Stream file = thisExe.GetManifestResourceStream("WeldeLin.bitmaps.MMbigicon.bmp");
			if(file != null) //file will be null if the bitmap associated with the class is not found.
			{
				pictureBox1.Image = new Bitmap(file);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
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
			this.mySliderSimple2 = new MySliderSimple();
			this.switch1 = new Switch();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// mySliderSimple1
			// 
			this.mySliderSimple1.All = null;
			this.mySliderSimple1.CanEdit = true;
			this.mySliderSimple1.CanEditMax = false;
			this.mySliderSimple1.CanEditMin = false;
			this.mySliderSimple1.CanEditRes = true;
			this.mySliderSimple1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderSimple1.FreqLock = false;
			this.mySliderSimple1.HorizontalIncrement = 1;
			this.mySliderSimple1.InitialXValue = 1000;
			this.mySliderSimple1.Location = new System.Drawing.Point(0, 0);
			this.mySliderSimple1.MajorTickFrequency = 10;
			this.mySliderSimple1.MajorTickPositions = null;
			this.mySliderSimple1.MajorTicks = true;
			this.mySliderSimple1.MajorTickValues = null;
			this.mySliderSimple1.MaximumX = 20000;
			this.mySliderSimple1.MaximumY = 24;
			this.mySliderSimple1.MinimumX = 20;
			this.mySliderSimple1.MinimumY = -80;
			this.mySliderSimple1.MinorTickDivisions = 4;
			this.mySliderSimple1.MinorTickPositions = null;
			this.mySliderSimple1.MinorTicks = true;
			this.mySliderSimple1.Name = "mySliderSimple1";
			this.mySliderSimple1.Resolution = 104;
			this.mySliderSimple1.ShowLabels = true;
			this.mySliderSimple1.Size = new System.Drawing.Size(40, 150);
			this.mySliderSimple1.TabIndex = 0;
			this.mySliderSimple1.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderSimple1.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderSimple1.Value = 0;
			this.mySliderSimple1.XPosition = 1000;
			this.mySliderSimple1.YPosition = 80;
			this.mySliderSimple1.YValueChanged += new System.EventHandler(this.mySliderSimple1_YValueChanged);
			this.mySliderSimple1.ResolutionChanged += new System.EventHandler(this.mySliderSimple1_ResolutionChanged);
			// 
			// mySliderSimple2
			// 
			this.mySliderSimple2.All = null;
			this.mySliderSimple2.CanEdit = true;
			this.mySliderSimple2.CanEditMax = false;
			this.mySliderSimple2.CanEditMin = false;
			this.mySliderSimple2.CanEditRes = true;
			this.mySliderSimple2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mySliderSimple2.FreqLock = false;
			this.mySliderSimple2.HorizontalIncrement = 1;
			this.mySliderSimple2.InitialXValue = 1000;
			this.mySliderSimple2.Location = new System.Drawing.Point(40, 0);
			this.mySliderSimple2.MajorTickFrequency = 10;
			this.mySliderSimple2.MajorTickPositions = null;
			this.mySliderSimple2.MajorTicks = true;
			this.mySliderSimple2.MajorTickValues = null;
			this.mySliderSimple2.MaximumX = 20000;
			this.mySliderSimple2.MaximumY = 24;
			this.mySliderSimple2.MinimumX = 20;
			this.mySliderSimple2.MinimumY = -80;
			this.mySliderSimple2.MinorTickDivisions = 4;
			this.mySliderSimple2.MinorTickPositions = null;
			this.mySliderSimple2.MinorTicks = true;
			this.mySliderSimple2.Name = "mySliderSimple2";
			this.mySliderSimple2.Resolution = 104;
			this.mySliderSimple2.ShowLabels = true;
			this.mySliderSimple2.Size = new System.Drawing.Size(40, 150);
			this.mySliderSimple2.TabIndex = 1;
			this.mySliderSimple2.TickStyle1 = WeldeLin.ticks.linear;
			this.mySliderSimple2.TickStyle2 = WeldeLin.ticks2.left;
			this.mySliderSimple2.Value = 14;
			this.mySliderSimple2.XPosition = 1000;
			this.mySliderSimple2.YPosition = 94;
			this.mySliderSimple2.YValueChanged += new System.EventHandler(this.mySliderSimple2_YValueChanged);
			this.mySliderSimple2.ResolutionChanged += new System.EventHandler(this.mySliderSimple2_ResolutionChanged);
			// 
			// switch1
			// 
			this.switch1.Location = new System.Drawing.Point(88, 16);
			this.switch1.Name = "switch1";
			this.switch1.OffColor = System.Drawing.Color.Firebrick;
			this.switch1.On = false;
			this.switch1.OnColor = System.Drawing.Color.OrangeRed;
			this.switch1.Size = new System.Drawing.Size(17, 33);
			this.switch1.TabIndex = 2;
			this.switch1.OnOffChanged += new System.EventHandler(this.switch1_OnOffChanged);
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(83, 102);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(30, 18);
			this.textBox1.TabIndex = 3;
			this.textBox1.Text = "";
			this.textBox1.Visible = false;
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label1.Location = new System.Drawing.Point(78, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 15);
			this.label1.TabIndex = 4;
			this.label1.Text = "Enable";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label2.Location = new System.Drawing.Point(78, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 15);
			this.label2.TabIndex = 5;
			this.label2.Text = "Bypass";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label3.Location = new System.Drawing.Point(8, 146);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 15);
			this.label3.TabIndex = 6;
			this.label3.Text = "Input";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label4.Location = new System.Drawing.Point(45, 146);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(39, 14);
			this.label4.TabIndex = 7;
			this.label4.Text = "Output";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(83, 122);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 37);
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// MidnightModeControl
			// 
			this.Controls.Add(this.label4);
			this.Controls.Add(this.switch1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.mySliderSimple2);
			this.Controls.Add(this.mySliderSimple1);
			this.Controls.Add(this.pictureBox1);
			this.Name = "MidnightModeControl";
			this.Size = new System.Drawing.Size(115, 160);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MidnightModeControl_KeyDown);
			this.DoubleClick += new System.EventHandler(this.MidnightModeControl_DoubleClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MidnightModeControl_MouseDown);
			this.ResumeLayout(false);

		}
		#endregion

		private void mySliderSimple1_YValueChanged(object sender, System.EventArgs e)
		{
			OnInputChange();
		}

		private void mySliderSimple1_ResolutionChanged(object sender, System.EventArgs e)
		{
			OnInputResolutionChanged();
		}

		private void mySliderSimple2_YValueChanged(object sender, System.EventArgs e)
		{
			OnOutputChange();
		}

		private void mySliderSimple2_ResolutionChanged(object sender, System.EventArgs e)
		{
			OnOutputResolutionChanged();
		}


		private void switch1_OnOffChanged(object sender, System.EventArgs e)
		{
			OnEnableOrDisable();
		}


		//Create Input volume change event function

		
		public event System.EventHandler InputChange;

		/// <summary>
		/// Raised when the input slider's Y value changes; with no subscriber attached, the call
		/// does nothing.
		/// </summary>
		protected virtual void OnInputChange()
		{
			System.EventArgs e = new System.EventArgs();

			if (InputChange != null)
			{
				InputChange(this, e);
			}
		}

		public event System.EventHandler OutputChange;

		protected virtual void OnOutputChange()
		{
			System.EventArgs e = new System.EventArgs();

			if (OutputChange != null)
			{
				OutputChange(this, e);
			}
		}
		public event System.EventHandler EnableOrDisable;

		protected virtual void OnEnableOrDisable()
		{
			System.EventArgs e = new System.EventArgs();

			if (EnableOrDisable != null)
			{
				EnableOrDisable(this, e);
			}
		}
		public event System.EventHandler InputResolutionChanged;

		protected virtual void OnInputResolutionChanged()
		{
			System.EventArgs e = new System.EventArgs();

			if (InputResolutionChanged != null)
			{
				InputResolutionChanged(this, e);
			}
		}

		public event System.EventHandler OutputResolutionChanged;

		protected virtual void OnOutputResolutionChanged()
		{
			System.EventArgs e = new System.EventArgs();

			if (OutputResolutionChanged != null)
			{
				OutputResolutionChanged(this, e);
			}
		}

		private void MidnightModeControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void MidnightModeControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void MidnightModeControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
		}

		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyDown fires before the pressed key's character reaches Text, so the editor opens
			// only when the box already reads exactly "edit" in lower case and another key is then
			// pressed.
			if(textBox1.Text == "edit")
			{
				MME.Show();
				
			}
		}

		private void MidnightModeControl_DoubleClick(object sender, System.EventArgs e)
		{
			
		}

		private void MME_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Only a close made by the user is turned into a hide; closes for other reasons, such
			// as the application exiting, go ahead.
			if(e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; ((Form)sender).Hide(); }
		}


		/// <summary>
		/// Passes the flag to the input slider first and then to the output slider, so both sliders
		/// are always switched together.
		/// </summary>
		public virtual void SuspendUpdate(bool bSuspend){
			mySliderSimple1.SuspendUpdate(bSuspend);
			mySliderSimple2.SuspendUpdate(bSuspend);
		}

	}
}
