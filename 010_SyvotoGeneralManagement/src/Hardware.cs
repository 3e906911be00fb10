/*
 * Collects the OS bitness and the processor's architecture and data width once, at construction.
 * The constructor first sets fallback values (32-bit width, x86_32, x86). It then reads bitness
 * from a kernel call and finally asks WMI's Win32_Processor class for the Architecture and
 * DataWidth properties. Any value the queries do not deliver keeps its fallback, so every property
 * holds a value after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

using Syvoto.SharedLibrary.Win32.API;
using Syvoto.SharedLibrary.Win32.WMI;

namespace Syvoto.General.Management
{
  namespace SystemInfo
  {
    public class Hardware
      : IWMIConsumer
    {
      public enum OSBit
      {
        x86_32 = 0,
        amd64_64 = 1,
        // The names the callers use for the same two values.
        X86 = x86_32,
        x86 = x86_32,
        Bit32 = x86_32,
        Bit_32 = x86_32,
        _32 = x86_32,
        x64 = amd64_64,
        Bit64 = amd64_64,
        Bit_64 = amd64_64,
        _x64 = amd64_64
      }

      /// <summary>
      /// Members use this class's own numbering, not the codes WMI returns; FillObject translates
      /// between the two.
      /// </summary>
      public enum ProcessorArchitecture
      {
        x86 = 0,
        AMD64 = 1,
        Itanium = 2,
        PowerPC = 3,
        Alpha = 4,
        MIPS = 5,
        X86 = x86,
        X64 = AMD64,
      };

      private const string WMI_HARDWARE_SCOPE = @"root\cimv2";
      private const string WMI_PROCESSOR_INFO = "Select * from Win32_Processor";

      private const string c_architecture = "Architecture";
      private const string c_dataWidth = "DataWidth";

      public Hardware()
      {
        ProcessorDataWidth = 32;
        OSBitSize = OSBit.x86_32;
        CPUArchitecture = ProcessorArchitecture.x86;

        ReadValuesFromKernel();
        PerformWmiQuery();
      }

      public OSBit OSBitSize { get; private set; }
      public ProcessorArchitecture CPUArchitecture { get; private set; }
      public uint ProcessorDataWidth { get; private set; }

      private void ReadValuesFromKernel()
      {
        // Only a result of exactly 1 counts as 64-bit; 0, 2 or any other value yields x86_32.
        byte osBitness = Kernel.GetOSBitness();

        //
        //  For compatability issues, our apps data model only supports x86 (32bit)
        //  and AMD64 (64bit). 
        //
        OSBitSize = (osBitness == 1) ? OSBit.amd64_64 : OSBit.x86_32;
      }


      public void PerformWmiQuery()
      {
        // The names listed here decide which properties QueryGetList fills into the list passed by
        // ref.
        List<WMIQueryValue> WmiValues = QueryFactory.CreateQueryValueList(new string[] {  c_architecture,
                                                                                          c_dataWidth
                                                                                       }
                                                                    );

        // When the query reports failure, FillObject is skipped and the fallback values stay.
        if (WMIQuery.QueryGetList("Select * from Win32_Processor", WMI_HARDWARE_SCOPE, ref WmiValues))
          FillObject(WmiValues);
      }

      public void FillObject(List<WMIQueryValue> WMIValueList)
      {
        if (WMIValueList.GetValue(c_architecture) != null)
        {
          // Translates WMI Architecture codes: 0 x86, 1 MIPS, 2 Alpha, 3 PowerPC, 6 Itanium, 9
          // AMD64; any other code matches no case and leaves CPUArchitecture unchanged.
          switch (Convert.ToUInt16(WMIValueList.GetValue(c_architecture)))
          {
            case (0):
              {
                CPUArchitecture = ProcessorArchitecture.x86;
                break;
              }
            case (1):
              {
                CPUArchitecture = ProcessorArchitecture.MIPS;
                break;
              }
            case (2):
              {
                CPUArchitecture = ProcessorArchitecture.Alpha;
                break;
              }
            case (3):
              {
                CPUArchitecture = ProcessorArchitecture.PowerPC;
                break;
              }
            case (6):
              {
                CPUArchitecture = ProcessorArchitecture.Itanium;
                break;
              }
            case (9):
              {
                CPUArchitecture = ProcessorArchitecture.AMD64;
                break;
              }
          }
        }

        WMIQueryValue DataWidth = WMIValueList.GetValueObject(c_dataWidth);

        // A DataWidth entry flagged as an error is ignored; otherwise a reported 64 replaces the
        // fallback 32.
        if (DataWidth.Error == false)
          ProcessorDataWidth = Convert.ToUInt16(DataWidth.Value);
      }
    }
  }
}
