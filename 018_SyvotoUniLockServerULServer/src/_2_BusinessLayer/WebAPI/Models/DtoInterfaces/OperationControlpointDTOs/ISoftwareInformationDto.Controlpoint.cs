using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    /// <summary>
    /// Software name, version and revision date reported by a control point. The version is kept as
    /// free text, not parsed.
    /// </summary>
    public interface ISoftwareInformationDto : IWebApiObject
    {
        #region Properties

        /// <summary>
        /// Gets or sets the software installed on the Control Point.
        /// </summary>
        /// <value>
        /// The software.
        /// </value>
        string Software { get; set; }
        /// <summary>
        /// Gets or sets the version installed on the Control Point.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        string Version { get; set; }
        /// <summary>
        /// Gets or sets the date of the revision of the software installed on the Control Point.
        /// </summary>
        /// <value>
        /// The revision.
        /// </value>
        DateTime Revision { get; set; }

        #endregion
    }
}
