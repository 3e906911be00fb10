/*
 * Counts an index from zero up to a fixed limit, supplying the initializer, condition and iterator
 * steps that ForExpression defines.
 */
using System;
using Xceed.Reporting.Paper;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Grid.Reporting
{
  internal class IndexForExpression : ForExpression
  {
    int m_index;
    int m_maxItems;

    public IndexForExpression( int maxItems )
    {
      m_maxItems = maxItems;
    }

    /// <summary>
    /// A clone carries over only the limit; its index stays 0 until its own initializer runs.
    /// </summary>
    public override ForExpression Clone()
    {
      return ( new IndexForExpression( m_maxItems ) );
    }

    public int Index
    {
      get
      {
        return m_index;
      }
      set
      {
        m_index = value;
      }
    }

    protected override void EvaluateInitializerCore( ElementRenderer elementRenderer, Environment environment )
    {
      m_index = 0;
    }

    protected override bool EvaluateConditionCore( ElementRenderer elementRenderer, Environment environment )
    {
      // With maxItems 3 the condition holds for indexes 0, 1 and 2 and fails at 3; a limit of zero
      // or less allows no passes.
      return ( m_index < m_maxItems );
    }

    protected override void EvaluateIteratorCore( ElementRenderer elementRenderer, Environment environment )
    {
      m_index++;
    }
  }
}
