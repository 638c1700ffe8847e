/*
 * Register that decodes readback packages arriving either as a byte array or as an object array
 * whose first element is one. It clears selected bits of the first byte before loading the bytes.
 */
using Analog.Data;
using Analog.BaseLib.IC;

namespace Analog.FixInt
{
    /// <summary>
    /// Summary description for RegisterADAV4x0.
    /// </summary>
	public class RegisterADAV4x0 : Register
	{
		public RegisterADAV4x0(string name, MemoryField memField, params BaseBitsField[] fields)
			: base(name, memField, fields)
		{}
		
		public RegisterADAV4x0(string name, MemoryField memField, int index, params BaseBitsField[] fields)
			: base(name, memField, index, fields)
		{}

		public RegisterADAV4x0(object owner, string name, MemoryField memField, params BaseBitsField[] fields)
			: base(owner, name, memField, fields)
		{}

		public RegisterADAV4x0(object owner, string name, MemoryField memField, int index, params BaseBitsField[] fields)
			: base(owner, name, memField, index, fields)
		{}
		
		public override void DataReady(PackageReturn packs)
		{
			byte [] vals = packs.ReturnBytes as byte [] ;
			if (vals == null)
			{
				object [] obs = packs.ReturnBytes as object[];
				if (obs != null && obs.Length>0) vals = obs[0] as byte[];
			}
			if (vals == null || vals.Length == 0) return;
			// 0xE1 keeps bits 7, 6, 5 and 0 and clears bits 1 to 4; for example, 0xFF becomes
			// 0xE1. The returned array itself is changed.
			vals[0] = (byte)(vals[0] & 0xE1); // 1110 0001
			SetBytes(vals,0);
		}
	}
}
