namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    using System.Text;

    /// <summary>
    /// Instancierer SQL 2005 (EXPRESS - SERVER - DEVELOPER) med specificerede indstillinger
    /// Command line parametre:
    /// http://msdn.microsoft.com/en-us/library/ms144259(v=sql.100).aspx
    /// </summary>
    public class SQL2005Installer : SqlServerInstallerBase
    {
        /// <summary>
        /// Argumentnavnet til en silent installation
        /// </summary>
        private const string ArgSilent = "/qn";

        /// <summary>
        /// Argumentnavnet til en quite installation (progressbar, ingen muligheht for at trykke Escape og få fejlbesked)
        /// </summary>
        private const string ArgQuiet = "/qb";

        /// <summary>
        /// Argumentnavnet til angivelse af instansnavn
        /// </summary>
        private const string ArgInstanceName = "INSTANCENAME=";

        /// <summary>
        /// Argumentnavnet til angivelse af sa kodeord
        /// </summary>
        private const string ArgSaPassword = "SAPWD=";

        /// <summary>
        /// Argumentnavnet til angivelse af sikkerhedstilstand
        /// </summary>
        private const string ArgSecurityMode = "SECURITYMODE=";

        /// <summary>
        /// Argumentnavnet til angivelse af om der skal rapporteres
        /// </summary>
        private const string ArgErrorReporting = "ERRORREPORTING=";

        /// <summary>
        /// Argumentnavnet til angivelse af opstart af sql servicen
        /// </summary>
        private const string ArgSqlAutoStart = "SQLAUTOSTART=";

        /// <summary>
        /// Argumentnavnet til angivelse af opstart af sql browser servicen
        /// </summary>
        private const string ArgSqlBrowserAutoStart = "SQLBROWSERAUTOSTART=";

        /// <summary>
        /// Argumentnavnet til angivelse af sql collation
        /// </summary>
        private const string ArgSqlCollation = "SQLCOLLATION=";

        /// <summary>
        /// Argumentnavnet til at disable protokoller i instansen
        /// </summary>
        private const string ArgDisableNetworkProtocols = "DISABLENETWORKPROTOCOLS=";

        /// <summary>
        /// Argumentnavnet for på sql service account
        /// </summary>
        private const string ArgSqlAccount = "SQLACCOUNT=";

        public SQL2005Installer(string instanceName) : base(instanceName)
        {
        }

        /// <summary>
        /// With the base defaults this writes /qb, ADDLOCAL, REMOVE, SQLAUTOSTART=1,
        /// SQLBROWSERAUTOSTART=0, ERRORREPORTING=1 and DISABLENETWORKPROTOCOLS=0.
        /// </summary>
        public override string ArgumentString()
        {
            var sb = new StringBuilder();

            // Write silent or quite property...
            sb.AppendFormat(ArgFormat, InstallMode == InstallMode.Silent ? ArgSilent : ArgQuiet);

            // Write install/remove components...
            sb.AppendFormat(ArgFormat, CreateComponentList(true));
            // Both the install list and the remove list are always written.
            sb.AppendFormat(ArgFormat, CreateComponentList(false));

            // Instance name and collation are left out completely when null or empty.
            if (!string.IsNullOrEmpty(InstanceName))
            {
                sb.AppendFormat(ArgFormat, CreateStringArgument(ArgInstanceName, InstanceName));
            }

            if (!string.IsNullOrEmpty(Collation))
            {
                sb.AppendFormat(ArgFormat, CreateStringArgument(ArgSqlCollation, Collation));
            }

            // SQL security mode is requested only together with an sa password; without a password
            // neither argument is written.
            if (!string.IsNullOrEmpty(SAPassword))
            {
                sb.AppendFormat(ArgFormat, CreateStringArgument(ArgSecurityMode, "SQL"));
                sb.AppendFormat(ArgFormat, CreateStringArgument(ArgSaPassword, SAPassword));
            }

            // service account for sql now includes quotes
            // because argument needs to be sent in the form of (--extensions: "example of this value is \".\administrator\"")
            // also note that  .\username for local system works and that .\\username does not...
            string svcAccount = AddQuotes(SQLServiceAccount);
            // The account is quoted, so a value such as .\administrator reaches setup as
            // ".\administrator".
            sb.AppendFormat(ArgFormat, CreateStringArgument(ArgSqlAccount, svcAccount));

            sb.AppendFormat(ArgFormat, CreateBooleanArgument(ArgSqlAutoStart, AutoStartSQLService));
            sb.AppendFormat(ArgFormat, CreateBooleanArgument(ArgSqlBrowserAutoStart, AutoStartSQLBrowser));
            sb.AppendFormat(ArgFormat, CreateBooleanArgument(ArgErrorReporting, ErrorReporting));
            // The flag is inverted: EnableNetworkProtocols true gives DISABLENETWORKPROTOCOLS=0.
            sb.AppendFormat(ArgFormat, CreateBooleanArgument(ArgDisableNetworkProtocols, !EnableNetworkProtocols));

            return sb.ToString();
        }
    }
}
