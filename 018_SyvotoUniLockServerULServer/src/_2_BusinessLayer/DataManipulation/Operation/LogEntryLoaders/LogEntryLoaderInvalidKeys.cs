/*
 * Collects persons with invalid access into a list of log entries, in up to two passes that each
 * open their own data context. The first pass flags persons whose keys are all inactive. The
 * second, when licensed, flags persons with GyldighedsStyring 2 whose validity periods have all
 * ended. A shared set of person OIDs stops the second pass from re-adding anyone.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
	public class LogEntryLoaderInvalidKeys : LogEntryLoader
	{
		public LogEntryLoaderInvalidKeys(IDatabaseFactory databaseProvider) : base(databaseProvider)
		{
		}

		/// <summary>
		/// Returns OK on every path, so the outcome is carried only by invalidKeys, which stays
		/// empty when both flags are false.
		/// </summary>
		public UniLockDBResult LoadInvalidKeys(bool notActiveKeys, bool outsideValidityKeys, out List<dbLogEntry> invalidKeys)
		{
			var result = UniLockDBResult.OK;
			invalidKeys = new List<dbLogEntry>();

			var invalidOids = new HashSet<long>();

			if (notActiveKeys)
			{
				using (var db = DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetUniLockDataContext())
                {
                    var query = db.Personer
                        .GroupJoin(db.AccessKey,
                            p => p.OID,
                            k => k.NoegleEjer_OID,
                            (p, keys) => new { OID = p.OID, Navn = p.Navn, keys = keys }
                        )
                        .Where(key => key.keys.All(t => t.Aktiv.HasValue && !t.Aktiv.Value))
                        .ToList();

                    foreach (var el in query)
                    {
                        var data = new dbLogEntry
						{
							PersonOid = el.OID,
							PersonName = el.Navn,
							KeyState = 1L
						};
						invalidKeys.Add(data);
						invalidOids.Add(el.OID);
					}
				}
			}

			// Skipped entirely, even when outsideValidityKeys is true, if the license lacks the
			// validity-periods right.
			if (outsideValidityKeys && ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.ValidityPeriods, false))
            {
				using (var db = DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetUniLockDataContext())
				{
                    var now = System.DateTime.Now;
                    var q = db.Personer
						.GroupJoin(db.ValidityPeriods,
							person => person.OID,
							val => val.Tabel_OID,
							(person, periods) => new { OID = person.OID, Navn = person.Navn, GyldighedsStyring = person.GyldighedsStyring, periods = periods} 
						)
						.AsNoTracking()
                        .Where(person => person.GyldighedsStyring.HasValue &&
							person.GyldighedsStyring.Value == 2 &&
							!person.periods.Any(p => p.TilDatoTid > now))
                        .Select(p => new { p.OID, p.Navn })
                        .ToList();

					var validityPeriodsOids = q;

					foreach (var item in validityPeriodsOids)
					{
						// The first pass takes precedence, so a person already entered with
						// KeyState 1 gets no second entry with KeyState 2.
						if (!invalidOids.Contains(item.OID))
						{
							var data = new dbLogEntry
							{
								PersonOid = item.OID,
								PersonName = item.Navn,
								KeyState = 2L
							};
							invalidKeys.Add(data);
							invalidOids.Add(item.OID);
						}
					}
				}
			}
			return result;
		}
	}
}
