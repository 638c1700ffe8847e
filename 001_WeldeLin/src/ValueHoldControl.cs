/*
 * A 26×25 control that shows one bitmap, loaded from the assembly's embedded resources into an
 * AlphaPictureBox in which white is drawn transparent.
 */
namespace WeldeLin
{
	using System.Reflection;
	using System.IO;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ValueHoldControl : System.Windows.Forms.UserControl
    {
		private WeldeLin.AlphaPictureBox alphaPictureBox1;
		private System.ComponentModel.Container components = null;

		public ValueHoldControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Assembly assy = Assembly.GetExecutingAssembly(); 
			// The name must match the embedded resource exactly; if it does not, the stream is
			// null and the Bitmap constructor throws.
			Stream in1 = assy.GetManifestResourceStream("WeldeLin.bitmaps.sampleandhold.bmp");
			alphaPictureBox1.Image = new Bitmap(in1);
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.alphaPictureBox1 = new WeldeLin.AlphaPictureBox();
			this.SuspendLayout();
			// 
			// alphaPictureBox1
			// 
			this.alphaPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.alphaPictureBox1.Location = new System.Drawing.Point(1, 1);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(20, 20);
			this.alphaPictureBox1.TabIndex = 14;
			this.alphaPictureBox1.TabStop = false;
			this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;
			// 
			// SampleAndHoldCtrl
			// 
			this.Controls.Add(this.alphaPictureBox1);
			this.Name = "SampleAndHoldCtrl";
			this.Size = new System.Drawing.Size(26, 25);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
