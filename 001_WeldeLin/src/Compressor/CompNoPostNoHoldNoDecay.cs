using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Analog.Data;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Summary description for CompNoPostNoHoldNoDecay.
	/// </summary>
	public class CompNoPostNoHoldNoDecay : GeneralCompressor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The base constructor creates the inherited controls first, so InitializeComponent only
		/// repositions and renames them.
		/// </summary>
		public CompNoPostNoHoldNoDecay()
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
			this.Graph.Location = new System.Drawing.Point(5, 59);
			this.Graph.Name = "Graph";
			// 
			// softknee
			// 
			this.softknee.Location = new System.Drawing.Point(5, 38);
			this.softknee.Name = "softknee";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(128, 8);
			this.label1.Name = "label1";
			// 
			// mySpinText1
			// 
			this.mySpinText1.Location = new System.Drawing.Point(8, 16);
			this.mySpinText1.Name = "mySpinText1";
			// 
			// mySpinText2
			// 
			this.mySpinText2.Location = new System.Drawing.Point(120, 104);
			this.mySpinText2.Name = "mySpinText2";
			// 
			// mySpinText3
			// 
			this.mySpinText3.Location = new System.Drawing.Point(120, 136);
			this.mySpinText3.Name = "mySpinText3";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 2);
			this.label2.Name = "label2";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(128, 90);
			this.label3.Name = "label3";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(120, 123);
			this.label4.Name = "label4";
			// 
			// knobPlusText1
			// 
			this.knobPlusText1.Location = new System.Drawing.Point(128, 24);
			this.knobPlusText1.Name = "knobPlusText1";
			// 
			// levelIndicator1
			// 
			this.levelIndicator1.Location = new System.Drawing.Point(184, 8);
			this.levelIndicator1.Name = "levelIndicator1";
			// 
			// levelIndicator2
			// 
			this.levelIndicator2.Location = new System.Drawing.Point(200, 8);
			this.levelIndicator2.Name = "levelIndicator2";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(184, 208);
			this.checkBox1.Name = "checkBox1";
			// 
			// CompNoPostNoHoldNoDecay
			// 
			this.Name = "CompNoPostNoHoldNoDecay";
			this.Size = new System.Drawing.Size(78, 84);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
