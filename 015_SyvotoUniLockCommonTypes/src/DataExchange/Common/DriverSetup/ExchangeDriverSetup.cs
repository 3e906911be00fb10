/*
 * Abstract base for a data-exchange driver's setup, holding its driver info and whether it is
 * active. Subclasses must turn themselves into a dbDataExchange record, a list of
 * dbDataExchangeItem entries and a channel type number. Both constructors and Init go through
 * Init_Exe, so the parameterless path and Init give the same defaults: a new ExchangeDriverInfo
 * and inactive.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    /// <summary>
    /// KnownType lets the data contract serializer accept these concrete types where a member is
    /// declared by a base type or interface.
    /// </summary>
    [KnownType(typeof(ExchangeDriverSetupFilePath))]
    [KnownType(typeof(ExchangeLoginInfo))]
    [KnownType(typeof(ExportDriverSetup))]
    [KnownType(typeof(ImportDriverSetup))]
    [KnownType(typeof(ExchangeDriverName))]
    [KnownType(typeof(ExchangeDriverInfo))]
    [KnownType(typeof(ExchangeDriverId))]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public abstract class ExchangeDriverSetup : SerializableObject, IExchangeDriverSetup, IExchangeDriverSetupConvertItems
    {
        [DataMember]
        public ExchangeDriverInfo Info { get; protected set; }

        [DataMember]
        public Boolean Active { get; set; }

        protected ExchangeDriverSetup(ExchangeDriverInfo info, Boolean active)
        {
            Init_Exe(info, active);
        }

        protected ExchangeDriverSetup() : this(new ExchangeDriverInfo(), false)
        { }

        protected override void Init()
        {
            Init_Exe(new ExchangeDriverInfo(), false);
        }

        private void Init_Exe(ExchangeDriverInfo info, Boolean active)
        {
            // Null info is replaced by a fresh ExchangeDriverInfo, so construction and Init leave
            // Info non-null.
            Info = info ?? new ExchangeDriverInfo();
            Active = active;
        }

        /// <summary>
        /// Each Convert method reports success as a Boolean and delivers its result through the out
        /// parameter.
        /// </summary>
        public abstract Boolean Convert(out dbDataExchange dataExchange);

        public abstract Boolean ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items);

        public abstract Int32 GetChannelType();
    }
}
