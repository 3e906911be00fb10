namespace UniLock.Deps.Dependency
{
    /// <summary>
    /// Provides means of testing various dependencies during installation.
    /// </summary>
    public interface IDependencyCheck
    {
        /// <summary>
        /// Gets whether the dependency is available on the system
        /// </summary>
        /// <value>
        /// <c>true</c> - The Dependency is installed
        /// <c>false</c> - Dependency not installed
        /// </value>
        bool HasDependency { get;  }
    }
}
