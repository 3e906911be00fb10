/*
 * Wraps a GroupArea and its GroupAreaResults so both can be handed around as one ILayoutable.
 * Whichever one is omitted or null at construction is replaced by a new default instance, and the
 * default GroupArea uses the vertical layouter.
 */
namespace Xceed.Reporting.Paper
{
  internal class GenericGroupLayoutable : ILayoutable
  {
    public GroupArea       GroupArea;
    public GroupAreaResults    GroupAreaResults;

    public GenericGroupLayoutable()
    {
      Initialize( null, null );
    }

    public GenericGroupLayoutable( GroupArea groupArea, GroupAreaResults groupAreaResults )
    {
			Initialize( groupArea, groupAreaResults );
		}

		public GenericGroupLayoutable( GroupAreaResults groupAreaResults )
		{
      Initialize( null, groupAreaResults );
		}

    private void Initialize( GroupArea groupArea, GroupAreaResults groupAreaResults )
    {
      if( groupArea == null )
			{
				groupArea = new GroupArea();
      }

      if( groupAreaResults == null )
			{
        groupAreaResults = new GroupAreaResults();
			}

			GroupArea = groupArea;
      GroupAreaResults = groupAreaResults;
    }

    /// <summary>
    /// Adds nothing to minmax unless a subclass overrides it.
    /// </summary>
    public virtual void GetMinMax( MinMax minmax, MinMax constraints, LayoutableCollection parentList, object context )
    {
    }

    /// <summary>
    /// Both getters return the public fields, so reassigning a field changes what Area and Results
    /// report.
    /// </summary>
    public virtual Area Area
    {
      get
      {
        return GroupArea;
      }
    }

    public virtual AreaResults Results
    {
      get
      {
        return GroupAreaResults;
      }
    }
  }
}
