/*
 * Holds floats in a growable array list with single-value and block Add, Insert and Remove, plus
 * an in-place ascending Sort. The capacity doubles when GrowCapacity is 0 and otherwise grows by
 * GrowCapacity. Insert and Remove move existing elements with ShiftRight and ShiftLeft. The
 * indexer reads and writes the raw buffer without checking Size.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class FloatArray
	{
		public FloatArray() : this(10)
		{			
		}

		public FloatArray(int capacity)
		{
      _capacity = capacity;
      _growCapacity = 0;
			_buffer = new float[capacity];
			_size = 0;
		}

    private float[] _buffer;
    private int    _size;
    private int    _capacity;
    private int    _growCapacity;

    public float[] Buffer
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

    public float this[int index]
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

    void Grow()
    {
      if (_growCapacity == 0)
        _capacity = _capacity + Math.Max(_capacity, 1);
      else
        _capacity = _capacity + _growCapacity;

      float[] new_buffer = new float[_capacity];
      for (int i = 0; i < _size; i++)
        new_buffer[i] = _buffer[i];

      _buffer = new_buffer;
    }

    /// <summary>
    /// Moves the elements at index and above up by shift slots, copying from the top down and
    /// zeroing the vacated slots, then adds shift to Size; the caller must have grown the buffer
    /// first.
    /// </summary>
    void ShiftRight(int index, int shift)
    {
      int i = 0;
      while ((_size - i) > index)
      {
        i++;
        _buffer[_size + shift - i] = _buffer[_size - i];
        _buffer[_size - i] = 0;
      }

      _size = _size + shift;
    }

    /// <summary>
    /// Copies the elements from index onward down by shift slots over the shift elements just
    /// below, and sets Size to index - shift plus the number moved, clamped at 0.
    /// </summary>
    void ShiftLeft(int index, int shift)
    {
      int target = index - shift;
      int source = index;

      int i = target;
      int counter = 0;
      for (; i < _size; i++)
      {
        if ((target >= 0) && (target < _size) && (source >= 0) && (source < _size))
        {
          _buffer[target] = _buffer[source];
          counter++;
        }

        target++;
        source++;
      }

      _size = index - shift + counter;
      if (_size < 0)
        _size = 0;
    }

    public int Add(float value)
    {
      if (_size >= _capacity)
        Grow();
      _buffer[_size] = value;
      _size++;
      return _size - 1;
    }

    public void Add(float[] buffer)
    {
      Add(buffer, 0, buffer.Length);
    }

    public void Add(float[] buffer, int size)
    {
      Add(buffer, 0, size);
    }

    /// <summary>
    /// Appends buffer from offset up to offset + size, clipped at the buffer's end; a 4-element
    /// buffer with offset 1 and size 10 appends elements 1 to 3. Grow repeats until everything
    /// fits.
    /// </summary>
    public void Add(float[] buffer, int offset, int size)
    {
      int pos = offset;
      int end = buffer.Length;
      if (end > (offset + size))
        end = offset + size;

      while ((_size + end - pos) > _capacity)
        Grow();
      for (; pos < end; pos++)
      {
        _buffer[_size] = buffer[pos];
        _size++;
      }
    }

    public void Insert(float value, int index)
    {
      if (index >= _size)
      {
        Add(value);
        return;
      }

      if (_size >= _capacity)
        Grow();
      ShiftRight(index, 1);
      _buffer[index] = value;
    }

    public void Insert(float[] buffer, int index)
    {
      Insert(buffer, 0, buffer.Length, index);
    }

    public void Insert(float[] buffer, int size, int index)
    {
      Insert(buffer, 0, size, index);
    }

    public void Insert(float[] buffer, int offset, int size, int index)
    {
      // Position index is outside existing array,
      // we just add at the end instead
      if (index >= _size)
      {
        Add(buffer, offset, size);
        return;
      }

      // position index is within the existing array
      int pos = offset;
      int end = buffer.Length;
      if (end > (offset + size))
        end = offset + size;

      // Growing has to happen before ShiftRight, because the shift writes end - pos slots past the
      // current Size.
      while ((_size + end - pos) > _capacity)
        Grow();

      if (end > pos)
        ShiftRight(index, end - pos);
      for (; pos < end; pos++)
      {
        _buffer[index] = buffer[pos];
        index++;      // INDEX NOT POSITION!!!
      }
    }

    public void Remove(int index)
    {
      ShiftLeft(index + 1, 1);
    }

    public void Remove(int index, int count)
    {
      ShiftLeft(index + count, count);
    }

    /// <summary>
    /// Resets only the count; old values stay in the buffer.
    /// </summary>
    public void Clear()
    {
      _size = 0;
    }

    /// <summary>
    /// Bubble sort into ascending order that repeats full passes until one makes no swap. A NaN
    /// compares false with everything, so it is never swapped.
    /// </summary>
    public void Sort()
    {
      if (_size < 2)
        return;

      bool in_order = false;
      while (! in_order)
      {
        in_order = true;
        int i = 0;
        int size_1 = _size - 1;
        for (; i < size_1; i++)
        {
          float a = _buffer[i];
          float b = _buffer[i + 1];
          if (a > b)
          {
            _buffer[i] = b;
            _buffer[i + 1] = a;
            in_order = false;
          }
        }
      }
    }
  }
}
