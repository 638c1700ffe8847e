/*
 * Subclasses GeneralCompressor and only moves and renames the controls it inherits, then sizes
 * itself to 72 by 195; it creates no controls of its own.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace WeldeLin.Compressor
{
	public class CompressorNoTC : WeldeLin.Compressor.GeneralCompressor
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CompressorNoTC()
		{
			// Relies on the base constructor, which runs first, having created the inherited
			// controls this method positions.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Graph
			// 
			this.Graph.Location = new System.Drawing.Point(2, 173);
			this.Graph.Name = "Graph";
			// 
			// softknee
			// 
			this.softknee.Location = new System.Drawing.Point(2, 151);
			this.softknee.Name = "softknee";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 1);
			this.label1.Name = "label1";
			// 
			// mySpinText1
			// 
			this.mySpinText1.Location = new System.Drawing.Point(91, 189);
			this.mySpinText1.Name = "mySpinText1";
			// 
			// mySpinText2
			// 
			this.mySpinText2.Location = new System.Drawing.Point(6, 95);
			this.mySpinText2.Name = "mySpinText2";
			// 
			// mySpinText3
			// 
			this.mySpinText3.Location = new System.Drawing.Point(6, 128);
			this.mySpinText3.Name = "mySpinText3";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(87, 176);
			this.label2.Name = "label2";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(13, 80);
			this.label3.Name = "label3";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 115);
			this.label4.Name = "label4";
			// 
			// knobPlusText1
			// 
			this.knobPlusText1.Location = new System.Drawing.Point(12, 15);
			this.knobPlusText1.Name = "knobPlusText1";
			// 
			// levelIndicator1
			// 
			this.levelIndicator1.Location = new System.Drawing.Point(155, 5);
			this.levelIndicator1.Name = "levelIndicator1";
			// 
			// levelIndicator2
			// 
			this.levelIndicator2.Location = new System.Drawing.Point(170, 5);
			this.levelIndicator2.Name = "levelIndicator2";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(153, 206);
			this.checkBox1.Name = "checkBox1";
			// 
			// CompressorNoTC
			// 
			this.Name = "CompressorNoTC";
			this.Size = new System.Drawing.Size(72, 195);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
