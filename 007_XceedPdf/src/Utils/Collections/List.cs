/*
 * Holds objects in a doubly linked list addressed by position, with a cursor node and its index
 * cached between calls. InternalItem(int) walks from the nearest of the cursor, head or tail and
 * moves the cursor to the node it finds. First, Last, Next and Previous move the cursor directly,
 * and Insert and Remove drop it because later positions shift. Value lookups compare with Equals
 * starting at the head and return the first match. Missing positions read as null and are
 * otherwise ignored, and removed nodes have their values cleared.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class List
	{
		private int _size;
		private DataItem _head;
		private DataItem _tail;

		private DataItem _item;
		private int _index;

		public List()
		{
			_size = 0;
			_head = null;
			_tail = null;

			_item = null;
			_index = 0;
		}

		/// <summary>
		/// Returns the node at index, or null when index is out of range. The cursor is used when
		/// it is fewer than 5 steps away; otherwise the head or tail is used if it is strictly
		/// closer. Example with 20 items and no cursor, index 18: the head is 18 away and the tail
		/// 1, so the walk takes one step back from the tail. A found node becomes the cursor.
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
			
			// Either end stops the walk, so an unreachable index leaves i short of index and null
			// is returned.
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
		
		/// <summary>
		/// Calls value.Equals, so a null value throws NullReferenceException; the same holds for
		/// Contains, IndexOf and Remove(object).
		/// </summary>
		private DataItem InternalItem(object value)
		{
			for (DataItem item = _head; item != null; item = item.Next)
			{
				if (value.Equals(item.Value))
					return item;
			}

			return null;
		}

		public int Size { get { return _size; } }

		/// <summary>
		/// A position outside the list reads as null, which matches a stored null, and writing to
		/// it does nothing.
		/// </summary>
		public object this[int index]
		{
			get
			{
				DataItem item = InternalItem(index);
				if (item != null)
					return item.Value;
				return null;
			}
			set
			{
				DataItem item = InternalItem(index);
				if (item != null)
					item.Value = value;
			}
		}

		public object First()
		{
			if (_head == null)
				return null;

			_item = _head;
			_index = 0;

			return _head.Value;
		}

		public object Last()
		{
			if (_tail == null)
				return null;

			_item = _tail;
			_index = (_size - 1);

			return _tail.Value;
		}

		public object Current()
		{
			if (_item != null)
				return _item.Value;

			return null;
		}

		/// <summary>
		/// Moving past either end leaves the cursor null; later Next and Previous calls return null
		/// until First or Last resets it.
		/// </summary>
		public object Next()
		{
			if (_item != null)
			{
				_item = _item.Next;
				_index++;
			}

			if (_item != null)
				return _item.Value;

			return null;
		}

		public object Previous()
		{
			if (_item != null)
			{
				_item = _item.Prev;
				_index--;
			}

			if (_item != null)
				return _item.Value;

			return null;
		}

		public bool Contains(object value)
		{
			for (DataItem item = _head; item != null; item = item.Next)
			{
				if (value.Equals(item.Value))
					return true;
			}

			return false;
		}

		public int IndexOf(object value)
		{
			int valueSeek = 0;
			DataItem item = _head;
			while (item != null)
			{
				if (value.Equals(item.Value))
					return valueSeek;
				item = item.Next;
				valueSeek++;
			}

			return -1;
		}

		public int Add(object value)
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
		/// An out-of-range index appends instead. The new node sits before the one at index, so
		/// only the head can change.
		/// </summary>
		public void Insert(object value, int index)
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
				_item = null;
				_index = 0;
			}
			else
				this.Add(value);
		}

		/// <summary>
		/// Removes only the first equal item, found by IndexOf and then reached again by position.
		/// An int argument binds to Remove(int) and is taken as a position, so cast it to object to
		/// remove by value.
		/// </summary>
		public void Remove(object value)
		{
			int index = IndexOf(value);
			if (index != -1)
				this.Remove(index);
		}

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

				// Clears the value so the detached node no longer references it.
				item.Value = null;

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
			for (DataItem item = _head; item != null; item = item.Next)
				item.Value = null;

			_head = null;
			_tail = null;
			_size = 0;

			_item = null;
			_index = 0;
		}

		#region class DataItem
		private class DataItem
		{
			private object _value;
			private DataItem _next;
			private DataItem _prev;

			public DataItem() : this(null)
			{
			}

			public DataItem(object value)
			{
				_value = value;
				_next = null;
				_prev = null;
			}

			public object Value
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
