/*
 * Reads the same three values for K17, where the project number is BCD, the version a hex element
 * and the revision a BCD date-time. A missing or differently typed element gives 0 or
 * DateTime.MinValue.
 */
using System;
using System.Linq;
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.K17
{
	public class EmbeddedProductInfoK17 : EmbeddedProductInfoBase
	{
		public override int GetProjectNumber()
		{
			EmbeddedProductElementBcd productNumber = ElementList.SingleOrDefault(pi => pi.ElementType == EmbeddedElementType.ProjectNumber) as EmbeddedProductElementBcd;
			if (productNumber != null)
			{
				return productNumber.ElementValue;
			}
			return 0;
		}

		public override int GetSoftwareVersion()
		{
			// Unlike the revision lookup, SingleOrDefault throws here if the list holds two
			// SoftwareVersion elements, and elements added as HwRevision count too since the two
			// names share a value.
			EmbeddedProductElementHex productVersion = ElementList.SingleOrDefault(pi => pi.ElementType == EmbeddedElementType.SoftwareVersion) as EmbeddedProductElementHex;
			if (productVersion != null)
			{
				return productVersion.ElementValue;
			}
			return 0;
		}

		public override DateTime GetSoftwareRevision()
		{
			EmbeddedProductElementDateTimeBCD productDate = ElementList.FirstOrDefault(pi => pi.ElementType == EmbeddedElementType.SoftwareRevision) as EmbeddedProductElementDateTimeBCD;
			if (productDate != null)
			{
				return productDate.ElementValue;
			}
			return DateTime.MinValue;
		}
	}
}
