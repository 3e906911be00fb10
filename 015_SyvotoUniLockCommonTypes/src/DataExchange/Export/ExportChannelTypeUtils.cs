using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export
{

    public static class ExportChannelTypeUtils
    {
        public static IEnumerable<ExportChannelType> GetAll(bool selectable)
        {
            // Built from the enum values below Test (the real channels), so a new channel becomes
            // selectable automatically unless it is removed here.
            List<ExportChannelType> channelTypes = System.Enum.GetValues(typeof (ExportChannelType)).Cast<ExportChannelType>().Where(c => c < ExportChannelType.Test).Distinct().ToList();
            // Test is always excluded; None is dropped only for selectable lists.
            channelTypes.Remove(ExportChannelType.Test);
            if (selectable)
            {
                channelTypes.Remove(ExportChannelType.None);
            }
            return channelTypes;
        }
    }
}
