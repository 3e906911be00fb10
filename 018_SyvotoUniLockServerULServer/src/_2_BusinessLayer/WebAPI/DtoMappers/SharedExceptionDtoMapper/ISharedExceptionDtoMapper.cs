/*
 * Maps a shared exception period between dbSharedExceptionPeriod and SharedExceptionDto.
 * MapToDomain writes through a ref parameter, so it may replace the caller's object; newObject is
 * false by default.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SharedExceptionDtoMapper
{
    public interface ISharedExceptionDtoMapper : IWebApiMapper
    {
        SharedExceptionDto MapToDto(dbSharedExceptionPeriod dbSharedException);

        void MapToDomain(ISharedExceptionDto SharedExceptionDto, ref dbSharedExceptionPeriod dbExceptionPeriod, bool newObject = false);
    }
}
