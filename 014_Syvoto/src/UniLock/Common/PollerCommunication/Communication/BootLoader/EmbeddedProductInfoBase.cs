/*
 * Holds the ordered list of memory elements that describe a product's image, and places each
 * element as it is added. AddProductElement either scales an explicit start address by
 * BytesPerAddress or, for a negative one, packs the element after the elements already in the
 * list. The three Get methods return fixed defaults that subclasses may override.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types;
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader
{
    /// <summary>
    /// Base class handling products memory structure
    /// </summary>
    public abstract class EmbeddedProductInfoBase : IEmbeddedProductInfo
    {
        public List<IEmbeddedProductElement> ElementList { get; private set; }

        public byte BytesPerAddress { get; set; }

        protected EmbeddedProductInfoBase()
        {
            ElementList = new List<IEmbeddedProductElement>();
            // BytesPerAddress is applied at the moment an element is added, so set it before
            // calling AddProductElement; changing it later does not rescale elements already in
            // the list.
            BytesPerAddress = 1;
        }

        public void AddProductElement(IEmbeddedProductElement productElement)
        {

            if (productElement.StartAddress < 0)
            {
                // With an empty list, a negative start address is stored unchanged.
                if (ElementList.Count > 0)
                {
                   
                    // The new address is the first element's stored start plus the scaled length
                    // of every listed element. For example, BytesPerAddress 2 and a first element
                    // stored at 0x20 with length 4 give 0x28. A length of 3 gives 0x20 + 2*2 + 1 =
                    // 0x25 and sets AddressCount to 2. Every listed element must be an
                    // EmbeddedProductElement or a subclass, because the loop casts to that type.
                    int startAddress = ElementList[0].StartAddress;
                    foreach (EmbeddedProductElement embeddedProductElement in ElementList)
                    {
                        if ((embeddedProductElement.Length % 2) != 0)
                        {
                            startAddress += (embeddedProductElement.Length - 1) * BytesPerAddress;
                            startAddress += 1;
                            productElement.AddressCount = 2;
                        }
                        else
                        {
                            startAddress += embeddedProductElement.Length*BytesPerAddress;
                        }

                        productElement.StartAddress = startAddress;
                    }
                }
            }
            else
            {
                productElement.StartAddress = productElement.StartAddress * BytesPerAddress;
            }

            productElement.BytesPerAddress = BytesPerAddress;

            ElementList.Add(productElement); 
        }

        public virtual int GetProjectNumber()
        {
            return 0;
        }

        public virtual int GetSoftwareVersion()
        {
            return 0;
        }

        public virtual DateTime GetSoftwareRevision()
        {
            return DateTime.MinValue;
        }
    }
}
