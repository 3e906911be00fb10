namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
  /// <summary>
  /// This contract for control point state does not include the security level, special day, DAS or
  /// software members that ControlPointStateDto adds.
  /// </summary>
  public interface IControlpointStateDto : IWebApiObject
  {
    /// <summary>
    ///Ref       = require
    ///ReadOnly  = true
    /// To many timetables. 
    ///default = false
    /// </summary>
    bool AlarmTooManyTimeTables { get; set; }

    /// <summary>
    ///ExpansionModuleInstalled
    ///Ref       = require
    ///ReadOnly  = true
    /// Expansion installed 
    /// default = false
    /// </summary>
    bool ExpansionModuleInstalled { get; set; }

    /// <summary>
    ///NumberOfKeys
    ///Ref       = require
    ///ReadOnly  = true
    /// NumberOfKeys 
    /// </summary>
    int NumberOfKeys { get; set; }

    /// <summary>
    ///ControlPointTime
    ///Ref       = require
    ///ReadOnly  = true
    /// Time 
    /// default = DateTime.Now
    /// </summary>
   System.DateTime ControlPointTime { get; set; }
  }
}
