/*
 * Holds a grid's Column objects in order in an array-backed list that doubles, or grows by a fixed
 * step, when full. Size marks how many leading slots are in use. Insert and Remove keep items
 * contiguous by moving the tail right or left.
 */
using System;

namespace Xceed.Pdf.Layout.Grid
{
  public class ColumnCollection
  {
    private Column[] _buffer;
    private int _size;
    private int _capacity;
    private int _growCapacity;
    
    
    public ColumnCollection()
      : this(10) // default capacity
    {
    }
    
    
    public ColumnCollection(int capacity)
    {
      _capacity = capacity;
      _growCapacity = 0;
      _buffer = new Column[capacity];
      _size = 0;
    }
    
    
    public Column[] Buffer
    {
      get { return _buffer; }
    }
    
    
    public int Size
    {
      get { return _size;}
    }
    
    
    public int GrowCapacity
    {
      get { return _growCapacity;}
      set { _growCapacity = value;}
    }
    
    
    public Column this[int index]
    {
      get { return _buffer[index]; }
      set { _buffer[index] = value; }
    }
    
    
    /// <summary>
    /// A GrowCapacity of 0 doubles the capacity, turning 0 into 1 so an empty array can still grow;
    /// otherwise it adds GrowCapacity. The used items are copied into the new array, which then
    /// replaces the old one, so references taken earlier from Buffer point at a stale array.
    /// </summary>
    private void Grow()
    {
      if(_growCapacity == 0)
      {
        _capacity += (_capacity > 0) ? _capacity : 1;
      }
      else
      {
        _capacity += _growCapacity;
      }
      
      Column[] newBuffer = new Column[_capacity];
      
      for(int index = 0; index < _size; index++)
      {
        newBuffer[index] = _buffer[index];
      }
      
      _buffer = newBuffer;
    }
    
    
    /// <summary>
    /// Works from the end. For Size 4, index 1 and shift 2, items 3, 2, 1 move to 5, 4, 3, each
    /// source slot is nulled, and Size becomes 6. Slots index..index+shift-1 end up empty for the
    /// caller to fill.
    /// </summary>
    private void ShiftRight(int index, int shift)
    {
      int sourceIndex = 0;
      int targetIndex = _size;
      
      while(_size-sourceIndex > index)
      {
        sourceIndex++;
        _buffer[targetIndex+shift-sourceIndex] = _buffer[targetIndex-sourceIndex];
        _buffer[targetIndex-sourceIndex] = null;
      }
      
      _size += shift;
    }
    
    
    private void ShiftLeft(int index, int shift)
    {
      int targetIndex = index-shift;
      int sourceIndex = index;
      int endIndex = targetIndex;
      int count = 0;
      
      while(endIndex < _size)
      {
        if(targetIndex >= 0 && targetIndex < _size && sourceIndex >= 0 && sourceIndex < _size)
        {
          _buffer[targetIndex] = _buffer[sourceIndex];
          count++;
        }
        
        targetIndex++;
        sourceIndex++;
        endIndex++;
      }
      
      _size = index-shift+count;
      
      if(_size < 0)
        _size = 0;
    }
    
    
    /// <summary>
    /// Grows only when Size has reached the capacity, then returns the index the column was stored
    /// at.
    /// </summary>
    public int Add(Column value)
    {
      if(_size >= _capacity)
      {
        Grow();
      }
      
      _buffer[_size] = value;
      _size++;
      
      return _size - 1;
    }
    
    
    public void Add(Column[] buffer)
    {
      Add(buffer, 0, buffer.Length);
    }
    
    
    public void Add(Column[] buffer, int size)
    {
      Add(buffer, 0, size);
    }
    
    
    /// <summary>
    /// count ends up as an end index, not a length: Add(buffer, 2, 3) on an array of 4 copies items
    /// 2 and 3 only.
    /// </summary>
    public void Add(Column[] buffer, int offset, int size)
    {
      int index = offset;
      int count = buffer.Length;
      if(count > offset + size)
      {
        count = offset + size;
      }
      
      while(_size+count-index > _capacity)
      {
        Grow();
      }
      
      for(; index < count; index++)
      {
        _buffer[_size] = buffer[index];
        _size++;
      }
    }
    
    
    public void Insert(Column value, int index)
    {
      if(index >= _size)
      {
        Add(value);
        return;
      }
      
      if(_size >= _capacity)
      {
        Grow();
      }
      
      ShiftRight(index, 1);
      _buffer[index] = value;
    }
    
    
    public void Insert(Column[] buffer, int index)
    {
      Insert(buffer, 0, buffer.Length, index);
    }
    
    
    public void Insert(Column[] buffer, int size, int index)
    {
      Insert(buffer, 0, size, index);
    }
    
    
    public void Insert(Column[] buffer, int offset, int size, int index)
    {
      if(index >= _size)
      {
        Add(buffer, offset, size);
        return;
      }
      
      int sourceIndex = offset;
      int count = buffer.Length;
      if(count > offset + size)
      {
        count = offset + size;
      }
      
      while(_size+count-sourceIndex > _capacity)
      {
        Grow();
      }
      
      ShiftRight(index, count-sourceIndex);
      
      for(; sourceIndex < count; sourceIndex++)
      {
        _buffer[index] = buffer[sourceIndex];
        index++;
      }
    }
    
    
    public void Remove(int index)
    {
      ShiftLeft(index+1, 1);
    }
    
    
    /// <summary>
    /// Removes count columns starting at index by moving later columns down over them; a run past
    /// the end just cuts Size to index.
    /// </summary>
    public void Remove(int index, int count)
    {
      ShiftLeft(index+count, count);
    }
    
    
    /// <summary>
    /// Drops the references in the used slots but keeps the allocated array.
    /// </summary>
    public void Clear()
    {
      for(int index = 0; index < _size; index++)
      {
        _buffer[index] = null;
      }
      
      _size = 0;
    }
  }
}
