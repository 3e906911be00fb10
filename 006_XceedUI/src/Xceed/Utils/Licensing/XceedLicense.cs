using System;
using System.ComponentModel;

namespace Xceed.Utils.Licensing
{
  /// <summary>
  /// A licence granted to a licensed type by a key. A licence object exists only for a key that
  /// validated; no key scheme is shipped with this build, so CreateLicense refuses every key.
  /// </summary>
  public abstract class XceedLicense : License
  {
    protected XceedLicense( string key, Type licensedType, bool isFromRegistry )
    {
      m_key = key;
      m_licensedType = licensedType;
      m_isFromRegistry = isFromRegistry;
    }

    public override string LicenseKey
    {
      get { return m_key; }
    }

    public Type LicensedType
    {
      get { return m_licensedType; }
    }

    /// <summary>True when the key was read from the registry rather than set in code.</summary>
    public bool IsFromRegistry
    {
      get { return m_isFromRegistry; }
    }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Checks a key for a licensed type and returns it when valid. No key format is known to this
    /// build, so every key, the empty one included, is refused with a LicenseException.
    /// </summary>
    protected static string ValidateKey( string key, Type licensedType, string productName )
    {
      if( key == null )
        throw new ArgumentNullException( "key" );

      Xceed.Utils.Exceptions.ThrowException.ThrowLicenseException(
        null, licensedType,
        "The license key for " + productName + " is missing or not valid. Set " + licensedType.FullName + ".LicenseKey to a valid key." );
      return key;
    }

    private readonly string m_key;
    private readonly Type m_licensedType;
    private readonly bool m_isFromRegistry;
  }
}
