using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
  /// <summary>
  /// This is the contract for the read-only software information.
  /// </summary>
  public interface ISoftwareInformationDto : IWebApiObject
  {
    /// <summary>
    ///Software
    ///Ref       = require
    ///ReadOnly  = true
    /// TypeRef   = system.string
    /// </summary>
    string Software { get; set; }

    /// <summary>
    ///Version
    ///Ref       = require
    ///ReadOnly  = true
    /// TypeRef   = system.string
    /// </summary>
    string Version { get; set; }

    /// <summary>
    ///Revision
    ///Ref       = require
    ///ReadOnly  = true
    /// TypeRef   = system.datetime
    /// </summary>
    DateTime Revision { get; set; }

  }
}
