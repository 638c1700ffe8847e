/*
 * Compact variant of the compressor control: the base constructor builds every control first, then
 * this class's own InitializeComponent moves and resizes the inherited ones into a 72 by 120
 * layout.
 */
namespace WeldeLin.Compressor
{
	public class CompressorNoTCNoGain : GeneralCompressor
	{
		// Container for components.
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Constructor for CompressorNoTCNoGain
		/// </summary>
		public CompressorNoTCNoGain()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // Graph
            // 
            this.Graph.Location = new System.Drawing.Point(2, 93);
            this.Graph.Name = "Graph";
            this.Graph.Size = new System.Drawing.Size(69, 22);
            // 
            // softknee
            // 
            this.softknee.Location = new System.Drawing.Point(2, 71);
            this.softknee.Name = "softknee";
            this.softknee.Size = new System.Drawing.Size(69, 21);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(130, 9);
            this.label1.Name = "label1";
            // 
            // mySpinText1
            // 
            this.mySpinText1.Location = new System.Drawing.Point(119, 99);
            this.mySpinText1.Name = "mySpinText1";
            // 
            // mySpinText2
            // 
            this.mySpinText2.Location = new System.Drawing.Point(6, 15);
            this.mySpinText2.Name = "mySpinText2";
            // 
            // mySpinText3
            // 
            this.mySpinText3.Location = new System.Drawing.Point(6, 46);
            this.mySpinText3.Name = "mySpinText3";
            this.mySpinText3.Size = new System.Drawing.Size(60, 21);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(118, 84);
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 2);
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 35);
            this.label4.Name = "label4";
            // 
            // knobPlusText1
            // 
            this.knobPlusText1.Location = new System.Drawing.Point(128, 22);
            this.knobPlusText1.Name = "knobPlusText1";
            // 
            // levelIndicator1
            // 
            this.levelIndicator1.Location = new System.Drawing.Point(194, 6);
            this.levelIndicator1.Name = "levelIndicator1";
            // 
            // levelIndicator2
            // 
            this.levelIndicator2.Location = new System.Drawing.Point(209, 6);
            this.levelIndicator2.Name = "levelIndicator2";
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(133, 208);
            this.checkBox1.Name = "checkBox1";
            // 
            // CompressorNoTCNoGain
            // 
            this.Name = "CompressorNoTCNoGain";
            this.Size = new System.Drawing.Size(72, 120);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
