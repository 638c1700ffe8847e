using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;


namespace WeldeLin.Compressor
{
	/// <summary>
	/// Summary description for GeneralCompressorNoGain.
	/// </summary>
	public class GeneralCompressorNoGain : GeneralCompressor
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GeneralCompressorNoGain()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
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
			this.SuspendLayout();
			// 
			// Graph
			// 
			this.Graph.Location = new System.Drawing.Point(0,124);
			
			
			// 
			// softknee
			// 
			this.softknee.Location = new System.Drawing.Point(0,104);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(104,24);
			// 
			// mySpinText1
			// 
			mySpinText1.Location=new System.Drawing.Point(5,16);
			// 
			// mySpinText2
			// 
			mySpinText2.Location=new System.Drawing.Point(5,48);
			// 
			// mySpinText3
			// 
			mySpinText3.Location=new System.Drawing.Point(5,80);
			label2.Location=new System.Drawing.Point(5,1);
			label3.Location=new System.Drawing.Point(13,35);
			label4.Location=new System.Drawing.Point(5,67);
			knobPlusText1.Location=new System.Drawing.Point(104,32);
			levelIndicator1.Location=new System.Drawing.Point(168,7);
			levelIndicator2.Location=new System.Drawing.Point(184,7);

			this.checkBox1.Location=new System.Drawing.Point(168,208);
			
			// 
			// GeneralCompressorNoGain
			// 
			this.BackColor=Color.White;
			this.Name = "GeneralCompressorNoGain";
			this.Size = new System.Drawing.Size(71, 144);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
