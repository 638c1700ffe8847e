using System;
using System.Drawing;
using System.Windows.Forms;
using WeldeLin.Compressor;

namespace WeldeLin
{
    public class AllPassSettings : System.Windows.Forms.Form
    {
        private Peaking peaking1;
        public Peaking Peaking
        {
            get { return peaking1; }
        }

        private bool ownerDisposed;

        public AllPassSettings(Control owner)
        {
            InitializeComponent();
            owner.Disposed += this.owner_Disposed;
        }

        protected override void Dispose(bool disposing)
        {
            if (ownerDisposed)
            {
                base.Dispose(disposing);
                return;
            }
            Hide();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.peaking1 = new WeldeLin.Peaking();
            this.SuspendLayout();
            // 
            // peaking1
            // 
            this.peaking1.A1 = 0;
            this.peaking1.A2 = 0;
            this.peaking1.B0 = 0;
            this.peaking1.B1 = 0;
            this.peaking1.B2 = 0;
            this.peaking1.Boost = 0;
            this.peaking1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.peaking1.Frequency = 1000;
            this.peaking1.Gain = 1;
            this.peaking1.Location = new System.Drawing.Point(0, 0);
            this.peaking1.Name = "peaking1";
            this.peaking1.Q = 1.41;
            this.peaking1.Size = new System.Drawing.Size(152, 175);
            this.peaking1.TabIndex = 0;
            this.peaking1.CoefficientChanged += new System.EventHandler(this.peaking1_CoefficientChanged);
            // 
            // AllPassSettings
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(154, 176);
            this.Controls.Add(this.peaking1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AllPassSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "All Pass Filter Settings";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

        private void peaking1_CoefficientChanged(object sender, System.EventArgs e)
        {
            OnParamsChanged(); 
        }

        public event System.EventHandler ParamsChanged; 
        protected virtual void OnParamsChanged()
        {
            System.EventArgs e = new System.EventArgs();
            if(ParamsChanged != null)
                ParamsChanged(this, e);
        }

        private void owner_Disposed(object sender, EventArgs e)
        {
            ownerDisposed = true;
            base.Dispose();
        }

    }
}
