/*
 * Stores ints in a doubly linked list addressed by position, with a cursor node and its index
 * remembered between calls. Positional access goes through InternalItem. It starts walking from
 * whichever of the cursor, head or tail is nearest, then moves the cursor to the node it finds, so
 * reading neighbouring indexes in order stays cheap. First, Last, Next and Previous move the same
 * cursor directly, while Insert and Remove reset it because later indexes shift. Out-of-range
 * positions yield 0 or are ignored rather than throwing.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class IntList
	{
		private int _size;
		private DataItem _head;
		private DataItem _tail;

		/// <summary>
		/// The cursor node and its position. They are kept in step, and _item is null when no
		/// cursor is set.
		/// </summary>
		private DataItem _item;
		private int _index;

		public IntList()
		{
			_size = 0;
			_head = null;
			_tail = null;

			_item = null;
			_index = 0;
		}

		/// <summary>
		/// Returns the node at index, or null when index is outside 0.._size-1. The cursor wins
		/// outright when it is fewer than 5 steps away; otherwise the head or tail is used if it is
		/// strictly nearer. Example with 100 items and the cursor at 40: index 42 walks 2 steps
		/// forward from the cursor, while index 97 walks 2 steps back from the tail because 2 is
		/// less than 57. A found node becomes the new cursor.
		/// </summary>
		private DataItem InternalItem(int index)
		{
			int delta = 0;
			int deltaAbs = 0;
			int deltaAbsSmallest = _size;
			int nearestIndex = 0;
			DataItem nearest = null;
			int treshold = 5;
			bool found = false;
			bool guessLeft = true;

			// firstly check against the internal pointer
			if (_item != null)
			{
				delta = (index - _index);
				deltaAbs = Math.Abs(delta);
				deltaAbsSmallest = deltaAbs;
				nearestIndex = _index;
				nearest = _item;

				if (delta < 0)
					guessLeft = false;
				
				if (deltaAbsSmallest < treshold)
					found = true;
			}
			
			// check against the head
			if (!found)
			{
				delta = index;
				deltaAbs = Math.Abs(delta);
				if (deltaAbsSmallest > deltaAbs)
				{
					deltaAbsSmallest = deltaAbs;
					nearestIndex = 0;
					nearest = _head;
					guessLeft = true;
					
					if (deltaAbsSmallest < treshold)
						found = true;
				}
			}
			
			// check against the tail
			if (!found)
			{
				delta = (index - (_size - 1));
				deltaAbs = Math.Abs(delta);
				if (deltaAbsSmallest > deltaAbs)
				{
					deltaAbsSmallest = deltaAbs;
					nearestIndex = _size - 1;
					nearest = _tail;
					guessLeft = false;
				}
			}
			
			// The walk stops early at either end of the list, so an unreachable index leaves i
			// short of index and the method returns null.
			int i = -1;
			if (guessLeft)
			{
				i = nearestIndex;
				while (i < index && i < _size)
				{
					if (nearest != null)
						nearest = nearest.Next;
					else
						return null;
					i++;
				}
			}
			else
			{
				i = nearestIndex;
				while (i > index && i >= 0)
				{
					if (nearest != null)
						nearest = nearest.Prev;
					else
						return null;
					i--;
				}
			}
			
			// if we have reached the anticipated index, we have
			// found our item
			if (i == index)
			{
				_item = nearest;
				_index = index;
				return nearest;
			}

			return null;
		}
		
		public int Size { get { return _size; } }

		/// <summary>
		/// A missing index reads as 0, which looks the same as a stored zero, and writing to a
		/// missing index does nothing.
		/// </summary>
		public int this[int index]
		{
			get
			{
				DataItem item = InternalItem(index);
				if (item != null)
					return item.Value;
				return 0;
			}
			set
			{
				DataItem item = InternalItem(index);
				if (item != null)
					item.Value = value;
			}
		}

		public int First()
		{
			if (_head == null)
				return 0;

			_item = _head;
			_index = 0;

			return _head.Value;
		}

		public int Last()
		{
			if (_tail == null)
				return 0;

			_item = _tail;
			_index = (_size - 1);

			return _tail.Value;
		}

		public int Current()
		{
			if (_item != null)
				return _item.Value;

			return 0;
		}

		/// <summary>
		/// Stepping off either end leaves the cursor null, after which Next and Previous keep
		/// returning 0 until First or Last sets it again.
		/// </summary>
		public int Next()
		{
			if (_item != null)
			{
				_item = _item.Next;
				_index++;
			}

			if (_item != null)
				return _item.Value;

			return 0;
		}

		public int Previous()
		{
			if (_item != null)
			{
				_item = _item.Prev;
				_index--;
			}

			if (_item != null)
				return _item.Value;

			return 0;
		}

		public bool Contains(int value)
		{
			for (DataItem item = _head; item != null; item = item.Next)
			{
				if (value == item.Value)
					return true;
			}
			return false;
		}

		public int IndexOf(int value)
		{
			int valueSeek = 0;
			DataItem item = _head;
			while (item != null)
			{
				if (value == item.Value)
					return valueSeek;
				item = item.Next;
				valueSeek++;
			}

			return -1;
		}

		/// <summary>
		/// Returns the position of the new value, which is always the last one.
		/// </summary>
		public int Add(int value)
		{
			DataItem item = new DataItem(value);
			if (_size == 0)
			{
				_head = item;
				_tail = item;
			}
			else
			{
				_tail.Next = item;
				item.Prev = _tail;
				_tail = item;
			}

			_size++;

			return (_size - 1);
		}

		/// <summary>
		/// An index outside the list appends instead. The new node goes before the existing one, so
		/// only the head can change, never the tail.
		/// </summary>
		public void Insert(int value, int index)
		{
			DataItem item = InternalItem(index);
			if (item != null)
			{
				DataItem prevItem = item.Prev;
				DataItem newItem = new DataItem(value);
				newItem.Prev = prevItem;
				newItem.Next = item;
				if (prevItem != null)
					prevItem.Next = newItem;
				item.Prev = newItem;

				if (index == 0)
					_head = newItem;

				_size++;
				// The cursor is dropped because its cached position would be one off for every
				// item that moved.
				_item = null;
				_index = 0;
			}
			else
				this.Add(value);
		}

		/// <summary>
		/// An out-of-range index is ignored. On success the neighbours are relinked, and the head
		/// or tail follows when an end item goes.
		/// </summary>
		public void Remove(int index)
		{
			DataItem item = InternalItem(index);
			if (item != null)
			{
				DataItem prevItem = item.Prev;
				DataItem nextItem = item.Next;
				if (prevItem != null)
					prevItem.Next = nextItem;
				if (nextItem != null)
					nextItem.Prev = prevItem;

				if (index == 0)
					_head = nextItem;
				if (index == (_size - 1))
					_tail = prevItem;

				_size--;
				_item = null;
				_index = 0;

				if (_size == 0)
				{
					_head = null;
					_tail = null;
				}
			}
		}

		public void RemoveFist()
		{
			this.Remove(0);
		}

		public void RemoveLast()
		{
			this.Remove(_size - 1);
		}

		public void Clear()
		{
			_head = null;
			_tail = null;
			_size = 0;

			_item = null;
			_index = 0;
		}

		#region class DataItem
		private class DataItem
		{
			private int _value;
			private DataItem _next;
			private DataItem _prev;

			public DataItem() : this(0)
			{
			}

			public DataItem(int value)
			{
				_value = value;
				_next = null;
				_prev = null;
			}

			public int Value
			{
				get { return _value; }
				set { _value = value; }
			}
			public DataItem Next
			{
				get { return _next; }
				set { _next = value; }
			}
			public DataItem Prev
			{
				get { return _prev; }
				set { _prev = value; }
			}
		}
		#endregion
	}
}
