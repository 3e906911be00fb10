/*
 * Maps shared exception periods between the dbSharedExceptionPeriod row and its Web API DTO.
 * MapToDomain writes the DTO into an existing row through a ref parameter and rebuilds the row's
 * period list, while MapToDto converts a row and its stored periods back.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SharedExceptionDtoMapper
{
	public class SharedExceptionDtoMapper : WebApiMapper, ISharedExceptionDtoMapper
	{
		public SharedExceptionDtoMapper(IDataAccessUtilityClass dataUtility) : base(dataUtility) { }

		public void MapToDomain(ISharedExceptionDto SharedExceptionDto, ref dbSharedExceptionPeriod dbExceptionPeriod, bool newObject = false)
		{
			if (newObject)
			{
				dbExceptionPeriod.Guid = SetValue(SharedExceptionDto.Guid, Guid.NewGuid());
			}

			// The OID is looked up from the Guid on every call, after a new Guid may have been
			// assigned above.
			dbExceptionPeriod.OID = MapGuidToOid(dbExceptionPeriod.Guid, WebAPIUniLockObjectType.SharedException, false);
			dbExceptionPeriod.ObjectName = SetValue(SharedExceptionDto.Name, dbExceptionPeriod.ObjectName);
			dbExceptionPeriod.Note = SetValue(SharedExceptionDto.Note, dbExceptionPeriod.Note);

			// Periods are replaced, not merged: the container is emptied first, and a null Periods
			// array is swapped for an empty one, so a DTO with no periods clears all stored ones.
			// This also changes the caller's DTO.
			dbExceptionPeriod.ExceptionContainer.Clear();
			if (SharedExceptionDto.Periods == null)
				SharedExceptionDto.Periods = new ExceptionPeriodDto[0];

			// Each period's array index is passed along with it to MapTodbException.
			for (int i = 0; i < SharedExceptionDto.Periods.Length; i++)
			{
				var perioddto = SharedExceptionDto.Periods[i];
				var dbperiod = MapTodbException(perioddto, i);
				dbExceptionPeriod.ExceptionContainer.Add(dbperiod);
			}
		}

		public SharedExceptionDto MapToDto(dbSharedExceptionPeriod dbSharedException)
		{
			// Periods are converted from the container's Elements list in stored order.
			SharedExceptionDto dto = new SharedExceptionDto()
			{
				Guid = dbSharedException.Guid,
				Changed = dbSharedException.UpdatedTime,
				Created = dbSharedException.CreatedTime,
				Name = dbSharedException.ObjectName,
				Note = dbSharedException.Note,
				Periods = dbSharedException.ExceptionContainer.Elements.ConvertAll(MapToExceptionPeriodDto).ToArray(),
			};

			return dto;
		}
	}
}
