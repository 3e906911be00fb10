/*
 * Display wrapper that exposes a LogFileToken's Id as text.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    public class LogFileTokenView
    {
        private readonly LogFileToken m_Token;

        /// <summary>
        /// Creates a placeholder entry: the given text is shown as the Id while holding a new
        /// LogFileToken; Populate uses it for the "none" row.
        /// </summary>
        public LogFileTokenView(string id)
        {
            m_Token = new LogFileToken();

            Id = id;
        }

        public LogFileTokenView(LogFileToken token)
        {
            m_Token = token;

            Id = m_Token.Id.ToLogTimeFormat();
        }

        public string Id { get; private set; }

        public LogFileToken GetToken()
        {
            return m_Token;
        }
    }
}
