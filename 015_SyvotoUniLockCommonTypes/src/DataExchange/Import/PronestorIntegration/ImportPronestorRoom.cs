using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using DataExchangeDataItemType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>
  ///   External Resource specific information for the import function.
  /// </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract( Namespace = Ns.DataContracts )]
  public class ImportPronestorRoom
    : ExchangeExternalResource
  {
    #region Private Data

    private ImportSubObjects m_SharedExceptionPeriods;

    #endregion // Private Data

    ///------------------------------------------------------------------------------------------------
    /// <summary>   Construct a new instance. </summary>
    ///------------------------------------------------------------------------------------------------
    protected ImportPronestorRoom()
      : this( 0
            , string.Empty
            , string.Empty
            )
    { }

    ///------------------------------------------------------------------------------------------------
    /// <summary>   Construct a new instance. </summary>
    ///
    /// <param name="oid">        The oid of the exchange data or new MemberMax door (resource) OID.</param>
    /// <param name="resourceId"> Unique identifier of the resource.</param>
    /// <param name="name">       Name of the resource.</param>
    ///------------------------------------------------------------------------------------------------
    public ImportPronestorRoom( long oid
                              , string resourceId
                              , string name
                              )
      : this( oid
            , resourceId
            , name
            , new List<ImportSubObject>()
            , 0
            , 0
            )
    { }

    ///------------------------------------------------------------------------------------------------
    /// <summary>   Construct a new instance. </summary>
    ///
    /// <param name="oid">                    The oid of the exchange data or new MemberMax door (resource) OID. </param>
    /// <param name="resourceId">             Unique identifier of the resource. </param>
    /// <param name="name">                   Name of the resource. </param>
    /// <param name="sharedExceptionPeriods"> List of shared exception periods. </param>
    /// <param name="preMinutes">             Range of pre minutes exceptions. </param>
    /// <param name="postMinutes">            Range of post minutes exceptions. </param>
    ///------------------------------------------------------------------------------------------------
    public ImportPronestorRoom( long oid
                              , string resourceId
                              , string name
                              , List<ImportSubObject> sharedExceptionPeriods
                              , uint preMinutes
                              , uint postMinutes
                              )
      : base( oid
            , DataExchangeExternalResourceType.PronestorRoom
            , resourceId
            , name
            )
    {
      // Stores the wrapper along with the pre and post minutes, so the other constructors and Init
      // share one setup path.
      Init_Exe( sharedExceptionPeriods
              , preMinutes
              , postMinutes
              );
    }

    #region 4112 - Pronestor External Resource Properties

    /// <summary>   Gets or sets the shared exception periods. </summary>
    /// <value> A List of shared exception periods. </value>
    [DataMember]
    public List<ImportSubObject> SharedExceptionPeriods
    {
      // Delegates to the wrapper created in Init_Exe, which must exist before the serializer sets
      // this member.
      get { return m_SharedExceptionPeriods.SubObjects;  }
      set { m_SharedExceptionPeriods.SubObjects = value; }
    }

    /// <summary>   Gets or sets the number of minutes the external resource prepares. </summary>
    /// <value> The number of minutes the pre. </value>
    [DataMember]
    public uint PreMinutes
    {
      // Unsigned, so negative minutes cannot be stored here. The booking JSON uses int for the
      // same values.
      get;
      set;
    }

    /// <summary>   Gets or sets the number of minutes the external resource needs to recover. </summary>
    /// <value> The number of minutes to post. </value>
    [DataMember]
    public uint PostMinutes
    {
      get;
      set;
    }

    #endregion // 4112 - Pronestor External Resource Properties

    /// <summary>
    /// Adds a non-prioritized primary object plus the shared exception periods, but only when the
    /// matching stored resource is found and info is an ExchangeDriverInfoConvert; otherwise it
    /// returns false.
    /// </summary>
    public override bool ConvertMapping( ExchangeResources persistedResources
                                       , ExchangeDriverInfo info
                                       , ExchangeResourceMapping mapping
                                       )
    {
      var rsTgt = persistedResources.External.FirstOrDefault( info.Id
                  , ar => ar.ResourceType == ResourceType
                      && ar.ResourceId   == ResourceId
                  );

      if ( info is ExchangeDriverInfoConvert infoConvert && rsTgt != null )
      {
        mapping.PrimaryResources.Add(
          new dbDataExchangePrimaryObject( info.Oid
                                         , infoConvert.SetupType
                                         , rsTgt.OID
                                         )
        );

        m_SharedExceptionPeriods.ConvertMapping( info.Oid
                                               , infoConvert.SetupType
                                               , rsTgt.OID
                                               , mapping.SubObjects
                                               );

        return true;
      }

      return false;
    }

    /// <summary>
    /// Exports PreMinutes and PostMinutes as two data items tied to the matched stored OID. Unlike
    /// ConvertMapping, this does not require an ExchangeDriverInfoConvert.
    /// </summary>
    public override bool ConvertItems( ExchangeResources persistedResources
                                     , ExchangeDriverInfo info
                                     , List<dbDataExchangeItem> items
                                     )
    {
      var rsTgt = persistedResources.External.FirstOrDefault( info.Id
                  , ar => ar.ResourceType == ResourceType
                      && ar.ResourceId    == ResourceId
                  );

      if ( rsTgt != null )
      {
        // The uint is cast to int, so a value above int.MaxValue would wrap to a negative number.
        // For example, 30 minutes is stored as 30.
        items.Add( new dbDataExchangeItem( info.Oid
                                         , (int)  DataExchangeDataItemType.PreMinutes
                                         , (int)  PreMinutes
                                         , info.Name.GetItemDescription( "PreMinutes"
                                                                       , ResourceId
                                                                       )
                                         , 0
                                         , rsTgt.OID
                                         )
                 );

        items.Add( new dbDataExchangeItem( info.Oid
                                         , (int)  DataExchangeDataItemType.PostMinutes
                                         , (int)  PostMinutes
                                         , info.Name.GetItemDescription( "PostMinutes"
                                                                       , ResourceId
                                                                       )
                                         , 0
                                         , rsTgt.OID
                                         )
                 );
        // Both items are added together, so when a match is found the list gains exactly two
        // entries.
        return true;
      }

      return false;
    }

    protected override void Init()
    {
      base.Init(); 
      
      // Resets to no periods and zero pre and post minutes.
      Init_Exe( new List<ImportSubObject>()
              , 0
              , 0
              );
    }

    private void Init_Exe( List<ImportSubObject> sharedExceptionPeriods
                         , uint preMinutes
                         , uint postMinutes
                         )
    {
      m_SharedExceptionPeriods = new ImportSubObjects( sharedExceptionPeriods );
      PreMinutes               = preMinutes;
      PostMinutes              = postMinutes;
    }
  }
}
