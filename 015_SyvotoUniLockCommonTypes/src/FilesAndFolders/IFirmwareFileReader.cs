using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types.FilesAndFolders
{
   /// <summary>
   /// Handles reading and retrieving a firmware file from disk
   /// </summary>
   public interface IFirmwareFileReader
   {
      /// <summary>
      /// Reads the stated firmware file and parses the content into split firmware and registration data dictionaries.
      /// </summary>
      /// <returns>Result object containing extra info about the reading (note that the sucess of the action is of a seperate return veriable)</returns>
      FirmwareFileResult ReadFile();

      /// <summary>
      /// Dictionary containing firmware data from the firmware file
      /// </summary>
      IDictionary<uint , byte> FirmwareData { get; }

      /// <summary>
      /// Triggered when the file has been read
      /// </summary>
      event Action<IDictionary<uint , byte>> FileDataRead;
   }
}
