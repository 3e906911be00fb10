/*
 * Common base for import handlers. It holds the business layer factory, the typed driver setup and
 * an import logging handler built from both, and reports whether the setup is active. Derived
 * handlers use Logging for their per-run logs and can refuse an import through the license check.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    using System;
    using Factory;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
    using Syvoto.UniLock.Common.Types.LogFile;
    using Syvoto.UniLock.Common.CommonClassLib;

    public abstract class ImportHandlerBase<TImportDriverSetup> : IImportHandlerBase
        where TImportDriverSetup : ImportDriverSetup
    {
        #region Properties

        /// <summary>
        /// False when the setup is null or switched off.
        /// </summary>
        public Boolean Active
        {
            get
            {
                return ((ImportDriverSetup != null) && (ImportDriverSetup.Active));
            }
        }

        #endregion

        #region Construction

        protected ImportHandlerBase(IBusinessLayerFactory bizLayerFactory, TImportDriverSetup importDriverSetup)
        {
            BizLayerFactory = bizLayerFactory;
            ImportDriverSetup = importDriverSetup;
            // The logging handler is built from the same factory and setup, so each derived
            // handler logs under its own setup.
            Logging = new ImportLoggingHandler(bizLayerFactory, importDriverSetup);
        }

        #endregion

        #region Running

        protected IImportLoggingHandler Logging { get; private set; }
        protected IBusinessLayerFactory BizLayerFactory { get; private set; }
        protected TImportDriverSetup ImportDriverSetup { get; private set; }

        /// <summary>
        /// Holds nothing to release; ImportFileTask and ImportStreamHandler override it to
        /// unsubscribe or stop their worker, and the file task calls this base.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #endregion

        #region License

        /// <summary>
        /// Returns false when the license lacks the import right. It then writes a start,
        /// no-license and end entry into a fresh log so the refusal is visible; these entries are
        /// written only if StartLog succeeds.
        /// </summary>
        protected Boolean CheckLicenseForImport()
        {
            #region Validations

            if (!ULLicense.Instance.CurrentRights.HasPermissionTo(Syvoto.UniLock.Common.Types.DataContracts.Enums.LicenseRight.Import, false))
            {
                LogFileToken logFileToken;
                if (Logging.StartLog(out logFileToken))
                {
                    Logging.WriteLog(logFileToken, LogFileItemData.ImportStart(DateTime.Now, new LogFileObjectDescriptionDataStorage()));

                    Logging.WriteLog(logFileToken, LogFileItemData.ImportNoLicenseError(DateTime.Now, new LogFileObjectDescriptionDataStorage()));

                    Logging.WriteLog(logFileToken, LogFileItemData.ImportEnd(DateTime.Now, new LogFileObjectDescriptionDataStorage()));

                    Logging.CloseLog(logFileToken);
                }

                return false;
            }

            #endregion

            return true;
        }

        #endregion

    }
}
