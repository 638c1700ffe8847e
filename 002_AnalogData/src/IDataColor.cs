/*
 * Exposes a System.Drawing Color plus an event for color updates.
 */
using System;
using System.Drawing;

namespace Analog.Data
{
    public interface IDataColor
    {
        Color DataColor { get; }

        event EventHandler OnColorUpdateEventHandler;
    }
}
