/*
 * Sorts log entries by KPunktDateTime, falling back to PCDateTime and then ID. Entries that don't
 * carry times sort first. The direction comes from the multiplier inherited from SortBase.
 */
using System;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    public class KPunktDateTimeComparer : SortBase, System.Collections.Generic.IComparer<IPrintableLog>
    {
        public KPunktDateTimeComparer(System.Windows.Forms.SortOrder sortOrder = System.Windows.Forms.SortOrder.Ascending) : base(sortOrder)
        {

        }

        public int Compare(IPrintableLog log1, IPrintableLog log2)
        {
            int result;
            var item1 = log1 as IPrintableLogWithTime;
            var item2 = log2 as IPrintableLogWithTime;
            try
            {
                if (item1 == null) result = item2 == null ? 0 : -1;
                else if (item2 == null) result = 1;
                else
                {
                  
                    // When both entries have a KPunktDateTime, only that value decides the order,
                    // so equal times return 0 and the ID is not used to break the tie.
                    if ( item1.KPunktDateTime != null && item2.KPunktDateTime != null)
                    {
                        result = (item1.KPunktDateTime.Value).CompareTo(item2.KPunktDateTime.Value);
                    }
                    else
                    {
                        // If either entry lacks a KPunktDateTime, each side uses its own
                        // KPunktDateTime when present and its PCDateTime otherwise. A mixed pair
                        // can therefore compare one side's KPunktDateTime with the other side's
                        // PCDateTime.
                        var t1 = item1.KPunktDateTime ?? item1.PCDateTime;
                        var t2 = item2.KPunktDateTime ?? item2.PCDateTime;

                        result = t1.CompareTo(t2);
                        if (result == 0) result = item1.ID.CompareTo(item2.ID);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during the comparison counts as "less than", before the direction
                // is applied.
                result = -1;
            }
            return result*SortOrderModifier;
        }
    }
}
