/*
 * Holds four non-negative edge thicknesses as a value type. Both constructors and every setter
 * validate them, so a negative edge throws ArgumentOutOfRangeException. The operators, Add and
 * Subtract build results through the validating constructor, so a subtraction that would leave a
 * negative edge throws rather than storing it. RemoveFrom shrinks a rectangle by the margins.
 * RotateFlip and Mirror move edge values around so margins follow a rotated or mirrored bitmap.
 * Text and designer conversion go through MarginsConverter via the attribute.
 */
using System;
using System.ComponentModel;

namespace Xceed.UI
{

	[TypeConverterAttribute( typeof( Xceed.UI.Design.MarginsConverter ) )]
	public struct Margins
	{
		#region Private Fields

		/// <summary>
		/// RotateFlip and Mirror write these fields directly, bypassing the setters' checks; they
		/// only move existing non-negative values between edges.
		/// </summary>
		private int m_marginsLeft;
		private int m_marginsRight;
		private int m_marginsTop;
		private int m_marginsBottom;

		#endregion

		#region Constructors

		/// <summary>
		/// Edges are checked in the order left, right, top, bottom, and the first negative one
		/// throws with its own parameter name.
		/// </summary>
		public Margins( int left, int right, int top, int bottom )
		{
			if( left < 0 )
				throw new ArgumentOutOfRangeException( "left", left, "The left margin must be greater than or equal to zero." );

			if( right < 0 )
				throw new ArgumentOutOfRangeException( "right", right, "The right margin must be greater than or equal to zero." );

			if( top < 0 )
				throw new ArgumentOutOfRangeException( "top", top, "The top margin must be greater than or equal to zero." );

			if( bottom < 0 )
				throw new ArgumentOutOfRangeException( "bottom", bottom, "The bottom margin must be greater than or equal to zero." );

			m_marginsLeft = left;
			m_marginsRight = right;
			m_marginsTop = top;
			m_marginsBottom = bottom;
		}

		public Margins( int all ) : this( all, all, all, all )
		{
		}

		#endregion

		#region Public Static Fields

		/// <summary>
		/// Equal to default(Margins), which also has all four edges zero.
		/// </summary>
		public static readonly Margins Empty = new Margins( 0, 0, 0, 0 );

		#endregion

		#region Public Operator

		/// <summary>
		/// The sum goes through the validating constructor, e.g. Margins(1, 2, 3, 4) + Margins(5)
		/// gives Margins(6, 7, 8, 9).
		/// </summary>
		public static Margins operator +( Margins margins1, Margins margins2 )
		{
			return new Margins(
				margins1.Left + margins2.Left,
				margins1.Right + margins2.Right,
				margins1.Top + margins2.Top,
				margins1.Bottom + margins2.Bottom );
		}

		/// <summary>
		/// Subtracting a larger edge throws instead of clamping: Margins(5) - Margins(2) is
		/// Margins(3), but Margins(1) - Margins(2) throws for left.
		/// </summary>
		public static Margins operator -( Margins margins1, Margins margins2 )
		{
			return new Margins(
				margins1.Left - margins2.Left,
				margins1.Right - margins2.Right,
				margins1.Top - margins2.Top,
				margins1.Bottom - margins2.Bottom );
		}

		/// <summary>
		/// Compares all four edges by value; Equals relies on this operator.
		/// </summary>
		public static bool operator ==( Margins margins1, Margins margins2 )
		{
			return margins1.Left == margins2.Left
				&& margins1.Right == margins2.Right
				&& margins1.Top == margins2.Top
				&& margins1.Bottom == margins2.Bottom;
		}

		public static bool operator !=( Margins margins1, Margins margins2 )
		{
			return ( margins1.Left != margins2.Left )
				|| ( margins1.Right != margins2.Right )
				|| ( margins1.Top != margins2.Top )
				|| ( margins1.Bottom != margins2.Bottom );
		}

		#endregion

		#region Public Properties

		public int Left
		{
			set
			{
				if( value < 0 )
					throw new ArgumentOutOfRangeException( "Left", value, "The left margin must be greater than or equal to zero." );

				m_marginsLeft = value;
			}
			get
			{
				return m_marginsLeft;
			}
		}

		public int Right
		{
			set
			{
				if( value < 0 )
					throw new ArgumentOutOfRangeException( "Right", value, "The right margin must be greater than or equal to zero." );

				m_marginsRight = value;
			}
			get
			{
				return m_marginsRight;
			}
		}

		public int Top
		{
			set
			{
				if( value < 0 )
					throw new ArgumentOutOfRangeException( "Top", value, "The top margin must be greater than or equal to zero." );

				m_marginsTop = value;
			}
			get
			{
				return m_marginsTop;
			}
		}

		public int Bottom
		{
			set
			{
				if( value < 0 )
					throw new ArgumentOutOfRangeException( "Bottom", value, "The bottom margin must be greater than or equal to zero." );

				m_marginsBottom = value;
			}
			get
			{
				return m_marginsBottom;
			}
		}

		/// <summary>
		/// Hidden from the property grid so the expandable view shows only the four edges.
		/// </summary>
		[Browsable( false )]
		public bool IsEmpty
		{
			get
			{
				return ( ( m_marginsLeft == 0 )
					  && ( m_marginsRight == 0 )
					  && ( m_marginsTop == 0 )
					  && ( m_marginsBottom == 0 ) );
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// The backups are taken first because each case overwrites fields before it reads them.
		/// </summary>
		public void RotateFlip( System.Drawing.RotateFlipType rotateFlipType )
		{
			int backupTop = m_marginsTop;
			int backupLeft = m_marginsLeft;
			int backupBottom = m_marginsBottom;

			switch( rotateFlipType )
			{
				case System.Drawing.RotateFlipType.Rotate180FlipNone:
					// Both pairs swap, e.g. Left 1, Right 2, Top 3, Bottom 4 becomes Left 2, Right
					// 1, Top 4, Bottom 3.
					m_marginsLeft = m_marginsRight;
					m_marginsTop = m_marginsBottom;
					m_marginsRight = backupLeft;
					m_marginsBottom = backupTop;
					break;
				case System.Drawing.RotateFlipType.Rotate180FlipX:
					m_marginsTop = m_marginsBottom;
					m_marginsBottom = backupTop;
					break;
				case System.Drawing.RotateFlipType.RotateNoneFlipX:
					m_marginsLeft = m_marginsRight;
					m_marginsRight = backupLeft;
					break;
				case System.Drawing.RotateFlipType.Rotate90FlipNone:
					// Example: Left 1, Right 2, Top 3, Bottom 4 becomes Top 1, Left 4, Bottom 2,
					// Right 3; Right is taken from backupTop because Top was already replaced.
					m_marginsTop = m_marginsLeft;
					m_marginsLeft = m_marginsBottom;
					m_marginsBottom = m_marginsRight;
					m_marginsRight = backupTop;
					break;
				case System.Drawing.RotateFlipType.Rotate270FlipX:
					m_marginsTop = m_marginsRight;
					m_marginsBottom = m_marginsLeft;
					m_marginsLeft = backupBottom;
					m_marginsRight = backupTop;
					break;
				case System.Drawing.RotateFlipType.Rotate270FlipNone:
					m_marginsTop = m_marginsRight;
					m_marginsBottom = m_marginsLeft;
					m_marginsLeft = backupTop;
					m_marginsRight = backupBottom;
					break;
				case System.Drawing.RotateFlipType.Rotate90FlipX:
					m_marginsTop = m_marginsLeft;
					m_marginsLeft = backupTop;
					m_marginsBottom = m_marginsRight;
					m_marginsRight = backupBottom;
					break;
				// RotateNoneFlipNone has no case, so it leaves the margins unchanged. Enum aliases
				// such as Rotate180FlipY share a value with a listed case and take that case.
				default:
					break;
			}
		}

		/// <summary>
		/// Total vertical margin that RemoveFrom subtracts from the height.
		/// </summary>
		internal int TopPlusBottom
		{
			get
			{
				return m_marginsTop + m_marginsBottom;
			}
		}

		internal int LeftPlusRight
		{
			get
			{
				return m_marginsLeft + m_marginsRight;
			}
		}

		/// <summary>
		/// Swaps left and right only, the same edge move as RotateNoneFlipX.
		/// </summary>
		internal void Mirror()
		{
			int left = m_marginsLeft;
			m_marginsLeft = m_marginsRight;
			m_marginsRight = left;
		}

		/// <summary>
		/// Works on the passed copy of the rectangle. It moves the origin by Left and Top and
		/// shrinks each axis by both of its margins, so (0, 0, 100, 50) minus Margins(1, 2, 3, 4)
		/// is (1, 3, 97, 43). The size is not clamped, so margins larger than the rectangle give a
		/// negative size.
		/// </summary>
		public System.Drawing.Rectangle RemoveFrom( System.Drawing.Rectangle originRectangle )
		{
			originRectangle.Y += this.Top;
			originRectangle.Height -= this.TopPlusBottom;
			originRectangle.X += this.Left;
			originRectangle.Width -= this.LeftPlusRight;
			return originRectangle;
		}

		public void Add( Margins margins )
		{
			// Replaces the whole struct with the validated sum. When called on a copy, such as a
			// value returned by a property, the change is lost.
			this = this + margins;
		}

		public void Subtract( Margins margins )
		{
			this = this - margins;
		}

		public override bool Equals( object obj )
		{
			return ( ( obj is Margins ) && ( ( Margins )obj == this ) );
		}

		public override int GetHashCode()
		{
			// Each edge is shifted into a different byte, so small margins such as (1, 2, 3, 4)
			// map to distinct bits. Equal margins always hash equal, as Equals requires.
			return ( m_marginsLeft ^ ( m_marginsRight << 8 ) ^ ( m_marginsTop << 0x10 ) ^ ( m_marginsBottom << 0x18 ) );
		}

		#endregion
	}
}
