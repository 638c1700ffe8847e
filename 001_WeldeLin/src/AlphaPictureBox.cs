using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms; 

namespace WeldeLin
{
	/// <summary>
	/// Picture box that draws Image at its top left corner with every pixel of TransparentColor
	/// left out, so the parent's background shows through there.
	/// </summary>
	public class AlphaPictureBox : Control, System.ComponentModel.ISupportInitialize
	{
	
		private System.ComponentModel.Container components;
		private Image image;
		private Color transparentcolor = Color.Empty;

		public AlphaPictureBox()
		{
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			// SupportsTransparentBackColor must be set before BackColor is given alpha 0, or the
			// assignment throws.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.FromArgb(0, 0, 0, 0);
		}

		public Image Image
		{
			get{return image;}
			set{image = value; Invalidate();}
		}

		/// <summary>
		/// Color.Empty, the default, leaves every pixel of the image opaque.
		/// </summary>
		public Color TransparentColor
		{
			get{return transparentcolor;}
			set{transparentcolor = value; Invalidate();}
		}

		// TSXTCtrl's designer code brackets its set-up with these, as for a PictureBox; nothing waits on them.
		public void BeginInit() {}
		public void EndInit() {}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (image != null)
			{
				ImageAttributes attributes = new ImageAttributes();
				if (transparentcolor != Color.Empty)
					attributes.SetColorKey(transparentcolor, transparentcolor);
				e.Graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height),
					0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
				attributes.Dispose();
			}
			base.OnPaint(e);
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
