/*
 * Plain Exception subclass that only passes its message to the base constructor.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public class UnableToFindObjectException : Exception
    {
        public UnableToFindObjectException(string message) : base(message)
        {
        }
    }
}
