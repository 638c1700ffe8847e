/*
 * A small user control that shows an embedded low-pass bitmap and keeps a hidden combo box with
 * three sample-rate entries, whose selected index is exposed as DeEmphasisMode. Changes to that
 * index, whether from the property setter or from the list, are forwarded as the
 * DeEmphasisModeChanged event once construction has finished.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace WeldeLin
{
	public class DeEmphasis : System.Windows.Forms.UserControl
	{
		private AlphaPictureBox alphaPictureBox1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Index 0, 1 or 2 maps to the 32, 44.1 and 48 kHz entries. The ComboBox rejects an index
		/// outside that range, and -1 clears the selection.
		/// </summary>
		public int DeEmphasisMode
		{
			get
			{
				return comboBox1.SelectedIndex ;
			}
			set
			{
				comboBox1.SelectedIndex = value ;
			}
		}


		public DeEmphasis()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The bitmap must be embedded under exactly this manifest resource name for the
			// picture to load.
			System.IO.Stream s = assembly.GetManifestResourceStream("WeldeLin.bitmaps.lopass.bmp");
			alphaPictureBox1.Image = new Bitmap(s) ;
			// The default is index 1 (44.1 kHz). The handler is attached only after this line, so
			// setting the default raises no DeEmphasisModeChanged.
			comboBox1.SelectedIndex = 1 ;
			comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.alphaPictureBox1 = new AlphaPictureBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// alphaPictureBox1
			// 
			this.alphaPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.alphaPictureBox1.Location = new System.Drawing.Point(2, 2);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(20, 20);
			this.alphaPictureBox1.TabIndex = 12;
			this.alphaPictureBox1.TabStop = false;
			this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;
			// 
			// comboBox1
			// 
			this.comboBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBox1.Items.AddRange(new object[] {
														   "32 kHz",
														   "44.1 kHz",
														   "48 kHz"});
			this.comboBox1.Location = new System.Drawing.Point(1, 43);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(54, 20);
			this.comboBox1.TabIndex = 13;
			this.comboBox1.Visible = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(-1, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 12);
			this.label1.TabIndex = 14;
			this.label1.Text = "Curve Select";
			this.label1.Visible = false;
			// 
			// DeEmphasis
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.alphaPictureBox1);
			this.Name = "DeEmphasis";
			this.Size = new System.Drawing.Size(24, 24);
			this.ResumeLayout(false);

		}
		#endregion

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnDeEmphasisModeChanged() ;
		}

		#region  events 
		public event EventHandler DeEmphasisModeChanged;

		protected void OnDeEmphasisModeChanged()
		{
			EventArgs e = new EventArgs();

			if (DeEmphasisModeChanged != null)
				DeEmphasisModeChanged(this, e);
		}
		#endregion
	}
}
