/*
 * Provides a panel of audio settings: a cutoff frequency list, a listen mode list and two knobs,
 * each of which raises ValuesChanged when it changes so a host can read the new values.
 * CutoffFreq, ListenMode, TrubassAmt and ElevationAmt read the current selection or knob position
 * on each get and move the matching control on each set. The constructor fills the lists and picks
 * defaults before it attaches the list handlers, then styles the knob text boxes and loads an
 * embedded logo and background. SuspendUpdate, the IUIControl member, forwards to both knobs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Analog.Data;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for TSXTCtrl.
	/// </summary>
	public class TSXTCtrl : System.Windows.Forms.UserControl, IUIControl
	{

		public System.Windows.Forms.ComboBox cutoffChoice;
		public System.Windows.Forms.ComboBox modeChoice;
		private WeldeLin.AlphaLabel alphaLabel1;
		private WeldeLin.AlphaLabel alphaLabel2;
		private WeldeLin.AlphaLabel alphaLabel3;
		private WeldeLin.AlphaLabel alphaLabel4;		
		private AlphaPictureBox alphaPictureBox1;
		private KnobPlusText knobPlusText1;
		private KnobPlusText knobPlusText2;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public TSXTCtrl()
		{
			
			//
			// Required for Windows Form Designer support
			// 
			InitializeComponent();
			
			// The items are boxed ints, which the CutoffFreq getter relies on when it casts
			// SelectedItem back to int.
			cutoffChoice.Items.Add(40);
			cutoffChoice.Items.Add(60);
			cutoffChoice.Items.Add(100);
			cutoffChoice.Items.Add(150);
			cutoffChoice.Items.Add(200);
			cutoffChoice.Items.Add(250);
			cutoffChoice.Items.Add(300);
			cutoffChoice.Items.Add(400);
			// Index 2 selects 100 as the default cutoff.
			cutoffChoice.SelectedIndex = 2;
			
			modeChoice.Items.Add("normal");
			modeChoice.Items.Add("headphone");
			modeChoice.SelectedItem = modeChoice.Items[0];
			
			// Attached after the default selections, so filling the lists does not raise
			// ValuesChanged during construction.
			cutoffChoice.SelectedIndexChanged += new EventHandler(this.cutoffChoice_SelectedIndexChanged);
			modeChoice.SelectedIndexChanged += new EventHandler(this.modeChoice_SelectedIndexChanged);
			
			knobPlusText1.numericTextBox1.BorderStyle = BorderStyle.Fixed3D;
			knobPlusText1.numericTextBox1.BackColor = Color.Black;
			knobPlusText1.numericTextBox1.ForeColor = Color.Lime;
			knobPlusText2.numericTextBox1.BorderStyle = BorderStyle.Fixed3D;
			knobPlusText2.numericTextBox1.BackColor = Color.Black;
			knobPlusText2.numericTextBox1.ForeColor = Color.Lime;
			
			
			// Both images share one try block, so a missing logo resource also skips the
			// background. The empty catch leaves the control without them instead of failing.
			try
			{
				System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				System.IO.Stream myStream= myAssembly.GetManifestResourceStream("WeldeLin.bitmaps.srs.png");
				alphaPictureBox1.Image = new Bitmap(myStream);
				alphaPictureBox1.TransparentColor = Color.White;
				myStream= myAssembly.GetManifestResourceStream("WeldeLin.bitmaps.trsxtback.bmp");
				BackgroundImage = new Bitmap(myStream);
			}
			catch
			{}
		}
		public void trubassSlide_Scroll(object sender, EventArgs args) 
		{
			OnValuesChanged(); 
		}
		public void elevationSlide_Scroll(object sender, EventArgs args) 
		{
			OnValuesChanged(); 
		}
		private void cutoffChoice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnValuesChanged();
		}
		private void modeChoice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnValuesChanged();
		}
		private EventHandler bc;

		public event EventHandler ValuesChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				bc += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				bc -= value;
			}
		}
		
		protected virtual void OnValuesChanged()
		{
			EventArgs b = new EventArgs();
			// With no subscribers, bc is null and nothing is raised.
			if (bc != null) bc(this,b);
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
			this.cutoffChoice = new System.Windows.Forms.ComboBox();
			this.modeChoice = new System.Windows.Forms.ComboBox();
			this.alphaLabel1 = new WeldeLin.AlphaLabel();
			this.alphaLabel2 = new WeldeLin.AlphaLabel();
			this.alphaLabel3 = new WeldeLin.AlphaLabel();
			this.alphaLabel4 = new WeldeLin.AlphaLabel();
			this.alphaPictureBox1 = new WeldeLin.AlphaPictureBox();
			this.knobPlusText1 = new KnobPlusText();
			this.knobPlusText2= new KnobPlusText();
			((System.ComponentModel.ISupportInitialize)(this.alphaPictureBox1)).BeginInit();
			this.SuspendLayout();

			// 
			// cutoffChoice
			// 
			this.cutoffChoice.BackColor = System.Drawing.SystemColors.Info;
			this.cutoffChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cutoffChoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cutoffChoice.ForeColor = System.Drawing.Color.Lime;
			this.cutoffChoice.Location = new System.Drawing.Point(54, 4);
			this.cutoffChoice.Name = "cutoffChoice";
			this.cutoffChoice.Size = new System.Drawing.Size(62, 20);
			this.cutoffChoice.TabIndex = 9;
			// 
			// modeChoice
			// 
			this.modeChoice.BackColor = System.Drawing.SystemColors.Info;
			this.modeChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.modeChoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.modeChoice.ForeColor = System.Drawing.Color.Lime;
			this.modeChoice.Location = new System.Drawing.Point(54, 27);
			this.modeChoice.MaxDropDownItems = 2;
			this.modeChoice.Name = "modeChoice";
			this.modeChoice.Size = new System.Drawing.Size(62, 20);
			this.modeChoice.TabIndex = 10;

			// 
			// alphaLabel1
			// 
			this.alphaLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.alphaLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel1.Location = new System.Drawing.Point(0, 2);
			this.alphaLabel1.Name = "alphaLabel1";
			this.alphaLabel1.Size = new System.Drawing.Size(62, 25);
			this.alphaLabel1.TabIndex = 11;
			this.alphaLabel1.Text = "TruBass Cutoff (Hz)";
			// 
			// alphaLabel2
			// 
			this.alphaLabel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.alphaLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel2.Location = new System.Drawing.Point(-1, 31);
			this.alphaLabel2.Name = "alphaLabel2";
			this.alphaLabel2.Size = new System.Drawing.Size(56, 16);
			this.alphaLabel2.TabIndex = 12;
			this.alphaLabel2.Text = "Listen Mode";
			// 
			// alphaLabel3
			// 
			this.alphaLabel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.alphaLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel3.Location = new System.Drawing.Point(11, 109);
			this.alphaLabel3.Name = "alphaLabel3";
			this.alphaLabel3.Size = new System.Drawing.Size(39, 12);
			this.alphaLabel3.TabIndex = 15;
			this.alphaLabel3.Text = "TruBass";
			// 
			// alphaLabel4
			// 
			this.alphaLabel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.alphaLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.alphaLabel4.Location = new System.Drawing.Point(63, 109);
			this.alphaLabel4.Name = "alphaLabel4";
			this.alphaLabel4.Size = new System.Drawing.Size(45, 19);
			this.alphaLabel4.TabIndex = 16;
			this.alphaLabel4.Text = "Elevation";
			// 
			// alphaPictureBox1
			// 
			this.alphaPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.alphaPictureBox1.Location = new System.Drawing.Point(18, 124);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(80, 32);
			this.alphaPictureBox1.TabIndex = 17;
			this.alphaPictureBox1.TabStop = false;
			this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;
			// 
			// knobPlusText1
			// 
			this.knobPlusText1.BackColor = System.Drawing.Color.Transparent;
			this.knobPlusText1.Location = new System.Drawing.Point(7, 48);
			this.knobPlusText1.Maximum = 10;
			this.knobPlusText1.Minimum = 0;
			this.knobPlusText1.Name = "knobPlusText1";
			this.knobPlusText1.Resolution = 100;
			this.knobPlusText1.ShowAsRatio = false;
			this.knobPlusText1.Size = new System.Drawing.Size(49, 62);
			this.knobPlusText1.Suffix = null;
			this.knobPlusText1.TabIndex = 18;
			this.knobPlusText1.TColorA = System.Drawing.Color.LightBlue;
			this.knobPlusText1.TColorI = System.Drawing.Color.CornflowerBlue;
			this.knobPlusText1.Value = 0;
			this.knobPlusText1.ValueChanged+=new EventHandler(this.trubassSlide_Scroll);
			
			this.knobPlusText2.BackColor = System.Drawing.Color.Transparent;
			this.knobPlusText2.Location = new System.Drawing.Point(61, 48);
			this.knobPlusText2.Maximum = 10;
			this.knobPlusText2.Minimum = 0;
			this.knobPlusText2.Name = "knobPlusText2";
			this.knobPlusText2.Resolution = 100;
			this.knobPlusText2.ShowAsRatio = false;
			this.knobPlusText2.Size = new System.Drawing.Size(48, 62);
			this.knobPlusText2.Suffix = null;
			this.knobPlusText2.TabIndex = 19;
			this.knobPlusText2.TColorA = System.Drawing.Color.LightBlue;
			this.knobPlusText2.TColorI = System.Drawing.Color.CornflowerBlue;
			this.knobPlusText2.Value = 0;
			this.knobPlusText2.ValueChanged+=new EventHandler(this.elevationSlide_Scroll);
			
			this.Controls.Add(this.knobPlusText2);
			this.Controls.Add(this.knobPlusText1);
			this.Controls.Add(this.alphaPictureBox1);
			this.Controls.Add(this.alphaLabel4);
			this.Controls.Add(this.alphaLabel3);
			this.Controls.Add(this.modeChoice);
			this.Controls.Add(this.cutoffChoice);
			this.Controls.Add(this.alphaLabel2);
			this.Controls.Add(this.alphaLabel1);
			this.Name = "TSXTCtrl";
			this.Size = new System.Drawing.Size(117, 158);
			((System.ComponentModel.ISupportInitialize)(this.alphaPictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Domain specific implementation	
		// The following sets up the properties available through the property panel	

		public int CutoffFreq
		{
			
			get
			{
				cutofffreq = (int)cutoffChoice.SelectedItem;
				return cutofffreq;
			}
			set
			{
				cutofffreq = value;
				// A value not in the list makes IndexOf return -1, which clears the selection. A
				// listed int selects its entry and, if the index changes, raises
				// SelectedIndexChanged and so ValuesChanged.
				cutoffChoice.SelectedIndex = cutoffChoice.Items.IndexOf(cutofffreq);
			}
		}
		public string ListenMode
		{
			get
			{
				listenmode = modeChoice.SelectedItem.ToString();
				return listenmode;
			}
			set
			{
				listenmode = value;
				// Matching is by string equality against "normal" and "headphone"; any other
				// string clears the selection.
				modeChoice.SelectedIndex = modeChoice.Items.IndexOf(listenmode);
			}
		}
		
		public double TrubassAmt
		{
			get
			{
				// The knob runs from 0 to 10, so the amount is scaled to the range 0 to 1. A knob
				// value of 7 reads as 0.7, and setting 0.25 moves the knob to 2.5. The cached
				// field is overwritten on every get.
				trubassvalue = knobPlusText1.Value*0.1;
				return trubassvalue;
			}
			set
			{
				trubassvalue = value;
				knobPlusText1.Value = trubassvalue*10;
			}
		}
		public double ElevationAmt
		{
			get
			{
				// Uses the same tenth scaling as TrubassAmt, applied to the second knob.
				elevationvalue = knobPlusText2.Value*0.1;
				return elevationvalue;
			}
			set
			{
				elevationvalue= value;
				knobPlusText2.Value = elevationvalue*10;
			}
		}
		private int cutofffreq;
		private string listenmode;
		private double trubassvalue;
		private double elevationvalue;

		#endregion

		#region IUIControl Members
		public virtual void SuspendUpdate(bool bSuspend) 
		{
			knobPlusText1.SuspendUpdate(bSuspend);
			knobPlusText2.SuspendUpdate(bSuspend);
		}

		#endregion
	}
}
