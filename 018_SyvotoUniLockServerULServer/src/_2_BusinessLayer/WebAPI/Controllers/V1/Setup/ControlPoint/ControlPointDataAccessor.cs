/*
 * Translates control point DTOs to and from a group of domain records (a dbKPunkt, its
 * dbLogOpsaetning, a ushort-to-long dictionary, a dbAlarmSetup and a list of forced security level
 * setups) and persists them through IControlpointManipulator. Create fills empty records through
 * the mapper, GetById loads the group by Guid and maps it back, and Update loads the group,
 * overlays the DTO and saves it again. Each method returns a DataAccessorResult, and that result
 * carries an error only when the datasource reports a failure, which is copied in through
 * ParseDbResult. Each save also passes the session info that Utility builds from Client and
 * OwinRequest.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.ControlPoint
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Models.DataAccessorResult;
    using Models.DtoEnums;
    using Models.DtoModels;
    using DtoMappers.ControlPointDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs;
    using Models.DtoModels.ControlPointDTOs.IdentificationDtos;

    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class ControlPointDataAccessor : DataControllerBase<ControlPointDto>
    {
        #region Global Variable(s)
        /// <summary>
        /// Loads and saves the whole record group for one control point; the constructor rejects
        /// null, so it is always set.
        /// </summary>
        private readonly IControlpointManipulator                               m_Datasource;

        #endregion

        #region Constructor(s)

        public ControlPointDataAccessor(IControlPointDtoMapper mapper,
            IControlpointManipulator datasource,
            IULObjectManipulator ulObjectManipulator,
            IDataAccessUtilityClass utility,
            IDomObjectManipulator domObjectManipulator) :
            base(ulObjectManipulator, utility, WebAPIUniLockObjectType.ControlPoint, domObjectManipulator)

        {
            MaxFullObject = 50;

            // A null mapper fails construction here, but the public setter below can still replace
            // it afterwards.
            Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));

            m_Datasource = datasource ?? throw new ArgumentNullException(nameof(datasource));
        }
        #endregion

        #region Propertie(s)

        public IControlPointDtoMapper Mapper { get; set; }

        #endregion

        #region Method(s)

        #region POST

        public override IDataAccessorResult Create(ControlPointDto resourceDto, out Guid id)
        {
            DataAccessorResult                                                          result          = new DataAccessorResult();
            // These records start empty; MapToDomain fills them through ref, and Save then
            // receives them in the same order.
            dbKPunkt                                                                          kPunkt          = new dbKPunkt();
            dbLogOpsaetning                                                                   logOpsaetning   = new dbLogOpsaetning();
            Dictionary<ushort, long>                                                          klapData        = new Dictionary<ushort, long>();
            dbAlarmSetup                                                                      alarmSetup      = new dbAlarmSetup();

            List<dbForcedSecurityLevelSetup>                                                  forcSecLev      = new List<dbForcedSecurityLevelSetup>();

            //Null checks
            if (resourceDto.Device?.Identification?.Polling?.IdNumber == null)
            {
                // The third argument is the dotted path of the missing field; id must be assigned
                // before the early return because it is an out parameter.
                result.ErrorItem = new ErrorItem(ErrorCodes.InvalidArgument, $"[{nameof(PollingDto.IdNumber)}] should not be null", "Device.Identification.Polling.Idnumber");
                id = Guid.Empty;
                return result;
            }

            var localityParentGuid = Utility.GetObjectIdentifierList(WebAPIUniLockObjectType.Gateway);
            // LocalityOID comes from the first Gateway identifier Utility returns, so the order of
            // that list decides which gateway becomes the locality parent.
            kPunkt.LocalityOID = localityParentGuid.FirstOrDefault().Oid;
            // This is set before the mapper runs, so a value the mapper writes would replace it.
            kPunkt.PollingAktiv = true;

            // The final true marks a create; Update passes false to the same mapper.
            Mapper.MapToDomain(resourceDto, ref kPunkt, ref logOpsaetning, ref klapData, ref alarmSetup, ref forcSecLev, true);

            // The fourth argument is always a fresh, empty dictionary, and it sits in the same
            // position as the Load output that GetById and Update discard.
            var ret     = m_Datasource.Save(kPunkt, logOpsaetning, klapData, new Dictionary<ushort, long>(), alarmSetup, forcSecLev, Utility.GetSessionInfo(Client, OwinRequest), true, true);

            // The Guid is read from kPunkt after Save and only on success; a failed save yields
            // Guid.Empty alongside the parsed error.
            id = ret.IsOk ? kPunkt.Guid : Guid.Empty;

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
            IDataAccessorResult             result              = new DataAccessorResult();            
            // Lookup is by Guid through DaoUniqueField.Guid; the fourth output is discarded and
            // takes no part in the DTO.
            var ret                      = m_Datasource.Load(out dbKPunkt kPunkt, out dbLogOpsaetning logopsaet, out Dictionary<ushort, long> klapData,  out _, out dbAlarmSetup alarmSetup, out List<dbForcedSecurityLevelSetup> forcSecLev, id, DaoUniqueField.Guid);

            if (ret.IsOk)
            {
                // Mapping happens only on success, so a failed load returns a result with no
                // RootDto and with the parsed error.
                result.RootDto = Mapper.MapToDto(kPunkt, logopsaet, klapData, alarmSetup, forcSecLev);
            }

            if (!ret.IsOk)
            {
                result.ParseDbResult(ret);
            }

            return result;
        }

        #endregion

        #region PATCH

        public override IDataAccessorResult Update(ControlPointDto resourceDto, Guid id)
        {
            IDataAccessorResult result    = new DataAccessorResult();

            // The stored records are loaded first so that the mapper, called with false, edits
            // existing data rather than building a new control point.
            var ret = m_Datasource.Load(out dbKPunkt kPunkt, out dbLogOpsaetning logopsaet, out Dictionary<ushort, long> klapData,  out _, out dbAlarmSetup alarmSetup, out List<dbForcedSecurityLevelSetup> forcSecLev, id, DaoUniqueField.Guid);


            if (!ret.IsOk)
            {
                result.ParseDbResult(ret);
                // Nothing is mapped or saved when the load fails, for example when the Guid
                // matches no control point.
                return result;
            }

            Mapper.MapToDomain(resourceDto, ref kPunkt, ref logopsaet, ref klapData, ref alarmSetup, ref forcSecLev, false);

            // All loaded parts are written back together, including those the DTO did not touch.
            var retSave     = m_Datasource.Save(kPunkt, logopsaet, klapData, new Dictionary<ushort, long>(), alarmSetup, forcSecLev, Utility.GetSessionInfo(Client, OwinRequest), true, true);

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
