/*
 * Provides small collection types used by the PDF code: a doubly linked float list with a cached
 * cursor, an array-backed float stack, a tree of float-valued nodes, two chained hash tables keyed
 * by int (one storing objects, one storing ints), a growable int array, and a string-keyed int
 * catalog kept in binary-searchable order. The array-backed types share one growth rule: capacity
 * doubles, or grows by 1 from zero, unless GrowCapacity gives a fixed step. The hash tables return
 * their keys through IntArray, and the catalog stores its entries in an Array buffer. Missing
 * entries and empty containers yield 0, null or -1 rather than exceptions.
 */
using System;
using System.Collections.Generic;

namespace Xceed.Pdf.Utils.Collections
{
  /// <summary>
  /// Doubly linked list of floats. _item/_index form a cursor that remembers the last node reached,
  /// so sequential indexed access walks only a few links instead of starting from an end each time.
  /// </summary>
  public class FloatList
  {
    public FloatList()
    {
      _size = 0;
      _head = null;
      _tail = null;
      _item = null;
      _index = 0;
    }

    public int Size
    {
      get { return _size; }
    }

    /// <summary>
    /// Looks up the node through InternalItem, which also moves the cursor there. An out-of-range
    /// index makes the getter return 0 and the setter do nothing.
    /// </summary>
    public float this[int index]
    {
      get
      {
        DataItem item = InternalItem( index );
        if( item != null )
          return item.Value;
        return 0.0f;
      }

      set
      {
        DataItem item = InternalItem( index );
        if( item != null )
          item.Value = value;
      }
    }

    /// <summary>
    /// Seats the cursor on the head so that Next can walk forward. On an empty list it returns 0
    /// and leaves the cursor as it was.
    /// </summary>
    public float First()
    {
      if( _head == null )
        return 0.0f;

      _item = _head;
      _index = 0;
      return _head.Value;
    }

    public float Last()
    {
      if( _tail == null )
        return 0.0f;

      _item = _tail;
      _index = _size - 1;
      return _tail.Value;
    }

    public float Current()
    {
      if( _item != null )
        return _item.Value;
      return 0.0f;
    }

    /// <summary>
    /// Stepping past the tail nulls the cursor. After that, Current, Next and Previous return 0
    /// until First, Last or an indexed access seats it again. _index keeps counting, but it is
    /// ignored while _item is null.
    /// </summary>
    public float Next()
    {
      if( _item != null )
      {
        _item = _item.Next;
        _index++;
      }

      if( _item != null )
        return _item.Value;
      return 0.0f;
    }

    public float Previous()
    {
      if( _item != null )
      {
        _item = _item.Prev;
        _index--;
      }

      if( _item != null )
        return _item.Value;
      return 0.0f;
    }

    /// <summary>
    /// Linear scan with float ==, so a NaN value never matches. The cursor is not moved.
    /// </summary>
    public bool Contains( float value )
    {
      DataItem item = _head;
      while( item != null )
      {
        if( value == item.Value )
          return true;

        item = item.Next;
      }
      return false;
    }

    public int IndexOf( float value )
    {
      int index = 0;
      DataItem item = _head;
      while( item != null )
      {
        if( value == item.Value )
          return index;

        item = item.Next;
        index++;
      }

      return -1;
    }

    /// <summary>
    /// Returns the new item's index. The cursor stays valid because appending shifts no existing
    /// position.
    /// </summary>
    public int Add( float value )
    {
      DataItem item = new DataItem( value );
      if( _size == 0 )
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
      return _size - 1;
    }

    /// <summary>
    /// Places the value before the item currently at index, so the tail never changes here. An
    /// index outside 0.._size-1, including a negative one, appends instead.
    /// </summary>
    public void Insert( float value, int index )
    {
      DataItem item = InternalItem( index );
      if( item != null )
      {
        DataItem prev = item.Prev;
        DataItem new_item = new DataItem( value );

        new_item.Prev = prev;
        new_item.Next = item;
        if( prev != null )
          prev.Next = new_item;

        item.Prev = new_item;

        if( index == 0 )
          _head = new_item;

        _size++;
        // Positions after the insertion point moved up by one, so the cached cursor index would be
        // stale.
        _item = null;
        _index = 0;
      }
      else
        Add( value );
    }

    /// <summary>
    /// Unlinks the item at index and updates head and tail when it was at either end. An
    /// out-of-range index does nothing. The cursor is dropped because later positions shift down.
    /// </summary>
    public void Remove( int index )
    {
      DataItem item = InternalItem( index );
      if( item != null )
      {
        DataItem prev = item.Prev;
        DataItem next = item.Next;

        if( prev != null )
          prev.Next = next;

        if( next != null )
          next.Prev = prev;

        if( index == 0 )
          _head = next;

        if( index == ( _size - 1 ) )
          _tail = prev;

        _size--;
        _item = null;
        _index = 0;

        if( _size == 0 )
        {
          _head = null;
          _tail = null;
        }
      }
    }

    /// <summary>
    /// On an empty list, InternalItem finds nothing for index 0, so nothing happens. RemoveLast
    /// behaves the same way with index -1.
    /// </summary>
    public void RemoveFist()
    {
      Remove( 0 );
    }

    public void RemoveLast()
    {
      Remove( _size - 1 );
    }

    public void Clear()
    {
      _head = null;
      _tail = null;
      _size = 0;
      _item = null;
      _index = 0;
    }

    /// <summary>
    /// List node holding one float and links to both neighbours. Head has a null Prev and tail has
    /// a null Next.
    /// </summary>
    private class DataItem
    {
      public DataItem() : this( 0.0f )
      {
      }
      public DataItem( float value )
      {
        _value = value;
        _next = null;
        _prev = null;
      }

      public float Value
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

      private float _value;
      private DataItem _next;
      private DataItem _prev;
    }

    /// <summary>
    /// Picks the closest known start among the cursor, head and tail, walks to index and caches the
    /// result as the new cursor. Example: _size 100, cursor at 50, index 90 gives cursor distance
    /// 40, head 90 and tail 9, so it walks back 9 links from the tail. Any index outside 0.._size-1
    /// returns null.
    /// </summary>
    private DataItem InternalItem( int index )
    {
      int distance_from_current = 0;
      int distance_from_first = 0;
      // Starting at _size means that, with no cursor, the head wins whenever |index| < _size.
      int distance_from_last = _size;
      int from_index = 0;
      DataItem from = null;
      int max_distance = 5;
      bool cancel = false;
      bool forward = true;

      // A cursor within 5 positions is used directly and the end checks are skipped.
      if( _item != null )
      {
        distance_from_current = (int)( index - _index );
        distance_from_first = Math.Abs( distance_from_current );

        distance_from_last = distance_from_first;
        from_index = _index;
        from = _item;
        if( distance_from_current < 0 )
          forward = false;

        if( distance_from_last < max_distance )
          cancel = true;
      }

      if( !cancel )
      {
        distance_from_current = (int)( index - 0 );
        int distance = Math.Abs( distance_from_current );
        if( distance_from_last > distance )
        {
          distance_from_last = distance;
          from_index = 0;
          from = _head;
          forward = true;

          if( distance_from_last < max_distance )
            cancel = true;
        }
      }

      if( !cancel )
      {
        // The tail is taken only if strictly closer than the best start so far, so ties keep the
        // cursor or the head.
        distance_from_current = (int)( ( index - ( _size - 1 ) ) );
        int distance = Math.Abs( distance_from_current );
        if( distance_from_last > distance )
        { // cancel not tested cause no more tests after
          distance_from_last = distance;
          from_index = _size - 1;
          from = _tail;
          forward = false;
        }
      }

      // The loops stop at the list bounds, so for an index past the end or below zero, i never
      // equals index.
      int i = -1;
      if( forward )
      {
        for( i = from_index; ( i < index ) && ( i < _size ); i++ )
        {
          if( from != null )
            from = from.Next;
          else
            return null; // should never happen
        }
      }
      else
      {
        for( i = from_index; ( i > index ) && ( i >= 0 ); i-- )
        {
          if( from != null )
            from = from.Prev;
          else
            return null; // should never happen
        }
      }

      // Only a successful walk updates the cursor. A failed lookup leaves the previous position
      // cached.
      if( i == index )
      {
        _item = from;
        _index = index;
        return from;
      }

      return null;
    }

    private int _size;
    private DataItem _head;
    private DataItem _tail;
    /// <summary>
    /// Cursor node. Null means no cached position, and InternalItem then starts from an end.
    /// </summary>
    private DataItem _item;
    private int _index;
  }
}

namespace Xceed.Pdf.Utils.Collections
{
  /// <summary>
  /// Array-backed LIFO stack of floats. Push grows the buffer when it is full, and Pop and Peek
  /// read from _size - 1.
  /// </summary>
  public class FloatStack
  {
    public FloatStack() : this( 10 )
    {
    }
    public FloatStack( int capacity )
    {
      _capacity = capacity;
      _growCapacity = 0;

      _buffer = new float [capacity];
      _size = 0;
    }

    /// <summary>
    /// Exposes the backing array, which can be longer than Size. Grow replaces it, so a reference
    /// taken before a Push may go stale.
    /// </summary>
    public float[] Buffer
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

    /// <summary>
    /// Checked only against the array length, not Size, so slots above the top can be read or
    /// written.
    /// </summary>
    public float this[int index]
    {
      get { return _buffer[index]; }
      set { _buffer[index] = value; }
    }

    /// <summary>
    /// With GrowCapacity 0, capacity 10 becomes 20, and capacity 0 becomes 1. With GrowCapacity 4,
    /// capacity 10 becomes 14. Only the first _size values are copied.
    /// </summary>
    private void Grow()
    {
      if( _growCapacity == 0 )
        _capacity += Math.Max( _capacity, 1 );
      else
        _capacity += _growCapacity;

      float[] new_buffer = new float [_capacity];

      for( int i = 0; i < _size; i++ )
        new_buffer[i] = _buffer[i];

      _buffer = new_buffer;
    }

    public int Push( float value )
    {
      if( _size >= _capacity )
        Grow();

      _buffer[_size] = value;
      _size++;

      return _size - 1;
    }

    /// <summary>
    /// Returns 0 on an empty stack, which cannot be told apart from a pushed 0. The popped slot is
    /// not cleared.
    /// </summary>
    public float Pop()
    {
      if( _size > 0 )
      {
        _size--;
        return _buffer[_size];
      }
      return 0;
    }

    public float Peek()
    {
      if( _size > 0 )
      {
        return _buffer[_size - 1];
      }
      return 0;
    }

    /// <summary>
    /// Resets only the count. Capacity and old values remain in the buffer.
    /// </summary>
    public void Clear()
    {
      _size = 0;
    }

    private float[] _buffer;
    private int _size;
    private int _capacity;
    private int _growCapacity;
  }
}

namespace Xceed.Pdf.Utils.Collections
{
  /// <summary>
  /// Tree whose nodes carry a float and an ordered child collection. Only the root stores a
  /// reference to the tree, and other nodes find it through their parents.
  /// </summary>
  public class FloatTree
  {
    public class Node
    {
      public Node()
      {
        _tree = null;
        _parent = null;
        _value = 0.0f;
        _content = new NodeCollection();
        _content.Owner = this;
      }

      /// <summary>
      /// Walks up parent links to the first node with _tree set. For example, a grandchild of Root
      /// returns the tree through two Parent steps. A detached subtree returns null.
      /// </summary>
      public FloatTree Tree
      {
        get
        {
          if( _tree != null )
            return _tree;

          if( _parent != null )
            return _parent.Tree;

          return null;
        }
        set { _tree = value; }
      }
      public Node Parent
      {
        get { return _parent; }
        set { _parent = value; }
      }
      public float Value
      {
        get { return _value; }
        set { _value = value; }
      }
      public NodeCollection Content
      {
        get { return _content; }
      }

      public bool IsRoot()
      {
        if( _parent == null )
          return true;
        return false;
      }

      public bool IsLeaf()
      {
        if( _content.Size == 0 )
          return true;
        return false;
      }

      private FloatTree _tree;
      private Node _parent;
      private float _value;
      private NodeCollection _content;
    }

    /// <summary>
    /// Growable array of child nodes. Every add, insert and indexed set makes the stored node's
    /// Parent the owning node.
    /// </summary>
    public class NodeCollection
    {
      public NodeCollection() : this( 10 )
      {
      }
      public NodeCollection( int capacity )
      {
        _owner = null;
        _capacity = capacity;
        _growCapacity = 0;

        _buffer = new Node [capacity];
        _size = 0;
      }

      public Node Owner
      {
        get { return _owner; }
        set { _owner = value; }
      }
      public Node [] Buffer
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

      /// <summary>
      /// Setting a slot re-parents the node to _owner. The getter checks only the array length.
      /// </summary>
      public Node this[int index]
      {
        get { return _buffer[index]; }
        set
        {
          value.Parent = _owner;
          _buffer[index] = value;
        }
      }

      /// <summary>
      /// Same growth rule as the other arrays: double the capacity, or add GrowCapacity when it is
      /// non-zero.
      /// </summary>
      private void Grow()
      {
        if( _growCapacity == 0 )
          _capacity += Math.Max( _capacity, 1 );
        else
          _capacity += _growCapacity;

        Node[] new_buffer = new Node [_capacity];
        for( int i = 0; i < _size; i++ )
          new_buffer[i] = _buffer[i];

        _buffer = new_buffer;
      }

      /// <summary>
      /// Moves slots index.._size-1 up by shift, working from the top down, and nulls the vacated
      /// slots. The caller must ensure _size + shift fits the capacity. Example: size 3, index 1,
      /// shift 1 moves slot 2 to 3 and slot 1 to 2, leaves slot 1 null, and sets size to 4.
      /// </summary>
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

      /// <summary>
      /// Copies each slot from index onward down by shift, then sets the size to index - shift plus
      /// the number copied. Example: size 4 and Remove(1) call ShiftLeft(2, 1), which copies slots
      /// 2 and 3 to 1 and 2, giving size 2 - 1 + 2 = 3. The old last slot still holds its
      /// reference.
      /// </summary>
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

      public int Add( Node value )
      {
        if( _size >= _capacity )
          Grow();

        value.Parent = _owner;
        _buffer[_size] = value;
        _size++;

        return _size - 1;
      }

      /// <summary>
      /// One Grow is enough because ShiftRight opens exactly one slot. An index at or beyond Size
      /// appends.
      /// </summary>
      public void Insert( Node value, int index )
      {
        if( index < _size )
        {
          if( _size >= _capacity )
            Grow();

          ShiftRight( index, 1 );

          value.Parent = _owner;
          _buffer[index] = value;
        }
        else
          Add( value );
      }

      /// <summary>
      /// Removing the last element copies nothing, so the size becomes index + 1 - 1. For example,
      /// Remove(3) on size 4 gives size 3.
      /// </summary>
      public void Remove( int index )
      {
        ShiftLeft( index + 1, 1 );
      }

      public void Remove( int index, int count )
      {
        ShiftLeft( index + count, count );
      }

      /// <summary>
      /// Nulls every used slot so the removed nodes are no longer referenced from the buffer, then
      /// resets the count. Parent links on those nodes are left unchanged.
      /// </summary>
      public void Clear()
      {
        for( int i = 0; i < _size; i++ )
          _buffer[i] = null;

        _size = 0;
      }

      private Node _owner;
      private Node [] _buffer;
      private int _size;
      private int _capacity;
      private int _growCapacity;
    }

    public FloatTree()
    {
      _root = null;
    }

    public Node Root
    {
      get { return _root; }
      // Only the root gets Tree set, and all descendants resolve the tree through it.
      set
      {
        _root = value;
        if( _root != null )
          _root.Tree = this;
      }
    }

    /// <summary>
    /// Breadth-first walk that returns the nodes at depth level, in left-to-right order. Level 0
    /// returns just the root. With root children A and B, and C under A, Scan(1) gives [A, B] and
    /// Scan(2) gives [C]. A level with no nodes stops the loop and yields an empty collection.
    /// </summary>
    public NodeCollection Scan( int level )
    {
      NodeCollection collection = new NodeCollection();
      NodeCollection collection2 = new NodeCollection();

      if( _root != null )
        collection2.Add( _root );
      for( int i = 0; i < level; i++ )
      {
        int j = 0;
        int limit = collection2.Size;
        if( limit == 0 )
          break;
        while( j < limit )
        {
          Node node = collection2[j];
          NodeCollection content = node.Content;
          for( int k = 0, csize = content.Size; k < csize; k++ )
          {
            collection.Add( content[k] );
            // Re-parents each child to the node it was found under. The Add call just before this
            // made the scratch collection's null owner its parent.
            content[k].Parent = node;
          }

          j++;
        }
        // The children gathered at this depth become the frontier for the next iteration, and a
        // fresh collection collects the following level.
        collection2 = collection;
        collection = new NodeCollection();
      }

      collection = collection2;
      return collection;
    }

    private Node _root;

  }
}

namespace Xceed.Pdf.Utils.Collections
{
  /// <summary>
  /// Fixed-size chained hash table from non-negative int keys to objects. Each array slot holds a
  /// head item, or null if the slot was never used. A head with Key -1 marks a bucket that was
  /// emptied, and its object is reused.
  /// </summary>
  public class Hash
  {
    public class DataItem
    {
      public DataItem() : this( -1, null )
      {
      }
      public DataItem( int key, object value )
      {
        _key = key;
        _value = value;
        _next = null;
      }

      public int Key
      {
        get { return _key; }
        set { _key = value; }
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

      private int _key;
      private object _value;
      private DataItem _next;
    }

    public Hash() : this( 10 )
    {
    }

    /// <summary>
    /// The capacity is the permanent bucket count, with no rehashing, so it must be positive or
    /// every key % _capacity throws. Keys must be non-negative, because C# % keeps the sign and a
    /// negative key would give a negative index.
    /// </summary>
    public Hash( int capacity )
    {
      _capacity = capacity;

      _buffer = new DataItem [capacity];
      _size = 0;
    }

    public DataItem[] Buffer
    {
      get { return _buffer; }
    }
    public int Size
    {
      get { return _size; }
    }

    /// <summary>
    /// Bucket is key % capacity. With capacity 10, keys 3, 13 and 23 share bucket 3 and are told
    /// apart by walking the Next chain. A missing key returns null, the same result as a stored
    /// null.
    /// </summary>
    public object Value( int key )
    {
      int index = key % _capacity;

      DataItem item = _buffer[index];
      if( item == null )
        return null;

      // A head whose key is -1 is an empty bucket, so it is not searched.
      if( item.Key >= 0 )
      {
        while( item != null )
        {
          if( key == item.Key )
            return item.Value;

          item = item.Next;
        }
      }
      return null;
    }

    /// <summary>
    /// Replaces the value of an existing key. Otherwise it appends to the end of the bucket's
    /// chain, or fills an empty head in place.
    /// </summary>
    public void Add( int key, object value ) // always replace if key exist
    {
      int index = key % _capacity;

      DataItem item = _buffer[index];
      if( item == null )
      {
        // A new head starts with key -1, so it falls through to the in-place branch below.
        item = new DataItem();
        _buffer[index] = item;
      }

      DataItem previous = null;
      if( item.Key >= 0 )
      {
        bool found = false;
        while( !found && ( item != null ) )
        {
          if( key == item.Key )
            found = true;
          else
          {
            previous = item;
            item = item.Next;
          }
        }

        if( found )
        {
          item.Value = value;
          return;
        }

        // The search ended without a match, so previous is the last node of the chain. It is
        // non-null because the head itself was compared first.
        DataItem next_item = new DataItem( key, value );
        previous.Next = next_item;
        _size++;
      }
      else
      {
        item.Key = key;
        item.Value = value;
        _size++;
      }
    }

    /// <summary>
    /// Unlinks the key from its bucket chain and decrements Size. A missing key does nothing.
    /// </summary>
    public void Remove( int key )
    {
      int index = key % _capacity;

      DataItem item = _buffer[index];
      if( item == null )
        return;

      DataItem previous = null;
      if( item.Key >= 0 )
      {
        bool found = false;
        DataItem removed = item;
        while( !found && ( removed != null ) )
        {
          if( key == removed.Key )
            found = true;
          else
          {
            previous = removed;
            removed = removed.Next;
          }
        }

        if( found )
        {
          if( removed != item )
          {
            previous.Next = removed.Next;
            removed.Value = null;
          }
          else
          {
            // The array keeps referencing the head object, so removing the head copies its
            // successor's contents into it. When no successor exists, the head is reset to the -1
            // empty marker.
            removed = item.Next;
            if( removed != null )
            {
              item.Key = removed.Key;
              item.Value = removed.Value;
              item.Next = removed.Next;
              removed.Value = null;
            }
            else
            {
              item.Key = -1;
              item.Value = null;
              item.Next = null;
            }
          }
          _size--;
        }
      }
    }

    /// <summary>
    /// Resets every head to the empty marker and detaches its chain, clearing the chained values as
    /// it walks. The bucket array itself is kept.
    /// </summary>
    public void Clear()
    {
      for( int i = 0; i < _capacity; i++ )
      {
        DataItem item = _buffer[i];
        if( ( item != null ) && ( item.Key >= 0 ) )
        {
          DataItem current = null;
          DataItem next = item.Next;
          item.Key = -1;
          item.Value = null;
          item.Next = null;
          while( next != null )
          {
            current = next;
            next = next.Next;
            current.Value = null;
          }
        }
      }

      _size = 0;
    }

    public bool Contains( int key )
    {
      int index = key % _capacity;

      DataItem item = _buffer[index];
      if( item == null )
        return false;

      if( item.Key >= 0 )
      {
        while( item != null )
        {
          if( key == item.Key )
            return true;

          item = item.Next;
        }
      }
      return false;
    }

    /// <summary>
    /// Order is by bucket index, then chain order, not insertion order. With capacity 10, adding 13
    /// and then 2 yields [2, 13].
    /// </summary>
    public IntArray Keys()
    {
      IntArray list = new IntArray( _size + 10 );
      for( int i = 0; i < _capacity; i++ )
      {
        DataItem item = _buffer[i];
        if( ( item != null ) && ( item.Key >= 0 ) )
        {
          list.Add( item.Key );

          item = item.Next;
          while( item != null )
          {
            list.Add( item.Key );
            item = item.Next;
          }
        }
      }

      return list;
    }

    /// <summary>
    /// Same traversal as Keys, so Values()[i] belongs to Keys()[i] as long as the table is not
    /// changed between the calls.
    /// </summary>
    public Array Values()
    {
      Array list = new Array( _size + 10 );
      for( int i = 0; i < _capacity; i++ )
      {
        DataItem item = _buffer[i];
        if( ( item != null ) && ( item.Key >= 0 ) )
        {
          list.Add( item.Value );

          item = item.Next;
          while( item != null )
          {
            list.Add( item.Value );
            item = item.Next;
          }
        }
      }

      return list;
    }

    private DataItem[] _buffer;
    private int _size;
    private int _capacity;
  }
}

namespace Xceed.Pdf.Utils.Collections
{
  /// <summary>
  /// Growable int array with single and bulk append and insert, shift-based removal, and an
  /// in-place ascending sort.
  /// </summary>
  public class IntArray
  {
    public IntArray() : this( 10 )
    {
    }
    public IntArray( int capacity )
    {
      _capacity = capacity;
      _growCapacity = 0;

      _buffer = new Int32 [capacity];
      _size = 0;
    }

    public Int32[] Buffer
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

    public int this[int index]
    {
      get { return _buffer[index]; }
      set { _buffer[index] = value; }
    }

    private void Grow()
    {
      if( _growCapacity == 0 )
        _capacity += Math.Max( _capacity, 1 );
      else
        _capacity += _growCapacity;

      Int32[] new_buffer = new Int32 [_capacity];

      for( int i = 0; i < _size; i++ )
        new_buffer[i] = _buffer[i];

      _buffer = new_buffer;
    }

    /// <summary>
    /// Same as the node version, but vacated slots are zeroed. Example: size 3, index 1, shift 2
    /// moves slot 2 to 4 and slot 1 to 3, zeroes slots 1 and 2, and sets size to 5.
    /// </summary>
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

    /// <summary>
    /// Closes the gap by copying slots from index onward down by shift. Example: size 4 and
    /// Remove(0, 2) call ShiftLeft(2, 2), which copies slots 2 and 3 to 0 and 1, giving size 2 - 2
    /// + 2 = 2.
    /// </summary>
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

    public int Add( int value )
    {
      if( _size >= _capacity )
        Grow();

      _buffer[_size] = value;
      _size++;

      return _size - 1;
    }

    public void Add( int[] buffer )
    {
      Add( buffer, 0, buffer.Length );
    }

    public void Add( int[] buffer, int size )
    {
      Add( buffer, 0, size );
    }

    /// <summary>
    /// Copies buffer[offset..limit), where limit is capped at buffer.Length. Example: a 5-element
    /// buffer with offset 2 and size 10 gives limit 5 and copies 3 values.
    /// </summary>
    public void Add( int[] buffer, int offset, int size )
    {
      int index = offset;
      int limit = buffer.Length;
      if( limit > ( offset + size ) )
        limit = offset + size;

      // May grow several times until the whole copied range fits.
      while( ( _size + limit - index ) > _capacity )
        Grow();

      for( ; index < limit; index++ )
      {
        _buffer[_size] = buffer[index];
        _size++;
      }
    }

    public void Insert( int value, int index )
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

    public void Insert( int[] buffer, int index )
    {
      Insert( buffer, 0, buffer.Length, index );
    }

    public void Insert( int[] buffer, int size, int index )
    {
      Insert( buffer, 0, size, index );
    }

    /// <summary>
    /// Opens a gap of limit - offset slots at index with ShiftRight, then copies the range into it.
    /// An index at or beyond Size appends through the bulk Add.
    /// </summary>
    public void Insert( int[] buffer, int offset, int size, int index )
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

    /// <summary>
    /// Resets only the count, and stale values stay in the buffer.
    /// </summary>
    public void Clear()
    {
      _size = 0;
    }

    /// <summary>
    /// Bubble sort into ascending order. The flag is set true at the start of each pass, and any
    /// swap resets it to false, so the loop ends after the first pass with no swaps. Each pass
    /// costs O(n).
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
          int value1 = _buffer[i];
          int value2 = _buffer[i + 1];

          if( value1 > value2 )
          {
            _buffer[i] = value2;
            _buffer[i + 1] = value1;
            not_sorted = false;
          }
        }
      }
    }

    private Int32[] _buffer;
    private int _size;
    private int _capacity;
    private int _growCapacity;
  }
}

namespace Xceed.Pdf.Utils.Collections
{
  /// <summary>
  /// Catalog from string keys to ints, stored in an Array buffer. Insert keeps the entries sorted
  /// by key, and lookups by key use binary search over that order.
  /// </summary>
  public class IntCatalog
  {
    public class DataItem
    {
      public DataItem() : this( null, 0 )
      {
      }
      public DataItem( string key, int value )
      {
        _key = key;
        _value = value;
      }

      public string Key
      {
        get { return _key; }
        set { _key = value; }
      }
      public int Value
      {
        get { return _value; }
        set { _value = value; }
      }

      private string _key;
      private int _value;
    }

    public IntCatalog() : this( 10 )
    {
    }
    public IntCatalog( int capacity )
    {
      _buffer = new Array( capacity );
      _keepUnique = false;
    }

    public Array Buffer
    {
      get { return _buffer; }
    }
    public int Size
    {
      get { return _buffer.Size; }
    }
    public bool KeepUnique
    {
      get { return _keepUnique; }
      set { _keepUnique = value; }
    }

    public string Key( int index )
    {
      return ( (DataItem)_buffer[index] ).Key;
    }

    public int Value( int index )
    {
      return ( (DataItem)_buffer[index] ).Value;
    }

    /// <summary>
    /// Returns 0 for a missing key, the same as a stored 0.
    /// </summary>
    public int Value( string key )
    {
      int index = FindIndex( key );
      if( index >= 0 )
        return ( (DataItem)_buffer[index] ).Value;
      return 0;
    }

    /// <summary>
    /// Appends without regard to order. FindIndex binary-searches the buffer, so keys added this
    /// way must already arrive in ascending order for later lookups by key to work.
    /// </summary>
    public int Add( string key, int value )
    {
      DataItem item = new DataItem( key, value );

      _buffer.Add( item );
      return _buffer.Size - 1;
    }

    /// <summary>
    /// SeekIndex gives the sorted position, which is never negative. With KeepUnique set, an equal
    /// key is overwritten. Otherwise the new entry goes in at the match position, ahead of the
    /// existing equal key. Returns the position used.
    /// </summary>
    public int Insert( string key, int value )
    {
      DataItem item = new DataItem( key, value );

      bool match_found = false;
      int index = SeekIndex( key, ref match_found );
      if( index >= 0 )
      {
        if( _keepUnique )
        {
          if( match_found )
            _buffer[index] = item;
          else
            _buffer.Insert( item, index );
        }
        else
          _buffer.Insert( item, index );
      }

      return index;
    }

    public void Remove( int index )
    {
      _buffer.Remove( index );
    }

    public void Remove( string key )
    {
      int index = FindIndex( key );
      if( index >= 0 )
        _buffer.Remove( index );
    }

    public void Clear()
    {
      _buffer.Clear();
    }

    public bool Contains( string key )
    {
      int index = FindIndex( key );
      if( index >= 0 )
        return true;
      return false;
    }

    /// <summary>
    /// Binary search over the sorted entries. It returns the matching index, or -1 when the range
    /// empties or the catalog is empty.
    /// </summary>
    private int FindIndex( string key )
    {
      int index = -1;
      int size = _buffer.Size;

      if( size > 0 )
      {
        int min = 0;
        int max = size - 1;
        bool done = false;
        while( !done )
        {
          index = ( min + max ) / 2;
          DataItem item = (DataItem)_buffer[index];

          // string.CompareTo uses the current culture's ordering, so the catalog must be built and
          // searched under the same culture.
          int result = key.CompareTo( item.Key );
          if( result < 0 )
            result = -1;
          if( result > 0 )
            result = 1;

          switch( result )
          {
            case -1 :
              max = index - 1;
              break;
            case 0 :
              done = true;
              break;
            case 1 :
              min = index + 1;
              break;
            case 2 :
              done = true;
              index = -1;
              break;
          }

          if( max < min )
          {
            done = true;
            index = -1;
          }
        }
      }

      return index;
    }

    /// <summary>
    /// Finds the insertion position for key, or the index of an equal key with matchFound set.
    /// Example: keys [b, d, f] and key e narrow the search through indexes 1, 1 and 2. Then e &lt;
    /// f drops max to 1 below min 2, so the result is 2 and the catalog becomes [b, d, e, f]. An
    /// empty catalog gives 0.
    /// </summary>
    private int SeekIndex( string key, ref bool matchFound )
    {
      int index = -1;
      matchFound = false;
      int size = _buffer.Size;

      if( size > 0 )
      {
        int min = 0;
        int max = size - 1;
        bool done = false;
        while( !done )
        {
          index = ( min + max ) / 2;
          DataItem item = (DataItem)_buffer[index];

          int result = key.CompareTo( item.Key );
          if( result < 0 )
            result = -1;
          if( result > 0 )
            result = 1;

          switch( result )
          {
            case -1 :
              if( max != index )
                max = index;
              else
                max = index - 1;
              break;
            case 0 :
              done = true;
              matchFound = true;
              break;
            case 1 :
              if( min != index )
                min = index;
              else
                min = index + 1;
              // The candidate position moves past an entry that is smaller than key. A key greater
              // than all entries therefore ends at Size and is appended.
              index++;
              break;
            case 2 :
              done = true;
              index = -1;
              break;
          }

          if( max < min )
          {
            done = true;
            if( index < 0 )
              index = 0;
          }
        }
      }
      else
        index = 0;

      return index;
    }

    Array _buffer;
    bool _keepUnique;
  }
}

namespace Xceed.Pdf.Utils.Collections
{
  /// <summary>
  /// Same bucket scheme as Hash, with int values. A head whose key is -1 is an empty bucket, and
  /// keys must be non-negative and the capacity positive.
  /// </summary>
  public class IntHash
  {
    public class DataItem
    {
      public DataItem() : this( -1, 0 )
      {
      }
      public DataItem( int key, int value )
      {
        _key = key;
        _value = value;
        _next = null;
      }

      public int Key
      {
        get { return _key; }
        set { _key = value; }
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

      private int _key;
      private int _value;
      private DataItem _next;
    }

    public IntHash() : this( 10 )
    {
    }

    public IntHash( int capacity )
    {
      _capacity = capacity;

      _buffer = new DataItem [capacity];
      _size = 0;
    }

    public DataItem[] Buffer
    {
      get { return _buffer; }
    }
    public int Size
    {
      get { return _size; }
    }

    /// <summary>
    /// Returns 0 for a missing key, so a stored 0 and an absent key look the same unless Contains
    /// is checked.
    /// </summary>
    public int Value( int key )
    {
      int index = key % _capacity;

      DataItem item = _buffer[index];
      if( item == null )
        return 0;

      if( item.Key >= 0 )
      {
        while( item != null )
        {
          if( key == item.Key )
            return item.Value;

          item = item.Next;
        }
      }
      return 0;
    }

    /// <summary>
    /// Overwrites an existing key's value. Otherwise it fills an empty head or appends to the end
    /// of the chain, increasing Size only for a new key.
    /// </summary>
    public void Add( int key, int value ) // always replace if key exist
    {
      int index = key % _capacity;

      DataItem item = _buffer[index];
      if( item == null )
      {
        item = new DataItem();
        _buffer[index] = item;
      }

      DataItem previous = null;
      if( item.Key >= 0 )
      {
        bool found = false;
        while( !found && ( item != null ) )
        {
          if( key == item.Key )
            found = true;
          else
          {
            previous = item;
            item = item.Next;
          }
        }

        if( found )
        {
          item.Value = value;
          return;
        }

        DataItem next_item = new DataItem( key, value );
        previous.Next = next_item;
        _size++;
      }
      else
      {
        item.Key = key;
        item.Value = value;
        _size++;
      }
    }

    /// <summary>
    /// Removing a bucket's head copies the next item into it, or resets the head to -1 when the
    /// bucket becomes empty, because the array keeps pointing at the head item.
    /// </summary>
    public void Remove( int key )
    {
      int index = key % _capacity;

      DataItem item = _buffer[index];
      if( item == null )
        return;

      DataItem previous = null;
      if( item.Key >= 0 )
      {
        bool found = false;
        DataItem removed = item;
        while( !found && ( removed != null ) )
        {
          if( key == removed.Key )
            found = true;
          else
          {
            previous = removed;
            removed = removed.Next;
          }
        }

        if( found )
        {
          if( removed != item )
          {
            previous.Next = removed.Next;
          }
          else
          {
            removed = item.Next;
            if( removed != null )
            {
              item.Key = removed.Key;
              item.Value = removed.Value;
              item.Next = removed.Next;
            }
            else
            {
              item.Key = -1;
              item.Value = 0;
              item.Next = null;
            }
          }
          _size--;
        }
      }
    }

    /// <summary>
    /// Resets each head and drops its chain by nulling Next, without visiting the chained items.
    /// </summary>
    public void Clear()
    {
      for( int i = 0; i < _capacity; i++ )
      {
        DataItem item = _buffer[i];
        if( item != null )
        {
          item.Key = -1;
          item.Value = 0;
          item.Next = null;
        }
      }

      _size = 0;
    }

    public bool Contains( int key )
    {
      int index = key % _capacity;

      DataItem item = _buffer[index];
      if( item == null )
        return false;

      if( item.Key >= 0 )
      {
        while( item != null )
        {
          if( key == item.Key )
            return true;

          item = item.Next;
        }
      }
      return false;
    }

    /// <summary>
    /// Keys come out in bucket order, then chain order. Values walks the same order, so the two
    /// lists line up index by index.
    /// </summary>
    public IntArray Keys()
    {
      IntArray list = new IntArray( _size + 10 );
      for( int i = 0; i < _capacity; i++ )
      {
        DataItem item = _buffer[i];
        if( ( item != null ) && ( item.Key >= 0 ) )
        {
          list.Add( item.Key );

          item = item.Next;
          while( item != null )
          {
            list.Add( item.Key );
            item = item.Next;
          }
        }
      }

      return list;
    }

    public IntArray Values()
    {
      IntArray list = new IntArray( _size + 10 );
      for( int i = 0; i < _capacity; i++ )
      {
        DataItem item = _buffer[i];
        if( ( item != null ) && ( item.Key >= 0 ) )
        {
          list.Add( item.Value );

          item = item.Next;
          while( item != null )
          {
            list.Add( item.Value );
            item = item.Next;
          }
        }
      }

      return list;
    }

    private DataItem[] _buffer;
    private int _size;
    private int _capacity;
  }
}
