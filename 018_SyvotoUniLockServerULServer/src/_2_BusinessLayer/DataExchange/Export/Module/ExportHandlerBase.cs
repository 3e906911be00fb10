/*
 * Holds the business layer factory and a typed export driver setup for concrete export handlers.
 * It reports the handler as active only when a setup was given and that setup is itself marked
 * active. Dispose does nothing here and is virtual so subclasses can release their own resources.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module
{
  public abstract class ExportHandlerBase<TExportDriverSetup> : IExportHandlerBase, IDisposable where TExportDriverSetup : ExportDriverSetup
  {
    protected ExportHandlerBase(IBusinessLayerFactory bizLayerFactory, TExportDriverSetup exportDriverSetup)
    {
      BizLayerFactory = bizLayerFactory;
      ExportDriverSetup = exportDriverSetup;
    }

    protected IBusinessLayerFactory BizLayerFactory { get; private set; }
    protected TExportDriverSetup ExportDriverSetup { get; private set; }

    #region IExportHandlerBase implementation and overrides

    public bool Active
    {
      get
      {
        return ExportDriverSetup != null && ExportDriverSetup.Active;
      }
    }

    public virtual void Dispose() { }

    #endregion
  }
}
