/*
 * Keeps a bounded first-in-first-out record of values, with a cursor for browsing back and forth
 * through it. Update pushes into a Queue, dropping the oldest entry once Size is reached unless
 * Infinite is set, and records the value as MostRecent. BackInPast first enters browsing mode,
 * fixing present as the newest index. BackAndForth then moves pastIndex, wrapping when Cyclical is
 * set or clamping otherwise, and GetPastValue walks the queue's enumerator to that index. While
 * browsing, the first Update after a move only changes MostRecent; the next one ends browsing and
 * pushes the browsed value and then the new one.
 */
using System;
using System.Collections;

namespace Analog.Data
{
	public class History:IEnumerable
	{
		
		Queue		inBuffer;
		IEnumerator	pastEnum;
		object		mostRecent;
		/// <summary>
		/// pastIndex is the browsing cursor, oldIndex is the index the enumerator last stopped on,
		/// and present is the newest index, fixed on entering browsing mode.
		/// </summary>
		int			pastIndex,oldIndex,present;
		int			_size=31;
		bool		_infinite;
		bool		_cyclical = true;
		bool		_hasBackPast;
		bool		_hasForwardPast;
		bool		_pastMode;
		bool		movedInPast=true;


		public History()
		{
			inBuffer = new Queue();
		}

		public History(int size,bool cyclical)
		{
			this.Cyclical = cyclical;
			this.Size = size;
			inBuffer = new Queue(_size);
		}


		public History(int size,bool cyclical,params object[] oldHistory)
		{
			this.Cyclical = cyclical;
			this.Size = size;
			SetArray(oldHistory);
		}

		#region public Set Array 
		public void SetArrayReversed(object[] history)
		{
			if((history == null) || history.Length ==0)
			{
				SetArray(history);
				return;
			}
			// A copy is reversed so the caller's array keeps its order.
			object[] reversed = (object[])history.Clone();
			Array.Reverse(reversed);
			SetArray(reversed);
		}

		public void SetArray(object[] history)
		{
			if(inBuffer !=null)
			{
				inBuffer.Clear();
				pastIndex = 0;
				oldIndex = 0;
				present = 0;
				movedInPast 		= false;
				_hasBackPast			= false;
				_hasForwardPast    = false;
				_pastMode 			= false;
			}
			if((history == null) || history.Length<=0)
			{
				inBuffer = new Queue(_size);
				return;
			}
			inBuffer = new Queue(history);
			// Going back needs at least two entries, one behind the newest.
			_hasBackPast = (inBuffer.Count>1);
			mostRecent = history[history.Length-1];
		}
		#endregion


		#region public Update
		public void Update(object val,bool allowDuplicates)
		{
			// Rejecting duplicates scans the whole buffer with Equals, so each such Update costs
			// one pass.
			if(!allowDuplicates)
				foreach(object s in inBuffer)
				{
					if(s.Equals(val))return;
				}
			mostRecent = val;
			if(_pastMode)
			{
				if(movedInPast)	movedInPast = false;
				else
				{
					_pastMode = false;
					_hasForwardPast = false;
					PushInBuffer(pastEnum.Current);
					PushInBuffer(val);
				}
				return;
			}
			// A null is recorded as MostRecent but is not pushed.
			if(val!=null)
				PushInBuffer(val);
		}

		private void PushInBuffer(object val)
		{
			// Example with Size 3 holding a, b, c: pushing d drops a, leaving b, c, d.
			if((inBuffer.Count>=_size)&!_infinite)
				inBuffer.Dequeue();
			inBuffer.Enqueue(val);
			_hasBackPast = (inBuffer.Count>1);
		}
		#endregion

		#region public Get Methods
		public object MostRecent()
		{
			return mostRecent;
		}


		#region Past History
		public object BackInPast()
		{
			return BackInPast(1);
		}

		public object BackInPast(int decrement)
		{
			if(_hasBackPast)
			{
				if(!_pastMode)
				{
					_pastMode = true;
					// The enumerator is taken once here; GetPastValue advances or resets it rather
					// than indexing the queue.
					present=inBuffer.Count-1;
					pastIndex = present;
					oldIndex = present;
					pastEnum = inBuffer.GetEnumerator();
				}
				return BackAndForth(decrement);
			}
			if(_pastMode&&_hasForwardPast)
					return pastEnum.Current;
			return mostRecent;
		}

		public object ForwardInPast()
		{
			if(_hasForwardPast)
			{
				return BackAndForth(-1);
			}
			if(_pastMode&&_hasBackPast)
			{
				return pastEnum.Current;
			}
			return mostRecent;
		}



		private object BackAndForth(int xcrement)
		{
			// -1 steps forward one, 1 steps back one, and any other value is a distance back from
			// present: with present 4, BackInPast(3) lands on 1.
			pastIndex = (xcrement==-1)?pastIndex+1:(xcrement==1)?pastIndex-1:present-xcrement;
			// The flags use the index before wrapping, and Cyclical keeps both true.
			_hasForwardPast = ((pastIndex<present) | _cyclical);
			_hasBackPast = ((pastIndex>0) | _cyclical);
			// With present 4 and pastIndex 0, one step back gives -1, which wraps to 4 when
			// cyclical or stays at 0 otherwise.
			if(pastIndex<0)
				pastIndex = _cyclical?present:0;
			else if(pastIndex>present)
				pastIndex = _cyclical?0:present;
			movedInPast = true;
			return GetPastValue(pastIndex);
		}
		#endregion

		private object GetPastValue(int index)
		{
			// Only a step of exactly one forward reuses the enumerator. Any other move resets it
			// and calls MoveNext index+1 times, since it starts before the first entry: index 2
			// takes three calls.
			if(index-oldIndex == 1)
				pastEnum.MoveNext();
			else
			{
				pastEnum.Reset();
				for(int i=0;i<=index;i++)
					pastEnum.MoveNext();

			}
			oldIndex = index;
			return pastEnum.Current;
		}

		public void Flush()
		{		
			movedInPast			= false;
			_hasBackPast			= false;
			_hasForwardPast		= false;
			_pastMode				= false;
			// The flags are cleared first so the Update below takes the plain push path rather
			// than the browsing branch.
			if(inBuffer.Count==0) return;
			// Keeps only the most recent entry.
			object res = mostRecent;
			inBuffer.Clear();
			inBuffer.TrimToSize();
			Update(res,true);
		}

		public void Clear()
		{
			movedInPast			= false;
			_hasBackPast			= false;
			_hasForwardPast		= false;
			_pastMode				= false;
			inBuffer.Clear();
			inBuffer.TrimToSize();

		}

		public string[] GetNames()
		{
			string[] rest = new string[inBuffer.Count];
			int i = 0;
			foreach(object val in inBuffer)
			{
				rest[i]=val.ToString();
				i++;
			}
			return rest;
		}

		public object[] GetArray()
		{
			object[] rest = inBuffer.ToArray();
			return rest;
		}

		public object[] GetArrayReversed()
		{
			object[] rest = inBuffer.ToArray();
			Array.Reverse(rest);
			return rest;
		}

		public object GetBufferClone()
		{
			return inBuffer.Clone();
		}

		public Type GetInType()
		{
			return mostRecent.GetType();
		}
		#endregion Public Get Methods
		#region Public Access
		public IEnumerator GetEnumerator()
		{
			return inBuffer.GetEnumerator();
		}

		public int Size
		{
			get {return _size;}
			set	
			{
				// Values below 1 become 1, and surplus entries are dequeued from the oldest end.
				int extra = value>0? value:1;
				if(inBuffer==null) 
				{
					_hasBackPast = false;
				}
				else
				{
					movedInPast=false;
					_infinite = false;
					_hasForwardPast = false;
					while(inBuffer.Count>extra)
						inBuffer.Dequeue();
					inBuffer.TrimToSize();
					_hasBackPast = (inBuffer.Count>1);
				}
				_size = extra;
			}
		}

		public bool Cyclical
		{
			get {return _cyclical;}
			set {movedInPast = false;_cyclical = value;}
		}

		public bool Infinite
		{
			get {return _infinite;}
			set {movedInPast = false;_infinite = value;}
		}

		public bool HasBackPast{get{return _hasBackPast;}}
		public bool HasForwardPast{get{return _hasForwardPast;}}
		public bool PastMode {get{return _pastMode;}}
		public int Count
		{
			// Returns -1 only when no queue exists.
			get {if (inBuffer!=null)
					return inBuffer.Count;
				return -1;
			}
		}
		#endregion Public Access
	}

	public class temp 
	{
	}
	
}
