/*
 * Stores and reads per-culture display names for person master-data fields through an Entity
 * Framework context from the data-layer factory. Save inserts or updates each entry, keyed by
 * culture and field number. Load returns the stored entries for one culture. It then adds an entry
 * for each of the seventeen master data field numbers that the collection reports as missing. Each
 * call opens its own context and disposes it at the end. One mapper, created with the repository,
 * copies values in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Data.Entity;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonMasterFieldNaming
{
    public class PersonMasterFieldNamingRepository : IPersonMasterFieldNamingRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly IPersonMasterFieldNamingMapper m_Mapper;

        public PersonMasterFieldNamingRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null factory fails here with ArgumentException, so the methods below use the field
            // without checking it.
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentException("IDatabaseFactory must be provided");
            m_Mapper = new PersonMasterFieldNamingMapper();
        }

        #region IPersonMasterFieldNamingRepository

        /// <summary>
        /// For each entry it finds the row whose culture and field number match the enum values
        /// cast to int. If there is none, it creates and adds a row, then copies the domain values
        /// onto it. It returns OK whenever nothing throws, and an empty list writes nothing.
        /// </summary>
        public UniLockDBResult Save(List<DomPersonMasterFieldNaming> fieldNames)
        {
            using (var conn = m_DatabaseProvider.GetUniLockDataContext())
            {
                foreach (var fieldName in fieldNames)
                {
                    var found = conn.PersonMasterFieldNaming.FirstOrDefault(m => m.Culture == (int) fieldName.Culture && m.FieldNumber == (int) fieldName.FieldNumber);

                    if (found == null)
                    {
                        found = new efPersonMasterFieldNaming();
                        conn.PersonMasterFieldNaming.Add(found);
                    }

                    m_Mapper.MapToEntityObject(fieldName, found);

                    // Saving per entry commits earlier entries even if a later one throws. A later
                    // entry with the same culture and field number then finds the row just
                    // inserted and updates it, so no duplicate row is added.
                    conn.SaveChanges();
                }

                return UniLockDBResult.OK;
            }
        }

        /// <summary>
        /// The output collection is always created, so callers get a non-null result even when the
        /// table has no rows for the culture. The method returns OK whenever nothing throws.
        /// </summary>
        public UniLockDBResult Load(out DomPersonMasterFieldNamingCollection fieldNames, FieldNameCulture culture)
        {
            fieldNames = new DomPersonMasterFieldNamingCollection();

            using (var conn = m_DatabaseProvider.GetUniLockDataContext())
            {
                var foundFieldNames = conn.PersonMasterFieldNaming.Where(s => s.Culture == (int) culture);

                foreach (var found in foundFieldNames)
                {
                    fieldNames.Elements.Add(m_Mapper.MapToDomainObject(found));
                }

                // Padding step, for example: if only MasterData1 and MasterData3 are stored, the
                // fifteen other numbers each get an entry. Those entries set only FieldNumber and
                // Culture and leave the other properties at their defaults.
                foreach (var masterDataFieldNumber in GetMasterDataFieldNumbers())
                {
                    var foundFieldName = string.Empty;

                    if (!fieldNames.LookupField(masterDataFieldNumber, out foundFieldName))
                    {
                        var domPersonMasterFieldNaming = new DomPersonMasterFieldNaming
                        {
                            FieldNumber = masterDataFieldNumber,
                            Culture = culture
                        };

                        fieldNames.Elements.Add(domPersonMasterFieldNaming);
                    }
                }

                return UniLockDBResult.OK;
            }
        }

        #endregion IPersonMasterFieldNamingRepository

        /// <summary>
        /// Fixed set of field numbers that Load fills in, in ascending order. A new list is built
        /// on each call.
        /// </summary>
        private IEnumerable<MasterDataFieldNumber> GetMasterDataFieldNumbers()
        {
            return new List<MasterDataFieldNumber>
            {
                MasterDataFieldNumber.MasterData1, 
                MasterDataFieldNumber.MasterData2,
                MasterDataFieldNumber.MasterData3,
                MasterDataFieldNumber.MasterData4,
                MasterDataFieldNumber.MasterData5,
                MasterDataFieldNumber.MasterData6,
                MasterDataFieldNumber.MasterData7,
                MasterDataFieldNumber.MasterData8,
                MasterDataFieldNumber.MasterData9,
                MasterDataFieldNumber.MasterData10,
                MasterDataFieldNumber.MasterData11,
                MasterDataFieldNumber.MasterData12,
                MasterDataFieldNumber.MasterData13,
                MasterDataFieldNumber.MasterData14,
                MasterDataFieldNumber.MasterData15,
                MasterDataFieldNumber.MasterData16,
                MasterDataFieldNumber.MasterData17
            };
        }
    }
}
