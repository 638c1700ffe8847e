/*
 * Shows one bitmap, taken by name from the assembly's embedded resources, in a 20×20 picture box
 * set 2 pixels inside a 24×24 user control. Setting BitmapName loads the image, and
 * TransparentColor passes straight through to the box.
 */
namespace WeldeLin
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;
	using System.IO;

	public class BasicDSP : System.Windows.Forms.UserControl
	{
		private AlphaPictureBox alphaPictureBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string bitmapname;

		public AlphaPictureBox PictureBox
		{
			get{return alphaPictureBox1;}
			set{alphaPictureBox1 = value;}
		}

		/// <summary>
		/// Write-only. The value goes straight to the picture box and is not kept here.
		/// </summary>
		public Color TransparentColor
		{
			set { alphaPictureBox1.TransparentColor = value;}
		}

		public String BitmapName
		{
			get{
				return bitmapname;
			} 
			set
			{
				bitmapname = value;
				// The resource name is the fixed prefix plus the given name, so "x.bmp" looks up
				// "WeldeLin.bitmaps.x.bmp". The empty catch swallows any failure to build the
				// Bitmap, so the previous image stays while bitmapname already holds the new name.
				Assembly a = Assembly.GetExecutingAssembly();
				Stream s;
				s= a.GetManifestResourceStream("WeldeLin.bitmaps." + bitmapname);
				
				try
				{
					alphaPictureBox1.Image = new Bitmap(s);
				}
				catch
				{
				}
			}
		}

		public BasicDSP()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.alphaPictureBox1.Location = new System.Drawing.Point(2, 2);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(20, 20);
			this.alphaPictureBox1.TabIndex = 13;
			this.alphaPictureBox1.TabStop = false;
			this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;
			// 
			// BasicDSP
			// 
			this.Controls.Add(this.alphaPictureBox1);
			this.Name = "BasicDSP";
			this.Size = new System.Drawing.Size(24, 24);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
