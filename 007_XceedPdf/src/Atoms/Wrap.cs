namespace Xceed.Pdf.Atoms
{
	/// <summary>
	/// WrapBound values of a dictionary: Line keeps all entries on one line, All breaks after each.
	/// </summary>
	public static class DictionaryWrap
	{
		public const int Line = 0;
		public const int All = 1;
	}

	/// <summary>
	/// WrapBound values of an array: Line keeps all items on one line.
	/// </summary>
	public static class ArrayWrap
	{
		public const int Line = 0;
	}
}
