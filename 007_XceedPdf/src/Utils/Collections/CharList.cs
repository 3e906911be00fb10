/*
 * Keeps chars in a doubly linked list with head and tail references plus a cursor (_item, _index)
 * that is shared by indexed access and by the First, Last, Current, Next and Previous iteration
 * calls. InternalItem reaches an index by walking from the nearest of the cursor, the head or the
 * tail, and then leaves the cursor there, so stepping through indexes in order costs one link per
 * access. Insert and Remove clear the cursor because positions shift. Indexes outside the list
 * read as '\0', and writes or removals there do nothing.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class CharList
	{
    private class DataItem
    {
      private char _value;
      private DataItem _next;
      private DataItem _prev;

      public DataItem() : this('\0')
      {
      }

      public DataItem(char value)
      {
        _value = value;
        _next = null;
        _prev = null;
      }

      public char Value
      {
        get
        {
          return _value;
        }

        set
        {
          _value = value;
        }
      }

      public DataItem Next
      {
        get
        {
          return _next;
        }

        set
        {
          _next =  value;
        }
      }

      public DataItem Prev
      {
        get
        {
          return _prev;
        }

        set
        {
          _prev =  value;
        }
      }
    }

    /// <summary>
    /// _item is the node at position _index, or null when no position is remembered.
    /// </summary>
    private int _size;
    private DataItem _head;
    private DataItem _tail;
    private DataItem _item;
    private int      _index;

    public CharList()
    {
      _size = 0;
      _head = null;
      _tail = null;
      _item = null;
      _index = 0;
    }

    /// <summary>
    /// Returns the node at index or null, starting the walk from the closest known node: the cursor
    /// is used outright when it is fewer than 5 steps away, otherwise the head or the tail wins if
    /// it is closer. With size 100, the cursor at 40 and index 90, the cursor's distance of 50
    /// beats the head's 90 but loses to the tail's 9, so the walk goes backward from the tail.
    /// </summary>
    private DataItem InternalItem(int index)
    {
      int io = 0;
      int abs_io = 0;
      // Starting the best distance at _size means that, with no cursor, the head wins for any
      // index inside the list.
      int lowest_abs_io = _size;
      int lowest_index = 0;
      DataItem lowest_item = null;
      int limit = 5;
      bool limit_flag = false;
      bool ascending = true;

      // If this._item is not null, then there was a previous access to the 
      // list. Take advantage of this and run to the requested index like on
      // a train rail. 
      if (_item != null)
      {
        io = index - _index;
        abs_io = Math.Abs(io);
        lowest_abs_io = abs_io;
        lowest_index = _index;
        lowest_item = _item;
        if (io < 0) ascending = false;
        if (lowest_abs_io < limit)
          limit_flag = true;
      }

      if (! limit_flag)
      {
        io         = index;
        abs_io     = Math.Abs(io);
        if (lowest_abs_io > abs_io)
        {
          lowest_abs_io = abs_io;
          lowest_index  = 0;
          lowest_item   = _head;
          ascending     = true;
          if (lowest_abs_io < limit)
            limit_flag = true;
        }
      }

      if (! limit_flag)
      {
        io         = index - (_size - 1);
        abs_io     = Math.Abs(io);
        if (lowest_abs_io > abs_io)
        {
          lowest_abs_io = abs_io;
          lowest_index  = _size - 1;
          lowest_item   = _tail;
          ascending     = false;
        }
      }

      // The loops stop at the list bounds or at a null link, so an index outside 0 to Size - 1
      // ends with a null node.
      int current_index = -1;
      if (ascending)
      {
        current_index = lowest_index;
        for (; current_index < index && current_index < _size; current_index++)
        {
          if (lowest_item != null)
            lowest_item = lowest_item.Next;
          else
            return null;
        }
      }
      else
      {
        current_index = lowest_index;
        for (; current_index > index && current_index >= 0; current_index--)
        {
          if (lowest_item != null)
            lowest_item = lowest_item.Prev;
          else
            return null;
        }
      }

      // find result
      if (current_index == index)
      {
        // Leaving the cursor here lets the next access near this index start from it.
        _item  = lowest_item;
        _index = index;
        return lowest_item;
      }

      return null; 
    }

    public int Size
    {
      get
      {
        return _size;
      }
    }

    /// <summary>
    /// Both reading and writing go through InternalItem, so they move the cursor; a read outside
    /// the list returns '\0' and a write there is ignored.
    /// </summary>
    public char this[int index]
    {
      get
      {
        DataItem di = InternalItem(index);
        if (di != null)
          return di.Value;

        return '\0';
      }

      set
      {
        DataItem di = InternalItem(index);
        if (di != null)
          di.Value = value;
      }
    }

    public char First()
    {
      // We put head in _item to make sure that we can seek
      // from the first element past the end
      // of the list if it is one forward. In other words,
      // when this point to head and there is an
      // item in the foward link. Then we are sure to point
      // to it.

      if (_head == null) return '\0';
      _item  = _head;
      _index = 0;
      return _head.Value;
    }

    public char Last()
    {
      if (_tail == null) return '\0';
      _item  = _tail;
      _index = _size - 1;
      return _tail.Value;
    }

    public char Current()
    {
      if (_item != null)
      {
        return _item.Value;
      }
      return '\0';
    }

    /// <summary>
    /// Moves the cursor one node forward. Past the tail the cursor becomes null and the call
    /// returns '\0', and further Next or Previous calls keep returning '\0' until First, Last or an
    /// indexed access sets the cursor again.
    /// </summary>
    public char Next()
    {
      if (_item != null)
      {
        _item = _item.Next;
        _index++;
      }
      if (_item != null)
      {
        return _item.Value;
      }
      return '\0';
    }

    public char Previous()
    {
      if (_item != null)
      {
        _item = _item.Prev;
        _index--;
      }
      if (_item != null)
      {
        return _item.Value;
      }
      return '\0';
    }

    public bool Contains(char value)
    {
      DataItem it = _head;
      while (it != null)
      {
        if (value == it.Value) return true;
        it = it.Next;
      }
      return false;
    }

    public int IndexOf(char value)
    {
      int index = 0;
      DataItem it = _head;
      while (it != null)
      {
        if (value == it.Value) return index;
        it = it.Next;
        index++;
      }
      return -1;
    }

    /// <summary>
    /// Appends at the tail without touching the cursor and returns the new element's index, which
    /// is Size - 1.
    /// </summary>
    public int Add(char value)
    {
      DataItem new_item = new DataItem(value);
      if (_size == 0)
      {
        _head = new_item;
        _tail = new_item;
      }
      else
      {
        _tail.Next = new_item;
        new_item.Prev = _tail;
        _tail = new_item;
      }
      _size++;
      return _size - 1;
    }

    /// <summary>
    /// Links value in before the node now at index, so it ends up at that index; an index with no
    /// node, including one equal to Size, falls back to Add.
    /// </summary>
    public void Insert(char value, int index)
    {
      DataItem di = InternalItem(index);
      if (di != null)
      {
        DataItem prev_item = di.Prev;  // this one is for rerouting previous item to the new node
        DataItem new_item  = new DataItem(value);
        new_item.Prev = prev_item;     // Rerouting forward from prev_item to new
        new_item.Next = di;            // and forward from new to item
        if (prev_item != null)
          prev_item.Next = new_item;
        di.Prev = new_item;
        if (index == 0) _head = new_item;
        _size++;
        // The cursor is cleared because every index after the insertion point has shifted up by
        // one.
        _item = null;
        _index = 0;
      }
      else
      {
        Add(value);
      }
    }

    /// <summary>
    /// Unlinks the node at index, moves head or tail when the first or last node goes, and clears
    /// the cursor since later indexes shift down by one.
    /// </summary>
    public void Remove(int index)
    {
      // if index is out of bound then silently do whatever
      DataItem di = InternalItem(index);
      if (di != null)
      {
        DataItem prev_item = di.Prev;
        DataItem next_item = di.Next;  // rerouting forward from next to prev item
        if (prev_item != null)
          prev_item.Next = next_item;
        if (next_item != null)
          next_item.Prev = prev_item;
        if (index == 0) _head = next_item;
        if (index == (_size -1)) _tail = prev_item;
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

    /// <summary>
    /// Removes index 0; on an empty list InternalItem finds no node, so nothing happens.
    /// </summary>
    public void RemoveFist()
    {
      Remove(0);
    }

    public void RemoveLast()
    {
      Remove(_size - 1);
    }
 
    /// <summary>
    /// Drops every node reference at once and leaves the nodes to the garbage collector.
    /// </summary>
    public void Clear()
    {
      _head = null;
      _tail = null;
      _size = 0;
      _item = null;
      _index = 0;
    }
  }
}
