/*
 * Saves and loads the single environment setup record through IDataService. Save copies the object
 * id from the service back onto the object that was passed in.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class EnviromentSetupConverter : IEnvironmentSetupManipulator
    {
        private readonly IDataService m_DataService;

        public EnviromentSetupConverter(IDataService dataService)
        {
            m_DataService = dataService;
        }

        /// <summary>
        /// The service takes the out id first and sessionInfo after the setup, which is the reverse
        /// of this method's order.
        /// </summary>
        public UniLockDBResult Save(dbIndstillingsOmgivelse environmentSetup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            long oid;
            var result = m_DataService.SaveEnvironmentSetup(out oid, environmentSetup, sessionInfo, saveToLog, showLog);
            // The id is assigned whatever result says, so a caller must check result first.
            environmentSetup.OID = oid;
            return result;
        }

        /// <summary>
        /// No key is needed because the service's load call takes no identifying value.
        /// </summary>
        public UniLockDBResult Load(out dbIndstillingsOmgivelse environmentSetup)
        {
            return m_DataService.LoadEnvironmentSetup(out environmentSetup);
        }
    }
}
