namespace Analog.FixInt
{
	using System;
	using System.Runtime.CompilerServices;
	using Analog.Data;
	using Analog.Data.UI;
	using Analog.BaseLib;
	using Analog.BaseLib.IC;
	using Analog.FixInt;//internal

	/// <summary>
	/// RegisterGroup group pass read change to all registers and trigger one ReadBack event.
	/// </summary>
	/// <remarks> RegisterGroup can be inside RegisterGroup and Groups and Registers test for contiguous</remarks>
	public class RegisterGroup : UIGroup, IRegisterGroup
	{
		protected bool _autoReadBack;
		protected bool _contiguous;
		private MemoryField _memField = MemoryField.Empty;
		#region CONSTRUCTORS
		public RegisterGroup(params IRegister[] regs)
		{
			Initialize(regs);
		}
		public RegisterGroup(string name,params IRegister[] regs)
		{
			_name = name;
			Initialize(regs);
		}
		public RegisterGroup(object owner, string name, params IRegister[] regs)
			:
			base(owner, name)
		{
			Initialize(regs);
		}
		#endregion
		#region STANDARD METHODS
		/// <summary>
		/// Only sets each register's Owner; the owner's Add is what places the register in this
		/// group's list, so a register is listed here only if its Owner setter adds it.
		/// </summary>
		protected virtual void Initialize(IRegister [] regs)
		{
			// add the regs to internal array
			foreach(IRegister reg in regs)
			{
				reg.Owner = this;
			}
		}
		#endregion
		#region SEARCH METHODS
		/// <summary>
		/// Get the register with specified address only if present at first level.
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		public IRegister GetRegister(uint address)
		{
			// The flat list can include registers below the first level, so a match may come from
			// a nested group.
			IUIData[] ui = GetFlatList();
			if (ui.Length == 0)
				return null;
			foreach (IUIData uid in ui)
			{
				if ((uid is IRegister) && ((IRegister)uid).Address==address) return (IRegister)uid;
			}
			return null;
		}
		/// <summary>
		/// Get the register with specified name only if present at first level.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public IRegister GetRegister(string name)
		{
			IUIData[] ui = GetFlatList();
			if (ui.Length == 0)
				return null;
			foreach (IUIData uid in ui)
			{
				if ((uid is IRegister) && ((IRegister)uid).Name==name) return (IRegister)uid;
			}
			return null;
		}
		#endregion
		#region CREATE PACK METHODS
		/// <summary>
		/// create the package as described in the group. Only one package is instantiate.
		/// </summary>
		/// <param name="ownerName">the name of the group on the package.parameters. this must be a programming entry point of one level below the chip</param>
		/// <param name="write">boolean if package is a write or read package</param>
		/// <returns>the created package</returns>
		public Package CreatePack(string ownerName, bool write)
		{
			// A single package needs one run of addresses; a group with more than one flattened
			// item and a gap cannot be sent as one block.
			if (!(_contiguous) & (_flatCount > 1)) throw new Exception("Can't do one block pack with non contuguous address");
			// The package starts at the lowest merged address, so register bytes must follow in
			// address order.
			Package pack = new Package(this, null, _memField.Start);
			pack.parameterName = ownerName + "." + _name ;
			pack.mode = 0;
			IUIData[] ui = GetFlatList();
			if (ui.Length == 0) return pack;
			int count = 0;
			foreach (IUIData uid in ui)
			{
				// First pass sizes the buffer: write and read widths can differ, so the same flag
				// must drive both this sum and the offset step below.
				if (uid is IRegister) count += write? ((IRegister)uid).MemField.BytesWrite: ((IRegister)uid).MemField.BytesRead;
			}
			byte[] vals = new byte[count];
			int i = 0;
			foreach (IUIData uid in ui)
			{
				if (uid is IRegister)
				{
					IRegister reg = (IRegister)uid;
					// Each register writes its bytes at offset i, then i advances by its width;
					// e.g. widths 2 and 4 give offsets 0 and 2 in a 6-byte buffer.
					reg.GetBytes(ref vals, i);
					i += write==true? reg.MemField.BytesWrite: reg.MemField.BytesRead;
				}
			}
			pack.values = vals;
			return pack;
		}
		/// <summary>
		/// create the package as described in the group. Only one package is instantiate. Register without address are not caught
		/// </summary>
		/// <param name="ownerName">the name of the group on the package.parameters. this must be a programming entry point of one level below the chip</param>
		/// <param name="write">boolean if package is a write or read package</param>
		/// <returns>the created package</returns>
		public Package[] CreatePackArray(string ownerName, bool write)
		{
			IUIData [] ui = GetFlatList();//less registers
			if (ui == null) return null;
			// Sized by every flattened item, so slots for items that are not registers stay null
			// at the end of the array.
			Package[] packs = new Package[ui.Length];
			int i=0;
			foreach (IUIData uid in ui) 
			{
				if (uid is IRegister) packs[i++] = ((IRegister)uid).CreatePack(ownerName + "." + _name, write);
			}
			return packs;
		}
		#endregion
		#region DATA TRANSFER METHODS

		/// <summary>
		/// triggers a read (no force) transmission for all registers not-empty
		/// </summary>
		public virtual void PerformRead()
		{
			PerformChange(true, false,false, true);
		}
		/// <summary>
		/// triggers a write transmission (forced) for all registers not-empty
		/// </summary>
		public virtual void PerformWrite()
		{
			PerformChange(true, true, false, false);
		}
		
		/// <summary>
		/// transmit a PerformChange to registers
		/// </summary>
		/// <param name="onChild">if true transmit to registers</param>
		/// <param name="force">see UIGroup</param>
		/// <param name="release">see UIGroup</param>
		/// <param name="readback">if true will trigger a readback event on lower level group </param>
		/// <returns></returns>
		/// <seealso cref="UIGroup.PerformChange"/>
		public virtual bool PerformChange(bool onChild, bool force, bool release, bool readBack)
		{
			// Runs the base change first, then passes the same flags down to child registers and
			// nested groups; any true result makes the whole call true.
			bool changed = PerformChange(onChild, force,release);
			if (onChild)
			{
				foreach(object o in List)
				{
					if (o is IRegister) changed |= ((IRegister)o).PerformChange(null, force, release, readBack);
					if (o is IRegisterGroup) changed |= ((IRegisterGroup)o).PerformChange(onChild, force, release, readBack);
				}
			}
			else if (!(Freeze))
			{
				// NodeReadback Event
				if (readBack) OnNotifyParents(new ListEventArgs("ReadBack", -1, this));
			}
			return changed;
		}

		#endregion
		#region EVENT HANDLING
		/// <summary>
		/// catch child change, pass ReadBack Message to parent
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ChildChange(object sender, ListEventArgs e)
		{
			base.ChildChange(sender, e);
			// A ReadBack from a child is raised again with the original sender, so handlers see
			// the register that was read.
			if (e.Action == "ReadBack") OnReadBack(e.OriginalSender, EventArgs.Empty);
		}
		/// <summary>
		/// catch lower level readback and pass readback info to parent
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected internal virtual void LowestChildReadBack(object sender, EventArgs e)
		{
			// The index is -1 when the sender is not directly in this list.
			ListEventArgs ev = new ListEventArgs("ReadBack", List.IndexOf(sender), sender);
			OnNotifyParents(ev);
			OnReadBack(sender, e);
		}
		/// <summary>
		/// <see cref="ReadBack" /> 
		/// </summary>
		public event EventHandler ReadBack;
		/// <summary>
		/// <see cref="ReadBack" /> 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected internal virtual void OnReadBack(object sender, EventArgs e)
		{
			// Non-short-circuit '&' still checks both; events are dropped while _suspendEvents is
			// set.
			if (ReadBack != null & !_suspendEvents)	ReadBack(sender, e);
		}
		/// <summary>
		/// <see cref="AutoReadBackChanged" />
		/// </summary>
		public event EventHandler AutoReadBackChanged;
		/// <summary>
		/// <see cref="AutoReadBackChanged" />
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnAutoReadBackChanged(EventArgs e)
		{
			if (AutoReadBackChanged != null) AutoReadBackChanged(this, e);
		}
		#endregion

		#region LISTER METHODS

		public override bool Add(object ui)
		{
			// verify if the objects are already there
			if (List.Contains(ui))
				return true;
			bool ok = base.Add(ui);
			if (ok)
			{
				FinishAddReg(ui);
				return true;
			}
			return false;
		}
		
		protected void FinishAddReg(object ui)
		{
			AddMemField(ui);
			// Recomputed after every add because contiguity depends on list order, not just the
			// merged range.
			CheckContiguous(true);
			// Hooks register read-backs so one group-level ReadBack follows each one.
			if (ui is IRegister) ((IRegister)ui).ReadBack += new EventHandler(LowestChildReadBack);
			// The owning group merges this group's range again, as it grows after joining.
			if (_owner is RegisterGroup) ((RegisterGroup)_owner).FinishAddReg(this);
		}

		protected override void OnInsert(int index, object value)
		{
			base.OnInsert(index, value);
		}

		protected override void OnRemove(int index, object value)
		{
			object obj = value;
			// Parents are told before the item leaves the list, so they can still find it at
			// index.
			OnNotifyParents(new ListEventArgs("Remove", index, obj));
			base.OnRemove(index, obj);
			// A merged range cannot be shrunk, so it is rebuilt from the remaining items.
			RemoveMemField(obj);
			// A new delegate on the same target and method removes the one added in FinishAddReg.
			if (obj is IRegister) ((IRegister)obj).ReadBack -= new EventHandler(LowestChildReadBack);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			// Contiguity is checked once the item has left the list.
			CheckContiguous(true);
			// The owning group rebuilds its range and contiguity, as this group has shrunk.
			if (_owner is RegisterGroup) ((RegisterGroup)_owner).FinishRemoveReg();
		}

		protected void FinishRemoveReg()
		{
			RemoveMemField(null);
			CheckContiguous(true);
			if (_owner is RegisterGroup) ((RegisterGroup)_owner).FinishRemoveReg();
		}

		protected void AddMemField(object ui)
		{
			if (ui is IRegister)
			{
				_memField.Merge(((IRegister)ui).MemField);
				return;
			}
			if (ui is IRegisterGroup)
			{
				_memField.Merge(((IRegisterGroup)ui).MemField);
			}
		}

		protected void RemoveMemField(object ui)
		{
			_memField.Emptied();
			foreach(object o in List)
			{
				if ((o != ui) && (o is IRegister))
				{
					_memField.Merge(((IRegister)o).MemField);
				}
				else if ((o != ui) && (o is IRegisterGroup))
				{
					_memField.Merge(((IRegisterGroup)o).MemField);
				}
			}
		}

		/// <summary>
		/// test group contiguous status
		/// </summary>
		/// <param name="growingAddress">check for growing address?</param>
		protected void CheckContiguous(bool growingAddress)
		{
			// Items with an empty memory field are skipped, so they never break contiguity.
			_contiguous = true;
			long? last = null;
			int i = growingAddress? 1: -1;
			foreach (object o in List)
			{
				if (o is IRegister)
				{
					IRegister r = (IRegister)o;
					MemoryField m = r.MemField;
					if (!(m.IsNotEmpty)) continue;
					// last == null means nothing seen yet; e.g. 0x10 then 0x11 passes, 0x10 then 0x12
					// fails.
					if ((last == null) | (last + i == (long)(r.Address)))
					{
						last = r.Address;
						continue;
					}
					_contiguous = false;
					return;
				}
				else if (o is IRegisterGroup)
				{
					IRegisterGroup r = (IRegisterGroup)o;
					MemoryField m = r.MemField;
					if (!(m.IsNotEmpty)) continue;
					// A nested group joins only if it is contiguous itself and starts one past the
					// previous stop; its Stop then becomes the new last.
					if (r.Contiguous & ((last == null) | (last + i == (long)(r.MemField.Start))))
					{
						last = r.MemField.Stop;
					}
					else
					{
						_contiguous=false;
						return;
					}
				}
			}
		}

		#endregion
		#region PROPERTY MAKERS
		/// <summary>
		/// gets the register at specified index <see cref="Analog.Data.UIDataList" />
		/// </summary>
		public new Register this[int index]
		{
			// Casts to Register, so an index holding a nested group throws InvalidCastException.
			get{return (Register)(base[index]);}
		}
		/// <summary>
		/// gets a register from Name<see cref="Analog.Data.UIDataList" />
		/// </summary>
		public new Register this[string name]
		{
			get{return (Register)(base[name]);}
		}
		/// <summary>
		/// gets a register from names<see cref="Analog.Data.UIDataList" />
		/// </summary>
		public new Register this[params string[] names]
		{
			get{return (Register)(base[names]);}
		}
		/// <summary>
		/// group is autoreadback?
		/// </summary>
		public bool AutoReadBack
		{
			get {return _autoReadBack;}
			set {
				// Events fire only on a real change, parents first and then local subscribers.
				if (_autoReadBack != value)
				{
					_autoReadBack = value;
					OnNotifyParents(new ListEventArgs("AutoReadBackChanged", -1, this));
					OnAutoReadBackChanged(new EventArgs());
				}
			}
		}

		public bool Contiguous
		{
			get {return _contiguous;}
		}
		/// <summary>
		/// group start and stop address
		/// </summary>
		public MemoryField MemField
		{
			get {return _memField;}
		}

		#endregion
		}
}
