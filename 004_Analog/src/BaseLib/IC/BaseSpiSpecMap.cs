using System;
using System.Reflection;
using Analog.Data;

namespace Analog.BaseLib.IC
{
	/// <summary>
	/// Summary description for BaseSpiSpecMap.
	/// </summary>
	public class BaseSpiSpecMap
	{
		protected MemoryField[] memoryList;
		public MemoryField ParameterRam, ProgramRam, CoreReg;// ParameterRam and ProgramRam are used in downloader.

		public MemoryField[] GetMemoryFields()
		{
			// Built once and cached: MemoryField fields assigned later are not picked up.
			if (memoryList == null) // generate list once
			{
				FieldInfo[] finfos = this.GetType().GetFields();
				int count = finfos.Length;
				foreach( FieldInfo info in finfos )
				{
					Type type = info.FieldType;
					// Exact type match only; fields of other types are left out of the count.
					if (type!=typeof(MemoryField)) count--;
				}

				memoryList = new MemoryField[count];


				int i = 0;
				foreach( FieldInfo info in finfos )
				{
					Type type = info.FieldType;
					if (type == typeof(MemoryField) )
					{
						string name = info.Name;
						MemoryField m = ((MemoryField)(info.GetValue(this)));
						memoryList[i++] = m;
					}
				}
				}
			return memoryList;
		}

		public MemoryField GetMemoryField(uint address)
		{
			MemoryField [] memlist = GetMemoryFields();
			foreach (MemoryField memfield in memlist)
			{
				// Returns the first field that contains the address, in reflection field order; if
				// none does, Empty.
				if (memfield.Contain(address)) return memfield;
			}
			return MemoryField.Empty;
		}

		public void CheckForOverlap()
		{
			MemoryField [] memlist = GetMemoryFields();
			int i = 0;
			foreach (MemoryField memfield in memlist)
			{
				int j = 0;
				foreach(MemoryField memfield2 in memlist)
				{
					// Flags a pair when one field contains the other's start or stop, which catches
					// partial overlaps as well as a field lying wholly inside another.
					if ((memfield.Contain(memfield2.Start) || memfield.Contain(memfield2.Stop)) && (j!=i) 
						&& memfield.IsNotEmpty && memfield2.IsNotEmpty) 
						throw new System.Exception("Field" + i.ToString() + " " + memfield.ToString()
							+ " and Field" + j.ToString() + " " +memfield2.ToString() + " overlap");
					j++;
				}
				i++;
			}
		}
	}
}
