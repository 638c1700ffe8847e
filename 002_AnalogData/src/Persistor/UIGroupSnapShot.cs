/*
 * Captures a UI group's info together with a dictionary of its local UI entries, serializable
 * through ISerializable. The dictionary is written and read back only when the info differs from
 * UIGroupInfo.Empty, so an empty snapshot round-trips with a null dictionary.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Specialized;

namespace Analog.Data.Persistor {

	
	[Serializable()]
	public class UIGroupSnapShot : ISerializable {
			
		public static UIGroupSnapShot Empty= new UIGroupSnapShot();

		protected UIGroupInfo _info;
		protected HybridDictionary _localUIs;
		
		public UIGroupSnapShot() {
			_info= UIGroupInfo.Empty;
			_localUIs= null;
		}

		public UIGroupSnapShot(UIGroupInfo uiGroupSnapInfo, HybridDictionary localUIs) {
			_info= uiGroupSnapInfo;
			_localUIs= localUIs;
		}

		/// <summary>
		/// Deserialization constructor; it checks the same condition as GetObjectData so it never
		/// asks for a LocalUIs entry that was not written.
		/// </summary>
		public UIGroupSnapShot(SerializationInfo info, StreamingContext context) {
			_info= (UIGroupInfo)info.GetValue("Info", typeof(UIGroupInfo));
			if (! _info.Equals(UIGroupInfo.Empty) ) {
				_localUIs= (HybridDictionary )info.GetValue("LocalUIs", typeof(HybridDictionary));
			}
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("Info", _info);
			if (! _info.Equals(UIGroupInfo.Empty) ) {
				info.AddValue("LocalUIs", _localUIs);
			}
		}

		public UIGroupInfo Info {
			get {return _info;}
		}

		/// <summary>
		/// Requires a dictionary: on Empty, _localUIs is null.
		/// </summary>
		public int Length {
			get {return _localUIs.Count;}
		}

		public HybridDictionary LocalUIs {
			get {return _localUIs;}
		}

		public System.Collections.DictionaryEntry[] GetLocalNameUIDataPairs() {
			// No dictionary yields an empty array, so callers can loop without a null check.
			if (_localUIs == null) {
				return new System.Collections.DictionaryEntry[0];                   
			}
			else {
				System.Collections.DictionaryEntry[] ret= new System.Collections.DictionaryEntry[_localUIs.Count];
				_localUIs.CopyTo(ret, 0);
				return ret;
			}
		}

	}
}
