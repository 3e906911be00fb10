/*
 * Defines seven distinct persistence actions backed by int, from Unspecified = 0 to Create = 6.
 * Every later member is an alias holding one of those values.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    public enum PersistenceAction
	    : int
    {
        Unspecified = 0,
        Save,
        Load,
        Delete,
        Validate,
        Execute,
        Create,

        // Other names the callers use for the actions above.
        Unknown = Unspecified,
        /// <summary>
        /// Because aliases share values, (int)Write and (int)Update both equal 1. ToString on such
        /// a value may return any of the names holding it.
        /// </summary>
        SAVE = Save, Saving = Save, SaveData = Save, SaveAction = Save, Write = Save, WriteWithRollback = Save,
        RAW_DATA_SAVE_BASE_TYPE_OBJECT = Save, SaveExportDriverSetup = Save, InsertOrUpdate = Save, Update = Save,
        UpdateInDatabase = Save, Edit = Save, Editing = Save, Accept = Save,
        LOAD = Load, Read = Load, Loading = Load, Get = Load, RAW_DATA_READ = Load, SelectList = Load, LoadExportDriverSetup = Load,
        DELETE = Delete, Deleting = Delete, RAW_DATA_DELETE = Delete, Remove = Delete,
        VALIDATE = Validate, Validation = Validate, ValidateObject = Validate, ValidateData = Validate, ValidateRenaming = Validate,
        ValidateExportDriverSetup = Validate, VerifyUnique = Validate, UniqueName = Validate, VERIFY_DATABASE = Validate,
        /// <summary>
        /// Period and Exception are equal to Validate, so code that switches on the value treats
        /// them as validation.
        /// </summary>
        Period = Validate, Exception = Validate,
        FunctionSpecificAction = Execute, DataManipulation = Execute,
        Add = Create, Insert = Create
    }
}
