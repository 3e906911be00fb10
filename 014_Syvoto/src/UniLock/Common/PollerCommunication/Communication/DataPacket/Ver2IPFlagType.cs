/*
 * Packs the IP and DNS address modes into one flag byte. Bit 0x80 set means static IP and bit 0x40
 * set means static DNS; a clear bit means dynamic.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    
    /// <summary>
    /// Class to handle flag to IPv4 in protocol version 2 in modem communication
    /// </summary>
    public class Ver2IPFlagType
    {
        public Ver2IPFlagType()
        {
            //As default IP and DNS must be dynamic
            FlagValue = 0;

        }

        public byte FlagValue { get; private set; }

        public bool DynamicIP
        {
            get
            {
                if ((FlagValue & 0x80) == 0)
                    return true;
                return false;
            }
            set
            {
                // Making IP dynamic clears only 0x80. Making it static sets 0xC0, which marks DNS
                // static too: from 0x00, StaticIP = true gives 0xC0, and DynamicDNS then reads
                // false.
                if (value)
                    FlagValue &= 0x7F;
                else
                    FlagValue |= 0xC0;
            }
        }

        public bool StaticIP
        {
            get { return !DynamicIP; }
            set { DynamicIP = !value; }
        }

        public bool DynamicDNS
        {
            get
            {
                if ((FlagValue & 0x40) == 0)
                    return true;
                return false;
            }
            set
            {
                // Making DNS dynamic masks with 0x3F, which clears bit 0x80 as well, so DynamicIP
                // also becomes true; making DNS static sets only 0x40.
                if (value)
                    FlagValue &= 0x3F;
                else
                    FlagValue |= 0x40;
            }
        }

        public bool StaticDNS
        {
            get { return !DynamicDNS; }
            set { DynamicDNS = !value; }
        }


        public void CopyFrom(Ver2IPFlagType source)
        {
            // Copies the whole byte, including the bits below 0x40 that no property here reads; a
            // null source throws.
            FlagValue = source.FlagValue;
        }

        
    }
}
