using System;

namespace Xceed.Pdf.Utils.Collections
{
  /// <summary>A growable list of objects, in the same form as IntArray.</summary>
  public class Array
  {
    public Array() : this( 10 )
    {
    }
    public Array( int capacity )
    {
      _capacity = capacity;
      _growCapacity = 0;

      _buffer = new object [capacity];
      _size = 0;
    }

    public object[] Buffer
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

    public object this[int index]
    {
      get { return _buffer[index]; }
      set { _buffer[index] = value; }
    }

    private void Grow()
    {
      if( _growCapacity == 0 )
        _capacity += _capacity;
      else
        _capacity += _growCapacity;

      object[] new_buffer = new object [_capacity];

      for( int i = 0; i < _size; i++ )
        new_buffer[i] = _buffer[i];

      _buffer = new_buffer;
    }

    private void ShiftRight( int index, int shift )
    {
      int j = 0;
      while( ( _size - j ) > index )
      {
        j++;
        _buffer[_size + shift - j] = _buffer[_size - j];
        _buffer[_size - j] = null;
      }
      _size += shift;
    }

    private void ShiftLeft( int index, int shift )
    {
      int fromindex = index - shift;
      int toindex = index;
      int j = fromindex;
      int removed = 0;
      for( ; j < _size; j++ )
      {
        if( ( fromindex >= 0 ) && ( fromindex < _size ) && ( toindex >= 0 ) && ( toindex < _size ) )
        {
          _buffer[fromindex] = _buffer[toindex];
          removed++;
        }

        fromindex++;
        toindex++;
      }

      _size = index - shift + removed;
      if( _size < 0 )
        _size = 0;
    }

    public int Add( object value )
    {
      if( _size >= _capacity )
        Grow();

      _buffer[_size] = value;
      _size++;

      return _size - 1;
    }

    public void Add( object[] buffer )
    {
      Add( buffer, 0, buffer.Length );
    }

    public void Add( object[] buffer, int size )
    {
      Add( buffer, 0, size );
    }

    /// <summary>
    /// limit is clamped to the buffer's length. For example, with a buffer of length 4, offset 1
    /// and size 10, limit is 4 and 3 values are copied.
    /// </summary>
    public void Add( object[] buffer, int offset, int size )
    {
      int index = offset;
      int limit = buffer.Length;
      if( limit > ( offset + size ) )
        limit = offset + size;

      // Grows until every new value fits, since a single Grow may not be enough when many values
      // are added.
      while( ( _size + limit - index ) > _capacity )
        Grow();

      for( ; index < limit; index++ )
      {
        _buffer[_size] = buffer[index];
        _size++;
      }
    }

    public void Insert( object value, int index )
    {
      if( index >= _size )
      {
        Add( value );
        return;
      }

      if( _size >= _capacity )
        Grow();

      ShiftRight( index, 1 );
      _buffer[index] = value;
    }

    public void Insert( object[] buffer, int index )
    {
      Insert( buffer, 0, buffer.Length, index );
    }

    public void Insert( object[] buffer, int size, int index )
    {
      Insert( buffer, 0, size, index );
    }

    /// <summary>
    /// The gap is opened first, and then the values are copied into it starting at index. An index
    /// at or past Size appends instead.
    /// </summary>
    public void Insert( object[] buffer, int offset, int size, int index )
    {
      if( index >= _size )
      {
        Add( buffer, offset, size );
        return;
      }

      int integer_index = offset;
      int limit = buffer.Length;
      if( limit > ( offset + size ) )
        limit = offset + size;

      while( ( _size + limit - integer_index ) > _capacity )
        Grow();

      ShiftRight( index, limit - integer_index );
      for( ; integer_index < limit; integer_index++ )
      {
        _buffer[index] = buffer[integer_index];
        index++;
      }
    }

    public void Remove( int index )
    {
      ShiftLeft( index + 1, 1 );
    }

    public void Remove( int index, int count )
    {
      ShiftLeft( index + count, count );
    }

    public void Clear()
    {
      _size = 0;
    }

    private object[] _buffer;
    private int _size;
    private int _capacity;
    private int _growCapacity;
  }

  /// <summary>A growable list of bytes, in the same form as IntArray; the encoders return their output in one.</summary>
  public class ByteArray
  {
    public ByteArray() : this( 10 )
    {
    }
    public ByteArray( int capacity )
    {
      _capacity = capacity;
      _growCapacity = 0;

      _buffer = new byte [capacity];
      _size = 0;
    }

    public byte[] Buffer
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

    public byte this[int index]
    {
      get { return _buffer[index]; }
      set { _buffer[index] = value; }
    }

    private void Grow()
    {
      if( _growCapacity == 0 )
        _capacity += _capacity;
      else
        _capacity += _growCapacity;

      byte[] new_buffer = new byte [_capacity];

      for( int i = 0; i < _size; i++ )
        new_buffer[i] = _buffer[i];

      _buffer = new_buffer;
    }

    private void ShiftRight( int index, int shift )
    {
      int j = 0;
      while( ( _size - j ) > index )
      {
        j++;
        _buffer[_size + shift - j] = _buffer[_size - j];
        _buffer[_size - j] = 0;
      }
      _size += shift;
    }

    private void ShiftLeft( int index, int shift )
    {
      int fromindex = index - shift;
      int toindex = index;
      int j = fromindex;
      int removed = 0;
      for( ; j < _size; j++ )
      {
        if( ( fromindex >= 0 ) && ( fromindex < _size ) && ( toindex >= 0 ) && ( toindex < _size ) )
        {
          _buffer[fromindex] = _buffer[toindex];
          removed++;
        }

        fromindex++;
        toindex++;
      }

      _size = index - shift + removed;
      if( _size < 0 )
        _size = 0;
    }

    public int Add( byte value )
    {
      if( _size >= _capacity )
        Grow();

      _buffer[_size] = value;
      _size++;

      return _size - 1;
    }

    public void Add( byte[] buffer )
    {
      Add( buffer, 0, buffer.Length );
    }

    public void Add( byte[] buffer, int size )
    {
      Add( buffer, 0, size );
    }

    /// <summary>
    /// limit is clamped to the buffer's length. For example, with a buffer of length 4, offset 1
    /// and size 10, limit is 4 and 3 values are copied.
    /// </summary>
    public void Add( byte[] buffer, int offset, int size )
    {
      int index = offset;
      int limit = buffer.Length;
      if( limit > ( offset + size ) )
        limit = offset + size;

      // Grows until every new value fits, since a single Grow may not be enough when many values
      // are added.
      while( ( _size + limit - index ) > _capacity )
        Grow();

      for( ; index < limit; index++ )
      {
        _buffer[_size] = buffer[index];
        _size++;
      }
    }

    public void Insert( byte value, int index )
    {
      if( index >= _size )
      {
        Add( value );
        return;
      }

      if( _size >= _capacity )
        Grow();

      ShiftRight( index, 1 );
      _buffer[index] = value;
    }

    public void Insert( byte[] buffer, int index )
    {
      Insert( buffer, 0, buffer.Length, index );
    }

    public void Insert( byte[] buffer, int size, int index )
    {
      Insert( buffer, 0, size, index );
    }

    /// <summary>
    /// The gap is opened first, and then the values are copied into it starting at index. An index
    /// at or past Size appends instead.
    /// </summary>
    public void Insert( byte[] buffer, int offset, int size, int index )
    {
      if( index >= _size )
      {
        Add( buffer, offset, size );
        return;
      }

      int integer_index = offset;
      int limit = buffer.Length;
      if( limit > ( offset + size ) )
        limit = offset + size;

      while( ( _size + limit - integer_index ) > _capacity )
        Grow();

      ShiftRight( index, limit - integer_index );
      for( ; integer_index < limit; integer_index++ )
      {
        _buffer[index] = buffer[integer_index];
        index++;
      }
    }

    public void Remove( int index )
    {
      ShiftLeft( index + 1, 1 );
    }

    public void Remove( int index, int count )
    {
      ShiftLeft( index + count, count );
    }

    public void Clear()
    {
      _size = 0;
    }

    /// <summary>
    /// This is a bubble sort. Passes repeat until a pass makes no swap, at which point not_sorted
    /// is left true. Sorting is ascending.
    /// </summary>
    public void Sort()
    {
      if( _size < 2 )
        return;

      bool not_sorted = false;
      while( !not_sorted )
      {
        not_sorted = true;
        for( int i = 0, imax = _size - 1; i < imax; i++ )
        {
          byte value1 = _buffer[i];
          byte value2 = _buffer[i + 1];

          if( value1 > value2 )
          {
            _buffer[i] = value2;
            _buffer[i + 1] = value1;
            not_sorted = false;
          }
        }
      }
    }

    private byte[] _buffer;
    private int _size;
    private int _capacity;
    private int _growCapacity;
  }
}
