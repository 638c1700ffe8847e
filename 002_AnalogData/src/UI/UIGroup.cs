using System;

namespace Analog.Data.UI {
	/// <summary>
	/// Named node in the UI tree. Children are IUIData or IUIGroup, and names are unique at each
	/// level. Child events are passed up to the owner through NotifyParents.
	/// </summary>
	public class UIGroup :  System.Collections.CollectionBase, IUIGroup {
		
		#region fields
		protected object _owner;
		protected string _name;
		protected internal string _caption;
		protected internal object _mainControl;
		protected int _flatCount;
		protected internal bool _suspendEvents;
		#endregion fields

		#region constructors 
		public UIGroup() {
		}

		public UIGroup(object owner, string name) {
			Init(name, owner);
		}

		protected virtual void Init(string name, object owner) {
			ChangeHierachy(true, name, owner);
		}

		#endregion constructors

		#region IUIGroup Name and Location manipulations

		public virtual bool ChangeName(bool autoName, string newName) {
			return ChangeHierachy(autoName, newName, _owner);
		}

		/// <summary>
		/// Return value is inverted: true means the rename or move failed or did nothing, and false
		/// means it took effect. A null newName leaves everything as it is.
		/// </summary>
		protected virtual bool ChangeHierachy(bool autoName, string newName, object newOwner) {
			if (newOwner == null & _owner == null) {
				_name= newName;
				return true;
			}
			if (newOwner == null) {
				newOwner= _owner;
			}
			if (newName == null) {
				return true;
			}
			if (_name == newName & newOwner == _owner) {
				return false;
			}
			if (newOwner == null) {
				_name= newName;
				return false;
			}

			if (newOwner is IUIGroup) {
				IUIGroup own= (IUIGroup)newOwner;
				// The group leaves its old owner before joining the new one; on failure
				// ChangeFailed puts it back under the old name.
				if (_owner != null) {
					((IUIGroup)_owner).Remove(this);
				}
				string oldName= _name;
				_name= newName;
				if (own.Add(this)) {
					_owner= newOwner;
					return false;
				}
				else {
					if (autoName) {
						// When autoName is set, name clashes are solved by incrementing NameInt
						// until the owner accepts the name. The loop only ends once Add succeeds.
						NameInt nam= new NameInt(newName);
						if (nam.Data == -1) nam= new NameInt(nam.Name, 1);
						_name= nam.ToString();
						while (! own.Add(this)) {
							nam= nam.Increment();
							_name= nam.ToString();
						}
						_owner= newOwner;
						return false;
					}
					else {
						// failed new hierachy/name: back up !
						ChangeFailed(oldName);
						return true;
					}
				}
			}
			else  {
				_owner= newOwner;
				_name= newName;
				return false;
			}
		}

		protected virtual void ChangeFailed(string oldName) {
			_name= oldName;
			if (_owner != null) {
				((IUIGroup)_owner).Add(this);
			}
		}
		
		/// <summary>
		/// Used by the Owner setter. Add on the new owner sets Owner again, and the equality check
		/// at the top stops that recursion.
		/// </summary>
		private void ChangeOwner(object owner) {
			if (_owner == owner) {
				return;
			}
			if ( _owner != null && _owner is IUIGroup ) {
				((IUIGroup)_owner).Remove(this);
			}
			if ( owner != null && owner is IUIGroup )  {
				bool ok= ((IUIGroup)owner).Add(this);
				if (! ok ) {
					// failed new hierachy: backup
					ChangeFailed(_name);
					return;
				}
			}
			_owner= owner;
		}
	
		#endregion IUIGroup Name and Location manipulations

		#region IUIBoundChild

		public UIBondList GetBonds() {
			if( uiBonds == null ) {
				uiBonds=new UIBondList();
			}
			return uiBonds;
		}

		internal protected UIBondList uiBonds;
		#endregion

		#region IUIGroup children manipulation

		public virtual IUIGroup AddUIGroup(string uiName) {
			// split 
			string [] componants= uiName.Split(new char[] {'.'}, 2);
			string top= componants[0];
			// find usefull or create temporary (could use HybridDictionnary but not worth the memory)
			object fold= this[top];
			IUIGroup ug;
			if (fold == null) {
				ug= new UIGroup(this, top);
			}
			else if ( fold is IUIGroup) {
				ug= (IUIGroup)fold;
			}
			else {
				// The name is taken by a UIData, so no group can be made there.
				return null;
			}
			if  (componants.Length <= 1) {
				return ug;
			}
			return ug.AddUIGroup(componants[1]);
		}

		public virtual IUIData AddUIData(bool autoName, string uiName, object initValue) {

			// split 
			string [] componants= uiName.Split(new char[] {'.'}, 2);
			string top= componants[0];
			// find usefull or create temporary (could use HybridDictionnary but not worth the memory)
			object fold= this[top];
			if (componants.Length > 1) {
				IUIGroup ug;
				if (fold == null) {
					ug= new UIGroup(this, top);
				}
				else if ( fold is IUIGroup) {
					ug= (IUIGroup)fold;
				}
				else {
					return null;
				}
				return ug.AddUIData(autoName, componants[1], initValue);
			}
			else {
				// Returns null if the name already exists, whether as data or as a group. No
				// autoName renaming happens on this path.
				if (fold != null) {
					return null; // could be a UIGroup already taking the name
				}
				else {
					return new UIData(this, top, initValue);
				}
			}

		}

		/// <summary>
		/// Add a ui or new ui, ui can be IUIGroup or IUIData only.
		/// Returns false if they have a name conflict or if the ui is of another kind.
		/// </summary>
		/// <param name="ui"></param>
		/// <returns></returns>
		public virtual bool Add(object ui) {
			// Adding a child that is already present counts as success.
			if (List.Contains(ui)) {
				return true;
			}
			if (ui is IUIData) {
				IUIData data= (IUIData)ui;
				if (ContainName(data.Name)) {
					return false;
				}
				AddToList(data);
				// Setting Owner goes back through ChangeOwner, which finds this group already
				// listed and stops.
				data.Owner= this;
				return true;
			}
			if (ui is IUIGroup) {
				IUIGroup group = (IUIGroup)ui;
				if (ContainName(group.Name)) {
					return false;
				}
				AddToList(group);
				group.Owner= this;
				return true;
			}
			return false;
		}

		protected bool ContainName(string newName) {
			foreach( object ob in List ) {
				if (ob is IUIData) {
					if ( ((IUIData)ob).Name == newName) {
						return true;
					}
					else {
						continue;
					}
				}
				if (ob is IUIGroup) {
					if ( ((IUIGroup)ob).Name == newName) {
						return true;
					}
					else {
						continue;
					}
				}
			}
			return false;
		}

		protected virtual void AddToList(IUIData ui) {
			List.Add(ui);
			UpdateFlatCount();
			ui.DataChanged += new System.EventHandler(LowestChildDataChange);
			ui.DataReleased += new System.EventHandler(LowestChildRelease);
			// Subscribes before raising "Add", so the parents' flat counts take the new child in.
			OnNotifyParents(new ListEventArgs("Add", List.IndexOf(ui), ui));
		}

		protected virtual void AddToList(IUIGroup ui) {
			List.Add(ui);
			UpdateFlatCount();
			ui.NotifyParents += new ListEventHandler(ChildChange);
			OnNotifyParents(new ListEventArgs("Add", List.IndexOf(ui), ui));
		}
	
		/// <summary>
		/// Remove a ui from it's index.
		/// </summary>
		/// <param name="index">index to remove</param>
		public void RemoveAt(int index) {
			// OutIndexShowMessage returns true when the index is out of range, so only valid
			// indexes are removed.
			if ( ! RangeInt32.OutIndexShowMessage(index, 0,Count - 1 ) ) {
				List.RemoveAt(index);	
			}
		}
		
		protected override void OnRemove(int index, object value) {
			object ui= value;
			// The flat count is rebuilt without this item, because CollectionBase has not removed
			// it yet during OnRemove; parents then hear of the removal before the list changes.
			UpdateFlatCount(ui);
			OnNotifyParents(new ListEventArgs("Remove",index,ui));
			base.OnRemove (index, ui);
			if (ui is IUIData) {
				((IUIData)ui).DataChanged -= new System.EventHandler(LowestChildDataChange);
				((IUIData)ui).DataReleased -= new System.EventHandler(LowestChildRelease);
			}
			if (ui is IUIGroup) {
				((IUIGroup)ui).NotifyParents -= new ListEventHandler(ChildChange);
			}
		}

		public void Remove(string name) {
			throw new Exception("Not implemented yet");
		}

		public virtual void Remove(IUIData ui) {
			if (! List.Contains(ui)) {
				return;
			}
			List.Remove(ui);
		}
	
		public void Remove(IUIGroup ui) {
			if (! List.Contains(ui)) {
				return;
			}
			List.Remove(ui);
		}

		public IUIData [] GetFlatList() {
			// Sized from _flatCount, so the cached count must match the real number of leaves or
			// this overflows or leaves null slots.
			IUIData [] list= new IUIData [_flatCount];
			int i=0;
			foreach (object obj in List) {
				if (obj is IUIData) {
					list[i++]= (IUIData)obj;
				}
				else if (obj is IUIGroup) {
					foreach(IUIData flatch in ((IUIGroup)obj).GetFlatList()) {
						list[i++]= flatch;
					}
				}
			}
			return list;
		}

		private void UpdateFlatCount(object uiRemoved) {
			_flatCount=0;
			foreach (object obj in List) {
				if (uiRemoved  == null || obj != uiRemoved) {
					if (obj is IUIData) {
						++_flatCount;
					}
					else if (obj is IUIGroup) {
						_flatCount+= ((IUIGroup)obj).FlatCount;
					}
				}
			}
		}

		private void UpdateFlatCount() {
			_flatCount=0;
			foreach (object obj in List) {
				if (obj is IUIData) {
					++_flatCount;
				}
				else if (obj is IUIGroup) {
					_flatCount+= ((IUIGroup)obj).FlatCount;
				}
			}
		}

		#endregion IUIGroup children manipulation

		#region IUIGroup Indexors and collection getters

		public string GetName() {
			if ( (_caption != null) && (_caption != "") )  {
				return _caption;
			}
			else {
				return _name;
			}
		}

		protected System.Collections.ICollection Collection {
			get { return List; }
		}

		public System.Collections.ICollection GetItems() {
			return List;
		}

		public int IndexOf(object val) {
			return List.IndexOf(val);
		}

		public object this[int index] {
			get { 
				try {
					return List[index];
				}
				catch (Exception err) {
					throw new IndexOutOfRangeException("UIGroup " + GetName() + " is " + List.Count + " items long but index is " + index, err);
				}
			}
		}

		/// <summary>
		/// Get an object AT THIS level only, not in the hierachy below. Can be IUIGroup or IUIData.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public object this[string name] {
			get {
				// A dotted name is passed to the multi-name indexer and walks down one level per
				// part.
				string [] names= name.Split(new char[] {'.'});
				if (names.Length != 1) {
					return this[names];
				}
				foreach(object obj in List) {
					if (obj is IUIData && ((IUIData)obj).Name == name) {
						return obj; 
					}
					if (obj is IUIGroup && ((IUIGroup)obj).Name == name) {
						return obj;
					}
				}
				return null;
			}
		}
	
		/// <summary>
		/// Get a UIData using several names. The last name can refere to a IUIData or an IUIGroup.
		/// The first name can be on the IUIData or a IUIGroup child as it is the same.
		/// 
		/// each name can be the whole name too.
		/// </summary>
		/// <param name="names"></param>
		/// <returns></returns>
		public object this[params string [] names] {
			get {
				// Stops at the first IUIData even if names remain, so extra parts after a data
				// leaf are ignored. A missing part yields null.
				object ui= this;
				foreach (string name in names) {
					if (ui is IUIGroup) {
						ui= ((IUIGroup)ui)[name];
					}
					if (ui is IUIData) {
						break;
					}
				}
				return ui;
			}
		}
			
		public string GetLocalName(object node) {
			string name= "";
			if (node == null || node == this) {
				return name;
			}
			if (node is IUIData) {
				IUIData obj= (IUIData)node;
				name= GetLocalName(obj.Owner) + "." + obj.Name;
			}
			else if (node is IUIGroup) {
				IUIGroup obj= (IUIGroup)node;
				name= GetLocalName(obj.Owner) + "." + obj.Name;

			}

			// Strips the leading dot left by the empty top-level name: ".a.b" becomes "a.b".
			return name.StartsWith(".")?name.Remove(0,1):name;
		}

		/// <summary>
		/// Get a name for the uigroup hierarchy: if a parent of the current UIGroup or UIData
		/// is the Root, the Root will be ignored in the naming.
		/// </summary>
		/// <returns></returns>
		public string GetGlobalName() {
			return GetUniqueName(this);
		}

		/// <summary>
		/// Get a name for the uigroup hierarchy: if a parent of the current UIGroup or UIData
		/// is the Root, the Root will be ignored in the naming.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public static string GetUniqueName(object node) {
			string name= "";
			if (node == null) {
				return name;
			}
			if (node is IUIData) {
				IUIData obj= (IUIData)node;
				name= GetUniqueName(obj.Owner) + "." + obj.Name;
			}
			else if (node is IUIGroup) {
				IUIGroup obj= (IUIGroup)node;
				// A group with no group owner is the root, and its name is left out of global
				// names.
				if ( ! (obj.Owner is IUIGroup)) {
					return string.Empty;
				}
				else {
					name= GetUniqueName(obj.Owner) + "." + obj.Name;
				}
			}

			return name.StartsWith(".")?name.Remove(0,1):name;
		}

		#endregion IUIGroup Indexors

		#region Data modified events and channeling
		protected internal virtual void ChildChange(object sender, ListEventArgs e) {
			if ( e.Action == "Add") {
				UpdateFlatCount();
			}
			if (e.Action == "Remove") {
				UpdateFlatCount();
			}
			OnNotifyParents(e);
			// An empty Action means a value changed, as raised by LowestChildDataChange and
			// PerformChange.
			if (e.Action == string.Empty) {
				OnDataChanged(e.OriginalSender, System.EventArgs.Empty);
			}
			if ( e.Action == "Release") {
				OnDataReleased(e.OriginalSender, System.EventArgs.Empty);
			}
		}

		protected internal virtual void LowestChildDataChange(object sender, System.EventArgs e) {
			ListEventArgs args=  new ListEventArgs(string.Empty,List.IndexOf(sender), sender );
			OnNotifyParents(args);
			OnDataChanged(sender, e);
		}

		protected internal virtual void LowestChildRelease(object sender, System.EventArgs e) {
			ListEventArgs args=  new ListEventArgs("Release",List.IndexOf(sender), sender );
			OnNotifyParents(args);
			OnDataReleased(sender, e);
		}
		
		/// <summary>
		/// Parents notification. Very efficiently handled.
		/// </summary>
		public event ListEventHandler NotifyParents;

		/// <summary>
		/// Data changed notification. Handled as a multicast delegate. Ineffective unless needed.
		/// </summary>
		public event System.EventHandler DataChanged;
		
		/// <summary>
		/// Data released notification. Handled as a multicast delegate. Ineffective unless needed.
		/// </summary>
		public event System.EventHandler DataReleased;
		
		protected virtual void OnDataChanged(object sender, System.EventArgs e) {
			// Non-short-circuit & is harmless here; suspension silences only DataChanged and
			// DataReleased, never NotifyParents.
			if (DataChanged != null & ! _suspendEvents) {
				DataChanged(sender, e);
			}
		}

		protected internal virtual void OnDataReleased(object sender, System.EventArgs e) {
			if (DataReleased != null & ! _suspendEvents) {
				DataReleased(sender, e);
			}
		}

		protected internal virtual void OnNotifyParents(ListEventArgs e) {
			if (NotifyParents != null) {
				NotifyParents(this, e);
			}
		}
		#endregion

		#region Properties 
		public object Owner {
			get { return _owner; }
			set { ChangeOwner(value); }
		}

		public string Name {
			get { return _name; }
		}

		public string Caption {
			get { return _caption==null?String.Empty:_caption; }
			set { _caption= value; }
		}

		public object MainControl {
			get { return _mainControl; }
			set { _mainControl= value; }
		}

		public int FlatCount {
			get { return _flatCount; }
		}

		/// <summary>
		/// True when every child is at its preset.
		/// </summary>
		public virtual bool Preset {
			get {
				foreach(object ui in List) {
					if (ui is IUIData) {
						if ( ! ((IUIData)ui).Preset) {
							return false;
						}
					}
					if (ui is IUIGroup) {
						if ( ! ((IUIGroup)ui).Preset) {
							return false;
						}
					}
				}
				return true;
			}
			set {
				foreach(object ui in List) {
					if (ui is IUIData) {
						((IUIData)ui).Preset= value;
					}
					if (ui is IUIGroup) {
						((IUIGroup)ui).Preset= value;
					}
				}
			}
		}

		public virtual bool Freeze {
			get {
				foreach(object ui in List) {
					if (ui is IUIData) {
						if ( ! ((IUIData)ui).Freeze) {
							return false;
						}
					}
					if (ui is IUIGroup) {
						if ( ! ((IUIGroup)ui).Freeze) {
							return false;
						}
					}
				}
				return true;
			}
			set {
				foreach(object ui in List) {
					if (ui is IUIData) {
						((IUIData)ui).Freeze= value;
					}
					if (ui is IUIGroup) {
						((IUIGroup)ui).Freeze= value;
					}
				}
			}
		}

		public virtual bool SuspendChildEvents {
			get {
				foreach(object ui in List) {
					if (ui is IUIData) {
						if ( ! ((IUIData)ui).SuspendEvents) {
							return false;
						}
					}
					if (ui is IUIGroup) {
						if ( ! ((IUIGroup)ui).SuspendChildEvents) {
							return false;
						}
					}
				}
				return true;
			}
			set {
				foreach(object ui in List) {
					if (ui is IUIData) {
						((IUIData)ui).SuspendEvents= value;
					}
					if (ui is IUIGroup) {
						((IUIGroup)ui).SuspendChildEvents= value;
					}
				}
			}
		}

		public virtual bool SuspendEvents {
			get { return _suspendEvents; }
			set { 
				bool reset=_suspendEvents;
				_suspendEvents= value;
				// Resuming events (true to false) sends a forced change and release through every
				// child, so listeners catch up.
				if (! _suspendEvents & reset != _suspendEvents) {
					PerformChange(true, true, true);
				}
			}
		}

		/// <summary> Do what need to be done for the whole group: RIBBLE
		/// Force Notify (force == true) : touch must suffice to make it happen
		/// Release: touch must have been done before to make it happen
		/// onChild == true call the PerformCHange for eaach child
		/// </summary>
		/// <returns>true if something was done.</returns>
		public virtual bool PerformChange(bool onChild, bool force, bool release) {
			bool result= false;
			if (onChild) {
				foreach(object child in List) {
					if (child is IUIData) {
						result |= ((IUIData)child).PerformChange(null,force, release);
					}
					if (child is IUIGroup) {
						result |= ((IUIGroup)child).PerformChange(onChild, force, release);
					}
				}
			}
			else {
				// With onChild false, nothing is raised while the group is frozen.
				if (Freeze) {
					return result;
				}
				if (force) {
					OnNotifyParents(new ListEventArgs(string.Empty, -1, this));
				}
				if (release) {
					OnNotifyParents(new ListEventArgs("Release", -1, this));
				}
			}
			return result;
		}

		public override string ToString() {
			return _name;
		}

		#endregion
	}

}
