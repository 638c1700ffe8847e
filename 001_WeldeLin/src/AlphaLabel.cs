using System.Drawing;
using System.Windows.Forms; 

namespace WeldeLin
{
	/// <summary>
	/// Label with a fully transparent background, so the parent's background shows around the
	/// text.
	/// </summary>
	public class AlphaLabel : Label
	{
	
		private System.ComponentModel.Container components;
	
		public AlphaLabel()
		{
		
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint, true);
			// SupportsTransparentBackColor must be set before BackColor is given alpha 0, or the
			// assignment throws.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			//Make the backcolor transparent
			BackColor = Color.FromArgb(0, 0, 0, 0);
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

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

	}
}
