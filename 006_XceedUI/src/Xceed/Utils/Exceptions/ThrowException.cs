using System;
using System.ComponentModel;
using Xceed.Utils.Licensing;

namespace Xceed.Utils.Exceptions
{
  /// <summary>Raises the exceptions the Xceed components share, with the component's message.</summary>
  public static class ThrowException
  {
    /// <summary>Throws a LicenseException for the licensed type (or the licence's type).</summary>
    public static void ThrowLicenseException( XceedLicense license, Type licensedType, string message )
    {
      Type type = licensedType ?? ( ( license != null ) ? license.LicensedType : null ) ?? typeof( XceedLicense );
      throw new LicenseException( type, null, message );
    }

    public static void ThrowLicenseException( XceedLicense license, string featureName, string message )
    {
      if( !string.IsNullOrEmpty( featureName ) )
        message = featureName + ": " + message;

      ThrowLicenseException( license, ( Type )null, message );
    }
  }
}
