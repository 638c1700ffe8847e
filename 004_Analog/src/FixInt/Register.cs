namespace Analog.FixInt
{
	#region Using Directives
	using System;
	using System.Xml.Serialization;
	using Analog.Data;
	using Analog.Data.UI;
	using Analog.BaseLib;
	using Analog.BaseLib.IC;
	using Analog.BaseLib.HWCommsCallback;

	#endregion
	/// <summary>
	/// Register can contains multiple fields
	/// </summary>
	public class Register: FixWord, IRegister, IReadCallback
   {
	#region MEMBERS
		protected int _index;
		private MemoryField _memField;
		protected internal bool _readBackOnChange;
		protected bool _active = true;
		#endregion
	#region CONSTRUCTORS
		
	/// <summary>
	/// Without an index the register uses the first address of its memory field.
	/// </summary>
	public Register(string name, MemoryField memField, params BaseBitsField[] fields)
		: base(name, fields)
		{  
			Init(name, null);
			_memField = memField;
			_index = 0;
		}
		
		public Register(string name, MemoryField memField, int index, params BaseBitsField[] fields)
		: base(name, fields)
		{  
			Init(name, null);
			_memField = memField;
			_index = index;
		}

		public Register(object owner, string name, MemoryField memField, params BaseBitsField[] fields)
			: base(name, fields)
		{
			// The memory field is set before Init adds the register to its owner's group, which
			// merges the register's range into the group's.
			_memField = memField;
			_index = 0;
			Init(name, owner);
		}
		
		public Register(object owner, string name, MemoryField memField, int index, params BaseBitsField[] fields)
			: base(name, fields)
		{

			_memField = memField;
			_index = index;
			Init(name, owner);
		}


		protected internal virtual void Init(string name, object owner)
		{
			if (name != null)
				_name = name;
			// Moving to a new owner removes the register from the old group and adds it to the new
			// one; the same owner is a no-op.
			SetOwner(owner);
		}


		protected void SetOwner(object owner)
		{
			// add or replace owner property
			if (_owner == owner)
				return;
			if (_owner is IUIGroup)
			{
				((IUIGroup)_owner).Remove(this);
			}
			_owner = owner;
			if (owner is IUIGroup) 
			{
				((IUIGroup)owner).Add(this);
			}
		}
		#endregion
		#region PROPERTY MAKERS
		/// <summary>
		/// memory description for this register <see cref="Analog.Data.MemoryField" />
		/// </summary>
		public MemoryField MemField
		{
			get{return _memField;}
		}

		/// <summary>
		/// address of the register_index<see cref="Analog.Data.MemoryField" />
		/// </summary>
		public uint Address
		{
			// The index picks which address of the memory field this register uses.
			get{return _memField[_index];}
		}
		/// <summary>
		/// owner of this register_index<see cref="Analog.Data.IUIData" />
		/// </summary>
		public object Owner
		{
			get{return _owner;}
			set {SetOwner(value);}
		}

		public bool Active
		{
			get {return _active;}
			set {_active = value;}
		}

		#endregion
		#region SNAPSHOT METHODS

		public RegisterSnapShot GetSnapShot()
		{
			return new RegisterSnapShot(SnapInfo, DataInt);
		}


		public void SetToSnapShot(object newOwner, RegisterSnapShot snapShot)
		{
			Init(snapShot.Info.Name, newOwner);
			DataInt = snapShot.Value;
		}

		public void SetToSnapShot(RegisterSnapShot snapShot)
		{
			_name = snapShot.Info.Name;
			DataInt = snapShot.Value;
		}

		public RegisterSnapInfo SnapInfo
		{
			get
			{ 
				return new RegisterSnapInfo(Name);
			}
		}
		#endregion

		#region CREATE PACK
		public Package CreatePack(string ownerName, bool write)
		{
			Package pack = new Package(this, null, Address);
			pack.parameterName = ownerName + "." + _name ;
			pack.mode = 0;
			// Buffer width follows the direction, so read and write packets can differ in length.
			byte[] vals = new byte[write? _memField.BytesWrite: _memField.BytesRead];
			GetBytes(ref vals,0);
			pack.values = vals;
			return pack;
		}
		#endregion

        #region DATA TRANSFER METHODS
		/// <summary>
		/// trigger a read message
		/// </summary>
        public void PerformReadBack()
		{
			PerformChange(null, false, false, true);
		}

		/// <summary>
		/// performchange let you chose the adequite interface behaviour. IRegister may need to be disabled for instance.
		/// </summary>
		/// <param name="val">object val : data to transfer to the register object, typically byte[]</param>
		/// <param name="force">bool force : if the object is disabled in the interface, should we force the interface to do the change</param>
		/// <param name="release">not implemented</param>
        /// <param name="readBack">trigger a read back event</param>
		/// <returns>return true if there was a change but do not finish the interface operation, control return immediately.</returns>
		/// <seealso cref="UIGroup.PerformChange"/>
		public virtual bool PerformChange(object val, bool force, bool release, bool readBack)
		{
			bool changed = PerformChange(val, force, release);
			// Raises ReadBack when asked unless read-back-on-change is on and OnDataChanged
			// already raised it for a forced or real change.
			if (readBack && (!_readBackOnChange || (!force && !changed))) OnReadBack(new EventArgs());
			return changed;
		}
		
		protected internal override void OnDataChanged(EventArgs e)
		{
			base.OnDataChanged(e);
			// With read-back-on-change, every data change raises ReadBack unless events are
			// suspended.
			if (_readBackOnChange && !_suspendEvents) OnReadBack(e);
		}

		#endregion
        #region EVENT HANDLING

		/// <summary>
		/// <see cref="ReadBack" /> 
		/// </summary>
		public event EventHandler ReadBack;
		/// <summary>
		/// <see cref="ReadBack" /> 
		/// </summary>
		/// <param name="e"></param>
		protected internal virtual void OnReadBack(EventArgs e)
		{
			if (ReadBack != null) ReadBack(this, e);
		}
		/// <summary>
		/// should readback be triggered on change?
		/// </summary>
        public bool ReadBackOnChange
		{
			get{return _readBackOnChange;}
			set{_readBackOnChange = value;}
		}
        #endregion


		#region DataReady physical interface communication delegate
        // for multiples registers in one package
        protected delegate void DataReadyDelegate(PackageReturn packs);
		/// <summary>
		/// standard dataready implementation as delegate for the communication thread needing an invoke.
		/// </summary>
		/// <param name="packs">the readback pack</param>
		public virtual void DataReady(PackageReturn packs)
		{
			byte [] vals = packs.ReturnBytes as byte [] ;
			// Empty or non-byte returns are ignored and keep the current value.
			if (vals == null || vals.Length == 0) return;
            SetBytes(vals,0);
		}

        #endregion
		}
}
