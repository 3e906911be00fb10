/*
 * Stores chars as a last-in, first-out stack in an array; Push enlarges the array through Grow
 * when it is full, and Pop and Peek return '\0' on an empty stack instead of throwing.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class CharStack
	{
		public CharStack() : this(10)
		{			
		}

		public CharStack(int capacity)
		{
      _capacity = capacity;
      _growCapacity = 0;
			_buffer = new char[capacity];
			_size = 0;
		}

    private char[] _buffer;
    private int    _size;
    private int    _capacity;
    private int    _growCapacity;

    /// <summary>
    /// Exposes the backing array itself, which can be longer than Size and still hold popped chars
    /// beyond it.
    /// </summary>
    public char[] Buffer
    {
      get
      {
        return _buffer;
      }
    }

    public int Size
    {
      get
      {
        return _size;
      }
    }

    public int GrowCapacity
    {
      get
      {
        return _growCapacity;
      }

      set
      {
        _growCapacity = value;
      }
    }

    /// <summary>
    /// Indexes the raw array from the bottom, where 0 is the first char pushed, with no check
    /// against Size.
    /// </summary>
    public char this[int index]
    {
      get
      {
        return _buffer[index];
      }

      set
      {
        _buffer[index] = value;
      }
    }

    /// <summary>
    /// GrowCapacity 0 doubles the capacity, e.g. 10 becomes 20; otherwise it adds GrowCapacity each
    /// time. A capacity of 0 with doubling grows to 1.
    /// </summary>
    void Grow()
    {
      if (_growCapacity == 0)
        _capacity = _capacity + Math.Max(_capacity, 1);
      else
        _capacity = _capacity + _growCapacity;

      char[] new_buffer = new char[_capacity];
      for (int i = 0; i < _size; i++)
        new_buffer[i] = _buffer[i];

      _buffer = new_buffer;
    }

    /// <summary>
    /// Returns the position of the stored value counted from the bottom.
    /// </summary>
    public int Push(char value)
    {
      if (_size >= _capacity)
        Grow();
      _buffer[_size] = value;
      _size++;
      return _size - 1;
    }

    public char Pop()
    {
      if (_size > 0)
      {
        _size--;
        return _buffer[_size];
      }

      return '\0';
    }

    public char Peek()
    {
      if (_size > 0)
        return _buffer[_size - 1];

      return '\0';
    }

    /// <summary>
    /// Resets only the count; old chars stay in the array until later pushes overwrite them.
    /// </summary>
    public void Clear()
    {
      _size = 0;
    }
 }
}
