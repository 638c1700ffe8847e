using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Combo box that owns a private brush, released along with the designer container when
	/// disposed.
	/// </summary>
	public class MyCombo : System.Windows.Forms.ComboBox
	{
		private System.Drawing.Brush _brush;
		private System.ComponentModel.Container components = null;

		public MyCombo()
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
				if( components != null )
					components.Dispose();

				// The brush is nulled after disposal so a repeated Dispose call does not dispose
				// it twice.
				if ( _brush != null )
				{
					_brush.Dispose();
					_brush = null;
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
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
