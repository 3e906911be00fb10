/*
 * Looks up the person who owns a key code through the server's data repository and maps the result
 * onto a new LDPerson. When the lookup fails, the caller still gets an LDPerson, whose name is a
 * text that shows the unknown key code.
 */
using Syvoto.SharedLibrary.Logging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    public class PollerHelperClasses : IPollerHelperClasses
    {
        public LDPerson GetPersonFromKeyCode(uint keyCode)
        {
            LDPerson ldPerson = new LDPerson();

            // The repository is reached through the static ServerController components rather than
            // an injected dependency.
            UniLockDBResult dbResult = ServerController.ServerComponents.
                                                        DataRepository.
                                                        LoadPersonForKeycode(out dbPerson person, 
                                                                             out dbNoegle noegle, 
                                                                             keyCode);

            if (dbResult == UniLockDBResult.OK)
            {
                // On success the person gets name, Guid and OID, plus a key list that holds only
                // the matched key.
                ldPerson.Name = person.ObjectName;
                ldPerson.Guid = person.Guid;
                ldPerson.OID = person.OID;
                ldPerson.KeyList = new List<dbNoegle> { noegle };
            }
            else
            {
                // Only Name is set here; it holds the key code as eight lowercase hex digits, so
                // 255 appears as 000000ff. Guid and OID keep whatever the LDPerson constructor
                // left.
                ldPerson.Name = string.Format("<Ukendt nøgle: \"{0:x8}\">", keyCode);
            }

            return ldPerson;
        }
    }
}
