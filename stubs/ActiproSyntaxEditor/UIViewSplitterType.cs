// Stand-in for the commercial ActiproSoftware SyntaxEditor control (not available here):
// only the members that 001_WeldeLin calls, written from those callers.
namespace ActiproSoftware.WinUICore.ViewSplitter
{
	/// <summary>How an editor's view may be split; the stand-in editor has a single view.</summary>
	public enum UIViewSplitterType
	{
		None
	}
}
