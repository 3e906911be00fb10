using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>   Information about a billing account. </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Name = "PronestorJsonBillingAccount", Namespace = "" )]
  public class PronestorJsonBillingAccount
    : PronstorJsonObjectBase
  {
    /// <summary>   Gets or sets the identifier of the billing account. </summary>
    /// <value> The identifier of the billing account. </value>
    [DataMember( Name = "Id", Order = 1 )]
    public int Id
    {
      // An int, so a missing id reads as 0.
      get;
      set;
    }

    /// <summary>   Gets or sets the name of the billing account. </summary>
    /// <value> The name of the billing account. </value>
    [DataMember( Name = "Name", Order = 2 )]
    public string Name
    {
      get;
      set;
    }

    /// <summary>
    ///   Gets or sets the description of the billing account.
    /// </summary>
    /// <value>
    ///   The description of the billing account.
    /// </value>
    [DataMember( Name = "Description", Order = 3 )]
    public string Description
    {
      get;
      set;
    }

    /// <summary>
    ///   Gets or sets the accounting code of the billing account.
    /// </summary>
    /// <value>
    ///   The accounting code of the billing account.
    /// </value>
    [DataMember( Name = "AccountingCode", Order = 4 )]
    public string AccountingCode
    {
      get;
      set;
    }

    /// <summary>
    ///   Gets or sets a value indicating whether note is required.
    /// </summary>
    /// <value>   A value indicating whether note is required. </value>
    [DataMember( Name = "RequiresNote", Order = 5 )]
    public bool RequiresNote
    {
      get;
      set;
    }

    /// <summary>   Gets or sets the regular expression of the note in the billing account. </summary>
    /// <value> The note regular expression. </value>
    [DataMember( Name = "NoteRegex", Order = 6 )]
    public string NoteRegex
    {
      // Holds the pattern text only; nothing here applies it to a note.
      get;
      set;
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this billing account is deleted.
    /// </summary>
    /// <value>   A value indicating whether this billing account is deleted. </value>
    [DataMember( Name = "IsDeleted", Order = 7 )]
    public bool IsDeleted
    {
      get;
      set;
    }

    /// <summary>   Gets the JSON object as an object. </summary>
    /// <returns>   This Pronestor JSON billing account as an object. </returns>
    public override object AsObject()
    {
      return this;
    }
  }
}
