/*
 * Value type for a named preset that holds DictionaryEntry key-value pairs along with favorite and
 * front flags. Its constructors build an empty preset, take a ready entry array, or wrap plain
 * values keyed by their array index. SetUINames re-keys the entries with names taken from a
 * group's flat list, matched by position. It returns a new preset with IsFront false.
 */
using System.Collections;
using System.Runtime.CompilerServices;
namespace Analog.Data
{
    public struct UIPreset
    {
        private string _name;

        private DictionaryEntry[] _uiNameValues;

        /// <summary>
        /// Public, so it can be set directly as well as through isFavorite.
        /// </summary>
        public bool _isFavorite;

        private bool _isFront;

        /// <summary>
        /// Has zero entries, so IsEmpty is true and IsSimple is false.
        /// </summary>
        public static UIPreset Empty = new UIPreset("Empty", false);

        public UIPreset(string name, bool isFront)
        {
            this._isFavorite = false;
            this._isFront = isFront;
            this._name = name;
            this._uiNameValues = new DictionaryEntry[0];
        }

        /// <summary>
        /// The array is stored as is, without a copy, so later changes to it show through
        /// UINameValues; passing null makes IsEmpty true.
        /// </summary>
        public UIPreset(string name, bool isFront, DictionaryEntry[] uiNameValues)
        {
            this._isFavorite = false;
            this._isFront = isFront;
            this._name = name;
            this._uiNameValues = uiNameValues;
        }

        public UIPreset(string name, bool isFront, object[] values)
        {
            this._isFavorite = false;
            this._isFront = isFront;
            this._name = name;
            // A null input becomes an empty array, which gives an empty preset.
            if (values == null)
            {
                values = new object[0];
            }
            DictionaryEntry[] array = new DictionaryEntry[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                object obj = values[i];
                // An element that is already a DictionaryEntry keeps its key, and any other
                // element is keyed by its boxed index; for example, {5, entry("a",1)} gives (0,5)
                // and ("a",1).
                if (obj is DictionaryEntry)
                {
                    array[i] = (DictionaryEntry)obj;
                }
                else
                {
                    array[i] = new DictionaryEntry(i, values[i]);
                }
            }
            this._uiNameValues = array;
        }

        public string Name
        {
            get
            {
                return this._name;
            }
        }

        public DictionaryEntry[] UINameValues
        {
            get
            {
                return this._uiNameValues;
            }
        }

        public bool IsDefault
        {
            get
            {
                // Exact, case-sensitive comparison with the name "Default".
                return this._name == "Default";
            }
        }

        public bool IsSimple
        {
            get
            {
                // True only for exactly one entry; IsEmpty runs first, so a null array is never
                // dereferenced here.
                return !this.IsEmpty && this._uiNameValues.Length == 1;
            }
        }

        public bool IsEmpty
        {
            get
            {
                // Covers both null, which the array constructor allows, and zero length.
                return this._uiNameValues == null || this._uiNameValues.Length == 0;
            }
        }

        public bool isFavorite
        {
            get
            {
                return this._isFavorite;
            }
            set
            {
                this._isFavorite = value;
            }
        }

        public bool IsFront
        {
            get
            {
                return this._isFront;
            }
            set
            {
                this._isFront = value;
            }
        }

        /// <summary>
        /// Calls GetFlatList once and indexes that array by entry position.
        /// </summary>
        public UIPreset SetUINames(IUIGroup uis)
        {
            // The result has one entry per preset value, so the flat list needs at least that many
            // items or the indexing throws.
            DictionaryEntry[] array = new DictionaryEntry[this._uiNameValues.Length];
            IUIData[] flatList = uis.GetFlatList();
            for (int i = 0; i < array.Length; i++)
            {
                // Pairs by position: the i-th flat item's local name becomes the key and the i-th
                // value is kept; for example, values 7 and 9 with flat items A and B give (name of
                // A, 7) and (name of B, 9).
                array[i] = new DictionaryEntry(uis.GetLocalName(flatList[i]), this._uiNameValues[i].Value);
            }
            // Builds a new preset and leaves this one unchanged; the result has IsFront and
            // isFavorite both false.
            return new UIPreset(this._name, false, array);
        }
    }
}
