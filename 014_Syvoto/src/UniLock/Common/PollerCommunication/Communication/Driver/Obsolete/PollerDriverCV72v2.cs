/*
 * Declares a driver that adds nothing to PollerDriverTCP; its empty constructor leaves all
 * behaviour to the base class.
 */
using System;
using Syvoto.SharedLibrary;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver.Obsolete
{
    public class PollerDriverCV72v2 : PollerDriverTCP
    {
        public PollerDriverCV72v2()
        {

        }
    }
}
