/*
 * Key for a UI data item: ToString joins its group's dotted path and its name, so "x" under group
 * "A" gives "A.x".
 */
using System.Windows.Forms;

namespace Analog.Data.UI
{
	public struct UIDataKey
	{
		public UIGroupKey			Parent;
		public string				UIName;

		public UIDataKey(UIGroupKey parent,string uiName)
		{
			Parent = parent;
			UIName = uiName;
		}

		public string ToStringSmall()
		{
			return "UIData_"+UIName;
		}

		public override string ToString()
		{
			return Parent.ToString()+UIName;
		}
	}
}
