/*
 * Pulls three values out of the inherited ElementList. The project number and software version
 * come from BCD elements and the revision from a date-time element. A missing element, or one of
 * another class, gives 0 or DateTime.MinValue.
 */
using System;
using System.Linq;
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.CV12
{
	public class EmbeddedProductInfoCV12 : EmbeddedProductInfoBase
	{
		public override int GetProjectNumber()
		{
			// SingleOrDefault throws InvalidOperationException if the list holds two ProjectNumber
			// elements. A match of another element class becomes null through as, which yields 0.
			EmbeddedProductElementBcd productNumber = ElementList.SingleOrDefault(pi => pi.ElementType == EmbeddedElementType.ProjectNumber) as EmbeddedProductElementBcd;
			if (productNumber != null)
			{
				return productNumber.ElementValue;
			}
			return 0;
		}

		public override int GetSoftwareVersion()
		{
			EmbeddedProductElementBcd productVersion = ElementList.FirstOrDefault(pi => pi.ElementType == EmbeddedElementType.SoftwareVersion) as EmbeddedProductElementBcd;
			if (productVersion != null)
			{
				return productVersion.ElementValue;
			}
			return 0;
		}

		public override DateTime GetSoftwareRevision()
		{
			EmbeddedProductElementDateTime productDate = ElementList.FirstOrDefault(pi => pi.ElementType == EmbeddedElementType.SoftwareRevision) as EmbeddedProductElementDateTime;
			if (productDate != null)
			{
				return productDate.ElementValue;
			}
			return DateTime.MinValue;
		}
	}
}
