/*
 * Adds a filter mode and an ordered list of selected field ids to the base print setup and writes
 * both out as dbPrintSetupItem rows. Construction runs the base constructor first and then this
 * class's private Init_Exe, which copies the field ids into a new list; Init keeps the same order
 * by calling base.Init first. Convert appends rows to the caller's list rather than replacing it,
 * so subclasses call it first and add their own rows after it.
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
    /// Live Data print setup basic
    /// </summary>
    [DataContract(Namespace = Namespaces.Namespace)]
    public abstract class LDPrintSetupBasic : LDPrintSetup, ILDPrintSetupBasic
    {
        /// <summary>
        /// Print setup filter mode
        /// </summary>
        [DataMember]
        public PrintSetupFilterMode FilterMode { get; set; }

        /// <summary>
        /// Selected field ids
        /// </summary>
        [DataMember]
        public List<long> SelectedFieldIds { get; set; }

        /// <summary>
        /// Base constructor
        /// </summary>
        /// <param name="oid">OId</param>
        /// <param name="pcName">PC Name</param>
        /// <param name="operatorOid">Operator Oid</param>
        /// <param name="windowNumber">Window number</param>
        /// <param name="filterMode">Print setup filter mode</param>
        /// <param name="selectedFieldIds">Selected field ids</param>
        protected LDPrintSetupBasic(long oid,
                                    string pcName,
                                    long operatorOid,
                                    UniLockObjectType windowNumber,
                                    PrintSetupFilterMode filterMode,
                                    IEnumerable<long> selectedFieldIds)
            : base(oid,
                   pcName,
                   operatorOid,
                   windowNumber)
        {
            Init_Exe(filterMode,
                     selectedFieldIds);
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
                // One filter-mode row keyed by OID and PrintSetupItemId.FilterMode. Its label
                // joins the window number's enum name with the text, for example "KPunkt Filter
                // mode".
                printSetupItems.Add(new dbPrintSetupItem(OID,
                                                         (int)PrintSetupItemId.FilterMode,
                                                         (int)FilterMode,
                                                         WindowNumber + " Filter mode"));

                // Position counter captured by the lambda, so order++ hands out 0, 1, 2 ... in
                // list order. For example, SelectedFieldIds {7, 3} gives rows (order 0, field 7)
                // and (order 1, field 3), and the factory sorts them back by ItemOrder.
                uint order = 0;
                printSetupItems.AddRange(SelectedFieldIds.Select(field => new dbPrintSetupItem(OID,
                                                                                               (int)PrintSetupItemId.FieldList,
                                                                                               order++,
                                                                                               (int)field,
                                                                                               WindowNumber + " Field")));

                return true;
            }
            catch (Exception) { }

            // Reached only after an exception was caught, for example when SelectedFieldIds or the
            // target list is null. Rows added before the failure stay in the list.
            return false;
        }

        protected override void Init()
        {
            base.Init();

            Init_Exe(PrintSetupFilterMode.Unknown,
                     new List<long>());
        }

        private void Init_Exe(PrintSetupFilterMode filterMode,
                              IEnumerable<long> selectedFieldIds)
        {
            FilterMode = filterMode;
            // Copies the input so later changes to the caller's collection do not reach this
            // setup. A null input throws ArgumentNullException from the List constructor.
            SelectedFieldIds = new List<long>(selectedFieldIds);
        }
    }
}
