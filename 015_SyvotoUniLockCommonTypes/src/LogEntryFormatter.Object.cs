using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    public static partial class LogEntryFormatter
    {
        /// <summary>
        /// The object a log entry is about: its control point, else its locality, else the object
        /// it names; 0 when it names none. Logs from the same object compare equal by this.
        /// </summary>
        public static long ObjectOidFromLog(this dbLogEntry log)
        {
            return log.ControlPointOid ?? log.LocalityOid ?? log.ObjectOID ?? 0;
        }

        private static string GetOperatorLoginErrorMessage(OperatorLoginErrorCodes code)
        {
            switch (code)
            {
                case OperatorLoginErrorCodes.ObjectNotFound: return "brugeren findes ikke";
                case OperatorLoginErrorCodes.InvalidCredentials: return "forkert brugernavn eller adgangskode";
                case OperatorLoginErrorCodes.InvalidLogonHours: return "login uden for tilladt tidsrum";
                case OperatorLoginErrorCodes.InvalidWorkstation: return "login fra denne arbejdsstation er ikke tilladt";
                case OperatorLoginErrorCodes.PasswordExpired: return "adgangskoden er udløbet";
                case OperatorLoginErrorCodes.AccountDisabled: return "kontoen er deaktiveret";
                case OperatorLoginErrorCodes.AccountExpired: return "kontoen er udløbet";
                case OperatorLoginErrorCodes.PasswordMustChange: return "adgangskoden skal skiftes";
                case OperatorLoginErrorCodes.AccountLocked: return "kontoen er låst";
                case OperatorLoginErrorCodes.ServerNoResponse: return "serveren svarer ikke";
                case OperatorLoginErrorCodes.ExceededMembershipLimitPerUser: return "brugeren er medlem af for mange grupper";
                default: return code.ToString();
            }
        }

        /// <summary>
        /// The number of errors the import met, when the entry holds any; else nothing.
        /// </summary>
        private static string GetConventusErrorCountString(dbLogEntry log)
        {
            return log.NumberOfImportErrors > 0 ? string.Format("({0} fejl)", log.NumberOfImportErrors) : string.Empty;
        }
    }
}
