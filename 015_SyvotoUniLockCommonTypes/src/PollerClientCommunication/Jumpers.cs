/*
 * Keeps a fixed list of four Jumper entries. Their High/Low status is set either from the bits of
 * one byte or by copying from another Jumpers. The list is filled once in the constructor and
 * never replaced, so W1 to W4 always index into the same four objects.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using ICopyable_Jumpers = Syvoto.SharedLibrary.Interfaces.ICopyable<Syvoto.UniLock.Common.Types.PollerClientCommunication.Jumpers>;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    [DataContract(Namespace = PollerProtocolDefinition.DataContractNamespace)]
    public class Jumpers : ICopyable_Jumpers
    {
        [DataMember]
        private readonly List<Jumper> m_List;

        public Jumpers()
        {
            m_List = new List<Jumper>();
            for (int i = 0; i < 4; i++) // In CVR17 we have 4 jumpers
            {
                m_List.Add(new Jumper());
            }
        }

        public List<Jumper> List
        {
            get
            {
                // The returned list is a new list, so adding or removing items does not affect
                // m_List. The Jumper objects themselves are shared, however, so setting Status on
                // them changes this instance.
                return new List<Jumper>(m_List);
            }
        }

        public Jumper W1
        {
            get
            {
                return m_List[0];
            }
        }

        public Jumper W2
        {
            get
            {
                return m_List[1];
            }
        }

        public Jumper W3
        {
            get
            {
                return m_List[2];
            }
        }

        public Jumper W4
        {
            get
            {
                return m_List[3];
            }
        }

        public void CopyFrom(Jumpers source)
        {
            if (source != null)
            {
                // Only the Status values are copied, and only for the shorter of the two lists.
                // The Jumper objects in this list stay the same.
                int length = Math.Min(m_List.Count, source.List.Count);
                for (int i = 0; i < length; i++)
                {
                    m_List[i].Status = source.List[i].Status;
                }
            }
        }

        public void Update(byte jumpersValue)
        {
            // Bit i of jumpersValue drives jumper i. For example, 0x05 (binary 0101) gives W1
            // High, W2 Low, W3 High and W4 Low, and bits 4 to 7 are ignored for four jumpers.
            for (int i = 0; i < m_List.Count; i++)
            {
                var mask = 1 << i;
                m_List[i].Status = ((jumpersValue & mask) == mask) ? IOPortStatus.High : IOPortStatus.Low;
            }
        }
    }
}
