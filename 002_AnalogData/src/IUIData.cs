/*
 * Combines the data source, text, formatting and binding contracts, and adds Owner and Active.
 */
using System;

namespace Analog.Data
{
    public interface IUIData : IDataSource, IComparable, ITextSource, IFormattable, IUIBindable
    {
        object Owner { get; set; }

        bool Active { get; set; }
    }
}
