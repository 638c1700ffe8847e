/*
 * A small toggle control that shows an embedded bitmap above a check box. IsChecked exposes the
 * box state, and every change to the box is raised again as this control's CheckedChanged event
 * with the Inverter as sender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	public class Inverter : System.Windows.Forms.UserControl
	{
		private AlphaPictureBox alphaPictureBox1;
		public System.Windows.Forms.CheckBox checkBox1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public Inverter()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The manifest name must match the embedded resource exactly, because
			// GetManifestResourceStream returns null when no resource has that name.
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.Stream myStream = myAssembly.GetManifestResourceStream("WeldeLin.bitmaps.invert.bmp");
			alphaPictureBox1.Image = new Bitmap(myStream);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		public bool IsChecked
		{
			get	{ return checkBox1.Checked; }
			set	{ checkBox1.Checked = value; }
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.alphaPictureBox1 = new AlphaPictureBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// alphaPictureBox1
			// 
			this.alphaPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.alphaPictureBox1.Location = new System.Drawing.Point(7, 1);
			this.alphaPictureBox1.Name = "alphaPictureBox1";
			this.alphaPictureBox1.Size = new System.Drawing.Size(20, 20);
			this.alphaPictureBox1.TabIndex = 14;
			this.alphaPictureBox1.TabStop = false;
			this.alphaPictureBox1.TransparentColor = System.Drawing.Color.White;
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(11, 22);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(16, 20);
			this.checkBox1.TabIndex = 15;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// Inverter
			// 
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.alphaPictureBox1);
			this.Name = "Inverter";
			this.Size = new System.Drawing.Size(35, 42);
			this.ResumeLayout(false);
		}
		#endregion

		public event EventHandler CheckedChanged;
		/// <summary>
		/// Raises CheckedChanged only when a handler is attached; setting IsChecked from code also
		/// reaches it through checkBox1_CheckedChanged when the value changes.
		/// </summary>
		protected virtual void OnCheckedChanged()
		{
			EventArgs e = new EventArgs();
			if(CheckedChanged != null)
			{
				CheckedChanged(this,e);
			}
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			OnCheckedChanged();
		}

	}
}
