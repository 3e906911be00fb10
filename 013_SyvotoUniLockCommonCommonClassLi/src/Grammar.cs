namespace Syvoto.UniLock
{
    /// <summary>
    /// The number an object type's name is written in (UniLockFormatUtils.ObjectNameFromType).
    /// </summary>
    public enum GrammarNouns
    {
        Singular = 0,
        Plural = 1,

        // Other names the callers use.
        None = Singular, NONE = Singular, Instance = Singular, SingularInstrumental = Singular
    }

    /// <summary>
    /// The form of an object type's name: the bare noun, or the noun with its definite ending
    /// (e.g. "Gyldighedsperiode", "Gyldighedsperioden").
    /// </summary>
    public enum GrammarArticle
    {
        Indefinite = 0,
        Definite = 1,

        // Other names the callers use.
        Undefined = Indefinite, No = Indefinite,
        DefiniteArticle = Definite, Capital_The = Definite, FirstArticle = Definite
    }
}
