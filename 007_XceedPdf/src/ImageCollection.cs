/*
 * Keeps images in a growable array, where _size counts the used slots of _buffer and _capacity is
 * its length. Add and Insert grow the array first when the new items would not fit. Insert shifts
 * the tail right to open a gap, and Remove shifts the tail left over the removed range. An insert
 * at or past Size becomes an append.
 */
using System;

namespace Xceed.Pdf
{
  public class ImageCollection
  {
    private Image[] _buffer;
    private int _size;
    private int _capacity;
    /// <summary>
    /// Zero means the capacity doubles on growth; any other value is added to the capacity each
    /// time.
    /// </summary>
    private int _growCapacity;

    public ImageCollection()
      : this( 10 )
    {
    }

    /// <summary>
    /// A capacity of zero grows to one on the first growth while GrowCapacity is zero.
    /// </summary>
    public ImageCollection( int capacity )
    {
      _capacity = capacity;
      _growCapacity = 0;
      _buffer = new Image[capacity];
      _size = 0;
    }

    public Image[] Buffer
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

    public Image this[ int index ]
    {
      get { return _buffer[index]; }
      set { _buffer[index] = value; }
    }

    private void Grow()
    {
      if( _growCapacity == 0 )
      {
        // A GrowCapacity of zero doubles the capacity, e.g. 10 becomes 20 (zero becomes one);
        // otherwise it grows by that fixed amount.
        _capacity += Math.Max( _capacity, 1 );
      }
      else
      {
        _capacity += _growCapacity;
      }
      Image[] oldBuffer = new Image[_capacity];

      for( int i = 0; i < _size; i++ )
      {
        oldBuffer[i] = _buffer[i];
      }

      _buffer = oldBuffer;
    }

    /// <summary>
    /// Moves items from index onward right by shift, starting at the end and nulling each vacated
    /// slot; the caller must grow the array first. With size 3, index 1 and shift 1, slot 3 takes
    /// slot 2, slot 2 takes slot 1, and size becomes 4.
    /// </summary>
    private void ShiftRight( int index, int shift )
    {
      int backward = 0;

      while( _size - backward > index )
      {
        backward++;
        _buffer[_size + shift - backward] = _buffer[_size - backward];
        _buffer[_size - backward] = null;
      }

      _size += shift;
    }

    /// <summary>
    /// Copies items from index onward down to index - shift, skipping positions outside the used
    /// range, then sets Size from the count copied. With size 4, Remove(1) calls ShiftLeft(2, 1):
    /// slots 1 and 2 take slots 2 and 3, and Size becomes 2 - 1 + 2 = 3.
    /// </summary>
    private void ShiftLeft( int index, int shift )
    {
      int forward = index - shift;
      int backward = index;
      int i = forward;
      int j = 0;

      while( i < _size )
      {
        if( forward >= 0 && forward < _size
         && backward >= 0 && backward < _size )
        {
          _buffer[forward] = _buffer[backward];
          j++;
        }

        forward++;
        backward++;
        i++;
      }

      _size = index - shift + j;
      if( _size < 0 )
      {
        _size = 0;
      }
    }

    /// <summary>
    /// Returns the position of the new item, which equals the Size before the call.
    /// </summary>
    public int Add( Image value )
    {
      if( _size >= _capacity )
      {
        Grow();
      }

      _buffer[_size] = value;
      _size++;
      return _size - 1;
    }

    public void Add( Image[] buffer )
    {
      Add( buffer, 0, buffer.Length );
    }

    public void Add( Image[] buffer, int size )
    {
      Add( buffer, 0, size );
    }

    /// <summary>
    /// The range is clipped to the source array, so offset 2 and size 10 on a 5-element array copy
    /// 3 items; Grow repeats until they all fit.
    /// </summary>
    public void Add( Image[] buffer, int offset, int size )
    {
      int i = offset;
      int end = buffer.Length;
      if( end > offset + size )
      {
        end = offset + size;
      }

      while( _size + ( end - i ) > _capacity )
      {
        Grow();
      }
      while( i < end )
      {
        _buffer[_size] = buffer[i];
        _size++;
        i++;
      }
    }

    public void Insert( Image value, int index )
    {
      if( index >= _size )
      {
        Add( value );
        return;
      }
      if( _size >= _capacity )
      {
        Grow();
      }

      this.ShiftRight( index, 1 );
      _buffer[index] = value;
    }

    public void Insert( Image[] buffer, int index )
    {
      Insert( buffer, 0, buffer.Length, index );
    }

    public void Insert( Image[] buffer, int size, int index )
    {
      Insert( buffer, 0, size, index );
    }

    public void Insert( Image[] buffer, int offset, int size, int index )
    {
      if( index >= _size )
      {
        Add( buffer, offset, size );
        return;
      }

      int i = offset;
      int end = buffer.Length;
      if( end > offset + size )
      {
        end = offset + size;
      }

      while( _size + ( end - i ) > _capacity )
      {
        Grow();
      }

      // Opens a gap as wide as the clipped range at index, then fills it in source order.
      this.ShiftRight( index, end - i );
      while( i < end )
      {
        _buffer[index] = buffer[i];
        index++;
        i++;
      }
    }

    public void Remove( int index )
    {
      this.ShiftLeft( index + 1, 1 );
    }

    public void Remove( int index, int count )
    {
      this.ShiftLeft( index + count, count );
    }

    /// <summary>
    /// Nulls the used slots but keeps the array and its capacity.
    /// </summary>
    public void Clear()
    {
      for( int i = 0; i < _size; i++ )
      {
        _buffer[i] = null;
      }

      _size = 0;
    }
  }
}
