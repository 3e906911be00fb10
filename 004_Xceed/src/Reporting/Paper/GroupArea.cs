/*
 * Describes a group layout area: it holds child layoutables, an optional header and footer,
 * spacing between items and maximum item counts. Boolean options and two 2-bit size-limit
 * interpretations are packed into the inherited Flags integer. Constructors use
 * Layouters.VerticalLayouter unless given a layouter, and all of them end in Initialize, which
 * sets the defaults. The combined setters Spacing, HeaderSpacing, FooterSpacing and
 * SizeLimitsInterpretation are write-only and set both axes.
 */
using System;
using System.Collections;

namespace Xceed.Reporting.Paper
{
	internal class GroupArea : Area
	{
    /// <summary>
    /// Bits 13 through 24 belong to this class, and 25 is the first bit above them. The new
    /// modifier hides the base class constant of the same name.
    /// </summary>
    protected new const int FirstUnusedFlagBit = 25;

    /// <summary>
    /// These are bit positions inside Flags. The booleans take bits 13 to 20, one bit each; the
    /// horizontal interpretation starts at 21 and the vertical one at 23, leaving two bits per
    /// axis.
    /// </summary>
    private enum FlagBits
    {
      MinMaxIsBox = 13,
      ZeroMinMaxIsBox,
      RightToLeft,
      BottomToTop,
      KeepTogether,
      SameWidth,
      SameHeight,
      UseRemovedChildrenSizeLimits,
      HorizontalSizeLimitsInterpretation,
      VerticalSizeLimitsInterpretation = HorizontalSizeLimitsInterpretation + 2
    }

    [Flags]
    private enum FlagMasks
    {
      MinMaxIsBox                         = 1 << (int) FlagBits.MinMaxIsBox,
      ZeroMinMaxIsBox                     = 1 << (int) FlagBits.ZeroMinMaxIsBox,
      RightToLeft                         = 1 << (int) FlagBits.RightToLeft,
      BottomToTop                         = 1 << (int) FlagBits.BottomToTop,
      KeepTogether                        = 1 << (int) FlagBits.KeepTogether,
      SameWidth                           = 1 << (int) FlagBits.SameWidth,
      SameHeight                          = 1 << (int) FlagBits.SameHeight,
      UseRemovedChildrenSizeLimits        = 1 << (int) FlagBits.UseRemovedChildrenSizeLimits,
      /// <summary>
      /// A two-bit field at bits 21 and 22, so an interpretation value must fit in 0 to 3; the
      /// vertical field likewise covers bits 23 and 24.
      /// </summary>
      HorizontalSizeLimitsInterpretation  = 3 << (int) FlagBits.HorizontalSizeLimitsInterpretation,
      VerticalSizeLimitsInterpretation    = 3 << (int) FlagBits.VerticalSizeLimitsInterpretation
    }

		/// <summary>
		/// Children in order; this is null when a constructor without a list is used. A params
		/// array is stored as the IList itself, not copied.
		/// </summary>
		public IList       Layoutables;
    protected SpacingList    m_horizontalSpacing;
    protected SpacingList    m_verticalSpacing;
    public float HeaderHorizontalSpacing;
    public float HeaderVerticalSpacing;
    public float FooterHorizontalSpacing;
    public float FooterVerticalSpacing;

		public ILayoutable      Header;
		public ILayoutable      Footer;
    public MaxItemsList      MaxPrimaryAxisItemsList;
		public IListPosition    MaxPrimaryAxisItemsPosition;
		public int MaxPrimaryAxisItems;
		public int MaxSecondaryAxisItems;
    public Axis   PreferedAspectAxisOnConflict;

		/// <summary>
		/// The parameterless and list-only constructors use Layouters.VerticalLayouter. Every
		/// constructor ends in Initialize, so the defaults are the same whichever one is chosen.
		/// </summary>
		public GroupArea() : base( Layouters.VerticalLayouter )
		{
			Initialize( null );
		}

		public GroupArea( Layouter layouter ) : base( layouter )
		{
			Initialize( null );
		}

		public GroupArea( IList layoutables ) : base( Layouters.VerticalLayouter )
		{
			Initialize( layoutables );
		}

		public GroupArea( Layouter layouter,
			IList layoutables ) : base( layouter )
		{
			Initialize( layoutables );
		}

		public GroupArea( params ILayoutable[] layoutables ) : base( Layouters.VerticalLayouter )
		{
			Initialize( layoutables );
		}

		public GroupArea( Layouter layouter,
			params ILayoutable[] layoutables ) : base( layouter )
		{
			Initialize( layoutables );
		}

		/// <summary>
		/// Sets the defaults: item spacing is 8 across and 4 down, and header and footer spacing is
		/// the same. Both axes use content interpretation, MinMaxIsBox and KeepTogether are on,
		/// there is no header or footer, both max item counts are -1, and the vertical axis is
		/// preferred on an aspect conflict. Assigning integers to the spacings needs a conversion
		/// from number to SpacingList.
		/// </summary>
		private void Initialize( IList layoutables )
		{
			this.Layoutables = layoutables;
			HorizontalSpacing = 8;
			VerticalSpacing = 4;
			HeaderHorizontalSpacing = 8;
			HeaderVerticalSpacing = 4;
			FooterHorizontalSpacing = 8;
			FooterVerticalSpacing = 4;
			SizeLimitsInterpretation = SizeLimitsInterpretation.Content;
			MinMaxIsBox = true;
			KeepTogether = true;
			Header = null;
			Footer = null;
			MaxPrimaryAxisItems = -1;
			MaxSecondaryAxisItems = -1;
			PreferedAspectAxisOnConflict = Axis.Vertical;
		}

    public new GroupArea Clone()
    {
      // Calling through an Area reference reaches the base Clone instead of recursing into this
      // hiding method. The cast back needs the base to return a GroupArea.
      return (GroupArea) ( (Area) this ).Clone();
    }

    public static bool IsGroup( ILayoutable layoutable )
    {
      // Tests the runtime type of the layoutable's Area; a null layoutable throws
      // NullReferenceException.
      GroupArea groupArea = layoutable.Area as GroupArea;
      return ( groupArea != null );
    }

    public static bool IsGroup( ILayoutable layoutable, out GroupArea groupArea )
    {
      groupArea = layoutable.Area as GroupArea;
      return ( groupArea != null );
    }

    /// <summary>
    /// Write-only shortcut that puts the same SpacingList on both axes, so both properties then
    /// share one reference.
    /// </summary>
    public SpacingList Spacing
    {
      set
      {
        HorizontalSpacing = value;
        VerticalSpacing = value;
      }
    }

    public SpacingList HorizontalSpacing
    {
      get
      {
        return m_horizontalSpacing;
      }

      set
      {
        // Compares references, so an equal but distinct SpacingList is still stored.
        if( (object) value != (object) m_horizontalSpacing )
        {
          m_horizontalSpacing = value;
        }
      }
    }

    public SpacingList VerticalSpacing
    {
      get
      {
        return m_verticalSpacing;
      }

      set
      {
        if( (object) value != (object) m_verticalSpacing )
        {
          m_verticalSpacing = value;
        }
      }
    }

    public float HeaderSpacing
    {
      set
      {
        HeaderHorizontalSpacing = value;
        HeaderVerticalSpacing = value;
      }
    }

    public float FooterSpacing
    {
      set
      {
        FooterHorizontalSpacing = value;
        FooterVerticalSpacing = value;
      }
    }

    public SizeLimitsInterpretation HorizontalSizeLimitsInterpretation
    {
      get
      {
        // Masks out bits 21 and 22 and shifts them down, giving a value from 0 to 3.
        return ( SizeLimitsInterpretation ) ( ( Flags & (int) FlagMasks.HorizontalSizeLimitsInterpretation ) >> (int) FlagBits.HorizontalSizeLimitsInterpretation );
      }

      set
      {
        // Clears the old field first, then ORs in the new value. The mask keeps only the value's
        // low two bits, so 5 would be stored and read back as 1.
        Flags &= ~(int) FlagMasks.HorizontalSizeLimitsInterpretation;
        Flags |= ( ( (int) value << (int) FlagBits.HorizontalSizeLimitsInterpretation ) & (int) FlagMasks.HorizontalSizeLimitsInterpretation );
      }
    }

    public SizeLimitsInterpretation VerticalSizeLimitsInterpretation
    {
      get
      {
        return ( SizeLimitsInterpretation ) ( ( Flags & (int) FlagMasks.VerticalSizeLimitsInterpretation ) >> (int) FlagBits.VerticalSizeLimitsInterpretation );
      }

      set
      {
        Flags &= ~(int) FlagMasks.VerticalSizeLimitsInterpretation;
        Flags |= ( ( (int) value << (int) FlagBits.VerticalSizeLimitsInterpretation ) & (int) FlagMasks.VerticalSizeLimitsInterpretation );
      }
    }

    /// <summary>
    /// Write-only; it sets both axes, which is how Initialize applies Content.
    /// </summary>
    public SizeLimitsInterpretation SizeLimitsInterpretation
    {
      set
      {
        HorizontalSizeLimitsInterpretation = value;
        VerticalSizeLimitsInterpretation = value;
      }
    }

    /// <summary>
    /// True when either axis uses the given interpretation, not only when both do. Horizontal
    /// Content with a different vertical value still matches Content.
    /// </summary>
    public bool IsSizeLimitsInterpretation( SizeLimitsInterpretation interpretation )
    {
      SizeLimitsInterpretation horizontal = HorizontalSizeLimitsInterpretation;
      SizeLimitsInterpretation vertical = VerticalSizeLimitsInterpretation;
      return ( horizontal == interpretation || vertical == interpretation );
    }

    /// <summary>
    /// Each boolean below sets or clears its own mask bit and leaves every other bit of Flags as it
    /// was.
    /// </summary>
    public bool MinMaxIsBox
    {
      get
      {
        return ( Flags & (int)FlagMasks.MinMaxIsBox ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int)FlagMasks.MinMaxIsBox;
        }
        else
        {
          Flags &= ~(int)FlagMasks.MinMaxIsBox;
        }
      }
    }

    public bool ZeroMinMaxIsBox
    {
      get
      {
        return ( Flags & (int)FlagMasks.ZeroMinMaxIsBox ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int)FlagMasks.ZeroMinMaxIsBox;
        }
        else
        {
          Flags &= ~(int)FlagMasks.ZeroMinMaxIsBox;
        }
      }
    }

    public bool RightToLeft
    {
      get
      {
        return ( Flags & (int)FlagMasks.RightToLeft ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int)FlagMasks.RightToLeft;
        }
        else
        {
          Flags &= ~(int)FlagMasks.RightToLeft;
        }
      }
    }

    public bool BottomToTop
    {
      get
      {
        return ( Flags & (int)FlagMasks.BottomToTop ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int)FlagMasks.BottomToTop;
        }
        else
        {
          Flags &= ~(int)FlagMasks.BottomToTop;
        }
      }
    }

    public bool KeepTogether
    {
      get
      {
        return ( Flags & (int)FlagMasks.KeepTogether ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int)FlagMasks.KeepTogether;
        }
        else
        {
          Flags &= ~(int)FlagMasks.KeepTogether;
        }
      }
    }

    public bool SameWidth
    {
      get
      {
        return ( Flags & (int)FlagMasks.SameWidth ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int)FlagMasks.SameWidth;
        }
        else
        {
          Flags &= ~(int)FlagMasks.SameWidth;
        }
      }
    }

    public bool SameHeight
    {
      get
      {
        return ( Flags & (int)FlagMasks.SameHeight ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int)FlagMasks.SameHeight;
        }
        else
        {
          Flags &= ~(int)FlagMasks.SameHeight;
        }
      }
    }

    public bool UseRemovedChildrenSizeLimits
    {
      get
      {
        return ( Flags & (int) FlagMasks.UseRemovedChildrenSizeLimits ) != 0;
      }

      set
      {
        if( value )
        {
          Flags |= (int) FlagMasks.UseRemovedChildrenSizeLimits;
        }
        else
        {
          Flags &= ~(int) FlagMasks.UseRemovedChildrenSizeLimits;
        }
      }
    }
  }
}
