/*
 * Holds the state shared by settings handlers: a persistor, the navigator it serializes and a
 * name. Closing drops the persistor, which is what IsClosed checks, and clears the navigator
 * unless the handler is a project one.
 */
using System;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using Analog.Data.UI;


namespace Analog.Data.Persistor {
	public abstract class UISettingsBase  {
        #region  Base Class
		protected PersistorBase persistor;
		protected UIDataNavigator navigator;
		protected string uisName;
		protected bool _isProject=false;


		public UISettingsBase(string uisName_) { 
			uisName=uisName_;
		}

		public abstract bool Update(object target);
		public virtual void Close() {
			persistor=null;
			if(!_isProject) {
				navigator.Clear();
				navigator=null;
			}
		}
		public virtual void ChangeName(string newUIsName) {
			uisName=newUIsName;
		}
		public virtual bool IsClosed() {
			return(persistor==null);
		}
		/// <summary>
		/// Subclasses hook this to a menu's Disposed event, so the handler closes along with its
		/// menu, and only if it is still open.
		/// </summary>
		protected virtual void disposeMenus(object sender, EventArgs evt) {
			if(!IsClosed()) Close();
		}
		public bool IsProject {
			get { return _isProject;}
		}

		public abstract MenuItem SettingsSubMenus(MenuItem settingsMenu, object target, object topOptions);

		public abstract Stream Save(string name, object mode);
		public abstract Stream Recall(string name);



		#endregion
	}

}
