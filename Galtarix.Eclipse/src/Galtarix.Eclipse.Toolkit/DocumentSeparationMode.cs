namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// What starts a new document while scanning.
    /// </summary>
    public enum DocumentSeparationMode
    {
        /// <summary>Nothing: the scan is one document.</summary>
        NoSeparation = 0,
        /// <summary>Same as NoSeparation.</summary>
        OFF = NoSeparation,
        /// <summary>A blank sheet, which is left out.</summary>
        Selection = 1,
        /// <summary>Same as Selection.</summary>
        BlankSheet = Selection,
        /// <summary>A patch sheet, which is left out.</summary>
        PatchCode = 2,
        /// <summary>Same as PatchCode.</summary>
        PatchBlank = PatchCode,
        /// <summary>A page with a barcode of the chosen types, which starts the new document.</summary>
        Barcode = 3,
        /// <summary>Same as Barcode.</summary>
        BarCode = Barcode,
        /// <summary>A fixed number of sheets.</summary>
        DSM_BANDS = 4,
        /// <summary>Same as DSM_BANDS.</summary>
        DoubleSheet = DSM_BANDS,
        /// <summary>A page whose barcode value differs from the previous one.</summary>
        DSM_IMPRINTER = 5,
    }
}
