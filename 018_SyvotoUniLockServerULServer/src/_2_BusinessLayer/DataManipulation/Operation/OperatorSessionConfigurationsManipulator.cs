/*
 * Finds or creates the session configuration that ties an operator session to a PC and client
 * program, and saves changes to it through the configuration repository. Load refuses sessions
 * that lack an operator or operator group. For the access-statistics client it loads the shared
 * configuration; otherwise it loads the one matching the operator's last used group membership,
 * and it stores a new configuration when nothing is found. Save stamps new configurations with the
 * client's program number inside a transaction scope. Results come back as UniLockDBResult values,
 * with validation exceptions mapped to MissingReferences.
 */
using System;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionConfigurations;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class OperatorSessionConfigurationsManipulator : IOperatorSessionConfigurationsManipulator
    {
        private readonly IOperatorSessionConfigurationRepository m_Repository;
        private readonly IManipulatorValidationHelper m_ValidationHelper;
        private readonly PersistenceFactories m_PersistFactories;
        private readonly TransactionScopeFactory m_TransactionScopeFactory;

        public OperatorSessionConfigurationsManipulator(IOperatorSessionConfigurationRepository repository, IManipulatorValidationHelper validationHelper)
        {
            // Missing dependencies are rejected at construction with ArgumentNullException rather
            // than failing on first use.
            m_Repository = repository ?? throw new ArgumentNullException("repository");
            m_ValidationHelper = validationHelper ?? throw new ArgumentNullException("validationHelper");

            m_TransactionScopeFactory = new TransactionScopeFactory();
            m_PersistFactories = new PersistenceFactories(false);
        }

        public UniLockDBResult Load(dbSessionInfo sessionInfo, out OperatorSessionConfiguration sessionConfiguration)
        {
            // Stays OK unless a validation exception is caught; only that exception type is caught
            // here, so any other propagates to the caller, where the active-windows manipulator
            // turns it into DatabaseError.
            var dbResult = UniLockDBResult.OK;

            sessionConfiguration = null;

            // An empty operator or operator group Guid ends the load at once with Error and a null
            // configuration, before any repository access.
            if (sessionInfo.OperatorGuid == default(Guid) || sessionInfo.OperatorGroupGuid == default(Guid))
            {
                return UniLockDBResult.Error;
            }

            // Stays null on the access-statistics path, so a configuration created there carries
            // no group membership.
            Guid? lastOperatorGroupMembershipGuid = null;
            try
            {
                // LoadAccessStaticstics takes no arguments, so this lookup does not depend on the
                // session's operator, membership or PC.
                if (sessionInfo.ClientType == SoftwareNumber.AdgangsStatistik)
                {
                    sessionConfiguration = m_Repository.LoadAccessStaticstics();
                }
                else
                {

                    // Item1 of the session operator info supplies the last used membership; with
                    // no value the configuration without a membership on this PC is looked up.
                    lastOperatorGroupMembershipGuid = m_ValidationHelper.GetSessionOperatorInfo(sessionInfo).Item1.LastUsedMembershipGuid;

                    sessionConfiguration = m_Repository.LoadByOperatorGroupMembership(lastOperatorGroupMembershipGuid, sessionInfo);
                }

                // When nothing is stored yet, a configuration is built from the session's
                // membership, computer name and client type and saved straight away with no
                // transaction scope of its own, so an OK result always comes with a non-null
                // configuration.
                if (sessionConfiguration == null)
                {
                    // ProgramNumber takes the client type cast to short, the same value Save
                    // stamps on a configuration whose OID is 0.
                    sessionConfiguration = new OperatorSessionConfiguration
                    {
                        OperatorGroupMembershipGuid = lastOperatorGroupMembershipGuid,
                        PCName = sessionInfo.ComputerName,
                        ProgramNumber = (short)sessionInfo.ClientType

                    };
                    m_Repository.Save(sessionConfiguration);
                }
            }
            catch (ULValidationException ul_ex)
            {
                // The exception type name and text are written to the trace, and the result is
                // tagged with the Load action and the configuration object type.
                dbResult = m_PersistFactories.UniLockDbResult.Get(ul_ex, UniLockDBResultEnums.MissingReferences,
                    PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorSessionConfiguration));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("{0} {1}", ul_ex.GetType().Name, ul_ex));
            }
            return dbResult;
        }

        public UniLockDBResult Save(dbSessionInfo sessionInfo, OperatorSessionConfiguration sessionConfiguration)
        {
            var dbResult = UniLockDBResult.OK;
            try
            {
                // Without an operator or group nothing is written, yet the result is OK, whereas
                // Load returns Error for the same session.
                if (sessionInfo.OperatorGuid == default(Guid) || sessionInfo.OperatorGroupGuid == default(Guid))
                {
                    return UniLockDBResult.OK;
                }

                using (var transaction = m_TransactionScopeFactory.Get())
                {
                    // An OID of 0 marks a configuration not yet stored; an existing one keeps the
                    // program number it was saved with, even when saved from another client type.
                    if (sessionConfiguration.OID == 0)  // new config set program number
                        sessionConfiguration.ProgramNumber = (short)sessionInfo.ClientType;
                    m_Repository.Save(sessionConfiguration);
                    // Complete must follow the repository save; an exception thrown before it
                    // leaves the scope uncompleted, and the save is not committed.
                    transaction.Complete();
                }
            }
            catch (ULValidationException ul_ex)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(ul_ex, UniLockDBResultEnums.MissingReferences,
                    PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorSessionConfiguration));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("{0} {1}", ul_ex.GetType().Name, ul_ex));
            }
            catch (Exception ex)
            {
                // Unlike Load, Save also catches every other exception and reports it as a
                // DatabaseError tagged with the Save action.
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DatabaseError,
                    PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorSessionConfiguration));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("{0} {1}", ex.GetType().Name, ex));
            }
            return dbResult;
        }
    }
}
