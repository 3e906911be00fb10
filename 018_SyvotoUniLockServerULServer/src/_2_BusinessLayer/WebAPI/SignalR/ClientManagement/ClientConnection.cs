/*
 * Tracks one client connection: its user name, its connection ID and the set of items of type T it
 * is subscribed to.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement
{
    public class ClientConnection<T>
    {
        #region Public Constructors

        public ClientConnection(string userName, string connid)
        {
            UserName = userName;
            ConnectionId = connid;
            // The set starts empty, and as a HashSet it holds each subscription only once.
            Subscriptions = new HashSet<T>();
        }

        #endregion Public Constructors

        #region Public Properties

        public string UserName { get; set; }

        #endregion Public Properties

        #region Public Fields

        public string ConnectionId;

        public HashSet<T> Subscriptions;

        #endregion Public Fields
    }
}
