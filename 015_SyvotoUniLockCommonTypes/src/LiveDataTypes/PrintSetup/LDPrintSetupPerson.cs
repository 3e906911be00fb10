/*
 * Holds the filter, form and output settings of the persons print window and flattens them into
 * dbPrintSetupItem rows. Both constructors and the Init override go through Init_Exe, so every
 * path sets all eight settings and copies the field collections. Convert appends one row per
 * scalar setting with a fixed numeric code, one row per selected long-form field and one per
 * short-form entry. It reports success as a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup
{
    /// <summary>
    /// Provides a print setup for the 'persons' print-window setup.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = LiveDataHelper.DataContractNameSpaceString)]
    public class LDPrintSetupPerson : LDPrintSetup, ILDPrintSetupPerson
    {
        public LDPrintSetupPerson(long oid, string pcName, long operatorOid, PrintSetupFilterModePerson filterMode, long groupOid, long controlpointOid, PrintSetupFormMode formMode,
            bool oneObjectPrPage, IEnumerable<long> selectedLongFormFieldIds, IDictionary<long, long> selectedShortFormFieldIds, string fileName) : 
                base(oid, pcName, operatorOid, UniLockObjectType.Person)
        {
            // All settings are assigned through Init_Exe, so this constructor and Init keep the
            // same copying behaviour.
            Init_Exe(filterMode, groupOid, controlpointOid, formMode, oneObjectPrPage, selectedLongFormFieldIds, selectedShortFormFieldIds, fileName);
        }

        /// <summary>
        /// Constructor with default values.
        /// </summary>
        public LDPrintSetupPerson() :
            this(0, string.Empty, 0, PrintSetupFilterModePerson.Unknown, 0, 0, PrintSetupFormMode.Unknown, false, new List<long>(), new Dictionary<long, long>(), string.Empty)
        {
        }

        /// <summary>
        /// Return Filter Mode
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public PrintSetupFilterModePerson FilterMode { get; set; }

        /// <summary>
        /// Return GroupOid
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long GroupOid { get; set; }

        /// <summary>
        /// Written by Convert under code 6 and, like GroupOid, cast to int there.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long ControlpointOid { get; set; }

        /// <summary>
        /// PersonForm, LongForm or ShortForm
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public PrintSetupFormMode FormMode { get; set; }

        /// <summary>
        /// Print one object per page
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool OneObjectPrPage { get; set; }

        /// <summary>
        /// Selected field ids for Long Person Form
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public List<long> SelectedLongFormFieldIds { get; set; }

        /// <summary>
        /// Selected field ids for Short Person Form
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Dictionary<long, long> SelectedShortFormFieldIds { get; set; } // Key: Short form field id, Value: OID

        /// <summary>
        /// File name where report is printed (PDF)
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Returns the selected Person's OID, by the specified field-index (index is zero-based).
        /// <para>If nothing is found, then returns '0'.</para>
        /// </summary>
        public long GetShortFormFieldId(uint index)
        {
            // TryGetValue sets selectedOid to 0 when the key is absent, which gives the documented
            // '0' result. The uint index widens to a long key, so index 2 looks up key 2.
            long selectedOid;
            SelectedShortFormFieldIds.TryGetValue(index, out selectedOid);
            return selectedOid;                
        }

        protected override void Init()
        {
            // Resets base state first, then applies the same defaults as the parameterless
            // constructor.
            base.Init();
            Init_Exe(PrintSetupFilterModePerson.Unknown, 0, 0, PrintSetupFormMode.Unknown, false, new List<long>(), new Dictionary<long, long>(), string.Empty);
        }

        private void Init_Exe(PrintSetupFilterModePerson filterMode, long groupOid, long controlpointOid, PrintSetupFormMode formMode, bool oneObjectPrPage,
                                IEnumerable<long> selectedLongFormFieldIds, IDictionary<long, long> selectedShortFormFieldIds, string fileName)
        {
            FilterMode = filterMode;
            GroupOid = groupOid;
            ControlpointOid = controlpointOid;
            FormMode = formMode;
            OneObjectPrPage = oneObjectPrPage;
            // Copies into new collections, so later changes to the caller's sequence or dictionary
            // don't reach this setup. A null argument makes these constructors throw
            // ArgumentNullException.
            SelectedLongFormFieldIds = new List<long>(selectedLongFormFieldIds);
            SelectedShortFormFieldIds = new Dictionary<long, long>(selectedShortFormFieldIds);
            FileName = fileName;
        }

        public override bool Convert(ref List<dbPrintSetupItem> printSetupItems)
        {
            try
            {
                // Codes per setting: 1 filter mode, 5 group, 6 control point, 2 form mode, 9
                // one-object-per-page, 3 long-form field, 4 short-form field, 8 file name. The
                // long OIDs are cast to int.
                printSetupItems.Add(new dbPrintSetupItem(OID, 1, (int)FilterMode, WindowNumber + " Filter mode"));
                printSetupItems.Add(new dbPrintSetupItem(OID, 5, (int)GroupOid, WindowNumber + " Group OID"));
                printSetupItems.Add(new dbPrintSetupItem(OID, 6, (int)ControlpointOid, WindowNumber + " Controlpoint OID"));
                printSetupItems.Add(new dbPrintSetupItem(OID, 2, (int)FormMode, WindowNumber + " Form mode"));
                printSetupItems.Add(new dbPrintSetupItem(OID, 9, OneObjectPrPage, WindowNumber + " 1 Object/page"));
                uint i = 0;
                // i is captured by the lambda, and AddRange enumerates the Select at once, so
                // indices follow list order: fields [10, 20] give rows (3, 0, 10) and (3, 1, 20).
                printSetupItems.AddRange(SelectedLongFormFieldIds.Select(@field => new dbPrintSetupItem(OID, 3, i++, (int)@field, WindowNumber + " Long form field")));
                // Each short-form entry's key is stored as the index and its OID value as the int,
                // so {0: 77} gives row (4, 0, 77).
                printSetupItems.AddRange(SelectedShortFormFieldIds.Select(@field => new dbPrintSetupItem(OID, 4, @field.Key, (int)@field.Value, WindowNumber + " Short form field")));
                // No file-name row is written when FileName is null or empty.
                if (!string.IsNullOrEmpty(FileName))
                {
                    printSetupItems.Add(new dbPrintSetupItem(OID, 8, FileName, WindowNumber + " File name"));
                }
                return true;
            }
            catch (Exception)
            {
            }
            // Any exception yields false, and rows already added before the exception stay in
            // printSetupItems.
            return false;
        }
    }
}
