/*
 * Holds a list of raw objects that must all share one object type and one ordered field list. A
 * constructor sets that type and field list, or the first object checked supplies them. Add,
 * Insert and AddRange then test each object against them through IsObjectLegal. The last
 * constructor sets the type and fields before it builds one RawBaseTypeObject per row of values,
 * so a list with no rows still carries its field names.
 */
using Syvoto.UniLock.Common.Types;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.Serialization;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    [CollectionDataContract(Namespace = ApplicationInfo.UnilockNamespace)]
    public class RawBaseTypeObjects : List<IRawBaseTypeObject>, IRawBaseTypeObjects
    {
        public RawBaseTypeObjects()
        {
        }

        public RawBaseTypeObjects(IRawBaseTypeObject rawObject)
        {
            Add(rawObject);
        }

        public RawBaseTypeObjects(List<IRawBaseTypeObject> rawObjects)
        {
            AddRange(rawObjects);
        }

        public RawBaseTypeObjects(uint objectType, List<string> fields)
        {
            ObjectType = objectType;
            Fields = fields;
        }

        public RawBaseTypeObjects(uint objectType, List<string> fields, List<List<object>> objectValues)
            : this(objectType, fields)
        {
            foreach (var values in objectValues)
            {
                Add(new RawBaseTypeObject(objectType, fields, values));
            }
        }

        [DataMember]
        public uint ObjectType { get; private set; }

        [DataMember]
        public List<string> Fields { get; private set; }


        #region IRawBaseTypeObject Members

        /// <summary>
        /// These methods hide the List members rather than override them. A call made through a
        /// List&lt;IRawBaseTypeObject&gt; reference therefore reaches the base method and skips the
        /// check.
        /// </summary>
        public new void Add(IRawBaseTypeObject rawObject)
        {
            if (IsObjectLegal(rawObject))
            {
                base.Add(rawObject);
            }
            else
            {
                throw new ArgumentException(string.Format("RawBaseTypeObjects - Illegal object, type must be '{0}'", ObjectType));
            }
        }

        public new void Insert(int index, IRawBaseTypeObject rawObject)
        {
            if (IsObjectLegal(rawObject))
            {
                base.Insert(index, rawObject);
            }
            else
            {
                throw new ArgumentException(string.Format("RawBaseTypeObjects - Illegal object, type must be '{0}'", ObjectType));
            }
        }

        /// <summary>
        /// Unlike Add and Insert, this drops objects that fail the check without raising
        /// ArgumentException.
        /// </summary>
        public new void AddRange(IEnumerable<IRawBaseTypeObject> rawObjects)
        {
            base.AddRange(rawObjects.Where(IsObjectLegal));
        }

        #endregion

        private bool IsObjectLegal(IRawBaseTypeObject rawObject)
        {
            // While the type is still 0, the object being tested supplies the list's type and
            // fields, so it always passes. For example, a list made with the default constructor
            // takes its shape from the first object added.
            if (ObjectType == 0)
            {
                Fields = rawObject.Fields;
                ObjectType = rawObject.ObjectType;
            }

            // The field lists must match in both order and content, so the same names in a
            // different order are rejected.
            return (ObjectType == rawObject.ObjectType) && rawObject.Fields.SequenceEqual(Fields);
        }

    }
}
