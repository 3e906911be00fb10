/*
 * Checks file access rights for a path as a background task. It first loads the poller user
 * account for a program function from the database. It then attaches that account to a validator
 * and queues the validator on the async task handler.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.FileHandling
{
    public class FileHandler : IFileHandler
    {
        #region // Members

        private readonly IBusinessLayerFactory m_Factory;

        #endregion

        #region // Construction and destruction
        public FileHandler(IBusinessLayerFactory factory)
        {
            m_Factory = factory;
        }
        #endregion

        #region // Methods

        /// <summary>
        /// The account load runs on the caller's thread before Add, so only the rights check itself
        /// runs through the async task handler; the caller receives the task handle, not a result.
        /// </summary>
        public IAsyncTaskStarted ValidateAccessRigth(Common.Types.DataContracts.Enums.PollerProgramFunction programFunction, string path)
        {
            var validater = new FileAccessRightsValidater(path);

            Common.Types.DataContracts.DAO.dbPollerUserAccount dbUserAcc;
            m_Factory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadPollerUserAccount(programFunction, out dbUserAcc);
            validater.PollerUserAccount = PollerUserAccountFactory.Get(dbUserAcc);
            return m_Factory.GetAsyncTaskHandler().Add(validater, true);
        }

        #endregion
    }
}
