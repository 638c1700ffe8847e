/*
 * Sets a script on a syntax editor, attaches the semantic parser and checks the outline tree it
 * builds, then edits the text and checks the tree from the new parse.
 */
using System.Collections.Generic;
using ActiproSoftware.SyntaxEditor;

namespace Tests
{
    public class OutliningParserTests
    {
        /// <summary>
        /// Holds a doc comment, a region with a padded label that wraps a block comment and a
        /// nested region, and an unnamed region.
        /// </summary>
        const string Script =
            "/// <summary>\n/// Filters\n/// </summary>\n" +
            "#region Filters  \na = b;\n/* long\n   comment */\n  #region Inner\nc = 1;\n  #endregion\n#endregion\n" +
            "#region\nd = 2;\n#endregion\n";

        // Each node as its collapsed text, collapsed or not, and its children in brackets.
        static string Tree(IList<OutliningNode> nodes) =>
            string.Join(",", nodes.Select(n => n.CollapsedText + (n.Collapsed ? "-" : "+") + (n.Children.Count > 0 ? "[" + Tree(n.Children) + "]" : "")));

        [Fact]
        public void RegionsNestCollapseOnTheSwitchAndShowTheirLabelsAndCommentsShowAMarker()
        {
            SyntaxEditor editor = new SyntaxEditor();
            editor.Text = Script;
            editor.Document.SemanticParser = new SigmaDspParser();
            Assert.Equal("/**/+,Filters-[/**/+,Inner-],-", Tree(editor.Document.Outlining.RootNode.Children));

            // An edit parses the text again and collapses nothing.
            editor.Text = "#region Open\nx = 1;\n";
            OutliningNode open = editor.Document.Outlining.RootNode.Children.Single();
            Assert.Equal("Open+", Tree(new[] { open }));
        }
    }
}
