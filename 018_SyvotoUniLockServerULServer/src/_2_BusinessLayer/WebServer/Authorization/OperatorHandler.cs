/*
 * Connects web sessions to the operator database. It loads an operator either by user name or by
 * user name and password, and writes web server login and logout entries to the operator action
 * log. LogIn and LogOut both go through LogOperator. LogOperator uses the operator carried by the
 * given UserInfo, or reloads the built-in web server operator from the database when none is
 * given.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization
{
    class OperatorHandler : IOperatorHandler
    {

        /// <summary>
        /// Every database access goes through this factory's data manipulation factory, fetched
        /// anew on each call.
        /// </summary>
        private readonly IDatabaseFactory m_DatabaseFactory;

        public OperatorHandler(IDatabaseFactory databaseFactory)
        {
            m_DatabaseFactory = databaseFactory;
        }

        public void LogIn(UserInfo activeUserName)
        {
            LogOperator(PollingLogNumber.WebServerLogin, activeUserName);
        }

        public void LogOut(UserInfo activeUserName)
        {
            LogOperator(PollingLogNumber.WebServerLogout, activeUserName);
        }

        /// <summary>
        /// Success means the database returned OK. The rights list is the group's rights, or a new
        /// empty list when no group was loaded, so callers never get null rights.
        /// </summary>
        public bool LoadOperatorFromDb(string username, out DomOperator op, out DomOperatorGroup operatorGroup, out List<DomOperatorRight> rights)
        {
            var result = m_DatabaseFactory.GetDataManipulationFactory().Operator.LoadFromUserName(out op, out operatorGroup, username);
            rights = operatorGroup?.OperatorRights ?? new List<DomOperatorRight>();
            return result == UniLockDBResult.OK;
        }

        /// <summary>
        /// Same as the name-only overload, but the lookup also matches the password.
        /// </summary>
        public bool LoadOperatorFromDb(string userName, string password, out DomOperator op, out DomOperatorGroup operatorGroup, out List<DomOperatorRight> rights)
        {
            var result = m_DatabaseFactory.GetDataManipulationFactory().Operator.LoadFromLogin(out op, out operatorGroup, userName, password);
            rights = operatorGroup?.OperatorRights ?? new List<DomOperatorRight>();
            return result == UniLockDBResult.OK;
        }

        /// <summary>
        /// Without a UserInfo, the entry is logged for WebServerOperator.Instance under the
        /// computer name "Webadgang". With one, the entry uses that user's operator, group and
        /// computer name.
        /// </summary>
        private void LogOperator(PollingLogNumber logNumber, UserInfo activeUserName)
        {
            var op = WebServerOperator.Instance as DomOperator;
            DomOperatorGroup operatorGroup;
            string computerName = "Webadgang";
            if (activeUserName != null)
            {
                op = activeUserName.ActiveOperator;
                operatorGroup = activeUserName.ActiveOperatorGroup;
                computerName = activeUserName.ComputerName;
            }
            else
            {
                // Reloads the built-in operator by its OID so the session gets its group from the
                // database; op is replaced by the loaded object.
                m_DatabaseFactory.GetDataManipulationFactory().Operator.Load(out op, out operatorGroup, op.OID);
            }

            // The session is tagged with the DAS web server software number, and the log entry
            // records the operator's OID and name.
            dbSessionInfo session = new dbSessionInfo(op, operatorGroup, computerName, SoftwareNumber.DASWebserver);
            dbOperatorAction operatorLog = new dbOperatorAction(logNumber, op.OID, op.ObjectName);
            m_DatabaseFactory.GetDataManipulationFactory().OperatorAction.SaveLog(operatorLog, session);
        }
    }
}
