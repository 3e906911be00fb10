namespace Syvoto.UniLock.AdgangsEditor.Annotations
{
    using System;

    /// <summary>
    /// Indicates the condition parameter to the assertion method.
    /// </summary>
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }

    /// <summary>
    /// Flags to define how a collection is accessed.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// Includes the ModifyExistingContent bit, so the value is 6.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }
    
    /// <summary>
    /// Flags for implicit usage of an entities
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default combines the value 1|2|4, which is 7; it excludes the no-fixed-constructor flag.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Flags for specification of a target of implicit usage of entities
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        /// <summary>
        /// Makes all members of a type with determined usage kind as implicitly used with the determined target too
        /// </summary>
        Members = 2,
        /// <summary>
        /// Equals 3, that is Itself plus Members.
        /// </summary>
        WithMembers = Itself | Members
    }
}
