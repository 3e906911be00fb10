/*
 * Declares the mapper between Web API DTOs and database objects. It turns Guids and object
 * reference DTOs into long oids and back, maps exception periods in both directions, and resolves
 * the day type for a date. Most overloads come in pairs taking either the database
 * UniLockObjectType or the WebAPIUniLockObjectType. Some swap a throwNotFound flag for a special
 * timetable default. DataUtility holds an IDataAccessUtilityClass, whose FromGuidToOid,
 * FromOidToGuid and GetObjectIdentifier overloads have matching shapes.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers
{
    public interface IWebApiMapper
    {
        IDataAccessUtilityClass DataUtility { get; set; }
        long ExtractId(long currentvalue, long objrefOid, long defaultvalue, bool newobject = false);
        /// <summary>
        /// throwNotFound defaults to true, as in IDataAccessUtilityClass.FromGuidToOid.
        /// </summary>
        long MapGuidToOid(Guid? guid, UniLockObjectType objectType, bool throwNotFound = true);
        long MapGuidToOid(Guid? guid, WebAPIUniLockObjectType objectType, bool throwNotFound = true);
        long MapObjectReferenceToOid(ObjectReferenceDto objref, WebAPIUniLockObjectType objectType);
        long MapObjectReferenceToOid(ObjectReferenceDto objref, WebAPIUniLockObjectType objectType,
            SpecialTimetables defaultvalue);

        /// <summary>
        /// These take a special timetable value in place of the throwNotFound flag. The nullable
        /// type overloads let the object type be left out.
        /// </summary>
        long MapGuidToOid(Guid? guid, UniLockObjectType objectType, SpecialTimetables defaultValue);
        long MapGuidToOid(Guid? guid, WebAPIUniLockObjectType objectType, WebAPISpecialTimeTable defaultValue);
        long MapGuidToOid(Guid? guid, WebAPIUniLockObjectType? objectType, WebAPISpecialTimeTable defaultValue);
        long MapGuidToOid(Guid? guid, WebAPIUniLockObjectType? objectType, SpecialTimetables defaultValue);
        WebAPIUniLockObjectType MapIdToType(long oid);
        Guid? MapOidToGuid(long oid, UniLockObjectType objectType);
        Guid? MapOidToGuid(long oid, WebAPIUniLockObjectType objectType);
        Guid? MapOidToGuid(long oid);
        /// <summary>
        /// Same shape as IDataAccessUtilityClass.GetWebAPISpecialDayTypeForDate.
        /// </summary>
        WebAPISpecialDayType MapToDayType(DateTime date);
        ExceptionPeriodDto MapToExceptionPeriodDto(dbException exception);
        /// <summary>
        /// Returns a value of the same type as the new and existing values it takes.
        /// </summary>
        T SetValue<T>(T newvalue, T existingvalue);
        dbException MapTodbException(IExceptionPeriodDto exceptionDto, int index = 0);
        /// <summary>
        /// Takes the value as object and gets the type to test from T.
        /// </summary>
        bool IsDefaultOrNullValue<T>(object newvalue);

        long MapObjectReferenceToOid(ObjectReferenceDto objref, WebAPIUniLockObjectType objectType,
            WebAPISpecialTimeTable defaultvalue);

        ObjectIdentifiers MapIdToObjectIdentifier(long oid);
        ObjectIdentifiers MapIdToObjectIdentifier(long oid, UniLockObjectType type);
        ObjectIdentifiers MapIdToObjectIdentifier(Guid id, UniLockObjectType type);
        ObjectIdentifiers MapIdToObjectIdentifier(long oid, SpecialTimetables defaultvalue);
        ObjectIdentifiers MapIdToObjectIdentifier(long oid, WebAPISpecialTimeTable defaultvalue);
        ObjectIdentifiers MapIdToObjectIdentifier(Guid id, WebAPIUniLockObjectType type);
        ObjectReferenceDto MapToObjectReferenceDto(Guid id, WebAPIUniLockObjectType objectType);
        ObjectReferenceDto MapToObjectReferenceDto(Guid? id, WebAPIUniLockObjectType objectType);
        ObjectReferenceDto MapToObjectReferenceDto(long id, WebAPIUniLockObjectType objectType);
        ObjectReferenceDto MapToObjectReferenceDto(long? id, WebAPIUniLockObjectType objectType);
    }
}
