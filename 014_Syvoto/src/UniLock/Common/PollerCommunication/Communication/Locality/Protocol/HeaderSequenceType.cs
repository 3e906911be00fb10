/*
 * Step indices for the receive parser. Values 0 to 10 walk a framed packet through its sync bytes,
 * DC20 ID, string number, length, command, data and checksum. Values 11 to 20 cover the version 2
 * address block: its type and length, then the high and low bytes of the receiver and sender net
 * and unit IDs.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public enum HeaderSequenceType
    {
        SynCharHigh = 0,
        SynCharLow = 1,
        DC20ID = 2,
        StringNumber = 3,
        StringLengthHigh = 4,
        StringLengthLow = 5,
        CommandHigh = 6,
        CommandLow = 7,

        Data = 8,

        ChecksumHigh = 9,
        ChecksumLow = 10,

        Ver2AddressType = 11,
        Ver2AddressLength = 12,

        Ver2AddressReceiverNetIDHi = 13,
        Ver2AddressReceiverNetIDLo = 14,
        Ver2AddressReceiverUnitIDHi = 15,
        Ver2AddressReceiverUnitIDLo = 16,

        Ver2AddressSenderNetIDHi = 17,
        Ver2AddressSenderNetIDLo = 18,
        Ver2AddressSenderUnitIDHi = 19,
        Ver2AddressSenderUnitIDLo = 20,

        /// <summary>
        /// The names the protocol parsers use for the same steps.
        /// </summary>
        Sync1 = SynCharHigh,
        /// <summary>
        /// The aliases reuse the base values, so for example NotReceiving, Sync1 and NotInitialized
        /// are all 0 and compare equal. A C# switch rejects two case labels with the same value, so
        /// it can hold only one name per value. Alias names do not follow the base order:
        /// StringNumberReceived is 5 and StringLengthReceived is 7.
        /// </summary>
        Sync2 = SynCharLow,
        NotReceiving = SynCharHigh,
        Start1Rcvd = SynCharLow,
        HeaderSequenceTypeHeaderHigh = SynCharHigh,
        HeaderSequenceTypeHeaderLow = SynCharLow,
        HeaderSequenceTypeData = Data,
        NotInitialized = SynCharHigh,
        StringStartReceived = DC20ID,
        StxReceived = StringNumber,
        StringNumberReceived = StringLengthLow,
        StringLengthReceived = CommandLow,
        CommandReceived = Data,
        DataReceived = ChecksumLow,
        DataStringLen1 = StringLengthHigh,
        DataStringLen2 = StringLengthLow,
        DataCommand1 = CommandHigh,
        DataCommand2 = CommandLow,
        DataInfo = Data,
        AddressType = Ver2AddressType,
        AddressLength = Ver2AddressLength,
        ReceiverNetIdHigh = Ver2AddressReceiverNetIDHi,
        ReceiverNetIdLow = Ver2AddressReceiverNetIDLo,
        ReceiverUnitIdHigh = Ver2AddressReceiverUnitIDHi,
        ReceiverUnitIdLow = Ver2AddressReceiverUnitIDLo,
        SenderNetIdHigh = Ver2AddressSenderNetIDHi,
        SenderNetIdLow = Ver2AddressSenderNetIDLo,
        SenderUnitIdHigh = Ver2AddressSenderUnitIDHi,
        SenderUnitIdLow = Ver2AddressSenderUnitIDLo
    }
}
