namespace Syvoto.UniLock.AdgangsEditor.Loader.Step {
    
    /*
    Interface for the concrete loading steps that provides methods to 
    get the information for the UI.
   
    This information consists of name, description and a representation of its current state.
    */
    
    public interface ILoadStepDescriptor
    {

        /// <summary>
        /// Name, description and state are what the loader UI shows for a step.
        /// </summary>
        string Name { get; }
        string Description { get; }
        AELoadStepState State { get; }
    }
}
