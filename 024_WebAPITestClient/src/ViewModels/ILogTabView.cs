/*
 * Declares the contract for a log viewer tab, covering the log entries and a get command. It also
 * holds filter values, all kept as strings, plus paging state with next and previous commands.
 * GetFilter turns the filter into string key/value pairs, and GetLogsRequest runs the asynchronous
 * fetch.
 */
using System;
using System.Threading.Tasks;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels.Commands.LogViewCommands;

namespace WebAPITestClient.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public interface ILogTabView
    {
        string ActiveLog { get; set; }
        ObservableCollection<Log> LogEntries { get; set; }
        GetLogsCommand GetLogsCommand { get; set; }
        bool FilterIncludeDescription { get; set; }
        string FilterTake { get; set; }
        string FilterSkip { get; set; }
        /// <summary>
        /// These two ints hold the page-size count and the current page number, which
        /// CalculateLogPageNumber works from.
        /// </summary>
        int LogEntryAmount { get; set; }
        int CurrentLogPage { get; set; }
        NextLogPageCommand NextLogPageCommand { get; set; }
        PreviousLogPageCommand PreviousLogPageCommand { get; set; }
        /// <summary>
        /// Delegate property, so whichever object holds it can supply the scroll behaviour; it
        /// stays null until someone assigns it.
        /// </summary>
        Action ScrollLogToTop { get; set; }
        string FilterFromDate { get; set; }
        string FilterToDate { get; set; }
        string FilterLogType { get; set; }
        string FilterControlPointName { get; set; }
        string FilterPersonName { get; set; }
        string FilterControlPointId { get; set; }
        string FilterPersonId { get; set; }
        string FilterFromTimeOfDay { get; set; }
        string FilterToTimeOfDay { get; set; }

        void HandleLogSearchResult(IEnumerable<Log> logs);
        void CalculateLogPageNumber();
        IEnumerable<KeyValuePair<string, string>> GetFilter();
        Task GetLogsRequest();
    }
}
