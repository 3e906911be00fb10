/*
 * Base for the data objects above. It fixes ContentType to "text/xml" and IsSerializable to true,
 * and leaves AsObject to each subclass.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api
{
    [DataContract()]
    public abstract class PronstorJsonObjectBase : IPronestorJsonObject
    {
        public abstract object AsObject();

        public string ContentType
        {
            get { return "text/xml"; }
        }

        public bool IsSerializable
        {
            get { return true; }
        }
    }
}
