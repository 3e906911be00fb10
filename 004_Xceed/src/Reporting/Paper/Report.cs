/*
 * A component holding a collection of pages and a name, along with a flag that asks rendering to
 * calculate the total page count. The Designer and PropertyTab attributes refer to design-time
 * types, and DefaultRenderer names ReportRenderer as its renderer.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Xceed.Reporting.Paper
{
  [Designer( "Xceed.Reporting.Design.ReportDesigner, Xceed.Grid.v3.9.Design,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6", typeof( IRootDesigner ) )]
  [PropertyTab( "Xceed.Reporting.Design.NavigationTab, Xceed.Grid.v3.9.Design,Version=3.9.16174.19370,Culture=neutral,PublicKeyToken=ba83ff368b7563c6", PropertyTabScope.Document )]
  [DefaultRenderer( typeof( Xceed.Reporting.Paper.Render.ReportRenderer ) )]
  internal class Report : Component
  {
    protected PageCollection PagesInternal;
    /// <summary>
    /// Public field, read by ReportRenderer through its own CalculateTotalNumberOfPages property.
    /// </summary>
    public bool CalculateTotalNumberOfPages = false;
    public string NameInternal;

    public Report()
    {
      this.Initialize( null );
    }

    public Report( PageCollection pages )
    {
      Initialize( pages );
    }

    public Report( Page page )
    {
      this.Initialize( new PageCollection( new Page[] { page } ) );
    }

    public Report( Page[] pages )
    {
      PageCollection pageCollection = new PageCollection( pages );
      Initialize( pageCollection );
    }

    /// <summary>
    /// Every constructor ends here, so Pages is never null: a null collection is replaced by an
    /// empty one, and a single page is first wrapped in a one-element array.
    /// </summary>
    private void Initialize( PageCollection pages )
    {
      if( pages == null )
        pages = new PageCollection();

      this.PagesInternal = pages;
      this.CalculateTotalNumberOfPages = false;
    }

    /// <summary>
    /// Content visibility makes the designer serialize the pages inside the collection, which suits
    /// a property that has only a getter.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
    public PageCollection Pages
    {
      get
      {
        return this.PagesInternal;
      }
    }

    public string Name
    {
      get
      {
        return this.NameInternal;
      }
      set
      {
        this.NameInternal = value;
      }
    }
  }
}
