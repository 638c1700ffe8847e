/*
 * Key for a UI group that forms a dotted path. ToString prefixes each parent's path until it
 * reaches Empty, compared by reference, so "B" under "A" gives "A.B." and an empty name gives "".
 */
namespace Analog.Data.UI
{
	public class UIGroupKey
	{
		public static UIGroupKey Empty = new UIGroupKey(null,string.Empty);
		public UIGroupKey			Parent;
		public string				UIName;

		public UIGroupKey(string uiName)
		{
			Parent = Empty;
			UIName = uiName;
		}

		public UIGroupKey(UIGroupKey parent,string uiName)
		{
			Parent = parent;
			UIName = uiName;
		}

		public string ToStringSmall()
		{
			return "UIGroup_"+UIName;
		}

		public override string ToString()
		{
			if (UIName=="")
				return "";
			if(Parent==Empty)
				return UIName+".";
			else
				return Parent.ToString()+UIName+".";
		}

	}
}
