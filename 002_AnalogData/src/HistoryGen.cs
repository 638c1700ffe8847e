/*
 * Keeps a bounded first-in, first-out history of values and lets a caller browse it backward and
 * forward. Update pushes new values and drops the oldest once Size is reached, unless Infinite is
 * set. BackInPast enters a browse mode that holds an enumerator over the queue, and ForwardInPast
 * moves it forward. An index, counted from the oldest entry, tracks the position in that mode.
 * While browsing, the first Update after a move only records the value. A later Update leaves
 * browse mode by pushing the browsed value and then the new one. Flush, Clear, SetArray and the
 * Size, Cyclical and Infinite setters reset parts of the browse state.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Analog.Data
{
    public class HistoryGen<T>
    {
        Queue<T> inBuffer;
        IEnumerator<T> pastEnum;
        /// <summary>
        /// Last value given to Update or SetArray; it stays set when the history is cleared or
        /// emptied.
        /// </summary>
        object mostRecent = null;
        bool movedInPast = true;
        int _size = 31;
        bool _cyclical = true;
        /// <summary>
        /// Positions in the queue, where 0 is the oldest entry; present is the newest entry's index
        /// when browsing began, and oldIndex is where the enumerator last stopped.
        /// </summary>
        int pastIndex = 0, oldIndex = 0, present = 0;
        private bool _infinite = false, _hasBackPast = false;
        private bool _hasForwardPast = false, _pastMode = false;
        public HistoryGen() 
        {
            inBuffer = new Queue<T>();
        }
        public HistoryGen(int size, bool cyclical)
        {
            // Size is set while inBuffer is still null, so its setter only clears _hasBackPast
            // here.
            Cyclical = cyclical;
            Size = size;
            inBuffer = new Queue<T>(_size);
        }
        public HistoryGen(int size, bool cyclical, params T[] oldHistory)
        {
            Cyclical = cyclical;
            Size = size;
            // inBuffer is null at this point, so SetArray skips its reset block and builds the
            // queue from oldHistory.
            SetArray(oldHistory);
        }
        public void SetArrayReversed(T[] history)
        {
            if (history == null || history.Length == 0)
            {
                SetArray(history);
                return;
            }
            // The array is cloned so that the caller's array keeps its order; history[0] ends up
            // newest and becomes mostRecent.
            T[] historyAux = (T[])history.Clone();
            Array.Reverse(historyAux);
            SetArray(historyAux);
        }
        public void SetArray(T[] history)
        {
            if (inBuffer != null)
            {
                inBuffer.Clear();
                pastIndex = 0; oldIndex = 0; present = 0;
                movedInPast = false;
                _hasBackPast = false;
                _hasForwardPast = false; _pastMode = false;
            }
            if (history == null || history.Length <= 0)
            {
                // An empty or null array leaves an empty queue but does not reset mostRecent.
                inBuffer = new Queue<T>(_size);
                return;
            }
            // The array's last element is the newest entry, and the queue is not cut to Size here.
            inBuffer = new Queue<T>(history);
            _hasBackPast = inBuffer.Count > 1;
            mostRecent = history[history.Length - 1];
        }
        public void Update(T val, bool allowDuplicates)
        {
            // With duplicates disallowed, a value equal to any stored entry is ignored entirely,
            // including mostRecent.
            if (!allowDuplicates)
            {
                object obj;
                foreach (T historyVal in inBuffer)
                {
                    obj = historyVal;
                    if (obj.Equals(val)) { return; }
                }
            }
            mostRecent = val;
            // Outside browse mode, null values update mostRecent but are not stored.
            if (!_pastMode) { if (val != null) { PushInBuffer(val); } }
            else
            {
                // While browsing, the first Update after a move is absorbed; the next one ends
                // browsing by re-pushing the browsed value and then val.
                if (!movedInPast)
                {
                    _pastMode = false; _hasForwardPast = false;
                    PushInBuffer(pastEnum.Current); PushInBuffer(val);
                }
                else { movedInPast = false; }
            }
        }
        private void PushInBuffer(T val)
        {
            // Only one entry is dropped per push, so the queue stays at Size once it has reached
            // it.
            if (inBuffer.Count >= _size & !_infinite)
            { inBuffer.Dequeue(); }
            inBuffer.Enqueue(val);
            _hasBackPast = (inBuffer.Count > 1);
        }
        public object MostRecent()
        { return mostRecent; }
        public object BackInPast()
        { return BackInPast(1); }
        public object BackInPast(int decrement)
        {
            if (_hasBackPast)
            {
                if (!_pastMode) 
                {
                    // On entering browse mode, both indices start at the newest entry and a fresh
                    // enumerator is taken.
                    _pastMode = true; present = inBuffer.Count - 1;
                    pastIndex = present; oldIndex = present;
                    pastEnum = inBuffer.GetEnumerator();
                }
                return BackAndForth(decrement);
            }
            else { if (!_pastMode | !_hasForwardPast) { return mostRecent; } else { return pastEnum.Current; } }
        }
        public object ForwardInPast()
        {
            if (_hasForwardPast) { return BackAndForth(-1); }
            else { if (!_pastMode | !_hasBackPast) { return mostRecent; } else { return pastEnum.Current; } }
        }
        private object BackAndForth(int xcrement)
        {
            // -1 steps forward and 1 steps back; any other value is taken as an offset from
            // present. For example, with 5 entries (present 4), BackInPast(3) gives index 1.
            pastIndex = (xcrement == -1) ? ++pastIndex : ((xcrement == 1) ? --pastIndex : present - xcrement);
            // Both flags are computed before wrapping; in cyclical mode they stay true, so
            // browsing never stops at either end.
            _hasForwardPast = (pastIndex < present) | _cyclical;
            _hasBackPast = (pastIndex > 0) | _cyclical;
            // Cyclical mode wraps: going below 0 lands on the newest entry, and going above
            // present lands on 0. Otherwise the index is clamped.
            if (pastIndex < 0) { pastIndex = _cyclical ? present : 0; }
            else if (pastIndex > present) { pastIndex = _cyclical ? 0 : present; }
            movedInPast = true; return GetPastValue(pastIndex);
        }
        private object GetPastValue(int index)
        {
            // A single forward step costs one MoveNext; any other jump resets the enumerator and
            // moves it index+1 times, so Current is the entry at index.
            if ((index - oldIndex) == 1) { pastEnum.MoveNext(); }
            else { pastEnum.Reset(); for (int i = 0; i <= index; i++) { pastEnum.MoveNext(); } }
            oldIndex = index;
            return pastEnum.Current;
        }
        public void Flush()
        {
            movedInPast = false;
            _hasBackPast = false; _hasForwardPast = false; _pastMode = false;
            if (inBuffer.Count == 0) { return; }
            // The history is reduced to mostRecent alone; browse mode is already off, so Update
            // pushes it.
            T val = (T)mostRecent; inBuffer.Clear();
            inBuffer.TrimExcess(); Update(val, true);
        }
        public void Clear()
        {
            movedInPast = false;
            _hasBackPast = false; _hasForwardPast = false; _pastMode = false;
            inBuffer.Clear(); inBuffer.TrimExcess();
        }
        public string[] GetNames()
        {
            string[] names = new string[inBuffer.Count];
            int i = 0;
            object o;
            foreach (T val in inBuffer)
            {
                o = val;
                names[i++] = o.ToString();
            }
            return names;
        }
        public T[] GetArray()
        {
            T[] array = inBuffer.ToArray();
            return array;
        }
        public T[] GetArrayReversed()
        {
            T[] array = inBuffer.ToArray();
            Array.Reverse(array);
            return array;
        }
        public Type GetInType()
        { return mostRecent.GetType(); }
        public IEnumerator<T> GetEnumerator()
        { return inBuffer.GetEnumerator(); }
        #region read-only data
        public int Size
        {
            get { return _size; }
            set
            {
                // Values of zero or less become 1. Shrinking drops the oldest entries, and setting
                // a size also turns Infinite off.
                int newSize = (value > 0) ? value : 1;
                if (inBuffer == null) { _hasBackPast = false; } 
                else
                {
                    movedInPast = false; _infinite = false; _hasForwardPast = false;
                    while (inBuffer.Count > newSize) { inBuffer.Dequeue(); }
                    inBuffer.TrimExcess(); _hasBackPast = (inBuffer.Count > 1);
                }
                _size = newSize;
            }
        }
        public bool Cyclical
        {
            get { return _cyclical; }
            set { movedInPast = false; _cyclical = value; }
        }
        public bool Infinite
        {
            get { return _infinite; }
            set { movedInPast = false; _infinite = value; }
        }
        public bool HasBackPast
        {
            get { return _hasBackPast; }
        }
        public bool HasForwardPast
        {
            get { return _hasForwardPast; }
        }
        public bool PastMode
        {
            get { return _pastMode; }
        }
        public int Count
        { get { if (inBuffer != null) { return inBuffer.Count; } else { return -1; } } }
        #endregion
    }
}
