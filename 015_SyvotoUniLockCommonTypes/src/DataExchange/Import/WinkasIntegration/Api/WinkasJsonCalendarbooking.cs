using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   A WinkasJson calendarbooking. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "WinkasJsonCalendarbooking", Namespace = "" )]
  public class WinkasJsonCalendarbooking
    : WinkasJsonObjectBase
  {
    /// <summary>   Gets or sets the start date and time. </summary>
    /// <value> The start. </value>
    [DataMember( Name = "Start", Order = 1 )]
    public string Start
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the stop. </summary>
    /// <value> The stop. </value>
    [DataMember( Name = "Stop", Order = 2 )]
    public string Stop
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the subject. </summary>
    /// <value> The subject. </value>
    [DataMember( Name = "Subject", Order = 3 )]
    public string Subject
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the description. </summary>
    /// <value> The description. </value>
    [DataMember( Name = "Description", Order = 4 )]
    public string Description
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the internal calendar booking comment. </summary>
    /// <value> The internal calendar booking comment. </value>
    [DataMember( Name = "Bemark", Order = 5 )]
    public string Bemark
    {
      // The JSON name "Bemark" is kept as it stands; renaming it would stop the field from
      // binding.
      get;
      set;
    }

    /// <summary>   Gets the start as DateTime if valid. </summary>
    /// <value> The start as a Date/Time or <code>null</code> if not valid. </value>
    public DateTime? BeginDateTime
    {
      get
      {
        // TryParse uses the current culture, so the same Start text can parse differently on
        // another machine. Empty or unparseable text gives null rather than throwing.
        return DateTime.TryParse( Start, out var result ) ? result : default( DateTime? );
      }
    }

    /// <summary>   Gets the stop as DateTime if valid. </summary>
    /// <value> The stop as a Date/Time or <code>null</code> if not valid. </value>
    public DateTime? EndDateTime
    {
      get
      {
        // Same rule as BeginDateTime. No check is made that the end falls after the start.
        return DateTime.TryParse( Stop, out var result ) ? result : default( DateTime? );
      }
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This WinkasJson calendarbooking as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
