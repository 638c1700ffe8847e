/*
 * Tests the equation-entry controls. TextEditor colours text using three keyword lists plus a rule
 * for comments. DumbFunctionParser turns a typed formula into C# Math calls, replacing each
 * variable with an indexed array entry. The controls are hosted on a form through the UserInput
 * helpers (Host, Raise, CloseNextDialog), so behaviour that needs a window handle can run.
 */
using static Tests.UserInput;
namespace Tests
{
    public class EquationEditingTests
    {
        /// <summary>
        /// Selects the first occurrence of the text and reads its colour. Only the first match
        /// counts, so "x" checks the x at the very start of the editor text.
        /// </summary>
        static Color ColourAt(RichTextBox box, string text)
        {
            box.SelectionStart = box.Text.IndexOf(text);
            box.SelectionLength = text.Length;
            return box.SelectionColor;
        }

        [Fact]
        public void TextEditorColoursKeywordsAndComments()
        {
            // KeywordsBlue is filled by adding to it, while KeywordsRed and KeywordsGreen are
            // given whole arrays.
            TextEditor editor = new TextEditor { Multiline = true, Size = new System.Drawing.Size(200, 80) };
            editor.KeywordsBlue.Add("pi");
            editor.KeywordsRed = new[] { "+" };
            editor.KeywordsGreen = new[] { "sin" };
            using (Form f = Host(editor))
            {
                // Everything from "//" to the end of the line is expected in LightGreen. Unlisted
                // names and punctuation such as x and ")" stay Black.
                editor.Text = "x // note\nsin(pi)+x";
                Assert.Equal(Color.Green.ToArgb(), ColourAt(editor, "sin").ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), ColourAt(editor, "pi").ToArgb());
                Assert.Equal(Color.Red.ToArgb(), ColourAt(editor, "+").ToArgb());
                Assert.Equal(Color.Black.ToArgb(), ColourAt(editor, "x").ToArgb());
                Assert.Equal(Color.Black.ToArgb(), ColourAt(editor, ")").ToArgb());
                Assert.Equal(Color.LightGreen.ToArgb(), ColourAt(editor, "// note").ToArgb());
            }
        }

        [Fact]
        public void FunctionParserTurnsATypedFormulaIntoCSharp()
        {
            DumbFunctionParser parser = new DumbFunctionParser();
            using (Form f = Host(parser))
            {
                parser.Variables = new ArrayList { "x", "y" };
                int changed = 0, verify = 0;
                parser.FunctionChanged += (s, e) => changed++;
                parser.VerifyRequested += (s, e) => verify++;
                parser.FunctionString = "sin(x)^2 + ln(y)";
                // Raise calls the protected OnKeyDown. A Return press is expected to raise
                // VerifyRequested exactly once.
                Raise(parser, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.True(changed > 0);
                Assert.Equal(1, verify);
                // ln maps to Math.Log with base Math.E and ^ maps to Math.Pow. x and y become
                // variables[0] and variables[1], indexed by their position in Variables.
                Assert.Equal("Math.Pow(Math.Sin(variables[0]),2) + Math.Log(variables[1], Math.E)",
                    DumbFunctionParser.ParseEquation(parser.FunctionString, parser.Variables));
            }
        }

        [Fact]
        public void ParserHandlesRepeatedPowersAndLogsAndFlagsWhatItCannotParse()
        {
            ArrayList v = new ArrayList { "x", "y" };
            Assert.Equal("Math.Log(variables[0], Math.E)*Math.Log(variables[1], Math.E)", DumbFunctionParser.ParseEquation("ln(x)*ln(y)", v));
            Assert.Equal("Math.Pow(Math.Sin(variables[0]),2)+Math.Pow(Math.Cos(variables[1]),2)", DumbFunctionParser.ParseEquation("sin(x)^2+cos(y)^2", v));
            Assert.Equal("Math.Pow(2,(variables[0]))+Math.Pow(3,(variables[1]))", DumbFunctionParser.ParseEquation("2^(x)+3^(y)", v));
            // A number written with a leading dot gains a zero, so ".5" becomes "0.5"; "3.5" is
            // left as it is.
            Assert.Equal("Math.Pow(variables[0],0.5)*3.5", DumbFunctionParser.ParseEquation("x^.5*3.5", v));
            Assert.Equal("Math.Sin(variables[0])*0.5+Math.Log(0.25, Math.E)", DumbFunctionParser.ParseEquation("sin(x)*.5+ln(.25)", v));
            // An unbalanced parenthesis yields null instead of a string.
            Assert.Null(DumbFunctionParser.ParseEquation("2^(x", v));
            using (Form f = Host())
            {
                // A power with a parenthesised base is expected to open a dialog. The timer from
                // CloseNextDialog closes it, and the timer is no longer enabled afterwards.
                Timer closer = CloseNextDialog(f);
                DumbFunctionParser.ParseEquation("(x)^(y)", v);
                Assert.False(closer.Enabled);
            }
        }
    }
}
