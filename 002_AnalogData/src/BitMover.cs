/*
 * Static bit-manipulation helpers for byte, int, uint and BitArray values. They move bit fields
 * between numbers and bit arrays and print or parse those fields as bit or hex text. Bit positions
 * count from 0 at the least significant bit. In EndRange a negative bit count means a field
 * counted downward; in BitsForce it means a run taken from the low end. The GetBits and SetBits
 * overloads loop between the two ends EndRange computes, while ConvertToString and
 * ConvertFromString report how much format or text they consumed, through formatOffset or
 * charToRemove, so a caller can keep scanning.
 */
using System;
using System.Collections;

namespace Analog.Data
{
	public class BitMover
	{
		/// <summary>
		/// Every member is static, so an instance carries no state.
		/// </summary>
		public BitMover()
		{
		}

		#region miscelanous

		/// <summary>
		/// Returns the last bit position of a field of bitsActive bits starting at position:
		/// positive counts go upward and negative counts go downward. Position 2 with 4 gives 5,
		/// and position 31 with -8 gives 24. A zero count returns position itself.
		/// </summary>
		private static int EndRange(ref int position, int length , int bitsActive, bool exception)
		{
			if(bitsActive == 0)
				return position;
			RangeInt32 range = new RangeInt32(0, length-1);
			int lastPosition;
			if(bitsActive>0)
				lastPosition = bitsActive-1 + position;
			else
				lastPosition = bitsActive+1 + position;

			// When both ends pass the comparison with the 0 to length-1 range, the end is returned
			// unchanged.
			if(lastPosition==range && position==range)
				return lastPosition;
			
			// Destination callers pass true, so a misplaced field throws; source callers pass
			// false and get both ends clipped instead, the start through the ref parameter.
			if(exception)
				throw new ArgumentOutOfRangeException("" , "Position "+ position+" incompatible with number of bytes or bits transfered "+bitsActive+ " and length "+length );
			range.Clip(ref lastPosition);
			range.Clip(ref position);
			return lastPosition;
		}
		/// <summary>
		/// Builds a mask for a word of 1 to 4 bytes; a negative preserved shifts the full word
		/// right, so bytePerWord 1 with preserved -3 gives 0xff &gt;&gt; 5 = 0x07. Any other word
		/// size yields 0.
		/// </summary>
		private static uint Mask(int preserved, int bytePerWord)
		{
			switch(bytePerWord)
			{
				case 1:	//byte
					if(preserved>=0)
						return (uint)(0xff << 8-preserved);
					else
						return (uint)(0xff >> 8+preserved);
				case 2: //short
					if(preserved>=0)
						return (uint)(0xffff << 16-preserved);
					else
						return (uint)(0xffff >> 16+preserved);
				case 3: //24 bits
					if(preserved>=0)
						return (uint)(0xffffff << 24-preserved);
					else
						return (uint)(0xffffff >> 24+preserved);
				case 4: //int
					if(preserved>=0)
						return (uint)(0xffffffff << 32-preserved);
					else
						return (uint)(0xffffffff >> 32+preserved);
				default:
					return 0;
			}
		}
		

		/// <summary>
		/// Returns the number of significant bits: 5 (binary 101) shifts to zero on the fourth
		/// test, so i ends at 4 and the result is 3; 0 gives 0. Values above 127 short-cut to 8.
		/// </summary>
		public static int Msb(byte source)	//retourne 0 à 8
		{
			int i=0;
			if(source>127)
				return 8;
			while((byte)(source >> i++) != 0)
			{
			}
			return i-1;
		}
		public static int Msb(int source)	//retourne 0 à 32
		{
			int i=0;
			// An arithmetic right shift of a negative value never reaches zero, so a set bit 31
			// returns 32 without looping.
			if(source<0)
				return 32;
			while(source >> i++  != 0)
			{
			}
			return i-1;
		}
		public static int Msb(uint source)	//retourne 0 à 32
		{
			int i=0;
			// Shift counts on uint are taken modulo 32, so source >> 32 equals source and would
			// loop forever once bit 31 is set; the check returns 32 at that point.
			while(source >> i++  != 0)
				if(i==32)
					return 32;
			return i-1;
		}

		/// <summary>
		/// Returns the smallest two's-complement width that holds the byte read as signed. 3
		/// increments to 4 and needs 3 bits; 252 (-4) inverts to 3, increments to 4 and also gives
		/// 3; 0 and 255 give 1; 127 and 128 give 8.
		/// </summary>
		public static int MsbAbs(byte source)	//retourne 1 à 8
		{
			int i=0;
			if(source>127)
				source = (byte)~source;
			source++;
			while((byte)(source >> i++) != 0)
			{
			}
			return i-1;
		}
		/// <summary>
		/// For negatives, -source-1 equals ~source, so -4 becomes 3; the count covers magnitude
		/// bits only, so 3 and -4 both give 2 and 0 and -1 give 0.
		/// </summary>
		public static int MsbAbs(int source)	//retourne 0 à 31
		{
			int i=0;
			if(source<0)
				source = (-source)-1;
			while(source >> i++  != 0)
			{
			}
			return i-1;
		}

		#endregion

		#region shifting bits

		/// <summary>
		/// Sets (atOne) or clears a run of bits; a positive count takes bits from the top and a
		/// negative one from the bottom. For 3 the set mask is 0xff &lt;&lt; 5, cut to 0xE0, and
		/// the clear mask is 0xff &gt;&gt; 3 = 0x1F; for -3 they are 0x07 and 0xF8.
		/// </summary>
		public static void BitsForce(ref byte num , int bits, bool atOne)
		{
			if(atOne)
				num |= (byte)(bits>=0 ? 0xff << 8-bits : 0xff >> 8+bits);
			else
				num &= (byte)(bits>=0 ? 0xff >> bits : 0xff << -bits);
		}
		/// <summary>
		/// The masks are built in long so a shift of 32 keeps its meaning: with bits 0, -1L
		/// &lt;&lt; 32 leaves 0 in the low 32 bits and sets nothing, where a 32-bit shift would
		/// wrap to a shift of 0.
		/// </summary>
		public static void BitsForce(ref uint num, int bits, bool atOne)
		{
			if(atOne)
				num |= (uint)(bits>=0 ? -1L << 32-bits : (uint)0xffffffff >> 32+bits);
			else
				num &= (uint)(bits>=0 ? 0xffffffffL >> bits : -1L << -bits);
		}
		/// <summary>
		/// Same top/bottom convention as the uint overload, with the long masks narrowed to int;
		/// for 4 the set mask is 0xF0000000 and the clear mask 0x0FFFFFFF.
		/// </summary>
		public static void BitsForce(ref int num, int bits, bool atOne)
		{
			if(atOne)
				num |= (bits>=0 ? (int)(-1L << 32-bits) : (int)(0xffffffff >> 32+bits));
			else
				num &= (bits>=0 ? (int)(0xffffffffL >> bits) : (int)(-1L << -bits));
		}
		/// <summary>
		/// Sets or clears bits lsbit to msbit inclusive: for msbit 7 and lsbit 4, the all-ones word
		/// shifts left by 28 to 0xF0000000, then right by 24 to 0xF0. The mask is uint, so the
		/// right shift brings in zeros.
		/// </summary>
		public static void BitsForce(ref int num, int msbit, int lsbit, bool atOne)
		{
			uint mask = (uint)0xffffffff << lsbit+(31-msbit);
			mask >>= (31-msbit);	//ajout pour gérer le bit de signe
			if(atOne)
				num |= (int)(mask);
			else
				num &= ~(int)(mask);
		}

		public static void ShiftNoSign(ref byte num , int shift)
		{
			if(shift>0)
				num = (byte)(num >>  shift);
			else
				num = (byte)(num << -shift);
		}
		/// <summary>
		/// Logical right shift for int: the arithmetic shift copies the sign bit in, and BitsForce
		/// then clears the top shift bits, so -16 (0xFFFFFFF0) shifted by 4 gives 0x0FFFFFFF. A
		/// shift of zero leaves the value, and a negative shift goes left.
		/// </summary>
		public static void ShiftNoSign(ref int num , int shift)
		{
			if(shift>0)
			{
				if(num<0)
				{
					num = num >>  shift;
					BitsForce(ref num, shift, false);
				}
				else
    				num = num >>  shift;
			}
			else
				num = num << -shift;
		}
		/// <summary>
		/// Arithmetic right shift for a byte read as signed: when bit 7 is set, the top shift bits
		/// are forced back to one, so 0xF0 shifted by 2 gives 0x3C and then 0xFC. Negative shifts
		/// go left.
		/// </summary>
		public static void Shift(ref byte num , int shift)
		{
			if(shift>0)
			{
				if(num>127)
				{
					num = (byte)(num >>  shift);
					BitsForce(ref num, shift, true);
				}
				else
    				num = (byte)(num >>  shift);
			}
			else
				num = (byte)(num << -shift);
		}
		/// <summary>
		/// int &gt;&gt; already copies the sign bit, so only the direction needs choosing.
		/// </summary>
		public static void Shift(ref int num , int shift)
		{
			if(shift>0)
				num = num >>  shift;
			else 
				num = num << -shift;
		}

		#endregion
		#region get bits in a bit array

		/// <summary>
		/// Copies bitsActive bits of source, from positionSrc upward, into destination from
		/// positionDst upward; 0xB0 with positionSrc 4 and 4 bits writes 1, 1, 0, 1. A source run
		/// past bit 7 is clipped, while a destination run past the array end throws.
		/// </summary>
		public static void GetBits(ref BitArray destination, int positionDst, byte source, int positionSrc, int bitsActive)
		{
			int lastPosition = EndRange(ref positionSrc, 8, bitsActive, false);
			EndRange(ref positionDst, destination.Count, bitsActive, true);
			while(positionSrc<=lastPosition)
			{
				destination[positionDst] = ((source & 1<<positionSrc)==0 ? false : true);
				positionDst++;
				positionSrc++;
			}
		}
		/// <summary>
		/// Here positionSrc names the highest source bit and the field runs down to lastPosition.
		/// bitsActive is reused as first plus last, so bitsActive - positionSrc walks the source
		/// upward from lastPosition while destination fills upward. With positionSrc 31 and 8 bits,
		/// lastPosition is 24 and the reads go from bit 24 to bit 31.
		/// </summary>
		public static void GetBits(ref BitArray destination, int positionDst, uint source, int positionSrc, int bitsActive)
		{
			int lastPosition = EndRange(ref positionSrc, 32, -bitsActive, false);
			EndRange(ref positionDst, destination.Count, bitsActive, true);
			bitsActive = lastPosition + positionSrc;	//pour le BitArray destination...
			while(positionSrc>=lastPosition)
			{
				destination[positionDst] = ((source & (uint)(1<<(bitsActive-positionSrc)))==0 ? false : true);
				positionDst++;
				positionSrc--;
			}
		}
		/// <summary>
		/// Same upward copy as the byte overload, over 32 source bits; 1 &lt;&lt; 31 reaches the
		/// sign bit.
		/// </summary>
		public static void GetBits(ref BitArray destination, int positionDst, int source, int positionSrc, int bitsActive)
		{
			int lastPosition = EndRange(ref positionSrc, 32, bitsActive, false);
			EndRange(ref positionDst, destination.Count, bitsActive, true);
			while(positionSrc<=lastPosition)
			{
				bool state = ((source & 1<<positionSrc)==0 ? false : true);
				destination[positionDst] = state;
				positionDst++;
				positionSrc++;
			}
		}
		/// <summary>
		/// Takes the count's magnitude and copies either the low bits (rightJustify) or the top
		/// bits starting at 32 - bitsActive, so 12 left-justified bits start at source bit 20.
		/// </summary>
		public static void GetBits(ref BitArray destination, int bitPositionDst, int source, int bitsActive, bool rightJustify)
		{
			if(bitsActive<0)
				bitsActive = -bitsActive;
			GetBits(ref destination, bitPositionDst, source, (rightJustify ? 0 : 32-bitsActive), bitsActive);
		}
		/// <summary>
		/// Performs the same copy as the overload above; the sign of bitsActive is dropped before
		/// use.
		/// </summary>
		public static void GetBitsSigned(ref BitArray destination, int lsbitPositionDst, int source, int bitsActive, bool rightJustify)
		{
			if(bitsActive<0)
				bitsActive = -bitsActive;
			GetBits(ref destination, lsbitPositionDst, source, (rightJustify ? 0 : 32-bitsActive), bitsActive);
		}

		/// <summary>
		/// Returns a new array of bitsActive bits with index 0 holding the lowest copied bit; the
		/// field is the low bits or, when not right-justified, the top bits from 8 - bitsActive.
		/// </summary>
		public static BitArray Bits(byte source, int bitsActive, bool rightJustify)	//bitsActive must be positive
		{
			BitArray list = new BitArray(bitsActive);
			GetBits(ref list, 0, source, rightJustify ? 0 : 8-bitsActive, bitsActive);
			return list;
		}
		/// <summary>
		/// Passes the top bit of the field, bitsActive - 1 or 31, because the uint overload of
		/// GetBits counts its start from the high end.
		/// </summary>
		public static BitArray Bits(uint source, int bitsActive, bool rightJustify)	//bitsActive must be positive
		{
			BitArray list = new BitArray(bitsActive);
			GetBits(ref list, 0, source, (rightJustify ? bitsActive-1 : 31), bitsActive);
			return list;
		}
		public static BitArray Bits(int source, int bitsActive, bool rightJustify)	//bitsActive < 0 is sign signed
		{
			if(bitsActive<0)
				bitsActive = -bitsActive;
			BitArray list = new BitArray(bitsActive);
			GetBits(ref list, 0, source, (rightJustify ? 0 : 32-bitsActive), bitsActive);
			return list;
		}

		#endregion
		#region set bits from a bit array

		/// <summary>
		/// Writes bitsActive bits from source into destination starting at positionDst. The target
		/// field is cleared first, so adding 1 &lt;&lt; positionDst for each true bit acts as
		/// setting it. The clear mask subtracts two powers of two: positionDst 2 and last 5 give 64
		/// - 4 = 60, binary 111100. A field past bit 7 throws; a source start outside the array is
		/// clipped into it.
		/// </summary>
		public static void SetBits(BitArray source, int positionSrc, ref byte destination, int positionDst, int bitsActive)
		{
			ulong temp = destination;
			EndRange(ref positionSrc, source.Count, bitsActive, false);
			int lastPosition = EndRange(ref positionDst, 8, bitsActive, true);
			temp &= ~(((ulong)1<<(lastPosition+1)) - ((ulong)1<<positionDst));
			while(positionDst<=lastPosition)
			{
				if(source[positionSrc])
					temp += (ulong)1<<positionDst;
				positionDst++;
				positionSrc++;
			}
			destination = (byte)temp;
		}
		/// <summary>
		/// The mask is computed in ulong because a field ending at bit 31 needs 1 &lt;&lt; 32,
		/// which a 32-bit shift would turn into 1 &lt;&lt; 0.
		/// </summary>
		public static void SetBits(BitArray source, int positionSrc, ref uint destination, int positionDst, int bitsActive)
		{
			EndRange(ref positionSrc, source.Count, bitsActive, false);
			int lastPosition = EndRange(ref positionDst, 32, bitsActive, true);
			destination = (uint)(destination & ~(((ulong)1<<(lastPosition+1)) - ((ulong)1<<positionDst)));
			while(positionDst<=lastPosition)
			{
				if(source[positionSrc])
					destination += (uint)1<<positionDst;
				positionDst++;
				positionSrc++;
			}
		}
		/// <summary>
		/// Same steps as the uint overload; adding 1 &lt;&lt; 31 for a field that includes bit 31
		/// sets the sign bit.
		/// </summary>
		public static void SetBits(BitArray source, int positionSrc, ref int destination, int positionDst, int bitsActive)
		{
			EndRange(ref positionSrc, source.Count, bitsActive, false);
			int lastPosition = EndRange(ref positionDst, 32, bitsActive, true);
			destination &= ~(int)(((ulong)1<<(lastPosition+1)) - ((ulong)1<<positionDst));
			while(positionDst<=lastPosition)
			{
				if(source[positionSrc])
					destination += 1<<positionDst;
				positionDst++;
				positionSrc++;
			}
		}
		/// <summary>
		/// Right-justified writes fill from bit 0; otherwise the field ends at bit 7, starting at 8
		/// - bitsActive.
		/// </summary>
		public static void SetBits(BitArray source, int bitPositionSrc, ref byte destination, int bitsActive, bool rightJustify)
		{
			if(bitsActive<0)
				bitsActive = -bitsActive;
			SetBits(source, bitPositionSrc, ref destination, rightJustify ? 0 : 8-bitsActive, bitsActive);
		}
		public static void SetBits(BitArray source, int bitPositionSrc, ref uint destination, int bitsActive, bool rightJustify)
		{
			if(bitsActive<0)
				bitsActive = -bitsActive;
			SetBits(source, bitPositionSrc, ref destination, rightJustify ? 0 : 32-bitsActive, bitsActive);
		}
		public static void SetBits(BitArray source, int bitPositionSrc, ref int destination, int bitsActive, bool rightJustify)
		{
			if(bitsActive<0)
				bitsActive = -bitsActive;
			SetBits(source, bitPositionSrc, ref destination, rightJustify ? 0 : 32-bitsActive, bitsActive);
		}
		/// <summary>
		/// Builds a fresh int from bitsActive bits of source. When the field is not right-justified
		/// and its highest source bit is set, every bit from bitsActive upward is preset to one
		/// before SetBits writes the field at 32 - bitsActive.
		/// </summary>
		public static int SetBitsSigned(BitArray source, int bitPositionSrc, int bitsActive, bool rightJustify)
		{
			int destination = 0;
			if(!rightJustify && source[bitPositionSrc + bitsActive-1])
				destination |= -1 << bitsActive;
			if(bitsActive<0)
				bitsActive = -bitsActive;
			SetBits(source, bitPositionSrc, ref destination, rightJustify ? 0 : 32-bitsActive, bitsActive);
			return destination;
		}
		#endregion

		#region convert to string

		/// <summary>
		/// Sizes the character array for hex output: 2 characters per byte, or 3 when a separator
		/// sits between bytes. For 16 bits starting on a byte boundary, value goes 3, then 2 after
		/// the full-byte check, then 1 after the alignment check, giving 2*1+2 = 4 characters, or
		/// 3*1+2 = 5 with a separator.
		/// </summary>
		private static int DigitCounter(RangeInt32 pos, char byteSeparator, int rangePosMin)
		{
			int value = (int)((pos.Delta+1)/8)+1;
			if((pos.Delta+1)%8 == 0)
				value--;
			if((pos.Max - rangePosMin + 1)%8 == 0 || (pos.Min - rangePosMin)%8 == 0)
				value--;
			if(byteSeparator==0)
				return 2*value + 2;
			return 3*value + 2;
		}
		public static string ConvertToString(string formatUp, int source)
		{
			return ConvertToString(formatUp, source, null);
		}
		/// <summary>
		/// Tries the B or X bit format over all 32 bits first. An empty result, as when the format
		/// starts with neither letter, falls back to int.ToString with the format, or to plain
		/// ToString if that throws.
		/// </summary>
		public static string ConvertToString(string formatUp, int source, System.IFormatProvider provider)
		{
			BitArray destination = new BitArray(32);
			GetBits(ref destination, 0, source, 0, 32);
			int formatOffset = 0;
			string temp = ConvertToString(formatUp, ref formatOffset, destination, new RangeInt32(0, 31), true);
			if(temp=="")
			{
				try
				{
					temp = source.ToString(formatUp, provider);
				}
				catch
				{
					temp = source.ToString();
				}
			}
			return temp;
		}
		public static string ConvertToString(string formatUp, byte source)
		{
			return ConvertToString(formatUp, source, null);
		}
		/// <summary>
		/// Byte counterpart of the int overload, over 8 bits.
		/// </summary>
		public static string ConvertToString(string formatUp, byte source, System.IFormatProvider provider)
		{
			BitArray destination = new BitArray(8);
			GetBits(ref destination, 0, source, 0, 8);
			int formatOffset = 0;
			string temp = ConvertToString(formatUp, ref formatOffset, destination, new RangeInt32(0, 7), true);
			if(temp=="")
			{
				try
				{
					temp = source.ToString(formatUp, provider);
				}
				catch
				{
					temp = source.ToString();
				}
			}
			return temp;
		}
		public static string ConvertToString(string formatUp, ref int formatOffset, BitArray source)
		{
			return ConvertToString(formatUp, ref formatOffset, source, new RangeInt32(0, source.Count-1), true);
		}
		public static string ConvertToString(string formatUp, ref int formatOffset, BitArray source, bool prefixe)
		{
			return ConvertToString(formatUp, ref formatOffset, source, new RangeInt32(0, source.Count-1), prefixe);
		}
		public static string ConvertToString(string formatUp, ref int formatOffset, BitArray source, RangeInt32 rangePos)
		{
			return ConvertToString(formatUp, ref formatOffset, source, rangePos, true);
		}
		/// <summary>
		/// Renders the bits of source within rangePos as text driven by formatUp at formatOffset.
		/// 'B' gives one 0 or 1 per bit and 'X' gives two hex digits per byte, highest bit first,
		/// with an optional 'b' or 'x' prefix. After output, formatOffset moves past the characters
		/// used; when the result is empty it stays put.
		/// </summary>
		public static string ConvertToString(string formatUp, ref int formatOffset, BitArray source, RangeInt32 rangePos, bool prefixe)
		{
			string destination = "";
			// Nothing is rendered when the format is used up or rangePos has a negative Delta.
			if(formatOffset >= formatUp.Length || rangePos.Delta<0)
				return destination;

			int endPart = formatUp.Length - formatOffset -1;	//Used to FindBracket
			if(formatUp[formatOffset]!='B' &&
				formatUp[formatOffset]!='X')
				return destination;
			int charToRemove =0;
			bool range = false;
			// Option markers found anywhere in the rest of the format after the letter are each
			// counted in charToRemove. The separator comes from Header.GetCharInBracket, '~' keeps
			// the requested range width and marks bits outside source with '~', and '!' drops the
			// prefix.
			char byteSeparator = Header.GetCharInBracket('_', formatUp, formatOffset+1, endPart, ref charToRemove);
			if(formatUp.IndexOf("~", formatOffset+1, endPart)>=0)
			{
				charToRemove++;
				range = true;
			}
			if(formatUp.IndexOf('!', formatOffset+1, endPart)>=0)
			{
				charToRemove++;
				prefixe = false;
			}
			int start = Header.FindBracket('[', ']', formatUp, formatOffset+1, endPart);
			char[] data;
			int j;
			RangeInt32 rangeToApply;
			if(formatUp[formatOffset]=='B')	//engineering units as a binary
			{
				rangeToApply = RangeInt32.ConvertFromString(formatUp, start+1, endPart, ref charToRemove, rangePos<<rangePos.Min);
				RangeInt32 rangeReal = (rangeToApply>>rangePos.Min) - rangePos;
				if(rangeReal.Delta<0)
					return destination;
				int byteSeparatorCount = 0;

				// When the parsed range differs from rangePos << rangePos.Min, the prefix also
				// prints that range.
				if(rangeToApply != rangePos<<rangePos.Min)
				{
					if(prefixe)
						destination = "b" + rangeToApply.ToString() + " ";
					if(range)	//~
					{
						byteSeparatorCount = Header.SeparatorCounter(rangeToApply, byteSeparator, rangePos.Min);
						data = new char[rangeToApply.Delta+1 + byteSeparatorCount];
						j = rangeToApply.Min + rangePos.Min;
					}
					else
					{
						byteSeparatorCount = Header.SeparatorCounter(rangeReal, byteSeparator, rangePos.Min);
						data = new char[rangeReal.Delta+1 + byteSeparatorCount];
						j = rangeReal.Min;
					}
				}
				else
				{
					if(prefixe)
						destination = "b ";
					byteSeparatorCount = Header.SeparatorCounter(rangeReal, byteSeparator, rangePos.Min);
					data = new char[rangeReal.Delta+1 + byteSeparatorCount];
					j = rangeReal.Min;
				}
				RangeInt32 range2 = new RangeInt32(0, data.Length-1);
				// Fills data from its last slot backward while j climbs, so the lowest bit lands
				// rightmost. Bits outside rangeReal print '~', and a separator goes in each time j
				// reaches a multiple of 8, so 16 bits with '_' read as two groups of eight joined
				// by '_'.
				for(int i=range2.Max; i>=0; )
				{
					if(j==rangeReal)
						data[i] = (source[j] == false ? '0' : '1');
					else
						data[i] = '~';
					i--;
					j++;
					if(byteSeparator!=0 && j%8==0 && i!=range2)
						data[i--] = byteSeparator;
				}
				formatOffset += charToRemove;
				return destination + new string(data);
			}
			else if(formatUp[formatOffset]=='X')	//engineering units as a hexadecimal
			{
				RangeInt32 rangeTemp = (rangePos << rangePos.Min);
				RangeInt32 rangeOut = rangeTemp%8;
				RangeInt32 rangeInBits = RangeInt32.ConvertFromString(formatUp, start+1, endPart, ref charToRemove, rangeOut);
				// The bracketed range counts bytes here and is widened to bits, so bytes 1 to 2
				// become bits 8 to 23.
				rangeToApply.Min = 8*rangeInBits.Min;
				rangeToApply.Max = 8*(rangeInBits.Max + 1)-1;

				RangeInt32 rangeReal = (rangeToApply>>rangePos.Min) - rangePos;
				if(rangeReal.Delta<0)
					return destination;
				if(rangeInBits != rangeOut)
				{
					if(prefixe)
						destination = "x" + rangeInBits.ToString() + " ";
					if(range)	//~
					{
						data = new char[DigitCounter(rangeToApply>>rangePos.Min, byteSeparator, rangePos.Min)];
						j = rangeToApply.Min + rangePos.Min;
					}
					else
					{
						data = new char[DigitCounter(rangeReal, byteSeparator, rangePos.Min)];
						j = rangeReal.Min;
					}
				}
				else
				{
					if(prefixe)
						destination = "x ";
					data = new char[DigitCounter(rangeReal, byteSeparator, rangePos.Min)];
					j = rangeReal.Min;
				}

				RangeInt32 range2 = new RangeInt32(0, data.Length-1);
				// Each step packs up to 8 bits from j into a byte with SetBits and writes its X2
				// digits right to left, low digit first. A final partial byte is cut at
				// rangeReal.Max + 1, and bytes outside rangeReal print as '~~'.
				for(int i=range2.Max; i>=0; )
				{
					if(j==rangeReal)
					{
						byte blockNum = 0;
						int range4 = j+8;
						if(range4 > rangeReal)
							range4 = rangeReal.Max+1;
						
						SetBits(source, j, ref blockNum, range4-j, true);
						string temp = blockNum.ToString("X2");
						data[i--] = temp[1];
						data[i--] = temp[0];
						j+=8;
					}
					else
					{
						data[i--] = '~';
						data[i--] = '~';
						j+=8;
					}
					if(byteSeparator!=0 && j%8==0 && i!=range2)
						data[i--] = byteSeparator;
				}
				formatOffset += charToRemove;
				return destination + new string(data);
			}
			return destination;
		}
		
		/// <summary>
		/// Parses a 'b' or 'x' field from source into destination within rangePos, trying the bit
		/// form first; charToRemove counts every character consumed. The bit form returns true only
		/// when a bit flipped, while the hex form returns true once any pair is parsed.
		/// </summary>
		public static bool ConvertFromString(string source, int sourceOffset, ref BitArray destination, ref int charToRemove, RangeInt32 rangePos)
		{
			bool changed = false;
			if(sourceOffset >= source.Length)
				return false;

			int endText = source.Length - sourceOffset -1;	//format search limit
			RangeInt32 range = rangePos<<rangePos.Min;

			// Header.RangeOut gives the index where the bit text begins; a negative value sends
			// parsing on to the hex form.
			int i = Header.RangeOut('b', source, sourceOffset, endText, ref charToRemove, ref range);
			range >>= rangePos.Min;
			int countDown;
			if(i>=0)
			{
				// Digits fill from range.Max downward, most significant first. Characters other
				// than 0 and 1 are consumed without effect, and reading stops on the countDown >
				// range test.
				countDown = range.Max;
				while(i<source.Length)
				{
					switch(source[i])
					{
						case '0':
							if(countDown==range)
							{
								if(destination[countDown])
								{
									changed = true;
									destination[countDown] = false;
								}
								countDown--;
							}
							break;
						case '1':
							if(countDown==range)
							{
								if(!destination[countDown])
								{
									changed = true;
									destination[countDown] = true;
								}
								countDown--;
							}
							break;
					}
					charToRemove++;
					i++;
					if(countDown>range)
						break;
				}
				return changed;
			}
			RangeInt32 rangeTemp = (rangePos << rangePos.Min);
			RangeInt32 rangeOut = rangeTemp%8;
			i = Header.RangeOut('x', source, sourceOffset, endText, ref charToRemove, ref rangeOut);
			if(i>=0)
			{
				int val = 0;
				// Hex digits come in pairs, highest byte first: each pair of letters or digits is
				// parsed as one byte and copied to bit j, then j drops by 8. A byte running past
				// range.Max is cut there, and int.Parse throws FormatException on a pair that is
				// not hex, such as GZ.
				for(int j=rangeOut.Max*8+rangePos.Min; i<source.Length && j>=rangeOut.Min*8+rangePos.Min; i++)
				{
					char c = source[i];
					if(char.IsLetterOrDigit(c) && i+1 < source.Length)
					{
						if(char.IsLetterOrDigit(source[i+1]))
						{
							val = int.Parse(source.Substring(i,2), System.Globalization.NumberStyles.HexNumber);
							int range2 = j+8;
							if(range2>range)
								range2 = range.Max+1;
							GetBits(ref destination, j, val, range2-j, true);
							changed = true;
							j-=8;
						}
						charToRemove++;
						i++;
					}
					charToRemove++;
				}
				return changed;
			}
			return false;

		}
		public static bool ConvertFromString(string source, int sourceOffset, ref int destination, ref int charToRemove, RangeInt32 rangePos)
		{
			return ConvertFromString(source, sourceOffset, ref destination, ref charToRemove, rangePos, '\0', -1);
		}
		/// <summary>
		/// Integer version: bit text or hex pairs overwrite destination's bits within rangePos, and
		/// the return reports whether the value changed. With fractWidth &gt; 0, the split
		/// character marks a binary point: integer bits typed so far are shifted down so that the
		/// fraction digits fill bits fractWidth-1 to 0.
		/// </summary>
		public static bool ConvertFromString(string source, int sourceOffset, ref int destination, ref int charToRemove, RangeInt32 rangePos, char split, int fractWidth)
		{
			if(sourceOffset >= source.Length)
				return false;

			int endText = source.Length - sourceOffset -1;	//format search limit
			RangeInt32 range = rangePos<<rangePos.Min;
			int i = Header.RangeOut('b', source, sourceOffset, endText, ref charToRemove, ref range);
			range >>= rangePos.Min;
			int val = destination;	//keep a copy for changed status
			int countDown;
			char c;
			RangeInt32 temp;
			int val2, range2;
			bool shifted;
			int value;
			char c2;
			int range4;
			
			if(i>=0)
			{
				countDown = range.Max;
				while(i<source.Length)
				{
					c = source[i];
					if(fractWidth>0 && c==split)
					{
						fractWidth--;
						if(countDown!=fractWidth)
						{
							ShiftNoSign(ref destination, countDown-fractWidth);
							countDown = fractWidth;
						}
					}
					switch(c)
					{
						case '0':
							if(countDown==range)
							{
								// -1 ^ mask equals ~mask, so this clears only bit countDown.
								destination &= (-1 ^ (1<<countDown));
								countDown--;
							}
							break;
						case '1':
							if(countDown==range)
							{
								destination |= (1<<countDown);
								countDown--;
							}
							break;
					}
					charToRemove++;
					i++;
					if(countDown>range)
						break;
				}
				return (destination!=val);	//changed
			}

			temp = (rangePos << rangePos.Min);
			RangeInt32 rangeOut = temp%8;
			i = Header.RangeOut('x', source, sourceOffset, endText, ref charToRemove, ref rangeOut);
			if(i>=0)
			{
				val2 = 0;
				range2 = rangeOut.Max*8+rangePos.Min;
				shifted = (fractWidth>0 && fractWidth < range2);
				value = destination;
				if(shifted)
					Shift(ref destination, -(range2-fractWidth));
				while(i<source.Length && range2 >= (rangeOut.Min*8+rangePos.Min))
				{
					c2 = source[i];
					if(shifted && c2==split)
					{
						fractWidth--;
						if(range2!=fractWidth)
						{
							ShiftNoSign(ref destination, range2-fractWidth);
							value = destination;
						}
					}
					if(char.IsLetterOrDigit(c2) && i+1 < source.Length)
					{
						if(char.IsLetterOrDigit(source[i+1]))
						{
							val2 = int.Parse(source.Substring(i,2), System.Globalization.NumberStyles.HexNumber);
							val2 <<= range2;
							range4 = range2+8;
							if(range4>range)
								range4 = range.Max+1;
							BitsForce(ref destination, range4-1, range2, false);
							destination += val2;	//to add all the sign bit stuff
							range2-=8;
						}
						charToRemove++;
						i++;
					}
					charToRemove++;
					i++;
				}
				// After the loop, range2 sits one byte below the last byte written. When the
				// fraction shift was applied, destination is shifted back by that amount and
				// value, saved before the shift and again at the split, is added.
				if(shifted)
				{
					if(range2!=0)
						destination >>= range2;
					destination += value;
				}
				return (destination!=val);	//changed
			}
			return false;
		}


		#endregion
	}
}
