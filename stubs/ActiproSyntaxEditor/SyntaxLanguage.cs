// Stand-in for the commercial ActiproSoftware SyntaxEditor control (not available here):
// only the members that 001_WeldeLin calls, written from those callers.
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ActiproSoftware.SyntaxEditor
{
	/// <summary>A lexed piece of a document: its key names what it is.</summary>
	public class Token
	{
		internal Token(string key, string text, int startOffset)
		{
			Key = key;
			Text = text;
			StartOffset = startOffset;
		}

		public string Key { get; }
		public string Text { get; }
		internal int StartOffset { get; }
		internal int EndOffset => StartOffset + Text.Length;
	}

	/// <summary>The tokens of a document in text order.</summary>
	public class TokenCollection : IEnumerable<Token>
	{
		readonly List<Token> tokens = new List<Token>();

		internal void Add(Token token) { tokens.Add(token); }

		public int Count => tokens.Count;

		public Token this[int index] => tokens[index];

		/// <summary>The index of the token that holds the offset, or -1.</summary>
		public int IndexOf(int offset)
		{
			int low = 0, high = tokens.Count - 1;
			while (low <= high)
			{
				int mid = (low + high) / 2;
				if (offset < tokens[mid].StartOffset) high = mid - 1;
				else if (offset >= tokens[mid].EndOffset && mid < tokens.Count - 1) low = mid + 1;
				else return offset <= tokens[mid].EndOffset ? mid : -1;
			}
			return -1;
		}

		public IEnumerator<Token> GetEnumerator() => tokens.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => tokens.GetEnumerator();
	}

	/// <summary>Reads a token collection one token at a time.</summary>
	public class TokenStream
	{
		readonly TokenCollection tokens;

		internal TokenStream(TokenCollection tokens) { this.tokens = tokens; }

		internal int Position { get; set; }

		/// <summary>The token at the current position, without moving on.</summary>
		public Token Peek() => tokens[Position];
	}

	/// <summary>
	/// The lexer of a C-like document: #region/#endregion directives, /* */ and /// comments,
	/// words, numbers and operators.
	/// </summary>
	public class SyntaxLanguage
	{
		static readonly Regex lexer = new Regex(
			@"(?m)^(?<ws>[ \t]*)(?<dir>#region|#endregion)\b(?<dirtext>[^\r\n]*)(?<dirend>\r\n|\n|\r|$)" +
			@"|(?<mlstart>/\*)(?<mltext>(?s:.*?))(?<mlend>\*/|\z)" +
			@"|(?<xmlstart>///)(?<xmltext>[^\r\n]*)" +
			@"|(?<cstart>//)(?<ctext>[^\r\n]*)" +
			@"|(?<nl>\r\n|\n|\r)|(?<ws2>[ \t]+)|(?<num>\d+(\.\d+)?)|(?<id>\w+)|(?<op>.)");

		static readonly string[,] keys =
		{
			{ "ws", "WhitespaceToken" }, { "dirtext", "PreProcessorDirectiveTextToken" }, { "dirend", "PreProcessorDirectiveEndToken" },
			{ "mlstart", "MultiLineCommentStartToken" }, { "mltext", "MultiLineCommentTextToken" }, { "mlend", "MultiLineCommentEndToken" },
			{ "xmlstart", "XMLCommentStartToken" }, { "xmltext", "XMLCommentTextToken" },
			{ "cstart", "CommentStartToken" }, { "ctext", "CommentTextToken" },
			{ "nl", "LineTerminatorToken" }, { "ws2", "WhitespaceToken" }, { "num", "NumberToken" }, { "id", "IdentifierToken" }, { "op", "OperatorToken" }
		};

		internal TokenCollection Tokenize(string text)
		{
			TokenCollection tokens = new TokenCollection();
			foreach (Match m in lexer.Matches(text))
			{
				for (int k = 0; k < keys.GetLength(0); k++)
				{
					Group g = m.Groups[keys[k, 0]];
					if (g.Success && (g.Length > 0 || keys[k, 0] == "dirend" && g.Index == text.Length))
						tokens.Add(new Token(keys[k, 1], g.Value, g.Index));
					if (k == 0 && m.Groups["dir"].Success)
						tokens.Add(new Token(m.Groups["dir"].Value == "#region" ? "RegionPreProcessorDirectiveStartToken"
							: "EndRegionPreProcessorDirectiveStartToken", m.Groups["dir"].Value, m.Groups["dir"].Index));
				}
			}
			return tokens;
		}
	}
}
