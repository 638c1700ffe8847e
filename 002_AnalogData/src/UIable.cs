/*
 * Declares two marker attributes for classes, each allowed once and not inherited. Each has a
 * helper that returns the attribute or throws, and a check that returns false instead of throwing.
 */
using System;

namespace Analog.Data
{
    #region UIable InstantiableAttribute (class)

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class UIable : Attribute
    {
        public UIable() { }
        
        // used for all classes
        public static UIable GetAttr(Type t)
        {
            UIable retVal;
            try
            {
                // The inherit argument is false, so an attribute on a base class does not count.
                if (t.IsDefined(typeof(UIable), false))
                {
                    object[] retArray = t.GetCustomAttributes(typeof(UIable), false);
                    // AllowMultiple is false, so the array holds at most one entry.
                    retVal = (UIable)retArray[0];
                }
                else
                    throw new Exception("Error retrieving UIable Attribute");
            }
            catch (Exception exc)
            {
                // Both a missing attribute and a reflection failure end up here, wrapped with the
                // original as InnerException.
                throw new Exception("Error retrieving UIable Attributes", exc);
            }
            return retVal;
        }

        public static bool IsUIable(Type t)
        {
            try
            {
                return t.IsDefined(typeof(UIable), false);
            }
            catch (Exception)
            {}
            // Reached when IsDefined throws, for example when t is null.
            return false;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class UISerializable : Attribute
    {
            public UISerializable() { }

            // used for all classes
            public static UISerializable GetAttr(Type t)
            {
                UISerializable retVal;
                try
                {
                    // Same pattern as UIable: only the class itself is checked, not its bases.
                    if (t.IsDefined(typeof(UISerializable), false))
                    {
                        object[] retArray = t.GetCustomAttributes(typeof(UISerializable), false);
                        retVal = (UISerializable)retArray[0];
                    }
                    else
                        throw new Exception("Error retrieving UISerializable Attribute");
                }
                catch (Exception exc)
                {
                    // A missing attribute is thrown inside the try, so it too arrives wrapped.
                    throw new Exception("Error retrieving UISerializable Attributes", exc);
                }
                return retVal;
            }

            public static bool IsUISerializable(Type t)
            {
                try
                {
                    return t.IsDefined(typeof(UISerializable), false);
                }
                catch (Exception)
                { 
                    // Returns false when the check fails, as in IsUIable.
                    return false; 
                }
            }
    }

    #endregion class
}
