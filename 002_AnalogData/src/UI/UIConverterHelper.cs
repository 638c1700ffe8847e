/*
 * Converts values to and from display text. Strings and six numeric types are parsed directly, and
 * formattable values are printed directly; lists and other objects are walked recursively. To
 * text, the direct path is tried first, then enumerables become brace-wrapped comma lists and
 * other objects are written member by member through a UITypeDescriptor, with nulls written as
 * NotDefine. From text, the runtime type of the existing destination value picks the target type,
 * so the destination and any list elements must be non-null. Each recursive call passes on the
 * previous descriptor so that sibling descriptors come from Clone.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Analog.Data.UI
{
    public class UIConverterHelper
    {
        /// <summary>
        /// Placeholder written wherever a value yields no descriptor, which in the shown code
        /// happens when the value is null; it is static and not readonly, so assigning it changes
        /// output for every caller.
        /// </summary>
        public static string NotDefine = "TBD";

        #region static interface
        /// <summary>
        /// The destination's current runtime type picks the parser. A string or a parsable number
        /// is replaced in place and that type is returned; otherwise the instance path runs and its
        /// descriptor's InnerType is returned. The format argument is not used on the direct path.
        /// </summary>
        public static Type ConvertFromString(ref object destination,
            string source, string format, IFormatProvider provider)
        {
            Type dIn = destination.GetType();
            if (ConvertFromStringDirect(dIn, ref destination, source,
                format, provider))
                return dIn;
            UIConverterHelper cod = new UIConverterHelper();
            UITypeDescriptor retVal =
                cod.ConvertFromString(null, ref destination, source, format, provider);
            return retVal.InnerType;
        }

        private static bool ConvertFromStringDirect(Type destinationType,
            ref object destination, string source, string format, IFormatProvider provider)
        {
            if (destinationType == typeof(string))
            { destination = source; return true; }
            // NumberStyles.Float admits a sign, a decimal point and an exponent but no group
            // separators, so with an invariant provider "1e3" parses into a double as 1000 while
            // "1,000" fails.
            object number = ConvertFromStringNumber(destinationType, source, NumberStyles.Float, provider);
            // Null means an unsupported type or unparsable text, and the destination is left
            // untouched.
            if (number == null)
                return false;
            destination = number;
            return true;
        }
        /// <summary>
        /// Returns the parsed value boxed as exactly the requested type. It returns null when the
        /// type is not one of the six handled here or when TryParse fails; for example, "300"
        /// overflows byte and yields null.
        /// </summary>
        private static object ConvertFromStringNumber(Type destinationType, string source,
    NumberStyles numStyle, IFormatProvider provider)
        {
            if (destinationType == typeof(double))
            {
                double destination = 0;
                if (!double.TryParse(source, numStyle, provider, out destination)) return null;
                return destination;
            }
            if (destinationType == typeof(int))
            {
                int destination = 0;
                if (!int.TryParse(source, numStyle, provider, out destination)) return null;
                return destination;
            }
            if (destinationType == typeof(decimal))
            {
                decimal destination = new decimal(0);
                if (!decimal.TryParse(source, numStyle, provider, out destination)) return null;
                return destination;
            }
            if (destinationType == typeof(float))
            {
                float destination = 0;
                if (!float.TryParse(source, numStyle, provider, out destination)) return null;
                return destination;
            }
            if (destinationType == typeof(uint))
            {
                uint destination = 0;
                if (!uint.TryParse(source, numStyle, provider, out destination)) return null;
                return destination;
            }
            if (destinationType == typeof(byte))
            {
                byte destination = 0;
                if (!byte.TryParse(source, numStyle, provider, out destination)) return null;
                return destination;
            }
            return null;
        }
        #endregion static interface

        public UITypeDescriptor ConvertFromString(UITypeDescriptor uiTypeDescParent,
                ref object destination, string source, string format, IFormatProvider provider)
        {
            source.Trim(new char []{'{','}'});
            Type dIn = destination.GetType();
            // A first call gets a fresh descriptor for the runtime type; nested calls derive it
            // from the previous descriptor via Clone.
            UITypeDescriptor uiTypeDesc = uiTypeDescParent == null ? 
                new UITypeDescriptor(dIn) : uiTypeDescParent.Clone(dIn);

            if (ConvertFromStringDirect(dIn, ref destination, source, format, provider))
                return uiTypeDesc;
            // Reached when parsing fails or the type is unsupported; only enumerable destinations
            // are converted further, and others keep their value.
            if (destination is IEnumerable)
                return ConvertFromStringIEnumerables(uiTypeDesc, ref destination, source, format, provider);
            return uiTypeDesc;
        }

        public UITypeDescriptor ConvertFromStringIEnumerables(UITypeDescriptor destinationType,
            ref object destination, string source, string format, IFormatProvider provider)
        {
            UITypeDescriptor uiTypeDesc = null;
            if (destination is IList)
            {
                IList dList = (IList)destination;
                // Only IList destinations are filled. Braces are stripped, the text is split on
                // every comma, and elements are replaced pairwise up to the shorter length: a
                // three-int list {0,0,0} given "{1,2}" becomes {1,2,0}, and surplus items are
                // ignored.
                string[] items = source.Trim(new char[]{'{', '}'}).Split(',');
                for (int i = 0; i < dList.Count && i < items.Length; i++)
                {
                    // Each element's current value supplies its target type; it is copied out and
                    // written back because an indexer cannot be passed by ref.
                    object dList_i = dList[i];
                    uiTypeDesc = ConvertFromString(uiTypeDesc, ref dList_i, items[i], format, provider);
                    dList[i] = dList_i;
                }
            }
           // The incoming descriptor is returned, not those built for the elements.
           return destinationType;
        }

        private string ListType(object source)
        {
            return string.Empty;
        }

        /// <summary>
        /// Appends text for source to destination and returns the type described, either source's
        /// own type or the descriptor's InnerType; source must be non-null.
        /// </summary>
        public static Type ConvertToString(object source,
            StringBuilder destination, string format, IFormatProvider provider)
        {
            Type sOut = source.GetType();
            if (ConvertToStringDirect(sOut, source, destination, format,provider))
                return sOut;
            UIConverterHelper cod = new UIConverterHelper();
            UITypeDescriptor retVal =
                cod.ConvertToString(null, source, destination, format, provider);
            return retVal.InnerType;
        }

        private static bool ConvertToStringDirect(Type sourceType, object source,
            StringBuilder destination, string format, IFormatProvider provider)
        {
            if (source is String)
            {
                destination.Append((string)source);
                return true;
            }
            // Numbers, DateTime and other IFormattable values honour format and provider; strings
            // are checked first, so they are appended verbatim.
            if(source is IFormattable)
            {
                destination.Append( ((IFormattable)source).ToString(format, provider));
                return true;
            }
            return false;
        }
        public UITypeDescriptor ConvertToString(UITypeDescriptor uiTypeDescParent,
            object source, StringBuilder destination, string format, IFormatProvider provider)
        {
            // Null yields no descriptor, and callers append NotDefine in its place.
            if (source == null)
                return null;
            Type sIn = source.GetType();
            UITypeDescriptor uiTypeDesc = uiTypeDescParent == null ?
                new UITypeDescriptor(sIn) : uiTypeDescParent.Clone(sIn) ;

            if (ConvertToStringDirect(sIn, source, destination, format, provider))
                return uiTypeDesc;

            // Strings never reach here because the direct path takes them, so text is not split
            // into characters.
            if (source is IEnumerable)
                return ConvertToStringIEnumerables(uiTypeDesc, source, destination, format, provider);

            // Member names are written unless Clone handed back the parent descriptor itself; with
            // no parent they always are.
            bool nameHeader = !Object.ReferenceEquals(uiTypeDescParent, uiTypeDesc);
            ConvertToStringByReflection(nameHeader, uiTypeDesc, source, destination, format, provider);
            return uiTypeDesc;
        }

        public UITypeDescriptor ConvertToStringIEnumerables(UITypeDescriptor sourceType,
            object source, StringBuilder destination, string format, IFormatProvider provider)
        {
            int count = 0;
            UITypeDescriptor uiTypeDesc = null;

            foreach (object o in (IEnumerable)source)
            {
                // A brace opens before the first element and commas separate the later ones, so
                // [1, null, 2.5] with an invariant provider gives "{1,TBD,2.5}".
                destination.Append((count == 0) ? '{' : ',');
                uiTypeDesc = ConvertToString(uiTypeDesc, o, destination, format, provider);
                if (uiTypeDesc == null)
                    destination.Append(NotDefine);
                count++;
            }
            destination.Append('}');
            return sourceType;
        }

        private bool ConvertToStringByReflection(bool nameHeader,
            UITypeDescriptor uiTypeDescSource, object source, StringBuilder destination, string format, IFormatProvider provider)
        {
            UITypeDescriptor uiTypeDesc = null;
            for (int i = 0; i < uiTypeDescSource.Count; i++)
            {
                if (i != 0)
                    destination.Append(',');
                string memberName = string.Empty;
                // The descriptor supplies both the i-th member's value and its name; an object
                // with members X=1 and Y=null and nameHeader set renders as "X=1,Y=TBD".
                object val = uiTypeDescSource.GetValue(i, source, out memberName);
                if (nameHeader)
                {
                    destination.Append(memberName);
                    destination.Append('=');
                }
                uiTypeDesc = ConvertToString(uiTypeDesc, val, destination, format, provider);
                if (uiTypeDesc == null)
                    destination.Append(NotDefine);
            }
            return true;
        }
    }
}
