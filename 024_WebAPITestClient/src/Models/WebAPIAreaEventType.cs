using System.CodeDom.Compiler;

namespace WebAPITestClient.Models
{

    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum WebAPIAreaEventType {

        Undefined,

        Enter,

        Exit,

        ExitDASArmed,

        ExitStayExpired,
    }
}
