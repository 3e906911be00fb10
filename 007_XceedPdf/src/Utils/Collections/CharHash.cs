/*
 * Maps int keys to char values through a fixed array of buckets, picked by key modulo the capacity
 * given at construction, and chains keys that land in the same bucket through DataItem.Next. The
 * first node of each bucket lives in the array and is kept even after it is emptied, with a Key of
 * -1 marking it empty, so Value, Contains, Keys and Values skip a bucket whose head key is
 * negative. Add and Remove keep Size equal to the number of stored keys. Nothing changes _capacity
 * after construction, so chains lengthen as keys accumulate.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class CharHash
	{
		public CharHash() : this(10)
		{			
		}

		public CharHash(int capacity)
		{
      _capacity = capacity;
			_buffer = new DataItem[capacity];
			_size = 0;
		}

    /// <summary>
    /// Chain node; a Key of -1 marks a bucket head that currently holds no entry.
    /// </summary>
    public class DataItem
    {
      private int _key = -1;
      private char _value = '\0';
      private DataItem _next = null;

      public DataItem() : this(-1, '\0')
      {
      }

      public DataItem(int key, char value)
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
    }

    /// <summary>
    /// Bucket heads indexed by key % _capacity; a slot stays null until the first Add that lands in
    /// it.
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
    /// Walks the chain of the key's bucket; with capacity 10, key 23 is looked for in bucket 3
    /// alongside keys such as 3 and 13. An absent key and a stored '\0' both return '\0', so
    /// Contains is what tells them apart.
    /// </summary>
    public char Value(int key)
    {
      int pos = key % _capacity;

      DataItem item = _buffer[pos];
      if (item == null)
        return '\0';

      // A negative head key means an empty bucket, and such a head never has a chain behind it
      // because Remove and Clear set Next to null when they empty it.
      if (item.Key >= 0)
      {
        for (; item != null; item = item.Next)
        {
          if (key == item.Key)
            return item.Value;  
        }
      }

      return '\0';    
    }

    /// <summary>
    /// Inserts or overwrites: a key already present gets its value replaced and Size is unchanged,
    /// otherwise the pair fills an empty head or is appended at the end of the chain and Size grows
    /// by one.
    /// </summary>
    public void Add(int key, char value)
    {
      int pos = key % _capacity;

      // A null slot first gets an empty head node, so the empty-head branch below fills it in.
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
          // The search only ends unfound by walking off the chain, so previous_item is the last
          // node here.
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
    /// Unlinks key from its bucket chain; an absent key leaves the entries and Size unchanged.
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
          // A match beyond the head is spliced out by pointing its predecessor past it.
          if (item2 != item)
          {
            previous_item.Next = item2.Next;
          }
          else
          {
            // The head node cannot leave its array slot, so the second node's key, value and link
            // are copied into it; with no second node the head is reset to the empty marker
            // instead.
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
              item.Value = '\0'; 
              item.Next = null;
            }
          }

          _size--;
        }
      }
    }

    /// <summary>
    /// Empties each bucket head in place, dropping the chains but keeping the head nodes allocated.
    /// </summary>
    public void Clear()
    {
      for (int pos = 0; pos < _capacity; pos++)
      {
        DataItem item = _buffer[pos];
        if (item != null)
        {
          item.Key = -1;
          item.Value = '\0';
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
    /// Gathers keys bucket by bucket, so the order follows key % capacity and then chain order
    /// rather than insertion or key order; the result is presized to Size plus 10.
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
    /// Visits buckets and chains in the same order as Keys, so the two results line up index by
    /// index.
    /// </summary>
    public CharArray Values()
    {
      CharArray values = new CharArray(_size + 10);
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
