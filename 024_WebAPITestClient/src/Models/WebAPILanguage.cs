using System.CodeDom.Compiler;

namespace WebAPITestClient.Models
{

    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    public enum WebAPILanguage {

        Danish,

        English,
    }
}
