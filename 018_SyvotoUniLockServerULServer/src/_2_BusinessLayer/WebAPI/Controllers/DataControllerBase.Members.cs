using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers
{
    /// <summary>
    /// The resource operations a data accessor writes for its own type; a type that does not
    /// offer one answers it with a NotImplemented error.
    /// </summary>
    public abstract partial class DataControllerBase<T>
    {
        public virtual IDataAccessorResult Create(T resourceDto, out Guid id)
        {
            id = Guid.Empty;
            return NotImplemented(nameof(Create));
        }

        public virtual IDataAccessorResult GetById(Guid id)
        {
            return NotImplemented(nameof(GetById));
        }

        public virtual IDataAccessorResult Update(T resourceDto, Guid id)
        {
            return NotImplemented(nameof(Update));
        }

        protected IDataAccessorResult NotImplemented(string operation)
        {
            return new DataAccessorResult((IRootDto)null, new ErrorItem(ErrorCodes.NotImplemented, $"{operation} is not available for {WebAPIType}."));
        }
    }
}
