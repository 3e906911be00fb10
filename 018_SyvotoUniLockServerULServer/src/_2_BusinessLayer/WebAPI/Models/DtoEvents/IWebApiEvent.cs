namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEvents
{
    /// <summary>
    /// Base contract for events sent out by the web API. Id links the event to the object it
    /// concerns.
    /// </summary>
    public interface IWebAPIEvent
    {
        #region Properties

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id to what the event is linked.
        /// </value>
        System.Guid Id { get; set; }

        #endregion
    }
}
