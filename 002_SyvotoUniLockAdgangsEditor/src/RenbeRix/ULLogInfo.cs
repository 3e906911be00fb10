using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    /// <summary>
    /// Holds the current log search setup and its parameters, loading them on a kind change and
    /// saving what the dialog's collector returns.
    /// </summary>
    public class ULLogInfo
    {
        #region Variabler
        // Private variabler

        private LogSearchSetup m_LogSearch;                                             // Det objekt som der aktiveres søgning på
        private List<LogSearchSetupParameter> m_LogSearchParams;                        // Liste med parametre og evt. vædier til brug for søgning (sættes fra den enkelte søgeform)
        private LogSearchKind m_SearchKind;                                             // Søgning type: search in logs, search in database, etc.
        #endregion _Variabler

        #region Events
        public event Action<LogSearchKind> LogKindChanged;
        public event Action<List<LogSearchSetupParameter>, LogSearchKind> ParametersUpdated;

        #endregion

        #region Constructors
        public ULLogInfo()
        {
            m_LogSearchParams = new List<LogSearchSetupParameter>();
            m_LogSearch = new LogSearchSetup { Name = string.Empty };
            m_SearchKind = LogSearchKind.SearchForLogs;
        }

        #endregion _Constructors

        /// <summary>
        /// Function for retrieving the latest search/filter paramaters need for present operations on the UI client
        /// Usage: msfImpl = ulInfo.CollectMethod;
        /// invoke: msfImpl.Invoke();
        /// </summary>
        public CollectSearchCriteria CollectMethod { get; set; }

        /// <summary>
        /// The current object with log parameters
        /// </summary>
        public LogSearchSetup CurrentSearchObject
        {
            get { return m_LogSearch; }
        }

        public LogSearchKind Kind
        {
            // The getter reads the type from the loaded setup, which may differ from the kind last
            // assigned if the load replaced the setup.
            get { return m_LogSearch.Type; }

            // Every assignment reloads parameters from the service, even when the kind is
            // unchanged, and then raises LogKindChanged.
            set
            {
                m_SearchKind = value;
                Syvoto.SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceInformation("ULLogInfo::<Instance> object kind changed to {0} ({1})", m_SearchKind, (int)m_SearchKind );
                UpdateObjectToKind();

                if (LogKindChanged != null)  LogKindChanged(value); 
            }
        }

        public List<LogSearchSetupParameter> SearchParamaterList
        {
            get { return m_LogSearchParams; }
        }

        /// <summary>
        /// Quick return if the logsearch has not been set up, so the search view cannot display relevant data to the operator.
        /// </summary>
        public bool HasParamsForSearchWindow
        {
            get { return (m_LogSearchParams != null) && (m_LogSearchParams.Count > 0); }
        }

        /// <summary>
        /// fetch the parameters from the <see cref="LogSearchKind"/> is assigned) 
        /// </summary>
        private void UpdateObjectToKind()
        {
            if (m_LogSearch == null) m_LogSearch = new LogSearchSetup { Type = m_SearchKind };
            else m_LogSearch.Type = m_SearchKind;

            var ULSetup = m_LogSearch;
            // The out parameter replaces the parameter list on every load, also when the load
            // fails.
            var result = ULServiceClient.UniqueInstance.Data.LoadPersistedULLogSearchParameters(ref ULSetup, out m_LogSearchParams, OperatorSession.SessionInfo);
            if (ULSetup != null) m_LogSearch = ULSetup;

            // An OK or empty result passes silently; any other result is only shown to the
            // operator, not raised.
            if(!result.IsOkOrEmptyResult) UMessageBox.Show("Fejl ved hentning af log søge parametre", Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }


        /// <summary>
        /// Call <see cref="UpdateParams"/> to update persistent, and invoke <see cref="ParametersUpdated"/> to update local print job
        /// </summary>
        public bool SaveLogSearchSettings()
        {
            // ParametersUpdated fires even when nothing was saved, carrying the older list.
            var retVal = UpdateParams();
            if (ParametersUpdated != null) ParametersUpdated(SearchParamaterList, this.Kind);
            return retVal;
        }

        #region Searching and Base persistence update -

        /// <summary>
        /// Update the CollectMethod delegated methods' search parameters in the data base, so they are persistent and will survive the next session	
        /// </summary>
        private bool UpdateParams()
        {
            var retVal = false;
            // No collector or an empty result skips the save and returns false.
            var logSearchParams = CollectMethod?.Invoke();

            if (logSearchParams?.Count > 0)
            {
                try
                {
                    // If the current LogSearchSetUp is empty, it means the Search Kind must be recast into something valid
                    if (m_LogSearch == null) m_LogSearch = new LogSearchSetup { Name = string.Empty, Type = m_SearchKind };

                    var dbResult = ULServiceClient.UniqueInstance.Data.SavePersistedULLogSearchParameters(OperatorSession.SessionInfo, m_LogSearch, logSearchParams);
                    if (!dbResult.IsOk)
                    {
                        UMessageBox.Show(string.Format("Fejl ved gemning af log søge parametre :: DBResult = {0}", dbResult), Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        retVal = true;
                        // The local list is replaced only after the service confirms the save.
                        m_LogSearchParams = logSearchParams;
                    }
                }
                catch (Exception)
                {
                    // A thrown exception gives false with no message shown, unlike a failed
                    // result.
                    retVal = false;
                }
            }
            return retVal;
        }
        #endregion
    }
}
