using System.CodeDom.Compiler;

namespace WebAPITestClient.Models
{

    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum WebAPILogObjectReferenceType {

        Unknown,

        ControlPoint,

        Person,

        PersonGroup,

        TimeTable,

        SecurityLevelTimeTable,

        SpecialDayCalendar,

        SharedExceptionPeriod,

        Operator,

        ExchangeChannel,

        Gateway,

        AlarmDisarmOperator,

        AffectedObject,

        Area,

        OperatorGroup,

        Task,
    }
}
