/*
 * Looks up a person by OID or by a 32-bit key code, returning a bool and the person through an out
 * parameter.
 */
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public interface IPersonLoader
    {
        bool GetPerson(long oid, out LDPerson person);
        bool GetPersonFromKeyCode(uint keyCode, out LDPerson person);
    }
}
