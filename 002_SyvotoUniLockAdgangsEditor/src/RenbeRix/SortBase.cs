/*
 * Turns a SortOrder into a multiplier of 1 or -1 that comparers apply to their results.
 */
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    public class SortBase
    {
        public SortBase(SortOrder sortOrder = SortOrder.Ascending)
        {
            switch (sortOrder)
            {
                // None is treated the same as ascending.
                case SortOrder.None:
                case SortOrder.Ascending:
                    SortOrderModifier = 1;
                    break;
                case SortOrder.Descending:
                    SortOrderModifier = -1;
                    break;
            }
        }

        public int SortOrderModifier { get; private set; }
    }
}
