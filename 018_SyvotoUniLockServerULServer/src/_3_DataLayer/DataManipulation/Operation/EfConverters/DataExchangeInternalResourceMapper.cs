/*
 * Converts internal data-exchange resources between EF entity rows and domain objects, including
 * each resource's long and string elements. Reading sorts each element collection by its stored
 * number and then appends the elements to the domain resource. Writing copies the scalar fields,
 * then clears and rebuilds both entity element collections from the domain object's numbered
 * elements, choosing the target collection by each element's runtime type. Private per-element
 * overloads do the single-element conversions and map null to null.
 */
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    class DataExchangeInternalResourceMapper : IDataExchangeInternalResourceMapper
    {
        /// <summary>
        /// Returns null for a null entity. Both element collections are read here, so they must be
        /// loaded or loadable when this runs; the repository's Load includes them for that reason.
        /// </summary>
        public DomDataExchangeResource MapToDomainObject(efDataExchangeResources entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }
            var resource = new DomDataExchangeResource
            {
                Guid = entityObject.Guid,
                ResourceType = (Common.Types.DataExchange.Common.DataExchangeResourceType)entityObject.ResourceType,
                Name = entityObject.Name
            };

            // Long elements are added before string elements; within each type they are added in
            // the order of their stored element number.
            foreach (var element in entityObject.LongElements.OrderBy(e => e.Number))
            {
                resource.AddElement(this.MapToDomainObject(element));
            }

            foreach (var element in entityObject.StringElements.OrderBy(e => e.Number))
            {
                resource.AddElement(this.MapToDomainObject(element));
            }

            return resource;
        }

        /// <summary>
        /// Does nothing when either argument is null, leaving the entity as it was. The element
        /// collections are replaced as a whole, so an element removed from the domain object also
        /// disappears from the entity.
        /// </summary>
        public void MapToEntityObject(DomDataExchangeResource domainObject, efDataExchangeResources entityObject)
        {
            if (entityObject == null || domainObject == null)
            {
                return;
            }

            entityObject.Guid = domainObject.Guid;
            entityObject.Name = domainObject.Name;
            entityObject.ResourceType = (int)domainObject.ResourceType;

            // Clearing first keeps elements from an earlier mapping of the same entity from being
            // kept next to the new ones.
            entityObject.LongElements.Clear();
            entityObject.StringElements.Clear();
            foreach (var element in domainObject.GetElements())
            {
                // Item1 becomes the stored element Number and Item2 is the element itself. An
                // element of any other type matches no case and is not written.
                switch (element.Item2)
                {
                    case DomDataExchangeResourceLongElement longElement:
                        entityObject.LongElements.Add(this.MapToEntityObject(element.Item1, longElement));
                        break;
                    case DomDataExchangeResourceStringElement stringElement:
                        entityObject.StringElements.Add(this.MapToEntityObject(element.Item1, stringElement));
                        break;
                }
            }
        }

        private DomDataExchangeResourceLongElement MapToDomainObject(efDataExchangeResourceLongElements entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // A null stored value reads back as 0, so null and zero in the database give the same
            // domain element.
            return new DomDataExchangeResourceLongElement
            {
                Type = (Common.Types.DataExchange.Common.DataExchangeResourceElementType)entityObject.Type,
                Value = entityObject.Value ?? 0
            };
        }

        private efDataExchangeResourceLongElements MapToEntityObject(int number, DomDataExchangeResourceLongElement domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }
            return new efDataExchangeResourceLongElements()
            {
                Number = number,
                Type = (int)domainObject.Type,
                Value = domainObject.Value
            };
        }

        private DomDataExchangeResourceStringElement MapToDomainObject(efDataExchangeResourceStringElements entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // A null stored value reads back as an empty string.
            return new DomDataExchangeResourceStringElement
            {
                Type = (Common.Types.DataExchange.Common.DataExchangeResourceElementType)entityObject.Type,
                Value = entityObject.Value ?? string.Empty
            };
        }

        private efDataExchangeResourceStringElements MapToEntityObject(int number, DomDataExchangeResourceStringElement domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }
            return new efDataExchangeResourceStringElements()
            {
                Number = number,
                Type = (int)domainObject.Type,
                Value = domainObject.Value
            };
        }
    }
}
