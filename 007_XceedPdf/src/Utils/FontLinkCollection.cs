using System;

namespace Xceed.Pdf.Utils
{
  /// <summary>
  /// Growable array of FontLink; Size counts the used slots and Buffer may be longer than Size.
  /// </summary>
  public class FontLinkCollection
  {
    // Fields
    private FontLink[] _buffer;
    private int _size;
    private int _capacity;
    int _growCapacity;

    // Constructors
    public FontLinkCollection()
      : this(10)
    {
    }

    public FontLinkCollection(int capacity)
    {
      _capacity = capacity;
      _growCapacity = 0;
      _buffer = new FontLink[capacity];
      _size = 0;
    }

    // Properties
    public FontLink[] Buffer
    {
      get { return _buffer; }
    }

    public int Size
    {
      get { return _size; }
    }

    public int GrowCapacity
    {
      get { return _growCapacity; }
      set { _growCapacity = value; }
    }

    public FontLink this[int index]
    {
      get { return _buffer[index]; }
      set { _buffer[index] = value; }
    }

    // Methods
    private void Grow()
    {
      // A GrowCapacity of 0 means doubling; otherwise the capacity grows by that fixed step.
      if (_growCapacity == 0)
        _capacity += (_capacity > 0) ? _capacity : 1;
      else
        _capacity += _growCapacity;

      FontLink[] buffer = new FontLink[_capacity];
      for (int i = 0; i < _size; i++)
        buffer[i] = _buffer[i];

      _buffer = buffer;
    }

    private void ShiftRight(int index, int shift)
    {
      // Copies from the end backwards so no item is overwritten; the caller makes sure there is
      // room first.
      int t0 = _size;
      while (t0 > index)
      {
        t0--;
        _buffer[t0 + shift] = _buffer[t0];
        _buffer[t0] = null;
      }

      _size += shift;
    }

    private void ShiftLeft(int index, int shift)
    {
      // Moves the items from index onward down by shift slots, and copies are skipped where a slot
      // falls outside 0 to Size.
      int t0 = index - shift;
      int t1 = index;
      int t2 = t0;
      int t3 = 0;
      while (t2 < _size)
      {
        if (t0 >= 0 && t0 < _size && t1 >= 0 && t1 < _size)
        {
          _buffer[t0] = _buffer[t1];
          t3++;
        }

        t0++;
        t1++;
        t2++;
      }

      // The new size is the count of kept items plus those moved, and it never goes below zero.
      _size = (index - shift) + t3;

      if (_size < 0)
        _size = 0;
    }

    public int Add(FontLink value)
    {
      if (_size >= _capacity)
        this.Grow();

      _buffer[_size] = value;
      _size++;

      return _size - 1;
    }

    public void Add(FontLink[] buffer)
    {
      this.Add(buffer, 0, buffer.Length);
    }

    public void Add(FontLink[] buffer, int size)
    {
      this.Add(buffer, 0, size);
    }

    public void Add(FontLink[] buffer, int offset, int size)
    {
      int i = offset;
      int n = buffer.Length;

      if (n > offset + size)
        n = offset + size;

      while (_size + n - i > _capacity)
        this.Grow();

      while (i < n)
      {
        _buffer[_size] = buffer[i];
        _size++;
        i++;
      }
    }

    public void Insert(FontLink value, int index)
    {
      // An index at or past the end adds the item instead.
      if (index >= _size)
      {
        this.Add(value);
        return;
      }

      if (_size >= _capacity)
        this.Grow();

      this.ShiftRight(index, 1);
      _buffer[index] = value;
    }

    public void Insert(FontLink[] buffer, int index)
    {
      this.Insert(buffer, 0, buffer.Length, index);
    }

    public void Insert(FontLink[] buffer, int size, int index)
    {
      this.Insert(buffer, 0, size, index);
    }

    public void Insert(FontLink[] buffer, int offset, int size, int index)
    {
      if (index >= _size)
      {
        this.Add(buffer, offset, size);
        return;
      }

      int i = offset;
      int n = buffer.Length;

      if (n > offset + size)
        n = offset + size;

      // Grows first so ShiftRight can move items by the whole count.
      while (_size + n - i > _capacity)
        this.Grow();

      this.ShiftRight(index, n - i);
      while (i < n)
      {
        _buffer[index] = buffer[i];
        index++;
        i++;
      }
    }

    public void Remove(int index)
    {
      this.ShiftLeft(index + 1, 1);
    }

    /// <summary>
    /// Removes count items starting at index; removing one item calls ShiftLeft(index + 1, 1).
    /// </summary>
    public void Remove(int index, int count)
    {
      this.ShiftLeft(index + count, count);
    }

    public void Clear()
    {
      // Nulls the used slots so the removed links can be garbage collected.
      for (int i = 0; i < _size; i++)
        _buffer[i] = null;

      _size = 0;
    }
  }
}
