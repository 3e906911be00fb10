/*
 * Describes a generic export channel: which channel type it is, which channel number it uses,
 * whether it is active, and which output format it produces. All three constructors and Init route
 * through Init_Exe. Init_Exe fixes ChannelType and builds the ExportOutputFormatSelector that
 * backs OutputFormat. Convert and ConvertItems turn the setup into database rows: one
 * dbDataExchange header plus dbDataExchangeItem entries that the format selector produces.
 * Subclasses such as the Sia setup reuse the constructor chain and override ConvertItems and
 * Clone.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;

using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.Helper;


namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    /// <summary>
    /// Registers every concrete setup type and helper type that can appear where the declared type
    /// is a base or interface. This lets the data contract serializer resolve them when it reads or
    /// writes polymorphic members.
    /// </summary>
    [KnownType(typeof(ExportDriverSetupUniLockObjects))]
    [KnownType(typeof(ExportDriverSetupUniLockLogs))]
    // Salto
    [KnownType(typeof(ExportDriverSetupSaltoUserID))]
    [KnownType(typeof(ExportDriverSetupSalto))]
    [KnownType(typeof(SaltoIntegration.ExportDriverSetupSaltoField))]
    [KnownType(typeof(SaltoIntegration.ExportDriverSetupSaltoFieldMasterData))]
    [KnownType(typeof(SaltoIntegration.ExportDriverSetupSaltoFieldEnabling))]
    [KnownType(typeof(SaltoIntegration.ExportDriverSetupSaltoFieldNumeric))]
    [KnownType(typeof(SaltoIntegration.ExportDriverSetupSaltoFieldUserExpiration))]
    [KnownType(typeof(ExportDriverSetupAccessRegistration))]
    [KnownType(typeof(ExportDriverSetupTransaction))]
    [KnownType(typeof(ExportDriverSetupNortec))]
    [KnownType(typeof(ExportDriverSetupUniLock))]
    [KnownType(typeof(ExportDriverSetupFile))]
    [KnownType(typeof(ExportDriverSetupNox))]
    [KnownType(typeof(ExportDriverSetupSia))]
    [KnownType(typeof(ExportOutputFormatSelector))]

    // [WCF Classes]
    [KnownType(typeof(System.ServiceModel.BasicHttpBinding))]
    [KnownType(typeof(System.Text.UTF8Encoding))]
    [KnownType(typeof(System.Text.DecoderReplacementFallback))]
    [KnownType(typeof(System.Text.EncoderExceptionFallback))]

    [KnownType(typeof(DataContracts.Enums.MasterDataFieldNumber))]

    [DataContract(Namespace = Constants.DataContractNamespace)]
    public class ExportDriverSetup : ExchangeDriverSetup, IExportDriverSetup
    {
        #region Fields
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Builds the ExchangeDriverInfo with DataExchangeType.Export fixed, so every instance of
        /// this hierarchy is tagged as an export driver.
        /// </summary>
        protected ExportDriverSetup(ExportChannelType channelType, DataExchangeChannelNumber channelNumber, bool active, ExportOutputFormats outputFormat) : base(new ExchangeDriverInfo(DataExchangeType.Export, channelType, channelNumber), active)
        {
            Init_Exe(channelType, outputFormat);
        }

        /// <summary>
        /// The parameterless form yields an inactive UniLockLog channel with an Unknown channel
        /// number and Xml output, the same defaults Init applies.
        /// </summary>
        public ExportDriverSetup() : this(ExportChannelType.UniLockLog, DataExchangeChannelNumber.Unknown, false, ExportOutputFormats.Xml)
        {
        }

        /// <summary>
        /// ExportChannelType.None marks a setup that has a channel number but no chosen channel
        /// kind yet.
        /// </summary>
        public ExportDriverSetup(DataExchangeChannelNumber channelNumber) : this(ExportChannelType.None, channelNumber, false, ExportOutputFormats.Xml)
        {
        }

        #endregion Constructors

        #region Methods

        #region IExchangeDriverSetupConvert Members

        /// <summary>
        /// On success it returns true with a new header row. Any exception from the dbDataExchange
        /// constructor is swallowed, leaving dataExchange null and returning false.
        /// </summary>
        public override bool Convert(out dbDataExchange dataExchange)
        {
            dataExchange = null;

            try
            {
                // The enum ChannelType is stored as its Int32 value; GetChannelType returns the
                // same cast.
                dataExchange = new dbDataExchange(Info.Oid, DataExchangeType.Export, (Int32)ChannelType, Info.Id.ChannelNumber, Active);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// The list is created before delegation, so callers get a non-null list even when the
        /// selector reports failure.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
        {
            items = new List<dbDataExchangeItem>();
            return FormatSelector.ConvertItems(persistedResources, Info, items);
        }

        public override int GetChannelType()
        {
            return (int)ChannelType;
        }

        #endregion IExchangeDriverSetupConvert Members


        #region IExchangeDriverSetup Contracts

        /// <summary>
        /// Passes only channel type, channel number, active flag and output format to the protected
        /// constructor.
        /// </summary>
        public virtual IExchangeDriverSetup Clone()
        {
            return new ExportDriverSetup(ChannelType, Info.Id.ChannelNumber, Active, OutputFormat);
        }

        #endregion IExchangeDriverSetup Contracts


        #region IExchangeDriverSetupConvertSelection Contracts

        #endregion IExchangeDriverSetupConvertSelection Contracts

        #region SerializableObject

        /// <summary>
        /// Restores the UniLockLog/Xml defaults after the base reset.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Init_Exe(ExportChannelType.UniLockLog, ExportOutputFormats.Xml);
        }

        /// <summary>
        /// Creates a fresh selector each time, replacing any earlier selector and the output format
        /// it held.
        /// </summary>
        private void Init_Exe(ExportChannelType channelType, ExportOutputFormats outputFormat)
        {
            ChannelType = channelType;

            FormatSelector = new ExportOutputFormatSelector(outputFormat);
        }

        #endregion SerializableObject

        #endregion Methods

        #region IExportDriverSetup Contracts

        [DataMember]
        public ExportChannelType ChannelType { get; private set; }

        /// <summary>
        /// Has no backing field of its own; it reads and writes FormatSelector. That works only
        /// because every constructor and Init create the selector first.
        /// </summary>
        [DataMember]
        public ExportOutputFormats OutputFormat
        {
            get { return FormatSelector.OutputFormat; }
            set { FormatSelector.OutputFormat = value; }
        }

        /// <summary>
        /// Not a data member: the output format reaches serialization only through the OutputFormat
        /// property.
        /// </summary>
        protected ExportOutputFormatSelector FormatSelector { get; set; }

        #endregion IExportDriverSetup Contracts
    }
}
