/*
 * Extends an ExchangeDriverInfo with a setup type and an item order. The private constructor
 * copies the given info through the base constructor, so instances come only from the Get
 * overloads, and each overload sets one or both of the extras.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    [DataContract(Namespace = Namespaces.DataContracts_2010_02_03)]
    public class ExchangeDriverInfoConvert : ExchangeDriverInfo
    {
        public static ExchangeDriverInfoConvert Get(ExchangeDriverInfo info, DataExchangeSetupType setupType, uint itemOrder)
        {
            return new ExchangeDriverInfoConvert(info) { SetupType = setupType, ItemOrder = itemOrder };
        }


        public static ExchangeDriverInfoConvert Get(ExchangeDriverInfo info, DataExchangeSetupType setupType)
        {
            return new ExchangeDriverInfoConvert(info) { SetupType = setupType };
        }


        /// <summary>
        /// Without a setup type argument, SetupType keeps its default, which is the enum's zero
        /// value. Likewise, ItemOrder stays 0 in the overload that takes only a setup type.
        /// </summary>
        public static ExchangeDriverInfoConvert Get(ExchangeDriverInfo info, uint itemOrder)
        {
            return new ExchangeDriverInfoConvert(info) { ItemOrder = itemOrder };
        }


        private ExchangeDriverInfoConvert(ExchangeDriverInfo info) : base(info) { }


        [DataMember]
        public DataExchangeSetupType SetupType { get; private set; }


        [DataMember]
        public uint ItemOrder { get; private set; }
    }
}
