/*
 * Converts between Web API DTO values and stored data for concrete mapper subclasses: nullable
 * GUIDs and object references become numeric object ids, ids become GUIDs, object identifiers or
 * references, exception periods become db records, and incoming DTO values are merged over stored
 * ones. Every lookup goes through the DataUtility passed to the constructor, so it must be set
 * before any mapping call. Special timetable enum values act as fallback ids when no GUID is
 * supplied, and as sentinels that make identifier lookups return null.
 */
using System;
using System.Text.RegularExpressions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers
{
	public abstract class WebApiMapper : IWebApiMapper
	{
		/// <summary>
		/// Matches a space followed by parenthesised text at the very end of a string, such as the
		/// " (x)" in "name (x)"; it is compiled once and shared by all instances.
		/// </summary>
		protected static readonly Regex DNSRegistrationNamePattern = new Regex(" [(].*[)]$", RegexOptions.Compiled);

		protected WebApiMapper(IDataAccessUtilityClass dataUtility)
		{
			this.DataUtility = dataUtility;
		}

		public IDataAccessUtilityClass DataUtility { get; set; }

		/// <summary>
		/// When editing an existing object, a nonzero reference id replaces the current value and
		/// zero keeps it, e.g. (5, 0, 9) gives 5 and (5, 7, 9) gives 7. For a new object, zero
		/// falls back to defaultvalue instead, so (5, 0, 9, true) gives 9.
		/// </summary>
		public long ExtractId(long currentvalue, long objrefOid, long defaultvalue, bool newobject = false)
		{
			if (!newobject)
			{
				if (objrefOid != 0)
				{
					if (objrefOid == 0) { return defaultvalue; }
					return objrefOid;
				}

				return currentvalue;
			}

			if (objrefOid == 0) { return defaultvalue; }
			return objrefOid;
		}

		/// <summary>
		/// The value arrives boxed, so the comparison with default(T) is by value: for T = int, 0
		/// counts as default, and for reference types only null does.
		/// </summary>
		public bool IsDefaultOrNullValue<T>(object newvalue)
		{
			if (Equals(newvalue, null))
			{
				return true;
			}

			// With T = bool, false is treated as default here.
			return Equals(newvalue, default(T));
		}

		public long MapGuidToOid(Guid? guid, UniLockObjectType objectType, bool throwNotFound = true)
		{
			if (!guid.HasValue)
				return 0;
			else
				return this.DataUtility.FromGuidToOid(guid.Value, WebAPIUniLockObjectTypeMapper.MapToDto(objectType), throwNotFound);
		}

		/// <summary>
		/// A missing GUID gives 0 rather than a lookup.
		/// </summary>
		public long MapGuidToOid(Guid? guid, WebAPIUniLockObjectType objectType, bool throwNotFound = true)
		{
			if (!guid.HasValue)
				return 0;
			else
				return this.DataUtility.FromGuidToOid(guid.Value, objectType, throwNotFound);
		}

		public long MapObjectReferenceToOid(ObjectReferenceDto objref, WebAPIUniLockObjectType objectType)
		{
			if (objref != null)
			{
				if (!objref.Guid.HasValue)
				{
					return 0;
				}

				return this.DataUtility.FromGuidToOid(objref.Guid.Value, objectType);
			}

			return 0;
		}

		/// <summary>
		/// A null reference and a reference without a GUID both give the special timetable value
		/// cast to long, so callers get a usable timetable id instead of 0.
		/// </summary>
		public long MapObjectReferenceToOid(ObjectReferenceDto objref, WebAPIUniLockObjectType objectType, SpecialTimetables defaultvalue)
		{
			if (objref != null)
			{
				if (!objref.Guid.HasValue)
				{
					return (long)defaultvalue;
				}

				return this.DataUtility.FromGuidToOid(objref.Guid.Value, objectType);
			}

			return (long)defaultvalue;
		}

		public long MapObjectReferenceToOid(ObjectReferenceDto objref, WebAPIUniLockObjectType objectType, WebAPISpecialTimeTable defaultvalue)
		{
			if (objref != null)
			{
				if (!objref.Guid.HasValue)
				{
					// The DTO enum is converted to the domain enum before the cast, so the numeric
					// id comes from SpecialTimetables.
					return (long)WebAPISpecialTimeTableMapper.MapToDomain(defaultvalue);
				}

				return this.DataUtility.FromGuidToOid(objref.Guid.Value, objectType);
			}

			return (long)WebAPISpecialTimeTableMapper.MapToDomain(defaultvalue);
		}

		public long MapGuidToOid(Guid? guid, UniLockObjectType objectType, SpecialTimetables defaultValue)
		{
			if (!guid.HasValue)
				return (long)defaultValue;
			else
				return this.DataUtility.FromGuidToOid(guid.Value, WebAPIUniLockObjectTypeMapper.MapToDto(objectType), WebAPISpecialTimeTableMapper.MapToDto(defaultValue));
		}

		public long MapGuidToOid(Guid? guid, WebAPIUniLockObjectType objectType, WebAPISpecialTimeTable defaultValue)
		{
			// Here the DTO enum itself is cast to long, without conversion to the domain enum.
			if (!guid.HasValue)
				return (long)defaultValue;
			else
				return this.DataUtility.FromGuidToOid(guid.Value, objectType, defaultValue);
		}

		public long MapGuidToOid(Guid? guid, WebAPIUniLockObjectType? objectType, WebAPISpecialTimeTable defaultValue)
		{
			// A missing object type also yields the default, since no lookup can be made without
			// it.
			if (!guid.HasValue || !objectType.HasValue)
				return (long)defaultValue;
			else
				return this.DataUtility.FromGuidToOid(guid.Value, objectType.Value, defaultValue);
		}

		public long MapGuidToOid(Guid? guid, WebAPIUniLockObjectType? objectType, SpecialTimetables defaultValue)
		{
			if (!guid.HasValue || !objectType.HasValue)
				return (long)defaultValue;
			else
				return this.DataUtility.FromGuidToOid(guid.Value, objectType.Value, WebAPISpecialTimeTableMapper.MapToDto(defaultValue));
		}

		public ObjectIdentifiers MapIdToObjectIdentifier(long oid, SpecialTimetables defaultvalue)
		{
			// Both 0 and the special timetable id mean "no real object", so neither is looked up
			// and the caller receives null.
			if (oid != 0 && oid != (long)defaultvalue)
			{
				return this.DataUtility.GetObjectIdentifier(oid);
			}
			else
			{
				return null;
			}

		}

		public ObjectIdentifiers MapIdToObjectIdentifier(long oid, WebAPISpecialTimeTable defaultvalue)
		{
			if (oid != 0 && oid != (long)WebAPISpecialTimeTableMapper.MapToDomain(defaultvalue))
			{
				return this.DataUtility.GetObjectIdentifier(oid);
			}
			else
			{
				return null;
			}

		}

		public ObjectIdentifiers MapIdToObjectIdentifier(long oid)
		{
			if (oid != 0)
			{
				return this.DataUtility.GetObjectIdentifier(oid);
			}
			else
			{
				return null;
			}

		}

		/// <summary>
		/// Unlike the single-argument overload, these typed lookups do not check for 0 themselves
		/// and pass the id straight on.
		/// </summary>
		public ObjectIdentifiers MapIdToObjectIdentifier(long oid, UniLockObjectType type)
		{
			return this.DataUtility.GetObjectIdentifier(oid, WebAPIUniLockObjectTypeMapper.MapToDto(type));
		}

		public ObjectIdentifiers MapIdToObjectIdentifier(long oid, WebAPIUniLockObjectType type)
		{
			return this.DataUtility.GetObjectIdentifier(oid, type);
		}

		public ObjectIdentifiers MapIdToObjectIdentifier(Guid id, UniLockObjectType type)
		{
			return this.DataUtility.GetObjectIdentifier(id, WebAPIUniLockObjectTypeMapper.MapToDto(type));
		}

		public ObjectIdentifiers MapIdToObjectIdentifier(Guid id, WebAPIUniLockObjectType type)
		{
			return this.DataUtility.GetObjectIdentifier(id, type);
		}

		public WebAPIUniLockObjectType MapIdToType(long oid)
		{
			return this.DataUtility.GetTypeFromId(oid);
		}

		public Guid? MapOidToGuid(long oid, UniLockObjectType objectType)
		{
			var guid = this.DataUtility.FromOidToGuid(oid, WebAPIUniLockObjectTypeMapper.MapToDto(objectType));
			// An empty GUID from the lookup is reported as null, so callers can test HasValue.
			if (guid != Guid.Empty)
				return guid;

			return null;
		}

		public Guid? MapOidToGuid(long oid, WebAPIUniLockObjectType objectType)
		{
			var guid = this.DataUtility.FromOidToGuid(oid, objectType);
			if (guid != Guid.Empty)
				return guid;

			return null;
		}

		public Guid? MapOidToGuid(long oid)
		{
			// The type is resolved from the id first, which costs one more lookup than the typed
			// overloads.
			var type = this.MapIdToType(oid);
			var guid = this.DataUtility.FromOidToGuid(oid, type);
			if (guid != Guid.Empty)
				return guid;

			return null;
		}

		public WebAPISpecialDayType MapToDayType(DateTime date)
		{
			return this.DataUtility.GetWebAPISpecialDayTypeForDate(date);
		}

		public dbException MapTodbException(IExceptionPeriodDto exceptionDto, int index = 0)
		{
			// A period missing either end is not converted and yields null, so callers must handle
			// null entries.
			if (exceptionDto.Start.HasValue && exceptionDto.End.HasValue)
			{
				// The position in the caller's list becomes the priority, e.g. index 2 gives
				// Priority 2.
				var dbex = new dbException() { Priority = (uint)index };
				// ToLocalTime treats Unspecified kinds as UTC and leaves Local values unchanged.
				dbex.PeriodBegin = (exceptionDto.Start ?? DateTime.MinValue).ToLocalTime();
				dbex.PeriodEnd = (exceptionDto.End ?? DateTime.MaxValue).ToLocalTime();
				dbex.PeriodName = exceptionDto.Name;
				return dbex;
			}

			return null;
		}

		/// <summary>
		/// Dates are copied as stored, with no time-zone conversion back.
		/// </summary>
		public ExceptionPeriodDto MapToExceptionPeriodDto(dbException exception)
		{
			return new ExceptionPeriodDto()
			{
				Name = exception.PeriodName,
				Start = exception.PeriodBegin,
				End = exception.PeriodEnd
			};
		}

		/// <summary>
		/// Because zero, false and null all count as "not supplied", this overload cannot set a
		/// value to 0 or false: SetValue(0, 5) returns 5.
		/// </summary>
		public T SetValue<T>(T newvalue, T existingvalue)
		{
			return this.IsDefaultOrNullValue<T>(newvalue) ? existingvalue : newvalue;
		}

		/// <summary>
		/// For an optional DTO value over a stored one: the stored value is kept only when the DTO
		/// value is null.
		/// </summary>
		public T SetValue<T>(T? newvalue, T existingvalue) where T : struct
		{
			// Unlike the overload above, a supplied 0 or false is applied here.
			return newvalue.HasValue ? newvalue.Value : existingvalue;
		}

		public ObjectReferenceDto MapToObjectReferenceDto(Guid id, WebAPIUniLockObjectType objectType)
		{
			return new ObjectReferenceDto(this.MapIdToObjectIdentifier(id, objectType), objectType);
		}

		public ObjectReferenceDto MapToObjectReferenceDto(Guid? id, WebAPIUniLockObjectType objectType)
		{
			// A null GUID is passed on as Guid.Empty, so a reference is still built and whatever
			// the lookup returns for that is used.
			return new ObjectReferenceDto(this.MapIdToObjectIdentifier(id ?? Guid.Empty, objectType), objectType);
		}

		public ObjectReferenceDto MapToObjectReferenceDto(long id, WebAPIUniLockObjectType objectType)
		{
			return new ObjectReferenceDto(this.MapIdToObjectIdentifier(id, objectType), objectType);
		}

		public ObjectReferenceDto MapToObjectReferenceDto(long? id, WebAPIUniLockObjectType objectType)
		{
			// A null id is passed on as 0 to the typed overload, which does not short-circuit on
			// 0.
			return new ObjectReferenceDto(this.MapIdToObjectIdentifier(id ?? 0, objectType), objectType);
		}

		/// <summary>
		/// A single "-" clears the field to an empty string; every other input, null included,
		/// passes through unchanged.
		/// </summary>
		protected string SetStringValue(string str)
		{
			if (str == "-")
			{
				return string.Empty;
			}

			return str;
		}
	}
}
