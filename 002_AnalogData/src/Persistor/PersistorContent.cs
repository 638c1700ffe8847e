/*
 * Describes what to persist: a content selection, an active-only flag, order tokens and an
 * optional custom name list. It carries its own ISerializable form, and reading an older stream
 * that lacks OrderTokens falls back to the default order. Equality looks only at the selection and
 * the custom list.
 */
using System;
using System.Runtime.Serialization;

namespace Analog.Data.Persistor
{
    #region PersistorContent structure
    [Serializable]
    public struct PersistorContent : ISerializable
    {
        #region Static
        /// <summary>
        /// Shared by reference: every instance built without explicit tokens holds this same array.
        /// </summary>
        static string[] defaultOrder = new string[] { "``", "`", "" };
        #region defaults
        public static PersistorContent DefaultMinimum = new PersistorContent(ContentSelection.HirachyNameValues, true);
        public static PersistorContent Default = new PersistorContent(ContentSelection.HirachyNameValues, false);
        public static PersistorContent UISerialization = new PersistorContent(ContentSelection.UIData, false);
        #endregion
        #endregion
        private bool _activeOnly;
        private string[] _orderTokens;
        private ContentSelection _selection;
        private string[] _customList;
        /// <summary>
        /// With no extra arguments, params supplies an empty array, not null.
        /// </summary>
        public PersistorContent(ContentSelection selection, bool activeOnly, params string[] customList)
        {
            _activeOnly = activeOnly;
            _orderTokens = defaultOrder;
            _selection = selection;
            _customList = customList;
        }
        public PersistorContent(ContentSelection selection, string[] orderTokens, bool activeOnly, params string[] customList)
        {
            _activeOnly = activeOnly;
            _orderTokens = orderTokens;
            _selection = selection;
            _customList = customList;
        }
        public PersistorContent(SerializationInfo info, StreamingContext context)
        {
            _activeOnly = info.GetBoolean("ActiveOnly");
            _selection = (ContentSelection)info.GetValue("Selection", typeof(ContentSelection));
            _customList = (string[])info.GetValue("CustomList", typeof(string[]));
            // SerializationInfo throws when a name is missing, which is how streams without
            // OrderTokens are detected.
            try
            {
                _orderTokens = (string[])info.GetValue("OrderTokens", typeof(string[]));
            }
            catch { _orderTokens = defaultOrder; }// the serialization file does not contain the Order at all. 
        }
        #region ISerializable Members

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ActiveOnly", _activeOnly);
            info.AddValue("OrderTokens", _orderTokens);
            info.AddValue("Selection", _selection);
            info.AddValue("CustomList", (_customList != null ? _customList : new string[] { })); // dont serialize Null array
        }
        #endregion
        #region properties
        public bool ActiveOnly
        {
            get { return _activeOnly; }
        }
        public string[] OrderTokens
        {
            get { return _orderTokens; }
        }
        public ContentSelection Selection
        {
            get { return _selection; }
        }
        public string[] CustomList
        {
            get { return _customList; }
        }
        #endregion
        /// <summary>
        /// ActiveOnly and OrderTokens play no part, so DefaultMinimum equals Default. When this
        /// list is empty or null, only the selection is compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            PersistorContent inValue = (PersistorContent)obj;
            if (_customList == null || _customList.Length == 0)
            { return _selection == inValue._selection; }
            else { if (_selection != inValue._selection) { return false; } }
            if (_customList.Length != inValue._customList.Length) { return false; }
            for (int i = 0; i < _customList.Length; i++)
            {
                if (_customList[i] != inValue._customList[i])
                { return false; }
            }
            return true;
        }
    }
    #endregion
}
