namespace WeldeLin.Compressor
{
    public class CurveEditorForm : System.Windows.Forms.Form
    {
        private WeldeLin.Compressor.CompressorCurveEditor compressorCurveEditor1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        public CompressorCurveEditor CurveEditor
        {
            get
            {
                return compressorCurveEditor1;
            }
        }

        public CurveEditorForm()
        {
            InitializeComponent();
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.compressorCurveEditor1 = new WeldeLin.Compressor.CompressorCurveEditor();
            this.SuspendLayout();
            // 
            // compressorCurveEditor1
            // 
            this.compressorCurveEditor1.BackColor = System.Drawing.SystemColors.Info;
            this.compressorCurveEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compressorCurveEditor1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.compressorCurveEditor1.ForeColor = System.Drawing.Color.SlateGray;
            this.compressorCurveEditor1.GraphBackColor = System.Drawing.Color.White;
            this.compressorCurveEditor1.GraphKey = null;
            this.compressorCurveEditor1.Location = new System.Drawing.Point(0, 0);
            this.compressorCurveEditor1.MaxGain = 9;
            this.compressorCurveEditor1.Name = "compressorCurveEditor1";
            this.compressorCurveEditor1.SelectRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.compressorCurveEditor1.SetScaleX = WeldeLin.Graphing.scale.Linear;
            this.compressorCurveEditor1.SetScaleY = WeldeLin.Graphing.scale.Linear;
            this.compressorCurveEditor1.SetXMode = WeldeLin.Compressor.CompressorCurveEditor.Mode.Push;
            this.compressorCurveEditor1.SetYMode = WeldeLin.Compressor.CompressorCurveEditor.Mode.Push;
            this.compressorCurveEditor1.ShowLabels = true;
            this.compressorCurveEditor1.ShowXGrid = true;
            this.compressorCurveEditor1.ShowYGrid = true;
            this.compressorCurveEditor1.Size = new System.Drawing.Size(286, 278);
            this.compressorCurveEditor1.TabIndex = 0;
            this.compressorCurveEditor1.XGridColor = System.Drawing.Color.Silver;
            this.compressorCurveEditor1.XMaximumValue = 6;
            this.compressorCurveEditor1.XMinimumValue = -90;
            this.compressorCurveEditor1.YGridColor = System.Drawing.Color.Silver;
            this.compressorCurveEditor1.YMaximumValue = 15;
            this.compressorCurveEditor1.YMinimumValue = -90;
            this.compressorCurveEditor1.Zoomable = false;
            this.compressorCurveEditor1.ZoomTool = null;
            // 
            // CurveEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(286, 278);
            this.Controls.Add(this.compressorCurveEditor1);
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

        private void compressorCurveEditor1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                System.Windows.Forms.ContextMenu cm = new System.Windows.Forms.ContextMenu();
                cm.MenuItems.Add("Zoom Normal", new System.EventHandler(ZoomOutClick));
                cm.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
        }

        private void ZoomOutClick(object sender, System.EventArgs e)
        {

            compressorCurveEditor1.ZoomOut();
        }
    }
}
