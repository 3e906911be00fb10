namespace Xceed.Pdf.Utils.TrueType
{
	/// <summary>
	/// Helpers of the TrueType reader and subsetter: tag comparison and the table checksum.
	/// </summary>
	public class Utils
	{
		/// <summary>True when both byte arrays hold the same bytes.</summary>
		public static bool Equal( byte[] a, byte[] b )
		{
			if( a == null || b == null )
				return a == b;

			if( a.Length != b.Length )
				return false;

			for( int i = 0; i < a.Length; i++ )
			{
				if( a[ i ] != b[ i ] )
					return false;
			}

			return true;
		}

		/// <summary>
		/// The TrueType table checksum: the sum of the table read as big-endian 32-bit words, the
		/// last word padded with zeros.
		/// </summary>
		public static uint Checksum( byte[] table )
		{
			uint sum = 0;
			if( table == null )
				return sum;

			for( int i = 0; i < table.Length; i += 4 )
			{
				uint word = 0;
				for( int j = 0; j < 4; j++ )
				{
					word <<= 8;
					if( i + j < table.Length )
						word |= table[ i + j ];
				}
				sum += word;
			}

			return sum;
		}
	}
}
