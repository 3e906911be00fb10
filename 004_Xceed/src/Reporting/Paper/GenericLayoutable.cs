/*
 * Gives a plain area and its results an ILayoutable face, with its own SizeLimits as its only size
 * contribution. A missing area or results object is replaced at construction by a new default one.
 */
namespace Xceed.Reporting.Paper
{
  internal class GenericLayoutable : ILayoutable
  {
    public SizeLimits SizeLimits;

    protected Area     AreaInternal;
    protected AreaResults  ResultsInternal;

    public GenericLayoutable()
    {
      Initialize( null, null );
    }

    public GenericLayoutable( Area area, AreaResults areaResults )
    {
			Initialize( area, areaResults );
		}

		public GenericLayoutable( AreaResults areaResults )
		{
      Initialize( null, areaResults );
		}

    private void Initialize( Area area, AreaResults areaResults )
    {
      if( area == null )
			{
				area = new Area();
      }

      if( areaResults == null )
			{
        areaResults = new AreaResults();
			}

			AreaInternal = area;
      ResultsInternal = areaResults;
      this.SizeLimits = new SizeLimits();
    }

    /// <summary>
    /// Passes the same SizeLimits instance on every call, so edits made to its fields after
    /// construction reach later calls.
    /// </summary>
    public virtual void GetMinMax( MinMax minmax, MinMax constraints, LayoutableCollection parentList, object context )
    {
      minmax.Add( this.SizeLimits );
    }

    public virtual Area Area
    {
      get
      {
        return AreaInternal;
      }
    }

    public virtual AreaResults Results
    {
      get
      {
        return ResultsInternal;
      }
    }
  }
}
