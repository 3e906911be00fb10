/*
 * Holds the setup for a Winkas import channel: login credentials, a license number, a prioritized
 * set of booking resources and fixed timing, cutoff and cleanup intervals. Create reads the three
 * string settings from the stored setup items and builds the resource list with
 * GetWinkasResources. GetWinkasResources links prioritized primary objects to external Winkas
 * resources, then attaches person groups and shared exception periods to them. Both constructors
 * and Init go through Init_Exe, which wraps the resource list for the booking setup type.
 * BookingResources, ConvertSelection and ConvertMapping all work through that wrapper, and
 * ConvertItems writes the three strings back under the item ids Create reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup
{
  [DataContract(Namespace = NamespaceContracts.DataContracts)]
  public class ImportDriverSetupWinkas : ImportDriverSetup,
    IImportDriverSetupWinkas,
    IExchangeTimingSetup,
    IExchangeCutoffSetup,
    ICleanupTimingSetup,
    IExchangeDriverSetup,
    IExchangeDriverSetupConvertItems,
    IExchangeDriverSetupConvertMapping,
    IExchangeDriverSetupConvertSelection
  {
    #region private vars

    /// <summary>
    /// Wrapper around the booking resources. Only Init_Exe assigns it, so BookingResources,
    /// ConvertSelection and ConvertMapping rely on a constructor or Init having run first.
    /// </summary>
    private IExchangeExternalResourcesPrioritized<ImportWinkasResource> m_BookingResources;

    /// <summary>
    /// Reads the settings with the item ids and the 0u and 0L arguments that ConvertItems later
    /// writes, so a setup saved by ConvertItems can be read back here.
    /// </summary>
    public static ExchangeDriverSetup Create(ExchangeDriverSetupInfo setupInfo)
    {
      var userName = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.Username, "", 0u, 0L);
      var password = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.Password, "", 0u, 0L);
      var licenseNumber = setupInfo.GetItemString((uint)DataExchangeItemIdEnum.LicenseNumber, "", 0u, 0L);
      var bookingResources = GetWinkasResources(setupInfo,
        DataExchangeSetupType.Booking);
      return new ImportDriverSetupWinkas(setupInfo.DataExchange.ChannelNumber, setupInfo.DataExchange.ChannelActive,
        userName, password, licenseNumber, bookingResources);
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Returns resources keyed by their primary priority, or an empty list when
    /// PrimaryResourcesPrioritized is null. The person group and exception period passes look up
    /// only resources the first pass added. If ExternalResources is null, the list stays empty and
    /// those passes attach nothing, so the order of the three passes matters.
    /// </summary>
    private static SortedList<uint, ImportWinkasResource> GetWinkasResources(ExchangeDriverSetupInfo setupInfo,
      DataExchangeSetupType setupType)
    {
      var primaryResources = new SortedList<uint, ImportWinkasResource>();

      if (setupInfo.PrimaryResourcesPrioritized != null)
      {
        if (setupInfo.ExternalResources != null)
        {
          //
          //      Boldmapper / Resurser
          //
          foreach (
            var primaryObjectPrioritized in
            setupInfo.PrimaryResourcesPrioritized.Where(
              p =>
                (p.DataExchangeOid == setupInfo.DataExchange.OID) && (p.SetupType == setupType)))
          {
            // Only resources of the Winkas type whose OID equals the prioritized primary object id
            // qualify. A prioritized entry with no such resource is skipped.
            var externalResource = setupInfo.ExternalResources.FirstOrDefault(
              r =>
                (r.ResourceType == DataExchangeExternalResourceType.WinkasResource) &&
                (r.OID == primaryObjectPrioritized.PrimaryObjectId));

            if (externalResource != null)
            {
              // The indexer overwrites instead of throwing on a repeated key. If two entries both
              // have priority 1, the one met later is kept.
              primaryResources[primaryObjectPrioritized.PrimaryObjectPriority] =
                new ImportWinkasResource(externalResource.OID, externalResource.ResourceId,
                  externalResource.ObjectName);
            }
          }
        }

        if (setupInfo.SubObjectsPrioritized != null)
        {
          //
          //      Boldmapper / Persongrupper - (Ingen grupper)
          //
          foreach (
            var subObjectPrioritized in
            setupInfo.SubObjectsPrioritized.Where(
              s =>
                s.DataExchangeOid == setupInfo.DataExchange.OID &&
                s.SetupType == setupType &&
                UniLockOID.GetTypeFromOID(s.SubObjectId) == UniLockObjectType.PersonGruppe))
          {
            // Person groups are matched to a resource by its OID. Groups whose primary object was
            // not added in the first pass are dropped.
            var primaryObject =
              primaryResources.Values.FirstOrDefault(r => r.Oid == subObjectPrioritized.PrimaryObjectId);

            if (primaryObject != null)
            {
              // A repeated sub-object priority within one resource also overwrites, so the last
              // group seen at that priority wins.
              primaryObject.PersonGroups[subObjectPrioritized.SubObjectPriority] =
                new ImportSubObjectPrioritized(subObjectPrioritized.SubObjectId);
            }
          }
        }
        if (setupInfo.SubObjects != null)
        {
          //
          //      Booking / Fraværsgrunde
          //
          foreach (
            var subObject in
            setupInfo.SubObjects.Where(
              s =>
                s.DataExchangeOid == setupInfo.DataExchange.OID &&
                s.SetupType == setupType &&
                UniLockOID.GetTypeFromOID(s.SubObjectId) == UniLockObjectType.UndtagelsesPeriode))
          {
            // The null-conditional skips exception periods whose primary object has no resource.
            // Add appends, so a sub-object listed twice is kept twice.
            primaryResources.Values.FirstOrDefault(r => r.Oid == subObject.PrimaryObjectId)?
              .SharedExceptionPeriods.Add(
                new ImportSubObject(subObject.SubObjectId));
          }
        }
      }
      return primaryResources;
    }
    #endregion


    #region Constructors

    /// <summary>
    /// Everything beyond the base channel data is applied by Init_Exe, the same path Init uses.
    /// </summary>
    public ImportDriverSetupWinkas(DataExchangeChannelNumber channelNumber, bool active,
      string username, string password, string licenseNumber, SortedList<uint, ImportWinkasResource> bookingResources)
      : base(ImportChannelType.Winkas, channelNumber, active)
    {
      Init_Exe(username, password, licenseNumber, bookingResources);
    }

    /// <summary>
    /// Defaults: unknown channel, inactive, empty credentials and an empty resource list.
    /// </summary>
    public ImportDriverSetupWinkas()
      : this(DataExchangeChannelNumber.Unknown, false, string.Empty, string.Empty, string.Empty, new SortedList<uint, ImportWinkasResource>())
    {
    }


    #endregion


    #region IExchangeDriverSetup Members

    public string ServerUri => "https://air.winkas.net/";

    #endregion


    #region IExchangeTimingSetup Members

    /// <summary>
    /// These timing values are constants without DataMember, so they are not serialized and are
    /// identical for every Winkas channel.
    /// </summary>
    public TimeSpan ExchangeInterval => TimeSpan.FromMinutes(15);

    #endregion

    #region IExchangeCutoffSetup Members

    public TimeSpan ExchangeCutoff => TimeSpan.FromHours(24);

    #endregion


    #region ICleanupTimingSetup Members

    public TimeSpan CleanupInterval => TimeSpan.FromHours(1);

    public TimeSpan CleanupCutoff => TimeSpan.FromDays(28);

    #endregion


    #region IImportDriverSetupWinkas Members

    /// <summary>
    /// Expose sikkerhed for importen
    /// </summary>
    public bool UseEncryption => true;

    /// <summary>
    /// Expose match på telefonnummer for importen
    /// </summary>
    public bool UsePhoneNumberAsKey => false;

    /// <summary>
    /// Expose brugernavn
    /// </summary>
    [DataMember]
    public string Username { get; set; }

    /// <summary>
    /// Expose password
    /// </summary>
    [DataMember]
    public string Password { get; set; }

    /// <summary>
    /// Expose licensenummer
    /// </summary>
    [DataMember]
    public string LicenseNumber { get; set; }

    /// <summary>
    /// Expose resurser til fraværsbooking
    /// </summary>
    [DataMember]
    public SortedList<uint, ImportWinkasResource> BookingResources
    {
      // Reads and writes pass straight to the wrapper's SelectedResources, including during data
      // contract serialization.
      get { return m_BookingResources.SelectedResources; }
      set { m_BookingResources.SelectedResources = value; }
    }

    #endregion


    #region IExchangeDriverSetupConvertSelection Members

    public bool ConvertSelection(ExchangeResources resources)
    {
      return m_BookingResources.ConvertSelection(Info, resources);
    }

    #endregion


    #region IExchangeDriverSetupConvertMapping Members

    public bool ConvertMapping(ExchangeResources persistedResources, out ExchangeResourceMapping mapping)
    {
      // The mapping is created before the call, so the caller always receives an object even when
      // the conversion returns false.
      mapping = new ExchangeResourceMapping();
      return m_BookingResources.ConvertMapping(persistedResources, Info, mapping);
    }

    #endregion


    #region IExchangeDriverSetupConvertItems Members

    public override bool ConvertItems(ExchangeResources persistedResources, out List<dbDataExchangeItem> items)
    {
      // Produces exactly three items: username, password and license number. Booking resources are
      // not part of them and are handled by ConvertSelection and ConvertMapping. The method
      // returns true in every case.
      items = new List<dbDataExchangeItem>(new[]
      {
        new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.Username, Username,
          Info.Name.GetItemDescription("Username", ""), 0u, 0L),
        new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.Password, Password,
          Info.Name.GetItemDescription("Password", ""), 0u, 0L),
        new dbDataExchangeItem(Info.Oid, (uint)DataExchangeItemIdEnum.LicenseNumber, LicenseNumber,
          Info.Name.GetItemDescription("LicenseNumber", ""), 0u, 0L)
      });

      return true;
    }

    #endregion


    #region SerializableObject overrides/implementations

    public override IExchangeDriverSetup Clone()
    {
      // The copy gets the same channel number, active flag and strings, and the current
      // BookingResources value is handed to Init_Exe for the new instance.
      return new ImportDriverSetupWinkas(Info.Id.ChannelNumber, Active, Username, Password,
        LicenseNumber, BookingResources);
    }

    #endregion


    #region Public methods

    public long GetOperatorCreator()
    {
      // The result depends only on a fixed tag and LicenseNumber, so setups sharing a license
      // number share this value.
      return new HashCode("WINKAS", LicenseNumber).Value;
    }

    public bool IsPasswordPresent()
    {
      // Both null and empty count as no password.
      return !string.IsNullOrEmpty(Password);
    }

    #endregion


    #region Protected methods

    /// <summary>
    /// The base is reset first, then Init_Exe sets the credentials to empty strings and replaces
    /// the wrapper with one over an empty list.
    /// </summary>
    protected override void Init()
    {
      base.Init();

      Init_Exe(string.Empty, string.Empty, string.Empty, new SortedList<uint, ImportWinkasResource>());
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Each call builds a new wrapper, discarding any resources held before.
    /// </summary>
    private void Init_Exe(string username, string password, string licenseNumber,
      SortedList<uint, ImportWinkasResource> bookingResources)
    {
      Username = username;
      Password = password;
      LicenseNumber = licenseNumber;

      m_BookingResources = new ExchangeExternalResourcesPrioritized<ImportWinkasResource>(DataExchangeSetupType.Booking,
        bookingResources);
    }

    #endregion
  }
}
