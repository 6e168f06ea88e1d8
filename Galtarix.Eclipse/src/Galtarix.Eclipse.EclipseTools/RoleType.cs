namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// User role, as given by the /role switch.
    /// </summary>
    public enum RoleType
    {
        None = 0,
        Scanner = 1,
        Scanning = Scanner,
        Indexer = 2,
        Indexing = Indexer,
        Exporter = 3,
        Export = Exporter,
        Operator = 4,
        OPERATOR = Operator,
        Administrator = 5,
        Administration = Administrator,
        ADMIN = Administrator,
        Standalone = 6,
        FullAccess = Standalone,

        /// <summary>
        /// The /role switch is absent or empty.
        /// </summary>
        NotSupport,

        /// <summary>
        /// The /role switch holds a value that no role has.
        /// </summary>
        Error,

        /// <summary>
        /// Checks the quality of scanned batches.
        /// </summary>
        Qa,

        /// <summary>
        /// Checks indexed batches.
        /// </summary>
        Validation,

        /// <summary>
        /// Checks indexed batches.
        /// </summary>
        Validator = Validation,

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
