/*
 * Holds the setup of the Nortec web-service export channel: a number field and a status field
 * chosen from master data, a username and password, an invert-key-code flag, and a fixed server
 * address. Create reads these from stored items keyed by DataExchangeItemIdEnum, using Field12 and
 * Field13 when the field items are missing or invalid. ConvertItems writes them back under the
 * same ids, plus id 14 for the invert flag. Init_Exe stores each field object both in the
 * dictionary and in m_NumberField or m_StatusField, so the property setters change a shared
 * object. Static helpers find the single active Nortec setup in a list and read its field numbers.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using Syvoto.SharedLibrary.TypeExtensions;

    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ExportDriverSetupNortec : ExportDriverSetup, IExchangeLoginInfo, IExchangeDriverHasPath, IExportDriverSetupMasterData, IFilterData, IExportInvertKeyCode
    {
        /// <summary>
        /// Number is 0 and Status is 1, which is how AddOrUpdateMasterDataField reads its int
        /// argument.
        /// </summary>
        public enum MasterDataNortecEnum { Number, Status }

        /// <summary>
        /// invertKeyData defaults to true when the caller leaves it out.
        /// </summary>
        public ExportDriverSetupNortec(DataExchangeChannelNumber channelNumber, bool active, MasterDataFieldNumber numberField, MasterDataFieldNumber statusField, string username, string password, bool invertKeyData = true)
            : this( channelNumber, active, new MasterDataField(numberField), new MasterDataField(statusField), username, password, invertKeyData)
        {
        }

        /// <summary>
        /// The output format is always WebService.
        /// </summary>
        public ExportDriverSetupNortec(DataExchangeChannelNumber channelNumber, bool active, MasterDataField numberField, MasterDataField statusField, string username, string password, bool invertKeyData = true)
            : base(ExportChannelType.Nortec, channelNumber, active, ExportOutputFormats.WebService)
        {
            Init_Exe( numberField, statusField, username, password, invertKeyData);
        }

        /// <summary>
        /// A constant address that backs both ServerUri and Path.
        /// </summary>
        public static string Uri
        {
            get { return "https://www.datpro2.dk/datpro2api.asmx"; }
        }

        /// <summary>
        /// Matches the two MasterDataNortecEnum members.
        /// </summary>
        public static int MasterDataCount
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Missing items or items without a valid number fall back to Field12 for the number and
        /// Field13 for the status.
        /// </summary>
        public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
        {
            var numberField = GetNortecNumberField( setupInfo.GetDataExchangeItem((uint)DataExchangeItemIdEnum.NumberField));
            var statusField = GetNortecStatusField( setupInfo.GetDataExchangeItem((uint)DataExchangeItemIdEnum.StatusField));
            var username = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.Username);
            var password = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.Password);
            var invertKeyCode = setupInfo.GetInvertKeyCode();

            return new ExportDriverSetupNortec(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive, 
                                               new MasterDataField(numberField, true), new MasterDataField(statusField, true), 
                                               username, password, invertKeyCode);
        }

        /// <summary>
        /// The setter changes MasterDataFieldNo on the existing object in place, so m_NumberField
        /// and any list taken from MasterDataFields see the change. If the slot holds null, the
        /// value is dropped and the getter returns None.
        /// </summary>
        [DataMember]
        public MasterDataFieldNumber NumberField
        {
            get
            {
                return GetNumberFieldId();
            }
            set
            {
                SetNumberFieldId(value);
            }
        }
        [DataMember]
        public MasterDataFieldNumber StatusField
        {
            get
            {
                return GetStatusFieldId();
            }
            set
            {
                SetStatusFieldId(value); 
            }
        }

        /// <summary>
        /// The getter always returns Uri.
        /// </summary>
        public string ServerUri
        {
            get
            {
                return Uri;
            }
            set
            {
            }
        }
        /// <summary>
        /// Stored as given and written to ConvertItems as string rows.
        /// </summary>
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
        public string Path
        {
            get
            {
                return ServerUri;
            }
        }

        /// <summary>
        /// Right after Init_Exe, this dictionary holds the same objects as m_NumberField and
        /// m_StatusField. AddOrUpdateMasterDataField replaces only the dictionary entry, so the two
        /// fields can then point at the previous objects.
        /// </summary>
        [DataMember]
        private Dictionary<MasterDataNortecEnum, MasterDataField> m_MasterDataFields;
        [DataMember]
        private MasterDataField m_NumberField;
        [DataMember]
        private MasterDataField m_StatusField;

        public List<MasterDataField> MasterDataFields
        {
            get
            {
                return m_MasterDataFields.Values.ToList();
            }
        }

        [DataMember]
        private bool m_InvertKeyCode;

        public bool InvertKeyCode
        {
            get{ return m_InvertKeyCode; }
            set{ m_InvertKeyCode = value; }
        }

        public bool NullMostSignificantBit { get; set; }

        /// <summary>
        /// A null list gives null. Entries whose ChannelType is Nortec are cast, and inactive ones
        /// or ones that are not this class are skipped. No active match returns null. A second
        /// active match throws ArgumentOutOfRangeException; for example, one inactive and one
        /// active Nortec entry return the active one.
        /// </summary>
        public static ExportDriverSetupNortec GetNortecDriver( List<ExportDriverSetup> dataExportDrivers)
        {
            if (dataExportDrivers == null)
            {
                return null;
            }

            ExportDriverSetupNortec result = null;

            foreach (var dataExportDriver in dataExportDrivers.Where(d => d.ChannelType == ExportChannelType.Nortec))
            {
                var nortecDriver = dataExportDriver as ExportDriverSetupNortec;
                if ((nortecDriver != null) && nortecDriver.Active)
                {
                    if (result != null)
                    {
                        throw new System.ArgumentOutOfRangeException( "Only on driver set for Nortec is allowed");                        
                    }
                    result = nortecDriver;
                }
            }

            return result;
        }

        /// <summary>
        /// Gives None when no active Nortec setup exists. The exception from GetNortecDriver is not
        /// caught here.
        /// </summary>
        public static MasterDataFieldNumber GetStatusField(List<ExportDriverSetup> dataExportDrivers)
        {
            MasterDataFieldNumber statusField = MasterDataFieldNumber.None;

            var nortecDataExportDriver = GetNortecDriver( dataExportDrivers);            
            if (nortecDataExportDriver != null)
            {
                statusField = nortecDataExportDriver.StatusField;
            }

            return statusField;
        }

        /// <summary>
        /// Same lookup as GetStatusField, but reads NumberField.
        /// </summary>
        public static MasterDataFieldNumber GetNumberField(List<ExportDriverSetup> dataExportDrivers)
        {
            MasterDataFieldNumber statusField = MasterDataFieldNumber.None;

            var nortecDataExportDriver = GetNortecDriver( dataExportDrivers);            
            if (nortecDataExportDriver != null)
            {
                statusField = nortecDataExportDriver.NumberField;
            }

            return statusField;
        }

        /// <summary>
        /// The list is assigned only after its initializer completes, so any failure leaves items
        /// null and returns false. The ids come from DataExchangeItemIdEnum, except the literal 14
        /// for the invert flag.
        /// </summary>
        public override bool ConvertItems( ExchangeResources persistedResources,out List<dbDataExchangeItem> items)
        {
            items = null;
            
            try 
            {
                items = new List<dbDataExchangeItem>
                {
                   new dbDataExchangeItem((uint) Info.Oid, (uint)DataExchangeItemIdEnum.NumberField,  (int) GetNumberFieldId(), Info.Name.GetItemDescription("NumberField")),
                   new dbDataExchangeItem((uint) Info.Oid, (uint)DataExchangeItemIdEnum.StatusField, (int) GetStatusFieldId(), Info.Name.GetItemDescription("StatusField")),
                   new dbDataExchangeItem((uint) Info.Oid, (uint)DataExchangeItemIdEnum.Username,  Username, Info.Name.GetItemDescription("Username")),  
                   new dbDataExchangeItem((uint) Info.Oid, (uint)DataExchangeItemIdEnum.Password,  Password, Info.Name.GetItemDescription("Password")),
                   new dbDataExchangeItem((uint) Info.Oid, (uint)DataExchangeItemIdEnum.ServerUri,  ServerUri, Info.Name.GetItemDescription("Server Uri")),
                   new dbDataExchangeItem((uint) Info.Oid,14, InvertKeyCode, Info.Name.GetItemDescription("Invert Keycode")),
                };
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// fieldNo 0 replaces the number slot and 1 replaces the status slot; any other int adds a
        /// key that nothing reads.
        /// </summary>
        public void AddOrUpdateMasterDataField(int fieldNo, MasterDataField field)
        {
            m_MasterDataFields[(MasterDataNortecEnum)fieldNo] = field;
        }

        /// <summary>
        /// These defaults differ from Create's: both fields become None rather than Field12 and
        /// Field13, the credentials are empty, and key inversion is on.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Init_Exe(new MasterDataField(MasterDataFieldNumber.None), new MasterDataField(MasterDataFieldNumber.None), string.Empty, string.Empty, true);
        }

        /// <summary>
        /// Only a present item with a valid number is converted, and the default is handed on to
        /// MasterDataFieldNumberUtils.Get as well.
        /// </summary>
        private static MasterDataFieldNumber GetNortecNumberField(dbDataExchangeItem item, MasterDataFieldNumber defaultFieldNumber = MasterDataFieldNumber.Field12)
        {
            if ((item != null) && item.IsNumberValid)
            {
                return MasterDataFieldNumberUtils.Get(item.NumberValue, defaultFieldNumber);
            }

            return defaultFieldNumber;
        }

        private static MasterDataFieldNumber GetNortecStatusField(dbDataExchangeItem item, MasterDataFieldNumber defaultFieldNumber = MasterDataFieldNumber.Field13)
        {
            if ((item != null) && item.IsNumberValid)
            {
                return MasterDataFieldNumberUtils.Get(item.NumberValue, defaultFieldNumber);
            }

            return defaultFieldNumber;
        }

        /// <summary>
        /// The assignments inside the initializer put the same objects into the dictionary and into
        /// m_NumberField and m_StatusField.
        /// </summary>
        private void Init_Exe(MasterDataField numberField, MasterDataField statusField, string username, string password, bool invertKeyData)
        {
            m_MasterDataFields = new Dictionary<MasterDataNortecEnum, MasterDataField>
            {
                { MasterDataNortecEnum.Number, m_NumberField = numberField },
                { MasterDataNortecEnum.Status, m_StatusField = statusField },
            };

            Username = username;
            Password = password;
            m_InvertKeyCode = invertKeyData;
        }

        private MasterDataFieldNumber GetNumberFieldId()
        {
            return GetFieldId(MasterDataNortecEnum.Number);
        }

        /// <summary>
        /// Both keys are always present after Init_Exe. A null entry gives
        /// MasterDataFieldNumber.None.
        /// </summary>
        private MasterDataFieldNumber GetFieldId(MasterDataNortecEnum field)
        {
            MasterDataFieldNumber masterDataFieldNo = MasterDataFieldNumber.None;

            var masterDataField = m_MasterDataFields[field];

            if (masterDataField != null)
            {
                masterDataFieldNo = masterDataField.MasterDataFieldNo;
            }

            return  masterDataFieldNo;
        }

        private MasterDataFieldNumber GetStatusFieldId()
        {
            return GetFieldId(MasterDataNortecEnum.Status);
        }

        /// <summary>
        /// Changes the shared object in place and ignores the value when the slot is null.
        /// </summary>
        private void SetNumberFieldId(MasterDataFieldNumber value)
        {
            var masterDataField = m_MasterDataFields[MasterDataNortecEnum.Number];                                        
            if (masterDataField != null)
            {
                masterDataField.MasterDataFieldNo = value;                
            }
        }

        private void SetStatusFieldId(MasterDataFieldNumber value)
        {
            var masterDataField = m_MasterDataFields[MasterDataNortecEnum.Status];                  
            if (masterDataField != null)
            {
                masterDataField.MasterDataFieldNo = value;                
            }
        }
    }
}
