/*
 * Holds one table row as field-name-to-value pairs whose set of fields is fixed at construction,
 * tagged with a numeric object type and serialized as a collection data contract. Every
 * constructor chains to the dictionary one, which copies the given entries. Afterwards values can
 * be replaced, but the hidden Add and Remove throw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance
{
  [CollectionDataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
  public class RawBaseTypeObject : Dictionary<string, object>, IRawBaseTypeObject
  {
    /// <summary>
    /// Empty row with object type 0 and no fields, so no field can be set on it.
    /// </summary>
    public RawBaseTypeObject() :
      this(0, new Dictionary<string, object>())
    {
    }

    /// <summary>
    /// Each field starts as null, e.g. fields [a, b] give {a: null, b: null}.
    /// </summary>
    public RawBaseTypeObject(uint objectType, List<string> fields) :
      this(objectType, fields, fields.Select(f => (object)null).ToList())
    {
    }

    /// <summary>
    /// Zip pairs by position and stops at the shorter list, so fields [a, b, c] with values [1, 2]
    /// keep only a and b; a repeated field name makes ToDictionary throw.
    /// </summary>
    public RawBaseTypeObject(uint objectType, List<string> fields, List<object> values) :
      this(objectType, fields.Zip(values, (f, v) => new { f, v }).ToDictionary(raw => raw.f, raw => raw.v))
    {
    }

    public RawBaseTypeObject(uint objectType, Dictionary<string, object> rawObject) :
      base(rawObject)
    {
      ObjectType = objectType;
    }

    [DataMember]
    public uint ObjectType { get; set; }

    public List<string> Fields => Keys.ToList();

    public new object this[string field]
    {
      get { return base[field]; }
      set
      {
        // Only existing keys may be assigned; Fields builds a fresh list, so this check scans
        // every key.
        if (Fields.Contains(field))
          base[field] = value;
        else
          throw new KeyNotFoundException($"{nameof(RawBaseTypeObject)} - Field '{field}' not found");
      }
    }

    public new void Add(string field, object value)
    {
      throw new System.NotSupportedException($"{nameof(RawBaseTypeObject)} - Adding new fields is not allowed, table schema must be observed");
    }
    public new void Remove(string field)
    {
      throw new System.NotSupportedException($"{nameof(RawBaseTypeObject)} - Removing fields is not allowed, table schema must be observed");
    }

    //////////////////////////////////////////////////////
    // Implementing IEquatable and GetHashCode
    // for value check functionality
    //////////////////////////////////////////////////////

    public bool Equals(IRawBaseTypeObject other)
    {
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;

      // Rows are equal when object type, field names and values match, in enumeration order.
      var o = other as RawBaseTypeObject;
      if (o == null)
        return false;
      // Order-sensitive: equal pairs inserted in different orders may compare unequal.
      return ObjectType == o.ObjectType && Count == o.Count
        && Keys.SequenceEqual(o.Keys) && Values.SequenceEqual(o.Values);
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as IRawBaseTypeObject);
    }

    public override int GetHashCode()
    {
      var Result = new HashCode(ObjectType);
      Result.Add(Values);
      return Result.Value;
    }
  }
}
