/*
 * Stores and reads the person picture path setup, a set of field-number entries mapped to master
 * data fields. It uses a mapper built in the constructor and a fresh data context for each call.
 * Save upserts each entry by FieldNumber and assigns a new OID when no row exists. Load falls back
 * to five unused default entries when the table does not hold exactly five rows. Neither method
 * catches exceptions, and both return OK whenever they complete.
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

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonPicturePathSetup
{
    public class PersonPicturePathSetupRepository : IPersonPicturePathSetupRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly IPersonPicturePathSetupMapper m_Mapper;

        public PersonPicturePathSetupRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null factory makes construction fail at once with ArgumentException, instead of
            // failing at the first Save or Load.
            m_DatabaseProvider = databaseProvider ??
                                 throw new ArgumentException("IDatabaseFactory must be provided");

            m_Mapper = new PersonPicturePathSetupMapper();
        }

        public UniLockDBResult Save(List<DomPersonMasterFieldSetup> picturePathSetups)
        {
            using (var database = m_DatabaseProvider.GetUniLockDataContext())
            {
                foreach (var picturePathSetup in picturePathSetups)
                {
                    // Entries are matched by FieldNumber, not by OID; an existing row is updated
                    // in place through change tracking.
                    var efPicturePathSetup = database.PersonPicturePathSetup
                        .FirstOrDefault(m =>
                            m.FieldNumber == picturePathSetup.FieldNumber);

                    if (efPicturePathSetup == null)
                    {
                        // The new OID is the largest stored OID plus one, or the type's base OID
                        // plus one when the table is empty; for example, stored OIDs 7 and 9 give
                        // 10.
                        var nextOID = (database.PersonPicturePathSetup.Any()
                                          ? database.PersonPicturePathSetup.Select(o => o.OID).Max()
                                          : UniLockOID.GetBaseOID(UniLockObjectType.PersonPicturePathSetup)) + 1;

                        efPicturePathSetup = new efPersonPicturePathSetup()
                        {
                            OID = nextOID
                        };

                        database.PersonPicturePathSetup.Add(efPicturePathSetup);
                    }

                    m_Mapper.MapToEntityObject(picturePathSetup, efPicturePathSetup);
                    // Saving inside the loop makes the new row visible to the next Max query; with
                    // a single SaveChanges after the loop, two new entries in one call would get
                    // the same OID.
                    database.SaveChanges();
                }

                return UniLockDBResult.OK;
            }
        }

        public UniLockDBResult Load(out List<DomPersonMasterFieldSetup> picturePathSetups)
        {
            picturePathSetups = new List<DomPersonMasterFieldSetup>();
            using (var database = m_DatabaseProvider.GetUniLockDataContext())
            {
                foreach (var efSearchNameSetup in database.PersonPicturePathSetup)
                {
                    picturePathSetups.Add(m_Mapper.MapToDomainObject(efSearchNameSetup));
                }
            }

            // 5 fields in the setup
            if (picturePathSetups.Count != 5)
            {
                DefaultPicturePathSetup(out picturePathSetups);
            }
            
            return UniLockDBResult.OK;
        }

        private void DefaultPicturePathSetup(out List<DomPersonMasterFieldSetup> picturePathSetups)
        {
            // Field numbers 0 to 4, each set to NotUsed.
            picturePathSetups = new List<DomPersonMasterFieldSetup>()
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
                }, new DomPersonMasterFieldSetup()
                {
                    FieldNumber = 4,
                    MasterDataFieldNumber = MasterDataFieldNumber.NotUsed
                },
            };
        }
    }
}
