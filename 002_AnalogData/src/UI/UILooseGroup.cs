namespace Analog.Data.UI
{
  using System;
  /// <summary>A Loose collection of IUIData</summary>
  public class UILooseGroup : UIGroup
  {
    /// <summary>Create a Group of UI Objects</summary>
    ///<param name="name">Same as Name</param>
    public UILooseGroup(string name)
    {
      this._name = name;
    }

		/// <summary>Create a root level Group of UI Objects with reference to Parent Object</summary>
    /// <param name="owner">Parent Object</param>
		///<param name="name">Root Level IUIEntities </param>
    public UILooseGroup(object owner, string name):
      base(owner, name)
    {
    }
    
    public override bool Add(object ui)
    {
      // An object already in the list counts as added and returns true without being stored twice.
      if (this.List.Contains(ui))
        return true;
			if (ui is IUIData)
			{
        IUIData z = (IUIData) ui;
        // Names are unique within the group. A different object whose name is already taken is
        // refused with false.
        if(this.ContainName(z.Name))
          return false;
				AddToList(z);
				return true;
			}
			if (ui is IUIGroup)
			{
        IUIGroup z = (IUIGroup) ui;
				if(this.ContainName(z.Name))
          return false;
				AddToList(z);
				return true;
			}
      // Objects that are neither IUIData nor IUIGroup are not stored, yet still report true.
      return true;
    }
  }
}
