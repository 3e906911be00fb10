namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    using System;
    using System.Globalization;

    internal abstract partial class DatabaseUpdate
    {
        private DatabaseUpdate(DateTime revision, bool useTransactionScope, TimeSpan transactionTimeout)
        {
            Revision = revision;
            UseTransactionScope = useTransactionScope;
            TransactionTimeout = transactionTimeout;
        }

        /// <summary>
        /// The date the class name ends with (Update_DataDb_20180810 is 2018-08-10); a name that
        /// does not end with a date gives DateTime.MinValue, which the update factory refuses.
        /// </summary>
        private DateTime GetRevisionFromClassName()
        {
            string name = GetType().Name;
            int separator = name.LastIndexOf('_');
            string date = separator >= 0 ? name.Substring(separator + 1) : name;
            return DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime revision)
                ? revision
                : DateTime.MinValue;
        }
    }
}
