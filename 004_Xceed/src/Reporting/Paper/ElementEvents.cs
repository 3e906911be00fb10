using System;
using Xceed.Reporting.Paper.Render;
using Environment = Xceed.Reporting.Paper.Render.Environment;

namespace Xceed.Reporting.Paper
{
  /// <summary>
  /// The renderer of an element, about to be created (handlers may supply one) or just created
  /// (handlers may replace it).
  /// </summary>
  internal class ElementRendererEventArgs : EventArgs
  {
    public ElementRendererEventArgs( Environment environment )
      : this( null, environment )
    {
    }

    public ElementRendererEventArgs( ElementRenderer elementRenderer, Environment environment )
    {
      ElementRenderer = elementRenderer;
      m_environment = environment;
    }

    public Environment Environment
    {
      get
      {
        return m_environment;
      }
    }

    public ElementRenderer ElementRenderer;

    private Environment m_environment;
  }

  /// <summary>
  /// The borders of an element whose renderers are about to be created (handlers may change
  /// them), or the root renderer built around them (handlers may replace it).
  /// </summary>
  internal class BorderRenderersEventArgs : EventArgs
  {
    public BorderRenderersEventArgs( ElementRenderer elementRenderer, Environment environment )
      : this( elementRenderer, null, environment )
    {
    }

    public BorderRenderersEventArgs( ElementRenderer elementRenderer, ILayoutableRenderer rootRenderer, Environment environment )
    {
      m_elementRenderer = elementRenderer;
      RootRenderer = rootRenderer;
      m_environment = environment;
      Borders = ( elementRenderer != null ) ? elementRenderer.Borders : null;
    }

    public ElementRenderer ElementRenderer
    {
      get
      {
        return m_elementRenderer;
      }
    }

    public Environment Environment
    {
      get
      {
        return m_environment;
      }
    }

    public BorderCollection Borders;
    public ILayoutableRenderer RootRenderer;

    private ElementRenderer m_elementRenderer;
    private Environment m_environment;
  }

  internal delegate void ElementRendererEventHandler( object sender, ElementRendererEventArgs eventArgs );
  internal delegate void BorderRenderersEventHandler( object sender, BorderRenderersEventArgs eventArgs );
}
