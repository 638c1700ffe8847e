/*
 * Edits a number format written as integer and fractional widths joined by a dot, such as "5.23".
 * The IntegerWidth and FractionalWidth setters each rebuild Text and format from both stored
 * widths. Pressing Enter or leaving the box parses the typed text, accepts it only if the two
 * widths total at most 28, then raises FormatChanged. On failure it resets to 5.23 and shows a
 * warning. Key presses are filtered so letters and most punctuation never reach the text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Text box for entering a number format as integer and fractional widths.
	/// </summary>
	public class FormatTextBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private string format;
        private int intwidth;
        private int fracwidth;

        public string Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;

                // For "7.2", IntegerWidth becomes 7 and then FractionalWidth becomes 2, so Text
                // briefly shows "7." plus the old fraction. Text without a dot or with a
                // non-number throws out of this setter.
                string[] temp = format.Split('.');
                IntegerWidth = int.Parse(temp[0]);
                FractionalWidth = int.Parse(temp[1]);

                this.Text = format;
            }
        }
        public int IntegerWidth
        {
            get
            {
                return intwidth;
            }
            set
            {
                intwidth = value;
                // Text is rebuilt from both widths, so setting only the integer width keeps the
                // current fraction.
                this.Text = intwidth.ToString() + "." + fracwidth.ToString();
                format = this.Text;
            }
        }
        public int FractionalWidth
        {
            get
            {
                return fracwidth;
            }
            set
            {
                fracwidth = value;
                this.Text = intwidth.ToString() + "." + fracwidth.ToString();
                format = this.Text;
            }
        }
        public FormatTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            this.KeyDown +=new KeyEventHandler(OnKeyDown);
            this.LostFocus += new EventHandler(NumericTextBox_LostFocus);
		}
        public FormatTextBox(int intWidth, int fracWidth)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.KeyDown += new KeyEventHandler(OnKeyDown);
            this.LostFocus += new EventHandler(NumericTextBox_LostFocus);
            // Each setter rewrites Text, so the box ends up showing "intWidth.fracWidth".
            IntegerWidth = intWidth;
            FractionalWidth = fracWidth;
        }
        
        /// <summary>
        /// On Enter, "12.4" is accepted and raises FormatChanged, while "3.30" totals 33 and is
        /// reset to 5.23 with a warning.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                try
                {
                    string[] temp = this.Text.Split('.');

                    if (temp.Length == 2)
                    {
                        IntegerWidth = int.Parse(temp[0]);
                        FractionalWidth = int.Parse(temp[1]);
                    }
                    else
                        throw new Exception();

                    // The sum is checked after both setters have already stored the widths; the
                    // catch block then overwrites them.
                    if (intwidth + fracwidth > 28)
                        throw new Exception();

                    this.Text = intwidth.ToString() + "." + fracwidth.ToString();
                    OnFormatChanged();
                }
                catch
                {
                    IntegerWidth = 5;
                    FractionalWidth = 23;
                    this.Text = intwidth.ToString() + "." + fracwidth.ToString();
                    MessageBox.Show("Invalid format specified.", "Invalid Format Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// '-' and '.' pass even though they count as punctuation. Letters, other punctuation and
        /// separators such as space are blocked, while digits and control keys such as Backspace
        /// pass.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (e.KeyChar == '-')
            {
                e.Handled = false;
                return;
            }
            if (e.KeyChar == '.')
            {
                e.Handled = false;
                return;
            }
            if (char.IsLetter(e.KeyChar) || char.IsPunctuation(e.KeyChar) || char.IsSeparator(e.KeyChar))
                e.Handled = true;
            else
                e.Handled = false;
        }
        private EventHandler FormatChangedEvent;
        public event EventHandler FormatChanged
        {
            add
            {
                FormatChangedEvent += value;
            }
            remove
            {
                FormatChangedEvent -= value;
            }
        }
        protected virtual void OnFormatChanged()
        {
            EventArgs e = new EventArgs();
            if (FormatChangedEvent != null)
                FormatChangedEvent(this, e);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

        /// <summary>
        /// Same validation as on Enter, but with no check on the number of parts; text without a
        /// dot fails on the missing fractional part and falls back to 5.23.
        /// </summary>
        private void NumericTextBox_LostFocus(object sender, EventArgs e)
        {
            try
            {
                string[] temp = this.Text.Split('.');
                IntegerWidth = int.Parse(temp[0]);
                FractionalWidth = int.Parse(temp[1]);

                if (intwidth + fracwidth > 28)
                    throw new Exception();

                this.Text = intwidth.ToString() + "." + fracwidth.ToString();
                OnFormatChanged();
            }
            catch
            {
                IntegerWidth = 5;
                FractionalWidth = 23;
                this.Text = intwidth.ToString() + "." + fracwidth.ToString();
                MessageBox.Show("Invalid format specified.", "Invalid Format Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
	}
}
