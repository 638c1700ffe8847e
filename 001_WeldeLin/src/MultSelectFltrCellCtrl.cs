using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for MultSelectFltrCellCtrl.
	/// </summary>
	public class MultSelectFltrCellCtrl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// This is public so grid code can read or change its images and Index directly.
		/// </summary>
		public WeldeLin.BitmapBox bitmapBox1;

		/// <summary>
		/// The cell holds one BitmapBox of 20x20 at (5,3) inside a 30x28 control. Only its first
		/// image is loaded; the other eight are null.
		/// </summary>
		public MultSelectFltrCellCtrl()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultSelectFltrCellCtrl));
			this.bitmapBox1 = new WeldeLin.BitmapBox();
			this.SuspendLayout();
			// 
			// bitmapBox1
			// 
			this.bitmapBox1.B1 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B1")));
			this.bitmapBox1.B2 = null;
			this.bitmapBox1.B3 = null;
			this.bitmapBox1.B4 = null;
			this.bitmapBox1.B5 = null;
			this.bitmapBox1.B6 = null;
			this.bitmapBox1.B7 = null;
			this.bitmapBox1.B8 = null;
			this.bitmapBox1.B9 = null;
			this.bitmapBox1.ClickChange = false;
			this.bitmapBox1.Index = 0;
			this.bitmapBox1.Location = new System.Drawing.Point(5, 3);
			this.bitmapBox1.Name = "bitmapBox1";
			this.bitmapBox1.Size = new System.Drawing.Size(20, 20);
			this.bitmapBox1.TabIndex = 0;
			// 
			// MultSelectFltrCellCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.bitmapBox1);
			this.Name = "MultSelectFltrCellCtrl";
			this.Size = new System.Drawing.Size(30, 28);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
