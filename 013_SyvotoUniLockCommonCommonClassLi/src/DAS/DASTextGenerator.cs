/*
 * Builds the display text for a DAS status code and its argument by constructing a DASMessage and
 * returning its ToString. The assembly attribute also lets the CommonTestClassLib assembly use
 * this assembly's internal members.
 */
using System.Runtime.CompilerServices;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using static Syvoto.UniLock.Common.Types.PollerClientCommunication.DASMessage;

[assembly:InternalsVisibleTo("CommonTestClassLib")]

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    public class DASTextGenerator : IDASTextGenerator
    {
        public string GetDasText(DASStatusCodes state, uint argument)
        {
            return new DASMessage(state, argument).ToString(); 
        }
    }
}
