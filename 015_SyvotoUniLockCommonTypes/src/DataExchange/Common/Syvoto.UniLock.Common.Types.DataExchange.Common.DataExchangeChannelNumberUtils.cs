/*
 * Converts DataExchangeChannelNumber values to zero-based indices, back again, and to log file
 * sub-folder ids. GetKnown lists every enum member except Unknown, and ToZeroBasedIndex uses it to
 * reject values that are not known channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    public static class DataExchangeChannelNumberUtils
    {
        public static IEnumerable<DataExchangeChannelNumber> GetKnown()
        {
            // Enum.GetValues returns one entry per member name, so Distinct drops the repeats when
            // two names share a value.
            var values = ((DataExchangeChannelNumber[])Enum.GetValues(typeof(DataExchangeChannelNumber))).Distinct().ToList();
            values.Remove(DataExchangeChannelNumber.Unknown);
            return values;
        }


        public static int ToZeroBasedIndex(DataExchangeChannelNumber channelNumber)
        {
            if (GetKnown().Contains(channelNumber))
            {
                // Known channels are shifted down by one, so the value 1 gives index 0. Unknown,
                // or any value not defined in the enum, gives -1.
                return (int)channelNumber - 1;
            }

            return -1;
        }


        public static DataExchangeChannelNumber ToChannelNumber(uint zeroBasedIndex)
        {
            // This is the inverse shift, so index 0 gives the value 1. The result is cast without
            // checking that it is a defined member.
            return (DataExchangeChannelNumber)(zeroBasedIndex + 1);
        }


        public static LogFileSubFolderId ToSubFolderId(DataExchangeChannelNumber channelNumber)
        {
            switch (channelNumber)
            {
                case DataExchangeChannelNumber.Unknown:
                    return LogFileSubFolderId.None;
                case DataExchangeChannelNumber.ChannelA:
                    return LogFileSubFolderId.ChannelA;
                case DataExchangeChannelNumber.ChannelB:
                    return LogFileSubFolderId.ChannelB;
                case DataExchangeChannelNumber.ChannelC:
                    return LogFileSubFolderId.ChannelC;
                case DataExchangeChannelNumber.ChannelD:
                    return LogFileSubFolderId.ChannelD;
            }

            throw new ArgumentOutOfRangeException(string.Format("DataExchangeChannelNumberUtils::ToSubFolderId  Number = {0}", channelNumber));
        }
    }
}
