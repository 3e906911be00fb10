/*
 * Defines the element kinds and the contracts for embedded product info. An element has addresses
 * and a length and takes its data one byte at a time through AddByte, while the info object
 * collects elements and reads typed values from them.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types
{
	public enum EmbeddedElementType
	{
		/// <summary>
		/// Unknown is 0, so default(EmbeddedElementType) is Unknown.
		/// </summary>
		Unknown,
		SoftwareName,
		ProcessorID,
		ProjectNumber,
		SoftwareVersion,
		SoftwareRevision,
		ProjectType,
		ProductSerialNumber,
		BufferSize,

		// The names the K17 update uses for the same elements.
		EmbeddedSwRevision = ProjectNumber,
		HwRevision = SoftwareVersion,
		EmbeddedBuildTime = SoftwareRevision
	}

	public interface IEmbeddedProductElement
	{
		EmbeddedElementType ElementType { get; }
		int StartAddress { get; set; }
		int Length { get; set; }
		int OffsetAddress { get; }
		byte BytesPerAddress { get; set; }
		byte AddressCount { get; set; }
		uint RealAddress { get; }
		void AddByte(byte dataByte);
	}

	public interface IEmbeddedProductInfo
	{
		void AddProductElement(IEmbeddedProductElement productElement);
		List<IEmbeddedProductElement> ElementList { get; }
		byte BytesPerAddress { get; set; }
		int GetProjectNumber();
		int GetSoftwareVersion();
		DateTime GetSoftwareRevision();
	}
}
