/*
 * Web-service data contracts for persons: a serializable list of person objects, and a person
 * object that carries only the name taken from a live-data person.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
  [CollectionDataContract( Name = "Persons", Namespace = "" )]
  public class UniLockPersons : List<UniLockPerson>, IUniLockObjects
  {
  }

  [DataContract( Name = "Person", Namespace = "" )]
  public class UniLockPerson : UniLockObjectBase, IUniLockObjects
  {
    /// <summary>
    /// Only person.Name is passed to the base class, so no other person data reaches the serialized
    /// object.
    /// </summary>
    public UniLockPerson( LDPerson person )
      :base(person.Name )
    {
    }
  }
}
