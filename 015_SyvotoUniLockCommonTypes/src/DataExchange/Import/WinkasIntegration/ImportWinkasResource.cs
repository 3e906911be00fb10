using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration
{
  ///------------------------------------------------------------------------------------------------
  /// <summary>
  ///   External Resource specific information for the import function.
  /// </summary>
  ///------------------------------------------------------------------------------------------------
  [DataContract(Namespace = Ns.DataContracts)]
  public class ImportWinkasResource
    : ExchangeExternalResource
  {
    #region Private Data

    /// <summary>
    /// Wraps the person groups so ConvertMapping can turn them into prioritized sub-object
    /// mappings; the SortedList key orders the groups.
    /// </summary>
    private ImportSubObjectsPrioritized m_PersonGroups;
    private ImportSubObjects            m_SharedExceptionPeriods;

    #endregion // Private Data

    ///------------------------------------------------------------------------------------------------
    /// <summary>   Construct a new instance. </summary>
    ///------------------------------------------------------------------------------------------------
    protected ImportWinkasResource()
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
    public ImportWinkasResource( long oid
                               , string resourceId
                               , string name
                               )
      : this( oid
            , resourceId
            , name
            , new SortedList<uint, ImportSubObjectPrioritized>()
            , new List<ImportSubObject>()
            )
    { }

    ///------------------------------------------------------------------------------------------------
    /// <summary>   Construct a new instance. </summary>
    ///
    /// <param name="oid">                    The oid of the exchange data or new MemberMax door (resource) OID. </param>
    /// <param name="resourceId">             Unique identifier of the resource. </param>
    /// <param name="name">                   Name of the resource. </param>
    /// <param name="personGroups">           List of person groups. </param>
    /// <param name="sharedExceptionPeriods"> List of shared exception periods. </param>
    ///------------------------------------------------------------------------------------------------
    public ImportWinkasResource( long oid
                               , string resourceId
                               , string name
                               , SortedList<uint, ImportSubObjectPrioritized> personGroups
                               , List<ImportSubObject> sharedExceptionPeriods
                               )
      : base( oid
            , DataExchangeExternalResourceType.WinkasResource
            , resourceId
            , name
            )
    {
      // The wrappers are built here and again in Init, so the properties below never reach a null
      // wrapper.
      Init_Exe( personGroups, sharedExceptionPeriods );
    }

    #region 4112 - Winkas External Resource Properties

    /// <summary>   Gets or sets the person groups. </summary>
    /// <value> A SortedList of person groups. </value>
    [DataMember]
    public SortedList<uint, ImportSubObjectPrioritized> PersonGroups
    {
      // Reads and writes go through the wrapper created in Init_Exe, so the wrapper must exist
      // before the serializer sets this member.
      get { return m_PersonGroups.SubObjects;  }
      set { m_PersonGroups.SubObjects = value; }
    }

    
    /// <summary>   Gets or sets the shared exception periods. </summary>
    /// <value> A List of shared exception periods. </value>
    [DataMember]
    public List<ImportSubObject> SharedExceptionPeriods
    {
      get { return m_SharedExceptionPeriods.SubObjects;  }
      set { m_SharedExceptionPeriods.SubObjects = value; }
    }

    #endregion // 4112 - Winkas External Resource Properties

    /// <summary>
    /// Maps this imported resource onto the stored external resource with the same type and id. If
    /// no match is found, or info is not an ExchangeDriverInfoConvert, nothing is added and the
    /// method returns false.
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

      // The primary resource, the person groups and the exception periods are all keyed to the
      // matched stored OID, so none of them is added without a match.
      if ( info is ExchangeDriverInfoConvert infoConvert && rsTgt != null )
      {
        // Winkas resources are added as prioritized primary objects, carrying the item order from
        // the driver setup.
        mapping.PrimaryResourcesPrioritized.Add(
          new dbDataExchangePrimaryObjectPrioritized( info.Oid
                                                    , infoConvert.SetupType
                                                    , rsTgt.OID
                                                    , infoConvert.ItemOrder
                                                    )
        );

        // Person groups go to the prioritized sub-object list and shared exception periods go to
        // the plain list, each mirroring the type of its wrapper.
        m_PersonGroups.ConvertMapping( info.Oid
                                     , infoConvert.SetupType
                                     , rsTgt.OID
                                     , mapping.SubObjectsPrioritized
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
    /// Winkas resources have no extra data items to export, so this always returns true and leaves
    /// items unchanged.
    /// </summary>
    public override bool ConvertItems( ExchangeResources persistedResources
                                     , ExchangeDriverInfo info
                                     , List<dbDataExchangeItem> items
                                     )
    {
      return true;
    }

    /// <summary>
    /// Runs the base reset first, then replaces both wrappers with empty lists so a reinitialised
    /// instance starts with no groups or periods.
    /// </summary>
    protected override void Init()
    {
      base.Init(); 
      
      Init_Exe( new SortedList<uint, ImportSubObjectPrioritized>()
              , new List<ImportSubObject>()
              );
    }

    /// <summary>
    /// Each call replaces both wrappers, so earlier contents are dropped rather than merged.
    /// </summary>
    private void Init_Exe( SortedList<uint, ImportSubObjectPrioritized> personGroups
                         , List<ImportSubObject> sharedExceptionPeriods
                         )
    {
      m_PersonGroups           = new ImportSubObjectsPrioritized( personGroups );
      m_SharedExceptionPeriods = new ImportSubObjects( sharedExceptionPeriods );
    }
  }
}
