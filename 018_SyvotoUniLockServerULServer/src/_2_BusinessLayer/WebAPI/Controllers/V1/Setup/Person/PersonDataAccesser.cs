/*
 * Handles create, read and update for persons by converting between a PersonDto and an LDPerson
 * live-data object. Each LDPerson is built from a dbPerson record plus master data and lists of
 * keys, direct access rights, groups, group validity periods and validity periods. Create fills
 * empty shells, GetById wraps what Load returns, and Update maps the DTO onto the loaded object
 * before saving. Every save gets session info built from the base class's Client and OwinRequest.
 * A failed database result is copied into the returned result with ParseDbResult, and on success
 * the result stays empty except for RootDto on reads.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Person
{
    public class PersonDataAccesser : DataAccesserBase<PersonDto>
    {

        private IPersonManipulator m_Datasource;
        private IPersonDtoMapper m_Mapper;

        /// <summary>
        /// The base constructor runs first and gets ulObjectManipulator, utility and the Person
        /// object type. The checks below then reject a null for any of the four arguments.
        /// </summary>
        public PersonDataAccesser(IPersonManipulator datasource, IPersonDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.Person)
        {

            if (datasource == null)
            {
                throw new ArgumentNullException("datasource");
            }
            if (mapper == null)
            {
                throw new ArgumentNullException("mapper");
            }
            if (ulObjectManipulator == null)
            {
                throw new ArgumentNullException("ulObjectManipulator");
            }
            if (utility == null)
            {
                throw new ArgumentNullException("utility");
            }
            this.m_Mapper = mapper;
            this.m_Datasource = datasource;
        }

        /// <summary>
        /// Gets or sets the mapper.
        /// </summary>
        /// <value>The mapper.</value>
        public IPersonDtoMapper Mapper
        {
            get { return this.m_Mapper; }
            // Create, GetById and Update all read the mapper through this property, so setting it
            // replaces the constructor's mapper for every later call.
            set { this.m_Mapper = value; }
        }

        /// <summary>
        /// On success, id is set to the Guid held by the live-data object after mapping. On failure
        /// it is Guid.Empty and the result carries the parsed database error.
        /// </summary>
        public override IDataAccessorResult Create(PersonDto ressourceDto, out Guid id)
        {
            IDataAccessorResult result = new DataAccessorResult();
            //Create empty shells for saving
            dbPerson databasePerson = new dbPerson();
            LDPersonMasterData databasePersonMasterData = new LDPersonMasterData();
            List<dbNoegle> databasePersonKeys = new List<dbNoegle>();
            List<dbPersonDirectAccessRight> databaseAccessRights = new List<dbPersonDirectAccessRight>();
            List<dbPersonGruppe> databasePersonGroups = new List<dbPersonGruppe>();
            List<dbGroupAccessRightValidityPeriods> databasePersonGroupValidityPeriods = new List<dbGroupAccessRightValidityPeriods>();
            List<dbGyldighedsPeriode> databasePersonValidityPeriods = new List<dbGyldighedsPeriode>();

            // databasePersonKeys is the same list object that the padding loop below adds to.
            LDPerson databasePersonLivedata = new LDPerson(databasePerson, databasePersonKeys, databasePersonMasterData, true, databasePersonValidityPeriods, databasePersonGroups, databasePersonGroupValidityPeriods, databaseAccessRights);
            // The key list starts empty, so this adds exactly four entries numbered (KeyNumber)0,
            // 1, 2 and 3. Each one is tied to databasePerson.OID and has empty strings, 0 and
            // false.
            while (databasePersonKeys.Count < 4)
            {
                databasePersonKeys.Add(new dbNoegle(databasePerson.OID, string.Empty, string.Empty, 0, false, (KeyNumber)databasePersonKeys.Count));
            }

            // The flag is true here and false in Update. Because of ref, the mapper may replace
            // the live-data object, and the Guid read below comes from whatever object it leaves
            // there.
            Mapper.MapToDomain(ressourceDto, ref databasePersonLivedata, true);
            Common.Types.UniLockDBResult dbResult = m_Datasource.Save(databasePersonLivedata, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            // Only a successful save reports the new Guid to the caller.
            id = dbResult.IsOk ? databasePersonLivedata.Guid : Guid.Empty;
            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }
            return result;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            IDataAccessorResult result = new DataAccessorResult();
            dbPerson databasePerson;
            LDPersonMasterData databasePersonMasterData;
            List<dbNoegle> databasePersonKeys;
            List<dbPersonDirectAccessRight> databaseAccessRights;
            List<dbPersonGruppe> databasePersonGroups;
            List<dbGroupAccessRightValidityPeriods> databasePersonGroupValidityPeriods;
            List<dbGyldighedsPeriode> databasePersonValidityPeriods;
            // The person is found by its Guid, and the seven out values are only used once the
            // result is OK.
            Common.Types.UniLockDBResult dbResult = m_Datasource.Load(out databasePerson, out databasePersonMasterData, out databasePersonKeys, out databaseAccessRights, out databasePersonGroups, out databasePersonGroupValidityPeriods, out databasePersonValidityPeriods, PersonUniqueField.Guid, id);

            // Returning early means the out values are never wrapped or mapped after a failed
            // load.
            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            Common.Types.LiveDataTypes.LDPerson databasePersonLivedata = new Common.Types.LiveDataTypes.LDPerson(databasePerson, databasePersonKeys, databasePersonMasterData, true, databasePersonValidityPeriods, databasePersonGroups, databasePersonGroupValidityPeriods, databaseAccessRights);

            if (dbResult.IsOk)
            {
                // RootDto is the only data the result carries back on a successful read.
                result.RootDto = Mapper.MapToDto(databasePersonLivedata);
            }
            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }
            return result;
        }

        public override IDataAccessorResult Update(PersonDto ressourceDto, Guid id)
        {
            IDataAccessorResult result = new DataAccessorResult();
            dbPerson databasePerson;
            LDPersonMasterData databasePersonMasterData;
            List<dbNoegle> databasePersonKeys;
            List<dbPersonDirectAccessRight> databaseAccessRights;
            List<dbPersonGruppe> databasePersonGroups;
            List<dbGroupAccessRightValidityPeriods> databasePersonGroupValidityPeriods;
            List<dbGyldighedsPeriode> databasePersonValidityPeriods;
            // The stored person is loaded first so the DTO is mapped onto existing data and not
            // onto empty shells as in Create.
            Common.Types.UniLockDBResult dbResult = m_Datasource.Load(out databasePerson, out databasePersonMasterData, out databasePersonKeys, out databaseAccessRights, out databasePersonGroups, out databasePersonGroupValidityPeriods, out databasePersonValidityPeriods, PersonUniqueField.Guid, id);

            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            LDPerson databasePersonLivedata = new LDPerson(databasePerson, databasePersonKeys, databasePersonMasterData, true, databasePersonValidityPeriods, databasePersonGroups, databasePersonGroupValidityPeriods, databaseAccessRights);
            // A false flag marks this mapping as an update of the loaded object.
            Mapper.MapToDomain(ressourceDto, ref databasePersonLivedata, false);
            dbResult = m_Datasource.Save(databasePersonLivedata, Utility.GetSessionInfo(Client, OwinRequest), true, true);

            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }

            // Success returns an empty result. Here id is only used to find the record.
            return result;
        }

    }
}
