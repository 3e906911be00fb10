/*
 * Keeps a stack of objects in an array that doubles when full, or grows by GrowCapacity when that
 * is nonzero. Push returns the slot it used, and Pop and Peek return null when the stack is empty.
 * Clear nulls the used slots before resetting Size.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class Stack
	{
		private object[] _buffer;
		private int _size;
		private int _capacity;
		private int _growCapacity;

		public Stack() : this(10)
		{
		}

		public Stack(int capacity)
		{
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new object[capacity];
			_size = 0;
		}

		/// <summary>
		/// The live array, possibly longer than Size, and replaced by a new one each time the stack
		/// grows.
		/// </summary>
		public object[] Buffer { get { return _buffer; } }

		public int Size { get { return _size; } }
		public int GrowCapacity { get { return _growCapacity; } set { _growCapacity = value; } }

		public object this[int index]
		{
			get { return _buffer[index]; }
			set { _buffer[index] = value; }
		}

		/// <summary>
		/// A starting capacity of 0 grows to 1 when doubled.
		/// </summary>
		private void Grow()
		{
			// Example: capacity 10 becomes 20 with GrowCapacity 0, or 13 with GrowCapacity 3.
			if (_growCapacity == 0)
				_capacity = _capacity + Math.Max(_capacity, 1);
			else
				_capacity = _capacity + _growCapacity;

			object[] temp = new object[_capacity];
			for (int index = 0; index < _size; index++)
				temp[index] = _buffer[index];
			_buffer = temp;
		}

		public int Push(object value)
		{
			if (_size >= _capacity)
				Grow();
			_buffer[_size] = value;
			_size++;
			return _size - 1;
		}

		/// <summary>
		/// A null from an empty stack matches a pushed null, so check Size to tell them apart.
		/// </summary>
		public object Pop()
		{
			if (_size > 0)
			{
				_size--;
				return _buffer[_size];
			}
			else
				return null;
		}

		public object Peek()
		{
			if (_size > 0)
				return _buffer[(_size - 1)];
			else
				return null;
		}

		public void Clear()
		{
			for (int index = 0; index < _size; index++)
				_buffer[index] = null;
			_size = 0;
		}
	}
}
