using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Model {

    /// <summary>
    /// The steps of one loader sequence, in the order they are run.
    /// </summary>
    public class AELoaderModel : IAELoaderModel
    {
        private readonly List<IAELoadStep> m_LoadSteps = new List<IAELoadStep>();

        public int StepCount
        {
            get { return m_LoadSteps.Count; }
        }

        public IEnumerable<IAELoadStep> LoadSteps
        {
            get { return m_LoadSteps; }
        }

        public void AddSteps(IEnumerable<IAELoadStep> steps)
        {
            m_LoadSteps.AddRange(steps);
        }
    }
}
