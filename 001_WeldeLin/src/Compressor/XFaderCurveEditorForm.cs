/*
 * Hosts one crossfader curve editor in a fixed-size, topmost tool window that it fills completely,
 * and hands the editor out through CurveEditor so callers set up and read the curve directly. A
 * right click on the editor area opens a one-item context menu whose entry calls the editor's
 * ZoomOut.
 */
namespace WeldeLin.Compressor
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    public class XFaderCurveEditorForm : System.Windows.Forms.Form
	{
        private WeldeLin.Compressor.XFaderCurveEditor crossfaderCurveEditor1;
        private System.ComponentModel.Container components = null;
        public XFaderCurveEditor CurveEditor { get { return (this.crossfaderCurveEditor1); } }
		public XFaderCurveEditorForm()
		{
			InitializeComponent();
		}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.crossfaderCurveEditor1 = new WeldeLin.Compressor.XFaderCurveEditor();
            this.SuspendLayout();
            // 
            // crossfaderCurveEditor1
            // 
            this.crossfaderCurveEditor1.BackColor = System.Drawing.SystemColors.Info;
            this.crossfaderCurveEditor1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crossfaderCurveEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crossfaderCurveEditor1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.crossfaderCurveEditor1.ForeColor = System.Drawing.Color.SlateGray;
            this.crossfaderCurveEditor1.GraphBackColor = System.Drawing.Color.White;
            this.crossfaderCurveEditor1.GraphKey = null;
            this.crossfaderCurveEditor1.InitialLimits = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.crossfaderCurveEditor1.Location = new System.Drawing.Point(0, 0);
            this.crossfaderCurveEditor1.Name = "crossfaderCurveEditor1";
            this.crossfaderCurveEditor1.SelectRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.crossfaderCurveEditor1.SetScaleX = WeldeLin.Graphing.scale.Linear;
            this.crossfaderCurveEditor1.SetScaleY = WeldeLin.Graphing.scale.Linear;
            this.crossfaderCurveEditor1.SetXMode = WeldeLin.Compressor.XFaderCurveEditor.Mode.Push;
            this.crossfaderCurveEditor1.SetYMode = WeldeLin.Compressor.XFaderCurveEditor.Mode.None;
            this.crossfaderCurveEditor1.ShowLabels = true;
            this.crossfaderCurveEditor1.ShowXGrid = true;
            this.crossfaderCurveEditor1.ShowYGrid = true;
            this.crossfaderCurveEditor1.Size = new System.Drawing.Size(286, 278);
            this.crossfaderCurveEditor1.SoftKnee = false;
            this.crossfaderCurveEditor1.TabIndex = 0;
            this.crossfaderCurveEditor1.XGridColor = System.Drawing.Color.Silver;
            this.crossfaderCurveEditor1.XMaximumValue = 6;
            this.crossfaderCurveEditor1.XMinimumValue = -90;
            this.crossfaderCurveEditor1.YGridColor = System.Drawing.Color.Silver;
            this.crossfaderCurveEditor1.YMaximumValue = 15;
            this.crossfaderCurveEditor1.YMinimumValue = -90;
            this.crossfaderCurveEditor1.Zoomable = false;
            // 
            // XFaderCurveEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(286, 278);
            this.Controls.Add(this.crossfaderCurveEditor1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "XFaderCurveEditorForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "XFaderCurveEditor";
            this.TopMost = true;
            this.ResumeLayout(false);
		}
		#endregion

		// ========================================
		private void compressorCurveEditor1_MouseDown(/*in*/	object sender,
													  /*in*/	System.Windows.Forms.MouseEventArgs e)
		// ========================================
		{
			// right clicked on the editor window - show the zoom menu
			if (e.Button == MouseButtons.Right)
			{	System.Windows.Forms.ContextMenu cm = new ContextMenu();
				cm.MenuItems.Add("Zoom Normal", new EventHandler(ZoomOutClick));
				// The editor is docked to fill the form from the origin, so the click coordinates
				// also place the menu correctly in form coordinates.
				cm.Show(this, new Point(e.X, e.Y));
			}
		}

		// ========================================
		private void ZoomOutClick(/*in*/	object sender,
								  /*in*/	System.EventArgs e)
		// ========================================
		{
            this.crossfaderCurveEditor1.ZoomOut();
		}

	}
}
