/*
 * Pairs a System.Drawing.Color with an integer in a read-only struct; its default value holds an
 * empty Color and zero.
 */
using System.Drawing;

namespace Analog.Data
{
    public struct ColorInt
    {
        Color _color;
        int _data;

        public ColorInt(Color col, int val)
        {
            _color = col;
            _data = val;
        }

        public System.Drawing.Color Col { get { return _color; } }

        public int Data { get { return _data; } }
    }
}
