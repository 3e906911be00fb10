/*
 * Rebuilds typed print setup objects from a dbPrintSetup header row and its list of
 * dbPrintSetupItem rows. Create branches on the header's window number, reads each needed setting
 * from the rows that carry the header's OID, and passes the values to the matching LDPrintSetup
 * subclass constructor. GetItem finds a single row by OID, item id and order, and GetItems
 * collects all rows for one item id. The Get...Value helpers fall back to a default when a row is
 * missing or its value is not flagged valid, so missing rows yield zero, false or empty values
 * rather than errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup
{
    /// <summary>
    /// Print setup factory
    /// </summary>
    public class PrintSetupFactory
    {
        public LDPrintSetup Create(dbPrintSetup setup, List<dbPrintSetupItem> setupItems)
        {
            // Each handled case returns. Window number None gives null, and any other value falls
            // through to the exception below.
            switch (setup.WindowNumber)
            {
                // The person filter mode is read from the same FilterMode row but cast to
                // PrintSetupFilterModePerson. This case also reads a specific group, a specific
                // control point, the form mode, a file name and the field map.
                case UniLockObjectType.Person:
                    {
                        PrintSetupFilterModePerson filterMode;
                        IEnumerable<long> formFieldList;
                        IDictionary<long, long> formFieldDictionary;
                        bool onePrPage;

                        filterMode = GetFilterModePersons(setupItems, setup.OID);
                        // Both specific ids default to 0 when their row is absent.
                        long vSelectedGroup = GetItemNumber(setupItems, setup.OID, PrintSetupItemId.SpecificGroup);
                        long vSelectedControlPoint = GetItemNumber(setupItems, setup.OID, PrintSetupItemId.SpecificControlpoint);
                        PrintSetupFormMode formMode = GetFormMode(setupItems, setup.OID);
                        formFieldList = GetPrintFieldList(setupItems, setup.OID);
                        formFieldDictionary = GetPrintFieldDictionary(setupItems, setup.OID);
                        var fileName = GetItemString(setupItems, setup.OID, PrintSetupItemId.FileName);
                        // Read at ItemOrder 0, like every single-row setting here; a missing row
                        // gives false.
                        onePrPage = GetItemBool(setupItems, setup.OID, PrintSetupItemId.OneObjectPrPage);

                        return new LDPrintSetupPerson(setup.OID,
                                                      setup.PcName,
                                                      setup.OperatorOid,
                                                      filterMode,
                                                      vSelectedGroup,
                                                      vSelectedControlPoint,
                                                      formMode,
                                                      onePrPage,
                                                      formFieldList,
                                                      formFieldDictionary,
                                                      fileName);
                    }
                // The control point case reads the extra-fields switch from the
                // AdditionalFieldsEnabling row and its field map from FieldDictionary rows, both
                // matched by the header's OID.
                case UniLockObjectType.KPunkt:
                    {
                        PrintSetupFilterMode filterMode;
                        IEnumerable<long> formFieldList;
                        IDictionary<long, long> formFieldDictionary;
                        bool onePrPage;

                        filterMode = GetFilterMode(setupItems, setup.OID);
                        formFieldList = GetPrintFieldList(setupItems, setup.OID);
                        bool extraFields =
                            GetItemBool(setupItems, setup.OID, PrintSetupItemId.AdditionalFieldsEnabling);
                        formFieldDictionary = GetPrintFieldDictionary(setupItems, setup.OID);
                        onePrPage = GetItemBool(setupItems, setup.OID, PrintSetupItemId.OneObjectPrPage);

                        return new LDPrintSetupControlpoint(setup.OID,
                                                            setup.PcName,
                                                            setup.OperatorOid,
                                                            filterMode,
                                                            formFieldList,
                                                            extraFields,
                                                            formFieldDictionary,
                                                            onePrPage);
                    }
                // Group, security-level timetable and timetable setups only need the filter mode
                // and the ordered field list.
                case UniLockObjectType.PersonGruppe:
                    {
                        PrintSetupFilterMode filterMode;
                        IEnumerable<long> formFieldList;

                        filterMode = GetFilterMode(setupItems, setup.OID);
                        formFieldList = GetPrintFieldList(setupItems, setup.OID);

                        return new LDPrintSetupGroup(setup.OID,
                                                     setup.PcName,
                                                     setup.OperatorOid,
                                                     filterMode,
                                                     formFieldList);
                    }
                case UniLockObjectType.SikkerhedsniveauTidstabel:
                    {
                        PrintSetupFilterMode filterMode;
                        IEnumerable<long> formFieldList;

                        filterMode = GetFilterMode(setupItems, setup.OID);
                        formFieldList = GetPrintFieldList(setupItems, setup.OID);

                        return new LDPrintSetupSecurityLevelTimetable(setup.OID,
                                                                      setup.PcName,
                                                                      setup.OperatorOid,
                                                                      filterMode,
                                                                      formFieldList);
                    }
                case UniLockObjectType.Tidstabel:
                    {
                        PrintSetupFilterMode filterMode;
                        IEnumerable<long> formFieldList;

                        filterMode = GetFilterMode(setupItems, setup.OID);
                        formFieldList = GetPrintFieldList(setupItems, setup.OID);

                        return new LDPrintSetupTimetable(setup.OID,
                                                         setup.PcName,
                                                         setup.OperatorOid,
                                                         filterMode,
                                                         formFieldList);
                    }
                case UniLockObjectType.None:
                    return null;
            }

            // Thrown for any window number without a case above; the message names the window
            // number.
            throw new ArgumentOutOfRangeException(string.Format("PrintSetupFactory::Create  Number = {0}", setup.WindowNumber));
        }

        private static PrintSetupFilterMode GetFilterMode(IEnumerable<dbPrintSetupItem> setupItems, long oid)
        {
            // A missing or invalid FilterMode row gives 0, which is cast straight to the enum with
            // no range check.
            return (PrintSetupFilterMode)GetItemNumber(setupItems, oid, PrintSetupItemId.FilterMode);
        }

        private static PrintSetupFilterModePerson GetFilterModePersons(IEnumerable<dbPrintSetupItem> setupItems, long oid)
        {
            return (PrintSetupFilterModePerson)GetItemNumber(setupItems, oid, PrintSetupItemId.FilterMode);
        }

        private static PrintSetupFormMode GetFormMode(IEnumerable<dbPrintSetupItem> setupItems, long oid)
        {
            return (PrintSetupFormMode)GetItemNumber(setupItems, oid, PrintSetupItemId.FormMode);
        }

        private static IEnumerable<long> GetPrintFieldList(IEnumerable<dbPrintSetupItem> setupItems, long oid)
        {
            // GetItems returns a filled list, but OrderBy and Select stay deferred until the
            // result is enumerated. Rows are sorted by ItemOrder and read as numbers, and invalid
            // ones become 0. For example, rows (order 1, value 3) and (order 0, value 7) give 7,
            // 3.
            return GetItems(setupItems, oid, PrintSetupItemId.FieldList).OrderBy(i => i.ItemOrder).Select(i => GetNumberValue(i, default(int)));
        }

        private static IDictionary<long, long> GetPrintFieldDictionary(IEnumerable<dbPrintSetupItem> setupItems, long oid)
        {
            var dict = new Dictionary<long, long>();

            foreach (var item in GetItems(setupItems, oid, PrintSetupItemId.FieldDictionary).OrderBy(i => i.ItemOrder))
            {
                // The key is the row's ItemOrder and the value is its number, so two rows with the
                // same ItemOrder make Add throw ArgumentException. For example, rows (order 2,
                // value 15) and (order 0, value 4) give {0: 4, 2: 15}.
                dict.Add(item.ItemOrder, GetNumberValue(item, default(int)));
            }

            return dict;
        }

        private static bool GetItemBool(IEnumerable<dbPrintSetupItem> setupItems, long oid, PrintSetupItemId itemId,
                                        uint itemOrder = 0, bool defaultValue = default(bool))
        {
            // Without an itemOrder argument, only the row with ItemOrder 0 is considered.
            return GetBoolValue(GetItem(setupItems, oid, itemId, itemOrder), defaultValue);
        }

        private static bool GetBoolValue(dbPrintSetupItem item, bool defaultValue = default(bool))
        {
            var val = defaultValue;

            // The value is used only when the row exists and its IsBoolValid flag is set.
            // Otherwise the default is returned, which is false unless another is given.
            if (item != null && item.IsBoolValid)
            {
                val = item.BoolValue;
            }

            return val;
        }

        private static long GetItemNumber(IEnumerable<dbPrintSetupItem> setupItems, long oid, PrintSetupItemId itemId,
                                          uint itemOrder = 0, int defaultValue = default(int))
        {
            return GetNumberValue(GetItem(setupItems, oid, itemId, itemOrder), defaultValue);
        }

        private static long GetNumberValue(dbPrintSetupItem item, int defaultValue = default(int))
        {
            // The int default widens to long, and a row's value counts only when IsNumberValid is
            // set.
            long val = defaultValue;

            if (item != null && item.IsNumberValid)
            {
                val = item.NumberValue;
            }

            return val;
        }

        private static string GetItemString(IEnumerable<dbPrintSetupItem> setupItems, long oid, PrintSetupItemId itemId,
                                            uint itemOrder = 0, string defaultValue = "")
        {
            return GetStringValue(GetItem(setupItems, oid, itemId, itemOrder), defaultValue);
        }

        private static string GetStringValue(dbPrintSetupItem item, string defaultValue = "")
        {
            var val = defaultValue;

            // A missing row, or one whose IsTextValid flag is clear, yields the default, which is
            // an empty string unless another is passed.
            if (item != null && item.IsTextValid)
            {
                val = item.TextValue;
            }

            return val;
        }

        private static dbPrintSetupItem GetItem(IEnumerable<dbPrintSetupItem> setupItems, long oid, PrintSetupItemId itemId,
                                                uint itemOrder = 0)
        {
            dbPrintSetupItem item = null;

            // A null row collection is treated as having no rows.
            if (setupItems != null)
            {
                // SingleOrDefault returns null when no row matches and throws
                // InvalidOperationException when several rows share the same OID, item id and
                // order.
                item = setupItems.Where(i => i.OID == oid && i.ItemId == (int)itemId && i.ItemOrder == itemOrder).SingleOrDefault();
            }
            return item;
        }

        private static IEnumerable<dbPrintSetupItem> GetItems(IEnumerable<dbPrintSetupItem> setupItems, long oid,
                                                              PrintSetupItemId itemId)
        {
            var items = new List<dbPrintSetupItem>();

            if (setupItems != null)
            {
                // Copies every row with this OID and item id into a new list, whatever its
                // ItemOrder; a null collection yields an empty list.
                items.AddRange(setupItems.Where(item => item.OID == oid && item.ItemId == (long)itemId));
            }

            return items;
        }
    }
}
