/*
 * Converts operators between the domain model and the web API DTO in both directions. MapToDto
 * builds an outgoing DTO from a domain operator and its language record, resolving each group
 * membership through the data utility. MapToDomain applies a DTO onto a clone of an existing
 * domain operator. For the nullable fields combined with ??, the existing value is kept when the
 * DTO leaves them null. MapToDomLanguage updates a separate language record linked to the operator
 * by id, so that id must be known before it is called.
 */
using System;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorDtoMapper
{
    public class OperatorDtoMapper : WebApiMapper, IOperatorDtoMapper
    {
        public OperatorDtoMapper(IDataAccessUtilityClass dataUtility)
            : base(dataUtility)
        {
        }

        public IOperatorDto MapToDto(DomOperator dbOperator, DomLanguage dbLang)
        {
            if (dbOperator == null)
                throw new ArgumentNullException(nameof(dbOperator));
            if (dbLang == null)
                throw new ArgumentNullException(nameof(dbLang));

            return new OperatorDto
            {
                Guid = dbOperator.Guid,
                Name = dbOperator.ObjectName,
                Created = new DateTime(dbOperator.CreatedTime.Ticks, DateTimeKind.Local),
                Changed = new DateTime(dbOperator.UpdatedTime.Ticks, DateTimeKind.Local),
                OperatorType = WebAPIOperatorTypeMapper.MapToDto(dbOperator.OperatorType),
                Username = dbOperator.LoginName,
                Password = null, // never send the password out
                OperatorGroups = dbOperator.Memberships
                .Select(x => 
                    new ObjectReferenceDto(DataUtility.GetObjectIdentifier(x, WebAPIUniLockObjectType.OperatorGroup), WebAPIUniLockObjectType.OperatorGroup)
                ).ToArray(),
                Language = WebAPILanguageMapper.MapToDto(dbLang.IetfLanguageTag),
                AutoLogoutEnabled = dbOperator.AutoLogoutEnabled,
                AutoLogoutTimeoutMinutes = dbOperator.AutoLogoutDelay,
                Note = dbOperator.Note
            };
        }

        public DomOperator MapToDomain(IOperatorDto dto, DomOperator domain, bool newObject = false)
        {
            if (dto == null)
                throw new ArgumentNullException(nameof(dto));
            if (domain == null)
                throw new ArgumentNullException(nameof(domain));

            // All later assignments go to this clone, which is the object returned.
            var entity = domain.Clone();

            if (newObject)
            {
                entity.Guid = SetValue(dto.Guid, System.Guid.NewGuid());
                entity.OperatorType = OperatorType.UNDEFINED;
            }

            entity.OID = SetValue(entity.OID, MapGuidToOid(dto.Guid, WebAPIUniLockObjectType.Operator, false));
            entity.ObjectName = SetValue(dto.Name, entity.ObjectName);

            entity.OperatorType = WebAPIOperatorTypeMapper.MapToDomain(dto.OperatorType) ?? entity.OperatorType;

            entity.LoginName = SetValue(dto.Username, entity.LoginName);
            // A null password leaves the stored one untouched. An empty or whitespace-only value
            // is stored exactly as sent, without encryption. Any other value is encrypted with the
            // UniLock key.
            if (dto.Password != null)
            {
                entity.Password = String.IsNullOrWhiteSpace(dto.Password) 
                    ? dto.Password 
                    : SetValue(ULEncryption.EncryptWithUniLockKey(dto.Password, true), entity.Password);
            }

            if (dto.OperatorGroups != null)
            {
                // A non-null group list replaces all memberships, so an empty array removes every
                // membership. Entries without a Guid are skipped, as are entries whose identifier
                // resolves to no object or to Oid 0.
                entity.Memberships.Clear();
                foreach (var memberShipDto in dto.OperatorGroups)
                {
                    if (memberShipDto.Guid != null)
                    {
                        var memberShipOid = MapIdToObjectIdentifier(memberShipDto.Guid.Value, UniLockObjectType.OperatorGroup)?.Oid ?? 0;
                        if (memberShipOid != 0)
                        {
                            entity.Memberships.Add(memberShipOid);
                        }
                    }
                }
            }

            entity.AutoLogoutEnabled = dto.AutoLogoutEnabled ?? entity.AutoLogoutEnabled;
            entity.AutoLogoutDelay = dto.AutoLogoutTimeoutMinutes ?? entity.AutoLogoutDelay;
            // The trailing ?? guarantees Note is never stored as null.
            entity.Note = SetValue(dto.Note, entity.Note) ?? String.Empty;

            return entity;
        }

        public DomLanguage MapToDomLanguage(IOperatorDto dto, DomLanguage domain, long operatorId)
        {
            var entity = domain.Clone();

            entity.OperatorId = operatorId;
            // Falls back to the current tag when the DTO language maps to null.
            entity.IetfLanguageTag = WebAPILanguageMapper.MapToDomain(dto.Language) ?? entity.IetfLanguageTag;

            return entity;
        }
    }
}
