// Stand-in for the commercial ActiproSoftware SyntaxEditor control (not available here):
// only the members that 001_WeldeLin calls, written from those callers.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ActiproSoftware.WinUICore.ViewSplitter;

namespace ActiproSoftware.SyntaxEditor
{
	/// <summary>How the lines of a saved file end.</summary>
	public enum LineEndStyle
	{
		/// <summary>The line end of the system the program runs on.</summary>
		System
	}

	/// <summary>
	/// A text editor control: a multi-line text box with a line-number margin that marks the lines changed
	/// since the text was last set, loaded or saved. Its Document holds the same text.
	/// </summary>
	public class SyntaxEditor : Control
	{
		readonly TextBox textBox = new TextBox();
		string[] unmodifiedLines = { string.Empty };
		bool lineNumberMarginVisible;
		int lineNumberMarginWidth = 40;

		public SyntaxEditor()
		{
			Document = new Document();
			textBox.Multiline = true;
			textBox.AcceptsReturn = true;
			textBox.AcceptsTab = true;
			textBox.WordWrap = false;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.BorderStyle = BorderStyle.None;
			textBox.TextChanged += delegate { Document.Text = textBox.Text; Invalidate(); };
			Document.TextChanged += delegate { if (textBox.Text != Document.Text) textBox.Text = ToEditorLineEnds(Document.Text); };
			// A text box tells nothing of its scrolling: the margin follows after keys and mouse.
			textBox.KeyUp += delegate { Invalidate(); };
			textBox.MouseUp += delegate { Invalidate(); };
			textBox.MouseWheel += delegate { Invalidate(); };
			Controls.Add(textBox);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Document Document { get; }

		/// <summary>Whether lines changed since the text was last set, loaded or saved get a mark in the margin.</summary>
		public bool LineModificationMarkingEnabled { get; set; }

		public bool LineNumberMarginVisible
		{
			get { return lineNumberMarginVisible; }
			set { lineNumberMarginVisible = value; PerformLayout(); Invalidate(); }
		}

		public int LineNumberMarginWidth
		{
			get { return lineNumberMarginWidth; }
			set { lineNumberMarginWidth = value; PerformLayout(); Invalidate(); }
		}

		/// <summary>The view is never split.</summary>
		public UIViewSplitterType SplitterType { get; set; }

		public override string Text
		{
			get { return textBox.Text; }
			set
			{
				textBox.Text = ToEditorLineEnds(value ?? string.Empty);
				unmodifiedLines = Document.SplitLines(textBox.Text);
				Invalidate();
			}
		}

		public void LoadFile(string path)
		{
			Text = File.ReadAllText(path);
		}

		public void SaveFile(string path, LineEndStyle lineEndStyle)
		{
			string[] lines = Document.SplitLines(Document.Text);
			File.WriteAllText(path, string.Join(Environment.NewLine, lines));
			unmodifiedLines = lines;
			Invalidate();
		}

		static string ToEditorLineEnds(string text) => string.Join(Environment.NewLine, Document.SplitLines(text));

		int MarginWidth => lineNumberMarginVisible ? lineNumberMarginWidth : 0;

		protected override void OnLayout(LayoutEventArgs e)
		{
			textBox.SetBounds(MarginWidth, 0, Math.Max(0, Width - MarginWidth), Height);
			base.OnLayout(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (MarginWidth == 0) return;
			string[] lines = Document.SplitLines(textBox.Text);
			// Lines are placed from where the text box shows its first and second line, so scrolling moves them too.
			int top = textBox.Text.Length == 0 ? 0 : textBox.GetPositionFromCharIndex(0).Y;
			int second = lines.Length < 2 ? -1 : textBox.GetFirstCharIndexFromLine(1);
			int lineHeight = second > 0 && second < textBox.TextLength ? textBox.GetPositionFromCharIndex(second).Y - top : 0;
			if (lineHeight <= 0) lineHeight = Font.Height;
			int first = Math.Max(0, -top / lineHeight);
			using (Brush numbers = new SolidBrush(SystemColors.GrayText))
			{
				for (int line = first; line < lines.Length && top + line * lineHeight < Height; line++)
				{
					int y = top + line * lineHeight;
					e.Graphics.DrawString((line + 1).ToString(), Font, numbers, 0, y);
					if (LineModificationMarkingEnabled && (line >= unmodifiedLines.Length || lines[line] != unmodifiedLines[line]))
						e.Graphics.FillRectangle(Brushes.Gold, MarginWidth - 4, y, 3, lineHeight);
				}
			}
		}
	}
}
