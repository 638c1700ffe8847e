/*
 * Binds a ComboBox's Text to a data source through UIBindingFormat. It also fills the box's item
 * list from a display array, showing a NameInt by its Name when the format is "T".
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;

namespace Analog.Data.UI
{
	/// <summary>
	/// Description résumée de UIBindingComboName.
	/// </summary>
	public class UIBindingComboName : UIBindingFormat
	{
		protected internal bool valOnly = false;

		public UIBindingComboName(ComboBox comboBox, object dataSource, object [] display, string dataMember, string format,bool valueOnly)
			:base(comboBox,"Text",dataSource,dataMember,format)
		{
            if(display != null) DisplayListChange(comboBox,display,format);
		}
		
		public void DisplayListChange(ComboBox comboBox, object [] displayList, string format)
		{
		    // Replaces all existing items. With format "T" a NameInt shows its Name and anything
		    // else its ToString; a null entry throws.
		    comboBox.Items.Clear();
            string temp;
		    foreach(object o in displayList)
		    {
		        if(o is NameInt && format == "T")
		        {
                    temp = ((NameInt) o).Name;
		            comboBox.Items.Add(temp);
		        }
		        else
		            comboBox.Items.Add(o.ToString());
            }
        }

		public static EventHandler QuickBond(object ctrl, string property, object dataSource, object [] display, string dataMember, string format, bool valueOnly)
		{
			if(property == string.Empty)
			{
				if(ctrl is ComboBox)
				{
					// The display list is used only on this path; with a named property a plain
					// UIBindingFormat is created and display is ignored.
					UIBindingComboName uiCombo = new UIBindingComboName((ComboBox) ctrl,dataSource,display,dataMember,format,valueOnly);
					((ComboBox) ctrl).TextChanged += uiCombo.Bind();
					return null;				
				}
				else throw new Exception("Control : " + ctrl.ToString()+ " is not a comboBox ");
			}
			else
			{
				UIBindingFormat uibond = new UIBindingFormat(ctrl,property,dataSource,dataMember,format);
				return uibond.Bind();
			}
		}

        internal override void ClearEvents()
        {
            base.ClearEvents ();
        }
		
	}
}
