using System;
using System.Linq;
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    /// <summary>
    /// Implements validation logic to validate "Functional Integrity" of IPersonDto objects
    /// received by WebAPI to add or update DB corresponding objects.
    /// 
    /// ULWebAPI_App_Architecture doc section 10.2 says: "The DtoValidator accepts the Entire Dto object
    /// for a database "row" transaction request and validates the object for Functional-Integrity"
    /// implements functionality to validate DTO data sent in IPersonDto object from client to ULWebAPI
    /// functionality in relation to business rules and FK relationships.
    /// </summary>
    public class PersonDtoValidator : WebAPIValidator<IPersonDto>
    {

        /// <summary>
        /// Instantiates a PersonDtoValidator instance to validate received DTO object.
        /// Each IPersonDto property is optional so that a client may specify as much or
        /// as little information that it wants to add/update IDM objects. Lists of master data,
        /// keys, group access rights and control point access rights must not contain
        /// duplicate entries.
        /// </summary>
        public PersonDtoValidator()
        {
            // Master data entries must not repeat a Number; the error names the offending element
            // through GetElementKeyName.
            ValidationExtensions.EnsureUniqueElements<IPersonDto, MasterDataDto, int?>(
                RuleFor(x => x.MasterData),
                dto => GetElementKeyName(dto, nameof(dto.Number)),
                dto => dto.Number
            );

            RuleForEach(x => x.MasterData)
                .SetValidator(new MasterDataDtoValidator());

            // Keys are checked twice for duplicates: the inner call rejects a repeated Number, and
            // the outer call, chained onto its result, rejects a repeated Data value, so two keys
            // clash if either field matches.
            ValidationExtensions.EnsureUniqueElements<IPersonDto, KeyDto, string>(
                ValidationExtensions.EnsureUniqueElements<IPersonDto, KeyDto, int?>(
                    RuleFor(x => x.Keys),
                    dto => GetElementKeyName(dto, nameof(dto.Number)),
                    dto => dto.Number
                ),
                dto => GetElementKeyName(dto, nameof(dto.Data)),
                dto => dto.Data
            );

            // ValidityPeriods is validated as one object, not element by element.
            RuleFor(x => x.ValidityPeriods)
                .SetValidator(new ValidityPeriodsDtoValidator());

            // Duplicates are compared on the referenced person group's Guid; an entry whose
            // PersonGroup is null yields a null key for the comparison.
            ValidationExtensions.EnsureUniqueElements<IPersonDto, GroupAccessRightDto, Guid?>(
                RuleFor(x => x.GroupAccessRights),
                dto => GetElementKeyName(dto, nameof(dto.PersonGroup), nameof(dto.PersonGroup.Guid)),
                dto => dto.PersonGroup?.Guid
            );

            // A new GroupAccessRightDtoValidator is built for each element, unlike the shared
            // instances used for master data and keys.
            RuleForEach(x => x.GroupAccessRights)
                .SetValidator(dto => new GroupAccessRightDtoValidator());

            // Same rule as group access rights: no two entries may point to the same control point
            // Guid, and a missing ControlPoint yields a null key.
            ValidationExtensions.EnsureUniqueElements<IPersonDto, ControlPointAccessRightDto, Guid?>(
                RuleFor(x => x.ControlPointAccessRights),
                dto => GetElementKeyName(dto, nameof(dto.ControlPoint), nameof(dto.ControlPoint.Guid)),
                dto => dto.ControlPoint?.Guid
            );

            RuleForEach(x => x.ControlPointAccessRights)
                .SetValidator(dto => new ControlPointAccessRightDtoValidator());

            RuleFor(x => x.Photo)
                .SetValidator(new PhotoDtoValidator());

            RuleForEach(x => x.Keys)
                .SetValidator(new KeyDtoValidator());

            RuleFor(x => x.PINCode)
                .SetValidator(new PINCodeDtoValidator());

        }

    }

}
