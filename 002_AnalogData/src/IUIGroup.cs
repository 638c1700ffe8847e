/*
 * Contract for a named container of IUIData items and nested IUIGroup entries. Both kinds can be
 * added and removed, and it offers lookup by index, by name or by several names. It also gives a
 * flat IUIData array through GetFlatList. UIPreset.SetUINames reads GetFlatList and GetLocalName
 * and pairs the flat-list entries with preset values by position.
 */
using System;
using System.Collections;

namespace Analog.Data
{
    public interface IUIGroup
    {
        object MainControl { get; set; }

        object Owner { get; set; }

        ICollection GetItems();

        string GetName();

        string Name { get; }

        string Caption { get; set; }

        bool Preset { get; set; }

        bool Freeze { get; set; }

        bool SuspendEvents { get; set; }

        bool SuspendChildEvents { get; set; }

        int Count { get; }

        int FlatCount { get; }

        object this[int index] { get; }

        object this[string name] { get; }

        /// <summary>
        /// Takes several names in one call, next to the single-name indexer.
        /// </summary>
        object this[params string[] names] { get; }

        bool PerformChange(bool onChild, bool force, bool release);

        bool ChangeName(bool autoName, string name);

        bool Add(object ui);

        void RemoveAt(int index);

        void Remove(IUIData ui);

        void Remove(IUIGroup ui);

        int IndexOf(object val);

        IUIData[] GetFlatList();

        IUIGroup AddUIGroup(string uiName);

        IUIData AddUIData(bool autoName, string uiName, object initvalue);

        string GetLocalName(object node);

        string GetGlobalName();

        void Clear();

        /// <summary>
        /// Uses ListEventHandler, so subscribers receive a ListEventArgs.
        /// </summary>
        event ListEventHandler NotifyParents;

        event EventHandler DataReleased;

        event EventHandler DataChanged;
    }
}
