/*
 * Shows a borderless popup list of items at a given screen point and keeps it out of the taskbar.
 * Any mouse button release on the list closes the popup.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Analog.Data.UI;



namespace Analog.Data {
	public class PopupHistory: System.Windows.Forms.Form {
		private System.Windows.Forms.ListBox listBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PopupHistory()
		{
			InitializeComponent();
		}
		public PopupHistory(Point location,object[] list) {
			InitializeComponent();

			// Manual placement is needed, or Windows ignores Top and Left and picks the form's
			// position itself.
			StartPosition=FormStartPosition.Manual;
			Top=location.Y;
			Left=location.X;
			listBox1.Items.AddRange(list);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// listBox1
			this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox1.ForeColor = System.Drawing.SystemColors.WindowFrame;
			this.listBox1.Location = new System.Drawing.Point(0, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(131, 236);
			this.listBox1.TabIndex = 0;
			this.listBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseUp);
			// PopupHistory
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(131, 244);
			this.Controls.Add(this.listBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PopupHistory";
			this.ShowInTaskbar = false;
			this.Text = "PopupHistory";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Closes on any mouse-up, without reading which item was under the pointer.
		/// </summary>
		private void listBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			this.Close();
		}

	}
}
