using System;

namespace UniLock.Deps
{
    /// <summary>
    /// A dependency and whether it is a native one (installed for the platform's bitness) or a
    /// managed one (installed for the CLR target).
    /// </summary>
    public class DependencyType
    {
        public DependencyType(DependencyID ID, Boolean IsNativeDependency)
        {
            this.ID = ID;
            this.IsNativeDependency = IsNativeDependency;
        }

        public DependencyID ID { get; private set; }

        public Boolean IsNativeDependency { get; private set; }

        public override String ToString()
        {
            return ID.ToString();
        }
    }
}
