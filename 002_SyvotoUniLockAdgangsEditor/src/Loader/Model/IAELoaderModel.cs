using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;


namespace Syvoto.UniLock.AdgangsEditor.Loader.Model {
    
    /// <summary>
    /// The loader model consists of the collection of the LoadSteps.
    /// This collection can be extended or altered lately on demand.
    /// Such changes can however only be done when the model is pretent
    /// in the Pre Phase (Phase 1) of the Loader Sequence. As soon as it ->
    /// enters Phase 2 any change of the collection of Load Steps becomes 
    /// impossible.  
    /// 
    /// Means: When the Loader Sequence stops any change remains possible,
    /// since the collection will be cleared when the loader starts again.
    /// </summary>  
    
    public interface IAELoaderModel
    {
        /// <summary>
        /// Should match the number of items in LoadSteps.
        /// </summary>
        int StepCount { get; }
        IEnumerable<IAELoadStep> LoadSteps { get; }
        /// <summary>
        /// Only allowed before the loader enters phase 2; after a stop the list is cleared when the
        /// loader starts again.
        /// </summary>
        void AddSteps(IEnumerable<IAELoadStep> steps);
    }
}
