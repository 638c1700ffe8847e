/*
 * Describes an inclusive address range with read and write widths. Ram, Rom and Register flags are
 * taken from the name's ending. Size is computed in uint, so the empty form start=1, stop=0 wraps
 * to exactly 0, and IsNotEmpty, Contain and ToString use that. Merge grows one field into the
 * bounding range of itself and another, and reports whether the two were back to back. Negative
 * widths mark a reserved range, and zero widths in both directions mark a hole.
 */
using System;

namespace Analog.Data
{
    #region MemoryField structure
    public struct MemoryField
    {
        private uint _start;
        private uint _stop;
        private int _bytesWrite;
        private int _bytesRead;
        private uint _size;
        private bool _isRam, _isRom, _isTest, _isRegister;
        private string _name;
        public MemoryField(uint start, uint stop, int bytesWrite, int bytesRead, string name)
        {
            _start = start;
            _stop = stop;
            _bytesWrite = bytesWrite;
            _bytesRead = bytesRead;
            _isRam = name.EndsWith("Ram");
            _isRom = name.EndsWith("Rom");
            _isRegister = name.EndsWith("Register") || name.EndsWith("Registers");
            _name = name;
            _isTest = false;
            _size = _stop - _start + 1;
            Checkfield();
        }
        public MemoryField(uint address, int bytesWrite, int bytesRead, string name)
        {
            _start = address;
            _stop = address;
            _bytesWrite = bytesWrite;
            _bytesRead = bytesRead;
            _isRam = name.EndsWith("Ram");
            _isRom = name.EndsWith("Rom");
            _isRegister = name.EndsWith("Register") || name.EndsWith("Registers");
            _name = name;
            _isTest = false;
            _size = _stop - _start + 1;
            Checkfield();
        }
        /// <summary>
        /// Already-empty fields are left alone. Otherwise bounds become 1..0 and widths 0, while
        /// the name and kind flags are kept.
        /// </summary>
        public void Emptied()
        {
            if (_size == 0) { return; }
            _start = 1;
            _stop = 0;
            _bytesWrite = 0;
            _bytesRead = 0;
            _size = _stop - _start + 1;
        }
        /// <summary>
        /// An empty receiver copies the other field's bounds, widths and Ram/Rom/Test flags but
        /// keeps its own name and register flag. An empty argument changes nothing. Otherwise the
        /// result spans both ranges, takes the larger widths, and keeps a flag only if both fields
        /// have it. For 0..3 merged with 4..7 the result is 0..7 and the return is true.
        /// </summary>
        public bool Merge(MemoryField field)
        {
            bool contiguous = true;
            if (_size == 0)
            {
                _start = field._start;
                _stop = field._stop;
                _bytesWrite = field._bytesWrite;
                _bytesRead = field._bytesRead;
                _isRam = field._isRam;
                _isRom = field._isRom;
                _isTest = field._isTest;
                _size = _stop - _start + 1;
                return contiguous;
            }
            if (!(field.IsNotEmpty)) { return contiguous; }
            contiguous = (_stop + 1 == field.Start); // previous stop == current start - 1
            _start = _start < field._start ? _start : field._start;
            _stop = _stop > field._stop ? _stop : field._stop;
            _bytesWrite = _bytesWrite > field._bytesWrite ? _bytesWrite : field._bytesWrite;
            _bytesRead = _bytesRead > field._bytesRead ? _bytesRead : field._bytesRead;
            _isRam = (_isRam & field._isRam);
            _isRom = (_isRom & field._isRom);
            _isTest = (_isTest & field._isTest);
            _size = _stop - _start + 1;
            return contiguous;
        }
        private void Checkfield()
        {
            // start == stop + 1 is allowed because that is the empty form; anything further
            // inverted throws only when the field is writable.
            if ((_start > (_stop + 1)) & (_bytesWrite > 0)) { throw new Exception("Invalid Field size" + this.ToString()); }
        }
        public uint Start { get { return _start; } }
        public uint Stop { get { return _stop; } }
        public uint Size { get { return _size; } }
        public int BytesWrite { get { return _bytesWrite; } }
        public int BytesRead { get { return _bytesRead; } }
        public uint this[int indexAddress]
        {
            get
            {
                // The comparison is done in long so start plus a large index cannot wrap past uint
                // and slip under the bound.
                if (((long)_start + indexAddress) > (long)_stop)
                { throw new Exception("Out of Memory Field range"); }
                return _start + (uint)indexAddress;
            }
        }
        public bool Contain(uint address)
        {
            return ((address >= _start) & (address <= _stop)) & this.IsNotEmpty;
        }
        public bool IsReadable
        {
            get { return _bytesRead > 0; }
        }
        public bool IsWritable
        {
            get { return _bytesWrite > 0; }
        }
        public bool IsNotEmpty
        {
            get { return !(_size == 0); }
        }
        public bool IsNotReserved
        {
            // True only for a non-hole field with at least one non-negative width.
            get { return this.IsNotHole & (_bytesRead >= 0 | _bytesWrite >= 0); }
        }
        public bool IsNotHole
        {
            get { return (_bytesWrite != 0) | (_bytesRead != 0); }
        }
        public bool IsRam
        {
            get { return _isRam; }
        }
        public bool IsRom
        {
            get { return _isRom; }
        }
        public bool IsTest
        {
            get { return _isTest; }
            set { _isTest = value; }
        }
        public bool IsRegister
        {
            get { return _isRegister; }
        }
        public string Name { get { return _name; } }
        /// <summary>
        /// The tests run in order, so an empty field prints "empty" before any other check, and a
        /// single address prints as one number.
        /// </summary>
        public override string ToString()
        {
            if (!this.IsNotEmpty) { return "empty"; }
            if (!this.IsNotReserved) { return "[" + this._start + ":" + this._stop + "]"; }
            if (!this.IsNotHole) { return "hole"; }
            if (this._start == this._stop) { return this._start.ToString(); }
            return "[" + this._start + ":" + this._stop + "]";
        }
        /// <summary>
        /// Because MemoryField is a struct, each read of this static field gives a separate copy.
        /// </summary>
        public static MemoryField Empty = new MemoryField(1, 0, 0, 0, "Empty");
    }
    #endregion
}
