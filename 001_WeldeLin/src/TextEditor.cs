/*
 * A RichTextBox that recolours all its text after every change. Each line is cut at spaces, tabs,
 * braces, parentheses and + - * / ; ^, and tokens that exactly match an entry in one of three
 * keyword lists turn blue, red or green. From the point where "//" starts, the rest of the line
 * turns light green in Courier New. Colouring moves the selection, so the change handler saves the
 * caret and selection and restores them afterwards. Setting a keyword list does not recolour by
 * itself; UpdateText runs the pass on demand.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace WeldeLin
{
    /// <summary>
    /// Summary description for TextEditor.
    /// </summary>
    public class TextEditor : System.Windows.Forms.RichTextBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Unlike the red and green arrays, this list must not be null and its items must be
        /// strings, because SetLine reads Count and casts each item.
        /// </summary>
        private ArrayList keywords1 = new ArrayList();
        private bool detect;
        private string[] keywords2;
        private string[] keywords3;

        public TextEditor()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Splitting an empty line yields one empty token, so this only sets the
            // insertion-point colour to black at position 0.
            SetLine(0, "");
            this.TextChanged += new EventHandler(TextEditor_TextChanged);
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

        public bool Detect
        {
            get { return detect; }
            set { detect = value; }
        }

        public ArrayList KeywordsBlue
        {
            get { return keywords1; }
            set { keywords1 = value; }
        }

        public string[] KeywordsRed
        {
            get { return keywords2; }
            set { keywords2 = value; }
        }

        public string[] KeywordsGreen
        {
            get { return keywords3; }
            set { keywords3 = value; }
        }

        public void SetLine(int start, string line)
        {
            // The capturing group makes Regex.Split keep each delimiter as its own piece, so the
            // pieces rebuild the line and pos advances by each piece's length. "x=a+1;" gives
            // "x=a", "+", "1", ";" and an empty tail, at offsets 0, 3, 4, 5, 6. Adjacent
            // delimiters give empty pieces that advance pos by zero.
            Regex r = new Regex(@"([ \t\{\}\(\)\+\-\*/;\^])");
            string[] substrings = r.Split(line);

            int pos = start;

            foreach (string match in substrings)
            {
                SelectionStart = pos;
                SelectionLength = match.Length;
                SelectionColor = Color.Black;
                // This runs before the keyword tests, so keywords inside a comment stay
                // uncoloured. Because '/' is a delimiter, "//" is reached even when it touches a
                // word.
                if (line.Substring(pos - start).StartsWith("//"))
                {
                    string text = Text;
                    int length = line.Length - (pos - start);
                    int a = text.Substring(pos, length).Length;
                    SelectionStart = pos;
                    SelectionLength = length;
                    SelectionColor = Color.LightGreen;
                    this.SelectionFont = new Font("Courier New", 10.0F, FontStyle.Regular);
                    return;
                }

                // Each later match overwrites SelectionColor, so a word in several lists ends up
                // green over red over blue; matching is exact and case-sensitive.
                for (int i = 0; i < keywords1.Count; i++)
                {
                    if ((string)keywords1[i] == match)
                    {
                        SelectionColor = Color.Blue;
                        break;
                    }
                }

                int j = keywords2 == null ? 0 : keywords2.Length;
                for (int i = 0; i < j; i++)
                {
                    if (keywords2[i] == match)
                    {
                        SelectionColor = Color.Red;
                        break;
                    }
                }

                int k = keywords3 == null ? 0 : keywords3.Length;
                for (int i = 0; i < k; i++)
                {
                    if (keywords3[i] == match)
                    {
                        SelectionColor = Color.Green;
                        break;
                    }
                }

                pos += match.Length;
            }
        }

        private void TextEditor_TextChanged(object sender, EventArgs e)
        {
            string text = this.Text;
            int start = this.SelectionStart;
            int length = this.SelectionLength;
            int lineStart = 0;
            // Split removes each '\n', hence the +1 that keeps lineStart on the next line's first
            // character.
            foreach (string line in text.Split('\n')) { SetLine(lineStart, line); lineStart += line.Length + 1; }
            if (start >= 0)
            {
                this.SelectionStart = start;
            }
            else
            {
                this.SelectionStart = this.Text.Length;
            }
            if (length >= 0)
            {
                this.SelectionLength = length;
            }
            else
            {
                this.SelectionLength = 0;
            }
        }

        public void UpdateText()
        {
            TextEditor_TextChanged(this, new EventArgs());
        }
    }
}
