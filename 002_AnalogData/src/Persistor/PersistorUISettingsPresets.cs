/*
 * Keeps named UI presets in memory for a navigator-backed target. Update binds or creates a
 * UIDataNavigator and wraps it in a FlatBinary persistor, which Save and Recall both use, so
 * Update must run first; SettingsSubMenus calls it and ties Close to the menu's disposal. Save
 * stores a navigator snapshot under a name, and Recall applies it back.
 */
using System;
using System.Runtime;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Analog.Data.UI;
using System.Collections.Generic;

namespace Analog.Data.Persistor {
	public class UIPresetList : List<UIPreset> {
		public UIPresetList() {}
	}


	public class UISettingsPresets : UISettingsBase {
		UIPresetList presets;

		public UISettingsPresets(string uisName_) : base(uisName_) {
			presets=new UIPresetList();
		}

		/// <summary>
		/// Always returns true; an existing navigator is kept when target is not itself a
		/// navigator, but the persistor is rebuilt on each call.
		/// </summary>
		public override bool Update(object target) {

			if(target is UIDataNavigator) {
				navigator=(UIDataNavigator)target;
			} else if(navigator==null){
				navigator=new UIDataNavigator(_isProject,target);
			}
			persistor=new FlatBinary(navigator);
			return true;
		}

		public override MenuItem SettingsSubMenus(MenuItem settingsMenu, object target, object topOptions) {
			Update(target);
			settingsMenu.Disposed+=new EventHandler(disposeMenus);
			settingsMenu.MenuItems.Add(new MenuItem("-"));
			settingsMenu.MenuItems.Add(new MenuItem("-"));
			return settingsMenu;
		}


		public override Stream Save(string name, object mode) {
			Stream stream=new MemoryStream();
			persistor.Save(stream,new StreamingContext(StreamingContextStates.Clone,new SettingsFileOptions("Presets",uisName)));
			// Removing first keeps names unique, so re-saving a name replaces its preset and moves
			// it to the end of the list.
			presets.RemoveAll(p => p.Name==name);
			presets.Add(navigator.GetUIPreset(name,false,PersistorContent.Default));
			return stream;
		}
		public override Stream Recall(string name) {
			// Find yields null when no preset has this name, and that null is passed to the
			// navigator.
			navigator.SetToUIPreset(presets.Find(p => p.Name==name));
			return null;
		}
	}
}
