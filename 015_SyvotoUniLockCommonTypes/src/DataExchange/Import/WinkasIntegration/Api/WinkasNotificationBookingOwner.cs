namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A winkas notification booking owner. </summary>
  ///------------------------------------------------------------------------------------------------
  public class WinkasNotificationBookingOwner
    : IWinkasNotification
  {
    /// <summary>   Gets or sets the identifier of the owner. </summary>
    /// <value> The identifier of the owner. </value>
    public int OwnerId
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the first. </summary>
    /// <value> The name of the first. </value>
    public string FirstName
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the last. </summary>
    /// <value> The name of the last. </value>
    public string LastName
    {
      get;
      set;
    }

    /// <summary>   Gets or sets a message describing the winkas notification booking owner. </summary>
    /// <value> A message describing the winkas notification booking owner. </value>
    public string Message
    {
      get;
      set;
    }

    /// <summary>   Gets the notification description. </summary>
    /// <value> The notification description. </value>
    public string Description
    {
      get
      {
        // Null names or message appear as empty text in the interpolated string.
        return $"OwnerId: {OwnerId}, FirstName: {FirstName}, LastName: {LastName}, Message: {Message}";
      }
    }
  }
}
