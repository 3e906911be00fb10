/*
 * Stores and reads the person search name setup, a list of field-number entries that each point to
 * a master data field. It uses a mapper created in the constructor and a new data context for
 * every call. Save inserts or updates each entry by FieldNumber and commits after each one. Load
 * returns the stored entries or, when there are not exactly four, four NotUsed defaults. No
 * exceptions are caught, so failures reach the caller, and OK is returned only when a method
 * completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Types;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonSearchNameSetup
{
    public class PersonSearchNameSetupRepository : IPersonSearchNameSetupRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly IPersonSearchNameSetupMapper m_Mapper;

        public PersonSearchNameSetupRepository(IDataLayerOperationFactory databaseProvider)
        {
            // The constructor rejects a null factory with ArgumentException, so later calls can
            // use it without a check.
            m_DatabaseProvider = databaseProvider ??
                                 throw new ArgumentException("IDatabaseFactory must be provided");

            m_Mapper = new PersonSearchNameSetupMapper();
        }

        public UniLockDBResult Save(List<DomPersonMasterFieldSetup> searchNameSetups)
        {
            using (var database = m_DatabaseProvider.GetUniLockDataContext())
            {
                foreach (var searchNameSetup in searchNameSetups)
                {
                    var efSearchNameSetup = database.PersonSearchNameSetup
                        .FirstOrDefault(m =>
                            m.FieldNumber == searchNameSetup.FieldNumber);

                    // When no row has this FieldNumber yet, a new entity is added with the next
                    // OID; otherwise the mapper overwrites the tracked existing row.
                    if (efSearchNameSetup == null)
                    {
                        // The largest existing OID plus one, or the base OID for
                        // PersonSearchNameSetup plus one when the table is empty; stored OIDs 3
                        // and 4 would give 5.
                        var nextOID = (database.PersonSearchNameSetup.Any()
                                          ? database.PersonSearchNameSetup.Select(o => o.OID).Max()
                                          : UniLockOID.GetBaseOID(UniLockObjectType.PersonSearchNameSetup)) + 1;

                        efSearchNameSetup = new efPersonSearchNameSetup()
                        {
                            OID = nextOID
                        };

                        database.PersonSearchNameSetup.Add(efSearchNameSetup);
                    }

                    m_Mapper.MapToEntityObject(searchNameSetup, efSearchNameSetup);
                    // Committing per entry lets the following Max query see rows just added, which
                    // keeps OIDs distinct within one call.
                    database.SaveChanges();
                }

                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Load(out List<DomPersonMasterFieldSetup> searchNameSetups)
        {
            searchNameSetups = new List<DomPersonMasterFieldSetup>();
            using (var database = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Rows are mapped while the context is still open, because the enumeration runs
                // against it.
                foreach (var efSearchNameSetup in database.PersonSearchNameSetup)
                {
                    searchNameSetups.Add(m_Mapper.MapToDomainObject(efSearchNameSetup));
                }
            }

            // Exactly four entries are expected; a partial or empty table is replaced wholesale by
            // the defaults rather than merged with them.
            if (searchNameSetups.Count != 4)
            {
                DefaultSearchNameSetup(out searchNameSetups);
            }

            return UniLockDBResult.OK;
        }

        private void DefaultSearchNameSetup(out List<DomPersonMasterFieldSetup> searchNameSetups)
        {
            searchNameSetups = new List<DomPersonMasterFieldSetup>()
            {
                new DomPersonMasterFieldSetup()
                {
                    FieldNumber = 0,
                    MasterDataFieldNumber = MasterDataFieldNumber.NotUsed
                },
                new DomPersonMasterFieldSetup()
                {
                    FieldNumber = 1,
                    MasterDataFieldNumber = MasterDataFieldNumber.NotUsed
                },
                new DomPersonMasterFieldSetup()
                {
                    FieldNumber = 2,
                    MasterDataFieldNumber = MasterDataFieldNumber.NotUsed
                },
                new DomPersonMasterFieldSetup()
                {
                    FieldNumber = 3,
                    MasterDataFieldNumber = MasterDataFieldNumber.NotUsed
                },
            };
        }
    }
}
