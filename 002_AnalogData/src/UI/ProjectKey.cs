/*
 * Value key for a project: ToString gives the name followed by a dot, ToStringSmall prefixes
 * "Project_", and Parent starts empty.
 */
namespace Analog.Data.UI
{
	public struct ProjectKey
	{
		public static ProjectKey  Empty = new ProjectKey(string.Empty);

		public UIGroupKey			Parent;
		public string				Name;

		public ProjectKey(string name)
		{
			Parent = UIGroupKey.Empty;
			Name = name;
		}

		public string ToStringSmall()
		{
			return "Project_"+Name;
		}

		public override string ToString()
		{
			return Name+".";
		}
	}
}
