namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorGroupDtoMapper
{
    /// <summary>
    /// Mapper of operator groups; it uses only the shared id mappings of the base mapper.
    /// </summary>
    public interface IOperatorGroupDtoMapper : IWebApiMapper
    {
    }
}
