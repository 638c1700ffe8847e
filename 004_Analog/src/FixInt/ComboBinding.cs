namespace Analog.FixInt {
	using System;
	using System.Windows.Forms;
	using System.Collections;
	using Analog.Data;
	using Analog.Data.UI;
	
	/// <summary>
	///  ComboBinding has two constructors that completely setup the ComboBox and then call base constructor.
	/// Important information is built with FormatBinding on valueOnly so don't instantiate special values converter 
	/// </summary>
	public class ComboBinding : FormatBinding
	{
		private bool valOnly;

		/// <summary>
		/// simple constructor to custom construct the comboxes with special ueis, typically if no ComboBox available.
		/// this constructor is that of System.Windows.Forms.Binding
		/// </summary>
		/// <param name="property"></param>
		/// <param name="dataSource"></param>
		/// <param name="dataMember"></param>
		/// <param name="aformat"></param>
		/// <param name="valueOnly"></param>
		public ComboBinding(string property, object dataSource, string dataMember, string aformat, bool valueOnly)
			:
		base(property, dataSource, dataMember, aformat)
		{
			valOnly = valueOnly;
		}
		/// <summary>
		/// full base constructor. Binds a combobox to a list of IUIData with optional format. 
		/// For a category to be propagated the same category must have been initialized on the UIBase class.
		/// </summary>
		/// <param name="comboBox">the combobox</param>
		/// <param name="dataSource">the UIBase (ChipBase)</param>
		/// <param name="display">the list of available choice for the combo</param>
		/// <param name="dataMember">normally constant : DataMemberName.Values or DataMemberName.Valued</param>
		/// <param name="aformat"> a specific format can be applied. empty "" for uniformised format</param>
		/// <param name="valueOnly"> display the data as Name or Value</param>
		public ComboBinding(System.Windows.Forms.ComboBox comboBox, object dataSource, IList display, string dataMember, string aformat, bool valueOnly)
			:
			base("SelectedValue", dataSource, dataMember, aformat)
		{
			// DataSource must be set before DisplayMember and ValueMember so the member names
			// resolve against the list items.
			comboBox.DataSource = display;
			if (valueOnly)
				comboBox.DisplayMember = "Data";
			else
				if (aformat == "")
				comboBox.DisplayMember = "Name";
			else
				comboBox.DisplayMember = "NameData";
			this.valOnly = valueOnly;
			// Each item stands for itself as the selected value, so the bound source receives the
			// list item.
			comboBox.ValueMember = "This";
			comboBox.SelectedIndexChanged += new EventHandler(IndexChanged);
			comboBox.CausesValidation=true;
		}
		
		protected void IndexChanged(object sender, System.EventArgs e)
		{
			Control c = base.Control;
			// Pushes the selection at once instead of waiting for validation, and only for the
			// bound control.
			if (sender == c)
				this.UpdateSource();
		}
	}
	
}
