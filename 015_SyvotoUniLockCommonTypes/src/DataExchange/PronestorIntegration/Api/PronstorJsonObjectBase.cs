/*
 * Abstract base for Pronestor JSON objects: subclasses supply AsObject, and every instance reports
 * the content type "text/xml" and reports itself as serializable.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration.Api
{
    [DataContract]
    public abstract class PronstorJsonObjectBase: IPronestorJsonObject
    {
        public abstract Object AsObject();

        public String ContentType
        { 
            get { return "text/xml"; }
        }

        public Boolean IsSerializable 
        { 
            get { return true; }
        }
    }
}
