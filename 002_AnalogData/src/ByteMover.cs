using System;

namespace Analog.Data
{
    #region public class ByteMover

    ///<summary>
    /// Methods class for shifting and maskig array of bytes
    ///</summary>
    public class ByteMover
    {
        /// <summary>
        /// Only static members; the private constructor keeps the class from being instantiated.
        /// </summary>
        private ByteMover() { }

        #region Index check methods - private

        /// <summary>
        /// Turns a signed preserved count into a loop bound and checks that the array holds the
        /// bytes to move. Negative preservedBytes: index stays and preservedBytes becomes its
        /// magnitude, so the caller's loop stops early and skips the low bytes. Positive: index
        /// shrinks by that amount and preservedBytes becomes 0, so the high bytes are skipped.
        /// Either way index - preservedBytes bytes move, e.g. index 4 with 1 or -1 moves 3.
        /// </summary>
        private static void IndexRange(ref int index,  // number of bytes or bits to transfer
            ref int preservedBytes,                     // step of index to check, signed value give where to round
            int msbytePosition, int arrayLength)
        {
            if (preservedBytes < 0)
                preservedBytes = -preservedBytes;
            else
            {
                index -= preservedBytes;	// how many bytes are preserved 
                preservedBytes = 0;
            }
            // Throws unless the bytes to move fit between msbytePosition and the end of the array.
            if ((arrayLength - msbytePosition - index + preservedBytes) < 0)
                throw new ArgumentOutOfRangeException("", "incompatible with number of bytes or bits transfered and array length " + arrayLength.ToString());
        }

        /// <summary>
        /// Bit form of the check above. The start is counted in bits as msbytePosition * 8 +
        /// bitOffset, e.g. byte 2, bit 3 is bit 19.
        /// </summary>
        private static void IndexRange(ref int index,  // number of bytes or bits to transfer
                ref int preservedBits,                      // step of index to check, signed value give where to round
                int msbytePosition, int bitOffset, int arrayLength)
        {
            if (preservedBits < 0)
                preservedBits = -preservedBits;
            else
            {
                index -= preservedBits;	// how many bytes are preserved 
                preservedBits = 0;
            }
            if (((arrayLength * 8) - (msbytePosition * 8 + bitOffset) - index + preservedBits) < 0)
                throw new ArgumentOutOfRangeException("", "incompatible with number of bytes or bits transfered and array length " + arrayLength.ToString());
        }

        /// <summary>
        /// Same bound check as the bit IndexRange, plus a mask of the destination bits to keep.
        /// Only an index of 8 or 32 gets a mask. Any other index, or preservedBits 0, returns 0,
        /// which clears the whole destination when ANDed.
        /// </summary>
        private static uint MaskIndexRange(ref int index,  // number of bytes or bits to transfer
                        ref int preservedBits,           // step of index to check, signed value give where to round
                        int msbytePosition, int bitOffset, int arrayLength)
        {
            uint mask = 0;

            if (preservedBits != 0)
            {
                if (index == 8)
                    mask = (uint)(preservedBits < 0 ? 0xFF >> (8 + preservedBits) : (0xFF << (8 - preservedBits)));
                // For 32 bits, -4 gives 0x0000000F (low 4 bits kept) and 4 gives 0xF0000000 (high
                // 4 bits kept). The count is then normalized as in IndexRange.
                if (index == 32)
                    mask = (uint)(preservedBits < 0 ? 0xFFFFffff >> (32 + preservedBits) : (0xFFFFffff << (32 - preservedBits)));
                if (preservedBits < 0)
                    preservedBits = -preservedBits;
                else
                {
                    index -= preservedBits;	// how many bytes are preserved 
                    preservedBits = 0;
                }
            }
            if (((arrayLength * 8) - (msbytePosition * 8 + bitOffset) - index + preservedBits) < 0)
                throw new ArgumentOutOfRangeException("", "incompatible with number of bytes or bits transfered and array length " + arrayLength.ToString());
            return mask;
        }

        /// <summary>
        ///   Index the two components (byte, bit) 
        /// </summary>
        /// <param name="bytePosition"> 
        ///   byte position
        /// </param>
        /// <param name="bitOffset"> 
        ///   bit offset 
        /// </param>
        public static void IndexBit(ref int bytePosition, ref int bitOffset)
        {
            // Converts (byte, bit offset) into a byte index and a one-bit mask; on return
            // bitOffset holds the mask, not an offset. Offsets 0 and up count from the msbit and
            // spill into following bytes: 10 gives byte +1, mask 0x20. Offsets -1 to -8 count from
            // the lsbit of the preceding byte: -1 gives byte -1, mask 0x01, and -8 gives byte -1,
            // mask 0x80. -9 moves to byte -2.
            if (bitOffset < 0)
            {
                // C# integer division and remainder truncate toward zero, which the +1 relies on:
                // -3 gives (-2/8 - 1) = -1 and a shift of 2.
                bytePosition = bytePosition + ((bitOffset + 1) / 8 - 1);
                bitOffset = 1 << (-((bitOffset + 1) % 8));
            }
            else
            {
                bytePosition = bytePosition + bitOffset / 8;
                bitOffset = 1 << (7 - (bitOffset % 8));
            }
        }

        /// <summary>
        /// Sets index to the top of the range to print and returns its bottom; the caller counts
        /// down between them. Positive displayCount n: index becomes n and 0 is returned, so the n
        /// low units print. Negative -n: index is kept and n is returned, so the units above n
        /// print. Zero prints nothing. Throws when displayCount exceeds index, e.g. more than 32
        /// bits or 4 bytes.
        /// </summary>
        private static int formatRange(ref int index, int displayCount)
        {
            if (index < displayCount)
                throw new ArgumentOutOfRangeException("", "incompatible with number of bytes or bits transfered and array length " + displayCount.ToString());

            int preservedCount;
            if (displayCount > 0)
                preservedCount = index - displayCount;
            else
                preservedCount = -displayCount;
            if (displayCount < 0)
                preservedCount = -displayCount;
            else
            {
                index = displayCount--;	// how many bytes are preserved 
                preservedCount = 0;
            }
            return preservedCount;
        }

        #endregion methods

        #region GetNum - static methods

        /// <summary>
        ///  Extracts a number from Int32, truncate bytes from lsb
        /// </summary>
        /// <param name="destination">
        ///  destination nbyte contener of the value
        /// </param>
        /// <param name="msbytePosition">
        ///  byte position of msbyte in destination
        /// </param>
        /// <param name="source">
        ///  Int32 number from with we get the value
        /// </param>
        /// <param name="preservedBytes">
        ///  number of byte preserved before the labsb of destination
        ///  represent a positive or a negatif value 
        /// </param>
        public static void GetNum(ref byte[] destination, int msbytePosition, int source, int preservedBytes)
        {
            // Writes source big-endian from msbytePosition, most significant byte first, 4 -
            // |preservedBytes| bytes. For 0x11223344, preservedBytes 1 writes 22 33 44 (msbyte
            // dropped) and -1 writes 11 22 33 (lsbyte dropped).
            int bytecount = 4;
            IndexRange(ref bytecount, ref preservedBytes, msbytePosition, destination.Length);
            while (bytecount-- > preservedBytes)
                destination[msbytePosition++] = (byte)(source >> (8*bytecount));
        }

        /// <summary>
        ///  Extracts a number from UInt32, truncate bytes from lsb
        /// </summary>
        /// <param name="destination">
        ///  destination byte contener of the value
        /// </param>
        /// <param name="msbytePosition">
        ///  byte position of msb in destination
        /// </param>
        /// <param name="source">
        ///  UInt32 number from with we get the value
        /// </param>
        /// <param name="preservedBytes">
        ///  number of byte preserved before the lsb of destination
        ///  represent a positive or a negatif value 
        /// </param>
        public static void GetNum(ref byte[] destination, int msbytePosition, uint source, int preservedBytes)
        {
            int bytecount = 4;
            IndexRange(ref bytecount, ref preservedBytes, msbytePosition, destination.Length);
            while (bytecount-- > preservedBytes)
                destination[msbytePosition++] = (byte)(source >> (8 * bytecount));
        }

        #endregion method

        #region SetNum - static methods

        /// <summary>
        /// Extracts a number from array of bytes with plus a group of small byte
        /// </summary>
        /// <param name="source"> indexable sequence </param>
        /// <param name="msbytePosition"> msbyte position in source </param>
        /// <param name="destination"> number to output, it contained a preserved parts</param>
        /// <param name="preservedBytes"> preserved bytes number inside the ouput, 
        ///              positive value is on the lsb side and negative on the msbyte side </param>
        public static void SetNum(byte[] source, int msbytePosition, ref uint destination, int preservedBytes)
        {
            // Inverse of GetNum: reads big-endian bytes into destination after zeroing it, so
            // skipped positions come out 0. Bytes 22 33 44 give 0x00223344 with preservedBytes 1
            // and 0x22334400 with -1.
            destination = 0;
            int bytecount = 4;
            IndexRange(ref bytecount, ref preservedBytes, msbytePosition, source.Length);
            while (bytecount-- > preservedBytes)
                destination += ((uint)(source[msbytePosition++])) << (8 * bytecount);
        }

        /// <summary>
        /// Extracts a number from array of bytes with plus a group of small byte
        /// </summary>
        /// <param name="source"> indexable sequence </param>
        /// <param name="msbytePosition"> msbyte position in source </param>
        /// <param name="destination"> number to output, it contained a preserved parts</param>
        /// <param name="preservedBytes"> preserved bytes number inside the ouput, 
        ///              positive value is on the lsb side and negative on the msbyte side </param>
        public static void SetNum(byte[] source, int msbytePosition, ref int destination, int preservedBytes)
        {
            destination = 0;
            int bytecount = 4;
            IndexRange(ref bytecount, ref preservedBytes, msbytePosition, source.Length);
            // The byte is promoted to int before shifting, so a top byte of 0x80 or more makes the
            // result negative.
            while (bytecount-- > preservedBytes)
                destination += source[msbytePosition++] << (8 * bytecount);
        }

        /// <summary>
        /// Extracts a number from array of bytes with plus a group of small bits
        /// </summary>
        /// <param name="source"> indexable sequence on byte source </param>
        /// <param name="msbytePosition"> byte coordinate in the source </param>
        /// <param name="bitOffset"> bit position in the source </param>
        /// <param name="destination">
        ///   number to output, it contained a preserved parts</param>
        /// <param name="bitsPreserved"> preserved bits number inside the ouput, 
        ///              positive value is on the lsb side and negative on the msbit side </param>
        public static void SetNum(byte[] source, int msbytePosition, int bitOffset, ref int destination, int bitsPreserved)
        {
            // Reads bits msbit first from (msbytePosition, bitOffset) into destination and keeps
            // the bits selected by MaskIndexRange. bitsPreserved 8 keeps bits 31..24 and fills
            // 23..0 from 24 source bits. -8 keeps bits 7..0 and fills 31..8. 0 clears destination
            // and reads 32 bits.
            int bitcount = 32;
            destination &= (int)MaskIndexRange(ref bitcount, ref bitsPreserved, msbytePosition, bitOffset, source.Length);
            // += acts as OR only because the mask already cleared every bit the loop sets. 1 << 31
            // wraps to a negative int in the default unchecked context.
            while (bitcount-- > bitsPreserved)
                if (GetFromMsbit(source, msbytePosition, bitOffset++))
                    destination += 1 << bitcount;
        }

        /// <summary>
        ///   Gets a bit from this array.
        /// </summary>
        /// <param name="source">
        ///   an array of byte
        /// </param>
        /// <param name="bytePosition">
        ///   bytePosition is the location in the array of byte that the bit is in
        /// </param>
        /// <param name="bitOffset">
        ///   bitOffset is the offset in the specified byte
        ///   bitOffset can be positive (from the msbit to the lsbit) or 
        ///   negative (from the lsbit to the msbit - 1)
        /// </param>
        /// <returns>
        ///   the value of the bit specified
        /// </returns>
        public static bool GetFromMsbit(byte[] source, int bytePosition, int bitOffset)
        {
            // Positions outside the array, including negative offsets before its start, throw
            // IndexOutOfRangeException.
            IndexBit(ref bytePosition, ref bitOffset);
            return ((source[bytePosition] & bitOffset) != 0);
        }

        /// <summary>
        ///   Sets a bit into this array.
        /// </summary>
        /// <param name="destination">
        ///   an array of byte
        /// </param>
        /// <param name="bytePosition">
        ///   bytePosition is the location in the array of byte that the bit is in
        /// </param>
        /// <param name="source">
        ///   the bit value to be set into
        /// </param>
        /// <param name="bitOffset">
        ///   bitOffset is the offset in the specified byte
        ///   bitOffset can be positive (from the msbit to the lsbit) or 
        ///   negative (from the lsbit to the msbit - 1)
        /// </param>
        public static void SetFromMsbit(ref byte[] destination, int bytePosition, bool source, int bitOffset)
        {
            IndexBit(ref bytePosition, ref bitOffset);
            if (source)	// bit must be positionned on 1 
                destination[bytePosition] |= (byte)(bitOffset);
            else		// else mask it to 0 
                destination[bytePosition] &= (byte)((-bitOffset) - 1);
        }

        /// <summary>
        ///   Gets a bit from an array of byte from the lsbte to the msbit
        /// </summary>
        /// <param name="source">
        ///   an array of byte
        /// </param>
        /// <param name="bytePosition">
        ///   bytePosition is the location in the array of byte that the bit is in
        /// </param>
        /// <param name="bitOffset">
        ///   bitOffset is the offset in the specified byte, bitOffset is positive
        ///   and reads from lsbit to msbit
        /// </param>
        /// <returns>
        ///   the value of the bit specified
        /// </returns>
        public static bool GetFromLsbit(byte[] source, int bytePosition, int bitOffset)
        {
            // Maps offset n to -(n+1) so IndexBit counts from the lsbit of the preceding byte; the
            // increment below moves back to bytePosition. Offsets 0..7 fall in bytePosition (0 is
            // mask 0x01) and 8..15 in bytePosition - 1, so higher offsets walk toward lower
            // indices.
            bitOffset = (-bitOffset) - 1;
            IndexBit(ref bytePosition, ref bitOffset);
            bytePosition++;
            return ((source[bytePosition] & bitOffset) != 0);
        }

        /// <summary>
        ///   Sets a bit into this array from lsbyte to msbyte
        /// </summary>
        /// <param name="destination">
        ///   destination is the this array of byte
        /// </param>
        /// <param name="bytePosition">
        ///   bytePosition is the location in the array of byte that the bit is in
        /// </param>
        /// <param name="source">
        ///   is the bit value to be set into 
        /// </param>
        /// <param name="bitOffset">
        ///   bitOffset is the offset in the specified byte
        ///   bitOffset is positive and writes the sorce from lsbit to msbit
        /// </param>
        public static void SetFromLsbitb(ref byte[] destination, int bytePosition, bool source, int bitOffset)
        {
            // Same mapping as GetFromLsbit; the clear branch uses the complement as in
            // SetFromMsbit.
            bitOffset = (-bitOffset) - 1;
            IndexBit(ref bytePosition, ref bitOffset);
            bytePosition++;
            if (source)	// bit must be positionned on 1 
                destination[bytePosition] |= (byte)(bitOffset);
            else		// else mask it to 0 
                destination[bytePosition] &= (byte)((-bitOffset) - 1);
        }

        public static void GetByteNum(ref byte destination, int bitOffsetInSource, byte source, int bitsPreserved)
        {
            if (bitsPreserved < 0) //to msb
            {
                BitMover.ShiftNoSign(ref source, -bitOffsetInSource);
                BitMover.BitsForce(ref source, bitsPreserved, false);
                BitMover.BitsForce(ref destination, 8 + bitsPreserved, false);
            }
            else //to lsb
            {
                BitMover.ShiftNoSign(ref source, bitsPreserved - bitOffsetInSource);
                BitMover.BitsForce(ref destination, bitsPreserved - 8, false);
            }
            // The sum is cast back to byte, so a carry past bit 7 is dropped.
            destination = (byte)(destination + source);
        }

        public static void GetByteNum(ref byte destination, int bitOffsetInSource, int source, int bitsPreserved)
        {
            if (bitsPreserved < 0) //to msb
            {
                BitMover.ShiftNoSign(ref source, 24 - bitOffsetInSource);
                BitMover.BitsForce(ref source, bitsPreserved, false);
                BitMover.BitsForce(ref destination, 8 + bitsPreserved, false);
            }
            else //to lsb
            {
                BitMover.ShiftNoSign(ref source, 24 + bitsPreserved - bitOffsetInSource);
                BitMover.BitsForce(ref destination, bitsPreserved - 8, false);
            }
            // Only the low byte of the shifted int is kept.
            destination = (byte)(destination + (byte)source);
        }

        public static void SetByteNum(byte source, int bitOffset, ref byte destination, int bitsPreserved)
        {
            BitMover.ShiftNoSign(ref source, -bitOffset);
            if (bitsPreserved < 0)	//msb side
            {
                BitMover.BitsForce(ref destination, 8 + bitsPreserved, false);
                BitMover.BitsForce(ref source, bitsPreserved, false);
            }
            else		//lsb side
            {
                BitMover.BitsForce(ref destination, bitsPreserved - 8, false);
                BitMover.ShiftNoSign(ref source, bitsPreserved);
            }
            destination = (byte)(destination + source);
        }

        public static void SetByteNum(byte source, int bitOffset, ref int destination, int bitsPreserved)
        {
            BitMover.ShiftNoSign(ref source, -bitOffset);
            if (bitsPreserved < 0)	//msb side
            {
                BitMover.BitsForce(ref destination, 32 + bitsPreserved, false);
                BitMover.BitsForce(ref source, bitsPreserved, false);
            }
            else		//lsb side
            {
                BitMover.BitsForce(ref destination, bitsPreserved - 32, false);
                BitMover.ShiftNoSign(ref source, bitsPreserved);
            }
            destination += source;
        }

        #endregion method

        #region String methods

        /// <summary>
        /// Reads right to left, so the last '0' or '1' is bit 0. Any other character is skipped, so
        /// "0000 0101" and "0b101" both give 5. Digits past the eighth shift out of the byte and
        /// are lost.
        /// </summary>
        public static byte ConvertFromBinaryString(string source)
        {
            int bitcount = 0;
            byte d = 0;
            for (int s = source.Length - 1; s >= 0; s--)
            {
                char c = source[s];
                if (c == '0')
                    bitcount++;
                else if (c == '1')
                {
                    d += (byte)(1 << bitcount);
                    bitcount++;
                }
            }
            return d;
        }

        /// <summary>
        /// Packs digits right to left, eight per byte, from destination[0] upward. destination[0]
        /// therefore holds the rightmost eight digits, the reverse byte order of GetNum. Bytes not
        /// reached are set to 0. Returns true if any byte value changed. The array needs room for
        /// every full group of eight digits that is followed by another character, or that write
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static bool ConvertFromBinaryString(string source, ref byte[] destination)
        {
            bool modif = false;
            int bitcount = 0;
            int charcount = 0;
            int bytecount = 0;
            int sourceCount;
            for (sourceCount = source.Length - 1; sourceCount >= 0; sourceCount--)
            {
                // Only digits advance bitcount, so separators between digits do not shift the
                // grouping.
                if (bitcount != 0 && (bitcount % 8) == 0)
                {
                    if (destination[charcount] != bytecount)
                        modif = true;
                    destination[charcount] = (byte)bytecount;
                    bytecount = 0;
                    charcount++;
                    bitcount = 0;
                }
                char c = source[sourceCount];
                if (c == '0')
                    bitcount++;
                else if (c == '1')
                {
                    bytecount += 1 << bitcount;
                    bitcount++;
                }
            }
            if (bitcount != 0 && charcount < destination.Length)
            {
                if (destination[charcount] != bytecount)
                    modif = true;
                destination[charcount] = (byte)bytecount;
                charcount++;
            }
            for (; charcount < destination.Length; charcount++)
            {
                if (destination[charcount] != 0)
                    modif = true;
                destination[charcount] = 0;
            }
            return modif;
        }

        public static string ToString(byte[] source, int msbytePosition, int bitOffset, string formatUp)
        {
            string dest = "";
            int binLeft, binPreserved = 0;
            // The first character of formatUp is dropped, and the rest must start with B, D or X
            // or it is emptied. B must be followed by a bit count; int.Parse throws otherwise.
            formatUp = formatUp.Remove(0, 1);
            if (!(formatUp.StartsWith("B") || formatUp.StartsWith("D") || formatUp.StartsWith("X")))
                formatUp = "";

            if (formatUp.StartsWith("B"))	//binary print out
            {
                binPreserved = int.Parse(formatUp.Remove(0, 1));
                binLeft = 0;
                // Bits print msbit first, and " | " is placed so groups of 8 end on the last bit:
                // 12 bits print as 4, then 8.
                while (binPreserved-- > binLeft)
                {
                    dest += GetFromMsbit(source, msbytePosition, bitOffset++) ? "1" : "0";
                    if ((binPreserved - binLeft) % 8 == 0 && (binPreserved - binLeft) != 0)
                        dest += " | ";
                }
            }
            else	// any positif form array of byte fixed length 
            {
                // Without a count, every bit left in the array from the start is used. The count
                // is rounded up to whole bytes for the loop, e.g. 12 bits give 2 groups.
                binPreserved = formatUp.Length > 1 ? int.Parse(formatUp.Remove(0, 1)) : (source.Length - msbytePosition) * 8 - bitOffset;
                if (binPreserved > 0)
                    formatUp.Remove(0, (binPreserved > 9) ? 2 : 1); //the part before the ':'
                binLeft = 0;
                int b32 = 0;
                int s = (binPreserved - binLeft) / 8;
                if (((binPreserved - binLeft) % 8) != 0)
                    s++;
                int d = binLeft / 8;
                while (s-- > d)
                {
                    SetNum(source, msbytePosition++, bitOffset, ref b32, binLeft > 8 ? 8 : binLeft);
                    binLeft -= 8;
                    dest += b32.ToString(formatUp) + " | ";
                }
            }
            return dest;
        }

        #endregion method

        public static string ToString(byte source, int bitOffset, string formatUp)
        {
            return "";
        }

        /// <summary>
        /// Gives a image of a number
        /// </summary>
        public static string ToString(int source, string formatUp)
        {
            string dest;
            int index, displayCount;
            dest = "";
            index = 0;
            displayCount = 0;

            // The first character of formatUp is dropped. With B, a count n prints the low n bits
            // and -n prints bits 31..n. A missing or unreadable count uses BitMover.Msb(source).
            // Counts beyond 32 throw in formatRange.
            formatUp = formatUp.Remove(0, 1);
            if (formatUp.StartsWith("B"))		//binary format
            {
                if (formatUp.Length > 1)
                    try { displayCount = int.Parse(formatUp.Remove(0, 1)); } catch { displayCount = BitMover.Msb(source); }
                else
                    displayCount = BitMover.Msb(source);
                dest = "0b";
                index = 32;
                int preservedCount = formatRange(ref index, displayCount);
                while (index-- > preservedCount)
                {
                    dest += (source & (1 << index)) != 0 ? "1" : "0";
                    // Separators fall every 8 bits, counted from the low end of the printed range.
                    if ((index - preservedCount) % 8 == 0 && (index - preservedCount) != 0)
                        dest += " | ";
                }
            }
            else	// any positif form array of byte fixed length 
            {
                // Otherwise the count is in bytes, at most 4, and the fallback rounds
                // BitMover.Msb(source) / 8 up. Bytes print msbyte first through
                // byte.ToString(formatUp), joined by " | ".
                if (formatUp.Length > 1)
                    try { displayCount = int.Parse(formatUp.Remove(0, 1)); }
                    catch { displayCount = (int)Math.Ceiling((double)BitMover.Msb(source) / 8); }
                else
                    displayCount = (int)Math.Ceiling((double)BitMover.Msb(source) / 8);
                if (index > 0)
                    formatUp.Remove(0, (index > 9) ? 2 : 1); //the part before the ':'

                // The 0x prefix is added only for X.
                dest = formatUp.StartsWith("X") ? "0x" : "";
                index = 4;
                int preservedCount = formatRange(ref index, displayCount);
                while (index-- > preservedCount)
                {
                    dest += ((byte)(source >> (8 * index))).ToString(formatUp);
                    if ((index-preservedCount) != 0)
                        dest += " | ";
                }
            }
            return dest;
        }

        /// <summary>
        /// Gives a image of a number
        /// </summary>
        /// <param name="source">
        /// a nbits variable
        /// </param>
        /// <param name="bitOffset">
        /// the destination position of the first bit
        /// </param>
        /// <param name="formatUp">
        /// image specification a prefix and a number for the
        /// array output 
        /// </param>
        public static string ToString(uint source, int bitOffset, string formatUp) { return ""; }
    }
    #endregion class
}
