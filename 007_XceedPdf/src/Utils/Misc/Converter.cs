/*
 * Provides static conversions used by the PDF code: parsing text to integers, formatting integers
 * and floats as decimal, hex, octal, binary, letter or Roman-numeral strings, converting between
 * twips, points and pixels, and turning images grey or black-and-white. The decimal formatters
 * share one scheme: they fill a fixed char buffer from its right end, two digits at a time from
 * the Defs tables, then return the filled tail. The radix formatters instead peel bits from an
 * unsigned copy of the value. Every method is static and stateless.
 */
namespace Xceed.Pdf.Utils.Misc
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;

	public class Converter
	{
		/// <summary>
		/// Digits are not checked against the radix, and an unknown radix or a non-hex letter
		/// yields 0.
		/// </summary>
		public static int ToDigit(char ch, int radix)
		{
			int returnValue = 0;

			switch (radix)
			{
				// Octal
				case 8:
					returnValue = (int) (ch - '0');
					break;

				// Decimal
				case 10:
					returnValue = (int) (ch - '0');
					break;

				// Hex
				case 16:
					if ((ch >= '0') && (ch <= '9'))
					{
						returnValue = (int) (ch - '0');
					}
					else if ((ch >= 'a') && (ch <= 'f'))
					{
						returnValue = (int) (ch - 'a') + 10;
					}
					else if ((ch >= 'A') && (ch <= 'F'))
					{
						returnValue = (int) (ch - 'A') + 10;
					}
					break;
			}

			return returnValue;
		}

		/// <summary>
		/// A leading '-' gives a negative result, a leading '0' followed by more characters selects
		/// octal, and "0x" selects hex. For example, "0x1F" gives 1*16+15 = 31 and "017" gives
		/// 1*8+7 = 15.
		/// </summary>
		public static int ToInt(string text)
		{
		int textLength = text.Length;

			if (textLength == 0)
			{
				return 0;
			}

			if (textLength == 1)
			{
				return Converter.ToDigit(text[0], 10);
			}

		int returnValue = 0;
		int i = 0;

		bool isNegative = false;

			// A two-character input like "-5" returns early, because the prefix check below would
			// read past the end.
			if (text[i] == '-')
			{
				if (textLength == 2)
				{
					return -(Converter.ToDigit(text[1], 10));
				}
				
				// Skips the sign.
				isNegative = true;
				i++;
			}

		int radix = 10;

			// The length test keeps a lone "0" decimal.
			if ((text[i] == '0') && (textLength > (i + 1)))
			{
				radix = 8;
				i++;

				if(text[i] == 'x')
				{
					radix = 16;
					i++;
				}
			}	

			for (; i < textLength; i++)
			{
			char ch = text[i];

				// Horner's rule: each digit shifts the running total one place in the current
				// radix.
				returnValue *= radix;
				returnValue += Converter.ToDigit(ch, radix);
			}

			if (isNegative)
			{
				returnValue = -returnValue;
			}
			            
			return returnValue;
		}
		/// <summary>
		/// Both int limits are returned as literals, because negating Int32.MinValue overflows back
		/// to itself.
		/// </summary>
		public static string ToString(int value)
		{
			if (value == Int32.MinValue)
			{
				return "-2147483648";
			}

			if (value == Int32.MaxValue)
			{
				return "2147483647";
			}

			if (value == 0)
			{
				return "0";
			}

		// Twelve slots hold ten digits, a sign and the one slack slot that the pairwise fill can
		// use.
		int MaxLen = 12;
		char[] characters = new char[MaxLen];
		bool isNegative = false;

			if (value < 0)
			{
				isNegative = true;
				value = -value;
			}

		int i = MaxLen - 1;

			// pre - calculates zeros
			for (; value != 0; value /= 100)
			{
			int radix = value % 100;

				characters[i--] = Defs.Units[radix];
				characters[i--] = Defs.Tenths[radix];
			}

			// sign
			if (characters[i + 1] == '0')
			{
				i++;
			}

			if (isNegative)
			{
				characters[i] = '-';
				i--;
			}

			// i points one before the first character written, so it steps forward before slicing.
			i++;

		return new string(characters, i, (MaxLen - i));
		}
		public static string ToHex(byte b)
		{
		char[] characters = new char[2];

			characters[0] = Defs.HexDigits[b >> 4];
			characters[1] = Defs.HexDigits[b & 0xf];

		return new string(characters, 0, 2);
		}
		/// <summary>
		/// The uint cast makes negatives print all eight nibbles instead of looping forever on a
		/// sign-extended shift.
		/// </summary>
		public static string ToHex(int value)
		{
			if (value == 0)
			{
				return "0";
			}

		int MaxLen = 8;
		char[] characters = new char[MaxLen];
		int i = MaxLen - 1;
		uint uvalue = (uint) value;
		const uint radix = 0xF;

			for (; uvalue != 0; uvalue >>= 4)
			{
			int index;

				index = (int)(uvalue & radix);

				characters[i] = Defs.HexDigits[index];
				i--;
			}

			i++;

		return new string(characters, i, (MaxLen - i));
		}

		public static string ToOctal(int value)
		{
			if (value == 0)
			{
				return "0";
			}

		int MaxLen = 12;
		char[] characters = new char[MaxLen];
		int i = MaxLen - 1;
		uint uvalue = (uint) value;
		const uint radix = 0x7;

			for (; uvalue != 0; uvalue >>= 3)
			{
			int index;

				index = (int) (uvalue & radix);

				// Octal and binary digits index the same HexDigits table, since their values are
				// below 16.
				characters[i] = Defs.HexDigits[index];
				i--;
			}

			i++;

		return new string(characters, i, (MaxLen - i));
		}
		public static string ToBin(int value)
		{
			if(value == 0)
			{
				return "0";
			}

		int MaxLen = 32;
		char[] characters = new char[MaxLen];
		int i = MaxLen - 1;
		uint uvalue = (uint) value;
		const uint radix = 0x1;

			for (; uvalue != 0; uvalue >>= 1)
			{
			int index;

				index = (int) (uvalue & radix);

				characters[i] = Defs.HexDigits[index];
				i--;
			}

			i++;

		return new string(characters, i, (MaxLen - i));
		}

		/// <summary>
		/// Scales the value by 10^precision, formats the truncated integer with the pair scheme,
		/// then inserts the point. Whole numbers ignore precision. For example, 3.14159 with
		/// precision 2 gives 314, which splits into "3" + "." + "14".
		/// </summary>
		public static string ToString(float value, int precision)
		{
			// Introduces precision.
		int i;

			if(value == ((int) value))
			{
				precision = 0;
			}
			else
			{
				for (i = 0; i < precision; i++)
				{
					value *= 10;
				}
			}

		int n = (int) value;

			if (n == 0)
			{
				return "0";
			}

		int MaxLen = 20;
		char[] characters = new char[MaxLen];
		bool isNegative = false;

			if (n < 0)
			{
				isNegative = true;
				n = -n;
			}

			i = MaxLen - 1;

			// pre - calculates zeros
			int index;

			for (; n != 0; n /= 100)
			{
				index = n % 100;

				characters[i--] = Defs.Units[index];
				characters[i--] = Defs.Tenths[index];
			}

			// sign
			if (characters[i + 1] == '0')
			{
				i++;
			}

			if (isNegative)
			{
				characters[i] = '-';
				i--;
			}

			i++;

		int len = MaxLen - i;

            // integer
			if(precision == 0)
			{
				return new string(characters, i, len);
			}

		// index1 counts the characters before the point, including any '-'.
		int index1 = len - precision;

			// integer and decimal:
            if(index1 > (isNegative ? 1 : 0))
			{
				return new string(characters, i, index1) + "." + new string(characters, MaxLen - precision, precision);
			}
			else
			{
				// decimal:
				if (isNegative)
				{
					i++;
					len--;
				}

				while(len < precision)
				{
					characters[--i] = '0';

					len++;
				}

				characters[--i] = '.';
				characters[--i] = '0';
				
				len += 2;

				if (isNegative)
				{
					characters[--i] = '-';
					len++;
				}
            }

			return new string(characters, MaxLen - len, len);
		}

		/// <summary>
		/// Packs the color as 0xRRGGBB and ignores alpha. For example, (1,2,3) gives 66051.
		/// </summary>
		public static int ToInt(Color color)
		{
			int value = color.R;

			value <<= 8;
			value |= color.G;
			value <<= 8;
			value |= color.B;

			return value;
		}

		/// <summary>
		/// c is computed once and repeated once per extra cycle of 26. For example, 28 gives 'b',
		/// and then the loop adds another 'b' to make "bb".
		/// </summary>
		public static string ToLetterNumber(int number)
		{
		string s = "";
		char c = (char)('a' + (number - 1) % 26);
	
			s += c;

			while (number > 26)
			{
				number -= 26;
				s += c;
			}

			return s;
		}

		public static string ToRomanNumber(int number)
		{
		string s = "";

			// The input is clamped to 1..5999, so the thousands index stays within 0..5.
			if (number < 1)
			{
				number = 1;
			}

			if (number > 5999)
			{
				number = 5999;
			}

		// The digits are split by place. For example, 1987 gives n=1, h=9, t=8 and u=7, and each
		// one indexes its Roman table.
		int n = (number - number % 1000) / 1000;

			number %= 1000;

		int h = (number - number % 100) / 100;

			number %= 100;

		int t = (number - number % 10) / 10;
		int u = number % 10;
			
			s += Defs.RomanThousands[n];
			s += Defs.RomanHundreds[h];
			s += Defs.RomanTens[t];
			s += Defs.RomanUnits[u];

			return s;
		}

		public static float TwipsToPoints(float twips)
		{
			// 1 twip = 1/20 pt.
			return twips / 20.0f;
		}


		public static float PointsToTwips(float points)
		{
			// 1 twip = 1/20 pt.
			return points * 20.0f;
		}


		public static float PixelsToPoints(float pixels)
		{
			// This assumes 96 pixels per inch against 72 points per inch, so 96 px maps to 72 pt.
			return (pixels / 96.0f) * 72.0f;
		}


		public static float PointsToPixels(float points)
		{
			return (points / 72.0f) * 96.0f;
		}



		/// <summary>
		/// Works on a copy, so the caller's image is left unchanged. Pixels whose weighted
		/// luminance exceeds level become white and all others black.
		/// </summary>
		unsafe public static Bitmap ToBlackAndWhite(Image image, int level)
		{
			if (image == null)
			{
				return null;
			}

		Bitmap grey = new Bitmap(image);

			// Locking as 24bpp gives three bytes per pixel in blue, green, red order, whatever the
			// source format.
			BitmapData data = grey.LockBits(
														new Rectangle(0, 0, grey.Width, grey.Height),
														ImageLockMode.ReadWrite,
														PixelFormat.Format24bppRgb);

		byte *bits = (byte *) data.Scan0;
		int stride = data.Stride;

		int width = grey.Width;
		int height = grey.Height;

			for(int y = 0; y < height; ++y)
			{
			int lineIndex = 0;
			// Rows start at stride offsets, because stride can include padding beyond width*3.
			byte *lineBits = bits + (y * stride);

				for(int x = 0; x < width; ++x)
				{
				// Y = (R * 3 + G * 6 + B) / 10

				byte blue = lineBits[lineIndex++];
				byte green = lineBits[lineIndex++];
				byte red = lineBits[lineIndex++];

				// For example, R=200, G=100, B=50 gives (600+600+50)/10 = 125, which is black at a
				// level of 128.
				int grey1 = (((red * 3) + (green * 6) + blue) / 10);

					byte value = 0;

					if(grey1 > level)
					{
						value = 255;
					}

					// This rewinds to the pixel's first byte so all three channels are
					// overwritten.
					lineIndex -= 3;

					lineBits[lineIndex++] = value;
					lineBits[lineIndex++] = value;
					lineBits[lineIndex++] = value;
				}
			}

			// UnlockBits writes the edited buffer back into the bitmap before it is returned.
			grey.UnlockBits(data);

		return grey;
		}



		unsafe public static Bitmap ToGrey(Image image)
		{
			if (image == null)
			{
				return null;
			}

		Bitmap grey = new Bitmap(image);

			BitmapData data = grey.LockBits(
														new Rectangle(0, 0, grey.Width, grey.Height),
														ImageLockMode.ReadWrite,
														PixelFormat.Format24bppRgb);

		byte *bits = (byte *) data.Scan0;
		int stride = data.Stride;

		int width = grey.Width;
		int height = grey.Height;

			for(int y = 0; y < height; ++y)
			{
			int lineIndex = 0;
			byte *lineBits = bits + (y * stride);

				for(int x = 0; x < width; ++x)
				{
				// Y = (R * 3 + G * 6 + B) / 10

				byte blue = lineBits[lineIndex++];
				byte green = lineBits[lineIndex++];
				byte red = lineBits[lineIndex++];

				// The weights sum to 10, so the result stays within 0..255 and the cast cannot
				// wrap.
				byte grey1 = (byte) (((red * 3) + (green * 6) + blue) / 10);

					lineIndex -= 3;

					lineBits[lineIndex++] = grey1;
					lineBits[lineIndex++] = grey1;
					lineBits[lineIndex++] = grey1;
				}
			}

			grey.UnlockBits(data);

		return grey;
		}
	}
}
