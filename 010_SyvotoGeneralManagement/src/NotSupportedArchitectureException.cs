/*
 * Exception carrying the processor architecture that was rejected; its message is fixed, and
 * ToString appends the architecture's enum name after the base text.
 */
using System;

namespace Syvoto.General.Management
{
  namespace SystemInfo
  {
    public class NotSupportedArchitectureException
      : ApplicationException
    {
      public NotSupportedArchitectureException(Hardware.ProcessorArchitecture processorArchitecture)
        : base(String.Format("Unsupported cpu architecture"))
      {
        ProcessorArchitecture = processorArchitecture;
      }

      public Hardware.ProcessorArchitecture ProcessorArchitecture { get; private set; }

      public override string ToString()
      {
        // Yields, for example, the base text followed by "Processor architecture Alpha".
        return (String.Format("{0}  Processor architecture {1}", 
                              base.ToString(),
                              ProcessorArchitecture
                             )
               );
      }
    }
  }
}
