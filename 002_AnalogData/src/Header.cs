/*
 * Static helpers for scanning a text notation: each takes a source string and a start offset. Most
 * callers pass the offset by ref so it moves past whatever was read. Several helpers add to a
 * charToRemove counter the number of characters they took in, and RangeOut uses that counter for
 * remaining-length arithmetic and for its return offset. FindName relies on AfterEqual to step
 * over an optional '=' and any blanks. RangeOut chains FindBracket and
 * RangeInt32.ConvertFromString. Letter tests expect uppercase input, which FindT produces by
 * uppercasing the caller's string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Analog.Data
{
    public class Header
    {
        public Header() { }
        #region scanner
        /// <summary>
        /// On success the offset moves one past the 'T'. The caller's string is also replaced by
        /// its uppercase form, so later scans see uppercase; for example "at" at offset 0 becomes
        /// "AT" and returns false.
        /// </summary>
        public static bool FindT(ref string source, ref int sourceOffset)
        {
            if (source == null) { source = string.Empty; }
            if (sourceOffset >= source.Length)
            {
                sourceOffset = source.Length; return false;
            }
            source = source.ToUpper();
            if (source[sourceOffset] == 'T') { sourceOffset++; return true; }
            return false;
        }
        /// <summary>
        /// Consumes a leading 'T' by removing it from the caller's string (after uppercasing it)
        /// rather than moving an offset.
        /// </summary>
        public static bool FindT(ref string source)
        {
            if (source == string.Empty) { return false; }
            source = source.ToUpper();
            if (source.StartsWith(@"T")) { source = source.Remove(0, 1); return true; }
            return false;
        }
        /// <summary>
        /// Returns the last start bracket seen before the first stop bracket that follows it, which
        /// is the innermost opening. For "(a(b)c)" the '(' at 0 is passed over, the '(' at 2 is
        /// taken, and the ')' at 4 returns 2. Gives -1 if no pair closes within charDepth, which is
        /// clipped to the string end.
        /// </summary>
        public static int FindBracket(char startBracket, char stopBracket, string source, int sourceOffset, int charDepth)
        {
            int posStartBracket = -1;
            if ((charDepth + sourceOffset) > source.Length) { charDepth = source.Length - sourceOffset; }
            for (int i = sourceOffset; i < (sourceOffset + charDepth); i++)
            {
                if ((source[i] == stopBracket) & (posStartBracket >= 0)) { return posStartBracket; }
                if (source[i] == startBracket) { posStartBracket = i; }
            }
            return -1;
        }
        /// <summary>
        /// If name is absent, the original offset comes back unchanged. For "GAIN = 3" the offset
        /// goes 0 → 4 past the name, then AfterEqual finds '=' at 5 and skips the blank, returning
        /// 7.
        /// </summary>
        public static int FindName(string name, string source, int sourceOffset)
        {
            int found = source.IndexOf(name, sourceOffset);
            if (found >= 0)
            {
                sourceOffset = found + name.Length;
                AfterEqual(source, ref sourceOffset, 5);
            }
            return sourceOffset;
        }
        /// <summary>
        /// The offset advances only when a known style letter is matched; otherwise it stays put
        /// and None is returned.
        /// </summary>
        public static NumberStyles FindNumberStyle(string sourceUp, ref int sourceOffset)
        {
            if ((sourceUp != null) & (sourceOffset >= 0))
            {
                switch (sourceUp[sourceOffset])
                {
                    case 'F': sourceOffset++; return NumberStyles.Float;
                    case 'D': sourceOffset++; return NumberStyles.Number;
                    case 'X': sourceOffset++; return NumberStyles.HexNumber;
                }
                return NumberStyles.None;
            }
            else { return NumberStyles.None; }
        }
        /// <summary>
        /// posBracket2 is the distance from the opening to the closing bracket, and charToRemove
        /// grows by 1 plus that distance. For 'A' the distance is 2, so 3 characters are counted
        /// and 'A' is returned. For '\N' the distance is 3 and a newline is returned. For '\X20'
        /// the hex digits "20" become char 0x20. With no closing bracket the bracket itself is
        /// returned after counting 1. With no opening bracket the result is '\0'.
        /// </summary>
        public static char GetCharInBracket(char bracket, string sourceUp, int offset, int charDepth, ref int charToRemove)
        {
            int posBracket = sourceUp.IndexOf(bracket, offset, charDepth);
            if (posBracket >= 0)
            {
                charToRemove++;
                int posBracket2 = (sourceUp.IndexOf(bracket, posBracket + 1, sourceUp.Length - posBracket - 1) - posBracket);
                if (posBracket2 > 0) //not null
                {
                    charToRemove += posBracket2;
                    if (posBracket2 > 2)
                    {
                        if (sourceUp[posBracket + 1] == '\\') // sequence found
                        {
                            switch (sourceUp[posBracket + 2])
                            {
                                case 'T': return '\t';
                                case 'N': return '\n';
                                case 'A': return '\a';
                                case 'B': return '\b';
                                case 'F': return '\f';
                                case 'R': return '\r';
                                case 'V': return '\v';
                                case 'X': return ((posBracket2 > 2) ? (char)byte.Parse(sourceUp.Substring(posBracket + 3, posBracket2 - 3), NumberStyles.HexNumber) : ' ');
                                case 'U': return ((posBracket2 > 2) ? (char)int.Parse(sourceUp.Substring(posBracket + 3, posBracket2 - 3), NumberStyles.HexNumber) : ' ');
                                default: return sourceUp[posBracket + 2];
                            }
                        }
                        return '\0';
                    }
                    return sourceUp[posBracket + 1];
                }
                return bracket;
            }
            return '\0';
        }
        /// <summary>
        /// Only the numbers matter here. For Delta 15, 16/8+1 gives 3. It drops to 2 because 16 is
        /// a multiple of 8. With Min equal to rangePosMin it drops once more to 1, and only one
        /// drop happens even when both aligned tests hold.
        /// </summary>
        public static int SeparatorCounter(RangeInt32 pos, char byteSeparator, int rangePosMin)
        {
            if (byteSeparator != '\0')
            {
                int separatorToSearch = (int)((pos.Delta + 1) / 8) + 1;
                if (((pos.Delta + 1) % 8) == 0) { separatorToSearch--; }
                if ((((pos.Max - rangePosMin + 1) % 8) == 0) | (((pos.Min - rangePosMin) % 8) == 0)) { separatorToSearch--; }
                return separatorToSearch;
            }
            else { return 0; }
        }
        /// <summary>
        /// Reads a run of sign characters and digits, such as "12X" → 12 with charToRemove raised
        /// by 2. Returns -1 when the first character is neither.
        /// </summary>
        public static int NumberOut(string source, int sourceOffset, int charDepth, ref int charToRemove)
        {
            int maxOffset = Math.Min(sourceOffset + charDepth, source.Length);
            int decCount = 0;
            while (sourceOffset < maxOffset)
            {
                if (!((source[sourceOffset] == '-') | (source[sourceOffset] == '+') | Char.IsDigit(source[sourceOffset]))) { break; }
                sourceOffset++;
                decCount++;
            }
            if (decCount != 0)
            {
                charToRemove += decCount;
                return int.Parse(source.Substring(sourceOffset - decCount, decCount));
            }
            else { return -1; }
        }
        /// <summary>
        /// Parses the trailing digits after a non-digit prefix. For "AB12" the backward scan stops
        /// at 'B', so textLength is 2 and 12 is returned. An all-digit, empty or digit-free ending
        /// gives -1.
        /// </summary>
        public static int NumberOut(string source, ref int textLength)
        {
            int minI = 0, maxI = source.Length - 1;
            int i = maxI;
            for (; i >= minI; i--)
            {
                if (!Char.IsDigit(source[i])) { i += 1; break; }
            }
            if ((i > 0) & (i <= maxI))
            {
                textLength = i - minI;
                return int.Parse(source.Substring(i, maxI + 1 - i));
            }
            else { return -1; }
        }
        /// <summary>
        /// The '=' is only looked for within numChar characters. When it is missing the offset
        /// stays and only blanks are skipped, and the return is the offset minus one.
        /// </summary>
        public static int AfterEqual(string source, ref int sourceOffset, int numChar)
        {
            int i = source.IndexOf('=', sourceOffset, Math.Min(numChar, source.Length - sourceOffset));
            if (i < 0) { i = sourceOffset - 1; }
            sourceOffset = i + 1;
            while (sourceOffset < source.Length && Char.IsWhiteSpace(source[sourceOffset])) { sourceOffset++; }
            return i;
        }
        /// <summary>
        /// charToRemove is counted from sourceOffset, so the caller should pass it as
        /// consumed-so-far relative to that offset. The format character must be followed by a
        /// space within numCharLeft, or -1 is returned.
        /// </summary>
        public static int RangeOut(char format, string sourceUp, int sourceOffset, int numCharLeft, ref int charToRemove, ref RangeInt32 scanRange)
        {
            int sourceMarkOffset = FindBracket(format, ' ', sourceUp, sourceOffset, numCharLeft);
            if (sourceMarkOffset >= 0)
            {
                charToRemove += ((sourceMarkOffset - sourceOffset) + 2);
                // An optional [..] right after the mark moves the parse start to just inside the
                // '[' and counts both brackets.
                int sourceOffset2 = FindBracket('[', ']', sourceUp, sourceMarkOffset + 1, numCharLeft - charToRemove - 1);
                if (sourceOffset2 >= 0) // range deviation and displacement
                {
                    sourceMarkOffset = sourceOffset2; charToRemove += 2;
                }
                RangeInt32 dev = RangeInt32.ConvertFromString(sourceUp, sourceMarkOffset + 1, numCharLeft - charToRemove - 1, ref charToRemove, scanRange);
                // scanRange is replaced by the parsed range minus the incoming one, and the return
                // is the offset just past everything consumed.
                scanRange = dev - scanRange; return sourceOffset + charToRemove;
            }
            else { return sourceMarkOffset; }
        }
        #endregion
    }
}
