/*
 * Holds the identity data of a client session, copied from ClientIdentity at construction, plus
 * the subscribe time, last ping time and operator name. UpdatePing records each ping, and both
 * LastPing and Uptime are derived from it.
 */
using System;
using System.Runtime.CompilerServices;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions
{
    //Summary: Representing the Base Class of the Client Session Container
    //Type: DataType
    //Parent-Class: Base Class
    //Version: 01 Completed Checks on 15th October 2014 Tested 15th October 2014
    public class ClientSessionBase
    {
        #region DataMembers

        protected string m_OperatorName;
        private readonly DateTime m_SubscribeTime;
        private DateTime m_LastPing;

        #endregion

        #region Properties

        public string Guid { get; private set; }
        public SoftwareNumber ClientType { get; private set; }
        public string ClientHostname { get; private set; }
        public string RemoteAddress { get; protected set; }
        public string WindowsUser { get; private set; }

        public string OperatorName
        {
            get { return m_OperatorName; }
        }

        public bool IsInstallPC { get; protected set; }

        public DateTime LastPing
        {
            get { return m_LastPing; }
        }

        public TimeSpan Uptime
        {
            // Before the first UpdatePing, m_LastPing is DateTime.MinValue, so Uptime is a large
            // negative span. After a ping 30 seconds past subscribing, Uptime is 30 seconds.
            get { return m_LastPing - m_SubscribeTime; }
        }

        #endregion

        public ClientSessionBase(string guid, ClientIdentity clientIdentity)
        {
            Guid = guid;

            ClientType = clientIdentity.ClientSoftwareNumber;
            ClientHostname = clientIdentity.HostName;
            RemoteAddress = clientIdentity.IpAddress;
            WindowsUser = clientIdentity.WindowsUser;

            IsInstallPC = clientIdentity.IsInstallPc;
            m_SubscribeTime = DateTime.Now;
            m_LastPing = DateTime.MinValue;

            // OperatorName starts as the system operator's name until a subclass overwrites
            // m_OperatorName.
            m_OperatorName = SystemOperator.Instance.ObjectName;
        }

        /// <summary>
        /// Synchronized locks on the instance, which is the same lock that UpdateOperatorName in
        /// the derived session takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void UpdatePing()
        {
            m_LastPing = DateTime.Now;
        }
    }
}
