/*
 * Holds the user-id setting of a Salto export, made of an active flag and at most one master data
 * field. ExportDriverSetupSalto keeps one instance and calls ConvertItems on it to add two items.
 * ExportDriverSetupSalto.Create reads those items back and uses item order 4 for the field number.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using ExchangeInt = Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using PropertySpecificInt = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExportDriverSetupSaltoUserID : ExportDriverSetup, ExchangeInt.IExchangeConvertItems, IExportDriverSetupMasterDataActive, IExportDriverSetupMasterData, Filter.IFilterData
    {
        /// <summary>
        /// Always built as an active Salto CSV setup. userIdActive only sets MasterDataActive, and
        /// a null field leaves the setup without a user id.
        /// </summary>
        public ExportDriverSetupSaltoUserID(Common.DataExchangeChannelNumber channelNumber, bool userIdActive = true, MasterDataField userIdField = null)
            : base(ExportChannelType.Salto, channelNumber, true, ExportOutputFormats.CSV)
        {
            MasterDataActive = userIdActive;
            m_UserId = userIdField;
        }

        
        [DataMember()]
        public List<MasterDataField> MasterDataFields
        {
            // Returns a new list with zero or one entry, so changes to the returned list do not
            // reach m_UserId.
            get
            {
                List<MasterDataField> masterFields = new List<MasterDataField>();
                if (m_UserId != null)
                {
                    masterFields.Add(m_UserId);
                }
                return masterFields;
            }
            private set
            {
                // Only a one-element list replaces the field; an empty or longer list leaves the
                // current value in place.
                if (value.Count == 1)
                {
                    m_UserId = value[0];
                }
            }
        }
        private MasterDataField m_UserId;


        
        [DataMember()]
        public bool MasterDataActive { get; set; }

        public bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            try
            {
                items.Add(new dbDataExchangeItem(info.Oid, (uint) PropertySpecificInt.MasterDataUseOneField, MasterDataActive, info.Name.GetItemDescription("Active")));
                // Written at item order 4, the same order ExportDriverSetupSalto.Create passes to
                // GetMasterDataFieldNumber; a missing field is written as None.
                items.Add(new dbDataExchangeItem(info.Oid, (uint) PropertySpecificInt.MasterDataUseFieldNo,
                    (int) GetMasterDataField(), info.Name.GetItemDescription("MasterDataField"), 4));
                return true;
            }
            catch (System.Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// fieldNo is ignored, and the single field is replaced whatever number is given.
        /// </summary>
        public void AddOrUpdateMasterDataField(int fieldNo, MasterDataField field)
        {
            m_UserId = field;
        }


        private MasterDataFieldNumber GetMasterDataField()
        {
            var masterDataField = MasterDataFieldNumber.None;
            if (m_UserId != null)
            {
                masterDataField = m_UserId.MasterDataFieldNo;
            }
            return masterDataField;
        }
    }
}
