using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.SharedLibrary.Web
{
    public enum SessionStatusEnum
    {
        OK,
        Authenticated,
        NotLoggedIn,
        BadCredentials
    }

    /// <summary>
    /// A web login: its ID (the key the client proves it holds), the user and when it was made and
    /// last used.
    /// </summary>
    public class Session
    {
        public Session(string id, string username, string password, string fullname)
        {
            ID = id;
            Username = username;
            Password = password;
            Fullname = fullname;
            Created = LastUsed = DateTime.UtcNow;
        }

        public string ID { get; }

        public string Username { get; }

        public string Password { get; }

        public string Fullname { get; }

        public DateTime Created { get; }

        public DateTime LastUsed { get; internal set; }

        public override string ToString()
        {
            return string.Format("Session {0} ({1}, {2})", ID, Username, Fullname);
        }
    }

    /// <summary>
    /// Makes the ID of a new session.
    /// </summary>
    public interface ISessionPropertiesGenerator
    {
        string CreateSessionId();
    }

    public interface ISessionHandler
    {
        Session CreateSession(string username, string password, string fullname);

        Session GetSession(string sessionId);

        SessionStatusEnum GetSessionStatus(string sessionId);

        void SignOut(string sessionId);
    }

    /// <summary>
    /// The live web sessions. A session ends when it has not been used for the time-out, when it is
    /// older than its maximum lifetime, or on sign-out; SessionRemoved is then raised.
    /// </summary>
    public class SessionHandler : ISessionHandler
    {
        private readonly TimeSpan m_TimeOut;
        private readonly TimeSpan m_MaxSessionLifetime;
        private readonly ISessionPropertiesGenerator m_PropertiesGenerator;
        private readonly object m_Lock = new object();

        protected readonly Dictionary<string, Session> m_Sessions = new Dictionary<string, Session>();

        public SessionHandler(TimeSpan timeOut, TimeSpan maxSessionLifetime, ISessionPropertiesGenerator sessionPropertiesGenerator = null)
        {
            m_TimeOut = timeOut;
            m_MaxSessionLifetime = maxSessionLifetime;
            m_PropertiesGenerator = sessionPropertiesGenerator;
        }

        public event Action<Session> SessionCreated;

        public event Action<Session> SessionRemoved;

        public Session CreateSession(string username, string password, string fullname)
        {
            string id = m_PropertiesGenerator?.CreateSessionId() ?? Guid.NewGuid().ToString("N");
            var session = new Session(id, username, password, fullname);
            lock (m_Lock)
            {
                RemoveExpiredSessions();
                m_Sessions[id] = session;
            }

            SessionCreated?.Invoke(session);
            return session;
        }

        /// <summary>
        /// The live session; null when there is none by that ID.
        /// </summary>
        public Session GetSession(string sessionId)
        {
            lock (m_Lock)
            {
                RemoveExpiredSessions();
                return sessionId != null && m_Sessions.TryGetValue(sessionId, out Session session) ? session : null;
            }
        }

        /// <summary>
        /// Authenticated for a live session, NotLoggedIn for no ID, BadCredentials for an ID of no
        /// live session.
        /// </summary>
        public SessionStatusEnum GetSessionStatus(string sessionId)
        {
            if (string.IsNullOrEmpty(sessionId))
            {
                return SessionStatusEnum.NotLoggedIn;
            }

            return GetSession(sessionId) != null ? SessionStatusEnum.Authenticated : SessionStatusEnum.BadCredentials;
        }

        public void SignOut(string sessionId)
        {
            Session removed = null;
            lock (m_Lock)
            {
                if (sessionId != null && m_Sessions.TryGetValue(sessionId, out removed))
                {
                    m_Sessions.Remove(sessionId);
                }
            }

            if (removed != null)
            {
                SessionRemoved?.Invoke(removed);
            }
        }

        /// <summary>
        /// Marks the session as used now, which restarts its inactivity time-out.
        /// </summary>
        protected void SessionUsed(string sessionId)
        {
            lock (m_Lock)
            {
                if (sessionId != null && m_Sessions.TryGetValue(sessionId, out Session session))
                {
                    session.LastUsed = DateTime.UtcNow;
                }
            }
        }

        private void RemoveExpiredSessions()
        {
            DateTime now = DateTime.UtcNow;
            List<Session> expired = m_Sessions.Values
                .Where(s => now - s.LastUsed > m_TimeOut || now - s.Created > m_MaxSessionLifetime)
                .ToList();
            foreach (Session session in expired)
            {
                m_Sessions.Remove(session.ID);
                SessionRemoved?.Invoke(session);
            }
        }
    }
}
