using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeldeLin.Compressor
{
    public class HiResolutionCurveEditorForm : System.Windows.Forms.Form
	{
        private WeldeLin.Compressor.CompressorCurveEditorHiResolution CompressorHiResolutionCurveEditor1;
        public CompressorCurveEditorHiResolution HiResolutionCurveEditor
        {
            get { return CompressorHiResolutionCurveEditor1; }
        }

		private System.ComponentModel.Container components;

        public HiResolutionCurveEditorForm()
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
		private void InitializeComponent()
		{
            this.CompressorHiResolutionCurveEditor1 = new WeldeLin.Compressor.CompressorCurveEditorHiResolution();
            this.SuspendLayout();
            // 
            // compressorCurveEditor1
            // 
            this.CompressorHiResolutionCurveEditor1.BackColor = System.Drawing.SystemColors.Info;
            this.CompressorHiResolutionCurveEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CompressorHiResolutionCurveEditor1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CompressorHiResolutionCurveEditor1.ForeColor = System.Drawing.Color.SlateGray;
            this.CompressorHiResolutionCurveEditor1.GraphBackColor = System.Drawing.Color.White;
            this.CompressorHiResolutionCurveEditor1.GraphKey = null;
            this.CompressorHiResolutionCurveEditor1.Location = new System.Drawing.Point(0, 0);
            this.CompressorHiResolutionCurveEditor1.MaxGain = ((short)(9));
            this.CompressorHiResolutionCurveEditor1.Name = "compressorCurveEditor1";
            this.CompressorHiResolutionCurveEditor1.SelectRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.CompressorHiResolutionCurveEditor1.SetScaleX = WeldeLin.Graphing.scale.Linear;
            this.CompressorHiResolutionCurveEditor1.SetScaleY = WeldeLin.Graphing.scale.Linear;
            this.CompressorHiResolutionCurveEditor1.SetXMode = WeldeLin.Compressor.CompressorCurveEditorHiResolution.Mode.Push;
            this.CompressorHiResolutionCurveEditor1.SetYMode = WeldeLin.Compressor.CompressorCurveEditorHiResolution.Mode.Push;
            this.CompressorHiResolutionCurveEditor1.ShowLabels = true;
            this.CompressorHiResolutionCurveEditor1.ShowXGrid = true;
            this.CompressorHiResolutionCurveEditor1.ShowYGrid = true;
            this.CompressorHiResolutionCurveEditor1.Size = new System.Drawing.Size(286, 278);
            this.CompressorHiResolutionCurveEditor1.TabIndex = 0;
            this.CompressorHiResolutionCurveEditor1.XGridColor = System.Drawing.Color.Silver;
            this.CompressorHiResolutionCurveEditor1.XMaximumValue = 6;
            this.CompressorHiResolutionCurveEditor1.XMinimumValue = -90;
            this.CompressorHiResolutionCurveEditor1.YGridColor = System.Drawing.Color.Silver;
            this.CompressorHiResolutionCurveEditor1.YMaximumValue = 15;
            this.CompressorHiResolutionCurveEditor1.YMinimumValue = -90;
            this.CompressorHiResolutionCurveEditor1.Zoomable = false;
            this.CompressorHiResolutionCurveEditor1.ZoomTool = null;
            // 
            // CurveEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(286, 278);
            this.Controls.Add(this.CompressorHiResolutionCurveEditor1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "CurveEditorForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GeneralCompressorCurveEditor";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
		#endregion

        private void CompressorHiResolutionCurveEditor1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu m = new ContextMenu();
                m.MenuItems.Add("Zoom Normal", new EventHandler(ZoomOutClick));
                m.Show(this, new Point(e.X, e.Y));
            }
        }

        private void ZoomOutClick(object sender, EventArgs e)
        {
            CompressorHiResolutionCurveEditor1.ZoomOut();
        }
	}
}
