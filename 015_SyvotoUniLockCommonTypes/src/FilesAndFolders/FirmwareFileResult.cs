/*
 * Holds the outcome of reading a firmware hex file as a result code plus an error text, and turns
 * the two into a one-line message.
 */
namespace Syvoto.UniLock.Common.Types.FilesAndFolders
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class FirmwareFileResult
    {
        public FirmwareFileResult()
        {
            this.ResultNumber = HexFileResultNumber.NoError;
            this.ResultString = string.Empty;
        }
        
        [DataMember]
        public HexFileResultNumber ResultNumber { get; internal set; }

        /// <summary>
        /// Not a data member, so this text is not part of the serialized contract; only the result
        /// code travels.
        /// </summary>
        public string ResultString { get; internal set; }

        public override string ToString()
        {
            string res;
            // Only NoError gives "OK"; any other code formats both values, so an empty text shows
            // as ErrorDesription:''.
            if (this.ResultNumber == HexFileResultNumber.NoError)
            {
                res = "OK";
            }
            else
            {
                res = string.Format("Error reading hex file. Errorcode='{0}' ErrorDesription:'{1}'", this.ResultNumber, this.ResultString);
            }
            return res;
        }
    }
}
