/*
 * Passes a general element straight to IDataService for saving.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class GeneralElementConverter : IGeneralElementManipulator
    {
        private readonly IDataService m_DataService;

        public GeneralElementConverter(IDataService dataService)
        {
            m_DataService = dataService;
        }

        /// <summary>
        /// Unlike the other converters, this one copies no id back into the element. Any identity
        /// change is left to the service.
        /// </summary>
        public UniLockDBResult Save(DomGeneralElement generalElement)
        {
            return m_DataService.SaveGeneralElement(generalElement);
        }
    }
}
