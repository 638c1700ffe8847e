// Stand-in for the commercial ActiproSoftware SyntaxEditor control (not available here):
// only the members that 001_WeldeLin calls, written from those callers.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ActiproSoftware.SyntaxEditor
{
	/// <summary>Whether a parser builds outlining nodes from the actions of its tokens.</summary>
	public enum AutomaticOutliningSupportType
	{
		None,
		Node
	}

	/// <summary>What a token does to the outlining.</summary>
	public enum OutliningNodeAction
	{
		None,
		CreateAndStartNode,
		StopCurrentNode
	}

	/// <summary>A collapsible range of a document: a region or a comment block.</summary>
	public class OutliningNode
	{
		internal readonly List<OutliningNode> children = new List<OutliningNode>();

		internal OutliningNode(Document document, string key, int startOffset, int endOffset)
		{
			Document = document;
			Key = key;
			StartOffset = startOffset;
			EndOffset = endOffset;
		}

		public Document Document { get; }
		public string Key { get; }
		public int StartOffset { get; }
		internal int EndOffset { get; set; }
		/// <summary>The text shown in place of the node while it is collapsed.</summary>
		public string CollapsedText { get; set; } = "...";
		public bool Collapsed { get; private set; }
		public IList<OutliningNode> Children => children.AsReadOnly();

		/// <summary>Collapses every node below this one whose key is the one given.</summary>
		public void CollapseDescendants(string key)
		{
			foreach (OutliningNode child in children)
			{
				if (child.Key == key) child.Collapsed = true;
				child.CollapseDescendants(key);
			}
		}

		internal bool Contains(OutliningNode node) => StartOffset <= node.StartOffset && node.EndOffset <= EndOffset;
	}

	/// <summary>
	/// The base of a semantic parser: after each lexing of a document it builds the outlining tree from the
	/// comment blocks that span lines and from the nodes its tokens start and stop, sets each node's collapsed
	/// text and calls PostParse.
	/// </summary>
	public class SemanticDefaultParser
	{
		public virtual AutomaticOutliningSupportType AutomaticOutliningSupportType => AutomaticOutliningSupportType.None;

		public virtual void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
		}

		public virtual void PostParse(Document document, DocumentModification modification, SyntaxLanguage rootLanguage)
		{
		}

		public virtual void SetOutliningNodeCollapsedText(OutliningNode node)
		{
		}

		internal void Parse(Document document, DocumentModification modification)
		{
			string text = document.Text;
			TokenCollection tokens = document.Tokens;
			List<OutliningNode> nodes = new List<OutliningNode>();
			if (AutomaticOutliningSupportType == AutomaticOutliningSupportType.Node)
			{
				Stack<OutliningNode> open = new Stack<OutliningNode>();
				TokenStream stream = new TokenStream(tokens);
				OutliningNode xml = null;
				for (int i = 0; i < tokens.Count; i++)
				{
					Token token = tokens[i];
					if (token.Key == "MultiLineCommentStartToken")
					{
						int j = i;
						while (j + 1 < tokens.Count && (tokens[j + 1].Key == "MultiLineCommentTextToken" || tokens[j + 1].Key == "MultiLineCommentEndToken")) j++;
						nodes.Add(new OutliningNode(document, "MultiLineComment", token.StartOffset, tokens[j].EndOffset));
					}
					else if (token.Key == "XMLCommentStartToken")
					{
						// Consecutive /// lines make one block.
						int end = i + 1 < tokens.Count && tokens[i + 1].Key == "XMLCommentTextToken" ? tokens[i + 1].EndOffset : token.EndOffset;
						if (xml != null && Regex.IsMatch(text.Substring(xml.EndOffset, token.StartOffset - xml.EndOffset), @"^[ \t]*(\r\n|\n|\r)[ \t]*$"))
							xml.EndOffset = end;
						else
							nodes.Add(xml = new OutliningNode(document, "XMLComment", token.StartOffset, end));
					}
					stream.Position = i;
					string key = null;
					OutliningNodeAction action = OutliningNodeAction.None;
					GetTokenOutliningAction(stream, ref key, ref action);
					if (action == OutliningNodeAction.CreateAndStartNode)
					{
						OutliningNode node = new OutliningNode(document, key, token.StartOffset, text.Length);
						open.Push(node);
						nodes.Add(node);
					}
					else if (action == OutliningNodeAction.StopCurrentNode && open.Count > 0 && open.Peek().Key == key)
						open.Pop().EndOffset = token.EndOffset;
				}
				// Comment blocks on one line have nothing to collapse.
				nodes.RemoveAll(n => (n.Key == "MultiLineComment" || n.Key == "XMLComment")
					&& text.Substring(n.StartOffset, n.EndOffset - n.StartOffset).IndexOfAny(new[] { '\r', '\n' }) < 0);
			}
			OutliningNode root = document.Outlining.RootNode;
			root.EndOffset = text.Length;
			foreach (OutliningNode node in nodes)   // in order of their start
			{
				OutliningNode parent = root;
				while (parent.children.Count > 0 && parent.children[parent.children.Count - 1].Contains(node))
					parent = parent.children[parent.children.Count - 1];
				parent.children.Add(node);
			}
			SetCollapsedTexts(root);
			PostParse(document, modification, document.Language);
		}

		void SetCollapsedTexts(OutliningNode parent)
		{
			foreach (OutliningNode node in parent.children)
			{
				SetOutliningNodeCollapsedText(node);
				SetCollapsedTexts(node);
			}
		}
	}
}
