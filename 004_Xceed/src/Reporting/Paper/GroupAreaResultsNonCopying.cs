/*
 * Keeps the given list itself as Layoutables, without copying items; the base constructor's null
 * leaves none at first.
 */
using System.Collections;

namespace Xceed.Reporting.Paper
{
  internal class GroupAreaResultsNonCopying : GroupAreaResults
  {
    public GroupAreaResultsNonCopying() : base( null )
    {
    }

    public override IList Layoutables
    {
      get
      {
        return m_layoutables;
      }

      set
      {
        m_layoutables = value;
      }
    }
  }
}
