/*
 * Composes a 34 by 34 user control holding one 20 by 20 BitmapBox at (7, 8), all set up in
 * InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin
{
	public class ConditionGroup : UserControl 
	{
		private BitmapBox bitmapBox1;
		private System.ComponentModel.Container components = null;
		
		public ConditionGroup()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released on the disposing path.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		
		#region Designer generated code
		private void InitializeComponent()
		{
			this.bitmapBox1 = new WeldeLin.BitmapBox();
			this.SuspendLayout();
			// 
			// bitmapBox1
			// 
			this.bitmapBox1.B1 = null;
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
			this.bitmapBox1.Location = new System.Drawing.Point(7, 8);
			this.bitmapBox1.Name = "bitmapBox1";
			this.bitmapBox1.Size = new System.Drawing.Size(20, 20);
			this.bitmapBox1.TabIndex = 0;
			// 
			// ConditionGroup
			// 
			this.Controls.Add(this.bitmapBox1);
			this.Name = "ConditionGroup";
			this.Size = new System.Drawing.Size(34, 34);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
