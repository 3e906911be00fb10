/*
 * Validity settings of a person: an enable switch and the array of validity periods.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs
{
    public interface IValidityPeriodsDto
    {
        bool? Enabled { get; set; }
        ValidityPeriodDto[] Periods { get; set; }
    }
}
