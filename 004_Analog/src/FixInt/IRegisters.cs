/*
 * Declares the contract for a single addressed register and for a group of registers. Both expose
 * a memory field, build a package for reading or writing under an owner name, and raise a ReadBack
 * event; a group also finds its registers by address or by name.
 */
using System;
using Analog.Data;
using Analog.BaseLib.IC;

namespace Analog.FixInt
{
	#region register
	public interface IRegister:Analog.Data.IUIData
	{
		Package CreatePack(string ownerName,bool write);
		uint Address{get;}
		MemoryField MemField{get;}
		BaseBitsField GetField(string name);
		void GetBytes(ref byte[] destination, int msBytePosition);
		bool SetBytes(byte[] source, int msBytePosition);
		void PerformReadBack();
		bool PerformChange(object val,bool force,bool release,bool readBack);
		bool ReadBackOnChange{get;set;}
		event System.EventHandler ReadBack;
	}
	#endregion

	#region group
	public interface IRegisterGroup:IUIGroup
	{
		Analog.FixInt.IRegister GetRegister(uint address);
		Analog.FixInt.IRegister GetRegister(string name);
		//get all and clear
		Package CreatePack(string ownerName, bool write);
		/// <summary>
		/// Gives the group's packages as an array, where CreatePack gives one package.
		/// </summary>
		Package [] CreatePackArray(string ownerName, bool write);
		//the have continuos address range - address mode
		bool Contiguous{get;}
		MemoryField MemField{get;}
		void PerformRead();
		void PerformWrite();
		bool PerformChange(bool onChild,bool force, bool release,bool readBack);
		bool AutoReadBack{get;set;}
		event System.EventHandler AutoReadBackChanged;
		event System.EventHandler ReadBack;
	}
	#endregion
}
