/*
 * Declares three flag enums whose members combine bitwise, with composite members built from the
 * single-bit ones.
 */
namespace WebAPITestClient.Properties
{
  [System.Flags]
  public enum CollectionAccessType
  {
    None = 0,
    Read = 1,
    ModifyExistingContent = 2,
    /// <summary>
    /// Value 6 (2 | 4), so a bit test for ModifyExistingContent also succeeds on this value.
    /// </summary>
    UpdatedContent = ModifyExistingContent | 4,
  }

  [System.Flags]
    public enum ImplicitUseKindFlags {
    /// <summary>
    /// Equals 7 (1 | 2 | 4); C# lets an enum member refer to members declared after it.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8,
  } 

  [System.Flags]
    public enum ImplicitUseTargetFlags {
    /// <summary>
    /// Equals 1, and WithMembers below equals 3.
    /// </summary>
    Default = Itself,
    Itself = 1,
    Members = 2,
    WithMembers = Itself | Members,
  }
}
