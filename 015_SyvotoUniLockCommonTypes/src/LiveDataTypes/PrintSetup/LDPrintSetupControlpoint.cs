/*
 * Print setup for the control point window. Its constructors fix the window number to
 * UniLockObjectType.KPunkt, and besides the filter mode and field list it carries an extra-fields
 * switch, a map of extra field ids and a one-object-per-page flag. Constructors pass the shared
 * values to LDPrintSetupBasic and then store the three extra settings through this class's
 * Init_Exe, which copies the dictionary. Convert appends the base rows first and this class's rows
 * after them, and GetExtraFieldId looks an index up in the extra field map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup
{
    /// <summary>
    /// Live Data print setup for control points
    /// </summary>
    [DataContract(Namespace = Namespaces.Namespace)]
    public class LDPrintSetupControlpoint : LDPrintSetupBasic, ILDPrintSetupControlpoint
    {
        /// <summary>
        /// Extra fields enabled
        /// </summary>
        [DataMember]
        public bool ExtraFieldsEnabled { get; set; }

        /// <summary>
        /// Selected extra field id list
        /// </summary>
        [DataMember]
        public Dictionary<long, long> SelectedExtraFieldIds { get; set; }

        /// <summary>
        /// Printering ein Objekt pro Seite 
        /// </summary>
        [DataMember]
        public bool OneObjectPrPage { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oid">OId</param>
        /// <param name="pcName">PC Name</param>
        /// <param name="operatorOid">Operator Oid</param>
        /// <param name="filterMode">Print setup filter mode</param>
        /// <param name="selectedFieldIds">Selected field ids</param>
        /// <param name="extraFieldsEnabled">Extra fields enabled</param>
        /// <param name="selectedExtraFieldIds">Selected extra field id dictionary</param>
        /// <param name="oneObjectPerPage">In den Skriver gedrucked et objekt pr. side</param>
        public LDPrintSetupControlpoint(long oid,
                                        string pcName,
                                        long operatorOid,
                                        PrintSetupFilterMode filterMode,
                                        IEnumerable<long> selectedFieldIds,
                                        bool extraFieldsEnabled,
                                        IDictionary<long, long> selectedExtraFieldIds,
                                        bool oneObjectPerPage)
            : base(oid,
                   pcName,
                   operatorOid,
                   UniLockObjectType.KPunkt,
                   filterMode,
                   selectedFieldIds)
        {
            // Runs after the LDPrintSetupBasic constructor has already set the identity, filter
            // mode and field list.
            Init_Exe(extraFieldsEnabled,
                     selectedExtraFieldIds,
                     oneObjectPerPage);
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LDPrintSetupControlpoint()
            : this(0L,
                   string.Empty,
                   0L,
                   PrintSetupFilterMode.Unknown,
                   new List<long>(),
                   false,
                   new Dictionary<long, long>(),
                   false)
        {
        }

        /// <summary>
        /// Convert to database object
        /// </summary>
        /// <param name="printSetupItems">Print setup item list</param>
        /// <returns><c>true</c>/<c>false</c></returns>
        public override bool Convert(ref List<dbPrintSetupItem> printSetupItems)
        {
            try
            {
                // Writes the filter-mode and field-list rows first, so this setup's rows begin
                // with the same rows a plain LDPrintSetupBasic produces.
                base.Convert(ref printSetupItems);

                printSetupItems.Add(new dbPrintSetupItem(OID,
                                                         (int)PrintSetupItemId.AdditionalFieldsEnabling,
                                                         ExtraFieldsEnabled,
                                                         WindowNumber + " Extra fields enabling"));

                // Adds one row per dictionary entry, carrying the entry's key and its value cast
                // to int. Entries follow the dictionary's own enumeration order, with no sorting
                // step.
                printSetupItems.AddRange(SelectedExtraFieldIds.Select(field => new dbPrintSetupItem(OID,
                                                                                                   (int)PrintSetupItemId.AdditionalFieldId,
                                                                                                   field.Key, // Extra field ID
                                                                                                   (int)field.Value, // UniLock Field
                                                                                                   WindowNumber + " Extra field")));

                // Appended last, after every extra field row.
                printSetupItems.Add(new dbPrintSetupItem(OID,
                                                         (int)PrintSetupItemId.OneObjectPrPage,
                                                         OneObjectPrPage,
                                                         WindowNumber + " 1 Object/page"));

                return true;
            }
            catch (Exception) { }

            // Reached when any step throws; rows appended before the failure remain in the
            // caller's list.
            return false;
        }

        /// <summary>
        /// Looks the index up as a long key in SelectedExtraFieldIds, and a missing key leaves
        /// TryGetValue's out value at 0. For a map {2: 15}, index 2 returns 15 and index 5 returns
        /// 0.
        /// </summary>
        public long GetExtraFieldId(uint index)
        {
            long extraFieldId;
            SelectedExtraFieldIds.TryGetValue(index, out extraFieldId);

            return extraFieldId;
        }

        /// <summary>
        /// Resets the base state first, then sets extra fields off, an empty map and
        /// one-object-per-page off.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Init_Exe(false,
                     new Dictionary<long, long>(),
                     false);
        }

        private void Init_Exe(bool extraFieldsEnabled,
                              IDictionary<long, long> selectedExtraFieldIds,
                              bool oneObjectPerPage)
        {
            ExtraFieldsEnabled = extraFieldsEnabled;
            // Copied into a new dictionary so the caller's map is not shared. A null argument
            // throws ArgumentNullException.
            SelectedExtraFieldIds = new Dictionary<long, long>(selectedExtraFieldIds);
            OneObjectPrPage = oneObjectPerPage;
        }
    }
}
