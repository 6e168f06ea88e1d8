namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// User role, as given by the /role switch.
    /// </summary>
    public enum RoleType
    {
        None = 0,
        Scanner = 1,
        Indexer = 2,
        Exporter = 3,
        Operator = 4,
        OPERATOR = Operator,
        Administrator = 5,
        ADMIN = Administrator,
        Standalone = 6,

        /// <summary>
        /// The /role switch is absent or empty.
        /// </summary>
        NotSupport,

        /// <summary>
        /// The /role switch holds a value that no role has.
        /// </summary>
        Error,

        /// <summary>
        /// Checks indexed batches.
        /// </summary>
        Validator,

        /// <summary>
        /// Checks indexed batches and exports them.
        /// </summary>
        ValidatorExporter,

        /// <summary>
        /// Scans batches and checks them once indexed.
        /// </summary>
        OperatorValidator
    }
}
