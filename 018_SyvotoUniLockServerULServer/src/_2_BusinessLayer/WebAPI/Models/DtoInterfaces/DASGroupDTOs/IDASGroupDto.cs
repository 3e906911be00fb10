/*
 * Full shape of a DAS group: the root fields from IRootDto and IFullRootDto, plus alarm feedback,
 * a hierarchy parent, the area it maps to, and embedded time, arming, disarming and pre-alarm
 * sections. Links to other objects go through ObjectReferenceDto. Pre-alarm uses PreAlarmBaseDto,
 * so it lacks the Output port that IPreAlarmDto adds.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs
{
    public interface IDASGroupDto : IRootDto, IFullRootDto
    {
        bool? AlarmFeedbackEnabled { get; set; }
        ObjectReferenceDto HierarchyParent { get; set; }
        ObjectReferenceDto MappedToArea { get; set; }
        TimeConfigurationDto TimeConfiguration { get; set; }
        ArmingBaseDto Arming { get; set; }
        DisarmingDto Disarming { get; set; }
        PreAlarmBaseDto PreAlarm { get; set; }
    }
}
