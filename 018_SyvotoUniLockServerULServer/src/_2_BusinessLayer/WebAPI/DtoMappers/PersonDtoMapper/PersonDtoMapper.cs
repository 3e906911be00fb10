/*
 * Converts a person between the domain object LDPerson and the Web API person DTOs, in both
 * directions. MapToDto fills a PersonDto from sub-mappers for the PIN code, photo, master data,
 * validity periods, keys, group memberships and direct control point access rights. MapToDomain
 * writes a DTO onto an existing LDPerson, and most parts the DTO leaves null keep their current
 * values. PersonOid is shared state: MapToDomain sets it first, and the mappers that build keys,
 * validity periods, exception periods and direct access rights stamp it on every row they create.
 * Several helpers return deferred LINQ sequences, so they read PersonOid when they are enumerated,
 * not when they are called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs.GroupAccessRightDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs.GroupAccessRightDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonDtoMapper
{
    /// <summary>
    /// Holds the current person's OID and a cached key-code setting between calls, so an instance
    /// carries state from one mapping to the next.
    /// </summary>
    public class PersonDtoMapper : WebApiMapper, IPersonDtoMapper
    {
        public PersonDtoMapper(IDataAccessUtilityClass dataUtility)
            : base(dataUtility)
        {
        }

        /// <summary>
        /// Null means the setting has not been loaded yet; the property getter fills it on first
        /// use.
        /// </summary>
        private bool? m_UseAllCiffersForKeyCodeCalculation;
        public bool UseAllCiffersForKeyCodeCalculation
        {
            get
            {
                // The first get reads the environment settings through DataUtility. Later gets, or
                // gets after the setter has run, return the cached value without another lookup.
                if (!m_UseAllCiffersForKeyCodeCalculation.HasValue)
                    m_UseAllCiffersForKeyCodeCalculation = this.DataUtility.GetEnvironmentSettings().BrugAlleCifreTilBeregningAfNoeglekode;

                return m_UseAllCiffersForKeyCodeCalculation.Value;
            }
            set
            {
                m_UseAllCiffersForKeyCodeCalculation = value;
            }
        }

        /// <summary>
        /// Owner OID written into every key, validity period, exception period and direct access
        /// right that the DTO-to-domain helpers create.
        /// </summary>
        public long PersonOid { get; set; }

        public PersonDto MapToDto(LDPerson ldPerson)
        {
            // None of the DTO-direction mappers used below read it, but it stays set for later
            // calls on this instance.
            PersonOid = ldPerson.OID;
            var personDto = new PersonDto
            {
                Guid = ldPerson.Guid,
                Name = ldPerson.Name,
                Changed = ldPerson.Changed,
                Created = ldPerson.Created,
                Note = ldPerson.Note,
                PINCode = this.MapToPinCodeDto(ldPerson)
            };

            // With no picture entry the path stays empty, and MapToPhotoDto then returns a photo
            // with an empty Name and RelativePath.
            var photo = string.Empty;

            if (ldPerson.StamData.ContainsKey(MasterDataFieldNumber.Billede))
                photo = ldPerson.StamData[MasterDataFieldNumber.Billede];

            personDto.Photo = this.MapToPhotoDto(photo);
            // The sub-mappers return deferred or list sequences; ToArray fixes each one into the
            // DTO.
            personDto.MasterData = this.MapToMasterDataDtos(ldPerson.StamData)
                .ToArray();
            personDto.ValidityPeriods = this.MapToValidityPeriodsDto(ldPerson.GyldighedsStyring,
                ldPerson.ValidityPeriods);
            personDto.Keys = this.MapToKeyDtos(ldPerson.KeyList)
                .ToArray();
            // Only the dictionary values are mapped; the dictionary keys are the group OIDs, which
            // each membership also carries.
            personDto.GroupAccessRights = this.MapToGroupAccessRightDtos(ldPerson.PersonGroupMemberships.Values)
                .ToArray();

            personDto.ControlPointAccessRights = this.MapToControlPointAccessRightDtos(ldPerson.DirectAccessRights)
                .ToArray();

            return personDto;
        }

        public void MapToDomain(IPersonDto dto,
            ref LDPerson ldPerson,
            bool newObject = false)
        {
            if (dto == null)
                throw new ArgumentNullException(nameof(dto));

            if (ldPerson == null)
                throw new ArgumentNullException(nameof(ldPerson));

            // This must happen before any helper below runs, because the key, period and
            // direct-access-right mappers read PersonOid as the owner of the rows they build.
            PersonOid = SetValue(ldPerson.OID,
                MapGuidToOid(dto.Guid,
                    WebAPIUniLockObjectType.Person));

            // Only a new object gets its Guid from the DTO, with a freshly generated Guid as the
            // alternative value. An existing person keeps its Guid.
            if (newObject)
            {
                ldPerson.Guid = SetValue(dto.Guid,
                    System.Guid.NewGuid());
            }

            ldPerson.OID = SetValue(PersonOid,
                ldPerson.OID);
            ldPerson.Name = SetValue(dto.Name,
                ldPerson.Name);
            ldPerson.Note = SetValue(dto.Note,
                ldPerson.Note);

            // A PINCode with a null Value stores 0, and MapToPinCodeDto reads 0 back as "no PIN"
            // (a null Value).
            if (dto.PINCode != null)
            {
                ldPerson.PINCodeLong = dto.PINCode.Value.GetValueOrDefault();
            }

            // If PINCode or its Enabled flag is null, the current active state is kept.
            ldPerson.PinCodeActive = dto.PINCode?.Enabled ?? ldPerson.PinCodeActive;

            if (dto.ValidityPeriods != null)
            {
                // Enabled true gives GueldighedsInterval and false gives Ingen. Null leaves the
                // current validity mode unchanged.
                if (dto.ValidityPeriods.Enabled.HasValue)
                {
                    ldPerson.GyldighedsStyring = dto.ValidityPeriods.Enabled.Value
                        ? ValidityValues.GueldighedsInterval
                        : ValidityValues.Ingen;
                }

                // Null Periods keep the stored list. A non-null list replaces it completely, minus
                // any period that lacks a Start or End. ToList builds the rows now, using the
                // PersonOid set above.
                ldPerson.ValidityPeriods = this.MapToDbGyldighedsPerioder(dto.ValidityPeriods?.Periods)?.ToList()
                                           ?? ldPerson.ValidityPeriods;
            }

            if (dto.MasterData != null)
            {
                // Replaces the master data with the DTO entries. Fields in
                // ExcludedMasterDataFIelds keep their stored values.
                ldPerson.StamData = this.MapToLDMasterData(dto.MasterData, ldPerson.StamData);
            }

            if (dto.Photo != null)
            {
                // Runs after the master data mapping, so a photo path written here is not lost
                // when StamData is replaced.
                var imgPath = this.MapToDbPhotoPath(dto.Photo);

                // A photo whose RelativePath and Name are both null or empty combines to an empty
                // path, and the existing picture entry is left alone.
                if (!string.IsNullOrEmpty(imgPath))
                    ldPerson.StamData[MasterDataFieldNumber.Billede] = imgPath;
            }

            // MapToDbKeys is a deferred Select. ToList runs it now, so PersonOid and
            // UseAllCiffersForKeyCodeCalculation are read at this line.
            ldPerson.KeyList = this.MapToDbKeys(dto.Keys)?.ToList() ?? ldPerson.KeyList;

            if (dto.GroupAccessRights != null)
            {
                // ToDictionary throws an ArgumentException if two access rights resolve to the
                // same group OID.
                ldPerson.PersonGroupMemberships =
                    MapToDbPersonGroups(dto.GroupAccessRights)
                        .ToDictionary(k => k.GroupOid);
            }

            if (dto.ControlPointAccessRights != null)
            {
                // Each DTO becomes one direct access right owned by PersonOid. A non-null empty
                // collection clears all direct rights.
                ldPerson.DirectAccessRights = MapToDbDirectAccessRights(dto.ControlPointAccessRights);
            }

        }

        /// <summary>
        /// Maps PINCodeLong 0 to a null Value. For example, 1234 is returned as 1234 and 0 is
        /// returned as null.
        /// </summary>
        public PINCodeDto MapToPinCodeDto(LDPerson ldPerson)
        {
            if (ldPerson == null)
                throw new ArgumentNullException(nameof(ldPerson));

            var pinCodeDto = new PINCodeDto
            {
                Enabled = ldPerson.PinCodeActive,
                Value = ldPerson.PINCodeLong == 0 ? null : ldPerson.PINCodeLong
            };
            return pinCodeDto;
        }

        /// <summary>
        /// Path.Combine treats a null part as empty. For example, RelativePath "photos" and Name
        /// "a.jpg" give "photos" plus the platform separator plus "a.jpg".
        /// </summary>
        public string MapToDbPhotoPath(IPhotoDto dto)
        {
            if (dto == null)
                throw new ArgumentNullException(nameof(dto));

            var photoPath = Path.Combine(dto.RelativePath ?? string.Empty,
                dto.Name ?? string.Empty);
            return photoPath;
        }

        /// <summary>
        /// Inverse of MapToDbPhotoPath. For example, "photos\a.jpg" splits into Name "a.jpg" and
        /// RelativePath "photos", while a bare "a.jpg" gives an empty RelativePath. Null, empty or
        /// whitespace input yields two empty strings.
        /// </summary>
        public PhotoDto MapToPhotoDto(string photoFullRelativePath)
        {
            if (photoFullRelativePath == null)
                photoFullRelativePath = string.Empty;

            var photoDto = new PhotoDto();

            if (!string.IsNullOrWhiteSpace(photoFullRelativePath))
            {
                photoDto.Name = Path.GetFileName(photoFullRelativePath);
                photoDto.RelativePath = Path.GetDirectoryName(photoFullRelativePath);
            }
            else
            {
                photoDto.Name = string.Empty;
                photoDto.RelativePath = string.Empty;
            }

            return photoDto;
        }

        /// <summary>
        /// Enabled is true only for GueldighedsInterval, so any other mode is reported as disabled.
        /// The stored periods are returned either way.
        /// </summary>
        public ValidityPeriodsDto MapToValidityPeriodsDto(ValidityValues validitycontrol,
            List<dbGyldighedsPeriode> validityperiods)
        {
            if (validityperiods == null)
                throw new ArgumentNullException(nameof(validityperiods));

            var dtos = new ValidityPeriodsDto
            {
                Enabled = validitycontrol == ValidityValues.GueldighedsInterval,
                Periods = MapToValidityPeriodDtos(validityperiods).ToArray()
            };

            return dtos;
        }

        /// <summary>
        /// Returns null for null input so MapToDomain can keep the existing periods. The result is
        /// lazy, so PersonOid is read when the caller enumerates it.
        /// </summary>
        public IEnumerable<dbGyldighedsPeriode> MapToDbGyldighedsPerioder(
            IEnumerable<IValidityPeriodDto> dtos)
        {
            if (dtos == null)
                return null;

            var dbgyldighedsPeriodes = dtos
                .Where(x => x.Start != null && x.End != null)
                .Select(x => new dbGyldighedsPeriode(PersonOid,
                    x.Start.Value.ToLocalTime(), // Vi antager at den tid der modtages er UTC tid.
                    x.End.Value.ToLocalTime(),
                    x.Description));

            return dbgyldighedsPeriodes;
        }

        /// <summary>
        /// The result is a deferred sequence. Stored times are passed back unchanged, with no
        /// conversion to UTC.
        /// </summary>
        public IEnumerable<ValidityPeriodDto> MapToValidityPeriodDtos(
            IEnumerable<dbGyldighedsPeriode> dbValidityPeriodes)
        {
            if (dbValidityPeriodes == null)
                throw new ArgumentNullException(nameof(dbValidityPeriodes));

            var dtos = dbValidityPeriodes
                .Select(x => new ValidityPeriodDto
                {
                    Description = x.Description,
                    Start = x.FromDateTime,
                    End = x.ToDateTime
                });
            return dtos;
        }

        /// <summary>
        /// Builds a new master data object from the DTO entries whose Value is non-empty and whose
        /// Number is set and not excluded, mapping each number up by one. It then adds the stored
        /// entries for the excluded fields, so a DTO can neither change nor remove them. Stored
        /// non-excluded fields that are absent from the DTO, or sent with an empty Value, are
        /// dropped.
        /// </summary>
        public LDPersonMasterData MapToLDMasterData(IEnumerable<IMasterDataDto> dtos,
            LDPersonMasterData dbMasterData)
        {
            if (dbMasterData == null)
                throw new ArgumentNullException(nameof(dbMasterData));

            if (dtos == null)
                return dbMasterData;

            var excludedStamdata =
                dbMasterData.ToDatabaseObjects()
                    .Where(x => ExcludedMasterDataFIelds.Contains(MapToWebAPIMasterDataNumber(x.FieldNumber)));

            dbMasterData = new LDPersonMasterData(dtos
                .ToList()
                .Where(x => !string.IsNullOrEmpty(x.Value)) // IMasterDataDto.Value må ikke være null, da Update går igennem ToDatabaseObjects, hvor Value bliver Nullable
                .Where(x => x.Number.HasValue && !ExcludedMasterDataFIelds.Contains(x.Number))
                .Select(x => new dbStamdata
                {
                    FieldNumber = MapToMasterDataFieldNumber(x.Number.Value),
                    FieldText = x.Value
                })
                .Union(excludedStamdata));

            return dbMasterData;
        }

        /// <summary>
        /// Hides the excluded fields, shifts each field number down by one, and orders the result
        /// by that number. For example, stored field 5 is returned as Number 4.
        /// </summary>
        public IEnumerable<MasterDataDto> MapToMasterDataDtos(LDPersonMasterData dbMasterData)
        {
            if (dbMasterData == null)
                throw new ArgumentNullException(nameof(dbMasterData));

            var dtos =
                dbMasterData
                    .ToDatabaseObjects()
                    .Where(x => !ExcludedMasterDataFIelds.Contains(MapToWebAPIMasterDataNumber(x.FieldNumber)))
                    .Select(x => new MasterDataDto
                    {
                        Number = MapToWebAPIMasterDataNumber(x.FieldNumber),
                        Value = x.FieldText
                    })                    
                .OrderBy(x => x.Number);
            return dtos;
        }

        /// <summary>
        /// Returns null for null input so MapToDomain can keep the existing key list. The Select is
        /// deferred, so MapToDbNoegle runs on enumeration.
        /// </summary>
        public IEnumerable<dbNoegle> MapToDbKeys(IEnumerable<IKeyDto> keyDtos)
        {
            if (keyDtos == null)
                return null;

            var dbKeys = keyDtos.Select(MapToDbNoegle);
            return dbKeys;
        }

        /// <summary>
        /// Keys are listed in the order they are stored.
        /// </summary>
        public IEnumerable<KeyDto> MapToKeyDtos(IEnumerable<dbNoegle> dbkeys)
        {
            if (dbkeys == null)
                throw new ArgumentNullException(nameof(dbkeys));

            var keyDtos = dbkeys
                .Select(MapToKeyDto)
                .ToList();

            // For at tilsvare klienten producere vi 4 NoegleDtoer i stedet for en enkelt liste af nøgler
            while (keyDtos.Count < 4)
                keyDtos.Add(new KeyDto()
                {
                    Enabled = false,
                    Number = keyDtos.Count,
                    Name = string.Empty,
                    KeyType = WebAPIKeyType.Hex,
                    Data = string.Empty,
                    Code = 0
                });

            return keyDtos;
        }

        /// <summary>
        /// Returns an empty list for null input. Entries without a group Guid are skipped, and each
        /// remaining group is looked up by Guid through DataUtility to get its OID and name.
        /// </summary>
        public IEnumerable<PersonGroupMembership> MapToDbPersonGroups(IEnumerable<IGroupAccessRightDto>
            groupAccessRightDtos)
        {
            var personGroups = new List<PersonGroupMembership>();

            if (groupAccessRightDtos == null)
                return personGroups;

            foreach (var groupAccessRightDto in groupAccessRightDtos.ToList())
            {
                if (!groupAccessRightDto.PersonGroup.Guid.HasValue)
                    continue;

                var personGroupIds = DataUtility.GetById(WebAPIUniLockObjectType.PersonGroup,
                    groupAccessRightDto.PersonGroup.Guid.Value);

                var personGroup = new PersonGroupMembership
                {
                    GroupGuid = personGroupIds.Guid,
                    GroupOid = personGroupIds.Oid,
                    GroupName = personGroupIds.Name,
                    ValidityPeriodType = ValidityPeriodType.None
                };

                // The membership stays at None unless Enabled is exactly true; a null
                // ValidityPeriods or a null Enabled also counts as disabled.
                if (groupAccessRightDto.ValidityPeriods?.Enabled == true)
                {
                    // A null or false UseSharedException falls through to Individual periods.
                    if (groupAccessRightDto.ValidityPeriods.UseSharedException == true)
                    {
                        personGroup.ValidityPeriodType = ValidityPeriodType.Shared;

                        personGroup.SharedExceptionPeriodId =
                            MapObjectReferenceToOid(groupAccessRightDto.ValidityPeriods.SharedException,
                                WebAPIUniLockObjectType.SharedException);
                    }
                    else
                    {
                        personGroup.ValidityPeriodType = ValidityPeriodType.Individual;
                        // Periods without a Start or End become null in MapToDbException and are
                        // removed before the limit of 50 is applied. A null Periods list gives an
                        // empty container.
                        var exceptionPeriodDbs = groupAccessRightDto.ValidityPeriods?.Periods?
                            .Select(MapToDbException)
                            .Where(x => x != null)
                            .Take(50)
                            .ToList() ?? new List<dbException>();

                        personGroup.ExceptionContainer =
                            new ExceptionPeriodsContainer(exceptionPeriodDbs, 50);
                    }
                }             
                
                personGroups.Add(personGroup);
            }
            
            return personGroups;
        }

        /// <summary>
        /// Every DTO starts with UseSharedException false, a SharedException reference built from
        /// id 0, and no periods. The branches below then override these defaults.
        /// </summary>
        public IEnumerable<GroupAccessRightDto> MapToGroupAccessRightDtos(IEnumerable<PersonGroupMembership> personGroups)
        {
            if (personGroups == null)
                throw new ArgumentNullException(nameof(personGroups));

            var dbPersonGroups = personGroups.ToList();

            var groupAccessRightDtos = new List<GroupAccessRightDto>();

            foreach (var dbMembership in dbPersonGroups)
            {
                var accessRightDto = new GroupAccessRightDto();

                accessRightDto.PersonGroup = new ObjectReferenceDto(MapIdToObjectIdentifier(dbMembership.GroupOid),
                    WebAPIUniLockObjectType.PersonGroup);

                accessRightDto.ValidityPeriods = new GroupAccessRightValidityDto();
                accessRightDto.ValidityPeriods.UseSharedException = false;
                accessRightDto.ValidityPeriods.SharedException =
                    new ObjectReferenceDto(MapIdToObjectIdentifier(0), WebAPIUniLockObjectType.SharedException);
                accessRightDto.ValidityPeriods.Periods = new GroupAccessRightValidityPeriodDto[0];

                // A Shared membership without a SharedExceptionPeriodId ends up with Enabled true,
                // UseSharedException false and no periods.
                if (dbMembership.ValidityPeriodType == ValidityPeriodType.None)
                {
                    accessRightDto.ValidityPeriods.Enabled = false;
                }
                else
                {
                    accessRightDto.ValidityPeriods.Enabled = true;

                    if (dbMembership.ValidityPeriodType == ValidityPeriodType.Individual)
                    {
                        accessRightDto.ValidityPeriods.Periods =
                            dbMembership.ExceptionContainer.Elements.Select(MapToGroupMembershipValidityPeriodDto)
                                .Cast<GroupAccessRightValidityPeriodDto>()
                                .ToArray();
                    }
                    else if (dbMembership.ValidityPeriodType == ValidityPeriodType.Shared)
                    {
                        if (dbMembership.SharedExceptionPeriodId.HasValue)
                        {
                            accessRightDto.ValidityPeriods.UseSharedException = true;
                            accessRightDto.ValidityPeriods.SharedException =
                                new ObjectReferenceDto(MapIdToObjectIdentifier(dbMembership.SharedExceptionPeriodId.Value),
                                    WebAPIUniLockObjectType.SharedException);
                        }
                    }
                }

                groupAccessRightDtos.Add(accessRightDto);
            }

            return groupAccessRightDtos;
        }

        /// <summary>
        /// Throws on null input. The Select is deferred, so each access right is built when the
        /// sequence is enumerated.
        /// </summary>
        public IEnumerable<dbPersonDirectAccessRight> MapToDbDirectAccessRights(
            IEnumerable<IControlPointAccessRightDto> AccessRightDtos)
        {
            if (AccessRightDtos == null)
                throw new ArgumentNullException(nameof(AccessRightDtos));

            return AccessRightDtos.Select(this.MapToDbPersonDirectAccessRight);
        }

        public IEnumerable<ControlPointAccessRightDto> MapToControlPointAccessRightDtos(
            IEnumerable<dbPersonDirectAccessRight> AccessRights)
        {
            if (AccessRights == null)
                throw new ArgumentNullException(nameof(AccessRights));

            // AlwaysTimetable is passed as the extra argument when mapping the timetable id,
            // matching the argument MapToDbPersonDirectAccessRight gives MapObjectReferenceToOid
            // for the reverse direction.
            return AccessRights.Select(accessRight => new ControlPointAccessRightDto
            {
                ControlPoint = new ObjectReferenceDto(MapIdToObjectIdentifier(accessRight.ControlPointOid),
                    WebAPIUniLockObjectType.ControlPoint),
                TimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(accessRight.TimeTableOid, WebAPISpecialTimeTable.AlwaysTimetable),
                    WebAPIUniLockObjectType.TimeTable)
            });
        }


        #region Helper methods;

        /// <summary>
        /// Stored as int? so Contains can test the nullable DTO Number directly. The int results of
        /// MapToWebAPIMasterDataNumber convert to int? when they are compared.
        /// </summary>
        public static readonly int?[] ExcludedMasterDataFIelds =
        {
            MapToWebAPIMasterDataNumber(MasterDataFieldNumber.BrugerDefineretNummer), // Ikke langer understøttet i WebAPI?
            MapToWebAPIMasterDataNumber(MasterDataFieldNumber.Billede), // Ikke langer understøttet i WebAPI?
            MapToWebAPIMasterDataNumber(MasterDataFieldNumber.Fornavn), // Skal ikke med da Person.Name bruges til person navn
        };

        /// <summary>
        /// Web API master data numbers are the domain field numbers minus one. For example, field 5
        /// becomes 4.
        /// </summary>
        private static int MapToWebAPIMasterDataNumber(MasterDataFieldNumber fieldNumber)
        {
            return (int)fieldNumber - 1;
        }

        /// <summary>
        /// Inverse of MapToWebAPIMasterDataNumber; for example, 4 becomes field 5. In the default
        /// unchecked context the byte cast wraps, so 255 becomes 0.
        /// </summary>
        private MasterDataFieldNumber MapToMasterDataFieldNumber(int masterDataNumber)
        {
            return (MasterDataFieldNumber)(byte)(masterDataNumber + 1);
        }

        /// <summary>
        /// Starts from a fresh dbNoegle owned by PersonOid. DTO values that are null keep that
        /// fresh key's defaults for number, type and active flag, and the DTO's Code is ignored.
        /// </summary>
        private dbNoegle MapToDbNoegle(IKeyDto keyDto)
        {
            if (keyDto == null)
                throw new ArgumentNullException(nameof(keyDto));

            var dbKey = new dbNoegle
            {
                NoegleEjer_OID = PersonOid
            };
            dbKey.NoegleNummer = keyDto.Number ?? dbKey.NoegleNummer;
            dbKey.NoegleType = WebAPIKeyTypeMapper.MapToDomain(keyDto.KeyType, dbKey.NoegleType);
            dbKey.Aktiv = keyDto.Enabled ?? dbKey.Aktiv;
            dbKey.NoegleData = this.SetValue(keyDto.Data, dbKey.NoegleData);
            dbKey.NoegleTekst = this.SetValue(keyDto.Name, dbKey.NoegleTekst);
            // Called after all other fields are set, because it receives the whole key. Its first
            // use also triggers the lazy load of the key-code setting.
            dbKey.NoegleKode = ULKeyCodeConversion.CalculateKeyCode(dbKey, UseAllCiffersForKeyCodeCalculation);

            return dbKey;
        }

        /// <summary>
        /// Returns the stored key code as it is, without recalculating it.
        /// </summary>
        private KeyDto MapToKeyDto(dbNoegle dbKey)
        {
            if (dbKey == null)
                throw new ArgumentNullException(nameof(dbKey));

            var dto = new KeyDto
            {
                Name = dbKey.NoegleTekst,
                Number = dbKey.NoegleNummer,
                Data = dbKey.NoegleData,
                Enabled = dbKey.Aktiv,
                KeyType = WebAPIKeyTypeMapper.MapToDto((byte)dbKey.NoegleType),
                Code = dbKey.NoegleKode,
            };
            return dto;
        }

        /// <summary>
        /// Returns null when Start or End is missing, and MapToDbPersonGroups filters those out.
        /// Times are converted to local time, as in MapToDbGyldighedsPerioder.
        /// </summary>
        private dbException MapToDbException(IGroupAccessRightValidityPeriodDto validityPeriodDto)
        {
            if (validityPeriodDto == null)
                throw new ArgumentNullException(nameof(validityPeriodDto));

            if (validityPeriodDto.End != null && validityPeriodDto.Start != null)
            {
                var exceptionPeriod = new dbException
                {
                    OwnerOid = PersonOid,
                    PeriodBegin = validityPeriodDto.Start.Value.ToLocalTime(),
                    PeriodEnd = validityPeriodDto.End.Value.ToLocalTime(),
                    PeriodName = validityPeriodDto.Description,
                };

                return exceptionPeriod;
            }
            return null;
        }

        /// <summary>
        /// Returns the stored period times unchanged, with no conversion back to UTC.
        /// </summary>
        private IGroupAccessRightValidityPeriodDto MapToGroupMembershipValidityPeriodDto(dbException dbException)
        {
            if (dbException == null)
                throw new ArgumentNullException(nameof(dbException));

            var validityPeriodDto = new GroupAccessRightValidityPeriodDto
            {
                Description = dbException.PeriodName,
                Start = dbException.PeriodBegin,
                End = dbException.PeriodEnd
            };
            return validityPeriodDto;
        }

        /// <summary>
        /// Owner is the current PersonOid. The timetable reference is resolved with AlwaysTimetable
        /// as the extra argument, the same value MapToControlPointAccessRightDtos uses in the other
        /// direction.
        /// </summary>
        private dbPersonDirectAccessRight MapToDbPersonDirectAccessRight(IControlPointAccessRightDto dto)
        {
            var DirectAccessRight = new dbPersonDirectAccessRight()
            {
                PersonOid = PersonOid,
                ControlPointOid = MapObjectReferenceToOid(dto.ControlPoint, WebAPIUniLockObjectType.ControlPoint),
                TimeTableOid = MapObjectReferenceToOid(dto.TimeTable, WebAPIUniLockObjectType.TimeTable, WebAPISpecialTimeTable.AlwaysTimetable),
            };
            return DirectAccessRight;

        }
        #endregion;
    }
}
