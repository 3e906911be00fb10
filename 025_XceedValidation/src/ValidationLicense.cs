using System;
using Xceed.Utils.Licensing;

namespace Xceed.Validation
{
  /// <summary>The licence of the validation component, created from the key given to Licenser.</summary>
  internal sealed class ValidationLicense : XceedLicense
  {
    private ValidationLicense( string key, Type licensedType )
      : base( key, licensedType, false )
    {
    }

    /// <summary>Returns the licence for a key that validates; throws a LicenseException otherwise.</summary>
    public static ValidationLicense CreateLicense( string key, Type licensedType )
    {
      return new ValidationLicense( XceedLicense.ValidateKey( key, licensedType, "Xceed Validation" ), licensedType );
    }
  }
}
