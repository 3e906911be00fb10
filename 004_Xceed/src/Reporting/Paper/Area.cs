using System;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// What layout needs to know of one rectangle of a page: its size limit overrides, fixed bounds,
  /// weight and the layouter that lays it out (and its children, for a group).
  /// </summary>
  internal class Area : ICloneable
  {
    /// <summary>
    /// Derived classes start their own flag bits at 13 or above; bits 0 to 12 belong to Area.
    /// </summary>
    protected const int FirstUnusedFlagBit = 13;

    private enum FlagBits
    {
      RelativeBounds = 0, // 4 bits
      UseDefaultWidth = 4,
      UseDefaultHeight,
      FavorPhysicalWidth,
      FavorPhysicalHeight
    }

    [Flags]
    private enum FlagMasks
    {
      RelativeBounds = 0xF << (int) FlagBits.RelativeBounds,
      UseDefaultWidth = 1 << (int) FlagBits.UseDefaultWidth,
      UseDefaultHeight = 1 << (int) FlagBits.UseDefaultHeight,
      FavorPhysicalWidth = 1 << (int) FlagBits.FavorPhysicalWidth,
      FavorPhysicalHeight = 1 << (int) FlagBits.FavorPhysicalHeight
    }

    protected int Flags;

    public Layouter Layouter;
    public double Weight;
    public SizeLimits SizeLimitOverrides;
    public RectangleD FixedBounds;
    public StepRuleCollection HorizontalStepRules;
    public StepRuleCollection VerticalStepRules;

    public Area() : this( Layouters.AreaLayouter )
    {
    }

    public Area( Layouter layouter )
    {
      Layouter = layouter;
      Weight = 100;
      SizeLimitOverrides = new SizeLimits();
      FixedBounds = Limits.InvalidBounds;
    }

    object ICloneable.Clone()
    {
      return this.Clone();
    }

    /// <summary>A copy of the same runtime type; the size limit overrides are copied too.</summary>
    public Area Clone()
    {
      Area clone = (Area) this.MemberwiseClone();

      if( SizeLimitOverrides != null )
        clone.SizeLimitOverrides = new SizeLimits( SizeLimitOverrides );

      return clone;
    }

    private bool GetFlag( FlagMasks mask )
    {
      return ( Flags & (int) mask ) != 0;
    }

    private void SetFlag( FlagMasks mask, bool value )
    {
      if( value )
        Flags |= (int) mask;
      else
        Flags &= ~(int) mask;
    }

    /// <summary>
    /// The parts of the fixed bounds that are relative to the parent's bounds rather than to the
    /// page; kept in the low four bits of Flags.
    /// </summary>
    public RectangleFlags RelativeBounds
    {
      get { return (RectangleFlags) ( Flags & (int) FlagMasks.RelativeBounds ); }
      set { Flags = ( Flags & ~(int) FlagMasks.RelativeBounds ) | ( (int) value & (int) FlagMasks.RelativeBounds ); }
    }

    /// <summary>The area takes its preferred width rather than its smallest one.</summary>
    public bool UseDefaultWidth
    {
      get { return GetFlag( FlagMasks.UseDefaultWidth ); }
      set { SetFlag( FlagMasks.UseDefaultWidth, value ); }
    }

    /// <summary>The area takes its preferred height rather than its smallest one.</summary>
    public bool UseDefaultHeight
    {
      get { return GetFlag( FlagMasks.UseDefaultHeight ); }
      set { SetFlag( FlagMasks.UseDefaultHeight, value ); }
    }

    public bool FavorPhysicalWidth
    {
      get { return GetFlag( FlagMasks.FavorPhysicalWidth ); }
      set { SetFlag( FlagMasks.FavorPhysicalWidth, value ); }
    }

    public bool FavorPhysicalHeight
    {
      get { return GetFlag( FlagMasks.FavorPhysicalHeight ); }
      set { SetFlag( FlagMasks.FavorPhysicalHeight, value ); }
    }
  }
}
