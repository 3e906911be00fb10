/*
 * Packs each SQL Server release into one int. The shifted hex number is the high byte and marks
 * the release family. The low byte is the service pack or CU number. As a result, comparing values
 * orders releases by family first and then by pack.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    /// <summary>
    /// For example, SQL2017_CU is (0x14 &lt;&lt; 8) + 1 = 0x1401 = 5121, which is one above
    /// SQL2017_RTM.
    /// </summary>
    public enum SqlServerVersion
    {
        SQL2019_RTM = (0x15 << 8) + 0,

        SQL2017_CU = (0x14 << 8) + 1,
        SQL2017_RTM = (0x14 << 8) + 0,


        SQL2016_SP2 = (0x13 << 8) + 2,
        SQL2016_SP1 = (0x13 << 8) + 1,
        SQL2016_RTM = (0x13 << 8) + 0,

        SQL2014_SP3 = (0x12 << 8) + 3,
        SQL2014_SP2 = (0x12 << 8) + 2,
        SQL2014_SP1 = (0x12 << 8) + 1,
        SQL2014_RTM = (0x12 << 8) + 0,

        SQL2012_SP4 = (0x11 << 8) + 4,
        SQL2012_SP3 = (0x11 << 8) + 3,
        SQL2012_SP2 = (0x11 << 8) + 2,
        SQL2012_SP1 = (0x11 << 8) + 1,
        SQL2012_RTM = (0x11 << 8) + 0,

        /// <summary>
        /// R2 shares high byte 0x10 with SQL2008 but starts its low byte at 0x50. This puts every
        /// R2 value, such as SP1 = 0x1051, above every SQL2008 value and below SQL2012_RTM =
        /// 0x1100.
        /// </summary>
        SQL2008_R2_SP3 = (0x10 << 8) + 0x53,
        SQL2008_R2_SP2 = (0x10 << 8) + 0x52,
        SQL2008_R2_SP1 = (0x10 << 8) + 0x51,
        SQL2008_R2_RTM = (0x10 << 8) + 0x50,

        SQL2008_SP4 = (0x10 << 8) + 4,
        SQL2008_SP3 = (0x10 << 8) + 3,
        SQL2008_SP2 = (0x10 << 8) + 2,
        SQL2008_SP1 = (0x10 << 8) + 1,
        SQL2008_RTM = (0x10 << 8) + 0,

        SQL2005_SP4 = (0x09 << 8) + 4,
        SQL2005_SP3 = (0x09 << 8) + 3,
        SQL2005_SP2 = (0x09 << 8) + 2,
        SQL2005_SP1 = (0x09 << 8) + 1,
        SQL2005_RTM = (0x09 << 8) + 0
    }
}
