/*
 * Persists DAS groups as a dbDASGroup paired with a dbAlarmSetup, mapping them to and from
 * DASGroupDto through IDASGroupDtoMapper and storing them through IDASGroupManipulator. Create
 * maps the DTO into fresh records and saves them. GetById and Update first convert the request
 * Guid to an Oid with Mapper.MapGuidToOid and load by that Oid; Update then overlays the DTO and
 * saves. A failed load or save is reported by passing the datasource result to ParseDbResult.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.DASGroup
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using DtoMappers.DASGroupDtoMapper;
    using Models.DataAccessorResult;
    using Models.DtoEnums;
    using Models.DtoModels;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers;

    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class DASGroupDataAccessor : DataControllerBase<DASGroupDto>
    {
        #region Global Variable(s)

        /// <summary>
        /// The store for the group and its alarm setup; the constructor rejects null for it.
        /// </summary>
        private readonly IDASGroupManipulator                               m_Datasource;
        #endregion

        #region Constructor(s)

        public DASGroupDataAccessor(IDASGroupDtoMapper mapper,
            IDASGroupManipulator datasource,
            IULObjectManipulator ulObjectManipulator,
            IDataAccessUtilityClass utility,
            IDomObjectManipulator domObjectManipulator) :
            base(ulObjectManipulator, utility, WebAPIUniLockObjectType.DASGroup, domObjectManipulator)
        {
            // This repeats a null check on a value already handed to the base constructor.
            if (ulObjectManipulator == null)
                throw new ArgumentNullException(nameof(ulObjectManipulator));

            // The mapper is stored as given, so a null one is accepted here and surfaces only when
            // a method first uses Mapper.
            Mapper = mapper;

            m_Datasource = datasource ?? throw new ArgumentNullException(nameof(datasource));
        }
        #endregion

        #region Propertie(s)

        public  IDASGroupDtoMapper    Mapper       { get; set; }
        #endregion

        #region Method(s)

        #region POST

        public override IDataAccessorResult Create(DASGroupDto resourceDto, out Guid id)
        {
            DataAccessorResult                          result             = new DataAccessorResult();

            dbDASGroup                          dasGroup = new dbDASGroup();
            dbAlarmSetup                        alarmSetup          = new dbAlarmSetup();

            // The true flag marks a new group; Update passes false.
            Mapper.MapToDomain(resourceDto, ref dasGroup, ref alarmSetup, true);

            // The out id is read from dasGroup.Guid after this call, and only when it succeeded.
            var ret       = m_Datasource.Save(dasGroup, alarmSetup, Utility.GetSessionInfo(Client, OwinRequest), true, true);

            //Returnere som out parameter
            id = ret.IsOk ? dasGroup.Guid : Guid.Empty;

            //Op sætning af result carrier
            if (!ret.IsOk)
            {
                result.ParseDbResult(ret);
            }

            return result;
        }
        #endregion

        #region GET

        public override IDataAccessorResult GetById(Guid id)
        {
            DataAccessorResult                          result             = new DataAccessorResult();

            // The Guid is resolved to an Oid for the DASGroup type before loading; the three
            // trailing outputs are discarded because only the group and its alarm setup reach the
            // DTO.
            var ret                  = m_Datasource.Load(out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, out _, out _, out _, Mapper.MapGuidToOid(id, WebAPIUniLockObjectType.DASGroup, true));

            if (ret.IsOk)
            {
                // The DTO is built from the loaded records only when the load succeeded; otherwise
                // RootDto stays unset.
                result.RootDto = Mapper.MapToDto(dasGroup, alarmSetup);
            }
            else if (!ret.IsOk)
            {
                result.ParseDbResult(ret);
            }
            return result;
        }
        #endregion

        #region PATCH

        public override IDataAccessorResult Update(DASGroupDto resourceDto, Guid id)
        {
            DataAccessorResult                                  result              = new DataAccessorResult();

            // This uses the same Guid-to-Oid lookup as GetById, so an id GetById cannot find also
            // fails here before anything is changed.
            var ret    = m_Datasource.Load(out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, out _, out _, out _, Mapper.MapGuidToOid(id, WebAPIUniLockObjectType.DASGroup, true));

            if (!ret.IsOk)
            {
                result.ParseDbResult(ret);
                // The early return skips both mapping and saving.
                return result;
            }

            // Rediger props. Ikke persisteret endnu.
            Mapper.MapToDomain(resourceDto, ref dasGroup, ref alarmSetup, false);

            // Saves the edited group and alarm setup together with the caller's session info.
            var retSave = m_Datasource.Save(dasGroup, alarmSetup, Utility.GetSessionInfo(Client, OwinRequest), true, true);

            //Op sætning af result carrier
            if (!retSave.IsOk)
            {
                result.ParseDbResult(retSave);
            }

            return result;

        }

        #endregion
        #endregion
    }
}
