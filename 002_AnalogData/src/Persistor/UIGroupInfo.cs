/*
 * Serializable value naming a UI group. The name is written and read back under the key
 * "UIGroupName", Equals compares names only, and both ToString and ToStringShort return the name.
 * Empty is the group named "None", while a default-constructed value has a null name.
 */
using System;
using System.Runtime.Serialization;

namespace Analog.Data.Persistor
{
	[Serializable()]
	public struct UIGroupInfo : ISerializable
	{
		private string _name;

		public UIGroupInfo(string name)
		{
			_name = name;
		}
		public UIGroupInfo(SerializationInfo info, StreamingContext context)
		{
			_name = info.GetString("UIGroupName");
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("UIGroupName", _name);
		}
		public string Name
		{
			get { return _name; }
		}
		public static UIGroupInfo Empty = new UIGroupInfo("None");
		public override bool Equals(object obj)
		{
			if(obj is UIGroupInfo)
			{
				UIGroupInfo gi = (UIGroupInfo)obj;
				return (_name == gi._name);
			}
			return false;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public string ToStringShort()
		{
			return _name;
		}
		public override string ToString()
		{
			return _name;
		}
	}
}
