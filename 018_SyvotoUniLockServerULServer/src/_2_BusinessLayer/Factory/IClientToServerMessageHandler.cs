/*
 * Entry point for client requests. A message arrives either with a session through HandleMessage
 * or from the web server through OnMessageFromWebServer. The CheckNewSoftwareUpdate event lets
 * other code subscribe.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public interface IClientToServerMessageHandler
    {
        UniLockDBResult HandleMessage(dbSessionInfo sessionInfo, ClientToServerMessageType clientToServerMessage, long objectOID, int miscInfo);
        event Action CheckNewSoftwareUpdate;
        /// <summary>
        /// This takes a uint oid, while HandleMessage takes a long; misc and the user info are
        /// optional.
        /// </summary>
        void OnMessageFromWebServer(uint objectOid, ClientToServerMessageType clientToServerMessage, int misc = 0, UserInfo activeUserInfo = null);
    }
}
