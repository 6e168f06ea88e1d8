namespace Galtarix.Eclipse.Scripting.NetScript
{
    /// <summary>
    /// The part of the program a validation script runs in, given by the user's role.
    /// </summary>
    public enum ApplicationEnum
    {
        eApplicationScan,
        eApplicationIndex,
        eApplicationQA,
        eApplicationExport,
        eApplicationValidation,
        eApplicationAdmin,
        eApplicationAll,
    }
}
