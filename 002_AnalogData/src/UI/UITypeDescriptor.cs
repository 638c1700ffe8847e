/*
 * Describes the settable members of a type through reflection. The member list is built on first
 * read of Count, which SetValue also triggers. GetValue reads _infolist directly, so Count or
 * SetValue must be called before it. Clone reuses the descriptor when the type is unchanged.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Analog.Data.UI
{
    public class UITypeDescriptor
    {
        private int _count;
        private Type _innerType;
        private MemberInfo[] _infolist;
        private int[] readOrder = null;
        private int readCount = 0;

        public UITypeDescriptor(object inner)
        {
            // Accepts either a Type or an instance; a null argument fails at GetType.
            _innerType = inner is Type ? (Type)inner : inner.GetType();
        }

        public UITypeDescriptor Clone(object newSource)
        {
            if (newSource == null)
                return this;

            Type newType = newSource is Type ? (Type)newSource : newSource.GetType();

            // For a different type a new descriptor is returned, whose member list is built again
            // on demand.
            return Object.ReferenceEquals(_innerType, newType) ? this : new UITypeDescriptor(newType);
        }

        #region infoList

        /// <summary>
        /// The array is sized for every property and field, and _count marks how many slots are
        /// filled. Example: two properties, one of them read-only, and three fields, one of them
        /// static, give an array of 5 with _count 3.
        /// </summary>
        protected virtual void Select()
        {
            PropertyInfo[] properties = _innerType.GetProperties();
            FieldInfo[] fields = _innerType.GetFields();
            _infolist = new MemberInfo[properties.Length + fields.Length];
            _count = 0;
            // GetProperties has no binding flags, so it returns public static and instance
            // properties; only CanWrite filters them.
            foreach (PropertyInfo pi in properties)
                if (pi.CanWrite)
                    _infolist[_count++] = pi;
            foreach (FieldInfo fi in fields)
                if (fi.IsPublic && (!fi.IsStatic))
                    _infolist[_count++] = fi;
        }

        #endregion infoList

        #region Values

        public object GetValue(int i, object source, out string memberName)
        {
            // i must be below Count; a member that cannot be read throws to the caller.
            MemberInfo mi = _infolist[i];
            memberName = mi.Name;
            return (mi is PropertyInfo) ?
                ((PropertyInfo)mi).GetValue(source, null) :
                ((FieldInfo)mi).GetValue(source);
        }
        public bool SetNextValue(object destination, object val)
        {
            return true;
        }
        public string GetName(int i) { return ""; }

        public bool SetValue(int i, object destination, object val)
        {
            // Reading Count here also builds _infolist if it does not exist yet.
            if (readOrder == null)
                readOrder = new int[Count];
            // This index is read outside the try, so an out-of-range i throws instead of returning
            // false.
            object mi = _infolist[i];
            try
            {
                if (mi is PropertyInfo)
                    ((PropertyInfo)mi).SetValue(destination, val, null);
                else
                    ((FieldInfo)mi).SetValue(destination, val);
                readCount++;
                return true;
            }
            catch
            {
                // Any failure in the setter, such as a wrong value type, is swallowed and reported
                // as false; readCount counts only successful sets.
                return false;
            }
        }
        #endregion values

        #region public properties
        public Type InnerType { get { return _innerType; } }
        public int Count
        {
            get
            {
                // Built lazily on the first read.
                if (_infolist == null)
                    Select();
                return _count;
            }
        }
        #endregion properties

        #region class overides

        /// <summary>
        /// Compares the inner type with another descriptor's type, or with obj directly, so a
        /// descriptor also equals the Type it describes.
        /// </summary>
        public override bool Equals(object obj) { UITypeDescriptor d = obj as UITypeDescriptor; return _innerType.Equals(d != null ? d._innerType : obj); }
        public override string ToString()
        {
            return _innerType.ToString();
        }

        #endregion class overides
    }
}
