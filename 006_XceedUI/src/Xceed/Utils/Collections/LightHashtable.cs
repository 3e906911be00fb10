/*
 * Keeps entries in insertion order in two arrays that share indexes and one count. Every lookup
 * goes through IndexOf, a linear scan with object.Equals, so its cost grows with the number of
 * entries. Add doubles the capacity, Remove shifts later entries down, and Keys, Values and the
 * enumerator hand out copies.
 */
using System;
using System.Collections;

namespace Xceed.Utils.Collections
{
  /// <summary>
  /// A small dictionary for the few optional properties an object keeps (themes, messages,
  /// report elements): keys and values sit in two parallel arrays searched in order, which costs
  /// less memory than a Hashtable for a handful of entries.
  /// </summary>
  public class LightHashtable : IDictionary
  {
    public LightHashtable()
    {
    }

    /// <summary>
    /// The copy shares key and value objects with the template; only the arrays are new, so later
    /// adds or removes on either do not affect the other.
    /// </summary>
    public LightHashtable( LightHashtable template )
    {
      if( template == null )
        throw new ArgumentNullException( "template" );

      m_count = template.m_count;
      m_keys = ( object[] )template.m_keys.Clone();
      m_values = ( object[] )template.m_values.Clone();
    }

    public int Count
    {
      get { return m_count; }
    }

    /// <summary>Value kept under the key, or null when there is none.</summary>
    public object this[ object key ]
    {
      // A missing key and a key stored with a null value both read as null; Contains tells them
      // apart.
      get
      {
        int index = this.IndexOf( key );
        return ( index == -1 ) ? null : m_values[ index ];
      }
      set
      {
        int index = this.IndexOf( key );

        // Setting an absent key appends it, so the indexer does not throw for a new key, unlike
        // Add.
        if( index == -1 )
        {
          this.Add( key, value );
        }
        else
        {
          m_values[ index ] = value;
        }
      }
    }

    /// <summary>Position of the key, or -1.</summary>
    public int IndexOf( object key )
    {
      // Every member that looks up a key rejects null here, including Contains and Remove.
      if( key == null )
        throw new ArgumentNullException( "key" );

      for( int i = 0; i < m_count; i++ )
      {
        if( object.Equals( m_keys[ i ], key ) )
          return i;
      }

      return -1;
    }

    public void Add( object key, object value )
    {
      if( this.IndexOf( key ) != -1 )
        throw new ArgumentException( "An entry with the same key already exists.", "key" );

      // Capacity grows 0, 4, 8, 16: the fifth Add, made with four entries, resizes both arrays to
      // 8.
      if( m_count == m_keys.Length )
      {
        int capacity = ( m_count == 0 ) ? 4 : m_count * 2;
        Array.Resize( ref m_keys, capacity );
        Array.Resize( ref m_values, capacity );
      }

      m_keys[ m_count ] = key;
      m_values[ m_count ] = value;
      m_count++;
    }

    public void Remove( object key )
    {
      int index = this.IndexOf( key );

      if( index == -1 )
        return;

      // With keys [a, b, c], removing a: count becomes 2, b and c move to slots 0 and 1, and slot
      // 2 is cleared so the array holds no stale reference.
      m_count--;
      Array.Copy( m_keys, index + 1, m_keys, index, m_count - index );
      Array.Copy( m_values, index + 1, m_values, index, m_count - index );
      m_keys[ m_count ] = null;
      m_values[ m_count ] = null;
    }

    public bool Contains( object key )
    {
      return ( this.IndexOf( key ) != -1 );
    }

    public void Clear()
    {
      // New empty arrays drop the old capacity; the next Add allocates 4 slots again.
      m_keys = new object[ 0 ];
      m_values = new object[ 0 ];
      m_count = 0;
    }

    public ICollection Keys
    {
      get
      {
        // A copy of the live part, so later changes do not show in it.
        object[] keys = new object[ m_count ];
        Array.Copy( m_keys, keys, m_count );
        return keys;
      }
    }

    public ICollection Values
    {
      get
      {
        object[] values = new object[ m_count ];
        Array.Copy( m_values, values, m_count );
        return values;
      }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public bool IsFixedSize
    {
      get { return false; }
    }

    public bool IsSynchronized
    {
      get { return false; }
    }

    public object SyncRoot
    {
      get { return this; }
    }

    public void CopyTo( Array array, int index )
    {
      // The target must hold Count entries from index on; each goes in as a DictionaryEntry.
      for( int i = 0; i < m_count; i++ )
        array.SetValue( new DictionaryEntry( m_keys[ i ], m_values[ i ] ), index + i );
    }

    public IDictionaryEnumerator GetEnumerator()
    {
      // Enumerating a Hashtable copy means entries come out in its bucket order, not insertion
      // order, and the dictionary may change while it is enumerated.
      Hashtable snapshot = new Hashtable( m_count );

      for( int i = 0; i < m_count; i++ )
        snapshot[ m_keys[ i ] ] = m_values[ i ];

      return snapshot.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    private object[] m_keys = new object[ 0 ];
    private object[] m_values = new object[ 0 ];
    private int m_count;
  }
}
