// Stand-in for the commercial ActiproSoftware SyntaxEditor control (not available here):
// only the members that 001_WeldeLin calls, written from those callers.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ActiproSoftware.SyntaxEditor
{
	/// <summary>What set off a parse of a document.</summary>
	[Flags]
	public enum DocumentModificationFlags
	{
		HotSwitchParse = 1
	}

	/// <summary>A change made to a document.</summary>
	public class DocumentModification
	{
		readonly DocumentModificationFlags flags;

		internal DocumentModification(DocumentModificationFlags flags) { this.flags = flags; }

		public bool HasFlag(DocumentModificationFlags flag) => (flags & flag) == flag;
	}

	/// <summary>One line of a document, without its line break.</summary>
	public class DocumentLine
	{
		internal DocumentLine(string text) { Text = text; }

		public string Text { get; }
	}

	/// <summary>The lines of a document.</summary>
	public class DocumentLineCollection
	{
		readonly string[] lines;

		internal DocumentLineCollection(string text) { lines = Document.SplitLines(text); }

		public int Count => lines.Length;

		public DocumentLine this[int index] => new DocumentLine(lines[index]);
	}

	/// <summary>The outlining tree of a document.</summary>
	public class DocumentOutlining
	{
		internal DocumentOutlining(Document document) { RootNode = new OutliningNode(document, null, 0, 0); }

		public OutliningNode RootNode { get; }
	}

	/// <summary>A text held by an editor (or alone), lexed by its language and parsed by its semantic parser.</summary>
	public class Document
	{
		string text = string.Empty;
		SemanticDefaultParser parser;

		public Document()
		{
			Language = new SyntaxLanguage();
			Parse(new DocumentModification(0));
		}

		internal event EventHandler TextChanged;

		internal static string[] SplitLines(string text) => Regex.Split(text, "\r\n|\n|\r");

		/// <summary>The whole text; setting it lexes and parses it again.</summary>
		public string Text
		{
			get { return text; }
			set
			{
				if (value == text) return;
				text = value ?? string.Empty;
				Parse(new DocumentModification(0));
				TextChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>The parser that builds the outlining; setting it parses the text with it at once (a hot switch).</summary>
		public SemanticDefaultParser SemanticParser
		{
			get { return parser; }
			set
			{
				parser = value;
				Parse(new DocumentModification(DocumentModificationFlags.HotSwitchParse));
			}
		}

		public SyntaxLanguage Language { get; }
		public DocumentLineCollection Lines => new DocumentLineCollection(text);
		public TokenCollection Tokens { get; private set; }
		public DocumentOutlining Outlining { get; private set; }

		void Parse(DocumentModification modification)
		{
			Tokens = Language.Tokenize(text);
			Outlining = new DocumentOutlining(this);
			if (parser != null) parser.Parse(this, modification);
		}
	}
}
