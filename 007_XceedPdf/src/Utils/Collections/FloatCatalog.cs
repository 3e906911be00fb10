/*
 * Keeps string-keyed float entries in an Array of DataItem and finds keys by binary search with
 * string.CompareTo, so key lookups depend on the entries being in ascending key order. Insert
 * finds the ordered position with SeekIndex and inserts there, or, when KeepUnique is set,
 * replaces an entry that has the same key. Add appends at the end without regard to order. Looking
 * up a value by an absent key returns 0.
 */
using System;

namespace Xceed.Pdf.Utils.Collections
{
	public class FloatCatalog
	{
		public FloatCatalog() : this(10)
		{			
		}

		public FloatCatalog(int capacity)
		{
			_buffer = new Array(capacity);
      _keepUnique = false;
		}

    Array _buffer;
    /// <summary>
    /// When true, Insert overwrites an entry whose key is already present instead of adding a
    /// second one.
    /// </summary>
    bool  _keepUnique;

    public Array Buffer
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
        return _buffer.Size;
      }
    }

    public bool KeepUnique
    {
      get
      {
        return _keepUnique;
      }

      set
      {
        _keepUnique = value;
      }
    }

    public class DataItem
    {
      private string _key = null;
      private float _value = 0;

      public DataItem() : this(null, 0)
      {
      }

      public DataItem(string key, float value)
      {
        _key = key;
        _value = value;
      }

      public string Key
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
    }

    public string Key(int index)
    {
      return ((DataItem) _buffer[index]).Key;
    }

    /// <summary>
    /// Reads by position in buffer order, not by key.
    /// </summary>
    public float Value(int index)
    {
      return ((DataItem) _buffer[index]).Value;
    }

    /// <summary>
    /// An absent key returns 0, the same as a stored 0; Contains tells the two apart.
    /// </summary>
    public float Value(string key)
    {
      int i = FindIndex(key);
      if (i >= 0)
        return  ((DataItem) _buffer[i]).Value;

      return 0;
    }

    /// <summary>
    /// Appends without ordering, so keys added this way must already come in ascending order for
    /// the binary searches to find them.
    /// </summary>
    public int Add(string key, float value)
    {
      DataItem di = new DataItem(key, value);
      _buffer.Add(di);
      return _buffer.Size - 1;
    }

    /// <summary>
    /// Returns the position where the entry was stored. When KeepUnique is false, an equal key gets
    /// the new entry inserted at the position SeekIndex returns.
    /// </summary>
    public int Insert(string key, float value)
    {
      DataItem di = new DataItem(key, value);

      bool found = false;
      int i = SeekIndex(key, out found);
      if (i >= 0)
      {
        if (_keepUnique)
        {
          if (found)
          {
            _buffer[i] = di;
          }
          else
          {
            _buffer.Insert(di, i);
          }
        }
        else
        {
          _buffer.Insert(di, i);
        }
      }

      return i;
    }

    public void Remove(int index)
    {
      _buffer.Remove(index);
    }

    public void Remove(string key)
    {
      int index = FindIndex(key);
      if (index >= 0)
        _buffer.Remove(index);
    }

    public void Clear()
    {
      _buffer.Clear();
    }

    public bool Contains(string key)
    {
      int i = FindIndex(key);
      if (i >= 0)       // We got a match
        return true;

      return false;
    }

    /// <summary>
    /// Binary search that returns the index of an entry equal to key, or -1 when the key is absent
    /// or the catalog is empty; CompareTo results are folded to -1, 0 or 1 for the switch.
    /// </summary>
    private int FindIndex(string key)
    {
      int index = -1;
      int size = _buffer.Size;
      if (size > 0)     // We have something in the data structure
      {
        int left = 0;
        int right = size - 1;
        bool done = false;
        while (! done)
        {
          index = (left + right) / 2;

          DataItem di = (DataItem) _buffer[index];
          int xx = key.CompareTo(di.Key);

          if (xx < 0) xx = -1;
          if (xx > 0) xx = 1;

          switch (xx)
          {
            case -1 :
              right = index - 1;
              break;

            case 0 :
              done = true;
              break;

            case 1 :
              left = index + 1;
              break;

            default :
              done = true;
              index = -1;
              break;
          }

          if (right < left)
          {
            done = true;
            index = -1;
          }
        }
      }

      return index;
    }
   
    /// <summary>
    /// Binary search that returns the insertion index for key and sets matchFound when an equal key
    /// exists, returning 0 for an empty catalog. With keys b, d, f and key e, the probe at 1 finds
    /// d smaller and sets index 2, the next probe at 1 moves left to 2, and the probe at 2 finds f
    /// larger, so the search ends at index 2, just before f.
    /// </summary>
    private int SeekIndex(string key, out bool matchFound)
    {
      int index = -1; 
      matchFound = false;

      int size = _buffer.Size;
      if (size > 0)     // We have something in the data structure
      {
        int left = 0;
        int right = size - 1;
        bool done = false;
        while (! done)
        {
          index = (left + right) / 2;

          DataItem di = (DataItem) _buffer[index];
          int xx = key.CompareTo(di.Key);

          if (xx < 0) xx = -1;
          if (xx > 0) xx = 1;

          switch (xx)
          {
            case -1 :
              if (right != index)
              {
                right = index;
              }
              else
              {
                right = index - 1;
              }
              break;

            case 0 :
              done = true;
              matchFound = true;
              break;

            case 1 :
              if (left != index)
              {
                left = index;
              }
              else
              {
                left = index + 1;
              }
              index++;          // We need to go one up to do right insert
              break;

            default :
              done = true;
              index = -1;
              break;
          }

          if (right < left)
          {
            done = true;
            if (index < 0)
              index = 0;
          }
        }
      }
      else
      {
        index = 0; 
      }

      return index;
    }
	}
}
