using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Export;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers
{
    // Interface contains DataMembers to remove warnings from service host validation
    // Validation steps checks serializeable diagnostics for non-datamebers
    // Receivers instance are seralized in relation with export driver setup

    [ServiceContract(Namespace = Globals.XmlNamespace, SessionMode = SessionMode.Allowed)]
    public interface IReceiver
    {
        /// <summary>
        /// DataMember on a service contract member only quiets host validation, as the comments
        /// above note.
        /// </summary>
        [DataMember]
        string Destination { get; set; }

        [DataMember]
        Stream Data { get; }

        /// <summary>
        /// All operations report through return codes instead of exceptions, so each result must be
        /// checked.
        /// </summary>
        WriteReturnCodesEnum Open();

        WriteReturnCodesEnum Load();

        WriteReturnCodesEnum Close();

        /// <summary>
        /// Fill takes the export content from a memory stream into the receiver.
        /// </summary>
        WriteReturnCodesEnum Fill(MemoryStream memoryStream);

        WriteReturnCodesEnum Save();

        WriteReturnCodesEnum ClearData();

        WriteReturnCodesEnum Delete();
    }
}
