/*
 * Abstract base for loop descriptors split into initializer, condition and iterator steps. Each
 * public step delegates to a protected Core method that subclasses implement. Two flags let a
 * caller suppress the initializer or the iterator, while the condition is always evaluated.
 */
using System;

using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Reporting.Paper
{
  internal abstract class ForExpression : ICloneable
  {
    protected bool m_skipEvaluateInitializer;
    protected bool m_skipEvaluateIterator;

    public ForExpression()
    {
      m_skipEvaluateInitializer = false;
      m_skipEvaluateIterator = false;
    }

    #region ICloneable Members

    /// <summary>
    /// The interface method forwards to the typed abstract Clone, so each subclass decides what
    /// state a copy keeps.
    /// </summary>
    object ICloneable.Clone()
    {
      return this.Clone();
    }

    public abstract ForExpression Clone();

    #endregion ICloneable Members

    public virtual void EvaluateInitializer( ElementRenderer elementRenderer, Environment environment )
    {
      // When SkipEvaluateInitializer is set, the Core step is not run and existing state is kept;
      // IndexForExpression, for example, would then continue from its current index instead of 0.
      if( this.SkipEvaluateInitializer == false )
      {
        this.EvaluateInitializerCore( elementRenderer, environment );
      }
    }

    protected abstract void EvaluateInitializerCore( ElementRenderer elementRenderer, Environment environment );

    public bool SkipEvaluateInitializer
    {
      get
      {
        return m_skipEvaluateInitializer;
      }
      set
      {
        m_skipEvaluateInitializer = value;
      }
    }

    /// <summary>
    /// There is no skip flag for the condition, so it is evaluated on every call.
    /// </summary>
    public virtual bool EvaluateCondition( ElementRenderer elementRenderer, Environment environment )
    {
      return this.EvaluateConditionCore( elementRenderer, environment );
    }

    protected abstract bool EvaluateConditionCore( ElementRenderer elementRenderer, Environment environment );

    public virtual void EvaluateIterator( ElementRenderer elementRenderer, Environment environment )
    {
      // A skipped iterator leaves the state untouched, so the next condition check sees the same
      // values as the last one.
      if( this.SkipEvaluateIterator == false )
      {
        this.EvaluateIteratorCore( elementRenderer, environment );
      }
    }

    protected abstract void EvaluateIteratorCore( ElementRenderer elementRenderer, Environment environment );

    public bool SkipEvaluateIterator
    {
      get
      {
        return m_skipEvaluateIterator;
      }
      set
      {
        m_skipEvaluateIterator = value;
      }
    }
  }
}
