/*
 * Holds the options for saving settings files: folder, base name with a counter, suffix, format,
 * overwrite policy and a list of recent file names. ISerializable writes these under named keys
 * that the deserializing constructor reads back, so the two must stay in step. SetName strips the
 * folder and extension from a given name and appends the suffix when it is absent. GetFullFileName
 * and GetNextFullFileName join location, separator, name and extension, and the next name follows
 * OverWrite and MaxAuto. History entries are stored without the location and expanded on read
 * according to HistoryNameSize.
 */
using System;
using System.Runtime.Serialization;



namespace Analog.Data.Persistor
{
	[Serializable]
	public class SettingsFileOptions:ISerializable
	{
		#region Members - Variables
		private string			_separator;
		private bool			_header;
		private string			_location;
		private	PersistorOverWrite _overWrite;
		private int				_maxAuto;
		private NameInt			_nameID;
		private PersistorFormat		_format;
		private PersistorContent	_content;
		private string			_suffix;
		private HistoryName		_historyNamesSize;			
		private int				_historyMax;					
		private bool			_historyActive;
		private string[]		_history;
		#endregion Members - Variables

		#region Constuctor - Destructor
		public SettingsFileOptions(string defaultLocation,string defaultName)
		{
			_separator = System.IO.Path.DirectorySeparatorChar.ToString();
			_header = true;
			_suffix = "_Set";
			// _suffix is set before this call because SetName reads it. If defaultLocation doesn't
			// exist, SetName returns and leaves location and name unset.
			SetName(defaultLocation,defaultName);
			_format = PersistorFormat.FlatBinary;
			_overWrite = PersistorOverWrite.AutoIncrement;
			_maxAuto = 20;
			_content = PersistorContent.Default;
			_historyMax = 5;
			_historyActive = true;
			_historyNamesSize = HistoryName.Short;
		}

		/// <summary>
		/// Separator is not serialized and is always restored as this system's directory separator.
		/// </summary>
		public SettingsFileOptions(SerializationInfo info,StreamingContext context)
		{
			_separator = System.IO.Path.DirectorySeparatorChar.ToString();
			_header = info.GetBoolean("Header");
			_location = info.GetString("CurrentLocation");
			_nameID = (NameInt)info.GetValue("CurrentNameInt",typeof(NameInt));
			_suffix = info.GetString("Suffix");
			_format = (PersistorFormat)info.GetValue("Format",typeof(PersistorFormat));
			_overWrite = (PersistorOverWrite)info.GetValue("OverWrite",typeof(PersistorOverWrite));
			_maxAuto = info.GetInt32("MaxAuto");
			_content =(PersistorContent)info.GetValue("Content",typeof(PersistorContent));
			_historyMax = info.GetInt32("HistoryMax");
			_historyActive = info.GetBoolean("HistoryActive");
			_historyNamesSize = (HistoryName)info.GetValue("HistoryNamesSize",typeof(HistoryName));
			_history = (string [])info.GetValue("History",typeof(string[]));
		}

		/// <summary>
		/// Every key here has a matching read in the deserializing constructor, and renaming one on
		/// either side stops saved data from loading.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Header",_header);
			info.AddValue("CurrentLocation",_location);
			info.AddValue("CurrentNameInt",_nameID);
			info.AddValue("Suffix",_suffix);
			info.AddValue("Format",_format);
			info.AddValue("OverWrite",_overWrite);
			info.AddValue("MaxAuto",_maxAuto);
			info.AddValue("Content",_content);
			info.AddValue("HistoryMax",_historyMax);
			info.AddValue("HistoryActive",_historyActive);
			info.AddValue("HistoryNamesSize",_historyNamesSize);
			info.AddValue("History",_history);
		}
		#endregion Constuctor - Destructor

		#region public
		/// <summary>
		/// Copies every option except the name, the history and the separator. The name goes
		/// through the constructor, and so through SetName, with this location.
		/// </summary>
		public SettingsFileOptions CloneAlmost(string name)
		{
			SettingsFileOptions res = new SettingsFileOptions(_location,name);
		
			res._header = _header;
			res._suffix = _suffix;
			res._format = _format;
			res._content = _content;
			res._overWrite = _overWrite;
			res._maxAuto = _maxAuto;
			res._historyMax = _historyMax;
			res._historyActive = _historyActive;
			res._historyNamesSize = _historyNamesSize;

			return res;

		}
		
		public bool IsLike(SettingsFileOptions other)
		{
			// Name and history are left out, so two options that differ only in file name count as
			// alike.
			return  (other._location == _location) &&
						   (other._header == _header) &&
						(other._suffix == _suffix) && 
						(other._format == _format) &&
						(other._content.Equals(_content)) &&
						(other._overWrite == _overWrite) &&
						(other._maxAuto == _maxAuto) &&
						(other._historyMax == _historyMax) &&
						(other._historyActive == _historyActive) &&
						(other._historyNamesSize == _historyNamesSize);			
		}
			



		public void SetName(string name)
		{
			SetName(_location,name);
		}

		public void SetName(string defaultLocation,string name)
		{
			SetName(defaultLocation,name,_suffix);
		}

		public void SetName(
							string defaultLocation,string name,
							string suffix)
		{
			// A missing folder leaves the current name, suffix and location untouched.
			if (!System.IO.Directory.Exists(defaultLocation)) return;
			name = NameNoLocationNoextension(defaultLocation,name);
			// A name that already contains the suffix anywhere, or an empty suffix, is used as is.
			// Otherwise, with suffix "_Set", "run" becomes "run_Set" with -1 passed as the second
			// argument.
			if (name.Contains(suffix) || suffix=="")
				_nameID = new NameInt(name);
			else
				_nameID = new NameInt(name+suffix,-1);
			_suffix = suffix;
			SetLocation(defaultLocation);
		}

		public void SetLocation(string defaultLocation)
		{
			if((_location==null)||(_location != defaultLocation))
				_location = defaultLocation;
		}


		public string GetShortFileName(string extension)
		{
			return _nameID.ToString()+ "." + extension;
		}

		public string GetFullFileName(string extension)
		{
			return _location + _separator + _nameID.ToString() + "." + extension;
		}

		public string GetNextFullFileName(string extension)
		{
			return _location + _separator + GetNextName() + "." + extension;
		}

		private string GetNextName()
		{
			return GetNextName(_nameID);
		}


		private string GetNextName(string currentName)
		{
			return GetNextName(new NameInt(currentName));
		}

		protected virtual string GetNextName(NameInt currentNameInt)
		{
			NameInt nextNameInt = NameInt.Empty;
			// An empty name restarts from the suffix with 0. AutoIncrement resets Data to 0 once
			// it equals MaxAuto, so with the default 20 the step after 20 gives 0. Any other
			// policy gives NameInt.Empty.
			if(currentNameInt.Name==string.Empty)	nextNameInt = new NameInt(_suffix,0);
			else if (_overWrite == PersistorOverWrite.Overwrite)
				nextNameInt = currentNameInt;
			else if (_overWrite == PersistorOverWrite.AutoIncrement)
				nextNameInt = currentNameInt.Data == _maxAuto  ?  new NameInt(currentNameInt.Name,0) :   currentNameInt.Increment();
			return nextNameInt.ToString();
		}

		/// <summary>
		/// Returns the bare name. With location "/data", "/data/run.bin" gives locationIndex 5 (the
		/// separator after the folder) and extension index 9, and Substring(6,3) yields "run".
		/// Without the location, the last separator stands in; with neither a separator nor a dot,
		/// the name is returned whole.
		/// </summary>
		private string NameNoLocationNoextension(string defaultLocation,string name)
		{
			// see if its a full name with location
			int locationIndex  = name.IndexOf(defaultLocation);
						if(locationIndex >=0)					// found the location in name
							locationIndex += defaultLocation.Length;
						else 
							locationIndex = name.LastIndexOf(_separator);

			// The dot search starts after the folder, so dots inside folder names are not taken
			// for an extension.
			int extensionIndex = name.IndexOf('.',	locationIndex>=0?locationIndex:0);
						if(extensionIndex<0)		// didn't find an extension
							if (locationIndex<0)
								return name;
							else extensionIndex = name.Length;

						return name.Substring(locationIndex+1,extensionIndex-1-locationIndex);
		}

		#endregion public
		#region Properties
		public string Separator
		{
			get {return _separator;}
		}
		public bool Header
		{
			get {return _header;}
			set	{_header = value;}
		}
		public string Location
		{
			get {return _location;}
			set {_location = value;}
		}
		public	PersistorOverWrite OverWrite
		{
			get {return _overWrite;}
			set {_overWrite = value;}
		}
		public int MaxAuto
		{
			get {return _maxAuto;}
			set {_maxAuto = value;}
		}
		public NameInt NameID
		{
			get {return _nameID;}
			set {_nameID = value;}
		}
		public PersistorFormat Format
		{
			get {return _format;}
			set {_format = value;}
		}

		public PersistorContent Content
		{
			get{return _content;}
			set{_content = value;}
		}
		public string Suffix
		{
			get{return _suffix;}
			set{_suffix = value;}
		}

		public HistoryName HistoryNameSize
		{
			get {return _historyNamesSize;}
			set
			{ 
				_historyNamesSize = value;
			}
		}

		public int HistoryMax
		{
			get {return _historyMax;}
		}

		public bool HistoryActive
		{
			get {return _historyActive;}
			set {_historyActive = value;}
		}

		public string[] History
		{
			get
			{
				// A missing history is replaced by an empty array, so this property never returns
				// null.
				if(_history == null)
					_history = new string[0];
				return _history;
			}
		}

		#endregion Properties

		#region History public


		public string GetFullName(string historyName)
		{
			// Only a separator after the first character marks a full path; anything else is
			// prefixed with location and separator.
			int		locationIndex = historyName.IndexOf(_separator);
			if(locationIndex>0)
				return historyName;
			return _location+_separator+historyName;
		}

		public string GetHistoryName(string historyName)
		{
			// With location "/data", "/data/run" in Short mode gives Substring(6), "run", dropping
			// the location and the separator after it, while Long returns it whole. A name without
			// the location but with a separator after position 0 is returned as is, and a bare
			// name is expanded only in Long mode.
			int		locationIndex = historyName.IndexOf(_location);
			int     serparatorIndex = historyName.IndexOf(_separator);
			if(locationIndex>=0)
			{	
				if (_historyNamesSize == HistoryName.Long)	return	historyName;
				return	historyName.Substring(locationIndex+1+_location.Length);
			}
			if(serparatorIndex>0)
				return historyName;
			if (_historyNamesSize == HistoryName.Long)	return	_location+_separator+historyName;
			return	historyName;
		}

		public string[] GetHistory()
		{
			if((_history == null)|| (_history.Length ==0)) return new String[0];
			string[] res = new string[_history.Length];
			for (int i=0;i<res.Length;i++)
			{
				string name =_history[i];
				int     serparatorIndex = name.IndexOf(_separator);
				// In Short mode, or when a name holds a separator past position 0, the name is
				// returned as stored; otherwise location and separator are prefixed.
				res[i] = (_historyNamesSize == HistoryName.Short |serparatorIndex >0 )?name:_location+_separator+name;
			}
			return res;
		}

		public void SetHistory(string[] newHistory)
		{
			// Keeps at most HistoryMax entries, the newest: those at the end of the given array.
			int count = (newHistory.Length > _historyMax) ?_historyMax : newHistory.Length;
			_history = new string[count];
			for(int i=0;i<count;i++)
			{
				// Entries are copied from the end of the given array, oldest first, so with
				// HistoryMax 5 and seven names the last five are kept in order.
				string name = newHistory[newHistory.Length-count+i];
				int index = name.IndexOf(_location);		// stocked shortname
				// Names containing the location are stored without it and its following separator.
				_history[i] = (index >= 0)?name.Substring(index+1+_location.Length):name;

			}
		}

		public void SetMaxHistory(int newLength)
		{
			// Only shrinks; a larger value leaves HistoryMax unchanged. History gives an empty
			// history where none was set.
			if(newLength<_historyMax | newLength<History.Length)
			{
				_historyMax = newLength;
				// The newest entries are at the end, so shrinking from five to three keeps entries
				// 2 to 4.
				string[] newHistory = new string[Math.Min(newLength,_history.Length)];
				for(int i=0;i<newHistory.Length;i++)
					newHistory[i] = _history[_history.Length-newHistory.Length+i];
				_history = newHistory;

			}
		}

		#endregion History public
	}
}
