using System;
using ActiproSoftware.SyntaxEditor;

namespace WeldeLin
{
	/// <summary>
	///  The parser that handles language specific parsing in the sigma studio documents
	/// </summary>
	public class SigmaDspParser : SemanticDefaultParser
	{
		/// <summary>
		/// Constructor of the class <see cref="SigmaDspParser"/>.
		/// </summary>
		public SigmaDspParser() : base()
		{
		}

		/// <summary>
		/// Gets the automatic outlining support provided by this <see cref="IParser"/>.
		/// </summary>
		/// <returns>One of the <see cref="AutomaticOutliningSupportType"/> enumeration values.</returns>
		public override AutomaticOutliningSupportType AutomaticOutliningSupportType
		{
			get
			{
				return AutomaticOutliningSupportType.Node;
			}
		}

		/// <summary>
		/// Gets the outlining action that should be performed on a specified token.
		/// </summary>
		/// <param name="tokenStream"><see cref="TokenStream"/> that is positioned at the token to be checked.</param>
		/// <param name="outliningKey">The outlining key of an outlining node used for outlining actions.</param>
		/// <param name="tokenAction">One of the <see cref="OutliningNodeAction"/> enumeration values representing the action that is required by the token.</param>
		public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
			Token thisToken = tokenStream.Peek();

			switch (thisToken.Key)
			{
				case "RegionPreProcessorDirectiveStartToken":
				{
					// Start and end directives share one key so that the end token closes the node
					// the start token opened.
					outliningKey = "RegionPreProcessorDirective";
					tokenAction = OutliningNodeAction.CreateAndStartNode;
					break;
				}
				case "EndRegionPreProcessorDirectiveStartToken":
				{
					outliningKey = "RegionPreProcessorDirective";
					tokenAction = OutliningNodeAction.StopCurrentNode;
					break;
				}
			}
		}

		/// <summary>
		/// Gets called after the document has been parsed and during hot-switching of parsers.
		/// </summary>
		/// <param name="document">The <see cref="Document"/> that was parsed.</param>
		/// <param name="modification">The <see cref="DocumentModification"/> that triggered the parsing operation, or null if triggered by other means.</param>
		/// <param name="rootLanguage">The root language for the document.</param>
		public override void PostParse(Document document, DocumentModification modification, SyntaxLanguage rootLanguage)
		{
			// Collapsing happens only when the parser is hot-switched, not on every edit, so
			// regions the user has expanded stay open while typing.
			if ((modification != null) && (modification.HasFlag(DocumentModificationFlags.HotSwitchParse)))
			{
				// Collapse all PreProcessorDirective nodes
				document.Outlining.RootNode.CollapseDescendants("RegionPreProcessorDirective");
			}
		}

		/// <summary>
		/// Sets the collapsed text of the specified node.
		/// </summary>
		/// <param name="node"><see cref="OutliningNode"/> whose <see cref="OutliningNode.CollapsedText"/> should be set.</param>
		public override void SetOutliningNodeCollapsedText(OutliningNode node)
		{
			TokenCollection tokens = node.Document.Tokens;
			// The token found at the node's start offset decides which summary text is shown.
			int index = tokens.IndexOf(node.StartOffset);
			switch (tokens[index].Key)
			{
				case "MultiLineCommentStartToken":
				case "XMLCommentStartToken":
				{
					// Comment blocks all collapse to the same fixed marker instead of showing
					// their content.
					node.CollapsedText = "/**/";
					break;
				}

				case "RegionPreProcessorDirectiveStartToken":
				{
					string collapsedText = string.Empty;
					// The region's summary is built from the tokens after the directive keyword up
					// to the end of the directive; if no end token is found, the rest of the
					// document is used.
					while (++index < tokens.Count)
					{
						if (tokens[index].Key == "PreProcessorDirectiveEndToken") break;
						collapsedText += tokens[index].Text;
					}
					// If the region has no label, the collapsed text is empty after trimming.
					node.CollapsedText = collapsedText.Trim();
					break;
				}
			}
		}
	}
}
