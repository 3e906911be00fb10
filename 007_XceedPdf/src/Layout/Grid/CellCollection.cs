/*
 * Holds Cell references in order in a resizable array; Grid uses it for each row's cells and for
 * the span manager's active cells. Size counts the used prefix. Add and Insert grow the array
 * first when it is full, Insert shifts the tail right to make room, and Remove shifts it left to
 * close the gap.
 */
using System;

namespace Xceed.Pdf.Layout.Grid
{
  public class CellCollection
  {
    private Cell[] _buffer;
    private int _size;
    private int _capacity;
    private int _growCapacity;
    
    
    public CellCollection()
      : this(10) // default capacity
    {
    }
    
    
    public CellCollection(int capacity)
    {
      _capacity = capacity;
      _growCapacity = 0;
      _buffer = new Cell[capacity];
      _size = 0;
    }
    
    
    public Cell[] Buffer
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
    
    
    /// <summary>
    /// Checks only the array bounds, so indexes between Size and the capacity return a leftover or
    /// null slot instead of failing.
    /// </summary>
    public Cell this[int index]
    {
      get { return _buffer[index]; }
      set { _buffer[index] = value; }
    }
    
    
    /// <summary>
    /// With GrowCapacity 0 the capacity doubles (10 -&gt; 20); otherwise it rises by GrowCapacity.
    /// A capacity of 0 with GrowCapacity 0 becomes 1.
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
      
      Cell[] newBuffer = new Cell[_capacity];
      
      for(int index = 0; index < _size; index++)
      {
        newBuffer[index] = _buffer[index];
      }
      
      _buffer = newBuffer;
    }
    
    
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
    
    
    /// <summary>
    /// Moves everything from index on down by shift and sets Size to index-shift plus the number of
    /// moves whose source and target lay below Size, floored at 0. Remove(0) on 3 cells calls
    /// ShiftLeft(1,1): cells 1 and 2 move to 0 and 1 and Size becomes 0+2 = 2; the last old slot is
    /// left as it was.
    /// </summary>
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
    
    
    public int Add(Cell value)
    {
      if(_size >= _capacity)
      {
        Grow();
      }
      
      _buffer[_size] = value;
      _size++;
      
      return _size - 1;
    }
    
    
    public void Add(Cell[] buffer)
    {
      Add(buffer, 0, buffer.Length);
    }
    
    
    public void Add(Cell[] buffer, int size)
    {
      Add(buffer, 0, size);
    }
    
    
    /// <summary>
    /// The source range runs from offset up to the smaller of buffer.Length and offset+size, so too
    /// large a size is clamped to the array. Grow repeats until Size plus that range fits, doubling
    /// each time when GrowCapacity is 0.
    /// </summary>
    public void Add(Cell[] buffer, int offset, int size)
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
    
    
    /// <summary>
    /// An index at or past Size simply appends. Otherwise the array grows if full, the tail from
    /// index moves one slot right and the new cell fills the freed slot: inserting at 1 into [a,b]
    /// gives [a,new,b].
    /// </summary>
    public void Insert(Cell value, int index)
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
    
    
    public void Insert(Cell[] buffer, int index)
    {
      Insert(buffer, 0, buffer.Length, index);
    }
    
    
    public void Insert(Cell[] buffer, int size, int index)
    {
      Insert(buffer, 0, size, index);
    }
    
    
    public void Insert(Cell[] buffer, int offset, int size, int index)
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
    
    
    public void Remove(int index, int count)
    {
      ShiftLeft(index+count, count);
    }
    
    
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
