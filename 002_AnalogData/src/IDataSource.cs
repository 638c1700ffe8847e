/*
 * Contract for a named, comparable data value with range, preset, freeze and event-suspension
 * flags, and with events for change and release. PerformChange takes the new value along with
 * force and release flags, and reports a bool.
 */
using System;

namespace Analog.Data
{
    public interface IDataSource : IComparable
    {
        bool PerformChange(object val, bool force, bool release);

        int CompareToData(object y);

        string Name { get; }

        object Data { get; set; }

        bool ReleaseOnChange { get; set; }

        RangeData Range { get; set; }

        object PresetValue { get; set; }

        bool Preset { get; set; }

        bool Freeze { get; set; }

        bool SuspendEvents { get; set; }

        /// <summary>
        /// Write-only, because no getter is declared.
        /// </summary>
        bool UnSuspendEvents { set; }

        Type GridControl { get; }

        event EventHandler DataChanged;

        event EventHandler DataReleased;
    }
}
