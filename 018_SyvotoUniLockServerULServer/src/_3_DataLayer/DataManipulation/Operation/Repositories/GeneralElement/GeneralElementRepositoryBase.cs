/*
 * Loads, saves and deletes general elements, which are rows in the context's GeneralElement set
 * told apart by their numeric element type, converting them through GeneralElementMapper. No
 * method here calls SaveChanges. The Prepare methods only stage additions, updates and removals on
 * the context passed in, and the caller must commit them on that same context.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GeneralElement {
    public class GeneralElementRepositoryBase {
        private readonly IGeneralElementMapper m_GeneralElementMapper;

        public GeneralElementRepositoryBase()
        {
            m_GeneralElementMapper = new GeneralElementMapper();
        }

        public void PrepareSave(UniLockDataContext context, DomGeneralElement generalElement)
        {
            // Only the first row of the type is updated, and any further rows of that type stay
            // untouched. When there is no such row, a new one of that type is added.
            var efGeneralElements = LoadGeneralElements(context, generalElement.ElementType);

            var elementToSave = efGeneralElements.FirstOrDefault();

            if (elementToSave == null) {
                elementToSave = new efGeneralElement {GeneralElementType = (int)generalElement.ElementType};
                context.GeneralElement.Add(elementToSave);
            }

            m_GeneralElementMapper.MapToEntityObject(generalElement, elementToSave);
        }

        /// <summary>
        /// Removes every row of the type. When there is none, it stages nothing and returns false.
        /// </summary>
        public bool PrepareDelete(UniLockDataContext context, GeneralElementType elementType)
        {
            var elementsToDelete = LoadGeneralElements(context, elementType).ToList();

            if (!elementsToDelete.Any())
                return false;

            context.GeneralElement.RemoveRange(elementsToDelete);
            return true;
        }

        public DomGeneralElement LoadFirst(UniLockDataContext context, GeneralElementType elementType)
        {
            return m_GeneralElementMapper.MapToDomainObject(LoadGeneralElements(context, elementType).FirstOrDefault());
        }

        public IEnumerable<DomGeneralElement> LoadMultiple(UniLockDataContext context, IEnumerable<GeneralElementType> elementTypes)
        {
            // Deferred: the query and the mapping run only when the result is enumerated, so that
            // must happen before the context is disposed.
            return LoadGeneralElements(context, elementTypes).Select(x => m_GeneralElementMapper.MapToDomainObject(x));
        }

        private IEnumerable<efGeneralElement> LoadGeneralElements(UniLockDataContext context, GeneralElementType elementType)
        {
            return context.GeneralElement.Where(e => e.GeneralElementType == (int)elementType);
        }

        private IEnumerable<efGeneralElement> LoadGeneralElements(UniLockDataContext context, IEnumerable<GeneralElementType> elementTypes)
        {
            return context.GeneralElement.Where(e => elementTypes.Contains((GeneralElementType)e.GeneralElementType));
        }
    }
}
