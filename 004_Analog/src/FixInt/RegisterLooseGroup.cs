namespace Analog.FixInt
{
	using System;
	using Analog.Data;

	/// <summary>
	/// It is a RegisterGroup that do not add register automatically.
	/// </summary>
	public class RegisterLooseGroup : RegisterGroup
	{
		/// <summary>
		/// create group. Register list void.
		/// </summary>
		/// <param name="name"></param>
		public RegisterLooseGroup(string name)
			:
			base(new IRegister[]{})
		{
			this._name = name;
		}
		/// <summary>
		/// create group. Register list void.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="name"></param>
		public RegisterLooseGroup(object owner, string name)
			:
			base(owner , name, new IRegister[]{})
		{
		}

		/// <summary>
		///  add the new ui to the collection. checks for name uniqueness within the collection
		/// </summary>
		/// <param name="ui">the ui to add in the collection</param>
		/// <returns>return true if added or was already there. return false if add failed because 
		/// the ui was a data and name is not unique or the ui is neither a data or a group.</returns>
		public override bool Add(object ui)
		{
			// Adding an item already present counts as success, as in the base group.
			if (List.Contains(ui))
				return true;
			if (ui is IUIData)
			{
				IUIData uiD = (IUIData)ui;
				// Names must be unique in this list; a duplicate is refused rather than replaced.
				if (ContainName(uiD.Name))
					return false;
				AddToList(uiD);
				// Uses AddToList instead of base.Add, then does the same memory-field, contiguity
				// and read-back upkeep.
				FinishAddReg(ui);
				return true;
			}
			if (ui is IUIGroup)
			{
				IUIGroup uiG = (IUIGroup)ui;
				if (ContainName(uiG.Name))
					return false;
				AddToList(uiG);
				FinishAddReg(ui);
				return true;
			}
			return false;
		}
	}
}
