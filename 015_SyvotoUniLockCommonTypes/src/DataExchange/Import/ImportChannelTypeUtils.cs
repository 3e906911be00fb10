namespace Syvoto.UniLock.Common.Types.DataExchange.Import
{
    using System.Collections.Generic;
    using System.Linq;

    public static class ImportChannelTypeUtils
    {
        /// <summary>
        /// The real channels, numbered below Test; None is also dropped when the list is meant for
        /// selection.
        /// </summary>
        public static IEnumerable<ImportChannelType> GetAll(bool selectable)
        {
            var lst = System.Enum.GetValues(typeof(ImportChannelType)).Cast<ImportChannelType>().Where(c => c < ImportChannelType.Test).Distinct().ToList();
            lst.Remove(ImportChannelType.Test);
            if (selectable) lst.Remove(ImportChannelType.None);
            return lst;
        }
    }
}
