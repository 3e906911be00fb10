/*
 * Saves and loads the list of period types and fills in a default set on first load. Load reads
 * all Periodetype objects through the wrapped data layer. When that read reports an empty result,
 * Load builds seven weekday entries with Danish names plus six special days named from resources,
 * then saves them so later loads find them in storage. Save writes inside a transaction scope and
 * copies the OIDs the data layer returns back onto the caller's items. Both public methods turn a
 * DataManipulationException into its carried result and any other exception into a
 * DBAlfRoutinesFileError result, tracing each.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class PeriodTypeManipulator : DataManipulatorBase, IPeriodTypeManipulator
    {
        #region Public Members

        /// <summary>
        /// After a save, the items in periodTypes carry the OIDs the data layer returned for them,
        /// matched by position.
        /// </summary>
        public UniLockDBResult Save(ref List<dbPeriodeType> periodTypes, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // If SavePeriodTypes throws, Complete is skipped and the scope is disposed without
                // being completed.
                using (var ts = TransactionScopeFactory.Get())
                {
                    // Save to the repository
                    SavePeriodTypes(ref periodTypes);

                    // Complete transaction
                    ts.Complete();
                }
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.TimePeriodType));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(out List<dbPeriodeType> periodTypes)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Starts as an empty list, so the out value is set even when loading throws before
            // assigning it.
            periodTypes = new List<dbPeriodeType>();

            try
            {
                // Load from the repository
                LoadPeriodTypes(out periodTypes);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                    result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.TimePeriodType));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }
        #endregion Public Members

        #region Period types

        private void SavePeriodTypes(ref List<dbPeriodeType> periodTypes)
        {
            // A null list is accepted and nothing is saved.
            if (periodTypes != null)
            {
                // If any item has OID 0, every stored period type is deleted before the save, so
                // the given list replaces the stored set. If every item already has a nonzero OID,
                // nothing is deleted first.
                if (periodTypes.Any(periode => periode.OID == 0))
                {
                    DataLayerWrapped.DeleteAllBaseTypeObjects(UniLockObjectType.Periodetype);
                }
                long[] periodeOids = DataLayerWrapped.SaveBaseTypeDomObjects(periodTypes, UniLockObjectType.Periodetype);

                // OIDs are paired with period types by position.
                for (int i = 0; i < Math.Min(periodTypes.Count, periodeOids.GetLength(0)); i++)
                {
                    // If the data layer returns fewer OIDs than there are items, for example 13
                    // items and 12 OIDs, only the first 12 items are updated and the last keeps
                    // its old OID.
                    periodTypes[i].OID = periodeOids[i];
                }
            }
        }

        private void LoadPeriodTypes(out List<dbPeriodeType> periodTypes)
        {
            // Only the OK_EMPTY_RESULT status starts the seeding. For any other status returned
            // here, periodTypes stays as the data layer set it.
            if (DataLayerWrapped.LoadBaseTypeDomObjects(out periodTypes, UniLockObjectType.Periodetype) == UniLockDBResultEnums.OK_EMPTY_RESULT)
            {
                // Weekday names always come from the Danish culture, whatever the server's current
                // culture is.
                CultureInfo danish = CultureInfo.CreateSpecificCulture("da-DK");
                periodTypes = new List<dbPeriodeType>()
                {
                    new dbPeriodeType {DagsType = CalendarPeriodType.Monday, Navn = ULCulture.DayName(DayOfWeek.Monday, danish)},
                    new dbPeriodeType {DagsType = CalendarPeriodType.Tuesday, Navn = ULCulture.DayName(DayOfWeek.Tuesday, danish)},
                    new dbPeriodeType {DagsType = CalendarPeriodType.Wednesday, Navn = ULCulture.DayName(DayOfWeek.Wednesday, danish)},
                    new dbPeriodeType {DagsType = CalendarPeriodType.Thursday, Navn = ULCulture.DayName(DayOfWeek.Thursday, danish)},
                    new dbPeriodeType {DagsType = CalendarPeriodType.Friday, Navn = ULCulture.DayName(DayOfWeek.Friday, danish)},
                    new dbPeriodeType {DagsType = CalendarPeriodType.Saturday, Navn = ULCulture.DayName(DayOfWeek.Saturday, danish)},
                    new dbPeriodeType {DagsType = CalendarPeriodType.Sunday, Navn = ULCulture.DayName(DayOfWeek.Sunday, danish)},
                    new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayA, Navn = UnilockResources.SPECIAL_DAY_A},
                    new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayB, Navn = UnilockResources.SPECIAL_DAY_B},
                    new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayC, Navn = UnilockResources.SPECIAL_DAY_C},
                    new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayD, Navn = UnilockResources.SPECIAL_DAY_D},
                    new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayE, Navn = UnilockResources.SPECIAL_DAY_E},
                    new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayF, Navn = UnilockResources.SPECIAL_DAY_F}
                };
                // All 13 defaults have OID 0, so this save first deletes any stored period types,
                // then stores the entries and fills in their OIDs before the list is returned to
                // the caller.
                SavePeriodTypes(ref periodTypes);
            }
        }

        #endregion Period types

        #region Constructor

        public PeriodTypeManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {

        }

        #endregion Constructor
    }
}
