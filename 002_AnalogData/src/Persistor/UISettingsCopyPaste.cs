/*
 * Copies a navigator's UI state to the Windows clipboard and pastes it back. Update binds the
 * navigator and a FlatBinary persistor. SettingsSubMenus then adds Copy and Paste items, whose
 * handlers call Save and Recall, and ties Close to the menu's disposal. The state travels as a
 * byte array under a custom clipboard format, serialized with a Clone streaming context.
 */
using System;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Analog.Data.UI;



namespace Analog.Data.Persistor {
	public class UISettingsCopyPaste : UISettingsBase {
		/// <summary>
		/// Registered once by name, so every instance reads and writes the same clipboard format.
		/// </summary>
		public static DataFormats.Format UIFormat=DataFormats.GetFormat("UIFormat");
		 public UISettingsCopyPaste(string uisName_) : base(uisName_) {  }

		/// <summary>
		/// Returns false and leaves the navigator and persistor unchanged when target is not a
		/// navigator and one is already bound.
		/// </summary>
		public override bool Update(object target) {

			if(target is UIDataNavigator) {
				navigator=(UIDataNavigator)target;
				persistor=new FlatBinary(navigator);
				return true;
			} else if(navigator==null){
				navigator=new UIDataNavigator(_isProject,target);
				persistor=new FlatBinary(navigator);
				return true;
			}
			return false;
		}

		public override MenuItem SettingsSubMenus(MenuItem settingsMenu, object target, object topOptions) {
			Update(target);
			settingsMenu.Disposed+=new EventHandler(disposeMenus);
			// A separator is added only when earlier items exist, so an empty menu does not start
			// with one.
			if(settingsMenu.MenuItems.Count!=0) settingsMenu.MenuItems.Add(new MenuItem("-"));
			MenuItem mnuCopy=new MenuItem("Copy",new EventHandler(copy));
			settingsMenu.MenuItems.Add(mnuCopy);

			MenuItem mnuPaste=new MenuItem("Paste",new EventHandler(paste)); 
			// This is checked only when the menu is built, so later clipboard changes do not
			// update it.
			mnuPaste.Enabled=Clipboard.ContainsData(UIFormat.Name);
			settingsMenu.MenuItems.Add(mnuPaste);
			return settingsMenu;
		}

		public override void Close() {
			persistor=null;
			if(!_isProject) {
				navigator.Clear();
				navigator=null;
			}
		}

		private void copy(object sender, EventArgs evt) {
			Stream stream=Save(string.Empty, null);

			// The bytes are already on the clipboard, so the stream only needs closing.
			stream.Close();
		}

		private void paste(object sender, EventArgs evt) {
			Stream stream=Recall(string.Empty);
			stream.Close();
		}
		public override Stream Save(string name, object mode) {
			Stream stream=new MemoryStream();

			persistor.Save(stream,new StreamingContext(StreamingContextStates.Clone,new SettingsFileOptions("ClipBoard",uisName)));
			Clipboard.SetData(UIFormat.Name,((MemoryStream)stream).ToArray());
			return stream;
		}
		public override Stream Recall(string name) {
			Stream stream = new MemoryStream((byte[])Clipboard.GetData(UIFormat.Name));

			persistor.Recall(stream,new StreamingContext(StreamingContextStates.Clone,new SettingsFileOptions("ClipBoard",uisName)));

			return stream;
		}
	}
}
