/*
 * Holds a data-exchange resource with a Guid, a resource type, a name and a set of elements. The
 * elements are grouped by their concrete class into one inner dictionary per category. AddElement
 * classifies each element with GetCategory, creates that category's inner dictionary on first use
 * and assigns the next integer key. The two GetElements overloads then walk every category: one
 * yields each key/element pair, the other filters by element Type and casts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Guid = System.Guid;
using DataExchangeResourceType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeResourceType;
using DataExchangeResourceElementType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeResourceElementType;


namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomDataExchangeResource : DomainBase
    {
        #region Properties

        [DataMember]
        public Guid Guid { get; set; }

        [DataMember]
        public DataExchangeResourceType ResourceType { get; set; }

        [DataMember]
        public string Name { get; set; }
        #endregion Properties


        public DomDataExchangeResource()
        {
            m_Elements = new Dictionary<DataExchangeResourceElementCategory, Dictionary<int, DomDataExchangeResourceElement>>();
            Name = string.Empty;    
            ObjectType = UniLockObjectType.DataExchangeInternalResource;
        }

        /// <summary>
        /// Elements that map to Unknown, including null, are dropped without notice. Keys are
        /// counted per category as the current maximum plus one, so gaps are not refilled. For
        /// example, if string keys 0 and 5 exist, the next string element gets 6, while the first
        /// long element still gets 0.
        /// </summary>
        public void AddElement(DomDataExchangeResourceElement element)
        {
            var category = GetCategory(element);
            if (category != DataExchangeResourceElementCategory.Unknown)
            {
                if (!m_Elements.ContainsKey(category))
                {
                    m_Elements.Add(category, new Dictionary<int, DomDataExchangeResourceElement>());
                }

                // neste id
                var nextId = m_Elements[category].Any() ? m_Elements[category].Keys.Max() + 1 : 0;
                m_Elements[category].Add(nextId, element);
            }
        }

        /// <summary>
        /// Keys are yielded as stored, so the same key can appear once per category. Enumeration is
        /// lazy and reads the live dictionaries.
        /// </summary>
        public IEnumerable<(int key, DomDataExchangeResourceElement value)> GetElements()
        {
            foreach (var elements in m_Elements.Values)
            {
                foreach (var element in elements)
                {
                    yield return (element.Key, element.Value);
                }
            }
        }

        public IEnumerable<TElement> GetElements<TElement>(DataExchangeResourceElementType type) where TElement : DomDataExchangeResourceElement
        {
            foreach (var elements in m_Elements.Values)
            {
                foreach (var element in elements.Values.Where(e => e.Type == type))
                {
                    // Filtering is by the element's Type property, not its class. The cast through
                    // object throws InvalidCastException when a matching element is not a
                    // TElement.
                    yield return (TElement)(object)element;
                }
            }
        }

        /// <summary>
        /// Type patterns also match subclasses, so a class derived from the string or long element
        /// class lands in its base's category. Null matches no pattern and falls to Unknown.
        /// </summary>
        private static DataExchangeResourceElementCategory GetCategory(DomDataExchangeResourceElement element)
        {
            switch (element)
            {
                case DomDataExchangeResourceStringElement _:
                    return DataExchangeResourceElementCategory.String;
                case DomDataExchangeResourceLongElement _:
                    return DataExchangeResourceElementCategory.Long;
                default:
                    return DataExchangeResourceElementCategory.Unknown;
            }
        }

        private enum DataExchangeResourceElementCategory
        {
            Unknown,
            Long,
            String
        }

        /// <summary>
        /// The outer key is the category from GetCategory and the inner key is the per-category
        /// number from AddElement. This is the only element store, and the DataMember attribute
        /// puts it into the serialized form.
        /// </summary>
        [DataMember]
        private Dictionary<DataExchangeResourceElementCategory, Dictionary<int, DomDataExchangeResourceElement>> m_Elements;
    }
}
