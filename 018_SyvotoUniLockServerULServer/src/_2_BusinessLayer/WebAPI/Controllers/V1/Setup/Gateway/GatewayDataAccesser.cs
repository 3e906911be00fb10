/*
 * Serves create, read-by-id and update requests for gateways, mapping a GatewayDto to and from
 * four domain objects: dbLokalitet, dbLokalitetsForbindelse, dbModemOpsaetning and dbSecurityV2.
 * ILocalityManipulator saves the four together, and its Load also returns a list of
 * dbListCustomData that this class never maps. Create fills new objects, while GetById and Update
 * locate the stored record by converting the Guid to an oid through the mapper. Results carry
 * either the mapped DTO or an error parsed from the database result.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.GatewayDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Gateway
{
    public class GatewayDataAccesser : DataAccesserBase<GatewayDto>
    {
        private readonly ILocalityManipulator m_Datasource;

        private IGatewayDtoMapper m_Mapper;

        public GatewayDataAccesser(ILocalityManipulator datasource,
            IGatewayDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility)
            : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.Gateway)
        {
            // The mapper argument is not checked; only datasource and ulObjectManipulator are.
            if (datasource == null)
            {
                throw new ArgumentNullException("datasource");
            }

            if (ulObjectManipulator == null)
            {
                throw new ArgumentNullException("ulObjectManipulator");
            }

            m_Datasource = datasource;
            m_Mapper = mapper;
        }


        public IGatewayDtoMapper Mapper
        {
            get { return m_Mapper; }
            set { m_Mapper = value; }
        }

        public override IDataAccessorResult Create(GatewayDto ressourceDto, out Guid id)
        {
            var retVal = new DataAccessorResult();

            var locality = new dbLokalitet();
            var bridgeConnection = new dbLokalitetsForbindelse();
            var modemSetup = new dbModemOpsaetning();
            var securitySetup = new dbSecurityV2();

            // The trailing true is passed positionally for a new record; Update omits it.
            Mapper.MapToDomain(ressourceDto, ref locality, ref bridgeConnection, ref modemSetup, ref securitySetup, true);

            var dbResult = m_Datasource.Save(locality, bridgeConnection, modemSetup, securitySetup,
                Utility.GetSessionInfo(Client, OwinRequest), true, true);

            // The id comes from the locality's Guid, so the dbLokalitet record is the one that
            // identifies the created gateway.
            id = dbResult.IsOk ? locality.Guid : Guid.Empty;

            if (!dbResult.IsOk)
            {
                retVal.ParseDbResult(dbResult);
            }

            return retVal;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            var retVal = new DataAccessorResult();

            dbLokalitet locality;
            dbLokalitetsForbindelse bridgeConnection;
            dbModemOpsaetning modemSetup;
            dbSecurityV2 securitySetup;
            System.Collections.Generic.List<dbListCustomData> customData;

            // customData is an out value that Load requires; it is dropped, and MapToDto sees only
            // the four setup objects.
            var result = m_Datasource.Load(out locality, out bridgeConnection, out modemSetup, out securitySetup, out customData, Mapper.MapGuidToOid(id, WebAPIUniLockObjectType.Gateway));

            if (result.IsOk)
            {
                retVal.RootDto = Mapper.MapToDto(locality, bridgeConnection, modemSetup, securitySetup);
            }

            else if (!result.IsOk)
            {
                retVal.ParseDbResult(result);
            }
            return retVal;
        }

        public override IDataAccessorResult Update(GatewayDto ressourceDto, Guid id)
        {
            var retVal = new DataAccessorResult();

            dbLokalitet locality;
            dbLokalitetsForbindelse bridgeConnection;
            dbModemOpsaetning modemSetup;
            dbSecurityV2 securitySetup;
            System.Collections.Generic.List<dbListCustomData> customData;

            var result = m_Datasource.Load(out locality, out bridgeConnection, out modemSetup, out securitySetup, out customData, Mapper.MapGuidToOid(id, WebAPIUniLockObjectType.Gateway));

            // A failed load returns at once with its error, skipping both mapping and saving.
            if (!result.IsOk)
            {
                retVal.ParseDbResult(result);

                return retVal;
            }

            // The loaded objects are passed by ref, so mapping starts from the stored values
            // rather than from new ones.
            Mapper.MapToDomain(ressourceDto, ref locality, ref bridgeConnection, ref modemSetup, ref securitySetup);

            // Session info comes from the base class's Client and OwinRequest, as in Create.
            var dbResult = m_Datasource.Save(locality, bridgeConnection, modemSetup, securitySetup, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            
            if (!dbResult.IsOk)
            {
                retVal.ParseDbResult(dbResult);
            }

            return retVal;
        }
    }
}
