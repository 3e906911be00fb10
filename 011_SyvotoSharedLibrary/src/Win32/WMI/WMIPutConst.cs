/*
 * Holds the method names, out-parameter name and success code (0) that WMIInsert uses to call
 * Create and check its result.
 */
namespace Syvoto.SharedLibrary.Win32.WMI
{
    internal class WMIPutConst
    {
        public const string CREATE_OPERATION = "Create";
        public const string DELETE_OPERATION = "Delete";
        public const string RETURN_VALUE = "ReturnValue";
        public const uint RETURN_VALUE_SUCCESS = 0;
    }
}
