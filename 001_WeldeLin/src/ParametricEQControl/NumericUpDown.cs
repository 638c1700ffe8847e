/*
 * Subclasses the standard WinForms NumericUpDown only to create a component container and
 * font-based auto-scaling in its constructor, disposing that container along with the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ParametricEQControl
{
	public class NumericUpDown : System.Windows.Forms.NumericUpDown
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		public NumericUpDown()
		{
			InitializeComponent();
		}
	}
}
