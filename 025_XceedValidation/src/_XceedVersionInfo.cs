// DesignFullName will not be accurate if the PublicKeyToken is changed.
internal class _XceedVersionInfo
{
   public const string BaseVersion = "1.3";
   public const string Version = "1.3.16174.19370";
   public const string DesignFullName = "Xceed.Validation.v1.3.Design,Version=1.3.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6";
}
