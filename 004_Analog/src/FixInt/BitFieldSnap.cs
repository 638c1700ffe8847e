/*
 * Two serializable holders. RegisterSnapInfo labels a snapshot by name, and RegisterSnapShot pairs
 * such a label with an int value. Each writes its fields in GetObjectData under fixed keys
 * ("LabelName", "Info", "Value") and reads them back in its serialization constructor, so the keys
 * must match on both sides.
 */
namespace Analog.FixInt {
#region Using Directives

using System;
using System.Text;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.ComponentModel.Design;

#endregion

	[Serializable()]
	public struct RegisterSnapInfo : ISerializable {
		private string _name;
		/// <summary>
		/// Equality is by name only, so any info named "None" equals Empty.
		/// </summary>
		public static RegisterSnapInfo Empty = new RegisterSnapInfo("None");

		public RegisterSnapInfo(string name) {
			_name = name;
		}
		public RegisterSnapInfo(SerializationInfo info, StreamingContext context) {
			_name		= info.GetString ("LabelName");
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("LabelName",		_name);
		}

		public string Name {
			get { return _name; }
		}


		public static bool operator== (RegisterSnapInfo info1, RegisterSnapInfo info2) {
			return info1.Equals (info2);
		}
		public static bool operator!= (RegisterSnapInfo info1, RegisterSnapInfo info2) {
			return !info1.Equals (info2);
		}
		/// <summary>
		/// Two infos are equal when their names are equal; objects of any other type are never
		/// equal.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj is RegisterSnapInfo) {
				RegisterSnapInfo snapInfo = (RegisterSnapInfo) obj;
				return _name == snapInfo._name;
			} else
				return false;
		}
		public override int GetHashCode () {
 			return base.GetHashCode ();
		}

		public string ToStringShort() {
			return _name;
		}
		public override string ToString() {
			return _name;
		}
	}

	[Serializable]
	public class RegisterSnapShot : ISerializable {
		private int _value;
		private RegisterSnapInfo _info;

		public RegisterSnapShot (RegisterSnapInfo snapInfo, int val) {
			_info = snapInfo;
			_value = val;
		}
		/// <summary>
		/// Reads the info back through GetValue, which rebuilds it with RegisterSnapInfo's own
		/// serialization constructor.
		/// </summary>
		public RegisterSnapShot(SerializationInfo info, StreamingContext context) {
			_info		= (RegisterSnapInfo) info.GetValue("Info", typeof(RegisterSnapInfo));
			_value		= info.GetInt32("Value");
		}
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("Info",		_info);
			info.AddValue("Value",		_value);
		}

		public RegisterSnapInfo Info {
			get {return _info;}
		}
		public int Value {
			get {return _value;}
		}
	}
}
