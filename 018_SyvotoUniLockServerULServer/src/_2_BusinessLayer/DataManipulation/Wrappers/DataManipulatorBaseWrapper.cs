using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.DefaultData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers
{
    /// <summary>
    /// This class can be used as a BusinessLayer help class by all entities.
    /// </summary>
    public abstract class DataManipulatorBaseWrapper : IDataManipulatorBaseWrapper
    {
        #region External References

        /// <summary>
        /// This is used for checking the state of the server (If it is in limited mode). only using the Introspect method.
        /// </summary>
        /// <value>A Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager.SystemStatus</value>
        protected ISystemStatus SystemStatus { get; private set; }


        #endregion

        #region Constructor

        /// <summary>
        /// Initialises a new instance of the <see cref="DataManipulatorBaseWrapper"/> class.
        /// </summary>
        /// <param name="dataLayerBase">The data layer base.</param>
        /// <param name="systemStatus">The system status.</param>
        protected DataManipulatorBaseWrapper( 
                                            IDataManipulatorBase dataLayerBase,
                                            ISystemStatus systemStatus)
        {
            // The culture is set before anything else is built, so messages created by the
            // factories below use it.
            ULCulture.Set();

            DataLayerBase = dataLayerBase;
            SystemStatus = systemStatus;
            // Every wrapper gets its own factories and default data; nothing is shared between
            // instances.
            PersistFactories = new PersistenceFactories(true);
            DefaultDomData = new DefaultDOMData();
        }

        /// <summary>
        /// Gets the DataLayer and BusinessLayer interface.
        /// </summary>
        /// <value>The data layer base.</value>
        protected IDataManipulatorBase DataLayerBase { get; private set; }

        /// <summary>
        /// Gets the persistence factories.
        /// </summary>
        /// <value>The persist factories.</value>
        protected IPersistenceFactories PersistFactories { get; private set; }

        /// <summary>
        /// Gets the default DOM data.
        /// </summary>
        /// <value>The default DOM data.</value>
        protected IDefaultDOMData DefaultDomData { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Verifies if the database is connected to the server. Furthermore it will throw an exception if verification fails.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="throwExceptionOnFailed">Flag stating whether or not an exception must be throws in case verification of the database failed</param>
        /// <returns>true - if database is connected, false - otherwise</returns>
        /// <exception cref="DataManipulationException">Source database name is invalid or Source database not connected to server</exception>
        public bool VerifyDatabase(DatabaseType database, bool throwExceptionOnFailed = true)
        {
            // When no system status, return
            if (SystemStatus.SystemStatus == null)
            {
                // Without system status the database counts as stopped, so verification fails and
                // throws unless throwExceptionOnFailed is false.
                return VerifyDatabaseAttachment(database, SystemInfoItemStatus.Stopped, throwExceptionOnFailed);
            }

            if (database == DatabaseType.Log)
            {
                // Log and data databases each have their own attachment status in the system info.
                return VerifyDatabaseAttachment(database, SystemStatus.SystemStatus.Info.LogDBAttachment, throwExceptionOnFailed);
            }
            if (database == DatabaseType.Data)
            {
                return VerifyDatabaseAttachment(database, SystemStatus.SystemStatus.Info.DataDBAttachment, throwExceptionOnFailed);
            }

            // Any other database type is reported as not connected but never throws, even when
            // throwExceptionOnFailed is true.
            return false;
        }

        /// <summary>
        /// Determines whether is existing and valid ethernet group connection type or not
        /// port number after correction has been made. Normally this should not be required, after
        /// first correcting existing connections.
        /// </summary>
        /// <param name="connectionType">The connection type.</param>
        /// <param name="portNumberExisting">The port number existing.</param>
        /// <param name="portNumber">The port number.</param>
        /// <returns>
        ///   <c>true</c> if [is existing locality connection] [the specified connection type]; otherwise, <c>false</c>.
        /// </returns>
        protected bool IsExistingLocalityConnection(LocalityConnectionType connectionType, int portNumberExisting, int portNumber)
        {
            // Plain Ethernet always matches whatever the ports are; the other Ethernet variants
            // match only when the ports are equal, and every other connection type never matches.
            switch (connectionType)
            {
                case LocalityConnectionType.Ethernet:
                    return true;

                case LocalityConnectionType.EthernetHTTP:
                case LocalityConnectionType.EthernetLX32Encrypt:
                case LocalityConnectionType.EthernetPOE:
                case LocalityConnectionType.EthernetUpload:
                    return (portNumberExisting == portNumber);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifies the database attachment.
        /// </summary>
        /// <remarks>
        /// Verifies if the database is connected to the server. Furthermore it will throw an exception if verification fails.
        /// </remarks>
        private bool VerifyDatabaseAttachment(DatabaseType database, SystemInfoItemStatus status, bool throwExceptionOnFailed)
        {
            // Only Enabled counts as attached; any other status, including Stopped, fails.
            bool result = (status == SystemInfoItemStatus.Enabled);

            // The failure info is built on every call, even when the check passes or no exception
            // is wanted.
            var type = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.DatabaseNotAttached, Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceAction.UpdateInDatabase,
                PersistFactories.MessageInfo.Get(UnilockResources.DATA_MANIPULATION_MESSAGE_DATABASE_NOT_ATTACHED, UTDatabase.Instance.DbNameInfo.GetLogicalName(database)),
                PersistFactories.MessageInfo.Get("VerifyDatabaseAttachment  database={0}  status={1}", database, status));
            // Throws only when failures should throw and the check failed; otherwise the result is
            // returned.
            DataManipulationException.ThrowConditional(
                throwExceptionOnFailed && result == false, type);
            return result;
        }
        #endregion
    }
}
