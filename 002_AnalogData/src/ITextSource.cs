/*
 * Text side of a data item: it has a caption, a data string and a default format, and it is also
 * IFormattable.
 */
using System;
using System.ComponentModel;

namespace Analog.Data
{
    public interface ITextSource : IFormattable
    {
        string GetName();

        [ParenthesizePropertyName(true)]
        string Caption { get; set; }

        string DataString { get; set; }

        string DefaultFormat { get; set; }
    }
}
