using System.CodeDom.Compiler;

namespace WebAPITestClient.Models
{

    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum WebAPILogBoolType {

        Unknown,

        IsAlarm,

        LicenseIsDemo,

        IsExitReader,

        ServerIsDown,

        KeyActive,
    }
}
