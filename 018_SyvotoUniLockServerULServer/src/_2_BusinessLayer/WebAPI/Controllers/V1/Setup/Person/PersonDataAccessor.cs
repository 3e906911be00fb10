/*
 * Converts person DTOs to stored person records and back for the web API's create, read-by-id and
 * update operations. Each method works through an LDPerson built from a dbPerson, a key list,
 * master data, validity periods, group memberships and direct access rights. The injected mapper
 * copies between that LDPerson and PersonDto, and the person manipulator loads or saves it, with
 * session info taken from the current Client and OwinRequest. Data source failures are not thrown:
 * they are parsed into the returned IDataAccessorResult, and only reads set a RootDto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Person
{
    public class PersonDataAccessor : DataControllerBase<PersonDto>
    {
        private readonly IPersonManipulator m_Datasource;

        /// <summary>
        /// ulObjectManipulator and utility are null-checked only after the base constructor has
        /// already received them; mapper and datasource are checked as they are stored.
        /// </summary>
        public PersonDataAccessor(IPersonManipulator datasource, IPersonDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, IDomObjectManipulator domObjectManipulator) : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.Person, domObjectManipulator)
        {

            if (ulObjectManipulator == null)
            {
                throw new ArgumentNullException(nameof(ulObjectManipulator));
            }

            if (utility == null)
            {
                throw new ArgumentNullException(nameof(utility));
            }

            this.Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            m_Datasource = datasource ?? throw new ArgumentNullException(nameof(datasource));
        }

        /// <summary>
        /// Declared new, so it hides the inherited member of this name; the person-specific mapper
        /// type is visible only through this class.
        /// </summary>
        public new IPersonDtoMapper Mapper { get; set; }

        public override IDataAccessorResult Create(PersonDto resourceDto, out Guid id)
        {
            IDataAccessorResult result = new DataAccessorResult();

            // Starts from a blank record and empty collections, which the mapper then fills from
            // the DTO.
            var persistentResource = new dbPerson();
            var masterdata = new LDPersonMasterData();
            var noegler = new List<dbNoegle>();
            var gyldighedsPeriode = new List<dbGyldighedsPeriode>();
            var person = new LDPerson(persistentResource, noegler, masterdata, gyldighedsPeriode, new List<PersonGroupMembership>(), new List<dbPersonDirectAccessRight>());
            
            // Pads the key list to four blank keys, each numbered by the count at the moment it is
            // added (0, 1, 2, 3) and carrying the new record's OID as it stands before saving.
            while (noegler.Count < 4)
                noegler.Add(new dbNoegle(persistentResource.OID, string.Empty, string.Empty,0,false , (KeyNumber)noegler.Count));

            // The last argument is true here and false in Update.
            Mapper.MapToDomain(resourceDto, ref person, true);

            // These are set after mapping, so nothing in the DTO can replace the creator fields.
            person.ProgramCreator = ProgramCreator.Online;
            person.OperatorCreator = Client.Operator.OID;


            UniLockDBResult dbResult = m_Datasource.Save(person, Utility.GetSessionInfo(Client, OwinRequest));
            // Callers get Guid.Empty when the save fails.
            id = dbResult.IsOk ? person.Guid : Guid.Empty;

            if (!dbResult.IsOk)

                result.ParseDbResult(dbResult);

            return result;

        }

        public override IDataAccessorResult GetById(Guid id)
        {
            IDataAccessorResult result = new DataAccessorResult();

        
            // Looks the person up by Guid; on failure it returns at once with the parsed error and
            // no RootDto.
            UniLockDBResult dbResult = m_Datasource.Load(out var persistentResource, out var masterdata, out var noegler, out var directAccess, out var groups, out var gyldighedsPeriode,  PersonUniqueField.Guid, id);

            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            var person = new LDPerson(persistentResource, noegler, masterdata, gyldighedsPeriode, groups, directAccess);

            

            if (dbResult.IsOk)
                result.RootDto = Mapper.MapToDto(person);

            if (!dbResult.IsOk)

                result.ParseDbResult(dbResult);

            return result;
        }

        public override IDataAccessorResult Update(PersonDto resourceDto, Guid id)
        {
            IDataAccessorResult result = new DataAccessorResult();
            UniLockDBResult dbResult = m_Datasource.Load(out var persistentResource, out var masterdata, out var noegler, out var directAccess, out var groups, out var gyldighedsPeriode, PersonUniqueField.Guid, id );


            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            // The DTO is mapped onto the person as loaded rather than onto a blank one; a failed
            // load never reaches the save.
            var person = new LDPerson(persistentResource, noegler, masterdata, gyldighedsPeriode, groups, directAccess);

            Mapper.MapToDomain(resourceDto, ref person, false);

            dbResult = m_Datasource.Save(person, Utility.GetSessionInfo(Client, OwinRequest) );

            if (!dbResult.IsOk)
                result.ParseDbResult(dbResult);

            return result;
        }
    }
}
