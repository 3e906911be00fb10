/*
 * Settings for one Conventus import run: whether it was invoked (passed to the base), whether to
 * synchronize fully, and an import index. The parameterless form uses false, false and 0.
 */
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration {

  public class ImportSetupConventus : ImportSetupInvokable {

    public ImportSetupConventus() : this(false, false, 0) {
    }

    public ImportSetupConventus(bool invoked, bool fullSynchronization, int importIndex) : base(invoked) {
      FullSynchronization = fullSynchronization;
      ImportIndex = importIndex;
    }

    public bool FullSynchronization { get; private set; }
    public int ImportIndex { get; private set; }

  }
}
