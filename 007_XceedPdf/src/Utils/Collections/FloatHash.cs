/*
 * Maps int keys to float values through a fixed array of buckets chosen by key modulo the capacity
 * given at construction, chaining keys that share a bucket through DataItem.Next. Each bucket's
 * first node stays in the array once created, and a Key of -1 marks it as holding nothing, which
 * Value, Contains, Keys and Values test before walking a chain. Add and Remove keep Size equal to
 * the number of stored keys. Nothing changes _capacity after construction, and a missing key reads
 * as 0.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class FloatHash
	{
		public FloatHash() : this(10)
		{			
		}

		public FloatHash(int capacity)
		{
      _capacity = capacity;
			_buffer = new DataItem[capacity];
			_size = 0;
		}

    /// <summary>
    /// Chain node; a Key of -1 marks an empty bucket head.
    /// </summary>
    public class DataItem
    {
      private int _key = -1;
      private float _value = 0;
      private DataItem _next = null;

      public DataItem() : this(-1, 0)
      {
      }

      public DataItem(int key, float value)
      {
        _key = key;
        _value = value;
        _next = null;
      }

      public int Key
      {
        get
        { 
          return _key;
        }
        set
        {
          _key = value;
        }
      }

      public float Value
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
    }

    /// <summary>
    /// Bucket heads indexed by key % _capacity; a slot stays null until an Add lands in it.
    /// </summary>
    DataItem[] _buffer;
    private int _size;
    private int _capacity;

    public DataItem[] Buffer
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

    /// <summary>
    /// Searches the chain in bucket key % capacity; with capacity 10, key 47 is looked for in
    /// bucket 7. An absent key and a stored 0 both return 0.
    /// </summary>
    public float Value(int key)
    {
      int pos = key % _capacity;

      DataItem item = _buffer[pos];
      if (item == null)
        return 0;

      // An empty head never has a chain behind it, because Remove and Clear set its Next to null
      // when they empty it.
      if (item.Key >= 0)
      {
        for (; item != null; item = item.Next)
        {
          if (key == item.Key)
            return item.Value;  
        }
      }

      return 0;     
    }

    /// <summary>
    /// Overwrites the value of a key already present without changing Size; otherwise it fills an
    /// empty head or appends a node at the chain's end and increments Size.
    /// </summary>
    public void Add(int key, float value)
    {
      int pos = key % _capacity;

      // A null slot first gets an empty head node, so the empty-head branch below stores the pair
      // in it.
      DataItem item = _buffer[pos];
      if (item == null)
      {
        item = new DataItem();
        _buffer[pos] = item;   
      }

      DataItem previous_item = null;
      if (item.Key >= 0)
      {
        bool found = false;
        while ((found == false) && (item != null))
        {
          if (key == item.Key)
            found = true;
          else
          {
            previous_item = item;
            item = item.Next;
          }
        }

        if (found == true)
        {
          item.Value = value;
          return;
        }
        else
        {
          // Reaching here means the walk ran off the end of the chain, so previous_item is its
          // last node.
          DataItem di = new DataItem(key, value);
          previous_item.Next = di;
          _size++;
          return;
        }
      }
      else
      {
        item.Key = key;
        item.Value = value;
        _size++;
        return;
      }
    }

    /// <summary>
    /// Removes key from its chain; an absent key leaves the entries and Size untouched.
    /// </summary>
    public void Remove(int key)
    {
      int pos = key % _capacity;

      DataItem item = _buffer[pos];
      if (item == null)
        return;

      DataItem previous_item = null;
      if (item.Key >= 0)
      {
        bool found = false;
        DataItem item2 = item;
        while ((found == false) && (item2 != null))
        {
          if (key == item2.Key)
            found = true;
          else
          {
            previous_item = item2;
            item2 = item2.Next;
          }
        }

        if (found == true)
        {
          // A match beyond the head is skipped over by relinking its predecessor.
          if (item2 != item)
          {
            previous_item.Next = item2.Next;
          }
          else
          {
            // The head cannot leave its array slot, so the second node is copied into it; without
            // a second node the head is reset to the empty marker.
            item2 = item.Next;  // Bring down
            if (item2 != null)
            {
              item.Key = item2.Key;
              item.Value = item2.Value;
              item.Next = item2.Next;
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
    /// Resets every bucket head in place, dropping the chains but keeping the head nodes allocated.
    /// </summary>
    public void Clear()
    {
      for (int pos = 0; pos < _capacity; pos++)
      {
        DataItem item = _buffer[pos];
        if (item != null)
        {
          item.Key = -1;
          item.Value = 0;
          item.Next = null;
        }
      }
      _size = 0;    
    }

    public bool Contains(int key)
    {
      int pos = key % _capacity;

      DataItem item = _buffer[pos];
      if (item == null)
        return false;

      if (item.Key >= 0)
      {
        for (; item != null; item = item.Next)
        {
          if (key == item.Key)
            return true;
        }
      }

      return false;      
    }

    /// <summary>
    /// Lists keys in bucket order and then chain order, not in insertion or key order; the result
    /// is presized to Size plus 10.
    /// </summary>
    public IntArray Keys()
    {
      IntArray keys = new IntArray(_size + 10);
      for (int pos = 0; pos < _capacity; pos++)
      {
        DataItem item = _buffer[pos];
        if ((item != null) && (item.Key >= 0))
        {
          keys.Add(item.Key);
          item = item.Next;
          for (; item != null; item = item.Next)
          {
            keys.Add(item.Key);
          }
        }
      }

      return keys;
    }

    /// <summary>
    /// Visits buckets and chains in the same order as Keys, so the results pair up index by index.
    /// </summary>
    public FloatArray Values()
    {
      FloatArray values = new FloatArray(_size + 10);
      for (int pos = 0; pos < _capacity; pos++)
      {
        DataItem item = _buffer[pos];
        if ((item != null) && (item.Key >= 0))
        {
          values.Add(item.Value);
          item = item.Next;
          for (; item != null; item = item.Next)
          {
            values.Add(item.Value);
          }
        }
      }

      return values;
    }
  }
}
