using System;

namespace Analog.Data
{
    [Serializable]
    public struct NameInt : IComparable, IFormattable
    {
        /// <summary>
        /// -1 marks "no number", and ToString prints only the name for it.
        /// </summary>
        public static NameInt Empty = new NameInt("", -1);
        public static NameInt All = new NameInt("All", -2);

        string _name;
        int _data;

        #region Constructors
        /// <summary>
        /// Splits trailing digits off into Data and trims trailing spaces from the name, e.g.
        /// "channel 4" gives "channel" and 4. Null or empty input gives the same values as Empty.
        /// </summary>
        public NameInt(string nameData)
        {
            // | evaluates both sides. Comparing a null string to "" with == is still defined and
            // gives false.
            if (nameData == null | nameData == "")
            {
                _name = "";
                _data = -1;
                return;
            }
            int count = nameData.Length;
            _data = Header.NumberOut(nameData, ref count);
            char c = nameData[count - 1];
            while (c == ' ')
            {
                count--;
                c = nameData[count - 1];
            };
            _name = nameData.Substring(0, count);
        }

        public NameInt(string name, int val)
        {
            _name = name;
            _data = val;
        }
        #endregion

        #region public properties

    #region public
    public string Name			{ get { return _name; } }

        public int Data				{ get { return _data; } }

        public string Name_Data	{ get { return _name + "_" + _data.ToString(); } }

        public string NameData		{ get { return _name + " " + _data.ToString(); } }
        #endregion public

        public NameInt This
        {
            get { return this; }
        }
        #endregion public properties

        #region public methods

        public NameInt Increment()
        {
            return new NameInt(_name, _data + 1);
        }
        public NameInt Decrement()
        {
            return new NameInt(_name, _data - 1);
        }

        #endregion private/public methods

        #region Overrides
        /// <summary>
        /// Orders by Data only and ignores names. A null or non-NameInt argument fails the cast and
        /// compares as equal (0) rather than throwing.
        /// </summary>
        public int CompareTo(object nameInt)
        {
            try
            {
                return _data.CompareTo(((NameInt)nameInt)._data);
            }
            catch
            {
                return 0;
            }
        }

        public static bool operator !=(NameInt a, NameInt b)
        { return a._name != b._name | !(a._data == b._data); }

        /// <summary>
        /// Both name and number must match, unlike CompareTo.
        /// </summary>
        public static bool operator ==(NameInt a, NameInt b)
        { return a._name == b._name & a._data == b._data; }

        public override bool Equals(object val)
        {
            if (val is NameInt)
                if (((NameInt)val)._name == _name &
                    ((NameInt)val)._data == _data)
                    return true;
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // No separator is added: "channel" with 4 prints "channel4", while NameData gives
            // "channel 4" and Name_Data gives "channel_4".
            return _name + (_data == -1 ? "" : _data.ToString());
        }

        public string ToString(string format, IFormatProvider provider)
        {
            // A null or empty format prints the number alone. Otherwise name and number are joined
            // by " = " when both are present.
            if ((format == null) | (format == String.Empty))
                return _data.ToString();

            int i = 0;
            string head = Header.FindT(ref format, ref i) ? _name : "";

            if (i == format.Length)
                return head;

            string data = BitMover.ConvertToString(format.Substring(i), _data);
            if (data == "")
                data = _data.ToString();

            return head + ((data.Length > 0) & (head.Length > 0) ? " = " : "") + data;
        }
        #endregion Overrides

        #region statics
        public static NameInt ConvertFromString(string source, int sourceOffset, int charDepth, ref int charToRemove)
        {
            return new NameInt("toto", -1);

        }
        /// <summary>
        ///   Outputs the number at the end of the text given.
        /// </summary>
        /// <param name="source">
        ///   Text to interpret.
        ///   source should be a string with a numeric representation at the end.
        ///   numeric representation is assumed to be a base of 10.
        /// </param>
        /// <param name="textLength">
        ///   Returns the length of the text.
        ///   when this function returns, the lengthText is set to the length of the text.
        ///   the parameter is passed by reference.
        /// </param>
        /// <returns>
        ///   returns the number if numeric digits are the at the end of the characters,
        ///   otherwise it returns -1.
        /// </returns>
        /// <example shortdesc="example of Int number conversion from a string given.">
        ///   
        ///   int number = NameInt.NumberOut("channel 4",
        ///     ref lengthText);
        ///   
        /// Returns the value of 4 if all strings are performed correctly, 
        ///   where the lengthText is set to 8. 
        ///   
        ///   int number = NameInt.NumberOut("channel Q",
        ///     ref lengthText);
        /// 
        /// Returns the value -1 since Q does not represent an number in Int10. 
        /// </example>
        public static int NumberOut(string source, ref int textLength)
        {
            // Takes the run of digits at the end of source. Returns -1 and leaves textLength
            // unchanged when the last character is not a digit, when the whole string is digits,
            // or when source is empty. textLength counts every character before the digits, so
            // "channel 4" sets 8, including the space. Char.IsDigit admits non-ASCII digits that
            // int.Parse rejects, and a long digit run overflows; both cases throw.
            int start = 0;
            int stop = source.Length - 1;
            int startInt = stop;

            for (; startInt >= start; startInt--)
            { // reads from the last letter to the first
                char i = source[startInt];
                if (!Char.IsDigit(i))
                {
                    startInt++; //back to the first digit
                    break; //characters other than numbers found
                }
            }

            if (startInt > 0 & startInt <= stop) // not whole thing is digits
            {
                textLength = startInt - start;
                return int.Parse(source.Substring(startInt));
            }

            return -1;
        }

        #endregion statics
    }
}
