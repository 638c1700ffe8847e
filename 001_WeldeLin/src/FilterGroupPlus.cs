/*
 * Shows a filter-type picture in a BitmapBox and edits one or two frequencies, each through a
 * MySpin spinner paired with a text box. A spin change writes the spinner's value into its text
 * box. Typed text goes the other way: pressing Return or leaving the box parses it, clamps it to
 * that spinner's SetMin..SetMax range and stores it in the spinner. ResetControl chooses which
 * pairs are visible and moves the children to match, and the constructor starts in the
 * one-frequency layout. A double-click on the tile, label, picture or either spinner is re-raised
 * as DoubleClicked. The attached FilterGroup supplies Peak and receives SuspendUpdate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.Data;

namespace WeldeLin
{
	public class FilterGroupPlus : System.Windows.Forms.UserControl, IUIControl
    {
        private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

        public MySpin mySpin1;
        public TextBox textBox1;
        public BitmapBox bitmapBox1;
        public TextBox textBox2;
        public MySpin mySpin2;
       
        /// <summary>
        /// Nothing in this control assigns the settings, so the caller must attach them before
        /// reading Peak; SuspendUpdate tolerates null.
        /// </summary>
        private FilterGroup fgsettings;

        public FilterGroup FGSettings
        {
            get { return fgsettings; }
            set { fgsettings = value; }
        }
        
        public Peaking Peak
        {
            get { return FGSettings.Peak; }
        }

        public double Frequency
        {
            get 
            { 
                return mySpin1.CurrentValue; 
            }
            set 
            {
                // The setter passes the value straight to the spinner, without the clamping the
                // text-box handlers apply.
                mySpin1.CurrentValue = value;
            }
        }
        
        public FilterGroupPlus()
		{
			InitializeComponent();
            // Starts with the one-frequency layout: the second pair is hidden and the first pair
            // is moved down 10 pixels to sit centred.
            ResetControl(true, false);

            bitmapBox1.Clear();
            // Replaces the designer's bitmaps with embedded resources. A missing resource makes
            // GetManifestResourceStream return null and the Bitmap constructor throw. The catch
            // then ends loading at that point, and the control still constructs with whatever was
            // assigned so far.
            try
            {
                System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                System.IO.Stream strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.peak.bmp");
                bitmapBox1.B1 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.lowshelf.bmp");
                bitmapBox1.B2 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.hishelf.bmp");
                bitmapBox1.B3 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.lopass.bmp");
                bitmapBox1.B4 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.hipass.bmp");
                bitmapBox1.B5 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.peak.bmp");
                bitmapBox1.B6 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.bandstop.bmp");
                bitmapBox1.B7 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.tone2.bmp");
                bitmapBox1.B8 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.iir.bmp");
                bitmapBox1.B9 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.lowpass1st.bmp");
                bitmapBox1.B9 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.allpass.bmp");
                bitmapBox1.B9 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.peaking.bmp");
                bitmapBox1.B9 = new Bitmap(strm);
                strm = asm.GetManifestResourceStream("WeldeLin.bitmaps.notch.bmp");
                bitmapBox1.B9 = new Bitmap(strm);
            }
            catch
            {
            }
            // Typed frequencies are committed when focus leaves a box as well as on Return,
            // through the KeyDown handlers wired in InitializeComponent.
            textBox1.LostFocus += new EventHandler(textBox1_LostFocus);
            textBox2.LostFocus += new EventHandler(textBox2_LostFocus);
            // Each spin step shows its value in the text box beside it.
            mySpin1.ValueChanged += new EventHandler(mySpin1_ValueChanged);
            mySpin2.ValueChanged += new EventHandler(mySpin2_ValueChanged);
		}

        private void mySpin1_ValueChanged(object sender, EventArgs e)
        {
            textBox1.Text = mySpin1.CurrentValue.ToString();
        }

        private void mySpin2_ValueChanged(object sender, EventArgs e)
        {
            textBox2.Text = mySpin2.CurrentValue.ToString();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FilterGroupPlus));
            this.label1 = new System.Windows.Forms.Label();
            this.mySpin1 = new WeldeLin.MySpin();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.bitmapBox1 = new WeldeLin.BitmapBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.mySpin2 = new WeldeLin.MySpin();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Location = new System.Drawing.Point(33, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Hz";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.DoubleClick += new System.EventHandler(this.FilterGroupPlus_DoubleClick);
            // 
            // mySpin1
            // 
            this.mySpin1.CurrentValue = 1000;
            this.mySpin1.Decimals = ((short)(1));
            this.mySpin1.ForeColor = System.Drawing.Color.Gray;
            this.mySpin1.Increment = 1;
            this.mySpin1.Location = new System.Drawing.Point(0, 18);
            this.mySpin1.Name = "mySpin1";
            this.mySpin1.SetArrowDirection = WeldeLin.Directions.leftright;
            this.mySpin1.SetButtonColor = System.Drawing.Color.LightSteelBlue;
            this.mySpin1.SetInitialValue = 1000;
            this.mySpin1.SetMax = 60000;
            this.mySpin1.SetMin = 3;
            this.mySpin1.SetSelectColor = System.Drawing.Color.Yellow;
            this.mySpin1.SetSpeed = 1;
            this.mySpin1.Size = new System.Drawing.Size(20, 20);
            this.mySpin1.TabIndex = 3;
            this.mySpin1.DoubleClick += new System.EventHandler(this.FilterGroupPlus_DoubleClick);
            // 
            // textBox1
            // 
            this.textBox1.AutoSize = false;
            this.textBox1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.textBox1.Location = new System.Drawing.Point(21, 22);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(28, 12);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "1000";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // bitmapBox1
            // 
            this.bitmapBox1.B1 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B1")));
            this.bitmapBox1.B2 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B2")));
            this.bitmapBox1.B3 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B3")));
            this.bitmapBox1.B4 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B4")));
            this.bitmapBox1.B5 = ((System.Drawing.Bitmap)(resources.GetObject("bitmapBox1.B5")));
            this.bitmapBox1.B6 = null;
            this.bitmapBox1.B7 = null;
            this.bitmapBox1.B8 = null;
            this.bitmapBox1.B9 = null;
            this.bitmapBox1.ClickChange = false;
            this.bitmapBox1.Index = 0;
            this.bitmapBox1.Location = new System.Drawing.Point(15, 0);
            this.bitmapBox1.Name = "bitmapBox1";
            this.bitmapBox1.Size = new System.Drawing.Size(20, 20);
            this.bitmapBox1.TabIndex = 5;
            this.bitmapBox1.DoubleClick += new System.EventHandler(this.FilterGroupPlus_DoubleClick);
            // 
            // textBox2
            // 
            this.textBox2.AutoSize = false;
            this.textBox2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.textBox2.Location = new System.Drawing.Point(21, 42);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(28, 12);
            this.textBox2.TabIndex = 7;
            this.textBox2.Text = "1000";
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox2.Visible = false;
            this.textBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyDown);
            // 
            // mySpin2
            // 
            this.mySpin2.CurrentValue = 1000;
            this.mySpin2.Decimals = ((short)(1));
            this.mySpin2.ForeColor = System.Drawing.Color.Gray;
            this.mySpin2.Increment = 1;
            this.mySpin2.Location = new System.Drawing.Point(0, 38);
            this.mySpin2.Name = "mySpin2";
            this.mySpin2.SetArrowDirection = WeldeLin.Directions.leftright;
            this.mySpin2.SetButtonColor = System.Drawing.Color.LightSteelBlue;
            this.mySpin2.SetInitialValue = 1000;
            this.mySpin2.SetMax = 60000;
            this.mySpin2.SetMin = 3;
            this.mySpin2.SetSelectColor = System.Drawing.Color.Yellow;
            this.mySpin2.SetSpeed = 1;
            this.mySpin2.Size = new System.Drawing.Size(20, 20);
            this.mySpin2.TabIndex = 6;
            this.mySpin2.Visible = false;
            this.mySpin2.DoubleClick += new System.EventHandler(this.FilterGroupPlus_DoubleClick);
            // 
            // FilterGroupPlus
            // 
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.mySpin2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.bitmapBox1);
            this.Controls.Add(this.mySpin1);
            this.Controls.Add(this.label1);
            this.Name = "FilterGroupPlus";
            this.Size = new System.Drawing.Size(51, 58);
            this.DoubleClick += new System.EventHandler(this.FilterGroupPlus_DoubleClick);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The tile, label, picture and both spinners share this handler, so listeners get one
        /// DoubleClicked with this control as sender; the text boxes are not wired to it.
        /// </summary>
        private void FilterGroupPlus_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClicked();
        }

        public event EventHandler ParamsChanged;
        
        /// <summary>
        /// Raises ParamsChanged with empty arguments, and does nothing when no one is subscribed.
        /// </summary>
        protected virtual void OnParamsChanged()
        {
            EventArgs e = new EventArgs();
            if (ParamsChanged != null)
            {
                ParamsChanged(this, e);
            }
        }

        public event EventHandler DoubleClicked;

        protected virtual void OnDoubleClicked()
        {
            EventArgs e = new EventArgs();
            if (DoubleClicked != null)
            {
                DoubleClicked(this, e);
            }
        }

        private void textBox1_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                double enteredfreq = Convert.ToDouble(textBox1.Text);
                if (enteredfreq >= mySpin1.SetMax)
                {
                    mySpin1.CurrentValue = mySpin1.SetMax;
                }
                else if (enteredfreq <= mySpin1.SetMin)
                {
                    mySpin1.CurrentValue = mySpin1.SetMin;
                }
                else
                {
                    mySpin1.CurrentValue = enteredfreq;
                }
            }
            catch
            {
                textBox1.Text = mySpin1.CurrentValue.ToString();
            }
        }

        /// <summary>
        /// Same commit as textBox1_LostFocus, for the second box and spinner.
        /// </summary>
        private void textBox2_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                double enteredfreq = Convert.ToDouble(textBox2.Text);
                if (enteredfreq >= mySpin2.SetMax)
                {
                    mySpin2.CurrentValue = mySpin2.SetMax;
                }
                else if (enteredfreq <= mySpin2.SetMin)
                {
                    mySpin2.CurrentValue = mySpin2.SetMin;
                }
                else
                {
                    mySpin2.CurrentValue = enteredfreq;
                }
            }
            catch
            {
                textBox2.Text = mySpin2.CurrentValue.ToString();
            }
        }

        private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a bare Return commits; Shift+Return and all
            // other keys pass through untouched.
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                try
                {
                    double enteredfreq = Convert.ToDouble(textBox1.Text);
                    if (enteredfreq >= mySpin1.SetMax)
                    {
                        mySpin1.CurrentValue = mySpin1.SetMax;
                    }
                    else if (enteredfreq <= mySpin1.SetMin)
                    {
                        mySpin1.CurrentValue = mySpin1.SetMin;
                    }
                    else
                    {
                        mySpin1.CurrentValue = enteredfreq;
                    }
                }
                catch
                {
                    textBox1.Text = mySpin1.CurrentValue.ToString();
                }
            }
        }

        private void textBox2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                try
                {
                    double enteredfreq = Convert.ToDouble(textBox2.Text);
                    if (enteredfreq >= mySpin2.SetMax)
                    {
                        mySpin2.CurrentValue = mySpin2.SetMax;
                    }
                    else if (enteredfreq <= mySpin2.SetMin)
                    {
                        mySpin2.CurrentValue = mySpin2.SetMin;
                    }
                    else
                    {
                        mySpin2.CurrentValue = enteredfreq;
                    }
                }
                catch
                {
                    textBox2.Text = mySpin2.CurrentValue.ToString();
                }
            }
        }

        /// <summary>
        /// Both flags give two stacked pairs. UsesFreq1 alone gives one pair shifted 10 pixels
        /// down. UsesFreq1 false hides every input and the label whatever UsesFreq2 is, leaving the
        /// picture centred.
        /// </summary>
        public void ResetControl(bool UsesFreq1, bool UsesFreq2)
        {
            if (UsesFreq1 && UsesFreq2)
            {
                this.mySpin1.Show();
                this.mySpin1.Location = new System.Drawing.Point(0, 18);
                this.mySpin2.Show();
                this.mySpin2.Location = new System.Drawing.Point(0, 38);
                this.textBox1.Show();
                this.textBox1.Location = new System.Drawing.Point(22, 22);
                this.textBox2.Show();
                this.textBox2.Location = new System.Drawing.Point(22, 42);
                this.label1.Show();
                this.label1.Location = new System.Drawing.Point(33, 4);
                this.bitmapBox1.Location = new System.Drawing.Point(15, 0);
            }
            if (UsesFreq1 && !UsesFreq2)
            {
                this.mySpin1.Show();
                this.mySpin1.Location = new System.Drawing.Point(0, 28);
                this.mySpin2.Hide();
                this.textBox1.Show();
                this.textBox1.Location = new System.Drawing.Point(22, 32);
                this.textBox2.Hide();
                this.label1.Show();
                this.label1.Location = new System.Drawing.Point(33, 14);
                this.bitmapBox1.Location = new System.Drawing.Point(15, 10);
            }
            else if (!UsesFreq1)
            {
                this.mySpin2.Hide();
                this.mySpin1.Hide();
                this.textBox2.Hide();
                this.textBox1.Hide();
                this.label1.Hide();
                this.bitmapBox1.Location = new System.Drawing.Point(17, 20);
            }
        }

        /// <summary>
        /// Passes the flag on to the attached settings and has no effect while none are attached.
        /// </summary>
        public void SuspendUpdate(bool bSuspend)
        {
            if (fgsettings != null)
            {
                fgsettings.SuspendUpdate(bSuspend);
            }
        }

        protected bool _bSuspendUpdate;

    }
}
