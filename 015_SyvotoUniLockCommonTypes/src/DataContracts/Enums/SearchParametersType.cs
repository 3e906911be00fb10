using System;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    /// Search settings. The defaults cover all time, all control points and all persons, with month
    /// search for the current month.
    /// </summary>
    public class SearchParametersType
    {
        public const int START_YEAR = 2000;

        public SearchParametersType()
        {
            EffectiveFromTime = DateTime.MinValue;
            EffectiveToTime = DateTime.MaxValue;

            SearchType = SearchTypeEnum.LoadMonth;
            MonthFrom = DateTime.Today;
            MonthTo = DateTime.Today;

            WeekFrom = 1;
            // Week defaults are week 1 of START_YEAR.
            WeekYearFrom = START_YEAR;
            WeekTo = 1;
            WeekYearTo = START_YEAR;

            PeriodFrom = DateTime.Today;
            PeriodTo = DateTime.Today;            

            KPunktType = SearchKPunktEnum.All;
            KPunktSingle = "";
            KPunktGroup = "";

            PersonType = SearchPersonEnum.All;
            PersonSingle = "";
            PersonGroup = "";
            PersonKPunkt = "";
        }

        // Time interval for events
        public DateTime EffectiveFromTime { get; set; }
        public DateTime EffectiveToTime { get; set; }

        // Selexted option in combobox for searchtype
        public SearchTypeEnum SearchType { get; set; }

        // Time for a month, serach type = month
        public DateTime MonthFrom { get; set; }
        public DateTime MonthTo { get; set; }

        // Time for a week, serach type = week
        public byte WeekFrom { get; set; }
        public int WeekYearFrom { get; set; }
        public byte WeekTo { get; set; }
        public int WeekYearTo {get; set;}

        // Time for a period, serach type = period
        public DateTime PeriodFrom { get; set; }
        public DateTime PeriodTo { get; set; }

        // KPunkt contained in the search
        public SearchKPunktEnum KPunktType { get; set; }
        public string KPunktSingle { get; set; }
        public string KPunktGroup { get; set; }

        // Persons contained in the search
        public SearchPersonEnum PersonType { get; set; }
        public string PersonSingle { get; set; }
        public string PersonGroup { get; set; }
        public string PersonKPunkt { get; set; } 

        // Used to only return one event pr hour pr person for bonus checks
        public bool UniquePersonPerHour { get; set; }
    }
}
