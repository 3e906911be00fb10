namespace Syvoto.UniLock.Common.UsbDriver.ProductDescriptors
{
    /// <summary>
    /// Where an attached device is opened and the sizes of its reports; an empty path when the
    /// device was not found.
    /// </summary>
    public interface IProductDescriptor
    {
        string DevicePath { get; }

        int InReportByteLength { get; }

        int OutReportByteLength { get; }
    }

    internal class ProductDescriptor : IProductDescriptor
    {
        internal ProductDescriptor(string devicePath, int inReportByteLength, int outReportByteLength)
        {
            DevicePath = devicePath;
            InReportByteLength = inReportByteLength;
            OutReportByteLength = outReportByteLength;
        }

        public string DevicePath { get; private set; }

        public int InReportByteLength { get; private set; }

        public int OutReportByteLength { get; private set; }
    }
}
