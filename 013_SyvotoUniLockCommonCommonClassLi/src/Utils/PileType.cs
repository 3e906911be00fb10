namespace Syvoto.UniLock.Common.CommonClassLib.Utils
{
    /// <summary>
    /// Column numbers of a printed or exported row; Column1 is the first (0).
    /// </summary>
    public static class PileType
    {
        public const int Column1 = 0;
        public const int Column2 = 1;
        public const int Column3 = 2;
        public const int Column4 = 3;
        public const int Column5 = 4;
        public const int Column6 = 5;
        public const int Column7 = 6;
        public const int Column8 = 7;
        public const int Column9 = 8;
        public const int Column10 = 9;
        public const int Column11 = 10;
        public const int Column12 = 11;
    }
}
