/*
 * Builds a settings submenu (Open, Save, SaveAs, an optional auto-named save, Recall Last, Options
 * and recent files) for a target. It reads and writes that target's settings through a persistor
 * picked from the options' format. SettingsSubMenus first merges the options, then calls Update,
 * which chooses the navigator and persistor and decides which items are enabled. Menu handlers go
 * through Save or Recall, then FinishSave or Close, which store the file name and history into the
 * options and drop the persistor. Static helpers find or create settings directories, and settings
 * files are copied when the location or name changes.
 */
using System;
using System.IO;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Analog.Data.UI;
using Analog.Data.Win;



namespace Analog.Data.Persistor {
	public class UISettingsFileManager : UISettingsBase {
		/// <summary>
		/// Set by fileRecentMenus to the clicked recent item's position counted from the end of the
		/// menu.
		/// </summary>
		int mostRecent=-1;
		/// <summary>
		/// Built lazily in Update from the options' HistoryMax and stored History; for non-project
		/// managers it is discarded on every Close and rebuilt from the options.
		/// </summary>
		HistoryGen<string> history;
		/// <summary>
		/// Template options taken from a project location or from top options, cloned into _options
		/// when no options of its own exist.
		/// </summary>
		SettingsFileOptions defaultOptions;
		SettingsFileOptions _options;


		public UISettingsFileManager(string uisName_) : base(uisName_) {  }
		public UISettingsFileManager(string uisName_,SettingsFileOptions options) 
			: base(uisName_)  { _options=options; }
		/// <summary>
		/// Project mode: _options stays null until UpdateOptions or the Options getter clones
		/// defaultOptions.
		/// </summary>
		public UISettingsFileManager(string uisName_,string projectLocation) : base(uisName_) { 
			_isProject=true;
			defaultOptions=new SettingsFileOptions(projectLocation,uisName);
		}



		/// <summary>
		/// A passed navigator replaces the current one; any other target creates a navigator only
		/// on first use. The result enables the Open, Save, SaveAs and Recall Last items.
		/// </summary>
		public override bool Update(object target) {
			if(target is UIDataNavigator) {
				navigator=(UIDataNavigator)target;
			} else if(navigator==null){
				navigator=new UIDataNavigator(_isProject,target);
			}

			// Without options there is no history or persistor, so every save and open item is
			// disabled.
			if(_options==null) return false;
			if(history==null) 
				history=new HistoryGen<string>(_options.HistoryMax,true,_options.History);

			// Only FlatBinary, FlatSoap and HirachyXML get a persistor and return true; the other
			// listed formats clear it and return false.
			switch(_options.Format) {
				case PersistorFormat.FlatBinary:
					persistor=new FlatBinary(navigator);
					return true;
				case PersistorFormat.FlatSoap:
					persistor=new FlatSoap(navigator);
					return true;
				case PersistorFormat.FlatText:
					persistor=null;
					return false;
				case PersistorFormat.FlatXML:
					persistor=null;
					return false;
				case PersistorFormat.FlatSpreadSheet:
					persistor=null;
					return false;
				case PersistorFormat.HirachyText:
					persistor=null;
					return false;
				case PersistorFormat.HirachyXML:
					persistor=new HirachyXml(navigator);
					return true;
				case PersistorFormat.HirachySpreadSheet:
					persistor=null;
					return false;
				default:
					throw new Exception("unknown case");
			}
		}

		/// <summary>
		/// Expects Update to have created history, so options must exist before this runs. Project
		/// managers keep their history object across menu rebuilds.
		/// </summary>
		public override void Close() {
			persistor=null;
			_options.SetHistory(history.GetNames());
			if(!_isProject) {
				history.Clear();
				history=null;
			}
		}
		public override void ChangeName(string newUIsName) {
			if(_options!=null)_options.SetName(newUIsName);
			uisName=newUIsName;
		}


		/// <summary>
		/// With existing options the new directory is made before copying so the files have a
		/// target, and only then are the options pointed at it.
		/// </summary>
		public void ChangeNames(string newLocation, string newUIsName) {
			if(_options==null) {//happens when File option menu created indepedendenly
				if(uisName==null) uisName=string.Empty;
				_options=new SettingsFileOptions(newLocation,uisName);
				CreateDirectory(newLocation);
			} else {
				CreateDirectory(newLocation);
				CopyFilesToNewDirectory(_options.Location,newLocation,uisName,newUIsName);
				_options.SetName(newLocation,newUIsName);
			}
            uisName = newUIsName;
		}

		/// <summary>
		/// New top options replace the defaults, but _options is cloned from them only while still
		/// null, so existing options are never replaced here.
		/// </summary>
		private void UpdateOptions(SettingsFileOptions topOptions) {
			if(topOptions!=null)defaultOptions=topOptions;
			if(defaultOptions!=null && _options==null)
				_options=defaultOptions.CloneAlmost(uisName);
		}


		// STATIC STUFF


		public static string FindSettingsDirectory(string directory, string standardSettingsDirName) {

			// Example: for C:\A\B with standard name Settings the parent A does not match, so
			// C:\A\B\Settings\ is returned; for C:\Settings\X the parent matches and C:\Settings
			// is returned.
			DirectoryInfo parent=Directory.GetParent(directory);
			if(!parent.Exists) 
				return directory + @"\" +standardSettingsDirName+@"\";
			if(parent.Name!=standardSettingsDirName) 
				return directory + @"\" +standardSettingsDirName+@"\";
			return parent.FullName;
		}

		/// <summary>
		/// The current directory is saved and restored around the creation. The return value is the
		/// parent's full path, not refDirectory itself.
		/// </summary>
		public static string CreateDirectory(string refDirectory) {
			if(refDirectory==null) return null;
			string path=Directory.GetCurrentDirectory();
			DirectoryInfo parent=Directory.GetParent(refDirectory);
			if(!Directory.Exists(refDirectory)) 
				Directory.CreateDirectory(refDirectory);
			Directory.SetCurrentDirectory(path);
			return parent.FullName;
		}

		/// <summary>
		/// Only top-level files are copied. Every occurrence of the old name in a file name is
		/// replaced, e.g. Scope_3.bin becomes Scope2_3.bin when renaming Scope to Scope2.
		/// </summary>
		private void CopyFilesToNewDirectory(string oldDirectory, string newDirectory,
			string oldUIsName, string newUIsName) {

			string[] files=Directory.GetFiles(oldDirectory);
			if(files.Length==0) return;
			string fn;
			foreach(string file in files) {
				fn=Path.GetFileName(file);
				if(fn.Contains(oldUIsName))
					fn=fn.Replace(oldUIsName,newUIsName);
				CopyFileToNewDirectory(file, newDirectory, fn);
			}
		}

		private void CopyFileToNewDirectory(string oldFullFileName, 
				string newDirectory, string newShortFileName) {
			
			// The extension test uses the new name; only .bin, .xml and .txt files are copied, and
			// others are skipped silently.
			string ex=Path.GetExtension(newShortFileName);
			ex=ex.ToLower();
			if(ex!=".bin" && ex!=".xml" && ex!=".txt") return;

			try {
				File.Copy(oldFullFileName,
						newDirectory
						+ Path.DirectorySeparatorChar +newShortFileName);
			}
			catch(Exception deb) {
				// An existing target is detected by the message text; the user may overwrite it.
				// Any other failure shows a message and the loop goes on with the next file.
				if(deb.Message.Contains("already exists")) {
					DialogResult result=MessageBox.Show("File "+ newShortFileName + " already exit\n"
						+"Do you want to ovewrite ?"
						,"Settings Files Copy",MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);
					if(result==DialogResult.OK) {
						File.Copy(oldFullFileName,
							newDirectory
							+ Path.DirectorySeparatorChar +newShortFileName,true);
					} 
				} else {
					MessageBox.Show("Can't copy File "+ newShortFileName + "Some file might have to be copy manualy check setting directories"
						,"Settings Files Copy",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}
		}



		public static string DirectorySearch(string oldSettingsDirectory) {
			FolderBrowserDialog folder=new FolderBrowserDialog();
			folder.Description="Subfolder for Settings";
			folder.ShowNewFolderButton=true;
			folder.SelectedPath=oldSettingsDirectory;
			DialogResult result=folder.ShowDialog();
			string newDirectory=folder.SelectedPath;			
			// Cancel or an empty selection keeps the old directory.
			if(result==DialogResult.Cancel || newDirectory=="") return oldSettingsDirectory;

			return newDirectory;
		}

		#region Open Settings

		public override MenuItem SettingsSubMenus(MenuItem settingsMenu, object target, object topOptions) {
			bool canSave=false;
			UpdateOptions((SettingsFileOptions)topOptions);
			canSave=Update(target);
			settingsMenu.Disposed+=new EventHandler(disposeMenus);
			// A separator is added only when the menu already holds items from elsewhere.
			if(settingsMenu.MenuItems.Count!=0) settingsMenu.MenuItems.Add(new MenuItem("-"));


			MenuItem mnuOpen=new MenuItem("Open",new EventHandler(fileOpen));
			settingsMenu.MenuItems.Add(mnuOpen);

			MenuItem mnuSave=new MenuItem("Save",new EventHandler(fileSave)); 
			mnuSave.Enabled=canSave;
			settingsMenu.MenuItems.Add(mnuSave);

			MenuItem mnuSaveAs=new MenuItem("SaveAs",new EventHandler(fileSaveAs)); 
			mnuSaveAs.Enabled=canSave;
			settingsMenu.MenuItems.Add(mnuSaveAs);

			// Save AutoName appears only for AutoIncrement options and, unlike the other save
			// items, is not disabled by canSave.
			if(_options!=null && _options.OverWrite==PersistorOverWrite.AutoIncrement) {
				settingsMenu.MenuItems.Add(new MenuItem("-"));
				MenuItem mnuSaveAsNext=new MenuItem("Save AutoName",new EventHandler(fileSaveAsNext)); 
				settingsMenu.MenuItems.Add(mnuSaveAsNext);
			}

			MenuItem mnuRecallLast=new MenuItem("Recall Last",new EventHandler(fileRecallLast)); 
			settingsMenu.MenuItems.Add(mnuRecallLast);

			settingsMenu.MenuItems.Add(new MenuItem("-"));

			MenuItem mnuOptions=new MenuItem("Options",new EventHandler(fileOptionsEdit)) ;
			settingsMenu.MenuItems.Add(mnuOptions);

			// Recent entries come from the options' stored history, while this flag checks the
			// history object.
			bool hasHistory=history!=null && history.Count>0;
			if(hasHistory)
				settingsMenu.MenuItems.AddRange(RecentSettingsMenus());
			mnuRecallLast.Enabled=canSave && hasHistory;
			mnuOpen.Enabled=canSave;
			return settingsMenu;
		}


		/// <summary>
		/// Slot 0 holds a separator, so the array is one longer than the history.
		/// </summary>
		private MenuItem[] RecentSettingsMenus() {
			string[] hists=_options.GetHistory();
			int hlen=hists.Length;
			MenuItem[] menus=new MenuItem[hlen+1];
			menus[0]=new MenuItem("-");
			for(int i=0;i<hlen;i++) {
				MenuItem mnu=new MenuItem(hists[i],new EventHandler(fileRecentMenus));
				menus[i+1]=mnu;
			}
			return menus;
		}
		private void fileRecentMenus(object sender, EventArgs evt) {
			MenuItem reMenu=((MenuItem) sender);
			int n=history.Count;
			int nmenus=reMenu.Parent.MenuItems.Count;
			// Recent items sit at the end of the menu. Example: with 10 items, clicking index 8
			// gives mostRecent 1, which reads history element n-2; the last item maps to element
			// n-1.
			mostRecent=nmenus-reMenu.Index-1;
			string brname=history.GetArray()[n-1-mostRecent];
			Recall(_options.GetFullName(brname));
		}

		/// <summary>
		/// FinishSave runs after Recall, so an opened file becomes the current name and enters the
		/// history; a missing file yields a null stream and FinishSave does nothing.
		/// </summary>
		private void fileOpen(object sender, EventArgs evt) {
			OpenFileDialog openFileDialog=new OpenFileDialog();
			openFileDialog.InitialDirectory=_options.Location;
			openFileDialog.RestoreDirectory=true;
			openFileDialog.Filter="Settings file (*"+persistor.Extension+")|*"
				+persistor.Extension+"|All files (*.*)|*.*";
			openFileDialog.AddExtension=true;

			if(openFileDialog.ShowDialog() == DialogResult.OK) {
				string fileName=openFileDialog.FileName;
				FileStream stream=null;
				try {
					stream=(FileStream)Recall(fileName);
				} catch(Exception deb)  { 
					ShowError.DebugRelease("File: "+fileName +"\nIn: "+ _options.Location
						,deb,false,"Error recovering settings for "+uisName);
				} finally {
					FinishSave(stream);
				}
			}
		}
		private void fileSave(object sender, EventArgs evt) {
			FileStream stream=null;
			try {
				// Save rewrites the current file; if it does not exist yet, the SaveAs dialog is
				// used instead.
				string fullName=_options.GetFullFileName(this.persistor.Extension);
				if(File.Exists(fullName)) {
					stream=(FileStream)Save(fullName,FileMode.OpenOrCreate);
				} else {
					fileSaveAs(sender, evt);
				}
			} catch(Exception deb) {
				if(deb is DirectoryNotFoundException) 	{
					ShowError.DebugRelease(_options.Location,deb,false,
						"Can't Find Directory for Setting "+uisName);
				} else {
					ShowError.DebugRelease("Settings: "+_options.NameID.Name
						+"\nIn: "+ _options.Location
						,deb,false,"Error openning Setting for "+uisName);
				}
			} finally {
				FinishSave(stream);
			}
		}
		private void fileSaveAs(object sender, EventArgs evt) {
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.InitialDirectory=_options.Location ;
			saveFileDialog.RestoreDirectory = true ;
			saveFileDialog.Filter="Settings file (*"+persistor.Extension+")|*"
				+persistor.Extension+"|All files (*.*)|*.*";
			// The dialog proposes the next generated file name.
			saveFileDialog.FileName=_options.GetNextFullFileName(persistor.Extension);
			saveFileDialog.AddExtension=true;

			if( saveFileDialog.ShowDialog() == DialogResult.OK)  {
				string fileName=saveFileDialog.FileName;
				FileStream stream=null;
				try {
					stream=(FileStream)Save(fileName,FileMode.Create);
					_options.SetName(saveFileDialog.InitialDirectory,fileName);
				} catch(Exception deb)  { 
					ShowError.DebugRelease("File: "+fileName +"\nIn: "+ _options.Location
						,deb,false,"Error saving Setting for "+uisName);
				} finally {
					FinishSave(stream);
				}
			}
		}
		private void fileSaveAsNext(object sender, EventArgs evt) {
			FileStream stream=null;
			try {
				// The generated name is written directly unless it already exists, in which case
				// the user picks a name in the SaveAs dialog.
				string fullName=_options.GetNextFullFileName(persistor.Extension);
				if(!File.Exists(fullName)) {
					stream=(FileStream)Save(fullName,FileMode.Create);
				} else {
					fileSaveAs(sender, evt);
				}
			} catch(Exception deb) {
				if(deb is DirectoryNotFoundException) 	{
					ShowError.DebugRelease(_options.Location,deb,false,
						"Can't Find Directory for Setting "+uisName);
				} else {
					ShowError.DebugRelease("Setting: "+_options.NameID.Name
						+"\nIn: "+ _options.Location
						,deb,false,"Error openning Setting for "+uisName);
				}
			} finally {
				FinishSave(stream);
			}

        }

		/// <summary>
		/// The order matters: the name and history are recorded from the stream before it is
		/// closed, and Close then writes the history into the options and drops the persistor.
		/// </summary>
		private void FinishSave(FileStream stream) {
			if(stream== null) return;
			_options.SetName(stream.Name);
			string brname=_options.GetHistoryName(stream.Name);
			// History is updated only when the options enable it.
			if(_options.HistoryActive) {
				history.Update(brname,false);
			}
			stream.Close();
			Close();

		}

		/// <summary>
		/// Unlike fileOpen this skips FinishSave, so neither the current name nor the history
		/// changes; Close still runs on both success and failure.
		/// </summary>
		private void fileRecallLast(object sender, EventArgs evt) {
			FileStream stream=null;
			try {
				string file=_options.GetFullName((string)history.MostRecent());
				stream=(FileStream)Recall(file);
			} catch(Exception deb) { 
				if(deb is DirectoryNotFoundException) 	{
					ShowError.DebugRelease(_options.Location,deb,false,
						"Can't Find Directory for Setting "+uisName);
				} else {
					ShowError.DebugRelease("Setting: "+_options.NameID.Name
						+"\nIn: "+ _options.Location
						,deb,false,"Error Reading Setting for "+uisName);
				}
			} finally {
				if(stream!= null) stream.Close();
				Close();
			}
		}

		protected virtual void fileOptionsEdit(object sender, EventArgs evt) {
			WinPerisitorFileOptions shape=new WinPerisitorFileOptions();
			shape.Init(uisName,defaultOptions,_options);
			shape.ShowDialog();
			shape.Close();
			// Close stores the history and clears the persistor after the dialog, so the next menu
			// build calls Update again.
			Close();
		}
		#endregion

		#region Save/Recal

		/// <summary>
		/// Any existing file is deleted first, so OpenOrCreate from fileSave behaves like Create.
		/// The stream is returned open, and the caller must close it (FinishSave does).
		/// </summary>
		public override Stream Save(string fileName,object mode) {
			FileInfo fi=new FileInfo(fileName);
			if(fi.Exists) fi.Delete();
			Stream stream=new FileStream(fileName,(FileMode)mode,FileAccess.Write);

			// The options travel to the persistor in the streaming context.
			persistor.Save(stream,new StreamingContext(StreamingContextStates.File,_options));
			return stream;
		}
		public override Stream Recall(string fileName) {
			// Returns null for a missing file, which callers treat as nothing recalled.
			if(!File.Exists(fileName)) return null;
			Stream stream = new FileStream(fileName,FileMode.Open,FileAccess.Read);
			persistor.Recall(stream,new StreamingContext(StreamingContextStates.File,_options));
			return stream;
		}
		#endregion

		#region History Changing

		/// <summary>
		/// Clones the defaults on first access when no options exist, so it may still return null.
		/// </summary>
		public SettingsFileOptions Options {
			get {
				if(_options==null && defaultOptions!=null) 
					_options=defaultOptions.CloneAlmost(uisName);
				return _options;
			}
		}
		public bool HasDefaultOptions {
			get {
				// Reports default options whenever either set is missing, since there is nothing
				// to compare.
				if(_options==null || defaultOptions==null) return true;
				return _options.IsLike(defaultOptions);
			}
		}
		#endregion
	}
}
