/*
 * Abstract base for Conventus JSON objects: subclasses supply AsObject, while every instance
 * reports the content type "text/xml" and reports itself as serializable.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook
{
    [DataContract]
    public abstract class ConventusJsonObjectBase: IConventusJsonObject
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
