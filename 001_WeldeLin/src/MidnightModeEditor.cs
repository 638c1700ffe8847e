/*
 * Builds a fixed dialog with two GeneralCompressor panels, labelled low and high frequency. It
 * also holds two filter boxes, each pairing a frequency spinner (20 to 20000 Hz, whole steps) with
 * a gain spinner (-15 to 15 dB in 0.01 steps).
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Analog.Data;


namespace WeldeLin
{
    /// <summary>
    /// Summary description for MidnightModeEditor.
    /// </summary>
    public class MidnightModeEditor : System.Windows.Forms.Form
    {
        /// <summary>
        /// The controls are public and no events are wired here, so the owner sets and reads
        /// compressor and spinner values directly through these fields.
        /// </summary>
        public WeldeLin.Compressor.GeneralCompressor generalCompressor1;
        public WeldeLin.Compressor.GeneralCompressor generalCompressor2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        public MySpinText mySpinText2;
        public MySpinText mySpinText1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        public MySpinText mySpinText3;
        public MySpinText mySpinText4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MidnightModeEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.generalCompressor1 = new WeldeLin.Compressor.GeneralCompressor();
            this.generalCompressor2 = new WeldeLin.Compressor.GeneralCompressor();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mySpinText2 = new MySpinText();
            this.mySpinText1 = new MySpinText();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mySpinText3 = new MySpinText();
            this.mySpinText4 = new MySpinText();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // generalCompressor1
            // 
            this.generalCompressor1.Decay = 0;
            this.generalCompressor1.Gain = 0;
            this.generalCompressor1.HoldTime = 0;
            this.generalCompressor1.Level1 = ((short)(0));
            this.generalCompressor1.Level2 = ((short)(0));
            this.generalCompressor1.Location = new System.Drawing.Point(0, 8);
            this.generalCompressor1.MaxTimeConstant = ((short)(1000));
            this.generalCompressor1.Name = "generalCompressor1";
            this.generalCompressor1.Size = new System.Drawing.Size(80, 234);
            this.generalCompressor1.SoftKnee = false;
            this.generalCompressor1.TabIndex = 0;
            this.generalCompressor1.TimeConstant = 10;
            // 
            // generalCompressor2
            // 
            this.generalCompressor2.Decay = 0;
            this.generalCompressor2.Gain = 0;
            this.generalCompressor2.HoldTime = 0;
            this.generalCompressor2.Level1 = ((short)(0));
            this.generalCompressor2.Level2 = ((short)(0));
            this.generalCompressor2.Location = new System.Drawing.Point(80, 8);
            this.generalCompressor2.MaxTimeConstant = ((short)(1000));
            this.generalCompressor2.Name = "generalCompressor2";
            this.generalCompressor2.Size = new System.Drawing.Size(80, 233);
            this.generalCompressor2.SoftKnee = false;
            this.generalCompressor2.TabIndex = 1;
            this.generalCompressor2.TimeConstant = 10;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(25, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 10);
            this.label1.TabIndex = 27;
            this.label1.Text = "Freq (Hz)";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(96, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 10);
            this.label3.TabIndex = 26;
            this.label3.Text = "Gain (dB)";
            // 
            // mySpinText2
            // 
            this.mySpinText2.ButtonPosition = MySpinText.ButtonPos.right;
            this.mySpinText2.CurrentValue = 20;
            this.mySpinText2.Decimals = 0;
            this.mySpinText2.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mySpinText2.Increment = 1;
            this.mySpinText2.Location = new System.Drawing.Point(25, 40);
            this.mySpinText2.Name = "mySpinText2";
            this.mySpinText2.SetArrowDirection = MySpinText.Directions.leftright;
            this.mySpinText2.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText2.SetInitialValue = 20;
            this.mySpinText2.SetMax = 20000;
            this.mySpinText2.SetMin = 20;
            this.mySpinText2.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText2.SetSpeed = 2;
            this.mySpinText2.Size = new System.Drawing.Size(60, 20);
            this.mySpinText2.TabIndex = 25;
            // 
            // mySpinText1
            // 
            this.mySpinText1.ButtonPosition = MySpinText.ButtonPos.right;
            this.mySpinText1.CurrentValue = 0;
            this.mySpinText1.Decimals = 2;
            this.mySpinText1.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mySpinText1.Increment = 0.01F;
            this.mySpinText1.Location = new System.Drawing.Point(96, 40);
            this.mySpinText1.Name = "mySpinText1";
            this.mySpinText1.SetArrowDirection = MySpinText.Directions.updown;
            this.mySpinText1.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText1.SetInitialValue = 0;
            this.mySpinText1.SetMax = 15;
            this.mySpinText1.SetMin = -15;
            this.mySpinText1.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText1.SetSpeed = 1;
            this.mySpinText1.Size = new System.Drawing.Size(60, 20);
            this.mySpinText1.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(11, 240);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 16);
            this.label5.TabIndex = 32;
            this.label5.Text = "Low Freq.";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(92, 241);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 16);
            this.label6.TabIndex = 33;
            this.label6.Text = "High Freq.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mySpinText1);
            this.groupBox1.Controls.Add(this.mySpinText2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(169, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(186, 78);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Butterworth Low pass";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.mySpinText3);
            this.groupBox2.Controls.Add(this.mySpinText4);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(170, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(186, 78);
            this.groupBox2.TabIndex = 35;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Butterworth Low pass";
            // 
            // mySpinText3
            // 
            this.mySpinText3.ButtonPosition = MySpinText.ButtonPos.right;
            this.mySpinText3.CurrentValue = 0;
            this.mySpinText3.Decimals = 2;
            this.mySpinText3.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mySpinText3.Increment = 0.01F;
            this.mySpinText3.Location = new System.Drawing.Point(96, 40);
            this.mySpinText3.Name = "mySpinText3";
            this.mySpinText3.SetArrowDirection = MySpinText.Directions.updown;
            this.mySpinText3.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText3.SetInitialValue = 0;
            this.mySpinText3.SetMax = 15;
            this.mySpinText3.SetMin = -15;
            this.mySpinText3.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText3.SetSpeed = 1;
            this.mySpinText3.Size = new System.Drawing.Size(60, 20);
            this.mySpinText3.TabIndex = 24;
            // 
            // mySpinText4
            // 
            this.mySpinText4.ButtonPosition = MySpinText.ButtonPos.right;
            this.mySpinText4.CurrentValue = 20;
            this.mySpinText4.Decimals = 0;
            this.mySpinText4.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mySpinText4.Increment = 1;
            this.mySpinText4.Location = new System.Drawing.Point(25, 40);
            this.mySpinText4.Name = "mySpinText4";
            this.mySpinText4.SetArrowDirection = MySpinText.Directions.leftright;
            this.mySpinText4.SetButtonColor = System.Drawing.Color.CornflowerBlue;
            this.mySpinText4.SetInitialValue = 20;
            this.mySpinText4.SetMax = 20000;
            this.mySpinText4.SetMin = 20;
            this.mySpinText4.SetSelectColor = System.Drawing.Color.Lime;
            this.mySpinText4.SetSpeed = 2;
            this.mySpinText4.Size = new System.Drawing.Size(60, 20);
            this.mySpinText4.TabIndex = 25;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(96, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 10);
            this.label2.TabIndex = 26;
            this.label2.Text = "Gain (dB)";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("MS Mincho", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(25, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 10);
            this.label4.TabIndex = 27;
            this.label4.Text = "Freq (Hz)";
            // 
            // MidnightModeEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(369, 268);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.generalCompressor2);
            this.Controls.Add(this.generalCompressor1);
            this.Controls.Add(this.groupBox2);
            this.Name = "MidnightModeEditor";
            this.Text = "Midnight Mode Editor";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
