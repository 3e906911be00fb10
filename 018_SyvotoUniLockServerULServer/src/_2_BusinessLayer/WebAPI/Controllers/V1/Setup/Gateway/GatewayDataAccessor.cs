/*
 * Translates gateway DTOs to and from the data layer. A gateway is stored as four linked objects:
 * the gateway, its connector, its modem setup and its domain encryption access code. The mapper
 * fills or reads these together, and the gateway manipulator saves or loads them in one call. Each
 * operation builds a fresh DataAccessorResult and lets ParseDbResult turn a failed database result
 * into errors, so a result with no errors means success. Callers name the record by Guid, which is
 * turned into a numeric object id before loading or deleting.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.GatewayDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Gateway
{
    public class GatewayDataAccessor : DataControllerBase<GatewayDto>
    {
        private readonly IGatewayManipulator m_Datasource;

        public IGatewayDtoMapper Mapper { get; set; }
         
        /// <summary>
        /// The base constructor receives ulObjectManipulator before the null check below runs.
        /// Mapper is not checked, so a null mapper only fails at the first call that uses it.
        /// </summary>
        public GatewayDataAccessor(IGatewayManipulator dataSource, IGatewayDtoMapper mapper, IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility, IDomObjectManipulator domObjectManipulator) : base(ulObjectManipulator, utility, WebAPIUniLockObjectType.Gateway, domObjectManipulator)
        {
            if (ulObjectManipulator == null)
            {
                throw new ArgumentNullException(nameof(ulObjectManipulator));
            }
            m_Datasource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
            Mapper = mapper;
        }

        public override IDataAccessorResult Create(GatewayDto resourceDto, out Guid id)
        {
            var result = new DataAccessorResult();

            // All four parts start empty and are passed by ref, so the mapper can fill or replace
            // them. The true flag marks this mapping as a create, against false in Update.
            Syvoto.UniLock.Common.Types.DataContracts.DAO.Gateway domain = new Syvoto.UniLock.Common.Types.DataContracts.DAO.Gateway();
            GatewayConnector connector = new GatewayConnector();
            ModemSetup modem = new ModemSetup();
            DomainEncryptionAccessCode domainEncryption = new DomainEncryptionAccessCode();

            Mapper.MapToDomain(resourceDto, ref domain, ref connector, ref modem, ref domainEncryption, true);

            var dbResult = m_Datasource.Save(domain, connector, modem, domainEncryption, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            // The new Guid is read from the domain object after Save, and id is Guid.Empty
            // whenever the save failed.
            id = dbResult.IsOk ? domain.Guid : Guid.Empty;

            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }

            return result;
        }

        public override IDataAccessorResult GetById(Guid id)
        {
            var result = new DataAccessorResult();

            // The Guid is mapped to an Oid for Load. The custom field list is also returned but is
            // not used here.
            var dbResult = m_Datasource.Load(out Syvoto.UniLock.Common.Types.DataContracts.DAO.Gateway domain, out GatewayConnector connector, out ModemSetup modem, out DomainEncryptionAccessCode domainRel, out List<dbListCustomData> customFilds, Mapper.MapGuidToOid(id, WebAPIUniLockObjectType.Gateway, true));
            if (dbResult.IsOk)
            {
                result.RootDto = Mapper.MapToDto(domain, connector, modem, domainRel);
            }
            else if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }

            return result;
        }

        public override IDataAccessorResult Update(GatewayDto resourceDto, Guid id)
        {
            var result = new DataAccessorResult();
            var dbResult = m_Datasource.Load(out Syvoto.UniLock.Common.Types.DataContracts.DAO.Gateway domain, out GatewayConnector connector, out ModemSetup modem, out DomainEncryptionAccessCode domainRal, out List<dbListCustomData> customFilds, Mapper.MapGuidToOid(id, WebAPIUniLockObjectType.Gateway, true));
            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
                return result;
            }

            // The loaded objects are overwritten with DTO values and saved back whole, so fields
            // the mapper leaves alone keep their stored values.
            Mapper.MapToDomain(resourceDto, ref domain, ref connector, ref modem, ref domainRal, false);
            var dbResult2 = m_Datasource.Save(domain, connector, modem, domainRal, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            if (!dbResult2.IsOk)
            {
                result.ParseDbResult(dbResult2);
            }

            return result;
        }

        public override IDataAccessorResult Delete(Guid id)
        {
            var result = new DataAccessorResult();
            // A Guid with no known identifier, or one whose Oid is 0, yields NotFound without
            // calling the data source. For example, an unknown Guid gives null, and the ??
            // fallback turns that into Oid 0.
            var objectId = Utility.GetObjectIdentifier(id, WebAPIType)?.Oid ?? 0;
            if (objectId == 0)
            {
                result.Errors.Add(new ErrorItem(ErrorCodes.NotFound, id));
                return result;
            }

            var dbResult = m_Datasource.Delete(objectId, Utility.GetSessionInfo(Client, OwinRequest), true, true);
            // Any failure, including ObjectIsStillInUse for a referenced object, is parsed into errors.
            if (!dbResult.IsOk)
            {
                result.ParseDbResult(dbResult);
            }
            return result;
        }
    }
}
