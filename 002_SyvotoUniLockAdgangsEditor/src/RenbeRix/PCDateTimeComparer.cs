/*
 * Sorts log entries by PCDateTime, applying the SortOrderModifier inherited from SortBase so that
 * one comparison serves both directions.
 */
using System;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    public class PCDateTimeComparer : SortBase, System.Collections.Generic.IComparer<IPrintableLog>
    {
        public PCDateTimeComparer(System.Windows.Forms.SortOrder sortOrder = System.Windows.Forms.SortOrder.Ascending) : base(sortOrder)
        {

        }

        /// <summary>
        /// Items that are not IPrintableLogWithTime sort first; two such items compare equal.
        /// </summary>
        public int Compare(IPrintableLog log1, IPrintableLog log2)
        {
            int result;
            var item1 = log1 as IPrintableLogWithTime;
            var item2 = log2 as IPrintableLogWithTime;
            try
            {
                if (item1 == null) result = item2 == null ? 0 : -1;
                else if (item2 == null) result = 1;
                else result = item1.PCDateTime.CompareTo(item2.PCDateTime);
            }
            catch (Exception)
            {
                // Any exception while comparing yields -1 before the direction multiplier is
                // applied.
                result = -1;
            }
            // For descending order the result is multiplied by -1, so entries without times then
            // sort last: -1 becomes 1.
            return result*SortOrderModifier;
        }
    }
}
