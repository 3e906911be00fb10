/*
 * Holds fixed download locations for SQL Server installers of the 2014 SP1, 2008 R2 RTM and 2005
 * SP4 releases, one each for x86 and x64, each paired with a size constant that shares its prefix.
 * Because the values are const, they are compiled into every caller, so any change only takes
 * effect after rebuilding each assembly that uses them.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    /// <summary>
    /// A static class holding only constants, so it is never instantiated and keeps no state.
    /// </summary>
    public static class SqlServerDefinitions
    {
        public const string SQL_SERVER_2014_SP1_X86_LINK = "https://download.microsoft.com/download/1/5/6/156992E6-F7C7-4E55-833D-249BD2348138/ENU/x86/SQLEXPR_x86_ENU.exe";
        public const int SQL_SERVER_2014_SP1_X86_SIZE = 265;

        public const string SQL_SERVER_2014_SP1_X64_LINK = "https://download.microsoft.com/download/1/5/6/156992E6-F7C7-4E55-833D-249BD2348138/ENU/x64/SQLEXPR_x64_ENU.exe";
        public const int SQL_SERVER_2014_SP1_X64_SIZE = 304;

        public const string SQL_SERVER_2008_R2_RTM_X86_LINK = "http://go.microsoft.com/fwlink/?LinkId=186782&clcid=0x409";
        public const int SQL_SERVER_2008_R2_RTM_X86_SIZE = 58;

        public const string SQL_SERVER_2008_R2_RTM_X64_LINK = "http://go.microsoft.com/fwlink/?LinkId=186784&clcid=0x409";
        public const int SQL_SERVER_2008_R2_RTM_X64_SIZE = 74;

        public const string SQL_SERVER_2005_SP4_X86_LINK = "http://download.microsoft.com/download/8/4/D/84DFA98B-CA99-4D53-81C5-CECFF9D20A38/SQLEXPR32.EXE";
        public const int SQL_SERVER_2005_SP4_X86_SIZE = 36;

        public const string SQL_SERVER_2005_SP4_X64_LINK = "http://download.microsoft.com/download/8/4/D/84DFA98B-CA99-4D53-81C5-CECFF9D20A38/SQLEXPR.EXE";
        public const int SQL_SERVER_2005_SP4_X64_SIZE = 55;
    }
}
