/*
 * Maps each PeriodStatus to an icon image. Callers fill the map with AddIcon and then look an icon
 * up either by status or by a period's begin and end plus a time, which PeriodStatusCalculator
 * turns into a status.
 */
using System.Collections.Generic;
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods
{
    public class PeriodStatusIcons
    {
        private readonly Dictionary<PeriodStatus, Image> m_ImageList;

        public PeriodStatusIcons()
        {
            m_ImageList = new Dictionary<PeriodStatus, Image>();
        }

        public void AddIcon(PeriodStatus periodStatus, Image icon)
        {
            // The indexer assignment means adding the same status twice replaces the earlier icon.
            m_ImageList[periodStatus] = icon;
        }

        public Image GetIcon(PeriodStatus periodStatus)
        {
            // A status with no icon returns null instead of throwing.
            if (!m_ImageList.ContainsKey(periodStatus))
                return null;

            return m_ImageList[periodStatus];
        }

        public Image GetIcon(System.DateTime periodBegin, System.DateTime periodEnd, System.DateTime time)
        {
            return GetIcon(PeriodStatusCalculator.Get(periodBegin, periodEnd, time));
        }
    }
}
