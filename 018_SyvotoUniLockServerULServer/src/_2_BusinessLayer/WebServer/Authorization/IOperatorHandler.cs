/*
 * Declares operator handling: LogIn and LogOut take a UserInfo, and two LoadOperatorFromDb
 * overloads report success as a bool.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;

namespace  Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization
{
    /// <summary>
    /// Check database for operator log on and / or load operator
    /// </summary>
    public interface IOperatorHandler
    {
        void LogIn(UserInfo activeUserName);
        void LogOut(UserInfo activeUserName);
        /// <summary>
        /// Both overloads hand back the operator, its group and its rights list through out
        /// parameters; this one takes only a user name, the next one also a password.
        /// </summary>
        bool LoadOperatorFromDb(string username, out DomOperator op, out DomOperatorGroup operatorGroup, out List<DomOperatorRight> rights);
        bool LoadOperatorFromDb(string userName, string password, out DomOperator op, out DomOperatorGroup operatorGroup, out List<DomOperatorRight> rights);
    }
}
