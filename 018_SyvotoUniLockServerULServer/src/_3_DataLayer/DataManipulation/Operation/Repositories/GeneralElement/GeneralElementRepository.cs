using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GeneralElement
{
    public class GeneralElementRepository : IGeneralElementRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly IGeneralElementMapper      m_GeneralElementMapper;

        public GeneralElementRepository(IDataLayerOperationFactory databaseProvider)
        {
            // Unlike the other repositories, a null provider raises ArgumentNullException.
            m_DatabaseProvider      = databaseProvider ?? throw new ArgumentNullException(nameof(databaseProvider));
            m_GeneralElementMapper  = new GeneralElementMapper();
        }

        #region Public methods

        /// <summary>
        /// Saves a general element to the database.
        /// </summary>
        /// <param name="generalElement">The general element to save.</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult Save(DomGeneralElement generalElement)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The enum is cast to int because the column stores the numeric value.
                var elementEntity = context.GeneralElement.FirstOrDefault(e => e.GeneralElementType == (int)generalElement.ElementType);

                if (elementEntity == null)
                {
                    elementEntity = new efGeneralElement { GeneralElementType = (int)generalElement.ElementType };
                    context.GeneralElement.Add(elementEntity);
                }

                m_GeneralElementMapper.MapToEntityObject(generalElement, elementEntity);

                context.SaveChanges();

                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Removes every row of the given type, including duplicates, and returns NotFound when
        /// there are none.
        /// </summary>
        public UniLockDBResult Delete(GeneralElementType elementType)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                var existingElements = context.GeneralElement.Where(e => e.GeneralElementType == (int)elementType).ToList();

                if (!existingElements.Any())
                    return UniLockDBResult.NotFound;

                context.GeneralElement.RemoveRange(existingElements);

                context.SaveChanges();

                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// Loads a general element from its element type.
        /// </summary>
        /// <param name="generalElement">The loaded general element.</param>
        /// <param name="elementType">Type of the general element.</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult Load(out DomGeneralElement generalElement, GeneralElementType elementType)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // No matching row passes null to the mapper; EmptyResultSet depends on the mapper
                // returning null for it.
                generalElement = m_GeneralElementMapper.MapToDomainObject(context.GeneralElement.FirstOrDefault(e => e.GeneralElementType == (int)elementType));
                return generalElement == null ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
            }
        }
        
        /// <summary>
        /// Load multiple general elements as a collection of DOMs.
        /// </summary>
        /// <param name="generalElements">The general elements.</param>
        /// <param name="elementTypes">The element type identifiers.</param>
        /// <returns>A Database result enum that indicates success or failure.</returns>
        public UniLockDBResult LoadMultiple(out List<DomGeneralElement> generalElements, IEnumerable<GeneralElementType> elementTypes)
        {
            using (var context = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The enum list is turned into an IN query against the stored int values; an empty
                // list returns nothing and gives EmptyResultSet.
                var efGeneralElements = context.GeneralElement.Where(e => elementTypes.Contains((GeneralElementType)e.GeneralElementType)).ToList();
                generalElements = efGeneralElements.Select(m_GeneralElementMapper.MapToDomainObject).ToList();
                return generalElements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        #endregion

    }
}
