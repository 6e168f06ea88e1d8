namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Why a job's validation script cannot be used; the value is the error code.
    /// </summary>
    public enum ScriptErrors
    {
        SCRIPT_COMPILE_FAILED = 140,

        SCRIPT_EDITOR_NOT_STARTED = 144,
    }
}
