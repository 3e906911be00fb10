namespace Syvoto.UniLock.Common.Types.DataExchange.Import
{
    using System.Collections.Generic;
    using System.Linq;

    public static class ImportChannelTypeUtils
    {
        /// <summary>
        /// Test is never returned; None is also dropped when the list is meant for selection.
        /// </summary>
        public static IEnumerable<ImportChannelType> GetAll(bool selectable)
        {
            var lst = System.Enum.GetValues(typeof(ImportChannelType)).Cast<ImportChannelType>().Distinct().ToList();
            lst.Remove(ImportChannelType.Test);
            if (selectable) lst.Remove(ImportChannelType.None);
            return lst;
        }
    }
}
