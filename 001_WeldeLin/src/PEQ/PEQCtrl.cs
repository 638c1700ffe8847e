/*
 * Hosts a single BitmapBox, public as bitmapBox1, placed at (5,3) in a 30-by-28 control. Its first
 * image slot is loaded from the control's resource file and the other eight are left null, with
 * ClickChange off and Index 0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin.PEQ
{
	/// <summary>
	/// Summary description for PEQCtrl.
	/// </summary>
	public class PEQCtrl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public BitmapBox bitmapBox1;

		public PEQCtrl()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PEQCtrl));
            this.bitmapBox1 = new BitmapBox();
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
            // PEQCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bitmapBox1);
            this.Name = "PEQCtrl";
            this.Size = new System.Drawing.Size(30, 28);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
